/*
 * Exposes one motion-controller device's digital and analog I/O as named properties and registers
 * four helper objects with it. The constructor builds every port object from fixed index numbers.
 * Input bit ports also get a pointer into a base-owned attribute array. After the ports, it
 * creates and adds the HoldTime, Latch, PortConfig and SendTotalPulse objects. Each port appears
 * twice: as a "Name_Obj" property holding the port object, and as a "Name" property that reads, or
 * for outputs also writes, that object's Value. GetPortOffset, SetPortEmulate and GetBitPort find
 * ports by building property names as strings and using reflection, so a rename breaks string
 * callers without any compile error.
 */
using System;
using System.Collections.Generic;
using Device;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// The attribute's third argument spells out this class's full name as plain text. The compiler
    /// does not tie that string to the class, so renaming the class or namespace leaves it
    /// unchanged. The final argument is true, and the two display names are plain strings.
    /// </summary>
    [ControllerSubClass("LD5S", "Lambda.dll", "Bravevia.MotionControl.LD5S", ControllerType.Controller, "朗达控制器", "Lambda  Controller", true)]
    public class LD5S : Controller
    {
        /// <summary>
        /// Assigned once in the constructor and also handed to Add. The field is public and
        /// writable. Reassigning it later changes only this reference, not the object Add already
        /// received.
        /// </summary>
        public HoldTime HoldTime;
        /// <summary>
        /// Built the same way as HoldTime: the constructor passes this controller to it and then
        /// registers it with Add.
        /// </summary>
        public Latch Latch;
        /// <summary>
        /// The only one of the four helper objects whose constructor gets a second argument, the
        /// literal 100.
        /// </summary>
        public PortConfig PortConfig;
        /// <summary>
        /// Constructed with only this controller and registered right after, as the last of the
        /// four helper objects.
        /// </summary>
        public SendTotalPulse SendTotalPulse;

        /// <summary>
        /// Marked unsafe because each input port gets a pointer formed by adding an index to the
        /// base-class field m_pInPortAttributes. The base constructor runs first with false as its
        /// fourth argument, so that field is set by the time these lines run. Ports are all
        /// assigned before the helper objects are built, so anything those read from this during
        /// construction sees non-null ports.
        /// </summary>
        public unsafe LD5S(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, false)
        {
            #region input bit ports
            // Handwheel axis inputs for n = 0..7 take the numbers 8+n, -1 and 24+n, plus the
            // pointer m_pInPortAttributes + (24+n). For example Handwheel_Axis3 gets 11, -1, 27
            // and offset 27. In every InBitPort call here, the pointer offset equals the third
            // number. Changing one without the other would make the port's index and attribute
            // slot disagree.
            this.Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 8 , -1, 24, m_pInPortAttributes + 24);
            this.Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 9 , -1, 25, m_pInPortAttributes + 25);
            this.Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 10, -1, 26, m_pInPortAttributes + 26);
            this.Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 11, -1, 27, m_pInPortAttributes + 27);
            this.Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 12, -1, 28, m_pInPortAttributes + 28);
            this.Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 13, -1, 29, m_pInPortAttributes + 29);
            this.Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", 14, -1, 30, m_pInPortAttributes + 30);
            this.Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", 15, -1, 31, m_pInPortAttributes + 31);

            // The ratio inputs use 0+n and 16+n, below the axis block's 8+n and 24+n, even though
            // they are declared later. Numbering comes only from these literals, not from
            // statement order. Handwheel_Ratio5, for example, gets 5, -1, 21 and offset 21.
            this.Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 0, -1, 16, m_pInPortAttributes + 16);
            this.Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 1, -1, 17, m_pInPortAttributes + 17);
            this.Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 2, -1, 18, m_pInPortAttributes + 18);
            this.Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", 3, -1, 19, m_pInPortAttributes + 19);
            this.Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", 4, -1, 20, m_pInPortAttributes + 20);
            this.Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", 5, -1, 21, m_pInPortAttributes + 21);
            this.Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", 6, -1, 22, m_pInPortAttributes + 22);
            this.Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", 7, -1, 23, m_pInPortAttributes + 23);

            // Alarm inputs for axes 0..7 continue the numbering: first number 16+n, third 32+n,
            // same pointer offset. Axis4_Alarm therefore gets 20, -1, 36 and offset 36.
            this.Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 16, -1, 32, m_pInPortAttributes + 32);
            this.Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 17, -1, 33, m_pInPortAttributes + 33);
            this.Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 18, -1, 34, m_pInPortAttributes + 34);
            this.Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 19, -1, 35, m_pInPortAttributes + 35);
            this.Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 20, -1, 36, m_pInPortAttributes + 36);
            this.Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 21, -1, 37, m_pInPortAttributes + 37);
            this.Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", 22, -1, 38, m_pInPortAttributes + 38);
            this.Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", 23, -1, 39, m_pInPortAttributes + 39);

            // Zero inputs take 24+n and 40+n. Together with the blocks above, the first numbers
            // cover 0..31 and the third numbers cover 16..47 without overlap.
            this.Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 24, -1, 40, m_pInPortAttributes + 40);
            this.Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 25, -1, 41, m_pInPortAttributes + 41);
            this.Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 26, -1, 42, m_pInPortAttributes + 42);
            this.Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 27, -1, 43, m_pInPortAttributes + 43);
            this.Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 28, -1, 44, m_pInPortAttributes + 44);
            this.Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 29, -1, 45, m_pInPortAttributes + 45);
            this.Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", 30, -1, 46, m_pInPortAttributes + 46);
            this.Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 31, -1, 47, m_pInPortAttributes + 47);

            // The 28 X inputs are the only inputs with all three numbers set. For n = 0..27 they
            // are 32+n, 52+n and 48+n, e.g. X10 gets 42, 62, 58 and offset 58. The base 48 is the
            // same value PortPrefixBases stores for "X", so X05 sits at 48 + 5 = 53.
            this.X00_Obj = new InBitPort(this, "X00_Obj", 32, 52, 48, m_pInPortAttributes + 48);
            this.X01_Obj = new InBitPort(this, "X01_Obj", 33, 53, 49, m_pInPortAttributes + 49);
            this.X02_Obj = new InBitPort(this, "X02_Obj", 34, 54, 50, m_pInPortAttributes + 50);
            this.X03_Obj = new InBitPort(this, "X03_Obj", 35, 55, 51, m_pInPortAttributes + 51);
            this.X04_Obj = new InBitPort(this, "X04_Obj", 36, 56, 52, m_pInPortAttributes + 52);
            this.X05_Obj = new InBitPort(this, "X05_Obj", 37, 57, 53, m_pInPortAttributes + 53);
            this.X06_Obj = new InBitPort(this, "X06_Obj", 38, 58, 54, m_pInPortAttributes + 54);
            this.X07_Obj = new InBitPort(this, "X07_Obj", 39, 59, 55, m_pInPortAttributes + 55);
            this.X08_Obj = new InBitPort(this, "X08_Obj", 40, 60, 56, m_pInPortAttributes + 56);
            this.X09_Obj = new InBitPort(this, "X09_Obj", 41, 61, 57, m_pInPortAttributes + 57);
            this.X10_Obj = new InBitPort(this, "X10_Obj", 42, 62, 58, m_pInPortAttributes + 58);
            this.X11_Obj = new InBitPort(this, "X11_Obj", 43, 63, 59, m_pInPortAttributes + 59);
            this.X12_Obj = new InBitPort(this, "X12_Obj", 44, 64, 60, m_pInPortAttributes + 60);
            this.X13_Obj = new InBitPort(this, "X13_Obj", 45, 65, 61, m_pInPortAttributes + 61);
            this.X14_Obj = new InBitPort(this, "X14_Obj", 46, 66, 62, m_pInPortAttributes + 62);
            this.X15_Obj = new InBitPort(this, "X15_Obj", 47, 67, 63, m_pInPortAttributes + 63);
            this.X16_Obj = new InBitPort(this, "X16_Obj", 48, 68, 64, m_pInPortAttributes + 64);
            this.X17_Obj = new InBitPort(this, "X17_Obj", 49, 69, 65, m_pInPortAttributes + 65);
            this.X18_Obj = new InBitPort(this, "X18_Obj", 50, 70, 66, m_pInPortAttributes + 66);
            this.X19_Obj = new InBitPort(this, "X19_Obj", 51, 71, 67, m_pInPortAttributes + 67);
            this.X20_Obj = new InBitPort(this, "X20_Obj", 52, 72, 68, m_pInPortAttributes + 68);
            this.X21_Obj = new InBitPort(this, "X21_Obj", 53, 73, 69, m_pInPortAttributes + 69);
            this.X22_Obj = new InBitPort(this, "X22_Obj", 54, 74, 70, m_pInPortAttributes + 70);
            this.X23_Obj = new InBitPort(this, "X23_Obj", 55, 75, 71, m_pInPortAttributes + 71);
            this.X24_Obj = new InBitPort(this, "X24_Obj", 56, 76, 72, m_pInPortAttributes + 72);
            this.X25_Obj = new InBitPort(this, "X25_Obj", 57, 77, 73, m_pInPortAttributes + 73);
            this.X26_Obj = new InBitPort(this, "X26_Obj", 58, 78, 74, m_pInPortAttributes + 74);
            this.X27_Obj = new InBitPort(this, "X27_Obj", 59, 79, 75, m_pInPortAttributes + 75);

            // SX inputs take -1 for both leading numbers. Their third number and pointer offset
            // run 0..15, the lowest slots of the attribute array.
            this.SX00_Obj = new InBitPort(this, "SX00_Obj", -1, -1, 0, m_pInPortAttributes + 0);
            this.SX01_Obj = new InBitPort(this, "SX01_Obj", -1, -1, 1, m_pInPortAttributes + 1);
            this.SX02_Obj = new InBitPort(this, "SX02_Obj", -1, -1, 2, m_pInPortAttributes + 2);
            this.SX03_Obj = new InBitPort(this, "SX03_Obj", -1, -1, 3, m_pInPortAttributes + 3);
            this.SX04_Obj = new InBitPort(this, "SX04_Obj", -1, -1, 4, m_pInPortAttributes + 4);
            this.SX05_Obj = new InBitPort(this, "SX05_Obj", -1, -1, 5, m_pInPortAttributes + 5);
            this.SX06_Obj = new InBitPort(this, "SX06_Obj", -1, -1, 6, m_pInPortAttributes + 6);
            this.SX07_Obj = new InBitPort(this, "SX07_Obj", -1, -1, 7, m_pInPortAttributes + 7);
            this.SX08_Obj = new InBitPort(this, "SX08_Obj", -1, -1, 8, m_pInPortAttributes + 8);
            this.SX09_Obj = new InBitPort(this, "SX09_Obj", -1, -1, 9, m_pInPortAttributes + 9);
            this.SX10_Obj = new InBitPort(this, "SX10_Obj", -1, -1, 10, m_pInPortAttributes + 10);
            this.SX11_Obj = new InBitPort(this, "SX11_Obj", -1, -1, 11, m_pInPortAttributes + 11);
            this.SX12_Obj = new InBitPort(this, "SX12_Obj", -1, -1, 12, m_pInPortAttributes + 12);
            this.SX13_Obj = new InBitPort(this, "SX13_Obj", -1, -1, 13, m_pInPortAttributes + 13);
            this.SX14_Obj = new InBitPort(this, "SX14_Obj", -1, -1, 14, m_pInPortAttributes + 14);
            this.SX15_Obj = new InBitPort(this, "SX15_Obj", -1, -1, 15, m_pInPortAttributes + 15);

            // HoldState inputs exist only for axes 0..4, five in all, matching NUMOF_AXIS. They
            // take -1, -1 and 80+n, so Axis4_HoldState uses slot 84. Slots 76..79 are not given to
            // any port in this constructor.
            this.Axis0_HoldState_Obj = new InBitPort(this, "Axis0_HoldState_Obj", -1, -1, 80, m_pInPortAttributes + 80);
            this.Axis1_HoldState_Obj = new InBitPort(this, "Axis1_HoldState_Obj", -1, -1, 81, m_pInPortAttributes + 81);
            this.Axis2_HoldState_Obj = new InBitPort(this, "Axis2_HoldState_Obj", -1, -1, 82, m_pInPortAttributes + 82);
            this.Axis3_HoldState_Obj = new InBitPort(this, "Axis3_HoldState_Obj", -1, -1, 83, m_pInPortAttributes + 83);
            this.Axis4_HoldState_Obj = new InBitPort(this, "Axis4_HoldState_Obj", -1, -1, 84, m_pInPortAttributes + 84);

            #endregion

            #region output bit ports
            // OutBitPort takes three numbers and no attribute pointer. Enable outputs for n = 0..7
            // use -1, 20+n and 16+n, so Axis5_Enable gets -1, 25, 21.
            this.Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, 20, 16);
            this.Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, 21, 17);
            this.Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, 22, 18);
            this.Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, 23, 19);
            this.Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, 24, 20);
            this.Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, 25, 21);
            this.Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, 26, 22);
            this.Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, 27, 23);

            // On outputs continue the middle number from 28 and the last from 24. Axis7_On gets
            // -1, 35, 31, directly above the Enable block's 27 and 23.
            this.Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, 28, 24);
            this.Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, 29, 25);
            this.Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, 30, 26);
            this.Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, 31, 27);
            this.Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, 32, 28);
            this.Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, 33, 29);
            this.Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, 34, 30);
            this.Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, 35, 31);

            // Y outputs are the only outputs with all three numbers set: 80+n, 44+n and 40+n. Y03,
            // for example, gets 83, 47, 43. The base 40 is the value PortPrefixBases stores for
            // "Y".
            this.Y00_Obj = new OutBitPort(this, "Y00_Obj", 80, 44, 40);
            this.Y01_Obj = new OutBitPort(this, "Y01_Obj", 81, 45, 41);
            this.Y02_Obj = new OutBitPort(this, "Y02_Obj", 82, 46, 42);
            this.Y03_Obj = new OutBitPort(this, "Y03_Obj", 83, 47, 43);
            this.Y04_Obj = new OutBitPort(this, "Y04_Obj", 84, 48, 44);
            this.Y05_Obj = new OutBitPort(this, "Y05_Obj", 85, 49, 45);
            this.Y06_Obj = new OutBitPort(this, "Y06_Obj", 86, 50, 46);
            this.Y07_Obj = new OutBitPort(this, "Y07_Obj", 87, 51, 47);
            
            // SY outputs take 64+n for the first number, -1 for the second and n for the last.
            // Their first numbers 64..79 run straight into Y's 80..87, and their last numbers
            // 0..15 sit below Enable's 16.
            this.SY00_Obj = new OutBitPort(this, "SY00_Obj", 64, -1, 0);
            this.SY01_Obj = new OutBitPort(this, "SY01_Obj", 65, -1, 1);
            this.SY02_Obj = new OutBitPort(this, "SY02_Obj", 66, -1, 2);
            this.SY03_Obj = new OutBitPort(this, "SY03_Obj", 67, -1, 3);
            this.SY04_Obj = new OutBitPort(this, "SY04_Obj", 68, -1, 4);
            this.SY05_Obj = new OutBitPort(this, "SY05_Obj", 69, -1, 5);
            this.SY06_Obj = new OutBitPort(this, "SY06_Obj", 70, -1, 6);
            this.SY07_Obj = new OutBitPort(this, "SY07_Obj", 71, -1, 7);
            this.SY08_Obj = new OutBitPort(this, "SY08_Obj", 72, -1, 8);
            this.SY09_Obj = new OutBitPort(this, "SY09_Obj", 73, -1, 9);
            this.SY10_Obj = new OutBitPort(this, "SY10_Obj", 74, -1, 10);
            this.SY11_Obj = new OutBitPort(this, "SY11_Obj", 75, -1, 11);
            this.SY12_Obj = new OutBitPort(this, "SY12_Obj", 76, -1, 12);
            this.SY13_Obj = new OutBitPort(this, "SY13_Obj", 77, -1, 13);
            this.SY14_Obj = new OutBitPort(this, "SY14_Obj", 78, -1, 14);
            this.SY15_Obj = new OutBitPort(this, "SY15_Obj", 79, -1, 15);

            // AlarmReset outputs use -1, 36+n, 32+n. Across Enable, On, AlarmReset and Y the
            // middle numbers run without gaps, 20..27, 28..35, 36..43, 44..51. The last numbers
            // likewise run 16..47.
            this.Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, 36, 32);
            this.Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, 37, 33);
            this.Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, 38, 34);
            this.Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, 39, 35);
            this.Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, 40, 36);
            this.Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, 41, 37);
            this.Axis6_AlarmReset_Obj = new OutBitPort(this, "Axis6_AlarmReset_Obj", -1, 42, 38);
            this.Axis7_AlarmReset_Obj = new OutBitPort(this, "Axis7_AlarmReset_Obj", -1, 43, 39);

            // HoldEnable outputs, like the HoldState inputs, exist only for axes 0..4. They take
            // -1 for both leading numbers and 48..52 as the last, just above Y's 40..47.
            this.Axis0_HoldEnable_Obj = new OutBitPort(this, "Axis0_HoldEnable_Obj", -1, -1, 48);
            this.Axis1_HoldEnable_Obj = new OutBitPort(this, "Axis1_HoldEnable_Obj", -1, -1, 49);
            this.Axis2_HoldEnable_Obj = new OutBitPort(this, "Axis2_HoldEnable_Obj", -1, -1, 50);
            this.Axis3_HoldEnable_Obj = new OutBitPort(this, "Axis3_HoldEnable_Obj", -1, -1, 51);
            this.Axis4_HoldEnable_Obj = new OutBitPort(this, "Axis4_HoldEnable_Obj", -1, -1, 52);

            #endregion

            #region analog ports
            // The last argument, 4294967295, is 2^32 − 1, the largest uint value. The
            // Handwheel_PulseCount getter narrows this port's Int64Value to int; see there for
            // what happens to values above int.MaxValue.
            this.Handwheel_PulseCount_Obj = new InAnalogPort(this,     "Handwheel_PulseCount_Obj", (byte)0, (byte)6, 4, false, 0L, 0L, 0, 4294967295);
            // Ratio and axis-number inputs both take 1 for the third argument and 10 as the last.
            // Their first two bytes are (1, 10) and (2, 11), following PulseCount's (0, 6).
            this.Handwheel_Ratio_Obj     = new InAnalogPort(this,     "Handwheel_Ratio_Obj",      (byte)1, (byte)10, 1, false, 0L, 0L, 0, 10);
            this.Handwheel_AxisNo_Obj    = new InAnalogPort(this,     "Handwheel_AxisNo_Obj",     (byte)2, (byte)11, 1, false, 0L, 0L, 0, 10);
            // The only analog output. Its last two arguments, 0 and 10, match the 0–10 V range
            // stated on the AVC property. AVC and AVC_Raw both go through this one object.
            this.AVC_Obj                 = new OutAnalogPort(this,    "AVC_Obj",                  (byte)0, (byte)6, 2, false, 0, 10);
            #endregion

            //App
            this.HoldTime = new HoldTime(this);
            // Each helper object is passed to Add right after it is built, so the field and
            // whatever Add keeps refer to the same object.
            this.Add(this.HoldTime);

            this.Latch = new Latch(this);
            this.Add(this.Latch);

            // The literal 100 is passed straight to the PortConfig constructor; nothing else in
            // this class refers to it.
            this.PortConfig = new PortConfig(this,100);
            this.Add(this.PortConfig);

            this.SendTotalPulse = new SendTotalPulse(this);
            this.Add(this.SendTotalPulse);
        }

        /// <summary>
        /// Returns an offset only for existing X or Y port names found in the base-class PortOffset
        /// table. Every other case returns -1. Trace "X05": the property X05 exists, the name
        /// starts with "X", the key becomes "X05_Obj", and the stored value is returned if present.
        /// "SX00" exists but starts with "S", so it returns -1.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // Type.GetProperty matches a public property by exact, case-sensitive name, so "x05"
            // gives null and therefore -1. Both "X05" and "X05_Obj" are real properties and pass
            // this check. A null portName makes GetProperty throw ArgumentNullException before any
            // -1 is returned.
            if (this.GetType().GetProperty(portName) == null)
            {
                return -1;
            }
            else
            {
                // Only names starting with "X" or "Y" go on to the table lookup. Existing
                // properties such as "Axis0_Enable" or "Handwheel_Ratio" fall through to -1 even
                // though GetProperty found them.
                if (portName.StartsWith("X") || portName.StartsWith("Y"))
                {
                    // The key always gets "_Obj" appended. Callers pass the short name: "Y02"
                    // becomes "Y02_Obj". Passing "Y02_Obj" makes the key "Y02_Obj_Obj", which is
                    // returned only if PortOffset happens to hold that exact key.
                    string PortKey = portName + "_Obj";
                    // Checking ContainsKey first means a name absent from PortOffset yields -1
                    // instead of the KeyNotFoundException the indexer alone would throw.
                    if (PortOffset.ContainsKey(PortKey))
                    {
                        return PortOffset[PortKey];
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    // Reached for any existing property whose name does not start with X or Y,
                    // including SX and SY ports and all Axis and Handwheel members.
                    return -1;
                }
            }
        }

        #region InputBitPort

        /// <summary>
        /// The three positional flags differ by group. Handwheel inputs use (false, true, false). X
        /// and SX inputs use (true, true, false). Alarm inputs and Enable outputs use (false,
        /// false, true). Every other bit port uses three false. IsVisibility is false only for the
        /// SX and SY groups.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }
        /// <summary>
        /// The getter forwards the port object's Value. The private setter has an empty body, so
        /// any assignment from inside the class is silently discarded. Only the port object itself
        /// carries state.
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

        /// <summary>
        /// Same pattern as the handwheel axis inputs: the _Obj property can be replaced only inside
        /// this class, and the bool wrapper reads whatever object it currently holds.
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

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio6_Obj { get; private set; }
        public bool Handwheel_Ratio6 { get { return this.Handwheel_Ratio6_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio7_Obj { get; private set; }
        public bool Handwheel_Ratio7 { get { return this.Handwheel_Ratio7_Obj.Value; } private set { } }

        /// <summary>
        /// The alarm inputs share the flag set (false, false, true) with the Enable outputs. No
        /// other input group uses it.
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
        /// Zero inputs carry all three flags false, the same as the HoldState inputs further down.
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
        /// X inputs set the first flag true. Among all bit ports here, only the SX inputs share
        /// that. The X block is also the only input group that GetPortOffset can resolve.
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
        /// SX inputs are the first group with IsVisibility = false. Apart from that, their
        /// attribute matches X's exactly.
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
        /// One of only five HoldState inputs, matching the five HoldEnable outputs. Their getters
        /// read the same way as every other input.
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
        #endregion

        #region OutputBitPort

        #region OutputBitPort:X/Y
        /// <summary>
        /// Output _Obj properties have a public setter, unlike the inputs' private one. Code
        /// outside the class can swap the port object, and the Axis0_Enable wrapper then reads and
        /// writes the new object.
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis0_Enable_Obj { get; set; }
        /// <summary>
        /// Both accessors pass straight through to Axis0_Enable_Obj.Value, with no Online check. If
        /// the _Obj property is null, either accessor throws NullReferenceException.
        /// </summary>
        public bool Axis0_Enable
        {
            get
            {
                return this.Axis0_Enable_Obj.Value;
            }
            set
            {
                this.Axis0_Enable_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis1_Enable_Obj { get; set; }
        public bool Axis1_Enable 
        { 
            get 
            {
                return this.Axis1_Enable_Obj.Value;
            }
            set
            {
                this.Axis1_Enable_Obj.Value = value; 
            }
        }

        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis2_Enable_Obj { get; set; }
        public bool Axis2_Enable { 
            get 
            {
                return this.Axis2_Enable_Obj.Value;
            }
            set 
            {
                this.Axis2_Enable_Obj.Value = value;
            } 
        }

        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis3_Enable_Obj { get; set; }
        public bool Axis3_Enable
        {
            get
            {
                return this.Axis3_Enable_Obj.Value;
            }
            set
            {
                this.Axis3_Enable_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis4_Enable_Obj { get; set; }
        public bool Axis4_Enable
        {
            get
            {
                return this.Axis4_Enable_Obj.Value;
            }
            set
            {
                this.Axis4_Enable_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis5_Enable_Obj { get; set; }
        public bool Axis5_Enable
        {
            get
            {
                return this.Axis5_Enable_Obj.Value;
            }
            set
            {
                this.Axis5_Enable_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis6_Enable_Obj { get; set; }
        public bool Axis6_Enable
        {
            get
            {
                return this.Axis6_Enable_Obj.Value;
            }
            set
            {
                this.Axis6_Enable_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis7_Enable_Obj { get; set; }
        public bool Axis7_Enable
        {
            get
            {
                return this.Axis7_Enable_Obj.Value;
            }
            set
            {
                this.Axis7_Enable_Obj.Value = value;
            }
        }

        /// <summary>
        /// On outputs carry all three flags false, like most outputs; only the Enable group sets
        /// the third flag.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_On_Obj { get; set; }
        public bool Axis0_On
        {
            get
            {
                return this.Axis0_On_Obj.Value;
            }
            set
            {
                this.Axis0_On_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_On_Obj { get; set; }
        public bool Axis1_On
        {
            get
            {
                return this.Axis1_On_Obj.Value;
            }
            set
            {
                this.Axis1_On_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_On_Obj { get; set; }
        public bool Axis2_On
        {
            get
            {
                return this.Axis2_On_Obj.Value;
            }
            set
            {
                this.Axis2_On_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_On_Obj { get; set; }
        public bool Axis3_On
        {
            get
            {
                return this.Axis3_On_Obj.Value;
            }
            set
            {
                this.Axis3_On_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_On_Obj { get; set; }
        public bool Axis4_On
        {
            get
            {
                return this.Axis4_On_Obj.Value;
            }
            set
            {
                this.Axis4_On_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_On_Obj { get; set; }
        public bool Axis5_On
        {
            get
            {
                return this.Axis5_On_Obj.Value;
            }
            set
            {
                this.Axis5_On_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_On_Obj { get; set; }
        public bool Axis6_On
        {
            get
            {
                return this.Axis6_On_Obj.Value;
            }
            set
            {
                this.Axis6_On_Obj.Value = value;
            }
        }


        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_On_Obj { get; set; }
        public bool Axis7_On
        {
            get
            {
                return this.Axis7_On_Obj.Value;
            }
            set
            {
                this.Axis7_On_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y outputs have all flags false, unlike X inputs, which set the first two. GetPortOffset
        /// still resolves them through the same "Y" prefix check.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y00_Obj { get; set; }
        public bool Y00
        {
            get
            {
                return this.Y00_Obj.Value;
            }
            set
            {
                this.Y00_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y01_Obj { get; set; }
        public bool Y01 
        {
            get 
            {
                return this.Y01_Obj.Value;
            }
            set
            {
                this.Y01_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y02_Obj { get; set; }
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

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y03_Obj { get; set; }
        public bool Y03
        {
            get
            {
                return this.Y03_Obj.Value;
            }
            set
            {
                this.Y03_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y04_Obj { get; set; }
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

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y05_Obj { get; set; }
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

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y06_Obj { get; set; }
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
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y07_Obj { get; set; }
        public bool Y07 
        {
            get
            {
                return this.Y07_Obj.Value;
            }
            set
            {
                this.Y07_Obj.Value = value;
            }
        }
        #endregion

        #region OutputBitPort:SY
        /// <summary>
        /// SY outputs mirror SX inputs in having IsVisibility = false. They differ in flags: SX
        /// uses (true, true, false), SY all false.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY00_Obj { get; set; }
        public bool SY00
        {
            get
            {
                return this.SY00_Obj.Value;
            }
            set
            {
                this.SY00_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY01_Obj { get; set; }
        public bool SY01
        {
            get
            {
                return this.SY01_Obj.Value;
            }
            set
            {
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
                this.SY07_Obj.Value = value;
            }
        }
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
                this.SY15_Obj.Value = value;
            }
        }
        #endregion

        /// <summary>
        /// AlarmReset outputs read and write their port object's Value like the other outputs.
        /// Their construction numbers run 36..43 in the middle position.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_AlarmReset_Obj { get; set; }
        public bool Axis0_AlarmReset 
        { 
            get
            {
                return this.Axis0_AlarmReset_Obj.Value;
            }
            set 
            {
                this.Axis0_AlarmReset_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_AlarmReset_Obj { get; set; }
        public bool Axis1_AlarmReset
        {
            get
            {
                return this.Axis1_AlarmReset_Obj.Value;
            }
            set
            {
                this.Axis1_AlarmReset_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_AlarmReset_Obj { get; set; }
        public bool Axis2_AlarmReset
        {
            get
            {
                return this.Axis2_AlarmReset_Obj.Value;
            }
            set
            {
                this.Axis2_AlarmReset_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_AlarmReset_Obj { get; set; }
        public bool Axis3_AlarmReset
        {
            get
            {
                return this.Axis3_AlarmReset_Obj.Value;
            }
            set
            {
                this.Axis3_AlarmReset_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_AlarmReset_Obj { get; set; }
        public bool Axis4_AlarmReset
        {
            get
            {
                return this.Axis4_AlarmReset_Obj.Value;
            }
            set
            {
                this.Axis4_AlarmReset_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_AlarmReset_Obj { get; set; }
        public bool Axis5_AlarmReset
        {
            get
            {
                return this.Axis5_AlarmReset_Obj.Value;
            }
            set
            {
                this.Axis5_AlarmReset_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_AlarmReset_Obj { get; set; }
        public bool Axis6_AlarmReset
        {
            get
            {
                return this.Axis6_AlarmReset_Obj.Value;
            }
            set
            {
                this.Axis6_AlarmReset_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_AlarmReset_Obj { get; set; }
        public bool Axis7_AlarmReset
        {
            get
            {
                return this.Axis7_AlarmReset_Obj.Value;
            }
            set
            {
                this.Axis7_AlarmReset_Obj.Value = value;
            }
        }

        /// <summary>
        /// HoldEnable outputs stop at axis 4, matching NUMOF_AXIS = 5. There is no Axis5_HoldEnable
        /// or higher property, so building such a name as a string makes the reflection helpers
        /// fail.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_HoldEnable_Obj { get; set; }
        public bool Axis0_HoldEnable { 
            get 
            {
                return this.Axis0_HoldEnable_Obj.Value;
            }
            set 
            {
                this.Axis0_HoldEnable_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_HoldEnable_Obj { get; set; }
        public bool Axis1_HoldEnable { 
            get 
            {
                return this.Axis1_HoldEnable_Obj.Value;
            }
            set 
            {
                this.Axis1_HoldEnable_Obj.Value = value;
            }
        }
        
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_HoldEnable_Obj { get; set; }
        public bool Axis2_HoldEnable 
        { 
            get
            {
                return this.Axis2_HoldEnable_Obj.Value;
            }
            set
            {
                this.Axis2_HoldEnable_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_HoldEnable_Obj { get; set; }
        public bool Axis3_HoldEnable
        {
            get
            {
                return this.Axis3_HoldEnable_Obj.Value;
            }
            set
            {
                this.Axis3_HoldEnable_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_HoldEnable_Obj { get; set; }
        public bool Axis4_HoldEnable
        {
            get
            {
                return this.Axis4_HoldEnable_Obj.Value;
            }
            set
            {
                this.Axis4_HoldEnable_Obj.Value = value;
            }
        }
        #endregion
        #region AnalogPort

        /// <summary>
        /// Int64Value is narrowed with a plain (int) cast. In the default unchecked context,
        /// anything above int.MaxValue wraps. The port's top value 4294967295 reads as -1, and
        /// 2147483648 reads as -2147483648.
        /// </summary>
        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
        public int Handwheel_PulseCount
        {
            get
            {
                return (int)this.Handwheel_PulseCount_Obj.Int64Value;
            }
        }

        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        /// <summary>
        /// The same narrowing cast as Handwheel_PulseCount. The port's declared upper bound is 10,
        /// far inside int range. There is no setter, so the value can only be read.
        /// </summary>
        public int Handwheel_Ratio
        {
            get
            {
                return (int)this.Handwheel_Ratio_Obj.Int64Value;
            }
        }

        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
        /// <summary>
        /// Read the same way as the ratio. Handwheel_None compares this value to 0.
        /// </summary>
        public int Handwheel_AxisNo
        {
            get
            {
                return (int)this.Handwheel_AxisNo_Obj.Int64Value;
            }
        }

        /// <summary>
        /// 电压值, 0v~10v
        /// </summary>
        public double AVC
        {
            // When Online is false, the getter returns 0 without touching the port. Because the
            // setter does no such check, writing 5.0 while offline and then reading back gives 0,
            // not 5.0.
            get
            {
                if (false == this.Online)
                {
                    return 0;
                }

                // Only reached while Online is true. It returns the port object's DoubleValue,
                // which the setter below writes.
                return (double)this.AVC_Obj.DoubleValue;
            }
            set
            {
                // The value goes straight to the port with no clamp here. Any enforcement of the
                // 0–10 range happens in OutAnalogPort, if anywhere.
                this.AVC_Obj.DoubleValue = value;
            }
        }

        /// <summary>
        /// Public setter, so the object behind both AVC and AVC_Raw can be replaced from outside.
        /// After a swap, both views follow the new object.
        /// </summary>
        public OutAnalogPort AVC_Obj { get; set; }

        /// <summary>
        /// A raw integer view of the same port that AVC reads as a double. It has the same offline
        /// rule: 0 whenever Online is false.
        /// </summary>
        public ushort AVC_Raw
        {
            get
            {
                if (false == this.Online)
                {
                    return 0;
                }

                // The (ushort) cast keeps only the low 16 bits in the default unchecked context.
                // An Int64Value of 70000 reads as 4464 (70000 − 65536), and -1 reads as 65535.
                return (ushort)this.AVC_Obj.Int64Value;
            }
            set
            {
                // A ushort widens to long without loss, so this setter can only write values from
                // 0 to 65535.
                this.AVC_Obj.Int64Value = value;
            }
        }

        #endregion


        /// <summary>
        /// True exactly when Handwheel_AxisNo reads 0. Unlike AVC, there is no Online check, so the
        /// result follows whatever the port object currently reports.
        /// </summary>
        public bool Handwheel_None
        {
            get
            {
                return this.Handwheel_AxisNo == 0;
            }
        }

        #region Helper routine: Port OffSet
        private const string INMAP_CIPHER = "..2#114###.........";
        private const string OUTMAP_CIPHER = "..2#112#.....";
        private const string SYNOUTMAP_CIPHER = "2#.";
        /// <summary>
        /// Equals the count of HoldState inputs and HoldEnable outputs, five each, for axes 0..4.
        /// The Enable, On, Alarm, Zero and AlarmReset groups have eight members each.
        /// </summary>
        private const int NUMOF_AXIS = 5;

        /// <summary>
        /// Static, so one dictionary is shared by every LD5S instance. It stays null until
        /// PortPrefixBases is first read.
        /// </summary>
        private static Dictionary<string, int> portPrefixBases;

        /// <summary>
        /// Fills the dictionary on first access and returns the same instance afterwards. Each base
        /// equals the last construction number of port 00 in its group, so port n sits at base + n:
        /// "X" gives 48 (X05 → 53) and "Y" gives 40 (Y03 → 43).
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    // 48 is X00's third number and pointer offset in the constructor; the X block
                    // runs 48..75.
                    portPrefixBases.Add("X", 48);
                    // 40 is Y00's last constructor number; the Y block runs 40..47.
                    portPrefixBases.Add("Y", 40);
                }

                return portPrefixBases;
            }
        }

        /// <summary>
        /// Looks up the property by the exact name given, with no suffix added, unlike GetBitPort.
        /// The property's value must be a BitPort, so callers pass "X00_Obj". Passing "X00" fetches
        /// a bool, the cast throws InvalidCastException, and the catch rethrows it wrapped. An
        /// unknown name makes GetProperty return null, and the GetValue call then throws
        /// NullReferenceException.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                 BitPort bitPort = (BitPort)(this.GetType().GetProperty(port).GetValue(this, null));
                 // Maps the three-way state onto Emulate. EMULATE_NULL clears it to null, and any
                 // other state stores a bool.
                 if (EMULATE_STATE.EMULATE_NULL == emulate)
                 {
                     bitPort.Emulate = null;
                 }
                 else
                 {
                     // Only EMULATE_ON stores true. Every other non-null state stores false.
                     bitPort.Emulate = (emulate == EMULATE_STATE.EMULATE_ON);
                 }
            }
            catch (Exception ex)
            {
                // The message reads "setting <port> failed," followed by the caught exception's
                // message. The original exception is not passed as InnerException, so its type and
                // stack trace are lost and callers only see a plain Exception.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }

        /// <summary>
        /// Takes the short name and appends "_Obj" itself: "X00" returns X00_Obj. Passing "X00_Obj"
        /// searches for "X00_Obj_Obj", gets null, and ends in a NullReferenceException.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                return (BitPort)(this.GetType().GetProperty(port + "_Obj").GetValue(this, null));
            }
            catch (Exception ex)
            {
                // Uses the same "setting … failed" text and wrapping as SetPortEmulate, so a
                // failed lookup here also surfaces as a plain Exception carrying only the inner
                // message.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }
        #endregion
    }
}
