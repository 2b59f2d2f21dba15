// Stand-in for the product's extensions inside the SharpDevelop host (namespace ICSharpCode.SharpDevelop.NcAdapter)
// and the WPF workbench window types they reach. Plain: no window is created here.
using System;
using System.Globalization;
using System.Windows;
using ICSharpCode.Core;

namespace ICSharpCode.SharpDevelop.NcAdapter
{
	public static class NcAdapter
	{
		/// <summary>When the host started ("yyyy-MM-dd HH:mm:ss").</summary>
		public static readonly string CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

		/// <summary>The host's main window (the workbench's).</summary>
		public static Window NcTunesWindow
		{
			get { return SD.Workbench.MainWindow; }
		}
	}

	/// <summary>A workbench command made from its codon (NcTune's autostart commands): Execute does the work.</summary>
	public abstract class NcTuneSimpleCommand : SimpleCommand
	{
		protected NcTuneSimpleCommand(Codon codon)
		{
			Codon = codon;
		}

		public Codon Codon { get; private set; }
	}

	/// <summary>&lt;NcTuneCommand id class/&gt;: the command class created with its codon.</summary>
	public class NcTuneCommandDoozer : IDoozer
	{
		public bool HandleConditions { get { return false; } }

		public object BuildItem(BuildItemArgs args)
		{
			Type type = args.AddIn.FindType(args.Codon.Properties["class"]);
			if (type == null)
				throw new AddInLoadException("Class " + args.Codon.Properties["class"] + " not found (add-in " + args.AddIn.Name + ")");
			return Activator.CreateInstance(type, args.Codon);
		}
	}
}

namespace ICSharpCode.SharpDevelop.Workbench
{
	/// <summary>The workbench main window with its layout (a stand-in: the layout is not docked).</summary>
	public class WpfWorkbench : Window
	{
		public IWorkbenchLayout WorkbenchLayout { get; set; }
	}

	public interface IWorkbenchLayout
	{
	}

	public class AvalonDockLayout : IWorkbenchLayout
	{
		readonly FrameworkElement dockingManager = new System.Windows.Controls.Grid();

		public FrameworkElement DockingManager { get { return dockingManager; } }
	}
}
