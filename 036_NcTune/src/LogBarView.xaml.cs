/*
 * Hosts the log bar: it builds a LogBarViewModel as its DataContext and, once loaded, forwards
 * every mouse press and key press in the containing window to it, so input anywhere in the window
 * can dismiss or cancel what the bar shows. The window handlers are attached on Loaded and
 * detached on Unloaded. On window Closed the view model is disposed and every link to the window
 * is dropped.
 */
namespace NcTune
{
    using ICSharpCode.Core;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;

    /// <summary>
    /// 日志操作控件
    /// </summary>
    public partial class LogBarView : UserControl
    {
        LogBarViewModel logBarViewModel;
        Window window;

        public LogBarView()
        {
            // The InitializeComponent() call is required to initialize the AXAML on the current instance.
            InitializeComponent();

            // Keeps the bar out of a hosting ToolBar's overflow menu.
            ToolBar.SetOverflowMode(this, OverflowMode.Never);

            logBarViewModel = new LogBarViewModel();
            this.DataContext = logBarViewModel;
            this.Loaded += LogBarView_Loaded;
            this.Unloaded += LogBarView_Unloaded;
        }

        private void LogBarView_Unloaded(object sender, RoutedEventArgs e)
        {
            if (window == null)
            {
                return;
            }
            // The window reference is kept, so a later Loaded reattaches to the same window
            // without looking it up again.
            window.PreviewMouseDown -= Window_PreviewMouseDown;
            window.PreviewKeyDown -= Window_PreviewKeyDown;
        }
        
        private void LogBarView_Loaded(object sender, RoutedEventArgs e)
		{
            if (window == null)
            {
                window = System.Windows.Window.GetWindow(this);
            }
			window.PreviewMouseDown += Window_PreviewMouseDown;
            window.PreviewKeyDown += Window_PreviewKeyDown;
			// Removing before adding keeps a single Closed handler when Loaded fires more than
			// once.
			window.Closed -= Window_Closed;
			window.Closed += Window_Closed;			
		}

        // 关闭时，确保解除事件绑定
		private void Window_Closed(object sender, System.EventArgs e)
		{
            logBarViewModel.Dispose();
            logBarViewModel = null;
			window.PreviewMouseDown -= Window_PreviewMouseDown;
            window.PreviewKeyDown -= Window_PreviewKeyDown;
			window.Closed -= Window_Closed;
			window = null;
		}

        // LogBarView 全局事件绑定
        public void Window_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Any mouse press in the window reaches here, not only one on the bar.
            logBarViewModel.ResetViewItem();
        }
        public void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // 退出等待低频、错误信息展示．
            if (e.Key == Key.Escape)
            {
                logBarViewModel.CancelPresent();
                return;
            }
            logBarViewModel.ResetViewItem();
        }
    }
}
