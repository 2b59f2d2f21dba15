/*
 * Defines the LD22E_04 controller. Its constructor builds a fixed table of bit and analog port
 * objects, then creates ten feature modules, each given a reference to the controller and
 * registered with Add. Every port object is exposed twice: as an *_Obj property holding the port,
 * and as a plain bool, int or double property that reads or writes that port's value. Writes to an
 * input's wrapper are ignored. GetPortOffset, SetPortEmulate and GetBitPort find ports by property
 * name through reflection at run time, so renaming any port property changes which strings these
 * methods accept. All ports are assigned before the first module is constructed.
 */
using System;
using System.Collections.Generic;
using Device;

namespace Bravevia.MotionControl
{
	/// <summary>
	/// Registers the class through ControllerSubClassAttribute. The attribute carries the model
	/// string LD22E-04, the assembly file name, the full type name, ControllerType.Controller, a
	/// Chinese and an English display name, and a final true flag. The third string spells out this
	/// class's namespace and name exactly. A rename or namespace move therefore leaves the
	/// attribute naming a type that no longer exists, unless the string is edited to match.
	/// </summary>
	[ControllerSubClass("LD22E-04", "Lambda.dll", "Bravevia.MotionControl.LD22E_04",
				 ControllerType.Controller,
				 "朗达控制器",
				 "Lambda  Controller", true)]

	public class LD22E_04 : Controller
	{
		const string INMAP_CIPHER = "..2#11.............4###............";
		const string OUTMAP_CIPHER = "..2#11...............2#......";
		const string SYNOUTMAP_CIPHER = "11.....";
		/// <summary>
		/// Holds 32. The constructor also passes this constant wherever the number 32 falls in a
		/// port numbering run: the index of X16 (16 + 16), the first argument of X32, the second
		/// argument of Y12 (20 + 12) and the index of Y16 (16 + 16). Changing the constant would
		/// move those four ports out of their sequences while their neighbours stay where they are.
		/// </summary>
		const int NUMOF_AXIS = 32;

		/// <summary>
		/// Backing store for PortPrefixBases. It stays null until that property is first read, and
		/// then holds the one dictionary. Because the field is static, that single instance is
		/// shared by every LD22E_04 object in the process, not created per controller.
		/// </summary>
		static Dictionary<string, int> portPrefixBases;

		#region 虚液压缸
		/// <summary>
		/// Public field assigned once in the constructor: a DrillTap built with this controller and
		/// passed to Add. Assigning a different object here later does not call Add for it, so the
		/// registered module and this field would then refer to different objects.
		/// </summary>
		public DrillTap DrillTap;
		#endregion


		#region 拷贝曲线
		/// <summary>
		/// Assigned in the constructor to a DemarcateCurve bound to this controller and registered
		/// through Add. It is the second module created, right after DrillTap. Like the other
		/// module fields it is public and writable, and reassigning it does not register the new
		/// object.
		/// </summary>
		public DemarcateCurve DemarcateCurve;
		#endregion


		#region 飞剪
		/// <summary>
		/// Follow is created third and registered through Add immediately. HoldTime is then created
		/// and added straight after it, so the two sit next to each other in the module order.
		/// </summary>
		public Follow Follow;
		/// <summary>
		/// Built with this controller right after Follow and handed to Add in the same step. The
		/// reference stays here for direct access by callers.
		/// </summary>
		public HoldTime HoldTime;
		#endregion


		#region LambdaPlc
		/// <summary>
		/// Holds the LambdaPLC module. The constructor creates it fifth, after the DrillTap,
		/// DemarcateCurve, Follow and HoldTime modules, and registers it through Add before the
		/// Latch module is built.
		/// </summary>
		public LambdaPLC LambdaPlc;
		#endregion


		#region 飞剪
		/// <summary>
		/// Latch module, sixth in creation order. Like the others it receives this controller in
		/// its constructor, so every port property is already set when that constructor runs.
		/// </summary>
		public Latch Latch;
		#endregion


		#region 飞剪
		/// <summary>
		/// LDFlyCut module, created and added after Latch. It is one of the ten module objects the
		/// constructor registers through Add.
		/// </summary>
		public LDFlyCut LDFlyCut;
		#endregion


		/// <summary>
		/// PortConfig module. It is the only module whose constructor receives an extra argument
		/// besides this controller: the number 220 in the constructor body.
		/// </summary>
		public PortConfig PortConfig;

		#region 发送总脉冲
		/// <summary>
		/// SendTotalPulse module, created ninth and registered through Add just before
		/// FlyCutDiagnosis.
		/// </summary>
		public SendTotalPulse SendTotalPulse;
		#endregion


		#region 飞剪诊断
		/// <summary>
		/// FlyCutDiagnosis module. The constructor creates it last, so every other module has
		/// already been passed to Add when it is built.
		/// </summary>
		public FlyCutDiagnosis FlyCutDiagnosis;
		#endregion

