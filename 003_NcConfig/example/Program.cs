using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ICSharpCode.Core;
using ICSharpCode.Core.Presentation;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;

namespace NcConfigExample
{
	/// <summary>
	/// The host's part of the NcConfig tool: loads the add-in tree of the program's folder, builds the main window's
	/// menu (/NcConfig/MainMenu) and pads (/SharpDevelop/Workbench/Pads) on the SharpDevelop stand-in, runs the
	/// /SharpDevelop/Workbench/AutostartNothingLoaded commands and shows the window; opened pages appear as tabs.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main()
		{
			var application = new Application();
			LoadAddIns();
			var menu = new Menu();
			var pads = new TabControl { Width = 320 };
			var views = new TabControl();
			var window = new WpfWorkbench { Title = "NcConfig", Width = 1280, Height = 800, WorkbenchLayout = new AvalonDockLayout() };
			foreach (object item in MainMenu(window))
				menu.Items.Add(item);
			foreach (PadDescriptor pad in SD.Workbench.PadContentCollection)
				pads.Items.Add(new TabItem { Header = pad.Title, Content = pad.PadContent.Control });
			((INotifyCollectionChanged)SD.Workbench.ViewContentCollection).CollectionChanged += (s, e) => {
				foreach (IViewContent view in e.NewItems ?? new object[0])
					views.SelectedIndex = views.Items.Add(new TabItem { Header = view.TitleName, Content = view.Control, Tag = view });
				foreach (IViewContent view in e.OldItems ?? new object[0])
					views.Items.Remove(views.Items.OfType<TabItem>().First(t => t.Tag == view));
			};
			var dock = new DockPanel();
			DockPanel.SetDock(menu, Dock.Top);
			DockPanel.SetDock(pads, Dock.Left);
			dock.Children.Add(menu);
			dock.Children.Add(pads);
			dock.Children.Add(views);
			window.Content = dock;
			((DefaultWorkbench)SD.Workbench).MainWindow = window;
			foreach (ICommand command in AddInTree.BuildItems<ICommand>("/SharpDevelop/Workbench/AutostartNothingLoaded", null, false)) {
				try {
					command.Execute(null);
				} catch (Exception ex) {
					MessageBox.Show(ex.ToString(), "NcConfig");
				}
			}
			application.Run(window);
		}

		/// <summary>The add-in tree of the program's folder: the add-ins' manifests and the host's SharpDevelop.addin.</summary>
		public static void LoadAddIns()
		{
			AddInTree.LoadDirectory(AppDomain.CurrentDomain.BaseDirectory);
		}

		/// <summary>The items of the main menu, from /NcConfig/MainMenu.</summary>
		public static IList MainMenu(UIElement owner)
		{
			return MenuService.CreateMenuItems(owner, null, "/NcConfig/MainMenu");
		}
	}
}
