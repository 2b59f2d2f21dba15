/*
 * Serves as the view model for one channel's control pad. The constructor looks up the channel's
 * work-coordinate, increment, handwheel, jog, auto and track parts by name, builds one coordinate
 * entry and one jog entry per axis, and wires commands that either set flags on those parts or
 * call Lua functions with the channel index. GetInstance hands out one shared instance and
 * replaces it only when asked. On each main-timer tick, channel, auto and gear values are copied
 * into the bound properties, and the mode and increment toggles, whose getters read the channel,
 * are re-announced. User edits flow back through setters that write to the channel, the increment
 * parts or global object paths. ModeManager.ManualFlag, indexed by channel, is shared state that
 * is mirrored into ManualFlag.
 */
namespace NcTune
{
	#region
	using System;
	using System.Collections.ObjectModel;
	using System.IO;
	using System.Linq;
	using System.Windows;
	using System.Windows.Forms;
	using System.Windows.Input;
	
	using GalaSoft.MvvmLight;
	using GalaSoft.MvvmLight.Command;
	
	using ICSharpCode.Core;
	using ICSharpCode.SharpDevelop;
	
	using Bravevia.Phoenix.Framework;
	using Bravevia.Phoenix.LogService;
	using Bravevia.Phoenix.MotionControl.Channel.Motions;
	using Bravevia.Phoenix.MotionControl.Channel;
	using Bravevia.Phoenix.MotionControl.Core;
	using Bravevia.Phoenix.UI.Controls;
	using Bravevia.Phoenix.UI.Interactions;
	using WorkCoor = Bravevia.Phoenix.MotionControl.Channel.WorkCoor;
	using Phoenix = Bravevia.Phoenix.Framework.Phoenix;
	using Runtime = Bravevia.Phoenix.Framework.Runtime;
	#endregion
	public class InnerControlViewModel : ViewModelBase
	{ // 由于加载n个轴的情况下线程调用此方法造成ui闪烁，所以改为单例模式，每次通道切换调用一次，getNew传true
		/// <summary>
		/// Shared instance returned by GetInstance; it is replaced only when getNew is true or no
		/// instance exists yet.
		/// </summary>
		static InnerControlViewModel instance;

