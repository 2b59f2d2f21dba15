/*
 * Hosts the update screen: it creates UpdateSoftWareViewModel as its DataContext, subscribes the
 * view model to drive changes while the control is visible, and while loaded listens to the host
 * window's keys so F12, like a click on Image1, cycles to the next removable drive. SelectedPath
 * and Update let outside code read the chosen file and start an update with it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// UpdateSoftware.xaml 的交互逻辑
    /// </summary>
    public partial class UpdateSoftware : UserControl
    {
        UpdateSoftWareViewModel viewModel;
        Window hostWindow;

        public string SelectedPath
        {
            get
            {
                // Returns an empty string, not null, when no file is selected.
                if (removableFileList.SelectedItem == null)
                {
                    return string.Empty;
                }
                return (removableFileList.SelectedItem as FileEntity).FullPath;
            }
        }

        public string Update
        {
            set
            {
                viewModel.Update = value;
            }
        }

        public UpdateSoftware()
        {
            // The DataContext is set before InitializeComponent so bindings declared in the XAML
            // find the view model when they are created.
            viewModel = new UpdateSoftWareViewModel();
            DataContext = viewModel;
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(UpdateSoftware_Loaded);
            this.Unloaded += new RoutedEventHandler(UpdateSoftware_Unloaded);
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(UpdateSoftware_IsVisibleChanged);
        }

        void UpdateSoftware_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Hiding unsubscribes and showing subscribes again, which keeps one subscription for
            // each period of visibility.
            if (IsVisible)
            {
                viewModel.StartWatcher = true;
            }
            else
            {
                viewModel.StopWatcher = true;
            }
        }

        void UpdateSoftware_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);
            // Loaded can fire more than once; removing the handler first keeps a single key
            // handler on the window.
            window.PreviewKeyDown -= W_PreviewKeyDown;
            window.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(W_PreviewKeyDown);
            hostWindow = window;
        }

        private void UpdateSoftware_Unloaded(object sender, RoutedEventArgs e)
        {
            if (hostWindow != null)
            {
                hostWindow.PreviewKeyDown -= W_PreviewKeyDown;
                hostWindow = null;
            }
        }

        void W_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F12)
            {
                viewModel.SwitchRDisk = true;
            }
        }

        private void Image1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            viewModel.SwitchRDisk = true;
        }

    }
}
