/*
 * Import window bound to the shared ImportFileWindowViewModel instance, so every window opened
 * shares one state; Return starts preloading resources.
 */
using System.Windows;
using System.Windows.Input;
using Localizer.Model;
using Localizer.ViewModel;

namespace Localizer.View
{
    /// <summary>
    /// ImportFileWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ImportFileWindow
    {
        public ImportFileWindowViewModel viewModel = ImportFileWindowViewModel.Instance;

        public ImportFileWindow()
        {
            DataContext = viewModel;
            InitializeComponent();
        }

        private void LanguageCheckChanged(object sender, RoutedEventArgs e)
        {
            // Raised by hand so bindings to IsCheckAll re-read it after any single language check
            // box changes.
            viewModel.RaisePropertyChanged(() => viewModel.IsCheckAll);
        }

        private void KeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                viewModel.PreloadResourceAsync();
            }
        }
        
    }
}
