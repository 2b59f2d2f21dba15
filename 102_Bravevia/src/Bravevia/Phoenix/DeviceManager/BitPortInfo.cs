/*
 * Wraps one controller bit port with its configuration: name, path, polarity, filtering, sample
 * interval and visibility. The constructor reads these from a string dictionary and applies them
 * directly to the BitPort. After that, the setters refuse changes while the owning controller is
 * offline, and they honour the CanSet and read-only flags. Each accepted polarity, filter or
 * interval change is written back to an XML file. The write goes through UpdateXmlData, which
 * posts a job that edits or creates this controller's and this port's element and saves it with an
 * atomic write. Output ports have no polarity or filter: their getters return defaults and their
 * setters do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Bravevia.MotionControl;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using System.IO;
using System.Xml.Linq;

namespace Bravevia.Phoenix.DeviceManager
{
    /// <summary>
    /// 端口数据类
    /// </summary>
    public class BitPortInfo
    {
        #region Const
        const string POLARITY_NC = "NC";//常闭
        const string POLARITY_NO = "NO";//常开


        const string CONFIG_NAME = "Name";
        const string CONFIG_PATH = "Path";
        const string CONFIG_DESC = "Desc";
        const string CONFIG_POLARITY = "Polarity";
        const string CONFIG_IS_READONLY = "IsReadOnly";
        const string CONFIG_IS_FILTER = "IsFilter";
        const string CONFIG_SAMPLE_INTERVAL = "SampleInterval";
        const string CONFIG_CAN_SET_POLARITY = "CanSetPolarity";
        const string CONFIG_CAN_SET_FILTER = "CanSetFilter";
        const string CONFIG_OWNER_CTRL = "OwnerCtrl";
        const string CONFIG_ISVISIBLE = "IsVisible";

        /// <summary>
        /// Stays false while the constructor applies configuration. During that time UpdateXmlData
        /// writes nothing and the offline checks are skipped. It is set true as the constructor's
        /// last step.
        /// </summary>
        bool initialized = false;



        #endregion

        #region Field
        bool isReadOnly=false;
        string bitportCfgPath=string.Empty;
        /// <summary>
        /// Reads the "BitPortFilePath" runtime setting on first use and caches it. It is read again
        /// only while the cached value is blank.
        /// </summary>
        string BitportCfgPath { get { if (string.IsNullOrWhiteSpace(bitportCfgPath)) { bitportCfgPath = Runtime.Instance.Setting["BitPortFilePath"].ToString(); } return bitportCfgPath; } }
        #endregion

        #region Property

        /// <summary>
        /// 是否显示
        /// </summary>
        public bool IsVisible { get; internal set; } = true;


        /// <summary>
        /// 归属控制轴
        /// </summary>
        public Controller Owner { get; private set; }
        /// <summary>
        /// 归属轴的名字
        /// </summary>
        public string OwnerCtrl { get; set; }
        public string Name { get; set; }
        public string Desc { get; internal set; }
        public string Path { get; internal set; }
        public Dictionary<string, string> LogicMap { get; private set; }
        public bool IsReadOnly
        {
            get
            {
                return isReadOnly;
            }
            set
            {
                if (isReadOnly == value)
                {
                    return;
                }
                isReadOnly = value;
            }
        }



        /// <summary>
        /// Fixed at construction. It selects output behaviour in Polarity, IsFilter, SampleInterval
        /// and the XML element name.
        /// </summary>
        public bool IsOutBitPort { get; private set; }

        public bool CanSetPolarity { get; set; }
        public bool CanSetFilter { get; set; }

        /// <summary>
        /// 端口的逻辑值
        /// 已经根据端口的极性转换后得到
        /// </summary>
        public bool Value
        {
            get
            {
                return port.Value;
            }
            set
            {
                port.Value = value;
            }
        }

        BitPort port;
        public BitPort Port
        {
            get { return port; }
            set
            {

                // A null assignment is ignored. The constructor depends on this: it assigns first
                // and then throws on a null bitport.
                if (value != null)
                {
                    port = value;
                }
            }
        }

        /// <summary>
        /// 端口极性
        /// true:常闭 false:常开
        /// </summary>
        public bool Polarity
        {
            get
            {
                if (IsOutBitPort)
                {
                    return false;
                }
                return Port.Polarity;
            }
            // Private, so ExchangePolarity is the only public way to flip polarity. Each accepted
            // change is also persisted to XML.
            private set
            {
                if (IsOutBitPort)
                {
                    return;
                }
                Port.Polarity = value;

                UpdateXmlData(CONFIG_POLARITY, value.ToString());
            }
        }


        /// <summary>
        /// 将绑定其设置极性为反向
        /// </summary>
        public bool ExchangePolarity
        {
            // Write-only trigger. An offline port after construction is ignored silently. A
            // non-settable or output port, and then a read-only port, each log a warning even when
            // false is assigned. Only true flips Polarity.
            set
            {
                if (initialized && (!IsOnline))
                {
                    return;
                }
                if (!CanSetPolarity || IsOutBitPort)
                {
                    Log.Warning(String.Format(Localizer.LS("DeviceManager.CanNotSetPolarity", "{0}不可修改极性！"), Path), null);
                    return;
                }
                if (IsReadOnly)
                {
                    Log.Warning(String.Format(Localizer.LS("DeviceManager.BitportIsReadOnly", "{0}为只读端口,不能执行此操作！"), Path), null);
                    return;
                }
                if (!value)
                {
                    return;
                }

                Polarity = !Polarity;
            }
        }

        /// <summary>
        /// 需要类型存储的
        /// </summary>
        public string PolarityString
        {
            // Output ports give an empty string. Inputs give POLARITY_NC when Polarity is true and
            // POLARITY_NO when it is false.
            get
            {
                if (IsOutBitPort)
                {
                    return String.Empty;
                }
                if (!Polarity)
                {
                    return POLARITY_NO;
                }
                else
                {
                    return POLARITY_NC;
                }
            }
        }

        bool test = false;

        /// <summary>
        /// 测试模式
        /// null：真实状态
        /// true：测试状态
        /// </summary>
        public bool? Test
        {
            // Returns true whenever Port.Emulate holds a value and false otherwise, so this getter
            // never yields null despite the nullable type.
            get
            {
                if (Port.Emulate != null)
                    test = Port.Emulate.HasValue;
                else
                    test = false;
                return Convert.ToBoolean(test);
            }
            set
            {
                if (initialized && (!IsOnline))
                {
                    return;
                }
                if (IsReadOnly)
                {
                    Log.Warning(String.Format(Localizer.LS("DeviceManager.BitportIsReadOnly", "{0}为只读端口,不能执行此操作！"), Path), null);
                    return;
                }
                // The value is passed to Port.Emulate unchanged, so null goes through as well.
                // This write is not saved to XML.
                Port.Emulate = value;
            }



        }

        public bool IsOnline
        {
            get
            {
                // Owner cannot be null because the constructor throws on a null owner.
                return this.Owner.Online;
            }
        }

        public bool IsFilter
        {
            get
            {
                if (IsOutBitPort)
                {
                    return false;
                }
                return (Port as InBitPort).FilterEnable;
            }
            // Checks run in this order: offline, output port, unchanged value, then CanSetFilter
            // (logs a warning). A change that passes all of them updates the port, persists
            // IsFilter and refreshes SampleString.
            set
            {
                if (initialized && (!IsOnline))
                {
                    return;
                }
                if(IsOutBitPort)
                {
                    return;
                }
                // IsOutBitPort being false is assumed to mean Port is an InBitPort.
                var xport = Port as InBitPort;
                if (value == xport.FilterEnable)
                {
                    return;
                }
                if (!CanSetFilter)
                {
                    Log.Warning(String.Format(Localizer.LS("DeviceManager.CanNotSetFilter", "{0}无法设置滤波！"), Path), null);
                    return;
                }
                xport.FilterEnable = value;
                UpdateXmlData(CONFIG_IS_FILTER, value.ToString());
                UpdateSampleString();
            }
        }

        public ushort SampleInterval
        {
            get
            {
                if (IsOutBitPort)
                {
                    return 0;
                }
                return (Port as InBitPort).FilterInterval;
            }
            set
            {
                if (IsOutBitPort)
                {
                    return;
                }
                var xport = Port as InBitPort;
                if (value == xport.FilterInterval)
                {
                    return;
                }
                if (initialized && (!IsOnline))
                {
                    return;
                }
                if (!CanSetFilter)
                {
                    Log.Warning(String.Format(Localizer.LS("DeviceManager.CanNotSetInterval", "{0}无法设置采样周期！"), Path), null);
                    return;
                }

                // Accepts only powers of two. For example, 8 & 7 = 0 passes, while 6 & 5 = 4 is
                // rejected, as is 0, all without a warning.
                if (value < 1 || ((value&(value - 1)) != 0))
                {
                    return;
                }
                xport.FilterInterval = value;
                UpdateXmlData(CONFIG_SAMPLE_INTERVAL, value.ToString());
                UpdateSampleString();
            }
        }

        public string SampleString { get; private set; }

        void UpdateSampleString()
        {
            ushort interval = SampleInterval;
            // Interval 8 gives "F:32ms S:8ms" with filtering on and "S:8ms" with it off.
            string rlt1 = ("F:" + (interval * 4).ToString() + "ms") + (" S:" + interval.ToString() + "ms");
            string rlt2 = "S:" + interval.ToString() + "ms";
            SampleString = IsFilter ? rlt1 : rlt2;
        }
        #endregion

        #region Create
        /// <summary>
        /// Owner and IsOutBitPort are set before Port because the Polarity, IsFilter and
        /// SampleInterval getters depend on them. Since initialized is still false here, the
        /// setters used below skip the online check and the XML write.
        /// </summary>
        public BitPortInfo(Controller owner, BitPort bitport, Dictionary<string, string> info, Dictionary<string, string> logicMap, bool isoutport)
        {
            if (owner == null)
            {
                throw new Exception("BitPortInfo ctor error: owner is null!");
            }
            Owner = owner;
            IsOutBitPort = isoutport;
            Port = bitport;
            LogicMap = logicMap;
            if (bitport == null)
            {
                string path = info.ContainsKey(CONFIG_PATH) ? info[CONFIG_PATH] : "UnknowPort";
                throw new Exception(String.Format("Port:{0} is NUll!", path));
            }


            if (info.ContainsKey(CONFIG_OWNER_CTRL))
            {
                OwnerCtrl = info[CONFIG_OWNER_CTRL];
            }

            #region CheckXMl

            if (info.ContainsKey(CONFIG_NAME))
            {
                Name = info[CONFIG_NAME];
            }
            if (info.ContainsKey(CONFIG_PATH))
            {
                Path = info[CONFIG_PATH];
            }
            if (info.ContainsKey(CONFIG_DESC))
            {
                Desc = info[CONFIG_DESC];
            }

            if (info.ContainsKey(CONFIG_CAN_SET_POLARITY))
            {
                // bool.Parse ignores case, so both the "True" written by UpdateXmlData and the
                // "true" written by XAttribute read back. An unparsable value throws from the
                // constructor.
                CanSetPolarity = bool.Parse(info[CONFIG_CAN_SET_POLARITY]);
            }
            if (info.ContainsKey(CONFIG_POLARITY))
            {
                // Sets Port.Polarity directly rather than through the Polarity setter, so nothing
                // is written back to XML.
                this.Port.Polarity = bool.Parse(info[CONFIG_POLARITY]);
            }
            if (info.ContainsKey(CONFIG_ISVISIBLE))
            {
                this.IsVisible = bool.Parse(info[CONFIG_ISVISIBLE]);
            }
            if (!isoutport)
            {
                if (info.ContainsKey(CONFIG_CAN_SET_FILTER))
                {
                    CanSetFilter = bool.Parse(info[CONFIG_CAN_SET_FILTER]);
                }
                // Without CanSetFilter, any configured interval and filter values are skipped
                // entirely. When it is set, SampleInterval is applied before IsFilter, and both
                // setters recheck CanSetFilter.
                if (CanSetFilter)
                {
                    var xport = Port;
                    if (info.ContainsKey(CONFIG_SAMPLE_INTERVAL))
                    {
                        SampleInterval = ushort.Parse(info[CONFIG_SAMPLE_INTERVAL]);
                    }
                    if (info.ContainsKey(CONFIG_IS_FILTER))
                    {
                        IsFilter = bool.Parse(info[CONFIG_IS_FILTER]);
                    }
                }
                UpdateSampleString();
            }

            #endregion

            initialized = true;
        }
        #endregion

        #region Method
        /// <summary>
        /// Does nothing until construction finishes. After that, it hands a job to PostMajor. The
        /// job logs any exception through Log.Inner instead of letting it propagate, and then saves
        /// via AtomicWriteEx.
        /// </summary>
        void UpdateXmlData(string attrbute, string newvalue)
        {
            if (!initialized)
            {
                return;
            }

            Runtime.Instance.Application.PostMajor((d) =>
            {
                try
                {
                    // With no file yet, it writes a new document. That document holds only this
                    // controller and this port, with all the port's current settable attributes.
                    if (!File.Exists(BitportCfgPath))
                    {
                        using (var st = new MemoryStream())
                        {
                            var doc = new XElement("Controllers",
                                                    new XElement("Controller",
                                                        new XAttribute(CONFIG_NAME, OwnerCtrl),
                                                        CreatePortElement()));
                            doc.Save(st);
                            AtomicFileService.AtomicWriteEx(BitportCfgPath, st);
                        }
                        return;
                    }
                    XDocument docEx = null;
                    using (var stI = AtomicFileService.AtomicReadEx(BitportCfgPath, true))
                    {
                        docEx = XDocument.Load(stI);
                    }

                    // Finds the controller by its Name attribute matching OwnerCtrl and uses only
                    // the first match. An element without a Name attribute would throw here, and
                    // the job's catch logs that.
                    var cls = docEx.Descendants("Controller").Where(p => p.Attribute(CONFIG_NAME).Value == OwnerCtrl).ToList();
                    if (cls.Count() > 0)
                    {
                        var portMatch = cls[0].Elements().Where(p => p.Attribute(CONFIG_NAME).Value == Name).ToList();
                        if (portMatch.Count() > 0)
                        {
                            // On an existing port element, only the one changed attribute is
                            // updated.
                            portMatch[0].SetAttributeValue(attrbute, newvalue);
                        }
                        else
                        {
                            // If the port element is missing, a complete element is appended,
                            // built from the current property values rather than just the changed
                            // attribute.
                            cls[0].Add(CreatePortElement());
                        }
                    }
                    else
                    {
                        var ctr = new XElement("Controller",
                            new XAttribute(CONFIG_NAME, OwnerCtrl)
                            );
                        ctr.Add(CreatePortElement());
                        // Expects the root element to be "Controllers", the same name used when
                        // the file is created above.
                        docEx.Element("Controllers").Add(ctr);
                    }

                    using (var stO = new MemoryStream())
                    {
                        docEx.Save(stO);
                        AtomicFileService.AtomicWriteEx(BitportCfgPath, stO);
                    }
                }
                catch (Exception ex)
                {
                    Log.Inner(ex.ToString(), null);
                }
            }, this);
        }

        XElement CreatePortElement()
        {
            // Name and IsVisible are always written. Polarity is added only when CanSetPolarity is
            // true, and the filter flag and interval only when CanSetFilter is true, so the file
            // holds just the values that can be changed.
            var port = new XElement(IsOutBitPort ? "OutputBitPort" : "InputBitPort",
                                   new XAttribute(CONFIG_NAME, Name),
                                   new XAttribute(CONFIG_ISVISIBLE, IsVisible)
                                   );
            if (CanSetPolarity)
            {
                port.Add(new XAttribute(CONFIG_POLARITY, Polarity));
            }
            if (CanSetFilter)
            {
                port.Add(new XAttribute(CONFIG_IS_FILTER, IsFilter));
                port.Add(new XAttribute(CONFIG_SAMPLE_INTERVAL, SampleInterval));
            }
            return port;
        }
        #endregion
    }
}
