/*
 * Builds, in its constructor, every digital input and output bit port, four analog inputs, one
 * analog output and five add-on modules for one controller model. Each port is exposed twice: an
 * *_Obj property holds the port object, and a bool, int or double property reads or writes that
 * object's value. Input bit ports are tied to slots of the inherited m_pInPortAttributes buffer,
 * while output ports are not. Every wrapper property dereferences its *_Obj property, so none can
 * be used before the constructor has run. GetPortOffset, SetPortEmulate and GetBitPort find ports
 * by reflecting on these property names, so the names themselves act as the string interface.
 */
#undef DebugMode

using System;
using System.Collections.Generic;

using Device;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// The third string repeats this class's namespace-qualified name. If the class or namespace is
    /// renamed without editing this string, the attribute names a type that no longer exists under
    /// that name.
    /// </summary>
    [ControllerSubClass("LD21A", "Lambda.dll", "Bravevia.MotionControl.LD21A", ControllerType.Controller, "朗达控制器", "Lambda  Controller", true)]
    public class LD21A : Controller
    {
        /// <summary>
        /// Backing store for PortPrefixBases. It stays null until that property is first read, and
        /// because it is static every controller instance shares the one dictionary.
        /// </summary>
        private static Dictionary<string, int> portPrefixBases;

        private const string INMAP_CIPHER = "..2#114###..........";
        private const string OUTMAP_CIPHER = "..2#112#......";
        private const string SYNOUTMAP_CIPHER = "2#.";
        /// <summary>
        /// Five matches axes 0 to 4. Those are the only axes whose alarm and zero inputs get a
        /// non-negative second constructor argument below, and the only axes that get hold-state
        /// and hold-enable ports; axes 5 to 7 pass -1 instead.
        /// </summary>
        private const int NUMOF_AXIS = 5;

        /// <summary>
        /// The five module fields are assigned at the end of the constructor, and each object is
        /// also handed to base.Add. So the same module is reachable both through these public
        /// fields and through the base class's registration.
        /// </summary>
        public DrillTap DrillTap;
        public HoldTime HoldTime;
        public Latch Latch;
        public PortConfig PortConfig;
        public SendTotalPulse SendTotalPulse;

        /// <summary>
        /// The constructor is unsafe because each input bit port receives m_pInPortAttributes plus
        /// an index, which is pointer arithmetic on the inherited buffer. The base constructor runs
        /// first, so any base code that executes during construction finds every port property
        /// still null.
        /// </summary>
        public unsafe LD21A(PhoenixBus bus, string name, int CtrlNum)
            :
            base(bus, name, CtrlNum, false)
        {
            #region 顺序不能随便改动！

            #region 创建手轮接口输入端口和输出端口

            // For every input bit port in this constructor, the last argument is
            // m_pInPortAttributes offset by exactly the fifth argument, e.g. SX05 passes 5 and
            // m_pInPortAttributes + 5. When a port is added or moved, both numbers must change
            // together or they point at different slots. SX ports pass -1 as the second argument
            // and 17 to 32 as the third.
            SX00_Obj = new InBitPort(this, "SX00_Obj", -1, 17, 0, m_pInPortAttributes);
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

            // Only ratio ports 0 to 2 get a non-negative second argument (0, 1, 2). Ports 3 to 7
            // pass -1 in both numeric positions ahead of the index. The index continues at 16,
            // right after SX15's 15.
            Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 0, -1, 16, m_pInPortAttributes + 16);
            Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 1, -1, 17, m_pInPortAttributes + 17);
            Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 2, -1, 18, m_pInPortAttributes + 18);
            Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", -1, -1, 19, m_pInPortAttributes + 19);
            Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", -1, -1, 20, m_pInPortAttributes + 20);
            Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", -1, -1, 21, m_pInPortAttributes + 21);
            Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", -1, -1, 22, m_pInPortAttributes + 22);
            Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", -1, -1, 23, m_pInPortAttributes + 23);

            // Handwheel axis ports 0 to 5 take second-argument values 8 to 13, one per port in
            // order. Axis ports 6 and 7 pass -1, like the upper ratio ports.
            Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 8, -1, 24, m_pInPortAttributes + 24);
            Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 9, -1, 25, m_pInPortAttributes + 25);
            Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 10, -1, 26, m_pInPortAttributes + 26);
            Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 11, -1, 27, m_pInPortAttributes + 27);
            Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 12, -1, 28, m_pInPortAttributes + 28);
            Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 13, -1, 29, m_pInPortAttributes + 29);
            Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", -1, -1, 30, m_pInPortAttributes + 30);
            Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", -1, -1, 31, m_pInPortAttributes + 31);

            #endregion

            #region 创建轴接口

            // Alarm inputs for axes 0 to 4 take second arguments 16 to 20, and axes 5 to 7 pass
            // -1. The index keeps counting from 32, after the handwheel axis ports end at 31.
            Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 16, -1, 32, m_pInPortAttributes + 32);
            Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 17, -1, 33, m_pInPortAttributes + 33);
            Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 18, -1, 34, m_pInPortAttributes + 34);
            Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 19, -1, 35, m_pInPortAttributes + 35);
            Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 20, -1, 36, m_pInPortAttributes + 36);
            Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", -1, -1, 37, m_pInPortAttributes + 37);
            Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", -1, -1, 38, m_pInPortAttributes + 38);
            Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", -1, -1, 39, m_pInPortAttributes + 39);

            // Zero inputs follow the same split, with 24 to 28 for axes 0 to 4. This leaves 29 to
            // 31 unused in that run until the X ports below take them.
            Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 24, -1, 40, m_pInPortAttributes + 40);
            Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 25, -1, 41, m_pInPortAttributes + 41);
            Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 26, -1, 42, m_pInPortAttributes + 42);
            Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 27, -1, 43, m_pInPortAttributes + 43);
            Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 28, -1, 44, m_pInPortAttributes + 44);
            Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", -1, -1, 45, m_pInPortAttributes + 45);
            Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", -1, -1, 46, m_pInPortAttributes + 46);
            Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", -1, -1, 47, m_pInPortAttributes + 47);

            #endregion

            #region 创建输入/输出

            // For X00 to X31 the three numbers advance in lockstep: second argument 32 to 63,
            // third 52 to 83, index 48 to 79. So for these ports third = second + 20 and index =
            // second + 16; X00 gives 32, 52, 48. The index 48 of X00 is also the value registered
            // for prefix "X" in PortPrefixBases.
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
            X31_Obj = new InBitPort(this, "X31_Obj", 63, 83, 79, m_pInPortAttributes + 79);
            // From X32 the second argument leaves the 32-based run. X32 to X34 take 29 to 31,
            // filling the values left after the zero inputs (24 to 28), while the third argument
            // and the index keep counting (84 and 80 for X32).
            X32_Obj = new InBitPort(this, "X32_Obj", 29, 84, 80, m_pInPortAttributes + 80);
            X33_Obj = new InBitPort(this, "X33_Obj", 30, 85, 81, m_pInPortAttributes + 81);
            X34_Obj = new InBitPort(this, "X34_Obj", 31, 86, 82, m_pInPortAttributes + 82);
            // X35 to X37 take 21 to 23, the values left after the alarm inputs (16 to 20). With
            // these, every value from 16 to 63 appears exactly once as a second argument among the
            // input bit ports, so reusing any of them would duplicate an existing port's value.
            X35_Obj = new InBitPort(this, "X35_Obj", 21, 87, 83, m_pInPortAttributes + 83);
            X36_Obj = new InBitPort(this, "X36_Obj", 22, 88, 84, m_pInPortAttributes + 84);
            X37_Obj = new InBitPort(this, "X37_Obj", 23, 89, 85, m_pInPortAttributes + 85);

            // Hold-state indices start at 88, skipping 86 and 87 after X37's 85, so the input
            // index column is not contiguous. Only axes 0 to 4 get a hold-state port.
            Axis0_HoldState_Obj = new InBitPort(this, "Axis0_HoldState_Obj", -1, -1, 88, m_pInPortAttributes + 88);
            Axis1_HoldState_Obj = new InBitPort(this, "Axis1_HoldState_Obj", -1, -1, 89, m_pInPortAttributes + 89);
            Axis2_HoldState_Obj = new InBitPort(this, "Axis2_HoldState_Obj", -1, -1, 90, m_pInPortAttributes + 90);
            Axis3_HoldState_Obj = new InBitPort(this, "Axis3_HoldState_Obj", -1, -1, 91, m_pInPortAttributes + 91);
            Axis4_HoldState_Obj = new InBitPort(this, "Axis4_HoldState_Obj", -1, -1, 92, m_pInPortAttributes + 92);

            #endregion

            #region 创建输出端口

            // Output bit ports pass null where inputs pass an attribute-buffer pointer. SY00 to
            // SY15 take second argument 64 to 79, third 16 to 31 and index 0 to 15, so second =
            // index + 64 and third = index + 16; SY00 gives 64, 16, 0.
            SY00_Obj = new OutBitPort(this, "SY00_Obj", 64, 16, 0, null);
            SY01_Obj = new OutBitPort(this, "SY01_Obj", 65, 17, 1, null);
            SY02_Obj = new OutBitPort(this, "SY02_Obj", 66, 18, 2, null);
            SY03_Obj = new OutBitPort(this, "SY03_Obj", 67, 19, 3, null);
            SY04_Obj = new OutBitPort(this, "SY04_Obj", 68, 20, 4, null);
            SY05_Obj = new OutBitPort(this, "SY05_Obj", 69, 21, 5, null);
            SY06_Obj = new OutBitPort(this, "SY06_Obj", 70, 22, 6, null);
            SY07_Obj = new OutBitPort(this, "SY07_Obj", 71, 23, 7, null);
            SY08_Obj = new OutBitPort(this, "SY08_Obj", 72, 24, 8, null);
            SY09_Obj = new OutBitPort(this, "SY09_Obj", 73, 25, 9, null);
            SY10_Obj = new OutBitPort(this, "SY10_Obj", 74, 26, 10, null);
            SY11_Obj = new OutBitPort(this, "SY11_Obj", 75, 27, 11, null);
            SY12_Obj = new OutBitPort(this, "SY12_Obj", 76, 28, 12, null);
            SY13_Obj = new OutBitPort(this, "SY13_Obj", 77, 29, 13, null);
            SY14_Obj = new OutBitPort(this, "SY14_Obj", 78, 30, 14, null);
            SY15_Obj = new OutBitPort(this, "SY15_Obj", 79, 31, 15, null);

            // Enable, on and alarm-reset outputs are created for all eight axes, even though
            // NUMOF_AXIS is 5. Each passes -1 in both numeric positions and differs only in its
            // index, which runs 16 to 39 in order across the three groups.
            Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, -1, 16, null);
            Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, -1, 17, null);
            Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, -1, 18, null);
            Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, -1, 19, null);
            Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, -1, 20, null);
            Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, -1, 21, null);
            Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, -1, 22, null);
            Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, -1, 23, null);

            Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, -1, 24, null);
            Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, -1, 25, null);
            Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, -1, 26, null);
            Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, -1, 27, null);
            Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, -1, 28, null);
            Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, -1, 29, null);
            Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, -1, 30, null);
            Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, -1, 31, null);

            Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, -1, 32, null);
            Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, -1, 33, null);
            Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, -1, 34, null);
            Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, -1, 35, null);
            Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, -1, 36, null);
            Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, -1, 37, null);
            Axis6_AlarmReset_Obj = new OutBitPort(this, "Axis6_AlarmReset_Obj", -1, -1, 38, null);
            Axis7_AlarmReset_Obj = new OutBitPort(this, "Axis7_AlarmReset_Obj", -1, -1, 39, null);

            // Y00 to Y17 are eighteen ports with second argument 80 to 97, third 44 to 61 and
            // index 40 to 57. So second = index + 40 and third = index + 4; Y17 gives 97, 61, 57.
            // The starting index 40 matches the value registered for prefix "Y" in
            // PortPrefixBases.
            Y00_Obj = new OutBitPort(this, "Y00_Obj", 80, 44, 40, null);
            Y01_Obj = new OutBitPort(this, "Y01_Obj", 81, 45, 41, null);
            Y02_Obj = new OutBitPort(this, "Y02_Obj", 82, 46, 42, null);
            Y03_Obj = new OutBitPort(this, "Y03_Obj", 83, 47, 43, null);
            Y04_Obj = new OutBitPort(this, "Y04_Obj", 84, 48, 44, null);
            Y05_Obj = new OutBitPort(this, "Y05_Obj", 85, 49, 45, null);
            Y06_Obj = new OutBitPort(this, "Y06_Obj", 86, 50, 46, null);
            Y07_Obj = new OutBitPort(this, "Y07_Obj", 87, 51, 47, null);
            Y08_Obj = new OutBitPort(this, "Y08_Obj", 88, 52, 48, null);
            Y09_Obj = new OutBitPort(this, "Y09_Obj", 89, 53, 49, null);
            Y10_Obj = new OutBitPort(this, "Y10_Obj", 90, 54, 50, null);
            Y11_Obj = new OutBitPort(this, "Y11_Obj", 91, 55, 51, null);
            Y12_Obj = new OutBitPort(this, "Y12_Obj", 92, 56, 52, null);
            Y13_Obj = new OutBitPort(this, "Y13_Obj", 93, 57, 53, null);
            Y14_Obj = new OutBitPort(this, "Y14_Obj", 94, 58, 54, null);
            Y15_Obj = new OutBitPort(this, "Y15_Obj", 95, 59, 55, null);
            Y16_Obj = new OutBitPort(this, "Y16_Obj", 96, 60, 56, null);
            Y17_Obj = new OutBitPort(this, "Y17_Obj", 97, 61, 57, null);

            // Hold-enable outputs start at index 64, so indices 58 to 63 are left unused after
            // Y17. They exist only for axes 0 to 4, the same axes that have hold-state inputs.
            Axis0_HoldEnable_Obj = new OutBitPort(this, "Axis0_HoldEnable_Obj", -1, -1, 64, null);
            Axis1_HoldEnable_Obj = new OutBitPort(this, "Axis1_HoldEnable_Obj", -1, -1, 65, null);
            Axis2_HoldEnable_Obj = new OutBitPort(this, "Axis2_HoldEnable_Obj", -1, -1, 66, null);
            Axis3_HoldEnable_Obj = new OutBitPort(this, "Axis3_HoldEnable_Obj", -1, -1, 67, null);
            Axis4_HoldEnable_Obj = new OutBitPort(this, "Axis4_HoldEnable_Obj", -1, -1, 68, null);

            #endregion

            #region 输入模拟量

            // For the four analog inputs, the two numbers after the index tile one run with no
            // gaps or overlaps: 5+1=6 for DrillStatus, 6+4=10 for the pulse count, 10+1=11 for the
            // ratio, and the axis number ends at 12. Widening one port means shifting every later
            // start value by the same amount.
            DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", 0, 5, 1, false, 0L, 0L, 0.0, 255.0);
            // Its upper bound 4294967295.0 is the largest unsigned 32-bit value. It is paired with
            // the only size of 4 in this group; the one-sized ports use 255 or 10.
            Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 1, 6, 4, false, 0L, 0L, 0.0, 4294967295.0);
            Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 2, 10, 1, false, 0L, 0L, 0.0, 10.0);
            Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 3, 11, 1, false, 0L, 0L, 0.0, 10.0);

            #endregion

            #region 输出模拟量

            // The single analog output takes index 0, the numbers 6 and 2, and the pair 0.0 to
            // 10.0. AVC and AVC_Raw below both read and write through this one object.
            AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0, 6, 2, false, 0.0, 10.0);

            #endregion

            #region 高级应用

            #region 钻攻
            // Each add-on module is constructed with this controller and then registered with
            // base.Add, in a fixed sequence: DrillTap, HoldTime, Latch, PortConfig,
            // SendTotalPulse. They are created after all ports, so any module that reads a port
            // property in its own constructor finds it already assigned.
            this.DrillTap = new DrillTap(this);
            base.Add(DrillTap);
            #endregion

            #region 低速保持时间
            this.HoldTime = new HoldTime(this);
            base.Add(HoldTime);
            #endregion

            #region 锁存
            this.Latch = new Latch(this);
            base.Add(Latch);
            #endregion

            #region 端口配置
            // PortConfig is the only module that receives an extra number, 220, at construction.
            this.PortConfig = new PortConfig(this, 220);
            base.Add(PortConfig);
            #endregion

            #region 发送总脉冲
            this.SendTotalPulse = new SendTotalPulse(this);
            base.Add(SendTotalPulse);
            #endregion

            #endregion

            #endregion
        }

        #region 创建手轮接口输入端口和输出端口

        #region SX: 17~32, SX00 ~ SX15

        /// <summary>
        /// SX ports are marked IsVisibility = false, while the X ports, which share the same three
        /// positional flags, are visible. The *_Obj setter is private, so only this class can
        /// replace the port object.
        /// </summary>
        [BitPortAttrAttribute(true, true, false, IsVisibility = false)]
        public InBitPort SX00_Obj { get; private set; }

        /// <summary>
        /// The getter reads the port object's Value on every access. The empty private setter
        /// discards anything assigned, so the bool always reflects the port object; every input
        /// bool below follows this pattern.
        /// </summary>
        public bool SX00 { get { return SX00_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = false)]
        public InBitPort SX01_Obj { get; private set; }

        public bool SX01 { get { return SX01_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = false)]
        public InBitPort SX02_Obj { get; private set; }

        public bool SX02 { get { return SX02_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = false)]
        public InBitPort SX03_Obj { get; private set; }

        public bool SX03 { get { return SX03_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = false)]
        public InBitPort SX04_Obj { get; private set; }

        public bool SX04 { get { return SX04_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = false)]
        public InBitPort SX05_Obj { get; private set; }

        public bool SX05 { get { return SX05_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = false)]
        public InBitPort SX06_Obj { get; private set; }

        public bool SX06 { get { return SX06_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = false)]
        public InBitPort SX07_Obj { get; private set; }

        public bool SX07 { get { return SX07_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = false)]
        public InBitPort SX08_Obj { get; private set; }

        public bool SX08 { get { return SX08_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = false)]
        public InBitPort SX09_Obj { get; private set; }

        public bool SX09 { get { return SX09_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = false)]
        public InBitPort SX10_Obj { get; private set; }

        public bool SX10 { get { return SX10_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = false)]
        public InBitPort SX11_Obj { get; private set; }

        public bool SX11 { get { return SX11_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = false)]
        public InBitPort SX12_Obj { get; private set; }

        public bool SX12 { get { return SX12_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = false)]
        public InBitPort SX13_Obj { get; private set; }

        public bool SX13 { get { return SX13_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = false)]
        public InBitPort SX14_Obj { get; private set; }

        public bool SX14 { get { return SX14_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = false)]
        public InBitPort SX15_Obj { get; private set; }

        public bool SX15 { get { return SX15_Obj.Value; } private set { } }

        #endregion

        #region Handwheel_Ratio: Handwheel_Ratio0~Handwheel_Ratio7

        /// <summary>
        /// Handwheel ratio and axis bit ports use flags (false, true, false) and are visible. They
        /// differ from the SX and X ports only in the first flag.
        /// </summary>
        [BitPortAttrAttribute(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }

        public bool Handwheel_Ratio0 { get { return Handwheel_Ratio0_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio1_Obj { get; private set; }

        public bool Handwheel_Ratio1 { get { return Handwheel_Ratio1_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio2_Obj { get; private set; }

        public bool Handwheel_Ratio2 { get { return Handwheel_Ratio2_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio3_Obj { get; private set; }
        public bool Handwheel_Ratio3 { get { return Handwheel_Ratio3_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio4_Obj { get; private set; }
        public bool Handwheel_Ratio4 { get { return Handwheel_Ratio4_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio5_Obj { get; private set; }
        public bool Handwheel_Ratio5 { get { return Handwheel_Ratio5_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio6_Obj { get; private set; }

        public bool Handwheel_Ratio6 { get { return Handwheel_Ratio6_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio7_Obj { get; private set; }

        public bool Handwheel_Ratio7 { get { return Handwheel_Ratio7_Obj.Value; } private set { } }

        #endregion

        #region Handwheel_Axis: Handwheel_Axis0~Handwheel_Axis7

        [BitPortAttrAttribute(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }

        public bool Handwheel_Axis0 { get { return Handwheel_Axis0_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis1_Obj { get; private set; }

        public bool Handwheel_Axis1 { get { return Handwheel_Axis1_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis2_Obj { get; private set; }

        public bool Handwheel_Axis2 { get { return Handwheel_Axis2_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis3_Obj { get; private set; }
        public bool Handwheel_Axis3 { get { return Handwheel_Axis3_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis4_Obj { get; private set; }
        public bool Handwheel_Axis4 { get { return Handwheel_Axis4_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis5_Obj { get; private set; }
        public bool Handwheel_Axis5 { get { return Handwheel_Axis5_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis6_Obj { get; private set; }

        public bool Handwheel_Axis6 { get { return Handwheel_Axis6_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis7_Obj { get; private set; }

        public bool Handwheel_Axis7 { get { return Handwheel_Axis7_Obj.Value; } private set { } }

        #endregion

        #endregion

        #region 创建轴接口

        #region Axis_Alarm

        /// <summary>
        /// Alarm inputs are the only ports in this class whose third flag is true. The neighbouring
        /// zero inputs use all three flags false.
        /// </summary>
        [BitPortAttrAttribute(false, false, true, IsVisibility = true)]
        public InBitPort Axis0_Alarm_Obj { get; private set; }

        public bool Axis0_Alarm { get { return Axis0_Alarm_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, false, true, IsVisibility = true)]
        public InBitPort Axis1_Alarm_Obj { get; private set; }

        public bool Axis1_Alarm { get { return Axis1_Alarm_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, false, true, IsVisibility = true)]
        public InBitPort Axis2_Alarm_Obj { get; private set; }

        public bool Axis2_Alarm { get { return Axis2_Alarm_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, false, true, IsVisibility = true)]
        public InBitPort Axis3_Alarm_Obj { get; private set; }

        public bool Axis3_Alarm { get { return Axis3_Alarm_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, false, true, IsVisibility = true)]
        public InBitPort Axis4_Alarm_Obj { get; private set; }

        public bool Axis4_Alarm { get { return Axis4_Alarm_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, false, true, IsVisibility = true)]
        public InBitPort Axis5_Alarm_Obj { get; private set; }

        public bool Axis5_Alarm { get { return Axis5_Alarm_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, false, true, IsVisibility = true)]
        public InBitPort Axis6_Alarm_Obj { get; private set; }

        public bool Axis6_Alarm { get { return Axis6_Alarm_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, false, true, IsVisibility = true)]
        public InBitPort Axis7_Alarm_Obj { get; private set; }

        public bool Axis7_Alarm { get { return Axis7_Alarm_Obj.Value; } private set { } }

        #endregion

        #region Axis_Zero

        /// <summary>
        /// Zero inputs exist for eight axes. Axes 5 to 7 were constructed with -1 in both numeric
        /// positions, so only the index tells them apart.
        /// </summary>
        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Zero_Obj { get; private set; }

        public bool Axis0_Zero { get { return Axis0_Zero_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Zero_Obj { get; private set; }

        public bool Axis1_Zero { get { return Axis1_Zero_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Zero_Obj { get; private set; }

        public bool Axis2_Zero { get { return Axis2_Zero_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Zero_Obj { get; private set; }

        public bool Axis3_Zero { get { return Axis3_Zero_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Zero_Obj { get; private set; }

        public bool Axis4_Zero { get { return Axis4_Zero_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Zero_Obj { get; private set; }

        public bool Axis5_Zero { get { return Axis5_Zero_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Zero_Obj { get; private set; }

        public bool Axis6_Zero { get { return Axis6_Zero_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Zero_Obj { get; private set; }

        public bool Axis7_Zero { get { return Axis7_Zero_Obj.Value; } private set { } }

        #endregion

        #endregion

        #region 创建输入/输出

        #region X: X00 ~ X37

        /// <summary>
        /// X inputs can be looked up by name. GetPortOffset expects the bool property name such as
        /// "X05", and GetBitPort also takes "X05" and appends _Obj itself.
        /// </summary>
        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X00_Obj { get; private set; }

        public bool X00 { get { return X00_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X01_Obj { get; private set; }

        public bool X01 { get { return X01_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X02_Obj { get; private set; }

        public bool X02 { get { return X02_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X03_Obj { get; private set; }

        public bool X03 { get { return X03_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X04_Obj { get; private set; }

        public bool X04 { get { return X04_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X05_Obj { get; private set; }

        public bool X05 { get { return X05_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X06_Obj { get; private set; }

        public bool X06 { get { return X06_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X07_Obj { get; private set; }

        public bool X07 { get { return X07_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X08_Obj { get; private set; }

        public bool X08 { get { return X08_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X09_Obj { get; private set; }

        public bool X09 { get { return X09_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X10_Obj { get; private set; }

        public bool X10 { get { return X10_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X11_Obj { get; private set; }

        public bool X11 { get { return X11_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X12_Obj { get; private set; }

        public bool X12 { get { return X12_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X13_Obj { get; private set; }

        public bool X13 { get { return X13_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X14_Obj { get; private set; }

        public bool X14 { get { return X14_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X15_Obj { get; private set; }

        public bool X15 { get { return X15_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X16_Obj { get; private set; }

        public bool X16 { get { return X16_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X17_Obj { get; private set; }

        public bool X17 { get { return X17_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X18_Obj { get; private set; }

        public bool X18 { get { return X18_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X19_Obj { get; private set; }

        public bool X19 { get { return X19_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X20_Obj { get; private set; }

        public bool X20 { get { return X20_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X21_Obj { get; private set; }

        public bool X21 { get { return X21_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X22_Obj { get; private set; }

        public bool X22 { get { return X22_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X23_Obj { get; private set; }

        public bool X23 { get { return X23_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X24_Obj { get; private set; }

        public bool X24 { get { return X24_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X25_Obj { get; private set; }

        public bool X25 { get { return X25_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X26_Obj { get; private set; }

        public bool X26 { get { return X26_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X27_Obj { get; private set; }

        public bool X27 { get { return X27_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X28_Obj { get; private set; }

        public bool X28 { get { return X28_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X29_Obj { get; private set; }

        public bool X29 { get { return X29_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X30_Obj { get; private set; }

        public bool X30 { get { return X30_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X31_Obj { get; private set; }

        public bool X31 { get { return X31_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X32_Obj { get; private set; }

        public bool X32 { get { return X32_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X33_Obj { get; private set; }

        public bool X33 { get { return X33_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X34_Obj { get; private set; }

        public bool X34 { get { return X34_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X35_Obj { get; private set; }

        public bool X35 { get { return X35_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X36_Obj { get; private set; }

        public bool X36 { get { return X36_Obj.Value; } private set { } }

        [BitPortAttrAttribute(true, true, false, IsVisibility = true)]
        public InBitPort X37_Obj { get; private set; }

        public bool X37 { get { return X37_Obj.Value; } private set { } }

        #endregion

        #region Axis_HoldState

        /// <summary>
        /// Hold-state inputs exist only for axes 0 to 4, matching NUMOF_AXIS, and carry all three
        /// flags false.
        /// </summary>
        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_HoldState_Obj { get; private set; }

        public bool Axis0_HoldState { get { return Axis0_HoldState_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_HoldState_Obj { get; private set; }

        public bool Axis1_HoldState { get { return Axis1_HoldState_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_HoldState_Obj { get; private set; }

        public bool Axis2_HoldState { get { return Axis2_HoldState_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_HoldState_Obj { get; private set; }

        public bool Axis3_HoldState { get { return Axis3_HoldState_Obj.Value; } private set { } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_HoldState_Obj { get; private set; }

        public bool Axis4_HoldState { get { return Axis4_HoldState_Obj.Value; } private set { } }

        #endregion

        #endregion

        #region 创建输出端口
        #region SY: SY00 ~ SY15

        /// <summary>
        /// Unlike the inputs, output *_Obj properties have public setters, so outside code may swap
        /// the port object; the bool wrapper always goes through whichever object is current. All
        /// output groups use flags (false, false, false), and only the SY group is hidden.
        /// </summary>
        [BitPortAttrAttribute(false, false, false, IsVisibility = false)]
        public OutBitPort SY00_Obj { get; set; }

        /// <summary>
        /// The getter returns the value held by the port object and the setter assigns to it.
        /// Whatever happens after the assignment is decided inside OutBitPort, not here; every
        /// output bool below follows this pattern.
        /// </summary>
        public bool SY00 { get { return SY00_Obj.Value; } set { SY00_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = false)]
        public OutBitPort SY01_Obj { get; set; }

        public bool SY01 { get { return SY01_Obj.Value; } set { SY01_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = false)]
        public OutBitPort SY02_Obj { get; set; }

        public bool SY02 { get { return SY02_Obj.Value; } set { SY02_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = false)]
        public OutBitPort SY03_Obj { get; set; }

        public bool SY03 { get { return SY03_Obj.Value; } set { SY03_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = false)]
        public OutBitPort SY04_Obj { get; set; }

        public bool SY04 { get { return SY04_Obj.Value; } set { SY04_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = false)]
        public OutBitPort SY05_Obj { get; set; }

        public bool SY05 { get { return SY05_Obj.Value; } set { SY05_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = false)]
        public OutBitPort SY06_Obj { get; set; }

        public bool SY06 { get { return SY06_Obj.Value; } set { SY06_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = false)]
        public OutBitPort SY07_Obj { get; set; }

        public bool SY07 { get { return SY07_Obj.Value; } set { SY07_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = false)]
        public OutBitPort SY08_Obj { get; set; }

        public bool SY08 { get { return SY08_Obj.Value; } set { SY08_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = false)]
        public OutBitPort SY09_Obj { get; set; }

        public bool SY09 { get { return SY09_Obj.Value; } set { SY09_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = false)]
        public OutBitPort SY10_Obj { get; set; }

        public bool SY10 { get { return SY10_Obj.Value; } set { SY10_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = false)]
        public OutBitPort SY11_Obj { get; set; }

        public bool SY11 { get { return SY11_Obj.Value; } set { SY11_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = false)]
        public OutBitPort SY12_Obj { get; set; }

        public bool SY12 { get { return SY12_Obj.Value; } set { SY12_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = false)]
        public OutBitPort SY13_Obj { get; set; }

        public bool SY13 { get { return SY13_Obj.Value; } set { SY13_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = false)]
        public OutBitPort SY14_Obj { get; set; }

        public bool SY14 { get { return SY14_Obj.Value; } set { SY14_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = false)]
        public OutBitPort SY15_Obj { get; set; }

        public bool SY15 { get { return SY15_Obj.Value; } set { SY15_Obj.Value = value; } }

        #endregion

        #region Axis_Enable

        /// <summary>
        /// Enable outputs are declared for eight axes. Axes 5 to 7 were constructed with -1 in both
        /// numeric positions, like the on and alarm-reset outputs.
        /// </summary>
        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_Enable_Obj { get; set; }

        public bool Axis0_Enable { get { return Axis0_Enable_Obj.Value; } set { Axis0_Enable_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_Enable_Obj { get; set; }

        public bool Axis1_Enable { get { return Axis1_Enable_Obj.Value; } set { Axis1_Enable_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_Enable_Obj { get; set; }

        public bool Axis2_Enable { get { return Axis2_Enable_Obj.Value; } set { Axis2_Enable_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_Enable_Obj { get; set; }

        public bool Axis3_Enable { get { return Axis3_Enable_Obj.Value; } set { Axis3_Enable_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_Enable_Obj { get; set; }

        public bool Axis4_Enable { get { return Axis4_Enable_Obj.Value; } set { Axis4_Enable_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_Enable_Obj { get; set; }

        public bool Axis5_Enable { get { return Axis5_Enable_Obj.Value; } set { Axis5_Enable_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_Enable_Obj { get; set; }

        public bool Axis6_Enable { get { return Axis6_Enable_Obj.Value; } set { Axis6_Enable_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_Enable_Obj { get; set; }

        public bool Axis7_Enable { get { return Axis7_Enable_Obj.Value; } set { Axis7_Enable_Obj.Value = value; } }

        #endregion

        #region Axis_On

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_On_Obj { get; set; }

        public bool Axis0_On { get { return Axis0_On_Obj.Value; } set { Axis0_On_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_On_Obj { get; set; }

        public bool Axis1_On { get { return Axis1_On_Obj.Value; } set { Axis1_On_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_On_Obj { get; set; }

        public bool Axis2_On { get { return Axis2_On_Obj.Value; } set { Axis2_On_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_On_Obj { get; set; }

        public bool Axis3_On { get { return Axis3_On_Obj.Value; } set { Axis3_On_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_On_Obj { get; set; }

        public bool Axis4_On { get { return Axis4_On_Obj.Value; } set { Axis4_On_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_On_Obj { get; set; }

        public bool Axis5_On { get { return Axis5_On_Obj.Value; } set { Axis5_On_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_On_Obj { get; set; }

        public bool Axis6_On { get { return Axis6_On_Obj.Value; } set { Axis6_On_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_On_Obj { get; set; }

        public bool Axis7_On { get { return Axis7_On_Obj.Value; } set { Axis7_On_Obj.Value = value; } }

        #endregion

        #region Axis_AlarmReset

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_AlarmReset_Obj { get; set; }

        public bool Axis0_AlarmReset { get { return Axis0_AlarmReset_Obj.Value; } set { Axis0_AlarmReset_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_AlarmReset_Obj { get; set; }

        public bool Axis1_AlarmReset { get { return Axis1_AlarmReset_Obj.Value; } set { Axis1_AlarmReset_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_AlarmReset_Obj { get; set; }

        public bool Axis2_AlarmReset { get { return Axis2_AlarmReset_Obj.Value; } set { Axis2_AlarmReset_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_AlarmReset_Obj { get; set; }

        public bool Axis3_AlarmReset { get { return Axis3_AlarmReset_Obj.Value; } set { Axis3_AlarmReset_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_AlarmReset_Obj { get; set; }

        public bool Axis4_AlarmReset { get { return Axis4_AlarmReset_Obj.Value; } set { Axis4_AlarmReset_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_AlarmReset_Obj { get; set; }

        public bool Axis5_AlarmReset { get { return Axis5_AlarmReset_Obj.Value; } set { Axis5_AlarmReset_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_AlarmReset_Obj { get; set; }

        public bool Axis6_AlarmReset { get { return Axis6_AlarmReset_Obj.Value; } set { Axis6_AlarmReset_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_AlarmReset_Obj { get; set; }

        public bool Axis7_AlarmReset { get { return Axis7_AlarmReset_Obj.Value; } set { Axis7_AlarmReset_Obj.Value = value; } }

        #endregion

        #region Y: Y00 ~ Y17

        /// <summary>
        /// Y outputs can be reached by name through GetBitPort("Y05"). GetPortOffset("Y05") also
        /// works, because the bool property Y05 exists and its name begins with Y.
        /// </summary>
        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Y00_Obj { get; set; }

        public bool Y00 { get { return Y00_Obj.Value; } set { Y00_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Y01_Obj { get; set; }

        public bool Y01 { get { return Y01_Obj.Value; } set { Y01_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Y02_Obj { get; set; }

        public bool Y02 { get { return Y02_Obj.Value; } set { Y02_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Y03_Obj { get; set; }

        public bool Y03 { get { return Y03_Obj.Value; } set { Y03_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Y04_Obj { get; set; }

        public bool Y04 { get { return Y04_Obj.Value; } set { Y04_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Y05_Obj { get; set; }

        public bool Y05 { get { return Y05_Obj.Value; } set { Y05_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Y06_Obj { get; set; }

        public bool Y06 { get { return Y06_Obj.Value; } set { Y06_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Y07_Obj { get; set; }

        public bool Y07 { get { return Y07_Obj.Value; } set { Y07_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Y08_Obj { get; set; }

        public bool Y08 { get { return Y08_Obj.Value; } set { Y08_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Y09_Obj { get; set; }

        public bool Y09 { get { return Y09_Obj.Value; } set { Y09_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Y10_Obj { get; set; }

        public bool Y10 { get { return Y10_Obj.Value; } set { Y10_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Y11_Obj { get; set; }

        public bool Y11 { get { return Y11_Obj.Value; } set { Y11_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Y12_Obj { get; set; }

        public bool Y12 { get { return Y12_Obj.Value; } set { Y12_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Y13_Obj { get; set; }

        public bool Y13 { get { return Y13_Obj.Value; } set { Y13_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Y14_Obj { get; set; }

        public bool Y14 { get { return Y14_Obj.Value; } set { Y14_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Y15_Obj { get; set; }

        public bool Y15 { get { return Y15_Obj.Value; } set { Y15_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Y16_Obj { get; set; }

        public bool Y16 { get { return Y16_Obj.Value; } set { Y16_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Y17_Obj { get; set; }

        public bool Y17 { get { return Y17_Obj.Value; } set { Y17_Obj.Value = value; } }

        #endregion

        #region Axis_HoldEnable

        /// <summary>
        /// Only five hold-enable outputs exist, one per axis counted by NUMOF_AXIS, with indices 64
        /// to 68.
        /// </summary>
        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_HoldEnable_Obj { get; set; }

        public bool Axis0_HoldEnable { get { return Axis0_HoldEnable_Obj.Value; } set { Axis0_HoldEnable_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_HoldEnable_Obj { get; set; }

        public bool Axis1_HoldEnable { get { return Axis1_HoldEnable_Obj.Value; } set { Axis1_HoldEnable_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_HoldEnable_Obj { get; set; }

        public bool Axis2_HoldEnable { get { return Axis2_HoldEnable_Obj.Value; } set { Axis2_HoldEnable_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_HoldEnable_Obj { get; set; }

        public bool Axis3_HoldEnable { get { return Axis3_HoldEnable_Obj.Value; } set { Axis3_HoldEnable_Obj.Value = value; } }

        [BitPortAttrAttribute(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_HoldEnable_Obj { get; set; }

        public bool Axis4_HoldEnable { get { return Axis4_HoldEnable_Obj.Value; } set { Axis4_HoldEnable_Obj.Value = value; } }

        #endregion

        #endregion

        #region 输入模拟量

        /// <summary>
        /// DrillStatus_Obj has a private setter and is assigned only in the constructor. The
        /// DrillStatus property below exposes only a getter.
        /// </summary>
        public InAnalogPort DrillStatus_Obj { get; private set; }

        public int DrillStatus
        {
            // The port's Int64Value is narrowed from long to int. Any value that fits in int
            // passes unchanged, so a value of 200 reads as 200.
            get { return (int)DrillStatus_Obj.Int64Value; }
        }


        /// <summary>
        /// This is the only analog input constructed with a size of 4 and an upper bound above
        /// int.MaxValue.
        /// </summary>
        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }

        public int Handwheel_PulseCount
        {
            get
            {
                // The port was set up with an upper bound of 4294967295.0, which exceeds
                // int.MaxValue. In an unchecked context a raw 4294967295 narrows to -1, and
                // 2147483648 narrows to -2147483648, so callers must expect negative values past
                // that point.
                return (int)Handwheel_PulseCount_Obj.Int64Value;
            }
        }

        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }

        /// <summary>
        /// This int is read from the analog port and is separate from the eight Handwheel_RatioN
        /// bit ports, which are read through their own properties.
        /// </summary>
        public int Handwheel_Ratio
        {
            get
            {
                // Same long-to-int narrowing as the other analog inputs.
                return (int)Handwheel_Ratio_Obj.Int64Value;
            }
        }

        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }

        public int Handwheel_AxisNo
        {
            // Handwheel_None compares this value with 0, so every read of Handwheel_None re-reads
            // the analog port through this getter.
            get { return (int)Handwheel_AxisNo_Obj.Int64Value; }
        }

        #endregion

        #region 输出模拟量
        /// <summary>
        /// AVC is read through DoubleValue and AVC_Raw through Int64Value, both on the same
        /// AVC_Obj. Both getters report 0 whenever Online is false, whatever was last written.
        /// </summary>
        public double AVC
        {
            get
            {
                return Online ? (double)AVC_Obj.DoubleValue : 0;
            }
            set
            {
                // The setter does not check Online. A value written while offline is still passed
                // to the port object, even though the getter keeps returning 0 until Online is
                // true.
                AVC_Obj.DoubleValue = (double)value;
            }
        }

        /// <summary>
        /// The setter is public; replacing the object redirects both AVC and AVC_Raw at once.
        /// </summary>
        public OutAnalogPort AVC_Obj { get; set; }

        public ushort AVC_Raw
        {
            // The cast to ushort keeps only the low 16 bits in an unchecked context. For example,
            // a stored 70000 reads back as 4464 (70000 − 65536).
            get { return Online ? (ushort)AVC_Obj.Int64Value : (ushort)0; }
            set
            {
                // The ushort widens to long without loss, so raw writes can only supply 0 to
                // 65535.
                AVC_Obj.Int64Value = (long)value;
            }
        }
        #endregion

        /// <summary>
        /// Lazily builds a static map from port-name prefixes to a base index. The first read
        /// creates the dictionary, and later reads return that same instance.
        /// </summary>
        static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                //可以作为输入输出端口的前缀，都可以加到该dictionary变量中
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    // For example, X05's index is 48 + 5 = 53, which matches its constructor
                    // argument. The same sum holds for X00 to X37 (48 + 37 = 85) and, with base
                    // 40, for Y00 to Y17 (40 + 17 = 57).
                    portPrefixBases.Add("X", 48);
                    portPrefixBases.Add("Y", 40);
                }
                return portPrefixBases;
            }
        }

        /// <summary>
        /// Returns an offset only for names that exist as properties and start with X or Y; every
        /// other case returns -1. A null name makes GetProperty throw ArgumentNullException instead
        /// of returning -1.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // GetType() returns the runtime type, and the lookup is case-sensitive. So "x05" fails
            // here, while properties declared in a subclass pass.
            if (GetType().GetProperty(portName) == null)
            {
                return -1;
            }

            // The prefix test is case-sensitive and accepts any name that begins with X or Y.
            // "SX00" exists as a property but begins with S, so it returns -1; "X05" passes.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                // The bare name becomes the *_Obj property name used as the key, so "X05" looks up
                // "X05_Obj". Passing "X05_Obj" itself would look up "X05_Obj_Obj".
                string tmpName = portName + "_Obj";

                // PortOffset is inherited. A name that passes both checks but has no entry under
                // its *_Obj key falls through to -1 below.
                if (PortOffset.ContainsKey(tmpName))
                {
                    return PortOffset[tmpName];
                }
            }
            return -1;
        }

        /// <summary>
        /// Sets a bit port's emulation state from the three-way enum: EMULATE_NULL clears it to
        /// null, EMULATE_ON sets true, and every other value sets false. The port argument is used
        /// as the property name exactly as given, without the _Obj suffix that GetBitPort appends.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                // Because no suffix is added, port must name an *_Obj property such as "X00_Obj".
                // The bool property "X00" yields a boxed bool, and casting that to BitPort throws.
                // An unknown name makes GetProperty return null and GetValue throw
                // NullReferenceException; both cases land in the catch below.
                BitPort tmp = (BitPort)GetType().GetProperty(port).GetValue(this, null);
                // Emulate accepts null here, so it holds three states: null, true and false.
                if (EMULATE_STATE.EMULATE_NULL == emulate)
                {
                    tmp.Emulate = null;
                }
                else
                {
                    tmp.Emulate = emulate == EMULATE_STATE.EMULATE_ON ? true : false;
                }
                return;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception whose message combines the port
                // name with the original message. The original exception is not attached as
                // InnerException, so its type and stack trace are not carried over.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }

        /// <summary>
        /// 获取BIT端口
        /// </summary>
        /// <param name="port">端口名称 如"X00", "Y01"等</param>
        /// <returns></returns>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // Appends _Obj, so "Y01" reads Y01_Obj. An unknown name yields a null
                // PropertyInfo, and the call throws inside the try.
                return (BitPort)GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception ex)
            {
                // Errors are rewrapped the same way as in SetPortEmulate, with the same message
                // wording and no inner exception.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }

        /// <summary>
        /// 手轮是否为空（模块号为 0）
        /// </summary>
        public bool Handwheel_None
        {
            get
            {
                // Each read goes through Handwheel_AxisNo, which reads the analog port again. For
                // example, a port value of 3 gives false and a value of 0 gives true.
                return Handwheel_AxisNo == 0;
            }
        }

    }
}
