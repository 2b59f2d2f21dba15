/*
 * Code-behind for the export dialog: it creates its own ExportFileViewModel, sets it as data
 * context before the markup loads, and raises a change for IsCheckAll whenever a language check
 * box changes.
 */
using System.Windows;
using System.Windows.Interop;
using ICSharpCode.SharpDevelop;
using Localizer.Model;
using Localizer.ViewModel;
using MessageBox = System.Windows.MessageBox;

namespace Localizer.View
{
    /// <summary>
    ///ExportFileDialog.xaml 的交互逻辑
    /// </summary>
    public partial class ExportFileDialog
    {
        public ExportFileViewModel ViewModel = new ExportFileViewModel();
        public ExportFileDialog()
        {
            DataContext = ViewModel;
            InitializeComponent();
        }

        /// <summary>
        /// The argument is not used; the dialog is set up the same way as by the parameterless
        /// constructor.
        /// </summary>
        public ExportFileDialog(object dataSource)
        {
            DataContext = ViewModel;
            InitializeComponent();
        }

        private void LanguageCheckChanged(object sender, RoutedEventArgs e)
        {
            ViewModel.RaisePropertyChanged(() => ViewModel.IsCheckAll);
        }

        
    }
}
