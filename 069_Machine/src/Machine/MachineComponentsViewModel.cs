/*
 * Backs the machine-configuration screen as a lazily created singleton. At start it reads the
 * configuration directories from Bootstrapper.cfg, then takes each component's on/off state from
 * the TOC list in Tocs.lua and from .pmtx parameters, and exposes those states and the add-in list
 * for data binding. Property setters mark the model modified. Save then writes, in a fixed order,
 * Tocs.lua through the embedded Lua Edit function, port mappings, ParamView.xml, the Stub.ncprog
 * and Stub.target binding files and the axis enablement, and finally clears the modified flag.
 * Parameters are read from the active, OEM and default directories in that order but are always
 * written to the active one, and ReloadData rebuilds everything from disk.
 */
using GalaSoft.MvvmLight;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;
using NcConfig;
using NcConfig.Controls;
using NcConfig.ConfigHelper;
using NLua.Exceptions;
using System;
using System.Xml;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Linq;
using System.Windows.Input;
using ICSharpCode.SharpDevelop.Commands;
using System.IO;
using System.ComponentModel;
using System.Data;
using NcConfig.AxesManager;

namespace Machine
{
	/// <summary>
	/// 机器配置界面
	/// </summary>
	public class MachineComponentsViewModel : ViewModel
	{
		/// <summary>
		/// 写入注释和获取配置文件的方法
		/// </summary>
		private const String FUNCTIONCODE = @"
local AddToc = function(name)
	local t = Tocs.__TocFiles
	for k, v in ipairs(t) do
		if v[1] == name then
			return
		end
	end

	local file, err = io.open(Phoenix.G.Setting.OEMConfigDir .. 'Tocs/' .. name .. '/' .. name .. '.toc')
	if file ~= nil then
		table.insert(t, getlength(t), { name, Phoenix.G.Setting.OEMConfigDir .. ' .. Tocs/ ' .. name .. '/ ' })
	else
		table.insert(t, getlength(t), { name, 'tocsDir / ' .. name .. '/ ' })
	end
end

local DeleteToc = function(name)
	local t = Tocs.__TocFiles
	for k, v in ipairs(t) do
		if v[1] == name then
			table.remove(t, k)
		end
	end
end

-- param = {
--    { 'Drill', true },
--    { 'LoadMaterial', false },
-- }
Edit = function(t, path)
	local lastItems = {
		{ 'UsersDefine', false },
		{ 'StubPredefined', false },
	}

	for k, v in ipairs(lastItems) do
		if v[2] == false then
			for k1, v1 in ipairs(Tocs.__TocFiles) do
				if v[1] == v1[1] then
					v[2] = true
					DeleteToc(v[1])
				end
			end
		end
	end

	for k, v in ipairs(t) do
		if v[2] then
			AddToc(v[1])
		else
			DeleteToc(v[1])
		end
	end

	for k, v in ipairs(lastItems) do
		if v[2] == true then
			AddToc(v[1])
		end
	end

	local tocsDir = Phoenix.G.Setting.TocsDir
	local binDir = Phoenix.G.Setting.BootDir
	local oemDir = Phoenix.G.Setting.OEMConfigDir
	local defaultDir = Phoenix.G.Setting.DefaultConfigDir

