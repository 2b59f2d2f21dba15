// Stand-in for SharpDevelop's workbench model: view contents, opened files, pads and display bindings.
// The workbench itself is plain: it keeps its views and pads in lists and shows no windows.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using ICSharpCode.Core;

namespace ICSharpCode.SharpDevelop.Workbench
{
	public interface IWorkbench
	{
		Window MainWindow { get; }
		ICollection<IViewContent> ViewContentCollection { get; }
		IList<PadDescriptor> PadContentCollection { get; }
		IViewContent ActiveViewContent { get; }
		IFileService FileService { get; }
		void ShowView(IViewContent content, bool switchToOpenedView = true);
		void ShowPad(PadDescriptor content);
		PadDescriptor GetPad(Type type);
	}

	public interface IWorkbenchWindow
	{
		IViewContent ActiveViewContent { get; }
		void SelectWindow();
		bool CloseWindow(bool force);
	}

	public interface IViewContent : IDisposable, IServiceProvider
	{
		object Control { get; }
		string TitleName { get; }
		string InfoTip { get; }
		bool IsDirty { get; }
		event EventHandler IsDirtyChanged;
		IList<OpenedFile> Files { get; }
		OpenedFile PrimaryFile { get; }
		FileName PrimaryFileName { get; }
		IWorkbenchWindow WorkbenchWindow { get; set; }
		void Save(OpenedFile file, Stream stream);
		void Load(OpenedFile file, Stream stream);
	}

	/// <summary>Base of the document views: title, files, dirty flag.</summary>
	public abstract class AbstractViewContent : IViewContent
	{
		readonly List<OpenedFile> files = new List<OpenedFile>();
		string titleName, infoTip;

		protected AbstractViewContent() { }

		protected AbstractViewContent(OpenedFile file)
		{
			if (file != null) {
				files.Add(file);
				file.RegisterView(this);
				titleName = Path.GetFileName(file.FileName);
				infoTip = file.FileName;
			}
		}

		public abstract object Control { get; }
		public virtual object InitiallyFocusedControl { get { return null; } }
		public IWorkbenchWindow WorkbenchWindow { get; set; }
		public IList<OpenedFile> Files { get { return files; } }
		public virtual OpenedFile PrimaryFile { get { return files.FirstOrDefault(); } }
		public FileName PrimaryFileName { get { return PrimaryFile == null ? null : PrimaryFile.FileName; } }

		public string TitleName
		{
			get { return titleName; }
			set { titleName = value; TitleNameChanged?.Invoke(this, EventArgs.Empty); }
		}

		public string InfoTip
		{
			get { return infoTip; }
			set { infoTip = value; }
		}

		public event EventHandler TitleNameChanged;

		/// <summary>Title from a text with ${res:...} tags, parsed again when the language changes.</summary>
		public void SetLocalizedTitle(string text)
		{
			TitleName = StringParser.Parse(text);
			ResourceService.LanguageChanged += (s, e) => TitleName = StringParser.Parse(text);
		}

		public void SetLocalizedInfoTip(string text)
		{
			InfoTip = StringParser.Parse(text);
		}

		public virtual bool IsDirty
		{
			get { return files.Any(f => f.IsDirty); }
		}

		public event EventHandler IsDirtyChanged;

		protected void RaiseIsDirtyChanged()
		{
			IsDirtyChanged?.Invoke(this, EventArgs.Empty);
		}

		public virtual void Save(OpenedFile file, Stream stream) { }
		public virtual void Load(OpenedFile file, Stream stream) { }

		public virtual object GetService(Type serviceType)
		{
			return serviceType.IsInstanceOfType(this) ? this : null;
		}

		public virtual void Dispose()
		{
			foreach (OpenedFile f in files)
				f.UnregisterView(this);
		}
	}

	/// <summary>A view that edits no file (settings pages): Load and Save are the page's own.</summary>
	public abstract class AbstractViewContentWithoutFile : AbstractViewContent
	{
		public abstract void Load();
		public abstract void Save();