		/// <summary>
		/// Each part is looked up by name and checked in turn. When c is null nothing is set. When
		/// a later part is missing, the warning is logged and construction ends: the two
		/// collections exist but stay empty, and no commands, timer handler or language handler are
		/// attached to that instance.
		/// </summary>
		private InnerControlViewModel(Channel c)
		{
			if (c == null)
			{
				Log.Warning("当前通道为空！");
				return;
			}
			channel = c;
			
			// For channel index 0, uiPath becomes "#Channels[0]", and AutoPath below appends
			// ".Auto" to it.
			String uiPath = "#Channels" + String.Format("[{0}]",channel.Index);
			
			CoordinateCollection = new ObservableCollection<CoordinateInfo>();
			JogCollection = new ObservableCollection<JogInfo>();
			
			coor = channel["WorkCoor"] as WorkCoor;
			if (coor == null)
			{
				Log.Warning(String.Format("通道{0}WorkCoor为空！",channel.Index));
				return;
			}
			
			increase = channel["Increase"] as Increase;
			if (increase == null)
			{
				Log.Warning(String.Format("通道{0}Increase为空！",channel.Index));
				return;
			}
			
			gear = channel["Gear"] as HandwheelGear;
			if (gear == null)
			{
				Log.Warning(String.Format("通道{0}HandwheelGear为空！",channel.Index));
				return;
			}
			
			jog = channel["Jog"] as Jog;
			if (jog == null)
			{
				Log.Warning(String.Format("通道{0}Jog为空！",channel.Index));
				return;
			}
			
			auto = channel["Auto"] as Auto;
			if (auto == null)
			{
				Log.Warning(String.Format("通道{0}Auto为空！",channel.Index));
				return;
			}
			track = channel["Track"] as Track;
			if (track == null)
			{
				Log.Warning(String.Format("通道{0}Track为空！",channel.Index));
				return;
			}
			
			// These two hold object paths, not speeds: for a channel named CH1, SpindleSpeed is
			// "Phoenix.G.CH1.Spindle.S".
			SpindleSpeed = "Phoenix.G." + c.Name + ".Spindle.S";
			GXXSpeed = "Phoenix.G.Pmts.VelocityPlanning_"+c.Name+".GxxSpeed";
			statistics = auto.Statistics;
			
			CurrentWorkCoor = coor.WorkCoorType;
			//轴
			for (int i = 0; i < channel.Axes.Length; i++)
			{
				// Index i in both collections matches channel.Axes[i]; MajorTimer_Tick and
				// JogCollectionView rely on that one-to-one order.
				CoordinateInfo ci = new CoordinateInfo(channel, coor, i);
				ci.Activated = channel.Axes[i].Activated;
				CoordinateCollection.Add(ci);
				
				JogInfo ji = new JogInfo(channel.Axes[i], new ManualCommandInfo(channel.Axes[i].Index));
				ji.Activated = channel.Axes[i].Activated;
				JogCollection.Add(ji);
			}
			
			SetManualModeCommand = new SetManualCommand(channel);
			
			ManualFlag = 0; // 解决0和1的切换会出错的问题
			// State starts at the enum default, so the first tick that copies channel.State raises
			// a change whenever the channel is in any other state.
			State = default(ChannelState);
			
			// 客户端在修改值的时候不会及时通知状态机，导致客户端和状态机的值不一致，阁下在此处绑定处理
			RestoreStepLengthCommand = new RelayCommand(
				() =>
				{
					// The setter runs first and writes the value out only when it differs; the
					// extra notice refreshes the binding even when the value is unchanged.
					UserDistance = increase.UserDistance;
					RaisePropertyChanged(() => UserDistance);
				},
				false);
			
			// The full path is stored, but FileName exposes only the file-name part.
			FileName = auto.FilePath;
			// The empty string differs from the initial null, so the setter runs and calls
			// SetManualMode with a value that matches no case; only ManualFlag is refreshed from
			// ModeManager.
			Mode = string.Empty;
			AutoPath = uiPath + ".Auto";
			
			// The load, unload, simulate, page-resume and selective-start commands are enabled
			// only while the channel is Idle.
			EnterSimuCommand = new RelayCommand(TaskSimuMethod, IsIdle);
			
			FileLoadCommand = new RelayCommand(FileLoad, IsIdle);
			
			FileUnloadCommand = new RelayCommand(FileUnload, IsIdle);
			
			// Page resume, return-to-origin and fixed-position moves are handed to Lua functions,
			// with the channel index as the only argument.
			ResumeCommand = new RelayCommand(() => Runtime.Instance.MainLua.CallFunction("Target.Auto.PageResume", new object[] { channel.Index }), IsIdle); // 页恢复
			BackHomeCommand = new RelayCommand(() => Runtime.Instance.MainLua.CallFunction("Target.Location.ToORG", new object[] { channel.Index }), CanExecuteBackHome);
			BackFixedPositionCommand = new RelayCommand(() => Runtime.Instance.MainLua.CallFunction("Target.Location.ToFixedPosition", new object[] { channel.Index }), CanExecuteBackFixedPosition);
			
			// Start goes through Scripts.Call rather than the main Lua runtime, and it is enabled
			// only in Idle.
			StartCommand = new RelayCommand(
				() => Scripts.Call("Scripts.Auto.ProcessStart", new object[] { channel.Index }),
				CanExecuteStart);
			
			// 选择启动
			SelectiveMachiningCommand = new RelayCommand(SelectiveMachining, IsIdle);
			// The channel's handwheel gear, which sets the task engine's handwheel-gear state (auto.IsGearEntered).
			HWGuideCommand = new RelayCommand(() => { if (gear.IsEntered) gear.Leave = true; else gear.Enter = true; }, // 手轮行进
			          () => !(channel.State == ChannelState.JoggingHWG));
			
			// Pause is allowed only while Running. Stop is allowed in every state except Idle and
			// handwheel jogging.
			PauseCommand = new RelayCommand(Pause, () => { if (channel.State != ChannelState.Running) { return false; } return true; });
			StopCommand = new RelayCommand(Stop, () => { if (channel.State == ChannelState.Idle || channel.State == ChannelState.JoggingHWG) { return false; } return true; });
			
			// Outside Inc mode, each axis's step length is reset to the shared UserDistance, so
			// all per-axis values start out equal.
			if (channel.Mode != "Inc")
			{
				for (int i = 0; i < channel.Axes.Length; i++)
				{
					increase[i].Distance = increase.UserDistance;
				}
			}

			// Only re-raises ManualFlag, so the view re-reads the current manual sub-mode.
			InitControlPadCommand = new RelayCommand(() => RaisePropertyChanged(() => ManualFlag));

			// From this point the instance is driven by the application's main timer; see
			// MajorTimer_Tick.
			Runtime.Instance.Application.MajorTimer.Tick += MajorTimer_Tick;
			
			// 修改语言设置时，对所有用到此ViewModel的统一变化处理。原本需求，在坐标系下拉框绑定时，自动刷新 Binding 值
			// 但由InnerControlViewModel对坐标系枚举引用了一次，导致资源绑定混乱，所以统一发刷值通知
			SD.ResourceService.LanguageChanged += (s, e) => RaisePropertyChanged(() => CurrentWorkCoor);
			
			// These presence checks decide, in UIDataUpdate, where DoubleYAdjustV is read from.
			if (Phoenix.GetObject("Phoenix.G." + channel.Name + ".Distribute") != null)
			{
				isMultiDistribute = true;
			}
			
			if (Phoenix.GetObject("Phoenix.G." + channel.Name + ".DoubleYAdjust.V") != null)
			{
				isMultiDoubleYAdjust = true;
			}
			// Clear-zero entries go to activated, non-spindle axes that are not the first
			// destination of any distribute group. Two entries built with indices -1 and -2 follow
			// them.
			ClearZeroCollection = new ObservableCollection<ClearZeroInfo>();
			var distribute = Phoenix.GetObject("Phoenix.G.Distribute") as Distribute.Distribute;
			// filteredAxes is a deferred LINQ query, so each Count and Contains call below
			// evaluates it again.
			var filteredAxes = distribute.DistributeMap.Where(it => it.DestAxes.Count > 0).Select(item => item.DestAxes[0]);
			for (int i = 0; i < channel.Axes.Length; i++)
			{
				var axis = channel.Axes[i];
				if (axis.Activated && axis.Type != AxisType.Spindle)
				{
					// Example: if one group's destinations are [3, 4], axis 3 is skipped and axis
					// 4 is kept. With no such groups, every qualifying axis is added.
					if (filteredAxes.Count() <= 0 || !filteredAxes.Contains(axis.Index))
						ClearZeroCollection.Add(new ClearZeroInfo(channel, i));
				}
			}
			ClearZeroCollection.Add(new ClearZeroInfo(channel, -1));
			ClearZeroCollection.Add(new ClearZeroInfo(channel, -2));
		}
		