	local out = assert(io.open(path, 'w'))
	out:write([[
local tocsDir = Phoenix.G.Setting.TocsDir
local binDir = Phoenix.G.Setting.BootDir
local oemDir = Phoenix.G.Setting.OEMConfigDir
local defaultDir = Phoenix.G.Setting.DefaultConfigDir

Tocs = { }
Tocs.__TocFiles = {
]])

	for k, v in ipairs(Tocs.__TocFiles) do
		if string.find(v[2], binDir, 1, true) ~= nil then
			out:write('\t{""' .. v[1] .. '"", binDir};\n')
		elseif string.find(v[2], defaultDir, 1, true) ~= nil then
			out:write('\t{""' .. v[1] .. '"", defaultDir .. ""Tocs/"" .. ""' .. v[1] .. '/""};\n')
		elseif string.find(v[2], oemDir, 1, true) ~= nil then
			out:write('\t{""' .. v[1] .. '"", oemDir .. ""Tocs/"" .. ""' .. v[1] .. '/""};\n')
		else
			out:write('\t{""' .. v[1] .. '"", tocsDir .. ""' .. v[1] .. '/""};\n')
		end
	end

	out:write('}')
	assert(out:close())
end
";

		#region 单例

		/// <summary>
		/// Backing field of the singleton; ShowMachine reads it directly and the Distribute change
		/// handlers reach the model through Instance.
		/// </summary>
		private static MachineComponentsViewModel instance;
		public static MachineComponentsViewModel Instance
		{
			get
			{
				if (instance == null)
				{
					// The first access pays for all of the constructor's start-up work: reading
					// Bootstrapper.cfg, running Tocs.lua, hooking events and loading the CNC data.
					instance = new MachineComponentsViewModel();
				}
				return instance;
			}
		}
		#endregion

		/// <summary>
		/// TOC
		/// </summary>
		public List<String> TocList = new List<String>();

		/// <summary>
		/// 是否开启刀库
		/// </summary>
		public bool IsToolMagazineEnabled
		{
			// Auto-property that raises no change notification. Together with ToolMagazineType it
			// decides which of the five magazine flags reads true; the defaults (enabled, linear)
			// make IsLinerMagazine true until Tocs.lua or the UI says otherwise.
			get;
			set;
		} = true;

		/// <summary>
		/// 刀库类型
		/// </summary>
		MagazineType magazineType = MagazineType.Liner;

		/// <summary>
		/// 是否开启锯
		/// </summary>
		bool isSawEnabled;

		/// <summary>
		/// 是否开启钻
		/// </summary>
		bool isDrillEnabled;

		/// <summary>
		/// 是否开启投影相机
		/// </summary>
		private bool isCamEnable;

		/// <summary>
		/// 不同写语言API接口通讯
		/// </summary>
		private bool isTcpComEnable;

		/// <summary>
		/// 是否开启上下料
		/// </summary>
		bool isLoadMaterialEnabled;

		/// <summary>
		/// 是否开启托板
		/// </summary>
		bool isLiftsEnabled;

		/// <summary>
		/// 是否开启平移
		/// </summary>
		bool isPlateMovementEnabled;

		/// <summary>
		/// 是否开启多面吹气
		/// </summary>
		bool isMultiBlowEnabled;

		/// <summary>
		/// 是否开启喷码
		/// </summary>
		bool isLabelEnabled;

		/// <summary>
		/// 是否开启双区域
		/// </summary>
		bool isDoubleAreaEnabled;

		/// <summary>
		/// 是否开启压轮
		/// </summary>
		bool isPressWheelEnabled;

		/// <summary>
		/// 是否开启多组合装配
		/// </summary>
		bool isDistributeEnabled;

		/// <summary>
		/// 是否开启飞行保护罩
		/// </summary>
		bool isServoCoverEnabled;

		/// <summary>
		/// 是否开启打印标签
		/// </summary>
		bool isPrintLabelEnabled;

		/// <summary>
		/// 是否可打印
		/// </summary>
		private bool canPrintChecked = true;

		#region 插件
		/// <summary>
		/// 可用的插件
		/// </summary>
		public ObservableCollection<BasicAddin> Addins { get; } = new ObservableCollection<BasicAddin>();

		/// <summary>
		/// 不可用的插件
		/// </summary>
		HashSet<String> disableAddins = new HashSet<string>();
		#endregion

		#region 路径
		/// <summary>
		/// 默认路径
		/// DefaultConfigDir
		/// </summary>
		public String DefaultPath { get; private set; }

		/// <summary>
		/// 激活路径
		/// ActiveConfigDir
		/// </summary>
		public String ActivePath { get; private set; }

		/// <summary>
		///OEM路径
		/// OEMConfigDir
		/// </summary>
		public String OEMPath { get; private set; }

		/// <summary>
		/// Ui路径
		/// UIDir
		/// </summary>
		public String UIPath { get; private set; }
		#endregion

		/// <summary>
		/// 重新加载时是否更新参数视图
		/// </summary>
		public bool IsReloadParam { get; set; } = true;

		/// <summary>
		/// 构造函数
		/// </summary>
		private MachineComponentsViewModel()
		{
			// Reads the directory settings first, because every later step (Tocs.lua, Config.cfg,
			// .pmtx files) builds paths from them. If Bootstrapper.cfg is not well-formed XML, a
			// message box is shown and the constructor returns, leaving the paths unset and no
			// events hooked.
			XElement xeleBoot;
			String pathBoot = Path.Combine(ConfigManager.BaseDirectory, "Bootstrapper.cfg");
			using (Stream stream = AtomicFileService.AtomicReadEx(pathBoot, false))
			{
				try
				{
					xeleBoot = XElement.Load(stream);
				}
				catch (XmlException)
				{
					MessageBox.Show(string.Format(ResourceService.GetString("NcConfigAddins.Machine.DamagedImportantFiles"), pathBoot), "NcConfig",
						MessageBoxButton.OK, MessageBoxImage.Error);
					return;
				}
			}
			// An explicit ActiveConfigDir or DefaultConfigDir always wins over ConfigDir whatever
			// the element order. ConfigDir only fills a path that is still blank, and a later
			// explicit element overwrites it anyway.
			foreach (XElement xele in xeleBoot.Elements())
			{
				if (xele.Name == "ActiveConfigDir")
				{
					ActivePath = xele.Value;
				}
				else if (xele.Name == "DefaultConfigDir")
				{
					DefaultPath = xele.Value;
				}
				else if (xele.Name == "OEMConfigDir")
				{
					OEMPath = xele.Value;
				}
				else if (xele.Name == "ConfigDir")
				{
					if (string.IsNullOrWhiteSpace(ActivePath))
					{
						ActivePath = xele.Value;
					}
					if (string.IsNullOrWhiteSpace(DefaultPath))
					{
						DefaultPath = xele.Value;
					}
				}
				else if (xele.Name == "UIDir")
				{
					UIPath = xele.Value;
				}
			}

			// Only DefaultPath and UIPath are anchored to the base directory; Path.Combine returns
			// the second part unchanged when it is already rooted. ActivePath and OEMPath are used
			// as written, and later code appends file names to them directly, so they are expected
			// to end with a separator.
			DefaultPath = Path.Combine(ConfigManager.BaseDirectory, DefaultPath);
			UIPath = Path.Combine(ConfigManager.BaseDirectory, UIPath);

			// initDisableAddins must run before GetAddinsEffective: setting IsLabelEnabled there
			// goes through CanPrintChecked, which consults IsLabelPrintActive and so the
			// disabled-add-in set.
			initDisableAddins();
			GetAddinsEffective();
			ShowConfigName();

			
			// A saved controller configuration can change the controller model, so encoder types
			// and axis enablement are recomputed each time it is saved.
			DeviceConfigViewModel.ControllerConfigSaved += () =>
			{
				ModifyEncodeType();
			};

			// ShowConfigName only attaches Loaded handlers, so after a language switch the pad
			// titles pick up the name in the new language when the pads next load.
			SD.ResourceService.LanguageChanged += delegate
			{
				ShowConfigName();
			};

			// The Distribute handlers set IsModified through the static Instance rather than this;
			// they fire only on later edits, when both refer to the same object.
			CNC.Instance.LoadData(null, null);
			//公共参数ListView中的Distribute存在空指针问题，无法优雅的及时更新Parameter,只好用这个方法
			CNC.Instance.Distributes.ForEach(it => it.ChMasterChange += (e, l) => { Instance.IsModified = true; });

			// Delegates run in subscription order, so RaiseReloadData refreshes the add-ins and
			// port mappings before the CNC data is reloaded.
			ReloadData += delegate
			{
				OnReloadAddins();
			};
			ReloadData += delegate
			{
				CNCReload();
			};
			// Clearing the flag also resets every add-in's IsModified and raises
			// IsModifiedChanged, so the screen starts with nothing pending.
			IsModified = false;
		}
		/// <summary>
		/// 读取禁用的插件名
		/// </summary>
		void initDisableAddins()
		{
			// Only the first string built under /Machine with the Disable codon is used. It is
			// split on commas without trimming, so "Saw,Drill" disables both but "Saw, Drill"
			// yields " Drill", which matches no ...Active property.
			List<String> result = AddInTree.BuildItems<String>("/Machine", "Disable", false);
			if (result == null || result.Count < 1 || String.IsNullOrWhiteSpace(result[0]))
			{
				return;
			}
			String[] addins = result[0].Split(',');
			disableAddins.AddRange(addins);
		}

		#region 禁用的插件
		/// <summary>
		/// Each ...Active property is true unless its name appears in disableAddins, which is
		/// filled only during construction, so these values stay fixed for the life of the
		/// instance.
		/// </summary>
		public bool IsCamActive
		{
			get { return !disableAddins.Contains("Cam"); }
		}

		public bool IsDistributeActive
		{
			get { return !disableAddins.Contains("Distribute"); }
		}

		public bool IsLiftsActive
		{
			get { return !disableAddins.Contains("Lifts"); }
		}

		public bool IsNoMagazineActive
		{
			get { return !disableAddins.Contains("NoMagazine"); }
		}

		public bool IsLinerActive
		{
			get { return !disableAddins.Contains("LinerMagazine"); }
		}

		public bool IsDiskActive
		{
			get { return !disableAddins.Contains("DiskMagazine"); }
		}

		public bool IsServoActive
		{
			get { return !disableAddins.Contains("ServoMagazine"); }
		}
		public bool IsCylinderActive
		{
			get { return !disableAddins.Contains("CylinderMagazine"); }
		}
		public bool IsSawActive
		{
			get { return !disableAddins.Contains("Saw"); }
		}

		public bool IsDrillActive
		{
			get { return !disableAddins.Contains("Drill"); }
		}

		public bool IsLoadMaterialActive
		{
			get { return !disableAddins.Contains("LoadMaterial"); }
		}

		public bool IsDoubleAreaActive
		{
			get { return !disableAddins.Contains("DoubleArea"); }
		}

		public bool IsPressWheelActive
		{
			get { return !disableAddins.Contains("PressWheel"); }
		}

		public bool IsMultiBlowActive
		{
			get { return !disableAddins.Contains("MultiBlow"); }
		}

		public bool IsPlateMovementActive
		{
			get { return !disableAddins.Contains("PlateMovement"); }
		}

		public bool IsLabelActive
		{
			get { return !disableAddins.Contains("Label"); }
		}

		/// <summary>
		/// Besides hiding the option, a disabled LabelPrint makes the CanPrintChecked setter ignore
		/// every value, so IsLabelEnabled can no longer change it.
		/// </summary>
		public bool IsLabelPrintActive
		{
			get { return !disableAddins.Contains("LabelPrint"); }
		}

		public bool IsTcpCommunActive
		{
			get { return !disableAddins.Contains("TcpCommun"); }
		}
		public bool IsServoCoverActive
		{
			get { return !disableAddins.Contains("ServoCover"); }
		}
		#endregion

		/// <summary>
		/// 刀库
		/// </summary>
		public MagazineType ToolMagazineType
		{
			// The setter stores the type without notifying. The five magazine flags derive from it
			// and raise their own notifications, and OnReloadAddins raises all five after a
			// reload.
			get { return this.magazineType; }

			set
			{
				if (value == this.magazineType)
				{
					return;
				}

				this.magazineType = value;
			}
		}

		/// <summary>
		/// 无刀库
		/// </summary>
		public bool IsNoMagazine
		{
			get
			{
				return !this.IsToolMagazineEnabled;
			}

			// Only true has an effect. Setting false just raises the notification, so a magazine
			// choice is cleared only by setting one of the other magazine flags to true. For
			// example, choosing Disk sets IsLinerMagazine to false (no change) and IsDiskMagazine
			// to true (type becomes Disk).
			set
			{
				if (value)
				{
					this.IsToolMagazineEnabled = !value;
					IsModified = true;
					// None as the type keeps IsLinerMagazine and the other type flags false even
					// if IsToolMagazineEnabled is later set true without a new type.
					this.ToolMagazineType = MagazineType.None;
				}

				this.RaisePropertyChanged("IsNoMagazine");
			}
		}

		/// <summary>
		/// 线性刀库
		/// </summary>
		public bool IsLinerMagazine
		{
			get
			{
				// True only when a magazine is enabled and its type is Liner; the disk, servo and
				// cylinder getters follow the same pattern for their own type.
				return this.IsToolMagazineEnabled && (this.ToolMagazineType == MagazineType.Liner);
			}

			set
			{
				if (value)
				{
					// Re-enables the magazine, which IsNoMagazine may have switched off, before
					// choosing the type; the IsDiskMagazine, IsServoMagazine and IsCylinder
					// setters follow the same pattern.
					this.IsToolMagazineEnabled = value;
					this.ToolMagazineType = MagazineType.Liner;
					IsModified = true;
				}

				this.RaisePropertyChanged("IsLinerMagazine");
			}
		}

		/// <summary>
		/// 碟盘刀库
		/// </summary>
		public bool IsDiskMagazine
		{
			get
			{
				return this.IsToolMagazineEnabled && (this.ToolMagazineType == MagazineType.Disk);
			}

			set
			{
				if (value)
				{
					this.IsToolMagazineEnabled = value;
					this.ToolMagazineType = MagazineType.Disk;
					IsModified = true;
				}

				this.RaisePropertyChanged("IsDiskMagazine");
			}
		}

		/// <summary>
		/// 伺服刀库
		/// </summary>
		public bool IsServoMagazine
		{
			get
			{
				return this.IsToolMagazineEnabled && (this.ToolMagazineType == MagazineType.Servo);
			}

			set
			{
				if (value)
				{
					this.IsToolMagazineEnabled = value;
					this.ToolMagazineType = MagazineType.Servo;
					IsModified = true;
				}

				this.RaisePropertyChanged("IsServoMagazine");
			}
		}

		/// <summary>
		/// 气缸刀库
		/// </summary>
		public bool IsCylinder
		{
			get
			{
				return this.IsToolMagazineEnabled && (this.ToolMagazineType == MagazineType.Cylinder);
			}

			set
			{
				if (value)
				{
					this.IsToolMagazineEnabled = value;
					this.ToolMagazineType = MagazineType.Cylinder;
					IsModified = true;
				}

				this.RaisePropertyChanged("IsCylinder");
			}
		}

		/// <summary>
		/// 开锯
		/// </summary>
		public bool IsSawEnabled
		{
			get
			{
				return this.isSawEnabled;
			}

			set
			{
				// Writing the current value returns early, so only a real change marks the model
				// modified. GetAddinsEffective relies on this pattern and resets IsModified after
				// it has loaded every flag.
				if (value == this.isSawEnabled)
				{
					return;
				}

				this.isSawEnabled = value;
				IsModified = true;
				this.RaisePropertyChanged("IsSawEnabled");
			}
		}

		/// <summary>
		/// 开钻
		/// </summary>
		public bool IsDrillEnabled
		{
			get
			{
				return this.isDrillEnabled;
			}

			set
			{
				if (value == this.isDrillEnabled)
				{
					return;
				}

				this.isDrillEnabled = value;
				IsModified = true;
				this.RaisePropertyChanged("IsDrillEnabled");
			}
		}

		/// <summary>
		/// 开投影相机
		/// </summary>
		[Obsolete]
		public bool IsCamEnable
		{
			get
			{
				return this.isCamEnable;
			}

			set
			{
				if (value == this.isCamEnable)
				{
					return;
				}

				this.isCamEnable = value;
				IsModified = true;
				this.RaisePropertyChanged("IsCamEnable");
			}
		}

		/// <summary>
		/// 不同写语言通讯
		/// </summary>
		public bool IsTcpCommunEnable
		{
			get
			{
				return this.isTcpComEnable;
			}

			set
			{
				if (value == this.isTcpComEnable)
				{
					return;
				}

				this.isTcpComEnable = value;
				IsModified = true;
				this.RaisePropertyChanged("IsTcpCommunEnable");
			}
		}

		/// <summary>
		/// 开上下料
		/// </summary>
		public bool IsLoadMaterialEnabled
		{
			get
			{
				return this.isLoadMaterialEnabled;
			}

			set
			{
				if (value == this.isLoadMaterialEnabled)
				{
					return;
				}

				this.isLoadMaterialEnabled = value;
				IsModified = true;
				this.RaisePropertyChanged("IsLoadMaterialEnabled");
			}
		}

		/// <summary>
		/// 开托板
		/// </summary>
		public bool IsLiftsEnabled
		{
			get
			{
				return this.isLiftsEnabled;
			}

			set
			{
				if (value == this.isLiftsEnabled)
				{
					return;
				}

				this.isLiftsEnabled = value;
				IsModified = true;
				this.RaisePropertyChanged("IsLiftsEnabled");
			}
		}

		/// <summary>
		/// 开平移
		/// </summary>
		public bool IsPlateMovementEnabled
		{
			get
			{
				return this.isPlateMovementEnabled;
			}

			set
			{
				if (value == this.isPlateMovementEnabled)
				{
					return;
				}

				this.isPlateMovementEnabled = value;
				IsModified = true;
				this.RaisePropertyChanged("IsPlateMovementEnabled");
			}
		}

		/// <summary>
		/// 开多面吹气
		/// </summary>
		public bool IsMultiBlowEnabled
		{
			get
			{
				return this.isMultiBlowEnabled;
			}

			set
			{
				if (value == this.isMultiBlowEnabled)
				{
					return;
				}

				this.isMultiBlowEnabled = value;
				IsModified = true;
				this.RaisePropertyChanged("IsMultiBlowEnabled");
			}
		}

		/// <summary>
		/// 开喷码
		/// </summary>
		public bool IsLabelEnabled
		{
			get
			{
				return this.isLabelEnabled;
			}

			set
			{
				if (value == this.isLabelEnabled)
				{
					return;
				}

				// Enabling label marking also forces print-label on and unchecks CanPrintChecked;
				// disabling it sets CanPrintChecked back to true. Example: false to true gives
				// IsPrintLabelEnabled true and CanPrintChecked false, unless LabelPrint is
				// disabled, in which case CanPrintChecked keeps its value.
				if (value)
				{
					IsPrintLabelEnabled = true;
				}
				this.CanPrintChecked = !value;

				this.isLabelEnabled = value;
				IsModified = true;
				this.RaisePropertyChanged("IsLabelEnabled");
			}
		}

		/// <summary>
		/// 可打印
		/// </summary>
		public bool CanPrintChecked
		{
			get
			{
				return canPrintChecked;
			}

			set
			{
				// A disabled LabelPrint add-in freezes the value, and changes made here do not
				// mark the model modified.
				if (value == canPrintChecked || !IsLabelPrintActive)
					return;

				canPrintChecked = value;
				this.RaisePropertyChanged("CanPrintChecked");
			}
		}

		/// <summary>
		/// 开双区域
		/// </summary>
		public bool IsDoubleAreaEnabled
		{
			get
			{
				return this.isDoubleAreaEnabled;
			}

			set
			{
				if (value == this.isDoubleAreaEnabled)
				{
					return;
				}

				this.isDoubleAreaEnabled = value;
				IsModified = true;
				this.RaisePropertyChanged("IsDoubleAreaEnabled");
			}
		}

		/// <summary>
		/// 开压轮
		/// </summary>
		public bool IsPressWheelEnabled
		{
			get
			{
				return this.isPressWheelEnabled;
			}

			set
			{
				if (value == this.isPressWheelEnabled)
				{
					return;
				}

				this.isPressWheelEnabled = value;
				IsModified = true;
				this.RaisePropertyChanged("IsPressWheelEnabled");
			}
		}

		/// <summary>
		/// 开多组合装配
		/// </summary>
		public bool IsDistributeEnabled
		{
			get
			{
				return this.isDistributeEnabled;
			}

			set
			{
				if (value == this.isDistributeEnabled)
				{
					return;
				}

				this.isDistributeEnabled = value;
				IsModified = true;
				this.RaisePropertyChanged("IsDistributeEnabled");
			}
		}

		/// <summary>
		/// 开飞行保护盖
		/// </summary>
		public bool IsServoCoverEnabled
		{
			get
			{
				return this.isServoCoverEnabled;
			}

			set
			{
				if (value == this.isServoCoverEnabled)
				{
					return;
				}

				this.isServoCoverEnabled = value;
				IsModified = true;
				this.RaisePropertyChanged("IsServoCoverEnabled");
			}
		}

		/// <summary>
		/// 开打印标志
		/// </summary>
		public bool IsPrintLabelEnabled
		{
			get
			{
				return this.isPrintLabelEnabled;
			}

			set
			{
				if (value == this.isPrintLabelEnabled)
				{
					return;
				}

				this.isPrintLabelEnabled = value;
				IsModified = true;
				this.RaisePropertyChanged("IsPrintLabelEnabled");
			}
		}

		/// <summary>
		/// 显示当前配置文件的名称
		/// </summary>
		string ConfigName
		{
			get
			{
				// Looks for Config.cfg in the active, then OEM, then default directory and returns
				// "" if none exists. Any read or parse error is logged and also yields "".
				String configName = "";
				try
				{
					String cfgfile = Path.Combine(ActivePath, "Config.cfg");
					if (!File.Exists(cfgfile))
					{
						cfgfile = Path.Combine(OEMPath, "Config.cfg");
						if (!File.Exists(cfgfile))
						{
							cfgfile = Path.Combine(DefaultPath, "Config.cfg");
							if (!File.Exists(cfgfile))
							{
								return "";
							}
						}
					}
					XmlDocument doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.Load(cfgfile);
					string[] cfgName = doc["Config"]["Name"].InnerText.Split('|');
					// The Name text is split on '|': part 0 is used for the "zh" language and part
					// 1 for any other. The cut position comes from part 0's colon. With
					// "zh:A|en:B" and English, part 1 is "en:B", the colon in "zh:A" is at index
					// 2, so Substring(3) gives "B". A name without '|' and a non-zh language
					// throws, which is caught and gives "".
					int value = SD.ResourceService.Language.Equals("zh") ? 0 : 1;
					configName = cfgName[value].Substring(cfgName[0].IndexOf(':') + 1);
				}
				catch (Exception e)
				{
					TaskService.BuildMessageViewCategory.AppendLine("Get config name error: " + e.Message);
				}
				return configName;
			}
		}

		public event Func<bool> SaveEvent;
		/// <summary>
		/// 保存配置文件
		/// </summary>
		public override bool Save()
		{
			// Returns false and writes nothing when no change is pending, so callers can tell
			// whether files were touched.
			if (!IsModified)
			{
				return false;
			}

			// Tocs.lua is written first. SaveStub later checks bindings against TocList, which
			// still holds the list read by the last GetAddinsEffective, not the one just written.
			SaveToc();
			// Each component's NcTune add-ins follow its on/off state (their manifests are renamed).
			foreach (var item in Addins) item.UpdateNcTune();
			SavePort();
			SaveParamView();
			SaveStub();
			SaveEnableAxis();
			SaveEvent?.Invoke();
			// Setting false also resets each add-in's IsModified and raises IsModifiedChanged.
			// SaveEvent's bool results are ignored.
			IsModified = false;
			return true;
		}
		/// <summary>
		/// 写入可用的轴配置
		/// </summary>
		void SaveEnableAxis()
		{
			// Each add-in registers its plugin axes before AxisEnableSevice.Save writes the
			// combined axis enablement.
			foreach(var item in Addins)
			{
				item.AddPluginAxis();
			}
			AxisEnableSevice.Save();
		}

		/// <summary>
		/// 切换控制器的情况下全部修正核、插补方式
		/// </summary>
		void ModifyEncodeType()
		{
			try
			{
				// Uses the first controller on the CAN bus. An empty list or a missing AxesName
				// item throws; the error is only logged and no encoder type is written.
				String name = DeviceConfigViewModel.BusLinks[BusLink.CanBus].Controllers[0].ControllerName;
				var encodeTypeHardList = new List<String>()
				{
				"LD5D", "LD20A", "LD21A", "LD3L", "LD3S", "LD4S", "LD5S"
				};
				var axesNames = AddInTree.BuildItems<String>("/Machine", "AxesName", false)[0].Split(',');
				foreach (var axis in axesNames)
				{
					// Writes EncoderType 0 to every listed axis module when the controller name is
					// in the list, and 1 otherwise. For example, with axes "X,Y" and a listed
					// controller, X.pmtx and Y.pmtx in the active Pmts directory both get
					// EncoderType 0.
					WriteParam(axis, "EncoderType", encodeTypeHardList.Contains(name) ? 0 : 1);
				}

				// With CNC axes loaded, the CNC service handles the controller change; otherwise
				// the axis manager's data is refreshed first and the plain service handles it.
				if (CNC.Instance.AxisList.Count > 0)
					AxisEnableSevice_CNC.ControllerChange();
				else
				{
					AxesManager.Instance.UpdateMccData();
					AxisEnableSevice.ControllerChange();
				}
			}
			catch (Exception e)
			{
				TaskService.BuildMessageViewCategory.AppendLine("Modify encode type error: " + e.Message);
			}
		}


		/// <summary>
		/// 窗口标题后面显示当前配置文件的名称
		/// </summary>
		public void SetTitle(String configName)
		{
			// Applies the name at once to the config-tree and TOC-tree pads that are already
			// docked. StringParser.Parse resolves resource tags in the pad title, so a title
			// resolving to "Config" with name "M1" becomes "Config(M1)".
			foreach (var pad in SD.Workbench.PadContentCollection.ToArray())
			{
				if (pad.Class.Equals("NcConfig.Controls.ConfigTree.ConfigTreePad") || pad.Class.Equals("Toc.Project.AddIn.TocTreePad"))
				{
					var fe = pad.PadContent.Control as FrameworkElement;
					if (fe != null)
					{
						var dockable = fe.Parent as AvalonDock.DockableContent;
						if (dockable != null)
						{
							var value = ICSharpCode.Core.StringParser.Parse(pad.Title);
							dockable.Title = $"{value}({configName})";
						}
					}
				}
			}
		}
		void ShowConfigName()
		{
			try
			{
				// Unlike SetTitle, this only attaches a Loaded handler to each matching pad
				// control. ConfigName is read when the control loads, so the title shows the file
				// on disk at that moment.
				PadDescriptor[] pads = SD.Workbench.PadContentCollection.ToArray();
				for (int i = 0; i < pads.Length; i++)
				{
					var pad = pads[i];
					if (pad.Class.Equals("NcConfig.Controls.ConfigTree.ConfigTreePad") || pad.Class.Equals("Toc.Project.AddIn.TocTreePad"))
					{
						FrameworkElement fe = pad.PadContent.Control as FrameworkElement;
						if (fe != null)
						{
							fe.Loaded += delegate (object o, RoutedEventArgs e)
							{
								var dockable = fe.Parent as AvalonDock.DockableContent;
								if (dockable != null)
								{
									var value = ICSharpCode.Core.StringParser.Parse(pad.Title);
									dockable.Title = string.Format(value + "(" + this.ConfigName + ")");
								}
							};
						}
					}
				}
			}
			catch (Exception e)
			{
				TaskService.BuildMessageViewCategory.AppendLine("Failed to get config name: " + e.Message);
			}
		}

        [Obsolete("应改用ReadParamGeneric,注意升级Machine")]
        public bool ReadParam(string modName, string paramName, ref double result)
		{
			// Reads the raw text and parses it as double. On a missing parameter or unparsable
			// text, result is left as passed in and false is returned.
			var str = string.Empty;
			ReadParam(modName, paramName, ref str);
			double resultNew;
			bool b = double.TryParse(str, out resultNew);
			if (b)
				result = resultNew;
			return b;
		}

		[Obsolete("应改用ReadParamGeneric,注意升级Machine")]
		public bool ReadParam(string modName, string paramName, ref int result)
		{
			// Reads through the double overload, so "2.7" gives 2 because the cast truncates
			// toward zero. The current value is passed as the fallback so a failed read leaves it
			// unchanged.
			double a = 1.0 * result;
			if (ReadParam(modName, paramName, ref a))
			{
				result = (int)a;
				return true;
			}
			return false;
		}

		[Obsolete("应改用ReadParamGeneric,注意升级Machine")]
		public bool ReadParam(string modName, string paramName, ref bool result)
		{
			// bool.TryParse accepts only "true" or "false", case-insensitive and trimmed; "1" or
			// "yes" leave result unchanged and return false.
			var str = string.Empty;
			ReadParam(modName, paramName, ref str);
			bool resultNew;
			bool b = bool.TryParse(str, out resultNew);
			if (b)
				result = resultNew;
			return b;
		}

		/// <summary>
		/// 读取.pmtx文件中paramName的值
		/// </summary>
		/// <param name="modName"></param>
		/// <param name="paramName"></param>
		/// <returns></returns>
        [Obsolete("应改用ReadParamGeneric,注意升级Machine")]
        public bool ReadParam(string modName, string paramName, ref string result)
		{
			// Searches the active, OEM and default directories in that order, and the first
			// existing file is the only one read even if it lacks the parameter. Paths are built
			// by plain concatenation, so each directory string must end with a separator.
			String file = ActivePath + "Pmts\\" + modName + ".pmtx";
			if (!File.Exists(file))
			{
				file = OEMPath + "Pmts\\" + modName + ".pmtx";
				if (!File.Exists(file))
				{
					file = DefaultPath + "Pmts\\" + modName + ".pmtx";
					if (!File.Exists(file))
					{
						return false;
					}
				}
			}
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(file);
				// paramName is placed into an XPath under the Pmt root, so it must be a simple
				// element name. An element that exists but is empty yields "" and true.
				XmlNode aNode = doc.SelectSingleNode("/Pmt/" + paramName);
				if (aNode != null)
				{
					result = aNode.InnerText;
					return true;
				}
				return false;
			}
			catch (XmlException)
			{
				MessageBox.Show(string.Format(ResourceService.GetString("NcConfigAddins.Machine.FileLoadFailed"), file), "NcConfig",
					MessageBoxButton.OK, MessageBoxImage.Exclamation);
				return false;
			}
			catch (Exception e)
			{
				TaskService.BuildMessageViewCategory.AppendLine("Failed to read param " + paramName + " in " + file + ": " +
					e.Message);
				return false;
			}
		}

