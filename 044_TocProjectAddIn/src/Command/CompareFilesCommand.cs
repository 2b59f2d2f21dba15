/*
 * Launches the bundled WinMerge tool to compare a TOC file or directory in the tree with its
 * counterpart in the base TOC. Execute resolves the tool path, and shows a message and stops if
 * the executable is missing. It then builds the command-line arguments from the node's data object
 * and starts the process only when the owning TOC type is OEMModify. Any exception is written to
 * the build message view and shown to the user.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;
using NcConfig.Controls.Tree;
using NcConfig.ConfigHelper.Toc;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Toc.Project.AddIn.Library;

namespace Toc.Project.AddIn.Command
{
	/// <summary>
	/// 比较文件命令
	/// </summary>
	public class CompareFilesCommand : System.Windows.Input.ICommand
	{
		/// <summary>
		/// This is a relative path under the data directory's parent. Execute overwrites it with
		/// the resolved absolute path, so later error messages show the full path.
		/// </summary>
		private string executePath = Path.Combine((string)SD.PropertyService.DataDirectory, "..", @"AddIns\NcConfig\Tools\WinMerge\WinMergeU.exe");

		public event EventHandler CanExecuteChanged;
		public bool CanExecute(object parameter)
		{
			return true;
		}

		public void Execute(object parameter)
		{
			try
			{
				TreeItem node = parameter as TreeItem;
				if (node != null)
				{
					//执行程序目录
					FileInfo fi = new FileInfo(executePath);
					executePath = fi.FullName;
					if (!fi.Exists)
					{
						NcMessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Toc.Compare.FailedToOpenTool"), executePath), MessageBoxImage.Asterisk, MessageBoxButton.OK);
						return;
					}

					System.Diagnostics.Process backUp = new Process();
					ProcessStartInfo startInfo = new ProcessStartInfo(executePath);
					TocType type = TocType.Boot;

					//文件比较
					TocFile file = node.DataObject as TocFile;
					if (file != null)
					{
						//获取base目录中的对应文件
						string baseTocRootDir = file.TocDirectory.BaseToc.Path;
						// Makes the file path relative to its TOC directory by lowercasing both
						// strings. For example, C:\Tocs\A\Sub\X.lua with directory C:\Tocs\A gives
						// sub\x.lua, which is then joined to the base TOC root.
						string file_new_name = file.FullName.ToLower().Replace(file.TocDirectory.Path.ToLower(), "").Trim('\\', '/');
						string file_base_path = Path.Combine(baseTocRootDir, file_new_name);

						startInfo.Arguments = "/wl " + "\"" + file_base_path + "\"" + " " + "\"" + file.FullName + "\"";
						type = file.TocDirectory.TocType;
					}
					//文件目录比较
					else
					{
						TocDirectory dir = node.DataObject as TocDirectory;
						if (dir != null)
						{
							//获取base目录中的对应文件目录
							string baseTocRootDir = dir.BaseToc.Path;
							startInfo.Arguments = "/wl " + "\"" + baseTocRootDir + "\"" + " " + "\"" + dir.Path + "\"";
							type = dir.TocType;
						}
					}


					// Any other type launches nothing. This includes the Boot default that remains
					// when the data object is neither a file nor a directory.
					if (type == TocType.OEMModify)
					{
						startInfo.UseShellExecute = false;
						startInfo.RedirectStandardOutput = false;
						startInfo.CreateNoWindow = false;
						backUp.StartInfo = startInfo;
						backUp.Start();
					}
				}
			}
			catch (Exception ex)
			{
				string error = string.Format(ResourceService.GetString("NcConfig.Toc.Compare.FailedToOpenTool"), executePath);
				TaskService.BuildMessageViewCategory.AppendLine(error + "." + ex.Message + "\r\n" + ex.StackTrace);
				NcMessageBox.Show(error, MessageBoxImage.Asterisk, MessageBoxButton.OK);
			}
		}
	}
}
