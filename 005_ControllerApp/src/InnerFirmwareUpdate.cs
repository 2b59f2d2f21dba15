/*
 * Wraps one controller's firmware-update app. A caller sets HexexPath and UpdateType, then starts
 * the update with DoUpdate (on a task, also reached through the Update setter) or with SynDoUpdate
 * (on the calling thread). Both paths first validate the file with CheckFirmwareFile, which parses
 * the controller type and version from the file name through ParseVersionByName and checks them
 * against the owning controller. They then raise Starting, push the file bytes to the updater and
 * poll its step until it is IDLE. Finally they map the driver error with ConvertToErrorCode and
 * raise Finished with the success flag.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Bravevia.MotionControl;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;

namespace ControllerApp
{
    /// <summary>
    /// 小写FirmwareUpdate类型，为标准型的内部统一接口
    /// </summary>
    public class InnerFirmwareUpdate
    {
        /// <summary>
        /// 对应FirmwareUpdate的key
        /// </summary>
        private const string updateAppName = "FirmWareupdate";
        /// <summary>
        /// Null when the controller returned no app for the key; State, Sechdule and ErrorCode then
        /// fall back to fixed values instead of reading it.
        /// </summary>
        private FirmWareUpdate updater;

        /// <summary>
        /// 是否允许更新
        /// </summary>
        public ManualResetEvent UpdateWaitEvent;

        private Controller ownerCtrl;
        private string hexexPath;
        /// <summary>
        /// Backing value for ErrorCode, written by CheckFirmwareFile and after each update attempt.
        /// </summary>
        private SendFrameError errorCode;

        /// <summary>
        /// 升级类型
        /// </summary>
        public FirmwareUpdateType UpdateType { get; set; }

        /// <summary>
        /// 开始升级
        /// </summary>
        public event EventHandler Starting;

        /// <summary>
        /// 升级结束
        /// </summary>
        public event EventHandler<bool> Finished;

        /// <summary>
        /// 内部匹配使用的目标版本，方便判断是否升级成功
        /// </summary>
        internal string TargetVersion = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ctrl"></param>
        public InnerFirmwareUpdate(Controller ctrl)
        {
            ownerCtrl = ctrl;
            object app = ctrl.GetApp(updateAppName);
            if (app != null)
            {
                updater = (FirmWareUpdate)app;
            }
            else
            {
                /* 可能控制器的版本不支持在线升级 */
                updater = null;
            }

            // Created signaled, so waiters are not blocked until DoUpdate resets it; DoUpdate sets
            // it again on both its success and failure paths.
            UpdateWaitEvent = new ManualResetEvent(true);
        }

        /// <summary>
        /// 各个内部控制器调度需要实际控制器
        /// </summary>
        public Controller OwnerCtrl => ownerCtrl;

        /// <summary>
        /// 获取或设置Hex文件路径
        /// </summary>
        public string HexexPath
        {
            get { return hexexPath; }
            set { hexexPath = value; }
        }

        /// <summary>
        /// 获取升级进度信息
        /// </summary>
        public int? Sechdule
        {
            get
            {
                if (updater == null) { return null; }
                return updater.Schedule;
            }
        }

        /// <summary>
        /// 启动升级
        /// </summary>
        public bool Update
        {
            set
            {
                // Assigning false is ignored; true starts the asynchronous DoUpdate, so the setter
                // returns before the update finishes.
                if (!value) { return; }
                DoUpdate();
            }
        }

        /// <summary>
        /// 获取升级状态机状态
        /// </summary>
        public StepState State
        {
            get
            {
                if (updater == null) { return StepState.IDLE; }
                // The updater's raw step value is cast to StepState, so the two enumerations are
                // read as sharing numbering.
                return (StepState)updater.Step;
            }
        }

        /// <summary>
        /// 获取执行错误代码
        /// </summary>
        public SendFrameError ErrorCode
        {
            get
            {
                // Without an updater the stored code is ignored and Invalid is reported, whatever
                // CheckFirmwareFile last wrote.
                if (updater == null) { return SendFrameError.Invalid; }
                return errorCode;
            }
            protected set { errorCode = value; }
        }

        /// <summary>
        /// 同步执行升级过程
        /// </summary>
        public void SynDoUpdate()
        {
            // A failed check returns without raising Starting or Finished; the reason is left in
            // ErrorCode.
            if (!CheckFirmwareFile(hexexPath)) { return; }

            try
            {
                Starting?.Invoke(this, null);
                byte[] data = File.ReadAllBytes(HexexPath);
                // If the controller has no updater this call throws, and the catch below turns
                // that into ErrorCode Invalid; a failure reading the file lands in the same catch.
                updater.Set(data);
            }
            catch (Exception ex)
            {
                ErrorCode = updater == null ? SendFrameError.Invalid : ConvertToErrorCode(updater.ErrorCode);
                Log.Inner(ex.Message, ex.StackTrace);
                Log.Warning(string.Format(Localizer.LS("APP.FirmwareSynUpdate", "FirmwareUpdate更新失败")), null);

                Finished?.Invoke(this, false);
                return;
            }

            // Polls the updater's step every 20 ms; the wait has no timeout and ends only when
            // State reads IDLE, blocking the calling thread for the whole update.
            while (State != StepState.IDLE)
            {
                /* 等待执行更新 */
                Thread.Sleep(20);
            }
            ErrorCode = ConvertToErrorCode(updater.ErrorCode);
            // Success is reported only when the converted driver code is NoError.
            Finished?.Invoke(this, this.ErrorCode == SendFrameError.NoError);
        }

        /// <summary>
        /// 异步执行升级过程
        /// </summary>
        public void DoUpdate()
        {
            // The returned task is discarded, so callers learn the outcome through Finished,
            // ErrorCode and UpdateWaitEvent.
            Task.Factory.StartNew(() =>
            {
                // When the file check fails here UpdateWaitEvent is never reset, so it stays
                // signaled and Finished is not raised.
                if (!CheckFirmwareFile(hexexPath)) { return; }

                try
                {
                    Starting?.Invoke(this, null);
                    // Reset before touching the updater, so anyone waiting on UpdateWaitEvent
                    // blocks until one of the two Set calls below.
                    UpdateWaitEvent.Reset();
                    // The step is set to Copy before the data is handed over; with no updater this
                    // line throws into the catch, which reports Invalid.
                    updater.Step = FirmWareUpdate.UpdateStep.Copy;
                    byte[] data = File.ReadAllBytes(HexexPath);
                    updater.Set(data);
                }
                catch (Exception ex)
                {
                    ErrorCode = updater == null ? SendFrameError.Invalid : ConvertToErrorCode(updater.ErrorCode);
                    Log.Inner(ex.Message, ex.StackTrace);
                    Log.Warning(string.Format(Localizer.LS("APP.FirmwareSynUpdate", "FirmwareUpdate更新失败")), null);

                    // Released on the failure path too, so waiters are not left blocked.
                    UpdateWaitEvent.Set();
                    Finished?.Invoke(this, false);
                    return;
                }

                // Same 20 ms polling as SynDoUpdate, but on the task thread.
                while (State != StepState.IDLE)
                {
                    /* 等待执行更新 */
                    Thread.Sleep(20);
                }
                ErrorCode = ConvertToErrorCode(updater.ErrorCode);
                UpdateWaitEvent.Set();
                Finished?.Invoke(this, this.ErrorCode == SendFrameError.NoError);
            });
        }

        /// <summary>
        /// 校验升级文件有效性
        /// </summary>
        /// <param name="filePath">FirmwareUpdate内部机制需确保是硬盘有效路径</param>
        /// <returns>hexex文件是否通过校验</returns>
        public bool CheckFirmwareFile(string filePath)
        {
            /* 升级文件应明确存在 */
            if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
            {
                // Covers null, blank and non-existent paths.
                ErrorCode = SendFrameError.Invalid;
                return false;
            }

            // Only the file name, not the directory, is parsed for type and version.
            FileInfo fileInfoObj = new FileInfo(filePath);
            /* 升级文件名为27EX-FPGA-R2.2.1.hexex(括号内是变量，正则里面的括号是匹配组), 或27EXA-FPGA-R2.2.1.hexex(AXIS-B转换板)，或EX37A-FPGA-R2.2.1.hexex(EX37系列) */
            FirmwareUpdateInfo updateInfo = ParseVersionByName(fileInfoObj.Name);
            /* 如果没有解析出版本则说明文件名无效 */
            if (updateInfo == null)
            {
                // Either the name did not match the pattern or a version part is not a number from
                // 0 to 255.
                ErrorCode = SendFrameError.FirmwareFileNameInvalid;
                return false;
            }
            /* 如果升级类型和控制器不匹配 */
            if (updateInfo.ControllerType != OwnerCtrl.TypeName)
            {
                // The type prefix comes from the upper-cased name and is compared exactly with
                // TypeName, so a file starting with 'EX33-' only matches a controller whose
                // TypeName is 'EX33'.
                errorCode = SendFrameError.ControllerTypeNotMatch;
                return false;
            }
            /* 校验待升级文件主版本和当前控制器版本是否匹配兼容 */
            if (UpdateType == FirmwareUpdateType.Automatic)
            {
                /* 特殊处理第三代控制器的EX33和EX37，主版本号也需兼容 */
                if (OwnerCtrl.TypeName == "EX33")
                {
                    // EX33 treats main versions 1 and 3 as interchangeable: a controller at 1
                    // takes a file at '3' and the reverse. A controller at 2 skips this branch and
                    // falls to the exact check below.
                    if ((OwnerCtrl.FirmwareVersion == 1 || OwnerCtrl.FirmwareVersion == 3)
                        && (updateInfo.MainVersion == "1" || updateInfo.MainVersion == "3"))
                    {
                        ErrorCode = SendFrameError.NoError;
                        return true;
                    }
                }
                else if (OwnerCtrl.TypeName == "EX37")
                {
                    // EX37 does the same for 1 and 2; for example, a controller at 2 with a file
                    // at '1' passes.
                    if ((OwnerCtrl.FirmwareVersion == 1 || OwnerCtrl.FirmwareVersion == 2)
                        && (updateInfo.MainVersion == "1" || updateInfo.MainVersion == "2"))
                    {
                        ErrorCode = SendFrameError.NoError;
                        return true;
                    }
                }

                // Every other case needs the main version to equal the controller's
                // FirmwareVersion as text: '4' against 4 passes, while '5' against 4 gives
                // MajorVersionIncompatible.
                if (updateInfo.MainVersion != OwnerCtrl.FirmwareVersion.ToString())
                {
                    ErrorCode = SendFrameError.MajorVersionIncompatible;
                    return false;
                }
            }
            else if (UpdateType == FirmwareUpdateType.Manual) // 手动更新硬件版本号和它一样
            {
                // Manual mode only guards version 8, in both directions: a controller at 8 needs a
                // file at '8', and a file at '8' needs a controller at 8. Any other pair, such as
                // 3 and 5, passes.
                if ((OwnerCtrl.FirmwareVersion == 8 && updateInfo.MainVersion != "8") ||
                    (OwnerCtrl.FirmwareVersion != 8 && updateInfo.MainVersion == "8"))
                {
                    ErrorCode = SendFrameError.MajorVersionIncompatible;
                    return false;
                }
            }
            else
            {
                // Any other UpdateType throws instead of returning false; this happens outside the
                // try blocks of SynDoUpdate and DoUpdate, so it is not turned into an ErrorCode.
                throw new Exception("无效的UpdateType");
            }

            ErrorCode = SendFrameError.NoError;
            return true;
        }

        /// <summary>
        /// 解析Hexex的文件名获得版本号
        /// </summary>
        /// <param name="fileName">hexex文件名</param>
        /// <returns>版本信息对象</returns>
        protected FirmwareUpdateInfo ParseVersionByName(string fileName)
        {
            /* 升级文件名为27EX-FPGA-R2.2.1.hexex(括号内是变量，正则里面的括号是匹配组), 或27EXA-FPGA-R2.2.1.hexex(AXIS-B转换板)，或EX37A-FPGA-R2.2.1.hexex(EX37系列) */
            string searchStr = @"(\S+)-FPGA-R([0-9]+)\.([0-9]+)\.([0-9]+)\.HEXEX"; /* 固件更新文件名称规则[根据文件名称规则确认其例化内容] */
            // The name is upper-cased before matching, so the extension is accepted in any case,
            // and the pattern is unanchored; for example, 'ex33-fpga-r3.1.7.hexex' gives the
            // groups EX33, 3, 1 and 7.
            Match m = Regex.Match(fileName.ToUpper(), searchStr);
            if (!m.Success) { return null; }

            /* 升级文件名的三个版本是数值 */
            for (int i = 0; i < 3; i++)
            {
                byte value;
                // Each of the three numeric groups must fit in a byte, so a part such as 300
                // rejects the name.
                if (!byte.TryParse(m.Groups[i + 2].Value, out value))
                {
                    return null;
                }
            }

            // Groups map to constructor arguments out of order: group 3 is the minor version,
            // group 4 the build, group 2 the main version and group 1 the controller type. The
            // file name is kept in its original case.
            return new FirmwareUpdateInfo(m.Groups[3].Value, m.Groups[4].Value, fileName, m.Groups[2].Value, m.Groups[1].Value);
        }

        /// <summary>
        /// 类型转换，将驱动更新返回结果转换成枚举结果
        /// </summary>
        /// <param name="driverErrorCode"></param>
        /// <returns></returns>
        protected SendFrameError ConvertToErrorCode(FirmWareUpdate.SEND_FRAME_ERROR driverErrorCode)
        {
            // Driver values from 0 up to, but not including, GetVersionFailed are cast across by
            // number; negative values and anything at or beyond GetVersionFailed become
            // UnknowError.
            if ((int)driverErrorCode >= 0 && (int)driverErrorCode < (int)SendFrameError.GetVersionFailed)
            {
                return (SendFrameError)driverErrorCode;
            }

            return SendFrameError.UnknowError;
        }
    }

    /// <summary>
    /// FW版本A.B.C, 其中A是主版本号，B是次版本号，C是编译序列号
    /// </summary>
    public class FirmwareUpdateInfo
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="minorVersion">次版本号B</param>
        /// <param name="buildNo">编译序列C</param>
        /// <param name="file">文件名Hexex可选</param>
        /// <param name="mainVersion">主版本号A可选</param>
        /// <param name="controllerType">控制器类型可选</param>
        public FirmwareUpdateInfo(string minorVersion, string buildNo, string file, string mainVersion = null, string controllerType = null)
        {
            // Optional arguments left out stay null, so MainVersion and ControllerType can be null
            // on instances built without them.
            ControllerType = controllerType;
            MainVersion = mainVersion;
            MinorVersion = minorVersion;
            BuildNo = buildNo;
            File = file;
        }

        /// <summary>
        /// 控制器类型 同Controller.TypeName
        /// </summary>
        public string ControllerType { get; set; }

        /// <summary>
        /// 主版本号
        /// </summary>
        public string MainVersion { get; set; }

        /// <summary>
        /// 次版本号
        /// </summary>
        public string MinorVersion { get; set; }

        /// <summary>
        /// 编译版本号
        /// </summary>
        public string BuildNo { get; set; }

        /// <summary>
        /// 文件名
        /// </summary>
        public string File { get; set; }
    }
}