		/// <summary>
		/// 读取一个连接字符串
		/// </summary>
		/// <param name="modName"></param>
		/// <param name="paramName"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
        [Obsolete("应改用ReadParamGeneric,注意升级Machine")]
        public String ReadParam(String modName, String paramName, String defaultValue)
		{
			// Returns defaultValue whenever the string read fails; on success it returns the
			// element text, even when that text is empty.
			String result = defaultValue;
			if (!ReadParam(modName, paramName, ref result))
			{
				return defaultValue;
			}
			return result;
		}

		/// <summary>
		/// 读取一个double
		/// </summary>
		/// <param name="modName"></param>
		/// <param name="paramName"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
        [Obsolete("应改用ReadParamGeneric,注意升级Machine")]
        public double ReadParam(String modName, String paramName, double defaultValue)
		{
			double result = defaultValue;
			if (!ReadParam(modName, paramName, ref result))
			{
				return defaultValue;
			}
			return result;
		}

		/// <summary>
		/// 读取一个int
		/// </summary>
		/// <param name="modName"></param>
		/// <param name="paramName"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
        [Obsolete("应改用ReadParamGeneric,注意升级Machine")]
        public int ReadParam(String modName, String paramName, int defaultValue)
		{
			int result = defaultValue;
			if (!ReadParam(modName, paramName, ref result))
			{
				return defaultValue;
			}
			return result;
		}

