// Stand-in for the product's extensions inside the SharpDevelop host (namespace ICSharpCode.SharpDevelop.NcAdapter)
// and the WPF workbench window types they reach. Plain: no window is created here.
using System;
using System.Globalization;
using System.Windows;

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
