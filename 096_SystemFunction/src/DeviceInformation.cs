/*
 * Loads device entries from a DeviceInfo.cfg XML file, choosing the language section that matches
 * the current localizer language, and writes edited values back. Setting Reload to true fills
 * DeviceInfoS and raises PropertyChanged so bound views refresh. Setting Save to true copies each
 * entry's Value into the file, matched by ID. Both paths read the machine directory first and fall
 * back to the default config directory. Save needs a prior Reload to have entries to write.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Bravevia.Phoenix.Framework;

namespace SystemFunction
{
    public class DeviceInformation: INotifyPropertyChanged
    {
        /// <summary>
        /// Stays empty until Reload is set to true, and Save reads the edited values from here.
        /// </summary>
        [NoCache]
        public ObservableCollection<DeviceInfo> DeviceInfoS { get; set; } = new ObservableCollection<DeviceInfo>();

        public DeviceInformation()
        {
        }

        private ObservableCollection<DeviceInfo> GetDeviceInfo()
        {
            var devices = new ObservableCollection<DeviceInfo>();
            var deviceMap = Path.Combine(Phoenix.G.Setting.MachineDir, "DeviceInfo.cfg");
            if (File.Exists(deviceMap) == false)
                deviceMap = Path.Combine(Phoenix.G.Setting.DefaultConfigDir, "DeviceInfo.cfg");

            if (File.Exists(deviceMap) == false) return devices;

            XElement root = XElement.Load(deviceMap);
            if (root == null) return devices;

            //将选择语言类型的内容与设置里当前的语言相同
            var lang = Phoenix.GetObject("Phoenix.G.Localizer.Lang").ToString();

            // A language section is any root child whose Value attribute equals the language code.
            // For example, with lang "de-DE" and only an "en-US" section, the English entries are
            // used.
            if (root.Elements().Where(p => p.Attribute("Value").Value == lang).Count() < 1)
                lang = "en-US"; // 如果没有就用默认
            if (root.Elements().Where(p => p.Attribute("Value").Value == lang).Count() < 1)
                return devices; // 如果没有就直接返回空
            foreach (var hs in root.Elements().Where(p => p.Attribute("Value").Value == lang).FirstOrDefault().Elements("Item"))
            {
                // Items without a Name attribute are skipped; an absent Value attribute leaves
                // Value null.
                if (hs.Attribute("Name") != null)
                {
                    devices.Add(new DeviceInfo()
                    {
                        ID = hs.Attribute("ID").Value,
                        Name = hs.Attribute("Name").Value,
                        Value = hs.Attribute("Value")?.Value,
                    });
                }
            }
            return devices;
        }

        public bool Reload
        {
            get
            {
                return true;
            }
            set
            {
                // Works as a command trigger: assigning false does nothing, and the getter always
                // reports true.
                if (!value) return;
                DeviceInfoS = GetDeviceInfo();
                NotifyPropertyChanged("DeviceInfoS");
            }
        }

        public bool Save
        {
            get
            {
                return true;
            }
            set
            {
                if (!value) return;
                var deviceMap = Path.Combine(Phoenix.G.Setting.MachineDir, "DeviceInfo.cfg");
                if (File.Exists(deviceMap) == false)
                    deviceMap = Path.Combine(Phoenix.G.Setting.DefaultConfigDir, "DeviceInfo.cfg");
                if (File.Exists(deviceMap) == false) return;

                XElement doc = XElement.Load(deviceMap);
                if (doc == null)
                    return;

                // Only children named Lanuage are touched. Every Item in each such section takes
                // the value of the DeviceInfo with the same ID, so one edit reaches all language
                // sections sharing that ID. Items with no matching entry keep their old value.
                foreach (var item in doc.Elements("Lanuage"))
                {
                    foreach (var hs in item.Elements("Item"))
                    {
                        DeviceInfo pConfig = DeviceInfoS.Where(p => p.ID == hs.Attribute("ID").Value.ToString()).FirstOrDefault();
                        if (pConfig != null)
                            hs.SetAttributeValue("Value", pConfig.Value);
                    }
                }
                // Always writes to the machine directory, even when the file was read from the
                // default config directory.
                doc.Save(Path.Combine(Phoenix.G.Setting.MachineDir, "DeviceInfo.cfg"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