		/// <summary>
		/// Builds the instance for the given channel on first use or when getNew is true; otherwise
		/// the channel argument is ignored and the existing instance is returned.
		/// </summary>
		public static InnerControlViewModel GetInstance(Channel channel, bool getNew = false)
		{
			if (instance == null || getNew)
				instance = new InnerControlViewModel(channel);
			return instance;
		}

		public ObservableCollection<CoordinateInfo> CoordinateCollection {get; private set;}
		
		/// <summary>
		/// Builds a new collection on each read, holding only activated entries; adding or removing
		/// items here does not touch CoordinateCollection.
		/// </summary>
		public ObservableCollection<CoordinateInfo> CoordinateCollectionView
		{
			get
			{
				ObservableCollection<CoordinateInfo> cols = new ObservableCollection<CoordinateInfo>();
				for (int i = 0; i < CoordinateCollection.Count; i++)
				{
					if (CoordinateCollection[i].Activated)
					{
						cols.Add(CoordinateCollection[i]);
					}
				}
				return cols;
			}
		}
		
		public ObservableCollection<JogInfo> JogCollection {get; private set;}
		
		/// <summary>
		/// Also rebuilt on each read. An axis is shown when it is activated and its index is not
		/// the first destination axis of any distribute group.
		/// </summary>
		public ObservableCollection<JogInfo> JogCollectionView
		{
			get
			{
				ObservableCollection<JogInfo> cols = new ObservableCollection<JogInfo>();
				var distribute = Phoenix.GetObject("Phoenix.G.Distribute") as Distribute.Distribute;
				// 获取重新分配组中重新分配后的物理轴，然后取组中任意一个轴与ui里展示的jog轴比较，如果相同则屏蔽掉ui里的jog
				var filteredAxes = distribute.DistributeMap.Where(it => it.DestAxes.Count > 0).Select(item => item.DestAxes[0]);
				for (int i = 0; i < JogCollection.Count; i++)
				{
					// The Count() < 1 test lets every activated axis through when no group has
					// destinations. channel.Axes[i] is used because JogCollection follows the axis
					// order.
					if (filteredAxes.Count() < 1 || (filteredAxes.Count() > 0 && !filteredAxes.Contains(channel.Axes[i].Index)) )
					{
						if (JogCollection[i].Activated)
						{
							cols.Add(JogCollection[i]);
						}
					}
				}
				return cols;
			}
		}

		
		// 清零
		public ObservableCollection<ClearZeroInfo> ClearZeroCollection {get; private set;}
		/// <summary>
		/// Set once in the constructor when a per-channel distribute object or a per-channel
		/// DoubleYAdjust.V object exists.
		/// </summary>
		private Boolean isMultiDistribute = false;
		private Boolean isMultiDoubleYAdjust = false;

		private string currentWorkCoor;
		/// <summary>
		/// The getter inserts the stored work-coordinate name into a localized format string, so
		/// the text follows the language. The setter compares only the raw name.
		/// </summary>
		public string CurrentWorkCoor
		{
			get
			{ return String.Format(ResourceService.GetString("NcTune.MotionControl.ControlPad.CurrentWorkCoor"), currentWorkCoor); }
			set
			{
				if (currentWorkCoor == value) return;
				currentWorkCoor = value;
				RaisePropertyChanged(() => CurrentWorkCoor);
			}
		}
		
		private string filePath;
		/// <summary>
		/// The setter compares and stores the full path, so two paths that share a file name still
		/// raise a change.
		/// </summary>
		public string FileName
		{
			get { return System.IO.Path.GetFileName(filePath); }
			set
			{
				if (value == filePath) return;
				filePath = value;
				RaisePropertyChanged(() => FileName);
			}
		}
		
		
		private string mode;
		/// <summary>
		/// Each real change of Mode updates this channel's ModeManager.ManualFlag through
		/// SetManualMode before the notice is raised.
		/// </summary>
		public string Mode
		{
			get { return mode; }
			set
			{
				if (value == mode) return;
				mode = value;
				SetManualMode(mode);
				RaisePropertyChanged(() => Mode);
			}
		}
		
		private string autoPath;
		public string AutoPath
		{
			get { return autoPath; }
			set
			{
				if (autoPath == value) return;
				autoPath = value;
				RaisePropertyChanged(() => AutoPath);
			}
		}

		public ICommand FileLoadCommand {get;set;}
		public ICommand FileUnloadCommand {get;set;}
			
