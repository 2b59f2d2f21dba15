/*
 * Updates controller firmware from an XML configuration that names hex files and target versions.
 * Initialization collects the controllers and wraps each in an InnerFirmwareUpdate. It must run
 * before a configuration path is set, because parsing walks that list. Setting FirmwareCFGEx
 * parses the entries and gives each controller whose firmware is older than an entry's target a
 * hex path and target version. It also sets canUpdate, which DoUpdate requires. NeedAutoUpdate
 * reports whether the device is physical and some configured controller is online. Update runs
 * DoUpdate inline and AsynUpdate runs it on a task; it updates controllers one at a time, stops at
 * the first failure, and reports through Result, Sechdule and the Starting and Finished events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using Bravevia.MotionControl;
using LogService = Bravevia.Phoenix.LogService;
using static Bravevia.Phoenix.Localization.Localizer;

namespace ControllerApp
{
    [Obsolete("接口已过期,请使用AutoFirmwareUpdate")]
    public class FirmwareUpdate
    {
        /// <summary>
        /// Builds the key from bus number, controller number and type name. For example, bus 1,
        /// controller 2 and type IO give B1C2_IO.
        /// </summary>
        const string FIRMWAREINFOKEY_STR = "B{0}C{1}_{2}";
        /// <summary>
        /// These two counts size the specificEntries grid. A Node attribute outside 0..3 or 0..7
        /// throws while parsing, and the catch in ConfigUpdateFilesEx then clears canUpdate.
        /// </summary>
        const int MAX_BUS_COUNT = 4;
        const int MAX_CTRL_COUNT = 8;

        /// <summary>
        /// With the thread-safety flag set to true, concurrent first reads of Instance still create
        /// a single FirmwareUpdate.
        /// </summary>
        private static readonly Lazy<FirmwareUpdate> lazy =
            new Lazy<FirmwareUpdate>(() => new FirmwareUpdate(), true);

        /// <summary>
        /// Holds the number of controllers given an update by the last configuration parse, and
        /// Sechdule divides by it.
        /// </summary>
        int targerCount = 0;

        int completedCount = 0;

        /// <summary>
        /// Is set from device.IsPhysicalDevice only by the Device overload of Initialization. With
        /// the Controller[] overload, it stays true.
        /// </summary>
        bool isRealDevice = true;

        /// <summary>
        /// Is set only by ConfigUpdateFilesEx, so a configuration given through FirmwareCFG alone
        /// leaves DoUpdate refusing to run.
        /// </summary>
        bool canUpdate = false;

        InnerFirmwareUpdate[] inners;

        /// <summary>
        /// These dictionaries are cleared at each load, so a key repeated within one config makes
        /// Add throw. That is caught and clears canUpdate.
        /// </summary>
        Dictionary<string, UpdateEntry> gengralEntries;
        /// <summary>
        /// Holds per-node entries indexed by bus and controller number. A slot stays null until
        /// some entry names that node.
        /// </summary>
        Dictionary<string, UpdateEntry>[,] specificEntries;
        string firmwareCFG = string.Empty;
        string firmwareCFGEx = string.Empty;
        /// <summary>
        /// Is used only by the FirmwareCFG format and is replaced on each parse of it.
        /// </summary>
        Dictionary<string, FirmwareUpdateInfo> updateInfos;

        public string Result { get; private set; } = string.Empty;

        private FirmwareUpdate()
        {
            gengralEntries = new Dictionary<string, UpdateEntry>();
            specificEntries = new Dictionary<string, UpdateEntry>[MAX_BUS_COUNT, MAX_CTRL_COUNT];
        }

        public static FirmwareUpdate Instance { get { return lazy.Value; } }

        /// <summary>
        /// 初始化固件升级，使用Initialization(Device device)替代
        /// </summary>
        [Obsolete("接口已过期,请使用Initialization(Device device)接口")]
        public void Initialization(Controller[] ctrls)
        {
            if (ctrls == null)
            {
                throw new Exception("Controllers is null!");
            }
            inners = new InnerFirmwareUpdate[ctrls.Length];
            for (var i = 0; i < ctrls.Length; i++)
            {
                inners[i] = new InnerFirmwareUpdate(ctrls[i]);
            }
        }

        /// <summary>
        /// 固件更新初始化
        /// </summary>
        public void Initialization(Device device)
        {
            if (device == null)
            {
                throw new Exception("Decive is null!");
            }
            var ctrls = GetControls(device);

            // Any previous updaters and their assigned hex paths are discarded, so the
            // configuration path must be set again after re-initialization.
            inners = new InnerFirmwareUpdate[ctrls.Count];
            for (var i = 0; i < ctrls.Count; i++)
            {
                inners[i] = new InnerFirmwareUpdate(ctrls[i]);
            }
        }

        /// <summary>
        /// 设备索引
        /// </summary>
        public InnerFirmwareUpdate this[int index] { get => inners[index]; }

        /// <summary>
        /// 升级开始事件
        /// </summary>
        public event EventHandler Starting;

        /// <summary>
        ///升级结束事件
        /// </summary>
        public event EventHandler<bool> Finished;

        /// <summary>
        /// 升级开始事件
        ///  使用Starting事件
        /// </summary>
        [Obsolete("接口已过期,请使用 EventHandler Starting")]
        public event EventHandler StartEvent;

        /// <summary>
        ///升级结束事件 
        ///使用 Finished 事件
        /// </summary>
        [Obsolete("接口已过期,请使用 EventHandler<bool> Finished")]
        public event EventHandler FinishEvent;

        /// <summary>
        /// 冗余接口
        /// </summary>
        [Obsolete("接口已过期,冗余接口后续将会清理请不要在使用")]
        public int Count
        {
            get
            {
                if (inners == null)
                {
                    return 0;
                }
                return inners.Length;
            }
        }

        /// <summary>
        /// 可以自动升级，检查固件配置是否正确
        /// </summary>
        public bool NeedAutoUpdate { get => CheckUpdateEnvironment(); }
        /// <summary>
        /// 正在升级
        /// </summary>
        public bool IsUpdating { get; private set; }

        /// <summary>
        /// 固件升级配置文件（过期接口请使用FirmwareCFGEx)
        /// </summary>
        [Obsolete("接口已过期,请使用 FirmwareCFGEx")]
        public string FirmwareCFG
        {
            get => firmwareCFG;
            set
            {
                firmwareCFG = value;
                ConfigUpdateFiles(value);
            }
        }

        /// <summary>
        /// 固件升级配置文件
        /// </summary>
        public string FirmwareCFGEx
        {
            get => firmwareCFGEx;
            set
            {
                firmwareCFGEx = value;
                ConfigUpdateFilesEx(value);
            }
        }


        /// <summary>
        /// 执行升级
        /// </summary>
        public bool Update
        {
            set
            {
                if (!value)
                {
                    return;
                }
                // IsUpdating is raised before DoUpdate starts, and DoUpdate clears it on every
                // return path.
                IsUpdating = true;
                DoUpdate();
            }
        }

        /// <summary>
        /// 异步触发升级
        /// </summary>
        public bool AsynUpdate
        {
            set
            {
                if (!value)
                {
                    return;
                }
                IsUpdating = true;
                // The setter returns at once. Starting, Finished and the state changes then come
                // from the task's thread.
                Task.Factory.StartNew(() =>
                {
                    DoUpdate();
                });
            }
        }

        /// <summary>
        /// 进度
        /// </summary>
        public int Sechdule { get => targerCount == 0 ? 0 : (completedCount * 100 + CurrentSechdule) / targerCount; }

        /// <summary>
        /// 当前设备升级器
        /// </summary>
        public InnerFirmwareUpdate Current { get; private set; }

        /// <summary>
        /// 当前升级进度
        /// </summary>
        public int CurrentSechdule { get => Current != null ? (Current.Sechdule.HasValue ? Current.Sechdule.Value : 0) : 0; }

        /// <summary>
        /// 当前升级设备源固件版本
        /// </summary>
        public string CurrentSourceVersion
        {
            get
            {
                if (Current == null)
                {
                    return string.Empty;
                }
                else
                {
                    // Reports the current controller's running firmware as main.minor.build, for
                    // example 2.1.15.
                    return string.Format("{0}.{1}.{2}", Current.OwnerCtrl.FirmwareVersion, Current.OwnerCtrl.FirmwareMinorVersion, Current.OwnerCtrl.FirmwareBuildNo);
                }
            }
        }

        /// <summary>
        /// 当前升级设备目标固件版本
        /// </summary>
        public string CurrentTargetVersion
        {
            get
            {
                if (Current == null)
                {
                    return string.Empty;
                }
                else
                {
                    return Current.TargetVersion;
                }
            }
        }

        /// <summary>
        /// 执行升级
        /// </summary>
        public void DoUpdate()
        {
            // Without Initialization and a successfully parsed FirmwareCFGEx nothing is updated;
            // Finished reports the failure and IsUpdating is cleared.
            if (inners == null || !canUpdate)
            {
                Finished?.Invoke(this, false);
                IsUpdating = false;
                return;
            }

            // 执行开始事件
            Starting?.Invoke(this, null);
            //重置完成升级数量
            completedCount = 0;

            Result = string.Empty;

            //记录升级过程信息
            var result = new StringBuilder();

            //逐个升级设备
            for (var i = inners.Length - 1; i >= 0; i--)
            {
                // Controllers are visited from the highest index down. Offline controllers and
                // those the configuration left without a hex path are skipped without counting as
                // failures.
                if (!inners[i].OwnerCtrl.Online || string.IsNullOrWhiteSpace(inners[i].HexexPath))
                {
                    continue;
                }
                Current = inners[i];
                // SynDoUpdate blocks until this controller finishes. An ErrorCode of 0 is the only
                // value treated as success.
                Current.SynDoUpdate();
                if (Current.ErrorCode == 0)
                {
                    result.AppendLine(Current.OwnerCtrl.TypeName + "固件成功升级到" + Current.TargetVersion);

                    //完成数量加1
                    completedCount++;
                }
                else
                {
                    // The first failure ends the run, so lower-indexed controllers are not
                    // attempted. Result keeps the lines written so far.
                    result.AppendLine(string.Format("{0}固件升级失败, 错误码: {1}", Current.OwnerCtrl.TypeName, Current.ErrorCode.ToString()));
                    Result = result.ToString();
                    //执行结束事件 失败
                    Finished?.Invoke(this, false);
                    IsUpdating = false;
                    return;
                }
            }

            //记录升级成功信息
            Result = result.ToString();

            //执行结束事件  成功
            Finished?.Invoke(this, true);
            //重置正在升级状态
            IsUpdating = false;
        }

        /// <summary>
        /// 获取所有需要升级固件的设备
        /// </summary>
        private List<Controller> GetControls(Device device)
        {
            var ctrls = new List<Controller>();
            // Flattens the adapter's buses in bus order and then controller order. A missing
            // adapter, bus array or controller array contributes nothing, so the list can be
            // empty.
            isRealDevice = device.IsPhysicalDevice;
            if (device.Adapter != null)
            {
                if (device.Adapter.Buses != null)
                {
                    for (var i = 0; i < device.Adapter.Buses.Length; i++)
                    {
                        if (device.Adapter.Buses[i].Controllers != null)
                        {
                            for (var j = 0; j < device.Adapter.Buses[i].Controllers.Length; j++)
                            {
                                ctrls.Add(device.Adapter.Buses[i].Controllers[j]);
                            }
                        }
                    }
                }
            }
            return ctrls;
        }

        /// <summary>
        /// 固件升级文件配置
        /// </summary>
        private void ConfigUpdateFiles(string path)
        {
            // A missing file is ignored silently, and hex paths assigned by an earlier parse stay
            // in place.
            if (!File.Exists(path))
            {
                return;
            }
            //获取hex存放目录
            var hexDirectory = Directory.GetParent(path).ToString();

            //清空原配置信息
            updateInfos = new Dictionary<string, FirmwareUpdateInfo>();
            using (var reader = XmlReader.Create(path))
            {
                var busNo = string.Empty;
                while (reader.Read())
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }
                    if (reader.Name == "Bus")
                    {
                        // The bus number carries over to every following Ctrl element until the
                        // next Bus element.
                        busNo = reader.GetAttribute("BusNo");
                    }
                    if (reader.Name == "Ctrl")
                    {
                        var name = reader.GetAttribute("Name");
                        var ctrlNo = reader.GetAttribute("CtrlNo");
                        var main = reader.GetAttribute("Version");
                        var minor = reader.GetAttribute("MinorVersion");
                        var build = reader.GetAttribute("BuildNo");
                        var file = reader.GetAttribute("File");

                        var key = string.Format(FIRMWAREINFOKEY_STR, busNo, ctrlNo, name);
                        var info = new FirmwareUpdateInfo(minor, build, file, main);
                        // A repeated key throws here. This method does not catch it, so the
                        // exception leaves the FirmwareCFG setter.
                        updateInfos.Add(key, info);
                    }
                }
            }

            //根据总线参数从小到大升级，应该先升级IO模块再升级伺服放大器
            targerCount = 0;
            for (var i = 0; i < inners.Length; i++)
            {
                var ctrl = inners[i].OwnerCtrl;
                //适配器母线号固定为4
                var busNo = ctrl.Owner.FnapName.Equals("AdapterBus") ? 4 : ctrl.Owner.BusNo;
                var key = string.Format(FIRMWAREINFOKEY_STR, busNo, ctrl.CtrlNo, ctrl.TypeName);
                //在配置信息中含有相应的模块配置,且目标版本大于固件版本
                if (updateInfos.ContainsKey(key))
                {
                    // 如果更新配置文件中的版本与当前模块一致,使用上位机版本判断,否则使用逻辑判断

                    var updateConfigFlag = false;
                    // A controller is marked only when all three configured fields parse as
                    // integers. A non-numeric field means no update.
                    if (int.TryParse(updateInfos[key].MainVersion, out int main))
                    {
                        if (int.TryParse(updateInfos[key].MinorVersion, out int minor))
                        {
                            if (int.TryParse(updateInfos[key].BuildNo, out int build))
                            {
                                // The versions are compared as main, then minor, then build. For
                                // example, a target of 2.3.0 against running 2.2.9 is newer
                                // because of the minor part, while 2.2.9 against 2.2.9 is not
                                // newer.
                                updateConfigFlag = main > inners[i].OwnerCtrl.FirmwareVersion
                                    || (main == inners[i].OwnerCtrl.FirmwareVersion
                                    && minor > inners[i].OwnerCtrl.FirmwareMinorVersion)
                                    || (main == inners[i].OwnerCtrl.FirmwareVersion
                                    && minor == inners[i].OwnerCtrl.FirmwareMinorVersion
                                    && build > inners[i].OwnerCtrl.FirmwareBuildNo);
                            }
                        }
                    }

                    if (updateConfigFlag)
                    {
                        inners[i].HexexPath = Path.Combine(hexDirectory, updateInfos[key].File);
                        // The target version text is built from the controller's own main version
                        // plus the configured minor version and build number.
                        inners[i].TargetVersion = string.Format("{0}.{1}.{2}", ctrl.FirmwareVersion, updateInfos[key].MinorVersion, updateInfos[key].BuildNo);
                        targerCount++;
                    }
                }
            }
        }

        /// <summary>
        /// 固件升级配置文件
        /// </summary>
        private void ConfigUpdateFilesEx(string path)
        {
            if (!File.Exists(path))
            {
                return;
            }
            try
            {
                //获取hex存放目录
                var hexDirectory = Directory.GetParent(path).ToString();
                //清空原配置信息
                gengralEntries.Clear();
                // Sets every per-node slot back to null, so entries from an earlier file cannot
                // match.
                Array.Clear(specificEntries, 0, specificEntries.Length);
                using (var reader = XmlReader.Create(path))
                {
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            if (reader.Name == "Entry")
                            {
                                var ctrl = reader.GetAttribute("Ctrl");
                                var mainVer = reader.GetAttribute("MainVer");
                                var target = reader.GetAttribute("TargetVer");
                                var bin = reader.GetAttribute("Bin");
                                var node = reader.GetAttribute("Node");

                                // Ctrl, MainVer, TargetVer and Bin are required. When one is
                                // missing, parsing stops with canUpdate false, and no controller
                                // assignment from this file is made.
                                if (string.IsNullOrWhiteSpace(ctrl) ||
                                    string.IsNullOrWhiteSpace(mainVer) ||
                                    string.IsNullOrWhiteSpace(target) ||
                                    string.IsNullOrWhiteSpace(bin))
                                {
                                    LogService.Log.Warning("固件自动升级配置文件错误，请检查！");
                                    canUpdate = false;
                                    return;
                                }

                                // Entries are keyed by type and main version only. For example,
                                // Ctrl IO with MainVer 2 gives the key IO_V2, so one entry serves
                                // every running build of main version 2.
                                var item = new UpdateEntry(ctrl + "_V" + mainVer, target, bin);

                                if (string.IsNullOrWhiteSpace(node))
                                {
                                    gengralEntries.Add(ctrl + "_V" + mainVer, item);
                                }
                                else
                                {
                                    // Node names one controller as bus,controller. For example,
                                    // 1,3 selects bus 1 and controller 3. A non-numeric part
                                    // throws and is handled by the catch below.
                                    var splits = node.Split(',');
                                    if (splits.Length != 2)
                                    {
                                        LogService.Log.Warning("固件自动升级配置文件错误，请检查！");
                                        canUpdate = false;
                                        return;
                                    }

                                    int busIndex = int.Parse(splits[0]);
                                    int ctrlIndex = int.Parse(splits[1]);

                                    if (specificEntries[busIndex, ctrlIndex] == null)
                                    {
                                        specificEntries[busIndex, ctrlIndex] = new Dictionary<string, UpdateEntry>();
                                    }
                                    specificEntries[busIndex, ctrlIndex].Add(ctrl + "_V" + mainVer, item);
                                }
                            }
                        }
                    }
                }

                //根据总线参数从小到大升级，应该先升级IO模块再升级伺服放大器
                targerCount = 0;
                for (var i = 0; i < inners.Length; i++)
                {
                    var ctrl = inners[i].OwnerCtrl;
                    // Looks up the key from the controller's type name and current main firmware
                    // version, in the same format as the entry keys.
                    var key = ctrl.TypeName + "_V" + ctrl.FirmwareVersion.ToString();

                    //检查设备是否存在特有的升级项
                    if (specificEntries[ctrl.BusNo, ctrl.CtrlNo] != null && specificEntries[ctrl.BusNo, ctrl.CtrlNo].ContainsKey(key))
                    {
                        ConfigEntry(hexDirectory, inners[i], specificEntries[ctrl.BusNo, ctrl.CtrlNo][key]);
                    }
                    //检查设备是否存在通用的升级项
                    else if (gengralEntries.ContainsKey(key))
                    {
                        ConfigEntry(hexDirectory, inners[i], gengralEntries[key]);
                    }
                }
                // Is set even when no controller matched, in which case CheckUpdateEnvironment
                // returns false because nothing is configured.
                canUpdate = true;
            }
            catch (Exception)
            {
                LogService.Log.Warning("固件自动升级配置文件错误，请检查！");
                canUpdate = false;
            }
        }

        /// <summary>
        ///  配置一个升级项
        /// </summary>
        private void ConfigEntry(string hexDiretory, InnerFirmwareUpdate inner, UpdateEntry entry)
        {
            var ctrl = inner.OwnerCtrl;
            // TargetVer needs at least three dot-separated parts. With fewer, the indexing below
            // throws, and ConfigUpdateFilesEx catches the exception and clears canUpdate.
            var target = entry.TargetVer.Split('.');

            // 如果更新配置文件中的版本与当前模块一致,使用上位机版本判断,否则使用逻辑判断
            var updateConfigFlag = false;
            if (int.TryParse(target[0], out int main))
            {
                if (int.TryParse(target[1], out int minor))
                {
                    if (int.TryParse(target[2], out int build))
                    {
                        // Uses the same main, minor, build ordering as ConfigUpdateFiles, so an
                        // equal or older target leaves the controller unassigned.
                        updateConfigFlag = main > ctrl.FirmwareVersion
                            || (main == ctrl.FirmwareVersion
                            && minor > ctrl.FirmwareMinorVersion)
                            || (main == ctrl.FirmwareVersion
                            && minor == ctrl.FirmwareMinorVersion
                            && build > ctrl.FirmwareBuildNo);
                    }
                }
            }

            if (updateConfigFlag)
            {
                // The Bin file is resolved against the configuration file's folder.
                inner.HexexPath = Path.Combine(hexDiretory, entry.Bin);
                inner.TargetVersion = entry.TargetVer;

                targerCount++;
            }
        }

        /// <summary>
        /// 检测升级环境，是否允许升级
        /// </summary>
        private bool CheckUpdateEnvironment()
        {
            // Clears Result on each read of NeedAutoUpdate, so Result holds only this check's
            // message until an update runs.
            Result = string.Empty;
            if (!isRealDevice)
            {
                Result = string.Format(LS("APP.CannotUpdateBySimulationevice", "当前为为仿真设备，无法执行升级！"));
                return false;
            }

            //统计已经配置需要执行升级的设备数
            var needExtecute = 0;
            // Counts controllers that have a hex path and are online. Configured controllers that
            // are offline are only logged.
            foreach (var inner in inners)
            {
                if (!string.IsNullOrEmpty(inner.HexexPath))
                {
                    if (inner.OwnerCtrl.Online)
                    {
                        needExtecute++;
                    }
                    else
                    {
                        LogService.Log.Inner(string.Format("FirmwareUpdate: 固件自动升级已配置，但设备" + inner.OwnerCtrl.TypeName + "离线"));
                    }
                }
            }

            // The offline message is set only when the configuration matched at least one
            // controller but every matched controller is offline.
            if (targerCount > 0 && needExtecute == 0)
            {
                Result = string.Format(LS("APP.CannotUpdateByLambdaOffline", "端子板已经离线，无法执行升级！"));
            }

            return needExtecute > 0;
        }
    }

    /// <summary>
    /// Holds one parsed Entry element: its type and version key, its target version text and its
    /// hex file name.
    /// </summary>
    internal class UpdateEntry
    {
        public UpdateEntry(string flag, string target, string bin)
        {
            Flag = flag;
            TargetVer = target;
            Bin = bin;
        }
        public string Flag { get; set; }
        public string TargetVer { get; set; }
        public string Bin { get; set; }
    }
}
