/*
 * Defines one controller model that assigns a fixed table of named input bits, output bits and
 * four analog values to slot indices and byte addresses, and exposes each one as a typed property.
 * The constructor assigns every port property first and builds and registers ten feature objects
 * last. The bool wrappers and analog accessors read or write through those port objects.
 * GetPortOffset, SetPortEmulate and GetBitPort turn a port name into a property lookup by
 * reflection, so they only work for names that match a public property of this class. The AVC
 * readers return zero while the controller is offline.
 */
using System;
using System.Collections.Generic;

using Device;
using Bravevia.MotionControl;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// The attribute tags the class with the model string LD21L-04, a library file name, the
    /// namespace-qualified type name as a plain string, ControllerType.Controller, a Chinese and an
    /// English display name, and a true flag. The type name is only text, so renaming the class or
    /// namespace leaves it unchanged unless it is edited by hand.
    /// </summary>
    [ControllerSubClass("LD21L-04", "Lambda.dll", "Bravevia.MotionControl.LD21L_04",
        ControllerType.Controller, "朗达控制器", "Lambda  Controller", true)]
    public class LD21L_04 : Controller
    {
        private const string INMAP_CIPHER = "..2#11.......4###......";
        private const string OUTMAP_CIPHER = "..2#11......2#..";
        private const string SYNOUTMAP_CIPHER = "11.....";
        private const int NUMOF_AXIS = 5;
        private static Dictionary<string, int> portPrefixBases;
        /// <summary>
        /// Ten public feature fields follow. The constructor assigns each one once, at its very
        /// end, and passes it to the base Add method right after. All of them are still null while
        /// the port setup above that point runs.
        /// </summary>
        public AdvancedCommands AdvancedCommands;

        public CommunicationCycle CommunicationCycle;

        public DemarcateCurve DemarcateCurve;

        public Follow Follow;

        public HoldTime HoldTime;

        public LambdaPLC LambdaPlc;

        public Latch Latch;

        public LDFlyCut LDFlyCut;

        public PortConfig PortConfig;

        public SendTotalPulse SendTotalPulse;

        /// <summary>
        /// The constructor is marked unsafe because each input bit port receives a pointer computed
        /// as m_pInPortAttributes plus its slot index. Pointer arithmetic steps by the size of the
        /// pointed-to element, so slot 31 gets the 32nd element, not byte 31. Output bit ports get
        /// null in that position instead. The base constructor receives false as its fourth
        /// argument. Every port is built before any feature object is created.
        /// </summary>
        public unsafe LD21L_04(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, false)
        {
            //Port SX00~SX15

            this.SX00_Obj = new InBitPort(this, "SX00_Obj", -1, -1, 0, this.m_pInPortAttributes + 0);
            // Starting at SX00, each SX port passes -1 for both numbers after its name and uses
            // its own number 0-15 as the slot. Its attribute pointer sits at that same offset.
            // Every input port in this constructor keeps the slot index equal to the pointer
            // offset.
            this.SX01_Obj = new InBitPort(this, "SX01_Obj", -1, -1, 1, this.m_pInPortAttributes + 1);
            this.SX02_Obj = new InBitPort(this, "SX02_Obj", -1, -1, 2, this.m_pInPortAttributes + 2);
            this.SX03_Obj = new InBitPort(this, "SX03_Obj", -1, -1, 3, this.m_pInPortAttributes + 3);
            this.SX04_Obj = new InBitPort(this, "SX04_Obj", -1, -1, 4, this.m_pInPortAttributes + 4);
            this.SX05_Obj = new InBitPort(this, "SX05_Obj", -1, -1, 5, this.m_pInPortAttributes + 5);
            this.SX06_Obj = new InBitPort(this, "SX06_Obj", -1, -1, 6, this.m_pInPortAttributes + 6);
            this.SX07_Obj = new InBitPort(this, "SX07_Obj", -1, -1, 7, this.m_pInPortAttributes + 7);
            this.SX08_Obj = new InBitPort(this, "SX08_Obj", -1, -1, 8, this.m_pInPortAttributes + 8);
            this.SX09_Obj = new InBitPort(this, "SX09_Obj", -1, -1, 9, this.m_pInPortAttributes + 9);
            this.SX10_Obj = new InBitPort(this, "SX10_Obj", -1, -1, 10, this.m_pInPortAttributes + 10);
            this.SX11_Obj = new InBitPort(this, "SX11_Obj", -1, -1, 11, this.m_pInPortAttributes + 11);
            this.SX12_Obj = new InBitPort(this, "SX12_Obj", -1, -1, 12, this.m_pInPortAttributes + 12);
            this.SX13_Obj = new InBitPort(this, "SX13_Obj", -1, -1, 13, this.m_pInPortAttributes + 13);
            this.SX14_Obj = new InBitPort(this, "SX14_Obj", -1, -1, 14, this.m_pInPortAttributes + 14);
            this.SX15_Obj = new InBitPort(this, "SX15_Obj", -1, -1, 15, this.m_pInPortAttributes + 15);

            //Port X00~X37
            this.X00_Obj = new InBitPort(this, "X00_Obj", 0, 36, 16, this.m_pInPortAttributes + 16);
            // For X00-X37 the first number is the port number n, the second is n + 36 and the slot
            // is n + 16. For example, X15 passes 15, 51 and slot 31. Slots 16-53 are therefore
            // contiguous, and a new input needs a slot that no other input port uses.
            this.X01_Obj = new InBitPort(this, "X01_Obj", 1, 37, 17, this.m_pInPortAttributes + 17);
            this.X02_Obj = new InBitPort(this, "X02_Obj", 2, 38, 18, this.m_pInPortAttributes + 18);
            this.X03_Obj = new InBitPort(this, "X03_Obj", 3, 39, 19, this.m_pInPortAttributes + 19);
            this.X04_Obj = new InBitPort(this, "X04_Obj", 4, 40, 20, this.m_pInPortAttributes + 20);
            this.X05_Obj = new InBitPort(this, "X05_Obj", 5, 41, 21, this.m_pInPortAttributes + 21);
            this.X06_Obj = new InBitPort(this, "X06_Obj", 6, 42, 22, this.m_pInPortAttributes + 22);
            this.X07_Obj = new InBitPort(this, "X07_Obj", 7, 43, 23, this.m_pInPortAttributes + 23);
            this.X08_Obj = new InBitPort(this, "X08_Obj", 8, 44, 24, this.m_pInPortAttributes + 24);
            this.X09_Obj = new InBitPort(this, "X09_Obj", 9, 45, 25, this.m_pInPortAttributes + 25);
            this.X10_Obj = new InBitPort(this, "X10_Obj", 10, 46, 26, this.m_pInPortAttributes + 26);
            this.X11_Obj = new InBitPort(this, "X11_Obj", 11, 47, 27, this.m_pInPortAttributes + 27);
            this.X12_Obj = new InBitPort(this, "X12_Obj", 12, 48, 28, this.m_pInPortAttributes + 28);
            this.X13_Obj = new InBitPort(this, "X13_Obj", 13, 49, 29, this.m_pInPortAttributes + 29);
            this.X14_Obj = new InBitPort(this, "X14_Obj", 14, 50, 30, this.m_pInPortAttributes + 30);
            this.X15_Obj = new InBitPort(this, "X15_Obj", 15, 51, 31, this.m_pInPortAttributes + 31);

            // X16 continues the same arithmetic without a break: 16 + 36 = 52, and 16 + 16 = 32
            // for the slot.
            this.X16_Obj = new InBitPort(this, "X16_Obj", 16, 52, 32, this.m_pInPortAttributes + 32);
            this.X17_Obj = new InBitPort(this, "X17_Obj", 17, 53, 33, this.m_pInPortAttributes + 33);
            this.X18_Obj = new InBitPort(this, "X18_Obj", 18, 54, 34, this.m_pInPortAttributes + 34);
            this.X19_Obj = new InBitPort(this, "X19_Obj", 19, 55, 35, this.m_pInPortAttributes + 35);
            this.X20_Obj = new InBitPort(this, "X20_Obj", 20, 56, 36, this.m_pInPortAttributes + 36);
            this.X21_Obj = new InBitPort(this, "X21_Obj", 21, 57, 37, this.m_pInPortAttributes + 37);
            this.X22_Obj = new InBitPort(this, "X22_Obj", 22, 58, 38, this.m_pInPortAttributes + 38);
            this.X23_Obj = new InBitPort(this, "X23_Obj", 23, 59, 39, this.m_pInPortAttributes + 39);
            this.X24_Obj = new InBitPort(this, "X24_Obj", 24, 60, 40, this.m_pInPortAttributes + 40);
            this.X25_Obj = new InBitPort(this, "X25_Obj", 25, 61, 41, this.m_pInPortAttributes + 41);
            this.X26_Obj = new InBitPort(this, "X26_Obj", 26, 62, 42, this.m_pInPortAttributes + 42);
            this.X27_Obj = new InBitPort(this, "X27_Obj", 27, 63, 43, this.m_pInPortAttributes + 43);
            this.X28_Obj = new InBitPort(this, "X28_Obj", 28, 64, 44, this.m_pInPortAttributes + 44);
            this.X29_Obj = new InBitPort(this, "X29_Obj", 29, 65, 45, this.m_pInPortAttributes + 45);
            this.X30_Obj = new InBitPort(this, "X30_Obj", 30, 66, 46, this.m_pInPortAttributes + 46);
            this.X31_Obj = new InBitPort(this, "X31_Obj", 31, 67, 47, this.m_pInPortAttributes + 47);

            // The last X block ends at X37 with slot 53. Slots 54 and 55 are skipped before the
            // alarm block starts at 56.
            this.X32_Obj = new InBitPort(this, "X32_Obj", 32, 68, 48, this.m_pInPortAttributes + 48);
            this.X33_Obj = new InBitPort(this, "X33_Obj", 33, 69, 49, this.m_pInPortAttributes + 49);
            this.X34_Obj = new InBitPort(this, "X34_Obj", 34, 70, 50, this.m_pInPortAttributes + 50);
            this.X35_Obj = new InBitPort(this, "X35_Obj", 35, 71, 51, this.m_pInPortAttributes + 51);
            this.X36_Obj = new InBitPort(this, "X36_Obj", 36, 72, 52, this.m_pInPortAttributes + 52);
            this.X37_Obj = new InBitPort(this, "X37_Obj", 37, 73, 53, this.m_pInPortAttributes + 53);

            // 控制器轴报警信号
            this.Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 40, -1, 56, this.m_pInPortAttributes + 56);
            // From the alarm bits onward, each per-axis or handwheel input group starts on a
            // multiple of 8: 56, 64, 72, 80, 88 and 96. Where the first number is not -1, it
            // equals the slot minus 16, the same offset the X ports use; for example, Axis1_Alarm
            // has 41 and slot 57. The second number is -1 in all of these groups.
            this.Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 41, -1, 57, this.m_pInPortAttributes + 57);
            this.Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 42, -1, 58, this.m_pInPortAttributes + 58);
            this.Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 43, -1, 59, this.m_pInPortAttributes + 59);
            this.Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 44, -1, 60, this.m_pInPortAttributes + 60);

            //Port Axis0_Zero~ Axis4_Zero
            this.Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 48, -1, 64,
                this.m_pInPortAttributes + 64);
            // The zero inputs take slots 64-68 with first numbers 48-52. Slots 61-63 stay free
            // after the five alarm slots.
            this.Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 49, -1, 65,
                this.m_pInPortAttributes + 65);
            this.Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 50, -1, 66,
                this.m_pInPortAttributes + 66);
            this.Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 51, -1, 67,
                this.m_pInPortAttributes + 67);
            this.Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 52, -1, 68,
                this.m_pInPortAttributes + 68);

            // 手轮倍率信号
            this.Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 56, -1, 72,
                this.m_pInPortAttributes + 72);
            // The six handwheel ratio bits, one more than the five bits of each axis group, fill
            // slots 72-77 with first numbers 56-61. Slots 69-71 are skipped before them.
            this.Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 57, -1, 73,
                this.m_pInPortAttributes + 73);
            this.Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 58, -1, 74,
                this.m_pInPortAttributes + 74);
            this.Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", 59, -1, 75,
                this.m_pInPortAttributes + 75);
            this.Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", 60, -1, 76,
                this.m_pInPortAttributes + 76);
            this.Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", 61, -1, 77,
                this.m_pInPortAttributes + 77);

            //  手轮轴号信号
            this.Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 64, -1, 80,
                this.m_pInPortAttributes + 80);
            // The six handwheel axis bits fill slots 80-85 with first numbers 64-69. Slots 78-79
            // between the two handwheel groups are left free.
            this.Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 65, -1, 81,
                this.m_pInPortAttributes + 81);
            this.Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 66, -1, 82,
                this.m_pInPortAttributes + 82);
            this.Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 67, -1, 83,
                this.m_pInPortAttributes + 83);
            this.Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 68, -1, 84,
                this.m_pInPortAttributes + 84);
            this.Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 69, -1, 85,
                this.m_pInPortAttributes + 85);

            // HoldTime
            this.Axis0_HoldState_Obj = new InBitPort(this, "Axis0_HoldState_Obj", -1, -1, 88,
                this.m_pInPortAttributes + 88);
            // Like the SX ports, the hold-state bits pass -1 for both numbers. They take slots
            // 88-92, and slots 86-87 are skipped.
            this.Axis1_HoldState_Obj = new InBitPort(this, "Axis1_HoldState_Obj", -1, -1, 89,
                this.m_pInPortAttributes + 89);
            this.Axis2_HoldState_Obj = new InBitPort(this, "Axis2_HoldState_Obj", -1, -1, 90,
                this.m_pInPortAttributes + 90);
            this.Axis3_HoldState_Obj = new InBitPort(this, "Axis3_HoldState_Obj", -1, -1, 91,
                this.m_pInPortAttributes + 91);
            this.Axis4_HoldState_Obj = new InBitPort(this, "Axis4_HoldState_Obj", -1, -1, 92,
                this.m_pInPortAttributes + 92);

            // Port FIn0  ~ FIn23
            this.FIn0_Obj = new InBitPort(this, "FIn0_Obj", -1, -1, 96, this.m_pInPortAttributes + 96);
            // The 24 FIn inputs run from slot 96 to 119 with -1 for both numbers. 119 is the
            // largest offset added to m_pInPortAttributes anywhere in this constructor.
            this.FIn1_Obj = new InBitPort(this, "FIn1_Obj", -1, -1, 97, this.m_pInPortAttributes + 97);
            this.FIn2_Obj = new InBitPort(this, "FIn2_Obj", -1, -1, 98, this.m_pInPortAttributes + 98);
            this.FIn3_Obj = new InBitPort(this, "FIn3_Obj", -1, -1, 99, this.m_pInPortAttributes + 99);
            this.FIn4_Obj = new InBitPort(this, "FIn4_Obj", -1, -1, 100, this.m_pInPortAttributes + 100);
            this.FIn5_Obj = new InBitPort(this, "FIn5_Obj", -1, -1, 101, this.m_pInPortAttributes + 101);
            this.FIn6_Obj = new InBitPort(this, "FIn6_Obj", -1, -1, 102, this.m_pInPortAttributes + 102);
            this.FIn7_Obj = new InBitPort(this, "FIn7_Obj", -1, -1, 103, this.m_pInPortAttributes + 103);
            this.FIn8_Obj = new InBitPort(this, "FIn8_Obj", -1, -1, 104, this.m_pInPortAttributes + 104);
            this.FIn9_Obj = new InBitPort(this, "FIn9_Obj", -1, -1, 105, this.m_pInPortAttributes + 105);
            this.FIn10_Obj = new InBitPort(this, "FIn10_Obj", -1, -1, 106, this.m_pInPortAttributes + 106);
            this.FIn11_Obj = new InBitPort(this, "FIn11_Obj", -1, -1, 107, this.m_pInPortAttributes + 107);
            this.FIn12_Obj = new InBitPort(this, "FIn12_Obj", -1, -1, 108, this.m_pInPortAttributes + 108);
            this.FIn13_Obj = new InBitPort(this, "FIn13_Obj", -1, -1, 109, this.m_pInPortAttributes + 109);
            this.FIn14_Obj = new InBitPort(this, "FIn14_Obj", -1, -1, 110, this.m_pInPortAttributes + 110);
            this.FIn15_Obj = new InBitPort(this, "FIn15_Obj", -1, -1, 111, this.m_pInPortAttributes + 111);
            this.FIn16_Obj = new InBitPort(this, "FIn16_Obj", -1, -1, 112, this.m_pInPortAttributes + 112);
            this.FIn17_Obj = new InBitPort(this, "FIn17_Obj", -1, -1, 113, this.m_pInPortAttributes + 113);
            this.FIn18_Obj = new InBitPort(this, "FIn18_Obj", -1, -1, 114, this.m_pInPortAttributes + 114);
            this.FIn19_Obj = new InBitPort(this, "FIn19_Obj", -1, -1, 115, this.m_pInPortAttributes + 115);
            this.FIn20_Obj = new InBitPort(this, "FIn20_Obj", -1, -1, 116, this.m_pInPortAttributes + 116);
            this.FIn21_Obj = new InBitPort(this, "FIn21_Obj", -1, -1, 117, this.m_pInPortAttributes + 117);
            this.FIn22_Obj = new InBitPort(this, "FIn22_Obj", -1, -1, 118, this.m_pInPortAttributes + 118);
            this.FIn23_Obj = new InBitPort(this, "FIn23_Obj", -1, -1, 119, this.m_pInPortAttributes + 119);

            //Port SY00 ~ SY15
            this.SY00_Obj = new OutBitPort(this, "SY00_Obj", 96, -1, 0, null);
            // Output slots are numbered separately from input slots: SY00-SY15 use output slots
            // 0-15, the same numbers the SX inputs carry. Every output port passes null where
            // inputs pass an attribute pointer. Of the SY ports, only SY00-SY07 get a first
            // number, 96-103.
            this.SY01_Obj = new OutBitPort(this, "SY01_Obj", 97, -1, 1, null);
            this.SY02_Obj = new OutBitPort(this, "SY02_Obj", 98, -1, 2, null);
            this.SY03_Obj = new OutBitPort(this, "SY03_Obj", 99, -1, 3, null);
            this.SY04_Obj = new OutBitPort(this, "SY04_Obj", 100, -1, 4, null);
            this.SY05_Obj = new OutBitPort(this, "SY05_Obj", 101, -1, 5, null);
            this.SY06_Obj = new OutBitPort(this, "SY06_Obj", 102, -1, 6, null);
            this.SY07_Obj = new OutBitPort(this, "SY07_Obj", 103, -1, 7, null);
            // From SY08 to SY15 both numbers are -1, so the slot index is the only position these
            // eight ports are given.
            this.SY08_Obj = new OutBitPort(this, "SY08_Obj", -1, -1, 8, null);
            this.SY09_Obj = new OutBitPort(this, "SY09_Obj", -1, -1, 9, null);
            this.SY10_Obj = new OutBitPort(this, "SY10_Obj", -1, -1, 10, null);
            this.SY11_Obj = new OutBitPort(this, "SY11_Obj", -1, -1, 11, null);
            this.SY12_Obj = new OutBitPort(this, "SY12_Obj", -1, -1, 12, null);
            this.SY13_Obj = new OutBitPort(this, "SY13_Obj", -1, -1, 13, null);
            this.SY14_Obj = new OutBitPort(this, "SY14_Obj", -1, -1, 14, null);
            this.SY15_Obj = new OutBitPort(this, "SY15_Obj", -1, -1, 15, null);

            //Port Y00 ~ Y17
            this.Y00_Obj = new OutBitPort(this, "Y00_Obj", 72, 20, 16, null);
            // For the 18 ports Y00-Y17, the first number is slot + 56 and the second is slot + 4.
            // For example, Y10 sits in slot 26 with 82 and 30. Slots 16-33 are contiguous, and
            // slots 34-39 are left free before the axis enable block.
            this.Y01_Obj = new OutBitPort(this, "Y01_Obj", 73, 21, 17, null);
            this.Y02_Obj = new OutBitPort(this, "Y02_Obj", 74, 22, 18, null);
            this.Y03_Obj = new OutBitPort(this, "Y03_Obj", 75, 23, 19, null);
            this.Y04_Obj = new OutBitPort(this, "Y04_Obj", 76, 24, 20, null);
            this.Y05_Obj = new OutBitPort(this, "Y05_Obj", 77, 25, 21, null);
            this.Y06_Obj = new OutBitPort(this, "Y06_Obj", 78, 26, 22, null);
            this.Y07_Obj = new OutBitPort(this, "Y07_Obj", 79, 27, 23, null);
            this.Y08_Obj = new OutBitPort(this, "Y08_Obj", 80, 28, 24, null);
            this.Y09_Obj = new OutBitPort(this, "Y09_Obj", 81, 29, 25, null);
            this.Y10_Obj = new OutBitPort(this, "Y10_Obj", 82, 30, 26, null);
            this.Y11_Obj = new OutBitPort(this, "Y11_Obj", 83, 31, 27, null);
            this.Y12_Obj = new OutBitPort(this, "Y12_Obj", 84, 32, 28, null);
            this.Y13_Obj = new OutBitPort(this, "Y13_Obj", 85, 33, 29, null);
            this.Y14_Obj = new OutBitPort(this, "Y14_Obj", 86, 34, 30, null);
            this.Y15_Obj = new OutBitPort(this, "Y15_Obj", 87, 35, 31, null);
            this.Y16_Obj = new OutBitPort(this, "Y16_Obj", 88, 36, 32, null);
            this.Y17_Obj = new OutBitPort(this, "Y17_Obj", 89, 37, 33, null);

            // 令控制器轴进入伺服准备
            this.Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, -1, 40, null);
            // The axis enable outputs take slots 40-44, one for each of the five axes, with -1 for
            // both numbers. The per-axis output groups that follow each start on a multiple of 8:
            // 48, 56 and 64.
            this.Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, -1, 41, null);
            this.Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, -1, 42, null);
            this.Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, -1, 43, null);
            this.Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, -1, 44, null);

            // 控制器发出的控制信号
            this.Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, -1, 48, null);
            // The axis on outputs take slots 48-52, leaving 45-47 free between the enable and on
            // blocks.
            this.Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, -1, 49, null);
            this.Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, -1, 50, null);
            this.Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, -1, 51, null);
            this.Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, -1, 52, null);

            // 清除报警信号
            this.Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, -1, 56, null);
            // The alarm reset outputs take output slots 56-60. The alarm inputs carry the same
            // numbers 56-60 in their own InBitPort calls above.
            this.Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, -1, 57, null);
            this.Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, -1, 58, null);
            this.Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, -1, 59, null);
            this.Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, -1, 60, null);

            // 轴保持停止命令
            this.Axis0_HoldEnable_Obj = new OutBitPort(this, "Axis0_HoldEnable_Obj", -1, -1, 64, null);
            // The hold enable outputs take output slots 64-68. The hold-state inputs with the same
            // axis names sit in input slots 88-92, so the two halves of a hold do not share a slot
            // number.
            this.Axis1_HoldEnable_Obj = new OutBitPort(this, "Axis1_HoldEnable_Obj", -1, -1, 65, null);
            this.Axis2_HoldEnable_Obj = new OutBitPort(this, "Axis2_HoldEnable_Obj", -1, -1, 66, null);
            this.Axis3_HoldEnable_Obj = new OutBitPort(this, "Axis3_HoldEnable_Obj", -1, -1, 67, null);
            this.Axis4_HoldEnable_Obj = new OutBitPort(this, "Axis4_HoldEnable_Obj", -1, -1, 68, null);

            // 设置 FOut0 ~ FOut23
            this.FOut0_Obj = new OutBitPort(this, "FOut0_Obj", -1, -1, 72, null);
            // FOut0-FOut23 take output slots 72-95, so 95 is the highest output slot. Slots 69-71
            // after the hold enables stay free.
            this.FOut1_Obj = new OutBitPort(this, "FOut1_Obj", -1, -1, 73, null);
            this.FOut2_Obj = new OutBitPort(this, "FOut2_Obj", -1, -1, 74, null);
            this.FOut3_Obj = new OutBitPort(this, "FOut3_Obj", -1, -1, 75, null);
            this.FOut4_Obj = new OutBitPort(this, "FOut4_Obj", -1, -1, 76, null);
            this.FOut5_Obj = new OutBitPort(this, "FOut5_Obj", -1, -1, 77, null);
            this.FOut6_Obj = new OutBitPort(this, "FOut6_Obj", -1, -1, 78, null);
            this.FOut7_Obj = new OutBitPort(this, "FOut7_Obj", -1, -1, 79, null);
            this.FOut8_Obj = new OutBitPort(this, "FOut8_Obj", -1, -1, 80, null);
            this.FOut9_Obj = new OutBitPort(this, "FOut9_Obj", -1, -1, 81, null);
            this.FOut10_Obj = new OutBitPort(this, "FOut10_Obj", -1, -1, 82, null);
            this.FOut11_Obj = new OutBitPort(this, "FOut11_Obj", -1, -1, 83, null);
            this.FOut12_Obj = new OutBitPort(this, "FOut12_Obj", -1, -1, 84, null);
            this.FOut13_Obj = new OutBitPort(this, "FOut13_Obj", -1, -1, 85, null);
            this.FOut14_Obj = new OutBitPort(this, "FOut14_Obj", -1, -1, 86, null);
            this.FOut15_Obj = new OutBitPort(this, "FOut15_Obj", -1, -1, 87, null);
            this.FOut16_Obj = new OutBitPort(this, "FOut16_Obj", -1, -1, 88, null);
            this.FOut17_Obj = new OutBitPort(this, "FOut17_Obj", -1, -1, 89, null);
            this.FOut18_Obj = new OutBitPort(this, "FOut18_Obj", -1, -1, 90, null);
            this.FOut19_Obj = new OutBitPort(this, "FOut19_Obj", -1, -1, 91, null);
            this.FOut20_Obj = new OutBitPort(this, "FOut20_Obj", -1, -1, 92, null);
            this.FOut21_Obj = new OutBitPort(this, "FOut21_Obj", -1, -1, 93, null);
            this.FOut22_Obj = new OutBitPort(this, "FOut22_Obj", -1, -1, 94, null);
            this.FOut23_Obj = new OutBitPort(this, "FOut23_Obj", -1, -1, 95, null);

            // 读取手脉信息
            this.Handwheel_PulseCount_Obj = new InAnalogPort(this, // this controller
                "Handwheel_PulseCount_Obj",
                (byte)0, // 逻辑地址以大端排序时的地址 
                (byte)13, // 逻辑地址以小端排序时的地址  
                (byte)4, // 占用4字节 
                false, // datatype of C-Lib is uint
                0, // 最小值
                0, // 最大值
                0, // 最小值对应的物理单位
                0xFFFFFFFF // 最大值对应的物理单位
                );

            // Handwheel_PulseCount_Obj above covers little-endian bytes 13-16, four bytes starting
            // at 13, so this one-byte ratio value starts right after it at 17. The big-endian
            // addresses simply count 0, 1 and 2 across the three inputs. Growing the pulse count
            // beyond four bytes would overlap byte 17, and the later little-endian addresses would
            // need to move with it.
            this.Handwheel_Ratio_Obj = new InAnalogPort(this, // this controller
                "Handwheel_Ratio_Obj",
                (byte)1, // 逻辑地址以大端排序时的地址 
                (byte)17, // 逻辑地址以小端排序时的地址  
                (byte)1, // 占用1字节 
                false, // datatype of C-Lib is uint
                0, // 最小值
                0, // 最大值
                0, // 最小值对应的物理单位
                100 // 最大值对应的物理单位
                );
            // The axis number byte sits at little-endian address 18 = 17 + 1, directly after the
            // ratio byte. Handwheel_None reads a value of 0 from this port as no handwheel axis.
            this.Handwheel_AxisNo_Obj = new InAnalogPort(this, // this controller
                "Handwheel_AxisNo_Obj",
                (byte)2, // 逻辑地址以大端排序时的地址 
                (byte)18, // 逻辑地址以小端排序时的地址  
                (byte)1, // 占用1字节 
                false, // datatype of C-Lib is uint
                0, // 最小值
                0, // 最大值
                0, // 最小值对应的物理单位
                5 // 最大值对应的物理单位
                );

            // 电压输出控制信号  
            this.AVC_Obj = new OutAnalogPort(this, // this controller
                "AVC_Obj",
                (byte)0, // 逻辑地址以大端排序时的地址 
                (byte)12, // 逻辑地址以小端排序时的地址  
                (byte)2, // 占用2字节 
                false, // datatype of C-Lib is uint
                0, // 最小值
                10 // 最大值
                );




            // Application 
            this.AdvancedCommands = new AdvancedCommands(this);
            // Each feature object receives this controller in its constructor and is then passed
            // to Add. It therefore holds a reference to a controller whose port properties are all
            // assigned by this point.
            this.Add(this.AdvancedCommands);

            this.CommunicationCycle = new CommunicationCycle(this);
            this.Add(this.CommunicationCycle);

            this.DemarcateCurve = new DemarcateCurve(this);
            this.Add(this.DemarcateCurve);

            this.Follow = new Follow(this);
            this.Add(this.Follow);

            this.HoldTime = new HoldTime(this);
            this.Add(this.HoldTime);

            this.LambdaPlc = new LambdaPLC(this);
            this.Add(this.LambdaPlc);

            this.Latch = new Latch(this);
            this.Add(this.Latch);

            this.LDFlyCut = new LDFlyCut(this);
            this.Add(this.LDFlyCut);

            // PortConfig is the only feature that gets a second constructor argument, the number
            // 220. This class only passes it through.
            this.PortConfig = new PortConfig(this, 220);
            this.Add(this.PortConfig);

            this.SendTotalPulse = new SendTotalPulse(this);
            this.Add(this.SendTotalPulse);
        }
        /// <summary>
        /// Returns the offset that the base PortOffset table holds for an X or Y port, or -1. The
        /// argument must be the bare property name, such as X05. It is first checked against this
        /// class's public properties and then extended with _Obj for the table lookup. A null name
        /// makes GetProperty throw ArgumentNullException before any check runs.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // The reflection lookup is case-sensitive over public properties, so names such as X38
            // or x05 return -1 here.
            if (this.GetType().GetProperty(portName) == null)
                return -1;

            // Only names that begin with X or Y reach the table. SX05, SY05, FIn3 and the Axis and
            // Handwheel names all end at -1 even though they are real properties.
            if ((portName.StartsWith("X") || portName.StartsWith("Y")))
            {
                // The table is keyed by the port object's property name, so X05 becomes X05_Obj.
                // Passing X05_Obj itself looks up X05_Obj_Obj instead.
                string prename = portName + "_Obj";
                // ContainsKey runs before the indexer so that a missing key falls through to -1
                // rather than throwing KeyNotFoundException.
                if (this.PortOffset.ContainsKey(prename))
                    return this.PortOffset[prename];
            }

            // -1 is the single not-found value for all three failure paths above: unknown
            // property, wrong prefix and missing table entry.
            return -1;
        }

        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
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
        /// Sets or clears the emulation override of one bit port. Unlike GetBitPort, the name is
        /// used as given, so callers must pass the port object's property name, such as X05_Obj or
        /// Y17_Obj. Passing X05 reaches the bool property, and the boxed bool fails the cast to
        /// BitPort.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            // The try spans the lookup, the cast and the Emulate assignment, so a failure inside
            // the Emulate setter is wrapped the same way as a bad name.
            try
            {
                // An unknown name makes GetProperty return null, so calling GetValue on it throws
                // NullReferenceException. That error and a failed cast both go to the catch below.
                BitPort p = (BitPort)this.GetType().GetProperty(port).GetValue(this, null);
                // EMULATE_NULL is tested first and stores null. Every other state becomes a bool,
                // true only for EMULATE_ON and false for anything else.
                if (EMULATE_STATE.EMULATE_NULL == emulate)
                    p.Emulate = null;
                else
                    p.Emulate = (emulate == EMULATE_STATE.EMULATE_ON);
            }
            catch (Exception ex)
            {
                // Every failure is rethrown as a plain Exception whose message is 设置 (set), the
                // port name, 失败 (failed) and the original message. The original exception is not
                // attached as InnerException, so its type and stack trace are lost to the caller.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }

        /// <summary>
        /// Returns the BitPort behind a bare port name by appending _Obj: X05 yields X05_Obj and
        /// Axis2_On yields Axis2_On_Obj. Unlike GetPortOffset, it accepts any prefix, including SX,
        /// SY, FIn, FOut and the per-axis names.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // A missing property makes GetValue throw NullReferenceException. A property whose
                // value is not a BitPort, for example an analog name such as Handwheel_Ratio,
                // fails the cast with InvalidCastException.
                return (BitPort)this.GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception ex)
            {
                // Failures are wrapped with the same message layout as in SetPortEmulate,
                // including the word 设置, and again without an InnerException.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }


        #region HardWired In Port Objs
        /// <summary>
        /// Input ports come in pairs: an InBitPort property with a private setter, assigned only in
        /// the constructor, and a bool that reads its Value. The three positional BitPortAttr flags
        /// differ by group. The SX ports use true, true, false, and they are the only inputs with
        /// IsVisibility false.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX00_Obj { get; private set; }
        /// <summary>
        /// The private setter has an empty body, so assigning SX00 inside this class compiles but
        /// changes nothing. The value always comes from SX00_Obj.Value. Reading it before the
        /// constructor has assigned SX00_Obj throws NullReferenceException.
        /// </summary>
        public bool SX00 { get { return this.SX00_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX01_Obj { get; private set; }
        public bool SX01 { get { return this.SX01_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX02_Obj { get; private set; }
        public bool SX02 { get { return this.SX02_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX03_Obj { get; private set; }
        public bool SX03 { get { return this.SX03_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX04_Obj { get; private set; }
        public bool SX04 { get { return this.SX04_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX05_Obj { get; private set; }
        public bool SX05 { get { return this.SX05_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX06_Obj { get; private set; }
        public bool SX06 { get { return this.SX06_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX07_Obj { get; private set; }
        public bool SX07 { get { return this.SX07_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX08_Obj { get; private set; }
        public bool SX08 { get { return this.SX08_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX09_Obj { get; private set; }
        public bool SX09 { get { return this.SX09_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX10_Obj { get; private set; }
        public bool SX10 { get { return this.SX10_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX11_Obj { get; private set; }
        public bool SX11 { get { return this.SX11_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX12_Obj { get; private set; }
        public bool SX12 { get { return this.SX12_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX13_Obj { get; private set; }
        public bool SX13 { get { return this.SX13_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX14_Obj { get; private set; }
        public bool SX14 { get { return this.SX14_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX15_Obj { get; private set; }
        public bool SX15 { get { return this.SX15_Obj.Value; } private set { } }
        /// <summary>
        /// The X ports share the SX flag pattern true, true, false but set IsVisibility to true.
        /// Together with the Y outputs, they are the only ports GetPortOffset can resolve.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X00_Obj { get; private set; }
        /// <summary>
        /// X00 returns the live Value of the port built with number 0 in slot 16. This class keeps
        /// no cached copy, so each read goes through the port object.
        /// </summary>
        public bool X00 { get { return this.X00_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X01_Obj { get; private set; }
        public bool X01 { get { return this.X01_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X02_Obj { get; private set; }
        public bool X02 { get { return this.X02_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X03_Obj { get; private set; }
        public bool X03 { get { return this.X03_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X04_Obj { get; private set; }
        public bool X04 { get { return this.X04_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X05_Obj { get; private set; }
        public bool X05 { get { return this.X05_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X06_Obj { get; private set; }
        public bool X06 { get { return this.X06_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X07_Obj { get; private set; }
        public bool X07 { get { return this.X07_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X08_Obj { get; private set; }
        public bool X08 { get { return this.X08_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X09_Obj { get; private set; }
        public bool X09 { get { return this.X09_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X10_Obj { get; private set; }
        public bool X10 { get { return this.X10_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X11_Obj { get; private set; }
        public bool X11 { get { return this.X11_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X12_Obj { get; private set; }
        public bool X12 { get { return this.X12_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X13_Obj { get; private set; }
        public bool X13 { get { return this.X13_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X14_Obj { get; private set; }
        public bool X14 { get { return this.X14_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X15_Obj { get; private set; }
        public bool X15 { get { return this.X15_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X16_Obj { get; private set; }
        public bool X16 { get { return this.X16_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X17_Obj { get; private set; }
        public bool X17 { get { return this.X17_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X18_Obj { get; private set; }
        public bool X18 { get { return this.X18_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X19_Obj { get; private set; }
        public bool X19 { get { return this.X19_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X20_Obj { get; private set; }
        public bool X20 { get { return this.X20_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X21_Obj { get; private set; }
        public bool X21 { get { return this.X21_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X22_Obj { get; private set; }
        public bool X22 { get { return this.X22_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X23_Obj { get; private set; }
        public bool X23 { get { return this.X23_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X24_Obj { get; private set; }
        public bool X24 { get { return this.X24_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X25_Obj { get; private set; }
        public bool X25 { get { return this.X25_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X26_Obj { get; private set; }
        public bool X26 { get { return this.X26_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X27_Obj { get; private set; }
        public bool X27 { get { return this.X27_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X28_Obj { get; private set; }
        public bool X28 { get { return this.X28_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X29_Obj { get; private set; }
        public bool X29 { get { return this.X29_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X30_Obj { get; private set; }
        public bool X30 { get { return this.X30_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X31_Obj { get; private set; }
        public bool X31 { get { return this.X31_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X32_Obj { get; private set; }
        public bool X32 { get { return this.X32_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X33_Obj { get; private set; }
        public bool X33 { get { return this.X33_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X34_Obj { get; private set; }
        public bool X34 { get { return this.X34_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X35_Obj { get; private set; }
        public bool X35 { get { return this.X35_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X36_Obj { get; private set; }
        public bool X36 { get { return this.X36_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X37_Obj { get; private set; }
        public bool X37 { get { return this.X37_Obj.Value; } private set { } }
        /// <summary>
        /// The axis alarm inputs are the only group with the flag pattern false, false, true.
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis0_Alarm_Obj { get; private set; }
        /// <summary>
        /// Axis0_Alarm reflects the input in slot 56 as its port object reports it. Nothing in this
        /// class latches the alarm or links it to Axis0_AlarmReset.
        /// </summary>
        public bool Axis0_Alarm { get { return this.Axis0_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis1_Alarm_Obj { get; private set; }
        public bool Axis1_Alarm { get { return this.Axis1_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis2_Alarm_Obj { get; private set; }
        public bool Axis2_Alarm { get { return this.Axis2_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis3_Alarm_Obj { get; private set; }
        public bool Axis3_Alarm { get { return this.Axis3_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis4_Alarm_Obj { get; private set; }
        public bool Axis4_Alarm { get { return this.Axis4_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// The zero, hold-state and FIn inputs all carry false, false, false, the same flags every
        /// output port uses.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Zero_Obj { get; private set; }
        public bool Axis0_Zero { get { return this.Axis0_Zero_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Zero_Obj { get; private set; }
        public bool Axis1_Zero { get { return this.Axis1_Zero_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Zero_Obj { get; private set; }
        public bool Axis2_Zero { get { return this.Axis2_Zero_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Zero_Obj { get; private set; }
        public bool Axis3_Zero { get { return this.Axis3_Zero_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Zero_Obj { get; private set; }
        public bool Axis4_Zero { get { return this.Axis4_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// Both handwheel bit groups use false, true, false. These six ratio bits are separate
        /// ports from the one-byte Handwheel_Ratio analog value further down, and neither is
        /// derived from the other here.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }
        public bool Handwheel_Ratio0 { get { return this.Handwheel_Ratio0_Obj.Value; } private set { } }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio1_Obj { get; private set; }
        public bool Handwheel_Ratio1 { get { return this.Handwheel_Ratio1_Obj.Value; } private set { } }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio2_Obj { get; private set; }
        public bool Handwheel_Ratio2 { get { return this.Handwheel_Ratio2_Obj.Value; } private set { } }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio3_Obj { get; private set; }
        public bool Handwheel_Ratio3 { get { return this.Handwheel_Ratio3_Obj.Value; } private set { } }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio4_Obj { get; private set; }
        public bool Handwheel_Ratio4 { get { return this.Handwheel_Ratio4_Obj.Value; } private set { } }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio5_Obj { get; private set; }
        public bool Handwheel_Ratio5 { get { return this.Handwheel_Ratio5_Obj.Value; } private set { } }
        /// <summary>
        /// The blank line after this attribute does not detach it; it still applies to
        /// Handwheel_Axis0_Obj, the next declaration.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]

        public InBitPort Handwheel_Axis0_Obj { get; private set; }
        public bool Handwheel_Axis0 { get { return this.Handwheel_Axis0_Obj.Value; } private set { } }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis1_Obj { get; private set; }
        public bool Handwheel_Axis1 { get { return this.Handwheel_Axis1_Obj.Value; } private set { } }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis2_Obj { get; private set; }
        public bool Handwheel_Axis2 { get { return this.Handwheel_Axis2_Obj.Value; } private set { } }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis3_Obj { get; private set; }
        public bool Handwheel_Axis3 { get { return this.Handwheel_Axis3_Obj.Value; } private set { } }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis4_Obj { get; private set; }
        public bool Handwheel_Axis4 { get { return this.Handwheel_Axis4_Obj.Value; } private set { } }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis5_Obj { get; private set; }
        public bool Handwheel_Axis5 { get { return this.Handwheel_Axis5_Obj.Value; } private set { } }
        /// <summary>
        /// The hold-state inputs are read-only here. Writing an axis's HoldEnable output does not
        /// update or wait for its HoldState input in this class.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_HoldState_Obj { get; private set; }
        public bool Axis0_HoldState { get { return this.Axis0_HoldState_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_HoldState_Obj { get; private set; }
        public bool Axis1_HoldState { get { return this.Axis1_HoldState_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_HoldState_Obj { get; private set; }
        public bool Axis2_HoldState { get { return this.Axis2_HoldState_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_HoldState_Obj { get; private set; }
        public bool Axis3_HoldState { get { return this.Axis3_HoldState_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_HoldState_Obj { get; private set; }
        public bool Axis4_HoldState { get { return this.Axis4_HoldState_Obj.Value; } private set { } }
        /// <summary>
        /// FIn0-FIn23 are the last input group and match slots 96-119 in the constructor.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn0_Obj { get; private set; }
        public bool FIn0 { get { return this.FIn0_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn1_Obj { get; private set; }
        public bool FIn1 { get { return this.FIn1_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn2_Obj { get; private set; }
        public bool FIn2 { get { return this.FIn2_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn3_Obj { get; private set; }
        public bool FIn3 { get { return this.FIn3_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn4_Obj { get; private set; }
        public bool FIn4 { get { return this.FIn4_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn5_Obj { get; private set; }
        public bool FIn5 { get { return this.FIn5_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn6_Obj { get; private set; }
        public bool FIn6 { get { return this.FIn6_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn7_Obj { get; private set; }
        public bool FIn7 { get { return this.FIn7_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn8_Obj { get; private set; }
        public bool FIn8 { get { return this.FIn8_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn9_Obj { get; private set; }
        public bool FIn9 { get { return this.FIn9_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn10_Obj { get; private set; }
        public bool FIn10 { get { return this.FIn10_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn11_Obj { get; private set; }
        public bool FIn11 { get { return this.FIn11_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn12_Obj { get; private set; }
        public bool FIn12 { get { return this.FIn12_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn13_Obj { get; private set; }
        public bool FIn13 { get { return this.FIn13_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn14_Obj { get; private set; }
        public bool FIn14 { get { return this.FIn14_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn15_Obj { get; private set; }
        public bool FIn15 { get { return this.FIn15_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn16_Obj { get; private set; }
        public bool FIn16 { get { return this.FIn16_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn17_Obj { get; private set; }
        public bool FIn17 { get { return this.FIn17_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn18_Obj { get; private set; }
        public bool FIn18 { get { return this.FIn18_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn19_Obj { get; private set; }
        public bool FIn19 { get { return this.FIn19_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn20_Obj { get; private set; }
        public bool FIn20 { get { return this.FIn20_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn21_Obj { get; private set; }
        public bool FIn21 { get { return this.FIn21_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn22_Obj { get; private set; }
        public bool FIn22 { get { return this.FIn22_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn23_Obj { get; private set; }
        public bool FIn23 { get { return this.FIn23_Obj.Value; } private set { } }
        #endregion

        #region HardWired Out Port Objs
        /// <summary>
        /// Output pairs differ from input pairs in two ways. The OutBitPort property has a public
        /// setter, so outside code can replace the object the bool works through, and the bool has
        /// a real setter that forwards to Value. The SY outputs are the only output group with
        /// IsVisibility false.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY00_Obj { get; set; }
        /// <summary>
        /// Writing SY00 stores the value in SY00_Obj.Value. Reading returns whatever that Value
        /// getter reports, which this class does not compute itself.
        /// </summary>
        public bool SY00 { get { return this.SY00_Obj.Value; } set { this.SY00_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY01_Obj { get; set; }
        public bool SY01 { get { return this.SY01_Obj.Value; } set { this.SY01_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY02_Obj { get; set; }
        public bool SY02 { get { return this.SY02_Obj.Value; } set { this.SY02_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY03_Obj { get; set; }
        public bool SY03 { get { return this.SY03_Obj.Value; } set { this.SY03_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY04_Obj { get; set; }
        public bool SY04 { get { return this.SY04_Obj.Value; } set { this.SY04_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY05_Obj { get; set; }
        public bool SY05 { get { return this.SY05_Obj.Value; } set { this.SY05_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY06_Obj { get; set; }
        public bool SY06 { get { return this.SY06_Obj.Value; } set { this.SY06_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY07_Obj { get; set; }
        public bool SY07 { get { return this.SY07_Obj.Value; } set { this.SY07_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY08_Obj { get; set; }
        public bool SY08 { get { return this.SY08_Obj.Value; } set { this.SY08_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY09_Obj { get; set; }
        public bool SY09 { get { return this.SY09_Obj.Value; } set { this.SY09_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY10_Obj { get; set; }
        public bool SY10 { get { return this.SY10_Obj.Value; } set { this.SY10_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY11_Obj { get; set; }
        public bool SY11 { get { return this.SY11_Obj.Value; } set { this.SY11_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY12_Obj { get; set; }
        public bool SY12 { get { return this.SY12_Obj.Value; } set { this.SY12_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY13_Obj { get; set; }
        public bool SY13 { get { return this.SY13_Obj.Value; } set { this.SY13_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY14_Obj { get; set; }
        public bool SY14 { get { return this.SY14_Obj.Value; } set { this.SY14_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY15_Obj { get; set; }
        public bool SY15 { get { return this.SY15_Obj.Value; } set { this.SY15_Obj.Value = value; } }
        /// <summary>
        /// The Y outputs are visible and, along with the X inputs, are the only ports GetPortOffset
        /// resolves; Y05, for example, is looked up as Y05_Obj.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y00_Obj { get; set; }
        public bool Y00 { get { return this.Y00_Obj.Value; } set { this.Y00_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y01_Obj { get; set; }
        public bool Y01 { get { return this.Y01_Obj.Value; } set { this.Y01_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y02_Obj { get; set; }
        public bool Y02 { get { return this.Y02_Obj.Value; } set { this.Y02_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y03_Obj { get; set; }
        public bool Y03 { get { return this.Y03_Obj.Value; } set { this.Y03_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y04_Obj { get; set; }
        public bool Y04 { get { return this.Y04_Obj.Value; } set { this.Y04_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y05_Obj { get; set; }
        public bool Y05 { get { return this.Y05_Obj.Value; } set { this.Y05_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y06_Obj { get; set; }
        public bool Y06 { get { return this.Y06_Obj.Value; } set { this.Y06_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y07_Obj { get; set; }
        public bool Y07 { get { return this.Y07_Obj.Value; } set { this.Y07_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y08_Obj { get; set; }
        public bool Y08 { get { return this.Y08_Obj.Value; } set { this.Y08_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y09_Obj { get; set; }
        public bool Y09 { get { return this.Y09_Obj.Value; } set { this.Y09_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y10_Obj { get; set; }
        public bool Y10 { get { return this.Y10_Obj.Value; } set { this.Y10_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y11_Obj { get; set; }
        public bool Y11 { get { return this.Y11_Obj.Value; } set { this.Y11_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y12_Obj { get; set; }
        public bool Y12 { get { return this.Y12_Obj.Value; } set { this.Y12_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y13_Obj { get; set; }
        public bool Y13 { get { return this.Y13_Obj.Value; } set { this.Y13_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y14_Obj { get; set; }
        public bool Y14 { get { return this.Y14_Obj.Value; } set { this.Y14_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y15_Obj { get; set; }
        public bool Y15 { get { return this.Y15_Obj.Value; } set { this.Y15_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y16_Obj { get; set; }
        public bool Y16 { get { return this.Y16_Obj.Value; } set { this.Y16_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y17_Obj { get; set; }
        public bool Y17 { get { return this.Y17_Obj.Value; } set { this.Y17_Obj.Value = value; } }
        /// <summary>
        /// There are five enable pairs, Axis0-Axis4, matching output slots 40-44. The axis number
        /// in each property name is the only link to the constructor call that built its port.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_Enable_Obj { get; set; }
        public bool Axis0_Enable { get { return this.Axis0_Enable_Obj.Value; } set { this.Axis0_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_Enable_Obj { get; set; }
        public bool Axis1_Enable { get { return this.Axis1_Enable_Obj.Value; } set { this.Axis1_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_Enable_Obj { get; set; }
        public bool Axis2_Enable { get { return this.Axis2_Enable_Obj.Value; } set { this.Axis2_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_Enable_Obj { get; set; }
        public bool Axis3_Enable { get { return this.Axis3_Enable_Obj.Value; } set { this.Axis3_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_Enable_Obj { get; set; }
        public bool Axis4_Enable { get { return this.Axis4_Enable_Obj.Value; } set { this.Axis4_Enable_Obj.Value = value; } }
        /// <summary>
        /// The axis on pairs use output slots 48-52. Setting one writes only that output and does
        /// not touch the enable bit of the same axis.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_On_Obj { get; set; }
        public bool Axis0_On { get { return this.Axis0_On_Obj.Value; } set { this.Axis0_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_On_Obj { get; set; }
        public bool Axis1_On { get { return this.Axis1_On_Obj.Value; } set { this.Axis1_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_On_Obj { get; set; }
        public bool Axis2_On { get { return this.Axis2_On_Obj.Value; } set { this.Axis2_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_On_Obj { get; set; }
        public bool Axis3_On { get { return this.Axis3_On_Obj.Value; } set { this.Axis3_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_On_Obj { get; set; }
        public bool Axis4_On { get { return this.Axis4_On_Obj.Value; } set { this.Axis4_On_Obj.Value = value; } }
        /// <summary>
        /// Setting an AlarmReset bool only writes the output. Nothing here clears it again
        /// afterwards or checks the matching Alarm input.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_AlarmReset_Obj { get; set; }
        public bool Axis0_AlarmReset { get { return this.Axis0_AlarmReset_Obj.Value; } set { this.Axis0_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_AlarmReset_Obj { get; set; }
        public bool Axis1_AlarmReset { get { return this.Axis1_AlarmReset_Obj.Value; } set { this.Axis1_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_AlarmReset_Obj { get; set; }
        public bool Axis2_AlarmReset { get { return this.Axis2_AlarmReset_Obj.Value; } set { this.Axis2_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_AlarmReset_Obj { get; set; }
        public bool Axis3_AlarmReset { get { return this.Axis3_AlarmReset_Obj.Value; } set { this.Axis3_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_AlarmReset_Obj { get; set; }
        public bool Axis4_AlarmReset { get { return this.Axis4_AlarmReset_Obj.Value; } set { this.Axis4_AlarmReset_Obj.Value = value; } }
        /// <summary>
        /// The hold enable pairs use output slots 64-68. Writing one does not wait for or check the
        /// HoldState input of that axis.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_HoldEnable_Obj { get; set; }
        public bool Axis0_HoldEnable { get { return this.Axis0_HoldEnable_Obj.Value; } set { this.Axis0_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_HoldEnable_Obj { get; set; }
        public bool Axis1_HoldEnable { get { return this.Axis1_HoldEnable_Obj.Value; } set { this.Axis1_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_HoldEnable_Obj { get; set; }
        public bool Axis2_HoldEnable { get { return this.Axis2_HoldEnable_Obj.Value; } set { this.Axis2_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_HoldEnable_Obj { get; set; }
        public bool Axis3_HoldEnable { get { return this.Axis3_HoldEnable_Obj.Value; } set { this.Axis3_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_HoldEnable_Obj { get; set; }
        public bool Axis4_HoldEnable { get { return this.Axis4_HoldEnable_Obj.Value; } set { this.Axis4_HoldEnable_Obj.Value = value; } }
        /// <summary>
        /// FOut0-FOut23 use output slots 72-95 and, like every output, are set through their own
        /// port object.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut0_Obj { get; set; }
        public bool FOut0 { get { return this.FOut0_Obj.Value; } set { this.FOut0_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut1_Obj { get; set; }
        public bool FOut1 { get { return this.FOut1_Obj.Value; } set { this.FOut1_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut2_Obj { get; set; }
        public bool FOut2 { get { return this.FOut2_Obj.Value; } set { this.FOut2_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut3_Obj { get; set; }
        public bool FOut3 { get { return this.FOut3_Obj.Value; } set { this.FOut3_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut4_Obj { get; set; }
        public bool FOut4 { get { return this.FOut4_Obj.Value; } set { this.FOut4_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut5_Obj { get; set; }
        public bool FOut5 { get { return this.FOut5_Obj.Value; } set { this.FOut5_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut6_Obj { get; set; }
        public bool FOut6 { get { return this.FOut6_Obj.Value; } set { this.FOut6_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut7_Obj { get; set; }
        public bool FOut7 { get { return this.FOut7_Obj.Value; } set { this.FOut7_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut8_Obj { get; set; }
        public bool FOut8 { get { return this.FOut8_Obj.Value; } set { this.FOut8_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut9_Obj { get; set; }
        public bool FOut9 { get { return this.FOut9_Obj.Value; } set { this.FOut9_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut10_Obj { get; set; }
        public bool FOut10 { get { return this.FOut10_Obj.Value; } set { this.FOut10_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut11_Obj { get; set; }
        public bool FOut11 { get { return this.FOut11_Obj.Value; } set { this.FOut11_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut12_Obj { get; set; }
        public bool FOut12 { get { return this.FOut12_Obj.Value; } set { this.FOut12_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut13_Obj { get; set; }
        public bool FOut13 { get { return this.FOut13_Obj.Value; } set { this.FOut13_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut14_Obj { get; set; }
        public bool FOut14 { get { return this.FOut14_Obj.Value; } set { this.FOut14_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut15_Obj { get; set; }
        public bool FOut15 { get { return this.FOut15_Obj.Value; } set { this.FOut15_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut16_Obj { get; set; }
        public bool FOut16 { get { return this.FOut16_Obj.Value; } set { this.FOut16_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut17_Obj { get; set; }
        public bool FOut17 { get { return this.FOut17_Obj.Value; } set { this.FOut17_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut18_Obj { get; set; }
        public bool FOut18 { get { return this.FOut18_Obj.Value; } set { this.FOut18_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut19_Obj { get; set; }
        public bool FOut19 { get { return this.FOut19_Obj.Value; } set { this.FOut19_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut20_Obj { get; set; }
        public bool FOut20 { get { return this.FOut20_Obj.Value; } set { this.FOut20_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut21_Obj { get; set; }
        public bool FOut21 { get { return this.FOut21_Obj.Value; } set { this.FOut21_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut22_Obj { get; set; }
        public bool FOut22 { get { return this.FOut22_Obj.Value; } set { this.FOut22_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut23_Obj { get; set; }
        public bool FOut23 { get { return this.FOut23_Obj.Value; } set { this.FOut23_Obj.Value = value; } }
        #endregion

        #region Convert C-Lib
        //读取手脉信息
        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
        /// <summary>
        /// Int64Value is narrowed to int with a cast that, in the default unchecked context, keeps
        /// the low 32 bits. A raw 0xFFFFFFFF, the configured top of the range, reads as -1, and any
        /// count from 0x80000000 upward comes out negative.
        /// </summary>
        public int Handwheel_PulseCount { get { return (int)this.Handwheel_PulseCount_Obj.Int64Value; } }
        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        /// <summary>
        /// All three handwheel readers query their port on every access and have no Online check,
        /// unlike AVC and AVC_Raw below.
        /// </summary>
        public int Handwheel_Ratio { get { return (int)this.Handwheel_Ratio_Obj.Int64Value; } }
        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
        /// <summary>
        /// Handwheel_None below is built only on this value.
        /// </summary>
        public int Handwheel_AxisNo { get { return (int)this.Handwheel_AxisNo_Obj.Int64Value; } }
        #endregion

        #region
        /// <summary>
        /// AVC is the DoubleValue view of the two-byte output at little-endian address 12, whose
        /// declared range is 0 to 10. The getter returns 0 whenever Online is false, so a 0 from it
        /// does not distinguish an offline controller from a real zero.
        /// </summary>
        public double AVC
        {
            get
            {
                if (!this.Online)
                    return 0;
                else
                    return (double)this.AVC_Obj.DoubleValue;
            }
            set
            {
                // The setter has no Online check and always writes to AVC_Obj; the (double) cast
                // is a no-op because value is already double.
                this.AVC_Obj.DoubleValue = (double)value;

            }
        }
        #endregion

        #region C-Lib方便测试的电压输出
        /// <summary>
        /// The setter is public, so outside code can swap the single port object that AVC and
        /// AVC_Raw both use.
        /// </summary>
        public OutAnalogPort AVC_Obj { get; set; }
        /// <summary>
        /// AVC_Raw uses the same AVC_Obj as AVC but goes through Int64Value instead of DoubleValue.
        /// ushort matches the two bytes the port occupies, 0 to 65535.
        /// </summary>
        public ushort AVC_Raw
        {
            get
            {
                // When offline it returns 0, as AVC does. When online, any Int64Value outside
                // 0-65535 is cut to its low 16 bits by the cast; for example, 65536 reads as 0.
                if (!this.Online)
                    return 0;
                else
                    return (ushort)this.AVC_Obj.Int64Value;

            }
            set
            {
                // The ushort converts implicitly to the port's value type, and the write happens
                // even when the controller is offline.
                this.AVC_Obj.Int64Value = value;
            }
        }
        #endregion


        #region 特殊逻辑
        /// <summary>
        /// True when the handwheel axis number reads 0 and false otherwise; a reading of 3, for
        /// example, gives false. It depends only on Handwheel_AxisNo, not on the six Handwheel_Axis
        /// bit inputs, and has no Online check.
        /// </summary>
        public bool Handwheel_None
        {
            get
            {
                return (Handwheel_AxisNo == 0);
            }
        }
        #endregion

    }
}
