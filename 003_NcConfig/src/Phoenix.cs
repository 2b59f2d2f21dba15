/*
 * Builds the program's configuration in a single shared instance. On first access to Instance it
 * creates one Lua interpreter, reads the embedded RSA key, deserializes Bootstrapper.cfg, and
 * exposes directory properties that resolve the bootstrapper paths against BootDir and cache them.
 * LoadSetting pushes those paths into the Lua table __Setting, runs each Setting.lua found in the
 * boot, default, OEM and active folders in that order, and copies the table into settingItems,
 * which the read-only indexer serves. App.cfg and PackUp.cfg then fill the name, version and
 * vendor fields, the vendor being RSA-decrypted. The interpreter stays open for DoFile and
 * DoString callers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Xml;
using System.Xml.Linq;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using LuaNet;
using NcConfig.ConfigHelper.Toc;

namespace NcConfig
{
	/// <summary>
	/// Description of ConfigHelper.
	/// </summary>
	public class Phoenix : DynamicObject, IDisposable
	{
		#region 配置文件名称

		/// <summary>
		/// 拓扑参数描述文件
		/// </summary>
		public const string TOPOLOGY_DESC_CONFIG = "TopologyDesc.cfg";

        /// <summary>
        /// 拓扑参数配置文件
        /// </summary>
        public const string THREE_LEVEL_CONFIG = "ThreeLevel.cfg";
		
		/// <summary>
		/// Mods DLL文件的名字，主要用来网关方式下载MOD，解析MOD函数。
		/// </summary>
        public const string MOD_DLL_FILE_NAME = "Mods.dll";

        /// <summary>
        /// MODZ DLL文件的名字，主要用来网关方式下载MOD，解析MOD函数。
        /// </summary>
        public const string MODZ_DLL_FILE_NAME = "ModsZ.dll";

        /// <summary>
        /// IO映射关系配置文件
        /// </summary>
        public const string IOMAP_FILE_NAME = "IOMap.cfg";

        /// <summary>
        /// IO描述信息配置文件
        /// </summary>
        public const string IO_DESC_FILE_NAME = "IODesc.cfg";

		/// <summary>
		/// IO映射关系DLL的名称，通过新建NCConfig来完成功能扩展。
		/// </summary>
        public const string IOMAP_DLL_FILE_NAME = "IOMap.cfg.dll";
		
		/// <summary>
		/// Bootstrapper.cfg中定义了Default及OEM存储的文件夹，AddIns插件的路径，Tocs的位置，Setting 参数 。
		/// Bootstrapper.cfg必须在Config.exe同目录下。
		/// </summary>
        public const string BOOTSTRAPPER_FILE_NAME = "Bootstrapper.cfg";
		
        /// <summary>
        /// 功能参数配置文件
        /// </summary>
        public const string CONFIG_FILE_NAME = "Config.cfg";

        /// <summary>
        /// 系统变量配置文件
        /// </summary>
        public const string SETTING_FILE_NAME = "Setting.lua";

        /// <summary>
        /// 系统变量配置文件保存，保证当前系统变量值，防止重复计算。
        /// </summary>
        public const string PRE_SETTING = "__Setting.";

        /// <summary>
        ///  保存Setting表名称
        /// </summary>
        public const string NAME_SETTING = "__Setting";

        /// <summary>
        /// 控件配置文件
        /// </summary>
        public const string TOCS_FILE_NAME = "Tocs.lua";
		#endregion
		
		/// <summary>
		/// Bootstrapper对象
		/// </summary>
		private Bootstrapper bootstrapper;

        // Lua
        private LuaNet.NLua lua;
		
		/// <summary>
		/// Cache for DefaultConfigDir; it stays null until the bootstrapper supplies a value, so an
		/// unconfigured folder is checked again on every read.
		/// </summary>
		private string _defaultConfigDir;

        /// <summary>
        /// 出厂配置文件夹，不需保存。通过Default来访问。
        /// </summary>
        public string DefaultConfigDir
        {
            // Resolves lazily: an absolute path is only normalized by Path.GetFullPath, while a
            // relative one is first combined with BootDir. Example: BootDir "C:\App\Bin\" and
            // "..\Default" give "C:\App\Default". It reads bootstrapper, so it is valid only after
            // LoadBootstrapper has run.
            get
            {
                if (_defaultConfigDir == null)
                {
                    // 如果Bootstrapper.cfg未配置
                    if (bootstrapper.DefaultConfigDir == null)
                    {
                        // This returns an empty string rather than null, so LoadSetting's null
                        // check still writes an empty DefaultConfigDir into Lua, while its later
                        // IsNullOrEmpty check skips the folder.
                        return string.Empty;
                    }
                    else if (Path.IsPathRooted(bootstrapper.DefaultConfigDir))
                    {
                        _defaultConfigDir = Path.GetFullPath(bootstrapper.DefaultConfigDir);
                    }
                    else
                    {
                        _defaultConfigDir = Path.GetFullPath(Path.Combine(BootDir, bootstrapper.DefaultConfigDir));
                    }
                }

                return _defaultConfigDir;
            }
        }		
		
		private string _oemConfigDir;

        /// <summary>
        /// OEM配置文件夹，通过OEM来访问。
        /// </summary>
        public string OEMConfigDir
		{
			// Same resolution as DefaultConfigDir, including the empty string when unconfigured,
			// which AssetsDir tests for.
			get
			{
				if (_oemConfigDir == null)
                {
                    // 如果Bootstrapper.cfg未配置
                    if (bootstrapper.OEMConfigDir == null)
                    {
                        return string.Empty;
                    }
                    else if (Path.IsPathRooted(bootstrapper.OEMConfigDir))
                    {
                        _oemConfigDir = Path.GetFullPath(bootstrapper.OEMConfigDir);
                    }
                    else
                    {
                        _oemConfigDir = Path.GetFullPath(Path.Combine(BootDir, bootstrapper.OEMConfigDir));
                    }
                }

                return _oemConfigDir;
			}
		}
		
		/// <summary>
		/// Cache for AssetsDir; it stays null while no OEM folder is configured.
		/// </summary>
		private string _assetsDir;
        /// <summary>
        /// OEM配置文件夹，通过OEM来访问；可取该文件，该文件夹同一级的Assets文件夹
        /// </summary>
        public string AssetsDir
        {
            get
            {
                if(_assetsDir == null)
                {
                    // Takes the OEM folder's parent. Example: OEM "C:\App\OEM" yields
                    // "C:\App\Assets"; if the configured path keeps a trailing separator, as in
                    // "C:\App\OEM\", GetParent returns the OEM folder itself and the result is
                    // "C:\App\OEM\Assets".
                    string _the_same_dir = string.IsNullOrEmpty(OEMConfigDir) ? null : Directory.GetParent(OEMConfigDir)?.FullName;
                    if (!string.IsNullOrEmpty(_the_same_dir))
                    {
                        _assetsDir = Path.Combine(_the_same_dir, "Assets");
                        _assetsDir = Path.GetFullPath(_assetsDir);
                    }
                }
                return _assetsDir;
            }
        }
		
		private string _activeConfigDir;

        /// <summary>
        /// 功能参数配置文件夹，最常用，通过Current来访问。
        /// </summary>
        public string ActiveConfigDir
		{
			// Same resolution as DefaultConfigDir but returns null when unconfigured; MachineDir,
			// DAC, PmtDir and the active Setting.lua all build on this folder.
			get
            {
                if (_activeConfigDir == null)
                {
                    string tempConfigDir = bootstrapper.ActiveConfigDir;

                    if (tempConfigDir == null)
                    {
                        return null;
                    }
                    else if (Path.IsPathRooted(tempConfigDir))
                    {
                        _activeConfigDir = Path.GetFullPath(tempConfigDir);
                    }
                    else
                    {
                        _activeConfigDir = Path.GetFullPath(Path.Combine(BootDir, tempConfigDir));
                    }                    
                }
				
                return _activeConfigDir;
            }
		}
		
		private string _addInsDir;

        /// <summary>
        /// 获取插件加载路径。
        /// </summary>
        public string AddInsDir
        {
            // Resolved like ActiveConfigDir, returning null when Bootstrapper.cfg has no AddInsDir
            // entry.
            get
            {
                if (_addInsDir == null)
                {
                    if (bootstrapper.AddInsDir == null)
                    {
                        return null;
                    }
                    else if (Path.IsPathRooted(bootstrapper.AddInsDir))
                    {
                        _addInsDir = Path.GetFullPath(bootstrapper.AddInsDir);
                    }
                    else
                    {
                        _addInsDir = Path.GetFullPath(Path.Combine(BootDir, bootstrapper.AddInsDir));
                    }
                }

                return _addInsDir;
            }
        }

		private string _tocsDir;
		
		/// <summary>
		/// Toc.lua 文件夹路径。
		/// </summary>
		public string TocsDir
		{
			// Same resolution; LoadSetting publishes the result to Lua as __Setting.TocsDir.
			get
            {
                if (_tocsDir == null)
                {
                    if (bootstrapper.TocsDir == null)
                    {
                        return null;
                    }
                    else if (Path.IsPathRooted(bootstrapper.TocsDir))
                    {
                        _tocsDir = Path.GetFullPath(bootstrapper.TocsDir);
                    }
                    else
                    {
                        _tocsDir = Path.GetFullPath(Path.Combine(BootDir, bootstrapper.TocsDir));
                    }
                }

                return _tocsDir;
            }
		}
		
		private string _uiDir;

        /// <summary>
        /// 控件文件夹，文件在其下的“控件名/布局名.plt”。
        /// </summary>
        public string UIDir
        {
            // Same resolution as the other folders, with null when unconfigured.
            get
            {
                if (_uiDir == null)
                {
                    if (bootstrapper.UIDir == null)
                    {
                        return null;
                    }
                    else if (Path.IsPathRooted(bootstrapper.UIDir))
                    {
                        _uiDir = Path.GetFullPath(bootstrapper.UIDir);
                    }
                    else
                    {
                        _uiDir = Path.GetFullPath(Path.Combine(BootDir, bootstrapper.UIDir));
                    }
                }

                return _uiDir;
            }
        }

        private string _machineDir;
		
		/// <summary>
		/// 加工过程数据存储文件夹
		/// </summary>
		public string MachineDir
		{
			// Unlike the other folders, this getter writes to disk and creates the folder when it
			// is missing. Without a bootstrapper entry it falls back to "Machine" under
			// ActiveConfigDir; with neither it returns null and caches nothing.
			get
            {
                if (_machineDir == null)
                {
                    //如果Bootstrapper中配置了MachineDir
                    if (bootstrapper.MachineDir != null)
                    {
                        if (Path.IsPathRooted(bootstrapper.MachineDir))
                        {
                            _machineDir = Path.GetFullPath(bootstrapper.MachineDir);
                        }
                        else
                        {
                            _machineDir = Path.GetFullPath(Path.Combine(BootDir, bootstrapper.MachineDir));
                        }
                    }
                    //如果Bootstrapper中未配置MachineDir, 则默认写到 ActiverConfigDir/Machine
                    else if (ActiveConfigDir != null)
                    {
                        // The trailing "/" keeps a trailing separator in the result, e.g.
                        // "C:\App\Active\Machine\".
                        _machineDir = Path.GetFullPath(Path.Combine(ActiveConfigDir, @"Machine/"));
                    }

                    //最后判断该目录是否存在，如果不存在则创建一个新的。
                    if (!string.IsNullOrEmpty(_machineDir) && !Directory.Exists(_machineDir))
                    {
                        Directory.CreateDirectory(_machineDir);
                    }
                }

                return _machineDir;
            }
		}
		
		private string _dacDir;

        /// <summary>
        /// 运行时刀路缓冲区。
        /// </summary>
        public string DAC
        {
            // Recomputed on every read rather than cached, and it creates "_DAC" under
            // ActiveConfigDir when that folder is missing; with no active folder it returns null.
            get
            {
                // 目录最后必须有\\
                if (ActiveConfigDir != null)
                {
                    // 目录最后必须有\\
                    _dacDir = Path.GetFullPath(Path.Combine(ActiveConfigDir, @"_DAC/"));
                }

                // 如果不存在，则创建
                if (!string.IsNullOrEmpty(_dacDir) && !Directory.Exists(_dacDir))
                {
                    Directory.CreateDirectory(_dacDir);
                }

                return _dacDir;
            }
        }

        private string _pmtsDir;

        /// <summary>
        /// Pmt标签。
        /// </summary>
        public string PmtDir
        {
            // Works like DAC for the "Pmts" folder under ActiveConfigDir, including the directory
            // creation on each read.
            get
            {
                // 目录最后必须有\\
                if (ActiveConfigDir != null)
                {
                    // 目录最后必须有\\
                    _pmtsDir = Path.GetFullPath(Path.Combine(ActiveConfigDir, @"Pmts/"));
                }

                // 如果不存在，则创建
                if (!string.IsNullOrEmpty(_pmtsDir) && !Directory.Exists(_pmtsDir))
                {
                    Directory.CreateDirectory(_pmtsDir);
                }

                return _pmtsDir;
            }
        }

		/// <summary>
		/// 启动程序目录，以命令行同目录运行。
		/// </summary>
		public string BootDir
		{
			// Comes from ConfigManager.BaseDirectory, so add-in tree entries can move it away from
			// the executable's folder; every relative bootstrapper path is resolved against it.
			get
            {
                return ConfigManager.BaseDirectory;
            }
		}
		
		/// <summary>
		/// 安装目录，默认为启动程序目录的上级目录。
		/// </summary>
		public string InstallDir
		{
			get
            {
                // Trailing separators are trimmed first because GetParent of "C:\App\Bin\" would
                // return "C:\App\Bin"; trimmed, it gives "C:\App".
                return Directory.GetParent(BootDir.Trim('/', '\\')).FullName;
            }
		}
		
		/// <summary>
		/// 程序进程名称(不带文件的扩展名)。
		/// </summary>
		private string processName = string.Empty;
		
		/// <summary>
		/// 程序进程名称(不带文件的扩展名)。
		/// </summary>
		public string ProcessName
		{
			get
			{
                // Filled from ConfigManager on first read.
                if(string.IsNullOrWhiteSpace(processName))
                {
                    processName = ConfigManager.ProcessName;
                }
                return processName;
            }
		}

        /// <summary>
        /// 应用程序名称(App.cfg中配置)
        /// </summary>
        private string appName = "MelroRix";

        /// <summary>
        /// 应用程序名称(App.cfg中配置)
        /// </summary>
        public string AppName
        {
            get
            {
                // LoadAppConfig replaces the initial name with the Name element, or with null when
                // App.cfg lacks it; a blank name falls back to the processName field.
                if(string.IsNullOrWhiteSpace(appName))
                {
                    return processName;
                }
                return appName;
            }
        }

        /// <summary>
        /// 安装后的应用程序名称
        /// </summary>
        private string setupName;

        /// <summary>
        /// 安装后的应用程序名称
        /// </summary>
        public string SetupName
        {
            get
            {
                return setupName;
            }
            set
            {
                // The equality checks in these setters only skip redundant assignments; nothing
                // else happens on a change.
                if (setupName == value)
                {
                    return;
                }
                setupName = value;
            }
        }

        /// <summary>
        /// 版本
        /// </summary>
        private string version;

        /// <summary>
        /// 版本
        /// </summary>
        public string Version
        {
            get
            {
                return version;
            }
            set
            {
                if (version == value)
                {
                    return;
                }
                version = value;
            }
        }

        /// <summary>
        /// 版本分类
        /// </summary>
        private string versionLevel;

        /// <summary>
        /// 版本分类
        /// </summary>
        public string VersionLevel
        {
            get
            {
                return versionLevel;
            }
            set
            {
                if (versionLevel == value)
                {
                    return;
                }
                versionLevel = value;
            }
        }

        /// <summary>
        /// 厂商(PackUp.cfg中配置)
        /// </summary>
        private string vendor = "Bravevia";

        /// <summary>
        /// 获取App.cfg文件路径
        /// </summary>
        public string AppCfgFilePath
        {
            get
            {
                // Always BootDir plus App.cfg; LoadAppConfig checks whether the file exists.
                return Path.Combine(BootDir, APP_CFG_FILE_NAME);
            }
        }

        /// <summary>
        /// 获取PackUp.cfg文件路径
        /// </summary>
        private string packUpCfgFilePath = string.Empty;
        /// <summary>
        /// 获取PackUp.cfg文件路径
        /// </summary>
        public string PackUpCfgFilePath
        {
            get
            {
                // Prefers BootDir\PackUp\PackUp.cfg, otherwise returns
                // BootDir\Tools\PackUp\PackUp.cfg without checking it and leaves the existence
                // test to LoadPackUpConfig; the field is rewritten on every read.
                packUpCfgFilePath = Path.Combine(BootDir, PACK_UP_FOLDER, PACK_UP_CFG_FILE_NAME);
                if(!File.Exists(packUpCfgFilePath))
                {
                    packUpCfgFilePath = Path.Combine(BootDir, TOOLS_FOLDER, PACK_UP_FOLDER, PACK_UP_CFG_FILE_NAME);
                }
                return packUpCfgFilePath;
            }
        }

        /// <summary>
        /// 厂商(PackUp.cfg中配置)
        /// </summary>
        public string Vendor
		{
			get
            {
                return vendor;
            }
			set
            {
                if (vendor == value)
                {
                    return;
                }
                vendor = value;
            }
		}

        /// <summary>
        /// 记录系统全部变量
        /// </summary>
        private readonly ConcurrentDictionary<string, object> settingItems = new ConcurrentDictionary<string, object>();
		
		#region 配置文件名称
        /// <summary>
        /// 应用程序配置文件
        /// </summary>
		public const string APP_CFG_FILE_NAME = "App.cfg";
		
		/// <summary>
		/// 解密工具配置文件
		/// </summary>
		public const string PACK_UP_CFG_FILE_NAME = "PackUp.cfg";
		
		/// <summary>
		/// 解密工具所在的文件夹名称
		/// </summary>
		public const string PACK_UP_FOLDER = "PackUp";
		
		/// <summary>
		/// 工具集所在的文件夹名称
		/// </summary>
		public const string TOOLS_FOLDER = "Tools";
		#endregion
		
		/// <summary>
		/// Prefix_G
		/// </summary>
		public static string Prefix_G
		{
			get
            {
                // Matches the Lua table set up in Init, where Phoenix.G is the same table as __G.
                return "Phoenix.G.";
            }
		}

        /// <summary>
        /// Prefix_G
        /// </summary>
        public static string Brief_Prefix_G
        {
            get
            {
                return "G.";
            }
        }

        /// <summary>
        /// Prefix_Sharp
        /// </summary>
        public static string Prefix_Sharp
        {
            get
            {
                return "#";
            }
        }
		
		/// <summary>
		/// Manifest resource name of the embedded key read by ReadPrivateKey; a missing resource
		/// makes GetManifestResourceStream return null, the read then throws and Init fails.
		/// </summary>
		private static readonly string privateKeyFile = "NcConfig.ConfigHelper.Resources.PrivateKey";

		/// <summary>
		/// Holds the resource contents as text, and Decrypt base64-decodes it into the XML key
		/// string, so Init has to fill it before any decryption.
		/// </summary>
		private static string privateKey = string.Empty;

		/// <summary>
		/// Private, so the only instance comes from Instance, which runs Init.
		/// </summary>
		private Phoenix()
		{
		}

		private static Phoenix instance = null;

		/// <summary>
		/// 作为插件
		/// </summary>
		public static Phoenix Instance
		{
			get
            {
                // Built lazily; when Init reports failure the half-built object is dropped,
                // Instance returns null, and the next access starts again with a new interpreter.
                if (instance == null)
                {
                    instance = new Phoenix();
                    if (!instance.Init())
                    {
                        instance = null;
                    }
                }

                return instance;
            }
		}

		private bool Init()
		{
			bool initSuccessfully = true;
			try
			{
				lua = new LuaNet.NLua();
				// Phoenix.G and __G are one table and Phoenix.G.Setting is __Setting, so a script
				// may write "Phoenix.G.x" or "__G.x", and values written to __Setting also appear
				// under Phoenix.G.Setting.
				lua.DoString("Phoenix={}");
				lua.DoString("__G={}");
				lua.DoString("__Setting={}");  // 存放缓存计算值
				lua.DoString("Phoenix.G=__G");  // 兼容配置信息
				lua.DoString("Phoenix.G.Setting=__Setting");

				// 防止alias的dll使用了import_type
				lua.DoString("function Load_Assembly(aby) end");
				// Replaces luanet.import_type with a function returning Load_Assembly, which
				// ignores its argument and does nothing, so a script calling import_type gets back
				// a no-op function instead of a .NET type.
				lua.DoString("luanet.import_type = function() return Load_Assembly end");
				// Order matters: the key has to be read before LoadPackUpConfig decrypts the
				// vendor, and LoadBootstrapper has to precede LoadSetting because every directory
				// property reads the bootstrapper.
				ReadPrivateKey();

                // Bootstrapper
                LoadBootstrapper();

				// Setting 
				LoadSetting();

				// 缓存值
				LoadCache();

				// App.cfg
				LoadAppConfig();

				// PackUp.cfg
				LoadPackUpConfig();
			}
			catch(XmlException ex)
			{
				// XElement.Load in LoadAppConfig and LoadPackUpConfig raises XmlException
				// directly; this branch shows the file and message, then ends the process with
				// exit code 1.
				initSuccessfully = false;
				MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.FileParseError"), ex.SourceUri, ex.Message));
				Environment.Exit(1);
			}
			catch (Exception ex)
			{
				initSuccessfully = false;
				// XmlSerializer reports parse errors wrapped one level deep, so a malformed
				// Bootstrapper.cfg also exits here; any other failure, such as a missing key
				// resource or a decryption error, only makes Init return false.
				if (ex.InnerException != null)
				{
					XmlException xmlException = ex.InnerException as XmlException;
					if (xmlException != null)
					{
						MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.FileParseError"), xmlException.SourceUri, xmlException.Message));
						Environment.Exit(1);
					}
				}
			}

			return initSuccessfully;
		}

		private static void ReadPrivateKey()
		{
            // The whole stream is read into one buffer sized from its Length and turned into text
            // with the system default code page.
            using (Stream privateKeyStream = System.Reflection.Assembly.GetAssembly(typeof(Phoenix)).GetManifestResourceStream(privateKeyFile))
            {
                byte[] privateKeyBytes = new byte[privateKeyStream.Length];
                privateKeyStream.Read(privateKeyBytes, 0, privateKeyBytes.Length);
				
                privateKey = Encoding.Default.GetString(privateKeyBytes);
            }
        }
        
        public static string Decrypt(string str)
        {
        	if (string.IsNullOrWhiteSpace(str))
        	{
        		return null;
        	}
        	
        	// The stored key is itself base64: decoding it gives the XML key string that
        	// RSADecrypt loads. str has to be base64 ciphertext, and a blank str returns null
        	// rather than throwing.
        	return RSADecrypt(Encoding.Default.GetString(Convert.FromBase64String(privateKey)), str);
        }
        
        private static string RSADecrypt(string xmlPublicKey, string content)
		{	
			string decryptContent = string.Empty;
			
			using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
			{
				// Decryption needs the private parameters in the loaded XML key; fOAEP false
				// selects PKCS#1 v1.5 padding, and the plain bytes are read with the default code
				// page.
				rsa.FromXmlString(xmlPublicKey);
				// Bad base64 or a non-matching key throws here, and neither Decrypt nor this
				// method catches it.
				byte[] decryptData = rsa.Decrypt(Convert.FromBase64String(content), false);
				decryptContent = Encoding.Default.GetString(decryptData);
			}
			
			return decryptContent;
		}

        public Dictionary<string, List<string>> TocsDict
        {
            get
            {
                // 添加Tocs的UserControl参数,名称，源
                Dictionary<string, List<string>> tocsDict = new Dictionary<string, List<string>>();
                // Built fresh on every read by listing every file below each toc folder
                // recursively, so each access touches the disk; ToList snapshots TocService's
                // dictionary before enumeration, and a missing folder makes GetFiles throw.
                foreach (KeyValuePair<string, TocDirectory> tocDirDic in TocService.Instance.TocsDictionary.ToList())
                {
                    string key = tocDirDic.Key;
                    string[] sourcesArray = Directory.GetFiles(tocDirDic.Value.DirectoryInfo.FullName, "*", SearchOption.AllDirectories);
                    if (!tocsDict.ContainsKey(key))
                    {
                        tocsDict.Add(key, new List<string>(sourcesArray));
                    }
                }

                return tocsDict;
            }
        }

		/// <summary>
		/// 索引功能参数。
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public object this[string key]
		{
			// Values come from settingItems, filled once during Init from the Lua __Setting table,
			// so later DoString or DoFile changes to __Setting are not seen here. An unknown key
			// returns null, and a null key makes TryGetValue throw, which is rethrown with the
			// localized message.
			get
            {
                try
                {
                    object retSetting;
                    settingItems.TryGetValue(key, out retSetting);
                    return retSetting;
                }
                catch (Exception ex)
                {
                    throw new Exception(
                        string.Format(
                            ResourceService.GetString("NcConfig.ConfigHelper.FailedToFindSetting"), key, ex.Message));
                }
            }
			set
            {
                // Settings are read-only through the indexer, so any assignment throws.
                throw new Exception(
                        ResourceService.GetString("NcConfig.ConfigHelper.SettingIsReadOnly"));
            }
		}
        
        #region 加载Bootstrapper文件
        private void LoadBootstrapper()
        {
            string boostrapperFile = Path.Combine(BootDir, BOOTSTRAPPER_FILE_NAME);
            // Without Bootstrapper.cfg every path in the empty Bootstrapper is null, so
            // ActiveConfigDir, AddInsDir, TocsDir, UIDir, MachineDir, DAC and PmtDir give null,
            // and DefaultConfigDir and OEMConfigDir give empty strings.
            if (!File.Exists(boostrapperFile))
            {
                bootstrapper = new Bootstrapper();
                return;
            }

            XmlReaderSettings xr = new XmlReaderSettings() { IgnoreWhitespace = true, IgnoreComments = true };
            using (XmlReader xrs = XmlReader.Create(boostrapperFile, xr))
            {
                // XmlSerializer expects a root element named Bootstrapper whose child elements
                // carry the property names; unknown elements are ignored.
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(Bootstrapper));
                bootstrapper = serializer.Deserialize(xrs) as Bootstrapper;
            }
        }
        #endregion

        #region 加载Setting.lua文件
        /// <summary>
        /// 加载Setting文件
        /// </summary>
        private void LoadSetting()
        {
            bool findSetting = false;

            // 加载搜寻目录
            if (BootDir != null)
            {
                // Each path is written as a Lua single-quoted string, with backslashes turned into
                // forward slashes before quotes are escaped so the escaping backslash is not
                // itself converted. Example: C:\A'B becomes 'C:/A\'B'.
                lua.DoString(string.Format("__Setting.BootDir='{0}'", BootDir.Replace("\\", "/").Replace("'", "\\'")));
            }
            
            if(ActiveConfigDir != null)
            {
                lua.DoString(string.Format("__Setting.ActiveConfigDir='{0}'", ActiveConfigDir.Replace("\\", "/").Replace("'", "\\'")));
            }

            // OEMConfigDir and DefaultConfigDir are never null, so these two entries are written
            // as empty strings when unconfigured.
            if(OEMConfigDir != null)
            {
                lua.DoString(string.Format("__Setting.OEMConfigDir='{0}'", OEMConfigDir.Replace("\\", "/").Replace("'", "\\'")));
            }

            if (DefaultConfigDir != null)
            {
                lua.DoString(string.Format("__Setting.DefaultConfigDir='{0}'", DefaultConfigDir.Replace("\\", "/").Replace("'", "\\'")));
            }

            if(AddInsDir != null)
            {
                lua.DoString(string.Format("__Setting.AddInsDir='{0}'", AddInsDir.Replace("\\", "/").Replace("'", "\\'")));
            }

            if (TocsDir != null)
            {
                lua.DoString(string.Format("__Setting.TocsDir='{0}'", TocsDir.Replace("\\", "/").Replace("'", "\\'")));
            }

            if(UIDir != null)
            {
                lua.DoString(string.Format("__Setting.UIDir='{0}'", UIDir.Replace("\\", "/").Replace("'", "\\'")));
            }

            // Reading MachineDir, PmtDir and DAC here creates those folders on disk as a side
            // effect.
            if(MachineDir != null)
            {
                lua.DoString(string.Format("__Setting.MachineDir='{0}'", MachineDir.Replace("\\", "/").Replace("'", "\\'")));
            }

            if (PmtDir != null)
            {
                lua.DoString(string.Format("__Setting.PmtDir='{0}'", PmtDir.Replace("\\", "/").Replace("'", "\\'")));
            }

            if (DAC != null)
            {
                lua.DoString(string.Format("__Setting.DAC='{0}'", DAC.Replace("\\", "/").Replace("'", "\\'")));
            }

            // The Setting.lua files run in the same interpreter in the order boot, default, OEM,
            // active, so a later file can overwrite values set by an earlier one and can use the
            // directory entries written above.
            string bootSettingFile = Path.Combine(BootDir, SETTING_FILE_NAME);
            if (File.Exists(bootSettingFile))
            {
                try
                {
                    lua.DoFile(bootSettingFile);
                    findSetting = true;
                }
                catch 
                {
                    // A failing file is logged to the build message view and loading goes on;
                    // findSetting ends up reflecting the last existing file, so a failure there
                    // resets it to false and skips the copy below.
                    findSetting = false;
                    TaskService.BuildMessageViewCategory.AppendLine(ResourceService.GetString("NcConfig.FileDamage") + bootSettingFile);
                }
            }

            if (!string.IsNullOrEmpty(DefaultConfigDir))
            {
                string defaultSettingFile = Path.Combine(DefaultConfigDir, SETTING_FILE_NAME);
                if (File.Exists(defaultSettingFile))
                {
                    try
                    {
                        lua.DoFile(defaultSettingFile);
                        findSetting = true;
                    }
                    catch 
                    {
                        findSetting = false;
                        TaskService.BuildMessageViewCategory.AppendLine(ResourceService.GetString("NcConfig.FileDamage") + defaultSettingFile);
                    }
                }
            }

            if (!string.IsNullOrEmpty(OEMConfigDir))
            {
                string oemSettingFile = Path.Combine(OEMConfigDir, SETTING_FILE_NAME);
                if (File.Exists(oemSettingFile))
                {
                    try
                    {
                        lua.DoFile(oemSettingFile);
                        findSetting = true;
                    }
                    catch 
                    {
                        findSetting = false;
                        TaskService.BuildMessageViewCategory.AppendLine(ResourceService.GetString("NcConfig.FileDamage") + oemSettingFile);
                    }
                }
            }

            if (ActiveConfigDir != null)
            {
                string currentSettingFile = Path.Combine(ActiveConfigDir, SETTING_FILE_NAME);
                if (File.Exists(currentSettingFile))
                {
                    try
                    {
                        lua.DoFile(currentSettingFile);
                        findSetting = true;
                    }
                    catch 
                    {
                        findSetting = false;
                        TaskService.BuildMessageViewCategory.AppendLine(ResourceService.GetString("NcConfig.FileDamage") + currentSettingFile);
                    }
                }
            }

            if (!findSetting)
            {
                return;
            }
            
            // Each key is read back through the dotted path "__Setting.key"; nil values are
            // skipped, and TryAdd keeps the first value stored for a key.
            object objSetting = lua[NAME_SETTING];
            foreach (KeyValuePair<object, object> item in lua.GetTableItems(objSetting))
            {
                object objSettingValue = lua[PRE_SETTING + item.Key.ToString()];
                if (objSettingValue != null)
                {
                    settingItems.TryAdd(item.Key.ToString(), objSettingValue);
                }
            }
        }

        /// <summary>
        /// 加载当前虚拟机中的所有参数。
        /// </summary>
        private void LoadCache()
        {
            // Reads the same __Setting table again, and TryAdd leaves LoadSetting's entries
            // unchanged, so this mainly fills settingItems when no Setting.lua ran and only the
            // directory entries written by LoadSetting exist.
            Dictionary<object, object> dictionaryPhoenxValues = lua.GetTableItemsByPath(NAME_SETTING);
            if (dictionaryPhoenxValues == null)
            {
                return;
            }
            foreach (KeyValuePair<object, object> keyValuePair in dictionaryPhoenxValues)
            {
                if (keyValuePair.Key != null && keyValuePair.Value != null)
                {
                    settingItems.TryAdd(keyValuePair.Key.ToString(), keyValuePair.Value);
                }
            }
        }
        #endregion

        #region 加载App.cfg文件
        private void LoadAppConfig()
        {
        	if (!File.Exists(AppCfgFilePath))
        	{
        		return;
        	}
        	
        	XElement xElement = XElement.Load(AppCfgFilePath);
        	// Each missing element yields null through ?. and overwrites the field, including the
        	// initial application name.
        	appName = xElement.Element("Name")?.Value;
			setupName = xElement.Element("SetupName")?.Value;
			version = xElement.Element("Version")?.Value;
        	versionLevel = xElement.Element("VersionLevel")?.Value;
        }
        #endregion
        
        #region 加载PackUp.cfg文件
        /// <summary>
        /// 加载PackUp.cfg文件
        /// </summary>
        private void LoadPackUpConfig()
        {
        	if (!File.Exists(PackUpCfgFilePath))
        	{
        		return;
        	}
        	
        	XElement xElement = XElement.Load(PackUpCfgFilePath);
			// The local vendor shadows the field; a missing Vendor element passes null to Decrypt,
			// which returns null, so the initial vendor is kept. Decryption errors propagate to
			// Init, which then returns false.
			string vendor = Decrypt(xElement.Element("Vendor")?.Value);
			
			if (!string.IsNullOrWhiteSpace(vendor))
			{
				Vendor = vendor;
			}
        }
        #endregion

        /// <summary>
        /// 宿主执行文件。
        /// </summary>
        /// <param name="path"></param>
        public void DoFile(string path)
        {
            // Runs in the same interpreter as the Setting.lua files, so the script sees and can
            // change Phoenix, __G and __Setting; settingItems is not refreshed.
            lua.DoFile(path);
        }

        /// <summary>
        /// 执行lua 脚本。
        /// </summary>
        /// <param name="text"></param>
        public object[] DoString(string text)
        {
            // Returns whatever values the executed chunk returns, as handed back by the
            // interpreter.
            return (lua.DoString(text));
        }

        /// <summary>
        ///  表格数据导出。
        /// </summary>
        /// <param name="luaTable"></param>
        /// <returns></returns>
        public Dictionary<object, object> GetTableItems(object luaTable)
        {
            return (lua.GetTableItems(luaTable));
        }

        /// <summary>
        /// 依据表格数据的路径导出表格数据。
        /// </summary>
        /// <param name="luaTableName"></param>
        /// <returns></returns>
        public Dictionary<object, object> GetTableItemsByPath(string luaTableName)
        {
            return (lua.GetTableItemsByPath(luaTableName));
        }

        public void Dispose()
        {
            // Releases the interpreter shared by every Lua method of this class.
            lua.Dispose();
        }
    }
}
