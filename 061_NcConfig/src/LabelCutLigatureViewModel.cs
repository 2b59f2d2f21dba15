/*
 * Holds the settings for linking external devices to this machine. The link is made either through
 * one OPC UA client config per device in the adapter's Addin folders, or through a TCP console
 * program. A single instance is built on first use. Its constructor calls OnLoadData, which finds
 * device IPs by scanning the adapter folders and then reads the stored parameters from
 * MachineComponentsViewModel. Setters keep IsModified and change notifications in step, and
 * choosing a connection mode resizes IPMappings and changes the schematic picture and captions.
 * Save validates the settings, rewrites the adapter JSON files, restarts helper processes, updates
 * a Run registry value, shares the task folder and writes the parameters back.
 */
using GalaSoft.MvvmLight;
using Machine;
using NcConfig.Controls;
using NcConfig.Localize;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Diagnostics;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using System.Windows;
using System.Reflection;
using System.Xml.Linq;
using System.Security;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Management;
using System.Net;
using System.Text.RegularExpressions;

namespace NcConfig
{
    /// <summary>
    /// View model for the linking page. It has a private constructor and is reached only through
    /// Instance.
    /// </summary>
    public class LabelCutLigatureViewModel : BasicAddin
    {
        /// <summary>
        /// Backing field for KLCount. The KLCount setter keeps IPMappings.Count equal to it.
        /// </summary>
        private int klCount;

        /// <summary>
        /// Number of device IP rows. Setting it trims or pads IPMappings to that length and marks
        /// the page modified.
        /// </summary>
        public int KLCount
        {
            get
            {
                return this.klCount;
            }
            set
            {
                this.klCount = value;
                // Shrinking removes from the end. For example, with three mappings, setting 1
                // removes index 2 and then index 1, which keeps the first row.
                if (this.klCount < IPMappings.Count)
                {
                    for (int i = IPMappings.Count - 1; i >= this.klCount; i--)
                    {
                        IPMappings.RemoveAt(i);
                    }
                }
                else if (this.klCount > IPMappings.Count)
                {
                    // Growing appends blank IPInfos rows. For example, going from 0 to 2 adds two
                    // empty entries that the user must fill in before SaveIP accepts them.
                    for (int i = IPMappings.Count; i < this.klCount; i++)
                    {
                        IPMappings.Add(new IPInfos());
                    }
                }
                // Both names are raised because the collection's contents may have changed along
                // with the count.
                base.RaisePropertyChanged("KLCount");
                base.RaisePropertyChanged("IPMappings");
                base.IsModified = true;
            }
        }

        /// <summary>
        /// One entry per device. Index i maps to the adapter folder "Addin" when i is 0 and to
        /// "Addin{i}" otherwise, both in SaveIP and in GetJObject.
        /// </summary>
        public ObservableCollection<IPInfos> IPMappings { get; set; } = new ObservableCollection<IPInfos>();
        /// <summary>
        /// Created once when the class is first used. Its constructor loads data, so first access
        /// reads files and parameters.
        /// </summary>
        private static readonly LabelCutLigatureViewModel instance = new LabelCutLigatureViewModel("LBLigature");

        /// <summary>
        /// 0 selects the OPC UA client path and 1 selects the TCP console program. Save branches on
        /// these two values.
        /// </summary>
        private int selectConnectType;
        public int SelectConnectType
        {
            get
            {
                return this.selectConnectType;
            }
            set
            {
                // Returning on an unchanged value avoids marking both this page and the machine
                // components page as modified when nothing changed.
                if (this.selectConnectType == value)
                {
                    return;
                }
                this.selectConnectType = value;
                base.IsModified = true;
                // The two boolean views of this value are notified instead of SelectConnectType
                // itself, because the UI binds to them.
                base.RaisePropertyChanged("BraveviaCloud");
                base.RaisePropertyChanged("TcpConnect");
                MachineComponentsViewModel.Instance.IsModified = true;
                // A change of connection type also marks the shared machine components model
                // modified and refreshes its display.
                MachineComponentsViewModel.Instance.ShowMachine();
            }
        }

        /// <summary>
        /// Radio-style view of SelectConnectType. Any assignment, true or false, selects type 0.
        /// </summary>
        public bool BraveviaCloud
        {
            get
            {
                return this.selectConnectType == 0;
            }
            set
            {
                this.SelectConnectType = 0;
            }
        }
        /// <summary>
        /// Radio-style view of SelectConnectType. Any assignment selects type 1.
        /// </summary>
        public bool TcpConnect
        {
            get
            {
                return this.SelectConnectType == 1;
            }
            set
            {
                this.SelectConnectType = 1;
            }
        }

        private string localGRootName = "LabelTcp";

