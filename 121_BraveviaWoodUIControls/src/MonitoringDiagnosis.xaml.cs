/*
 * Code-behind for a monitoring view. It binds to the shared MonitoringDiagnosisViewMode instance
 * and uses a checkbox to start or stop monitoring.
 */
using System.Windows;
using System.Windows.Controls;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// MonitoringDiagnosis.xaml 的交互逻辑
    /// </summary>
    public partial class MonitoringDiagnosis : UserControl
    {
        MonitoringDiagnosisViewMode viewMode = null;

        public MonitoringDiagnosis()
        {
            InitializeComponent();
            viewMode = MonitoringDiagnosisViewMode.Instance;
            this.DataContext = viewMode;
            // The file grid gets its own data context, the inner list, instead of inheriting the
            // view model.
            fileDataGrid.DataContext = viewMode.InnerList;
        }



        private void IsEnableMonitoring_Click(object sender, RoutedEventArgs e)
        {
            // A checkbox in the indeterminate (null) state counts as unchecked.
            bool isEnable = this.IsEnableMonitoring.IsChecked.HasValue && this.IsEnableMonitoring.IsChecked.Value;

            // Start is called only when the box is checked and monitoring is not yet open. In
            // every other case, including checked while already open, Stop is called.
            if (isEnable && (!viewMode.OpenMonitorSucessed))
            {
                viewMode.Start();
            }
            else
            {
                viewMode.Stop();
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
