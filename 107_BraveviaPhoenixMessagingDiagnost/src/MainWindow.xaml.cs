/*
 * Collects diagnostics published over a loopback messaging client and shows them as live counters
 * and per-address timing statistics. Each accepted message is handed to the UI dispatcher, where
 * it adds a counter snapshot and timing records, regroups every timing record by address into the
 * grid's collection, and refreshes the labels. Accumulated state lives in the counter snapshots,
 * the running totals, the raw timing list and the grouped collection. Menu handlers switch the
 * running state, and Restart and Stop also clear that state. Export writes the raw timing list to
 * CSV, and a double-click opens a detail dialog for one group.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Win32;

namespace Bravevia.Phoenix.Messaging.Diagnostics
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Running totals shown in the labels. ClearData replaces this object rather than zeroing
        /// it, so Throughput resets too.
        /// </summary>
        private CounterDto counterCalculate = new CounterDto();

        /// <summary>
        /// Every timing record received since the last clear. Regrouping, export and the detail
        /// dialog all read the whole list.
        /// </summary>
        private readonly IList<TimeCostDto> totalList = new List<TimeCostDto>();

        /// <summary>
        /// One counter snapshot per accepted message. The totals are recomputed by summing all of
        /// them.
        /// </summary>
        private readonly IList<CounterDto> counters = new List<CounterDto>();

        /// <summary>
        /// Created as an ObservableCollection so that Clear and Add in GroupTimeCostByAddress reach
        /// the bound grid through its collection view.
        /// </summary>
        private readonly IList<TimeCostGroupDto> timeCostInfoAggregate = new ObservableCollection<TimeCostGroupDto>();

        /// <summary>
        /// Starts as Running, so messages are collected as soon as the client connects, without
        /// pressing Start.
        /// </summary>
        private RunningState runningState = RunningState.Running;

        /// <summary>
        /// Threshold compared against each record's TransactionTimeCost to count the Exceed column.
        /// The combo box's item Tag replaces it.
        /// </summary>
        private int filterValue = 50000;

        private readonly IDiagnosticClient mqClient;

        public MainWindow()
        {
            this.InitializeComponent();

            var mqDiagnosticFactory = new MQDiagnosticFactory(new EndPoint { Type = ConnectionType.Loopback, Identity = string.Empty });
            this.mqClient = mqDiagnosticFactory.CreateMQDiagnosticClient();

            // The handler is attached before Connect, so messages that arrive once connected reach
            // it.
            this.mqClient.DataReceived += MqClientOnSubscribedDataReceived;
            this.mqClient.Connect();

            var binding = new Binding
                              {
                                  Source = CollectionViewSource.GetDefaultView(this.timeCostInfoAggregate),
                                  Mode = BindingMode.OneWay,
                              };

            // One-way binding to the default view of the grouped collection, so the grid only
            // displays it.
            BindingOperations.SetBinding(this.dGrid0, DataGrid.ItemsSourceProperty, binding);
        }

        /// <summary>
        /// The state check runs on the caller's thread before dispatch, so while paused or stopped
        /// messages are dropped, not queued. Messages that are not DiagnosticsPubMessage are
        /// ignored.
        /// </summary>
        private void MqClientOnSubscribedDataReceived(object sender, PubMessage e)
        {
            if (this.runningState != RunningState.Running)
            {
                return;
            }
            if (!(e is DiagnosticsPubMessage pubMessage))
            {
                return;
            }

            // All collections are touched only inside this dispatcher callback. UpdateMonitor must
            // come after regrouping because it reads the grouped collection.
            Application.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
                CalculateCounter(pubMessage);
                CalculateTimeCost(pubMessage);

                GroupTimeCostByAddress();

                UpdateMonitor();
            }), null);
        }

        /// <summary>
        /// For each inner message, the address is the Key, or else MethodName, of every element of
        /// its Items, joined with no separator. For example, keys "A" and "B" give "AB". A message
        /// type without an Items property gets an empty address, and all such messages form one
        /// group.
        /// </summary>
        private void CalculateTimeCost(DiagnosticsPubMessage pubMessage)
        {
            if (pubMessage.Messages == null)
            {
                return;
            }

            foreach (DiagnosticRepMessage message in pubMessage.Messages)
            {
                var builder = new StringBuilder();

                // 支持批量处理接口调用分析
                if (message.GetType().GetProperty("Items") != null)
                {
                    var items = ((dynamic)message)?.Items;
                    // A message whose Items property exists but is null produces no timing record
                    // at all.
                    if (items == null)
                    {
                        continue;
                    }

                    foreach (var item in items)
                    {
                        if (item.GetType().GetProperty("Key") != null)
                        {
                            builder.Append(item.Key);
                        }
                        else if (item.GetType().GetProperty("MethodName") != null)
                        {
                            builder.Append(item.MethodName);
                        }
                    }
                }

                var address = builder.ToString();

                // Null when the message has no TimeInfo, and then nothing is added.
                var timeCost = CalculateTimeCostDto(message, address);
                
                if (timeCost != null)
                {
                    this.totalList.Add(timeCost);
                }
            }
        }

        /// <summary>
        /// Each phase is the gap between consecutive stamps: Start, RequestSerialize, Request,
        /// RequestDeserialize, Queue, Execute, ResponseSerialize, Response, End. Before conversion
        /// the eight gaps therefore add up to the End minus Start span used for
        /// TransactionTimeCost. The timestamp uses a colon before the milliseconds.
        /// </summary>
        private static TimeCostDto CalculateTimeCostDto(RepMessage message, string address)
        {
            if (message.TimeInfo == null)
            {
                return null;
            }

            return new TimeCostDto
            {
                Timestamp = message.CreateTime.ToString("HH:mm:ss:fff"),
                TransactionTimeCost =
                    TimeStampExtension.GetMicroSeconds(message.TimeInfo.End - message.TimeInfo.Start),
                RequestSerializeTimeCost =
                    TimeStampExtension.GetMicroSeconds(
                        message.TimeInfo.RequestSerialize - message.TimeInfo.Start),
                RequestTimeCost =
                    TimeStampExtension.GetMicroSeconds(
                        message.TimeInfo.Request - message.TimeInfo.RequestSerialize),
                RequestDeserializeTimeCost =
                    TimeStampExtension.GetMicroSeconds(
                        message.TimeInfo.RequestDeserialize - message.TimeInfo.Request),
                QueueTimeCost =
                    TimeStampExtension.GetMicroSeconds(
                        message.TimeInfo.Queue - message.TimeInfo.RequestDeserialize),
                ExecuteTimeCost =
                    TimeStampExtension.GetMicroSeconds(
                        message.TimeInfo.Execute - message.TimeInfo.Queue),
                ResponseSerializeTimeCost =
                    TimeStampExtension.GetMicroSeconds(
                        message.TimeInfo.ResponseSerialize - message.TimeInfo.Execute),
                ResponseTimeCost =
                    TimeStampExtension.GetMicroSeconds(
                        message.TimeInfo.Response - message.TimeInfo.ResponseSerialize),
                ResponseDeserializeTimeCost =
                    TimeStampExtension.GetMicroSeconds(message.TimeInfo.End - message.TimeInfo.Response),
                Address = address
            };
        }

        /// <summary>
        /// Totals are re-summed over every stored snapshot on each message, so the work grows with
        /// the snapshot count. Throughput uses integer division: Request 12 and Publish 4 give 16 /
        /// 5 = 3. A sum below 5 gives 0, and the previous throughput is then kept.
        /// </summary>
        private void CalculateCounter(DiagnosticsPubMessage pubMessage)
        {
            this.counters.Add(new CounterDto
            {
                Request = pubMessage.Counter.Request,
                Response = pubMessage.Counter.Response,
                Queue = pubMessage.Counter.Queue,
                Publish = pubMessage.Counter.Publish,
                ClientError = pubMessage.Counter.ClientError,
                ServerError = pubMessage.Counter.ServerError,
                Timestamp = pubMessage.Counter.CreateTime.ToString("HH:mm:ss:fff")
            });

            this.counterCalculate.Request = this.counters?.Sum(x => x.Request) ?? 0;
            this.counterCalculate.Response = this.counters?.Sum(x => x.Response) ?? 0;
            this.counterCalculate.Publish = this.counters?.Sum(x => x.Publish) ?? 0;
            this.counterCalculate.Queue = this.counters?.Sum(x => x.Queue) ?? 0;
            this.counterCalculate.ClientError = this.counters?.Sum(x => x.ClientError) ?? 0;
            this.counterCalculate.ServerError = this.counters?.Sum(x => x.ServerError) ?? 0;

            var currentThroughput = (pubMessage.Counter.Request + pubMessage.Counter.Publish) / 5;

            this.counterCalculate.Throughput = currentThroughput > 0 ? currentThroughput : this.counterCalculate.Throughput;
        }

        protected override void OnClosed(EventArgs e)
        {
            // Disposing the client on close ends its data delivery.
            this.mqClient.Dispose();
            base.OnClosed(e);
        }

        /// <summary>
        /// The timing labels are updated only when groups exist, so after a clear they keep their
        /// old text until new records arrive. The average is the unweighted mean of group averages:
        /// groups averaging 100 over 1 call and 300 over 3 calls show 200, not 250.
        /// </summary>
        private void UpdateMonitor()
        {
            this.lblRequest.Content = this.counterCalculate.Request.ToString();
            this.lblResponse.Content = this.counterCalculate.Response.ToString();
            this.lblThoughput.Content = this.counterCalculate.Throughput.ToString();
            this.lblPublish.Content = this.counterCalculate.Publish.ToString();
            this.lblQueue.Content = this.counterCalculate.Queue.ToString();
            this.lblClientError.Content = this.counterCalculate.ClientError.ToString();
            this.lblServerError.Content = this.counterCalculate.ServerError.ToString();

            if (!(this.timeCostInfoAggregate?.Count > 0))
            {
                return;
            }

            this.lblRequestAvg.Content = Convert.ToInt64(this.timeCostInfoAggregate?.Average(x => x.Avg)).ToString();
            this.lblRequestMax.Content = this.timeCostInfoAggregate?.Max(x => x.Max).ToString();
            this.lblRequestMin.Content = this.timeCostInfoAggregate?.Min(x => x.Min).ToString();
        }

        /// <summary>
        /// The groups are rebuilt from the full raw list every time, and Exceed counts records at
        /// or above filterValue. Convert.ToInt64 rounds each average to the nearest whole number,
        /// with halves going to the even value.
        /// </summary>
        private void GroupTimeCostByAddress()
        {
            var timeCostGroups = this.totalList.GroupBy(timeCost => timeCost.Address).Select(g => new TimeCostGroupDto()
            {
                Address = g.Key,
                Called = g.LongCount(),
                Max = g.Max(x => x.TransactionTimeCost),
                Avg = Convert.ToInt64(g.Average(x => x.TransactionTimeCost)),
                Min = g.Min(x => x.TransactionTimeCost),
                Exceed = g.Count(x => x.TransactionTimeCost >= this.filterValue)
            });

            this.timeCostInfoAggregate.Clear();
            foreach (var timeCostGroup in timeCostGroups)
            {
                this.timeCostInfoAggregate.Add(timeCostGroup);
            }
        }

        /// <summary>
        /// The labels are not refreshed here. They change on the next accepted message.
        /// </summary>
        private void ClearData()
        {
            this.counterCalculate = new CounterDto();

            this.counters.Clear();
            this.timeCostInfoAggregate.Clear();
            this.totalList.Clear();
        }

        /// <summary>
        /// The header comes from the first record. With no records, the file ends up holding only a
        /// newline. One line per record follows, using its ToString.
        /// </summary>
        private void MenuItem_Click_Export(object sender, RoutedEventArgs e)
        {
            var saveFileDialog = new SaveFileDialog
            {
                // Set filter for file extension and default file extension
                Filter = "Text file (*.csv)|*.csv",

                DefaultExt = ".csv"
            };

            var result = saveFileDialog.ShowDialog();

            if (result != true)
            {
                return;
            }

            string fileName = saveFileDialog.FileName;

            // Save document
            File.WriteAllText(fileName, this.totalList.FirstOrDefault()?.GetHeader());
            File.AppendAllText(fileName, Environment.NewLine);

            File.AppendAllLines(fileName, this.totalList.Select(x => x.ToString()));
        }

        /// <summary>
        /// Start and Continue only resume collection. Data gathered before a pause is kept.
        /// </summary>
        private void MenuItem_Click_Start(object sender, RoutedEventArgs e)
        {
            this.runningState = RunningState.Running;
            this.groupSummmary.Header = "统计-当前状态：运行中";
        }

        private void MenuItem_Click_Pause(object sender, RoutedEventArgs e)
        {
            // Paused keeps the collected data, but incoming messages are discarded.
            this.runningState = RunningState.Paused;
            this.groupSummmary.Header = "统计-当前状态：暂停";
        }

        private void MenuItem_Click_Continue(object sender, RoutedEventArgs e)
        {
            this.runningState = RunningState.Running;
            this.groupSummmary.Header = "统计-当前状态：运行中";
        }

        /// <summary>
        /// Clears all accumulated data and keeps collecting.
        /// </summary>
        private void MenuItem_Click_Restart(object sender, RoutedEventArgs e)
        {
            this.runningState = RunningState.Running;
            this.groupSummmary.Header = "统计-当前状态：运行中";

            this.ClearData();
        }

        /// <summary>
        /// Clears the data, and later messages are dropped until Start or Continue is chosen.
        /// </summary>
        private void MenuItem_Click_Stop(object sender, RoutedEventArgs e)
        {
            this.runningState = RunningState.Stopped;
            this.groupSummmary.Header = "统计-当前状态：已停止";

            this.ClearData();
        }

        private void ComboBox_DropDownClosed(object sender, EventArgs e) {
            // If nothing is selected or the Tag is not an integer, the threshold stays unchanged.
            if (!int.TryParse((this.ComboBoxRange.SelectedItem as ComboBoxItem)?.Tag.ToString(), out var filterValue))
            {
                return;
            }

            this.filterValue = filterValue;

            // Regrouping here updates the Exceed column right away instead of waiting for the next
            // message.
            this.GroupTimeCostByAddress();
        }

        private void DGrid0_OnAutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            if (!(e.Column is DataGridTextColumn textColumn))
            {
                return;
            }

            var style = new Style(typeof(TextBlock));
            style.Setters.Add(new Setter(TextBlock.TextWrappingProperty, TextWrapping.Wrap));
            textColumn.ElementStyle = style;
        }

        private void DGrid0_OnMouseDoubleClick(object sender, MouseButtonEventArgs e) {
            if (this.dGrid0.SelectedItem == null)
            {
                return;
            }

            // The dialog gets the selected group and the raw timing list. It is shown modally, and
            // only when the selection is a TimeCostGroupDto.
            var dialog = new Detail
            {
                TimeCostGroup = this.dGrid0.SelectedItem as TimeCostGroupDto,
                TotalList = this.totalList
            };

            if (dialog.TimeCostGroup != null)
            {
                dialog.ShowDialog();
            }
        }
    }
}