		/// <summary>
		/// 读取一个布尔值
		/// </summary>
		/// <param name="modName"></param>
		/// <param name="paramName"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
        [Obsolete("应改用ReadParamGeneric,注意升级Machine")]
        public bool ReadParam(String modName, String paramName, bool defaultValue)
		{
			bool result = defaultValue;
			if (!ReadParam(modName, paramName, ref result))
			{
				return defaultValue;
			}
			return result;
		}

        public T ReadParamGeneric<T>(string modName, string paramName, T defaultValue)
        {
            // The ref overload updates defaultValue in place, so it comes back unchanged on any
            // failure and converted on success.
            ReadParamGeneric(modName, paramName, ref defaultValue);
            return defaultValue;
        }

        public bool ReadParamGeneric<T>(string modName, string paramName, ref T result)
        {
            // The conversion is chosen by the runtime type of the value in result, not by T alone,
            // so string, bool, int and double are the only types that can succeed.
            var readResult = string.Empty;
            // false 可能是因为未保存
            if (InnerReadParam(modName, paramName, ref readResult) == false)
                return false;

            // 转换类型
            if (result is string)
            {
                // Reached only when result already holds a non-null string; a null string default
                // fails the is-test and the method ends with false, leaving null.
                result = (dynamic)readResult;
                return true;
            }
            if (result is bool)
            {
                bool resultNew;
                if (bool.TryParse(readResult, out resultNew))
                {
                    result = (dynamic)resultNew;
                    return true;
                }
                return false;
            }
            if (result is int)
            {
                int resultNew;
                // int.TryParse rejects "2.5", so this path returns false where the obsolete int
                // ReadParam would return 2.
                if (int.TryParse(readResult, out resultNew))
                {
                    result = (dynamic)resultNew;
                    return true;
                }
                return false;
            }
            if (result is double)
            {
                // double.TryParse uses the current culture's number format, so the decimal
                // separator expected in the file depends on the system settings.
                double resultNew;
                if (double.TryParse(readResult, out resultNew))
                {
                    result = (dynamic)resultNew;
                    return true;
                }
                return false;
            }
            // Any other type, for example float or decimal, always returns false even when the
            // parameter exists.
            return false;
        }

        bool InnerReadParam(string modName, string paramName, ref string result)
        {
            // Same lookup order, single-file rule and error handling as the obsolete string
            // ReadParam, which ReadParamGeneric uses instead.
            String file = ActivePath + "Pmts\\" + modName + ".pmtx";
            if (!File.Exists(file))
            {
                file = OEMPath + "Pmts\\" + modName + ".pmtx";
                if (!File.Exists(file))
                {
                    file = DefaultPath + "Pmts\\" + modName + ".pmtx";
                    if (!File.Exists(file))
                    {
                        return false;
                    }
                }
            }
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(file);
                XmlNode aNode = doc.SelectSingleNode("/Pmt/" + paramName);
                if (aNode != null)
                {
                    result = aNode.InnerText;
                    return true;
                }
                return false;
            }
            catch (XmlException)
            {
                MessageBox.Show(string.Format(ResourceService.GetString("NcConfigAddins.Machine.FileLoadFailed"), file), "NcConfig",
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }
            catch (Exception e)
            {
                TaskService.BuildMessageViewCategory.AppendLine("Failed to read param " + paramName + " in " + file + ": " +
                    e.Message);
                return false;
            }
        }

		#region 禁用Impala创建XmlValueParamWrapper的情况下写参数

