/*
 * Holds one channel's handwheel inputs and wires them up from a Lua configuration. The int PLC
 * ports are pulse count, ratio and axis number, and the bool inputs are ratio-select, axis-select
 * and no-axis flags. The constructor only sets Name, so Initialization must run next. It reads
 * each port mapping from Lua, computes the int ports' addresses and info values, and applies the
 * Default_* values; only at its end does it publish the mappings on the public properties. The int
 * properties read and write through those published mappings, while the bool flags are plain
 * stored values kept beside their mappings. IsAvailable is true once that publishing step has been
 * reached for the pulse-count port.
 */
using System;
using System.Linq;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.NcCore;
using Bravevia.Phoenix.Plc;
using LuaNet;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
  /// <summary>
  /// Handwheel inputs for one channel. Mappings, addresses and info values are filled only by
  /// Initialization; until then the addresses and info values are 0 and the mapping properties are
  /// null. PulseCount, Ratio and AxisNo read their PLC inputs through their port mappings (0 without one).
  /// </summary>
  public  class HandwheelDevice
    {
		private double t;
		/// <summary>
		/// 一个指令周期时间,单位秒
		/// </summary>
		[Obsolete]
		public double T { get; private set; }

		/// <summary>
		/// 手轮装置是否有效
		/// </summary>
		internal bool IsAvailable { get { return PulseCount_PortMapping != null; } }

	
		/// <summary>
		/// 一指令周期可以处理的最大步数
		/// </summary>
		private int maxppc;
		/// <summary>
		/// 一指令周期可以处理的最大步数
		/// </summary>
		[Obsolete]
		public int MaxPPC { get; private set; }

		/// <summary>
		/// Working copies read from Lua by Initialization. They are copied to the public
		/// *_PortMapping properties only after every read and computation has succeeded, so a throw
		/// partway through leaves the public side untouched.
		/// </summary>
		private InPortMapping<int> pulseCountPortMapping;
		private InPortMapping<int> ratioPortMapping;
		private InPortMapping<int> axisNoPortMapping;
		private InPortMapping<bool> isRatio0PortMapping;
		private InPortMapping<bool> isRatio1PortMapping;
		private InPortMapping<bool> isRatio2PortMapping;
		private InPortMapping<bool> isRatio3PortMapping;
		private InPortMapping<bool> isNullPortMapping;
		private InPortMapping<bool> isAxis0PortMapping;
		private InPortMapping<bool> isAxis1PortMapping;
		private InPortMapping<bool> isAxis2PortMapping;
		private InPortMapping<bool> isAxis3PortMapping;
		private InPortMapping<bool> isAxis4PortMapping;
		private InPortMapping<bool> isAxis5PortMapping;


		/// <summary>
		///手轮的脉冲数,整数，有正有负 
		/// </summary>
		[Attr("Port", "In")]
		public virtual int PulseCount { get { return PulseCount_PortMapping?.GetValue() ?? 0; } set { PulseCount_PortMapping?.SetValue(value); } }

		/// <summary>
		/// 手轮的脉冲数PLC地址
		/// </summary>
		private int pulseCountAddress;
		/// <summary>
		/// 手轮的脉冲数PLC信息绑定
		/// </summary>
		private int pulseCountInfo;
		/// <summary>
		/// 手轮脉冲数端口PLC端口映射
		/// </summary>
		public InPortMapping<int> PulseCount_PortMapping { get; private set; }

		/// <summary>
		/// 手轮的倍率对应的PLC信息
		/// </summary>
		[Attr("Port", "In")]
		public virtual int Ratio { get { return Ratio_PortMapping?.GetValue() ?? 0; } set { Ratio_PortMapping?.SetValue(value); } }

		/// <summary>
		/// 手轮的倍率PLC地址
		/// </summary>
		private int ratioAddress;
		/// <summary>
		/// 手轮的倍率PLC信息绑定
		/// </summary>
		private int ratioInfo;
		/// <summary>
		/// 手轮Ratio端口PLC端口映射
		/// </summary>
		public InPortMapping<int> Ratio_PortMapping { get; private set; }


		/// <summary>
		/// 选中的运动轴对应的PLC地址
		/// </summary>
		[Attr("Port", "In")]
		public virtual int AxisNo { get { return AxisNo_PortMapping?.GetValue() ?? 0; } set { AxisNo_PortMapping?.SetValue(value); } }

		/// <summary>
		/// 手轮的轴编号PLC地址
		/// </summary>
		private int axisNoAddress;
		/// <summary>
		/// 手轮轴编号PLC信息绑定
		/// </summary>
		private int axisNoInfo;
		/// <summary>
		/// 手轮Axis端口PLC端口映射
		/// </summary>
		public InPortMapping<int> AxisNo_PortMapping { get; private set; }

		/// <summary>
		/// 手摇倍率为 X1
		/// </summary>
		[Attr("Desc", "${LS:Channel.HandwheelDeviceIsRatio0,手轮倍率X1}")]
		[Attr("Port", "In")]
		public virtual bool IsRatio0 { get; set; }
		/// <summary>
		/// 手轮倍率0对应的Plc端
		/// </summary>
		public InPortMapping<bool> IsRatio0_PortMapping { get; private set; }

		/// <summary>
		/// 手摇倍率为 X10
		/// </summary>
		[Attr("Port", "In")]
		[Attr("Desc", "${LS:Channel.HandwheelDeviceIsRatio1,手轮倍率X10}")]
		public virtual bool IsRatio1 { get; set; }
		/// <summary>
		/// 手轮倍率1对应的Plc端
		/// </summary>
		public InPortMapping<bool> IsRatio1_PortMapping { get; private set; }
		/// <summary>
		/// 手摇倍率为 X100
		/// </summary>
		[Attr("Desc", "${LS:Channel.HandwheelDeviceIsRatio2,手轮倍率X100}")]
		[Attr("Port", "In")]
		public virtual bool IsRatio2 { get; set; }
		/// <summary>
		/// 手轮倍率2对应的Plc端
		/// </summary>
		public InPortMapping<bool> IsRatio2_PortMapping { get; private set; }

		/// <summary>
		/// 手摇倍率为 X1000
		/// </summary>
		[Attr("Desc", "${LS:Channel.HandwheelDeviceIsRatio3,手轮倍率X1000}")]
		[Attr("Port", "In")]
		public virtual bool IsRatio3 { get; set; }

		/// <summary>
		/// 手轮倍率3对应的Plc端
		/// </summary>
		public InPortMapping<bool> IsRatio3_PortMapping { get; private set; }

		/// <summary>
		/// 空轴
		/// </summary>
		[Attr("Port", "In")]
		[Attr("Desc", "${LS:Channel.HandwheelDeviceIsNull,手轮轴没有选中}")]
		public virtual bool IsNull { get; set; }
		/// <summary>
		/// 手轮轴没有选中对应的PLC端
		/// </summary>
		public InPortMapping<bool> IsNull_PortMapping { get; private set; }

		/// <summary>
		/// 选择的轴0
		/// </summary>
		[Attr("Port", "In")]
		[Attr("Desc", "${LS:Channel.HandwheelDeviceIsAxis0,手轮轴选择轴0}")]
		public virtual bool IsAxis0 { get; set; }
		/// <summary>
		/// 手轮轴0对应的Plc端
		/// </summary>
		public InPortMapping<bool> IsAxis0_PortMapping { get; private set; }


		/// <summary>
		/// 选择的轴1
		/// </summary>
		[Attr("Desc", "${LS:Channel.HandwheelDeviceIsAxis1,手轮轴选择轴1}")]
		[Attr("Port", "In")]
		public virtual bool IsAxis1 { get; set; }
		/// <summary>
		/// 手轮轴1对应的Plc端
		/// </summary>
		public InPortMapping<bool> IsAxis1_PortMapping { get; private set; }

		/// <summary>
		/// 选择的轴2
		/// </summary>
		[Attr("Port", "In")]
		[Attr("Desc", "${LS:Channel.HandwheelDeviceIsAxis2,手轮轴选择轴2}")]
		public virtual bool IsAxis2 { get; set; }
		/// <summary>
		/// 手轮轴2对应的Plc端
		/// </summary>
		public InPortMapping<bool> IsAxis2_PortMapping { get; private set; }
		/// <summary>
		/// 选择的轴3
		/// </summary>
		[Attr("Desc", "${LS:Channel.HandwheelDeviceIsAxis3,手轮轴选择轴3}")]
		[Attr("Port", "In")]
		public virtual bool IsAxis3 { get; set; }
		/// <summary>
		/// 手轮轴3对应的Plc端
		/// </summary>
		public InPortMapping<bool> IsAxis3_PortMapping { get; private set; }
		/// <summary>
		/// 选择的轴4
		/// </summary>
		[Attr("Desc", "${LS:Channel.HandwheelDeviceIsAxis4,手轮轴选择轴4}")]
		[Attr("Port", "In")]
		public virtual bool IsAxis4 { get; set; }
		/// <summary>
		/// 手轮轴4对应的Plc端
		/// </summary>
		public InPortMapping<bool> IsAxis4_PortMapping { get; private set; }
		/// <summary>
		/// 选择的轴5
		/// </summary>
		[Attr("Port", "In")]
		[Attr("Desc", "${LS:Channel.HandwheelDeviceIsAxis5,手轮轴选择轴5}")]
		public virtual bool IsAxis5 { get; set; }
		/// <summary>
		/// 手轮轴5对应的Plc端
		/// </summary>
		public InPortMapping<bool> IsAxis5_PortMapping { get; private set; }

		/// <summary>
		/// Leaves every mapping null and every address and info value at 0 until Initialization
		/// runs. IsAvailable therefore starts false, and PulseCount, Ratio and AxisNo read 0.
		/// </summary>
		public HandwheelDevice(string name)
		{
			Name = name;
		}
		/// <summary>
		/// Set once by the constructor; nothing else in this class changes it.
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		///手轮的脉冲数PLC地址
		/// </summary>
		[VersionScope(Scope.ClassLib)]
		public virtual int PulseCountAddress { get { return pulseCountAddress; } }

		/// <summary>
		///手轮的脉冲数对应的PLC信息
		/// </summary>
		[VersionScope(Scope.ClassInstance)]
		public int PulseCountInfo { get { return pulseCountInfo; } }

		/// <summary>
		///手轮的倍率PLC地址
		/// </summary>
		[VersionScope(Scope.ClassLib)]
		public virtual int RatioAddress { get { return ratioAddress; } }

		/// <summary>
		///手轮的倍率对应的PLC信息
		/// </summary>
		[VersionScope(Scope.ClassInstance)]
		public int RatioInfo { get { return ratioInfo; } }

		/// <summary>
		///选中的运动轴对应的PLC地址
		/// </summary>
		[VersionScope(Scope.ClassLib)]
		public virtual int AxisNoAddress { get { return axisNoAddress; } }

		/// <summary>
		///手轮的轴编号对应的PLC信息
		/// </summary>
		[VersionScope(Scope.ClassInstance)]
		public int AxisNoInfo { get { return axisNoInfo; } }


		/// <summary>
		/// 获取地址
		/// </summary>
		private int GetAddress(InPortMapping<int> port)
		{
			// A port name containing '#' gives an address offset by the mapping's Info, so Address
			// 100 with Info 4 gives 104. Any other name uses Address as is. A null mapping or a
			// null Portname throws here, and Initialization catches that.
			if (port.Portname.Contains("#"))
				return port.Address + port.Info;
			else
				return port.Address;
		}

		/// <summary>
		/// 获取Plc端口对应的信息
		/// </summary>
		private int GetInfo(InPortMapping<int> port)
		{
			// Unlike GetAddress, this returns Info whatever the port name is.
			return port.Info;
		}
		/// <summary>
		/// Reads the configuration from the given Lua state; path is used only as the message of
		/// the logged exception. Errors are logged and not rethrown, so a caller learns of a
		/// failure through IsAvailable rather than through an exception.
		/// </summary>
		[Obsolete]
		public void Initialization(NLua lua, string path)
		{
			try
			{
				// Each int mapping goes straight into GetAddress, so a null int mapping ends the
				// whole initialization here, before any bool mapping or default is read.
				pulseCountPortMapping = lua.GetValue<InPortMapping<int>>("PulseCount_PortMapping");


				// The address is a snapshot taken once here, and the info value is taken the same
				// way further down. PulseCountAddress and the other address properties return
				// these stored copies, not live values from the mapping.
				pulseCountAddress = GetAddress(pulseCountPortMapping);

				ratioPortMapping = lua.GetValue<InPortMapping<int>>("Ratio_PortMapping");
				ratioAddress = GetAddress(ratioPortMapping);

				axisNoPortMapping = lua.GetValue<InPortMapping<int>>("AxisNo_PortMapping");
				axisNoAddress = GetAddress(axisNoPortMapping);



				// Bool mappings are not dereferenced, so a null one is simply stored and later
				// published as null.
				isRatio0PortMapping = lua.GetValue<InPortMapping<bool>>("IsRatio0_PortMapping");
				isRatio1PortMapping = lua.GetValue<InPortMapping<bool>>("IsRatio1_PortMapping");
				isRatio2PortMapping = lua.GetValue<InPortMapping<bool>>("IsRatio2_PortMapping");
				isRatio3PortMapping = lua.GetValue<InPortMapping<bool>>("IsRatio3_PortMapping");
				isNullPortMapping = lua.GetValue<InPortMapping<bool>>("IsNull_PortMapping");
				isAxis0PortMapping = lua.GetValue<InPortMapping<bool>>("IsAxis0_PortMapping");
				isAxis1PortMapping = lua.GetValue<InPortMapping<bool>>("IsAxis1_PortMapping");
				isAxis2PortMapping = lua.GetValue<InPortMapping<bool>>("IsAxis2_PortMapping");
				isAxis3PortMapping = lua.GetValue<InPortMapping<bool>>("IsAxis3_PortMapping");
				isAxis4PortMapping = lua.GetValue<InPortMapping<bool>>("IsAxis4_PortMapping");
				isAxis5PortMapping = lua.GetValue<InPortMapping<bool>>("IsAxis5_PortMapping");

				// A default counts only when Lua holds it as a boxed int. An absent key, or a
				// value of another type, fails the as-cast and falls back to 0.
				PulseCount = Convert.ToInt32((lua["Default_PulseCount"] as int?) == null ? 0 : (lua["Default_PulseCount"] as int?));
				Ratio = Convert.ToInt32((lua["Default_Ratio"] as int?) == null ? 0 : (lua["Default_Ratio"] as int?));
				AxisNo = Convert.ToInt32((lua["Default_AxisNo"] as int?) == null ? 0 : (lua["Default_AxisNo"] as int?));
				// Bool flags use the same int lookup and are true for any nonzero value:
				// Default_IsRatio1 = 1 gives true, while 0 or an absent key gives false. They are
				// stored in the auto-properties, not written to any PLC mapping.
				IsRatio0 = Convert.ToInt32((lua["Default_IsRatio0"] as int?) == null ? 0 : (lua["Default_IsRatio0"] as int?)) != 0;
				IsRatio1 = Convert.ToInt32((lua["Default_IsRatio1"] as int?) == null ? 0 : (lua["Default_IsRatio1"] as int?)) != 0;
				IsRatio2 = Convert.ToInt32((lua["Default_IsRatio2"] as int?) == null ? 0 : (lua["Default_IsRatio2"] as int?)) != 0;
				IsRatio3 = Convert.ToInt32((lua["Default_IsRatio3"] as int?) == null ? 0 : (lua["Default_IsRatio3"] as int?)) != 0;
				IsNull = Convert.ToInt32((lua["Default_IsNull"] as int?) == null ? 0 : (lua["Default_IsNull"] as int?)) != 0;
				IsAxis0 = Convert.ToInt32((lua["Default_IsAxis0"] as int?) == null ? 0 : (lua["Default_IsAxis0"] as int?)) != 0;
				IsAxis1 = Convert.ToInt32((lua["Default_IsAxis1"] as int?) == null ? 0 : (lua["Default_IsAxis1"] as int?)) != 0;
				IsAxis2 = Convert.ToInt32((lua["Default_IsAxis2"] as int?) == null ? 0 : (lua["Default_IsAxis2"] as int?)) != 0;
				IsAxis3 = Convert.ToInt32((lua["Default_IsAxis3"] as int?) == null ? 0 : (lua["Default_IsAxis3"] as int?)) != 0;
				IsAxis4 = Convert.ToInt32((lua["Default_IsAxis4"] as int?) == null ? 0 : (lua["Default_IsAxis4"] as int?)) != 0;
				IsAxis5 = Convert.ToInt32((lua["Default_IsAxis5"] as int?) == null ? 0 : (lua["Default_IsAxis5"] as int?)) != 0;



				//获取绑定中的数据
				pulseCountInfo = GetInfo(pulseCountPortMapping);
				// These int mappings already passed through GetAddress above, so a null one would
				// have thrown there and cannot reach GetInfo.
				ratioInfo = GetInfo(ratioPortMapping);
				axisNoInfo = GetInfo(axisNoPortMapping);
				// The bool mappings are published together with the int ones, only once every step
				// above has run.
				IsRatio0_PortMapping = isRatio0PortMapping;
				IsRatio1_PortMapping = isRatio1PortMapping;
				IsRatio2_PortMapping = isRatio2PortMapping;
				IsRatio3_PortMapping = isRatio3PortMapping;
				IsNull_PortMapping = isNullPortMapping;
				IsAxis0_PortMapping = isAxis0PortMapping;
				IsAxis1_PortMapping = isAxis1PortMapping;
				IsAxis2_PortMapping = isAxis2PortMapping;
				IsAxis3_PortMapping = isAxis3PortMapping;
				IsAxis4_PortMapping = isAxis4PortMapping;
				IsAxis5_PortMapping = isAxis5PortMapping;

				// Publishing PulseCount_PortMapping is what makes IsAvailable true, and it happens
				// last in the block.
				PulseCount_PortMapping = pulseCountPortMapping;
				Ratio_PortMapping = ratioPortMapping;
				AxisNo_PortMapping = axisNoPortMapping;
			}
			catch (Exception ex)
			{
				// The configuration path becomes the outer exception's message, with the original
				// error kept as the inner exception. Private fields and addresses assigned before
				// the failure keep their new values.
				ExceptionLogger.Log(new Exception(path, ex));
			}

		}

    }
}
