/*
 * Keeps one shared cache of the Toc directories found under the Boot, Default and OEM Tocs
 * folders, and of the Tocs.lua file whose Tocs.__TocFiles table lists the enabled Tocs in load
 * order. Reading TocsDictionary drives loading: it scans the folders named by the ThreeLevel.cfg
 * policy, runs the extracted Lua table through Phoenix to get a name-to-path map, builds an
 * enabled-first sorted list, then starts two background workers that collect Mod tags and G paths.
 * Writing goes the other way: CreateTocsLuaFile regenerates the table from a TocDirectory list
 * plus the XML template, UpdateTocsLuaFile saves it atomically, and RefreshTocsLuaFile rebuilds it
 * from disk and calls Reset so the caches reload. The path helpers map files between the Boot,
 * Default and OEM trees so that, in OEM mode, edits are saved into an OEM copy of the Toc.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml;

using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Project;
using ICSharpCode.SharpDevelop.Workbench;

using NcTools.ExternalLibrary;

using NLua.Exceptions;

namespace NcConfig.ConfigHelper.Toc
{
	/// <summary>
	/// Toc服务
	/// </summary>
	public class TocService
	{
		/// <summary>
		/// Created on first read of Instance; every caller shares this object and its caches.
		/// </summary>
		private static TocService instance = null;

		///<summary>
		///全局唯一实例
		///</summary>
		public static TocService Instance
		{
			get
			{
				if (instance == null) {
					instance = new TocService();
				}

				return instance;
			}
		}

		/// <summary>
		/// Read once by IsOEMWorkMode; get-only and initialised to oem.
		/// </summary>
		public string ConfigWorkMode {
			get;
		} = WORKMODE_OEM;

		public const string TOCS_FOLDER_NAME = "Tocs";
		public const string EXTENSION_TOC = ".toc";
		public const string EXTENSION_PLC = ".plc";
		public const string EXTENSION_MOD = ".mod";
		public const string EXTENSION_TARGET = ".target";
		public const string EXTENSION_NCPROG = ".ncprog";

		/// <summary>
		/// Path of the Tocs.lua found during the last directory scan; empty when none of the three
		/// candidate files exists, null after Reset.
		/// </summary>
		private string tocsLuaPath = null;

		/// <summary>
		/// Tocs.lua文件路径
		/// </summary>
		public string TocsLuaPath {
			// An empty cache triggers a full directory scan, which also replaces tocsDictionary as
			// a side effect but leaves the sorted lists untouched; when no Tocs.lua exists, every
			// read scans again.
			get
			{
				if (string.IsNullOrEmpty(tocsLuaPath)) {
					tocsDictionary = GetTocsDictionary(out tocsLuaPath);
				}

				return tocsLuaPath;
			}
		}

		public string GetTocsLuaSavePath()
		{
			string savePath = "";
			// In OEM mode writes always go to OEMLuaFile, even when the text was found in the Boot
			// or Default file; in dev mode the path found by the last scan is used.
			if (IsOEMWorkMode) {
				savePath = OEMLuaFile;
			} else {
				savePath = TocsLuaPath;
			}

			return savePath;
		}

		/// <summary>
		/// Built with a case-insensitive key comparer, so keys differing only by case name the same
		/// Toc.
		/// </summary>
		private Dictionary<string, TocDirectory> tocsDictionary = null;

		/// <summary>
		/// Toc词典数据
		/// </summary>
		public Dictionary<string, TocDirectory> TocsDictionary
		{
			get
			{
				// An empty dictionary counts as unloaded, so a machine with no Tocs rescans on
				// every read. The order matters: the name list needs tocsLuaPath from the scan and
				// also rebuilds TocsLuaDictionary, which GetTocsSortedList reads, and both workers
				// read SortedTocsList.
				if (tocsDictionary == null || tocsDictionary.Count <= 0) {
					tocsDictionary = GetTocsDictionary(out tocsLuaPath);
					sortedTocsNameList = GetSortedTocsNameList(tocsLuaPath);
					sortedTocsList = GetTocsSortedList(tocsDictionary, sortedTocsNameList);
					UpdateModTags();
					AnalyseTocGPath();
				}

				return tocsDictionary;
			}
			set
			{
				tocsDictionary = value;
			}
		}

		/// <summary>
		/// 初始化Toc词典数据，开机程序、客户配置程序、oem客户配置程序三个位置所有的Toc目录，并自动加载Tocs.lua配置。
		/// </summary>
		/// <returns></returns>
		private Dictionary<string, TocDirectory> GetTocsDictionary(out string luaConfigPath)
		{
			// Scans each policy layer in the order ThreeLevel.cfg gives them; a later layer
			// overwrites an earlier entry with the same key, and luaConfigPath ends as the last
			// visited layer whose Tocs.lua exists.
			luaConfigPath = "";
			var tocsDict = new Dictionary<string, TocDirectory>(StringComparer.OrdinalIgnoreCase);
			// Scans one Tocs root: each subfolder whose toc file exists becomes an entry, and
			// folders whose name contains ".delete" are skipped.
			Action<string, ConfigPolicyObject.ConfigType> UpdateTocDictionary = (folder, type) => {
				DirectoryInfo dirInfoTocsTemplate = new DirectoryInfo(folder);
				if (dirInfoTocsTemplate.Exists) {
					DirectoryInfo[] subDirInfos = dirInfoTocsTemplate.GetDirectories();
					foreach (DirectoryInfo subDir in subDirInfos) {
						if (subDir.Name.Contains(".delete")) {
							continue;
						}
						TocDirectory tocDir = new TocDirectory(subDir.FullName);
						if (tocDir.TocFileExist) {
							string tocDictName = tocDir.TocName;
							// In OEM mode the key is the Toc name, with the folder name appended
							// when they differ; in dev mode the key is always the folder name.
							if (!tocDir.IsFitFolderAndToc) {
								tocDictName = tocDir.TocName + "(" + tocDir.FolderName + "))";
							}

							if (!IsOEMWorkMode) {
								tocDictName = tocDir.FolderName;
							}

							// Example: a Boot "Axis" then a Private "Axis" gives the new entry
							// type OEMModify with BaseToc pointing at the Boot one; a Default over
							// an earlier entry becomes Default; other combinations keep the type
							// the TocDirectory constructor set.
							if (tocsDict.ContainsKey(tocDictName)) {
								TocDirectory beMatchToc = tocsDict[tocDictName];
								if ((beMatchToc.TocType == TocType.Boot || beMatchToc.TocType == TocType.Default)
									&& type == ConfigPolicyObject.ConfigType.Private) {
									tocDir.TocType = TocType.OEMModify;
								} else if (type == ConfigPolicyObject.ConfigType.Default) {
									tocDir.TocType = TocType.Default;
								}
								tocDir.BaseToc = beMatchToc;
							} else {
								// First time a key is seen, its type comes from the layer that
								// holds it.
								if (type == ConfigPolicyObject.ConfigType.Boot) {
									tocDir.TocType = TocType.Boot;
								} else if (type == ConfigPolicyObject.ConfigType.Default) {
									tocDir.TocType = TocType.Default;
								} else if (type == ConfigPolicyObject.ConfigType.Private) {
									tocDir.TocType = TocType.OEMNew;
								}
							}

							tocsDict[tocDictName] = tocDir;
						}
					}
				}
			};

			// Only policy objects whose fusion strategy is folder-merge are scanned; a node-level
			// strategy overrides the policy-wide one.
			string ThreeLevelPath = Path.Combine(SD.PropertyService.DataDirectory, "NcConfig", "ThreeLevel.cfg");
			ConfigPolicy policy = new ConfigPolicy();
			if (policy.Init(ThreeLevelPath, TOCS_FOLDER_NAME)) {
				var pObj = policy.GetNextPolicyObject();
				while (pObj != null) {
					ConfigPolicy.FusionStrategyType? strategyType = policy.FusionStrategy;
					if (pObj.NodeFusionStrategy != null) {
						strategyType = pObj.NodeFusionStrategy;
					}
					if (strategyType != null && strategyType == ConfigPolicy.FusionStrategyType.kFusionFolderMerge) {
						string processFolder = "";
						// The Private layer is scanned only in OEM mode, so in dev mode OEM Tocs
						// and the OEM Tocs.lua are ignored.
						if (pObj.ConfigFileType == ConfigPolicyObject.ConfigType.Boot) {
							processFolder = BootDir;
							if (File.Exists(BinLuaFile)) {
								luaConfigPath = BinLuaFile;
							}
						} else if (pObj.ConfigFileType == ConfigPolicyObject.ConfigType.Default) {
							processFolder = DefaultDir;
							if (File.Exists(DefaultConfigLuaFile)) {
								luaConfigPath = DefaultConfigLuaFile;
							}
						} else if (pObj.ConfigFileType == ConfigPolicyObject.ConfigType.Private && IsOEMWorkMode) {
							processFolder = OEMDir;
							if (File.Exists(OEMLuaFile)) {
								luaConfigPath = OEMLuaFile;
							}
						}

						if (!string.IsNullOrEmpty(processFolder)) {
							UpdateTocDictionary(processFolder, pObj.ConfigFileType);
						}
					}

					pObj = policy.GetNextPolicyObject();
				}
			}

			return tocsDict;
		}

		private List<string> sortedTocsNameList = null;

		/// <summary>
		/// 按Tocs.lua加载顺序排序的Tocs Toc文件名列表
		/// </summary>
		public List<string> SortedTocsNameList {
			get
			{
				// Reading this also rebuilds TocsLuaDictionary, because GetSortedTocsNameList
				// replaces it.
				if (sortedTocsNameList == null || sortedTocsNameList.Count <= 0) {
					sortedTocsNameList = GetSortedTocsNameList(TocsLuaPath);
				}

				return sortedTocsNameList;
			}
			set
			{
				sortedTocsNameList = value;
			}
		}

		private List<TocDirectory> sortedTocsList = null;

		/// <summary>
		///  按Tocs.lua加载顺序排序的Tocs 目录列表
		/// </summary>
		public List<TocDirectory> SortedTocsList {
			get
			{
				// Reading TocsDictionary first may reload everything and fill sortedTocsList
				// itself before this assignment runs.
				if (sortedTocsList == null || sortedTocsList.Count <= 0) {
					sortedTocsList = GetTocsSortedList(TocsDictionary, SortedTocsNameList);
				}

				return sortedTocsList;
			}
			set
			{
				sortedTocsList = value;
			}
		}

		/// <summary>
		/// 获取排序的Toc目录列表
		/// </summary>
		/// <param name="tocs"></param>
		/// <param name="tocIndex"></param>
		/// <returns></returns>
		private List<TocDirectory> GetTocsSortedList(Dictionary<string, TocDirectory> tocs, List<string> tocIndex)
		{
			// Enabled Tocs are placed at their position in tocIndex and the rest appended in
			// dictionary order; slots with no match stay null and are dropped at the end. Requires
			// TocsLuaDictionary to be built already.
			List<TocDirectory> tocList = new List<TocDirectory>();
			List<TocDirectory> allTocList = tocs.Values.ToList();
			// Only ever sets IsEnable to true. With Lua entries present, a Toc is enabled when its
			// name is a key (case-sensitive lookup) and its folder name equals the last folder of
			// the listed path; with no entries it falls back to a case-insensitive name match.
			Action<TocDirectory> mark = (toc) => {
				string tname = toc.TocName;
				string oldPath = toc.DirectoryInfo.FullName;
				if (TocsLuaDictionary.Count > 0) {
					if (TocsLuaDictionary.ContainsKey(tname)) {
						string tpath = new DirectoryInfo(TocsLuaDictionary[tname])?.Name;
						if (toc.FolderName.Equals(tpath)) {
							toc.IsEnable = true;
							return;
						}
					}
				} else {
					if (tocIndex.FindIndex(lua => lua.Equals(tname, StringComparison.OrdinalIgnoreCase)) >= 0) {
						toc.IsEnable = true;
					}
				}
			};
			allTocList.ForEach(mark);

			// Sized to tocIndex so a Lua position maps directly to a slot. Example: tocIndex [A,
			// B, C] and Tocs B (matching folder) and D gives enableTocs [null, B, null],
			// disableTocs [D], result [B, D].
			var enableTocs = new TocDirectory[tocIndex.Count];
			var disableTocs = new List<TocDirectory>();
			foreach (var toc in allTocList) {
				string tname = toc.TocName;
				string oldPath = toc.DirectoryInfo.FullName;
				if (TocsLuaDictionary.ContainsKey(tname)) {
					var fullPath = TocsLuaDictionary[tname];
					var enableFolderName = new DirectoryInfo(fullPath)?.Name;
					// A listed name with a different folder, such as an OEM copy when the Lua
					// points at Boot, lands in the disabled part.
					int index = tocIndex.FindIndex(lua => lua.Equals(tname, StringComparison.OrdinalIgnoreCase) && toc.FolderName.Equals(enableFolderName));
					if (index >= 0) {
						enableTocs[index] = toc;
					} else {
						disableTocs.Add(toc);
					}
				} else {
					disableTocs.Add(toc);
				}
			}

			IEnumerable<TocDirectory> allItem = enableTocs.Concat(disableTocs); //IEnumerable<T>类型的数组Concat方法
			allItem.ForEach(toc => 
			{
				if (toc != null) {
					tocList.Add(toc);
				}
			});
			return tocList;
		}

		/// <summary>
		/// 验证文件名是否合法
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool CheckFileName(string name)
		{
			// First character must be an ASCII letter, then letters, digits or underscores: "a1_b"
			// passes, "1a", "a-b" and "" fail.
			string pattern = @"(^[a-zA-Z])([a-zA-Z0-9_]*$)";
			return Regex.IsMatch(name, pattern);
		}

		/// <summary>
		/// 检查Toc名称是否满足Toc名称规则，并且Toc文件未重名。
		/// </summary>
		/// <param name="fileName">Toc目录名称</param>
		/// <param name="message">返回的信息</param>
		/// <returns></returns>
		public bool CheckTocName(string fileName, out string message)
		{
			try {
				// message carries a resource key, not display text. The extension is stripped
				// ("Axis.toc" checks "Axis"), and the duplicate check runs against the
				// case-insensitive TocsDictionary keys, which may trigger a full load.
				message = "NcConfig.Toc.InvalidName";
				string name = Path.GetFileNameWithoutExtension(fileName);
				bool IsValid = CheckFileName(name);
				if (IsValid && TocsDictionary.ContainsKey(name)) {
					IsValid = false;
					message = "NcConfig.Toc.RepeatTocOrFile";
				}

				return IsValid;
			} catch (Exception ex) {
				message = "NcConfig.Toc.InvalidName";
				TaskService.BuildMessageViewCategory.AppendLine(ex.Message + Environment.NewLine + ex.StackTrace);
				return false;
			}
		}

		/// <summary>
		/// 检查是否可以启用Toc
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool CheckTocCanEnable(string name)
		{
			// Returns false only when a Tocs.__TocFiles line mentioning the quoted name exists
			// somewhere in the file but outside the extracted table text; a name never mentioned
			// can be enabled.
			bool canEnable = true;
			var CurrentLuaText = GetTocsLuaFileText();
			var CurrentTocTabelText = GetTocFileTabelText(CurrentLuaText);
			var re1 = new Regex("(.*)Tocs.__TocFiles(.*)\"" + name + "\"");
			if (!re1.IsMatch(CurrentTocTabelText) && re1.IsMatch(CurrentLuaText)) {
				canEnable = false;
			}

			return canEnable;
		}

		/// <summary>
		/// 判断文件是否被加密过
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public bool IsEncrypt(string filePath)
		{
			// Opened with shared read-write access so a file held open elsewhere can still be
			// checked. Returns true when the first five bytes, decoded with the system default
			// encoding, differ from the fixed marker, false when they match; a file shorter than
			// five bytes leaves zeros in the buffer and yields true.
			using (var fs = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
				byte[] Buffursize = new byte[5];//lenght是你想取得字符数
				fs.Read(Buffursize, 0, 5);
				if (!Encoding.Default.GetString(Buffursize).Equals("\x1BZuaR")) {
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// 重置所有缓存的Toc数据
		/// </summary>
		public void Reset()
		{
			// Only these four caches are cleared, so the next read rescans; TocsLuaDictionary, the
			// template, ModTags and UsedGPathList keep their values until rebuilt.
			tocsDictionary = null;
			sortedTocsNameList = null;
			sortedTocsList = null;
			tocsLuaPath = null;
		}

		//lua配置字典数据
		private ReadOnlyDictionary<string, string> tocsLuaDictionary;
		/// <summary>
		/// lua配置的文件词典
		/// </summary>
		public ReadOnlyDictionary<string, string> TocsLuaDictionary
		{
			// Null until GetSortedTocsNameList has run at least once.
			get
			{
				return tocsLuaDictionary;
			}
		}

		/// <summary>
		/// 获取Tocs lua配置文件的名字列表
		/// </summary>
		/// <returns></returns>
		private List<string> GetSortedTocsNameList(string luaPath)
		{
			// luaPath is used only in the error message; the text itself comes from
			// GetTocsLuaFileText. The list order is the key enumeration order of the dictionary
			// built from the Lua entries.
			var dict = GetTocsLuaDictionary(luaPath);
			tocsLuaDictionary = new ReadOnlyDictionary<string, string>(dict);
			return tocsLuaDictionary.Keys.ToList();
		}

		/// <summary>
		/// 获取tocs词典
		/// </summary>
		/// <returns></returns>
		private Dictionary<string, string> GetTocsLuaDictionary(string luaPath)
		{
			// Builds a small Lua chunk: the first "local ... Setting.X" line for each of four
			// directory settings, an empty Tocs table, the extracted __TocFiles assignment, and a
			// return of that table, so the directory expressions evaluate to real paths when
			// Phoenix runs it.
			var p = Phoenix.Instance;
			var items = new Dictionary<object, object>();
			string PerLuaText = GetTocsLuaFileText(); //0.22M,文件读取时间 12~30ms
			string TableText = GetTocFileTabelText(PerLuaText);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			var path = new string[] { "Setting.TocsDir", "Setting.BootDir", "Setting.OEMConfigDir", "Setting.DefaultConfigDir" };
			foreach (string p1 in path) {
				// Multiline pattern: a line starting with "local " that contains the setting name
				// followed by whitespace or a semicolon; only the first match per setting is kept.
				var re = new Regex(@"^local\s(.*)" + p1 + @"(([\s\t\n]|(;)))", RegexOptions.Multiline);
				var vMatc = re.Match(PerLuaText).Value;
				if (!string.IsNullOrEmpty(vMatc)) {
					sb.AppendLine(vMatc);
				}
			}
			sb.AppendLine($"local Tocs={{ }}");
			sb.AppendLine(TableText);
			sb.AppendLine("return Tocs.__TocFiles");

			var tocLua = p.DoString(sb.ToString());
			items = p.GetTableItems(tocLua[0]); //53M,解析时间 500~900ms
			if (tocLua == null || items == null) {
				throw new LuaScriptException("Init tocs.lua failed", luaPath);
			}
			var ret = new Dictionary<string, string>();
			items.Values.ToList().ForEach(entry => {
				NLua.LuaTable tb = entry as NLua.LuaTable;
				// An entry is {"Name", dir} (CreateTocsLuaFile): Lua's indexes start at 1.
				if (tb != null && ((tb != null) && (tb[1] != null) && (tb[2] != null))) {
					string nTocName = tb[1].ToString();
					string nTocPath = tb[2].ToString();
					// The first entry with a given name wins and later duplicates are ignored;
					// GetFullPath resolves relative paths against the process's current directory.
					if (!ret.ContainsKey(nTocName)) {
						nTocPath = Path.GetFullPath(nTocPath); //Tocs.lua中都是相对路径，统一为绝对路径
						ret.Add(nTocName, nTocPath);
					}
					try {
						tb?.Dispose();
					} catch (Exception ex) {
						TaskService.BuildMessageViewCategory.AppendLine(
							"[TocService][GetTocsLuaDictionary]LuaTable Dispose Exception."
								+ ex.Message + ex.StackTrace);
					}
				}
			});
			return ret;
		}

		/// <summary>
		/// 单独获取tocs Lua数据中的有用信息
		/// </summary>
		/// <param name="luaText"></param>
		/// <returns></returns>
		private string GetTocFileTabelText(string luaText)
		{
			// Balanced-group pattern: matches "Tocs.__TocFiles =" and a brace block whose nested
			// braces balance, so entries like {"A", dir}; are included whole; returns an empty
			// string when there is no such table.
			var re = new Regex(@"Tocs.__TocFiles\s?=[\s\t\n]+?{[^{}]*(((?'Open'{)[^{}]*)+((?'-Open'})[^{}]*)+)*(?(Open)(?!))}");
			return re.Match(luaText).Value;
		}

		/// <summary>
		/// 依据Tocs对象序列化生成新的Tocs.lua文件。
		/// </summary>
		/// <param name="tocList">Toc序列</param>
		/// <returns></returns>
		private string CreateTocsLuaFile(List<TocDirectory> tocList)
		{
			// addFlag makes each Toc name appear once: begin entries claim names first, then
			// enabled Tocs, then end entries, while the output order is begin, common, end.
			Dictionary<string, bool> addFlag = new Dictionary<string, bool>();
			string PerLuaText = GetTocsLuaFileText(); //0.22M,文件读取时间 0~20ms
			string TableText = GetTocFileTabelText(PerLuaText);
			StringBuilder newLuaTextHead = new StringBuilder();
			// Each template param whose key has no "local key" line in the current text gets its
			// value prepended as a header line, so required locals are added only when missing.
			var keyValues = GetTocsLuaConfig("params/param");
			foreach (XmlNode node in keyValues) {
				string key = node.Attributes["key"].Value;
				string value = node.Attributes["value"].Value;
				var re = new Regex(@"^local\s?" + key, RegexOptions.Multiline);
				if (!re.IsMatch(PerLuaText)) {
					newLuaTextHead.AppendLine(value);
				}
			}
			var beginTocs = new List<string>();
			// Begin entries are always written with the template's dir, except when a Toc of that
			// name is OEMModify, which is pointed at its OEM copy.
			foreach (XmlNode node in GetTocsLuaConfig("begin/toc")) {
				string key = node.Attributes["key"].Value;
				if (!addFlag.ContainsKey(key)) {
					string rv = node.Attributes["dir"].Value;
					var tocSelect = tocList.FirstOrDefault(t => t.TocName.Equals(key, StringComparison.OrdinalIgnoreCase));
					if (tocSelect != null && tocSelect.TocType== TocType.OEMModify) {
						rv = " oemDir .. \"Tocs/\" .. \"" + tocSelect.FolderName + "/\"";
					}
					beginTocs.Add("\t{\"" + key + "\"," + rv + "};");
					addFlag.Add(key, true);
				}
			}
			var endTocs = new List<string>();
			// End entries are written only when their key already appears as a whole word in the
			// existing table text.
			foreach (XmlNode node in GetTocsLuaConfig("end/toc")) {
				string key = node.Attributes["key"].Value;
				if (!addFlag.ContainsKey(key)) {
					string rv = node.Attributes["dir"].Value;
					var re = new Regex(@"\b" + key + @"\b");
					if (re.IsMatch(TableText)) { //lua文件中包含引用信息
						endTocs.Add("\t{\"" + key + "\"," + rv + "};");
						addFlag.Add(key, true);
					}
				}
			}
			var commonTocs = new List<string>();
			// Example: an enabled Boot Toc named Axis in folder Axis gives {"Axis", tocsDir ..
			// "Axis/"};. Types other than the four handled fall back to binDir.
			foreach (TocDirectory toc in tocList) {
				if (toc.IsEnable && !addFlag.ContainsKey(toc.TocName)) {
					string name = "binDir";
					if (toc.TocType == TocType.Boot) {
						name = " tocsDir .. \"" + toc.FolderName + "/\"";
					} else if(toc.TocType == TocType.Default) {
						name = " defaultConfigDir .. \"" + toc.FolderName + "/\"";
					} else if (toc.TocType == TocType.OEMModify || toc.TocType == TocType.OEMNew) {
						name = " oemDir .. \"Tocs/\" .. \"" + toc.FolderName + "/\"";
					}
					string t1 = "\t{\"" + toc.TocName + "\"," + name + "};";
					commonTocs.Add(t1);
					addFlag.Add(toc.TocName, true);
				}
			}

			StringBuilder sb = new StringBuilder();
			sb.AppendLine($"Tocs.__TocFiles = {{");
			foreach (string name in beginTocs) {
				sb.AppendLine(name);
			}
			foreach (string name in commonTocs) {
				sb.AppendLine(name);
			}
			foreach (string name in endTocs) {
				sb.AppendLine(name);
			}
			sb.Append("}");
			string newTocFiles = sb.ToString();
			// Every matching table is replaced with the new one; when the text has no table, it
			// comes back unchanged apart from the header.
			var re0 = new Regex(@"Tocs.__TocFiles\s?=[\s\t\n]+?{[^{}]*(((?'Open'{)[^{}]*)+((?'-Open'})[^{}]*)+)*(?(Open)(?!))}");
			string luaText = re0.Replace(PerLuaText, newTocFiles);
			newLuaTextHead.Append(luaText);
			return newLuaTextHead.ToString();
		}

		/// <summary>
		/// 获取Tocs.lua原始文件内容
		/// </summary>
		/// <returns></returns>
		private string GetTocsLuaFileText()
		{
			// In OEM mode a missing OEM Tocs.lua is seeded from the Default file, else from the
			// Boot file; OpenOrCreate then creates an empty file if neither exists, so the result
			// is "".
			if (IsOEMWorkMode && !File.Exists(OEMLuaFile)) {
				if (!Directory.Exists(OEMDir)) {
					Directory.CreateDirectory(OEMDir);
				}
				//save file
				if (File.Exists(DefaultConfigLuaFile)) {
					File.Copy(DefaultConfigLuaFile, OEMLuaFile);
				} else if (File.Exists(BinLuaFile)) {
					File.Copy(BinLuaFile, OEMLuaFile);
				}
			}

			FileStream fs = new FileStream(GetTocsLuaSavePath(), FileMode.OpenOrCreate);
			StreamReader sr = new StreamReader(fs, Encoding.Default);
			string luaText = sr.ReadToEnd();
			sr.Close();
			fs.Close();
			return luaText;
		}

		/// <summary>
		/// 更新Tocs.lua配置文件
		/// </summary>
		/// <param name="tocList">工程信息</param>
		public void UpdateTocsLuaFile(List<TocDirectory> tocList)
		{
			// The text is built from the current file before writing; OEMDir is created in either
			// work mode, and the bytes are written with the system default encoding through
			// AtomicFileService.
			string luaText = CreateTocsLuaFile(tocList);
			string fileName = GetTocsLuaSavePath();
			if (!Directory.Exists(OEMDir)) {
				Directory.CreateDirectory(OEMDir);
			}

			MemoryStream ms = new MemoryStream(Encoding.Default.GetBytes(luaText));
			AtomicFileService.AtomicWriteEx(fileName, ms);
		}

		/// <summary>
		/// 刷新Tocs.lua文件
		/// </summary>
		public bool RefreshTocsLuaFile()
		{
			// Recomputes everything from disk into locals, writes the file, then Reset makes the
			// next read reload; GetSortedTocsNameList still replaces TocsLuaDictionary along the
			// way. Any exception is logged and returns false.
			bool isOk = true;
			try {
				string luaConfigPath = "";
				var tocsDict = GetTocsDictionary(out luaConfigPath);
				var sortedTocsNameList = GetSortedTocsNameList(luaConfigPath);
				var toclist = GetTocsSortedList(tocsDict, sortedTocsNameList);
				UpdateTocsLuaFile(toclist);
				Reset();
			} catch (Exception ex) {
				isOk = false;
				TaskService.BuildMessageViewCategory.AppendLine(ex.Message + ex.StackTrace);
			}
			return isOk;
		}

		private const string TOCS_LUA_TEMPLETE = "Tocs.lua.template";

		/// <summary>
		/// Tocs.lua的模板文件路径
		/// </summary>
		public string TocsLuaTempletePath
		{
			get
			{
				// The template sits under the AddIns folder at NcConfig\Toc.Project.
				return Path.Combine(AddinsDir, @"NcConfig\Toc.Project", TOCS_LUA_TEMPLETE);
			}
		}

		XmlDocument tocsLuaTemplete = null;
		/// <summary>
		/// Tocs Lua配置文件模板
		/// </summary>
		private XmlDocument TocsLuaTemplete
		{
			get
			{
				if (tocsLuaTemplete == null) {
					tocsLuaTemplete = new XmlDocument();
					// A null resolver stops external DTDs and entities from being fetched; the
					// document is loaded once and kept.
					tocsLuaTemplete.XmlResolver = null;
					tocsLuaTemplete.Load(TocsLuaTempletePath);
				}

				return tocsLuaTemplete;
			}
			set
			{
				tocsLuaTemplete = value;
			}
		}

		public bool TocInTocsLuaTempleteConfig(string name)
		{
			bool result = false;
			try {
				// The name goes into the XPath as written; any exception, including a bad
				// expression, yields false.
				string xpath = "//toc[@key='" + name + "']";
				var node = TocsLuaTemplete.SelectSingleNode(xpath);
				if (node != null) {
					result = true;
				}
			} catch { }
			return result;
		}

		/// <summary>
		/// 获取Tocs lua配置节点
		/// </summary>
		/// <param name="name">节点名称</param>
		/// <returns></returns>
		private XmlNodeList GetTocsLuaConfig(string name)
		{
			// Returns null when the template cannot be loaded or queried, after logging the error.
			XmlNodeList keyValues = null;
			try {
				keyValues = TocsLuaTemplete.DocumentElement.SelectNodes(name);
			} catch (Exception ex) {
				TaskService.BuildMessageViewCategory.AppendLine(
					"读取文件Tocs.lua模板失败，采用默认配置" + ex.Message);
			}
			return keyValues;
		}

		/// <summary>
		/// addin目录
		/// </summary>
		public string AddinsDir
		{
			get
			{
				// AddIns is resolved as a sibling of the data directory.
				return Path.Combine(SD.PropertyService.DataDirectory, "..", "AddIns");
			}
		}

		public const string WORKMODE_DEV = "dev";
		public const string WORKMODE_OEM = "oem";

		/// <summary>
		/// 是否是客户配置模式（工作模式）。
		/// true为客户配置模式，false为研发模式。
		/// </summary>
		private string workMode;
		public bool IsOEMWorkMode {
			get
			{
				// Decided once: anything other than "dev" (case-insensitive) in ConfigWorkMode
				// means OEM mode.
				if (string.IsNullOrWhiteSpace(workMode)) {
					workMode = WORKMODE_OEM;
					if (WORKMODE_DEV.Equals(ConfigWorkMode, StringComparison.OrdinalIgnoreCase)) {
						workMode = WORKMODE_DEV;
					}
				}

				return workMode.Equals(WORKMODE_OEM, StringComparison.OrdinalIgnoreCase);
			}
		}

		/// <summary>
		/// 调整Toc关联的文件所在的目录
		/// </summary>
		/// <param name="file"></param>
		public bool TransferFile(OpenedFile file)
		{
			// The file is always renamed to GetSavePath's result; false means it was not the
			// view's primary file or an exception was logged.
			bool flag = true;
			try {
				string fullName = file.FileName;
				string savePath = GetSavePath(fullName);
				var primaryFile = file.CurrentView.PrimaryFile;
				if (file != primaryFile) {
					flag = false;
				}
				file.FileName = new FileName(savePath);
			} catch (Exception ex) {
				flag = false;
				TaskService.BuildMessageViewCategory.AppendLine(ex.Message + ex.StackTrace);
			}
			return flag;
		}

		/// <summary>
		/// OEM Tocs目录
		/// </summary>
		public static string OEMDir
		{
			get
			{
				// OEM Tocs live in a Tocs subfolder of the OEM config directory.
				return Path.Combine(Phoenix.Instance.OEMConfigDir, TOCS_FOLDER_NAME);
			}
		}

		/// <summary>
		/// Default Tocs目录
		/// </summary>
		public static string DefaultDir
		{
			get
			{
				return new DirectoryInfo(Phoenix.Instance.DefaultConfigDir).FullName;
			}
		}

		/// <summary>
		/// Boot Tocs目录
		/// </summary>
		public static string BootDir
		{
			get
			{
				// The Boot Tocs folder is a sibling named Tocs next to BootDir, normalised to a
				// full path.
				return new DirectoryInfo(Path.Combine(Phoenix.Instance.BootDir, "..", TOCS_FOLDER_NAME)).FullName;
			}
		}

		/// <summary>
		/// OEM Tocs.lua 文件
		/// </summary>
		public static string OEMLuaFile {
			get
			{
				return Path.Combine(Phoenix.Instance.OEMConfigDir, "Tocs.lua");
			}
		}

		/// <summary>
		/// Default Tocs.lua 文件
		/// </summary>
		public static string DefaultConfigLuaFile {
			get
			{
				return Path.Combine(Phoenix.Instance.DefaultConfigDir, "Tocs.lua");
			}
		}

		/// <summary>
		/// BinLuaFile Tocs.lua 文件
		/// </summary>
		public static string BinLuaFile {
			get
			{
				return Path.Combine(Phoenix.Instance.BootDir, "Tocs.lua");
			}
		}

		/// <summary>
		/// 生成文件当前目录是OEM目录，不存在的目录从Default与Boot中查找
		/// </summary>
		/// <param name="fullName"></param>
		/// <returns></returns>
		public string GetSavePath(string fullName)
		{
			string result = fullName;
			System.IO.FileInfo fileInfo = new System.IO.FileInfo(fullName);
			// Only in OEM mode and only for files whose folder path does not already contain
			// OEMDir. Example: a file in BootDir\Axis maps to OEMDir\Axis.
			if (IsOEMWorkMode && fileInfo.DirectoryName.IndexOf(OEMDir, StringComparison.OrdinalIgnoreCase) < 0) {
				string fullPath = fileInfo.FullName;
				string oemFullPath = GetFileOemPath(fullPath);
				// No Toc folder above the file means the path is returned unchanged.
				var toc = GetTocDirectory(fileInfo.DirectoryName);
				if (toc != null) {
					string newOemTocPath = GetFileOemPath(toc.FullName);
					// The Toc folder lies outside OEMDir, so GetFileDefaultPath returns it
					// unchanged and the copy source is the Toc's own folder; the whole folder is
					// copied once, when the OEM copy is still missing, and a stale .bak of the
					// target file is deleted.
					string defaultTocPath = GetFileDefaultPath(toc.FullName);
					if (!Directory.Exists(newOemTocPath) && Directory.Exists(defaultTocPath)) {
						CopyDirectory(defaultTocPath, newOemTocPath);
						if (File.Exists(oemFullPath + ".bak")) {
							File.Delete(oemFullPath + ".bak");
						}
					}
					result = oemFullPath;
				}
			} 
			return result;
		}
		/// <summary>
		/// 获取当前目录的Toc目录
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public DirectoryInfo GetTocDirectory(string path)
		{
			DirectoryInfo tocDirectory = null;
			string parentPath = path;
			// A path that is not an existing directory is treated as a file, so the search starts
			// at its parent.
			if (!Directory.Exists(path)) {
				parentPath = Path.GetDirectoryName(path);
			}

			string foundPath = "";
			// Walks up until a folder holding a *.toc file is found; reaching the root leaves
			// foundPath empty and the result null.
			do {
				if (Directory.GetFiles(parentPath, "*.toc").Length > 0) {
					foundPath = parentPath;
				} else {
					DirectoryInfo tempDir = Directory.GetParent(parentPath);
					if (tempDir == null) {
						break;
					}

					parentPath = tempDir.FullName;
				}
			} while (string.IsNullOrEmpty(foundPath));
			if (!string.IsNullOrEmpty(foundPath)) {
				tocDirectory = new DirectoryInfo(foundPath);
			}

			return tocDirectory;
		}

		/// <summary>
		/// 拷贝源文件夹数据到目标文件夹
		/// </summary>
		/// <param name="source"></param>
		/// <param name="target"></param>
		private void CopyDirectory(string source, string target)
		{
			// Merge copy: subfolders recurse first, and files already present in the target are
			// never overwritten.
			if (!Directory.Exists(source)) {
				return;
			}

			if (!Directory.Exists(target)) {
				Directory.CreateDirectory(target);
			}

			foreach (string dir in Directory.GetDirectories(source)) {
				if (Directory.Exists(dir)) {
					DirectoryInfo subDirInfo = new DirectoryInfo(dir);
					string newTarget = Path.Combine(target, subDirInfo.Name);
					if (!Directory.Exists(newTarget)) {
						Directory.CreateDirectory(newTarget);
					}
					CopyDirectory(dir, newTarget);
				}
			}

			foreach (string file in Directory.GetFiles(source)) {
				System.IO.FileInfo fi = new FileInfo(file);
				string newFile = Path.Combine(target, fi.Name);
				if (!File.Exists(newFile)) {
					File.Copy(file, newFile);
				}
			}
		}

		/// <summary>
		/// 调整修改后的编辑器视图内容指向新的路径。
		/// </summary>
		public void CheckViewContent()
		{
			var viewContents = SD.Workbench.ViewContentCollection.ToArray();
			// For each open file, if a same-named file exists under both BootDir and OEMDir inside
			// a folder named like the file's immediate parent, the file and its tooltip are
			// pointed at the OEM copy.
			for (int i = viewContents.Length - 1; i >= 0; i--) {
				var viewContent = viewContents[i];
				var files = viewContent.Files;
				for (int j = 0; j < files.Count; j++) {
					var file = files[j];
					DirectoryInfo parent = new DirectoryInfo(file.FileName.GetParentDirectory().ToString());
					string oldFile = Path.Combine(BootDir, parent.Name, file.FileName.GetFileName());
					string newFile = Path.Combine(OEMDir, parent.Name, file.FileName.GetFileName());
					if (File.Exists(oldFile) && File.Exists(newFile)) {
						file.FileName = new FileName(newFile);
						var abstractViewContent = viewContent as AbstractViewContent;
						if (abstractViewContent != null) {
							abstractViewContent.InfoTip = newFile;
						}
					}
				}
			}
		}

		/// <summary>
		/// 获取文件的OEM路径，OEM之后的路径
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public string GetFileOemPath(string filePath)
		{
			string subPath = "";
			// Strips the Boot prefix (otherwise the Default prefix) by case-insensitive replace
			// and re-roots the rest under OEMDir, e.g. BootDir\Axis\a.plc becomes
			// OEMDir\Axis\a.plc.
			if (FileInFolder(filePath, BootDir)) {
				subPath = filePath.Replace(BootDir, "", StringComparison.OrdinalIgnoreCase)
					.Trim(new char[] { '\\', '/' });
			} else {
				subPath = filePath.Replace(DefaultDir, "", StringComparison.OrdinalIgnoreCase)
					.Trim(new char[] { '\\', '/' });
			}
			return Path.Combine(OEMDir, subPath);
		}

		/// <summary>
		/// 获取文件的Default路径，
		/// 如果OEM中的文件在Default文件夹没有指向文件，
		/// 或者不是OEM中的文件则指向Boot路径
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public string GetFileDefaultPath(string filePath)
		{
			string newDefaultPath = filePath;
			// For a path under OEMDir, the Default counterpart is used when it exists as a file or
			// folder, else the Boot counterpart; other paths are returned unchanged.
			if (FileInFolder(filePath, OEMDir)) {
				string subPath = filePath.Replace(OEMDir, "", StringComparison.OrdinalIgnoreCase)
					.Trim(new char[] { '\\', '/' });
				string oldOEMFile = Path.Combine(BootDir, subPath);
				newDefaultPath = Path.Combine(DefaultDir, subPath);
				if (!File.Exists(newDefaultPath) && !Directory.Exists(newDefaultPath)) {
					newDefaultPath = oldOEMFile;
				}
			}
			return newDefaultPath;
		}

		/// <summary>
		/// 路径是否在文件夹下面
		/// </summary>
		/// <param name="fullName"></param>
		/// <param name="dirType"></param>
		/// <returns></returns>
		private bool FileInFolder(string fullName, string dirType)
		{
			// Substring test anywhere in the path, case-insensitive, not only a prefix check.
			return fullName.IndexOf(dirType, StringComparison.OrdinalIgnoreCase) >= 0;
		}

		/// <summary>
		/// 判断文件是否是Toc加载类型的文件
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public static bool IsFileType(string fileName, string fileType)
		{
			// Compares the extension including its dot, ignoring case: ("a.PLC", ".plc") gives
			// true.
			return String.Compare(Path.GetExtension(fileName), fileType, true) == 0;
		}

		private System.ComponentModel.BackgroundWorker updateModTagsWorker = null;

		/// <summary>
		/// 更新Mod.xml命令中的Tag标签
		/// </summary>
		public void UpdateModTags()
		{
			// The worker is created once; a request made while it is busy is dropped, not queued.
			if (updateModTagsWorker == null) {
				updateModTagsWorker = new System.ComponentModel.BackgroundWorker();
				updateModTagsWorker.DoWork += UpdateModWork;
			}

			if (!updateModTagsWorker.IsBusy) {
				updateModTagsWorker.RunWorkerAsync();
			}
		}

		private void UpdateModWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// Runs on a worker thread; reading SortedTocsList there can itself trigger a full
			// load.
			var TocDirs = SortedTocsList;
			List<string> newModTags = new List<string>();
			foreach (var toc in TocDirs) {
				var modFiles = toc.DirectoryInfo.GetFiles("*.mod", SearchOption.AllDirectories);
				foreach (var modPath in modFiles) {
					try {
						XmlDocument doc = new XmlDocument();
						doc.XmlResolver = null;
						doc.Load(modPath.FullName);
						foreach (var item in doc.SelectNodes("//Tag")) {
							// Each Tag element's text is kept whole here and split on commas
							// below; mod files that fail to load or parse are skipped silently.
							string tags = ((XmlNode)item).InnerText.Trim();
							if (!newModTags.Contains(tags)) {
								newModTags.Add(tags);
							}
						}
					} catch (Exception) { }
				}
			}
			List<string> singleTags = new List<string>();
			foreach (var tags in newModTags) {
				// Example: tags "b, a" and "a" become the sorted list [a, b]; blank pieces are
				// dropped.
				foreach (var tag in tags.Split(',')) {//拆分Tag中逗号分隔的标签
					if (!string.IsNullOrWhiteSpace(tag.Trim()) && !singleTags.Contains(tag.Trim())) {
						singleTags.Add(tag.Trim());
					}
				}
			}
			singleTags.Sort();
			// The list is swapped whole, so a reader of ModTags holds either the old list or the
			// new complete one.
			lock (modTags) {
				modTags = singleTags;
			}
		}

		/// <summary>
		/// Empty until the first tag worker finishes.
		/// </summary>
		List<string> modTags = new List<string>();
		public IReadOnlyList<string> ModTags {
			get
			{
				return modTags;
			}
		}
		private System.ComponentModel.BackgroundWorker updateGPathWorker = null;
		/// <summary>
		/// 分析使用到的GPath
		/// </summary>
		public void AnalyseTocGPath()
		{
			if (updateGPathWorker == null) {
				updateGPathWorker = new System.ComponentModel.BackgroundWorker();
				updateGPathWorker.DoWork += AnalyseGPathWork;
			}
			if (!updateGPathWorker.IsBusy) {
				updateGPathWorker.RunWorkerAsync();
			}
		}

		/// <summary>
		/// Matches '#' or "Phoenix.G." followed by letters, then letters, digits, brackets, quotes
		/// or dots; "Phoenix.G.Axis[1].Pos" is stored as "#Axis[1].Pos".
		/// </summary>
		private const string GPATH_PATTERN = "(\\#|Phoenix.G.)([A-Z|a-z]+)([A-Z|a-z|\\[|\\]|0-9|.|\\\"]*)";

		private void AnalyseGPathWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			var TocDirs = SortedTocsList;
			List<string> newGPaths = new List<string>();
			// The shared list is cleared at the start, then filled in batches of at least ten
			// under a lock so observers see results while the scan runs; the remainder is added at
			// the end.
			gPathList.Clear();
			var sw = new System.Diagnostics.Stopwatch();
			sw.Start();
			TaskService.BuildMessageViewCategory.AppendLine("AnalyseGPathWork Start.");
			foreach (var toc in TocDirs) {
				string[] filters = new string[] { EXTENSION_NCPROG, EXTENSION_TARGET, EXTENSION_PLC };
				var files = filters.SelectMany(extension => toc.DirectoryInfo.GetFiles("*" + extension, SearchOption.AllDirectories)).ToArray();
				foreach (var dirInfo in files) {
					try {
						string content;
						// .plc files are parsed as XML and searched in their OuterXml; other files
						// are read as text with the system default encoding. Files that fail to
						// load are skipped.
						if (dirInfo.Extension.Equals(EXTENSION_PLC)) {
							XmlDocument doc = new XmlDocument();
							doc.XmlResolver = null;
							doc.Load(dirInfo.FullName);
							content = doc.OuterXml;
						} else {
							using (var reader = new StreamReader(dirInfo.OpenRead(), Encoding.Default)) {
								content = reader.ReadToEndAsync().Result;
							}
						}
						Regex re = new Regex(GPATH_PATTERN);
						foreach (var gPathObj in re.Matches(content)) {
							string gPath = ((Match)gPathObj).Value;
							gPath = gPath.Replace("Phoenix.G.", "#");
							if (!newGPaths.Contains(gPath)) {
								newGPaths.Add(gPath);
							}
						}
					} catch (Exception) { }
					if (newGPaths.Count >= 10) {
						lock (gPathList) {
							gPathList.AddRange(newGPaths);
						}
						newGPaths.Clear();
					}
				}
			}
			sw.Stop();
			TaskService.BuildMessageViewCategory.AppendLine(string.Format("AnalyseGPathWork End:{0}.", sw.ElapsedMilliseconds));
			lock (gPathList) {
				gPathList.AddRange(newGPaths);
			}
		}
		/// <summary>
		/// Returned directly by UsedGPathList, so callers observe the worker's changes as they
		/// happen.
		/// </summary>
		ObservableCollection<string> gPathList = new ObservableCollection<string>();
		/// <summary>
		/// 工程中使用到的GPath
		/// </summary>
		public ObservableCollection<string> UsedGPathList {
			get
			{
				return gPathList;
			}
		}
	}
}
