/*
 * Describes one motion controller model to the device framework through a registration attribute,
 * a constructor that builds every bit and analog port object with fixed numbers, and typed
 * properties that expose those ports to the rest of the program. The constructor creates all ports
 * inside an unsafe block so that input bit ports can receive pointers into the m_pInPortAttributes
 * block, then creates nine function modules and passes each to Add. Each bit port is reached two
 * ways: the object property ending in _Obj, and a bool property of the same name without the
 * suffix that reads the object's Value and, for outputs, writes it. GetPortOffset, SetPortEmulate
 * and GetBitPort find ports by reflection on these property names, so property names are part of
 * the contract, and renaming one changes which strings those methods accept. Analog values are
 * exposed as int, ushort or double views, and the output analog getters report 0 while the
 * controller is not Online.
 */
using Device;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// Registers the class with the framework's controller metadata. Class spells the
    /// namespace-qualified name of this type, Bravevia.MotionControl.LD5E_04, so renaming the class
    /// or the namespace without editing this string leaves the two out of step. Type marks the
    /// entry as a controller, and IsDefault is set to true.
    /// </summary>
    [ControllerSubClassAttribute
  (
    Name = "LD5E-04",
    Assembly = "Lambda.dll",
    Class = "Bravevia.MotionControl.LD5E_04",
    Type = ControllerType.Controller,
    Label = "朗达控制器",
    Description = "Lambda  Controller",
    IsDefault = true
  )]
    public class LD5E_04 : Controller
    {
        /// <summary>
        /// Three string constants. Because they are const, their text is compiled into every place
        /// that references them, so code in other assemblies that uses them must be rebuilt to see
        /// a change.
        /// </summary>
        const string INMAP_CIPHER = "..2#114###........2#.";
        const string OUTMAP_CIPHER = "..2#112#....2#2#..";
        const string SYNOUTMAP_CIPHER = "11.....";

        const int NUMOF_AXIS = 5;
        #region 辅助变量
        /// <summary>
        /// Backing field for PortPrefixBases. Being static, it is shared by every instance of the
        /// class and stays null until that property is first read.
        /// </summary>
        static Dictionary<string, int> portPrefixBases;
        #endregion
        /// <summary>
        /// Function modules, one public field each. The constructor creates every one with this
        /// controller and hands it to Add, so all nine are non-null once construction finishes.
        /// Because the fields are writable, other code can replace an instance later, and such an
        /// assignment does not go through Add.
        /// </summary>
        public CommunicationCycle CommunicationCycle;
        public DrillTap DrillTap;
        public DemarcateCurve DemarcateCurve;
        public Follow Follow;
        public HoldTime HoldTime;
        public LambdaPLC LambdaPlc;
        public Latch Latch;
        public LDFlyCut LDFlyCut;
        public SendTotalPulse SendTotalPulse;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="bus">总线描述，指出控制卡端口是如何映射到系统所能访问到的IO空间中</param>
        /// <param name="name">控制器名称</param>
        /// <param name="CtrlNum">控制器号</param>
        public LD5E_04(PhoenixBus bus, string name, int CtrlNum): base(bus,name,CtrlNum,false)
        {
            // The unsafe block is required because m_pInPortAttributes is used with pointer
            // arithmetic (m_pInPortAttributes + n). The base constructor has already run when this
            // block executes. Every InBitPort below passes the same n twice, as its fifth argument
            // and as its pointer offset, and that pairing is the pattern to keep when adding an
            // input. Across all inputs the fifth arguments are unique and cover 0 to 75 and 80 to
            // 87.
            unsafe
            {
                // Handwheel axis inputs take 8 to 15 as the third argument and 24 to 31 as the
                // fifth, so Handwheel_AxisN uses 8+N and 24+N. For example, axis 3 gets 11 and 27.
                // The second argument is -1 for the whole group.
                Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 8, -1, 24, m_pInPortAttributes + 24);
                Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 9, -1, 25, m_pInPortAttributes + 25);
                Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 10, -1, 26, m_pInPortAttributes + 26);
                Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 11, -1, 27, m_pInPortAttributes + 27);
                Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 12, -1, 28, m_pInPortAttributes + 28);
                Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 13, -1, 29, m_pInPortAttributes + 29);
                Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", 14, -1, 30, m_pInPortAttributes + 30);
                Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", 15, -1, 31, m_pInPortAttributes + 31);
                // Handwheel ratio inputs are built after the axis group but sit below it
                // numerically. RatioN uses N as the third argument and 16+N as the fifth, so
                // Ratio5 gets 5 and 21. Together with the groups that follow, the third arguments
                // of inputs run without gaps from 0 (Ratio0) to 59 (X27).
                Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 0, -1, 16, m_pInPortAttributes + 16);
                Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 1, -1, 17, m_pInPortAttributes + 17);
                Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 2, -1, 18, m_pInPortAttributes + 18);
                Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", 3, -1, 19, m_pInPortAttributes + 19);
                Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", 4, -1, 20, m_pInPortAttributes + 20);
                Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", 5, -1, 21, m_pInPortAttributes + 21);
                Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", 6, -1, 22, m_pInPortAttributes + 22);
                Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", 7, -1, 23, m_pInPortAttributes + 23);
                // Per-axis alarm inputs: AxisN_Alarm uses 16+N and 32+N. Both number runs continue
                // directly after the handwheel axis group, which ends at 15 and 31.
                Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 16, -1, 32, m_pInPortAttributes + 32);
                Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 17, -1, 33, m_pInPortAttributes + 33);
                Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 18, -1, 34, m_pInPortAttributes + 34);
                Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 19, -1, 35, m_pInPortAttributes + 35);
                Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 20, -1, 36, m_pInPortAttributes + 36);
                Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 21, -1, 37, m_pInPortAttributes + 37);
                Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", 22, -1, 38, m_pInPortAttributes + 38);
                Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", 23, -1, 39, m_pInPortAttributes + 39);
                // Per-axis zero inputs: AxisN_Zero uses 24+N and 40+N. Axis7_Zero ends at 31 and
                // 47, directly before X00 at 32 and 48.
                Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 24, -1, 40, m_pInPortAttributes + 40);
                Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 25, -1, 41, m_pInPortAttributes + 41);
                Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 26, -1, 42, m_pInPortAttributes + 42);
                Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 27, -1, 43, m_pInPortAttributes + 43);
                Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 28, -1, 44, m_pInPortAttributes + 44);
                Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 29, -1, 45, m_pInPortAttributes + 45);
                Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", 30, -1, 46, m_pInPortAttributes + 46);
                Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 31, -1, 47, m_pInPortAttributes + 47);
                // General inputs X00 to X27 are the only InBitPorts with all three numbers set.
                // XNN uses 32+NN, 52+NN and 48+NN, so X27 gets 59, 79 and 75. The fifth argument
                // of X00, 48, equals the X entry in PortPrefixBases, and each XNN's fifth argument
                // is that base plus NN (X05: 48 + 5 = 53).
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
                // SX inputs pass -1 as the third argument and use N as the fifth, filling 0 to 15
                // below the handwheel ratio group. Only SX00 to SX09 get a second argument, 17 to
                // 26 (17+N). SX10 to SX15 pass -1 there.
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
                SX10_Obj = new InBitPort(this, "SX10_Obj", -1, -1, 10, m_pInPortAttributes + 10);
                SX11_Obj = new InBitPort(this, "SX11_Obj", -1, -1, 11, m_pInPortAttributes + 11);
                SX12_Obj = new InBitPort(this, "SX12_Obj", -1, -1, 12, m_pInPortAttributes + 12);
                SX13_Obj = new InBitPort(this, "SX13_Obj", -1, -1, 13, m_pInPortAttributes + 13);
                SX14_Obj = new InBitPort(this, "SX14_Obj", -1, -1, 14, m_pInPortAttributes + 14);
                SX15_Obj = new InBitPort(this, "SX15_Obj", -1, -1, 15, m_pInPortAttributes + 15);
                // Hold-state inputs use 80+N as both the fifth argument and the pointer offset.
                // This leaves 76 to 79, between X27 and this group, assigned to no input. Both
                // other numbers are -1.
                Axis0_HoldState_Obj = new InBitPort(this, "Axis0_HoldState_Obj", -1, -1, 80, m_pInPortAttributes + 80);
                Axis1_HoldState_Obj = new InBitPort(this, "Axis1_HoldState_Obj", -1, -1, 81, m_pInPortAttributes + 81);
                Axis2_HoldState_Obj = new InBitPort(this, "Axis2_HoldState_Obj", -1, -1, 82, m_pInPortAttributes + 82);
                Axis3_HoldState_Obj = new InBitPort(this, "Axis3_HoldState_Obj", -1, -1, 83, m_pInPortAttributes + 83);
                Axis4_HoldState_Obj = new InBitPort(this, "Axis4_HoldState_Obj", -1, -1, 84, m_pInPortAttributes + 84);
                Axis5_HoldState_Obj = new InBitPort(this, "Axis5_HoldState_Obj", -1, -1, 85, m_pInPortAttributes + 85);
                Axis6_HoldState_Obj = new InBitPort(this, "Axis6_HoldState_Obj", -1, -1, 86, m_pInPortAttributes + 86);
                Axis7_HoldState_Obj = new InBitPort(this, "Axis7_HoldState_Obj", -1, -1, 87, m_pInPortAttributes + 87);
                // Output bit ports pass null where the inputs pass an attribute pointer. Their
                // fifth arguments are unique among outputs: SY 0 to 15, Enable 16 to 23, On 24 to
                // 31, AlarmReset 32 to 39, Y 40 to 47, Follow_OnOff 48 and HoldEnable 56 to 63.
                // The output run overlaps the input run numerically; for example, Axis0_Enable and
                // Handwheel_Ratio0 both use 16.
                Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, -1, 16, null);
                Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, -1, 17, null);
                Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, -1, 18, null);
                Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, -1, 19, null);
                Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, -1, 20, null);
                Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, -1, 21, null);
                Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, -1, 22, null);
                Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, -1, 23, null);
                // Axis on outputs: AxisN_On uses 24+N, directly after the enable group. Like the
                // enable outputs, they pass -1 for the other two numbers.
                Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, -1, 24, null);
                Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, -1, 25, null);
                Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, -1, 26, null);
                Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, -1, 27, null);
                Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, -1, 28, null);
                Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, -1, 29, null);
                Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, -1, 30, null);
                Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, -1, 31, null);
                // Y00 to Y07 use 80+N, 44+N and 40+N. The fifth argument of Y00, 40, equals the Y
                // entry in PortPrefixBases, and each YN's fifth argument is 40+N (Y03: 43).
                Y00_Obj = new OutBitPort(this, "Y00_Obj", 80, 44, 40, null);
                Y01_Obj = new OutBitPort(this, "Y01_Obj", 81, 45, 41, null);
                Y02_Obj = new OutBitPort(this, "Y02_Obj", 82, 46, 42, null);
                Y03_Obj = new OutBitPort(this, "Y03_Obj", 83, 47, 43, null);
                Y04_Obj = new OutBitPort(this, "Y04_Obj", 84, 48, 44, null);
                Y05_Obj = new OutBitPort(this, "Y05_Obj", 85, 49, 45, null);
                Y06_Obj = new OutBitPort(this, "Y06_Obj", 86, 50, 46, null);
                Y07_Obj = new OutBitPort(this, "Y07_Obj", 87, 51, 47, null);
                // SY outputs use 64+N as the third argument, so SY00 to SY15 cover 64 to 79 and
                // Y00 continues at 80. As with SX, only indices 0 to 9 get a second argument, 16
                // to 25 (16+N). SY10 to SY15 pass -1.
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
                SY10_Obj = new OutBitPort(this, "SY10_Obj", 74, -1, 10, null);
                SY11_Obj = new OutBitPort(this, "SY11_Obj", 75, -1, 11, null);
                SY12_Obj = new OutBitPort(this, "SY12_Obj", 76, -1, 12, null);
                SY13_Obj = new OutBitPort(this, "SY13_Obj", 77, -1, 13, null);
                SY14_Obj = new OutBitPort(this, "SY14_Obj", 78, -1, 14, null);
                SY15_Obj = new OutBitPort(this, "SY15_Obj", 79, -1, 15, null);
                // Alarm reset outputs use 32+N, the same fifth numbers that the per-axis alarm
                // inputs use on the input side (Axis0_Alarm is 32).
                Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, -1, 32, null);
                Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, -1, 33, null);
                Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, -1, 34, null);
                Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, -1, 35, null);
                Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, -1, 36, null);
                Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, -1, 37, null);
                Axis6_AlarmReset_Obj = new OutBitPort(this, "Axis6_AlarmReset_Obj", -1, -1, 38, null);
                Axis7_AlarmReset_Obj = new OutBitPort(this, "Axis7_AlarmReset_Obj", -1, -1, 39, null);
                // Follow_OnOff takes output number 48, the single value after the Y group (which
                // ends at 47). No output here uses 49 to 55.
                Follow_OnOff_Obj = new OutBitPort(this, "Follow_OnOff_Obj", -1, -1, 48, null);
                // Hold enable outputs use 56+N. Axis7_HoldEnable, at 63, has the highest fifth
                // argument of any output in this class.
                Axis0_HoldEnable_Obj = new OutBitPort(this, "Axis0_HoldEnable_Obj", -1, -1, 56, null);
                Axis1_HoldEnable_Obj = new OutBitPort(this, "Axis1_HoldEnable_Obj", -1, -1, 57, null);
                Axis2_HoldEnable_Obj = new OutBitPort(this, "Axis2_HoldEnable_Obj", -1, -1, 58, null);
                Axis3_HoldEnable_Obj = new OutBitPort(this, "Axis3_HoldEnable_Obj", -1, -1, 59, null);
                Axis4_HoldEnable_Obj = new OutBitPort(this, "Axis4_HoldEnable_Obj", -1, -1, 60, null);
                Axis5_HoldEnable_Obj = new OutBitPort(this, "Axis5_HoldEnable_Obj", -1, -1, 61, null);
                Axis6_HoldEnable_Obj = new OutBitPort(this, "Axis6_HoldEnable_Obj", -1, -1, 62, null);
                Axis7_HoldEnable_Obj = new OutBitPort(this, "Axis7_HoldEnable_Obj", -1, -1, 63, null);
                // Analog inputs take a first number of 0 to 4, in order, plus two further numbers.
                // For the first four ports, the second number plus the third equals the next
                // port's second number (5+1=6, 6+4=10, 10+1=11), and FollowStatus follows at 18.
                // The final argument is 255, UInt32.MaxValue or 10, depending on the port.
                DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", 0, 5, 1, false, 0, 0, 0, 255);
                // Handwheel_PulseCount is the one analog port with 4 as its third number and
                // UInt32.MaxValue as its last argument. Its int view below casts Int64Value, so in
                // an unchecked context a raw count above int.MaxValue comes out negative
                // (4294967295 reads as -1).
                Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 1, 6, 4, false, 0, 0, 0, UInt32.MaxValue);
                Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 2, 10, 1, false, 0, 0, 0, 10);
                Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 3, 11, 1, false, 0, 0, 0, 10);
                FollowStatus_Obj = new InAnalogPort(this, "FollowStatus_Obj", 4, 18, 2, false, 0, 0, 0, 10);
                // AVC_Obj is created through a shorter constructor overload than the other two
                // analog outputs, with 0 and 10 as its last two arguments. The three outputs take
                // 0, 1 and 2 as first numbers, and FollowHeight's 12 plus its 2 gives
                // FollowSpeed's 14.
                AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0, 6, 2, false, 0, 10);
                FollowHeight_Obj = new OutAnalogPort(this, "FollowHeight_Obj", 1, 12, 2, false, 0, 0, 0, 10);
                FollowSpeed_Obj = new OutAnalogPort(this, "FollowSpeed_Obj", 2, 14, 2, false, 0, 0, 0, 10);

                // The nine function modules are each constructed with this controller and then
                // passed to Add, in the order written here. They are created after all ports, so a
                // module constructor that reads this controller's port properties finds them
                // already assigned.
                this.CommunicationCycle = new CommunicationCycle(this);
                this.Add(this.CommunicationCycle);

                this.DrillTap = new DrillTap(this);
                this.Add(this.DrillTap);

                this.DemarcateCurve = new DemarcateCurve(this);
                this.Add(this.DemarcateCurve);

                this.Follow = new Follow(this);
                this.Add(this.Follow);

                this.HoldTime = new HoldTime(this);
                this.Add(this.HoldTime);

                // Unlike its neighbours, this one is assigned without the this. prefix, which
                // makes no difference; it still sets the LambdaPlc field.
                LambdaPlc = new LambdaPLC(this);
                this.Add(LambdaPlc);

                this.Latch = new Latch(this);
                this.Add(this.Latch);

                this.LDFlyCut = new LDFlyCut(this);
                this.Add(this.LDFlyCut);

                this.SendTotalPulse = new SendTotalPulse(this);
                this.Add(this.SendTotalPulse);

            }

          
        }

        /// <summary>
        /// Returns the PortOffset entry for an X or Y port, or -1. The caller passes the bool
        /// property name without _Obj; the name must match a public property of this type and start
        /// with X or Y, and the key looked up is the name plus _Obj. Trace: X05 exists as a
        /// property, starts with X, and becomes the key X05_Obj. SX05 and Axis0_Alarm exist as
        /// properties but fail the prefix test, so they return -1 whatever PortOffset holds.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // Type.GetProperty returns null for a name that is not a public property, which gives
            // the first -1 case. A null portName makes GetProperty throw ArgumentNullException
            // instead of returning.
            if (this.GetType().GetProperty(portName) == null)
            {
                return -1;
            }
            // A name such as X00_Obj also passes both tests, because the _Obj property exists and
            // starts with X, but its lookup key then becomes X00_Obj_Obj.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                string key = portName + "_Obj";
                // ContainsKey guards the indexer, so an X or Y property without a PortOffset entry
                // falls through to -1 instead of throwing KeyNotFoundException.
                if (PortOffset.ContainsKey(key))
                {
                    return PortOffset[key];
                }
            }

            return -1;
        }
        #region 辅助变量、方法
        /// <summary>
        /// 端口名称对应的整数(高于该值的为Y口，低于该值的为X口，负值说明名称不对)
        /// </summary>
        static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                // Lazy creation: the dictionary is built on the first read, and the same instance
                // is returned on every later read. Callers receive the dictionary itself, not a
                // copy, so an entry changed through one caller is seen by all later callers.
                if (portPrefixBases == null)
                {
                    // X maps to 48 and Y to 40, the same numbers that the constructor passes as
                    // the fifth argument of X00_Obj and Y00_Obj.
                    portPrefixBases = new Dictionary<string, int>()
                  {
                    {"X", 48 },
                    {"Y", 40 },
                  };
                }
                return portPrefixBases;
            }
        }
        #endregion
        /// <summary>
        /// 设置端口仿真状态
        /// </summary>
        /// <param name="port"></param>
        /// <param name="emulate"></param>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            // The port string is used exactly as given, so it must name a property that holds a
            // BitPort, that is, the _Obj name such as X00_Obj. The short name X00 finds the bool
            // property, and the cast of that boxed bool to BitPort throws. A name with no property
            // makes GetProperty return null, so GetValue throws. Both failures land in the catch
            // below.
            try
            {
                BitPort prop = (BitPort)(this.GetType().GetProperty(port).GetValue(this, null));
                // Three-way mapping onto the Emulate flag, which accepts null. EMULATE_NULL clears
                // it to null, EMULATE_ON sets it to true, and any other enum value sets it to
                // false.
                if (EMULATE_STATE.EMULATE_NULL == emulate)
                {
                    prop.Emulate = null;
                }
                else
                {
                    prop.Emulate = (emulate == EMULATE_STATE.EMULATE_ON);
                }

            }
            catch (Exception ex)
            {
                // The rethrown exception carries only the original message, prefixed with the port
                // name. The original exception is not attached as InnerException, so its type and
                // stack trace are absent from the new one.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }
        /// <summary>
        /// 获取端口
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // Unlike SetPortEmulate, this method appends _Obj itself, so callers pass the
                // short name (X00 resolves to X00_Obj). An unknown name yields a null PropertyInfo
                // and the GetValue call throws. A property whose value is not a BitPort fails the
                // cast.
                return (BitPort)(this.GetType().GetProperty(port + "_Obj").GetValue(this, null));
            }
            catch (Exception ex)
            {
                // Uses the same wrapping and the same message text as SetPortEmulate, so the
                // message alone does not show which of the two methods failed.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }

        /// <summary>
        /// Input bit ports come in pairs: the _Obj property holds the port object, and the bool
        /// property beside it returns that object's Value. The object setter is private, so only
        /// this class assigns it. The bool setter has an empty body, so an assignment to it, even
        /// inside the class, changes nothing. The handwheel groups carry BitPortAttr(false, true,
        /// false).
        /// </summary>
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
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }
        /// <summary>
        /// The ratio bits follow the same pair pattern and attribute as the axis bits;
        /// Handwheel_Ratio below is a separate analog view, not built from these eight bits in this
        /// class.
        /// </summary>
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
        /// <summary>
        /// The alarm inputs are the only ports here whose BitPortAttr has true as its third value,
        /// (false, false, true).
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis0_Alarm_Obj { get; private set; }
        public bool Axis0_Alarm { get { return Axis0_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis1_Alarm_Obj { get; private set; }
        public bool Axis1_Alarm { get { return Axis1_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis2_Alarm_Obj { get; private set; }
        public bool Axis2_Alarm { get { return Axis2_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis3_Alarm_Obj { get; private set; }
        public bool Axis3_Alarm { get { return Axis3_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis4_Alarm_Obj { get; private set; }
        public bool Axis4_Alarm { get { return Axis4_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis5_Alarm_Obj { get; private set; }
        public bool Axis5_Alarm { get { return Axis5_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis6_Alarm_Obj { get; private set; }
        public bool Axis6_Alarm { get { return Axis6_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis7_Alarm_Obj { get; private set; }
        public bool Axis7_Alarm { get { return Axis7_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// Zero, hold-state and all output ports use BitPortAttr(false, false, false) and differ
        /// only in IsVisibility.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Zero_Obj { get; private set; }
        public bool Axis0_Zero { get { return Axis0_Zero_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Zero_Obj { get; private set; }
        public bool Axis1_Zero { get { return Axis1_Zero_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Zero_Obj { get; private set; }
        public bool Axis2_Zero { get { return Axis2_Zero_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Zero_Obj { get; private set; }
        public bool Axis3_Zero { get { return Axis3_Zero_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Zero_Obj { get; private set; }
        public bool Axis4_Zero { get { return Axis4_Zero_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Zero_Obj { get; private set; }
        public bool Axis5_Zero { get { return Axis5_Zero_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Zero_Obj { get; private set; }
        public bool Axis6_Zero { get { return Axis6_Zero_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Zero_Obj { get; private set; }
        public bool Axis7_Zero { get { return Axis7_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// X inputs carry BitPortAttr(true, true, false) with IsVisibility true. The SX group
        /// further down uses the same three values but sets IsVisibility to false.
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
        /// <summary>
        /// SX inputs are the hidden counterparts of X in the attribute: same three values,
        /// IsVisibility false. The bool views still read the port normally.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX00_Obj { get; private set; }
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
        /// Hold-state inputs read the ports numbered 80 to 87, the last eight entries of the input
        /// pointer block used in the constructor.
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
        /// <summary>
        /// Output bit ports: both the _Obj property and the bool property have public setters.
        /// Writing the bool stores into the current port object's Value, and reading it returns
        /// that same Value. Assigning a different object to the _Obj property makes the bool
        /// wrapper read and write the new object from then on. Assigning null makes the next use of
        /// the wrapper throw NullReferenceException.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_Enable_Obj { get; set; }
        public bool Axis0_Enable { get { return Axis0_Enable_Obj.Value; } set { Axis0_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_Enable_Obj { get; set; }
        public bool Axis1_Enable { get { return Axis1_Enable_Obj.Value; } set { Axis1_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_Enable_Obj { get; set; }
        public bool Axis2_Enable { get { return Axis2_Enable_Obj.Value; } set { Axis2_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_Enable_Obj { get; set; }
        public bool Axis3_Enable { get { return Axis3_Enable_Obj.Value; } set { Axis3_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_Enable_Obj { get; set; }
        public bool Axis4_Enable { get { return Axis4_Enable_Obj.Value; } set { Axis4_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_Enable_Obj { get; set; }
        public bool Axis5_Enable { get { return Axis5_Enable_Obj.Value; } set { Axis5_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_Enable_Obj { get; set; }
        public bool Axis6_Enable { get { return Axis6_Enable_Obj.Value; } set { Axis6_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_Enable_Obj { get; set; }
        public bool Axis7_Enable { get { return Axis7_Enable_Obj.Value; } set { Axis7_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_On_Obj { get; set; }
        public bool Axis0_On { get { return Axis0_On_Obj.Value; } set { Axis0_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_On_Obj { get; set; }
        public bool Axis1_On { get { return Axis1_On_Obj.Value; } set { Axis1_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_On_Obj { get; set; }
        public bool Axis2_On { get { return Axis2_On_Obj.Value; } set { Axis2_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_On_Obj { get; set; }
        public bool Axis3_On { get { return Axis3_On_Obj.Value; } set { Axis3_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_On_Obj { get; set; }
        public bool Axis4_On { get { return Axis4_On_Obj.Value; } set { Axis4_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_On_Obj { get; set; }
        public bool Axis5_On { get { return Axis5_On_Obj.Value; } set { Axis5_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_On_Obj { get; set; }
        public bool Axis6_On { get { return Axis6_On_Obj.Value; } set { Axis6_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_On_Obj { get; set; }
        public bool Axis7_On { get { return Axis7_On_Obj.Value; } set { Axis7_On_Obj.Value = value; } }
        /// <summary>
        /// Y outputs are the visible general outputs, and their getters read back the port object's
        /// Value rather than a separate cached bool.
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
        /// <summary>
        /// SY outputs set IsVisibility to false, the output-side match of the hidden SX inputs.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY00_Obj { get; set; }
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
        /// Alarm reset bits are plain outputs. Setting AxisN_AlarmReset to true stays true until
        /// something writes false, because nothing in this class clears it.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_AlarmReset_Obj { get; set; }
        public bool Axis0_AlarmReset { get { return Axis0_AlarmReset_Obj.Value; } set { Axis0_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_AlarmReset_Obj { get; set; }
        public bool Axis1_AlarmReset { get { return Axis1_AlarmReset_Obj.Value; } set { Axis1_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_AlarmReset_Obj { get; set; }
        public bool Axis2_AlarmReset { get { return Axis2_AlarmReset_Obj.Value; } set { Axis2_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_AlarmReset_Obj { get; set; }
        public bool Axis3_AlarmReset { get { return Axis3_AlarmReset_Obj.Value; } set { Axis3_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_AlarmReset_Obj { get; set; }
        public bool Axis4_AlarmReset { get { return Axis4_AlarmReset_Obj.Value; } set { Axis4_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_AlarmReset_Obj { get; set; }
        public bool Axis5_AlarmReset { get { return Axis5_AlarmReset_Obj.Value; } set { Axis5_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_AlarmReset_Obj { get; set; }
        public bool Axis6_AlarmReset { get { return Axis6_AlarmReset_Obj.Value; } set { Axis6_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_AlarmReset_Obj { get; set; }
        public bool Axis7_AlarmReset { get { return Axis7_AlarmReset_Obj.Value; } set { Axis7_AlarmReset_Obj.Value = value; } }
        /// <summary>
        /// Follow_OnOff is the single follow switch. It does not touch the Follow module field; the
        /// two are linked only by name in this class.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Follow_OnOff_Obj { get; set; }
        public bool Follow_OnOff { get { return Follow_OnOff_Obj.Value; } set { Follow_OnOff_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_HoldEnable_Obj { get; set; }
        public bool Axis0_HoldEnable { get { return Axis0_HoldEnable_Obj.Value; } set { Axis0_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_HoldEnable_Obj { get; set; }
        public bool Axis1_HoldEnable { get { return Axis1_HoldEnable_Obj.Value; } set { Axis1_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_HoldEnable_Obj { get; set; }
        public bool Axis2_HoldEnable { get { return Axis2_HoldEnable_Obj.Value; } set { Axis2_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_HoldEnable_Obj { get; set; }
        public bool Axis3_HoldEnable { get { return Axis3_HoldEnable_Obj.Value; } set { Axis3_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_HoldEnable_Obj { get; set; }
        public bool Axis4_HoldEnable { get { return Axis4_HoldEnable_Obj.Value; } set { Axis4_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_HoldEnable_Obj { get; set; }
        public bool Axis5_HoldEnable { get { return Axis5_HoldEnable_Obj.Value; } set { Axis5_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_HoldEnable_Obj { get; set; }
        public bool Axis6_HoldEnable { get { return Axis6_HoldEnable_Obj.Value; } set { Axis6_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_HoldEnable_Obj { get; set; }
        public bool Axis7_HoldEnable { get { return Axis7_HoldEnable_Obj.Value; } set { Axis7_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// Analog inputs expose the object and a typed view with a getter only. Each view casts
        /// Int64Value. Unlike the output views below, these read the port without checking Online.
        /// </summary>
        public InAnalogPort DrillStatus_Obj { get; private set; }
        /// <summary>
        /// Narrowing to int keeps the low 32 bits of Int64Value in an unchecked context, so for
        /// DrillStatus the range passed in the constructor (up to 255) always fits.
        /// </summary>
        public int DrillStatus { get { return (int)DrillStatus_Obj.Int64Value; } }
        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
        public int Handwheel_PulseCount { get { return (int)Handwheel_PulseCount_Obj.Int64Value; } }
        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        public int Handwheel_Ratio { get { return (int)Handwheel_Ratio_Obj.Int64Value; } }
        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
        /// <summary>
        /// Handwheel_AxisNo is the value that Handwheel_None tests against 0.
        /// </summary>
        public int Handwheel_AxisNo { get { return (int)Handwheel_AxisNo_Obj.Int64Value; } }
        public InAnalogPort FollowStatus_Obj { get; private set; }
        /// <summary>
        /// FollowStatus narrows to ushort, keeping only the low 16 bits of Int64Value in an
        /// unchecked context; for example, 65537 reads as 1.
        /// </summary>
        public ushort FollowStatus { get { return (ushort)FollowStatus_Obj.Int64Value; } }
        /// <summary>
        /// AVC is the double view of AVC_Obj. The getter returns 0 whenever Online is false,
        /// without reading the port; the setter writes regardless of Online. Setting AVC to 5.5
        /// while offline and reading it back therefore gives 0.
        /// </summary>
        public double AVC
        {
            get
            {
                if (!Online)
                { return 0; }

                // The cast to double is a no-op on DoubleValue; the value is returned as the port
                // holds it.
                return (double)(AVC_Obj.DoubleValue);
            }
            set
            {
                AVC_Obj.DoubleValue = (double)(value);
            }
        }
        public OutAnalogPort AVC_Obj { get; set; }
        /// <summary>
        /// AVC_Raw is an integer view of the same AVC_Obj, using Int64Value instead of DoubleValue,
        /// and writes through either view go to one port object. Reading casts to ushort, so in an
        /// unchecked context a stored 70000 reads as 4464 (70000 - 65536). Offline, it reads 0 like
        /// AVC.
        /// </summary>
        public ushort AVC_Raw
        {
            get
            {
                if (!Online)
                { return 0; }

                return (ushort)(AVC_Obj.Int64Value);
            }
            set
            {
                // A ushort always widens to long without loss, so every value from 0 to 65535
                // reaches the port unchanged.
                AVC_Obj.Int64Value = (long)(value);
            }
        }

        /// <summary>
        /// FollowHeight follows the AVC_Raw pattern on FollowHeight_Obj: it takes a ushort, widens
        /// it to long on write, and reads back as 0 while the controller is not Online.
        /// </summary>
        public ushort FollowHeight
        {
            get
            {
                if (!Online)
                { return 0; }

                return (ushort)(FollowHeight_Obj.Int64Value);
            }
            set
            {

                // Written even while offline; only the getter checks Online.
                FollowHeight_Obj.Int64Value = (long)(value);
            }

        }
        public OutAnalogPort FollowHeight_Obj { get; set; }

        /// <summary>
        /// FollowSpeed repeats the FollowHeight pattern on FollowSpeed_Obj: widened on write,
        /// truncated to 16 bits on read, and 0 while not Online.
        /// </summary>
        public ushort FollowSpeed
        {
            get
            {
                if (!Online)
                { return 0; }

                return (ushort)(FollowSpeed_Obj.Int64Value);
            }
            set
            {
                FollowSpeed_Obj.Int64Value = (long)(value);
            }

        }
        public OutAnalogPort FollowSpeed_Obj { get; set; }

        /// <summary>
        /// True when Handwheel_AxisNo reads 0. It inherits that property's behaviour, so it reads
        /// the port even while the controller is offline. Through the int cast, a raw value whose
        /// low 32 bits are all 0, such as 4294967296, also gives true.
        /// </summary>
        public bool Handwheel_None { get { return Handwheel_AxisNo == 0; } }

    }


}