        /// <summary>
        /// Name sent to the TCP client settings. Save writes it trimmed only when type 1 is
        /// selected.
        /// </summary>
        public string LocalGRootName
        {
            get
            {
                return this.localGRootName;
            }
            set
            {
                if (value == this.localGRootName)
                {
                    return;
                }
                this.localGRootName = value;
                base.IsModified = true;
                base.RaisePropertyChanged("LocalGRootName");
            }
        }

        private string serverIP = "127.0.0.1";

        /// <summary>
        /// Address of the TCP server. Save checks it against IPRegex for both connection types
        /// before doing anything else.
        /// </summary>
        public string ServerIP
        {
            get
            {
                return this.serverIP;
            }
            set
            {
                if (value == this.serverIP)
                {
                    return;
                }
                this.serverIP = value;
                base.IsModified = true;
                base.RaisePropertyChanged("ServerIP");
            }
        }

        /// <summary>
        /// Radio-style view of CurConnectMode. Like the two below it, any assignment selects its
        /// own mode.
        /// </summary>
        public bool SingleConnectMode
        {
            get
            {
                return this.CurConnectMode == ConnectMode.SingleConnectMode;
            }
            set
            {
                this.CurConnectMode = ConnectMode.SingleConnectMode;
            }
        }

        public bool DoubleAreaConnectMode
        {
            get
            {
                return this.CurConnectMode == ConnectMode.DoubleAreaConnectMode;
            }
            set
            {
                this.CurConnectMode = ConnectMode.DoubleAreaConnectMode;
            }
        }


        public bool TransferConnectMode
        {
            get
            {
                return this.CurConnectMode == ConnectMode.TransferConnectMode;
            }
            set
            {
                this.CurConnectMode = ConnectMode.TransferConnectMode;
            }
        }

        private ConnectMode curConnectMode = ConnectMode.None;

        /// <summary>
        /// The connection layout. Each known mode fixes the device count, the picture and the
        /// captions.
        /// </summary>
        public ConnectMode CurConnectMode
        {
            get
            {
                return this.curConnectMode;
            }
            set
            {
                if (this.curConnectMode == value)
                {
                    return;
                }
                // Order matters here. KLCount is set before curConnectMode is stored, so choosing
                // single mode cuts IPMappings to one row even if the folder scan found more. Both
                // two-device modes pad it to two rows or trim it to two.
                switch (value)
                {
                    case ConnectMode.SingleConnectMode:
                        SchematicPicPath = SingleConnectPngPath;
                        KLCount = 1;
                        ModeTitle = LocalizeExtension.LS("NcConfigAddins.LabelCutLigature.OneToOne", "一对一连线模式");
                        // Only the transfer layout labels its schematic parts, so the other modes
                        // clear these captions.
                        MachineCenter = "";
                        IntelLabelMachine = "";
                        DrumLine = "";
                        break;
                    case ConnectMode.DoubleAreaConnectMode:
                        SchematicPicPath = DoubleAreaConnectPngPath;
                        KLCount = 2;
                        ModeTitle = LocalizeExtension.LS("NcConfigAddins.LabelCutLigature.OneToTwo", "双工位一对二模式");
                        MachineCenter = "";
                        IntelLabelMachine = "";
                        DrumLine = "";
                        break;
                    case ConnectMode.TransferConnectMode:
                        SchematicPicPath = TransferConnectPngPath;
                        KLCount = 2;
                        ModeTitle = LocalizeExtension.LS("NcConfigAddins.LabelCutLigature.SingleOneToTwo", "单工位一对二模式（带传送台）");
                        MachineCenter = LocalizeExtension.LS("NcConfigAddins.LabelCutLigature.MachineCenter", "数控加工中心");
                        IntelLabelMachine = LocalizeExtension.LS("NcConfigAddins.LabelCutLigature.IntelLabelMachine", "智能贴标机");
                        DrumLine = LocalizeExtension.LS("NcConfigAddins.LabelCutLigature.DrumLine", "滚筒线");
                        break;
                }
                // A value outside the three cases, such as None, is stored without changing the
                // count, the picture or the captions.
                this.curConnectMode = value;
                base.IsModified = true;
                // All three boolean views are refreshed so the old selection turns off and the new
                // one turns on.
                base.RaisePropertyChanged("SingleConnectMode");
                base.RaisePropertyChanged("DoubleAreaConnectMode");
                base.RaisePropertyChanged("TransferConnectMode");
            }
        }

        private string machineCenter = "";
        /// <summary>
        /// Caption for one part of the transfer schematic. It is display text only, so changing it
        /// does not set IsModified.
        /// </summary>
        public string MachineCenter
        {
            get
            {
                return this.machineCenter;
            }
            set
            {
                if (this.machineCenter == value)
                    return;
                this.machineCenter = value;
                base.RaisePropertyChanged("MachineCenter");
            }
        }