		/// <summary>
		/// Every overload stores value.ToString(). A bool is written as "True" or "False", which
		/// the bool readers parse back; a double is written in the current culture's format.
		/// </summary>
		public void WriteParam(String modName, String paramName, String value)
		{
			InnerWriteParam(modName, paramName, value);
		}
		public void WriteParam(String modName, String paramName, double value)
		{
			InnerWriteParam(modName, paramName, value);
		}
		public void WriteParam(String modName, String paramName, bool value)
		{
			InnerWriteParam(modName, paramName, value);
		}

        /// <summary>
        /// 生成IO描述文件
        /// </summary>
        /// <param name="descs"></param>
        public void GenericDescFile(Dictionary<string, string> descs)
        {
            // The file lives in the application data directory and is updated on a background
            // task, so the call returns before the write completes and failures are only logged.
            var IODesc = Path.Combine(SD.PropertyService.DataDirectory, "NcConfig", "IODesc.cfg");
            Task.Factory.StartNew(() =>
            {
                XElement eleMain;
                try
                {
                    if (File.Exists(IODesc))
                    {
                        eleMain = XElement.Load(IODesc);
                    }
                    else
                    {
                        eleMain = new XElement("IODesc");
                    }

                    foreach (var desc in descs)
                    {
                        // Items are matched by their L attribute; an existing item only gets its
                        // Desc replaced. An item without L throws, which is logged and drops the
                        // whole batch unsaved.
                        var xele = eleMain.Elements().FirstOrDefault(o => o.Attribute("L").Value == desc.Key);
                        if (xele != null)
                        {
                            //修改
                            xele.SetAttributeValue("Desc", desc.Value);
                        }
                        else
                        {
                            eleMain.Add(new XElement("Item", new XAttribute("L", desc.Key), new XAttribute("Desc", desc.Value)));
                        } 
                    }
                    
                    // The whole document is serialized to memory first and handed to AtomicWriteEx
                    // in one call.
                    using (var stream = new MemoryStream())
                    {
                        eleMain.Save(stream);
                        AtomicFileService.AtomicWriteEx(IODesc, stream);
                    }
                }
                catch (Exception e)
                {
                    TaskService.BuildMessageViewCategory.AppendLine(e.Message);
                }
            });
        }