		/// <summary>
		/// Needs an unsafe context for the m_pInPortAttributes offsets handed to each input port.
		/// The body runs in a fixed order: base setup with the bus, name and controller number;
		/// ConfigureBusServo; 214 input bit ports; 178 output bit ports; four analog inputs and one
		/// analog output; then ten modules. Each module is created with this and passed to Add.
		/// Keeping the ports first means no module constructor can see a null port property on this
		/// controller.
		/// </summary>
		public unsafe LD22E_04(PhoenixBus bus, string name, int CtrlNum)
			: base(bus, name, CtrlNum, true)
		{
			// First call after the base constructor, made before any port object exists. Its
			// arguments 40 and false go to the base class as they are.
			ConfigureBusServo(40, false);

			#region 输入
			// Sixteen SX inputs take indices 0–15 and get -1 in both leading numeric slots. In
			// every InBitPort call, the index argument equals the offset added to
			// m_pInPortAttributes, so the port at index n is paired with attribute slot n. Keep
			// the two numbers equal when inserting or moving an input port.
			SX00_Obj = new InBitPort(this, "SX00_Obj", -1, -1, 0, m_pInPortAttributes);
			SX01_Obj = new InBitPort(this, "SX01_Obj", -1, -1, 1, m_pInPortAttributes + 1);
			SX02_Obj = new InBitPort(this, "SX02_Obj", -1, -1, 2, m_pInPortAttributes + 2);
			SX03_Obj = new InBitPort(this, "SX03_Obj", -1, -1, 3, m_pInPortAttributes + 3);
			SX04_Obj = new InBitPort(this, "SX04_Obj", -1, -1, 4, m_pInPortAttributes + 4);
			SX05_Obj = new InBitPort(this, "SX05_Obj", -1, -1, 5, m_pInPortAttributes + 5);
			SX06_Obj = new InBitPort(this, "SX06_Obj", -1, -1, 6, m_pInPortAttributes + 6);
			SX07_Obj = new InBitPort(this, "SX07_Obj", -1, -1, 7, m_pInPortAttributes + 7);
			SX08_Obj = new InBitPort(this, "SX08_Obj", -1, -1, 8, m_pInPortAttributes + 8);
			SX09_Obj = new InBitPort(this, "SX09_Obj", -1, -1, 9, m_pInPortAttributes + 9);
			SX10_Obj = new InBitPort(this, "SX10_Obj", -1, -1, 10, m_pInPortAttributes + 10);
			SX11_Obj = new InBitPort(this, "SX11_Obj", -1, -1, 11, m_pInPortAttributes + 11);
			SX12_Obj = new InBitPort(this, "SX12_Obj", -1, -1, 12, m_pInPortAttributes + 12);
			SX13_Obj = new InBitPort(this, "SX13_Obj", -1, -1, 13, m_pInPortAttributes + 13);
			SX14_Obj = new InBitPort(this, "SX14_Obj", -1, -1, 14, m_pInPortAttributes + 14);
			SX15_Obj = new InBitPort(this, "SX15_Obj", -1, -1, 15, m_pInPortAttributes + 15);
			// X00–X37 follow three linked rules: the first argument is the port number, the second
			// is port number + 36, and the index is port number + 16. For example, X05 gets 5, 41
			// and 21. The +16 matches the value PortPrefixBases stores for the X prefix. X37 at
			// index 53 is the last one; indices 54 and 55 are never created before the alarm block
			// starts at 56.
			X00_Obj = new InBitPort(this, "X00_Obj", 0, 36, 16, m_pInPortAttributes + 16);
			X01_Obj = new InBitPort(this, "X01_Obj", 1, 37, 17, m_pInPortAttributes + 17);
			X02_Obj = new InBitPort(this, "X02_Obj", 2, 38, 18, m_pInPortAttributes + 18);
			X03_Obj = new InBitPort(this, "X03_Obj", 3, 39, 19, m_pInPortAttributes + 19);
			X04_Obj = new InBitPort(this, "X04_Obj", 4, 40, 20, m_pInPortAttributes + 20);
			X05_Obj = new InBitPort(this, "X05_Obj", 5, 41, 21, m_pInPortAttributes + 21);
			X06_Obj = new InBitPort(this, "X06_Obj", 6, 42, 22, m_pInPortAttributes + 22);
			X07_Obj = new InBitPort(this, "X07_Obj", 7, 43, 23, m_pInPortAttributes + 23);
			X08_Obj = new InBitPort(this, "X08_Obj", 8, 44, 24, m_pInPortAttributes + 24);
			X09_Obj = new InBitPort(this, "X09_Obj", 9, 45, 25, m_pInPortAttributes + 25);
			X10_Obj = new InBitPort(this, "X10_Obj", 10, 46, 26, m_pInPortAttributes + 26);
			X11_Obj = new InBitPort(this, "X11_Obj", 11, 47, 27, m_pInPortAttributes + 27);
			X12_Obj = new InBitPort(this, "X12_Obj", 12, 48, 28, m_pInPortAttributes + 28);
			X13_Obj = new InBitPort(this, "X13_Obj", 13, 49, 29, m_pInPortAttributes + 29);
			X14_Obj = new InBitPort(this, "X14_Obj", 14, 50, 30, m_pInPortAttributes + 30);
			X15_Obj = new InBitPort(this, "X15_Obj", 15, 51, 31, m_pInPortAttributes + 31);
			// NUMOF_AXIS supplies the 32 that the +16 rule gives for X16. It is used both as the
			// index and as the attribute offset, so the two still match.
			X16_Obj = new InBitPort(this, "X16_Obj", 16, 52, NUMOF_AXIS, m_pInPortAttributes + NUMOF_AXIS);
			X17_Obj = new InBitPort(this, "X17_Obj", 17, 53, 33, m_pInPortAttributes + 33);
			X18_Obj = new InBitPort(this, "X18_Obj", 18, 54, 34, m_pInPortAttributes + 34);
			X19_Obj = new InBitPort(this, "X19_Obj", 19, 55, 35, m_pInPortAttributes + 35);
			X20_Obj = new InBitPort(this, "X20_Obj", 20, 56, 36, m_pInPortAttributes + 36);
			X21_Obj = new InBitPort(this, "X21_Obj", 21, 57, 37, m_pInPortAttributes + 37);
			X22_Obj = new InBitPort(this, "X22_Obj", 22, 58, 38, m_pInPortAttributes + 38);
			X23_Obj = new InBitPort(this, "X23_Obj", 23, 59, 39, m_pInPortAttributes + 39);
			X24_Obj = new InBitPort(this, "X24_Obj", 24, 60, 40, m_pInPortAttributes + 40);
			X25_Obj = new InBitPort(this, "X25_Obj", 25, 61, 41, m_pInPortAttributes + 41);
			X26_Obj = new InBitPort(this, "X26_Obj", 26, 62, 42, m_pInPortAttributes + 42);
			X27_Obj = new InBitPort(this, "X27_Obj", 27, 63, 43, m_pInPortAttributes + 43);
			X28_Obj = new InBitPort(this, "X28_Obj", 28, 64, 44, m_pInPortAttributes + 44);
			X29_Obj = new InBitPort(this, "X29_Obj", 29, 65, 45, m_pInPortAttributes + 45);
			X30_Obj = new InBitPort(this, "X30_Obj", 30, 66, 46, m_pInPortAttributes + 46);
			X31_Obj = new InBitPort(this, "X31_Obj", 31, 67, 47, m_pInPortAttributes + 47);
			// NUMOF_AXIS here is the first argument, the value X32 gets under the port-number
			// rule. Its second argument 68 (32 + 36) and index 48 (32 + 16) follow the other rules
			// as usual.
			X32_Obj = new InBitPort(this, "X32_Obj", NUMOF_AXIS, 68, 48, m_pInPortAttributes + 48);
			X33_Obj = new InBitPort(this, "X33_Obj", 33, 69, 49, m_pInPortAttributes + 49);
			X34_Obj = new InBitPort(this, "X34_Obj", 34, 70, 50, m_pInPortAttributes + 50);
			X35_Obj = new InBitPort(this, "X35_Obj", 35, 71, 51, m_pInPortAttributes + 51);
			X36_Obj = new InBitPort(this, "X36_Obj", 36, 72, 52, m_pInPortAttributes + 52);
			X37_Obj = new InBitPort(this, "X37_Obj", 37, 73, 53, m_pInPortAttributes + 53);
			// Axis alarm inputs use index 56 + axis, from Axis0 at 56 to Axis31 at 87, with -1 as
			// the second argument. Their first arguments count up 40–55 for axes 0–15 only; from
			// axis 16 on, the values break away from that run, as the following rows show.
			Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 40, -1, 56, m_pInPortAttributes + 56);
			Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 41, -1, 57, m_pInPortAttributes + 57);
			Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 42, -1, 58, m_pInPortAttributes + 58);
			Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 43, -1, 59, m_pInPortAttributes + 59);
			Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 44, -1, 60, m_pInPortAttributes + 60);
			Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 45, -1, 61, m_pInPortAttributes + 61);
			Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", 46, -1, 62, m_pInPortAttributes + 62);
			Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", 47, -1, 63, m_pInPortAttributes + 63);
			Axis8_Alarm_Obj = new InBitPort(this, "Axis8_Alarm_Obj", 48, -1, 64, m_pInPortAttributes + 64);
			Axis9_Alarm_Obj = new InBitPort(this, "Axis9_Alarm_Obj", 49, -1, 65, m_pInPortAttributes + 65);
			Axis10_Alarm_Obj = new InBitPort(this, "Axis10_Alarm_Obj", 50, -1, 66, m_pInPortAttributes + 66);
			Axis11_Alarm_Obj = new InBitPort(this, "Axis11_Alarm_Obj", 51, -1, 67, m_pInPortAttributes + 67);
			Axis12_Alarm_Obj = new InBitPort(this, "Axis12_Alarm_Obj", 52, -1, 68, m_pInPortAttributes + 68);
			Axis13_Alarm_Obj = new InBitPort(this, "Axis13_Alarm_Obj", 53, -1, 69, m_pInPortAttributes + 69);
			Axis14_Alarm_Obj = new InBitPort(this, "Axis14_Alarm_Obj", 54, -1, 70, m_pInPortAttributes + 70);
			Axis15_Alarm_Obj = new InBitPort(this, "Axis15_Alarm_Obj", 55, -1, 71, m_pInPortAttributes + 71);
			// Axis16 takes 38, the value right after X37's first argument of 37. The run's next
			// value, 56, is the first argument of Axis0_Zero.
			Axis16_Alarm_Obj = new InBitPort(this, "Axis16_Alarm_Obj", 38, -1, 72, m_pInPortAttributes + 72);
			// Axes 17 and 18 take 94 and 95, the top two values of the 80–95 range that these
			// alarms share with the handwheel inputs further down.
			Axis17_Alarm_Obj = new InBitPort(this, "Axis17_Alarm_Obj", 94, -1, 73, m_pInPortAttributes + 73);
			Axis18_Alarm_Obj = new InBitPort(this, "Axis18_Alarm_Obj", 95, -1, 74, m_pInPortAttributes + 74);
			// Axes 19–23 take 83–87, between the handwheel ratio values 80–82 and the handwheel
			// axis values 88–93. Checked across every input bit port, no first-argument value
			// other than -1 appears twice.
			Axis19_Alarm_Obj = new InBitPort(this, "Axis19_Alarm_Obj", 83, -1, 75, m_pInPortAttributes + 75);
			Axis20_Alarm_Obj = new InBitPort(this, "Axis20_Alarm_Obj", 84, -1, 76, m_pInPortAttributes + 76);
			Axis21_Alarm_Obj = new InBitPort(this, "Axis21_Alarm_Obj", 85, -1, 77, m_pInPortAttributes + 77);
			Axis22_Alarm_Obj = new InBitPort(this, "Axis22_Alarm_Obj", 86, -1, 78, m_pInPortAttributes + 78);
			Axis23_Alarm_Obj = new InBitPort(this, "Axis23_Alarm_Obj", 87, -1, 79, m_pInPortAttributes + 79);
			// Alarms for axes 24–31 pass -1 in both numeric slots. They still occupy indices 80–87
			// and their attribute slots, so those positions cannot be reused by another input.
			Axis24_Alarm_Obj = new InBitPort(this, "Axis24_Alarm_Obj", -1, -1, 80, m_pInPortAttributes + 80);
			Axis25_Alarm_Obj = new InBitPort(this, "Axis25_Alarm_Obj", -1, -1, 81, m_pInPortAttributes + 81);
			Axis26_Alarm_Obj = new InBitPort(this, "Axis26_Alarm_Obj", -1, -1, 82, m_pInPortAttributes + 82);
			Axis27_Alarm_Obj = new InBitPort(this, "Axis27_Alarm_Obj", -1, -1, 83, m_pInPortAttributes + 83);
			Axis28_Alarm_Obj = new InBitPort(this, "Axis28_Alarm_Obj", -1, -1, 84, m_pInPortAttributes + 84);
			Axis29_Alarm_Obj = new InBitPort(this, "Axis29_Alarm_Obj", -1, -1, 85, m_pInPortAttributes + 85);
			Axis30_Alarm_Obj = new InBitPort(this, "Axis30_Alarm_Obj", -1, -1, 86, m_pInPortAttributes + 86);
			Axis31_Alarm_Obj = new InBitPort(this, "Axis31_Alarm_Obj", -1, -1, 87, m_pInPortAttributes + 87);
			// Axis zero inputs use index 88 + axis (88–119) and -1 as the second argument. For
			// axes 0–15 the first argument is 56 + axis, giving 56–71; for example, Axis3_Zero
			// gets 59 and index 91.
			Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 56, -1, 88, m_pInPortAttributes + 88);
			Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 57, -1, 89, m_pInPortAttributes + 89);
			Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 58, -1, 90, m_pInPortAttributes + 90);
			Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 59, -1, 91, m_pInPortAttributes + 91);
			Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 60, -1, 92, m_pInPortAttributes + 92);
			Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 61, -1, 93, m_pInPortAttributes + 93);
			Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", 62, -1, 94, m_pInPortAttributes + 94);
			Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 63, -1, 95, m_pInPortAttributes + 95);
			Axis8_Zero_Obj = new InBitPort(this, "Axis8_Zero_Obj", 64, -1, 96, m_pInPortAttributes + 96);
			Axis9_Zero_Obj = new InBitPort(this, "Axis9_Zero_Obj", 65, -1, 97, m_pInPortAttributes + 97);
			Axis10_Zero_Obj = new InBitPort(this, "Axis10_Zero_Obj", 66, -1, 98, m_pInPortAttributes + 98);
			Axis11_Zero_Obj = new InBitPort(this, "Axis11_Zero_Obj", 67, -1, 99, m_pInPortAttributes + 99);
			Axis12_Zero_Obj = new InBitPort(this, "Axis12_Zero_Obj", 68, -1, 100, m_pInPortAttributes + 100);
			Axis13_Zero_Obj = new InBitPort(this, "Axis13_Zero_Obj", 69, -1, 101, m_pInPortAttributes + 101);
			Axis14_Zero_Obj = new InBitPort(this, "Axis14_Zero_Obj", 70, -1, 102, m_pInPortAttributes + 102);
			Axis15_Zero_Obj = new InBitPort(this, "Axis15_Zero_Obj", 71, -1, 103, m_pInPortAttributes + 103);
			// For axes 16–23 the first argument jumps to 120–127 (104 + axis). The index keeps its
			// 88 + axis rule, e.g. Axis20_Zero gets 124 and index 108.
			Axis16_Zero_Obj = new InBitPort(this, "Axis16_Zero_Obj", 120, -1, 104, m_pInPortAttributes + 104);
			Axis17_Zero_Obj = new InBitPort(this, "Axis17_Zero_Obj", 121, -1, 105, m_pInPortAttributes + 105);
			Axis18_Zero_Obj = new InBitPort(this, "Axis18_Zero_Obj", 122, -1, 106, m_pInPortAttributes + 106);
			Axis19_Zero_Obj = new InBitPort(this, "Axis19_Zero_Obj", 123, -1, 107, m_pInPortAttributes + 107);
			Axis20_Zero_Obj = new InBitPort(this, "Axis20_Zero_Obj", 124, -1, 108, m_pInPortAttributes + 108);
			Axis21_Zero_Obj = new InBitPort(this, "Axis21_Zero_Obj", 125, -1, 109, m_pInPortAttributes + 109);
			Axis22_Zero_Obj = new InBitPort(this, "Axis22_Zero_Obj", 126, -1, 110, m_pInPortAttributes + 110);
			Axis23_Zero_Obj = new InBitPort(this, "Axis23_Zero_Obj", 127, -1, 111, m_pInPortAttributes + 111);
			// Axes 24–31 zero inputs get -1 in both numeric slots and keep indices 112–119.
			Axis24_Zero_Obj = new InBitPort(this, "Axis24_Zero_Obj", -1, -1, 112, m_pInPortAttributes + 112);
			Axis25_Zero_Obj = new InBitPort(this, "Axis25_Zero_Obj", -1, -1, 113, m_pInPortAttributes + 113);
			Axis26_Zero_Obj = new InBitPort(this, "Axis26_Zero_Obj", -1, -1, 114, m_pInPortAttributes + 114);
			Axis27_Zero_Obj = new InBitPort(this, "Axis27_Zero_Obj", -1, -1, 115, m_pInPortAttributes + 115);
			Axis28_Zero_Obj = new InBitPort(this, "Axis28_Zero_Obj", -1, -1, 116, m_pInPortAttributes + 116);
			Axis29_Zero_Obj = new InBitPort(this, "Axis29_Zero_Obj", -1, -1, 117, m_pInPortAttributes + 117);
			Axis30_Zero_Obj = new InBitPort(this, "Axis30_Zero_Obj", -1, -1, 118, m_pInPortAttributes + 118);
			Axis31_Zero_Obj = new InBitPort(this, "Axis31_Zero_Obj", -1, -1, 119, m_pInPortAttributes + 119);
			// Eight handwheel ratio bits sit at indices 120–127. Only bits 0–2 carry first
			// arguments, 80–82; their second argument is -1 like every other port from the alarm
			// block onward.
			Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 80, -1, 120, m_pInPortAttributes + 120);
			Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 81, -1, 121, m_pInPortAttributes + 121);
			Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 82, -1, 122, m_pInPortAttributes + 122);
			// Ratio bits 3–7 pass -1 in both numeric slots while still holding indices 123–127.
			Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", -1, -1, 123, m_pInPortAttributes + 123);
			Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", -1, -1, 124, m_pInPortAttributes + 124);
			Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", -1, -1, 125, m_pInPortAttributes + 125);
			Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", -1, -1, 126, m_pInPortAttributes + 126);
			Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", -1, -1, 127, m_pInPortAttributes + 127);
			// Handwheel axis bits use indices 128–135. Bits 0–5 take first arguments 88–93, and
			// bits 6 and 7 get -1.
			Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 88, -1, 128, m_pInPortAttributes + 128);
			Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 89, -1, 129, m_pInPortAttributes + 129);
			Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 90, -1, 130, m_pInPortAttributes + 130);
			Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 91, -1, 131, m_pInPortAttributes + 131);
			Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 92, -1, 132, m_pInPortAttributes + 132);
			Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 93, -1, 133, m_pInPortAttributes + 133);
			Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", -1, -1, 134, m_pInPortAttributes + 134);
			Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", -1, -1, 135, m_pInPortAttributes + 135);
			// Hold-state inputs run from index 136 (Axis0) to 167 (Axis31), with -1 in both
			// numeric slots for all 32. The same index numbers are given to the HoldEnable output
			// ports, each axis at the same number on the input and output side.
			Axis0_HoldState_Obj = new InBitPort(this, "Axis0_HoldState_Obj", -1, -1, 136, m_pInPortAttributes + 136);
			Axis1_HoldState_Obj = new InBitPort(this, "Axis1_HoldState_Obj", -1, -1, 137, m_pInPortAttributes + 137);
			Axis2_HoldState_Obj = new InBitPort(this, "Axis2_HoldState_Obj", -1, -1, 138, m_pInPortAttributes + 138);
			Axis3_HoldState_Obj = new InBitPort(this, "Axis3_HoldState_Obj", -1, -1, 139, m_pInPortAttributes + 139);
			Axis4_HoldState_Obj = new InBitPort(this, "Axis4_HoldState_Obj", -1, -1, 140, m_pInPortAttributes + 140);
			Axis5_HoldState_Obj = new InBitPort(this, "Axis5_HoldState_Obj", -1, -1, 141, m_pInPortAttributes + 141);
			Axis6_HoldState_Obj = new InBitPort(this, "Axis6_HoldState_Obj", -1, -1, 142, m_pInPortAttributes + 142);
			Axis7_HoldState_Obj = new InBitPort(this, "Axis7_HoldState_Obj", -1, -1, 143, m_pInPortAttributes + 143);
			Axis8_HoldState_Obj = new InBitPort(this, "Axis8_HoldState_Obj", -1, -1, 144, m_pInPortAttributes + 144);
			Axis9_HoldState_Obj = new InBitPort(this, "Axis9_HoldState_Obj", -1, -1, 145, m_pInPortAttributes + 145);
			Axis10_HoldState_Obj = new InBitPort(this, "Axis10_HoldState_Obj", -1, -1, 146, m_pInPortAttributes + 146);
			Axis11_HoldState_Obj = new InBitPort(this, "Axis11_HoldState_Obj", -1, -1, 147, m_pInPortAttributes + 147);
			Axis12_HoldState_Obj = new InBitPort(this, "Axis12_HoldState_Obj", -1, -1, 148, m_pInPortAttributes + 148);
			Axis13_HoldState_Obj = new InBitPort(this, "Axis13_HoldState_Obj", -1, -1, 149, m_pInPortAttributes + 149);
			Axis14_HoldState_Obj = new InBitPort(this, "Axis14_HoldState_Obj", -1, -1, 150, m_pInPortAttributes + 150);
			Axis15_HoldState_Obj = new InBitPort(this, "Axis15_HoldState_Obj", -1, -1, 151, m_pInPortAttributes + 151);
			Axis16_HoldState_Obj = new InBitPort(this, "Axis16_HoldState_Obj", -1, -1, 152, m_pInPortAttributes + 152);
			Axis17_HoldState_Obj = new InBitPort(this, "Axis17_HoldState_Obj", -1, -1, 153, m_pInPortAttributes + 153);
			Axis18_HoldState_Obj = new InBitPort(this, "Axis18_HoldState_Obj", -1, -1, 154, m_pInPortAttributes + 154);
			Axis19_HoldState_Obj = new InBitPort(this, "Axis19_HoldState_Obj", -1, -1, 155, m_pInPortAttributes + 155);
			Axis20_HoldState_Obj = new InBitPort(this, "Axis20_HoldState_Obj", -1, -1, 156, m_pInPortAttributes + 156);
			Axis21_HoldState_Obj = new InBitPort(this, "Axis21_HoldState_Obj", -1, -1, 157, m_pInPortAttributes + 157);
			Axis22_HoldState_Obj = new InBitPort(this, "Axis22_HoldState_Obj", -1, -1, 158, m_pInPortAttributes + 158);
			Axis23_HoldState_Obj = new InBitPort(this, "Axis23_HoldState_Obj", -1, -1, 159, m_pInPortAttributes + 159);
			Axis24_HoldState_Obj = new InBitPort(this, "Axis24_HoldState_Obj", -1, -1, 160, m_pInPortAttributes + 160);
			Axis25_HoldState_Obj = new InBitPort(this, "Axis25_HoldState_Obj", -1, -1, 161, m_pInPortAttributes + 161);
			Axis26_HoldState_Obj = new InBitPort(this, "Axis26_HoldState_Obj", -1, -1, 162, m_pInPortAttributes + 162);
			Axis27_HoldState_Obj = new InBitPort(this, "Axis27_HoldState_Obj", -1, -1, 163, m_pInPortAttributes + 163);
			Axis28_HoldState_Obj = new InBitPort(this, "Axis28_HoldState_Obj", -1, -1, 164, m_pInPortAttributes + 164);
			Axis29_HoldState_Obj = new InBitPort(this, "Axis29_HoldState_Obj", -1, -1, 165, m_pInPortAttributes + 165);
			Axis30_HoldState_Obj = new InBitPort(this, "Axis30_HoldState_Obj", -1, -1, 166, m_pInPortAttributes + 166);
			Axis31_HoldState_Obj = new InBitPort(this, "Axis31_HoldState_Obj", -1, -1, 167, m_pInPortAttributes + 167);
			// Forty-eight FIn inputs fill indices 168–215 with -1 in both numeric slots. FIn47 at
			// 215 is the highest input index; the sixteen FOut outputs reuse 168–183 on the output
			// side.
			FIn0_Obj = new InBitPort(this, "FIn0_Obj", -1, -1, 168, m_pInPortAttributes + 168);
			FIn1_Obj = new InBitPort(this, "FIn1_Obj", -1, -1, 169, m_pInPortAttributes + 169);
			FIn2_Obj = new InBitPort(this, "FIn2_Obj", -1, -1, 170, m_pInPortAttributes + 170);
			FIn3_Obj = new InBitPort(this, "FIn3_Obj", -1, -1, 171, m_pInPortAttributes + 171);
			FIn4_Obj = new InBitPort(this, "FIn4_Obj", -1, -1, 172, m_pInPortAttributes + 172);
			FIn5_Obj = new InBitPort(this, "FIn5_Obj", -1, -1, 173, m_pInPortAttributes + 173);
			FIn6_Obj = new InBitPort(this, "FIn6_Obj", -1, -1, 174, m_pInPortAttributes + 174);
			FIn7_Obj = new InBitPort(this, "FIn7_Obj", -1, -1, 175, m_pInPortAttributes + 175);
			FIn8_Obj = new InBitPort(this, "FIn8_Obj", -1, -1, 176, m_pInPortAttributes + 176);
			FIn9_Obj = new InBitPort(this, "FIn9_Obj", -1, -1, 177, m_pInPortAttributes + 177);
			FIn10_Obj = new InBitPort(this, "FIn10_Obj", -1, -1, 178, m_pInPortAttributes + 178);
			FIn11_Obj = new InBitPort(this, "FIn11_Obj", -1, -1, 179, m_pInPortAttributes + 179);
			FIn12_Obj = new InBitPort(this, "FIn12_Obj", -1, -1, 180, m_pInPortAttributes + 180);
			FIn13_Obj = new InBitPort(this, "FIn13_Obj", -1, -1, 181, m_pInPortAttributes + 181);
			FIn14_Obj = new InBitPort(this, "FIn14_Obj", -1, -1, 182, m_pInPortAttributes + 182);
			FIn15_Obj = new InBitPort(this, "FIn15_Obj", -1, -1, 183, m_pInPortAttributes + 183);
			FIn16_Obj = new InBitPort(this, "FIn16_Obj", -1, -1, 184, m_pInPortAttributes + 184);
			FIn17_Obj = new InBitPort(this, "FIn17_Obj", -1, -1, 185, m_pInPortAttributes + 185);
			FIn18_Obj = new InBitPort(this, "FIn18_Obj", -1, -1, 186, m_pInPortAttributes + 186);
			FIn19_Obj = new InBitPort(this, "FIn19_Obj", -1, -1, 187, m_pInPortAttributes + 187);
			FIn20_Obj = new InBitPort(this, "FIn20_Obj", -1, -1, 188, m_pInPortAttributes + 188);
			FIn21_Obj = new InBitPort(this, "FIn21_Obj", -1, -1, 189, m_pInPortAttributes + 189);
			FIn22_Obj = new InBitPort(this, "FIn22_Obj", -1, -1, 190, m_pInPortAttributes + 190);
			FIn23_Obj = new InBitPort(this, "FIn23_Obj", -1, -1, 191, m_pInPortAttributes + 191);
			FIn24_Obj = new InBitPort(this, "FIn24_Obj", -1, -1, 192, m_pInPortAttributes + 192);
			FIn25_Obj = new InBitPort(this, "FIn25_Obj", -1, -1, 193, m_pInPortAttributes + 193);
			FIn26_Obj = new InBitPort(this, "FIn26_Obj", -1, -1, 194, m_pInPortAttributes + 194);
			FIn27_Obj = new InBitPort(this, "FIn27_Obj", -1, -1, 195, m_pInPortAttributes + 195);
			FIn28_Obj = new InBitPort(this, "FIn28_Obj", -1, -1, 196, m_pInPortAttributes + 196);
			FIn29_Obj = new InBitPort(this, "FIn29_Obj", -1, -1, 197, m_pInPortAttributes + 197);
			FIn30_Obj = new InBitPort(this, "FIn30_Obj", -1, -1, 198, m_pInPortAttributes + 198);
			FIn31_Obj = new InBitPort(this, "FIn31_Obj", -1, -1, 199, m_pInPortAttributes + 199);
			FIn32_Obj = new InBitPort(this, "FIn32_Obj", -1, -1, 200, m_pInPortAttributes + 200);
			FIn33_Obj = new InBitPort(this, "FIn33_Obj", -1, -1, 201, m_pInPortAttributes + 201);
			FIn34_Obj = new InBitPort(this, "FIn34_Obj", -1, -1, 202, m_pInPortAttributes + 202);
			FIn35_Obj = new InBitPort(this, "FIn35_Obj", -1, -1, 203, m_pInPortAttributes + 203);
			FIn36_Obj = new InBitPort(this, "FIn36_Obj", -1, -1, 204, m_pInPortAttributes + 204);
			FIn37_Obj = new InBitPort(this, "FIn37_Obj", -1, -1, 205, m_pInPortAttributes + 205);
			FIn38_Obj = new InBitPort(this, "FIn38_Obj", -1, -1, 206, m_pInPortAttributes + 206);
			FIn39_Obj = new InBitPort(this, "FIn39_Obj", -1, -1, 207, m_pInPortAttributes + 207);
			FIn40_Obj = new InBitPort(this, "FIn40_Obj", -1, -1, 208, m_pInPortAttributes + 208);
			FIn41_Obj = new InBitPort(this, "FIn41_Obj", -1, -1, 209, m_pInPortAttributes + 209);
			FIn42_Obj = new InBitPort(this, "FIn42_Obj", -1, -1, 210, m_pInPortAttributes + 210);
			FIn43_Obj = new InBitPort(this, "FIn43_Obj", -1, -1, 211, m_pInPortAttributes + 211);
			FIn44_Obj = new InBitPort(this, "FIn44_Obj", -1, -1, 212, m_pInPortAttributes + 212);
			FIn45_Obj = new InBitPort(this, "FIn45_Obj", -1, -1, 213, m_pInPortAttributes + 213);
			FIn46_Obj = new InBitPort(this, "FIn46_Obj", -1, -1, 214, m_pInPortAttributes + 214);
			FIn47_Obj = new InBitPort(this, "FIn47_Obj", -1, -1, 215, m_pInPortAttributes + 215);

			#endregion

			#region 输出

			// Output bit ports take no attribute pointer: after this and the name they pass two
			// numbers and an index. SY00–SY07 get first arguments 72–79 and indices 0–7. Among all
			// bit ports, first arguments 72–79 and 96–113 appear only on outputs; the inputs leave
			// those values free, along with 39 and 114–119.
			SY00_Obj = new OutBitPort(this, "SY00_Obj", 72, -1, 0);
			SY01_Obj = new OutBitPort(this, "SY01_Obj", 73, -1, 1);
			SY02_Obj = new OutBitPort(this, "SY02_Obj", 74, -1, 2);
			SY03_Obj = new OutBitPort(this, "SY03_Obj", 75, -1, 3);
			SY04_Obj = new OutBitPort(this, "SY04_Obj", 76, -1, 4);
			SY05_Obj = new OutBitPort(this, "SY05_Obj", 77, -1, 5);
			SY06_Obj = new OutBitPort(this, "SY06_Obj", 78, -1, 6);
			SY07_Obj = new OutBitPort(this, "SY07_Obj", 79, -1, 7);
			// SY08–SY15 pass -1 in both numeric slots and keep indices 8–15.
			SY08_Obj = new OutBitPort(this, "SY08_Obj", -1, -1, 8);
			SY09_Obj = new OutBitPort(this, "SY09_Obj", -1, -1, 9);
			SY10_Obj = new OutBitPort(this, "SY10_Obj", -1, -1, 10);
			SY11_Obj = new OutBitPort(this, "SY11_Obj", -1, -1, 11);
			SY12_Obj = new OutBitPort(this, "SY12_Obj", -1, -1, 12);
			SY13_Obj = new OutBitPort(this, "SY13_Obj", -1, -1, 13);
			SY14_Obj = new OutBitPort(this, "SY14_Obj", -1, -1, 14);
			SY15_Obj = new OutBitPort(this, "SY15_Obj", -1, -1, 15);
			// Y00–Y17 follow three rules: first argument 96 + n, second argument 20 + n, index 16
			// + n. For example, Y05 gets 101, 25 and 21. The 16 + n index matches the Y entry in
			// PortPrefixBases. Y17 at index 33 is the last; 34–39 are not created before
			// Axis0_Enable at 40.
			Y00_Obj = new OutBitPort(this, "Y00_Obj", 96, 20, 16);
			Y01_Obj = new OutBitPort(this, "Y01_Obj", 97, 21, 17);
			Y02_Obj = new OutBitPort(this, "Y02_Obj", 98, 22, 18);
			Y03_Obj = new OutBitPort(this, "Y03_Obj", 99, 23, 19);
			Y04_Obj = new OutBitPort(this, "Y04_Obj", 100, 24, 20);
			Y05_Obj = new OutBitPort(this, "Y05_Obj", 101, 25, 21);
			Y06_Obj = new OutBitPort(this, "Y06_Obj", 102, 26, 22);
			Y07_Obj = new OutBitPort(this, "Y07_Obj", 103, 27, 23);
			Y08_Obj = new OutBitPort(this, "Y08_Obj", 104, 28, 24);
			Y09_Obj = new OutBitPort(this, "Y09_Obj", 105, 29, 25);
			Y10_Obj = new OutBitPort(this, "Y10_Obj", 106, 30, 26);
			Y11_Obj = new OutBitPort(this, "Y11_Obj", 107, 31, 27);
			// NUMOF_AXIS provides the second argument 32 that the 20 + n rule gives for Y12; the
			// first argument 108 and index 28 follow their own rules.
			Y12_Obj = new OutBitPort(this, "Y12_Obj", 108, NUMOF_AXIS, 28);
			Y13_Obj = new OutBitPort(this, "Y13_Obj", 109, 33, 29);
			Y14_Obj = new OutBitPort(this, "Y14_Obj", 110, 34, 30);
			Y15_Obj = new OutBitPort(this, "Y15_Obj", 111, 35, 31);
			// NUMOF_AXIS is Y16's index, 16 + 16 = 32 under the index rule.
			Y16_Obj = new OutBitPort(this, "Y16_Obj", 112, 36, NUMOF_AXIS);
			Y17_Obj = new OutBitPort(this, "Y17_Obj", 113, 37, 33);
			// Enable outputs take index 40 + axis, 40–71, and pass -1 in both numeric slots. The
			// same block layout repeats for each following per-axis output group, each group 32
			// indices wide.
			Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, -1, 40);
			Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, -1, 41);
			Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, -1, 42);
			Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, -1, 43);
			Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, -1, 44);
			Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, -1, 45);
			Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, -1, 46);
			Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, -1, 47);
			Axis8_Enable_Obj = new OutBitPort(this, "Axis8_Enable_Obj", -1, -1, 48);
			Axis9_Enable_Obj = new OutBitPort(this, "Axis9_Enable_Obj", -1, -1, 49);
			Axis10_Enable_Obj = new OutBitPort(this, "Axis10_Enable_Obj", -1, -1, 50);
			Axis11_Enable_Obj = new OutBitPort(this, "Axis11_Enable_Obj", -1, -1, 51);
			Axis12_Enable_Obj = new OutBitPort(this, "Axis12_Enable_Obj", -1, -1, 52);
			Axis13_Enable_Obj = new OutBitPort(this, "Axis13_Enable_Obj", -1, -1, 53);
			Axis14_Enable_Obj = new OutBitPort(this, "Axis14_Enable_Obj", -1, -1, 54);
			Axis15_Enable_Obj = new OutBitPort(this, "Axis15_Enable_Obj", -1, -1, 55);
			Axis16_Enable_Obj = new OutBitPort(this, "Axis16_Enable_Obj", -1, -1, 56);
			Axis17_Enable_Obj = new OutBitPort(this, "Axis17_Enable_Obj", -1, -1, 57);
			Axis18_Enable_Obj = new OutBitPort(this, "Axis18_Enable_Obj", -1, -1, 58);
			Axis19_Enable_Obj = new OutBitPort(this, "Axis19_Enable_Obj", -1, -1, 59);
			Axis20_Enable_Obj = new OutBitPort(this, "Axis20_Enable_Obj", -1, -1, 60);
			Axis21_Enable_Obj = new OutBitPort(this, "Axis21_Enable_Obj", -1, -1, 61);
			Axis22_Enable_Obj = new OutBitPort(this, "Axis22_Enable_Obj", -1, -1, 62);
			Axis23_Enable_Obj = new OutBitPort(this, "Axis23_Enable_Obj", -1, -1, 63);
			Axis24_Enable_Obj = new OutBitPort(this, "Axis24_Enable_Obj", -1, -1, 64);
			Axis25_Enable_Obj = new OutBitPort(this, "Axis25_Enable_Obj", -1, -1, 65);
			Axis26_Enable_Obj = new OutBitPort(this, "Axis26_Enable_Obj", -1, -1, 66);
			Axis27_Enable_Obj = new OutBitPort(this, "Axis27_Enable_Obj", -1, -1, 67);
			Axis28_Enable_Obj = new OutBitPort(this, "Axis28_Enable_Obj", -1, -1, 68);
			Axis29_Enable_Obj = new OutBitPort(this, "Axis29_Enable_Obj", -1, -1, 69);
			Axis30_Enable_Obj = new OutBitPort(this, "Axis30_Enable_Obj", -1, -1, 70);
			Axis31_Enable_Obj = new OutBitPort(this, "Axis31_Enable_Obj", -1, -1, 71);
			// On outputs continue at index 72 + axis (72–103) with -1 in both numeric slots.
			Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, -1, 72);
			Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, -1, 73);
			Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, -1, 74);
			Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, -1, 75);
			Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, -1, 76);
			Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, -1, 77);
			Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, -1, 78);
			Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, -1, 79);
			Axis8_On_Obj = new OutBitPort(this, "Axis8_On_Obj", -1, -1, 80);
			Axis9_On_Obj = new OutBitPort(this, "Axis9_On_Obj", -1, -1, 81);
			Axis10_On_Obj = new OutBitPort(this, "Axis10_On_Obj", -1, -1, 82);
			Axis11_On_Obj = new OutBitPort(this, "Axis11_On_Obj", -1, -1, 83);
			Axis12_On_Obj = new OutBitPort(this, "Axis12_On_Obj", -1, -1, 84);
			Axis13_On_Obj = new OutBitPort(this, "Axis13_On_Obj", -1, -1, 85);
			Axis14_On_Obj = new OutBitPort(this, "Axis14_On_Obj", -1, -1, 86);
			Axis15_On_Obj = new OutBitPort(this, "Axis15_On_Obj", -1, -1, 87);
			Axis16_On_Obj = new OutBitPort(this, "Axis16_On_Obj", -1, -1, 88);
			Axis17_On_Obj = new OutBitPort(this, "Axis17_On_Obj", -1, -1, 89);
			Axis18_On_Obj = new OutBitPort(this, "Axis18_On_Obj", -1, -1, 90);
			Axis19_On_Obj = new OutBitPort(this, "Axis19_On_Obj", -1, -1, 91);
			Axis20_On_Obj = new OutBitPort(this, "Axis20_On_Obj", -1, -1, 92);
			Axis21_On_Obj = new OutBitPort(this, "Axis21_On_Obj", -1, -1, 93);
			Axis22_On_Obj = new OutBitPort(this, "Axis22_On_Obj", -1, -1, 94);
			Axis23_On_Obj = new OutBitPort(this, "Axis23_On_Obj", -1, -1, 95);
			Axis24_On_Obj = new OutBitPort(this, "Axis24_On_Obj", -1, -1, 96);
			Axis25_On_Obj = new OutBitPort(this, "Axis25_On_Obj", -1, -1, 97);
			Axis26_On_Obj = new OutBitPort(this, "Axis26_On_Obj", -1, -1, 98);
			Axis27_On_Obj = new OutBitPort(this, "Axis27_On_Obj", -1, -1, 99);
			Axis28_On_Obj = new OutBitPort(this, "Axis28_On_Obj", -1, -1, 100);
			Axis29_On_Obj = new OutBitPort(this, "Axis29_On_Obj", -1, -1, 101);
			Axis30_On_Obj = new OutBitPort(this, "Axis30_On_Obj", -1, -1, 102);
			Axis31_On_Obj = new OutBitPort(this, "Axis31_On_Obj", -1, -1, 103);
			// Alarm-reset outputs follow at index 104 + axis (104–135).
			Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, -1, 104);
			Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, -1, 105);
			Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, -1, 106);
			Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, -1, 107);
			Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, -1, 108);
			Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, -1, 109);
			Axis6_AlarmReset_Obj = new OutBitPort(this, "Axis6_AlarmReset_Obj", -1, -1, 110);
			Axis7_AlarmReset_Obj = new OutBitPort(this, "Axis7_AlarmReset_Obj", -1, -1, 111);
			Axis8_AlarmReset_Obj = new OutBitPort(this, "Axis8_AlarmReset_Obj", -1, -1, 112);
			Axis9_AlarmReset_Obj = new OutBitPort(this, "Axis9_AlarmReset_Obj", -1, -1, 113);
			Axis10_AlarmReset_Obj = new OutBitPort(this, "Axis10_AlarmReset_Obj", -1, -1, 114);
			Axis11_AlarmReset_Obj = new OutBitPort(this, "Axis11_AlarmReset_Obj", -1, -1, 115);
			Axis12_AlarmReset_Obj = new OutBitPort(this, "Axis12_AlarmReset_Obj", -1, -1, 116);
			Axis13_AlarmReset_Obj = new OutBitPort(this, "Axis13_AlarmReset_Obj", -1, -1, 117);
			Axis14_AlarmReset_Obj = new OutBitPort(this, "Axis14_AlarmReset_Obj", -1, -1, 118);
			Axis15_AlarmReset_Obj = new OutBitPort(this, "Axis15_AlarmReset_Obj", -1, -1, 119);
			Axis16_AlarmReset_Obj = new OutBitPort(this, "Axis16_AlarmReset_Obj", -1, -1, 120);
			Axis17_AlarmReset_Obj = new OutBitPort(this, "Axis17_AlarmReset_Obj", -1, -1, 121);
			Axis18_AlarmReset_Obj = new OutBitPort(this, "Axis18_AlarmReset_Obj", -1, -1, 122);
			Axis19_AlarmReset_Obj = new OutBitPort(this, "Axis19_AlarmReset_Obj", -1, -1, 123);
			Axis20_AlarmReset_Obj = new OutBitPort(this, "Axis20_AlarmReset_Obj", -1, -1, 124);
			Axis21_AlarmReset_Obj = new OutBitPort(this, "Axis21_AlarmReset_Obj", -1, -1, 125);
			Axis22_AlarmReset_Obj = new OutBitPort(this, "Axis22_AlarmReset_Obj", -1, -1, 126);
			Axis23_AlarmReset_Obj = new OutBitPort(this, "Axis23_AlarmReset_Obj", -1, -1, 127);
			Axis24_AlarmReset_Obj = new OutBitPort(this, "Axis24_AlarmReset_Obj", -1, -1, 128);
			Axis25_AlarmReset_Obj = new OutBitPort(this, "Axis25_AlarmReset_Obj", -1, -1, 129);
			Axis26_AlarmReset_Obj = new OutBitPort(this, "Axis26_AlarmReset_Obj", -1, -1, 130);
			Axis27_AlarmReset_Obj = new OutBitPort(this, "Axis27_AlarmReset_Obj", -1, -1, 131);
			Axis28_AlarmReset_Obj = new OutBitPort(this, "Axis28_AlarmReset_Obj", -1, -1, 132);
			Axis29_AlarmReset_Obj = new OutBitPort(this, "Axis29_AlarmReset_Obj", -1, -1, 133);
			Axis30_AlarmReset_Obj = new OutBitPort(this, "Axis30_AlarmReset_Obj", -1, -1, 134);
			Axis31_AlarmReset_Obj = new OutBitPort(this, "Axis31_AlarmReset_Obj", -1, -1, 135);
			// Hold-enable outputs take index 136 + axis (136–167), the same numbers as the
			// HoldState inputs for the same axis.
			Axis0_HoldEnable_Obj = new OutBitPort(this, "Axis0_HoldEnable_Obj", -1, -1, 136);
			Axis1_HoldEnable_Obj = new OutBitPort(this, "Axis1_HoldEnable_Obj", -1, -1, 137);
			Axis2_HoldEnable_Obj = new OutBitPort(this, "Axis2_HoldEnable_Obj", -1, -1, 138);
			Axis3_HoldEnable_Obj = new OutBitPort(this, "Axis3_HoldEnable_Obj", -1, -1, 139);
			Axis4_HoldEnable_Obj = new OutBitPort(this, "Axis4_HoldEnable_Obj", -1, -1, 140);
			Axis5_HoldEnable_Obj = new OutBitPort(this, "Axis5_HoldEnable_Obj", -1, -1, 141);
			Axis6_HoldEnable_Obj = new OutBitPort(this, "Axis6_HoldEnable_Obj", -1, -1, 142);
			Axis7_HoldEnable_Obj = new OutBitPort(this, "Axis7_HoldEnable_Obj", -1, -1, 143);
			Axis8_HoldEnable_Obj = new OutBitPort(this, "Axis8_HoldEnable_Obj", -1, -1, 144);
			Axis9_HoldEnable_Obj = new OutBitPort(this, "Axis9_HoldEnable_Obj", -1, -1, 145);
			Axis10_HoldEnable_Obj = new OutBitPort(this, "Axis10_HoldEnable_Obj", -1, -1, 146);
			Axis11_HoldEnable_Obj = new OutBitPort(this, "Axis11_HoldEnable_Obj", -1, -1, 147);
			Axis12_HoldEnable_Obj = new OutBitPort(this, "Axis12_HoldEnable_Obj", -1, -1, 148);
			Axis13_HoldEnable_Obj = new OutBitPort(this, "Axis13_HoldEnable_Obj", -1, -1, 149);
			Axis14_HoldEnable_Obj = new OutBitPort(this, "Axis14_HoldEnable_Obj", -1, -1, 150);
			Axis15_HoldEnable_Obj = new OutBitPort(this, "Axis15_HoldEnable_Obj", -1, -1, 151);
			Axis16_HoldEnable_Obj = new OutBitPort(this, "Axis16_HoldEnable_Obj", -1, -1, 152);
			Axis17_HoldEnable_Obj = new OutBitPort(this, "Axis17_HoldEnable_Obj", -1, -1, 153);
			Axis18_HoldEnable_Obj = new OutBitPort(this, "Axis18_HoldEnable_Obj", -1, -1, 154);
			Axis19_HoldEnable_Obj = new OutBitPort(this, "Axis19_HoldEnable_Obj", -1, -1, 155);
			Axis20_HoldEnable_Obj = new OutBitPort(this, "Axis20_HoldEnable_Obj", -1, -1, 156);
			Axis21_HoldEnable_Obj = new OutBitPort(this, "Axis21_HoldEnable_Obj", -1, -1, 157);
			Axis22_HoldEnable_Obj = new OutBitPort(this, "Axis22_HoldEnable_Obj", -1, -1, 158);
			Axis23_HoldEnable_Obj = new OutBitPort(this, "Axis23_HoldEnable_Obj", -1, -1, 159);
			Axis24_HoldEnable_Obj = new OutBitPort(this, "Axis24_HoldEnable_Obj", -1, -1, 160);
			Axis25_HoldEnable_Obj = new OutBitPort(this, "Axis25_HoldEnable_Obj", -1, -1, 161);
			Axis26_HoldEnable_Obj = new OutBitPort(this, "Axis26_HoldEnable_Obj", -1, -1, 162);
			Axis27_HoldEnable_Obj = new OutBitPort(this, "Axis27_HoldEnable_Obj", -1, -1, 163);
			Axis28_HoldEnable_Obj = new OutBitPort(this, "Axis28_HoldEnable_Obj", -1, -1, 164);
			Axis29_HoldEnable_Obj = new OutBitPort(this, "Axis29_HoldEnable_Obj", -1, -1, 165);
			Axis30_HoldEnable_Obj = new OutBitPort(this, "Axis30_HoldEnable_Obj", -1, -1, 166);
			Axis31_HoldEnable_Obj = new OutBitPort(this, "Axis31_HoldEnable_Obj", -1, -1, 167);
			// Sixteen FOut outputs end the output table at indices 168–183, the highest output
			// index used.
			FOut0_Obj = new OutBitPort(this, "FOut0_Obj", -1, -1, 168);
			FOut1_Obj = new OutBitPort(this, "FOut1_Obj", -1, -1, 169);
			FOut2_Obj = new OutBitPort(this, "FOut2_Obj", -1, -1, 170);
			FOut3_Obj = new OutBitPort(this, "FOut3_Obj", -1, -1, 171);
			FOut4_Obj = new OutBitPort(this, "FOut4_Obj", -1, -1, 172);
			FOut5_Obj = new OutBitPort(this, "FOut5_Obj", -1, -1, 173);
			FOut6_Obj = new OutBitPort(this, "FOut6_Obj", -1, -1, 174);
			FOut7_Obj = new OutBitPort(this, "FOut7_Obj", -1, -1, 175);
			FOut8_Obj = new OutBitPort(this, "FOut8_Obj", -1, -1, 176);
			FOut9_Obj = new OutBitPort(this, "FOut9_Obj", -1, -1, 177);
			FOut10_Obj = new OutBitPort(this, "FOut10_Obj", -1, -1, 178);
			FOut11_Obj = new OutBitPort(this, "FOut11_Obj", -1, -1, 179);
			FOut12_Obj = new OutBitPort(this, "FOut12_Obj", -1, -1, 180);
			FOut13_Obj = new OutBitPort(this, "FOut13_Obj", -1, -1, 181);
			FOut14_Obj = new OutBitPort(this, "FOut14_Obj", -1, -1, 182);
			FOut15_Obj = new OutBitPort(this, "FOut15_Obj", -1, -1, 183);
			#endregion

			// Analog inputs use a ten-argument form, with leading numbers 0–3 across the four
			// ports. DrillStatus passes 5, then 1, false, three zeros and 255. The 1 in the third
			// numeric slot is shared by DrillStatus, the ratio port and the axis-number port.
			DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", 0, 5, 1, false, 0, 0, 0, 255);
			// The pulse counter is the only analog input with 4 in the third numeric slot and
			// uint.MaxValue as its last argument; the other three end with 255 or 10.
			Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 1, 19, 4, false, 0, 0, 0, uint.MaxValue);
			// Handwheel ratio port: its last argument is 10. The ratio is also exposed bit by bit
			// through Handwheel_Ratio0–7.
			Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 2, 23, 1, false, 0, 0, 0, 10);
			// Handwheel axis-number port, also ending in 10. Handwheel_None treats a reading of 0
			// from this port as no axis selected.
			Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 3, 24, 1, false, 0, 0, 0, 10);
			// The only analog output, built with an eight-argument form: 0, 21, 2, false, 0 and
			// 10. The AVC and AVC_Raw properties read and write through it.
			AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0, 21, 2, false, 0, 10);

			#region 虚液压缸
			// Module creation starts only after every port property has been assigned. DrillTap is
			// the first module constructed and the first one passed to Add.
			DrillTap = new DrillTap(this);
			Add(DrillTap);
			#endregion


			#region 拷贝曲线
			// DemarcateCurve is created and added second, so it is registered before the Follow
			// and HoldTime modules.
			DemarcateCurve = new DemarcateCurve(this);
			Add(DemarcateCurve);
			#endregion

			#region 飞剪
			// Follow and HoldTime are created and added one after the other, Follow first.
			Follow = new Follow(this);
			Add(Follow);
			HoldTime = new HoldTime(this);
			Add(HoldTime);
			#endregion

			#region LambdaPlc
			// LambdaPlc is created and registered fifth, in the same construct-then-Add pattern as
			// the other modules.
			LambdaPlc = new LambdaPLC(this);
			Add(LambdaPlc);
			#endregion

            #region 飞剪
            // Latch is constructed and passed to Add sixth.
            Latch = new Latch(this);
            Add(Latch);
            #endregion

            #region 飞剪
            // LDFlyCut is constructed and passed to Add seventh, before PortConfig.
            LDFlyCut = new LDFlyCut(this);
            Add(LDFlyCut);
            #endregion

            #region 端口配置
            // PortConfig receives 220 along with the controller. It is the eighth module
            // registered.
            PortConfig = new PortConfig(this, 220);
            Add(PortConfig);
            #endregion

            #region 发送总脉冲
            // SendTotalPulse is constructed and added ninth.
            SendTotalPulse = new SendTotalPulse(this);
            Add(SendTotalPulse);
            #endregion

            #region 飞剪诊断
            // FlyCutDiagnosis is built last, after all nine other modules are already registered.
            FlyCutDiagnosis = new FlyCutDiagnosis(this);
            Add(FlyCutDiagnosis);
            #endregion
        }
        #region Ports

        #region PortsAccessors




		/// <summary>
		/// Builds on first read a dictionary mapping the prefixes X and Y to 16. That equals the
		/// index of X00 and of Y00 in the port tables. Later reads return the same static instance,
		/// so any entry added through this getter stays for every LD22E_04 object.
		/// </summary>
		static Dictionary<string, int> PortPrefixBases
		{
			get
			{
				// Only the first read, while the field is still null, creates and fills the
				// dictionary. Without the check, a second Add of key X on an existing dictionary
				// would throw ArgumentException.
				if (portPrefixBases == null)
				{
					portPrefixBases = new Dictionary<string, int>();
					portPrefixBases.Add("X", 16);
					portPrefixBases.Add("Y", 16);
				}
				return portPrefixBases;
			}
		}
		/// <summary>
		/// Returns the offset stored in the base class's PortOffset dictionary for an X or Y port
		/// given by its short name. For example, "X05" is looked up under the key "X05_Obj". It
		/// returns -1 when no public property has that exact name, when the name does not start
		/// with X or Y (so SX, SY and axis names give -1), or when PortOffset has no such key.
		/// </summary>
		public override int GetPortOffset(string portName)
		{
				// GetProperty matches the exact, case-sensitive name among public properties of
				// the runtime type, so "x05" gives -1. A null portName makes GetProperty throw
				// ArgumentNullException rather than return -1.
				if (GetType().GetProperty(portName) == null)
				{
					return -1;
				}
				// Only the first character is tested. So "X05_Obj" passes both this test and the
				// reflection check, and is then looked up as "X05_Obj_Obj".
				if (portName.StartsWith("X") || portName.StartsWith("Y"))
				{
					string name = portName + "_Obj";
					// Checking ContainsKey before the indexer keeps a missing key from throwing
					// KeyNotFoundException; a miss falls through to -1 instead.
					if (PortOffset.ContainsKey(name))
					{
						return PortOffset[name];
					}
				}
				// Reached for names outside the X and Y families and for X or Y names that
				// PortOffset does not hold.
				return -1;
		}
		/// <summary>
		/// Sets the emulation override of a bit port found by the exact property name passed in,
		/// without appending _Obj, so callers pass names like "X00_Obj". The short name "X00" finds
		/// the bool wrapper instead, and the cast to BitPort throws InvalidCastException. An
		/// unknown name makes GetProperty return null, so GetValue throws NullReferenceException.
		/// The catch block below handles every such failure.
		/// </summary>
		public override void SetPortEmulate(string port, EMULATE_STATE emulate)
		{
			try
			{
				// The property is read through reflection on the runtime type, so ports added in a
				// derived class can be reached by name too, as long as their value is a BitPort.
				var portObj = (BitPort)GetType().GetProperty(port).GetValue(this, null);

				// EMULATE_NULL clears the override by storing null, rather than forcing it to
				// either value.
				if (emulate == EMULATE_STATE.EMULATE_NULL)
				{
					portObj.Emulate = null;
				}
				else
				{
					// EMULATE_ON stores true; every other state except EMULATE_NULL stores false.
					portObj.Emulate = emulate == EMULATE_STATE.EMULATE_ON ? true : false;
				}

				return;
			}
			catch (Exception e)
			{
				// Any failure becomes a plain Exception whose message is 设置 (set), the port name,
				// 失败， (failed), and then the original message. The original exception is not
				// attached as InnerException, so callers only see its message, not its type or
				// stack trace.
				throw new Exception("设置" + port + "失败，" + e.Message);
			}
		}
		/// <summary>
		/// Returns a bit port by short name by appending _Obj; for example, "Y03" reads property
		/// Y03_Obj. Passing a name that already ends in _Obj looks for "..._Obj_Obj", finds
		/// nothing, and ends in a NullReferenceException that the catch block rewraps.
		/// </summary>
		public override BitPort GetBitPort(string port)
		{
			try
			{
				return (BitPort)GetType().GetProperty(port + "_Obj").GetValue(this, null);
			}
			catch (Exception e)
			{
				// Uses the same 设置 … 失败 message text as SetPortEmulate, and also drops the
				// original exception object, keeping only its message.
				throw new Exception("设置" + port + "失败，" + e.Message);
			}
		}

		/// <summary>
		/// Each bit port appears as an *_Obj property tagged with BitPortAttr, followed by a bool
		/// wrapper. The SX inputs are the only inputs with IsVisibility = false, and they share
		/// with the X inputs the only input attributes whose first two positional flags are both
		/// true.
		/// </summary>
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX00_Obj { get; private set; }
		/// <summary>
		/// Input wrappers read Value from the port object. The private setter has an empty body, so
		/// an assignment inside this class compiles but changes nothing. Reading the wrapper before
		/// the constructor has assigned the port object throws NullReferenceException.
		/// </summary>
		public bool SX00 { get { return SX00_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX01_Obj { get; private set; }
		public bool SX01 { get { return SX01_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX02_Obj { get; private set; }
		public bool SX02 { get { return SX02_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX03_Obj { get; private set; }
		public bool SX03 { get { return SX03_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX04_Obj { get; private set; }
		public bool SX04 { get { return SX04_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX05_Obj { get; private set; }
		public bool SX05 { get { return SX05_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX06_Obj { get; private set; }
		public bool SX06 { get { return SX06_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX07_Obj { get; private set; }
		public bool SX07 { get { return SX07_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX08_Obj { get; private set; }
		public bool SX08 { get { return SX08_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX09_Obj { get; private set; }
		public bool SX09 { get { return SX09_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX10_Obj { get; private set; }
		public bool SX10 { get { return SX10_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX11_Obj { get; private set; }
		public bool SX11 { get { return SX11_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX12_Obj { get; private set; }
		public bool SX12 { get { return SX12_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX13_Obj { get; private set; }
		public bool SX13 { get { return SX13_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX14_Obj { get; private set; }
		public bool SX14 { get { return SX14_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX15_Obj { get; private set; }
		public bool SX15 { get { return SX15_Obj.Value; } private set { } }
		/// <summary>
		/// X inputs carry the same positional flags as SX (true, true, false) but with IsVisibility
		/// = true. GetPortOffset resolves these ports by their short names through this property
		/// pair.
		/// </summary>
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X00_Obj { get; private set; }
		public bool X00 { get { return X00_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X01_Obj { get; private set; }
		public bool X01 { get { return X01_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X02_Obj { get; private set; }
		public bool X02 { get { return X02_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X03_Obj { get; private set; }
		public bool X03 { get { return X03_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X04_Obj { get; private set; }
		public bool X04 { get { return X04_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X05_Obj { get; private set; }
		public bool X05 { get { return X05_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X06_Obj { get; private set; }
		public bool X06 { get { return X06_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X07_Obj { get; private set; }
		public bool X07 { get { return X07_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X08_Obj { get; private set; }
		public bool X08 { get { return X08_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X09_Obj { get; private set; }
		public bool X09 { get { return X09_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X10_Obj { get; private set; }
		public bool X10 { get { return X10_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X11_Obj { get; private set; }
		public bool X11 { get { return X11_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X12_Obj { get; private set; }
		public bool X12 { get { return X12_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X13_Obj { get; private set; }
		public bool X13 { get { return X13_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X14_Obj { get; private set; }
		public bool X14 { get { return X14_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X15_Obj { get; private set; }
		public bool X15 { get { return X15_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X16_Obj { get; private set; }
		public bool X16 { get { return X16_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X17_Obj { get; private set; }
		public bool X17 { get { return X17_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X18_Obj { get; private set; }
		public bool X18 { get { return X18_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X19_Obj { get; private set; }
		public bool X19 { get { return X19_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X20_Obj { get; private set; }
		public bool X20 { get { return X20_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X21_Obj { get; private set; }
		public bool X21 { get { return X21_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X22_Obj { get; private set; }
		public bool X22 { get { return X22_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X23_Obj { get; private set; }
		public bool X23 { get { return X23_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X24_Obj { get; private set; }
		public bool X24 { get { return X24_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X25_Obj { get; private set; }
		public bool X25 { get { return X25_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X26_Obj { get; private set; }
		public bool X26 { get { return X26_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X27_Obj { get; private set; }
		public bool X27 { get { return X27_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X28_Obj { get; private set; }
		public bool X28 { get { return X28_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X29_Obj { get; private set; }
		public bool X29 { get { return X29_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X30_Obj { get; private set; }
		public bool X30 { get { return X30_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X31_Obj { get; private set; }
		public bool X31 { get { return X31_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X32_Obj { get; private set; }
		public bool X32 { get { return X32_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X33_Obj { get; private set; }
		public bool X33 { get { return X33_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X34_Obj { get; private set; }
		public bool X34 { get { return X34_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X35_Obj { get; private set; }
		public bool X35 { get { return X35_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X36_Obj { get; private set; }
		public bool X36 { get { return X36_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X37_Obj { get; private set; }
		public bool X37 { get { return X37_Obj.Value; } private set { } }
		/// <summary>
		/// Axis alarm inputs use BitPortAttr(false, false, false) with IsVisibility = true. The
		/// zero, hold-state and FIn inputs below use the same flags.
		/// </summary>
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis0_Alarm_Obj { get; private set; }
		public bool Axis0_Alarm { get { return Axis0_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis1_Alarm_Obj { get; private set; }
		public bool Axis1_Alarm { get { return Axis1_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis2_Alarm_Obj { get; private set; }
		public bool Axis2_Alarm { get { return Axis2_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis3_Alarm_Obj { get; private set; }
		public bool Axis3_Alarm { get { return Axis3_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis4_Alarm_Obj { get; private set; }
		public bool Axis4_Alarm { get { return Axis4_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis5_Alarm_Obj { get; private set; }
		public bool Axis5_Alarm { get { return Axis5_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis6_Alarm_Obj { get; private set; }
		public bool Axis6_Alarm { get { return Axis6_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis7_Alarm_Obj { get; private set; }
		public bool Axis7_Alarm { get { return Axis7_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis8_Alarm_Obj { get; private set; }
		public bool Axis8_Alarm { get { return Axis8_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis9_Alarm_Obj { get; private set; }
		public bool Axis9_Alarm { get { return Axis9_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis10_Alarm_Obj { get; private set; }
		public bool Axis10_Alarm { get { return Axis10_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis11_Alarm_Obj { get; private set; }
		public bool Axis11_Alarm { get { return Axis11_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis12_Alarm_Obj { get; private set; }
		public bool Axis12_Alarm { get { return Axis12_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis13_Alarm_Obj { get; private set; }
		public bool Axis13_Alarm { get { return Axis13_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis14_Alarm_Obj { get; private set; }
		public bool Axis14_Alarm { get { return Axis14_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis15_Alarm_Obj { get; private set; }
		public bool Axis15_Alarm { get { return Axis15_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis16_Alarm_Obj { get; private set; }
		public bool Axis16_Alarm { get { return Axis16_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis17_Alarm_Obj { get; private set; }
		public bool Axis17_Alarm { get { return Axis17_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis18_Alarm_Obj { get; private set; }
		public bool Axis18_Alarm { get { return Axis18_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis19_Alarm_Obj { get; private set; }
		public bool Axis19_Alarm { get { return Axis19_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis20_Alarm_Obj { get; private set; }
		public bool Axis20_Alarm { get { return Axis20_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis21_Alarm_Obj { get; private set; }
		public bool Axis21_Alarm { get { return Axis21_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis22_Alarm_Obj { get; private set; }
		public bool Axis22_Alarm { get { return Axis22_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis23_Alarm_Obj { get; private set; }
		public bool Axis23_Alarm { get { return Axis23_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis24_Alarm_Obj { get; private set; }
		public bool Axis24_Alarm { get { return Axis24_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis25_Alarm_Obj { get; private set; }
		public bool Axis25_Alarm { get { return Axis25_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis26_Alarm_Obj { get; private set; }
		public bool Axis26_Alarm { get { return Axis26_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis27_Alarm_Obj { get; private set; }
		public bool Axis27_Alarm { get { return Axis27_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis28_Alarm_Obj { get; private set; }
		public bool Axis28_Alarm { get { return Axis28_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis29_Alarm_Obj { get; private set; }
		public bool Axis29_Alarm { get { return Axis29_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis30_Alarm_Obj { get; private set; }
		public bool Axis30_Alarm { get { return Axis30_Alarm_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis31_Alarm_Obj { get; private set; }
		public bool Axis31_Alarm { get { return Axis31_Alarm_Obj.Value; } private set { } }
		/// <summary>
		/// Zero inputs carry the same attribute as the alarm inputs; only the constructor arguments
		/// tell the two groups apart.
		/// </summary>
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis0_Zero_Obj { get; private set; }
		public bool Axis0_Zero { get { return Axis0_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis1_Zero_Obj { get; private set; }
		public bool Axis1_Zero { get { return Axis1_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis2_Zero_Obj { get; private set; }
		public bool Axis2_Zero { get { return Axis2_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis3_Zero_Obj { get; private set; }
		public bool Axis3_Zero { get { return Axis3_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis4_Zero_Obj { get; private set; }
		public bool Axis4_Zero { get { return Axis4_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis5_Zero_Obj { get; private set; }
		public bool Axis5_Zero { get { return Axis5_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis6_Zero_Obj { get; private set; }
		public bool Axis6_Zero { get { return Axis6_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis7_Zero_Obj { get; private set; }
		public bool Axis7_Zero { get { return Axis7_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis8_Zero_Obj { get; private set; }
		public bool Axis8_Zero { get { return Axis8_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis9_Zero_Obj { get; private set; }
		public bool Axis9_Zero { get { return Axis9_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis10_Zero_Obj { get; private set; }
		public bool Axis10_Zero { get { return Axis10_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis11_Zero_Obj { get; private set; }
		public bool Axis11_Zero { get { return Axis11_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis12_Zero_Obj { get; private set; }
		public bool Axis12_Zero { get { return Axis12_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis13_Zero_Obj { get; private set; }
		public bool Axis13_Zero { get { return Axis13_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis14_Zero_Obj { get; private set; }
		public bool Axis14_Zero { get { return Axis14_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis15_Zero_Obj { get; private set; }
		public bool Axis15_Zero { get { return Axis15_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis16_Zero_Obj { get; private set; }
		public bool Axis16_Zero { get { return Axis16_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis17_Zero_Obj { get; private set; }
		public bool Axis17_Zero { get { return Axis17_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis18_Zero_Obj { get; private set; }
		public bool Axis18_Zero { get { return Axis18_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis19_Zero_Obj { get; private set; }
		public bool Axis19_Zero { get { return Axis19_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis20_Zero_Obj { get; private set; }
		public bool Axis20_Zero { get { return Axis20_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis21_Zero_Obj { get; private set; }
		public bool Axis21_Zero { get { return Axis21_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis22_Zero_Obj { get; private set; }
		public bool Axis22_Zero { get { return Axis22_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis23_Zero_Obj { get; private set; }
		public bool Axis23_Zero { get { return Axis23_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis24_Zero_Obj { get; private set; }
		public bool Axis24_Zero { get { return Axis24_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis25_Zero_Obj { get; private set; }
		public bool Axis25_Zero { get { return Axis25_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis26_Zero_Obj { get; private set; }
		public bool Axis26_Zero { get { return Axis26_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis27_Zero_Obj { get; private set; }
		public bool Axis27_Zero { get { return Axis27_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis28_Zero_Obj { get; private set; }
		public bool Axis28_Zero { get { return Axis28_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis29_Zero_Obj { get; private set; }
		public bool Axis29_Zero { get { return Axis29_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis30_Zero_Obj { get; private set; }
		public bool Axis30_Zero { get { return Axis30_Zero_Obj.Value; } private set { } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public InBitPort Axis31_Zero_Obj { get; private set; }
		public bool Axis31_Zero { get { return Axis31_Zero_Obj.Value; } private set { } }
		/// <summary>
		/// Handwheel ratio and axis bits are the only inputs whose attribute has the second flag
		/// true and the first false.
		/// </summary>
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio0_Obj { get; private set; }
		public bool Handwheel_Ratio0 { get { return Handwheel_Ratio0_Obj.Value; } private set { } }
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio1_Obj { get; private set; }
		public bool Handwheel_Ratio1 { get { return Handwheel_Ratio1_Obj.Value; } private set { } }
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio2_Obj { get; private set; }
		public bool Handwheel_Ratio2 { get { return Handwheel_Ratio2_Obj.Value; } private set { } }
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio3_Obj { get; private set; }
		public bool Handwheel_Ratio3 { get { return Handwheel_Ratio3_Obj.Value; } private set { } }
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio4_Obj { get; private set; }
		public bool Handwheel_Ratio4 { get { return Handwheel_Ratio4_Obj.Value; } private set { } }
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio5_Obj { get; private set; }
		public bool Handwheel_Ratio5 { get { return Handwheel_Ratio5_Obj.Value; } private set { } }
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio6_Obj { get; private set; }
		public bool Handwheel_Ratio6 { get { return Handwheel_Ratio6_Obj.Value; } private set { } }
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio7_Obj { get; private set; }
		public bool Handwheel_Ratio7 { get { return Handwheel_Ratio7_Obj.Value; } private set { } }
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis0_Obj { get; private set; }
		public bool Handwheel_Axis0 { get { return Handwheel_Axis0_Obj.Value; } private set { } }
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis1_Obj { get; private set; }
		public bool Handwheel_Axis1 { get { return Handwheel_Axis1_Obj.Value; } private set { } }
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis2_Obj { get; private set; }
		public bool Handwheel_Axis2 { get { return Handwheel_Axis2_Obj.Value; } private set { } }
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis3_Obj { get; private set; }
		public bool Handwheel_Axis3 { get { return Handwheel_Axis3_Obj.Value; } private set { } }
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis4_Obj { get; private set; }
		public bool Handwheel_Axis4 { get { return Handwheel_Axis4_Obj.Value; } private set { } }
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis5_Obj { get; private set; }
		public bool Handwheel_Axis5 { get { return Handwheel_Axis5_Obj.Value; } private set { } }
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis6_Obj { get; private set; }
		public bool Handwheel_Axis6 { get { return Handwheel_Axis6_Obj.Value; } private set { } }
		[BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis7_Obj { get; private set; }
		public bool Handwheel_Axis7 { get { return Handwheel_Axis7_Obj.Value; } private set { } }
		/// <summary>
		/// Hold-state inputs go back to all-false flags with IsVisibility = true, matching the
		/// alarm and zero inputs.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis0_HoldState_Obj { get; private set; }
		public bool Axis0_HoldState { get { return Axis0_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis1_HoldState_Obj { get; private set; }
		public bool Axis1_HoldState { get { return Axis1_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis2_HoldState_Obj { get; private set; }
		public bool Axis2_HoldState { get { return Axis2_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis3_HoldState_Obj { get; private set; }
		public bool Axis3_HoldState { get { return Axis3_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis4_HoldState_Obj { get; private set; }
		public bool Axis4_HoldState { get { return Axis4_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis5_HoldState_Obj { get; private set; }
		public bool Axis5_HoldState { get { return Axis5_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis6_HoldState_Obj { get; private set; }
		public bool Axis6_HoldState { get { return Axis6_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis7_HoldState_Obj { get; private set; }
		public bool Axis7_HoldState { get { return Axis7_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis8_HoldState_Obj { get; private set; }
		public bool Axis8_HoldState { get { return Axis8_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis9_HoldState_Obj { get; private set; }
		public bool Axis9_HoldState { get { return Axis9_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis10_HoldState_Obj { get; private set; }
		public bool Axis10_HoldState { get { return Axis10_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis11_HoldState_Obj { get; private set; }
		public bool Axis11_HoldState { get { return Axis11_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis12_HoldState_Obj { get; private set; }
		public bool Axis12_HoldState { get { return Axis12_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis13_HoldState_Obj { get; private set; }
		public bool Axis13_HoldState { get { return Axis13_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis14_HoldState_Obj { get; private set; }
		public bool Axis14_HoldState { get { return Axis14_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis15_HoldState_Obj { get; private set; }
		public bool Axis15_HoldState { get { return Axis15_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis16_HoldState_Obj { get; private set; }
		public bool Axis16_HoldState { get { return Axis16_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis17_HoldState_Obj { get; private set; }
		public bool Axis17_HoldState { get { return Axis17_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis18_HoldState_Obj { get; private set; }
		public bool Axis18_HoldState { get { return Axis18_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis19_HoldState_Obj { get; private set; }
		public bool Axis19_HoldState { get { return Axis19_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis20_HoldState_Obj { get; private set; }
		public bool Axis20_HoldState { get { return Axis20_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis21_HoldState_Obj { get; private set; }
		public bool Axis21_HoldState { get { return Axis21_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis22_HoldState_Obj { get; private set; }
		public bool Axis22_HoldState { get { return Axis22_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis23_HoldState_Obj { get; private set; }
		public bool Axis23_HoldState { get { return Axis23_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis24_HoldState_Obj { get; private set; }
		public bool Axis24_HoldState { get { return Axis24_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis25_HoldState_Obj { get; private set; }
		public bool Axis25_HoldState { get { return Axis25_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis26_HoldState_Obj { get; private set; }
		public bool Axis26_HoldState { get { return Axis26_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis27_HoldState_Obj { get; private set; }
		public bool Axis27_HoldState { get { return Axis27_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis28_HoldState_Obj { get; private set; }
		public bool Axis28_HoldState { get { return Axis28_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis29_HoldState_Obj { get; private set; }
		public bool Axis29_HoldState { get { return Axis29_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis30_HoldState_Obj { get; private set; }
		public bool Axis30_HoldState { get { return Axis30_HoldState_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis31_HoldState_Obj { get; private set; }
		public bool Axis31_HoldState { get { return Axis31_HoldState_Obj.Value; } private set { } }
		/// <summary>
		/// FIn inputs use the same all-false attribute as the hold-state inputs. Their wrappers are
		/// read-only like every other input wrapper.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn0_Obj { get; private set; }
		public bool FIn0 { get { return FIn0_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn1_Obj { get; private set; }
		public bool FIn1 { get { return FIn1_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn2_Obj { get; private set; }
		public bool FIn2 { get { return FIn2_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn3_Obj { get; private set; }
		public bool FIn3 { get { return FIn3_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn4_Obj { get; private set; }
		public bool FIn4 { get { return FIn4_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn5_Obj { get; private set; }
		public bool FIn5 { get { return FIn5_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn6_Obj { get; private set; }
		public bool FIn6 { get { return FIn6_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn7_Obj { get; private set; }
		public bool FIn7 { get { return FIn7_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn8_Obj { get; private set; }
		public bool FIn8 { get { return FIn8_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn9_Obj { get; private set; }
		public bool FIn9 { get { return FIn9_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn10_Obj { get; private set; }
		public bool FIn10 { get { return FIn10_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn11_Obj { get; private set; }
		public bool FIn11 { get { return FIn11_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn12_Obj { get; private set; }
		public bool FIn12 { get { return FIn12_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn13_Obj { get; private set; }
		public bool FIn13 { get { return FIn13_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn14_Obj { get; private set; }
		public bool FIn14 { get { return FIn14_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn15_Obj { get; private set; }
		public bool FIn15 { get { return FIn15_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn16_Obj { get; private set; }
		public bool FIn16 { get { return FIn16_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn17_Obj { get; private set; }
		public bool FIn17 { get { return FIn17_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn18_Obj { get; private set; }
		public bool FIn18 { get { return FIn18_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn19_Obj { get; private set; }
		public bool FIn19 { get { return FIn19_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn20_Obj { get; private set; }
		public bool FIn20 { get { return FIn20_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn21_Obj { get; private set; }
		public bool FIn21 { get { return FIn21_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn22_Obj { get; private set; }
		public bool FIn22 { get { return FIn22_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn23_Obj { get; private set; }
		public bool FIn23 { get { return FIn23_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn24_Obj { get; private set; }
		public bool FIn24 { get { return FIn24_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn25_Obj { get; private set; }
		public bool FIn25 { get { return FIn25_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn26_Obj { get; private set; }
		public bool FIn26 { get { return FIn26_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn27_Obj { get; private set; }
		public bool FIn27 { get { return FIn27_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn28_Obj { get; private set; }
		public bool FIn28 { get { return FIn28_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn29_Obj { get; private set; }
		public bool FIn29 { get { return FIn29_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn30_Obj { get; private set; }
		public bool FIn30 { get { return FIn30_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn31_Obj { get; private set; }
		public bool FIn31 { get { return FIn31_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn32_Obj { get; private set; }
		public bool FIn32 { get { return FIn32_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn33_Obj { get; private set; }
		public bool FIn33 { get { return FIn33_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn34_Obj { get; private set; }
		public bool FIn34 { get { return FIn34_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn35_Obj { get; private set; }
		public bool FIn35 { get { return FIn35_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn36_Obj { get; private set; }
		public bool FIn36 { get { return FIn36_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn37_Obj { get; private set; }
		public bool FIn37 { get { return FIn37_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn38_Obj { get; private set; }
		public bool FIn38 { get { return FIn38_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn39_Obj { get; private set; }
		public bool FIn39 { get { return FIn39_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn40_Obj { get; private set; }
		public bool FIn40 { get { return FIn40_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn41_Obj { get; private set; }
		public bool FIn41 { get { return FIn41_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn42_Obj { get; private set; }
		public bool FIn42 { get { return FIn42_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn43_Obj { get; private set; }
		public bool FIn43 { get { return FIn43_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn44_Obj { get; private set; }
		public bool FIn44 { get { return FIn44_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn45_Obj { get; private set; }
		public bool FIn45 { get { return FIn45_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn46_Obj { get; private set; }
		public bool FIn46 { get { return FIn46_Obj.Value; } private set { } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort FIn47_Obj { get; private set; }
		public bool FIn47 { get { return FIn47_Obj.Value; } private set { } }
		/// <summary>
		/// Output *_Obj properties have a public setter, unlike the inputs' private one. Replacing
		/// the object makes both the bool wrapper and the reflection lookups in GetBitPort and
		/// SetPortEmulate use the new port. SY outputs are the only outputs with IsVisibility =
		/// false.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY00_Obj { get; set; }
		/// <summary>
		/// Output wrappers forward both directions to the port object, so assigning SY00 writes
		/// SY00_Obj.Value. Whatever reaches the device is decided inside OutBitPort.
		/// </summary>
		public bool SY00 { get { return SY00_Obj.Value; } set { SY00_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY01_Obj { get; set; }
		public bool SY01 { get { return SY01_Obj.Value; } set { SY01_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY02_Obj { get; set; }
		public bool SY02 { get { return SY02_Obj.Value; } set { SY02_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY03_Obj { get; set; }
		public bool SY03 { get { return SY03_Obj.Value; } set { SY03_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY04_Obj { get; set; }
		public bool SY04 { get { return SY04_Obj.Value; } set { SY04_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY05_Obj { get; set; }
		public bool SY05 { get { return SY05_Obj.Value; } set { SY05_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY06_Obj { get; set; }
		public bool SY06 { get { return SY06_Obj.Value; } set { SY06_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY07_Obj { get; set; }
		public bool SY07 { get { return SY07_Obj.Value; } set { SY07_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY08_Obj { get; set; }
		public bool SY08 { get { return SY08_Obj.Value; } set { SY08_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY09_Obj { get; set; }
		public bool SY09 { get { return SY09_Obj.Value; } set { SY09_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY10_Obj { get; set; }
		public bool SY10 { get { return SY10_Obj.Value; } set { SY10_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY11_Obj { get; set; }
		public bool SY11 { get { return SY11_Obj.Value; } set { SY11_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY12_Obj { get; set; }
		public bool SY12 { get { return SY12_Obj.Value; } set { SY12_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY13_Obj { get; set; }
		public bool SY13 { get { return SY13_Obj.Value; } set { SY13_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY14_Obj { get; set; }
		public bool SY14 { get { return SY14_Obj.Value; } set { SY14_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY15_Obj { get; set; }
		public bool SY15 { get { return SY15_Obj.Value; } set { SY15_Obj.Value = value; } }
		/// <summary>
		/// Y outputs are visible with all-false positional flags. GetPortOffset accepts their short
		/// names, e.g. "Y03", since they start with Y.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y00_Obj { get; set; }
		public bool Y00 { get { return Y00_Obj.Value; } set { Y00_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y01_Obj { get; set; }
		public bool Y01 { get { return Y01_Obj.Value; } set { Y01_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y02_Obj { get; set; }
		public bool Y02 { get { return Y02_Obj.Value; } set { Y02_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y03_Obj { get; set; }
		public bool Y03 { get { return Y03_Obj.Value; } set { Y03_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y04_Obj { get; set; }
		public bool Y04 { get { return Y04_Obj.Value; } set { Y04_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y05_Obj { get; set; }
		public bool Y05 { get { return Y05_Obj.Value; } set { Y05_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y06_Obj { get; set; }
		public bool Y06 { get { return Y06_Obj.Value; } set { Y06_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y07_Obj { get; set; }
		public bool Y07 { get { return Y07_Obj.Value; } set { Y07_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y08_Obj { get; set; }
		public bool Y08 { get { return Y08_Obj.Value; } set { Y08_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y09_Obj { get; set; }
		public bool Y09 { get { return Y09_Obj.Value; } set { Y09_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y10_Obj { get; set; }
		public bool Y10 { get { return Y10_Obj.Value; } set { Y10_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y11_Obj { get; set; }
		public bool Y11 { get { return Y11_Obj.Value; } set { Y11_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y12_Obj { get; set; }
		public bool Y12 { get { return Y12_Obj.Value; } set { Y12_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y13_Obj { get; set; }
		public bool Y13 { get { return Y13_Obj.Value; } set { Y13_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y14_Obj { get; set; }
		public bool Y14 { get { return Y14_Obj.Value; } set { Y14_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y15_Obj { get; set; }
		public bool Y15 { get { return Y15_Obj.Value; } set { Y15_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y16_Obj { get; set; }
		public bool Y16 { get { return Y16_Obj.Value; } set { Y16_Obj.Value = value; } }
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y17_Obj { get; set; }
		public bool Y17 { get { return Y17_Obj.Value; } set { Y17_Obj.Value = value; } }
		/// <summary>
		/// Per-axis enable outputs; the wrapper writes straight to the port at index 40 + axis.
		/// </summary>
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis0_Enable_Obj { get; set; }
		public bool Axis0_Enable { get { return Axis0_Enable_Obj.Value; } set { Axis0_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis1_Enable_Obj { get; set; }
		public bool Axis1_Enable { get { return Axis1_Enable_Obj.Value; } set { Axis1_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis2_Enable_Obj { get; set; }
		public bool Axis2_Enable { get { return Axis2_Enable_Obj.Value; } set { Axis2_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis3_Enable_Obj { get; set; }
		public bool Axis3_Enable { get { return Axis3_Enable_Obj.Value; } set { Axis3_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis4_Enable_Obj { get; set; }
		public bool Axis4_Enable { get { return Axis4_Enable_Obj.Value; } set { Axis4_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis5_Enable_Obj { get; set; }
		public bool Axis5_Enable { get { return Axis5_Enable_Obj.Value; } set { Axis5_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis6_Enable_Obj { get; set; }
		public bool Axis6_Enable { get { return Axis6_Enable_Obj.Value; } set { Axis6_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis7_Enable_Obj { get; set; }
		public bool Axis7_Enable { get { return Axis7_Enable_Obj.Value; } set { Axis7_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis8_Enable_Obj { get; set; }
		public bool Axis8_Enable { get { return Axis8_Enable_Obj.Value; } set { Axis8_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis9_Enable_Obj { get; set; }
		public bool Axis9_Enable { get { return Axis9_Enable_Obj.Value; } set { Axis9_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis10_Enable_Obj { get; set; }
		public bool Axis10_Enable { get { return Axis10_Enable_Obj.Value; } set { Axis10_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis11_Enable_Obj { get; set; }
		public bool Axis11_Enable { get { return Axis11_Enable_Obj.Value; } set { Axis11_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis12_Enable_Obj { get; set; }
		public bool Axis12_Enable { get { return Axis12_Enable_Obj.Value; } set { Axis12_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis13_Enable_Obj { get; set; }
		public bool Axis13_Enable { get { return Axis13_Enable_Obj.Value; } set { Axis13_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis14_Enable_Obj { get; set; }
		public bool Axis14_Enable { get { return Axis14_Enable_Obj.Value; } set { Axis14_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis15_Enable_Obj { get; set; }
		public bool Axis15_Enable { get { return Axis15_Enable_Obj.Value; } set { Axis15_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis16_Enable_Obj { get; set; }
		public bool Axis16_Enable { get { return Axis16_Enable_Obj.Value; } set { Axis16_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis17_Enable_Obj { get; set; }
		public bool Axis17_Enable { get { return Axis17_Enable_Obj.Value; } set { Axis17_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis18_Enable_Obj { get; set; }
		public bool Axis18_Enable { get { return Axis18_Enable_Obj.Value; } set { Axis18_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis19_Enable_Obj { get; set; }
		public bool Axis19_Enable { get { return Axis19_Enable_Obj.Value; } set { Axis19_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis20_Enable_Obj { get; set; }
		public bool Axis20_Enable { get { return Axis20_Enable_Obj.Value; } set { Axis20_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis21_Enable_Obj { get; set; }
		public bool Axis21_Enable { get { return Axis21_Enable_Obj.Value; } set { Axis21_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis22_Enable_Obj { get; set; }
		public bool Axis22_Enable { get { return Axis22_Enable_Obj.Value; } set { Axis22_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis23_Enable_Obj { get; set; }
		public bool Axis23_Enable { get { return Axis23_Enable_Obj.Value; } set { Axis23_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis24_Enable_Obj { get; set; }
		public bool Axis24_Enable { get { return Axis24_Enable_Obj.Value; } set { Axis24_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis25_Enable_Obj { get; set; }
		public bool Axis25_Enable { get { return Axis25_Enable_Obj.Value; } set { Axis25_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis26_Enable_Obj { get; set; }
		public bool Axis26_Enable { get { return Axis26_Enable_Obj.Value; } set { Axis26_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis27_Enable_Obj { get; set; }
		public bool Axis27_Enable { get { return Axis27_Enable_Obj.Value; } set { Axis27_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis28_Enable_Obj { get; set; }
		public bool Axis28_Enable { get { return Axis28_Enable_Obj.Value; } set { Axis28_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis29_Enable_Obj { get; set; }
		public bool Axis29_Enable { get { return Axis29_Enable_Obj.Value; } set { Axis29_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis30_Enable_Obj { get; set; }
		public bool Axis30_Enable { get { return Axis30_Enable_Obj.Value; } set { Axis30_Enable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis31_Enable_Obj { get; set; }
		public bool Axis31_Enable { get { return Axis31_Enable_Obj.Value; } set { Axis31_Enable_Obj.Value = value; } }
		/// <summary>
		/// Per-axis On outputs, indices 72 + axis. Their wrappers forward reads and writes to the
		/// port object like every output wrapper.
		/// </summary>
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis0_On_Obj { get; set; }
		public bool Axis0_On { get { return Axis0_On_Obj.Value; } set { Axis0_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis1_On_Obj { get; set; }
		public bool Axis1_On { get { return Axis1_On_Obj.Value; } set { Axis1_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis2_On_Obj { get; set; }
		public bool Axis2_On { get { return Axis2_On_Obj.Value; } set { Axis2_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis3_On_Obj { get; set; }
		public bool Axis3_On { get { return Axis3_On_Obj.Value; } set { Axis3_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis4_On_Obj { get; set; }
		public bool Axis4_On { get { return Axis4_On_Obj.Value; } set { Axis4_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis5_On_Obj { get; set; }
		public bool Axis5_On { get { return Axis5_On_Obj.Value; } set { Axis5_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis6_On_Obj { get; set; }
		public bool Axis6_On { get { return Axis6_On_Obj.Value; } set { Axis6_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis7_On_Obj { get; set; }
		public bool Axis7_On { get { return Axis7_On_Obj.Value; } set { Axis7_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis8_On_Obj { get; set; }
		public bool Axis8_On { get { return Axis8_On_Obj.Value; } set { Axis8_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis9_On_Obj { get; set; }
		public bool Axis9_On { get { return Axis9_On_Obj.Value; } set { Axis9_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis10_On_Obj { get; set; }
		public bool Axis10_On { get { return Axis10_On_Obj.Value; } set { Axis10_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis11_On_Obj { get; set; }
		public bool Axis11_On { get { return Axis11_On_Obj.Value; } set { Axis11_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis12_On_Obj { get; set; }
		public bool Axis12_On { get { return Axis12_On_Obj.Value; } set { Axis12_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis13_On_Obj { get; set; }
		public bool Axis13_On { get { return Axis13_On_Obj.Value; } set { Axis13_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis14_On_Obj { get; set; }
		public bool Axis14_On { get { return Axis14_On_Obj.Value; } set { Axis14_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis15_On_Obj { get; set; }
		public bool Axis15_On { get { return Axis15_On_Obj.Value; } set { Axis15_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis16_On_Obj { get; set; }
		public bool Axis16_On { get { return Axis16_On_Obj.Value; } set { Axis16_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis17_On_Obj { get; set; }
		public bool Axis17_On { get { return Axis17_On_Obj.Value; } set { Axis17_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis18_On_Obj { get; set; }
		public bool Axis18_On { get { return Axis18_On_Obj.Value; } set { Axis18_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis19_On_Obj { get; set; }
		public bool Axis19_On { get { return Axis19_On_Obj.Value; } set { Axis19_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis20_On_Obj { get; set; }
		public bool Axis20_On { get { return Axis20_On_Obj.Value; } set { Axis20_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis21_On_Obj { get; set; }
		public bool Axis21_On { get { return Axis21_On_Obj.Value; } set { Axis21_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis22_On_Obj { get; set; }
		public bool Axis22_On { get { return Axis22_On_Obj.Value; } set { Axis22_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis23_On_Obj { get; set; }
		public bool Axis23_On { get { return Axis23_On_Obj.Value; } set { Axis23_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis24_On_Obj { get; set; }
		public bool Axis24_On { get { return Axis24_On_Obj.Value; } set { Axis24_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis25_On_Obj { get; set; }
		public bool Axis25_On { get { return Axis25_On_Obj.Value; } set { Axis25_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis26_On_Obj { get; set; }
		public bool Axis26_On { get { return Axis26_On_Obj.Value; } set { Axis26_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis27_On_Obj { get; set; }
		public bool Axis27_On { get { return Axis27_On_Obj.Value; } set { Axis27_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis28_On_Obj { get; set; }
		public bool Axis28_On { get { return Axis28_On_Obj.Value; } set { Axis28_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis29_On_Obj { get; set; }
		public bool Axis29_On { get { return Axis29_On_Obj.Value; } set { Axis29_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis30_On_Obj { get; set; }
		public bool Axis30_On { get { return Axis30_On_Obj.Value; } set { Axis30_On_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis31_On_Obj { get; set; }
		public bool Axis31_On { get { return Axis31_On_Obj.Value; } set { Axis31_On_Obj.Value = value; } }
		/// <summary>
		/// Alarm-reset outputs, indices 104 + axis. A written value stays in the port until it is
		/// written again; nothing in this class clears it.
		/// </summary>
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis0_AlarmReset_Obj { get; set; }
		public bool Axis0_AlarmReset { get { return Axis0_AlarmReset_Obj.Value; } set { Axis0_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis1_AlarmReset_Obj { get; set; }
		public bool Axis1_AlarmReset { get { return Axis1_AlarmReset_Obj.Value; } set { Axis1_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis2_AlarmReset_Obj { get; set; }
		public bool Axis2_AlarmReset { get { return Axis2_AlarmReset_Obj.Value; } set { Axis2_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis3_AlarmReset_Obj { get; set; }
		public bool Axis3_AlarmReset { get { return Axis3_AlarmReset_Obj.Value; } set { Axis3_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis4_AlarmReset_Obj { get; set; }
		public bool Axis4_AlarmReset { get { return Axis4_AlarmReset_Obj.Value; } set { Axis4_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis5_AlarmReset_Obj { get; set; }
		public bool Axis5_AlarmReset { get { return Axis5_AlarmReset_Obj.Value; } set { Axis5_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis6_AlarmReset_Obj { get; set; }
		public bool Axis6_AlarmReset { get { return Axis6_AlarmReset_Obj.Value; } set { Axis6_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis7_AlarmReset_Obj { get; set; }
		public bool Axis7_AlarmReset { get { return Axis7_AlarmReset_Obj.Value; } set { Axis7_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis8_AlarmReset_Obj { get; set; }
		public bool Axis8_AlarmReset { get { return Axis8_AlarmReset_Obj.Value; } set { Axis8_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis9_AlarmReset_Obj { get; set; }
		public bool Axis9_AlarmReset { get { return Axis9_AlarmReset_Obj.Value; } set { Axis9_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis10_AlarmReset_Obj { get; set; }
		public bool Axis10_AlarmReset { get { return Axis10_AlarmReset_Obj.Value; } set { Axis10_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis11_AlarmReset_Obj { get; set; }
		public bool Axis11_AlarmReset { get { return Axis11_AlarmReset_Obj.Value; } set { Axis11_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis12_AlarmReset_Obj { get; set; }
		public bool Axis12_AlarmReset { get { return Axis12_AlarmReset_Obj.Value; } set { Axis12_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis13_AlarmReset_Obj { get; set; }
		public bool Axis13_AlarmReset { get { return Axis13_AlarmReset_Obj.Value; } set { Axis13_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis14_AlarmReset_Obj { get; set; }
		public bool Axis14_AlarmReset { get { return Axis14_AlarmReset_Obj.Value; } set { Axis14_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis15_AlarmReset_Obj { get; set; }
		public bool Axis15_AlarmReset { get { return Axis15_AlarmReset_Obj.Value; } set { Axis15_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis16_AlarmReset_Obj { get; set; }
		public bool Axis16_AlarmReset { get { return Axis16_AlarmReset_Obj.Value; } set { Axis16_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis17_AlarmReset_Obj { get; set; }
		public bool Axis17_AlarmReset { get { return Axis17_AlarmReset_Obj.Value; } set { Axis17_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis18_AlarmReset_Obj { get; set; }
		public bool Axis18_AlarmReset { get { return Axis18_AlarmReset_Obj.Value; } set { Axis18_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis19_AlarmReset_Obj { get; set; }
		public bool Axis19_AlarmReset { get { return Axis19_AlarmReset_Obj.Value; } set { Axis19_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis20_AlarmReset_Obj { get; set; }
		public bool Axis20_AlarmReset { get { return Axis20_AlarmReset_Obj.Value; } set { Axis20_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis21_AlarmReset_Obj { get; set; }
		public bool Axis21_AlarmReset { get { return Axis21_AlarmReset_Obj.Value; } set { Axis21_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis22_AlarmReset_Obj { get; set; }
		public bool Axis22_AlarmReset { get { return Axis22_AlarmReset_Obj.Value; } set { Axis22_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis23_AlarmReset_Obj { get; set; }
		public bool Axis23_AlarmReset { get { return Axis23_AlarmReset_Obj.Value; } set { Axis23_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis24_AlarmReset_Obj { get; set; }
		public bool Axis24_AlarmReset { get { return Axis24_AlarmReset_Obj.Value; } set { Axis24_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis25_AlarmReset_Obj { get; set; }
		public bool Axis25_AlarmReset { get { return Axis25_AlarmReset_Obj.Value; } set { Axis25_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis26_AlarmReset_Obj { get; set; }
		public bool Axis26_AlarmReset { get { return Axis26_AlarmReset_Obj.Value; } set { Axis26_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis27_AlarmReset_Obj { get; set; }
		public bool Axis27_AlarmReset { get { return Axis27_AlarmReset_Obj.Value; } set { Axis27_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis28_AlarmReset_Obj { get; set; }
		public bool Axis28_AlarmReset { get { return Axis28_AlarmReset_Obj.Value; } set { Axis28_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis29_AlarmReset_Obj { get; set; }
		public bool Axis29_AlarmReset { get { return Axis29_AlarmReset_Obj.Value; } set { Axis29_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis30_AlarmReset_Obj { get; set; }
		public bool Axis30_AlarmReset { get { return Axis30_AlarmReset_Obj.Value; } set { Axis30_AlarmReset_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis31_AlarmReset_Obj { get; set; }
		public bool Axis31_AlarmReset { get { return Axis31_AlarmReset_Obj.Value; } set { Axis31_AlarmReset_Obj.Value = value; } }
		/// <summary>
		/// Hold-enable outputs share index numbers with the HoldState inputs for the same axis: 136
		/// + axis on each side.
		/// </summary>
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis0_HoldEnable_Obj { get; set; }
		public bool Axis0_HoldEnable { get { return Axis0_HoldEnable_Obj.Value; } set { Axis0_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis1_HoldEnable_Obj { get; set; }
		public bool Axis1_HoldEnable { get { return Axis1_HoldEnable_Obj.Value; } set { Axis1_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis2_HoldEnable_Obj { get; set; }
		public bool Axis2_HoldEnable { get { return Axis2_HoldEnable_Obj.Value; } set { Axis2_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis3_HoldEnable_Obj { get; set; }
		public bool Axis3_HoldEnable { get { return Axis3_HoldEnable_Obj.Value; } set { Axis3_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis4_HoldEnable_Obj { get; set; }
		public bool Axis4_HoldEnable { get { return Axis4_HoldEnable_Obj.Value; } set { Axis4_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis5_HoldEnable_Obj { get; set; }
		public bool Axis5_HoldEnable { get { return Axis5_HoldEnable_Obj.Value; } set { Axis5_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis6_HoldEnable_Obj { get; set; }
		public bool Axis6_HoldEnable { get { return Axis6_HoldEnable_Obj.Value; } set { Axis6_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis7_HoldEnable_Obj { get; set; }
		public bool Axis7_HoldEnable { get { return Axis7_HoldEnable_Obj.Value; } set { Axis7_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis8_HoldEnable_Obj { get; set; }
		public bool Axis8_HoldEnable { get { return Axis8_HoldEnable_Obj.Value; } set { Axis8_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis9_HoldEnable_Obj { get; set; }
		public bool Axis9_HoldEnable { get { return Axis9_HoldEnable_Obj.Value; } set { Axis9_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis10_HoldEnable_Obj { get; set; }
		public bool Axis10_HoldEnable { get { return Axis10_HoldEnable_Obj.Value; } set { Axis10_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis11_HoldEnable_Obj { get; set; }
		public bool Axis11_HoldEnable { get { return Axis11_HoldEnable_Obj.Value; } set { Axis11_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis12_HoldEnable_Obj { get; set; }
		public bool Axis12_HoldEnable { get { return Axis12_HoldEnable_Obj.Value; } set { Axis12_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis13_HoldEnable_Obj { get; set; }
		public bool Axis13_HoldEnable { get { return Axis13_HoldEnable_Obj.Value; } set { Axis13_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis14_HoldEnable_Obj { get; set; }
		public bool Axis14_HoldEnable { get { return Axis14_HoldEnable_Obj.Value; } set { Axis14_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis15_HoldEnable_Obj { get; set; }
		public bool Axis15_HoldEnable { get { return Axis15_HoldEnable_Obj.Value; } set { Axis15_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis16_HoldEnable_Obj { get; set; }
		public bool Axis16_HoldEnable { get { return Axis16_HoldEnable_Obj.Value; } set { Axis16_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis17_HoldEnable_Obj { get; set; }
		public bool Axis17_HoldEnable { get { return Axis17_HoldEnable_Obj.Value; } set { Axis17_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis18_HoldEnable_Obj { get; set; }
		public bool Axis18_HoldEnable { get { return Axis18_HoldEnable_Obj.Value; } set { Axis18_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis19_HoldEnable_Obj { get; set; }
		public bool Axis19_HoldEnable { get { return Axis19_HoldEnable_Obj.Value; } set { Axis19_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis20_HoldEnable_Obj { get; set; }
		public bool Axis20_HoldEnable { get { return Axis20_HoldEnable_Obj.Value; } set { Axis20_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis21_HoldEnable_Obj { get; set; }
		public bool Axis21_HoldEnable { get { return Axis21_HoldEnable_Obj.Value; } set { Axis21_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis22_HoldEnable_Obj { get; set; }
		public bool Axis22_HoldEnable { get { return Axis22_HoldEnable_Obj.Value; } set { Axis22_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis23_HoldEnable_Obj { get; set; }
		public bool Axis23_HoldEnable { get { return Axis23_HoldEnable_Obj.Value; } set { Axis23_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis24_HoldEnable_Obj { get; set; }
		public bool Axis24_HoldEnable { get { return Axis24_HoldEnable_Obj.Value; } set { Axis24_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis25_HoldEnable_Obj { get; set; }
		public bool Axis25_HoldEnable { get { return Axis25_HoldEnable_Obj.Value; } set { Axis25_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis26_HoldEnable_Obj { get; set; }
		public bool Axis26_HoldEnable { get { return Axis26_HoldEnable_Obj.Value; } set { Axis26_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis27_HoldEnable_Obj { get; set; }
		public bool Axis27_HoldEnable { get { return Axis27_HoldEnable_Obj.Value; } set { Axis27_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis28_HoldEnable_Obj { get; set; }
		public bool Axis28_HoldEnable { get { return Axis28_HoldEnable_Obj.Value; } set { Axis28_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis29_HoldEnable_Obj { get; set; }
		public bool Axis29_HoldEnable { get { return Axis29_HoldEnable_Obj.Value; } set { Axis29_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis30_HoldEnable_Obj { get; set; }
		public bool Axis30_HoldEnable { get { return Axis30_HoldEnable_Obj.Value; } set { Axis30_HoldEnable_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort Axis31_HoldEnable_Obj { get; set; }
		public bool Axis31_HoldEnable { get { return Axis31_HoldEnable_Obj.Value; } set { Axis31_HoldEnable_Obj.Value = value; } }
		/// <summary>
		/// FOut outputs, indices 168–183. They carry the same attribute flags as the other visible
		/// outputs.
		/// </summary>
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort FOut0_Obj { get; set; }
		public bool FOut0 { get { return FOut0_Obj.Value; } set { FOut0_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort FOut1_Obj { get; set; }
		public bool FOut1 { get { return FOut1_Obj.Value; } set { FOut1_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort FOut2_Obj { get; set; }
		public bool FOut2 { get { return FOut2_Obj.Value; } set { FOut2_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort FOut3_Obj { get; set; }
		public bool FOut3 { get { return FOut3_Obj.Value; } set { FOut3_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort FOut4_Obj { get; set; }
		public bool FOut4 { get { return FOut4_Obj.Value; } set { FOut4_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort FOut5_Obj { get; set; }
		public bool FOut5 { get { return FOut5_Obj.Value; } set { FOut5_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort FOut6_Obj { get; set; }
		public bool FOut6 { get { return FOut6_Obj.Value; } set { FOut6_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort FOut7_Obj { get; set; }
		public bool FOut7 { get { return FOut7_Obj.Value; } set { FOut7_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort FOut8_Obj { get; set; }
		public bool FOut8 { get { return FOut8_Obj.Value; } set { FOut8_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort FOut9_Obj { get; set; }
		public bool FOut9 { get { return FOut9_Obj.Value; } set { FOut9_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort FOut10_Obj { get; set; }
		public bool FOut10 { get { return FOut10_Obj.Value; } set { FOut10_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort FOut11_Obj { get; set; }
		public bool FOut11 { get { return FOut11_Obj.Value; } set { FOut11_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort FOut12_Obj { get; set; }
		public bool FOut12 { get { return FOut12_Obj.Value; } set { FOut12_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort FOut13_Obj { get; set; }
		public bool FOut13 { get { return FOut13_Obj.Value; } set { FOut13_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort FOut14_Obj { get; set; }
		public bool FOut14 { get { return FOut14_Obj.Value; } set { FOut14_Obj.Value = value; } }
		[BitPortAttr( false, false, false, IsVisibility = true)]
		public OutBitPort FOut15_Obj { get; set; }
		public bool FOut15 { get { return FOut15_Obj.Value; } set { FOut15_Obj.Value = value; } }
		/// <summary>
		/// Analog input objects are assigned only in the constructor, through the private setter.
		/// </summary>
		public InAnalogPort DrillStatus_Obj { get; private set; }
		/// <summary>
		/// Converts the port's Int64Value to int. Values inside the 0–255 range given to the
		/// constructor convert without change.
		/// </summary>
		public int DrillStatus { get { return (int)DrillStatus_Obj.Int64Value; } }
		public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
		/// <summary>
		/// Casting to int in the default unchecked context wraps values above 2147483647. For
		/// example, 4294967295 reads as -1 and 2147483648 as -2147483648.
		/// </summary>
		public int Handwheel_PulseCount { get { return (int)Handwheel_PulseCount_Obj.Int64Value; } }
		public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
		/// <summary>
		/// Integer view of the ratio port, whose constructor range ends at 10.
		/// </summary>
		public int Handwheel_Ratio { get { return (int)Handwheel_Ratio_Obj.Int64Value; } }
		public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
		/// <summary>
		/// Integer view of the axis-number port. Handwheel_None compares this value with 0.
		/// </summary>
		public int Handwheel_AxisNo { get { return (int)Handwheel_AxisNo_Obj.Int64Value; } }
		/// <summary>
		/// Scaled view of the analog output. The getter returns 0 without touching the port when
		/// Online is false, so a caller cannot tell offline from a zero output. The setter writes
		/// whatever the Online state.
		/// </summary>
		public double AVC
		{
			get
			{
				// Checked on every read, before AVC_Obj is touched.
				if (!Online) return 0;
				return AVC_Obj.DoubleValue;
			}
			set
			{
				// Writes the double straight into the port without an Online check, so a value set
				// while offline stays in the port object.
				AVC_Obj.DoubleValue = value;
			}
		}
		/// <summary>
		/// Publicly settable, so AVC and AVC_Raw always go through whatever object is stored here
		/// at the time of the call.
		/// </summary>
		public OutAnalogPort AVC_Obj { get; set; }
		/// <summary>
		/// Integer view of the same AVC port, with the same offline rule as AVC: reads return 0
		/// when Online is false.
		/// </summary>
		public UInt16 AVC_Raw
		{
			get
			{
				if (!Online) return 0;
				// The cast keeps only the low 16 bits in the default unchecked context. For
				// example, 70000 reads as 4464, since 70000 − 65536 = 4464.
				return (UInt16)AVC_Obj.Int64Value;
			}
			// A UInt16 always fits the port's integer value. Like the AVC setter, this write skips
			// the Online check.
			set { AVC_Obj.Int64Value = value; }
		}
			/// <summary>
			/// True exactly when Handwheel_AxisNo reads 0; any other value up to the port's range
			/// of 10 counts as an axis being selected.
			/// </summary>
			public bool Handwheel_None
			{
				get { return Handwheel_AxisNo == 0; }
			}
		#endregion

		#endregion
	}
}