        private string drumLine = "";
        /// <summary>
        /// Display-only caption for the transfer schematic. It is not saved.
        /// </summary>
        public string DrumLine
        {
            get
            {
                return this.drumLine;
            }
            set
            {
                if (this.drumLine == value)
                    return;
                this.drumLine = value;
                base.RaisePropertyChanged("DrumLine");
            }
        }

        private string intelLabelMachine = "";
        /// <summary>
        /// Display-only caption for the transfer schematic. It is not saved.
        /// </summary>
        public string IntelLabelMachine
        {
            get
            {
                return this.intelLabelMachine;
            }
            set
            {
                if (this.intelLabelMachine == value)
                    return;
                this.intelLabelMachine = value;
                base.RaisePropertyChanged("IntelLabelMachine");
            }
        }

        private string modeTitle = "";
        /// <summary>
        /// Localized title of the current mode, set from the CurConnectMode setter.
        /// </summary>
        public string ModeTitle
        {
            get
            {
                return this.modeTitle;
            }
            set
            {
                if (this.modeTitle == value)
                    return;
                this.modeTitle = value;
                base.RaisePropertyChanged("ModeTitle");
            }
        }

        private string schematicPicPath = "";
        /// <summary>
        /// Full path of the picture for the current mode. It is empty until CurConnectMode picks a
        /// mode.
        /// </summary>
        public string SchematicPicPath
        {
            get
            {
                return this.schematicPicPath;
            }
            set
            {
                if (this.schematicPicPath == value)
                {
                    return;
                }
                this.schematicPicPath = value;
                base.RaisePropertyChanged("SchematicPicPath");
            }
        }

        /// <summary>
        /// These are assigned in the constructor before OnLoadData runs, so CurConnectMode can hand
        /// a real path to SchematicPicPath.
        /// </summary>
        private readonly string DoubleAreaConnectPngPath = "";
        private readonly string SingleConnectPngPath = "";
        private readonly string TransferConnectPngPath = "";

        /// <summary>
        /// Folder for task files. Save normalizes it and shares it on the network through
        /// ShareAndSavePath.
        /// </summary>
        private string kl_TaskDir = @"D:\NcFiles\Tasks\";

        public string KL_TaskDir
        {
            get { return kl_TaskDir; }
            set
            {
                // IsModified is set only when Set reports that the value actually changed.
                if (Set(ref kl_TaskDir, value, false, nameof(KL_TaskDir)))
                    IsModified = true;
            }
        }


        private bool isKL_UnLoadPriority;
        /// <summary>
        /// Stored under the LBLigature section. It is only read and written here.
        /// </summary>
        public bool IsKL_UnLoadPriority
        {
            get
            {
                return this.isKL_UnLoadPriority;
            }
            set
            {
                if (this.isKL_UnLoadPriority == value)
                {
                    return;
                }
                this.isKL_UnLoadPriority = value;
                base.IsModified = true;
                base.RaisePropertyChanged("IsKL_UnLoadPriority");
            }
        }

        /// <summary>
        /// 1 means the flag sits at the end of a name and 2 means at the start. IsEndWithFlag and
        /// IsStartWithFlag map onto these two values.
        /// </summary>
        private int flagPlace = 1;
        public int FlagPlace
        {
            get { return flagPlace; }
            set
            {
                if (Set(ref flagPlace, value, false, nameof(FlagPlace)))
                    IsModified = true;
            }
        }
        public bool IsStartWithFlag
        {
            get { return FlagPlace == 2; }
            // Only a true assignment acts, so clearing one radio button cannot leave FlagPlace
            // without a value. Only this property's own notification is raised here.
            set
            {
                if (value)
                {
                    FlagPlace = 2;
                    RaisePropertyChanged(nameof(IsStartWithFlag));
                }
            }
        }
        public bool IsEndWithFlag
        {
            get { return FlagPlace == 1; }
            // A true assignment sets FlagPlace to 1. A false assignment is ignored.
            set
            {
                if (value)
                {
                    FlagPlace = 1;
                    RaisePropertyChanged(nameof(IsEndWithFlag));
                }
            }
        }

        private string lableSign = "_Label";
        /// <summary>
        /// Marker text saved under the CONFIGNAME section. Save trims it before writing.
        /// </summary>
        public string LableSign
        {
            get { return lableSign; }
            set
            {
                if (Set(ref lableSign, value, false, nameof(LableSign)))
                    IsModified = true;
            }
        }

