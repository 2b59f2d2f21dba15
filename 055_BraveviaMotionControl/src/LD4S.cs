/*
 * Models one controller on a PhoenixBus as a Controller subclass with a fixed map of digital
 * inputs, digital outputs and analog ports. The constructor first builds every port object from
 * fixed index arguments. Each input also gets a pointer into the inherited m_pInPortAttributes
 * block. Then six components are created, and each one receives this controller and is passed to
 * Add. Every bit port is reachable two ways: an _Obj property holds the port object, and a bool
 * property reads its Value; the output bools also write it. GetPortOffset, SetPortEmulate and
 * GetBitPort resolve strings through reflection over these property names, so renaming a property
 * changes which strings they accept.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// The literal "Bravevia.MotionControl.LD4S" here is this class's full name and "LD4S" its
    /// short name. Renaming the class or namespace leaves these strings as they are unless they are
    /// edited too. The attribute also carries an assembly file name, ControllerType.Controller, two
    /// display names and a final true flag, and nothing in the class body reads any of them.
    /// </summary>
    [ControllerSubClass("LD4S", "Lambda.dll", "Bravevia.MotionControl.LD4S", ControllerType.Controller, "朗达控制器", "Lambda  Controller", true)]
    public class LD4S : Controller
    {
        private const string INMAP_CIPHER = "..2#114###.........";
        private const string OUTMAP_CIPHER = "..2#112#.....";
        private const int NUMOF_AXIS = 5;

        //字串键(X,Y)找每端口对应的号码前缀
        private static Dictionary<string, int> portPrefixBases;
        /// <summary>
        /// These six component references are assigned in the constructor after all ports exist.
        /// The instance stored in each field is the same one passed to Add, so code using the field
        /// and code walking the controller's added items reach one object. Assigning a different
        /// object to a field later neither undoes nor repeats the Add call made for the original.
        /// </summary>
        public DrillTap DrillTap;
        public LambdaPLC LambdaPlc;
        public Latch Latch;
        public PortConfig PortConfig;
        public AbsEncoder AbsEncoder;
        public SendTotalPulse SendTotalPulse;

        /// <summary>
        /// Runs in three stages: the base constructor with bus, name, CtrlNum and false; then the
        /// unsafe block that creates every port object; then the six components. The components
        /// come last, so any component constructor that reads a port property through the
        /// controller it is handed finds the port objects already assigned rather than null.
        /// </summary>
        public LD4S(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, false)
        {

            // The block must be unsafe because each input port is handed m_pInPortAttributes plus
            // an offset. That is typed pointer arithmetic, which moves by whole elements, not
            // bytes. The pointer is inherited and is read only after the base constructor has run.
            // For every input port the third numeric argument equals that pointer offset: X00 gets
            // 48 and m_pInPortAttributes + 48, and SX00 gets 0 with the bare pointer. Keep the two
            // in step when adding or renumbering a port.
            unsafe
            {
                //in ports
                Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 8, -1, 24, m_pInPortAttributes +24);
                // The handwheel-axis inputs take indices 24 to 31, though they are written before
                // the ratio inputs at 16 to 23. Construction order here does not follow index
                // order; the index is carried only by the arguments. In the handwheel, alarm, zero
                // and X series the first argument is the index minus 16 (24 - 16 = 8 for
                // Handwheel_Axis0). In the handwheel, alarm and zero series the second argument is
                // -1.
                Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 9, -1, 25, m_pInPortAttributes +25);
                Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 10, -1, 26, m_pInPortAttributes +26);
                Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 11, -1, 27, m_pInPortAttributes +27);
                Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 12, -1, 28, m_pInPortAttributes +28);
                Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 13, -1, 29, m_pInPortAttributes +29);
                Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", 14, -1, 30, m_pInPortAttributes +30);
                Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", 15, -1, 31, m_pInPortAttributes +31);
                // Ratio inputs 0 to 7 take indices 16 to 23 and first arguments 0 to 7, again the
                // index minus 16 (16 - 16 = 0 for Handwheel_Ratio0).
                Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 0, -1, 16, m_pInPortAttributes + 16);
                Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 1, -1, 17, m_pInPortAttributes + 17);
                Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 2, -1, 18, m_pInPortAttributes + 18);
                Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", 3, -1, 19, m_pInPortAttributes + 19);
                Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", 4, -1, 20, m_pInPortAttributes + 20);
                Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", 5, -1, 21, m_pInPortAttributes + 21);
                Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", 6, -1, 22, m_pInPortAttributes + 22);
                Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", 7, -1, 23, m_pInPortAttributes + 23);
                // Alarm inputs occupy indices 32 to 39 with first arguments 16 to 23. They are the
                // only input series whose BitPortAttr has true in its third position.
                Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 16, -1, 32, m_pInPortAttributes + 32);
                Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 17, -1, 33, m_pInPortAttributes + 33);
                Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 18, -1, 34, m_pInPortAttributes + 34);
                Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 19, -1, 35, m_pInPortAttributes + 35);
                Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 20, -1, 36, m_pInPortAttributes + 36);
                Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 21, -1, 37, m_pInPortAttributes + 37);
                Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", 22, -1, 38, m_pInPortAttributes + 38);
                Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", 23, -1, 39, m_pInPortAttributes + 39);
                // Zero inputs follow at indices 40 to 47 with first arguments 24 to 31. Indices 16
                // through 47 therefore form four contiguous blocks of eight: ratio, handwheel
                // axis, alarm, zero.
                Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 24, -1, 40, m_pInPortAttributes + 40);
                Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 25, -1, 41, m_pInPortAttributes + 41);
                Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 26, -1, 42, m_pInPortAttributes + 42);
                Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 27, -1, 43, m_pInPortAttributes + 43);
                Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 28, -1, 44, m_pInPortAttributes + 44);
                Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 29, -1, 45, m_pInPortAttributes + 45);
                Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", 30, -1, 46, m_pInPortAttributes + 46);
                Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 31, -1, 47, m_pInPortAttributes + 47);
                // X00 to X27 take indices 48 to 75. This is the first input series with a value
                // other than -1 in the second argument, which runs 52 to 79 as the index plus 4
                // (X10 has index 58 and second argument 62). X00's index of 48 is the value
                // PortPrefixBases stores for the X prefix.
                X00_Obj = new InBitPort(this, "X00_Obj", 32, 52, 48, m_pInPortAttributes + 48);
                X01_Obj = new InBitPort(this, "X01_Obj", 33, 53, 49, m_pInPortAttributes + 49);
                X02_Obj = new InBitPort(this, "X02_Obj", 34, 54, 50, m_pInPortAttributes + 50);
                X03_Obj = new InBitPort(this, "X03_Obj", 35, 55, 51, m_pInPortAttributes + 51);
                // X04 shows both X rules: index 52, second argument 56 = 52 + 4, first argument 36
                // = 52 - 16.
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
                // SX00 to SX15 take the lowest indices, 0 to 15, and pass -1 in both the first and
                // second arguments, unlike every other input series. SX00 receives the pointer
                // itself, which is the same as m_pInPortAttributes + 0.
                SX00_Obj = new InBitPort(this, "SX00_Obj", -1, -1, 0, m_pInPortAttributes);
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
                SX15_Obj = new InBitPort(this, "SX15_Obj", -1, -1, 15, m_pInPortAttributes + 15);
                // EX_X00 to EX_X07 take indices 80 to 87 with -1 as the first argument and 84 to
                // 91 as the second. They keep the X series' index-plus-4 rule (80 + 4 = 84).
                EX_X00_Obj = new InBitPort(this, "EX_X00_Obj", -1, 84, 80, m_pInPortAttributes + 80);
                EX_X01_Obj = new InBitPort(this, "EX_X01_Obj", -1, 85, 81, m_pInPortAttributes + 81);
                EX_X02_Obj = new InBitPort(this, "EX_X02_Obj", -1, 86, 82, m_pInPortAttributes + 82);
                EX_X03_Obj = new InBitPort(this, "EX_X03_Obj", -1, 87, 83, m_pInPortAttributes + 83);
                EX_X04_Obj = new InBitPort(this, "EX_X04_Obj", -1, 88, 84, m_pInPortAttributes + 84);
                EX_X05_Obj = new InBitPort(this, "EX_X05_Obj", -1, 89, 85, m_pInPortAttributes + 85);
                EX_X06_Obj = new InBitPort(this, "EX_X06_Obj", -1, 90, 86, m_pInPortAttributes + 86);
                // EX_X07 ends the inputs at index 87. Indices 76 to 79 are not assigned to any
                // input here, so the 84 input bit ports cover 84 of the indices 0 to 87.
                EX_X07_Obj = new InBitPort(this, "EX_X07_Obj", -1, 91, 87, m_pInPortAttributes + 87);

                //Out ports
                Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, 20, 16);
                // Output bit ports take no attribute pointer, only three numbers. Their third
                // arguments 0 to 55 are each used exactly once across six series: SY 0–15, Enable
                // 16–23, On 24–31, AlarmReset 32–39, Y 40–47, EX_Y 48–55. Wherever the second
                // argument is not -1 it is the third plus 4, as for inputs (Axis1_Enable has 21 =
                // 17 + 4).
                Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, 21, 17);
                Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, 22, 18);
                Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, 23, 19);
                Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, 24, 20);
                Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, 25, 21);
                Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, 26, 22);
                Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, 27, 23);
                // The Axis On outputs use second arguments 28 to 35 and third arguments 24 to 31,
                // with -1 first. Their second-argument run continues Enable's 20 to 27 without a
                // gap.
                Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, 28, 24);
                Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, 29, 25);
                Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, 30, 26);
                Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, 31, 27);
                Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, 32, 28);
                Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, 33, 29);
                Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, 34, 30);
                Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, 35, 31);
                // Y00 to Y07 are the only outputs with both a first and a second argument: first
                // 80 to 87, second 44 to 51, third 40 to 47. Y00's third argument of 40 is the
                // value PortPrefixBases stores for Y.
                Y00_Obj = new OutBitPort(this, "Y00_Obj", 80, 44, 40);
                Y01_Obj = new OutBitPort(this, "Y01_Obj", 81, 45, 41);
                Y02_Obj = new OutBitPort(this, "Y02_Obj", 82, 46, 42);
                Y03_Obj = new OutBitPort(this, "Y03_Obj", 83, 47, 43);
                Y04_Obj = new OutBitPort(this, "Y04_Obj", 84, 48, 44);
                Y05_Obj = new OutBitPort(this, "Y05_Obj", 85, 49, 45);
                Y06_Obj = new OutBitPort(this, "Y06_Obj", 86, 50, 46);
                Y07_Obj = new OutBitPort(this, "Y07_Obj", 87, 51, 47);
                // SY00 to SY15 use first arguments 64 to 79 and -1 second. Together with Y's 80 to
                // 87, the output first arguments form one unbroken run from 64 to 87.
                SY00_Obj = new OutBitPort(this, "SY00_Obj", 64, -1, 0);
                SY01_Obj = new OutBitPort(this, "SY01_Obj", 65, -1, 1);
                SY02_Obj = new OutBitPort(this, "SY02_Obj", 66, -1, 2);
                SY03_Obj = new OutBitPort(this, "SY03_Obj", 67, -1, 3);
                SY04_Obj = new OutBitPort(this, "SY04_Obj", 68, -1, 4);
                SY05_Obj = new OutBitPort(this, "SY05_Obj", 69, -1, 5);
                SY06_Obj = new OutBitPort(this, "SY06_Obj", 70, -1, 6);
                SY07_Obj = new OutBitPort(this, "SY07_Obj", 71, -1, 7);
                SY08_Obj = new OutBitPort(this, "SY08_Obj", 72, -1, 8);
                SY09_Obj = new OutBitPort(this, "SY09_Obj", 73, -1, 9);
                SY10_Obj = new OutBitPort(this, "SY10_Obj", 74, -1, 10);
                SY11_Obj = new OutBitPort(this, "SY11_Obj", 75, -1, 11);
                SY12_Obj = new OutBitPort(this, "SY12_Obj", 76, -1, 12);
                SY13_Obj = new OutBitPort(this, "SY13_Obj", 77, -1, 13);
                SY14_Obj = new OutBitPort(this, "SY14_Obj", 78, -1, 14);
                SY15_Obj = new OutBitPort(this, "SY15_Obj", 79, -1, 15);
                // EX_Y outputs use second arguments 52 to 59 and third arguments 48 to 55. With
                // Enable, On, AlarmReset and Y, the output second arguments cover 20 through 59
                // with no gaps.
                EX_Y00_Obj = new OutBitPort(this, "EX_Y00_Obj", -1, 52, 48);
                EX_Y01_Obj = new OutBitPort(this, "EX_Y01_Obj", -1, 53, 49);
                EX_Y02_Obj = new OutBitPort(this, "EX_Y02_Obj", -1, 54, 50);
                EX_Y03_Obj = new OutBitPort(this, "EX_Y03_Obj", -1, 55, 51);
                EX_Y04_Obj = new OutBitPort(this, "EX_Y04_Obj", -1, 56, 52);
                EX_Y05_Obj = new OutBitPort(this, "EX_Y05_Obj", -1, 57, 53);
                EX_Y06_Obj = new OutBitPort(this, "EX_Y06_Obj", -1, 58, 54);
                EX_Y07_Obj = new OutBitPort(this, "EX_Y07_Obj", -1, 59, 55);
                // AlarmReset outputs are written after Y and EX_Y but sit between On and Y by
                // index: third arguments 32 to 39, second arguments 36 to 43.
                Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, 36, 32);
                Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, 37, 33);
                Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, 38, 34);
                Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, 39, 35);
                Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, 40, 36);
                Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, 41, 37);
                Axis6_AlarmReset_Obj = new OutBitPort(this, "Axis6_AlarmReset_Obj", -1, 42, 38);
                // Axis7_AlarmReset at index 39 closes the AlarmReset run. The highest output
                // index, 55, belongs to EX_Y07.
                Axis7_AlarmReset_Obj = new OutBitPort(this, "Axis7_AlarmReset_Obj", -1, 43, 39);

                //in analog ports
                DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", 0, 5, 1, false, 0, 0, 0, 255);
                // For the analog inputs, each port's second argument plus its third gives the next
                // port's second argument: 5 + 1 = 6, 6 + 4 = 10, 10 + 1 = 11. This port's last
                // argument, 4.294967295E+9, is 2^32 - 1, and DrillStatus's 255 is 2^8 - 1,
                // alongside third arguments of 4 and 1. Handwheel_PulseCount reads this port back
                // as int, so values above int.MaxValue do not come through that property intact.
                Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 1, 6, 4, false, 0, 0, 0, 4.294967295E+9);
                // Handwheel_Ratio_Obj and Handwheel_AxisNo_Obj both pass 10 as the last argument.
                // Handwheel_None tests the AxisNo value read from that port for 0.
                Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 2, 10, 1, false, 0, 0, 0, 10);
                Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 3, 11, 1, false, 0, 0, 0, 10);
                //out analog ports
                AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0, 6, 2, false, 0, 10);
            }

            // Each component is constructed with this controller and added straight away. Add
            // receives them in the order DrillTap, LambdaPlc, Latch, PortConfig, AbsEncoder,
            // SendTotalPulse.
            DrillTap = new DrillTap(this);
            this.Add(DrillTap);
            LambdaPlc = new LambdaPLC(this);
            this.Add(LambdaPlc);
            Latch = new Latch(this);
            this.Add(Latch);

            // PortConfig is the only component given an extra constructor argument, 100.
            PortConfig = new PortConfig(this, 100);
            this.Add(PortConfig);
            AbsEncoder = new AbsEncoder(this);
            this.Add(AbsEncoder);
            SendTotalPulse = new SendTotalPulse(this);
            this.Add(SendTotalPulse);
        }

        /// <summary>
        /// Maps a bare port name to a value from the inherited PortOffset dictionary, or returns
        /// -1. Only names that are public properties of the runtime type and start with X or Y can
        /// map. For "X05", the property exists, the prefix matches, and the key "X05_Obj" is looked
        /// up. "SX05" and "EX_X00" fail the prefix test and give -1. "X05_Obj" passes both tests
        /// but then looks up "X05_Obj_Obj", so callers pass the bare name.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // GetType() returns the runtime type, so a subclass's extra public properties also
            // pass this test. A null portName makes GetProperty throw ArgumentNullException before
            // any check here runs.
            if (this.GetType().GetProperty(portName) == null)
            {
                // -1 is returned on every failure path, so callers cannot tell an unknown name
                // from one that exists but has no offset.
                return -1;
            }

            //IP只有X及Y才有条码
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                // The key uses the _Obj name. PortOffset entries are therefore keyed by port
                // object name, while callers pass the bool property name.
                String portObjName = portName + "_Obj";
                // PortOffset is inherited, and nothing in this class writes to it. Which X/Y names
                // resolve depends on the entries it holds when this runs.
                if (PortOffset.ContainsKey(portObjName))
                {
                    // Returns the stored int as it is, with no range check here.
                    return PortOffset[portObjName];
                }
            }


            // Reached for existing properties outside the X/Y series, such as Axis0_Alarm or SY00,
            // and for X/Y names whose _Obj key PortOffset does not contain.
            return -1;

        }

        /// <summary>
        /// Built on first read and kept in the static field, so all LD4S instances share one
        /// dictionary. Its values equal the third constructor argument of X00 (48) and Y00 (40).
        /// Adding a port's two-digit number gives the third argument of later ports in the series:
        /// X05 gives 48 + 5 = 53 and Y07 gives 40 + 7 = 47, both matching the constructor.
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                // The field is null only before the first read. Nothing in this class clears it
                // afterwards, so later reads skip the fill.
                if (LD4S.portPrefixBases == null)
                {
                    LD4S.portPrefixBases = new Dictionary<string, int>();
                    // Dictionary.Add throws on a duplicate key, so these two calls must stay
                    // inside the null check.
                    LD4S.portPrefixBases.Add("X", 48);
                    LD4S.portPrefixBases.Add("Y", 40);

                }

                // Returns the shared instance itself rather than a copy, so a change made through
                // it is seen by every LD4S.
                return LD4S.portPrefixBases;
            }
        }

        /// <summary>
        /// Sets or clears the Emulate value of the port object named by port. The name is used
        /// exactly as given, without appending _Obj, so it must name a property whose value
        /// converts to BitPort, such as "X05_Obj". Passing the bool name "X05" makes the cast fail
        /// on a boxed bool. Any failure, including a missing property, reaches the caller as the
        /// wrapped Exception below.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                // GetProperty returns null for an unknown name, so the GetValue call then throws
                // NullReferenceException. A null name throws ArgumentNullException, and a property
                // holding a non-BitPort value throws InvalidCastException. All of these are caught
                // below.
                BitPort bitPort = (BitPort)this.GetType().GetProperty(port).GetValue(this, null);
                // EMULATE_NULL clears the override with null, and EMULATE_ON stores true. Any
                // other EMULATE_STATE value, including one added to the enum later, stores false.
                if (EMULATE_STATE.EMULATE_NULL == emulate)
                {
                    bitPort.Emulate = null;
                }
                else
                {
                    // Emulate takes both null and bool here, so it is a nullable bool. This line
                    // picks the true or false half from the enum.
                    bitPort.Emulate = (emulate == EMULATE_STATE.EMULATE_ON);
                }
            }
            catch (Exception ex)
            {
                // Only the inner message text is copied into the new Exception. The original is
                // not attached as InnerException, so its type and stack trace do not reach
                // callers.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }

        /// <summary>
        /// Unlike SetPortEmulate, this appends _Obj to the name, so callers pass the bool name:
        /// "X05" returns X05_Obj and "Y03" returns Y03_Obj. Passing "X05_Obj" looks up
        /// "X05_Obj_Obj", gets null and ends in the wrapped exception. A null port becomes "_Obj",
        /// because string concatenation treats null as empty, and fails the same way.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                return (BitPort)this.GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception ex)
            {
                // Uses the same message prefix as SetPortEmulate, so the text alone does not show
                // which of the two methods failed.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }

        #region 输入端口
        /// <summary>
        /// The three positional BitPortAttr flags vary by series. Handwheel inputs have (false,
        /// true, false); alarm inputs and Enable outputs have (false, false, true); X, SX and EX_X
        /// inputs have (true, true, false); every other bit port has (false, false, false).
        /// IsVisibility is false only for the SX and SY series.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }
        /// <summary>
        /// Each bool input property reads the port object on every access through a BitPort cast
        /// and holds no value of its own. If the _Obj property were null, the getter would throw
        /// NullReferenceException.
        /// </summary>
        public bool Handwheel_Axis0
        {
            get
            {
                return ((BitPort)this.Handwheel_Axis0_Obj).Value;
            }
            // The empty private setter blocks assignment from outside and silently discards any
            // assignment made inside the class, so input state changes only through the port
            // object.
            private set
            {
            }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis1_Obj { get; private set; }
        public bool Handwheel_Axis1
        {
            get
            {
                return ((BitPort)this.Handwheel_Axis1_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis2_Obj { get; private set; }
        public bool Handwheel_Axis2
        {
            get
            {
                return ((BitPort)this.Handwheel_Axis2_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis3_Obj { get; private set; }
        public bool Handwheel_Axis3
        {
            get
            {
                return ((BitPort)this.Handwheel_Axis3_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis4_Obj { get; private set; }
        public bool Handwheel_Axis4
        {
            get
            {
                return ((BitPort)this.Handwheel_Axis4_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis5_Obj { get; private set; }
        public bool Handwheel_Axis5
        {
            get
            {
                return ((BitPort)this.Handwheel_Axis5_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis6_Obj { get; private set; }
        public bool Handwheel_Axis6
        {
            get
            {
                return ((BitPort)this.Handwheel_Axis6_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis7_Obj { get; private set; }
        public bool Handwheel_Axis7
        {
            get
            {
                return ((BitPort)this.Handwheel_Axis7_Obj).Value;
            }
            private set
            {
            }
        }
        /// <summary>
        /// Ratio inputs follow the same pair pattern: a port object with a private setter, read by
        /// a bool property whose setter does nothing.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }
        public bool Handwheel_Ratio0
        {
            get
            {
                return ((BitPort)this.Handwheel_Ratio0_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio1_Obj { get; private set; }
        public bool Handwheel_Ratio1
        {
            get
            {
                return ((BitPort)this.Handwheel_Ratio1_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio2_Obj { get; private set; }
        public bool Handwheel_Ratio2
        {
            get
            {
                return ((BitPort)this.Handwheel_Ratio2_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio3_Obj { get; private set; }
        public bool Handwheel_Ratio3
        {
            get
            {
                return ((BitPort)this.Handwheel_Ratio3_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio4_Obj { get; private set; }
        public bool Handwheel_Ratio4
        {
            get
            {
                return ((BitPort)this.Handwheel_Ratio4_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio5_Obj { get; private set; }
        public bool Handwheel_Ratio5
        {
            get
            {
                return ((BitPort)this.Handwheel_Ratio5_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio6_Obj { get; private set; }
        public bool Handwheel_Ratio6
        {
            get
            {
                return ((BitPort)this.Handwheel_Ratio6_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio7_Obj { get; private set; }
        public bool Handwheel_Ratio7
        {
            get
            {
                return ((BitPort)this.Handwheel_Ratio7_Obj).Value;
            }
            private set
            {
            }
        }
        /// <summary>
        /// Alarm inputs switch to (false, false, true) flags, the same flags the Enable outputs
        /// carry.
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis0_Alarm_Obj { get; private set; }
        public bool Axis0_Alarm
        {
            get
            {
                return ((BitPort)this.Axis0_Alarm_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis1_Alarm_Obj { get; private set; }
        public bool Axis1_Alarm
        {
            get
            {
                return ((BitPort)this.Axis1_Alarm_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis2_Alarm_Obj { get; private set; }
        public bool Axis2_Alarm
        {
            get
            {
                return ((BitPort)this.Axis2_Alarm_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis3_Alarm_Obj { get; private set; }
        public bool Axis3_Alarm
        {
            get
            {
                return ((BitPort)this.Axis3_Alarm_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis4_Alarm_Obj { get; private set; }
        public bool Axis4_Alarm
        {
            get
            {
                return ((BitPort)this.Axis4_Alarm_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis5_Alarm_Obj { get; private set; }
        public bool Axis5_Alarm
        {
            get
            {
                return ((BitPort)this.Axis5_Alarm_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis6_Alarm_Obj { get; private set; }
        public bool Axis6_Alarm
        {
            get
            {
                return ((BitPort)this.Axis6_Alarm_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis7_Alarm_Obj { get; private set; }
        public bool Axis7_Alarm
        {
            get
            {
                return ((BitPort)this.Axis7_Alarm_Obj).Value;
            }
            private set
            {
            }
        }
        /// <summary>
        /// Zero inputs carry all-false positional flags and stay visible.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Zero_Obj { get; private set; }
        public bool Axis0_Zero
        {
            get
            {
                return ((BitPort)this.Axis0_Zero_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Zero_Obj { get; private set; }
        public bool Axis1_Zero
        {
            get
            {
                return ((BitPort)this.Axis1_Zero_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Zero_Obj { get; private set; }
        public bool Axis2_Zero
        {
            get
            {
                return ((BitPort)this.Axis2_Zero_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Zero_Obj { get; private set; }
        public bool Axis3_Zero
        {
            get
            {
                return ((BitPort)this.Axis3_Zero_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Zero_Obj { get; private set; }
        public bool Axis4_Zero
        {
            get
            {
                return ((BitPort)this.Axis4_Zero_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Zero_Obj { get; private set; }
        public bool Axis5_Zero
        {
            get
            {
                return ((BitPort)this.Axis5_Zero_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Zero_Obj { get; private set; }
        public bool Axis6_Zero
        {
            get
            {
                return ((BitPort)this.Axis6_Zero_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Zero_Obj { get; private set; }
        public bool Axis7_Zero
        {
            get
            {
                return ((BitPort)this.Axis7_Zero_Obj).Value;
            }
            private set
            {
            }
        }
        /// <summary>
        /// X00 to X27 are the input bits GetPortOffset can resolve, since only their names start
        /// with X; the SX and EX_X names do not.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X00_Obj { get; private set; }
        public bool X00
        {
            get
            {
                return ((BitPort)this.X00_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X01_Obj { get; private set; }
        public bool X01
        {
            get
            {
                return ((BitPort)this.X01_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X02_Obj { get; private set; }
        public bool X02
        {
            get
            {
                return ((BitPort)this.X02_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X03_Obj { get; private set; }
        public bool X03
        {
            get
            {
                return ((BitPort)this.X03_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X04_Obj { get; private set; }
        public bool X04
        {
            get
            {
                return ((BitPort)this.X04_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X05_Obj { get; private set; }
        public bool X05
        {
            get
            {
                return ((BitPort)this.X05_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X06_Obj { get; private set; }
        public bool X06
        {
            get
            {
                return ((BitPort)this.X06_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X07_Obj { get; private set; }
        public bool X07
        {
            get
            {
                return ((BitPort)this.X07_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X08_Obj { get; private set; }
        public bool X08
        {
            get
            {
                return ((BitPort)this.X08_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X09_Obj { get; private set; }
        public bool X09
        {
            get
            {
                return ((BitPort)this.X09_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X10_Obj { get; private set; }
        public bool X10
        {
            get
            {
                return ((BitPort)this.X10_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X11_Obj { get; private set; }
        public bool X11
        {
            get
            {
                return ((BitPort)this.X11_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X12_Obj { get; private set; }
        public bool X12
        {
            get
            {
                return ((BitPort)this.X12_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X13_Obj { get; private set; }
        public bool X13
        {
            get
            {
                return ((BitPort)this.X13_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X14_Obj { get; private set; }
        public bool X14
        {
            get
            {
                return ((BitPort)this.X14_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X15_Obj { get; private set; }
        public bool X15
        {
            get
            {
                return ((BitPort)this.X15_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X16_Obj { get; private set; }
        public bool X16
        {
            get
            {
                return ((BitPort)this.X16_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X17_Obj { get; private set; }
        public bool X17
        {
            get
            {
                return ((BitPort)this.X17_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X18_Obj { get; private set; }
        public bool X18
        {
            get
            {
                return ((BitPort)this.X18_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X19_Obj { get; private set; }
        public bool X19
        {
            get
            {
                return ((BitPort)this.X19_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X20_Obj { get; private set; }
        public bool X20
        {
            get
            {
                return ((BitPort)this.X20_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X21_Obj { get; private set; }
        public bool X21
        {
            get
            {
                return ((BitPort)this.X21_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X22_Obj { get; private set; }
        public bool X22
        {
            get
            {
                return ((BitPort)this.X22_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X23_Obj { get; private set; }
        public bool X23
        {
            get
            {
                return ((BitPort)this.X23_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X24_Obj { get; private set; }
        public bool X24
        {
            get
            {
                return ((BitPort)this.X24_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X25_Obj { get; private set; }
        public bool X25
        {
            get
            {
                return ((BitPort)this.X25_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X26_Obj { get; private set; }
        public bool X26
        {
            get
            {
                return ((BitPort)this.X26_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X27_Obj { get; private set; }
        public bool X27
        {
            get
            {
                return ((BitPort)this.X27_Obj).Value;
            }
            private set
            {
            }
        }
        /// <summary>
        /// SX inputs use the X series' flags but are declared with IsVisibility = false.
        /// GetPortOffset returns -1 for them because their names start with S.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX00_Obj { get; private set; }
        public bool SX00
        {
            get
            {
                return ((BitPort)this.SX00_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX01_Obj { get; private set; }
        public bool SX01
        {
            get
            {
                return ((BitPort)this.SX01_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX02_Obj { get; private set; }
        public bool SX02
        {
            get
            {
                return ((BitPort)this.SX02_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX03_Obj { get; private set; }
        public bool SX03
        {
            get
            {
                return ((BitPort)this.SX03_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX04_Obj { get; private set; }
        public bool SX04
        {
            get
            {
                return ((BitPort)this.SX04_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX05_Obj { get; private set; }
        public bool SX05
        {
            get
            {
                return ((BitPort)this.SX05_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX06_Obj { get; private set; }
        public bool SX06
        {
            get
            {
                return ((BitPort)this.SX06_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX07_Obj { get; private set; }
        public bool SX07
        {
            get
            {
                return ((BitPort)this.SX07_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX08_Obj { get; private set; }
        public bool SX08
        {
            get
            {
                return ((BitPort)this.SX08_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX09_Obj { get; private set; }
        public bool SX09
        {
            get
            {
                return ((BitPort)this.SX09_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX10_Obj { get; private set; }
        public bool SX10
        {
            get
            {
                return ((BitPort)this.SX10_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX11_Obj { get; private set; }
        public bool SX11
        {
            get
            {
                return ((BitPort)this.SX11_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX12_Obj { get; private set; }
        public bool SX12
        {
            get
            {
                return ((BitPort)this.SX12_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX13_Obj { get; private set; }
        public bool SX13
        {
            get
            {
                return ((BitPort)this.SX13_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX14_Obj { get; private set; }
        public bool SX14
        {
            get
            {
                return ((BitPort)this.SX14_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX15_Obj { get; private set; }
        public bool SX15
        {
            get
            {
                return ((BitPort)this.SX15_Obj).Value;
            }
            private set
            {
            }
        }
        /// <summary>
        /// EX_X inputs share the X series' flags and visibility, but their names start with E, so
        /// GetPortOffset returns -1 for them.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort EX_X00_Obj { get; private set; }
        public bool EX_X00
        {
            get
            {
                return ((BitPort)this.EX_X00_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort EX_X01_Obj { get; private set; }
        public bool EX_X01
        {
            get
            {
                return ((BitPort)this.EX_X01_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort EX_X02_Obj { get; private set; }
        public bool EX_X02
        {
            get
            {
                return ((BitPort)this.EX_X02_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort EX_X03_Obj { get; private set; }
        public bool EX_X03
        {
            get
            {
                return ((BitPort)this.EX_X03_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort EX_X04_Obj { get; private set; }
        public bool EX_X04
        {
            get
            {
                return ((BitPort)this.EX_X04_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort EX_X05_Obj { get; private set; }
        public bool EX_X05
        {
            get
            {
                return ((BitPort)this.EX_X05_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort EX_X06_Obj { get; private set; }
        public bool EX_X06
        {
            get
            {
                return ((BitPort)this.EX_X06_Obj).Value;
            }
            private set
            {
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort EX_X07_Obj { get; private set; }
        public bool EX_X07
        {
            get
            {
                return ((BitPort)this.EX_X07_Obj).Value;
            }
            private set
            {
            }
        }
        #endregion
        #region 输出端
        /// <summary>
        /// Output port objects have public setters, unlike the inputs. Replacing one changes which
        /// port the matching bool property reads and writes, and assigning null makes both of that
        /// bool's accessors throw NullReferenceException.
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis0_Enable_Obj { get; set; }
        /// <summary>
        /// Output bool properties are read-write: the getter reads Value through a BitPort cast,
        /// and the setter assigns Value on the OutBitPort directly. The property keeps no copy, so
        /// a read after a write returns whatever the port object now reports.
        /// </summary>
        public bool Axis0_Enable
        {
            get
            {
                return ((BitPort)this.Axis0_Enable_Obj).Value;
            }
            set
            {
                Axis0_Enable_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis1_Enable_Obj { get; set; }
        public bool Axis1_Enable
        {
            get
            {
                return ((BitPort)this.Axis1_Enable_Obj).Value;
            }
            set
            {
                Axis1_Enable_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis2_Enable_Obj { get; set; }
        public bool Axis2_Enable
        {
            get
            {
                return ((BitPort)this.Axis2_Enable_Obj).Value;
            }
            set
            {
                Axis2_Enable_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis3_Enable_Obj { get; set; }
        public bool Axis3_Enable
        {
            get
            {
                return ((BitPort)this.Axis3_Enable_Obj).Value;
            }
            set
            {
                Axis3_Enable_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis4_Enable_Obj { get; set; }
        public bool Axis4_Enable
        {
            get
            {
                return ((BitPort)this.Axis4_Enable_Obj).Value;
            }
            set
            {
                Axis4_Enable_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis5_Enable_Obj { get; set; }
        public bool Axis5_Enable
        {
            get
            {
                return ((BitPort)this.Axis5_Enable_Obj).Value;
            }
            set
            {
                Axis5_Enable_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis6_Enable_Obj { get; set; }
        public bool Axis6_Enable
        {
            get
            {
                return ((BitPort)this.Axis6_Enable_Obj).Value;
            }
            set
            {
                Axis6_Enable_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis7_Enable_Obj { get; set; }
        public bool Axis7_Enable
        {
            get
            {
                return ((BitPort)this.Axis7_Enable_Obj).Value;
            }
            set
            {
                Axis7_Enable_Obj.Value = value;
            }
        }
        /// <summary>
        /// Axis On outputs use all-false positional flags, unlike Enable's (false, false, true).
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_On_Obj { get; set; }
        public bool Axis0_On
        {
            get
            {
                return ((BitPort)this.Axis0_On_Obj).Value;
            }
            set
            {
                Axis0_On_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_On_Obj { get; set; }
        public bool Axis1_On
        {
            get
            {
                return ((BitPort)this.Axis1_On_Obj).Value;
            }
            set
            {
                Axis1_On_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_On_Obj { get; set; }
        public bool Axis2_On
        {
            get
            {
                return ((BitPort)this.Axis2_On_Obj).Value;
            }
            set
            {
                Axis2_On_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_On_Obj { get; set; }
        public bool Axis3_On
        {
            get
            {
                return ((BitPort)this.Axis3_On_Obj).Value;
            }
            set
            {
                Axis3_On_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_On_Obj { get; set; }
        public bool Axis4_On
        {
            get
            {
                return ((BitPort)this.Axis4_On_Obj).Value;
            }
            set
            {
                Axis4_On_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_On_Obj { get; set; }
        public bool Axis5_On
        {
            get
            {
                return ((BitPort)this.Axis5_On_Obj).Value;
            }
            set
            {
                Axis5_On_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_On_Obj { get; set; }
        public bool Axis6_On
        {
            get
            {
                return ((BitPort)this.Axis6_On_Obj).Value;
            }
            set
            {
                Axis6_On_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_On_Obj { get; set; }
        public bool Axis7_On
        {
            get
            {
                return ((BitPort)this.Axis7_On_Obj).Value;
            }
            set
            {
                Axis7_On_Obj.Value = value;
            }
        }
        /// <summary>
        /// Y00 to Y07 are the output bits GetPortOffset can resolve, through the keys Y00_Obj to
        /// Y07_Obj.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y00_Obj { get; set; }
        public bool Y00
        {
            get
            {
                return ((BitPort)this.Y00_Obj).Value;
            }
            set
            {
                Y00_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y01_Obj { get; set; }
        public bool Y01
        {
            get
            {
                return ((BitPort)this.Y01_Obj).Value;
            }
            set
            {
                Y01_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y02_Obj { get; set; }
        public bool Y02
        {
            get
            {
                return ((BitPort)this.Y02_Obj).Value;
            }
            set
            {
                Y02_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y03_Obj { get; set; }
        public bool Y03
        {
            get
            {
                return ((BitPort)this.Y03_Obj).Value;
            }
            set
            {
                Y03_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y04_Obj { get; set; }
        public bool Y04
        {
            get
            {
                return ((BitPort)this.Y04_Obj).Value;
            }
            set
            {
                Y04_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y05_Obj { get; set; }
        public bool Y05
        {
            get
            {
                return ((BitPort)this.Y05_Obj).Value;
            }
            set
            {
                Y05_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y06_Obj { get; set; }
        public bool Y06
        {
            get
            {
                return ((BitPort)this.Y06_Obj).Value;
            }
            set
            {
                Y06_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y07_Obj { get; set; }
        public bool Y07
        {
            get
            {
                return ((BitPort)this.Y07_Obj).Value;
            }
            set
            {
                Y07_Obj.Value = value;
            }
        }
        /// <summary>
        /// SY outputs are hidden through IsVisibility = false, matching the SX inputs. Their S
        /// prefix also makes GetPortOffset return -1.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY00_Obj { get; set; }
        public bool SY00
        {
            get
            {
                return ((BitPort)this.SY00_Obj).Value;
            }
            set
            {
                SY00_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY01_Obj { get; set; }
        public bool SY01
        {
            get
            {
                return ((BitPort)this.SY01_Obj).Value;
            }
            set
            {
                SY01_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY02_Obj { get; set; }
        public bool SY02
        {
            get
            {
                return ((BitPort)this.SY02_Obj).Value;
            }
            set
            {
                SY02_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY03_Obj { get; set; }
        public bool SY03
        {
            get
            {
                return ((BitPort)this.SY03_Obj).Value;
            }
            set
            {
                SY03_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY04_Obj { get; set; }
        public bool SY04
        {
            get
            {
                return ((BitPort)this.SY04_Obj).Value;
            }
            set
            {
                SY04_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY05_Obj { get; set; }
        public bool SY05
        {
            get
            {
                return ((BitPort)this.SY05_Obj).Value;
            }
            set
            {
                SY05_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY06_Obj { get; set; }
        public bool SY06
        {
            get
            {
                return ((BitPort)this.SY06_Obj).Value;
            }
            set
            {
                SY06_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY07_Obj { get; set; }
        public bool SY07
        {
            get
            {
                return ((BitPort)this.SY07_Obj).Value;
            }
            set
            {
                SY07_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY08_Obj { get; set; }
        public bool SY08
        {
            get
            {
                return ((BitPort)this.SY08_Obj).Value;
            }
            set
            {
                SY08_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY09_Obj { get; set; }
        public bool SY09
        {
            get
            {
                return ((BitPort)this.SY09_Obj).Value;
            }
            set
            {
                SY09_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY10_Obj { get; set; }
        public bool SY10
        {
            get
            {
                return ((BitPort)this.SY10_Obj).Value;
            }
            set
            {
                SY10_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY11_Obj { get; set; }
        public bool SY11
        {
            get
            {
                return ((BitPort)this.SY11_Obj).Value;
            }
            set
            {
                SY11_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY12_Obj { get; set; }
        public bool SY12
        {
            get
            {
                return ((BitPort)this.SY12_Obj).Value;
            }
            set
            {
                SY12_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY13_Obj { get; set; }
        public bool SY13
        {
            get
            {
                return ((BitPort)this.SY13_Obj).Value;
            }
            set
            {
                SY13_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY14_Obj { get; set; }
        public bool SY14
        {
            get
            {
                return ((BitPort)this.SY14_Obj).Value;
            }
            set
            {
                SY14_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY15_Obj { get; set; }
        public bool SY15
        {
            get
            {
                return ((BitPort)this.SY15_Obj).Value;
            }
            set
            {
                SY15_Obj.Value = value;
            }
        }
        /// <summary>
        /// EX_Y outputs are visible, but their names start with E, so GetPortOffset returns -1 for
        /// them.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort EX_Y00_Obj { get; set; }
        public bool EX_Y00
        {
            get
            {
                return ((BitPort)this.EX_Y00_Obj).Value;
            }
            set
            {
                EX_Y00_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort EX_Y01_Obj { get; set; }
        public bool EX_Y01
        {
            get
            {
                return ((BitPort)this.EX_Y01_Obj).Value;
            }
            set
            {
                EX_Y01_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort EX_Y02_Obj { get; set; }
        public bool EX_Y02
        {
            get
            {
                return ((BitPort)this.EX_Y02_Obj).Value;
            }
            set
            {
                EX_Y02_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort EX_Y03_Obj { get; set; }
        public bool EX_Y03
        {
            get
            {
                return ((BitPort)this.EX_Y03_Obj).Value;
            }
            set
            {
                EX_Y03_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort EX_Y04_Obj { get; set; }
        public bool EX_Y04
        {
            get
            {
                return ((BitPort)this.EX_Y04_Obj).Value;
            }
            set
            {
                EX_Y04_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort EX_Y05_Obj { get; set; }
        public bool EX_Y05
        {
            get
            {
                return ((BitPort)this.EX_Y05_Obj).Value;
            }
            set
            {
                EX_Y05_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort EX_Y06_Obj { get; set; }
        public bool EX_Y06
        {
            get
            {
                return ((BitPort)this.EX_Y06_Obj).Value;
            }
            set
            {
                EX_Y06_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort EX_Y07_Obj { get; set; }
        public bool EX_Y07
        {
            get
            {
                return ((BitPort)this.EX_Y07_Obj).Value;
            }
            set
            {
                EX_Y07_Obj.Value = value;
            }
        }
        /// <summary>
        /// AlarmReset outputs share the all-false flags. Each bool write goes straight to the port
        /// object.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_AlarmReset_Obj { get; set; }
        public bool Axis0_AlarmReset
        {
            get
            {
                return ((BitPort)this.Axis0_AlarmReset_Obj).Value;
            }
            set
            {
                Axis0_AlarmReset_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_AlarmReset_Obj { get; set; }
        public bool Axis1_AlarmReset
        {
            get
            {
                return ((BitPort)this.Axis1_AlarmReset_Obj).Value;
            }
            set
            {
                Axis1_AlarmReset_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_AlarmReset_Obj { get; set; }
        public bool Axis2_AlarmReset
        {
            get
            {
                return ((BitPort)this.Axis2_AlarmReset_Obj).Value;
            }
            set
            {
                Axis2_AlarmReset_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_AlarmReset_Obj { get; set; }
        public bool Axis3_AlarmReset
        {
            get
            {
                return ((BitPort)this.Axis3_AlarmReset_Obj).Value;
            }
            set
            {
                Axis3_AlarmReset_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_AlarmReset_Obj { get; set; }
        public bool Axis4_AlarmReset
        {
            get
            {
                return ((BitPort)this.Axis4_AlarmReset_Obj).Value;
            }
            set
            {
                Axis4_AlarmReset_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_AlarmReset_Obj { get; set; }
        public bool Axis5_AlarmReset
        {
            get
            {
                return ((BitPort)this.Axis5_AlarmReset_Obj).Value;
            }
            set
            {
                Axis5_AlarmReset_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_AlarmReset_Obj { get; set; }
        public bool Axis6_AlarmReset
        {
            get
            {
                return ((BitPort)this.Axis6_AlarmReset_Obj).Value;
            }
            set
            {
                Axis6_AlarmReset_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_AlarmReset_Obj { get; set; }
        public bool Axis7_AlarmReset
        {
            get
            {
                return ((BitPort)this.Axis7_AlarmReset_Obj).Value;
            }
            set
            {
                Axis7_AlarmReset_Obj.Value = value;
            }
        }
        #endregion

        /// <summary>
        /// Analog port objects carry no BitPortAttr and have no bool form. Each one gets a
        /// read-only int view that narrows Int64Value.
        /// </summary>
        public InAnalogPort DrillStatus_Obj { get; private set; }
        public int DrillStatus
        {
            get
            {
                // An explicit long-to-int cast in an unchecked context keeps the low 32 bits, so
                // values within int range come through unchanged.
                return (int)DrillStatus_Obj.Int64Value;
            }
        }
        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }

        public int Handwheel_PulseCount
        {
            get
            {
                // The port is built with 4.294967295E+9 as its last argument, but this view is
                // int. In an unchecked context, 4294967295 reads as -1 and 3000000000 reads as
                // -1294967296.
                return (int)Handwheel_PulseCount_Obj.Int64Value;
            }
        }
        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        public int Handwheel_Ratio
        {
            get
            {
                // There is only a getter; the ratio cannot be written through this class.
                return (int)(Handwheel_Ratio_Obj.Int64Value);
            }
        }
        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }

        public int Handwheel_AxisNo
        {
            get
            {
                // Handwheel_None compares this narrowed value with 0.
                return (int)(Handwheel_AxisNo_Obj.Int64Value);
            }
        }

        /// <summary>
        /// 获取或设置真空吸力
        /// </summary>
        public double AVC
        {
            // While Online is false, a read returns 0 without touching AVC_Obj, so an offline read
            // looks the same as a real zero.
            get
            {
                if (!this.Online)
                {
                    return 0;
                }
                return (double)AVC_Obj.DoubleValue;
            }

            set
            {
                // The setter has no Online check. A value written while offline goes into AVC_Obj,
                // yet AVC reads back as 0 until Online becomes true.
                AVC_Obj.DoubleValue = value;
            }
        }
        /// <summary>
        /// AVC and AVC_Raw both go through this one port object, AVC by DoubleValue and AVC_Raw by
        /// Int64Value. The constructor builds it with 0 and 10 as its last two arguments.
        /// </summary>
        public OutAnalogPort AVC_Obj { get; set; }

        /// <summary>
        /// 获取或设置真空吸力RawData
        /// </summary>
        public ushort AVC_Raw
        {
            // Raw counterpart of AVC with the same offline rule: it reads 0 whenever Online is
            // false, and its setter writes regardless.
            get
            {
                if (!this.Online)
                {
                    return 0;
                }
                // The ushort cast keeps the low 16 bits of Int64Value. 70000 reads as 70000 -
                // 65536 = 4464, and -1 reads as 65535.
                return (ushort)(AVC_Obj.Int64Value);
            }

            set
            {
                // ushort widens to long with no loss, so values written here lie between 0 and
                // 65535.
                AVC_Obj.Int64Value = value;
            }
        }
        public bool Handwheel_None
        {
            get
            {
                // True exactly when Handwheel_AxisNo reads 0. That value comes from Int64Value
                // through an int cast, so in an unchecked context any Int64Value whose low 32 bits
                // are zero, such as 4294967296, also gives true.
                return this.Handwheel_AxisNo == 0;
            }
        }

    }
}
