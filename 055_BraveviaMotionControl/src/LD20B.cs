/*
 * Maps the signals of a sixteen-axis motion controller card to named port objects and typed
 * properties that the rest of the program reads and writes. The constructor builds every bit and
 * analog port in one pass. Each input bit port gets a pointer into the inherited unmanaged
 * attribute block at its own slot. After the ports, the constructor creates six function objects
 * and registers them with Add. Callers reach a port either through its property or by name through
 * reflection in GetBitPort, SetPortEmulate and GetPortOffset, so property names double as lookup
 * keys. Input bool properties only read their port, output bool properties read and write it, and
 * the analog properties turn raw port values into int, double or ushort.
 */
using System;
using System.Collections.Generic;
using Device;

namespace Bravevia.MotionControl
{
	/// <summary>
	/// The third string is this class's full namespace-qualified name, so it has to be edited
	/// together with any change to the namespace or the class name. The assembly name beside it
	/// must name the assembly that actually contains the class.
	/// </summary>
	[ControllerSubClass("LD20B", "Lambda.dll", "Bravevia.MotionControl.LD20B", ControllerType.Controller, "朗达控制器", "Lambda  Controller", true)]
	public class LD20B : Bravevia.MotionControl.Controller
	{
		private const string INMAP_CIPHER = "..2#114###.............";
		private const string OUTMAP_CIPHER = "..2#112#...........";
		/// <summary>
		/// Sixteen matches the Axis0 through Axis15 groups built in the constructor: alarm, zero
		/// and hold-state inputs, and enable, on, alarm-reset and hold-enable outputs, sixteen
		/// ports per group.
		/// </summary>
		private const int NUMOF_AXIS = 16;

		/// <summary>
		/// These function objects have no initializer, so they hold null while the base constructor
		/// and ConfigureBusServo run. They are assigned only near the end of the constructor, once
		/// every port exists.
		/// </summary>
		public DrillTap DrillTap;
		public HoldTime HoldTime;
		public LambdaPLC LambdaPlc;
		public Latch Latch;
		public PortConfig PortConfig;
		public SendTotalPulse SendTotalPulse;

