/*
 * Builds a controller whose constructor lays out a fixed table of bit ports and analog ports and
 * then creates five helper objects and registers each with itself. Properties expose each port as
 * a plain bool, int or double. Every bit port is held twice: an InBitPort or OutBitPort object in
 * an *_Obj property, and a wrapper of the same name that reads that object's Value (and, for
 * outputs only, writes it). All wrappers therefore depend on the constructor having filled the
 * *_Obj properties first. Input ports receive a pointer into the inherited m_pInPortAttributes
 * block at their own index, while output ports receive null. The port operations at the end find
 * ports by name through reflection: GetPortOffset and GetBitPort append "_Obj" to the name they
 * are given, while SetPortEmulate uses the name exactly as passed.
 */
using System;
using System.Collections.Generic;
using Bravevia.MotionControl;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// LD5M控制器类
    /// </summary>
    [ControllerSubClassAttribute("LD5M", "Lambda.dll", "Bravevia.MotionControl.LD5M",
       ControllerType.Controller, "朗达控制器", "Lambda  Controller", true)]
    public class LD5M : Controller
    {
        /// <summary>
        /// Set once in the constructor to a DrillTap built with this controller, and that same
        /// instance is passed to Add on the next line, so the field and the added object start out
        /// as one object.
        /// </summary>
        public DrillTap DrillTap;
        /// <summary>
        /// Created with this controller and passed to Add in the constructor. The field is public
        /// and writable, so assigning a new object here later does not change the object that was
        /// passed to Add.
        /// </summary>
        public HoldTime HoldTime;
        /// <summary>
        /// Created and added third. The constructor creates and adds the five helpers in the order
        /// these fields are declared: DrillTap, HoldTime, Latch, PortConfig, SendTotalPulse.
        /// </summary>
        public Latch Latch;
        /// <summary>
        /// The only helper whose constructor gets an argument besides the controller itself, the
        /// literal 100.
        /// </summary>
        public PortConfig PortConfig;
        /// <summary>
        /// Created and added last, when every port property has already been filled.
        /// </summary>
        public SendTotalPulse SendTotalPulse;
        /// <summary>
        /// Forwards bus, name and CtrlNum to the base constructor together with a fixed true flag.
        /// It then creates all input bit ports, output bit ports and analog ports, and only after
        /// that the helper objects. The unsafe modifier is required because each input port
        /// receives a pointer computed from the inherited m_pInPortAttributes field.
        /// </summary>
        public unsafe LD5M(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, true)
        {
            // Runs before any port object is created, so whatever the base class does with these
            // arguments happens while every *_Obj property of this class is still null.
            base.ConfigureBusServo((byte)0x14, false);
            // Each input gets the attribute pointer m_pInPortAttributes plus the same number
            // passed as its fifth argument; the "- 0x0" subtracts nothing. For example,
            // Handwheel_Axis0 uses 24 in both places and so reads attribute slot 24, and both
            // places must change together. The handwheel axis bits take indices 24 to 31, with
            // first numbers 8 to 15 and -1 as the second number.
            Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 8, -1, 24, m_pInPortAttributes + (24 - 0x0));
            Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 9, -1, 25, m_pInPortAttributes + (25 - 0x0));
            Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 10, -1, 26, m_pInPortAttributes + (26 - 0x0));
            Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 11, -1, 27, m_pInPortAttributes + (27 - 0x0));
            Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 12, -1, 28, m_pInPortAttributes + (28 - 0x0));
            Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 13, -1, 29, m_pInPortAttributes + (29 - 0x0));
            Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", 14, -1, 30, m_pInPortAttributes + (30 - 0x0));
            // Handwheel_Axis7 closes this run at first number 15 and index 31. The ratio bits
            // created next sit below it, at indices 16 to 23.
            Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", 15, -1, 31, m_pInPortAttributes + (31 - 0x0));
            // The handwheel ratio bits are created after the axis bits but take lower numbers.
            // RatioN has first number N and index 16+N, so Ratio0 reads attribute slot 16 and
            // Ratio7 reads slot 23.
            Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 0, -1, 16, m_pInPortAttributes + (16 - 0x0));
            Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 1, -1, 17, m_pInPortAttributes + (17 - 0x0));
            Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 2, -1, 18, m_pInPortAttributes + (18 - 0x0));
            Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", 3, -1, 19, m_pInPortAttributes + (19 - 0x0));
            Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", 4, -1, 20, m_pInPortAttributes + (20 - 0x0));
            Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", 5, -1, 21, m_pInPortAttributes + (21 - 0x0));
            Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", 6, -1, 22, m_pInPortAttributes + (22 - 0x0));
            Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", 7, -1, 23, m_pInPortAttributes + (23 - 0x0));
            // Alarm inputs form two runs. Axes 0 to 7 use first numbers 16 to 23 and indices 32 to
            // 39. Axes 8 to 15 use first numbers 112 to 119 and indices 80 to 87. Every alarm
            // input passes -1 as the second number.
            Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 16, -1, 32, m_pInPortAttributes + (32 - 0x0));
            Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 17, -1, 33, m_pInPortAttributes + (33 - 0x0));
            Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 18, -1, 34, m_pInPortAttributes + (34 - 0x0));
            Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 19, -1, 35, m_pInPortAttributes + (35 - 0x0));
            Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 20, -1, 36, m_pInPortAttributes + (36 - 0x0));
            Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 21, -1, 37, m_pInPortAttributes + (37 - 0x0));
            Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", 22, -1, 38, m_pInPortAttributes + (38 - 0x0));
            Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", 23, -1, 39, m_pInPortAttributes + (39 - 0x0));
            // Axis8 starts the second alarm run at index 80. The X inputs below end at index 75,
            // and no input in this constructor uses indices 76 to 79.
            Axis8_Alarm_Obj = new InBitPort(this, "Axis8_Alarm_Obj", 112, -1, 80, m_pInPortAttributes + (80 - 0x0));
            Axis9_Alarm_Obj = new InBitPort(this, "Axis9_Alarm_Obj", 113, -1, 81, m_pInPortAttributes + (81 - 0x0));
            Axis10_Alarm_Obj = new InBitPort(this, "Axis10_Alarm_Obj", 114, -1, 82, m_pInPortAttributes + (82 - 0x0));
            Axis11_Alarm_Obj = new InBitPort(this, "Axis11_Alarm_Obj", 115, -1, 83, m_pInPortAttributes + (83 - 0x0));
            Axis12_Alarm_Obj = new InBitPort(this, "Axis12_Alarm_Obj", 116, -1, 84, m_pInPortAttributes + (84 - 0x0));
            Axis13_Alarm_Obj = new InBitPort(this, "Axis13_Alarm_Obj", 117, -1, 85, m_pInPortAttributes + (85 - 0x0));
            Axis14_Alarm_Obj = new InBitPort(this, "Axis14_Alarm_Obj", 118, -1, 86, m_pInPortAttributes + (86 - 0x0));
            Axis15_Alarm_Obj = new InBitPort(this, "Axis15_Alarm_Obj", 119, -1, 87, m_pInPortAttributes + (87 - 0x0));
            // Each axis's zero input has its alarm input's first number and index plus 8. For
            // example, Axis3 goes from 19 and 35 to 27 and 43, and Axis12 goes from 116 and 84 to
            // 124 and 92.
            Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 24, -1, 40, m_pInPortAttributes + (40 - 0x0));
            Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 25, -1, 41, m_pInPortAttributes + (41 - 0x0));
            Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 26, -1, 42, m_pInPortAttributes + (42 - 0x0));
            Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 27, -1, 43, m_pInPortAttributes + (43 - 0x0));
            Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 28, -1, 44, m_pInPortAttributes + (44 - 0x0));
            Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 29, -1, 45, m_pInPortAttributes + (45 - 0x0));
            Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", 30, -1, 46, m_pInPortAttributes + (46 - 0x0));
            Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 31, -1, 47, m_pInPortAttributes + (47 - 0x0));
            // The second zero run, for axes 8 to 15, uses first numbers 120 to 127 and indices 88
            // to 95, following the second alarm run.
            Axis8_Zero_Obj = new InBitPort(this, "Axis8_Zero_Obj", 120, -1, 88, m_pInPortAttributes + (88 - 0x0));
            Axis9_Zero_Obj = new InBitPort(this, "Axis9_Zero_Obj", 121, -1, 89, m_pInPortAttributes + (89 - 0x0));
            Axis10_Zero_Obj = new InBitPort(this, "Axis10_Zero_Obj", 122, -1, 90, m_pInPortAttributes + (90 - 0x0));
            Axis11_Zero_Obj = new InBitPort(this, "Axis11_Zero_Obj", 123, -1, 91, m_pInPortAttributes + (91 - 0x0));
            Axis12_Zero_Obj = new InBitPort(this, "Axis12_Zero_Obj", 124, -1, 92, m_pInPortAttributes + (92 - 0x0));
            Axis13_Zero_Obj = new InBitPort(this, "Axis13_Zero_Obj", 125, -1, 93, m_pInPortAttributes + (93 - 0x0));
            Axis14_Zero_Obj = new InBitPort(this, "Axis14_Zero_Obj", 126, -1, 94, m_pInPortAttributes + (94 - 0x0));
            Axis15_Zero_Obj = new InBitPort(this, "Axis15_Zero_Obj", 127, -1, 95, m_pInPortAttributes + (95 - 0x0));
            // Hold-state inputs are the only input group that passes -1 for both of the first two
            // numbers. They take one unbroken run of indices, 96 to 111, for axes 0 to 15, so
            // Axis5_HoldState reads attribute slot 101.
            Axis0_HoldState_Obj = new InBitPort(this, "Axis0_HoldState_Obj", -1, -1, 96, m_pInPortAttributes + (96 - 0x0));
            Axis1_HoldState_Obj = new InBitPort(this, "Axis1_HoldState_Obj", -1, -1, 97, m_pInPortAttributes + (97 - 0x0));
            Axis2_HoldState_Obj = new InBitPort(this, "Axis2_HoldState_Obj", -1, -1, 98, m_pInPortAttributes + (98 - 0x0));
            Axis3_HoldState_Obj = new InBitPort(this, "Axis3_HoldState_Obj", -1, -1, 99, m_pInPortAttributes + (99 - 0x0));
            Axis4_HoldState_Obj = new InBitPort(this, "Axis4_HoldState_Obj", -1, -1, 100, m_pInPortAttributes + (100 - 0x0));
            Axis5_HoldState_Obj = new InBitPort(this, "Axis5_HoldState_Obj", -1, -1, 101, m_pInPortAttributes + (101 - 0x0));
            Axis6_HoldState_Obj = new InBitPort(this, "Axis6_HoldState_Obj", -1, -1, 102, m_pInPortAttributes + (102 - 0x0));
            Axis7_HoldState_Obj = new InBitPort(this, "Axis7_HoldState_Obj", -1, -1, 103, m_pInPortAttributes + (103 - 0x0));
            Axis8_HoldState_Obj = new InBitPort(this, "Axis8_HoldState_Obj", -1, -1, 104, m_pInPortAttributes + (104 - 0x0));
            Axis9_HoldState_Obj = new InBitPort(this, "Axis9_HoldState_Obj", -1, -1, 105, m_pInPortAttributes + (105 - 0x0));
            Axis10_HoldState_Obj = new InBitPort(this, "Axis10_HoldState_Obj", -1, -1, 106, m_pInPortAttributes + (106 - 0x0));
            Axis11_HoldState_Obj = new InBitPort(this, "Axis11_HoldState_Obj", -1, -1, 107, m_pInPortAttributes + (107 - 0x0));
            Axis12_HoldState_Obj = new InBitPort(this, "Axis12_HoldState_Obj", -1, -1, 108, m_pInPortAttributes + (108 - 0x0));
            Axis13_HoldState_Obj = new InBitPort(this, "Axis13_HoldState_Obj", -1, -1, 109, m_pInPortAttributes + (109 - 0x0));
            Axis14_HoldState_Obj = new InBitPort(this, "Axis14_HoldState_Obj", -1, -1, 110, m_pInPortAttributes + (110 - 0x0));
            // Axis15_HoldState at index 111 is the highest input index in this constructor. The
            // inputs use indices 0 to 75 and 80 to 111, each exactly once, so each reads its own
            // attribute slot.
            Axis15_HoldState_Obj = new InBitPort(this, "Axis15_HoldState_Obj", -1, -1, 111, m_pInPortAttributes + (111 - 0x0));
            // XN has first number 32+N, second number 52+N and index 48+N; X27 therefore ends at
            // 59, 79 and 75. These are the only inputs with a value other than -1 in both of the
            // first two positions. Index 48 is 0x30, the value stored for "X" in PortPrefixBases.
            X00_Obj = new InBitPort(this, "X00_Obj", 32, 52, 48, m_pInPortAttributes + (48 - 0x0));
            X01_Obj = new InBitPort(this, "X01_Obj", 33, 53, 49, m_pInPortAttributes + (49 - 0x0));
            X02_Obj = new InBitPort(this, "X02_Obj", 34, 54, 50, m_pInPortAttributes + (50 - 0x0));
            X03_Obj = new InBitPort(this, "X03_Obj", 35, 55, 51, m_pInPortAttributes + (51 - 0x0));
            X04_Obj = new InBitPort(this, "X04_Obj", 36, 56, 52, m_pInPortAttributes + (52 - 0x0));
            X05_Obj = new InBitPort(this, "X05_Obj", 37, 57, 53, m_pInPortAttributes + (53 - 0x0));
            X06_Obj = new InBitPort(this, "X06_Obj", 38, 58, 54, m_pInPortAttributes + (54 - 0x0));
            X07_Obj = new InBitPort(this, "X07_Obj", 39, 59, 55, m_pInPortAttributes + (55 - 0x0));
            X08_Obj = new InBitPort(this, "X08_Obj", 40, 60, 56, m_pInPortAttributes + (56 - 0x0));
            X09_Obj = new InBitPort(this, "X09_Obj", 41, 61, 57, m_pInPortAttributes + (57 - 0x0));
            X10_Obj = new InBitPort(this, "X10_Obj", 42, 62, 58, m_pInPortAttributes + (58 - 0x0));
            X11_Obj = new InBitPort(this, "X11_Obj", 43, 63, 59, m_pInPortAttributes + (59 - 0x0));
            X12_Obj = new InBitPort(this, "X12_Obj", 44, 64, 60, m_pInPortAttributes + (60 - 0x0));
            X13_Obj = new InBitPort(this, "X13_Obj", 45, 65, 61, m_pInPortAttributes + (61 - 0x0));
            X14_Obj = new InBitPort(this, "X14_Obj", 46, 66, 62, m_pInPortAttributes + (62 - 0x0));
            X15_Obj = new InBitPort(this, "X15_Obj", 47, 67, 63, m_pInPortAttributes + (63 - 0x0));
            X16_Obj = new InBitPort(this, "X16_Obj", 48, 68, 64, m_pInPortAttributes + (64 - 0x0));
            X17_Obj = new InBitPort(this, "X17_Obj", 49, 69, 65, m_pInPortAttributes + (65 - 0x0));
            X18_Obj = new InBitPort(this, "X18_Obj", 50, 70, 66, m_pInPortAttributes + (66 - 0x0));
            X19_Obj = new InBitPort(this, "X19_Obj", 51, 71, 67, m_pInPortAttributes + (67 - 0x0));
            X20_Obj = new InBitPort(this, "X20_Obj", 52, 72, 68, m_pInPortAttributes + (68 - 0x0));
            X21_Obj = new InBitPort(this, "X21_Obj", 53, 73, 69, m_pInPortAttributes + (69 - 0x0));
            X22_Obj = new InBitPort(this, "X22_Obj", 54, 74, 70, m_pInPortAttributes + (70 - 0x0));
            X23_Obj = new InBitPort(this, "X23_Obj", 55, 75, 71, m_pInPortAttributes + (71 - 0x0));
            X24_Obj = new InBitPort(this, "X24_Obj", 56, 76, 72, m_pInPortAttributes + (72 - 0x0));
            X25_Obj = new InBitPort(this, "X25_Obj", 57, 77, 73, m_pInPortAttributes + (73 - 0x0));
            X26_Obj = new InBitPort(this, "X26_Obj", 58, 78, 74, m_pInPortAttributes + (74 - 0x0));
            // X27 is the last X input, at index 75. GetPortOffset accepts X00 through X27 because
            // their names start with "X".
            X27_Obj = new InBitPort(this, "X27_Obj", 59, 79, 75, m_pInPortAttributes + (75 - 0x0));
            // SX inputs fill indices 0 to 15 at the start of the attribute block, and all of them
            // pass -1 as the first number. SX00 to SX09 get second numbers 17 to 26, so SXN has
            // second number 17+N.
            SX00_Obj = new InBitPort(this, "SX00_Obj", -1, 17, 0, m_pInPortAttributes + (0 - 0x0));
            SX01_Obj = new InBitPort(this, "SX01_Obj", -1, 18, 1, m_pInPortAttributes + (1 - 0x0));
            SX02_Obj = new InBitPort(this, "SX02_Obj", -1, 19, 2, m_pInPortAttributes + (2 - 0x0));
            SX03_Obj = new InBitPort(this, "SX03_Obj", -1, 20, 3, m_pInPortAttributes + (3 - 0x0));
            SX04_Obj = new InBitPort(this, "SX04_Obj", -1, 21, 4, m_pInPortAttributes + (4 - 0x0));
            SX05_Obj = new InBitPort(this, "SX05_Obj", -1, 22, 5, m_pInPortAttributes + (5 - 0x0));
            SX06_Obj = new InBitPort(this, "SX06_Obj", -1, 23, 6, m_pInPortAttributes + (6 - 0x0));
            SX07_Obj = new InBitPort(this, "SX07_Obj", -1, 24, 7, m_pInPortAttributes + (7 - 0x0));
            SX08_Obj = new InBitPort(this, "SX08_Obj", -1, 25, 8, m_pInPortAttributes + (8 - 0x0));
            SX09_Obj = new InBitPort(this, "SX09_Obj", -1, 26, 9, m_pInPortAttributes + (9 - 0x0));
            // From SX10 to SX15 the second number is -1 as well as the first; only the index, 10
            // to 15, remains.
            SX10_Obj = new InBitPort(this, "SX10_Obj", -1, -1, 10, m_pInPortAttributes + (10 - 0x0));
            SX11_Obj = new InBitPort(this, "SX11_Obj", -1, -1, 11, m_pInPortAttributes + (11 - 0x0));
            SX12_Obj = new InBitPort(this, "SX12_Obj", -1, -1, 12, m_pInPortAttributes + (12 - 0x0));
            SX13_Obj = new InBitPort(this, "SX13_Obj", -1, -1, 13, m_pInPortAttributes + (13 - 0x0));
            SX14_Obj = new InBitPort(this, "SX14_Obj", -1, -1, 14, m_pInPortAttributes + (14 - 0x0));
            SX15_Obj = new InBitPort(this, "SX15_Obj", -1, -1, 15, m_pInPortAttributes + (15 - 0x0));
            // Output ports get null instead of an attribute pointer. Enable outputs use indices 16
            // to 23 for axes 0 to 7 and 48 to 55 for axes 8 to 15. Across all output groups in
            // this constructor, each index from 0 to 87 is used exactly once.
            Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, -1, 16, null);
            Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, -1, 17, null);
            Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, -1, 18, null);
            Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, -1, 19, null);
            Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, -1, 20, null);
            Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, -1, 21, null);
            Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, -1, 22, null);
            Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, -1, 23, null);
            // Axis8_Enable jumps to index 48 because indices 24 to 47 are held by the On,
            // AlarmReset and Y outputs of axes 0 to 7.
            Axis8_Enable_Obj = new OutBitPort(this, "Axis8_Enable_Obj", -1, -1, 48, null);
            Axis9_Enable_Obj = new OutBitPort(this, "Axis9_Enable_Obj", -1, -1, 49, null);
            Axis10_Enable_Obj = new OutBitPort(this, "Axis10_Enable_Obj", -1, -1, 50, null);
            Axis11_Enable_Obj = new OutBitPort(this, "Axis11_Enable_Obj", -1, -1, 51, null);
            Axis12_Enable_Obj = new OutBitPort(this, "Axis12_Enable_Obj", -1, -1, 52, null);
            Axis13_Enable_Obj = new OutBitPort(this, "Axis13_Enable_Obj", -1, -1, 53, null);
            Axis14_Enable_Obj = new OutBitPort(this, "Axis14_Enable_Obj", -1, -1, 54, null);
            Axis15_Enable_Obj = new OutBitPort(this, "Axis15_Enable_Obj", -1, -1, 55, null);
            // Each axis's On output has its Enable index plus 8. For example, Axis2 goes from 18
            // to 26 and Axis9 from 49 to 57. All On outputs pass -1 for both of the first two
            // numbers.
            Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, -1, 24, null);
            Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, -1, 25, null);
            Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, -1, 26, null);
            Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, -1, 27, null);
            Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, -1, 28, null);
            Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, -1, 29, null);
            Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, -1, 30, null);
            Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, -1, 31, null);
            // The On outputs for axes 8 to 15 occupy indices 56 to 63, directly after Enable8 to
            // Enable15.
            Axis8_On_Obj = new OutBitPort(this, "Axis8_On_Obj", -1, -1, 56, null);
            Axis9_On_Obj = new OutBitPort(this, "Axis9_On_Obj", -1, -1, 57, null);
            Axis10_On_Obj = new OutBitPort(this, "Axis10_On_Obj", -1, -1, 58, null);
            Axis11_On_Obj = new OutBitPort(this, "Axis11_On_Obj", -1, -1, 59, null);
            Axis12_On_Obj = new OutBitPort(this, "Axis12_On_Obj", -1, -1, 60, null);
            Axis13_On_Obj = new OutBitPort(this, "Axis13_On_Obj", -1, -1, 61, null);
            Axis14_On_Obj = new OutBitPort(this, "Axis14_On_Obj", -1, -1, 62, null);
            Axis15_On_Obj = new OutBitPort(this, "Axis15_On_Obj", -1, -1, 63, null);
            // YN has first number 80+N, second number 44+N and index 40+N. Index 40 is 0x28, the
            // value stored for "Y" in PortPrefixBases.
            Y00_Obj = new OutBitPort(this, "Y00_Obj", 80, 44, 40, null);
            Y01_Obj = new OutBitPort(this, "Y01_Obj", 81, 45, 41, null);
            Y02_Obj = new OutBitPort(this, "Y02_Obj", 82, 46, 42, null);
            Y03_Obj = new OutBitPort(this, "Y03_Obj", 83, 47, 43, null);
            Y04_Obj = new OutBitPort(this, "Y04_Obj", 84, 48, 44, null);
            Y05_Obj = new OutBitPort(this, "Y05_Obj", 85, 49, 45, null);
            Y06_Obj = new OutBitPort(this, "Y06_Obj", 86, 50, 46, null);
            Y07_Obj = new OutBitPort(this, "Y07_Obj", 87, 51, 47, null);
            // SYN has first number 64+N and index N, using the same index values 0 to 15 that the
            // SX inputs use. SY00 to SY09 also get second numbers 16 to 25.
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
            // From SY10 to SY15 the second number is -1, while the first number keeps rising (74
            // to 79).
            SY10_Obj = new OutBitPort(this, "SY10_Obj", 74, -1, 10, null);
            SY11_Obj = new OutBitPort(this, "SY11_Obj", 75, -1, 11, null);
            SY12_Obj = new OutBitPort(this, "SY12_Obj", 76, -1, 12, null);
            SY13_Obj = new OutBitPort(this, "SY13_Obj", 77, -1, 13, null);
            SY14_Obj = new OutBitPort(this, "SY14_Obj", 78, -1, 14, null);
            SY15_Obj = new OutBitPort(this, "SY15_Obj", 79, -1, 15, null);
            // Alarm-reset outputs use indices 32 to 39 for axes 0 to 7 and 64 to 71 for axes 8 to
            // 15, the same split as the enable and on outputs.
            Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, -1, 32, null);
            Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, -1, 33, null);
            Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, -1, 34, null);
            Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, -1, 35, null);
            Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, -1, 36, null);
            Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, -1, 37, null);
            Axis6_AlarmReset_Obj = new OutBitPort(this, "Axis6_AlarmReset_Obj", -1, -1, 38, null);
            Axis7_AlarmReset_Obj = new OutBitPort(this, "Axis7_AlarmReset_Obj", -1, -1, 39, null);
            // Axis8_AlarmReset at index 64 continues directly after Axis15_On at index 63.
            Axis8_AlarmReset_Obj = new OutBitPort(this, "Axis8_AlarmReset_Obj", -1, -1, 64, null);
            Axis9_AlarmReset_Obj = new OutBitPort(this, "Axis9_AlarmReset_Obj", -1, -1, 65, null);
            Axis10_AlarmReset_Obj = new OutBitPort(this, "Axis10_AlarmReset_Obj", -1, -1, 66, null);
            Axis11_AlarmReset_Obj = new OutBitPort(this, "Axis11_AlarmReset_Obj", -1, -1, 67, null);
            Axis12_AlarmReset_Obj = new OutBitPort(this, "Axis12_AlarmReset_Obj", -1, -1, 68, null);
            Axis13_AlarmReset_Obj = new OutBitPort(this, "Axis13_AlarmReset_Obj", -1, -1, 69, null);
            Axis14_AlarmReset_Obj = new OutBitPort(this, "Axis14_AlarmReset_Obj", -1, -1, 70, null);
            Axis15_AlarmReset_Obj = new OutBitPort(this, "Axis15_AlarmReset_Obj", -1, -1, 71, null);
            // Hold-enable outputs take one unbroken run, 72 to 87, for axes 0 to 15, the way the
            // hold-state inputs do. Axis15_HoldEnable at 87 is the highest output index.
            Axis0_HoldEnable_Obj = new OutBitPort(this, "Axis0_HoldEnable_Obj", -1, -1, 72, null);
            Axis1_HoldEnable_Obj = new OutBitPort(this, "Axis1_HoldEnable_Obj", -1, -1, 73, null);
            Axis2_HoldEnable_Obj = new OutBitPort(this, "Axis2_HoldEnable_Obj", -1, -1, 74, null);
            Axis3_HoldEnable_Obj = new OutBitPort(this, "Axis3_HoldEnable_Obj", -1, -1, 75, null);
            Axis4_HoldEnable_Obj = new OutBitPort(this, "Axis4_HoldEnable_Obj", -1, -1, 76, null);
            Axis5_HoldEnable_Obj = new OutBitPort(this, "Axis5_HoldEnable_Obj", -1, -1, 77, null);
            Axis6_HoldEnable_Obj = new OutBitPort(this, "Axis6_HoldEnable_Obj", -1, -1, 78, null);
            Axis7_HoldEnable_Obj = new OutBitPort(this, "Axis7_HoldEnable_Obj", -1, -1, 79, null);
            Axis8_HoldEnable_Obj = new OutBitPort(this, "Axis8_HoldEnable_Obj", -1, -1, 80, null);
            Axis9_HoldEnable_Obj = new OutBitPort(this, "Axis9_HoldEnable_Obj", -1, -1, 81, null);
            Axis10_HoldEnable_Obj = new OutBitPort(this, "Axis10_HoldEnable_Obj", -1, -1, 82, null);
            Axis11_HoldEnable_Obj = new OutBitPort(this, "Axis11_HoldEnable_Obj", -1, -1, 83, null);
            Axis12_HoldEnable_Obj = new OutBitPort(this, "Axis12_HoldEnable_Obj", -1, -1, 84, null);
            Axis13_HoldEnable_Obj = new OutBitPort(this, "Axis13_HoldEnable_Obj", -1, -1, 85, null);
            Axis14_HoldEnable_Obj = new OutBitPort(this, "Axis14_HoldEnable_Obj", -1, -1, 86, null);
            Axis15_HoldEnable_Obj = new OutBitPort(this, "Axis15_HoldEnable_Obj", -1, -1, 87, null);
            // Analog inputs are packed one after another: each port's second number plus its third
            // gives the next port's second number (5+1=6, 6+4=10, 10+1=11). DrillStatus ends its
            // arguments with 0 and 255.
            DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", 0, 5, 1, false, 0L, 0L, 0, 255);
            // The only analog input whose third number is 4. Its final argument, 4294967295.0,
            // equals 2^32−1. The int wrapper below casts the Int64 reading, so a reading above
            // int.MaxValue comes out negative in the default unchecked context; 4294967295 reads
            // as -1.
            Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 1, 6, 4, false, 0L, 0L, 0, 4294967295.0);
            // The ratio and axis-number analog inputs both end with the argument 10, like AVC_Obj
            // below.
            Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 2, 10, 1, false, 0L, 0L, 0, 10);
            Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 3, 11, 1, false, 0L, 0L, 0, 10);
            // The only analog output. It takes fewer arguments than the inputs and has second
            // number 6, third number 2 and final arguments 0 and 10.
            AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0, 6, 2, false, 0, 10);
            // The helper objects are created only after every port object exists, so any port
            // property they read from this controller during construction is already set.
            this.DrillTap = new DrillTap(this);
            this.Add(this.DrillTap);
            this.HoldTime = new HoldTime(this);
            this.Add(this.HoldTime);
            this.Latch = new Latch(this);
            this.Add(this.Latch);
            // The extra argument 100 goes only to PortConfig's constructor.
            this.PortConfig = new PortConfig(this, 100);
            this.Add(this.PortConfig);
            this.SendTotalPulse = new SendTotalPulse(this);
            this.Add(this.SendTotalPulse);
        }

        #region BitPortAttr
        #region 手轮输入
        /// <summary>
        /// Handwheel bits carry attribute flags (false, true, false) and are visible. The alarm,
        /// zero and hold-state inputs use (false, false, false), and the X inputs use (true, true,
        /// false).
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }
        /// <summary>
        /// Read-only wrapper: the getter returns the port's current Value, and the private setter
        /// has an empty body, so even an assignment from inside this class changes nothing.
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
        /// <summary>
        /// Ratio bits share the handwheel attribute flags, although the constructor gives them
        /// indices 16 to 23, below the axis bits.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }
        /// <summary>
        /// Like the axis wrappers, this only reflects the port object; it reads whatever
        /// Handwheel_Ratio0_Obj.Value holds at the moment of the call.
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
        public bool Handwheel_Ratio7
        {
            get { return Handwheel_Ratio7_Obj.Value; }
            private set { }
        }
        #endregion
        #region 交流伺服输入
        /// <summary>
        /// All alarm, zero and hold-state inputs in this region use flags (false, false, false) and
        /// stay visible. Their *_Obj setters are private, so only this class can replace them.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Alarm_Obj { get; private set; }
        /// <summary>
        /// Returns the Value of the port created with index 32. The private setter does nothing, so
        /// an alarm state can only be read through this class.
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
        /// <summary>
        /// Reads the port created with first number 112 and index 80, the start of the second alarm
        /// run.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Alarm_Obj { get; private set; }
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
        public bool Axis15_Alarm
        {
            get { return Axis15_Alarm_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// Zero inputs sit eight indices above the matching alarm inputs, so Axis0_Zero_Obj reads
        /// attribute slot 40.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Zero_Obj { get; private set; }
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
        /// <summary>
        /// Reads the port created with first number 120 and index 88.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Zero_Obj { get; private set; }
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
            get { return Axis15_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// Hold-state ports were created with -1 for both of the first two numbers; only their
        /// index, 96 for axis 0, sets them apart.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_HoldState_Obj { get; private set; }
        /// <summary>
        /// Reads Axis0_HoldState_Obj.Value; the hold-enable outputs further down are separate port
        /// objects.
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
        public bool Axis15_HoldState
        {
            get { return Axis15_HoldState_Obj.Value; }
            private set { }
        }
        #endregion 交流伺服输入
        #region 磁尺输入
        /// <summary>
        /// X inputs are the only visible inputs with the first attribute flag set to true.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X00_Obj { get; private set; }
        /// <summary>
        /// Reads the port created with numbers 32, 52 and index 48. GetPortOffset("X00") finds this
        /// property and then looks up "X00_Obj".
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
        /// <summary>
        /// X27_Obj is the last X input, built with index 75. No input port in this class uses
        /// indices 76 to 79.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X27_Obj { get; private set; }
        public bool X27
        {
            get { return X27_Obj.Value; }
            private set { }
        }
        #endregion 磁尺输入
        #region SX
        /// <summary>
        /// SX inputs use the same flags as the X inputs but set IsVisibility to false.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX00_Obj { get; private set; }
        /// <summary>
        /// Reads the port at attribute slot 0. GetPortOffset returns -1 for "SX00" because the name
        /// starts with "S", even though this property exists.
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
        /// <summary>
        /// SX10_Obj was created with -1 in both of its first two numbers, unlike SX00 to SX09.
        /// </summary>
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
            get { return SX15_Obj.Value; }
            private set { }
        }
        #endregion SX
        #region 交流伺服输出
        /// <summary>
        /// Output *_Obj properties have public setters, unlike the inputs, so code outside the
        /// class can replace the port object; the wrapper always uses the object currently stored.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_Enable_Obj { get; set; }
        /// <summary>
        /// Read-write wrapper: the setter stores the value in the port object's Value, and the
        /// getter reads it back from there.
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
        /// <summary>
        /// Axis8_Enable_Obj was built with index 48, not 24, because the first eight enable outputs
        /// and the following groups fill 16 to 47.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_Enable_Obj { get; set; }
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
            get { return Axis15_Enable_Obj.Value; }
            set { Axis15_Enable_Obj.Value = value; }
        }
        /// <summary>
        /// On outputs use the same flags as the enable outputs; the constructor placed them eight
        /// indices above, at 24 for axis 0.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_On_Obj { get; set; }
        /// <summary>
        /// Writes go straight to Axis0_On_Obj.Value. No check against Axis0_Enable or Axis0_Alarm
        /// is made here.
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
            get { return Axis15_On_Obj.Value; }
            set { Axis15_On_Obj.Value = value; }
        }
        #endregion 交流伺服输出
        #region CSDS输出
        /// <summary>
        /// Y outputs are visible with flags (false, false, false). GetPortOffset accepts their
        /// names because they start with "Y".
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y00_Obj { get; set; }
        /// <summary>
        /// Reads and writes the port built with numbers 80, 44 and index 40.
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
        #endregion CSDS输出
        #region SY
        /// <summary>
        /// SY outputs share the Y flags but set IsVisibility to false, as the SX inputs do.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY00_Obj { get; set; }
        /// <summary>
        /// Reads and writes the port built with numbers 64, 16 and index 0. GetPortOffset returns
        /// -1 for "SY00" because the name does not start with X or Y.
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
        /// <summary>
        /// SY10_Obj was built with -1 as its second number, as were SY11 to SY15.
        /// </summary>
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
            get { return SY15_Obj.Value; }
            set { SY15_Obj.Value = value; }
        }
        #endregion SY
        #region OUT18
        /// <summary>
        /// Alarm-reset outputs use indices 32 to 39 and 64 to 71, the same layout as the enable and
        /// on groups.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Sets or reads the alarm-reset output bit; the shown code neither pulses nor clears it,
        /// so it keeps whatever value it was last given.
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
        /// <summary>
        /// Axis8_AlarmReset_Obj was built with index 64, directly after the last on output at 63.
        /// </summary>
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
            get { return Axis15_AlarmReset_Obj.Value; }
            set { Axis15_AlarmReset_Obj.Value = value; }
        }
        /// <summary>
        /// Hold-enable outputs take the unbroken index run 72 to 87, so axis 0 uses 72 and axis 15
        /// uses 87.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_HoldEnable_Obj { get; set; }
        /// <summary>
        /// Writes only the output port. The Axis0_HoldState wrapper reads a different, input port.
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
            get { return Axis15_HoldEnable_Obj.Value; }
            set { Axis15_HoldEnable_Obj.Value = value; }
        }
        #endregion OUT18
        #endregion BitPortAttr

        #region AnalogPort
        /// <summary>
        /// The analog input objects have private setters and no flag attributes, unlike the bit
        /// ports.
        /// </summary>
        public InAnalogPort DrillStatus_Obj { get; private set; }
        /// <summary>
        /// Casts the Int64 reading to int; with the 255 range given in the constructor, the result
        /// fits without change.
        /// </summary>
        public int DrillStatus
        {
            get { return (int)DrillStatus_Obj.Int64Value; }
        }
        /// <summary>
        /// Created with the widest packing (third number 4) and a final argument of 2^32−1.
        /// </summary>
        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
        /// <summary>
        /// The cast to int keeps the low 32 bits in the default unchecked context, so a raw
        /// 3000000000 reads as -1294967296.
        /// </summary>
        public int Handwheel_PulseCount
        {
            get { return (int)Handwheel_PulseCount_Obj.Int64Value; }
        }
        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        /// <summary>
        /// Ratio reading cast to int. It is independent of the eight Handwheel_Ratio bit inputs,
        /// which are separate port objects.
        /// </summary>
        public int Handwheel_Ratio
        {
            get { return (int)Handwheel_Ratio_Obj.Int64Value; }
        }
        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
        /// <summary>
        /// The axis-number reading; Handwheel_None below treats 0 as no axis selected.
        /// </summary>
        public int Handwheel_AxisNo
        {
            get { return (int)Handwheel_AxisNo_Obj.Int64Value; }
        }
        /// <summary>
        /// The getter returns 0 whenever Online is false, without reading the port. The setter
        /// writes through regardless of Online, so a value set while offline reads back as 0 until
        /// Online becomes true.
        /// </summary>
        public double AVC
        {
            get { return (Online ? AVC_Obj.DoubleValue : 0); }
            set { AVC_Obj.DoubleValue = (double)value; }
        }
        /// <summary>
        /// Public setter, unlike the analog inputs, so AVC and AVC_Raw follow whatever port object
        /// is stored here.
        /// </summary>
        public OutAnalogPort AVC_Obj { get; set; }
        /// <summary>
        /// Same Online check as AVC, but on the integer view. The getter keeps only the low 16 bits
        /// of Int64Value, so a stored 70000 reads as 4464. The setter widens the UInt16 through
        /// UInt32, so values 0 to 65535 round-trip unchanged.
        /// </summary>
        public UInt16 AVC_Raw
        {
            get { return (Online ? (UInt16)AVC_Obj.Int64Value : (UInt16)0); }
            set { AVC_Obj.Int64Value = (UInt32)value; }
        }
        #endregion AnalogPort

        #region others
        /// <summary>
        /// True exactly when Handwheel_AxisNo reads 0. Any nonzero reading, including a negative
        /// one, gives false.
        /// </summary>
        public bool Handwheel_None
        {
            get { return Handwheel_AxisNo == 0; }
        }
        #endregion

        #region Port操作
        private const String INMAP_CIPHER = "..2#114###............";
        private const String OUTMAP_CIPHER = "..2#112#.........";
        /// <summary>
        /// Returns an offset only for public properties whose names start with "X" or "Y", looked
        /// up by name plus "_Obj" in the inherited PortOffset dictionary. Everything else gives -1.
        /// A null portName makes GetProperty throw ArgumentNullException, which is not caught here.
        /// </summary>
        public override int GetPortOffset(String portName)
        {
            // GetProperty(string) matches public properties by exact, case-sensitive name, so
            // "x05" gives -1 while "X05" passes.
            if (null == this.GetType().GetProperty(portName))
            {
                return -1; // 没有该端口
            }
            // Only the first character is tested, so SX and SY names, whose properties exist,
            // still fall through to -1.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                // For example, "Y03" becomes "Y03_Obj". ContainsKey guards the indexer, which
                // would otherwise throw KeyNotFoundException.
                String strPort = portName + "_Obj";
                if (PortOffset.ContainsKey(strPort))
                {
                    return PortOffset[strPort];
                }
            }
            // Reached for any other name, and for X or Y names whose "_Obj" key is not in
            // PortOffset.
            return -1; // 不支持的端口操作
        }
        /// <summary>
        /// Equals the number of axis entries, 0 to 15, in each per-axis port group of this class.
        /// </summary>
        private const int NUMOF_AXIS = 16;
        private static Dictionary<string, int> portPrefixBases;
        /// <summary>
        /// Builds the dictionary on first access and returns the same instance afterwards. Its
        /// values match the constructor: 0x30 is 48, X00's index, and 0x28 is 40, Y00's index.
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                // The null check is the only guard, and there is no lock around it.
                if (null == portPrefixBases)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    portPrefixBases.Add("X", 0x30);
                    portPrefixBases.Add("Y", 0x28);
                }
                return portPrefixBases;
            }
        }
        /// <summary>
        /// Sets the Emulate state of the BitPort held by the property named exactly port, for
        /// example "X05_Obj"; nothing is appended. EMULATE_NULL clears it to null, EMULATE_OFF sets
        /// false, and every other value sets true.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                // An unknown name makes GetProperty return null, so GetValue throws
                // NullReferenceException. A wrapper name such as "X05" returns a boxed bool, and
                // the cast fails with InvalidCastException. Both are caught below.
                BitPort portObj = (BitPort)this.GetType().GetProperty(port).GetValue(this, null);
                if (emulate == EMULATE_STATE.EMULATE_NULL)
                {
                    portObj.Emulate = null;
                }
                else
                {
                    // Any state other than EMULATE_OFF, including values outside the named ones,
                    // becomes true.
                    portObj.Emulate = (emulate == EMULATE_STATE.EMULATE_OFF ? false : true);
                }
            }
            catch (Exception ex)
            {
                // The message reads "setting <port> failed, " followed by the original message.
                // Only that text is kept; the original exception is not attached to the new one.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }
        /// <summary>
        /// Appends "_Obj" itself, so GetBitPort("Y03") returns Y03_Obj. Passing "Y03_Obj" asks for
        /// "Y03_Obj_Obj", which this class does not declare, and fails inside the try.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // Both input and output ports come back typed as BitPort. For output ports this is
                // the object returned by the current public *_Obj getter.
                return (BitPort)this.GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception ex)
            {
                // Uses the same "setting ... failed" wording as SetPortEmulate, even though this
                // method only reads; the original exception is reduced to its message.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }
        #endregion
    }
}
