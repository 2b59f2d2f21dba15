using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GalaSoft.MvvmLight;
using ICSharpCode.SharpDevelop;
using NcConfig.Controls;
using NcTools.Interface.Service;

namespace NcConfig
{
    /// <summary>Direction of a port of the IO map (IOMap.cfg &lt;I/&gt; and &lt;O/&gt;); the add-ins name it in several ways.</summary>
    public enum PortType
    {
        In,
        Out,
        Input = In,
        Output = Out,
        DI = In,
        DO = Out
    }

    /// <summary>Kind of controller of Connection.cfg (ControllerType.cfg gives each controller's kind).</summary>
    public enum BusType
    {
        None,
        Parallel,
        CAN,
        EtherCAT,
        MCC,
        Local,
        MasterController
    }

    /// <summary>One logic port of the machine (e.g. "Phoenix.G.Spindle.Run") and the controller port it is mapped to.</summary>
    public class MappingPort : ObservableObject
    {
        private string logicAddress;
        private string physicalAddress;
        private string desc;
        private bool isInvalid;

        public MappingPort(string logicAddress, string physicalAddress, PortType portType)
        {
            this.logicAddress = logicAddress;
            this.physicalAddress = physicalAddress ?? string.Empty;
            PortType = portType;
        }

        public PortType PortType { get; set; }

        public string LogicAddress
        {
            get => logicAddress;
            set
            {
                if (Set(nameof(LogicAddress), ref logicAddress, value))
                    IsLogicAddressModified = true;
            }
        }

        /// <summary>Controller port (empty: not mapped).</summary>
        public string PhysicalAddress
        {
            get => physicalAddress;
            set
            {
                if (Set(nameof(PhysicalAddress), ref physicalAddress, value ?? string.Empty))
                    IsPhysicalAddressModified = true;
            }
        }

        public string Desc
        {
            get => desc;
            set => Set(nameof(Desc), ref desc, value);
        }

        public bool IsLogicAddressModified { get; set; }
        public bool IsPhysicalAddressModified { get; set; }

        /// <summary>Set by PortMappingManager.UpdatePortsStatus: the physical address is used by another port too.</summary>
        public bool IsInvalid
        {
            get => isInvalid;
            set => Set(nameof(IsInvalid), ref isInvalid, value);
        }

        /// <summary>Object name of the controller whose port this is ("LD5S_0.X3" gives "LD5S_0").</summary>
        public string OwnnerController
        {
            get
            {
                int dot = PhysicalAddress.IndexOf('.');
                return dot > 0 ? PhysicalAddress.Substring(0, dot) : string.Empty;
            }
        }
    }

    /// <summary>
    /// The port-mapping page: every logic port of the machine and its controller port, saved to the active
    /// configuration's IOMap.cfg (&lt;IO&gt;&lt;I L="logic" P="physical" D="description"/&gt;&lt;O .../&gt;&lt;/IO&gt;).
    /// </summary>
    public class PortMappingViewModel : ViewModel
    {
        public const string IOMAP_FILE_NAME = "IOMap.cfg";
        private static PortMappingViewModel instance;

        public static PortMappingViewModel Instance => instance ?? (instance = new PortMappingViewModel());

        public ObservableCollection<MappingPort> PortMappings { get; } = new ObservableCollection<MappingPort>();

        public event EventHandler MappingLoaded;

        public void RaiseMappingLoaded(object sender, EventArgs e)
        {
            MappingLoaded?.Invoke(sender, e);
        }

        public void AddPortMapping(MappingPort port)
        {
            PortMappings.Add(port);
            IsModified = true;
        }

        public void RemovePortMapping(MappingPort port)
        {
            if (PortMappings.Remove(port))
                IsModified = true;
        }

        public override bool Save()
        {
            SaveAndSort(ListSortDirection.Ascending);
            return true;
        }

        /// <summary>Sorts the ports by logic address and writes them to the active configuration's IOMap.cfg.</summary>
        public void SaveAndSort(ListSortDirection direction)
        {
            var sorted = direction == ListSortDirection.Ascending
                ? PortMappings.OrderBy(p => p.LogicAddress, StringComparer.Ordinal).ToList()
                : PortMappings.OrderByDescending(p => p.LogicAddress, StringComparer.Ordinal).ToList();
            PortMappings.Clear();
            foreach (var port in sorted)
                PortMappings.Add(port);

            var dir = SD.GetService<INcToolsService>().ActiveConfigDir;
            Directory.CreateDirectory(dir);
            new XElement("IO", sorted.Select(p => new XElement(p.PortType == PortType.In ? "I" : "O",
                new XAttribute("L", p.LogicAddress), new XAttribute("P", p.PhysicalAddress ?? string.Empty),
                string.IsNullOrEmpty(p.Desc) ? null : new XAttribute("D", p.Desc)))).Save(Path.Combine(dir, IOMAP_FILE_NAME));
            foreach (var port in sorted)
                port.IsLogicAddressModified = port.IsPhysicalAddressModified = false;
            IsModified = false;
        }
    }

