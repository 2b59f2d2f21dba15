/*
 * Applies output-port protection settings to each controller that offers a "PortConfig" app.
 * Initialization picks the XML file, using an OEM copy if one exists or else the given path, and
 * registers a handler for the runtime's Launched event. At launch the handler applies protection,
 * or clears it when disabled. Applying parses Item elements into per-controller ConfigInfo
 * entries, checks port types and clears every app. It then gives unlisted output bit ports a
 * default type, when one is configured and a BitPortManager was supplied, configures the listed
 * ports and calls Set on each app. Logical addresses are translated through the PLC IO mapping.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Bravevia.MotionControl;
using Bravevia.Phoenix.ConfigService;
using Bravevia.Phoenix.DeviceManager;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Plc;

namespace ControllerApp
{
    /// <summary>
    /// 端口保护类
    /// </summary>
    public class PortProtection : IPortProtectionOptions
    {
        #region  静态变量
        private enum ParseFileState
        {
            Succeed = 0,
            FileNotExist,
            FileError,
            PhysicalPortNotFound,
        }
        /// <summary>
        /// A type name's index here is cast straight to ConfigPortAttribute and compared with its
        /// integer values, so the order of names defines that mapping. Matching is case-sensitive.
        /// </summary>
        private readonly string[] TYPE = { "Hold", "Close", "Open", "Follow", "RFollow" };
        private string prePhoenix = Phoenix.Prefix_G;
        private string sharpPhoenix = Phoenix.Prefix_Sharp;
        #endregion

        #region  成员变量
        private string filePath;
        private const string PORTPROTECTIONNAME = "PortConfig";//控制器端口保护名字
        private const string PORTPROTECTIONFILENAME = "PortProtection.xml";//端口保护文件名
        private IOMapping mapping;//IO映射实例
        private List<ConfigInfo> configInfos;
        private Controller[] controllers;
        private Dictionary<Controller, ConfigInfoSet> portConfig;
        private static PortProtection instance = null;
        private BitPortManager bitPortManager;//位端口管理
        #endregion

        #region  构造函数
        private PortProtection()
        {
            // Enable and DefaultType are read from configuration under this key when the singleton
            // is first built.
            IPortProtectionOptions options = ConfigService.Build<IPortProtectionOptions>("ControllerApp.PortProtection");
            this.DefaultType = options.DefaultType;
            this.Enable = options.Enable;
        }
        #endregion

        #region  方法
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="controllers">控制器数组</param>
        /// <param name="path">协议管理器存在的Path</param>
        public void Initialization(Controller[] controllers, string path, BitPortManager bitPort)
        {
            // Stored before the shared overload runs; only this overload makes the default-type
            // pass in Apply possible.
            this.bitPortManager = bitPort;
            this.Initialization(controllers, path);
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="controllers">控制器数组</param>
        /// <param name="path">协议管理器存在的Path</param>
        public void Initialization(Controller[] controllers,string path)
        {
            // A file in the OEM config directory takes precedence over the path passed in.
            string oemConfigPath = System.IO.Path.Combine(Runtime.Instance.Setting.OEMConfigDir, PORTPROTECTIONFILENAME);
            if (File.Exists(oemConfigPath))
            {
                this.filePath = oemConfigPath;
            }
            else
            {
                this.filePath = path;
            }
            this.configInfos = new List<ConfigInfo>();
            this.controllers = controllers;
            this.portConfig = new Dictionary<Controller, ConfigInfoSet>();
            for (int i = 0; i < controllers.Length; i++)
            {
                Controller controller = controllers[i];
                // Controllers without the app get no entry, so file items addressed to them are
                // rejected later.
                PortConfig app = (PortConfig)controller.GetApp(PORTPROTECTIONNAME);
                if (null == app)
                {
                    continue;
                }
                ConfigInfoSet configInfoSet = new ConfigInfoSet();
                configInfoSet.App = app;//端口保护端口
                configInfoSet.Infos = new List<ConfigInfo>();
                this.portConfig[controller] = configInfoSet;                
            }
            this.mapping = PLCExecuter.Instance.IOMapping;
            // The work waits until the runtime has launched; each call to Initialization adds
            // another handler.
            Runtime.Instance.Launched += (sender, e) =>
            {
                UpdatePortConfig(sender, e);
            };
        }

        private void UpdatePortConfig(object sender, EventArgs e)
        {
            if (Enable)
            {
                this.Apply();
            }
            else
            {
                this.Reset();
            }
        }
        /// <summary>
        /// 应用端口保护策略
        /// </summary>
        private void Apply()
        {
            switch (GetConfigInfo())
            {
                // On a bad file nothing is cleared, so whatever the controllers held before stays
                // in force.
                case ParseFileState.FileError:
                    Bravevia.Phoenix.LogService.Log.Error(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("APP.PortProtectionFileConfigError", "端口保护文件配置错误！")));
                    return;
                // A missing file removes all protection instead of keeping the old settings.
                case ParseFileState.FileNotExist:
                    this.Reset();
                    return;
                case ParseFileState.PhysicalPortNotFound:
                    return;
                case ParseFileState.Succeed:
                default:
                    try
                    {
                        // Every controller is cleared first, so only the settings from this pass
                        // remain.
                        foreach (ConfigInfoSet info in this.portConfig.Values)
                        {
                            info.App?.Clear();
                        }
                        int result = -1;
                        // Example: DefaultType "Close" gives result 1. An unknown or blank name
                        // leaves -1 and skips the default pass.
                        if (!String.IsNullOrWhiteSpace(DefaultType))
                        {
                            result = Array.FindIndex(this.TYPE, delegate (string s)
                            {
                                return s.Equals(this.DefaultType);
                            });
                        }
                        if (result != -1 && this.bitPortManager != null)
                        {
                            //配置所有OutPut口
                            foreach (KeyValuePair<string, BitPortInfo> item in this.bitPortManager.OutBitPorts)
                            {
                                string logicalPort = item.Key;
                                // Ports listed in the file keep the file's own settings. The key
                                // is compared by exact string equality with each parsed OutPort.
                                if (false == this.IsConfig(logicalPort))
                                {
                                    // Only the last dot-separated segment is sent, so "A.B.OUT3"
                                    // becomes "OUT3". InPort stays null for default entries.
                                    string[] strSplit = logicalPort.Split('.');
                                    DownConfigInfo info = new DownConfigInfo()
                                    {
                                        OutPort = strSplit[strSplit.Length - 1],
                                        Type = (ConfigPortAttribute)result
                                    };
                                    // The port's owning controller must have a PortConfig app;
                                    // otherwise the port is skipped.
                                    if (this.portConfig.ContainsKey(item.Value.Owner))
                                    {
                                        this.portConfig[item.Value.Owner].App?.Config(info.Type, info.OutPort, info.InPort);
                                    }
                                }
                            }
                        }
                        //下发下标
                        foreach (KeyValuePair<Controller, ConfigInfoSet> item in this.portConfig)
                        {
                            // 下发指定OutPut口
                            Controller ctrl = item.Key;
                            ConfigInfoSet configInfoSet = item.Value;
                            PortConfig app = configInfoSet.App;
                            List<DownConfigInfo> downConfigInfos = new List<DownConfigInfo>();
                            //遍历每个控制器名字
                            foreach (ConfigInfo info in configInfoSet.Infos)
                            {
                                // Items are converted per controller, with follow types adjusted
                                // to the input polarity. They are configured after the default
                                // pass, so the file's settings are sent last.
                                DownConfigInfo downInfo = this.GetDownConfiginfo(ctrl, info);
                                downConfigInfos.Add(downInfo);
                            }
                            foreach (DownConfigInfo downInfo in downConfigInfos)
                            {
                                app.Config(downInfo.Type, downInfo.OutPort, downInfo.InPort);
                            }

                        }
                        //设置
                        foreach (ConfigInfoSet info in this.portConfig.Values)
                        {
                            // Set is called once per app, after all of its Config calls.
                            info.App?.Set();
                        }                          
                    }
                    catch (Exception ex)
                    {
                        // Errors while sending are logged and not rethrown.
                        Bravevia.Phoenix.LogService.Log.Error(Localizer.LS("APP.PortProtectionFileConfigError", "端口保护文件配置错误！"));
                        Bravevia.Phoenix.LogService.Log.Inner($"{ex.StackTrace}\r\n{ex.Message}");                 
                    }

                    Bravevia.Phoenix.LogService.Log.Write("Inner", Localizer.LS("APP.PortProtectionResult", "应用端口保护成功。"));
                    return;
            }
        }

        /// <summary>
        /// 是否是配置的端口
        /// </summary>
        /// <param name="physicalPort"></param>
        private bool IsConfig(string physicalPort)
        {
            foreach (KeyValuePair<Controller, ConfigInfoSet> per in this.portConfig)
            {
                foreach (ConfigInfo each in per.Value.Infos)
                {
                    if (each.OutPort == physicalPort)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 解析端口保护文件
        /// </summary>
        /// <returns>解析结果状态</returns>
        private ParseFileState GetConfigInfo()
        {
            // A missing file is reported as a state, not thrown, so Apply can fall back to Reset.
            if (!File.Exists(this.filePath))
            {
                return ParseFileState.FileNotExist;
            }

            XmlReader reader = null;
            try
            {
                reader = XmlReader.Create(this.filePath);
            }
            catch (Exception ex)
            {
                // A file that cannot be opened escapes as an exception instead of a parse state.
                throw new Exception("端口保护文件异常！" + ex.Message);
            }
            try
            {
                while (reader.Read())
                {
                    // Only elements named Item are read; all other nodes are ignored.
                    if (reader.NodeType != XmlNodeType.Element || reader.Name != "Item")
                    {
                        continue;
                    }

                    string type = reader.GetAttribute("Type");
                    // Each faulty item is logged and skipped, and the rest of the file is still
                    // read.
                    if (type == null)
                    {
                        Bravevia.Phoenix.LogService.Log.Inner("[PortProtection]:Can not find TYPE attribute.");
                        continue;
                    }

                    int precessType = Array.FindIndex(this.TYPE, delegate (string s)
                    {
                        return s.Equals(type);
                    });
                    if (precessType == -1)
                    {
                        Bravevia.Phoenix.LogService.Log.Inner("[PortProtection]:Unsupport type \"" + type + "\".");
                        continue;
                    }

                    ConfigInfo info = new ConfigInfo();

                    // Follow and RFollow need an In port; other types ignore In.
                    if (precessType == (int)ConfigPortAttribute.Follow || precessType == (int)ConfigPortAttribute.RFollow)
                    {
                        string inPort = reader.GetAttribute("In");
                        if (inPort == null)
                        {
                            Bravevia.Phoenix.LogService.Log.Inner("[PortProtection]:Can not find IN attribute for type \"" + type + "\".");
                            continue;
                        }

                        string inPhysicalPort = this.GetPhysicalPort(inPort);
                        if (string.IsNullOrEmpty(inPhysicalPort))
                        {
                            Bravevia.Phoenix.LogService.Log.Inner("[PortProtection]:Invalid address \"" + inPort + "\".");
                            continue;
                        }

                        info.InPort = inPhysicalPort;
                    }

                    string outPort = reader.GetAttribute("Out");
                    if (outPort == null)
                    {
                        Bravevia.Phoenix.LogService.Log.Inner("[PortProtection]:Can not find OUT attribute.");
                        continue;
                    }

                    string outPhysicalPort = this.GetPhysicalPort(outPort);
                    if (string.IsNullOrEmpty(outPhysicalPort))
                    {
                        Bravevia.Phoenix.LogService.Log.Inner("[PortProtection]:Invalid address  \"" + outPort + "\".");
                        continue;
                    }

                    info.OutPort = outPhysicalPort;
                    info.Type = (ConfigPortAttribute)precessType;

                    // An entry whose output names no known controller, or a controller without a
                    // PortConfig app, is dropped.
                    Controller controller = this.GetControllerName(info);
                    if (null == controller)
                    {
                        Bravevia.Phoenix.LogService.Log.Inner("[PortProtection]:Can not support controller for \"" + info.OutPort + "\".");
                        continue;
                    }
                    else if (false == this.portConfig.ContainsKey(controller))
                    {
                        Bravevia.Phoenix.LogService.Log.Inner("[PortProtection]:Can not support controller for \"" + info.OutPort + "\".");
                        continue;
                    }

                    // Entries are appended to the lists created in Initialization.
                    this.portConfig[controller].Infos.Add(info);
                }
                // Type checks run only after all items are read, and one bad entry fails the whole
                // file.
                if (false == this.CheckConfig())
                {
                    return ParseFileState.FileError;
                }
            }
            catch (Exception)
            {
                // Any exception, such as malformed XML, becomes FileError; the finally block still
                // closes the reader.
                return ParseFileState.FileError;
            }
            finally
            {
                reader.Close();
            }

            return ParseFileState.Succeed;
        }

        /// <summary>
        /// 检查配置文件
        /// </summary>
        /// <returns></returns>
        private bool CheckConfig()
        {
            foreach (var config in this.portConfig)
            {
                Controller controller = config.Key;
                ConfigInfoSet configInfoSet = config.Value;
                foreach (var item in configInfoSet.Infos)
                {
                    // Only the last segment of the address is used when asking the controller for
                    // the port type.
                    string logicalPortName = item.OutPort.Split('.').Last();
                    PortType type = controller.GetPortType(logicalPortName);

                    // The first entry with a wrong port type stops the check and fails the file.
                    if (type != PortType.AnalogOut && type != PortType.BitOut)
                    {
                        Bravevia.Phoenix.LogService.Log.Error(Bravevia.Phoenix.Localization.Localizer.LS("ControllerApp.PortProtection.PortTypeError", "端口的类型必须是【模拟量输出端口】或【位输出端口】"));
                        return false;
                    }
                    // Analog outputs allow only Close and Hold.
                    if (type == PortType.AnalogOut && item.Type != ConfigPortAttribute.Close && item.Type != ConfigPortAttribute.Hold)
                    {
                        Bravevia.Phoenix.LogService.Log.Error(Bravevia.Phoenix.Localization.Localizer.LS("ControllerApp.PortProtection.TypeNotSupport", "【模拟量输出端口】的保护类型仅支持【关闭】和【保持】"));
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 获取物理端口
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        private string GetPhysicalPort(string port)
        {
            // An address without either prefix is taken as already physical and returned
            // unchanged.
            if (!port.StartsWith(this.prePhoenix) &&
                !port.StartsWith(this.sharpPhoenix))
            {
                return port;
            }

            string rt = null;
            // Prefixed addresses, both inputs and outputs, go through the output mapping. An
            // unmapped address gives null, which callers treat as invalid.
            if (!this.mapping.Mapping.TryGetMappedOutput(port, out rt))
            {
                return null;
            }

            // The leading prefix is stripped from the mapped result, so later splitting sees a
            // plain dotted path.
            if (rt.StartsWith(this.prePhoenix))
            {
                rt = rt.Substring(this.prePhoenix.Length);
            }
            else if (rt.StartsWith(this.sharpPhoenix))
            {
                rt = rt.Substring(this.sharpPhoenix.Length);
            }
            return rt;
        }

        /// <summary>
        /// 获取控制器对象
        /// </summary>
        /// <param name="configInfo">配置信息</param>
        /// <returns></returns>
        private Controller GetControllerName(ConfigInfo configInfo)
        {
            // The second-to-last dot segment names the controller, so "CTRL1.OUT3" gives "CTRL1".
            // Fewer than two segments gives null.
            string[] outPorts = configInfo.OutPort.Split('.');
            if (outPorts.Length < 2)
            {
                return null;
            }

            if (configInfo.Type == ConfigPortAttribute.RFollow ||
                configInfo.Type == ConfigPortAttribute.Follow)
            {
                string[] inPorts = configInfo.InPort.Split('.');
                if (inPorts.Length < 2)
                {
                    return null;
                }

                // Follow types need both ports on the same controller segment; a mismatch is
                // logged as an error and gives null.
                if (inPorts[inPorts.Length - 2] != outPorts[outPorts.Length - 2])
                {
                    Bravevia.Phoenix.LogService.Log.Error(Bravevia.Phoenix.Localization.Localizer.LS("ControllerApp.PortProtection.ControllerNotConsist", "端口保护的【输出端口】和【输入端口】必须位于同一控制器"));
                    return null;
                }
            }

            // Returns null when the lookup result is not a Controller.
            return G.GetObject(outPorts[outPorts.Length - 2]) as Controller;
        }

        /// <summary>
        /// 返回相应设置
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="configInfo"></param>
        /// <returns></returns>
        private DownConfigInfo GetDownConfiginfo(Controller ctrl, ConfigInfo configInfo)
        {
            DownConfigInfo downConfigInfo = new DownConfigInfo();
            string[] temps = configInfo.OutPort.Split('.');
            downConfigInfo.OutPort = temps[temps.Length - 1];
            if (configInfo.Type == ConfigPortAttribute.Follow)
            {
                string[] inPorts = configInfo.InPort.Split('.');
                downConfigInfo.InPort = inPorts[inPorts.Length - 1];
                // When the input bit port's Polarity is true, the type sent is inverted: Follow
                // becomes RFollow, and RFollow becomes Follow.
                if (ctrl.GetBitPort(downConfigInfo.InPort).Polarity)
                {
                    downConfigInfo.Type = ConfigPortAttribute.RFollow;
                }
                else
                {
                    downConfigInfo.Type = ConfigPortAttribute.Follow;
                }
            }
            else if (configInfo.Type == ConfigPortAttribute.RFollow)
            {
                string[] inPorts = configInfo.InPort.Split('.');
                downConfigInfo.InPort = inPorts[inPorts.Length - 1];
                if (ctrl.GetBitPort(downConfigInfo.InPort).Polarity)
                {
                    downConfigInfo.Type = ConfigPortAttribute.Follow;
                }
                else
                {
                    downConfigInfo.Type = ConfigPortAttribute.RFollow;
                }
            }
            else
            {
                // Non-follow types carry no input port.
                downConfigInfo.InPort = null;
                downConfigInfo.Type = configInfo.Type;
            }
            return downConfigInfo;
        }

        /// <summary>
        /// 重置控制器端口，使控制器端口保护失效
        /// </summary>
        private void Reset()
        {
            // Clearing and then setting each app leaves the controllers with no protection. Every
            // entry has a non-null app, because Initialization skips controllers without one.
            foreach (KeyValuePair<Controller, ConfigInfoSet> each in this.portConfig)
            {
                PortConfig app = each.Value.App;
                app.Clear();
                app.Set();
            }
        }


        #endregion

        #region  单例实例
        /// <summary>
        /// Created lazily; the constructor reads configuration on first access.
        /// </summary>
        public static PortProtection Instance
        {
            get
            {
                if (null == instance)
                {
                    instance = new PortProtection();
                }

                return instance;
            }
        }
        #endregion
        #region 过期接口
        /// <summary>
        /// Still read by the constructor, and by the Launched handler, which chooses between Apply
        /// and Reset based on Enable.
        /// </summary>
        [Obsolete("接口已过期,请在Setting.zua里配置，详情参见《端口保护规格.md》")]
        public bool Enable { get; set; }
        [Obsolete("接口已过期,请在Setting.zua里配置，详情参见《端口保护规格.md》")]
        public string DefaultType { get; set; }
        /// <summary>
        /// Has an empty body and does nothing when called.
        /// </summary>
        [Obsolete("接口已过期删除")]
        public void Initiate()
        {
        }

        #endregion
    }
}
