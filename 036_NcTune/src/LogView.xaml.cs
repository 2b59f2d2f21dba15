/*
 * Shows the full log list. A LogViewModel with IsShowOther off becomes the DataContext, and on
 * Loaded the view finds its window, hands it to the view model and fills the log collection. The
 * window's Closing uninitializes the collection and Closed disposes the view model; a row
 * double-click opens details for the selected entry.
 */
namespace NcTune
{
	using System;
	using System.Windows;
	using System.Windows.Input;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    /// <summary>
	/// Interaction logic for LogView.xaml
	/// </summary>
	public partial class LogView : System.Windows.Controls.UserControl
	{
        Window window;
        private LogViewModel viewModel;
		
		public LogView()
		{
            viewModel = new LogViewModel() { IsShowOther = false };
			this.DataContext = viewModel;
			// The InitializeComponent() call is required to initialize the AXAML on the current instance.
			InitializeComponent();
			
			this.Loaded += LogView_Loaded;
		}

        private void LogView_Loaded(object sender, RoutedEventArgs e)
		{		
            if (window == null)
            {
                // GetWindow returns null when the control is not inside a window; the collection
                // is still initialized, but no close handlers are attached.
                window = System.Windows.Window.GetWindow(this);
            }
            viewModel.OwnerWindow = window;
            // 初始化LogCollection
            viewModel.IniteLogCollection();
			if (window != null)
            {
                // The collection is torn down on Closing, before Closed disposes the view model.
                window.Closing += (o, arg) => {
                    viewModel.UninitLogCollection();
                };
			    // Remove-then-add keeps one Closed handler across repeated Loaded events.
			    window.Closed -= Window_Closed;
			    window.Closed += Window_Closed;
			}
		}

        private void Window_Closed(object sender, EventArgs e)
		{
            viewModel.Dispose();
            viewModel = null;
			if (window != null)
			{
			    window.Closed -= Window_Closed;
				window = null;
			}
		}

        // DataGrid双击使IsShowLogDialog == true，弹出对话框显示当row为SelectedItem的详细的log信息。
        // 解决双击DataGrid的标题欄时也会弹出对话框的问题。
        private void Logs_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            var list = sender as DataGrid;
            if(list.ItemContainerGenerator == null)
            {
                return;
            }
            // ContainerFromItem gives null when nothing is selected or the selected row has no
            // generated container, and the IsMouseOver test confirms the click landed on that row.
            var item = list.ItemContainerGenerator.ContainerFromItem(list.SelectedItem) as UIElement;
            if (item != null && item.IsMouseOver)
            {
                viewModel.ShowDetail(list.SelectedItem as LogElement);
            }
        }
	}
}
