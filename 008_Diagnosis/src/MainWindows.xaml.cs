/*
 * Main diagnosis window that hosts every page in one content presenter. The constructor creates
 * all pages up front and keys them by the Tag strings of the navigation tree items. Switching
 * pages therefore reuses the same instances and keeps their state. The console page is shown
 * first. The shared general timer that pages subscribe to is started on initialization and
 * disposed when the window closes. F1 and the help menu both open a help file beside the
 * executable.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Diagnostics;
using System.IO;
using Bravevia.Phoenix.Framework;


namespace Diagnosis
{
    /// <summary>
    /// MainWindows.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindows : Window
    {
        Dictionary<string, CustomControl> pages;

        public static Window Instance { get; private set; }

        /// <summary>
        /// 初始化各界面对象
        /// </summary>
        public MainWindows()
        {
            // Any unhandled exception in the application domain closes this window, which then
            // disposes the shared timer in OnClosed.
            AppDomain.CurrentDomain.UnhandledException += (s, e) =>
            {
                this.Close();
            };

            pages = new Dictionary<string, CustomControl>();
            // Keys here must match the Tag values of the tree items; a Tag missing from this
            // dictionary makes the indexer throw KeyNotFoundException on selection.
            pages.Add("DConsole", new DConsole());
            pages.Add("Snapshot", new Snapshot());
            pages.Add("GAccessor", new GAccessor());
            pages.Add("MotionControlPage", new MotionControlPage());
            pages.Add("DynamicScan", new DynamicScan());
            pages.Add("StaticScan", new StaticScan());
            pages.Add("PlcDataMonitor", new PlcDataMonitor());
            pages.Add("PlcStateMonitor", new PlcStateMonitor());
            pages.Add("PropretiesType", new PropertiesTypePage());
            pages.Add("InvalidPath", new InvalidPath());
            // The two Lua pages differ only in the runtime and the name passed in.
            pages.Add("MainLuaDiagnosis", new LuaDiagnosis(Bravevia.Phoenix.Framework.LuaRuntime.MainLua, "MainLua"));
            pages.Add("UILuaDiagnosis", new LuaDiagnosis(Bravevia.Phoenix.UI.Interactions.Scripts.Lua, "UILua"));
            pages.Add("PulseMonitorPage", new PulseMonitorView());
            pages.Add("HodographPage", new HodographView());
            pages.Add("MajorTimerPage", new TimerView("MajorTimer", Runtime.Instance.Application.MajorTimer));
            pages.Add("HPETPage", new TimerView("HPET", Runtime.Instance.MultimediaTimer));

            // Instance is assigned before InitializeComponent, so code reached while the XAML
            // loads can already see this window.
            Instance = this;

            InitializeComponent();
        }

        /// <summary>
        /// 设置默认显示界面
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // OnInitialized runs after the XAML has created cp, so the default page can be
            // assigned here.
            this.cp.Content = pages["DConsole"];
            
            Util.GeneralTimer.Instance.Start();
        }

        /// <summary>
        /// 停止timer
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // Disposing the shared timer ends ticks for every page still subscribed to it.
            Util.GeneralTimer.Instance.Dispose();
        }

        /// <summary>
        /// tree的switch
        /// </summary>
        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var seletedItem = (sender as TreeView).SelectedItem as TreeViewItem;
            // Items without a Tag leave the current page in place.
            if (seletedItem != null && seletedItem.Tag != null)
            {
                cp.Content = pages[seletedItem.Tag.ToString()];
                return;
            }
        }

        private void HelpMenuItem_Click(object sender, RoutedEventArgs e)
        {
            string exeDir = AppDomain.CurrentDomain.BaseDirectory;
            string helpFile = System.IO.Path.Combine(exeDir, "DiagnosisHelp.chm");
            if(File.Exists(helpFile))
            {
                Process.Start(helpFile);
            }
        }

        private void MainWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.F1)
            {
                string exeDir = AppDomain.CurrentDomain.BaseDirectory;
                string helpFile = System.IO.Path.Combine(exeDir, "DiagnosisHelp.chm");
                if (File.Exists(helpFile))
                {
                    Process.Start(helpFile);
                }
                // F1 is marked handled even when the help file is missing, so the key does not go
                // on to child controls.
                e.Handled = true;
            }
        }
    }
}
