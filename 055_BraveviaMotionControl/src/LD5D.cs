/*==============================================================================
belows ID is text file line No, required by user guidance. Don't change!

$ID: Input-SourceFile

\Controller\Lambda\LD5D\LD5D.cs

$ID: Input-CFile

\Software\MainControl-LD5S\Software\emb\LD5D\Project\Device_LD5D.c

==============================================================================*/
using System;
using System.Collections.Generic;

using Device;

/*==============================================================================

基于朗达5,6轴控制器的标签类

==============================================================================*/
namespace Bravevia.MotionControl
{
    /// <summary>
    /// Models a motion controller board as named port objects on top of the Controller base class.
    /// The constructor fills a fixed table of bit inputs, bit outputs and analog ports, pointing
    /// each bit input at its own slot of the shared m_pInPortAttributes block. It then creates six
    /// helper modules and registers each with base.Add. Each bit port appears twice: an _Obj
    /// property holding the port object, and a bool wrapper that reads or writes its Value live.
    /// Reflection resolves ports by name: GetPortOffset takes a wrapper name and reads the
    /// inherited PortOffset map, SetPortEmulate takes an _Obj name, and GetBitPort appends _Obj
    /// itself.
    /// </summary>
    [ControllerSubClass("LD5D", "Lambda.dll", "Bravevia.MotionControl.LD5D", ControllerType.Controller, "朗达控制器", "Lambda  Controller", true)]
    public class LD5D : Controller
    {

        /// <summary>
        /// DrillTap and the five fields below are public fields assigned once in the constructor,
        /// after every port object exists. Each object is also passed to base.Add, which received
        /// the reference, so reassigning one of these fields later does not change the object that
        /// was registered.
        /// </summary>
        public DrillTap DrillTap;
        public LambdaPLC LambdaPlc;
        public Latch Latch;
        /// <summary>
        /// PortConfig is the only module built with an extra constructor argument, 100, which is
        /// passed through unchanged.
        /// </summary>
        public PortConfig PortConfig;
        public AbsEncoder AbsEncoder;
        public SendTotalPulse SendTotalPulse;

        private const string INMAP_CIPHER = "..2#114###.........";
        private const string OUTMAP_CIPHER = "..2#112#.....";
        private const string SYNOUTMAP_CIPHER = "2#.";

        #region 构造函数
        private const int NUMOF_AXIS = 5;

