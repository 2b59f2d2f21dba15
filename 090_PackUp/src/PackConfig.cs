/*
 * Loads packaging settings from XML into a Project, checks its directories, starts the build and
 * writes the Setup.config that the generated installer reads. Initialize must run before the other
 * members, because each of them reads CurrentProject, and it needs the private key that the
 * constructor loads from an embedded resource to decrypt the vendor. Initialize layers an optional
 * defaults file and an optional custom-page file around the required main config. Any exception
 * while reading is logged and replaced by a single exception naming the file being read.
 * WriteInstallXmlFile writes back what Initialize gathered, plus ConfigList, MachineList and the
 * project's language list, and Finish closes the log and lets the build started by BuildBag clean
 * up.
 */
using ICSharpCode.SharpZipLib.Zip;
using Packup.Library;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace PackUp
{
    /// <summary>
    /// 安装包的配置管理.
    /// </summary>
    class PackConfig
    {
        /// <summary>
        /// Filled by Initialize from the main config file. WriteInstallXmlFile, CheckPathInvaild,
        /// BuildBag and OpenBagDirectory all read it, so it is null until Initialize runs.
        /// </summary>
        public Project CurrentProject { get; internal set; }
        /// <summary>
        /// Filled only from the optional defaults file. Initialize uses its BackgroundProcesses as
        /// the first part of the merged process list.
        /// </summary>
        public Project DefaultProject { get; internal set; }

        /// <summary>
        /// WriteInstallXmlFile writes each entry as a Config element under ConfigList. Every entry
        /// needs a non-null DisplayName and DirectoryName, because XAttribute rejects null values.
        /// Nothing is written when the list is empty.
        /// </summary>
        internal List<ConfigEntity> ConfigList { get; } = new List<ConfigEntity>();

        /// <summary>
        /// WriteInstallXmlFile writes each entry as a Machine element. Its DisplayName attribute
        /// comes from MachineNameConfigBase, and DirectoryName and MachineModel must be non-null
        /// for the same XAttribute reason.
        /// </summary>
        internal List<MachineEntity> MachineList { get; } = new List<MachineEntity>();

        /// <summary>
        /// The xml config name.
        /// </summary>
        internal string XmlConfigName { get; } = "Setup.config";
        /// <summary>
        /// Manifest resource name of the embedded key that the constructor reads.
        /// </summary>
        private readonly string privateKeyFile = "PackUp.Resources.PrivateKey";
        /// <summary>
        /// Assigned once in the constructor and passed to IconHelper.Decrypt for the Vendor value.
        /// </summary>
        private readonly string privateKey = string.Empty;
        /// <summary>
        /// Null until BuildBag runs. Finish calls FinishDelete on it only if a build was started.
        /// </summary>
        private BuildBag buildBag;
        internal bool IsFinish { get; set; } = false;

        /// <summary>
        /// Reads the whole embedded key resource into memory and decodes it with the system default
        /// encoding, so the key exists before Initialize decrypts the vendor.
        /// </summary>
        internal PackConfig()
        {
            var executing = Assembly.GetExecutingAssembly();
            using (var stream = executing.GetManifestResourceStream(this.privateKeyFile))
            {
                byte[] tempBytes = new byte[stream.Length];
                stream.Read(tempBytes, 0, tempBytes.Length);
                privateKey = Encoding.Default.GetString(tempBytes);
            }
        }

        /// <summary>
        /// 初始化配置数据.
        /// </summary>
        /// <param name="path">The path.</param>
        internal bool Initialize(string path, string backBagsPath = null, string defaultPath = null,string custPageConfigPath=null)
        {
            // Tracks which file is being read so the rethrown error names it. After the defaults
            // file, every later failure (including the custom-page file and the machine model
            // lookup) is reported against the main config path.
            var errorFile = string.Empty;
            try
            {
                errorFile = defaultPath;
                Log.Write("config.initailize : " + defaultPath);
                this.DefaultProject = new Project();
                // The defaults file is optional. When it is absent, DefaultProject keeps
                // fresh-Project values and contributes nothing more than that.
                if (!string.IsNullOrWhiteSpace(defaultPath) && System.IO.File.Exists(this.GetFullPath(defaultPath)))
                {
                    var doc1 = XElement.Load(this.GetFullPath(defaultPath));
                    this.DefaultProject.FileFilter = doc1.Element("FileFilter")?.Value;
                    this.DefaultProject.DirFilter = doc1.Element("DirFilter")?.Value;
                    this.DefaultProject.BackgroundProcesses = doc1.Element("BackgroundProcesses") == null ? string.Empty : doc1.Element("BackgroundProcesses").Value;
                }

                errorFile = path;
                Log.Write("config.initailize : " + path);
                this.CurrentProject = new Project();
                // Everything from here on comes from the required main config file. A missing
                // BackBagsPath, AppConfig, IsCustomPackUp or SourcePath element causes a null
                // dereference, which the catch turns into the config error.
                var doc = XElement.Load(this.GetFullPath(path));
                this.CurrentProject.BackBagsPath = this.GetFullPath(doc.Element("BackBagsPath").Value);
                this.CurrentProject.AppConfig = doc.Element("AppConfig").Value;
                // bool.Parse accepts only "true" or "false" in any letter case. Any other text
                // throws and fails the whole load.
                this.CurrentProject.IsCustomPackUp = bool.Parse(doc.Element("IsCustomPackUp").Value);
                this.CurrentProject.Path = this.GetFullPath(doc.Element("SourcePath").Value);
                
                // BoolParser falls back to the default only when the element is absent. An element
                // that is present but holds invalid text still throws.
                this.CurrentProject.IsShowLangDialog = this.BoolParser(doc.Element("IsShowLangDialog"), true);

                // Both reservation flags default to true. A file with either new-style element is
                // read directly. Otherwise the legacy flags are checked in priority order.
                bool isReservedUser = true;
                bool isReservedManufacturer = true;
                bool canSelectMachine = false;
                if (doc.Element("IsReservedUser") != null || doc.Element("IsReservedManufacturer") != null)
                {
                    isReservedUser = this.BoolParser(doc.Element("IsReservedUser"), true);
                    isReservedManufacturer = this.BoolParser(doc.Element("IsReservedManufacturer"), true);
                    // CanSelectMachine is read only in this new-style branch. A legacy file always
                    // gets false.
                    canSelectMachine = this.BoolParser(doc.Element("CanSelectMachine"), false);
                }
                else
                {
                    // Legacy tri-state flags: an absent or unparsable element becomes null, so it
                    // simply does not match any branch instead of failing the load.
                    var isFreshInstall = XElementToBool(doc.Element("IsFreshInstall"));
                    var isReservedMachine = XElementToBool(doc.Element("IsReservedMachine"));
                    var isTransformParameter = XElementToBool(doc.Element("IsTransformParameter"));

                    // Example: IsFreshInstall=false and IsReservedMachine=true gives both flags
                    // false. Only IsTransformParameter=true gives both true. No true legacy flag
                    // leaves both at their true defaults.
                    if (isFreshInstall != null && isFreshInstall == true)
                    {
                        isReservedUser = false;
                        isReservedManufacturer = false;
                    }
                    else if (isReservedMachine != null && isReservedMachine == true)
                    {
                        isReservedUser = false;
                        isReservedManufacturer = false;
                    }
                    else if (isTransformParameter != null && isTransformParameter == true)
                    {
                        isReservedUser = true;
                        isReservedManufacturer = true;
                    }
                }
                this.CurrentProject.IsReservedUser = isReservedUser;
                this.CurrentProject.IsReservedManufacturer = isReservedManufacturer;
                this.CurrentProject.CanSelectMachine = canSelectMachine;
                this.CurrentProject.IsCreateShortcut = this.BoolParser(doc.Element("IsCreateShortcut"), true);
                this.CurrentProject.IsInstallNcCloud = this.BoolParser(doc.Element("IsInstallNcCloud"), true);
                this.CurrentProject.IsInstallSunloginClient = this.BoolParser(doc.Element("IsInstallSunloginClient"), false);
                this.CurrentProject.IsStartup = this.BoolParser(doc.Element("IsStartup"), false);
                this.CurrentProject.IsCheckEnv = this.BoolParser(doc.Element("IsCheckEnv"), false);
                this.CurrentProject.IsCheckMachine = this.BoolParser(doc.Element("IsCheckMachine"), false);

                // Each image is stored in the XML as an encoded string. The string is kept
                // alongside the decoded object so WriteInstallXmlFile can write it back unchanged.
                // The "as" casts yield null when the decoded object is not of the expected type.
                this.CurrentProject.PackUpIconCryptograph = doc.Element("PackUpIcon")?.Value;
                this.CurrentProject.PackUpIcon = IconHelper.DeserializeObject(this.CurrentProject.PackUpIconCryptograph) as Icon;
                this.CurrentProject.SetupIconCryptograph = doc.Element("SetupIcon")?.Value;
                this.CurrentProject.SetupIcon = IconHelper.DeserializeObject(this.CurrentProject.SetupIconCryptograph) as Icon;
                this.CurrentProject.SetupBackgroundImageCryptograph = doc.Element("SetupBackgroundImage")?.Value;
                this.CurrentProject.SetupBackgroundImage = IconHelper.DeserializeObject(this.CurrentProject.SetupBackgroundImageCryptograph) as Bitmap;
                this.CurrentProject.SetupHeaderImageCryptograph = doc.Element("SetupHeaderImage")?.Value;
                this.CurrentProject.SetupHeaderImage = IconHelper.DeserializeObject(this.CurrentProject.SetupHeaderImageCryptograph) as Bitmap;
                this.CurrentProject.VendorCryptograph = doc.Element("Vendor")?.Value;
                // The Vendor text is decrypted with the embedded key. VendorCryptograph keeps the
                // encrypted form, and both are written to Setup.config.
                this.CurrentProject.Vendor = IconHelper.Decrypt(this.CurrentProject.VendorCryptograph,this.privateKey);

                this.CurrentProject.FileFilter = doc.Element("FileFilter")?.Value;
                this.CurrentProject.DirFilter = doc.Element("DirFilter")?.Value;
                // The three tip elements are kept as XElements so that WriteInstallXmlFile can
                // copy their child elements later.
                this.CurrentProject.ManufacturerParameterTip = doc.Element("ManufacturerParameterTip");
                this.CurrentProject.UserParameterTip = doc.Element("UserParameterTip");
                this.CurrentProject.MachineParameterTip = doc.Element("MachineParameterTip");
                // The DefaultConfig element is held as MD5DefaultConfig and written back under the
                // same DefaultConfig name.
                this.CurrentProject.MD5DefaultConfig = doc.Element("DefaultConfig")?.Value;
                // Version, DefaultLanguage and AutoStartType are optional. When absent, the
                // Project keeps whatever value it already holds.
                var element = doc.Element("Version");
                if (element != null)
                {
                    this.CurrentProject.ToolVersion = element.Value;
                }

                var element1 = doc.Element("DefaultLanguage");
                if (element1 != null)
                {
                    this.CurrentProject.DefaultLanguage = element1.Value;
                }

                var element2 = doc.Element("AutoStartType");
                if (element2 != null)
                {
                    // Enum.Parse is case-sensitive here, so a name that does not match an
                    // AutoStartType member throws and fails the load.
                    this.CurrentProject.AutoStartType = (AutoStartType)Enum.Parse(typeof(AutoStartType), element2.Value);
                }

                this.CurrentProject.OriginalSourcePaths = doc.Element("OriginalSourcePaths");
                // Missing hook elements become empty strings rather than null, so the writer
                // always emits these elements with text.
                this.CurrentProject.BeforeSetup= doc.Element("BeforeSetup") == null?string.Empty:doc.Element("BeforeSetup").Value;
                this.CurrentProject.AfterSetup = doc.Element("AfterSetup") == null ? string.Empty : doc.Element("AfterSetup").Value;
                this.CurrentProject.BeforePackup = doc.Element("BeforePackup") == null ? string.Empty : doc.Element("BeforePackup").Value;
                this.CurrentProject.AfterPackup = doc.Element("AfterPackup") == null ? string.Empty : doc.Element("AfterPackup").Value;

                Log.Write("config.initailize : " + custPageConfigPath);
                // A separate custom-page file replaces the main config's CustomizePages when the
                // file exists. If that file lacks the element, CustomizePages becomes null; it
                // does not fall back to the main config.
                if (!string.IsNullOrWhiteSpace(custPageConfigPath) && System.IO.File.Exists(this.GetFullPath(custPageConfigPath)))
                {
                    var doc4 = XElement.Load(this.GetFullPath(custPageConfigPath));
                    this.CurrentProject.CustomizePages = doc4.Element("CustomizePages");
                }
                else
                {
                    this.CurrentProject.CustomizePages = doc.Element("CustomizePages");
                }
                this.CurrentProject.WizardPageOrder = doc.Element("WizardPageOrder");
                this.CurrentProject.Runtime = doc.Element("Runtime");

                // Merges background process names, defaults first and then current entries,
                // dropping exact-string duplicates. Example: defaults "a.exe;b.exe" and current
                // "b.exe;c.exe;" give the list [a.exe, b.exe, c.exe, ""].
                var bps = new List<string>();
                if (this.DefaultProject != null && this.DefaultProject.BackgroundProcesses != null)
                {
                    var defaultArr = this.DefaultProject.BackgroundProcesses.Split(new char[] { ';' });
                    if (defaultArr != null && defaultArr.Length > 0)
                    {
                        foreach (var item in defaultArr)
                        {
                            if (!bps.Contains(item))
                            {
                                bps.Add(item);
                            }
                        }
                    }
                }

                var backgroundProcesses = doc.Element("BackgroundProcesses") == null ? string.Empty : doc.Element("BackgroundProcesses").Value;
                if (!string.IsNullOrWhiteSpace(backgroundProcesses))
                {
                    var currentArr = backgroundProcesses.Split(new char[] { ';' });
                    if (currentArr != null && currentArr.Length > 0)
                    {
                        foreach (var item in currentArr)
                        {
                            if (!bps.Contains(item))
                            {
                                bps.Add(item);
                            }
                        }
                    }
                }

                // Rejoins the merged list, skipping blank entries and ending each name with ';'.
                // The example above becomes "a.exe;b.exe;c.exe;". If nothing was collected, the
                // raw current value is kept as it is.
                if (bps != null && bps.Count > 0)
                {
                    backgroundProcesses = string.Empty;
                    bps.ForEach(o =>
                    {
                        if (!string.IsNullOrWhiteSpace(o))
                        {
                            backgroundProcesses += o + ";";
                        }
                    });
                }
                this.CurrentProject.BackgroundProcesses = backgroundProcesses;
                var installType = doc.Element("InstallType");
                // A missing InstallType means PC. An unknown name throws via the case-sensitive
                // Enum.Parse.
                this.CurrentProject.InstallType = installType == null ? InstallType.PC : (InstallType)Enum.Parse(typeof(InstallType), installType.Value.ToString());
                // For AIO installs, a non-empty backBagsPath argument overrides the output
                // directory from the config. That argument is used as given, without GetFullPath.
                if (this.CurrentProject.InstallType == InstallType.AIO && !string.IsNullOrEmpty(backBagsPath))
                {
                    this.CurrentProject.BackBagsPath = backBagsPath;
                }
                if (this.CurrentProject.AppConfig != null)
                {
                    this.CurrentProject.OnInitialize();
                }
                var vendor = this.CurrentProject.Vendor;
                // The install path is built only when both the vendor and the executable name are
                // known. Example: vendor "V" and exe name "App" give C:\Program Files\V\App.
                if (!string.IsNullOrWhiteSpace(vendor) && !string.IsNullOrWhiteSpace(this.CurrentProject.ExeNameWithoutExtension))
                {
                    this.CurrentProject.InstallPath = System.IO.Path.Combine("C:\\Program Files", vendor, this.CurrentProject.ExeNameWithoutExtension);
                }

                // Both calls run last because they depend on values set above. SetPackUpName uses
                // the name, version and IsCustomPackUp flag, and ReadMachineModel uses the
                // Bootstrapper's OEM directory.
                this.SetPackUpName(this.CurrentProject);
                this.ReadMachineModel();
                return true;
            }
            catch (System.Exception ex)
            {
                Log.Write(ex.Message);
                throw new Exception(string.Format(Properties.Resources.Msg_ConfigInitError, errorFile));
            }
        }

        private void ReadMachineModel()
        {
            // Path.GetFullPath resolves a relative OEMConfigDir against the process's current
            // directory. MachineModel is left unchanged when Config.cfg or its MachineModel
            // element is missing.
            var filePath = System.IO.Path.GetFullPath(System.IO.Path.Combine(this.CurrentProject.Bootstrapper.OEMConfigDir, "Config.cfg"));
            if (System.IO.File.Exists(filePath))
            {
                var doc = XElement.Load(filePath);
                var machineModelElement = doc.Element("MachineModel");
                if (machineModelElement != null)
                {
                    this.CurrentProject.MachineModel = machineModelElement.Value;
                }
            }
        }

        /// <summary>
        /// Tri-state parse: returns null both for an absent element and for unparsable text. The
        /// legacy flag logic in Initialize therefore treats bad text as "not set" rather than an
        /// error.
        /// </summary>
        private bool? XElementToBool(XElement element)
        {
            bool? val = null;
            if (element != null)
            {
                try
                {
                    val = bool.Parse(element.Value);
                }
                catch
                {
                    val = null;
                }
            }
            return val;
        }

        /// <summary>
        /// 单个bool值的解析方法.
        /// </summary>
        /// <param name="xElement">The x element.</param>
        /// <param name="defaultValue">The default value.</param>
        private bool BoolParser(XElement xElement,bool defaultValue)
        {
            if (xElement != null)
            {
                return bool.Parse(xElement.Value);
            }
            else
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// 获取全路径.配置文件中的路径可以是相对的
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>System.String.</returns>
        private string GetFullPath(string path)
        {
            // A path with no root, or a root of just "\", is combined with the application's base
            // directory. Example: "Config\a.xml" with base "D:\Tool\" becomes
            // "D:\Tool\Config\a.xml". Drive-qualified and UNC paths are returned unchanged.
            var pathRoot = System.IO.Path.GetPathRoot(path);
            if (string.IsNullOrWhiteSpace(pathRoot) || pathRoot == "\\")
            {
                return System.IO.Path.GetFullPath(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path));
            }
            return path;
        }

        /// <summary>
        /// 检查生成的安装程序是否有问题.
        /// </summary>
        /// <param name="msg">The MSG.</param>
        /// <returns><c>true</c> if path valid; otherwise, <c>false</c>.</returns>
        internal bool CheckPathInvaild(ref string msg)
        {
            // Returns true when both directories are usable. On any failure it returns false with
            // the localized reason in msg instead of throwing.
            try
            {
                msg = string.Empty;

                // A missing output directory is created. If creation fails, the underlying error
                // is replaced by a fixed localized message.
                if (!System.IO.Directory.Exists(this.CurrentProject.BackBagsPath))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(this.CurrentProject.BackBagsPath);
                    }
                    catch
                    {
                        throw new Exception(Properties.Resources.Ex_PackDirIllogicality);
                    }
                }
                var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                var pathRoot = System.IO.Path.GetPathRoot(this.CurrentProject.Path);
                // A source path that is still relative is rewritten onto CurrentProject.Path by
                // string concatenation with the base directory, so this check also changes the
                // project state.
                if (string.IsNullOrWhiteSpace(pathRoot) || pathRoot == "\\")
                {
                    this.CurrentProject.Path = baseDirectory + "\\" + this.CurrentProject.Path;
                }
                if (!System.IO.Directory.Exists(this.CurrentProject.Path))
                {
                    throw new System.Exception(string.Format(Properties.Resources.Ex_SoftDirNotExist,this.CurrentProject.Path));
                }

                return true;
            }
            catch (System.Exception ex)
            {
                Log.Write(ex.Message);
                msg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 生成安装程序的操作.
        /// </summary>
        internal void BuildBag()
        {
            // The log directory is pointed at the output directory before the build starts, so the
            // build's log output goes there.
            Log.BuildDirectory = this.CurrentProject.BackBagsPath;
            // The instance is kept in the field so that Finish can call FinishDelete on it.
            buildBag = new BuildBag(this);
            this.buildBag.Start();
        }

        /// <summary>
        /// 根据XML中的相关配置，生成安装包的文件名.
        /// </summary>
        /// <param name="p">The p.</param>
        internal void SetPackUpName(Project p)
        {
            Log.Write("setpackupname:" + p.PackUpName);
            // VersionLevel defaults to "Alpha" even when the method then returns early because
            // Name is empty. An empty Name leaves PackUpName as it was.
            if (string.IsNullOrWhiteSpace(p.VersionLevel))
            {
                p.VersionLevel = "Alpha";
            }
            if (string.IsNullOrWhiteSpace(p.Name))
            {
                return;
            }
            // Example: Name "Setup" and Version "1.2" with the default level give
            // "Setup-1.2_Alpha".
            p.PackUpName = p.Name + "-" + p.Version + "_" + p.VersionLevel;
            if (p.IsCustomPackUp)
            {
                // Custom builds append a local-time stamp in yyyy_MM_dd_HH_mm_ss form, so two such
                // builds get different names unless they run in the same second.
                p.PackUpName = p.Name + "-" + p.Version + "_" + p.VersionLevel + "-" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");
            }
            Log.Write("setpackupname:" + p.PackUpName);
        }

        /// <summary>
        /// 写子元素.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        private void WriteSubElement(XmlWriter writer, string name, string value)
        {
            // WriteValue escapes the text, so value may contain XML special characters.
            writer.WriteStartElement(name);
            writer.WriteValue(value);
            writer.WriteEndElement();
        }

        /// <summary>
        /// 将安装文件写到指定的目标目录里.
        /// </summary>
        /// <param name="fileDir">The file dir.</param>
        internal void WriteInstallFile(string fileDir)
        {
            this.WriteInstallXmlFile(fileDir);
        }

        /// <summary>
        /// 将Config的配置写到指定的目标目录.
        /// </summary>
        /// <param name="fileDir">The file dir.</param>
        internal void WriteInstallXmlFile(string fileDir)
        {
            // The config file is always named XmlConfigName inside fileDir, replacing any file
            // already there.
            var filePath = System.IO.Path.Combine(fileDir, this.XmlConfigName);
            var project = this.CurrentProject;
            Log.Write("生成安装的配置文件");
            #region nc根节点

            var root = new XElement("Configuration");

            // Scalar settings are always written. A null value produces an empty element rather
            // than being skipped.
            root.Add(new XElement("Name", project.Name));
            root.Add(new XElement("ToolVersion", project.ToolVersion));
            root.Add(new XElement("Version", project.Version));
            root.Add(new XElement("VersionLevel", project.VersionLevel));
            root.Add(new XElement("Path", project.InstallPath));
            root.Add(new XElement("AppConfig", project.AppConfig));
            root.Add(new XElement("Vendor", project.Vendor));
            root.Add(new XElement("VendorCryptograph", project.VendorCryptograph));
            root.Add(new XElement("ExeName", project.ExeName));
            root.Add(new XElement("IsCustomPackUp", project.IsCustomPackUp.ToString()));
            root.Add(new XElement("InstallType", project.InstallType.ToString()));
            root.Add(new XElement("IsShowLangDialog", project.IsShowLangDialog.ToString()));
            root.Add(new XElement("DefaultLanguage", project.DefaultLanguage));
            root.Add(new XElement("IsReservedUser", project.IsReservedUser.ToString()));
            root.Add(new XElement("IsReservedManufacturer", project.IsReservedManufacturer.ToString()));
            root.Add(new XElement("CanSelectMachine", project.CanSelectMachine.ToString()));
            root.Add(new XElement("AutoStartType", project.AutoStartType.ToString()));
            root.Add(new XElement("PackUpMachineModel", project.PackUpMachineModel.ToString()));
            root.Add(new XElement("IsCreateShortcut", project.IsCreateShortcut.ToString()));
            root.Add(new XElement("IsInstallNcCloud", project.IsInstallNcCloud.ToString()));
            root.Add(new XElement("IsInstallSunloginClient", project.IsInstallSunloginClient.ToString()));
            root.Add(new XElement("IsCheckMachine", project.IsCheckMachine.ToString()));
            root.Add(new XElement("IsStartup", project.IsStartup.ToString()));
            root.Add(new XElement("IsCheckEnv", project.IsCheckEnv.ToString()));
            root.Add(new XElement("BeforeSetup", project.BeforeSetup));
            root.Add(new XElement("AfterSetup", project.AfterSetup));
            root.Add(new XElement("BeforePackup", project.BeforePackup));
            root.Add(new XElement("AfterPackup", project.AfterPackup));
            root.Add(new XElement("BackgroundProcesses", project.BackgroundProcesses));
            root.Add(new XElement("DefaultConfigDir", project.Bootstrapper.DefaultConfigDir));
            root.Add(new XElement("OEMConfigDir", project.Bootstrapper.OEMConfigDir));
            root.Add(new XElement("ActiveConfigDir", project.Bootstrapper.ActiveConfigDir));
            root.Add(new XElement("DefaultConfig", project.MD5DefaultConfig));
            // Tip sections are copied flat: only each direct child's local name and text survive,
            // and attributes, namespaces and nested structure are dropped.
            var manufacturerParameterTipElements = project.ManufacturerParameterTip?.Elements();
            if (manufacturerParameterTipElements != null)
            {
                var manufacturerParameterTip = new XElement("ManufacturerParameterTip");
                foreach (var element in manufacturerParameterTipElements)
                {
                    var subElement = new XElement(element.Name.LocalName, element.Value);
                    manufacturerParameterTip.Add(subElement);
                }
                root.Add(manufacturerParameterTip);
            }
            var userParameterTipElements = project.UserParameterTip?.Elements();
            if (userParameterTipElements != null)
            {
                var manufacturerParameterTip = new XElement("UserParameterTip");
                foreach (var element in userParameterTipElements)
                {
                    var subElement = new XElement(element.Name.LocalName, element.Value);
                    manufacturerParameterTip.Add(subElement);
                }
                root.Add(manufacturerParameterTip);
            }
            var machineParameterTipElements = project.MachineParameterTip?.Elements();
            if (machineParameterTipElements != null)
            {
                var manufacturerParameterTip = new XElement("MachineParameterTip");
                foreach (var element in machineParameterTipElements)
                {
                    var subElement = new XElement(element.Name.LocalName, element.Value);
                    manufacturerParameterTip.Add(subElement);
                }
                root.Add(manufacturerParameterTip);
            }
            // These elements came from a loaded document and so already have a parent.
            // XElement.Add copies such an element, which keeps the source tree intact.
            if (project.CustomizePages != null)
            {
                root.Add(project.CustomizePages);
            }
            if (project.WizardPageOrder != null)
            {
                root.Add(project.WizardPageOrder);
            }
            if (project.Runtime != null)
            {
                root.Add(project.Runtime);
            }
            if (project.OriginalSourcePaths != null)
            {
                root.Add(project.OriginalSourcePaths);
            }
            // Each image is written only if it decoded to an object of the expected type, and the
            // original encoded string is what gets written.
            if (project.PackUpIcon != null)
            {
                root.Add(new XElement("PackUpIcon", project.PackUpIconCryptograph));
            }
            if (project.SetupIcon != null)
            {
                root.Add(new XElement("SetupIcon", project.SetupIconCryptograph));
            }
            if (project.SetupBackgroundImage != null)
            {
                root.Add(new XElement("SetupBackgroundImage", project.SetupBackgroundImageCryptograph));
            }
            if (project.SetupHeaderImage != null)
            {
                root.Add(new XElement("SetupHeaderImage", project.SetupHeaderImageCryptograph));
            }
            // MachineModel goes into the output only for custom builds.
            if (project.IsCustomPackUp)
            {
                root.Add(new XElement("MachineModel", project.MachineModel));
            }

            if (!string.IsNullOrWhiteSpace(project.LangPath))
            {
                root.Add(new XElement("LangPath", project.LangPath));
            }
            //ConfigList
            if (this.ConfigList != null && this.ConfigList.Count > 0)
            {
                var subRoot = new XElement("ConfigList");
                foreach (var config in this.ConfigList)
                {
                    var item = new XElement("Config");
                    var displayName = new XAttribute("DisplayName", config.DisplayName);
                    var directoryName = new XAttribute("DirectoryName", config.DirectoryName);
                    item.Add(displayName);
                    item.Add(directoryName);
                    subRoot.Add(item);
                }
                root.Add(subRoot);
            }

            //MachineList
            if (this.MachineList != null && this.MachineList.Count > 0)
            {
                var subRoot = new XElement("MachineList");
                foreach (var machine in this.MachineList)
                {
                    var item = new XElement("Machine");
                    var displayName = new XAttribute("DisplayName", machine.MachineNameConfigBase);
                    var directoryName = new XAttribute("DirectoryName", machine.DirectoryName);
                    var machineModel = new XAttribute("MachineModel", machine.MachineModel);
                    item.Add(displayName);
                    item.Add(directoryName);
                    item.Add(machineModel);
                    subRoot.Add(item);
                }
                root.Add(subRoot);
            }
            if (project.LanguageList != null && project.LanguageList.Count > 0)
            {
                var subRoot = new XElement("LanguageList");
                foreach (var langInfo in project.LanguageList)
                {
                    var item = new XElement("Language");

                    var nameAttribute = new XAttribute("Name", langInfo.Name);
                    var cultureAttribute = new XAttribute("Culture", langInfo.Culture);
                    var nativeNameAttribute = new XAttribute("NativeName", langInfo.NativeName);

                    item.Add(nameAttribute);
                    item.Add(cultureAttribute);
                    item.Add(nativeNameAttribute);

                    subRoot.Add(item);
                }
                root.Add(subRoot);
            }
            #endregion

            // The whole document is serialized into memory first, and
            // AtomicFileService.AtomicWriteEx then writes it to filePath.
            using (var output = new MemoryStream())
            {
                root.Save(output);
                AtomicFileService.AtomicWriteEx(filePath, output);
            }
        }

        /// <summary>
        /// 打开生成的安装路径.
        /// </summary>
        internal void OpenBagDirectory()
        {
            try
            {
                // Selects the expected installer, BackBagsPath\PackUpName.exe, in the file
                // explorer. Errors are only logged, so a missing output never reaches the caller.
                PathLib.SelectInFileExplore(System.IO.Path.Combine(this.CurrentProject.BackBagsPath, this.CurrentProject.PackUpName) + ".exe");
            }
            catch (Exception ex)
            {
                Log.Write("打开本地安装包生成路径异常: " + ex.Message);
            }
        }

        internal void Finish()
        {
            // The log stream is closed first. Any build started through BuildBag then gets its
            // FinishDelete call, and nothing else happens if no build ran.
            Log.CloseLogStream();
            if (buildBag != null)
            {
                buildBag.FinishDelete();
            }
        }
    }
}
