/*
 * Runs a track-reading engine whose setup and control go through functions in TrackEngine.lua,
 * while nodes are pulled from a native worker. The constructor loads the script, creates the
 * worker and fetches its native ReadNcCode and Clear entry points. Start, holding lockObject,
 * checks idleness, syncs settings, clears the worker, starts the Lua side and launches ReadCode on
 * a background task. ReadCode dispatches step nodes and stops at a last node. Start and Stop block
 * on events that the reader sets, and Dispose ends the reader before releasing the events and the
 * Lua states.
 */
using Bravevia.Phoenix.MotionControl.Core;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Bravevia.Phoenix.NcCore;
using Bravevia.Phoenix.MotionControl.Protocol;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.ParseEngine.Properties;
using System.IO;

namespace Bravevia.Phoenix.MotionControl.ParseEngine
{
    /// <summary>
    /// 轨迹速度预读引擎
    /// </summary>
    public class TrackEngine : IDisposable
    {
        /// <summary>
        /// The native Clear entry point, called with the worker address and returning a one-byte
        /// bool.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public delegate bool ClearUp(IntPtr worker);

        #region Variables
        private const string CONFIGPATH = "TrackEngine.lua";

        /// <summary>
        /// Called from the reader task, not the caller's thread, with a pointer to each node
        /// flagged as a step.
        /// </summary>
        public Action<IntPtr> CodeDispatcher;

        private const int BUFFERSIZE = 1024;

        /// <summary>
        /// Keeps the reader running while true. Start sets it; the reader clears it on a last node
        /// and DisposeTask clears it on shutdown.
        /// </summary>
        private bool enable;

        private Task task;

        private ReadUpNcCodeDele readNcCode;

        private ClearUp clear;

        private IEngineLua lua;

        private CLuaProxy peLua;

        private IEngineLua synDataLua;

        /// <summary>
        /// Worker handle returned by CreateTrackPE and passed to every native ReadNcCode and Clear
        /// call.
        /// </summary>
        private IntPtr lastWorkerAddress;


        private bool disposed = false;

        /// <summary>
        /// Serializes the public load, start, stop and pipeline calls. The reader task never takes
        /// it.
        /// </summary>
        private readonly object lockObject = new object();

        private readonly object lockLua = new object();

        private ManualResetEvent startWaitEvent = new ManualResetEvent(false);

        private ManualResetEvent stopWaitEvent = new ManualResetEvent(false);

        #endregion

        #region Properties

        /// <summary>
        /// 声明的通道名称
        /// </summary>
        private string name { get; set; }

        /// <summary>
        /// The object (channel) the engine works for.
        /// </summary>
        public object Host { get; set; }

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="name"></param>
        public TrackEngine(string name)
        {
            this.name = name;
            // Normalizes the assembly folder to forward slashes with a trailing slash. For
            // example, C:\app\bin becomes C:/app/bin/, and the script is loaded from
            // C:/app/bin/TrackEngine.lua.
            string curDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).Replace('\\', '/') + '/';
            lua = new EngineLua(curDir + CONFIGPATH, false);
            // Needs the script already loaded into lua, because it calls CreateTrackPE and looks
            // up the native entry points through it.
            GetFunction(curDir);
            peLua = new CLuaProxy();
            synDataLua = new EngineLua(true);
        }

        /// <summary>
        /// 析构函数
        /// </summary> 
        ~TrackEngine()
        {
            // Passing false skips all managed cleanup and only marks the instance disposed.
            Dispose(false);
        }

        public bool Initialization(string chName)
        {
            // Pipeline name, then channel name, then pipeline setup. The method returns true
            // whatever the pipeline setup reports.
            this.lua.CallLuaFunction("SetPipeLineName", new object[] { this.name }, 0);
            this.lua.CallLuaFunction("SetChannelName", new object[] { chName }, 0);
            InitializePipeLine();
            return true;
        }

        //need lua call funtion
        //判断PE是否繁忙
        public bool IsBusy
        {
            get
            {
                // Only the Running status counts, so a task that has been created but not yet
                // scheduled reads as not busy.
                return this.task != null && this.task.Status == TaskStatus.Running;
            }
        }
        private bool IsPipelineIdle
        {
            get
            {
                // The script must return a boolean as its first value, or the cast throws.
                object[] obj = this.lua.CallLuaFunction("IsPipelineIdle", null, 1);
                return ((bool)obj[0]);
            }
        }

        public bool LoadFile(string filename, string filetype)
        {
            lock (this.lockObject)
            {
                // Chooses the worker for the file type before the script's LoadFile runs.
                int nextFileType = this.ReplaceWorker(filename, filetype);
                //call lua func
                object[] obj = this.lua.CallLuaFunction("LoadFile", new object[] { filename });
                return ((bool)obj[0]);
            }
        }

        public bool LoadMemory(string code)
        {
            lock (this.lockObject)
            {
                // size is the byte length of code in Encoding.Default, not its character count.
                // For pure ASCII such as "G01 X1", that is 6.
                int size = System.Text.Encoding.Default.GetByteCount(code);
                //call lua func
                object[] obj = this.lua.CallLuaFunction("LoadMemory", new object[] { code, size });
                return ((bool)obj[0]);
            }
        }

