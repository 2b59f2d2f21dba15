/*
 * Shows live data for one diagnostics timer and saves its overflow records to a file. The
 * constructor requires a non-blank name and a timer, and wraps the timer in a TimerViewModel.
 * While loaded, the view listens to the shared GeneralTimer tick and refreshes the view model on
 * the UI thread. Closing the window during diagnostics turns diagnostics off and drops the tick
 * subscription. SaveRecoder_Click writes the view model's overflow text to a .dm file named after
 * the timer and the current second.
 */
using Diagnosis.Util;
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Bravevia.Phoenix.Framework;

namespace Diagnosis
{
    /// <summary>
    /// The TimerView.xaml 
    /// </summary>
    public partial class TimerView : CustomControl
    {
        /// <summary>
        /// Cached on the first Loaded so the Closing handler is attached only once.
        /// </summary>
        private Window window;
        private readonly TimerViewModel viewModel;
        /// <summary>
        /// Used only in the file name of saved records.
        /// </summary>
        private readonly string name;
        /// <summary>
        /// Creates a new instance of  TimerView.
        /// </summary>
        public TimerView(string name, AbstractDiagnosticsTimer timer)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                // Whitespace-only names are rejected here as well, with ArgumentNullException.
                throw new ArgumentNullException("name");
            }
            if (timer == null)
            {
                throw new ArgumentNullException("timer");
            }


            this.name = name;
            InitializeComponent();
            this.Loaded += this.DataHungryView_Loaded;
            this.Unloaded += this.DataHungryView_Unloaded;


            viewModel = new TimerViewModel(timer);
            this.DataContext = viewModel;
        }

        private void DataHungryView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Without this, GeneralTimer would keep calling into an unloaded view.
            GeneralTimer.Instance.Tick -= this.UpdateTimerInfo;

        }

        private void DataHungryView_Loaded(object sender, RoutedEventArgs e)
        {
            GeneralTimer.Instance.Tick += this.UpdateTimerInfo;
            if (window == null)
            {
                window = this.FindVisualAncestor<Window>();
                window.Closing += (o, ee) =>
                {
                    if (!viewModel.IsDiagnostic)
                    {
                        return;
                    }

                    // Diagnostics is switched off first. The tick subscription is then removed,
                    // even though the control may never raise Unloaded.
                    viewModel.IsDiagnostic = false;
                    GeneralTimer.Instance.Tick -= this.UpdateTimerInfo;
                };
            }
        }

        private void UpdateTimerInfo(object sender, EventArgs args)
        {
            // Invoke runs the update synchronously on the dispatcher thread, whatever thread
            // raised Tick.
            this.Dispatcher.Invoke((Action)(() =>
            {
                viewModel.UpdateTimerInfo();
            }));
        }

        private void SaveRecoder_Click(object sender, RoutedEventArgs e)
        {
            var content = viewModel.OverflowContent;
            string path = Path.Combine(XDiagnosis.DiagnosisDirPath, "Timer_" + name + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".dm");
            // Empty overflow text writes no file and shows a failure message.
            if (content.Length == 0)
            {
                System.Windows.MessageBox.Show("不存在超时记录，记录保存失败！", "MelroRix");
            }
            else
            {
                using (var fs = File.Open(path, FileMode.OpenOrCreate))
                {
                    fs.Seek(0, SeekOrigin.Begin);
                    // Encoded with Encoding.Default, the system's default code page on .NET
                    // Framework, not UTF-8.
                    var bytes = Encoding.Default.GetBytes(content);
                    fs.Write(bytes, 0, bytes.Length);
                    // Flush(true) also asks the OS to write the data to disk before the success
                    // message is shown.
                    fs.Flush(true);
                }
                System.Windows.MessageBox.Show("记录保存成功，文件存储路径: " + path, "MelroRix");
            }
        }

        private void MoveFocus_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                (sender as UIElement).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                e.Handled = true;
            }
        }
    }
}
