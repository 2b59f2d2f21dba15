/*
 * Keeps the list of saved machine configurations, each stored as a folder under an assets
 * directory, and lets the user switch, import, delete, rename, sort and merge them. A lazily
 * created singleton builds the list on first access: it reads each folder's Config.cfg for its
 * names and machine model, marks the folder whose model matches the running machine as active, and
 * saves the running configuration as a new folder when none matches. Switching runs on a
 * BackgroundWorker. It saves the OEM and active directories back into the current folder, clears
 * them, copies the target folder in, and then asks the machine view model to reload. Component and
 * tool-magazine summaries come from Tocs.lua, ChangeTool.pmtx and ToolCylinders.pmtx, translated
 * through ComponentDesc.xml, and are rebuilt for the active entry whenever the machine or its
 * ToolMagazine addin reports a change. In merge mode, CopyDirectory folds IOMap.cfg, Bitport.cfg
 * and NC program files into existing copies instead of overwriting them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using System.Windows;
using System.Windows.Forms;
using GalaSoft.MvvmLight;
using Machine;
using NLua.Exceptions;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml.Linq;
using ConfigManagement.DialogBox;
using System.Threading;
using Bravevia.Phoenix.ExternalLibrary;

namespace NcConfig
{
	public class ConfigManagementViewModel : ViewModelBase
	{
		/// <summary>
		/// Shared machine view model. Its OEMPath, ActivePath and DefaultPath are the live and
		/// fallback directories that every file operation here reads or writes.
		/// </summary>
		MachineComponentsViewModel machine;
        /// <summary>
        /// Backing field for Instance; it stays null until the getter first runs.
        /// </summary>
        private static ConfigManagementViewModel instance;
        /// <summary>
        /// Direction for the next SortListByName call: true sorts ascending, false descending. The
        /// flag flips after each sort that actually runs.
        /// </summary>
        private bool OrderFlag = true;  // 排序开关
        /// <summary>
        /// Cache for AssetsDir. It stays empty until the getter first derives it from the machine's
        /// OEM path.
        /// </summary>
        private string assetsDir = "";  // Assets中保存OEMConfigs的目录路径
        /// <summary>
        /// Raw text cached by DefaultToolMagazine. It is passed through StringParser on every read,
        /// not when it is stored.
        /// </summary>
        private string defaultToolMagazine = "";
		private ObservableCollection<ConfigInfo> configCollection = new ObservableCollection<ConfigInfo>();
        /// <summary>
        /// Entry that GetConfigInfo or the switch worker marked active. DoWork saves the live
        /// directories back into its ConfigPath before it loads another entry.
        /// </summary>
        private ConfigInfo currentConfig;   // 当前特定配置
        /// <summary>
        /// 单例模式
        /// </summary>
        public static ConfigManagementViewModel Instance
        {
            // Built on first read. Construction runs GetConfigInfo, so the first access scans the
            // assets folder and may create and register a new configuration folder.
            get
            {
                return ConfigManagementViewModel.instance
                       ?? (ConfigManagementViewModel.instance = new ConfigManagementViewModel());
            }

            private set { ConfigManagementViewModel.instance = value; }
        }

		/// <summary>
		/// Evaluated once in the static initializer: the parent of the directory that
		/// Directory.GetParent returns for ConfigManager.BaseDirectory. The switch worker reads
		/// Data\Parameter\ParamView.xml under this root.
		/// </summary>
		public static string RootDirectory = Directory.GetParent(ConfigManager.BaseDirectory).Parent.FullName;
        
		/// <summary>
		/// Serializes DeleteDirectory, which is called from the UI thread, from the switch worker
		/// and from the threads started by DeleteConfig and ConfigImport. Monitor locks are
		/// re-entrant, so the recursive calls inside DeleteDirectory do not block on themselves.
		/// </summary>
		private static object locker = new object();

        /// <summary>
        /// 构造函数
        /// </summary>
        private ConfigManagementViewModel()
        {
            // Must be assigned before GetConfigInfo, because AssetsDir and the active-model check
            // both read paths from the machine view model.
            this.machine = MachineComponentsViewModel.Instance;
            this.GetConfigInfo();   // 初始化所有配置信息
            // Any machine modification rebuilds only the entries flagged IsActive. Inactive
            // entries keep the summaries read when they were loaded or imported.
            this.machine.IsModifiedChanged += delegate { 
                this.UpdateComponentInfo();         // 组件列表
                this.UpdateToolMagazineInfo();      // 刀库类型
            };
            // Hooks only the addins named ToolMagazine that exist now; addins added later are not
            // subscribed.
            foreach(var scAddin in this.machine.Addins)  // 刀库类型修改
            {
				if (scAddin.Name == "ToolMagazine")
				{
					scAddin.IsModifiedChanged += delegate {this.UpdateToolMagazineInfo();};
				}
            }
        }

        /// <summary>
        /// 初始化所有配置信息
        /// </summary>
        private void GetConfigInfo()
        {
            // All failures in the scan are only logged. Entries added before the exception stay in
            // the collection, and CurrentConfig may remain null.
            try
            {
                if (!Directory.Exists(this.AssetsDir))
                {
                    Directory.CreateDirectory(this.AssetsDir);
                }
                bool hasActive = false;
                // Each subfolder counts as one configuration, and serial numbers follow the
                // running count, starting at 1. If several folders match the running model, all of
                // them get IsActive, and the last one scanned becomes CurrentConfig.
                foreach (string dir in Directory.GetDirectories(this.AssetsDir))
                {
                    // GetConfigName parses Config.cfg on each call and returns two empty strings
                    // if it cannot read the name.
                    string chnName = GetConfigName(dir)[0];
                    string engName = GetConfigName(dir)[1];
                    ConfigInfo info = new ConfigInfo(this.ConfigCollection.Count + 1, chnName, engName, dir);
                    // The match is decided by MachineModel.Equals between this folder's Config.cfg
                    // and the running machine's Config.cfg (OEM, then active, then default).
                    if (this.TargetOemIsActiveConfig(dir))
                    {
                        info.IsActive = true;
                        this.CurrentConfig = info;
                        hasActive = true;
                    }
                    // The summaries are read after IsActive is set, because for the active entry
                    // GetComponentInfo and GetToolMagazineInfo prefer the live OEM and active
                    // files over the folder's own files.
                    this.GetComponentInfo(info);
                    this.GetToolMagazineInfo(info);
                    this.ConfigCollection.Add(info);
                }
                if (!hasActive)
                {
                    // 没有与当前机型匹配的配置时，将当前配置保存为新配置
                    string newDir = GetUnUsedPath(this.AssetsDir, "OEMConfig_");
                    // The OEM directory is copied first. The active directory is then merged on
                    // top, so existing IOMap.cfg, Bitport.cfg and NC program files are combined
                    // rather than replaced.
                    this.CopyDirectory(this.machine.OEMPath, newDir, true);
                    this.CopyDirectory(this.machine.ActivePath, newDir, true);
                    // If neither source held Config.cfg, the default one is copied in. If the
                    // default is also missing, the throw reaches the catch: the new folder remains
                    // on disk but is not added to the list.
                    string configPath = Path.Combine(newDir, "Config.cfg");
                    if (!File.Exists(configPath))
                    {
                        string defConfigPath = Path.Combine(this.machine.DefaultPath, "Config.cfg");
                        if (File.Exists(defConfigPath))
                        {
                            File.Copy(defConfigPath, configPath);
                        }
                        else
                        {
                            throw new Exception("No Config.cfg in DefaultConfig.");
                        }
                    }
                    // The names are read from the Config.cfg just copied, so the snapshot starts
                    // with the running configuration's own names.
                    string newChnName = GetConfigName(newDir)[0];
                    string newEngName = GetConfigName(newDir)[1];
                    // The new names are compared with each existing entry in collection order.
                    // While a name equals that entry's name, "_副本" is appended to the Chinese name
                    // or "_copy" to the English name.
                    foreach (var item in this.ConfigCollection)
                    {
                        while (item.ChineseName.Equals(newChnName))
                        {
                            newChnName += "_副本";
                        }
                        while (item.EnglishName.Equals(newEngName))
                        {
                            newEngName += "_copy";
                        }
                    }
                    // The adjusted names are written into the new folder's Config.cfg, so the next
                    // scan reads the same names that are shown now.
                    SetConfigName(newChnName, newEngName, newDir);
                    // The snapshot becomes the active entry and CurrentConfig, because it is by
                    // construction what is currently loaded.
                    ConfigInfo newInfo = new ConfigInfo(this.ConfigCollection.Count + 1, newChnName, newEngName, newDir);
                    newInfo.IsActive = true;
                    this.CurrentConfig = newInfo;
                    this.GetComponentInfo(newInfo);
                    this.GetToolMagazineInfo(newInfo);
                    this.ConfigCollection.Add(newInfo);
                }
            }
            catch (Exception e)
            {
                TaskService.BuildMessageViewCategory.AppendLine("Get config info error: " + e.Message);
            }
        }

		/// <summary>
		/// Returns a full path under parent, named prefix plus a number. With no matching folders,
		/// or no number at or below 0, the result is prefix+"0". With numbers 0,1,3, the range 0..4
		/// minus those leaves 2 and 4, so prefix+"2" fills the gap.
		/// </summary>
		public static string GetUnUsedPath(string parent,string prefix)
		{
			string result=Path.Combine(parent,prefix+"0");
			// GetDirectories returns full paths. Each is reduced to its folder name with every
			// occurrence of the prefix removed, leaving the numeric part plus any suffix text.
			var dirs = Directory.GetDirectories(parent, prefix+"*").ToList();
			dirs = dirs.ConvertAll<string>(s => new DirectoryInfo(s).Name.Replace(prefix,""));
			// The names are joined by newlines so the multiline digit pattern collects every run
			// of digits. For example, "2_copy3" contributes both 2 and 3.
			string allDigit = String.Join("\n", dirs);
			Regex reg = new Regex("\\d{1,}", RegexOptions.Multiline);
			List<int> nums = reg.Matches(allDigit).Cast<Match>().Select(m =>
			{
				// A digit run too large for int fails TryParse and becomes -1. That value also
				// satisfies the Min() <= 0 test below.
				int value = -1;
				if (!int.TryParse(m.Value,out value))
				{
					value = -1;
				}
				return value;
			}).ToList();
			// The gap search runs only when some number is 0 or lower. For folders 1 and 2 without
			// a 0, the initial prefix+"0" is kept.
			if (nums.Count > 0 && nums.Min() <= 0)
			{
				/*删除配置后，序号不连续则找缺失的最小序号进行补齐；否则自增加*/
				int cur = 0;
				try
				{
                       // The range runs to Max()+1, so at least one value beyond the largest
                       // number is always a candidate. The catch falls back to one past the
                       // largest number.
                       cur = Enumerable.Range(0, nums.Max() + 2).Except(nums).ToList().Min();
				}
				catch
				{
					cur = nums.Max() + 1;
				}
				// The number is used only if no existing folder produced it. If a folder with that
				// exact name already exists on disk, one past the largest number is used instead.
				if (!nums.Contains(cur))
				{
					result = Path.Combine(parent, prefix + cur);
					/*相同名称，进行加1*/
					if (Directory.Exists(result))
					{
						result = Path.Combine(parent, prefix + (nums.Max() + 1));
					}
				}
			}
			// The result is already rooted at parent, so callers that combine it with a directory
			// again still get this same path.
			return result;
		}

		/// <summary>
		/// Builds a MachineModel from path\Config.cfg; a missing file yields a default model.
		/// IsMachineModelActive and MachineModelValue are set only when Config/MachineModel has
		/// text. Names come from Config/Name in the form "zh:A|en:B", which gives ChineseName A and
		/// EnglishName B.
		/// </summary>
		internal static MachineModel GetConfigMachineModel(string path)
		{
			MachineModel result = new MachineModel();
			string configPath = Path.Combine(path, "Config.cfg");
			if (File.Exists(configPath))
			{
				try
				{
					XmlDocument configDoc = new XmlDocument();
					configDoc.Load(configPath);
					var node = configDoc.SelectSingleNode("Config/MachineModel");
					if (node != null && !string.IsNullOrEmpty(node.InnerText))
					{
						result.IsMachineModelActive = true;
						result.MachineModelValue = node.InnerText;
					}
					node = configDoc.SelectSingleNode("Config/Name");
                    if (node != null)
                    {
                        // Parts are matched by their key, not their position. Parts with no colon,
                        // an empty key or an empty value are skipped, and text after a second
                        // colon in a part is dropped.
                        string[] contents = node.InnerText.Split('|');
                        List<string> ret = new List<string>();
                        foreach (string content in contents)
                        {
                            string[] item = content.Split(':');
                            if (item.Length >= 2 && !string.IsNullOrEmpty(item[0]) && !string.IsNullOrEmpty(item[1]))
                            {
                                if (item[0] == "zh")
                                {
                                    result.ChineseName = item[1];
                                }
                                else if (item[0] == "en")
                                {
                                    result.EnglishName = item[1];
                                }
                            }
                        }
                    }
				}
				catch (XmlException)
				{
					// A malformed Config.cfg is reported to the user. Other errors are only
					// logged, and the model filled so far is returned either way.
					System.Windows.MessageBox.Show(string.Format(ResourceService.GetString("NcConfigAddins.ConfigManagement.FileLoadFailed"), configPath),
                        "NcConfig", MessageBoxButton.OK, MessageBoxImage.Exclamation);
				}
                catch (Exception e)
                {
                    TaskService.BuildMessageViewCategory.AppendLine(string.Format("Get machine model {0} error: ", configPath) + e.Message);
                }
			}
			return result;
		}

        /// <summary>
        /// 设置配置中英文名称
        /// </summary>
        /// <param name="chnName"></param>
        /// <param name="engName"></param>
        /// <param name="path"></param>
        public static void SetConfigName(string chnName, string engName, string path)
        {
            // Replaces the text of Config/Name with "zh:<chn>|en:<eng>", the layout GetConfigName
            // and GetConfigMachineModel parse. A missing file returns silently. A missing Config
            // or Name element makes the indexer return null, and the resulting exception is
            // logged.
            string configPath = Path.Combine(path, "config.cfg");
            if (!File.Exists(configPath))
            {
                return;
            }
            try
            {
                XmlDocument configDoc = new XmlDocument();
                configDoc.Load(configPath);
                configDoc["Config"]["Name"].InnerText = "zh:" + chnName + "|en:" + engName;
                configDoc.Save(configPath);
            }
            catch (XmlException)
            {
                System.Windows.MessageBox.Show(string.Format(ResourceService.GetString("NcConfigAddins.ConfigManagement.FileLoadFailed"), configPath),
                        "NcConfig", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            catch (Exception e)
            {
                TaskService.BuildMessageViewCategory.AppendLine("Set config name error: " + e.Message);
            }
        }

        /// <summary>
        /// 获取所有配置名称（0;1:中文名称 1:英文名称）
        /// </summary>
        /// <returns></returns>
        public static string[] GetConfigName(string path)
        {
            // The first two '|' parts are read by position: part one is the Chinese name and part
            // two the English name, each being the text after its first colon. For example,
            // "zh:机床|en:Machine" gives ["机床", "Machine"]. With fewer than two parts the index
            // fails, and two empty strings are returned.
            try
            {
                string[] result = new string[2];
                XmlDocument configDoc = new XmlDocument();
                configDoc.Load(Path.Combine(path, "Config.cfg"));
                string[] contents = configDoc["Config"]["Name"].InnerText.Split('|');
                result[0] = contents[0].Substring(contents[0].IndexOf(':') + 1);
                result[1] = contents[1].Substring(contents[1].IndexOf(':') + 1);
                return result;
            }
            catch (Exception e)
            {
                TaskService.BuildMessageViewCategory.AppendLine("Get config name error:" + e.Message);
                return new string[] { "", "" };
            }
        }

        /// <summary>
        /// 当前激活的配置
        /// </summary>
        public ConfigInfo CurrentConfig
        {
            get { return this.currentConfig; }

            // Raises PropertyChanged on every assignment. The switch worker also assigns it from
            // its background thread.
            set
            {
                this.currentConfig = value;
                this.RaisePropertyChanged(() => this.CurrentConfig);
            }
        }
  
        /// <summary>
        /// 删除配置
        /// </summary>
        /// <param name="configList"></param>
        public void DeleteConfig(List<ConfigInfo> configList)
        {
            // Refuses an empty selection or one that contains the active entry, then asks for
            // confirmation. Entries are removed from the list and renumbered at once, while their
            // folders are deleted afterwards on a separate thread. A folder that fails to delete
            // is only logged, and the next scan would list it again.
            try
            {
                if (configList.Count == 0)
                {
                    System.Windows.MessageBox.Show(ResourceService.GetString("NcConfigAddins.ConfigManagement.ChooseConfigFirst"),
                        ResourceService.GetString("NcConfigAddins.ConfigManagement.ConfigDelete"), MessageBoxButton.OK);
                    return;
                }
                // The confirmation text lists each ConfigName surrounded by spaces, for example "
                // A B ".
                string names = " ";
                bool includesActive = false;
                foreach (var item in configList)
                {
                    names += item.ConfigName + " ";
                    if (item.IsActive)
                    {
                        includesActive = true;
                    }
                }
                if (includesActive)
                {
                    System.Windows.MessageBox.Show(ResourceService.GetString("NcConfigAddins.ConfigManagement.DeleteCurConfig"),
                         ResourceService.GetString("NcConfigAddins.ConfigManagement.ConfigDelete"), MessageBoxButton.OK);
                    return;
                }
                if (System.Windows.MessageBox.Show(String.Format(ResourceService.GetString("NcConfigAddins.ConfigManagement.MakeSureDelete"), names),
                    ResourceService.GetString("NcConfigAddins.ConfigManagement.ConfigDelete"), MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                {
                    return;
                }
                foreach (var item in configList)
                {
                    this.ConfigCollection.Remove(item);
                }
                this.UpdateSerialNumber();
                // Deletion runs off the UI thread. DeleteDirectory's lock keeps it from
                // overlapping with other deletions started here or by import and switch.
                new Thread(new ThreadStart(() =>
                {
                    foreach (var config in configList)
                    {
                        this.DeleteDirectory(config.ConfigPath);
                    }
                })).Start();
            }
            catch (Exception e)
            {
                TaskService.BuildMessageViewCategory.AppendLine(ResourceService.GetString("NcConfigAddins.ConfigManagement.DeleteFailed") + e.Message);
            }
        }

        /// <summary>
        /// 重命名
        /// </summary>
        /// <param name="config"></param>
        public void RenameConfig(ConfigInfo config)
        {
            // A null selection only shows a prompt; RenameWindow does the actual renaming.
            if (config == null)
            {
                System.Windows.MessageBox.Show(ResourceService.GetString("NcConfigAddins.ConfigManagement.ChooseRename"));
                return;
            }
            RenameWindow window = new RenameWindow(config);
            window.ShowDialog();
        }

        /// <summary>
        /// 切换配置
        /// </summary>
        /// <param name="targetConfig"></param>
        public void SwitchConfig(ConfigInfo targetConfig)
        {
            // The wait window opens before the worker starts, and it is closed both in DoWork's
            // finally and in the completed handler. The target entry travels to DoWork as the
            // worker argument.
            ShowWaitWindow.Show();
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += BackgroundWorker_DoWork;
            worker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;    // 注册后台任务执行完毕后的触发方法
            worker.RunWorkerAsync(targetConfig);
        }

        /// <summary>
        /// When the worker is started from the UI thread, BackgroundWorker raises this on that
        /// thread. An error is reported and the reload is skipped; success triggers the machine
        /// reload.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                TaskService.BuildMessageViewCategory.AppendLine("Switch config failed: " + e.Error.Message);
                ShowWaitWindow.Close();
                System.Windows.MessageBox.Show(e.Error.Message, ResourceService.GetString("NcConfigAddins.ConfigManagement.ConfigSwitch"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            // OnReLoading is true only for the duration of the RaiseReloadData call.
            this.machine.OnReLoading = true;
            this.machine.RaiseReloadData(this, null);
            this.machine.OnReLoading = false;
            ShowWaitWindow.Close();
        }

        /// <summary>
        /// The order matters. The current folder is rebuilt from the live directories first, so the
        /// edits made there are kept. Only then are the live directories cleared and filled from
        /// the target folder, and finally the active flags are moved.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // 存储原OEMConfig
                if (!Directory.Exists(this.AssetsDir))
                {
                    Directory.CreateDirectory(this.AssetsDir);
                }
                // The saved folder is emptied before copying, so files deleted from the live
                // directories do not survive in the saved copy.
                this.DeleteDirectory(this.CurrentConfig.ConfigPath);
                // The active-directory merge runs only if the OEM copy succeeded. A failure throws
                // before the live OEM and active directories are touched.
                if (!this.CopyDirectory(this.machine.OEMPath, this.CurrentConfig.ConfigPath, true)
                    || !this.CopyDirectory(this.machine.ActivePath, this.CurrentConfig.ConfigPath, true))
                {
                    throw new IOException("Saving the current config failed.");
                }
                // Config.cfg：客户项目需要初始化机型
                string configPath = Path.Combine(this.CurrentConfig.ConfigPath, "Config.cfg");
                // If Config.cfg is still missing, the default file is copied into both the saved
                // folder and the active directory. File.Copy without overwrite throws if the
                // destination already exists.
                if (!File.Exists(configPath))
                {
                    string defConfigPath = Path.Combine(this.machine.DefaultPath, "Config.cfg");
                    File.Copy(defConfigPath, configPath);
                    File.Copy(defConfigPath, Path.Combine(this.machine.ActivePath, "Config.cfg"));
                }

                // 为兼容Launcher生成对应的ParamView.xml
                string paraViewPath = Path.Combine(this.CurrentConfig.ConfigPath, "ParamView.xml");
                // A missing ParamView.xml is filled from Data\Parameter under RootDirectory.
                if (!File.Exists(paraViewPath))
                {
                    File.Copy(Path.Combine(RootDirectory, "Data\\Parameter\\ParamView.xml"), paraViewPath);
                }

                // 清理原OEM和active目录
                this.DeleteDirectory(this.machine.OEMPath);
                this.DeleteDirectory(this.machine.ActivePath, excludeDir: "Machine");

                // 将目标OEMConfig复制到OEM目录和active目录
                ConfigInfo config = e.Argument as ConfigInfo;
                // This is a plain overwrite copy; subfolders whose names contain _DAC,
                // _Diagnostics or Machine are skipped. The bool result is not checked here.
                this.CopyDirectory(config.ConfigPath, this.machine.OEMPath, false);
                if (!Directory.Exists(this.machine.ActivePath))
                {
                    Directory.CreateDirectory(this.machine.ActivePath);
                }
                // Of the target's files, only Config.cfg and Lang.cfg are placed in the active
                // directory, each overwriting the existing copy.
                if (File.Exists(Path.Combine(config.ConfigPath, "Config.cfg")))
                {
                    File.Copy(Path.Combine(config.ConfigPath, "Config.cfg"), this.machine.ActivePath + "\\Config.cfg", true);
                }
                if (File.Exists(Path.Combine(config.ConfigPath, "Lang.cfg")))
                {
                    File.Copy(Path.Combine(config.ConfigPath, "Lang.cfg"), this.machine.ActivePath + "\\Lang.cfg", true);
                }
                // 兼容旧OEMConfig中的ParamView.xml，若不兼容会映射错误
                string paramView = Path.Combine(this.machine.OEMPath, "ParamView.xml");
                // If ParamView.xml has the expected root structure, IsReloadParam is set to false.
                // Otherwise the file is backed up to OEM\_ObsoleteFile, deleted, and IsReloadParam
                // is set to true. When no ParamView.xml exists, IsReloadParam is left unchanged.
                if (File.Exists(paramView))
                {
                    if (this.IsCompatibleParam(paramView))
                    {   
                        this.machine.IsReloadParam = false;
                    }
                    else
                    {
                        // 备份以往的文件到OEM\_ObsoleteFile目录下
                        string dir = Path.Combine(MachineComponentsViewModel.Instance.OEMPath, "_ObsoleteFile");
                        if (!Directory.Exists(dir))
                        {
                            Directory.CreateDirectory(dir);
                        }
                        if (File.Exists(paramView))
                        {
                            File.Copy(paramView, Path.Combine(dir, "ParamView.xml"), true);
                        }
                        File.Delete(paramView);
                        this.machine.IsReloadParam = true;
                    }
                }

                // 更新当前激活状态
                foreach (var item in this.ConfigCollection)
                {
                    item.IsActive = false;
                    if (item.Equals(config))
                    {
                        this.CurrentConfig = item;
                        item.ConfigPath = config.ConfigPath;
                        item.IsActive = true;
                    }
                }
            }
            finally
            {
                // The wait window is also closed in RunWorkerCompleted. Exceptions are not caught
                // here, so they reach RunWorkerCompleted through e.Error, and that handler
                // reports them and skips the reload.
                ShowWaitWindow.Close();
            }
        }

        /// <summary>
        /// 1、ParamView.xml新平台兼容性判断(根节点ParameterView/Category)
        /// 2、其余配置文件以后有需要时增加判断
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private bool IsCompatibleParam(string param)
        {
            // True only when the file loads and has a /ParameterView/Category node. A load error
            // counts as incompatible, so an unreadable file is also moved aside by the switch
            // worker.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(param);
                if (doc.SelectSingleNode("/ParameterView/Category") == null)
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
	
		/// <summary>
        /// 自定义创建配置
        /// </summary>
        public void CreatConfig()
        {
            // CreatConfigWindow handles creating the configuration; this only shows it modally.
            CreatConfigWindow window = new CreatConfigWindow();
            window.ShowDialog();
        }

        /// <summary>
        /// 配置导入
        /// </summary>
        public void ConfigImport()
        {
            // Imports a .dat archive. The archive is unpacked to a temp folder, and each top-level
            // folder inside it becomes a new configuration: it is copied into a fresh numbered
            // folder, upgraded, renamed on a name clash, added to the list, and has its names
            // written back.
            try
            {
                // 选择压缩文件，并解压至新的OEMConfig目录下
                string path = "";
                FileDialog fileDialog = new OpenFileDialog
                {
                    RestoreDirectory = true,
                    Title = ResourceService.GetString("NcConfigAddins.ConfigManagement.ConfigImport"),
                    Filter = "*.dat | *.dat"
                };
                if (fileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                path = fileDialog.FileName;
                // 解压
                string tempFilePath = Path.Combine(Path.GetTempPath(), "ExampleVendor/TempImportConfig/");
                // The temp folder is emptied first, so folders left by an earlier import are not
                // imported again.
                if (Directory.Exists(tempFilePath))
                {
                    DeleteDirectory(tempFilePath);
                }
                FastZip fastZip = new FastZip();
                // The empty filter extracts every entry. Only directories at the top level are
                // imported afterwards, so loose files at the archive root are ignored.
                fastZip.ExtractZip(path, tempFilePath, "");

                bool duplicateFlag = false; // 是否存在中英文名称相同的配置
                
                // 将解压的文件移动到相应OemConfig下
                foreach (var extractPath in Directory.GetDirectories(tempFilePath))
                {
					// GetUnUsedPath already returns a rooted path under AssetsDir, so Path.Combine
					// yields it unchanged. It is recomputed on each pass, so folders imported
					// earlier in this loop are counted.
					string targetDir = Path.Combine(AssetsDir, GetUnUsedPath(AssetsDir, "OEMConfig_"));
					// This is a non-merge copy; subfolders whose names contain _DAC, _Diagnostics
					// or Machine are skipped.
					this.CopyDirectory(extractPath, targetDir, false);
                     
                    // Upgrade failures are only logged; the imported folder is still added.
                    try
                    {// 兼容性升级
                        CompatibilityUpgrade compa = new CompatibilityUpgrade();
                        string paramPath = Path.Combine(targetDir, "ParamView.xml");
                        if (File.Exists(paramPath))
                        {
                            compa.ParamViewCompatibilityHandling(paramPath);
                        }
                        compa.TocsCompatibilityHandling(targetDir);
                    }
                    catch (Exception e)
                    {
                        TaskService.BuildMessageViewCategory.AppendLine(ResourceService.GetString("NcConfigAddins.ConfigManagement.CompatibilityUpgradeFailed") + e.Message);
                    }

                    // 导入时根据中英文名称进行识别，若存在，则重命名
                    string chnName = GetConfigName(targetDir)[0];
                    string engName = GetConfigName(targetDir)[1];
                    // Existing Chinese and English names are collected separately, so duplicate
                    // names among the existing sets are allowed.
                    var chnNames = this.ConfigCollection.Select(p => p.ChineseName).ToList();
                    var engNames = this.ConfigCollection.Select(p => p.EnglishName).ToList();
                    // For example, if "机床" exists, the name becomes "机床_副本", and if that exists
                    // too, "机床_副本_副本". The lists are rebuilt on each pass, so entries imported
                    // earlier in the same archive are compared as well.
                    while (chnNames.Contains(chnName))
                    {
                        chnName += "_副本";
                        duplicateFlag = true;
                    }
                    while (engNames.Contains(engName))
                    {
                        engName += "_copy";
                        duplicateFlag = true;
                    }    
                    // 读后台xml配置文件
                    ConfigInfo info = new ConfigInfo(this.ConfigCollection.Count + 1, chnName, engName, targetDir);
                    this.GetComponentInfo(info);
                    this.GetToolMagazineInfo(info);
                    this.ConfigCollection.Add(info);

                    // The possibly suffixed names are written into the folder's Config.cfg, so a
                    // later scan shows the same names.
                    SetConfigName(chnName, engName, targetDir);
                }

                // 提示是否存在同名
                if (duplicateFlag)
                {
                    // One message covers the whole import. It tells whether any folder needed a
                    // name suffix.
                    System.Windows.MessageBox.Show(ResourceService.GetString("NcConfigAddins.ConfigManagement.ImportHasSameName"),
                        ResourceService.GetString("NcConfigAddins.ConfigManagement.ConfigImport"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    System.Windows.MessageBox.Show(ResourceService.GetString("NcConfigAddins.ConfigManagement.ImportSuccess"),
                        ResourceService.GetString("NcConfigAddins.ConfigManagement.ConfigImport"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }

                // The temp folder is removed on another thread, under the same lock as other
                // deletions.
                new Thread(new ThreadStart(() =>
                {
                    this.DeleteDirectory(tempFilePath);
                })).Start();
            }
            catch (Exception e)
            {
                // Any failure shows a generic message and logs the detail. Entries added before
                // the failure stay in the list and on disk.
                System.Windows.MessageBox.Show(ResourceService.GetString("NcConfigAddins.ConfigManagement.ImportFailed"));
                TaskService.BuildMessageViewCategory.AppendLine(e.Message);
            }
        }

        /// <summary>
        /// 配置导出
        /// </summary>
        public void ConfigExport()
        {
            // ConfigExportWindow handles exporting; this only opens it modally.
            ConfigExportWindow window = new ConfigExportWindow();
            window.ShowDialog();
        }

        /// <summary>
        /// 排序
        /// </summary>
        public void SortListByName()
        {
            // An empty or single-entry list returns early, so OrderFlag does not flip.
            if (null == ConfigCollection || ConfigCollection.Count <= 1)
            {
                return;
            }
            // 根据名称排序
            Func<ConfigInfo, string> selector = (item) => item.ConfigName;
            if (this.OrderFlag)
            {
                // A new collection is built and assigned through the ConfigCollection setter,
                // which raises PropertyChanged so bindings pick up the new instance.
                this.ConfigCollection = new ObservableCollection<ConfigInfo>(this.ConfigCollection.OrderBy(selector));
            }
            else
            {
                this.ConfigCollection = new ObservableCollection<ConfigInfo>(this.ConfigCollection.OrderByDescending(selector));
            }
            // The direction alternates: the first call sorts ascending by ConfigName, the next
            // descending.
            this.OrderFlag = !this.OrderFlag;
            // 排序后重新刷新序号列
            this.UpdateSerialNumber();
        }

        /// <summary>
        /// 刷新序号
        /// </summary>
        public void UpdateSerialNumber()
        {
            // Serial numbers are 1-based list positions and are rebuilt after every removal or
            // reorder.
            for (int i = 0; i < ConfigCollection.Count; ++i)
            {
                ConfigCollection[i].SerialNumber = i + 1;
            }
        }

        /// <summary>
        /// 获取组件信息
        /// </summary>
        /// <param name="config"></param>
        private void GetComponentInfo(ConfigInfo config)
        {
            // 优先使用OEM下的Tocs.lua
            string tocs1 = Path.Combine(this.machine.OEMPath, "Tocs.lua");
            // Tocs.lua is chosen in this order: the OEM file for the active entry, then the
            // entry's own file, then the default. The file runs in the shared Phoenix Lua state,
            // and each path listed under Tocs.__TocFiles is looked up in the Component and Other
            // descriptions.
            string tocs2 = Path.Combine(config.ConfigPath, "Tocs.lua");
            if(config.IsActive && File.Exists(tocs1))
            {
                tocs2 = tocs1;
            }
            if (!File.Exists(tocs2))
            {
				tocs2 = Path.Combine(machine.DefaultPath, "Tocs.lua");
            }
            try
            {
				// Phoenix.Instance is shared, so this file's tables are read from the same
				// interpreter used elsewhere.
				Phoenix.Instance.DoFile(tocs2);
                Dictionary<object, object> tocFiles = Phoenix.Instance.GetTableItemsByPath("Tocs.__TocFiles");
                List<string> paths = new List<string>();
                foreach (var item in tocFiles.Values)
                {
					// Each value is cast to string. A non-string table value throws, and the catch
					// below logs it.
					foreach (string path in Phoenix.Instance.GetTableItems(item).Values)
                    {
                        // Entries starting with "SpecialDir" are left out of the summaries.
                        if (!path.StartsWith("SpecialDir"))
                        {
                            paths.Add(path);
                        }
                    }
                }
                // ComponentDesc.xml is read again on each call. If a section is missing, the
                // exception is caught below.
                Dictionary<string, string> componentDesc = this.GetComponentDesc("Component");
                Dictionary<string, string> otherDesc = this.GetComponentDesc("Other");
                foreach (var path in paths)
                {
                    if (componentDesc.ContainsKey(path))
                    {
                        // Text is appended, not assigned. The Update methods clear the fields
                        // first so a refresh does not duplicate entries.
                        config.ComponentContent += componentDesc[path] + ", ";
                    }
                    if (otherDesc.ContainsKey(path))
                    {
                        config.OtherContent += otherDesc[path] + ", ";
                    }
                }   
            }
            catch (LuaException)
            {
                // Both catches return early, so the trailing-separator trim below is skipped.
                System.Windows.MessageBox.Show(string.Format(ResourceService.GetString("NcConfigAddins.ConfigManagement.FileLoadFailed"), tocs2),
                    "NcConfig", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            catch (Exception e)
            {
                TaskService.BuildMessageViewCategory.AppendLine(string.Format("Failed to open Tocs.lua {0} :", tocs2) + e.Message);
                return;
            }
            // 去掉最后的', '
            if (!string.IsNullOrEmpty(config.ComponentContent))
            {
                // Drops the last ", ". For example, "Spindle, Laser, " becomes "Spindle, Laser".
                config.ComponentContent = config.ComponentContent.Substring(0, config.ComponentContent.Length - 2);
            }
            if (!string.IsNullOrEmpty(config.OtherContent))
            {
                config.OtherContent = config.OtherContent.Substring(0, config.OtherContent.Length - 2);
            }
        }

        /// <summary>
        /// 获取刀库类型信息
        /// </summary>
        /// <param name="config"></param>
        private void GetToolMagazineInfo(ConfigInfo config)
        {
            // The tool-magazine text is built in this order. A ChangeTool.pmtx /Pmt/Type found in
            // the ToolMagazine map gives its description. Otherwise ToolCylinders.pmtx adds a
            // cylinder description and count, or the DefaultMagazine resource if no cylinder file
            // exists. With no ChangeTool.pmtx anywhere, the default magazine text is used.
            Dictionary<string, string> toolMagezines = this.GetComponentDesc("ToolMagazine");
            Dictionary<string, string> cylinders = this.GetComponentDesc("Cylinder");
            string changeTool = Path.Combine(config.ConfigPath, @"Pmts/ChangeTool.pmtx");
            if (config.IsActive)
            {
                // The path held in oemPmt is under ActivePath and the one in activePmt is under
                // OEMPath, so for the active entry the active directory's file is tried first.
                string oemPmt = Path.Combine(this.machine.ActivePath, @"Pmts/ChangeTool.pmtx");
                string activePmt = Path.Combine(this.machine.OEMPath, @"Pmts/ChangeTool.pmtx");
                if (File.Exists(oemPmt))
                {
                    changeTool = oemPmt;
                }
                else if (File.Exists(activePmt))
                {
                    changeTool = activePmt;
                }                
            }
            // The default directory is the last fallback for ChangeTool.pmtx.
            if (!File.Exists(changeTool))
            {
				changeTool = Path.Combine(this.machine.DefaultPath, @"Pmts/ChangeTool.pmtx");
            }
            if (File.Exists(changeTool))
            {
                XmlDocument doc = new XmlDocument();
                try
                {
                    doc.Load(changeTool);
                }
                catch
                {
                    // An unreadable file is logged, and the content is left as it was.
                    TaskService.BuildMessageViewCategory.AppendLine(string.Format(ResourceService.GetString("NcConfigAddins.ConfigManagement.FileLoadFailed"), changeTool));
                    return;
                }
                XmlNode typeNode = doc.SelectSingleNode("/Pmt/Type");
                string typeName = "";
                // With no Type node, nothing is appended and the content stays empty.
                if (typeNode != null)
                {
                    typeName = typeNode.InnerText;
                    if (toolMagezines.ContainsKey(typeName))
                    {
                        config.ToolMagezineContent += toolMagezines[typeName];
                    }
                    else
                    {
                        // Cylinder files are searched in the same order as ChangeTool.pmtx: the
                        // active directory, then OEM for the active entry, then the entry's own
                        // folder, then the default.
                        string toolCylinders = Path.Combine(config.ConfigPath, @"Pmts/ToolCylinders.pmtx");
                        if (config.IsActive)
                        {
                            string tempCylinders = Path.Combine(this.machine.ActivePath, @"Pmts/ToolCylinders.pmtx");
                            string oemCylinders = Path.Combine(this.machine.OEMPath, @"Pmts/ToolCylinders.pmtx");
                            if (File.Exists(tempCylinders))
                            {
                                toolCylinders = tempCylinders;
                            }
                            else if (File.Exists(oemCylinders))
                            {
                                toolCylinders = oemCylinders;
                            }
                        }
                        if (!File.Exists(toolCylinders))
                        {
							toolCylinders = Path.Combine(this.machine.DefaultPath, @"Pmts/ToolCylinders.pmtx");
                        }
                        if (File.Exists(toolCylinders))
                        {
                            XmlDocument csDoc = new XmlDocument();
                            try
                            {
                                csDoc.Load(toolCylinders);
                            }
                            catch
                            {
                                TaskService.BuildMessageViewCategory.AppendLine(string.Format(ResourceService.GetString("NcConfigAddins.ConfigManagement.FileLoadFailed"), toolCylinders));
                                return;
                            }
                            XmlNode csTypeNode = csDoc.SelectSingleNode("/Pmt/CylType");
                            string csTypeName = "";
                            if (csTypeNode != null)
                            {
                                csTypeName = csTypeNode.InnerText;
                                if (cylinders.ContainsKey(csTypeName))
                                {
                                    config.ToolMagezineContent += cylinders[csTypeName];
                                }
                            }
                            XmlNode csCountNode = csDoc.SelectSingleNode("/Pmt/Count");
                            if (csCountNode != null)
                            {
                                // The Count node's text is inserted into the CylCount resource
                                // format and appended after the cylinder description.
                                config.ToolMagezineContent += String.Format(ResourceService.GetString("NcConfigAddins.ConfigManagement.CylCount"), csCountNode.InnerText);
                            }
                        }
                        else
                        {
                            // This assigns rather than appends, replacing anything built so far
                            // for this entry.
                            config.ToolMagezineContent = ResourceService.GetString("NcConfigAddins.ConfigManagement.DefaultMagazine");
                            return;
                        }
                    }
                }
            }
            else
            {
                config.ToolMagezineContent += this.DefaultToolMagazine;
            }
        }

        /// <summary>
        /// 组件(刀库类型、机构类型、配置项)描述列表
        /// </summary>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        private Dictionary<string, string> GetComponentDesc(string nodeName)
        {
            // Returns a Path-to-description map for the children of Configs/<nodeName> in
            // ComponentDesc.xml next to the executing assembly. Each Desc attribute is passed
            // through StringParser.Parse before storage. If the file cannot be loaded, an empty
            // map is returned.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            string filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\ComponentDesc.xml";
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(filePath);
            }
            catch
            {
                TaskService.BuildMessageViewCategory.AppendLine(string.Format(ResourceService.GetString("NcConfigAddins.ConfigManagement.FileLoadFailed"), filePath));
                return dict;
            }
            // If the named section is missing, the node is null and the exception propagates to
            // the caller.
            XmlNode node = doc["Configs"][nodeName];
            for (int i = 0; i < node.ChildNodes.Count; ++i)
            {
                XmlNode item = node.ChildNodes[i];
                string tocPath = item.Attributes["Path"]?.Value;
                string multilanguage = item.Attributes["Desc"]?.Value;
				// Dictionary.Add throws on a duplicate or missing Path attribute, so the whole
				// section then fails for the caller.
				dict.Add(tocPath, StringParser.Parse(multilanguage));
            }
            return dict;
        }

        /// <summary>
        /// 更新刷新激活目录下的组件信息
        /// </summary>
        private void UpdateComponentInfo()
        {
            // Only active entries are rebuilt. Both fields are emptied first because
            // GetComponentInfo appends to them.
            for (int i = 0; i < this.ConfigCollection.Count; ++i)
            {
                if (this.ConfigCollection[i].IsActive)
                {
                    this.ConfigCollection[i].ComponentContent = "";
                    this.ConfigCollection[i].OtherContent = "";
                    this.GetComponentInfo(this.ConfigCollection[i]);
                }
            }
        }

        /// <summary>
        /// 更新刀库类型信息
        /// </summary>
        private void UpdateToolMagazineInfo()
        {
            // The magazine text is reset first, because GetToolMagazineInfo appends in most
            // branches.
            for (int i = 0; i < this.ConfigCollection.Count; ++i)
            {
                if (this.ConfigCollection[i].IsActive)
                {
                    this.ConfigCollection[i].ToolMagezineContent = "";
                    this.GetToolMagazineInfo(this.ConfigCollection[i]);
                }
            }
        }

        /// <summary>
        /// File复制
        /// </summary>
        /// <param name="sourceDirName"></param>
        /// <param name="destDirName"></param>
        /// <param name="margeFile"></param>
        public bool CopyDirectory(String sourceDirName, String destDirName, bool margeFile = false)
        {
            // Both paths get a trailing backslash so the file and folder names can be concatenated
            // onto them. An empty path fails in Substring and returns false. A missing source
            // copies nothing and returns true.
            try
            {
                if (sourceDirName.Substring(sourceDirName.Length - 1) != "\\")
                {
                    sourceDirName = sourceDirName + "\\";
                }
                if (destDirName.Substring(destDirName.Length - 1) != "\\")
                {
                    destDirName = destDirName + "\\";
                }
                if (Directory.Exists(sourceDirName))
                {
                    if (!Directory.Exists(destDirName))
                    {
                        Directory.CreateDirectory(destDirName);
                    }

                    // 拷贝文件                
                    foreach (string filePath in Directory.GetFiles(sourceDirName))
                    {
                        DirectoryInfo fileInfo = new DirectoryInfo(filePath);                 
                        string targetFilePath = destDirName + Path.GetFileName(filePath);
                        // Without merging, every file is overwritten in place.
                        if (!margeFile)
                        {
                            File.Copy(filePath, targetFilePath, true);
                            continue;
                        }

                        // When merging, melrorix.dyn is never copied over, so the destination
                        // keeps its own copy.
                        if (fileInfo.Name.Contains("melrorix.dyn"))
                        {
                            continue;
                        }

                        bool b = true;
                        // The name tests check the whole target path with Contains. IOMap.cfg is
                        // checked first, then Bitport.cfg, then the NC program files. Each is
                        // merged only when the target already exists; otherwise the file is
                        // copied.
                        if (File.Exists(targetFilePath) && targetFilePath.Contains("IOMap.cfg"))
                        {
                            b = this.MargeIOMapCfg(filePath, targetFilePath);
                        }
                        else if (File.Exists(targetFilePath) && targetFilePath.Contains("Bitport.cfg"))
                        {
                            b = this.MargeBitPortCfg(filePath, targetFilePath);
                        }
                        else if (File.Exists(targetFilePath) && this.IsNcConfigFiles(targetFilePath))
                        {
                            b = this.MargeNcConfigFiles(filePath, targetFilePath);
                        }
                        else
                        {
                            File.Copy(filePath, targetFilePath, true); //覆盖模式
                        }
                        // The first merge failure stops the copy and returns false, leaving files
                        // copied so far in place.
                        if (!b)
                        {
                            return false;
                        }
                   }

                    // 复制子目录       
                    foreach (string srcdir in Directory.GetDirectories(sourceDirName))
                    {
                        DirectoryInfo srcdirInfo = new DirectoryInfo(srcdir);
                        //binary目录下的文件夹不进行复制
                        if (srcdirInfo.Name.Contains("_DAC") || srcdirInfo.Name.Contains("_Diagnostics") || srcdirInfo.Name.Contains("Machine"))
                        {
                            continue;
                        }
                        string temp = destDirName;
                        sourceDirName = srcdir;
                        // The destination subfolder takes the source folder's last path segment as
                        // its name.
                        temp += srcdir.Substring(srcdir.LastIndexOf("\\") + 1);
                        // Subfolders are copied without the merge flag, so merging only ever
                        // applies to files at the top level. A failed subfolder copy fails the
                        // whole copy.
                        if (!CopyDirectory(sourceDirName, temp))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                TaskService.BuildMessageViewCategory.AppendLine("CreatConfig Copy directory failed: " +  e.Message);
                return false;
            }
        }

        /// <summary>
        /// Dirctory删除
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="excludeDir"></param>
        public void DeleteDirectory(String folderPath, String excludeDir = "")
        {
            // Deletes the folder's contents recursively, sparing entries whose name equals
            // excludeDir at any depth. The folder itself is removed through
            // ShellFileOperation.Delete only if it is empty afterwards, so a folder holding an
            // excluded entry stays.
            lock (locker)
            {
                try
                {
                    // A missing folder is a no-op, so callers can clear paths that may not exist
                    // yet.
                    if (!Directory.Exists(folderPath))
                    {
                        return;
                    }
                    DirectoryInfo dirInfo = new DirectoryInfo(folderPath);
                    dirInfo.Attributes = FileAttributes.Normal & FileAttributes.Directory;
                    File.SetAttributes(folderPath, FileAttributes.Normal);

                    // 文件夹存在，删除里面的所有文件
                    if (Directory.Exists(folderPath))
                    {
                        // Files and subfolders are returned together. Files are deleted directly,
                        // and folders recurse with the same exclusion.
                        string[] fileSystems = Directory.GetFileSystemEntries(folderPath);
                        foreach (string root in fileSystems)
                        {
                            DirectoryInfo rootInfo = new DirectoryInfo(root);
                            if (string.IsNullOrEmpty(excludeDir) || !rootInfo.Name.Equals(excludeDir))
                            {
                                if (File.Exists(root))
                                {
                                    File.Delete(root);
                                }                                
                                else                               
                                {
                                    DeleteDirectory(root, excludeDir);
                                }
                            }
                        }
                        // The emptiness test runs after the deletions, so a folder that was
                        // cleared completely is removed on this same call.
                        if (dirInfo.GetDirectories().Length == 0 && dirInfo.GetFiles().Length == 0)
                        {
                            ShellFileOperation.Delete(folderPath);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Errors are only logged. The rest of the current level is abandoned, but
                    // outer recursion levels continue.
                    TaskService.BuildMessageViewCategory.AppendLine("Delete failed: " + e.Message);
                }
            }
        }

        /// <summary>
        /// 合并IOMap.cfg: GitID 6022578丙烷激光器默认IOMap.cfg增加一个探测点，
        /// 历史机型添加新的IOMap.cfg文件会覆盖旧的，导致丙烷激光器报故障；
        /// 合并后保持程序作者新增的探测点还在
        /// </summary>
        /// <param name="sourceFileName"></param>
        /// <param name="targetFileName"></param>
        /// <returns></returns>
        private bool MargeIOMapCfg(string sourceFileName, string targetFileName)
        {
            // Read-only flags are cleared on both files if either has one. Each source child is
            // matched to the first target child with the same L attribute, and that child's P is
            // overwritten. For example, source L="A" P="2" over target L="A" P="1" gives P="2",
            // and an unmatched L="B" is appended. Children found only in the target are kept.
            try
            {
                if (File.GetAttributes(sourceFileName).ToString().IndexOf("ReadOnly") != -1
                    || File.GetAttributes(targetFileName).ToString().IndexOf("ReadOnly") != -1)
                {
                    File.SetAttributes(sourceFileName, System.IO.FileAttributes.Normal);
                    File.SetAttributes(targetFileName, System.IO.FileAttributes.Normal);
                }
                XElement source = XElement.Load(sourceFileName);
                XElement target = XElement.Load(targetFileName);
                foreach (var item in source.Elements())
                {
                    var children = target.Elements().Where(p => p.Attribute("L").Value == item.Attribute("L").Value).ToList();
                    if (children.Count() > 0)
                    {
                        children[0].Attribute("P").Value = item.Attribute("P").Value; 
                    }
                    else
                    {
                        target.Add(item);
                    }
                }
                // The target is saved only if the whole merge succeeded. An element without an L
                // or P attribute throws, returns false, and leaves the file unchanged.
                target.Save(targetFileName);
                return true;
            }
            catch (Exception e)
            {
                TaskService.BuildMessageViewCategory.AppendLine("IOMap.cfg Marge failed: " + e.Message);
                return false;
            }           
        }

        /// <summary>
        /// 合并BitPort.cfg
        /// </summary>
        /// <param name="sourceFileName"></param>
        /// <param name="targetFileName"></param>
        /// <returns></returns>
        private bool MargeBitPortCfg(string sourceFileName, string targetFileName)
        {
            // Controllers are matched by Name. A controller missing from the target is added
            // whole. For an existing one, only ports whose Name is absent are added, and existing
            // ports are never changed.
            try
            {
                if (File.GetAttributes(sourceFileName).ToString().IndexOf("ReadOnly") != -1 
                    || File.GetAttributes(targetFileName).ToString().IndexOf("ReadOnly") != -1)
                {
                    File.SetAttributes(sourceFileName, System.IO.FileAttributes.Normal);
                    File.SetAttributes(targetFileName, System.IO.FileAttributes.Normal);
                }
                XElement source = XElement.Load(sourceFileName);
                XElement target = XElement.Load(targetFileName);
                foreach (var item in source.Elements("Controller"))
                {
                    var children = target.Elements("Controller").Where(p => p.Attribute("Name").Value == item.Attribute("Name").Value).ToList();
                    if(children.Count() <= 0)
                    {
                        target.Add(item);
                    }
                    else
                    {
                        foreach (var port in item.Elements())
                        {
                            if (children[0].Elements().Where(p => p.Attribute("Name").Value == port.Attribute("Name").Value).ToList().Count() <= 0)
                            {
                                children[0].Add(port);
                            }
                        }
                    }
                }
                target.Save(targetFileName);
                return true;
            }
            catch (Exception e)
            {
                TaskService.BuildMessageViewCategory.AppendLine("Bitport.cfg Marge failed: " + e.Message);
                return false;
            }
        }

        // 目前专门针对MCodeBindings.ncprog处理，合并新内容
        // 以后需NC配置文件(StubCommands.lua)扩展时再处理
        private bool MargeNcConfigFiles(string sourceFileName, string targetFileName)
        {
            // Merges line by line, using the text before the first '=' as the key. Every target
            // line with the same key is replaced by the source line, and a source line with a new
            // key is appended. Source lines without a key are ignored.
            try
            {
                bool isNcProgFile = false;
                if (targetFileName.Contains(@"MCodeBindings.ncprog"))
                {
                    isNcProgFile = true;
                }
                // For MCodeBindings.ncprog only lines starting with "NC" have a key. For example,
                // "NC12 = X" has the key "NC12 " including the space, so it matches only a target
                // line keyed exactly the same.
                string pattern = isNcProgFile ? "^NC[^=]*(?==)" : "^[^=]*(?==)";
                List<string> target = File.ReadAllLines(targetFileName).ToList();
                foreach (var item in File.ReadAllLines(sourceFileName))
                {
                    Match match = Regex.Match(item, pattern, RegexOptions.None);
                    if (match.Success)
                    {
                        bool replaced = false;
                        string val = match.Value;
                        for (int i = 0; i < target.Count; ++i)
                        {
                            Match m = Regex.Match(target[i], pattern, RegexOptions.None);
                            if (m.Success && m.Value.Equals(val))
                            {
                                target[i] = item;
                                replaced = true;
                            }
                        }
                        if (!replaced)
                        {
                            target.Add(item);
                        }
                    }
                }
                // The merged lines are written back only after every source line is processed, so
                // an exception leaves the target file unchanged.
                File.WriteAllLines(targetFileName, target);
                return true;
            }
            catch (Exception e)
            {
                TaskService.BuildMessageViewCategory.AppendLine("MargeMCodeBindings Marge failed: " + e.Message);
                return false;
            }
        }

        private bool IsNcConfigFiles(string fileName)
        { 
            // Tests the whole path with Contains, so these names also match when they appear in a
            // folder name.
            if (fileName.Contains(@"MCodeBindings.ncprog") || fileName.Contains(@"StubCommands.zua"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 判断目标配置是否和已配置的设备型号同一类型。
        /// </summary>
        /// <param name="targetPath"></param>
        /// <returns></returns>
        private bool TargetOemIsActiveConfig(string targetPath)
        {
            // The running model comes from the first Config.cfg found in OEM, then active, then
            // default. It is compared with the target folder's model by MachineModel.Equals.
            MachineModel targetModel = GetConfigMachineModel(targetPath);
            MachineModel currententModel;
            if (File.Exists(Path.Combine(machine.OEMPath, "Config.cfg")))
            {
                currententModel = GetConfigMachineModel(machine.OEMPath);
            }
            else if (File.Exists(Path.Combine(machine.ActivePath, "Config.cfg")))
            {
                currententModel = GetConfigMachineModel(machine.ActivePath);
            }
            else
            {
                currententModel = GetConfigMachineModel(machine.DefaultPath);
            }
            return targetModel.Equals(currententModel);
        }

        public string AssetsDir
        {
            get
            {
                // Computed once: Assets/OEMConfigs/ placed under the parent of the directory that
                // Directory.GetParent returns for OEMPath, then cached in assetsDir.
                if (string.IsNullOrEmpty(this.assetsDir))
                {
                    string pp = Directory.GetParent(this.machine.OEMPath).Parent.FullName;
                    this.assetsDir = Path.Combine(pp, "Assets/OEMConfigs/");
                }
                return this.assetsDir;
            }
        }

        private string DefaultToolMagazine
        {
            get
            {
                // Reads the text attribute of Configs/DefaultToolMagazine in ComponentDesc.xml. A
                // failure leaves the cache empty, so the next read tries the file again.
                if (string.IsNullOrEmpty(this.defaultToolMagazine))
                {
                    try
                    {
                        string filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\ComponentDesc.xml";
                        XmlDocument doc = new XmlDocument();
                        doc.Load(filePath);
                        this.defaultToolMagazine = doc["Configs"]["DefaultToolMagazine"].Attributes["text"].Value;
                    } 
                    catch
                    {
                        this.defaultToolMagazine = "";
                    }
                }
                return StringParser.Parse(this.defaultToolMagazine);
            }
        }
        
        public ObservableCollection<ConfigInfo> ConfigCollection
        {
            get { return this.configCollection; }
            // Assigning a new collection raises PropertyChanged. SortListByName relies on this to
            // publish the reordered list.
            set
            {
                this.configCollection = value;
                this.RaisePropertyChanged(() => this.ConfigCollection);
            }
        }
	}
}
