// Stand-in for SharpDevelop's SD service locator and the static services the add-ins call
// (TaskService, IconService, FileService) plus SimpleCommand.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using ICSharpCode.Core;
using ICSharpCode.Core.Presentation;
using ICSharpCode.SharpDevelop.Editor.Bookmarks;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.SharpDevelop.Workbench;

namespace ICSharpCode.SharpDevelop
{
	public static class SD
	{
		static IWorkbench workbench;

		/// <summary>The workbench (a plain stand-in: it keeps views and pads, it shows no windows).</summary>
		public static IWorkbench Workbench
		{
			get { return workbench ?? (workbench = new DefaultWorkbench()); }
			set { workbench = value; }
		}

		public static IResourceService ResourceService { get { return Core.ResourceService.Instance; } }
		public static IPropertyService PropertyService { get { return PropertyServiceInstance.Value; } }
		public static IAddInTree AddInTree { get { return Core.AddInTree.Instance; } }
		public static IFileService FileService { get { return Workbench.FileService; } }
		public static IBookmarkManager BookmarkManager { get { return Editor.Bookmarks.BookmarkManager.Instance; } }

		static readonly Lazy<IPropertyService> PropertyServiceInstance = new Lazy<IPropertyService>(() => new PropertyServiceAccess());

		public static T GetService<T>() where T : class
		{
			return ServiceSingleton.GetService<T>();
		}

		public static T GetRequiredService<T>() where T : class
		{
			return ServiceSingleton.GetRequiredService<T>();
		}

		/// <summary>A service of the active view content (e.g. its ITextEditor), or null.</summary>
		public static T GetActiveViewContentService<T>() where T : class
		{
			IViewContent view = Workbench.ActiveViewContent;
			if (view == null)
				return null;
			return view as T ?? view.GetService(typeof(T)) as T;
		}

		public static string GetString(string key)
		{
			return Core.ResourceService.GetString(key);
		}

		sealed class PropertyServiceAccess : IPropertyService
		{
			public string ConfigDirectory { get { return Core.PropertyService.ConfigDirectory; } }
			public string DataDirectory { get { return Core.PropertyService.DataDirectory; } }
			public T Get<T>(string key, T defaultValue) { return Core.PropertyService.Get(key, defaultValue); }
			public void Set<T>(string key, T value) { Core.PropertyService.Set(key, value); }
		}
	}

	/// <summary>A WPF command of the add-in tree (MenuItem class="..."): Execute does the work.</summary>
	public abstract class SimpleCommand : ICommand
	{
		public event EventHandler CanExecuteChanged
		{
			add { CommandManager.RequerySuggested += value; }
			remove { CommandManager.RequerySuggested -= value; }
		}

		public virtual bool CanExecute(object parameter)
		{
			return true;
		}

		public abstract void Execute(object parameter);
	}

	public static class TaskService
	{
		static readonly MessageViewCategory buildCategory = new MessageViewCategory("Build", "${res:MainWindow.Windows.OutputWindow.BuildCategory}");

		/// <summary>The "Build" category of the output pad, where the add-ins report errors.</summary>
		public static MessageViewCategory BuildMessageViewCategory { get { return buildCategory; } }
	}

	public static class IconService
	{
		/// <summary>The icon name of a file by its extension ("Icons.16x16.&lt;EXT&gt;File"), as registered images are named.</summary>
		public static string GetImageForFile(string fileName)
		{
			string ext = Path.GetExtension(fileName ?? string.Empty).TrimStart('.').ToUpperInvariant();
			string name = "Icons.16x16." + ext + "File";
			return Core.ResourceService.GetImageResource(name) != null ? name : "Icons.16x16.MiscFiles";
		}
	}

	public static class ResourceServiceExtensions
	{
		public static ImageSource GetImageSource(this IResourceService resourceService, string name)
		{
			return PresentationResourceService.GetBitmapSource(name);
		}
	}

	public interface IFileService
	{
		bool SaveUsingTemporaryFile { get; set; }
		OpenedFile GetOrCreateOpenedFile(string fileName);
		OpenedFile GetOpenedFile(string fileName);
		IViewContent OpenFile(FileName fileName, bool switchToOpenedView = true);
	}

	/// <summary>Opening, renaming and saving files through the workbench.</summary>
	public static class FileService
	{
		public static IViewContent OpenFile(string fileName)
		{
			return OpenFile(fileName, true);
		}

		public static IViewContent OpenFile(string fileName, bool switchToOpenedView)
		{
			return SD.FileService.OpenFile(new FileName(fileName), switchToOpenedView);
		}

		/// <summary>Renames a file or folder on disk and in the opened files; false when the target exists or the move fails.</summary>
		public static bool RenameFile(string oldName, string newName, bool isDirectory)
		{
			if (string.Equals(Path.GetFullPath(oldName), Path.GetFullPath(newName), StringComparison.Ordinal))
				return true;
			try {
				if (isDirectory) {
					if (Directory.Exists(newName))
						return false;
					Directory.Move(oldName, newName);
				} else {
					if (File.Exists(newName))
						return false;
					File.Move(oldName, newName);
				}
			} catch (IOException) {
				return false;
			} catch (UnauthorizedAccessException) {
				return false;
			}
			OpenedFile opened = SD.FileService.GetOpenedFile(oldName);
			if (opened != null)
				opened.FileName = new FileName(newName);
			return true;
		}
	}
}
