/*
 * Renames either a TOC directory or a single file inside one, starting from a tree node. A file
 * rename renames the file on disk and rewrites whole-word occurrences of the old name in the
 * directory's .toc file, then updates the TocFile. A directory rename renames the same-named
 * component files and rewrites references in the .toc file before renaming that file. It then
 * renames the folder and patches quoted names in tocs.lua. Successful renames refresh the
 * solution, and DAC files are cleared after every Execute on a TreeItem.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using NcConfig;
using NcConfig.Controls;
using NcConfig.Controls.Tree;
using NcConfig.ConfigHelper.Toc;
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Toc.Project.AddIn.ViewModel;
using Toc.Project.AddIn.Library;
using Toc.Project.AddIn.UserControls;

namespace Toc.Project.AddIn.Command
{
	/// <summary>
	/// 重命名命令
	/// </summary>
	public class RenameCommand : System.Windows.Input.ICommand
	{
		public event EventHandler CanExecuteChanged;
		public bool CanExecute(object parameter)
		{
			return true;
		}

		public void Execute(object parameter)
		{
			TreeItem node = parameter as TreeItem;
			if (node != null)
			{
				TocFile file = node.DataObject as TocFile;

				if (file != null) //重命名文件
				{
					// Files are renamable when their TOC is OEMNew or OEMModify, or whenever OEM
					// work mode is off. The .toc exclusion is enforced inside
					// ShowRenameTocFileDialog.
					if(file.TocDirectory.TocType == TocType.OEMNew || file.TocDirectory.TocType == TocType.OEMModify || TocService.Instance.IsOEMWorkMode == false)
					{
						this.ShowRenameTocFileDialog(file);
						// This runs after the dialog closes, whatever its result. It reveals
						// Bd_Header_Editor, makes its Header_Editor text box editable and
						// collapses Bd; missing elements are skipped.
						Border bd_header = node.FindName("Bd_Header_Editor") as Border;
						if (bd_header != null)
						{
							bd_header.Visibility = Visibility.Visible;

							TextBox tb_header = bd_header.FindName("Header_Editor") as TextBox;
							if (tb_header != null)
							{
								tb_header.IsReadOnly = false;
							}
						}

						Border bd = node.FindName("Bd") as Border;
						if (bd != null)
						{
							bd.Visibility = Visibility.Collapsed;
						}
					}
				}
				else //重命名目录
				{
					TocDirectory dir = node.DataObject as TocDirectory;
					if (dir != null)
					{
						// Directories follow a stricter rule than files: only OEMNew, or any type
						// when OEM work mode is off.
						if(dir.TocType == TocType.OEMNew || TocService.Instance.IsOEMWorkMode == false)
						{
							this.ShowRenameTocDialog(dir);
						}
					}

				}

				// Clears the DAC files even when the rename was refused or cancelled.
				TocHelper.ClearDac();
			}
		}

		/// <summary>
		/// Component files and the .toc file are renamed while the folder still has its old path,
		/// and only then is the folder moved. This keeps every path built from directory.Path valid
		/// until the folder rename.
		/// </summary>
		private void ShowRenameTocDialog(TocDirectory directory)
		{
			RenameTocDialog renameDialog = new RenameTocDialog(null);
			renameDialog.Owner = SD.Workbench.MainWindow;
			renameDialog.OldSymbolName = directory.TocName;
			renameDialog.NewSymbolName = directory.TocName;

			// The dialog calls this for each candidate name; on failure, TocService's error text
			// goes into ErrorTips.
			renameDialog.SymbolNameValidationPredicate = (name) =>
			{
				return CheckTocName(name, renameDialog);
			};

            if (renameDialog.ShowDialog() == false)
			{
				return;
			}

			string newTocName = renameDialog.NewSymbolName;
			string oldTocName = directory.TocName;

			// The helper returns true when the name is free, so this stops when a TOC with the new
			// name is already registered.
			if (!CheckTocNameExists(newTocName))
			{
				NcMessageBox.Show("NcConfig.Toc.RenameToc.TocExist", MessageBoxImage.Asterisk, MessageBoxButton.OK);
				return;
			}

			// Component files share the TOC's name, so renaming A to B moves A.plc to B.plc.
			// Absent extensions are skipped. The first failed rename stops everything and leaves
			// earlier renames in place.
			string[] extenstions = { ".plc", ".mod", ".target", ".ncprog" };
			foreach (var item in extenstions)
			{
				string oldFilePath = Path.Combine(directory.Path, oldTocName + item);
				string newFilePath = Path.Combine(directory.Path, newTocName + item);
				if (File.Exists(oldFilePath))
				{
					if (FileService.RenameFile(oldFilePath, newFilePath, false) == false)
					{
						//重命名失败
						NcMessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Toc.RenameToc.RenameFileFailed"), newTocName), MessageBoxImage.Asterisk, MessageBoxButton.OK);
						return;
					}
				}
			}

			// If the .toc file is missing or holds no quoted old name, a message is shown and the
			// .toc keeps its old name. The folder rename below still proceeds.
			string tocFilePath = directory.TocFileFullPath;
			if (!File.Exists(tocFilePath))
			{
				NcMessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Toc.RenameToc.UpdateTocFileFailed"), directory.TocName), MessageBoxImage.Asterisk, MessageBoxButton.OK);
			}
			else
			{
				if (!this.RenameFileInToc(tocFilePath, oldTocName, newTocName))
				{
					NcMessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Toc.RenameToc.UpdateTocFileFailed"), directory.TocName), MessageBoxImage.Asterisk, MessageBoxButton.OK);
				}
				else
				{
					string new_toc_path = Path.Combine(directory.Path, newTocName + ".toc");
					FileService.RenameFile(tocFilePath, new_toc_path, false);
				}
			}

			string newPath = Path.Combine(directory.DirectoryInfo.Parent.FullName, newTocName);
			if (!FileService.RenameFile(directory.Path, newPath, true))
			{
				NcMessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Toc.RenameToc.RenameFileFailed"), newTocName), MessageBoxImage.Asterisk, MessageBoxButton.OK);
				return;
			}

			//修改tocs.lua文件
			string tocsLuaPath = TocService.Instance.GetTocsLuaSavePath();
			// The boolean result is ignored, so a tocs.lua without the old name is not reported.
			RenameFileInTocsLua(tocsLuaPath, oldTocName, newTocName);

			var solutionService = SD.GetService<ISolutionService>();
			solutionService.RefreshSolution();
		}

		/// <summary>
		/// Returns true only when the name is absent from TocsDictionary, so true means the name is
		/// available.
		/// </summary>
		private bool CheckTocNameExists(string name)
		{
			var path = TocService.Instance.TocsDictionary.ContainsKey(name);

			return !path;
		}

		/// <summary>
		/// Rewrites each line in the default encoding in three ways: "A becomes "B, /A.plc" and the
		/// other component names followed by a quote get the new name, and Tocs.A becomes Tocs.B.
		/// Only the first kind sets the return value. The file is written back even when nothing
		/// changed.
		/// </summary>
		private bool RenameFileInToc(string tocFilePath, string oldFile, string newFile)
		{
			string[] lines = File.ReadAllLines(tocFilePath, System.Text.Encoding.Default);
			string oldStr = "\"" + oldFile;
			string newStr = "\"" + newFile;
			string oldPathStr = "Tocs." + oldFile;
			string newPathStr = "Tocs." + newFile;

			var result = false;
			for (int i = 0; i < lines.Length; i++)
			{
				if (lines[i].Contains(oldStr))
				{
					lines[i] = lines[i].Replace(oldStr, newStr);
					result = true;
				}

				string[] extenstions = { ".plc", ".mod", ".target", ".ncprog" };
				foreach (var item in extenstions)
				{
					string oldFullFile = "/" + oldFile + item + "\"";
					string newFullFile = "/" + newFile + item + "\"";
					lines[i] = lines[i].Replace(oldFullFile, newFullFile);
				}

				if (lines[i].Contains(oldPathStr))
				{
					lines[i] = lines[i].Replace(oldPathStr, newPathStr);
				}
			}

			File.WriteAllLines(tocFilePath, lines, System.Text.Encoding.Default);

			return result;
		}

		private static bool CheckTocName(string fileName, RenameTocDialog dialog)
		{
			bool res = true;

			string error = "";
			if (!TocService.Instance.CheckTocName(fileName, out error))
			{
				dialog.ErrorTips = error;
				res = false;
			}

			return res;
		}

		/// <summary>
		/// Works in two passes: exact quoted names ("A" to "B"), then quoted folder forms with a
		/// trailing slash ("A/" to "B/"). It returns true if either pass changed a line.
		/// </summary>
		private bool RenameFileInTocsLua(string tocsLuaPath, string oldFile, string newFile)
		{
			string[] lines = File.ReadAllLines(tocsLuaPath, System.Text.Encoding.Default);

			string oldStr = "\"" + oldFile + "\"";
			string newStr = "\"" + newFile + "\"";

			var result = false;
			for (int i = 0; i < lines.Length; i++)
			{
				if (lines[i].Contains(oldStr))
				{
					lines[i] = lines[i].Replace(oldStr, newStr);
					result = true;
				}
			}

			oldStr = "\"" + oldFile + "/\"";
			newStr = "\"" + newFile + "/\"";
			for (int i = 0; i < lines.Length; i++)
			{
				if (lines[i].Contains(oldStr))
				{
					lines[i] = lines[i].Replace(oldStr, newStr);
					result = true;
				}
			}

			File.WriteAllLines(tocsLuaPath, lines, System.Text.Encoding.Default);

			return result;
		}

		private void ShowRenameTocFileDialog(TocFile file)
		{
			string tocFilePath = file.TocDirectory.TocFileFullPath;

			RenameTocFileDialog renameDialog = new RenameTocFileDialog(null);
			renameDialog.Owner = SD.Workbench.MainWindow;
			renameDialog.OldSymbolName = file.Name;
			renameDialog.NewSymbolName = file.Name;

			renameDialog.SymbolNameValidationPredicate = (name) =>
			{
				return CheckTocFileName(file, name, renameDialog);
			};


			// A .toc file is refused after the dialog is built but before it is shown, so the user
			// sees only the message.
			if (TocService.IsFileType(file.Name, ".toc"))
			{
				NcMessageBox.Show("NcConfig.Toc.RenameToc.TocFileCantRename", MessageBoxImage.Asterisk, MessageBoxButton.OK);
				return;
			}

			if (renameDialog.ShowDialog() == true)
			{
				string newFileName = renameDialog.NewSymbolName;
				string newFilePath = Path.Combine(file.Path, newFileName);

				if (FileService.RenameFile(file.FullName, newFilePath, false) == false)
				{
					//重命名失败
					NcMessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Toc.RenameToc.RenameFileFailed"), file.Name), MessageBoxImage.Asterisk, MessageBoxButton.OK);
					return;
				}

				// The old name is read before file.Rename, so the .toc rewrite still has it.
				string oldFileName = file.Name;
				this.RenameFileInTocForReNameFile(tocFilePath, oldFileName, newFileName);

				//修改TreeViewItem的显示文本及界面显示
				file.Rename(newFileName);

				var solutionService = SD.GetService<ISolutionService>();
				solutionService.RefreshSolution();
			}
		}

		/// <summary>
		/// Splits the entry into stem and extension, for example init.lua into init and .lua, and
		/// validates the stem with TocService. It then rejects a name already present as a file in
		/// the TOC directory, putting a resource key into ErrorTips.
		/// </summary>
		private bool CheckTocFileName(TocFile file, string name, RenameTocFileDialog dialog)
		{
			bool res = true;

			var tocNmae = Path.GetFileNameWithoutExtension(name);
			var extension = Path.GetExtension(name);
			res = TocService.Instance.CheckFileName(tocNmae);
			if (res == true)
			{
				string newFilePath = Path.Combine(file.TocDirectory.Path, tocNmae + extension);
				if (File.Exists(newFilePath))
				{
					dialog.ErrorTips = "NcConfig.Toc.RepeatTocOrFile";
					res = false;
				}
			}
			else
			{
				dialog.ErrorTips = "NcConfig.Toc.InvalidName";
			}

			return res;
		}

		private bool RenameFileInTocForReNameFile(string tocFilePath, string oldFile, string newFile)
		{
			string[] lines = File.ReadAllLines(tocFilePath, System.Text.Encoding.Default);
			// A case-insensitive whole-word match: the old main.lua matches inside "main.lua" or
			// "MAIN.LUA" but not inside "xmain.lua". Every match on a line is replaced.
			Regex regex = new Regex(@"\b" + Regex.Escape(oldFile) + @"\b", RegexOptions.IgnoreCase);
			string txt = newFile;

			var result = false;
			for (int i = 0; i < lines.Length; i++)
			{
				if (regex.IsMatch(lines[i]))
				{
					lines[i] = regex.Replace(lines[i], txt);
					result = true;
				}
			}

			File.WriteAllLines(tocFilePath, lines, System.Text.Encoding.Default);

			return result;
		}

	}
}
