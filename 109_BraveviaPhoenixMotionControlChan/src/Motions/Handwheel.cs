using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.ParseEngine;
using Bravevia.Phoenix.NcCore;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using LuaNet;
using Bravevia.Phoenix.MotionControl.Channel;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
	/// <summary>
	/// Manual handwheel mode for one channel. It covers entering and leaving the mode, mapping
	/// wheels to axes, step ratios, direction, and the move and start checks.
	/// </summary>
	public class Handwheel : ManualBase, ISerializableObject
	{
		private readonly Dictionary<int, InnerHandwheel> items = new Dictionary<int, InnerHandwheel>();
		private Dictionary<int, int> mapTable = new Dictionary<int, int>();
		private double[] ratioArray = new double[0];
		private HandwheelEngine engine;
		private HandwheelDevice handwheelDevice;
		// The board's handwheel moves every pulse counted (strict count).
		private bool isEntered, isStrictCount = true, useAccChangeTime;

		/// <summary>
		/// The channel id and axis count given here size the handwheel issuer; Initialization, which
		/// makes the engine, comes first (as the channel calls them).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[VersionScope(Scope.MajorVersion)]
		public override void BindIssuer(int channelId, int numOfAxis)
		{
			// Initialization made the engine; binding it to the channel's handwheel issuer lets it run.
			this.Engine.BindIssuer(channelId, numOfAxis);
			this.Engine.Initialize(new CLua());
		}

		/// <summary>
		/// The axis map of <path>.Map, "<axis number>:<channel axis>,..." (e.g. "1:0,2:1,3:2"; the device's axis number 0
		/// selects none); without it axis number i + 1 selects channel axis i.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool GenerateMapTable(NLua lua, string path, int numofAxis)
		{
			if (lua?[path + ".Map"] is string map)
			{
				HwAxisMap = map;
				return true;
			}
			MapTable = Enumerable.Range(0, numofAxis).ToDictionary(i => i + 1);
			return true;
		}

		/// <summary>
		/// As Jog's: the engine from the channel's parse-engine settings, named after the channel's component ("Ch0.Handwheel":
		/// its parameter files Handwheel_Ch0.Handwheel.xml, InnerHandwheel_Ch0.Handwheel[0].xml); <path> = { HandwheelDevice =
		/// "<G path of the device>", Map = "1:0,..." }. The handwheel follows the channel's mode HW.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Initialization(NLua lua = null, string path = "Handwheel")
		{
			ParseEngineSettingItem settings = this.Channel.ParseEngineSettings[MotionType.Handwheel];
			this.Engine = settings.CreateEngine() as HandwheelEngine;
			this.Engine.StateChanged += new EventHandler<EngineStateChangedEventArg>(this.OnStateChanged);
			this.Name = this.Channel.Name + "." + this.Site.Name;
			this.HandwheelDevice = lua?[path + ".HandwheelDevice"] is string device ? Framework.Phoenix.GetObject(device) as HandwheelDevice : null;
			GenerateMapTable(lua, path, this.Channel.Axes.Length);
			this.Channel.ModeChanged += this.OnModeChanged;
			this.Channel.StateChanged += this.OnChannelStateChanged;
			this.Load = true;
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnChannelStateChanged(object sender, ChannelStateChangedEventArgs e)
		{
			// The channel's estop ends the handwheel issuer (the device's EnterEstop).
			if (e.NewValue == ChannelState.Estopped)
				IsEntered = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool ChangeMap(string mapString)
		{
			return true;
		}

		/// <summary>
		/// This property is write-only. The current mapping is exposed through MapTable instead.
		/// "<axis number>:<channel axis>,...", e.g. "1:0,2:1,3:2"; an entered handwheel takes it at once.
		/// </summary>
		public string HwAxisMap
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				MapTable = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(pair => pair.Split(':'))
					.ToDictionary(pair => int.Parse(pair[0].Trim(), CultureInfo.InvariantCulture), pair => int.Parse(pair[1].Trim(), CultureInfo.InvariantCulture));
				if (IsEntered)
				{
					UpdateSettingData();
					Engine.ReadSetting();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MajorTimer_IdleTick(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateParamCondition()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateCondition()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool UpdateCanStart()
		{
			return true;
		}

		/// <summary>
		/// The name is spelled "Negetive" here but "Neg" in the public check. Keep both spellings
		/// as they are when searching for callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool UpdateCanPositiveMove(int index)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool UpdateCanNegetiveMove(int index)
		{
			return true;
		}

		/// <summary>
		/// CanPosMove, CanNegMove and CanStart each return true for any index or state, so no
		/// bounds check is applied.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[VersionScope(Scope.MajorVersion)]
		public bool CanPosMove(int index)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[VersionScope(Scope.MajorVersion)]
		public bool CanNegMove(int index)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[VersionScope(Scope.MajorVersion)]
		public bool CanStart()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool GetCanMoveSafeAxis(int index)
		{
			return true;
		}

		/// <summary>The axis map as Lua, "{ [1] = 0, [2] = 1 }".</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetHWMapString()
		{
			return "{ " + string.Concat(MapTable.Select(pair => "[" + pair.Key + "] = " + pair.Value + ", ")) + "}";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetMapString(int[] axisMap)
		{
			return null;
		}

		/// <summary>
		/// The dictionary is keyed by int: the device's axis number, to the channel axis it selects.
		/// </summary>
		public Dictionary<int, int> MapTable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mapTable;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				mapTable = value;
			}
		}

		internal HandwheelEngine Engine
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return engine;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				engine = value;
			}
		}

		public HandwheelDevice HandwheelDevice
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return handwheelDevice;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				handwheelDevice = value;
			}
		}

		/// <summary>
		/// Enter and Leave are write-only triggers. Read the resulting state from IsEntered, whose
		/// setter is private.
		/// </summary>
		public bool Enter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Enters the channel's handwheel issuer with the device's inputs, the ratios, the axis map and the axes' settings.
				if (!value || IsEntered || HandwheelDevice == null || !HandwheelDevice.IsAvailable)
					return;
				UpdateSettingData();
				IsEntered = Engine.Enter();
			}
		}

		public bool IsEntered
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isEntered;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				isEntered = value;
			}
		}

		public bool Leave
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!value)
					return;
				IsEntered = false;
				Engine.Leave();
			}
		}

		/// <summary>
		/// Abort and Stop drop the pulses not yet moved (the issuer's Abort); the handwheel stays entered.
		/// </summary>
		public override bool Abort
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value)
					Engine.Abort();
			}
		}

		public override bool Stop
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value)
					Engine.Abort();
			}
		}

		public override double Frp
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Engine.GetFrp();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.Engine.SetFrp(value);
			}
		}

		/// <summary>The handwheel is entered in the channel's mode HW and left as the channel leaves it.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnModeChanged(object sender, ChannelModeChangedEventArgs e)
		{
			if (e.NewValue == Modes.HW)
				Enter = true;
			else if (e.OldValue == Modes.HW)
				Leave = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnDataChanged(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			this.Engine?.Dispose();
		}

		/// <summary>
		/// One per axis, kept with its settings (read when made).
		/// </summary>
		public InnerHandwheel this[int index]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				InnerHandwheel item;
				lock (this.items)
				{
					if (!this.items.TryGetValue(index, out item))
					{
						this.items.Add(index, item = new InnerHandwheel(this, index, Name + "[" + index + "]"));
						item.Load = true;
					}
				}
				return item;
			}
		}

		public int Direction
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public bool IsSlowOnShiftAxis
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// When true, the axis travels exactly the pulse count the wheel produced. When false, it
		/// moves only while the wheel is turning.
		/// </summary>
		[Attr("Tag", "Manufacturer,MC")]
		[Attr("Desc", "${LS:Param.DescIsStrictCount, 是否严格按照手轮摇动触发的脉冲计数运动。是: 严格按照手轮脉冲计数运动；否: 不严格按照手轮脉冲计数运动，只在手轮动时才运动。}")]
		[Param("Control")]
		[Attr("Name", "${LS:Param.NameIsStrictCount, 严格手轮脉冲计数有效}")]
		public bool IsStrictCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isStrictCount;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				isStrictCount = value;
			}
		}

		/// <summary>
		/// This chooses whether handwheel motion applies the acceleration change time.
		/// </summary>
		[Attr("Tag", "Manufacturer,MC")]
		[Attr("Desc", "${LS:Param.DescHWUseAccChangeTime, 手轮是否使用加速度变化时间。是: 使用加速度变化时间；否: 不使用加速度变化时间。}")]
		[Param("Control")]
		[Attr("Name", "${LS:Param.NameHWUseAccChangeTime, 手轮是否使用加速度变化时间}")]
		public bool UseAccChangeTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return useAccChangeTime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				useAccChangeTime = value;
			}
		}

		public int RatioCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ratioArray.Length;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Array.Resize(ref ratioArray, value);
			}
		}

		/// <summary>
		/// Ratio is shown with three decimals and in mm per step. RatioArray is the
		/// Param("Control") view of the same step sizes.
		/// </summary>
		[Attr("Name", "${LS:Param.NameHWRatio, 手轮档位}")]
		[Attr("Format", "%f3")]
		[Attr("Desc", "${LS:Param.DescHWRatio, 手轮的档位。}")]
		[Attr("Tag", "Manufacturer,MC")]
		[Attr("Unit", "mm")]
		public ArrayData<double> Ratio
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new ArrayData<double>(RatioCount, GetRatio, SetRatio);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				RatioArray = value?.ToArray();
			}
		}

		/// <summary>The mm a pulse of each ratio the device's ratio input selects (0: x1, 1: x10, ...).</summary>
		[Param("Control")]
		public double[] RatioArray
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ratioArray;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ratioArray = value ?? new double[0];
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private double GetRatio(int index)
		{
			return index >= 0 && index < ratioArray.Length ? ratioArray[index] : 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool SetRatio(int index, double value)
		{
			if (index < 0 || index >= ratioArray.Length)
				return false;
			ratioArray[index] = value;
			return true;
		}

		/// <summary>
		/// As Jog's: assigning any value reads back (or writes) the handwheel's parameters and its axes'.
		/// </summary>
		public virtual bool Load
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				SerializationContext.GetContext(this).Deserialize(PresistenceService.Load(this));
				for (int i = 0; i < (this.Channel?.Axes.Length ?? 0); i++)
					this[i].Load = true;
			}
		}

		public virtual bool Save
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				PresistenceService.Save(this, SerializationContext.GetContext(this).Serialize());
				for (int i = 0; i < (this.Channel?.Axes.Length ?? 0); i++)
					this[i].Save = true;
			}
		}

		/// <summary>
		/// There are two EngineMap overloads: this one takes a CLua proxy and is module-scoped, and
		/// the other takes a raw map array plus the axis count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[VersionScope(Scope.Module)]
		protected override bool EngineMap(CLua cLuaProxy)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[VersionScope(Scope.MajorVersion)]
		protected override bool EngineMap(int[] map, int axisCount)
		{
			return true;
		}

		/// <summary>
		/// Hands the handwheel's setting to the engine as setting text, which its issuer reads as it enters: the device's
		/// inputs (their addresses), the mm a pulse of each ratio, the axis map and the axes' settings (1-based), e.g.
		/// "PulseCount = 0, Ratio = 1, AxisNo = 2, Ratios = { 0.001, 0.01 }, Map = { [1] = 0 }, Axes = { [1] = { Velocity = 20, ... } }".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[VersionScope(Scope.MajorVersion)]
		public void UpdateSettingData()
		{
			var text = new System.Text.StringBuilder();
			text.AppendFormat(CultureInfo.InvariantCulture, "PulseCount = {0}, Ratio = {1}, AxisNo = {2}, Ratios = {{ {3} }}, Map = {4}, Axes = {{ ",
				HandwheelDevice.PulseCountAddress, HandwheelDevice.RatioAddress, HandwheelDevice.AxisNoAddress,
				string.Join(", ", ratioArray.Select(r => r.ToString("R", CultureInfo.InvariantCulture))), GetHWMapString());
			for (int i = 0; i < (this.Channel?.Axes.Length ?? 0); i++)
			{
				InnerHandwheel item = this[i];
				text.AppendFormat(CultureInfo.InvariantCulture,
					"[{0}] = {{ Velocity = {1}, StartupVelocity = {2}, Acceleration = {3}, Deceleration = {4}, Jerk = {5}, AccChangeTime = {6} }}, ",
					i + 1, item.Velocity, item.StartupVelocity, item.Acceleration, item.Deceleration, item.Jerk, item.AccChangeTime);
			}
			this.Engine.SettingData = text.Append("}").ToString();
		}
	}
}