        public int ReplaceWorker(string fileName, string fileType)
        {
            // An "eng" file that IsEng55x accepts is handed to the script as "nc".
            if (fileType == "eng" && SafeNativeMethods.IsEng55x(fileName))
            {
                fileType = "nc";
            }
            object[] obj = lua.CallLuaFunction("ReplaceWorker", new object[] { fileName, fileType });
            // Lua numbers arrive boxed as double, so they are unboxed as double first. A direct
            // (int) unbox would throw InvalidCastException.
            return (int)(double)obj[0];
        }

        public bool Start()
        {
            lock (this.lockObject)
            {
                // The checks run in order: pipeline idle, no reader running, then settings synced.
                // Any failure returns false before the worker is cleared.
                if (!this.IsPipelineIdle)
                {
                    return false;
                }
                if (this.task != null && this.task.Status == TaskStatus.Running)
                {
                    return false;
                }
                // Hands the synDataLua state to the script so it can sync settings from it.
                if (!SynSetting())
                {
                    return false;
                }

                // Calls the native Clear on the worker before the script starts parsing.
                Clear();
                //call lua func
                object[] obj = lua.CallLuaFunction("Start", new object[] { (int)WorkerState.ws_parsing });
                if ((bool)obj[0])
                {
                    
                    //1.setting 2.enable 3.reset event 4.task
                    enable = true;
                    this.startWaitEvent.Reset();
                    task = TaskHelper.DefaultFactory.StartNew(() => this.ReadCode());
                    //等待读到第一条指令后，再返回成功
                    Tracing.Info("TrackEngine." + this.name + ".Start startWaitEvent.WaitOne Start");
                    // This waits with no timeout and holds lockObject. Start returns only after
                    // the reader sees a node flagged first or the reader ends.
                    this.startWaitEvent.WaitOne();
                    Tracing.Info("TrackEngine." + this.name + ".Start startWaitEvent.WaitOne End");
                    return true;
                }
                else
                {
                   return false;
                }
            }
        }

        public bool Stop()
        {
            lock (this.lockObject)
            {
                // Reset before calling the script, so a Set left over from an earlier run cannot
                // end this wait.
                this.stopWaitEvent.Reset();
                lua.CallLuaFunction("Stop");
                // With no reader enabled, nothing would set stopWaitEvent, so the wait is skipped.
                if (enable)
                {
                    Tracing.Info("TrackEngine." + this.name + ".Stop stopWaitEvent.WaitOne Start");
                    this.stopWaitEvent.WaitOne();
                    Tracing.Info("TrackEngine." + this.name + ".Stop stopWaitEvent.WaitOne End");
                }
                return true;
            }
        }

        private bool UnLoad()
        {
            object[] obj = lua.CallLuaFunction("UnLoad");
            return (bool)obj[0];
           
        }

        private bool SynSetting()
        {
            object[] obj = lua.CallLuaFunction("SynSetting",new object[]{this.synDataLua.LuaState});
            return ((bool)obj[0]);
        }