		/// <summary>
		/// 写一个数据
		/// </summary>
		/// <param name="modName"></param>
		/// <param name="paramName"></param>
		/// <param name="value"></param>
		private void InnerWriteParam(String modName, String paramName, Object value)
		{
			// Always writes into ActivePath\Pmts\modName.pmtx and creates the directory if needed.
			// Reads may find a value in the OEM or default files, but writes never touch those
			// directories.
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			String dir = Path.Combine(ActivePath, "Pmts");
			if (!Directory.Exists(dir))
			{
				Directory.CreateDirectory(dir);
			}
			String file = Path.Combine(dir, modName + ".pmtx");
			try
			{
				if (File.Exists(file))
				{
					doc.Load(file);
				}
				else
				{
					// A new file starts as an empty Pmt root carrying the module name plus an XML
					// declaration.
					XmlElement pmt = doc.CreateElement("Pmt");
					pmt.SetAttribute("Name", modName);
					doc.AppendChild(pmt);
					XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", null, null);
					doc.InsertBefore(xmldecl, doc.DocumentElement);
				}
				XmlNode pmtNode = doc.SelectSingleNode("Pmt");
				if (pmtNode[paramName] == null)
				{
					pmtNode.AppendChild(doc.CreateElement(paramName));
				}
				// When an OEM file exists, the active elements are merged into a copy of the OEM
				// document and that copy is saved over the active file. Example: OEM has A=1 and
				// B=2, active has B=5, writing C=7 leaves the active file with A=1, B=5, C=7; the
				// OEM file itself is not saved.
				String configFile = Path.Combine(OEMPath, "Pmts", modName + ".pmtx");
				if (File.Exists(configFile))
				{
					XmlDocument configDoc = new XmlDocument();
					configDoc.XmlResolver = null;
					configDoc.Load(configFile);
					XmlNode configNode = configDoc.SelectSingleNode("Pmt");
					foreach (XmlNode node in pmtNode.ChildNodes)
					{
						if (node.NodeType != XmlNodeType.Element)
						{
							continue;
						}
						XmlNode impNode = configDoc.ImportNode(node, true);
						if (configNode[impNode.Name] == null)
						{
							configNode.AppendChild(impNode);
						}
						else
						{
							ReplaceXmlNode(configNode[impNode.Name], impNode);
						}
					}
					// The element is guaranteed present here: it was added to the active document
					// above and then imported into the OEM copy by the loop.
					configNode[paramName].InnerText = value.ToString();
					configDoc.Save(file);
				}
				else
				{
					// Without an OEM file only the active document is changed: the element is
					// added if missing and its text replaced.
					pmtNode[paramName].InnerText = value.ToString();
					doc.Save(file);
				}
			}
			catch (XmlException)
			{
				MessageBox.Show(string.Format(ResourceService.GetString("NcConfigAddins.Machine.FileLoadFailed"), file), "NcConfig",
					MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
			catch (Exception e)
			{
				TaskService.BuildMessageViewCategory.AppendLine("Failed to write param " + paramName + " to " + file + ": " +
					e.Message);
			}
		}
		private void ReplaceXmlNode(XmlNode oemNode, XmlNode actNode)
		{
			// The child list is copied first because AppendChild moves an imported node out of
			// actNode, which would change the live ChildNodes collection during the loop.
			foreach (XmlNode node in actNode.ChildNodes.Cast<XmlNode>().ToList())
			{
				if (node.NodeType != XmlNodeType.Element)
				{
					// A text or other non-element child makes the OEM node take the whole text of
					// the active node, replacing its content.
					oemNode.InnerText = actNode.InnerText;
					continue;
				}

				if (oemNode[node.Name] == null)
				{
					oemNode.AppendChild(node);
				}
				else
				{
					ReplaceXmlNode(oemNode[node.Name], node);
				}
			}
		}
		#endregion

		/// <summary>
		/// Nothing to revert: all edits are written straight to files or held in properties that
		/// ReloadData re-reads.
		/// </summary>
		public override void Repeal() { }

		bool isModified;

		public override bool IsModified
		{
			get
			{
				return isModified;
			}

			set
			{
				// Setting true when already true does nothing. Setting false always runs, clearing
				// every add-in's flag and raising IsModifiedChanged, even when it was already
				// false.
				if (value == isModified && value == true)
					return;
				isModified = value;
				if (!isModified)
				{
					foreach (var basicAddin in Addins)
						basicAddin.IsModified = false;
				}
				// IsModifiedChanged is a public delegate field, not an event; it is called with a
				// null EventArgs.
				IsModifiedChanged?.Invoke(this, null);
			}
		}

		public EventHandler IsModifiedChanged;
		#region 界面组件的绑定
		public Dictionary<string, List<BasicAddin>> Category_Addins
		{
			get
			{
				// Drops add-ins in the NoShow group, sorts by Order and groups by Category. Each
				// group's list stays in Order, and groups are inserted in ascending order of their
				// first, that is smallest, Order. A new dictionary is built on every read.
				return Addins.Where(p => p.GroupName != "NoShow")
								 .OrderBy(p => p.Order)
								 .GroupBy(p => p.Category)
								 .ToDictionary(item => item.Key, item => item.ToList())
								 .OrderBy(p => p.Value[0].Order)
								 .ToDictionary(p => p.Key, p => p.Value);
			}
		}

		public List<Distribute> Distributes
		{
			get
			{
				// Each read builds a new list of the CNC distributes that are not hidden;
				// CNCReload raises the notification after reloading the CNC data.
				return CNC.Instance.Distributes.Where(it => !it.IsNotDisplay).ToList();
			}
		}

		public event EventHandler ReloadData;
		public void RaiseReloadData(object sender, EventArgs e)
		{
			// Runs OnReloadAddins and then CNCReload, the handlers attached in the constructor, in
			// that order.
			if (ReloadData != null)
			{
				ReloadData(sender, e);
			}
		}
		#endregion

		#region 保存已开启和已关闭的夹持
		/// <summary>
		/// 当前的Toc的名称 UsersDefine StubPredefined
		/// </summary>
		void SaveToc()
		{
			// Add-ins that own their TOC entries save themselves; all others except the NoSave
			// group are passed as name to enabled pairs. Two such add-ins with the same Name make
			// ToDictionary throw out of Save before Tocs.lua is edited.
			var list = new List<BasicAddin>();
			//自己保存自己那部分Toc文件
			foreach (var item in Addins)
			{
				if (item.IsSelfSaveToc)
					item.OnSavingToc();
				else if (item.GroupName == null || item.GroupName != "NoSave")
					list.Add(item);
			}
			SaveTocFun(list.ToDictionary(item => item.Name, item => item.IsEnabled));
		}


		/// <summary>
		/// 只保存单个插件
		/// </summary>
		public void SaveToc(BasicAddin basicAddin)
		{
			// Rewrites Tocs.lua for one add-in only; every other entry keeps its current state.
			var list = new List<BasicAddin> { basicAddin };
			SaveTocFun(list.ToDictionary(item => item.Name, item => item.IsEnabled));
		}

		public void SaveTocFun(Dictionary<string, bool> saveTocAddins)
		{
			// Edits the OEM Tocs.lua and seeds it from the default copy when missing. If neither
			// exists, the exception raised is only logged, and nothing is edited.
			String configFile = OEMPath + "Tocs.lua";
			try
			{
				if (!File.Exists(configFile))
				{
					if (File.Exists(DefaultPath + "Tocs.lua"))
					{
						if (!Directory.Exists(OEMPath))
						{
							Directory.CreateDirectory(OEMPath);
						}
						File.Copy(DefaultPath + "Tocs.lua", OEMPath + "Tocs.lua");
					}
					else
					{
						throw new NullReferenceException(configFile + ", file does not exist.");
					}
				}
				// FUNCTIONCODE defines the Lua Edit function, and running Tocs.lua fills
				// Tocs.__TocFiles. Edit adds or removes the listed names, ignoring names already
				// present, and moves UsersDefine and StubPredefined to the end when present. It
				// then rewrites the file, expressing each path through the bin, default, OEM or
				// TOC directory variable it contains.
				Phoenix.Instance.DoString(FUNCTIONCODE);
				Phoenix.Instance.DoFile(configFile);
				String cmd = "Edit({";
				foreach (KeyValuePair<string, bool> pair in saveTocAddins)
				{
					// Backslashes and quotes are escaped for Lua single-quoted strings. For
					// Drill=true and Saw=false with OEMPath "C:\oem\" the call is Edit({{'Drill',
					// true}, {'Saw', false}, }, 'C:/oem/Tocs.lua'); the trailing comma is valid in
					// a Lua table constructor.
					cmd += "{\'" + pair.Key.Replace("\\", "\\\\").Replace("'", "\\'") + "\', " + pair.Value.ToString().ToLower() + "}, ";
				}
				cmd += ("}, " + "\'" + configFile.Replace("\\", "/").Replace("'", "\\'") + "\')");
				Phoenix.Instance.DoString(cmd);
			}
			catch (LuaException)
			{
				MessageBox.Show(string.Format(ResourceService.GetString("NcConfigAddins.Machine.FileLoadFailed"), configFile), "NcConfig",
					MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
			catch (Exception e)
			{
				TaskService.BuildMessageViewCategory.AppendLine("Failed to save Tocs.lua:" + e.Message);
			}

			// The two DLLs under the active _DAC directory are deleted after every call, even when
			// the Lua step failed. A missing directory is ignored, and File.Delete does not throw
			// for a missing file in an existing directory.
			String plc = ActivePath + "_DAC\\Mods.dll";
			String dac = ActivePath + "_DAC\\MelroRix.plc.dll";
			try
			{
				File.Delete(plc);
				File.Delete(dac);
			}
			catch (DirectoryNotFoundException)
			{
				// ignored
			}
			catch (Exception e)
			{
				MessageBox.Show(string.Format("{0}\n{1}文件删除失败\n{2}", plc, dac, e.Message), "NcConfig",
					MessageBoxButton.OK);
			}
		}
		#endregion

		#region 保存端口
		void SavePort()
		{
			// Add-ins that own their ports save them themselves. For the rest, port mappings are
			// completed with false before the shared table is sorted ascending, saved and its
			// status refreshed.
			var list = new List<BasicAddin>();
			//自己保存自己那部分端口
			foreach (var item in Addins)
			{
				if (item.IsSelfSavePort)
				{
					item.OnSavingPort();
				}
				else
				{
					list.Add(item);
				}
			}

			foreach (var item in list)
			{
				item.UpdateToCompletePortMappings(false);
			}
			PortMappingViewModel.Instance.SaveAndSort(ListSortDirection.Ascending);

			PortMappingManager.Instance.UpdatePortsStatus();
		}
		#endregion

		#region 保存参数视图
		void SaveParamView()
		{
			//自己保存自己参数视图
			foreach (var item in Addins)
			{
				// Add-ins that manage their own parameter view save it; for the rest, their
				// parameters are added to or removed from ParamView.xml according to IsEnabled.
				if (item.IsSelfSaveParamView)
				{
					item.OnSavingParamView();
				}
				else
				{
					UpdateParamViewXml(item);
				}
			}
		}
		public void UpdateParamView()
		{
			SaveParamView();
		}
		#endregion

		/// <summary>
		/// 获取被保存在toc文件中的插件名 并根据所需的插件名checkbox是否选中
		/// 和UpdateUsed方法 可以这么理解 确保了界面与保存的文件相同
		/// </summary>
		void GetAddinsEffective()
		{
			// Prefers the OEM Tocs.lua and falls back to the default one. Every string value of
			// each __TocFiles entry not starting with "SpecialDir" goes into TocList, and the
			// component flags are then set by name lookup. Label is applied after PrintEngine, so
			// a TOC containing Label turns print-label on even without PrintEngine.
			String file = OEMPath + "Tocs.lua";
			if (!File.Exists(file))
			{
				file = DefaultPath + "Tocs.lua";
			}
			if (!File.Exists(file))
			{
				return;
			}
			try
			{
				Phoenix.Instance.DoFile(file);

				var dicTableItems = Phoenix.Instance.GetTableItemsByPath("Tocs.__TocFiles");
				TocList = new List<String>();
				foreach (var dicItem in dicTableItems.Values)
				{
					foreach (var item in Phoenix.Instance.GetTableItems(dicItem).Values)
					{
						if (!((String)item).StartsWith("SpecialDir"))
						{
							TocList.Add((String)item);
						}
					}
				}
			}
			catch (Exception)
			{
				// Any failure while running the file or reading the table, including a non-string
				// value in an entry, shows the damaged-file message and leaves all flags
				// unchanged.
				MessageBox.Show(string.Format(ResourceService.GetString("NcConfigAddins.Machine.DamagedImportantFiles"), file), "NcConfig",
					MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			//是否开启投影相机
			IsCamEnable = TocList.Contains("CamConnect");

			//是否选中打孔
			IsDrillEnabled = this.TocList.Contains("Drill");

			//是否选中锯
			IsSawEnabled = this.TocList.Contains("Saw");

			//是否选中上下料
			IsLoadMaterialEnabled = this.TocList.Contains("LoadMaterial");

			//是否选中压轮
			IsPressWheelEnabled = this.TocList.Contains("PressWheel");

			//是否开启打印标志
			IsPrintLabelEnabled = TocList.Contains("PrintEngine");

			//是否选中 双区板
			IsDoubleAreaEnabled = this.TocList.Contains("DoubleArea");

			//是否选中托板
			IsLiftsEnabled = this.TocList.Contains("Lifts");

			//是否选中平移板
			IsPlateMovementEnabled = this.TocList.Contains("PlateMovement");

			//是否选中喷码
			IsLabelEnabled = this.TocList.Contains("Label");

			//是否开启多面吹气
			IsMultiBlowEnabled = this.TocList.Contains("MultiBlow");

			//是否开启不同写语言通讯
			IsTcpCommunEnable = this.TocList.Contains("BraveviaTcpCommun");

			//是否选中多组合装配
			bool isEnableDoubleY = true;
			// Both defaults are true, so when the Distributes parameters are missing the
			// multi-combination assembly reads as enabled; it is enabled only when both values are
			// true.
			bool isDoubleY = true;
			ReadParamGeneric<bool>("Distributes", "IsEnableDoubleY", ref isEnableDoubleY);
			ReadParamGeneric<bool>("Distributes", "IsDoubleY", ref isDoubleY);
			this.IsDistributeEnabled = isEnableDoubleY & isDoubleY;

			// Servo cover defaults to off when FollowMovement has no IsEnableServoCover value.
			bool isEnableServoCover = false;
			ReadParamGeneric<bool>("FollowMovement", "IsEnableServoCover", ref isEnableServoCover);
			this.IsServoCoverEnabled = isEnableServoCover;

			//更新UI 此时无法判断IsModified值 因为启动foreach后IsChecked setter修改了IsModified 
			IsModified = false;
		}
		
		/// <summary>
		/// 参数视图xml表格修改
		/// </summary>
		/// <param name="basicAddin"></param>
		public void UpdateParamViewXml(BasicAddin basicAddin)
		{
			// An enabled add-in contributes its ParamView entries as additions, and a disabled one
			// as deletions.
			if (basicAddin.IsEnabled)
			{

				UpdateParamViewXml(basicAddin.ParamView, new List<ParamEntity>());
			}
			else
			{
				UpdateParamViewXml(new List<ParamEntity>(), basicAddin.ParamView);
			}
		}

		/// <summary>
		/// 更新ParamView.Xml文件
		/// </summary>
		public void UpdateParamViewXml(List<ParamEntity> paramToAdd, List<ParamEntity> paramToDel)
		{
			// The OEM ParamView.xml is created from the base copy under ../Data/Parameter on first
			// use; if that copy is missing too, a message box is shown and nothing changes.
			String PVfile = Path.Combine(OEMPath, "ParamView.xml");

			if (!File.Exists(PVfile))
			{
				string baseFile = Path.Combine(ConfigManager.BaseDirectory, "../Data/Parameter/ParamView.xml");
				if (!File.Exists(baseFile))
				{
					MessageBox.Show(string.Format(ResourceService.GetString("NcConfigAddins.Machine.FileIsNotExist"), baseFile),
						"NcConfig", MessageBoxButton.OK, MessageBoxImage.Error);
					return;
				}
				if (!Directory.Exists(OEMPath))
				{
					Directory.CreateDirectory(OEMPath);
				}

				File.Copy(baseFile, PVfile);
			}

			// CommonPara.cfg is optional. Without it, common parameters are handled only in
			// ParamView.xml, and a malformed copy stops the update before ParamView.xml is loaded.
			var configCommonFile = Path.Combine(ConfigManager.BaseDirectory, "../UI/Pages/CommonPara.cfg");
			XElement xeleCommon = null;
			if (File.Exists(configCommonFile))
			{
				try
				{
					xeleCommon = XElement.Load(configCommonFile);
				}
				catch (XmlException)
				{
					MessageBox.Show(string.Format(ResourceService.GetString("NcConfigAddins.Machine.FileLoadFailed"), configCommonFile), "NcConfig",
					MessageBoxButton.OK, MessageBoxImage.Exclamation);
					return;
				}

			}

			try
			{
				XElement mainDoc = XElement.Load(PVfile);
				// A file without a Category element counts as outdated and is left unchanged.
				XElement xele = mainDoc.Element("Category");
				if (xele == null)
				{
					MessageBox.Show(string.Format(ResourceService.GetString("NcConfigAddins.Machine.ExpiredParameterFile"), PVfile), "NcConfig",
						MessageBoxButton.OK, MessageBoxImage.Exclamation);
					return;
				}
				foreach (var item in xele.Elements("CategoryOne"))
				{
					foreach (var childItem in item.Elements())
					{
						// Groups are matched to parameters by their MainNo attribute; a group
						// without one receives no additions.
						var itemMainNo = childItem.Attribute("MainNo")?.Value;

						//首先删除已经被勾选的参数
						foreach (ParamEntity paramValue in paramToDel)
						{
							// Deletions go by Path in every group, whatever its MainNo, and common
							// parameters are also removed from CommonPara.cfg.
							var element = childItem.Elements().Where(p => p.Attribute("Path").Value == paramValue.Path);
							if (element.Count() > 0)
								element.Remove();
							if (paramValue.IsCommon && xeleCommon != null)
							{
								element = xeleCommon.Elements().Where(p => p.Attribute("Path").Value == paramValue.Path);
								if (element.Count() > 0)
									element.Remove();
							}
						}
						//首先删除并删除已经存在的参数
						foreach (ParamEntity paramValue in paramToDel)
						{
							var element = childItem.Elements().Where(p => p.Attribute("Path").Value == paramValue.Path);
							if (element.Count() > 0)
								element.Remove();
							if (paramValue.IsCommon && xeleCommon != null)
							{
								element = xeleCommon.Elements().Where(p => p.Attribute("Path").Value == paramValue.Path);
								if (element.Count() > 0)
									element.Remove();
							}
						}

						//再添加需要的参数
						foreach (ParamEntity paramValue in paramToAdd)
						{
							// A parameter is added only to groups whose MainNo equals its own and
							// only if its Path is not already there, so repeated saves do not
							// create duplicates.
							if (itemMainNo == paramValue.MainNo && paramValue.MainNo != null)
							{
								if (childItem.Elements().Where(p => p.Attribute("Path").Value == paramValue.Path).Count() < 1)
								{
									// SortInsertAxisParam is tried first; only when it reports
									// false is the item appended at the end of the group.
									if (!NcConfig.AxisEnableSevice.SortInsertAxisParam(childItem, paramValue.Path))
									{

										childItem.Add(new XElement("Item",
										new XAttribute("Path", paramValue.Path)));
									}
								}
								if (paramValue.IsCommon && xeleCommon != null)
								{
									if (xeleCommon.Elements().Where(p => p.Attribute("Path").Value == paramValue.Path).Count() < 1)
									{
										if (!NcConfig.AxisEnableSevice.SortInsertAxisParam(xeleCommon, paramValue.Path))
										{

											xeleCommon.Add(new XElement("Item",
												new XAttribute("Path", paramValue.Path)));
										}
									}

								}
							}
							else if (paramValue.MainNo == null)
							{
								// A parameter with no MainNo is logged once for every group
								// visited and never added.
								TaskService.BuildMessageViewCategory.AppendLine("ParamMainNumberError");
							}
						}

					}
				}

				// Both files are saved only after all groups are processed. Only XmlException is
				// caught, so other errors, such as an item without a Path attribute, reach the
				// caller.
				mainDoc.Save(PVfile);
				if (xeleCommon != null) xeleCommon.Save(configCommonFile);
			}
			catch (XmlException)
			{
				MessageBox.Show(string.Format(ResourceService.GetString("NcConfigAddins.Machine.FileLoadFailed"), PVfile), "NcConfig",
					MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
		}

		#region stub

		/// <summary>
		/// Built once from the add-ins' stub bindings and kept for the life of the instance.
		/// </summary>
		private Dictionary<String, string> dicStubToAddin;

		private Dictionary<String, string> DicStubToAddin
		{
			get
			{
				if (dicStubToAddin == null)
				{
					// With no add-ins it returns null without caching, so a later read after
					// add-ins appear builds the map.
					if (Addins.Count == 0)
					{
						return null;
					}
					List<string> listStubTags = new List<string>();
					List<string> listBindings = new List<string>();
					foreach (var addin in Addins)
					{
						listStubTags.Add(addin.StubTag);
						listBindings =
							listBindings.Union(addin.TargetStubBindings.Keys)
								.ToList()
								.Union(addin.TargetStubBindings.Values)
								.ToList()
								.Union(addin.NcprogStubBindings.Keys)
								.ToList()
								.Union(addin.NcprogStubBindings.Values)
								.ToList();
					}

					dicStubToAddin = new Dictionary<string, string>();

					foreach (var binding in listBindings)
					{
						foreach (var tag in listStubTags)
						{
							// A binding belongs to the first add-in whose tag, optionally after
							// "Target.", starts the name followed by a dot. With tag Saw,
							// "Saw.Start" and "Target.Saw.Go" match but "SawX.Start" does not. The
							// bindings were merged with Union, so no name is added twice.
							if (Regex.Match(binding, "^(Target\\.)?" + tag + "\\.").Success)
							{
								dicStubToAddin.Add(binding, tag);
								break;
							}
						}
					}
				}

				return dicStubToAddin;
			}
		}

		void SaveStub()
		{
			try
			{
				// Add-ins are keyed by StubTag, so two add-ins sharing a tag throw and the stub
				// files are left as they were.
				Dictionary<String, bool> dicAddinEnabled = new Dictionary<string, bool>();
				List<String> listStubTags = new List<string>();
				foreach (var addin in Addins)
				{
					listStubTags.Add(addin.StubTag);
					dicAddinEnabled.Add(addin.StubTag, addin.IsEnabled);
				}

				//默认的Ncprog.stub文件
				String defaultNotUseIdle = DefaultPath + "Stub.ncprog";

				//效果最终的Ncprog.stub文件
				String oemStubFile = OEMPath + "Stub.ncprog";

				List<String> lines = File.ReadAllLines(defaultNotUseIdle).ToList();
				var ncprogStubBindings = new Dictionary<String, String>();
				foreach (String line in lines)
				{
					// Each line is read as "key = value" with no spaces inside either side:
					// "Saw.Start = Target.Saw.Go" gives the key "Saw.Start" and the value
					// "Target.Saw.Go". Lines without '=' are skipped, and a duplicate key in the
					// default file throws and ends the save.
					Match m = Regex.Match(line, @"\b(\S+)\s*=\s*(\S+)\b");
					if (!m.Success)
					{
						continue;
					}

					String key = m.Groups[1].Captures[0].Value;
					String value = m.Groups[2].Captures[0].Value;
					ncprogStubBindings.Add(key, value);
				}
				//加上效果文件中的连接覆盖
				if (File.Exists(oemStubFile))
				{
					// Bindings in the OEM file override or extend the default ones, so earlier
					// user edits survive.
					foreach (String line in File.ReadAllLines(oemStubFile).ToList())
					{
						Match m = Regex.Match(line, @"\b(\S+)\s*=\s*(\S+)\b");
						if (m.Success)
						{
							String key = m.Groups[1].Captures[0].Value;
							String value = m.Groups[2].Captures[0].Value;
							if (ncprogStubBindings.ContainsKey(key))
							{
								ncprogStubBindings[key] = value;
							}
							else
							{
								ncprogStubBindings.Add(key, value);
							}
						}
					}
				}

				//默认的Target目录下的Stub.target文件
				String defaultNotUseIdleTarget = DefaultPath + "Stub.target";

				//Target目录下的效果最终的Stub.target文件
				String oemStubTargetFile = OEMPath + "Stub.target";

				List<String> linesTarget = File.ReadAllLines(defaultNotUseIdleTarget).ToList();
				var stubBindings = new Dictionary<String, String>();
				foreach (String line in linesTarget)
				{
					Match m = Regex.Match(line, @"\b(\S+)\s*=\s*(\S+)\b");
					if (!m.Success)
					{
						continue;
					}

					String key = m.Groups[1].Captures[0].Value;
					String value = m.Groups[2].Captures[0].Value;
					stubBindings.Add(key, value);
				}
				//加上效果文件中的连接覆盖
				if (File.Exists(oemStubTargetFile))
				{
					foreach (String line in File.ReadAllLines(oemStubTargetFile).ToList())
					{
						Match m = Regex.Match(line, @"\b(\S+)\s*=\s*(\S+)\b");
						if (m.Success)
						{
							String key = m.Groups[1].Captures[0].Value;
							String value = m.Groups[2].Captures[0].Value;
							if (stubBindings.ContainsKey(key))
							{
								stubBindings[key] = value;
							}
							else
							{
								stubBindings.Add(key, value);
							}
						}
					}
				}

				Dictionary<String, String> dicStubToAddinNew = new Dictionary<string, string>();
				List<string> removeKey = new List<string>();

				// Every name on either side of either file is assigned to an add-in, first by an
				// exact match of its first dot-separated segment with a tag, then by the tag
				// pattern. Every such name must contain a dot, otherwise Substring throws and the
				// save ends.
				foreach (var bingdingNames in ncprogStubBindings.Keys.Union(ncprogStubBindings.Values).Union(stubBindings.Keys).Union(stubBindings.Values).ToList())
				{

					//绑定名的前缀与插件的stubTag相同时直接对应
					var tocName = bingdingNames.Substring(0, bingdingNames.IndexOf("."));
					string stubTag = listStubTags.FirstOrDefault(it => it == tocName);
					if (null != stubTag)
					{
						dicStubToAddinNew.Add(bingdingNames, stubTag);
						continue;
					}
					if (stubTag == null)
					{
						foreach (var t in listStubTags)
						{
							// Unlike DicStubToAddin, this pattern also accepts the tag at the end
							// of the name, so "Target.Saw" maps to Saw.
							if (Regex.Match(bingdingNames, "^(Target\\.)?" + t + "(\\.|$)").Success)
							{
								dicStubToAddinNew.Add(bingdingNames, t);
								break;
							}
						}
					}
					
				}

				removeKey.Clear();
				// Removes every binding whose key or value belongs to a disabled add-in.
				foreach (var item in ncprogStubBindings)
				{
					if (dicStubToAddinNew.ContainsKey(item.Key) && !dicAddinEnabled[dicStubToAddinNew[item.Key]]
						|| dicStubToAddinNew.ContainsKey(item.Value) && !dicAddinEnabled[dicStubToAddinNew[item.Value]])
					{
						removeKey.Add(item.Key);
					}
				}
				foreach (var item in removeKey)
				{
					ncprogStubBindings.Remove(item);
				}

				removeKey.Clear();
				foreach (var item in stubBindings)
				{
					if (dicStubToAddinNew.ContainsKey(item.Key) && !dicAddinEnabled[dicStubToAddinNew[item.Key]]
						|| dicStubToAddinNew.ContainsKey(item.Value) && !dicAddinEnabled[dicStubToAddinNew[item.Value]])
					{
						removeKey.Add(item.Key);
					}
				}
				foreach (var item in removeKey)
				{
					stubBindings.Remove(item);
				}

				// Enabled add-ins then re-apply their own bindings, overriding values from the
				// files, so their defaults return after being switched back on.
				foreach (var addin in Addins)
				{
					if (!addin.IsEnabled)
					{
						continue;
					}

					foreach (var binding in addin.NcprogStubBindings)
					{
						// A binding whose key or value does not start with an add-in tag or TOC
						// name is removed rather than written.
						String arr1 = binding.Key.Substring(0, binding.Key.IndexOf("."));
						if (!listStubTags.Contains(arr1) && !TocList.Contains(arr1))
						{
							ncprogStubBindings.Remove(binding.Key);
						}
						else
						{
							String arr2 = binding.Value.Substring(0, binding.Value.IndexOf("."));
							if (!listStubTags.Contains(arr2) && !TocList.Contains(arr2))
							{
								ncprogStubBindings.Remove(binding.Key);
							}
							else if (!DicStubToAddin.ContainsKey(binding.Key) || dicAddinEnabled[DicStubToAddin[binding.Key]])
							{
								// The binding is written only if neither side belongs to a
								// disabled add-in according to the cached map.
								if (!DicStubToAddin.ContainsKey(binding.Value) || dicAddinEnabled[DicStubToAddin[binding.Value]])
								{
									ncprogStubBindings[binding.Key] = binding.Value;
								}
							}
						}
					}

					foreach (var binding in addin.TargetStubBindings)
					{
						// The greedy pattern captures the segment before the last dot:
						// "Target.Saw.Start" gives "Saw", and "A.B.C.D" gives "C".
						String arr1 = new Regex(@".*\.(.*)\.").Match(binding.Key).Groups[1].Value;
						if (!listStubTags.Contains(arr1) && !TocList.Contains(arr1))
						{
							stubBindings.Remove(binding.Key);
						}
						else
						{
							String arr2 = new Regex(@".*\.(.*)\.").Match(binding.Value).Groups[1].Value;
							if (!listStubTags.Contains(arr2) && !TocList.Contains(arr2))
							{
								stubBindings.Remove(binding.Key);
							}
							else if (!DicStubToAddin.ContainsKey(binding.Key) || dicAddinEnabled[DicStubToAddin[binding.Key]])
							{
								if (!DicStubToAddin.ContainsKey(binding.Value) || dicAddinEnabled[DicStubToAddin[binding.Value]])
								{
									stubBindings[binding.Key] = binding.Value;
								}
							}
						}
					}
				}

				// Both files are rewritten in full as "key = value" lines, so comments and blank
				// lines from the default and OEM files are not kept.
				String[] lineNew = new String[ncprogStubBindings.Count];
				int i = 0;
				foreach (var item in ncprogStubBindings)
				{
					lineNew[i] = String.Format("{0} = {1}", item.Key, item.Value);
					++i;
				}
				File.WriteAllLines(oemStubFile, lineNew);

				i = 0;
				String[] lineNewTarget = new String[stubBindings.Count];
				foreach (var item in stubBindings)
				{
					lineNewTarget[i] = String.Format("{0} = {1}", item.Key, item.Value);
					++i;
				}
				File.WriteAllLines(oemStubTargetFile, lineNewTarget);
			}
			catch (Exception e)
			{
				TaskService.BuildMessageViewCategory.AppendLine("Save stub failed: " + e.Message);
			}
		}
		#endregion

		public bool OnReLoading { get; set; }
		void OnReloadAddins()
		{
			//处理机器配置和集成不同系统的界面中的端口对号层和界面逻辑层不同导致的bug
			var pmVM = PortMappingViewModel.Instance;
			// Re-reads the component flags from Tocs.lua before the titles, device configuration
			// and solution are rebuilt, so everything below sees the state on disk.
			GetAddinsEffective();  //会根据读取配置文件实时修改 界面CheckBox
								   /*针对设备的配置小块*/
			SetTitle(ConfigName);
			DeviceConfigViewModel.Load();
			DeviceConfigViewModel.CreateTreeItem();
			SD.GetService<ISolutionService>().GeneralSolution();

			PortMappingManager.Instance.UpdateController(); //读取controller.cfg，赋值给全局的Instance.PortMapping  刷新符号名，ChannelIndex
			// The observable list is cleared and refilled from the reloaded mapping configuration
			// rather than replaced, so bindings to it stay attached.
			pmVM.PortMappings.Clear();  //ListView绑定的是dataGrid 是在上面PortMappingManager.Instance.UpdateController(); 刷新符号名，ChannelIndex引起了ListView重渲染
			foreach (var item in PortMappingManager.Instance.GetMappingConfig())
			{
				pmVM.PortMappings.Add(item);
			}
			PortMappingManager.Instance.UpdatePortsStatus();

			//数据更新之后 解除窗长长度限制
			Application.Current.Dispatcher.BeginInvoke(new System.Action(() => {
				// Queued on the dispatcher so the mapping-loaded notification runs after the
				// current work and the refilled list are processed.
				PortMappingViewModel.Instance.RaiseMappingLoaded(null, null);
			}));

			foreach (var item in Addins)
			{
				
				// Each add-in reloads its data and private port mappings and re-applies its ports
				// (completion with true for shared ports), then is marked unmodified.
				item.OnLoadData();
				item.UpdatePrivatePortMappings();
				if (item.IsSelfSavePort)
				{
					item.OnSavingPort();
				}
				else
				{
					item.UpdateToCompletePortMappings(true);
				}
				item.IsModified = false;
			}

			// The reload leaves nothing pending. The parameter view is rewritten afterwards when
			// IsReloadParam allows it, because a controller change can change which parameters
			// apply.
			IsModified = false;

			//考虑控制器切换之后 参数视图也应切换
			if (IsReloadParam)
				SaveParamView();

			//界面和文件不同
			//UI需求：对应文件的Toc和轴插件打钩
			RaisePropertyChanged("IsNoMagazine");
			// The magazine setters notify only their own name and ToolMagazineType does not
			// notify, so all five are raised to refresh the choice loaded from disk.
			RaisePropertyChanged("IsLinerMagazine");
			RaisePropertyChanged("IsDiskMagazine");
			RaisePropertyChanged("IsServoMagazine");
			RaisePropertyChanged("IsCylinder");

			RaisePropertyChanged("PortMappings");
		}

		void CNCReload()
		{
			// Reloads the CNC data and hooks ChMasterChange on each distribute so that master
			// changes mark the model modified, then notifies the Distributes list.
			CNC.Instance.LoadData(this, null);
			//公共参数ListView中的Distribute存在空指针问题，无法优雅的及时更新Parameter,只好用这个方法
			CNC.Instance.Distributes.ForEach(it => it.ChMasterChange += (e, l) => { Instance.IsModified = true; });
			RaisePropertyChanged("Distributes");
		}
		#region magazineMachine

		/// <summary>
		/// 显示机器配置界面
		/// </summary>
		public void ShowMachine()
		{
			try
			{
				// Does nothing when no add-ins are loaded, since the screen would have no
				// components to show.
				if (instance.Addins.Count < 1)
				{
					return;
				}
				String viewName = "MachineComponentsView";
				//判断是否存在自动链接病显示机器配置界面，如果是则使用MachineComponentsContent创建视图
				foreach (var item in SD.AddInTree.AddIns)
				{
					//AddIns中存在有“Machine AddIn”项目
					if (item.Name == "Machine AddIn")
					{
						// When the Machine AddIn's autostart path lists
						// MachineComponentsViewAutoCommand as its first codon, the content variant
						// is shown instead of the plain view.
						var autostart = item.Paths.Where(it => it.Key == "/SharpDevelop/Workbench/AutostartNothingLoaded");

						//设置启动时的视图内容（“生成自动链接并显示机器配置界面”命令的启动视图）
						if (autostart.FirstOrDefault().Value != null)
						{
							if (autostart.FirstOrDefault().Value.Codons.Select(it => it).FirstOrDefault().Id == "MachineComponentsViewAutoCommand")
							{
								viewName = "MachineComponentsViewAutoCommand";
								break;
							}
						}
					}
				}

				//判断界面是否已有ViewContent对象
				//如果没有则新创建则创建一个视图内容
				foreach (IViewContent content in SD.Workbench.ViewContentCollection.ToArray())
				{
					// An open view of the chosen type means no second one is created; a view of
					// the other type does not count.
					if ((viewName == "MachineComponentsView" && content is MachineComponentsView)
						|| (viewName == "MachineComponentsViewAutoCommand" && content is MachineComponentsContent))
					{
						return;
					}
				}

				//创建该对象
				if (viewName == "MachineComponentsView")
				{
					SD.Workbench.ShowView(new MachineComponentsView(), false);
				}
				else if (viewName == "MachineComponentsViewAutoCommand")
				{
					SD.Workbench.ShowView(new MachineComponentsContent(), false);
				}
			}
			catch (Exception ex)
			{
				TaskService.BuildMessageViewCategory.AppendLine(ex.ToString());
			}
		}



		#endregion
	}
}
