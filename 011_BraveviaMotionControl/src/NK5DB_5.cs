/*
 * Describes one panel controller as a set of named ports at fixed offsets: ten handwheel bit
 * inputs, 96 general bit inputs In16 to In111, 74 bit outputs Out0 to Out73 and four analog
 * inputs. The constructor builds every port object once and ties each to this controller and to
 * its offset. Each port then has two members: a *_Obj property that holds the port object, and a
 * plain property that reads its value (and, for outputs, writes it). GetBitPort, SetPortEmulate
 * and GetPortOffset find ports by string through reflection, so the property names are the lookup
 * keys. Renaming a property breaks every caller that passes the old name as text.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Device;
namespace Bravevia.MotionControl
{
    #region State
    /// <summary>
    /// Registration data for this class: a short name, a library file name, the fully qualified
    /// type name, ControllerType.Panel, two display names and a final flag. The third argument
    /// spells out the namespace and class name as a plain string, so renaming either one does not
    /// update it.
    /// </summary>
    [ControllerSubClassAttribute("NK5DB_5", "Panel.dll", "Bravevia.MotionControl.NK5DB_5", ControllerType.Panel, "专用面板", "Panel", true)]
    public class NK5DB_5 : Controller
    {
        const string INMAP_CIPHER = "..........4###..4###............";
        const string OUTMAP_CIPHER = "....................";

        // Port前缀ID索引
        private static Dictionary<string, int> portPrefixBases = null;

        /// <summary>
        /// Marked unsafe because each input bit port gets a pointer into the base class's attribute
        /// block, m_pInPortAttributes plus the same offset the port is given as its position. By a
        /// language rule the base constructor runs before this body, so anything the base sets up
        /// is available here. Output and analog ports take no pointer. Every bit port gets -1, -1
        /// as its second and third arguments.
        /// </summary>
        public unsafe NK5DB_5(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, false)
        {
            #region Port初始化

            // The handwheel axis-select bits use input offsets 88 to 93, from Axis0 at 88 to Axis5
            // at 93. In every input line the pointer offset equals the position offset. If the two
            // numbers differ, the port is bound to another input's attribute slot.
            Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", -1, -1, 88, m_pInPortAttributes + 88);
            Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", -1, -1, 89, m_pInPortAttributes + 89);
            Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", -1, -1, 90, m_pInPortAttributes + 90);
            Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", -1, -1, 91, m_pInPortAttributes + 91);
            Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", -1, -1, 92, m_pInPortAttributes + 92);
            Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", -1, -1, 93, m_pInPortAttributes + 93);
            // The handwheel ratio bits use offsets 80 to 83, below the axis bits. No input in this
            // class uses 84 to 87 or 94 to 95, so the handwheel block ends before the general
            // inputs start at 96.
            Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", -1, -1, 80, m_pInPortAttributes + 80);
            Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", -1, -1, 81, m_pInPortAttributes + 81);
            Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", -1, -1, 82, m_pInPortAttributes + 82);
            Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", -1, -1, 83, m_pInPortAttributes + 83);
            // General inputs follow offset = number + 80, so In16 sits at 96, In17 at 97 and so
            // on. 96 is also the value PortPrefixBases stores for the X prefix, so the first
            // general input and that table stay in step only if both change together.
            In16_Obj = new InBitPort(this, "In16_Obj", -1, -1, 96, m_pInPortAttributes + 96);
            In17_Obj = new InBitPort(this, "In17_Obj", -1, -1, 97, m_pInPortAttributes + 97);
            In18_Obj = new InBitPort(this, "In18_Obj", -1, -1, 98, m_pInPortAttributes + 98);
            In19_Obj = new InBitPort(this, "In19_Obj", -1, -1, 99, m_pInPortAttributes + 99);
            In20_Obj = new InBitPort(this, "In20_Obj", -1, -1, 100, m_pInPortAttributes + 100);
            In21_Obj = new InBitPort(this, "In21_Obj", -1, -1, 101, m_pInPortAttributes + 101);
            In22_Obj = new InBitPort(this, "In22_Obj", -1, -1, 102, m_pInPortAttributes + 102);
            In23_Obj = new InBitPort(this, "In23_Obj", -1, -1, 103, m_pInPortAttributes + 103);
            In24_Obj = new InBitPort(this, "In24_Obj", -1, -1, 104, m_pInPortAttributes + 104);
            In25_Obj = new InBitPort(this, "In25_Obj", -1, -1, 105, m_pInPortAttributes + 105);
            In26_Obj = new InBitPort(this, "In26_Obj", -1, -1, 106, m_pInPortAttributes + 106);
            In27_Obj = new InBitPort(this, "In27_Obj", -1, -1, 107, m_pInPortAttributes + 107);
            In28_Obj = new InBitPort(this, "In28_Obj", -1, -1, 108, m_pInPortAttributes + 108);
            In29_Obj = new InBitPort(this, "In29_Obj", -1, -1, 109, m_pInPortAttributes + 109);
            In30_Obj = new InBitPort(this, "In30_Obj", -1, -1, 110, m_pInPortAttributes + 110);
            In31_Obj = new InBitPort(this, "In31_Obj", -1, -1, 111, m_pInPortAttributes + 111);
            In32_Obj = new InBitPort(this, "In32_Obj", -1, -1, 112, m_pInPortAttributes + 112);
            In33_Obj = new InBitPort(this, "In33_Obj", -1, -1, 113, m_pInPortAttributes + 113);
            In34_Obj = new InBitPort(this, "In34_Obj", -1, -1, 114, m_pInPortAttributes + 114);
            In35_Obj = new InBitPort(this, "In35_Obj", -1, -1, 115, m_pInPortAttributes + 115);
            In36_Obj = new InBitPort(this, "In36_Obj", -1, -1, 116, m_pInPortAttributes + 116);
            In37_Obj = new InBitPort(this, "In37_Obj", -1, -1, 117, m_pInPortAttributes + 117);
            In38_Obj = new InBitPort(this, "In38_Obj", -1, -1, 118, m_pInPortAttributes + 118);
            In39_Obj = new InBitPort(this, "In39_Obj", -1, -1, 119, m_pInPortAttributes + 119);
            In40_Obj = new InBitPort(this, "In40_Obj", -1, -1, 120, m_pInPortAttributes + 120);
            In41_Obj = new InBitPort(this, "In41_Obj", -1, -1, 121, m_pInPortAttributes + 121);
            In42_Obj = new InBitPort(this, "In42_Obj", -1, -1, 122, m_pInPortAttributes + 122);
            // Worked check of the rule: In43 is 43 + 80 = 123, and its pointer offset is the same
            // 123.
            In43_Obj = new InBitPort(this, "In43_Obj", -1, -1, 123, m_pInPortAttributes + 123);
            In44_Obj = new InBitPort(this, "In44_Obj", -1, -1, 124, m_pInPortAttributes + 124);
            In45_Obj = new InBitPort(this, "In45_Obj", -1, -1, 125, m_pInPortAttributes + 125);
            In46_Obj = new InBitPort(this, "In46_Obj", -1, -1, 126, m_pInPortAttributes + 126);
            In47_Obj = new InBitPort(this, "In47_Obj", -1, -1, 127, m_pInPortAttributes + 127);
            In48_Obj = new InBitPort(this, "In48_Obj", -1, -1, 128, m_pInPortAttributes + 128);
            In49_Obj = new InBitPort(this, "In49_Obj", -1, -1, 129, m_pInPortAttributes + 129);
            In50_Obj = new InBitPort(this, "In50_Obj", -1, -1, 130, m_pInPortAttributes + 130);
            In51_Obj = new InBitPort(this, "In51_Obj", -1, -1, 131, m_pInPortAttributes + 131);
            In52_Obj = new InBitPort(this, "In52_Obj", -1, -1, 132, m_pInPortAttributes + 132);
            In53_Obj = new InBitPort(this, "In53_Obj", -1, -1, 133, m_pInPortAttributes + 133);
            In54_Obj = new InBitPort(this, "In54_Obj", -1, -1, 134, m_pInPortAttributes + 134);
            In55_Obj = new InBitPort(this, "In55_Obj", -1, -1, 135, m_pInPortAttributes + 135);
            In56_Obj = new InBitPort(this, "In56_Obj", -1, -1, 136, m_pInPortAttributes + 136);
            In57_Obj = new InBitPort(this, "In57_Obj", -1, -1, 137, m_pInPortAttributes + 137);
            In58_Obj = new InBitPort(this, "In58_Obj", -1, -1, 138, m_pInPortAttributes + 138);
            In59_Obj = new InBitPort(this, "In59_Obj", -1, -1, 139, m_pInPortAttributes + 139);
            In60_Obj = new InBitPort(this, "In60_Obj", -1, -1, 140, m_pInPortAttributes + 140);
            In61_Obj = new InBitPort(this, "In61_Obj", -1, -1, 141, m_pInPortAttributes + 141);
            In62_Obj = new InBitPort(this, "In62_Obj", -1, -1, 142, m_pInPortAttributes + 142);
            In63_Obj = new InBitPort(this, "In63_Obj", -1, -1, 143, m_pInPortAttributes + 143);
            In64_Obj = new InBitPort(this, "In64_Obj", -1, -1, 144, m_pInPortAttributes + 144);
            In65_Obj = new InBitPort(this, "In65_Obj", -1, -1, 145, m_pInPortAttributes + 145);
            In66_Obj = new InBitPort(this, "In66_Obj", -1, -1, 146, m_pInPortAttributes + 146);
            In67_Obj = new InBitPort(this, "In67_Obj", -1, -1, 147, m_pInPortAttributes + 147);
            In68_Obj = new InBitPort(this, "In68_Obj", -1, -1, 148, m_pInPortAttributes + 148);
            In69_Obj = new InBitPort(this, "In69_Obj", -1, -1, 149, m_pInPortAttributes + 149);
            In70_Obj = new InBitPort(this, "In70_Obj", -1, -1, 150, m_pInPortAttributes + 150);
            In71_Obj = new InBitPort(this, "In71_Obj", -1, -1, 151, m_pInPortAttributes + 151);
            In72_Obj = new InBitPort(this, "In72_Obj", -1, -1, 152, m_pInPortAttributes + 152);
            In73_Obj = new InBitPort(this, "In73_Obj", -1, -1, 153, m_pInPortAttributes + 153);
            In74_Obj = new InBitPort(this, "In74_Obj", -1, -1, 154, m_pInPortAttributes + 154);
            In75_Obj = new InBitPort(this, "In75_Obj", -1, -1, 155, m_pInPortAttributes + 155);
            In76_Obj = new InBitPort(this, "In76_Obj", -1, -1, 156, m_pInPortAttributes + 156);
            In77_Obj = new InBitPort(this, "In77_Obj", -1, -1, 157, m_pInPortAttributes + 157);
            In78_Obj = new InBitPort(this, "In78_Obj", -1, -1, 158, m_pInPortAttributes + 158);
            In79_Obj = new InBitPort(this, "In79_Obj", -1, -1, 159, m_pInPortAttributes + 159);
            // In80 sits at 160, not 80. Offset 80 belongs to Handwheel_Ratio0, so the number in a
            // port's name is not its offset.
            In80_Obj = new InBitPort(this, "In80_Obj", -1, -1, 160, m_pInPortAttributes + 160);
            In81_Obj = new InBitPort(this, "In81_Obj", -1, -1, 161, m_pInPortAttributes + 161);
            In82_Obj = new InBitPort(this, "In82_Obj", -1, -1, 162, m_pInPortAttributes + 162);
            In83_Obj = new InBitPort(this, "In83_Obj", -1, -1, 163, m_pInPortAttributes + 163);
            In84_Obj = new InBitPort(this, "In84_Obj", -1, -1, 164, m_pInPortAttributes + 164);
            In85_Obj = new InBitPort(this, "In85_Obj", -1, -1, 165, m_pInPortAttributes + 165);
            In86_Obj = new InBitPort(this, "In86_Obj", -1, -1, 166, m_pInPortAttributes + 166);
            In87_Obj = new InBitPort(this, "In87_Obj", -1, -1, 167, m_pInPortAttributes + 167);
            In88_Obj = new InBitPort(this, "In88_Obj", -1, -1, 168, m_pInPortAttributes + 168);
            In89_Obj = new InBitPort(this, "In89_Obj", -1, -1, 169, m_pInPortAttributes + 169);
            In90_Obj = new InBitPort(this, "In90_Obj", -1, -1, 170, m_pInPortAttributes + 170);
            In91_Obj = new InBitPort(this, "In91_Obj", -1, -1, 171, m_pInPortAttributes + 171);
            In92_Obj = new InBitPort(this, "In92_Obj", -1, -1, 172, m_pInPortAttributes + 172);
            In93_Obj = new InBitPort(this, "In93_Obj", -1, -1, 173, m_pInPortAttributes + 173);
            In94_Obj = new InBitPort(this, "In94_Obj", -1, -1, 174, m_pInPortAttributes + 174);
            In95_Obj = new InBitPort(this, "In95_Obj", -1, -1, 175, m_pInPortAttributes + 175);
            In96_Obj = new InBitPort(this, "In96_Obj", -1, -1, 176, m_pInPortAttributes + 176);
            In97_Obj = new InBitPort(this, "In97_Obj", -1, -1, 177, m_pInPortAttributes + 177);
            In98_Obj = new InBitPort(this, "In98_Obj", -1, -1, 178, m_pInPortAttributes + 178);
            In99_Obj = new InBitPort(this, "In99_Obj", -1, -1, 179, m_pInPortAttributes + 179);
            In100_Obj = new InBitPort(this, "In100_Obj", -1, -1, 180, m_pInPortAttributes + 180);
            In101_Obj = new InBitPort(this, "In101_Obj", -1, -1, 181, m_pInPortAttributes + 181);
            In102_Obj = new InBitPort(this, "In102_Obj", -1, -1, 182, m_pInPortAttributes + 182);
            In103_Obj = new InBitPort(this, "In103_Obj", -1, -1, 183, m_pInPortAttributes + 183);
            In104_Obj = new InBitPort(this, "In104_Obj", -1, -1, 184, m_pInPortAttributes + 184);
            In105_Obj = new InBitPort(this, "In105_Obj", -1, -1, 185, m_pInPortAttributes + 185);
            In106_Obj = new InBitPort(this, "In106_Obj", -1, -1, 186, m_pInPortAttributes + 186);
            In107_Obj = new InBitPort(this, "In107_Obj", -1, -1, 187, m_pInPortAttributes + 187);
            In108_Obj = new InBitPort(this, "In108_Obj", -1, -1, 188, m_pInPortAttributes + 188);
            In109_Obj = new InBitPort(this, "In109_Obj", -1, -1, 189, m_pInPortAttributes + 189);
            In110_Obj = new InBitPort(this, "In110_Obj", -1, -1, 190, m_pInPortAttributes + 190);
            // Last general input: 111 + 80 = 191. That gives 96 inputs with no gaps, from offset
            // 96 to 191.
            In111_Obj = new InBitPort(this, "In111_Obj", -1, -1, 191, m_pInPortAttributes + 191);
            // Outputs follow offset = number + 16, so Out0 sits at 16 and Out73 at 89: 74 outputs
            // with no gaps. 16 is the value PortPrefixBases stores for Y. Output constructors take
            // one fewer argument than inputs because no attribute pointer is passed.
            Out0_Obj = new OutBitPort(this, "Out0_Obj", -1, -1, 16);
            Out1_Obj = new OutBitPort(this, "Out1_Obj", -1, -1, 17);
            Out2_Obj = new OutBitPort(this, "Out2_Obj", -1, -1, 18);
            Out3_Obj = new OutBitPort(this, "Out3_Obj", -1, -1, 19);
            Out4_Obj = new OutBitPort(this, "Out4_Obj", -1, -1, 20);
            Out5_Obj = new OutBitPort(this, "Out5_Obj", -1, -1, 21);
            Out6_Obj = new OutBitPort(this, "Out6_Obj", -1, -1, 22);
            Out7_Obj = new OutBitPort(this, "Out7_Obj", -1, -1, 23);
            Out8_Obj = new OutBitPort(this, "Out8_Obj", -1, -1, 24);
            Out9_Obj = new OutBitPort(this, "Out9_Obj", -1, -1, 25);
            Out10_Obj = new OutBitPort(this, "Out10_Obj", -1, -1, 26);
            Out11_Obj = new OutBitPort(this, "Out11_Obj", -1, -1, 27);
            Out12_Obj = new OutBitPort(this, "Out12_Obj", -1, -1, 28);
            Out13_Obj = new OutBitPort(this, "Out13_Obj", -1, -1, 29);
            Out14_Obj = new OutBitPort(this, "Out14_Obj", -1, -1, 30);
            Out15_Obj = new OutBitPort(this, "Out15_Obj", -1, -1, 31);
            // Out16 sits at offset 32. The output at offset 16 is Out0, so code that works with
            // raw offsets must add 16 to an output's number.
            Out16_Obj = new OutBitPort(this, "Out16_Obj", -1, -1, 32);
            Out17_Obj = new OutBitPort(this, "Out17_Obj", -1, -1, 33);
            Out18_Obj = new OutBitPort(this, "Out18_Obj", -1, -1, 34);
            Out19_Obj = new OutBitPort(this, "Out19_Obj", -1, -1, 35);
            Out20_Obj = new OutBitPort(this, "Out20_Obj", -1, -1, 36);
            Out21_Obj = new OutBitPort(this, "Out21_Obj", -1, -1, 37);
            Out22_Obj = new OutBitPort(this, "Out22_Obj", -1, -1, 38);
            Out23_Obj = new OutBitPort(this, "Out23_Obj", -1, -1, 39);
            Out24_Obj = new OutBitPort(this, "Out24_Obj", -1, -1, 40);
            Out25_Obj = new OutBitPort(this, "Out25_Obj", -1, -1, 41);
            Out26_Obj = new OutBitPort(this, "Out26_Obj", -1, -1, 42);
            Out27_Obj = new OutBitPort(this, "Out27_Obj", -1, -1, 43);
            Out28_Obj = new OutBitPort(this, "Out28_Obj", -1, -1, 44);
            Out29_Obj = new OutBitPort(this, "Out29_Obj", -1, -1, 45);
            Out30_Obj = new OutBitPort(this, "Out30_Obj", -1, -1, 46);
            Out31_Obj = new OutBitPort(this, "Out31_Obj", -1, -1, 47);
            Out32_Obj = new OutBitPort(this, "Out32_Obj", -1, -1, 48);
            Out33_Obj = new OutBitPort(this, "Out33_Obj", -1, -1, 49);
            Out34_Obj = new OutBitPort(this, "Out34_Obj", -1, -1, 50);
            Out35_Obj = new OutBitPort(this, "Out35_Obj", -1, -1, 51);
            Out36_Obj = new OutBitPort(this, "Out36_Obj", -1, -1, 52);
            Out37_Obj = new OutBitPort(this, "Out37_Obj", -1, -1, 53);
            Out38_Obj = new OutBitPort(this, "Out38_Obj", -1, -1, 54);
            Out39_Obj = new OutBitPort(this, "Out39_Obj", -1, -1, 55);
            Out40_Obj = new OutBitPort(this, "Out40_Obj", -1, -1, 56);
            Out41_Obj = new OutBitPort(this, "Out41_Obj", -1, -1, 57);
            Out42_Obj = new OutBitPort(this, "Out42_Obj", -1, -1, 58);
            Out43_Obj = new OutBitPort(this, "Out43_Obj", -1, -1, 59);
            Out44_Obj = new OutBitPort(this, "Out44_Obj", -1, -1, 60);
            Out45_Obj = new OutBitPort(this, "Out45_Obj", -1, -1, 61);
            Out46_Obj = new OutBitPort(this, "Out46_Obj", -1, -1, 62);
            Out47_Obj = new OutBitPort(this, "Out47_Obj", -1, -1, 63);
            Out48_Obj = new OutBitPort(this, "Out48_Obj", -1, -1, 64);
            Out49_Obj = new OutBitPort(this, "Out49_Obj", -1, -1, 65);
            Out50_Obj = new OutBitPort(this, "Out50_Obj", -1, -1, 66);
            Out51_Obj = new OutBitPort(this, "Out51_Obj", -1, -1, 67);
            Out52_Obj = new OutBitPort(this, "Out52_Obj", -1, -1, 68);
            Out53_Obj = new OutBitPort(this, "Out53_Obj", -1, -1, 69);
            Out54_Obj = new OutBitPort(this, "Out54_Obj", -1, -1, 70);
            Out55_Obj = new OutBitPort(this, "Out55_Obj", -1, -1, 71);
            Out56_Obj = new OutBitPort(this, "Out56_Obj", -1, -1, 72);
            Out57_Obj = new OutBitPort(this, "Out57_Obj", -1, -1, 73);
            Out58_Obj = new OutBitPort(this, "Out58_Obj", -1, -1, 74);
            Out59_Obj = new OutBitPort(this, "Out59_Obj", -1, -1, 75);
            Out60_Obj = new OutBitPort(this, "Out60_Obj", -1, -1, 76);
            Out61_Obj = new OutBitPort(this, "Out61_Obj", -1, -1, 77);
            Out62_Obj = new OutBitPort(this, "Out62_Obj", -1, -1, 78);
            Out63_Obj = new OutBitPort(this, "Out63_Obj", -1, -1, 79);
            // Out64 lands on offset 80. The input numbers and output numbers reuse the same offset
            // values (Handwheel_Ratio0 is also at 80), because inputs and outputs are two separate
            // offset ranges.
            Out64_Obj = new OutBitPort(this, "Out64_Obj", -1, -1, 80);
            Out65_Obj = new OutBitPort(this, "Out65_Obj", -1, -1, 81);
            Out66_Obj = new OutBitPort(this, "Out66_Obj", -1, -1, 82);
            Out67_Obj = new OutBitPort(this, "Out67_Obj", -1, -1, 83);
            Out68_Obj = new OutBitPort(this, "Out68_Obj", -1, -1, 84);
            Out69_Obj = new OutBitPort(this, "Out69_Obj", -1, -1, 85);
            Out70_Obj = new OutBitPort(this, "Out70_Obj", -1, -1, 86);
            Out71_Obj = new OutBitPort(this, "Out71_Obj", -1, -1, 87);
            Out72_Obj = new OutBitPort(this, "Out72_Obj", -1, -1, 88);
            Out73_Obj = new OutBitPort(this, "Out73_Obj", -1, -1, 89);
            // Analog inputs are numbered 0 to 3 by the first number. The next two numbers of each
            // line fit end to end: 10 with 4, 14 with 1, 15 with 1 and 16 with 4, since 10 + 4 =
            // 14, 14 + 1 = 15 and 15 + 1 = 16. Each pulse counter therefore spans four units,
            // matching the four bytes described on Handwheel_PulseCount_Obj. The counter's last
            // argument, 4294967295, is the largest unsigned 32-bit value.
            Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 0, 10, 4, false, 0, 0, 0, 4294967295);
            // Ratio and axis number each take one unit, at 14 and 15, and both have 10 as their
            // last argument. If either start value changes, the next port's start has to move as
            // well to keep the run without overlap.
            Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 1, 14, 1, false, 0, 0, 0, 10);
            Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 2, 15, 1, false, 0, 0, 0, 10);
            // The second handwheel counter, index 3, starts at 16, right after the axis number. It
            // has the same width of four and the same last argument as the first counter.
            SecondHandwheel_PulseCount_Obj = new InAnalogPort(this, "SecondHandwheel_PulseCount_Obj", 3, 16, 4, false, 0, 0, 0, 4294967295);
            #endregion
        }

        /// <summary>
        /// Maps a bare name such as "X5" to an offset in two steps. First, the name must be a
        /// public property of the runtime type. Second, it must start with X or Y and have an entry
        /// under name + "_Obj" in the base PortOffset table. Every other path ends in -1, which
        /// here means not found.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // GetType() returns the runtime type, so public properties declared by a subclass or
            // inherited from the base class also pass this check. A null portName makes
            // Type.GetProperty throw ArgumentNullException, and this method does not catch it.
            PropertyInfo pInfo = this.GetType().GetProperty(portName);
            // This early return fires before the prefix test. A name that is not a property
            // therefore gets -1 even when PortOffset has an entry for it.
            if (pInfo == null)
                return -1;

            // None of the properties declared in this class starts with X or Y: they begin with
            // Handwheel, SecondHandwheel, In or Out. So for any of these names the method returns
            // -1 even though the property exists.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                // ContainsKey protects the indexer, which would throw KeyNotFoundException for a
                // missing key. The key carries the _Obj suffix while the reflection check used the
                // bare name. For "X5" to return a non-negative value, both a property X5 and a
                // PortOffset entry "X5_Obj" must exist.
                if (PortOffset.ContainsKey(portName + "_Obj"))
                    return PortOffset[portName + "_Obj"];
            }
            // The same -1 covers three cases: no such property, a prefix other than X or Y, and no
            // table entry. A caller cannot tell them apart from the result.
            return -1;
        }

        /// <summary>
        /// Builds the prefix table on first read and returns the same dictionary afterwards. X maps
        /// to 96 and Y to 16, the first offsets of the general inputs and of the outputs in the
        /// constructor. A change to either start offset there needs the matching change here.
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                // The null test is what limits construction to one time. Since the field is
                // static, that is once per process, not once per controller.
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    // 96 is where In16_Obj is placed. Under offset = number + 80, the X range
                    // begins at the first general input, not at Handwheel_Ratio0's 80.
                    portPrefixBases.Add("X", 96);  // X区Offset从96开始
                    // 16 is where Out0_Obj is placed, so an output's offset is this base plus its
                    // number: Out5 sits at 16 + 5 = 21.
                    portPrefixBases.Add("Y", 16);  // Y区Offset从16开始
                }
                // The returned dictionary is the cached instance itself, so an Add or Remove by a
                // caller would change what every later read sees.
                return portPrefixBases;
            }
        }

        /// <summary>
        /// Sets or clears the emulation override of one bit port. Unlike GetBitPort, port must be
        /// the full property name with its suffix, such as "In16_Obj". Passing "In16" finds the
        /// bool property instead, and casting its boxed bool to BitPort fails. The enum becomes a
        /// nullable flag: EMULATE_NULL gives null, EMULATE_ON gives true and any other state gives
        /// false.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                // The cast needs a property that holds a BitPort. For an unknown name, GetProperty
                // returns null and GetValue then throws NullReferenceException. A property of
                // another type throws InvalidCastException. Both are caught below.
                BitPort portObj = (BitPort)this.GetType().GetProperty(port).GetValue(this, null);
                // Checked first so the null case is kept apart from a false override. Dropping
                // this branch would turn EMULATE_NULL into false, because the comparison below
                // only tests for ON.
                if (emulate == Controller.EMULATE_STATE.EMULATE_NULL)
                {
                    // Null removes the override entirely, which is different from forcing the port
                    // to false.
                    portObj.Emulate = null;
                }
                else
                {
                    // The comparison gives true only for EMULATE_ON. Any other non-null state
                    // stores false rather than keeping the previous value.
                    portObj.Emulate = emulate == Controller.EMULATE_STATE.EMULATE_ON;
                }
            }
            catch (Exception e)
            {
                // Rethrows a plain Exception whose message is the port name plus the original
                // message. The original exception is not attached as InnerException, so callers
                // cannot see its type or stack trace.
                throw new Exception("设置" + port + "失败，" + e.Message);
            }
        }

        /// <summary>
        /// 从此控制器中获取名称为port的输入输出端口
        /// </summary>
        /// <param name="port">输入输出端口名称</param>
        /// <returns>端口对象</returns>
        public override BitPort GetBitPort(string port)
        {
            // Looks up the port object by adding _Obj to the given name, so callers pass the bare
            // name, such as "Out3" or "Handwheel_Axis0". An unknown name makes GetValue run on a
            // null PropertyInfo and throw NullReferenceException. A name whose _Obj property is
            // not a BitPort fails the cast. The catch below handles both.
            try
            {
                // Passing a name that already ends in _Obj looks for "..._Obj_Obj", which does not
                // exist, so this call fails where SetPortEmulate would succeed with the same text.
                return (BitPort)this.GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception e)
            {
                // Uses the same wrapping and message text as SetPortEmulate, so the message alone
                // does not show which of the two methods failed.
                throw new Exception("设置" + port + "失败，" + e.Message);
            }
        }
        #region InPort定义（只读）
        /// <summary>
        /// 此InPort不受EMULATE控制，最终返回的仍是NVSRAM的值
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }
        /// <summary>
        /// Reads the port object on every access, so the result is whatever Handwheel_Axis0_Obj
        /// reports at that moment. The private setter has an empty body: an assignment inside this
        /// class compiles but changes nothing.
        /// </summary>
        public bool Handwheel_Axis0 { get { return Handwheel_Axis0_Obj.Value; } private set { } }
        /// <summary>
        /// 此InPort不受EMULATE控制，最终返回的仍是NVSRAM的值
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis1_Obj { get; private set; }
        /// <summary>
        /// Same pattern as Handwheel_Axis0, bound to offset 89. The six axis bits are read one by
        /// one; this class does not combine them into one number.
        /// </summary>
        public bool Handwheel_Axis1 { get { return Handwheel_Axis1_Obj.Value; } private set { } }
        /// <summary>
        /// 此InPort不受EMULATE控制，最终返回的仍是NVSRAM的值
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis2_Obj { get; private set; }
        public bool Handwheel_Axis2 { get { return Handwheel_Axis2_Obj.Value; } private set { } }
        /// <summary>
        /// 此InPort不受EMULATE控制，最终返回的仍是NVSRAM的值
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis3_Obj { get; private set; }
        public bool Handwheel_Axis3 { get { return Handwheel_Axis3_Obj.Value; } private set { } }
        /// <summary>
        /// 此InPort不受EMULATE控制，最终返回的仍是NVSRAM的值
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis4_Obj { get; private set; }
        public bool Handwheel_Axis4 { get { return Handwheel_Axis4_Obj.Value; } private set { } }
        /// <summary>
        /// 此InPort不受EMULATE控制，最终返回的仍是NVSRAM的值
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis5_Obj { get; private set; }
        /// <summary>
        /// Axis5 is the last axis bit, at 93. The analog Handwheel_AxisNo at position 15 is a
        /// separate port, and nothing here derives one from the other.
        /// </summary>
        public bool Handwheel_Axis5 { get { return Handwheel_Axis5_Obj.Value; } private set { } }
        /// <summary>
        /// 此InPort不受EMULATE控制，最终返回的仍是NVSRAM的值
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }
        /// <summary>
        /// Each ratio bit is read on its own. Ratio0 to Ratio3 are not turned into a number here;
        /// Handwheel_Ratio is a separate analog port at position 14.
        /// </summary>
        public bool Handwheel_Ratio0 { get { return Handwheel_Ratio0_Obj.Value; } private set { } }
        /// <summary>
        /// 此InPort不受EMULATE控制，最终返回的仍是NVSRAM的值
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio1_Obj { get; private set; }
        public bool Handwheel_Ratio1 { get { return Handwheel_Ratio1_Obj.Value; } private set { } }
        /// <summary>
        /// 此InPort不受EMULATE控制，最终返回的仍是NVSRAM的值
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio2_Obj { get; private set; }
        public bool Handwheel_Ratio2 { get { return Handwheel_Ratio2_Obj.Value; } private set { } }
        /// <summary>
        /// 此InPort不受EMULATE控制，最终返回的仍是NVSRAM的值
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio3_Obj { get; private set; }
        public bool Handwheel_Ratio3 { get { return Handwheel_Ratio3_Obj.Value; } private set { } }
        /// <summary>
        /// From In16 on, the second BitPortAttr argument is false. It is true only on the ten
        /// handwheel bit inputs above, which are the ones documented as not affected by EMULATE.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In16_Obj { get; private set; }
        /// <summary>
        /// Like every InN wrapper here, In16 reads In16_Obj and ignores assignment.
        /// GetBitPort("In16") and SetPortEmulate("In16_Obj", ...) both reach the same object by
        /// these names.
        /// </summary>
        public bool In16 { get { return In16_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In17_Obj { get; private set; }
        public bool In17 { get { return In17_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In18_Obj { get; private set; }
        public bool In18 { get { return In18_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In19_Obj { get; private set; }
        public bool In19 { get { return In19_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In20_Obj { get; private set; }
        public bool In20 { get { return In20_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In21_Obj { get; private set; }
        public bool In21 { get { return In21_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In22_Obj { get; private set; }
        public bool In22 { get { return In22_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In23_Obj { get; private set; }
        public bool In23 { get { return In23_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In24_Obj { get; private set; }
        public bool In24 { get { return In24_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In25_Obj { get; private set; }
        public bool In25 { get { return In25_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In26_Obj { get; private set; }
        public bool In26 { get { return In26_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In27_Obj { get; private set; }
        public bool In27 { get { return In27_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In28_Obj { get; private set; }
        public bool In28 { get { return In28_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In29_Obj { get; private set; }
        public bool In29 { get { return In29_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In30_Obj { get; private set; }
        public bool In30 { get { return In30_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In31_Obj { get; private set; }
        public bool In31 { get { return In31_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In32_Obj { get; private set; }
        public bool In32 { get { return In32_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In33_Obj { get; private set; }
        public bool In33 { get { return In33_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In34_Obj { get; private set; }
        public bool In34 { get { return In34_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In35_Obj { get; private set; }
        public bool In35 { get { return In35_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In36_Obj { get; private set; }
        public bool In36 { get { return In36_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In37_Obj { get; private set; }
        public bool In37 { get { return In37_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In38_Obj { get; private set; }
        public bool In38 { get { return In38_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In39_Obj { get; private set; }
        public bool In39 { get { return In39_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In40_Obj { get; private set; }
        public bool In40 { get { return In40_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In41_Obj { get; private set; }
        public bool In41 { get { return In41_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In42_Obj { get; private set; }
        public bool In42 { get { return In42_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In43_Obj { get; private set; }
        public bool In43 { get { return In43_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In44_Obj { get; private set; }
        public bool In44 { get { return In44_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In45_Obj { get; private set; }
        public bool In45 { get { return In45_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In46_Obj { get; private set; }
        public bool In46 { get { return In46_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In47_Obj { get; private set; }
        public bool In47 { get { return In47_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In48_Obj { get; private set; }
        /// <summary>
        /// In48 sits at offset 128 (48 + 80). The attribute and wrapper are the same as on its
        /// neighbours; only the name and offset change.
        /// </summary>
        public bool In48 { get { return In48_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In49_Obj { get; private set; }
        public bool In49 { get { return In49_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In50_Obj { get; private set; }
        public bool In50 { get { return In50_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In51_Obj { get; private set; }
        public bool In51 { get { return In51_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In52_Obj { get; private set; }
        public bool In52 { get { return In52_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In53_Obj { get; private set; }
        public bool In53 { get { return In53_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In54_Obj { get; private set; }
        public bool In54 { get { return In54_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In55_Obj { get; private set; }
        public bool In55 { get { return In55_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In56_Obj { get; private set; }
        public bool In56 { get { return In56_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In57_Obj { get; private set; }
        public bool In57 { get { return In57_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In58_Obj { get; private set; }
        public bool In58 { get { return In58_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In59_Obj { get; private set; }
        public bool In59 { get { return In59_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In60_Obj { get; private set; }
        public bool In60 { get { return In60_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In61_Obj { get; private set; }
        public bool In61 { get { return In61_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In62_Obj { get; private set; }
        public bool In62 { get { return In62_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In63_Obj { get; private set; }
        public bool In63 { get { return In63_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In64_Obj { get; private set; }
        public bool In64 { get { return In64_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In65_Obj { get; private set; }
        public bool In65 { get { return In65_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In66_Obj { get; private set; }
        public bool In66 { get { return In66_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In67_Obj { get; private set; }
        public bool In67 { get { return In67_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In68_Obj { get; private set; }
        public bool In68 { get { return In68_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In69_Obj { get; private set; }
        public bool In69 { get { return In69_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In70_Obj { get; private set; }
        public bool In70 { get { return In70_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In71_Obj { get; private set; }
        public bool In71 { get { return In71_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In72_Obj { get; private set; }
        public bool In72 { get { return In72_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In73_Obj { get; private set; }
        public bool In73 { get { return In73_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In74_Obj { get; private set; }
        public bool In74 { get { return In74_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In75_Obj { get; private set; }
        public bool In75 { get { return In75_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In76_Obj { get; private set; }
        public bool In76 { get { return In76_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In77_Obj { get; private set; }
        public bool In77 { get { return In77_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In78_Obj { get; private set; }
        public bool In78 { get { return In78_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In79_Obj { get; private set; }
        public bool In79 { get { return In79_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In80_Obj { get; private set; }
        /// <summary>
        /// In80's object is at offset 160. Do not mix it up with Handwheel_Ratio0, which sits at
        /// offset 80.
        /// </summary>
        public bool In80 { get { return In80_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In81_Obj { get; private set; }
        public bool In81 { get { return In81_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In82_Obj { get; private set; }
        public bool In82 { get { return In82_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In83_Obj { get; private set; }
        public bool In83 { get { return In83_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In84_Obj { get; private set; }
        public bool In84 { get { return In84_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In85_Obj { get; private set; }
        public bool In85 { get { return In85_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In86_Obj { get; private set; }
        public bool In86 { get { return In86_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In87_Obj { get; private set; }
        public bool In87 { get { return In87_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In88_Obj { get; private set; }
        public bool In88 { get { return In88_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In89_Obj { get; private set; }
        public bool In89 { get { return In89_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In90_Obj { get; private set; }
        public bool In90 { get { return In90_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In91_Obj { get; private set; }
        public bool In91 { get { return In91_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In92_Obj { get; private set; }
        public bool In92 { get { return In92_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In93_Obj { get; private set; }
        public bool In93 { get { return In93_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In94_Obj { get; private set; }
        public bool In94 { get { return In94_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In95_Obj { get; private set; }
        public bool In95 { get { return In95_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In96_Obj { get; private set; }
        public bool In96 { get { return In96_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In97_Obj { get; private set; }
        public bool In97 { get { return In97_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In98_Obj { get; private set; }
        public bool In98 { get { return In98_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In99_Obj { get; private set; }
        public bool In99 { get { return In99_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In100_Obj { get; private set; }
        public bool In100 { get { return In100_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In101_Obj { get; private set; }
        public bool In101 { get { return In101_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In102_Obj { get; private set; }
        public bool In102 { get { return In102_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In103_Obj { get; private set; }
        public bool In103 { get { return In103_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In104_Obj { get; private set; }
        public bool In104 { get { return In104_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In105_Obj { get; private set; }
        public bool In105 { get { return In105_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In106_Obj { get; private set; }
        public bool In106 { get { return In106_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In107_Obj { get; private set; }
        public bool In107 { get { return In107_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In108_Obj { get; private set; }
        public bool In108 { get { return In108_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In109_Obj { get; private set; }
        public bool In109 { get { return In109_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In110_Obj { get; private set; }
        public bool In110 { get { return In110_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In111_Obj { get; private set; }
        /// <summary>
        /// Last input wrapper. In111_Obj is bound to offset 191, the top of the general input
        /// block.
        /// </summary>
        public bool In111 { get { return In111_Obj.Value; } private set { } }

        #endregion
        #region OutPort 定义
        /// <summary>
        /// Unlike the input objects, output port objects have a public setter, so code outside this
        /// class can replace the object. The bool wrapper below reads and writes whichever object
        /// is current at the time.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out0_Obj { get; set; }
        /// <summary>
        /// Writing Out0 assigns Out0_Obj.Value, and reading returns Out0_Obj.Value. If Out0_Obj has
        /// been set to null, both throw NullReferenceException.
        /// </summary>
        public bool Out0 { get { return Out0_Obj.Value; } set { Out0_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out1_Obj { get; set; }
        public bool Out1 { get { return Out1_Obj.Value; } set { Out1_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out2_Obj { get; set; }
        public bool Out2 { get { return Out2_Obj.Value; } set { Out2_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out3_Obj { get; set; }
        public bool Out3 { get { return Out3_Obj.Value; } set { Out3_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out4_Obj { get; set; }
        public bool Out4 { get { return Out4_Obj.Value; } set { Out4_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out5_Obj { get; set; }
        public bool Out5 { get { return Out5_Obj.Value; } set { Out5_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out6_Obj { get; set; }
        public bool Out6 { get { return Out6_Obj.Value; } set { Out6_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out7_Obj { get; set; }
        public bool Out7 { get { return Out7_Obj.Value; } set { Out7_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out8_Obj { get; set; }
        public bool Out8 { get { return Out8_Obj.Value; } set { Out8_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out9_Obj { get; set; }
        public bool Out9 { get { return Out9_Obj.Value; } set { Out9_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out10_Obj { get; set; }
        public bool Out10 { get { return Out10_Obj.Value; } set { Out10_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out11_Obj { get; set; }
        public bool Out11 { get { return Out11_Obj.Value; } set { Out11_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out12_Obj { get; set; }
        public bool Out12 { get { return Out12_Obj.Value; } set { Out12_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out13_Obj { get; set; }
        public bool Out13 { get { return Out13_Obj.Value; } set { Out13_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out14_Obj { get; set; }
        public bool Out14 { get { return Out14_Obj.Value; } set { Out14_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out15_Obj { get; set; }
        public bool Out15 { get { return Out15_Obj.Value; } set { Out15_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out16_Obj { get; set; }
        public bool Out16 { get { return Out16_Obj.Value; } set { Out16_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out17_Obj { get; set; }
        public bool Out17 { get { return Out17_Obj.Value; } set { Out17_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out18_Obj { get; set; }
        public bool Out18 { get { return Out18_Obj.Value; } set { Out18_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out19_Obj { get; set; }
        public bool Out19 { get { return Out19_Obj.Value; } set { Out19_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out20_Obj { get; set; }
        public bool Out20 { get { return Out20_Obj.Value; } set { Out20_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out21_Obj { get; set; }
        public bool Out21 { get { return Out21_Obj.Value; } set { Out21_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out22_Obj { get; set; }
        public bool Out22 { get { return Out22_Obj.Value; } set { Out22_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out23_Obj { get; set; }
        public bool Out23 { get { return Out23_Obj.Value; } set { Out23_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out24_Obj { get; set; }
        /// <summary>
        /// Out24 writes the output at offset 40 (24 + 16). Code that uses the Y base must use that
        /// offset, not 24.
        /// </summary>
        public bool Out24 { get { return Out24_Obj.Value; } set { Out24_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out25_Obj { get; set; }
        public bool Out25 { get { return Out25_Obj.Value; } set { Out25_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out26_Obj { get; set; }
        public bool Out26 { get { return Out26_Obj.Value; } set { Out26_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out27_Obj { get; set; }
        public bool Out27 { get { return Out27_Obj.Value; } set { Out27_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out28_Obj { get; set; }
        public bool Out28 { get { return Out28_Obj.Value; } set { Out28_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out29_Obj { get; set; }
        public bool Out29 { get { return Out29_Obj.Value; } set { Out29_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out30_Obj { get; set; }
        public bool Out30 { get { return Out30_Obj.Value; } set { Out30_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out31_Obj { get; set; }
        public bool Out31 { get { return Out31_Obj.Value; } set { Out31_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out32_Obj { get; set; }
        public bool Out32 { get { return Out32_Obj.Value; } set { Out32_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out33_Obj { get; set; }
        public bool Out33 { get { return Out33_Obj.Value; } set { Out33_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out34_Obj { get; set; }
        public bool Out34 { get { return Out34_Obj.Value; } set { Out34_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out35_Obj { get; set; }
        public bool Out35 { get { return Out35_Obj.Value; } set { Out35_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out36_Obj { get; set; }
        public bool Out36 { get { return Out36_Obj.Value; } set { Out36_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out37_Obj { get; set; }
        public bool Out37 { get { return Out37_Obj.Value; } set { Out37_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out38_Obj { get; set; }
        public bool Out38 { get { return Out38_Obj.Value; } set { Out38_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out39_Obj { get; set; }
        public bool Out39 { get { return Out39_Obj.Value; } set { Out39_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out40_Obj { get; set; }
        public bool Out40 { get { return Out40_Obj.Value; } set { Out40_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out41_Obj { get; set; }
        public bool Out41 { get { return Out41_Obj.Value; } set { Out41_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out42_Obj { get; set; }
        public bool Out42 { get { return Out42_Obj.Value; } set { Out42_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out43_Obj { get; set; }
        public bool Out43 { get { return Out43_Obj.Value; } set { Out43_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out44_Obj { get; set; }
        public bool Out44 { get { return Out44_Obj.Value; } set { Out44_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out45_Obj { get; set; }
        public bool Out45 { get { return Out45_Obj.Value; } set { Out45_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out46_Obj { get; set; }
        public bool Out46 { get { return Out46_Obj.Value; } set { Out46_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out47_Obj { get; set; }
        public bool Out47 { get { return Out47_Obj.Value; } set { Out47_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out48_Obj { get; set; }
        /// <summary>
        /// Out48 is bound to offset 64, so the Y base of 16 plus 48 gives the same number.
        /// </summary>
        public bool Out48 { get { return Out48_Obj.Value; } set { Out48_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out49_Obj { get; set; }
        public bool Out49 { get { return Out49_Obj.Value; } set { Out49_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out50_Obj { get; set; }
        public bool Out50 { get { return Out50_Obj.Value; } set { Out50_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out51_Obj { get; set; }
        public bool Out51 { get { return Out51_Obj.Value; } set { Out51_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out52_Obj { get; set; }
        public bool Out52 { get { return Out52_Obj.Value; } set { Out52_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out53_Obj { get; set; }
        public bool Out53 { get { return Out53_Obj.Value; } set { Out53_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out54_Obj { get; set; }
        public bool Out54 { get { return Out54_Obj.Value; } set { Out54_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out55_Obj { get; set; }
        public bool Out55 { get { return Out55_Obj.Value; } set { Out55_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out56_Obj { get; set; }
        public bool Out56 { get { return Out56_Obj.Value; } set { Out56_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out57_Obj { get; set; }
        public bool Out57 { get { return Out57_Obj.Value; } set { Out57_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out58_Obj { get; set; }
        public bool Out58 { get { return Out58_Obj.Value; } set { Out58_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out59_Obj { get; set; }
        public bool Out59 { get { return Out59_Obj.Value; } set { Out59_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out60_Obj { get; set; }
        public bool Out60 { get { return Out60_Obj.Value; } set { Out60_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out61_Obj { get; set; }
        public bool Out61 { get { return Out61_Obj.Value; } set { Out61_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out62_Obj { get; set; }
        public bool Out62 { get { return Out62_Obj.Value; } set { Out62_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out63_Obj { get; set; }
        public bool Out63 { get { return Out63_Obj.Value; } set { Out63_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out64_Obj { get; set; }
        public bool Out64 { get { return Out64_Obj.Value; } set { Out64_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out65_Obj { get; set; }
        public bool Out65 { get { return Out65_Obj.Value; } set { Out65_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out66_Obj { get; set; }
        public bool Out66 { get { return Out66_Obj.Value; } set { Out66_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out67_Obj { get; set; }
        public bool Out67 { get { return Out67_Obj.Value; } set { Out67_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out68_Obj { get; set; }
        public bool Out68 { get { return Out68_Obj.Value; } set { Out68_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out69_Obj { get; set; }
        public bool Out69 { get { return Out69_Obj.Value; } set { Out69_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out70_Obj { get; set; }
        public bool Out70 { get { return Out70_Obj.Value; } set { Out70_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out71_Obj { get; set; }
        public bool Out71 { get { return Out71_Obj.Value; } set { Out71_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out72_Obj { get; set; }
        public bool Out72 { get { return Out72_Obj.Value; } set { Out72_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out73_Obj { get; set; }
        /// <summary>
        /// Last output wrapper. Out73_Obj was built at offset 89, the end of the output run from 16
        /// to 89.
        /// </summary>
        public bool Out73 { get { return Out73_Obj.Value; } set { Out73_Obj.Value = value; } }
        #endregion
        #region Analog定义
        /// <summary>
        /// 手脉通讯记数。前3字节表示读取数，最后一个字节表示CRC校验码<para/>
        /// 用于检查与手脉通讯是否正常
        /// </summary>
        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
        public int Handwheel_PulseCount
        {
            // The (int) conversion is unchecked by default and keeps the low 32 bits of
            // Int64Value. A reading of 4294967295, the port's last constructor argument, comes
            // back as -1, and 2147483648 comes back as int.MinValue.
            get { return (int)Handwheel_PulseCount_Obj.Int64Value; }
        }
        /// <summary>
        /// 手脉倍率数
        /// </summary>
        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        public int Handwheel_Ratio
        {
            // Narrowed to int like the counters. The port was built with 10 as its upper value, so
            // readings from 0 to 10 fit without wrapping.
            get { return (int)Handwheel_Ratio_Obj.Int64Value; }
        }
        /// <summary>
        /// 手脉移动轴编号
        /// </summary>
        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
        public int Handwheel_AxisNo
        {
            // Axis number read from one unit at analog position 15. A value of 0 is the case that
            // Handwheel_None reports as true.
            get { return (int)Handwheel_AxisNo_Obj.Int64Value; }
        }
        /// <summary>
        /// 用于检查第二手轮通讯是否正常
        /// </summary>
        public InAnalogPort SecondHandwheel_PulseCount_Obj { get; private set; }
        public int SecondHandwheel_PulseCount
        {
            // Same narrowing as Handwheel_PulseCount: the four-unit value is cut to 32 bits, so
            // readings above int.MaxValue show up as negative numbers.
            get { return (int)SecondHandwheel_PulseCount_Obj.Int64Value; }
        }

        /// <summary>
        /// 用于不卡手轮
        /// </summary>
        public bool Handwheel_None
        {
            // Computed, not read from a port of its own: true exactly when the axis number is 0.
            // An axis reading of 0 gives true and 3 gives false. The Handwheel_Axis0 to Axis5 bits
            // play no part, since only the analog value is compared.
            get { return Handwheel_AxisNo == 0; }
        }
        #endregion
    }
    #endregion
}