        //构造函数
        public LD5D(PhoenixBus bus, string name, int CtrlNum)
            :
            base(bus, name, CtrlNum, false)
        {

            // The bit ports are built inside an unsafe block because each input adds an offset to
            // m_pInPortAttributes. For every InBitPort that offset equals its fifth constructor
            // argument, e.g. Axis3_Alarm_Obj gets 32 + 03 = 35 and slot 35; OutBitPorts pass null
            // instead. The input slots used are 0–15 SX, 16–23 ratio, 24–31 handwheel axis, 32–39
            // alarm, 40–47 zero, 48–75 X00–X27 and 80–87 EX_X; no input takes 76–79. The wrappers
            // dereference these objects without null checks, so this block must finish before any
            // wrapper is read.
            unsafe
            {
                //手轮连接轴类型//LD5D.c +172
                Handwheel_Axis0_Obj = new InBitPort(this, ("Handwheel_Axis0_Obj"), 8, -1, 24 + 00, (((m_pInPortAttributes)) + 24));

                //手轮连接轴类型//LD5D.c +173
                Handwheel_Axis1_Obj = new InBitPort(this, ("Handwheel_Axis1_Obj"), 9, -1, 24 + 01, (((m_pInPortAttributes)) + 25));

                //手轮连接轴类型//LD5D.c +174
                Handwheel_Axis2_Obj = new InBitPort(this, ("Handwheel_Axis2_Obj"), 10, -1, 24 + 02, (((m_pInPortAttributes)) + 26));

                //手轮连接轴类型//LD5D.c +175
                Handwheel_Axis3_Obj = new InBitPort(this, ("Handwheel_Axis3_Obj"), 11, -1, 24 + 03, (((m_pInPortAttributes)) + 27));

                //手轮连接轴类型//LD5D.c +176
                Handwheel_Axis4_Obj = new InBitPort(this, ("Handwheel_Axis4_Obj"), 12, -1, 24 + 04, (((m_pInPortAttributes)) + 28));

                //手轮连接轴类型//LD5D.c +177
                Handwheel_Axis5_Obj = new InBitPort(this, ("Handwheel_Axis5_Obj"), 13, -1, 24 + 05, (((m_pInPortAttributes)) + 29));

                //手轮连接轴类型//LD5D.c +178
                Handwheel_Axis6_Obj = new InBitPort(this, ("Handwheel_Axis6_Obj"), 14, -1, 24 + 06, (((m_pInPortAttributes)) + 30));

                //手轮连接轴类型//LD5D.c +179
                Handwheel_Axis7_Obj = new InBitPort(this, ("Handwheel_Axis7_Obj"), 15, -1, 24 + 07, (((m_pInPortAttributes)) + 31));

                //手轮倍率//LD5D.c +186
                Handwheel_Ratio0_Obj = new InBitPort(this, ("Handwheel_Ratio0_Obj"), 0, -1, 16 + 00, (((m_pInPortAttributes)) + 16));

                //手轮倍率//LD5D.c +187
                Handwheel_Ratio1_Obj = new InBitPort(this, ("Handwheel_Ratio1_Obj"), 1, -1, 16 + 01, (((m_pInPortAttributes)) + 17));

                //手轮倍率//LD5D.c +188
                Handwheel_Ratio2_Obj = new InBitPort(this, ("Handwheel_Ratio2_Obj"), 2, -1, 16 + 02, (((m_pInPortAttributes)) + 18));

                //手轮倍率//LD5D.c +189
                Handwheel_Ratio3_Obj = new InBitPort(this, ("Handwheel_Ratio3_Obj"), 3, -1, 16 + 03, (((m_pInPortAttributes)) + 19));

                //手轮倍率//LD5D.c +190
                Handwheel_Ratio4_Obj = new InBitPort(this, ("Handwheel_Ratio4_Obj"), 4, -1, 16 + 04, (((m_pInPortAttributes)) + 20));

                //手轮倍率//LD5D.c +191
                Handwheel_Ratio5_Obj = new InBitPort(this, ("Handwheel_Ratio5_Obj"), 5, -1, 16 + 05, (((m_pInPortAttributes)) + 21));

                //手轮倍率//LD5D.c +192
                Handwheel_Ratio6_Obj = new InBitPort(this, ("Handwheel_Ratio6_Obj"), 6, -1, 16 + 06, (((m_pInPortAttributes)) + 22));

                //手轮倍率//LD5D.c +193
                Handwheel_Ratio7_Obj = new InBitPort(this, ("Handwheel_Ratio7_Obj"), 7, -1, 16 + 07, (((m_pInPortAttributes)) + 23));

                //伺服报警, 有伺服使能情况下才有效//LD5D.c +557
                Axis0_Alarm_Obj = new InBitPort(this, ("Axis0_Alarm_Obj"), 16, -1, 32 + 00, (((m_pInPortAttributes)) + 32));

                //伺服报警, 有伺服使能情况下才有效//LD5D.c +561
                Axis1_Alarm_Obj = new InBitPort(this, ("Axis1_Alarm_Obj"), 17, -1, 32 + 01, (((m_pInPortAttributes)) + 33));

                //伺服报警, 有伺服使能情况下才有效//LD5D.c +565
                Axis2_Alarm_Obj = new InBitPort(this, ("Axis2_Alarm_Obj"), 18, -1, 32 + 02, (((m_pInPortAttributes)) + 34));

                //伺服报警, 有伺服使能情况下才有效//LD5D.c +569
                Axis3_Alarm_Obj = new InBitPort(this, ("Axis3_Alarm_Obj"), 19, -1, 32 + 03, (((m_pInPortAttributes)) + 35));

                //伺服报警, 有伺服使能情况下才有效//LD5D.c +573
                Axis4_Alarm_Obj = new InBitPort(this, ("Axis4_Alarm_Obj"), 20, -1, 32 + 04, (((m_pInPortAttributes)) + 36));

                //伺服报警, 有伺服使能情况下才有效//LD5D.c +577
                Axis5_Alarm_Obj = new InBitPort(this, ("Axis5_Alarm_Obj"), 21, -1, 32 + 05, (((m_pInPortAttributes)) + 37));

                //伺服报警, 有伺服使能情况下才有效//LD5D.c +581
                Axis6_Alarm_Obj = new InBitPort(this, ("Axis6_Alarm_Obj"), 22, -1, 32 + 06, (((m_pInPortAttributes)) + 38));

                //伺服报警, 有伺服使能情况下才有效//LD5D.c +585
                Axis7_Alarm_Obj = new InBitPort(this, ("Axis7_Alarm_Obj"), 23, -1, 32 + 07, (((m_pInPortAttributes)) + 39));

                //伺服原点, 有伺服使能情况下才有效//LD5D.c +654
                Axis0_Zero_Obj = new InBitPort(this, ("Axis0_Zero_Obj"), 24, -1, 40 + 00, (((m_pInPortAttributes)) + 40));

                //伺服原点, 有伺服使能情况下才有效//LD5D.c +658
                Axis1_Zero_Obj = new InBitPort(this, ("Axis1_Zero_Obj"), 25, -1, 40 + 01, (((m_pInPortAttributes)) + 41));

                //伺服原点, 有伺服使能情况下才有效//LD5D.c +662
                Axis2_Zero_Obj = new InBitPort(this, ("Axis2_Zero_Obj"), 26, -1, 40 + 02, (((m_pInPortAttributes)) + 42));

                //伺服原点, 有伺服使能情况下才有效//LD5D.c +666
                Axis3_Zero_Obj = new InBitPort(this, ("Axis3_Zero_Obj"), 27, -1, 40 + 03, (((m_pInPortAttributes)) + 43));

                //伺服原点, 有伺服使能情况下才有效//LD5D.c +670
                Axis4_Zero_Obj = new InBitPort(this, ("Axis4_Zero_Obj"), 28, -1, 40 + 04, (((m_pInPortAttributes)) + 44));

                //伺服原点, 有伺服使能情况下才有效//LD5D.c +674
                Axis5_Zero_Obj = new InBitPort(this, ("Axis5_Zero_Obj"), 29, -1, 40 + 05, (((m_pInPortAttributes)) + 45));

                //伺服原点, 有伺服使能情况下才有效//LD5D.c +678
                Axis6_Zero_Obj = new InBitPort(this, ("Axis6_Zero_Obj"), 30, -1, 40 + 06, (((m_pInPortAttributes)) + 46));

                //伺服原点, 有伺服使能情况下才有效//LD5D.c +682
                Axis7_Zero_Obj = new InBitPort(this, ("Axis7_Zero_Obj"), 31, -1, 40 + 07, (((m_pInPortAttributes)) + 47));

                //18针航插控制器X00输入//LD5D.c +707
                X00_Obj = new InBitPort(this, ("X00_Obj"), 32, 52, 48 + 00, (((m_pInPortAttributes)) + 48));

                //18针航插控制器X01输入//LD5D.c +708
                X01_Obj = new InBitPort(this, ("X01_Obj"), 33, 53, 48 + 01, (((m_pInPortAttributes)) + 49));

                //18针航插控制器X02输入//LD5D.c +709
                X02_Obj = new InBitPort(this, ("X02_Obj"), 34, 54, 48 + 02, (((m_pInPortAttributes)) + 50));

                //18针航插控制器X03输入//LD5D.c +710
                X03_Obj = new InBitPort(this, ("X03_Obj"), 35, 55, 48 + 03, (((m_pInPortAttributes)) + 51));

                //18针航插控制器X04输入//LD5D.c +711
                X04_Obj = new InBitPort(this, ("X04_Obj"), 36, 56, 48 + 04, (((m_pInPortAttributes)) + 52));

                //18针航插控制器X05输入//LD5D.c +712
                X05_Obj = new InBitPort(this, ("X05_Obj"), 37, 57, 48 + 05, (((m_pInPortAttributes)) + 53));

                //18针航插控制器X06输入//LD5D.c +713
                X06_Obj = new InBitPort(this, ("X06_Obj"), 38, 58, 48 + 06, (((m_pInPortAttributes)) + 54));

                //18针航插控制器X07输入//LD5D.c +714
                X07_Obj = new InBitPort(this, ("X07_Obj"), 39, 59, 48 + 07, (((m_pInPortAttributes)) + 55));

                //18针航插控制器X08输入//LD5D.c +715
                X08_Obj = new InBitPort(this, ("X08_Obj"), 40, 60, 48 + 08, (((m_pInPortAttributes)) + 56));

                //18针航插控制器X09输入//LD5D.c +716
                X09_Obj = new InBitPort(this, ("X09_Obj"), 41, 61, 48 + 09, (((m_pInPortAttributes)) + 57));

                //18针航插控制器X10输入//LD5D.c +717
                X10_Obj = new InBitPort(this, ("X10_Obj"), 42, 62, 48 + 10, (((m_pInPortAttributes)) + 58));

                //18针航插控制器X11输入//LD5D.c +718
                X11_Obj = new InBitPort(this, ("X11_Obj"), 43, 63, 48 + 11, (((m_pInPortAttributes)) + 59));

                //18针航插控制器X12输入//LD5D.c +719
                X12_Obj = new InBitPort(this, ("X12_Obj"), 44, 64, 48 + 12, (((m_pInPortAttributes)) + 60));

                //18针航插控制器X13输入//LD5D.c +720
                X13_Obj = new InBitPort(this, ("X13_Obj"), 45, 65, 48 + 13, (((m_pInPortAttributes)) + 61));

                //18针航插控制器X14输入//LD5D.c +721
                X14_Obj = new InBitPort(this, ("X14_Obj"), 46, 66, 48 + 14, (((m_pInPortAttributes)) + 62));

                //18针航插控制器X15输入//LD5D.c +722
                X15_Obj = new InBitPort(this, ("X15_Obj"), 47, 67, 48 + 15, (((m_pInPortAttributes)) + 63));

                //18针航插控制器X16输入//LD5D.c +723
                X16_Obj = new InBitPort(this, ("X16_Obj"), 48, 68, 48 + 16, (((m_pInPortAttributes)) + 64));

                //18针航插控制器X17输入//LD5D.c +724
                X17_Obj = new InBitPort(this, ("X17_Obj"), 49, 69, 48 + 17, (((m_pInPortAttributes)) + 65));

                //18针航插控制器X18输入//LD5D.c +725
                X18_Obj = new InBitPort(this, ("X18_Obj"), 50, 70, 48 + 18, (((m_pInPortAttributes)) + 66));

                //18针航插控制器X19输入//LD5D.c +726
                X19_Obj = new InBitPort(this, ("X19_Obj"), 51, 71, 48 + 19, (((m_pInPortAttributes)) + 67));

                //18针航插控制器X20输入//LD5D.c +727
                X20_Obj = new InBitPort(this, ("X20_Obj"), 52, 72, 48 + 20, (((m_pInPortAttributes)) + 68));

                //18针航插控制器X21输入//LD5D.c +728
                X21_Obj = new InBitPort(this, ("X21_Obj"), 53, 73, 48 + 21, (((m_pInPortAttributes)) + 69));

                //18针航插控制器X22输入//LD5D.c +729
                X22_Obj = new InBitPort(this, ("X22_Obj"), 54, 74, 48 + 22, (((m_pInPortAttributes)) + 70));

                //18针航插控制器X23输入//LD5D.c +730
                X23_Obj = new InBitPort(this, ("X23_Obj"), 55, 75, 48 + 23, (((m_pInPortAttributes)) + 71));

                //18针航插控制器X24输入//LD5D.c +731
                X24_Obj = new InBitPort(this, ("X24_Obj"), 56, 76, 48 + 24, (((m_pInPortAttributes)) + 72));

                //18针航插控制器X25输入//LD5D.c +732
                X25_Obj = new InBitPort(this, ("X25_Obj"), 57, 77, 48 + 25, (((m_pInPortAttributes)) + 73));

                //18针航插控制器X26输入//LD5D.c +733
                X26_Obj = new InBitPort(this, ("X26_Obj"), 58, 78, 48 + 26, (((m_pInPortAttributes)) + 74));

                //18针航插控制器X27输入//LD5D.c +734
                X27_Obj = new InBitPort(this, ("X27_Obj"), 59, 79, 48 + 27, (((m_pInPortAttributes)) + 75));

                //SX输入//LD5D.c +1698
                SX00_Obj = new InBitPort(this, ("SX00_Obj"), -1, -1, 0 + 00, (((m_pInPortAttributes)) + 0));

                //SX输入//LD5D.c +1699
                SX01_Obj = new InBitPort(this, ("SX01_Obj"), -1, -1, 0 + 01, (((m_pInPortAttributes)) + 1));

                //SX输入//LD5D.c +1700
                SX02_Obj = new InBitPort(this, ("SX02_Obj"), -1, -1, 0 + 02, (((m_pInPortAttributes)) + 2));

                //SX输入//LD5D.c +1701
                SX03_Obj = new InBitPort(this, ("SX03_Obj"), -1, -1, 0 + 03, (((m_pInPortAttributes)) + 3));

                //SX输入//LD5D.c +1702
                SX04_Obj = new InBitPort(this, ("SX04_Obj"), -1, -1, 0 + 04, (((m_pInPortAttributes)) + 4));

                //SX输入//LD5D.c +1703
                SX05_Obj = new InBitPort(this, ("SX05_Obj"), -1, -1, 0 + 05, (((m_pInPortAttributes)) + 5));

                //SX输入//LD5D.c +1704
                SX06_Obj = new InBitPort(this, ("SX06_Obj"), -1, -1, 0 + 06, (((m_pInPortAttributes)) + 6));

                //SX输入//LD5D.c +1705
                SX07_Obj = new InBitPort(this, ("SX07_Obj"), -1, -1, 0 + 07, (((m_pInPortAttributes)) + 7));

                //SX输入//LD5D.c +1706
                SX08_Obj = new InBitPort(this, ("SX08_Obj"), -1, -1, 0 + 08, (((m_pInPortAttributes)) + 8));

                //SX输入//LD5D.c +1707
                SX09_Obj = new InBitPort(this, ("SX09_Obj"), -1, -1, 0 + 09, (((m_pInPortAttributes)) + 9));

                //SX输入//LD5D.c +1708
                SX10_Obj = new InBitPort(this, ("SX10_Obj"), -1, -1, 0 + 10, (((m_pInPortAttributes)) + 10));

                //SX输入//LD5D.c +1709
                SX11_Obj = new InBitPort(this, ("SX11_Obj"), -1, -1, 0 + 11, (((m_pInPortAttributes)) + 11));

                //SX输入//LD5D.c +1710
                SX12_Obj = new InBitPort(this, ("SX12_Obj"), -1, -1, 0 + 12, (((m_pInPortAttributes)) + 12));

                //SX输入//LD5D.c +1711
                SX13_Obj = new InBitPort(this, ("SX13_Obj"), -1, -1, 0 + 13, (((m_pInPortAttributes)) + 13));

                //SX输入//LD5D.c +1712
                SX14_Obj = new InBitPort(this, ("SX14_Obj"), -1, -1, 0 + 14, (((m_pInPortAttributes)) + 14));

                //SX输入//LD5D.c +1713
                SX15_Obj = new InBitPort(this, ("SX15_Obj"), -1, -1, 0 + 15, (((m_pInPortAttributes)) + 15));

                //DB9外扩X输入//LD5D.c +1756
                EX_X00_Obj = new InBitPort(this, ("EX_X00_Obj"), -1, 84, 80 + 00, (((m_pInPortAttributes)) + 80));

                //DB9外扩X输入//LD5D.c +1757
                EX_X01_Obj = new InBitPort(this, ("EX_X01_Obj"), -1, 85, 80 + 01, (((m_pInPortAttributes)) + 81));

                //DB9外扩X输入//LD5D.c +1758
                EX_X02_Obj = new InBitPort(this, ("EX_X02_Obj"), -1, 86, 80 + 02, (((m_pInPortAttributes)) + 82));

                //DB9外扩X输入//LD5D.c +1759
                EX_X03_Obj = new InBitPort(this, ("EX_X03_Obj"), -1, 87, 80 + 03, (((m_pInPortAttributes)) + 83));

                //DB9外扩X输入//LD5D.c +1760
                EX_X04_Obj = new InBitPort(this, ("EX_X04_Obj"), -1, 88, 80 + 04, (((m_pInPortAttributes)) + 84));

                //DB9外扩X输入//LD5D.c +1761
                EX_X05_Obj = new InBitPort(this, ("EX_X05_Obj"), -1, 89, 80 + 05, (((m_pInPortAttributes)) + 85));

                //DB9外扩X输入//LD5D.c +1762
                EX_X06_Obj = new InBitPort(this, ("EX_X06_Obj"), -1, 90, 80 + 06, (((m_pInPortAttributes)) + 86));

                //DB9外扩X输入//LD5D.c +1763
                EX_X07_Obj = new InBitPort(this, ("EX_X07_Obj"), -1, 91, 80 + 07, (((m_pInPortAttributes)) + 87));

                //伺服使能, 有伺服使能情况下才有效//LD5D.c +899
                Axis0_Enable_Obj = new OutBitPort(this, ("Axis0_Enable_Obj"), -1, 20, 16 + 00, (null));

                //伺服使能, 有伺服使能情况下才有效//LD5D.c +903
                Axis1_Enable_Obj = new OutBitPort(this, ("Axis1_Enable_Obj"), -1, 21, 16 + 01, (null));

                //伺服使能, 有伺服使能情况下才有效//LD5D.c +907
                Axis2_Enable_Obj = new OutBitPort(this, ("Axis2_Enable_Obj"), -1, 22, 16 + 02, (null));

                //伺服使能, 有伺服使能情况下才有效//LD5D.c +911
                Axis3_Enable_Obj = new OutBitPort(this, ("Axis3_Enable_Obj"), -1, 23, 16 + 03, (null));

                //伺服使能, 有伺服使能情况下才有效//LD5D.c +915
                Axis4_Enable_Obj = new OutBitPort(this, ("Axis4_Enable_Obj"), -1, 24, 16 + 04, (null));

                //伺服使能, 有伺服使能情况下才有效//LD5D.c +919
                Axis5_Enable_Obj = new OutBitPort(this, ("Axis5_Enable_Obj"), -1, 25, 16 + 05, (null));

                //伺服使能, 有伺服使能情况下才有效//LD5D.c +923
                Axis6_Enable_Obj = new OutBitPort(this, ("Axis6_Enable_Obj"), -1, 26, 16 + 06, (null));

                //伺服使能, 有伺服使能情况下才有效//LD5D.c +927
                Axis7_Enable_Obj = new OutBitPort(this, ("Axis7_Enable_Obj"), -1, 27, 16 + 07, (null));

                //伺服使能, 与上面伺服使能并行使用//LD5D.c +401
                Axis0_On_Obj = new OutBitPort(this, ("Axis0_On_Obj"), -1, 28, 24 + 00, (null));

                //伺服使能, 与上面伺服使能并行使用//LD5D.c +404
                Axis1_On_Obj = new OutBitPort(this, ("Axis1_On_Obj"), -1, 29, 24 + 01, (null));

                //伺服使能, 与上面伺服使能并行使用//LD5D.c +407
                Axis2_On_Obj = new OutBitPort(this, ("Axis2_On_Obj"), -1, 30, 24 + 02, (null));

                //伺服使能, 与上面伺服使能并行使用//LD5D.c +410
                Axis3_On_Obj = new OutBitPort(this, ("Axis3_On_Obj"), -1, 31, 24 + 03, (null));

                //伺服使能, 与上面伺服使能并行使用//LD5D.c +413
                Axis4_On_Obj = new OutBitPort(this, ("Axis4_On_Obj"), -1, 32, 24 + 04, (null));

                //伺服使能, 与上面伺服使能并行使用//LD5D.c +416
                Axis5_On_Obj = new OutBitPort(this, ("Axis5_On_Obj"), -1, 33, 24 + 05, (null));

                //伺服使能, 与上面伺服使能并行使用//LD5D.c +419
                Axis6_On_Obj = new OutBitPort(this, ("Axis6_On_Obj"), -1, 34, 24 + 06, (null));

                //伺服使能, 与上面伺服使能并行使用//LD5D.c +422
                Axis7_On_Obj = new OutBitPort(this, ("Axis7_On_Obj"), -1, 35, 24 + 07, (null));

                //18针航插控制器Y00输出//LD5D.c +767
                Y00_Obj = new OutBitPort(this, ("Y00_Obj"), 80, 44, 32 + 08, (null));

                //18针航插控制器Y01输出//LD5D.c +772
                Y01_Obj = new OutBitPort(this, ("Y01_Obj"), 81, 45, 32 + 09, (null));

                //18针航插控制器Y02输出//LD5D.c +777
                Y02_Obj = new OutBitPort(this, ("Y02_Obj"), 82, 46, 32 + 10, (null));

                //18针航插控制器Y03输出//LD5D.c +782
                Y03_Obj = new OutBitPort(this, ("Y03_Obj"), 83, 47, 32 + 11, (null));

                //18针航插控制器Y04输出//LD5D.c +787
                Y04_Obj = new OutBitPort(this, ("Y04_Obj"), 84, 48, 32 + 12, (null));

                //18针航插控制器Y05输出//LD5D.c +792
                Y05_Obj = new OutBitPort(this, ("Y05_Obj"), 85, 49, 32 + 13, (null));

                //18针航插控制器Y06输出//LD5D.c +797
                Y06_Obj = new OutBitPort(this, ("Y06_Obj"), 86, 50, 32 + 14, (null));

                //18针航插控制器Y07输出//LD5D.c +802
                Y07_Obj = new OutBitPort(this, ("Y07_Obj"), 87, 51, 32 + 15, (null));

                //SY输出//LD5D.c +1049
                SY00_Obj = new OutBitPort(this, ("SY00_Obj"), 64, -1, 0 + 00, (null));

                //SY输出//LD5D.c +1051
                SY01_Obj = new OutBitPort(this, ("SY01_Obj"), 65, -1, 0 + 01, (null));

                //SY输出//LD5D.c +1053
                SY02_Obj = new OutBitPort(this, ("SY02_Obj"), 66, -1, 0 + 02, (null));

                //SY输出//LD5D.c +1055
                SY03_Obj = new OutBitPort(this, ("SY03_Obj"), 67, -1, 0 + 03, (null));

                //SY输出//LD5D.c +1057
                SY04_Obj = new OutBitPort(this, ("SY04_Obj"), 68, -1, 0 + 04, (null));

                //SY输出//LD5D.c +1059
                SY05_Obj = new OutBitPort(this, ("SY05_Obj"), 69, -1, 0 + 05, (null));

                //SY输出//LD5D.c +1061
                SY06_Obj = new OutBitPort(this, ("SY06_Obj"), 70, -1, 0 + 06, (null));

                //SY输出//LD5D.c +1063
                SY07_Obj = new OutBitPort(this, ("SY07_Obj"), 71, -1, 0 + 07, (null));

                //SY输出//LD5D.c +1065
                SY08_Obj = new OutBitPort(this, ("SY08_Obj"), 72, -1, 0 + 08, (null));

                //SY输出//LD5D.c +1067
                SY09_Obj = new OutBitPort(this, ("SY09_Obj"), 73, -1, 0 + 09, (null));

                //SY输出//LD5D.c +1069
                SY10_Obj = new OutBitPort(this, ("SY10_Obj"), 74, -1, 0 + 10, (null));

                //SY输出//LD5D.c +1071
                SY11_Obj = new OutBitPort(this, ("SY11_Obj"), 75, -1, 0 + 11, (null));

                //SY输出//LD5D.c +1073
                SY12_Obj = new OutBitPort(this, ("SY12_Obj"), 76, -1, 0 + 12, (null));

                //SY输出//LD5D.c +1075
                SY13_Obj = new OutBitPort(this, ("SY13_Obj"), 77, -1, 0 + 13, (null));

                //SY输出//LD5D.c +1077
                SY14_Obj = new OutBitPort(this, ("SY14_Obj"), 78, -1, 0 + 14, (null));

                //SY输出//LD5D.c +1079
                SY15_Obj = new OutBitPort(this, ("SY15_Obj"), 79, -1, 0 + 15, (null));

                //DB9外扩Y输出//LD5D.c +1082
                EX_Y00_Obj = new OutBitPort(this, ("EX_Y00_Obj"), -1, 52, 48 + 00, (null));

                //DB9外扩Y输出//LD5D.c +1085
                EX_Y01_Obj = new OutBitPort(this, ("EX_Y01_Obj"), -1, 53, 48 + 01, (null));

                //DB9外扩Y输出//LD5D.c +1088
                EX_Y02_Obj = new OutBitPort(this, ("EX_Y02_Obj"), -1, 54, 48 + 02, (null));

                //DB9外扩Y输出//LD5D.c +1091
                EX_Y03_Obj = new OutBitPort(this, ("EX_Y03_Obj"), -1, 55, 48 + 03, (null));

                //DB9外扩Y输出//LD5D.c +1094
                EX_Y04_Obj = new OutBitPort(this, ("EX_Y04_Obj"), -1, 56, 48 + 04, (null));

                //DB9外扩Y输出//LD5D.c +1097
                EX_Y05_Obj = new OutBitPort(this, ("EX_Y05_Obj"), -1, 57, 48 + 05, (null));

                //DB9外扩Y输出//LD5D.c +1100
                EX_Y06_Obj = new OutBitPort(this, ("EX_Y06_Obj"), -1, 58, 48 + 06, (null));

                //DB9外扩Y输出//LD5D.c +1103
                EX_Y07_Obj = new OutBitPort(this, ("EX_Y07_Obj"), -1, 59, 48 + 07, (null));

                //伺服报警复位, 与伺服使能并行使用//LD5D.c +999
                Axis0_AlarmReset_Obj = new OutBitPort(this, ("Axis0_AlarmReset_Obj"), -1, 36, 32 + 00, (null));

                //伺服报警复位, 与伺服使能并行使用//LD5D.c +1002
                Axis1_AlarmReset_Obj = new OutBitPort(this, ("Axis1_AlarmReset_Obj"), -1, 37, 32 + 01, (null));

                //伺服报警复位, 与伺服使能并行使用//LD5D.c +1005
                Axis2_AlarmReset_Obj = new OutBitPort(this, ("Axis2_AlarmReset_Obj"), -1, 38, 32 + 02, (null));

                //伺服报警复位, 与伺服使能并行使用//LD5D.c +1008
                Axis3_AlarmReset_Obj = new OutBitPort(this, ("Axis3_AlarmReset_Obj"), -1, 39, 32 + 03, (null));

                //伺服报警复位, 与伺服使能并行使用//LD5D.c +1011
                Axis4_AlarmReset_Obj = new OutBitPort(this, ("Axis4_AlarmReset_Obj"), -1, 40, 32 + 04, (null));

                //伺服报警复位, 与伺服使能并行使用//LD5D.c +1014
                Axis5_AlarmReset_Obj = new OutBitPort(this, ("Axis5_AlarmReset_Obj"), -1, 41, 32 + 05, (null));

                //伺服报警复位, 与伺服使能并行使用//LD5D.c +1017
                Axis6_AlarmReset_Obj = new OutBitPort(this, ("Axis6_AlarmReset_Obj"), -1, 42, 32 + 06, (null));

                //伺服报警复位, 与伺服使能并行使用//LD5D.c +1020
                Axis7_AlarmReset_Obj = new OutBitPort(this, ("Axis7_AlarmReset_Obj"), -1, 43, 32 + 07, (null));

                //攻丝电压状态//LD5D.c +2073
                DrillStatus_Obj = new InAnalogPort(this, ("DrillStatus_Obj"), (byte)0, (byte)5, (1), false, 0, 0, 0, 255);

                //手轮测量//LD5D.c +2079
                Handwheel_PulseCount_Obj = new InAnalogPort(this, ("Handwheel_PulseCount_Obj"), (byte)1, (byte)6, (4), false, 0, 0, 0, 4.294967295E9);

                //手轮倍率//LD5D.c +2080
                Handwheel_Ratio_Obj = new InAnalogPort(this, ("Handwheel_Ratio_Obj"), (byte)2, (byte)10, (1), false, 0, 0, 0, 10);

                //手轮轴类型//LD5D.c +2081
                Handwheel_AxisNo_Obj = new InAnalogPort(this, ("Handwheel_AxisNo_Obj"), (byte)3, (byte)11, (1), false, 0, 0, 0, 10);

                //高频电压控制量//LD5D.c +2066
                AVC_Obj = new OutAnalogPort(this, ("AVC_Obj"), (byte)0, (byte)6, (2), false, 0, 10);

            }

            // The modules are created only after the unsafe block, so each receives a controller
            // whose port properties are already assigned. Each module is constructed with this
            // controller as its argument and registered right away.
            DrillTap = new DrillTap(this);
            // base.Add registers the module with the Controller base, while the public field keeps
            // a direct reference to the same instance.
            base.Add(DrillTap);

            LambdaPlc = new LambdaPLC(this);
            // Uses the same create-then-Add pairing as DrillTap.
            base.Add(LambdaPlc);


            Latch = new Latch(this);
            base.Add(Latch);

            // 100 is the only extra argument any module receives here.
            PortConfig = new PortConfig(this, 100);
            base.Add(PortConfig);

            AbsEncoder = new AbsEncoder(this);
            base.Add(AbsEncoder);

            // This is the last module registered; the constructor ends once it is added.
            SendTotalPulse = new SendTotalPulse(this);
            base.Add(SendTotalPulse);
        }






