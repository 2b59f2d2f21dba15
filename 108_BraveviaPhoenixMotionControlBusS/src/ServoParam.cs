using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Bravevia.Phoenix.MotionControl.Core;
using System.Threading.Tasks;
using Bravevia.Phoenix.Framework;
using System.Threading;
using System.Diagnostics;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.MotionControl.BusServo
{
    /// <summary>
    /// Belongs to one ServoServices owner and reaches the drive only through the native parameter
    /// object taken from that owner's service native in the constructor.
    /// </summary>
    public class ServoParam
    {
        /// <summary>
        /// Owning service: supplies the communication state (Comm), the axis name used in log
        /// messages, the manager's connected flag and the manager events raised around backup
        /// operations.
        /// </summary>
        private readonly ServoServices ownerService;
        /// <summary>
        /// Managed view of the native parameter controller; every read, write, import, export and
        /// reset goes through it.
        /// </summary>
        private readonly ServoParamNative paramNative;
        /// <summary>
        /// Parameters whose value still has to be read back from the drive. GenernalParam, the
        /// indexer setter, SetParamValue, Elapsed and Refrash fill it. The timer tick and the
        /// native hook empty it. Guarded by updateLocker.
        /// </summary>
        private readonly List<ServoParamInfo> updateList;
        /// <summary>
        /// Kept in a field so the delegate handed to the native side through SetHook stays
        /// referenced for the life of this object and cannot be collected while native code may
        /// still call it.
        /// </summary>
        private GetValueHook getvalueHook;
        /// <summary>
        /// Guards updateList, and the canUpdate check made at the start of each timer tick.
        /// </summary>
        private readonly object updateLocker = new object();
        /// <summary>
        /// Guards Params during lookup, rebuild and hook matching.
        /// </summary>
        private readonly object paramCollectionLocker = new object();
        /// <summary>
        /// Bounds used by CheckYaskawaParam; they start at 0 and are set only through the
        /// write-only CurMax and CurMin properties.
        /// </summary>
        private int curMax;
        private int curMin;
        /// <summary>
        /// Progress written by the background polling loops of the path-based import and export;
        /// exposed read-only through Rate.
        /// </summary>
        private int rate;
        /// <summary>
        /// Last value accepted by the Update setter, used to ignore repeated sets with the same
        /// value.
        /// </summary>
        private bool update = false;
        /// <summary>
        /// Contents of the most recently loaded import file.
        /// </summary>
        private ParamItemCollection importList;
        /// <summary>
        /// True while MajorTimer_Tick is subscribed; stops AttachTimer from subscribing twice.
        /// </summary>
        private bool attached;
        /// <summary>
        /// Returned by the indexer getter while disconnected: the last value read while connected,
        /// or "--" before any read.
        /// </summary>
        private string paramValue = "--";
        /// <summary>
        /// Result code of the last CheckYaskawaParam call: "0" passed, "1" out of limits, "2" not
        /// parseable.
        /// </summary>
        private string checkYaskawaLimit = "0";

        /// <summary>
        /// Set to RUNNING when a path-based import or export, or an accepted factory reset, starts.
        /// Each poll in the background loop then overwrites it, so IsBusy stays true until the
        /// native side reports a final state.
        /// </summary>
        public ServoParamBackupState Result { get; private set; } = ServoParamBackupState.SERVOPARAM_BACKUP_SUCCEED;
        /// <summary>
        /// Lets MajorTimer_Tick read values. DetachTimer clears it, and so does the tick itself
        /// after a read timeout; AttachTimer and Refrash set it again.
        /// </summary>
        private bool canUpdate = true;

        /// <summary>
        /// Params stays empty until Comm_InitSucceed runs GenernalParam, so ID lookups before the
        /// first successful init return null.
        /// </summary>
        public ServoParam(ServoServices owner)
        {
            Params = new List<ServoParamInfo>();
            updateList = new List<ServoParamInfo>();
            this.ownerService = owner;
            paramNative = new ServoParamNative(ownerService.ServiceNative.GetParam());
            ownerService.Comm.InitSucceed += Comm_InitSucceed;
        }

        /// <summary>
        /// Mirror of the native parameter list, replaced wholesale by GenernalParam; reads inside
        /// this class take paramCollectionLocker.
        /// </summary>
        public List<ServoParamInfo> Params { get; }

        /// <summary>
        /// 获取或设置当前实例上对应的参数的值
        /// </summary>
        /// <param name="id">参数ID</param>
        /// <returns>参数值</returns>
        public string this[int id]
        {
            // While the manager is disconnected, the cached paramValue is returned without a
            // lookup, so the UI keeps the last value. When connected, an unknown ID yields "--",
            // and the result is cached for the next disconnected read.
            get
            {
                if (!ownerService.OwnerManager.connected)
                    return paramValue;

                ServoParamInfo param = GetParamInfoByID(id);
                paramValue = param == null ? "--" : param.ValueStr;
                return paramValue;
            }
            // Ignored while disconnected or for an unknown ID. STRING values are stored as given,
            // and UINT values are parsed as hex: "1F" stores 31, while a non-hex string throws
            // FormatException from int.Parse. Other value types leave ValEx unchanged. In every
            // accepted case the parameter is queued so the timer reads its value back.
            set
            {
                if (!ownerService.OwnerManager.connected)
                    return;

                ServoParamInfo param = GetParamInfoByID(id);
                if (param == null)
                    return;

                if (param.ValueType == ParamValueType.STRING)
                    param.ValEx = value;
                else if (param.ValueType == ParamValueType.UINT)
                    param.ValEx = int.Parse(value, System.Globalization.NumberStyles.HexNumber);

                lock (updateLocker)
                {
                    updateList.Add(param);
                }
            }
        }

        /// <summary>
        /// 参数值发生改变的事件。
        /// 获取参数值后，或者读写参数时触发
        /// </summary>
        public event EventHandler ParamValueChanged;

        /// <summary>
        /// Runs when the communication layer reports a successful init. Only CommMII mode loads
        /// parameters; any other mode, or a null native object, leaves Params as it was. A library
        /// load error is logged with the line number and message from the native side, but the list
        /// is still rebuilt from whatever the native side returns.
        /// </summary>
        public void Comm_InitSucceed(object sender, EventArgs e)
        {
            if (paramNative == null) return;

            if (ownerService.Comm.CommMode == CommMode.CommMII)
            {
                ServoParamLibraryLoadResult state = paramNative.GetOpenFileState();
                if (state != ServoParamLibraryLoadResult.SERVOPARAM_LIBRARY_LOAD_RESULT_OK)
                {
                    int errorLine = 0;
                    string str = paramNative.GetErrorLine(ref errorLine);
                    LogService.Log.Error(String.Format(Localizer.LS("BusServo.Log_ServoParamErrorLine", "{0}驱动器参数文件错误,行号：{1} 错误信息：{2}"), ownerService.Comm.GetServoModel(), errorLine, str));
                }

                // isAll true takes every native parameter regardless of Visibility and queues each
                // one for reading. The hook is installed after the list exists, so
                // NotifyValueChanged can match the incoming pointers against it.
                GenernalParam(true);
                getvalueHook = new GetValueHook(NotifyValueChanged);
                paramNative.SetHook(getvalueHook, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Marks the native cached values invalid; callers requeue parameters afterwards so fresh
        /// values are read.
        /// </summary>
        public void ClearParamValue()
        {
            paramNative.InvalidParamValues();
        }

        /// <summary>
        /// Linear scan under paramCollectionLocker. Returns the first entry with a matching ID, or
        /// null when none matches, including before the list has been built.
        /// </summary>
        public ServoParamInfo GetParamInfoByID(int idIndex)
        {
            lock (paramCollectionLocker)
            {
                foreach (ServoParamInfo param in Params)
                {
                    if (param.ID == idIndex)
                    {
                        return param;
                    }
                }
            }
            return null;
        }

        #region 接口
        /// <summary>
        /// The pointer-based read overloads pass straight through to the native object with refresh
        /// unchanged and do not touch updateList.
        /// </summary>
        public unsafe bool GetParamValue(ParamInfo* param, ref int value, bool refresh)
        {
            return paramNative.GetParamValue(param, ref value, refresh);
        }

        public unsafe bool GetParamValue(ParamInfo* param, IntPtr value, bool refresh)
        {
            return paramNative.GetParamValue(param, value, refresh);
        }

        /// <summary>
        /// Looks up the wrapper by the pointer's nID, writes through the native object, then queues
        /// the wrapper once so its value is read back. The native result is returned whether or not
        /// the wrapper was already queued.
        /// </summary>
        public unsafe bool SetParamValue(ParamInfo* param, int value)
        {
            var servoparam = GetParamInfoByID(param->nID);
            var b = paramNative.SetParamValue(param, value);
            lock (updateLocker)
            {
                if (updateList.Contains(servoparam)) return b;
                updateList.Add(servoparam);
            }

            return b;
        }

        /// <summary>
        /// Same flow as the int overload, for a value passed by pointer.
        /// </summary>
        public unsafe bool SetParamValue(ParamInfo* param, IntPtr value)
        {
            var servoparam = GetParamInfoByID(param->nID);
            var b = paramNative.SetParamValue(param, value);
            lock (updateLocker)
            {
                if (updateList.Contains(servoparam)) return b;
                updateList.Add(servoparam);
            }

            return b;
        }

        /// <summary>
        /// The by-ID variants only forward to the native object; a write made here is not queued in
        /// updateList for read-back.
        /// </summary>
        public bool GetParamValueById(int id, ref int value, bool refresh = true)
        {
            return paramNative.GetParamValueById(id, ref value, refresh);
        }

        public bool SetParamValueById(int id, int value)
        {
            return paramNative.SetParamValueById(id, value);
        }

        /// <summary>
        /// Rebuilds Params by walking the native iterator from GetFirstParam through GetNextParam
        /// until it yields null. With isAll false, only entries whose Visibility is true are kept,
        /// and each kept entry is also queued for reading. The two locks are taken per item, so
        /// another thread can see a partly built list while this runs.
        /// </summary>
        public unsafe void GenernalParam(bool isAll)
        {
            lock (paramCollectionLocker)
            {
                Params.Clear();
            }

            ParamInfo* firstParam = paramNative.GetFirstParam();
            while (firstParam != null)
            {
                ServoParamInfo info = new ServoParamInfo(firstParam, this);

                bool visible = isAll || info.Visibility;

                if (visible)
                {
                    lock (paramCollectionLocker)
                    {
                        Params.Add(info);
                    }

                    lock (updateLocker)
                    {
                        updateList.Add(info);
                    }
                }
                firstParam = paramNative.GetNextParam();
            }
        }

        /// <summary>
        /// With a null buffer, a poll reports only progress and the exported count. A second call
        /// with a buffer of count entries, and optionally an array for IDs, copies the exported
        /// values out, as ExportAxisParam does.
        /// </summary>
        public unsafe ServoParamBackupState GetExportState(ref int rate, ParamIdValue* paramIdValues, ref int exportCount)
        {
            return paramNative.GetExportState(ref rate, paramIdValues, ref exportCount);
        }

        public unsafe ServoParamBackupState GetExportState(ref int rate, ParamIdValue* paramIdValues, ref int exportCount, int* invalidParams, int invalidCount)
        {
            return paramNative.GetExportState(ref rate, paramIdValues, ref exportCount, invalidParams, invalidCount);
        }

        /// <summary>
        /// The overload with invalidParams fills that array with parameter IDs, which
        /// ImportAxisParam logs as the ones not detected.
        /// </summary>
        public ServoParamBackupState GetImportState(ref int rate, ref int importCount)
        {
            return paramNative.GetImportState(ref rate, ref importCount);
        }

        public unsafe ServoParamBackupState GetImportState(ref int rate, ref int importCount, int* invalidParams, int invalidCount)
        {
            return paramNative.GetImportState(ref rate, ref importCount, invalidParams, invalidCount);
        }
        /// <summary>
        /// Polled every 100 ms by the background loop in ToFactoryReset.
        /// </summary>
        public ServoParamBackupState GetFactoryResetState(ref int rate)
        {
            return paramNative.GetFactoryResetState(ref rate);
        }
        #endregion 接口

        /// <summary>
        /// Does nothing unless the slave is reported lost. In that case, cached values are
        /// invalidated and every parameter is queued again, so values are re-read once the drive
        /// answers.
        /// </summary>
        public void Elapsed()
        {
            if (!ownerService.Comm.IsSlaveLost())
                return;
            ClearParamValue();
            lock (updateLocker)
            {
                updateList.Clear();
                updateList.AddRange(Params);
            }
        }

        /// <summary>
        /// Raises on the caller's thread with null event args; the timer tick and the native hook
        /// call it while holding updateLocker.
        /// </summary>
        internal void RaiseParamValueChanged()
        {
            ParamValueChanged?.Invoke(this, null);
        }

        /// <summary>
        /// Delayed variant: raises ParamValueChanged after one second on a thread-pool task without
        /// blocking the caller.
        /// </summary>
        private void OnParamValueChanged()
        {
            Task.Factory.StartNew(() =>
            {
                Thread.Sleep(1000);

                ParamValueChanged?.Invoke(this, null);
            });
        }

        /// <summary>
        /// Native hook called as values arrive. The parameter pointer is matched against each
        /// wrapper's paramInfo, and a parameter that is not queued is ignored. Removing the last
        /// queued entry raises ParamValueChanged once.
        /// </summary>
        private unsafe void NotifyValueChanged(IntPtr paramController, IntPtr param, IntPtr hookData)
        {
            ServoParamInfo info = null;
            lock (paramCollectionLocker)
            {
                info = Params.FirstOrDefault(d => d.paramInfo == (ParamInfo*)param);
            }

            lock (updateLocker)
            {
                if (!updateList.Contains(info)) return;

                updateList.Remove(info);

                if (updateList.Count == 0)
                    RaiseParamValueChanged();
            }
        }

        #region 提供可视化编辑属性

        /// <summary>
        /// 操作无掉电保持功能的参数ID
        /// </summary>
        public int ParamWithoutEEPROMID { get; set; }
        /// <summary>
        /// Write-only. Writes the parameter named by ParamWithoutEEPROMID through the non-EEPROM
        /// path, after scaling the value by the parameter's Multiple: with Multiple 10, a value of
        /// 5 is written as 50. An unknown ID logs a warning, and the write is not queued for
        /// read-back.
        /// </summary>
        public unsafe int ParamWithoutEEPROM
        {
            set
            {
                if (!ownerService.OwnerManager.connected)
                    return;

                ServoParamInfo param = GetParamInfoByID(ParamWithoutEEPROMID);
                if (param == null)
                {
                    Log.Warning(Localizer.LS("BusServo.Warning_ParamIDError", "设置的驱动器参数ID有误，请检查！"));
                    return;
                }
                value = value * param.Multiple;
                paramNative.SetParamValueWithoutEEPROM(param.paramInfo, value);
            }
        }

        /// <summary>
        /// Setting a non-blank hex string runs the limit check and stores its result code; reading
        /// returns that code, "0" until the first check.
        /// </summary>
        public string CheckYaskawalimit
        {
            get { return this.checkYaskawaLimit; }
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                    return;
                checkYaskawaLimit = CheckYaskawaParam(value);
            }
        }

        /// <summary>
        /// Returns "1" when the value is outside curMin..curMax, and also when any of the first
        /// four lowercase hex digits lies outside the digits at the same position in the bounds.
        /// Example: curMin 0x0000, curMax 0x0123, value "31"; "0031" passes the range test, but its
        /// third digit '3' exceeds '2' in "0123", so the result is "1". Non-hex input gives "2",
        /// anything else "0".
        /// </summary>
        private string CheckYaskawaParam(string setValue)
        {
            string curMaxHex = null, curMinHex = null;
            int curSet;
            int result;

            try
            {
                curMaxHex = curMax.ToString("x4");
                curMinHex = curMin.ToString("x4");
                curSet = int.Parse(setValue, System.Globalization.NumberStyles.HexNumber);

                if (curSet < curMin || curSet > curMax)
                {
                    result = 1;
                    return result.ToString();
                }

                string setHex = curSet.ToString("x4");

                // Comparing chars works digit by digit because lowercase hex orders '0'-'9' before
                // 'a'-'f'. The x4 format pads to at least four characters, so positions 0 to 3
                // always exist.
                for (int i = 0; i < 4; i++)
                    if (setHex.ElementAt(i) < curMinHex.ElementAt(i) || setHex.ElementAt(i) > curMaxHex.ElementAt(i))
                    {
                        result = 1;
                        return result.ToString();
                    }

                result = 0;
                return result.ToString();
            }
            catch (Exception)
            {
                result = 2;
                return result.ToString();
            }
        }

        /// <summary>
        /// Set both bounds before setting CheckYaskawalimit, since the check reads them at that
        /// moment.
        /// </summary>
        public int CurMax { set { curMax = value; } }
        public int CurMin { set { curMin = value; } }
        /// <summary>
        /// Updated only by the path-based import and export polls; the factory reset and the
        /// dialog-based import and export keep their progress in locals.
        /// </summary>
        public int Rate { get { return rate; } }
        /// <summary>
        /// True from the start of a path-based import or export, or an accepted factory reset,
        /// until the polling loop reads a final state.
        /// </summary>
        public bool IsBusy { get { return Result == ServoParamBackupState.SERVOPARAM_BACKUP_RUNNING; } }
        /// <summary>
        /// Turning on subscribes to the application's major timer and turning off unsubscribes;
        /// ignored while busy or when the value has not changed.
        /// </summary>
        public bool Update
        {
            set
            {
                if (IsBusy) return;

                if (value == update) return;

                update = value;
                if (value) AttachTimer();
                else DetachTimer();
            }
        }

        /// <summary>
        /// Starts an import from the given file path; ignored while busy.
        /// </summary>
        public string ImportEx
        {
            set
            {
                if (IsBusy) return;

                ImportAxisParam(value);
            }
        }

        /// <summary>
        /// Setting true starts an import whose file path comes from the manager's file-path
        /// callback; false, or a set while busy, is ignored.
        /// </summary>
        [Obsolete("已过期,请使用ImportWithFilePath传入文件路径", false)]
        public bool Import
        {
            set
            {
                if (IsBusy) return;
                if (!value) return;

                ImportAxisParam();
            }
        }

        /// <summary>
        /// Starts an export to the given file path, finished on a background task; ignored while
        /// busy.
        /// </summary>
        public string ExportEx
        {
            set
            {
                if (IsBusy) return;

                ExportAxisParam(value);
            }
        }

        /// <summary>
        /// Setting true runs an export that asks the manager for a path and waits on the calling
        /// thread.
        /// </summary>
        [Obsolete("已过期,请使用ExportWithFilePath传入文件路径", false)]
        public bool Export
        {
            set
            {
                if (IsBusy) return;
                if (!value) return;

                ExportAxisParam();
            }
        }

        /// <summary>
        /// Setting true starts a factory reset; false, or a set while busy, is ignored.
        /// </summary>
        public bool ToFactory
        {
            set
            {
                if (IsBusy) return;

                if (value)
                    ToFactoryReset();
            }
        }

        /// <summary>
        /// Setting true invalidates cached values, queues every parameter and re-enables timer
        /// reads, which also resumes reading after MajorTimer_Tick stopped on a timeout. Unlike the
        /// other actions, it is not blocked by IsBusy.
        /// </summary>
        public bool Refrash
        {
            set
            {
                if (!value) return;
                ClearParamValue();
                lock (updateLocker)
                {
                    updateList.Clear();
                    updateList.AddRange(Params);
                }

                canUpdate = true;
            }
        }
        #endregion 提供可视化编辑属性

        #region Call From ServoService

        /// <summary>
        /// Pass-throughs for ServoServices that start native operations without the slave, bus-axis
        /// or busy checks the property paths make.
        /// </summary>
        internal void ExportParam()
        {
            paramNative.ExportParam();
        }

        internal unsafe void ImportParam(ParamIdValue* paramIdValues, int dataCount)
        {
            paramNative.ImportParam(paramIdValues, dataCount);
        }

        internal bool FactoryReset()
        {
            return paramNative.FactoryReset();
        }

        #endregion Call From ServoService

        #region 备份导入导出

        /// <summary>
        /// Checks run in order: a disabled bus axis returns silently, a lost slave logs a warning
        /// naming the axis, a blank path returns silently, and a file that loads as null logs a
        /// warning. Only the synchronous steps are inside the catch below; the background task
        /// reports through the log, and its bool result is not observed.
        /// </summary>
        internal unsafe void ImportAxisParam(string filePath)
        {
            try
            {
                string errorMotorName = String.Empty;
                if (!ownerService.Comm.IsBusAxisEnabled())
                    return;

                if (ownerService.Comm.IsSlaveLost())
                    errorMotorName = ownerService.Axis.Name;

                if (!string.IsNullOrWhiteSpace(errorMotorName))
                {
                    Log.Warning(errorMotorName + Localizer.LS("BusServo.Axis", "轴") + Localizer.LS("BusServo.Message_SlaveLostPrompts", "驱动器通讯异常，请检查驱动器通讯地址和接线。"));
                    return;
                }

                if (string.IsNullOrWhiteSpace(filePath)) return;

                ServoParamFileControl fileControl = new ServoParamFileControl { FileName = filePath };

                var paramList = fileControl.Load();
                if (paramList == null)
                {
                    Log.Warning(Localizer.LS("BusServo.Message_ImportTipNoAxis", "不存在驱动器参数，请检查参数文件。"));
                    return;
                }

                importList = paramList;
                bool axisExist = false;
                int fileParamCnts = 0;
                // 导入之前已经检查过了对应的驱动器类型，此时文件中只有和当前轴匹配的驱动器类型才会生成正确的CollectParam集合
                foreach (var param in importList)
                {
                    // Only entries whose Type matches this axis's servo type are sent, each pinned
                    // while ImportParam receives the buffer. fileParamCnts keeps the length of the
                    // last matching entry and serves as the expected count below.
                    if (param.Type != ownerService.Comm.ServoType)
                        continue;

                    axisExist = true;
                    fixed (ParamIdValue* arr = param.Buffer)
                    {
                        fileParamCnts = param.Buffer.Length;
                        ownerService.Param.paramNative.ImportParam(arr, param.Buffer.Length);
                        Result = ServoParamBackupState.SERVOPARAM_BACKUP_RUNNING;
                    }
                }

                if (!axisExist)
                {
                    Log.Warning(Localizer.LS("BusServo.Message_ImportTipNoCurAxis", "不存在当前驱动器的参数，请检查参数文件。"));
                    return;
                }

                // The manager is told the import started only after at least one matching entry
                // was sent.
                ownerService.OwnerManager.RaiseParamExcuted(ownerService.Axis.Name, BackUpAction.IMPORT);

                // rate is the field read by Rate, so progress is visible while the task polls.
                rate = 0;
                int count = 0;

                // Polls every 100 ms until the state leaves RUNNING; each poll stores the state in
                // Result, which keeps IsBusy true until then.
                Task.Factory.StartNew<bool>(() =>
                {
                    while ((Result = GetImportState(ref rate, ref count)) == ServoParamBackupState.SERVOPARAM_BACKUP_RUNNING)
                        Thread.Sleep(100);
                    switch (Result)
                    {
                        case ServoParamBackupState.SERVOPARAM_BACKUP_OVERTIME:
                            {
                                #region 超时查找未知参数
                                // The number of missing parameters is the file count minus the
                                // imported count: 120 in the file and 117 imported gives 3 IDs to
                                // query. A zero or negative difference logs an error instead.
                                int invCount = fileParamCnts - count;
                                if (invCount <= 0)
                                {
                                    Log.Error(Localizer.LS("BusServo.Invalid_NumOfParams", "无效参数数量"));
                                    return false;
                                }
                                int[] invParams = new int[invCount];
                                fixed (int* invArr = invParams)
                                {
                                    ownerService.Param.GetImportState(ref rate, ref count, invArr, invCount);
                                }

                                // IDs are listed as uppercase hex, each followed by a space, e.g.
                                // "0x1A 0x2F ".
                                string invParamIdHex = string.Empty;
                                foreach (int item in invParams)
                                {
                                    invParamIdHex += string.Format("0x{0:X}", item) + " ";
                                }
                                Log.Warning(string.Format(Localizer.LS("BusServo.Msg_ImportOvertime_Result", "参数导入成功，已成功导入参数{0}个，请重启驱动器。未检测到参数{1}个，参数ID: {2}"), count, invCount, invParamIdHex));

                                #endregion
                                return false;
                            }
                        case ServoParamBackupState.SERVOPARAM_BACKUP_CMD_ERROR:
                            Log.Information(Localizer.LS("BusServo.Msg_ImportCMDError", "参数导入指令错误,请重启驱动器后再次尝试。"));
                            return false;
                        case ServoParamBackupState.SERVOPARAM_BACKUP_SUCCEED:
                            // On success, the same missing-ID report is written when the counts
                            // differ; an imported count above the file count adds nothing to the
                            // log.
                            int invParamCounts = fileParamCnts - count;
                            if (invParamCounts == 0)
                            {
                                Log.Information(string.Format(Localizer.LS("BusServo.Message_ImportSucceed_Result", "参数导入成功，请重启驱动器。已成功导入参数{0}个。"), count));
                            }
                            else if (invParamCounts > 0)
                            {
                                int[] invParams = new int[invParamCounts];
                                fixed (int* invArr = invParams)
                                {
                                    ownerService.Param.GetImportState(ref rate, ref count, invArr, invParamCounts);
                                }

                                string invParamIdHex = string.Empty;
                                foreach (int item in invParams)
                                {
                                    invParamIdHex += string.Format("0x{0:X}", item) + " ";
                                }
                                Log.Warning(string.Format(Localizer.LS("BusServo.Msg_ImportOvertime_Result", "参数导入成功，已成功导入参数{0}个，请重启驱动器。未检测到参数{1}个，参数ID: {2}"), count, invParamCounts, invParamIdHex));
                            }
                            // Requeues every parameter so the imported values are read back.
                            Refrash = true;
                            return true;
                        default:
                            Log.Information(Localizer.LS("BusServo.Message_ImportInvalid", "参数传入错误、正在执行其他备份动作等原因，导致参数导入未执行"));
                            return false;
                    }
                });
            }
            catch (Exception ex)
            {
                Log.Warning(Localizer.LS("BusServo.Msg_ImportFailed", "参数导入失败") + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Dialog-driven import: the path comes from the manager's RaiseFilePathSetting callback,
        /// and a false return cancels. Result is not set to RUNNING here, so IsBusy does not cover
        /// this import.
        /// </summary>
        internal unsafe void ImportAxisParam()
        {
            try
            {
                string errorMotorName = string.Empty;
                if (!ownerService.Comm.IsBusAxisEnabled())
                    return;

                if (ownerService.Comm.IsSlaveLost())
                    errorMotorName = ownerService.Axis.Name;

                if (!string.IsNullOrWhiteSpace(errorMotorName))
                {
                    Log.Warning(errorMotorName + Localizer.LS("BusServo.Axis", "轴") + Localizer.LS("BusServo.Message_SlaveLostPrompts", "驱动器通讯异常，请检查驱动器通讯地址和接线。"));
                    return;
                }

                string filePath = string.Empty;
                if (!ownerService.OwnerManager.RaiseFilePathSetting(BackUpAction.IMPORT, ref filePath))
                    return;

                ServoParamFileControl fileControl = new ServoParamFileControl { FileName = filePath };
                var paramList = fileControl.Load();

                if (paramList == null)
                {
                    Log.Warning(Localizer.LS("BusServo.Message_ImportTipNoAxis", "不存在驱动器参数，请检查参数文件。"));
                    return;
                }

                importList = paramList;

                bool axisExist = false;
                // 导入之前已经检查过了对应的驱动器类型，此时文件中只有和当前轴匹配的驱动器类型才会生成正确的CollectParam集合
                foreach (var item in importList)
                {
                    if (item.Type != ownerService.Comm.ServoType)
                    {
                        continue;
                    }

                    axisExist = true;
                    fixed (ParamIdValue* param = item.Buffer)
                    {
                        ownerService.Param.paramNative.ImportParam(param, item.Buffer.Length);
                    }
                }

                if (!axisExist)
                {
                    Log.Warning(Localizer.LS("BusServo.Message_ImportTipNoCurAxis", "不存在当前驱动器的参数，请检查参数文件。"));
                    return;
                }

                ownerService.OwnerManager.RaiseParamExcuted(ownerService.Axis.Name, BackUpAction.IMPORT);

                // The state is read once, right after starting and without waiting. RUNNING has no
                // case below, so an import still in progress ends in the default branch.
                int rate = 0, count = 0;
                ServoParamBackupState state = GetImportState(ref rate, ref count);
                switch (state)
                {
                    case ServoParamBackupState.SERVOPARAM_BACKUP_OVERTIME:
                        Log.Information(Localizer.LS("BusServo.Msg_ImportOvertime", "参数导入超时,请重启驱动器后再次尝试。"));
                        break;
                    case ServoParamBackupState.SERVOPARAM_BACKUP_CMD_ERROR:
                        Log.Information(Localizer.LS("BusServo.Msg_ImportCMDError", "参数导入指令错误,请重启驱动器后再次尝试。"));
                        break;
                    case ServoParamBackupState.SERVOPARAM_BACKUP_SUCCEED:
                        Log.Information(Localizer.LS("BusServo.Message_ImportSucceed", "参数导入成功,请重启驱动器。"));
                        Refrash = true;
                        break;
                    default:
                        Log.Information(Localizer.LS("BusServo.Message_ImportInvalid", "参数传入错误、正在执行其他备份动作等原因，导致参数导入未执行"));
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.Warning(Localizer.LS("BusServo.Msg_ImportFailed", "参数导入失败") + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Runs the same precondition checks as the path-based import, then starts the export, sets
        /// Result to RUNNING and notifies the manager before the background task polls.
        /// </summary>
        internal unsafe void ExportAxisParam(string filePath)
        {
            try
            {
                string errorMotorName = string.Empty;
                if (!ownerService.Comm.IsBusAxisEnabled())
                    return;

                if (ownerService.Comm.IsSlaveLost())
                    errorMotorName = ownerService.Axis.Name;

                if (!string.IsNullOrWhiteSpace(errorMotorName))
                {
                    Log.Warning(errorMotorName + Localizer.LS("BusServo.Axis", "轴") + Localizer.LS("BusServo.Message_SlaveLostPrompts", "驱动器通讯异常，请检查驱动器通讯地址和接线。"));
                    return;
                }

                if (string.IsNullOrWhiteSpace(filePath)) return;

                ownerService.Param.paramNative.ExportParam();
                Result = ServoParamBackupState.SERVOPARAM_BACKUP_RUNNING;
                ownerService.OwnerManager.RaiseParamExcuted(ownerService.Axis.Name, BackUpAction.EXPORT);

                rate = 0;
                int count = 0;
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // A null buffer asks only for progress and the exported count.
                        while ((Result = GetExportState(ref rate, null, ref count)) == ServoParamBackupState.SERVOPARAM_BACKUP_RUNNING)
                            Thread.Sleep(100);

                        switch (Result)
                        {
                            case ServoParamBackupState.SERVOPARAM_BACKUP_SUCCEED:
                            case ServoParamBackupState.SERVOPARAM_BACKUP_OVERTIME:
                                {
                                    // OVERTIME is handled like success, and whatever was exported
                                    // is written; nothing is saved when the count is zero. The
                                    // missing count is ownerService.Param.Params.Count minus the
                                    // exported count: 200 listed and 195 exported gives 5 IDs. A
                                    // count above the list size logs an error and saves nothing.
                                    if (count <= 0)
                                        return;
                                    int invalidCount = ownerService.Param.Params.Count - count;
                                    if (invalidCount < 0)
                                    {
                                        Log.Error(Localizer.LS("BusServo.Invalid_NumOfParams", "无效参数数量"));
                                        return;
                                    }
                                    int[] invParams = new int[invalidCount];
                                    // The buffer is sized from the first poll's count and filled
                                    // by a second call; Type and Order identify this axis's entry
                                    // in the file.
                                    AxisParams param = new AxisParams { Type = ownerService.Comm.ServoType, Order = ownerService.GetOrder(), Buffer = new ParamIdValue[count] };
                                    fixed (ParamIdValue* arr = param.Buffer)
                                    {
                                        if (invalidCount > 0)
                                        {
                                            fixed (int* invArr = invParams)
                                            {
                                                ownerService.Param.GetExportState(ref rate, arr, ref count, invArr, invalidCount);
                                            }
                                        }
                                        else if (invalidCount == 0)
                                        {
                                            ownerService.Param.GetExportState(ref rate, arr, ref count);
                                        }
                                    }

                                    // The file holds only this axis's entry, and Save writes it to
                                    // filePath.
                                    ServoParamFileControl fileControl = new ServoParamFileControl { FileName = filePath };
                                    fileControl.Items.Add(param);
                                    fileControl.Save();

                                    if (invalidCount == 0)
                                    {
                                        Log.Information(string.Format(Localizer.LS("BusServo.Message_ExportSucceed_Result", "参数导出成功。成功导出参数{0}个。"), count));
                                    }
                                    else if (invalidCount > 0)
                                    {
                                        string errorIds = string.Empty;
                                        foreach (var item in invParams)
                                            errorIds += string.Format("0x{0:X}", item) + " ";
                                        Log.Warning(string.Format(Localizer.LS("BusServo.Message_ExportSucceed_Result_1", "参数导出成功。成功导出参数{0}个，未检测到参数{1}个，参数ID: {2}"), count, invalidCount, errorIds));
                                    }
                                }
                                break;
                            case ServoParamBackupState.SERVOPARAM_BACKUP_CMD_ERROR:
                                Log.Information(Localizer.LS("BusServo.Msg_ExportCMDError", "参数导出指令错误"));
                                break;
                            default:
                                Log.Information(Localizer.LS("BusServo.Msg_ExportFailed", "参数导出失败"));
                                break;
                        }
                    }
                    catch (Exception)
                    {
                        // Catches failures inside the task, which the outer catch cannot see once
                        // the export has been started.
                        Log.Warning(Localizer.LS("BusServo.Msg_ExportFailed", "参数导出失败"));
                    }
                });
            }
            catch (Exception ex)
            {
                Log.Warning(Localizer.LS("BusServo.Msg_ExportFailed", "参数导出失败") + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Path comes from the UI callback. The export state is polled on the calling thread until
        /// it leaves RUNNING, and the file is written afterwards.
        /// </summary>
        internal unsafe void ExportAxisParam()
        {
            // Result is not set here, so IsBusy does not reflect this export and Rate keeps its
            // old value.
            try
            {
                string errorMotorName = string.Empty;
                if (!ownerService.Comm.IsBusAxisEnabled())
                    return;

                if (ownerService.Comm.IsSlaveLost())
                    errorMotorName = ownerService.Axis.Name;

                if (!string.IsNullOrWhiteSpace(errorMotorName))
                {
                    Log.Warning(errorMotorName + Localizer.LS("BusServo.Axis", "轴") + Localizer.LS("BusServo.Message_SlaveLostPrompts", "驱动器通讯异常，请检查驱动器通讯地址和接线。"));
                    return;
                }

                string filePath = string.Empty;
                if (!ownerService.OwnerManager.RaiseFilePathSetting(BackUpAction.EXPORT, ref filePath))
                    return;

                ownerService.Param.paramNative.ExportParam();
                ownerService.OwnerManager.RaiseParamExcuted(ownerService.Axis.Name, BackUpAction.EXPORT);
                int rate = 0, count = 0;

                ServoParamBackupState state;
                while ((state = GetExportState(ref rate, null, ref count)) == ServoParamBackupState.SERVOPARAM_BACKUP_RUNNING)
                    Thread.Sleep(100);
                switch (state)
                {
                    case ServoParamBackupState.SERVOPARAM_BACKUP_SUCCEED:
                    case ServoParamBackupState.SERVOPARAM_BACKUP_OVERTIME:
                        {
                            // Count checks, buffer filling and the file write match the path-based
                            // export.
                            if (count <= 0)
                                return;
                            int invalidCount = ownerService.Param.Params.Count - count;
                            if (invalidCount < 0)
                            {
                                Log.Error(Localizer.LS("BusServo.Invalid_NumOfParams", "无效参数数量"));
                                return;
                            }
                            int[] invParams = new int[invalidCount];
                            AxisParams param = new AxisParams { Type = ownerService.Comm.ServoType, Order = ownerService.GetOrder(), Buffer = new ParamIdValue[count] };
                            fixed (ParamIdValue* arr = param.Buffer)
                            {
                                if (invalidCount > 0)
                                {
                                    fixed (int* invArr = invParams)
                                    {
                                        ownerService.Param.GetExportState(ref rate, arr, ref count, invArr, invalidCount);
                                    }
                                }
                                else if (invalidCount == 0)
                                {
                                    ownerService.Param.GetExportState(ref rate, arr, ref count);
                                }
                            }

                            ServoParamFileControl fileControl = new ServoParamFileControl { FileName = filePath };
                            fileControl.Items.Add(param);
                            fileControl.Save();

                            if (invalidCount == 0)
                            {
                                Log.Information(string.Format(Localizer.LS("BusServo.Message_ExportSucceed_Result", "参数导出成功。成功导出参数{0}个。"), count));
                            }
                            else if (invalidCount > 0)
                            {
                                string errorIds = string.Empty;
                                foreach (var item in invParams)
                                    errorIds += string.Format("0x{0:X}", item) + " ";
                                Log.Warning(string.Format(Localizer.LS("BusServo.Message_ExportSucceed_Result_1", "参数导出成功。成功导出参数{0}个，未检测到参数{1}个，参数ID: {2}"), count, invalidCount, errorIds));
                            }
                        }
                        break;
                    case ServoParamBackupState.SERVOPARAM_BACKUP_CMD_ERROR:
                        Log.Information(Localizer.LS("BusServo.Msg_ExportCMDError", "参数导出指令错误"));
                        break;
                    default:
                        Log.Information(Localizer.LS("BusServo.Msg_ExportFailed", "参数导出失败"));
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.Warning(Localizer.LS("BusServo.Msg_ExportFailed", "参数导出失败") + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Slave loss is checked before the bus-axis check here, the reverse of import and export,
        /// so a lost slave logs a warning even when the bus axis is disabled.
        /// </summary>
        internal void ToFactoryReset()
        {
            string errorMotorName = string.Empty;
            if (ownerService.Comm.IsSlaveLost())
                errorMotorName = ownerService.Axis.Name;

            if (!string.IsNullOrWhiteSpace(errorMotorName))
            {
                Log.Warning(errorMotorName + Localizer.LS("BusServo.Axis", "轴") + Localizer.LS("BusServo.Message_SlaveLostPrompts", "驱动器通讯异常，请检查驱动器通讯地址和接线。"));
                return;
            }

            bool success = true;
            // sb collects the axis name for the failure message; it starts empty, so the name is
            // appended without a separator.
            StringBuilder sb = new StringBuilder();
            if (!ownerService.Comm.IsBusAxisEnabled())
            {
                return;
            }

            bool resetOk = ownerService.Param.paramNative.FactoryReset();
            // Result is set to RUNNING only when the request was accepted, so IsBusy reads
            // true from this point on.
            if (resetOk)
                Result = ServoParamBackupState.SERVOPARAM_BACKUP_RUNNING;

            if (!resetOk)
            {
                if (string.IsNullOrWhiteSpace(sb.ToString()))
                    sb.Append(ownerService.Axis.Name);
                else
                    sb.Append("、" + ownerService.Axis.Name);
            }

            // success ends up equal to resetOk.
            success &= resetOk;

            if (!success)
            {
                sb.Append(Localizer.LS("BusServo.Message_FactoryResetFail", "恢复出厂失败，请重试"));
                Log.Information(sb.ToString());
            }
            else
            {
                // On acceptance, the manager is notified and one state read is made with its
                // result discarded; polling then runs on a background task that stores each state
                // in Result.
                ownerService.OwnerManager.RaiseParamExcuted(ownerService.Axis.Name, BackUpAction.FACTORY_RESET);
                int rate = 0;
                ServoParamBackupState state = GetFactoryResetState(ref rate);
                rate = 0;

                Task.Factory.StartNew(() =>
                {
                    while ((Result = GetFactoryResetState(ref rate)) == ServoParamBackupState.SERVOPARAM_BACKUP_RUNNING)
                        Thread.Sleep(100);

                switch (Result)
                    {
                        case ServoParamBackupState.SERVOPARAM_BACKUP_SUCCEED:
                            Log.Information(Localizer.LS("BusServo.Message_ResetSucceed", "驱动器参数恢复出厂值成功，请重启驱动器。"));
                            break;
                        case ServoParamBackupState.SERVOPARAM_BACKUP_OVERTIME:
                            Log.Information(Localizer.LS("BusServo.Msg_BackUpOvertime", "驱动器参数恢复出厂值超时！请重启驱动器后再次尝试。"));
                            break;
                        case ServoParamBackupState.SERVOPARAM_BACKUP_CMD_ERROR:
                            Log.Information(Localizer.LS("BusServo.Msg_BackUpCMDError", "驱动器参数恢复出厂值指令返回错误！请重启驱动器后再次尝试。"));
                            break;
                        default:
                            Log.Information(Localizer.LS("BusServo.Msg_BackUpFailed", "参数传入错误、正在执行其他备份动作等原因，导致恢复出厂值执行失败！请重启驱动器后再次尝试。"));
                            break;
                    }
                });

                // Requeues parameters right away, without waiting for the background poll to
                // finish.
                Refrash = true;
            }
        }
        #endregion 备份导入导出

        #region 定时器

        /// <summary>
        /// Subscribes once; canUpdate is set so reads resume after an earlier timeout.
        /// </summary>
        private void AttachTimer()
        {
            if (attached) return;

            Runtime.Instance.Application.MajorTimer.Tick += MajorTimer_Tick;
            attached = true;
            canUpdate = true;
        }

        /// <summary>
        /// Clearing canUpdate makes any tick that still runs return at once.
        /// </summary>
        private void DetachTimer()
        {
            Runtime.Instance.Application.MajorTimer.Tick -= MajorTimer_Tick;
            attached = false;
            canUpdate = false;
        }

        /// <summary>
        /// Each tick drains updateList from the end, so RemoveAt(i) never shifts an index not yet
        /// visited. A parameter whose read fails stays queued and is tried again next tick. The
        /// whole pass runs under updateLocker, so setters and the hook on other threads wait for
        /// it.
        /// </summary>
        private unsafe void MajorTimer_Tick(object sender, EventArgs e)
        {
            lock (this.updateLocker)
            {
                if (!canUpdate) return;

                try
                {
                    // sptm counts notifications raised in this pass and starts from zero each
                    // tick.
                    int
                        sptm = 0,
                        i = updateList.Count,
                        nValue = -1;

                    Stopwatch sw = new Stopwatch();
                    sw.Start();

                    while (i > 0)
                    {
                        i--;

                        ServoParamInfo param = updateList[i];
                        // Only parameters whose native value type equals 0x02 are read with
                        // refresh set.
                        bool refresh = (*param.paramInfo).nValueType == 0x02;

                        if (GetParamValue(param.paramInfo, ref nValue, refresh))
                            updateList.RemoveAt(i);

                        // 当队列值为0或者时间超过3秒，则发送一次属性值改变事件
                        if (i == 0 || sw.ElapsedMilliseconds > 3000)
                        {
                            // One notification comes at the end of the pass, when i reaches 0, and
                            // one for every 3 s the pass takes, with the stopwatch restarting
                            // after each.
                            RaiseParamValueChanged();
                            sw.Restart();
                            sptm++;
                        }

                        // After the sixth notification in one pass, which needs more than 15 s of
                        // reading, reads stop and a timeout warning names the axis. They resume
                        // only when Refrash or AttachTimer sets canUpdate again.
                        if (sptm <= 5) continue;

                        canUpdate = false;
                        Log.Warning(String.Format(Localizer.LS("BusServo.ReadParam_TimeOut", "{0}轴驱动器参数读取超时，请检查驱动器！"), ownerService.Axis.Name));

                        break;
                    }

                    sw.Stop();
                }
                catch (Exception ex)
                {
                    // Logged with the stack trace and rethrown to the timer's caller.
                    Log.Error(ex.Message + "\n" + ex.StackTrace);
                    throw;
                }
            }
        }
        #endregion 定时器
    }

}
