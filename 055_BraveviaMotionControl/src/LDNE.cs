/*
 * Maps one bus controller's I/O image onto named ports and attaches six application objects to it.
 * The constructor first configures the bus servo area, then builds every input and output bit
 * port, the four analog inputs and one analog output at fixed numeric positions. After that it
 * constructs the application objects and hands each one to the base Add method. Each port is
 * exposed twice: as a port-object property ending in _Obj, and as a plain Boolean or numeric
 * property that reads (and for outputs writes) that object's value. GetPortOffset, SetPortEmulate
 * and GetBitPort find ports by reflection on these property names, so renaming a property changes
 * which strings those methods accept.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Bravevia.MotionControl
{
    // 针对总线型控制器而言，控制器属性应该与总线保持一致
    [ControllerSubClass("LDNE", "Lambda.dll", "Bravevia.MotionControl.LDNE", ControllerType.Controller,
        "朗达控制器", "Lambda  Controller", true)]
    public class LDNE : Controller
    {
        #region Constructor

        /// <summary>
        /// <see cref="Controller(PhoenixBus,string)"/>
        /// </summary>
        /// <param name="bus"></param>
        /// <param name="name"></param>
        /// <param name="CtrlNum"></param>
        public unsafe LDNE(PhoenixBus bus, String name, int CtrlNum)
            : base(bus, name, CtrlNum, true)
        {
            //配置通信数据区域
            ConfigureBusServo(0x28, false);

            // Input bit ports start here. The constructor is unsafe because each input port is
            // handed a pointer into the m_pInPortAttributes block, offset by the same number that
            // is passed as its fourth argument (here 24). That equality holds for every input bit
            // port below, so keep both numbers in step when adding one. Handwheel_Axis0-7 take
            // first arguments 8-15 and slots 24-31. The second argument -1 is shared by all input
            // ports except the X group.
            Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 8, -1, 24, m_pInPortAttributes + 24);
            Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 9, -1, 25, m_pInPortAttributes + 25);
            Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 10, -1, 26, m_pInPortAttributes + 26);
            Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 11, -1, 27, m_pInPortAttributes + 27);
            Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 12, -1, 28, m_pInPortAttributes + 28);
            Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 13, -1, 29, m_pInPortAttributes + 29);
            Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", 14, -1, 30, m_pInPortAttributes + 30);
            // Handwheel_Axis7 closes this group at first argument 15 and slot 31; slot 32 is taken
            // next by Axis0_Alarm.
            Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", 15, -1, 31, m_pInPortAttributes + 31);

            // Handwheel_Ratio0-7 use first arguments 0-7 and slots 16-23. That is below the
            // Handwheel_Axis slots even though they are built afterwards, so construction order
            // does not follow slot order.
            Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 0, -1, 16, m_pInPortAttributes + 16);
            Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 1, -1, 17, m_pInPortAttributes + 17);
            Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 2, -1, 18, m_pInPortAttributes + 18);
            Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", 3, -1, 19, m_pInPortAttributes + 19);
            Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", 4, -1, 20, m_pInPortAttributes + 20);
            Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", 5, -1, 21, m_pInPortAttributes + 21);
            Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", 6, -1, 22, m_pInPortAttributes + 22);
            // Handwheel_Ratio7 ends at first argument 7 and slot 23, adjacent to Handwheel_Axis0's
            // slot 24.
            Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", 7, -1, 23, m_pInPortAttributes + 23);

            // Alarm inputs for axes 0-7 follow first argument 16+n and slot 32+n, so Axis3_Alarm
            // uses 19 and 35.
            Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 16, -1, 32, m_pInPortAttributes + 32);
            Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 17, -1, 33, m_pInPortAttributes + 33);
            Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 18, -1, 34, m_pInPortAttributes + 34);
            Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 19, -1, 35, m_pInPortAttributes + 35);
            Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 20, -1, 36, m_pInPortAttributes + 36);
            Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 21, -1, 37, m_pInPortAttributes + 37);
            Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", 22, -1, 38, m_pInPortAttributes + 38);
            Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", 23, -1, 39, m_pInPortAttributes + 39);
            // From axis 8 the alarm inputs move to a second range with first argument 104+n and
            // slot 72+n, so Axis8 is 112/80 and Axis15 is 119/87. Slots 76-79, between the last X
            // input and this range, get no input port in this constructor.
            Axis8_Alarm_Obj = new InBitPort(this, "Axis8_Alarm_Obj", 112, -1, 80, m_pInPortAttributes + 80);
            Axis9_Alarm_Obj = new InBitPort(this, "Axis9_Alarm_Obj", 113, -1, 81, m_pInPortAttributes + 81);
            Axis10_Alarm_Obj = new InBitPort(this, "Axis10_Alarm_Obj", 114, -1, 82, m_pInPortAttributes + 82);
            Axis11_Alarm_Obj = new InBitPort(this, "Axis11_Alarm_Obj", 115, -1, 83, m_pInPortAttributes + 83);
            Axis12_Alarm_Obj = new InBitPort(this, "Axis12_Alarm_Obj", 116, -1, 84, m_pInPortAttributes + 84);
            Axis13_Alarm_Obj = new InBitPort(this, "Axis13_Alarm_Obj", 117, -1, 85, m_pInPortAttributes + 85);
            Axis14_Alarm_Obj = new InBitPort(this, "Axis14_Alarm_Obj", 118, -1, 86, m_pInPortAttributes + 86);
            // Axis15_Alarm ends the upper alarm range at 119/87; the upper zero range starts at
            // slot 88.
            Axis15_Alarm_Obj = new InBitPort(this, "Axis15_Alarm_Obj", 119, -1, 87, m_pInPortAttributes + 87);

            // Zero inputs for axes 0-7 use first argument 24+n and slot 40+n, directly after the
            // lower alarm slots 32-39.
            Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 24, -1, 40, m_pInPortAttributes + 40);
            Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 25, -1, 41, m_pInPortAttributes + 41);
            Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 26, -1, 42, m_pInPortAttributes + 42);
            Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 27, -1, 43, m_pInPortAttributes + 43);
            Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 28, -1, 44, m_pInPortAttributes + 44);
            Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 29, -1, 45, m_pInPortAttributes + 45);
            Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", 30, -1, 46, m_pInPortAttributes + 46);
            Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 31, -1, 47, m_pInPortAttributes + 47);
            // Axes 8-15 switch to first argument 112+n and slot 80+n, so Axis8_Zero is 120/88 and
            // Axis15_Zero is 127/95.
            Axis8_Zero_Obj = new InBitPort(this, "Axis8_Zero_Obj", 120, -1, 88, m_pInPortAttributes + 88);
            Axis9_Zero_Obj = new InBitPort(this, "Axis9_Zero_Obj", 121, -1, 89, m_pInPortAttributes + 89);
            Axis10_Zero_Obj = new InBitPort(this, "Axis10_Zero_Obj", 122, -1, 90, m_pInPortAttributes + 90);
            Axis11_Zero_Obj = new InBitPort(this, "Axis11_Zero_Obj", 123, -1, 91, m_pInPortAttributes + 91);
            Axis12_Zero_Obj = new InBitPort(this, "Axis12_Zero_Obj", 124, -1, 92, m_pInPortAttributes + 92);
            Axis13_Zero_Obj = new InBitPort(this, "Axis13_Zero_Obj", 125, -1, 93, m_pInPortAttributes + 93);
            Axis14_Zero_Obj = new InBitPort(this, "Axis14_Zero_Obj", 126, -1, 94, m_pInPortAttributes + 94);
            // Axis15_Zero ends at 127/95, and 127 is the highest first argument of any input; the
            // next slot in use is 96 for the hold-state group.
            Axis15_Zero_Obj = new InBitPort(this, "Axis15_Zero_Obj", 127, -1, 95, m_pInPortAttributes + 95);

            // The X inputs are the only input ports whose second argument is not -1, and it is
            // always slot+4: Xn takes 32+n, 52+n and slot 48+n. X00 is therefore 32, 52, 48, and
            // its first argument continues right after the 0-31 used by the handwheel, alarm and
            // zero groups.
            X00_Obj = new InBitPort(this, "X00_Obj", 32, 48 + 4, 48, m_pInPortAttributes + 48);
            X01_Obj = new InBitPort(this, "X01_Obj", 33, 49 + 4, 49, m_pInPortAttributes + 49);
            X02_Obj = new InBitPort(this, "X02_Obj", 34, 50 + 4, 50, m_pInPortAttributes + 50);
            X03_Obj = new InBitPort(this, "X03_Obj", 35, 51 + 4, 51, m_pInPortAttributes + 51);
            X04_Obj = new InBitPort(this, "X04_Obj", 36, 52 + 4, 52, m_pInPortAttributes + 52);
            X05_Obj = new InBitPort(this, "X05_Obj", 37, 53 + 4, 53, m_pInPortAttributes + 53);
            X06_Obj = new InBitPort(this, "X06_Obj", 38, 54 + 4, 54, m_pInPortAttributes + 54);
            X07_Obj = new InBitPort(this, "X07_Obj", 39, 55 + 4, 55, m_pInPortAttributes + 55);
            X08_Obj = new InBitPort(this, "X08_Obj", 40, 56 + 4, 56, m_pInPortAttributes + 56);
            X09_Obj = new InBitPort(this, "X09_Obj", 41, 57 + 4, 57, m_pInPortAttributes + 57);
            X10_Obj = new InBitPort(this, "X10_Obj", 42, 58 + 4, 58, m_pInPortAttributes + 58);
            X11_Obj = new InBitPort(this, "X11_Obj", 43, 59 + 4, 59, m_pInPortAttributes + 59);
            X12_Obj = new InBitPort(this, "X12_Obj", 44, 60 + 4, 60, m_pInPortAttributes + 60);
            X13_Obj = new InBitPort(this, "X13_Obj", 45, 61 + 4, 61, m_pInPortAttributes + 61);
            X14_Obj = new InBitPort(this, "X14_Obj", 46, 62 + 4, 62, m_pInPortAttributes + 62);
            X15_Obj = new InBitPort(this, "X15_Obj", 47, 63 + 4, 63, m_pInPortAttributes + 63);
            // X16 follows the same arithmetic: 48+16 gives first argument 48, 64+4 gives 68, and
            // the slot is 64.
            X16_Obj = new InBitPort(this, "X16_Obj", 48, 64 + 4, 64, m_pInPortAttributes + 64);
            X17_Obj = new InBitPort(this, "X17_Obj", 49, 65 + 4, 65, m_pInPortAttributes + 65);
            X18_Obj = new InBitPort(this, "X18_Obj", 50, 66 + 4, 66, m_pInPortAttributes + 66);
            X19_Obj = new InBitPort(this, "X19_Obj", 51, 67 + 4, 67, m_pInPortAttributes + 67);
            X20_Obj = new InBitPort(this, "X20_Obj", 52, 68 + 4, 68, m_pInPortAttributes + 68);
            X21_Obj = new InBitPort(this, "X21_Obj", 53, 69 + 4, 69, m_pInPortAttributes + 69);
            X22_Obj = new InBitPort(this, "X22_Obj", 54, 70 + 4, 70, m_pInPortAttributes + 70);
            X23_Obj = new InBitPort(this, "X23_Obj", 55, 71 + 4, 71, m_pInPortAttributes + 71);
            X24_Obj = new InBitPort(this, "X24_Obj", 56, 72 + 4, 72, m_pInPortAttributes + 72);
            X25_Obj = new InBitPort(this, "X25_Obj", 57, 73 + 4, 73, m_pInPortAttributes + 73);
            X26_Obj = new InBitPort(this, "X26_Obj", 58, 74 + 4, 74, m_pInPortAttributes + 74);
            // X27 is the last X input, with first argument 59, second argument 79 and slot 75; the
            // next assigned input slot is 80.
            X27_Obj = new InBitPort(this, "X27_Obj", 59, 75 + 4, 75, m_pInPortAttributes + 75);

            // SX00-SX15 pass -1 for both leading arguments and simply take slot n, filling 0-15 at
            // the bottom of the input slot layout.
            SX00_Obj = new InBitPort(this, "SX00_Obj", -1, -1, 0, m_pInPortAttributes + 0);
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
            // SX15 takes slot 15, leaving 16 for Handwheel_Ratio0.
            SX15_Obj = new InBitPort(this, "SX15_Obj", -1, -1, 15, m_pInPortAttributes + 15);

            // HoldState inputs pass -1 for both leading arguments and use slot 96+n with no split
            // at axis 8, forming the contiguous range 96-111.
            Axis0_HoldState_Obj = new InBitPort(this, "Axis0_HoldState_Obj", -1, -1, 96, m_pInPortAttributes + 96);
            Axis1_HoldState_Obj = new InBitPort(this, "Axis1_HoldState_Obj", -1, -1, 97, m_pInPortAttributes + 97);
            Axis2_HoldState_Obj = new InBitPort(this, "Axis2_HoldState_Obj", -1, -1, 98, m_pInPortAttributes + 98);
            Axis3_HoldState_Obj = new InBitPort(this, "Axis3_HoldState_Obj", -1, -1, 99, m_pInPortAttributes + 99);
            Axis4_HoldState_Obj = new InBitPort(this, "Axis4_HoldState_Obj", -1, -1, 100, m_pInPortAttributes + 100);
            Axis5_HoldState_Obj = new InBitPort(this, "Axis5_HoldState_Obj", -1, -1, 101, m_pInPortAttributes + 101);
            Axis6_HoldState_Obj = new InBitPort(this, "Axis6_HoldState_Obj", -1, -1, 102, m_pInPortAttributes + 102);
            Axis7_HoldState_Obj = new InBitPort(this, "Axis7_HoldState_Obj", -1, -1, 103, m_pInPortAttributes + 103);
            Axis8_HoldState_Obj = new InBitPort(this, "Axis8_HoldState_Obj", -1, -1, 104, m_pInPortAttributes + 104);
            Axis9_HoldState_Obj = new InBitPort(this, "Axis9_HoldState_Obj", -1, -1, 105, m_pInPortAttributes + 105);
            Axis10_HoldState_Obj = new InBitPort(this, "Axis10_HoldState_Obj", -1, -1, 106, m_pInPortAttributes + 106);
            Axis11_HoldState_Obj = new InBitPort(this, "Axis11_HoldState_Obj", -1, -1, 107, m_pInPortAttributes + 107);
            Axis12_HoldState_Obj = new InBitPort(this, "Axis12_HoldState_Obj", -1, -1, 108, m_pInPortAttributes + 108);
            Axis13_HoldState_Obj = new InBitPort(this, "Axis13_HoldState_Obj", -1, -1, 109, m_pInPortAttributes + 109);
            Axis14_HoldState_Obj = new InBitPort(this, "Axis14_HoldState_Obj", -1, -1, 110, m_pInPortAttributes + 110);
            // Axis15_HoldState at slot 111 is the highest input slot assigned, so the attribute
            // block must reach at least index 111.
            Axis15_HoldState_Obj = new InBitPort(this, "Axis15_HoldState_Obj", -1, -1, 111, m_pInPortAttributes + 111);

            // Output bit ports start here and receive null instead of an attribute pointer. Their
            // fourth argument forms its own numbering, in which every value from 0 to 87 is used
            // exactly once across the output groups below; Enable for axes 0-7 takes 16-23.
            Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, -1, 16, null);
            Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, -1, 17, null);
            Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, -1, 18, null);
            Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, -1, 19, null);
            Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, -1, 20, null);
            Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, -1, 21, null);
            Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, -1, 22, null);
            Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, -1, 23, null);
            // Enable for axes 8-15 uses the axis 0-7 number plus 32, so Axis8_Enable is 48 and
            // Axis15_Enable is 55. The On and AlarmReset groups use the same +32 shift.
            Axis8_Enable_Obj = new OutBitPort(this, "Axis8_Enable_Obj", -1, -1, 16 + 32, null);
            Axis9_Enable_Obj = new OutBitPort(this, "Axis9_Enable_Obj", -1, -1, 17 + 32, null);
            Axis10_Enable_Obj = new OutBitPort(this, "Axis10_Enable_Obj", -1, -1, 18 + 32, null);
            Axis11_Enable_Obj = new OutBitPort(this, "Axis11_Enable_Obj", -1, -1, 19 + 32, null);
            Axis12_Enable_Obj = new OutBitPort(this, "Axis12_Enable_Obj", -1, -1, 20 + 32, null);
            Axis13_Enable_Obj = new OutBitPort(this, "Axis13_Enable_Obj", -1, -1, 21 + 32, null);
            Axis14_Enable_Obj = new OutBitPort(this, "Axis14_Enable_Obj", -1, -1, 22 + 32, null);
            // Axis15_Enable ends the upper Enable range at 55; the upper On range starts at 56.
            Axis15_Enable_Obj = new OutBitPort(this, "Axis15_Enable_Obj", -1, -1, 23 + 32, null);

            // On outputs for axes 0-7 take 24-31, right after the lower Enable numbers.
            Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, -1, 24, null);
            Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, -1, 25, null);
            Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, -1, 26, null);
            Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, -1, 27, null);
            Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, -1, 28, null);
            Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, -1, 29, null);
            Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, -1, 30, null);
            Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, -1, 31, null);
            // Axes 8-15 take 56-63 (24+32 through 31+32), right after the upper Enable range
            // 48-55.
            Axis8_On_Obj = new OutBitPort(this, "Axis8_On_Obj", -1, -1, 24 + 32, null);
            Axis9_On_Obj = new OutBitPort(this, "Axis9_On_Obj", -1, -1, 25 + 32, null);
            Axis10_On_Obj = new OutBitPort(this, "Axis10_On_Obj", -1, -1, 26 + 32, null);
            Axis11_On_Obj = new OutBitPort(this, "Axis11_On_Obj", -1, -1, 27 + 32, null);
            Axis12_On_Obj = new OutBitPort(this, "Axis12_On_Obj", -1, -1, 28 + 32, null);
            Axis13_On_Obj = new OutBitPort(this, "Axis13_On_Obj", -1, -1, 29 + 32, null);
            Axis14_On_Obj = new OutBitPort(this, "Axis14_On_Obj", -1, -1, 30 + 32, null);
            // Axis15_On at 63 is followed by the upper AlarmReset range starting at 64.
            Axis15_On_Obj = new OutBitPort(this, "Axis15_On_Obj", -1, -1, 31 + 32, null);

            // Y outputs mirror the X input pattern with other bases: Yn uses first argument 80+n,
            // second argument 44+n (slot+4) and number 40+n, so Y00 is 80, 44, 40. Their first
            // arguments 80-87 overlap none of the input first arguments (0-59, 112-127) or the SY
            // ones (64-79).
            Y00_Obj = new OutBitPort(this, "Y00_Obj", 80, 40 + 4, 40, null);
            Y01_Obj = new OutBitPort(this, "Y01_Obj", 81, 41 + 4, 41, null);
            Y02_Obj = new OutBitPort(this, "Y02_Obj", 82, 42 + 4, 42, null);
            Y03_Obj = new OutBitPort(this, "Y03_Obj", 83, 43 + 4, 43, null);
            Y04_Obj = new OutBitPort(this, "Y04_Obj", 84, 44 + 4, 44, null);
            Y05_Obj = new OutBitPort(this, "Y05_Obj", 85, 45 + 4, 45, null);
            Y06_Obj = new OutBitPort(this, "Y06_Obj", 86, 46 + 4, 46, null);
            // Y07 ends at 87, 51, 47; output numbers 48-55 belong to the upper Enable range.
            Y07_Obj = new OutBitPort(this, "Y07_Obj", 87, 47 + 4, 47, null);

            // SY outputs use first argument 64+n, second argument 16+n and number n, so SY00 is
            // 64, 16, 0 and SY15 is 79, 31, 15. Number n matches the slot of SXn on the input
            // side.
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
            // SY15 ends at 79, 31, 15; its second argument 31 sits below the Y range 44-51, so no
            // output second argument repeats.
            SY15_Obj = new OutBitPort(this, "SY15_Obj", 79, 31, 15, null);

            // AlarmReset for axes 0-7 takes 32-39, after the lower On numbers.
            Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, -1, 32, null);
            Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, -1, 33, null);
            Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, -1, 34, null);
            Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, -1, 35, null);
            Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, -1, 36, null);
            Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, -1, 37, null);
            Axis6_AlarmReset_Obj = new OutBitPort(this, "Axis6_AlarmReset_Obj", -1, -1, 38, null);
            Axis7_AlarmReset_Obj = new OutBitPort(this, "Axis7_AlarmReset_Obj", -1, -1, 39, null);
            // Axes 8-15 take 64-71 (32+32 through 39+32), right after the upper On range 56-63.
            Axis8_AlarmReset_Obj = new OutBitPort(this, "Axis8_AlarmReset_Obj", -1, -1, 32 + 32, null);
            Axis9_AlarmReset_Obj = new OutBitPort(this, "Axis9_AlarmReset_Obj", -1, -1, 33 + 32, null);
            Axis10_AlarmReset_Obj = new OutBitPort(this, "Axis10_AlarmReset_Obj", -1, -1, 34 + 32, null);
            Axis11_AlarmReset_Obj = new OutBitPort(this, "Axis11_AlarmReset_Obj", -1, -1, 35 + 32, null);
            Axis12_AlarmReset_Obj = new OutBitPort(this, "Axis12_AlarmReset_Obj", -1, -1, 36 + 32, null);
            Axis13_AlarmReset_Obj = new OutBitPort(this, "Axis13_AlarmReset_Obj", -1, -1, 37 + 32, null);
            Axis14_AlarmReset_Obj = new OutBitPort(this, "Axis14_AlarmReset_Obj", -1, -1, 38 + 32, null);
            // Axis15_AlarmReset at 71 is directly followed by Axis0_HoldEnable at 72.
            Axis15_AlarmReset_Obj = new OutBitPort(this, "Axis15_AlarmReset_Obj", -1, -1, 39 + 32, null);

            // HoldEnable uses number axis+72 for all sixteen axes without the +32 split, filling
            // 72-87 contiguously.
            Axis0_HoldEnable_Obj = new OutBitPort(this, "Axis0_HoldEnable_Obj", -1, -1, 0 + 72, null);
            Axis1_HoldEnable_Obj = new OutBitPort(this, "Axis1_HoldEnable_Obj", -1, -1, 1 + 72, null);
            Axis2_HoldEnable_Obj = new OutBitPort(this, "Axis2_HoldEnable_Obj", -1, -1, 2 + 72, null);
            Axis3_HoldEnable_Obj = new OutBitPort(this, "Axis3_HoldEnable_Obj", -1, -1, 3 + 72, null);
            Axis4_HoldEnable_Obj = new OutBitPort(this, "Axis4_HoldEnable_Obj", -1, -1, 4 + 72, null);
            Axis5_HoldEnable_Obj = new OutBitPort(this, "Axis5_HoldEnable_Obj", -1, -1, 5 + 72, null);
            Axis6_HoldEnable_Obj = new OutBitPort(this, "Axis6_HoldEnable_Obj", -1, -1, 6 + 72, null);
            Axis7_HoldEnable_Obj = new OutBitPort(this, "Axis7_HoldEnable_Obj", -1, -1, 7 + 72, null);
            Axis8_HoldEnable_Obj = new OutBitPort(this, "Axis8_HoldEnable_Obj", -1, -1, 8 + 72, null);
            Axis9_HoldEnable_Obj = new OutBitPort(this, "Axis9_HoldEnable_Obj", -1, -1, 9 + 72, null);
            Axis10_HoldEnable_Obj = new OutBitPort(this, "Axis10_HoldEnable_Obj", -1, -1, 10 + 72, null);
            Axis11_HoldEnable_Obj = new OutBitPort(this, "Axis11_HoldEnable_Obj", -1, -1, 11 + 72, null);
            Axis12_HoldEnable_Obj = new OutBitPort(this, "Axis12_HoldEnable_Obj", -1, -1, 12 + 72, null);
            Axis13_HoldEnable_Obj = new OutBitPort(this, "Axis13_HoldEnable_Obj", -1, -1, 13 + 72, null);
            Axis14_HoldEnable_Obj = new OutBitPort(this, "Axis14_HoldEnable_Obj", -1, -1, 14 + 72, null);
            // Axis15_HoldEnable at 87 is the highest output number assigned.
            Axis15_HoldEnable_Obj = new OutBitPort(this, "Axis15_HoldEnable_Obj", -1, -1, 15 + 72, null);

            // 模拟输入口，使用InAnalogPort类
            DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", 0, 5, 1, false, 0L, 0L, 0d, 255d);
            // The analog inputs sit back to back: each second argument equals the previous second
            // argument plus the previous third argument. DrillStatus at 5 with width 1 leads to 6,
            // the pulse count at 6 with 4 leads to 10, and the ratio at 10 with 1 leads to 11.
            // Their first arguments count 0-3 in construction order. The pulse count's upper bound
            // 4294967295 is the largest 32-bit unsigned value, paired with the only third argument
            // of 4.
            Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 1, 6, 4, false, 0L, 0L, 0d, 4294967295d);
            // Handwheel_Ratio_Obj and Handwheel_AxisNo_Obj share the final bounds 0 and 10, unlike
            // DrillStatus's 0 and 255.
            Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 2, 10, 1, false, 0L, 0L, 0d, 10d);
            Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 3, 11, 1, false, 0L, 0L, 0d, 10d);
    
            //模拟输出数据区域
            AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0, 6, 2, false, 0d, 10d);

            // 添加应用程序
            DrillTap = new DrillTap(this);
            // AVC_Obj, just above, is the only analog output, built with 0, 6 and 2 and the bounds
            // 0 and 10. Each application object is constructed with this controller and then
            // passed to the base Add method, while the public field keeps a direct reference for
            // callers.
            Add(DrillTap);

            LambdaPlc = new LambdaPLC(this);
            // LambdaPlc is added second, after DrillTap and before Latch.
            Add(LambdaPlc);

            Latch = new Latch(this);
            Add(Latch);

            // PortConfig is the only application given an extra constructor argument, 100.
            PortConfig = new PortConfig(this, 100);
            Add(PortConfig);

            SendTotalPulse = new SendTotalPulse(this);
            Add(SendTotalPulse);

            FlyCutDiagnosis = new FlyCutDiagnosis(this);
            // FlyCutDiagnosis is added last, so Add runs in the order DrillTap, LambdaPlc, Latch,
            // PortConfig, SendTotalPulse, FlyCutDiagnosis.
            Add(FlyCutDiagnosis);
        }
        #endregion Constructor

        private const string INMAP_CIPHER  = "..2#114###..........";
        private const string OUTMAP_CIPHER = "..2#112#.......";
        private const string SYNOUTMAP_CIPHER = "2#.";
        private const int NUMOF_AXIS = 16;

        /// <summary>
        /// Public fields holding the application objects. They are assigned once in the
        /// constructor, but being public fields they can be replaced from outside without another
        /// call to Add.
        /// </summary>
        public DrillTap DrillTap;
        public LambdaPLC LambdaPlc;
        public Latch Latch;
        public PortConfig PortConfig;
        public SendTotalPulse SendTotalPulse;
        public FlyCutDiagnosis FlyCutDiagnosis;

        /// <summary>
        /// 获得一个端口值对于Status基地址的偏移
        /// </summary>
        /// <param name="portName">端口名称</param>
        /// <returns>端口偏移对象地址，失败返回-1</returns>
        public override int GetPortOffset(string portName)
        {
            // The name must first match a public property of the runtime type exactly, or -1 is
            // returned at once. Reflection matching is case-sensitive here, so x00 fails where X00
            // passes. A null portName makes GetProperty throw ArgumentNullException before any
            // check runs.
            if (this.GetType().GetProperty(portName) == null)
                return -1;

            // Only names beginning with X or Y can yield an offset. SX00, Handwheel_Axis0 or
            // Axis0_Enable pass the property check above but fall through to -1.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                // The key is the port-object name, so X05 becomes X05_Obj; a caller that passes
                // X05_Obj itself would produce X05_Obj_Obj.
                String objName = portName + "_Obj";
                // PortOffset is inherited from the base class. Because ContainsKey is tested
                // before indexing, a missing entry yields -1 rather than a KeyNotFoundException.
                if (this.PortOffset.ContainsKey(objName))
                    return PortOffset[objName];
            }            
                
            // The three failure paths all end here with the same -1, so a caller cannot tell which
            // check rejected the name.
            return -1;
        }

        private static Dictionary<String, Int32> portPrefixBases;

        private static Dictionary<String, Int32> PortPrefixBases
        {
            get
            {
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
        /// <see cref="Controller.SetPortEmulate(String,EMULATE_STATE)"/>
        /// </summary>
        /// <param name="port"></param>
        /// <param name="emulate"></param>
        public override void SetPortEmulate(String port, EMULATE_STATE emulate)
        {
            // Unlike GetBitPort, this method does not append _Obj, so port must be the full
            // port-object property name such as X00_Obj. Passing X00 finds the Boolean wrapper
            // instead, and the cast to BitPort then throws InvalidCastException, which the catch
            // below rewraps.
            try
            {
                // An unknown name makes GetProperty return null, so GetValue raises
                // NullReferenceException, which is also caught below.
                BitPort p = (BitPort)(this.GetType().GetProperty(port).GetValue(this, null));
                // Three-way mapping onto the port's Emulate: EMULATE_NULL clears it to null,
                // EMULATE_ON sets true, and any other enum value sets false.
                if (emulate == EMULATE_STATE.EMULATE_NULL)
                    p.Emulate = null;
                else
                    p.Emulate = emulate == EMULATE_STATE.EMULATE_ON ? true : false;
            }
            catch (Exception ex)
            {
                // Every failure is rethrown as a plain Exception whose message joins the port name
                // with the original message. The original exception is not attached as
                // InnerException, so its type and stack trace do not reach the caller.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }

        }
        
        /// <summary>
        /// <see cref="Controller.GetBitPort(String)"/>
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public override BitPort GetBitPort(string port)
        {
            // Appends _Obj to the given name, so callers pass the short name (X00, Axis0_Enable)
            // and get back the backing port object.
            try
            {
                // An unknown name leads to NullReferenceException from GetValue, and a property
                // whose value is not a BitPort leads to InvalidCastException; both are caught
                // below.
                return (BitPort)(this.GetType().GetProperty(port + "_Obj").GetValue(this, null));
            }
            catch (Exception ex)
            {
                // Rewraps failures in the same message format as SetPortEmulate, built from the
                // short name the caller passed rather than the _Obj name.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }

        }


        #region 端口定义

        #region 输入开关量

        #region Handwheel端口

        /// <summary>
        /// Each port is exposed as a pair: the _Obj property holds the port built in the
        /// constructor, and the plain property beside it forwards to that object's Value. The
        /// attribute arguments (false, true, false) are shared by all sixteen handwheel inputs.
        /// Only the X and SX groups differ among bit ports, with a true first flag.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }
        /// <summary>
        /// Reads Handwheel_Axis0_Obj, which is slot 24. The empty private setter discards anything
        /// assigned, so the value changes only through the port object.
        /// </summary>
        public Boolean Handwheel_Axis0
        {
            get { return Handwheel_Axis0_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// Handwheel_Axis1 reads slot 25; each following Handwheel_Axis property adds one, up to
        /// slot 31 for Handwheel_Axis7.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis1_Obj { get; private set; }
        public Boolean Handwheel_Axis1
        {
            get { return Handwheel_Axis1_Obj.Value; }
            private set { }
        }


        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis2_Obj { get; private set; }
        public Boolean Handwheel_Axis2
        {
            get { return Handwheel_Axis2_Obj.Value; }
            private set { }
        }


        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis3_Obj { get; private set; }
        public Boolean Handwheel_Axis3
        {
            get { return Handwheel_Axis3_Obj.Value; }
            private set { }
        }


        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis4_Obj { get; private set; }
        public Boolean Handwheel_Axis4
        {
            get { return Handwheel_Axis4_Obj.Value; }
            private set { }
        }


        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis5_Obj { get; private set; }
        public Boolean Handwheel_Axis5
        {
            get { return Handwheel_Axis5_Obj.Value; }
            private set { }
        }


        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis6_Obj { get; private set; }
        public Boolean Handwheel_Axis6
        {
            get { return Handwheel_Axis6_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// Handwheel_Axis7 reads slot 31, the last of the handwheel axis block.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis7_Obj { get; private set; }
        public Boolean Handwheel_Axis7
        {
            get { return Handwheel_Axis7_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// Handwheel_Ratio0 reads slot 16, the first of the ratio block 16-23, with the same Value
        /// getter and discarding setter.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }
        public Boolean Handwheel_Ratio0
        {
            get { return Handwheel_Ratio0_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// Handwheel_Ratio1 reads slot 17; the ratio inputs rise by one slot per index.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio1_Obj { get; private set; }
        public Boolean Handwheel_Ratio1
        {
            get { return Handwheel_Ratio1_Obj.Value; }
            private set { }
        }


        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio2_Obj { get; private set; }
        public Boolean Handwheel_Ratio2
        {
            get { return Handwheel_Ratio2_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio3_Obj { get; private set; }
        public Boolean Handwheel_Ratio3
        {
            get { return Handwheel_Ratio3_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio4_Obj { get; private set; }
        public Boolean Handwheel_Ratio4
        {
            get { return Handwheel_Ratio4_Obj.Value; }
            private set { }
        }


        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio5_Obj { get; private set; }
        public Boolean Handwheel_Ratio5
        {
            get { return Handwheel_Ratio5_Obj.Value; }
            private set { }
        }


        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio6_Obj { get; private set; }
        public Boolean Handwheel_Ratio6
        {
            get { return Handwheel_Ratio6_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// Handwheel_Ratio7 reads slot 23, immediately below Handwheel_Axis0's slot 24.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio7_Obj { get; private set; }
        public Boolean Handwheel_Ratio7
        {
            get { return Handwheel_Ratio7_Obj.Value; }
            private set { }
        }

        #endregion Handwheel端口

        #region 轴报警
        /// <summary>
        /// Alarm inputs carry attribute arguments (false, false, false), as do the zero and
        /// hold-state inputs and every output group. Axis0_Alarm reads slot 32.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Alarm_Obj { get; private set; }
        public Boolean Axis0_Alarm
        {
            get { return Axis0_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Alarm_Obj { get; private set; }
        public Boolean Axis1_Alarm
        {
            get { return Axis1_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Alarm_Obj { get; private set; }
        public Boolean Axis2_Alarm
        {
            get { return Axis2_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Alarm_Obj { get; private set; }
        public Boolean Axis3_Alarm
        {
            get { return Axis3_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Alarm_Obj { get; private set; }
        public Boolean Axis4_Alarm
        {
            get { return Axis4_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Alarm_Obj { get; private set; }
        public Boolean Axis5_Alarm
        {
            get { return Axis5_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Alarm_Obj { get; private set; }
        public Boolean Axis6_Alarm
        {
            get { return Axis6_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Alarm_Obj { get; private set; }
        public Boolean Axis7_Alarm
        {
            get { return Axis7_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis8_Alarm is the first alarm input in the upper range and reads slot 80, not 40, which
        /// belongs to Axis0_Zero.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Alarm_Obj { get; private set; }
        public Boolean Axis8_Alarm
        {
            get { return Axis8_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_Alarm_Obj { get; private set; }
        public Boolean Axis9_Alarm
        {
            get { return Axis9_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_Alarm_Obj { get; private set; }
        public Boolean Axis10_Alarm
        {
            get { return Axis10_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_Alarm_Obj { get; private set; }
        public Boolean Axis11_Alarm
        {
            get { return Axis11_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_Alarm_Obj { get; private set; }
        public Boolean Axis12_Alarm
        {
            get { return Axis12_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_Alarm_Obj { get; private set; }
        public Boolean Axis13_Alarm
        {
            get { return Axis13_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_Alarm_Obj { get; private set; }
        public Boolean Axis14_Alarm
        {
            get { return Axis14_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis15_Alarm reads slot 87, the end of the upper alarm range.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_Alarm_Obj { get; private set; }
        public Boolean Axis15_Alarm
        {
            get { return Axis15_Alarm_Obj.Value; }
            private set { }
        }

        #endregion 轴报警

        #region 轴过载

        #region 轴复位
        /// <summary>
        /// Axis0_Zero reads slot 40, directly after the eight lower alarm slots.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Zero_Obj { get; private set; }
        public Boolean Axis0_Zero
        {
            get { return Axis0_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Zero_Obj { get; private set; }
        public Boolean Axis1_Zero
        {
            get { return Axis1_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Zero_Obj { get; private set; }
        public Boolean Axis2_Zero
        {
            get { return Axis2_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Zero_Obj { get; private set; }
        public Boolean Axis3_Zero
        {
            get { return Axis3_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Zero_Obj { get; private set; }
        public Boolean Axis4_Zero
        {
            get { return Axis4_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Zero_Obj { get; private set; }
        public Boolean Axis5_Zero
        {
            get { return Axis5_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Zero_Obj { get; private set; }
        public Boolean Axis6_Zero
        {
            get { return Axis6_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Zero_Obj { get; private set; }
        public Boolean Axis7_Zero
        {
            get { return Axis7_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis8_Zero reads slot 88 in the upper range, not 48, which X00 uses.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Zero_Obj { get; private set; }
        public Boolean Axis8_Zero
        {
            get { return Axis8_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_Zero_Obj { get; private set; }
        public Boolean Axis9_Zero
        {
            get { return Axis9_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_Zero_Obj { get; private set; }
        public Boolean Axis10_Zero
        {
            get { return Axis10_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_Zero_Obj { get; private set; }
        public Boolean Axis11_Zero
        {
            get { return Axis11_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_Zero_Obj { get; private set; }
        public Boolean Axis12_Zero
        {
            get { return Axis12_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_Zero_Obj { get; private set; }
        public Boolean Axis13_Zero
        {
            get { return Axis13_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_Zero_Obj { get; private set; }
        public Boolean Axis14_Zero
        {
            get { return Axis14_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis15_Zero reads slot 95, just below the hold-state block starting at 96.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_Zero_Obj { get; private set; }
        public Boolean Axis15_Zero
        {
            get { return Axis15_Zero_Obj.Value; }
            private set { }
        }
        #endregion 轴复位

        #region X区
        /// <summary>
        /// X ports are among the inputs GetPortOffset can resolve: asking for X00 finds the X00
        /// wrapper property and then looks up X00_Obj in PortOffset. They share the attribute flags
        /// (true, true, false) with SX but stay visible.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X00_Obj { get; private set; }
        /// <summary>
        /// X00 reads slot 48; in general Xn reads slot 48+n.
        /// </summary>
        public Boolean X00
        {
            get { return X00_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X01_Obj { get; private set; }
        public Boolean X01
        {
            get { return X01_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X02_Obj { get; private set; }
        public Boolean X02
        {
            get { return X02_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X03_Obj { get; private set; }
        public Boolean X03
        {
            get { return X03_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X04_Obj { get; private set; }
        public Boolean X04
        {
            get { return X04_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X05_Obj { get; private set; }
        public Boolean X05
        {
            get { return X05_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X06_Obj { get; private set; }
        public Boolean X06
        {
            get { return X06_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X07_Obj { get; private set; }
        public Boolean X07
        {
            get { return X07_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X08_Obj { get; private set; }
        public Boolean X08
        {
            get { return X08_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X09_Obj { get; private set; }
        public Boolean X09
        {
            get { return X09_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X10_Obj { get; private set; }
        public Boolean X10
        {
            get { return X10_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X11_Obj { get; private set; }
        public Boolean X11
        {
            get { return X11_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X12_Obj { get; private set; }
        public Boolean X12
        {
            get { return X12_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X13_Obj { get; private set; }
        public Boolean X13
        {
            get { return X13_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X14_Obj { get; private set; }
        public Boolean X14
        {
            get { return X14_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X15_Obj { get; private set; }
        public Boolean X15
        {
            get { return X15_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X16 reads slot 64 (48+16).
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X16_Obj { get; private set; }
        public Boolean X16
        {
            get { return X16_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X17_Obj { get; private set; }
        public Boolean X17
        {
            get { return X17_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X18_Obj { get; private set; }
        public Boolean X18
        {
            get { return X18_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X19_Obj { get; private set; }
        public Boolean X19
        {
            get { return X19_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X20_Obj { get; private set; }
        public Boolean X20
        {
            get { return X20_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X21_Obj { get; private set; }
        public Boolean X21
        {
            get { return X21_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X22_Obj { get; private set; }
        public Boolean X22
        {
            get { return X22_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X23_Obj { get; private set; }
        public Boolean X23
        {
            get { return X23_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X24_Obj { get; private set; }
        public Boolean X24
        {
            get { return X24_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X25_Obj { get; private set; }
        public Boolean X25
        {
            get { return X25_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X26_Obj { get; private set; }
        public Boolean X26
        {
            get { return X26_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// X27 reads slot 75, the end of the X block.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X27_Obj { get; private set; }
        public Boolean X27
        {
            get { return X27_Obj.Value; }
            private set { }
        }

        #endregion X区



        #region SX区
        /// <summary>
        /// SX ports share the X attribute flags but set IsVisibility false, as do the SY outputs;
        /// these are the only bit ports marked that way. GetPortOffset returns -1 for them because
        /// their names start with S.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX00_Obj { get; private set; }
        /// <summary>
        /// SX00 reads slot 0; SXn reads slot n.
        /// </summary>
        public Boolean SX00
        {
            get { return SX00_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX01_Obj { get; private set; }
        public Boolean SX01
        {
            get { return SX01_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX02_Obj { get; private set; }
        public Boolean SX02
        {
            get { return SX02_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX03_Obj { get; private set; }
        public Boolean SX03
        {
            get { return SX03_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX04_Obj { get; private set; }
        public Boolean SX04
        {
            get { return SX04_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX05_Obj { get; private set; }
        public Boolean SX05
        {
            get { return SX05_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX06_Obj { get; private set; }
        public Boolean SX06
        {
            get { return SX06_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX07_Obj { get; private set; }
        public Boolean SX07
        {
            get { return SX07_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX08_Obj { get; private set; }
        public Boolean SX08
        {
            get { return SX08_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX09_Obj { get; private set; }
        public Boolean SX09
        {
            get { return SX09_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX10_Obj { get; private set; }
        public Boolean SX10
        {
            get { return SX10_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX11_Obj { get; private set; }
        public Boolean SX11
        {
            get { return SX11_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX12_Obj { get; private set; }
        public Boolean SX12
        {
            get { return SX12_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX13_Obj { get; private set; }
        public Boolean SX13
        {
            get { return SX13_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX14_Obj { get; private set; }
        public Boolean SX14
        {
            get { return SX14_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// SX15 reads slot 15, the top of the SX block.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX15_Obj { get; private set; }
        public Boolean SX15
        {
            get { return SX15_Obj.Value; }
            private set { }
        }

        #endregion SX区

        /// <summary>
        /// Axis0_HoldState reads slot 96; the hold-state block runs to slot 111 for axis 15.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_HoldState_Obj { get; private set; }
        public Boolean Axis0_HoldState
        {
            get { return Axis0_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_HoldState_Obj { get; private set; }
        public Boolean Axis1_HoldState
        {
            get { return Axis1_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_HoldState_Obj { get; private set; }
        public Boolean Axis2_HoldState
        {
            get { return Axis2_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_HoldState_Obj { get; private set; }
        public Boolean Axis3_HoldState
        {
            get { return Axis3_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_HoldState_Obj { get; private set; }
        public Boolean Axis4_HoldState
        {
            get { return Axis4_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_HoldState_Obj { get; private set; }
        public Boolean Axis5_HoldState
        {
            get { return Axis5_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_HoldState_Obj { get; private set; }
        public Boolean Axis6_HoldState
        {
            get { return Axis6_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_HoldState_Obj { get; private set; }
        public Boolean Axis7_HoldState
        {
            get { return Axis7_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis8_HoldState reads slot 104 with no jump in numbering, unlike the alarm and zero
        /// inputs of axis 8.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_HoldState_Obj { get; private set; }
        public Boolean Axis8_HoldState
        {
            get { return Axis8_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_HoldState_Obj { get; private set; }
        public Boolean Axis9_HoldState
        {
            get { return Axis9_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_HoldState_Obj { get; private set; }
        public Boolean Axis10_HoldState
        {
            get { return Axis10_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_HoldState_Obj { get; private set; }
        public Boolean Axis11_HoldState
        {
            get { return Axis11_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_HoldState_Obj { get; private set; }
        public Boolean Axis12_HoldState
        {
            get { return Axis12_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_HoldState_Obj { get; private set; }
        public Boolean Axis13_HoldState
        {
            get { return Axis13_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_HoldState_Obj { get; private set; }
        public Boolean Axis14_HoldState
        {
            get { return Axis14_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis15_HoldState reads slot 111, the highest input slot.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_HoldState_Obj { get; private set; }
        public Boolean Axis15_HoldState
        {
            get { return Axis15_HoldState_Obj.Value; }
            private set { }
        }
        #endregion 轴过载

        #endregion 输入开关量

        #region 输出开关量

        #region 轴禁止/使能
        /// <summary>
        /// Output pairs differ from inputs in two ways. The _Obj property has a public setter, and
        /// the Boolean wrapper's setter writes through to the port's Value, so setting Axis0_Enable
        /// to true updates the port built with output number 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_Enable_Obj { get; set; }
        public Boolean Axis0_Enable
        {
            get { return Axis0_Enable_Obj.Value; }
            // The wrapper reads Axis0_Enable_Obj on every access rather than caching it, so
            // replacing the port object through its public setter redirects this wrapper too.
            set { Axis0_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_Enable_Obj { get; set; }
        public Boolean Axis1_Enable
        {
            get { return Axis1_Enable_Obj.Value; }
            set { Axis1_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_Enable_Obj { get; set; }
        public Boolean Axis2_Enable
        {
            get { return Axis2_Enable_Obj.Value; }
            set { Axis2_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_Enable_Obj { get; set; }
        public Boolean Axis3_Enable
        {
            get { return Axis3_Enable_Obj.Value; }
            set { Axis3_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_Enable_Obj { get; set; }
        public Boolean Axis4_Enable
        {
            get { return Axis4_Enable_Obj.Value; }
            set { Axis4_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_Enable_Obj { get; set; }
        public Boolean Axis5_Enable
        {
            get { return Axis5_Enable_Obj.Value; }
            set { Axis5_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_Enable_Obj { get; set; }
        public Boolean Axis6_Enable
        {
            get { return Axis6_Enable_Obj.Value; }
            set { Axis6_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_Enable_Obj { get; set; }
        public Boolean Axis7_Enable
        {
            get { return Axis7_Enable_Obj.Value; }
            set { Axis7_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis8_Enable is backed by output number 48 (16+32).
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_Enable_Obj { get; set; }
        public Boolean Axis8_Enable
        {
            get { return Axis8_Enable_Obj.Value; }
            set { Axis8_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_Enable_Obj { get; set; }
        public Boolean Axis9_Enable
        {
            get { return Axis9_Enable_Obj.Value; }
            set { Axis9_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_Enable_Obj { get; set; }
        public Boolean Axis10_Enable
        {
            get { return Axis10_Enable_Obj.Value; }
            set { Axis10_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_Enable_Obj { get; set; }
        public Boolean Axis11_Enable
        {
            get { return Axis11_Enable_Obj.Value; }
            set { Axis11_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_Enable_Obj { get; set; }
        public Boolean Axis12_Enable
        {
            get { return Axis12_Enable_Obj.Value; }
            set { Axis12_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_Enable_Obj { get; set; }
        public Boolean Axis13_Enable
        {
            get { return Axis13_Enable_Obj.Value; }
            set { Axis13_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_Enable_Obj { get; set; }
        public Boolean Axis14_Enable
        {
            get { return Axis14_Enable_Obj.Value; }
            set { Axis14_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis15_Enable is backed by 55, the last of the upper Enable range.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_Enable_Obj { get; set; }
        public Boolean Axis15_Enable
        {
            get { return Axis15_Enable_Obj.Value; }
            set { Axis15_Enable_Obj.Value = value; }
        }





        #endregion 轴禁止/使能

        #region 轴激活
        /// <summary>
        /// Axis0_On is backed by output number 24, right after the lower Enable numbers.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_On_Obj { get; set; }
        public Boolean Axis0_On
        {
            get { return Axis0_On_Obj.Value; }
            set { Axis0_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_On_Obj { get; set; }
        public Boolean Axis1_On
        {
            get { return Axis1_On_Obj.Value; }
            set { Axis1_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_On_Obj { get; set; }
        public Boolean Axis2_On
        {
            get { return Axis2_On_Obj.Value; }
            set { Axis2_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_On_Obj { get; set; }
        public Boolean Axis3_On
        {
            get { return Axis3_On_Obj.Value; }
            set { Axis3_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_On_Obj { get; set; }
        public Boolean Axis4_On
        {
            get { return Axis4_On_Obj.Value; }
            set { Axis4_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_On_Obj { get; set; }
        public Boolean Axis5_On
        {
            get { return Axis5_On_Obj.Value; }
            set { Axis5_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_On_Obj { get; set; }
        public Boolean Axis6_On
        {
            get { return Axis6_On_Obj.Value; }
            set { Axis6_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_On_Obj { get; set; }
        public Boolean Axis7_On
        {
            get { return Axis7_On_Obj.Value; }
            set { Axis7_On_Obj.Value = value; }
        }

        /// <summary>
        /// Axis8_On uses output 56, the start of the upper On range.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_On_Obj { get; set; }
        public Boolean Axis8_On
        {
            get { return Axis8_On_Obj.Value; }
            set { Axis8_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_On_Obj { get; set; }
        public Boolean Axis9_On
        {
            get { return Axis9_On_Obj.Value; }
            set { Axis9_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_On_Obj { get; set; }
        public Boolean Axis10_On
        {
            get { return Axis10_On_Obj.Value; }
            set { Axis10_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_On_Obj { get; set; }
        public Boolean Axis11_On
        {
            get { return Axis11_On_Obj.Value; }
            set { Axis11_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_On_Obj { get; set; }
        public Boolean Axis12_On
        {
            get { return Axis12_On_Obj.Value; }
            set { Axis12_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_On_Obj { get; set; }
        public Boolean Axis13_On
        {
            get { return Axis13_On_Obj.Value; }
            set { Axis13_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_On_Obj { get; set; }
        public Boolean Axis14_On
        {
            get { return Axis14_On_Obj.Value; }
            set { Axis14_On_Obj.Value = value; }
        }

        /// <summary>
        /// Axis15_On is backed by 63.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_On_Obj { get; set; }
        public Boolean Axis15_On
        {
            get { return Axis15_On_Obj.Value; }
            set { Axis15_On_Obj.Value = value; }
        }

        #endregion 轴激活

        #region Y区
        /// <summary>
        /// Y outputs use output numbers 40-47. Y is the other prefix GetPortOffset accepts, so Y00
        /// resolves through the key Y00_Obj.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y00_Obj { get; set; }
        public Boolean Y00
        {
            get { return Y00_Obj.Value; }
            set { Y00_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y01_Obj { get; set; }
        public Boolean Y01
        {
            get { return Y01_Obj.Value; }
            set { Y01_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y02_Obj { get; set; }
        public Boolean Y02
        {
            get { return Y02_Obj.Value; }
            set { Y02_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y03_Obj { get; set; }
        public Boolean Y03
        {
            get { return Y03_Obj.Value; }
            set { Y03_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y04_Obj { get; set; }
        public Boolean Y04
        {
            get { return Y04_Obj.Value; }
            set { Y04_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y05_Obj { get; set; }
        public Boolean Y05
        {
            get { return Y05_Obj.Value; }
            set { Y05_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y06_Obj { get; set; }
        public Boolean Y06
        {
            get { return Y06_Obj.Value; }
            set { Y06_Obj.Value = value; }
        }

        /// <summary>
        /// Y07 is backed by output number 47.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y07_Obj { get; set; }
        public Boolean Y07
        {
            get { return Y07_Obj.Value; }
            set { Y07_Obj.Value = value; }
        }
        #endregion Y区

        #region SY区
        /// <summary>
        /// SY outputs are hidden like the SX inputs and use output numbers 0-15, so SYn and SXn
        /// share the number n in their separate input and output numberings.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY00_Obj { get; set; }
        public Boolean SY00
        {
            get { return SY00_Obj.Value; }
            set { SY00_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY01_Obj { get; set; }
        public Boolean SY01
        {
            get { return SY01_Obj.Value; }
            set { SY01_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY02_Obj { get; set; }
        public Boolean SY02
        {
            get { return SY02_Obj.Value; }
            set { SY02_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY03_Obj { get; set; }
        public Boolean SY03
        {
            get { return SY03_Obj.Value; }
            set { SY03_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY04_Obj { get; set; }
        public Boolean SY04
        {
            get { return SY04_Obj.Value; }
            set { SY04_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY05_Obj { get; set; }
        public Boolean SY05
        {
            get { return SY05_Obj.Value; }
            set { SY05_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY06_Obj { get; set; }
        public Boolean SY06
        {
            get { return SY06_Obj.Value; }
            set { SY06_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY07_Obj { get; set; }
        public Boolean SY07
        {
            get { return SY07_Obj.Value; }
            set { SY07_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY08_Obj { get; set; }
        public Boolean SY08
        {
            get { return SY08_Obj.Value; }
            set { SY08_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY09_Obj { get; set; }
        public Boolean SY09
        {
            get { return SY09_Obj.Value; }
            set { SY09_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY10_Obj { get; set; }
        public Boolean SY10
        {
            get { return SY10_Obj.Value; }
            set { SY10_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY11_Obj { get; set; }
        public Boolean SY11
        {
            get { return SY11_Obj.Value; }
            set { SY11_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY12_Obj { get; set; }
        public Boolean SY12
        {
            get { return SY12_Obj.Value; }
            set { SY12_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY13_Obj { get; set; }
        public Boolean SY13
        {
            get { return SY13_Obj.Value; }
            set { SY13_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY14_Obj { get; set; }
        public Boolean SY14
        {
            get { return SY14_Obj.Value; }
            set { SY14_Obj.Value = value; }
        }

        /// <summary>
        /// SY15 is backed by output number 15.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY15_Obj { get; set; }
        public Boolean SY15
        {
            get { return SY15_Obj.Value; }
            set { SY15_Obj.Value = value; }
        }
        #endregion  SY区

        #region 取消伺服报警
        /// <summary>
        /// AlarmReset for axes 0-7 is backed by output numbers 32-39, so Axis0_AlarmReset is 32.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_AlarmReset_Obj { get; set; }
        public Boolean Axis0_AlarmReset
        {
            get { return Axis0_AlarmReset_Obj.Value; }
            set { Axis0_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_AlarmReset_Obj { get; set; }
        public Boolean Axis1_AlarmReset
        {
            get { return Axis1_AlarmReset_Obj.Value; }
            set { Axis1_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_AlarmReset_Obj { get; set; }
        public Boolean Axis2_AlarmReset
        {
            get { return Axis2_AlarmReset_Obj.Value; }
            set { Axis2_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_AlarmReset_Obj { get; set; }
        public Boolean Axis3_AlarmReset
        {
            get { return Axis3_AlarmReset_Obj.Value; }
            set { Axis3_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_AlarmReset_Obj { get; set; }
        public Boolean Axis4_AlarmReset
        {
            get { return Axis4_AlarmReset_Obj.Value; }
            set { Axis4_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_AlarmReset_Obj { get; set; }
        public Boolean Axis5_AlarmReset
        {
            get { return Axis5_AlarmReset_Obj.Value; }
            set { Axis5_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_AlarmReset_Obj { get; set; }
        public Boolean Axis6_AlarmReset
        {
            get { return Axis6_AlarmReset_Obj.Value; }
            set { Axis6_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_AlarmReset_Obj { get; set; }
        public Boolean Axis7_AlarmReset
        {
            get { return Axis7_AlarmReset_Obj.Value; }
            set { Axis7_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// Axis8_AlarmReset is backed by 64, the first of the upper range 64-71.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_AlarmReset_Obj { get; set; }
        public Boolean Axis8_AlarmReset
        {
            get { return Axis8_AlarmReset_Obj.Value; }
            set { Axis8_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_AlarmReset_Obj { get; set; }
        public Boolean Axis9_AlarmReset
        {
            get { return Axis9_AlarmReset_Obj.Value; }
            set { Axis9_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_AlarmReset_Obj { get; set; }
        public Boolean Axis10_AlarmReset
        {
            get { return Axis10_AlarmReset_Obj.Value; }
            set { Axis10_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_AlarmReset_Obj { get; set; }
        public Boolean Axis11_AlarmReset
        {
            get { return Axis11_AlarmReset_Obj.Value; }
            set { Axis11_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_AlarmReset_Obj { get; set; }
        public Boolean Axis12_AlarmReset
        {
            get { return Axis12_AlarmReset_Obj.Value; }
            set { Axis12_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_AlarmReset_Obj { get; set; }
        public Boolean Axis13_AlarmReset
        {
            get { return Axis13_AlarmReset_Obj.Value; }
            set { Axis13_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_AlarmReset_Obj { get; set; }
        public Boolean Axis14_AlarmReset
        {
            get { return Axis14_AlarmReset_Obj.Value; }
            set { Axis14_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// Axis15_AlarmReset is backed by 71.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_AlarmReset_Obj { get; set; }
        public Boolean Axis15_AlarmReset
        {
            get { return Axis15_AlarmReset_Obj.Value; }
            set { Axis15_AlarmReset_Obj.Value = value; }
        }

        #endregion 取消伺服报警

        #region Hold使能
        /// <summary>
        /// Axis0_HoldEnable is backed by output 72; every HoldEnable uses 72 plus the axis number.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_HoldEnable_Obj { get; set; }
        public Boolean Axis0_HoldEnable
        {
            get { return Axis0_HoldEnable_Obj.Value; }
            set { Axis0_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_HoldEnable_Obj { get; set; }
        public Boolean Axis1_HoldEnable
        {
            get { return Axis1_HoldEnable_Obj.Value; }
            set { Axis1_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_HoldEnable_Obj { get; set; }
        public Boolean Axis2_HoldEnable
        {
            get { return Axis2_HoldEnable_Obj.Value; }
            set { Axis2_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_HoldEnable_Obj { get; set; }
        public Boolean Axis3_HoldEnable
        {
            get { return Axis3_HoldEnable_Obj.Value; }
            set { Axis3_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_HoldEnable_Obj { get; set; }
        public Boolean Axis4_HoldEnable
        {
            get { return Axis4_HoldEnable_Obj.Value; }
            set { Axis4_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_HoldEnable_Obj { get; set; }
        public Boolean Axis5_HoldEnable
        {
            get { return Axis5_HoldEnable_Obj.Value; }
            set { Axis5_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_HoldEnable_Obj { get; set; }
        public Boolean Axis6_HoldEnable
        {
            get { return Axis6_HoldEnable_Obj.Value; }
            set { Axis6_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_HoldEnable_Obj { get; set; }
        public Boolean Axis7_HoldEnable
        {
            get { return Axis7_HoldEnable_Obj.Value; }
            set { Axis7_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_HoldEnable_Obj { get; set; }
        public Boolean Axis8_HoldEnable
        {
            get { return Axis8_HoldEnable_Obj.Value; }
            set { Axis8_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_HoldEnable_Obj { get; set; }
        public Boolean Axis9_HoldEnable
        {
            get { return Axis9_HoldEnable_Obj.Value; }
            set { Axis9_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_HoldEnable_Obj { get; set; }
        public Boolean Axis10_HoldEnable
        {
            get { return Axis10_HoldEnable_Obj.Value; }
            set { Axis10_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_HoldEnable_Obj { get; set; }
        public Boolean Axis11_HoldEnable
        {
            get { return Axis11_HoldEnable_Obj.Value; }
            set { Axis11_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_HoldEnable_Obj { get; set; }
        public Boolean Axis12_HoldEnable
        {
            get { return Axis12_HoldEnable_Obj.Value; }
            set { Axis12_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_HoldEnable_Obj { get; set; }
        public Boolean Axis13_HoldEnable
        {
            get { return Axis13_HoldEnable_Obj.Value; }
            set { Axis13_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_HoldEnable_Obj { get; set; }
        public Boolean Axis14_HoldEnable
        {
            get { return Axis14_HoldEnable_Obj.Value; }
            set { Axis14_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis15_HoldEnable, backed by output 87, closes the output numbering.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_HoldEnable_Obj { get; set; }
        public Boolean Axis15_HoldEnable
        {
            get { return Axis15_HoldEnable_Obj.Value; }
            set { Axis15_HoldEnable_Obj.Value = value; }
        }
        #endregion Hold使能

        #endregion 输出开关量

        #region 模拟量
        /// <summary>
        /// Analog inputs carry no BitPortAttr. Their wrappers are get-only and read the port's
        /// Int64Value rather than a Boolean Value.
        /// </summary>
        public InAnalogPort DrillStatus_Obj { get; private set; }
        /// <summary>
        /// 20140429添加，钻孔状态十进制的表现形式
        /// value=0表示两只手都没握住
        /// value=1表示单手握住，操作侧为0
        /// value=2表示单手握住，操作侧为180
        /// value=3表示双手握住
        /// </summary>
        public Int32 DrillStatus
        {
            // Narrows the port's Int64Value to Int32; the port was built with bounds 0 and 255.
            get { return (Int32)DrillStatus_Obj.Int64Value; }
        }

        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
        public Int32 Handwheel_PulseCount
        {
            // The port allows values up to 4294967295, but this wrapper casts to Int32, so callers
            // receive a signed 32-bit result.
            get { return (Int32)Handwheel_PulseCount_Obj.Int64Value; }
        }

        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        public Int32 Handwheel_Ratio
        {
            // Read from the port at second argument 10, built with bounds 0 and 10.
            get { return (Int32)Handwheel_Ratio_Obj.Int64Value; }
        }

        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
        public Int32 Handwheel_AxisNo
        {
            // Read from the port at second argument 11, built with bounds 0 and 10; Handwheel_None
            // below is true exactly when this reads 0.
            get { return (Int32)Handwheel_AxisNo_Obj.Int64Value; }
        }

        /// <summary>
        /// Reported as 0 while the controller is offline. The setter passes the value to AVC_Obj
        /// regardless of Online, so a value written offline is not visible here until Online is
        /// true.
        /// </summary>
        public double AVC
        {
            // Offline, the port is not read at all; online, its DoubleValue is returned unchanged.
            get { return !Online ? 0 : AVC_Obj.DoubleValue; }
            set { AVC_Obj.DoubleValue = value; }
        }

        /// <summary>
        /// The public setter allows replacing the port object, and both AVC and AVC_Raw read it on
        /// each access.
        /// </summary>
        public OutAnalogPort AVC_Obj { get; set; }
        public UInt16 AVC_Raw
        {
            // Offline reads return UInt16.MinValue, which is 0. Online reads narrow the port's
            // Int64Value to UInt16, so only its low 16 bits are kept.
            get { return !Online ? UInt16.MinValue : (UInt16)(AVC_Obj.Int64Value); }
            // The UInt16 argument widens to Int64 without loss, so any raw value from 0 to 65535
            // can be written.
            set { AVC_Obj.Int64Value = value; }
        }
        #endregion 模拟量

        #endregion 端口定义


        /// <summary>
        /// Derived flag that stores nothing and reads the analog port on each call: true when
        /// Handwheel_AxisNo reads 0, false for any other value such as 3.
        /// </summary>
        public Boolean Handwheel_None
        {
            get { return Handwheel_AxisNo == 0; }
        }
    }
}