    /// <summary>A controller of Connection.cfg: its type (ControllerName, e.g. "LD5S") and object name (e.g. "LD5S_0").</summary>
    public class ControllerConfig
    {
        public string ControllerName { get; set; }
        public string ControllerObjectName { get; set; }
        public BusType BusType { get; set; }
    }

    /// <summary>The buses of Connection.cfg, in file order (a &lt;Bus Link="..."/&gt; attribute names its link).</summary>
    public enum BusLink
    {
        First,
        Link1 = First,
        Link2,
        CanBus,
        Beckhoff
    }

    public class BusLinkConfig
    {
        public List<ControllerConfig> Controllers { get; } = new List<ControllerConfig>();
    }

    /// <summary>
    /// The device configuration (Connection.cfg of the first of Active, OEM, Default and Boot folders that has one):
    /// &lt;Connection&gt;&lt;Bus Link="CanBus"&gt;&lt;Controller Type="LD5S" Name="LD5S_0"/&gt;...
    /// </summary>
    public static class DeviceConfigViewModel
    {
        public const string CONNECTION_FILE_NAME = "Connection.cfg";
        public const string CONTROLLER_TYPE_FILE_NAME = "ControllerType.cfg";

        public static Dictionary<BusLink, BusLinkConfig> BusLinks { get; } = NewLinks();

        /// <summary>Raised when the device configuration was saved (the machine page reloads its ports).</summary>
        public static event Action ControllerConfigSaved;

        public static void RaiseControllerConfigSaved()
        {
            ControllerConfigSaved?.Invoke();
        }

        private static Dictionary<BusLink, BusLinkConfig> NewLinks()
        {
            return Enum.GetValues(typeof(BusLink)).Cast<BusLink>().Distinct().ToDictionary(l => l, l => new BusLinkConfig());
        }

        public static void Load()
        {
            foreach (var link in BusLinks.Values)
                link.Controllers.Clear();
            var tools = SD.GetService<INcToolsService>();
            var file = new[] { tools.ActiveConfigDir, tools.OEMConfigDir, tools.DefaultConfigDir, tools.BootDir }
                .Where(d => !string.IsNullOrEmpty(d)).Select(d => Path.Combine(d, CONNECTION_FILE_NAME)).FirstOrDefault(File.Exists);
            if (file == null)
                return;
            var kinds = ReadControllerKinds();
            int index = 0;
            foreach (var bus in XElement.Load(file).Elements("Bus"))
            {
                BusLink link;
                if (!Enum.TryParse((string)bus.Attribute("Link"), out link))
                    link = (BusLink)Math.Min(index, (int)BusLink.Beckhoff);
                index++;
                foreach (var c in bus.Elements("Controller"))
                {
                    var name = (string)c.Attribute("Type") ?? string.Empty;
                    BusType kind;
                    BusLinks[link].Controllers.Add(new ControllerConfig
                    {
                        ControllerName = name,
                        ControllerObjectName = (string)c.Attribute("Name") ?? name,
                        BusType = kinds.TryGetValue(name, out kind) ? kind : BusType.Parallel
                    });
                }
            }
        }

        /// <summary>ControllerType.cfg of the host's data folder: &lt;Controllers&gt;&lt;Controller Name="LD5S" Type="CAN"/&gt;.</summary>
        private static Dictionary<string, BusType> ReadControllerKinds()
        {
            var file = Path.Combine(SD.PropertyService.DataDirectory, "NcConfig", CONTROLLER_TYPE_FILE_NAME);
            var kinds = new Dictionary<string, BusType>();
            if (!File.Exists(file))
                return kinds;
            foreach (var c in XElement.Load(file).Elements("Controller"))
            {
                BusType kind;
                if (Enum.TryParse((string)c.Attribute("Type"), out kind))
                    kinds[(string)c.Attribute("Name")] = kind;
            }
            return kinds;
        }

