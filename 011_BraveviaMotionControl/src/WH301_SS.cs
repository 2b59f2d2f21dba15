/*
 * Models one hand-panel controller on a PhoenixBus and exposes its I/O as named properties. The
 * constructor builds 120 input bit ports, 88 output bit ports and four analog input ports, each
 * stored in an *_Obj property. It then creates a Buzzer and an FnFlag and hands each to the
 * inherited Add. Every plain bool or int property reads the matching *_Obj port object each time
 * it is read, and the output bools also write to it. GetPortOffset, SetPortEmulate and GetBitPort
 * turn a name string into a reflection lookup of a property on the runtime type, so renaming a
 * property changes which strings those methods accept, and the compiler does not catch it.
 */
using Device;
using System;
using System.Collections.Generic;
using System.Reflection;
namespace Bravevia.MotionControl
{
    /// <summary>
    /// The class is registered three times, under WH301_SS, OP4425 and EX46A. All three entries
    /// name Panel.dll, the same full type name and ControllerType.Panel. They differ only in the
    /// first string and in the label pair: EX46A carries the adaptor label and the other two carry
    /// the panel label. Nothing in the class branches on which registered name was used, so all
    /// three models get exactly the same ports and behaviour from this code.
    /// </summary>
    [ControllerSubClass("WH301_SS", "Panel.dll", "Bravevia.MotionControl.WH301_SS", ControllerType.Panel, "专用面板", "Panel", true)]
    [ControllerSubClass("OP4425", "Panel.dll", "Bravevia.MotionControl.WH301_SS", ControllerType.Panel,
        "专用面板", "Panel", true)]
    [ControllerSubClass("EX46A", "Panel.dll", "Bravevia.MotionControl.WH301_SS", ControllerType.Panel,
        "面板适配器", "Panel Adaptor", true)]
    public class WH301_SS: Controller
    {
        /// <summary>
        /// Shared by every instance because it is static. It stays null until PortPrefixBases is
        /// first read, and from then on it holds one two-entry map.
        /// </summary>
        private static Dictionary<string, int> portPrefixBases;
        private const string INMAP_CIPHER = "..........4###..4###............";
        private const string OUTMAP_CIPHER = "....................";

        /// <summary>
        /// Assigned and passed to Add near the end of the constructor. The field is public and
        /// writable, but assigning a new object here only changes this reference and makes no
        /// further Add call.
        /// </summary>
        public Buzzer Buzzer;
        /// <summary>
        /// Created after Buzzer, with this controller passed to its constructor, and registered
        /// through the same inherited Add.
        /// </summary>
        public FnFlag FnFlag;