		public override bool IsDirty { get { return false; } }
	}

	/// <summary>A file opened in the workbench, shared by its views.</summary>
	public class OpenedFile
	{
		readonly List<IViewContent> views = new List<IViewContent>();
		FileName fileName;

		public OpenedFile(FileName fileName)
		{
			this.fileName = fileName;
		}

		public FileName FileName
		{
			get { return fileName; }
			set
			{
				if (fileName == value)
					return;
				fileName = value;
				FileNameChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public event EventHandler FileNameChanged;
		public bool IsDirty { get; set; }
		/// <summary>
		/// This is always false here; in SharpDevelop it is true for a file made in the workbench
		/// that has not yet been saved under a name.
		/// </summary>
		public bool IsUntitled { get { return false; } }
		public IList<IViewContent> RegisteredViewContents { get { return views; } }
		public IViewContent CurrentView { get { return views.FirstOrDefault(); } }

		internal void RegisterView(IViewContent view) { views.Add(view); }
		internal void UnregisterView(IViewContent view) { views.Remove(view); }

		/// <summary>Loads the file's text from disk again into its views.</summary>
		public void ReloadFromDisk()
		{
			foreach (IViewContent view in views)
				using (Stream s = File.OpenRead(FileName))
					view.Load(this, s);
			IsDirty = false;
		}

		public void SaveToDisk()
		{
			IViewContent view = CurrentView;
			if (view == null)
				return;
			using (var ms = new MemoryStream()) {
				view.Save(this, ms);
				// This writes straight to the file and ignores SaveUsingTemporaryFile, unlike
				// SharpDevelop, which then saves to a temporary file and replaces the target with
				// it.
				File.WriteAllBytes(FileName, ms.ToArray());
			}
			IsDirty = false;
		}
	}

	/// <summary>Chooses the view for a file (registered by &lt;DisplayBinding id class extensions/&gt; codons).</summary>
	public interface IDisplayBinding
	{
		bool IsPreferredBindingForFile(FileName fileName);
		bool CanCreateContentForFile(FileName fileName);
		double AutoDetectFileContent(FileName fileName, Stream fileContent, string detectedMimeType);
		IViewContent CreateContentForFile(OpenedFile file);
	}

	public sealed class DisplayBindingDescriptor
	{
		readonly Codon codon;
		IDisplayBinding binding;

		public DisplayBindingDescriptor(Codon codon)
		{
			this.codon = codon;
		}

		public string Id { get { return codon.Id; } }

		public IDisplayBinding Binding
		{
			get { return binding ?? (binding = (IDisplayBinding)codon.AddIn.CreateObject(codon.Properties["class"])); }
		}

		/// <summary>The "extensions" attribute (";"-separated, e.g. ".mod;.toc"); empty means any file.</summary>
		public bool CanOpenFile(string fileName)
		{
			// This reads an "extensions" attribute; SharpDevelop's descriptor instead matches the
			// file name against the codon's "fileNamePattern" regular expression.
			string extensions = codon.Properties["extensions"];
			if (string.IsNullOrEmpty(extensions))
				return true;
			string ext = Path.GetExtension(fileName);
			return extensions.Split(';').Any(e => string.Equals(e.Trim(), ext, StringComparison.OrdinalIgnoreCase));
		}
	}

	public class DisplayBindingDoozer : IDoozer
	{
		public bool HandleConditions { get { return false; } }

		public object BuildItem(BuildItemArgs args)
		{
			return new DisplayBindingDescriptor(args.Codon);
		}
	}

	/// <summary>The stand-in workbench: lists of views and pads (from /SharpDevelop/Workbench/Pads); no windows.</summary>
	public class DefaultWorkbench : IWorkbench, IFileService
	{
		public const string PadsPath = "/SharpDevelop/Workbench/Pads";
		public const string DisplayBindingPath = "/SharpDevelop/Workbench/DisplayBindings";
		readonly ObservableCollection<IViewContent> views = new ObservableCollection<IViewContent>();
		readonly Dictionary<FileName, OpenedFile> openedFiles = new Dictionary<FileName, OpenedFile>();
		List<PadDescriptor> pads;

		public Window MainWindow { get; set; }
		public ICollection<IViewContent> ViewContentCollection { get { return views; } }
		public IViewContent ActiveViewContent { get; private set; }
		public IFileService FileService { get { return this; } }
		public bool SaveUsingTemporaryFile { get; set; }

		public IList<PadDescriptor> PadContentCollection
		{
			get { return pads ?? (pads = AddInTree.BuildItems<PadDescriptor>(PadsPath, this, false)); }
		}

		public void ShowView(IViewContent content, bool switchToOpenedView = true)
		{
			if (!views.Contains(content)) {
				views.Add(content);
				content.WorkbenchWindow = new ViewWindow(this, content);
			}
			if (switchToOpenedView)
				ActiveViewContent = content;
		}

		public void ShowPad(PadDescriptor content)
		{
			if (!PadContentCollection.Contains(content))
				PadContentCollection.Add(content);
		}

		public PadDescriptor GetPad(Type type)
		{
			return PadContentCollection.FirstOrDefault(p => p.Class == type.FullName);
		}

		public OpenedFile GetOpenedFile(string fileName)
		{
			OpenedFile f;
			return openedFiles.TryGetValue(new FileName(fileName), out f) ? f : null;
		}

		public OpenedFile GetOrCreateOpenedFile(string fileName)
		{
			var name = new FileName(fileName);
			OpenedFile f;
			if (!openedFiles.TryGetValue(name, out f)) {
				openedFiles.Add(name, f = new OpenedFile(name));
				f.FileNameChanged += (s, e) => {
					openedFiles.Remove(openedFiles.First(p => p.Value == f).Key);
					openedFiles[f.FileName] = f;
				};
			}
			return f;
		}

		/// <summary>Shows the file's open view, or creates one through the preferred display binding.</summary>
		public IViewContent OpenFile(FileName fileName, bool switchToOpenedView = true)
		{
			IViewContent existing = views.FirstOrDefault(v => v.PrimaryFileName == fileName);
			if (existing != null) {
				ShowView(existing, switchToOpenedView);
				return existing;
			}
			var bindings = AddInTree.BuildItems<DisplayBindingDescriptor>(DisplayBindingPath, null, false).Where(d => d.CanOpenFile(fileName)).ToList();
			DisplayBindingDescriptor chosen = bindings.FirstOrDefault(d => d.Binding.IsPreferredBindingForFile(fileName))
				?? bindings.FirstOrDefault(d => d.Binding.CanCreateContentForFile(fileName));
			if (chosen == null)
				return null;
			OpenedFile file = GetOrCreateOpenedFile(fileName);
			IViewContent view = chosen.Binding.CreateContentForFile(file);
			if (view != null) {
				if (File.Exists(fileName))
					using (Stream s = File.OpenRead(fileName))
						view.Load(file, s);
				ShowView(view, switchToOpenedView);
			}
			return view;
		}

		sealed class ViewWindow : IWorkbenchWindow
		{
			readonly DefaultWorkbench workbench;
			readonly IViewContent view;

			public ViewWindow(DefaultWorkbench workbench, IViewContent view)
			{
				this.workbench = workbench;
				this.view = view;
			}

			public IViewContent ActiveViewContent { get { return view; } }

			public void SelectWindow()
			{
				workbench.ActiveViewContent = view;
			}

			public bool CloseWindow(bool force)
			{
				// A dirty view just refuses to close here, where SharpDevelop asks the user
				// whether to save it first.
				if (!force && view.IsDirty)
					return false;
				workbench.views.Remove(view);
				if (workbench.ActiveViewContent == view)
					workbench.ActiveViewContent = workbench.views.LastOrDefault();
				view.Dispose();
				return true;
			}
		}
	}
}
