/*
 * Models a sixteen-axis motion controller as a set of named bit and analog ports, each created
 * once in the constructor and then reached either through a typed property or by name through
 * reflection. The constructor gives every port fixed numbers and gives each input bit its own slot
 * in m_pInPortAttributes. It then constructs five helper objects and registers each one with Add.
 * Each port appears twice: an _Obj property holds the port object, and a plain property reads or
 * writes that object's value. GetPortOffset, SetPortEmulate and GetBitPort find ports by property
 * name at run time, so renaming any property changes which strings those methods accept.
 */
using Device;
using System;
using System.Collections.Generic;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// 朗达控制器
    /// </summary>
    [ControllerSubClassAttribute("LD21B", "Lambda.dll", "Bravevia.MotionControl.LD21B",
        ControllerType.Controller, "朗达控制器", "" + "Lambda  Controller", true)]
    public class LD21B : Controller
    {
        private const string INMAP_CIPHER = "" + "..2#" +
										  "114###" + "............." +
										  "";
        private const string OUTMAP_CIPHER = "" + "..2#" +
											"112#" + "..........." +
											"";

        /// <summary>
        /// Sixteen, the count of axis indices 0 to 15 used by every per-axis port family in the
        /// constructor and in the property region.
        /// </summary>
        private const int NUMOF_AXIS = 16;

        /// <summary>
        /// Backing store for PortPrefixBases; stays null until that property is first read and is
        /// shared by every instance because it is static.
        /// </summary>
        private static Dictionary<string, int> portPrefixBases = null;

        /// <summary>
        /// Helper objects created in the constructor and each passed to Add; every one of these
        /// fields is assigned exactly once there and refers to the same instance that was added.
        /// </summary>
        public DrillTap DrillTap;
        public HoldTime HoldTime;
        public Latch Latch;
        /// <summary>
        /// Starts as null and is replaced in the constructor, where PortConfig is the only helper
        /// given an extra number, 220, alongside the controller.
        /// </summary>
        public PortConfig PortConfig = null;
        public SendTotalPulse SendTotalPulse;

        /// <summary>
        /// Declared unsafe because each input bit receives m_pInPortAttributes plus an offset. The
        /// steps run in a fixed order: the base constructor, then ConfigureBusServo, then every
        /// port, then the helper objects. So each helper is built from a controller whose port
        /// properties are all assigned. A port whose assignment is left out here stays null, and
        /// reading its plain property then throws NullReferenceException.
        /// </summary>
        public unsafe LD21B(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, true)
        {
            // Called once, before any port is created, with fixed arguments rather than
            // constructor parameters, so every instance of this controller is set up the same way
            // on the bus.
            this.ConfigureBusServo(20, false);

            // Handwheel axis selector bits 0 to 7 take first numbers 8 to 15 and slots 24 to 31,
            // with -1 as their second number, as the alarm, zero and hold-state bits also have. On
            // every input line the fourth number equals the offset added to m_pInPortAttributes,
            // here 24 and +24, so a port's slot and its attribute entry stay paired. Keep the two
            // equal when editing.
            Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 8, -1, 24, m_pInPortAttributes + 24);
            Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 9, -1, 25, m_pInPortAttributes + 25);
            Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 10, -1, 26, m_pInPortAttributes + 26);
            Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 11, -1, 27, m_pInPortAttributes + 27);
            Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 12, -1, 28, m_pInPortAttributes + 28);
            Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 13, -1, 29, m_pInPortAttributes + 29);
            Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", 14, -1, 30, m_pInPortAttributes + 30);
            Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", 15, -1, 31, m_pInPortAttributes + 31);
            // Ratio bits 0 to 7 take first numbers 0 to 7 and slots 16 to 23, so they sit below
            // the axis selector bits in both numberings even though they are created after them.
            Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 0, -1, 16, m_pInPortAttributes + 16);
            Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 1, -1, 17, m_pInPortAttributes + 17);
            Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 2, -1, 18, m_pInPortAttributes + 18);
            Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", 3, -1, 19, m_pInPortAttributes + 19);
            Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", 4, -1, 20, m_pInPortAttributes + 20);
            Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", 5, -1, 21, m_pInPortAttributes + 21);
            Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", 6, -1, 22, m_pInPortAttributes + 22);
            Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", 7, -1, 23, m_pInPortAttributes + 23);
            // Alarm bits for axes 0 to 7 use first numbers 16 to 23 and slots 32 to 39, so axis n
            // reads slot 32 + n in this half.
            Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 16, -1, 32, m_pInPortAttributes + 32);
            Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 17, -1, 33, m_pInPortAttributes + 33);
            Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 18, -1, 34, m_pInPortAttributes + 34);
            Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 19, -1, 35, m_pInPortAttributes + 35);
            Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 20, -1, 36, m_pInPortAttributes + 36);
            Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 21, -1, 37, m_pInPortAttributes + 37);
            Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", 22, -1, 38, m_pInPortAttributes + 38);
            Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", 23, -1, 39, m_pInPortAttributes + 39);
            // Axes 8 to 15 do not continue the lower sequence. Their alarm bits jump to first
            // numbers 112 to 119 and slots 80 to 87, so the slot is 72 + n here. Axis8 lands on
            // 80, not on the 40 that continuing from Axis7 would give.
            Axis8_Alarm_Obj = new InBitPort(this, "Axis8_Alarm_Obj", 112, -1, 80, m_pInPortAttributes + 80);
            Axis9_Alarm_Obj = new InBitPort(this, "Axis9_Alarm_Obj", 113, -1, 81, m_pInPortAttributes + 81);
            Axis10_Alarm_Obj = new InBitPort(this, "Axis10_Alarm_Obj", 114, -1, 82, m_pInPortAttributes + 82);
            Axis11_Alarm_Obj = new InBitPort(this, "Axis11_Alarm_Obj", 115, -1, 83, m_pInPortAttributes + 83);
            Axis12_Alarm_Obj = new InBitPort(this, "Axis12_Alarm_Obj", 116, -1, 84, m_pInPortAttributes + 84);
            Axis13_Alarm_Obj = new InBitPort(this, "Axis13_Alarm_Obj", 117, -1, 85, m_pInPortAttributes + 85);
            Axis14_Alarm_Obj = new InBitPort(this, "Axis14_Alarm_Obj", 118, -1, 86, m_pInPortAttributes + 86);
            Axis15_Alarm_Obj = new InBitPort(this, "Axis15_Alarm_Obj", 119, -1, 87, m_pInPortAttributes + 87);
            // Zero bits for axes 0 to 7 use first numbers 24 to 31 and slots 40 to 47, that is 40
            // + n, right after the lower alarm slots.
            Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 24, -1, 40, m_pInPortAttributes + 40);
            Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 25, -1, 41, m_pInPortAttributes + 41);
            Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 26, -1, 42, m_pInPortAttributes + 42);
            Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 27, -1, 43, m_pInPortAttributes + 43);
            Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 28, -1, 44, m_pInPortAttributes + 44);
            Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 29, -1, 45, m_pInPortAttributes + 45);
            Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", 30, -1, 46, m_pInPortAttributes + 46);
            Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 31, -1, 47, m_pInPortAttributes + 47);
            // Zero bits for axes 8 to 15 use first numbers 120 to 127 and slots 88 to 95, that is
            // 80 + n. The first number 127 on Axis15 is the highest first number of any input bit.
            Axis8_Zero_Obj = new InBitPort(this, "Axis8_Zero_Obj", 120, -1, 88, m_pInPortAttributes + 88);
            Axis9_Zero_Obj = new InBitPort(this, "Axis9_Zero_Obj", 121, -1, 89, m_pInPortAttributes + 89);
            Axis10_Zero_Obj = new InBitPort(this, "Axis10_Zero_Obj", 122, -1, 90, m_pInPortAttributes + 90);
            Axis11_Zero_Obj = new InBitPort(this, "Axis11_Zero_Obj", 123, -1, 91, m_pInPortAttributes + 91);
            Axis12_Zero_Obj = new InBitPort(this, "Axis12_Zero_Obj", 124, -1, 92, m_pInPortAttributes + 92);
            Axis13_Zero_Obj = new InBitPort(this, "Axis13_Zero_Obj", 125, -1, 93, m_pInPortAttributes + 93);
            Axis14_Zero_Obj = new InBitPort(this, "Axis14_Zero_Obj", 126, -1, 94, m_pInPortAttributes + 94);
            Axis15_Zero_Obj = new InBitPort(this, "Axis15_Zero_Obj", 127, -1, 95, m_pInPortAttributes + 95);
            // General inputs X00 to X31 follow three parallel runs: first number 32 + n, second
            // number 52 + n and slot 48 + n. X05, for example, is 37, 57 and 53. The slot base 48
            // equals the value PortPrefixBases stores for "X".
            X00_Obj = new InBitPort(this, "X00_Obj", 32, 52, 48, m_pInPortAttributes + 48);
            X01_Obj = new InBitPort(this, "X01_Obj", 33, 53, 49, m_pInPortAttributes + 49);
            X02_Obj = new InBitPort(this, "X02_Obj", 34, 54, 50, m_pInPortAttributes + 50);
            X03_Obj = new InBitPort(this, "X03_Obj", 35, 55, 51, m_pInPortAttributes + 51);
            X04_Obj = new InBitPort(this, "X04_Obj", 36, 56, 52, m_pInPortAttributes + 52);
            X05_Obj = new InBitPort(this, "X05_Obj", 37, 57, 53, m_pInPortAttributes + 53);
            X06_Obj = new InBitPort(this, "X06_Obj", 38, 58, 54, m_pInPortAttributes + 54);
            X07_Obj = new InBitPort(this, "X07_Obj", 39, 59, 55, m_pInPortAttributes + 55);
            X08_Obj = new InBitPort(this, "X08_Obj", 40, 60, 56, m_pInPortAttributes + 56);
            X09_Obj = new InBitPort(this, "X09_Obj", 41, 61, 57, m_pInPortAttributes + 57);
            X10_Obj = new InBitPort(this, "X10_Obj", 42, 62, 58, m_pInPortAttributes + 58);
            X11_Obj = new InBitPort(this, "X11_Obj", 43, 63, 59, m_pInPortAttributes + 59);
            X12_Obj = new InBitPort(this, "X12_Obj", 44, 64, 60, m_pInPortAttributes + 60);
            X13_Obj = new InBitPort(this, "X13_Obj", 45, 65, 61, m_pInPortAttributes + 61);

            // The three runs continue unbroken across the blank line above; X14 is 46, 66 and 62,
            // each 14 above the bases 32, 52 and 48.
            X14_Obj = new InBitPort(this, "X14_Obj", 46, 66, 62, m_pInPortAttributes + 62);
            X15_Obj = new InBitPort(this, "X15_Obj", 47, 67, 63, m_pInPortAttributes + 63);
            X16_Obj = new InBitPort(this, "X16_Obj", 48, 68, 64, m_pInPortAttributes + 64);
            X17_Obj = new InBitPort(this, "X17_Obj", 49, 69, 65, m_pInPortAttributes + 65);
            X18_Obj = new InBitPort(this, "X18_Obj", 50, 70, 66, m_pInPortAttributes + 66);
            X19_Obj = new InBitPort(this, "X19_Obj", 51, 71, 67, m_pInPortAttributes + 67);
            X20_Obj = new InBitPort(this, "X20_Obj", 52, 72, 68, m_pInPortAttributes + 68);
            X21_Obj = new InBitPort(this, "X21_Obj", 53, 73, 69, m_pInPortAttributes + 69);
            X22_Obj = new InBitPort(this, "X22_Obj", 54, 74, 70, m_pInPortAttributes + 70);
            X23_Obj = new InBitPort(this, "X23_Obj", 55, 75, 71, m_pInPortAttributes + 71);
            X24_Obj = new InBitPort(this, "X24_Obj", 56, 76, 72, m_pInPortAttributes + 72);
            X25_Obj = new InBitPort(this, "X25_Obj", 57, 77, 73, m_pInPortAttributes + 73);
            X26_Obj = new InBitPort(this, "X26_Obj", 58, 78, 74, m_pInPortAttributes + 74);
            X27_Obj = new InBitPort(this, "X27_Obj", 59, 79, 75, m_pInPortAttributes + 75);
            X28_Obj = new InBitPort(this, "X28_Obj", 60, 80, 76, m_pInPortAttributes + 76);
            X29_Obj = new InBitPort(this, "X29_Obj", 61, 81, 77, m_pInPortAttributes + 77);
            X30_Obj = new InBitPort(this, "X30_Obj", 62, 82, 78, m_pInPortAttributes + 78);
            // X31 closes the first run at 63, 83 and 79. Slot 80, the next one, already belongs to
            // Axis8_Alarm_Obj, which is why the later X inputs start elsewhere.
            X31_Obj = new InBitPort(this, "X31_Obj", 63, 83, 79, m_pInPortAttributes + 79);
            // X32 to X37 restart at first numbers 104 to 109, second numbers 100 to 105 and slots
            // 96 to 101. For these, 48 + n would give 80 to 85, which does not match. X32 is at
            // slot 96.
            X32_Obj = new InBitPort(this, "X32_Obj", 104, 100, 96, m_pInPortAttributes + 96);
            X33_Obj = new InBitPort(this, "X33_Obj", 105, 101, 97, m_pInPortAttributes + 97);
            X34_Obj = new InBitPort(this, "X34_Obj", 106, 102, 98, m_pInPortAttributes + 98);
            X35_Obj = new InBitPort(this, "X35_Obj", 107, 103, 99, m_pInPortAttributes + 99);
            X36_Obj = new InBitPort(this, "X36_Obj", 108, 104, 100, m_pInPortAttributes + 100);
            X37_Obj = new InBitPort(this, "X37_Obj", 109, 105, 101, m_pInPortAttributes + 101);

            // SX00 to SX15 pass -1 as their first number, second numbers 17 to 32 and slots 0 to
            // 15, the lowest slots of the input map. Their second numbers stay clear of the X
            // range, which starts at 52.
            SX00_Obj = new InBitPort(this, "SX00_Obj", -1, 17, 0, m_pInPortAttributes + 0);
            SX01_Obj = new InBitPort(this, "SX01_Obj", -1, 18, 1, m_pInPortAttributes + 1);
            SX02_Obj = new InBitPort(this, "SX02_Obj", -1, 19, 2, m_pInPortAttributes + 2);
            SX03_Obj = new InBitPort(this, "SX03_Obj", -1, 20, 3, m_pInPortAttributes + 3);
            SX04_Obj = new InBitPort(this, "SX04_Obj", -1, 21, 4, m_pInPortAttributes + 4);
            SX05_Obj = new InBitPort(this, "SX05_Obj", -1, 22, 5, m_pInPortAttributes + 5);
            SX06_Obj = new InBitPort(this, "SX06_Obj", -1, 23, 6, m_pInPortAttributes + 6);
            SX07_Obj = new InBitPort(this, "SX07_Obj", -1, 24, 7, m_pInPortAttributes + 7);
            SX08_Obj = new InBitPort(this, "SX08_Obj", -1, 25, 8, m_pInPortAttributes + 8);
            SX09_Obj = new InBitPort(this, "SX09_Obj", -1, 26, 9, m_pInPortAttributes + 9);
            SX10_Obj = new InBitPort(this, "SX10_Obj", -1, 27, 10, m_pInPortAttributes + 10);
            SX11_Obj = new InBitPort(this, "SX11_Obj", -1, 28, 11, m_pInPortAttributes + 11);
            SX12_Obj = new InBitPort(this, "SX12_Obj", -1, 29, 12, m_pInPortAttributes + 12);
            SX13_Obj = new InBitPort(this, "SX13_Obj", -1, 30, 13, m_pInPortAttributes + 13);
            SX14_Obj = new InBitPort(this, "SX14_Obj", -1, 31, 14, m_pInPortAttributes + 14);
            SX15_Obj = new InBitPort(this, "SX15_Obj", -1, 32, 15, m_pInPortAttributes + 15);
            // Hold-state bits for all sixteen axes are contiguous at slots 104 to 119, with -1 in
            // both of the first two numbers. Slots 102 and 103, between X37 and these, are given
            // to no port in this constructor.
            Axis0_HoldState_Obj = new InBitPort(this, "Axis0_HoldState_Obj", -1, -1, 104, m_pInPortAttributes + 104);
            Axis1_HoldState_Obj = new InBitPort(this, "Axis1_HoldState_Obj", -1, -1, 105, m_pInPortAttributes + 105);
            Axis2_HoldState_Obj = new InBitPort(this, "Axis2_HoldState_Obj", -1, -1, 106, m_pInPortAttributes + 106);
            Axis3_HoldState_Obj = new InBitPort(this, "Axis3_HoldState_Obj", -1, -1, 107, m_pInPortAttributes + 107);
            Axis4_HoldState_Obj = new InBitPort(this, "Axis4_HoldState_Obj", -1, -1, 108, m_pInPortAttributes + 108);
            Axis5_HoldState_Obj = new InBitPort(this, "Axis5_HoldState_Obj", -1, -1, 109, m_pInPortAttributes + 109);
            Axis6_HoldState_Obj = new InBitPort(this, "Axis6_HoldState_Obj", -1, -1, 110, m_pInPortAttributes + 110);
            Axis7_HoldState_Obj = new InBitPort(this, "Axis7_HoldState_Obj", -1, -1, 111, m_pInPortAttributes + 111);
            Axis8_HoldState_Obj = new InBitPort(this, "Axis8_HoldState_Obj", -1, -1, 112, m_pInPortAttributes + 112);
            Axis9_HoldState_Obj = new InBitPort(this, "Axis9_HoldState_Obj", -1, -1, 113, m_pInPortAttributes + 113);
            Axis10_HoldState_Obj = new InBitPort(this, "Axis10_HoldState_Obj", -1, -1, 114, m_pInPortAttributes + 114);
            Axis11_HoldState_Obj = new InBitPort(this, "Axis11_HoldState_Obj", -1, -1, 115, m_pInPortAttributes + 115);
            Axis12_HoldState_Obj = new InBitPort(this, "Axis12_HoldState_Obj", -1, -1, 116, m_pInPortAttributes + 116);
            Axis13_HoldState_Obj = new InBitPort(this, "Axis13_HoldState_Obj", -1, -1, 117, m_pInPortAttributes + 117);
            Axis14_HoldState_Obj = new InBitPort(this, "Axis14_HoldState_Obj", -1, -1, 118, m_pInPortAttributes + 118);
            Axis15_HoldState_Obj = new InBitPort(this, "Axis15_HoldState_Obj", -1, -1, 119, m_pInPortAttributes + 119);
            // Output bits take three numbers and no attribute pointer. Enable bits for axes 0 to 7
            // take slots 16 to 23, and axes 8 to 15 take 48 to 55, all with -1 in the first two
            // positions. The upper eight axes sit in a separate range, as they do for the alarm
            // bits.
            Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, -1, 16);
            Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, -1, 17);
            Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, -1, 18);
            Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, -1, 19);
            Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, -1, 20);
            Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, -1, 21);
            Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, -1, 22);
            Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, -1, 23);
            Axis8_Enable_Obj = new OutBitPort(this, "Axis8_Enable_Obj", -1, -1, 48);
            Axis9_Enable_Obj = new OutBitPort(this, "Axis9_Enable_Obj", -1, -1, 49);
            Axis10_Enable_Obj = new OutBitPort(this, "Axis10_Enable_Obj", -1, -1, 50);
            Axis11_Enable_Obj = new OutBitPort(this, "Axis11_Enable_Obj", -1, -1, 51);
            Axis12_Enable_Obj = new OutBitPort(this, "Axis12_Enable_Obj", -1, -1, 52);
            Axis13_Enable_Obj = new OutBitPort(this, "Axis13_Enable_Obj", -1, -1, 53);
            Axis14_Enable_Obj = new OutBitPort(this, "Axis14_Enable_Obj", -1, -1, 54);
            Axis15_Enable_Obj = new OutBitPort(this, "Axis15_Enable_Obj", -1, -1, 55);
            // On bits for axes 0 to 7 are at slots 24 to 31, and for axes 8 to 15 at 56 to 63,
            // each 8 above the matching Enable slot. For example, Axis3_Enable is 19 and Axis3_On
            // is 27.
            Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, -1, 24);
            Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, -1, 25);
            Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, -1, 26);
            Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, -1, 27);
            Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, -1, 28);
            Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, -1, 29);
            Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, -1, 30);
            Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, -1, 31);
            Axis8_On_Obj = new OutBitPort(this, "Axis8_On_Obj", -1, -1, 56);
            Axis9_On_Obj = new OutBitPort(this, "Axis9_On_Obj", -1, -1, 57);
            Axis10_On_Obj = new OutBitPort(this, "Axis10_On_Obj", -1, -1, 58);
            Axis11_On_Obj = new OutBitPort(this, "Axis11_On_Obj", -1, -1, 59);
            Axis12_On_Obj = new OutBitPort(this, "Axis12_On_Obj", -1, -1, 60);
            Axis13_On_Obj = new OutBitPort(this, "Axis13_On_Obj", -1, -1, 61);
            Axis14_On_Obj = new OutBitPort(this, "Axis14_On_Obj", -1, -1, 62);
            Axis15_On_Obj = new OutBitPort(this, "Axis15_On_Obj", -1, -1, 63);
            // Y00 to Y07 use first numbers 80 to 87, second numbers 44 to 51 and slots 40 to 47.
            // Slot 40 for Y00 equals the value PortPrefixBases stores for "Y", and the slot rule
            // 40 + n fits only these eight.
            Y00_Obj = new OutBitPort(this, "Y00_Obj", 80, 44, 40);
            Y01_Obj = new OutBitPort(this, "Y01_Obj", 81, 45, 41);
            Y02_Obj = new OutBitPort(this, "Y02_Obj", 82, 46, 42);
            Y03_Obj = new OutBitPort(this, "Y03_Obj", 83, 47, 43);
            Y04_Obj = new OutBitPort(this, "Y04_Obj", 84, 48, 44);
            Y05_Obj = new OutBitPort(this, "Y05_Obj", 85, 49, 45);
            Y06_Obj = new OutBitPort(this, "Y06_Obj", 86, 50, 46);
            Y07_Obj = new OutBitPort(this, "Y07_Obj", 87, 51, 47);
            // From Y08 the slot jumps to 72 to 79, while the first and second numbers carry on at
            // 88 to 95 and 52 to 59. Y10, for example, is 90, 54 and 74.
            Y08_Obj = new OutBitPort(this, "Y08_Obj", 88, 52, 72);
            Y09_Obj = new OutBitPort(this, "Y09_Obj", 89, 53, 73);
            Y10_Obj = new OutBitPort(this, "Y10_Obj", 90, 54, 74);
            Y11_Obj = new OutBitPort(this, "Y11_Obj", 91, 55, 75);
            Y12_Obj = new OutBitPort(this, "Y12_Obj", 92, 56, 76);
            Y13_Obj = new OutBitPort(this, "Y13_Obj", 93, 57, 77);
            Y14_Obj = new OutBitPort(this, "Y14_Obj", 94, 58, 78);
            Y15_Obj = new OutBitPort(this, "Y15_Obj", 95, 59, 79);
            // Y16 and Y17 jump again, on the second number to 84 and 85 and on the slot to 80 and
            // 81. The first number still runs on at 96 and 97.
            Y16_Obj = new OutBitPort(this, "Y16_Obj", 96, 84, 80);
            Y17_Obj = new OutBitPort(this, "Y17_Obj", 97, 85, 81);

            // SY00 to SY15 use first numbers 64 to 79, second numbers 16 to 31 and slots 0 to 15.
            // Their first numbers end at 79, just below Y00's 80. Each second number is one lower
            // than the matching SX input's: SX00 has 17 and SY00 has 16.
            SY00_Obj = new OutBitPort(this, "SY00_Obj", 64, 16, 0);
            SY01_Obj = new OutBitPort(this, "SY01_Obj", 65, 17, 1);
            SY02_Obj = new OutBitPort(this, "SY02_Obj", 66, 18, 2);
            SY03_Obj = new OutBitPort(this, "SY03_Obj", 67, 19, 3);
            SY04_Obj = new OutBitPort(this, "SY04_Obj", 68, 20, 4);
            SY05_Obj = new OutBitPort(this, "SY05_Obj", 69, 21, 5);
            SY06_Obj = new OutBitPort(this, "SY06_Obj", 70, 22, 6);
            SY07_Obj = new OutBitPort(this, "SY07_Obj", 71, 23, 7);
            SY08_Obj = new OutBitPort(this, "SY08_Obj", 72, 24, 8);
            SY09_Obj = new OutBitPort(this, "SY09_Obj", 73, 25, 9);
            SY10_Obj = new OutBitPort(this, "SY10_Obj", 74, 26, 10);
            SY11_Obj = new OutBitPort(this, "SY11_Obj", 75, 27, 11);
            SY12_Obj = new OutBitPort(this, "SY12_Obj", 76, 28, 12);
            SY13_Obj = new OutBitPort(this, "SY13_Obj", 77, 29, 13);
            SY14_Obj = new OutBitPort(this, "SY14_Obj", 78, 30, 14);
            SY15_Obj = new OutBitPort(this, "SY15_Obj", 79, 31, 15);

            // Alarm-reset bits for axes 0 to 7 take slots 32 to 39, and axes 8 to 15 take 64 to
            // 71. SY, Enable, On and AlarmReset for the lower axes together fill output slots 0 to
            // 39 with no gaps.
            Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, -1, 32);
            Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, -1, 33);
            Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, -1, 34);
            Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, -1, 35);
            Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, -1, 36);
            Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, -1, 37);
            Axis6_AlarmReset_Obj = new OutBitPort(this, "Axis6_AlarmReset_Obj", -1, -1, 38);
            Axis7_AlarmReset_Obj = new OutBitPort(this, "Axis7_AlarmReset_Obj", -1, -1, 39);
            Axis8_AlarmReset_Obj = new OutBitPort(this, "Axis8_AlarmReset_Obj", -1, -1, 64);
            Axis9_AlarmReset_Obj = new OutBitPort(this, "Axis9_AlarmReset_Obj", -1, -1, 65);
            Axis10_AlarmReset_Obj = new OutBitPort(this, "Axis10_AlarmReset_Obj", -1, -1, 66);
            Axis11_AlarmReset_Obj = new OutBitPort(this, "Axis11_AlarmReset_Obj", -1, -1, 67);
            Axis12_AlarmReset_Obj = new OutBitPort(this, "Axis12_AlarmReset_Obj", -1, -1, 68);
            Axis13_AlarmReset_Obj = new OutBitPort(this, "Axis13_AlarmReset_Obj", -1, -1, 69);
            Axis14_AlarmReset_Obj = new OutBitPort(this, "Axis14_AlarmReset_Obj", -1, -1, 70);
            Axis15_AlarmReset_Obj = new OutBitPort(this, "Axis15_AlarmReset_Obj", -1, -1, 71);
            // Hold-enable bits for all sixteen axes are contiguous at slots 88 to 103. Slots 82 to
            // 87, between Y17 and these, are given to no port here, and 103 is the highest output
            // slot.
            Axis0_HoldEnable_Obj = new OutBitPort(this, "Axis0_HoldEnable_Obj", -1, -1, 88);
            Axis1_HoldEnable_Obj = new OutBitPort(this, "Axis1_HoldEnable_Obj", -1, -1, 89);
            Axis2_HoldEnable_Obj = new OutBitPort(this, "Axis2_HoldEnable_Obj", -1, -1, 90);
            Axis3_HoldEnable_Obj = new OutBitPort(this, "Axis3_HoldEnable_Obj", -1, -1, 91);
            Axis4_HoldEnable_Obj = new OutBitPort(this, "Axis4_HoldEnable_Obj", -1, -1, 92);
            Axis5_HoldEnable_Obj = new OutBitPort(this, "Axis5_HoldEnable_Obj", -1, -1, 93);
            Axis6_HoldEnable_Obj = new OutBitPort(this, "Axis6_HoldEnable_Obj", -1, -1, 94);
            Axis7_HoldEnable_Obj = new OutBitPort(this, "Axis7_HoldEnable_Obj", -1, -1, 95);
            Axis8_HoldEnable_Obj = new OutBitPort(this, "Axis8_HoldEnable_Obj", -1, -1, 96);
            Axis9_HoldEnable_Obj = new OutBitPort(this, "Axis9_HoldEnable_Obj", -1, -1, 97);
            Axis10_HoldEnable_Obj = new OutBitPort(this, "Axis10_HoldEnable_Obj", -1, -1, 98);
            Axis11_HoldEnable_Obj = new OutBitPort(this, "Axis11_HoldEnable_Obj", -1, -1, 99);
            Axis12_HoldEnable_Obj = new OutBitPort(this, "Axis12_HoldEnable_Obj", -1, -1, 100);
            Axis13_HoldEnable_Obj = new OutBitPort(this, "Axis13_HoldEnable_Obj", -1, -1, 101);
            Axis14_HoldEnable_Obj = new OutBitPort(this, "Axis14_HoldEnable_Obj", -1, -1, 102);
            Axis15_HoldEnable_Obj = new OutBitPort(this, "Axis15_HoldEnable_Obj", -1, -1, 103);
            // In the analog inputs, the second byte plus the third number gives the next port's
            // second byte: 5 + 1 = 6, 6 + 4 = 10, 10 + 1 = 11. So the four inputs lie end to end,
            // while the first byte counts from 0 to 3. DrillStatus has the range 0.0 to 255.0.
            DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", (byte)0,
                (byte)5, 1, false, 0, 0, 0.0, 255.0);
            // 4294967295 is 2^32 − 1, the largest unsigned 32-bit value, paired with a third
            // number of 4. Values above int's range change sign when Handwheel_PulseCount casts
            // them to int.
            Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj",
                (byte)1, (byte)6,
                4, false, 0, 0, 0, 4294967295);
            // The ratio and axis-number inputs share the range 0 to 10. Handwheel_None reads an
            // axis number of 0 as no axis selected.
            Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", (byte)2, (byte)10, 1, false, 0, 0, 0, 10);
            Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj",
                (byte)3, (byte)11, 1, false, 0, 0, 0, 10);

            // The only analog output, with range 0 to 10. AVC reads it as a double and AVC_Raw
            // reads it as an unsigned 16-bit value, both going through this one object.
            AVC_Obj = new OutAnalogPort(this, "AVC_Obj",
                (byte)0, (byte)6, 2, false,
                0, 10);

            // Each helper is constructed with this controller and then passed to Add. The public
            // field keeps the same instance, so callers reach a helper either through the field or
            // through whatever Add registered it in.
            this.DrillTap = new DrillTap(this);
            this.Add(DrillTap);
            this.HoldTime = new HoldTime(this);
            this.Add(HoldTime);
            this.Latch = new Latch(this);
            this.Add(Latch);
            // PortConfig alone receives an extra constructor number, 220, which is passed through
            // unchanged.
            this.PortConfig = new PortConfig(this, 220);
            this.Add(PortConfig);
            this.SendTotalPulse = new SendTotalPulse(this);
            this.Add(SendTotalPulse);
        }

        /// <summary>
        /// Returns -1 unless portName names a public property of the runtime type and begins with X
        /// or Y. In that case it returns the PortOffset entry stored under portName + "_Obj", or -1
        /// when there is no entry. "X05" finds property X05 and uses key "X05_Obj". "SX05" exists
        /// but starts with S and gives -1. "Y99" has no property and gives -1. A null name makes
        /// GetProperty throw ArgumentNullException.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // GetProperty matches the exact public name, with case, so "x05" fails this test and
            // returns -1 straight away.
            if (this.GetType().GetProperty(portName) == null)
                return -1;
            else
            {
                // Only the X and Y families reach the lookup. Axis, Handwheel, SX and SY names
                // fall through to -1 even though their properties exist.
                if (portName.StartsWith("X") || portName.StartsWith("Y"))
                {
                    // The key is built from the plain name, so PortOffset entries are stored under
                    // _Obj names such as "Y03_Obj". Passing "X00_Obj" passes both tests above but
                    // looks up "X00_Obj_Obj".
                    string key = portName + "_Obj";
                    // Testing the key first keeps a missing entry on the -1 path instead of
                    // reaching the indexer with an unknown key.
                    if (PortOffset.ContainsKey(key))
                        return PortOffset[key];
                }
            }

            // Reached after any failed test: an unknown property, another prefix or an absent key.
            return -1;
        }

        /// <summary>
        /// Builds the prefix-to-base table lazily on first read and returns the same instance after
        /// that. "X" maps to 48, the slot of X00, and "Y" to 40, the slot of Y00. Adding n to the
        /// base matches the constructor only for X00 to X31 and Y00 to Y07: X05 is 48 + 5 = 53, but
        /// X32 sits at 96 and Y08 at 72.
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                // Null only before the first read; once built, the field is never reset or
                // rebuilt.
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
        /// Finds the property named exactly port, with no suffix added, casts its value to BitPort
        /// and sets Emulate. EMULATE_NULL clears it to null, EMULATE_ON sets true, and any other
        /// state sets false. The name must therefore be an _Obj property such as "X05_Obj". Passing
        /// "X05" returns a boxed bool, so the cast throws InvalidCastException, and the catch
        /// rethrows it wrapped.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                // GetProperty returns null for an unknown name, so the chained GetValue throws
                // NullReferenceException, which the catch wraps the same way as a failed cast.
                BitPort p = (BitPort)this.GetType().GetProperty(port).GetValue(this, null);
                if (EMULATE_STATE.EMULATE_NULL == emulate)
                {
                    // Emulate takes null as well as true and false, so EMULATE_NULL gives a
                    // different value from every other state.
                    p.Emulate = null;
                }
                else
                {
                    // Every state other than EMULATE_NULL and EMULATE_ON, whatever else the enum
                    // holds, ends up here as false.
                    p.Emulate = (EMULATE_STATE.EMULATE_ON == emulate);
                }
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception whose message holds the port name followed by
                // the original message. The original exception object is not passed on, so its
                // type and stack trace do not reach the caller.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }

        /// <summary>
        /// Unlike SetPortEmulate, this method appends "_Obj" itself, so callers pass the plain
        /// name: "X05" returns X05_Obj and "Axis3_Enable" returns Axis3_Enable_Obj. Any _Obj
        /// property whose value casts to BitPort can be returned, whether it is an input or an
        /// output.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // An unknown name makes GetProperty return null, so GetValue throws and the catch
                // below wraps the failure.
                return (BitPort)this.GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception ex)
            {
                // Wraps any failure with the port name as the caller gave it, without the _Obj
                // suffix, followed by the original message. The wording matches SetPortEmulate's.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }

        #region 接口对象
        /// <summary>
        /// 手轮点动轴
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }
        /// <summary>
        /// Every input bit has this pair. The _Obj property, assignable only inside this class,
        /// holds the port object, and the bool reads its Value. The empty private setter discards
        /// assignments, so writing the bool changes nothing. Handwheel_Axis0 was built with first
        /// number 8 and slot 24.
        /// </summary>
        public bool Handwheel_Axis0
        {
            get { return Handwheel_Axis0_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// All handwheel bits carry BitPortAttr(false, true, false), a combination no other group
        /// in this class uses.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis1_Obj { get; private set; }
        /// <summary>
        /// Slot 25 and first number 9; the eight selector bits take slots 24 to 31 in axis order.
        /// </summary>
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
        /// <summary>
        /// Last selector bit, at slot 31 and first number 15. The ratio bits that follow in this
        /// region sit below it, at 16 to 23.
        /// </summary>
        public bool Handwheel_Axis7
        {
            get { return Handwheel_Axis7_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }
        /// <summary>
        /// Slot 16 and first number 0, the lowest non-negative first number of any input bit. Ratio
        /// n reads slot 16 + n.
        /// </summary>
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
        /// <summary>
        /// Slot 23 and first number 7, the last ratio bit, directly below Handwheel_Axis0's slot
        /// 24.
        /// </summary>
        public bool Handwheel_Ratio7
        {
            get { return Handwheel_Ratio7_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// The alarm, zero and hold-state inputs carry BitPortAttr(false, false, false), the same
        /// values every output bit has.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Alarm_Obj { get; private set; }
        /// <summary>
        /// Reads slot 32; alarm n reads slot 32 + n for n from 0 to 7.
        /// </summary>
        public bool Axis0_Alarm
        {
            get { return Axis0_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Alarm_Obj { get; private set; }
        public bool Axis1_Alarm
        {
            get { return Axis1_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Alarm_Obj { get; private set; }
        public bool Axis2_Alarm
        {
            get { return Axis2_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Alarm_Obj { get; private set; }
        public bool Axis3_Alarm
        {
            get { return Axis3_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Alarm_Obj { get; private set; }
        public bool Axis4_Alarm
        {
            get { return Axis4_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Alarm_Obj { get; private set; }
        public bool Axis5_Alarm
        {
            get { return Axis5_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Alarm_Obj { get; private set; }
        public bool Axis6_Alarm
        {
            get { return Axis6_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Alarm_Obj { get; private set; }
        public bool Axis7_Alarm
        {
            get { return Axis7_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Alarm_Obj { get; private set; }
        /// <summary>
        /// First bit of the upper alarm range: slot 80 and first number 112, not the 40 and 24 that
        /// continuing from Axis7 would give.
        /// </summary>
        public bool Axis8_Alarm
        {
            get { return Axis8_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_Alarm_Obj { get; private set; }
        public bool Axis9_Alarm
        {
            get { return Axis9_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_Alarm_Obj { get; private set; }
        public bool Axis10_Alarm
        {
            get { return Axis10_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_Alarm_Obj { get; private set; }
        public bool Axis11_Alarm
        {
            get { return Axis11_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_Alarm_Obj { get; private set; }
        public bool Axis12_Alarm
        {
            get { return Axis12_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_Alarm_Obj { get; private set; }
        public bool Axis13_Alarm
        {
            get { return Axis13_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_Alarm_Obj { get; private set; }
        public bool Axis14_Alarm
        {
            get { return Axis14_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_Alarm_Obj { get; private set; }
        /// <summary>
        /// Slot 87 and first number 119, the end of the upper alarm range.
        /// </summary>
        public bool Axis15_Alarm
        {
            get { return Axis15_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Zero_Obj { get; private set; }
        /// <summary>
        /// Reads slot 40; zero bits for axes 0 to 7 follow at 40 + n, directly after the lower
        /// alarms.
        /// </summary>
        public bool Axis0_Zero
        {
            get { return Axis0_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Zero_Obj { get; private set; }
        public bool Axis1_Zero
        {
            get { return Axis1_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Zero_Obj { get; private set; }
        public bool Axis2_Zero
        {
            get { return Axis2_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Zero_Obj { get; private set; }
        public bool Axis3_Zero
        {
            get { return Axis3_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Zero_Obj { get; private set; }
        public bool Axis4_Zero
        {
            get { return Axis4_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Zero_Obj { get; private set; }
        public bool Axis5_Zero
        {
            get { return Axis5_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Zero_Obj { get; private set; }
        public bool Axis6_Zero
        {
            get { return Axis6_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Zero_Obj { get; private set; }
        public bool Axis7_Zero
        {
            get { return Axis7_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Zero_Obj { get; private set; }
        /// <summary>
        /// Slot 88 and first number 120, the start of the upper zero range, which runs to slot 95
        /// and first number 127.
        /// </summary>
        public bool Axis8_Zero
        {
            get { return Axis8_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_Zero_Obj { get; private set; }
        public bool Axis9_Zero
        {
            get { return Axis9_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_Zero_Obj { get; private set; }
        public bool Axis10_Zero
        {
            get { return Axis10_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_Zero_Obj { get; private set; }
        public bool Axis11_Zero
        {
            get { return Axis11_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_Zero_Obj { get; private set; }
        public bool Axis12_Zero
        {
            get { return Axis12_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_Zero_Obj { get; private set; }
        public bool Axis13_Zero
        {
            get { return Axis13_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_Zero_Obj { get; private set; }
        public bool Axis14_Zero
        {
            get { return Axis14_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_Zero_Obj { get; private set; }
        public bool Axis15_Zero
        {
            // Slot 95 and first number 127, the largest first number of any input bit.
            get { return Axis15_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// The X and SX inputs are the only ports with BitPortAttr(true, true, false).
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X00_Obj { get; private set; }
        /// <summary>
        /// Slot 48, first number 32 and second number 52. GetPortOffset accepts "X00" because this
        /// bool property exists and the name starts with X.
        /// </summary>
        public bool X00
        {
            get { return X00_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X01_Obj { get; private set; }
        public bool X01
        {
            get { return X01_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X02_Obj { get; private set; }
        public bool X02
        {
            get { return X02_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X03_Obj { get; private set; }
        public bool X03
        {
            get { return X03_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X04_Obj { get; private set; }
        public bool X04
        {
            get { return X04_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X05_Obj { get; private set; }
        public bool X05
        {
            get { return X05_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X06_Obj { get; private set; }
        public bool X06
        {
            get { return X06_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X07_Obj { get; private set; }
        public bool X07
        {
            get { return X07_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X08_Obj { get; private set; }
        public bool X08
        {
            get { return X08_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X09_Obj { get; private set; }
        public bool X09
        {
            get { return X09_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X10_Obj { get; private set; }
        public bool X10
        {
            get { return X10_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X11_Obj { get; private set; }
        public bool X11
        {
            get { return X11_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X12_Obj { get; private set; }
        public bool X12
        {
            get { return X12_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X13_Obj { get; private set; }
        public bool X13
        {
            get { return X13_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X14_Obj { get; private set; }
        public bool X14
        {
            get { return X14_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X15_Obj { get; private set; }
        public bool X15
        {
            get { return X15_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X16_Obj { get; private set; }
        public bool X16
        {
            get { return X16_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X17_Obj { get; private set; }
        public bool X17
        {
            get { return X17_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X18_Obj { get; private set; }
        public bool X18
        {
            get { return X18_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X19_Obj { get; private set; }
        public bool X19
        {
            get { return X19_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X20_Obj { get; private set; }
        public bool X20
        {
            get { return X20_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X21_Obj { get; private set; }
        public bool X21
        {
            get { return X21_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X22_Obj { get; private set; }
        public bool X22
        {
            get { return X22_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X23_Obj { get; private set; }
        public bool X23
        {
            get { return X23_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X24_Obj { get; private set; }
        public bool X24
        {
            get { return X24_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X25_Obj { get; private set; }
        public bool X25
        {
            get { return X25_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X26_Obj { get; private set; }
        public bool X26
        {
            get { return X26_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X27_Obj { get; private set; }
        public bool X27
        {
            get { return X27_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X28_Obj { get; private set; }
        public bool X28
        {
            get { return X28_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X29_Obj { get; private set; }
        public bool X29
        {
            get { return X29_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X30_Obj { get; private set; }
        public bool X30
        {
            get { return X30_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X31_Obj { get; private set; }
        /// <summary>
        /// End of the first X run: slot 79, first number 63 and second number 83.
        /// </summary>
        public bool X31
        {
            get { return X31_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X32_Obj { get; private set; }
        /// <summary>
        /// Slot 96, first number 104 and second number 100. Here the first number is 4 above the
        /// second, while for X00 to X31 it is 20 below.
        /// </summary>
        public bool X32
        {
            get { return X32_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X33_Obj { get; private set; }
        public bool X33
        {
            get { return X33_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X34_Obj { get; private set; }
        public bool X34
        {
            get { return X34_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X35_Obj { get; private set; }
        public bool X35
        {
            get { return X35_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X36_Obj { get; private set; }
        public bool X36
        {
            get { return X36_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X37_Obj { get; private set; }
        public bool X37
        {
            // Highest X input: slot 101, first number 109 and second number 105.
            get { return X37_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// SX inputs keep the X attribute values but set IsVisibility to false, as the SY outputs
        /// do. GetBitPort still finds them, because it looks only at property names.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX00_Obj { get; private set; }
        /// <summary>
        /// Slot 0, with -1 as first number and 17 as second. GetPortOffset returns -1 for "SX00"
        /// because the name starts with S.
        /// </summary>
        public bool SX00
        {
            get { return SX00_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX01_Obj { get; private set; }
        public bool SX01
        {
            get { return SX01_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX02_Obj { get; private set; }
        public bool SX02
        {
            get { return SX02_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX03_Obj { get; private set; }
        public bool SX03
        {
            get { return SX03_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX04_Obj { get; private set; }
        public bool SX04
        {
            get { return SX04_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX05_Obj { get; private set; }
        public bool SX05
        {
            get { return SX05_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX06_Obj { get; private set; }
        public bool SX06
        {
            get { return SX06_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX07_Obj { get; private set; }
        public bool SX07
        {
            get { return SX07_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX08_Obj { get; private set; }
        public bool SX08
        {
            get { return SX08_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX09_Obj { get; private set; }
        public bool SX09
        {
            get { return SX09_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX10_Obj { get; private set; }
        public bool SX10
        {
            get { return SX10_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX11_Obj { get; private set; }
        public bool SX11
        {
            get { return SX11_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX12_Obj { get; private set; }
        public bool SX12
        {
            get { return SX12_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX13_Obj { get; private set; }
        public bool SX13
        {
            get { return SX13_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX14_Obj { get; private set; }
        public bool SX14
        {
            get { return SX14_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX15_Obj { get; private set; }
        public bool SX15
        {
            // Slot 15 and second number 32, closing the SX run; slot 16 above it belongs to
            // Handwheel_Ratio0.
            get { return SX15_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_HoldState_Obj { get; private set; }
        /// <summary>
        /// Hold-state bits have -1 in both of the first two numbers and read slot 104 + n, so this
        /// one reads 104.
        /// </summary>
        public bool Axis0_HoldState
        {
            get { return Axis0_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_HoldState_Obj { get; private set; }
        public bool Axis1_HoldState
        {
            get { return Axis1_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_HoldState_Obj { get; private set; }
        public bool Axis2_HoldState
        {
            get { return Axis2_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_HoldState_Obj { get; private set; }
        public bool Axis3_HoldState
        {
            get { return Axis3_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_HoldState_Obj { get; private set; }
        public bool Axis4_HoldState
        {
            get { return Axis4_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_HoldState_Obj { get; private set; }
        public bool Axis5_HoldState
        {
            get { return Axis5_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_HoldState_Obj { get; private set; }
        public bool Axis6_HoldState
        {
            get { return Axis6_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_HoldState_Obj { get; private set; }
        public bool Axis7_HoldState
        {
            get { return Axis7_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_HoldState_Obj { get; private set; }
        public bool Axis8_HoldState
        {
            get { return Axis8_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_HoldState_Obj { get; private set; }
        public bool Axis9_HoldState
        {
            get { return Axis9_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_HoldState_Obj { get; private set; }
        public bool Axis10_HoldState
        {
            get { return Axis10_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_HoldState_Obj { get; private set; }
        public bool Axis11_HoldState
        {
            get { return Axis11_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_HoldState_Obj { get; private set; }
        public bool Axis12_HoldState
        {
            get { return Axis12_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_HoldState_Obj { get; private set; }
        public bool Axis13_HoldState
        {
            get { return Axis13_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_HoldState_Obj { get; private set; }
        public bool Axis14_HoldState
        {
            get { return Axis14_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_HoldState_Obj { get; private set; }
        /// <summary>
        /// Slot 119, the highest input slot in the constructor.
        /// </summary>
        public bool Axis15_HoldState
        {
            get { return Axis15_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Output _Obj properties have a public setter, unlike the inputs, so outside code can
        /// replace the port object. The bool property then reads and writes whichever object is
        /// current.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_Enable_Obj { get; set; }
        /// <summary>
        /// The bool setter on outputs forwards to the port's Value, and the getter reads that same
        /// Value back. This one is slot 16.
        /// </summary>
        public bool Axis0_Enable
        {
            get { return Axis0_Enable_Obj.Value; }
            set { Axis0_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_Enable_Obj { get; set; }
        public bool Axis1_Enable
        {
            get { return Axis1_Enable_Obj.Value; }
            set { Axis1_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_Enable_Obj { get; set; }
        public bool Axis2_Enable
        {
            get { return Axis2_Enable_Obj.Value; }
            set { Axis2_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_Enable_Obj { get; set; }
        public bool Axis3_Enable
        {
            get { return Axis3_Enable_Obj.Value; }
            set { Axis3_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_Enable_Obj { get; set; }
        public bool Axis4_Enable
        {
            get { return Axis4_Enable_Obj.Value; }
            set { Axis4_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_Enable_Obj { get; set; }
        public bool Axis5_Enable
        {
            get { return Axis5_Enable_Obj.Value; }
            set { Axis5_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_Enable_Obj { get; set; }
        public bool Axis6_Enable
        {
            get { return Axis6_Enable_Obj.Value; }
            set { Axis6_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_Enable_Obj { get; set; }
        public bool Axis7_Enable
        {
            get { return Axis7_Enable_Obj.Value; }
            set { Axis7_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_Enable_Obj { get; set; }
        /// <summary>
        /// Slot 48, the start of the upper enable range 48 to 55, which sits directly after Y07's
        /// slot 47.
        /// </summary>
        public bool Axis8_Enable
        {
            get { return Axis8_Enable_Obj.Value; }
            set { Axis8_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_Enable_Obj { get; set; }
        public bool Axis9_Enable
        {
            get { return Axis9_Enable_Obj.Value; }
            set { Axis9_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_Enable_Obj { get; set; }
        public bool Axis10_Enable
        {
            get { return Axis10_Enable_Obj.Value; }
            set { Axis10_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_Enable_Obj { get; set; }
        public bool Axis11_Enable
        {
            get { return Axis11_Enable_Obj.Value; }
            set { Axis11_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_Enable_Obj { get; set; }
        public bool Axis12_Enable
        {
            get { return Axis12_Enable_Obj.Value; }
            set { Axis12_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_Enable_Obj { get; set; }
        public bool Axis13_Enable
        {
            get { return Axis13_Enable_Obj.Value; }
            set { Axis13_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_Enable_Obj { get; set; }
        public bool Axis14_Enable
        {
            get { return Axis14_Enable_Obj.Value; }
            set { Axis14_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_Enable_Obj { get; set; }
        public bool Axis15_Enable
        {
            // Slot 55, closing the upper enable range; Axis8_On takes 56 next.
            get { return Axis15_Enable_Obj.Value; }
            set { Axis15_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_On_Obj { get; set; }
        /// <summary>
        /// Slot 24. On bits sit 8 above the matching Enable slot in both halves, for example
        /// Axis8_On at 56 against Axis8_Enable's 48.
        /// </summary>
        public bool Axis0_On
        {
            get { return Axis0_On_Obj.Value; }
            set { Axis0_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_On_Obj { get; set; }
        public bool Axis1_On
        {
            get { return Axis1_On_Obj.Value; }
            set { Axis1_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_On_Obj { get; set; }
        public bool Axis2_On
        {
            get { return Axis2_On_Obj.Value; }
            set { Axis2_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_On_Obj { get; set; }
        public bool Axis3_On
        {
            get { return Axis3_On_Obj.Value; }
            set { Axis3_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_On_Obj { get; set; }
        public bool Axis4_On
        {
            get { return Axis4_On_Obj.Value; }
            set { Axis4_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_On_Obj { get; set; }
        public bool Axis5_On
        {
            get { return Axis5_On_Obj.Value; }
            set { Axis5_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_On_Obj { get; set; }
        public bool Axis6_On
        {
            get { return Axis6_On_Obj.Value; }
            set { Axis6_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_On_Obj { get; set; }
        public bool Axis7_On
        {
            get { return Axis7_On_Obj.Value; }
            set { Axis7_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_On_Obj { get; set; }
        public bool Axis8_On
        {
            get { return Axis8_On_Obj.Value; }
            set { Axis8_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_On_Obj { get; set; }
        public bool Axis9_On
        {
            get { return Axis9_On_Obj.Value; }
            set { Axis9_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_On_Obj { get; set; }
        public bool Axis10_On
        {
            get { return Axis10_On_Obj.Value; }
            set { Axis10_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_On_Obj { get; set; }
        public bool Axis11_On
        {
            get { return Axis11_On_Obj.Value; }
            set { Axis11_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_On_Obj { get; set; }
        public bool Axis12_On
        {
            get { return Axis12_On_Obj.Value; }
            set { Axis12_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_On_Obj { get; set; }
        public bool Axis13_On
        {
            get { return Axis13_On_Obj.Value; }
            set { Axis13_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_On_Obj { get; set; }
        public bool Axis14_On
        {
            get { return Axis14_On_Obj.Value; }
            set { Axis14_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_On_Obj { get; set; }
        public bool Axis15_On
        {
            // Slot 63; Axis8_AlarmReset takes 64 next.
            get { return Axis15_On_Obj.Value; }
            set { Axis15_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y00_Obj { get; set; }
        /// <summary>
        /// Slot 40, first number 80 and second number 44. "Y00" passes GetPortOffset's prefix test,
        /// and its lookup key is "Y00_Obj".
        /// </summary>
        public bool Y00
        {
            get { return Y00_Obj.Value; }
            set { Y00_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y01_Obj { get; set; }
        public bool Y01
        {
            get { return Y01_Obj.Value; }
            set { Y01_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y02_Obj { get; set; }
        public bool Y02
        {
            get { return Y02_Obj.Value; }
            set { Y02_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y03_Obj { get; set; }
        public bool Y03
        {
            get { return Y03_Obj.Value; }
            set { Y03_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y04_Obj { get; set; }
        public bool Y04
        {
            get { return Y04_Obj.Value; }
            set { Y04_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y05_Obj { get; set; }
        public bool Y05
        {
            get { return Y05_Obj.Value; }
            set { Y05_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y06_Obj { get; set; }
        public bool Y06
        {
            get { return Y06_Obj.Value; }
            set { Y06_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y07_Obj { get; set; }
        public bool Y07
        {
            get { return Y07_Obj.Value; }
            set { Y07_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y08_Obj { get; set; }
        /// <summary>
        /// Slot 72 rather than the 48 that 40 + 8 would give; the first and second numbers, 88 and
        /// 52, continue on from Y07.
        /// </summary>
        public bool Y08
        {
            get { return Y08_Obj.Value; }
            set { Y08_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y09_Obj { get; set; }
        public bool Y09
        {
            get { return Y09_Obj.Value; }
            set { Y09_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y10_Obj { get; set; }
        public bool Y10
        {
            get { return Y10_Obj.Value; }
            set { Y10_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y11_Obj { get; set; }
        public bool Y11
        {
            get { return Y11_Obj.Value; }
            set { Y11_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y12_Obj { get; set; }
        public bool Y12
        {
            get { return Y12_Obj.Value; }
            set { Y12_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y13_Obj { get; set; }
        public bool Y13
        {
            get { return Y13_Obj.Value; }
            set { Y13_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y14_Obj { get; set; }
        public bool Y14
        {
            get { return Y14_Obj.Value; }
            set { Y14_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y15_Obj { get; set; }
        public bool Y15
        {
            // Slot 79, first number 95 and second number 59; slot 80 after it goes to Y16.
            get { return Y15_Obj.Value; }
            set { Y15_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y16_Obj { get; set; }
        /// <summary>
        /// Slot 80 and second number 84. Y16 and Y17 are the only Y outputs whose second number is
        /// not 44 + n.
        /// </summary>
        public bool Y16
        {
            get { return Y16_Obj.Value; }
            set { Y16_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y17_Obj { get; set; }
        public bool Y17
        {
            get { return Y17_Obj.Value; }
            set { Y17_Obj.Value = value; }
        }

        /// <summary>
        /// Hidden like SX through IsVisibility = false, with the plain output attribute values
        /// otherwise.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY00_Obj { get; set; }
        /// <summary>
        /// Slot 0, first number 64 and second number 16; SY n uses 64 + n, 16 + n and n.
        /// </summary>
        public bool SY00
        {
            get { return SY00_Obj.Value; }
            set { SY00_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY01_Obj { get; set; }
        public bool SY01
        {
            get { return SY01_Obj.Value; }
            set { SY01_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY02_Obj { get; set; }
        public bool SY02
        {
            get { return SY02_Obj.Value; }
            set { SY02_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY03_Obj { get; set; }
        public bool SY03
        {
            get { return SY03_Obj.Value; }
            set { SY03_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY04_Obj { get; set; }
        public bool SY04
        {
            get { return SY04_Obj.Value; }
            set { SY04_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY05_Obj { get; set; }
        public bool SY05
        {
            get { return SY05_Obj.Value; }
            set { SY05_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY06_Obj { get; set; }
        public bool SY06
        {
            get { return SY06_Obj.Value; }
            set { SY06_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY07_Obj { get; set; }
        public bool SY07
        {
            get { return SY07_Obj.Value; }
            set { SY07_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY08_Obj { get; set; }
        public bool SY08
        {
            get { return SY08_Obj.Value; }
            set { SY08_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY09_Obj { get; set; }
        public bool SY09
        {
            get { return SY09_Obj.Value; }
            set { SY09_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY10_Obj { get; set; }
        public bool SY10
        {
            get { return SY10_Obj.Value; }
            set { SY10_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY11_Obj { get; set; }
        public bool SY11
        {
            get { return SY11_Obj.Value; }
            set { SY11_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY12_Obj { get; set; }
        public bool SY12
        {
            get { return SY12_Obj.Value; }
            set { SY12_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY13_Obj { get; set; }
        public bool SY13
        {
            get { return SY13_Obj.Value; }
            set { SY13_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY14_Obj { get; set; }
        public bool SY14
        {
            get { return SY14_Obj.Value; }
            set { SY14_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY15_Obj { get; set; }
        public bool SY15
        {
            // Slot 15, first number 79 and second number 31; slot 16 above it is Axis0_Enable.
            get { return SY15_Obj.Value; }
            set { SY15_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Slot 32. Axes 0 to 7 use 32 + n and axes 8 to 15 use 56 + n, so Axis8_AlarmReset is 64.
        /// </summary>
        public bool Axis0_AlarmReset
        {
            get { return Axis0_AlarmReset_Obj.Value; }
            set { Axis0_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_AlarmReset_Obj { get; set; }
        public bool Axis1_AlarmReset
        {
            get { return Axis1_AlarmReset_Obj.Value; }
            set { Axis1_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_AlarmReset_Obj { get; set; }
        public bool Axis2_AlarmReset
        {
            get { return Axis2_AlarmReset_Obj.Value; }
            set { Axis2_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_AlarmReset_Obj { get; set; }
        public bool Axis3_AlarmReset
        {
            get { return Axis3_AlarmReset_Obj.Value; }
            set { Axis3_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_AlarmReset_Obj { get; set; }
        public bool Axis4_AlarmReset
        {
            get { return Axis4_AlarmReset_Obj.Value; }
            set { Axis4_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_AlarmReset_Obj { get; set; }
        public bool Axis5_AlarmReset
        {
            get { return Axis5_AlarmReset_Obj.Value; }
            set { Axis5_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_AlarmReset_Obj { get; set; }
        public bool Axis6_AlarmReset
        {
            get { return Axis6_AlarmReset_Obj.Value; }
            set { Axis6_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_AlarmReset_Obj { get; set; }
        public bool Axis7_AlarmReset
        {
            get { return Axis7_AlarmReset_Obj.Value; }
            set { Axis7_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_AlarmReset_Obj { get; set; }
        public bool Axis8_AlarmReset
        {
            get { return Axis8_AlarmReset_Obj.Value; }
            set { Axis8_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_AlarmReset_Obj { get; set; }
        public bool Axis9_AlarmReset
        {
            get { return Axis9_AlarmReset_Obj.Value; }
            set { Axis9_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_AlarmReset_Obj { get; set; }
        public bool Axis10_AlarmReset
        {
            get { return Axis10_AlarmReset_Obj.Value; }
            set { Axis10_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_AlarmReset_Obj { get; set; }
        public bool Axis11_AlarmReset
        {
            get { return Axis11_AlarmReset_Obj.Value; }
            set { Axis11_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_AlarmReset_Obj { get; set; }
        public bool Axis12_AlarmReset
        {
            get { return Axis12_AlarmReset_Obj.Value; }
            set { Axis12_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_AlarmReset_Obj { get; set; }
        public bool Axis13_AlarmReset
        {
            get { return Axis13_AlarmReset_Obj.Value; }
            set { Axis13_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_AlarmReset_Obj { get; set; }
        public bool Axis14_AlarmReset
        {
            get { return Axis14_AlarmReset_Obj.Value; }
            set { Axis14_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_AlarmReset_Obj { get; set; }
        public bool Axis15_AlarmReset
        {
            // Slot 71; Y08 follows at 72.
            get { return Axis15_AlarmReset_Obj.Value; }
            set { Axis15_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_HoldEnable_Obj { get; set; }
        /// <summary>
        /// Slot 88. Hold-enable bits run at 88 + n for all sixteen axes, without the split between
        /// halves that the other per-axis outputs have.
        /// </summary>
        public bool Axis0_HoldEnable
        {
            get { return Axis0_HoldEnable_Obj.Value; }
            set { Axis0_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_HoldEnable_Obj { get; set; }
        public bool Axis1_HoldEnable
        {
            get { return Axis1_HoldEnable_Obj.Value; }
            set { Axis1_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_HoldEnable_Obj { get; set; }
        public bool Axis2_HoldEnable
        {
            get { return Axis2_HoldEnable_Obj.Value; }
            set { Axis2_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_HoldEnable_Obj { get; set; }
        public bool Axis3_HoldEnable
        {
            get { return Axis3_HoldEnable_Obj.Value; }
            set { Axis3_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_HoldEnable_Obj { get; set; }
        public bool Axis4_HoldEnable
        {
            get { return Axis4_HoldEnable_Obj.Value; }
            set { Axis4_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_HoldEnable_Obj { get; set; }
        public bool Axis5_HoldEnable
        {
            get { return Axis5_HoldEnable_Obj.Value; }
            set { Axis5_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_HoldEnable_Obj { get; set; }
        public bool Axis6_HoldEnable
        {
            get { return Axis6_HoldEnable_Obj.Value; }
            set { Axis6_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_HoldEnable_Obj { get; set; }
        public bool Axis7_HoldEnable
        {
            get { return Axis7_HoldEnable_Obj.Value; }
            set { Axis7_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_HoldEnable_Obj { get; set; }
        public bool Axis8_HoldEnable
        {
            get { return Axis8_HoldEnable_Obj.Value; }
            set { Axis8_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_HoldEnable_Obj { get; set; }
        public bool Axis9_HoldEnable
        {
            get { return Axis9_HoldEnable_Obj.Value; }
            set { Axis9_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_HoldEnable_Obj { get; set; }
        public bool Axis10_HoldEnable
        {
            get { return Axis10_HoldEnable_Obj.Value; }
            set { Axis10_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_HoldEnable_Obj { get; set; }
        public bool Axis11_HoldEnable
        {
            get { return Axis11_HoldEnable_Obj.Value; }
            set { Axis11_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_HoldEnable_Obj { get; set; }
        public bool Axis12_HoldEnable
        {
            get { return Axis12_HoldEnable_Obj.Value; }
            set { Axis12_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_HoldEnable_Obj { get; set; }
        public bool Axis13_HoldEnable
        {
            get { return Axis13_HoldEnable_Obj.Value; }
            set { Axis13_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_HoldEnable_Obj { get; set; }
        public bool Axis14_HoldEnable
        {
            get { return Axis14_HoldEnable_Obj.Value; }
            set { Axis14_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_HoldEnable_Obj { get; set; }
        public bool Axis15_HoldEnable
        {
            // Slot 103, the highest output slot in the constructor.
            get { return Axis15_HoldEnable_Obj.Value; }
            set { Axis15_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Analog ports carry no BitPortAttr, and GetPortOffset never reaches them by name because
        /// its prefix test admits only X and Y.
        /// </summary>
        public InAnalogPort DrillStatus_Obj { get; private set; }
        /// <summary>
        /// Narrows Int64Value to int; the 0 to 255.0 range given in the constructor lies well
        /// inside int.
        /// </summary>
        public int DrillStatus { get { return (int)DrillStatus_Obj.Int64Value; } }

        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
        /// <summary>
        /// Narrows Int64Value to int, which in the default unchecked context keeps the low 32 bits.
        /// Counts up to 2147483647 come through unchanged. The constructor's upper limit 4294967295
        /// becomes -1, and 2147483648 becomes -2147483648.
        /// </summary>
        public int Handwheel_PulseCount { get { return (int)Handwheel_PulseCount_Obj.Int64Value; } }

        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        /// <summary>
        /// Reads the analog ratio input, range 0 to 10, as int. The eight Handwheel_Ratio bits are
        /// separate ports with their own slots, 16 to 23.
        /// </summary>
        public int Handwheel_Ratio { get { return (int)Handwheel_Ratio_Obj.Int64Value; } }

        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
        /// <summary>
        /// Axis number read as int from an input with range 0 to 10; Handwheel_None is derived from
        /// it.
        /// </summary>
        public int Handwheel_AxisNo { get { return (int)Handwheel_AxisNo_Obj.Int64Value; } }
        /// <summary>
        /// Reading returns 0 while Online is false and does not touch AVC_Obj in that case. Writing
        /// always goes to AVC_Obj.DoubleValue whatever Online is, so a value set while offline
        /// reads back as 0 until Online becomes true.
        /// </summary>
        public double AVC
        {
            get { if (!Online)return 0; else return (double)AVC_Obj.DoubleValue; }
            // The value is written unchanged; nothing here clamps it to the 0 to 10 range given in
            // the constructor.
            set { AVC_Obj.DoubleValue = (double)value; }
        }

        /// <summary>
        /// Public setter like the output bits; AVC and AVC_Raw both go through whichever object
        /// this holds.
        /// </summary>
        public OutAnalogPort AVC_Obj { get; set; }

        /// <summary>
        /// Follows the same Online rule as AVC. The getter casts Int64Value to ushort, keeping the
        /// low 16 bits, so 65535 reads as 65535 but 65536 would read as 0. The setter takes a
        /// ushort, so only 0 to 65535 can be written this way.
        /// </summary>
        public ushort AVC_Raw
        {
            get { if (!Online)return 0; else return (ushort)AVC_Obj.Int64Value; }
            set { AVC_Obj.Int64Value = value; }
        }

        /// <summary>
        /// True exactly when Handwheel_AxisNo reads 0; any value from 1 to 10 gives false. Because
        /// Handwheel_AxisNo comes from the analog input, this tracks that input on every read and
        /// keeps no state of its own.
        /// </summary>
        public bool Handwheel_None
        {
            get
            {
                return Handwheel_AxisNo == 0;
            }
        }
        #endregion

    }
}
