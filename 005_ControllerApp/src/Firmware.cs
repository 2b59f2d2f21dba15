/*
 * Keeps one PLC runner per controller behind a shared singleton, so a program can be loaded and
 * started on each controller. Initialization builds one InnerFirmwarePLC per controller. Each
 * runner looks up its controller's "LambdaPLC" app. Assigning Run starts a background task that
 * compiles the source at Path into a ".bin" file, loads the bytes with Interval, then reads the
 * device error code to decide whether State becomes Running. Assigning Stop returns a running PLC
 * to Idle. An interlocked flag stops a second Run from overlapping one still in progress.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Bravevia.MotionControl;
using Bravevia.Phoenix.LogService;
using static Bravevia.Phoenix.Localization.Localizer;

namespace ControllerApp
{
    /// <summary>
    /// FirmwarePLC类，封装了多个控制器的FirmwarePLC功能
    /// </summary>
    public class FirmwarePLC
    {
        private InnerFirmwarePLC[] innerFirmwarePLCs;
        private static FirmwarePLC instance;

        /// <summary>
        /// 初始化方法
        /// </summary>
        /// <param name="controllers">控制器数组</param>
        public void Initialization(Controller[] controllers)
        {
            // The array follows the order of the controllers argument, so indexer position i
            // always refers to controllers[i].
            innerFirmwarePLCs = new InnerFirmwarePLC[controllers.Length];
            for (int i = 0; i < controllers.Length; i++)
            {
                innerFirmwarePLCs[i] = new InnerFirmwarePLC(controllers[i]);
            }
        }

        /// <summary>
        /// 获取FirmwarePLC实例的单例
        /// </summary>
        public static FirmwarePLC Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FirmwarePLC();
                }
                return instance;
            }
        }

        /// <summary>
        /// 获取指定索引的InnerFirmwarePLC实例
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns>InnerFirmwarePLC实例</returns>
        public InnerFirmwarePLC this[int index]
        {
            get
            {
                // Initialization must run first; until then the array is null and any index access
                // throws.
                return innerFirmwarePLCs[index];
            }
        }
    }

    /// <summary>
    /// FirmwarePLC管理，封装了单个控制器的FirmwarePLC功能
    /// </summary>
    public class InnerFirmwarePLC
    {
        private const string FIRMWAREPLCNAME = "LambdaPLC";
        private LambdaPLC lambdaPlc;
        private int isRunning;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="controller">控制器对象</param>
        public InnerFirmwarePLC(Controller controller)
        {
            lambdaPlc = null;
            // A controller without this app yields null. lambdaPlc then stays null, and
            // SendPLCFile reports the controller as unsupported instead of failing later.
            object app = controller.GetApp(FIRMWAREPLCNAME);
            if (app != null)
            {
                lambdaPlc = (LambdaPLC)app;
            }
            // The default time slice of 1000 is what Set receives unless Interval is changed
            // before Run.
            Interval = 1000;
            State = FirmwareState.Idle;
        }

        /// <summary>
        /// FirmwarePLC的时间片
        /// </summary>
        public ushort Interval { get; set; }

        /// <summary>
        /// FirmwarePLC文件路径
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// FirmwarePLC的状态
        /// </summary>
        public FirmwareState State { get; private set; }

        /// <summary>
        /// 停止FirmwarePLC
        /// </summary>
        public bool Stop
        {
            set
            {
                try
                {
                    // The assigned value is ignored, and only a Running PLC is stopped. Running is
                    // only reached after SendPLCFile's null check passes, so lambdaPlc is non-null
                    // here.
                    if (State == FirmwareState.Running)
                    {
                        // If the stop call throws, State is left at Running and the failure is
                        // only logged.
                        lambdaPlc.StopLambdaPLC();
                        State = FirmwareState.Idle;
                    }
                }
                catch (Exception ex)
                {
                    _ = Log.Inner(ex.Message, ex.StackTrace);
                    _ = Log.Warning(string.Format(LS("APP.LambdaPlcStopFailed", "FirmwarePLC停止失败！")));
                }
            }
        }

        /// <summary>
        /// 运行FirmwarePLC
        /// </summary>
        public bool Run
        {
            set
            {
                // This sets the flag to 1 only if it was 0 and returns the previous value, so a
                // result of 1 means another run is still in progress. Any assignment, true or
                // false, starts a run.
                if (Interlocked.CompareExchange(ref isRunning, 1, 0) == 1)
                {
                    _ = Log.Warning(string.Format(LS("APP.IsExecuteFirmwarePLC", "正在执行FirmwarePLC，请勿重复执行！")));
                    return;
                }
                // The setter returns at once, so State changes to Running only after compile, load
                // and the status check finish on a pool thread.
                _ = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        if (!SendPLCFile())
                        {
                            return;
                        }
                        if (Execute())
                        {
                            State = FirmwareState.Running;
                        }
                    }
                    finally
                    {
                        // This clears the flag on every exit path, including early returns and
                        // exceptions, so a later Run is not blocked forever.
                        isRunning = 0;
                    }
                });
            }
        }

        /// <summary>
        /// 发送FirmawrePLC文件
        /// </summary>
        /// <returns>布尔值，表示发送是否成功</returns>
        private bool SendPLCFile()
        {
            if (lambdaPlc == null)
            {
                _ = Log.Warning(LS("APP.NoneFirmwarePLCFunction", "控制器不支持FirmwarePLC！"));
                return false;
            }
            if (!File.Exists(Path))
            {
                _ = Log.Warning(LS("APP.FirmwarePLCFileNotExist", "FirmwarePLC文件不存在！"));
                return false;
            }
            // The compiled output sits beside the source with ".bin" appended. For example,
            // "prog.plc" becomes "prog.plc.bin".
            string outpath = Path + ".bin";
            if (!NativeMethods.PLC_Compile(Marshal.StringToHGlobalAnsi(Path), Marshal.StringToHGlobalAnsi(outpath)))
            {
                _ = Log.Warning(LS("APP.FirmwarePLCFileCompileFial", "FirmwarePLC文件编译失败！"));
                return false;
            }
            try
            {
                // The whole compiled file is read back and sent with the current Interval. An
                // exception here is logged and reported as a load failure.
                lambdaPlc.Set(File.ReadAllBytes(outpath), Interval);
            }
            catch (Exception ex)
            {
                _ = Log.Inner(ex.Message, ex.StackTrace);
                _ = Log.Warning(string.Format(LS("APP.FirmwarePLCFileSetFailed", "FirmwarePLC文件加载失败！")));
                return false;
            }
            return true;
        }

        /// <summary>
        /// 执行FirmwarePLC
        /// </summary>
        /// <returns>布尔值，表示执行是否成功</returns>
        private bool Execute()
        {
            // This gives the device time to process the upload before ErrorCode is read. A
            // still-unzipping status gets one extra 500 ms wait. If it is still UNZIP after that,
            // it falls to the unknown-error case.
            Thread.Sleep(500);
            if (lambdaPlc.ErrorCode == LAMBDA_PLC_ERROR.UNZIP)
            {
                Thread.Sleep(500);
            }
            bool ret = false;
            switch (lambdaPlc.ErrorCode)
            {
                // Only NO_ERROR returns true. Every other code is logged as a warning and leaves
                // State unchanged.
                case LAMBDA_PLC_ERROR.NO_ERROR:
                    _ = Log.Information(LS("APP.FirmwarePLCSucceed", "应用FirmwarePLC成功。"));
                    ret = true;
                    break;
                case LAMBDA_PLC_ERROR.OPEN:
                    _ = Log.Warning(LS("APP.OpenFirmwarePLCFileFail", "FirmwarePLC文件打开失败！"));
                    break;
                case LAMBDA_PLC_ERROR.CRC:
                    _ = Log.Warning(LS("APP.FirmwarePLCFileCRCRrror", "FirmwarePLC文件CRC错误！"));
                    break;
                case LAMBDA_PLC_ERROR.PACKET:
                    _ = Log.Warning(LS("APP.FirmwarePLCPaketFail", "FirmwarePLC打包写失败！"));
                    break;
                case LAMBDA_PLC_ERROR.TIMEOUT:
                    _ = Log.Warning(LS("APP.FirmwarePLCPaketTimeOut", "FirmwarePLC打包操作超时！"));
                    break;
                case LAMBDA_PLC_ERROR.PARM:
                    _ = Log.Warning(LS("APP.FirmwarePLCConfigError", "FirmwarePLC配置错误！"));
                    break;
                case LAMBDA_PLC_ERROR.DATA:
                    _ = Log.Warning(LS("APP.FirmwarePLCDataError", "FirmwarePLC数据错误！"));
                    break;
                default:
                    _ = Log.Warning(LS("APP.FirmwarePLCUnknownError", "FirmwarePLC未知错误！"));
                    break;
            }
            return ret;
        }
    }
}