        /// <summary>
        /// 事件触发器
        /// </summary>
        /// <param name="ptr">168bit指向地址</param>
        protected void RaiseCodeDispatcher(IntPtr ptr)
        {
            try
            {
                // Copying to a local means an unsubscribe between the null check and the call
                // cannot leave a null delegate to invoke.
                var codeAction = this.CodeDispatcher;
                if (codeAction != null)
                {
                    codeAction(ptr);
                }
            }
            catch (Exception ex)
            {
                // A handler exception is logged and swallowed, so the reader loop keeps running.
                Log.Error(Resources.R_HandleUpBufferAbnormal, Resources.R_AbnormalInfo + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// 读取上行引擎结果
        /// </summary>
        /// <returns></returns>
        private IntPtr ReadNcCode()
        {
            // ReadCode treats a returned IntPtr.Zero as no node available.
            return readNcCode(this.lastWorkerAddress);
        }

        /// <summary>
        /// 清空
        /// </summary>
        /// <returns></returns>
        private bool Clear()
        {
            return clear(this.lastWorkerAddress); ;
        }

        private bool GetFunction(string curDir)
        {
            object[] obj = lua.CallLuaFunction("CreateTrackPE", new object[] { curDir });
            // The script's first return value is unboxed as the IntPtr worker handle.
            lastWorkerAddress = (IntPtr)obj[0];
            string functionName = "return NcCodeIssuer.GetProcAddress('ReadNcCode')";
            // Runs a Lua chunk that returns a native procedure address and wraps it as the
            // requested delegate type.
            readNcCode = (ReadUpNcCodeDele)lua.GetDelegate(functionName, typeof(ReadUpNcCodeDele));

            functionName = "return NcCodeIssuer.GetProcAddress('Clear')";
            clear = (ClearUp)lua.GetDelegate(functionName, typeof(ClearUp));
            return true;
        }

        /// <summary>
        /// 初始化数据管线
        /// </summary>
        public bool InitializePipeLine()
        {
            lock (lockObject)
            {
                // Passes the peLua state to the script's pipeline setup.
                object[] obj = this.lua.CallLuaFunction("PipelineInitialize", new object[] { this.peLua.LuaState });
                return (bool)obj[0];
            }
        }

        /// <summary>
        /// 重置数据管线
        /// </summary>
        public bool ResetPipeLine()
        {
           lock (lockObject)
            {
                // A reset is refused while the pipeline is busy. The refusal is traced and
                // returned as false.
                if (!this.IsPipelineIdle)
                {
                    Tracing.Info("Try to reset pipeline when pe is not idle");
                    return false;
                }
                object[] obj = this.lua.CallLuaFunction("PipelineReset");
                return ((bool)obj[0]);
           }
        }

        private bool PipeLineAbort()
        {
            object[] obj = this.lua.CallLuaFunction("PipelineAbort");
            return ((bool)obj[0]);
        }

        private bool PipeLineRun()
        {
            object[] obj = lua.CallLuaFunction("Start", new object[] { (int)WorkerState.ws_running });
            return (bool)obj[0];
        }

        public bool DoString(String block)
        {
            object[] obj = this.lua.CallLuaFunction("DoString", new object[] { block });
            return ((bool)obj[0]);
        }

        private void ReadCode()
        {
            try
            {
                // Lowest priority keeps the polling reader from competing with the callers'
                // threads.
                Thread.CurrentThread.Priority = ThreadPriority.Lowest;
                IntPtr memoryPtr = IntPtr.Zero;
                do
                {
                    // Each pass waits 10 ms and then drains nodes until ReadNcCode returns zero.
                    // The outer loop repeats only while enable is still true.
                    Thread.Sleep(10);
                    while (enable)
                    {
                        //取数据
                        memoryPtr = ReadNcCode();
                        if (IntPtr.Zero == memoryPtr) break;
                        unsafe
                        {
                            TrackNode* trackNodePtr = (TrackNode*)memoryPtr;
                            // The last flag is checked first. A node flagged last ends both loops
                            // and aborts the pipeline, and it is neither signaled as first nor
                            // dispatched.
                            if ((trackNodePtr->Gtype & GType.last) == GType.last)
                            {
                                this.enable = false;
                                PipeLineAbort();
                                break;
                            }
                            // A node may carry several flags. One flagged first and step both
                            // releases Start and is dispatched.
                            if ((trackNodePtr->Gtype & GType.first) == GType.first)
                            {
                                this.startWaitEvent.Set();
                            }
                            if ((trackNodePtr->Gtype & GType.step) == GType.step)
                            {
                                RaiseCodeDispatcher(memoryPtr);//delegate notify:
                            }
                        }
                    }
                }
                while (enable);
                //复位ptrWorker
                UnLoad();
                stopWaitEvent.Set();
            }
            catch (Exception ex)
            {
                Log.Warning(ex.Message);
            }
            finally
            {
                // A reader that ends without seeing a first node still releases the waiting Start.
                this.startWaitEvent.Set();
            }
        }

        #region public function

        #region Program destroyed

        /// <summary>
        /// 释放资源。
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// 释放资源。
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            // Repeated calls do nothing after the first one.
            if (disposed)
            {
                return;
            }
            if (disposing)
            {
                // The reader sets both events, so it is stopped before they are disposed.
                // Otherwise its Set would hit disposed handles.
                DisposeTask();

                stopWaitEvent?.Dispose();
                startWaitEvent?.Dispose();
                try
                {
                    // A failure in DeleteTrackPE is logged and does not stop the Lua states from
                    // being disposed. The call needs lua, so it comes before lua.Dispose.
                    lua?.CallLuaFunction("DeleteTrackPE");
                }
                catch (Exception ex)
                {
                    Log.Inner(ex.Source, ex.Message);
                }

                lua?.Dispose();
                peLua?.Dispose();
                synDataLua?.Dispose();
            }
            disposed = true;

        }

        private void DisposeTask()
        {
            if (task == null)
            {
                return;
            }
            try
            {
                // Clearing enable ends the reader loop. The wait is at most 21 polls of 5 ms
                // (about 105 ms). After that it logs and waits for the reader to finish before
                // Dispose; the catch logs any failure, and task is always nulled.
                this.enable = false;
                int loop = 0;
                while (task.Status == TaskStatus.Running)
                {
                    Thread.Sleep(5);
                    loop++;
                    if (loop > 20)
                    {
                        Log.Inner("Track Engine Dispose", Resources.R_BufferFreedFailed);
                        break;
                    }
                }
                // Wait also rethrows a faulted task's exception as an AggregateException, which
                // the catch below logs.
                task.Wait();
                task.Dispose();
            }
            catch (Exception ex)
            {
                Log.Inner(ex.Source, ex.Message);
            }
            finally
            {
                task = null;
            }
        }


        #endregion

        #endregion
    }
}
