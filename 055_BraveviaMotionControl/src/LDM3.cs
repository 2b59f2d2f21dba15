/*
 * Maps one bus controller's bit and analog channels onto named port objects and typed properties,
 * and attaches six helper objects to it. The constructor builds every port first. It binds each
 * input bit port to the m_pInPortAttributes element whose index equals that port's own index
 * argument. Only then does it create the helpers, passing each one this controller and registering
 * it with Add. Each bit port is published twice: as a *_Obj port property and as a bool property
 * that reads or writes the port's Value. GetPortOffset, SetPortEmulate and GetBitPort find ports
 * by reflecting over these property names, so renaming a property changes which strings resolve.
 */
using System;
using System.Collections.Generic;
using Device;
using Bravevia.MotionControl;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// The third string given to ControllerSubClassAttribute spells this class's full type name,
    /// Bravevia.MotionControl.LDM3. Moving the class to another namespace or renaming it leaves
    /// that string out of step unless it is edited in the same change.
    /// </summary>
    [ControllerSubClassAttribute("LDM3", "Lambda.dll", "Bravevia.MotionControl.LDM3", ControllerType.Controller, "朗达控制器", "Lambda  Controller", true)]
    public class LDM3 : Controller
    {
        const string INMAP_CIPHER = "..2#114###...............";
        const string OUTMAP_CIPHER = "..2#112#.............";
        const string SYNOUTMAP_CIPHER = "2#.";

        /// <summary>
        /// Acts as an arithmetic base for port indices as well as matching the 24 axes, numbered 0
        /// to 23, that have alarm, zero, hold, enable, on and reset ports. The handwheel ratio
        /// inputs use NUMOF_AXIS - 8 to NUMOF_AXIS - 1 (16 to 23), while SX00 to SX15 use the
        /// literals 0 to 15. Setting this to 16 would move the ratio inputs onto indices 8 to 15,
        /// the same values SX08 to SX15 hold.
        /// </summary>
        const int NUMOF_AXIS = 24;
        /// <summary>
        /// Passes true as the base constructor's last argument and calls ConfigureBusServo before
        /// any port exists. The unsafe block then assigns every port property, and only after that
        /// are the helper objects built. Each helper's constructor therefore runs with all of this
        /// controller's port properties already set. Every port is created with this as its first
        /// argument.
        /// </summary>
        public LDM3(PhoenixBus bus, string name, int CtrlNum) : base(bus, name, CtrlNum, true)
        {

            ConfigureBusServo(20, false);

            // Adding an integer to the m_pInPortAttributes pointer needs an unsafe context.
            // m_pInPortAttributes + k steps k elements, scaled by the element size, not k bytes.
            // In every InBitPort call below, k equals the index argument just before it. A port
            // whose index is edited must get the same change to its pointer offset, or it is
            // paired with another index's element.
            unsafe
            {
                // Input index layout built by this block: 0-15 SX00-SX15, 16-23
                // Handwheel_Ratio0-7, 24-31 Handwheel_Axis0-7, 32-39 Axis0-7 alarm, 40-47 Axis0-7
                // zero, 48-75 X00-X27, 80-87 Axis8-15 alarm, 88-95 Axis8-15 zero, 96-119 HoldState
                // for axes 0-23, 120-127 Axis16-23 alarm, 128-135 Axis16-23 zero. No index is used
                // twice, and 76 to 79 are the only unassigned values up to 135. Handwheel axis
                // selectors take first arguments 8 to 15.
                Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 8, -1, NUMOF_AXIS, m_pInPortAttributes + NUMOF_AXIS);
                Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 9, -1, NUMOF_AXIS + 1, m_pInPortAttributes + NUMOF_AXIS + 1);
                Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 10, -1, NUMOF_AXIS + 2, m_pInPortAttributes + NUMOF_AXIS + 2);
                Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 11, -1, NUMOF_AXIS + 3, m_pInPortAttributes + NUMOF_AXIS + 3);
                Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 12, -1, NUMOF_AXIS + 4, m_pInPortAttributes + NUMOF_AXIS + 4);
                Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 13, -1, NUMOF_AXIS + 5, m_pInPortAttributes + NUMOF_AXIS + 5);
                Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", 14, -1, NUMOF_AXIS + 6, m_pInPortAttributes + NUMOF_AXIS + 6);
                Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", 15, -1, NUMOF_AXIS + 7, m_pInPortAttributes + NUMOF_AXIS + 7);
                // The ratio inputs take first arguments 0 to 7 and the axis selectors above take 8
                // to 15, so the first argument covers 0 to 15 without gaps across both groups. The
                // ratio ports are created second, yet they sit at lower indices (16 to 23) than
                // the selectors (24 to 31). Creation order is not index order here.
                Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 0, -1, NUMOF_AXIS - 8, m_pInPortAttributes + NUMOF_AXIS - 8);
                Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 1, -1, NUMOF_AXIS - 7, m_pInPortAttributes + NUMOF_AXIS - 7);
                Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 2, -1, NUMOF_AXIS - 6, m_pInPortAttributes + NUMOF_AXIS - 6);
                Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", 3, -1, NUMOF_AXIS - 5, m_pInPortAttributes + NUMOF_AXIS - 5);
                Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", 4, -1, NUMOF_AXIS - 4, m_pInPortAttributes + NUMOF_AXIS - 4);
                Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", 5, -1, NUMOF_AXIS - 3, m_pInPortAttributes + NUMOF_AXIS - 3);
                Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", 6, -1, NUMOF_AXIS - 2, m_pInPortAttributes + NUMOF_AXIS - 2);
                // Handwheel_Ratio7 lands on NUMOF_AXIS - 1 = 23, one below Handwheel_Axis0_Obj at
                // 24, so the ratio and selector groups meet exactly at the value of NUMOF_AXIS.
                Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", 7, -1, NUMOF_AXIS - 1, m_pInPortAttributes + NUMOF_AXIS - 1);
                // For Axis0 to Axis7 the alarm inputs continue the first-argument run at 16 to 23
                // and take indices 32 to 39. For every port from the handwheel group through X27,
                // index = first argument + 16. For example, Axis3_Alarm has first argument 19 and
                // index 35.
                Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 16, -1, NUMOF_AXIS + 8, m_pInPortAttributes + NUMOF_AXIS + 8);
                Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 17, -1, NUMOF_AXIS + 9, m_pInPortAttributes + NUMOF_AXIS + 9);
                Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 18, -1, NUMOF_AXIS + 10, m_pInPortAttributes + NUMOF_AXIS + 10);
                Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 19, -1, NUMOF_AXIS + 11, m_pInPortAttributes + NUMOF_AXIS + 11);
                Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 20, -1, NUMOF_AXIS + 12, m_pInPortAttributes + NUMOF_AXIS + 12);
                Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 21, -1, NUMOF_AXIS + 13, m_pInPortAttributes + NUMOF_AXIS + 13);
                Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", 22, -1, NUMOF_AXIS + 14, m_pInPortAttributes + NUMOF_AXIS + 14);
                Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", 23, -1, NUMOF_AXIS + 15, m_pInPortAttributes + NUMOF_AXIS + 15);
                // The Axis8 to Axis15 alarms jump to first arguments 112 to 119 and indices 80 to
                // 87 (NUMOF_AXIS + 56 to + 63), past the X range. Here index = first argument -
                // 32, for example Axis10 alarm: 114 - 32 = 82. The +16 rule used by the lower band
                // does not hold.
                Axis8_Alarm_Obj = new InBitPort(this, "Axis8_Alarm_Obj", 112, -1, NUMOF_AXIS + 56, m_pInPortAttributes + NUMOF_AXIS + 56);
                Axis9_Alarm_Obj = new InBitPort(this, "Axis9_Alarm_Obj", 113, -1, NUMOF_AXIS + 57, m_pInPortAttributes + NUMOF_AXIS + 57);
                Axis10_Alarm_Obj = new InBitPort(this, "Axis10_Alarm_Obj", 114, -1, NUMOF_AXIS + 58, m_pInPortAttributes + NUMOF_AXIS + 58);
                Axis11_Alarm_Obj = new InBitPort(this, "Axis11_Alarm_Obj", 115, -1, NUMOF_AXIS + 59, m_pInPortAttributes + NUMOF_AXIS + 59);
                Axis12_Alarm_Obj = new InBitPort(this, "Axis12_Alarm_Obj", 116, -1, NUMOF_AXIS + 60, m_pInPortAttributes + NUMOF_AXIS + 60);
                Axis13_Alarm_Obj = new InBitPort(this, "Axis13_Alarm_Obj", 117, -1, NUMOF_AXIS + 61, m_pInPortAttributes + NUMOF_AXIS + 61);
                Axis14_Alarm_Obj = new InBitPort(this, "Axis14_Alarm_Obj", 118, -1, NUMOF_AXIS + 62, m_pInPortAttributes + NUMOF_AXIS + 62);
                // Axis15_Alarm ends the band at index 87. The Axis8-15 zero inputs continue at 88
                // directly after it, further down.
                Axis15_Alarm_Obj = new InBitPort(this, "Axis15_Alarm_Obj", 119, -1, NUMOF_AXIS + 63, m_pInPortAttributes + NUMOF_AXIS + 63);
                // The Axis0 to Axis7 zero inputs take first arguments 24 to 31 and indices 40 to
                // 47, following the +16 rule. For example, Axis6_Zero is 30 + 16 = 46.
                Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 24, -1, NUMOF_AXIS + 16, m_pInPortAttributes + NUMOF_AXIS + 16);
                Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 25, -1, NUMOF_AXIS + 17, m_pInPortAttributes + NUMOF_AXIS + 17);
                Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 26, -1, NUMOF_AXIS + 18, m_pInPortAttributes + NUMOF_AXIS + 18);
                Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 27, -1, NUMOF_AXIS + 19, m_pInPortAttributes + NUMOF_AXIS + 19);
                Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 28, -1, NUMOF_AXIS + 20, m_pInPortAttributes + NUMOF_AXIS + 20);
                Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 29, -1, NUMOF_AXIS + 21, m_pInPortAttributes + NUMOF_AXIS + 21);
                Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", 30, -1, NUMOF_AXIS + 22, m_pInPortAttributes + NUMOF_AXIS + 22);
                Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 31, -1, NUMOF_AXIS + 23, m_pInPortAttributes + NUMOF_AXIS + 23);
                // The Axis8 to Axis15 zero inputs use first arguments 120 to 127 and indices 88 to
                // 95, following the same -32 rule as the Axis8-15 alarms: Axis12_Zero is 124 - 32
                // = 92.
                Axis8_Zero_Obj = new InBitPort(this, "Axis8_Zero_Obj", 120, -1, NUMOF_AXIS + 64, m_pInPortAttributes + NUMOF_AXIS + 64);
                Axis9_Zero_Obj = new InBitPort(this, "Axis9_Zero_Obj", 121, -1, NUMOF_AXIS + 65, m_pInPortAttributes + NUMOF_AXIS + 65);
                Axis10_Zero_Obj = new InBitPort(this, "Axis10_Zero_Obj", 122, -1, NUMOF_AXIS + 66, m_pInPortAttributes + NUMOF_AXIS + 66);
                Axis11_Zero_Obj = new InBitPort(this, "Axis11_Zero_Obj", 123, -1, NUMOF_AXIS + 67, m_pInPortAttributes + NUMOF_AXIS + 67);
                Axis12_Zero_Obj = new InBitPort(this, "Axis12_Zero_Obj", 124, -1, NUMOF_AXIS + 68, m_pInPortAttributes + NUMOF_AXIS + 68);
                Axis13_Zero_Obj = new InBitPort(this, "Axis13_Zero_Obj", 125, -1, NUMOF_AXIS + 69, m_pInPortAttributes + NUMOF_AXIS + 69);
                Axis14_Zero_Obj = new InBitPort(this, "Axis14_Zero_Obj", 126, -1, NUMOF_AXIS + 70, m_pInPortAttributes + NUMOF_AXIS + 70);
                Axis15_Zero_Obj = new InBitPort(this, "Axis15_Zero_Obj", 127, -1, NUMOF_AXIS + 71, m_pInPortAttributes + NUMOF_AXIS + 71);
                // X00 to X27 are the only input ports whose second argument is not -1; it runs 52
                // to 79. Their first arguments run 32 to 59 and their indices run 48 to 75. X00's
                // index of 48 equals the "X" entry of PortPrefixBases, so index = 48 + terminal
                // number, for example X12 at 60.
                X00_Obj = new InBitPort(this, "X00_Obj", 32, 52, NUMOF_AXIS + 24, m_pInPortAttributes + NUMOF_AXIS + 24);
                X01_Obj = new InBitPort(this, "X01_Obj", 33, 53, NUMOF_AXIS + 25, m_pInPortAttributes + NUMOF_AXIS + 25);
                X02_Obj = new InBitPort(this, "X02_Obj", 34, 54, NUMOF_AXIS + 26, m_pInPortAttributes + NUMOF_AXIS + 26);
                X03_Obj = new InBitPort(this, "X03_Obj", 35, 55, NUMOF_AXIS + 27, m_pInPortAttributes + NUMOF_AXIS + 27);
                X04_Obj = new InBitPort(this, "X04_Obj", 36, 56, NUMOF_AXIS + 28, m_pInPortAttributes + NUMOF_AXIS + 28);
                X05_Obj = new InBitPort(this, "X05_Obj", 37, 57, NUMOF_AXIS + 29, m_pInPortAttributes + NUMOF_AXIS + 29);
                X06_Obj = new InBitPort(this, "X06_Obj", 38, 58, NUMOF_AXIS + 30, m_pInPortAttributes + NUMOF_AXIS + 30);
                X07_Obj = new InBitPort(this, "X07_Obj", 39, 59, NUMOF_AXIS + 31, m_pInPortAttributes + NUMOF_AXIS + 31);
                X08_Obj = new InBitPort(this, "X08_Obj", 40, 60, NUMOF_AXIS + 32, m_pInPortAttributes + NUMOF_AXIS + 32);
                X09_Obj = new InBitPort(this, "X09_Obj", 41, 61, NUMOF_AXIS + 33, m_pInPortAttributes + NUMOF_AXIS + 33);
                X10_Obj = new InBitPort(this, "X10_Obj", 42, 62, NUMOF_AXIS + 34, m_pInPortAttributes + NUMOF_AXIS + 34);
                X11_Obj = new InBitPort(this, "X11_Obj", 43, 63, NUMOF_AXIS + 35, m_pInPortAttributes + NUMOF_AXIS + 35);
                X12_Obj = new InBitPort(this, "X12_Obj", 44, 64, NUMOF_AXIS + 36, m_pInPortAttributes + NUMOF_AXIS + 36);
                X13_Obj = new InBitPort(this, "X13_Obj", 45, 65, NUMOF_AXIS + 37, m_pInPortAttributes + NUMOF_AXIS + 37);
                X14_Obj = new InBitPort(this, "X14_Obj", 46, 66, NUMOF_AXIS + 38, m_pInPortAttributes + NUMOF_AXIS + 38);
                X15_Obj = new InBitPort(this, "X15_Obj", 47, 67, NUMOF_AXIS + 39, m_pInPortAttributes + NUMOF_AXIS + 39);
                X16_Obj = new InBitPort(this, "X16_Obj", 48, 68, NUMOF_AXIS + 40, m_pInPortAttributes + NUMOF_AXIS + 40);
                X17_Obj = new InBitPort(this, "X17_Obj", 49, 69, NUMOF_AXIS + 41, m_pInPortAttributes + NUMOF_AXIS + 41);
                X18_Obj = new InBitPort(this, "X18_Obj", 50, 70, NUMOF_AXIS + 42, m_pInPortAttributes + NUMOF_AXIS + 42);
                X19_Obj = new InBitPort(this, "X19_Obj", 51, 71, NUMOF_AXIS + 43, m_pInPortAttributes + NUMOF_AXIS + 43);
                X20_Obj = new InBitPort(this, "X20_Obj", 52, 72, NUMOF_AXIS + 44, m_pInPortAttributes + NUMOF_AXIS + 44);
                X21_Obj = new InBitPort(this, "X21_Obj", 53, 73, NUMOF_AXIS + 45, m_pInPortAttributes + NUMOF_AXIS + 45);
                X22_Obj = new InBitPort(this, "X22_Obj", 54, 74, NUMOF_AXIS + 46, m_pInPortAttributes + NUMOF_AXIS + 46);
                X23_Obj = new InBitPort(this, "X23_Obj", 55, 75, NUMOF_AXIS + 47, m_pInPortAttributes + NUMOF_AXIS + 47);
                X24_Obj = new InBitPort(this, "X24_Obj", 56, 76, NUMOF_AXIS + 48, m_pInPortAttributes + NUMOF_AXIS + 48);
                X25_Obj = new InBitPort(this, "X25_Obj", 57, 77, NUMOF_AXIS + 49, m_pInPortAttributes + NUMOF_AXIS + 49);
                X26_Obj = new InBitPort(this, "X26_Obj", 58, 78, NUMOF_AXIS + 50, m_pInPortAttributes + NUMOF_AXIS + 50);
                // X27 ends at index 75. The values 76 to 79 stay unused before the Axis8 alarm
                // band starts at 80.
                X27_Obj = new InBitPort(this, "X27_Obj", 59, 79, NUMOF_AXIS + 51, m_pInPortAttributes + NUMOF_AXIS + 51);
                // The SX ports carry -1 for both the first and second arguments and occupy indices
                // 0 to 15. SX00's pointer is m_pInPortAttributes itself, which is the same as
                // adding 0.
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
                // Hold-state inputs form one run of 24 indices, 96 to 119, with index = 96 + axis
                // number, for example Axis10_HoldState at 106. Both numeric arguments are -1, as
                // for the Axis16-23 alarm and zero inputs that follow.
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
                Axis15_HoldState_Obj = new InBitPort(this, "Axis15_HoldState_Obj", -1, -1, 111, m_pInPortAttributes + 111);
                Axis16_HoldState_Obj = new InBitPort(this, "Axis16_HoldState_Obj", -1, -1, 112, m_pInPortAttributes + 112);
                Axis17_HoldState_Obj = new InBitPort(this, "Axis17_HoldState_Obj", -1, -1, 113, m_pInPortAttributes + 113);
                Axis18_HoldState_Obj = new InBitPort(this, "Axis18_HoldState_Obj", -1, -1, 114, m_pInPortAttributes + 114);
                Axis19_HoldState_Obj = new InBitPort(this, "Axis19_HoldState_Obj", -1, -1, 115, m_pInPortAttributes + 115);
                Axis20_HoldState_Obj = new InBitPort(this, "Axis20_HoldState_Obj", -1, -1, 116, m_pInPortAttributes + 116);
                Axis21_HoldState_Obj = new InBitPort(this, "Axis21_HoldState_Obj", -1, -1, 117, m_pInPortAttributes + 117);
                Axis22_HoldState_Obj = new InBitPort(this, "Axis22_HoldState_Obj", -1, -1, 118, m_pInPortAttributes + 118);
                // Axis23_HoldState closes the run at 119. Axis16_Alarm picks up at 120 with no
                // gap.
                Axis23_HoldState_Obj = new InBitPort(this, "Axis23_HoldState_Obj", -1, -1, 119, m_pInPortAttributes + 119);
                // Alarm inputs for axes 16 to 23 use index = 104 + axis, 120 to 127. Unlike the
                // Axis0-15 alarms, they carry no first argument (-1).
                Axis16_Alarm_Obj = new InBitPort(this, "Axis16_Alarm_Obj", -1, -1, 120, m_pInPortAttributes + 120);
                Axis17_Alarm_Obj = new InBitPort(this, "Axis17_Alarm_Obj", -1, -1, 121, m_pInPortAttributes + 121);
                Axis18_Alarm_Obj = new InBitPort(this, "Axis18_Alarm_Obj", -1, -1, 122, m_pInPortAttributes + 122);
                Axis19_Alarm_Obj = new InBitPort(this, "Axis19_Alarm_Obj", -1, -1, 123, m_pInPortAttributes + 123);
                Axis20_Alarm_Obj = new InBitPort(this, "Axis20_Alarm_Obj", -1, -1, 124, m_pInPortAttributes + 124);
                Axis21_Alarm_Obj = new InBitPort(this, "Axis21_Alarm_Obj", -1, -1, 125, m_pInPortAttributes + 125);
                Axis22_Alarm_Obj = new InBitPort(this, "Axis22_Alarm_Obj", -1, -1, 126, m_pInPortAttributes + 126);
                Axis23_Alarm_Obj = new InBitPort(this, "Axis23_Alarm_Obj", -1, -1, 127, m_pInPortAttributes + 127);
                // Zero inputs for axes 16 to 23 use index = 112 + axis, 128 to 135. Axis23_Zero at
                // 135 is the highest input index in this constructor.
                Axis16_Zero_Obj = new InBitPort(this, "Axis16_Zero_Obj", -1, -1, 128, m_pInPortAttributes + 128);
                Axis17_Zero_Obj = new InBitPort(this, "Axis17_Zero_Obj", -1, -1, 129, m_pInPortAttributes + 129);
                Axis18_Zero_Obj = new InBitPort(this, "Axis18_Zero_Obj", -1, -1, 130, m_pInPortAttributes + 130);
                Axis19_Zero_Obj = new InBitPort(this, "Axis19_Zero_Obj", -1, -1, 131, m_pInPortAttributes + 131);
                Axis20_Zero_Obj = new InBitPort(this, "Axis20_Zero_Obj", -1, -1, 132, m_pInPortAttributes + 132);
                Axis21_Zero_Obj = new InBitPort(this, "Axis21_Zero_Obj", -1, -1, 133, m_pInPortAttributes + 133);
                Axis22_Zero_Obj = new InBitPort(this, "Axis22_Zero_Obj", -1, -1, 134, m_pInPortAttributes + 134);
                Axis23_Zero_Obj = new InBitPort(this, "Axis23_Zero_Obj", -1, -1, 135, m_pInPortAttributes + 135);
                // Output bit ports receive null where input ports receive an attribute pointer.
                // Output index layout: 0-15 SY00-SY15, 16-23 Enable 0-7, 24-31 On 0-7, 32-39
                // AlarmReset 0-7, 40-47 Y00-Y07, 48-55 Enable 8-15, 56-63 On 8-15, 64-71
                // AlarmReset 8-15, 72-95 HoldEnable 0-23, 96-103 Enable 16-23, 104-111 On 16-23,
                // 112-119 AlarmReset 16-23. Each of 0 to 119 is used exactly once among outputs,
                // and the values repeat input indices, for example 40 for both Y00_Obj and
                // Axis0_Zero_Obj.
                Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, -1, 16, null);
                Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, -1, 17, null);
                Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, -1, 18, null);
                Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, -1, 19, null);
                Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, -1, 20, null);
                Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, -1, 21, null);
                Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, -1, 22, null);
                Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, -1, 23, null);
                // Enable outputs for axes 8 to 15 use 48 to 55. The enable index of an axis is
                // therefore 16 + axis for axes 0-7, 40 + axis for axes 8-15 and 80 + axis for axes
                // 16-23. For example, Axis9_Enable is at 49 and Axis17_Enable at 97.
                Axis8_Enable_Obj = new OutBitPort(this, "Axis8_Enable_Obj", -1, -1, 48, null);
                Axis9_Enable_Obj = new OutBitPort(this, "Axis9_Enable_Obj", -1, -1, 49, null);
                Axis10_Enable_Obj = new OutBitPort(this, "Axis10_Enable_Obj", -1, -1, 50, null);
                Axis11_Enable_Obj = new OutBitPort(this, "Axis11_Enable_Obj", -1, -1, 51, null);
                Axis12_Enable_Obj = new OutBitPort(this, "Axis12_Enable_Obj", -1, -1, 52, null);
                Axis13_Enable_Obj = new OutBitPort(this, "Axis13_Enable_Obj", -1, -1, 53, null);
                Axis14_Enable_Obj = new OutBitPort(this, "Axis14_Enable_Obj", -1, -1, 54, null);
                Axis15_Enable_Obj = new OutBitPort(this, "Axis15_Enable_Obj", -1, -1, 55, null);
                // The On outputs for axes 0 to 7 are written as NUMOF_AXIS + 0 to + 7 (24 to 31),
                // while axes 8 to 15 use the literals 56 to 63. A change to NUMOF_AXIS moves only
                // the first eight. The On index is 24 + axis, 48 + axis or 88 + axis for the three
                // bands, for example Axis8_On at 56 and Axis16_On at 104.
                Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, -1, NUMOF_AXIS, null);
                Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, -1, NUMOF_AXIS + 1, null);
                Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, -1, NUMOF_AXIS + 2, null);
                Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, -1, NUMOF_AXIS + 3, null);
                Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, -1, NUMOF_AXIS + 4, null);
                Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, -1, NUMOF_AXIS + 5, null);
                Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, -1, NUMOF_AXIS + 6, null);
                Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, -1, NUMOF_AXIS + 7, null);
                Axis8_On_Obj = new OutBitPort(this, "Axis8_On_Obj", -1, -1, 56, null);
                Axis9_On_Obj = new OutBitPort(this, "Axis9_On_Obj", -1, -1, 57, null);
                Axis10_On_Obj = new OutBitPort(this, "Axis10_On_Obj", -1, -1, 58, null);
                Axis11_On_Obj = new OutBitPort(this, "Axis11_On_Obj", -1, -1, 59, null);
                Axis12_On_Obj = new OutBitPort(this, "Axis12_On_Obj", -1, -1, 60, null);
                Axis13_On_Obj = new OutBitPort(this, "Axis13_On_Obj", -1, -1, 61, null);
                Axis14_On_Obj = new OutBitPort(this, "Axis14_On_Obj", -1, -1, 62, null);
                Axis15_On_Obj = new OutBitPort(this, "Axis15_On_Obj", -1, -1, 63, null);
                // Y00 to Y07 take indices 40 to 47, first arguments 80 to 87 and second arguments
                // 44 to 51. Y00's index of 40 equals the "Y" entry of PortPrefixBases, so index =
                // 40 + terminal number.
                Y00_Obj = new OutBitPort(this, "Y00_Obj", 80, 44, 40, null);
                Y01_Obj = new OutBitPort(this, "Y01_Obj", 81, 45, 41, null);
                Y02_Obj = new OutBitPort(this, "Y02_Obj", 82, 46, 42, null);
                Y03_Obj = new OutBitPort(this, "Y03_Obj", 83, 47, 43, null);
                Y04_Obj = new OutBitPort(this, "Y04_Obj", 84, 48, 44, null);
                Y05_Obj = new OutBitPort(this, "Y05_Obj", 85, 49, 45, null);
                Y06_Obj = new OutBitPort(this, "Y06_Obj", 86, 50, 46, null);
                Y07_Obj = new OutBitPort(this, "Y07_Obj", 87, 51, 47, null);
                // The SY outputs take indices 0 to 15, and their first arguments 64 to 79 run
                // directly into Y's 80. Their second argument is 16 to 23 for SY00-SY07,
                // NUMOF_AXIS and NUMOF_AXIS + 1 (24 and 25) for SY08 and SY09, and -1 for
                // SY10-SY15. Changing NUMOF_AXIS therefore also changes what SY08 and SY09
                // receive.
                SY00_Obj = new OutBitPort(this, "SY00_Obj", 64, 16, 0, null);
                SY01_Obj = new OutBitPort(this, "SY01_Obj", 65, 17, 1, null);
                SY02_Obj = new OutBitPort(this, "SY02_Obj", 66, 18, 2, null);
                SY03_Obj = new OutBitPort(this, "SY03_Obj", 67, 19, 3, null);
                SY04_Obj = new OutBitPort(this, "SY04_Obj", 68, 20, 4, null);
                SY05_Obj = new OutBitPort(this, "SY05_Obj", 69, 21, 5, null);
                SY06_Obj = new OutBitPort(this, "SY06_Obj", 70, 22, 6, null);
                SY07_Obj = new OutBitPort(this, "SY07_Obj", 71, 23, 7, null);
                SY08_Obj = new OutBitPort(this, "SY08_Obj", 72, NUMOF_AXIS, 8, null);
                SY09_Obj = new OutBitPort(this, "SY09_Obj", 73, NUMOF_AXIS + 1, 9, null);
                // SY10 to SY15 are the only outputs with a first argument but a second argument of
                // -1.
                SY10_Obj = new OutBitPort(this, "SY10_Obj", 74, -1, 10, null);
                SY11_Obj = new OutBitPort(this, "SY11_Obj", 75, -1, 11, null);
                SY12_Obj = new OutBitPort(this, "SY12_Obj", 76, -1, 12, null);
                SY13_Obj = new OutBitPort(this, "SY13_Obj", 77, -1, 13, null);
                SY14_Obj = new OutBitPort(this, "SY14_Obj", 78, -1, 14, null);
                SY15_Obj = new OutBitPort(this, "SY15_Obj", 79, -1, 15, null);
                // Alarm-reset outputs use index 32 + axis for axes 0-7 (32 to 39), 56 + axis for
                // axes 8-15 (64 to 71) and 96 + axis for axes 16-23 (112 to 119). For example,
                // Axis11_AlarmReset is at 67.
                Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, -1, 32, null);
                Axis1_AlarmReset_Obj  =  new OutBitPort(this , "Axis1_AlarmReset_Obj" , -1 , -1 , 33 , null );
                Axis2_AlarmReset_Obj  =  new OutBitPort(this , "Axis2_AlarmReset_Obj" , -1 , -1 , 34 , null );
                Axis3_AlarmReset_Obj  =  new OutBitPort(this , "Axis3_AlarmReset_Obj" , -1 , -1 , 35 , null ) ;
                Axis4_AlarmReset_Obj  =  new OutBitPort(this , "Axis4_AlarmReset_Obj" , -1 , -1 , 36 , null ) ;
                Axis5_AlarmReset_Obj  =  new OutBitPort(this , "Axis5_AlarmReset_Obj" , -1 , -1 , 37 , null ) ;
                Axis6_AlarmReset_Obj  =  new OutBitPort(this , "Axis6_AlarmReset_Obj" , -1 , -1 , 38 , null ) ;
                Axis7_AlarmReset_Obj  =  new OutBitPort(this , "Axis7_AlarmReset_Obj" , -1 , -1 , 39 , null ) ;
                Axis8_AlarmReset_Obj  =  new OutBitPort(this , "Axis8_AlarmReset_Obj" , -1 , -1 , 64 , null ) ;
                Axis9_AlarmReset_Obj  =  new OutBitPort(this , "Axis9_AlarmReset_Obj" , -1 , -1 , 65 , null ) ;
                Axis10_AlarmReset_Obj = new OutBitPort(this, "Axis10_AlarmReset_Obj", -1 , -1 , 66 , null) ;
                Axis11_AlarmReset_Obj = new OutBitPort(this , "Axis11_AlarmReset_Obj" , -1 , -1 , 67 , null ) ;
                Axis12_AlarmReset_Obj = new OutBitPort(this , "Axis12_AlarmReset_Obj" , -1 , -1 , 68 , null) ;
                Axis13_AlarmReset_Obj = new OutBitPort(this, "Axis13_AlarmReset_Obj", -1, -1, 69, null) ;
                Axis14_AlarmReset_Obj = new OutBitPort(this, "Axis14_AlarmReset_Obj", -1, -1, 70, null) ;
                Axis15_AlarmReset_Obj = new OutBitPort(this , "Axis15_AlarmReset_Obj" , -1 , -1 , 71 , null ) ;
                // Hold-enable outputs are the only per-axis output kind laid out as one run for
                // all 24 axes, with index = 72 + axis from 72 to 95. For example,
                // Axis20_HoldEnable is at 92. Enable, On and AlarmReset are instead split into
                // blocks for axes 0-7, 8-15 and 16-23.
                Axis0_HoldEnable_Obj  =  new OutBitPort(this , "Axis0_HoldEnable_Obj" , -1 , -1 , 72 , null );
                Axis1_HoldEnable_Obj  =  new OutBitPort(this , "Axis1_HoldEnable_Obj" , -1 , -1 , 73 , null );
                Axis2_HoldEnable_Obj  =  new OutBitPort(this , "Axis2_HoldEnable_Obj" , -1 , -1 , 74 , null ) ;
                Axis3_HoldEnable_Obj  =  new OutBitPort(this , "Axis3_HoldEnable_Obj" , -1 , -1 , 75 , null) ;
                Axis4_HoldEnable_Obj  =  new OutBitPort(this , "Axis4_HoldEnable_Obj" , -1 , -1 , 76 , null) ;
                Axis5_HoldEnable_Obj  =  new OutBitPort(this , "Axis5_HoldEnable_Obj" , -1 , -1 , 77 , null) ;
                Axis6_HoldEnable_Obj  =  new OutBitPort(this , "Axis6_HoldEnable_Obj" , -1 , -1 , 78 , null) ;
                Axis7_HoldEnable_Obj  =  new OutBitPort(this , "Axis7_HoldEnable_Obj" , -1 , -1 , 79 , null) ;
                Axis8_HoldEnable_Obj  =  new OutBitPort(this , "Axis8_HoldEnable_Obj" , -1 , -1 , 80 , null) ;
                Axis9_HoldEnable_Obj  =  new OutBitPort(this , "Axis9_HoldEnable_Obj" , -1 , -1 , 81 , null) ;
                Axis10_HoldEnable_Obj = new OutBitPort(this, "Axis10_HoldEnable_Obj", -1, -1, 82, null);
                Axis11_HoldEnable_Obj = new OutBitPort(this, "Axis11_HoldEnable_Obj", -1, -1, 83, null);
                Axis12_HoldEnable_Obj = new OutBitPort(this , "Axis12_HoldEnable_Obj" , -1 , -1 , 84 , null); 
                Axis13_HoldEnable_Obj = new OutBitPort(this, "Axis13_HoldEnable_Obj", -1, -1, 85, null); 
                Axis14_HoldEnable_Obj = new OutBitPort(this, "Axis14_HoldEnable_Obj", -1, -1, 86, null); 
                Axis15_HoldEnable_Obj = new OutBitPort(this , "Axis15_HoldEnable_Obj" , -1 , -1 , 87 , null) ;
                Axis16_HoldEnable_Obj = new OutBitPort(this, "Axis16_HoldEnable_Obj", -1, -1, 88, null) ;
                Axis17_HoldEnable_Obj = new OutBitPort(this , "Axis17_HoldEnable_Obj" , -1 , -1 , 89 , null) ;
                Axis18_HoldEnable_Obj = new OutBitPort(this, "Axis18_HoldEnable_Obj", -1, -1, 90, null) ;
                Axis19_HoldEnable_Obj = new OutBitPort(this , "Axis19_HoldEnable_Obj" , -1 , -1 , 91 , null) ;
                Axis20_HoldEnable_Obj = new OutBitPort(this, "Axis20_HoldEnable_Obj", -1, -1, 92, null) ;
                Axis21_HoldEnable_Obj = new OutBitPort(this , "Axis21_HoldEnable_Obj" , -1 , -1 , 93 , null) ;
                Axis22_HoldEnable_Obj = new OutBitPort(this , "Axis22_HoldEnable_Obj" , -1 , -1 , 94 , null ) ;
                Axis23_HoldEnable_Obj = new OutBitPort(this, "Axis23_HoldEnable_Obj", -1, -1, 95, null) ;
                // The axis 16-23 enable, on and reset outputs come after the hold-enable run, in
                // that order, filling 96 to 119 in steps of eight.
                Axis16_Enable_Obj = new OutBitPort(this, "Axis16_Enable_Obj", -1, -1, 96, null) ;
                Axis17_Enable_Obj = new OutBitPort(this, "Axis17_Enable_Obj", -1, -1, 97, null) ;
                Axis18_Enable_Obj = new OutBitPort(this, "Axis18_Enable_Obj", -1, -1, 98, null) ;
                Axis19_Enable_Obj = new OutBitPort(this, "Axis19_Enable_Obj", -1, -1, 99, null) ;
                Axis20_Enable_Obj = new OutBitPort(this, "Axis20_Enable_Obj", -1, -1, 100, null) ;
                Axis21_Enable_Obj = new OutBitPort(this, "Axis21_Enable_Obj", -1, -1, 101, null) ;
                Axis22_Enable_Obj = new OutBitPort(this, "Axis22_Enable_Obj", -1, -1, 102, null) ;
                Axis23_Enable_Obj = new OutBitPort(this, "Axis23_Enable_Obj", -1, -1, 103, null) ;
                Axis16_On_Obj = new OutBitPort(this, "Axis16_On_Obj", -1, -1, 104, null) ;
                Axis17_On_Obj = new OutBitPort(this, "Axis17_On_Obj", -1, -1, 105, null) ;
                Axis18_On_Obj = new OutBitPort(this, "Axis18_On_Obj", -1, -1, 106, null) ;
                Axis19_On_Obj = new OutBitPort(this, "Axis19_On_Obj", -1, -1, 107, null) ;
                Axis20_On_Obj = new OutBitPort(this, "Axis20_On_Obj", -1, -1, 108, null) ;
                Axis21_On_Obj = new OutBitPort(this, "Axis21_On_Obj", -1, -1, 109, null) ;
                Axis22_On_Obj = new OutBitPort(this, "Axis22_On_Obj", -1, -1, 110, null) ;
                Axis23_On_Obj = new OutBitPort(this, "Axis23_On_Obj", -1, -1, 111, null) ;
                Axis16_AlarmReset_Obj  =  new OutBitPort(this, "Axis16_AlarmReset_Obj", -1, -1, 112, null);
                Axis17_AlarmReset_Obj = new OutBitPort(this, "Axis17_AlarmReset_Obj", -1, -1, 113, null);
                Axis18_AlarmReset_Obj = new OutBitPort(this, "Axis18_AlarmReset_Obj", -1, -1, 114, null);
                Axis19_AlarmReset_Obj = new OutBitPort(this, "Axis19_AlarmReset_Obj", -1, -1, 115, null);
                Axis20_AlarmReset_Obj = new OutBitPort(this, "Axis20_AlarmReset_Obj", -1, -1, 116, null);
                Axis21_AlarmReset_Obj = new OutBitPort(this, "Axis21_AlarmReset_Obj", -1, -1, 117, null);
                Axis22_AlarmReset_Obj = new OutBitPort(this, "Axis22_AlarmReset_Obj", -1, -1, 118, null);
                // Axis23_AlarmReset at 119 is the highest output bit index.
                Axis23_AlarmReset_Obj = new OutBitPort(this, "Axis23_AlarmReset_Obj", -1, -1, 119, null);
                // The analog inputs take first arguments 0 to 3. Each second argument equals the
                // previous one plus the previous third argument: 5 + 1 = 6, 6 + 4 = 10, 10 + 1 =
                // 11. Inserting or widening one of these ports shifts the second argument of every
                // port after it in this chain.
                DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", 0, 5, 1, false, 0, 0, 0, 0xff);
                // This is the only analog input whose third argument is 4 and whose last argument
                // is 0xffffffff. Its int property below casts whatever Int64Value holds.
                Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 1, 6, 4, false, 0, 0, 0, 0xffffffff);
                Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 2, 10, 1, false, 0, 0, 0, 0x00a);
                Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 3, 11, 1, false, 0, 0, 0, 0x00a);
                // AVC_Obj is the only analog output. Both AVC and AVC_Raw read and write this one
                // object, through DoubleValue and Int64Value respectively.
                AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0, 6, 2, false, 0, 0x00a);
            }

            // Each helper is constructed with this controller and passed to Add in the order
            // DrillTap, HoldTime, LambdaPlc, Latch, PortConfig, SendTotalPulse. Each one is also
            // kept in the public field of the same name declared at the end of the class.
            DrillTap = new DrillTap(this);
            Add(DrillTap);
            HoldTime = new HoldTime(this);
            Add(HoldTime);
            LambdaPlc = new LambdaPLC(this);
            Add(LambdaPlc);
            Latch = new Latch(this);
            Add(Latch);
            // PortConfig is the only helper constructed with an extra argument, 100.
            PortConfig = new PortConfig(this, 100);
            Add(PortConfig);
            SendTotalPulse = new SendTotalPulse(this);
            Add(SendTotalPulse);
        }

        /// <summary>
        /// Returns a value from PortOffset only for bare X or Y names that exist as properties;
        /// every other name gives -1. Tracing "X05": property X05 exists, the name starts with X,
        /// and the key "X05_Obj" is looked up. "X5" fails the property check because names are
        /// zero-padded. "Axis0_Enable" exists but fails the prefix test. "SX00" and "SY00" start
        /// with S. A null portName makes GetProperty throw ArgumentNullException.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // GetType() yields the runtime type, so properties of a subclass also pass this check.
            // GetProperty(string) searches public properties and throws AmbiguousMatchException if
            // more than one matches the name.
            if (GetType().GetProperty(portName) == null)
                return -1;

            // A name such as "X00_Obj" also passes both checks. It then produces the key
            // "X00_Obj_Obj" and returns -1 unless PortOffset holds that exact key, so callers must
            // pass the bare name.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                string key = portName + "_Obj";
                // Testing ContainsKey before indexing makes a missing key fall through to -1
                // instead of raising KeyNotFoundException.
                if (PortOffset.ContainsKey(key)) return PortOffset[key];
            }

            return -1;
        }

        /// <summary>
        /// Backing field for PortPrefixBases. Being static, the map is shared by every LDM3
        /// instance, not built per controller.
        /// </summary>
        static Dictionary<string, int> portPrefixBases;
        static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                // The dictionary is created on the first read of PortPrefixBases and returned
                // unchanged on every later read. Dictionary.Add throws on a repeated key, so the
                // entries must keep distinct prefixes.
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    // 48 is X00_Obj's input index (NUMOF_AXIS + 24) and 40 is Y00_Obj's output
                    // index, so base + terminal number gives each terminal's index. For example,
                    // X05 gives 48 + 5 = 53, the same as NUMOF_AXIS + 29, and Y03 gives 40 + 3 =
                    // 43.
                    portPrefixBases.Add("X", 48);
                    portPrefixBases.Add("Y", 40);
                }
                return portPrefixBases;
            }
        }

        /// <summary>
        /// Expects the full property name of a port object, such as "X00_Obj"; unlike GetBitPort it
        /// appends nothing. Passing "X00" finds the bool property, and casting a boxed bool to
        /// BitPort throws InvalidCastException. An unknown name makes GetProperty return null, so
        /// GetValue throws NullReferenceException. Both land in the catch below.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                // GetValue(this, null) reads a non-indexed property on this instance. The
                // reference cast succeeds only if the object held by that property is a BitPort.
                BitPort Port = (BitPort)GetType().GetProperty(port).GetValue(this, null);
                // 取消端子仿真，由逻辑程序确定端子状态
                if (emulate == Controller.EMULATE_STATE.EMULATE_NULL)
                    Port.Emulate = null;
                else Port.Emulate = emulate == Controller.EMULATE_STATE.EMULATE_ON;
            }
            catch (Exception ex)
            {
                // new Exception(string) carries over only the text of the caught exception. Its
                // type and stack trace are not attached, so callers see a plain Exception whose
                // message starts with the port name as passed in.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }

        /// <summary>获取端口
        /// </summary>
        /// <param name="port">端口名称</param>
        /// <returns></returns>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // Appends "_Obj", so callers pass the bare name such as "Y03". Passing "Y03_Obj"
                // looks up "Y03_Obj_Obj", gets null from GetProperty and ends in the catch through
                // a NullReferenceException.
                return (BitPort)GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception ex)
            {
                // Every failure, whether an unknown name or a non-BitPort property, leaves this
                // method as a plain Exception whose message holds the bare name and the original
                // message text.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }


        /// <summary>
        /// 单轴手轮
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }
        /// <summary>
        /// Every input port has a bare-named bool like this one; it is what reflection on a bare
        /// name such as "Handwheel_Axis0" finds. The empty private setter lets assignments compile
        /// inside the class but discards the value, so an input's state can only come from its port
        /// object.
        /// </summary>
        public bool Handwheel_Axis0 { get { return Handwheel_Axis0_Obj.Value; } private set { } }

        /// <summary>
        /// 单轴手轮
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis1_Obj { get; private set; }
        public bool Handwheel_Axis1 { get { return Handwheel_Axis1_Obj.Value; } private set { } }

        /// <summary>
        /// 单轴手轮
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis2_Obj { get; private set; }
        public bool Handwheel_Axis2 { get { return Handwheel_Axis2_Obj.Value; } private set { } }

        /// <summary>
        /// 单轴手轮
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis3_Obj { get; private set; }
        public bool Handwheel_Axis3 { get { return Handwheel_Axis3_Obj.Value; } private set { } }

        /// <summary>
        /// 单轴手轮
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis4_Obj { get; private set; }
        public bool Handwheel_Axis4 { get { return Handwheel_Axis4_Obj.Value; } private set { } }

        /// <summary>
        /// 单轴手轮
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis5_Obj { get; private set; }
        public bool Handwheel_Axis5 { get { return Handwheel_Axis5_Obj.Value; } private set { } }

        /// <summary>
        /// 单轴手轮
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis6_Obj { get; private set; }
        public bool Handwheel_Axis6 { get { return Handwheel_Axis6_Obj.Value; } private set { } }

        /// <summary>
        /// 单轴手轮
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis7_Obj { get; private set; }
        public bool Handwheel_Axis7 { get { return Handwheel_Axis7_Obj.Value; } private set { } }

        /// <summary>
        /// 手轮倍率
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }
        /// <summary>
        /// The handwheel ratio and axis inputs share the BitPortAttr flags (false, true, false).
        /// Together with X and SX, they are the only ports whose second BitPortAttr flag is true.
        /// The alarm, zero and hold-state inputs and all outputs have all three flags false.
        /// </summary>
        public bool Handwheel_Ratio0 { get { return Handwheel_Ratio0_Obj.Value; } private set { } }

        /// <summary>
        /// 手轮倍率
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio1_Obj { get; private set; }
        public bool Handwheel_Ratio1 { get { return Handwheel_Ratio1_Obj.Value; } private set { } }

        /// <summary>
        /// 手轮倍率
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio2_Obj { get; private set; }
        public bool Handwheel_Ratio2 { get { return Handwheel_Ratio2_Obj.Value; } private set { } }

        /// <summary>
        /// 手轮倍率
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio3_Obj { get; private set; }
        public bool Handwheel_Ratio3 { get { return Handwheel_Ratio3_Obj.Value; } private set { } }

        /// <summary>
        /// 手轮倍率
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio4_Obj { get; private set; }
        public bool Handwheel_Ratio4 { get { return Handwheel_Ratio4_Obj.Value; } private set { } }

        /// <summary>
        /// 手轮倍率
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio5_Obj { get; private set; }
        public bool Handwheel_Ratio5 { get { return Handwheel_Ratio5_Obj.Value; } private set { } }

        /// <summary>
        /// 手轮倍率
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio6_Obj { get; private set; }
        public bool Handwheel_Ratio6 { get { return Handwheel_Ratio6_Obj.Value; } private set { } }

        /// <summary>
        /// 手轮倍率
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio7_Obj { get; private set; }
        public bool Handwheel_Ratio7 { get { return Handwheel_Ratio7_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Alarm_Obj { get; private set; }
        /// <summary>
        /// The Axis0-15 alarm properties are declared in axis order, but their constructor indices
        /// fall in two bands, 32-39 and 80-87. Declaration position says nothing about an index;
        /// read it from the constructor.
        /// </summary>
        public bool Axis0_Alarm { get { return Axis0_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Alarm_Obj { get; private set; }
        public bool Axis1_Alarm { get { return Axis1_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Alarm_Obj { get; private set; }
        public bool Axis2_Alarm { get { return Axis2_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Alarm_Obj { get; private set; }
        public bool Axis3_Alarm { get { return Axis3_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Alarm_Obj { get; private set; }
        public bool Axis4_Alarm { get { return Axis4_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Alarm_Obj { get; private set; }
        public bool Axis5_Alarm { get { return Axis5_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Alarm_Obj { get; private set; }
        public bool Axis6_Alarm { get { return Axis6_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Alarm_Obj { get; private set; }
        public bool Axis7_Alarm { get { return Axis7_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Alarm_Obj { get; private set; }
        /// <summary>
        /// Axis8_Alarm reads the port built at index 80 with first argument 112, not at 40, the
        /// position the Axis0-7 pattern would suggest.
        /// </summary>
        public bool Axis8_Alarm { get { return Axis8_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_Alarm_Obj { get; private set; }
        public bool Axis9_Alarm { get { return Axis9_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_Alarm_Obj { get; private set; }
        public bool Axis10_Alarm { get { return Axis10_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_Alarm_Obj { get; private set; }
        public bool Axis11_Alarm { get { return Axis11_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_Alarm_Obj { get; private set; }
        public bool Axis12_Alarm { get { return Axis12_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_Alarm_Obj { get; private set; }
        public bool Axis13_Alarm { get { return Axis13_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_Alarm_Obj { get; private set; }
        public bool Axis14_Alarm { get { return Axis14_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_Alarm_Obj { get; private set; }
        public bool Axis15_Alarm { get { return Axis15_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Zero_Obj { get; private set; }
        /// <summary>
        /// The zero inputs follow the same split as the alarms: 40-47 for axes 0-7, 88-95 for axes
        /// 8-15 and, declared further down, 128-135 for axes 16-23.
        /// </summary>
        public bool Axis0_Zero { get { return Axis0_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Zero_Obj { get; private set; }
        public bool Axis1_Zero { get { return Axis1_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Zero_Obj { get; private set; }
        public bool Axis2_Zero { get { return Axis2_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Zero_Obj { get; private set; }
        public bool Axis3_Zero { get { return Axis3_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Zero_Obj { get; private set; }
        public bool Axis4_Zero { get { return Axis4_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Zero_Obj { get; private set; }
        public bool Axis5_Zero { get { return Axis5_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Zero_Obj { get; private set; }
        public bool Axis6_Zero { get { return Axis6_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Zero_Obj { get; private set; }
        public bool Axis7_Zero { get { return Axis7_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Zero_Obj { get; private set; }
        public bool Axis8_Zero { get { return Axis8_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_Zero_Obj { get; private set; }
        public bool Axis9_Zero { get { return Axis9_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_Zero_Obj { get; private set; }
        public bool Axis10_Zero { get { return Axis10_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_Zero_Obj { get; private set; }
        public bool Axis11_Zero { get { return Axis11_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_Zero_Obj { get; private set; }
        public bool Axis12_Zero { get { return Axis12_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_Zero_Obj { get; private set; }
        public bool Axis13_Zero { get { return Axis13_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_Zero_Obj { get; private set; }
        public bool Axis14_Zero { get { return Axis14_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_Zero_Obj { get; private set; }
        public bool Axis15_Zero { get { return Axis15_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X00_Obj { get; private set; }
        /// <summary>
        /// Only X and SX inputs have their first BitPortAttr flag set to true. X00 to X27 are the
        /// names GetPortOffset accepts for inputs, and the two-digit decimal numbering maps
        /// directly onto 48 + n, for example X20 at 68.
        /// </summary>
        public bool X00 { get { return X00_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X01_Obj { get; private set; }
        public bool X01 { get { return X01_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X02_Obj { get; private set; }
        public bool X02 { get { return X02_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X03_Obj { get; private set; }
        public bool X03 { get { return X03_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X04_Obj { get; private set; }
        public bool X04 { get { return X04_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X05_Obj { get; private set; }
        public bool X05 { get { return X05_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X06_Obj { get; private set; }
        public bool X06 { get { return X06_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X07_Obj { get; private set; }
        public bool X07 { get { return X07_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X08_Obj { get; private set; }
        public bool X08 { get { return X08_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X09_Obj { get; private set; }
        public bool X09 { get { return X09_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X10_Obj { get; private set; }
        public bool X10 { get { return X10_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X11_Obj { get; private set; }
        public bool X11 { get { return X11_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X12_Obj { get; private set; }
        public bool X12 { get { return X12_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X13_Obj { get; private set; }
        public bool X13 { get { return X13_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X14_Obj { get; private set; }
        public bool X14 { get { return X14_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X15_Obj { get; private set; }
        public bool X15 { get { return X15_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X16_Obj { get; private set; }
        public bool X16 { get { return X16_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X17_Obj { get; private set; }
        public bool X17 { get { return X17_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X18_Obj { get; private set; }
        public bool X18 { get { return X18_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X19_Obj { get; private set; }
        public bool X19 { get { return X19_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X20_Obj { get; private set; }
        public bool X20 { get { return X20_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X21_Obj { get; private set; }
        public bool X21 { get { return X21_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X22_Obj { get; private set; }
        public bool X22 { get { return X22_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X23_Obj { get; private set; }
        public bool X23 { get { return X23_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X24_Obj { get; private set; }
        public bool X24 { get { return X24_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X25_Obj { get; private set; }
        public bool X25 { get { return X25_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X26_Obj { get; private set; }
        public bool X26 { get { return X26_Obj.Value; } private set { } }

        /// <summary>
        /// 输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X27_Obj { get; private set; }
        public bool X27 { get { return X27_Obj.Value; } private set { } }

        /// <summary>
        /// 同步输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX00_Obj { get; private set; }
        /// <summary>
        /// SX inputs are declared with IsVisibility = false, the same as the SY outputs; every
        /// other bit port here sets it to true. Their names start with S, so GetPortOffset returns
        /// -1 for them.
        /// </summary>
        public bool SX00 { get { return SX00_Obj.Value; } private set { } }

        /// <summary>
        /// 同步输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX01_Obj { get; private set; }
        public bool SX01 { get { return SX01_Obj.Value; } private set { } }

        /// <summary>
        /// 同步输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX02_Obj { get; private set; }
        public bool SX02 { get { return SX02_Obj.Value; } private set { } }

        /// <summary>
        /// 同步输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX03_Obj { get; private set; }
        public bool SX03 { get { return SX03_Obj.Value; } private set { } }

        /// <summary>
        /// 同步输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX04_Obj { get; private set; }
        public bool SX04 { get { return SX04_Obj.Value; } private set { } }

        /// <summary>
        /// 同步输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX05_Obj { get; private set; }
        public bool SX05 { get { return SX05_Obj.Value; } private set { } }

        /// <summary>
        /// 同步输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX06_Obj { get; private set; }
        public bool SX06 { get { return SX06_Obj.Value; } private set { } }

        /// <summary>
        /// 同步输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX07_Obj { get; private set; }
        public bool SX07 { get { return SX07_Obj.Value; } private set { } }

        /// <summary>
        /// 同步输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX08_Obj { get; private set; }
        public bool SX08 { get { return SX08_Obj.Value; } private set { } }

        /// <summary>
        /// 同步输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX09_Obj { get; private set; }
        public bool SX09 { get { return SX09_Obj.Value; } private set { } }

        /// <summary>
        /// 同步输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX10_Obj { get; private set; }
        public bool SX10 { get { return SX10_Obj.Value; } private set { } }

        /// <summary>
        /// 同步输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX11_Obj { get; private set; }
        public bool SX11 { get { return SX11_Obj.Value; } private set { } }

        /// <summary>
        /// 同步输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX12_Obj { get; private set; }
        public bool SX12 { get { return SX12_Obj.Value; } private set { } }

        /// <summary>
        /// 同步输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX13_Obj { get; private set; }
        public bool SX13 { get { return SX13_Obj.Value; } private set { } }

        /// <summary>
        /// 同步输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX14_Obj { get; private set; }
        public bool SX14 { get { return SX14_Obj.Value; } private set { } }

        /// <summary>
        /// 同步输入端子
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX15_Obj { get; private set; }
        public bool SX15 { get { return SX15_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_HoldState_Obj { get; private set; }
        /// <summary>
        /// Hold-state inputs exist for all 24 axes, with index 96 + axis. Axis0 to Axis23 each have
        /// a matching HoldEnable output at 72 + axis, for example Axis5 at input 101 and output 77.
        /// </summary>
        public bool Axis0_HoldState { get { return Axis0_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_HoldState_Obj { get; private set; }
        public bool Axis1_HoldState { get { return Axis1_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_HoldState_Obj { get; private set; }
        public bool Axis2_HoldState { get { return Axis2_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_HoldState_Obj { get; private set; }
        public bool Axis3_HoldState { get { return Axis3_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_HoldState_Obj { get; private set; }
        public bool Axis4_HoldState { get { return Axis4_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_HoldState_Obj { get; private set; }
        public bool Axis5_HoldState { get { return Axis5_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_HoldState_Obj { get; private set; }
        public bool Axis6_HoldState { get { return Axis6_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_HoldState_Obj { get; private set; }
        public bool Axis7_HoldState { get { return Axis7_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_HoldState_Obj { get; private set; }
        public bool Axis8_HoldState { get { return Axis8_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_HoldState_Obj { get; private set; }
        public bool Axis9_HoldState { get { return Axis9_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_HoldState_Obj { get; private set; }
        public bool Axis10_HoldState { get { return Axis10_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_HoldState_Obj { get; private set; }
        public bool Axis11_HoldState { get { return Axis11_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_HoldState_Obj { get; private set; }
        public bool Axis12_HoldState { get { return Axis12_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_HoldState_Obj { get; private set; }
        public bool Axis13_HoldState { get { return Axis13_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_HoldState_Obj { get; private set; }
        public bool Axis14_HoldState { get { return Axis14_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_HoldState_Obj { get; private set; }
        public bool Axis15_HoldState { get { return Axis15_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis16_HoldState_Obj { get; private set; }
        public bool Axis16_HoldState { get { return Axis16_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis17_HoldState_Obj { get; private set; }
        public bool Axis17_HoldState { get { return Axis17_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis18_HoldState_Obj { get; private set; }
        public bool Axis18_HoldState { get { return Axis18_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis19_HoldState_Obj { get; private set; }
        public bool Axis19_HoldState { get { return Axis19_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis20_HoldState_Obj { get; private set; }
        public bool Axis20_HoldState { get { return Axis20_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis21_HoldState_Obj { get; private set; }
        public bool Axis21_HoldState { get { return Axis21_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis22_HoldState_Obj { get; private set; }
        public bool Axis22_HoldState { get { return Axis22_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 电机轴保持状态输入。
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis23_HoldState_Obj { get; private set; }
        public bool Axis23_HoldState { get { return Axis23_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis16_Alarm_Obj { get; private set; }
        /// <summary>
        /// Declared after the hold-state block to match their constructor order, these alarms for
        /// axes 16 to 23 sit at 104 + axis and, unlike Axis0-15, were given no first argument.
        /// </summary>
        public bool Axis16_Alarm { get { return Axis16_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis17_Alarm_Obj { get; private set; }
        public bool Axis17_Alarm { get { return Axis17_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis18_Alarm_Obj { get; private set; }
        public bool Axis18_Alarm { get { return Axis18_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis19_Alarm_Obj { get; private set; }
        public bool Axis19_Alarm { get { return Axis19_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis20_Alarm_Obj { get; private set; }
        public bool Axis20_Alarm { get { return Axis20_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis21_Alarm_Obj { get; private set; }
        public bool Axis21_Alarm { get { return Axis21_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis22_Alarm_Obj { get; private set; }
        public bool Axis22_Alarm { get { return Axis22_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴报警
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis23_Alarm_Obj { get; private set; }
        public bool Axis23_Alarm { get { return Axis23_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis16_Zero_Obj { get; private set; }
        /// <summary>
        /// Zero inputs for axes 16 to 23 sit at 112 + axis, which puts Axis16_Zero at 128.
        /// </summary>
        public bool Axis16_Zero { get { return Axis16_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis17_Zero_Obj { get; private set; }
        public bool Axis17_Zero { get { return Axis17_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis18_Zero_Obj { get; private set; }
        public bool Axis18_Zero { get { return Axis18_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis19_Zero_Obj { get; private set; }
        public bool Axis19_Zero { get { return Axis19_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis20_Zero_Obj { get; private set; }
        public bool Axis20_Zero { get { return Axis20_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis21_Zero_Obj { get; private set; }
        public bool Axis21_Zero { get { return Axis21_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis22_Zero_Obj { get; private set; }
        public bool Axis22_Zero { get { return Axis22_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 轴找零完成
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis23_Zero_Obj { get; private set; }
        public bool Axis23_Zero { get { return Axis23_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_Enable_Obj { get; set; }
        /// <summary>
        /// Output port properties have a public setter, so outside code can replace the port object
        /// itself. The bool wrapper always goes through whichever object the property holds at that
        /// moment, reading or assigning its Value.
        /// </summary>
        public bool Axis0_Enable { get { return Axis0_Enable_Obj.Value; } set { Axis0_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_Enable_Obj { get; set; }
        public bool Axis1_Enable { get { return Axis1_Enable_Obj.Value; } set { Axis1_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_Enable_Obj { get; set; }
        public bool Axis2_Enable { get { return Axis2_Enable_Obj.Value; } set { Axis2_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_Enable_Obj { get; set; }
        public bool Axis3_Enable { get { return Axis3_Enable_Obj.Value; } set { Axis3_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_Enable_Obj { get; set; }
        public bool Axis4_Enable { get { return Axis4_Enable_Obj.Value; } set { Axis4_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_Enable_Obj { get; set; }
        public bool Axis5_Enable { get { return Axis5_Enable_Obj.Value; } set { Axis5_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_Enable_Obj { get; set; }
        public bool Axis6_Enable { get { return Axis6_Enable_Obj.Value; } set { Axis6_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_Enable_Obj { get; set; }
        public bool Axis7_Enable { get { return Axis7_Enable_Obj.Value; } set { Axis7_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_Enable_Obj { get; set; }
        /// <summary>
        /// Axis8_Enable reads and writes the port at output index 48, right after Y07 at 47, not
        /// continuing the 16 to 23 block of axes 0-7.
        /// </summary>
        public bool Axis8_Enable { get { return Axis8_Enable_Obj.Value; } set { Axis8_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_Enable_Obj { get; set; }
        public bool Axis9_Enable { get { return Axis9_Enable_Obj.Value; } set { Axis9_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_Enable_Obj { get; set; }
        public bool Axis10_Enable { get { return Axis10_Enable_Obj.Value; } set { Axis10_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_Enable_Obj { get; set; }
        public bool Axis11_Enable { get { return Axis11_Enable_Obj.Value; } set { Axis11_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_Enable_Obj { get; set; }
        public bool Axis12_Enable { get { return Axis12_Enable_Obj.Value; } set { Axis12_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_Enable_Obj { get; set; }
        public bool Axis13_Enable { get { return Axis13_Enable_Obj.Value; } set { Axis13_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_Enable_Obj { get; set; }
        public bool Axis14_Enable { get { return Axis14_Enable_Obj.Value; } set { Axis14_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_Enable_Obj { get; set; }
        public bool Axis15_Enable { get { return Axis15_Enable_Obj.Value; } set { Axis15_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_On_Obj { get; set; }
        /// <summary>
        /// The On outputs follow the three-band layout described in the constructor: 24 + axis, 48
        /// + axis and 88 + axis.
        /// </summary>
        public bool Axis0_On { get { return Axis0_On_Obj.Value; } set { Axis0_On_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_On_Obj { get; set; }
        public bool Axis1_On { get { return Axis1_On_Obj.Value; } set { Axis1_On_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_On_Obj { get; set; }
        public bool Axis2_On { get { return Axis2_On_Obj.Value; } set { Axis2_On_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_On_Obj { get; set; }
        public bool Axis3_On { get { return Axis3_On_Obj.Value; } set { Axis3_On_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_On_Obj { get; set; }
        public bool Axis4_On { get { return Axis4_On_Obj.Value; } set { Axis4_On_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_On_Obj { get; set; }
        public bool Axis5_On { get { return Axis5_On_Obj.Value; } set { Axis5_On_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_On_Obj { get; set; }
        public bool Axis6_On { get { return Axis6_On_Obj.Value; } set { Axis6_On_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_On_Obj { get; set; }
        public bool Axis7_On { get { return Axis7_On_Obj.Value; } set { Axis7_On_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_On_Obj { get; set; }
        public bool Axis8_On { get { return Axis8_On_Obj.Value; } set { Axis8_On_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_On_Obj { get; set; }
        public bool Axis9_On { get { return Axis9_On_Obj.Value; } set { Axis9_On_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_On_Obj { get; set; }
        public bool Axis10_On { get { return Axis10_On_Obj.Value; } set { Axis10_On_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_On_Obj { get; set; }
        public bool Axis11_On { get { return Axis11_On_Obj.Value; } set { Axis11_On_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_On_Obj { get; set; }
        public bool Axis12_On { get { return Axis12_On_Obj.Value; } set { Axis12_On_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_On_Obj { get; set; }
        public bool Axis13_On { get { return Axis13_On_Obj.Value; } set { Axis13_On_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_On_Obj { get; set; }
        public bool Axis14_On { get { return Axis14_On_Obj.Value; } set { Axis14_On_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_On_Obj { get; set; }
        public bool Axis15_On { get { return Axis15_On_Obj.Value; } set { Axis15_On_Obj.Value = value; } }

        /// <summary>
        /// 输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y00_Obj { get; set; }
        /// <summary>
        /// GetPortOffset("Y00") resolves through this bool property and then looks up "Y00_Obj" in
        /// PortOffset. GetBitPort("Y00") returns Y00_Obj, and SetPortEmulate needs "Y00_Obj".
        /// </summary>
        public bool Y00 { get { return Y00_Obj.Value; } set { Y00_Obj.Value = value; } }

        /// <summary>
        /// 输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y01_Obj { get; set; }
        public bool Y01 { get { return Y01_Obj.Value; } set { Y01_Obj.Value = value; } }

        /// <summary>
        /// 输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y02_Obj { get; set; }
        public bool Y02 { get { return Y02_Obj.Value; } set { Y02_Obj.Value = value; } }

        /// <summary>
        /// 输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y03_Obj { get; set; }
        public bool Y03 { get { return Y03_Obj.Value; } set { Y03_Obj.Value = value; } }

        /// <summary>
        /// 输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y04_Obj { get; set; }
        public bool Y04 { get { return Y04_Obj.Value; } set { Y04_Obj.Value = value; } }

        /// <summary>
        /// 输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y05_Obj { get; set; }
        public bool Y05 { get { return Y05_Obj.Value; } set { Y05_Obj.Value = value; } }

        /// <summary>
        /// 输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y06_Obj { get; set; }
        public bool Y06 { get { return Y06_Obj.Value; } set { Y06_Obj.Value = value; } }

        /// <summary>
        /// 输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y07_Obj { get; set; }
        public bool Y07 { get { return Y07_Obj.Value; } set { Y07_Obj.Value = value; } }

        /// <summary>
        /// 同步输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY00_Obj { get; set; }
        /// <summary>
        /// Although the SY outputs are built with first and second arguments, their S prefix means
        /// GetPortOffset always returns -1 for them. They are reachable by name only through
        /// GetBitPort and SetPortEmulate.
        /// </summary>
        public bool SY00 { get { return SY00_Obj.Value; } set { SY00_Obj.Value = value; } }

        /// <summary>
        /// 同步输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY01_Obj { get; set; }
        public bool SY01 { get { return SY01_Obj.Value; } set { SY01_Obj.Value = value; } }

        /// <summary>
        /// 同步输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY02_Obj { get; set; }
        public bool SY02 { get { return SY02_Obj.Value; } set { SY02_Obj.Value = value; } }

        /// <summary>
        /// 同步输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY03_Obj { get; set; }
        public bool SY03 { get { return SY03_Obj.Value; } set { SY03_Obj.Value = value; } }

        /// <summary>
        /// 同步输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY04_Obj { get; set; }
        public bool SY04 { get { return SY04_Obj.Value; } set { SY04_Obj.Value = value; } }

        /// <summary>
        /// 同步输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY05_Obj { get; set; }
        public bool SY05 { get { return SY05_Obj.Value; } set { SY05_Obj.Value = value; } }

        /// <summary>
        /// 同步输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY06_Obj { get; set; }
        public bool SY06 { get { return SY06_Obj.Value; } set { SY06_Obj.Value = value; } }

        /// <summary>
        /// 同步输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY07_Obj { get; set; }
        public bool SY07 { get { return SY07_Obj.Value; } set { SY07_Obj.Value = value; } }

        /// <summary>
        /// 同步输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY08_Obj { get; set; }
        /// <summary>
        /// SY08 received NUMOF_AXIS as its second constructor argument, so it tracks that constant
        /// while SY00 to SY07 use literals.
        /// </summary>
        public bool SY08 { get { return SY08_Obj.Value; } set { SY08_Obj.Value = value; } }

        /// <summary>
        /// 同步输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY09_Obj { get; set; }
        public bool SY09 { get { return SY09_Obj.Value; } set { SY09_Obj.Value = value; } }

        /// <summary>
        /// 同步输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY10_Obj { get; set; }
        public bool SY10 { get { return SY10_Obj.Value; } set { SY10_Obj.Value = value; } }

        /// <summary>
        /// 同步输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY11_Obj { get; set; }
        public bool SY11 { get { return SY11_Obj.Value; } set { SY11_Obj.Value = value; } }

        /// <summary>
        /// 同步输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY12_Obj { get; set; }
        public bool SY12 { get { return SY12_Obj.Value; } set { SY12_Obj.Value = value; } }

        /// <summary>
        /// 同步输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY13_Obj { get; set; }
        public bool SY13 { get { return SY13_Obj.Value; } set { SY13_Obj.Value = value; } }

        /// <summary>
        /// 同步输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY14_Obj { get; set; }
        public bool SY14 { get { return SY14_Obj.Value; } set { SY14_Obj.Value = value; } }

        /// <summary>
        /// 同步输出端子
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY15_Obj { get; set; }
        public bool SY15 { get { return SY15_Obj.Value; } set { SY15_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Alarm-reset outputs map to 32 + axis, 56 + axis or 96 + axis depending on the axis band.
        /// For example, Axis2_AlarmReset is at 34 and Axis14_AlarmReset at 70.
        /// </summary>
        public bool Axis0_AlarmReset { get { return Axis0_AlarmReset_Obj.Value; } set { Axis0_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_AlarmReset_Obj { get; set; }
        public bool Axis1_AlarmReset { get { return Axis1_AlarmReset_Obj.Value; } set { Axis1_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_AlarmReset_Obj { get; set; }
        public bool Axis2_AlarmReset { get { return Axis2_AlarmReset_Obj.Value; } set { Axis2_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_AlarmReset_Obj { get; set; }
        public bool Axis3_AlarmReset { get { return Axis3_AlarmReset_Obj.Value; } set { Axis3_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_AlarmReset_Obj { get; set; }
        public bool Axis4_AlarmReset { get { return Axis4_AlarmReset_Obj.Value; } set { Axis4_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_AlarmReset_Obj { get; set; }
        public bool Axis5_AlarmReset { get { return Axis5_AlarmReset_Obj.Value; } set { Axis5_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_AlarmReset_Obj { get; set; }
        public bool Axis6_AlarmReset { get { return Axis6_AlarmReset_Obj.Value; } set { Axis6_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_AlarmReset_Obj { get; set; }
        public bool Axis7_AlarmReset { get { return Axis7_AlarmReset_Obj.Value; } set { Axis7_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Axis8_AlarmReset uses output index 64, right after the Axis8-15 On block ends at 63.
        /// </summary>
        public bool Axis8_AlarmReset { get { return Axis8_AlarmReset_Obj.Value; } set { Axis8_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_AlarmReset_Obj { get; set; }
        public bool Axis9_AlarmReset { get { return Axis9_AlarmReset_Obj.Value; } set { Axis9_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_AlarmReset_Obj { get; set; }
        public bool Axis10_AlarmReset { get { return Axis10_AlarmReset_Obj.Value; } set { Axis10_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_AlarmReset_Obj { get; set; }
        public bool Axis11_AlarmReset { get { return Axis11_AlarmReset_Obj.Value; } set { Axis11_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_AlarmReset_Obj { get; set; }
        public bool Axis12_AlarmReset { get { return Axis12_AlarmReset_Obj.Value; } set { Axis12_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_AlarmReset_Obj { get; set; }
        public bool Axis13_AlarmReset { get { return Axis13_AlarmReset_Obj.Value; } set { Axis13_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_AlarmReset_Obj { get; set; }
        public bool Axis14_AlarmReset { get { return Axis14_AlarmReset_Obj.Value; } set { Axis14_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_AlarmReset_Obj { get; set; }
        public bool Axis15_AlarmReset { get { return Axis15_AlarmReset_Obj.Value; } set { Axis15_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_HoldEnable_Obj { get; set; }
        /// <summary>
        /// Hold-enable outputs all use 72 + axis. Setting Axis0_HoldEnable writes the output at 72,
        /// while the matching Axis0_HoldState_Obj input sits at 96.
        /// </summary>
        public bool Axis0_HoldEnable { get { return Axis0_HoldEnable_Obj.Value; } set { Axis0_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_HoldEnable_Obj { get; set; }
        public bool Axis1_HoldEnable { get { return Axis1_HoldEnable_Obj.Value; } set { Axis1_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_HoldEnable_Obj { get; set; }
        public bool Axis2_HoldEnable { get { return Axis2_HoldEnable_Obj.Value; } set { Axis2_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_HoldEnable_Obj { get; set; }
        public bool Axis3_HoldEnable { get { return Axis3_HoldEnable_Obj.Value; } set { Axis3_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_HoldEnable_Obj { get; set; }
        public bool Axis4_HoldEnable { get { return Axis4_HoldEnable_Obj.Value; } set { Axis4_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_HoldEnable_Obj { get; set; }
        public bool Axis5_HoldEnable { get { return Axis5_HoldEnable_Obj.Value; } set { Axis5_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_HoldEnable_Obj { get; set; }
        public bool Axis6_HoldEnable { get { return Axis6_HoldEnable_Obj.Value; } set { Axis6_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_HoldEnable_Obj { get; set; }
        public bool Axis7_HoldEnable { get { return Axis7_HoldEnable_Obj.Value; } set { Axis7_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_HoldEnable_Obj { get; set; }
        public bool Axis8_HoldEnable { get { return Axis8_HoldEnable_Obj.Value; } set { Axis8_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_HoldEnable_Obj { get; set; }
        public bool Axis9_HoldEnable { get { return Axis9_HoldEnable_Obj.Value; } set { Axis9_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_HoldEnable_Obj { get; set; }
        public bool Axis10_HoldEnable { get { return Axis10_HoldEnable_Obj.Value; } set { Axis10_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_HoldEnable_Obj { get; set; }
        public bool Axis11_HoldEnable { get { return Axis11_HoldEnable_Obj.Value; } set { Axis11_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_HoldEnable_Obj { get; set; }
        public bool Axis12_HoldEnable { get { return Axis12_HoldEnable_Obj.Value; } set { Axis12_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_HoldEnable_Obj { get; set; }
        public bool Axis13_HoldEnable { get { return Axis13_HoldEnable_Obj.Value; } set { Axis13_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_HoldEnable_Obj { get; set; }
        public bool Axis14_HoldEnable { get { return Axis14_HoldEnable_Obj.Value; } set { Axis14_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_HoldEnable_Obj { get; set; }
        public bool Axis15_HoldEnable { get { return Axis15_HoldEnable_Obj.Value; } set { Axis15_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis16_HoldEnable_Obj { get; set; }
        /// <summary>
        /// Axis16 to Axis23 hold-enable outputs continue the same run (88 to 95) rather than a
        /// separate block, unlike their enable, on and reset outputs.
        /// </summary>
        public bool Axis16_HoldEnable { get { return Axis16_HoldEnable_Obj.Value; } set { Axis16_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis17_HoldEnable_Obj { get; set; }
        public bool Axis17_HoldEnable { get { return Axis17_HoldEnable_Obj.Value; } set { Axis17_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis18_HoldEnable_Obj { get; set; }
        public bool Axis18_HoldEnable { get { return Axis18_HoldEnable_Obj.Value; } set { Axis18_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis19_HoldEnable_Obj { get; set; }
        public bool Axis19_HoldEnable { get { return Axis19_HoldEnable_Obj.Value; } set { Axis19_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis20_HoldEnable_Obj { get; set; }
        public bool Axis20_HoldEnable { get { return Axis20_HoldEnable_Obj.Value; } set { Axis20_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis21_HoldEnable_Obj { get; set; }
        public bool Axis21_HoldEnable { get { return Axis21_HoldEnable_Obj.Value; } set { Axis21_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis22_HoldEnable_Obj { get; set; }
        public bool Axis22_HoldEnable { get { return Axis22_HoldEnable_Obj.Value; } set { Axis22_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 电机轴保持使能输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis23_HoldEnable_Obj { get; set; }
        public bool Axis23_HoldEnable { get { return Axis23_HoldEnable_Obj.Value; } set { Axis23_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis16_Enable_Obj { get; set; }
        /// <summary>
        /// Enable outputs for axes 16 to 23 use 80 + axis, 96 to 103, placed after the whole
        /// hold-enable run.
        /// </summary>
        public bool Axis16_Enable { get { return Axis16_Enable_Obj.Value; } set { Axis16_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis17_Enable_Obj { get; set; }
        public bool Axis17_Enable { get { return Axis17_Enable_Obj.Value; } set { Axis17_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis18_Enable_Obj { get; set; }
        public bool Axis18_Enable { get { return Axis18_Enable_Obj.Value; } set { Axis18_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis19_Enable_Obj { get; set; }
        public bool Axis19_Enable { get { return Axis19_Enable_Obj.Value; } set { Axis19_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis20_Enable_Obj { get; set; }
        public bool Axis20_Enable { get { return Axis20_Enable_Obj.Value; } set { Axis20_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis21_Enable_Obj { get; set; }
        public bool Axis21_Enable { get { return Axis21_Enable_Obj.Value; } set { Axis21_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis22_Enable_Obj { get; set; }
        public bool Axis22_Enable { get { return Axis22_Enable_Obj.Value; } set { Axis22_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴允许
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis23_Enable_Obj { get; set; }
        public bool Axis23_Enable { get { return Axis23_Enable_Obj.Value; } set { Axis23_Enable_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis16_On_Obj { get; set; }
        /// <summary>
        /// On outputs for axes 16 to 23 use 88 + axis, 104 to 111.
        /// </summary>
        public bool Axis16_On { get { return Axis16_On_Obj.Value; } set { Axis16_On_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis17_On_Obj { get; set; }
        public bool Axis17_On { get { return Axis17_On_Obj.Value; } set { Axis17_On_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis18_On_Obj { get; set; }
        public bool Axis18_On { get { return Axis18_On_Obj.Value; } set { Axis18_On_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis19_On_Obj { get; set; }
        public bool Axis19_On { get { return Axis19_On_Obj.Value; } set { Axis19_On_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis20_On_Obj { get; set; }
        public bool Axis20_On { get { return Axis20_On_Obj.Value; } set { Axis20_On_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis21_On_Obj { get; set; }
        public bool Axis21_On { get { return Axis21_On_Obj.Value; } set { Axis21_On_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis22_On_Obj { get; set; }
        public bool Axis22_On { get { return Axis22_On_Obj.Value; } set { Axis22_On_Obj.Value = value; } }

        /// <summary>
        /// 轴整体开关
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis23_On_Obj { get; set; }
        public bool Axis23_On { get { return Axis23_On_Obj.Value; } set { Axis23_On_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis16_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Alarm-reset outputs for axes 16 to 23 use 96 + axis, 112 to 119, the last output indices
        /// in use.
        /// </summary>
        public bool Axis16_AlarmReset { get { return Axis16_AlarmReset_Obj.Value; } set { Axis16_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis17_AlarmReset_Obj { get; set; }
        public bool Axis17_AlarmReset { get { return Axis17_AlarmReset_Obj.Value; } set { Axis17_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis18_AlarmReset_Obj { get; set; }
        public bool Axis18_AlarmReset { get { return Axis18_AlarmReset_Obj.Value; } set { Axis18_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis19_AlarmReset_Obj { get; set; }
        public bool Axis19_AlarmReset { get { return Axis19_AlarmReset_Obj.Value; } set { Axis19_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis20_AlarmReset_Obj { get; set; }
        public bool Axis20_AlarmReset { get { return Axis20_AlarmReset_Obj.Value; } set { Axis20_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis21_AlarmReset_Obj { get; set; }
        public bool Axis21_AlarmReset { get { return Axis21_AlarmReset_Obj.Value; } set { Axis21_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis22_AlarmReset_Obj { get; set; }
        public bool Axis22_AlarmReset { get { return Axis22_AlarmReset_Obj.Value; } set { Axis22_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// 轴报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis23_AlarmReset_Obj { get; set; }
        public bool Axis23_AlarmReset { get { return Axis23_AlarmReset_Obj.Value; } set { Axis23_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// The analog input port objects have private setters and are assigned once in the
        /// constructor, so outside code can read but not replace them.
        /// </summary>
        public InAnalogPort DrillStatus_Obj { get; private set; }
        /// <summary>
        /// Reads carry no Online check, unlike AVC below; offline they return whatever Int64Value
        /// holds, cast to int.
        /// </summary>
        public int DrillStatus { get { return (int)DrillStatus_Obj.Int64Value; } }

        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
        /// <summary>
        /// The cast to int keeps the low 32 bits in the default unchecked context. An Int64Value of
        /// 4294967295 (0xFFFFFFFF) therefore reads as -1, and 4294967294 reads as -2.
        /// </summary>
        public int Handwheel_PulseCount { get { return (int)Handwheel_PulseCount_Obj.Int64Value; } }
        
        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        /// <summary>
        /// Read the same way as DrillStatus, through an int cast of Int64Value with no Online
        /// guard.
        /// </summary>
        public int Handwheel_Ratio { get { return (int)Handwheel_Ratio_Obj.Int64Value; } }
        
        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
        /// <summary>
        /// This value alone decides Handwheel_None, so any nonzero reading, including a negative
        /// one from the int cast, counts as an axis being selected.
        /// </summary>
        public int Handwheel_AxisNo { get { return (int)Handwheel_AxisNo_Obj.Int64Value; } }
        
        /// <summary>
        /// The getter returns 0 whenever Online is false and AVC_Obj.DoubleValue otherwise. The
        /// setter always writes. After setting 3.5 while offline, reads give 0 until Online becomes
        /// true, and then they return DoubleValue.
        /// </summary>
        public double AVC 
        { 
            get 
            {
                // A real reading of 0 and an offline controller look the same through this
                // property; check Online to tell them apart.
                if (!Online)
                    return 0;
                return (double)AVC_Obj.DoubleValue;
            } 
            set 
            {
                // There is no Online check on writes, so a value assigned offline is stored in
                // AVC_Obj before the connection exists.
                AVC_Obj.DoubleValue = value;
            } 
        }
        /// <summary>
        /// Declared after AVC, which causes no ordering problem because both are properties. The
        /// public setter lets outside code swap the port that AVC and AVC_Raw use.
        /// </summary>
        public OutAnalogPort AVC_Obj { get; set; }

        /// <summary>
        /// This is the same port as AVC, accessed through Int64Value. Reads return 0 offline and
        /// otherwise cast to ushort, which keeps the low 16 bits: 70000 reads as 70000 - 65536 =
        /// 4464.
        /// </summary>
        public ushort AVC_Raw 
        { 
            get 
            {
                if (!Online)
                    return 0;
                return (ushort)AVC_Obj.Int64Value;
            } 
            set 
            {
                // A ushort argument limits writes to 0 through 65535 and is widened for assignment
                // to Int64Value.
                AVC_Obj.Int64Value = value;
            } 
        }

        /// <summary>
        /// True exactly when Handwheel_AxisNo reads 0. It applies no Online check of its own.
        /// </summary>
        public bool Handwheel_None { get { return Handwheel_AxisNo == 0; } }
        
        
        /// <summary>
        /// These helper fields are public and writable. Assigning a new object to one replaces only
        /// the field's reference; the object already passed to Add in the constructor is not
        /// affected by that assignment.
        /// </summary>
        public DrillTap DrillTap;
        public HoldTime HoldTime;
        public LambdaPLC LambdaPlc;
        public Latch Latch;
        /// <summary>
        /// PortConfig holds the helper constructed with the extra argument 100.
        /// </summary>
        public PortConfig PortConfig;
        public SendTotalPulse SendTotalPulse;
    }
}