		public ICommand BackHomeCommand {get;set;}
		public ICommand BackFixedPositionCommand {get;set;}
		public ICommand StartCommand {get;set;}
		public ICommand PauseCommand {get;set;}
		public ICommand StopCommand {get;set;}
		public ICommand ResumeCommand {get;set;}
		public ICommand SelectiveMachiningCommand {get;set;}
		public ICommand HWGuideCommand {get;set;}
		public ICommand EnterSimuCommand {get;set;}
		
		private bool isSimulation;
		public bool IsSimulation
		{
			get { return isSimulation; }
			set
			{
				if (isSimulation == value) return;
				isSimulation = value;
				RaisePropertyChanged(() => IsSimulation);
			}
		}
		
		private bool isHWGuide;
		public bool IsHWGuide
		{
			get { return isHWGuide; }
			set
			{
				if (isHWGuide == value) return;
				isHWGuide = value;
				RaisePropertyChanged(() => IsHWGuide);
			}
		}
		
		private int manualFlag;
		public int ManualFlag
		{
			get { return manualFlag; }
			set
			{
				if (manualFlag == value) return;
				manualFlag = value;
				RaisePropertyChanged(() => ManualFlag);
			}
		}
		
		
		// 其切换完全由按钮控制
		public ICommand SetManualModeCommand {get;set;}
		
		/// <summary>
		/// Reads and writes the channel's Jog part directly and raises no change notice of its own.
		/// </summary>
		public bool Turbo
		{
			get { return jog.Turbo; }
			set { jog.Turbo = value; }
		}
		
		/// <summary>
		/// True only when the channel is in HW mode and this channel's shared manual flag is 1.
		/// Setting false does nothing. Setting true is refused with a warning unless the channel is
		/// Idle.
		/// </summary>
		public bool IsHandWheelMode {
			get
			{
				return this.channel.Mode == "HW" && ModeManager.ManualFlag[channel.Index] == 1;
			}
			set
			{
				if (value)
				{
					if (channel.State != ChannelState.Idle)
					{
						Log.Warning(ResourceService.GetString("NcTune.MotionControl.ControlPad.StateCannotOperation"));
						return;
					}
					
					if (this.channel.Mode != "HW")
					{
						ModeManager.ToHW(channel);
						SetManualMode("HW");
					}
				}
			}
		}

		/// <summary>
		/// Same rule as the handwheel toggle, but for Jog with flag 0. The switch goes through
		/// ModeManager.ToJog before the flag is written.
		/// </summary>
		public bool IsJogMode {
			get
			{
				return this.channel.Mode == "Jog" && ModeManager.ManualFlag[channel.Index] == 0;
			}
			set
			{
				if (value)
				{
					if (channel.State != ChannelState.Idle)
					{
						Log.Warning(ResourceService.GetString("NcTune.MotionControl.ControlPad.StateCannotOperation"));
						return;
					}
					if (this.channel.Mode != "Jog")
					{
						ModeManager.ToJog(channel);
						SetManualMode("Jog");
					}
				}
			}
		}
		
		/// <summary>
		/// Each preset toggle reads as selected only in Inc mode, when the step length of axis
		/// index 1 equals its preset exactly and the custom toggle is off. Example: choosing 0.05
		/// sets every axis to 0.05 and switches to Inc; this getter then reads false and
		/// IsIncPointZero5 reads true.
		/// </summary>
		private bool isIncPointZero1;
		public bool IsIncPointZero1
		{
			get
			{
				return this.channel.Mode == "Inc" && increase[1].Distance == 0.01d && !IsIncCustom;
			}
			set
			{
				isIncPointZero1 = value;
				if (value)
				{
					IsIncCustom = false;
					SetIncLength(0.01d);
				}
			}
		}
		
		private bool isIncPointZero5;
		public bool IsIncPointZero5
		{
			get
			{
				return this.channel.Mode == "Inc" && increase[1].Distance == 0.05d && !IsIncCustom;
			}
			set
			{
				isIncPointZero5 = value;
				if (value)
				{
					IsIncCustom = false;
					SetIncLength(0.05d);
				}
			}
		}
		
		private bool isIncPoint1;
		public bool IsIncPoint1
		{
			get
			{
				return this.channel.Mode == "Inc" && increase[1].Distance == 0.1d && !IsIncCustom;
			}
			set
			{
				isIncPoint1 = value;
				if (value)
				{
					IsIncCustom = false;
					SetIncLength(0.1d);
				}
			}
		}
		
		private bool isIncPoint5;
		public bool IsIncPoint5
		{
			get
			{
				return this.channel.Mode == "Inc" && increase[1].Distance == 0.5d && !IsIncCustom;
			}
			set
			{
				isIncPoint5 = value;
				if (value)
				{
					IsIncCustom = false;
					SetIncLength(0.5d);
				}
			}
		}
		
		private bool isInc1;
		public bool IsInc1
		{
			get
			{
				return this.channel.Mode == "Inc" && increase[1].Distance == 1.0d && !IsIncCustom;
			}
			set
			{
				isInc1 = value;
				if (value)
				{
					IsIncCustom = false;
					SetIncLength(1.0d);
				}
			}
		}
		
