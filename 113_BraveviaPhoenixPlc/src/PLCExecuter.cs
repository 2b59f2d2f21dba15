/*
 * Singleton that drives the PLC lifecycle in a fixed order. Initialize collects .plc file paths
 * and loads the IO mapping. Build compiles the files into one assembly, loads its input classes
 * and resource data, and creates one PLCEntity per file. Launch starts the inputs, entities,
 * dispatcher and timers, and Terminate halts them. Each step returns early unless the earlier one
 * set its flag (Initialized, Built, IsRunning). Once the runtime raises Launched, three handlers
 * run the critical, normal and idle scans: each reads its input, scans every entity and writes
 * back, while a perf counter times the phases, and any scan exception terminates the PLC.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Plc.Properties;
using Bravevia.Phoenix.Plc.Tc6ToCSharp;
using N = LuaNet;
using R = System.Resources;

namespace Bravevia.Phoenix.Plc
{
    /// <summary>
    /// PLC执行器
    /// </summary>
    public class PLCExecuter : IDisposable
    {
        #region Constants
        /// <summary>
        /// Settings key whose value is handed to IOMapping.Initialization as the IO file path.
        /// </summary>
        private const string IO_FILE_PATH = "IOFilePath";
        #endregion // Constants
        #region Fields
        /// <summary>
        /// Filled lazily by the PlcDllPath getter when empty.
        /// </summary>
        private string plcDllPath;

        /// <summary>
        /// Created on the first read of Instance.
        /// </summary>
        private static PLCExecuter instance;

        private bool disposed = false;

        // 调试统计
        private uint nextInterruptCount = 0;
        /// <summary>
        /// Count and sum of critical scan times in the current sample window; OnCriticalTimer fills
        /// and resets them together with nextInterruptCount.
        /// </summary>
        private uint costCount = 0;
        private double costSum = 0;
        #endregion // Fields

        #region Properties
        /// <summary>
        /// 是否已初始化
        /// </summary>
        public bool Initialized
        {
            // Set by either Initialize overload, including when no PLC file is found, but not when
            // an exception occurs.
            get; private set;
        }

        /// <summary>
        /// 是否已编译
        /// </summary>
        public bool Built
        {
            get; private set;
        }

        /// <summary>
        /// 是否正在处理
        /// </summary>
        public bool IsRunning
        {
            get; private set;
        }

        /// <summary>
        /// 是否正在调试
        /// </summary>
        public bool IsDebugging
        {
            // Read on every scan tick and passed to each entity, which then calls its Debug
            // methods instead of its Scan methods.
            get; set;
        }

        /// <summary>
        /// PLC内置程序编译后的dll路径
        /// </summary>
        internal string PlcDllPath
        {
            get
            {
                // Example: a process started from app.exe gets app.plc.dll inside
                // PLC.GetPhoenixDACDirectory(); the value is cached after the first call.
                if (string.IsNullOrWhiteSpace(plcDllPath))
                {
                    var p = Process.GetCurrentProcess();
                    // 若plcDllPath为空，则以当前进程名创建plc.dll文件
                    string plcFileName = Path.GetFileNameWithoutExtension(p.MainModule.FileName) + ".plc.dll";
                    plcDllPath = Path.Combine(PLC.GetPhoenixDACDirectory(), plcFileName);
                }
                return plcDllPath;
            }
        }

        /// <summary>
        /// Paths of the PLC files chosen by Initialize; Build creates one PLCEntity per entry, in
        /// this order.
        /// </summary>
        internal List<string> PlcList
        {
            get; private set;
        }

        /// <summary>
        /// PLC实例
        /// </summary>
        internal IList<PLCEntity> PlcEntities
        {
            // Filled by Build and scanned in list order by each timer handler; Dispose disposes
            // every entry and sets it to null.
            get; set;
        }

        /// <summary>
        /// 单线程定时器
        /// </summary>
        internal SingleThreadTimer NormalTimer
        {
            get; set;
        }

        /// <summary>
        /// 实时IO访问类实例
        /// </summary>
        internal IInput RealtimeInput
        {
            get; private set;
        }

        /// <summary>
        /// 关键IO访问类实例
        /// </summary>
        internal IInput CriticalInput
        {
            get; private set;
        }

        /// <summary>
        /// 普通IO访问类实例
        /// </summary>
        internal IInput NormalInput
        {
            get; private set;
        }

        /// <summary>
        /// 空闲IO访问类实例
        /// </summary>
        internal IInput IdleInput
        {
            get; private set;
        }

        /// <summary>
        /// PLC-IO映射信息
        /// </summary>
        public IOMapping IOMapping { get; set; }

        /// <summary>
        /// 主队列分发器
        /// </summary>
        public MajorQueueDispatcher MajorDispatcher { get; set; }

        /// <summary>
        /// PLC通讯服务
        /// </summary>
        public PLCServer PLCServer { get; set; }

        /// <summary>
        /// 实时调试监控
        /// </summary>
        public Monitor Monitor { get; set; }

        /// <summary>
        /// 指示是否不进行文件编译
        /// </summary>
        public bool CompileToSource { get; set; }

        /// <summary>
        /// 编译时是否开启运行时写入模式
        /// </summary>
        /// <example>
        /// 0:不开启运行时写入模式
        /// 1:开启运行时写入模式 
        /// other:开启运行时写入模式，且同时支持控制器端写入模拟量
        /// </example>
        public int WriteMode{ get; set; }

        /// <summary>
        /// 指示是否编译PLC文件
        /// </summary>
        [Obsolete]
        public bool AutoCompile { get; set; } = true;

        /// <summary>
        /// 实时周期统计实例
        /// </summary>
        private bool enableSample = true;

        /// <summary>
        /// 每次采样次数
        /// </summary>
        private uint sampleTimes = 1000;

        /// <summary>
        /// 每次采样间隔中断次数
        /// </summary>
        private uint sampleInterval = 1000;

        /// <summary>
        /// 关键周期最大异常值
        /// </summary>
        private double criticalOverTime = 2.0f;

        /// <summary>
        /// Created together with the executer; LaunchRTPLC adapts and starts it, and TerminateRTPLC
        /// stops it.
        /// </summary>
        internal RTPLCDeviceAdapter RTPLCDeviceAdapter { get; } = new RTPLCDeviceAdapter();

        /// <summary>
        /// The three counters are created in Build only when PLC files exist; each handler calls
        /// Record four times per scan.
        /// </summary>
        internal TimerPerfManager CriticalPerfCounter {private set;get;}

        internal TimerPerfManager NormalPerfCounter { private set; get; }

        internal TimerPerfManager IdlePerfCounter { private set; get; }

        // 实时周期统计实例
        public bool EnableSample
        {
            // Turning this off pauses critical-scan sampling but keeps the partial window's
            // counts.
            get => enableSample;
            set
            {
                enableSample = value;
            }
        }
        /// <summary>
        /// 每次采样次数
        /// </summary>
        public uint SampleTimes
        {
            get => sampleTimes;
            set
            {
                // Zero is the only uint that passes value <= 0, so the check just keeps at least
                // one sample per window.
                if (value <= 0)
                {
                    return;
                }
                if (sampleTimes == value)
                {
                    return;
                }
                sampleTimes = value;
            }
        }
        /// <summary>
        /// 每次采样间隔中断次数
        /// </summary>
        public uint SampleInterval
        {
            get => sampleInterval;
            set
            {
                // Values of 10 or less are ignored, so the gap before sampling always stays above
                // 10 ticks.
                if (value <= 10)
                {
                    return;
                }
                if (sampleInterval == value)
                {
                    return;
                }
                sampleInterval = value;
            }
        }
        /// <summary>
        /// 关键周期最大异常值
        /// </summary>
        public double CriticalOverTime
        {
            get => criticalOverTime;
            set
            {
                // Zero or negative limits are ignored and the previous limit stays.
                if (value <= 0)
                {
                    return;
                }
                criticalOverTime = value;
            }
        }

        /// <summary>
        /// 关键周期耗时
        /// </summary>
        public double CriticalElapsedTime { get; private set; }

        /// <summary>
        /// 一般周期耗时
        /// </summary>
        public double NormalElapsedTime { get; private set; }

        /// <summary>
        /// 空闲周期耗时
        /// </summary>
        public double IdleElapsedTime { get; private set; }

        [Obsolete]
        public double MajorElapsedTime { get; private set; }

        /// <summary>
        /// Gets the Singleton instance.
        /// </summary>
        public static PLCExecuter Instance
        {
            get
            {
                // The executer is created on first use, and the constructor then builds all
                // long-lived helpers.
                if (instance == null)
                    instance = new PLCExecuter();
                return instance;
            }
        }
        #endregion // Properties

        #region Constructors
        /// <summary>
        /// IOMapping is also registered with Framework.G under the name "IOMapping", so it is
        /// reachable from there.
        /// </summary>
        private PLCExecuter()
        {
            IOMapping = new IOMapping();
            MajorDispatcher = new MajorQueueDispatcher("MajorQueueDispatcher");
            PLCServer = new PLCServer("PLCServer");
            PlcEntities = new List<PLCEntity>();
            PlcList = new List<string>();
            NormalTimer = new SingleThreadTimer(20);
            Monitor = new Monitor();
            Framework.G.AddObject(nameof(IOMapping), IOMapping);
        }
        #endregion // Constructors

        #region Plc Actions

        /// <summary>
        /// 初始化PLC
        /// </summary>
        public void Initialize(N.NLua lua, string name)
        {
            // A second call does nothing. An exception leaves Initialized false, so a later call
            // tries again.
            if (Initialized)
            {
                return;
            }
            Trace.WriteLine("Before PLC Initialize");
            try
            {
                PlcList.Clear();
                // 获取lua文件所在的数据表信息
                var tables = lua.GetTableItemsByPath(name);
                if (tables == null || tables.Count == 0)
                {
                    PLC.Error("can not find any plc files!");
                    Initialized = true;
                    return;
                }
                // 获取lua实例的路径
                foreach (var kvp in tables)
                {
                    if (kvp.Value != null)
                    {
                        string value = kvp.Value.ToString();
                        // Only existing files ending in .plc (case-insensitive) are kept; other
                        // values are skipped without a message.
                        if (File.Exists(value) && value.EndsWith(".plc", StringComparison.CurrentCultureIgnoreCase))
                        {
                            PlcList.Add(value);
                        }
                    }
                }

                // The IO mapping is loaded only when at least one PLC file was found, in both
                // overloads.
                this.InitIOMapping();
                Initialized = true;
            }
            catch (Exception e)
            {
                PLC.Error($"{Resources.R_PlcInitializeFailed}, Details:{PLC.GetExceptionMessage(e)}",
                    PLC.GetExceptionStackSource(e));
            }
            Trace.WriteLine("End PLC Initialize");
        }
        /// <summary>
        /// 初始化PLC
        /// </summary>
        /// <param name="list">plc文件列表</param>
        /// <param name="env">plc文件环境变量</param>
        public void Initialize(IEnumerable<string> list, Dictionary<string, string> env)
        {
            if (Initialized)
            {
                return;
            }
            Trace.WriteLine("Before PLC Initialize");
            try
            {
                // Unlike the Lua overload, the paths are taken as given, with no existence or
                // extension check.
                PlcList.Clear();
                PlcList.AddRange(list);

                if (PlcList.Count == 0)
                {
                    PLC.Error("can not find any plc files!");
                    Initialized = true;
                    return;
                }

                this.InitIOMapping();
                Initialized = true;
            }
            catch (Exception e)
            {
                PLC.Error($"{Resources.R_PlcInitializeFailed}, Details:{PLC.GetExceptionMessage(e)}",
                    PLC.GetExceptionStackSource(e));
            }
            Trace.WriteLine("End PLC Initialize");
        }
        /// <summary>
        /// 初始化IO映射信息
        /// </summary>
        private void InitIOMapping()
        {
            // A missing setting is logged and leaves the mapping uninitialized, yet the caller
            // still sets Initialized.
            var ioFilePath = Framework.Runtime.Instance.Setting[IO_FILE_PATH];
            if (ioFilePath == null)
            {
                PLC.Error("IOFilePath is null");
                return;
            }
            IOMapping.Initialization(ioFilePath.ToString());
        }

        /// <summary>
        /// 编译PLC文件
        /// </summary>
        public void Build()
        {
            // Needs Initialized. Any exception is logged and leaves Built false, so Launch will
            // then refuse to start.
            Trace.WriteLine("Before PLC Build");
            try
            {
                if (!Initialized)
                {
                    return;
                }

                // 构建IO映射
                IOMapping.Build();

                // With no files there is nothing to compile. Built is still set, so Launch can
                // start the dispatcher and normal timer on their own.
                if (PlcList.Count == 0)
                {
                    Built = true;
                    return;
                }
                // Compile
                Compiler.Compile(PlcList, PlcDllPath, IOMapping.Mapping, CompileToSource);

                // Loads the assembly at PlcDllPath, the output path given to Compiler.Compile.
                var assembly = Assembly.LoadFrom(PlcDllPath);


                // Each input is looked up as type CSPLC.<property name> and got from its static
                // GetInstance. A missing type throws into the catch; a result that is not an
                // IInput becomes null and is caught by the check below.
                RealtimeInput = GetInput(assembly, nameof(RealtimeInput));
                CriticalInput = GetInput(assembly, nameof(CriticalInput));
                NormalInput = GetInput(assembly, nameof(NormalInput));
                IdleInput = GetInput(assembly, nameof(IdleInput));

                // 获取内置编译的PLC资源数据
                using (Stream ms = assembly.GetManifestResourceStream(Path.GetFileName(Program.ResourceFilePath)))
                {
                    // Without this resource stream, loading RTPLCData is skipped.
                    if (ms != null)
                    {
                        ResourceReader reader = new ResourceReader(ms);
                        string type;
                        byte[] datas;
                        // The first four bytes of the stored data are dropped before
                        // BinaryDeserialize.
                        reader.GetResourceData("RTPLCData", out type, out datas);
                        Program.RTPLCData = PLC.BinaryDeserialize<RTPLCData>(datas.Skip(4).ToArray());
                    }
                }

                // This check runs after the resource read, so RTPLCData may already be replaced
                // even though Built stays false.
                if (RealtimeInput == null || CriticalInput == null || NormalInput == null || IdleInput == null)
                {
                    PLC.Error("PLC Input Create Error!");
                    return;
                }

                // RealtimeInput is created but not initialized or started in this class.
                CriticalInput.Initialization();
                NormalInput.Initialization();
                IdleInput.Initialization();




                // Each counter is tied to one input; its handler records points around read, scan
                // and write.
                CriticalPerfCounter = new TimerPerfManager(CriticalInput);
                NormalPerfCounter = new TimerPerfManager(NormalInput);
                IdlePerfCounter = new TimerPerfManager(IdleInput);

                // 创建PLC实例
                foreach (var plc in PlcList)
                {
                    // The entity's namespace becomes CSPLC_ plus the file name without extension,
                    // e.g. pump.plc gives CSPLC_pump.
                    var ent = new PLCEntity(Path.GetFileNameWithoutExtension(plc));
                    PlcEntities.Add(ent);
                    ent.Initialization(assembly);
                }
                // Reached only when every entity initialized; one failing entity stays in
                // PlcEntities but leaves Built false.
                Built = true;
            }
            catch (Exception e)
            {
                PLC.Error($"{Resources.R_PlcBuildFailed}, Details:{PLC.GetExceptionMessage(e)}",
                    PLC.GetExceptionStackSource(e));
            }
            Trace.WriteLine("End PLC Build");
        }

        /// <summary>
        /// 启动PLC
        /// </summary>
        public void Launch()
        {
            Trace.WriteLine("Before PLC Initiate");

            try
            {
                // Needs a successful Build, and ignores repeated calls while running.
                if (!Built || IsRunning)
                {
                    return;
                }

                PLC.Information(Localizer.LS("Plc.PlcStart", "PLC启动"));

                // Inputs and entities exist only when files were built, so they are started only
                // in that case.
                if (PlcList.Count != 0)
                {
                    CriticalInput.Initiate();
                    NormalInput.Initiate();
                    IdleInput.Initiate();
                    foreach (var item in PlcEntities)
                    {
                        item.Initiate();
                    }
                }
                MajorDispatcher.Initiate();
                NormalTimer.Start();
                // The scan handlers are not attached here; RegisterTimerTicks attaches them only
                // when the runtime raises Launched.
                Framework.Runtime.Instance.Launched += (sender, e) =>
                {
                    RegisterTimerTicks();
                };
                Framework.Runtime.Instance.Terminated += Instance_Terminated;

                // Any non-null value stored under this app-domain key enables the server.
                if (AppDomain.CurrentDomain.GetData("ZuaDebugMode") != null)
                {
                    PLCServer.EN = true;
                }

                // IsRunning is set before LaunchRTPLC, which only logs its failures, so the PLC
                // counts as running even if the RTPLC start fails.
                IsRunning = true;
                LaunchRTPLC();
            }
            catch (Exception e)
            {
                OnPlcExceptionOccured(e);
            }

            Trace.WriteLine("End PLC Initiate");
        }

        internal void LaunchRTPLC()
        {
            // Adapt sets IsAdapted; without an adapted device the RTPLC is neither started nor
            // linked.
            RTPLCDeviceAdapter.Adapt();
            if (RTPLCDeviceAdapter.IsAdapted)
            {
                Trace.WriteLine("Before RTPLC Initiate");
                try
                {
                    var json = Program.RTPLCData.ToString();
                    // An empty RTPLCData text skips both Start and variable linking.
                    if (!string.IsNullOrEmpty(json))
                    {
                        RTPLCDeviceAdapter.Start(json);
                        PLC.Information(Localizer.LS("Plc.RtplcLaunched", "驱动PLC启动成功"));
                        RTPLCDeviceAdapter.LinkToRTPLCVars(Program.RTPLCData.Vars);
                    }
                }
                catch (Exception e)
                {
                    PLC.Warning(string.Format(Localizer.LS("Plc.RtplcLaunchFailed", "驱动PLC启动失败，{0}"), e.ToString()));
                }
                    
                Trace.WriteLine("End RTPLC Initiate");
            }
        }

        /// <summary>
        /// 停止PLC
        /// </summary>
        public void Terminate()
        {
            Trace.WriteLine("Before PLC Halt");

            try
            {
                // The RTPLC device is stopped first, even when the PLC never initialized.
                TerminateRTPLC();
                if (!Initialized)
                {
                    PLC.Error($"{Properties.Resources.R_PlcHaltFailed}, Details:{Properties.Resources.R_PlcFailToInitialize}");
                    return;
                }
                // The handlers are detached first, before the mapping, dispatcher and timer they
                // use are halted.
                UnregisterTimerTicks();
                IOMapping.Halt();
                MajorDispatcher.Halt();
                NormalTimer.Stop();
                IsRunning = false;
                if (PlcEntities != null)
                {
                    foreach (var entity in PlcEntities)
                    {
                        // PLCEntity.Halt uses Plc?.Halt, so entities whose Initialization failed
                        // are passed over without error.
                        entity.Halt();
                    }
                }
                PLC.Information(Localizer.LS("Plc.PlcStop", "PLC停止"));
            }
            catch (Exception e)
            {
                PLC.Error($"{Resources.R_PlcHaltFailed}, Details:{PLC.GetExceptionMessage(e)}",
                    PLC.GetExceptionStackSource(e));
            }

            Trace.WriteLine("End PLC Halt");
        }

        internal void TerminateRTPLC()
        {
            if (RTPLCDeviceAdapter.IsAdapted)
            {
                Trace.WriteLine("Before RTPLC Halt");
                RTPLCDeviceAdapter.Stop();
                Trace.WriteLine("End RTPLC Halt");
            }
        }

        /// <summary>
        /// 更新 RTPLC Vars
        /// </summary>
        public void UpdateRTPLCVars()
        {
            // Calls GetValue on every RTPLC variable and ignores the return values.
            foreach (var v in Program.RTPLCData.Vars)
            {
                v.GetValue();
            }
        }
        // 退出
        private void Instance_Terminated(object sender, EventArgs e)
        {
            // When the runtime terminates, the IO mapping gets one last TickOut.
            IOMapping.TickOut();
        }

        private IInput GetInput(Assembly assembly, string inputClassName)
        {
            return assembly.GetType(string.Format("{0}.{1}", "CSPLC", inputClassName)).GetMethod("GetInstance").Invoke(null, null) as IInput;

        }
        public void OnPlcExceptionOccured(Exception ex)
        {
            // Terminate runs before the warning, so any scan, dispatcher or launch error stops the
            // whole PLC.
            Terminate();
            if (ex == null)
            {
                PLC.Warning("PLC Scan Error!");
            }
            else
            {
                PLC.Warning(string.Format("PLC Scan Error, Details:{0}",
                    PLC.GetExceptionMessage(ex)), PLC.GetExceptionStackSource(ex));
            }
        }
        #endregion // Plc Actions

        #region Dispose 释放
        /// <summary>
        /// 释放实例
        /// </summary>
        public void Dispose()
        {
            Trace.WriteLine("PLC Dispose Start");
            Dispose(true);
            GC.SuppressFinalize(this);
            Trace.WriteLine("PLC Dispose End");
        }

        /// <summary>
        /// Releases the unmanaged resources used by the object and optionally
        /// releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged
        /// resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Each owned member is disposed once and set to null; later calls return at once.
            if (disposed)
            {
                return;
            }
            if (NormalTimer != null)
            {
                NormalTimer.Stop();
                NormalTimer.Dispose();
                NormalTimer = null;
            }
            if (MajorDispatcher != null)
            {
                MajorDispatcher.Dispose();
                MajorDispatcher = null;
            }
            if (PLCServer != null)
            {
                PLCServer.Dispose();
                PLCServer = null;
            }
            if (PlcEntities != null)
            {
                foreach (var item in PlcEntities)
                {
                    item.Dispose();
                }
                PlcEntities.Clear();
                PlcEntities = null;
            }

            disposed = true;
        }
        #endregion // Dispose 释放
        /// <summary>
        /// Set by UnregisterTimerTicks and read by RegisterTimerTicks, both under
        /// registerTimerTicksLocker.
        /// </summary>
        private volatile bool isUnregisteringTimerTicks;
        /// <summary>
        /// Raised by PLC.Runtime.MultimediaTimer. IOMapping.TickIn and TickOut wrap the four Record
        /// points that split the scan into read, scan and write.
        /// </summary>
        private void OnCriticalTimer(object sender, EventArgs e)
        {
            // 如果发生异常则忽略其它语句，不再执行
            try
            {
                IOMapping.TickIn();
                // CriticalElapsedTime is later taken from CurrentScanPerf after the last of these
                // four Record calls.
                CriticalPerfCounter.Record();
                CriticalInput?.Read();
                CriticalPerfCounter.Record();
                foreach (var item in PlcEntities)
                {
                    item.ScanOnCritical(IsDebugging);
                }
                CriticalPerfCounter.Record();
                CriticalInput?.Write();
                CriticalPerfCounter.Record();

                IOMapping.TickOut();

                CriticalElapsedTime = CriticalPerfCounter.CurrentScanPerf.ElapsedTime;
                // 采样
                if (EnableSample)
                {
                    // The post-increment compares the old count. With the defaults (interval 1000,
                    // times 1000), the first sample comes on tick 1002. The window closes at
                    // costCount 1001; if the mean of those 1001 times is above CriticalOverTime
                    // (2.0), a warning with count and mean is logged. All three counters then
                    // reset, so the next window waits another 1001 ticks.
                    if (nextInterruptCount++ > SampleInterval)
                    {
                        costCount++;
                        costSum += CriticalElapsedTime;
                        if (costCount > SampleTimes)
                        {
                            var averageCost = costSum / costCount;
                            if (averageCost > CriticalOverTime)
                            {
                                PLC.Warning(string.Format
                                    (Resources.R_BreakTimeException, costCount, averageCost));
                            }

                            // 重置数据
                            costCount = 0;
                            costSum = 0;
                            nextInterruptCount = 0;
                        }
                    }
                }
                    
            }
            catch (Exception ex)
            {
                OnPlcExceptionOccured(ex);
            }
        }

        /// <summary>
        /// Driven by NormalTimer.Tick: the same read, scan and write pattern as the critical scan,
        /// without IOMapping ticks or sampling.
        /// </summary>
        private void OnNormalTimer(object sender, EventArgs e)
        {
            try
            {
                NormalPerfCounter.Record();
                NormalInput?.Read();
                NormalPerfCounter.Record();
                foreach (var item in PlcEntities)
                {
                    item.ScanOnNormal(IsDebugging);
                }

                NormalPerfCounter.Record();
                NormalInput?.Write();
                NormalPerfCounter.Record();
                NormalElapsedTime = NormalPerfCounter.CurrentScanPerf.ElapsedTime;
            }
            catch (Exception ex)
            {
                OnPlcExceptionOccured(ex);
            }
        }

        /// <summary>
        /// Driven by the major timer's IdleTick, with the same pattern as the normal scan.
        /// </summary>
        private void OnIdleTimer(object sender, EventArgs e)
        {
            try
            {
                IdlePerfCounter.Record();
                IdleInput?.Read();
                IdlePerfCounter.Record();
                foreach (var item in PlcEntities)
                {
                    item.ScanOnIdle(IsDebugging);
                }
                IdlePerfCounter.Record();
                IdleInput?.Write();
                IdlePerfCounter.Record();

                IdleElapsedTime = IdlePerfCounter.CurrentScanPerf.ElapsedTime;
            }
            catch (Exception ex)
            {
                OnPlcExceptionOccured(ex);
            }
        }

        private object registerTimerTicksLocker = new object();
        /// <summary>
        /// Uses the lock shared with UnregisterTimerTicks, so attaching and detaching the three
        /// handlers cannot interleave.
        /// </summary>
        private void RegisterTimerTicks()
        {
            lock (registerTimerTicksLocker)
            {
                // The flag is never cleared, so once UnregisterTimerTicks has run, a later
                // Launched event attaches nothing.
                // With no PLC files the inputs and perf counters were never created, so no scan
                // handler is attached.
                if (isUnregisteringTimerTicks || PlcList.Count == 0)
                {
                    return;
                }
                PLC.Runtime.MultimediaTimer.Elapsed += OnCriticalTimer;
                NormalTimer.Tick += OnNormalTimer;
                PLC.Runtime.Application.MajorTimer.IdleTick += OnIdleTimer;
            }
        }

        private void UnregisterTimerTicks()
        {
            lock (registerTimerTicksLocker)
            {
                // The flag is set inside the lock, so a RegisterTimerTicks call waiting on it
                // returns without attaching anything.
                isUnregisteringTimerTicks = true;
                PLC.Runtime.Application.MajorTimer.IdleTick -= OnIdleTimer;
                PLC.Runtime.MultimediaTimer.Elapsed -= OnCriticalTimer;
                NormalTimer.Tick -= OnNormalTimer;
            }
        }
    }
}
