/*
 * Shows an address tree read from an XML file beside the executable, collecting that file first
 * when it is absent. Show starts RefreshData on a background task and subscribes to the shared
 * general timer. Each tick updates CurrentAccessor: progress text while collection runs, then the
 * final count once the task completes, after which the handler unsubscribes itself. isCollecting
 * and pathCount are written by the background task and read by the timer handler. Ctrl+C or Ctrl+X
 * copies the selected attribute's value to the clipboard.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Xml;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using Bravevia.Phoenix.Framework;

namespace Diagnosis
{
    /// <summary>
    /// GAccessor.xaml 的交互逻辑
    /// </summary>
    public partial class GAccessor : CustomControl,INotifyPropertyChanged
    {
        bool isCollecting = false;
        int pathCount = 0;
        string currentAccessor = string.Empty;
        Task refreshTask;

        public GAccessor()
        {
            // The control is its own binding source, so CurrentAccessor changes raised through
            // PropertyChanged reach the XAML bindings.
            DataContext = this;
            InitializeComponent();
        }

        public string XmlPath
        {
            get
            {
                string exeDir = AppDomain.CurrentDomain.BaseDirectory;
                // Rebuilt on every read from the application base directory and the file name
                // GCollection exposes.
                return System.IO.Path.Combine(exeDir, Bravevia.Phoenix.Framework.GCollection.PhoenixXml);
            }
        }

        public string CurrentAccessor
        {
            set { currentAccessor = value; NotifyPropertyChanged("CurrentAccessor"); }
            get { return currentAccessor; }
        }

        public XmlDataProvider XmlDataProvider { get; set; }
        
        public override void Show()
        {
            refreshTask = Task.Factory.StartNew(() =>
            {
                this.RefreshData();
            });
            AddTimerTick();
        }

        public override void UnShow()
        {
            DeleteTimerTick();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        private void RefreshData()
        {
            try
            {
                bool hasExeXml = System.IO.File.Exists(XmlPath);
                // Collection runs only when the file is missing and no collection is already
                // marked as running; the flag is also what the timer handler checks to show
                // progress.
                if(!hasExeXml && !isCollecting)
                {
                    isCollecting = true;

                    GCollection.Collect();

                    isCollecting = false;
                }

                // Checked again after Collect; if the file still does not exist, the provider
                // keeps its previous source and the count is unchanged.
                if(File.Exists(XmlPath))
                {
                    XmlDataProvider xmlData = this.Resources["xmlDataProvider"] as XmlDataProvider;
                    // Pointing the provider at the file's URI makes the bound tree load from that
                    // file.
                    xmlData.Source = new Uri(XmlPath);
                    string strData = System.IO.File.ReadAllText(XmlPath);
                    // The count is the number of regex matches in the raw text; in this pattern
                    // the dots are regex wildcards.
                    var captrues = System.Text.RegularExpressions.Regex.Matches(strData, "Phoenix.G.");
                    pathCount = captrues.Count;
                }
            }
            catch(Exception ex)
            {
                // Resetting the flag here lets a later Show attempt collection again after a
                // failure.
                isCollecting = false;
                Bravevia.Phoenix.LogService.Log.Write("Inner", "寻址树收集 " + ex.Message, ex.Source);
            }
        }

        private void UpDateCurrentAccessor(object sender, EventArgs e)
        {
            // While the file is absent and collection runs, shows the accessor being collected.
            // Otherwise, once the refresh task has finished, it shows the count and stops ticking.
            if (!File.Exists(XmlPath) && isCollecting)
                CurrentAccessor = "正在收集: " + GCollection.CurrentAccessor;
            else if (refreshTask == null || refreshTask.IsCompleted)
            {
                // Also reached when the file already existed, in which case the count comes
                // straight from the refresh.
                CurrentAccessor = string.Format("收集结束, 寻址数量 {0}", pathCount);
                DeleteTimerTick();
            }
        }

        /// <summary>
        /// 增加时间触发
        /// </summary>
        private void AddTimerTick()
        {
            Util.GeneralTimer.Instance.Tick += UpDateCurrentAccessor;
        }

        /// <summary>
        /// 删除时间触发
        /// </summary>
        private void DeleteTimerTick()
        {
            Util.GeneralTimer.Instance.Tick -= UpDateCurrentAccessor;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            // Keyboard.IsKeyDown reads the live key state, so the chord is detected whichever key
            // raised this event. Ctrl+X below is handled the same way as Ctrl+C and removes
            // nothing.
            if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.C))
            {
                this.Copy_Click(this, null);
                return;
            }
            if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.X))
                this.Copy_Click(this, null);
        }

        private void Copy_Click(object sender, RoutedEventArgs e)
        {
            var selectItem = dl.SelectedItem;

            if (selectItem == null)
                return;

            // Only attribute rows carry a value to copy; element nodes and other items are
            // ignored.
            var selectAttri = selectItem as XmlAttribute;
            if (selectAttri == null)
                return;
            try
            {
                // Clipboard access can throw while another process holds the clipboard; the
                // exception is swallowed, so the key press simply has no effect.
                Clipboard.SetData(DataFormats.Text, selectAttri.Value.ToString());
            }
            catch
            {
                return;
            }
        }       
    }
}