        /// <summary>
        /// Marked unsafe because it does pointer arithmetic on the inherited m_pInPortAttributes
        /// for every input bit port. This body reads that pointer but never assigns it. The base
        /// constructor receives bus, name and CtrlNum unchanged plus a fixed false. The body only
        /// creates objects, in this order: input bits, output bits, analog inputs, then the two
        /// child objects. Once it returns, every *_Obj property used by the wrapper properties is
        /// non-null. Reading a wrapper before that point would dereference null.
        /// </summary>
        public unsafe WH301_SS(PhoenixBus bus, string name, int CtrlNum): base(bus, name, CtrlNum, false)
        {
            // Each input bit port gets two -1 values, an offset, and a pointer to the
            // attribute-table element with that same index. Pointer addition moves by whole
            // elements of the pointee type, so m_pInPortAttributes + 88 points at element 88,
            // whatever its size in bytes. The eight axis-select bits occupy offsets 88 to 95, with
            // Handwheel_Axis k at 88 + k; for example, Axis3 is at 91.
            Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", -1, -1, 88, m_pInPortAttributes + 88);
            Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", -1, -1, 89, m_pInPortAttributes + 89);
            Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", -1, -1, 90, m_pInPortAttributes + 90);
            Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", -1, -1, 91, m_pInPortAttributes + 91);
            Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", -1, -1, 92, m_pInPortAttributes + 92);
            Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", -1, -1, 93, m_pInPortAttributes + 93);
            Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", -1, -1, 94, m_pInPortAttributes + 94);
            Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", -1, -1, 95, m_pInPortAttributes + 95);
            // The ratio bits are created second but sit below the axis bits in offset order.
            // Handwheel_Ratio k is at 80 + k, so Ratio0 is 80 and Ratio7 is 87, and offsets 80 to
            // 95 hold all sixteen handwheel bits.
            Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", -1, -1, 80, m_pInPortAttributes + 80);
            Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", -1, -1, 81, m_pInPortAttributes + 81);
            Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", -1, -1, 82, m_pInPortAttributes + 82);
            Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", -1, -1, 83, m_pInPortAttributes + 83);
            Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", -1, -1, 84, m_pInPortAttributes + 84);
            Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", -1, -1, 85, m_pInPortAttributes + 85);
            Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", -1, -1, 86, m_pInPortAttributes + 86);
            Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", -1, -1, 87, m_pInPortAttributes + 87);
            // From here the generic inputs run from In16 to In119 on offsets 96 to 199, each at N
            // + 80. In16 lands at 96, directly after Handwheel_Axis7 at 95. Taken together,
            // offsets 80 to 199 form one block of 120 slots: the handwheel bits fill slots 0 to
            // 15, and each In number equals its slot. A new input numbered N keeps this pattern by
            // using offset N + 80 and attribute element N + 80.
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
            // A worked case of the N + 80 rule: In32 gets offset 112 and attribute element 112.
            // Every input bit port in this constructor passes the same number as its offset and as
            // its pointer increment.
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
            // In64 at 144 continues the same run. There is no gap anywhere between 96 and 199, so
            // a port inserted mid-block would reuse an offset already taken rather than fill a
            // free one.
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
            // In96 at 176. Offset and attribute index keep advancing together, one per port, to
            // the end of the block.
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
            In111_Obj = new InBitPort(this, "In111_Obj", -1, -1, 191, m_pInPortAttributes + 191);
            In112_Obj = new InBitPort(this, "In112_Obj", -1, -1, 192, m_pInPortAttributes + 192);
            In113_Obj = new InBitPort(this, "In113_Obj", -1, -1, 193, m_pInPortAttributes + 193);
            In114_Obj = new InBitPort(this, "In114_Obj", -1, -1, 194, m_pInPortAttributes + 194);
            In115_Obj = new InBitPort(this, "In115_Obj", -1, -1, 195, m_pInPortAttributes + 195);
            In116_Obj = new InBitPort(this, "In116_Obj", -1, -1, 196, m_pInPortAttributes + 196);
            In117_Obj = new InBitPort(this, "In117_Obj", -1, -1, 197, m_pInPortAttributes + 197);
            In118_Obj = new InBitPort(this, "In118_Obj", -1, -1, 198, m_pInPortAttributes + 198);
            // In119 closes the input block at offset 199, the last of 120 consecutive offsets
            // starting at 80 (199 - 80 + 1 = 120). An input added after it would start at 200
            // under the same pattern, beyond any attribute element this constructor touches.
            In119_Obj = new InBitPort(this, "In119_Obj", -1, -1, 199, m_pInPortAttributes + 199);
            // Output bit ports follow their own numbering, with OutN at N + 16, so Out0 is at 16.
            // Where input ports pass an attribute pointer, outputs pass null, so no output is tied
            // to an element of m_pInPortAttributes.
            Out0_Obj = new OutBitPort(this, "Out0_Obj", -1, -1, 16, null);
            Out1_Obj = new OutBitPort(this, "Out1_Obj", -1, -1, 17, null);
            Out2_Obj = new OutBitPort(this, "Out2_Obj", -1, -1, 18, null);
            Out3_Obj = new OutBitPort(this, "Out3_Obj", -1, -1, 19, null);
            Out4_Obj = new OutBitPort(this, "Out4_Obj", -1, -1, 20, null);
            Out5_Obj = new OutBitPort(this, "Out5_Obj", -1, -1, 21, null);
            Out6_Obj = new OutBitPort(this, "Out6_Obj", -1, -1, 22, null);
            Out7_Obj = new OutBitPort(this, "Out7_Obj", -1, -1, 23, null);
            Out8_Obj = new OutBitPort(this, "Out8_Obj", -1, -1, 24, null);
            Out9_Obj = new OutBitPort(this, "Out9_Obj", -1, -1, 25, null);
            Out10_Obj = new OutBitPort(this, "Out10_Obj", -1, -1, 26, null);
            Out11_Obj = new OutBitPort(this, "Out11_Obj", -1, -1, 27, null);
            Out12_Obj = new OutBitPort(this, "Out12_Obj", -1, -1, 28, null);
            Out13_Obj = new OutBitPort(this, "Out13_Obj", -1, -1, 29, null);
            Out14_Obj = new OutBitPort(this, "Out14_Obj", -1, -1, 30, null);
            // Out15 at 31 closes the first sixteen outputs. The N + 16 rule holds without a break
            // through Out87; for example, Out40 is at 56.
            Out15_Obj = new OutBitPort(this, "Out15_Obj", -1, -1, 31, null);
            Out16_Obj = new OutBitPort(this, "Out16_Obj", -1, -1, 32, null);
            Out17_Obj = new OutBitPort(this, "Out17_Obj", -1, -1, 33, null);
            Out18_Obj = new OutBitPort(this, "Out18_Obj", -1, -1, 34, null);
            Out19_Obj = new OutBitPort(this, "Out19_Obj", -1, -1, 35, null);
            Out20_Obj = new OutBitPort(this, "Out20_Obj", -1, -1, 36, null);
            Out21_Obj = new OutBitPort(this, "Out21_Obj", -1, -1, 37, null);
            Out22_Obj = new OutBitPort(this, "Out22_Obj", -1, -1, 38, null);
            Out23_Obj = new OutBitPort(this, "Out23_Obj", -1, -1, 39, null);
            Out24_Obj = new OutBitPort(this, "Out24_Obj", -1, -1, 40, null);
            Out25_Obj = new OutBitPort(this, "Out25_Obj", -1, -1, 41, null);
            Out26_Obj = new OutBitPort(this, "Out26_Obj", -1, -1, 42, null);
            Out27_Obj = new OutBitPort(this, "Out27_Obj", -1, -1, 43, null);
            Out28_Obj = new OutBitPort(this, "Out28_Obj", -1, -1, 44, null);
            Out29_Obj = new OutBitPort(this, "Out29_Obj", -1, -1, 45, null);
            Out30_Obj = new OutBitPort(this, "Out30_Obj", -1, -1, 46, null);
            Out31_Obj = new OutBitPort(this, "Out31_Obj", -1, -1, 47, null);
            Out32_Obj = new OutBitPort(this, "Out32_Obj", -1, -1, 48, null);
            Out33_Obj = new OutBitPort(this, "Out33_Obj", -1, -1, 49, null);
            Out34_Obj = new OutBitPort(this, "Out34_Obj", -1, -1, 50, null);
            Out35_Obj = new OutBitPort(this, "Out35_Obj", -1, -1, 51, null);
            Out36_Obj = new OutBitPort(this, "Out36_Obj", -1, -1, 52, null);
            Out37_Obj = new OutBitPort(this, "Out37_Obj", -1, -1, 53, null);
            Out38_Obj = new OutBitPort(this, "Out38_Obj", -1, -1, 54, null);
            Out39_Obj = new OutBitPort(this, "Out39_Obj", -1, -1, 55, null);
            Out40_Obj = new OutBitPort(this, "Out40_Obj", -1, -1, 56, null);
            Out41_Obj = new OutBitPort(this, "Out41_Obj", -1, -1, 57, null);
            Out42_Obj = new OutBitPort(this, "Out42_Obj", -1, -1, 58, null);
            Out43_Obj = new OutBitPort(this, "Out43_Obj", -1, -1, 59, null);
            Out44_Obj = new OutBitPort(this, "Out44_Obj", -1, -1, 60, null);
            Out45_Obj = new OutBitPort(this, "Out45_Obj", -1, -1, 61, null);
            Out46_Obj = new OutBitPort(this, "Out46_Obj", -1, -1, 62, null);
            Out47_Obj = new OutBitPort(this, "Out47_Obj", -1, -1, 63, null);
            Out48_Obj = new OutBitPort(this, "Out48_Obj", -1, -1, 64, null);
            Out49_Obj = new OutBitPort(this, "Out49_Obj", -1, -1, 65, null);
            Out50_Obj = new OutBitPort(this, "Out50_Obj", -1, -1, 66, null);
            Out51_Obj = new OutBitPort(this, "Out51_Obj", -1, -1, 67, null);
            Out52_Obj = new OutBitPort(this, "Out52_Obj", -1, -1, 68, null);
            Out53_Obj = new OutBitPort(this, "Out53_Obj", -1, -1, 69, null);
            Out54_Obj = new OutBitPort(this, "Out54_Obj", -1, -1, 70, null);
            Out55_Obj = new OutBitPort(this, "Out55_Obj", -1, -1, 71, null);
            Out56_Obj = new OutBitPort(this, "Out56_Obj", -1, -1, 72, null);
            Out57_Obj = new OutBitPort(this, "Out57_Obj", -1, -1, 73, null);
            Out58_Obj = new OutBitPort(this, "Out58_Obj", -1, -1, 74, null);
            Out59_Obj = new OutBitPort(this, "Out59_Obj", -1, -1, 75, null);
            Out60_Obj = new OutBitPort(this, "Out60_Obj", -1, -1, 76, null);
            Out61_Obj = new OutBitPort(this, "Out61_Obj", -1, -1, 77, null);
            Out62_Obj = new OutBitPort(this, "Out62_Obj", -1, -1, 78, null);
            Out63_Obj = new OutBitPort(this, "Out63_Obj", -1, -1, 79, null);
            Out64_Obj = new OutBitPort(this, "Out64_Obj", -1, -1, 80, null);
            Out65_Obj = new OutBitPort(this, "Out65_Obj", -1, -1, 81, null);
            Out66_Obj = new OutBitPort(this, "Out66_Obj", -1, -1, 82, null);
            Out67_Obj = new OutBitPort(this, "Out67_Obj", -1, -1, 83, null);
            Out68_Obj = new OutBitPort(this, "Out68_Obj", -1, -1, 84, null);
            Out69_Obj = new OutBitPort(this, "Out69_Obj", -1, -1, 85, null);
            Out70_Obj = new OutBitPort(this, "Out70_Obj", -1, -1, 86, null);
            Out71_Obj = new OutBitPort(this, "Out71_Obj", -1, -1, 87, null);
            Out72_Obj = new OutBitPort(this, "Out72_Obj", -1, -1, 88, null);
            Out73_Obj = new OutBitPort(this, "Out73_Obj", -1, -1, 89, null);
            Out74_Obj = new OutBitPort(this, "Out74_Obj", -1, -1, 90, null);
            Out75_Obj = new OutBitPort(this, "Out75_Obj", -1, -1, 91, null);
            Out76_Obj = new OutBitPort(this, "Out76_Obj", -1, -1, 92, null);
            Out77_Obj = new OutBitPort(this, "Out77_Obj", -1, -1, 93, null);
            Out78_Obj = new OutBitPort(this, "Out78_Obj", -1, -1, 94, null);
            Out79_Obj = new OutBitPort(this, "Out79_Obj", -1, -1, 95, null);
            Out80_Obj = new OutBitPort(this, "Out80_Obj", -1, -1, 96, null);
            Out81_Obj = new OutBitPort(this, "Out81_Obj", -1, -1, 97, null);
            Out82_Obj = new OutBitPort(this, "Out82_Obj", -1, -1, 98, null);
            Out83_Obj = new OutBitPort(this, "Out83_Obj", -1, -1, 99, null);
            Out84_Obj = new OutBitPort(this, "Out84_Obj", -1, -1, 100, null);
            Out85_Obj = new OutBitPort(this, "Out85_Obj", -1, -1, 101, null);
            Out86_Obj = new OutBitPort(this, "Out86_Obj", -1, -1, 102, null);
            // Out87 closes the output block at offset 103, which gives 88 outputs on offsets 16 to
            // 103 (103 - 16 + 1 = 88).
            Out87_Obj = new OutBitPort(this, "Out87_Obj", -1, -1, 103, null);
            // The analog inputs take, in order: a first byte that counts 0, 1, 2, 3 across the
            // four ports, a second byte, an integer, a false flag, two zeros and two doubles. Both
            // pulse-count ports pass 4 and 4294967295.0, which is 2^32 - 1, the largest unsigned
            // value that fits in four bytes. The ratio and axis-number ports pass 1 and 10.0. Each
            // second byte equals the previous one plus the previous port's 4 or 1: 0xa + 4 = 0xe,
            // 0xe + 1 = 0xf, 0xf + 1 = 0x10.
            Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", (byte)0, (byte)0xa, 4, false, 0, 0, 0.0, 4294967295.0);
            // The ratio port passes 1 and 10.0. Its reading reaches callers only through
            // Handwheel_Ratio, which converts Int64Value to int.
            Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", (byte)1, (byte)0xe, 1, false, 0, 0, 0.0, 10.0);
            // The axis-number port differs from the ratio port only in its first and second byte.
            // Its reading is what Handwheel_None compares with 0.
            Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", (byte)2, (byte)0xf, 1, false, 0, 0, 0.0, 10.0);
            // The second counter is built with the same 4 and 4294967295.0 as the first, at first
            // byte 3 and second byte 0x10. Both pulse counts therefore go through the same int
            // conversion in their getters.
            SecondHandwheel_PulseCount_Obj = new InAnalogPort(this, "SecondHandwheel_PulseCount_Obj", (byte)3, (byte)0x10, 4, false, 0, 0, 0.0, 4294967295.0);
            // The child objects are created last, after every port property has been assigned.
            // Each gets this controller in its constructor and is then passed to the inherited
            // Add.
            Buzzer = new Buzzer(this);
            Add(Buzzer);
            // FnFlag follows the same create-then-Add pair as Buzzer. The public field is assigned
            // before Add is called, so it already refers to the object while Add runs.
            FnFlag = new FnFlag(this);
            Add(FnFlag);
        }

