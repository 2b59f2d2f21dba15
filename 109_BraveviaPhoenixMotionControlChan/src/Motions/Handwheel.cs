using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.ParseEngine;
using Bravevia.Phoenix.NcCore;
using System;
using System.Collections.Generic;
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
		/// <summary>
		/// The channel id and axis count given here size the mapping. Bind before calling
		/// Initialization or EngineMap.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[VersionScope(Scope.MajorVersion)]
		public override void BindIssuer(int channelId, int numOfAxis)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool GenerateMapTable(NLua lua, string path, int numofAxis)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Initialization(NLua lua = null, string path = "Handwheel")
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnChannelStateChanged(object sender, ChannelStateChangedEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool ChangeMap(string mapString)
		{
			return true;
		}

		/// <summary>
		/// This property is write-only. The current mapping is exposed through MapTable instead.
		/// </summary>
		public string HwAxisMap
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetHWMapString()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetMapString(int[] axisMap)
		{
			return null;
		}

		/// <summary>
		/// The dictionary is keyed by int. The getter returns null, so guard against null before
		/// you enumerate it.
		/// </summary>
		public Dictionary<int, int> MapTable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		internal HandwheelEngine Engine
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		public HandwheelDevice HandwheelDevice
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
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
			}
		}

		public bool IsEntered
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		public bool Leave
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public override bool Abort
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public override bool Stop
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public override double Frp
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnModeChanged(object sender, ChannelModeChangedEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnDataChanged(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
		}

		/// <summary>
		/// This indexer returns null for any index rather than throwing.
		/// </summary>
		public InnerHandwheel this[int index]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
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
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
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
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public int RatioCount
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
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[Param("Control")]
		public double[] RatioArray
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private double GetRatio(int index)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool SetRatio(int index, double value)
		{
			return true;
		}

		public virtual bool Load
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public virtual bool Save
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		[VersionScope(Scope.MajorVersion)]
		public void UpdateSettingData()
		{
		}
	}
}