        #endregion


        #region 主卡中6个伺服轴接口

        /// <summary>
        /// X-当前主卡功能中针对X与Y的增加偏移，以便用来作为虚拟IO使用
        /// 有些功能中需要对X有偏移的需要引用
        /// </summary>
        /// <param name="portName"></param>
        /// <returns></returns>
        public override int GetPortOffset(string portName)
        {
            // Reflection on the runtime type checks that portName names a public property. Callers
            // pass the wrapper form such as "X05", not "X05_Obj". Any public property passes this
            // check, whether or not it is a port, and a null portName makes GetProperty throw
            // ArgumentNullException instead of returning -1.
            if (GetType().GetProperty(portName) == null)//检查出在输入输出中没有找到，是错误的端口名称
            {
                // -1 marks a name with no matching property.
                return -1;
            }


            // Only names starting with an upper-case X or Y can have an offset. "SX00", "SY00" and
            // "EX_X00" start with S or E and fall through to -1, as do lower-case names such as
            // "x00".
            if (portName.StartsWith("X") || portName.StartsWith("Y"))

            {
                // For example, "Y03" becomes "Y03_Obj", the key form used for the PortOffset
                // lookup.
                string offsetName = portName + "_Obj";

                // PortOffset comes from the base class. A name whose port exists but has no entry
                // there also ends at -1.
                if (PortOffset.ContainsKey(offsetName))
                {
                    // Returns the stored offset unchanged.
                    return PortOffset[offsetName];
                }
            }
            // The same -1 covers both an unknown name and a port with no offset entry, so a caller
            // cannot tell the two apart from the result alone.
            return -1;//检查出在输入输出中没有找到，是错误的端口名称
        }

