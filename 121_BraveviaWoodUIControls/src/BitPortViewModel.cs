/*
 * Resolves a BitPortManager from a framework object path and exposes its input and output bit
 * ports as one cached observable list, adding an ID and a Tag to each port from an IDMap.cfg XML
 * file taken from the first config directory that has one. When grouping is off, the list is
 * ordered as input title, inputs, output title, outputs. Write-only bool properties apply forced
 * test state, polarity and read-only flags to the ports in SelectedItems, and the value written to
 * most of them is ignored. Filter and sample interval settings act only on the first selected
 * port. UpdateSampleInfo edits them through a modal dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;

using Bravevia.Phoenix.DeviceManager;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using System.Xml.Linq;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// 开关量端口选择控制模型类
    /// </summary>
    public class BitPortViewModel : ObservableObject
    {
        /// <summary>
        /// Set only in the constructor, which throws rather than leave it null.
        /// </summary>
        private BitPortManager bitPortManager = null;
        /// <summary>
        /// Cache filled on the first BitPortCollection read and never cleared, so later port
        /// changes in the manager do not show up here.
        /// </summary>
        private ObservableCollection<BitPortEntity> bitportCollection = null;

        //是否将开关量分组
        private bool isGrouping = false;


        /// <param name="isGrouping">是否将开关量分组</param>
        public BitPortViewModel(string path, bool isGrouping = false)
        {
            // The constructor throws if the path resolves to nothing or to an object that is not a
            // BitPortManager. SelectedItems starts as an empty list, since the class itself never
            // adds to it.
            object found = Bravevia.Phoenix.Framework.Phoenix.GetObject(path);
            if (found == null)
                throw new Exception(string.Format("{0} 寻址不到对象", path));

            bitPortManager = found as BitPortManager;
            if (bitPortManager == null)
                throw new Exception(string.Format("{0} 类型不正确，应该为BitPortManager类型", path));
            this.SelectedItems = new List<BitPortEntity>();
            this.isGrouping = isGrouping;
        }

        /// <summary>
        /// Checks directories in priority order (active, OEM, default, boot) and returns the first
        /// full path whose file exists, or an empty string if none has it. The directory value is
        /// joined to the file name by plain concatenation, so it must end with a separator: "cfg/"
        /// gives "cfg/IDMap.cfg". Because the settings object is dynamic, a missing member fails
        /// only at run time.
        /// </summary>
        private string ExistsIDMap()
        {
            dynamic setting = Bravevia.Phoenix.Framework.Phoenix.G.Setting;
            string cfgpath = "IDMap.cfg";
            string path = string.Empty;

            if (File.Exists(setting.ActiveConfigDir + cfgpath))
            {
                path = setting.ActiveConfigDir + cfgpath;
                return path;
            }
            else if (File.Exists(setting.OEMConfigDir + cfgpath))
            {
                path = setting.OEMConfigDir + cfgpath;
                return path;
            }
            else if (File.Exists(setting.DefaultConfigDir + cfgpath))
            {
                path = setting.DefaultConfigDir + cfgpath;
                return path;
            }
            else if (File.Exists(setting.BootDir + cfgpath))
            {
                path = setting.BootDir + cfgpath;
                return path;
            }

            return path;
        }

        /// <summary>
        /// Scans only the direct IO children of the root and compares the Path attribute by exact
        /// string equality. The first matching element that carries the requested attribute
        /// supplies the result. A match without that attribute is skipped, so a later IO element
        /// with the same Path can still answer. Returns an empty string for a null root or when
        /// nothing matches.
        /// </summary>
        private string FindIDMapIDByPath(XElement element, string IOPath, string key)
        {
            if (element == null)
                return "";

            foreach (var elem in element.Elements("IO"))
            {
                var attr = elem.Attribute("Path");
                if (attr == null)
                    continue;
                if (attr.Value.ToString() == IOPath)
                {
                    var id_attr = elem.Attribute(key);
                    if (id_attr == null)
                        continue;
                    else return id_attr.Value.ToString();
                }
            }

            return "";
        }

        /// <summary>
        /// 开关量端口集合
        /// </summary>
        public ObservableCollection<BitPortEntity> BitPortCollection
        {
            // The list is built once and cached. Without IDMap.cfg the ports are listed without
            // their IDs and tags.
            get
            {
                // Null is reachable only if the manager is missing, which the constructor
                // prevents.
                if (bitPortManager == null)
                    return null;
                if (bitportCollection != null)
                    return bitportCollection;

                // Assigned before the file is read, so this reference is what later reads return.
                bitportCollection = new ObservableCollection<BitPortEntity>();

                //获取输入端口集合
                Dictionary<string, BitPortInfo> inBitPorts = bitPortManager.InBitPorts;
                //获取输出端口集合
                Dictionary<string, BitPortInfo> outBitPorts = bitPortManager.OutBitPorts;

                string cfgpath = ExistsIDMap();
                XElement element = null;
                if (!string.IsNullOrEmpty(cfgpath))
                {
                    // DTDs are rejected and no resolver is set, so the file cannot pull in
                    // external content. Malformed XML throws out of this getter.
                    XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                    using (XmlReader reader = XmlReader.Create(cfgpath, readerSettings))
                        element = XElement.Load(reader);
                }
                else
                {
                    Phoenix.LogService.Log.Write("Inner", "端口编号配置文件IDMap.cfg不存在");
                }

                if (isGrouping == false)
                {
                    // A title entry made from localized text alone. IsOutTitle tells the input and
                    // output titles apart.
                    BitPortEntity grp = new BitPortEntity(Localizer.LS("UI.Controls.InputPort", "输入端口"));
                    grp.IsOutTitle = false;
                    bitportCollection.Add(grp);
                }

                // ID and Tag are looked up separately, so each port scans the IO elements twice.
                if (!string.IsNullOrEmpty(cfgpath))
                {
                    foreach (KeyValuePair<string, BitPortInfo> portInfo in inBitPorts)
                    {
                        bitportCollection.Add(
                            new BitPortEntity
                                (portInfo.Value,
                                FindIDMapIDByPath(element, portInfo.Value.Path, "ID"),
                                FindIDMapIDByPath(element, portInfo.Value.Path, "Tag")));
                    }
                }
                else
                {
                    // Without a config file, ports are created without ID or Tag.
                    foreach (KeyValuePair<string, BitPortInfo> portInfo in inBitPorts)
                    {
                        bitportCollection.Add(new BitPortEntity(portInfo.Value));
                    }
                }
 
                if (isGrouping == false)
                {
                    BitPortEntity grp_out = new BitPortEntity(Localizer.LS("UI.Controls.OutputPort", "输出端口"));
                    grp_out.IsOutTitle = true;
                    bitportCollection.Add(grp_out);
                }

                // Output ports follow the same lookup rule as the input ports.
                if (!string.IsNullOrEmpty(cfgpath))
                {
                    foreach (KeyValuePair<string, BitPortInfo> portInfo in outBitPorts)
                    {
                        bitportCollection.Add(
                            new BitPortEntity(
                                portInfo.Value,
                                FindIDMapIDByPath(element, portInfo.Value.Path, "ID"), 
                                FindIDMapIDByPath(element, portInfo.Value.Path, "Tag")));
                    }
                }
                else
                {
                    foreach (KeyValuePair<string, BitPortInfo> portInfo in outBitPorts)
                    {
                        bitportCollection.Add(new BitPortEntity(portInfo.Value));
                    }
                }

                return bitportCollection;
            }
        }

        /// <summary>
        /// 当前选中开关量端口集合
        /// </summary>
        public List<BitPortEntity> SelectedItems { get; private set; }

        //开端口
        public bool TestOn
        {
            // Any value written forces every selected port on. Test is tri-state: true forces on,
            // false forces off, and null releases the forced state. With an empty selection this
            // only logs a warning.
            set
            {
                if (SelectedItems.Count == 0)
                {
                    Phoenix.LogService.Log.Warning(Phoenix.Localization.Localizer.LS("UI.Controls.BitPort_Unselected", "未选中任何端口"));
                    return;
                }

                foreach (BitPortEntity port in SelectedItems)
                {
                    port.Test = true;
                }
            }
        }

        //关端口
        public bool TestOff
        {
            // Any value written forces the selected ports off.
            set
            {
                if (SelectedItems.Count == 0)
                {
                    Phoenix.LogService.Log.Warning(Phoenix.Localization.Localizer.LS("UI.Controls.BitPort_Unselected", "未选中任何端口"));
                    return;
                }

                foreach (BitPortEntity port in SelectedItems)
                {
                    port.Test = false;
                }
            }
        }

        //清除端口控制
        public bool CancelTest
        {
            // Setting Test to null releases the forced state on each selected port.
            set
            {
                if (SelectedItems.Count == 0)
                {
                    Phoenix.LogService.Log.Warning(Phoenix.Localization.Localizer.LS("UI.Controls.BitPort_Unselected", "未选中任何端口"));
                    return;
                }

                foreach (BitPortEntity port in SelectedItems)
                {
                    port.Test = null;
                }
            }
        }

        //反极性
        public bool ExchangePolarity
        {
            // Always assigns true whatever value is written, so writing this never sets a port's
            // polarity back.
            set
            {
                if (SelectedItems.Count == 0)
                {
                    Phoenix.LogService.Log.Warning(Phoenix.Localization.Localizer.LS("UI.Controls.BitPort_Unselected", "未选中任何端口"));
                    return;
                }

                foreach (BitPortEntity port in SelectedItems)
                {
                    port.ExchangePolarity = true;
                }
            }
        }

        /// <summary>
        /// Releases the forced state on every listed port regardless of selection, and builds the
        /// list first if it has not been read yet.
        /// </summary>
        public bool CancelTestAll
        {
            set
            {
                var ports = BitPortCollection;
                if (ports == null)
                    return;
                foreach (var grp in ports)
                {
                    // Entries whose IsNode is true are left untouched.
                    if (grp.IsNode)
                        continue;
                    grp.Test = null;
                }
            }
        }

        public bool IsReadOnly
        {
            set
            {
                // Unlike the test setters, this passes the written value through and gives no
                // warning on an empty selection.
                foreach (var item in SelectedItems)
                {
                    item.IsReadOnly = value;
                }
            }
        }

        public bool IsFilter
        {
            get
            {
                // Uses only the first selected port; with an empty selection the list index throws
                // ArgumentOutOfRangeException.
                return SelectedItems[0].IsFilter;
            }
            set
            {
                SelectedItems[0].IsFilter = value;
            }
        }

        public ushort SampleInterval
        {
            get
            {
                // Same first-item rule and empty-selection throw as IsFilter.
                return SelectedItems[0].SampleInterval;
            }
            set
            {
                SelectedItems[0].SampleInterval = value;
            }
        }

        /// <summary>
        /// Becomes the dialog's owner; it may be left unset.
        /// </summary>
        internal System.Windows.Window OwnerWindow { get; set; }

        public bool UpdateSampleInfo
        {
            set
            {
                // Only writing true opens the dialog.
                if (!value)
                    return;
                if (SelectedItems.Count == 0)
                {
                    Phoenix.LogService.Log.Warning(
                        Phoenix.Localization.Localizer.LS("UI.Controls.NeedSelectedBitport", "请选择一个输入端口！"));
                    return;
                }

                // Only the first selected item is checked, and it must be an input port.
                if (SelectedItems[0].IsOutBitPort)
                {
                    Phoenix.LogService.Log.Warning(
                        Phoenix.Localization.Localizer.LS("UI.Controls.NeedSelectedBitport", "请选择一个输入端口！"));
                    return;
                }
                // The dialog is seeded with the first selected port's current interval and filter
                // flag.
                Phoenix.UI.Controls.SetBitPortWaveFilterWindow win = new Phoenix.UI.Controls.SetBitPortWaveFilterWindow()
                {
                    WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                    SizeToContent = System.Windows.SizeToContent.WidthAndHeight,
                    SampleInterval = this.SampleInterval,
                    Owner = OwnerWindow,
                    IsEnableFilter = this.IsFilter,
                    ShowInTaskbar = false
                };

                // ShowDialog returns a nullable bool; only true writes the edited values back, so
                // cancelling or closing changes nothing.
                if (win.ShowDialog() == true)
                {
                    this.SampleInterval = win.SampleInterval;
                    this.IsFilter = win.IsEnableFilter;
                }
            }
        }
    }



}
