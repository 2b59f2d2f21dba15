/*
 * Defines an abstract view model for one machine-component add-in. It reads the component's
 * configuration lazily from XML files in the folder given by AssemblyLocation, or from a .nccfg
 * file under the Tocs folder, and exposes stubs, parameters, panel commands, M functions and I/O
 * ports. The component's ports are merged into the shared PortMappingViewModel table and its
 * protection items into the shared PortProtectionViewModelEx list; both are singletons that
 * add-ins edit in place. Toggling IsEnabled adds or withdraws those ports and protection items
 * without saving. Save repeats the port merge, sorts and saves the table, then writes the
 * protection file. Each instance adds itself to MachineComponentsViewModel.Addins on the UI thread
 * shortly after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml.Linq;
using System.Xml;
using System.IO;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Collections.ObjectModel;
using System.Security;
using System.Resources;
using System.Diagnostics;

using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Gui;

using NcConfig;
using NcConfig.ConfigHelper;
using NcConfig.Controls;

namespace Machine
{
    /// <summary>
    /// Subclasses must supply AssemblyLocation and MachinePropertyChangedHandler; the rest has
    /// working defaults. The collection properties parse their XML file on first read and cache
    /// what they build, so file errors surface at first access rather than at construction.
    /// </summary>
    public abstract class BasicAddin : ViewModel
    {
        /// <summary>
        /// Prefix that selects the controller whose object name replaces the {LD} placeholder in
        /// physical addresses in BuildComponentMappingPort.
        /// </summary>
        protected const string LDFLAG = "LD";

        /// <summary>
        /// Resource keys that GetDescByResource could not resolve; BuildResource writes them out.
        /// Keys are only ever appended, so the list grows across repeated loads and may hold a key
        /// more than once.
        /// </summary>
        public List<String> NeedBuildResourceList { get; set; } = new List<string>();

        /// <summary>
        /// BasicAddin类构造函数(含INI文件读取功能，自动化代码生成需提供的接口)
        /// </summary>
        /// <param name="addinName">组件名</param>
        /// <param name="stubTag">桩代码文件的段名</param>
        /// <param name="paramTag">初始化参数文件的段名</param>
        public BasicAddin(String addinName, String stubTag, String paramTag)
        {
            // The PrivatePortMappings loop below already calls the abstract AssemblyLocation, so
            // an override must work before the derived constructor body has run.
            Name = addinName;
            StubTag = stubTag;
            ParamTag = paramTag;
            // Builds the string items registered under "/<addinName>/NcTune", e.g.
            // "/Spindle/NcTune"; the false argument lets a missing path give an empty list instead
            // of throwing. UpdateNcTune renames the files these entries name.
            RelatedNcTunes = AddInTree.BuildItems<string>(string.Format("/{0}/NcTune", addinName), "RelatedNcTune", false);

            //绑定PortMapping状态改变事件
            foreach (MappingPort port in PrivatePortMappings)
            {
				// Reading PrivatePortMappings here triggers its lazy load from Port.xml; each port
				// returned gets the handler, so any later change to it, such as a new physical
				// address, marks this add-in modified.
				port.PropertyChanged += MappingPortChagngedHandler;
            }

            // Lets the subclass react to changes on the shared machine view model; nothing in this
            // class removes the subscription.
            MachineComponentsViewModel.Instance.PropertyChanged += MachinePropertyChangedHandler;

            // The backing field starts at true, so when the name is missing from TocList the full
            // setter runs during construction: it marks this add-in and the machine view model
            // modified, raises IsEnabledChanged and withdraws the ports through
            // UpdateToCompletePortMappings.
            IsEnabled = MachineComponentsViewModel.Instance.TocList.Contains(addinName);

            // Registration is deferred: a thread-pool task waits 500 ms, then queues the work on
            // the WPF dispatcher at Send priority, so the shared Addins collection is changed on
            // the UI thread.
            Task task = new Task(() =>
            {
                System.Threading.Thread.Sleep(500);
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new Action(() =>
                {
                    MachineComponentsViewModel.Instance.Addins.Add(this);
                    // Runs after the add, about half a second after construction, and clears the
                    // machine-level modified flag that the IsEnabled assignment above may have
                    // raised.
                    MachineComponentsViewModel.Instance.IsModified = false;
                }));
            });
            task.Start();
        }

		/// <summary>
		/// Uses one string as component name, stub section name and parameter section name.
		/// </summary>
		public BasicAddin(String name) : this(name, name, name) { }

        /// <summary>
        /// Receives every PropertyChanged raised by the MachineComponentsViewModel singleton for as
        /// long as the add-in exists.
        /// </summary>
        protected abstract void MachinePropertyChangedHandler(object sender, PropertyChangedEventArgs e);

        /// <summary>
        /// Sender and property name are ignored, so any change on any private port marks the whole
        /// add-in modified. IsModifiedChanged is raised only on a false-to-true switch.
        /// </summary>
        protected virtual void MappingPortChagngedHandler(object sender, PropertyChangedEventArgs e)
        {
            IsModified = true;
        }

        /// <summary>
        /// 获取从当前插入机床组件内部获取当前组件文件夹位置
        /// </summary>
        /// <returns>插件文件夹绝对路径</returns>
        protected abstract string AssemblyLocation { get; }

        /// <summary>
        /// Set by the constructor and overwritten by Loadnccfg from the nccfg Name attribute;
        /// Order, BuildResource and the nccfg search in UpdatePrivatePortMappings all read it.
        /// </summary>
        public string Name { get; set; }
        public string StubTag { get; set; }
        public string ParamTag { get; set; }
        /// <summary>
        /// Loadnccfg replaces this default with the nccfg file's required Category attribute.
        /// </summary>
        public string Category { get; set; } = "Component";

        /// <summary>
        /// An empty string here means "not yet set", so assigning "" later makes the getter derive
        /// the value again.
        /// </summary>
        private string order = string.Empty;
        public string Order
        {
            get
            {
                if (order == string.Empty)
                {
                    // Falls back to the first character of Name, e.g. "Spindle" gives "S", or to
                    // "a" when Name is null or empty. The result is stored, so a later Name change
                    // does not alter it unless Order is reset to "".
                    order = Name == null || Name == string.Empty ? "a" : Name.Substring(0, 1);
                }
                return order;
            }
            set { order = value; }
        }

        /// <summary>
        /// Filled from the nccfg Group attribute; null when that attribute is absent.
        /// </summary>
        public string GroupName { get; set; }
        /// <summary>
        /// Built once in the constructor; when it is empty, UpdateNcTune does nothing.
        /// </summary>
        public List<string> RelatedNcTunes { get; set; }
        public bool AllowCheck { get; set; } = true;
        /// <summary>
        /// Axis indexes owned by this component, read from PYIndex attributes; they fill the {Axis}
        /// placeholder in port addresses and decide which add-ins share ports when one is disabled.
        /// </summary>
        public List<int> OwnerAxes { get; set; } = new List<int>();

        /// <summary>
        /// Raw logic-address templates containing {Axis}, stored once each before substitution;
        /// UpdateToCompletePortMappings expands them per axis to test whether another enabled
        /// add-in on the same axis still uses a port.
        /// </summary>
        protected List<string> AxisPort { get; } = new List<string>();

        /// <summary>
        /// Read only while disabling, where it switches on the shared-axis check in
        /// UpdateToCompletePortMappings.
        /// </summary>
        protected bool IsAxisRelatedAddin { get; set; }

        /// <summary>
        /// Public field defaulting to true; Loadnccfg overwrites it only when the nccfg attribute
        /// parses as a bool.
        /// </summary>
        public bool DisableAllowDeleteCommands = true;

        /// <summary>
        /// 添加桩时，将桩所需要的代码记录在此里
        /// </summary>
        Dictionary<string, string> ncprogStubBindings;
        /// <summary>
        /// Lazily maps each Stub attribute to its Value attribute from NcprogStub.xml, root element
        /// NcprogStub. A missing file returns a fresh empty dictionary without caching it, so later
        /// reads check for the file again; a parsed or failed result is cached.
        /// </summary>
        public Dictionary<string, string> NcprogStubBindings
        {
            get
            {
                if (ncprogStubBindings == null)
                {
                    Dictionary<string, string> result = new Dictionary<string, string>();
                    string path = AssemblyLocation + "\\NcprogStub.xml";
                    if (!File.Exists(path))
                    {
                        return result;
                    }
                    try
                    {
                        XmlDocument document = new XmlDocument { XmlResolver = null };
                        document.Load(path);
                        XmlNode ncprogStub = document["NcprogStub"];
                        for (int i = 0; i < ncprogStub.ChildNodes.Count; i++)
                        {
                            XmlNode node = ncprogStub.ChildNodes[i];
                            // Attributes is null for non-element children such as XML comments, so
                            // this indexer throws and the whole file ends in the catch below.
                            string key = node.Attributes["Stub"]?.Value;
                            string value = node.Attributes["Value"]?.Value;
                            // Children lacking either attribute are skipped, but a repeated Stub
                            // key makes Add throw, which also lands in the catch.
                            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                            {
                                result.Add(key, value);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Class: BasicAddin Func: NcprogStubBindings_get\n" + ex.Message + "\n" + ex.StackTrace, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        // Clearing drops the entries parsed before the failure, so the cached
                        // dictionary is all or nothing.
                        result.Clear();
                    }
                    ncprogStubBindings = result;
                }
                return ncprogStubBindings;
            }
            set { ncprogStubBindings = value; }
        }

        /// <summary>
        /// 添加桩时，将桩所需要的代码记录在此里
        /// </summary>
        Dictionary<string, string> targetStubBindings;
        /// <summary>
        /// Follows the same loading rules as NcprogStubBindings but reads TargetStub.xml with root
        /// element TargetStub; the two dictionaries are cached independently and either can be
        /// replaced through its setter.
        /// </summary>
        public Dictionary<string, string> TargetStubBindings
        {
            get
            {
                if (targetStubBindings == null)
                {
                    Dictionary<string, string> result = new Dictionary<string, string>();
                    string path = AssemblyLocation + "\\TargetStub.xml";
                    if (!File.Exists(path))
                    {
                        return result;
                    }
                    try
                    {
                        XmlDocument document = new XmlDocument { XmlResolver = null };
                        document.Load(path);
                        XmlNode targetStub = document["TargetStub"];
                        for (int i = 0; i < targetStub.ChildNodes.Count; i++)
                        {
                            XmlNode node = targetStub.ChildNodes[i];
                            string key = node.Attributes["Stub"]?.Value;
                            string value = node.Attributes["Value"]?.Value;
                            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                            {
                                result.Add(key, value);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Class: BasicAddin Func: TargetStubBindings_get\n" + ex.Message + "\n" + ex.StackTrace, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        result.Clear();
                    }
                    targetStubBindings = result;
                }
                return targetStubBindings;
            }
            set { targetStubBindings = value; }
        }

        List<ParamEntity> paramView;
        /// <summary>
        /// Lazily builds one ParamEntity per child of the ParamView root in ParamView.xml. Only a
        /// missing file skips caching. Loadnccfg may replace the list through the protected setter,
        /// and assigning null makes the next read parse the file again.
        /// </summary>
        public List<ParamEntity> ParamView
        {
            get
            {
                if (paramView == null)
                {
                    List<ParamEntity> result = new List<ParamEntity>();
                    string path = AssemblyLocation + "\\ParamView.xml";
                    if (!File.Exists(path))
                    {
                        return result;
                    }
                    try
                    {
                        XmlDocument document = new XmlDocument { XmlResolver = null };
                        document.Load(path);
                        XmlNode paramView = document["ParamView"];
                        // The root MainNo is the default for children without their own; e.g. root
                        // MainNo="10" and a child with none gives that child "10".
                        string MainNo = paramView.Attributes["MainNo"]?.Value;
                        for (int i = 0; i < paramView.ChildNodes.Count; i++)
                        {
                            XmlNode node = paramView.ChildNodes[i];
                            ParamEntity param = new ParamEntity();
                            // A child without Path is still added, with Path and MainNo unset. The
                            // Before and After children that ParamOrder reads are in the same root
                            // and pass through this loop too.
                            if (node.Attributes["Path"] != null) //一定要有Path属性
                            {
                                param.Path = node.Attributes["Path"].Value;
                                param.MainNo = node.Attributes["MainNo"] == null ? MainNo : node.Attributes["MainNo"].Value;
                            }
                            result.Add(param);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Class: BasicAddin Func: ParamView_get\n" + ex.Message + "\n" + ex.StackTrace, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        result.Clear();
                    }
                    paramView = result;
                }
                return paramView;
            }
            protected set { paramView = value; }
        }

        Order paramOrder;
        /// <summary>
        /// Reads the Before and After children of ParamView.xml and builds an Order only when both
        /// carry a non-empty Value; when either is repeated, the last one wins. There is no file
        /// check, so a missing or malformed file throws inside the try and is swallowed, paramOrder
        /// stays null, and the next read tries again.
        /// </summary>
        public Order ParamOrder
        {
            get
            {
                if (paramOrder == null)
                {
                    string path = AssemblyLocation + "\\ParamView.xml";
                    try
                    {
                        XmlDocument document = new XmlDocument { XmlResolver = null };
                        document.Load(path);
                        XmlNode paramView = document["ParamView"];
                        string before = null;
                        string after = null;
                        for (int i = 0; i < paramView.ChildNodes.Count; i++)
                        {
                            XmlNode node = paramView.ChildNodes[i];
                            if (node.Name == "Before")
                            {
                                before = node.Attributes["Value"]?.Value;
                            }
                            else if (node.Name == "After")
                            {
                                after = node.Attributes["Value"]?.Value;
                            }
                        }
                        // E.g. Before Value="A" with no After child leaves the property null.
                        if (!string.IsNullOrEmpty(before) && !string.IsNullOrEmpty(after))
                        {
                            paramOrder = new Order(before, after);
                        }
                    }
                    catch (Exception)
                    {
                    }

                }
                return paramOrder;
            }
        }

        private ObservableCollection<Command> commands;
        /// <summary>
        /// Unlike the stub dictionaries, this caches the empty collection before the file check, so
        /// a missing PanelButton.xml is never looked for again. A child needs both ShowName and
        /// RealName to become a Command.
        /// </summary>
        public virtual ObservableCollection<Command> Commands
        {
            get
            {
                if (commands == null)
                {
                    commands = new ObservableCollection<Command>();
                    string path = AssemblyLocation + "\\PanelButton.xml";
                    if (!File.Exists(path))
                    {
                        return commands;
                    }
                    try
                    {
                        XmlDocument document = new XmlDocument { XmlResolver = null };
                        document.Load(path);
                        XmlNode panelButton = document["PanelButton"];
                        for (int i = 0; i < panelButton.ChildNodes.Count; i++)
                        {
                            XmlNode node = panelButton.ChildNodes[i];
                            string showName = node.Attributes["ShowName"]?.Value;
                            string cmdName = node.Attributes["RealName"]?.Value;
                            if (!string.IsNullOrEmpty(showName) && !string.IsNullOrEmpty(cmdName))
                            {
                                commands.Add(new Command(showName, cmdName));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Class: BasicAddin Func: Commands_get\n" + ex.Message + "\n" + ex.StackTrace, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        // commands is already cached here, so clearing it leaves an empty
                        // collection that later reads return without retrying.
                        commands.Clear();
                    }
                }
                return commands;
            }
            protected set { commands = value; }
        }

        List<MFunction> functions;
        /// <summary>
        /// Lazily reads MFunctions.xml with root element Functions. The list is cached before the
        /// file check, so a missing file yields a lasting empty list. Children without a Path, and
        /// element names other than Action and Port, are ignored.
        /// </summary>
        public List<MFunction> Functions
        {
            get
            {
                if (functions == null)
                {
                    functions = new List<MFunction>();
                    string path = AssemblyLocation + "\\MFunctions.xml";
                    if (!File.Exists(path))
                    {
                        return functions;
                    }
                    try
                    {
                        XmlDocument document = new XmlDocument { XmlResolver = null };
                        document.Load(path);
                        foreach (var mFunctions in document["Functions"].ChildNodes)
                        {
                            XmlNode node = mFunctions as XmlNode;
                            // The ?. on Attributes lets comment and text children yield a null
                            // path instead of throwing.
                            string fPath = node.Attributes?["Path"]?.Value;
                            if (!string.IsNullOrEmpty(fPath))
                            {
                                if (node.Name == "Action")
                                {
                                    MFunction action = MFunction.New(MFunction.FType.Action, fPath, "");
                                    string showAsPort = node.Attributes?["ShowAsPort"]?.Value;
                                    // Only the exact text "True" sets ShowAsPort; "true" or "TRUE"
                                    // leave it unset.
                                    if (!string.IsNullOrEmpty(showAsPort) && showAsPort == "True")
                                    {
                                        action.ShowAsPort = true;
                                    }
                                    functions.Add(action);
                                }
                                else if (node.Name == "Port")
                                {
                                    // A Port expands to two functions on the same path, open then
                                    // close; e.g. <Port Path="X"/> adds PortOpen X and PortClose
                                    // X. Unlike GetMFunctions, no default M code is passed.
                                    functions.Add(MFunction.New(MFunction.FType.PortOpen, fPath, ""));
                                    functions.Add(MFunction.New(MFunction.FType.PortClose, fPath, ""));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Class: BasicAddin Func: Functions_get\n" + ex.Message + "\n" + ex.StackTrace, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        functions.Clear();
                    }
                }
                return functions;
            }
            protected set { functions = value; }
        }

        private ObservableCollection<MappingPort> privatePortMappings;
        public virtual ObservableCollection<MappingPort> PrivatePortMappings
        {
            get
            {
                if (privatePortMappings == null)
                {
                    ObservableCollection<MappingPort> allPorts = PortMappingViewModel.Instance.PortMappings;
                    // ToDictionary throws on duplicate logic addresses in the shared table, and
                    // this line is outside the try, so such an exception reaches the caller,
                    // including the constructor. The dictionary is only used to look up physical
                    // addresses; the table itself is edited below by index.
                    Dictionary<string, MappingPort> allPortsDic = allPorts.ToDictionary(p => p.LogicAddress, p => p);
                    privatePortMappings = new ObservableCollection<MappingPort>();

                    string path = AssemblyLocation + "\\Port.xml";
                    if (!File.Exists(path))
                    {
                        // A missing Port.xml still caches the empty collection, so the file is not
                        // checked again until UpdatePrivatePortMappings drops the cache.
                        return privatePortMappings;
                    }

                    try
                    {
                        XmlDocument document = new XmlDocument { XmlResolver = null };
                        document.Load(path);
                        XmlNode IO = document["IO"];
                        for (int i = 0; i < IO.ChildNodes.Count; i++)
                        {
                            XmlNode node = IO.ChildNodes[i];
                            PortType portType;
                            if (string.Compare(node.Name, "I") == 0)
                            {
                                portType = PortType.In;
                            }
                            else if (string.Compare(node.Name, "O") == 0)
                            {
                                portType = PortType.Out;
                            }
                            else
                            {
                                continue;
                            }
                            string logicAddress = node.Attributes["L"]?.Value ?? "";
                            string desc = node.Attributes["D"]?.Value ?? "";
                            if (!string.IsNullOrEmpty(logicAddress))
                            {
                                // The placeholder test ignores spaces, so "{ Axis }" counts; the
                                // raw template is recorded once in AxisPort for the disable check.
                                if (logicAddress.Replace(" ", "").Contains("{Axis}") && !AxisPort.Contains(logicAddress))
                                {
                                    AxisPort.Add(logicAddress);
                                }

                                if (logicAddress.Replace(" ", "").Contains("{Axis}"))
                                {
                                    // Creates one port per owner axis: L="A{Axis}.B" with
                                    // OwnerAxes [2, 5] gives "A2.B" and "A5.B", with the same
                                    // substitution applied to the description. With no owner axes
                                    // a template yields no port.
                                    foreach (int axis in OwnerAxes)
                                    {
                                        string logicPortTemp = Regex.Replace(logicAddress, "{ *Axis *}", axis.ToString());
                                        string desTemp = Regex.Replace(desc, "{ *Axis *}", axis.ToString());
                                        ComponentMappingPort port = null;
                                        if (allPortsDic.ContainsKey(logicPortTemp))
                                        {
                                            port = new ComponentMappingPort(logicPortTemp, desTemp, portType, allPortsDic[logicPortTemp].PhysicalAddress);
                                            // Replaces the table entry at the same index, keeping
                                            // the table order; only the first match is replaced.
                                            for (int index = 0; index < allPorts.Count; index++)
                                            {
                                                if (allPorts[index].LogicAddress.Equals(logicPortTemp))
                                                {
                                                    allPorts[index] = port;
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            port = new ComponentMappingPort(logicPortTemp, desTemp, portType, "");
                                        }
                                        privatePortMappings.Add(port);
                                    }
                                    // Templates never fall through to the plain-address handling
                                    // below.
                                    continue;
                                }

                                ComponentMappingPort port_ = null;
                                // A plain address follows the same rule: it copies the table's
                                // physical address and swaps in the new object, or starts with an
                                // empty physical address when the table lacks it.
                                if (allPortsDic.ContainsKey(logicAddress))
                                {
                                    port_ = new ComponentMappingPort(logicAddress, desc, portType, allPortsDic[logicAddress].PhysicalAddress);
                                    for (int index = 0; index < allPorts.Count; index++)
                                    {
                                        if (allPorts[index].LogicAddress.Equals(logicAddress))
                                        {
                                            allPorts[index] = port_;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    // privatePortMappings里的Port的PhysicalAddress为空以后，
                                    //导致DefaultAndOemMappingEntities_AddPortHandler方法里物理地址为空的那个判断失效
                                    port_ = new ComponentMappingPort(logicAddress, desc, portType, "");
                                }
                                privatePortMappings.Add(port_);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Class: StandardAddin Func: PrivatePortMappings_get\n" + ex.Message + "\n" + ex.StackTrace, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        // Any failure drops all ports parsed so far from this collection, while
                        // entries already swapped into the shared table stay there.
                        privatePortMappings.Clear();
                    }
                }
                return privatePortMappings;
            }
            // Stores any value, including null, which makes the next read rebuild from Port.xml;
            // the setter neither attaches nor detaches MappingPortChagngedHandler.
            set { privatePortMappings = value; }
        }

        /// <summary>
        /// Discards and rebuilds the cached port list. The handler is detached from the old ports
        /// first so they stop marking this add-in modified, then the cache is dropped so the getter
        /// runs again.
        /// </summary>
        public virtual void UpdatePrivatePortMappings()
        {
            foreach (MappingPort port in PrivatePortMappings)
            {
                port.PropertyChanged -= MappingPortChagngedHandler;
            }

            // Clearing empties the old collection object itself, so any other holder of it sees no
            // ports; port objects already in the shared table are unaffected.
            privatePortMappings.Clear();
            privatePortMappings = null;

            if (File.Exists(AssemblyLocation + "\\Port.xml"))
            {
                // Reading the property here performs the lazy rebuild from Port.xml, then the
                // handler is attached to each new port.
                foreach (MappingPort port in PrivatePortMappings)
                {
                    port.PropertyChanged += MappingPortChagngedHandler;
                }
            }
            else
            {
                string filename;
                // Without Port.xml the ports come from the .nccfg file. The search starts two
                // folders above the application base directory, e.g. base "<root>\bin\Release\"
                // gives "<root>\Tocs\<Name>", and takes the first "<Name>.nccfg" found in any
                // subfolder. A missing folder makes GetFiles throw to the caller.
                var xcfgs = Directory.GetFiles(Path.Combine(Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"..\..")), @"Tocs\", Name), this.Name + ".nccfg", SearchOption.AllDirectories);
                // With no file the method returns before raising PropertyChanged, leaving the
                // cache null, so the next read of PrivatePortMappings builds an empty cached
                // collection.
                if (xcfgs.Length < 1) { return; }
                filename = xcfgs[0];
                XElement xElement = XElement.Load(filename);
                // GetPortMappings attaches the handler itself through BuildComponentMappingPort,
                // which is why this branch has no attach loop. A null result, from a missing IO
                // element or a parse error, leaves the cache null for the getter to refill.
                PrivatePortMappings = GetPortMappings(xElement.Element("IO"));
            }

            RaisePropertyChanged("PrivatePortMappings");
        }

        /// <summary>
        /// Reconciles this add-in's ports with the shared port table according to IsEnabled. It
        /// then refreshes protection items, passes descriptions of newly added ports to
        /// GenericDescFile and, when needSave is true, saves and sorts the table. The IsEnabled
        /// setter passes false; Save uses the default true.
        /// </summary>
        public void UpdateToCompletePortMappings(bool needSave = true)
        {
            PortMappingViewModel portMappingViewModel = PortMappingViewModel.Instance;
            ObservableCollection<MappingPort> portMappings = portMappingViewModel.PortMappings;
            Dictionary<string, MappingPort> portMappingsDic = portMappings.ToDictionary(p => p.LogicAddress, p => p);
            Dictionary<string, string> genericDesc = new Dictionary<string, string>();
            // This local hides the IsModified property; it records only whether the shared table
            // gained entries and so drives portMappingViewModel.IsModified, never this add-in's
            // flag.
            bool IsModified = false;

            //如果轴使能取消，端口分配信息需要清除
            if (!IsEnabled)
            {
                foreach (MappingPort item in PrivatePortMappings)
                {
                    ComponentMappingPort port = item as ComponentMappingPort;
                    // For axis add-ins a port can be kept. This happens when another add-in
                    // sharing one of this add-in's axes counts as enabled, and one of this
                    // add-in's own AxisPort templates, expanded with that axis, equals the port.
                    // E.g. both own axis 2 and "A{Axis}" gives "A2", so port "A2" is skipped and
                    // keeps its assignment.
                    if (IsAxisRelatedAddin)
                    {
                        bool isFreeOwnerAxisPort = false; //只有当组件中的端口都不使用时，将其端口在端口分配界面删除

                        //Step1: 获取相同轴的模块并判断是否使用该端口
                        foreach (var addin in MachineComponentsViewModel.Instance.Addins)
                        {
                            if (!addin.Equals(this))
                            {
                                foreach (int axis in addin.OwnerAxes)
                                {
                                    if (OwnerAxes.Contains(axis))
                                    {
                                        // The add-in named ToolMagazine counts as using the port
                                        // only when IsServoToolMagazine returns true, whatever its
                                        // own IsEnabled is.
                                        bool portEnabled = addin.Name == "ToolMagazine" ? IsServoToolMagazine() : addin.IsEnabled;//刀库叫比较特殊
                                        if (portEnabled && AxisPort.Any(p => Regex.Replace(p, "{ *Axis *}", axis.ToString()) == item.LogicAddress))
                                        {
                                            isFreeOwnerAxisPort = true;
                                        }
                                    }
                                }
                            }
                        }
                        //Step2: 该端口没有被任何当前模块使用，则将端口从分配列表中移除
                        if (isFreeOwnerAxisPort) { continue; }
                    }

                    // A freed port loses its physical address on this add-in's own object before
                    // the table is touched.
                    port.PhysicalAddress = "";
                    // Ports in the default or OEM map stay in the table with a blank physical
                    // address, and are added back when absent. Other ports are removed from the
                    // table through the dictionary entry for their address.
                    if (port.IsAtDefaultAndOemMap)
                    {
                        if(portMappingsDic.ContainsKey(port.LogicAddress))
                        {
                            portMappingsDic[port.LogicAddress].PhysicalAddress = "";
                        }
                        else
                        {
                            portMappings.Add(port);
                            IsModified = true;
                        }
                    }
                    else if(portMappingsDic.ContainsKey(port.LogicAddress))
                    {
                        portMappingViewModel.RemovePortMapping(portMappingsDic[port.LogicAddress]);
                    }
                }

            }
            else
            {
                //需要将addin中的端口加载到端口表中，且如果已经有被分配的物理地址也要进行记录
                foreach (MappingPort port in PrivatePortMappings)
                {
                    // An unknown address is added as a new table row, flagged as
                    // logic-address-modified, and its description is queued. An address held by a
                    // different object is replaced so the table points at this add-in's port. An
                    // identical object is left alone.
                    if (!portMappingsDic.ContainsKey(port.LogicAddress))
                    {
                        port.IsLogicAddressModified = true;
                        genericDesc.Add(port.LogicAddress, port.Desc);
                        portMappingViewModel.AddPortMapping(port);
                        IsModified = true;
                    }
                    else if (portMappingsDic[port.LogicAddress] != port)
                    {
                        portMappingViewModel.RemovePortMapping(portMappingsDic[port.LogicAddress]);
                        portMappingViewModel.AddPortMapping(port);
                    }
                }
            }
            // Runs in both branches, so enabling adds or updates protection items and disabling
            // removes them.
            UpdatePortProtectionConfig();

            if (IsModified)
            {
                portMappingViewModel.IsModified = true;
            }

            // Called even with an empty dictionary, which is always the case when disabling.
            MachineComponentsViewModel.Instance.GenericDescFile(genericDesc);

            if (needSave)
            {
                // The ascending sort and the save happen only on explicit saves; toggling
                // IsEnabled leaves the table unsaved.
                portMappingViewModel.SaveAndSort(ListSortDirection.Ascending);
            }
        }

        bool isEnabled = true;
        /// <summary>
        /// Setting the current value does nothing. A real change marks this add-in and the machine
        /// view model modified, notifies listeners and reconciles ports at once, without saving.
        /// </summary>
        public virtual bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                IsModified = true;
                MachineComponentsViewModel.Instance.IsModified = true;
                // Delegate BeginInvoke runs the handlers asynchronously on a thread-pool thread,
                // so they may still run after the setter returns and must not touch WPF objects
                // directly.
                IsEnabledChanged?.BeginInvoke(this, new EventArgs(), null, null);
                // Ports are reconciled before PropertyChanged is raised, so bindings reacting to
                // IsEnabled already see the updated table.
                UpdateToCompletePortMappings(false);
                RaisePropertyChanged("IsEnabled");
            }
        }

        /// <summary>
        /// The three IsSelfSave flags are only stored here; nothing in this class reads them.
        /// </summary>
        public bool IsSelfSaveToc { get; set; }
        public bool IsSelfSaveParamView { get; set; }
        public bool IsSelfSavePort { get; set; }

        /// <summary>
        /// Reads parameter Type of section ChangeTool. It returns true only when the read succeeds
        /// and the value truncates to 3: 3.0 or 3.7 give true, 2.0 gives false, and a failed read
        /// gives false.
        /// </summary>
        private bool IsServoToolMagazine()
        {
            var viewModel = MachineComponentsViewModel.Instance;
            double toolType = 0;
            if (viewModel.ReadParamGeneric<double>("ChangeTool", "Type", ref toolType))
            {
                return (int)toolType == 3;
            }
            return false;
        }

        bool isModified = false;
        /// <summary>
        /// Raises IsModifiedChanged only on an actual change, with null event args, so handlers
        /// must not dereference the args.
        /// </summary>
        public override bool IsModified
        {
            get
            {
                return isModified;
            }
            set
            {
                if (value == isModified)
                {
                    return;
                }
                isModified = value;
                IsModifiedChanged?.Invoke(this, null);
            }
        }

        /// <summary>
        /// A public delegate field rather than an event, so outside code can replace or invoke it
        /// as well; it fires synchronously from the IsModified setter.
        /// </summary>
        public EventHandler IsModifiedChanged;
        public event EventHandler IsEnabledChanged;

        /// <summary>
        /// Reconciles and saves the port table first, which also refreshes protection items, and
        /// then writes the protection file. It returns true whenever both calls come back; the two
        /// protection methods catch their own exceptions.
        /// </summary>
        public override bool Save()
        {
            UpdateToCompletePortMappings();
            SavePortProtectionConfig();
            return true;
        }

        /// <summary>
        /// 以下是个空函数,不是无用的代码,INI文件中的Params组会使用这个方法.
        /// </summary>
        public void DoNothing()
        {
        }

        /// <summary>
        /// Empty hooks for subclasses; this class never calls them itself.
        /// </summary>
        public virtual void OnSavingToc()
        {

        }
        public virtual void OnSavingParamView()
        {

        }
        public virtual void OnSavingPort()
        {

        }
        public virtual void OnLoadData()
        {

        }

        /// <summary>
        /// Enables or disables the related tune add-ins by renaming files under the AddIns folder
        /// next to DefaultPath. When enabled, the first "&lt;tune&gt;.addin.org" found becomes
        /// "&lt;tune&gt;.addin"; when disabled, the first "&lt;tune&gt;.addin" gets ".org"
        /// appended. E.g. tune "T" moves between "T.addin" and "T.addin.org". A tune already in the
        /// wanted state finds no file and is left as it is.
        /// </summary>
        public virtual void UpdateNcTune()
        {
            string addinPath = Path.Combine(MachineComponentsViewModel.Instance.DefaultPath, "..", "AddIns");
            foreach (string tune in RelatedNcTunes)
            {
                if (IsEnabled)
                {
                    string[] javaLogPath = Directory.GetFiles(addinPath, tune + ".addin.org", SearchOption.AllDirectories);
                    if (javaLogPath.Length != 0)
                    {
                        FileInfo fi = new FileInfo(javaLogPath[0]);
                        // Builds the enabled name by deleting ".org" from the found path, e.g.
                        // "...\T.addin.org" becomes "...\T.addin".
                        string newFullName = javaLogPath[0].Replace(".org", "");
                        fi.MoveTo(newFullName);
                    }
                }
                else
                {
                    string[] javaLogPath = Directory.GetFiles(addinPath, tune + ".addin", SearchOption.AllDirectories);
                    if (javaLogPath.Length != 0)
                    {
                        FileInfo fi = new FileInfo(javaLogPath[0]);
                        fi.MoveTo(javaLogPath[0] + ".org");
                    }
                }
            }
        }

        /// <summary>
        /// Passes the owned axes and the current enable state to AxisEnableSevice. It does so only
        /// when there are owned axes and this add-in has unsaved changes; otherwise it returns
        /// without effect.
        /// </summary>
        public virtual void AddPluginAxis()
        {
            if (OwnerAxes.Count() <= 0)
            {
                return;
            }

            if(!IsModified)
            {
                return;
            }
            AxisEnableSevice.AddEnableAxis(OwnerAxes, IsEnabled);
        }

        /// <summary>
        /// 获取XElement上的IO段信息，用来生成ComponentMappingPort，如果需要将I/O内部的元素写入logic port的属性，参考AxisSafety
        /// </summary>
        /// <param name="xElement">XElement中的IO元素或Port.xml中根元素</param>
        /// <returns>包含组件端子列表</returns>
        protected virtual ObservableCollection<MappingPort> GetPortMappings(XElement xElement)
        {
            try
            {
                // A missing element returns null rather than an empty collection. Callers that
                // assign the result to PrivatePortMappings therefore reset the cache, and the
                // getter rebuilds it from Port.xml.
                if (xElement == null)
                {
                    return null;
                }
                ObservableCollection<MappingPort> result = new ObservableCollection<MappingPort>();
                foreach (XElement element in xElement.Elements("I"))
                {
                    BuildComponentMappingPort(result, element, PortType.In);
                }
                foreach (XElement element in xElement.Elements("O"))
                {
                    BuildComponentMappingPort(result, element, PortType.Out);
                }
				// Runs after every port has looked up its description, so the resx file covers
				// each key that failed in this pass.
				BuildResource();
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Applies this add-in's PortProtection.xml to the shared protection list. Each Item names
        /// an output path, a protection type and, for the two follow-input types, an input path.
        /// When enabled, each item is added or its existing entry updated; when disabled, the
        /// matching entry is removed. The file is read inside an AtomicFileService read scope.
        /// </summary>
        protected virtual void UpdatePortProtectionConfig()
        {
            try
            {
                string path = Path.Combine(AssemblyLocation, @"PortProtection.xml");
                if (!File.Exists(path))
                {
                    return;
                }

                // Hides the IsModified property; it tracks only whether the shared list changed
                // and never marks this add-in modified.
                bool IsModified = false;

                XElement xcfg;
                using (AtomicFileService.AtomicReadEx(path, false))
                {
                    xcfg = XElement.Load(path);
                }

                foreach (XElement item in xcfg.Elements("Item"))
                {
                    // An absent or unparsable Type leaves the cast value -1, which is stored
                    // unchanged on new or updated entries.
                    ProtectionType protectionType = (ProtectionType)(-1);
                    string followPath = string.Empty;
                    string outputPath = string.Empty;

                    XAttribute xType = item.Attribute("Type");
                    if (xType != null)
                    {
                        ProtectionType type;
                        if (Enum.TryParse<ProtectionType>(xType.Value, out type))
                        {
                            protectionType = type;
                        }
                    }

                    XAttribute xIn = item.Attribute("In");
                    if (xIn != null)
                    {
                        // In is used only for OutIsInLowLevel and OutIsInHighLevel; for other
                        // types followPath stays empty and any In value is ignored.
                        if (protectionType == ProtectionType.OutIsInLowLevel || protectionType == ProtectionType.OutIsInHighLevel)
                        {
                            followPath = xIn.Value;
                        }
                    }

                    XAttribute xOut = item.Attribute("Out");
                    if (xOut != null)
                    {
                        outputPath = xOut.Value;
                    }

                    if (IsEnabled)
                    {
                        // With no match, a new enabled entry is added. Otherwise the first entry
                        // whose Path.Equals(outputPath, true) holds is re-enabled and given this
                        // file's type and follow path.
                        ProtectionEntity port = PortProtectionViewModelEx.Instance.ProtectablePorts.Where(p => p.Path.Equals(outputPath, true)).FirstOrDefault();
                        if (port == null)
                        {
                            ProtectionEntity newEntity = new ProtectionEntity(-1, outputPath, true, protectionType, followPath);
                            PortProtectionViewModelEx.Instance.ProtectablePorts.Add(newEntity);
                            IsModified = true;
                        }
                        else
                        {
                            foreach (ProtectionEntity protectionEntity in PortProtectionViewModelEx.Instance.ProtectablePorts)
                            {
                                if (protectionEntity.Path.Equals(outputPath, true))
                                {
                                    protectionEntity.IsEnable = true;
                                    protectionEntity.Type = protectionType;
                                    protectionEntity.FollowPath = followPath;
                                    protectionEntity.IsPathModified = true;
                                    IsModified = true;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (ProtectionEntity protectionEntity in PortProtectionViewModelEx.Instance.ProtectablePorts)
                        {
                            if (protectionEntity.Path.Equals(outputPath, true))
                            {
                                // The break right after Remove stops the foreach before it
                                // continues over the changed collection; only the first matching
                                // entry is removed.
                                PortProtectionViewModelEx.Instance.ProtectablePorts.Remove(protectionEntity);
                                IsModified = true;
                                break;
                            }
                        }
                    }
                }

                //如果更新了 重新生成端口集合 使DataGrid重新绑定
                if (IsModified)
                {
                    // Entries whose IsPathValid is false are dropped in this rebuild, so the list
                    // can shrink beyond the removals above.
                    ObservableCollection<ProtectionEntity> entities = new ObservableCollection<ProtectionEntity>();
                    foreach (var entity in PortProtectionViewModelEx.Instance.ProtectablePorts)
                    {
                        if (entity.IsPathValid)
                            entities.Add(entity);
                    }
                    // Clear empties the old collection object before the new one is assigned, so
                    // any holder of the old reference sees it empty.
                    PortProtectionViewModelEx.Instance.ProtectablePorts.Clear();
                    PortProtectionViewModelEx.Instance.ProtectablePorts = entities;
                    PortProtectionViewModelEx.Instance.RaisePropertyChanged("ProtectablePorts");
                }
            }
            catch (Exception ex)
            {
                // Failures are reported in a message box and in the build message view, and do not
                // propagate to Save or the IsEnabled setter.
                MessageBox.Show(Name + " 更新端口保护列表失败！\n" + ex.Message + "\n" + ex.StackTrace, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                TaskService.BuildMessageViewCategory.AppendLine(Name + " updatePortProtectionConfig: " + ex.Message);
            }
        }

        /// <summary>
        /// Writes only when this add-in is modified and has its own PortProtection.xml. The file
        /// written, however, is PortProtection.xml in the OEM configuration folder, and it holds
        /// every enabled entry of the shared list, not only this add-in's.
        /// </summary>
        protected virtual void SavePortProtectionConfig()
        {
            try
            {
                if (IsModified)
                {
                    if (!File.Exists(Path.Combine(AssemblyLocation, @"PortProtection.xml")))
                    {
                        return;
                    }

                    XElement config = new XElement("Config");
                    foreach (ProtectionEntity protectionEntity in PortProtectionViewModelEx.Instance.ProtectablePorts)
                    {
                        XElement item = new XElement("Item");
                        // Disabled entries are omitted, so the saved file holds enabled items
                        // only; Type is written as the enum name through ToString.
                        if (protectionEntity.IsEnable)
                        {
                            item.Add(new XAttribute("Type", protectionEntity.Type));
                            item.Add(new XAttribute("Out", protectionEntity.Path));
                            //根据不同类型添加特定参数
                            if (protectionEntity.Type == ProtectionType.OutIsInLowLevel || protectionEntity.Type == ProtectionType.OutIsInHighLevel)
                            {
                                item.Add(new XAttribute("In", protectionEntity.FollowPath));
                            }
                            config.Add(item);
                        }
                    }

                    if (!Directory.Exists(Phoenix.Instance.OEMConfigDir))
                    {
                        Directory.CreateDirectory(Phoenix.Instance.OEMConfigDir);
                    }

                    // The XML is serialized to memory first and handed to AtomicFileService as one
                    // stream.
                    using (MemoryStream stream = new MemoryStream())
                    {
                        config.Save(stream);
                        AtomicFileService.AtomicWriteEx(Path.Combine(Phoenix.Instance.OEMConfigDir, @"PortProtection.xml"), stream);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Name + " 保存端口保护列表失败！\n" + ex.Message + "\n" + ex.StackTrace, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                TaskService.BuildMessageViewCategory.AppendLine(Name + " savePortProtectionConfig: " + ex.Message);
            }
        }

        protected virtual void BuildComponentMappingPort(ObservableCollection<MappingPort> pCol, XElement v, PortType pt)
        {
            string logic = v.Attribute("L").Value;
            string phy = v.Attribute("P")?.Value;
            if (phy != null)
            {
                // The {LD} placeholder in P becomes the object name of the first Beckhoff
                // controller whose name starts with "LD". The lookup runs for every element that
                // has P, and with no such controller the [0] index throws.
                string firstLDControllerName = DeviceConfigViewModel.BusLinks[BusLink.Beckhoff].Controllers.Where(item => item.ControllerName.StartsWith(LDFLAG)).ToList()[0].ControllerObjectName;
                phy = Regex.Replace(phy, "{ *LD *}", firstLDControllerName);
            }
            if (logic.Replace(" ", "").Contains("{Axis}") && !AxisPort.Contains(logic))
            {
                AxisPort.Add(logic);
            }
            // Unlike the Port.xml loader, only the first owner axis is substituted, so one element
            // yields one port: OwnerAxes [3, 4] turns "A{Axis}" into "A3". With no owner axes the
            // placeholder stays in the address.
            if (OwnerAxes.Count > 0)
            {
                logic = Regex.Replace(logic, "{ *Axis *}", OwnerAxes[0].ToString());
            }
            // 如果有Desc则显示我们给出的，而不是资源文件里的.
            string resDesc = "NcConfigAddins.Port." + logic.Replace("Phoenix.G.", "");
            // The default resource key is "NcConfigAddins.Port." plus the logic address with
            // "Phoenix.G." removed; e.g. "Phoenix.G.X1" gives "NcConfigAddins.Port.X1". A D
            // attribute replaces the key, and that key is still passed through GetDescByResource.
            if (v.Attribute("D") != null)
            {
                resDesc = v.Attribute("D").Value;
            }
            string desc = string.Empty;

            desc = GetDescByResource(resDesc);

            ComponentMappingPort p_ = new ComponentMappingPort(logic, desc, pt, phy);
            PortMappingViewModel portMappingViewModel = PortMappingViewModel.Instance;
            MappingPort[] ports = portMappingViewModel.PortMappings
                .Where(item => item.LogicAddress == logic).ToArray();
            // When the table already has the address, its non-blank physical address wins over P,
            // and the first matching row is swapped for the new object.
            if (ports.Count() > 0)
            {
                if (!string.IsNullOrWhiteSpace(ports[0].PhysicalAddress))
                {
                    p_ = new ComponentMappingPort(logic, desc, pt, ports[0].PhysicalAddress);
                }
                portMappingViewModel.RemovePortMapping(ports[0]);
                portMappingViewModel.AddPortMapping(p_);
            }

            // Attaching here is why ports built from an nccfg need no separate attach loop.
            p_.PropertyChanged += MappingPortChagngedHandler;
            pCol.Add(p_);
        }

        /// <summary>
        /// Writes "&lt;Name&gt;.zh.resx" into AssemblyLocation with each collected key and an empty
        /// value. ResXResourceWriter creates or overwrites the file, so each call rewrites it from
        /// the whole list. Nothing is written while the list is empty.
        /// </summary>
        protected virtual void BuildResource()
        {
            if(NeedBuildResourceList.Count > 0)
            {
                using (ResXResourceWriter resw = new ResXResourceWriter(Path.Combine(this.AssemblyLocation, this.Name + ".zh.resx")))
                {
                    foreach (var resource in NeedBuildResourceList)
                    {
                        resw.AddResource(resource, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the resolved string, or the key itself when ResourceService.GetString throws,
        /// and records that key for BuildResource.
        /// </summary>
        protected string GetDescByResource(string res)
        {
            var desc = res;
            try
            {
                desc = ResourceService.GetString(res);
            }
            catch
            {
                this.NeedBuildResourceList.Add(res);
            }
            return desc;
        }
        /// <summary>
        /// 获取XElement中的参数文件设置，用于生成ParamEntity
        /// </summary>
        /// <param name="xElement">XElement中的ParamView元素或Param.xml中根元素</param>
        /// <returns>包含用户需要的参数列表</returns>
        protected virtual List<ParamEntity> GetParams(XElement xElement)
        {
            try
            {
                // Returns null for a missing element, and also on any error, after the message box
                // and log line.
                if (xElement == null)
                {
                    return null;
                }
                List<ParamEntity> result = new List<ParamEntity>();
                // Root MainNo and CommonlyUsed are the defaults for Items lacking them; a missing
                // root CommonlyUsed becomes "false". E.g. with no root CommonlyUsed, an Item with
                // CommonlyUsed="True" gets IsCommon true and an Item without it gets false.
                string DefaultMainNo = xElement.Attribute("MainNo")?.Value;
                string DefaultIsCommon = xElement.Attribute("CommonlyUsed")?.Value;
                DefaultIsCommon = DefaultIsCommon == null ? "false" : DefaultIsCommon;
                foreach (XElement Param in xElement.Elements("Item"))
                {
                    ParamEntity param = new ParamEntity();
                    // Unlike the ParamView getter, an Item without Path throws here and discards
                    // the whole list. bool.Parse accepts only true or false in any letter case, so
                    // a value such as "1" does the same.
                    param.Path = Param.Attribute("Path").Value;
                    param.MainNo = Param.Attribute("MainNo") == null ? DefaultMainNo : Param.Attribute("MainNo").Value;
                    param.IsCommon = Param.Attribute("CommonlyUsed") == null ? bool.Parse(DefaultIsCommon) : bool.Parse(Param.Attribute("CommonlyUsed").Value);
                    result.Add(param);
                }
                return result;
            }
            catch (Exception ex)
            {
                MessageBox.Show("读取" + Name + ".nccfg中Params失败！\n" + ex.Message + "\n" + ex.StackTrace, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                TaskService.BuildMessageViewCategory.AppendLine("read " + Name + ".nccfg Params: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 获取XElement中的MFunction文件，用于生成FunctionEntities
        /// </summary>
        /// <returns>包含用户需要的动作列表</returns>
        protected virtual List<MFunction> GetMFunctions(XElement xElement)
        {
            // Returns null only for a missing element; on an error the partial list is cleared and
            // an empty list returned. Only Action and Port elements with a non-empty Path are
            // used.
            List<MFunction> result = new List<MFunction>();
            try
            {
                if (xElement == null)
                {
                    return null;
                }
                foreach (XElement e in xElement.Elements())
                {
                    string path = e.Attribute("Path")?.Value;
                    if (!string.IsNullOrEmpty(path))
                    {
                        if (e.Name == "Action")
                        {
                            MFunction function = MFunction.New(MFunction.FType.Action, path, "");
                            int defaultMCode;
                            // A missing or non-integer DefaultMCode leaves the value set by
                            // MFunction.New; e.g. "8" sets 8, while "M8" changes nothing.
                            if (int.TryParse(e.Attribute("DefaultMCode")?.Value, out defaultMCode))
                            {
                                function.DefaultMCode = defaultMCode;
                            }
                            string showAsPort = e.Attribute("ShowAsPort")?.Value;
                            if (!string.IsNullOrEmpty(showAsPort) && showAsPort == "True")
                            {
                                function.ShowAsPort = true;
                            }
                            result.Add(function);
                        }
                        else if (e.Name == "Port")
                        {
                            // Port entries get the DefaultMCode text unparsed, possibly null, and
                            // both the open and the close function receive it.
                            result.Add(MFunction.New(MFunction.FType.PortOpen, path, e.Attribute("DefaultMCode")?.Value));
                            result.Add(MFunction.New(MFunction.FType.PortClose, path, e.Attribute("DefaultMCode")?.Value));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.Clear();
                MessageBox.Show("读取" + Name + ".nccfg中MFunctions失败！\n" + ex.Message + "\n" + ex.StackTrace, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                TaskService.BuildMessageViewCategory.AppendLine("read " + Name + ".nccfg MFunctions: " + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Loads the add-in definition from "&lt;conName&gt;.nccfg", searched as in
        /// UpdatePrivatePortMappings under "Tocs\&lt;conName&gt;" two levels above the base
        /// directory. A missing folder throws from GetFiles outside the try; when no file matches,
        /// nothing changes.
        /// </summary>
        protected virtual void Loadnccfg(string conName)
        {
            var xcfgs = Directory.GetFiles(Path.Combine(Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"..\..")), @"Tocs\", conName), conName + ".nccfg", SearchOption.AllDirectories);
            if (xcfgs.Length == 0) { return; }
            string filename = xcfgs[0];
            try
            {
                XElement xElement = XElement.Load(filename);
                // Category and Name are required: a missing one throws NullReferenceException,
                // which the general catch only logs, leaving the later properties unassigned.
                Category = xElement.Attribute("Category").Value;
                // A missing Order becomes "", so on its next read the Order getter derives the
                // value from Name, which by then has been updated below.
                Order = xElement.Attribute("Order") == null ? "" : xElement.Attribute("Order").Value;
                Name = xElement.Attribute("Name").Value;
                GroupName = xElement.Attribute("Group")?.Value;
                bool allowCheck;
                if (bool.TryParse(xElement.Attribute("AllowCheck")?.Value, out allowCheck))
                {
                    AllowCheck = allowCheck;
                }
                bool disableAllowDelete;
                if (bool.TryParse(xElement.Attribute("DisableAllowDeleteCommands")?.Value, out disableAllowDelete))
                {
                    DisableAllowDeleteCommands = disableAllowDelete;
                }
                // OwnerAxes must be set before GetPortMappings, because BuildComponentMappingPort
                // substitutes OwnerAxes[0] into {Axis} addresses.
                OwnerAxes = GetOwnerAxes(xElement.Element("OwnerAxes"));
                // A null from these helpers resets the matching lazy cache, so the getter later
                // falls back to ParamView.xml, MFunctions.xml or Port.xml.
                ParamView = GetParams(xElement.Element("ParamView"));
                Functions = GetMFunctions(xElement.Element("Functions"));
                PrivatePortMappings = GetPortMappings(xElement.Element("IO"));
            }
            catch (System.Xml.XmlException)
            {
                // XML syntax errors show a localized message with the file name; any other failure
                // goes only to the build message log.
                MessageBox.Show(string.Format(ResourceService.GetString("NcConfigAddins.Machine.FileLoadFailed"), filename), "NcConfig", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine("Failed to load nccfg file " + filename + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Collects the PYIndex of each child element in document order, skipping blank or missing
        /// values and keeping duplicates; e.g. children with "2", none and "5" give [2, 5].
        /// int.Parse throws on non-numeric text, which Loadnccfg's catch logs.
        /// </summary>
        protected List<int> GetOwnerAxes(XElement xElement)
        {
            if (xElement == null)
            {
                return new List<int>();
            }
            List<int> list = new List<int>();
            foreach (XElement childElement in xElement.Elements())
            {
                XAttribute xAttribute = childElement.Attribute("PYIndex");
                if (xAttribute != null && !string.IsNullOrWhiteSpace(xAttribute.Value))
                {
                    list.Add(int.Parse(xAttribute.Value));
                }
            }
            return list;
        }
    }
}
