/*
 * Runs the framework's life cycle, and callers must step through it in order. Create builds the
 * main Lua state from Setting. Initialize builds the timer, the optional self-test report, the
 * tocs site, the modules, the global setting and the plugin host. Launch checks the host
 * application, RunApplication starts the timer and enters the host's loop, and Terminate saves
 * launcher state, shuts the host down and disposes. Each stage raises its before and after events
 * around its work and sets its flag only at the end, so an exception in a stage leaves that flag
 * false. When the host reports it has loaded, a Messenger handler registered in Initialize builds
 * the extension service provider and runs queued plugin calls.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Xml;
using Bravevia.Phoenix.Messaging;
using Bravevia.Phoenix.Framework.Module;
using Bravevia.Phoenix.Extensions.Service;
using LuaNet;
using Microsoft.Extensions.DependencyInjection;
using GalaSoft.MvvmLight.Messaging;

namespace Bravevia.Phoenix.Framework {
    public partial class Runtime : IDisposable {
        /// <summary>
        /// The runtime created last (the host's subclass); set by the constructor.
        /// </summary>
        static Runtime instance = null;
        /// <summary>
        /// Built in Create and null until then; TocsSite in Initialize and MainLua both depend on
        /// Create having run.
        /// </summary>
        private LuaNet.NLua luaRuntime = null;
        /// <summary>
        /// Must be assigned before Create, because it becomes the Lua state's RuntimeEnv and
        /// Initialize reads period, self-test and global setting keys from it.
        /// </summary>
        private Setting setting = null;
        private IApplication app = null;
        private MultimediaTimer multimediaTimer = null;
        private IGlobalSetting globalSetting = null;
        private ITocsSite tocssite = null;
        private ModuleManagerEx moduleManager = null;
        /// <summary>
        /// These stage flags turn true only after the stage's finished event has returned.
        /// </summary>
        private bool isCreated = false;
        private bool isInitialized = false;
        private bool isLaunched = false;
        private bool isTerminated = false;
        private bool isDisposed = false;
        private EventHandler terminatingEvent;
        private EventHandler terminatedEvent;
        private EventHandler createdEvent;
        private EventHandler creatingEvent;
        private EventHandler launchingEvent;
        private EventHandler launchedEvent;
        private EventHandler initializingEvent;
        private EventHandler initializedEvent;
        private EventHandler disposingEvent;
        private EventHandler disposedEvent;
        /// <summary>
        /// Stops Dispose(bool) from running twice; isDisposed mirrors it for the public property.
        /// </summary>
        private bool _disposed = false;
        private bool selfTestFailed = false;
        private string selfTestReportPath;

        protected Runtime() { instance = this; }
        /// <summary>
        /// Gets singleton instance
        /// </summary>
        public static Runtime Instance {
            // Null until a subclass has been constructed.
            get {
                return instance;
            }
        }
        /// <summary>
        /// main lua runtime instance,for unified script operation.
        /// </summary>
        public LuaNet.NLua MainLua {
            get {
                return luaRuntime;
            }
        }
        /// <summary>
        /// runtime setting manager for Framework.
        /// you should not affect this property in add-ins ,because it will effect all module that expect this property
        /// </summary>
        public Setting Setting {
            get {
                return setting;
            }
            // Replacing the setting after Create does not update the Lua state's RuntimeEnv, which
            // keeps the object given to it in Create.
            set {
                setting = value;
            }
        }
        /// <summary>
        /// Gets/sets application host
        /// </summary>
        public IApplication Application {
            get {
                return app;
            }
            set {
                app = value;
            }
        }
        /// <summary>
        /// runtime meanor timer,general is 1ms
        /// </summary>
        public MultimediaTimer MultimediaTimer {
            get {
                return multimediaTimer;
            }
            private set {
                multimediaTimer = value;
            }
        }
        /// <summary>
        /// global setting
        /// </summary>
        public IGlobalSetting GlobalSetting {
            get {
                return globalSetting;
            }
            private set {
                globalSetting = value;
            }
        }
        internal ITocsSite TocsSite {
            get {
                return tocssite;
            }
            private set {
                tocssite = value;
            }
        }
        /// <summary>
        /// initialize framework base component
        /// </summary>
        public void Create() {
            RaiseCreating();
            // Each call builds a fresh state, so calling Create a second time replaces the earlier
            // one.
            luaRuntime = new NLua();
            // The tocs read the settings through the main Lua state (TocsSite adds its tables there).
            luaRuntime.RuntimeEnv = setting;
            // Lua's global tostring is rebound to NLua.GetActString taking one object, which is
            // looked up by reflection, so scripts turning values into text go through that method.
            luaRuntime.RegisterFunction("tostring", typeof(LuaNet.NLua).GetMethod("GetActString", new Type[] { typeof(object) }));


            // Loaded before the embedded script below runs, so that script already sees the CLR
            // package.
            luaRuntime.LoadCLRPackage();
            // The embedded resource bytes are decoded as UTF-8 and run in the main Lua state
            // before Created is raised.
            luaRuntime.DoString(System.Text.Encoding.UTF8.GetString(Framework.Properties.Resources.inspect_lua));

            RaiseCreated();
            isCreated = true;
        }
        /// <summary>
        /// initialize run-time url
        /// </summary>
        public void Initialize() {
            RaiseInitializing();

            // create runtime timer
            multimediaTimer = CreateMultiMediaTimer();

            // In self-test mode the report file is rebuilt before any module is scanned. Any
            // failure in this block is only shown in a dialog, and start-up goes on.
            if (setting.SelfTest) {
                try {
                    // self test, -selftest
                    selfTestReportPath = this.Setting.GetString("selfTest:reportPath");
                    // If the key is missing, or still holds the %_startingpath_% token, the fixed
                    // report path under the boot folder is used.
                    if (string.IsNullOrEmpty(selfTestReportPath) || selfTestReportPath.Contains("%_startingpath_%")) {
                        // For example, a boot folder of C:\App\Bin\ gives
                        // C:\App\Bin\steup\TestCaseExport\selftest.xml. The folder is not created
                        // here, so the save below throws, and the catch handles it, when the
                        // folder is absent.
                        selfTestReportPath = Path.Combine(Bootstrapper.Deserialize().BootDir, @"steup\TestCaseExport\selftest.xml");
                    }

                    // 每次运行自测前先删除报告文件
                    if (File.Exists(selfTestReportPath)) {
                        File.Delete(selfTestReportPath);
                    }
                    // 构建新报告文件
                    XmlDocument xmlDoc = new XmlDocument();
                    XmlDeclaration decl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                    xmlDoc.AppendChild(decl);

                    // 加入根节点
                    XmlElement root = xmlDoc.CreateElement("SelftestResult");
                    xmlDoc.AppendChild(root);

                    // 加入SelftestInfo
                    XmlElement selftestInfo = xmlDoc.CreateElement("SelftestInfo");

                    // The machine type goes in the type attribute here, and the serial number goes
                    // in the sn attribute below; both come from selfTest settings.
                    XmlElement machineType = xmlDoc.CreateElement("TestingMachine");
                    XmlAttribute machineTypeAttribute = xmlDoc.CreateAttribute("type");
                    XmlText machineTypeName = xmlDoc.CreateTextNode(Setting.GetString("selfTest:machineType"));
                    machineTypeAttribute.AppendChild(machineTypeName);
                    machineType.Attributes.Append(machineTypeAttribute);
                    selftestInfo.AppendChild(machineType);

                    XmlElement serialNumber = xmlDoc.CreateElement("SerialNumber");
                    XmlAttribute serialNumberAttribute = xmlDoc.CreateAttribute("sn");
                    XmlText serialNumberValue = xmlDoc.CreateTextNode(Setting.GetString("selfTest:machineSN"));
                    serialNumberAttribute.AppendChild(serialNumberValue);
                    serialNumber.Attributes.Append(serialNumberAttribute);
                    selftestInfo.AppendChild(serialNumber);

                    // SelftestInfo is attached only after both of its children, giving
                    // SelftestResult > SelftestInfo > TestingMachine and SerialNumber.
                    root.AppendChild(selftestInfo);
                    // The report now exists with only this header before modules load.
                    xmlDoc.Save(selfTestReportPath);

                } catch (Exception ex) {
                    // Catches every error in the block, from a failed delete to a failed save. The
                    // dialog is modal, and once it is closed Initialize carries on, possibly with
                    // no report file.
                    MessageBox.Show("自测工具环境初始化发生异常。\r\n" +
                                     "无法找到根节点或机型信息，请确认自测工具数据文件是否正常。\r\n\r\n" +
                                     "异常类型：" + ex.GetType().Name + "\r\n" +
                                     "异常消息：" + ex.Message,
                                     "自测工具环境初始化",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);
                }
            }

            // crate Tocs Site
            tocssite = new TocsSite(luaRuntime);

            // create Module Manager
            moduleManager = new ModuleManagerEx();
            // Modules are found and their dependencies resolved here. Rope is then called once
            // further down in Initialize and again each time the host sends HOST_LOAD_COMPLETE.
            moduleManager.Scan();
            moduleManager.ResolveDependency();

            // Only HOST_LOAD_COMPLETE is acted on, and every such message repeats the whole block,
            // including building a new provider.
            Messenger.Default.Register<CoreMessage>(this, (msg) => {
                switch (msg) {
                    case CoreMessage.HOST_LOAD_COMPLETE:
                        // Second Rope call, made after the host has finished loading.
                        moduleManager.Rope();

                        var extensionContainer = ExtensionContainer.Instance;
                        var services = new ServiceCollection();
                        // Gathers the service descriptors exported by each IExportable extension.
                        // A type that Services already resolves is logged and skipped. Services is
                        // not updated inside this loop, so two extensions exporting the same type
                        // in one pass are both added.
                        foreach (var ext in extensionContainer.Extensions.Values) {
                            if (ext is Bravevia.Phoenix.Extensions.IExportable) {
                                var serviceDescriptors = ((Bravevia.Phoenix.Extensions.IExportable)ext).Exports;
                                foreach (var serviceDescriptor in serviceDescriptors) {
                                    if (Services.GetService(serviceDescriptor.ServiceType) == null) {
                                        services.Add(serviceDescriptor);
                                    }
                                    else {
                                        var log = LogFactory.CreateLogger("Runtime");
                                        log.Error("Extending exports already defined: " + serviceDescriptor.ServiceType.FullName);
                                    }

                                }
                            }
                        }
                        // The provider holds only the exports gathered above and is published
                        // through GlobalServiceProvider. Services is then swapped for an empty
                        // collection.
                        var provider = services.BuildServiceProvider();
                        GlobalServiceProvider = provider;
                        Services = new Microsoft.Extensions.DependencyInjection.ServiceCollection();

                        // Requests flagged Call are invoked on a thread-pool thread, and nothing
                        // here waits for them. An exception from one request ends the ForEach, so
                        // the requests after it are not invoked.
                        Task.Run(() => {
                            PluginHost.Instance.Requests.ForEach((req) => {
                                if (req.Attributes.HasFlag(Bravevia.Phoenix.Framework.Module.PluginRequestAttributes.Call)) {
                                    req.Invoke();
                                }
                            });

                        });
                        break;
                    default:
                        break;
                }
            });

            // First Rope call, made during Initialize before the global setting is created.
            moduleManager.Rope();

            // create Global setting
            globalSetting = new GlobalSetting();

            // load Global setting file to memory
            string baseDir;
            // With exactly one *.config file in the settings folder, that file is used. With
            // several, the name from globalsetting:configfile is joined to the folder and used
            // only if that file exists; for example, a.config and b.config with configfile
            // b.config picks b.config. With no files or no folder, Path is left unset.
            baseDir = LocationService.Get(LocationType.Settings);
            if (!string.IsNullOrEmpty(baseDir)) {
                if (Directory.Exists(baseDir)) {
                    string[] files = Directory.GetFiles(baseDir, "*.config");
                    if (files.Length == 1) {
                        globalSetting.Path = files[0];
                    }
                    if (files.Length > 1) {
                        string path = Path.Combine(baseDir, this.setting.GetString("globalsetting:configfile"));
                        if (File.Exists(path)) {
                            globalSetting.Path = path;
                        }
                    }
                }
            }

            // create plugin host instance
            PluginHost host = PluginHost.Instance;

            RaiseInitialized();
            isInitialized = true;
        }
        /// <summary>
        /// launch Framework
        /// </summary>
        public void Launch() {
            RaiseLaunching();

            // Launch only checks the host. Application must be set, and it must have a MainForm
            // unless self-test mode is on; otherwise ArgumentNullException is thrown after
            // Launching was raised, and IsLaunched stays false.
            if (app != null) {
                if (app.MainForm == null) {
                    if (!Setting.SelfTest) {
                        throw new ArgumentNullException("主窗体非法");
                    }
                }

            } else {
                throw new ArgumentNullException("应用程序外壳非法");
            }



            RaiseLaunched();
            isLaunched = true;
        }
        /// <summary>
        /// messure thread compute entity and finish run time execute life
        /// </summary>
        public void RunApplication() {
            // MultimediaTimer is null before Initialize, so this must come after it. The timer
            // starts only if self-test has not failed and the timer is stopped, so a second call
            // does not restart a running timer.
            if (!SelfTestFailed && MultimediaTimer.Status == TimerStatus.Stoped) {
                MultimediaTimer.Start();
            }

            // begin framework message loop
            if (app != null) {
                // Blocks for as long as the host's message loop runs. Without an Application, the
                // method returns right after starting the timer.
                app.Run();
            }
        }
        /// <summary>
        /// shoutdown framework
        /// </summary>
        public void Terminate() {
            RaiseTerminating();

            // Without an Application, no launcher state is saved and no shutdown happens, but the
            // events and Dispose still run.
            if (app != null) {
                // save all module setting before terminating
                var plugins = PluginHost.Instance.Plugins;
                foreach (var p in plugins) {
                    // Only plugins that are LauncherMenuItem instances save their default state.
                    LauncherMenuItem item = p as LauncherMenuItem;
                    if (item != null) {
                        item.SaveDefaultStateIfNeed();
                    }
                }

                // terminate application host by Framework
                app.Shutdown();
            }


            RaiseTerminated();
            isTerminated = true;
            // Terminate ends by disposing, so the timer cannot be used after it. A later Dispose
            // call is ignored by the _disposed check.
            Dispose();
        }
        private MultimediaTimer CreateMultiMediaTimer() {
            MultimediaTimer timer = new MultimediaTimer();
            // A resolution of 1 is requested and the period comes from the period setting. Each
            // tick is relayed to every subscriber on the default Messenger as ONTICK_EVENT.
            timer.SetResolution(1);
            timer.Period = Setting.GetInt("period");
            timer.Tick += (sender, arg) => {
                Messenger.Default.Send<CoreMessage>(CoreMessage.ONTICK_EVENT);
            };

            return timer;
        }
        public bool IsCreated {
            get {
                return isCreated;
            }
            private set {
                isCreated = value;
            }
        }
        public bool IsInitialized {
            get {
                return isInitialized;
            }
            private set {
                isInitialized = value;
            }
        }
        public bool IsLaunched {
            get {
                return isLaunched;
            }
            private set {
                isLaunched = value;
            }
        }
        public bool IsTerminated {
            get {
                return isTerminated;
            }
            private set {
                isTerminated = value;
            }
        }
        public bool IsDisposed {
            get {
                return isDisposed;
            }
            private set {
                isDisposed = value;
            }
        }

        #region notification
        /// <summary>
        /// Each Raise method calls its delegate directly on the caller's thread, so a handler that
        /// throws stops the stage before its flag is set.
        /// </summary>
        private void RaiseTerminating() {
            if (terminatingEvent != null) {
                terminatingEvent(this, EventArgs.Empty);
            }
        }
        private void RaiseTerminated() {
            if (terminatedEvent != null) {
                terminatedEvent(this, EventArgs.Empty);
            }
        }
        private void RaiseCreating() {
            if (creatingEvent != null) {
                creatingEvent(this, EventArgs.Empty);
            }
        }
        private void RaiseCreated() {
            if (createdEvent != null) {
                createdEvent(this, EventArgs.Empty);
            }
        }
        private void RaiseLaunching() {
            if (launchingEvent != null) {
                launchingEvent(this, EventArgs.Empty);
            }
        }
        private void RaiseLaunched() {
            if (launchedEvent != null) {
                launchedEvent(this, EventArgs.Empty);
            }
        }
        private void RaiseDisposing() {
            if (disposingEvent != null) {
                disposingEvent(this, EventArgs.Empty);

            }
        }
        private void RaiseDisposed() {
            if (disposedEvent != null) {
                disposedEvent(this, EventArgs.Empty);
            }
        }
        private void RaiseInitializing() {
            if (initializingEvent != null) {
                initializingEvent(this, EventArgs.Empty);
            }
        }
        private void RaiseInitialized() {
            if (initializedEvent != null) {
                initializedEvent(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Raises when Framework terminating.
        /// </summary>
        public event EventHandler Terminating {
            // The add and remove accessors only combine with the private delegate fields and take
            // no lock.
            add {
                terminatingEvent += value;
            }
            remove {
                terminatingEvent -= value;
            }
        }
        /// <summary>
        /// Raises when Framework terminated.
        /// </summary>
        public event EventHandler Terminated {
            add {
                terminatedEvent += value;
            }
            remove {
                terminatedEvent -= value;
            }
        }
        /// <summary>
        /// Raises when Framework creating.
        /// </summary>
        public event EventHandler Creating {
            add {
                creatingEvent += value;
            }
            remove {
                creatingEvent -= value;
            }
        }
        /// <summary>
        /// Raises when Framework created.
        /// </summary>
        public event EventHandler Created {
            add {
                createdEvent += value;
            }
            remove {
                createdEvent -= value;
            }
        }
        /// <summary>
        /// Raises when Framework launching.
        /// </summary>
        public event EventHandler Launching {
            add {
                launchingEvent += value;
            }
            remove {
                launchingEvent -= value;
            }
        }
        /// <summary>
        /// Raises when Framework Launched.
        /// </summary>
        public event EventHandler Launched {
            add {
                launchedEvent += value;
            }
            remove {
                launchedEvent -= value;
            }
        }
        /// <summary>
        /// Raises when Framework Initializing.
        /// </summary>
        public event EventHandler Initializing {
            add {
                initializingEvent += value;
            }
            remove {
                initializingEvent -= value;
            }
        }
        /// <summary>
        /// Raises when Framework Initialized.
        /// </summary>
        public event EventHandler Initialized {
            add {
                initializedEvent += value;
            }
            remove {
                initializedEvent -= value;
            }
        }
        /// <summary>
        /// Raises when Framework Disposing.
        /// </summary>
        public event EventHandler Disposing {
            add {
                disposingEvent += value;
            }
            remove {
                disposingEvent -= value;
            }
        }
        /// <summary>
        /// Raises when Framework Disposed.
        /// </summary>
        public event EventHandler Disposed {
            add {
                disposedEvent += value;
            }
            remove {
                disposedEvent -= value;
            }
        }
        #endregion //notification
        #region IDisposable Members

        /// <summary>
        /// this method should call only once when Framework launched
        /// </summary>
        public void Dispose() {
            // Takes the disposing path, so the timer is released, and then suppresses
            // finalisation.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

       protected virtual void Dispose(bool disposing) {
            // Returns early on a repeat call, so Disposing and Disposed each fire once.
            if (_disposed) {
                return;
            }
            RaiseDisposing();
            if (disposing) {
                // The timer is the only resource released, and it is expected to exist from
                // Initialize. If it is null, this call throws before Disposed is raised and
                // _disposed stays false.
                multimediaTimer.Dispose();
            }

            RaiseDisposed();
            _disposed = true;
            isDisposed = true;
        }

        #endregion

        #region selftest

        /// <summary>
        /// if selftest run failure
        /// </summary>
        public bool SelfTestFailed
        {
            get { return selfTestFailed; }
            // Set from inside the assembly; while it is true, RunApplication leaves the timer
            // stopped.
            internal set { selfTestFailed = value; }
        }

        /// <summary>
        /// Self test report absolute path
        /// </summary>
        public string SelfTestReportPath
        {
            get { return selfTestReportPath; }
            // Initialize fills this with the chosen report path, and code in the assembly may
            // replace it.
            internal set { selfTestReportPath = value; }
        }

        #endregion
    }
}