        /// <summary>Puts a config-tree item under "Device" for each controller.</summary>
        public static void CreateTreeItem()
        {
            var device = Controls.ConfigTree.ConfigTreeService.FindTreeItem("Device");
            if (device == null)
                return;
            device.Children.Clear();
            foreach (var c in BusLinks.Values.SelectMany(l => l.Controllers))
                device.Children.Add(new Controls.ConfigTree.ConfigTreeItem(c.ControllerObjectName, c.ControllerName + " (" + c.ControllerObjectName + ")"));
        }
    }

    /// <summary>The controllers and the IO map of the configuration folders.</summary>
    public class PortMappingManager
    {
        private static PortMappingManager instance;

        public static PortMappingManager Instance => instance ?? (instance = new PortMappingManager());

        /// <summary>Every controller of every bus (at least one entry, Parallel, when there is none).</summary>
        public List<ControllerConfig> ControllerConfigs { get; private set; } = new List<ControllerConfig> { new ControllerConfig { BusType = BusType.Parallel } };

        public void UpdateController()
        {
            DeviceConfigViewModel.Load();
            var all = DeviceConfigViewModel.BusLinks.Values.SelectMany(l => l.Controllers).ToList();
            ControllerConfigs = all.Count > 0 ? all : new List<ControllerConfig> { new ControllerConfig { BusType = BusType.Parallel } };
        }

        /// <summary>The IO map: Default's IOMap.cfg, overridden port by port by OEM's and then Active's.</summary>
        public IEnumerable<MappingPort> GetMappingConfig()
        {
            var tools = SD.GetService<INcToolsService>();
            var ports = new Dictionary<string, MappingPort>();
            foreach (var dir in new[] { tools.DefaultConfigDir, tools.OEMConfigDir, tools.ActiveConfigDir })
            {
                var file = string.IsNullOrEmpty(dir) ? null : Path.Combine(dir, PortMappingViewModel.IOMAP_FILE_NAME);
                if (file == null || !File.Exists(file))
                    continue;
                foreach (var e in XElement.Load(file).Elements())
                {
                    var logic = (string)e.Attribute("L");
                    if (string.IsNullOrEmpty(logic) || (e.Name != "I" && e.Name != "O"))
                        continue;
                    ports[logic] = new MappingPort(logic, (string)e.Attribute("P"), e.Name == "I" ? PortType.In : PortType.Out) { Desc = (string)e.Attribute("D") };
                }
            }
            return ports.Values.ToList();
        }

        /// <summary>Marks the ports whose physical address another port uses too.</summary>
        public void UpdatePortsStatus()
        {
            var ports = PortMappingViewModel.Instance.PortMappings;
            var used = ports.Where(p => !string.IsNullOrEmpty(p.PhysicalAddress)).GroupBy(p => p.PhysicalAddress)
                .Where(g => g.Count() > 1).Select(g => g.Key).ToList();
            foreach (var p in ports)
                p.IsInvalid = used.Contains(p.PhysicalAddress);
        }
    }

    /// <summary>Kind of port protection: the output may only be set while the input is at the level.</summary>
    public enum ProtectionType
    {
        OutIsInHighLevel,
        OutIsInLowLevel
    }

    /// <summary>One protected output (PortProtection.xml &lt;Item Type Out In/&gt;).</summary>
    public class ProtectionEntity : ObservableObject
    {
        public ProtectionEntity(int id, string path, bool isEnable, ProtectionType type, string followPath)
        {
            Id = id;
            Path = path;
            IsEnable = isEnable;
            Type = type;
            FollowPath = followPath;
        }

        public int Id { get; set; }
        public string Path { get; set; }
        public bool IsEnable { get; set; }
        public ProtectionType Type { get; set; }
        public string FollowPath { get; set; }
        public bool IsPathModified { get; set; }

        /// <summary>True when the protected output is a logic port of the port mapping.</summary>
        public bool IsPathValid => !string.IsNullOrWhiteSpace(Path) && PortMappingViewModel.Instance.PortMappings.Any(p => p.LogicAddress == Path);
    }

    /// <summary>The port-protection page: the protected outputs the machine components declare.</summary>
    public class PortProtectionViewModelEx : ViewModel
    {
        private static PortProtectionViewModelEx instance;

        public static PortProtectionViewModelEx Instance => instance ?? (instance = new PortProtectionViewModelEx());

        public ObservableCollection<ProtectionEntity> ProtectablePorts { get; set; } = new ObservableCollection<ProtectionEntity>();
    }

    /// <summary>A panel button of a machine component (PanelButton.xml ShowName/RealName).</summary>
    public class Command
    {
        public Command(string showName, string cmdName)
        {
            ShowName = showName;
            CmdName = cmdName;
        }

        public string ShowName { get; private set; }
        public string CmdName { get; private set; }
    }
}
