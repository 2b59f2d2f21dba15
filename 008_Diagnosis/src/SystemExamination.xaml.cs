/*
 * Code-behind for the diagnosis page. It creates a SystemExaViewModel as its DataContext and
 * switches between the before, during, complete and cancelled views by toggling panel visibility.
 * The start button calls the view model's Start, and the stop button calls its Cancel. The view
 * model's completion events choose which final view is shown. Export buttons in both final views
 * call ExportHtml, and SetPageInfo supplies the ID, icon, title and ordering hint used to place
 * the page among others.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.UI.Interactions;

namespace Diagnosis
{
    /// <summary>
    /// SystemExamination.xaml 的交互逻辑
    /// </summary>
    public partial class SystemExamination : BasePage
    {
        private SystemExaViewModel systemExaViewModel;

        public SystemExamination()
        {
            // InitializeComponent must run first, because SetPageInfo, DoLocalizer and the
            // handlers use elements it creates. The events are subscribed before any run can
            // start.
            this.InitializeComponent();
            SetPageInfo();
            systemExaViewModel = new SystemExaViewModel();
            this.DataContext = systemExaViewModel;
            systemExaViewModel.AnalysisComplete += AnalysisComplete;
            systemExaViewModel.CancelComplete += SystemExaViewModel_CancelComplete;
            SizeChanged += SystemExamination_SizeChanged;
            DoLocalizer();
        }


        /// <summary>
        /// Sets the fixed texts only. durTx is filled later by Start and Cancel, because its text
        /// depends on the current state.
        /// </summary>
        private void DoLocalizer()
        {
            // 体检前
            tips.Text = Localizer.LS("Diagnosis.BeforeExaPrompt", "请进行系统体检");
            // 体检过程中
    
            btnStop.Content = Localizer.LS("Diagnosis.DuringExaBtnStop","停止");

            // 体检完成
            completeTx.Text = Localizer.LS("Diagnosis.CompleteExacompleteTx", "体检完成");
            CompleteExaExport.Content = Localizer.LS("Diagnosis.ExaExport", "导出报告");
            CompleteExaBtnReturn.Content = Localizer.LS("Diagnosis.BtnReturn", "返回");

            // 体检取消
            CancelExaTx.Text = Localizer.LS("Diagnosis.CancelExaTx", "体检已取消");
            CancelExaExport.Content = Localizer.LS("Diagnosis.ExaExport", "导出报告");
            CancelExaBtnReturn.Content = Localizer.LS("Diagnosis.BtnReturn", "返回");
        }

        /// <summary>
        /// 自适应界面大小
        /// </summary>
        private void SystemExamination_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ChangedGridSize();
        }

        /// <summary>
        /// 界面初始化时刷新Grid大小
        /// </summary>
        private void Ex_Expanded(object sender, RoutedEventArgs e)
        {
            ChangedGridSize();
        }

        /// <summary>
        /// 要随窗口大小变化的元素
        /// </summary>
        private void ChangedGridSize()
        {
            // Resizes every Grid named gdNodeContent among the visual descendants, relative to the
            // element named system. For example, with ActualWidth 1000 the grid becomes 730 wide
            // and the sbName and detail blocks 700.
            List<Grid> grids= this.FindVisualChildren<Grid>().ToList().FindAll(o => o.Name == "gdNodeContent");
            if (grids != null)
                foreach (Grid grid in grids)
                {
                    grid.Width = system.ActualWidth - 270;
                    // FindName searches the grid's namescope. Text blocks that are not found there
                    // are left unchanged.
                    if (grid.FindName("sbName") is TextBlock sbname)
                    {
                        sbname.Width = system.ActualWidth - 300;
                    }
                    if (grid.FindName("detail") is TextBlock detail)
                    {
                        detail.Width = system.ActualWidth - 300;
                    }
                }
        }

        public override void SetPageInfo()
        {
            this.ID = "Diagnosis.SystemExamination";
            // Asks TopologicalSort to place this page before the page with ID
            // Diagnosis.DiagnosticConsole. The empty InsertAfter adds no constraint.
            this.InsertBefore = "Diagnosis.DiagnosticConsole";
            this.InsertAfter = "";

            string imagePath = UriManager.ImagePathDir + "/ico_Examine.png";
            this.Image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(imagePath, System.UriKind.RelativeOrAbsolute));
            this.Title = Localizer.LS("Diagnosis.SystemExamination", "系统体检");
            // The page serves as its own content.
            this.PageContent = this;
        }

        /// <summary>
        /// 体检取消
        /// </summary>
        private void SystemExaViewModel_CancelComplete()
        {
            // Cancelled view: the examination area stays visible, and the cancelled panel is the
            // only result panel shown inside it.
            BeforeExa.Visibility = Visibility.Collapsed;
            Examination.Visibility = Visibility.Visible;
            CompleteExa.Visibility = Visibility.Collapsed;
            CancelExa.Visibility = Visibility.Visible;
            DuringExa.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 体检完成
        /// </summary>
        void AnalysisComplete()
        {
            // Only swaps the during and complete panels, since Start has already shown the
            // examination area and hidden the others.
            DuringExa.Visibility = Visibility.Collapsed;
            CompleteExa.Visibility = Visibility.Visible;
        }

        private void Start(object sender, RoutedEventArgs e)
        {
            // Start returns right after launching the worker, so the panels switch while the scans
            // are still running.
            systemExaViewModel.Start();
            durTx.Text = Localizer.LS("Diagnosis.DuringExaText","正在体检...");
            BeforeExa.Visibility = Visibility.Collapsed;
            Examination.Visibility = Visibility.Visible;
            CompleteExa.Visibility = Visibility.Collapsed;
            CancelExa.Visibility = Visibility.Collapsed;
            DuringExa.Visibility = Visibility.Visible;
        }

        private void Cancel(object sender, RoutedEventArgs e)
        {
            // The text changes at once, but the view only switches when CancelComplete fires after
            // the current item has finished.
            durTx.Text = Localizer.LS("Diagnosis.CancelText", "正在取消...");
            systemExaViewModel.Cancel();
        }

        private void Return(object sender, RoutedEventArgs e)
        {
            BeforeExa.Visibility = Visibility.Visible;
            Examination.Visibility = Visibility.Collapsed;
            DuringExa.Visibility = Visibility.Collapsed;
            CancelExa.Visibility = Visibility.Collapsed;
            CompleteExa.Visibility = Visibility.Collapsed;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Shows the completed view without starting a run, displaying whatever results the
            // view model still holds.
            BeforeExa.Visibility = Visibility.Collapsed;
            Examination.Visibility = Visibility.Visible;
            DuringExa.Visibility = Visibility.Collapsed;
            CancelExa.Visibility = Visibility.Collapsed;
            CompleteExa.Visibility = Visibility.Visible;
        }
 
        void CancelExa_ExportResult_Click(object sender, RoutedEventArgs e)
        {
            systemExaViewModel.ExportHtml();
        }

        void CompleteExa_ExportResult_Click(object sender, RoutedEventArgs e)
        {
            systemExaViewModel.ExportHtml();
        }

        //滚轮滚动事件
        void TreeView_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Raises a new bubbling MouseWheel event from the tree with the same delta, so the
            // tree's ancestors also receive the wheel movement.
            MouseWheelEventArgs eve =
                new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
            eve.RoutedEvent = MouseWheelEvent;
            eve.Source = sender;
            if (sender is TreeView tree)
            {
                tree.RaiseEvent(eve);
            }
        }


    }
}
