/*
 * Builds and caches a list of user bit ports for display and lets the user force selected ports
 * on, off or back to normal. On first access, UserBitPortCollection reuses a list already
 * published under "#UserBitPorts" if one exists. Otherwise it reads IO mapping XML files into
 * logical-to-physical input and output maps and looks up each port's "Desc" attribute and its
 * number in IDMap.cfg. It then publishes the new list for later instances. The Test setters act on
 * SelectedItems, which the view fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using System.Xml;
using System.IO;
using Bravevia.Phoenix.Localization;
using System.Xml.Linq;
using System.Windows;

namespace Bravevia.Wood.UI.Controls
{
    using Phoenix = Bravevia.Phoenix.Framework.Phoenix;

	public class UserBitPortViewModel : ObservableObject
	{
		/// <summary>
		/// Built once by the UserBitPortCollection getter and returned on every later call.
		/// </summary>
		ObservableCollection<UserBitPortEntity> userBitPortCollection;
		/// <summary>
		/// When true, the "input port" and "output port" header entries are left out of the list.
		/// </summary>
		bool isGrouping = false;

		/// <summary>
		/// 记录 
		/// </summary>
		Dictionary<string, string> userInPutPortMap = new Dictionary<string, string>();
		/// <summary>
		/// Both maps go from a logical key to a physical path. LoadIOInfo fills them, and a later
		/// file overwrites an earlier file's entry for the same key.
		/// </summary>
		Dictionary<string, string> userOutPutPortMap = new Dictionary<string, string>();
		public UserBitPortViewModel(bool isGrouping=false)
		{
            SelectedItems = new List<UserBitPortEntity>();
			this.isGrouping = isGrouping;
        }

		/// <summary>
		/// 判断IDMap是否存在,如果存在则返回路径
		/// </summary>
		/// <returns></returns>
		string ExistsIDMap()
		{
			// Looks in the active, OEM, default and boot directories, in that order, and the first
			// match wins. Each directory is joined to the file name with no separator, so the
			// setting must end with one. It returns an empty string if none of them has the file.
			dynamic setting = Phoenix.G.Setting;
			string path = "IDMap.cfg";
			string result = string.Empty;

			if (File.Exists(setting.ActiveConfigDir + path))
			{
				result = setting.ActiveConfigDir + path;
			}
			else if (File.Exists(setting.OEMConfigDir + path))
			{
				result = setting.OEMConfigDir + path;
			}
			else if (File.Exists(setting.DefaultConfigDir + path))
			{
				result = setting.DefaultConfigDir + path;
			}
			else if (File.Exists(setting.BootDir + path))
			{
				result = setting.BootDir + path;
			}
			return result;
		}

		/// <summary>
		/// 从IDMap文件里查找IDMap的编号
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		string FindIDMapIDByPath(XElement element, string IOPath)
		{
			// "----" is the placeholder shown when IDMap.cfg is missing or has no ID for the path.
			if (element == null)
				return "----";

			foreach (XElement child in element.Elements("IO"))
			{
				XAttribute attr = child.Attribute("Path");
				if (attr == null)
					continue;

				string path = attr.Value.ToString();

				if (path == IOPath)
				{
					XAttribute id = child.Attribute("ID");
					// An IO entry with a matching Path but no ID does not stop the search, so a
					// later duplicate entry can still supply the ID.
					if (id == null)
						continue;

					return id.Value.ToString();
				}
			}
			return "----";
		}

		public ObservableCollection<UserBitPortEntity> UserBitPortCollection
		{
			get
			{
				if (userBitPortCollection != null)
				{
					return userBitPortCollection;
				}
				userBitPortCollection = new ObservableCollection<UserBitPortEntity>();

				// Another instance may already have built and published the list. In that case its
				// entries are added here and no files are read.
				object sharedPorts = Phoenix.GetObject("#UserBitPorts");
				if (sharedPorts != null)
				{
					foreach (var item in (sharedPorts as ObservableCollection<UserBitPortEntity>))
					{
						userBitPortCollection.Add(item);
					}
					return userBitPortCollection;

				}

				LoadIOMap();
				string path = ExistsIDMap();
				XElement element = null;

				if (!string.IsNullOrEmpty(path))
				{
					element = XElement.Load(path);
				}
				else
				{
					Log.Write("Inner", "端口编号配置文件IDMap.cfg不存在");
				}

				Dictionary<string, string> map = new Dictionary<string, string>();

				foreach (var item in userInPutPortMap.Concat(userOutPutPortMap))
				{
					var accessor = Phoenix.GetAccessor(Phoenix.Prefix_Sharp + item.Key);
					if (accessor == null)
					{
						// A mapped logical key with no accessor stops the whole build with an
						// exception, while a port with no Desc is just skipped.
						throw new Exception($"{item.Key} is null");
					}
					var dic = AttrService.GetAttrs(accessor);
					if (dic == null || !dic.ContainsKey("Desc"))
					{
						continue;
					}
					map.Add(item.Key, dic["Desc"].ToString());
				}

				if (!isGrouping)
				{
					// The header entry is created with only a caption, unlike port entries, which
					// take a direction flag, a physical path, a description and an ID.
					userBitPortCollection.Add(new UserBitPortEntity(Localizer.LS("UI.Controls.InputPort", "输入端口")));
				}
				foreach (var item in userInPutPortMap)
				{
					string val;
					map.TryGetValue(item.Key, out val);
					// A port with a missing or blank description is shown as an unused port.
					val = string.IsNullOrWhiteSpace(val) ? Localizer.LS("DeviceManager.UndefindPort", "未使用的端口") : val;
					userBitPortCollection.Add(new UserBitPortEntity(false, item.Value, val, FindIDMapIDByPath(element, item.Value)));
				}

				if (!isGrouping)
				{
					userBitPortCollection.Add(new UserBitPortEntity(Localizer.LS("UI.Controls.OutputPort", "输出端口")));
				}
				foreach (var item in userOutPutPortMap)
				{
					string val;
					map.TryGetValue(item.Key, out val);
					val = string.IsNullOrWhiteSpace(val) ? Localizer.LS("DeviceManager.UndefindPort", "未使用的端口") : val;
					userBitPortCollection.Add(new UserBitPortEntity(true, item.Value, val, FindIDMapIDByPath(element, item.Value)));
				}
				// Publishing the list lets any later UserBitPortViewModel skip file loading.
				Phoenix.SetObject("#UserBitPorts", userBitPortCollection);
				return userBitPortCollection;
			}
		}

		public List<UserBitPortEntity> SelectedItems { get; private set; }

		/// <summary>
		/// This setter and the next two ignore the assigned value and act only on SelectedItems,
		/// setting Test to true, false or null. With nothing selected, they only log a warning.
		/// </summary>
		public bool TestOn
		{
			set
			{
				if (SelectedItems.Count == 0)
				{
                    Bravevia.Phoenix.LogService.Log.Warning(Localizer.LS("UI.Controls.BitPort_Unselected", "未选中任何端口")); 
					return;
				}
				foreach (var item in SelectedItems)
				{
					item.Test = true;
				}
			}
		}

		public bool TestOff
		{
			set
			{
				if (SelectedItems.Count == 0)
				{
                    Bravevia.Phoenix.LogService.Log.Warning(Localizer.LS("UI.Controls.BitPort_Unselected", "未选中任何端口")); 
					return;
				}
				foreach (var item in SelectedItems)
				{
					item.Test = false;
				}
			}
		}

		public bool CancelTest
		{
			set
			{
				if (SelectedItems.Count == 0)
				{
                    Bravevia.Phoenix.LogService.Log.Warning(Localizer.LS("UI.Controls.BitPort_Unselected", "未选中任何端口")); 
					return;
				}
				foreach (var item in SelectedItems)
				{
					item.Test = null;
				}
			}
		}

		public bool CancelTestAll
		{
			set
			{
				// This is the first access of the collection if it has not been read yet, so it
				// can trigger the full load. Entries with IsNode set are skipped.
				foreach (var item in UserBitPortCollection)
				{
					if (item.IsNode)
						continue;

					item.Test = null;
				}
			}
		}

		/// <summary>
		/// 所显示的窗口所有者，用于端口列表打开和关闭时Owner设置
		/// </summary>
		internal Window OwnerWindow { get; set; }

		bool LoadIOMap()
		{
			try
			{
				// Files load from lowest to highest priority: default directory, then OEM
				// directory, then the configured path. Later files override earlier ones. The
				// result is true if any one file loaded. An error here, such as a missing
				// IOFilePath setting, is logged and gives false.
				string originalIOFilePath = Runtime.Instance.Setting["IOFilePath"].ToString();
				string path = Path.GetFileName(originalIOFilePath);
				string currIOFilePath = Path.Combine(Runtime.Instance.Setting.OEMConfigDir, path);
				string serverIOFilePath = Path.Combine(Runtime.Instance.Setting.DefaultConfigDir, path);

				bool b = LoadIOFileXml(serverIOFilePath);
				b |= LoadIOFileXml(currIOFilePath);
				b |= LoadIOFileXml(originalIOFilePath);
				return b;
			}
			catch (Exception e)
			{
				Log.Warning("端口映射装载失败，失败原因：" + e.Message);
				return false;
			}
		}

		bool LoadIOFileXml(string path, bool isNotify = false)
		{
			if (!File.Exists(path))
			{
				return false;
			}

			try
			{
				XmlDocument doc = new XmlDocument();
				// Setting the resolver to null stops external resources from being fetched while
				// the document loads.
				doc.XmlResolver = null;
				doc.Load(path);
				// Only a root named "IO" is accepted. Among its children, "I" elements go to the
				// input map and "O" elements to the output map.
				if (doc.DocumentElement.Name != "IO")
				{
					return false;
				}
				foreach (var item in doc.DocumentElement.ChildNodes)
				{
					var xmlElement = item as XmlElement;
					if (xmlElement == null)
						continue;
					if (xmlElement.Name == "I")
					{
						LoadIOInfo(ref userInPutPortMap, xmlElement);
					}
					else if (xmlElement.Name == "O")
					{
						LoadIOInfo(ref userOutPutPortMap, xmlElement);
					}
				}
			}
			catch (Exception e)
			{
				Log.Write("Inner", path + ": " + e.Message);
				return false;
			}

			return true;
		}
		void LoadIOInfo(ref Dictionary<string, string> cacheDic, XmlElement xele)
		{
			var logical = TransPortPath(xele.Attributes["L"]?.Value);
			var physic = TransPortPath(xele.Attributes["P"]?.Value);

			// An element with an unrecognised prefix or a missing L or P attribute is ignored.
			if (logical == null || physic == null) return;

			// Only physical paths under UserParms or InverterPorts are kept, so other mappings
			// never show up as ports.
			if (physic.StartsWith("UserParms") || physic.StartsWith("InverterPorts"))
			{
				if (string.IsNullOrWhiteSpace(physic))
				{
					if (cacheDic.ContainsKey(logical))
					{
						cacheDic.Remove(logical);
					}
				}
				else
				{
					if (string.IsNullOrWhiteSpace(logical))
					{
						Log.Error("InValid Mapping L:" + logical + " P:" + physic);
					}
					else if (!cacheDic.ContainsKey(logical))
					{
						cacheDic.Add(logical, physic);
					}
					else
					{
						cacheDic[logical] = physic;
					}
				}
			}
		}

		/// <summary>
		/// 将类似于 "@{UserParms.aa}" 格式转换为 "UserParms.aa"
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		string TransPortPath(string key)
		{
			// The method strips the first matching prefix: Prefix_G, then Brief_Prefix_G, then
			// Prefix_Sharp. Any other string gives null.
			if (String.IsNullOrEmpty(key))
			{
				return null;
			}
			if (key.StartsWith(Phoenix.Prefix_G))
			{
				return key.Substring(Phoenix.Prefix_G.Length);
			}
			else if (key.StartsWith(Phoenix.Brief_Prefix_G))
			{
				return key.Substring(Phoenix.Brief_Prefix_G.Length);
			}
			else if (key.StartsWith(Phoenix.Prefix_Sharp))
			{
				return key.Substring(Phoenix.Prefix_Sharp.Length);
			}
			return null;
		}
	}
}