		/// <summary>
		/// The constructor is unsafe because each input bit port receives m_pInPortAttributes plus
		/// an offset, which is pointer arithmetic on the inherited attribute block. The base
		/// constructor runs first with the extra flag true. Then the ports are created, then the
		/// function objects. The bool properties dereference their port objects, so none of them
		/// may be read before the matching assignment below has run.
		/// </summary>
		public unsafe LD20B(PhoenixBus bus, System.String name, int CtrlNum):base(bus, name, CtrlNum, true)
		{
			// This runs before any port property has been assigned. Any port property read at this
			// point would dereference null.
			ConfigureBusServo(20, false);
			// For every input bit port, the fourth argument and the pointer offset are the same
			// number, so each port gets the attribute slot with its own index; keep the two equal
			// when adding or moving a port. The Handwheel_Axis ports take first arguments 8 to 15
			// and slots 24 to 31. The Handwheel_Ratio ports declared after them take 0 to 7 and 16
			// to 23, so declaration order does not follow slot order.
			this.Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 8, -1, 24, this.m_pInPortAttributes + 24);
			this.Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 9, -1, 25, this.m_pInPortAttributes + 25);
			this.Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 10, -1, 26, this.m_pInPortAttributes + 26);
			this.Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 11, -1, 27, this.m_pInPortAttributes + 27);
			this.Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 12, -1, 28, this.m_pInPortAttributes + 28);
			this.Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 13, -1, 29, this.m_pInPortAttributes + 29);
			this.Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", 14, -1, 30, this.m_pInPortAttributes + 30);
			this.Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", 15, -1, 31, this.m_pInPortAttributes + 31);
			this.Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 0, -1, 16, this.m_pInPortAttributes + 16);
			this.Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 1, -1, 17, this.m_pInPortAttributes + 17);
			this.Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 2, -1, 18, this.m_pInPortAttributes + 18);
			this.Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", 3, -1, 19, this.m_pInPortAttributes + 19);
			this.Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", 4, -1, 20, this.m_pInPortAttributes + 20);
			this.Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", 5, -1, 21, this.m_pInPortAttributes + 21);
			this.Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", 6, -1, 22, this.m_pInPortAttributes + 22);
			this.Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", 7, -1, 23, this.m_pInPortAttributes + 23);
			// Alarm inputs come in two separate blocks. Axes 0 to 7 take first arguments 16 to 23
			// and slots 32 to 39, while axes 8 to 15 jump to 112 to 119 and 80 to 87. For example,
			// Axis8 is 112 with slot 80, not the next values in sequence, 24 and 40. Renumbering
			// must keep each axis inside its own block.
			this.Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 16, -1, 32, this.m_pInPortAttributes + 32);
			this.Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 17, -1, 33, this.m_pInPortAttributes + 33);
			this.Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 18, -1, 34, this.m_pInPortAttributes + 34);
			this.Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 19, -1, 35, this.m_pInPortAttributes + 35);
			this.Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 20, -1, 36, this.m_pInPortAttributes + 36);
			this.Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 21, -1, 37, this.m_pInPortAttributes + 37);
			this.Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", 22, -1, 38, this.m_pInPortAttributes + 38);
			this.Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", 23, -1, 39, this.m_pInPortAttributes + 39);
			this.Axis8_Alarm_Obj = new InBitPort(this, "Axis8_Alarm_Obj", 112, -1, 80, this.m_pInPortAttributes + 80);
			this.Axis9_Alarm_Obj = new InBitPort(this, "Axis9_Alarm_Obj", 113, -1, 81, this.m_pInPortAttributes + 81);
			this.Axis10_Alarm_Obj = new InBitPort(this, "Axis10_Alarm_Obj", 114, -1, 82, this.m_pInPortAttributes + 82);
			this.Axis11_Alarm_Obj = new InBitPort(this, "Axis11_Alarm_Obj", 115, -1, 83, this.m_pInPortAttributes + 83);
			this.Axis12_Alarm_Obj = new InBitPort(this, "Axis12_Alarm_Obj", 116, -1, 84, this.m_pInPortAttributes + 84);
			this.Axis13_Alarm_Obj = new InBitPort(this, "Axis13_Alarm_Obj", 117, -1, 85, this.m_pInPortAttributes + 85);
			this.Axis14_Alarm_Obj = new InBitPort(this, "Axis14_Alarm_Obj", 118, -1, 86, this.m_pInPortAttributes + 86);
			this.Axis15_Alarm_Obj = new InBitPort(this, "Axis15_Alarm_Obj", 119, -1, 87, this.m_pInPortAttributes + 87);
			// Zero inputs follow the same two-block split as the alarms. Axes 0 to 7 use first
			// arguments 24 to 31 and slots 40 to 47, and axes 8 to 15 use 120 to 127 and slots 88
			// to 95. Axis7 ends at 31/47 and Axis8 restarts at 120/88.
			this.Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 24, -1, 40, this.m_pInPortAttributes + 40);
			this.Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 25, -1, 41, this.m_pInPortAttributes + 41);
			this.Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 26, -1, 42, this.m_pInPortAttributes + 42);
			this.Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 27, -1, 43, this.m_pInPortAttributes + 43);
			this.Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 28, -1, 44, this.m_pInPortAttributes + 44);
			this.Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 29, -1, 45, this.m_pInPortAttributes + 45);
			this.Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", 30, -1, 46, this.m_pInPortAttributes + 46);
			this.Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 31, -1, 47, this.m_pInPortAttributes + 47);
			this.Axis8_Zero_Obj = new InBitPort(this, "Axis8_Zero_Obj", 120, -1, 88, this.m_pInPortAttributes + 88);
			this.Axis9_Zero_Obj = new InBitPort(this, "Axis9_Zero_Obj", 121, -1, 89, this.m_pInPortAttributes + 89);
			this.Axis10_Zero_Obj = new InBitPort(this, "Axis10_Zero_Obj", 122, -1, 90, this.m_pInPortAttributes + 90);
			this.Axis11_Zero_Obj = new InBitPort(this, "Axis11_Zero_Obj", 123, -1, 91, this.m_pInPortAttributes + 91);
			this.Axis12_Zero_Obj = new InBitPort(this, "Axis12_Zero_Obj", 124, -1, 92, this.m_pInPortAttributes + 92);
			this.Axis13_Zero_Obj = new InBitPort(this, "Axis13_Zero_Obj", 125, -1, 93, this.m_pInPortAttributes + 93);
			this.Axis14_Zero_Obj = new InBitPort(this, "Axis14_Zero_Obj", 126, -1, 94, this.m_pInPortAttributes + 94);
			this.Axis15_Zero_Obj = new InBitPort(this, "Axis15_Zero_Obj", 127, -1, 95, this.m_pInPortAttributes + 95);
			// The X inputs are the only input group with both of the first two numbers set. All
			// three numbers rise by one per port from 32, 52 and 48. X05 is therefore 37, 57 and
			// slot 53, and X27 ends at 59, 79 and slot 75. The starting slot 48 is the value
			// stored for "X" in PortPrefixBases.
			this.X00_Obj = new InBitPort(this, "X00_Obj", 32, 52, 48, this.m_pInPortAttributes + 48);
			this.X01_Obj = new InBitPort(this, "X01_Obj", 33, 53, 49, this.m_pInPortAttributes + 49);
			this.X02_Obj = new InBitPort(this, "X02_Obj", 34, 54, 50, this.m_pInPortAttributes + 50);
			this.X03_Obj = new InBitPort(this, "X03_Obj", 35, 55, 51, this.m_pInPortAttributes + 51);
			this.X04_Obj = new InBitPort(this, "X04_Obj", 36, 56, 52, this.m_pInPortAttributes + 52);
			this.X05_Obj = new InBitPort(this, "X05_Obj", 37, 57, 53, this.m_pInPortAttributes + 53);
			this.X06_Obj = new InBitPort(this, "X06_Obj", 38, 58, 54, this.m_pInPortAttributes + 54);
			this.X07_Obj = new InBitPort(this, "X07_Obj", 39, 59, 55, this.m_pInPortAttributes + 55);
			this.X08_Obj = new InBitPort(this, "X08_Obj", 40, 60, 56, this.m_pInPortAttributes + 56);
			this.X09_Obj = new InBitPort(this, "X09_Obj", 41, 61, 57, this.m_pInPortAttributes + 57);
			this.X10_Obj = new InBitPort(this, "X10_Obj", 42, 62, 58, this.m_pInPortAttributes + 58);
			this.X11_Obj = new InBitPort(this, "X11_Obj", 43, 63, 59, this.m_pInPortAttributes + 59);
			this.X12_Obj = new InBitPort(this, "X12_Obj", 44, 64, 60, this.m_pInPortAttributes + 60);
			this.X13_Obj = new InBitPort(this, "X13_Obj", 45, 65, 61, this.m_pInPortAttributes + 61);
			this.X14_Obj = new InBitPort(this, "X14_Obj", 46, 66, 62, this.m_pInPortAttributes + 62);
			this.X15_Obj = new InBitPort(this, "X15_Obj", 47, 67, 63, this.m_pInPortAttributes + 63);
			this.X16_Obj = new InBitPort(this, "X16_Obj", 48, 68, 64, this.m_pInPortAttributes + 64);
			this.X17_Obj = new InBitPort(this, "X17_Obj", 49, 69, 65, this.m_pInPortAttributes + 65);
			this.X18_Obj = new InBitPort(this, "X18_Obj", 50, 70, 66, this.m_pInPortAttributes + 66);
			this.X19_Obj = new InBitPort(this, "X19_Obj", 51, 71, 67, this.m_pInPortAttributes + 67);
			this.X20_Obj = new InBitPort(this, "X20_Obj", 52, 72, 68, this.m_pInPortAttributes + 68);
			this.X21_Obj = new InBitPort(this, "X21_Obj", 53, 73, 69, this.m_pInPortAttributes + 69);
			this.X22_Obj = new InBitPort(this, "X22_Obj", 54, 74, 70, this.m_pInPortAttributes + 70);
			this.X23_Obj = new InBitPort(this, "X23_Obj", 55, 75, 71, this.m_pInPortAttributes + 71);
			this.X24_Obj = new InBitPort(this, "X24_Obj", 56, 76, 72, this.m_pInPortAttributes + 72);
			this.X25_Obj = new InBitPort(this, "X25_Obj", 57, 77, 73, this.m_pInPortAttributes + 73);
			this.X26_Obj = new InBitPort(this, "X26_Obj", 58, 78, 74, this.m_pInPortAttributes + 74);
			this.X27_Obj = new InBitPort(this, "X27_Obj", 59, 79, 75, this.m_pInPortAttributes + 75);
			// SX inputs pass -1 as the first argument, where X inputs have a real value. Their
			// second argument runs 17 to 32, always one ahead of the slot index 0 to 15, so SX00
			// is 17 with slot 0 and SX15 is 32 with slot 15.
			this.SX00_Obj = new InBitPort(this, "SX00_Obj", -1, 17, 0, this.m_pInPortAttributes + 0);
			this.SX01_Obj = new InBitPort(this, "SX01_Obj", -1, 18, 1, this.m_pInPortAttributes + 1);
			this.SX02_Obj = new InBitPort(this, "SX02_Obj", -1, 19, 2, this.m_pInPortAttributes + 2);
			this.SX03_Obj = new InBitPort(this, "SX03_Obj", -1, 20, 3, this.m_pInPortAttributes + 3);
			this.SX04_Obj = new InBitPort(this, "SX04_Obj", -1, 21, 4, this.m_pInPortAttributes + 4);
			this.SX05_Obj = new InBitPort(this, "SX05_Obj", -1, 22, 5, this.m_pInPortAttributes + 5);
			this.SX06_Obj = new InBitPort(this, "SX06_Obj", -1, 23, 6, this.m_pInPortAttributes + 6);
			this.SX07_Obj = new InBitPort(this, "SX07_Obj", -1, 24, 7, this.m_pInPortAttributes + 7);
			this.SX08_Obj = new InBitPort(this, "SX08_Obj", -1, 25, 8, this.m_pInPortAttributes + 8);
			this.SX09_Obj = new InBitPort(this, "SX09_Obj", -1, 26, 9, this.m_pInPortAttributes + 9);
			this.SX10_Obj = new InBitPort(this, "SX10_Obj", -1, 27, 10, this.m_pInPortAttributes + 10);
			this.SX11_Obj = new InBitPort(this, "SX11_Obj", -1, 28, 11, this.m_pInPortAttributes + 11);
			this.SX12_Obj = new InBitPort(this, "SX12_Obj", -1, 29, 12, this.m_pInPortAttributes + 12);
			this.SX13_Obj = new InBitPort(this, "SX13_Obj", -1, 30, 13, this.m_pInPortAttributes + 13);
			this.SX14_Obj = new InBitPort(this, "SX14_Obj", -1, 31, 14, this.m_pInPortAttributes + 14);
			this.SX15_Obj = new InBitPort(this, "SX15_Obj", -1, 32, 15, this.m_pInPortAttributes + 15);
			// Hold-state inputs pass -1 for both leading arguments. Unlike the alarm and zero
			// groups, all sixteen axes sit in one contiguous run of slots, 104 to 119, with Axis8
			// following Axis7 directly at 112.
			this.Axis0_HoldState_Obj = new InBitPort(this, "Axis0_HoldState_Obj", -1, -1, 104, this.m_pInPortAttributes + 104);
			this.Axis1_HoldState_Obj = new InBitPort(this, "Axis1_HoldState_Obj", -1, -1, 105, this.m_pInPortAttributes + 105);
			this.Axis2_HoldState_Obj = new InBitPort(this, "Axis2_HoldState_Obj", -1, -1, 106, this.m_pInPortAttributes + 106);
			this.Axis3_HoldState_Obj = new InBitPort(this, "Axis3_HoldState_Obj", -1, -1, 107, this.m_pInPortAttributes + 107);
			this.Axis4_HoldState_Obj = new InBitPort(this, "Axis4_HoldState_Obj", -1, -1, 108, this.m_pInPortAttributes + 108);
			this.Axis5_HoldState_Obj = new InBitPort(this, "Axis5_HoldState_Obj", -1, -1, 109, this.m_pInPortAttributes + 109);
			this.Axis6_HoldState_Obj = new InBitPort(this, "Axis6_HoldState_Obj", -1, -1, 110, this.m_pInPortAttributes + 110);
			this.Axis7_HoldState_Obj = new InBitPort(this, "Axis7_HoldState_Obj", -1, -1, 111, this.m_pInPortAttributes + 111);
			this.Axis8_HoldState_Obj = new InBitPort(this, "Axis8_HoldState_Obj", -1, -1, 112, this.m_pInPortAttributes + 112);
			this.Axis9_HoldState_Obj = new InBitPort(this, "Axis9_HoldState_Obj", -1, -1, 113, this.m_pInPortAttributes + 113);
			this.Axis10_HoldState_Obj = new InBitPort(this, "Axis10_HoldState_Obj", -1, -1, 114, this.m_pInPortAttributes + 114);
			this.Axis11_HoldState_Obj = new InBitPort(this, "Axis11_HoldState_Obj", -1, -1, 115, this.m_pInPortAttributes + 115);
			this.Axis12_HoldState_Obj = new InBitPort(this, "Axis12_HoldState_Obj", -1, -1, 116, this.m_pInPortAttributes + 116);
			this.Axis13_HoldState_Obj = new InBitPort(this, "Axis13_HoldState_Obj", -1, -1, 117, this.m_pInPortAttributes + 117);
			this.Axis14_HoldState_Obj = new InBitPort(this, "Axis14_HoldState_Obj", -1, -1, 118, this.m_pInPortAttributes + 118);
			this.Axis15_HoldState_Obj = new InBitPort(this, "Axis15_HoldState_Obj", -1, -1, 119, this.m_pInPortAttributes + 119);
			// Output bit ports pass null where inputs pass an attribute pointer, so only input
			// ports are tied to the attribute block. Within the outputs no two ports share a
			// fourth argument, and the same holds within the inputs. The two sets reuse numbers
			// such as 16, so each set has its own numbering. Enable outputs split like the alarms:
			// axes 0 to 7 use 16 to 23 and axes 8 to 15 use 48 to 55.
			this.Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, -1, 16, null);
			this.Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, -1, 17, null);
			this.Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, -1, 18, null);
			this.Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, -1, 19, null);
			this.Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, -1, 20, null);
			this.Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, -1, 21, null);
			this.Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, -1, 22, null);
			this.Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, -1, 23, null);
			this.Axis8_Enable_Obj = new OutBitPort(this, "Axis8_Enable_Obj", -1, -1, 48, null);
			this.Axis9_Enable_Obj = new OutBitPort(this, "Axis9_Enable_Obj", -1, -1, 49, null);
			this.Axis10_Enable_Obj = new OutBitPort(this, "Axis10_Enable_Obj", -1, -1, 50, null);
			this.Axis11_Enable_Obj = new OutBitPort(this, "Axis11_Enable_Obj", -1, -1, 51, null);
			this.Axis12_Enable_Obj = new OutBitPort(this, "Axis12_Enable_Obj", -1, -1, 52, null);
			this.Axis13_Enable_Obj = new OutBitPort(this, "Axis13_Enable_Obj", -1, -1, 53, null);
			this.Axis14_Enable_Obj = new OutBitPort(this, "Axis14_Enable_Obj", -1, -1, 54, null);
			this.Axis15_Enable_Obj = new OutBitPort(this, "Axis15_Enable_Obj", -1, -1, 55, null);
			// On outputs use the same two-block layout as Enable. Axes 0 to 7 take 24 to 31,
			// directly after the first Enable block, and axes 8 to 15 take 56 to 63, directly
			// after the second one.
			this.Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, -1, 24, null);
			this.Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, -1, 25, null);
			this.Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, -1, 26, null);
			this.Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, -1, 27, null);
			this.Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, -1, 28, null);
			this.Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, -1, 29, null);
			this.Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, -1, 30, null);
			this.Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, -1, 31, null);
			this.Axis8_On_Obj = new OutBitPort(this, "Axis8_On_Obj", -1, -1, 56, null);
			this.Axis9_On_Obj = new OutBitPort(this, "Axis9_On_Obj", -1, -1, 57, null);
			this.Axis10_On_Obj = new OutBitPort(this, "Axis10_On_Obj", -1, -1, 58, null);
			this.Axis11_On_Obj = new OutBitPort(this, "Axis11_On_Obj", -1, -1, 59, null);
			this.Axis12_On_Obj = new OutBitPort(this, "Axis12_On_Obj", -1, -1, 60, null);
			this.Axis13_On_Obj = new OutBitPort(this, "Axis13_On_Obj", -1, -1, 61, null);
			this.Axis14_On_Obj = new OutBitPort(this, "Axis14_On_Obj", -1, -1, 62, null);
			this.Axis15_On_Obj = new OutBitPort(this, "Axis15_On_Obj", -1, -1, 63, null);
			// Y outputs run first arguments 80 to 92 and second arguments 44 to 56 without a gap.
			// Their fourth argument jumps after Y07: Y00 to Y07 use 40 to 47, and Y08 to Y12 use
			// 72 to 76. An index for Y08 onward cannot be found as the "Y" base of 40 in
			// PortPrefixBases plus the port number; for Y08 that sum is 48, but the value here is
			// 72.
			this.Y00_Obj = new OutBitPort(this, "Y00_Obj", 80, 44, 40, null);
			this.Y01_Obj = new OutBitPort(this, "Y01_Obj", 81, 45, 41, null);
			this.Y02_Obj = new OutBitPort(this, "Y02_Obj", 82, 46, 42, null);
			this.Y03_Obj = new OutBitPort(this, "Y03_Obj", 83, 47, 43, null);
			this.Y04_Obj = new OutBitPort(this, "Y04_Obj", 84, 48, 44, null);
			this.Y05_Obj = new OutBitPort(this, "Y05_Obj", 85, 49, 45, null);
			this.Y06_Obj = new OutBitPort(this, "Y06_Obj", 86, 50, 46, null);
			this.Y07_Obj = new OutBitPort(this, "Y07_Obj", 87, 51, 47, null);
			this.Y08_Obj = new OutBitPort(this, "Y08_Obj", 88, 52, 72, null);
			this.Y09_Obj = new OutBitPort(this, "Y09_Obj", 89, 53, 73, null);
			this.Y10_Obj = new OutBitPort(this, "Y10_Obj", 90, 54, 74, null);
			this.Y11_Obj = new OutBitPort(this, "Y11_Obj", 91, 55, 75, null);
			this.Y12_Obj = new OutBitPort(this, "Y12_Obj", 92, 56, 76, null);
			// SY outputs take first arguments 64 to 79, which ends just before Y00 starts at 80.
			// Their second arguments run 16 to 31, and their fourth arguments run 0 to 15. SY00 is
			// therefore 64, 16 and 0, and SY15 is 79, 31 and 15.
			this.SY00_Obj = new OutBitPort(this, "SY00_Obj", 64, 16, 0, null);
			this.SY01_Obj = new OutBitPort(this, "SY01_Obj", 65, 17, 1, null);
			this.SY02_Obj = new OutBitPort(this, "SY02_Obj", 66, 18, 2, null);
			this.SY03_Obj = new OutBitPort(this, "SY03_Obj", 67, 19, 3, null);
			this.SY04_Obj = new OutBitPort(this, "SY04_Obj", 68, 20, 4, null);
			this.SY05_Obj = new OutBitPort(this, "SY05_Obj", 69, 21, 5, null);
			this.SY06_Obj = new OutBitPort(this, "SY06_Obj", 70, 22, 6, null);
			this.SY07_Obj = new OutBitPort(this, "SY07_Obj", 71, 23, 7, null);
			this.SY08_Obj = new OutBitPort(this, "SY08_Obj", 72, 24, 8, null);
			this.SY09_Obj = new OutBitPort(this, "SY09_Obj", 73, 25, 9, null);
			this.SY10_Obj = new OutBitPort(this, "SY10_Obj", 74, 26, 10, null);
			this.SY11_Obj = new OutBitPort(this, "SY11_Obj", 75, 27, 11, null);
			this.SY12_Obj = new OutBitPort(this, "SY12_Obj", 76, 28, 12, null);
			this.SY13_Obj = new OutBitPort(this, "SY13_Obj", 77, 29, 13, null);
			this.SY14_Obj = new OutBitPort(this, "SY14_Obj", 78, 30, 14, null);
			this.SY15_Obj = new OutBitPort(this, "SY15_Obj", 79, 31, 15, null);
			// Alarm-reset outputs repeat the two-block split. Axes 0 to 7 use 32 to 39, and axes 8
			// to 15 use 64 to 71. Together with Enable and On, the first blocks fill 16 to 39 and
			// the second blocks fill 48 to 71 without overlap.
			this.Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, -1, 32, null);
			this.Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, -1, 33, null);
			this.Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, -1, 34, null);
			this.Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, -1, 35, null);
			this.Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, -1, 36, null);
			this.Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, -1, 37, null);
			this.Axis6_AlarmReset_Obj = new OutBitPort(this, "Axis6_AlarmReset_Obj", -1, -1, 38, null);
			this.Axis7_AlarmReset_Obj = new OutBitPort(this, "Axis7_AlarmReset_Obj", -1, -1, 39, null);
			this.Axis8_AlarmReset_Obj = new OutBitPort(this, "Axis8_AlarmReset_Obj", -1, -1, 64, null);
			this.Axis9_AlarmReset_Obj = new OutBitPort(this, "Axis9_AlarmReset_Obj", -1, -1, 65, null);
			this.Axis10_AlarmReset_Obj = new OutBitPort(this, "Axis10_AlarmReset_Obj", -1, -1, 66, null);
			this.Axis11_AlarmReset_Obj = new OutBitPort(this, "Axis11_AlarmReset_Obj", -1, -1, 67, null);
			this.Axis12_AlarmReset_Obj = new OutBitPort(this, "Axis12_AlarmReset_Obj", -1, -1, 68, null);
			this.Axis13_AlarmReset_Obj = new OutBitPort(this, "Axis13_AlarmReset_Obj", -1, -1, 69, null);
			this.Axis14_AlarmReset_Obj = new OutBitPort(this, "Axis14_AlarmReset_Obj", -1, -1, 70, null);
			this.Axis15_AlarmReset_Obj = new OutBitPort(this, "Axis15_AlarmReset_Obj", -1, -1, 71, null);
			// Hold-enable outputs are the one output group with all sixteen axes in a single
			// contiguous run, 88 to 103. Axis8 follows Axis7 directly, matching the hold-state
			// inputs rather than the split Enable, On and AlarmReset layout.
			this.Axis0_HoldEnable_Obj = new OutBitPort(this, "Axis0_HoldEnable_Obj", -1, -1, 88, null);
			this.Axis1_HoldEnable_Obj = new OutBitPort(this, "Axis1_HoldEnable_Obj", -1, -1, 89, null);
			this.Axis2_HoldEnable_Obj = new OutBitPort(this, "Axis2_HoldEnable_Obj", -1, -1, 90, null);
			this.Axis3_HoldEnable_Obj = new OutBitPort(this, "Axis3_HoldEnable_Obj", -1, -1, 91, null);
			this.Axis4_HoldEnable_Obj = new OutBitPort(this, "Axis4_HoldEnable_Obj", -1, -1, 92, null);
			this.Axis5_HoldEnable_Obj = new OutBitPort(this, "Axis5_HoldEnable_Obj", -1, -1, 93, null);
			this.Axis6_HoldEnable_Obj = new OutBitPort(this, "Axis6_HoldEnable_Obj", -1, -1, 94, null);
			this.Axis7_HoldEnable_Obj = new OutBitPort(this, "Axis7_HoldEnable_Obj", -1, -1, 95, null);
			this.Axis8_HoldEnable_Obj = new OutBitPort(this, "Axis8_HoldEnable_Obj", -1, -1, 96, null);
			this.Axis9_HoldEnable_Obj = new OutBitPort(this, "Axis9_HoldEnable_Obj", -1, -1, 97, null);
			this.Axis10_HoldEnable_Obj = new OutBitPort(this, "Axis10_HoldEnable_Obj", -1, -1, 98, null);
			this.Axis11_HoldEnable_Obj = new OutBitPort(this, "Axis11_HoldEnable_Obj", -1, -1, 99, null);
			this.Axis12_HoldEnable_Obj = new OutBitPort(this, "Axis12_HoldEnable_Obj", -1, -1, 100, null);
			this.Axis13_HoldEnable_Obj = new OutBitPort(this, "Axis13_HoldEnable_Obj", -1, -1, 101, null);
			this.Axis14_HoldEnable_Obj = new OutBitPort(this, "Axis14_HoldEnable_Obj", -1, -1, 102, null);
			this.Axis15_HoldEnable_Obj = new OutBitPort(this, "Axis15_HoldEnable_Obj", -1, -1, 103, null);
			// The four analog inputs take first arguments 0 to 3. Their second and third arguments
			// are 5/1, 6/4, 10/1 and 11/1. Each second argument plus its third equals the next
			// port's second argument: 5+1=6, 6+4=10 and 10+1=11. A new port inserted between them
			// would have to keep that arithmetic in step.
			this.DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", 0, 5, 1, false, 0, 0, 0.0, 255.0);
			this.Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 1, 6, 4, false, 0, 0, 0.0, 4.294967295E+9);
			this.Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 2, 10, 1, false, 0, 0, 0.0, 10.0);
			this.Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 3, 11, 1, false, 0, 0, 0.0, 10.0);
			// This is the only analog output. Both the AVC and AVC_Raw properties read and write
			// through this single object.
			this.AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0, 6, 2, false, 0.0, 10.0);
			// The function objects are created only after every port is assigned, so their
			// constructors can already read this controller's port properties. Each one is passed
			// to Add right after it is built, and PortConfig is the only one given an extra
			// argument, 220.
			this.DrillTap = new DrillTap(this);
			Add(this.DrillTap);
			this.HoldTime = new HoldTime(this);
			Add(this.HoldTime);
			this.LambdaPlc = new LambdaPLC(this);
			Add(this.LambdaPlc);
			this.Latch = new Latch(this);
			Add(this.Latch);
			this.PortConfig = new PortConfig(this, 220);
			Add(this.PortConfig);
			this.SendTotalPulse = new SendTotalPulse(this);
			Add(this.SendTotalPulse);
		}

		/// <summary>
		/// Returns an offset only for the short names of general inputs and outputs, such as "X05"
		/// or "Y03". Tracing "X05": the property exists, the name starts with X, and the key
		/// "X05_Obj" is looked up in the inherited PortOffset table. If the key is present its
		/// value is returned; every other path yields -1.
		/// </summary>
		public override int GetPortOffset(System.String portName)
		{
			// The name must match a public property of the runtime type exactly, for example "X05"
			// or "X05_Obj". A null name makes GetProperty throw ArgumentNullException, which is
			// not caught here.
			if (this.GetType().GetProperty(portName) == null)
				return -1;
			// Only names starting with X or Y can produce an offset. "SX00", "SY00",
			// "Axis3_Enable" and "Handwheel_Ratio" pass the property check above but fall through
			// to -1 here.
			if (portName.StartsWith("X") || portName.StartsWith("Y"))
			{
				// PortOffset is keyed by port-object names, so the short name gets the suffix,
				// turning "X05" into "X05_Obj". Passing "X05_Obj" itself passes the property check
				// but then looks up "X05_Obj_Obj" and returns -1.
				string portObjName = portName + "_Obj";
				if (this.PortOffset.ContainsKey(portObjName))
				{
					return this.PortOffset[portObjName];
				}
			}
			// Returns -1 both for names that are not properties and for X or Y names missing from
			// PortOffset, so a caller cannot tell the two cases apart.
			return -1;
		}

		/// <summary>
		/// A static field, so every instance of this class shares the same dictionary.
		/// </summary>
		private static Dictionary<string, int> portPrefixBases;

		/// <summary>
		/// Maps the prefixes "X" and "Y" to 48 and 40. These equal the fourth constructor arguments
		/// of X00 and Y00. For X the numbers stay contiguous up to X27 (slot 75). For Y they hold
		/// only up to Y07, because Y08 jumps to 72.
		/// </summary>
		private static Dictionary<string, int> PortPrefixBases
		{
			get
			{
				// The dictionary is built on the first read and reused on every later read. It is
				// never rebuilt or cleared.
				if (portPrefixBases == null)
				{
					portPrefixBases = new Dictionary<string, int>();
					portPrefixBases.Add("X", 48);
					portPrefixBases.Add("Y", 40);
				}
				return portPrefixBases;
			}
		}

		/// <summary>
		/// Sets the emulated value of one bit port, which can be an input or an output. Unlike
		/// GetBitPort, it expects the full port-object property name, for example "X00_Obj".
		/// Passing "X00" finds the bool property, and the cast to BitPort then throws
		/// InvalidCastException, which the catch below reports. An unknown name gives a null
		/// PropertyInfo, so GetValue throws NullReferenceException, which is reported the same way.
		/// </summary>
		public override void SetPortEmulate(System.String port, Bravevia.MotionControl.Controller.EMULATE_STATE emulate)
		{
			try
			{
				// Reflection reads the property of this runtime type, so a port property declared
				// in this class is found by its exact, case-sensitive name.
				BitPort element = (BitPort)this.GetType().GetProperty(port).GetValue(this, null);
				// Three outcomes: EMULATE_NULL clears the emulated value to null, EMULATE_ON sets
				// it to true, and any other enum value sets it to false.
				if (EMULATE_STATE.EMULATE_NULL == emulate)
					element.Emulate = null;
				else
					element.Emulate = (emulate == EMULATE_STATE.EMULATE_ON);
			}
			catch (System.Exception ex)
			{
				// Every failure, including a cast error or a failure inside the Emulate setter,
				// becomes a plain Exception. Its message puts the port name between two fixed
				// phrases and appends the original Message. The original exception is not passed
				// on as InnerException, so its stack trace is not kept.
				throw new System.Exception("设置" + port + "失败，" + ex.Message);
			}
		}

		/// <summary>
		/// 获取指定名称的位端口对象
		/// </summary>
		override public BitPort GetBitPort(System.String port)
		{
			// Takes the short port name and appends "_Obj" before the reflection lookup.
			// GetBitPort("Y03") returns the Y03_Obj object, and GetBitPort("Axis2_Alarm") returns
			// Axis2_Alarm_Obj. Analog names such as "AVC" resolve to a property whose type is not
			// BitPort, so the cast fails.
			try
			{
				// For a name with no matching property, GetProperty returns null and GetValue
				// throws NullReferenceException. That exception, or an invalid cast, is then
				// caught and rewrapped below.
				return (BitPort)this.GetType().GetProperty(port + "_Obj").GetValue(this, null);
			}
			catch (System.Exception ex)
			{
				// Uses the same message wording as SetPortEmulate, so the text alone does not show
				// which of the two methods failed.
				throw new System.Exception("设置" + port + "失败，" + ex.Message);
			}
		}

		/// <summary>
		/// Each input signal appears as a pair: an InBitPort property with a private setter,
		/// assigned only in the constructor, and a bool property with the same name minus "_Obj"
		/// that reads it. GetBitPort and GetPortOffset rely on this naming, so renaming either half
		/// of a pair breaks lookups by name.
		/// </summary>
		[BitPortAttrAttribute(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis0_Obj
		{
			get;
			private set;
		}

		/// <summary>
		/// The getter returns the port's current Value, and the setter body is empty. An assignment
		/// from inside the class compiles but changes nothing. The same pattern repeats for every
		/// input signal below.
		/// </summary>
		public bool Handwheel_Axis0
		{
			get
			{
				return Handwheel_Axis0_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis1_Obj
		{
			get;
			private set;
		}

		public bool Handwheel_Axis1
		{
			get
			{
				return Handwheel_Axis1_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis2_Obj
		{
			get;
			private set;
		}

		public bool Handwheel_Axis2
		{
			get
			{
				return Handwheel_Axis2_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis3_Obj
		{
			get;
			private set;
		}

		public bool Handwheel_Axis3
		{
			get
			{
				return Handwheel_Axis3_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis4_Obj
		{
			get;
			private set;
		}

		public bool Handwheel_Axis4
		{
			get
			{
				return Handwheel_Axis4_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis5_Obj
		{
			get;
			private set;
		}

		public bool Handwheel_Axis5
		{
			get
			{
				return Handwheel_Axis5_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis6_Obj
		{
			get;
			private set;
		}

		public bool Handwheel_Axis6
		{
			get
			{
				return Handwheel_Axis6_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis7_Obj
		{
			get;
			private set;
		}

		public bool Handwheel_Axis7
		{
			get
			{
				return Handwheel_Axis7_Obj.Value;
			}
			private set
			{
			}
		}

		/// <summary>
		/// The handwheel ratio ports carry the same attribute flags as the handwheel axis ports,
		/// (false, true, false). In the constructor the ratio ports sit in lower slots, 16 to 23,
		/// than the axis ports, 24 to 31.
		/// </summary>
		[BitPortAttrAttribute(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio0_Obj
		{
			get;
			private set;
		}

		public bool Handwheel_Ratio0
		{
			get
			{
				return Handwheel_Ratio0_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio1_Obj
		{
			get;
			private set;
		}

		public bool Handwheel_Ratio1
		{
			get
			{
				return Handwheel_Ratio1_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio2_Obj
		{
			get;
			private set;
		}

		public bool Handwheel_Ratio2
		{
			get
			{
				return Handwheel_Ratio2_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio3_Obj
		{
			get;
			private set;
		}

		public bool Handwheel_Ratio3
		{
			get
			{
				return Handwheel_Ratio3_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio4_Obj
		{
			get;
			private set;
		}

		public bool Handwheel_Ratio4
		{
			get
			{
				return Handwheel_Ratio4_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio5_Obj
		{
			get;
			private set;
		}

		public bool Handwheel_Ratio5
		{
			get
			{
				return Handwheel_Ratio5_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio6_Obj
		{
			get;
			private set;
		}

		public bool Handwheel_Ratio6
		{
			get
			{
				return Handwheel_Ratio6_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio7_Obj
		{
			get;
			private set;
		}

		public bool Handwheel_Ratio7
		{
			get
			{
				return Handwheel_Ratio7_Obj.Value;
			}
			private set
			{
			}
		}

		/// <summary>
		/// Alarm, zero and hold-state inputs use all-false attribute flags, unlike the handwheel
		/// and general inputs. They stay visible, with IsVisibility true.
		/// </summary>
		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis0_Alarm_Obj
		{
			get;
			private set;
		}

		public bool Axis0_Alarm
		{
			get
			{
				return Axis0_Alarm_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis1_Alarm_Obj
		{
			get;
			private set;
		}

		public bool Axis1_Alarm
		{
			get
			{
				return Axis1_Alarm_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis2_Alarm_Obj
		{
			get;
			private set;
		}

		public bool Axis2_Alarm
		{
			get
			{
				return Axis2_Alarm_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis3_Alarm_Obj
		{
			get;
			private set;
		}

		public bool Axis3_Alarm
		{
			get
			{
				return Axis3_Alarm_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis4_Alarm_Obj
		{
			get;
			private set;
		}

		public bool Axis4_Alarm
		{
			get
			{
				return Axis4_Alarm_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis5_Alarm_Obj
		{
			get;
			private set;
		}

		public bool Axis5_Alarm
		{
			get
			{
				return Axis5_Alarm_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis6_Alarm_Obj
		{
			get;
			private set;
		}

		public bool Axis6_Alarm
		{
			get
			{
				return Axis6_Alarm_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis7_Alarm_Obj
		{
			get;
			private set;
		}

		public bool Axis7_Alarm
		{
			get
			{
				return Axis7_Alarm_Obj.Value;
			}
			private set
			{
			}
		}

		/// <summary>
		/// From Axis8 onward, the alarm port object comes from the second block in the constructor,
		/// first argument 112 and slot 80, although the property pair looks the same as for axes 0
		/// to 7.
		/// </summary>
		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis8_Alarm_Obj
		{
			get;
			private set;
		}

		public bool Axis8_Alarm
		{
			get
			{
				return Axis8_Alarm_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis9_Alarm_Obj
		{
			get;
			private set;
		}

		public bool Axis9_Alarm
		{
			get
			{
				return Axis9_Alarm_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis10_Alarm_Obj
		{
			get;
			private set;
		}

		public bool Axis10_Alarm
		{
			get
			{
				return Axis10_Alarm_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis11_Alarm_Obj
		{
			get;
			private set;
		}

		public bool Axis11_Alarm
		{
			get
			{
				return Axis11_Alarm_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis12_Alarm_Obj
		{
			get;
			private set;
		}

		public bool Axis12_Alarm
		{
			get
			{
				return Axis12_Alarm_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis13_Alarm_Obj
		{
			get;
			private set;
		}

		public bool Axis13_Alarm
		{
			get
			{
				return Axis13_Alarm_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis14_Alarm_Obj
		{
			get;
			private set;
		}

		public bool Axis14_Alarm
		{
			get
			{
				return Axis14_Alarm_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis15_Alarm_Obj
		{
			get;
			private set;
		}

		public bool Axis15_Alarm
		{
			get
			{
				return Axis15_Alarm_Obj.Value;
			}
			private set
			{
			}
		}

		/// <summary>
		/// The zero inputs repeat the alarm layout. Axes 0 to 7 read slots 40 to 47, and axes 8 to
		/// 15 read slots 88 to 95.
		/// </summary>
		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis0_Zero_Obj
		{
			get;
			private set;
		}

		public bool Axis0_Zero
		{
			get
			{
				return Axis0_Zero_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis1_Zero_Obj
		{
			get;
			private set;
		}

		public bool Axis1_Zero
		{
			get
			{
				return Axis1_Zero_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis2_Zero_Obj
		{
			get;
			private set;
		}

		public bool Axis2_Zero
		{
			get
			{
				return Axis2_Zero_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis3_Zero_Obj
		{
			get;
			private set;
		}

		public bool Axis3_Zero
		{
			get
			{
				return Axis3_Zero_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis4_Zero_Obj
		{
			get;
			private set;
		}

		public bool Axis4_Zero
		{
			get
			{
				return Axis4_Zero_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis5_Zero_Obj
		{
			get;
			private set;
		}

		public bool Axis5_Zero
		{
			get
			{
				return Axis5_Zero_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis6_Zero_Obj
		{
			get;
			private set;
		}

		public bool Axis6_Zero
		{
			get
			{
				return Axis6_Zero_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis7_Zero_Obj
		{
			get;
			private set;
		}

		public bool Axis7_Zero
		{
			get
			{
				return Axis7_Zero_Obj.Value;
			}
			private set
			{
			}
		}

		/// <summary>
		/// Axis8_Zero is the first port of the second zero block, with first argument 120 and slot
		/// 88. The block continues without gaps up to Axis15_Zero at 127 and slot 95.
		/// </summary>
		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis8_Zero_Obj
		{
			get;
			private set;
		}

		public bool Axis8_Zero
		{
			get
			{
				return Axis8_Zero_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis9_Zero_Obj
		{
			get;
			private set;
		}

		public bool Axis9_Zero
		{
			get
			{
				return Axis9_Zero_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis10_Zero_Obj
		{
			get;
			private set;
		}

		public bool Axis10_Zero
		{
			get
			{
				return Axis10_Zero_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis11_Zero_Obj
		{
			get;
			private set;
		}

		public bool Axis11_Zero
		{
			get
			{
				return Axis11_Zero_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis12_Zero_Obj
		{
			get;
			private set;
		}

		public bool Axis12_Zero
		{
			get
			{
				return Axis12_Zero_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis13_Zero_Obj
		{
			get;
			private set;
		}

		public bool Axis13_Zero
		{
			get
			{
				return Axis13_Zero_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis14_Zero_Obj
		{
			get;
			private set;
		}

		public bool Axis14_Zero
		{
			get
			{
				return Axis14_Zero_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis15_Zero_Obj
		{
			get;
			private set;
		}

		public bool Axis15_Zero
		{
			get
			{
				return Axis15_Zero_Obj.Value;
			}
			private set
			{
			}
		}

		/// <summary>
		/// The X and SX inputs are the only ports whose first attribute flag is true. All
		/// twenty-eight X ports are visible, and all sixteen SX ports are hidden.
		/// </summary>
		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X00_Obj
		{
			get;
			private set;
		}

		/// <summary>
		/// X00 to X27 are the input names that GetPortOffset accepts, since they start with X and
		/// have matching "_Obj" keys in the offset table.
		/// </summary>
		public bool X00
		{
			get
			{
				return X00_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X01_Obj
		{
			get;
			private set;
		}

		public bool X01
		{
			get
			{
				return X01_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X02_Obj
		{
			get;
			private set;
		}

		public bool X02
		{
			get
			{
				return X02_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X03_Obj
		{
			get;
			private set;
		}

		public bool X03
		{
			get
			{
				return X03_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X04_Obj
		{
			get;
			private set;
		}

		public bool X04
		{
			get
			{
				return X04_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X05_Obj
		{
			get;
			private set;
		}

		public bool X05
		{
			get
			{
				return X05_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X06_Obj
		{
			get;
			private set;
		}

		public bool X06
		{
			get
			{
				return X06_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X07_Obj
		{
			get;
			private set;
		}

		public bool X07
		{
			get
			{
				return X07_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X08_Obj
		{
			get;
			private set;
		}

		public bool X08
		{
			get
			{
				return X08_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X09_Obj
		{
			get;
			private set;
		}

		public bool X09
		{
			get
			{
				return X09_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X10_Obj
		{
			get;
			private set;
		}

		public bool X10
		{
			get
			{
				return X10_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X11_Obj
		{
			get;
			private set;
		}

		public bool X11
		{
			get
			{
				return X11_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X12_Obj
		{
			get;
			private set;
		}

		public bool X12
		{
			get
			{
				return X12_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X13_Obj
		{
			get;
			private set;
		}

		public bool X13
		{
			get
			{
				return X13_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X14_Obj
		{
			get;
			private set;
		}

		public bool X14
		{
			get
			{
				return X14_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X15_Obj
		{
			get;
			private set;
		}

		public bool X15
		{
			get
			{
				return X15_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X16_Obj
		{
			get;
			private set;
		}

		public bool X16
		{
			get
			{
				return X16_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X17_Obj
		{
			get;
			private set;
		}

		public bool X17
		{
			get
			{
				return X17_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X18_Obj
		{
			get;
			private set;
		}

		public bool X18
		{
			get
			{
				return X18_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X19_Obj
		{
			get;
			private set;
		}

		public bool X19
		{
			get
			{
				return X19_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X20_Obj
		{
			get;
			private set;
		}

		public bool X20
		{
			get
			{
				return X20_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X21_Obj
		{
			get;
			private set;
		}

		public bool X21
		{
			get
			{
				return X21_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X22_Obj
		{
			get;
			private set;
		}

		public bool X22
		{
			get
			{
				return X22_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X23_Obj
		{
			get;
			private set;
		}

		public bool X23
		{
			get
			{
				return X23_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X24_Obj
		{
			get;
			private set;
		}

		public bool X24
		{
			get
			{
				return X24_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X25_Obj
		{
			get;
			private set;
		}

		public bool X25
		{
			get
			{
				return X25_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X26_Obj
		{
			get;
			private set;
		}

		public bool X26
		{
			get
			{
				return X26_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = true)]
		public InBitPort X27_Obj
		{
			get;
			private set;
		}

		public bool X27
		{
			get
			{
				return X27_Obj.Value;
			}
			private set
			{
			}
		}

		/// <summary>
		/// SX inputs are marked IsVisibility = false, which sets them apart from the X ports with
		/// otherwise identical flags. Names starting with "S" always get -1 from GetPortOffset.
		/// </summary>
		[BitPortAttrAttribute(true, true, false, IsVisibility = false)]
		public InBitPort SX00_Obj
		{
			get;
			private set;
		}

		public bool SX00
		{
			get
			{
				return SX00_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = false)]
		public InBitPort SX01_Obj
		{
			get;
			private set;
		}

		public bool SX01
		{
			get
			{
				return SX01_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = false)]
		public InBitPort SX02_Obj
		{
			get;
			private set;
		}

		public bool SX02
		{
			get
			{
				return SX02_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = false)]
		public InBitPort SX03_Obj
		{
			get;
			private set;
		}

		public bool SX03
		{
			get
			{
				return SX03_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = false)]
		public InBitPort SX04_Obj
		{
			get;
			private set;
		}

		public bool SX04
		{
			get
			{
				return SX04_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = false)]
		public InBitPort SX05_Obj
		{
			get;
			private set;
		}

		public bool SX05
		{
			get
			{
				return SX05_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = false)]
		public InBitPort SX06_Obj
		{
			get;
			private set;
		}

		public bool SX06
		{
			get
			{
				return SX06_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = false)]
		public InBitPort SX07_Obj
		{
			get;
			private set;
		}

		public bool SX07
		{
			get
			{
				return SX07_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = false)]
		public InBitPort SX08_Obj
		{
			get;
			private set;
		}

		public bool SX08
		{
			get
			{
				return SX08_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = false)]
		public InBitPort SX09_Obj
		{
			get;
			private set;
		}

		public bool SX09
		{
			get
			{
				return SX09_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = false)]
		public InBitPort SX10_Obj
		{
			get;
			private set;
		}

		public bool SX10
		{
			get
			{
				return SX10_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = false)]
		public InBitPort SX11_Obj
		{
			get;
			private set;
		}

		public bool SX11
		{
			get
			{
				return SX11_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = false)]
		public InBitPort SX12_Obj
		{
			get;
			private set;
		}

		public bool SX12
		{
			get
			{
				return SX12_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = false)]
		public InBitPort SX13_Obj
		{
			get;
			private set;
		}

		public bool SX13
		{
			get
			{
				return SX13_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = false)]
		public InBitPort SX14_Obj
		{
			get;
			private set;
		}

		public bool SX14
		{
			get
			{
				return SX14_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(true, true, false, IsVisibility = false)]
		public InBitPort SX15_Obj
		{
			get;
			private set;
		}

		public bool SX15
		{
			get
			{
				return SX15_Obj.Value;
			}
			private set
			{
			}
		}

		/// <summary>
		/// The hold-state inputs read slots 104 to 119 in one run. Axis0_HoldState is slot 104, and
		/// Axis15_HoldState is slot 119.
		/// </summary>
		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis0_HoldState_Obj
		{
			get;
			private set;
		}

		public bool Axis0_HoldState
		{
			get
			{
				return Axis0_HoldState_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis1_HoldState_Obj
		{
			get;
			private set;
		}

		public bool Axis1_HoldState
		{
			get
			{
				return Axis1_HoldState_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis2_HoldState_Obj
		{
			get;
			private set;
		}

		public bool Axis2_HoldState
		{
			get
			{
				return Axis2_HoldState_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis3_HoldState_Obj
		{
			get;
			private set;
		}

		public bool Axis3_HoldState
		{
			get
			{
				return Axis3_HoldState_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis4_HoldState_Obj
		{
			get;
			private set;
		}

		public bool Axis4_HoldState
		{
			get
			{
				return Axis4_HoldState_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis5_HoldState_Obj
		{
			get;
			private set;
		}

		public bool Axis5_HoldState
		{
			get
			{
				return Axis5_HoldState_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis6_HoldState_Obj
		{
			get;
			private set;
		}

		public bool Axis6_HoldState
		{
			get
			{
				return Axis6_HoldState_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis7_HoldState_Obj
		{
			get;
			private set;
		}

		public bool Axis7_HoldState
		{
			get
			{
				return Axis7_HoldState_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis8_HoldState_Obj
		{
			get;
			private set;
		}

		public bool Axis8_HoldState
		{
			get
			{
				return Axis8_HoldState_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis9_HoldState_Obj
		{
			get;
			private set;
		}

		public bool Axis9_HoldState
		{
			get
			{
				return Axis9_HoldState_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis10_HoldState_Obj
		{
			get;
			private set;
		}

		public bool Axis10_HoldState
		{
			get
			{
				return Axis10_HoldState_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis11_HoldState_Obj
		{
			get;
			private set;
		}

		public bool Axis11_HoldState
		{
			get
			{
				return Axis11_HoldState_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis12_HoldState_Obj
		{
			get;
			private set;
		}

		public bool Axis12_HoldState
		{
			get
			{
				return Axis12_HoldState_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis13_HoldState_Obj
		{
			get;
			private set;
		}

		public bool Axis13_HoldState
		{
			get
			{
				return Axis13_HoldState_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis14_HoldState_Obj
		{
			get;
			private set;
		}

		public bool Axis14_HoldState
		{
			get
			{
				return Axis14_HoldState_Obj.Value;
			}
			private set
			{
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public InBitPort Axis15_HoldState_Obj
		{
			get;
			private set;
		}

		public bool Axis15_HoldState
		{
			get
			{
				return Axis15_HoldState_Obj.Value;
			}
			private set
			{
			}
		}

		/// <summary>
		/// Output port-object properties are auto-properties with a public setter, unlike the input
		/// ones. Outside code can therefore replace a port object, and the paired bool property
		/// would then read and write the replacement.
		/// </summary>
		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis0_Enable_Obj { get; set; }

		/// <summary>
		/// The bool output property forwards both get and set to the port object's Value, with no
		/// Online check. A write while offline still reaches the port object, and the property
		/// never reports a fixed 0 the way AVC does. Every output signal below follows this
		/// forwarding pattern.
		/// </summary>
		public bool Axis0_Enable
		{
			get
			{
				return Axis0_Enable_Obj.Value;
			}
			set
			{
				Axis0_Enable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis1_Enable_Obj { get; set; }

		public bool Axis1_Enable
		{
			get
			{
				return Axis1_Enable_Obj.Value;
			}
			set
			{
				Axis1_Enable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis2_Enable_Obj { get; set; }

		public bool Axis2_Enable
		{
			get
			{
				return Axis2_Enable_Obj.Value;
			}
			set
			{
				Axis2_Enable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis3_Enable_Obj { get; set; }

		public bool Axis3_Enable
		{
			get
			{
				return Axis3_Enable_Obj.Value;
			}
			set
			{
				Axis3_Enable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis4_Enable_Obj { get; set; }

		public bool Axis4_Enable
		{
			get
			{
				return Axis4_Enable_Obj.Value;
			}
			set
			{
				Axis4_Enable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis5_Enable_Obj { get; set; }

		public bool Axis5_Enable
		{
			get
			{
				return Axis5_Enable_Obj.Value;
			}
			set
			{
				Axis5_Enable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis6_Enable_Obj { get; set; }

		public bool Axis6_Enable
		{
			get
			{
				return Axis6_Enable_Obj.Value;
			}
			set
			{
				Axis6_Enable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis7_Enable_Obj { get; set; }

		public bool Axis7_Enable
		{
			get
			{
				return Axis7_Enable_Obj.Value;
			}
			set
			{
				Axis7_Enable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis8_Enable_Obj { get; set; }

		public bool Axis8_Enable
		{
			get
			{
				return Axis8_Enable_Obj.Value;
			}
			set
			{
				Axis8_Enable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis9_Enable_Obj { get; set; }

		public bool Axis9_Enable
		{
			get
			{
				return Axis9_Enable_Obj.Value;
			}
			set
			{
				Axis9_Enable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis10_Enable_Obj { get; set; }

		public bool Axis10_Enable
		{
			get
			{
				return Axis10_Enable_Obj.Value;
			}
			set
			{
				Axis10_Enable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis11_Enable_Obj { get; set; }

		public bool Axis11_Enable
		{
			get
			{
				return Axis11_Enable_Obj.Value;
			}
			set
			{
				Axis11_Enable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis12_Enable_Obj { get; set; }

		public bool Axis12_Enable
		{
			get
			{
				return Axis12_Enable_Obj.Value;
			}
			set
			{
				Axis12_Enable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis13_Enable_Obj { get; set; }

		public bool Axis13_Enable
		{
			get
			{
				return Axis13_Enable_Obj.Value;
			}
			set
			{
				Axis13_Enable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis14_Enable_Obj { get; set; }

		public bool Axis14_Enable
		{
			get
			{
				return Axis14_Enable_Obj.Value;
			}
			set
			{
				Axis14_Enable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis15_Enable_Obj { get; set; }

		public bool Axis15_Enable
		{
			get
			{
				return Axis15_Enable_Obj.Value;
			}
			set
			{
				Axis15_Enable_Obj.Value = value;
			}
		}

		/// <summary>
		/// The On outputs use fourth arguments 24 to 31 for axes 0 to 7 and 56 to 63 for axes 8 to
		/// 15. Axis7_On (31) and Axis8_On (56) are therefore far apart in numbering.
		/// </summary>
		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis0_On_Obj { get; set; }

		public bool Axis0_On
		{
			get
			{
				return Axis0_On_Obj.Value;
			}
			set
			{
				Axis0_On_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis1_On_Obj { get; set; }

		public bool Axis1_On
		{
			get
			{
				return Axis1_On_Obj.Value;
			}
			set
			{
				Axis1_On_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis2_On_Obj { get; set; }

		public bool Axis2_On
		{
			get
			{
				return Axis2_On_Obj.Value;
			}
			set
			{
				Axis2_On_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis3_On_Obj { get; set; }

		public bool Axis3_On
		{
			get
			{
				return Axis3_On_Obj.Value;
			}
			set
			{
				Axis3_On_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis4_On_Obj { get; set; }

		public bool Axis4_On
		{
			get
			{
				return Axis4_On_Obj.Value;
			}
			set
			{
				Axis4_On_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis5_On_Obj { get; set; }

		public bool Axis5_On
		{
			get
			{
				return Axis5_On_Obj.Value;
			}
			set
			{
				Axis5_On_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis6_On_Obj { get; set; }

		public bool Axis6_On
		{
			get
			{
				return Axis6_On_Obj.Value;
			}
			set
			{
				Axis6_On_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis7_On_Obj { get; set; }

		public bool Axis7_On
		{
			get
			{
				return Axis7_On_Obj.Value;
			}
			set
			{
				Axis7_On_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis8_On_Obj { get; set; }

		public bool Axis8_On
		{
			get
			{
				return Axis8_On_Obj.Value;
			}
			set
			{
				Axis8_On_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis9_On_Obj { get; set; }

		public bool Axis9_On
		{
			get
			{
				return Axis9_On_Obj.Value;
			}
			set
			{
				Axis9_On_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis10_On_Obj { get; set; }

		public bool Axis10_On
		{
			get
			{
				return Axis10_On_Obj.Value;
			}
			set
			{
				Axis10_On_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis11_On_Obj { get; set; }

		public bool Axis11_On
		{
			get
			{
				return Axis11_On_Obj.Value;
			}
			set
			{
				Axis11_On_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis12_On_Obj { get; set; }

		public bool Axis12_On
		{
			get
			{
				return Axis12_On_Obj.Value;
			}
			set
			{
				Axis12_On_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis13_On_Obj { get; set; }

		public bool Axis13_On
		{
			get
			{
				return Axis13_On_Obj.Value;
			}
			set
			{
				Axis13_On_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis14_On_Obj { get; set; }

		public bool Axis14_On
		{
			get
			{
				return Axis14_On_Obj.Value;
			}
			set
			{
				Axis14_On_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis15_On_Obj { get; set; }

		public bool Axis15_On
		{
			get
			{
				return Axis15_On_Obj.Value;
			}
			set
			{
				Axis15_On_Obj.Value = value;
			}
		}

		/// <summary>
		/// Y00 to Y12 are the output names that GetPortOffset accepts. There are only thirteen Y
		/// ports, against twenty-eight X inputs, so "Y13" fails the property check and returns -1.
		/// </summary>
		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Y00_Obj { get; set; }

		public bool Y00
		{
			get
			{
				return Y00_Obj.Value;
			}
			set
			{
				Y00_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Y01_Obj { get; set; }

		public bool Y01
		{
			get
			{
				return Y01_Obj.Value;
			}
			set
			{
				Y01_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Y02_Obj { get; set; }

		public bool Y02
		{
			get
			{
				return Y02_Obj.Value;
			}
			set
			{
				Y02_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Y03_Obj { get; set; }

		public bool Y03
		{
			get
			{
				return Y03_Obj.Value;
			}
			set
			{
				Y03_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Y04_Obj { get; set; }

		public bool Y04
		{
			get
			{
				return Y04_Obj.Value;
			}
			set
			{
				Y04_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Y05_Obj { get; set; }

		public bool Y05
		{
			get
			{
				return Y05_Obj.Value;
			}
			set
			{
				Y05_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Y06_Obj { get; set; }

		public bool Y06
		{
			get
			{
				return Y06_Obj.Value;
			}
			set
			{
				Y06_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Y07_Obj { get; set; }

		public bool Y07
		{
			get
			{
				return Y07_Obj.Value;
			}
			set
			{
				Y07_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Y08_Obj { get; set; }

		public bool Y08
		{
			get
			{
				return Y08_Obj.Value;
			}
			set
			{
				Y08_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Y09_Obj { get; set; }

		public bool Y09
		{
			get
			{
				return Y09_Obj.Value;
			}
			set
			{
				Y09_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Y10_Obj { get; set; }

		public bool Y10
		{
			get
			{
				return Y10_Obj.Value;
			}
			set
			{
				Y10_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Y11_Obj { get; set; }

		public bool Y11
		{
			get
			{
				return Y11_Obj.Value;
			}
			set
			{
				Y11_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Y12_Obj { get; set; }

		public bool Y12
		{
			get
			{
				return Y12_Obj.Value;
			}
			set
			{
				Y12_Obj.Value = value;
			}
		}

		/// <summary>
		/// SY outputs are marked IsVisibility = false, the output counterpart of the SX inputs.
		/// Their first arguments, 64 to 79, end just before Y00's 80.
		/// </summary>
		[BitPortAttrAttribute(false, false, false, IsVisibility = false)]
		public OutBitPort SY00_Obj { get; set; }

		public bool SY00
		{
			get
			{
				return SY00_Obj.Value;
			}
			set
			{
				SY00_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = false)]
		public OutBitPort SY01_Obj { get; set; }

		public bool SY01
		{
			get
			{
				return SY01_Obj.Value;
			}
			set
			{
				SY01_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = false)]
		public OutBitPort SY02_Obj { get; set; }

		public bool SY02
		{
			get
			{
				return SY02_Obj.Value;
			}
			set
			{
				SY02_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = false)]
		public OutBitPort SY03_Obj { get; set; }

		public bool SY03
		{
			get
			{
				return SY03_Obj.Value;
			}
			set
			{
				SY03_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = false)]
		public OutBitPort SY04_Obj { get; set; }

		public bool SY04
		{
			get
			{
				return SY04_Obj.Value;
			}
			set
			{
				SY04_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = false)]
		public OutBitPort SY05_Obj { get; set; }

		public bool SY05
		{
			get
			{
				return SY05_Obj.Value;
			}
			set
			{
				SY05_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = false)]
		public OutBitPort SY06_Obj { get; set; }

		public bool SY06
		{
			get
			{
				return SY06_Obj.Value;
			}
			set
			{
				SY06_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = false)]
		public OutBitPort SY07_Obj { get; set; }

		public bool SY07
		{
			get
			{
				return SY07_Obj.Value;
			}
			set
			{
				SY07_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = false)]
		public OutBitPort SY08_Obj { get; set; }

		public bool SY08
		{
			get
			{
				return SY08_Obj.Value;
			}
			set
			{
				SY08_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = false)]
		public OutBitPort SY09_Obj { get; set; }

		public bool SY09
		{
			get
			{
				return SY09_Obj.Value;
			}
			set
			{
				SY09_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = false)]
		public OutBitPort SY10_Obj { get; set; }

		public bool SY10
		{
			get
			{
				return SY10_Obj.Value;
			}
			set
			{
				SY10_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = false)]
		public OutBitPort SY11_Obj { get; set; }

		public bool SY11
		{
			get
			{
				return SY11_Obj.Value;
			}
			set
			{
				SY11_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = false)]
		public OutBitPort SY12_Obj { get; set; }

		public bool SY12
		{
			get
			{
				return SY12_Obj.Value;
			}
			set
			{
				SY12_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = false)]
		public OutBitPort SY13_Obj { get; set; }

		public bool SY13
		{
			get
			{
				return SY13_Obj.Value;
			}
			set
			{
				SY13_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = false)]
		public OutBitPort SY14_Obj { get; set; }

		public bool SY14
		{
			get
			{
				return SY14_Obj.Value;
			}
			set
			{
				SY14_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = false)]
		public OutBitPort SY15_Obj { get; set; }

		public bool SY15
		{
			get
			{
				return SY15_Obj.Value;
			}
			set
			{
				SY15_Obj.Value = value;
			}
		}

		/// <summary>
		/// The alarm-reset outputs use fourth arguments 32 to 39 and 64 to 71. Axis8_AlarmReset is
		/// therefore 64, directly after Axis15_On at 63.
		/// </summary>
		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis0_AlarmReset_Obj { get; set; }

		public bool Axis0_AlarmReset
		{
			get
			{
				return Axis0_AlarmReset_Obj.Value;
			}
			set
			{
				Axis0_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis1_AlarmReset_Obj { get; set; }

		public bool Axis1_AlarmReset
		{
			get
			{
				return Axis1_AlarmReset_Obj.Value;
			}
			set
			{
				Axis1_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis2_AlarmReset_Obj { get; set; }

		public bool Axis2_AlarmReset
		{
			get
			{
				return Axis2_AlarmReset_Obj.Value;
			}
			set
			{
				Axis2_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis3_AlarmReset_Obj { get; set; }

		public bool Axis3_AlarmReset
		{
			get
			{
				return Axis3_AlarmReset_Obj.Value;
			}
			set
			{
				Axis3_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis4_AlarmReset_Obj { get; set; }

		public bool Axis4_AlarmReset
		{
			get
			{
				return Axis4_AlarmReset_Obj.Value;
			}
			set
			{
				Axis4_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis5_AlarmReset_Obj { get; set; }

		public bool Axis5_AlarmReset
		{
			get
			{
				return Axis5_AlarmReset_Obj.Value;
			}
			set
			{
				Axis5_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis6_AlarmReset_Obj { get; set; }

		public bool Axis6_AlarmReset
		{
			get
			{
				return Axis6_AlarmReset_Obj.Value;
			}
			set
			{
				Axis6_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis7_AlarmReset_Obj { get; set; }

		public bool Axis7_AlarmReset
		{
			get
			{
				return Axis7_AlarmReset_Obj.Value;
			}
			set
			{
				Axis7_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis8_AlarmReset_Obj { get; set; }

		public bool Axis8_AlarmReset
		{
			get
			{
				return Axis8_AlarmReset_Obj.Value;
			}
			set
			{
				Axis8_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis9_AlarmReset_Obj { get; set; }

		public bool Axis9_AlarmReset
		{
			get
			{
				return Axis9_AlarmReset_Obj.Value;
			}
			set
			{
				Axis9_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis10_AlarmReset_Obj { get; set; }

		public bool Axis10_AlarmReset
		{
			get
			{
				return Axis10_AlarmReset_Obj.Value;
			}
			set
			{
				Axis10_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis11_AlarmReset_Obj { get; set; }

		public bool Axis11_AlarmReset
		{
			get
			{
				return Axis11_AlarmReset_Obj.Value;
			}
			set
			{
				Axis11_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis12_AlarmReset_Obj { get; set; }

		public bool Axis12_AlarmReset
		{
			get
			{
				return Axis12_AlarmReset_Obj.Value;
			}
			set
			{
				Axis12_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis13_AlarmReset_Obj { get; set; }

		public bool Axis13_AlarmReset
		{
			get
			{
				return Axis13_AlarmReset_Obj.Value;
			}
			set
			{
				Axis13_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis14_AlarmReset_Obj { get; set; }

		public bool Axis14_AlarmReset
		{
			get
			{
				return Axis14_AlarmReset_Obj.Value;
			}
			set
			{
				Axis14_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis15_AlarmReset_Obj { get; set; }

		public bool Axis15_AlarmReset
		{
			get
			{
				return Axis15_AlarmReset_Obj.Value;
			}
			set
			{
				Axis15_AlarmReset_Obj.Value = value;
			}
		}

		/// <summary>
		/// The hold-enable outputs use fourth arguments 88 to 103, one contiguous run for all
		/// sixteen axes. Axis0_HoldEnable is 88, and Axis15_HoldEnable is 103.
		/// </summary>
		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis0_HoldEnable_Obj { get; set; }

		public bool Axis0_HoldEnable
		{
			get
			{
				return Axis0_HoldEnable_Obj.Value;
			}
			set
			{
				Axis0_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis1_HoldEnable_Obj { get; set; }

		public bool Axis1_HoldEnable
		{
			get
			{
				return Axis1_HoldEnable_Obj.Value;
			}
			set
			{
				Axis1_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis2_HoldEnable_Obj { get; set; }

		public bool Axis2_HoldEnable
		{
			get
			{
				return Axis2_HoldEnable_Obj.Value;
			}
			set
			{
				Axis2_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis3_HoldEnable_Obj { get; set; }

		public bool Axis3_HoldEnable
		{
			get
			{
				return Axis3_HoldEnable_Obj.Value;
			}
			set
			{
				Axis3_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis4_HoldEnable_Obj { get; set; }

		public bool Axis4_HoldEnable
		{
			get
			{
				return Axis4_HoldEnable_Obj.Value;
			}
			set
			{
				Axis4_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis5_HoldEnable_Obj { get; set; }

		public bool Axis5_HoldEnable
		{
			get
			{
				return Axis5_HoldEnable_Obj.Value;
			}
			set
			{
				Axis5_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis6_HoldEnable_Obj { get; set; }

		public bool Axis6_HoldEnable
		{
			get
			{
				return Axis6_HoldEnable_Obj.Value;
			}
			set
			{
				Axis6_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis7_HoldEnable_Obj { get; set; }

		public bool Axis7_HoldEnable
		{
			get
			{
				return Axis7_HoldEnable_Obj.Value;
			}
			set
			{
				Axis7_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis8_HoldEnable_Obj { get; set; }

		public bool Axis8_HoldEnable
		{
			get
			{
				return Axis8_HoldEnable_Obj.Value;
			}
			set
			{
				Axis8_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis9_HoldEnable_Obj { get; set; }

		public bool Axis9_HoldEnable
		{
			get
			{
				return Axis9_HoldEnable_Obj.Value;
			}
			set
			{
				Axis9_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis10_HoldEnable_Obj { get; set; }

		public bool Axis10_HoldEnable
		{
			get
			{
				return Axis10_HoldEnable_Obj.Value;
			}
			set
			{
				Axis10_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis11_HoldEnable_Obj { get; set; }

		public bool Axis11_HoldEnable
		{
			get
			{
				return Axis11_HoldEnable_Obj.Value;
			}
			set
			{
				Axis11_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis12_HoldEnable_Obj { get; set; }

		public bool Axis12_HoldEnable
		{
			get
			{
				return Axis12_HoldEnable_Obj.Value;
			}
			set
			{
				Axis12_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis13_HoldEnable_Obj { get; set; }

		public bool Axis13_HoldEnable
		{
			get
			{
				return Axis13_HoldEnable_Obj.Value;
			}
			set
			{
				Axis13_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis14_HoldEnable_Obj { get; set; }

		public bool Axis14_HoldEnable
		{
			get
			{
				return Axis14_HoldEnable_Obj.Value;
			}
			set
			{
				Axis14_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttrAttribute(false, false, false, IsVisibility = true)]
		public OutBitPort Axis15_HoldEnable_Obj { get; set; }

		public bool Axis15_HoldEnable
		{
			get
			{
				return Axis15_HoldEnable_Obj.Value;
			}
			set
			{
				Axis15_HoldEnable_Obj.Value = value;
			}
		}

		/// <summary>
		/// The analog input port objects have private setters and are assigned only in the
		/// constructor. Their int properties cast Int64Value to int.
		/// </summary>
		public InAnalogPort DrillStatus_Obj { get; private set; }

		/// <summary>
		/// The cast drops bits above 32, so a raw value outside the int range comes back changed
		/// rather than throwing an exception in the default unchecked context.
		/// </summary>
		public int DrillStatus
		{
			get
			{
				return (int)DrillStatus_Obj.Int64Value;
			}
		}

		/// <summary>
		/// This port's last constructor argument, 4.294967295E+9, equals 2^32 minus 1, which
		/// exceeds int.MaxValue. In the default unchecked context, an Int64Value of 3,000,000,000
		/// is returned by Handwheel_PulseCount as 3,000,000,000 minus 4,294,967,296, which is
		/// -1,294,967,296.
		/// </summary>
		public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }

		public int Handwheel_PulseCount
		{
			get
			{
				return (int)Handwheel_PulseCount_Obj.Int64Value;
			}
		}

		/// <summary>
		/// This is an analog reading of the ratio as one number, separate from the eight
		/// Handwheel_Ratio bit inputs. The two are not derived from each other anywhere in this
		/// class.
		/// </summary>
		public InAnalogPort Handwheel_Ratio_Obj { get; private set; }

		public int Handwheel_Ratio
		{
			get
			{
				return (int)Handwheel_Ratio_Obj.Int64Value;
			}
		}

		/// <summary>
		/// This is the numeric handwheel axis value. Handwheel_None treats a result of 0 as "no
		/// axis", so any change to how this value is read also changes that check.
		/// </summary>
		public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }

		public int Handwheel_AxisNo
		{
			get
			{
				return (int)Handwheel_AxisNo_Obj.Int64Value;
			}
		}

		/// <summary>
		/// The getter returns 0 whenever Online is false, without reading the port, so an offline
		/// controller and a real 0 reading look the same. The setter writes AVC_Obj.DoubleValue
		/// whether the controller is online or not.
		/// </summary>
		public double AVC
		{
			get
			{
				if (false == Online)
					return 0;
				return (double)AVC_Obj.DoubleValue;
			}
			set
			{
				AVC_Obj.DoubleValue = value;
			}
		}

		/// <summary>
		/// AVC_Obj is declared after AVC but is assigned in the constructor, before any property
		/// can be used. Its public setter lets outside code swap the object that AVC and AVC_Raw
		/// use.
		/// </summary>
		public OutAnalogPort AVC_Obj
		{
			get;
			set;
		}

		/// <summary>
		/// This is the raw view of the same analog output. The getter casts Int64Value to ushort,
		/// which keeps only the low 16 bits; for example, 70,000 reads back as 70,000 minus 65,536,
		/// which is 4,464. Offline it returns 0. The setter widens the ushort to long, so values
		/// from 0 to 65,535 are written unchanged.
		/// </summary>
		public ushort AVC_Raw
		{
			get
			{
				if (false == Online)
					return 0;
				return (ushort)AVC_Obj.Int64Value;
			}
			set
			{
				AVC_Obj.Int64Value = value;
			}
		}

		/// <summary>
		/// This is true only when Handwheel_AxisNo reads 0. Because it goes through the int cast,
		/// any raw value whose low 32 bits are all zero also counts as no axis.
		/// </summary>
		public bool Handwheel_None
		{
			get
			{
				return (0 == Handwheel_AxisNo);
			}
		}
	}
}
