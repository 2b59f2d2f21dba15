/*
 * Defines one controller model as a fixed table of named bit and analog ports plus five helper
 * objects, all built in the constructor and hung off the base Controller. Each input or output bit
 * port lives in an "_Obj" property, and a plain bool property beside it reads or writes that
 * object's Value, so callers can use either form. The same "_Obj" names are what the
 * reflection-based lookups use: GetPortOffset, SetPortEmulate and GetBitPort find ports by
 * property name at run time. Renaming a property therefore changes which strings these lookups
 * accept. Analog inputs are exposed as ints, and the one analog output is exposed both as a double
 * and as a raw 16-bit value.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Bravevia.MotionControl {
    /// <summary>
    /// Registers this class with the controller framework under a type name, a class path and two
    /// display names, one Chinese and one English; the class path string must keep matching the
    /// namespace and class name below.
    /// </summary>
    [ControllerSubClass("LD5E", "Lambda.dll", "Bravevia.MotionControl.LD5E", ControllerType.Controller, "朗达控制器", "Lambda  Controller", true)]
    public class LD5E : Controller {
        /// <summary>
        /// Marked unsafe only because each input port receives a pointer into the base class's
        /// m_pInPortAttributes block (base address plus a slot index); the final false is passed
        /// through to the base constructor unchanged.
        /// </summary>
        public unsafe LD5E(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, false) {

            // The fourth argument of every InBitPort here always equals the slot added to
            // m_pInPortAttributes, and the 76 input slots 0–75 are each used once: 0–15 SX, 16–23
            // handwheel ratio bits, 24–31 handwheel axis bits, 32–39 alarms, 40–47 zero signals,
            // 48–75 X00–X27. A new input needs a fresh slot, given the same in both places.
            Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 8, -1, 24, m_pInPortAttributes + 24); //手轮轴选 Bit0
            Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 9, -1, 25, m_pInPortAttributes + 25); //手轮轴选 Bit1
            Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 10, -1, 26, m_pInPortAttributes + 26); //手轮轴选 Bit2
            Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 11, -1, 27, m_pInPortAttributes + 27); //手轮轴选 Bit3
            Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 12, -1, 28, m_pInPortAttributes + 28); //手轮轴选 Bit4
            Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 13, -1, 29, m_pInPortAttributes + 29); //手轮轴选 Bit5
            Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", 14, -1, 30, m_pInPortAttributes + 30); //手轮轴选 Bit6
            Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", 15, -1, 31, m_pInPortAttributes + 31); //手轮轴选 Bit7
            // Ratio bits take first arguments 0–7 and the axis-select bits above take 8–15; both
            // groups pass -1 as the second argument, unlike the alarm, zero and X groups below.
            Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 0, -1, 16, m_pInPortAttributes + 16); //手轮倍率 Bit0
            Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 1, -1, 17, m_pInPortAttributes + 17); //手轮倍率 Bit1
            Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 2, -1, 18, m_pInPortAttributes + 18); //手轮倍率 Bit2
            Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", 3, -1, 19, m_pInPortAttributes + 19); //手轮倍率 Bit3
            Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", 4, -1, 20, m_pInPortAttributes + 20); //手轮倍率 Bit4
            Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", 5, -1, 21, m_pInPortAttributes + 21); //手轮倍率 Bit5
            Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", 6, -1, 22, m_pInPortAttributes + 22); //手轮倍率 Bit6
            Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", 7, -1, 23, m_pInPortAttributes + 23); //手轮倍率 Bit7
            // Alarm inputs run first argument 16–23 and second argument 36–43, one step per axis,
            // so AxisN uses 16+N and 36+N.
            Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 16, 36, 32, m_pInPortAttributes + 32); //轴报警错误信号 Bit0 [读硬件IO]
            Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 17, 37, 33, m_pInPortAttributes + 33); //轴报警错误信号 Bit1 [读硬件IO]
            Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 18, 38, 34, m_pInPortAttributes + 34); //轴报警错误信号 Bit2 [读硬件IO]
            Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 19, 39, 35, m_pInPortAttributes + 35); //轴报警错误信号 Bit3 [读硬件IO]
            Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 20, 40, 36, m_pInPortAttributes + 36); //轴报警错误信号 Bit4 [读硬件IO]
            Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 21, 41, 37, m_pInPortAttributes + 37); //轴报警错误信号 Bit5 [读硬件IO]
            Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", 22, 42, 38, m_pInPortAttributes + 38); //轴报警错误信号 Bit6[读硬件IO]
            Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", 23, 43, 39, m_pInPortAttributes + 39); //轴报警错误信号 Bit7 [读硬件IO]
            // Zero inputs continue the same stepping: first argument 24+N, second argument 44+N
            // and slot 40+N for axis N; for example Axis3_Zero_Obj gets 27, 47 and 43.
            Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 24, 44, 40, m_pInPortAttributes + 40); //轴原点信号 Bit0 [读硬件IO]
            Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 25, 45, 41, m_pInPortAttributes + 41); //轴原点信号 Bit1 [读硬件IO]
            Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 26, 46, 42, m_pInPortAttributes + 42); //轴原点信号 Bit2 [读硬件IO]
            Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 27, 47, 43, m_pInPortAttributes + 43); //轴原点信号 Bit3 [读硬件IO]
            Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 28, 48, 44, m_pInPortAttributes + 44); //轴原点信号 Bit4 [读硬件IO]
            Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 29, 49, 45, m_pInPortAttributes + 45); //轴原点信号 Bit5 [读硬件IO]
            Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", 30, 50, 46, m_pInPortAttributes + 46); //轴原点信号 Bit6 [读硬件IO]
            Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 31, 51, 47, m_pInPortAttributes + 47); //轴原点信号 Bit7 [读硬件IO]
            // The 28 general inputs step all three numbers together from X00: first argument 32+n,
            // second argument 52+n, slot 48+n; for example X10 is 42, 62, 58.
            X00_Obj = new InBitPort(this, "X00_Obj", 32, 52, 48, m_pInPortAttributes + 48); //X00 [读硬件IO]
            X01_Obj = new InBitPort(this, "X01_Obj", 33, 53, 49, m_pInPortAttributes + 49); //X01 [读硬件IO]
            X02_Obj = new InBitPort(this, "X02_Obj", 34, 54, 50, m_pInPortAttributes + 50); //X02 [读硬件IO]
            X03_Obj = new InBitPort(this, "X03_Obj", 35, 55, 51, m_pInPortAttributes + 51); //X03 [读硬件IO]
            X04_Obj = new InBitPort(this, "X04_Obj", 36, 56, 52, m_pInPortAttributes + 52); //X04 [读硬件IO]
            X05_Obj = new InBitPort(this, "X05_Obj", 37, 57, 53, m_pInPortAttributes + 53); //X05 [读硬件IO]
            X06_Obj = new InBitPort(this, "X06_Obj", 38, 58, 54, m_pInPortAttributes + 54); //X06 [读硬件IO]
            X07_Obj = new InBitPort(this, "X07_Obj", 39, 59, 55, m_pInPortAttributes + 55); //X07 [读硬件IO]
            X08_Obj = new InBitPort(this, "X08_Obj", 40, 60, 56, m_pInPortAttributes + 56); //X08 [读硬件IO]
            X09_Obj = new InBitPort(this, "X09_Obj", 41, 61, 57, m_pInPortAttributes + 57); //X09 [读硬件IO]
            X10_Obj = new InBitPort(this, "X10_Obj", 42, 62, 58, m_pInPortAttributes + 58); //X10 [读硬件IO]
            X11_Obj = new InBitPort(this, "X11_Obj", 43, 63, 59, m_pInPortAttributes + 59); //X11 [读硬件IO]
            X12_Obj = new InBitPort(this, "X12_Obj", 44, 64, 60, m_pInPortAttributes + 60); //X12 [读硬件IO]
            X13_Obj = new InBitPort(this, "X13_Obj", 45, 65, 61, m_pInPortAttributes + 61); //X13 [读硬件IO]
            X14_Obj = new InBitPort(this, "X14_Obj", 46, 66, 62, m_pInPortAttributes + 62); //X14 [读硬件IO]
            X15_Obj = new InBitPort(this, "X15_Obj", 47, 67, 63, m_pInPortAttributes + 63); //X15 [读硬件IO]
            X16_Obj = new InBitPort(this, "X16_Obj", 48, 68, 64, m_pInPortAttributes + 64); //X16 [读硬件IO] 
            X17_Obj = new InBitPort(this, "X17_Obj", 49, 69, 65, m_pInPortAttributes + 65); //X17 [读硬件IO]
            X18_Obj = new InBitPort(this, "X18_Obj", 50, 70, 66, m_pInPortAttributes + 66); //X18 [读硬件IO]
            X19_Obj = new InBitPort(this, "X19_Obj", 51, 71, 67, m_pInPortAttributes + 67); //X19 [读硬件IO]
            X20_Obj = new InBitPort(this, "X20_Obj", 52, 72, 68, m_pInPortAttributes + 68); //X20 [读硬件IO]
            X21_Obj = new InBitPort(this, "X21_Obj", 53, 73, 69, m_pInPortAttributes + 69); //X21 [读硬件IO]
            X22_Obj = new InBitPort(this, "X22_Obj", 54, 74, 70, m_pInPortAttributes + 70); //X22 [读硬件IO]
            X23_Obj = new InBitPort(this, "X23_Obj", 55, 75, 71, m_pInPortAttributes + 71); //X23 [读硬件IO]
            X24_Obj = new InBitPort(this, "X24_Obj", 56, 76, 72, m_pInPortAttributes + 72); //X24 [读硬件IO]
            X25_Obj = new InBitPort(this, "X25_Obj", 57, 77, 73, m_pInPortAttributes + 73); //X25 [读硬件IO]
            X26_Obj = new InBitPort(this, "X26_Obj", 58, 78, 74, m_pInPortAttributes + 74); //X26 [读硬件IO]
            X27_Obj = new InBitPort(this, "X27_Obj", 59, 79, 75, m_pInPortAttributes + 75); //X27 [读硬件IO]
            // The 16 SX inputs pass -1 for both of the first two arguments and take slots 0–15;
            // they are the only input ports with neither number set.
            SX00_Obj = new InBitPort(this, "SX00_Obj", -1, -1, 0, m_pInPortAttributes + 0); //SX00 软件
            SX01_Obj = new InBitPort(this, "SX01_Obj", -1, -1, 1, m_pInPortAttributes + 1); //SX01 软件
            SX02_Obj = new InBitPort(this, "SX02_Obj", -1, -1, 2, m_pInPortAttributes + 2); //SX02 软件
            SX03_Obj = new InBitPort(this, "SX03_Obj", -1, -1, 3, m_pInPortAttributes + 3); //SX03 软件
            SX04_Obj = new InBitPort(this, "SX04_Obj", -1, -1, 4, m_pInPortAttributes + 4); //SX04 软件
            SX05_Obj = new InBitPort(this, "SX05_Obj", -1, -1, 5, m_pInPortAttributes + 5); //SX05 软件
            SX06_Obj = new InBitPort(this, "SX06_Obj", -1, -1, 6, m_pInPortAttributes + 6); //SX06 软件
            SX07_Obj = new InBitPort(this, "SX07_Obj", -1, -1, 7, m_pInPortAttributes + 7); //SX07 软件
            SX08_Obj = new InBitPort(this, "SX08_Obj", -1, -1, 8, m_pInPortAttributes + 8); //SX08 软件
            SX09_Obj = new InBitPort(this, "SX09_Obj", -1, -1, 9, m_pInPortAttributes + 9); //SX09 软件
            SX10_Obj = new InBitPort(this, "SX10_Obj", -1, -1, 10, m_pInPortAttributes + 10); //SX10 软件
            SX11_Obj = new InBitPort(this, "SX11_Obj", -1, -1, 11, m_pInPortAttributes + 11); //SX11 软件
            SX12_Obj = new InBitPort(this, "SX12_Obj", -1, -1, 12, m_pInPortAttributes + 12); //SX12 软件
            SX13_Obj = new InBitPort(this, "SX13_Obj", -1, -1, 13, m_pInPortAttributes + 13); //SX13 软件
            SX14_Obj = new InBitPort(this, "SX14_Obj", -1, -1, 14, m_pInPortAttributes + 14); //SX14 软件
            SX15_Obj = new InBitPort(this, "SX15_Obj", -1, -1, 15, m_pInPortAttributes + 15); //SX15 软件    

            // Output ports get no attribute pointer; their last argument is again a distinct
            // index, with the 48 values 0–47 each used once: 0–15 SY, 16–23 enable, 24–31 On,
            // 32–39 alarm reset, 40–47 Y00–Y07.
            Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, 20, 16); //轴使能控制信号 Bit0 [写硬件IO]
            Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, 21, 17); //轴使能控制信号 Bit1 [写硬件IO]
            Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, 22, 18); //轴使能控制信号 Bit2 [写硬件IO]
            Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, 23, 19); //轴使能控制信号 Bit3 [写硬件IO]
            Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, 24, 20); //轴使能控制信号 Bit4 [写硬件IO]
            Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, 25, 21); //轴使能控制信号 Bit5 [写硬件IO]
            Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, 26, 22); //轴使能控制信号 Bit6 [写硬件IO]
            Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, 27, 23); //轴使能控制信号 Bit7 [写硬件IO]
            // On outputs follow the enable group's pattern shifted by eight: first argument -1,
            // second 28+N, index 24+N for axis N.
            Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, 28, 24); //轴恒速控制信号 Bit0 [写硬件IO]    
            Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, 29, 25); //轴恒速控制信号 Bit1 [写硬件IO]
            Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, 30, 26); //轴恒速控制信号 Bit2 [写硬件IO]
            Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, 31, 27); //轴恒速控制信号 Bit3 [写硬件IO]
            Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, 32, 28); //轴恒速控制信号 Bit4 [写硬件IO]
            Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, 33, 29); //轴恒速控制信号 Bit5 [写硬件IO]
            Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, 34, 30); //轴恒速控制信号 Bit6 [写硬件IO]
            Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, 35, 31); //轴恒速控制信号 Bit7 [写硬件IO]
            // Y outputs are the only group that fills all three numbers: first argument 80+n,
            // second 44+n, index 40+n, so Y05 is 85, 49, 45.
            Y00_Obj = new OutBitPort(this, "Y00_Obj", 80, 44, 40); //Y00[写硬件IO]
            Y01_Obj = new OutBitPort(this, "Y01_Obj", 81, 45, 41); //Y01 [写硬件IO]
            Y02_Obj = new OutBitPort(this, "Y02_Obj", 82, 46, 42); //Y02 [写硬件IO]
            Y03_Obj = new OutBitPort(this, "Y03_Obj", 83, 47, 43); //Y03 [写硬件IO]
            Y04_Obj = new OutBitPort(this, "Y04_Obj", 84, 48, 44); //Y04 [写硬件IO]
            Y05_Obj = new OutBitPort(this, "Y05_Obj", 85, 49, 45); //Y05 [写硬件IO]
            Y06_Obj = new OutBitPort(this, "Y06_Obj", 86, 50, 46); //Y06 [写硬件IO]
            Y07_Obj = new OutBitPort(this, "Y07_Obj", 87, 51, 47); //Y07 [写硬件IO]
            // SY outputs set the first argument (64+n) and pass -1 as the second, the reverse of
            // the axis output groups, which pass -1 first.
            SY00_Obj = new OutBitPort(this, "SY00_Obj", 64, -1, 0); //SY00 [写硬件IO]
            SY01_Obj = new OutBitPort(this, "SY01_Obj", 65, -1, 1); //SY01 [写硬件IO]
            SY02_Obj = new OutBitPort(this, "SY02_Obj", 66, -1, 2); //SY02 [写硬件IO]
            SY03_Obj = new OutBitPort(this, "SY03_Obj", 67, -1, 3); //SY03 [写硬件IO]
            SY04_Obj = new OutBitPort(this, "SY04_Obj", 68, -1, 4); //SY04 [写硬件IO]
            SY05_Obj = new OutBitPort(this, "SY05_Obj", 69, -1, 5); //SY05[写硬件IO]
            SY06_Obj = new OutBitPort(this, "SY06_Obj", 70, -1, 6); //SY06 [写硬件IO]
            SY07_Obj = new OutBitPort(this, "SY07_Obj", 71, -1, 7); //SY07[写硬件IO]
            SY08_Obj = new OutBitPort(this, "SY08_Obj", 72, -1, 8); //SY08 [写硬件IO]
            SY09_Obj = new OutBitPort(this, "SY09_Obj", 73, -1, 9); //SY09 [写硬件IO]
            SY10_Obj = new OutBitPort(this, "SY10_Obj", 74, -1, 10);  //SY10 [写硬件IO]
            SY11_Obj = new OutBitPort(this, "SY11_Obj", 75, -1, 11);  //SY11 [写硬件IO]
            SY12_Obj = new OutBitPort(this, "SY12_Obj", 76, -1, 12);  //SY12[写硬件IO]
            SY13_Obj = new OutBitPort(this, "SY13_Obj", 77, -1, 13);  //SY13 [写硬件IO]
            SY14_Obj = new OutBitPort(this, "SY14_Obj", 78, -1, 14);  //SY14 [写硬件IO]
            SY15_Obj = new OutBitPort(this, "SY15_Obj", 79, -1, 15);  //SY15 [写硬件IO]
            // Alarm-reset outputs take second arguments 36–43 and indices 32–39; for axis N that
            // is 36+N and 32+N.
            Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, 36, 32); //轴清报警 Bit0 [写硬件IO] 
            Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, 37, 33); //轴清报警 Bit1 [写硬件IO]
            Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, 38, 34); //轴清报警 Bit2 [写硬件IO]
            Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, 39, 35); //轴清报警 Bit3 [写硬件IO]
            Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, 40, 36); //轴清报警 Bit4 [写硬件IO]
            Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, 41, 37); //轴清报警 Bit5 [写硬件IO]
            Axis6_AlarmReset_Obj = new OutBitPort(this, "Axis6_AlarmReset_Obj", -1, 42, 38); //轴清报警 Bit6[写硬件IO]
            Axis7_AlarmReset_Obj = new OutBitPort(this, "Axis7_AlarmReset_Obj", -1, 43, 39); //轴清报警 Bit7[写硬件IO]
            
            
            // The four analog inputs take first arguments 0–3, and each second argument is the
            // previous one plus the previous third argument: 5+1=6, 6+4=10, 10+1=11; the pulse
            // count is the only one with 4 as its third argument.
            DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", 0, 5, 1, false, 0, 0, 0.0, 255.0); //攻丝状态
            // The upper bound 4294967295.0 is 2^32−1, yet the Handwheel_PulseCount property below
            // casts to int, so readings above 2147483647 come out negative there; for example
            // 4294967295 reads as -1.
            Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 1, 6, 4, false, 0, 0, 0.0, 4294967295.0); //手轮脉冲计数
            // Bounded 0.0 to 10.0 like Handwheel_AxisNo_Obj; both are read back through an int
            // cast, so any fraction in Int64Value does not apply.
            Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 2, 10, 1, false, 0, 0, 0.0, 10.0); //手轮倍率
            Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 3, 11, 1, false, 0, 0, 0.0, 10.0); //手轮轴选
            // The only analog output; it is reached through the AVC and AVC_Raw properties, whose
            // getters return zero while the controller is offline.
            AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0, 6, 2, false, 0.0, 10.0); //AVC模拟信号

            // Each helper is created with this controller as its owner and then passed to Add, so
            // it is registered with the base class as well as kept in the public field of the same
            // name.
            this.DrillTap = new DrillTap(this); 
            Add(this.DrillTap);
            this.Latch = new Latch(this);
            Add(this.Latch);
            // PortConfig is the only helper given an extra argument, 100, which is passed through
            // unchanged.
            this.PortConfig = new PortConfig(this, 100);
            Add(this.PortConfig);

            this.AbsEncoder = new AbsEncoder(this);
            Add(this.AbsEncoder);

            // Created last, after every port and the other helpers, so any of those already exist
            // when its constructor receives this controller.
            this.SendTotalPulse = new SendTotalPulse(this);
            Add(this.SendTotalPulse);

        }

        #region Istate相关API

        /// <summary>
        /// Maps a port name to an offset by first checking that a public property of exactly that
        /// name exists, then looking up "&lt;name&gt;_Obj" in the base PortOffset table; every miss
        /// returns -1 rather than throwing. For example "X05" finds the X05 bool property and looks
        /// up "X05_Obj".
        /// </summary>
        public override int GetPortOffset(string portName) {
            // GetProperty throws ArgumentNullException for a null name, so callers must not pass
            // null here; an unknown name simply yields null.
            PropertyInfo prop = this.GetType().GetProperty(portName);
            if (prop == null) {
                return -1;
            }
            // Only names starting with "X" or "Y" reach the table, so "SX00", "Axis0_Alarm" and
            // every analog port name return -1 even though their properties exist. The check is
            // case-sensitive.
            if (portName.StartsWith("X") || portName.StartsWith("Y")) {
                // The table is keyed by the "_Obj" name while callers pass the bare bool name;
                // passing "X05_Obj" instead would build "X05_Obj_Obj", which is found only if
                // PortOffset holds that key.
                string key = portName + "_Obj";
                if (PortOffset.ContainsKey(key)) {
                    return PortOffset[key];
                }
            }
            // Reached when the property is missing, the prefix is neither X nor Y, or PortOffset
            // has no entry for the key.
            return -1;
        }

        // portPrefix -> base
        private static Dictionary<string, int> portPrefixBases;
        /// <summary>
        /// A static map from port prefix to a base number, built on first read and then returned as
        /// the same instance; 0x30 is 48 and 0x28 is 40, the same numbers as X00's attribute slot
        /// and Y00's last constructor argument.
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases {
            get {
                // The first read creates and fills the dictionary; later reads skip this block and
                // reuse the stored instance.
                if (portPrefixBases == null) {
                    portPrefixBases = new Dictionary<string, int>();
                    portPrefixBases.Add("X", 0x30);
                    portPrefixBases.Add("Y", 0x28);
                }
                return portPrefixBases;
            }
        }

        /// <summary>
        /// Sets a bit port's Emulate value found by exact property name. Unlike GetBitPort, no
        /// "_Obj" suffix is added, so the caller must pass the object name such as "X00_Obj".
        /// Passing "X00" resolves to the bool property, and the cast to BitPort then fails.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate) {
            try {
                // Any failure here is caught below: an unknown name gives a null PropertyInfo and
                // a NullReferenceException, and a property that is not a BitPort gives an
                // InvalidCastException.
                BitPort portObj = (BitPort)this.GetType().GetProperty(port).GetValue(this, null);
                // EMULATE_NULL clears the override by storing null; the other states store a bool
                // instead.
                if (emulate == EMULATE_STATE.EMULATE_NULL) {
                    portObj.Emulate = null;
                } else {
                    // Only EMULATE_ON stores true; every other non-null state, whatever it is,
                    // stores false.
                    portObj.Emulate = emulate == EMULATE_STATE.EMULATE_ON;
                }
            } catch (Exception e) {
                // Every failure becomes a plain Exception whose message is "setting <port>
                // failed," followed by the original message. The original exception is not
                // attached, so callers see only the text.
                throw new Exception(String.Format("设置{0}失败，", port) + e.Message);
            }
        }

        /// <summary>
        /// Returns the BitPort behind a bare name by appending "_Obj", so "Y03" returns Y03_Obj.
        /// Analog or unknown names fail and are rethrown the same way as in SetPortEmulate.
        /// </summary>
        public override BitPort GetBitPort(string port) {
            try {
                // Both InBitPort and OutBitPort properties cast successfully here; an analog port
                // such as "AVC" resolves to AVC_Obj and then fails the cast.
                return (BitPort)this.GetType().GetProperty(port + "_Obj").GetValue(this, null);
            } catch (Exception e) {
                // Reuses the same "setting … failed," message text as SetPortEmulate, so the
                // message alone does not tell which of the two methods threw.
                throw new Exception(String.Format("设置{0}失败，", port) + e.Message);
            }
        }
        #endregion
        #region attributies
        /// <summary>
        /// BitPortAttr's three positional flags vary by group: handwheel bits use (false, true,
        /// false), alarms (false, false, true), zero signals (false, false, false), X and SX inputs
        /// (true, true, false). IsVisibility is false only for the SX and SY groups. A new port
        /// should copy its group's flags.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }
        /// <summary>
        /// Read-only in practice: the getter forwards the port object's Value and the private
        /// setter is empty, so nothing can change the value through this property. The same holds
        /// for every input bool below.
        /// </summary>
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
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis6_Obj { get; private set; }
        public bool Handwheel_Axis6 { get { return this.Handwheel_Axis6_Obj.Value; } private set { } }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis7_Obj { get; private set; }
        public bool Handwheel_Axis7 { get { return this.Handwheel_Axis7_Obj.Value; } private set { } }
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
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio6_Obj { get; private set; }
        public bool Handwheel_Ratio6 { get { return this.Handwheel_Ratio6_Obj.Value; } private set { } }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio7_Obj { get; private set; }
        public bool Handwheel_Ratio7 { get { return this.Handwheel_Ratio7_Obj.Value; } private set { } }
        /// <summary>
        /// Alarm inputs are the only group whose third BitPortAttr flag is true.
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis0_Alarm_Obj { get; private set; }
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
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis5_Alarm_Obj { get; private set; }
        public bool Axis5_Alarm { get { return this.Axis5_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis6_Alarm_Obj { get; private set; }
        public bool Axis6_Alarm { get { return this.Axis6_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis7_Alarm_Obj { get; private set; }
        public bool Axis7_Alarm { get { return this.Axis7_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// Zero-signal inputs carry all three flags false, the same combination the output ports
        /// use.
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
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Zero_Obj { get; private set; }
        public bool Axis5_Zero { get { return this.Axis5_Zero_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Zero_Obj { get; private set; }
        public bool Axis6_Zero { get { return this.Axis6_Zero_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Zero_Obj { get; private set; }
        public bool Axis7_Zero { get { return this.Axis7_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// X inputs share their flags with the SX inputs; only IsVisibility differs, true here and
        /// false for SX.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X00_Obj { get; private set; }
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
        /// <summary>
        /// SX inputs are registered with IsVisibility = false, like the SY outputs; their ports
        /// have no first or second number set in the constructor.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX00_Obj { get; private set; }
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
        /// Output "_Obj" properties have a public setter, unlike the inputs, so a caller can
        /// replace the port object; the bool property then reads and writes the replacement.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_Enable_Obj { get; set; }
        /// <summary>
        /// Reads and writes go straight to the port object's Value, so setting this property does
        /// exactly what setting Axis0_Enable_Obj.Value does. The same holds for every output bool
        /// below.
        /// </summary>
        public bool Axis0_Enable {
            get { return Axis0_Enable_Obj.Value; }
            // No check or conversion happens in the setter; whatever OutBitPort.Value does on
            // assignment is all that happens.
            set {
                Axis0_Enable_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_Enable_Obj { get; set; }
        public bool Axis1_Enable {
            get { return Axis1_Enable_Obj.Value; }
            set {
                Axis1_Enable_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_Enable_Obj { get; set; }
        public bool Axis2_Enable {
            get { return Axis2_Enable_Obj.Value; }
            set {
                Axis2_Enable_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_Enable_Obj { get; set; }
        public bool Axis3_Enable {
            get { return Axis3_Enable_Obj.Value; }
            set {
                Axis3_Enable_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_Enable_Obj { get; set; }
        public bool Axis4_Enable {
            get { return Axis4_Enable_Obj.Value; }
            set {
                Axis4_Enable_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_Enable_Obj { get; set; }
        public bool Axis5_Enable {
            get { return Axis5_Enable_Obj.Value; }
            set {
                Axis5_Enable_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_Enable_Obj { get; set; }
        public bool Axis6_Enable {
            get { return Axis6_Enable_Obj.Value; }
            set {
                Axis6_Enable_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_Enable_Obj { get; set; }
        public bool Axis7_Enable {
            get { return Axis7_Enable_Obj.Value; }
            set {
                Axis7_Enable_Obj.Value = value;
            }
        }
        /// <summary>
        /// On outputs use the same empty-flag attribute and direct pass-through as the enable
        /// outputs.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_On_Obj { get; set; }
        public bool Axis0_On {
            get { return Axis0_On_Obj.Value; }
            set {
                Axis0_On_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_On_Obj { get; set; }
        public bool Axis1_On {
            get { return Axis1_On_Obj.Value; }
            set {
                Axis1_On_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_On_Obj { get; set; }
        public bool Axis2_On {
            get { return Axis2_On_Obj.Value; }
            set {
                Axis2_On_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_On_Obj { get; set; }
        public bool Axis3_On {
            get { return Axis3_On_Obj.Value; }
            set {
                Axis3_On_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_On_Obj { get; set; }
        public bool Axis4_On {
            get { return Axis4_On_Obj.Value; }
            set {
                Axis4_On_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_On_Obj { get; set; }
        public bool Axis5_On {
            get { return Axis5_On_Obj.Value; }
            set {
                Axis5_On_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_On_Obj { get; set; }
        public bool Axis6_On {
            get { return Axis6_On_Obj.Value; }
            set {
                Axis6_On_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_On_Obj { get; set; }
        public bool Axis7_On {
            get { return Axis7_On_Obj.Value; }
            set {
                Axis7_On_Obj.Value = value;
            }
        }
        /// <summary>
        /// Y outputs are visible ports. Their bare names also pass GetPortOffset's prefix check,
        /// which looks them up as "Y00_Obj" and so on.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y00_Obj { get; set; }
        public bool Y00 {
            get { return Y00_Obj.Value; }
            set {
                Y00_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y01_Obj { get; set; }
        public bool Y01 {
            get { return Y01_Obj.Value; }
            set {
                Y01_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y02_Obj { get; set; }
        public bool Y02 {
            get { return Y02_Obj.Value; }
            set {
                Y02_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y03_Obj { get; set; }
        public bool Y03 {
            get { return Y03_Obj.Value; }
            set {
                Y03_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y04_Obj { get; set; }
        public bool Y04 {
            get { return Y04_Obj.Value; }
            set {
                Y04_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y05_Obj { get; set; }
        public bool Y05 {
            get { return Y05_Obj.Value; }
            set {
                Y05_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y06_Obj { get; set; }
        public bool Y06 {
            get { return Y06_Obj.Value; }
            set {
                Y06_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y07_Obj { get; set; }
        public bool Y07 {
            get { return Y07_Obj.Value; }
            set {
                Y07_Obj.Value = value;
            }
        }
        /// <summary>
        /// SY outputs are hidden (IsVisibility = false). Their names start with "S", so
        /// GetPortOffset returns -1 for them.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY00_Obj { get; set; }
        public bool SY00 {
            get { return SY00_Obj.Value; }
            set {
                SY00_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY01_Obj { get; set; }
        public bool SY01 {
            get { return SY01_Obj.Value; }
            set {
                SY01_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY02_Obj { get; set; }
        public bool SY02 {
            get { return SY02_Obj.Value; }
            set {
                SY02_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY03_Obj { get; set; }
        public bool SY03 {
            get { return SY03_Obj.Value; }
            set {
                SY03_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY04_Obj { get; set; }
        public bool SY04 {
            get { return SY04_Obj.Value; }
            set {
                SY04_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY05_Obj { get; set; }
        public bool SY05 {
            get { return SY05_Obj.Value; }
            set {
                SY05_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY06_Obj { get; set; }
        public bool SY06 {
            get { return SY06_Obj.Value; }
            set {
                SY06_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY07_Obj { get; set; }
        public bool SY07 {
            get { return SY07_Obj.Value; }
            set {
                SY07_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY08_Obj { get; set; }
        public bool SY08 {
            get { return SY08_Obj.Value; }
            set {
                SY08_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY09_Obj { get; set; }
        public bool SY09 {
            get { return SY09_Obj.Value; }
            set {
                SY09_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY10_Obj { get; set; }
        public bool SY10 {
            get { return SY10_Obj.Value; }
            set {
                SY10_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY11_Obj { get; set; }
        public bool SY11 {
            get { return SY11_Obj.Value; }
            set {
                SY11_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY12_Obj { get; set; }
        public bool SY12 {
            get { return SY12_Obj.Value; }
            set {
                SY12_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY13_Obj { get; set; }
        public bool SY13 {
            get { return SY13_Obj.Value; }
            set {
                SY13_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY14_Obj { get; set; }
        public bool SY14 {
            get { return SY14_Obj.Value; }
            set {
                SY14_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY15_Obj { get; set; }
        public bool SY15 {
            get { return SY15_Obj.Value; }
            set {
                SY15_Obj.Value = value;
            }
        }
        /// <summary>
        /// Alarm-reset outputs follow the same pass-through pattern; nothing in this class clears
        /// them again after they are set.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_AlarmReset_Obj { get; set; }
        public bool Axis0_AlarmReset {
            get { return Axis0_AlarmReset_Obj.Value; }
            set {
                Axis0_AlarmReset_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_AlarmReset_Obj { get; set; }
        public bool Axis1_AlarmReset {
            get { return Axis1_AlarmReset_Obj.Value; }
            set {
                Axis1_AlarmReset_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_AlarmReset_Obj { get; set; }
        public bool Axis2_AlarmReset {
            get { return Axis2_AlarmReset_Obj.Value; }
            set {
                Axis2_AlarmReset_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_AlarmReset_Obj { get; set; }
        public bool Axis3_AlarmReset {
            get { return Axis3_AlarmReset_Obj.Value; }
            set {
                Axis3_AlarmReset_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_AlarmReset_Obj { get; set; }
        public bool Axis4_AlarmReset {
            get { return Axis4_AlarmReset_Obj.Value; }
            set {
                Axis4_AlarmReset_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_AlarmReset_Obj { get; set; }
        public bool Axis5_AlarmReset {
            get { return Axis5_AlarmReset_Obj.Value; }
            set {
                Axis5_AlarmReset_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_AlarmReset_Obj { get; set; }
        public bool Axis6_AlarmReset {
            get { return Axis6_AlarmReset_Obj.Value; }
            set {
                Axis6_AlarmReset_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_AlarmReset_Obj { get; set; }
        public bool Axis7_AlarmReset {
            get { return Axis7_AlarmReset_Obj.Value; }
            set {
                Axis7_AlarmReset_Obj.Value = value;
            }
        }
        /// <summary>
        /// Analog inputs have no BitPortAttr and no setter on their int view. They are found by
        /// SetPortEmulate and GetBitPort only by name, and the cast to BitPort fails there.
        /// </summary>
        public InAnalogPort DrillStatus_Obj { get; private set; }
        /// <summary>
        /// Int64Value is narrowed to int without a range check, so values outside the int range
        /// wrap instead of throwing.
        /// </summary>
        public int DrillStatus { get { return (int)DrillStatus_Obj.Int64Value; } }
        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
        /// <summary>
        /// Stays within range only while the count is at most 2147483647. From 2147483648 up to the
        /// declared bound 4294967295 it reads negative, for example 4294967295 gives -1 and
        /// 2147483648 gives -2147483648.
        /// </summary>
        public int Handwheel_PulseCount { get { return (int)Handwheel_PulseCount_Obj.Int64Value; } }
        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        /// <summary>
        /// Same int view as DrillStatus; the declared range 0–10 fits easily, so the cast cannot
        /// wrap for in-range values.
        /// </summary>
        public int Handwheel_Ratio { get { return (int)Handwheel_Ratio_Obj.Int64Value; } }
        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
        /// <summary>
        /// Handwheel_None compares this value with zero, so any nonzero reading counts as an axis
        /// being selected.
        /// </summary>
        public int Handwheel_AxisNo { get { return (int)Handwheel_AxisNo_Obj.Int64Value; } }

        /// <summary>
        /// The getter reports 0.0 whenever the controller is offline, so an offline read cannot
        /// tell "off" from a real zero output.
        /// </summary>
        public double AVC {
            get {
                // Checked before touching AVC_Obj on each read, so offline reads never reach the
                // port object.
                if (!Online) return 0.0;
                return (double)this.AVC_Obj.DoubleValue;
            }
            // Writes are not gated by Online: the value goes to the port object even while
            // offline, though reads keep returning 0.0 until the controller is back online.
            set {
                this.AVC_Obj.DoubleValue = value;
            }
        }
        /// <summary>
        /// Shared by AVC and AVC_Raw, which are two views of the same port, so a write through
        /// either one changes what the other reads.
        /// </summary>
        public OutAnalogPort AVC_Obj { get; set; }
        /// <summary>
        /// Raw integer view of the AVC output, with the same offline rule as AVC: reads give 0
        /// while offline, and writes always go through.
        /// </summary>
        public UInt16 AVC_Raw {
            get {
                if (!Online) return 0;
                // The cast to UInt16 keeps only the low 16 bits, so a stored 70000 reads as 70000
                // − 65536 = 4464.
                return (UInt16)this.AVC_Obj.Int64Value;
            }
            // A UInt16 always widens to a non-negative long, so this setter can only store 0 to
            // 65535.
            set {
                this.AVC_Obj.Int64Value = value;
            }
        }


        // 手轮轴选是否为"None"
        public bool Handwheel_None {
            // Derived on each read from the analog axis-select input rather than from the eight
            // Handwheel_Axis bits.
            get {
                // True only for exactly zero; for example a reading of 3 gives false, and so does
                // a wrapped negative value.
                return Handwheel_AxisNo == 0;
            }
        }

        #endregion

        #region Hidden Members

        private const string INMAP_CIPHER = "..2#114###........";
        private const string OUTMAP_CIPHER = "..2#112#....";
        private const string SYNOUTMAP_CIPHER = "2#.";
        private const int NUMOF_AXIS = 5;

        #endregion
        //定义对象
        public DrillTap DrillTap;
        /// <summary>
        /// The helper fields are public and writable. The constructor assigns each one once and
        /// passes that same instance to Add, so assigning a new object later changes only the
        /// field, not what Add registered.
        /// </summary>
        public Latch Latch;
        public PortConfig PortConfig;
        public AbsEncoder AbsEncoder;
        public SendTotalPulse SendTotalPulse;
    }
}
