/*
 * Models one panel controller on a PhoenixBus as a fixed set of named I/O objects. It has bit
 * inputs for handwheel axis and ratio selection, general bit inputs In16 to In63, bit outputs, and
 * three analog inputs for the handwheel pulse count, ratio and axis number. The constructor
 * creates every port object once, bound to this controller. The public properties then expose each
 * port twice: as the port object, whose name ends in _Obj, and as a plain bool or int view of its
 * current value. Other code reaches ports by name through reflection. GetPortOffset and GetBitPort
 * take the plain name and add _Obj themselves, while SetPortEmulate expects the _Obj name. Only
 * the Out bool views can be written, and each write goes straight to its OutBitPort.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
namespace Bravevia.MotionControl
{
	///<summary>
	///DORRERIO TYPEA 面板
	///</summary>
	[ControllerSubClass("WH106A","Panel.dll", "Bravevia.MotionControl.DORRERIO", ControllerType.Panel, "专用面板", "Panel", true)]
	[ControllerSubClass("WH106C","Panel.dll", "Bravevia.MotionControl.DORRERIO", ControllerType.Panel, "专用面板", "Panel", true)]
	public class DORRERIO : Controller
	{
		private const string INMAP_CIPHER = "..4###........";
		private const string OUTMAP_CIPHER = ".....";

		/// <summary>
		/// Runs after the base Controller constructor, so m_pInPortAttributes must already point at
		/// the base's attribute block before any input port is built here. No two input ports share
		/// an index, and no two output ports share an index. The unsafe modifier is needed only for
		/// the pointer arithmetic on m_pInPortAttributes.
		/// </summary>
		public unsafe DORRERIO(PhoenixBus bus, string name, int CtrlNum): base(bus, name, CtrlNum, false)
		{
			//构造IO点
			Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", -1, -1, 24, m_pInPortAttributes + 24);
			// Every input call passes the same number twice: as the port index and as the element
			// offset into m_pInPortAttributes. Changing only one of the two pairs the port with
			// the attribute slot of a different index. The axis bits take indices 24 to 31, even
			// though they are declared before the ratio bits.
			Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", -1, -1, 25, m_pInPortAttributes + 25);
			Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", -1, -1, 26, m_pInPortAttributes + 26);
			Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", -1, -1, 27, m_pInPortAttributes + 27);
			Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", -1, -1, 28, m_pInPortAttributes + 28);
			Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", -1, -1, 29, m_pInPortAttributes + 29);
			Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", -1, -1, 30, m_pInPortAttributes + 30);
			Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", -1, -1, 31, m_pInPortAttributes + 31);
			// The handwheel ratio bits take indices 16 to 23, so the whole handwheel group covers
			// 16 to 31, directly below the general inputs.
			Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", -1, -1, 16, m_pInPortAttributes + 16);
			Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", -1, -1, 17, m_pInPortAttributes + 17);
			Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", -1, -1, 18, m_pInPortAttributes + 18);
			Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", -1, -1, 19, m_pInPortAttributes + 19);
			Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", -1, -1, 20, m_pInPortAttributes + 20);
			Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", -1, -1, 21, m_pInPortAttributes + 21);
			Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", -1, -1, 22, m_pInPortAttributes + 22);
			Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", -1, -1, 23, m_pInPortAttributes + 23);
			// The general inputs run consecutively from index 32 to 79, so each index is the
			// number in the name plus 16. For example, In40_Obj gets 40 + 16 = 56.
			In16_Obj = new InBitPort(this, "In16_Obj", -1, -1, 32, m_pInPortAttributes + 32);
			In17_Obj = new InBitPort(this, "In17_Obj", -1, -1, 33, m_pInPortAttributes + 33);
			In18_Obj = new InBitPort(this, "In18_Obj", -1, -1, 34, m_pInPortAttributes + 34);
			In19_Obj = new InBitPort(this, "In19_Obj", -1, -1, 35, m_pInPortAttributes + 35);
			In20_Obj = new InBitPort(this, "In20_Obj", -1, -1, 36, m_pInPortAttributes + 36);
			In21_Obj = new InBitPort(this, "In21_Obj", -1, -1, 37, m_pInPortAttributes + 37);
			In22_Obj = new InBitPort(this, "In22_Obj", -1, -1, 38, m_pInPortAttributes + 38);
			In23_Obj = new InBitPort(this, "In23_Obj", -1, -1, 39, m_pInPortAttributes + 39);
			In24_Obj = new InBitPort(this, "In24_Obj", -1, -1, 40, m_pInPortAttributes + 40);
			In25_Obj = new InBitPort(this, "In25_Obj", -1, -1, 41, m_pInPortAttributes + 41);
			In26_Obj = new InBitPort(this, "In26_Obj", -1, -1, 42, m_pInPortAttributes + 42);
			In27_Obj = new InBitPort(this, "In27_Obj", -1, -1, 43, m_pInPortAttributes + 43);
			In28_Obj = new InBitPort(this, "In28_Obj", -1, -1, 44, m_pInPortAttributes + 44);
			In29_Obj = new InBitPort(this, "In29_Obj", -1, -1, 45, m_pInPortAttributes + 45);
			In30_Obj = new InBitPort(this, "In30_Obj", -1, -1, 46, m_pInPortAttributes + 46);
			In31_Obj = new InBitPort(this, "In31_Obj", -1, -1, 47, m_pInPortAttributes + 47);
			In32_Obj = new InBitPort(this, "In32_Obj", -1, -1, 48, m_pInPortAttributes + 48);
			In33_Obj = new InBitPort(this, "In33_Obj", -1, -1, 49, m_pInPortAttributes + 49);
			In34_Obj = new InBitPort(this, "In34_Obj", -1, -1, 50, m_pInPortAttributes + 50);
			In35_Obj = new InBitPort(this, "In35_Obj", -1, -1, 51, m_pInPortAttributes + 51);
			In36_Obj = new InBitPort(this, "In36_Obj", -1, -1, 52, m_pInPortAttributes + 52);
			In37_Obj = new InBitPort(this, "In37_Obj", -1, -1, 53, m_pInPortAttributes + 53);
			In38_Obj = new InBitPort(this, "In38_Obj", -1, -1, 54, m_pInPortAttributes + 54);
			In39_Obj = new InBitPort(this, "In39_Obj", -1, -1, 55, m_pInPortAttributes + 55);
			In40_Obj = new InBitPort(this, "In40_Obj", -1, -1, 56, m_pInPortAttributes + 56);
			In41_Obj = new InBitPort(this, "In41_Obj", -1, -1, 57, m_pInPortAttributes + 57);
			In42_Obj = new InBitPort(this, "In42_Obj", -1, -1, 58, m_pInPortAttributes + 58);
			In43_Obj = new InBitPort(this, "In43_Obj", -1, -1, 59, m_pInPortAttributes + 59);
			In44_Obj = new InBitPort(this, "In44_Obj", -1, -1, 60, m_pInPortAttributes + 60);
			In45_Obj = new InBitPort(this, "In45_Obj", -1, -1, 61, m_pInPortAttributes + 61);
			In46_Obj = new InBitPort(this, "In46_Obj", -1, -1, 62, m_pInPortAttributes + 62);
			In47_Obj = new InBitPort(this, "In47_Obj", -1, -1, 63, m_pInPortAttributes + 63);
			In48_Obj = new InBitPort(this, "In48_Obj", -1, -1, 64, m_pInPortAttributes + 64);
			In49_Obj = new InBitPort(this, "In49_Obj", -1, -1, 65, m_pInPortAttributes + 65);
			In50_Obj = new InBitPort(this, "In50_Obj", -1, -1, 66, m_pInPortAttributes + 66);
			In51_Obj = new InBitPort(this, "In51_Obj", -1, -1, 67, m_pInPortAttributes + 67);
			In52_Obj = new InBitPort(this, "In52_Obj", -1, -1, 68, m_pInPortAttributes + 68);
			In53_Obj = new InBitPort(this, "In53_Obj", -1, -1, 69, m_pInPortAttributes + 69);
			In54_Obj = new InBitPort(this, "In54_Obj", -1, -1, 70, m_pInPortAttributes + 70);
			In55_Obj = new InBitPort(this, "In55_Obj", -1, -1, 71, m_pInPortAttributes + 71);
			In56_Obj = new InBitPort(this, "In56_Obj", -1, -1, 72, m_pInPortAttributes + 72);
			In57_Obj = new InBitPort(this, "In57_Obj", -1, -1, 73, m_pInPortAttributes + 73);
			In58_Obj = new InBitPort(this, "In58_Obj", -1, -1, 74, m_pInPortAttributes + 74);
			In59_Obj = new InBitPort(this, "In59_Obj", -1, -1, 75, m_pInPortAttributes + 75);
			In60_Obj = new InBitPort(this, "In60_Obj", -1, -1, 76, m_pInPortAttributes + 76);
			In61_Obj = new InBitPort(this, "In61_Obj", -1, -1, 77, m_pInPortAttributes + 77);
			In62_Obj = new InBitPort(this, "In62_Obj", -1, -1, 78, m_pInPortAttributes + 78);
			In63_Obj = new InBitPort(this, "In63_Obj", -1, -1, 79, m_pInPortAttributes + 79);
			// Output ports get null instead of an attribute pointer. They follow the same
			// name-plus-16 rule, from Out0 at 16 up to Out15 at 31.
			Out0_Obj = new OutBitPort(this, "Out0_Obj", -1, -1, 16, null);
			Out1_Obj = new OutBitPort(this, "Out1_Obj", -1, -1, 17, null);
			Out2_Obj = new OutBitPort(this, "Out2_Obj", -1, -1, 18, null);
			Out3_Obj = new OutBitPort(this, "Out3_Obj", -1, -1, 19, null);
			Out4_Obj = new OutBitPort(this, "Out4_Obj", -1, -1, 20, null);
			Out5_Obj = new OutBitPort(this, "Out5_Obj", -1, -1, 21, null);
			Out6_Obj = new OutBitPort(this, "Out6_Obj", -1, -1, 22, null);
			Out7_Obj = new OutBitPort(this, "Out7_Obj", -1, -1, 23, null);
			Out8_Obj = new OutBitPort(this, "Out8_Obj", -1, -1, 24, null);
			Out9_Obj = new OutBitPort(this, "Out9_Obj", -1, -1, 25, null);
			Out10_Obj = new OutBitPort(this, "Out10_Obj", -1, -1, 26, null);
			Out11_Obj = new OutBitPort(this, "Out11_Obj", -1, -1, 27, null);
			Out12_Obj = new OutBitPort(this, "Out12_Obj", -1, -1, 28, null);
			Out13_Obj = new OutBitPort(this, "Out13_Obj", -1, -1, 29, null);
			Out14_Obj = new OutBitPort(this, "Out14_Obj", -1, -1, 30, null);
			Out15_Obj = new OutBitPort(this, "Out15_Obj", -1, -1, 31, null);
			// Out17 to Out19 take indices 33 to 35, which still keeps the name-plus-16 rule.
			Out17_Obj = new OutBitPort(this, "Out17_Obj", -1, -1, 33, null);
			Out18_Obj = new OutBitPort(this, "Out18_Obj", -1, -1, 34, null);
			Out19_Obj = new OutBitPort(this, "Out19_Obj", -1, -1, 35, null);
			// Analog inputs use a separate argument list from the bit ports. Here the last two
			// values are 0.0 and 4294967295.0, which is 2^32 − 1.
			Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 0, 2, 4, false, 0,0, 0.0, 4294967295.0);
			// The ratio and axis-number analog ports both end at 10.0. Their readings are exposed
			// as ints through Handwheel_Ratio and Handwheel_AxisNo.
			Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 1, 6, 1, false, 0,0, 0.0, 10.0);
			Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 2, 7, 1, false, 0,0, 0.0, 10.0);
		}
		//根据变量名获取偏移
		public override int GetPortOffset(string portName)
		{
			//判断当前类中是否包含此名称
			if(this.GetType().GetProperty(portName) == null)
			{
				// A name that is not a public property of this class returns -1 before any prefix
				// test. Such a name never reaches the PortOffset lookup.
				return -1;
			}
			// Only the In/Out ports of this panel can have an offset. All other names return -1,
			// even when a property with that name exists.
			if(portName.StartsWith("In") || portName.StartsWith("Out"))
			{
				// The caller is expected to pass the plain bool name. For "In16" the property
				// check passes and the key becomes "In16_Obj". A name that already ends in _Obj,
				// such as "In16_Obj", is looked up with a doubled suffix.
				string name = portName + "_Obj";
				// PortOffset is owned by the base Controller. ContainsKey is checked first because
				// the dictionary indexer below throws KeyNotFoundException for a missing key; a
				// missing key falls through to -1 instead.
				if(PortOffset.ContainsKey(name))
				{
					return PortOffset[name];
				}
			}
			// -1 covers every failed case: no such property, a prefix other than In or Out, or no
			// PortOffset entry for the _Obj name.
			return -1;
		}
		//端口名称前缀对应的字节偏移量
		private static Dictionary<string, int> portPrefixBases;
		/// <summary>
		/// The dictionary is built on first read and then shared by all instances through the
		/// static field. X maps to 32, the index the constructor gives In16_Obj, and Y maps to 16,
		/// the index given to Out0_Obj.
		/// </summary>
		private static Dictionary<string, int> PortPrefixBases
		{
			get
			{
				// The field is null only until the first read; every later read returns the same
				// dictionary.
				if (portPrefixBases == null)
				{
					portPrefixBases = new Dictionary<string, int>();
					portPrefixBases.Add("X", 32);
					portPrefixBases.Add("Y", 16);
				}
				return portPrefixBases;
			}
		}

		/// <summary>
		/// Takes the port object's property name, such as "Out3_Obj", because the name goes to
		/// GetProperty unchanged; GetBitPort instead appends _Obj itself. EMULATE_NULL sets Emulate
		/// to null, EMULATE_ON sets it to true, and any other state sets it to false.
		/// </summary>
		public override void SetPortEmulate(string port, Controller.EMULATE_STATE emulate)
		{
			try
			{
				// An unknown name makes GetProperty return null, so the GetValue call throws. A
				// plain bool name such as "Out3" returns a bool, which fails the BitPort cast.
				// Both failures end in the catch below.
				BitPort p = (BitPort)this.GetType().GetProperty(port).GetValue(this,null);
				// The null case is tested first because the comparison in the else branch can only
				// produce true or false, never clear the emulation.
				if (Controller.EMULATE_STATE.EMULATE_NULL == emulate)
					p.Emulate = null;
				else
					p.Emulate = (emulate == Controller.EMULATE_STATE.EMULATE_ON);
			}
			catch(Exception ex)
			{
				// The rethrown exception carries the port name and the original message text, but
				// not the original exception object or its stack trace.
				throw new Exception("设置" + port + "失败，" + ex.Message);
			}
		}

		/// <summary>
		/// Takes the plain name, so "In20" reads the In20_Obj property. The return value is the
		/// port object itself, not a copy of its state.
		/// </summary>
		public override BitPort GetBitPort(string port)
		{
			try
			{
				// A name whose _Obj property does not exist makes GetProperty return null, so
				// GetValue throws. That exception is rethrown below with the same message format
				// as SetPortEmulate.
				return (BitPort)this.GetType().GetProperty(port + "_Obj").GetValue(this, null);
			}
			catch (Exception ex)
			{
				throw new Exception("设置" + port + "失败，" + ex.Message);
			}
		}

		/// <summary>
		/// The handwheel axis and ratio port objects pass true as the second BitPortAttr argument.
		/// The general In and Out port objects below pass false there.
		/// </summary>
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis0_Obj { get; private set; }
		/// <summary>
		/// Read-only view of the port value. The private setter is empty, so any assignment made
		/// inside the class is discarded.
		/// </summary>
		public bool Handwheel_Axis0
		{
			get { return Handwheel_Axis0_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis1_Obj { get; private set; }
		public bool Handwheel_Axis1
		{
			get { return Handwheel_Axis1_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis2_Obj { get; private set; }
		public bool Handwheel_Axis2
		{
			get { return Handwheel_Axis2_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis3_Obj { get; private set; }
		public bool Handwheel_Axis3
		{
			get { return Handwheel_Axis3_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis4_Obj { get; private set; }
		public bool Handwheel_Axis4
		{
			get { return Handwheel_Axis4_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis5_Obj { get; private set; }
		public bool Handwheel_Axis5
		{
			get { return Handwheel_Axis5_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis6_Obj { get; private set; }
		public bool Handwheel_Axis6
		{
			get { return Handwheel_Axis6_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis7_Obj { get; private set; }
		public bool Handwheel_Axis7
		{
			get { return Handwheel_Axis7_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio0_Obj { get; private set; }
		public bool Handwheel_Ratio0
		{
			get { return Handwheel_Ratio0_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio1_Obj { get; private set; }
		public bool Handwheel_Ratio1
		{
			get { return Handwheel_Ratio1_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio2_Obj { get; private set; }
		public bool Handwheel_Ratio2
		{
			get { return Handwheel_Ratio2_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio3_Obj { get; private set; }
		public bool Handwheel_Ratio3
		{
			get { return Handwheel_Ratio3_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio4_Obj { get; private set; }
		public bool Handwheel_Ratio4
		{
			get { return Handwheel_Ratio4_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio5_Obj { get; private set; }
		public bool Handwheel_Ratio5
		{
			get { return Handwheel_Ratio5_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio6_Obj { get; private set; }
		public bool Handwheel_Ratio6
		{
			get { return Handwheel_Ratio6_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio7_Obj { get; private set; }
		public bool Handwheel_Ratio7
		{
			get { return Handwheel_Ratio7_Obj.Value; }
			private set { }
		}
		/// <summary>
		/// In16 to In63 repeat one pattern: the _Obj property holds the port object, the bool reads
		/// its Value, and the empty private setter drops writes.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In16_Obj { get; private set; }
		public bool In16
		{
			get { return In16_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In17_Obj { get; private set; }
		public bool In17
		{
			get { return In17_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In18_Obj { get; private set; }
		public bool In18
		{
			get { return In18_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In19_Obj { get; private set; }
		public bool In19
		{
			get { return In19_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In20_Obj { get; private set; }
		public bool In20
		{
			get { return In20_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In21_Obj { get; private set; }
		public bool In21
		{
			get { return In21_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In22_Obj { get; private set; }
		public bool In22
		{
			get { return In22_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In23_Obj { get; private set; }
		public bool In23
		{
			get { return In23_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In24_Obj { get; private set; }
		public bool In24
		{
			get { return In24_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In25_Obj { get; private set; }
		public bool In25
		{
			get { return In25_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In26_Obj { get; private set; }
		public bool In26
		{
			get { return In26_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In27_Obj { get; private set; }
		public bool In27
		{
			get { return In27_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In28_Obj { get; private set; }
		public bool In28
		{
			get { return In28_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In29_Obj { get; private set; }
		public bool In29
		{
			get { return In29_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In30_Obj { get; private set; }
		public bool In30
		{
			get { return In30_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In31_Obj { get; private set; }
		public bool In31
		{
			get { return In31_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In32_Obj { get; private set; }
		public bool In32
		{
			get { return In32_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In33_Obj { get; private set; }
		public bool In33
		{
			get { return In33_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In34_Obj { get; private set; }
		public bool In34
		{
			get { return In34_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In35_Obj { get; private set; }
		public bool In35
		{
			get { return In35_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In36_Obj { get; private set; }
		public bool In36
		{
			get { return In36_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In37_Obj { get; private set; }
		public bool In37
		{
			get { return In37_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In38_Obj { get; private set; }
		public bool In38
		{
			get { return In38_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In39_Obj { get; private set; }
		public bool In39
		{
			get { return In39_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In40_Obj { get; private set; }
		public bool In40
		{
			get { return In40_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In41_Obj { get; private set; }
		public bool In41
		{
			get { return In41_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In42_Obj { get; private set; }
		public bool In42
		{
			get { return In42_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In43_Obj { get; private set; }
		public bool In43
		{
			get { return In43_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In44_Obj { get; private set; }
		public bool In44
		{
			get { return In44_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In45_Obj { get; private set; }
		public bool In45
		{
			get { return In45_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In46_Obj { get; private set; }
		public bool In46
		{
			get { return In46_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In47_Obj { get; private set; }
		public bool In47
		{
			get { return In47_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In48_Obj { get; private set; }
		public bool In48
		{
			get { return In48_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In49_Obj { get; private set; }
		public bool In49
		{
			get { return In49_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In50_Obj { get; private set; }
		public bool In50
		{
			get { return In50_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In51_Obj { get; private set; }
		public bool In51
		{
			get { return In51_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In52_Obj { get; private set; }
		public bool In52
		{
			get { return In52_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In53_Obj { get; private set; }
		public bool In53
		{
			get { return In53_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In54_Obj { get; private set; }
		public bool In54
		{
			get { return In54_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In55_Obj { get; private set; }
		public bool In55
		{
			get { return In55_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In56_Obj { get; private set; }
		public bool In56
		{
			get { return In56_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In57_Obj { get; private set; }
		public bool In57
		{
			get { return In57_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In58_Obj { get; private set; }
		public bool In58
		{
			get { return In58_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In59_Obj { get; private set; }
		public bool In59
		{
			get { return In59_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In60_Obj { get; private set; }
		public bool In60
		{
			get { return In60_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In61_Obj { get; private set; }
		public bool In61
		{
			get { return In61_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In62_Obj { get; private set; }
		public bool In62
		{
			get { return In62_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort In63_Obj { get; private set; }
		public bool In63
		{
			get { return In63_Obj.Value; }
			private set { }
		}
		/// <summary>
		/// Output port objects have public setters, so outside code can replace an Out*_Obj. After
		/// that, the bool view reads and writes the replacement object.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Out0_Obj { get; set; }
		public bool Out0
		{
			get { return Out0_Obj.Value; }
			// Writing the bool stores directly into Out0_Obj.Value; no check, buffering or event
			// happens in this class.
			set { Out0_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Out1_Obj { get; set; }
		public bool Out1
		{
			get { return Out1_Obj.Value; }
			set { Out1_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Out2_Obj { get; set; }
		public bool Out2
		{
			get { return Out2_Obj.Value; }
			set { Out2_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Out3_Obj { get; set; }
		public bool Out3
		{
			get { return Out3_Obj.Value; }
			set { Out3_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Out4_Obj { get; set; }
		public bool Out4
		{
			get { return Out4_Obj.Value; }
			set { Out4_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Out5_Obj { get; set; }
		public bool Out5
		{
			get { return Out5_Obj.Value; }
			set { Out5_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Out6_Obj { get; set; }
		public bool Out6
		{
			get { return Out6_Obj.Value; }
			set { Out6_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Out7_Obj { get; set; }
		public bool Out7
		{
			get { return Out7_Obj.Value; }
			set { Out7_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Out8_Obj { get; set; }
		public bool Out8
		{
			get { return Out8_Obj.Value; }
			set { Out8_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Out9_Obj { get; set; }
		public bool Out9
		{
			get { return Out9_Obj.Value; }
			set { Out9_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Out10_Obj { get; set; }
		public bool Out10
		{
			get { return Out10_Obj.Value; }
			set { Out10_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Out11_Obj { get; set; }
		public bool Out11
		{
			get { return Out11_Obj.Value; }
			set { Out11_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Out12_Obj { get; set; }
		public bool Out12
		{
			get { return Out12_Obj.Value; }
			set { Out12_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Out13_Obj { get; set; }
		public bool Out13
		{
			get { return Out13_Obj.Value; }
			set { Out13_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Out14_Obj { get; set; }
		public bool Out14
		{
			get { return Out14_Obj.Value; }
			set { Out14_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Out15_Obj { get; set; }
		public bool Out15
		{
			get { return Out15_Obj.Value; }
			set { Out15_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Out17_Obj { get; set; }
		public bool Out17
		{
			get { return Out17_Obj.Value; }
			set { Out17_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Out18_Obj { get; set; }
		public bool Out18
		{
			get { return Out18_Obj.Value; }
			set { Out18_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Out19_Obj { get; set; }
		public bool Out19
		{
			get { return Out19_Obj.Value; }
			set { Out19_Obj.Value = value; }
		}

		/// <summary>
		/// The analog ports carry no BitPortAttr and have only int getter views, so this class
		/// offers no way to write them.
		/// </summary>
		public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
		public int Handwheel_PulseCount
		{
			// Int64Value is cast to int with no range check. In an unchecked context, a pulse
			// count above 2147483647 wraps to a negative value; for example, 4294967295 reads as
			// -1.
			get { return (int)Handwheel_PulseCount_Obj.Int64Value; }
		}
		public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
		public int Handwheel_Ratio
		{
			// The ratio is narrowed by the same int cast. This stays exact only while Int64Value
			// is within the int range.
			get { return (int)Handwheel_Ratio_Obj.Int64Value; }
		}
		public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
		public int Handwheel_AxisNo
		{
			// Handwheel_None below reads this value, so it is evaluated again on every read of
			// Handwheel_None.
			get { return (int)Handwheel_AxisNo_Obj.Int64Value; }
		}
		public bool Handwheel_None
		{
			// True only when the axis number reads exactly 0. Any other value, whether positive or
			// negative, makes it false.
			get { return Handwheel_AxisNo == 0; }
		}
	}
}
