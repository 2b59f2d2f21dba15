/*
 * Drives a diagnostics panel that starts and stops a data collection through shared keys, loads
 * recorded .dm and .stp files into its view model, and keeps the marker graphs scaled to each
 * entity's threshold. Collect_Click toggles isStart. On stop it builds a time-stamped .dm path in
 * the view model's directory, publishes it with the stop request, and parses that file. The Loaded
 * handler finds the hosting window once and hooks its Closing event, so a collection still running
 * when the window closes gets the same file name and stop request. UpdateDataTransform is rerun on
 * layout updates, checkbox changes and threshold edits.
 */
using Diagnosis;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Controls;

namespace Diagnosis
{
    /// <summary>
    /// The DataHungryView.xaml 
    /// </summary>
    public partial class DataHungryView : CustomControl
    {
        /// <summary>
        /// Created in the constructor and used as the DataContext, so bindings and handlers share
        /// one instance.
        /// </summary>
        private DataHungryViewModel viewModel;
        /// <summary>
        /// True while a collection is running; both the Collect button and the window-closing hook
        /// read it.
        /// </summary>
        private bool isStart = false;
        /// <summary>
        /// Found on the first Loaded and kept. It owns the statistics dialog, and the non-null
        /// check stops the Closing handler from being attached again when the control is reloaded.
        /// </summary>
        private Window window;
        /// <summary>
        /// Creates a new instance of  DataHungryView.
        /// </summary>
        public DataHungryView()
        {
            InitializeComponent();
            this.Loaded += this.DataHungryView_Loaded;
            this.Unloaded += this.DataHungryView_Unloaded;


            viewModel = new DataHungryViewModel();
            this.DataContext = viewModel;
        }

        private void DataHungryView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Paired with the subscription in Loaded, so an unloaded control no longer recomputes
            // transforms on every layout pass.
            markers.LayoutUpdated -= this.Markers_LayoutUpdated;

        }

        private void DataHungryView_Loaded(object sender, RoutedEventArgs e)
        {
            markers.LayoutUpdated += this.Markers_LayoutUpdated;
            if (window == null)
            {
                // Needs the control to be in a window's visual tree. This is why the lookup
                // happens on Loaded and not in the constructor.
                window = this.FindVisualAncestor<Window>();
                window.Closing += (o, ee) =>
                {
                    // Closing while idle does nothing. Closing during a collection only publishes
                    // the stop request and does not parse the file.
                    if (!isStart)
                    {
                        return;
                    }

                    // The timestamp has one-second resolution, with yyyyMMddHHmmss giving 14
                    // digits, so two stops within the same second produce the same name.
                    string diagnosticFile = System.IO.Path.Combine(viewModel.DiagnosisDirPath, "Diagnostics_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".dm");

                    Phoenix.SetObject("Phoenix.G.Mcc.DiagnosticFileName", diagnosticFile);
                    Phoenix.SetObject("Phoenix.G.Mcc.StopDiagnostic", true);
                };
            }
        }



        private void UpdateDataTransform()
        {
            foreach (var plot in this.FindVisualChildren<CircleMarkerGraph>())
            {
                // Each graph's DataContext must be a DataEntity. The transform is re-read from it
                // each time, so a changed threshold takes effect on the next call.
                plot.YDataTransform = (plot.DataContext as DataEntity).MaxThresholdTransform;
            }
        }

        private void CheckBox_CheckedChanged(object sender, RoutedEventArgs e)
        {
            UpdateDataTransform();
        }

        private void Collect_Click(object sender, RoutedEventArgs e)
        {
            // Flipped before the branch, so after the flip true means collection has just started
            // and false means it has just been stopped.
            isStart = !isStart;

            try
            {
                if (!isStart)
                {
                    collectButton.Content = "开始";

                    // The same path is published and then passed to ParseFifoData, so the view
                    // parses the file it has just named.
                    string diagnosticFile = System.IO.Path.Combine(viewModel.DiagnosisDirPath, "Diagnostics_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".dm");

                    Phoenix.SetObject("Phoenix.G.Mcc.DiagnosticFileName", diagnosticFile);
                    Phoenix.SetObject("Phoenix.G.Mcc.StopDiagnostic", true);
                    viewModel.ParseFifoData(diagnosticFile);
                }
                else
                {
                    collectButton.Content = "停止";

                    // The view model's FIFO state is reset only after the start request is issued.
                    Phoenix.SetObject("Phoenix.G.Mcc.StartDiagnostic", true);
                    viewModel.FiFoReset();
                }
            }
            catch (Exception ex)
            {
                // Any failure in either branch is only logged, and isStart keeps its flipped
                // value.
                Log.Warning(ex.Message, ex.StackTrace);
            }
        }

        private void FiFoData_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();

            dialog.InitialDirectory = viewModel.DiagnosisDirPath;
            dialog.Multiselect = false;
            dialog.RestoreDirectory = false;
            // Only .dm files are offered, matching the extension used when a collection is
            // stopped.
            dialog.Filter = "诊断数据文件(*.dm;)|*.dm;";

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The chosen name is stored before parsing, so the view model holds the file name
                // even if parsing throws.
                viewModel.FiFoFileName = dialog.FileName;
                viewModel.ParseFifoData(dialog.FileName);
            }
        }

        private void Markers_LayoutUpdated(object sender, EventArgs e)
        {
            UpdateDataTransform();
        }

        private void StepData_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();

            // Step files are browsed from the runtime's boot directory, not from the diagnosis
            // directory.
            dialog.InitialDirectory = Runtime.Instance.Setting.BootDir;
            dialog.Multiselect = false;
            dialog.RestoreDirectory = false;
            dialog.Filter = "位移数据文件(*.stp;)|*stp;";
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                viewModel.StepFileName = dialog.FileName;
                viewModel.ParseStepData(dialog.FileName);
            }
        }
        /// <summary>
        /// 回车键转移焦点并更新缩放状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MaxThreshold_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                (sender as UIElement).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                // The new focus target comes first, and then the graphs rescale to the threshold
                // just entered. Marking the key handled keeps Return from reaching the text box.
                UpdateDataTransform();
                e.Handled = true;
            }
        }

        private void MaxThreshold_LostFocus(object sender, RoutedEventArgs e)
        {
            UpdateDataTransform();
        }

        private void FiFoFile_Click(object sender, RoutedEventArgs e)
        {
            OpenFile(viewModel.FiFoFilePath);
        }

        private void StepFile_Click(object sender, RoutedEventArgs e)
        {
            OpenFile(viewModel.StepFilePath);
        }

        private void OpenFile(string filePath)
        {
            // A blank path or one with no file behind it is ignored silently, with no message.
            if (string.IsNullOrWhiteSpace(filePath) || !System.IO.File.Exists(filePath))
            {
                return;
            }

            // The file opens in Notepad as a separate process. The view does not wait for it.
            System.Diagnostics.Process.Start("notepad.exe", filePath);
        }

        private void Statistics_Click(object sender, RoutedEventArgs e)
        {
            // Shows the view model's statistics in a modal dialog owned by the cached window.
            var dlg = new DataStatistics {
                Owner = window,
                DataContext = viewModel.DataStatistics
            };

            dlg.ShowDialog();
        }

    }
}
