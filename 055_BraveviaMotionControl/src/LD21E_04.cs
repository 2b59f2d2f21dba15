/*
 * Models one bus-attached controller as a set of named bit and analog ports plus a group of tool
 * objects, built on top of the Controller base class. The constructor calls ConfigureBusServo
 * first. It then builds every input port, every output port, the analog ports and finally the
 * tools, and stores each port in a property whose name the port is also given. Each port appears
 * twice: as an _Obj property that holds the port object, and as a plain property that reads that
 * object's Value (and, for outputs, also writes it). GetPortOffset, SetPortEmulate and GetBitPort
 * turn a caller's string into a property name and fetch that property through reflection, so the
 * property names are part of how the class is used.
 */
#region using
using System;
using System.Collections.Generic;

using System.Runtime.InteropServices;
using System.Reflection;

using Device;
#endregion

namespace Bravevia.MotionControl
{
    // 名称, 主控件, 驱动包文件名, 类名, 热插拔, 控制器类型, 中文显示名称, 英文显示名称, 检查主控软件版本是否一致
    [ControllerSubClassAttribute("LD21E-04", "Lambda.dll", "Bravevia.MotionControl.LD21E_04", ControllerType.Controller, "朗达控制器", "Lambda  Controller", true)]
    public class LD21E_04 : Bravevia.MotionControl.Controller
    {
        /// <summary>
        /// The ten tool fields stay null until the last block of the constructor, which creates
        /// each one with this controller and then passes it to Add. Any code that runs before that
        /// block, including the base constructor, sees these fields as null.
        /// </summary>
        public DrillTap DrillTap;
        public DemarcateCurve DemarcateCurve;
        public Follow Follow;
        public HoldTime HoldTime;
        /// <summary>
        /// The field is spelled LambdaPlc while its type is LambdaPLC. Name lookups through
        /// reflection are case-sensitive by default, so the two spellings cannot be swapped for
        /// each other.
        /// </summary>
        public LambdaPLC LambdaPlc;
        public Latch Latch;
        public LDFlyCut LDFlyCut;
        public PortConfig PortConfig;
        public SendTotalPulse SendTotalPulse;
        public FlyCutDiagnosis FlyCutDiagnosis;

        #region Fields
        private const string INMAP_CIPHER = "..2#11.............4###............";
        private const string OUTMAP_CIPHER = "..2#11...............2#......";
        private const string SYNOUTMAP_CIPHER = "11.....";

        /// <summary>
        /// Thirty-two matches the per-axis port groups built in the constructor. Those groups run
        /// from Axis0 to Axis31 for alarm, zero, hold state, enable, on, alarm reset and hold
        /// enable.
        /// </summary>
        private const int NUMOF_AXIS = 32;

        /// <summary>
        /// This dictionary is static, so every LD21E_04 instance shares one table. It stays null
        /// until the PortPrefixBases getter first runs and fills it.
        /// </summary>
        private static Dictionary<string, int> portPrefixBases;
        #endregion
      
