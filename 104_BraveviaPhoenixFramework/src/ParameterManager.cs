/*
 * Loads parameter and machine configuration into parameterItems, a dictionary of ParameterObject
 * keyed by path, publishes file paths into the CacheForm cache, and writes values back to files
 * and mappings. Launch must run before Initialize, because Initialize and the later methods use
 * the mapping and machineMappingList that Launch creates and registers in GCMM as
 * "MachineDataCol". Initialize reads the paths from PhoenixCarrier.PathSetting, builds
 * parameterItems and raises _savedFlag. After that, CheckAndSave arms a one-shot timer that calls
 * Save on a pool thread. Update and Load push values out through each mapping's BackReceiver,
 * Transfer applies the .transform change list around a device restart, and Terminate and Dispose
 * tear the state down.
 */
using System.Collections.Generic;
using System.Linq;

using Bravevia.Phoenix.Carrier;
using Bravevia.Phoenix.Infastructure;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.Framework
{
    [System.Obsolete]
    public class ParameterManager : System.IDisposable
    {
        // 参数文件内部定义路径
        public const string PARAMETER_FILE_LUA_PATH = "ParameterFilePath";
        public const string MACHINE_FILE_LUA_PATH = "MachineFilePath";
        public const string MACHINE_DIR = "MachineDir";

        /// <summary>
        /// Created disarmed, with due time and period both Infinite, and armed only by
        /// CheckAndSave.
        /// </summary>
        System.Threading.Timer delayTimer;

        List<MachineDataMapping> machineMappingList;
        ParameterDataMapping mapping;
        string _strParameterFilePath;

        /// <summary>
        /// True from the end of Initialize until Terminate, and CheckAndSave does nothing while it
        /// is false.
        /// </summary>
        bool _savedFlag;
        int _interruptCount;
        bool _disposed;

        /// <summary>
        /// 这是一个程序运行起来后，设定的不变的一个绑定参数文件地址。
        /// </summary>
        public string ParameterFilePath
        {
            get { return this._strParameterFilePath; }
            private set { this._strParameterFilePath = value; }
        }

        string _strMachineFile;
        /// <summary>
        /// 这是一个程序运行起来后，设定的不变的一个绑定设备参数文件地址。
        /// </summary>
        public string MachineFilePath
        {
            get { return this._strMachineFile; }
            private set { this._strMachineFile = value; }
        }

        string _strMachineDir;
        /// <summary>
        /// 这是一个程序运行起来后，设定的不变的一个绑定设备参数目录。
        /// </summary>
        public string MachineDir
        {
            get { return this._strMachineDir; }
            private set { this._strMachineDir = value; }
        }

        string _strParameterFilePath_m;

        /// <summary>
        /// 协同路径的工作
        /// </summary>
        public string ParameterFilePath_m
        {
            get { return this._strParameterFilePath_m; }
            private set { this._strParameterFilePath_m = value; }
        }

        string _strParameterFilePath_b;
        /// <summary>
        /// 协同路径的工作
        /// </summary>
        public string ParameterFilePath_b
        {
            get { return this._strParameterFilePath_b; }
            private set { this._strParameterFilePath_b = value; }
        }

        Dictionary<string, ParameterObject> parameterItems = new Dictionary<string, ParameterObject>();
        public Dictionary<string, ParameterObject> ParameterItems { get => parameterItems; }

        /// <summary>
        /// 是否有数据文件
        /// </summary>
        public bool HasDataFile
        {
            get
            {
                // Reads machineMappingList, which is null until Launch has run.
                return this.machineMappingList.Count > 0;
            }
        }

        public ParameterManager()
        {
            // The callback runs on a thread-pool thread, so a save armed by CheckAndSave runs
            // alongside whatever the caller does next.
            delayTimer = new System.Threading.Timer(o => DelaySave(), null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// 内置的初始化
        /// </summary>
        public void Initialize()
        {
            ParameterFilePath = PhoenixCarrier.PathSetting["参数配置文件"];
            ParameterFilePath_m = PhoenixCarrier.PathSetting["参数配置文件_m"];
            ParameterFilePath_b = PhoenixCarrier.PathSetting["参数配置文件_b"];
            MachineFilePath = PhoenixCarrier.PathSetting["设备参数配置文件"];
            MachineDir = PhoenixCarrier.PathSetting["设备参数配置目录"];

            // Add Gnerate Meta data
            CacheForm.格式按明(CacheForm.明缓存)["parameterManager.parameterFilePath"] = ParameterFilePath;
            CacheForm.格式按明(CacheForm.明缓存)["parameterManager.parameterFilePath_m"] = ParameterFilePath_m;
            CacheForm.格式按明(CacheForm.明缓存)["parameterManager.parameterFilePath_b"] = ParameterFilePath_b;
            CacheForm.格式按明(CacheForm.明缓存)["parameterManager.machineFilePath"] = MachineFilePath;
            CacheForm.格式按明(CacheForm.明缓存)["parameterManager.machineDir"] = MachineDir;

            // BuildParameterObject needs the paths set above. _savedFlag is raised only after it
            // returns, so no delayed save can start while parameterItems is still being filled.
            BuildParameterObject();
            _savedFlag = true;
        }

        /// <summary>
        /// 构建参数对象
        /// </summary>
        void BuildParameterObject()
        {
            ZDSZ.方法位置 = GetType().FullName + ".BuildParameterObject";

            // Each mapping with a null ParameterTable is reported and skipped. The others get
            // their MachinePath stored under MACHINE_FILE_LUA_PATH before their table is parsed. A
            // false result from Each also shows the load-error message.
            if (!machineMappingList.Each(mapping =>
            {
                var table = mapping.ParameterTable;
                if (table == null)
                {
                    ZDSZ.显示对话框信息("设备信息文件为空");
                    return;
                }
                mapping.Para_Set[ParameterManager.MACHINE_FILE_LUA_PATH] = mapping.MachinePath;

                ParseParameterTable(mapping.ParameterTable);
            }, () => ZDSZ.显示对话框信息("设备参数文件加载发生错误！设备不可用，请联系工控供应商解决")))
            {
                ZDSZ.显示对话框信息("设备参数文件加载发生错误！设备不可用，请联系工控供应商解决");
            }
            //加载参数文件
            mapping.Para_Set[ParameterManager.PARAMETER_FILE_LUA_PATH] = ParameterFilePath;
            // ParseParameterTable uses Dictionary.Add, so a key met in more than one parsed table
            // throws ArgumentException and stops the build.
            ParseParameterTable(mapping.ParameterTable);
            //加载管理配置文件
            mapping.Para_Set[ParameterManager.PARAMETER_FILE_LUA_PATH] = ParameterFilePath_m;
            ParseParameterTable(mapping.ParameterTable);

            // 在此之前parameterItems需要构建完成
            // 继续创建元数据
            string dir = MachineDir;
            // Each subdirectory of MachineDir is one machine. Its object file is deserialised,
            // built and scanned, and its table is copied into the cache. Its three file paths are
            // then derived from the directory before Initialization and registration in
            // MachineItem.
            foreach (string subDir in System.IO.Directory.GetDirectories(dir))
            {
                System.ArgumentException ae = null;
                Machine Info = new Machine(UtilsExpand.Instance.DeserializeFromFile<Machine>(subDir + "\\对象配置文件.xml", out ae));

                Info.ParameterTable = Info.GetDictionary();
                Info.Path_Directory = subDir;
                MachineProperty.BuildMachine(Info);
                Scanner.MachineScanner(Info);
                Info.ParameterTable.Each(pair => CacheForm.格式按明(CacheForm.明缓存)[pair.Key] = pair.Value);
                Info.Path = Info.Path_Directory + "\\参数配置文件.xml";
                Info.LuaPath = Info.Path_Directory + "\\参数配置文件_s.xml";
                Info.MachinePath = Info.Path_Directory + "\\设备配置文件.xml";
                Info.Initialization();
                MachineItem.Add(Info);

                // These keys are overwritten on every pass. After the loop they hold the paths of
                // the last subdirectory returned by GetDirectories, replacing the values
                // Initialize wrote.
                CacheForm.格式按明(CacheForm.明缓存)["parameterManager.parameterFilePath"] = Info.Path;
                CacheForm.格式按明(CacheForm.明缓存)["parameterManager.machineFilePath"] = Info.MachinePath;
                CacheForm.格式按明(CacheForm.明缓存)["parameterManager.machineDir"] = Info.Path_Directory;
            }
        }

        /// <summary>
        /// Flattens the table into string pairs through AddLuaVarTable, then creates one
        /// ParameterObject per key. For key "speed", Path is the mapping lookup of "speed" and
        /// CarrierPath is the lookup of "speed_m".
        /// </summary>
        private void ParseParameterTable(object table)
        {
            //初始化parameterInfo
            Dictionary<string, string> pd = new Dictionary<string, string>();

            ParameterObject.AddLuaVarTable(ref pd, table);

            foreach (string key in pd.Keys)
            {
                parameterItems.Add(key, new ParameterObject()
                {
                    Key = key,
                    Value = pd[key],
                    Path = machineMappingList.TryGetValue(key),
                    CarrierPath = machineMappingList.TryGetValue(key + "_m")
                });
            }
        }

        /// <summary>
        /// 启动
        /// </summary>
        public void Launch()
        {
            // GCMM receives the list object itself, so mappings added to it through
            // "MachineDataCol" are the ones this class later parses, loads and saves.
            mapping = new ParameterDataMapping();
            machineMappingList = new List<MachineDataMapping>();
            GCMM.Add("MachineDataCol", machineMappingList);
        }

        public void Terminate()
        {
            // Clearing _savedFlag stops CheckAndSave from arming the timer. Fresh empty mapping
            // objects replace the old ones, so methods that read them still find non-null
            // instances.
            GCMM.Remove("MachineDataCol");
            _savedFlag = false;
            mapping = new ParameterDataMapping();
            machineMappingList = new List<MachineDataMapping>();
        }

        /// <summary>
        /// 从文件传送到内存
        /// </summary>
        public void Transfer()
        {
            // 传送的时候先检查变更的项目。将刚才所做的变更后存储的内容同步到最新。
            // 当且仅当从控制句柄发生传送时，才会出现两个状态列表不同的情况
            var changesPathes = GetTransformMap(this._strMachineDir);
            // Each recorded path is bound and its Item1 replaced from the recorded value before
            // the devices are stopped.
            foreach (var kv in changesPathes)
            {
                // 设备路径先更新
                var p = UtilsExpand.BindField(kv.Key);
                p.Item1 = p.BeginExec().Substitute(kv.Value);
            }
            // Order matters: devices stop, every parameter is checked, a forced Save writes them
            // all while the devices are down, and only then are the devices relaunched.
            DeviceManager.Instance.MachineTerminate();
            //矫正数据文件
            foreach (ParameterObject po in parameterItems.Values)
            {
                po.Check();
            }
            Save(true);
            DeviceManager.Instance.MachineLaunch();
        }
        
        /// <summary>
        /// 获取传送项目的目录树结构
        /// </summary>
        /// <param name="dir">首扫描目录</param>
        /// <returns>展开的路径，如果重复，则持续深入，以生成排重名册</returns>
        private Dictionary<string, string> GetTransformMap(string dir)
        {
            // The file MachineDir/.transform must exist, or the StreamReader throws
            // FileNotFoundException.
            var changesPathes = new Dictionary<string, string>();
            // 首先读取变化记录
            using (System.IO.StreamReader sr = new System.IO.StreamReader(dir + "/.transform"))
            {
                // 路径头记忆（缓存）
                string prefixPath = null;
                // 持续记录
                while (!sr.EndOfStream)
                {
                    var line = sr.ReadLine();
                    // A line containing the marker sets the prefix to the text after its last
                    // full-width colon, with <br /> removed. For example, a header ending "：A1<br
                    // />" gives prefix "A1". Lines before the first header are skipped.
                    if(line.Contains("机器"))
                    {
                        // 存储路径头
                        prefixPath = line.Substring(line.LastIndexOf("：") + 1).Replace("<br />", "");
                    }
                    else
                    {
                        // With prefix "A1", the line "speed:10<br />" becomes "A1.speed:10<br />"
                        // and is recorded as key "A1.speed" with value "10". A later line for the
                        // same key replaces the earlier value.
                        if(prefixPath != null)
                        {
                            // 在沒有行号标记情况下不会对路径进行输出
                            ParseTransformLine(prefixPath + "." + line, ref changesPathes);
                        }
                    }
                }
            }
            return changesPathes;
        }

        /// <summary>
        /// 解析一行变化记录
        /// </summary>
        /// <param name="line">路径:值</param>
        /// <param name="changesPathes">变化记录</param>
        private void ParseTransformLine(string line, ref Dictionary<string, string> changesPathes)
        {
            // Splits at the first ASCII colon of the combined string, so a colon inside the prefix
            // would split there. A line with no colon is ignored.
            int p = line.IndexOf(":");
            if (p < 0) return;
            changesPathes[line.Substring(0, p)] = line.Substring(p + 1).Replace("<br />", "");
        }

        /// <summary>
        /// 将工作参数回显到界面中
        /// </summary>
        public void Load()
        {
            // Needs at least one mapping, since First throws on an empty list. Each ValueText of
            // the first mapping must also be a parameterItems key, or the indexer throws
            // KeyNotFoundException.
            foreach (ObjectProperty ma in machineMappingList.First().PropertyInfos)
            {
                //每个字段地址从设备参数读取
                var po = parameterItems[ma.ValueText];
                po.CheckAndUpdate();
                //映射po
                ma.po = po;
            }

            // Only Para_Set keys that are also parameters are sent, and only to receivers without
            // a head.
            foreach (string s in mapping.Para_Set.Keys)
            {
                ParameterObject po;

                if (parameterItems.TryGetValue(s, out po))
                {
                    //映射更新通知 将参数映射出去，但如果路径有head就不处理
                    foreach (MachineDataMapping mdm in machineMappingList)
                    {
                        if (mdm.BackReceiver.HasHead)
                        {
                            continue;
                        }
                        mdm.BackReceiver.BackSend(s, po.Value);
                    }
                }
            }
        }

        /// <summary>
        /// 自己的更新方法
        /// </summary>
        /// <param name="path">路径【重要】key = value消息从核心过来,要附加到哪里去，在哪里处理。</param>
        public void Update(string path)
        {
            // 不会在这个地方处理chb参数
            if(parameterItems.ContainsKey(path))
            {
                // Receivers are notified only when Update reports a change.
                if(parameterItems[path].Update())
                {
                    //映射更新通知 将参数映射出去，但如果路径有head就不处理
                    foreach (MachineDataMapping mdm in machineMappingList)
                    {
                        if (mdm.BackReceiver.HasHead)
                        {
                            continue;
                        }
                        mdm.BackReceiver.BackSend(path, parameterItems[path].Value);
                    }
                }
            }
            else{
                // An unregistered path is written, as the accessor's value wrapped in CDATA, into
                // the carrier file mapped for path + "_m", or into ParameterFilePath when none is
                // mapped. Nothing is written when either lookup returns the path itself.
                var accessor = Phoenix.GetAccessor(path);
                // 如果节点不受到管制（既未注册的项目） 修改后的任何变化内容会清除
                var carrierPath = machineMappingList.TryGetValue(path + "_m");
                var machinePath = machineMappingList.TryGetValue(path);
                if(carrierPath != path && machinePath != path) // 加载的路径的处理已经处理了源值的更新
                    XmlToLuaFileConverter.replaceXMLByMemberAccessor(carrierPath??ParameterFilePath, path, $"<![CDATA[{accessor.Value}]]>");
            }
        }

        public void CheckAndUpdate(string path)
        {

        }

        // save 的时候真是会写入文件的。
        public void CheckAndSave()
        {
            if (_savedFlag)
            {
                // A period of 0 makes the timer one-shot, and each call pushes the due time back.
                // For example, calls at 0, 100 and 200 ms lead to a single Save at about 500 ms.
                delayTimer.Change(300, 0);
            }
        }

        public void Save(bool isForced = false)
        {
            // Backs up every parameter with the given force flag, saves the main mapping, then
            // saves each machine mapping. Only this last loop runs under the lock, which is taken
            // on the current list instance that Launch and Terminate replace.
            ZDSZ.方法位置 = GetType().FullName + ".Save";
            foreach (ParameterObject o in parameterItems.Values)
            {
                o.Backup(isForced);
            }
            mapping.Save();
            lock (this.machineMappingList)
            {
                foreach (MachineDataMapping m in machineMappingList)
                {
                    GetDB(m.MachineTableName, m.ParameterTable);
                    m.Save();
                }
            }
        }

        public bool Backup(string path, bool isForce)
        {
            ParameterObject po;
            // For a path that is not a registered parameter, nothing is done and false is
            // returned.
            if (parameterItems.TryGetValue(path, out po))
            {
                po.Backup(isForce);
                return true;
            }
            return false;
        }

        public bool Recover(string path)
        {
            // The file update decides the result. The in-memory backup is refreshed only when the
            // update succeeds and the path is a registered parameter.
            var bRes = UtilsExpand.UpdateLuaFileBySingleLocation(ParameterFilePath, path);
            if (bRes && parameterItems.ContainsKey(path))
            {
                parameterItems[path].Backup(false);
            }
            return bRes;
        }

        static void GetDB(string tn, Dictionary<string, object> dv)
        {
        }

        /// <summary>
        /// 延时保存
        /// </summary>
        private void DelaySave()
        {
            // A timer callback already queued when Dispose ran still reaches here, and this flag
            // stops it from saving.
            if (_disposed) return;
            Save();
        }

        #region IDispose实现区域
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // A second call returns at once. Parameters are disposed before the dictionary is
            // cleared, and the timer is disposed last.
            if (_disposed) return;
            if (disposing)
            {
                //释放托管资源
                foreach (KeyValuePair<string, ParameterObject> pair in parameterItems)
                {
                    pair.Value.Dispose();
                }
                parameterItems.Clear();
                foreach (MachineDataMapping m in machineMappingList)
                {
                    m.Dispose();
                }
                mapping.Dispose();
                machineMappingList.Clear();
                delayTimer.Dispose();
            }
            _disposed = true;
        }
        #endregion
    }
}
