/*
 * Tool page for the "掉零诊断" pulse monitor, backed by a PulseMonitorViewModel that serves as its
 * DataContext. The monitor button toggles isStart. Starting sets Phoenix.G.Mcc.StartDiagnostic and
 * resets the view model. Stopping writes a time-stamped .dm file name, sets StopDiagnostic and
 * parses that file. Saved .dm files can also be opened through a dialog. Scatter graphs take their
 * Y transform from each DataEntity's MaxThresholdTransform, reapplied after layout, checkbox and
 * threshold changes. Closing the hosting window while monitoring sends a stop.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using Bravevia.Phoenix.Localization;

namespace Diagnosis
{
    /// <summary>
    /// DropZeroDiagnosis.xaml 的交互逻辑
    /// </summary>
    public partial class DropZeroDiagnosis : BasePage
    {
        #region 字段
        /// <summary>
        /// 视图模型
        /// </summary>
        private PulseMonitorViewModel viewModel;
        /// <summary>
        /// 监控开关，默认为停止
        /// </summary>
        private bool isStart;
        /// <summary>
        /// 主窗口
        /// </summary>
        private Window window;
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public DropZeroDiagnosis()
        {
            // SetPageInfo and DoLocalizer run after InitializeComponent, because DoLocalizer
            // touches named XAML controls.
            InitializeComponent();
            SetPageInfo();
            this.Loaded += new RoutedEventHandler(PulseMonitorView_Loaded);
            this.Unloaded += new RoutedEventHandler(PulseMonitorView_Unloaded);
            viewModel = new PulseMonitorViewModel();
            this.DataContext = viewModel;
            DoLocalizer();
        }

        private void DoLocalizer()
        {
            collectButton.Content = Localizer.LS("Diagnosis.dropZeroCollectButton", "开始监控");
            collectButton.ToolTip = Localizer.LS("Diagnosis.dropZeroCollectButtonToolTip", "请在开始运动后在开始脉冲监控，否则将采集到无效数据");
            btnDataSource.Content = Localizer.LS("Diagnosis.dropZeroBtnDataSource", "数据源: ");
            btnDataSource.ToolTip = Localizer.LS("Diagnosis.dropZeroBtnDataSourceToolTip", "当前散列图的数据源，点击后可切换数据源");
            btnFiFoFileClick.ToolTip = Localizer.LS("Diagnosis.dropZerobtnFiFoFileClickToolTip", "当前散列图数据源的文件名，点击后将使用记事本打开该文件");
            btnCount.Content = Localizer.LS("Diagnosis.dropZeroBtnCount", "统计");
            checkBox.Content = Localizer.LS("Diagnosis.dropZeroCheckBox", "启动阈值");
            checkBox.ToolTip = Localizer.LS("Diagnosis.dropZeroCheckBoxToolTip", "限制散列图绘制区域显示的最大纵坐标");
            Threshold.Content = Localizer.LS("Diagnosis.dropZeroThreshold", "阈值: ");
            Threshold.ToolTip = Localizer.LS("Diagnosis.dropZeroThresholdToolTip", "散列图绘制区域显示的最大纵坐标");
            maxThreshold.ToolTip = Localizer.LS("Diagnosis.dropZeroThresholdToolTip", "散列图绘制区域显示的最大纵坐标");
            btnClose.Content = Localizer.LS("Diagnosis.btnClose", "关闭");
        }
        /// <summary>
        /// 设置页面信息
        /// </summary>
        public override void SetPageInfo()
        {
            // Makes DiagnosticTools list this page as one of its tool buttons.
            Type = PageType.ToolPage;
            ID = "Diagnosis.DropZeroDiagnosis";
            InsertBefore = "";
            InsertAfter = "Diagnosis.DiagnosticTools";

            var uri_HungaryDiagnosis = "pack://application:,,,/Diagnosis;component/Images/health/HungaryDiagnosis.png";
            Image = new BitmapImage(new Uri(uri_HungaryDiagnosis, UriKind.RelativeOrAbsolute));
            Title = "掉零诊断";
            PageContent = this;
        }

        /// <summary>
        /// Pairs with the subscription in the Loaded handler, so the layout handler is only active
        /// while the page is loaded.
        /// </summary>
        void PulseMonitorView_Unloaded(object sender, RoutedEventArgs e)
        {
            markers.LayoutUpdated -= new EventHandler(Markers_LayoutUpdated);
        }

        private void PulseMonitorView_Loaded(object sender, RoutedEventArgs e)
        {
            markers.LayoutUpdated += new EventHandler(Markers_LayoutUpdated);
            // The window that hosts this page is looked up by the page ID it was registered under.
            window = PageManager.WindowList[ID];
            //窗口或页面关闭时结束诊断
            if (window != null)
            {
                // Only a running monitor is stopped. isStart is not reset, and the file is not
                // parsed.
                window.Closing += (object o, CancelEventArgs ee) =>
                {
                    if (!isStart)
                    {
                        return;
                    }
                    // Example name: the diagnosis folder plus "Diagnostics_" plus the current time
                    // in CNCDataSource.DateTimeFormat plus ".dm".
                    var fileName = Path.Combine(XDiagnosis.DiagnosisDirPath, "Diagnostics_" + DateTime.Now.ToString(CNCDataSource.DateTimeFormat) + ".dm");
                    // The file name is set before StopDiagnostic, so it is already in place when
                    // the stop flag is raised.
                    Phoenix.SetObject("Phoenix.G.Mcc.DiagnosticFileName", fileName);
                    Phoenix.SetObject("Phoenix.G.Mcc.StopDiagnostic", true);
                };
            }

        }

        /// <summary>
        /// 设置数据的变换，即最大阈值改变后所引起的Y坐标数据的变化
        /// </summary>
        private void UpdateDataTransform()
        {
            // Each graph's DataContext is expected to be a DataEntity. Its MaxThresholdTransform
            // becomes the graph's Y transform.
            IEnumerable<CircleMarkerGraph> cmGraph = this.FindVisualChildren<CircleMarkerGraph>();
            foreach (CircleMarkerGraph item in cmGraph)
            {
                item.YDataTransform = (item.DataContext as DataEntity).MaxThresholdTransform;
            }
        }

        /// <summary>
        /// CheckBox的选中、取消选中事件
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, RoutedEventArgs e)
        {
            UpdateDataTransform();
        }

        /// <summary>
        /// "监控"按钮（开始/停止）的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Collect_Click(object sender, RoutedEventArgs e)
        {
            // Flips the state first, so the branches below act on the new state. If a later call
            // throws, the flag stays flipped and the error is only logged.
            isStart = !isStart;
            try
            {
                if (!isStart)
                {
                    // The underscore makes R the button's access key.
                    collectButton.Content = "开始监控(_R)";
                    var fileName = Path.Combine(XDiagnosis.DiagnosisDirPath, "PulseMonitor_" + DateTime.Now.ToString(CNCDataSource.DateTimeFormat) + ".dm");
                    Phoenix.SetObject("Phoenix.G.Mcc.DiagnosticFileName", fileName);
                    Phoenix.SetObject("Phoenix.G.Mcc.StopDiagnostic", true);
                    // Parses the file named a line earlier, right after the stop request.
                    viewModel.ParseFifoData(fileName);
                }
                else
                {
                    collectButton.Content = "停止监控(_S)";
                    Phoenix.SetObject("Phoenix.G.Mcc.StartDiagnostic", true);
                    // Clears the earlier data in the view model for the new run.
                    viewModel.FiFoReset();
                }
            }
            catch (Exception ex)
            {
                // Failures go to the log as warnings. Nothing is shown to the user.
                Log.Warning(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 打开FiFo诊断数据的单击事件
        /// </summary>
        private void FiFoData_Click(object sender, RoutedEventArgs e)
        {
            // Windows Forms dialog for picking a single .dm file, starting in the diagnosis
            // folder.
            System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog()
            {
                InitialDirectory = XDiagnosis.DiagnosisDirPath,
                Multiselect = false,
                RestoreDirectory = false,
                Filter = "诊断数据文件(*.dm;)|*.dm;"
            };
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The file name is stored before parsing the chosen file.
                viewModel.FiFoFileName = dlg.FileName;
                viewModel.ParseFifoData(dlg.FileName);
            }
        }

        /// <summary>
        /// 散列图布局更新后的事件处理，诊断数据从静态文件转换为动态文件，需要更新各种阈值的变换。
        /// 这种做法有点笨。
        /// </summary>
        private void Markers_LayoutUpdated(object sender, EventArgs e)
        {
            // LayoutUpdated fires after every layout pass, so the transforms are reapplied
            // whenever the graph area is re-laid out, including after it loads new data.
            UpdateDataTransform();
        }

        /// <summary>
        /// "最大阈值"文本框的按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MaxThreshold_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Return moves focus back to the previous element and applies the new threshold at
            // once. Marking the key handled stops further processing of it.
            if (e.Key == Key.Return)
            {
                (sender as UIElement).MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                UpdateDataTransform();
                e.Handled = true;
            }
        }

        /// <summary>
        /// "最大阈值"文本框失去焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MaxThreshold_LostFocus(object sender, RoutedEventArgs e)
        {
            UpdateDataTransform();
        }

        private void FiFoFile_Click(object sender, RoutedEventArgs e)
        {
            OpenFile(viewModel.FiFoFilePath);
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="filePath"></param>
        private void OpenFile(string filePath)
        {
            // Quietly does nothing for a blank or missing path. Otherwise it opens the file in
            // Notepad.
            if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
            {
                return;
            }
            System.Diagnostics.Process.Start("notepad.exe", filePath);
        }

        private void Statistics_Click(object sender, RoutedEventArgs e)
        {
            // The statistics view binds to the view model's DataStatistics.
            DataStatisticsEx dataStaticEx = new DataStatisticsEx();
            dataStaticEx.DataContext = viewModel.DataStatistics;
            BaseWindow dataStatistics = new BaseWindow("Diagnosis.DataStatisticsEx",
                dataStaticEx, "统计", null)
            {
                ResizeMode = ResizeMode.NoResize,
                Height = 450,
                Width = 300,
                Owner = window,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            // Modal and owned by the hosting window. It blocks until closed and opens centered on
            // its owner.
            dataStatistics.ShowDialog();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Closing the registered window raises its Closing event, so a running monitor is
            // stopped by the handler attached on Loaded.
            PageManager.WindowList[ID].Close();
        }
    }
}