        /// <summary>
        /// Marked unsafe because each input port receives m_pInPortAttributes plus an offset, which
        /// is pointer arithmetic. The base constructor runs first, with true as its last argument,
        /// and then this body builds the ports group by group. In every input group, the third
        /// integer and the offset added to m_pInPortAttributes are the same number, so input n is
        /// paired with attribute element n. Input indices run from 0 to 215, and no two input ports
        /// share an index.
        /// </summary>
        public unsafe LD21E_04(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, true)
        {
            this.ConfigureBusServo(0x28, false); // the object id LD21E uses (ServoType.eSERVO is declared nowhere)
            // SIN / SOT
            SX00_Obj = new InBitPort(this, "SX00_Obj", -1, -1, 0, m_pInPortAttributes);
            // SX00 to SX15 take input indices 0 to 15, with -1 in both leading slots; SX00, the
            // first of them, follows the same pattern. From one SX port to the next, only the
            // index, the matching attribute offset and the name change.
            SX01_Obj = new InBitPort(this, "SX01_Obj", -1, -1, 1, m_pInPortAttributes + 1);
            // Adding 2 to m_pInPortAttributes moves the pointer forward by two elements of the
            // type it points to, not by two bytes. So the offset always counts attribute entries,
            // whatever size one entry has.
            SX02_Obj = new InBitPort(this, "SX02_Obj", -1, -1, 2, m_pInPortAttributes + 2);
            SX03_Obj = new InBitPort(this, "SX03_Obj", -1, -1, 3, m_pInPortAttributes + 3);
            SX04_Obj = new InBitPort(this, "SX04_Obj", -1, -1, 4, m_pInPortAttributes + 4);
            SX05_Obj = new InBitPort(this, "SX05_Obj", -1, -1, 5, m_pInPortAttributes + 5);
            SX06_Obj = new InBitPort(this, "SX06_Obj", -1, -1, 6, m_pInPortAttributes + 6);
            SX07_Obj = new InBitPort(this, "SX07_Obj", -1, -1, 7, m_pInPortAttributes + 7);
            SX08_Obj = new InBitPort(this, "SX08_Obj", -1, -1, 8, m_pInPortAttributes + 8);
            SX09_Obj = new InBitPort(this, "SX09_Obj", -1, -1, 9, m_pInPortAttributes + 9);
            SX10_Obj = new InBitPort(this, "SX10_Obj", -1, -1, 10, m_pInPortAttributes + 10);
            // No SX port can be reached through GetPortOffset, because its prefix test only
            // accepts names that start with X or Y. SX names start with S.
            SX11_Obj = new InBitPort(this, "SX11_Obj", -1, -1, 11, m_pInPortAttributes + 11);
            SX12_Obj = new InBitPort(this, "SX12_Obj", -1, -1, 12, m_pInPortAttributes + 12);
            SX13_Obj = new InBitPort(this, "SX13_Obj", -1, -1, 13, m_pInPortAttributes + 13);
            SX14_Obj = new InBitPort(this, "SX14_Obj", -1, -1, 14, m_pInPortAttributes + 14);
            // SX15 uses index 15, the last SX index. The X block continues at 16, which is the
            // base PortPrefixBases records for the X prefix.
            SX15_Obj = new InBitPort(this, "SX15_Obj", -1, -1, 15, m_pInPortAttributes + 15);
            // Input映射
            X00_Obj = new InBitPort(this, "X00_Obj", 0, 36, 16, m_pInPortAttributes + 16);
            // From X00 to X37 the three integers move together: the first is n, the second is n +
            // 36 and the third is n + 16. X01 gets 1, 37, 17, and X37 at the end gets 37, 73, 53.
            // X00, the first of the group, gets 0, 36, 16.
            X01_Obj = new InBitPort(this, "X01_Obj", 1, 37, 17, m_pInPortAttributes + 17);
            X02_Obj = new InBitPort(this, "X02_Obj", 2, 38, 18, m_pInPortAttributes + 18);
            X03_Obj = new InBitPort(this, "X03_Obj", 3, 39, 19, m_pInPortAttributes + 19);
            X04_Obj = new InBitPort(this, "X04_Obj", 4, 40, 20, m_pInPortAttributes + 20);
            // Following the same rule, X05 gets 5, 41, 21. Its index 21 also equals the X base of
            // 16 in PortPrefixBases plus 5.
            X05_Obj = new InBitPort(this, "X05_Obj", 5, 41, 21, m_pInPortAttributes + 21);
            X06_Obj = new InBitPort(this, "X06_Obj", 6, 42, 22, m_pInPortAttributes + 22);
            X07_Obj = new InBitPort(this, "X07_Obj", 7, 43, 23, m_pInPortAttributes + 23);
            X08_Obj = new InBitPort(this, "X08_Obj", 8, 44, 24, m_pInPortAttributes + 24);
            X09_Obj = new InBitPort(this, "X09_Obj", 9, 45, 25, m_pInPortAttributes + 25);
            X10_Obj = new InBitPort(this, "X10_Obj", 10, 46, 26, m_pInPortAttributes + 26);
            X11_Obj = new InBitPort(this, "X11_Obj", 11, 47, 27, m_pInPortAttributes + 27);
            X12_Obj = new InBitPort(this, "X12_Obj", 12, 48, 28, m_pInPortAttributes + 28);
            X13_Obj = new InBitPort(this, "X13_Obj", 13, 49, 29, m_pInPortAttributes + 29);
            X14_Obj = new InBitPort(this, "X14_Obj", 14, 50, 30, m_pInPortAttributes + 30);
            // X15 gets 15, 51, 31. Unlike the alarm and zero groups further down, the X group
            // keeps a value in both leading slots for every member, with no switch to -1 partway
            // through.
            X15_Obj = new InBitPort(this, "X15_Obj", 15, 51, 31, m_pInPortAttributes + 31);
            X16_Obj = new InBitPort(this, "X16_Obj", 16, 52, 32, m_pInPortAttributes + 32);
            X17_Obj = new InBitPort(this, "X17_Obj", 17, 53, 33, m_pInPortAttributes + 33);
            X18_Obj = new InBitPort(this, "X18_Obj", 18, 54, 34, m_pInPortAttributes + 34);
            X19_Obj = new InBitPort(this, "X19_Obj", 19, 55, 35, m_pInPortAttributes + 35);
            X20_Obj = new InBitPort(this, "X20_Obj", 20, 56, 36, m_pInPortAttributes + 36);
            X21_Obj = new InBitPort(this, "X21_Obj", 21, 57, 37, m_pInPortAttributes + 37);
            X22_Obj = new InBitPort(this, "X22_Obj", 22, 58, 38, m_pInPortAttributes + 38);
            X23_Obj = new InBitPort(this, "X23_Obj", 23, 59, 39, m_pInPortAttributes + 39);
            X24_Obj = new InBitPort(this, "X24_Obj", 24, 60, 40, m_pInPortAttributes + 40);
            X25_Obj = new InBitPort(this, "X25_Obj", 25, 61, 41, m_pInPortAttributes + 41);
            X26_Obj = new InBitPort(this, "X26_Obj", 26, 62, 42, m_pInPortAttributes + 42);
            X27_Obj = new InBitPort(this, "X27_Obj", 27, 63, 43, m_pInPortAttributes + 43);
            X28_Obj = new InBitPort(this, "X28_Obj", 28, 64, 44, m_pInPortAttributes + 44);
            X29_Obj = new InBitPort(this, "X29_Obj", 29, 65, 45, m_pInPortAttributes + 45);
            X30_Obj = new InBitPort(this, "X30_Obj", 30, 66, 46, m_pInPortAttributes + 46);
            // X31 gets 31, 67, 47, and X32 on the next line continues with 32, 68, 48. The group
            // does not restart at 32; the same +36 and +16 steps carry on up to X37.
            X31_Obj = new InBitPort(this, "X31_Obj", 31, 67, 47, m_pInPortAttributes + 47);
            X32_Obj = new InBitPort(this, "X32_Obj", 32, 68, 48, m_pInPortAttributes + 48);
            X33_Obj = new InBitPort(this, "X33_Obj", 33, 69, 49, m_pInPortAttributes + 49);
            X34_Obj = new InBitPort(this, "X34_Obj", 34, 70, 50, m_pInPortAttributes + 50);
            X35_Obj = new InBitPort(this, "X35_Obj", 35, 71, 51, m_pInPortAttributes + 51);
            X36_Obj = new InBitPort(this, "X36_Obj", 36, 72, 52, m_pInPortAttributes + 52);
            // X37 uses index 53 and is the last of the 38 digital X inputs. The next input index
            // the constructor uses is 56, for Axis0_Alarm, so no port here is given 54 or 55.
            X37_Obj = new InBitPort(this, "X37_Obj", 37, 73, 53, m_pInPortAttributes + 53);
            // Status
            Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 40, -1, 56, m_pInPortAttributes + 56);
            // Axis alarm inputs take indices 56 to 87, one per axis in order, so axis a sits at 56
            // + a. Only axes 0 to 15 get a first value, 40 + a; for example Axis1 gets 41, -1, 57.
            // Axes 16 to 31 get -1 in the first slot, and every alarm input has -1 in the second
            // slot.
            Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 41, -1, 57, m_pInPortAttributes + 57);
            Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 42, -1, 58, m_pInPortAttributes + 58);
            Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 43, -1, 59, m_pInPortAttributes + 59);
            Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 44, -1, 60, m_pInPortAttributes + 60);
            Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 45, -1, 61, m_pInPortAttributes + 61);
            // Axis6_Alarm gets 46, -1, 62, which is 40 + 6 in the first slot and 56 + 6 in the
            // index.
            Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", 46, -1, 62, m_pInPortAttributes + 62);
            Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", 47, -1, 63, m_pInPortAttributes + 63);
            Axis8_Alarm_Obj = new InBitPort(this, "Axis8_Alarm_Obj", 48, -1, 64, m_pInPortAttributes + 64);
            Axis9_Alarm_Obj = new InBitPort(this, "Axis9_Alarm_Obj", 49, -1, 65, m_pInPortAttributes + 65);
            Axis10_Alarm_Obj = new InBitPort(this, "Axis10_Alarm_Obj", 50, -1, 66, m_pInPortAttributes + 66);
            Axis11_Alarm_Obj = new InBitPort(this, "Axis11_Alarm_Obj", 51, -1, 67, m_pInPortAttributes + 67);
            Axis12_Alarm_Obj = new InBitPort(this, "Axis12_Alarm_Obj", 52, -1, 68, m_pInPortAttributes + 68);
            Axis13_Alarm_Obj = new InBitPort(this, "Axis13_Alarm_Obj", 53, -1, 69, m_pInPortAttributes + 69);
            Axis14_Alarm_Obj = new InBitPort(this, "Axis14_Alarm_Obj", 54, -1, 70, m_pInPortAttributes + 70);
            // Axis15_Alarm gets 55, -1, 71 and is the last alarm input with a first value. That
            // first-value range, 40 to 55, sits just above the X inputs' 0 to 37.
            Axis15_Alarm_Obj = new InBitPort(this, "Axis15_Alarm_Obj", 55, -1, 71, m_pInPortAttributes + 71);
            
            // From Axis16 on, the first slot drops to -1 while the index keeps counting. Axis16
            // gets 72, which is 56 + 16.
            Axis16_Alarm_Obj = new InBitPort(this, "Axis16_Alarm_Obj", -1, -1, 72, m_pInPortAttributes + 72);
            Axis17_Alarm_Obj = new InBitPort(this, "Axis17_Alarm_Obj", -1, -1, 73, m_pInPortAttributes + 73);
            Axis18_Alarm_Obj = new InBitPort(this, "Axis18_Alarm_Obj", -1, -1, 74, m_pInPortAttributes + 74);
            Axis19_Alarm_Obj = new InBitPort(this, "Axis19_Alarm_Obj", -1, -1, 75, m_pInPortAttributes + 75);
            Axis20_Alarm_Obj = new InBitPort(this, "Axis20_Alarm_Obj", -1, -1, 76, m_pInPortAttributes + 76);
            Axis21_Alarm_Obj = new InBitPort(this, "Axis21_Alarm_Obj", -1, -1, 77, m_pInPortAttributes + 77);
            Axis22_Alarm_Obj = new InBitPort(this, "Axis22_Alarm_Obj", -1, -1, 78, m_pInPortAttributes + 78);
            Axis23_Alarm_Obj = new InBitPort(this, "Axis23_Alarm_Obj", -1, -1, 79, m_pInPortAttributes + 79);
            Axis24_Alarm_Obj = new InBitPort(this, "Axis24_Alarm_Obj", -1, -1, 80, m_pInPortAttributes + 80);
            Axis25_Alarm_Obj = new InBitPort(this, "Axis25_Alarm_Obj", -1, -1, 81, m_pInPortAttributes + 81);
            Axis26_Alarm_Obj = new InBitPort(this, "Axis26_Alarm_Obj", -1, -1, 82, m_pInPortAttributes + 82);
            Axis27_Alarm_Obj = new InBitPort(this, "Axis27_Alarm_Obj", -1, -1, 83, m_pInPortAttributes + 83);
            Axis28_Alarm_Obj = new InBitPort(this, "Axis28_Alarm_Obj", -1, -1, 84, m_pInPortAttributes + 84);
            Axis29_Alarm_Obj = new InBitPort(this, "Axis29_Alarm_Obj", -1, -1, 85, m_pInPortAttributes + 85);
            Axis30_Alarm_Obj = new InBitPort(this, "Axis30_Alarm_Obj", -1, -1, 86, m_pInPortAttributes + 86);
            // Axis31_Alarm uses index 87 and closes the alarm block. The next index, 88, starts
            // the zero inputs.
            Axis31_Alarm_Obj = new InBitPort(this, "Axis31_Alarm_Obj", -1, -1, 87, m_pInPortAttributes + 87);
            // 原点
            Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 56, -1, 88, m_pInPortAttributes + 88);
            // Zero inputs follow the alarm layout 32 places later: index 88 + a, and a first value
            // of 56 + a for axes 0 to 15, so Axis1 gets 57, -1, 89. Axis0_Zero, the first of the
            // group, gets 56, -1, 88.
            Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 57, -1, 89, m_pInPortAttributes + 89);
            Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 58, -1, 90, m_pInPortAttributes + 90);
            Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 59, -1, 91, m_pInPortAttributes + 91);
            Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 60, -1, 92, m_pInPortAttributes + 92);
            Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 61, -1, 93, m_pInPortAttributes + 93);
            // Axis6_Zero gets 62, -1, 94: 56 + 6 in the first slot and 88 + 6 in the index.
            Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", 62, -1, 94, m_pInPortAttributes + 94);
            Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 63, -1, 95, m_pInPortAttributes + 95);
            Axis8_Zero_Obj = new InBitPort(this, "Axis8_Zero_Obj", 64, -1, 96, m_pInPortAttributes + 96);
            Axis9_Zero_Obj = new InBitPort(this, "Axis9_Zero_Obj", 65, -1, 97, m_pInPortAttributes + 97);
            Axis10_Zero_Obj = new InBitPort(this, "Axis10_Zero_Obj", 66, -1, 98, m_pInPortAttributes + 98);
            Axis11_Zero_Obj = new InBitPort(this, "Axis11_Zero_Obj", 67, -1, 99, m_pInPortAttributes + 99);
            Axis12_Zero_Obj = new InBitPort(this, "Axis12_Zero_Obj", 68, -1, 100, m_pInPortAttributes + 100);
            Axis13_Zero_Obj = new InBitPort(this, "Axis13_Zero_Obj", 69, -1, 101, m_pInPortAttributes + 101);
            Axis14_Zero_Obj = new InBitPort(this, "Axis14_Zero_Obj", 70, -1, 102, m_pInPortAttributes + 102);
            // Axis15_Zero gets 71, -1, 103 and is the last zero input with a first value.
            Axis15_Zero_Obj = new InBitPort(this, "Axis15_Zero_Obj", 71, -1, 103, m_pInPortAttributes + 103);
            
            // Axis16_Zero gets -1, -1, 104, where 104 = 88 + 16. Every later zero input also has
            // -1 in both leading slots.
            Axis16_Zero_Obj = new InBitPort(this, "Axis16_Zero_Obj", -1, -1, 104, m_pInPortAttributes + 104);
            Axis17_Zero_Obj = new InBitPort(this, "Axis17_Zero_Obj", -1, -1, 105, m_pInPortAttributes + 105);
            Axis18_Zero_Obj = new InBitPort(this, "Axis18_Zero_Obj", -1, -1, 106, m_pInPortAttributes + 106);
            Axis19_Zero_Obj = new InBitPort(this, "Axis19_Zero_Obj", -1, -1, 107, m_pInPortAttributes + 107);
            Axis20_Zero_Obj = new InBitPort(this, "Axis20_Zero_Obj", -1, -1, 108, m_pInPortAttributes + 108);
            Axis21_Zero_Obj = new InBitPort(this, "Axis21_Zero_Obj", -1, -1, 109, m_pInPortAttributes + 109);
            Axis22_Zero_Obj = new InBitPort(this, "Axis22_Zero_Obj", -1, -1, 110, m_pInPortAttributes + 110);
            Axis23_Zero_Obj = new InBitPort(this, "Axis23_Zero_Obj", -1, -1, 111, m_pInPortAttributes + 111);
            Axis24_Zero_Obj = new InBitPort(this, "Axis24_Zero_Obj", -1, -1, 112, m_pInPortAttributes + 112);
            Axis25_Zero_Obj = new InBitPort(this, "Axis25_Zero_Obj", -1, -1, 113, m_pInPortAttributes + 113);
            Axis26_Zero_Obj = new InBitPort(this, "Axis26_Zero_Obj", -1, -1, 114, m_pInPortAttributes + 114);
            Axis27_Zero_Obj = new InBitPort(this, "Axis27_Zero_Obj", -1, -1, 115, m_pInPortAttributes + 115);
            Axis28_Zero_Obj = new InBitPort(this, "Axis28_Zero_Obj", -1, -1, 116, m_pInPortAttributes + 116);
            Axis29_Zero_Obj = new InBitPort(this, "Axis29_Zero_Obj", -1, -1, 117, m_pInPortAttributes + 117);
            Axis30_Zero_Obj = new InBitPort(this, "Axis30_Zero_Obj", -1, -1, 118, m_pInPortAttributes + 118);
            // Axis31_Zero uses index 119. The handwheel ratio bits start at 120, so the zero and
            // ratio blocks are contiguous.
            Axis31_Zero_Obj = new InBitPort(this, "Axis31_Zero_Obj", -1, -1, 119, m_pInPortAttributes + 119);
            // 手轮
            Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 80, -1, 120, m_pInPortAttributes + 120);
            // Handwheel ratio inputs use indices 120 to 127. Only ratios 0 to 2 get a first value,
            // 80 + r, so Ratio1 gets 81, -1, 121. Ratio0, the first of the group, gets 80, -1,
            // 120.
            Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 81, -1, 121, m_pInPortAttributes + 121);
            Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 82, -1, 122, m_pInPortAttributes + 122);
            // From Ratio3 onward the index sequence continues (123 to 127), but the first slot
            // holds -1.
            Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", -1, -1, 123, m_pInPortAttributes + 123);
            Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", -1, -1, 124, m_pInPortAttributes + 124);
            Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", -1, -1, 125, m_pInPortAttributes + 125);
            Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", -1, -1, 126, m_pInPortAttributes + 126);
            Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", -1, -1, 127, m_pInPortAttributes + 127);

            // Handwheel axis-select inputs use indices 128 to 135. The first value is 88 + k for k
            // from 0 to 5, so Axis0 gets 88 and Axis5 gets 93; Axis6 and Axis7 get -1. The value
            // 93 is the highest first value any input receives, so input first values stay between
            // 0 and 93.
            Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 88, -1, 128, m_pInPortAttributes + 128);
            Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 89, -1, 129, m_pInPortAttributes + 129);
            Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 90, -1, 130, m_pInPortAttributes + 130);
            Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 91, -1, 131, m_pInPortAttributes + 131);
            Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 92, -1, 132, m_pInPortAttributes + 132);
            Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 93, -1, 133, m_pInPortAttributes + 133);
            // Handwheel_Axis6 and Handwheel_Axis7 keep indices 134 and 135 but have -1 in both
            // leading slots.
            Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", -1, -1, 134, m_pInPortAttributes + 134);
            Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", -1, -1, 135, m_pInPortAttributes + 135);


            // Hlod Input
            Axis0_HoldState_Obj = new InBitPort(this, "Axis0_HoldState_Obj", -1, -1, 136, m_pInPortAttributes + 136);
            // Hold-state inputs take indices 136 to 167 (136 + a for axis a) and have -1 in both
            // leading slots for all 32 axes. Axis1 gets 137.
            Axis1_HoldState_Obj = new InBitPort(this, "Axis1_HoldState_Obj", -1, -1, 137, m_pInPortAttributes + 137);
            Axis2_HoldState_Obj = new InBitPort(this, "Axis2_HoldState_Obj", -1, -1, 138, m_pInPortAttributes + 138);
            Axis3_HoldState_Obj = new InBitPort(this, "Axis3_HoldState_Obj", -1, -1, 139, m_pInPortAttributes + 139);
            Axis4_HoldState_Obj = new InBitPort(this, "Axis4_HoldState_Obj", -1, -1, 140, m_pInPortAttributes + 140);
            Axis5_HoldState_Obj = new InBitPort(this, "Axis5_HoldState_Obj", -1, -1, 141, m_pInPortAttributes + 141);
            Axis6_HoldState_Obj = new InBitPort(this, "Axis6_HoldState_Obj", -1, -1, 142, m_pInPortAttributes + 142);
            Axis7_HoldState_Obj = new InBitPort(this, "Axis7_HoldState_Obj", -1, -1, 143, m_pInPortAttributes + 143);
            Axis8_HoldState_Obj = new InBitPort(this, "Axis8_HoldState_Obj", -1, -1, 144, m_pInPortAttributes + 144);
            Axis9_HoldState_Obj = new InBitPort(this, "Axis9_HoldState_Obj", -1, -1, 145, m_pInPortAttributes + 145);
            Axis10_HoldState_Obj = new InBitPort(this, "Axis10_HoldState_Obj", -1, -1, 146, m_pInPortAttributes + 146);
            Axis11_HoldState_Obj = new InBitPort(this, "Axis11_HoldState_Obj", -1, -1, 147, m_pInPortAttributes + 147);
            Axis12_HoldState_Obj = new InBitPort(this, "Axis12_HoldState_Obj", -1, -1, 148, m_pInPortAttributes + 148);
            Axis13_HoldState_Obj = new InBitPort(this, "Axis13_HoldState_Obj", -1, -1, 149, m_pInPortAttributes + 149);
            Axis14_HoldState_Obj = new InBitPort(this, "Axis14_HoldState_Obj", -1, -1, 150, m_pInPortAttributes + 150);
            Axis15_HoldState_Obj = new InBitPort(this, "Axis15_HoldState_Obj", -1, -1, 151, m_pInPortAttributes + 151);
            // Unlike the alarm and zero inputs, the hold-state group builds axes 16 to 31 the same
            // way as axes 0 to 15; Axis16 simply takes the next index, 152.
            Axis16_HoldState_Obj = new InBitPort(this, "Axis16_HoldState_Obj", -1, -1, 152, m_pInPortAttributes + 152);
            Axis17_HoldState_Obj = new InBitPort(this, "Axis17_HoldState_Obj", -1, -1, 153, m_pInPortAttributes + 153);
            Axis18_HoldState_Obj = new InBitPort(this, "Axis18_HoldState_Obj", -1, -1, 154, m_pInPortAttributes + 154);
            Axis19_HoldState_Obj = new InBitPort(this, "Axis19_HoldState_Obj", -1, -1, 155, m_pInPortAttributes + 155);
            Axis20_HoldState_Obj = new InBitPort(this, "Axis20_HoldState_Obj", -1, -1, 156, m_pInPortAttributes + 156);
            Axis21_HoldState_Obj = new InBitPort(this, "Axis21_HoldState_Obj", -1, -1, 157, m_pInPortAttributes + 157);
            Axis22_HoldState_Obj = new InBitPort(this, "Axis22_HoldState_Obj", -1, -1, 158, m_pInPortAttributes + 158);
            Axis23_HoldState_Obj = new InBitPort(this, "Axis23_HoldState_Obj", -1, -1, 159, m_pInPortAttributes + 159);
            Axis24_HoldState_Obj = new InBitPort(this, "Axis24_HoldState_Obj", -1, -1, 160, m_pInPortAttributes + 160);
            Axis25_HoldState_Obj = new InBitPort(this, "Axis25_HoldState_Obj", -1, -1, 161, m_pInPortAttributes + 161);
            Axis26_HoldState_Obj = new InBitPort(this, "Axis26_HoldState_Obj", -1, -1, 162, m_pInPortAttributes + 162);
            Axis27_HoldState_Obj = new InBitPort(this, "Axis27_HoldState_Obj", -1, -1, 163, m_pInPortAttributes + 163);
            Axis28_HoldState_Obj = new InBitPort(this, "Axis28_HoldState_Obj", -1, -1, 164, m_pInPortAttributes + 164);
            Axis29_HoldState_Obj = new InBitPort(this, "Axis29_HoldState_Obj", -1, -1, 165, m_pInPortAttributes + 165);
            Axis30_HoldState_Obj = new InBitPort(this, "Axis30_HoldState_Obj", -1, -1, 166, m_pInPortAttributes + 166);
            // Axis31_HoldState uses index 167, which is 136 + 31. The function inputs begin right
            // after, at 168.
            Axis31_HoldState_Obj = new InBitPort(this, "Axis31_HoldState_Obj", -1, -1, 167, m_pInPortAttributes + 167);
            // Fun Input
            FIn0_Obj = new InBitPort(this, "FIn0_Obj", -1, -1, 168, m_pInPortAttributes + 168);
            // Function inputs FIn0 to FIn47 run from index 168 to 215 (168 + f), all with -1 in
            // both leading slots. FIn1 gets 169, and FIn47, the last input built, gets 215, the
            // highest input index in the class.
            FIn1_Obj = new InBitPort(this, "FIn1_Obj", -1, -1, 169, m_pInPortAttributes + 169);
            FIn2_Obj = new InBitPort(this, "FIn2_Obj", -1, -1, 170, m_pInPortAttributes + 170);
            FIn3_Obj = new InBitPort(this, "FIn3_Obj", -1, -1, 171, m_pInPortAttributes + 171);
            FIn4_Obj = new InBitPort(this, "FIn4_Obj", -1, -1, 172, m_pInPortAttributes + 172);
            FIn5_Obj = new InBitPort(this, "FIn5_Obj", -1, -1, 173, m_pInPortAttributes + 173);
            FIn6_Obj = new InBitPort(this, "FIn6_Obj", -1, -1, 174, m_pInPortAttributes + 174);
            FIn7_Obj = new InBitPort(this, "FIn7_Obj", -1, -1, 175, m_pInPortAttributes + 175);
            FIn8_Obj = new InBitPort(this, "FIn8_Obj", -1, -1, 176, m_pInPortAttributes + 176);
            FIn9_Obj = new InBitPort(this, "FIn9_Obj", -1, -1, 177, m_pInPortAttributes + 177);
            FIn10_Obj = new InBitPort(this, "FIn10_Obj", -1, -1, 178, m_pInPortAttributes + 178);
            FIn11_Obj = new InBitPort(this, "FIn11_Obj", -1, -1, 179, m_pInPortAttributes + 179);
            FIn12_Obj = new InBitPort(this, "FIn12_Obj", -1, -1, 180, m_pInPortAttributes + 180);
            FIn13_Obj = new InBitPort(this, "FIn13_Obj", -1, -1, 181, m_pInPortAttributes + 181);
            FIn14_Obj = new InBitPort(this, "FIn14_Obj", -1, -1, 182, m_pInPortAttributes + 182);
            FIn15_Obj = new InBitPort(this, "FIn15_Obj", -1, -1, 183, m_pInPortAttributes + 183);
            FIn16_Obj = new InBitPort(this, "FIn16_Obj", -1, -1, 184, m_pInPortAttributes + 184);
            FIn17_Obj = new InBitPort(this, "FIn17_Obj", -1, -1, 185, m_pInPortAttributes + 185);
            FIn18_Obj = new InBitPort(this, "FIn18_Obj", -1, -1, 186, m_pInPortAttributes + 186);
            FIn19_Obj = new InBitPort(this, "FIn19_Obj", -1, -1, 187, m_pInPortAttributes + 187);
            FIn20_Obj = new InBitPort(this, "FIn20_Obj", -1, -1, 188, m_pInPortAttributes + 188);
            FIn21_Obj = new InBitPort(this, "FIn21_Obj", -1, -1, 189, m_pInPortAttributes + 189);
            FIn22_Obj = new InBitPort(this, "FIn22_Obj", -1, -1, 190, m_pInPortAttributes + 190);
            FIn23_Obj = new InBitPort(this, "FIn23_Obj", -1, -1, 191, m_pInPortAttributes + 191);
            FIn24_Obj = new InBitPort(this, "FIn24_Obj", -1, -1, 192, m_pInPortAttributes + 192);
            FIn25_Obj = new InBitPort(this, "FIn25_Obj", -1, -1, 193, m_pInPortAttributes + 193);
            FIn26_Obj = new InBitPort(this, "FIn26_Obj", -1, -1, 194, m_pInPortAttributes + 194);
            FIn27_Obj = new InBitPort(this, "FIn27_Obj", -1, -1, 195, m_pInPortAttributes + 195);
            FIn28_Obj = new InBitPort(this, "FIn28_Obj", -1, -1, 196, m_pInPortAttributes + 196);
            FIn29_Obj = new InBitPort(this, "FIn29_Obj", -1, -1, 197, m_pInPortAttributes + 197);
            FIn30_Obj = new InBitPort(this, "FIn30_Obj", -1, -1, 198, m_pInPortAttributes + 198);
            // FIn31 at 199 and FIn32 at 200 show that the group does not restart at a 32 boundary.
            // All 48 function inputs form one continuous run.
            FIn31_Obj = new InBitPort(this, "FIn31_Obj", -1, -1, 199, m_pInPortAttributes + 199);
            FIn32_Obj = new InBitPort(this, "FIn32_Obj", -1, -1, 200, m_pInPortAttributes + 200);
            FIn33_Obj = new InBitPort(this, "FIn33_Obj", -1, -1, 201, m_pInPortAttributes + 201);
            FIn34_Obj = new InBitPort(this, "FIn34_Obj", -1, -1, 202, m_pInPortAttributes + 202);
            FIn35_Obj = new InBitPort(this, "FIn35_Obj", -1, -1, 203, m_pInPortAttributes + 203);
            FIn36_Obj = new InBitPort(this, "FIn36_Obj", -1, -1, 204, m_pInPortAttributes + 204);
            FIn37_Obj = new InBitPort(this, "FIn37_Obj", -1, -1, 205, m_pInPortAttributes + 205);            
            FIn38_Obj = new InBitPort(this, "FIn38_Obj", -1, -1, 206, m_pInPortAttributes + 206);
            FIn39_Obj = new InBitPort(this, "FIn39_Obj", -1, -1, 207, m_pInPortAttributes + 207);
            FIn40_Obj = new InBitPort(this, "FIn40_Obj", -1, -1, 208, m_pInPortAttributes + 208);
            FIn41_Obj = new InBitPort(this, "FIn41_Obj", -1, -1, 209, m_pInPortAttributes + 209);
            FIn42_Obj = new InBitPort(this, "FIn42_Obj", -1, -1, 210, m_pInPortAttributes + 210);
            FIn43_Obj = new InBitPort(this, "FIn43_Obj", -1, -1, 211, m_pInPortAttributes + 211);
            FIn44_Obj = new InBitPort(this, "FIn44_Obj", -1, -1, 212, m_pInPortAttributes + 212);
            FIn45_Obj = new InBitPort(this, "FIn45_Obj", -1, -1, 213, m_pInPortAttributes + 213);
            FIn46_Obj = new InBitPort(this, "FIn46_Obj", -1, -1, 214, m_pInPortAttributes + 214);
            // FIn47 uses index 215, which is 168 + 47. After this line the constructor switches to
            // outputs, and those use their own numbering.
            FIn47_Obj = new InBitPort(this, "FIn47_Obj", -1, -1, 215, m_pInPortAttributes + 215);
            //Out
            SY00_Obj = new OutBitPort(this, "SY00_Obj", 120, -1, 0, null);
            // Outputs have their own index sequence, starting again at 0: SY00 to SY15 take 0 to
            // 15. Every output passes null where an input passes an attribute pointer. The first
            // slot is 120 + n for SY00 to SY07, so SY01 gets 121, -1, 1; from SY08 on it is -1.
            SY01_Obj = new OutBitPort(this, "SY01_Obj", 121, -1, 1, null);
            SY02_Obj = new OutBitPort(this, "SY02_Obj", 122, -1, 2, null);
            SY03_Obj = new OutBitPort(this, "SY03_Obj", 123, -1, 3, null);
            SY04_Obj = new OutBitPort(this, "SY04_Obj", 124, -1, 4, null);
            SY05_Obj = new OutBitPort(this, "SY05_Obj", 125, -1, 5, null);
            SY06_Obj = new OutBitPort(this, "SY06_Obj", 126, -1, 6, null);
            // SY07 gets 127, -1, 7. Its first value, 127, is the largest first value anywhere in
            // the class.
            SY07_Obj = new OutBitPort(this, "SY07_Obj", 127, -1, 7, null);
            // SY08 to SY15 keep indices 8 to 15 but have -1 in the first slot.
            SY08_Obj = new OutBitPort(this, "SY08_Obj", -1, -1, 8, null);
            SY09_Obj = new OutBitPort(this, "SY09_Obj", -1, -1, 9, null);
            SY10_Obj = new OutBitPort(this, "SY10_Obj", -1, -1, 10, null);
            SY11_Obj = new OutBitPort(this, "SY11_Obj", -1, -1, 11, null);
            SY12_Obj = new OutBitPort(this, "SY12_Obj", -1, -1, 12, null);
            SY13_Obj = new OutBitPort(this, "SY13_Obj", -1, -1, 13, null);
            SY14_Obj = new OutBitPort(this, "SY14_Obj", -1, -1, 14, null);
            SY15_Obj = new OutBitPort(this, "SY15_Obj", -1, -1, 15, null);
            // Output映射
            Y00_Obj = new OutBitPort(this, "Y00_Obj", 96, 20, 16, null);
            // Y00 to Y17 take output indices 16 to 33, which matches the base of 16 that
            // PortPrefixBases gives the Y prefix. The first slot is 96 + n and the second is 20 +
            // n, so Y01 gets 97, 21, 17 and Y17 gets 113, 37, 33.
            Y01_Obj = new OutBitPort(this, "Y01_Obj", 97, 21, 17, null);
            Y02_Obj = new OutBitPort(this, "Y02_Obj", 98, 22, 18, null);
            Y03_Obj = new OutBitPort(this, "Y03_Obj", 99, 23, 19, null);
            Y04_Obj = new OutBitPort(this, "Y04_Obj", 100, 24, 20, null);
            Y05_Obj = new OutBitPort(this, "Y05_Obj", 101, 25, 21, null);
            Y06_Obj = new OutBitPort(this, "Y06_Obj", 102, 26, 22, null);
            Y07_Obj = new OutBitPort(this, "Y07_Obj", 103, 27, 23, null);
            // Y08 gets 104, 28, 24: 96 + 8, 20 + 8 and 16 + 8.
            Y08_Obj = new OutBitPort(this, "Y08_Obj", 104, 28, 24, null);
            Y09_Obj = new OutBitPort(this, "Y09_Obj", 105, 29, 25, null);
            Y10_Obj = new OutBitPort(this, "Y10_Obj", 106, 30, 26, null);
            Y11_Obj = new OutBitPort(this, "Y11_Obj", 107, 31, 27, null);
            Y12_Obj = new OutBitPort(this, "Y12_Obj", 108, 32, 28, null);
            Y13_Obj = new OutBitPort(this, "Y13_Obj", 109, 33, 29, null);
            Y14_Obj = new OutBitPort(this, "Y14_Obj", 110, 34, 30, null);
            Y15_Obj = new OutBitPort(this, "Y15_Obj", 111, 35, 31, null);
            Y16_Obj = new OutBitPort(this, "Y16_Obj", 112, 36, 32, null);
            // Y17 uses index 33 and is the last general output. The next output index used is 40,
            // so no output here takes 34 to 39. Output first values (96 to 113 and 120 to 127)
            // never overlap the input range of 0 to 93.
            Y17_Obj = new OutBitPort(this, "Y17_Obj", 113, 37, 33, null);
            // Cmd
            Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, -1, 40, null);
            // Enable outputs use index 40 + a for axes 0 to 31, with -1 in both leading slots, so
            // Axis1 gets 41 and Axis31 gets 71.
            Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, -1, 41, null);
            Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, -1, 42, null);
            Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, -1, 43, null);
            Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, -1, 44, null);
            Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, -1, 45, null);
            Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, -1, 46, null);
            Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, -1, 47, null);
            Axis8_Enable_Obj = new OutBitPort(this, "Axis8_Enable_Obj", -1, -1, 48, null);
            Axis9_Enable_Obj = new OutBitPort(this, "Axis9_Enable_Obj", -1, -1, 49, null);
            Axis10_Enable_Obj = new OutBitPort(this, "Axis10_Enable_Obj", -1, -1, 50, null);
            Axis11_Enable_Obj = new OutBitPort(this, "Axis11_Enable_Obj", -1, -1, 51, null);
            Axis12_Enable_Obj = new OutBitPort(this, "Axis12_Enable_Obj", -1, -1, 52, null);
            Axis13_Enable_Obj = new OutBitPort(this, "Axis13_Enable_Obj", -1, -1, 53, null);
            Axis14_Enable_Obj = new OutBitPort(this, "Axis14_Enable_Obj", -1, -1, 54, null);
            Axis15_Enable_Obj = new OutBitPort(this, "Axis15_Enable_Obj", -1, -1, 55, null);
            // Axis16_Enable uses 56, which is 40 + 16. Unlike the alarm and zero inputs, nothing
            // in the output groups changes at axis 16.
            Axis16_Enable_Obj = new OutBitPort(this, "Axis16_Enable_Obj", -1, -1, 56, null);
            Axis17_Enable_Obj = new OutBitPort(this, "Axis17_Enable_Obj", -1, -1, 57, null);
            Axis18_Enable_Obj = new OutBitPort(this, "Axis18_Enable_Obj", -1, -1, 58, null);
            Axis19_Enable_Obj = new OutBitPort(this, "Axis19_Enable_Obj", -1, -1, 59, null);
            Axis20_Enable_Obj = new OutBitPort(this, "Axis20_Enable_Obj", -1, -1, 60, null);
            Axis21_Enable_Obj = new OutBitPort(this, "Axis21_Enable_Obj", -1, -1, 61, null);
            Axis22_Enable_Obj = new OutBitPort(this, "Axis22_Enable_Obj", -1, -1, 62, null);
            Axis23_Enable_Obj = new OutBitPort(this, "Axis23_Enable_Obj", -1, -1, 63, null);
            Axis24_Enable_Obj = new OutBitPort(this, "Axis24_Enable_Obj", -1, -1, 64, null);
            Axis25_Enable_Obj = new OutBitPort(this, "Axis25_Enable_Obj", -1, -1, 65, null);
            Axis26_Enable_Obj = new OutBitPort(this, "Axis26_Enable_Obj", -1, -1, 66, null);
            Axis27_Enable_Obj = new OutBitPort(this, "Axis27_Enable_Obj", -1, -1, 67, null);
            Axis28_Enable_Obj = new OutBitPort(this, "Axis28_Enable_Obj", -1, -1, 68, null);
            Axis29_Enable_Obj = new OutBitPort(this, "Axis29_Enable_Obj", -1, -1, 69, null);
            Axis30_Enable_Obj = new OutBitPort(this, "Axis30_Enable_Obj", -1, -1, 70, null);
            Axis31_Enable_Obj = new OutBitPort(this, "Axis31_Enable_Obj", -1, -1, 71, null);

            // Servo-on outputs continue directly after the enable block at 72 + a, so Axis0_On is
            // 72 and Axis31_On is 103.
            Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, -1, 72, null);
            Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, -1, 73, null);
            Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, -1, 74, null);
            Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, -1, 75, null);
            Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, -1, 76, null);
            Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, -1, 77, null);
            Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, -1, 78, null);
            Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, -1, 79, null);
            Axis8_On_Obj = new OutBitPort(this, "Axis8_On_Obj", -1, -1, 80, null);
            Axis9_On_Obj = new OutBitPort(this, "Axis9_On_Obj", -1, -1, 81, null);
            Axis10_On_Obj = new OutBitPort(this, "Axis10_On_Obj", -1, -1, 82, null);
            Axis11_On_Obj = new OutBitPort(this, "Axis11_On_Obj", -1, -1, 83, null);
            Axis12_On_Obj = new OutBitPort(this, "Axis12_On_Obj", -1, -1, 84, null);
            Axis13_On_Obj = new OutBitPort(this, "Axis13_On_Obj", -1, -1, 85, null);
            Axis14_On_Obj = new OutBitPort(this, "Axis14_On_Obj", -1, -1, 86, null);
            Axis15_On_Obj = new OutBitPort(this, "Axis15_On_Obj", -1, -1, 87, null);
            // Axis16_On uses 88, which is 72 + 16. The output numbering keeps climbing without
            // gaps through the enable, on and alarm-reset blocks.
            Axis16_On_Obj = new OutBitPort(this, "Axis16_On_Obj", -1, -1, 88, null);
            Axis17_On_Obj = new OutBitPort(this, "Axis17_On_Obj", -1, -1, 89, null);
            Axis18_On_Obj = new OutBitPort(this, "Axis18_On_Obj", -1, -1, 90, null);
            Axis19_On_Obj = new OutBitPort(this, "Axis19_On_Obj", -1, -1, 91, null);
            Axis20_On_Obj = new OutBitPort(this, "Axis20_On_Obj", -1, -1, 92, null);
            Axis21_On_Obj = new OutBitPort(this, "Axis21_On_Obj", -1, -1, 93, null);
            Axis22_On_Obj = new OutBitPort(this, "Axis22_On_Obj", -1, -1, 94, null);
            Axis23_On_Obj = new OutBitPort(this, "Axis23_On_Obj", -1, -1, 95, null);
            Axis24_On_Obj = new OutBitPort(this, "Axis24_On_Obj", -1, -1, 96, null);
            Axis25_On_Obj = new OutBitPort(this, "Axis25_On_Obj", -1, -1, 97, null);
            Axis26_On_Obj = new OutBitPort(this, "Axis26_On_Obj", -1, -1, 98, null);
            Axis27_On_Obj = new OutBitPort(this, "Axis27_On_Obj", -1, -1, 99, null);
            Axis28_On_Obj = new OutBitPort(this, "Axis28_On_Obj", -1, -1, 100, null);
            Axis29_On_Obj = new OutBitPort(this, "Axis29_On_Obj", -1, -1, 101, null);
            Axis30_On_Obj = new OutBitPort(this, "Axis30_On_Obj", -1, -1, 102, null);
            Axis31_On_Obj = new OutBitPort(this, "Axis31_On_Obj", -1, -1, 103, null);

            // Alarm-reset outputs continue at 104 + a and end at 135 for Axis31, directly after
            // the servo-on block.
            Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, -1, 104, null);
            Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, -1, 105, null);
            Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, -1, 106, null);
            Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, -1, 107, null);
            Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, -1, 108, null);
            Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, -1, 109, null);
            Axis6_AlarmReset_Obj = new OutBitPort(this, "Axis6_AlarmReset_Obj", -1, -1, 110, null);
            Axis7_AlarmReset_Obj = new OutBitPort(this, "Axis7_AlarmReset_Obj", -1, -1, 111, null);
            Axis8_AlarmReset_Obj = new OutBitPort(this, "Axis8_AlarmReset_Obj", -1, -1, 112, null);
            Axis9_AlarmReset_Obj = new OutBitPort(this, "Axis9_AlarmReset_Obj", -1, -1, 113, null);
            Axis10_AlarmReset_Obj = new OutBitPort(this, "Axis10_AlarmReset_Obj", -1, -1, 114, null);
            Axis11_AlarmReset_Obj = new OutBitPort(this, "Axis11_AlarmReset_Obj", -1, -1, 115, null);
            Axis12_AlarmReset_Obj = new OutBitPort(this, "Axis12_AlarmReset_Obj", -1, -1, 116, null);
            Axis13_AlarmReset_Obj = new OutBitPort(this, "Axis13_AlarmReset_Obj", -1, -1, 117, null);
            Axis14_AlarmReset_Obj = new OutBitPort(this, "Axis14_AlarmReset_Obj", -1, -1, 118, null);
            Axis15_AlarmReset_Obj = new OutBitPort(this, "Axis15_AlarmReset_Obj", -1, -1, 119, null);
            // Axis16_AlarmReset uses 120, which is 104 + 16. That number is also SY00's first
            // value, but that sits in a different slot of a different port.
            Axis16_AlarmReset_Obj = new OutBitPort(this, "Axis16_AlarmReset_Obj", -1, -1, 120, null);
            Axis17_AlarmReset_Obj = new OutBitPort(this, "Axis17_AlarmReset_Obj", -1, -1, 121, null);
            Axis18_AlarmReset_Obj = new OutBitPort(this, "Axis18_AlarmReset_Obj", -1, -1, 122, null);
            Axis19_AlarmReset_Obj = new OutBitPort(this, "Axis19_AlarmReset_Obj", -1, -1, 123, null);
            Axis20_AlarmReset_Obj = new OutBitPort(this, "Axis20_AlarmReset_Obj", -1, -1, 124, null);
            Axis21_AlarmReset_Obj = new OutBitPort(this, "Axis21_AlarmReset_Obj", -1, -1, 125, null);
            Axis22_AlarmReset_Obj = new OutBitPort(this, "Axis22_AlarmReset_Obj", -1, -1, 126, null);
            Axis23_AlarmReset_Obj = new OutBitPort(this, "Axis23_AlarmReset_Obj", -1, -1, 127, null);
            Axis24_AlarmReset_Obj = new OutBitPort(this, "Axis24_AlarmReset_Obj", -1, -1, 128, null);
            Axis25_AlarmReset_Obj = new OutBitPort(this, "Axis25_AlarmReset_Obj", -1, -1, 129, null);
            Axis26_AlarmReset_Obj = new OutBitPort(this, "Axis26_AlarmReset_Obj", -1, -1, 130, null);
            Axis27_AlarmReset_Obj = new OutBitPort(this, "Axis27_AlarmReset_Obj", -1, -1, 131, null);
            Axis28_AlarmReset_Obj = new OutBitPort(this, "Axis28_AlarmReset_Obj", -1, -1, 132, null);
            Axis29_AlarmReset_Obj = new OutBitPort(this, "Axis29_AlarmReset_Obj", -1, -1, 133, null);
            Axis30_AlarmReset_Obj = new OutBitPort(this, "Axis30_AlarmReset_Obj", -1, -1, 134, null);
            Axis31_AlarmReset_Obj = new OutBitPort(this, "Axis31_AlarmReset_Obj", -1, -1, 135, null);
            //Hold Output
            Axis0_HoldEnable_Obj = new OutBitPort(this, "Axis0_HoldEnable_Obj", -1, -1, 136, null);
            // Hold-enable outputs take 136 + a, the same numbers the hold-state inputs use on the
            // input side; Axis1 gets 137 in both. The two are separate port objects in separate
            // sequences.
            Axis1_HoldEnable_Obj = new OutBitPort(this, "Axis1_HoldEnable_Obj", -1, -1, 137, null);
            Axis2_HoldEnable_Obj = new OutBitPort(this, "Axis2_HoldEnable_Obj", -1, -1, 138, null);
            Axis3_HoldEnable_Obj = new OutBitPort(this, "Axis3_HoldEnable_Obj", -1, -1, 139, null);
            Axis4_HoldEnable_Obj = new OutBitPort(this, "Axis4_HoldEnable_Obj", -1, -1, 140, null);
            Axis5_HoldEnable_Obj = new OutBitPort(this, "Axis5_HoldEnable_Obj", -1, -1, 141, null);
            Axis6_HoldEnable_Obj = new OutBitPort(this, "Axis6_HoldEnable_Obj", -1, -1, 142, null);
            Axis7_HoldEnable_Obj = new OutBitPort(this, "Axis7_HoldEnable_Obj", -1, -1, 143, null);
            Axis8_HoldEnable_Obj = new OutBitPort(this, "Axis8_HoldEnable_Obj", -1, -1, 144, null);
            Axis9_HoldEnable_Obj = new OutBitPort(this, "Axis9_HoldEnable_Obj", -1, -1, 145, null);
            Axis10_HoldEnable_Obj = new OutBitPort(this, "Axis10_HoldEnable_Obj", -1, -1, 146, null);
            Axis11_HoldEnable_Obj = new OutBitPort(this, "Axis11_HoldEnable_Obj", -1, -1, 147, null);
            Axis12_HoldEnable_Obj = new OutBitPort(this, "Axis12_HoldEnable_Obj", -1, -1, 148, null);
            Axis13_HoldEnable_Obj = new OutBitPort(this, "Axis13_HoldEnable_Obj", -1, -1, 149, null);
            Axis14_HoldEnable_Obj = new OutBitPort(this, "Axis14_HoldEnable_Obj", -1, -1, 150, null);
            Axis15_HoldEnable_Obj = new OutBitPort(this, "Axis15_HoldEnable_Obj", -1, -1, 151, null);
            // Axis16_HoldEnable uses 152, which is 136 + 16. Axis31 reaches 167, matching the last
            // hold-state input number.
            Axis16_HoldEnable_Obj = new OutBitPort(this, "Axis16_HoldEnable_Obj", -1, -1, 152, null);
            Axis17_HoldEnable_Obj = new OutBitPort(this, "Axis17_HoldEnable_Obj", -1, -1, 153, null);
            Axis18_HoldEnable_Obj = new OutBitPort(this, "Axis18_HoldEnable_Obj", -1, -1, 154, null);
            Axis19_HoldEnable_Obj = new OutBitPort(this, "Axis19_HoldEnable_Obj", -1, -1, 155, null);
            Axis20_HoldEnable_Obj = new OutBitPort(this, "Axis20_HoldEnable_Obj", -1, -1, 156, null);
            Axis21_HoldEnable_Obj = new OutBitPort(this, "Axis21_HoldEnable_Obj", -1, -1, 157, null);
            Axis22_HoldEnable_Obj = new OutBitPort(this, "Axis22_HoldEnable_Obj", -1, -1, 158, null);
            Axis23_HoldEnable_Obj = new OutBitPort(this, "Axis23_HoldEnable_Obj", -1, -1, 159, null);
            Axis24_HoldEnable_Obj = new OutBitPort(this, "Axis24_HoldEnable_Obj", -1, -1, 160, null);
            Axis25_HoldEnable_Obj = new OutBitPort(this, "Axis25_HoldEnable_Obj", -1, -1, 161, null);
            Axis26_HoldEnable_Obj = new OutBitPort(this, "Axis26_HoldEnable_Obj", -1, -1, 162, null);
            Axis27_HoldEnable_Obj = new OutBitPort(this, "Axis27_HoldEnable_Obj", -1, -1, 163, null);
            Axis28_HoldEnable_Obj = new OutBitPort(this, "Axis28_HoldEnable_Obj", -1, -1, 164, null);
            Axis29_HoldEnable_Obj = new OutBitPort(this, "Axis29_HoldEnable_Obj", -1, -1, 165, null);
            Axis30_HoldEnable_Obj = new OutBitPort(this, "Axis30_HoldEnable_Obj", -1, -1, 166, null);
            Axis31_HoldEnable_Obj = new OutBitPort(this, "Axis31_HoldEnable_Obj", -1, -1, 167, null);
            // 输出功能启用   
            FOut0_Obj = new OutBitPort(this, "FOut0_Obj", -1, -1, 168, null);
            // Function outputs FOut0 to FOut15 take 168 + f and end at 183. There are 16 of them,
            // against 48 function inputs, so outputs stop at a lower number than inputs do.
            FOut1_Obj = new OutBitPort(this, "FOut1_Obj", -1, -1, 169, null);
            FOut2_Obj = new OutBitPort(this, "FOut2_Obj", -1, -1, 170, null);
            FOut3_Obj = new OutBitPort(this, "FOut3_Obj", -1, -1, 171, null);
            FOut4_Obj = new OutBitPort(this, "FOut4_Obj", -1, -1, 172, null);
            FOut5_Obj = new OutBitPort(this, "FOut5_Obj", -1, -1, 173, null);
            FOut6_Obj = new OutBitPort(this, "FOut6_Obj", -1, -1, 174, null);
            FOut7_Obj = new OutBitPort(this, "FOut7_Obj", -1, -1, 175, null);
            FOut8_Obj = new OutBitPort(this, "FOut8_Obj", -1, -1, 176, null);
            FOut9_Obj = new OutBitPort(this, "FOut9_Obj", -1, -1, 177, null);
            FOut10_Obj = new OutBitPort(this, "FOut10_Obj", -1, -1, 178, null);
            FOut11_Obj = new OutBitPort(this, "FOut11_Obj", -1, -1, 179, null);
            FOut12_Obj = new OutBitPort(this, "FOut12_Obj", -1, -1, 180, null);
            FOut13_Obj = new OutBitPort(this, "FOut13_Obj", -1, -1, 181, null);
            FOut14_Obj = new OutBitPort(this, "FOut14_Obj", -1, -1, 182, null);
            // FOut15 uses 183. It is the last bit port the constructor builds; only the analog
            // ports and the tools come after it.
            FOut15_Obj = new OutBitPort(this, "FOut15_Obj", -1, -1, 183, null);


            // Analog Input
            DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", 0, 5, 1, false, 0, 0, 0, 255);
            // Analog inputs take indices 0 to 3 in their own sequence. From the pulse count
            // onward, each port's second number plus its third number gives the next port's second
            // number: 19 plus 4 reaches 23 for the ratio, and 23 plus 1 reaches 24 for the axis
            // number. The pulse count is the only port with 4 as its third number and 0xFFFFFFFF
            // as its last; the others use 1 with a top of 255 or 10.
            Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 1, 19, 4, false, 0, 0, 0, 0xFFFFFFFF);
            // The analog ratio value has an upper bound of 10. It is a separate port from the
            // eight Handwheel_RatioN bit inputs built earlier.
            Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 2, 23, 1, false, 0, 0, 0, 10);
            // The analog axis number also has an upper bound of 10. Handwheel_None reads this port
            // through Handwheel_AxisNo, not the Handwheel_AxisN bits.
            Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 3, 24, 1, false, 0, 0, 0, 10);
            // output
            AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0, 21, 2, false, 0.0d, 10.0d);
            //新框架始化部分
            //工具
            DrillTap = new DrillTap(this);
            // Tools are built only after every port property has been assigned, so a tool whose
            // constructor reads ports of this controller finds them set. Each tool is stored in
            // its field first and then passed to Add.
            Add(DrillTap);
            DemarcateCurve = new DemarcateCurve(this);
            Add(DemarcateCurve);
            Follow = new Follow(this);
            Add(Follow);
            HoldTime = new HoldTime(this);
            Add(HoldTime);
            LambdaPlc = new LambdaPLC(this);
            Add(LambdaPlc);
            Latch = new Latch(this);
            Add(Latch);
            LDFlyCut = new LDFlyCut(this);
            Add(LDFlyCut);
            // PortConfig is the only tool given a second constructor argument, the number 220,
            // which is passed straight through.
            PortConfig = new PortConfig(this, 220);
            Add(PortConfig);
            SendTotalPulse = new SendTotalPulse(this);
            Add(SendTotalPulse);
            FlyCutDiagnosis = new FlyCutDiagnosis(this);
            // This is the last of the ten Add calls, which run in the same order as the tool
            // fields are declared, from DrillTap to FlyCutDiagnosis.
            Add(FlyCutDiagnosis);
        }

        /// <summary>
        /// Returns a digital port's entry in the base class's PortOffset table, given a plain name
        /// such as X05. Three checks must all pass: the name is a property of this type, it starts
        /// with X or Y, and PortOffset holds the name with _Obj appended. Any other input returns
        /// -1, so -1 is the only failure signal for an unknown or unsupported name.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // GetProperty matches names exactly and case-sensitively, so x05 or X5 returns null
            // and the method returns -1. A null portName makes GetProperty throw before this check
            // can return.
            if (this.GetType().GetProperty(portName) == null)
                return -1;

            // The prefix test is a plain StartsWith, so it accepts any property that begins with X
            // or Y, not only X00 to X37 and Y00 to Y17. SX00 and SY00 start with S and fail it;
            // Axis, FIn and FOut names fail as well and return -1.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                // Only the plain name works as intended. X05 becomes X05_Obj, but passing X05_Obj,
                // which is also a property and also starts with X, becomes X05_Obj_Obj; that
                // succeeds only if PortOffset holds the doubled name.
                string propName = portName + "_Obj";

                // Checking ContainsKey before using the indexer avoids the KeyNotFoundException
                // the indexer throws for a missing key. A name with no entry falls through to -1.
                if (this.PortOffset.ContainsKey(propName))
                {
                    return this.PortOffset[propName];
                }
            }

            // Reached for names without an X or Y prefix, and for X or Y names that have no
            // PortOffset entry.
            return -1;
        }

        /// <summary>
        /// Builds the shared prefix table the first time it is read: X maps to 16 and Y maps to 16,
        /// the indices X00 and Y00 received in the constructor. Later reads return the same
        /// dictionary.
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                // Only the first read finds null. Every later read skips straight to the return
                // and gets the dictionary built then.
                if (LD21E_04.portPrefixBases == null)
                {
                    LD21E_04.portPrefixBases = new Dictionary<string, int>();

                    // 16 is the input index of X00, so X port n sits at 16 + n; for example X05
                    // has index 21 in the constructor.
                    LD21E_04.portPrefixBases.Add("X", 16);
                    // Y uses the same base: Y00 has output index 16 and Y17 has 33, which is 16 +
                    // 17.
                    LD21E_04.portPrefixBases.Add("Y", 16);
                }

                // Callers get the dictionary itself, not a copy, so any change made through it is
                // visible to every instance.
                return LD21E_04.portPrefixBases;
            }
        }

        /// <summary>
        /// Turns emulation of one bit port on, off, or back to none. Unlike GetBitPort, this method
        /// uses the port string as the full property name without adding a suffix, so callers pass
        /// names such as X05_Obj. Passing X05 finds the bool property instead; its value cannot be
        /// cast to BitPort, and the call ends in the wrapped exception below.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                // GetProperty returns null for an unknown name, and calling GetValue on that null
                // throws a NullReferenceException. Both that and a failed cast end up in the catch
                // below. GetValue gets null as its second argument because these properties take
                // no index.
                BitPort p = (BitPort)this.GetType().GetProperty(port).GetValue(this, null);

                // EMULATE_NULL removes the override by storing null, so a port can be in three
                // states: not emulated, emulated on, or emulated off.
                if (EMULATE_STATE.EMULATE_NULL == emulate)
                {
                    // Storing null rather than false keeps "no override" distinct from "forced
                    // off".
                    p.Emulate = null;
                }
                else
                {
                    // Any state other than EMULATE_NULL stores the result of comparing with
                    // EMULATE_ON. EMULATE_ON gives true; every other value of the enum, including
                    // an undefined number cast to it, gives false.
                    p.Emulate = emulate == EMULATE_STATE.EMULATE_ON;
                }
            }
            catch (Exception ex)
            {
                // Only the message of the caught exception carries into the new one; its type and
                // stack trace are not attached as an inner exception. The text is 设置, then the
                // port name as passed, then 失败， and then the original message.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }


        /// <summary>
        /// Returns the port object behind a plain name and adds _Obj itself, so Y03 yields Y03_Obj.
        /// This is the opposite convention from SetPortEmulate, which expects the _Obj name from
        /// the caller.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // A name with no matching _Obj property makes GetProperty return null, and
                // GetValue then throws a NullReferenceException. A property whose value is not a
                // BitPort fails the cast. Both failures go to the catch below.
                return (BitPort)this.GetType().GetProperty(port + "_Obj").GetValue(this, null);

            }
            catch (Exception ex)
            {
                // The message is built the same way as in SetPortEmulate, starting with 设置 and the
                // name as the caller gave it, without the added _Obj.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }

        }

        #region 管脚定义

        #region 系统输入
        #region SIN
        /// <summary>
        /// 第00语句错误
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX00_Obj { get; private set; }
        /// <summary>
        /// Every input port is paired with a bool property of the same name minus _Obj. Its getter
        /// reads the port's Value on each call, so the result reflects the port object as it is at
        /// that moment. The SX group is marked IsVisibility = false in its BitPortAttr, while the X
        /// inputs use true.
        /// </summary>
        public bool SX00
        {
            get { return SX00_Obj.Value; }
            // The private setter has an empty body, so an assignment to SX00 inside this class
            // compiles but changes nothing; the value only ever comes from SX00_Obj. Every input
            // property in the class has the same empty setter.
            private set { }
        }

        /// <summary>
        /// 第01语句错误
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX01_Obj { get; private set; }
        public bool SX01
        {
            get { return SX01_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 第02语句错误
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX02_Obj { get; private set; }
        public bool SX02
        {
            get { return SX02_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 第03语句错误
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX03_Obj { get; private set; }
        public bool SX03
        {
            get { return SX03_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 第04语句错误
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX04_Obj { get; private set; }
        public bool SX04
        {
            get { return SX04_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 第05语句错误
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX05_Obj { get; private set; }
        public bool SX05
        {
            get { return SX05_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 第06语句错误
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX06_Obj { get; private set; }
        public bool SX06
        {
            get { return SX06_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 第07语句错误
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX07_Obj { get; private set; }
        public bool SX07
        {
            get { return SX07_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 第08语句错误
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX08_Obj { get; private set; }
        public bool SX08
        {
            get { return SX08_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 第09语句错误
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX09_Obj { get; private set; }
        public bool SX09
        {
            get { return SX09_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 第10语句错误
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX10_Obj { get; private set; }
        public bool SX10
        {
            get { return SX10_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 第11语句错误
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX11_Obj { get; private set; }
        public bool SX11
        {
            get { return SX11_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 第12语句错误
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX12_Obj { get; private set; }
        public bool SX12
        {
            get { return SX12_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 第13语句错误
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX13_Obj { get; private set; }
        public bool SX13
        {
            get { return SX13_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 第14语句错误
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX14_Obj { get; private set; }
        public bool SX14
        {
            get { return SX14_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 第15语句错误
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX15_Obj { get; private set; }
        public bool SX15
        {
            // SX15 reads the port at input index 15, the last of the sixteen SX inputs built with
            // -1 in both leading slots.
            get { return SX15_Obj.Value; }
            private set { }
        }
        #endregion

        #region Input
        /// <summary>
        /// IN00
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X00_Obj { get; private set; }
        /// <summary>
        /// Apart from the SX group, the X inputs are the only input group whose BitPortAttr starts
        /// with true, true. Alarm, zero, hold-state and function inputs use false, false, and the
        /// handwheel inputs use false, true. X00 wraps the port built with 0, 36, 16.
        /// </summary>
        public bool X00
        {
            get { return X00_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN01
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X01_Obj { get; private set; }
        public bool X01
        {
            get { return X01_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN02
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X02_Obj { get; private set; }
        public bool X02
        {
            get { return X02_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN03
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X03_Obj { get; private set; }
        public bool X03
        {
            get { return X03_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN04
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X04_Obj { get; private set; }
        public bool X04
        {
            get { return X04_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN05
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X05_Obj { get; private set; }
        public bool X05
        {
            get { return X05_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN06
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X06_Obj { get; private set; }
        public bool X06
        {
            get { return X06_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN07
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X07_Obj { get; private set; }
        public bool X07
        {
            get { return X07_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN08
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X08_Obj { get; private set; }
        public bool X08
        {
            get { return X08_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN09
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X09_Obj { get; private set; }
        public bool X09
        {
            get { return X09_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN10
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X10_Obj { get; private set; }
        public bool X10
        {
            // X10 reads the port built with 10, 46, 26. GetPortOffset accepts the name X10 because
            // this property exists and starts with X.
            get { return X10_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN11
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X11_Obj { get; private set; }
        public bool X11
        {
            get { return X11_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN12
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X12_Obj { get; private set; }
        public bool X12
        {
            get { return X12_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN13
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X13_Obj { get; private set; }
        public bool X13
        {
            get { return X13_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN14
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X14_Obj { get; private set; }
        public bool X14
        {
            get { return X14_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN15
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X15_Obj { get; private set; }
        public bool X15
        {
            get { return X15_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN16
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X16_Obj { get; private set; }
        public bool X16
        {
            get { return X16_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN17
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X17_Obj { get; private set; }
        public bool X17
        {
            get { return X17_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN18
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X18_Obj { get; private set; }
        public bool X18
        {
            get { return X18_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN19
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X19_Obj { get; private set; }
        public bool X19
        {
            get { return X19_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN20
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X20_Obj { get; private set; }
        public bool X20
        {
            get { return X20_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN21
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X21_Obj { get; private set; }
        public bool X21
        {
            get { return X21_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN22
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X22_Obj { get; private set; }
        public bool X22
        {
            get { return X22_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN23
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X23_Obj { get; private set; }
        public bool X23
        {
            get { return X23_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN24
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X24_Obj { get; private set; }
        public bool X24
        {
            get { return X24_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN25
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X25_Obj { get; private set; }
        public bool X25
        {
            get { return X25_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN26
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X26_Obj { get; private set; }
        public bool X26
        {
            get { return X26_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN27
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X27_Obj { get; private set; }
        public bool X27
        {
            get { return X27_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN28
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X28_Obj { get; private set; }
        public bool X28
        {
            get { return X28_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN29
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X29_Obj { get; private set; }
        public bool X29
        {
            get { return X29_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN30
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X30_Obj { get; private set; }
        public bool X30
        {
            get { return X30_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN31
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X31_Obj { get; private set; }
        public bool X31
        {
            // X31 reads the port built with 31, 67, 47. The X properties continue past 31 up to
            // X37, just as the ports do.
            get { return X31_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN32
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X32_Obj { get; private set; }
        public bool X32
        {
            get { return X32_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN33
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X33_Obj { get; private set; }
        public bool X33
        {
            get { return X33_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN34
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X34_Obj { get; private set; }
        public bool X34
        {
            get { return X34_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN35
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X35_Obj { get; private set; }
        public bool X35
        {
            get { return X35_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN36
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X36_Obj { get; private set; }
        public bool X36
        {
            get { return X36_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// IN37
        /// </summary>
        [Device.BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X37_Obj { get; private set; }
        public bool X37
        {
            // X37 is the highest X property. GetPortOffset on X38 returns -1 at the GetProperty
            // check, because no property with that name exists.
            get { return X37_Obj.Value; }
            private set { }
        }

        #endregion

        #region Status

        /// <summary>
        /// Axis0 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Alarm_Obj { get; private set; }
        /// <summary>
        /// Alarm properties read ports whose BitPortAttr begins with false, false, unlike the X
        /// inputs. Axis0_Alarm wraps the port built with 40, -1, 56.
        /// </summary>
        public bool Axis0_Alarm
        {
            get { return Axis0_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis1 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Alarm_Obj { get; private set; }
        public bool Axis1_Alarm
        {
            get { return Axis1_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis2 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Alarm_Obj { get; private set; }
        public bool Axis2_Alarm
        {
            get { return Axis2_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis3 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Alarm_Obj { get; private set; }
        public bool Axis3_Alarm
        {
            get { return Axis3_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis4 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Alarm_Obj { get; private set; }
        public bool Axis4_Alarm
        {
            get { return Axis4_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis5 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Alarm_Obj { get; private set; }
        public bool Axis5_Alarm
        {
            get { return Axis5_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis6 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Alarm_Obj { get; private set; }
        public bool Axis6_Alarm
        {
            get { return Axis6_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis7 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Alarm_Obj { get; private set; }
        public bool Axis7_Alarm
        {
            get { return Axis7_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis8 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Alarm_Obj { get; private set; }
        public bool Axis8_Alarm
        {
            // Axis8_Alarm reads the port built with 48, -1, 64, which is 40 + 8 and 56 + 8.
            get { return Axis8_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis9 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_Alarm_Obj { get; private set; }
        public bool Axis9_Alarm
        {
            get { return Axis9_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis10 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_Alarm_Obj { get; private set; }
        public bool Axis10_Alarm
        {
            get { return Axis10_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis11 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_Alarm_Obj { get; private set; }
        public bool Axis11_Alarm
        {
            get { return Axis11_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis12 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_Alarm_Obj { get; private set; }
        public bool Axis12_Alarm
        {
            get { return Axis12_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis13 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_Alarm_Obj { get; private set; }
        public bool Axis13_Alarm
        {
            get { return Axis13_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis14 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_Alarm_Obj { get; private set; }
        public bool Axis14_Alarm
        {
            get { return Axis14_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis15 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_Alarm_Obj { get; private set; }
        public bool Axis15_Alarm
        {
            // Axis15_Alarm reads the last alarm port that has a first value (55); its index is 71.
            get { return Axis15_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis16 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis16_Alarm_Obj { get; private set; }
        public bool Axis16_Alarm
        {
            // From here to Axis31_Alarm, the ports were built with -1 in both leading slots. These
            // properties read them exactly as the properties for axes 0 to 15 do.
            get { return Axis16_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis17 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis17_Alarm_Obj { get; private set; }
        public bool Axis17_Alarm
        {
            get { return Axis17_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis18 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis18_Alarm_Obj { get; private set; }
        public bool Axis18_Alarm
        {
            get { return Axis18_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis19 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis19_Alarm_Obj { get; private set; }
        public bool Axis19_Alarm
        {
            get { return Axis19_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis20 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis20_Alarm_Obj { get; private set; }
        public bool Axis20_Alarm
        {
            get { return Axis20_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis21 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis21_Alarm_Obj { get; private set; }
        public bool Axis21_Alarm
        {
            get { return Axis21_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis22 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis22_Alarm_Obj { get; private set; }
        public bool Axis22_Alarm
        {
            get { return Axis22_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis23 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis23_Alarm_Obj { get; private set; }
        public bool Axis23_Alarm
        {
            get { return Axis23_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis24 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis24_Alarm_Obj { get; private set; }
        public bool Axis24_Alarm
        {
            get { return Axis24_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis25 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis25_Alarm_Obj { get; private set; }
        public bool Axis25_Alarm
        {
            get { return Axis25_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis26 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis26_Alarm_Obj { get; private set; }
        public bool Axis26_Alarm
        {
            get { return Axis26_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis27 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis27_Alarm_Obj { get; private set; }
        public bool Axis27_Alarm
        {
            get { return Axis27_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis28 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis28_Alarm_Obj { get; private set; }
        public bool Axis28_Alarm
        {
            get { return Axis28_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis29 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis29_Alarm_Obj { get; private set; }
        public bool Axis29_Alarm
        {
            get { return Axis29_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis30 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis30_Alarm_Obj { get; private set; }
        public bool Axis30_Alarm
        {
            get { return Axis30_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis31 报警上升沿
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis31_Alarm_Obj { get; private set; }
        public bool Axis31_Alarm
        {
            // Axis31_Alarm reads index 87, which closes the alarm block. The next index, 87 + 1 =
            // 88, belongs to Axis0_Zero.
            get { return Axis31_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis0 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Zero_Obj { get; private set; }
        /// <summary>
        /// Axis0_Zero wraps the port built with 56, -1, 88, the first of 32 zero inputs.
        /// </summary>
        public bool Axis0_Zero
        {
            get { return Axis0_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis1 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Zero_Obj { get; private set; }
        public bool Axis1_Zero
        {
            get { return Axis1_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis2 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Zero_Obj { get; private set; }
        public bool Axis2_Zero
        {
            get { return Axis2_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis3 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Zero_Obj { get; private set; }
        public bool Axis3_Zero
        {
            get { return Axis3_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis4 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Zero_Obj { get; private set; }
        public bool Axis4_Zero
        {
            get { return Axis4_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis5 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Zero_Obj { get; private set; }
        public bool Axis5_Zero
        {
            get { return Axis5_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis6 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Zero_Obj { get; private set; }
        public bool Axis6_Zero
        {
            get { return Axis6_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis7 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Zero_Obj { get; private set; }
        public bool Axis7_Zero
        {
            get { return Axis7_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis8 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Zero_Obj { get; private set; }
        public bool Axis8_Zero
        {
            // Axis8_Zero reads the port built with 64, -1, 96, which is 56 + 8 and 88 + 8.
            get { return Axis8_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis9 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_Zero_Obj { get; private set; }
        public bool Axis9_Zero
        {
            get { return Axis9_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis10 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_Zero_Obj { get; private set; }
        public bool Axis10_Zero
        {
            get { return Axis10_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis11 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_Zero_Obj { get; private set; }
        public bool Axis11_Zero
        {
            get { return Axis11_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis12 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_Zero_Obj { get; private set; }
        public bool Axis12_Zero
        {
            get { return Axis12_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis13 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_Zero_Obj { get; private set; }
        public bool Axis13_Zero
        {
            get { return Axis13_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis14 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_Zero_Obj { get; private set; }
        public bool Axis14_Zero
        {
            get { return Axis14_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis15 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_Zero_Obj { get; private set; }
        public bool Axis15_Zero
        {
            // Axis15_Zero reads the port built with 71, -1, 103, the last zero port that has a
            // first value.
            get { return Axis15_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis16 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis16_Zero_Obj { get; private set; }
        public bool Axis16_Zero
        {
            // Axis16_Zero reads the port built with -1, -1, 104. Like all later zero inputs, it
            // has no value in either leading slot.
            get { return Axis16_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis17 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis17_Zero_Obj { get; private set; }
        public bool Axis17_Zero
        {
            get { return Axis17_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis18 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis18_Zero_Obj { get; private set; }
        public bool Axis18_Zero
        {
            get { return Axis18_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis19 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis19_Zero_Obj { get; private set; }
        public bool Axis19_Zero
        {
            get { return Axis19_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis20 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis20_Zero_Obj { get; private set; }
        public bool Axis20_Zero
        {
            get { return Axis20_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis21 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis21_Zero_Obj { get; private set; }
        public bool Axis21_Zero
        {
            get { return Axis21_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis22 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis22_Zero_Obj { get; private set; }
        public bool Axis22_Zero
        {
            get { return Axis22_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis23 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis23_Zero_Obj { get; private set; }
        public bool Axis23_Zero
        {
            get { return Axis23_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis24 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis24_Zero_Obj { get; private set; }
        public bool Axis24_Zero
        {
            get { return Axis24_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis25 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis25_Zero_Obj { get; private set; }
        public bool Axis25_Zero
        {
            get { return Axis25_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis26 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis26_Zero_Obj { get; private set; }
        public bool Axis26_Zero
        {
            get { return Axis26_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis27 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis27_Zero_Obj { get; private set; }
        public bool Axis27_Zero
        {
            get { return Axis27_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis28 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis28_Zero_Obj { get; private set; }
        public bool Axis28_Zero
        {
            get { return Axis28_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis29 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis29_Zero_Obj { get; private set; }
        public bool Axis29_Zero
        {
            get { return Axis29_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis30 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis30_Zero_Obj { get; private set; }
        public bool Axis30_Zero
        {
            get { return Axis30_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis31 原点
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis31_Zero_Obj { get; private set; }
        public bool Axis31_Zero
        {
            // Axis31_Zero reads index 119, the last zero input. The handwheel ratio bits start at
            // 120.
            get { return Axis31_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 倍率0
        /// </summary>
        [Device.BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }
        /// <summary>
        /// The handwheel ratio and axis properties are the only inputs whose BitPortAttr is false,
        /// true, false. Handwheel_Ratio0 wraps the port built with 80, -1, 120. These bits are
        /// separate from the analog Handwheel_Ratio value further down, which is read from a
        /// different port.
        /// </summary>
        public bool Handwheel_Ratio0
        {
            get { return Handwheel_Ratio0_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 倍率1
        /// </summary>
        [Device.BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio1_Obj { get; private set; }
        public bool Handwheel_Ratio1
        {
            get { return Handwheel_Ratio1_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 倍率2
        /// </summary>
        [Device.BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio2_Obj { get; private set; }
        public bool Handwheel_Ratio2
        {
            get { return Handwheel_Ratio2_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 倍率3
        /// </summary>
        [Device.BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio3_Obj { get; private set; }
        public bool Handwheel_Ratio3
        {
            // Ratio3 to Ratio7 wrap ports built with -1 in the first slot; Ratio3 has index 123.
            get { return Handwheel_Ratio3_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 倍率4
        /// </summary>
        [Device.BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio4_Obj { get; private set; }
        public bool Handwheel_Ratio4
        {
            get { return Handwheel_Ratio4_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 倍率5
        /// </summary>
        [Device.BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio5_Obj { get; private set; }
        public bool Handwheel_Ratio5
        {
            get { return Handwheel_Ratio5_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 倍率6
        /// </summary>
        [Device.BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio6_Obj { get; private set; }
        public bool Handwheel_Ratio6
        {
            get { return Handwheel_Ratio6_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 倍率7
        /// </summary>
        [Device.BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio7_Obj { get; private set; }
        public bool Handwheel_Ratio7
        {
            get { return Handwheel_Ratio7_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 选择轴0
        /// </summary>
        [Device.BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }
        /// <summary>
        /// Handwheel_Axis0 wraps the port built with 88, -1, 128. These bits are separate from
        /// Handwheel_AxisNo, the analog value that Handwheel_None checks.
        /// </summary>
        public bool Handwheel_Axis0
        {
            get { return Handwheel_Axis0_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 选择轴1
        /// </summary>
        [Device.BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis1_Obj { get; private set; }
        public bool Handwheel_Axis1
        {
            get { return Handwheel_Axis1_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 选择轴2
        /// </summary>
        [Device.BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis2_Obj { get; private set; }
        public bool Handwheel_Axis2
        {
            get { return Handwheel_Axis2_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 选择轴3
        /// </summary>
        [Device.BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis3_Obj { get; private set; }
        public bool Handwheel_Axis3
        {
            get { return Handwheel_Axis3_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 选择轴4
        /// </summary>
        [Device.BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis4_Obj { get; private set; }
        public bool Handwheel_Axis4
        {
            get { return Handwheel_Axis4_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 选择轴5
        /// </summary>
        [Device.BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis5_Obj { get; private set; }
        public bool Handwheel_Axis5
        {
            // Handwheel_Axis5 reads the port built with 93, -1, 133, the last handwheel axis bit
            // that has a first value.
            get { return Handwheel_Axis5_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 选择轴6
        /// </summary>
        [Device.BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis6_Obj { get; private set; }
        public bool Handwheel_Axis6
        {
            // Handwheel_Axis6 and Handwheel_Axis7 read ports with -1 in both leading slots and
            // indices 134 and 135.
            get { return Handwheel_Axis6_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 选择轴7
        /// </summary>
        [Device.BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis7_Obj { get; private set; }
        public bool Handwheel_Axis7
        {
            get { return Handwheel_Axis7_Obj.Value; }
            private set { }
        }
        #endregion
        #region PLC控制
        /// <summary>
        /// Axis0刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_HoldState_Obj { get; private set; }
        /// <summary>
        /// Axis0_HoldState wraps input index 136. The output Axis0_HoldEnable uses the same number
        /// in the separate output sequence; the two properties share no port object.
        /// </summary>
        public bool Axis0_HoldState
        {
            get { return Axis0_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis1刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_HoldState_Obj { get; private set; }
        public bool Axis1_HoldState
        {
            get { return Axis1_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis2刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_HoldState_Obj { get; private set; }
        public bool Axis2_HoldState
        {
            get { return Axis2_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis3刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_HoldState_Obj { get; private set; }
        public bool Axis3_HoldState
        {
            get { return Axis3_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis4刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_HoldState_Obj { get; private set; }
        public bool Axis4_HoldState
        {
            get { return Axis4_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis5刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_HoldState_Obj { get; private set; }
        public bool Axis5_HoldState
        {
            get { return Axis5_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis6刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_HoldState_Obj { get; private set; }
        public bool Axis6_HoldState
        {
            get { return Axis6_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis7刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_HoldState_Obj { get; private set; }
        public bool Axis7_HoldState
        {
            get { return Axis7_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis8刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_HoldState_Obj { get; private set; }
        public bool Axis8_HoldState
        {
            get { return Axis8_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis9刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_HoldState_Obj { get; private set; }
        public bool Axis9_HoldState
        {
            get { return Axis9_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis10刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_HoldState_Obj { get; private set; }
        public bool Axis10_HoldState
        {
            get { return Axis10_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis11刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_HoldState_Obj { get; private set; }
        public bool Axis11_HoldState
        {
            get { return Axis11_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis12刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_HoldState_Obj { get; private set; }
        public bool Axis12_HoldState
        {
            get { return Axis12_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis13刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_HoldState_Obj { get; private set; }
        public bool Axis13_HoldState
        {
            get { return Axis13_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis14刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_HoldState_Obj { get; private set; }
        public bool Axis14_HoldState
        {
            get { return Axis14_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis15刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_HoldState_Obj { get; private set; }
        public bool Axis15_HoldState
        {
            get { return Axis15_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis16刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis16_HoldState_Obj { get; private set; }
        public bool Axis16_HoldState
        {
            // Axis16_HoldState reads index 152. In this group, axis 16 was built just like axis
            // 15, with -1 in both leading slots.
            get { return Axis16_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis17刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis17_HoldState_Obj { get; private set; }
        public bool Axis17_HoldState
        {
            get { return Axis17_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis18刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis18_HoldState_Obj { get; private set; }
        public bool Axis18_HoldState
        {
            get { return Axis18_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis19刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis19_HoldState_Obj { get; private set; }
        public bool Axis19_HoldState
        {
            get { return Axis19_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis20刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis20_HoldState_Obj { get; private set; }
        public bool Axis20_HoldState
        {
            get { return Axis20_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis21刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis21_HoldState_Obj { get; private set; }
        public bool Axis21_HoldState
        {
            get { return Axis21_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis22刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis22_HoldState_Obj { get; private set; }
        public bool Axis22_HoldState
        {
            get { return Axis22_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis23刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis23_HoldState_Obj { get; private set; }
        public bool Axis23_HoldState
        {
            get { return Axis23_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis24刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis24_HoldState_Obj { get; private set; }
        public bool Axis24_HoldState
        {
            get { return Axis24_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis25刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis25_HoldState_Obj { get; private set; }
        public bool Axis25_HoldState
        {
            get { return Axis25_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis26刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis26_HoldState_Obj { get; private set; }
        public bool Axis26_HoldState
        {
            get { return Axis26_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis27刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis27_HoldState_Obj { get; private set; }
        public bool Axis27_HoldState
        {
            get { return Axis27_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis28刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis28_HoldState_Obj { get; private set; }
        public bool Axis28_HoldState
        {
            get { return Axis28_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis29刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis29_HoldState_Obj { get; private set; }
        public bool Axis29_HoldState
        {
            get { return Axis29_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis30刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis30_HoldState_Obj { get; private set; }
        public bool Axis30_HoldState
        {
            get { return Axis30_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis31刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis31_HoldState_Obj { get; private set; }
        public bool Axis31_HoldState
        {
            // Axis31_HoldState reads index 167; the function inputs begin at 168.
            get { return Axis31_HoldState_Obj.Value; }
            private set { }
        }
        #endregion
        #region 功能输入
        /// <summary>
        /// 功能输入0
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn0_Obj { get; private set; }
        /// <summary>
        /// FIn0 wraps input index 168. Every function input port was built with -1 in both leading
        /// slots and a BitPortAttr of false, false, false.
        /// </summary>
        public bool FIn0
        {
            get { return FIn0_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入1
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn1_Obj { get; private set; }
        public bool FIn1
        {
            get { return FIn1_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入2
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn2_Obj { get; private set; }
        public bool FIn2
        {
            get { return FIn2_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入3
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn3_Obj { get; private set; }
        public bool FIn3
        {
            get { return FIn3_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入4
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn4_Obj { get; private set; }
        public bool FIn4
        {
            get { return FIn4_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入5
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn5_Obj { get; private set; }
        public bool FIn5
        {
            get { return FIn5_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入6
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn6_Obj { get; private set; }
        public bool FIn6
        {
            get { return FIn6_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入7
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn7_Obj { get; private set; }
        public bool FIn7
        {
            get { return FIn7_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入8
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn8_Obj { get; private set; }
        public bool FIn8
        {
            get { return FIn8_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入9
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn9_Obj { get; private set; }
        public bool FIn9
        {
            get { return FIn9_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入10
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn10_Obj { get; private set; }
        public bool FIn10
        {
            get { return FIn10_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入11
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn11_Obj { get; private set; }
        public bool FIn11
        {
            get { return FIn11_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入12
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn12_Obj { get; private set; }
        public bool FIn12
        {
            get { return FIn12_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入13
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn13_Obj { get; private set; }
        public bool FIn13
        {
            get { return FIn13_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入14
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn14_Obj { get; private set; }
        public bool FIn14
        {
            get { return FIn14_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入15
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn15_Obj { get; private set; }
        public bool FIn15
        {
            get { return FIn15_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入16
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn16_Obj { get; private set; }
        public bool FIn16
        {
            get { return FIn16_Obj.Value; }
            private set { }
        }


        /// <summary>
        /// 功能输入17
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn17_Obj { get; private set; }
        public bool FIn17
        {
            get { return FIn17_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入18
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn18_Obj { get; private set; }
        public bool FIn18
        {
            get { return FIn18_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入19
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn19_Obj { get; private set; }
        public bool FIn19
        {
            get { return FIn19_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入20
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn20_Obj { get; private set; }
        public bool FIn20
        {
            get { return FIn20_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入21
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn21_Obj { get; private set; }
        public bool FIn21
        {
            get { return FIn21_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入22
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn22_Obj { get; private set; }
        public bool FIn22
        {
            get { return FIn22_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入23
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn23_Obj { get; private set; }
        public bool FIn23
        {
            get { return FIn23_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入24
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn24_Obj { get; private set; }
        public bool FIn24
        {
            get { return FIn24_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入25
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn25_Obj { get; private set; }
        public bool FIn25
        {
            get { return FIn25_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入26
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn26_Obj { get; private set; }
        public bool FIn26
        {
            get { return FIn26_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入27
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn27_Obj { get; private set; }
        public bool FIn27
        {
            get { return FIn27_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入28
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn28_Obj { get; private set; }
        public bool FIn28
        {
            get { return FIn28_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入29
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn29_Obj { get; private set; }
        public bool FIn29
        {
            get { return FIn29_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入30
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn30_Obj { get; private set; }
        public bool FIn30
        {
            get { return FIn30_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入31
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn31_Obj { get; private set; }
        public bool FIn31
        {
            get { return FIn31_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入32
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn32_Obj { get; private set; }
        public bool FIn32
        {
            // FIn32 reads index 200, which is 168 + 32. The function inputs carry on past 31
            // without any break.
            get { return FIn32_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入33
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn33_Obj { get; private set; }
        public bool FIn33
        {
            get { return FIn33_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入34
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn34_Obj { get; private set; }
        public bool FIn34
        {
            get { return FIn34_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入35
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn35_Obj { get; private set; }
        public bool FIn35
        {
            get { return FIn35_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入36
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn36_Obj { get; private set; }
        public bool FIn36
        {
            get { return FIn36_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入37
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn37_Obj { get; private set; }
        public bool FIn37
        {
            get { return FIn37_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入38
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn38_Obj { get; private set; }
        public bool FIn38
        {
            get { return FIn38_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入39
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn39_Obj { get; private set; }
        public bool FIn39
        {
            get { return FIn39_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入40
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn40_Obj { get; private set; }
        public bool FIn40
        {
            get { return FIn40_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入41
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn41_Obj { get; private set; }
        public bool FIn41
        {
            get { return FIn41_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入42
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn42_Obj { get; private set; }
        public bool FIn42
        {
            get { return FIn42_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入43
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn43_Obj { get; private set; }
        public bool FIn43
        {
            get { return FIn43_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入44
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn44_Obj { get; private set; }
        public bool FIn44
        {
            get { return FIn44_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入45
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn45_Obj { get; private set; }
        public bool FIn45
        {
            get { return FIn45_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入46
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn46_Obj { get; private set; }
        public bool FIn46
        {
            get { return FIn46_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// 功能输入47
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn47_Obj { get; private set; }
        public bool FIn47
        {
            // FIn47 reads index 215, the highest input index any port in this class receives.
            get { return FIn47_Obj.Value; }
            private set { }
        }

        #endregion    
        #endregion
        #region 系统输出
        #region SOUT
        /// <summary>
        /// 第00语句起步
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY00_Obj { get; set; }
        /// <summary>
        /// Output properties differ from inputs in two ways. The _Obj property has a public setter,
        /// so outside code can replace the port object, and the bool setter writes through to the
        /// port's Value. SY00 wraps the output built with 120, -1, 0, and the SY group is marked
        /// IsVisibility = false.
        /// </summary>
        public bool SY00
        {
            get { return SY00_Obj.Value; }
            // Writing SY00 assigns SY00_Obj.Value. Each later read of SY00 reads that port
            // object's Value again.
            set { SY00_Obj.Value = value; }
        }

        /// <summary>
        /// 第01语句起步
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY01_Obj { get; set; }
        public bool SY01
        {
            get { return SY01_Obj.Value; }
            set { SY01_Obj.Value = value; }
        }

        /// <summary>
        /// 第02语句起步
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY02_Obj { get; set; }
        public bool SY02
        {
            get { return SY02_Obj.Value; }
            set { SY02_Obj.Value = value; }
        }

        /// <summary>
        /// 第03语句起步
        /// </summary>        
        [Device.BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY03_Obj { get; set; }
        public bool SY03
        {
            get { return SY03_Obj.Value; }
            set { SY03_Obj.Value = value; }
        }

        /// <summary>
        /// 第04语句起步
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY04_Obj { get; set; }
        public bool SY04
        {
            get { return SY04_Obj.Value; }
            set { SY04_Obj.Value = value; }
        }

        /// <summary>
        /// 第05语句起步
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY05_Obj { get; set; }
        public bool SY05
        {
            get { return SY05_Obj.Value; }
            set { SY05_Obj.Value = value; }
        }

        /// <summary>
        /// 第06语句起步
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY06_Obj { get; set; }
        public bool SY06
        {
            get { return SY06_Obj.Value; }
            set { SY06_Obj.Value = value; }
        }

        /// <summary>
        /// 第07语句起步
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY07_Obj { get; set; }
        public bool SY07
        {
            // SY07 reads the output built with 127, -1, 7, the last SY output that has a first
            // value.
            get { return SY07_Obj.Value; }
            set { SY07_Obj.Value = value; }
        }

        /// <summary>
        /// 第08语句起步
        /// </summary>        
        [Device.BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY08_Obj { get; set; }
        public bool SY08
        {
            // SY08 reads the output built with -1, -1, 8. SY08 to SY15 all have -1 in the first
            // slot.
            get { return SY08_Obj.Value; }
            set { SY08_Obj.Value = value; }
        }

        /// <summary>
        /// 第09语句起步
        /// </summary>        
        [Device.BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY09_Obj { get; set; }
        public bool SY09
        {
            get { return SY09_Obj.Value; }
            set { SY09_Obj.Value = value; }
        }

        /// <summary>
        /// 第10语句起步
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY10_Obj { get; set; }
        public bool SY10
        {
            get { return SY10_Obj.Value; }
            set { SY10_Obj.Value = value; }
        }

        /// <summary>
        /// 第11语句起步
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY11_Obj { get; set; }
        public bool SY11
        {
            get { return SY11_Obj.Value; }
            set { SY11_Obj.Value = value; }
        }

        /// <summary>
        /// 第12语句起步
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY12_Obj { get; set; }
        public bool SY12
        {
            get { return SY12_Obj.Value; }
            set { SY12_Obj.Value = value; }
        }

        /// <summary>
        /// 第13语句起步
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY13_Obj { get; set; }
        public bool SY13
        {
            get { return SY13_Obj.Value; }
            set { SY13_Obj.Value = value; }
        }

        /// <summary>
        /// 第14语句起步
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY14_Obj { get; set; }
        public bool SY14
        {
            get { return SY14_Obj.Value; }
            set { SY14_Obj.Value = value; }
        }

        /// <summary>
        /// 第15语句起步
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY15_Obj { get; set; }
        public bool SY15
        {
            // SY15 reads output index 15. Y00 continues the output numbering at 16.
            get { return SY15_Obj.Value; }
            set { SY15_Obj.Value = value; }
        }
        #endregion

        #region Output
        /// <summary>
        /// 输出端口00
        /// </summary>        
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y00_Obj { get; set; }
        /// <summary>
        /// Y00 wraps the output built with 96, 20, 16. Its name starts with Y, so GetPortOffset
        /// looks up Y00_Obj; SY00 starts with S and is rejected.
        /// </summary>
        public bool Y00
        {
            get { return Y00_Obj.Value; }
            // If Y00_Obj has been replaced through its public setter, this writes to the
            // replacement. If Y00_Obj is set to null, both Y00 accessors throw a
            // NullReferenceException.
            set { Y00_Obj.Value = value; }
        }

        /// <summary>
        /// 输出端口01
        /// </summary>        
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y01_Obj { get; set; }
        public bool Y01
        {
            get { return Y01_Obj.Value; }
            set { Y01_Obj.Value = value; }
        }

        /// <summary>
        /// 输出端口02
        /// </summary>        
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y02_Obj { get; set; }
        public bool Y02
        {
            get { return Y02_Obj.Value; }
            set { Y02_Obj.Value = value; }
        }

        /// <summary>
        /// 输出端口03
        /// </summary>        
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y03_Obj { get; set; }
        public bool Y03
        {
            get { return Y03_Obj.Value; }
            set { Y03_Obj.Value = value; }
        }

        /// <summary>
        /// 输出端口04
        /// </summary>        
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y04_Obj { get; set; }
        public bool Y04
        {
            get { return Y04_Obj.Value; }
            set { Y04_Obj.Value = value; }
        }

        /// <summary>
        /// 输出端口05
        /// </summary>        
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y05_Obj { get; set; }
        public bool Y05
        {
            get { return Y05_Obj.Value; }
            set { Y05_Obj.Value = value; }
        }

        /// <summary>
        /// 输出端口06
        /// </summary>        
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y06_Obj { get; set; }
        public bool Y06
        {
            get { return Y06_Obj.Value; }
            set { Y06_Obj.Value = value; }
        }

        /// <summary>
        /// 输出端口07
        /// </summary>        
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y07_Obj { get; set; }
        public bool Y07
        {
            get { return Y07_Obj.Value; }
            set { Y07_Obj.Value = value; }
        }

        /// <summary>
        /// 输出端口08
        /// </summary>        
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y08_Obj { get; set; }
        public bool Y08
        {
            // Y08 reads the output built with 104, 28, 24: 96 + 8, 20 + 8 and 16 + 8.
            get { return Y08_Obj.Value; }
            set { Y08_Obj.Value = value; }
        }

        /// <summary>
        /// 输出端口09
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y09_Obj { get; set; }
        public bool Y09
        {
            get { return Y09_Obj.Value; }
            set { Y09_Obj.Value = value; }
        }

        /// <summary>
        /// 输出端口10
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y10_Obj { get; set; }
        public bool Y10
        {
            get { return Y10_Obj.Value; }
            set { Y10_Obj.Value = value; }
        }

        /// <summary>
        /// 输出端口11
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y11_Obj { get; set; }
        public bool Y11
        {
            get { return Y11_Obj.Value; }
            set { Y11_Obj.Value = value; }
        }

        /// <summary>
        /// 输出端口12
        /// </summary>        
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y12_Obj { get; set; }
        public bool Y12
        {
            get { return Y12_Obj.Value; }
            set { Y12_Obj.Value = value; }
        }

        /// <summary>
        /// 输出端口13
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y13_Obj { get; set; }
        public bool Y13
        {
            get { return Y13_Obj.Value; }
            set { Y13_Obj.Value = value; }
        }

        /// <summary>
        /// 输出端口14
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y14_Obj { get; set; }
        public bool Y14
        {
            get { return Y14_Obj.Value; }
            set { Y14_Obj.Value = value; }
        }

        /// <summary>
        /// 输出端口15
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y15_Obj { get; set; }
        public bool Y15
        {
            get { return Y15_Obj.Value; }
            set { Y15_Obj.Value = value; }
        }

        /// <summary>
        /// 输出端口16
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y16_Obj { get; set; }
        public bool Y16
        {
            get { return Y16_Obj.Value; }
            set { Y16_Obj.Value = value; }
        }

        /// <summary>
        /// 输出端口17
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y17_Obj { get; set; }
        public bool Y17
        {
            // Y17 reads the output built with 113, 37, 33, the last Y output. GetPortOffset on Y18
            // returns -1 because no Y18 property exists.
            get { return Y17_Obj.Value; }
            set { Y17_Obj.Value = value; }
        }
        #endregion

        #region Cmd
        /// <summary>
        /// 轴0使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_Enable_Obj { get; set; }
        /// <summary>
        /// Axis0_Enable wraps output index 40, built with -1 in both leading slots. 40 is the first
        /// output number used after the Y group ends at 33.
        /// </summary>
        public bool Axis0_Enable
        {
            get { return Axis0_Enable_Obj.Value; }
            set { Axis0_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴1使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_Enable_Obj { get; set; }
        public bool Axis1_Enable
        {
            get { return Axis1_Enable_Obj.Value; }
            set { Axis1_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴2使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_Enable_Obj { get; set; }
        public bool Axis2_Enable
        {
            get { return Axis2_Enable_Obj.Value; }
            set { Axis2_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴3使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_Enable_Obj { get; set; }
        public bool Axis3_Enable
        {
            get { return Axis3_Enable_Obj.Value; }
            set { Axis3_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴4使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_Enable_Obj { get; set; }
        public bool Axis4_Enable
        {
            get { return Axis4_Enable_Obj.Value; }
            set { Axis4_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴5使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_Enable_Obj { get; set; }
        public bool Axis5_Enable
        {
            get { return Axis5_Enable_Obj.Value; }
            set { Axis5_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴6使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_Enable_Obj { get; set; }
        public bool Axis6_Enable
        {
            get { return Axis6_Enable_Obj.Value; }
            set { Axis6_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴7使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_Enable_Obj { get; set; }
        public bool Axis7_Enable
        {
            get { return Axis7_Enable_Obj.Value; }
            set { Axis7_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴8使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_Enable_Obj { get; set; }
        public bool Axis8_Enable
        {
            get { return Axis8_Enable_Obj.Value; }
            set { Axis8_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴9使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_Enable_Obj { get; set; }
        public bool Axis9_Enable
        {
            get { return Axis9_Enable_Obj.Value; }
            set { Axis9_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴10使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_Enable_Obj { get; set; }
        public bool Axis10_Enable
        {
            get { return Axis10_Enable_Obj.Value; }
            set { Axis10_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴11使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_Enable_Obj { get; set; }
        public bool Axis11_Enable
        {
            get { return Axis11_Enable_Obj.Value; }
            set { Axis11_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴12使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_Enable_Obj { get; set; }
        public bool Axis12_Enable
        {
            get { return Axis12_Enable_Obj.Value; }
            set { Axis12_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴13使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_Enable_Obj { get; set; }
        public bool Axis13_Enable
        {
            get { return Axis13_Enable_Obj.Value; }
            set { Axis13_Enable_Obj.Value = value; }
        }
        /// <summary>
        /// 轴14使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_Enable_Obj { get; set; }
        public bool Axis14_Enable
        {
            get { return Axis14_Enable_Obj.Value; }
            set { Axis14_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴15使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_Enable_Obj { get; set; }
        public bool Axis15_Enable
        {
            get { return Axis15_Enable_Obj.Value; }
            set { Axis15_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴16使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis16_Enable_Obj { get; set; }
        public bool Axis16_Enable
        {
            get { return Axis16_Enable_Obj.Value; }
            // Axis16_Enable reads output index 56, which is 40 + 16. The output groups have no
            // change in layout at axis 16.
            set { Axis16_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴17使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis17_Enable_Obj { get; set; }
        public bool Axis17_Enable
        {
            get { return Axis17_Enable_Obj.Value; }
            set { Axis17_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴18使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis18_Enable_Obj { get; set; }
        public bool Axis18_Enable
        {
            get { return Axis18_Enable_Obj.Value; }
            set { Axis18_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴19使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis19_Enable_Obj { get; set; }
        public bool Axis19_Enable
        {
            get { return Axis19_Enable_Obj.Value; }
            set { Axis19_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴20使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis20_Enable_Obj { get; set; }
        public bool Axis20_Enable
        {
            get { return Axis20_Enable_Obj.Value; }
            set { Axis20_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴21使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis21_Enable_Obj { get; set; }
        public bool Axis21_Enable
        {
            get { return Axis21_Enable_Obj.Value; }
            set { Axis21_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴22使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis22_Enable_Obj { get; set; }
        public bool Axis22_Enable
        {
            get { return Axis22_Enable_Obj.Value; }
            set { Axis22_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴23使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis23_Enable_Obj { get; set; }
        public bool Axis23_Enable
        {
            get { return Axis23_Enable_Obj.Value; }
            set { Axis23_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴24使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis24_Enable_Obj { get; set; }
        public bool Axis24_Enable
        {
            get { return Axis24_Enable_Obj.Value; }
            set { Axis24_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴25使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis25_Enable_Obj { get; set; }
        public bool Axis25_Enable
        {
            get { return Axis25_Enable_Obj.Value; }
            set { Axis25_Enable_Obj.Value = value; }
        }


        /// <summary>
        /// 轴26使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis26_Enable_Obj { get; set; }
        public bool Axis26_Enable
        {
            get { return Axis26_Enable_Obj.Value; }
            set { Axis26_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴27使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis27_Enable_Obj { get; set; }
        public bool Axis27_Enable
        {
            get { return Axis27_Enable_Obj.Value; }
            set { Axis27_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴28使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis28_Enable_Obj { get; set; }
        public bool Axis28_Enable
        {
            get { return Axis28_Enable_Obj.Value; }
            set { Axis28_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴29使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis29_Enable_Obj { get; set; }
        public bool Axis29_Enable
        {
            get { return Axis29_Enable_Obj.Value; }
            set { Axis29_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴30使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis30_Enable_Obj { get; set; }
        public bool Axis30_Enable
        {
            get { return Axis30_Enable_Obj.Value; }
            set { Axis30_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴31使能
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis31_Enable_Obj { get; set; }
        public bool Axis31_Enable
        {
            // Axis31_Enable reads index 71; the servo-on outputs start at 72.
            get { return Axis31_Enable_Obj.Value; }
            set { Axis31_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// 轴0伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_On_Obj { get; set; }
        /// <summary>
        /// Axis0_On wraps output index 72. Nothing in this class links it to Axis0_Enable; each
        /// setter changes only its own port.
        /// </summary>
        public bool Axis0_On
        {
            get { return Axis0_On_Obj.Value; }
            set { Axis0_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴1伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_On_Obj { get; set; }
        public bool Axis1_On
        {
            get { return Axis1_On_Obj.Value; }
            set { Axis1_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴2伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_On_Obj { get; set; }
        public bool Axis2_On
        {
            get { return Axis2_On_Obj.Value; }
            set { Axis2_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴3伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_On_Obj { get; set; }
        public bool Axis3_On
        {
            get { return Axis3_On_Obj.Value; }
            set { Axis3_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴4伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_On_Obj { get; set; }
        public bool Axis4_On
        {
            get { return Axis4_On_Obj.Value; }
            set { Axis4_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴5伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_On_Obj { get; set; }
        public bool Axis5_On
        {
            get { return Axis5_On_Obj.Value; }
            set { Axis5_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴6伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_On_Obj { get; set; }
        public bool Axis6_On
        {
            get { return Axis6_On_Obj.Value; }
            set { Axis6_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴7伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_On_Obj { get; set; }
        public bool Axis7_On
        {
            get { return Axis7_On_Obj.Value; }
            set { Axis7_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴8伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_On_Obj { get; set; }
        public bool Axis8_On
        {
            get { return Axis8_On_Obj.Value; }
            set { Axis8_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴9伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_On_Obj { get; set; }
        public bool Axis9_On
        {
            get { return Axis9_On_Obj.Value; }
            set { Axis9_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴10伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_On_Obj { get; set; }
        public bool Axis10_On
        {
            get { return Axis10_On_Obj.Value; }
            set { Axis10_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴11伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_On_Obj { get; set; }
        public bool Axis11_On
        {
            get { return Axis11_On_Obj.Value; }
            set { Axis11_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴12伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_On_Obj { get; set; }
        public bool Axis12_On
        {
            get { return Axis12_On_Obj.Value; }
            set { Axis12_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴13伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_On_Obj { get; set; }
        public bool Axis13_On
        {
            get { return Axis13_On_Obj.Value; }
            set { Axis13_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴14伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_On_Obj { get; set; }
        public bool Axis14_On
        {
            get { return Axis14_On_Obj.Value; }
            set { Axis14_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴15伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_On_Obj { get; set; }
        public bool Axis15_On
        {
            get { return Axis15_On_Obj.Value; }
            set { Axis15_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴16伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis16_On_Obj { get; set; }
        public bool Axis16_On
        {
            // Axis16_On reads output index 88, which is 72 + 16.
            get { return Axis16_On_Obj.Value; }
            set { Axis16_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴17伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis17_On_Obj { get; set; }
        public bool Axis17_On
        {
            get { return Axis17_On_Obj.Value; }
            set { Axis17_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴18伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis18_On_Obj { get; set; }
        public bool Axis18_On
        {
            get { return Axis18_On_Obj.Value; }
            set { Axis18_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴19伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis19_On_Obj { get; set; }
        public bool Axis19_On
        {
            get { return Axis19_On_Obj.Value; }
            set { Axis19_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴20伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis20_On_Obj { get; set; }
        public bool Axis20_On
        {
            get { return Axis20_On_Obj.Value; }
            set { Axis20_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴21伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis21_On_Obj { get; set; }
        public bool Axis21_On
        {
            get { return Axis21_On_Obj.Value; }
            set { Axis21_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴22伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis22_On_Obj { get; set; }
        public bool Axis22_On
        {
            get { return Axis22_On_Obj.Value; }
            set { Axis22_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴23伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis23_On_Obj { get; set; }
        public bool Axis23_On
        {
            get { return Axis23_On_Obj.Value; }
            set { Axis23_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴24伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis24_On_Obj { get; set; }
        public bool Axis24_On
        {
            get { return Axis24_On_Obj.Value; }
            set { Axis24_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴25伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis25_On_Obj { get; set; }
        public bool Axis25_On
        {
            get { return Axis25_On_Obj.Value; }
            set { Axis25_On_Obj.Value = value; }
        }


        /// <summary>
        /// 轴26伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis26_On_Obj { get; set; }
        public bool Axis26_On
        {
            get { return Axis26_On_Obj.Value; }
            set { Axis26_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴27伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis27_On_Obj { get; set; }
        public bool Axis27_On
        {
            get { return Axis27_On_Obj.Value; }
            set { Axis27_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴28伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis28_On_Obj { get; set; }
        public bool Axis28_On
        {
            get { return Axis28_On_Obj.Value; }
            set { Axis28_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴29伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis29_On_Obj { get; set; }
        public bool Axis29_On
        {
            get { return Axis29_On_Obj.Value; }
            set { Axis29_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴30伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis30_On_Obj { get; set; }
        public bool Axis30_On
        {
            get { return Axis30_On_Obj.Value; }
            set { Axis30_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴31伺服ON
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis31_On_Obj { get; set; }
        public bool Axis31_On
        {
            // Axis31_On reads index 103; the alarm-reset outputs start at 104.
            get { return Axis31_On_Obj.Value; }
            set { Axis31_On_Obj.Value = value; }
        }

        /// <summary>
        /// 轴0复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Axis0_AlarmReset wraps output index 104. The setter stores the given value in that port,
        /// and nothing in this class sets it back afterward.
        /// </summary>
        public bool Axis0_AlarmReset
        {
            get { return Axis0_AlarmReset_Obj.Value; }
            set { Axis0_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴1复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_AlarmReset_Obj { get; set; }
        public bool Axis1_AlarmReset
        {
            get { return Axis1_AlarmReset_Obj.Value; }
            set { Axis1_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴2复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_AlarmReset_Obj { get; set; }
        public bool Axis2_AlarmReset
        {
            get { return Axis2_AlarmReset_Obj.Value; }
            set { Axis2_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴3复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_AlarmReset_Obj { get; set; }
        public bool Axis3_AlarmReset
        {
            get { return Axis3_AlarmReset_Obj.Value; }
            set { Axis3_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴4复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_AlarmReset_Obj { get; set; }
        public bool Axis4_AlarmReset
        {
            get { return Axis4_AlarmReset_Obj.Value; }
            set { Axis4_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴5复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_AlarmReset_Obj { get; set; }
        public bool Axis5_AlarmReset
        {
            get { return Axis5_AlarmReset_Obj.Value; }
            set { Axis5_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴6复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_AlarmReset_Obj { get; set; }
        public bool Axis6_AlarmReset
        {
            get { return Axis6_AlarmReset_Obj.Value; }
            set { Axis6_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴7复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_AlarmReset_Obj { get; set; }
        public bool Axis7_AlarmReset
        {
            get { return Axis7_AlarmReset_Obj.Value; }
            set { Axis7_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴8复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_AlarmReset_Obj { get; set; }
        public bool Axis8_AlarmReset
        {
            get { return Axis8_AlarmReset_Obj.Value; }
            set { Axis8_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴9复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_AlarmReset_Obj { get; set; }
        public bool Axis9_AlarmReset
        {
            get { return Axis9_AlarmReset_Obj.Value; }
            set { Axis9_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴10复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_AlarmReset_Obj { get; set; }
        public bool Axis10_AlarmReset
        {
            get { return Axis10_AlarmReset_Obj.Value; }
            set { Axis10_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴11复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_AlarmReset_Obj { get; set; }
        public bool Axis11_AlarmReset
        {
            get { return Axis11_AlarmReset_Obj.Value; }
            set { Axis11_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴12复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_AlarmReset_Obj { get; set; }
        public bool Axis12_AlarmReset
        {
            get { return Axis12_AlarmReset_Obj.Value; }
            set { Axis12_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴13复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_AlarmReset_Obj { get; set; }
        public bool Axis13_AlarmReset
        {
            get { return Axis13_AlarmReset_Obj.Value; }
            set { Axis13_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴14复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_AlarmReset_Obj { get; set; }
        public bool Axis14_AlarmReset
        {
            get { return Axis14_AlarmReset_Obj.Value; }
            set { Axis14_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴15复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_AlarmReset_Obj { get; set; }
        public bool Axis15_AlarmReset
        {
            get { return Axis15_AlarmReset_Obj.Value; }
            set { Axis15_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴16复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis16_AlarmReset_Obj { get; set; }
        public bool Axis16_AlarmReset
        {
            // Axis16_AlarmReset reads output index 120, which is 104 + 16.
            get { return Axis16_AlarmReset_Obj.Value; }
            set { Axis16_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴17复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis17_AlarmReset_Obj { get; set; }
        public bool Axis17_AlarmReset
        {
            get { return Axis17_AlarmReset_Obj.Value; }
            set { Axis17_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴18复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis18_AlarmReset_Obj { get; set; }
        public bool Axis18_AlarmReset
        {
            get { return Axis18_AlarmReset_Obj.Value; }
            set { Axis18_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴19复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis19_AlarmReset_Obj { get; set; }
        public bool Axis19_AlarmReset
        {
            get { return Axis19_AlarmReset_Obj.Value; }
            set { Axis19_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴20复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis20_AlarmReset_Obj { get; set; }
        public bool Axis20_AlarmReset
        {
            get { return Axis20_AlarmReset_Obj.Value; }
            set { Axis20_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴21复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis21_AlarmReset_Obj { get; set; }
        public bool Axis21_AlarmReset
        {
            get { return Axis21_AlarmReset_Obj.Value; }
            set { Axis21_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴22复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis22_AlarmReset_Obj { get; set; }
        public bool Axis22_AlarmReset
        {
            get { return Axis22_AlarmReset_Obj.Value; }
            set { Axis22_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴23复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis23_AlarmReset_Obj { get; set; }
        public bool Axis23_AlarmReset
        {
            get { return Axis23_AlarmReset_Obj.Value; }
            set { Axis23_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴24复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis24_AlarmReset_Obj { get; set; }
        public bool Axis24_AlarmReset
        {
            get { return Axis24_AlarmReset_Obj.Value; }
            set { Axis24_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴25复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis25_AlarmReset_Obj { get; set; }
        public bool Axis25_AlarmReset
        {
            get { return Axis25_AlarmReset_Obj.Value; }
            set { Axis25_AlarmReset_Obj.Value = value; }
        }


        /// <summary>
        /// 轴26复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis26_AlarmReset_Obj { get; set; }
        public bool Axis26_AlarmReset
        {
            get { return Axis26_AlarmReset_Obj.Value; }
            set { Axis26_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴27复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis27_AlarmReset_Obj { get; set; }
        public bool Axis27_AlarmReset
        {
            get { return Axis27_AlarmReset_Obj.Value; }
            set { Axis27_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴28复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis28_AlarmReset_Obj { get; set; }
        public bool Axis28_AlarmReset
        {
            get { return Axis28_AlarmReset_Obj.Value; }
            set { Axis28_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴29复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis29_AlarmReset_Obj { get; set; }
        public bool Axis29_AlarmReset
        {
            get { return Axis29_AlarmReset_Obj.Value; }
            set { Axis29_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴30复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis30_AlarmReset_Obj { get; set; }
        public bool Axis30_AlarmReset
        {
            get { return Axis30_AlarmReset_Obj.Value; }
            set { Axis30_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 轴31复位
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis31_AlarmReset_Obj { get; set; }
        public bool Axis31_AlarmReset
        {
            // Axis31_AlarmReset reads index 135; the hold-enable outputs start at 136.
            get { return Axis31_AlarmReset_Obj.Value; }
            set { Axis31_AlarmReset_Obj.Value = value; }
        }
        #endregion
        #region 输出
        #region PLC控制
        //刹车强使能状态
        /// <summary>
        /// Axis0刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_HoldEnable_Obj { get; set; }
        /// <summary>
        /// Axis0_HoldEnable wraps output index 136, the same number as the Axis0_HoldState input.
        /// They are separate port objects in separate sequences, and writing one does not change
        /// the other.
        /// </summary>
        public bool Axis0_HoldEnable
        {
            get { return Axis0_HoldEnable_Obj.Value; }
            set { Axis0_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis1刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_HoldEnable_Obj { get; set; }
        public bool Axis1_HoldEnable
        {
            get { return Axis1_HoldEnable_Obj.Value; }
            set { Axis1_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis2刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_HoldEnable_Obj { get; set; }
        public bool Axis2_HoldEnable
        {
            get { return Axis2_HoldEnable_Obj.Value; }
            set { Axis2_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis3刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_HoldEnable_Obj { get; set; }
        public bool Axis3_HoldEnable
        {
            get { return Axis3_HoldEnable_Obj.Value; }
            set { Axis3_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis4刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_HoldEnable_Obj { get; set; }
        public bool Axis4_HoldEnable
        {
            get { return Axis4_HoldEnable_Obj.Value; }
            set { Axis4_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis5刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_HoldEnable_Obj { get; set; }
        public bool Axis5_HoldEnable
        {
            get { return Axis5_HoldEnable_Obj.Value; }
            set { Axis5_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis6刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_HoldEnable_Obj { get; set; }
        public bool Axis6_HoldEnable
        {
            get { return Axis6_HoldEnable_Obj.Value; }
            set { Axis6_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis7刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_HoldEnable_Obj { get; set; }
        public bool Axis7_HoldEnable
        {
            get { return Axis7_HoldEnable_Obj.Value; }
            set { Axis7_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis8刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_HoldEnable_Obj { get; set; }
        public bool Axis8_HoldEnable
        {
            get { return Axis8_HoldEnable_Obj.Value; }
            set { Axis8_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis9刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_HoldEnable_Obj { get; set; }
        public bool Axis9_HoldEnable
        {
            get { return Axis9_HoldEnable_Obj.Value; }
            set { Axis9_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis10刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_HoldEnable_Obj { get; set; }
        public bool Axis10_HoldEnable
        {
            get { return Axis10_HoldEnable_Obj.Value; }
            set { Axis10_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis11刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_HoldEnable_Obj { get; set; }
        public bool Axis11_HoldEnable
        {
            get { return Axis11_HoldEnable_Obj.Value; }
            set { Axis11_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis12刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_HoldEnable_Obj { get; set; }
        public bool Axis12_HoldEnable
        {
            get { return Axis12_HoldEnable_Obj.Value; }
            set { Axis12_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis13刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_HoldEnable_Obj { get; set; }
        public bool Axis13_HoldEnable
        {
            get { return Axis13_HoldEnable_Obj.Value; }
            set { Axis13_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis14刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_HoldEnable_Obj { get; set; }
        public bool Axis14_HoldEnable
        {
            get { return Axis14_HoldEnable_Obj.Value; }
            set { Axis14_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis15刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_HoldEnable_Obj { get; set; }
        public bool Axis15_HoldEnable
        {
            get { return Axis15_HoldEnable_Obj.Value; }
            set { Axis15_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis16刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis16_HoldEnable_Obj { get; set; }
        public bool Axis16_HoldEnable
        {
            // Axis16_HoldEnable reads output index 152, which is 136 + 16.
            get { return Axis16_HoldEnable_Obj.Value; }
            set { Axis16_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis17刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis17_HoldEnable_Obj { get; set; }
        public bool Axis17_HoldEnable
        {
            get { return Axis17_HoldEnable_Obj.Value; }
            set { Axis17_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis18刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis18_HoldEnable_Obj { get; set; }
        public bool Axis18_HoldEnable
        {
            get { return Axis18_HoldEnable_Obj.Value; }
            set { Axis18_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis19刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis19_HoldEnable_Obj { get; set; }
        public bool Axis19_HoldEnable
        {
            get { return Axis19_HoldEnable_Obj.Value; }
            set { Axis19_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis20刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis20_HoldEnable_Obj { get; set; }
        public bool Axis20_HoldEnable
        {
            get { return Axis20_HoldEnable_Obj.Value; }
            set { Axis20_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis21刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis21_HoldEnable_Obj { get; set; }
        public bool Axis21_HoldEnable
        {
            get { return Axis21_HoldEnable_Obj.Value; }
            set { Axis21_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis22刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis22_HoldEnable_Obj { get; set; }
        public bool Axis22_HoldEnable
        {
            get { return Axis22_HoldEnable_Obj.Value; }
            set { Axis22_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis23刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis23_HoldEnable_Obj { get; set; }
        public bool Axis23_HoldEnable
        {
            get { return Axis23_HoldEnable_Obj.Value; }
            set { Axis23_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis24刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis24_HoldEnable_Obj { get; set; }
        public bool Axis24_HoldEnable
        {
            get { return Axis24_HoldEnable_Obj.Value; }
            set { Axis24_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis25刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis25_HoldEnable_Obj { get; set; }
        public bool Axis25_HoldEnable
        {
            get { return Axis25_HoldEnable_Obj.Value; }
            set { Axis25_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis26刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis26_HoldEnable_Obj { get; set; }
        public bool Axis26_HoldEnable
        {
            get { return Axis26_HoldEnable_Obj.Value; }
            set { Axis26_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis27刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis27_HoldEnable_Obj { get; set; }
        public bool Axis27_HoldEnable
        {
            get { return Axis27_HoldEnable_Obj.Value; }
            set { Axis27_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis28刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis28_HoldEnable_Obj { get; set; }
        public bool Axis28_HoldEnable
        {
            get { return Axis28_HoldEnable_Obj.Value; }
            set { Axis28_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis29刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis29_HoldEnable_Obj { get; set; }
        public bool Axis29_HoldEnable
        {
            get { return Axis29_HoldEnable_Obj.Value; }
            set { Axis29_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis30刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis30_HoldEnable_Obj { get; set; }
        public bool Axis30_HoldEnable
        {
            get { return Axis30_HoldEnable_Obj.Value; }
            set { Axis30_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis31刹车停止状态反馈端口
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis31_HoldEnable_Obj { get; set; }
        public bool Axis31_HoldEnable
        {
            // Axis31_HoldEnable reads index 167; the function outputs start at 168.
            get { return Axis31_HoldEnable_Obj.Value; }
            set { Axis31_HoldEnable_Obj.Value = value; }
        }
        #endregion
        #region 功能输出
        /// <summary>
        /// 功能输出0
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut0_Obj { get; set; }
        /// <summary>
        /// FOut0 wraps output index 168. The sixteen function outputs end at FOut15 with 183.
        /// </summary>
        public bool FOut0
        {
            get { return FOut0_Obj.Value; }
            set { FOut0_Obj.Value = value; }
        }

        /// <summary>
        /// 功能输出1
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut1_Obj { get; set; }
        public bool FOut1
        {
            get { return FOut1_Obj.Value; }
            set { FOut1_Obj.Value = value; }
        }

        /// <summary>
        /// 功能输出2
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut2_Obj { get; set; }
        public bool FOut2
        {
            get { return FOut2_Obj.Value; }
            set { FOut2_Obj.Value = value; }
        }

        /// <summary>
        /// 功能输出3
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut3_Obj { get; set; }
        public bool FOut3
        {
            get { return FOut3_Obj.Value; }
            set { FOut3_Obj.Value = value; }
        }

        /// <summary>
        /// 功能输出4
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut4_Obj { get; set; }
        public bool FOut4
        {
            get { return FOut4_Obj.Value; }
            set { FOut4_Obj.Value = value; }
        }

        /// <summary>
        /// 功能输出5
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut5_Obj { get; set; }
        public bool FOut5
        {
            get { return FOut5_Obj.Value; }
            set { FOut5_Obj.Value = value; }
        }

        /// <summary>
        /// 功能输出6
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut6_Obj { get; set; }
        public bool FOut6
        {
            get { return FOut6_Obj.Value; }
            set { FOut6_Obj.Value = value; }
        }

        /// <summary>
        /// 功能输出7
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut7_Obj { get; set; }
        public bool FOut7
        {
            get { return FOut7_Obj.Value; }
            set { FOut7_Obj.Value = value; }
        }

        /// <summary>
        /// 功能输出8
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut8_Obj { get; set; }
        public bool FOut8
        {
            get { return FOut8_Obj.Value; }
            set { FOut8_Obj.Value = value; }
        }

        /// <summary>
        /// 功能输出9
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut9_Obj { get; set; }
        public bool FOut9
        {
            get { return FOut9_Obj.Value; }
            set { FOut9_Obj.Value = value; }
        }

        /// <summary>
        /// 功能输出10
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut10_Obj { get; set; }
        public bool FOut10
        {
            get { return FOut10_Obj.Value; }
            set { FOut10_Obj.Value = value; }
        }

        /// <summary>
        /// 功能输出11
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut11_Obj { get; set; }
        public bool FOut11
        {
            get { return FOut11_Obj.Value; }
            set { FOut11_Obj.Value = value; }
        }

        /// <summary>
        /// 功能输出12
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut12_Obj { get; set; }
        public bool FOut12
        {
            get { return FOut12_Obj.Value; }
            set { FOut12_Obj.Value = value; }
        }

        /// <summary>
        /// 功能输出13
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut13_Obj { get; set; }
        public bool FOut13
        {
            get { return FOut13_Obj.Value; }
            set { FOut13_Obj.Value = value; }
        }

        /// <summary>
        /// 功能输出14
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut14_Obj { get; set; }
        public bool FOut14
        {
            get { return FOut14_Obj.Value; }
            set { FOut14_Obj.Value = value; }
        }

        /// <summary>
        /// 功能输出15
        /// </summary>
        [Device.BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut15_Obj { get; set; }
        public bool FOut15
        {
            // FOut15 reads output index 183, the highest index of any output bit port in the
            // class.
            get { return FOut15_Obj.Value; }
            set { FOut15_Obj.Value = value; }
        }
        #endregion
        #endregion
        #region Analog
        /// <summary>
        /// Analog Input
        /// </summary>
        public InAnalogPort DrillStatus_Obj { get; private set; }
        /// <summary>
        /// Get-only property. Its port was built with 0, 5, 1 and a top bound of 255. The getter
        /// narrows Int64Value to int, and values from 0 to 255 fit without change.
        /// </summary>
        public int DrillStatus
        {
            get
            {
                // The explicit cast is needed because Int64Value is a long and C# does not narrow
                // a long to an int implicitly.
                return (int)DrillStatus_Obj.Int64Value;
            }
        }

        /// <summary>
        /// Analog Input
        /// </summary>
        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
        /// <summary>
        /// The pulse count is the only analog input built with 4 as its third number and 0xFFFFFFFF
        /// as its top bound.
        /// </summary>
        public int Handwheel_PulseCount
        {
            get
            {
                // In the default unchecked context, the cast to int keeps the low 32 bits. A
                // reading of 0xFFFFFFFF comes back as -1, and 0x80000000 comes back as
                // -2147483648; readings up to 2147483647 pass through unchanged.
                return (int)Handwheel_PulseCount_Obj.Int64Value;
            }
        }

        /// <summary>
        /// Analog Input
        /// </summary>
        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        /// <summary>
        /// Analog ratio value with an upper bound of 10, narrowed to int like the other analog
        /// inputs. It is distinct from the eight Handwheel_RatioN bits.
        /// </summary>
        public int Handwheel_Ratio
        {
            get
            {
                return (int)Handwheel_Ratio_Obj.Int64Value;
            }
        }

        /// <summary>
        /// Analog Input
        /// </summary>
        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
        /// <summary>
        /// Analog axis number with an upper bound of 10. Handwheel_None reads this property, not
        /// the Handwheel_AxisN bits.
        /// </summary>
        public int Handwheel_AxisNo
        {
            get
            {
                return (int)Handwheel_AxisNo_Obj.Int64Value;
            }
        }

        /// <summary>
        /// Analog output
        /// </summary>
        public double AVC
        {
            // While Online is false, the getter returns 0 without reading AVC_Obj, so an offline
            // controller reports 0 whatever the port holds.
            get
            {
                if (!Online)
                    return 0;
                return (double)AVC_Obj.DoubleValue;
            }
            // The setter does not check Online and writes DoubleValue in every state, so a value
            // set while offline still reads back as 0 until Online becomes true.
            set
            {
                AVC_Obj.DoubleValue = value;
            }
        }
        /// <summary>
        /// Built in the constructor with 0, 21, 2 and the range 0.0 to 10.0. The same port backs
        /// both AVC, through DoubleValue, and AVC_Raw, through Int64Value.
        /// </summary>
        public OutAnalogPort AVC_Obj { get; set; }
        /// <summary>
        /// Raw access to the same port. It returns 0 while offline; otherwise it narrows Int64Value
        /// to UInt16, which keeps the low 16 bits, so 70000 would read back as 4464. The setter
        /// widens a UInt16 to Int64, so values written this way always lie between 0 and 65535.
        /// </summary>
        public UInt16 AVC_Raw
        {
            get
            {
                if (!Online)
                    return 0;
                return (UInt16)AVC_Obj.Int64Value;
            }
            set
            {
                AVC_Obj.Int64Value = (Int64)value;
            }
        }
        #endregion
        #endregion
        #endregion
        #region 静态
        /// <summary>
        /// True exactly when the analog handwheel axis number reads 0; any other reading gives
        /// false. It is an instance property reading this controller's port, even though it sits
        /// under the region named 静态.
        /// </summary>
        public bool Handwheel_None
        {
            get { return Handwheel_AxisNo == 0; }
        }
        #endregion
    }
}
