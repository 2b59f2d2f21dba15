/*
 * Exports OEM configurations as one zip archive with a .dat name. The list shows every
 * configuration name from ConfigManagementViewModel. ExportAll and Export gather names, ask for a
 * target file, then run CopyAndPack on a new thread. CopyAndPack copies each chosen configuration
 * into a temporary folder, adding the live OEM and active machine directories for the active one.
 * It then zips that folder to the target and deletes the folder on another thread. Progress goes
 * through a BackgroundWorker's ProgressChanged to the progress bar.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Forms;
using Machine;
using ICSharpCode.Core;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.ObjectModel;
using System.IO;
using Button = System.Windows.Controls.Button;
using MessageBox = System.Windows.MessageBox;

namespace NcConfig
{
	/// <summary>
	/// ConfigExportWindow.xaml 的交互逻辑
	/// </summary>
	public partial class ConfigExportWindow : Window
	{
		private MachineComponentsViewModel machine;
		private ConfigManagementViewModel ConfigManager;
		
		/// <summary>
		/// This collection is the list view's ItemsSource, so the selected items in Export are
		/// these name strings.
		/// </summary>
		private ObservableCollection<string> exportConfigList = new ObservableCollection<string>();
		public ObservableCollection<string> ExportConfigList {
			get { return this.exportConfigList; }
			set {
				if (this.exportConfigList != value) this.exportConfigList = value;
			}
		}
		
		public ConfigExportWindow()
		{
			InitializeComponent();
			
			this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
			
			this.machine = MachineComponentsViewModel.Instance;
			this.ConfigManager = ConfigManagementViewModel.Instance;
			
			foreach (ConfigInfo info in this.ConfigManager.ConfigCollection) {
				this.ExportConfigList.Add(info.ConfigName);
			}
			
			this.configListView.ItemsSource = this.ExportConfigList;
		}
		
		/// <summary>
		/// 导出所有OEM配置项
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ExportAll(object sender, RoutedEventArgs e)
		{
			// The names are copied on the UI thread before the worker thread starts, so the thread
			// works on its own list.
			List<string> copyList = new List<string>();
			foreach(string info in this.ExportConfigList)
			{
				copyList.Add(info);
			}

			// 选择导出文件的路径和文件名
			FileDialog fileDialog = new SaveFileDialog() {
				RestoreDirectory = true,
				Title = ResourceService.GetString("NcConfigAddins.ConfigManagement.ConfigExport"),
				FileName = string.Format("OEMConfig_{0}.dat", System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss")),
				Filter = "*.dat | *.dat"
			};
				
			// If the dialog is cancelled, nothing is copied and no thread is started.
			if (fileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

			// Copying and zipping run off the UI thread; the lambda captures copyList and the
			// chosen file name.
			Thread threadCopyData = new Thread(delegate(){ this.CopyAndPack(copyList, fileDialog.FileName); });
			threadCopyData.Start();
		}
		
		/// <summary>
		/// 导出选择的OEM配置项
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Export(object sender, RoutedEventArgs e)
		{
			// With no selection the method returns before any dialog opens.
			if (this.configListView.SelectedItems.Count == 0) return;

			List<string> copyList = new List<string>();
			foreach(object info in this.configListView.SelectedItems)
			{
				copyList.Add(info as string);
			}

			// 选择导出文件的路径和文件名
			FileDialog fileDialog = new SaveFileDialog() {
				RestoreDirectory = true,
				Title = ResourceService.GetString("NcConfigAddins.ConfigManagement.ConfigExport"),
				FileName = string.Format("OEMConfig_{0}.dat", System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss")),
				Filter = "*.dat | *.dat"
			};
				
			if (fileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
			
			// 线程开启拷贝压缩任务
			Thread threadCopyData = new Thread(delegate(){ this.CopyAndPack(copyList, fileDialog.FileName); });
			threadCopyData.Start();
		}
		
		/// <summary>
		/// 拷贝压缩OEM配置项
		/// </summary>
		/// <param name="copyList">待导出OEM配置项列表</param>
		/// <param name="targetPath">导出文件路径</param>
		private void CopyAndPack(List<string> copyList, string targetPath)
		{
			BackgroundWorker worker = new BackgroundWorker();
			worker.WorkerReportsProgress = true;
			worker.ProgressChanged+=new ProgressChangedEventHandler(this.ProgressChange);
			worker.ReportProgress(10);
			
			// 临时文件夹
			string tempDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Bravevia/TempConfig/");
			// A temp folder left from an earlier export is removed first so the archive holds only
			// this export.
			if (Directory.Exists(tempDir)) this.ConfigManager.DeleteDirectory(tempDir, "");
			worker.ReportProgress(30);
			
			// 拷贝OEM配置项
			foreach (string copy in copyList) {
				// Names are matched against ConfigName, and only the first match is copied.
				foreach(ConfigInfo info in this.ConfigManager.ConfigCollection) {
					if (!info.ConfigName.Equals(copy)) continue;
					
					DirectoryInfo detailInfo = new DirectoryInfo(info.ConfigPath);
					// Each configuration keeps its own folder name inside the archive, for example
					// a ConfigPath ending in OEMConfig_3 becomes tempDir/OEMConfig_3.
					string dstPath = Path.Combine(tempDir, detailInfo.Name);
					
					this.ConfigManager.CopyDirectory(info.ConfigPath, dstPath, false);  // 拷贝选中的配置项
					// An inactive configuration exports only its stored copy. The active one then
					// gets the current OEM directory and active directory copied over it.
					if (!info.IsActive) break;
					
					// 将OEM目录、当前激活目录的文件拷贝到导出的OEM配置项中
					if (Directory.Exists(this.machine.OEMPath)) {
						// On a failed copy the partial folder is deleted, a failure message is
						// shown, and CopyAndPack returns without creating the zip.
						if (!this.ConfigManager.CopyDirectory(this.machine.OEMPath, dstPath, true)) {
							this.ConfigManager.DeleteDirectory(dstPath, "");
							MessageBox.Show(ResourceService.GetString("NcConfigAddins.ConfigManagement.ExportFailed"));
							return;
						}
					}
					if (Directory.Exists(this.machine.ActivePath)) {
						if (!this.ConfigManager.CopyDirectory(this.machine.ActivePath, dstPath, true)) {
							this.ConfigManager.DeleteDirectory(dstPath, "");
							MessageBox.Show(ResourceService.GetString("NcConfigAddins.ConfigManagement.ExportFailed"));
							return;
						}
					}
					
					break;
				}
				// The value is not cumulative and uses integer division: with 3 names each step
				// reports 30+20=50, with 1 name it reports 90. The loop body runs only when the
				// list has items, so Count is never zero here.
				worker.ReportProgress(30+60/copyList.Count);
			}

			// 打包
			ICSharpCode.SharpZipLib.Zip.FastZip fastZip = new ICSharpCode.SharpZipLib.Zip.FastZip();
			// The temp folder is zipped with subfolders included, and the empty filter lets every
			// file through.
			fastZip.CreateZip(targetPath, tempDir, true, "");
			worker.ReportProgress(100);
			MessageBox.Show(ResourceService.GetString("NcConfigAddins.ConfigManagement.ExportSucceed"));
			
			// MessageBox.Show blocks until dismissed, so the temp folder is removed only after the
			// user closes the success message.
			Thread threadClear = new Thread(delegate(){
			                                	this.ConfigManager.DeleteDirectory(tempDir, "");
			                                	return;
			                                });
			threadClear.Start();
		}
		
		private void Cancel(object sender, RoutedEventArgs e)
		{
			Window.GetWindow(this).Close();
		}

		/// <summary>
		/// 回调进度条进度
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ProgressChange(object sender, ProgressChangedEventArgs e)
		{
			// ProgressChange may run on the copying thread, so the value is set through the
			// progress bar's dispatcher.
			this.progressBar.Dispatcher.Invoke(new Action(delegate {
			                                              	this.progressBar.Value = e.ProgressPercentage;
			                                              }));
		}
	}
}
