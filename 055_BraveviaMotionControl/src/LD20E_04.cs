/*
 * Builds the full map of bit and analog ports for one bus controller model, and exposes each port
 * through two properties: an _Obj property that holds the port object, and a bool or numeric
 * property that reads that object's value and, for outputs, also writes it. The constructor runs
 * in a fixed order: bus servo setup, input bit ports, output bit ports, analog ports, then the
 * helper components, each of which gets this controller and is handed to Add. Three overrides find
 * ports by property name at run time through reflection. GetPortOffset maps an X or Y name to an
 * entry in the inherited PortOffset table, SetPortEmulate forces or clears a port's emulated
 * state, and GetBitPort returns a port object. Because these lookups go by name, renaming a
 * property changes the string that callers must pass.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Device;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// The third argument spells out this class's namespace and class name in full, so renaming
    /// either one leaves the attribute holding a name that no longer matches the class. The other
    /// arguments are a model string, a library file name, a controller type, display names in two
    /// languages and a final flag. No member of this class reads any of them.
    /// </summary>
    [ControllerSubClassAttribute("LD20E-04", "Lambda.dll", "Bravevia.MotionControl.LD20E_04", ControllerType.Controller, "朗达控制器", "Lambda  Controller", true)]
    public class LD20E_04 : Controller
    {
        private const string INMAP_CIPHER = "..2#11.............4###.........";
        private const string OUTMAP_CIPHER = "..2#11...............2#.....";
        private const string SYNOUTMAP_CIPHER = "112#111";
        /// <summary>
        /// Thirty-two matches the size of each per-axis group built in the constructor: alarm,
        /// zero, hold state, enable, on, alarm reset and hold enable each run from Axis0 to Axis31.
        /// </summary>
        private const int NUMOF_AXIS = 32;

        /// <summary>
        /// Backing store for PortPrefixBases. It stays null until that property is first read, and
        /// because it is static, every instance of this controller class shares the one dictionary.
        /// </summary>
        private static Dictionary<string, int> portPrefixBases;

        /// <summary>
        /// These component fields are public and are each assigned once in the constructor, which
        /// passes the same instance to Add straight after creating it. Assigning a new object to
        /// one of these fields later does not call Add for that object.
        /// </summary>
        public DrillTap DrillTap;
        public DemarcateCurve DemarcateCurve;
        public Follow Follow;
        public HoldTime HoldTime;
        public LambdaPLC LambdaPlc;
        public Latch Latch;
        public LDFlyCut LDFlyCut;
        /// <summary>
        /// The constructor builds this component with an extra argument of 220. The other eight
        /// components here take only the controller.
        /// </summary>
        public PortConfig PortConfig;
        public SendTotalPulse SendTotalPulse;

        /// <summary>
        /// By the time any component is constructed with this controller, every port property has
        /// already been assigned, because the components are created last. The bus, name and
        /// CtrlNum go straight to the base constructor, along with the literal true. The existing
        /// note above the servo call says communication is configured only once, so that call stays
        /// at the top of the constructor.
        /// </summary>
        public unsafe LD20E_04(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, true)
        {
            //只配置一次通讯
            this.ConfigureBusServo(0x28, false); // the object id of the E-series bus servo (IOServer.ObjectID.LambdaSplitPanel is declared nowhere)
            //
            #region BitPort 初始化
            // X0*
            this.SX00_Obj = new InBitPort(this, "SX00_Obj", -1, -1, 0 + 0, this.m_pInPortAttributes + 0 + 0);
            // Every input below follows one pattern. The fifth argument is the port's index, and
            // the attribute pointer is advanced by the very same number, here 0 + 1 = 1 for both.
            // Changing one without the other would give a port another port's attribute slot. SX
            // ports pass -1 for both middle arguments.
            this.SX01_Obj = new InBitPort(this, "SX01_Obj", -1, -1, 0 + 1, this.m_pInPortAttributes + 0 + 1);
            this.SX02_Obj = new InBitPort(this, "SX02_Obj", -1, -1, 0 + 2, this.m_pInPortAttributes + 0 + 2);
            this.SX03_Obj = new InBitPort(this, "SX03_Obj", -1, -1, 0 + 3, this.m_pInPortAttributes + 0 + 3);
            this.SX04_Obj = new InBitPort(this, "SX04_Obj", -1, -1, 0 + 4, this.m_pInPortAttributes + 0 + 4);
            this.SX05_Obj = new InBitPort(this, "SX05_Obj", -1, -1, 0 + 5, this.m_pInPortAttributes + 0 + 5);
            this.SX06_Obj = new InBitPort(this, "SX06_Obj", -1, -1, 0 + 6, this.m_pInPortAttributes + 0 + 6);
            this.SX07_Obj = new InBitPort(this, "SX07_Obj", -1, -1, 0 + 7, this.m_pInPortAttributes + 0 + 7);
            this.SX08_Obj = new InBitPort(this, "SX08_Obj", -1, -1, 0 + 8, this.m_pInPortAttributes + 0 + 8);
            // SX09 gets index and attribute offset 0 + 9 = 9. The SX block fills indices 0 to 15,
            // so the X block below starts at 16.
            this.SX09_Obj = new InBitPort(this, "SX09_Obj", -1, -1, 0 + 9, this.m_pInPortAttributes + 0 + 9);
            this.SX10_Obj = new InBitPort(this, "SX10_Obj", -1, -1, 0 + 10, this.m_pInPortAttributes + 0 + 10);
            this.SX11_Obj = new InBitPort(this, "SX11_Obj", -1, -1, 0 + 11, this.m_pInPortAttributes + 0 + 11);
            this.SX12_Obj = new InBitPort(this, "SX12_Obj", -1, -1, 0 + 12, this.m_pInPortAttributes + 0 + 12);
            this.SX13_Obj = new InBitPort(this, "SX13_Obj", -1, -1, 0 + 13, this.m_pInPortAttributes + 0 + 13);
            this.SX14_Obj = new InBitPort(this, "SX14_Obj", -1, -1, 0 + 14, this.m_pInPortAttributes + 0 + 14);
            // SX15 takes 15, the last index of the SX block. The next index, 16, belongs to X00.
            this.SX15_Obj = new InBitPort(this, "SX15_Obj", -1, -1, 0 + 15, this.m_pInPortAttributes + 0 + 15);
            // X ports use index 16 + n, with the same attribute offset, a third argument of n and
            // a fourth argument of 36 + n. X00 therefore gets 16, 0 and 36. The 16 is also the
            // value PortPrefixBases stores for the X prefix.
            this.X00_Obj = new InBitPort(this, "X00_Obj", 0, 36, 16 + 0, this.m_pInPortAttributes + 16 + 0);
            // X01 gets index 17, third argument 1 and fourth argument 37. Each step down this
            // block raises all three numbers by one.
            this.X01_Obj = new InBitPort(this, "X01_Obj", 1, 37, 16 + 1, this.m_pInPortAttributes + 16 + 1);
            this.X02_Obj = new InBitPort(this, "X02_Obj", 2, 38, 16 + 2, this.m_pInPortAttributes + 16 + 2);
            this.X03_Obj = new InBitPort(this, "X03_Obj", 3, 39, 16 + 3, this.m_pInPortAttributes + 16 + 3);
            this.X04_Obj = new InBitPort(this, "X04_Obj", 4, 40, 16 + 4, this.m_pInPortAttributes + 16 + 4);
            this.X05_Obj = new InBitPort(this, "X05_Obj", 5, 41, 16 + 5, this.m_pInPortAttributes + 16 + 5);
            this.X06_Obj = new InBitPort(this, "X06_Obj", 6, 42, 16 + 6, this.m_pInPortAttributes + 16 + 6);
            // X07 gets 16 + 7 = 23 for index and attribute offset, and 7 and 43 for the middle
            // pair.
            this.X07_Obj = new InBitPort(this, "X07_Obj", 7, 43, 16 + 7, this.m_pInPortAttributes + 16 + 7);
            this.X08_Obj = new InBitPort(this, "X08_Obj", 8, 44, 16 + 8, this.m_pInPortAttributes + 16 + 8);
            this.X09_Obj = new InBitPort(this, "X09_Obj", 9, 45, 16 + 9, this.m_pInPortAttributes + 16 + 9);
            this.X10_Obj = new InBitPort(this, "X10_Obj", 10, 46, 16 + 10, this.m_pInPortAttributes + 16 + 10);
            this.X11_Obj = new InBitPort(this, "X11_Obj", 11, 47, 16 + 11, this.m_pInPortAttributes + 16 + 11);
            this.X12_Obj = new InBitPort(this, "X12_Obj", 12, 48, 16 + 12, this.m_pInPortAttributes + 16 + 12);
            this.X13_Obj = new InBitPort(this, "X13_Obj", 13, 49, 16 + 13, this.m_pInPortAttributes + 16 + 13);
            this.X14_Obj = new InBitPort(this, "X14_Obj", 14, 50, 16 + 14, this.m_pInPortAttributes + 16 + 14);
            // X15 gets index 31 and middle pair 15 and 51. The block carries on past the SX width
            // of sixteen, up to X27.
            this.X15_Obj = new InBitPort(this, "X15_Obj", 15, 51, 16 + 15, this.m_pInPortAttributes + 16 + 15);
            this.X16_Obj = new InBitPort(this, "X16_Obj", 16, 52, 16 + 16, this.m_pInPortAttributes + 16 + 16);
            this.X17_Obj = new InBitPort(this, "X17_Obj", 17, 53, 16 + 17, this.m_pInPortAttributes + 16 + 17);
            this.X18_Obj = new InBitPort(this, "X18_Obj", 18, 54, 16 + 18, this.m_pInPortAttributes + 16 + 18);
            // X19 gets 16 + 19 = 35 for index and attribute offset, and 19 and 55 for the middle
            // pair.
            this.X19_Obj = new InBitPort(this, "X19_Obj", 19, 55, 16 + 19, this.m_pInPortAttributes + 16 + 19);
            this.X20_Obj = new InBitPort(this, "X20_Obj", 20, 56, 16 + 20, this.m_pInPortAttributes + 16 + 20);
            this.X21_Obj = new InBitPort(this, "X21_Obj", 21, 57, 16 + 21, this.m_pInPortAttributes + 16 + 21);
            this.X22_Obj = new InBitPort(this, "X22_Obj", 22, 58, 16 + 22, this.m_pInPortAttributes + 16 + 22);
            this.X23_Obj = new InBitPort(this, "X23_Obj", 23, 59, 16 + 23, this.m_pInPortAttributes + 16 + 23);
            this.X24_Obj = new InBitPort(this, "X24_Obj", 24, 60, 16 + 24, this.m_pInPortAttributes + 16 + 24);
            this.X25_Obj = new InBitPort(this, "X25_Obj", 25, 61, 16 + 25, this.m_pInPortAttributes + 16 + 25);
            this.X26_Obj = new InBitPort(this, "X26_Obj", 26, 62, 16 + 26, this.m_pInPortAttributes + 16 + 26);
            // X27 is the last X port, with index 16 + 27 = 43 and fourth argument 63. No input is
            // given an index from 44 to 55; the alarm block below starts at 56.
            this.X27_Obj = new InBitPort(this, "X27_Obj", 27, 63, 16 + 27, this.m_pInPortAttributes + 16 + 27);
            // Alarm ports write their index as 40 + 16 + n, so Axis0 gets 56 and Axis31 gets 87.
            // For axes 0 to 15 the third argument is 40 + n, which is the index less 16. The
            // fourth argument is -1 for every alarm port.
            this.Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 40, -1, 40 + 16 + 0, this.m_pInPortAttributes + 40 + 16 + 0);
            this.Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 41, -1, 40 + 16 + 1, this.m_pInPortAttributes + 40 + 16 + 1);
            this.Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 42, -1, 40 + 16 + 2, this.m_pInPortAttributes + 40 + 16 + 2);
            this.Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 43, -1, 40 + 16 + 3, this.m_pInPortAttributes + 40 + 16 + 3);
            this.Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 44, -1, 40 + 16 + 4, this.m_pInPortAttributes + 40 + 16 + 4);
            this.Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 45, -1, 40 + 16 + 5, this.m_pInPortAttributes + 40 + 16 + 5);
            this.Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", 46, -1, 40 + 16 + 6, this.m_pInPortAttributes + 40 + 16 + 6);
            // The Axis7 alarm gets 40 + 16 + 7 = 63 for index and attribute offset, and third
            // argument 40 + 7 = 47.
            this.Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", 47, -1, 40 + 16 + 7, this.m_pInPortAttributes + 40 + 16 + 7);
            this.Axis8_Alarm_Obj = new InBitPort(this, "Axis8_Alarm_Obj", 48, -1, 40 + 16 + 8, this.m_pInPortAttributes + 40 + 16 + 8);
            this.Axis9_Alarm_Obj = new InBitPort(this, "Axis9_Alarm_Obj", 49, -1, 40 + 16 + 9, this.m_pInPortAttributes + 40 + 16 + 9);
            this.Axis10_Alarm_Obj = new InBitPort(this, "Axis10_Alarm_Obj", 50, -1, 40 + 16 + 10, this.m_pInPortAttributes + 40 + 16 + 10);
            this.Axis11_Alarm_Obj = new InBitPort(this, "Axis11_Alarm_Obj", 51, -1, 40 + 16 + 11, this.m_pInPortAttributes + 40 + 16 + 11);
            this.Axis12_Alarm_Obj = new InBitPort(this, "Axis12_Alarm_Obj", 52, -1, 40 + 16 + 12, this.m_pInPortAttributes + 40 + 16 + 12);
            this.Axis13_Alarm_Obj = new InBitPort(this, "Axis13_Alarm_Obj", 53, -1, 40 + 16 + 13, this.m_pInPortAttributes + 40 + 16 + 13);
            this.Axis14_Alarm_Obj = new InBitPort(this, "Axis14_Alarm_Obj", 54, -1, 40 + 16 + 14, this.m_pInPortAttributes + 40 + 16 + 14);
            // The Axis15 alarm is the last alarm with a non-negative third argument, 55. Its index
            // is 71.
            this.Axis15_Alarm_Obj = new InBitPort(this, "Axis15_Alarm_Obj", 55, -1, 40 + 16 + 15, this.m_pInPortAttributes + 40 + 16 + 15);
            // From Axis16 on, the third argument drops to -1 while the index keeps counting: 40 +
            // 16 + 16 = 72.
            this.Axis16_Alarm_Obj = new InBitPort(this, "Axis16_Alarm_Obj", -1, -1, 40 + 16 + 16, this.m_pInPortAttributes + 40 + 16 + 16);
            this.Axis17_Alarm_Obj = new InBitPort(this, "Axis17_Alarm_Obj", -1, -1, 40 + 16 + 17, this.m_pInPortAttributes + 40 + 16 + 17);
            this.Axis18_Alarm_Obj = new InBitPort(this, "Axis18_Alarm_Obj", -1, -1, 40 + 16 + 18, this.m_pInPortAttributes + 40 + 16 + 18);
            this.Axis19_Alarm_Obj = new InBitPort(this, "Axis19_Alarm_Obj", -1, -1, 40 + 16 + 19, this.m_pInPortAttributes + 40 + 16 + 19);
            this.Axis20_Alarm_Obj = new InBitPort(this, "Axis20_Alarm_Obj", -1, -1, 40 + 16 + 20, this.m_pInPortAttributes + 40 + 16 + 20);
            this.Axis21_Alarm_Obj = new InBitPort(this, "Axis21_Alarm_Obj", -1, -1, 40 + 16 + 21, this.m_pInPortAttributes + 40 + 16 + 21);
            this.Axis22_Alarm_Obj = new InBitPort(this, "Axis22_Alarm_Obj", -1, -1, 40 + 16 + 22, this.m_pInPortAttributes + 40 + 16 + 22);
            // The Axis23 alarm gets index 40 + 16 + 23 = 79 and -1 for both middle arguments.
            this.Axis23_Alarm_Obj = new InBitPort(this, "Axis23_Alarm_Obj", -1, -1, 40 + 16 + 23, this.m_pInPortAttributes + 40 + 16 + 23);
            this.Axis24_Alarm_Obj = new InBitPort(this, "Axis24_Alarm_Obj", -1, -1, 40 + 16 + 24, this.m_pInPortAttributes + 40 + 16 + 24);
            this.Axis25_Alarm_Obj = new InBitPort(this, "Axis25_Alarm_Obj", -1, -1, 40 + 16 + 25, this.m_pInPortAttributes + 40 + 16 + 25);
            this.Axis26_Alarm_Obj = new InBitPort(this, "Axis26_Alarm_Obj", -1, -1, 40 + 16 + 26, this.m_pInPortAttributes + 40 + 16 + 26);
            this.Axis27_Alarm_Obj = new InBitPort(this, "Axis27_Alarm_Obj", -1, -1, 40 + 16 + 27, this.m_pInPortAttributes + 40 + 16 + 27);
            this.Axis28_Alarm_Obj = new InBitPort(this, "Axis28_Alarm_Obj", -1, -1, 40 + 16 + 28, this.m_pInPortAttributes + 40 + 16 + 28);
            this.Axis29_Alarm_Obj = new InBitPort(this, "Axis29_Alarm_Obj", -1, -1, 40 + 16 + 29, this.m_pInPortAttributes + 40 + 16 + 29);
            this.Axis30_Alarm_Obj = new InBitPort(this, "Axis30_Alarm_Obj", -1, -1, 40 + 16 + 30, this.m_pInPortAttributes + 40 + 16 + 30);
            // The Axis31 alarm closes the block at index 87. The zero block below starts at 88.
            this.Axis31_Alarm_Obj = new InBitPort(this, "Axis31_Alarm_Obj", -1, -1, 40 + 16 + 31, this.m_pInPortAttributes + 40 + 16 + 31);
            // Zero ports use index 56 + 32 + n, so Axis0 gets 88. For axes 0 to 15 the third
            // argument is 56 + n, which is the index less 32. The fourth argument is -1
            // throughout.
            this.Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 56, -1, 56 + 32 + 0, this.m_pInPortAttributes + 56 + 32 + 0);
            this.Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 57, -1, 56 + 32 + 1, this.m_pInPortAttributes + 56 + 32 + 1);
            this.Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 58, -1, 56 + 32 + 2, this.m_pInPortAttributes + 56 + 32 + 2);
            this.Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 59, -1, 56 + 32 + 3, this.m_pInPortAttributes + 56 + 32 + 3);
            this.Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 60, -1, 56 + 32 + 4, this.m_pInPortAttributes + 56 + 32 + 4);
            this.Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 61, -1, 56 + 32 + 5, this.m_pInPortAttributes + 56 + 32 + 5);
            this.Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", 62, -1, 56 + 32 + 6, this.m_pInPortAttributes + 56 + 32 + 6);
            // The Axis7 zero gets 56 + 32 + 7 = 95 and third argument 63.
            this.Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 63, -1, 56 + 32 + 7, this.m_pInPortAttributes + 56 + 32 + 7);
            this.Axis8_Zero_Obj = new InBitPort(this, "Axis8_Zero_Obj", 64, -1, 56 + 32 + 8, this.m_pInPortAttributes + 56 + 32 + 8);
            this.Axis9_Zero_Obj = new InBitPort(this, "Axis9_Zero_Obj", 65, -1, 56 + 32 + 9, this.m_pInPortAttributes + 56 + 32 + 9);
            this.Axis10_Zero_Obj = new InBitPort(this, "Axis10_Zero_Obj", 66, -1, 56 + 32 + 10, this.m_pInPortAttributes + 56 + 32 + 10);
            this.Axis11_Zero_Obj = new InBitPort(this, "Axis11_Zero_Obj", 67, -1, 56 + 32 + 11, this.m_pInPortAttributes + 56 + 32 + 11);
            this.Axis12_Zero_Obj = new InBitPort(this, "Axis12_Zero_Obj", 68, -1, 56 + 32 + 12, this.m_pInPortAttributes + 56 + 32 + 12);
            this.Axis13_Zero_Obj = new InBitPort(this, "Axis13_Zero_Obj", 69, -1, 56 + 32 + 13, this.m_pInPortAttributes + 56 + 32 + 13);
            this.Axis14_Zero_Obj = new InBitPort(this, "Axis14_Zero_Obj", 70, -1, 56 + 32 + 14, this.m_pInPortAttributes + 56 + 32 + 14);
            // The Axis15 zero gets index 103 and third argument 71, the last non-negative third
            // argument in this block.
            this.Axis15_Zero_Obj = new InBitPort(this, "Axis15_Zero_Obj", 71, -1, 56 + 32 + 15, this.m_pInPortAttributes + 56 + 32 + 15);
            // From Axis16 on, zero ports pass -1 as the third argument while the index goes on
            // from 56 + 32 + 16 = 104.
            this.Axis16_Zero_Obj = new InBitPort(this, "Axis16_Zero_Obj", -1, -1, 56 + 32 + 16, this.m_pInPortAttributes + 56 + 32 + 16);
            this.Axis17_Zero_Obj = new InBitPort(this, "Axis17_Zero_Obj", -1, -1, 56 + 32 + 17, this.m_pInPortAttributes + 56 + 32 + 17);
            this.Axis18_Zero_Obj = new InBitPort(this, "Axis18_Zero_Obj", -1, -1, 56 + 32 + 18, this.m_pInPortAttributes + 56 + 32 + 18);
            this.Axis19_Zero_Obj = new InBitPort(this, "Axis19_Zero_Obj", -1, -1, 56 + 32 + 19, this.m_pInPortAttributes + 56 + 32 + 19);
            this.Axis20_Zero_Obj = new InBitPort(this, "Axis20_Zero_Obj", -1, -1, 56 + 32 + 20, this.m_pInPortAttributes + 56 + 32 + 20);
            this.Axis21_Zero_Obj = new InBitPort(this, "Axis21_Zero_Obj", -1, -1, 56 + 32 + 21, this.m_pInPortAttributes + 56 + 32 + 21);
            this.Axis22_Zero_Obj = new InBitPort(this, "Axis22_Zero_Obj", -1, -1, 56 + 32 + 22, this.m_pInPortAttributes + 56 + 32 + 22);
            this.Axis23_Zero_Obj = new InBitPort(this, "Axis23_Zero_Obj", -1, -1, 56 + 32 + 23, this.m_pInPortAttributes + 56 + 32 + 23);
            this.Axis24_Zero_Obj = new InBitPort(this, "Axis24_Zero_Obj", -1, -1, 56 + 32 + 24, this.m_pInPortAttributes + 56 + 32 + 24);
            this.Axis25_Zero_Obj = new InBitPort(this, "Axis25_Zero_Obj", -1, -1, 56 + 32 + 25, this.m_pInPortAttributes + 56 + 32 + 25);
            this.Axis26_Zero_Obj = new InBitPort(this, "Axis26_Zero_Obj", -1, -1, 56 + 32 + 26, this.m_pInPortAttributes + 56 + 32 + 26);
            this.Axis27_Zero_Obj = new InBitPort(this, "Axis27_Zero_Obj", -1, -1, 56 + 32 + 27, this.m_pInPortAttributes + 56 + 32 + 27);
            this.Axis28_Zero_Obj = new InBitPort(this, "Axis28_Zero_Obj", -1, -1, 56 + 32 + 28, this.m_pInPortAttributes + 56 + 32 + 28);
            this.Axis29_Zero_Obj = new InBitPort(this, "Axis29_Zero_Obj", -1, -1, 56 + 32 + 29, this.m_pInPortAttributes + 56 + 32 + 29);
            this.Axis30_Zero_Obj = new InBitPort(this, "Axis30_Zero_Obj", -1, -1, 56 + 32 + 30, this.m_pInPortAttributes + 56 + 32 + 30);
            // The Axis31 zero ends the block at index 119, which leaves 120 for the first
            // handwheel ratio port.
            this.Axis31_Zero_Obj = new InBitPort(this, "Axis31_Zero_Obj", -1, -1, 56 + 32 + 31, this.m_pInPortAttributes + 56 + 32 + 31);
            // Handwheel ratio ports use index 80 + 40 + n, so they cover 120 to 127. Only ratios 0
            // to 2 get a non-negative third argument, 80 + n.
            this.Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 80, -1, 80 + 40 + 0, this.m_pInPortAttributes + 80 + 40 + 0);
            this.Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 81, -1, 80 + 40 + 1, this.m_pInPortAttributes + 80 + 40 + 1);
            // Ratio2 gets index 122 and third argument 82, the last ratio port with a non-negative
            // value there.
            this.Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 82, -1, 80 + 40 + 2, this.m_pInPortAttributes + 80 + 40 + 2);
            // Ratio3 to Ratio7 pass -1 but still take indices, 123 here, so the block stays eight
            // ports wide.
            this.Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", -1, -1, 80 + 40 + 3, this.m_pInPortAttributes + 80 + 40 + 3);
            this.Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", -1, -1, 80 + 40 + 4, this.m_pInPortAttributes + 80 + 40 + 4);
            this.Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", -1, -1, 80 + 40 + 5, this.m_pInPortAttributes + 80 + 40 + 5);
            this.Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", -1, -1, 80 + 40 + 6, this.m_pInPortAttributes + 80 + 40 + 6);
            // Ratio7 takes index 127, and the axis selector block starts right after it at 128.
            this.Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", -1, -1, 80 + 40 + 7, this.m_pInPortAttributes + 80 + 40 + 7);
            // Handwheel axis ports use index 88 + 40 + n, covering 128 to 135, with a third
            // argument of 88 + n for axes 0 to 5.
            this.Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 88, -1, 88 + 40 + 0, this.m_pInPortAttributes + 88 + 40 + 0);
            this.Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 89, -1, 88 + 40 + 1, this.m_pInPortAttributes + 88 + 40 + 1);
            this.Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 90, -1, 88 + 40 + 2, this.m_pInPortAttributes + 88 + 40 + 2);
            this.Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 91, -1, 88 + 40 + 3, this.m_pInPortAttributes + 88 + 40 + 3);
            this.Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 92, -1, 88 + 40 + 4, this.m_pInPortAttributes + 88 + 40 + 4);
            // The Axis5 selector gets index 133 and third argument 93, the last non-negative third
            // argument in this block.
            this.Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 93, -1, 88 + 40 + 5, this.m_pInPortAttributes + 88 + 40 + 5);
            // The Axis6 and Axis7 selectors pass -1; Axis6 sits at index 134.
            this.Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", -1, -1, 88 + 40 + 6, this.m_pInPortAttributes + 88 + 40 + 6);
            this.Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", -1, -1, 88 + 40 + 7, this.m_pInPortAttributes + 88 + 40 + 7);
            // Hold state ports put the axis number in the middle of the sum, 96 + n + 40. That
            // still gives 136 for Axis0 up to 167 for Axis31. Every entry passes -1 for both
            // middle arguments.
            this.Axis0_HoldState_Obj = new InBitPort(this, "Axis0_HoldState_Obj", -1, -1, 96 + 0 + 40, this.m_pInPortAttributes + 96 + 0 + 40);
            this.Axis1_HoldState_Obj = new InBitPort(this, "Axis1_HoldState_Obj", -1, -1, 96 + 1 + 40, this.m_pInPortAttributes + 96 + 1 + 40);
            this.Axis2_HoldState_Obj = new InBitPort(this, "Axis2_HoldState_Obj", -1, -1, 96 + 2 + 40, this.m_pInPortAttributes + 96 + 2 + 40);
            this.Axis3_HoldState_Obj = new InBitPort(this, "Axis3_HoldState_Obj", -1, -1, 96 + 3 + 40, this.m_pInPortAttributes + 96 + 3 + 40);
            this.Axis4_HoldState_Obj = new InBitPort(this, "Axis4_HoldState_Obj", -1, -1, 96 + 4 + 40, this.m_pInPortAttributes + 96 + 4 + 40);
            this.Axis5_HoldState_Obj = new InBitPort(this, "Axis5_HoldState_Obj", -1, -1, 96 + 5 + 40, this.m_pInPortAttributes + 96 + 5 + 40);
            this.Axis6_HoldState_Obj = new InBitPort(this, "Axis6_HoldState_Obj", -1, -1, 96 + 6 + 40, this.m_pInPortAttributes + 96 + 6 + 40);
            this.Axis7_HoldState_Obj = new InBitPort(this, "Axis7_HoldState_Obj", -1, -1, 96 + 7 + 40, this.m_pInPortAttributes + 96 + 7 + 40);
            this.Axis8_HoldState_Obj = new InBitPort(this, "Axis8_HoldState_Obj", -1, -1, 96 + 8 + 40, this.m_pInPortAttributes + 96 + 8 + 40);
            this.Axis9_HoldState_Obj = new InBitPort(this, "Axis9_HoldState_Obj", -1, -1, 96 + 9 + 40, this.m_pInPortAttributes + 96 + 9 + 40);
            this.Axis10_HoldState_Obj = new InBitPort(this, "Axis10_HoldState_Obj", -1, -1, 96 + 10 + 40, this.m_pInPortAttributes + 96 + 10 + 40);
            this.Axis11_HoldState_Obj = new InBitPort(this, "Axis11_HoldState_Obj", -1, -1, 96 + 11 + 40, this.m_pInPortAttributes + 96 + 11 + 40);
            this.Axis12_HoldState_Obj = new InBitPort(this, "Axis12_HoldState_Obj", -1, -1, 96 + 12 + 40, this.m_pInPortAttributes + 96 + 12 + 40);
            this.Axis13_HoldState_Obj = new InBitPort(this, "Axis13_HoldState_Obj", -1, -1, 96 + 13 + 40, this.m_pInPortAttributes + 96 + 13 + 40);
            this.Axis14_HoldState_Obj = new InBitPort(this, "Axis14_HoldState_Obj", -1, -1, 96 + 14 + 40, this.m_pInPortAttributes + 96 + 14 + 40);
            // The Axis15 hold state gets 96 + 15 + 40 = 151.
            this.Axis15_HoldState_Obj = new InBitPort(this, "Axis15_HoldState_Obj", -1, -1, 96 + 15 + 40, this.m_pInPortAttributes + 96 + 15 + 40);
            this.Axis16_HoldState_Obj = new InBitPort(this, "Axis16_HoldState_Obj", -1, -1, 96 + 16 + 40, this.m_pInPortAttributes + 96 + 16 + 40);
            this.Axis17_HoldState_Obj = new InBitPort(this, "Axis17_HoldState_Obj", -1, -1, 96 + 17 + 40, this.m_pInPortAttributes + 96 + 17 + 40);
            this.Axis18_HoldState_Obj = new InBitPort(this, "Axis18_HoldState_Obj", -1, -1, 96 + 18 + 40, this.m_pInPortAttributes + 96 + 18 + 40);
            this.Axis19_HoldState_Obj = new InBitPort(this, "Axis19_HoldState_Obj", -1, -1, 96 + 19 + 40, this.m_pInPortAttributes + 96 + 19 + 40);
            this.Axis20_HoldState_Obj = new InBitPort(this, "Axis20_HoldState_Obj", -1, -1, 96 + 20 + 40, this.m_pInPortAttributes + 96 + 20 + 40);
            this.Axis21_HoldState_Obj = new InBitPort(this, "Axis21_HoldState_Obj", -1, -1, 96 + 21 + 40, this.m_pInPortAttributes + 96 + 21 + 40);
            this.Axis22_HoldState_Obj = new InBitPort(this, "Axis22_HoldState_Obj", -1, -1, 96 + 22 + 40, this.m_pInPortAttributes + 96 + 22 + 40);
            this.Axis23_HoldState_Obj = new InBitPort(this, "Axis23_HoldState_Obj", -1, -1, 96 + 23 + 40, this.m_pInPortAttributes + 96 + 23 + 40);
            this.Axis24_HoldState_Obj = new InBitPort(this, "Axis24_HoldState_Obj", -1, -1, 96 + 24 + 40, this.m_pInPortAttributes + 96 + 24 + 40);
            this.Axis25_HoldState_Obj = new InBitPort(this, "Axis25_HoldState_Obj", -1, -1, 96 + 25 + 40, this.m_pInPortAttributes + 96 + 25 + 40);
            this.Axis26_HoldState_Obj = new InBitPort(this, "Axis26_HoldState_Obj", -1, -1, 96 + 26 + 40, this.m_pInPortAttributes + 96 + 26 + 40);
            this.Axis27_HoldState_Obj = new InBitPort(this, "Axis27_HoldState_Obj", -1, -1, 96 + 27 + 40, this.m_pInPortAttributes + 96 + 27 + 40);
            this.Axis28_HoldState_Obj = new InBitPort(this, "Axis28_HoldState_Obj", -1, -1, 96 + 28 + 40, this.m_pInPortAttributes + 96 + 28 + 40);
            this.Axis29_HoldState_Obj = new InBitPort(this, "Axis29_HoldState_Obj", -1, -1, 96 + 29 + 40, this.m_pInPortAttributes + 96 + 29 + 40);
            this.Axis30_HoldState_Obj = new InBitPort(this, "Axis30_HoldState_Obj", -1, -1, 96 + 30 + 40, this.m_pInPortAttributes + 96 + 30 + 40);
            // The Axis31 hold state ends the block at 167, which leaves 168 for FIn0.
            this.Axis31_HoldState_Obj = new InBitPort(this, "Axis31_HoldState_Obj", -1, -1, 96 + 31 + 40, this.m_pInPortAttributes + 96 + 31 + 40);
            //
            this.FIn0_Obj = new InBitPort(this, "FIn0_Obj", -1, -1, 112 + 0 + 56, this.m_pInPortAttributes + 112 + 0 + 56);
            // FIn ports use index 112 + n + 56, so FIn0 just above sits at 168 and FIn1 here at
            // 169. Both middle arguments are -1 for the whole FIn block.
            this.FIn1_Obj = new InBitPort(this, "FIn1_Obj", -1, -1, 112 + 1 + 56, this.m_pInPortAttributes + 112 + 1 + 56);
            this.FIn2_Obj = new InBitPort(this, "FIn2_Obj", -1, -1, 112 + 2 + 56, this.m_pInPortAttributes + 112 + 2 + 56);
            this.FIn3_Obj = new InBitPort(this, "FIn3_Obj", -1, -1, 112 + 3 + 56, this.m_pInPortAttributes + 112 + 3 + 56);
            this.FIn4_Obj = new InBitPort(this, "FIn4_Obj", -1, -1, 112 + 4 + 56, this.m_pInPortAttributes + 112 + 4 + 56);
            this.FIn5_Obj = new InBitPort(this, "FIn5_Obj", -1, -1, 112 + 5 + 56, this.m_pInPortAttributes + 112 + 5 + 56);
            this.FIn6_Obj = new InBitPort(this, "FIn6_Obj", -1, -1, 112 + 6 + 56, this.m_pInPortAttributes + 112 + 6 + 56);
            this.FIn7_Obj = new InBitPort(this, "FIn7_Obj", -1, -1, 112 + 7 + 56, this.m_pInPortAttributes + 112 + 7 + 56);
            this.FIn8_Obj = new InBitPort(this, "FIn8_Obj", -1, -1, 112 + 8 + 56, this.m_pInPortAttributes + 112 + 8 + 56);
            this.FIn9_Obj = new InBitPort(this, "FIn9_Obj", -1, -1, 112 + 9 + 56, this.m_pInPortAttributes + 112 + 9 + 56);
            this.FIn10_Obj = new InBitPort(this, "FIn10_Obj", -1, -1, 112 + 10 + 56, this.m_pInPortAttributes + 112 + 10 + 56);
            // FIn11 gets 112 + 11 + 56 = 179.
            this.FIn11_Obj = new InBitPort(this, "FIn11_Obj", -1, -1, 112 + 11 + 56, this.m_pInPortAttributes + 112 + 11 + 56);
            this.FIn12_Obj = new InBitPort(this, "FIn12_Obj", -1, -1, 112 + 12 + 56, this.m_pInPortAttributes + 112 + 12 + 56);
            this.FIn13_Obj = new InBitPort(this, "FIn13_Obj", -1, -1, 112 + 13 + 56, this.m_pInPortAttributes + 112 + 13 + 56);
            this.FIn14_Obj = new InBitPort(this, "FIn14_Obj", -1, -1, 112 + 14 + 56, this.m_pInPortAttributes + 112 + 14 + 56);
            this.FIn15_Obj = new InBitPort(this, "FIn15_Obj", -1, -1, 112 + 15 + 56, this.m_pInPortAttributes + 112 + 15 + 56);
            this.FIn16_Obj = new InBitPort(this, "FIn16_Obj", -1, -1, 112 + 16 + 56, this.m_pInPortAttributes + 112 + 16 + 56);
            this.FIn17_Obj = new InBitPort(this, "FIn17_Obj", -1, -1, 112 + 17 + 56, this.m_pInPortAttributes + 112 + 17 + 56);
            this.FIn18_Obj = new InBitPort(this, "FIn18_Obj", -1, -1, 112 + 18 + 56, this.m_pInPortAttributes + 112 + 18 + 56);
            this.FIn19_Obj = new InBitPort(this, "FIn19_Obj", -1, -1, 112 + 19 + 56, this.m_pInPortAttributes + 112 + 19 + 56);
            this.FIn20_Obj = new InBitPort(this, "FIn20_Obj", -1, -1, 112 + 20 + 56, this.m_pInPortAttributes + 112 + 20 + 56);
            this.FIn21_Obj = new InBitPort(this, "FIn21_Obj", -1, -1, 112 + 21 + 56, this.m_pInPortAttributes + 112 + 21 + 56);
            this.FIn22_Obj = new InBitPort(this, "FIn22_Obj", -1, -1, 112 + 22 + 56, this.m_pInPortAttributes + 112 + 22 + 56);
            // FIn23 is the last input, at index 191. Input indices therefore run from 0 to 191,
            // with only 44 to 55 left unassigned.
            this.FIn23_Obj = new InBitPort(this, "FIn23_Obj", -1, -1, 112 + 23 + 56, this.m_pInPortAttributes + 112 + 23 + 56);

            //
            //返回位定义

            ///////////////////////////////////
            ///    Y11       Y10       Y9       Y8       Y7       Y6       Y5       Y4       Y3       Y2       Y1       Y0
            ///////////////////////////////////
            /// rbeam      Z-       Z+       X-       X+       Y-       Y+      WP-       WP+      T-        T+      BW-     BW+
            ///    FIn11     FIn10     FIn9    FIn8    FIn7    FIn6   FIn5    FIn4    FIn3    FIn2    FIn1    FIn0

            this.SY00_Obj = new OutBitPort(this, "SY00_Obj", 96 + 24, -1, 0 + 0, null);
            // Outputs take no attribute pointer: the last argument is null for every OutBitPort in
            // this constructor. SY ports use index n from 0 and a third argument of 96 + 24 + n,
            // so SY00 above gets 120 and SY01 here gets 121.
            this.SY01_Obj = new OutBitPort(this, "SY01_Obj", 97 + 24, -1, 0 + 1, null);
            this.SY02_Obj = new OutBitPort(this, "SY02_Obj", 98 + 24, -1, 0 + 2, null);
            this.SY03_Obj = new OutBitPort(this, "SY03_Obj", 99 + 24, -1, 0 + 3, null);
            this.SY04_Obj = new OutBitPort(this, "SY04_Obj", 100 + 24, -1, 0 + 4, null);
            this.SY05_Obj = new OutBitPort(this, "SY05_Obj", 101 + 24, -1, 0 + 5, null);
            this.SY06_Obj = new OutBitPort(this, "SY06_Obj", 102 + 24, -1, 0 + 6, null);
            // SY07 gets index 7 and third argument 103 + 24 = 127, the last SY port with a
            // non-negative third argument.
            this.SY07_Obj = new OutBitPort(this, "SY07_Obj", 103 + 24, -1, 0 + 7, null);
            // SY08 to SY15 pass -1 as the third argument and keep indices 8 to 15.
            this.SY08_Obj = new OutBitPort(this, "SY08_Obj", -1, -1, 0 + 8, null);
            this.SY09_Obj = new OutBitPort(this, "SY09_Obj", -1, -1, 0 + 9, null);
            this.SY10_Obj = new OutBitPort(this, "SY10_Obj", -1, -1, 0 + 10, null);
            this.SY11_Obj = new OutBitPort(this, "SY11_Obj", -1, -1, 0 + 11, null);
            this.SY12_Obj = new OutBitPort(this, "SY12_Obj", -1, -1, 0 + 12, null);
            this.SY13_Obj = new OutBitPort(this, "SY13_Obj", -1, -1, 0 + 13, null);
            this.SY14_Obj = new OutBitPort(this, "SY14_Obj", -1, -1, 0 + 14, null);
            // SY15 takes index 15. Y00 below starts at 16, the same base that PortPrefixBases
            // stores for the Y prefix.
            this.SY15_Obj = new OutBitPort(this, "SY15_Obj", -1, -1, 0 + 15, null);
            //
            this.Y00_Obj = new OutBitPort(this, "Y00_Obj", 96, 20, 16 + 0, null);
            // Y ports use index 16 + n, third argument 96 + n and fourth argument 20 + n. Y00
            // above is therefore 16, 96 and 20, and Y01 here is 17, 97 and 21.
            this.Y01_Obj = new OutBitPort(this, "Y01_Obj", 97, 21, 16 + 1, null);
            this.Y02_Obj = new OutBitPort(this, "Y02_Obj", 98, 22, 16 + 2, null);
            this.Y03_Obj = new OutBitPort(this, "Y03_Obj", 99, 23, 16 + 3, null);
            this.Y04_Obj = new OutBitPort(this, "Y04_Obj", 100, 24, 16 + 4, null);
            this.Y05_Obj = new OutBitPort(this, "Y05_Obj", 101, 25, 16 + 5, null);
            this.Y06_Obj = new OutBitPort(this, "Y06_Obj", 102, 26, 16 + 6, null);
            // Y07 gets index 23 and middle pair 103 and 27.
            this.Y07_Obj = new OutBitPort(this, "Y07_Obj", 103, 27, 16 + 7, null);
            this.Y08_Obj = new OutBitPort(this, "Y08_Obj", 104, 28, 16 + 8, null);
            this.Y09_Obj = new OutBitPort(this, "Y09_Obj", 105, 29, 16 + 9, null);
            this.Y10_Obj = new OutBitPort(this, "Y10_Obj", 106, 30, 16 + 10, null);
            // Y11 gets index 27 and middle pair 107 and 31.
            this.Y11_Obj = new OutBitPort(this, "Y11_Obj", 107, 31, 16 + 11, null);

            // Y12 is the last Y port, with index 28 and middle pair 108 and 32. No output takes an
            // index from 29 to 39; the enable block begins at 40.
            this.Y12_Obj = new OutBitPort(this, "Y12_Obj", 108, 32, 16 + 12, null);
            //
            //写控制位，必须由上位机来写，可以配置成不掉电保持
            this.Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, -1, 40 + 0, null);
            // Enable ports use index 40 + n for axes 0 to 31, covering 40 to 71, with -1 for both
            // middle arguments. Axis1 here gets 41.
            this.Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, -1, 40 + 1, null);
            this.Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, -1, 40 + 2, null);
            this.Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, -1, 40 + 3, null);
            this.Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, -1, 40 + 4, null);
            this.Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, -1, 40 + 5, null);
            this.Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, -1, 40 + 6, null);
            this.Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, -1, 40 + 7, null);
            this.Axis8_Enable_Obj = new OutBitPort(this, "Axis8_Enable_Obj", -1, -1, 40 + 8, null);
            this.Axis9_Enable_Obj = new OutBitPort(this, "Axis9_Enable_Obj", -1, -1, 40 + 9, null);
            this.Axis10_Enable_Obj = new OutBitPort(this, "Axis10_Enable_Obj", -1, -1, 40 + 10, null);
            this.Axis11_Enable_Obj = new OutBitPort(this, "Axis11_Enable_Obj", -1, -1, 40 + 11, null);
            this.Axis12_Enable_Obj = new OutBitPort(this, "Axis12_Enable_Obj", -1, -1, 40 + 12, null);
            this.Axis13_Enable_Obj = new OutBitPort(this, "Axis13_Enable_Obj", -1, -1, 40 + 13, null);
            this.Axis14_Enable_Obj = new OutBitPort(this, "Axis14_Enable_Obj", -1, -1, 40 + 14, null);
            this.Axis15_Enable_Obj = new OutBitPort(this, "Axis15_Enable_Obj", -1, -1, 40 + 15, null);
            // The Axis16 enable gets 40 + 16 = 56.
            this.Axis16_Enable_Obj = new OutBitPort(this, "Axis16_Enable_Obj", -1, -1, 40 + 16, null);
            this.Axis17_Enable_Obj = new OutBitPort(this, "Axis17_Enable_Obj", -1, -1, 40 + 17, null);
            this.Axis18_Enable_Obj = new OutBitPort(this, "Axis18_Enable_Obj", -1, -1, 40 + 18, null);
            this.Axis19_Enable_Obj = new OutBitPort(this, "Axis19_Enable_Obj", -1, -1, 40 + 19, null);
            this.Axis20_Enable_Obj = new OutBitPort(this, "Axis20_Enable_Obj", -1, -1, 40 + 20, null);
            this.Axis21_Enable_Obj = new OutBitPort(this, "Axis21_Enable_Obj", -1, -1, 40 + 21, null);
            this.Axis22_Enable_Obj = new OutBitPort(this, "Axis22_Enable_Obj", -1, -1, 40 + 22, null);
            this.Axis23_Enable_Obj = new OutBitPort(this, "Axis23_Enable_Obj", -1, -1, 40 + 23, null);
            this.Axis24_Enable_Obj = new OutBitPort(this, "Axis24_Enable_Obj", -1, -1, 40 + 24, null);
            this.Axis25_Enable_Obj = new OutBitPort(this, "Axis25_Enable_Obj", -1, -1, 40 + 25, null);
            this.Axis26_Enable_Obj = new OutBitPort(this, "Axis26_Enable_Obj", -1, -1, 40 + 26, null);
            this.Axis27_Enable_Obj = new OutBitPort(this, "Axis27_Enable_Obj", -1, -1, 40 + 27, null);
            this.Axis28_Enable_Obj = new OutBitPort(this, "Axis28_Enable_Obj", -1, -1, 40 + 28, null);
            this.Axis29_Enable_Obj = new OutBitPort(this, "Axis29_Enable_Obj", -1, -1, 40 + 29, null);
            this.Axis30_Enable_Obj = new OutBitPort(this, "Axis30_Enable_Obj", -1, -1, 40 + 30, null);
            // The Axis31 enable ends the block at 71, and the on block continues from 72.
            this.Axis31_Enable_Obj = new OutBitPort(this, "Axis31_Enable_Obj", -1, -1, 40 + 31, null);
            // On ports are written as 40 + (32 + n), so Axis0 gets 72 and Axis31 gets 103.
            this.Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, -1, 40 + 32, null);
            this.Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, -1, 40 + 33, null);
            this.Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, -1, 40 + 34, null);
            this.Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, -1, 40 + 35, null);
            this.Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, -1, 40 + 36, null);
            this.Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, -1, 40 + 37, null);
            this.Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, -1, 40 + 38, null);
            this.Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, -1, 40 + 39, null);
            this.Axis8_On_Obj = new OutBitPort(this, "Axis8_On_Obj", -1, -1, 40 + 40, null);
            this.Axis9_On_Obj = new OutBitPort(this, "Axis9_On_Obj", -1, -1, 40 + 41, null);
            this.Axis10_On_Obj = new OutBitPort(this, "Axis10_On_Obj", -1, -1, 40 + 42, null);
            this.Axis11_On_Obj = new OutBitPort(this, "Axis11_On_Obj", -1, -1, 40 + 43, null);
            this.Axis12_On_Obj = new OutBitPort(this, "Axis12_On_Obj", -1, -1, 40 + 44, null);
            this.Axis13_On_Obj = new OutBitPort(this, "Axis13_On_Obj", -1, -1, 40 + 45, null);
            this.Axis14_On_Obj = new OutBitPort(this, "Axis14_On_Obj", -1, -1, 40 + 46, null);
            // The Axis15 on port gets 40 + 47 = 87.
            this.Axis15_On_Obj = new OutBitPort(this, "Axis15_On_Obj", -1, -1, 40 + 47, null);
            this.Axis16_On_Obj = new OutBitPort(this, "Axis16_On_Obj", -1, -1, 40 + 48, null);
            this.Axis17_On_Obj = new OutBitPort(this, "Axis17_On_Obj", -1, -1, 40 + 49, null);
            this.Axis18_On_Obj = new OutBitPort(this, "Axis18_On_Obj", -1, -1, 40 + 50, null);
            this.Axis19_On_Obj = new OutBitPort(this, "Axis19_On_Obj", -1, -1, 40 + 51, null);
            this.Axis20_On_Obj = new OutBitPort(this, "Axis20_On_Obj", -1, -1, 40 + 52, null);
            this.Axis21_On_Obj = new OutBitPort(this, "Axis21_On_Obj", -1, -1, 40 + 53, null);
            this.Axis22_On_Obj = new OutBitPort(this, "Axis22_On_Obj", -1, -1, 40 + 54, null);
            this.Axis23_On_Obj = new OutBitPort(this, "Axis23_On_Obj", -1, -1, 40 + 55, null);
            this.Axis24_On_Obj = new OutBitPort(this, "Axis24_On_Obj", -1, -1, 40 + 56, null);
            this.Axis25_On_Obj = new OutBitPort(this, "Axis25_On_Obj", -1, -1, 40 + 57, null);
            this.Axis26_On_Obj = new OutBitPort(this, "Axis26_On_Obj", -1, -1, 40 + 58, null);
            this.Axis27_On_Obj = new OutBitPort(this, "Axis27_On_Obj", -1, -1, 40 + 59, null);
            this.Axis28_On_Obj = new OutBitPort(this, "Axis28_On_Obj", -1, -1, 40 + 60, null);
            this.Axis29_On_Obj = new OutBitPort(this, "Axis29_On_Obj", -1, -1, 40 + 61, null);
            this.Axis30_On_Obj = new OutBitPort(this, "Axis30_On_Obj", -1, -1, 40 + 62, null);
            // The Axis31 on port gets 40 + 63 = 103, the end of the on block.
            this.Axis31_On_Obj = new OutBitPort(this, "Axis31_On_Obj", -1, -1, 40 + 63, null);
            //alarm reset
            this.Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, -1, 40 + 64, null);
            // Alarm reset ports use 40 + (64 + n), so Axis0 above gets 104 and Axis1 here gets
            // 105, up to Axis31 at 135.
            this.Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, -1, 40 + 65, null);
            this.Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, -1, 40 + 66, null);
            this.Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, -1, 40 + 67, null);
            this.Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, -1, 40 + 68, null);
            this.Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, -1, 40 + 69, null);
            this.Axis6_AlarmReset_Obj = new OutBitPort(this, "Axis6_AlarmReset_Obj", -1, -1, 40 + 70, null);
            this.Axis7_AlarmReset_Obj = new OutBitPort(this, "Axis7_AlarmReset_Obj", -1, -1, 40 + 71, null);
            this.Axis8_AlarmReset_Obj = new OutBitPort(this, "Axis8_AlarmReset_Obj", -1, -1, 40 + 72, null);
            this.Axis9_AlarmReset_Obj = new OutBitPort(this, "Axis9_AlarmReset_Obj", -1, -1, 40 + 73, null);
            this.Axis10_AlarmReset_Obj = new OutBitPort(this, "Axis10_AlarmReset_Obj", -1, -1, 40 + 74, null);
            this.Axis11_AlarmReset_Obj = new OutBitPort(this, "Axis11_AlarmReset_Obj", -1, -1, 40 + 75, null);
            this.Axis12_AlarmReset_Obj = new OutBitPort(this, "Axis12_AlarmReset_Obj", -1, -1, 40 + 76, null);
            this.Axis13_AlarmReset_Obj = new OutBitPort(this, "Axis13_AlarmReset_Obj", -1, -1, 40 + 77, null);
            this.Axis14_AlarmReset_Obj = new OutBitPort(this, "Axis14_AlarmReset_Obj", -1, -1, 40 + 78, null);
            // The Axis15 alarm reset gets 40 + 79 = 119.
            this.Axis15_AlarmReset_Obj = new OutBitPort(this, "Axis15_AlarmReset_Obj", -1, -1, 40 + 79, null);
            this.Axis16_AlarmReset_Obj = new OutBitPort(this, "Axis16_AlarmReset_Obj", -1, -1, 40 + 80, null);
            this.Axis17_AlarmReset_Obj = new OutBitPort(this, "Axis17_AlarmReset_Obj", -1, -1, 40 + 81, null);
            this.Axis18_AlarmReset_Obj = new OutBitPort(this, "Axis18_AlarmReset_Obj", -1, -1, 40 + 82, null);
            this.Axis19_AlarmReset_Obj = new OutBitPort(this, "Axis19_AlarmReset_Obj", -1, -1, 40 + 83, null);
            this.Axis20_AlarmReset_Obj = new OutBitPort(this, "Axis20_AlarmReset_Obj", -1, -1, 40 + 84, null);
            this.Axis21_AlarmReset_Obj = new OutBitPort(this, "Axis21_AlarmReset_Obj", -1, -1, 40 + 85, null);
            this.Axis22_AlarmReset_Obj = new OutBitPort(this, "Axis22_AlarmReset_Obj", -1, -1, 40 + 86, null);
            this.Axis23_AlarmReset_Obj = new OutBitPort(this, "Axis23_AlarmReset_Obj", -1, -1, 40 + 87, null);
            this.Axis24_AlarmReset_Obj = new OutBitPort(this, "Axis24_AlarmReset_Obj", -1, -1, 40 + 88, null);
            this.Axis25_AlarmReset_Obj = new OutBitPort(this, "Axis25_AlarmReset_Obj", -1, -1, 40 + 89, null);
            this.Axis26_AlarmReset_Obj = new OutBitPort(this, "Axis26_AlarmReset_Obj", -1, -1, 40 + 90, null);
            this.Axis27_AlarmReset_Obj = new OutBitPort(this, "Axis27_AlarmReset_Obj", -1, -1, 40 + 91, null);
            this.Axis28_AlarmReset_Obj = new OutBitPort(this, "Axis28_AlarmReset_Obj", -1, -1, 40 + 92, null);
            this.Axis29_AlarmReset_Obj = new OutBitPort(this, "Axis29_AlarmReset_Obj", -1, -1, 40 + 93, null);
            this.Axis30_AlarmReset_Obj = new OutBitPort(this, "Axis30_AlarmReset_Obj", -1, -1, 40 + 94, null);
            // The Axis31 alarm reset gets 40 + 95 = 135, which leaves 136 for the hold enable
            // block.
            this.Axis31_AlarmReset_Obj = new OutBitPort(this, "Axis31_AlarmReset_Obj", -1, -1, 40 + 95, null);
            //Hold use 32
            this.Axis0_HoldEnable_Obj = new OutBitPort(this, "Axis0_HoldEnable_Obj", -1, -1, 40 + 96 + 0, null);
            // Hold enable ports use 40 + 96 + n, from Axis0 at 136 to Axis31 at 167; Axis1 here
            // gets 137. Each axis's number matches the index of its hold state input, 96 + n + 40.
            this.Axis1_HoldEnable_Obj = new OutBitPort(this, "Axis1_HoldEnable_Obj", -1, -1, 40 + 96 + 1, null);
            this.Axis2_HoldEnable_Obj = new OutBitPort(this, "Axis2_HoldEnable_Obj", -1, -1, 40 + 96 + 2, null);
            this.Axis3_HoldEnable_Obj = new OutBitPort(this, "Axis3_HoldEnable_Obj", -1, -1, 40 + 96 + 3, null);
            this.Axis4_HoldEnable_Obj = new OutBitPort(this, "Axis4_HoldEnable_Obj", -1, -1, 40 + 96 + 4, null);
            this.Axis5_HoldEnable_Obj = new OutBitPort(this, "Axis5_HoldEnable_Obj", -1, -1, 40 + 96 + 5, null);
            this.Axis6_HoldEnable_Obj = new OutBitPort(this, "Axis6_HoldEnable_Obj", -1, -1, 40 + 96 + 6, null);
            this.Axis7_HoldEnable_Obj = new OutBitPort(this, "Axis7_HoldEnable_Obj", -1, -1, 40 + 96 + 7, null);
            this.Axis8_HoldEnable_Obj = new OutBitPort(this, "Axis8_HoldEnable_Obj", -1, -1, 40 + 96 + 8, null);
            this.Axis9_HoldEnable_Obj = new OutBitPort(this, "Axis9_HoldEnable_Obj", -1, -1, 40 + 96 + 9, null);
            this.Axis10_HoldEnable_Obj = new OutBitPort(this, "Axis10_HoldEnable_Obj", -1, -1, 40 + 96 + 10, null);
            this.Axis11_HoldEnable_Obj = new OutBitPort(this, "Axis11_HoldEnable_Obj", -1, -1, 40 + 96 + 11, null);
            this.Axis12_HoldEnable_Obj = new OutBitPort(this, "Axis12_HoldEnable_Obj", -1, -1, 40 + 96 + 12, null);
            this.Axis13_HoldEnable_Obj = new OutBitPort(this, "Axis13_HoldEnable_Obj", -1, -1, 40 + 96 + 13, null);
            this.Axis14_HoldEnable_Obj = new OutBitPort(this, "Axis14_HoldEnable_Obj", -1, -1, 40 + 96 + 14, null);
            this.Axis15_HoldEnable_Obj = new OutBitPort(this, "Axis15_HoldEnable_Obj", -1, -1, 40 + 96 + 15, null);
            // The Axis16 hold enable gets 40 + 96 + 16 = 152.
            this.Axis16_HoldEnable_Obj = new OutBitPort(this, "Axis16_HoldEnable_Obj", -1, -1, 40 + 96 + 16, null);
            this.Axis17_HoldEnable_Obj = new OutBitPort(this, "Axis17_HoldEnable_Obj", -1, -1, 40 + 96 + 17, null);
            this.Axis18_HoldEnable_Obj = new OutBitPort(this, "Axis18_HoldEnable_Obj", -1, -1, 40 + 96 + 18, null);
            this.Axis19_HoldEnable_Obj = new OutBitPort(this, "Axis19_HoldEnable_Obj", -1, -1, 40 + 96 + 19, null);
            this.Axis20_HoldEnable_Obj = new OutBitPort(this, "Axis20_HoldEnable_Obj", -1, -1, 40 + 96 + 20, null);
            this.Axis21_HoldEnable_Obj = new OutBitPort(this, "Axis21_HoldEnable_Obj", -1, -1, 40 + 96 + 21, null);
            this.Axis22_HoldEnable_Obj = new OutBitPort(this, "Axis22_HoldEnable_Obj", -1, -1, 40 + 96 + 22, null);
            this.Axis23_HoldEnable_Obj = new OutBitPort(this, "Axis23_HoldEnable_Obj", -1, -1, 40 + 96 + 23, null);
            this.Axis24_HoldEnable_Obj = new OutBitPort(this, "Axis24_HoldEnable_Obj", -1, -1, 40 + 96 + 24, null);
            this.Axis25_HoldEnable_Obj = new OutBitPort(this, "Axis25_HoldEnable_Obj", -1, -1, 40 + 96 + 25, null);
            this.Axis26_HoldEnable_Obj = new OutBitPort(this, "Axis26_HoldEnable_Obj", -1, -1, 40 + 96 + 26, null);
            this.Axis27_HoldEnable_Obj = new OutBitPort(this, "Axis27_HoldEnable_Obj", -1, -1, 40 + 96 + 27, null);
            this.Axis28_HoldEnable_Obj = new OutBitPort(this, "Axis28_HoldEnable_Obj", -1, -1, 40 + 96 + 28, null);
            this.Axis29_HoldEnable_Obj = new OutBitPort(this, "Axis29_HoldEnable_Obj", -1, -1, 40 + 96 + 29, null);
            this.Axis30_HoldEnable_Obj = new OutBitPort(this, "Axis30_HoldEnable_Obj", -1, -1, 40 + 96 + 30, null);
            // The Axis31 hold enable gets 40 + 96 + 31 = 167.
            this.Axis31_HoldEnable_Obj = new OutBitPort(this, "Axis31_HoldEnable_Obj", -1, -1, 40 + 96 + 31, null);
            //
            this.FOut0_Obj = new OutBitPort(this, "FOut0_Obj", -1, -1, 40 + 96 + 32 + 0, null);
            // FOut ports use 40 + 96 + 32 + n, so FOut0 above gets 168 and FOut1 here gets 169, up
            // to FOut7 at 175.
            this.FOut1_Obj = new OutBitPort(this, "FOut1_Obj", -1, -1, 40 + 96 + 32 + 1, null);
            this.FOut2_Obj = new OutBitPort(this, "FOut2_Obj", -1, -1, 40 + 96 + 32 + 2, null);
            this.FOut3_Obj = new OutBitPort(this, "FOut3_Obj", -1, -1, 40 + 96 + 32 + 3, null);
            this.FOut4_Obj = new OutBitPort(this, "FOut4_Obj", -1, -1, 40 + 96 + 32 + 4, null);
            this.FOut5_Obj = new OutBitPort(this, "FOut5_Obj", -1, -1, 40 + 96 + 32 + 5, null);
            this.FOut6_Obj = new OutBitPort(this, "FOut6_Obj", -1, -1, 40 + 96 + 32 + 6, null);
            // FOut7, at index 175, is the last output bit port created.
            this.FOut7_Obj = new OutBitPort(this, "FOut7_Obj", -1, -1, 40 + 96 + 32 + 7, null);
            #endregion


            #region 模拟量定义
            // Analog inputs take a first argument of 0 to 3 in order, then two more numbers,
            // false, three zeros and a last value. DrillStatus passes 5 and 1, and its last value
            // 0xff is 255, the largest one-byte number.
            this.DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", 0, 5, 1, false, 0, 0, 0, 0xff);
            // The pulse count passes 19 and 4, and its last value 0xffffffff is the largest
            // four-byte number. The numbers chain: 19 + 4 = 23 is the ratio port's second
            // argument, and 23 + 1 = 24 is the axis number port's. Keep that chain in step when
            // editing any one of them.
            Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 1, 19, 4, false, 0, 0, 0, 0xffffffff);
            // The ratio port passes 2, 23 and 1, with a last value of 10.
            Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 2, 23, 1, false, 0, 0, 0, 10);
            // The axis number port passes 3, 24 and 1, with a last value of 10. Handwheel_None
            // tests this port's reading against 0.
            Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 3, 24, 1, false, 0, 0, 0, 10);

            // The only analog output passes 0, 21, 2, false, 0 and 10. AVC and AVC_Raw both read
            // and write through this one object.
            AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0, 21, 2, false, 0, 10);
            #endregion

            //成员赋值
            this.DrillTap = new DrillTap(this);
            // DrillTap becomes the first of nine components handed to Add.
            this.Add(this.DrillTap);

            // DemarcateCurve is assigned through its field and added on the next line, like the
            // rest.
            this.DemarcateCurve = new DemarcateCurve(this);
            this.Add(DemarcateCurve);

            // Follow is constructed with only the controller.
            this.Follow = new Follow(this);
            this.Add(this.Follow);

            // HoldTime is constructed with only the controller. The hold state inputs and hold
            // enable outputs it could use are already assigned above.
            this.HoldTime = new HoldTime(this);
            this.Add(this.HoldTime);

            // The PLC component is assigned to its public field and added like the others.
            LambdaPlc = new LambdaPLC(this);
            this.Add(LambdaPlc);

            // Latch is constructed with only the controller.
            this.Latch = new Latch(this);
            this.Add(this.Latch);

            // LDFlyCut is constructed with only the controller.
            this.LDFlyCut = new LDFlyCut(this);
            this.Add(this.LDFlyCut);

            // PortConfig is the only component given an extra argument, 220.
            this.PortConfig = new PortConfig(this, 220);
            this.Add(this.PortConfig);

            // SendTotalPulse is created last, after every port and the other eight components.
            this.SendTotalPulse = new SendTotalPulse(this);
            // This is the ninth and final Add call in the constructor.
            this.Add(SendTotalPulse);
        }
        //获取端口偏移量
        public override int GetPortOffset(string portName)
        {
            // GetProperty looks up a public property by its exact, case-sensitive name. Callers
            // therefore pass the bool name such as X05; x05 returns -1. A null portName makes
            // GetProperty throw ArgumentNullException before any test here runs.
            if (null == this.GetType().GetProperty(portName))
            {
                // An unknown name returns -1 instead of throwing.
                return -1;
            }

            // Only names that begin with X or Y go further. SX, FIn, FOut, Axis and Handwheel
            // names fail this test and fall through to -1, even though the reflection check above
            // accepts them.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                // The inherited PortOffset table is keyed by the port object's property name, so
                // X05 becomes X05_Obj.
                string s = portName + "_Obj";
                // Testing with ContainsKey before using the indexer keeps a missing key from
                // throwing KeyNotFoundException.
                if (PortOffset.ContainsKey(s))
                {
                    // Returns the offset the inherited table holds for this port; this method
                    // neither computes nor changes it.
                    return PortOffset[s];
                }
            }
            // Reached for names without an X or Y prefix, and for X or Y names that are absent
            // from PortOffset.
            return -1;
        }

        /// <summary>
        /// Builds a two-entry table the first time it is read, then returns that same dictionary on
        /// every later read.
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                // Only the first read finds null and fills the table; later reads skip straight to
                // the return.
                if (portPrefixBases == null)
                {
                    // A new dictionary is created only here, so the static field is assigned at
                    // most once per null check.
                    portPrefixBases = new Dictionary<string, int>();
                    // 16 is the index the constructor gives X00, written there as 16 + 0.
                    portPrefixBases.Add("X", 16);
                    // Y00 also gets index 16 + 0 in the output list, so both prefixes share the
                    // same base of 16.
                    portPrefixBases.Add("Y", 16);
                }

                // Callers get the shared instance itself, so any change made through it is seen by
                // every controller of this class.
                return portPrefixBases;
            }
        }

        /// <summary>
        /// Expects the full property name of the port object, such as X05_Obj. GetBitPort, by
        /// contrast, adds _Obj itself.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            // Every failure inside this block, from a bad name to a failed cast, goes to the
            // single catch below.
            try
            {
                // For an unknown name GetProperty returns null, and calling GetValue on it throws
                // NullReferenceException. A bool property name such as X05 returns a boxed bool,
                // and the cast to BitPort then throws InvalidCastException.
                BitPort emu_port = (BitPort)this.GetType().GetProperty(port).GetValue(this, null);
                // EMULATE_NULL removes the override by storing null.
                if (EMULATE_STATE.EMULATE_NULL == emulate)
                {
                    // Storing null puts the port back to no emulated value.
                    emu_port.Emulate = null;
                }
                else
                {
                    // EMULATE_ON stores true, and any other value of the enum stores false.
                    emu_port.Emulate = (emulate == EMULATE_STATE.EMULATE_ON) ? true : false;
                }
            }
            catch (Exception e)
            {
                // Every failure is rethrown as a plain Exception whose message joins a fixed
                // Chinese prefix, the port name and the original message. The original exception
                // is not attached as InnerException, so only its message travels on.
                throw new Exception("设置" + port + "失败，" + e.Message);
            }
        }
        /// <summary>
        /// Takes the short name, such as X05 or Axis3_Enable, and reads the property of that name
        /// with _Obj appended.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            // Covers both a failed lookup and a failed cast with one handler.
            try
            {
                // An unknown name leaves GetProperty returning null, and GetValue then throws
                // NullReferenceException, which the catch below wraps.
                return (BitPort)this.GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception e)
            {
                // Uses the same message text as SetPortEmulate, so the message alone does not show
                // which of the two methods failed.
                throw new Exception("设置" + port + "失败，" + e.Message);
            }
        }

        #region SX端口定义
        /// <summary>
        /// X0端口0
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX00_Obj { get; private set; }
        /// <summary>
        /// X0端口0
        /// </summary>
        public bool SX00
        {
            // SX00_Obj holds index 0 and attribute slot 0. The getter reads the port each time it
            // is called; this class keeps no cached copy.
            get
            {
                // Returns the port's Value as it stands at the moment of the call.
                return this.SX00_Obj.Value;
            }
            // The setter is private and empty, so an assignment, even one made through reflection,
            // leaves the port untouched. Input values come only from the port object.
            private set
            { }
        }

        /// <summary>
        /// X0端口1
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX01_Obj { get; private set; }
        /// <summary>
        ///X0端口1
        /// </summary>
        public bool SX01
        {
            get
            {
                // SX01 reads the port at index 1. GetPortOffset returns -1 for the name SX01
                // because it begins with S, while GetBitPort accepts SX01 and appends _Obj.
                return this.SX01_Obj.Value;
            }
            private set
            { }
        }
        /// <summary>
        /// X0端口2
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX02_Obj { get; private set; }
        /// <summary>
        /// X0端口2
        /// </summary>
        public bool SX02
        {
            get
            {
                // SX02 reads the port at index 2, with attribute offset 0 + 2.
                return this.SX02_Obj.Value;
            }
            private set
            { }
        }
        /// <summary>
        /// X0端口3
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX03_Obj { get; private set; }
        /// <summary>
        /// X0端口3
        /// </summary>
        public bool SX03
        {
            get
            {
                // SX03 reads the port at index 3. The port was created with -1 for both middle
                // arguments.
                return this.SX03_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X0端口4
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX04_Obj { get; private set; }
        /// <summary>
        /// X0端口4
        /// </summary>
        public bool SX04
        {
            get
            {
                // SX04 reads the port at index 4.
                return this.SX04_Obj.Value;
            }
            private set
            { }
        }
        /// <summary>
        /// X0端口5
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX05_Obj { get; private set; }
        /// <summary>
        /// X0端口5
        /// </summary>
        public bool SX05
        {
            get
            {
                // SX05 reads the port at index 5. SetPortEmulate needs the name SX05_Obj to reach
                // it.
                return this.SX05_Obj.Value;
            }
            private set
            { }
        }
        /// <summary>
        /// X0端口6
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX06_Obj { get; private set; }
        /// <summary>
        /// X0端口6
        /// </summary>
        public bool SX06
        {
            get
            {
                // SX06 reads the port at index 6.
                return this.SX06_Obj.Value;
            }
            private set
            { }
        }
        /// <summary>
        /// X0端口7
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX07_Obj { get; private set; }
        /// <summary>
        /// X0端口7
        /// </summary>
        public bool SX07
        {
            get
            {
                // SX07 reads the port at index 7, the last of the first eight SX indices.
                return this.SX07_Obj.Value;
            }
            private set
            { }
        }
        /// <summary>
        /// X0端口8
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX08_Obj { get; private set; }
        /// <summary>
        /// X0端口8
        /// </summary>
        public bool SX08
        {
            get
            {
                // SX08 reads the port at index 8.
                return this.SX08_Obj.Value;
            }
            private set
            { }
        }
        /// <summary>
        /// X0端口9
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX09_Obj { get; private set; }
        /// <summary>
        /// X0端口9
        /// </summary>
        public bool SX09
        {
            get
            {
                // SX09 reads the port at index 9.
                return this.SX09_Obj.Value;
            }
            private set
            { }
        }
        /// <summary>
        /// X0端口10
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX10_Obj { get; private set; }
        /// <summary>
        /// X0端口10
        /// </summary>
        public bool SX10
        {
            get
            {
                // SX10 reads the port at index 10.
                return this.SX10_Obj.Value;
            }
            private set
            { }
        }
        /// <summary>
        /// X0端口11
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX11_Obj { get; private set; }
        /// <summary>
        /// X0端口11
        /// </summary>
        public bool SX11
        {
            get
            {
                // SX11 reads the port at index 11.
                return this.SX11_Obj.Value;
            }
            private set
            { }
        }
        /// <summary>
        /// X0端口12
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX12_Obj { get; private set; }
        /// <summary>
        /// X0端口12
        /// </summary>
        public bool SX12
        {
            get
            {
                // SX12 reads the port at index 12.
                return this.SX12_Obj.Value;
            }
            private set
            { }
        }
        /// <summary>
        /// X0端口13
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX13_Obj { get; private set; }
        /// <summary>
        /// X0端口13
        /// </summary>
        public bool SX13
        {
            get
            {
                // SX13 reads the port at index 13.
                return this.SX13_Obj.Value;
            }
            private set
            { }
        }
        /// <summary>
        /// X0端口14
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX14_Obj { get; private set; }
        /// <summary>
        /// X0端口14
        /// </summary>
        public bool SX14
        {
            get
            {
                // SX14 reads the port at index 14.
                return this.SX14_Obj.Value;
            }
            private set
            { }
        }
        /// <summary>
        /// X0端口15
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX15_Obj { get; private set; }
        /// <summary>
        /// X0端口15
        /// </summary>
        public bool SX15
        {
            get
            {
                // SX15 reads the port at index 15, the last SX input.
                return this.SX15_Obj.Value;
            }
            // Empty private setter, as on every input property.
            private set
            { }
        }
        #endregion

        #region X申明
        /// <summary>
        /// X0.1      瞬间运行指令输入端,0,”300.0″1.Ch0 2.Ch3
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X00_Obj { get; private set; }
        /// <summary>
        /// X0.1      瞬间运行指令输入端,0
        /// </summary>
        public bool X00
        {
            // X00 reads the port created with index 16, third argument 0 and fourth argument 36.
            // GetPortOffset accepts X00 because this bool property exists and the name starts with
            // X.
            get
            {
                // Reads the live Value of the port at index 16.
                return this.X00_Obj.Value;
            }
            // Writing X00 does nothing, because the private setter is empty.
            private set
            { }
        }
        /// <summary>
        /// X0.0      连续运行指令输入端 (反向运行)0,”302.0″1.Ch0 2.Ch3
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X01_Obj { get; private set; }
        /// <summary>
        /// X0.0      连续运行指令输入端 (反向运行)0
        /// </summary>
        public bool X01
        {
            get
            {
                // X01 reads the port at index 17, created with middle pair 1 and 37.
                return this.X01_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X0.2,         过速过载或急停  D250.0
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X02_Obj { get; private set; }
        /// <summary>
        /// X0.2,         过速过载或急停  D250.0
        /// </summary>
        public bool X02
        {
            get
            {
                // X02 reads the port at index 18, created with middle pair 2 and 38.
                return this.X02_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X236.0   启动定位
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X03_Obj { get; private set; }
        /// <summary>
        /// X236.0   启动定位
        /// </summary>
        public bool X03
        {
            get
            {
                // X03 reads the port at index 19, created with middle pair 3 and 39.
                return this.X03_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X0.3      终点设定指令输入端   0
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X04_Obj { get; private set; }
        /// <summary>
        /// X0.3      终点设定指令输入端  0
        /// </summary>
        public bool X04
        {
            get
            {
                // X04 reads the port at index 20, created with middle pair 4 and 40.
                return this.X04_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X0.6      输出脉冲时钟切换(+Y指令零点)  D404.6
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X05_Obj { get; private set; }
        /// <summary>
        /// X0.6      输出脉冲时钟切换(+Y指令零点)  D404.6
        /// </summary>
        public bool X05
        {
            get
            {
                // X05 reads the port at index 21, created with middle pair 5 and 41.
                // GetPortOffset("X05") looks up the key X05_Obj.
                return this.X05_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X0.7      输出脉冲时钟切换(-Y指令零点)  D404.6下降沿
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X06_Obj { get; private set; }
        /// <summary>
        /// X0.7      输出脉冲时钟切换(-Y指令零点)  D404.6下降沿
        /// </summary>
        public bool X06
        {
            get
            {
                // X06 reads the port at index 22, created with middle pair 6 and 42.
                return this.X06_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X1.0
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X07_Obj { get; private set; }
        /// <summary>
        /// X1.0       X236.0下降沿      
        /// </summary>
        public bool X07
        {
            get
            {
                // X07 reads the port at index 23, created with middle pair 7 and 43.
                return this.X07_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X1.1
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X08_Obj { get; private set; }
        /// <summary>
        /// X1.1
        /// </summary>
        public bool X08
        {
            get
            {
                // X08 reads the port at index 24, created with middle pair 8 and 44.
                return this.X08_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X1.2,    在+Y指令零点 
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X09_Obj { get; private set; }
        /// <summary>
        /// X1.2,    在+Y指令零点  
        /// </summary>
        public bool X09
        {
            get
            {
                // X09 reads the port at index 25, created with middle pair 9 and 45.
                return this.X09_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X1.3                  在-Y指令零点  
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X10_Obj { get; private set; }
        /// <summary>
        /// X1.3                  在-Y指令零点  
        /// </summary>
        public bool X10
        {
            get
            {
                // X10 reads the port at index 26, created with middle pair 10 and 46.
                return this.X10_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X1.4                   在No.0主数控块1  
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X11_Obj { get; private set; }
        /// <summary>
        /// X1.4                   在No.0主数控块1  
        /// </summary>
        public bool X11
        {
            get
            {
                // X11 reads the port at index 27, created with middle pair 11 and 47.
                return this.X11_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X1.73       在No.1主数控块1上启动停止  D400.7 
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X12_Obj { get; private set; }
        /// <summary>
        /// X1.73       在No.1主数控块1上启动停止  D400.7 
        /// </summary>
        public bool X12
        {
            get
            {
                // X12 reads the port at index 28, created with middle pair 12 and 48.
                return this.X12_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X1.6                 在No.2主数控块1上启动停止  D400.7
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X13_Obj { get; private set; }
        /// <summary>
        /// X1.6                 在No.2主数控块1上启动停止  D400.7
        /// </summary>
        public bool X13
        {
            get
            {
                // X13 reads the port at index 29, created with middle pair 13 and 49.
                return this.X13_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X1.7                 在No.2主数控块1停止指令  D403.7
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X14_Obj { get; private set; }
        /// <summary>
        /// X1.7                 在No.2主数控块1停止指令  D403.7
        /// </summary>
        public bool X14
        {
            get
            {
                // X14 reads the port at index 30, created with middle pair 14 and 50.
                return this.X14_Obj.Value;
            }
            private set
            { }
        }


        /// <summary>
        /// newpos override
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X15_Obj { get; private set; }
        /// <summary>
        /// newpos override
        /// </summary>
        public bool X15
        {
            get
            {
                // X15 reads the port at index 31, created with middle pair 15 and 51.
                return this.X15_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X2.0               连续运行指令输入端 (正向运行)  0
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X16_Obj { get; private set; }
        /// <summary>
        /// X2.0               连续运行指令输入端 (正向运行)  0
        /// </summary>
        public bool X16
        {
            get
            {
                // X16 reads the port at index 32, created with middle pair 16 and 52.
                return this.X16_Obj.Value;
            }
            private set
            { }
        }
        /// <summary>
        /// X2.1               启动编码器读片功能 D243.1
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X17_Obj { get; private set; }
        /// <summary>
        /// X2.1               启动编码器读片功能 D243.1
        /// </summary>
        public bool X17
        {
            get
            {
                // X17 reads the port at index 33, created with middle pair 17 and 53.
                return this.X17_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X2.2                中断宏指令X2.2 D01170.4 对应D24501.4
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X18_Obj { get; private set; }
        /// <summary>
        /// X2.2                中断宏指令X2.2 D01170.40对应D25001.4
        /// </summary>
        public bool X18
        {
            get
            {
                // X18 reads the port at index 34, created with middle pair 18 and 54.
                return this.X18_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X2.3                中断宏指令X2.3 D01170.50对应D25001.5
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X19_Obj { get; private set; }
        /// <summary>
        /// X2.3                中断宏指令X2.3 D01170.50对应D25001.5
        /// </summary>
        public bool X19
        {
            get
            {
                // X19 reads the port at index 35, created with middle pair 19 and 55.
                return this.X19_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X2.4                 中断宏指令X2.4 D01170.6 对应D25001.6
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X20_Obj { get; private set; }
        /// <summary>
        /// X2.4                 中断宏指令X2.4 D01170.6 对应D25001.6
        /// </summary>
        public bool X20
        {
            get
            {
                // X20 reads the port at index 36, created with middle pair 20 and 56.
                return this.X20_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X2.5               中断宏指令X2.5 D01170.7 对应D25001.7
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X21_Obj { get; private set; }
        /// <summary>
        /// X2.5                中断宏指令X2.5 D01170.7 对应D25001.7
        /// </summary>
        public bool X21
        {
            get
            {
                // X21 reads the port at index 37, created with middle pair 21 and 57.
                return this.X21_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X2.6                中断宏指令X2.6 D01170.7 对应D25001.7
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X22_Obj { get; private set; }
        /// <summary>
        /// X2.6                中断宏指令X2.6 D01170.7 对应D25001.7
        /// </summary>
        public bool X22
        {
            get
            {
                // X22 reads the port at index 38, created with middle pair 22 and 58.
                return this.X22_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X2.7                 中断宏指令X2.7 D01169.0 对应D25001.0
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X23_Obj { get; private set; }
        /// <summary>
        /// X2.7                 中断宏指令X2.7 D01169.0 对应D25001.0
        /// </summary>
        public bool X23
        {
            get
            {
                // X23 reads the port at index 39, created with middle pair 23 and 59.
                return this.X23_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X3.0                中断宏指令X3.0 D01169.1 对应D25001.1
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X24_Obj { get; private set; }
        /// <summary>
        /// X3.0                中断宏指令X3.0 D01169.1 对应D25001.1
        /// </summary>
        public bool X24
        {
            get
            {
                // X24 reads the port at index 40, created with middle pair 24 and 60.
                return this.X24_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X3.1                中断宏指令X3.1 D01169.2 对应D25001.2
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X25_Obj { get; private set; }
        /// <summary>
        /// X3.1                中断宏指令X3.1 D01169.2 对应D25001.2
        /// </summary>
        public bool X25
        {
            get
            {
                // X25 reads the port at index 41, created with middle pair 25 and 61.
                return this.X25_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// X3.2                 中断宏指令X3.2 D01169.3 对应D25001.3
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X26_Obj { get; private set; }
        /// <summary>
        /// X3.2                 中断宏指令X3.2 D01169.3 对应D25001.3
        /// </summary>
        public bool X26
        {
            get
            {
                // X26 reads the port at index 42, created with middle pair 26 and 62.
                return this.X26_Obj.Value;
            }
            private set
            { }
        }
        /// <summary>
        /// X3.3               中断宏指令X3.3 D01169.4 对应D25001.4
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X27_Obj { get; private set; }
        /// <summary>
        /// X3.3                中断宏指令X3.3 D01169.4 对应D25001.4
        /// </summary>
        public bool X27
        {
            get
            {
                // X27 reads the port at index 43, the highest X index, created with middle pair 27
                // and 63.
                return this.X27_Obj.Value;
            }
            private set
            { }
        }
        #endregion

        #region X40-X55
        /// <summary>
        /// Alarm, zero and hold state inputs carry BitPortAttr(false, false, false), while the X
        /// and SX inputs carry (true, true, false). Copy the flags of the matching group when
        /// adding a port of the same kind.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Alarm_Obj { get; private set; }

        public bool Axis0_Alarm
        {
            // Axis0_Alarm reads the port at index 56, created with third argument 40.
            get { return this.Axis0_Alarm_Obj.Value; }
            // Empty private setter, so the alarm bit cannot be changed through this property.
            private set { }
        }
        /// <summary>
        /// X5.1               1#电机报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Alarm_Obj { get; private set; }
        /// <summary>
        /// X5.1               1#电机报警
        /// </summary>
        public bool Axis1_Alarm
        {
            // Axis1_Alarm reads the port at index 57, created with third argument 41.
            get { return this.Axis1_Alarm_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X5.2               2#电机报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Alarm_Obj { get; private set; }
        /// <summary>
        /// X5.2               2#电机报警
        /// </summary>
        public bool Axis2_Alarm
        {
            // Axis2_Alarm reads the port at index 58, created with third argument 42.
            get { return this.Axis2_Alarm_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X5.3               3#电机报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Alarm_Obj { get; private set; }
        /// <summary>
        /// X5.3               3#电机报警
        /// </summary>
        public bool Axis3_Alarm
        {
            get { return this.Axis3_Alarm_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X5.4               4#电机报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Alarm_Obj { get; private set; }
        /// <summary>
        /// X5.4               4#电机报警
        /// </summary>
        public bool Axis4_Alarm
        {
            get { return this.Axis4_Alarm_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X5.5               5#电机报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Alarm_Obj { get; private set; }
        /// <summary>
        /// X5.5               5#电机报警
        /// </summary>
        public bool Axis5_Alarm
        {
            get { return this.Axis5_Alarm_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X5.6               6#电机报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Alarm_Obj { get; private set; }
        /// <summary>
        /// X5.6               6#电机报警
        /// </summary>
        public bool Axis6_Alarm
        {
            get { return this.Axis6_Alarm_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X5.7               7#电机报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Alarm_Obj { get; private set; }
        /// <summary>
        /// X5.7               7#电机报警
        /// </summary>
        public bool Axis7_Alarm
        {
            // Axis7_Alarm reads the port at index 63, created with third argument 47.
            get { return this.Axis7_Alarm_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X6.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Alarm_Obj { get; private set; }
        /// <summary>
        /// X6.0
        /// </summary>
        public bool Axis8_Alarm
        {
            // Axis8_Alarm reads the port at index 64, created with third argument 48.
            get { return this.Axis8_Alarm_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X6.1               9#电机报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_Alarm_Obj { get; private set; }
        /// <summary>
        /// X6.1
        /// </summary>
        public bool Axis9_Alarm
        {
            get { return this.Axis9_Alarm_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X6.2               10#电机报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_Alarm_Obj { get; private set; }
        /// <summary>
        /// X6.2          
        /// </summary>
        public bool Axis10_Alarm
        {
            get { return this.Axis10_Alarm_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X6.3               11#电机报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_Alarm_Obj { get; private set; }
        /// <summary>
        /// X6.3          
        /// </summary>
        public bool Axis11_Alarm
        {
            get { return this.Axis11_Alarm_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X6.4              12#电机报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_Alarm_Obj { get; private set; }
        /// <summary>
        /// X6.4         
        /// </summary>
        public bool Axis12_Alarm
        {
            get { return this.Axis12_Alarm_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X6.5               13#电机报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_Alarm_Obj { get; private set; }
        /// <summary>
        /// X6.5          
        /// </summary>
        public bool Axis13_Alarm
        {
            get { return this.Axis13_Alarm_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X6.6               14#电机报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_Alarm_Obj { get; private set; }
        /// <summary>
        /// X6.6               
        /// </summary>
        public bool Axis14_Alarm
        {
            get { return this.Axis14_Alarm_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X6.7               15#电机报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_Alarm_Obj { get; private set; }
        /// <summary>
        /// X6.7         
        /// </summary>
        public bool Axis15_Alarm
        {
            // Axis15_Alarm reads the port at index 71, the last alarm created with a non-negative
            // third argument, 55.
            get { return this.Axis15_Alarm_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// X7.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis16_Alarm_Obj { get; private set; }
        /// <summary>
        /// X7.0
        /// </summary>
        public bool Axis16_Alarm
        {
            // Axis16_Alarm reads the port at index 72, created with -1 in both middle arguments.
            get { return this.Axis16_Alarm_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// This attribute has no summary above it but matches the other alarm ports: flags (false,
        /// false, false) and visible.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis17_Alarm_Obj { get; private set; }
        /// <summary>
        /// X7.1
        /// </summary>
        public bool Axis17_Alarm
        {
            // Axis17_Alarm reads the port at index 40 + 16 + 17 = 73.
            get { return this.Axis17_Alarm_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis18_Alarm_Obj { get; private set; }
        /// <summary>
        /// X7.2
        /// </summary>
        public bool Axis18_Alarm
        {
            get { return this.Axis18_Alarm_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis19_Alarm_Obj { get; private set; }
        /// <summary>
        /// X7.3
        /// </summary>
        public bool Axis19_Alarm
        {
            get { return this.Axis19_Alarm_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis20_Alarm_Obj { get; private set; }
        /// <summary>
        /// X7.4
        /// </summary>
        public bool Axis20_Alarm
        {
            get { return this.Axis20_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// This attribute belongs to Axis21_Alarm_Obj, whose port sits at index 77.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis21_Alarm_Obj { get; private set; }
        /// <summary>
        /// X7.5
        /// </summary>
        public bool Axis21_Alarm
        {
            get { return this.Axis21_Alarm_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis22_Alarm_Obj { get; private set; }
        /// <summary>
        /// X7.6
        /// </summary>
        public bool Axis22_Alarm
        {
            get { return this.Axis22_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis23_Alarm_Obj { get; private set; }
        /// <summary>
        /// X7.7
        /// </summary>
        public bool Axis23_Alarm
        {
            // Axis23_Alarm reads the port at index 79.
            get { return this.Axis23_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis24_Alarm_Obj { get; private set; }
        /// <summary>
        /// X8.0
        /// </summary>
        public bool Axis24_Alarm
        {
            get { return this.Axis24_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis25_Alarm_Obj { get; private set; }
        /// <summary>
        /// X8.1
        /// </summary>
        public bool Axis25_Alarm
        {
            get { return this.Axis25_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis26_Alarm_Obj { get; private set; }
        /// <summary>
        /// X8.2
        /// </summary>
        public bool Axis26_Alarm
        {
            get { return this.Axis26_Alarm_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X8.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis27_Alarm_Obj { get; private set; }
        /// <summary>
        /// X8.3
        /// </summary>
        public bool Axis27_Alarm
        {
            // Axis27_Alarm reads the port at index 83.
            get { return this.Axis27_Alarm_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X8.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis28_Alarm_Obj { get; private set; }
        /// <summary>
        /// X8.4
        /// </summary>
        public bool Axis28_Alarm
        {
            get { return this.Axis28_Alarm_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X8.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis29_Alarm_Obj { get; private set; }
        /// <summary>
        /// X8.5
        /// </summary>
        public bool Axis29_Alarm
        {
            get { return this.Axis29_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// X8.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis30_Alarm_Obj { get; private set; }
        /// <summary>
        /// X8.6
        /// </summary>
        public bool Axis30_Alarm
        {
            get { return this.Axis30_Alarm_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X8.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis31_Alarm_Obj { get; private set; }
        /// <summary>
        /// X8.7
        /// </summary>
        public bool Axis31_Alarm
        {
            // Axis31_Alarm reads the port at index 87, the last alarm input.
            get { return this.Axis31_Alarm_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X8.0      在0#电机原点              0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Zero_Obj { get; private set; }
        /// <summary>
        /// X8.0      在0#电机原点
        /// </summary>
        public bool Axis0_Zero
        {
            // Axis0_Zero reads the port at index 88, created with third argument 56.
            get { return this.Axis0_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X8.1             在1#电机原点  
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Zero_Obj { get; private set; }
        /// <summary>
        /// X8.1             在1#电机原点  
        /// </summary>
        public bool Axis1_Zero
        {
            get { return this.Axis1_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X8.2            在2#电机原点  
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Zero_Obj { get; private set; }
        /// <summary>
        /// X8.2            在2#电机原点 
        /// </summary>
        public bool Axis2_Zero
        {
            // Axis2_Zero reads the port at index 90, created with third argument 58.
            get { return this.Axis2_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X8.3             在3#电机原点  
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Zero_Obj { get; private set; }
        /// <summary>
        /// X8.3                在3#电机原点  
        /// </summary>
        public bool Axis3_Zero
        {
            get { return this.Axis3_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X8.4             在4#电机原点  
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Zero_Obj { get; private set; }
        /// <summary>
        /// X8.4             在4#电机原点
        /// </summary>
        public bool Axis4_Zero
        {
            get { return this.Axis4_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X8.5              在5#电机原点  
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Zero_Obj { get; private set; }
        /// <summary>
        /// X8.5              在5#电机原点  
        /// </summary>
        public bool Axis5_Zero
        {
            get { return this.Axis5_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X8.6              在6#电机原点  
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Zero_Obj { get; private set; }
        /// <summary>
        /// X8.6              在6#电机原点  
        /// </summary>
        public bool Axis6_Zero
        {
            get { return this.Axis6_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X8.7              在7#电机原点  
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Zero_Obj { get; private set; }
        /// <summary>
        /// X8.7              在7#电机原点  
        /// </summary>
        public bool Axis7_Zero
        {
            // Axis7_Zero reads the port at index 95, created with third argument 63.
            get { return this.Axis7_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// X9.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Zero_Obj { get; private set; }
        /// <summary>
        /// X9.0
        /// </summary>
        public bool Axis8_Zero
        {
            // Axis8_Zero reads the port at index 96, created with third argument 64.
            get { return this.Axis8_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X9.1             在9#电机原点  
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_Zero_Obj { get; private set; }
        /// <summary>
        /// X9.1             在9#电机原点  
        /// </summary>
        public bool Axis9_Zero
        {
            get { return this.Axis9_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X9.2            在10#电机原点  
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_Zero_Obj { get; private set; }
        /// <summary>
        /// X9.2               在10#电机原点  
        /// </summary>
        public bool Axis10_Zero
        {
            get { return this.Axis10_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X9.3          在11#电机原点 
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_Zero_Obj { get; private set; }
        /// <summary>
        /// X9.3                在11#电机原点  
        /// </summary>
        public bool Axis11_Zero
        {
            get { return this.Axis11_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X9.4          在12#电机原点  
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_Zero_Obj { get; private set; }
        /// <summary>
        /// X9.4              在12#电机原点 
        /// </summary>
        public bool Axis12_Zero
        {
            get { return this.Axis12_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X9.5              在13#电机原点  
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_Zero_Obj { get; private set; }
        /// <summary>
        /// X9.5              在13#电机原点  
        /// </summary>
        public bool Axis13_Zero
        {
            get { return this.Axis13_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X9.6             在14#电机原点  
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_Zero_Obj { get; private set; }
        /// <summary>
        /// X9.6              在14#电机原点  
        /// </summary>
        public bool Axis14_Zero
        {
            get { return this.Axis14_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X9.7              在15#电机原点  
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_Zero_Obj { get; private set; }
        /// <summary>
        /// X9.7              在15#电机原点  
        /// </summary>
        public bool Axis15_Zero
        {
            // Axis15_Zero reads the port at index 103, created with third argument 71, the last
            // non-negative one in the zero block.
            get { return this.Axis15_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X10.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis16_Zero_Obj { get; private set; }
        /// <summary>
        /// X10.0
        /// </summary>
        public bool Axis16_Zero
        {
            // Axis16_Zero reads the port at index 104, created with -1 for both middle arguments.
            get { return this.Axis16_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X10.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis17_Zero_Obj { get; private set; }
        /// <summary>
        /// X10.1
        /// </summary>
        public bool Axis17_Zero
        {
            get { return this.Axis17_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X10.2
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis18_Zero_Obj { get; private set; }
        /// <summary>
        /// X10.2
        /// </summary>
        public bool Axis18_Zero
        {
            get { return this.Axis18_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X10.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis19_Zero_Obj { get; private set; }
        /// <summary>
        /// X10.3
        /// </summary>
        public bool Axis19_Zero
        {
            get { return this.Axis19_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X10.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis20_Zero_Obj { get; private set; }
        /// <summary>
        /// X10.4
        /// </summary>
        public bool Axis20_Zero
        {
            get { return this.Axis20_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X10.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis21_Zero_Obj { get; private set; }
        /// <summary>
        /// X10.5
        /// </summary>
        public bool Axis21_Zero
        {
            get { return this.Axis21_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// X10.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis22_Zero_Obj { get; private set; }
        /// <summary>
        /// X10.6
        /// </summary>
        public bool Axis22_Zero
        {
            // Axis22_Zero reads the port at index 56 + 32 + 22 = 110.
            get { return this.Axis22_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X10.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis23_Zero_Obj { get; private set; }
        /// <summary>
        /// X10.7
        /// </summary>
        public bool Axis23_Zero
        {
            get { return this.Axis23_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X11.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis24_Zero_Obj { get; private set; }
        /// <summary>
        /// X11.0
        /// </summary>
        public bool Axis24_Zero
        {
            get { return this.Axis24_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X11.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis25_Zero_Obj { get; private set; }
        /// <summary>
        /// X11.1
        /// </summary>
        public bool Axis25_Zero
        {
            get { return this.Axis25_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X11.2
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis26_Zero_Obj { get; private set; }
        /// <summary>
        /// X11.2
        /// </summary>
        public bool Axis26_Zero
        {
            get { return this.Axis26_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X11.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis27_Zero_Obj { get; private set; }
        /// <summary>
        /// X11.3
        /// </summary>
        public bool Axis27_Zero
        {
            get { return this.Axis27_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X11.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis28_Zero_Obj { get; private set; }
        /// <summary>
        /// X11.4
        /// </summary>
        public bool Axis28_Zero
        {
            get { return this.Axis28_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X11.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis29_Zero_Obj { get; private set; }
        /// <summary>
        /// X11.5
        /// </summary>
        public bool Axis29_Zero
        {
            get { return this.Axis29_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// X11.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis30_Zero_Obj { get; private set; }
        /// <summary>
        /// X11.6
        /// </summary>
        public bool Axis30_Zero
        {
            get { return this.Axis30_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X11.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis31_Zero_Obj { get; private set; }
        /// <summary>
        /// X11.7
        /// </summary>
        public bool Axis31_Zero
        {
            // Axis31_Zero reads the port at index 119, the last zero input.
            get { return this.Axis31_Zero_Obj.Value; }
            private set { }
        }
        #endregion

        #region X48-X51
        /// <summary>
        /// 手轮倍率选择X48
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }
        /// <summary>
        ///手轮倍率选择X48
        /// </summary>
        public bool Handwheel_Ratio0
        {
            // Handwheel_Ratio0 reads the port at index 120, created with third argument 80. The
            // ratio and axis selector inputs carry BitPortAttr(false, true, false), which differs
            // from the alarm ports only in the second flag.
            get { return this.Handwheel_Ratio0_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 手轮倍率选择X49
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio1_Obj { get; private set; }
        /// <summary>
        ///手轮倍率选择X49
        /// </summary>
        public bool Handwheel_Ratio1
        {
            get { return this.Handwheel_Ratio1_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// 手轮倍率选择X50
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio2_Obj { get; private set; }
        /// <summary>
        ///手轮倍率选择X50
        /// </summary>
        public bool Handwheel_Ratio2
        {
            // Handwheel_Ratio2 reads the port at index 122, created with third argument 82.
            get { return this.Handwheel_Ratio2_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// 手轮倍率选择X51
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio3_Obj { get; private set; }
        /// <summary>
        ///手轮倍率选择X51
        /// </summary>
        public bool Handwheel_Ratio3
        {
            // Handwheel_Ratio3 reads the port at index 123, the first ratio port created with -1
            // as its third argument.
            get { return this.Handwheel_Ratio3_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// Ratio4 to Ratio7 have no summary but use the same flags as the ratio ports above.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio4_Obj { get; private set; }
        public bool Handwheel_Ratio4
        {
            // Handwheel_Ratio4 reads the port at index 124.
            get { return this.Handwheel_Ratio4_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio5_Obj { get; private set; }
        public bool Handwheel_Ratio5
        {
            get { return this.Handwheel_Ratio5_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio6_Obj { get; private set; }
        public bool Handwheel_Ratio6
        {
            get { return this.Handwheel_Ratio6_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio7_Obj { get; private set; }
        public bool Handwheel_Ratio7
        {
            // Handwheel_Ratio7 reads the port at index 127, the last ratio input.
            get { return this.Handwheel_Ratio7_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// 手轮轴选择X54
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }
        /// <summary>
        ///手轮轴选择X54
        /// </summary>
        public bool Handwheel_Axis0
        {
            // Handwheel_Axis0 reads the port at index 128, created with third argument 88. This
            // bit input is a separate port from the Handwheel_AxisNo analog input below.
            get { return this.Handwheel_Axis0_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 手轮轴选择X55
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis1_Obj { get; private set; }
        /// <summary>
        ///手轮轴选择X55
        /// </summary>
        public bool Handwheel_Axis1
        {
            get { return this.Handwheel_Axis1_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// 手轮轴选择X56
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis2_Obj { get; private set; }
        /// <summary>
        ///手轮轴选择X56
        /// </summary>
        public bool Handwheel_Axis2
        {
            // Handwheel_Axis2 reads the port at index 130, created with third argument 90.
            get { return this.Handwheel_Axis2_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// 手轮轴选择X57
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis3_Obj { get; private set; }
        /// <summary>
        ///手轮轴选择X57
        /// </summary>
        public bool Handwheel_Axis3
        {
            get { return this.Handwheel_Axis3_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// 手轮轴选择X58
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis4_Obj { get; private set; }
        /// <summary>
        ///手轮轴选择X58
        /// </summary>
        public bool Handwheel_Axis4
        {
            get { return this.Handwheel_Axis4_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// 手轮轴选择X59
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis5_Obj { get; private set; }
        /// <summary>
        ///手轮轴选择X59
        /// </summary>
        public bool Handwheel_Axis5
        {
            // Handwheel_Axis5 reads the port at index 133, created with third argument 93, the
            // last non-negative one.
            get { return this.Handwheel_Axis5_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// Axis6 and Axis7 selectors carry the same flags as the selectors above and were created
        /// with -1 as their third argument.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis6_Obj { get; private set; }
        public bool Handwheel_Axis6
        {
            // Handwheel_Axis6 reads the port at index 134.
            get { return this.Handwheel_Axis6_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis7_Obj { get; private set; }
        public bool Handwheel_Axis7
        {
            // Handwheel_Axis7 reads the port at index 135, the last selector input.
            get { return this.Handwheel_Axis7_Obj.Value; }
            private set { }
        }
        #endregion

        #region Hold时间
        /// <summary>
        /// 0轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_HoldState_Obj { get; private set; }
        /// <summary>
        /// 0轴HOld时间
        /// </summary>
        public bool Axis0_HoldState
        {
            // Axis0_HoldState reads the port at index 96 + 0 + 40 = 136. The Axis0_HoldEnable
            // output was created with the same number, 40 + 96 + 0.
            get { return this.Axis0_HoldState_Obj.Value; }
            // Empty private setter; the hold state can only be read here.
            private set { }
        }

        /// <summary>
        /// 1轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_HoldState_Obj { get; private set; }
        /// <summary>
        /// 1轴HOld时间
        /// </summary>
        public bool Axis1_HoldState
        {
            get { return this.Axis1_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 2轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_HoldState_Obj { get; private set; }
        /// <summary>
        /// 2轴HOld时间
        /// </summary>
        public bool Axis2_HoldState
        {
            get { return this.Axis2_HoldState_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// 3轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_HoldState_Obj { get; private set; }
        /// <summary>
        /// 3轴HOld时间
        /// </summary>
        public bool Axis3_HoldState
        {
            get { return this.Axis3_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 4轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_HoldState_Obj { get; private set; }
        /// <summary>
        /// 4轴HOld时间
        /// </summary>
        public bool Axis4_HoldState
        {
            // Axis4_HoldState reads the port at index 140.
            get { return this.Axis4_HoldState_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// 5轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_HoldState_Obj { get; private set; }
        /// <summary>
        /// 5轴HOld时间
        /// </summary>
        public bool Axis5_HoldState
        {
            get { return this.Axis5_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 6轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_HoldState_Obj { get; private set; }
        /// <summary>
        /// 6轴HOld时间
        /// </summary>
        public bool Axis6_HoldState
        {
            get { return this.Axis6_HoldState_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// 7轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_HoldState_Obj { get; private set; }
        /// <summary>
        /// 7轴HOld时间
        /// </summary>
        public bool Axis7_HoldState
        {
            get { return this.Axis7_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 8轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_HoldState_Obj { get; private set; }
        /// <summary>
        /// 8轴HOld时间
        /// </summary>
        public bool Axis8_HoldState
        {
            // Axis8_HoldState reads the port at index 144.
            get { return this.Axis8_HoldState_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// 9轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_HoldState_Obj { get; private set; }
        /// <summary>
        /// 9轴HOld时间
        /// </summary>
        public bool Axis9_HoldState
        {
            get { return this.Axis9_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 10轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_HoldState_Obj { get; private set; }
        /// <summary>
        /// 10轴HOld时间
        /// </summary>
        public bool Axis10_HoldState
        {
            get { return this.Axis10_HoldState_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// 11轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_HoldState_Obj { get; private set; }
        /// <summary>
        /// 11轴HOld时间
        /// </summary>
        public bool Axis11_HoldState
        {
            get { return this.Axis11_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 12轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_HoldState_Obj { get; private set; }
        /// <summary>
        /// 12轴HOld时间
        /// </summary>
        public bool Axis12_HoldState
        {
            get { return this.Axis12_HoldState_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// 13轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_HoldState_Obj { get; private set; }
        /// <summary>
        /// 13轴HOld时间
        /// </summary>
        public bool Axis13_HoldState
        {
            get { return this.Axis13_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 14轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_HoldState_Obj { get; private set; }
        /// <summary>
        /// 14轴HOld时间
        /// </summary>
        public bool Axis14_HoldState
        {
            get { return this.Axis14_HoldState_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// 15轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_HoldState_Obj { get; private set; }
        /// <summary>
        /// 15轴HOld时间
        /// </summary>
        public bool Axis15_HoldState
        {
            // Axis15_HoldState reads the port at index 151.
            get { return this.Axis15_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 16轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis16_HoldState_Obj { get; private set; }
        /// <summary>
        /// 16轴HOld时间
        /// </summary>
        public bool Axis16_HoldState
        {
            // Axis16_HoldState reads the port at index 152.
            get { return this.Axis16_HoldState_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// 17轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis17_HoldState_Obj { get; private set; }
        /// <summary>
        /// 17轴HOld时间
        /// </summary>
        public bool Axis17_HoldState
        {
            get { return this.Axis17_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 18轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis18_HoldState_Obj { get; private set; }
        /// <summary>
        /// 18轴HOld时间
        /// </summary>
        public bool Axis18_HoldState
        {
            get { return this.Axis18_HoldState_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// 19轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis19_HoldState_Obj { get; private set; }
        /// <summary>
        /// 19轴HOld时间
        /// </summary>
        public bool Axis19_HoldState
        {
            get { return this.Axis19_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 20轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis20_HoldState_Obj { get; private set; }
        /// <summary>
        /// 20轴HOld时间
        /// </summary>
        public bool Axis20_HoldState
        {
            get { return this.Axis20_HoldState_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// 21轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis21_HoldState_Obj { get; private set; }
        /// <summary>
        /// 21轴HOld时间
        /// </summary>
        public bool Axis21_HoldState
        {
            get { return this.Axis21_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 22轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis22_HoldState_Obj { get; private set; }
        /// <summary>
        /// 22轴HOld时间
        /// </summary>
        public bool Axis22_HoldState
        {
            get { return this.Axis22_HoldState_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// 23轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis23_HoldState_Obj { get; private set; }
        /// <summary>
        /// 23轴HOld时间
        /// </summary>
        public bool Axis23_HoldState
        {
            // Axis23_HoldState reads the port at index 159.
            get { return this.Axis23_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 24轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis24_HoldState_Obj { get; private set; }
        /// <summary>
        /// 24轴HOld时间
        /// </summary>
        public bool Axis24_HoldState
        {
            get { return this.Axis24_HoldState_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// 25轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis25_HoldState_Obj { get; private set; }
        /// <summary>
        /// 25轴HOld时间
        /// </summary>
        public bool Axis25_HoldState
        {
            get { return this.Axis25_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 26轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis26_HoldState_Obj { get; private set; }
        /// <summary>
        /// 26轴HOld时间
        /// </summary>
        public bool Axis26_HoldState
        {
            get { return this.Axis26_HoldState_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// 27轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis27_HoldState_Obj { get; private set; }
        /// <summary>
        /// 27轴HOld时间
        /// </summary>
        public bool Axis27_HoldState
        {
            get { return this.Axis27_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 28轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis28_HoldState_Obj { get; private set; }
        /// <summary>
        /// 28轴HOld时间
        /// </summary>
        public bool Axis28_HoldState
        {
            get { return this.Axis28_HoldState_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// 29轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis29_HoldState_Obj { get; private set; }
        /// <summary>
        /// 29轴HOld时间
        /// </summary>
        public bool Axis29_HoldState
        {
            get { return this.Axis29_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 30轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis30_HoldState_Obj { get; private set; }
        /// <summary>
        /// 30轴HOld时间
        /// </summary>
        public bool Axis30_HoldState
        {
            get { return this.Axis30_HoldState_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// 31轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis31_HoldState_Obj { get; private set; }
        /// <summary>
        /// 31轴HOld时间
        /// </summary>
        public bool Axis31_HoldState
        {
            // Axis31_HoldState reads the port at index 167, the last hold state input.
            get { return this.Axis31_HoldState_Obj.Value; }
            private set { }
        }
        #endregion

        #region FIN0-FIN5
        /// <summary>
        /// FIN0    连续切向插补启动
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn0_Obj { get; private set; }
        /// <summary>
        /// FIN0    连续切向插补启动 
        /// </summary>
        public bool FIn0
        {
            // FIn0 reads the port at index 112 + 0 + 56 = 168. Every FIn port was created with -1
            // for both middle arguments.
            get { return this.FIn0_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// FIN1    指向X+通过图像设备点定位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn1_Obj { get; private set; }
        /// <summary>
        /// FIN1    指向X+通过图像设备点定位
        /// </summary>
        public bool FIn1
        {
            // FIn1 reads the port at index 169.
            get { return this.FIn1_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// FIN2    指向X-通过图像设备点定位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn2_Obj { get; private set; }
        /// <summary>
        /// FIN2    指向X-通过图像设备点定位
        /// </summary>
        public bool FIn2
        {
            get { return this.FIn2_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// FIN3    指向Y+通过图像设备点定位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn3_Obj { get; private set; }
        /// <summary>
        /// FIN3   指向Y+通过图像设备点定位
        /// </summary>
        public bool FIn3
        {
            get { return this.FIn3_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// FIN4    指向Y-通过图像设备点定位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn4_Obj { get; private set; }
        /// <summary>
        /// FIN4               指向Y-通过图像设备点定位
        /// </summary>
        public bool FIn4
        {
            get { return this.FIn4_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// FIN5               反向X轴补偿和Y轴补偿
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn5_Obj { get; private set; }
        /// <summary>
        /// FIN5               反向X轴补偿和Y轴补偿
        /// </summary>
        public bool FIn5
        {
            // FIn5 reads the port at index 173, the last FIn port with a summary.
            get { return this.FIn5_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// FIn6 to FIn23 carry the same flags as FIn0 to FIn5 and have no summaries.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn6_Obj { get; private set; }
        public bool FIn6
        {
            // FIn6 reads the port at index 174.
            get { return this.FIn6_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn7_Obj { get; private set; }
        public bool FIn7
        {
            get { return this.FIn7_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn8_Obj { get; private set; }
        public bool FIn8
        {
            get { return this.FIn8_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn9_Obj { get; private set; }
        public bool FIn9
        {
            get { return this.FIn9_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// The attribute for FIn10_Obj, whose port sits at index 178.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn10_Obj { get; private set; }
        public bool FIn10
        {
            // FIn10 reads the port at index 178.
            get { return this.FIn10_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn11_Obj { get; private set; }
        public bool FIn11
        {
            get { return this.FIn11_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn12_Obj { get; private set; }
        public bool FIn12
        {
            get { return this.FIn12_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn13_Obj { get; private set; }
        public bool FIn13
        {
            get { return this.FIn13_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn14_Obj { get; private set; }
        public bool FIn14
        {
            get { return this.FIn14_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn15_Obj { get; private set; }
        public bool FIn15
        {
            get { return this.FIn15_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn16_Obj { get; private set; }
        public bool FIn16
        {
            // FIn16 reads the port at index 184.
            get { return this.FIn16_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn17_Obj { get; private set; }
        public bool FIn17
        {
            get { return this.FIn17_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn18_Obj { get; private set; }
        public bool FIn18
        {
            get { return this.FIn18_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn19_Obj { get; private set; }
        public bool FIn19
        {
            get { return this.FIn19_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn20_Obj { get; private set; }
        public bool FIn20
        {
            get { return this.FIn20_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn21_Obj { get; private set; }
        public bool FIn21
        {
            get { return this.FIn21_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn22_Obj { get; private set; }
        public bool FIn22
        {
            get { return this.FIn22_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn23_Obj { get; private set; }
        public bool FIn23
        {
            // FIn23 reads the port at index 191, the highest input index in this class.
            get { return this.FIn23_Obj.Value; }
            private set { }
        }
        #endregion

        #region SY
        /// <summary>
        /// SY outputs are hidden with IsVisibility = false, like the SX inputs. Unlike the inputs,
        /// output _Obj properties have public setters, so other code can replace the port object,
        /// and the bool property then reads and writes the new one.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY00_Obj { get; set; }
        public bool SY00
        {
            // The getter goes through SY00_Obj each time, so it follows whatever object the
            // property currently holds.
            get
            {
                // Returns the Value of the port at index 0.
                return this.SY00_Obj.Value;
            }
            // Unlike the input properties, this setter does write through to the port.
            set
            {
                // Stores the value on the port at index 0; this class keeps no separate copy.
                this.SY00_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY01_Obj { get; set; }
        public bool SY01
        {
            get
            {
                // SY01 reads the port at index 1, created with third argument 121.
                return this.SY01_Obj.Value;
            }
            set
            {
                // Writes the port at index 1.
                this.SY01_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY02_Obj { get; set; }
        public bool SY02
        {
            get
            {
                return this.SY02_Obj.Value;
            }
            set
            {
                this.SY02_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY03_Obj { get; set; }
        public bool SY03
        {
            get
            {
                return this.SY03_Obj.Value;
            }
            set
            {
                this.SY03_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY04_Obj { get; set; }
        public bool SY04
        {
            get
            {
                return this.SY04_Obj.Value;
            }
            set
            {
                this.SY04_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY05_Obj { get; set; }
        public bool SY05
        {
            get
            {
                return this.SY05_Obj.Value;
            }
            set
            {
                this.SY05_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY06_Obj { get; set; }
        public bool SY06
        {
            get
            {
                return this.SY06_Obj.Value;
            }
            set
            {
                this.SY06_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY07_Obj { get; set; }
        public bool SY07
        {
            get
            {
                return this.SY07_Obj.Value;
            }
            set
            {
                // Writes SY07, index 7, the last SY port created with a non-negative third
                // argument, 127.
                this.SY07_Obj.Value = value;
            }
        }

        /// <summary>
        /// SY08_Obj onwards were created with -1 as their third argument.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY08_Obj { get; set; }
        public bool SY08
        {
            get
            {
                return this.SY08_Obj.Value;
            }
            set
            {
                // Writes SY08, index 8.
                this.SY08_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY09_Obj { get; set; }
        public bool SY09
        {
            get
            {
                return this.SY09_Obj.Value;
            }
            set
            {
                this.SY09_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY10_Obj { get; set; }
        public bool SY10
        {
            get
            {
                return this.SY10_Obj.Value;
            }
            set
            {
                this.SY10_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY11_Obj { get; set; }
        public bool SY11
        {
            get
            {
                return this.SY11_Obj.Value;
            }
            set
            {
                this.SY11_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY12_Obj { get; set; }
        public bool SY12
        {
            get
            {
                return this.SY12_Obj.Value;
            }
            set
            {
                this.SY12_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY13_Obj { get; set; }
        public bool SY13
        {
            get
            {
                return this.SY13_Obj.Value;
            }
            set
            {
                this.SY13_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY14_Obj { get; set; }
        public bool SY14
        {
            get
            {
                return this.SY14_Obj.Value;
            }
            set
            {
                this.SY14_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY15_Obj { get; set; }
        public bool SY15
        {
            get
            {
                return this.SY15_Obj.Value;
            }
            set
            {
                // Writes SY15, index 15, the last SY output.
                this.SY15_Obj.Value = value;
            }
        }

        /// <summary>
        /// YO.0 	Z轴BURNNING RBEAM(2号焊接电源)控制信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y00_Obj { get; set; }
        /// <summary>
        /// YO.0 	Z轴BURNNING RBEAM(2号焊接电源)控制信号
        /// </summary>
        public bool Y00
        {
            // The Y00 getter reads Y00_Obj anew on every call.
            get
            {
                // Returns the Value of the port at index 16, created with middle pair 96 and 20.
                // GetPortOffset("Y00") looks up the key Y00_Obj.
                return this.Y00_Obj.Value;
            }
            // Y outputs have public setters, unlike the X inputs.
            set
            {
                // Writes the port at index 16.
                this.Y00_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y0.1 	Z-电机信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y01_Obj { get; set; }
        /// <summary>
        /// Y0.1 	Z-电机信号
        /// </summary>
        public bool Y01
        {
            get
            {
                return this.Y01_Obj.Value;
            }
            set
            {
                // Writes Y01, index 17, created with middle pair 97 and 21.
                this.Y01_Obj.Value = value;
            }
        }
        /// <summary>
        /// Y0.2 	Z+电机信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y02_Obj { get; set; }
        /// <summary>
        /// Y0.2 	Z+电机信号
        /// </summary>
        public bool Y02
        {
            get
            {
                return this.Y02_Obj.Value;
            }
            set
            {
                this.Y02_Obj.Value = value;
            }
        }
        /// <summary>
        /// Y0.3 	X-电机信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y03_Obj { get; set; }
        /// <summary>
        /// Y0.3 	X-电机信号
        /// </summary>
        public bool Y03
        {
            get
            {
                return this.Y03_Obj.Value;
            }
            set
            {
                // Writes Y03, index 19, created with middle pair 99 and 23.
                this.Y03_Obj.Value = value;
            }
        }
        /// <summary>
        /// Y0.4 	X+电机信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y04_Obj { get; set; }
        /// <summary>
        /// Y0.4 	X+电机信号
        /// </summary>
        public bool Y04
        {
            get
            {
                return this.Y04_Obj.Value;
            }
            set
            {
                this.Y04_Obj.Value = value;
            }
        }
        /// <summary>
        /// Y0.5 	Y-电机信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y05_Obj { get; set; }
        /// <summary>
        /// Y0.5 	Y-电机信号
        /// </summary>
        public bool Y05
        {
            get
            {
                return this.Y05_Obj.Value;
            }
            set
            {
                this.Y05_Obj.Value = value;
            }
        }
        /// <summary>
        /// Y0.6 	Y+电机信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y06_Obj { get; set; }
        /// <summary>
        /// Y0.6 	Y+电机信号
        /// </summary>
        public bool Y06
        {
            get
            {
                return this.Y06_Obj.Value;
            }
            set
            {
                this.Y06_Obj.Value = value;
            }
        }
        /// <summary>
        /// Y0.7 	WBEAM(聚焦镜动)信号-
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y07_Obj { get; set; }
        /// <summary>
        /// Y0.7 	WBEAM(聚焦镜动)信号
        /// </summary>
        public bool Y07
        {
            get
            {
                return this.Y07_Obj.Value;
            }
            set
            {
                // Writes Y07, index 23, created with middle pair 103 and 27.
                this.Y07_Obj.Value = value;
            }
        }
        /// <summary>
        /// Y1.0 	WBEAM(聚焦镜动)信号+
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y08_Obj { get; set; }
        /// <summary>
        /// Y1.0 	WBEAM(聚焦镜动)信号+
        /// </summary>
        public bool Y08
        {
            get
            {
                return this.Y08_Obj.Value;
            }
            set
            {
                // Writes Y08, index 24, created with middle pair 104 and 28.
                this.Y08_Obj.Value = value;
            }
        }
        /// <summary>
        /// Y1.1 	T轴-电机信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y09_Obj { get; set; }
        /// <summary>
        /// Y1.1 	T轴-电机信号
        /// </summary>
        public bool Y09
        {
            get
            {
                return this.Y09_Obj.Value;
            }
            set
            {
                this.Y09_Obj.Value = value;
            }
        }
        /// <summary>
        /// Y1.2 	T轴+电机信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y10_Obj { get; set; }
        /// <summary>
        /// Y1.2 	T轴+电机信号
        /// </summary>
        public bool Y10
        {
            get
            {
                return this.Y10_Obj.Value;
            }
            set
            {
                // Writes Y10, index 26, created with middle pair 106 and 30.
                this.Y10_Obj.Value = value;
            }
        }
        /// <summary>
        /// Y1.3 	BURNNING BEAM控制信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y11_Obj { get; set; }
        /// <summary>
        /// Y1.3 	BURNNING BEAM控制信号
        /// </summary>
        public bool Y11
        {
            get
            {
                return this.Y11_Obj.Value;
            }
            set
            {
                // Writes Y11, index 27, created with middle pair 107 and 31.
                this.Y11_Obj.Value = value;
            }
        }
        /// <summary>
        /// Y1.4 	绿色、深绿色和蓝色高亮指示器控制信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y12_Obj { get; set; }
        /// <summary>
        /// Y1.4 	绿色、深绿色和蓝色高亮指示器控制信号
        /// </summary>
        public bool Y12
        {
            get
            {
                return this.Y12_Obj.Value;
            }
            set
            {
                // Writes Y12, index 28, the last Y output, created with middle pair 108 and 32.
                this.Y12_Obj.Value = value;
            }
        }
        /// <summary>
        /// Enable, on, alarm reset and hold enable outputs all carry BitPortAttr(false, false,
        /// false) and are visible.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_Enable_Obj { get; set; }

        public bool Axis0_Enable
        {
            // Axis0_Enable reads the port at index 40.
            get { return this.Axis0_Enable_Obj.Value; }
            // Writes the port at index 40. The constructor created it with -1 for both middle
            // arguments.
            set { this.Axis0_Enable_Obj.Value = value; }
        }
        /// <summary>
        /// Y5.1       1#驱动器使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_Enable_Obj { get; set; }
        /// <summary>
        /// Y5.1       1#驱动器使能
        /// </summary>
        public bool Axis1_Enable
        {
            get { return this.Axis1_Enable_Obj.Value; }
            // Writes Axis1_Enable, index 41.
            set { this.Axis1_Enable_Obj.Value = value; }
        }
        /// <summary>
        /// Y5.2       2#驱动器使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_Enable_Obj { get; set; }
        /// <summary>
        /// Y5.2       2#驱动器使能
        /// </summary>
        public bool Axis2_Enable
        {
            get { return this.Axis2_Enable_Obj.Value; }
            set { this.Axis2_Enable_Obj.Value = value; }
        }
        /// <summary>
        /// Y5.3       3#驱动器使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_Enable_Obj { get; set; }
        /// <summary>
        /// Y5.3       3#驱动器使能
        /// </summary>
        public bool Axis3_Enable
        {
            get { return this.Axis3_Enable_Obj.Value; }
            set { this.Axis3_Enable_Obj.Value = value; }
        }
        /// <summary>
        /// Y5.4       4#驱动器使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_Enable_Obj { get; set; }
        /// <summary>
        /// Y5.4       4#驱动器使能
        /// </summary>
        public bool Axis4_Enable
        {
            get { return this.Axis4_Enable_Obj.Value; }
            set { this.Axis4_Enable_Obj.Value = value; }
        }
        /// <summary>
        /// Y5.5       5#驱动器使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_Enable_Obj { get; set; }
        /// <summary>
        /// Y5.5       5#驱动器使能
        /// </summary>
        public bool Axis5_Enable
        {
            get { return this.Axis5_Enable_Obj.Value; }
            set { this.Axis5_Enable_Obj.Value = value; }
        }
        /// <summary>
        /// Y5.6       6#驱动器使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_Enable_Obj { get; set; }
        /// <summary>
        /// Y5.6       6#驱动器使能
        /// </summary>
        public bool Axis6_Enable
        {
            get { return this.Axis6_Enable_Obj.Value; }
            // Writes Axis6_Enable, index 46.
            set { this.Axis6_Enable_Obj.Value = value; }
        }
        /// <summary>
        /// Y5.7       7#驱动器使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_Enable_Obj { get; set; }
        /// <summary>
        /// Y5.7       7#驱动器使能
        /// </summary>
        public bool Axis7_Enable
        {
            get { return this.Axis7_Enable_Obj.Value; }
            set { this.Axis7_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// Y6.0       8#驱动器使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_Enable_Obj { get; set; }
        /// <summary>
        /// Y6.0       8#驱动器使能
        /// </summary>
        public bool Axis8_Enable
        {
            get { return this.Axis8_Enable_Obj.Value; }
            // Writes Axis8_Enable, index 48.
            set { this.Axis8_Enable_Obj.Value = value; }
        }
        /// <summary>
        /// Y6.1       9#驱动器使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_Enable_Obj { get; set; }
        /// <summary>
        /// Y6.1       9#驱动器使能
        /// </summary>
        public bool Axis9_Enable
        {
            get { return this.Axis9_Enable_Obj.Value; }
            set { this.Axis9_Enable_Obj.Value = value; }
        }
        /// <summary>
        /// Y6.2       10#驱动器使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_Enable_Obj { get; set; }
        /// <summary>
        /// Y6.2       10#驱动器使能
        /// </summary>
        public bool Axis10_Enable
        {
            get { return this.Axis10_Enable_Obj.Value; }
            set { this.Axis10_Enable_Obj.Value = value; }
        }
        /// <summary>
        /// Y6.3       11#驱动器使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_Enable_Obj { get; set; }
        /// <summary>
        /// Y6.3       11#驱动器使能
        /// </summary>
        public bool Axis11_Enable
        {
            get { return this.Axis11_Enable_Obj.Value; }
            set { this.Axis11_Enable_Obj.Value = value; }
        }
        /// <summary>
        /// Y6.4       12#驱动器使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_Enable_Obj { get; set; }
        /// <summary>
        /// Y6.4       12#驱动器使能
        /// </summary>
        public bool Axis12_Enable
        {
            get { return this.Axis12_Enable_Obj.Value; }
            set { this.Axis12_Enable_Obj.Value = value; }
        }
        /// <summary>
        /// Y6.5       13#驱动器使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_Enable_Obj { get; set; }
        /// <summary>
        /// Y6.5       13#驱动器使能
        /// </summary>
        public bool Axis13_Enable
        {
            get { return this.Axis13_Enable_Obj.Value; }
            set { this.Axis13_Enable_Obj.Value = value; }
        }
        /// <summary>
        /// Y6.6       14#驱动器使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_Enable_Obj { get; set; }
        /// <summary>
        /// Y6.6       14#驱动器使能
        /// </summary>
        public bool Axis14_Enable
        {
            get { return this.Axis14_Enable_Obj.Value; }
            set { this.Axis14_Enable_Obj.Value = value; }
        }
        /// <summary>
        /// Y6.7       15#驱动器使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_Enable_Obj { get; set; }
        /// <summary>
        /// Y6.7       15#驱动器使能
        /// </summary>
        public bool Axis15_Enable
        {
            get { return this.Axis15_Enable_Obj.Value; }
            // Writes Axis15_Enable, index 55.
            set { this.Axis15_Enable_Obj.Value = value; }
        }
        /// <summary>
        /// Axis16 to Axis31 enable ports follow the same pattern as axes 0 to 15.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis16_Enable_Obj { get; set; }
        /// <summary>
        /// Y7.0
        /// </summary>
        public bool Axis16_Enable
        {
            // Axis16_Enable reads the port at index 56.
            get { return this.Axis16_Enable_Obj.Value; }
            // Writes the port at index 56.
            set { this.Axis16_Enable_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis17_Enable_Obj { get; set; }
        /// <summary>
        /// Y7.1     驱动器使能
        /// </summary>
        public bool Axis17_Enable
        {
            get { return this.Axis17_Enable_Obj.Value; }
            set { this.Axis17_Enable_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis18_Enable_Obj { get; set; }
        /// <summary>
        /// Y7.2     驱动器使能
        /// </summary>
        public bool Axis18_Enable
        {
            get { return this.Axis18_Enable_Obj.Value; }
            set { this.Axis18_Enable_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis19_Enable_Obj { get; set; }
        /// <summary>
        /// 7.3     驱动器使能
        /// </summary>
        public bool Axis19_Enable
        {
            get { return this.Axis19_Enable_Obj.Value; }
            set { this.Axis19_Enable_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis20_Enable_Obj { get; set; }
        /// <summary>
        /// 7.4     驱动器使能
        /// </summary>
        public bool Axis20_Enable
        {
            get { return this.Axis20_Enable_Obj.Value; }
            set { this.Axis20_Enable_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis21_Enable_Obj { get; set; }
        /// <summary>
        /// 7.5     驱动器使能
        /// </summary>
        public bool Axis21_Enable
        {
            get { return this.Axis21_Enable_Obj.Value; }
            set { this.Axis21_Enable_Obj.Value = value; }
        }
        /// <summary>
        /// 7.6     驱动器使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis22_Enable_Obj { get; set; }

        public bool Axis22_Enable
        {
            get { return this.Axis22_Enable_Obj.Value; }
            // Writes Axis22_Enable, index 62.
            set { this.Axis22_Enable_Obj.Value = value; }
        }
        /// <summary>
        /// 7.7     驱动器使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis23_Enable_Obj { get; set; }

        public bool Axis23_Enable
        {
            get { return this.Axis23_Enable_Obj.Value; }
            set { this.Axis23_Enable_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis24_Enable_Obj { get; set; }
        /// <summary>
        /// 8.0     驱动器使能
        /// </summary>
        public bool Axis24_Enable
        {
            get { return this.Axis24_Enable_Obj.Value; }
            set { this.Axis24_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis25_Enable_Obj { get; set; }
        /// <summary>
        /// 8.1     驱动器使能
        /// </summary>
        public bool Axis25_Enable
        {
            get { return this.Axis25_Enable_Obj.Value; }
            set { this.Axis25_Enable_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis26_Enable_Obj { get; set; }
        /// <summary>
        /// 8.2     驱动器使能
        /// </summary>
        public bool Axis26_Enable
        {
            get { return this.Axis26_Enable_Obj.Value; }
            set { this.Axis26_Enable_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis27_Enable_Obj { get; set; }
        /// <summary>
        /// 8.3     驱动器使能
        /// </summary>
        public bool Axis27_Enable
        {
            get { return this.Axis27_Enable_Obj.Value; }
            set { this.Axis27_Enable_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis28_Enable_Obj { get; set; }
        /// <summary>
        /// 8.4     驱动器使能
        /// </summary>
        public bool Axis28_Enable
        {
            get { return this.Axis28_Enable_Obj.Value; }
            set { this.Axis28_Enable_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis29_Enable_Obj { get; set; }
        /// <summary>
        /// 8.5     驱动器使能
        /// </summary>
        public bool Axis29_Enable
        {
            get { return this.Axis29_Enable_Obj.Value; }
            set { this.Axis29_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis30_Enable_Obj { get; set; }
        /// <summary>
        /// 8.6     驱动器使能
        /// </summary>
        public bool Axis30_Enable
        {
            get { return this.Axis30_Enable_Obj.Value; }
            set { this.Axis30_Enable_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis31_Enable_Obj { get; set; }
        /// <summary>
        /// 8.7     驱动器使能
        /// </summary>
        public bool Axis31_Enable
        {
            get { return this.Axis31_Enable_Obj.Value; }
            // Writes Axis31_Enable, index 71, the last enable output.
            set { this.Axis31_Enable_Obj.Value = value; }
        }
        /// <summary>
        /// The on block continues the enable numbering: Axis0_On was created with index 40 + 32 =
        /// 72.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_On_Obj { get; set; }
        /// <summary>
        /// 0轴伺服使能
        /// </summary>
        public bool Axis0_On
        {
            // Axis0_On reads the port at index 72.
            get { return this.Axis0_On_Obj.Value; }
            // Writes the port at index 72.
            set { this.Axis0_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_On_Obj { get; set; }
        /// <summary>
        /// 1轴伺服使能
        /// </summary>
        public bool Axis1_On
        {
            get { return this.Axis1_On_Obj.Value; }
            set { this.Axis1_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_On_Obj { get; set; }
        /// <summary>
        /// 2轴伺服使能
        /// </summary>
        public bool Axis2_On
        {
            get { return this.Axis2_On_Obj.Value; }
            set { this.Axis2_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_On_Obj { get; set; }
        /// <summary>
        /// 3轴伺服使能
        /// </summary>
        public bool Axis3_On
        {
            get { return this.Axis3_On_Obj.Value; }
            set { this.Axis3_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_On_Obj { get; set; }
        /// <summary>
        /// 4轴伺服使能
        /// </summary>
        public bool Axis4_On
        {
            get { return this.Axis4_On_Obj.Value; }
            set { this.Axis4_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_On_Obj { get; set; }
        /// <summary>
        /// 5轴伺服使能
        /// </summary>
        public bool Axis5_On
        {
            get { return this.Axis5_On_Obj.Value; }
            set { this.Axis5_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_On_Obj { get; set; }
        /// <summary>
        /// 6轴伺服使能
        /// </summary>
        public bool Axis6_On
        {
            get { return this.Axis6_On_Obj.Value; }
            set { this.Axis6_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_On_Obj { get; set; }
        /// <summary>
        /// 7轴伺服使能
        /// </summary>
        public bool Axis7_On
        {
            get { return this.Axis7_On_Obj.Value; }
            // Writes Axis7_On, index 79.
            set { this.Axis7_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_On_Obj { get; set; }
        /// <summary>
        /// 8轴伺服使能
        /// </summary>
        public bool Axis8_On
        {
            get { return this.Axis8_On_Obj.Value; }
            set { this.Axis8_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_On_Obj { get; set; }
        /// <summary>
        /// 9轴伺服使能
        /// </summary>
        public bool Axis9_On
        {
            get { return this.Axis9_On_Obj.Value; }
            set { this.Axis9_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_On_Obj { get; set; }
        /// <summary>
        /// 10轴伺服使能
        /// </summary>
        public bool Axis10_On
        {
            get { return this.Axis10_On_Obj.Value; }
            set { this.Axis10_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_On_Obj { get; set; }
        /// <summary>
        /// 11轴伺服使能
        /// </summary>
        public bool Axis11_On
        {
            get { return this.Axis11_On_Obj.Value; }
            set { this.Axis11_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_On_Obj { get; set; }
        /// <summary>
        /// 12轴伺服使能
        /// </summary>
        public bool Axis12_On
        {
            get { return this.Axis12_On_Obj.Value; }
            set { this.Axis12_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_On_Obj { get; set; }
        /// <summary>
        /// 13轴伺服使能
        /// </summary>
        public bool Axis13_On
        {
            get { return this.Axis13_On_Obj.Value; }
            set { this.Axis13_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_On_Obj { get; set; }
        /// <summary>
        /// 14轴伺服使能
        /// </summary>
        public bool Axis14_On
        {
            get { return this.Axis14_On_Obj.Value; }
            set { this.Axis14_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_On_Obj { get; set; }
        /// <summary>
        /// 15轴伺服使能
        /// </summary>
        public bool Axis15_On
        {
            get { return this.Axis15_On_Obj.Value; }
            // Writes Axis15_On, index 87.
            set { this.Axis15_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis16_On_Obj { get; set; }
        /// <summary>
        /// 16轴伺服使能
        /// </summary>
        public bool Axis16_On
        {
            get { return this.Axis16_On_Obj.Value; }
            // Writes Axis16_On, index 88.
            set { this.Axis16_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis17_On_Obj { get; set; }
        /// <summary>
        /// 伺服使能
        /// </summary>
        public bool Axis17_On
        {
            get { return this.Axis17_On_Obj.Value; }
            set { this.Axis17_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis18_On_Obj { get; set; }
        /// <summary>
        /// 伺服使能
        /// </summary>
        public bool Axis18_On
        {
            get { return this.Axis18_On_Obj.Value; }
            set { this.Axis18_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis19_On_Obj { get; set; }
        /// <summary>
        /// 19轴伺服使能
        /// </summary>
        public bool Axis19_On
        {
            get { return this.Axis19_On_Obj.Value; }
            set { this.Axis19_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis20_On_Obj { get; set; }
        /// <summary>
        /// 20轴伺服使能
        /// </summary>
        public bool Axis20_On
        {
            get { return this.Axis20_On_Obj.Value; }
            set { this.Axis20_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis21_On_Obj { get; set; }
        /// <summary>
        /// 21轴伺服使能
        /// </summary>
        public bool Axis21_On
        {
            get { return this.Axis21_On_Obj.Value; }
            set { this.Axis21_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis22_On_Obj { get; set; }
        /// <summary>
        /// 22轴伺服使能
        /// </summary>
        public bool Axis22_On
        {
            get { return this.Axis22_On_Obj.Value; }
            set { this.Axis22_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis23_On_Obj { get; set; }
        /// <summary>
        /// 23轴伺服使能
        /// </summary>
        public bool Axis23_On
        {
            get { return this.Axis23_On_Obj.Value; }
            // Writes Axis23_On, index 95.
            set { this.Axis23_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis24_On_Obj { get; set; }
        /// <summary>
        /// 24轴伺服使能
        /// </summary>
        public bool Axis24_On
        {
            get { return this.Axis24_On_Obj.Value; }
            set { this.Axis24_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis25_On_Obj { get; set; }
        /// <summary>
        /// 25轴伺服使能
        /// </summary>
        public bool Axis25_On
        {
            get { return this.Axis25_On_Obj.Value; }
            set { this.Axis25_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis26_On_Obj { get; set; }
        /// <summary>
        /// 26轴伺服使能
        /// </summary>
        public bool Axis26_On
        {
            get { return this.Axis26_On_Obj.Value; }
            set { this.Axis26_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis27_On_Obj { get; set; }
        /// <summary>
        /// 27轴伺服使能
        /// </summary>
        public bool Axis27_On
        {
            get { return this.Axis27_On_Obj.Value; }
            set { this.Axis27_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis28_On_Obj { get; set; }
        /// <summary>
        /// 28轴伺服使能
        /// </summary>
        public bool Axis28_On
        {
            get { return this.Axis28_On_Obj.Value; }
            set { this.Axis28_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis29_On_Obj { get; set; }
        /// <summary>
        /// 29轴伺服使能
        /// </summary>
        public bool Axis29_On
        {
            get { return this.Axis29_On_Obj.Value; }
            set { this.Axis29_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis30_On_Obj { get; set; }
        /// <summary>
        /// 30轴伺服使能
        /// </summary>
        public bool Axis30_On
        {
            get { return this.Axis30_On_Obj.Value; }
            set { this.Axis30_On_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis31_On_Obj { get; set; }
        /// <summary>
        /// 31轴伺服使能
        /// </summary>
        public bool Axis31_On
        {
            get { return this.Axis31_On_Obj.Value; }
            // Writes Axis31_On, index 103, the last on output.
            set { this.Axis31_On_Obj.Value = value; }
        }
        /// <summary>
        /// 0轴复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 0轴复位
        /// </summary>
        public bool Axis0_AlarmReset
        {
            // Axis0_AlarmReset reads the port at index 40 + 64 = 104.
            get { return this.Axis0_AlarmReset_Obj.Value; }
            // Writes the port at index 104. Setting it to true does not clear it again later; it
            // stays as written until another assignment.
            set { this.Axis0_AlarmReset_Obj.Value = value; }
        }
        /// <summary>
        /// 1轴复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 1轴复位
        /// </summary>
        public bool Axis1_AlarmReset
        {
            get { return this.Axis1_AlarmReset_Obj.Value; }
            set { this.Axis1_AlarmReset_Obj.Value = value; }
        }
        /// <summary>
        /// 2轴复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 2轴复位
        /// </summary>
        public bool Axis2_AlarmReset
        {
            get { return this.Axis2_AlarmReset_Obj.Value; }
            set { this.Axis2_AlarmReset_Obj.Value = value; }
        }
        /// <summary>
        /// 3轴复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 3轴复位
        /// </summary>
        public bool Axis3_AlarmReset
        {
            get { return this.Axis3_AlarmReset_Obj.Value; }
            set { this.Axis3_AlarmReset_Obj.Value = value; }
        }
        /// <summary>
        /// 4轴复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 4轴复位
        /// </summary>
        public bool Axis4_AlarmReset
        {
            get { return this.Axis4_AlarmReset_Obj.Value; }
            set { this.Axis4_AlarmReset_Obj.Value = value; }
        }
        /// <summary>
        /// 5轴复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 5轴复位
        /// </summary>
        public bool Axis5_AlarmReset
        {
            get { return this.Axis5_AlarmReset_Obj.Value; }
            set { this.Axis5_AlarmReset_Obj.Value = value; }
        }
        /// <summary>
        /// 6轴复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 6轴复位
        /// </summary>
        public bool Axis6_AlarmReset
        {
            get { return this.Axis6_AlarmReset_Obj.Value; }
            set { this.Axis6_AlarmReset_Obj.Value = value; }
        }
        /// <summary>
        /// 7轴复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 7轴复位
        /// </summary>
        public bool Axis7_AlarmReset
        {
            get { return this.Axis7_AlarmReset_Obj.Value; }
            set { this.Axis7_AlarmReset_Obj.Value = value; }
        }
        /// <summary>
        /// Y8.0     驱动器复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Y8.0     8轴复位
        /// </summary>
        public bool Axis8_AlarmReset
        {
            get { return this.Axis8_AlarmReset_Obj.Value; }
            // Writes Axis8_AlarmReset, index 112.
            set { this.Axis8_AlarmReset_Obj.Value = value; }
        }
        /// <summary>
        /// Y8.1      驱动器复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Y8.1      驱动器复位
        /// </summary>
        public bool Axis9_AlarmReset
        {
            get { return this.Axis9_AlarmReset_Obj.Value; }
            set { this.Axis9_AlarmReset_Obj.Value = value; }
        }
        /// <summary>
        /// Y8.2     驱动器复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Y8.2     驱动器复位
        /// </summary>
        public bool Axis10_AlarmReset
        {
            get { return this.Axis10_AlarmReset_Obj.Value; }
            set { this.Axis10_AlarmReset_Obj.Value = value; }
        }
        /// <summary>
        /// Y8.3     驱动器复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Y8.3     驱动器复位
        /// </summary>
        public bool Axis11_AlarmReset
        {
            get { return this.Axis11_AlarmReset_Obj.Value; }
            set { this.Axis11_AlarmReset_Obj.Value = value; }
        }
        /// <summary>
        /// Y8.4     驱动器复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Y8.4     驱动器复位
        /// </summary>
        public bool Axis12_AlarmReset
        {
            get { return this.Axis12_AlarmReset_Obj.Value; }
            set { this.Axis12_AlarmReset_Obj.Value = value; }
        }
        /// <summary>
        /// Y8.5     驱动器复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Y8.5     驱动器复位
        /// </summary>
        public bool Axis13_AlarmReset
        {
            get { return this.Axis13_AlarmReset_Obj.Value; }
            set { this.Axis13_AlarmReset_Obj.Value = value; }
        }
        /// <summary>
        /// Y8.6     驱动器复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Y8.6     14轴复位
        /// </summary>
        public bool Axis14_AlarmReset
        {
            get { return this.Axis14_AlarmReset_Obj.Value; }
            set { this.Axis14_AlarmReset_Obj.Value = value; }
        }
        /// <summary>
        /// Y8.7     15轴复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Y8.7     驱动器复位
        /// </summary>
        public bool Axis15_AlarmReset
        {
            get { return this.Axis15_AlarmReset_Obj.Value; }
            // Writes Axis15_AlarmReset, index 119.
            set { this.Axis15_AlarmReset_Obj.Value = value; }
        }
        /// <summary>
        /// Y9.0     16轴复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis16_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Y9.0     driveralarm
        /// </summary>
        public bool Axis16_AlarmReset
        {
            get { return this.Axis16_AlarmReset_Obj.Value; }
            // Writes Axis16_AlarmReset, index 120.
            set { this.Axis16_AlarmReset_Obj.Value = value; }
        }
        /// <summary>
        /// The attribute for Axis17_AlarmReset_Obj, whose port sits at index 121.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis17_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Y9.1      17轴复位
        /// </summary>
        public bool Axis17_AlarmReset
        {
            get { return this.Axis17_AlarmReset_Obj.Value; }
            set { this.Axis17_AlarmReset_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis18_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Y9.2     18轴复位
        /// </summary>
        public bool Axis18_AlarmReset
        {
            get { return this.Axis18_AlarmReset_Obj.Value; }
            set { this.Axis18_AlarmReset_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis19_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Y9.3      19轴复位
        /// </summary>
        public bool Axis19_AlarmReset
        {
            get { return this.Axis19_AlarmReset_Obj.Value; }
            set { this.Axis19_AlarmReset_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis20_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Y9.4      20轴复位
        /// </summary>
        public bool Axis20_AlarmReset
        {
            get { return this.Axis20_AlarmReset_Obj.Value; }
            set { this.Axis20_AlarmReset_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis21_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Y9.5      驱动器复位
        /// </summary>
        public bool Axis21_AlarmReset
        {
            get { return this.Axis21_AlarmReset_Obj.Value; }
            set { this.Axis21_AlarmReset_Obj.Value = value; }
        }
        /// <summary>
        /// Y9.6      驱动器复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis22_AlarmReset_Obj { get; set; }

        public bool Axis22_AlarmReset
        {
            get { return this.Axis22_AlarmReset_Obj.Value; }
            set { this.Axis22_AlarmReset_Obj.Value = value; }
        }
        /// <summary>
        /// Y9.7      驱动器复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis23_AlarmReset_Obj { get; set; }

        public bool Axis23_AlarmReset
        {
            get { return this.Axis23_AlarmReset_Obj.Value; }
            // Writes Axis23_AlarmReset, index 127.
            set { this.Axis23_AlarmReset_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis24_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Y10.0     驱动器复位
        /// </summary>
        public bool Axis24_AlarmReset
        {
            get { return this.Axis24_AlarmReset_Obj.Value; }
            set { this.Axis24_AlarmReset_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis25_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Y10.1     驱动器复位
        /// </summary>
        public bool Axis25_AlarmReset
        {
            get { return this.Axis25_AlarmReset_Obj.Value; }
            set { this.Axis25_AlarmReset_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis26_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Y10.2     驱动器复位
        /// </summary>
        public bool Axis26_AlarmReset
        {
            get { return this.Axis26_AlarmReset_Obj.Value; }
            set { this.Axis26_AlarmReset_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis27_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Y10.3     驱动器复位
        /// </summary>
        public bool Axis27_AlarmReset
        {
            get { return this.Axis27_AlarmReset_Obj.Value; }
            set { this.Axis27_AlarmReset_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis28_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Y10.4     驱动器复位
        /// </summary>
        public bool Axis28_AlarmReset
        {
            get { return this.Axis28_AlarmReset_Obj.Value; }
            set { this.Axis28_AlarmReset_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis29_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Y10.5     驱动器复位
        /// </summary>
        public bool Axis29_AlarmReset
        {
            get { return this.Axis29_AlarmReset_Obj.Value; }
            set { this.Axis29_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis30_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Y10.6     驱动器复位
        /// </summary>
        public bool Axis30_AlarmReset
        {
            get { return this.Axis30_AlarmReset_Obj.Value; }
            set { this.Axis30_AlarmReset_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis31_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Y10.7     驱动器复位
        /// </summary>
        public bool Axis31_AlarmReset
        {
            get { return this.Axis31_AlarmReset_Obj.Value; }
            // Writes Axis31_AlarmReset, index 135, the last alarm reset output.
            set { this.Axis31_AlarmReset_Obj.Value = value; }
        }
        #region 保持时间使能
        /// <summary>
        /// 0轴HOld时间使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 0轴HOld时间使能
        /// </summary>
        public bool Axis0_HoldEnable
        {
            // Axis0_HoldEnable reads the port at index 40 + 96 + 0 = 136.
            get { return this.Axis0_HoldEnable_Obj.Value; }
            // Writes the port at index 136. Axis0_HoldState reads the input created with the same
            // index number.
            set { this.Axis0_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 1轴HOld时间使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_HoldEnable_Obj { get; set; }

        /// <summary>
        /// 1轴HOld时间使能
        /// </summary>
        public bool Axis1_HoldEnable
        {
            get { return this.Axis1_HoldEnable_Obj.Value; }
            // Writes Axis1_HoldEnable, index 137.
            set { this.Axis1_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 2轴HOld时间使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 2轴HOld时间使能
        /// </summary>
        public bool Axis2_HoldEnable
        {
            get { return this.Axis2_HoldEnable_Obj.Value; }
            set { this.Axis2_HoldEnable_Obj.Value = value; }
        }
        /// <summary>
        /// 3轴HOld时间使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 3轴HOld时间使能
        /// </summary>
        public bool Axis3_HoldEnable
        {
            get { return this.Axis3_HoldEnable_Obj.Value; }
            set { this.Axis3_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 4轴HOld时间使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 4轴HOld时间使能
        /// </summary>
        public bool Axis4_HoldEnable
        {
            get { return this.Axis4_HoldEnable_Obj.Value; }
            set { this.Axis4_HoldEnable_Obj.Value = value; }
        }
        /// <summary>
        /// 5轴HOld时间使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 5轴HOld时间使能
        /// </summary>
        public bool Axis5_HoldEnable
        {
            get { return this.Axis5_HoldEnable_Obj.Value; }
            set { this.Axis5_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 6轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 6轴HOld时间
        /// </summary>
        public bool Axis6_HoldEnable
        {
            get { return this.Axis6_HoldEnable_Obj.Value; }
            set { this.Axis6_HoldEnable_Obj.Value = value; }
        }
        /// <summary>
        /// 7轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 7轴HOld时间
        /// </summary>
        public bool Axis7_HoldEnable
        {
            get { return this.Axis7_HoldEnable_Obj.Value; }
            // Writes Axis7_HoldEnable, index 143.
            set { this.Axis7_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 8轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 8轴HOld时间
        /// </summary>
        public bool Axis8_HoldEnable
        {
            get { return this.Axis8_HoldEnable_Obj.Value; }
            set { this.Axis8_HoldEnable_Obj.Value = value; }
        }
        /// <summary>
        /// 9轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 9轴HOld时间
        /// </summary>
        public bool Axis9_HoldEnable
        {
            get { return this.Axis9_HoldEnable_Obj.Value; }
            set { this.Axis9_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 10轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 10轴HOld时间
        /// </summary>
        public bool Axis10_HoldEnable
        {
            get { return this.Axis10_HoldEnable_Obj.Value; }
            set { this.Axis10_HoldEnable_Obj.Value = value; }
        }
        /// <summary>
        /// 11轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 11轴HOld时间
        /// </summary>
        public bool Axis11_HoldEnable
        {
            get { return this.Axis11_HoldEnable_Obj.Value; }
            set { this.Axis11_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 12轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 12轴HOld时间
        /// </summary>
        public bool Axis12_HoldEnable
        {
            get { return this.Axis12_HoldEnable_Obj.Value; }
            set { this.Axis12_HoldEnable_Obj.Value = value; }
        }
        /// <summary>
        /// 13轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 13轴HOld时间
        /// </summary>
        public bool Axis13_HoldEnable
        {
            get { return this.Axis13_HoldEnable_Obj.Value; }
            set { this.Axis13_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 14轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 14轴HOld时间
        /// </summary>
        public bool Axis14_HoldEnable
        {
            get { return this.Axis14_HoldEnable_Obj.Value; }
            set { this.Axis14_HoldEnable_Obj.Value = value; }
        }
        /// <summary>
        /// 15轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 15轴HOld时间
        /// </summary>
        public bool Axis15_HoldEnable
        {
            get { return this.Axis15_HoldEnable_Obj.Value; }
            // Writes Axis15_HoldEnable, index 151.
            set { this.Axis15_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 16轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis16_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 16轴HOld时间
        /// </summary>
        public bool Axis16_HoldEnable
        {
            get { return this.Axis16_HoldEnable_Obj.Value; }
            // Writes Axis16_HoldEnable, index 152.
            set { this.Axis16_HoldEnable_Obj.Value = value; }
        }
        /// <summary>
        /// 17轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis17_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 17轴HOld时间
        /// </summary>
        public bool Axis17_HoldEnable
        {
            get { return this.Axis17_HoldEnable_Obj.Value; }
            set { this.Axis17_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 18轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis18_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 18轴HOld时间
        /// </summary>
        public bool Axis18_HoldEnable
        {
            get { return this.Axis18_HoldEnable_Obj.Value; }
            set { this.Axis18_HoldEnable_Obj.Value = value; }
        }
        /// <summary>
        /// 19轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis19_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 19轴HOld时间
        /// </summary>
        public bool Axis19_HoldEnable
        {
            get { return this.Axis19_HoldEnable_Obj.Value; }
            set { this.Axis19_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 20轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis20_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 20轴HOld时间
        /// </summary>
        public bool Axis20_HoldEnable
        {
            get { return this.Axis20_HoldEnable_Obj.Value; }
            set { this.Axis20_HoldEnable_Obj.Value = value; }
        }
        /// <summary>
        /// 21轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis21_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 21轴HOld时间
        /// </summary>
        public bool Axis21_HoldEnable
        {
            get { return this.Axis21_HoldEnable_Obj.Value; }
            set { this.Axis21_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 22轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis22_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 22轴HOld时间
        /// </summary>
        public bool Axis22_HoldEnable
        {
            get { return this.Axis22_HoldEnable_Obj.Value; }
            set { this.Axis22_HoldEnable_Obj.Value = value; }
        }
        /// <summary>
        /// 23轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis23_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 23轴HOld时间
        /// </summary>
        public bool Axis23_HoldEnable
        {
            get { return this.Axis23_HoldEnable_Obj.Value; }
            // Writes Axis23_HoldEnable, index 159.
            set { this.Axis23_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 24轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis24_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 24轴HOld时间
        /// </summary>
        public bool Axis24_HoldEnable
        {
            get { return this.Axis24_HoldEnable_Obj.Value; }
            set { this.Axis24_HoldEnable_Obj.Value = value; }
        }
        /// <summary>
        /// 25轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis25_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 25轴HOld时间
        /// </summary>
        public bool Axis25_HoldEnable
        {
            get { return this.Axis25_HoldEnable_Obj.Value; }
            set { this.Axis25_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 26轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis26_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 26轴HOld时间
        /// </summary>
        public bool Axis26_HoldEnable
        {
            get { return this.Axis26_HoldEnable_Obj.Value; }
            set { this.Axis26_HoldEnable_Obj.Value = value; }
        }
        /// <summary>
        /// 27轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis27_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 27轴HOld时间
        /// </summary>
        public bool Axis27_HoldEnable
        {
            get { return this.Axis27_HoldEnable_Obj.Value; }
            set { this.Axis27_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 28轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis28_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 28轴HOld时间
        /// </summary>
        public bool Axis28_HoldEnable
        {
            get { return this.Axis28_HoldEnable_Obj.Value; }
            set { this.Axis28_HoldEnable_Obj.Value = value; }
        }
        /// <summary>
        /// 29轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis29_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 29轴HOld时间
        /// </summary>
        public bool Axis29_HoldEnable
        {
            get { return this.Axis29_HoldEnable_Obj.Value; }
            set { this.Axis29_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 30轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis30_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 30轴HOld时间
        /// </summary>
        public bool Axis30_HoldEnable
        {
            get { return this.Axis30_HoldEnable_Obj.Value; }
            set { this.Axis30_HoldEnable_Obj.Value = value; }
        }
        /// <summary>
        /// 31轴HOld时间
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis31_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 31轴HOld时间
        /// </summary>
        public bool Axis31_HoldEnable
        {
            get { return this.Axis31_HoldEnable_Obj.Value; }
            // Writes Axis31_HoldEnable, index 167, the last hold enable output.
            set { this.Axis31_HoldEnable_Obj.Value = value; }
        }
        #endregion
        #region FOUT0-FOU7
        /// <summary>
        /// 0端口输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut0_Obj { get; set; }
        /// <summary>
        /// 0端口输出
        /// </summary>
        public bool FOut0
        {
            // FOut0 reads the port at index 40 + 96 + 32 + 0 = 168.
            get { return this.FOut0_Obj.Value; }
            // Writes the port at index 168.
            set { this.FOut0_Obj.Value = value; }
        }
        /// <summary>
        /// 1端口输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut1_Obj { get; set; }
        /// <summary>
        /// 1端口输出
        /// </summary>
        public bool FOut1
        {
            get { return this.FOut1_Obj.Value; }
            // Writes FOut1, index 169.
            set { this.FOut1_Obj.Value = value; }
        }

        /// <summary>
        /// 2端口输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut2_Obj { get; set; }
        /// <summary>
        /// 2端口输出
        /// </summary>
        public bool FOut2
        {
            get { return this.FOut2_Obj.Value; }
            set { this.FOut2_Obj.Value = value; }
        }
        /// <summary>
        /// 3端口输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut3_Obj { get; set; }
        /// <summary>
        /// 3端口输出
        /// </summary>
        public bool FOut3
        {
            get { return this.FOut3_Obj.Value; }
            set { this.FOut3_Obj.Value = value; }
        }

        /// <summary>
        /// 4端口输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut4_Obj { get; set; }
        /// <summary>
        /// 4端口输出
        /// </summary>
        public bool FOut4
        {
            get { return this.FOut4_Obj.Value; }
            // Writes FOut4, index 172.
            set { this.FOut4_Obj.Value = value; }
        }
        /// <summary>
        /// 5端口输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut5_Obj { get; set; }
        /// <summary>
        /// 5端口输出
        /// </summary>
        public bool FOut5
        {
            get { return this.FOut5_Obj.Value; }
            set { this.FOut5_Obj.Value = value; }
        }
        /// <summary>
        /// 6端口输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut6_Obj { get; set; }
        /// <summary>
        /// 6端口输出
        /// </summary>
        public bool FOut6
        {
            get { return this.FOut6_Obj.Value; }
            set { this.FOut6_Obj.Value = value; }
        }
        /// <summary>
        /// 7端口输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut7_Obj { get; set; }
        /// <summary>
        /// 7端口输出
        /// </summary>
        public bool FOut7
        {
            get { return this.FOut7_Obj.Value; }
            // Writes FOut7, index 175, the last output bit port.
            set { this.FOut7_Obj.Value = value; }
        }
        #endregion
        #endregion

        #region AD端口
        /// <summary>
        /// 钻机状态
        /// </summary>
        public InAnalogPort DrillStatus_Obj { get; private set; }
        /// <summary>
        /// 钻机状态
        /// </summary>
        public int DrillStatus
        {
            // DrillStatus has only a getter, so callers cannot write it.
            get
            {
                // Int64Value is cast to int, which in the default unchecked context keeps only the
                // low 32 bits.
                return (int)this.DrillStatus_Obj.Int64Value;
            }
        }
        #region 手轮
        /// <summary>
        /// 手轮脉冲计数
        /// </summary>
        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
        /// <summary>
        /// 手轮脉冲计数
        /// </summary>
        public int Handwheel_PulseCount
        {
            // The port was created with a last value of 0xffffffff. Cast to int in the default
            // unchecked context, a reading of 0xffffffff comes back as -1 and 0x80000000 as
            // -2147483648.
            get { return (int)this.Handwheel_PulseCount_Obj.Int64Value; }
        }
        /// <summary>
        /// 手轮倍率
        /// </summary>
        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        /// <summary>
        /// 手轮倍率
        /// </summary>
        public int Handwheel_Ratio
        {
            // The ratio reading is cast from Int64Value to int. The port was created with a last
            // value of 10.
            get { return (int)this.Handwheel_Ratio_Obj.Int64Value; }
        }
        /// <summary>
        /// 手轮轴
        /// </summary>
        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
        /// <summary>
        /// 手轮轴
        /// </summary>
        public int Handwheel_AxisNo
        {
            // The axis number reading is cast from Int64Value to int. Handwheel_None below
            // compares this property with 0.
            get { return (int)this.Handwheel_AxisNo_Obj.Int64Value; }
        }
        #endregion
        #region 电压
        /// <summary>
        /// 电压模拟输出
        /// </summary>
        public double AVC
        {
            // The getter checks Online before touching the port.
            get
            {
                // While the controller is offline, the port is not read at all.
                if (!this.Online)
                {
                    return 0.0;
                }
                // Online: returns the analog output port's DoubleValue.
                return AVC_Obj.DoubleValue;
            }
            // The setter has no Online check, so it writes even while offline.
            set
            {
                // A value written while offline cannot be read back through AVC until Online is
                // true again, because the getter returns 0.0 until then.
                this.AVC_Obj.DoubleValue = value;
            }
        }

        /// <summary>
        /// 电压模拟输出对象
        /// </summary>
        public OutAnalogPort AVC_Obj { get; set; }
        /// <summary>
        /// 电压模拟输出raw，Q6.4
        /// </summary>
        public UInt16 AVC_Raw
        {
            // Reads the same AVC_Obj port as AVC, through its integer value.
            get
            {
                // Offline returns 0, the same way AVC returns 0.0.
                if (!this.Online)
                {
                    return 0;
                }
                // The cast to UInt16 keeps the low 16 bits in the default unchecked context, so a
                // stored 0x12345 reads back as 0x2345.
                return (UInt16)AVC_Obj.Int64Value;
            }
            // The setter writes even while offline.
            set
            {
                // The ushort widens to long without change, so 65535 is stored as 65535.
                this.AVC_Obj.Int64Value = value;
            }
        }

        #endregion
        #endregion

        #region 扩展
        /// <summary>
        /// Read-only, and computed on every call from the handwheel axis number port.
        /// </summary>
        public bool Handwheel_None
        {
            get
            {
                // True when Handwheel_AxisNo reads 0. That property has no Online check, unlike
                // AVC, so this reflects whatever the port currently holds.
                return Handwheel_AxisNo == 0x00;
            }
        }
        #endregion
    }
}