        /// <summary>
        /// Backing field for PortPrefixBases. It is static, so one map is shared by every LD5D
        /// instance, and it stays null until the property is first read.
        /// </summary>
        private static Dictionary<string, int> portPrefixBases;

        /// <summary>
        /// Lazily built map from a port-name prefix to a base number, private and filled once with
        /// two entries.
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                // The first read creates and fills the dictionary; later reads skip straight to
                // the return.
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    // "X" maps to 48, the same number X00_Obj was built with as its fifth argument
                    // (48 + 00).
                    portPrefixBases.Add("X", 48);
                    // "Y" maps to 40, matching Y00_Obj's fifth argument 32 + 08 = 40; Y01 through
                    // Y07 continue at 41 through 47.
                    portPrefixBases.Add("Y", 40);
                }
                // Every read after the first returns this same instance.
                return portPrefixBases;
            }
        }

        /// <summary>
        /// 设置测试模式，如果端口未初始化成功将无效
        /// </summary>
        /// <param name="port">端口名</param>
        /// <param name="emulate">测试模式</param>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            // Any failure in the lookup, cast or assignment lands in the catch below and is
            // rethrown with the port name.
            try
            {
                // port must be the exact _Obj property name, e.g. "X00_Obj". An unknown name
                // yields a null PropertyInfo and a NullReferenceException. "X00" resolves the bool
                // wrapper, whose boxed value fails the cast to BitPort.
                BitPort b = (BitPort)GetType().GetProperty(port).GetValue(this, null);
                // Three-way mapping: EMULATE_NULL clears emulation, EMULATE_ON sets true, and any
                // other state sets false.
                if (EMULATE_STATE.EMULATE_NULL == emulate)
                {
                    // null means no emulated value is forced on the port.
                    b.Emulate = null;
                }
                else
                {
                    // For example, EMULATE_ON stores true; any non-null state other than
                    // EMULATE_ON stores false.
                    b.Emulate = emulate == EMULATE_STATE.EMULATE_ON;
                }
            }
            catch (Exception ex)
            {
                // The new Exception carries only the text 设置 + port + 失败， + the inner message. The
                // original exception type, stack trace and inner reference are not kept.
                throw (new Exception("设置" + port + "失败，" + ex.Message));
            }
        }

        /// <summary>
        /// 获取指定端口
        /// </summary>
        /// <param name="port">端口名</param>
        /// <returns>端口</returns>
        public override BitPort GetBitPort(string port)
        {
            // Unlike SetPortEmulate, this method takes the short name and appends _Obj itself, so
            // "X00" resolves X00_Obj.
            try
            {
                // Works for any _Obj property whose value is a BitPort, inputs and outputs alike.
                // A name with no such property throws NullReferenceException on GetValue.
                return (BitPort)GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception ex)
            {
                // Failures are wrapped the same way as in SetPortEmulate, keeping only the inner
                // message.
                throw (new Exception("设置" + port + "失败，" + ex.Message));
            }
        }

        #region 手轮连接轴类型

        /// <summary>
        /// 手轮连接轴//LD5D.c +172
        /// 手轮连接轴类型
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj
        {
            // Handwheel_Axis0_Obj is built with 8, -1, 24 and attribute slot m_pInPortAttributes +
            // 24. The private setter means only this class can replace it, and the constructor
            // sets it once.
            get;
            private set;
        }

        /// <summary>
        /// The wrapper holds no state of its own; it only forwards to the port object.
        /// </summary>
        public bool Handwheel_Axis0
        {
            // Reads Value from the port object on every access, so the result is the port's
            // current value, not a snapshot. It throws NullReferenceException if read before the
            // constructor assigns the port.
            get { return Handwheel_Axis0_Obj.Value; }
            // The empty private setter discards any assignment, so this value can change only
            // through the port object.
            private set { }
        }


        /// <summary>
        /// 手轮连接轴//LD5D.c +173
        /// 手轮连接轴类型
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis1_Obj
        {
            // Built with 9, -1, 25 and attribute slot 25, one above Handwheel_Axis0_Obj in every
            // number except the -1.
            get;
            private set;
        }

        public bool Handwheel_Axis1
        {
            get { return Handwheel_Axis1_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 手轮连接轴//LD5D.c +174
        /// 手轮连接轴类型
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis2_Obj
        {
            // Built with 10, -1, 26 and attribute slot 26.
            get;
            private set;
        }

        public bool Handwheel_Axis2
        {
            get { return Handwheel_Axis2_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 手轮连接轴//LD5D.c +175
        /// 手轮连接轴类型
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis3_Obj
        {
            // Built with 11, -1, 27 and attribute slot 27.
            get;
            private set;
        }

        public bool Handwheel_Axis3
        {
            get { return Handwheel_Axis3_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 手轮连接轴//LD5D.c +176
        /// 手轮连接轴类型
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis4_Obj
        {
            // Built with 12, -1, 28 and attribute slot 28.
            get;
            private set;
        }

        public bool Handwheel_Axis4
        {
            get { return Handwheel_Axis4_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 手轮连接轴//LD5D.c +177
        /// 手轮连接轴类型
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis5_Obj
        {
            // Built with 13, -1, 29 and attribute slot 29.
            get;
            private set;
        }

        public bool Handwheel_Axis5
        {
            get { return Handwheel_Axis5_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 手轮连接轴//LD5D.c +178
        /// 手轮连接轴类型
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis6_Obj
        {
            // Built with 14, -1, 30 and attribute slot 30.
            get;
            private set;
        }

        public bool Handwheel_Axis6
        {
            get { return Handwheel_Axis6_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 手轮连接轴//LD5D.c +179
        /// 手轮连接轴类型
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis7_Obj
        {
            // Built with 15, -1, 31 and attribute slot 31, the last handwheel axis bit.
            get;
            private set;
        }

        public bool Handwheel_Axis7
        {
            get { return Handwheel_Axis7_Obj.Value; }
            private set { }
        }


        #endregion



        #region 手轮倍率

        /// <summary>
        /// 手轮倍率//LD5D.c +186
        /// 手轮倍率
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj
        {
            // Handwheel_Ratio0_Obj is built with 0, -1, 16 and attribute slot 16. The eight ratio
            // bits take slots 16–23, just below the handwheel axis bits at 24–31.
            get;
            private set;
        }

        /// <summary>
        /// This is a bit-level ratio reading. The int Handwheel_Ratio further down comes from a
        /// separate analog port, not from these bits.
        /// </summary>
        public bool Handwheel_Ratio0
        {
            get { return Handwheel_Ratio0_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 手轮倍率//LD5D.c +187
        /// 手轮倍率
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio1_Obj
        {
            // Built with 1, -1, 17 and attribute slot 17.
            get;
            private set;
        }

        public bool Handwheel_Ratio1
        {
            get { return Handwheel_Ratio1_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 手轮倍率//LD5D.c +188
        /// 手轮倍率
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio2_Obj
        {
            // Built with 2, -1, 18 and attribute slot 18.
            get;
            private set;
        }

        public bool Handwheel_Ratio2
        {
            get { return Handwheel_Ratio2_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 手轮倍率//LD5D.c +189
        /// 手轮倍率
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio3_Obj
        {
            // Built with 3, -1, 19 and attribute slot 19.
            get;
            private set;
        }

        public bool Handwheel_Ratio3
        {
            get { return Handwheel_Ratio3_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 手轮倍率//LD5D.c +190
        /// 手轮倍率
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio4_Obj
        {
            // Built with 4, -1, 20 and attribute slot 20.
            get;
            private set;
        }

        public bool Handwheel_Ratio4
        {
            get { return Handwheel_Ratio4_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 手轮倍率//LD5D.c +191
        /// 手轮倍率
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio5_Obj
        {
            // Built with 5, -1, 21 and attribute slot 21.
            get;
            private set;
        }

        public bool Handwheel_Ratio5
        {
            get { return Handwheel_Ratio5_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 手轮倍率//LD5D.c +192
        /// 手轮倍率
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio6_Obj
        {
            // Built with 6, -1, 22 and attribute slot 22.
            get;
            private set;
        }

        public bool Handwheel_Ratio6
        {
            get { return Handwheel_Ratio6_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 手轮倍率//LD5D.c +193
        /// 手轮倍率
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio7_Obj
        {
            // Built with 7, -1, 23 and attribute slot 23, the last ratio bit.
            get;
            private set;
        }

        public bool Handwheel_Ratio7
        {
            get { return Handwheel_Ratio7_Obj.Value; }
            private set { }
        }


        #endregion



        #region 伺服报警, 有伺服使能情况下才有效

        /// <summary>
        /// 伺服报警//LD5D.c +557
        /// 伺服报警, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis0_Alarm_Obj
        {
            // Axis0_Alarm_Obj is built with 16, -1, 32 and attribute slot 32. Among the input
            // groups, only the alarm group carries true as the third BitPortAttr flag.
            get;
            private set;
        }

        /// <summary>
        /// Returns the alarm bit whatever state the matching Axis0_Enable output is in; this getter
        /// checks no enable condition.
        /// </summary>
        public bool Axis0_Alarm
        {
            get { return Axis0_Alarm_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 伺服报警//LD5D.c +561
        /// 伺服报警, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis1_Alarm_Obj
        {
            // Built with 17, -1, 33 and attribute slot 33.
            get;
            private set;
        }

        public bool Axis1_Alarm
        {
            get { return Axis1_Alarm_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 伺服报警//LD5D.c +565
        /// 伺服报警, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis2_Alarm_Obj
        {
            // Built with 18, -1, 34 and attribute slot 34.
            get;
            private set;
        }

        public bool Axis2_Alarm
        {
            get { return Axis2_Alarm_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 伺服报警//LD5D.c +569
        /// 伺服报警, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis3_Alarm_Obj
        {
            // Built with 19, -1, 35 and attribute slot 35.
            get;
            private set;
        }

        public bool Axis3_Alarm
        {
            get { return Axis3_Alarm_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 伺服报警//LD5D.c +573
        /// 伺服报警, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis4_Alarm_Obj
        {
            // Built with 20, -1, 36 and attribute slot 36.
            get;
            private set;
        }

        public bool Axis4_Alarm
        {
            get { return Axis4_Alarm_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 伺服报警//LD5D.c +577
        /// 伺服报警, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis5_Alarm_Obj
        {
            // Built with 21, -1, 37 and attribute slot 37.
            get;
            private set;
        }

        public bool Axis5_Alarm
        {
            get { return Axis5_Alarm_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 伺服报警//LD5D.c +581
        /// 伺服报警, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis6_Alarm_Obj
        {
            // Built with 22, -1, 38 and attribute slot 38.
            get;
            private set;
        }

        public bool Axis6_Alarm
        {
            get { return Axis6_Alarm_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 伺服报警//LD5D.c +585
        /// 伺服报警, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis7_Alarm_Obj
        {
            // Built with 23, -1, 39 and attribute slot 39, the last alarm bit.
            get;
            private set;
        }

        public bool Axis7_Alarm
        {
            get { return Axis7_Alarm_Obj.Value; }
            private set { }
        }


        #endregion



        #region 伺服原点, 有伺服使能情况下才有效

        /// <summary>
        /// 伺服原点//LD5D.c +654
        /// 伺服原点, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Zero_Obj
        {
            // Axis0_Zero_Obj is built with 24, -1, 40 and attribute slot 40. The zero group fills
            // slots 40–47, directly after the alarms.
            get;
            private set;
        }

        /// <summary>
        /// A live read like the alarm wrappers; it does not check any enable output either.
        /// </summary>
        public bool Axis0_Zero
        {
            get { return Axis0_Zero_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 伺服原点//LD5D.c +658
        /// 伺服原点, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Zero_Obj
        {
            // Built with 25, -1, 41 and attribute slot 41.
            get;
            private set;
        }

        public bool Axis1_Zero
        {
            get { return Axis1_Zero_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 伺服原点//LD5D.c +662
        /// 伺服原点, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Zero_Obj
        {
            // Built with 26, -1, 42 and attribute slot 42.
            get;
            private set;
        }

        public bool Axis2_Zero
        {
            get { return Axis2_Zero_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 伺服原点//LD5D.c +666
        /// 伺服原点, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Zero_Obj
        {
            // Built with 27, -1, 43 and attribute slot 43.
            get;
            private set;
        }

        public bool Axis3_Zero
        {
            get { return Axis3_Zero_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 伺服原点//LD5D.c +670
        /// 伺服原点, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Zero_Obj
        {
            // Built with 28, -1, 44 and attribute slot 44.
            get;
            private set;
        }

        public bool Axis4_Zero
        {
            get { return Axis4_Zero_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 伺服原点//LD5D.c +674
        /// 伺服原点, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Zero_Obj
        {
            // Built with 29, -1, 45 and attribute slot 45.
            get;
            private set;
        }

        public bool Axis5_Zero
        {
            get { return Axis5_Zero_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 伺服原点//LD5D.c +678
        /// 伺服原点, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Zero_Obj
        {
            // Built with 30, -1, 46 and attribute slot 46.
            get;
            private set;
        }

        public bool Axis6_Zero
        {
            get { return Axis6_Zero_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 伺服原点//LD5D.c +682
        /// 伺服原点, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Zero_Obj
        {
            // Built with 31, -1, 47 and attribute slot 47, the last zero bit.
            get;
            private set;
        }

        public bool Axis7_Zero
        {
            get { return Axis7_Zero_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X00输入

        /// <summary>
        /// 18针航插控制器X00输入//LD5D.c +707
        /// 18针航插控制器X00输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X00_Obj
        {
            // X00_Obj is built with 32, 52, 48 and attribute slot 48. For every Xnn the numbers
            // are 32 + nn, 52 + nn and 48 + nn, e.g. X10 gets 42, 62, 58.
            get;
            private set;
        }

        /// <summary>
        /// GetPortOffset("X00") finds this wrapper by reflection, then looks up "X00_Obj" in
        /// PortOffset.
        /// </summary>
        public bool X00
        {
            get { return X00_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X01输入

        /// <summary>
        /// 18针航插控制器X01输入//LD5D.c +708
        /// 18针航插控制器X01输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X01_Obj
        {
            // Built with 33, 53, 49 and attribute slot 49.
            get;
            private set;
        }

        public bool X01
        {
            get { return X01_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X02输入

        /// <summary>
        /// 18针航插控制器X02输入//LD5D.c +709
        /// 18针航插控制器X02输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X02_Obj
        {
            // Built with 34, 54, 50 and attribute slot 50.
            get;
            private set;
        }

        public bool X02
        {
            get { return X02_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X03输入

        /// <summary>
        /// 18针航插控制器X03输入//LD5D.c +710
        /// 18针航插控制器X03输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X03_Obj
        {
            // Built with 35, 55, 51 and attribute slot 51.
            get;
            private set;
        }

        public bool X03
        {
            get { return X03_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X04输入

        /// <summary>
        /// 18针航插控制器X04输入//LD5D.c +711
        /// 18针航插控制器X04输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X04_Obj
        {
            // Built with 36, 56, 52 and attribute slot 52.
            get;
            private set;
        }

        public bool X04
        {
            get { return X04_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X05输入

        /// <summary>
        /// 18针航插控制器X05输入//LD5D.c +712
        /// 18针航插控制器X05输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X05_Obj
        {
            // Built with 37, 57, 53 and attribute slot 53.
            get;
            private set;
        }

        public bool X05
        {
            get { return X05_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X06输入

        /// <summary>
        /// 18针航插控制器X06输入//LD5D.c +713
        /// 18针航插控制器X06输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X06_Obj
        {
            // Built with 38, 58, 54 and attribute slot 54.
            get;
            private set;
        }

        public bool X06
        {
            get { return X06_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X07输入

        /// <summary>
        /// 18针航插控制器X07输入//LD5D.c +714
        /// 18针航插控制器X07输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X07_Obj
        {
            // Built with 39, 59, 55 and attribute slot 55.
            get;
            private set;
        }

        public bool X07
        {
            get { return X07_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X08输入

        /// <summary>
        /// 18针航插控制器X08输入//LD5D.c +715
        /// 18针航插控制器X08输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X08_Obj
        {
            // Built with 40, 60, 56 and attribute slot 56.
            get;
            private set;
        }

        public bool X08
        {
            get { return X08_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X09输入

        /// <summary>
        /// 18针航插控制器X09输入//LD5D.c +716
        /// 18针航插控制器X09输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X09_Obj
        {
            // Built with 41, 61, 57 and attribute slot 57.
            get;
            private set;
        }

        public bool X09
        {
            get { return X09_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X10输入

        /// <summary>
        /// 18针航插控制器X10输入//LD5D.c +717
        /// 18针航插控制器X10输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X10_Obj
        {
            // Built with 42, 62, 58 and attribute slot 58.
            get;
            private set;
        }

        public bool X10
        {
            get { return X10_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X11输入

        /// <summary>
        /// 18针航插控制器X11输入//LD5D.c +718
        /// 18针航插控制器X11输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X11_Obj
        {
            // Built with 43, 63, 59 and attribute slot 59.
            get;
            private set;
        }

        public bool X11
        {
            get { return X11_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X12输入

        /// <summary>
        /// 18针航插控制器X12输入//LD5D.c +719
        /// 18针航插控制器X12输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X12_Obj
        {
            // Built with 44, 64, 60 and attribute slot 60.
            get;
            private set;
        }

        public bool X12
        {
            get { return X12_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X13输入

        /// <summary>
        /// 18针航插控制器X13输入//LD5D.c +720
        /// 18针航插控制器X13输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X13_Obj
        {
            // Built with 45, 65, 61 and attribute slot 61.
            get;
            private set;
        }

        public bool X13
        {
            get { return X13_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X14输入

        /// <summary>
        /// 18针航插控制器X14输入//LD5D.c +721
        /// 18针航插控制器X14输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X14_Obj
        {
            // Built with 46, 66, 62 and attribute slot 62.
            get;
            private set;
        }

        public bool X14
        {
            get { return X14_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X15输入

        /// <summary>
        /// 18针航插控制器X15输入//LD5D.c +722
        /// 18针航插控制器X15输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X15_Obj
        {
            // Built with 47, 67, 63 and attribute slot 63.
            get;
            private set;
        }

        public bool X15
        {
            get { return X15_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X16输入

        /// <summary>
        /// 18针航插控制器X16输入//LD5D.c +723
        /// 18针航插控制器X16输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X16_Obj
        {
            // Built with 48, 68, 64 and attribute slot 64.
            get;
            private set;
        }

        public bool X16
        {
            get { return X16_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X17输入

        /// <summary>
        /// 18针航插控制器X17输入//LD5D.c +724
        /// 18针航插控制器X17输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X17_Obj
        {
            // Built with 49, 69, 65 and attribute slot 65.
            get;
            private set;
        }

        public bool X17
        {
            get { return X17_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X18输入

        /// <summary>
        /// 18针航插控制器X18输入//LD5D.c +725
        /// 18针航插控制器X18输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X18_Obj
        {
            // Built with 50, 70, 66 and attribute slot 66.
            get;
            private set;
        }

        public bool X18
        {
            get { return X18_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X19输入

        /// <summary>
        /// 18针航插控制器X19输入//LD5D.c +726
        /// 18针航插控制器X19输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X19_Obj
        {
            // Built with 51, 71, 67 and attribute slot 67.
            get;
            private set;
        }

        public bool X19
        {
            get { return X19_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X20输入

        /// <summary>
        /// 18针航插控制器X20输入//LD5D.c +727
        /// 18针航插控制器X20输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X20_Obj
        {
            // Built with 52, 72, 68 and attribute slot 68.
            get;
            private set;
        }

        public bool X20
        {
            get { return X20_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X21输入

        /// <summary>
        /// 18针航插控制器X21输入//LD5D.c +728
        /// 18针航插控制器X21输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X21_Obj
        {
            // Built with 53, 73, 69 and attribute slot 69.
            get;
            private set;
        }

        public bool X21
        {
            get { return X21_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X22输入

        /// <summary>
        /// 18针航插控制器X22输入//LD5D.c +729
        /// 18针航插控制器X22输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X22_Obj
        {
            // Built with 54, 74, 70 and attribute slot 70.
            get;
            private set;
        }

        public bool X22
        {
            get { return X22_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X23输入

        /// <summary>
        /// 18针航插控制器X23输入//LD5D.c +730
        /// 18针航插控制器X23输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X23_Obj
        {
            // Built with 55, 75, 71 and attribute slot 71.
            get;
            private set;
        }

        public bool X23
        {
            get { return X23_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X24输入

        /// <summary>
        /// 18针航插控制器X24输入//LD5D.c +731
        /// 18针航插控制器X24输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X24_Obj
        {
            // Built with 56, 76, 72 and attribute slot 72.
            get;
            private set;
        }

        public bool X24
        {
            get { return X24_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X25输入

        /// <summary>
        /// 18针航插控制器X25输入//LD5D.c +732
        /// 18针航插控制器X25输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X25_Obj
        {
            // Built with 57, 77, 73 and attribute slot 73.
            get;
            private set;
        }

        public bool X25
        {
            get { return X25_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X26输入

        /// <summary>
        /// 18针航插控制器X26输入//LD5D.c +733
        /// 18针航插控制器X26输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X26_Obj
        {
            // Built with 58, 78, 74 and attribute slot 74.
            get;
            private set;
        }

        public bool X26
        {
            get { return X26_Obj.Value; }
            private set { }
        }


        #endregion



        #region 18针航插控制器X27输入

        /// <summary>
        /// 18针航插控制器X27输入//LD5D.c +734
        /// 18针航插控制器X27输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X27_Obj
        {
            // Built with 59, 79, 75 and attribute slot 75, the highest X slot. The next input slot
            // in use is 80, taken by EX_X00.
            get;
            private set;
        }

        public bool X27
        {
            get { return X27_Obj.Value; }
            private set { }
        }


        #endregion



        #region SX输入

        /// <summary>
        /// SX输入//LD5D.c +1698
        /// SX输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX00_Obj
        {
            // SX00_Obj is built with -1, -1, 0 and attribute slot 0. SXnn uses nn for both the
            // fifth argument and the slot, so the sixteen SX inputs fill slots 0–15. Their
            // BitPortAttr sets IsVisibility = false.
            get;
            private set;
        }

        /// <summary>
        /// GetPortOffset("SX00") returns -1 because the name starts with S.
        /// </summary>
        public bool SX00
        {
            get { return SX00_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// SX输入//LD5D.c +1699
        /// SX输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX01_Obj
        {
            // Built with -1, -1, 1 and attribute slot 1.
            get;
            private set;
        }

        public bool SX01
        {
            get { return SX01_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// SX输入//LD5D.c +1700
        /// SX输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX02_Obj
        {
            // Built with -1, -1, 2 and attribute slot 2.
            get;
            private set;
        }

        public bool SX02
        {
            get { return SX02_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// SX输入//LD5D.c +1701
        /// SX输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX03_Obj
        {
            // Built with -1, -1, 3 and attribute slot 3.
            get;
            private set;
        }

        public bool SX03
        {
            get { return SX03_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// SX输入//LD5D.c +1702
        /// SX输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX04_Obj
        {
            // Built with -1, -1, 4 and attribute slot 4.
            get;
            private set;
        }

        public bool SX04
        {
            get { return SX04_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// SX输入//LD5D.c +1703
        /// SX输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX05_Obj
        {
            // Built with -1, -1, 5 and attribute slot 5.
            get;
            private set;
        }

        public bool SX05
        {
            get { return SX05_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// SX输入//LD5D.c +1704
        /// SX输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX06_Obj
        {
            // Built with -1, -1, 6 and attribute slot 6.
            get;
            private set;
        }

        public bool SX06
        {
            get { return SX06_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// SX输入//LD5D.c +1705
        /// SX输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX07_Obj
        {
            // Built with -1, -1, 7 and attribute slot 7.
            get;
            private set;
        }

        public bool SX07
        {
            get { return SX07_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// SX输入//LD5D.c +1706
        /// SX输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX08_Obj
        {
            // Built with -1, -1, 8 and attribute slot 8.
            get;
            private set;
        }

        public bool SX08
        {
            get { return SX08_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// SX输入//LD5D.c +1707
        /// SX输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX09_Obj
        {
            // Built with -1, -1, 9 and attribute slot 9.
            get;
            private set;
        }

        public bool SX09
        {
            get { return SX09_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// SX输入//LD5D.c +1708
        /// SX输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX10_Obj
        {
            // Built with -1, -1, 10 and attribute slot 10.
            get;
            private set;
        }

        public bool SX10
        {
            get { return SX10_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// SX输入//LD5D.c +1709
        /// SX输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX11_Obj
        {
            // Built with -1, -1, 11 and attribute slot 11.
            get;
            private set;
        }

        public bool SX11
        {
            get { return SX11_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// SX输入//LD5D.c +1710
        /// SX输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX12_Obj
        {
            // Built with -1, -1, 12 and attribute slot 12.
            get;
            private set;
        }

        public bool SX12
        {
            get { return SX12_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// SX输入//LD5D.c +1711
        /// SX输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX13_Obj
        {
            // Built with -1, -1, 13 and attribute slot 13.
            get;
            private set;
        }

        public bool SX13
        {
            get { return SX13_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// SX输入//LD5D.c +1712
        /// SX输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX14_Obj
        {
            // Built with -1, -1, 14 and attribute slot 14.
            get;
            private set;
        }

        public bool SX14
        {
            get { return SX14_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// SX输入//LD5D.c +1713
        /// SX输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX15_Obj
        {
            // Built with -1, -1, 15 and attribute slot 15, the last SX input and the slot just
            // below the ratio bits.
            get;
            private set;
        }

        public bool SX15
        {
            get { return SX15_Obj.Value; }
            private set { }
        }


        #endregion



        #region DB9外扩X输入

        /// <summary>
        /// DB9外扩X输入//LD5D.c +1756
        /// DB9外扩X输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort EX_X00_Obj
        {
            // EX_X00_Obj is built with -1, 84, 80 and attribute slot 80. EX_Xnn uses -1, 84 + nn
            // and 80 + nn, e.g. EX_X07 gets 91 and 87.
            get;
            private set;
        }

        /// <summary>
        /// GetPortOffset("EX_X00") returns -1 because the name begins with E, not X.
        /// </summary>
        public bool EX_X00
        {
            get { return EX_X00_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// DB9外扩X输入//LD5D.c +1757
        /// DB9外扩X输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort EX_X01_Obj
        {
            // Built with -1, 85, 81 and attribute slot 81.
            get;
            private set;
        }

        public bool EX_X01
        {
            get { return EX_X01_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// DB9外扩X输入//LD5D.c +1758
        /// DB9外扩X输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort EX_X02_Obj
        {
            // Built with -1, 86, 82 and attribute slot 82.
            get;
            private set;
        }

        public bool EX_X02
        {
            get { return EX_X02_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// DB9外扩X输入//LD5D.c +1759
        /// DB9外扩X输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort EX_X03_Obj
        {
            // Built with -1, 87, 83 and attribute slot 83.
            get;
            private set;
        }

        public bool EX_X03
        {
            get { return EX_X03_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// DB9外扩X输入//LD5D.c +1760
        /// DB9外扩X输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort EX_X04_Obj
        {
            // Built with -1, 88, 84 and attribute slot 84.
            get;
            private set;
        }

        public bool EX_X04
        {
            get { return EX_X04_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// DB9外扩X输入//LD5D.c +1761
        /// DB9外扩X输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort EX_X05_Obj
        {
            // Built with -1, 89, 85 and attribute slot 85.
            get;
            private set;
        }

        public bool EX_X05
        {
            get { return EX_X05_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// DB9外扩X输入//LD5D.c +1762
        /// DB9外扩X输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort EX_X06_Obj
        {
            // Built with -1, 90, 86 and attribute slot 86.
            get;
            private set;
        }

        public bool EX_X06
        {
            get { return EX_X06_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// DB9外扩X输入//LD5D.c +1763
        /// DB9外扩X输入
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort EX_X07_Obj
        {
            // Built with -1, 91, 87 and attribute slot 87, the highest input slot used anywhere in
            // the constructor.
            get;
            private set;
        }

        public bool EX_X07
        {
            get { return EX_X07_Obj.Value; }
            private set { }
        }


        #endregion


        #region 伺服使能, 有伺服使能情况下才有效

        /// <summary>
        /// 伺服使能//LD5D.c +899
        /// 伺服使能, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis0_Enable_Obj
        {
            // Axis0_Enable_Obj is built with -1, 20, 16 and a null attribute pointer, as every
            // output port is. The public setter lets any caller replace the port object, and the
            // wrappers then use whatever object is stored.
            get;
            set;
        }

        /// <summary>
        /// A read-write wrapper; no value is kept in this class.
        /// </summary>
        public bool Axis0_Enable
        {
            // Returns the port's current Value on every read.
            get { return Axis0_Enable_Obj.Value; }
            // Writes straight through to Axis0_Enable_Obj.Value, so whatever the port does with a
            // write happens there.
            set { Axis0_Enable_Obj.Value = value; }
        }


        /// <summary>
        /// 伺服使能//LD5D.c +903
        /// 伺服使能, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis1_Enable_Obj
        {
            // Built with -1, 21, 17.
            get;
            set;
        }

        public bool Axis1_Enable
        {
            get { return Axis1_Enable_Obj.Value; }
            set { Axis1_Enable_Obj.Value = value; }
        }


        /// <summary>
        /// 伺服使能//LD5D.c +907
        /// 伺服使能, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis2_Enable_Obj
        {
            // Built with -1, 22, 18.
            get;
            set;
        }

        public bool Axis2_Enable
        {
            get { return Axis2_Enable_Obj.Value; }
            set { Axis2_Enable_Obj.Value = value; }
        }


        /// <summary>
        /// 伺服使能//LD5D.c +911
        /// 伺服使能, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis3_Enable_Obj
        {
            // Built with -1, 23, 19.
            get;
            set;
        }

        public bool Axis3_Enable
        {
            get { return Axis3_Enable_Obj.Value; }
            set { Axis3_Enable_Obj.Value = value; }
        }


        /// <summary>
        /// 伺服使能//LD5D.c +915
        /// 伺服使能, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis4_Enable_Obj
        {
            // Built with -1, 24, 20.
            get;
            set;
        }

        public bool Axis4_Enable
        {
            get { return Axis4_Enable_Obj.Value; }
            set { Axis4_Enable_Obj.Value = value; }
        }


        /// <summary>
        /// 伺服使能//LD5D.c +919
        /// 伺服使能, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis5_Enable_Obj
        {
            // Built with -1, 25, 21.
            get;
            set;
        }

        public bool Axis5_Enable
        {
            get { return Axis5_Enable_Obj.Value; }
            set { Axis5_Enable_Obj.Value = value; }
        }


        /// <summary>
        /// 伺服使能//LD5D.c +923
        /// 伺服使能, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis6_Enable_Obj
        {
            // Built with -1, 26, 22.
            get;
            set;
        }

        public bool Axis6_Enable
        {
            get { return Axis6_Enable_Obj.Value; }
            set { Axis6_Enable_Obj.Value = value; }
        }


        /// <summary>
        /// 伺服使能//LD5D.c +927
        /// 伺服使能, 有伺服使能情况下才有效
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis7_Enable_Obj
        {
            // Built with -1, 27, 23, the last enable output.
            get;
            set;
        }

        public bool Axis7_Enable
        {
            get { return Axis7_Enable_Obj.Value; }
            set { Axis7_Enable_Obj.Value = value; }
        }


        #endregion


        #region 伺服使能, 与上面伺服使能并行使用

        /// <summary>
        /// 伺服使能//LD5D.c +401
        /// 伺服使能, 与上面伺服使能并行使用
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_On_Obj
        {
            // Axis0_On_Obj is built with -1, 28, 24. The On group continues the Enable group's
            // numbering: 28–35 and 24–31 follow 20–27 and 16–23.
            get;
            set;
        }

        /// <summary>
        /// Setting this does not touch Axis0_Enable. The two are separate port objects, and each
        /// must be written on its own.
        /// </summary>
        public bool Axis0_On
        {
            get { return Axis0_On_Obj.Value; }
            set { Axis0_On_Obj.Value = value; }
        }


        /// <summary>
        /// 伺服使能//LD5D.c +404
        /// 伺服使能, 与上面伺服使能并行使用
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_On_Obj
        {
            // Built with -1, 29, 25.
            get;
            set;
        }

        public bool Axis1_On
        {
            get { return Axis1_On_Obj.Value; }
            set { Axis1_On_Obj.Value = value; }
        }


        /// <summary>
        /// 伺服使能//LD5D.c +407
        /// 伺服使能, 与上面伺服使能并行使用
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_On_Obj
        {
            // Built with -1, 30, 26.
            get;
            set;
        }

        public bool Axis2_On
        {
            get { return Axis2_On_Obj.Value; }
            set { Axis2_On_Obj.Value = value; }
        }


        /// <summary>
        /// 伺服使能//LD5D.c +410
        /// 伺服使能, 与上面伺服使能并行使用
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_On_Obj
        {
            // Built with -1, 31, 27.
            get;
            set;
        }

        public bool Axis3_On
        {
            get { return Axis3_On_Obj.Value; }
            set { Axis3_On_Obj.Value = value; }
        }


        /// <summary>
        /// 伺服使能//LD5D.c +413
        /// 伺服使能, 与上面伺服使能并行使用
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_On_Obj
        {
            // Built with -1, 32, 28.
            get;
            set;
        }

        public bool Axis4_On
        {
            get { return Axis4_On_Obj.Value; }
            set { Axis4_On_Obj.Value = value; }
        }


        /// <summary>
        /// 伺服使能//LD5D.c +416
        /// 伺服使能, 与上面伺服使能并行使用
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_On_Obj
        {
            // Built with -1, 33, 29.
            get;
            set;
        }

        public bool Axis5_On
        {
            get { return Axis5_On_Obj.Value; }
            set { Axis5_On_Obj.Value = value; }
        }


        /// <summary>
        /// 伺服使能//LD5D.c +419
        /// 伺服使能, 与上面伺服使能并行使用
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_On_Obj
        {
            // Built with -1, 34, 30.
            get;
            set;
        }

        public bool Axis6_On
        {
            get { return Axis6_On_Obj.Value; }
            set { Axis6_On_Obj.Value = value; }
        }


        /// <summary>
        /// 伺服使能//LD5D.c +422
        /// 伺服使能, 与上面伺服使能并行使用
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_On_Obj
        {
            // Built with -1, 35, 31, the last On output.
            get;
            set;
        }

        public bool Axis7_On
        {
            get { return Axis7_On_Obj.Value; }
            set { Axis7_On_Obj.Value = value; }
        }


        #endregion



        #region 18针航插控制器Y00输出

        /// <summary>
        /// 18针航插控制器Y00输出//LD5D.c +767
        /// 18针航插控制器Y00输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y00_Obj
        {
            // Y00_Obj is built with 80, 44 and 32 + 08 = 40. Ynn uses 80 + nn, 44 + nn and 40 +
            // nn, e.g. Y07 gets 87, 51, 47.
            get;
            set;
        }

        /// <summary>
        /// GetPortOffset("Y00") passes both the reflection and prefix checks and reads
        /// PortOffset["Y00_Obj"].
        /// </summary>
        public bool Y00
        {
            get { return Y00_Obj.Value; }
            set { Y00_Obj.Value = value; }
        }


        #endregion



        #region 18针航插控制器Y01输出

        /// <summary>
        /// 18针航插控制器Y01输出//LD5D.c +772
        /// 18针航插控制器Y01输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y01_Obj
        {
            // Built with 81, 45, 41.
            get;
            set;
        }

        public bool Y01
        {
            get { return Y01_Obj.Value; }
            set { Y01_Obj.Value = value; }
        }


        #endregion



        #region 18针航插控制器Y02输出

        /// <summary>
        /// 18针航插控制器Y02输出//LD5D.c +777
        /// 18针航插控制器Y02输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y02_Obj
        {
            // Built with 82, 46, 42.
            get;
            set;
        }

        public bool Y02
        {
            get { return Y02_Obj.Value; }
            set { Y02_Obj.Value = value; }
        }


        #endregion



        #region 18针航插控制器Y03输出

        /// <summary>
        /// 18针航插控制器Y03输出//LD5D.c +782
        /// 18针航插控制器Y03输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y03_Obj
        {
            // Built with 83, 47, 43.
            get;
            set;
        }

        public bool Y03
        {
            get { return Y03_Obj.Value; }
            set { Y03_Obj.Value = value; }
        }


        #endregion



        #region 18针航插控制器Y04输出

        /// <summary>
        /// 18针航插控制器Y04输出//LD5D.c +787
        /// 18针航插控制器Y04输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y04_Obj
        {
            // Built with 84, 48, 44.
            get;
            set;
        }

        public bool Y04
        {
            get { return Y04_Obj.Value; }
            set { Y04_Obj.Value = value; }
        }


        #endregion



        #region 18针航插控制器Y05输出

        /// <summary>
        /// 18针航插控制器Y05输出//LD5D.c +792
        /// 18针航插控制器Y05输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y05_Obj
        {
            // Built with 85, 49, 45.
            get;
            set;
        }

        public bool Y05
        {
            get { return Y05_Obj.Value; }
            set { Y05_Obj.Value = value; }
        }


        #endregion



        #region 18针航插控制器Y06输出

        /// <summary>
        /// 18针航插控制器Y06输出//LD5D.c +797
        /// 18针航插控制器Y06输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y06_Obj
        {
            // Built with 86, 50, 46.
            get;
            set;
        }

        public bool Y06
        {
            get { return Y06_Obj.Value; }
            set { Y06_Obj.Value = value; }
        }


        #endregion



        #region 18针航插控制器Y07输出

        /// <summary>
        /// 18针航插控制器Y07输出//LD5D.c +802
        /// 18针航插控制器Y07输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y07_Obj
        {
            // Built with 87, 51, 47, the last Y output.
            get;
            set;
        }

        public bool Y07
        {
            get { return Y07_Obj.Value; }
            set { Y07_Obj.Value = value; }
        }


        #endregion



        #region SY输出

        /// <summary>
        /// SY输出//LD5D.c +1049
        /// SY输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY00_Obj
        {
            // SY00_Obj is built with 64, -1, 0. SYnn uses 64 + nn and nn, so SY15 gets 79 and 15.
            // The SY group is marked IsVisibility = false.
            get;
            set;
        }

        /// <summary>
        /// GetPortOffset("SY00") returns -1 because the name starts with S.
        /// </summary>
        public bool SY00
        {
            get { return SY00_Obj.Value; }
            set { SY00_Obj.Value = value; }
        }


        /// <summary>
        /// SY输出//LD5D.c +1051
        /// SY输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY01_Obj
        {
            // Built with 65, -1, 1.
            get;
            set;
        }

        public bool SY01
        {
            get { return SY01_Obj.Value; }
            set { SY01_Obj.Value = value; }
        }


        /// <summary>
        /// SY输出//LD5D.c +1053
        /// SY输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY02_Obj
        {
            // Built with 66, -1, 2.
            get;
            set;
        }

        public bool SY02
        {
            get { return SY02_Obj.Value; }
            set { SY02_Obj.Value = value; }
        }


        /// <summary>
        /// SY输出//LD5D.c +1055
        /// SY输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY03_Obj
        {
            // Built with 67, -1, 3.
            get;
            set;
        }

        public bool SY03
        {
            get { return SY03_Obj.Value; }
            set { SY03_Obj.Value = value; }
        }


        /// <summary>
        /// SY输出//LD5D.c +1057
        /// SY输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY04_Obj
        {
            // Built with 68, -1, 4.
            get;
            set;
        }

        public bool SY04
        {
            get { return SY04_Obj.Value; }
            set { SY04_Obj.Value = value; }
        }


        /// <summary>
        /// SY输出//LD5D.c +1059
        /// SY输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY05_Obj
        {
            // Built with 69, -1, 5.
            get;
            set;
        }

        public bool SY05
        {
            get { return SY05_Obj.Value; }
            set { SY05_Obj.Value = value; }
        }


        /// <summary>
        /// SY输出//LD5D.c +1061
        /// SY输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY06_Obj
        {
            // Built with 70, -1, 6.
            get;
            set;
        }

        public bool SY06
        {
            get { return SY06_Obj.Value; }
            set { SY06_Obj.Value = value; }
        }


        /// <summary>
        /// SY输出//LD5D.c +1063
        /// SY输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY07_Obj
        {
            // Built with 71, -1, 7.
            get;
            set;
        }

        public bool SY07
        {
            get { return SY07_Obj.Value; }
            set { SY07_Obj.Value = value; }
        }


        /// <summary>
        /// SY输出//LD5D.c +1065
        /// SY输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY08_Obj
        {
            // Built with 72, -1, 8.
            get;
            set;
        }

        public bool SY08
        {
            get { return SY08_Obj.Value; }
            set { SY08_Obj.Value = value; }
        }


        /// <summary>
        /// SY输出//LD5D.c +1067
        /// SY输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY09_Obj
        {
            // Built with 73, -1, 9.
            get;
            set;
        }

        public bool SY09
        {
            get { return SY09_Obj.Value; }
            set { SY09_Obj.Value = value; }
        }


        /// <summary>
        /// SY输出//LD5D.c +1069
        /// SY输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY10_Obj
        {
            // Built with 74, -1, 10.
            get;
            set;
        }

        public bool SY10
        {
            get { return SY10_Obj.Value; }
            set { SY10_Obj.Value = value; }
        }


        /// <summary>
        /// SY输出//LD5D.c +1071
        /// SY输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY11_Obj
        {
            // Built with 75, -1, 11.
            get;
            set;
        }

        public bool SY11
        {
            get { return SY11_Obj.Value; }
            set { SY11_Obj.Value = value; }
        }


        /// <summary>
        /// SY输出//LD5D.c +1073
        /// SY输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY12_Obj
        {
            // Built with 76, -1, 12.
            get;
            set;
        }

        public bool SY12
        {
            get { return SY12_Obj.Value; }
            set { SY12_Obj.Value = value; }
        }


        /// <summary>
        /// SY输出//LD5D.c +1075
        /// SY输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY13_Obj
        {
            // Built with 77, -1, 13.
            get;
            set;
        }

        public bool SY13
        {
            get { return SY13_Obj.Value; }
            set { SY13_Obj.Value = value; }
        }


        /// <summary>
        /// SY输出//LD5D.c +1077
        /// SY输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY14_Obj
        {
            // Built with 78, -1, 14.
            get;
            set;
        }

        public bool SY14
        {
            get { return SY14_Obj.Value; }
            set { SY14_Obj.Value = value; }
        }


        /// <summary>
        /// SY输出//LD5D.c +1079
        /// SY输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY15_Obj
        {
            // Built with 79, -1, 15, the last SY output.
            get;
            set;
        }

        public bool SY15
        {
            get { return SY15_Obj.Value; }
            set { SY15_Obj.Value = value; }
        }


        #endregion



        #region DB9外扩Y输出

        /// <summary>
        /// DB9外扩Y输出//LD5D.c +1082
        /// DB9外扩Y输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort EX_Y00_Obj
        {
            // EX_Y00_Obj is built with -1, 52, 48. EX_Ynn uses -1, 52 + nn and 48 + nn, so these
            // outputs' fifth arguments run 48–55 and end the output numbering.
            get;
            set;
        }

        /// <summary>
        /// GetPortOffset("EX_Y00") returns -1 because the name starts with E.
        /// </summary>
        public bool EX_Y00
        {
            get { return EX_Y00_Obj.Value; }
            set { EX_Y00_Obj.Value = value; }
        }


        /// <summary>
        /// DB9外扩Y输出//LD5D.c +1085
        /// DB9外扩Y输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort EX_Y01_Obj
        {
            // Built with -1, 53, 49.
            get;
            set;
        }

        public bool EX_Y01
        {
            get { return EX_Y01_Obj.Value; }
            set { EX_Y01_Obj.Value = value; }
        }


        /// <summary>
        /// DB9外扩Y输出//LD5D.c +1088
        /// DB9外扩Y输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort EX_Y02_Obj
        {
            // Built with -1, 54, 50.
            get;
            set;
        }

        public bool EX_Y02
        {
            get { return EX_Y02_Obj.Value; }
            set { EX_Y02_Obj.Value = value; }
        }


        /// <summary>
        /// DB9外扩Y输出//LD5D.c +1091
        /// DB9外扩Y输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort EX_Y03_Obj
        {
            // Built with -1, 55, 51.
            get;
            set;
        }

        public bool EX_Y03
        {
            get { return EX_Y03_Obj.Value; }
            set { EX_Y03_Obj.Value = value; }
        }


        /// <summary>
        /// DB9外扩Y输出//LD5D.c +1094
        /// DB9外扩Y输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort EX_Y04_Obj
        {
            // Built with -1, 56, 52.
            get;
            set;
        }

        public bool EX_Y04
        {
            get { return EX_Y04_Obj.Value; }
            set { EX_Y04_Obj.Value = value; }
        }


        /// <summary>
        /// DB9外扩Y输出//LD5D.c +1097
        /// DB9外扩Y输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort EX_Y05_Obj
        {
            // Built with -1, 57, 53.
            get;
            set;
        }

        public bool EX_Y05
        {
            get { return EX_Y05_Obj.Value; }
            set { EX_Y05_Obj.Value = value; }
        }


        /// <summary>
        /// DB9外扩Y输出//LD5D.c +1100
        /// DB9外扩Y输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort EX_Y06_Obj
        {
            // Built with -1, 58, 54.
            get;
            set;
        }

        public bool EX_Y06
        {
            get { return EX_Y06_Obj.Value; }
            set { EX_Y06_Obj.Value = value; }
        }


        /// <summary>
        /// DB9外扩Y输出//LD5D.c +1103
        /// DB9外扩Y输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort EX_Y07_Obj
        {
            // Built with -1, 59, 55.
            get;
            set;
        }

        public bool EX_Y07
        {
            get { return EX_Y07_Obj.Value; }
            set { EX_Y07_Obj.Value = value; }
        }


        #endregion



        #region 伺服报警复位, 与伺服使能并行使用

        /// <summary>
        /// 伺服报警复位//LD5D.c +999
        /// 伺服报警复位, 与伺服使能并行使用
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_AlarmReset_Obj
        {
            // Axis0_AlarmReset_Obj is built with -1, 36, 32. The reset group sits between On
            // (28–35, 24–31) and Y (44–51, 40–47).
            get;
            set;
        }

        /// <summary>
        /// Nothing in this class pulses or clears the bit. It stays as written until a caller
        /// writes it again.
        /// </summary>
        public bool Axis0_AlarmReset
        {
            get { return Axis0_AlarmReset_Obj.Value; }
            set { Axis0_AlarmReset_Obj.Value = value; }
        }


        /// <summary>
        /// 伺服报警复位//LD5D.c +1002
        /// 伺服报警复位, 与伺服使能并行使用
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_AlarmReset_Obj
        {
            // Built with -1, 37, 33.
            get;
            set;
        }

        public bool Axis1_AlarmReset
        {
            get { return Axis1_AlarmReset_Obj.Value; }
            set { Axis1_AlarmReset_Obj.Value = value; }
        }


        /// <summary>
        /// 伺服报警复位//LD5D.c +1005
        /// 伺服报警复位, 与伺服使能并行使用
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_AlarmReset_Obj
        {
            // Built with -1, 38, 34.
            get;
            set;
        }

        public bool Axis2_AlarmReset
        {
            get { return Axis2_AlarmReset_Obj.Value; }
            set { Axis2_AlarmReset_Obj.Value = value; }
        }


        /// <summary>
        /// 伺服报警复位//LD5D.c +1008
        /// 伺服报警复位, 与伺服使能并行使用
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_AlarmReset_Obj
        {
            // Built with -1, 39, 35.
            get;
            set;
        }

        public bool Axis3_AlarmReset
        {
            get { return Axis3_AlarmReset_Obj.Value; }
            set { Axis3_AlarmReset_Obj.Value = value; }
        }


        /// <summary>
        /// 伺服报警复位//LD5D.c +1011
        /// 伺服报警复位, 与伺服使能并行使用
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_AlarmReset_Obj
        {
            // Built with -1, 40, 36.
            get;
            set;
        }

        public bool Axis4_AlarmReset
        {
            get { return Axis4_AlarmReset_Obj.Value; }
            set { Axis4_AlarmReset_Obj.Value = value; }
        }


        /// <summary>
        /// 伺服报警复位//LD5D.c +1014
        /// 伺服报警复位, 与伺服使能并行使用
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_AlarmReset_Obj
        {
            // Built with -1, 41, 37.
            get;
            set;
        }

        public bool Axis5_AlarmReset
        {
            get { return Axis5_AlarmReset_Obj.Value; }
            set { Axis5_AlarmReset_Obj.Value = value; }
        }


        /// <summary>
        /// 伺服报警复位//LD5D.c +1017
        /// 伺服报警复位, 与伺服使能并行使用
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_AlarmReset_Obj
        {
            // Built with -1, 42, 38.
            get;
            set;
        }

        public bool Axis6_AlarmReset
        {
            get { return Axis6_AlarmReset_Obj.Value; }
            set { Axis6_AlarmReset_Obj.Value = value; }
        }


        /// <summary>
        /// 伺服报警复位//LD5D.c +1020
        /// 伺服报警复位, 与伺服使能并行使用
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_AlarmReset_Obj
        {
            // Built with -1, 43, 39, the last reset output.
            get;
            set;
        }

        public bool Axis7_AlarmReset
        {
            get { return Axis7_AlarmReset_Obj.Value; }
            set { Axis7_AlarmReset_Obj.Value = value; }
        }


        #endregion


        /// <summary>
        /// 攻丝电压状态//LD5D.c +2073
        /// 攻丝电压状态
        /// </summary>
        public InAnalogPort DrillStatus_Obj
        {
            // DrillStatus_Obj is built with (byte)0, (byte)5, 1, false, 0, 0, 0, 255. Across the
            // four analog inputs, each second byte plus the third argument gives the next port's
            // second byte: 5 + 1 = 6, 6 + 4 = 10, 10 + 1 = 11.
            get;
            private set;
        }

        /// <summary>
        /// A read-only int view with no setter.
        /// </summary>
        public int DrillStatus
        {
            // Int64Value is narrowed with a cast that is unchecked by default. Values within int
            // range pass through unchanged.
            get { return (int)DrillStatus_Obj.Int64Value; }
        }


        /// <summary>
        /// 手轮测量//LD5D.c +2079
        /// 手轮测量
        /// </summary>
        public InAnalogPort Handwheel_PulseCount_Obj
        {
            // Handwheel_PulseCount_Obj is built with (byte)1, (byte)6, 4, false, 0, 0, 0,
            // 4.294967295E9; the last argument is 2^32 − 1.
            get;
            private set;
        }

        public int Handwheel_PulseCount
        {
            // The long is cast to int unchecked by default, so a reading above 2,147,483,647 comes
            // back negative, e.g. 3,000,000,000 reads as -1,294,967,296.
            get { return (int)Handwheel_PulseCount_Obj.Int64Value; }
        }


        /// <summary>
        /// 手轮倍率//LD5D.c +2080
        /// 手轮倍率
        /// </summary>
        public InAnalogPort Handwheel_Ratio_Obj
        {
            // Handwheel_Ratio_Obj is built with (byte)2, (byte)10, 1, false, 0, 0, 0, 10.
            get;
            private set;
        }

        public int Handwheel_Ratio
        {
            // Separate from the Handwheel_Ratio0–7 bit inputs; this value comes only from the
            // analog port.
            get { return (int)Handwheel_Ratio_Obj.Int64Value; }
        }


        /// <summary>
        /// 手轮轴类型//LD5D.c +2081
        /// 手轮轴类型
        /// </summary>
        public InAnalogPort Handwheel_AxisNo_Obj
        {
            // Handwheel_AxisNo_Obj is built with (byte)3, (byte)11, 1, false, 0, 0, 0, 10.
            get;
            private set;
        }

        public int Handwheel_AxisNo
        {
            // Handwheel_None compares this value with 0.
            get { return (int)Handwheel_AxisNo_Obj.Int64Value; }
        }


        #region 高频电压控制量

        /// <summary>
        /// 高频电压控制量//LD5D.c +2066
        /// 高频电压控制量
        /// </summary>
        public double AVC
        {
            get
            {
                // While Online is false, the getter returns 0 without reading the port.
                if (!Online) { return 0; }
                // Returns the output port's DoubleValue.
                return AVC_Obj.DoubleValue;
            }
            // The setter writes even while offline. After AVC = 5 offline, a read still returns 0
            // until Online becomes true.
            set { AVC_Obj.DoubleValue = value; }
        }
        /// <summary>
        /// 高频电压控制量//LD5D.c +2066
        /// 高频电压控制量
        /// </summary>
        public OutAnalogPort AVC_Obj
        {
            // AVC_Obj is built with (byte)0, (byte)6, 2, false, 0, 10. AVC and AVC_Raw both
            // dereference it, so replacing it through this public setter redirects both.
            get;
            set;
        }

        /// <summary>
        /// 高频电压控制量//LD5D.c +2066
        /// 高频电压控制量
        /// </summary>
        public ushort AVC_Raw
        {
            get
            {
                // This raw integer view of the same port is also forced to 0 while offline.
                if (!Online) { return 0; }
                // The long is narrowed to ushort, unchecked by default, keeping the low 16 bits:
                // 70000 reads as 4464 (70000 − 65536).
                return (ushort)AVC_Obj.Int64Value;
            }
            // ushort widens to long implicitly, so this setter can only store 0–65535. Like AVC,
            // it writes regardless of Online.
            set { AVC_Obj.Int64Value = value; }
        }



        #endregion


        /// <summary>
        /// True when the handwheel axis-number reading is 0, evaluated live on each read through
        /// Handwheel_AxisNo.
        /// </summary>
        public bool Handwheel_None
        {
            // For example, a reading of 0 gives true, while 3 or any other nonzero reading gives
            // false.
            get { return 0 == Handwheel_AxisNo; }
        }

        #endregion



    }
}
