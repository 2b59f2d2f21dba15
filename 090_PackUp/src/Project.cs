/*
 * Holds the settings of one packaging run and loads them from the software directory at Path.
 * OnInitialize does the full load: it parses the app config file found under Path, deserializes
 * Bin\Bootstrapper.cfg (or its template) and resolves its directories, then builds LanguageList
 * from StringResources.*.resx files. CheckPath is a lighter check that only parses the app config.
 * The call order matters, because the language scan reads OEMConfigDir and only ParserBootstrapper
 * sets it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using Packup.Library;
using PackUp.Properties;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Windows;
using System.Globalization;

namespace PackUp
{
    [Serializable]
    internal class Project
    {
        /// <summary>
        /// The file with this name must exist in Path\Bin even when the template is present.
        /// ParserBootstrapper prefers the template.
        /// </summary>
        internal const string BOOTSTRAPPER_FILE_NAME = "Bootstrapper.cfg";
        internal const string BOOTSTRAPPER_TEMPLATE_FILE_NAME = "Bootstrapper.cfg.template";

        #region Protelry

        internal string MachineModel { get; set; } = string.Empty;

        #region Config

        /// <summary>
        /// Root of the software being packed. It is searched recursively for the app config file,
        /// and its Bin folder holds the bootstrapper file and the Resources folder.
        /// </summary>
        [XmlElement("Path")]
        internal string Path { get; set; } = string.Empty;

        [XmlElement("BackBagsPath")]
        internal string BackBagsPath { get; set; } = string.Empty;

        [XmlElement("LangPath")]
        internal string LangPath { get; set; } = string.Empty;

        [XmlElement("IsShowLangDialog")]
        internal bool IsShowLangDialog { get; set; } = true;

        [XmlElement("DefaultLanguage")]
        internal string DefaultLanguage { get; set; } = string.Empty;

        [XmlElement("PackUpMachineModel")]
        public string PackUpMachineModel { get; internal set; } = string.Empty;

        [XmlElement("IsReservedUser")]
        internal bool IsReservedUser { get; set; } = true;

        [XmlElement("IsReservedManufacturer")]
        internal bool IsReservedManufacturer { get; set; } = true;

        [XmlElement("IsCreateShortcut")]
        internal bool IsCreateShortcut { get; set; } = true;

        [XmlElement("IsInstallNcCloud")]
        internal bool IsInstallNcCloud { get; set; } = true;

        [XmlElement("BeforeSetup")]
        internal string BeforeSetup { get; set; } = string.Empty;

        [XmlElement("AfterSetup")]
        internal string AfterSetup { get; set; } = string.Empty;

        [XmlElement("BeforePackup")]
        internal string BeforePackup { get; set; } = string.Empty;

        [XmlElement("AfterPackup")]
        internal string AfterPackup { get; set; } = string.Empty;

        [XmlElement("BackgroundProcesses")]
        internal string BackgroundProcesses { get; set; } = string.Empty;

        #endregion

        /// <summary>
        /// Filled by GenerateLanguageList and never cleared there, so repeated scans only add
        /// languages whose NativeName is new.
        /// </summary>
        public List<LanguageInfo> LanguageList { get; internal set; } = new List<LanguageInfo>();
        
        /// <summary>
        /// These defaults stay only until ParserAppConfig runs. After that, ExeName is always the
        /// parsed Name plus ".exe".
        /// </summary>
        internal string ExeNameWithoutExtension { get; set; } = "MelroRix";

        internal string ExeName { get; set; } = "MelroRix.exe";

        internal string InstallPath { get; set; } = @"C:\Program Files\Bravevia\MelroRix";

        internal string FileFilter { get; set; } = string.Empty;

        internal List<string> FileFormatFilters { get; set; } = new List<string>();

        internal string DirFilter { get; set; } = string.Empty;

        internal List<string> DirFormatFilters { get; set; } = new List<string>();

        #endregion

        internal Project()
        {
            // Created here so callers can add entries without a null check.
            TransformDatas = new List<object>();
        }

        internal Bootstrapper Bootstrapper { get; set; }

        internal string BootstrapperFilePath { get; set; }

        [XmlElement("Name")]
        internal string Name { get; set; }

        [XmlElement("AppConfig")]
        internal string AppConfig { get; set; }

        /// <summary>
        /// Set by ParserBootstrapper to an absolute path.
        /// </summary>
        internal string ActiveConfigDir { get; set; }

        /// <summary>
        /// Set by ParserBootstrapper to an absolute path. GenerateLanguageList combines it with
        /// "Resources", so it must be set before the language scan.
        /// </summary>
        internal string OEMConfigDir { get; set; }

        internal string PackUpName { get; set; }

        [XmlElement("Version")]
        internal string Version { get; set; }

        [XmlElement("VersionLevel")]
        internal string VersionLevel { get; set; }

        [XmlElement("Version")]
        internal string ToolVersion { get; set; }

        [XmlElement("CanSelectMachine")]
        internal bool CanSelectMachine { get; set; }

        [XmlElement("AutoStartType")]
        internal AutoStartType AutoStartType { get; set; }

        [XmlElement("ManufacturerParameterTip")]
        internal XElement ManufacturerParameterTip { get; set; }

        [XmlElement("UserParameterTip")]
        internal XElement UserParameterTip { get; set; }

        [XmlElement("MachineParameterTip")]
        internal XElement MachineParameterTip { get; set; }

        [XmlElement("IsInstallSunloginClient")]
        internal bool IsInstallSunloginClient { get; set; }

        [XmlElement("IsCheckEnv")]
        internal bool IsCheckEnv { get; set; }

        [XmlElement("IsStartup")]
        internal bool IsStartup { get; set; }

        [XmlElement("OriginalSourcePaths")]
        internal XElement OriginalSourcePaths { get; set; }

        [XmlElement("CustomizePages")]
        internal XElement CustomizePages { get; set; }

        [XmlElement("WizardPageOrder")]
        internal XElement WizardPageOrder { get; set; }

        [XmlElement("Runtime")]
        internal XElement Runtime { get; set; }

        internal InstallType InstallType { get; set; }

        internal List<object> TransformDatas { get; set; }

        internal bool IsCustomPackUp { get; set; }

        internal bool IsCheckMachine { get; set; }

        internal string Vendor { get; set; }

        internal string VendorCryptograph { get; set; }

        internal Icon PackUpIcon { get; set; }

        internal string PackUpIconCryptograph { get; set; }

        internal Icon SetupIcon { get; set; }

        internal string SetupIconCryptograph { get; set; }

        internal Bitmap SetupBackgroundImage { get; set; }

        internal string SetupBackgroundImageCryptograph { get; set; }

        internal Bitmap SetupHeaderImage { get; set; }

        internal string SetupHeaderImageCryptograph { get; set; }

        internal string MD5DefaultConfig { get; set; }


        /// <summary>
        /// Returns true without any file access when AppConfig is blank. It returns false when Path
        /// is missing or no file matches, and otherwise parses the matches. A permission error
        /// shows a message and returns false. Any other failure, including parse errors, is
        /// rethrown with the AppConfig name in the message.
        /// </summary>
        internal bool CheckPath()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(AppConfig))
                {
                    return true;
                }

                if (!Directory.Exists(Path))
                {
                    return false;
                }

                // AppConfig is used as a search pattern over every subfolder, so wildcards in it
                // can match several files.
                var files = Directory.GetFiles(Path, AppConfig, SearchOption.AllDirectories);
                if (files.Length == 0)
                {
                    return false;
                }

                ParserAppConfig(files);

                return true;
            }
            catch (UnauthorizedAccessException)
            {
                MessageBox.Show("打包路径没有访问权限", global::PackUp.Properties.Resources.Msg_WarningTitle);
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("软件配置文件{0}内容不合法!" + ex.Message, AppConfig));
            }
        }

        /// <summary>
        /// Files are read in array order and each one overwrites the values from the one before, so
        /// the last match wins. SetupName, Version, VersionLevel and Name are required. A missing
        /// element, or a SetupName such as "MySetup" that does not start with "Setup", ends in the
        /// same generic exception. A value such as "SetupMy" passes. LangPath is optional and keeps
        /// its previous value when absent.
        /// </summary>
        internal void ParserAppConfig(string[] files)
        {
            try
            {
                foreach (string file in files)
                {
                    var appConfigXEle = XElement.Load(file);
                    Name = appConfigXEle.Element("SetupName").Value;
                    if (!Name.StartsWith("Setup"))
                    {
                        throw new Exception("SetupName 必须以Setup为首。");
                    }
                    Version = appConfigXEle.Element("Version").Value;
                    VersionLevel = appConfigXEle.Element("VersionLevel").Value;
                    ExeNameWithoutExtension = appConfigXEle.Element("Name").Value;
                    ExeName = ExeNameWithoutExtension + ".exe";
                    var ele = appConfigXEle.Element("LangPath");
                    if (ele != null)
                    {
                        LangPath = ele.Value;
                    }
                }
            }
            catch
            {
                throw new Exception("App.cfg文件内容不合法");
            }
        }

        /// <summary>
        /// Unlike CheckPath, a blank AppConfig or a missing match throws. A missing Path returns at
        /// once, leaving Bootstrapper, the config directories and LanguageList untouched.
        /// </summary>
        internal void OnInitialize()
        {
            if (string.IsNullOrWhiteSpace(AppConfig))
            {
                throw new Exception("打包软件配置（appconfig）为空");
            }
            if (!Directory.Exists(Path))
            {
                return;
            }
            string[] files = Directory.GetFiles(Path, AppConfig, SearchOption.AllDirectories);
            if (files.Length == 0)
            {
                throw new Exception(string.Format("打包软件配置{0}不存在", AppConfig));
            }

            try
            {
                ParserAppConfig(files);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("软件配置文件{0}内容不合法!" + ex.Message, AppConfig));
            }
            // This must come before GenerateLanguageList, which needs OEMConfigDir.
            ParserBootstrapper();

            // 生成语言列表
            GenerateLanguageList();
        }

        /// <summary>
        /// Scans Path\Bin\Resources first, then the optional OEMConfigDir\Resources. Because the
        /// first directory is scanned without an existence check, GetFiles throws when it is
        /// absent. Files whose culture cannot be resolved are collected and listed for the user.
        /// Answering No kills the process at once; Yes continues without those languages.
        /// </summary>
        internal void GenerateLanguageList()
        {
            var errorList = new List<string>();
            var files = Directory.GetFiles(System.IO.Path.Combine(Path, "Bin", "Resources"), "StringResources.*.resx", SearchOption.AllDirectories);
            GetLanguageList(errorList, files);

            var resourceDir = System.IO.Path.Combine(OEMConfigDir, "Resources");
            if (Directory.Exists(resourceDir))
            {
                var OEMFiles = Directory.GetFiles(resourceDir, "StringResources.*.resx", SearchOption.AllDirectories);
                GetLanguageList(errorList, OEMFiles);
            }

            if (errorList.Count > 0)
            {
                var msg = Resources.Ex_LanguageFileEx + "\n" + Resources.Ex_InvalidFile + "\n";
                foreach (var item in errorList)
                {
                    msg += item + "\n";
                }
                if (MessageBox.Show(msg,
                    global::PackUp.Properties.Resources.Msg_WarningTitle, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    Process.GetCurrentProcess().Kill();
                }
            }
        }

        private void GetLanguageList(List<string> errorList, string[] langFiles)
        {
            // An empty file list adds nothing and returns early.
            if (langFiles != null && langFiles.Length == 0) return;

            foreach (var file in langFiles)
            {
                try
                {
                    // The capture is everything between "StringResources." and ".resx", for
                    // example "zh-CN" from StringResources.zh-CN.resx.
                    var culture = Regex.Match(System.IO.Path.GetFileName(file), @"StringResources.(\S*).resx", RegexOptions.IgnoreCase);
                    // An unknown culture name throws CultureNotFoundException, which is caught
                    // below. A name that resolves to a culture with an empty Name is skipped.
                    var ci = new System.Globalization.CultureInfo(culture.Groups[1].Value);
                    if (string.IsNullOrWhiteSpace(ci.Name))
                    {
                        continue;
                    }
                    var languageInfo = new LanguageInfo { Name = ci.TwoLetterISOLanguageName, Culture = culture.Groups[1].Value, NativeName = ci.NativeName };
                    // Both zh-CN and zh-CHS are labeled simplified Chinese. Every other zh
                    // culture, such as zh-TW, gets the traditional label, so all of them collapse
                    // into at most two entries.
                    if (languageInfo.Name == "zh")
                    {
                        if (languageInfo.Culture == "zh-CN" || languageInfo.Culture == "zh-CHS")
                        {
                            languageInfo.NativeName = "中文(简体)";
                        }
                        else
                        {
                            languageInfo.NativeName = "中文(繁体)";
                        }
                    }
                    else
                    {
                        // A specific culture takes its parent's native name, so en-US (parent en)
                        // is labeled like en. en-US and en-GB then dedupe to one entry, while
                        // Culture keeps the first file's specific name.
                        if (ci.Parent != CultureInfo.InvariantCulture)
                        {
                            ci = ci.Parent;
                            languageInfo.NativeName = ci.NativeName;
                        }

                        // Vietnamese always gets this fixed label, whatever the platform reports
                        // for vi.
                        if (languageInfo.Name == "vi")
                        {
                            languageInfo.NativeName = "Tiếng Việt";
                        }
                    }

                    // The check uses NativeName, not Culture, so the first file with a given label
                    // wins. Bin files are scanned before OEM files, and within each folder the
                    // order follows the directory listing.
                    if (LanguageList.Find(o => o.NativeName == languageInfo.NativeName) == null)
                    {
                        LanguageList.Add(languageInfo);
                    }
                }
                catch (CultureNotFoundException ex)
                {
                    errorList.Add(file);
                    Log.Write(string.Format("读取语言资源文件: {0} 异常！异常信息: {1}", file, ex.Message));
                }
            }
        }

        /// <summary>
        /// The bootstrapper file must exist, but the template is read instead when present, and
        /// BootstrapperFilePath then points to the template. Relative directories resolve against
        /// the folder of the file actually read. For example, with Path "D:\App" and OEMConfigDir
        /// "..\OEM", the result is D:\App\Bin\..\OEM, which becomes D:\App\OEM. If either element
        /// is missing, Path.Combine receives null and throws.
        /// </summary>
        internal void ParserBootstrapper()
        {
            //Bootstrapper类解析
            BootstrapperFilePath = System.IO.Path.Combine(Path, "Bin", BOOTSTRAPPER_FILE_NAME);

            //升级、回退等功能信息生成配置文件时，所使用的配置文件
            string bootstrapperTemplateFilePath = System.IO.Path.Combine(Path, "Bin",
                BOOTSTRAPPER_TEMPLATE_FILE_NAME);

            if (!File.Exists(BootstrapperFilePath))
            {
                throw new Exception("没有找到Bootstrapper.cfg配置引导文件！");
            }

            if (File.Exists(bootstrapperTemplateFilePath))
            {
                BootstrapperFilePath = bootstrapperTemplateFilePath;
            }

            // Whitespace and comments are dropped so they cannot disturb deserialization.
            var xrs = new XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true };
            using (var reader = XmlReader.Create(BootstrapperFilePath, xrs))
            {
                var ser = new XmlSerializer(typeof(Bootstrapper));
                Bootstrapper = ser.Deserialize(reader) as Bootstrapper;
                if (System.IO.Path.IsPathRooted(Bootstrapper.ActiveConfigDir))
                {
                    ActiveConfigDir = System.IO.Path.GetFullPath(Bootstrapper.ActiveConfigDir);
                }
                else
                {
                    var dir = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(BootstrapperFilePath),
                        Bootstrapper.ActiveConfigDir);
                    ActiveConfigDir = System.IO.Path.GetFullPath(dir);
                }

                if (System.IO.Path.IsPathRooted(Bootstrapper.OEMConfigDir))
                {
                    OEMConfigDir = System.IO.Path.GetFullPath(Bootstrapper.OEMConfigDir);
                }
                else
                {
                    var dir = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(BootstrapperFilePath),
                        Bootstrapper.OEMConfigDir);
                    OEMConfigDir = System.IO.Path.GetFullPath(dir);
                }
            }
        }
    }

    /// <summary>
    /// XmlSerializer maps the public settable properties of this class from elements of the same
    /// names in the bootstrapper file.
    /// </summary>
    [Serializable]
    public class Bootstrapper
    {
        public const string ASSETS_DIR = "Assets";

        public string DefaultConfigDir { get; set; }

        /// <summary>
        /// Raw value from the file, possibly relative. Project.OEMConfigDir holds the resolved
        /// absolute form.
        /// </summary>
        public string OEMConfigDir { get; set; }

        /// <summary>
        /// Recomputed on every read and not deserialized, since it has no setter. Trailing slashes
        /// are trimmed so GetParent steps above the OEM folder itself: "C:\x\OEM\" becomes
        /// "C:\x\OEM", whose parent is "C:\x", giving "C:\x\Assets". It uses the raw OEMConfigDir,
        /// not the resolved one.
        /// </summary>
        public string AssetsDir => Path.Combine(Directory.GetParent(OEMConfigDir.Trim('\\', '/')).FullName, ASSETS_DIR);

        public string ActiveConfigDir { get; set; }

        public string TocsDir { get; set; }

        public string UIDir { get; set; }
    }


    /// <summary>
    /// Name holds the two-letter ISO language code, Culture the text taken from the file name, and
    /// NativeName the label used for deduplication.
    /// </summary>
    public class LanguageInfo
    {
        internal string Name = string.Empty;

        internal string Culture = string.Empty;

        public string NativeName { get; internal set; } = string.Empty;
    }
}
