/*
 * Runs a fixed set of diagnostic scans on a background worker and exposes their state for binding.
 * Start rebuilds three AnalysisEntity items, each wrapping an IScanItem. The worker then scans
 * them in list order, moving each through Waiting, Ongoing, and either Completed or Stopped. An
 * AnalysisEntity turns its scan's result text into a colour and, once completed, loads the scan's
 * XML detail into an XmlDataProvider. When the worker ends, AnalysisComplete or CancelComplete is
 * raised, and ExportHtml can then write the detail XML of completed items to an HTML report.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;
using Diagnosis.ViewModel;
using Bravevia.Phoenix.Localization;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Collections.ObjectModel;
using Bravevia.Phoenix.MotionControl.Core;
using System.Xml;
using System.Windows.Data;
using System.Xml.Linq;
using System.Windows.Forms;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;

namespace Diagnosis
{
    /// <summary>
    /// Wraps one scan for display. Status changes and Update calls raise PropertyChanged so bound
    /// views refresh.
    /// </summary>
    public class AnalysisEntity:INotifyPropertyChanged
    {
        private AnalysisStatus status;
        public AnalysisEntity(string name, IScanItem item)
        {
            XmlDataProvider = new XmlDataProvider();
            Name = name;
            scanItem = item;
        }
        public XmlDataProvider XmlDataProvider { get; set; }
        IScanItem scanItem { get; set; }

        public string Name { get; internal set; }
        /// <summary>
        /// Setting Completed is what makes the detail visible. The scan's XElement is copied into a
        /// new XmlDocument, and the provider's XPath is set so bindings list the Option elements
        /// under an Analyze root. Other statuses leave the previous document in place.
        /// </summary>
        public AnalysisStatus Status
        {
            get { return status; }
            set
            {
                status = value;
                if (value == AnalysisStatus.Completed)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(DetailXElement.CreateReader());
                    XmlDataProvider.XPath = "Analyze/Option";
                    XmlDataProvider.Document = doc;
                }
                OnPropertyChanged("Status");
            }
        }
        /// <summary>
        /// Returns red for the risk result text, green for the normal result text, and black for
        /// anything else, including a result read before any scan has run.
        /// </summary>
        public Brush ResultColor
        {
            get
            {
                if (scanItem.GetResult() == "存在风险")
                    return Brushes.Red;
                if (scanItem.GetResult() == "分析正常")
                    return Brushes.Green;

                return Brushes.Black;
            }
        }
        public string ResultDescription { get { return scanItem.GetResult(); } }
        internal XElement DetailXElement { get { return scanItem.GetDetail(); } }
        internal int Progress { get { return scanItem.Progress(); } }
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        internal void StartAnalyze()
        {
            scanItem.Scan();
        }
        internal void Clear()
        {
            scanItem.Clear();
        }

        /// <summary>
        /// ResultColor and ResultDescription are computed from the scan on each read, so bound
        /// views only see new values after this is called.
        /// </summary>
        internal void Update()
        {
            OnPropertyChanged("ResultColor");
            OnPropertyChanged("ResultDescription");
        }
    }
    public class SystemExaViewModel : BaseViewModel
    {
        public ObservableCollection<AnalysisEntity> AnalysisContent { get; set; }
       
        public event Action AnalysisComplete;
        public event Action CancelComplete;

        /// <summary>
        /// Cancellation is cooperative: CancelAsync only sets CancellationPending, and
        /// Worker_DoWork checks that flag between items.
        /// </summary>
        private BackgroundWorker worker = new BackgroundWorker { WorkerSupportsCancellation = true };
        private string processMsg = string.Empty;
        private int progress;
        public SystemExaViewModel()
        {
            AnalysisContent = new ObservableCollection<AnalysisEntity>();
            worker.DoWork += Worker_DoWork;
            // Cancelled is true when Worker_DoWork set e.Cancel, so the two outcomes raise
            // different events. BackgroundWorker raises this on the context that called
            // RunWorkerAsync.
            worker.RunWorkerCompleted += (o, e) => 
            {
                if (e.Cancelled)
                {
                    CancelComplete.Invoke();
                    return;
                }
                 AnalysisComplete.Invoke(); 
            }; 
        }

        public void Start()
        {
           
            // The list is replaced with three fresh entities on every run, so results from a
            // previous run are discarded here.
            AnalysisContent.Clear();
            AnalysisContent.Add(new AnalysisEntity(Localizer.LS("Diagnosis.AddressAnalyze", "寻址异常"), new Address()));
            AnalysisContent.Add(new AnalysisEntity(Localizer.LS("Diagnosis.TocCodeCheck","规格检查"), new SpecificationCheck()));
            AnalysisContent.Add(new AnalysisEntity(Localizer.LS("Diagnosis.FileEncodingCheck","文件风险"), new FileEncodingCheck()));
            // This time becomes the default file name of the exported report.
            GeneralHtmlHelper.GeneralDateTime = DateTime.Now;

            foreach (AnalysisEntity item in AnalysisContent)
            {
                // If a previous run is still busy and cancelling, Start returns without starting
                // the worker, and the new entities stay unreset.
                if (worker.IsBusy && worker.CancellationPending)
                    return;
                item.Status = AnalysisStatus.Waiting;
                item.Clear();
            }
            // Notifies bindings so the progress and the list rebind to the fresh items before the
            // background run begins.
            Update();
            worker.RunWorkerAsync();
        }

        public string ProcessMsg
        {
            get { return processMsg; }
            set
            {
                // The stored value is the formatted message, not the raw name: setting "X" stores
                // the localized "analyzing: X..." text.
                processMsg = string.Format(Localizer.LS("Diagnosis.analyzing","正在分析：{0}..."), value);
                NotifyPropertyChanged("ProcessMsg");
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        public void Cancel()
        {
            worker.CancelAsync();
        }

        /// <summary>
        /// Recomputed on each read as the integer average of item progress; for example, 100, 50
        /// and 0 give 150 / 3 = 50. An empty list returns 0 instead of dividing by zero. The setter
        /// only stores the backing field, which the next read overwrites.
        /// </summary>
        public int AnalysisProgress
        {
            get {
                int value = 0;
                foreach (AnalysisEntity item in AnalysisContent)
                {
                    value += item.Progress;
                }
                if (AnalysisContent.Count < 1)
                {
                    return 0;
                }
                progress = value / AnalysisContent.Count;
                return progress;
            }
            set { progress = value; }
        }

        void Update()
        {
            NotifyPropertyChanged("AnalysisProgress");
            NotifyPropertyChanged("AnalysisContent");
        }

        /// <summary>
        /// 导出为HTML
        /// </summary>
        internal void ExportHtml()
        {
            // Returns without writing if the dialog is not confirmed. The suggested name is the
            // last run's start time, formatted by CNCDataSource.DateTimeFormat.
            SaveFileDialog sfd = new SaveFileDialog()
            {
                InitialDirectory = XDiagnosis.DiagnosisDirPath,
                RestoreDirectory = false,
                Filter = string.Format("{0}{1}",Localizer.LS("Diagnosis.ExportHtmlTitle", "系统体检报告"),"(*.html;)|*.html;"),
                FileName = GeneralHtmlHelper.GeneralDateTime.ToString(CNCDataSource.DateTimeFormat)
            };
            if (sfd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            // Clear runs before any markup is added, and every Add below is followed by its
            // matching End in nesting order.
            GeneralHtmlHelper.Clear();

            GeneralHtmlHelper.AddHeader();
            GeneralHtmlHelper.AddContentTitle(Localizer.LS("Diagnosis.ExportHtmlTitle", "系统体检报告"));
            foreach (AnalysisEntity groupItem in AnalysisContent)
            {
                // Only completed entities are exported, so after a cancel the report holds just
                // the items that finished. Stopped or waiting items are skipped.
                if(groupItem.Status == AnalysisStatus.Completed)
                {
                    GeneralHtmlHelper.AddTable();
                    GeneralHtmlHelper.AddTr();
                    GeneralHtmlHelper.AddTd(3, "btbg font-center titfont");
                    // The root element's Name attribute becomes the table's title row.
                    GeneralHtmlHelper.AddContent(groupItem.DetailXElement.Attribute("Name").Value);
                    GeneralHtmlHelper.EndTd();
                    GeneralHtmlHelper.EndTr();

                    // Each child element becomes a "Name : Result" row. If it has children of its
                    // own, they follow under a three-column header of target, result and detail.
                    foreach (XElement itemXE in groupItem.DetailXElement.Elements())
                    {
                        GeneralHtmlHelper.AddTr();
                        string description = string.Format("{0} : {1}",itemXE.Attribute("Name").Value, itemXE.Attribute("Result").Value);
                        GeneralHtmlHelper.AddTd(3, "btbg font-center","8%");
                        GeneralHtmlHelper.AddContent(description);
                        GeneralHtmlHelper.EndTd();
                        GeneralHtmlHelper.EndTr();

                        if (itemXE.HasElements)
                        {
                            GeneralHtmlHelper.AddTr();                            
                            GeneralHtmlHelper.AddTd(-1, null, "30%");
                            GeneralHtmlHelper.AddContent(Localizer.LS("Diagnosis.ExportHtmlCheckTarget","检查对象"));
                            GeneralHtmlHelper.EndTd();
                            GeneralHtmlHelper.AddTd(-1, null, "20%");
                            GeneralHtmlHelper.AddContent(Localizer.LS("Diagnosis.ExportHtmlCheckResult", "检查结果"));
                            GeneralHtmlHelper.EndTd();
                            GeneralHtmlHelper.AddTd(-1, null, "50%");
                            GeneralHtmlHelper.AddContent(Localizer.LS("Diagnosis.ExportHtmlDetail", "详情"));
                            GeneralHtmlHelper.EndTd();
                            GeneralHtmlHelper.EndTr();

                            foreach (XElement xElement in itemXE.Elements())
                            {
                                // An Option element is a group: its children are listed in its
                                // place. Every listed element must carry Desc, Result and Detail
                                // attributes.
                                if (xElement.Name.ToString() == "Option")
                                {
                                    foreach (var e in xElement.Elements())
                                    {
                                        AddTr(e.Attribute("Desc").Value,
                                                 e.Attribute("Result").Value,
                                                 e.Attribute("Detail").Value);
                                    }
                                    continue;
                                }
                                AddTr(xElement.Attribute("Desc").Value,
                                        xElement.Attribute("Result").Value,
                                        xElement.Attribute("Detail").Value);
                            }
                        }
                    }
                    GeneralHtmlHelper.EndTable();
                }
            }
            GeneralHtmlHelper.EndHeader();
            // The report is written as UTF-16 (Encoding.Unicode), then opened with explorer.exe,
            // with the path quoted so spaces in it survive.
            System.IO.File.WriteAllText(sfd.FileName, GeneralHtmlHelper.GetContent(), Encoding.Unicode);
            Process.Start("explorer.exe", "\"" + sfd.FileName + "\"");
        }

        /// <summary>
        /// Writes one three-cell row, using AddTd with no arguments for every cell.
        /// </summary>
        private void AddTr(string td1, string td2, string td3)
        {
           GeneralHtmlHelper.AddTr();
           GeneralHtmlHelper.AddTd();
           GeneralHtmlHelper.AddContent(td1);
           GeneralHtmlHelper.EndTd();
           GeneralHtmlHelper.AddTd();
           GeneralHtmlHelper.AddContent(td2);
           GeneralHtmlHelper.EndTd();
           GeneralHtmlHelper.AddTd();
           GeneralHtmlHelper.AddContent(td3);
           GeneralHtmlHelper.EndTd();
           GeneralHtmlHelper.EndTr();
        }

        /// <summary>
        /// Runs on the worker thread and scans one item at a time in list order. A cancel request
        /// is only seen before the next item starts, so a scan already running finishes first.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (AnalysisEntity item in AnalysisContent)
            {
                if (worker.CancellationPending)
                {
                    // Setting e.Cancel makes RunWorkerCompleted report Cancelled, which raises
                    // CancelComplete instead of AnalysisComplete.
                    e.Cancel = true;
                    return;
                }
                item.Status = AnalysisStatus.Ongoing;
                ProcessMsg = item.Name;
                // Pauses 200 ms after the status and message are set, before the scan begins.
                Thread.Sleep(200);
                try
                {
                    item.StartAnalyze();
                }
                catch (Exception ex)
                {
                    // A failing scan is logged and marked Stopped, and the loop moves on to the
                    // next item, so one failure does not end the run.
                    Log.Warning(ex.Message, ex.StackTrace);
                    item.Status = AnalysisStatus.Stopped;
                    Update();
                    item.Update();
                    continue;
                }
                item.Status = AnalysisStatus.Completed;

                // Progress and result bindings are refreshed after every item, whether it
                // completed or stopped.
                Update();
                item.Update();
            }
        }
    }
}
