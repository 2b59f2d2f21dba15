/*
 * Defines one controller model for the device framework. The constructor chains to the base
 * Controller with the bus, the name, the controller number and false. It then builds the digital
 * input, digital output, analog input and analog output port objects, followed by five feature
 * objects that each hold a reference back to this controller. Each input bit port takes the
 * m_pInPortAttributes entry at the same index it is numbered with, while each output bit port
 * passes null there. GetPortOffset answers only for X and Y names: it checks for a property with
 * the given name, then a PortOffset entry keyed by that name plus "_Obj".
 */
using System;
using Device;

namespace Bravevia.MotionControl
{
    [ControllerSubClassAttribute("LD20A", "Lambda.dll", "Bravevia.MotionControl.LD20A", ControllerType.Controller, "朗达控制器", "Lambda  Controller", true)]
    public partial class LD20A : Controller
    {
        /// <summary>
        /// The base constructor runs before any field here is assigned. The unsafe modifier is what
        /// permits the m_pInPortAttributes + n offsets below. All port objects are created before
        /// the feature objects, so those are constructed after this controller's ports exist.
        /// </summary>
        public unsafe LD20A(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, false)
        {
            // SX00–SX15 pass -1 as their first number, 17–32 as their second and indices 0–15. For
            // every input bit port the index argument equals the attribute offset, e.g. SX05 gets
            // index 5 and m_pInPortAttributes + 5, so keep the two equal when adding or moving a
            // port.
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
            // Handwheel ratio bits use indices 16–23. Only Ratio0–Ratio2 get a first number (0–2);
            // the other five pass -1 in both number slots.
            Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 0, -1, 16, m_pInPortAttributes + 16);
            Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 1, -1, 17, m_pInPortAttributes + 17);
            Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 2, -1, 18, m_pInPortAttributes + 18);
            Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", -1, -1, 19, m_pInPortAttributes + 19);
            Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", -1, -1, 20, m_pInPortAttributes + 20);
            Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", -1, -1, 21, m_pInPortAttributes + 21);
            Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", -1, -1, 22, m_pInPortAttributes + 22);
            Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", -1, -1, 23, m_pInPortAttributes + 23);
            // Handwheel axis bits take indices 24–31. Axis0–Axis5 map to first numbers 8–13, while
            // Axis6 and Axis7 pass -1 twice.
            Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 8, -1, 24, m_pInPortAttributes + 24);
            Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 9, -1, 25, m_pInPortAttributes + 25);
            Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 10, -1, 26, m_pInPortAttributes + 26);
            Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 11, -1, 27, m_pInPortAttributes + 27);
            Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 12, -1, 28, m_pInPortAttributes + 28);
            Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 13, -1, 29, m_pInPortAttributes + 29);
            Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", -1, -1, 30, m_pInPortAttributes + 30);
            Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", -1, -1, 31, m_pInPortAttributes + 31);
            // Alarm bits occupy indices 32–39, with first numbers 16–20 for axes 0–4 only.
            Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 16, -1, 32, m_pInPortAttributes + 32);
            Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 17, -1, 33, m_pInPortAttributes + 33);
            Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 18, -1, 34, m_pInPortAttributes + 34);
            Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 19, -1, 35, m_pInPortAttributes + 35);
            Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 20, -1, 36, m_pInPortAttributes + 36);
            Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", -1, -1, 37, m_pInPortAttributes + 37);
            Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", -1, -1, 38, m_pInPortAttributes + 38);
            Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", -1, -1, 39, m_pInPortAttributes + 39);
            // Zero bits occupy indices 40–47, with first numbers 24–28 for axes 0–4 only.
            Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 24, -1, 40, m_pInPortAttributes + 40);
            Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 25, -1, 41, m_pInPortAttributes + 41);
            Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 26, -1, 42, m_pInPortAttributes + 42);
            Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 27, -1, 43, m_pInPortAttributes + 43);
            Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 28, -1, 44, m_pInPortAttributes + 44);
            Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", -1, -1, 45, m_pInPortAttributes + 45);
            Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", -1, -1, 46, m_pInPortAttributes + 46);
            Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", -1, -1, 47, m_pInPortAttributes + 47);
            // General inputs X00–X37 take indices 48–85 and second numbers 52–89, both rising by
            // one per port. For example, X10 is index 58 with second number 62, which is the index
            // plus 4.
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
            // From X32 on, the first number no longer continues from X31's 63. X32–X34 take 29–31
            // and X35–X37 take 21–23, values that no earlier input in this constructor uses.
            X32_Obj = new InBitPort(this, "X32_Obj", 29, 84, 80, m_pInPortAttributes + 80);
            X33_Obj = new InBitPort(this, "X33_Obj", 30, 85, 81, m_pInPortAttributes + 81);
            X34_Obj = new InBitPort(this, "X34_Obj", 31, 86, 82, m_pInPortAttributes + 82);
            X35_Obj = new InBitPort(this, "X35_Obj", 21, 87, 83, m_pInPortAttributes + 83);
            X36_Obj = new InBitPort(this, "X36_Obj", 22, 88, 84, m_pInPortAttributes + 84);
            X37_Obj = new InBitPort(this, "X37_Obj", 23, 89, 85, m_pInPortAttributes + 85);
            // The hold-state inputs for axes 0–3 take indices and attribute offsets 88–91, with -1
            // in both number slots.
            Axis0_HoldState_Obj = new InBitPort(this, "Axis0_HoldState_Obj", -1, -1, 88, m_pInPortAttributes + 88);
            Axis1_HoldState_Obj = new InBitPort(this, "Axis1_HoldState_Obj", -1, -1, 89, m_pInPortAttributes + 89);
            Axis2_HoldState_Obj = new InBitPort(this, "Axis2_HoldState_Obj", -1, -1, 90, m_pInPortAttributes + 90);
            Axis3_HoldState_Obj = new InBitPort(this, "Axis3_HoldState_Obj", -1, -1, 91, m_pInPortAttributes + 91);
            // Output bits pass null instead of an attribute pointer. SY00–SY15 take first numbers
            // 64–79, second numbers 16–31 and indices 0–15, so first = index + 64 and second =
            // index + 16, e.g. SY03 is 67, 19, 3.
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
            // The axis enable, on and alarm-reset outputs fill indices 16–39 in blocks of eight,
            // one per axis 0–7, all with -1 in both number slots.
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
            // Y00–Y17 take indices 40–57, first numbers 80–97 and second numbers 44–61. For
            // example, Y10 is index 50 with first number 90 (index + 40) and second number 54
            // (index + 4).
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
            // The hold-enable outputs sit at indices 64–67 for axes 0–3, one for each of the four
            // hold-state inputs above.
            Axis0_HoldEnable_Obj = new OutBitPort(this, "Axis0_HoldEnable_Obj", -1, -1, 64, null);
            Axis1_HoldEnable_Obj = new OutBitPort(this, "Axis1_HoldEnable_Obj", -1, -1, 65, null);
            Axis2_HoldEnable_Obj = new OutBitPort(this, "Axis2_HoldEnable_Obj", -1, -1, 66, null);
            Axis3_HoldEnable_Obj = new OutBitPort(this, "Axis3_HoldEnable_Obj", -1, -1, 67, null);
            // The analog inputs are numbered 0x00–0x03 in their first slot. Each second value
            // equals the previous port's second value plus that port's third value: 0x05 + 0x01 =
            // 0x06, 0x06 + 0x04 = 0x0A and 0x0A + 0x01 = 0x0B. Changing one port's third value
            // therefore breaks that pattern for the next port. The last argument is 255 here and
            // 10 for the ratio and axis-number ports.
            DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", 0x00, 0x05, 0x01, false, 0 , 0 , 0, 255);
            // 4294967295 is 2^32 − 1, the largest unsigned 32-bit value, and here it is paired
            // with 0x04 as the third value.
            Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 0x01, 0x06, 0x04, false, 0 , 0 , 0, 4294967295);
            Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 0x02, 0x0A, 0x01, false, 0 , 0 , 0, 10);
            Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 0x03, 0x0B, 0x01, false, 0 , 0 , 0, 10);
            // The single analog output reuses 0x00 and 0x06 in its first two slots, has 0x02 as
            // its third value, and ends with 0 and 10.
            AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0x00, 0x06, 0x02, false, 0, 10);
            // Each feature object is constructed with this controller and passed to Add
            // immediately afterwards, before the next one is built.
            DrillTap = new DrillTap(this);
            Add(DrillTap);
            HoldTime = new HoldTime(this);
            Add(HoldTime);
            Latch = new Latch(this);
            Add(Latch);
            // PortConfig is the only feature object that takes an extra argument, 220, besides the
            // controller reference.
            PortConfig = new PortConfig(this, 220);
            Add(PortConfig);
            SendTotalPulse = new SendTotalPulse(this);
            Add(SendTotalPulse);
        }

        /// <summary>
        /// Returns -1 unless two checks pass: the runtime type must expose a public property named
        /// exactly portName, and the name must start with X or Y. The offset is then read from
        /// PortOffset under portName + "_Obj". For example, "X05" looks up "X05_Obj", while "SX05"
        /// or "Axis0_Alarm" return -1 even if such a property exists.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // GetType() gives the runtime type, so properties declared on a derived class also
            // pass this check. A null portName makes GetProperty throw ArgumentNullException
            // rather than return -1.
            if (GetType().GetProperty(portName) == null)
                return -1;
            // The prefix test is case-sensitive, so "x05" falls through to -1. Any name whose
            // first letter is X or Y passes here, whatever follows it.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                // The suffix makes the key match the field-style names the port objects were
                // constructed with, such as "Y10_Obj".
                string str = portName + "_Obj";
                // ContainsKey guards the indexer, so a name that has a property but no PortOffset
                // entry still returns -1 instead of reading a key that isn't there.
                if (PortOffset.ContainsKey(str))
                    return PortOffset[str];
            }
            // -1 is the one not-found result, shared by a missing property, a non-X/Y prefix and
            // an absent PortOffset key.
            return -1;
        }
    }
}