        /// <summary>
        /// Returns an offset for a port name, or -1. A name qualifies only when a public property
        /// with exactly that name exists on the runtime type and the name begins with X or Y. The
        /// offset then comes from the inherited PortOffset map under the name plus _Obj; for
        /// example, if a property Y5 exists, the key looked up is Y5_Obj. "Out5" passes the
        /// property test but fails the prefix test, so it yields -1. A null name makes GetProperty
        /// throw ArgumentNullException, and nothing here catches it.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // GetProperty(string) matches public properties by exact, case-sensitive name, so
            // "out5" returns -1 even though Out5 exists. Because the lookup uses GetType() rather
            // than typeof, properties declared in a subclass are found too.
            if (GetType().GetProperty(portName) == null)
                return -1;
            // Only names starting with X or Y reach the map. None of the properties declared in
            // this class begins with either letter, so for those names the method ends at the
            // final return of -1.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                string objName = portName + "_Obj"; // 获取_Obj变量
                // Checking ContainsKey before using the indexer avoids the KeyNotFoundException
                // the dictionary indexer throws for a missing key. A missing key falls through to
                // -1.
                if (PortOffset.ContainsKey(objName))
                    return PortOffset[objName]; // 查找应该给这个对象的偏移;
            }
            // The shared fallback for three cases: no such property, a prefix other than X or Y,
            // or a name with no PortOffset entry. The return value does not tell callers which
            // case occurred.
            return -1;
        }

        /// <summary>
        /// Builds the static prefix-to-number map on the first read, with X giving 32 and Y giving
        /// 16. Every later read returns that same dictionary instance.
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                // The null test is the only gate, so creating and filling the dictionary happen
                // together on the first read, and the two Add calls run only in that pass.
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    // Dictionary<string, int> created without a comparer uses ordinal,
                    // case-sensitive string equality, so only the capital letters X and Y are
                    // keys; "x" would not be found.
                    portPrefixBases.Add("X", 32);
                    portPrefixBases.Add("Y", 16);
                }
                // Returns the shared instance itself, not a copy. Any change made through it
                // inside the class affects every controller instance.
                return portPrefixBases;
            }
        }

        /// <summary>
        /// Sets or clears the forced value of one bit port found by reflection. Unlike GetBitPort,
        /// it uses the name exactly as given, so the caller passes the port-object property name
        /// such as "Out3_Obj". Passing "Out3" gets a boxed bool back, the cast to BitPort fails,
        /// and the failure is rethrown as a wrapped Exception. EMULATE_NULL stores null in Emulate,
        /// EMULATE_ON stores true, and any other state stores false.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                // GetProperty returns null for an unknown name, and the chained GetValue call then
                // throws NullReferenceException. That exception, a failed cast, and anything
                // thrown by the property getter all land in the catch below. GetValue(this, null)
                // passes no index arguments, which matches these non-indexed properties.
                BitPort p = (BitPort)GetType().GetProperty(port).GetValue(this, null);
                // Emulate accepts null, so it holds three states. In the else branch, every state
                // other than EMULATE_NULL and EMULATE_ON turns into false, not only an explicit
                // off state.
                if (emulate == EMULATE_STATE.EMULATE_NULL)
                    p.Emulate = null;
                else
                    p.Emulate = (emulate == EMULATE_STATE.EMULATE_ON);
            }
            catch (Exception ee)
            {
                // Every failure becomes a plain Exception. Its message is the setting prefix, then
                // the name as the caller passed it, then the failure word, then the original
                // message. Callers see only System.Exception, so a catch for InvalidCastException
                // or NullReferenceException around this call will not match.
                throw new Exception("设置" + port + "失败，" + ee.Message);
            }
        }

        /// <summary>
        /// Returns the port object for a name given without the suffix. It appends _Obj, so "Out3"
        /// resolves to Out3_Obj and "Handwheel_Axis0" to Handwheel_Axis0_Obj, and the result is
        /// cast to BitPort. An unknown name, or a property whose value cannot be cast to BitPort,
        /// ends in the wrapped exception below.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // The suffix is added here, so passing "Out3_Obj" searches for Out3_Obj_Obj, finds
                // no property, and throws. SetPortEmulate expects the suffix from its caller
                // instead.
                return (BitPort)GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception ee)
            {
                // Wraps every failure in the same message form as SetPortEmulate. The name in the
                // message is the one the caller passed, without the _Obj suffix.
                throw new Exception("设置" + port + "失败，" + ee.Message);
            }
        }


        /*********************************** 输入*******************************************************************/

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }
        /// <summary>
        /// The input wrappers read Value from the port object on every access, so they return
        /// whatever the port holds at the moment of the read. The setter is private and has an
        /// empty body, so any assignment from inside the class, or via reflection, is discarded.
        /// Every Handwheel_* and In* bool in this class has this same shape.
        /// </summary>
        public bool Handwheel_Axis0 { get { return Handwheel_Axis0_Obj.Value; } private set { } }

        /// <summary>
        /// The handwheel axis and ratio bits carry BitPortAttr(false, true, false). They differ
        /// from the In16 to In119 inputs, and from all outputs, only in the second positional
        /// argument. IsVisibility is true on every bit port in the class.
        /// </summary>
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
        /// The ratio bits are declared after the axis bits, matching the constructor's creation
        /// order, even though their offsets 80 to 87 are lower than the axis bits' 88 to 95.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }
        /// <summary>
        /// Handwheel_Ratio0 reads a single bit at offset 80. It is a separate path from the
        /// Handwheel_Ratio integer, which comes from an analog port, and nothing in this class
        /// keeps the two in agreement.
        /// </summary>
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
        /// The generic inputs set the second attribute argument to false and otherwise follow the
        /// handwheel pattern. Their numbering starts at 16, not 0, because each number equals the
        /// port's slot above offset 80.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In16_Obj { get; private set; }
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
        public bool In111 { get { return In111_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In112_Obj { get; private set; }
        public bool In112 { get { return In112_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In113_Obj { get; private set; }
        public bool In113 { get { return In113_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In114_Obj { get; private set; }
        public bool In114 { get { return In114_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In115_Obj { get; private set; }
        public bool In115 { get { return In115_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In116_Obj { get; private set; }
        public bool In116 { get { return In116_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In117_Obj { get; private set; }
        public bool In117 { get { return In117_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In118_Obj { get; private set; }
        public bool In118 { get { return In118_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In119_Obj { get; private set; }
        /// <summary>
        /// The last input wrapper; In119_Obj sits at offset 199, the top of the input block.
        /// </summary>
        public bool In119 { get { return In119_Obj.Value; } private set { } }


        /*********************************** 输出*******************************************************************/

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out0_Obj { get; set; }
        /// <summary>
        /// Output wrappers forward both ways: reading returns Out0_Obj.Value and assigning writes
        /// Out0_Obj.Value. For example, Out0 = true sets the port object's value, and this property
        /// does nothing beyond that assignment. Every Out* bool has this same shape.
        /// </summary>
        public bool Out0 { get { return Out0_Obj.Value; } set { Out0_Obj.Value = value; } }

        /// <summary>
        /// Unlike the input *_Obj properties, the output ones have public setters, so outside code
        /// can replace the port object. Because the bool wrapper reads the property on every
        /// access, it follows a replacement at once. GetBitPort and SetPortEmulate also find the
        /// replacement by name, since they resolve the property at call time.
        /// </summary>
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
        public bool Out73 { get { return Out73_Obj.Value; } set { Out73_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out74_Obj { get; set; }
        public bool Out74 { get { return Out74_Obj.Value; } set { Out74_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out75_Obj { get; set; }
        public bool Out75 { get { return Out75_Obj.Value; } set { Out75_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out76_Obj { get; set; }
        public bool Out76 { get { return Out76_Obj.Value; } set { Out76_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out77_Obj { get; set; }
        public bool Out77 { get { return Out77_Obj.Value; } set { Out77_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out78_Obj { get; set; }
        public bool Out78 { get { return Out78_Obj.Value; } set { Out78_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out79_Obj { get; set; }
        public bool Out79 { get { return Out79_Obj.Value; } set { Out79_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out80_Obj { get; set; }
        public bool Out80 { get { return Out80_Obj.Value; } set { Out80_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out81_Obj { get; set; }
        public bool Out81 { get { return Out81_Obj.Value; } set { Out81_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out82_Obj { get; set; }
        public bool Out82 { get { return Out82_Obj.Value; } set { Out82_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out83_Obj { get; set; }
        public bool Out83 { get { return Out83_Obj.Value; } set { Out83_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out84_Obj { get; set; }
        public bool Out84 { get { return Out84_Obj.Value; } set { Out84_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out85_Obj { get; set; }
        public bool Out85 { get { return Out85_Obj.Value; } set { Out85_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out86_Obj { get; set; }
        public bool Out86 { get { return Out86_Obj.Value; } set { Out86_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out87_Obj { get; set; }
        /// <summary>
        /// The last output wrapper; Out87_Obj was built at offset 103.
        /// </summary>
        public bool Out87 { get { return Out87_Obj.Value; } set { Out87_Obj.Value = value; } }


        /// <summary>
        /// The analog ports carry no BitPortAttr. Each is paired with an int getter only, and that
        /// getter has no setter at all.
        /// </summary>
        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
        /// <summary>
        /// Converts the 64-bit reading with a cast that, in C#'s default unchecked context, keeps
        /// only the low 32 bits. A raw count of 4294967295, the top double passed in the
        /// constructor, comes out as -1, and 2147483648 comes out as -2147483648.
        /// </summary>
        public int Handwheel_PulseCount { get { return (int)Handwheel_PulseCount_Obj.Int64Value; } }
        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        /// <summary>
        /// Uses the same int conversion as the pulse count. Small readings such as 4 pass through
        /// unchanged.
        /// </summary>
        public int Handwheel_Ratio { get { return (int)Handwheel_Ratio_Obj.Int64Value; } }
        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
        /// <summary>
        /// The axis number goes through the same cast and is the only input to Handwheel_None.
        /// </summary>
        public int Handwheel_AxisNo { get { return (int)Handwheel_AxisNo_Obj.Int64Value; } }
        public InAnalogPort SecondHandwheel_PulseCount_Obj { get; private set; }
        /// <summary>
        /// Converted exactly like Handwheel_PulseCount, so readings above 2147483647 also become
        /// negative.
        /// </summary>
        public int SecondHandwheel_PulseCount { get { return (int)SecondHandwheel_PulseCount_Obj.Int64Value; } }

        /// <summary>
        /// True only when Handwheel_AxisNo reads exactly 0; a reading of 3 gives false. It depends
        /// on the analog axis number, not on the eight Handwheel_Axis bits, so the two can
        /// disagree.
        /// </summary>
        public bool Handwheel_None { get { return Handwheel_AxisNo == 0; } }
    }
}
