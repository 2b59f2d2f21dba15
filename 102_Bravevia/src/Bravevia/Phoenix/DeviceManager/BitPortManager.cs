/*
 * Builds the input and output bit port catalogues for every controller in a topology, keyed by
 * "controller.port". Launch first loads two layered configurations: the logical-to-physical IO map
 * and the per-port attribute overrides. Each is read from the default config dir, then the OEM
 * dir, then the configured path, so later files win. Launch then reads each controller's device
 * file and merges each declared port with those overrides and with descriptions found by reverse
 * lookup in the IO map. The results fill InBitPorts and OutBitPorts. Configuration faults are
 * reported as self-test entries or warnings instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using Bravevia.MotionControl;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.DeviceManager
{
    public class BitPortManager
    {
        #region Fields


        /// <summary>
        /// TAG_DEVICE and the folder name below build the device file path
        /// BootDir\DriverCH365\&lt;TypeName&gt;.device that Launch opens for each controller.
        /// </summary>
        const string TAG_DEVICE = ".device";
        const string TAG_CTRL_INVENTORY_PATH = "DriverCH365";

        /// <summary>
        /// Maps a logical port path to a physical port path, with prefixes already stripped by
        /// TransPortPath. LoadIOMap fills it, and GetPortPath and GetLogicMap search it in reverse
        /// by value.
        /// </summary>
        Dictionary<string, string> ioMap;
        /// <summary>
        /// Controllers by name, as passed to the constructor; it may be null, in which case Launch
        /// throws.
        /// </summary>
        Dictionary<string, Controller> topology;
        /// <summary>
        /// Per controller name and then per port name, the attribute overrides merged from the bit
        /// port configuration files; each value is a normalized string or null when unset.
        /// </summary>
        Dictionary<string, Dictionary<string, DefPortInfo>> portInfosDict;

        #endregion

        #region Properties

        /// <summary>
        /// Input ports found by Launch, keyed by "controller.port"; empty until Launch runs.
        /// </summary>
        public Dictionary<string, BitPortInfo> InBitPorts { get; private set; }

        /// <summary>
        /// Output ports found by Launch, keyed the same way as InBitPorts.
        /// </summary>
        public Dictionary<string, BitPortInfo> OutBitPorts { get; private set; }
        #endregion

        #region Construction
        /// <summary>
        /// Backing field for BitportCfgPath; blank until first read.
        /// </summary>
        private string bitportCfgPath = string.Empty;
        /// <summary>
        /// Only allocates the empty maps; no file is read until Launch.
        /// </summary>
        public BitPortManager(Dictionary<string, Controller> topology)
        {
            Log.Inner("BitPortManager.Ctor: Enter");
            this.topology = topology;
            ioMap = new Dictionary<string, string>();
            InBitPorts = new Dictionary<string, BitPortInfo>();
            OutBitPorts = new Dictionary<string, BitPortInfo>();
            portInfosDict = new Dictionary<string, Dictionary<string, DefPortInfo>>();
            Log.Inner("BitPortManager.Ctor: Leave");
        }

        /// <summary>
        /// Read lazily from the "BitPortFilePath" setting and cached; it is read again only while
        /// the cached value is blank.
        /// </summary>
        private string BitportCfgPath
        {
            get
            {
                if (string.IsNullOrWhiteSpace(bitportCfgPath))
                {
                    bitportCfgPath = Runtime.Instance.Setting["BitPortFilePath"].ToString();
                }
                return bitportCfgPath;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Order matters: GenerateDefPortInfos must fill ioMap and portInfosDict before the device
        /// files are read, because every port lookup below depends on them.
        /// </summary>
        public void Launch()
        {
            // The constructor accepts null, so a missing topology only surfaces here.
            if (topology == null)
            {
                throw new Exception("Topology is null!");
            }
            GenerateDefPortInfos();
            foreach (var ctrlPair in topology)
            {
                // Controllers whose owner's FnapName is "AdapterBus" are skipped entirely, so no
                // ports are registered for them.
                if (ctrlPair.Value.Owner.FnapName.Equals("AdapterBus"))
                {// 隔离设备适配器

                    continue;
                }
                    
                var ctrlName = ctrlPair.Key;
                var curCtrl = ctrlPair.Value;
                var deviceCfg = curCtrl.TypeName + TAG_DEVICE;
                // For example, TypeName "X" opens BootDir\DriverCH365\X.device. A missing or
                // malformed file throws out of Launch, because the try below only wraps the
                // per-element body.
                var cfgPath = Path.Combine(Runtime.Instance.Setting.BootDir,TAG_CTRL_INVENTORY_PATH,deviceCfg);
                // Stays null when the configuration has no entry for this controller; then only
                // the device file's own attributes are used.
                var curDefPortInfoMap = default(Dictionary<string, DefPortInfo>);
                if (portInfosDict.ContainsKey(ctrlName))
                {
                    curDefPortInfoMap = portInfosDict[ctrlName];
                }
                using (XmlReader xr = XmlReader.Create(cfgPath))
                {
                    while (xr.Read())
                    {
                        if (xr.NodeType != XmlNodeType.Element)
                        {
                            continue;
                        }
                        try
                        {
                            // Only InputBitPort and OutputBitPort elements, at any depth, become
                            // ports.
                            if (xr.Name != "InputBitPort" && xr.Name != "OutputBitPort")
                            {
                                continue;
                            }
                            var portName = xr.GetAttribute("Name");
                            // This is the dictionary key and the physical path that ioMap values
                            // are compared with. For example, controller "Card1" and port "In0"
                            // give "Card1.In0".
                            var portPath = ctrlName + "." + portName;
                            var bitPort = curCtrl.GetBitPort(portName);
                            var canSetPolarity = xr.GetAttribute("CanSetPolarity");
                            var canSetFilter = xr.GetAttribute("CanSetFilter");
                            // Polarity from the device file; a valid configured value replaces it
                            // below.
                            var polarity = xr.GetAttribute("Polarity");
                            var attrMap = new Dictionary<string, string>();
                            // Applies the configuration overrides. Values were already normalized
                            // by LoadRefPortInfo, so these parse checks mainly skip nulls.
                            // IsFilter, SampleInterval and IsVisible are added only when set,
                            // while a set polarity replaces the device default.
                            if (curDefPortInfoMap != null && curDefPortInfoMap.ContainsKey(portName))
                            {
                                var portInfo = curDefPortInfoMap[portName];
                                bool isFilter;
                                if (!string.IsNullOrWhiteSpace(portInfo.IsFilter) && bool.TryParse(portInfo.IsFilter, out isFilter))
                                {
                                    attrMap.Add("IsFilter", portInfo.IsFilter);
                                }
                                bool customPolarity;
                                if (!string.IsNullOrWhiteSpace(portInfo.Polarity) && bool.TryParse(portInfo.Polarity, out customPolarity))
                                {
                                    polarity = portInfo.Polarity;
                                }
                                ushort sampleInterval;
                                if (!string.IsNullOrWhiteSpace(portInfo.SampleInterval) && ushort.TryParse(portInfo.SampleInterval, out sampleInterval))
                                {
                                    attrMap.Add("SampleInterval", portInfo.SampleInterval);
                                }
                                bool show;
                                if (!string.IsNullOrWhiteSpace(portInfo.IsVisible) && bool.TryParse(portInfo.IsVisible, out show))
                                {
                                    attrMap.Add("IsVisible", portInfo.IsVisible);
                                }
                            }
                            // Lists every logical name mapped to this physical path, comma-joined.
                            // An unmapped port gives an empty string, which splits into one blank
                            // entry that the loop skips.
                            var pathsStr = GetPortPath(portPath, ioMap);//物理端口串
                            var paths = pathsStr.Split(',');//物理端口数组
                            var sb = new StringBuilder();
                            for (int i = 0; i < paths.Length; i++)
                            {

                                if (!string.IsNullOrWhiteSpace(paths[i]))
                                {
                                    // Each logical name must resolve to an accessor. If it does
                                    // not, the throw goes to the catch below, and the port is
                                    // logged and left out of both dictionaries.
                                    var sharpPointer = Framework.Phoenix.GetAccessor(Framework.Phoenix.Prefix_Sharp + paths[i]);//继电器对应的物理端口
                                    if (sharpPointer == null)
                                    {
                                        throw new Exception(string.Format("{0} is null", paths[i]));
                                    }
                                    var attr = AttrService.GetAttrs(sharpPointer);
                                    if (attr != null && attr.ContainsKey("Desc"))
                                    {
                                        // Descriptions are joined with "/"; for example, two
                                        // mapped names described "Lamp" and "Buzzer" give
                                        // "Lamp/Buzzer". Names without a Desc add nothing.
                                        if (sb.Length == 0)
                                        {
                                            sb.Append(attr["Desc"].ToString());
                                        }
                                        else
                                        {
                                            sb.Append("/");
                                            sb.Append(attr["Desc"].ToString());
                                        }
                                    }
                                }
                            }
                            // Falls back to the localized unused-port text when no mapped name has
                            // a description.
                            var portDesc = string.IsNullOrWhiteSpace(sb.ToString()) ? Localizer.LS("DeviceManager.UndefindPort", "未使用的端口") : sb.ToString();
                            // Polarity is recorded only when non-blank, so readers of attrMap must
                            // allow it to be missing.
                            if (!string.IsNullOrWhiteSpace(polarity))
                            {
                                attrMap.Add("Polarity", polarity);
                            }
                            attrMap.Add("OwnerCtrl", ctrlName);//控制卡名称
                            attrMap.Add("Name", portName);//端口名称
                            // CanSetPolarity and CanSetFilter are stored as read and are null when
                            // the device file omits them.
                            attrMap.Add("CanSetPolarity", canSetPolarity);
                            attrMap.Add("CanSetFilter", canSetFilter);
                            attrMap.Add("Path", portPath);//物理端口
                            attrMap.Add("Desc", portDesc);//端口描述
                            // The last BitPortInfo argument is false for inputs and true for
                            // outputs. Dictionary.Add throws on a repeated port path; the catch
                            // then logs it, and the first entry stays.
                            if (xr.Name == "InputBitPort")
                            {
                                InBitPorts.Add(portPath, new BitPortInfo(curCtrl, bitPort, attrMap, GetLogicMap(portPath),false));
                            }
                            else
                            {
                                OutBitPorts.Add(portPath, new BitPortInfo(curCtrl, bitPort, attrMap, GetLogicMap(portPath),true));
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure affects only the current element; the reader continues
                            // with the next one.
                            Log.Warning("端口信息初始化失败，失败原因：" + ex.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears Test on every port that is not read-only, in both dictionaries; the ports
        /// themselves stay registered.
        /// </summary>
        public void Terminate()
        {
            foreach (var portPair in InBitPorts)
            {
                if (!portPair.Value.IsReadOnly)
                {
                    portPair.Value.Test = null;
                }
            }
            foreach (var portPair in OutBitPorts)
            {
                if (!portPair.Value.IsReadOnly)
                {
                    portPair.Value.Test = null;
                }
            }
        }
        /// <summary>
        /// Takes the file name from the "IOFilePath" setting and reads that file from the default
        /// config dir, then the OEM dir, then the full configured path. All are read into ioMap in
        /// that order, so later mappings replace or remove earlier ones.
        /// </summary>
        bool LoadIOMap()
        {
            try
            {
                string ioFilePath = Runtime.Instance.Setting["IOFilePath"].ToString();
                string ioFile = Path.GetFileName(ioFilePath);
                string oemIOFilePath = Path.Combine(Runtime.Instance.Setting.OEMConfigDir, ioFile);
                string bootIOFilePath = Path.Combine(Runtime.Instance.Setting.DefaultConfigDir, ioFile);
                // The non-short-circuit | makes all three loads run even after one succeeds; the
                // result is true if any file loaded. For example, with only the OEM file present:
                // false | true | false = true.
                return LoadIOFileXml(bootIOFilePath) | LoadIOFileXml(oemIOFilePath) | LoadIOFileXml(ioFilePath);
            }
            catch (Exception ex)
            {
                Log.Warning("端口映射装载失败，失败原因：" + ex.Message);
                return false;
            }
        }

        private void GenerateDefPortInfos()
        {
            // Clearing ioMap first makes each call rebuild the IO map from the files alone.
            ioMap.Clear();
            // A failed IO map is only logged; ports are still built, but without logical names or
            // descriptions.
            if (!LoadIOMap())
            {
                Log.Warning("端口配置初始化失败：不是有效的端口映射表！");
            }
            string bitPortFile = Path.GetFileName(BitportCfgPath);
            string oemBitPortFilePath = Path.Combine(Runtime.Instance.Setting.OEMConfigDir, bitPortFile);
            string bootBitPortFilePath = Path.Combine(Runtime.Instance.Setting.DefaultConfigDir, bitPortFile);
            // Uses the same layering as the IO map: default dir, then OEM dir, then the configured
            // path, each merging into portInfosDict.
            LoadRefPortInfo(bootBitPortFilePath);
            LoadRefPortInfo(oemBitPortFilePath);
            LoadRefPortInfo(BitportCfgPath, true);
        }

        /// <summary>
        /// Routes a configuration problem into the POST self-test report under the localized
        /// port-info title, with the file path and message.
        /// </summary>
        private void CheckData(SelfTestLogLevel level, string path, string msg)
        {
            POST.AddSelfTestInfo(Localizer.LS("DeviceManager.BitportTransTitle", "端口信息"), level, new SelfTestLogInfo()
            {
                Path = path,
                Context = msg
            });
        }

        /// <summary>
        /// Reads one bit port configuration file: a Controllers root with Controller children that
        /// have a Name. Their InputBitPort and OutputBitPort children carry optional IsFilter,
        /// Polarity, SampleInterval and IsVisible attributes. A missing file is skipped silently. A
        /// parse error or a wrong root is reported, and nothing from the file is used.
        /// </summary>
        void LoadRefPortInfo(string xmlpath, bool isNodify = false)
        {
            if (!File.Exists(xmlpath))
            {
                return;
            }
            try
            {
                XmlDocument xml = new XmlDocument();
                try
                {
                    xml.Load(xmlpath);
                }
                catch (XmlException xmlEx)
                {
                    CheckData(SelfTestLogLevel.Error, xmlpath, xmlEx.Message);
                    return;
                }
                if (xml.DocumentElement.Name != "Controllers")
                {
                    CheckData(SelfTestLogLevel.Error, xmlpath, Localizer.LS("DeviceManager.BitportCFG_FileError", "配置文件结构错误！"));
                    return;
                }
                foreach (var item in xml.DocumentElement.ChildNodes)
                {
                    var lc = item as XmlElement;
                    if (lc == null || lc.Name != "Controller")
                    {
                        continue;
                    }
                    var ctrlName = lc.GetAttribute("Name");
                    // Controller and port elements without a Name are ignored without a report.
                    if (string.IsNullOrEmpty(ctrlName))
                    {
                        continue;
                    }
                    var defPortInfoDic = new Dictionary<string, DefPortInfo>();
                    // Names already reported as duplicates in this Controller, so a port repeated
                    // three times is reported once; the first occurrence is kept.
                    var dumpPorts = new List<string>();
                    foreach (var portNode in lc.ChildNodes)
                    {
                        var portElmt = portNode as XmlElement;
                        if (portElmt == null || (portElmt.Name != "InputBitPort" && portElmt.Name != "OutputBitPort"))
                        {
                            continue;
                        }
                        var portName = portElmt.GetAttribute("Name");
                        if (string.IsNullOrEmpty(portName))
                        {
                            continue;
                        }
                        if (defPortInfoDic.ContainsKey(portName))
                        {
                            if (!dumpPorts.Contains(portName))
                            {
                                dumpPorts.Add(portName);
                                CheckData(SelfTestLogLevel.Error, xmlpath, string.Format(Localizer.LS("DeviceManager.BitportCFG_RepeatError", "存在重复的端口配置 ,{0}.{1}！"), ctrlName, portName));
                            }
                            continue;
                        }
                        // Each attribute is handled the same way. A valid value is stored
                        // normalized; for example, "TRUE" becomes "True". An absent attribute, for
                        // which GetAttribute returns empty, leaves null silently. A non-empty
                        // invalid value leaves null and is reported.
                        var defPortInfo = default(DefPortInfo);
                        bool isfilter;
                        if (bool.TryParse(portElmt.GetAttribute("IsFilter"), out isfilter))
                        {
                            defPortInfo.IsFilter = isfilter.ToString();
                        }
                        else
                        {
                            defPortInfo.IsFilter = null;
                            if (!string.IsNullOrWhiteSpace(portElmt.GetAttribute("IsFilter")))
                            {
                                CheckData(SelfTestLogLevel.Error, xmlpath, string.Format(Localizer.LS("DeviceManager.BitportCFG_IsFilterPropError", "存在错误的端口属性配置 ,{0}.{1}.IsFilter！"), ctrlName, portName));
                            }
                        }

                        bool polarity;
                        if (bool.TryParse(portElmt.GetAttribute("Polarity"), out polarity))
                        {
                            defPortInfo.Polarity = polarity.ToString();
                        }
                        else
                        {
                            defPortInfo.Polarity = null;
                            if (!string.IsNullOrWhiteSpace(portElmt.GetAttribute("Polarity")))
                            {
                                CheckData(SelfTestLogLevel.Error, xmlpath, string.Format(Localizer.LS("DeviceManager.BitportCFG_PolarityPropError", "存在错误的端口属性配置 , {0}.{1}.Polarity！"), ctrlName, portName));
                            }
                        }

                        ushort sampleInterval;
                        // SampleInterval must fit an unsigned 16-bit value, 0 to 65535; for
                        // example, "70000" or "-1" is reported and left unset.
                        if (ushort.TryParse(portElmt.GetAttribute("SampleInterval"), out sampleInterval))
                        {
                            defPortInfo.SampleInterval = sampleInterval.ToString();
                        }
                        else
                        {
                            defPortInfo.SampleInterval = null;
                            if (!string.IsNullOrWhiteSpace(portElmt.GetAttribute("SampleInterval")))
                            {
                                CheckData(SelfTestLogLevel.Error, xmlpath, string.Format(Localizer.LS("DeviceManager.BitportCFG_SampleIntervalPropError", "存在错误的端口属性配置 ,{0}.{1}.SampleInterval！"), ctrlName, portName));
                            }

                        }
                        bool isVisible;
                        if (bool.TryParse(portElmt.GetAttribute("IsVisible"), out isVisible))
                        {
                            defPortInfo.IsVisible = isVisible.ToString();
                        }
                        else
                        {
                            // IsVisible defaults to "True" instead of null, so it is never unset.
                            defPortInfo.IsVisible = true.ToString();
                            if (!string.IsNullOrWhiteSpace(portElmt.GetAttribute("IsVisible")))
                            {
                                CheckData(SelfTestLogLevel.Error, xmlpath, string.Format(Localizer.LS("DeviceManager.BitportCFG_IsVisiblePropError", "存在错误的端口属性配置 ,{0}.{1}.IsVisible！"), ctrlName, portName));
                            }
                        }
                        defPortInfoDic.Add(portName, defPortInfo);
                    }
                    // The first occurrence of a controller name stores the new map. Later files,
                    // or later Controller elements with the same name, merge into it.
                    if (!portInfosDict.ContainsKey(ctrlName))
                    {
                        portInfosDict.Add(ctrlName, defPortInfoDic);
                    }
                    else
                    {
                        foreach (var portEntry in defPortInfoDic)
                        {
                            if (portInfosDict[ctrlName].ContainsKey(portEntry.Key))
                            {
                                var cachedVal = portInfosDict[ctrlName][portEntry.Key];
                                var newVal = portEntry.Value;
                                // Only attributes the newer entry sets override the cached ones,
                                // so a later file can change one attribute without repeating the
                                // rest.
                                if (newVal.IsFilter != null)
                                {
                                    cachedVal.IsFilter = newVal.IsFilter;
                                }
                                if (newVal.IsVisible != null)
                                {
                                    cachedVal.IsVisible = newVal.IsVisible;
                                }
                                if (newVal.Polarity != null)
                                {
                                    cachedVal.Polarity = newVal.Polarity;
                                }
                                if (newVal.SampleInterval != null)
                                {
                                    cachedVal.SampleInterval = newVal.SampleInterval;
                                }
                                // The merged value is written back so that it replaces the stored
                                // entry.
                                portInfosDict[ctrlName][portEntry.Key] = cachedVal;
                            }
                            else
                            {
                                portInfosDict[ctrlName].Add(portEntry.Key, portEntry.Value);
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Unexpected errors are reported; entries merged before the error remain in
                // portInfosDict.
                CheckData(SelfTestLogLevel.Error, xmlpath, string.Format(Localizer.LS("DeviceManager.BitportCFG_UnknownError", "载入配置文件发生意外的错误 {0}"), err.Message));
            }

        }
        /// <summary>
        /// Returns every key of portsTable whose value equals phyPath, comma-separated in
        /// enumeration order, or empty when none match. For example,
        /// {"A":"Card1.In0","B":"Card1.In0"} with "Card1.In0" gives "A,B".
        /// </summary>
        string GetPortPath(string phyPath, Dictionary<string, string> portsTable)
        {
            var sb = new StringBuilder();
            foreach (var port in portsTable)
            {
                if (port.Value != null && port.Value.Equals(phyPath))
                {
                    if (sb.Length == 0)
                    {
                        sb.Append(port.Key);
                    }
                    else
                    {
                        sb.Append(",");
                        sb.Append(port.Key);
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Maps each logical name that ioMap points at path to its Desc attribute, or to an empty
        /// string when there is none. A blank path throws; in Launch that sends the port to the
        /// catch.
        /// </summary>
        Dictionary<string, string> GetLogicMap(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new Exception("path is null");
            }
            var logicMapDict = new Dictionary<string, string>();
            foreach (var item in ioMap)
            {
                if (item.Value.Equals(path))
                {
                    var props = AttrService.GetAttrs(Framework.Phoenix.Prefix_Sharp + item.Key);
                    if (props.ContainsKey("Desc"))
                    {
                        logicMapDict.Add(item.Key, props["Desc"].ToString());
                    }
                    else
                    {
                        logicMapDict.Add(item.Key, string.Empty);
                    }
                }
            }
            return logicMapDict;
        }

        bool LoadIOFileXml(string path, bool isNotify = false)
        {
            if (!File.Exists(path))
            {
                return false;
            }
            try
            {
                XmlDocument xml = new XmlDocument();
                xml.Load(path);
                if (xml.DocumentElement.Name != "IO")
                {
                    return false;
                }
                foreach (var item in xml.DocumentElement.ChildNodes)
                {
                    var le = item as XmlElement;
                    if (le == null)
                    {
                        continue;
                    }
                    if (le.Name == "I" || le.Name == "O")
                    {
                        // Mappings are applied one by one, so a failure midway leaves the earlier
                        // ones in ioMap.
                        LoadIOInfo(ref ioMap, le, isNotify);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write("Inner", path + ": " + ex.Message);
                return false;
            }
            return true;
        }
        void LoadIOInfo(ref Dictionary<string, string> cacheDic, XmlElement lp, bool isNodify)
        {
            var logicPath = TransPortPath(lp.Attributes["L"]?.Value);
            var phyPath = TransPortPath(lp.Attributes["P"]?.Value);

            if (string.IsNullOrWhiteSpace(phyPath))
            {
                if (logicPath != null && cacheDic.ContainsKey(logicPath))
                {
                    cacheDic.Remove(logicPath);
                }
                return;
            }
            if (string.IsNullOrWhiteSpace(logicPath))
            {
                Log.Error("InValid Mapping L:" + logicPath + " P:" + phyPath);
                return;
            }
            if (!cacheDic.ContainsKey(logicPath))
            {
                cacheDic.Add(logicPath, phyPath);
            }
            else
            {
                cacheDic[logicPath] = phyPath;
            }
        }

        /// <summary>
        /// Strips the first matching known prefix, checked in the order shown. Null or empty input,
        /// or a key with none of the prefixes, gives null, which LoadIOInfo treats as blank.
        /// </summary>
        string TransPortPath(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }
            if (key.StartsWith(Framework.Phoenix.Prefix_G))
            {
                return key.Substring(Framework.Phoenix.Prefix_G.Length);
            }
            if (key.StartsWith(Framework.Phoenix.Brief_Prefix_G))
            {
                return key.Substring(Framework.Phoenix.Brief_Prefix_G.Length);
            }
            if (key.StartsWith(Framework.Phoenix.Prefix_Sharp))
            {
                return key.Substring(Framework.Phoenix.Prefix_Sharp.Length);
            }
            return null;
        }
        #endregion
    }
}