		private bool isInc5;
		public bool IsInc5
		{
			get
			{
				return this.channel.Mode == "Inc" && increase[1].Distance == 5.0d && !IsIncCustom;
			}
			set
			{
				isInc5 = value;
				if (value)
				{
					IsIncCustom = false;
					SetIncLength(5.0d);
				}
			}
		}
		
		private bool isIncCustom;
		/// <summary>
		/// Reads its own flag, gated by Inc mode. Selecting it applies IncCustom to all axes.
		/// </summary>
		public bool IsIncCustom
		{
			get
			{
				return this.channel.Mode == "Inc" && isIncCustom;
			}
			set
			{
				isIncCustom = value;
				if (value)
				{
					SetIncLength(IncCustom);
				}
			}
		}
		
		/// <summary>
		/// Starts at 10.0. A new value is applied to the axes at once only while the custom toggle
		/// reads true.
		/// </summary>
		private double incCustom=10.0;
		
		public double IncCustom
		{
			get
			{
				return incCustom;
			}
			set
			{
				incCustom = value;
				if (IsIncCustom)
				{
					SetIncLength(incCustom);
				}
			}
		}
		
		/// <summary>
		/// Increment toggles are enabled only while the channel is Idle.
		/// </summary>
		public bool IsIncEnable
		{
			get
			{
				return IsIdle();
			}
		}

		
		/// <summary>
		/// Writes the same step length to every axis, then asks ModeManager to switch the channel
		/// into Inc mode.
		/// </summary>
		private void SetIncLength(double v)
		{
			for (int i = 0; i < channel.Axes.Length; i++)
			{
				increase[i].Distance = v;
			}
			ModeManager.ToInc(channel);
		}
		
		private ChannelState state;
		
		/// <summary>
		/// Copied from channel.State on every timer tick.
		/// </summary>
		public ChannelState State
		{
			get { return state; }
			set
			{
				if (value == state) return;
				state = value;
				RaisePropertyChanged(() => State);
			}
		}
		
		private double userDistance;
		/// <summary>
		/// A new step length is written in this order: first to the channel's global
		/// Increase.UserDistance object (path built from Prefix_G and the channel name), then to
		/// every axis, then stored and announced.
		/// </summary>
		public double UserDistance
		{
			get { return userDistance; }
			set
			{
				if (userDistance == value) return;
				//此处对步进距离发死信
				Phoenix.SetObject(String.Format("{0}{1}.Increase.UserDistance",Phoenix.Prefix_G,channel.Name), value);
				for (int i = 0; i < channel.Axes.Length; i++)
				{
					increase[i].Distance = value;
				}
				userDistance = value;
				RaisePropertyChanged(() => UserDistance);
			}
		}
		
		/// <summary>
		/// Writes the UserDistance backing field directly and bypasses its setter, so neither the
		/// global object nor the axes change.
		/// </summary>
		private double oldDistance;
		[Obsolete("已过时")]
		public double OldDistance
		{
			get { return oldDistance; }
			set
			{
				if (oldDistance == value) return;
				oldDistance = value;
				userDistance = value;
				RaisePropertyChanged(() => UserDistance);
			}
		}

		public ICommand LostFocusCommand {get;set;}
		public ICommand RestoreStepLengthCommand {get;set;}
		
		
		double spindleSA;
		double spindleSR;
		string spindleSpeed;
		string gxxSpeed;
		
		/// <summary>
		/// Set only from UIDataUpdate and never written back anywhere.
		/// </summary>
		public double SpindleSA
		{
			get { return this.spindleSA; }
			set
			{
				if (value == this.spindleSA) return;
				this.spindleSA = value;
				this.RaisePropertyChanged("SpindleSA");
			}
		}
		
		/// <summary>
		/// Unlike SpindleSA, a new override value is written to the channel's Spindle.SR object
		/// before it is stored, so a timer read that finds a different value also writes that value
		/// back.
		/// </summary>
		public double SpindleSR
		{
			get { return this.spindleSR; }
			set
			{
				if (value == this.spindleSR) return;
				Bravevia.Phoenix.Framework.Phoenix.SetObject("Phoenix.G." + channel.Name + ".Spindle.SR", value);
				this.spindleSR = value;
				this.RaisePropertyChanged("SpindleSR");
			}
		}
		
		/// <summary>
		/// Holds an object path set in the constructor. The setter always notifies, even when the
		/// value is the same.
		/// </summary>
		public string SpindleSpeed
		{
			get { return this.spindleSpeed; }
			set
			{
				this.spindleSpeed = value;
				this.RaisePropertyChanged("SpindleSpeed");
			}
		}
		
		public string GXXSpeed
		{
			get { return this.gxxSpeed; }
			set
			{
				this.gxxSpeed = value;
				this.RaisePropertyChanged("GXXSpeed");
			}
		}
		
		double doubleYAdjustV;
		public double DoubleYAdjustV
		{
			get { return this.doubleYAdjustV; }
			set
			{
				if (value == this.doubleYAdjustV) return;
				this.doubleYAdjustV = value;
				this.RaisePropertyChanged("DoubleYAdjustV");
			}
		}
		
