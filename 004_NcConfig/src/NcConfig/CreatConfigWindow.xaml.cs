/*
 * Creates a new OEM configuration by copying an existing one under new Chinese and English names.
 * The constructor snapshots all current names and selects the first entry. Changing the selection
 * prefills the name boxes with the source names plus "_副本" and "_copy". Confirm checks the names,
 * copies the source into a new OEMConfig_ folder under AssetsDir, adding the live OEM and active
 * directories if the source is active. It then writes the names, adds a new ConfigInfo, renumbers,
 * and optionally switches to it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Media.Animation;
using Machine;
using ICSharpCode.Core;
using System.IO;
using System;

namespace NcConfig
{
	public partial class CreatConfigWindow : Window
	{
		private ConfigManagementViewModel ConfigManager;
		
		/// <summary>
		/// Names are taken once when the window opens, and Confirm checks new names against these
		/// lists with exact, case-sensitive matching.
		/// </summary>
		public List<string> ChineseNameList { get; set; } = new List<string>();
		public List<string> EnglishNameList { get; set; } = new List<string>();
		
		public CreatConfigWindow()
		{
			InitializeComponent();
			
			this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;

			this.ConfigManager = ConfigManagementViewModel.Instance;
			foreach (ConfigInfo info in this.ConfigManager.ConfigCollection) {
				ChineseNameList.Add(info.ChineseName);
				EnglishNameList.Add(info.EnglishName);
			}
			this.configList.ItemsSource = this.ConfigManager.ConfigCollection;
			#region 列表选中处理
			// Preselecting the first entry gives Confirm a source unless the collection is empty.
			if (this.configList.Items.Count > 0) {
				this.configList.SelectedIndex = 0;
				this.configList.Focus();
			}
			#endregion
		}
		
		void configList_MouseDoubleClick(object sender, System.Windows.RoutedEventArgs e)
		{
			// A double-click confirms only while the ListBox holds mouse capture.
			if (!(sender as ListBox).IsMouseCaptured) return;
			Confirm(sender, e);
		}
		
		private void Confirm(object sender, System.Windows.RoutedEventArgs e)
		{
			#region 添加的配置项判断
			if (this.configList.SelectedItem == null) {
				MessageBox.Show(ResourceService.GetString("NcConfigAddins.ConfigManagement.ChooseConfigAdd"), ResourceService.GetString("NcConfigAddins.ConfigManagement.AddConfig"));
				return;
			}
			
			string newChinese = this.newChnName.Text;
			string newEnglish = this.newEngName.Text;
			
			// Only null or empty text is rejected, so a name of spaces passes this check.
			if (string.IsNullOrEmpty(newChinese) || string.IsNullOrEmpty(newEnglish)) {
				MessageBox.Show(ResourceService.GetString("NcConfigAddins.ConfigManagement.NameCannotEmpty"), ResourceService.GetString("NcConfigAddins.ConfigManagement.AddConfig"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
				return;
			}
			
			if (ChineseNameList.Contains(newChinese)) {
				MessageBox.Show(string.Format(ResourceService.GetString("NcConfigAddins.ConfigManagement.ChineseIsExist"), newChinese), ResourceService.GetString("NcConfigAddins.ConfigManagement.AddConfig"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
				return;
			}
			
			if (this.EnglishNameList.Contains(newEnglish)) {
				MessageBox.Show(string.Format(ResourceService.GetString("NcConfigAddins.ConfigManagement.EnglishIsExist"), newEnglish), ResourceService.GetString("NcConfigAddins.ConfigManagement.AddConfig"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
				return;
			}
			#endregion
			
			#region 创建新的配置项
			bool keepCurr = false;
			string currPath = "";
			ConfigInfo selectInfo = null;
			foreach (ConfigInfo info in this.ConfigManager.ConfigCollection) {
				if (info.ConfigName.Equals((this.configList.SelectedItem as ConfigInfo).ConfigName)) {
					keepCurr = info.IsActive;
					currPath = info.ConfigPath;
					// A new ConfigInfo is built from the match, so setting its names and path
					// below leaves the listed source entry as it was.
					selectInfo = new ConfigInfo(info);
					break;
				}
			}
			
			// If no entry matches the selection, nothing is created and the window stays open.
			if (string.IsNullOrEmpty(currPath) || selectInfo == null) return;
			
			// The destination comes from GetUnUsedPath with the prefix OEMConfig_ and is created
			// before anything is copied into it.
			string dstPath = ConfigManagementViewModel.GetUnUsedPath(this.ConfigManager.AssetsDir, "OEMConfig_");
			Directory.CreateDirectory(dstPath);
			
			this.ConfigManager.CopyDirectory(currPath, dstPath, false);  // 拷贝选中的配置项
			
			// For the active source, the current OEM and active directories are copied over the
			// stored copy so the new configuration has the live state.
			if (keepCurr) {
				MachineComponentsViewModel machineComponents = MachineComponentsViewModel.Instance;
				this.ConfigManager.CopyDirectory(machineComponents.OEMPath, dstPath, true);
				this.ConfigManager.CopyDirectory(machineComponents.ActivePath, dstPath, true);
			}

			ConfigManagementViewModel.SetConfigName(newChinese, newEnglish, dstPath);
			
			selectInfo.ChineseName = newChinese;
			selectInfo.EnglishName = newEnglish;
			selectInfo.ConfigPath = dstPath;
			this.ConfigManager.ConfigCollection.Add(selectInfo);
			#endregion
			
			// Serial numbers are refreshed after the new entry is added.
			this.ConfigManager.UpdateSerialNumber();
			
			// 切换配置项
			if (MessageBox.Show(ResourceService.GetString("NcConfigAddins.ConfigManagement.WhetherToNew"), ResourceService.GetString("NcConfigAddins.ConfigManagement.AddConfig"), MessageBoxButton.OKCancel) == MessageBoxResult.OK) {
				// The switch happens only on OK, but the window closes either way.
				this.ConfigManager.SwitchConfig(selectInfo);
			}

			Window.GetWindow(this).Close();
		}
		
		private void Cancel(object sender, System.Windows.RoutedEventArgs e)
		{
			Window.GetWindow(this).Close();
		}

		void configList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			// For a source named A in both languages, the boxes are set to A_副本 and A_copy.
			this.newChnName.Text = (this.configList.SelectedItem as ConfigInfo).ChineseName + "_副本";
			this.newEngName.Text = (this.configList.SelectedItem as ConfigInfo).EnglishName + "_copy";
		}
	}
}
