using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Log.AddIn.Model;
using Log.AddIn.ViewModel;
using Log.AddIn.Windows;

namespace Log.AddIn.UserControls
{
    /// <summary>
    /// The log list: the entries of the log store with the flag filters; a double-click shows an entry's details.
    /// </summary>
    public partial class UCLog : UserControl
    {
        private readonly LogViewModel viewModel = new LogViewModel();

        public UCLog()
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        private void FilterUnchecked(object sender, RoutedEventArgs e)
        {
            viewModel.UncheckedCommand.Execute((sender as FrameworkElement)?.DataContext);
        }

        private void LogGridMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (logGrid.SelectedItem is LogModel log)
            {
                new MoreLogInfoWindow(log) { Owner = Window.GetWindow(this) }.ShowDialog();
            }
        }
    }
}
