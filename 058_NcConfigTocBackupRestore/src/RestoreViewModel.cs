/*
 * Holds the restore wizard's state in one shared view model. Most of its bound properties forward
 * to a RestoreModel, so Model must be assigned before they are used. The user picks a zip, and
 * CheckBackupFileName validates it and turns the wizard's Next button on or off. Decompress
 * extracts the zip, reporting progress up to 50, and ContainValidTocFile looks through the
 * extracted tree for a file named after TocName. AutoMergeFileAsyn lists the extracted files and
 * the target files and copies every extracted entry to TargetDirectory. For a clean merge it also
 * deletes target entries whose relative path the backup lacks, then moves the wizard to its finish
 * or failed page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using ICSharpCode.Core;
using ICSharpCode.SharpZipLib.Zip;
using NcConfig.ConfigHelper;
using System.Windows.Forms;

namespace NcConfig.TocBackupRestore
{
	public class RestoreViewModel : ViewModelBase
	{
		/// <summary>
		/// Registers itself as the shared instance, so a view model built directly replaces
		/// whatever Instance returned before.
		/// </summary>
		public RestoreViewModel()
		{
			instance = this;

			Initialize();
		}

		/// <summary>
		/// Clears Model, so every Model-backed property throws a NullReferenceException until a new
		/// model is assigned; the auto-merge group box starts visible.
		/// </summary>
		public void Initialize()
		{
			Model = null;

			BrowserCommand = new RelayCommand(ChoiceBackupFile);

			AutoMergeGroupBoxVisibility = Visibility.Visible;
			CustomMergeGroupBoxVisibility = Visibility.Hidden;
		}

		private static RestoreViewModel instance;
		/// <summary>
		/// Created on the first read when no instance exists yet; every wizard page binds to this
		/// one object, so state set on one page is seen by the next.
		/// </summary>
		public static RestoreViewModel Instance
		{
			get
			{
				if (null == instance)
				{
					instance = new RestoreViewModel();
				}
				return instance;
			}
		}

		public RestoreModel Model { get; set; }

		/// <summary>
		/// Stores the name before validating it, so an invalid name stays in the model while the
		/// error message and the Next button show the result of the check.
		/// </summary>
		public string BackupFileFullName
		{
			get { return Model.BackupFileFullName; }
			set
			{
				Model.BackupFileFullName = value;
				CheckBackupFileName();
				RaisePropertyChanged(() => BackupFileFullName);
			}
		}

		/// <summary>
		/// Returns the first zip in DefaultBackupDirectory whose name starts with TocName, in the
		/// order GetFiles yields them, or an empty string when none match.
		/// </summary>
		public string SearchBackupFile()
		{
			var dirInfo = new DirectoryInfo(Model.DefaultBackupDirectory);
			var files = dirInfo.GetFiles(Model.TocName + "*.zip");
			if (0 != files.Length)
			{
				return files[0].FullName;
			}
			else
			{
				return "";
			}
		}

		#region  UI Binding

		private string backupFileErrorMessage;
		public string BackupFileErrorMessage
		{
			get { return backupFileErrorMessage; }
			set
			{
				backupFileErrorMessage = value;
				RaisePropertyChanged(() => BackupFileErrorMessage);
			}
		}

		public ICommand BrowserCommand { get; set; }

		private Visibility autoMergeGroupBoxVisibility;
		public Visibility AutoMergeGroupBoxVisibility
		{
			get { return autoMergeGroupBoxVisibility; }
			set
			{
				autoMergeGroupBoxVisibility = value;
				RaisePropertyChanged(() => AutoMergeGroupBoxVisibility);
			}
		}

		private Visibility customMergeGroupBoxVisibility;
		public Visibility CustomMergeGroupBoxVisibility
		{
			get { return customMergeGroupBoxVisibility; }
			set
			{
				customMergeGroupBoxVisibility = value;
				RaisePropertyChanged(() => CustomMergeGroupBoxVisibility);
			}
		}

		public bool CleanMerge
		{
			get { return Model.CleanMerge; }
			set
			{
				Model.CleanMerge = value;
				RaisePropertyChanged(() => CleanMerge);
			}
		}

		public bool OverrideMerge
		{
			get { return Model.OverrideMerge; }
			set
			{
				Model.OverrideMerge = value;

				// Only a true value switches panels and enables Next; setting false just stores it
				// and leaves the panels as another option set them.
				if (Model.OverrideMerge)
				{
					AutoMergeGroupBoxVisibility = Visibility.Visible;
					CustomMergeGroupBoxVisibility = Visibility.Collapsed;

					TocBackupRestoreWizard.Instance.NextPageEnabled = true;
				}
				RaisePropertyChanged(() => OverrideMerge);
			}
		}

		public bool AutoMerge
		{
			get { return Model.AutoMerge; }
			set
			{
				Model.AutoMerge = value;

				if (Model.AutoMerge)
				{
					AutoMergeGroupBoxVisibility = Visibility.Visible;
					CustomMergeGroupBoxVisibility = Visibility.Collapsed;

					TocBackupRestoreWizard.Instance.NextPageEnabled = true;
				}
				RaisePropertyChanged(() => AutoMerge);
			}
		}

		public bool CustomMerge
		{
			get { return Model.CustomMerge; }
			set
			{
				Model.CustomMerge = value;
				// Custom merge shows its own panel and disables Next, unlike the two auto options,
				// which enable it.
				if (Model.CustomMerge)
				{
					CustomMergeGroupBoxVisibility = Visibility.Visible;
					AutoMergeGroupBoxVisibility = Visibility.Collapsed;
					TocBackupRestoreWizard.Instance.NextPageEnabled = false;
				}
				RaisePropertyChanged(() => CustomMerge);
			}
		}

		private double progressValue;
		public double ProgressValue
		{
			get { return progressValue; }
			set
			{
				progressValue = value;
				RaisePropertyChanged(() => ProgressValue);
			}
		}

		private string stateMessage;
		public string StateMessage
		{
			get { return stateMessage; }
			set
			{
				stateMessage = value;
				RaisePropertyChanged(() => StateMessage);
			}
		}

		public string TargetDirectory
		{
			get { return Model.TargetDirectory; }
			set
			{
				Model.TargetDirectory = value;
				RaisePropertyChanged(() => TargetDirectory);
			}
		}

		private string failedMessage;
		public string FailedMessage
		{
			get { return failedMessage; }
			set
			{
				failedMessage = value;
				RaisePropertyChanged(() => FailedMessage);
			}
		}

		#endregion UI Binding

		#region Check Logic

		/// <summary>
		/// Checks run in a fixed order and stop at the first failure: empty, a name FileInfo
		/// rejects, a relative path, an extension other than zip, then a missing file. Each failure
		/// sets a localized message and disables Next; success clears the message and enables Next.
		/// </summary>
		public bool CheckBackupFileName()
		{
			FileInfo backupFile = null;
			if (string.IsNullOrEmpty(BackupFileFullName))
			{
				BackupFileErrorMessage = ResourceService.GetString("NcConfig.TocBR.FileNameCannotBeEmpty");
				TocBackupRestoreWizard.Instance.NextPageEnabled = false;
				return false;
			}

			try
			{
				backupFile = new FileInfo(BackupFileFullName);
			}
			catch
			{
				BackupFileErrorMessage = ResourceService.GetString("NcConfig.TocBR.InvalidName");
				TocBackupRestoreWizard.Instance.NextPageEnabled = false;
				return false;
			}

			if (!Path.IsPathRooted(BackupFileFullName))
			{
				BackupFileErrorMessage = ResourceService.GetString("NcConfig.TocBR.PleaseInputFullPath");
				TocBackupRestoreWizard.Instance.NextPageEnabled = false;
				return false;
			}

			// ToUpper makes the comparison ignore letter case, so backup.Zip passes while
			// backup.zip.bak, whose extension is .bak, fails.
			if (backupFile.Extension.ToUpper() != ".ZIP")
			{
				BackupFileErrorMessage = ResourceService.GetString("NcConfig.TocBR.FileTypeMustBeZip");
				TocBackupRestoreWizard.Instance.NextPageEnabled = false;
				return false;
			}

			if (!backupFile.Exists)
			{
				BackupFileErrorMessage = ResourceService.GetString("NcConfig.TocBR.FileNotExist");
				TocBackupRestoreWizard.Instance.NextPageEnabled = false;
				return false;
			}

			BackupFileErrorMessage = "";
			TocBackupRestoreWizard.Instance.NextPageEnabled = true;
			return true;
		}

		/// <summary>
		/// Accepts clean plus auto without override, override plus auto without clean, or custom on
		/// its own. For example, clean, override and auto all true returns false unless CustomMerge
		/// is set.
		/// </summary>
		public bool CheckMergeSetting()
		{
			if (CleanMerge && !OverrideMerge && AutoMerge)
			{
				return true;
			}
			else if (!CleanMerge && OverrideMerge && AutoMerge)
			{
				return true;
			}
			else if (CustomMerge)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public bool ContainValidTocFile()
		{
			return TryFindTocFile(Model.SourceDirectory, Model.TocName);
		}

		/// <summary>
		/// Depth-first search that stops at the first directory holding a file named tocName plus
		/// any extension; GetFiles throws when dir does not exist.
		/// </summary>
		private bool TryFindTocFile(string dir, string tocName)
		{
			var dirInfo = new DirectoryInfo(dir);
			var files = dirInfo.GetFiles(tocName + ".*");
			if (0 != files.Length)
			{
				return true;
			}

			var subDirectories = dirInfo.GetDirectories();
			for (int i = 0; i < subDirectories.Length; i++)
			{
				if (TryFindTocFile(subDirectories[i].FullName, tocName))
				{
					return true;
				}
			}

			return false;
		}

		#endregion Check Logic

		/// <summary>
		/// Extracts every entry of sourceFile into targetDirectory, or into the zip's own folder
		/// when the target is blank or whitespace. A missing source throws before the try block, so
		/// it escapes unwrapped. Any later exception is rethrown with a localized message and the
		/// original as inner exception. Returns true only when the loop finishes.
		/// </summary>
		public bool Decompress(string sourceFile, string targetDirectory)
		{
			int bufferSize = 4096;
			var returnValue = false;
			ProgressValue = 0;

			if (!File.Exists(sourceFile))
			{
				throw new FileNotFoundException(ResourceService.GetString("NcConfig.TocBR.DecompressFileNotExist"), sourceFile);
			}

			if (string.IsNullOrWhiteSpace(targetDirectory))
			{
				targetDirectory = Path.GetDirectoryName(sourceFile);
			}

			try
			{
				if (!Directory.Exists(targetDirectory))
				{
					Directory.CreateDirectory(targetDirectory);
				}

				var stream = File.Open(sourceFile, FileMode.Open, FileAccess.Read, FileShare.Read);
				using (var zipInputStream = new ZipInputStream(stream))
				{
					zipInputStream.Password = null;

					//获取压缩文件中某条目  
					ZipEntry theEntry = zipInputStream.GetNextEntry();
					while (null != theEntry)
					{
						StateMessage = ResourceService.GetString("NcConfig.TocBR.Decompressing") + theEntry.Name;

						// Both branches resolve paths through GetEntryPath, which throws for names
						// that resolve outside targetDirectory.
						if (theEntry.IsDirectory)
						{
							//如果是目录，则创建  
							Directory.CreateDirectory(GetEntryPath(targetDirectory, Path.GetDirectoryName(theEntry.Name)));
						}
						else
						{
							// Entries whose name ends in a separator have no file part and are
							// skipped.
							string itemFileNameAndPath = Path.GetFileName(theEntry.Name);
							if (!string.IsNullOrEmpty(itemFileNameAndPath) && itemFileNameAndPath.Trim().Length > 0)
							{
								var itemFileInfo = new FileInfo(GetEntryPath(targetDirectory, theEntry.Name));

								using (var outputStream = itemFileInfo.Create())
								{
									var buffer = new byte[bufferSize];
									int recvLen = 0;

									// Copying stops at the first zero-length read, which marks the
									// entry's end. A zero-length read writes nothing.
									do
									{
										recvLen = zipInputStream.Read(buffer, 0, bufferSize);
										outputStream.Write(buffer, 0, recvLen);
									}
									while (recvLen > 0);

									// The stream is closed before the timestamp is set below, so
									// no later write can change it.
									outputStream.Flush();
									outputStream.Close();
								}

								//设置文件日期
								itemFileInfo.LastWriteTime = theEntry.DateTime;

								//验证CRC32检查码
								long preCrc = theEntry.Crc;
								// The CRC is computed from the file as written to disk; a mismatch
								// aborts the whole extraction with the entry's file name in the
								// message.
								long afterCrc = FileToCRC32.GetFileCRC32(itemFileInfo.FullName);
								if (preCrc != afterCrc)
								{
									throw new Exception(ResourceService.GetString("NcConfig.TocBR.DecompressFileError") + ".File:" + itemFileNameAndPath + ".CRC Check Fail");
								}
							}
						}

						StateMessage = "";
						// Progress follows the compressed bytes consumed and fills only the first
						// half of the bar; for example, 2048 of 8192 bytes read gives 12.5.
						ProgressValue = (double)stream.Position / stream.Length * 50;

						theEntry = zipInputStream.GetNextEntry();
					}

					zipInputStream.Close();
				}

				// Set to exactly 50 so the bar reaches the halfway mark even when the last
				// Position read fell short of Length.
				ProgressValue = 50;
				returnValue = true;
			}
			catch (Exception e)
			{
				throw new Exception(ResourceService.GetString("NcConfig.TocBR.DecompressFileError"), e);
			}

			return returnValue;
		}

		/// <summary>
		/// Resolves entryName against baseDirectory and throws when the result leaves it. A
		/// separator is appended to the base first, so with base C:\t a sibling such as C:\tmp\x is
		/// not taken as inside it. Entry a\b.txt gives C:\t\a\b.txt and passes; ..\x gives C:\x and
		/// throws; a dot entry resolves to C:\t itself and passes through the second test.
		/// </summary>
		private static string GetEntryPath(string baseDirectory, string entryName)
		{
			var basePath = Path.GetFullPath(baseDirectory);
			if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) && !basePath.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
			{
				basePath += Path.DirectorySeparatorChar;
			}

			var fullPath = Path.GetFullPath(Path.Combine(basePath, entryName));
			if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase)
				&& !string.Equals(fullPath + Path.DirectorySeparatorChar, basePath, StringComparison.OrdinalIgnoreCase))
			{
				throw new IOException(ResourceService.GetString("NcConfig.TocBR.DecompressFileError") + ".File:" + entryName);
			}
			return fullPath;
		}

		/// <summary>
		/// Runs on a thread-pool thread, so property changes and page jumps are raised from that
		/// thread. OverrideMerge copies the backup over the target; CleanMerge also deletes what the backup lacks; any
		/// other setting goes to the failed page.
		/// </summary>
		public void AutoMergeFileAsyn()
		{
			Task.Run(() =>
			{
				try
				{
					ProgressValue = 0;
					StateMessage = "";

					if (OverrideMerge || CleanMerge)
					{
						List<FileItem> backupFileList = null;
						List<FileItem> targetFileList = null;

						// The target is created first so the listing below has a directory to
						// read, even on a first restore.
						if (!Directory.Exists(Model.TargetDirectory))
						{
							Directory.CreateDirectory(Model.TargetDirectory);
						}

						// The pattern matches every name, so the whole extracted tree is listed
						// with SourceDirectory as its root.
						backupFileList = SearchFileItem(Model.SourceDirectory, Model.SourceDirectory, @"[\S\s]*", true);

						// For a binary TOC, only top-level target files named TocName, a dot and
						// anything after are listed, so a clean merge can delete nothing else;
						// otherwise the whole target tree is a candidate for deletion.
						if (Model.IsBinToc)
						{
							string pattern = @"\A" + Model.TocName + @"\.[\S\s]*";
							targetFileList = SearchFileItem(Model.TargetDirectory, Model.TargetDirectory, pattern, false);
						}
						else
						{
							targetFileList = SearchFileItem(Model.TargetDirectory, Model.TargetDirectory, @"[\S\s]*", true);
						}

						// Copying runs before deletion, and deletion skips every target entry
						// whose relative path a backup entry shares.
						CopyToTarget(backupFileList, Model.TargetDirectory);
						if (CleanMerge)
							DeleteSubtraction(backupFileList, targetFileList);
						TocBackupRestoreWizard.Instance.TryJumpWizardPage("RestoreFinishPage", true);
					}
					else
					{
						FailedMessage = ResourceService.GetString("NcConfig.TocBR.MergeOptionError");
						TocBackupRestoreWizard.Instance.JumpWizardPage("RestoreFailedPage", true);
					}
				}
				catch (Exception e)
				{
					FailedMessage = ResourceService.GetString("NcConfig.TocBR.FailedToMerge") + e.Message;
					TocBackupRestoreWizard.Instance.JumpWizardPage("RestoreFailedPage", true);
				}
			});
		}

		/// <summary>
		/// Empties directoryFullName depth-first. Files go first, then each subdirectory is emptied
		/// by recursion and removed, which works because it is empty by then. The top directory
		/// itself stays, and every deletion is logged to CopyRecord.
		/// </summary>
		private void DeleteFileRecursively(string directoryFullName)
		{
			var currentDir = new DirectoryInfo(directoryFullName);
			currentDir.Refresh();
			var files = currentDir.GetFiles();
			for (int i = 0; i < files.Length; i++)
			{
				files[i].Delete();
				Model.CopyRecord.Add(ResourceService.GetString("NcConfig.TocBR.DeleteFile") + files[i].FullName);
			}

			var subDirectories = currentDir.GetDirectories();
			for (int i = 0; i < subDirectories.Length; i++)
			{
				DeleteFileRecursively(subDirectories[i].FullName);
				subDirectories[i].Delete();
				Model.CopyRecord.Add(ResourceService.GetString("NcConfig.TocBR.DeleteDirectory") + subDirectories[i].FullName);
			}
		}

		/// <summary>
		/// Copies each Model.FileList item in list order, creating folders as needed and
		/// overwriting existing files; the two file branches differ only in the logged message.
		/// Progress rises by 100 divided by the count per item, so 5 items add 20 each, and an
		/// empty list sets 100 at once. The first failure stops the loop and is rethrown with only
		/// the inner message.
		/// </summary>
		private void CopyFile()
		{
			ProgressValue = 0;
			if (0 == Model.FileList.Count)
			{
				ProgressValue = 100;
				return;
			}

			var stepNum = 100d / Model.FileList.Count;

			foreach (var item in Model.FileList)
			{
				FileInfo targetFile = null;
				FileInfo sourceFile = null;
				DirectoryInfo targetDirectory = null;
				try
				{
					if (item.IsFile)
					{
						targetFile = new FileInfo(item.Target);
						sourceFile = new FileInfo(item.Source);

						targetFile.Refresh();
						sourceFile.Refresh();

						if (!targetFile.Directory.Exists)
						{
							Directory.CreateDirectory(targetFile.Directory.FullName);
						}

						if (targetFile.Exists)
						{
							sourceFile.CopyTo(targetFile.FullName, true);
							StateMessage = ResourceService.GetString("NcConfig.TocBR.OverrideFile") + targetFile.FullName;
							Model.CopyRecord.Add(StateMessage);
						}
						else
						{
							sourceFile.CopyTo(targetFile.FullName, true);
							StateMessage = ResourceService.GetString("NcConfig.TocBR.CopyFile") + targetFile.FullName;
							Model.CopyRecord.Add(StateMessage);
						}
					}
					else
					{
						targetDirectory = new DirectoryInfo(item.Target);
						var sourceDirectory = new DirectoryInfo(item.Source);
						targetDirectory.Refresh();
						sourceDirectory.Refresh();

						if (!targetDirectory.Exists)
						{
							targetDirectory.Create();
							StateMessage = ResourceService.GetString("NcConfig.TocBR.CreateDirectory") + targetDirectory.FullName;
							Model.CopyRecord.Add(StateMessage);
						}
					}

					ProgressValue += stepNum;
				}
				catch (Exception e)
				{
					throw new Exception(ResourceService.GetString("NcConfig.TocBR.FailedToCopyFile") + e.Message);
				}
			}

			StateMessage = "";
		}

		/// <summary>
		/// Adds a directory's item before recursing into it, so CopyFile meets each folder ahead of
		/// its contents; target paths are joined with a backslash.
		/// </summary>
		private void SearchRecursively(string sourceDirectory, string targetDirectory)
		{
			var currentDir = new DirectoryInfo(sourceDirectory);
			var files = currentDir.GetFiles();
			for (int i = 0; i < files.Length; i++)
			{
				Model.FileList.Add(new CopyItem(files[i].FullName, targetDirectory + @"\" + files[i].Name, true));
			}

			var subDirectories = currentDir.GetDirectories();
			for (int i = 0; i < subDirectories.Length; i++)
			{
				Model.FileList.Add(new CopyItem(subDirectories[i].FullName, targetDirectory + @"\" + subDirectories[i].Name, false));
				SearchRecursively(subDirectories[i].FullName, targetDirectory + @"\" + subDirectories[i].Name);
			}
		}

		/// <summary>
		/// Lists entries under currentDir whose name matches pattern, each tagged with rootDir. A
		/// subdirectory's contents are added before the subdirectory itself, which lets
		/// DeleteSubtraction remove a folder after its files. With recursively false, only
		/// currentDir's own files are returned.
		/// </summary>
		private List<FileItem> SearchFileItem(string currentDir, string rootDir, string pattern, bool recursively)
		{
			var fileItems = new List<FileItem>();
			var currentDirInfo = new DirectoryInfo(currentDir);
			var files = currentDirInfo.GetFiles();
			for (int i = 0; i < files.Length; i++)
			{
				// A pattern such as [\S\s]* matches the empty string, so it yields at least one
				// match for every name.
				if (0 != Regex.Matches(files[i].Name, pattern).Count)
				{
					fileItems.Add(new FileItem(files[i].FullName, null, rootDir, true));
				}
			}

			if (recursively)
			{
				var subDirectories = currentDirInfo.GetDirectories();
				for (int i = 0; i < subDirectories.Length; i++)
				{
					SearchFileItem(subDirectories[i].FullName, rootDir, pattern, recursively).ForEach(it => fileItems.Add(it));
					fileItems.Add(new FileItem(subDirectories[i].FullName, null, rootDir, false));
				}
			}
			return fileItems;
		}

		/// <summary>
		/// Deletes every entry of setB whose RelativePath appears nowhere in setA. Keys compare
		/// case-sensitively under the default string comparer, and a repeated RelativePath in setA
		/// makes Dictionary.Add throw. DirectoryInfo.Delete without recursion removes only empty
		/// folders, which the children-first order from SearchFileItem allows. Any failure is
		/// rethrown with the path but without the inner exception.
		/// </summary>
		private void DeleteSubtraction(List<FileItem> setA, List<FileItem> setB)
		{
			var presentFileDic = new Dictionary<string, FileItem>();
			foreach (var item in setA)
			{
				presentFileDic.Add(item.RelativePath, item);
			}
			foreach (var item in setB)
			{
				if (!presentFileDic.ContainsKey(item.RelativePath))
				{
					try
					{
						if (item.IsFile)
						{
							var tmFile = new FileInfo(item.AbsolutePath);
							tmFile.Refresh();
							tmFile.Delete();
							StateMessage = ResourceService.GetString("NcConfig.TocBR.DeleteFile") + item.AbsolutePath;
							Model.CopyRecord.Add(StateMessage);
						}
						else
						{
							var tmDirectory = new DirectoryInfo(item.AbsolutePath);
							tmDirectory.Refresh();
							tmDirectory.Delete();
							StateMessage = ResourceService.GetString("NcConfig.TocBR.DeleteDirectory") + item.AbsolutePath;
							Model.CopyRecord.Add(StateMessage);
						}
					}
					catch
					{
						throw new Exception(ResourceService.GetString("NcConfig.TocBR.FailedToDeleteFileOrDirectory") + item.AbsolutePath);
					}
				}
			}
		}

		/// <summary>
		/// Copies every source entry to targetDir followed directly by its RelativePath, with no
		/// separator added, overwriting files and creating missing folders. Progress restarts at 0
		/// and rises by 100 divided by the count, so 4 entries add 25 each, and an empty list sets
		/// 100. A failure aborts with the entry's FileName in the message and drops the inner
		/// exception.
		/// </summary>
		private void CopyToTarget(List<FileItem> sourceList, string targetDir)
		{
			if (0 == sourceList.Count)
			{
				ProgressValue = 100;
				return;
			}

			var stepNum = 100d / sourceList.Count;
			ProgressValue = 0;

			foreach (var item in sourceList)
			{
				FileInfo targetFile = null;
				DirectoryInfo targetDirectory = null;
				try
				{
					if (item.IsFile)
					{
						var absolutePath = targetDir + item.RelativePath;
						var sourceFile = new FileInfo(item.AbsolutePath);
						targetFile = new FileInfo(absolutePath);

						if (!targetFile.Directory.Exists)
						{
							targetFile.Directory.Create();
						}

						sourceFile.CopyTo(absolutePath, true);
						sourceFile.Refresh();
						Model.CopyRecord.Add(ResourceService.GetString("NcConfig.TocBR.CopyFile") + absolutePath);
					}
					else
					{
						var absolutePath = targetDir + item.RelativePath;
						targetDirectory = new DirectoryInfo(absolutePath);
						targetDirectory.Refresh();
						if (!targetDirectory.Exists)
						{
							targetDirectory.Create();
							Model.CopyRecord.Add(ResourceService.GetString("NcConfig.TocBR.CreateDirectory") + absolutePath);
						}
					}

					ProgressValue += stepNum;
				}
				catch
				{
					throw new Exception(ResourceService.GetString("NcConfig.TocBR.FailedToCopyFile") + item.FileName);
				}
			}
		}

		/// <summary>
		/// The dialog result is not read. A cancelled dialog leaves FileNames empty and changes
		/// nothing, while a single name goes through the BackupFileFullName setter and is validated
		/// there.
		/// </summary>
		private void ChoiceBackupFile()
		{
			var openFileDialog = new OpenFileDialog();
			openFileDialog.InitialDirectory = Model.DefaultBackupDirectory;
			openFileDialog.ShowDialog();
			if (openFileDialog.FileNames.Length > 1)
			{
				System.Windows.MessageBox.Show(ResourceService.GetString("NcConfig.TocBR.CanOnlyChoiceOne"));
			}
			else if (openFileDialog.FileNames.Length == 1)
			{
				BackupFileFullName = openFileDialog.FileName;
			}
		}
	}
}
