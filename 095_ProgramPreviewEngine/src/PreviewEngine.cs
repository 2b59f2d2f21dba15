/*
 * Drives a Lua-scripted preview pipeline from C#. The constructor loads PreviewEngine.lua from the
 * PE folder beside the assembly, registers PreviewCore into that Lua state, creates the worker and
 * obtains the native ReadNcCode function. Most members are thin calls to Lua functions of the same
 * name whose single result is cast to bool. The usual flow is Initialization, then ResetPipeLine,
 * LoadFile (ReplaceWorker followed by Lua LoadFile) and Start, which launches a background task
 * running ReadCode. lockObject serialises the public pipeline calls, and exceptions from
 * CodeDispatcher handlers are logged instead of being propagated.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using LuaNet;
using Bravevia.Phoenix.MotionControl.ParseEngine;
using Bravevia.Phoenix.LogService;

namespace ProgramPreviewEngine
{
    /// <summary>
    /// PE管理类
    /// </summary>
    public partial class PreviewEngine : IDisposable
    {
        private const string CONFIGPATH = "PreviewEngine.lua";

        private string name { get; set; }

        public Action<IntPtr> CodeDispatcher;

        private object lockObject = new object();
        /// <summary>
        /// Set true once Lua Start succeeds in Start, and cleared in DisposeTask before it waits
        /// for the task.
        /// </summary>
        bool enable = false;

        Task task;
        private CancellationTokenSource cts;
        /// <summary>
        /// Reset before each task launch; Start then blocks on it until it is signalled.
        /// </summary>
        private ManualResetEvent startWaitEvent = new ManualResetEvent(false);

        /// <summary>
        /// Obtained in GetFunction and always called with lastWorkerAddress.
        /// </summary>
        private ReadUpNcCodeDele readNcCode;

        private IEngineLua lua;
        /// <summary>
        /// Second Lua state, flagged PreviewTask = true; its state handle is handed to
        /// PipelineInitialize.
        /// </summary>
        private CLua peLua;

        /// <summary>
        /// Worker handle returned by CreatePreviewPE; it is set only in the constructor.
        /// </summary>
        private IntPtr lastWorkerAddress;

        public PreviewEngine(string name)
        {
            this.name = name;
            // Example: with the assembly in C:\App the path becomes C:\App\PE, and after the next
            // line "C:/App/PE/", giving "C:/App/PE/PreviewEngine.lua" as the config path.
            var modulePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\PE";
            modulePath = modulePath.Replace("\\", "/") + "/";

            lua = new EngineLua(modulePath + CONFIGPATH, false);
            // Registration happens before GetFunction makes any Lua call on this state.
            PreviewCore.Register(lua.LuaState);
            GetFunction(modulePath);

            peLua = new CLua();
            peLua.SetValue("PreviewTask", true);

        }
        ~PreviewEngine()
        {
            Dispose(false);
        }

        public bool Initialization(string chName)
        {
            lua.CallLuaFunction("SetPipeLineName", new object[] { name }, 0);
            lua.CallLuaFunction("SetChannelName", new object[] { chName }, 0);
            InitializePipeLine();
            return true;
        }

        public bool IsBusy
        {
            // Only the Running status counts, so a task that is still scheduled or has finished
            // reports not busy.
            get { return (task?.Status == TaskStatus.Running); }
        }

        /// <summary>
        /// 判断管线是否空闲
        /// </summary>
        private bool IsPipelineIdle
        {
            get
            {
                var ret = lua.CallLuaFunction("IsPipelineIdle", null, 1);
                // Lua must return a boolean; any other value makes this cast throw.
                return (bool)ret[0];
            }
        }

        /// <summary>
        /// 载入文件并初始化Worker
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="filetype"></param>
        /// <returns></returns>
        public bool LoadFile(string filename, string filetype)
        {
            lock (lockObject)
            {
                // ReplaceWorker's integer result is ignored, so only Lua LoadFile decides the
                // outcome.
                ReplaceWorker(filename, filetype);

                var ret = lua.CallLuaFunction("LoadFile", new object[] { filename }, 1);
                return (bool)ret[0];
            }
        }

        /// <summary>
        /// 载入内存数据并初始化Worker
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public bool LoadMemory(string code)
        {
            lock (lockObject)
            {
                // The length is in bytes of the default system encoding, not in characters; for
                // example "G1" counts 2, and a non-ASCII character may count more.
                int codelen = System.Text.Encoding.Default.GetByteCount(code);
                var ret = lua.CallLuaFunction("LoadMemory", new object[] { code, codelen }, 1);
                return (bool)ret[0];
            }
        }

        /// <summary>
        /// 替换Worker
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public int ReplaceWorker(string fileName, string fileType)
        {
            var ret = lua.CallLuaFunction("ReplaceWorker", new object[] { fileName, fileType }, 1);
            // Lua numbers arrive boxed as double, so they are unboxed as double and then
            // truncated; for example 2.0 becomes 2.
            return (int)(double)ret[0];
        }

        /// <summary>
        /// 启动或运行上行数据处理
        /// </summary>
        /// <returns></returns>
        public bool Start()
        {
            lock (lockObject)
            {
                // Start refuses unless the pipeline is idle, no task is running and SynSetting has
                // synchronised the kernel data.
                if (!IsPipelineIdle)
                    return false;

                if (task != null && task.Status == TaskStatus.Running)
                    return false;

                if (!SynSetting())
                    return false;

                // Start is passed 2 here, whereas PipeLineRun passes 0.
                var ret = lua.CallLuaFunction("Start", new object[] { 2 }, 1);
                if (!(bool)ret[0])
                    return false;

                enable = true;

                startWaitEvent.Reset();
                cts = new CancellationTokenSource();
                // The token only prevents the task from running if it is cancelled before the task
                // begins.
                task = Task.Factory.StartNew(() =>
                {
                    ReadCode();
                },cts.Token);
                // Waits with no timeout while holding lockObject, so Stop, LoadFile and the other
                // locked calls on other threads block until the event is set.
                startWaitEvent.WaitOne();                
                return true;
            }
        }

        /// <summary>
        /// 停止当前载入进程，PreView无法后续载入
        /// </summary>
        public bool Stop()
        {
            lock (lockObject)
            {
                // cts is null until the first Start.
                cts?.Cancel();
                lua.CallLuaFunction("Stop", null, 1);
                // This expression evaluates to true whatever enable holds.
                return !enable || true;
            }
        }

        /// <summary>
        /// 通过LUA函数UnLoad停止代码预读
        /// </summary>
        /// <returns></returns>
        private bool UnLoad()
        {
            var ret = lua.CallLuaFunction("UnLoad", null, 1);
            return (bool)ret[0];
        }

        /// <summary>
        /// PE数据同步方法,从内部数据中心获取计算所需内核数据
        /// </summary>
        private bool SynSetting()
        {
            var ret = lua.CallLuaFunction("SynSetting", null, 1);
            return (bool)ret[0];
        }

        protected void RaiseCodeDispatcher(IntPtr ptr)
        {
            try
            {
                CodeDispatcher?.Invoke(ptr);
            }
            catch (Exception ex)
            {
                // A failing subscriber is logged with its stack trace and not rethrown.
                Log.Error("处理上行缓冲区异常",$"异常信息:{ex.Message}{ex.StackTrace}");
            }
        }

        /// <summary>
        /// 获取一段上行数据
        /// </summary>
        private IntPtr ReadNcCode()
        {
            return readNcCode(lastWorkerAddress);
        }

        /// <summary>
        /// 重置管线
        /// </summary>
        /// <returns></returns>
        private bool Reset()
        {
            var ret = lua.CallLuaFunction("PipelineReset", null, 1);
            return ((bool)ret[0]);
        }

        /// <summary>
        /// 获取预处理的函数指针
        /// </summary>
        /// <param name="curDir">路径</param>
        private void GetFunction(string curDir)
        {
            var ret = lua.CallLuaFunction("CreatePreviewPE", new object[] { curDir }, 1);
            // Unboxing cast, so the Lua result must be an IntPtr.
            lastWorkerAddress = (IntPtr)ret[0];
            var code = "return ProgramPreview.GetProcAddress('ReadNcCode')";
            readNcCode = (ReadUpNcCodeDele)lua.GetDelegate(code, typeof(ReadUpNcCodeDele));
        }

        /// <summary>
        /// 初始化管线
        /// </summary>
        /// <returns></returns>
        public bool InitializePipeLine()
        {
            lock (lockObject)
            {
                // Hands the second Lua state's handle to the pipeline.
                var ret = lua.CallLuaFunction("PipelineInitialize", new object[] { peLua.LuaState }, 1);
                return (bool)ret[0];
            }
        }

        /// <summary>
        /// 中断当前预读进程,ResetPipeLine在Stop之后调用，不需要添加Stop中调用的代码
        /// </summary>
        /// <returns></returns>
        public bool ResetPipeLine()
        {
            lock (lockObject)
            {
                // A busy pipeline is not reset, and the call returns false without stopping
                // anything.
                if (!IsPipelineIdle)
                {
                    return false;
                }
                var ret=lua.CallLuaFunction("PipelineReset", null, 1);
                return (bool)ret[0];
            }
        }

        private bool PipeLineAbort()
        {
            var ret = lua.CallLuaFunction("PipelineAbort", null, 1);
            return (bool)ret[0];
        }

        /// <summary>
        /// 启动预读
        /// </summary>
        /// <returns></returns>
        private bool PipeLineRun()
        {
            var ret = lua.CallLuaFunction("Start", new object[] { 0 }, 1);
            return (bool)ret[0];
        }

        /// <summary>
        /// PE中使用lua函数
        /// </summary>
        /// <param name="block"></param>
        /// <returns></returns>
        public bool DoString(string block)
        {
            var ret= lua.CallLuaFunction("DoString", new object[] { block }, 1);
            return (bool) ret[0];
        }

        #region  Dispose

        private bool disposed = false;

        /// <summary>
        /// 障采用Dispose模式释放资源
        /// </summary>
        public void Dispose()
        {
            //必须为true
            Dispose(true);
            //通知垃圾回收机制不再调用终结器（析构器）
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 采用Dispose模式
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls no-ops.
            if (disposed)
                return;
            // Managed resources are released only when called from Dispose(); the finalizer path
            // just sets the flag.
            if (disposing)
            {
                DisposeTask();
                startWaitEvent?.Dispose();
                try
                {
                    // A failure here is logged so that both Lua states are still disposed.
                    lua?.CallLuaFunction("DeletePreviewPE", null, 1);
                }
                catch (Exception ex)
                {
                    Log.Inner(ex.Source,ex.Message);
                }
                ((IDisposable)lua)?.Dispose();
                peLua?.Dispose();
                
            }

            disposed = true;
        }

        private void DisposeTask()
        {
            if (task == null)
                return;
            try
            {
                enable = false;
                int count = 0;
                // Polls every 5 ms and gives up once count exceeds 20, which is after 21 sleeps or
                // about 105 ms.
                while (task.Status == TaskStatus.Running)
                {
                    //任务没退出，报错队列，避免阻塞，直接释放可能会死
                    System.Threading.Thread.Sleep(5);
                    count++;
                    if (count > 20)
                    {
                        Log.Inner("Track Engine Dispose", "内部错误！上行缓冲区的调度线程被阻塞导致释放失败，请检查代码！");
                        break;
                    }
                }
                // Task.Dispose throws if the task has not completed; the catch below logs that
                // case.
                task.Dispose();
            }
            catch (Exception ex)
            {
                Log.Inner(ex.Source, ex.Message);
            }
            finally
            {
                // Cleared even on failure, so IsBusy then reports false.
                task = null;
            }
        }

        #endregion
    }
}
