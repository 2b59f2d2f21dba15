/*
 * Code-behind for the system check page. It creates the view model, localizes the page's fixed
 * texts and switches between panels as a check starts, is cancelled or finishes, or as history is
 * shown. The panels are BeforeExa, Examination with its DuringExa, CompleteExa and CancelExa
 * parts, and History, and each handler sets all or some of their visibilities. Completion and
 * cancellation arrive as the view model's worker events. BackgroundWorker raises them on the
 * thread that started the run, here the UI thread, so the handlers can change controls directly.
 */
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;

using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;

using GalaSoft.MvvmLight.Command;


/*
*系统体检
*/
namespace Diagnosis
{
    public partial class SystemExamination : UserControl
    {
        private SystemExaViewModel systemExaViewModel;
        private string saveFilePath = System.IO.Path.Combine((string)SD.PropertyService.ConfigDirectory, "HealthAnalyze");

        public SystemExamination()
        {
            this.InitializeComponent();
            systemExaViewModel = new SystemExaViewModel();
            this.DataContext = systemExaViewModel;
            // The view model invokes these events directly when its worker ends, so they are
            // subscribed before any check can start.
            systemExaViewModel.AnalysisComplete += AnalysisComplete;
            systemExaViewModel.CancelComplete += this.SystemExaViewModel_CancelComplete;
            DoLocalizer();
        }

        private void DoLocalizer()
        {
            tips.Text = ResourceService.GetString("NcConfig.HealthAnalyze.PleaseStartCheckSystem");
            btnStop.Content = ResourceService.GetString("NcConfig.Stop");
            completeTx.Text = ResourceService.GetString("NcConfig.HealthAnalyze.CheckComplete");
            CompleteExaExport.Content = ResourceService.GetString("NcConfig.HealthAnalyze.ExportReport");
            CompleteExaBtnReturn.Content = ResourceService.GetString("NcConfig.Back");
            CancelExaTx.Text = ResourceService.GetString("NcConfig.ExaminationCanceled");
            CancelExaExport.Content = ResourceService.GetString("NcConfig.HealthAnalyze.ExportReport");
            CancelExaBtnReturn.Content = ResourceService.GetString("NcConfig.Back");
        }

        /// <summary>
        /// Cancelled run: shows the Examination panel with its cancel part, hides the others and
        /// sets the cancelled report title.
        /// </summary>
        private void SystemExaViewModel_CancelComplete()
        {
            BeforeExa.Visibility = Visibility.Collapsed;
            this.Examination.Visibility = Visibility.Visible;
            CompleteExa.Visibility = Visibility.Collapsed;
            this.CancelExa.Visibility = Visibility.Visible;
            this.DuringExa.Visibility = Visibility.Collapsed;
            this.PageTitle.Text = ResourceService.GetString("NcConfig.ExaminationReportCancel");
        }

        /// <summary>
        /// Finished run: only DuringExa and CompleteExa change, because Start has already set the
        /// other panels.
        /// </summary>
        private void AnalysisComplete()
        {
            DuringExa.Visibility = Visibility.Collapsed;
            this.CompleteExa.Visibility = Visibility.Visible;
            this.PageTitle.Text = ResourceService.GetString("NcConfig.ExaminationReportFinish");
        }

        #region 开始分析
        //开始分析
        void Start(object sender, RoutedEventArgs e)
        {
            // The view model's Start resets the results and launches the worker before the panels
            // switch to the running view.
            PageTitle.Text = ResourceService.GetString("NcConfig.Examination-Examing");
            systemExaViewModel.Start();
            durTx.Text = ResourceService.GetString("NcConfig.Examing");
            BeforeExa.Visibility = Visibility.Collapsed;
            this.Examination.Visibility = Visibility.Visible;
            this.CompleteExa.Visibility = Visibility.Collapsed;
            this.CancelExa.Visibility = Visibility.Collapsed;
            this.DuringExa.Visibility = Visibility.Visible;
        }

        //取消分析
        void Cancel(object sender, RoutedEventArgs e)
        {
            // Only asks the worker to stop. The texts show a stopping state until the cancellation
            // or completion event switches the panels.
            durTx.Text = ResourceService.GetString("NcConfig.HealthAnalyze.Stopping");
            systemExaViewModel.Cancel();
            PageTitle.Text = ResourceService.GetString("NcConfig.HealthAnalyze.ExaminationStopping");
        }

        void Return(object sender, RoutedEventArgs e)
        {
            // Goes back to the start panel and hides every other panel, History included.
            PageTitle.Text = ResourceService.GetString("NcConfig.HealthAnalyze.SystemExamination");
            BeforeExa.Visibility = Visibility.Visible;
            Examination.Visibility = Visibility.Collapsed;
            DuringExa.Visibility = Visibility.Collapsed;
            CancelExa.Visibility = Visibility.Collapsed;
            CompleteExa.Visibility = Visibility.Collapsed;
            History.Visibility = Visibility.Collapsed;
        }
        #endregion

        void Button_Click(object sender, RoutedEventArgs e)
        {
            // Shows the completed-results view without starting a check, using whatever results
            // the view model already holds.
            BeforeExa.Visibility = Visibility.Collapsed;
            this.Examination.Visibility = Visibility.Visible;
            this.DuringExa.Visibility = Visibility.Collapsed;
            this.CancelExa.Visibility = Visibility.Collapsed;
            this.CompleteExa.Visibility = Visibility.Visible;
        }

        void CancelExa_ExportResult_Click(object sender, RoutedEventArgs e)
        {
            // Both export buttons write the same report, and only Completed entities appear in it.
            systemExaViewModel.ExportHtml();
        }

        void CompleteExa_ExportResult_Click(object sender, RoutedEventArgs e)
        {
            systemExaViewModel.ExportHtml();
        }

        void HistoryClick(object sender, RoutedEventArgs e)
        {
            // The list is rebuilt from the report folder on every click, before the History panel
            // is shown.
            systemExaViewModel.GeneralHistoryList();
            this.BeforeExa.Visibility = Visibility.Collapsed;
            this.History.Visibility = Visibility.Visible;
        }

        void HistoryExport(object sender, RoutedEventArgs e)
        {
            // Expects the DataGrid itself as the sender. With no selection, or a row that is not a
            // HistoryEntity, nothing happens.
            DataGrid dg = sender as DataGrid;
            if (dg == null || dg.SelectedItem == null) return;
            HistoryEntity h = dg.SelectedItem as HistoryEntity;
            if (h == null) return;
            systemExaViewModel.HistoryExport(h.DetailPath);
        }
    }
}