		double g00Frp;
		public double G00Frp
		{
			get { return this.g00Frp; }
			set
			{
				if (value == this.g00Frp) return;
				// The channel is written only when its value differs, so the timer copying
				// channel.G00Frp into this property never writes it back.
				if (channel.G00Frp != value)
				{
					channel.G00Frp = value;
				}
				
				this.g00Frp = value;
				this.RaisePropertyChanged("G00Frp");
			}
		}
		
		double gXXFrp;
		public double GXXFrp
		{
			get { return this.gXXFrp; }
			set
			{
				if (value == this.gXXFrp) return;
				if (channel.GXXFrp != value)
				{
					channel.GXXFrp = value;
				}
				this.gXXFrp = value;
				this.RaisePropertyChanged("GXXFrp");
			}
		}
		
		double maxGXXFrp;
		/// <summary>
		/// The maxima are set only from the channel in UIDataUpdate; their private setters keep the
		/// view from changing them.
		/// </summary>
		public double MaxGXXFrp
		{
			get { return this.maxGXXFrp; }
			private set
			{
				if (value == this.maxGXXFrp) return;
				this.maxGXXFrp = value;
				this.RaisePropertyChanged("MaxGXXFrp");
			}
		}
		
		double maxG00Frp;
		public double MaxG00Frp
		{
			get { return this.maxG00Frp; }
			private set
			{
				if (value == this.maxG00Frp) return;
				this.maxG00Frp = value;
				this.RaisePropertyChanged("MaxG00Frp");
			}
		}
		
		/// <summary>
		/// Starts at 1 until the first UIDataUpdate reads the channel's Tools.Index object.
		/// </summary>
		int currentToolNumber = 1;
		public int CurrentToolNumber
		{
			get { return this.currentToolNumber; }
			set
			{
				if (value == this.currentToolNumber) return;
				this.currentToolNumber = value;
				this.RaisePropertyChanged("CurrentToolNumber");
			}
		}
		
		
		/// <summary>
		/// Refreshes spindle values, feed-rate overrides, maxima, tool number and the double-Y
		/// value from the channel and global objects. Each setter notifies only on change.
		/// </summary>
		public void UIDataUpdate()
		{
			// The spindle holds its actual speed and override as int; the casts throw if the channel has no spindle.
			SpindleSA = (int)Phoenix.GetObject("Phoenix.G." + channel.Name + ".Spindle.SA");
			SpindleSR = (int)Phoenix.GetObject("Phoenix.G." + channel.Name + ".Spindle.SR");
			G00Frp = channel.G00Frp;
			GXXFrp = channel.GXXFrp;
			MaxGXXFrp = channel.MaxGXXFrp;
			MaxG00Frp = channel.MaxG00Frp;
			CurrentToolNumber = (int)Phoenix.GetObject("Phoenix.G." + channel.Name + ".Tools.Index");

			// Source of DoubleYAdjustV: the per-channel object when both distribute and
			// per-channel DoubleYAdjust exist, the global DoubleYAdjust.V when only distribute
			// exists, and channel.V otherwise.
			if (isMultiDistribute)
			{
				if (isMultiDoubleYAdjust)
				{
					DoubleYAdjustV = (double)Phoenix.GetObject("Phoenix.G." + channel.Name + ".DoubleYAdjust.V");
				}
				else
				{
					DoubleYAdjustV = (double)Phoenix.GetObject("Phoenix.G.DoubleYAdjust.V");
				}
			}
			else
			{
				DoubleYAdjustV = channel.V;
			}
			
		}
		
		public ICommand InitControlPadCommand { get; set; }
		
		/// <summary>
		/// The width depends only on the entry count. Counts of 0, 1, 5, 7, 10 or 13 give 225
		/// (remainder 1 by 6, or a multiple of 5); counts such as 4 or 8 give 270.
		/// </summary>
		public int AutoWidth
		{
			get
			{
				if (JogCollection.Count % 6 == 1 || JogCollection.Count % 5 == 0)
				{
					return 225;
				}
				else
				{
					return 270;
				}
			}
		}

