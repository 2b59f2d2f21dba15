/*
 * Code-behind for the main localizer view: a single lazily created instance bound to the shared
 * LocalizerViewModel, with handlers that open the language popup, refresh IsCheckAll and search on
 * Return.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interactivity;
using Localizer.Model;
using Localizer.ViewModel;
using Button = System.Windows.Controls.Button;
using UserControl = System.Windows.Controls.UserControl;

namespace Localizer.View
{
    /// <summary>
    /// Interaction logic for LocalizerView.xaml
    /// </summary>
    public partial class LocalizerView
    {
        private static LocalizerView instance;
        /// <summary>
        /// Created on first access and reused afterwards, so every LocalizerViewContent hosts this
        /// same control.
        /// </summary>
        public static LocalizerView Instance => instance ?? (instance = new LocalizerView());

        public LocalizerViewModel viewModel = LocalizerViewModel.Instance;

        public LocalizerView()
        {
            DataContext = viewModel;
            InitializeComponent();
        }

        private void LanguageCheckChanged(object sender, RoutedEventArgs e)
        {
            viewModel.RaisePropertyChanged(() => viewModel.IsCheckAll);
        }
        private void PopupLanguageCheckList(object sender, RoutedEventArgs e)
        {
            LanguageCheckListPopup.IsOpen = true;
        }

        private void KeyDownHandler(object sender, KeyEventArgs e)
        {
            // Return runs the search; other keys are left to the focused control.
            if (e.Key == Key.Return)
            {
                viewModel.SearchResource();
            }
        }
    }
}
