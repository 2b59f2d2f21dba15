/*
 * Shows the contents of one directory as a sorted, keyboard-searchable list, kept within
 * RootDirectory and below, with navigation by double-click or the GotoPrevious and GotoNext
 * triggers. Setting RootDirectory normalizes the path and then sets CurrentDirectory, whose change
 * callback checks the folder, reloads Items through UpdateItemSource and retargets the single
 * FileSystemWatcher. UpdateItemSource fills the first FIRSTCOUNT rows at once, and UpdateSource
 * schedules the remaining batches at idle priority; a new load cancels them. Watcher events are
 * queued as callbacks that patch single rows in Items. hasRoot decides whether a ".." row is
 * shown, and each navigation step sets it before CurrentDirectory changes.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.Controls
{
	public class FileList : ListView, IDisposable, INotifyPropertyChanged
	{
		private Window window;

		private FileSystemWatcher fileWatcher;

		private bool isDisposed;

		/// <summary>
		/// Cancels the chain of idle-time UpdateSource batches for the previous directory; replaced
		/// on each UpdateItemSource.
		/// </summary>
		private CancellationTokenSource asynCancellationToken;

		private static readonly DependencyProperty CurrentDirectoryProperty;

		public static readonly DependencyProperty FilterProperty;

		public static readonly DependencyProperty RootDirectoryProperty;

		public static readonly DependencyProperty IsShowDirectoryProperty;

		/// <summary>
		/// True when the current folder is below RootDirectory and a ".." row should lead back up;
		/// it must be set before CurrentDirectory changes, because the change callback reads it.
		/// </summary>
		private bool hasRoot;

		/// <summary>
		/// Set by DoLoad and cleared on Unloaded, so the selection, focus and double-click handlers
		/// are hooked once per load.
		/// </summary>
		private bool isLoadedOnce;

		/// <summary>
		/// Number of rows one UpdateSource pass adds before the rest is deferred to the next idle
		/// dispatcher slot.
		/// </summary>
		private const int FIRSTCOUNT = 50;

		public string DiskSize
		{
			get
			{
				string result;
				// Free space on the drive holding RootDirectory, in whole mebibytes: 5,368,709,120
				// free bytes / 1,048,576 = 5120, giving "5120 M". A missing or blank root, or a
				// path root equal to no drive name, yields "0 M".
				if (string.IsNullOrWhiteSpace(this.RootDirectory) || !Directory.Exists(this.RootDirectory))
				{
					result = "0 M";
				}
				else
				{
					string pathRoot = Path.GetPathRoot(this.RootDirectory);
					DriveInfo[] drives = DriveInfo.GetDrives();
					double freeBytes = 0.0;
					foreach (DriveInfo driveInfo in drives)
					{
						if (driveInfo.Name.Equals(pathRoot))
						{
							freeBytes = (double)driveInfo.TotalFreeSpace;
							break;
						}
					}
					result = Math.Floor(freeBytes / 1048576.0).ToString() + " M";
				}
				return result;
			}
		}

		/// <summary>
		/// Write-only trigger: assigning true moves CurrentDirectory to its parent unless it is
		/// empty or already at RootDirectory; false does nothing.
		/// </summary>
		public bool GotoPrevious
		{
			set
			{
				try
				{
					if (!value)
					{
						return;
					}
					if (string.IsNullOrEmpty(this.CurrentDirectory) || string.IsNullOrEmpty(this.RootDirectory))
					{
						return;
					}
					if (this.CurrentDirectory == this.RootDirectory)
					{
						return;
					}
					string parentDirectory = Directory.GetParent(this.CurrentDirectory).ToString();
					string driveRoot = Directory.GetDirectoryRoot(this.CurrentDirectory).ToString();
					// Reaching RootDirectory or a drive root hides the ".." row on the next load;
					// deeper folders keep it.
					if (parentDirectory == this.RootDirectory || parentDirectory == driveRoot)
					{
						this.hasRoot = false;
					}
					else
					{
						this.hasRoot = true;
					}
					this.CurrentDirectory = parentDirectory;
				}
				catch (Exception ex)
				{
					LogService.Log.Warning(string.Format(Localizer.LS("GotoPreviousFail", "返回上一级操作失败！{0}"), ex.Message), null);
				}
			}
		}

		/// <summary>
		/// Write-only trigger: assigning true opens the selected entry's FullPath and turns on the
		/// ".." row; with no selection nothing happens.
		/// </summary>
		public bool GotoNext
		{
			set
			{
				if (!value)
				{
					return;
				}
				if (this.SelectedItem == null)
				{
					return;
				}
				this.hasRoot = true;
				this.CurrentDirectory = (this.SelectedItem as FileEntity).FullPath;
			}
		}

		public string CurrentDirectory
		{
			get
			{
				return (string)base.GetValue(FileList.CurrentDirectoryProperty);
			}
			internal set
			{
				base.SetValue(FileList.CurrentDirectoryProperty, value);
			}
		}

		private static void OnCurrentDirectoryPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (DesignerProperties.GetIsInDesignMode(d))
			{
				return;
			}
			FileList fileList = null;
			try
			{
				fileList = (d as FileList);
				// Until OnInitialized runs, values are only stored; OnInitialized then does the
				// first load itself.
				if (!fileList.IsInitialized)
				{
					return;
				}
				if (e.NewValue == null || string.IsNullOrEmpty(e.NewValue.ToString()))
				{
					fileList.Items.Clear();
					fileList.SetFileWatcher(false);
				}
				else
				{
					string directory = e.NewValue.ToString();
					if (!Directory.Exists(directory))
					{
						LogService.Log.Warning(string.Format(Localizer.LS("UI.Controls.PathNotExist", "{0} 路径不存在，请检查！"), directory), null);
						// A vanished folder falls back one level when inside the root, which
						// re-enters this callback with the parent; at the top the list is emptied.
						if (fileList.hasRoot)
						{
							fileList.GotoPrevious = true;
						}
						else
						{
							fileList.CurrentDirectory = string.Empty;
						}
					}
					else
					{
						// Reading the access control first makes an unreadable folder throw here,
						// before Items is cleared.
						Directory.GetAccessControl(directory);
						fileList.UpdateItemSource(directory);
						fileList.Focus();
						fileList.SetFileWatcher(true);
					}
				}
			}
			catch (Exception ex)
			{
				LogService.Log.Warning(string.Format(Localizer.LS("UI.Controls.R_DirectoryOpenFail", "目录打开失败!{0}"), ex.Message), null);
				// Same fallback as a missing folder: step up when below the root, otherwise clear,
				// which empties Items and stops the watcher.
				if (fileList.hasRoot)
				{
					fileList.GotoPrevious = true;
				}
				else
				{
					fileList.CurrentDirectory = string.Empty;
				}
			}
		}

		public string Filter
		{
			get
			{
				return (string)base.GetValue(FileList.FilterProperty);
			}
			set
			{
				base.SetValue(FileList.FilterProperty, value);
			}
		}

		public string RootDirectory
		{
			get
			{
				return (string)base.GetValue(FileList.RootDirectoryProperty);
			}
			set
			{
				base.SetValue(FileList.RootDirectoryProperty, value);
			}
		}

		private static void OnRootDirectoryPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			FileList fileList = d as FileList;
			try
			{
				if (e.NewValue != null && !string.IsNullOrWhiteSpace(e.NewValue.ToString()))
				{
					// Unnormalized paths are replaced by their full form, e.g. "C:\data\..\logs"
					// becomes "C:\logs"; that SetValue re-enters this callback, which does the
					// load, so this call returns.
					string fullPath = Path.GetFullPath(e.NewValue.ToString());
					if (e.NewValue.ToString() != fullPath)
					{
						fileList.SetValue(FileList.RootDirectoryProperty, fullPath);
						return;
					}
				}
			}
			catch
			{
				// An invalid path makes GetFullPath throw; the root is reset to empty, which
				// re-enters and clears the list.
				LogService.Log.Warning(string.Format(Localizer.LS("UI.Controls.DirectoryxxError", "文件列表目录{0}不正确。"), e.NewValue), null);
				fileList.SetValue(FileList.RootDirectoryProperty, string.Empty);
				return;
			}
			// A new root always opens at its top level without a ".." row; a null or blank value
			// reaches CurrentDirectory unchanged and clears the list.
			fileList.hasRoot = false;
			fileList.SetValue(FileList.CurrentDirectoryProperty, e.NewValue);
		}

		public bool IsShowDirectory
		{
			get
			{
				return (bool)base.GetValue(FileList.IsShowDirectoryProperty);
			}
			set
			{
				base.SetValue(FileList.IsShowDirectoryProperty, value);
			}
		}

		public FileList()
		{
			if (DesignerProperties.GetIsInDesignMode(this))
			{
				return;
			}
			this.Loaded += this.FileList_Loaded;
			this.Unloaded += this.FileList_Unloaded;
			this.IsVisibleChanged -= this.FileList_IsVisibleChanged;
			this.IsVisibleChanged += this.FileList_IsVisibleChanged;
			// Sorting on SortText keeps the ".." row first, then folders, then files, each by
			// name.
			this.Items.SortDescriptions.Add(new SortDescription("SortText", ListSortDirection.Ascending));
		}

		private void FileList_Loaded(object sender, RoutedEventArgs e)
		{
			// The window is looked up once, so its Closed handler, which disposes the watcher, is
			// attached a single time.
			if (this.window == null)
			{
				this.window = Window.GetWindow(this);
				if (this.window != null)
				{
					this.window.Closed -= this.Window_Closed;
					this.window.Closed += this.Window_Closed;
				}
			}
			// A hidden control waits for IsVisibleChanged to report it visible before hooking its
			// handlers.
			if (!this.IsVisible || this.isLoadedOnce)
			{
				return;
			}
			this.DoLoad();
		}

		private void Window_Closed(object sender, EventArgs e)
		{
			this.Dispatcher.BeginInvoke(new Action(delegate()
			{
				this.Dispose();
				this.IsVisibleChanged -= this.FileList_IsVisibleChanged;
				if (this.window != null)
				{
					this.window.Closed -= this.Window_Closed;
					this.window = null;
				}
			}), DispatcherPriority.Background, new object[0]);
		}

		private void FileList_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (!this.IsVisible || this.isLoadedOnce)
			{
				return;
			}
			this.DoLoad();
		}

		private void DoLoad()
		{
			// Each handler is removed before being added, so repeated loads never attach it twice.
			this.isLoadedOnce = true;
			this.SelectionChanged -= this.FileList_SelectionChanged;
			this.SelectionChanged += this.FileList_SelectionChanged;
			this.GotFocus -= this.FileList_GotFocus;
			this.GotFocus += this.FileList_GotFocus;
			this.PreviewMouseDoubleClick -= this.FileList_PreviewMouseDoubleClick;
			this.PreviewMouseDoubleClick += this.FileList_PreviewMouseDoubleClick;
			this.Focus();
		}

		private void FileList_Unloaded(object sender, RoutedEventArgs e)
		{
			// An unload before any load has nothing to unhook; otherwise resetting isLoadedOnce
			// lets the next Loaded hook the handlers again.
			if (!this.isLoadedOnce)
			{
				e.Handled = true;
			}
			else
			{
				this.SelectionChanged -= this.FileList_SelectionChanged;
				this.GotFocus -= this.FileList_GotFocus;
				this.PreviewMouseDoubleClick -= this.FileList_PreviewMouseDoubleClick;
				this.isLoadedOnce = false;
			}
		}

		protected override void OnInitialized(EventArgs e)
		{
			base.OnInitialized(e);
			// Keyboard text search matches the SearchText of each FileEntity.
			TextSearch.SetTextPath(this, "SearchText");
			try
			{
				// A non-blank CurrentDirectory that does not exist is created; a blank one leaves
				// the list empty with no watcher.
				if (!Directory.Exists(this.CurrentDirectory))
				{
					try
					{
						if (string.IsNullOrWhiteSpace(this.CurrentDirectory))
						{
							return;
						}
						Directory.CreateDirectory(this.CurrentDirectory);
					}
					catch
					{
						LogService.Log.Warning(string.Format(Localizer.LS("UI.Controls.DirectoryxxError", "文件列表目录{0}不正确。"), this.CurrentDirectory), null);
						this.CurrentDirectory = string.Empty;
						return;
					}
				}
				// Same access check, load and watcher start as the change callback, which skipped
				// this value while the control was uninitialized.
				Directory.GetAccessControl(this.CurrentDirectory);
				this.UpdateItemSource(this.CurrentDirectory);
				this.SetFileWatcher(true);
			}
			catch (Exception ex)
			{
				LogService.Log.Warning(string.Format(Localizer.LS("UI.Controls.R_DirectoryOpenFail", "目录打开失败!{0}"), ex.Message), null);
				this.CurrentDirectory = string.Empty;
			}
		}

		/// <summary>
		/// Keeps one lazily created watcher: enabling points it at the current folder, top level
		/// only, and is skipped for blank or missing folders; disabling only stops events.
		/// </summary>
		internal void SetFileWatcher(bool enable)
		{
			if (!enable)
			{
				if (this.fileWatcher == null)
				{
					return;
				}
				this.fileWatcher.EnableRaisingEvents = enable;
			}
			else
			{
				if (string.IsNullOrWhiteSpace(this.CurrentDirectory))
				{
					return;
				}
				if (!Directory.Exists(this.CurrentDirectory))
				{
					return;
				}
				if (this.fileWatcher == null)
				{
					this.fileWatcher = new FileSystemWatcher();
					this.fileWatcher.IncludeSubdirectories = false;
					this.fileWatcher.Filter = "*.*";
					this.fileWatcher.NotifyFilter = (NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.Size | NotifyFilters.LastWrite);
					this.fileWatcher.Changed += this.FileWatcher_Changed;
					this.fileWatcher.Created += this.FileWatcher_Created;
					this.fileWatcher.Renamed += this.FileWatcher_Renamed;
					this.fileWatcher.Deleted += this.FileWatcher_Deleted;
				}
				this.fileWatcher.Path = this.CurrentDirectory;
				this.fileWatcher.EnableRaisingEvents = enable;
			}
		}

		/// <summary>
		/// Watcher events arrive on a worker thread, so each of the four handlers wraps its Items
		/// work in a callback for PostMajor.
		/// </summary>
		private void FileWatcher_Deleted(object sender, FileSystemEventArgs e)
		{
			SendOrPostCallback d = delegate(object o)
			{
				for (int i = 0; i < this.Items.Count; i++)
				{
					FileEntity fileEntity = this.Items[i] as FileEntity;
					if (fileEntity != null && fileEntity.FullPath == e.FullPath)
					{
						int selectedIndex = this.SelectedIndex;
						bool wasSelected = fileEntity == this.SelectedItem;
						this.Items.RemoveAt(i);
						if (this.Items.Count <= 0)
						{
							this.SelectedIndex = -1;
						}
						else
						{
							// If the removed row was selected, selection moves to the row above:
							// deleting selected index 3 selects the new index 2, and index 0 stays
							// at 0; otherwise selection is left alone.
							if (!wasSelected)
							{
								return;
							}
							selectedIndex = ((selectedIndex - 1 < 0) ? 0 : (selectedIndex - 1));
							this.SelectedItem = this.Items[selectedIndex];
							this.ScrollIntoView(this.SelectedItem);
						}
						break;
					}
				}
			};
			Runtime.Instance.Application.PostMajor(d, null);
		}

		private void FileWatcher_Renamed(object sender, RenamedEventArgs e)
		{
			SendOrPostCallback d = delegate(object o)
			{
				// A folder renamed while folders are hidden is ignored.
				if (Directory.Exists(e.FullPath) && !this.IsShowDirectory)
				{
					return;
				}
				FileEntity oldEntity = null;
				int index = -1;
				for (int i = 0; i < this.Items.Count; i++)
				{
					FileEntity entity = this.Items[i] as FileEntity;
					// Rows are matched by old name, not path; the first match is removed, and the
					// new name is added back only if it passes IsShowDirectory or Filter, so
					// renaming to a non-matching name just drops the row.
					if (entity != null && entity.Name == e.OldName)
					{
						oldEntity = entity;
						index = i;
						break;
					}
				}
				if (oldEntity != null)
				{
					this.Items.RemoveAt(index);
				}
				if (Directory.Exists(e.FullPath))
				{
					if (!this.IsShowDirectory)
					{
						return;
					}
					this.ModifyFileEntity(e.Name, e.FullPath, FileType.Folder);
					return;
				}
				else
				{
					if (!this.FileFilter(e.Name))
					{
						return;
					}
					this.ModifyFileEntity(e.Name, e.FullPath, FileType.File);
				}
			};
			Runtime.Instance.Application.PostMajor(d, null);
		}

		private void FileWatcher_Created(object sender, FileSystemEventArgs e)
		{
			SendOrPostCallback d = delegate(object o)
			{
				if (Directory.Exists(e.FullPath))
				{
					if (!this.IsShowDirectory)
					{
						return;
					}
					this.ModifyFileEntity(e.Name, e.FullPath, FileType.Folder);
				}
				else
				{
					if (!this.FileFilter(e.Name))
					{
						return;
					}
					this.ModifyFileEntity(e.Name, e.FullPath, FileType.File);
				}
			};
			Runtime.Instance.Application.PostMajor(d, null);
		}

		private void FileWatcher_Changed(object sender, FileSystemEventArgs e)
		{
			SendOrPostCallback d = delegate(object o)
			{
				for (int i = 0; i < this.Items.Count; i++)
				{
					FileEntity fileEntity = this.Items[i] as FileEntity;
					// A change replaces the row with fresh size and time; folder rows refresh only
					// while folders are shown, and the ".." row is never touched.
					if (fileEntity != null && fileEntity.Name == e.Name)
					{
						if (fileEntity.FileType == FileType.Folder && this.IsShowDirectory)
						{
							this.Items.RemoveAt(i);
							this.ModifyFileEntity(e.Name, e.FullPath, FileType.Folder);
						}
						else if (fileEntity.FileType == FileType.File)
						{
							this.Items.RemoveAt(i);
							this.ModifyFileEntity(e.Name, e.FullPath, FileType.File);
						}
						break;
					}
				}
			};
			Runtime.Instance.Application.PostMajor(d, null);
		}

		/// <summary>
		/// Reads size and time on a BackgroundWorker, then in RunWorkerCompleted adds the row,
		/// selects it and scrolls to it; a read failure is logged and adds nothing.
		/// </summary>
		private void ModifyFileEntity(string name, string path, FileType type)
		{
			string size = string.Empty;
			string time = string.Empty;
			BackgroundWorker backgroundWorker = new BackgroundWorker();
			backgroundWorker.DoWork += delegate(object o, DoWorkEventArgs e)
			{
				if (type == FileType.Folder)
				{
					time = Directory.GetLastWriteTime(path).ToString("yyyy-MM-dd HH:mm");
				}
				else
				{
					FileInfo fileInfo = new FileInfo(path);
					// Size in KB to three decimals: 1536 bytes gives 1.5, 1000 bytes gives 0.977.
					size = Math.Round(double.Parse(fileInfo.Length.ToString()) / 1024.0, 3).ToString();
					time = fileInfo.LastWriteTime.ToString("yyyy-MM-dd HH:mm");
				}
			};
			backgroundWorker.RunWorkerCompleted += delegate(object o, RunWorkerCompletedEventArgs e)
			{
				if (e.Error != null)
				{
					LogService.Log.Write("Inner", string.Format("{0}文件信息读取异常。异常信息：{1}", path, e.Error.Message), null);
				}
				else
				{
					this.Items.Add(new FileEntity(name, path, type, time, size));
					this.SelectedItem = this.Items[this.Items.Count - 1];
					this.ScrollIntoView(this.SelectedItem);
					this.Items.Refresh();
				}
			};
			backgroundWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Synchronous form used during directory loads; an entry that vanished or cannot be read
		/// is logged and skipped.
		/// </summary>
		private void AddFileEntity(string name, string path, FileType type)
		{
			try
			{
				if (type == FileType.Folder)
				{
					this.Items.Add(new FileEntity(name, path, type, Directory.GetLastWriteTime(path).ToString("yyyy-MM-dd HH:mm"), ""));
				}
				else
				{
					FileInfo fileInfo = new FileInfo(path);
					string size = Math.Round(double.Parse(fileInfo.Length.ToString()) / 1024.0, 3).ToString();
					string modifyTime = fileInfo.LastWriteTime.ToString("yyyy-MM-dd HH:mm");
					this.Items.Add(new FileEntity(name, path, type, modifyTime, size));
				}
			}
			catch
			{
				LogService.Log.Write("Inner", string.Format("{0}文件丢失。", path), null);
			}
		}

		private bool FileFilter(string name)
		{
			// Filter holds '|'-separated wildcards matched case-insensitively against the whole
			// name: "*.txt|*.LOG" becomes ^.*\.TXT$ and ^.*\.LOG$, so "a.Log" matches. A null or
			// blank Filter matches no file, which leaves only folders listed.
			if (this.Filter == "*.*")
			{
				return true;
			}
			if (!string.IsNullOrWhiteSpace(this.Filter))
			{
				string[] patterns = this.Filter.Split(new char[]
				{
					'|'
				}, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i < patterns.Length; i++)
				{
					string pattern = patterns[i];
					string regexPattern = pattern.Replace(".", "\\.").Replace("*", ".*");
					regexPattern = "^" + regexPattern.ToUpper() + "$";
					Regex regex = new Regex(regexPattern);
					if (regex.IsMatch(name.ToUpper()))
					{
						return true;
					}
				}
			}
			return false;
		}

		protected virtual void FileList_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			if (base.SelectedItem == null)
			{
				return;
			}
			if (base.ItemContainerGenerator == null)
			{
				return;
			}
			// Only a double-click over the selected row's container navigates.
			UIElement container = base.ItemContainerGenerator.ContainerFromItem(base.SelectedItem) as UIElement;
			if (container != null && container.IsMouseOver)
			{
				FileType fileType = (base.SelectedItem as FileEntity).FileType;
				if (fileType == FileType.File)
				{
					return;
				}
				// The ".." row goes up and a folder goes down; Handled stops the click from going
				// further.
				this.SwitchDirectory(fileType);
				e.Handled = true;
			}
		}

		private void SwitchDirectory(FileType fileType)
		{
			if (fileType == FileType.Root)
			{
				this.GotoPrevious = true;
			}
			else
			{
				this.GotoNext = true;
			}
		}

		private void FileList_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			this.Focus();
		}

		private void FileList_GotFocus(object sender, RoutedEventArgs e)
		{
			// Deferred so focus has settled; focus on the list itself moves to the selected row's
			// container, selecting the first row if none is selected, so arrow keys act on items.
			this.Dispatcher.BeginInvoke(new Action(delegate()
			{
				if (!e.Source.Equals(this))
				{
					return;
				}
				if (this.Items.Count <= 0)
				{
					return;
				}
				if (this.SelectedIndex == -1)
				{
					this.SelectedItem = this.Items[0];
				}
				this.ScrollIntoView(this.SelectedItem);
				Control control = this.ItemContainerGenerator.ContainerFromIndex(this.SelectedIndex) as Control;
				if (control != null)
				{
					control.Focus();
				}
			}), new object[0]);
		}

		protected void UpdateItemSource(string path)
		{
			// Cancelling stops the pending batches for the previous folder before Items is
			// cleared.
			if (this.asynCancellationToken != null)
			{
				this.asynCancellationToken.Cancel();
			}
			this.Items.Clear();
			if (this.hasRoot)
			{
				this.Items.Add(new FileEntity("..", Path.Combine(path, ".."), FileType.Root, "", ""));
			}
			this.asynCancellationToken = new CancellationTokenSource();
			// The first batch runs synchronously, so the first row can be selected at once; later
			// batches arrive at idle priority.
			this.UpdateSource(0, path);
			this.Items.Refresh();
			if (this.Items.Count > 0)
			{
				this.SelectedItem = this.Items[0];
			}
		}

		/// <summary>
		/// index counts rows already added by earlier passes: folders first, then files passing the
		/// Filter; ".." is not counted. Each pass adds at most FIRSTCOUNT and schedules the next at
		/// index + addedCount. Example: with 30 folders and 70 matching files, pass one adds 30 folders
		/// and 20 files. Pass two starts at 50 and skips the first 20 matching files.
		/// </summary>
		private void UpdateSource(int index, string path)
		{
			// This check and the token passed to InvokeAsync both stop stale batches once
			// UpdateItemSource has cancelled them.
			if (this.asynCancellationToken.IsCancellationRequested)
			{
				return;
			}
			int addedCount = 0;
			int directoryCount = 0;
			if (this.IsShowDirectory)
			{
				string[] directories = Directory.GetDirectories(path);
				directoryCount = directories.Length;
				if (index < directoryCount)
				{
					for (int i = 0; i < directoryCount; i++)
					{
						if (i >= index)
						{
							this.AddFileEntity(Path.GetFileName(directories[i]), directories[i], FileType.Folder);
							if (++addedCount >= FIRSTCOUNT)
							{
								// The lambda reads index and addedCount when it runs; neither
								// changes afterwards, because this pass returns at once.
								this.Dispatcher.InvokeAsync(delegate()
								{
									this.UpdateSource(index + addedCount, path);
								}, DispatcherPriority.ApplicationIdle, this.asynCancellationToken.Token);
								return;
							}
						}
					}
				}
			}
			string[] files = Directory.GetFiles(path);
			int fileCount = files.Length;
			int matchedCount = 0;
			for (int j = 0; j < fileCount; j++)
			{
				if (this.FileFilter(Path.GetFileName(files[j])))
				{
					matchedCount++;
					// A matching file's overall position is matchedCount + directoryCount, so
					// files added in earlier passes are skipped.
					if (matchedCount + directoryCount > index)
					{
						this.AddFileEntity(Path.GetFileName(files[j]), files[j], FileType.File);
						if (++addedCount >= FIRSTCOUNT)
						{
							this.Dispatcher.InvokeAsync(delegate()
							{
								this.UpdateSource(index + addedCount, path);
							}, DispatcherPriority.ApplicationIdle, this.asynCancellationToken.Token);
							return;
						}
					}
				}
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Repeated calls unhook and dispose the watcher only once.
			if (this.isDisposed)
			{
				return;
			}
			if (disposing && this.fileWatcher != null)
			{
				this.fileWatcher.Changed -= this.FileWatcher_Changed;
				this.fileWatcher.Created -= this.FileWatcher_Created;
				this.fileWatcher.Renamed -= this.FileWatcher_Renamed;
				this.fileWatcher.Deleted -= this.FileWatcher_Deleted;
				this.fileWatcher.Dispose();
			}
			this.isDisposed = true;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		static FileList()
		{
			// CurrentDirectory and RootDirectory get change callbacks; Filter defaults to null, so
			// no file passes FileFilter until it is set, and IsShowDirectory defaults to true.
			PropertyMetadata typeMetadata = new PropertyMetadata(null, new PropertyChangedCallback(FileList.OnCurrentDirectoryPropertyValueChanged));
			FileList.CurrentDirectoryProperty = DependencyProperty.Register("CurrentDirectory", typeof(string), typeof(FileList), typeMetadata);
			FileList.FilterProperty = DependencyProperty.Register("Filter", typeof(string), typeof(FileList), new PropertyMetadata(null));
			FileList.RootDirectoryProperty = DependencyProperty.Register("RootDirectory", typeof(string), typeof(FileList), new PropertyMetadata(null, new PropertyChangedCallback(FileList.OnRootDirectoryPropertyValueChanged)));
			FileList.IsShowDirectoryProperty = DependencyProperty.Register("IsShowDirectory", typeof(bool), typeof(FileList), new PropertyMetadata(true));
		}
	}
}
