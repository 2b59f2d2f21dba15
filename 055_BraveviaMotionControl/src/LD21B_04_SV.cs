/*
 * Models one bus controller for the program's Device framework by building a fixed table of port
 * objects and exposing each one through properties. The constructor gives every input bit, output
 * bit and analog port its numeric codes and slot number, then creates seven feature objects from
 * this controller and passes each to Add. Every bit port appears as a pair: a Name_Obj property
 * holding the port object and a Name property that reads its Value, and for outputs also writes
 * it. GetBitPort, SetPortEmulate and GetPortOffset take port names as strings and resolve them by
 * reflection over those property names, so the naming pairs are part of how callers reach ports.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Device;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// Registers the class with the controller catalogue. The third argument repeats this class's
    /// namespace-qualified name, Bravevia.MotionControl.LD21B_04_SV, so renaming the class or
    /// moving it to another namespace leaves that string no longer matching the type unless it is
    /// changed as well. The two text arguments are the Chinese and English display names.
    /// </summary>
    [ControllerSubClass("LD21B-04-SV", "Lambda.dll", "Bravevia.MotionControl.LD21B_04_SV", ControllerType.Controller, "朗达控制器", "Lambda  Controller", true)]
    public class LD21B_04_SV : Controller
    {
        private const string INMAP_CIPHER = "..2#114###................";
        private const string OUTMAP_CIPHER = "..2#112#............";
        const string SYNOUTMAP_CIPHER = "112#111";
        private const int NUMOF_AXIS = 8;//轴的数量
        /// <summary>
        /// Seven feature objects built at the end of the constructor, each handed to Add right
        /// after it is created. The fields are public and writable, but assigning a new object to
        /// one later only changes the field; the instance already passed to Add is not replaced by
        /// that assignment.
        /// </summary>
        public DemarcateCurve DemarcateCurve;
        public Follow Follow;
        public HoldTime HoldTime;
        public LambdaPLC LambdaPlc;
        public Latch Latch;
        public LDFlyCut LDFlyCut;
        public SendTotalPulse SendTotalPulse;
        /// <summary>
        /// Marked unsafe because it offsets the pointer m_pInPortAttributes, which this class uses
        /// but does not declare, to give each input port its own attribute slot. The bus, name and
        /// controller number go straight to the base constructor along with true. Every port and
        /// feature object is created here, and the property getters further down dereference those
        /// objects, so they only work once this constructor has finished.
        /// </summary>
        public unsafe LD21B_04_SV(PhoenixBus bus, string name, int CtrlNum) : base(bus, name, CtrlNum, true)
        {
            // Called before any port object is created, so the port constructors that follow all
            // receive this only after this call has returned. The arguments 0x28 and false are
            // passed through as given.
            this.ConfigureBusServo(0X28, false);
            // Handwheel axis-select inputs: first code 0x08 to 0x0F, slot 24 to 31. For every
            // input port in this constructor the slot number and the offset added to
            // m_pInPortAttributes are the same value, and a new port should keep them equal to
            // match. Across the groups whose first code is below 0x40 the slot is the first code
            // plus 16: 0x0A is 10, and 10 + 16 = 26 for Handwheel_Axis2.
            Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 0x08, -1, 24, m_pInPortAttributes + 24);
            Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 0x09, -1, 25, m_pInPortAttributes + 25);
            Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 0x0a, -1, 26, m_pInPortAttributes + 26);
            Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 0x0b, -1, 27, m_pInPortAttributes + 27);
            Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 0x0c, -1, 28, m_pInPortAttributes + 28);
            Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 0x0d, -1, 29, m_pInPortAttributes + 29);
            Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", 0x0e, -1, 30, m_pInPortAttributes + 30);
            Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", 0x0f, -1, 31, m_pInPortAttributes + 31);
            // Ratio inputs are created after the axis-select inputs yet sit in lower slots, 16 to
            // 23 with first codes 0x00 to 0x07, so slot order comes from the numbers and not from
            // the order of these statements. Ratio3, for instance, has code 3 and slot 3 + 16 =
            // 19.
            Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 0x00, -1, 16, m_pInPortAttributes + 16);
            Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 0x01, -1, 17, m_pInPortAttributes + 17);
            Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 0x02, -1, 18, m_pInPortAttributes + 18);
            Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", 0x03, -1, 19, m_pInPortAttributes + 19);
            Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", 0x04, -1, 20, m_pInPortAttributes + 20);
            Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", 0x05, -1, 21, m_pInPortAttributes + 21);
            Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", 0x06, -1, 22, m_pInPortAttributes + 22);
            Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", 0x07, -1, 23, m_pInPortAttributes + 23);
            // Alarm inputs for axes 0 to 7 use first codes 0x10 to 0x17 and slots 32 to 39, again
            // code plus 16. The second code is -1 here, as for all handwheel, alarm and zero
            // inputs, while the X inputs fill both codes.
            Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 0x10, -1, 32, m_pInPortAttributes + 32);
            Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 0x11, -1, 33, m_pInPortAttributes + 33);
            Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 0x12, -1, 34, m_pInPortAttributes + 34);
            Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 0x13, -1, 35, m_pInPortAttributes + 35);
            Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 0x14, -1, 36, m_pInPortAttributes + 36);
            Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 0x15, -1, 37, m_pInPortAttributes + 37);
            Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", 0x16, -1, 38, m_pInPortAttributes + 38);
            Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", 0x17, -1, 39, m_pInPortAttributes + 39);
            // Alarm inputs for axes 8 to 15 break the code-plus-16 pattern: first codes run 0x70
            // to 0x77 (112 to 119) but slots run 80 to 87. They fill the slot range between X31 at
            // 79 and the axis 8 zero input at 88.
            Axis8_Alarm_Obj = new InBitPort(this, "Axis8_Alarm_Obj", 0x70, -1, 80, m_pInPortAttributes + 80);
            Axis9_Alarm_Obj = new InBitPort(this, "Axis9_Alarm_Obj", 0x71, -1, 81, m_pInPortAttributes + 81);
            Axis10_Alarm_Obj = new InBitPort(this, "Axis10_Alarm_Obj", 0x72, -1, 82, m_pInPortAttributes + 82);
            Axis11_Alarm_Obj = new InBitPort(this, "Axis11_Alarm_Obj", 0x73, -1, 83, m_pInPortAttributes + 83);
            Axis12_Alarm_Obj = new InBitPort(this, "Axis12_Alarm_Obj", 0x74, -1, 84, m_pInPortAttributes + 84);
            Axis13_Alarm_Obj = new InBitPort(this, "Axis13_Alarm_Obj", 0x75, -1, 85, m_pInPortAttributes + 85);
            Axis14_Alarm_Obj = new InBitPort(this, "Axis14_Alarm_Obj", 0x76, -1, 86, m_pInPortAttributes + 86);
            Axis15_Alarm_Obj = new InBitPort(this, "Axis15_Alarm_Obj", 0x77, -1, 87, m_pInPortAttributes + 87);
            // Zero inputs for axes 0 to 7: codes 0x18 to 0x1F, slots 40 to 47, directly below X00
            // at slot 48.
            Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 0x18, -1, 40, m_pInPortAttributes + 40);
            Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 0x19, -1, 41, m_pInPortAttributes + 41);
            Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 0x1a, -1, 42, m_pInPortAttributes + 42);
            Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 0x1b, -1, 43, m_pInPortAttributes + 43);
            Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 0x1c, -1, 44, m_pInPortAttributes + 44);
            Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 0x1d, -1, 45, m_pInPortAttributes + 45);
            Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", 0x1e, -1, 46, m_pInPortAttributes + 46);
            Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 0x1f, -1, 47, m_pInPortAttributes + 47);
            // Zero inputs for axes 8 to 15 take codes 0x78 to 0x7F and slots 88 to 95; mixed-case
            // hex such as 0x7A and 0x7f is only spelling, and the codes still run consecutively
            // from 120 to 127.
            Axis8_Zero_Obj = new InBitPort(this, "Axis8_Zero_Obj", 0x78, -1, 88, m_pInPortAttributes + 88);
            Axis9_Zero_Obj = new InBitPort(this, "Axis9_Zero_Obj", 0x79, -1, 89, m_pInPortAttributes + 89);
            Axis10_Zero_Obj = new InBitPort(this, "Axis10_Zero_Obj", 0x7A, -1, 90, m_pInPortAttributes + 90);
            Axis11_Zero_Obj = new InBitPort(this, "Axis11_Zero_Obj", 0x7B, -1, 91, m_pInPortAttributes + 91);
            Axis12_Zero_Obj = new InBitPort(this, "Axis12_Zero_Obj", 0x7C, -1, 92, m_pInPortAttributes + 92);
            Axis13_Zero_Obj = new InBitPort(this, "Axis13_Zero_Obj", 0x7D, -1, 93, m_pInPortAttributes + 93);
            Axis14_Zero_Obj = new InBitPort(this, "Axis14_Zero_Obj", 0x7E, -1, 94, m_pInPortAttributes + 94);
            Axis15_Zero_Obj = new InBitPort(this, "Axis15_Zero_Obj", 0x7f, -1, 95, m_pInPortAttributes + 95);
            // General inputs X00 to X31 carry both codes. The first code runs 0x20 to 0x3F, which
            // is the slot minus 16, and the second code is the slot plus 4; X10, for example, has
            // first code 0x2A = 42, slot 58 and second code 0x3E = 62 = 58 + 4. Slot 48 for X00 is
            // also the value PortPrefixBases stores for the X prefix.
            X00_Obj = new InBitPort(this, "X00_Obj", 0x20, 0x34, 48, m_pInPortAttributes + 48);
            X01_Obj = new InBitPort(this, "X01_Obj", 0x21, 0x35, 49, m_pInPortAttributes + 49);
            X02_Obj = new InBitPort(this, "X02_Obj", 0x22, 0x36, 50, m_pInPortAttributes + 50);
            X03_Obj = new InBitPort(this, "X03_Obj", 0x23, 0x37, 51, m_pInPortAttributes + 51);
            X04_Obj = new InBitPort(this, "X04_Obj", 0x24, 0x38, 52, m_pInPortAttributes + 52);
            X05_Obj = new InBitPort(this, "X05_Obj", 0x25, 0x39, 53, m_pInPortAttributes + 53);
            X06_Obj = new InBitPort(this, "X06_Obj", 0x26, 0x3a, 54, m_pInPortAttributes + 54);
            X07_Obj = new InBitPort(this, "X07_Obj", 0x27, 0x3b, 55, m_pInPortAttributes + 55);
            X08_Obj = new InBitPort(this, "X08_Obj", 0x28, 0x3c, 56, m_pInPortAttributes + 56);
            X09_Obj = new InBitPort(this, "X09_Obj", 0x29, 0x3d, 57, m_pInPortAttributes + 57);
            X10_Obj = new InBitPort(this, "X10_Obj", 0x2A, 0x3E, 58, m_pInPortAttributes + 58);
            X11_Obj = new InBitPort(this, "X11_Obj", 0x2B, 0x3F, 59, m_pInPortAttributes + 59);
            X12_Obj = new InBitPort(this, "X12_Obj", 0x2C, 0x40, 60, m_pInPortAttributes + 60);
            X13_Obj = new InBitPort(this, "X13_Obj", 0x2D, 0x41, 61, m_pInPortAttributes + 61);
            X14_Obj = new InBitPort(this, "X14_Obj", 0x2E, 0x42, 62, m_pInPortAttributes + 62);
            X15_Obj = new InBitPort(this, "X15_Obj", 0x2F, 0x43, 63, m_pInPortAttributes + 63);
            X16_Obj = new InBitPort(this, "X16_Obj", 0x30, 0x44, 64, m_pInPortAttributes + 64);
            X17_Obj = new InBitPort(this, "X17_Obj", 0x31, 0x45, 65, m_pInPortAttributes + 65);
            X18_Obj = new InBitPort(this, "X18_Obj", 0x32, 0x46, 66, m_pInPortAttributes + 66);
            X19_Obj = new InBitPort(this, "X19_Obj", 0x33, 0x47, 67, m_pInPortAttributes + 67);
            X20_Obj = new InBitPort(this, "X20_Obj", 0x34, 0x48, 68, m_pInPortAttributes + 68);
            X21_Obj = new InBitPort(this, "X21_Obj", 0x35, 0x49, 69, m_pInPortAttributes + 69);
            X22_Obj = new InBitPort(this, "X22_Obj", 0x36, 0x4a, 70, m_pInPortAttributes + 70);
            X23_Obj = new InBitPort(this, "X23_Obj", 0x37, 0x4b, 71, m_pInPortAttributes + 71);
            X24_Obj = new InBitPort(this, "X24_Obj", 0x38, 0x4c, 72, m_pInPortAttributes + 72);
            X25_Obj = new InBitPort(this, "X25_Obj", 0x39, 0x4d, 73, m_pInPortAttributes + 73);
            X26_Obj = new InBitPort(this, "X26_Obj", 0x3A, 0x4E, 74, m_pInPortAttributes + 74);
            X27_Obj = new InBitPort(this, "X27_Obj", 0x3B, 0x4F, 75, m_pInPortAttributes + 75);
            X28_Obj = new InBitPort(this, "X28_Obj", 0x3C, 0x50, 76, m_pInPortAttributes + 76);
            X29_Obj = new InBitPort(this, "X29_Obj", 0x3D, 0x51, 77, m_pInPortAttributes + 77);
            X30_Obj = new InBitPort(this, "X30_Obj", 0x3E, 0x52, 78, m_pInPortAttributes + 78);
            X31_Obj = new InBitPort(this, "X31_Obj", 0x3F, 0x53, 79, m_pInPortAttributes + 79);
            // X32 to X37 jump to first codes 0x68 to 0x6D and slots 96 to 101, so the first code
            // is no longer slot minus 16, but the second code keeps the slot-plus-4 rule: X32 has
            // 0x64 = 100 = 96 + 4. Slots 102 and 103 are not given to any input in this
            // constructor.
            X32_Obj = new InBitPort(this, "X32_Obj", 0x68, 0x64, 96, m_pInPortAttributes + 96);
            X33_Obj = new InBitPort(this, "X33_Obj", 0x69, 0x65, 97, m_pInPortAttributes + 97);
            X34_Obj = new InBitPort(this, "X34_Obj", 0x6A, 0x66, 98, m_pInPortAttributes + 98);
            X35_Obj = new InBitPort(this, "X35_Obj", 0x6B, 0x67, 99, m_pInPortAttributes + 99);
            X36_Obj = new InBitPort(this, "X36_Obj", 0x6C, 0x68, 100, m_pInPortAttributes + 100);
            X37_Obj = new InBitPort(this, "X37_Obj", 0x6D, 0x69, 101, m_pInPortAttributes + 101);
            // SX inputs take slots 0 to 15 with -1 as first code and second codes 0x11 to 0x20,
            // which is the slot plus 17; SX15 has 0x20 = 32 = 15 + 17. They are the only inputs
            // whose first code is -1 while the second code is set.
            SX00_Obj = new InBitPort(this, "SX00_Obj", -1, 0x11, 0, m_pInPortAttributes + 0);
            SX01_Obj = new InBitPort(this, "SX01_Obj", -1, 0x12, 1, m_pInPortAttributes + 1);
            SX02_Obj = new InBitPort(this, "SX02_Obj", -1, 0x13, 2, m_pInPortAttributes + 2);
            SX03_Obj = new InBitPort(this, "SX03_Obj", -1, 0x14, 3, m_pInPortAttributes + 3);
            SX04_Obj = new InBitPort(this, "SX04_Obj", -1, 0x15, 4, m_pInPortAttributes + 4);
            SX05_Obj = new InBitPort(this, "SX05_Obj", -1, 0x16, 5, m_pInPortAttributes + 5);
            SX06_Obj = new InBitPort(this, "SX06_Obj", -1, 0x17, 6, m_pInPortAttributes + 6);
            SX07_Obj = new InBitPort(this, "SX07_Obj", -1, 0x18, 7, m_pInPortAttributes + 7);
            SX08_Obj = new InBitPort(this, "SX08_Obj", -1, 0x19, 8, m_pInPortAttributes + 8);
            SX09_Obj = new InBitPort(this, "SX09_Obj", -1, 0x1A, 9, m_pInPortAttributes + 9);
            SX10_Obj = new InBitPort(this, "SX10_Obj", -1, 0x1B, 10, m_pInPortAttributes + 10);
            SX11_Obj = new InBitPort(this, "SX11_Obj", -1, 0x1C, 11, m_pInPortAttributes + 11);
            SX12_Obj = new InBitPort(this, "SX12_Obj", -1, 0x1D, 12, m_pInPortAttributes + 12);
            SX13_Obj = new InBitPort(this, "SX13_Obj", -1, 0x1E, 13, m_pInPortAttributes + 13);
            SX14_Obj = new InBitPort(this, "SX14_Obj", -1, 0x1F, 14, m_pInPortAttributes + 14);
            SX15_Obj = new InBitPort(this, "SX15_Obj", -1, 0x20, 15, m_pInPortAttributes + 15);
            // Hold-state inputs have -1 for both codes and take slots 104 to 119, one per axis 0
            // to 15.
            Axis0_HoldState_Obj = new InBitPort(this, "Axis0_HoldState_Obj", -1, -1, 104, m_pInPortAttributes + 104);
            Axis1_HoldState_Obj = new InBitPort(this, "Axis1_HoldState_Obj", -1, -1, 105, m_pInPortAttributes + 105);
            Axis2_HoldState_Obj = new InBitPort(this, "Axis2_HoldState_Obj", -1, -1, 106, m_pInPortAttributes + 106);
            Axis3_HoldState_Obj = new InBitPort(this, "Axis3_HoldState_Obj", -1, -1, 107, m_pInPortAttributes + 107);
            Axis4_HoldState_Obj = new InBitPort(this, "Axis4_HoldState_Obj", -1, -1, 108, m_pInPortAttributes + 108);
            Axis5_HoldState_Obj = new InBitPort(this, "Axis5_HoldState_Obj", -1, -1, 109, m_pInPortAttributes + 109);
            Axis6_HoldState_Obj = new InBitPort(this, "Axis6_HoldState_Obj", -1, -1, 110, m_pInPortAttributes + 110);
            Axis7_HoldState_Obj = new InBitPort(this, "Axis7_HoldState_Obj", -1, -1, 111, m_pInPortAttributes + 111);
            Axis8_HoldState_Obj = new InBitPort(this, "Axis8_HoldState_Obj", -1, -1, 112, m_pInPortAttributes + 112);
            Axis9_HoldState_Obj = new InBitPort(this, "Axis9_HoldState_Obj", -1, -1, 113, m_pInPortAttributes + 113);
            Axis10_HoldState_Obj = new InBitPort(this, "Axis10_HoldState_Obj", -1, -1, 114, m_pInPortAttributes + 114);
            Axis11_HoldState_Obj = new InBitPort(this, "Axis11_HoldState_Obj", -1, -1, 115, m_pInPortAttributes + 115);
            Axis12_HoldState_Obj = new InBitPort(this, "Axis12_HoldState_Obj", -1, -1, 116, m_pInPortAttributes + 116);
            Axis13_HoldState_Obj = new InBitPort(this, "Axis13_HoldState_Obj", -1, -1, 117, m_pInPortAttributes + 117);
            Axis14_HoldState_Obj = new InBitPort(this, "Axis14_HoldState_Obj", -1, -1, 118, m_pInPortAttributes + 118);
            Axis15_HoldState_Obj = new InBitPort(this, "Axis15_HoldState_Obj", -1, -1, 119, m_pInPortAttributes + 119);
            // FIn inputs, also with both codes -1, take slots 120 to 143, the highest offsets
            // added to m_pInPortAttributes. The block behind that pointer must therefore hold at
            // least 144 entries for every input to address its own slot.
            FIn0_Obj = new InBitPort(this, "FIn0_Obj", -1, -1, 120, m_pInPortAttributes + 120);
            FIn1_Obj = new InBitPort(this, "FIn1_Obj", -1, -1, 121, m_pInPortAttributes + 121);
            FIn2_Obj = new InBitPort(this, "FIn2_Obj", -1, -1, 122, m_pInPortAttributes + 122);
            FIn3_Obj = new InBitPort(this, "FIn3_Obj", -1, -1, 123, m_pInPortAttributes + 123);
            FIn4_Obj = new InBitPort(this, "FIn4_Obj", -1, -1, 124, m_pInPortAttributes + 124);
            FIn5_Obj = new InBitPort(this, "FIn5_Obj", -1, -1, 125, m_pInPortAttributes + 125);
            FIn6_Obj = new InBitPort(this, "FIn6_Obj", -1, -1, 126, m_pInPortAttributes + 126);
            FIn7_Obj = new InBitPort(this, "FIn7_Obj", -1, -1, 127, m_pInPortAttributes + 127);
            FIn8_Obj = new InBitPort(this, "FIn8_Obj", -1, -1, 128, m_pInPortAttributes + 128);
            FIn9_Obj = new InBitPort(this, "FIn9_Obj", -1, -1, 129, m_pInPortAttributes + 129);
            FIn10_Obj = new InBitPort(this, "FIn10_Obj", -1, -1, 130, m_pInPortAttributes + 130);
            FIn11_Obj = new InBitPort(this, "FIn11_Obj", -1, -1, 131, m_pInPortAttributes + 131);
            FIn12_Obj = new InBitPort(this, "FIn12_Obj", -1, -1, 132, m_pInPortAttributes + 132);
            FIn13_Obj = new InBitPort(this, "FIn13_Obj", -1, -1, 133, m_pInPortAttributes + 133);
            FIn14_Obj = new InBitPort(this, "FIn14_Obj", -1, -1, 134, m_pInPortAttributes + 134);
            FIn15_Obj = new InBitPort(this, "FIn15_Obj", -1, -1, 135, m_pInPortAttributes + 135);
            FIn16_Obj = new InBitPort(this, "FIn16_Obj", -1, -1, 136, m_pInPortAttributes + 136);
            FIn17_Obj = new InBitPort(this, "FIn17_Obj", -1, -1, 137, m_pInPortAttributes + 137);
            FIn18_Obj = new InBitPort(this, "FIn18_Obj", -1, -1, 138, m_pInPortAttributes + 138);
            FIn19_Obj = new InBitPort(this, "FIn19_Obj", -1, -1, 139, m_pInPortAttributes + 139);
            FIn20_Obj = new InBitPort(this, "FIn20_Obj", -1, -1, 140, m_pInPortAttributes + 140);
            FIn21_Obj = new InBitPort(this, "FIn21_Obj", -1, -1, 141, m_pInPortAttributes + 141);
            FIn22_Obj = new InBitPort(this, "FIn22_Obj", -1, -1, 142, m_pInPortAttributes + 142);
            FIn23_Obj = new InBitPort(this, "FIn23_Obj", -1, -1, 143, m_pInPortAttributes + 143);
            // Output ports pass null in place of an attribute pointer. For the Enable, On,
            // AlarmReset, HoldEnable and FOut groups both code positions are -1, so the last
            // number is the only per-port value; Enable outputs for axes 0 to 7 use 0x10 to 0x17
            // (16 to 23).
            Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, -1, 0x10, null);
            Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, -1, 0x11, null);
            Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, -1, 0x12, null);
            Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, -1, 0x13, null);
            Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, -1, 0x14, null);
            Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, -1, 0x15, null);
            Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, -1, 0x16, null);
            Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, -1, 0x17, null);
            // Axes 8 to 15 do not continue at 24; their Enable numbers jump to 0x30 to 0x37 (48 to
            // 55), past the range 24 to 47 taken by the axis 0 to 7 On outputs, the axis 0 to 7
            // alarm resets and Y00 to Y07.
            Axis8_Enable_Obj = new OutBitPort(this, "Axis8_Enable_Obj", -1, -1, 0x30, null);
            Axis9_Enable_Obj = new OutBitPort(this, "Axis9_Enable_Obj", -1, -1, 0x31, null);
            Axis10_Enable_Obj = new OutBitPort(this, "Axis10_Enable_Obj", -1, -1, 0x32, null);
            Axis11_Enable_Obj = new OutBitPort(this, "Axis11_Enable_Obj", -1, -1, 0x33, null);
            Axis12_Enable_Obj = new OutBitPort(this, "Axis12_Enable_Obj", -1, -1, 0x34, null);
            Axis13_Enable_Obj = new OutBitPort(this, "Axis13_Enable_Obj", -1, -1, 0x35, null);
            Axis14_Enable_Obj = new OutBitPort(this, "Axis14_Enable_Obj", -1, -1, 0x36, null);
            Axis15_Enable_Obj = new OutBitPort(this, "Axis15_Enable_Obj", -1, -1, 0x37, null);
            // On outputs: axes 0 to 7 at 0x18 to 0x1F (24 to 31), axes 8 to 15 at 0x38 to 0x3F (56
            // to 63).
            Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, -1, 0x18, null);
            Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, -1, 0x19, null);
            Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, -1, 0x1a, null);
            Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, -1, 0x1b, null);
            Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, -1, 0x1c, null);
            Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, -1, 0x1d, null);
            Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, -1, 0x1e, null);
            Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, -1, 0x1f, null);
            Axis8_On_Obj = new OutBitPort(this, "Axis8_On_Obj", -1, -1, 0x38, null);
            Axis9_On_Obj = new OutBitPort(this, "Axis9_On_Obj", -1, -1, 0x39, null);
            Axis10_On_Obj = new OutBitPort(this, "Axis10_On_Obj", -1, -1, 0x3a, null);
            Axis11_On_Obj = new OutBitPort(this, "Axis11_On_Obj", -1, -1, 0x3b, null);
            Axis12_On_Obj = new OutBitPort(this, "Axis12_On_Obj", -1, -1, 0x3c, null);
            Axis13_On_Obj = new OutBitPort(this, "Axis13_On_Obj", -1, -1, 0x3d, null);
            Axis14_On_Obj = new OutBitPort(this, "Axis14_On_Obj", -1, -1, 0x3e, null);
            Axis15_On_Obj = new OutBitPort(this, "Axis15_On_Obj", -1, -1, 0x3f, null);
            // Y00 to Y07 take first codes 0x50 to 0x57, second codes 0x2C to 0x33 and last numbers
            // 0x28 to 0x2F (40 to 47); 0x28 is also the value PortPrefixBases stores for the Y
            // prefix. In this group the second code is the last number plus 4, e.g. Y03 has 0x2F =
            // 47 and 0x2B = 43.
            Y00_Obj = new OutBitPort(this, "Y00_Obj", 0x50, 0x2c, 0x28, null);
            Y01_Obj = new OutBitPort(this, "Y01_Obj", 0x51, 0x2d, 0x29, null);
            Y02_Obj = new OutBitPort(this, "Y02_Obj", 0x52, 0x2e, 0x2a, null);
            Y03_Obj = new OutBitPort(this, "Y03_Obj", 0x53, 0x2f, 0x2b, null);
            Y04_Obj = new OutBitPort(this, "Y04_Obj", 0x54, 0x30, 0x2c, null);
            Y05_Obj = new OutBitPort(this, "Y05_Obj", 0x55, 0x31, 0x2d, null);
            Y06_Obj = new OutBitPort(this, "Y06_Obj", 0x56, 0x32, 0x2e, null);
            Y07_Obj = new OutBitPort(this, "Y07_Obj", 0x57, 0x33, 0x2f, null);
            // Y08 to Y15 keep consecutive first and second codes (0x58 to 0x5F and 0x34 to 0x3B)
            // but their last numbers jump to 0x48 to 0x4F (72 to 79), so the plus-4 relation does
            // not hold here: Y08 has second code 52 and last number 72.
            Y08_Obj = new OutBitPort(this, "Y08_Obj", 0x58, 0x34, 0x48, null);
            Y09_Obj = new OutBitPort(this, "Y09_Obj", 0x59, 0x35, 0x49, null);
            Y10_Obj = new OutBitPort(this, "Y10_Obj", 0x5A, 0x36, 0x4A, null);
            Y11_Obj = new OutBitPort(this, "Y11_Obj", 0x5B, 0x37, 0x4B, null);
            Y12_Obj = new OutBitPort(this, "Y12_Obj", 0x5C, 0x38, 0x4C, null);
            Y13_Obj = new OutBitPort(this, "Y13_Obj", 0x5D, 0x39, 0x4D, null);
            Y14_Obj = new OutBitPort(this, "Y14_Obj", 0x5E, 0x3A, 0x4E, null);
            Y15_Obj = new OutBitPort(this, "Y15_Obj", 0x5F, 0x3B, 0x4F, null);
            // Y16 and Y17 are written in decimal, 80 and 81, which are 0x50 and 0x51; their second
            // codes 0x54 and 0x55 are again the last number plus 4.
            Y16_Obj = new OutBitPort(this, "Y16_Obj", 0x60, 0x54, 80, null);
            Y17_Obj = new OutBitPort(this, "Y17_Obj", 0x61, 0x55, 81, null);
            // SY outputs take last numbers 0 to 15, second codes 0x10 to 0x1F (last number plus
            // 16) and first codes 0x40 to 0x4F, which run straight on into Y00's first code 0x50.
            SY00_Obj = new OutBitPort(this, "SY00_Obj", 0x40, 0x10, 0, null);
            SY01_Obj = new OutBitPort(this, "SY01_Obj", 0x41, 0x11, 1, null);
            SY02_Obj = new OutBitPort(this, "SY02_Obj", 0x42, 0x12, 2, null);
            SY03_Obj = new OutBitPort(this, "SY03_Obj", 0x43, 0x13, 3, null);
            SY04_Obj = new OutBitPort(this, "SY04_Obj", 0x44, 0x14, 4, null);
            SY05_Obj = new OutBitPort(this, "SY05_Obj", 0x45, 0x15, 5, null);
            SY06_Obj = new OutBitPort(this, "SY06_Obj", 0x46, 0x16, 6, null);
            SY07_Obj = new OutBitPort(this, "SY07_Obj", 0x47, 0x17, 7, null);
            SY08_Obj = new OutBitPort(this, "SY08_Obj", 0x48, 0x18, 8, null);
            SY09_Obj = new OutBitPort(this, "SY09_Obj", 0x49, 0x19, 9, null);
            SY10_Obj = new OutBitPort(this, "SY10_Obj", 0x4A, 0x1A, 10, null);
            SY11_Obj = new OutBitPort(this, "SY11_Obj", 0x4B, 0x1B, 11, null);
            SY12_Obj = new OutBitPort(this, "SY12_Obj", 0x4C, 0x1C, 12, null);
            SY13_Obj = new OutBitPort(this, "SY13_Obj", 0x4D, 0x1D, 13, null);
            SY14_Obj = new OutBitPort(this, "SY14_Obj", 0x4E, 0x1E, 14, null);
            SY15_Obj = new OutBitPort(this, "SY15_Obj", 0x4F, 0x1F, 15, null);
            // Alarm-reset outputs: axes 0 to 7 at 0x20 to 0x27 (32 to 39), axes 8 to 15 at 0x40 to
            // 0x47 (64 to 71).
            Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, -1, 0x20, null);
            Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, -1, 0x21, null);
            Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, -1, 0x22, null);
            Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, -1, 0x23, null);
            Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, -1, 0x24, null);
            Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, -1, 0x25, null);
            Axis6_AlarmReset_Obj = new OutBitPort(this, "Axis6_AlarmReset_Obj", -1, -1, 0x26, null);
            Axis7_AlarmReset_Obj = new OutBitPort(this, "Axis7_AlarmReset_Obj", -1, -1, 0x27, null);
            Axis8_AlarmReset_Obj = new OutBitPort(this, "Axis8_AlarmReset_Obj", -1, -1, 0x40, null);
            Axis9_AlarmReset_Obj = new OutBitPort(this, "Axis9_AlarmReset_Obj", -1, -1, 0x41, null);
            Axis10_AlarmReset_Obj = new OutBitPort(this, "Axis10_AlarmReset_Obj", -1, -1, 0x42, null);
            Axis11_AlarmReset_Obj = new OutBitPort(this, "Axis11_AlarmReset_Obj", -1, -1, 0x43, null);
            Axis12_AlarmReset_Obj = new OutBitPort(this, "Axis12_AlarmReset_Obj", -1, -1, 0x44, null);
            Axis13_AlarmReset_Obj = new OutBitPort(this, "Axis13_AlarmReset_Obj", -1, -1, 0x45, null);
            Axis14_AlarmReset_Obj = new OutBitPort(this, "Axis14_AlarmReset_Obj", -1, -1, 0x46, null);
            Axis15_AlarmReset_Obj = new OutBitPort(this, "Axis15_AlarmReset_Obj", -1, -1, 0x47, null);
            // Hold-enable outputs run 0x58 to 0x67 (88 to 103) with no gap: the decimal 90 for
            // axis 2 is 0x5A and the decimal 100 for axis 12 is 0x64. Taken together the output
            // numbers cover 0 to 81 and 88 to 111, each used once, leaving 82 to 87 unassigned;
            // reusing a number would give two output properties the same last number.
            Axis0_HoldEnable_Obj = new OutBitPort(this, "Axis0_HoldEnable_Obj", -1, -1, 0x58, null);
            Axis1_HoldEnable_Obj = new OutBitPort(this, "Axis1_HoldEnable_Obj", -1, -1, 0x59, null);
            Axis2_HoldEnable_Obj = new OutBitPort(this, "Axis2_HoldEnable_Obj", -1, -1, 90, null);
            Axis3_HoldEnable_Obj = new OutBitPort(this, "Axis3_HoldEnable_Obj", -1, -1, 0x5b, null);
            Axis4_HoldEnable_Obj = new OutBitPort(this, "Axis4_HoldEnable_Obj", -1, -1, 0x5c, null);
            Axis5_HoldEnable_Obj = new OutBitPort(this, "Axis5_HoldEnable_Obj", -1, -1, 0x5d, null);
            Axis6_HoldEnable_Obj = new OutBitPort(this, "Axis6_HoldEnable_Obj", -1, -1, 0x5e, null);
            Axis7_HoldEnable_Obj = new OutBitPort(this, "Axis7_HoldEnable_Obj", -1, -1, 0x5f, null);
            Axis8_HoldEnable_Obj = new OutBitPort(this, "Axis8_HoldEnable_Obj", -1, -1, 0x60, null);
            Axis9_HoldEnable_Obj = new OutBitPort(this, "Axis9_HoldEnable_Obj", -1, -1, 0x61, null);
            Axis10_HoldEnable_Obj = new OutBitPort(this, "Axis10_HoldEnable_Obj", -1, -1, 0x62, null);
            Axis11_HoldEnable_Obj = new OutBitPort(this, "Axis11_HoldEnable_Obj", -1, -1, 0x63, null);
            Axis12_HoldEnable_Obj = new OutBitPort(this, "Axis12_HoldEnable_Obj", -1, -1, 100, null);
            Axis13_HoldEnable_Obj = new OutBitPort(this, "Axis13_HoldEnable_Obj", -1, -1, 0x65, null);
            Axis14_HoldEnable_Obj = new OutBitPort(this, "Axis14_HoldEnable_Obj", -1, -1, 0x66, null);
            Axis15_HoldEnable_Obj = new OutBitPort(this, "Axis15_HoldEnable_Obj", -1, -1, 0x67, null);
            // FOut outputs use 0x68 to 0x6F (104 to 111); the decimal 110 for FOut6 is 0x6E,
            // keeping the run continuous.
            FOut0_Obj = new OutBitPort(this, "FOut0_Obj", -1, -1, 0x68, null);
            FOut1_Obj = new OutBitPort(this, "FOut1_Obj", -1, -1, 0x69, null);
            FOut2_Obj = new OutBitPort(this, "FOut2_Obj", -1, -1, 0x6a, null);
            FOut3_Obj = new OutBitPort(this, "FOut3_Obj", -1, -1, 0x6b, null);
            FOut4_Obj = new OutBitPort(this, "FOut4_Obj", -1, -1, 0x6c, null);
            FOut5_Obj = new OutBitPort(this, "FOut5_Obj", -1, -1, 0x6d, null);
            FOut6_Obj = new OutBitPort(this, "FOut6_Obj", -1, -1, 110, null);
            FOut7_Obj = new OutBitPort(this, "FOut7_Obj", -1, -1, 0x6f, null);

            // Three analog inputs follow. The pulse count is the only one with 4 as its fifth
            // argument and an upper bound of 4.294967295E+09, which is 2^32 - 1, the largest
            // unsigned 32-bit value; the ratio and axis-number inputs pass 1 there and an upper
            // bound of 10.0. Their third arguments, 0, 1 and 2, differ per input.
            Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 0, 6, 4, false, 0L, 0L, 0.0, 4.294967295E+09);
            Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 1, 10, 1, false, 0L, 0L, 0.0, 10.0);
            Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 2, 11, 1, false, 0L, 0L, 0.0, 10.0);
            // The single analog output, constructed with a 0.0 to 10.0 range; AVC and AVC_Raw
            // below both read and write through this one object.
            AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0, 6, 2, false, 0.0, 10.0);

            // The feature objects are created only after every port property has been assigned, so
            // each receives a controller whose port objects already exist. Each is stored in its
            // public field first and then passed to Add.
            this.DemarcateCurve = new DemarcateCurve(this);
            this.Add(this.DemarcateCurve);

            this.Follow = new Follow(this);
            this.Add(this.Follow);

            this.HoldTime = new HoldTime(this);
            this.Add(this.HoldTime);

            this.LambdaPlc = new LambdaPLC(this);
            this.Add(this.LambdaPlc);
            this.Latch = new Latch(this);
            this.Add(this.Latch);

            this.LDFlyCut = new LDFlyCut(this);
            this.Add(this.LDFlyCut);

            this.SendTotalPulse = new SendTotalPulse(this);
            this.Add(this.SendTotalPulse);
        }

        /// <summary>
        /// Resolves a short port name such as "X05" to its port object. It appends "_Obj" and reads
        /// that property by reflection, so it finds every bit port declared with the Name and
        /// Name_Obj pair, including ports added later under the same naming.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            // GetType() returns the runtime type, so properties of a subclass are found as well.
            // The lookup is case-sensitive, so "x05" finds nothing, and it sits outside the try,
            // unlike in SetPortEmulate.
            PropertyInfo portInfo = this.GetType().GetProperty(port + "_Obj");
            try
            {
                // An unknown name leaves portInfo null, so this call throws a
                // NullReferenceException; a property whose value is not a BitPort makes the cast
                // throw instead. Both are caught below. Passing "X05_Obj" looks up "X05_Obj_Obj"
                // and fails the same way.
                return (BitPort)portInfo.GetValue(this, null);
            }
            catch (Exception e)
            {
                // Any failure is rethrown as a plain Exception whose text is a fixed prefix, the
                // port name and the original message. The original exception is not attached as
                // InnerException, so its type and stack trace do not reach the caller.
                throw new Exception("设置" + port + "失败，" + e.Message);
            }
        }

        /// <summary>
        /// Unlike GetBitPort, this takes the full property name including the suffix, e.g.
        /// "X05_Obj". Passing "X05" finds the bool property instead, its boxed value fails the cast
        /// to BitPort, and the call ends in the wrapped Exception.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                // Both the lookup and the cast are inside the try here, so a null name, which
                // makes GetProperty throw ArgumentNullException, is reported through the same
                // wrapped Exception.
                PropertyInfo portInfo = this.GetType().GetProperty(port);
                BitPort bit = (BitPort)portInfo.GetValue(this, null);
                // Emulate gets one of three states: EMULATE_NULL clears it to null, EMULATE_OFF
                // sets false, and every other value, including one cast from an undefined number,
                // sets true.
                if (emulate == EMULATE_STATE.EMULATE_NULL) bit.Emulate = null;
                else bit.Emulate = (emulate == EMULATE_STATE.EMULATE_OFF ? false : true);
            }
            catch (Exception e)
            {
                // Same wrapping and same fixed prefix text as GetBitPort, so the message alone
                // does not tell which of the two methods failed.
                throw new Exception("设置" + port + "失败，" + e.Message);
            }
        }

        #region X Y映射的端口号
        /// <summary>
        /// Static map from a port prefix letter to a base number: X maps to 0x30 (48), the slot of
        /// X00, and Y maps to 0x28 (40), the last number given to Y00. Being static, one map is
        /// shared by every instance of this controller.
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases { get; set; }

        /// <summary>
        /// The static constructor runs once, before the first instance is created or any static
        /// member is used, so the map is filled before any instance constructor body of this class
        /// executes.
        /// </summary>
        static LD21B_04_SV()
        {
            PortPrefixBases = new Dictionary<string, int>();
            // Dictionary.Add throws on a duplicate key, so each prefix can be added only once
            // here.
            PortPrefixBases.Add("X", 0x30);
            PortPrefixBases.Add("Y", 0x28);
        }
        #endregion

        /// <summary>
        /// Returns an offset for a short X or Y port name and -1 for everything else. The result
        /// comes from PortOffset, a dictionary this class reads but does not fill, keyed by the
        /// name with "_Obj" appended.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // This first filter accepts any public property name on the runtime type, not only
            // ports: "X05" passes because the bool property X05 exists, while "X38" fails here and
            // returns -1. A null name makes GetProperty throw, and nothing in this method catches
            // it.
            if (this.GetType().GetProperty(portName) == null)
                return -1;
            // Only names starting with X or Y reach the dictionary, so "SX00", "SY03", "FIn0" and
            // every axis port return -1 even though their properties exist. The test is
            // prefix-only, so "X05_Obj" also passes, but it then looks up "X05_Obj_Obj".
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                // The suffix is added here because the dictionary lookup uses the _Obj name while
                // callers pass the short name.
                string portObjName = portName + "_Obj";
                // A name that passes both checks but has no entry falls through to the final -1,
                // so -1 covers a missing property, a wrong prefix and a missing entry alike.
                if (PortOffset.ContainsKey(portObjName) == true)
                    return PortOffset[portObjName];
            }
            return -1;
        }

        #region InBitPortAttribute
        /// <summary>
        /// Each bit port is declared as a pair: the _Obj property holding the port object, tagged
        /// with BitPortAttr, and a same-named property without the suffix that forwards to it.
        /// Handwheel inputs are tagged (false, true, false); the _Obj setter is private, so only
        /// this class can replace the object.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }
        /// <summary>
        /// Reads Value from the port object on each access. The private setter has an empty body,
        /// so even code inside this class that assigns to the property changes nothing; input
        /// values come only from the port object.
        /// </summary>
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

        /// <summary>
        /// Ratio inputs carry the same attribute values as the axis-select inputs above them,
        /// (false, true, false), and are visible.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }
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
        /// Alarm inputs are tagged (false, false, false), the same as zero, hold-state and FIn
        /// inputs; among the inputs only the handwheel, X and SX groups set any of the three flags.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Alarm_Obj { get; private set; }
        public bool Axis0_Alarm { get { return Axis0_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Alarm_Obj { get; private set; }
        public bool Axis1_Alarm { get { return Axis1_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Alarm_Obj { get; private set; }
        public bool Axis2_Alarm { get { return Axis2_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Alarm_Obj { get; private set; }
        public bool Axis3_Alarm { get { return Axis3_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Alarm_Obj { get; private set; }
        public bool Axis4_Alarm { get { return Axis4_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Alarm_Obj { get; private set; }
        public bool Axis5_Alarm { get { return Axis5_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Alarm_Obj { get; private set; }
        public bool Axis6_Alarm { get { return Axis6_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Alarm_Obj { get; private set; }
        public bool Axis7_Alarm { get { return Axis7_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// Axis 8 to 15 alarm properties follow the same pattern; their port objects use slots 80
        /// to 87.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Alarm_Obj { get; private set; }
        public bool Axis8_Alarm { get { return Axis8_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_Alarm_Obj { get; private set; }
        public bool Axis9_Alarm { get { return Axis9_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_Alarm_Obj { get; private set; }
        public bool Axis10_Alarm { get { return Axis10_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_Alarm_Obj { get; private set; }
        public bool Axis11_Alarm { get { return Axis11_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_Alarm_Obj { get; private set; }
        public bool Axis12_Alarm { get { return Axis12_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_Alarm_Obj { get; private set; }
        public bool Axis13_Alarm { get { return Axis13_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_Alarm_Obj { get; private set; }
        public bool Axis14_Alarm { get { return Axis14_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_Alarm_Obj { get; private set; }
        public bool Axis15_Alarm { get { return Axis15_Alarm_Obj.Value; } private set { } }


        /// <summary>
        /// Zero inputs expose one bool per axis 0 to 15, backed by slots 40 to 47 and 88 to 95.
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
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Zero_Obj { get; private set; }
        public bool Axis8_Zero { get { return Axis8_Zero_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_Zero_Obj { get; private set; }
        public bool Axis9_Zero { get { return Axis9_Zero_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_Zero_Obj { get; private set; }
        public bool Axis10_Zero { get { return Axis10_Zero_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_Zero_Obj { get; private set; }
        public bool Axis11_Zero { get { return Axis11_Zero_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_Zero_Obj { get; private set; }
        public bool Axis12_Zero { get { return Axis12_Zero_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_Zero_Obj { get; private set; }
        public bool Axis13_Zero { get { return Axis13_Zero_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_Zero_Obj { get; private set; }
        public bool Axis14_Zero { get { return Axis14_Zero_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_Zero_Obj { get; private set; }
        public bool Axis15_Zero { get { return Axis15_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// X inputs, together with SX, are the only bit ports whose first attribute flag is true.
        /// GetPortOffset accepts these short names, X00 to X37, because they begin with X.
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

        /// <summary>
        /// X16 to X23 continue the same pairing, backed by slots 64 to 71.
        /// </summary>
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

        /// <summary>
        /// X24 to X31 occupy slots 72 to 79, the last of the run whose first code is the slot minus
        /// 16.
        /// </summary>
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
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X28_Obj { get; private set; }
        public bool X28 { get { return X28_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X29_Obj { get; private set; }
        public bool X29 { get { return X29_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X30_Obj { get; private set; }
        public bool X30 { get { return X30_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X31_Obj { get; private set; }
        public bool X31 { get { return X31_Obj.Value; } private set { } }

        /// <summary>
        /// X32 to X37 are backed by slots 96 to 101, separated from X31 by the axis 8 to 15 alarm
        /// and zero slots.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X32_Obj { get; private set; }
        public bool X32 { get { return X32_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X33_Obj { get; private set; }
        public bool X33 { get { return X33_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X34_Obj { get; private set; }
        public bool X34 { get { return X34_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X35_Obj { get; private set; }
        public bool X35 { get { return X35_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X36_Obj { get; private set; }
        public bool X36 { get { return X36_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X37_Obj { get; private set; }
        public bool X37 { get { return X37_Obj.Value; } private set { } }
        /// <summary>
        /// SX inputs are tagged IsVisibility = false; the SY outputs are the only other group with
        /// that setting, every other bit port sets it true. Their names start with S, so
        /// GetPortOffset returns -1 for them.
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
        /// Hold-state inputs read slots 104 to 119 and had both codes set to -1 in the constructor.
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
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_HoldState_Obj { get; private set; }
        public bool Axis8_HoldState { get { return Axis8_HoldState_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_HoldState_Obj { get; private set; }
        public bool Axis9_HoldState { get { return Axis9_HoldState_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_HoldState_Obj { get; private set; }
        public bool Axis10_HoldState { get { return Axis10_HoldState_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_HoldState_Obj { get; private set; }
        public bool Axis11_HoldState { get { return Axis11_HoldState_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_HoldState_Obj { get; private set; }
        public bool Axis12_HoldState { get { return Axis12_HoldState_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_HoldState_Obj { get; private set; }
        public bool Axis13_HoldState { get { return Axis13_HoldState_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_HoldState_Obj { get; private set; }
        public bool Axis14_HoldState { get { return Axis14_HoldState_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_HoldState_Obj { get; private set; }
        public bool Axis15_HoldState { get { return Axis15_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// FIn inputs read slots 120 to 143; like hold state they were built with both codes -1.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn0_Obj { get; private set; }
        public bool FIn0 { get { return FIn0_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn1_Obj { get; private set; }
        public bool FIn1 { get { return FIn1_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn2_Obj { get; private set; }
        public bool FIn2 { get { return FIn2_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn3_Obj { get; private set; }
        public bool FIn3 { get { return FIn3_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn4_Obj { get; private set; }
        public bool FIn4 { get { return FIn4_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn5_Obj { get; private set; }
        public bool FIn5 { get { return FIn5_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn6_Obj { get; private set; }
        public bool FIn6 { get { return FIn6_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn7_Obj { get; private set; }
        public bool FIn7 { get { return FIn7_Obj.Value; } private set { } }

        /// <summary>
        /// FIn8 onward continue the same pairing up to FIn23.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn8_Obj { get; private set; }
        public bool FIn8 { get { return FIn8_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn9_Obj { get; private set; }
        public bool FIn9 { get { return FIn9_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn10_Obj { get; private set; }
        public bool FIn10 { get { return FIn10_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn11_Obj { get; private set; }
        public bool FIn11 { get { return FIn11_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn12_Obj { get; private set; }
        public bool FIn12 { get { return FIn12_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn13_Obj { get; private set; }
        public bool FIn13 { get { return FIn13_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn14_Obj { get; private set; }
        public bool FIn14 { get { return FIn14_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn15_Obj { get; private set; }
        public bool FIn15 { get { return FIn15_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn16_Obj { get; private set; }
        public bool FIn16 { get { return FIn16_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn17_Obj { get; private set; }
        public bool FIn17 { get { return FIn17_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn18_Obj { get; private set; }
        public bool FIn18 { get { return FIn18_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn19_Obj { get; private set; }
        public bool FIn19 { get { return FIn19_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn20_Obj { get; private set; }
        public bool FIn20 { get { return FIn20_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn21_Obj { get; private set; }
        public bool FIn21 { get { return FIn21_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn22_Obj { get; private set; }
        public bool FIn22 { get { return FIn22_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn23_Obj { get; private set; }
        public bool FIn23 { get { return FIn23_Obj.Value; } private set { } }
        #endregion
        #region OutBitPortAttribute
        /// <summary>
        /// Output pairs differ from inputs in two ways: the _Obj property has a public setter, so
        /// code outside the class can swap the port object, and the bool property's setter writes
        /// through to that object.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_Enable_Obj { get; set; }
        /// <summary>
        /// Reading returns the port object's current Value and writing stores into it; the bool
        /// property holds no state of its own, so after Axis0_Enable_Obj is replaced, Axis0_Enable
        /// reads and writes the new object.
        /// </summary>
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
        //可扩展轴占用端口偏移 < 64        
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_Enable_Obj { get; set; }
        /// <summary>
        /// Axis 8's enable object was given number 0x30 (48), the first of the 48 to 55 block used
        /// by axes 8 to 15.
        /// </summary>
        public bool Axis8_Enable { get { return Axis8_Enable_Obj.Value; } set { Axis8_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_Enable_Obj { get; set; }
        public bool Axis9_Enable { get { return Axis9_Enable_Obj.Value; } set { Axis9_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_Enable_Obj { get; set; }
        public bool Axis10_Enable { get { return Axis10_Enable_Obj.Value; } set { Axis10_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_Enable_Obj { get; set; }
        public bool Axis11_Enable { get { return Axis11_Enable_Obj.Value; } set { Axis11_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_Enable_Obj { get; set; }
        public bool Axis12_Enable { get { return Axis12_Enable_Obj.Value; } set { Axis12_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_Enable_Obj { get; set; }
        public bool Axis13_Enable { get { return Axis13_Enable_Obj.Value; } set { Axis13_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_Enable_Obj { get; set; }
        public bool Axis14_Enable { get { return Axis14_Enable_Obj.Value; } set { Axis14_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_Enable_Obj { get; set; }
        public bool Axis15_Enable { get { return Axis15_Enable_Obj.Value; } set { Axis15_Enable_Obj.Value = value; } }

        /// <summary>
        /// On outputs pair with numbers 24 to 31 here and 56 to 63 for axes 8 to 15 below.
        /// </summary>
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
        //可扩展轴占用端口偏移 < 64        
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_On_Obj { get; set; }
        /// <summary>
        /// Axis 8's On object uses 0x38 (56); axes 8 to 15 fill 56 to 63, directly below the axis 8
        /// alarm-reset number 64.
        /// </summary>
        public bool Axis8_On { get { return Axis8_On_Obj.Value; } set { Axis8_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_On_Obj { get; set; }
        public bool Axis9_On { get { return Axis9_On_Obj.Value; } set { Axis9_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_On_Obj { get; set; }
        public bool Axis10_On { get { return Axis10_On_Obj.Value; } set { Axis10_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_On_Obj { get; set; }
        public bool Axis11_On { get { return Axis11_On_Obj.Value; } set { Axis11_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_On_Obj { get; set; }
        public bool Axis12_On { get { return Axis12_On_Obj.Value; } set { Axis12_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_On_Obj { get; set; }
        public bool Axis13_On { get { return Axis13_On_Obj.Value; } set { Axis13_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_On_Obj { get; set; }
        public bool Axis14_On { get { return Axis14_On_Obj.Value; } set { Axis14_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_On_Obj { get; set; }
        public bool Axis15_On { get { return Axis15_On_Obj.Value; } set { Axis15_On_Obj.Value = value; } }

        /// <summary>
        /// Y outputs are the only outputs whose names GetPortOffset passes on to PortOffset; what
        /// it returns for them is whatever that dictionary holds under the _Obj name.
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
        /// Y08 to Y15 are backed by numbers 72 to 79.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y08_Obj { get; set; }
        public bool Y08 { get { return Y08_Obj.Value; } set { Y08_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y09_Obj { get; set; }
        public bool Y09 { get { return Y09_Obj.Value; } set { Y09_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y10_Obj { get; set; }
        public bool Y10 { get { return Y10_Obj.Value; } set { Y10_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y11_Obj { get; set; }
        public bool Y11 { get { return Y11_Obj.Value; } set { Y11_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y12_Obj { get; set; }
        public bool Y12 { get { return Y12_Obj.Value; } set { Y12_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y13_Obj { get; set; }
        public bool Y13 { get { return Y13_Obj.Value; } set { Y13_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y14_Obj { get; set; }
        public bool Y14 { get { return Y14_Obj.Value; } set { Y14_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y15_Obj { get; set; }
        public bool Y15 { get { return Y15_Obj.Value; } set { Y15_Obj.Value = value; } }

        /// <summary>
        /// Y16 and Y17, numbers 80 and 81, are the last Y outputs; the numbers 82 to 87 after them
        /// are not given to any output.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y16_Obj { get; set; }
        public bool Y16 { get { return Y16_Obj.Value; } set { Y16_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y17_Obj { get; set; }
        public bool Y17 { get { return Y17_Obj.Value; } set { Y17_Obj.Value = value; } }

        /// <summary>
        /// SY outputs are hidden (IsVisibility = false) like the SX inputs and use the lowest
        /// output numbers, 0 to 15. GetPortOffset returns -1 for them because their names begin
        /// with S.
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

        /// <summary>
        /// SY08 to SY15 map to numbers 8 to 15.
        /// </summary>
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
        /// Alarm-reset outputs for axes 0 to 7 use numbers 32 to 39, and like every output wrapper
        /// the bool setter writes straight to the port object.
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
        /// Axis 8 to 15 alarm resets sit at 64 to 71, the first axis outputs numbered at or above
        /// 64.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_AlarmReset_Obj { get; set; }
        public bool Axis8_AlarmReset { get { return Axis8_AlarmReset_Obj.Value; } set { Axis8_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_AlarmReset_Obj { get; set; }
        public bool Axis9_AlarmReset { get { return Axis9_AlarmReset_Obj.Value; } set { Axis9_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_AlarmReset_Obj { get; set; }
        public bool Axis10_AlarmReset { get { return Axis10_AlarmReset_Obj.Value; } set { Axis10_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_AlarmReset_Obj { get; set; }
        public bool Axis11_AlarmReset { get { return Axis11_AlarmReset_Obj.Value; } set { Axis11_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_AlarmReset_Obj { get; set; }
        public bool Axis12_AlarmReset { get { return Axis12_AlarmReset_Obj.Value; } set { Axis12_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_AlarmReset_Obj { get; set; }
        public bool Axis13_AlarmReset { get { return Axis13_AlarmReset_Obj.Value; } set { Axis13_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_AlarmReset_Obj { get; set; }
        public bool Axis14_AlarmReset { get { return Axis14_AlarmReset_Obj.Value; } set { Axis14_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_AlarmReset_Obj { get; set; }
        public bool Axis15_AlarmReset { get { return Axis15_AlarmReset_Obj.Value; } set { Axis15_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// Hold-enable outputs use numbers 88 to 103, one per axis 0 to 15.
        /// </summary>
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
        /// Axis 8's hold-enable object uses 0x60 (96), continuing the unbroken 88 to 103 run rather
        /// than jumping as the Enable and On groups do.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_HoldEnable_Obj { get; set; }
        public bool Axis8_HoldEnable { get { return Axis8_HoldEnable_Obj.Value; } set { Axis8_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_HoldEnable_Obj { get; set; }
        public bool Axis9_HoldEnable { get { return Axis9_HoldEnable_Obj.Value; } set { Axis9_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_HoldEnable_Obj { get; set; }
        public bool Axis10_HoldEnable { get { return Axis10_HoldEnable_Obj.Value; } set { Axis10_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_HoldEnable_Obj { get; set; }
        public bool Axis11_HoldEnable { get { return Axis11_HoldEnable_Obj.Value; } set { Axis11_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_HoldEnable_Obj { get; set; }
        public bool Axis12_HoldEnable { get { return Axis12_HoldEnable_Obj.Value; } set { Axis12_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_HoldEnable_Obj { get; set; }
        public bool Axis13_HoldEnable { get { return Axis13_HoldEnable_Obj.Value; } set { Axis13_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_HoldEnable_Obj { get; set; }
        public bool Axis14_HoldEnable { get { return Axis14_HoldEnable_Obj.Value; } set { Axis14_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_HoldEnable_Obj { get; set; }
        public bool Axis15_HoldEnable { get { return Axis15_HoldEnable_Obj.Value; } set { Axis15_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// FOut outputs use 104 to 111, the highest output numbers in this class.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut0_Obj { get; set; }
        public bool FOut0 { get { return FOut0_Obj.Value; } set { FOut0_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut1_Obj { get; set; }
        public bool FOut1 { get { return FOut1_Obj.Value; } set { FOut1_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut2_Obj { get; set; }
        public bool FOut2 { get { return FOut2_Obj.Value; } set { FOut2_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut3_Obj { get; set; }
        public bool FOut3 { get { return FOut3_Obj.Value; } set { FOut3_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut4_Obj { get; set; }
        public bool FOut4 { get { return FOut4_Obj.Value; } set { FOut4_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut5_Obj { get; set; }
        public bool FOut5 { get { return FOut5_Obj.Value; } set { FOut5_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut6_Obj { get; set; }
        public bool FOut6 { get { return FOut6_Obj.Value; } set { FOut6_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut7_Obj { get; set; }
        public bool FOut7 { get { return FOut7_Obj.Value; } set { FOut7_Obj.Value = value; } }
        #endregion
        #region InAnalogPort
        /// <summary>
        /// Analog inputs expose only a getter on the value wrapper, and the _Obj setter is private,
        /// as for bit inputs.
        /// </summary>
        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
        /// <summary>
        /// Int64Value is narrowed to int. In the default unchecked context the low 32 bits are
        /// kept, so a count of 4294967295, the port's upper bound, reads as -1, and any count above
        /// 2147483647 comes out negative.
        /// </summary>
        public int Handwheel_PulseCount { get { return (int)Handwheel_PulseCount_Obj.Int64Value; } }

        /// <summary>
        /// The ratio exists both as this analog value and as the eight bits Handwheel_Ratio0 to
        /// Handwheel_Ratio7; they are separate port objects, and nothing in this class links one to
        /// the other.
        /// </summary>
        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        /// <summary>
        /// With the port's range of 0 to 10, the value fits in an int without change.
        /// </summary>
        public int Handwheel_Ratio { get { return (int)Handwheel_Ratio_Obj.Int64Value; } }

        /// <summary>
        /// Likewise the axis number is separate from the bits Handwheel_Axis0 to Handwheel_Axis7,
        /// each with its own port object.
        /// </summary>
        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
        /// <summary>
        /// Also 0 to 10; Handwheel_None below treats 0 as a special value.
        /// </summary>
        public int Handwheel_AxisNo { get { return (int)Handwheel_AxisNo_Obj.Int64Value; } }
        #endregion
        #region OutAnalogPort
        /// <summary>
        /// Reads and writes the analog output as a double. The getter returns 0 whenever Online is
        /// false, without touching AVC_Obj, but the setter always passes the value on, so a value
        /// set while offline reads back as 0 until Online is true.
        /// </summary>
        public double AVC
        {
            get
            {
                // Online is not declared in this class; testing it first means the getter does not
                // dereference AVC_Obj at all while offline.
                if (!Online) return 0;
                return (double)AVC_Obj.DoubleValue;
            }
            // No range check and no Online test here; the 0.0 to 10.0 range given to AVC_Obj's
            // constructor is left to that object.
            set { AVC_Obj.DoubleValue = value; }
        }
        /// <summary>
        /// Public setter: replacing this object redirects both AVC and AVC_Raw at once.
        /// </summary>
        public OutAnalogPort AVC_Obj { get; set; }
        /// <summary>
        /// Raw integer view of the same analog output as AVC, so writing one changes what the other
        /// reads.
        /// </summary>
        public ushort AVC_Raw
        {
            get
            {
                // Same offline rule as AVC: 0 is returned when Online is false, so a raw 0 does
                // not tell an offline controller from a real zero.
                if (!Online) return 0;
                // The cast keeps only the low 16 bits of Int64Value, so 70000 would read as 4464
                // (70000 - 65536).
                return (ushort)AVC_Obj.Int64Value;
            }
            // The ushort is widened to long with no loss, so any value from 0 to 65535 can be
            // written; nothing here compares it to the 0.0 to 10.0 range.
            set { AVC_Obj.Int64Value = value; }
        }
        #endregion

        /// <summary>
        /// True when the handwheel axis-number input reads 0. Handwheel_AxisNo has no Online check,
        /// so this reflects whatever Int64Value the port object holds, online or not.
        /// </summary>
        public bool Handwheel_None { get { return Handwheel_AxisNo == 0; } }

    }
}