		/// <summary>
		/// Returns false and reloads UserDistance from the Increase part when the TextBox shows a
		/// validation error; returns true otherwise.
		/// </summary>
		private bool RestoreValue(object parameter)
		{
			System.Windows.Controls.TextBox tb = parameter as System.Windows.Controls.TextBox;
			if (System.Windows.Controls.Validation.GetHasError(tb))
			{
				UserDistance = increase.UserDistance;
				RaisePropertyChanged(() => UserDistance);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Refused when homing is required but not done, or when no file path is set. Otherwise the
		/// channel moves to Auto if needed and the simulate switch is set. A failed switch to Auto
		/// returns without setting the switch.
		/// </summary>
		void TaskSimuMethod()
		{
			if (ModeManager.IsNeedBackHome(channel) && !ModeManager.IsHomed(channel))
			{
				Log.Warning(ResourceService.GetString("NcTune.MotionControl.NeelBackHome"));
				return;
			}
			
			// 文件路径为空
			if (String.IsNullOrWhiteSpace(auto.FilePath))
			{
				Log.Warning(ResourceService.GetString("NcTune.MotionControl.CancelOperation"));
				return;
			}
			
			if (channel.Mode != "Auto")
			{
				if (!ModeManager.ToAuto(channel))
					return;
			}
			auto.SimuSwitch = true;
		}
		
		// 在空闲状态启用的按钮
		bool IsIdle()
		{
			if (channel.State != ChannelState.Idle)
			{
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Shows a file dialog. On OK it stops tracking, optionally builds a batch file, and sets
		/// LoadFile to the chosen file last.
		/// </summary>
		internal void FileLoad()
		{
			OpenFileDialog f = new OpenFileDialog();
			f.RestoreDirectory = true;
			f.Filter = ResourceService.GetString("NcTune.MotionControl.Menu.FileFilter");
			DialogResult dr = f.ShowDialog();
			if (dr == DialogResult.OK)
			{
				// 勿删！！如果没有estop1102的轨迹进程将不会正确，也要用此方法，statemachine方法不行
				track.Stop = true;
								
				// Both NC extension flags and Save are set before the Lua call. The first returned
				// value is taken as the batch file path, and it is assigned to TaskFilePath before
				// LoadFile.
				if (Phoenix.GetObject("Phoenix.G.BatchOption") != null)
				{
					Phoenix.SetObject("Phoenix.G.BatchOption.IsNCEXBeforeEnable", true);
					Phoenix.SetObject("Phoenix.G.BatchOption.IsNCEXAfterEnable", true);
					Phoenix.SetObject("Phoenix.G.BatchOption.Save", true);
					var results = Bravevia.Phoenix.Framework.Runtime.Instance.MainLua.CallFunction("Target.Batch.GenerateBatchFile", new object[] { f.FileName, channel.Index });
					var batchFile	= (string)results[0];
					auto.TaskFilePath = batchFile;
				}
				auto.LoadFile = f.FileName;
			}
		}
		
		// 卸载文件
		internal void FileUnload()
		{
			// 勿删！！如果没有estop1102的轨迹进程将不会正确，也要用此方法，statemachine方法不行
			track.Stop = true;
			// Unload is requested after tracking stops. The batch state is reset through Lua only
			// when a BatchOption object exists.
			auto.Unload = true;
			if (Phoenix.GetObject("Phoenix.G.BatchOption") != null)
			{
				Bravevia.Phoenix.Framework.Runtime.Instance.MainLua.CallFunction("Target.Batch.Reset", new object[] { channel.Index });
			}
		}

		bool CanExecuteStart()
		{
			if (channel.State == ChannelState.Idle)
			{
				return true;
			}
			
			return false;
		}
		
		void Pause()
		{
			channel.Pause = true;
		}
		
		bool CanExecuteResume()
		{
			if (channel.State != ChannelState.Idle)
			{
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Checks homing, a loaded file, and a file type of "nc" or "g", in that order; each
		/// failure logs a warning and returns.
		/// </summary>
		void SelectiveMachining()
		{
			if (ModeManager.IsNeedBackHome(channel) && !ModeManager.IsHomed(channel))
			{
				Log.Warning(ResourceService.GetString("NcTune.MotionControl.NeelBackHome"));
				return;
			}
			
			if (string.IsNullOrEmpty(auto.FilePath))
			{
				Log.Warning(ResourceService.GetString("NcTune.MotionControl.NotLoadFile"));
				return;
			}
			
			if (auto.TaskInfo.FileType != "nc" && auto.TaskInfo.FileType != "g")
			{
				Log.Warning(ResourceService.GetString("NcTune.MotionControl.FileTypeError"));
				return;
			}
			
			ModeManager.ToAuto(channel);
			
			// 强制执行一次预分析
			if (!auto.HasPreAnalysis)
			{
				// Pre-analysis is requested only if it has not run yet, and before the operation
				// chooser dialog opens.
				auto.PreAnalyze = true;
			}
			
			var chosePage = new ChoseOperationDialog();
			
			DialogBox.Input.ShowSingleDialog(ResourceService.GetString("NcTune.MotionControl.SelectiveMachining"), chosePage);
		}
		
		void Stop()
		{
			channel.Stop = true;
		}
		
		bool CanExecuteBackHome()
		{
			return channel.State == ChannelState.Idle;
		}
		
		bool CanExecuteBackFixedPosition()
		{
			return channel.State == ChannelState.Idle;
		}
		
		/// <summary>
		/// Maps Jog, HW and Inc to flags 0, 1 and 2 in this channel's slot of
		/// ModeManager.ManualFlag. Any other mode leaves the slot unchanged. In every case
		/// ManualFlag is then copied from the shared array.
		/// </summary>
		void SetManualMode(string mode)
		{
			switch (mode)
			{
				case "Jog":
					ModeManager.ManualFlag[channel.Index] = 0;
					break;
				case "HW":
					ModeManager.ManualFlag[channel.Index] = 1;
					break;
				case "Inc":
					ModeManager.ManualFlag[channel.Index] = 2;
					break;
			}
			ManualFlag = ModeManager.ManualFlag[channel.Index];
		}
		
		/// <summary>
		/// The channel parts are fetched once in the constructor and stay bound to that channel for
		/// the life of the instance.
		/// </summary>
		Channel channel;
		WorkCoor coor;
		Increase increase;
		HandwheelGear gear;
		Jog jog;
		Auto auto;
		Statistics statistics;
		Track track;
		
		
		/// <summary>
		/// Runs on each main-timer tick and returns at once while the channel, work coordinate or
		/// gear is unset.
		/// </summary>
		void MajorTimer_Tick(object sender, EventArgs e)
		{
			if(channel == null || coor == null || gear == null)
			{
				return;
			}
			
			// Axis 0's step length is taken as the current one. The field is set directly, so the
			// setter does not write it back to the global object and the axes.
			if (userDistance != increase[0].Distance)
			{
				userDistance = increase[0].Distance;
				RaisePropertyChanged("UserDistance");
			}
			
			FileName = auto.FilePath;
			IsSimulation = auto.IsSimulation;
			Mode = channel.Mode;		
			State = channel.State;
			CurrentWorkCoor = coor.WorkCoorType;
			IsHWGuide = gear.IsEntered;

			// Coordinate entries are refreshed in axis order, so CoordinateCollection must hold
			// one entry per axis.
			for (int i = 0; i < channel.Axes.Length; i++)
			{
				var info = CoordinateCollection[i];
				info.Update();
				UIDataUpdate();
			}
			
			// These toggle getters compute from the channel, so they are re-announced on every
			// tick for the view to re-read them.
			RaisePropertyChanged("IsHandWheelMode");
			RaisePropertyChanged("IsJogMode");
			
			RaisePropertyChanged("IsIncEnable");
			RaisePropertyChanged("IsIncPointZero1");
			RaisePropertyChanged("IsIncPointZero5");
			RaisePropertyChanged("IsIncPoint1");
			RaisePropertyChanged("IsIncPoint5");
			RaisePropertyChanged("IsInc1");
			RaisePropertyChanged("IsInc5");
			RaisePropertyChanged("IsIncCustom");
		}
		
		
		
		// 灵活编辑上传。当上传文件为空时弹出打开文件对话框
		internal void ShowFileEditDialog()
		{
			// Editing is allowed only while Idle. With no file loaded, a file is picked first,
			// starting in the task folder when it exists. With a file loaded, that file is edited
			// after the task is unloaded.
			if(channel.State != ChannelState.Idle)
			{
				Log.Warning(ResourceService.GetString("NcTune.MotionControl.HistoryFile.NonIdle"));
				return;
			}
			
			// 文件地址，传递给脚本dial
			if(auto.FilePath == "")
			{
				string openFilePath = "";
				if (auto.TaskInfo.FolderPath != "" && System.IO.Directory.Exists(auto.TaskInfo.FolderPath))
				{
					openFilePath = auto.TaskInfo.FolderPath;
				}
				
				var fileOpenDialog = new OpenFileDialog()
				{
					InitialDirectory = openFilePath,
					Title = ResourceService.GetString("NcTune.MotionControl.OpenFile"),
					Filter = "g,nc,txt|*.g;*.nc;*.txt"
				};
				if(fileOpenDialog.ShowDialog() != DialogResult.OK)
					return;
				
				// The chosen path is published to EditFileWindow.FilePath. When the CanEdit object
				// exists and is false, the method stops before opening the editor or loading
				// anything.
				Phoenix.TrySetObject("Phoenix.G.EditFileWindow.FilePath",fileOpenDialog.FileName);
				
				//指定是否可以编辑后点击保存
				object varEdit;
				if(Phoenix.TryGetObject("Phoenix.G.EditFileWindow.CanEdit", out varEdit) && !(bool)varEdit)
				{
					return;
				}
				
				var varChangedWindow = new EditFileWindow(fileOpenDialog.FileName);
				varChangedWindow.ShowDialog();
				
				// After the editor closes, a batch file is regenerated when BatchOption exists,
				// and the edited file is loaded again.
				if(Phoenix.GetObject("Phoenix.G.BatchOption") != null){
					auto.TaskFilePath = Bravevia.Phoenix.Framework.Runtime.Instance.MainLua.CallFunction("Target.Batch.GenerateBatchFile", new object[] { fileOpenDialog.FileName, channel.Index })[0].ToString();
				}
				auto.LoadFile = fileOpenDialog.FileName;
			}else{
				string openFilePath = auto.FilePath;
				
				Phoenix.TrySetObject("Phoenix.G.EditFileWindow.FilePath",openFilePath);
				
				//指定是否可以编辑后点击保存
				object varEdit;
				if(Phoenix.TryGetObject("Phoenix.G.EditFileWindow.CanEdit", out varEdit) && !(bool)varEdit)
				{
					return;
				}
				
				// Before editing, simulation is turned off, the task is unloaded, its batch path
				// is cleared and the cycle time is zeroed, so the file is reloaded fresh
				// afterwards.
				auto.IsSimulation = false;
				auto.Unload = true;
				auto.TaskFilePath = "";
				
				Phoenix.TrySetObject("Phoenix.G."+channel.Name+".AdvAuto.Cycle.Time",0);
				var varChangedWindow = new EditFileWindow(openFilePath);
				varChangedWindow.ShowDialog();
				if(Phoenix.GetObject("Phoenix.G.BatchOption") != null){
					auto.TaskFilePath = Bravevia.Phoenix.Framework.Runtime.Instance.MainLua.CallFunction("Target.Batch.GenerateBatchFile", new object[] { openFilePath, channel.Index })[0].ToString();
				}
				auto.LoadFile = openFilePath;
			}

		}
	}
}