        private string positiveFlag = "_Z";
        /// <summary>
        /// Flag text saved trimmed under the CONFIGNAME section. It is paired with NegativeFlag.
        /// </summary>
        public string PositiveFlag
        {
            get { return positiveFlag; }
            set
            {
                if (Set(ref positiveFlag, value, false, nameof(PositiveFlag)))
                    IsModified = true;
            }
        }

        private string negativeFlag = "_F";
        public string NegativeFlag
        {
            get { return negativeFlag; }
            set
            {
                if (Set(ref negativeFlag, value, false, nameof(NegativeFlag)))
                    IsModified = true;
            }
        }

        private const string IPRegex = @"(?=(\b|\D))(((\d{1,2})|(1\d{1,2})|(2[0-4]\d)|(25[0-5]))\.){3}((\d{1,2})|(1\d{1,2})|(2[0-4]\d)|(25[0-5]))(?=(\b|\D))";

        /// <summary>
        /// Section name that is also passed as the add-in name to the constructor.
        /// </summary>
        private const string CONFIGNAMETOC = "LBLigature";
        private const string TCPCONFIGNAMETOC = "BraveviaTcpCommun";
        /// <summary>
        /// Default section for the naming and list-path parameters. The constructor replaces it
        /// with the first "/LabelCutLigature" FileName item from the add-in tree, if there is one.
        /// </summary>
        private string CONFIGNAME = "MultiTaskManageViewModel";


        /// <summary>
        /// The only way to reach the view model. The first read runs the constructor and loads all
        /// data.
        /// </summary>
        public static LabelCutLigatureViewModel Instance
        {
            get
            {
                return LabelCutLigatureViewModel.instance;
            }
        }

        /// <summary>
        /// The steps run in a fixed order. The picture paths and CONFIGNAME must be set before
        /// OnLoadData, because loading sets CurConnectMode and reads parameters under CONFIGNAME.
        /// </summary>
        private LabelCutLigatureViewModel(string name)
            : base(name)
        {
            this.Loadnccfg(name);
            base.IsSelfSaveToc = true;
            base.IsSelfSavePort = true;
            string picDirPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"../AddIns/NcConfig/LabelCutLigature/Resources/");
            DoubleAreaConnectPngPath = Path.Combine(picDirPath, "DoubleAreaConnect.png");
            SingleConnectPngPath = Path.Combine(picDirPath, "SingleConnect.png");
            TransferConnectPngPath = Path.Combine(picDirPath, "TransferConnect.png");
            // Subscribing to the machine components save event makes a global save also run this
            // page's Save.
            MachineComponentsViewModel.Instance.SaveEvent += new Func<bool>(this.LabelCutLigature_SaveEvent);
            var items = AddInTree.BuildItems<string>("/LabelCutLigature", "FileName", false);
            if (items.Count() > 0)
                CONFIGNAME = items[0];
            this.OnLoadData();
        }
        /// <summary>
        /// Reused by SaveIP. It is cleared at the start of each call and then passed to
        /// SaveIpToXml.
        /// </summary>
        private List<Equipment> equipments = new List<Equipment>();

        /// <summary>
        /// Rebuilds the device list from disk, then reads every stored parameter, using the current
        /// values as defaults. It clears both modified flags at the end, because the setters set
        /// them while loading.
        /// </summary>
        public override void OnLoadData()
        {
            // This runs before the mode is read, so a stored CurConnectMode can later trim or pad
            // the scanned list.
            this.GetLocalIPInformation();
            MachineComponentsViewModel m = MachineComponentsViewModel.Instance;
            SelectConnectType = m.ReadParamGeneric("App", "AttachmentMode", SelectConnectType);
            ServerIP = m.ReadParamGeneric("TcpClient", "ServerIP", ServerIP);
            LocalGRootName = m.ReadParamGeneric("TcpClient", "LocalGRootName", LocalGRootName);
            CurConnectMode = (ConnectMode)m.ReadParamGeneric("App", "KLConnectMode", 0);
            // The page counts as enabled only when IsAttachment is 1 and either TCP mode is
            // selected or the plugin JSON already lists an OPC UA client plugin.
            IsEnabled = m.ReadParamGeneric("App", "IsAttachment", 0) == 1 && ((SelectConnectType == 1) || GetIsEnabled());
            KL_TaskDir = m.ReadParamGeneric(CONFIGNAMETOC, "LocalKL_ShareFilePath", KL_TaskDir);
            IsKL_UnLoadPriority = m.ReadParamGeneric(CONFIGNAMETOC, "IsKL_UnLoadPriority", IsKL_UnLoadPriority);

            FlagPlace = m.ReadParamGeneric(CONFIGNAME, "FlagPlace", FlagPlace);
            LableSign = m.ReadParamGeneric(CONFIGNAME, "LableSign", LableSign);
            PositiveFlag = m.ReadParamGeneric(CONFIGNAME, "PositiveFlag", PositiveFlag);
            NegativeFlag = m.ReadParamGeneric(CONFIGNAME, "NegativeFlag", NegativeFlag);

            // Loaded values are not user edits, so the dirty flags set by the setters above are
            // reset.
            IsModified = false;
            MachineComponentsViewModel.Instance.IsModified = false;
        }

