/*
 * Dialog that exposes the override, merge and generate-report choices held in its own
 * HandleReportViewModel, so a caller can read them straight from the dialog.
 */
using System.Windows;
using Localizer.Model;
using Localizer.ViewModel;
using ClosedXML.Excel;

namespace Localizer.View
{
    /// <summary>
    ///HandleReportDialog.xaml 的交互逻辑
    /// </summary>
    public partial class HandleReportDialog
    {
        public HandleReportViewModel ViewModel = new HandleReportViewModel();

        public HandleReportDialog()
        {
            DataContext = ViewModel;
            InitializeComponent();
        }

        public bool OverrideChecked => ViewModel.OverrideChecked;
        public bool MergeChecked => ViewModel.MergeChecked;
        public bool GenerateReportChecked => ViewModel.GenerateReportChecked;

    }
}
