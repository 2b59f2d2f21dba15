/*
 * Builds one self-extracting installer executable from a project folder. Start reads the sibling
 * config folders, builds the copy filters and checks the settings, then calls Compress.
 * CreatePackupTempDir empties a temp work folder and a sibling Release folder. CopyNeedFiles fills
 * Release with the filtered project copy, merges OEM and active configuration into it, builds
 * Assets, drops pdb files and patches Bootstrapper.cfg, then zips Release into the work folder.
 * CreateCompress copies the setup, boot and handle tools beside that zip, and CreateExe joins them
 * with marker byte blocks into one exe under BackBagsPath. The static ProgressValue is shared by
 * every step and moves toward fixed checkpoint values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Xml.Linq;
using System.Xml;
using System.Resources;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Zip;
using Packup.Library;
using Log = Packup.Library.Log;
using PackUp.Properties;
using PackUp;
using System.Windows.Forms;

namespace PackUp
{
    /// <summary>
    /// Holds the state of one packing run. tempPath is empty until CreatePackupTempDir sets it, and
    /// every later step builds its paths from it, so those steps must run after that method. The
    /// filter lists on DefaultConfig are built by AnalysisConfigFileFilter, so ReadConfigInfo must
    /// run before any CopyDirectory call.
    /// </summary>
    class BuildBag
    {
        //安装程序资源文件，用于将配置文件中的各种参数传递给安装程序
        const string RESOURCE_FILE = "Image.resources";
        /// <summary>
        /// Static, so every instance shares it; SetDefaultCodePage takes it around the write to the
        /// process-wide ZipStrings.CodePage.
        /// </summary>
        private static readonly object lockObj = new object();

        //我们需要显示的一些图片、图标等
        const string MELRORIX_ICO = "melrorix.ico";
        /// <summary>
        /// CopyIconFileDir strips the extension from these names to make the resource keys, so this
        /// one is stored under the key ExteriorImage.
        /// </summary>
        const string EXTERIOR_IMAGE = "ExteriorImage.bmp";
        const string SELECT_CONFIG = "SelectConfig.png";
        /// <summary>
        /// Matches a four-digit year starting 19 or 20, then month, day, hour, minute and second,
        /// all joined by hyphens and bounded by word boundaries. The constructor exposes it to
        /// filter strings as the ${DATEREGEX} tag.
        /// </summary>
        const string REGEXSTR = @"\b(19|20)[0-9]{2}[-](0[1-9]|1[012])-(0[1-9]|[12][0-9]|3[01])-(2[0-3]|[0-1][0-9])-[0-5][0-9]-[0-5][0-9]\b";
        /// <summary>
        /// The XML file read in each config folder. Its Name and MachineModel child elements are
        /// read or synchronised by the methods below.
        /// </summary>
        internal const string CONFIG_CFG = "Config.cfg";

        /// <summary>
        /// Set by CreatePackupTempDir to the system temp path combined with tempDir. Its parent
        /// folder also holds the Release folder, and FinishDelete removes that parent.
        /// </summary>
        private string tempPath;
        /// <summary>
        /// Passed in once by the constructor. Project and DefaultConfig read through it on every
        /// access, so they follow whatever CurrentProject and DefaultProject hold at that moment.
        /// </summary>
        PackConfig config;
        /// <summary>
        /// A relative path. Path.Combine with Path.GetTempPath makes it absolute, and its last
        /// segment becomes the work folder.
        /// </summary>
        private readonly string tempDir = @"Bravevia\PackUp\MelroRix";
        /// <summary>
        /// The subfolder under the application base directory that CreateCompress copies
        /// setupToolName, bootFileName and handleToolName from.
        /// </summary>
        private readonly string toolsDir = "PackUp";
        private readonly string releaseName = "Release";
        private readonly string setupToolName = "Setup.exe";
        private readonly string bootFileName = "Bootstrapper.exe";
        private readonly string handleToolName = "handle.exe";
        /// <summary>
        /// Written into tempPath by CopyNeedFiles, checked by CheckFile and embedded last in the
        /// built exe by CreateExe.
        /// </summary>
        private readonly string releaseZipFileName = "Release.zip";
        /// <summary>
        /// Replaced in CopyNeedFiles by the recursive file count of Project.Path. With 1100 files,
        /// CopyFileScale is 55/1100 = 0.05 and ZipFileScale is 23/1100, about 0.021 per file.
        /// </summary>
        double totalFilesCount = 1000;        //复制文件的总数量，用来计算进度条刷新的步长

        #region 进度条相关
        /// <summary>
        /// 开始
        /// </summary>
        internal const int PROGRESS_BEGIN = 0;
        /// <summary>
        /// 读取配置文件
        /// </summary>
        const int PROGRESS_READCONFIG = 5;
        /// <summary>
        /// 监测数据
        /// </summary>
        const int PROGRESS_CHECKENV = 10;

        /// <summary>
        /// 删除只读文件
        /// </summary>
        const int PROGRESS_DELETE_READONLYFILES = 15;
        /// <summary>
        /// 删除无关文件
        /// </summary>
        const int PROGRESS_DELETE_NONEEDFILES = 20;
        /// <summary>
        /// 复制文件
        /// </summary>
        const int PROGRESS_COPYFILES = 75;
        /// <summary>
        /// 创建运行环境压缩包
        /// </summary>
        const int PROGRESS_BUILDENVBAG = 85;
        /// <summary>
        /// 创建安装包压缩包
        /// </summary>
        const int PROGRESS_BUILDZIPBAG = 98;
        /// <summary>
        /// 打包执行完成前一刻
        /// </summary>
        public const int PROGRESS_BEFORECOMPLETE = 99;
        /// <summary>
        /// 完成
        /// </summary>
        public const int PROGRESS_COMPLETED = 100;
        /// <summary>
        /// 当前的进度值
        /// </summary>
        internal static double ProgressValue { get; set; } = 0;
        /// <summary>
        /// 复制单个文件时的步长
        /// </summary>
        private double CopyFileScale { get { return 55 / totalFilesCount; } }
        /// <summary>
        /// 压缩单个文件时的步长
        /// </summary>
        private double ZipFileScale { get { return 23 / totalFilesCount; } }
        #endregion

        /// <summary>
        /// Both properties dereference config on every call, so they return whichever project
        /// objects config holds at the time of use.
        /// </summary>
        private Project Project { get { return config.CurrentProject; } }
        private Project DefaultConfig { get { return config.DefaultProject; } }

        /// <summary>
        /// 一些预定义数据，用于StringParser工具转义带有`${}`的字符串。
        /// </summary>
        /// <param name="packConfig"></param>
        internal BuildBag(PackConfig packConfig)
        {
            // The tag providers below are lambdas, so each one reads Project.Bootstrapper only
            // when StringParser.Parse expands its tag. Path.GetFullPath then resolves a relative
            // folder against the current working directory at that moment.
            config = packConfig;
            // Lets a filter string such as ${DATEREGEX} expand to REGEXSTR when
            // AnalysisConfigFileFilter parses it.
            StringParser.RegisterStringTagProvider("DATEREGEX", () => { return REGEXSTR; });
            StringParser.RegisterStringTagProvider("DefaultConfigDir", () => { return Path.GetFullPath(Project.Bootstrapper.DefaultConfigDir); });
            StringParser.RegisterStringTagProvider("OEMConfigDir", () => { return Path.GetFullPath(Project.Bootstrapper.OEMConfigDir); });
            StringParser.RegisterStringTagProvider("ActiveConfigDir", () => { return Path.GetFullPath(Project.Bootstrapper.ActiveConfigDir); });
            StringParser.RegisterStringTagProvider("TocsDir", () => { return Path.GetFullPath(Project.Bootstrapper.TocsDir); });
            StringParser.RegisterStringTagProvider("UIDir", () => { return Path.GetFullPath(Project.Bootstrapper.UIDir); });
        }

        /// <summary>
        /// Returns true or throws; an error message box can also end the process. The order
        /// matters: ReadConfigInfo fills ConfigList and the filter lists that the checks and
        /// Compress rely on.
        /// </summary>
        internal bool Start()
        {
            // Adds to ConfigList without clearing it first, so the count checked below includes
            // anything the list already held.
            ReadConfigInfo();

            // With more than one config folder, the Config.cfg files under Assets\OEMConfigs and
            // the one in OEMConfigDir must all name the same machine model. Models are lowercased
            // before Distinct, so models A and a count as one.
            if (config.ConfigList.Count > 1)
            {
                string temp_AssetsDir = Path.Combine(Project.Bootstrapper.AssetsDir, "OEMConfigs");
                if (Directory.Exists(temp_AssetsDir))
                {
                    List<string> list = Directory.GetFiles(temp_AssetsDir, CONFIG_CFG, SearchOption.AllDirectories).ToList();
                    //Config.cfg里的相对的丢这里来，拼起来。
                    string temp = Path.Combine(Project.Bootstrapper.OEMConfigDir, CONFIG_CFG);
                    if (File.Exists(temp))
                    {
                        list.Add(temp);
                    }

                    // A single Config.cfg cannot conflict with anything, so the model comparison
                    // is skipped.
                    if (list.Count > 1)
                    {
                        //求文件夹名称中含型号且唯一
                        if (list.ConvertAll((s) => PathLib.GetOemConfigMachineModel(Path.GetDirectoryName(s)).ToLower()).Distinct().ToList().Count > 1)
                        {
                            MessageBox.Show(Resources.Err_MultiConfigAndAssets);
                            // Ends the whole process with exit code 0 after the message, instead
                            // of throwing to the caller.
                            Environment.Exit(0);
                        }
                    }
                }
            }

            // ProgressValue is static and is set to fixed checkpoints here. The file loops later
            // raise it in small steps up to their own caps.
            ProgressValue = PROGRESS_READCONFIG;

            // These checks run after ReadConfigInfo, which already enumerated Project.Path, so a
            // missing folder fails in that call before reaching this message.
            if (!Directory.Exists(Project.Path)) throw new Exception(string.Format(Resources.Ex_SoftDirNotExist, Project.Path));
            if (string.IsNullOrWhiteSpace(Project.PackUpName)) throw new Exception(Resources.Ex_PackupNameEmpty);
            // A machine model is required only when machine checking and custom packing are both
            // switched on.
            if (Project.IsCheckMachine && Project.IsCustomPackUp && string.IsNullOrEmpty(Project.MachineModel))
                throw new Exception(Resources.Msg_MachineModelEmpty);

            // Raising the value to this checkpoint means the later per-file loops capped at 15 and
            // 20 start from 10.
            ProgressValue = PROGRESS_CHECKENV;
            PackUpNotify.WriteNotifyProgress(Resources.Info_Packing, ProgressValue);
            if (!Compress())
                throw new Exception("制作压缩包时失败！可能是软件名称不正确请检查！");
            return true;
        }

        /// <summary>
        /// Looks at the top-level folders of Project.Path whose names begin with the last segment
        /// of DefaultConfigDir. If that segment is Cfg, folders Cfg and Cfg_B both match. Each
        /// match that holds a Config.cfg becomes a ConfigEntity.
        /// </summary>
        private void ReadConfigInfo()
        {
            //查找所有有积极向上的配置文件
            string defaultConfig = new DirectoryInfo(Project.Bootstrapper.DefaultConfigDir).Name;//取得目录的名称，而不是完整路径
            // The name is used as a wildcard prefix, so any folder starting with it matches,
            // including the default folder itself.
            var dirs = Directory.GetDirectories(Project.Path, defaultConfig + "*", SearchOption.TopDirectoryOnly);

            foreach (var dir in dirs)
            {
                //设置默认配置
                string configFile = Path.GetFullPath(Path.Combine(dir, CONFIG_CFG));
                if (File.Exists(configFile))
                {
                    // Element finds only a direct child of the root. A missing or blank Name falls
                    // back to the folder name.
                    var name = XElement.Load(configFile).Element("Name");
                    config.ConfigList.Add(new ConfigEntity
                    {
                        // 配置文件中的目录
                        DirectoryName = new DirectoryInfo(dir).Name,
                        //包含配置文件中的Name信息
                        DisplayName = string.IsNullOrWhiteSpace(name?.Value) ? Path.GetFileName(dir) : name.Value
                    });
                }
            }
            // Runs even when no config folder was found, so the filter lists always exist before
            // copying starts.
            AnalysisConfigFileFilter();
        }
        /// <summary>
        /// 分析配置文件的过滤条件
        /// </summary>
        private void AnalysisConfigFileFilter()
        {
            // The lists are recreated on every call, so filters from an earlier run cannot carry
            // over. The project's filters are merged into DefaultConfig's lists, and only those
            // lists are read by CopyDirectory and CopyFiles.
            DefaultConfig.FileFormatFilters = new List<string>();
            DefaultConfig.DirFormatFilters = new List<string>();

            // Entries are separated by semicolons and blank entries are dropped. A null filter
            // string gives a null array, which the checks below skip. For example, A;;B gives A
            // and B.
            var configFilefilter = DefaultConfig.FileFilter?.Split(';').Where(o => !string.IsNullOrWhiteSpace(o)).ToArray();
            var configDirfilter = DefaultConfig.DirFilter?.Split(';').Where(o => !string.IsNullOrWhiteSpace(o)).ToArray();

            var projectFilefilter = Project.FileFilter?.Split(';').Where(o => !string.IsNullOrWhiteSpace(o)).ToArray();
            var projectDirfilter = Project.DirFilter?.Split(';').Where(o => !string.IsNullOrWhiteSpace(o)).ToArray();

            // Each entry has its ${} tags expanded before the exact-string duplicate check.
            // Default A;B followed by project B;C gives the list A, B, C.
            if (configFilefilter != null && configFilefilter.Length > 0)
            {
                foreach (var temp in configFilefilter)
                {
                    // Parse runs the registered providers, so a tag like ${UIDir} becomes a full
                    // path at this point.
                    string temp2 = StringParser.Parse(temp);
                    if (!DefaultConfig.FileFormatFilters.Contains(temp2))
                        DefaultConfig.FileFormatFilters.Add(temp2);
                }
            }

            if (configDirfilter != null && configDirfilter.Length > 0)
            {
                foreach (var temp in configDirfilter)
                {
                    string temp2 = StringParser.Parse(temp);
                    if (!DefaultConfig.DirFormatFilters.Contains(temp2))
                        DefaultConfig.DirFormatFilters.Add(temp2);
                }
            }

            // Project entries are appended after the default ones, into DefaultConfig's lists and
            // not the project's own.
            if (projectFilefilter != null && projectFilefilter.Length > 0)
            {
                foreach (var temp in projectFilefilter)
                {
                    string temp2 = StringParser.Parse(temp);
                    if (!DefaultConfig.FileFormatFilters.Contains(temp2))
                        DefaultConfig.FileFormatFilters.Add(temp2);
                }
            }

            if (projectDirfilter != null && projectDirfilter.Length > 0)
            {
                foreach (var temp in projectDirfilter)
                {
                    string temp2 = StringParser.Parse(temp);
                    if (!DefaultConfig.DirFormatFilters.Contains(temp2))
                        DefaultConfig.DirFormatFilters.Add(temp2);
                }
            }
        }

        /// <summary>
        /// Rebuilds config.MachineList from tempAssetsDir\OEMConfigs. It takes each top-level
        /// folder whose name starts with the last segment of OEMConfigDir and that holds a
        /// Config.cfg. The list is left untouched when OEMConfigs does not exist.
        /// </summary>
        private void ReadMachineInfo(string tempAssetsDir)
        {
            string oemConfigName = new DirectoryInfo(Project.Bootstrapper.OEMConfigDir).Name;

            // Keyed by machine model, so two folders with the same model produce one entry.
            Dictionary<string, MachineEntity> dicMachines = new Dictionary<string, MachineEntity>();

            //在online_release_20160428中不符合上下行同名的逻辑，故改为根据机种型号分类，不会影响后续逻辑。
            //为了保持OEMConfigs中以配置为根的原格式，姑且保留较旧的逻辑（20160622）

            //读取assets下的配置文件名称
            string temp_AssetsDir = Path.Combine(tempAssetsDir, "OEMConfigs");

            // When this folder is missing, MachineList keeps its previous contents.
            if (Directory.Exists(temp_AssetsDir))
            {
                //查找所有有积极向上的配置文件
                var dirs = Directory.GetDirectories(temp_AssetsDir, oemConfigName + "*", SearchOption.TopDirectoryOnly);

                foreach (var dir in dirs)
                {
                    string configFile = Path.GetFullPath(Path.Combine(dir, CONFIG_CFG));
                    if (File.Exists(configFile))
                    {
                        var name = XElement.Load(configFile).Element("Name");

                        MachineEntity machineEntity = new MachineEntity
                        {
                            DirectoryName = Path.Combine("Assets", "OEMConfigs", new DirectoryInfo(dir).Name),
                            MachineNameConfigBase = string.IsNullOrWhiteSpace(name?.Value) ? Path.GetFileName(dir) : name.Value,
                            //获取配置文件中的机种信息.从其Config.cfg文件中读取MachineModel
                            MachineModel = PathLib.GetOemConfigMachineModel(dir),
                        };

                        // A blank model falls back to the entity's EnName as the key.
                        string key = machineEntity.MachineModel;
                        if (string.IsNullOrWhiteSpace(key))
                        {
                            key = machineEntity.EnName;
                        }

                        // A later folder with the same key replaces the earlier one, so the
                        // enumeration order of GetDirectories decides which folder wins.
                        if (dicMachines.ContainsKey(key))
                            dicMachines[key] = machineEntity;
                        else
                            dicMachines.Add(key, machineEntity);
                    }
                }
                // Clear followed by AddRange replaces the list instead of appending, so repeated
                // calls do not duplicate machines.
                config.MachineList.Clear();
                config.MachineList.AddRange(dicMachines.Values.ToList());
            }
        }

        /// <summary>
        /// 创建刻录文件和运行环境文件
        /// </summary>
        /// <returns></returns>
        internal bool Compress()
        {
            // Checks the folder again because Compress is internal and can be called without
            // Start. The && stops CreateCompress from running if CreatePackupTempDir returns
            // false.
            if (!Directory.Exists(Project.Path)) throw new Exception(string.Format(Resources.Ex_SoftDirNotExist, Project.Path));
            return CreatePackupTempDir() && CreateCompress();
        }

        /// <summary>
        /// 创建打包压缩包文件夹，对文件进行拷贝等预处理
        /// </summary>
        /// <returns></returns>
        private bool CreatePackupTempDir()
        {
            // The Release folder sits beside the work folder. If tempPath is X\Y\Z, the release
            // path is X\Y\Release.
            tempPath = Path.Combine(Path.GetTempPath(), tempDir);

            // Both folders are cleared so that files from an earlier run cannot end up in the new
            // zip.
            string temp_ReleasePath = Path.Combine(Directory.GetParent(tempPath).FullName, releaseName);
            if (Directory.Exists(tempPath))
            {
                // Attributes are reset first because a recursive Directory.Delete fails on
                // read-only files. This also moves progress toward the value 15.
                DeleteReadOnlyFile(tempPath);
                Directory.Delete(tempPath, true);
            }

            //清理残留
            if (Directory.Exists(temp_ReleasePath))
            {
                DeleteReadOnlyFile(temp_ReleasePath);
                Directory.Delete(temp_ReleasePath, true);
            }

            // Creates any missing parent folders. It runs before CopyNeedFiles, which writes the
            // zip into this folder.
            Directory.CreateDirectory(tempPath);

            // Any failure inside CopyNeedFiles throws, so this method only ever returns true.
            CopyNeedFiles();

            return true;
        }

        /// <summary>
        /// 复制软件所需文件到指定目录
        /// </summary>
        private void CopyNeedFiles()
        {
            //首先计算当前软件目录的大小
            string temp_ReleasePath = Path.Combine(Directory.GetParent(tempPath).FullName, releaseName);

            // Every file is counted, including those the filters will skip later. The size check
            // and totalFilesCount are therefore upper bounds.
            var directoryInfo = new DirectoryInfo(Project.Path);
            FileInfo[] files = directoryInfo.GetFiles("*", SearchOption.AllDirectories);
            //计算需打包文件的大小
            long totalSize = files.Sum(o => o.Length);
            //获得打包磁盘的剩余空间
            string tempDisk = Path.GetPathRoot(temp_ReleasePath);

            // Compares the project's total bytes with the free space of the drive whose Name
            // equals the Release path's root, such as C:\.
            long freeSize = DriveInfo.GetDrives().FirstOrDefault(d => d.Name.Equals(tempDisk, StringComparison.OrdinalIgnoreCase)).TotalFreeSpace;
            if (totalSize > freeSize)
            {
                throw new Exception(string.Format("磁盘 {0} 可用空间不足！", tempDisk));
            }

            // An empty project folder keeps the default count of 1000. Otherwise the count becomes
            // the file count, which sets the copy and zip step sizes.
            if (files == null || files.Length == 0 || !double.TryParse(files.Length.ToString(), out totalFilesCount))
            {
                totalFilesCount = 1000;
            }

            // 将软件主体拷贝至临时文件夹中
            CopyDirectory(Project.Path, temp_ReleasePath);

            // In publish mode the OEM and active configuration merge and the Assets rebuild are
            // skipped, so Release holds only the filtered project copy.
            if (!Program.IsPublish)
            {
                TransFormParam(temp_ReleasePath);
                BuildAssets();
            }

            // Runs after the merges and before zipping, so no .pdb file reaches the zip, whatever
            // copy step produced it.
            DeleteNoNeedFiles(temp_ReleasePath);
            // Patched before zipping so the archive carries the rewritten OEMConfigDir and
            // ActiveConfigDir values.
            DealBootstrapperConfig(temp_ReleasePath);

            try
            {
                // Progress here continues from wherever the copy and delete loops left it.
                PackUpNotify.WriteNotifyProgress(Resources.Info_ZipFile, ProgressValue);
                string zipFilePath = Path.Combine(tempPath, releaseZipFileName);

                // ProcessFile fires once for each file added. Progress rises by ZipFileScale per
                // file and stops rising at 98.
                FastZipEvents events = new FastZipEvents();
                //处理文件时的事件
                events.ProcessFile += (sender, e) =>
                {
                    //只压缩文件，这样处理是为了防止当具有空目录时发生异常。
                    string fileName = Path.GetFileName(e.Name);
                    // The check happens before the increment, so the value can pass 98 by up to
                    // one step.
                    if (ProgressValue < PROGRESS_BUILDZIPBAG)
                        ProgressValue += ZipFileScale;
                    PackUpNotify.WriteNotifyProgress(Resources.Info_ZipFile + fileName, ProgressValue);
                };

                // Must run before FastZip writes any entry, so that entry names are encoded with
                // the code page it sets.
                SetDefaultCodePage();
                FastZip fastZip = new FastZip(events);
                //压缩时进入子目录
                fastZip.CreateZip(zipFilePath, temp_ReleasePath, true, "");
                // Release\Bin\PackUp is preferred; otherwise the deeper Bin\Tools\PackUp\PackUp
                // path is tried. The zip is already written at this point, so these resources are
                // not inside it.
                string tmp = Path.Combine(temp_ReleasePath, "Bin", "PackUp");
                string toolPath = Directory.Exists(tmp) ? tmp : Path.Combine(temp_ReleasePath, "Bin", "Tools", "PackUp", "PackUp");
                // With neither folder present, no resource file is made and CreateExe leaves out
                // the image block.
                if (Directory.Exists(toolPath))
                {
                    //复制图标相关的资源文件到指定目录
                    this.CopyIconFileDir(toolPath, tempPath);
                }
            }
            catch (Exception ex)
            {
                // Any failure in zipping or resource generation is rethrown as a plain Exception
                // that keeps only the original message text.
                throw new Exception(string.Format("制作压缩包错误: {0}", ex.Message));
            }
            //写入安装指令文件
            config.WriteInstallFile(tempPath);
            // Runs after the install file is written into tempPath. CheckFile later needs that
            // file under the name config.XmlConfigName.
            PackUpNotify.WriteNotifyProgress(Resources.Info_CreatingConfigFile, ProgressValue);
        }
        /// <summary>
        /// Runs only when both the template and Bootstrapper.cfg exist in Release\bin. Each of the
        /// two directory elements is rewritten to a fixed relative path, but only when it is
        /// present and not empty.
        /// </summary>
        private void DealBootstrapperConfig(string releasePath)
        {
            // Path.Combine keeps the forward slash inside the second argument; Windows accepts
            // mixed separators.
            string source = Path.Combine(releasePath, "bin/Bootstrapper.cfg.template");
            string target = Path.Combine(releasePath, "bin/Bootstrapper.cfg");

            if (File.Exists(source) && File.Exists(target))
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities referenced by
                // the file.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(target);

                // The XPath is rooted at the Bootstrapper element, so a file with a different root
                // element is saved back unchanged.
                XmlNode xmlOEMConfigDir = xmlDoc.SelectSingleNode("Bootstrapper/OEMConfigDir");
                if ((null != xmlOEMConfigDir) && (!string.IsNullOrEmpty(xmlOEMConfigDir.InnerText)))
                {
                    xmlOEMConfigDir.InnerText = "../OEMConfig/";
                }

                XmlNode xmlActiveConfigDir = xmlDoc.SelectSingleNode("Bootstrapper/ActiveConfigDir");
                if ((null != xmlActiveConfigDir) && (!string.IsNullOrEmpty(xmlActiveConfigDir.InnerText)))
                {
                    xmlActiveConfigDir.InnerText = "../ActiveConfig/";
                }

                // Overwrites Bootstrapper.cfg in place; the template file is left as it is.
                xmlDoc.Save(target);
            }
        }

        /// <summary>
        /// 修改软件参数文件
        /// </summary>
        private void TransFormParam(string transPath)
        {
            // Searches the copied release tree for the project exe. With no match, nothing is
            // merged into the OEM folder. Only the first match's folder is used further down.
            string[] pa = Directory.GetFiles(transPath, Project.ExeName, SearchOption.AllDirectories);

            if (pa.Count() <= 0)
            {
                return;
            }

            // Equals transPath as CopyNeedFiles calls it. The merged configuration ends up in
            // Release\<OEMConfigDir folder name>.
            string toPath = Path.Combine(Directory.GetParent(tempPath).FullName, releaseName);
            string oemPath = Project.Bootstrapper.OEMConfigDir;
            string activePath = Project.Bootstrapper.ActiveConfigDir;
            string oemName = new DirectoryInfo(oemPath).Name;

            // tempActive and tempSource are resolved against the current working directory.
            // tempOem is always inside Release.
            string tempOem = Path.GetFullPath(Path.Combine(toPath, oemName));
            string tempActive = Path.GetFullPath(activePath);
            string tempSource = Path.GetFullPath(oemPath);

            // Neither configuration folder exists, so nothing is merged and no OEM folder is
            // created.
            if (!Directory.Exists(tempSource) && !Directory.Exists(tempActive))
            {
                return;
            }

            // From here on the target folder exists, even if a return below leaves it empty.
            if (!Directory.Exists(tempOem))
            {
                Directory.CreateDirectory(tempOem);
            }

            // When only one of the two source folders exists, it is copied as it is and no merging
            // happens.
            if (!Directory.Exists(tempSource))
            {
                if (Directory.Exists(tempActive))
                {
                    CopyDirectory(tempActive, tempOem);
                }
                return;//copy完成后返回
            }

            if (!Directory.Exists(tempActive))
            {
                CopyDirectory(tempSource, tempOem);
                return;
            }

            // 获得exe所在目录
            string oemdir2 = Directory.GetParent(pa[0]).FullName;

            // 获取Active的路径
            if (!Path.IsPathRooted(tempActive))
            {
                tempActive = new DirectoryInfo(Path.Combine(oemdir2, tempActive)).FullName;
            }
            // Stops, leaving tempOem empty, when the active path string contains the exe folder
            // path. For example, an active folder C:\App\Bin\Active with the exe in C:\App\Bin.
            if (!Directory.Exists(tempActive) || tempActive.Contains(oemdir2))
            {
                return;
            }

            // The active configuration is copied first as the base. The steps below only add
            // entries from the OEM source that the target lacks, so the active copy wins on
            // conflicts.
            CopyDirectory(tempActive, tempOem);
            #region Pmts1.0 rename Puts to Pmts)

            // Only the top-level files of the source Pmts folder are considered, and a file is
            // copied only when the target lacks a file of the same name.
            string temPuts = Path.Combine(tempSource, "Pmts");
            if (Directory.Exists(temPuts))
            {
                string temp = Path.Combine(tempOem, "Pmts");
                if (!Directory.Exists(temp))
                {
                    Directory.CreateDirectory(temp);
                }

                foreach (string cp in Directory.GetFiles(temPuts))
                {
                    string fileName = Path.GetFileName(cp);
                    string tmpPath = Path.Combine(temp, fileName);
                    if (!File.Exists(tmpPath))
                    {
                        File.Copy(cp, tmpPath);
                    }
                }
            }

            #endregion

            // 对bitport\iomap按控制器进行合并,控制器相同只补充未出现的port
            string temBitports = Path.Combine(tempSource, "Bitport.cfg");
            // Controllers are matched by their Name attribute. A missing controller is appended
            // whole. For a matching one, only ports with unseen names are added: source X with P1
            // and P2 against target X with P1 adds P2.
            string tmpBitports = Path.Combine(tempOem, "Bitport.cfg");
            // When the target has no Bitport.cfg yet, the source file is copied as it is.
            if (File.Exists(temBitports))
            {
                if (File.Exists(tmpBitports))
                {
                    try
                    {
                        // Checking the flag text works for combinations such as ReadOnly, Archive.
                        // If either file is read-only, both are reset to Normal so the Save below
                        // can write.
                        FileAttributes fa = File.GetAttributes(temBitports);
                        bool isReadOnly = fa.ToString().IndexOf("ReadOnly") != -1;
                        if (!isReadOnly)
                        {
                            fa = File.GetAttributes(tmpBitports);
                            isReadOnly = fa.ToString().IndexOf("ReadOnly") != -1;
                        }
                        if (isReadOnly)
                        {
                            File.SetAttributes(temBitports, FileAttributes.Normal);
                            File.SetAttributes(tmpBitports, FileAttributes.Normal);
                        }

                        //未过时文件
                        XElement temElement = XElement.Load(temBitports);
                        XElement tmpElement = XElement.Load(tmpBitports);
                        // Adding an element that already has a parent makes LINQ to XML attach a
                        // copy, so the source tree is left unchanged.
                        foreach (XElement ctrl in temElement.Elements("Controller"))
                        {
                            List<XElement> e =
                                tmpElement.Elements("Controller").Where(p => p.Attribute("Name").Value == ctrl.Attribute("Name").Value).ToList();
                            // A controller or port without a Name attribute throws here, and the
                            // catch reports that as a load failure.
                            if (e.Count() <= 0)
                            {
                                tmpElement.Add(ctrl);
                            }
                            else//判断port是否相同
                            {
                                foreach (XElement port in ctrl.Elements())
                                {
                                    if (e[0].Elements().Where(p => p.Attribute("Name").Value == port.Attribute("Name").Value).ToList().Count() <= 0)
                                    {
                                        e[0].Add(port);
                                    }
                                }
                            }
                        }
                        // Saving replaces the merged target file; the source Bitport.cfg is never
                        // written.
                        tmpElement.Save(tmpBitports);
                    }
                    catch (Exception e)
                    {
                        // Wraps any error from the attribute reset, load, merge or save, keeping
                        // only its message.
                        throw new Exception("Bitport.cfg loaded failed: " + e.Message);
                    }
                }
                else
                {
                    File.Copy(temBitports, tmpBitports);
                }
            }

            // 对IOMap根directory进行合并,相同只补充未出现的L
            string temIOmap = Path.Combine(tempSource, "IOMap.cfg");
            // IOMap entries are direct children of the root matched by their L attribute. A
            // missing entry is appended whole; matching entries are not merged further.
            string tmpIOmap = Path.Combine(tempOem, "IOMap.cfg");
            // Same read-only handling and copy fallback as Bitport.cfg above.
            if (File.Exists(temIOmap))
            {
                if (File.Exists(tmpIOmap))
                {
                    try
                    {
                        FileAttributes fa = File.GetAttributes(temIOmap);
                        bool isReadOnly = fa.ToString().IndexOf("ReadOnly") != -1;
                        if (!isReadOnly)
                        {
                            fa = File.GetAttributes(tmpIOmap);
                            isReadOnly = fa.ToString().IndexOf("ReadOnly") != -1;
                        }
                        if (isReadOnly)
                        {
                            File.SetAttributes(temIOmap, FileAttributes.Normal);
                            File.SetAttributes(tmpIOmap, FileAttributes.Normal);
                        }

                        XElement temElement = XElement.Load(temIOmap);
                        XElement tmpElement = XElement.Load(tmpIOmap);
                        foreach (XElement ctrl in temElement.Elements())
                        {
                            // An entry without an L attribute on either side throws, and the catch
                            // wraps that as a load failure.
                            List<XElement> e =
                                tmpElement.Elements().Where(p => p.Attribute("L").Value == ctrl.Attribute("L").Value).ToList();
                            if (e.Count() <= 0)
                            {
                                tmpElement.Add(ctrl);
                            }
                        }
                        tmpElement.Save(tmpIOmap);
                    }

                    catch (Exception e)
                    {
                        throw new Exception("IOMap.cfg loaded failed: " + e.Message);
                    }
                }
                else
                {
                    File.Copy(temIOmap, tmpIOmap);
                }
            }

            // move dir
            List<string> debarPath = new List<string>();
            // These three names were merged by hand above, so they are passed to MergeDirectory as
            // exclusions.
            debarPath.Add("Pmts");
            debarPath.Add("Bitport.cfg");
            debarPath.Add("IOMap.cfg");

            // Runs after the targeted merges, so the excluded entries keep their merged form.
            PathHelper.MergeDirectory(tempSource, tempOem, debarPath);

            #region 将OEMConfig下的Config.cfg部分属性同步至临时目录

            // The names are crossed: temConfigFile is the copy in tempOem, while temElement below
            // is loaded from the source file. MachineModel and Name are copied from the source
            // into the merged copy.
            string temConfigFile = Path.Combine(tempOem, CONFIG_CFG);
            string tmpConfigFile = Path.Combine(tempSource, CONFIG_CFG);
            if (File.Exists(temConfigFile))
            {
                if (File.Exists(tmpConfigFile))
                {
                    // Both files must exist; otherwise the merged Config.cfg keeps whatever the
                    // copies gave it.
                    XElement temElement = XElement.Load(tmpConfigFile);
                    XElement tmpElement = XElement.Load(temConfigFile);

                    // A node missing in the target is created, even when the source has no value.
                    // If the source lacks Name, the target gets an empty Name element or keeps its
                    // existing one.
                    foreach (var node in new string[] { "MachineModel", "Name" })
                    {
                        string temValue = temElement.Element(node)?.Value;
                        var tmpNode = tmpElement.Element(node);
                        if (tmpNode == null)
                        {
                            tmpNode = new XElement(node);
                            tmpElement.Add(tmpNode);
                        }

                        // A node that exists in the source overwrites the target value, even when
                        // the source text is empty.
                        if (temValue != null)
                        {
                            tmpNode.Value = temValue;
                        }

                    }
                    // Only the merged copy is written; the source Config.cfg is not changed.
                    tmpElement.Save(temConfigFile);
                }
            }

            #endregion
        }

        /// <summary>
        /// 生成Assets目录下的文件
        /// </summary>
        private void BuildAssets()
        {
            //tempPath上一层目录
            string _releasePath = Path.Combine(Directory.GetParent(tempPath).FullName, releaseName);
            // Replaces Release\Assets with a fresh copy of AssetsDir. It then moves the merged OEM
            // folder into Assets\OEMConfigs under a folder chosen by machine model, and finally
            // rebuilds MachineList from the result.
            string _oemDirectoryName = new DirectoryInfo(Project.Bootstrapper.OEMConfigDir).Name;
            string _assetsPath = Project.Bootstrapper.AssetsDir;

            // Full path of Release\Assets. All later Assets operations in this method work on this
            // copy, never on AssetsDir itself.
            string _dstDirFullPath = Path.GetFullPath(Path.Combine(_releasePath, "Assets"));

            #region 复制Assets目录到临时目录

            // When AssetsDir does not exist, any existing Release\Assets is kept and used as it
            // is.
            if (Directory.Exists(_assetsPath))
            {
                // 清空临时目录下的设备数据文件夹
                if (Directory.Exists(_dstDirFullPath))
                {
                    //直接delete有几率出现目录非空的问题，先move
                    string src = _dstDirFullPath + ".delete";
                    try
                    {
                        //同卷移动
                        Directory.Move(_dstDirFullPath, src);
                    }
                    catch
                    {
                        //跨卷移动
                        ShellFileOperation.Rename(_dstDirFullPath, src);
                    }
                    // The folder is renamed with a .delete suffix and then removed, so the real
                    // Assets path is free before CopyDirectory fills it.
                    Directory.Delete(src, true);
                }

                //将Asset的全部内容拷至 /temp/Assets文件夹下
                CopyDirectory(_assetsPath, _dstDirFullPath);
            }

            #endregion
            //从Assets的OEMConfigs复制文件夹
            //定义OEMConfigs的路径
            string tempOEMConfigsPath = Path.GetFullPath(Path.Combine(_releasePath, _oemDirectoryName));
            //存在则重建
            if (Directory.Exists(tempOEMConfigsPath))
            {
                // The model comes from the merged OEM folder. It decides whether an existing
                // Assets folder is replaced or a new one is made.
                string MachineModel = PathLib.GetOemConfigMachineModel(tempOEMConfigsPath);
                string AssetsOemConfigsPath = Path.Combine(_dstDirFullPath, "OEMConfigs");

                // Created on demand so that GetUnUsedPath and GetAssetsMachineModel have a folder
                // to look in.
                if (!Directory.Exists(AssetsOemConfigsPath))
                {
                    Directory.CreateDirectory(AssetsOemConfigsPath);
                }

                //检测如果存在型号相同的项目，则删除原有的，新建一个
                Dictionary<string, string> assetsMachineModel = GetAssetsMachineModel(AssetsOemConfigsPath);

                // The lookup is case-sensitive, unlike the lowercased comparison in Start.
                string dstDir;
                // An existing folder with the same model is removed, and its path is reused as the
                // destination, so a repeated pack replaces it instead of adding another.
                if (assetsMachineModel.ContainsKey(MachineModel))
                {
                    dstDir = assetsMachineModel[MachineModel];

                    // 清空目录OEMConfigs下的对应设备目录
                    string src = dstDir + ".delete";
                    try
                    {
                        Directory.Move(dstDir, src);
                    }
                    catch
                    {
                        ShellFileOperation.Rename(dstDir, src);
                    }
                    Directory.Delete(src, true);
                }
                else
                {
                    // For a new model, GetUnUsedPath picks a free folder path that starts with the
                    // OEM folder name followed by an underscore.
                    string prefixFolderName = new DirectoryInfo(Project.Bootstrapper.OEMConfigDir).Name + "_";
                    dstDir = PathLib.GetUnUsedPath(AssetsOemConfigsPath, prefixFolderName);
                }

                // After this copy the merged OEM folder is deleted from the Release root, so its
                // configuration exists only under Assets\OEMConfigs.
                CopyDirectory(tempOEMConfigsPath, dstDir);

                //将临时目录中的配置文件删除
                Directory.Delete(tempOEMConfigsPath, true);

                // Records which model was packed, taken from the merged folder.
                config.CurrentProject.PackUpMachineModel = MachineModel;
            }

            // ReadMachineInfo looks in the OEMConfigs subfolder of this path, which now includes
            // the folder placed above.
            if (Directory.Exists(_dstDirFullPath))
            {
                ReadMachineInfo(_dstDirFullPath);
            }
        }
        /// <summary>
        /// Maps each machine model to the last subfolder that reports it. Any exception ends the
        /// scan silently and returns whatever has been collected so far.
        /// </summary>
        private Dictionary<string, string> GetAssetsMachineModel(string assetsOEMConfigsPath)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            try
            {
                if (Directory.Exists(assetsOEMConfigsPath))
                {
                    // Only direct subfolders are examined; their names are not filtered by prefix
                    // here.
                    foreach (var item in Directory.GetDirectories(assetsOEMConfigsPath))
                    {

                        string model = PathLib.GetOemConfigMachineModel(item);
                        // A duplicate model overwrites the earlier path, so the last folder in
                        // enumeration order wins.
                        if (dic.ContainsKey(model))
                            dic[model] = item;
                        else
                            dic.Add(model, item);
                    }
                }
            }
            catch { }
            // An empty map means every model counts as new in BuildAssets.
            return dic;
        }

        /// <summary>
        /// 将制作安装包所需的图标生成资源文件并放置到POTK制作工具目录下
        /// </summary>
        /// <param name="sourceDirPath">图标文件存放目录位置</param>
        /// <param name="destDirPath">生成资源文件的存放位置</param>
        private void CopyIconFileDir(string sourceDirPath, string destDirPath)
        {
            // Tries three sources in order and stops at the first that fits. First, an existing
            // Image.resources in the tool folder. Second, the three images set on the project.
            // Third, the three image files in the tool folder. If none fits, no resource file is
            // written.
            if (!Directory.Exists(destDirPath))
            {
                Directory.CreateDirectory(destDirPath);
            }
            // A prebuilt resource file takes priority and is copied into tempPath, overwriting any
            // earlier copy.
            string resPath = Path.Combine(sourceDirPath, RESOURCE_FILE);
            // The return keeps a prebuilt file from being overwritten by one generated below.
            if (File.Exists(resPath))
            {
                string destDir = Path.Combine(tempPath, RESOURCE_FILE);
                File.Copy(resPath, destDir, true);
                return;
            }

            // All three project images must be set. With only one or two, this branch is skipped
            // and the tool folder files are tried instead.
            if (config.CurrentProject.SetupIcon != null
                && config.CurrentProject.SetupBackgroundImage != null
                && config.CurrentProject.SetupHeaderImage != null)
            {
                using (ResourceWriter rw = new ResourceWriter(Path.Combine(tempPath, RESOURCE_FILE)))
                {
                    rw.AddResource(Path.GetFileNameWithoutExtension(MELRORIX_ICO), config.CurrentProject.SetupIcon);
                    rw.AddResource(Path.GetFileNameWithoutExtension(EXTERIOR_IMAGE), config.CurrentProject.SetupBackgroundImage);
                    rw.AddResource(Path.GetFileNameWithoutExtension(SELECT_CONFIG), config.CurrentProject.SetupHeaderImage);
                    rw.Generate();
                }
                return;
            }

            // These paths are built the same way as the entries from Directory.GetFiles, so the
            // exact-string Contains checks below can match.
            string ncIconPath = Path.Combine(sourceDirPath, MELRORIX_ICO);
            string exteriorImagePath = Path.Combine(sourceDirPath, EXTERIOR_IMAGE);
            string selectConfigPath = Path.Combine(sourceDirPath, SELECT_CONFIG);
            string[] tmpFiles = Directory.GetFiles(sourceDirPath);
            // If any of the three files is missing, no resources are produced and CreateExe omits
            // the image block.
            if (!tmpFiles.Contains(ncIconPath) || !tmpFiles.Contains(exteriorImagePath) || !tmpFiles.Contains(selectConfigPath)) return;

            // Writes to destDirPath, while the branches above write to tempPath. CopyNeedFiles
            // passes tempPath, so both land in the same folder.
            using (ResourceWriter rw = new ResourceWriter(Path.Combine(destDirPath, RESOURCE_FILE)))
            {
                rw.AddResource(Path.GetFileNameWithoutExtension(ncIconPath), new Icon(ncIconPath));
                rw.AddResource(Path.GetFileNameWithoutExtension(exteriorImagePath), new Bitmap(exteriorImagePath));
                rw.AddResource(Path.GetFileNameWithoutExtension(selectConfigPath), new Bitmap(selectConfigPath));
                rw.Generate();
            }
        }

        /// <summary>
        /// 删除软件包中pdb文件
        /// </summary>
        /// <param name="dirpath">扫描目录</param>
        internal void DeleteNoNeedFiles(string dirpath)
        {
            // All .pdb files in the whole tree are deleted.
            string[] pdbFiles = Directory.GetFiles(dirpath, "*.pdb", SearchOption.AllDirectories);

            // Progress gets 5 points spread over all pdb files: 10 files give 0.5 each.
            double scale = 1;

            // Zero files would make the division undefined, so the default step stays 1 and is
            // never used.
            if (pdbFiles.Length != 0)
            {
                scale = 5d / pdbFiles.Length;
            }

            foreach (var pdb in pdbFiles)
            {
                // The cap is checked before adding, so the value can pass 20 slightly: 19.8 plus
                // 0.5 gives 20.3.
                if (ProgressValue < PROGRESS_DELETE_NONEEDFILES)
                {
                    ProgressValue += scale;
                }
                PackUpNotify.WriteNotifyProgress(Resources.Info_Delete + Path.GetFileName(pdb), ProgressValue);
                File.Delete(pdb);
            }
        }

        /// <summary>
        /// 将Config.ini内制定的软件目录和子目录，拷贝到指定目录
        /// </summary>
        /// <param name="sourcepath"> 源目录 </param>
        /// <param name="destpath"> 目标目录 </param>
        internal void CopyDirectory(string sourcepath, string destpath, List<string> debarPaths = null)
        {
            #region 判断是否需要拷贝目录

            // An excluded entry matches only when the whole path string equals sourcepath,
            // ignoring case. That comparison happens before a trailing backslash is added.
            if (debarPaths != null)
            {
                if (debarPaths.Where(p => object.Equals(sourcepath.ToUpper(), p.ToUpper())).ToList().Count > 0)
                {
                    return;
                }
            }
            #endregion

            // 规格化入口
            if (sourcepath[sourcepath.Length - 1] != '\\') sourcepath += "\\";
            // A trailing backslash lets Substring of sourcepath's length cut the relative part
            // from child paths. For example, C:\A\ and C:\A\B leave B.
            if (destpath[destpath.Length - 1] != '\\') destpath += "\\";

            // A missing source folder copies nothing and raises no error.
            if (Directory.Exists(sourcepath))
            {
                // The target folder is created before the filter check, so a filtered folder still
                // leaves an empty folder in the copy.
                if (!Directory.Exists(destpath)) Directory.CreateDirectory(destpath);
                // The directory filters are matched against the full path, and DirFormatFilters
                // must already exist from AnalysisConfigFileFilter.
                sourcepath = Path.GetFullPath(sourcepath);
                // A filtered folder is skipped with all its files and subfolders.
                if (sourcepath.IsMatchWholeWord(DefaultConfig.DirFormatFilters.ToArray()))
                {
                    return;
                }

                // 拷贝文件
                if (CopyFiles(sourcepath, destpath, debarPaths))
                {
                    // 递归拷贝目录
                    string[] arrDirs = Directory.GetDirectories(sourcepath);
                    // Subfolders are copied depth first, and debarPaths is passed to every level.
                    foreach (string subdir in arrDirs)
                    {
                        // GetDirectories returns full paths, and removing the sourcepath prefix
                        // leaves the subfolder name to append to destpath.
                        CopyDirectory(subdir, Path.Combine(destpath, subdir.Substring(sourcepath.Length)), debarPaths);
                    }
                    return;
                }
                return;
            }
            return;
        }

        /// <summary>
        /// 复制指定文件夹下的文件
        /// </summary>
        /// <param name="sourcepath">源目录</param>
        /// <param name="destpath">目标目录</param>
        /// <returns>复制成功返回true，否则返回false</returns>
        private bool CopyFiles(string sourcepath, string destpath, List<string> debarPaths = null)
        {
            // Only the files directly in this folder; subfolders are handled by CopyDirectory's
            // recursion.
            string[] files = Directory.GetFiles(sourcepath);
            for (int j = 0; j < files.Length; j++)
            {
                string file = files[j];
                // Every file advances progress, even an excluded or filtered one. Because the
                // check uses <=, the value can pass 75 by one step.
                if (ProgressValue <= PROGRESS_COPYFILES)
                {
                    ProgressValue += CopyFileScale;
                }
                // A file whose full path equals an entry in debarPaths, ignoring case, is skipped
                // without a progress message.
                if (debarPaths == null || debarPaths.Where(p => object.Equals(file.ToUpper(), p.ToUpper())).ToList().Count <= 0)
                {
                    PackUpNotify.WriteNotifyProgress(Resources.Info_Copying + Path.GetFileName(file), ProgressValue);
                    try
                    {
                        // Full path so that the filters see the same form as for directories, and
                        // so the Substring below works on a full path.
                        string fullPath = Path.GetFullPath(file);
                        // A file matching a filter is skipped, and nothing is created at the
                        // target.
                        if (fullPath.IsMatchWholeWord(DefaultConfig.FileFormatFilters.ToArray()))
                        {
                            //跳过获取的文件
                            continue;
                        }

                        // The true argument overwrites existing targets. This lets the merge steps
                        // copy over a project copy of the same file.
                        File.Copy(fullPath, Path.Combine(destpath, fullPath.Substring(sourcepath.Length)), true);
                    }
                    catch (FileNotFoundException ex)
                    {
                        // A file that disappears between listing and copying is only logged. Any
                        // other copy error propagates to the caller.
                        Log.Write(ex.Message);
                        continue;
                    }
                }
            }
            // Every exception other than FileNotFoundException escapes, so the only result left to
            // return is true.
            return true;
        }

        /// <summary>
        /// 移除指定目录下的只读属性的文件
        /// </summary>
        /// <param name="path"> 【大写】需要移除的文件目录 </param>
        internal void DeleteReadOnlyFile(string path)
        {
            // Clears the attributes of every file under path and deletes it, read-only or not. The
            // folders stay, for the caller's Directory.Delete.
            if (Directory.Exists(path))
            {
                // Includes files in every subfolder.
                string[] files = Directory.GetFiles(path, "*", SearchOption.AllDirectories);

                float scale = 1;

                // The 5 progress points are spread over all files: 200 files give 0.025 each.
                if (files.Length != 0)
                {
                    scale = 5f / files.Length;
                }

                // Capped at 15. With both the work folder and the Release folder present, the
                // second pass adds little once the first has reached the cap.
                foreach (string file in files)
                {
                    if (ProgressValue < PROGRESS_DELETE_READONLYFILES)
                    {
                        ProgressValue += scale;
                    }
                    PackUpNotify.WriteNotifyProgress(PackUp.Properties.Resources.Info_Delete + Path.GetFileName(file), ProgressValue);
                    // The attributes must be reset first because File.Delete fails on read-only
                    // files.
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }
            }
        }

        /// <summary>
        /// 构造安装包
        /// </summary>
        /// <param name="buildPath">安装包生成位置</param>
        /// <returns>是否生成成功</returns>
        private bool CreateExe(string buildPath)
        {
            // Kept outside the try so that the finally block can close whichever streams were
            // opened before a failure.
            FileStream bootStrapperFst = null;
            FileStream handleFst = null;
            FileStream setupFst = null;
            FileStream configFst = null;
            FileStream resourceFst = null;
            FileStream zipFile = null;
            FileStream buildFst = null;

            // The output layout, in order, is as follows. First the bootstrapper, marker, setup
            // and marker when IsCheckEnv is set, otherwise only the setup. Then optional resources
            // between markers. Then the handle tool, the install config and the zip, each wrapped
            // in its own begin and end markers.
            try
            {
                // CheckFile throws on a missing file instead of returning false.
                if (!CheckFile())
                    return false;

                bool isExistImgRes = false;
                SetDefaultCodePage();

                // FileMode.Open needs each file to exist already. CreateCompress copied the three
                // tools into tempPath just before this call.
                bootStrapperFst = new FileStream(Path.Combine(tempPath, bootFileName), FileMode.Open);
                handleFst = new FileStream(Path.Combine(tempPath, handleToolName), FileMode.Open);
                setupFst = new FileStream(Path.Combine(tempPath, setupToolName), FileMode.Open);
                // config.XmlConfigName is the install file that CopyNeedFiles wrote with
                // WriteInstallFile.
                configFst = new FileStream(Path.Combine(tempPath, config.XmlConfigName), FileMode.Open);
                zipFile = new FileStream(Path.Combine(tempPath, releaseZipFileName), FileMode.Open);

                //拓展包相关资源文件
                string tmpDir = Path.Combine(tempPath, RESOURCE_FILE);
                // The resource block is written only when CopyIconFileDir produced a file.
                if (File.Exists(tmpDir))
                {
                    resourceFst = new FileStream(tmpDir, FileMode.Open);
                    isExistImgRes = true;
                }

                //判断目标文件是否可以放置所有数据
                long totalLength = 0;
                // Counted only when IsCheckEnv is set, matching when the bootstrapper bytes are
                // actually written.
                long pkbLength = 0; //安装包环境检测程序所占空间

                //*如果选择了环境检测环境检测程序被包含在安装包中，这里也需要做检测。（小于config中的MinSpaceMB）
                if (Project.IsCheckEnv)
                {
                    // The bootstrapper stream is opened and read in both cases, but it adds to the
                    // size only when it is written.
                    pkbLength = bootStrapperFst.Length;
                }

                // The total is the sum of all embedded files plus 32 extra bytes, and is compared
                // with free space below.
                if (isExistImgRes)
                {
                    //拓展文件（命令文件，资源文件），文件头结尾，3个分隔符
                    totalLength = pkbLength + setupFst.Length + handleFst.Length + configFst.Length + zipFile.Length + resourceFst.Length + 32;
                }
                else
                {
                    totalLength = pkbLength + setupFst.Length + handleFst.Length + configFst.Length + zipFile.Length + 32;
                }


                // The root string is compared with DriveInfo.Name, for example "C:\", ignoring
                // case as in CopyNeedFiles. If no drive matches, such as on a network share, the
                // space check is skipped.
                if (totalLength > (DriveInfo.GetDrives().FirstOrDefault(d => d.Name.Equals(Path.GetPathRoot(buildPath), StringComparison.OrdinalIgnoreCase))?.TotalFreeSpace ?? long.MaxValue))
                {
                    // The disk-space failure is a plain Exception, so the IOException handler
                    // below does not rewrite it.
                    throw new Exception(string.Format("磁盘 {0} 可用空间不足！", Path.GetPathRoot(buildPath)));
                }

                //创建目标文件
                buildFst = File.Create(buildPath);

                //配置数据的缓存
                byte[] pkbByte = new byte[bootStrapperFst.Length];
                // Each buffer is sized to its whole file, and the (int) casts below assume every
                // file is under 2 GB.
                byte[] hadByte = new byte[handleFst.Length];
                byte[] cmdByte = new byte[setupFst.Length];
                byte[] configByte = new byte[configFst.Length];
                byte[] releaseByte = new byte[zipFile.Length];



                // Each file is taken into memory with a single Read call before anything is
                // written.
                bootStrapperFst.Read(pkbByte, 0, (int)bootStrapperFst.Length);
                handleFst.Read(hadByte, 0, (int)handleFst.Length);
                setupFst.Read(cmdByte, 0, (int)setupFst.Length);
                configFst.Read(configByte, 0, (int)configFst.Length);
                zipFile.Read(releaseByte, 0, (int)zipFile.Length);

                //对压缩包文件推入参数
                byte[] zipDatalb = BitConverter.GetBytes(5);//固定的标记值
                // BitConverter.GetBytes(5) gives 5, 0, 0, 0 on a little-endian machine, so the
                // zip's final two bytes become 5 and 0 in the copy that is written out.
                releaseByte[zipFile.Length - 2] = zipDatalb[0];
                releaseByte[zipFile.Length - 1] = zipDatalb[1];


                // The handle tool's markers come from ZipFileHelper; the other marker pairs are
                // the literal arrays below.
                byte[] hadBeginByte = ZipFileHelper.GetBeginByte("had");
                byte[] hadEndByte = ZipFileHelper.GetEndByte("had");

                // Each closing marker is its opening marker with the first and last bytes swapped.
                byte[] pkbSeperate = new byte[5] { 27, 115, 101, 116, 64 };
                byte[] pkbSeperate2 = new byte[5] { 64, 115, 101, 116, 27 };

                // Marks the install config section.
                byte[] cfgSeperate = new byte[5] { 27, 99, 102, 103, 64 };
                byte[] cfgSeperate2 = new byte[5] { 64, 99, 102, 103, 27 };

                // Marks the zip section, the last block in the file.
                byte[] zipSeperate = new byte[5] { 27, 99, 97, 98, 64 };
                byte[] zipSeperate2 = new byte[5] { 64, 99, 97, 98, 27 };

                // The setup bytes are written in both branches. Only the bootstrapper in front and
                // the markers around the setup depend on IsCheckEnv.
                if (Project.IsCheckEnv)
                {
                    // Create envBag            
                    buildFst.Write(pkbByte, 0, (int)bootStrapperFst.Length);

                    //写入环境文件与软件的分割字节块
                    buildFst.Write(pkbSeperate, 0, pkbSeperate.Length);

                    // Add setup 写入指令文件信息
                    buildFst.Write(cmdByte, 0, (int)setupFst.Length);

                    //写入环境文件与软件的分割字节块
                    buildFst.Write(pkbSeperate2, 0, pkbSeperate2.Length);
                }
                else
                {
                    // Add setup
                    buildFst.Write(cmdByte, 0, (int)setupFst.Length);
                }

                // The resource block sits between the setup section and the handle tool section.
                if (isExistImgRes)
                {
                    //获取几张需要显示的图开始写入
                    byte[] imgData = new byte[resourceFst.Length];
                    resourceFst.Read(imgData, 0, (int)resourceFst.Length);

                    // Same pattern as the other markers: the closing marker swaps the first and
                    // last bytes.
                    byte[] imgBeginShut = new byte[5] { 27, 114, 101, 115, 64 };
                    byte[] imgEndShut = new byte[5] { 64, 114, 101, 115, 27 };
                    //添加资源文件的起始分隔符
                    buildFst.Write(imgBeginShut, 0, imgBeginShut.Length);

                    //添加资源文件
                    buildFst.Write(imgData, 0, (int)resourceFst.Length);

                    //添加资源文件的结束分隔符
                    buildFst.Write(imgEndShut, 0, imgEndShut.Length);
                }

                // Add had程序
                buildFst.Write(hadBeginByte, 0, hadBeginByte.Length);
                // Written between its ZipFileHelper markers, after any resource block.
                buildFst.Write(hadByte, 0, (int)handleFst.Length);
                buildFst.Write(hadEndByte, 0, hadEndByte.Length);

                // Add config 
                buildFst.Write(cfgSeperate, 0, cfgSeperate.Length);
                // Written between cfgSeperate and cfgSeperate2.
                buildFst.Write(configByte, 0, (int)configFst.Length);
                buildFst.Write(cfgSeperate2, 0, cfgSeperate2.Length);

                // 写入要COPY到NC目标路径下的数据
                buildFst.Write(zipSeperate, 0, zipSeperate.Length);
                // The zip bytes include the two changed final bytes.
                buildFst.Write(releaseByte, 0, (int)zipFile.Length);
                buildFst.Write(zipSeperate2, 0, zipSeperate2.Length);
                // Flush pushes the buffered bytes to disk before the finally block closes the
                // stream.
                buildFst.Flush();
            }
            catch (IOException)
            {
                // Any IOException while opening, reading or writing is reported as an unwritable
                // output path.
                DriveInfo[] dris = DriveInfo.GetDrives();
                string buildFullPath = Path.GetFullPath(Project.BackBagsPath);
                string removettipinfo = string.Empty;
                foreach (DriveInfo id in dris)
                {
                    // Adds a hint when the output path lies on a removable drive.
                    if (buildFullPath.Contains(id.RootDirectory.FullName) && (id.DriveType == DriveType.Removable))
                        removettipinfo = "请检查移动磁盘是否可用。";
                }
                // The new exception carries only the path message; the original IOException is
                // dropped.
                throw new IOException("安装包生成路径 " + Path.GetFullPath(Project.BackBagsPath) + " 无法写入！" + removettipinfo);
            }
            finally
            {
                // Runs on success and on failure, closing each stream that was opened. The output
                // file may then remain partly written.
                if (buildFst != null)
                    buildFst.Close();
                if (bootStrapperFst != null)
                    bootStrapperFst.Close();
                if (handleFst != null)
                    handleFst.Close();
                if (setupFst != null)
                    setupFst.Close();
                if (configFst != null)
                    configFst.Close();
                if (resourceFst != null)
                    resourceFst.Close();
                if (zipFile != null)
                    zipFile.Close();
            }
            return true;
        }

        /// <summary>
        /// 检查程序依赖的文件是否存在
        /// </summary>
        /// <returns></returns>
        private bool CheckFile()
        {
            //配置文件是否存在
            string engFile = Path.Combine(tempPath, config.XmlConfigName);
            // Each missing file throws with its full path.
            if (!File.Exists(engFile))
                throw new Exception(string.Format("{0} 配置文件不存在！", engFile));

            //安装程序文件是否存在
            string cmdFile = Path.Combine(tempPath, setupToolName);
            // The setup tool was copied into tempPath by CreateCompress.
            if (!File.Exists(cmdFile))
                throw new Exception(string.Format("{0} 安装程序不存在！", cmdFile));

            //压缩包文件是否存在
            string rrojFile = Path.Combine(tempPath, releaseZipFileName);
            // The zip was written by CopyNeedFiles.
            if (!File.Exists(rrojFile))
                throw new Exception(string.Format("{0} 安装程序不存在！", rrojFile));

            // The bootstrapper is required even when IsCheckEnv is off and its bytes are not
            // written.
            string pkbFile = Path.Combine(tempPath, bootFileName);
            if (!File.Exists(pkbFile))
                throw new Exception(string.Format("{0} 引导程序不存在！", pkbFile));

            // handleToolName is not checked here; it is opened directly in CreateExe.
            return true;
        }

        /// <summary>
        /// 清理打包过程中产生的残留文件和临时目录
        /// </summary>
        internal void FinishDelete()
        {
            // The path is relative, so it refers to the current working directory. File.Delete
            // does nothing when the file does not exist.
            File.Delete("UpdateHistory.txt");
            // The shell is started hidden with redirected streams, so its commands can be written
            // to standard input.
            Process p = new Process();
            p.StartInfo.FileName = "cmd.exe";
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardInput = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.StartInfo.CreateNoWindow = true;
            // The method does not wait for the process, so the deletion can still be running after
            // it returns.
            p.Start();
            // Without tempPath, no CreatePackupTempDir ran, and the shell only receives exit.
            if (!string.IsNullOrWhiteSpace(tempPath))
            {
                // The delete runs through cmd with a trailing backslash, and it removes the parent
                // of tempPath. That parent holds both the MelroRix work folder and the Release
                // folder.
                p.StandardInput.WriteLine(string.Format("rd /s /q \"{0}\"", Directory.GetParent(tempPath).FullName + "\\"));
            }
            // Closes the shell once the queued rd command has run.
            p.StandardInput.WriteLine("exit");
        }

        /// <summary>
        /// 开始压缩
        /// </summary>
        /// <returns>执行成功返回true</returns>
        private bool CreateCompress()
        {
            // Progress goes straight to 99 here.
            ProgressValue = PROGRESS_BEFORECOMPLETE;
            PackUpNotify.WriteNotifyProgress(PackUp.Properties.Resources.Info_PackCompleted, ProgressValue);

            // The output is <full BackBagsPath>\<PackUpName>.exe. An existing file with that name
            // is deleted before the build.
            string buildPath = Path.Combine(Path.GetFullPath(Project.BackBagsPath), Project.PackUpName + ".exe");
            try
            {
                // A missing output folder is created. An existing folder only has the old exe
                // removed.
                if (!Directory.Exists(Project.BackBagsPath))
                {
                    Directory.CreateDirectory(Project.BackBagsPath);
                }
                else if (File.Exists(buildPath))
                {
                    File.Delete(buildPath);
                }
            }
            catch (DirectoryNotFoundException)
            {
                string dir = string.Empty;
                // If BackBagsPath is itself a drive root, the root is reported; otherwise its
                // parent folder is.
                if (Project.BackBagsPath == Path.GetPathRoot(Project.BackBagsPath))
                {
                    dir = Project.BackBagsPath;
                }
                else
                {
                    dir = Directory.GetParent(Project.BackBagsPath).FullName;
                }
                // Rethrown with the reported folder in the message.
                throw (new DirectoryNotFoundException("生成路径 " + dir + " 不存在。"));
            }

            // The tools come from the toolsDir folder under the application's base directory.
            string tempSetupTool = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, toolsDir, setupToolName);
            string destSetupTool = Path.Combine(tempPath, setupToolName);
            // File.Copy without overwrite would fail on an existing target. CreatePackupTempDir
            // emptied tempPath earlier in this run.
            File.Copy(tempSetupTool, destSetupTool);

            string tempBootTool = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, toolsDir, bootFileName);
            string destBootTool = Path.Combine(tempPath, bootFileName);
            File.Copy(tempBootTool, destBootTool);

            string tempHandleTool = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, toolsDir, handleToolName);
            string destHandleTool = Path.Combine(tempPath, handleToolName);
            File.Copy(tempHandleTool, destHandleTool);

            // CreateExe reads the three tools from tempPath, together with the zip, the install
            // file and the resources.
            return CreateExe(buildPath);
        }

        /// <summary>
        /// 设置缺省代码页
        /// </summary>
        private static void SetDefaultCodePage()
        {
            // ZipStrings.CodePage is static, so the value set here applies to every zip operation
            // in the process.
            try
            {
                // Serialises writers that share lockObj; reads elsewhere are not locked.
                lock (lockObj)
                {
                    // Set before zipping in CopyNeedFiles and again in CreateExe.
                    ZipStrings.CodePage = 936;
                }
            }
            catch (Exception ex)
            {
                // The failure is logged with its details before a generic exception with a fixed
                // message is thrown.
                WriteExceptionLog(ex, "SetDefaultCodePage失败：");
                throw new Exception("Set CodePage 失败");
            }
        }

        /// <summary>
        /// 将异常日志信息写入txt文件
        /// </summary>
        /// <param name="ex">异常信息</param>
        /// <param name="remark">备注</param>
        public static void WriteExceptionLog(Exception ex, string remark)
        {
            // A null exception writes nothing.
            if (ex != null)
            {
                StringBuilder sb = new StringBuilder();
                // The remark is put in front of the exception text in the log entry.
                if (!string.IsNullOrEmpty(remark))
                {
                    sb.Append(remark);
                }
                // The builder is passed in so Log.WriteExceptionString can add the exception
                // details after the remark.
                Log.WriteExceptionString(ex, sb);
            }
        }
    }

}