        /// <summary>
        /// Finds one device per Addin folder under the adapter's Bin folder, taking its IP from
        /// opcclient.json. Folders without an IP show a warning and are skipped.
        /// </summary>
        private void GetLocalIPInformation()
        {
            // Setting KLCount to 0 already empties IPMappings through the setter, so the Clear
            // that follows leaves it empty either way.
            KLCount = 0;
            IPMappings.Clear();
            var dirPath = Path.Combine(new[] { AppDomain.CurrentDomain.BaseDirectory + @"..\..\Bin\NcAdapter\" });
            var directoryNames = Directory.GetDirectories(dirPath);
            foreach (var path in directoryNames)
            {
                var directoryInfo = new DirectoryInfo(path);
                string directoryName = directoryInfo.Name;
                // The pattern allows zero digits and is not anchored at the end, so "Addin",
                // "Addin3" and "AddinX" all match. The suffix check below removes the non-numeric
                // ones.
                var regEx = new Regex("^Addin" + "[0-9]{0,1}[0-9]{0,1}");
                if (regEx.IsMatch(directoryName))
                {
                    var configPath = Path.Combine(path, @"opcclient.json");
                    if (File.Exists(configPath))
                    {
                        using (StreamReader json = new StreamReader(configPath))
                        {
                            var jsonObj = JsonConvert.DeserializeObject<dynamic>(json.ReadToEnd());
                            if (jsonObj.ip == null)
                            {
                                MessageBox.Show(string.Format(ResourceService.GetString("NcConfigAddins.LabelCutLigature.IPNotFound"), new DirectoryInfo(configPath).FullName), "NcConfig", MessageBoxButton.OK, MessageBoxImage.Warning);
                                continue;
                            }
                            // For example, "Addin" gives an empty suffix and is kept, "Addin3"
                            // gives "3" and is kept, and "AddinX" gives "X", which fails TryParse
                            // and is skipped.
                            var primary = directoryName.Replace("Addin", "");
                            if (!string.IsNullOrEmpty(primary))
                            {
                                int number;
                                if (!int.TryParse(primary, out number))
                                {
                                    continue;
                                }
                            }
                            // The row is added before KLCount is incremented. The setter then
                            // finds the count already matching and does not append a second, blank
                            // row.
                            this.IPMappings.Add(new IPInfos(jsonObj.ip.Value.ToString()));
                            this.KLCount++;
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Returns false when ServerIP fails the regex or nothing was modified. Otherwise every
        /// step runs, because `ret &amp;=` still calls each step after an earlier one fails.
        /// IsModified stays true if any step failed. Exceptions from registry or process calls are
        /// not caught here.
        /// </summary>
        public override bool Save()
        {
            // The server address is validated even when the OPC UA type is selected.
            Regex reg = new Regex(IPRegex);
            if (!reg.IsMatch(ServerIP))
            {
                MessageBox.Show(ResourceService.GetString("NcConfigAddins.LabelCutLigature.KL_IPWrong") + ",wrongIP:" + ServerIP, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            MachineComponentsViewModel m = MachineComponentsViewModel.Instance;
            if (!IsModified)
            {
                return false;
            }
            bool ret = true;
            // The plugin JSON is rewritten before IsAttachment is written.
            ret &= SaveIsEnabled();
            m.WriteParam("App", "IsAttachment", IsEnabled ? 1 : 0);

            string TcpConsoleAppPath = Path.GetFullPath(Path.Combine(m.DefaultPath, @"../Tocs/BraveviaTcpCommun/TcpConsoleApp/Bravevia.TcpConsoleApp.exe"));
            string[] targetProcessArray = new string[] { "NcAdapter", "NcCloudAdapterUI", "OpcUAServer", "Bravevia.TcpConsoleApp" };
            // Stops every running process with one of these names, so the adapters and the console
            // program can be restarted with the new settings.
            foreach (var p in Process.GetProcesses().Where(p => targetProcessArray.Contains(p.ProcessName)))
            {
                p.Kill();
            }

            if (SelectConnectType == 0)
            {
                ret &= SaveIP();

                // An empty string is written to the Run value, so the console program is not given
                // a path to start at logon while the OPC UA type is in use.
                ret &= WriteRegistryKey(Microsoft.Win32.Registry.LocalMachine,
             @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", @"BraveviaTcpConsoleApp", "");
            }
            else if (SelectConnectType == 1)
            {
                // A missing executable only shows a warning. It does not make ret false, and the
                // TCP parameters below are still written.
                if (!File.Exists(TcpConsoleAppPath))
                {
                    MessageBox.Show(ResourceService.GetString("NcConfigAddins.LabelCutLigature.NotFindStartexe") + ",:" + TcpConsoleAppPath, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    // Registers the console program under HKLM Run so Windows starts it at logon,
                    // then starts it hidden right away.
                    ret &= WriteRegistryKey(Microsoft.Win32.Registry.LocalMachine,
                    @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", @"BraveviaTcpConsoleApp", TcpConsoleAppPath);

                    ProcessStartInfo processStartInfo = new ProcessStartInfo()
                    {
                        FileName = TcpConsoleAppPath,
                        WindowStyle = ProcessWindowStyle.Hidden,
                    };
                    System.Diagnostics.Process.Start(processStartInfo);
                }
                m.WriteParam("TcpClient", "ServerIP", ServerIP);
                m.WriteParam("TcpClient", "LocalGRootName", LocalGRootName.Trim());
            }

            // Sharing the folder is attempted for both connection types.
            ret &= ShareAndSavePath(KL_TaskDir);

            m.WriteParam("App", "AttachmentMode", SelectConnectType);
            m.WriteParam("App", "KLConnectMode", (int)CurConnectMode);
            m.WriteParam(CONFIGNAMETOC, "AttachmentMode", SelectConnectType);
            m.WriteParam(CONFIGNAMETOC, "IsKL_UnLoadPriority", IsKL_UnLoadPriority);

            m.WriteParam(CONFIGNAME, "FlagPlace", FlagPlace);
            m.WriteParam(CONFIGNAME, "LableSign", LableSign.Trim());
            m.WriteParam(CONFIGNAME, "PositiveFlag", PositiveFlag.Trim());
            m.WriteParam(CONFIGNAME, "NegativeFlag", NegativeFlag.Trim());

            // A failed save leaves the page modified so it can be saved again.
            IsModified = !ret;
            return ret;
        }


        /// <summary>
        /// Opens or creates the subkey, sets the string value and closes both keys, including the
        /// root key passed in. It always returns true, and failures surface as exceptions to the
        /// caller.
        /// </summary>
        private static bool WriteRegistryKey(Microsoft.Win32.RegistryKey node, string address, string key, string value)
        {
            Microsoft.Win32.RegistryKey root = node;
            Microsoft.Win32.RegistryKey pathNode = root.CreateSubKey(address);
            pathNode.SetValue(key, value);
            pathNode.Flush();
            root.Flush();
            pathNode.Close();
            root.Close();
            return true;
        }

        /// <summary>
        /// Folder of the executing assembly.
        /// </summary>
        protected override string AssemblyLocation
        {
            get
            {
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
        }

        protected override void MachinePropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        protected override void MappingPortChagngedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Handler for the machine components save event. It returns this page's Save result to the
        /// event raiser.
        /// </summary>
        private bool LabelCutLigature_SaveEvent()
        {
            return this.Save();
        }

        /// <summary>
        /// Keeps the adapter plugin JSON in step with the page. When the page is enabled with type
        /// 0, the dicts array is replaced with one entry per valid device IP. Otherwise every OPC
        /// UA client plugin entry is removed. A missing file or any exception is logged and returns
        /// false.
        /// </summary>
        private bool SaveIsEnabled()
        {
            try
            {
                string errorInfo = string.Empty;
                FileInfo json = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + @"..\..\Bin\NcAdapter\config\dallarix_plugin.json");
                if (!json.Exists)
                {
                    errorInfo = LocalizeExtension.LS("NcConfigAddins.LabelCutLigature.FileNotExist", "文件不存在");
                    TaskService.BuildMessageViewCategory.AppendLine(errorInfo + ",filePath:" + json.FullName);
                    return false;
                }
                // Clears attributes such as read-only so the write below can succeed.
                json.Attributes = FileAttributes.Normal;
                var config = JsonConvert.DeserializeObject<dynamic>(File.ReadAllText(json.FullName));
                if (IsEnabled && SelectConnectType == 0)
                {
                    var dicts = config.dicts;

                    // Every existing entry is removed, not only the OPC UA ones, before the device
                    // entries are added.
                    dicts.RemoveAll();
                    for (int i = 0; i < IPMappings.Count; i++)
                    {
                        var regEx = new Regex(IPRegex);
                        if (regEx.IsMatch(IPMappings[i].IP.Trim()))
                        {
                            dicts.Add(GetJObject(i));
                        }
                    }

                    File.WriteAllText(json.FullName, config.ToString());
                }
                else
                {
                    var dicts = config.dicts;
                    // The loop runs backwards, so removing an entry does not shift the entries not
                    // yet visited.
                    for (int i = dicts.Count - 1; i >= 0; i--)
                    {
                        var node = dicts[i];
                        if (((string)node.name).Contains("pluginopcuaclient.dll"))
                        {
                            dicts.Remove(node);
                        }
                    }
                    File.WriteAllText(json.FullName, config.ToString());
                }
                return true;
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Builds one plugin entry for device index i. For example, i = 0 gives
        /// "Addin/pluginopcuaclient.dll" and "Addin/opcclient.json", and i = 2 gives "Addin2/…" for
        /// both.
        /// </summary>
        private JObject GetJObject(int i = 0)
        {
            var dict_result = new JObject();
            dict_result.Add("path", "");
            dict_result.Add("name", $"Addin{(i == 0 ? "" : i.ToString())}/pluginopcuaclient.dll");
            dict_result.Add("CfgPath", $"Addin{(i == 0 ? "" : i.ToString())}/opcclient.json");
            dict_result.Add("threadf", true);
            return dict_result;
        }

        /// <summary>
        /// Returns true if any dicts entry names the OPC UA client plugin. A missing or unreadable
        /// file, or any other exception, returns false.
        /// </summary>
        private bool GetIsEnabled()
        {
            try
            {
                FileInfo json = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + @"..\..\Bin\NcAdapter\config\dallarix_plugin.json");
                var config = JsonConvert.DeserializeObject<dynamic>(File.ReadAllText(json.FullName));
                foreach (var c in config.dicts)
                {
                    if (((string)c.name).Contains("pluginopcuaclient.dll"))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes each row's trimmed IP into its Addin folder's opcclient.json, records the devices
        /// in an XML list and starts the three adapter processes hidden. It stops at the first
        /// missing config, empty IP or invalid IP, so files for earlier rows may already have been
        /// rewritten. Exceptions are logged and return false.
        /// </summary>
        private bool SaveIP()
        {
            try
            {
                equipments.Clear();
                for (int i = 0; i < IPMappings.Count; i++)
                {
                    string CfgPath = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory + @"..\..\Bin\NcAdapter\Addin" + (i == 0 ? "" : i.ToString()) + @"\opcclient.json");
                    FileInfo pluginOpcuaClient = new FileInfo(CfgPath);
                    if (!pluginOpcuaClient.Exists)
                    {
                        // A missing config means there are more rows than Addin folders, so the
                        // message reports KLCount.
                        MessageBox.Show(string.Format(ResourceService.GetString("NcConfigAddins.LabelCutLigature.WrongCount"), KLCount), "NcConfig", MessageBoxButton.OK, MessageBoxImage.Information);
                        return false;
                    }
                    string KLIP = IPMappings[i].IP.Trim();
                    if (string.IsNullOrEmpty(KLIP))
                    {
                        // The message shows a 1-based row number, for example 2 when i is 1.
                        MessageBox.Show(string.Format(ResourceService.GetString("NcConfigAddins.LabelCutLigature.IPIsEmpty"), (i + 1)), "NcConfig", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return false;
                    }
                    Regex reg = new Regex(IPRegex);
                    if (!reg.IsMatch(KLIP))
                    {
                        MessageBox.Show(ResourceService.GetString("NcConfigAddins.LabelCutLigature.KL_IPWrong") + ",wrongIP:" + KLIP, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return false;
                    }
                    var config = JsonConvert.DeserializeObject<dynamic>(File.ReadAllText(pluginOpcuaClient.FullName));
                    config.ip = KLIP;
                    // Attributes are cleared so the JSON file can be overwritten.
                    pluginOpcuaClient.Attributes = FileAttributes.Normal;
                    File.WriteAllText(pluginOpcuaClient.FullName, config.ToString());

                    equipments.Add(new Equipment { Ip = KLIP, FilePath = CfgPath });
                }

                // The XML list is written only after every row has passed validation and been
                // saved.
                SaveIpToXml(equipments);
                var appNames = new[]
                {
                    "NcAdapter", "NcCloudAdapterUI", "OpcUAServer"
                };
                var folderPath = AppDomain.CurrentDomain.BaseDirectory + @"..\..\Bin\NcAdapter";
                // These processes were stopped in Save before this call. They are started again
                // from the adapter folder, with only the bare process name passed as the file
                // name.
                foreach (var appName in appNames)
                {
                    ProcessStartInfo processStartInfo = new ProcessStartInfo()
                    {
                        FileName = Path.Combine(folderPath, appName),
                        WindowStyle = ProcessWindowStyle.Hidden,
                    };
                    Process.Start(processStartInfo);
                }
                return true;
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Writes the devices to OEMPath\NcAdapter\NcAdapter.xml, replacing any earlier content.
        /// The result is an Equipments root with one Equipment element per device, holding Ip and
        /// FilePath children. The folder is created if it is missing.
        /// </summary>
        private void SaveIpToXml(List<Equipment> equipment)
        {
            var savePath = Path.Combine(MachineComponentsViewModel.Instance.OEMPath, @"NcAdapter\");
            if (!Directory.Exists(savePath))
            {
                Directory.CreateDirectory(savePath);
            }

            XElement eqs = new XElement("Equipments");
            foreach (var item in equipment)
            {
                XElement c = new XElement("Equipment");
                c.SetElementValue("Ip", item.Ip);
                c.SetElementValue("FilePath", item.FilePath);
                eqs.Add(c);
            }
            eqs.Save(savePath + "NcAdapter.xml");
        }

        /// <summary>
        /// Normalizes the task folder path, creates the folder if needed and makes it reachable
        /// over the network. A local path is shared as \\HOST\name\, while a path starting with \\
        /// is used as is. The three parameters are written only when the path is valid. The method
        /// returns true unless an exception occurs, so a failed share only skips writing the
        /// parameters.
        /// </summary>
        private bool ShareAndSavePath(string path)
        {
            try
            {
                // For example, " D:\NcFiles\Tasks\\ " becomes "d:\ncfiles\tasks\", and the share
                // name taken below is "tasks".
                path = path.Trim().ToLower().TrimEnd('\\') + @"\";
                string name = string.IsNullOrWhiteSpace(path) ? "" : new DirectoryInfo(path).Name.ToLower();

                /* 配置字段 */
                bool isValid = false;
                string listPath = string.Empty;
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                var m = MachineComponentsViewModel.Instance;


                isValid = path.StartsWith(@"\\");

                /* 操作逻辑 */
                if (!isValid)
                {
                    // The previously saved local path is read before the new one is written, so
                    // the old share can be removed first. Shares are matched by folder name.
                    string localKLPath = m.ReadParamGeneric(CONFIGNAMETOC, "LocalKL_ShareFilePath", string.Empty);
                    if (!string.IsNullOrWhiteSpace(localKLPath))
                        DirectoryShare(localKLPath, false);
                    isValid = DirectoryShare(path);
                    // For example, on a host named PC1 the list path becomes \\PC1\tasks\.
                    listPath = isValid ? @"\\" + Dns.GetHostName() + @"\" + name + @"\" : string.Empty;
                }
                else
                {
                    listPath = path;
                }



                /* 配置保存 */
                if (isValid)
                {
                    m.WriteParam(CONFIGNAMETOC, "LocalKL_ShareFilePath", path);
                    m.WriteParam(CONFIGNAMETOC, "ShareFilePath", listPath);
                    m.WriteParam(CONFIGNAME, "ListPath", path);
                }
                return true;
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Deletes every existing share whose name equals the folder's lower-case name. Then, if
        /// createShare is true, it creates a share with that name for the path. It returns false
        /// when the create call reports a nonzero code or any exception occurs.
        /// </summary>
        private bool DirectoryShare(string directoryPath, bool createShare = true)
        {
            try
            {
                string directoryName = new DirectoryInfo(directoryPath).Name.ToLower();
                // Backslashes and single quotes are escaped so the name can sit inside the quoted
                // WQL string below.
                string wqlName = directoryName.Replace("\\", "\\\\").Replace("'", "\\'");
                // 查询目录是否存在共享
                foreach (ManagementObject info in new ManagementObjectSearcher($"Select * from Win32_Share Where Name = '{wqlName}' ").Get().OfType<ManagementObject>())
                {
                    // 删除共享
                    info.InvokeMethod("Delete", null);
                }

                // With createShare false, this method only removes shares, as ShareAndSavePath
                // does for the old folder.
                if (createShare)
                {
                    // 创建共享
                    uint ReturnValue = (uint)new ManagementClass("Win32_Share").InvokeMethod(
                            "Create", new object[] {
                                directoryPath.TrimEnd('\\',' '),
                                directoryName,
                                "0"
                            }
                        );
                    // A nonzero code means the share was not created. The code is logged with the
                    // folder name.
                    if (ReturnValue != 0)
                    {
                        string msg = LocalizeExtension.LS("NcConfigAddins.LabelCutLigature.ShareUnsuccessful", "共享失败");
                        string url = $"https://learn.microsoft.com/windows/win32/cimwin32prov/create-method-in-class-win32-share#return-value";
                        TaskService.BuildMessageViewCategory.AppendLine($"{directoryName}{msg}; ReturnValue:{ReturnValue}, HelpDocLink:{url}");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine(ex.ToString());
                return false;
            }
            return true;
        }
    }
}
