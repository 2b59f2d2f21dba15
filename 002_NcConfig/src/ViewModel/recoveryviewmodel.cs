/*
 * Restores configuration data from a zipped backup package into a configuration directory.
 * Choosing a file, through the browse command or FilePath, extracts the package into a temp
 * folder. It then reads the package's Config.cfg metadata and builds a checkable tree of
 * RecoveryDataEntity nodes, rooted at RecoveryDataEntity and shown through ItemsSource. Run
 * compares the package against the current installation, asks the user about mismatches and
 * machine data, and runs add-in BeforeAction commands. It then walks the tree copying checked
 * files and folders, and finally runs AfterAction commands. Temp paths, the user and machine tree
 * nodes and the user's answers live in fields shared between these steps, so Run relies on a prior
 * successful extraction.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Input;
using System.Xml;
using System.Xml.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using ICSharpCode.Core;
using Microsoft.Win32;
using NcConfig.ConfigHelper;
using NcConfig.Controls;
using NcConfig.Controls.Wizard;
using NcConfig.Model;

namespace NcConfig.ViewModel
{
    /// <summary>
    /// Exposes the package metadata and the selection tree as bindable properties; IsRecovery tells
    /// the wizard afterwards whether anything was actually copied.
    /// </summary>
    public class RecoveryViewModel : ObservableObject
    {
        /// <summary>
        /// Whether machine data may be restored; stays false unless the machine node is checked and
        /// the user answers Yes in Run.
        /// </summary>
        private bool isRecoveryMachine;
        /// <summary>
        /// Machine-data node built in ReadPackageInfo and kept so RecoveryData can recognize it and
        /// apply the user's answer; replaced each time a package is read.
        /// </summary>
        private RecoveryDataEntity machineDataEntity;
        /// <summary>
        /// User-data category node, skipped by RecoveryData when isRecoveryUserData is false.
        /// </summary>
        private RecoveryDataEntity userDataEntity;

        private string configDirectory;
        private string configName;
        private string macAddress;
        private RecoveryDataEntity recoveryDataEntity;
        /// <summary>
        /// Extraction root under the system temp folder; also the parameter passed to the Before
        /// and After add-in commands.
        /// </summary>
        private string recoveryTempDir = string.Empty;
        /// <summary>
        /// Folder inside the extracted package that holds the data to copy: Config\ActiveConfig, or
        /// data for packages without that folder.
        /// </summary>
        private string recoveryDataDir = string.Empty;
        /// <summary>
        /// Starts true and is only set false when the user declines after a name mismatch in Run.
        /// </summary>
        private bool isRecoveryUserData = true;
        /// <summary>
        /// Names of the running installation and its default configuration, filled from App.cfg and
        /// that configuration's Config.cfg during Run.
        /// </summary>
        private string currentSoftwareName = string.Empty;
        private string currentConfigName = string.Empty;

        /// <summary>
        /// PropertyService key that persists which UserDatas definition ReadPackageInfo uses to
        /// extend the tree.
        /// </summary>
        private static readonly string recoveryProperties = "BackupRecoveryProperties.Recovery.Strategy";
        /// <summary>
        /// Static cache, so the strategy is resolved once per process and shared by every instance.
        /// </summary>
        private static int? configStrategy = null;

        /// <summary>
        /// 备份数据文件地址
        /// </summary>
        public string FilePath
        {
            get => filePath;
            // The field is assigned before ExtractPackage because extraction reads FilePath; on
            // failure it is cleared so CanRun and DetialVisibility report no package, and the
            // wizard's Finish button is disabled.
            set
            {
                if (filePath == value) return;

                filePath = value;

                if (!ExtractPackage())
                {
                    filePath = string.Empty;
                    Wizard.Instance.CurrentPage.CanFinish = false;
                }
                else
                {
                    Wizard.Instance.CurrentPage.CanFinish = true;
                }

                RaisePropertyChanged(() => FilePath);
                // DetialVisibility derives from FilePath, so it has to be re-announced whenever
                // FilePath changes.
                RaisePropertyChanged(() => DetialVisibility);
            }
        }

        public Visibility DetialVisibility
        {
            get
            {
                // Details show only after a successful extraction, since a failed one resets
                // FilePath to empty.
                if (!string.IsNullOrWhiteSpace(FilePath))
                    return Visibility.Visible;
                return Visibility.Hidden;
            }
        }

        /// <summary>
        /// 备份数据的软件名
        /// </summary>
        public string SoftwareName
        {
            get => softwareName;
            set
            {
                if (softwareName == value) return;

                softwareName = value;

                RaisePropertyChanged(() => SoftwareName);
            }
        }

        /// <summary>
        /// 备份数据的软件版本号
        /// </summary>
        public string SoftwareVersion
        {
            get => softwareVersion;
            set
            {
                if (softwareVersion == value) return;

                softwareVersion = value;

                RaisePropertyChanged(() => SoftwareVersion);
            }
        }

        /// <summary>
        /// 备份数据的创建时间
        /// </summary>
        public string CreateTime
        {
            get => createTime;
            set
            {
                if (createTime == value) return;

                createTime = value;

                RaisePropertyChanged(() => CreateTime);
            }
        }

        /// <summary>
        /// 备份数据的配置目录
        /// </summary>
        public string ConfigDirectory
        {
            get => configDirectory;
            set
            {
                if (configDirectory == value) return;

                configDirectory = value;

                RaisePropertyChanged(() => ConfigDirectory);
            }
        }

        /// <summary>
        /// 备份数据的配置名称
        /// </summary>
        public string ConfigName
        {
            get => configName;
            set
            {
                if (configName == value) return;

                configName = value;

                RaisePropertyChanged(() => ConfigName);
            }
        }

        /// <summary>
        /// 机床数据的机床唯一标识
        /// </summary>
        public string MacAddress
        {
            get => macAddress;
            set
            {
                if (macAddress == value) return;

                macAddress = value;

                RaisePropertyChanged(() => MacAddress);
            }
        }

        public RecoveryDataEntity RecoveryDataEntity
        {
            get => recoveryDataEntity;
            set
            {
                if (recoveryDataEntity == value) return;

                recoveryDataEntity = value;

                RaisePropertyChanged(() => RecoveryDataEntity);
            }
        }

        /// <summary>
        /// Set true by RecoveryData when a file copy succeeds; WizardViewModel reads it after Run
        /// to choose its result message.
        /// </summary>
        internal bool IsRecovery { get; set; }

        /// <summary>
        /// Holds only the single root node; ReadPackageInfo clears it and re-adds the new root for
        /// each package.
        /// </summary>
        public ObservableCollection<RecoveryDataEntity> ItemsSource { get; } =
            new ObservableCollection<RecoveryDataEntity>();

        public static int? ConfigStrategy
        {
            // Resolved lazily. Each item under the add-in path /NcConfig/Workbench/Recovery/Config
            // that parses as an integer overrides the default of 1, and the last one wins: items
            // "x" and "2" give 2. That value is only the fallback for the persisted property.
            get
            {
                if (!configStrategy.HasValue)
                {
                    var defaultValue = 1;
                    foreach (var item in AddInTree.BuildItems<string>("/NcConfig/Workbench/Recovery/Config", "Strategy",
                        false))
                    {
                        int i;
                        if (int.TryParse(item, out i))
                            defaultValue = i;
                    }

                    configStrategy = PropertyService.Get(recoveryProperties, defaultValue);
                }

                return configStrategy;
            }
            // A new value updates the cache and is persisted through PropertyService; an equal
            // value is ignored.
            set
            {
                if (configStrategy == value) return;

                configStrategy = value;

                PropertyService.Set(recoveryProperties, value);
            }
        }

        private string filePath = string.Empty;
        private string softwareName = string.Empty;
        private string softwareVersion = string.Empty;
        private string createTime = string.Empty;
        private ICommand browserCommand;

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public ICommand BrowserCommand =>
            browserCommand ?? (browserCommand = new RelayCommand(BrowserExecute));

        public RecoveryViewModel()
        {
        }

        private void BrowserExecute()
        {
            // Single-file dialog that opens in the active configuration directory and defaults to
            // the package extension.
            var dialog = new OpenFileDialog
            {
                DefaultExt = WizardViewModel.PKGEXT,
                Filter = ResourceService.GetString("NcConfig.DataBR.UserBackupData"),
                InitialDirectory = Phoenix.Instance.ActiveConfigDir,
                Multiselect = false
            };

            // Assigning FilePath triggers extraction and tree building through the property
            // setter.
            if (dialog.ShowDialog() == true)
                FilePath = dialog.FileName;
        }

        /// <summary>
        /// True only after a successful extraction, because the FilePath setter clears the path
        /// when extraction fails.
        /// </summary>
        public bool CanRun()
        {
            return !string.IsNullOrWhiteSpace(FilePath);
        }

        /// <summary>
        /// Returns false only when the installation's names cannot be read; otherwise it always
        /// reaches the copy step, and exceptions from file or XML access propagate to the caller.
        /// The prompts must come before RecoveryData because they set the flags and the target
        /// directory it uses.
        /// </summary>
        public bool Run()
        {
            // Fills currentSoftwareName and currentConfigName, which the comparison below needs.
            if (!GetCurrentSetupName() || !GetCurrentConfigName()) return false;

            // A mismatch in either name (case ignored) asks whether to restore user data anyway;
            // answering No makes RecoveryData skip the user-data node.
            if (!currentConfigName.Equals(ConfigName, StringComparison.OrdinalIgnoreCase)
                || !currentSoftwareName.Equals(SoftwareName, StringComparison.OrdinalIgnoreCase))
            {
                var result = MessageBox.Show(
                    ResourceService.GetString("NcConfig.DataBR.VersionNotMatch"), ConfigManager.ProcessName,
                    MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                isRecoveryUserData = result == MessageBoxResult.Yes;
            }

            // A package without ConfigDir metadata restores into the active configuration
            // directory.
            if (ConfigDirectory == null)
                ConfigDirectory = Phoenix.Instance.ActiveConfigDir;

            // If the package's directory differs, Yes redirects the restore to the active
            // directory, while No keeps the package's recorded directory as the target.
            if (!ConfigDirectory.Equals(Phoenix.Instance.ActiveConfigDir, StringComparison.OrdinalIgnoreCase))
            {
                var result = MessageBox.Show(
                    ResourceService.GetString("NcConfig.DataBR.DataDirNotCorrespond"), ConfigManager.ProcessName,
                    MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                if (result == MessageBoxResult.Yes)
                    ConfigDirectory = Phoenix.Instance.ActiveConfigDir;
            }

            // Machine data is restored only if its node is checked and the user confirms; the
            // prompt differs depending on whether the package's MAC matches this computer's.
            if (machineDataEntity.IsCheck)
            {
                if (MacAddress.Equals(GetMacAddress(), StringComparison.OrdinalIgnoreCase))
                {
                    var result = MessageBox.Show(
                        ResourceService.GetString("NcConfig.DataBR.ConfirmRestoreMachineData"),
                        ConfigManager.ProcessName, MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                    isRecoveryMachine = result == MessageBoxResult.Yes;
                }
                else
                {
                    var result = MessageBox.Show(
                        ResourceService.GetString("NcConfig.DataBR.MachineModelNotMatch"),
                        ConfigManager.ProcessName, MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                    isRecoveryMachine = result == MessageBoxResult.Yes;
                }
            }

            // Add-in actions run around the copy, and each receives the extraction folder.
            BeforeRecovery();
            RecoveryData(RecoveryDataEntity);
            AfterRecovery();

            return true;
        }

        private void BeforeRecovery()
        {
            // Each registered command runs only if it accepts the extraction folder as its
            // parameter, in add-in tree order.
            foreach (var command in AddInTree.BuildItems<ICommand>("/NcConfig/Workbench/Recovery/BeforeAction", "",
                false))
            {
                if (command.CanExecute(recoveryTempDir))
                    command.Execute(recoveryTempDir);
            }
        }

        private void AfterRecovery()
        {
            // Same pattern as BeforeRecovery, applied after all copying is done.
            foreach (var command in AddInTree.BuildItems<ICommand>("/NcConfig/Workbench/Recovery/AfterAction", "",
                false))
            {
                if (command.CanExecute(recoveryTempDir))
                    command.Execute(recoveryTempDir);
            }
        }

        /// <summary>
        /// Takes the first top-level SetupName element of App.cfg in the base directory. A missing
        /// file throws, while a file without SetupName still returns true and leaves
        /// currentSoftwareName unchanged.
        /// </summary>
        private bool GetCurrentSetupName()
        {
            var setupConfigPath = Path.GetFullPath(Path.Combine(ConfigManager.BaseDirectory, "App.cfg"));
            if (!File.Exists(setupConfigPath))
                throw new Exception(string.Format(ResourceService.GetString("NcConfig.DataBR.FileNotExist"), setupConfigPath));

            var setupConfig = XElement.Load(setupConfigPath);
            foreach (var element in setupConfig.Elements())
            {
                if (element.Name == "SetupName")
                {
                    currentSoftwareName = element.Value.ToString();
                    return true;
                }
            }

            return true;
        }

        /// <summary>
        /// Follows Bootstrapper.cfg's DefaultConfigDir to that directory's Config.cfg and takes its
        /// first top-level Name. Returns false only when Bootstrapper.cfg itself is malformed XML.
        /// A malformed Config.cfg shows a message and the loop continues, and missing files throw
        /// an exception that this method does not catch.
        /// </summary>
        private bool GetCurrentConfigName()
        {
            var isComplete = true;
            var basePath = Path.GetFullPath(Path.Combine(ConfigManager.BaseDirectory, "Bootstrapper.cfg"));

            try
            {
                if (!File.Exists(basePath))
                    throw new Exception(string.Format(ResourceService.GetString("NcConfig.DataBR.FileNotExist"), basePath));

                var bootstrapper = XElement.Load(basePath);

                foreach (var element in bootstrapper.Elements())
                {
                    if (element.Name == "DefaultConfigDir")
                    {
                        // DefaultConfigDir is combined with the base directory, so a relative
                        // value resolves under it; Path.Combine drops the base if the value is
                        // rooted.
                        var configPath =
                            Path.GetFullPath(Path.Combine(ConfigManager.BaseDirectory, element.Value, "Config.cfg"));

                        if (!File.Exists(configPath))
                            throw new Exception(string.Format(ResourceService.GetString("NcConfig.DataBR.FileNotExist"),
                                configPath));

                        try
                        {
                            var configurationFile = XElement.Load(configPath);

                            foreach (var config in configurationFile.Elements())
                            {
                                if (config.Name == "Name")
                                {
                                    currentConfigName = config.Value.ToString();
                                    return true;
                                }
                            }
                        }
                        catch (XmlException xmlException)
                        {
                            MessageBox.Show(
                                string.Format(ResourceService.GetString("NcConfig.DataBR.LoadConfigFileError"),
                                    configPath, xmlException.Message), ConfigManager.ProcessName,
                                MessageBoxButton.OK);
                        }
                    }
                }
            }
            catch (XmlException xmlException)
            {
                MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.DataBR.LoadConfigFileError"),
                    basePath, xmlException.Message), ConfigManager.ProcessName, MessageBoxButton.OK);
                isComplete = false;
            }
            return isComplete;
        }

        /// <summary>
        /// Formats the first interface that has a non-empty physical address as colon-separated
        /// pairs, and returns empty if there is none or any error occurs.
        /// </summary>
        private string GetMacAddress()
        {
            var macAddress = "";
            try
            {
                foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    var address = nic.GetPhysicalAddress().ToString();
                    if (!string.IsNullOrEmpty(address))
                    {
                        macAddress = address;
                        // Each insert at 3*i-1 allows for colons already added; from the
                        // 12-character form, 001A2B3C4D5E becomes 00:1A:2B:3C:4D:5E after inserts
                        // at indexes 2, 5, 8, 11 and 14.
                        for (var i = 1; i < 6; i++)
                            macAddress = macAddress.Insert(3 * i - 1, ":");
                        break;
                    }
                }
            }
            catch
            {
            }

            return macAddress;
        }

        /// <summary>
        /// Any failure, including one thrown by ReadPackageInfo, is reported as an invalid package
        /// and returns false, which makes the FilePath setter clear the path.
        /// </summary>
        private bool ExtractPackage()
        {
            // The temp folder is named after the package: backup.userpkg extracts to
            // <temp>\Bravevia\DataRecovery\backup.
            recoveryTempDir = Path.Combine(Path.GetTempPath(), "Bravevia", "DataRecovery",
                Path.GetFileNameWithoutExtension(FilePath));
            recoveryDataDir = Path.Combine(recoveryTempDir, "Config", "ActiveConfig");

            try
            {
                // Leftovers from an earlier extraction with the same name are removed first,
                // because ExtractToDirectory does not overwrite existing files. Attributes are
                // reset to Normal so read-only files do not block Directory.Delete.
                if (Directory.Exists(recoveryTempDir))
                {
                    Directory.GetFiles(recoveryTempDir, "*", SearchOption.AllDirectories).ToList().ForEach(filePath =>
                    {
                        File.SetAttributes(filePath, FileAttributes.Normal);
                    });

                    Directory.Delete(recoveryTempDir, true);
                }

                System.IO.Compression.ZipFile.ExtractToDirectory(FilePath, recoveryTempDir);
                //如果不存在Config\ActiveConfig路径，则采取旧式数据包规则
                if (!Directory.Exists(recoveryDataDir))
                {
                    recoveryDataDir = Path.Combine(recoveryTempDir, "data");
                }
                // Runs after recoveryDataDir is settled, since the metadata and tree are read from
                // the extracted files.
                ReadPackageInfo();

                return true;
            }
            catch
            {
                MessageBox.Show(ResourceService.GetString("NcConfig.DataBR.InvalidPackage"), ConfigManager.ProcessName,
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the selection tree. It creates a fixed root holding user data (Pmts, IOMap.cfg,
        /// BitPort.cfg) and machine data, adds nodes from a UserDatas definition chosen by
        /// ConfigStrategy, and copies the package metadata into the bound properties.
        /// </summary>
        private void ReadPackageInfo()
        {
            ItemsSource.Clear();

            // Config.cfg of the installation's default configuration, the UserDatas source under
            // strategy 1.
            var dataSourceConfigPath = Path.Combine(Phoenix.Instance.DefaultConfigDir, "Config.cfg");
            var dataPackConfig = Path.Combine(recoveryTempDir, "Config.cfg");
            // A missing package Config.cfg is reported here; the XElement.Load below then throws,
            // and ExtractPackage turns that into a failed extraction.
            if (!File.Exists(dataPackConfig))
            {
                MessageBox.Show(ResourceService.GetString("NcConfig.DataBR.InvalidPackage"), ConfigManager.ProcessName,
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // The root is unchecked but is a Category, so RecoveryData still descends into it;
            // children are linked here only by passing the parent to their constructor.
            RecoveryDataEntity = new RecoveryDataEntity(null)
            {
                Descriptor = ResourceService.GetString("NcConfig.DataBR.AllSetting"),
                IsCheck = false,
                IsExpanded = true,
                DataType = DataType.Category
            };
            userDataEntity = new RecoveryDataEntity(RecoveryDataEntity)
            {
                Descriptor = ResourceService.GetString("NcConfig.DataBR.UserData"),
                IsCheck = true,
                DataType = DataType.Category
            };
            var pmtsEntity = new RecoveryDataEntity(userDataEntity)
            {
                Descriptor = ResourceService.GetString("NcConfig.DataBR.UserParameter"),
                IsCheck = true,
                DataType = DataType.FDir,
                DataPath = "Pmts"
            };
            var ioMapEntity = new RecoveryDataEntity(userDataEntity)
            {
                Descriptor = ResourceService.GetString("NcConfig.DataBR.PortMappingInformation"),
                IsCheck = true,
                DataType = DataType.File,
                DataPath = "IOMap.cfg"
            };
            var bitPortEntity = new RecoveryDataEntity(userDataEntity)
            {
                Descriptor = ResourceService.GetString("NcConfig.DataBR.PortConfigInformation"),
                IsCheck = true,
                DataType = DataType.File,
                DataPath = "BitPort.cfg"
            };
            // Machine data starts unchecked, so it is copied only if the user checks it and then
            // confirms in Run.
            machineDataEntity = new RecoveryDataEntity(RecoveryDataEntity)
            {
                Descriptor = ResourceService.GetString("NcConfig.DataBR.MachineData"),
                IsCheck = false,
                DataType = DataType.FDir,
                DataPath = "Machine"
            };

            var dataPackXElement = XElement.Load(dataPackConfig);
            var userDataList = new List<XElement>();
            // Only top-level elements are read; a later duplicate overwrites an earlier value, and
            // every UserDatas element is kept for the non-default strategy.
            foreach (var element in dataPackXElement.Elements())
            {
                switch (element.Name.LocalName)
                {
                    case "SetupName":
                        SoftwareName = element.Value.ToString();
                        break;
                    case "SetupVersion":
                        SoftwareVersion = element.Value.ToString();
                        break;
                    case "CreateDate":
                        CreateTime = element.Value.ToString();
                        break;
                    case "ConfigName":
                        ConfigName = element.Value.ToString();
                        break;
                    case "ConfigDir":
                        ConfigDirectory = element.Value.ToString();
                        break;
                    case "Mac":
                        MacAddress = element.Value.ToString();
                        break;
                    case "UserDatas":
                        userDataList.Add(element);
                        break;
                    default:
                        break;
                }
            }

            // Strategy 1 takes the item list from the installation's Config.cfg and adds nothing
            // if that file is absent; any other value, including null, uses the package's own
            // UserDatas.
            switch (ConfigStrategy)
            {
                case 1:
                    if (File.Exists(dataSourceConfigPath))
                    {
                        var dataSourceXElement = XElement.Load(dataSourceConfigPath);
                        foreach (var element in dataSourceXElement.Elements().Where(item =>
                            item.Name == "UserDatas"))
                        {
                            ParseUserDatas(element, RecoveryDataEntity);
                        }
                    }

                    break;

                default:
                    foreach (var element in userDataList)
                    {
                        ParseUserDatas(element, RecoveryDataEntity);
                    }

                    break;
            }

            // ItemsSource raises its own change on Add; the root is added last so the view
            // receives the finished tree.
            RaisePropertyChanged(() => RecoveryDataEntity);
            RaisePropertyChanged(() => ItemsSource);
            ItemsSource.Add(RecoveryDataEntity);
        }

        /// <summary>
        /// Null arguments throw, and an element not named UserDatas is ignored; otherwise each
        /// child is parsed under root.
        /// </summary>
        private void ParseUserDatas(XElement element, RecoveryDataEntity root)
        {
            if (element == null)
                throw new ArgumentNullException("element");

            if (root == null)
                throw new ArgumentNullException("root");

            if (!element.Name.LocalName.Equals("UserDatas"))
                return;

            foreach (var item in element.Elements())
            {
                ParseEntity(item, root);
            }
        }

        /// <summary>
        /// Category nodes require a Descriptor attribute and recurse into their children. File and
        /// FDir nodes use the element text as DataPath and, without a Descriptor, as their label.
        /// IsChecked defaults to false and goes through bool.Parse, so a value such as "yes"
        /// throws. Other element names are skipped.
        /// </summary>
        private void ParseEntity(XElement node, RecoveryDataEntity parent)
        {
            switch (node.Name.LocalName)
            {
                case "Category":
                    if (node.Attribute("Descriptor") == null)
                        throw new Exception(ResourceService.GetString("NcConfig.DataBR.NoDescriptor"));

                    var categoryEntity = new RecoveryDataEntity(parent)
                    {
                        Descriptor = node.Attribute("Descriptor").Value.ToString(),
                        DataType = DataType.Category,
                        IsCheck = node.Attribute("IsChecked") != null && bool.Parse(node.Attribute("IsChecked").Value)
                    };
                    foreach (var item in node.Elements())
                    {
                        ParseEntity(item, categoryEntity);
                    }

                    break;
                case "File":
                    // The new entity is not used further here; constructing it with parent is the
                    // only link made to the tree.
                    var fileEntity = new RecoveryDataEntity(parent)
                    {
                        Descriptor = node.Attribute("Descriptor") == null
                            ? node.Value.ToString()
                            : node.Attribute("Descriptor").Value,
                        DataType = DataType.File,
                        DataPath = node.Value.ToString(),
                        IsCheck = node.Attribute("IsChecked") != null && bool.Parse(node.Attribute("IsChecked").Value)
                    };

                    break;
                case "FDir":
                    var fdirEntity = new RecoveryDataEntity(parent)
                    {
                        Descriptor = node.Attribute("Descriptor") == null
                            ? node.Value.ToString()
                            : node.Attribute("Descriptor").Value,
                        DataType = DataType.FDir,
                        DataPath = node.Value.ToString(),
                        IsCheck = node.Attribute("IsChecked") != null && bool.Parse(node.Attribute("IsChecked").Value)
                    };

                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Walks the tree depth-first from the given node. Unchecked File and FDir nodes are
        /// skipped, but categories are always entered, so a checked leaf under an unchecked
        /// category is still restored. The user-data and machine-data nodes are skipped when the
        /// user declined them in Run.
        /// </summary>
        private void RecoveryData(RecoveryDataEntity dataEntity)
        {
            if (!dataEntity.IsCheck && dataEntity.DataType != DataType.Category)
                return;

            if (dataEntity.Equals(userDataEntity) && !isRecoveryUserData)
                return;

            if (dataEntity.Equals(machineDataEntity) && !isRecoveryMachine)
                return;

            switch (dataEntity.DataType)
            {
                case DataType.Category:
                    // ToList takes a snapshot of the children before recursing.
                    foreach (var item in dataEntity.Items.ToList())
                    {
                        RecoveryData(item);
                    }

                    break;
                case DataType.FDir:
                    // An FDir node copies every file under its package folder recursively,
                    // mirroring relative paths into the target directory.
                    var dataDir = Path.Combine(ConfigDirectory, dataEntity.DataPath);
                    var packDir = Path.Combine(recoveryDataDir, dataEntity.DataPath);
                    if (!Directory.Exists(packDir)) return;

                    var packFiles = Directory.GetFiles(packDir, "*", SearchOption.AllDirectories);
                    foreach (var filePath in packFiles)
                    {
                        // Plain string replacement maps <pkg>\Pmts\a\b.cfg to
                        // <ConfigDirectory>\Pmts\a\b.cfg.
                        var targetPath = filePath.Replace(packDir, dataDir);
                        // Files whose source or target resolves outside its base directory, for
                        // instance through .. segments, are skipped.
                        if (!IsWithinDirectory(recoveryDataDir, filePath) || !IsWithinDirectory(ConfigDirectory, targetPath))
                            continue;

                        if (CopyFile(filePath, targetPath))
                            IsRecovery = true;
                    }

                    break;
                case DataType.File:
                    var sourceFile = Path.Combine(recoveryDataDir, dataEntity.DataPath);
                    var targetFile = Path.Combine(ConfigDirectory, dataEntity.DataPath);
                    // A File node whose source or target leaves its base directory is skipped
                    // without copying.
                    if (!IsWithinDirectory(recoveryDataDir, sourceFile) || !IsWithinDirectory(ConfigDirectory, targetFile))
                        break;

                    if (CopyFile(sourceFile, targetFile))
                        IsRecovery = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Compares fully resolved paths case-insensitively against the base plus one trailing
        /// separator. Base C:\Cfg accepts C:\Cfg\a.txt but rejects C:\CfgOld\a.txt and C:\Cfg
        /// itself. An empty base stands for the current directory.
        /// </summary>
        private static bool IsWithinDirectory(string baseDir, string path)
        {
            var root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir)
                           .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                       + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns false when the source is missing. Otherwise it ensures the target's parent
        /// directory exists, hands an open source stream to AtomicFileService.AtomicWriteEx and
        /// returns true unless that throws.
        /// </summary>
        private bool CopyFile(string sourcePath, string targetPath)
        {
            if (!File.Exists(sourcePath)) return false;

            var directory = Directory.GetParent(targetPath).FullName;
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            using (var fs = File.Open(sourcePath, FileMode.Open, FileAccess.ReadWrite))
            {
                AtomicFileService.AtomicWriteEx(targetPath, fs);
            }

            return true;
        }
    }
}
