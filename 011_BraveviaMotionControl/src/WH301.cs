/*
 * Models one panel controller as a Controller subclass: the constructor lays out every port once,
 * and reflection helpers later find those ports by property name. It binds sixteen handwheel
 * selector bits to input indices 16 to 31, general inputs In16 to In135 to indices 32 to 151, and
 * outputs Out0 to Out95 to indices 16 to 111. It also creates four analog handwheel readings and
 * Buzzer and FnFlag children registered with the base. Each bit appears twice: an _Obj property
 * holding the port object, and a Boolean property that reads or writes its Value. GetPortOffset,
 * SetPortEmulate and GetBitPort all resolve names through GetType().GetProperty, so renaming a
 * property changes the strings callers must pass.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Device;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// The attribute ties the key WH301_LK to the assembly file name Panel.dll and to the full type
    /// name of this class, and tags the class as ControllerType.Panel. The type name is a plain
    /// string the compiler does not check, so it must be edited by hand whenever the namespace or
    /// class name changes, or the two will silently disagree.
    /// </summary>
    [ControllerSubClassAttribute("WH301_LK", "Panel.dll", "Bravevia.MotionControl.WH301", ControllerType.Panel, "专用面板", "Panel", true)]
    public class WH301 : Controller
    {
        /// <summary>
        /// 用于将32进制针脚位定义抻成64进制
        /// </summary>
        private const string INMAP_CIPHER = "..4###..4###...............";

        /// <summary>
        /// 用于将32进制针脚位定义抻成64进制
        /// </summary>
        private const string OUTMAP_CIPHER = "....................";
        /// <summary>
        /// Backing store for PortPrefixBases. It stays null until that getter first runs, and
        /// because it is static it is shared by every WH301 instance rather than built per
        /// controller.
        /// </summary>
        private static Dictionary<string, int> portPrefixBases;
        /// <summary>
        /// Buzzer child created in the constructor and handed to base.Add there. Because this is a
        /// public field, a caller can assign another object to it later, but that does not change
        /// the object that was already passed to base.Add.
        /// </summary>
        public Buzzer Buzzer;
        /// <summary>
        /// FnFlag child, handled like Buzzer: created with this controller as its argument and
        /// passed to base.Add at the end of the constructor. Assigning a new object to the field
        /// afterwards leaves the one already added to the base untouched.
        /// </summary>
        public FnFlag FnFlag;

        /// <summary>
        /// The constructor is unsafe because each input port receives m_pInPortAttributes plus its
        /// index, a pointer into the base's per-input attribute block. The index passed to
        /// InBitPort and the pointer offset are the same number on every input, e.g. In20_Obj gets
        /// 36 and m_pInPortAttributes + 36; a mismatch would tie a port to another input's
        /// attributes. Outputs pass null instead. Order: bit ports first, then analog ports, then
        /// Buzzer and FnFlag, which are built and added only after every port property has been
        /// set.
        /// </summary>
        public unsafe WH301(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, false)
        {
            // Axis selector bits take input indices 24 to 31. Handwheel_Axis0 gets 24, and each
            // following axis adds one, so Handwheel_Axis3 is 27. Numerically they sit above the
            // ratio bits, even though they are constructed first.
            Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", -1, -1, 24, m_pInPortAttributes + 24);
            Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", -1, -1, 25, m_pInPortAttributes + 25);
            Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", -1, -1, 26, m_pInPortAttributes + 26);
            Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", -1, -1, 27, m_pInPortAttributes + 27);
            Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", -1, -1, 28, m_pInPortAttributes + 28);
            Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", -1, -1, 29, m_pInPortAttributes + 29);
            Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", -1, -1, 30, m_pInPortAttributes + 30);
            // Handwheel_Axis7 closes the axis block at 31, the last index below the general
            // inputs, which start at 32.
            Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", -1, -1, 31, m_pInPortAttributes + 31);
            // Ratio selector bits take input indices 16 to 23, directly below the axis bits.
            // Handwheel_Ratio0 is 16 and Handwheel_Ratio5 is 21, so together the sixteen handwheel
            // bits fill 16 to 31 with no gap and no overlap.
            Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", -1, -1, 16, m_pInPortAttributes + 16);
            Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", -1, -1, 17, m_pInPortAttributes + 17);
            Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", -1, -1, 18, m_pInPortAttributes + 18);
            Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", -1, -1, 19, m_pInPortAttributes + 19);
            Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", -1, -1, 20, m_pInPortAttributes + 20);
            Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", -1, -1, 21, m_pInPortAttributes + 21);
            Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", -1, -1, 22, m_pInPortAttributes + 22);
            // Handwheel_Ratio7 at 23 sits directly below Handwheel_Axis0 at 24; shifting either
            // block by one would make two ports share an index and a pointer slot.
            Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", -1, -1, 23, m_pInPortAttributes + 23);
            // General inputs start right after the handwheel bits. The index for InN is N plus 16,
            // so In16 gets 32, In100 gets 116 and In135 gets 151, giving 120 inputs. Nothing in
            // this class checks that the number in the name matches the index, so the two must be
            // kept in step by hand.
            In16_Obj = new InBitPort(this, "In16_Obj", -1, -1, 32, m_pInPortAttributes + 32);
            In17_Obj = new InBitPort(this, "In17_Obj", -1, -1, 33, m_pInPortAttributes + 33);
            In18_Obj = new InBitPort(this, "In18_Obj", -1, -1, 34, m_pInPortAttributes + 34);
            In19_Obj = new InBitPort(this, "In19_Obj", -1, -1, 35, m_pInPortAttributes + 35);
            In20_Obj = new InBitPort(this, "In20_Obj", -1, -1, 36, m_pInPortAttributes + 36);
            In21_Obj = new InBitPort(this, "In21_Obj", -1, -1, 37, m_pInPortAttributes + 37);
            In22_Obj = new InBitPort(this, "In22_Obj", -1, -1, 38, m_pInPortAttributes + 38);
            In23_Obj = new InBitPort(this, "In23_Obj", -1, -1, 39, m_pInPortAttributes + 39);
            In24_Obj = new InBitPort(this, "In24_Obj", -1, -1, 40, m_pInPortAttributes + 40);
            In25_Obj = new InBitPort(this, "In25_Obj", -1, -1, 41, m_pInPortAttributes + 41);
            In26_Obj = new InBitPort(this, "In26_Obj", -1, -1, 42, m_pInPortAttributes + 42);
            In27_Obj = new InBitPort(this, "In27_Obj", -1, -1, 43, m_pInPortAttributes + 43);
            In28_Obj = new InBitPort(this, "In28_Obj", -1, -1, 44, m_pInPortAttributes + 44);
            In29_Obj = new InBitPort(this, "In29_Obj", -1, -1, 45, m_pInPortAttributes + 45);
            In30_Obj = new InBitPort(this, "In30_Obj", -1, -1, 46, m_pInPortAttributes + 46);
            In31_Obj = new InBitPort(this, "In31_Obj", -1, -1, 47, m_pInPortAttributes + 47);
            // In32 gets 48 by the same rule: 32 plus 16.
            In32_Obj = new InBitPort(this, "In32_Obj", -1, -1, 48, m_pInPortAttributes + 48);
            In33_Obj = new InBitPort(this, "In33_Obj", -1, -1, 49, m_pInPortAttributes + 49);
            In34_Obj = new InBitPort(this, "In34_Obj", -1, -1, 50, m_pInPortAttributes + 50);
            In35_Obj = new InBitPort(this, "In35_Obj", -1, -1, 51, m_pInPortAttributes + 51);
            In36_Obj = new InBitPort(this, "In36_Obj", -1, -1, 52, m_pInPortAttributes + 52);
            In37_Obj = new InBitPort(this, "In37_Obj", -1, -1, 53, m_pInPortAttributes + 53);
            In38_Obj = new InBitPort(this, "In38_Obj", -1, -1, 54, m_pInPortAttributes + 54);
            In39_Obj = new InBitPort(this, "In39_Obj", -1, -1, 55, m_pInPortAttributes + 55);
            In40_Obj = new InBitPort(this, "In40_Obj", -1, -1, 56, m_pInPortAttributes + 56);
            In41_Obj = new InBitPort(this, "In41_Obj", -1, -1, 57, m_pInPortAttributes + 57);
            In42_Obj = new InBitPort(this, "In42_Obj", -1, -1, 58, m_pInPortAttributes + 58);
            In43_Obj = new InBitPort(this, "In43_Obj", -1, -1, 59, m_pInPortAttributes + 59);
            In44_Obj = new InBitPort(this, "In44_Obj", -1, -1, 60, m_pInPortAttributes + 60);
            In45_Obj = new InBitPort(this, "In45_Obj", -1, -1, 61, m_pInPortAttributes + 61);
            In46_Obj = new InBitPort(this, "In46_Obj", -1, -1, 62, m_pInPortAttributes + 62);
            In47_Obj = new InBitPort(this, "In47_Obj", -1, -1, 63, m_pInPortAttributes + 63);
            // In48 gets 64, 48 plus 16; its pointer argument is m_pInPortAttributes + 64, the same
            // offset.
            In48_Obj = new InBitPort(this, "In48_Obj", -1, -1, 64, m_pInPortAttributes + 64);
            In49_Obj = new InBitPort(this, "In49_Obj", -1, -1, 65, m_pInPortAttributes + 65);
            In50_Obj = new InBitPort(this, "In50_Obj", -1, -1, 66, m_pInPortAttributes + 66);
            In51_Obj = new InBitPort(this, "In51_Obj", -1, -1, 67, m_pInPortAttributes + 67);
            In52_Obj = new InBitPort(this, "In52_Obj", -1, -1, 68, m_pInPortAttributes + 68);
            In53_Obj = new InBitPort(this, "In53_Obj", -1, -1, 69, m_pInPortAttributes + 69);
            In54_Obj = new InBitPort(this, "In54_Obj", -1, -1, 70, m_pInPortAttributes + 70);
            In55_Obj = new InBitPort(this, "In55_Obj", -1, -1, 71, m_pInPortAttributes + 71);
            In56_Obj = new InBitPort(this, "In56_Obj", -1, -1, 72, m_pInPortAttributes + 72);
            In57_Obj = new InBitPort(this, "In57_Obj", -1, -1, 73, m_pInPortAttributes + 73);
            In58_Obj = new InBitPort(this, "In58_Obj", -1, -1, 74, m_pInPortAttributes + 74);
            In59_Obj = new InBitPort(this, "In59_Obj", -1, -1, 75, m_pInPortAttributes + 75);
            In60_Obj = new InBitPort(this, "In60_Obj", -1, -1, 76, m_pInPortAttributes + 76);
            In61_Obj = new InBitPort(this, "In61_Obj", -1, -1, 77, m_pInPortAttributes + 77);
            In62_Obj = new InBitPort(this, "In62_Obj", -1, -1, 78, m_pInPortAttributes + 78);
            In63_Obj = new InBitPort(this, "In63_Obj", -1, -1, 79, m_pInPortAttributes + 79);
            // In64 gets 80, 64 plus 16.
            In64_Obj = new InBitPort(this, "In64_Obj", -1, -1, 80, m_pInPortAttributes + 80);
            In65_Obj = new InBitPort(this, "In65_Obj", -1, -1, 81, m_pInPortAttributes + 81);
            In66_Obj = new InBitPort(this, "In66_Obj", -1, -1, 82, m_pInPortAttributes + 82);
            In67_Obj = new InBitPort(this, "In67_Obj", -1, -1, 83, m_pInPortAttributes + 83);
            In68_Obj = new InBitPort(this, "In68_Obj", -1, -1, 84, m_pInPortAttributes + 84);
            In69_Obj = new InBitPort(this, "In69_Obj", -1, -1, 85, m_pInPortAttributes + 85);
            In70_Obj = new InBitPort(this, "In70_Obj", -1, -1, 86, m_pInPortAttributes + 86);
            In71_Obj = new InBitPort(this, "In71_Obj", -1, -1, 87, m_pInPortAttributes + 87);
            In72_Obj = new InBitPort(this, "In72_Obj", -1, -1, 88, m_pInPortAttributes + 88);
            In73_Obj = new InBitPort(this, "In73_Obj", -1, -1, 89, m_pInPortAttributes + 89);
            In74_Obj = new InBitPort(this, "In74_Obj", -1, -1, 90, m_pInPortAttributes + 90);
            In75_Obj = new InBitPort(this, "In75_Obj", -1, -1, 91, m_pInPortAttributes + 91);
            In76_Obj = new InBitPort(this, "In76_Obj", -1, -1, 92, m_pInPortAttributes + 92);
            In77_Obj = new InBitPort(this, "In77_Obj", -1, -1, 93, m_pInPortAttributes + 93);
            In78_Obj = new InBitPort(this, "In78_Obj", -1, -1, 94, m_pInPortAttributes + 94);
            In79_Obj = new InBitPort(this, "In79_Obj", -1, -1, 95, m_pInPortAttributes + 95);
            In80_Obj = new InBitPort(this, "In80_Obj", -1, -1, 96, m_pInPortAttributes + 96);
            In81_Obj = new InBitPort(this, "In81_Obj", -1, -1, 97, m_pInPortAttributes + 97);
            In82_Obj = new InBitPort(this, "In82_Obj", -1, -1, 98, m_pInPortAttributes + 98);
            In83_Obj = new InBitPort(this, "In83_Obj", -1, -1, 99, m_pInPortAttributes + 99);
            In84_Obj = new InBitPort(this, "In84_Obj", -1, -1, 100, m_pInPortAttributes + 100);
            In85_Obj = new InBitPort(this, "In85_Obj", -1, -1, 101, m_pInPortAttributes + 101);
            In86_Obj = new InBitPort(this, "In86_Obj", -1, -1, 102, m_pInPortAttributes + 102);
            In87_Obj = new InBitPort(this, "In87_Obj", -1, -1, 103, m_pInPortAttributes + 103);
            In88_Obj = new InBitPort(this, "In88_Obj", -1, -1, 104, m_pInPortAttributes + 104);
            In89_Obj = new InBitPort(this, "In89_Obj", -1, -1, 105, m_pInPortAttributes + 105);
            In90_Obj = new InBitPort(this, "In90_Obj", -1, -1, 106, m_pInPortAttributes + 106);
            In91_Obj = new InBitPort(this, "In91_Obj", -1, -1, 107, m_pInPortAttributes + 107);
            In92_Obj = new InBitPort(this, "In92_Obj", -1, -1, 108, m_pInPortAttributes + 108);
            In93_Obj = new InBitPort(this, "In93_Obj", -1, -1, 109, m_pInPortAttributes + 109);
            In94_Obj = new InBitPort(this, "In94_Obj", -1, -1, 110, m_pInPortAttributes + 110);
            In95_Obj = new InBitPort(this, "In95_Obj", -1, -1, 111, m_pInPortAttributes + 111);
            // In96 gets 112, 96 plus 16; from here the input indices pass the highest output
            // index, 111.
            In96_Obj = new InBitPort(this, "In96_Obj", -1, -1, 112, m_pInPortAttributes + 112);
            In97_Obj = new InBitPort(this, "In97_Obj", -1, -1, 113, m_pInPortAttributes + 113);
            In98_Obj = new InBitPort(this, "In98_Obj", -1, -1, 114, m_pInPortAttributes + 114);
            In99_Obj = new InBitPort(this, "In99_Obj", -1, -1, 115, m_pInPortAttributes + 115);
            In100_Obj = new InBitPort(this, "In100_Obj", -1, -1, 116, m_pInPortAttributes + 116);
            In101_Obj = new InBitPort(this, "In101_Obj", -1, -1, 117, m_pInPortAttributes + 117);
            In102_Obj = new InBitPort(this, "In102_Obj", -1, -1, 118, m_pInPortAttributes + 118);
            In103_Obj = new InBitPort(this, "In103_Obj", -1, -1, 119, m_pInPortAttributes + 119);
            In104_Obj = new InBitPort(this, "In104_Obj", -1, -1, 120, m_pInPortAttributes + 120);
            In105_Obj = new InBitPort(this, "In105_Obj", -1, -1, 121, m_pInPortAttributes + 121);
            In106_Obj = new InBitPort(this, "In106_Obj", -1, -1, 122, m_pInPortAttributes + 122);
            In107_Obj = new InBitPort(this, "In107_Obj", -1, -1, 123, m_pInPortAttributes + 123);
            In108_Obj = new InBitPort(this, "In108_Obj", -1, -1, 124, m_pInPortAttributes + 124);
            In109_Obj = new InBitPort(this, "In109_Obj", -1, -1, 125, m_pInPortAttributes + 125);
            In110_Obj = new InBitPort(this, "In110_Obj", -1, -1, 126, m_pInPortAttributes + 126);
            In111_Obj = new InBitPort(this, "In111_Obj", -1, -1, 127, m_pInPortAttributes + 127);
            In112_Obj = new InBitPort(this, "In112_Obj", -1, -1, 128, m_pInPortAttributes + 128);
            In113_Obj = new InBitPort(this, "In113_Obj", -1, -1, 129, m_pInPortAttributes + 129);
            In114_Obj = new InBitPort(this, "In114_Obj", -1, -1, 130, m_pInPortAttributes + 130);
            In115_Obj = new InBitPort(this, "In115_Obj", -1, -1, 131, m_pInPortAttributes + 131);
            In116_Obj = new InBitPort(this, "In116_Obj", -1, -1, 132, m_pInPortAttributes + 132);
            In117_Obj = new InBitPort(this, "In117_Obj", -1, -1, 133, m_pInPortAttributes + 133);
            In118_Obj = new InBitPort(this, "In118_Obj", -1, -1, 134, m_pInPortAttributes + 134);
            In119_Obj = new InBitPort(this, "In119_Obj", -1, -1, 135, m_pInPortAttributes + 135);
            In120_Obj = new InBitPort(this, "In120_Obj", -1, -1, 136, m_pInPortAttributes + 136);
            In121_Obj = new InBitPort(this, "In121_Obj", -1, -1, 137, m_pInPortAttributes + 137);
            In122_Obj = new InBitPort(this, "In122_Obj", -1, -1, 138, m_pInPortAttributes + 138);
            In123_Obj = new InBitPort(this, "In123_Obj", -1, -1, 139, m_pInPortAttributes + 139);
            In124_Obj = new InBitPort(this, "In124_Obj", -1, -1, 140, m_pInPortAttributes + 140);
            In125_Obj = new InBitPort(this, "In125_Obj", -1, -1, 141, m_pInPortAttributes + 141);
            In126_Obj = new InBitPort(this, "In126_Obj", -1, -1, 142, m_pInPortAttributes + 142);
            In127_Obj = new InBitPort(this, "In127_Obj", -1, -1, 143, m_pInPortAttributes + 143);
            In128_Obj = new InBitPort(this, "In128_Obj", -1, -1, 144, m_pInPortAttributes + 144);
            In129_Obj = new InBitPort(this, "In129_Obj", -1, -1, 145, m_pInPortAttributes + 145);
            In130_Obj = new InBitPort(this, "In130_Obj", -1, -1, 146, m_pInPortAttributes + 146);
            In131_Obj = new InBitPort(this, "In131_Obj", -1, -1, 147, m_pInPortAttributes + 147);
            In132_Obj = new InBitPort(this, "In132_Obj", -1, -1, 148, m_pInPortAttributes + 148);
            In133_Obj = new InBitPort(this, "In133_Obj", -1, -1, 149, m_pInPortAttributes + 149);
            In134_Obj = new InBitPort(this, "In134_Obj", -1, -1, 150, m_pInPortAttributes + 150);
            // In135 gets 151, 135 plus 16, the highest input index and the end of the attribute
            // offsets taken from m_pInPortAttributes.
            In135_Obj = new InBitPort(this, "In135_Obj", -1, -1, 151, m_pInPortAttributes + 151);
            // Outputs follow the same plus-16 rule from Out0: Out0 is 16, Out50 is 66 and Out95 is
            // 111, 96 ports in all. They pass null where inputs pass an attribute pointer, so only
            // inputs are tied to m_pInPortAttributes. Indices 16 to 111 occur among both inputs
            // and outputs, so an index alone does not tell which kind of port is meant.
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
            // Out15 gets 31, 15 plus 16, the same number that Handwheel_Axis7 uses on the input
            // side.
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
            // Out31 gets 47, 31 plus 16.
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
            // Out47 gets 63, 47 plus 16.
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
            // Out63 gets 79, 63 plus 16.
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
            // Out79 gets 95, 79 plus 16.
            Out79_Obj = new OutBitPort(this, "Out79_Obj", -1, -1, 95, null);
            Out80_Obj = new OutBitPort(this, "Out80_Obj", -1, -1, 96, null);
            Out81_Obj = new OutBitPort(this, "Out81_Obj", -1, -1, 97, null);
            Out82_Obj = new OutBitPort(this, "Out82_Obj", -1, -1, 98, null);
            Out83_Obj = new OutBitPort(this, "Out83_Obj", -1, -1, 99, null);
            Out84_Obj = new OutBitPort(this, "Out84_Obj", -1, -1, 100, null);
            Out85_Obj = new OutBitPort(this, "Out85_Obj", -1, -1, 101, null);
            Out86_Obj = new OutBitPort(this, "Out86_Obj", -1, -1, 102, null);
            Out87_Obj = new OutBitPort(this, "Out87_Obj", -1, -1, 103, null);
            Out88_Obj = new OutBitPort(this, "Out88_Obj", -1, -1, 104, null);
            Out89_Obj = new OutBitPort(this, "Out89_Obj", -1, -1, 105, null);
            Out90_Obj = new OutBitPort(this, "Out90_Obj", -1, -1, 106, null);
            Out91_Obj = new OutBitPort(this, "Out91_Obj", -1, -1, 107, null);
            Out92_Obj = new OutBitPort(this, "Out92_Obj", -1, -1, 108, null);
            Out93_Obj = new OutBitPort(this, "Out93_Obj", -1, -1, 109, null);
            Out94_Obj = new OutBitPort(this, "Out94_Obj", -1, -1, 110, null);
            // Out95 gets 111, 95 plus 16, the last output; In95 also uses 111 on the input side.
            Out95_Obj = new OutBitPort(this, "Out95_Obj", -1, -1, 111, null);
            // Analog readings. The first number counts 0 to 3 across the four ports. The next two,
            // read as start and length, give contiguous ranges: 2 plus 4 reaches 6, 6 plus 1
            // reaches 7, and 7 plus 1 reaches 8. Changing the width of one therefore shifts where
            // the next should begin. The last argument here is 4.294967295E+09, which is 2 to the
            // 32nd minus one, or 4294967295.
            Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 0, 2, 4, false, 0, 0, 0, 4.294967295E+09);
            // The handwheel ratio reading uses the slot after the pulse count: second number 6,
            // width 1, last argument 10.
            Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 1, 6, 1, false, 0, 0, 0, 10);
            // The axis number reading uses 7 with width 1 and last argument 10; Handwheel_None
            // treats a reading of 0 here as no axis.
            Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 2, 7, 1, false, 0, 0, 0, 10);
            // The second handwheel pulse count uses 8 with width 4 and the same last argument,
            // 4294967295, as the first pulse count.
            SecondHandwheel_PulseCount_Obj = new InAnalogPort(this, "SecondHandwheel_PulseCount_Obj", 3, 8, 4, false, 0, 0, 0, 4.294967295E+09);
            // Buzzer is built with this controller as its argument, after every port exists.
            Buzzer = new Buzzer(this);
            // Registers the Buzzer with the base container; the field keeps its own reference for
            // direct use.
            base.Add(Buzzer);
            // FnFlag is built the same way as Buzzer, also taking this controller.
            FnFlag = new FnFlag(this);
            // FnFlag is added last, so it is registered after Buzzer.
            base.Add(FnFlag);
        }

        /// <summary>
        /// 通过端口名获取端口在针脚中的位置
        /// </summary>
        /// <param name="portName"></param>
        /// <returns></returns>
        public override int GetPortOffset(string portName)
        {
            // Looks the name up as a public property of the runtime type, which may be a subclass
            // of WH301. An unknown name gives -1 at once. A null name makes GetProperty throw
            // ArgumentNullException before any check here.
            if (GetType().GetProperty(portName) == null)
                return -1;
            // Only names starting with X or Y go on to the table lookup; any other existing
            // property, such as In20 or Out5, returns -1.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                // The table is keyed by the port object's property name, so a name like Y3 becomes
                // Y3_Obj before the lookup.
                string key = portName + "_Obj";
                // PortOffset is the base's name-to-offset table. A name that passes the reflection
                // check but has no _Obj entry there still yields -1, so both the property and the
                // table entry must exist for a real offset.
                if (PortOffset.ContainsKey(key))
                {
                    // Returns the stored offset unchanged. Example: for Y3, the property Y3 must
                    // exist and PortOffset must hold Y3_Obj; its stored value is what the caller
                    // receives.
                    return PortOffset[key];
                }
                else
                    return -1;
            }
            else
                return -1;
        }

        /// <summary>
        /// Maps a port name prefix to a base number: X to 32 and Y to 16. These equal the indices
        /// given above to In16_Obj (32) and Out0_Obj (16).
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            // Builds the table on first read and returns the same dictionary afterwards.
            get
            {
                // The null check is what makes the fill run once; after that every read reuses the
                // first dictionary.
                if (portPrefixBases == null)
                {
                    // A fresh dictionary is created before filling, so the two Add calls cannot
                    // meet existing keys and throw on duplicates.
                    portPrefixBases = new Dictionary<string, int>();
                    // X maps to 32, the first general input index.
                    portPrefixBases.Add("X", 32);
                    // Y maps to 16, the first output index.
                    portPrefixBases.Add("Y", 16);

                }
                // Callers get the shared instance itself, so any change they make to it is seen by
                // every WH301.
                return portPrefixBases;
            }
        }




        #region 端口管理
        /// <summary>
        /// 设置端口的仿真状态
        /// </summary>
        /// <param name="port"></param>
        /// <param name="emulate"></param>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            // Unlike GetBitPort, this method uses the given name as is and does not append _Obj,
            // so callers must pass the full object name, e.g. Out3_Obj. Passing Out3 finds the
            // Boolean property, the BitPort cast fails, and the catch block rethrows.
            try
            {
                // GetProperty returns null for an unknown name, so GetValue then fails with
                // NullReferenceException. The catch block reports this the same way as a failed
                // cast.
                BitPort bp = (BitPort)GetType().GetProperty(port).GetValue(this, null);
                // Three-way mapping onto the port's nullable Emulate: EMULATE_NULL clears it to
                // null, EMULATE_OFF sets false, and every other value sets true.
                if (emulate == EMULATE_STATE.EMULATE_NULL)
                    bp.Emulate = null;
                else
                    bp.Emulate = (emulate == EMULATE_STATE.EMULATE_OFF ? false : true);
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception whose message is "设置", the port name, "失败，" and
                // the original message text. The original exception is not attached as
                // InnerException, so its type and stack trace are not carried along.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }

        /// <summary>
        /// 通过端口名获取对应的端口对象
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public override BitPort GetBitPort(string port)
        {
            // Takes the bare name and resolves its port object, so GetBitPort("In20") returns
            // In20_Obj, the input at index 36.
            try
            {
                // Appends _Obj and reads the property through reflection. A name with no such
                // property, such as Handwheel_None (there is no Handwheel_None_Obj), makes
                // GetProperty return null, and GetValue then throws inside the try.
                return (BitPort)GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception ex)
            {
                // Failures are rethrown with the same "设置…失败" wording that SetPortEmulate uses,
                // with the original message appended; callers should not rely on the text to tell
                // the two methods apart.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }
        #endregion

        #region 输入端口属性定义

        /// <summary>
        /// The handwheel selector bits carry true as the second BitPortAttr argument, where every
        /// general input and output carries false. All bit ports here set IsVisibility to true.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }
        /// <summary>
        /// Read-only in practice: the getter reads through to the port object, and the empty
        /// private setter discards anything assigned inside the class.
        /// </summary>
        public Boolean Handwheel_Axis0
        {
            get
            {
                // Reads Value from the port built with index 24. The constructor assigns every
                // _Obj property, so after construction this getter does not meet a null port.
                return Handwheel_Axis0_Obj.Value;
            }
            // The setter body is empty, so an assignment to Handwheel_Axis0, even from inside this
            // class, changes nothing; the state lives only in Handwheel_Axis0_Obj.
            private set 
            {
            }
        }

        /// <summary>
        /// Handwheel_Axis1_Obj was built with index 25, Axis0's 24 plus one.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis1_Obj { get; private set; }
        /// <summary>
        /// Boolean view of the index 25 port; it follows the same read-through pattern as
        /// Handwheel_Axis0.
        /// </summary>
        public Boolean Handwheel_Axis1
        {
            get
            {
                return Handwheel_Axis1_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// Handwheel_Axis2_Obj uses index 26.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis2_Obj { get; private set; }
        public Boolean Handwheel_Axis2
        {
            get
            {
                return Handwheel_Axis2_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// Handwheel_Axis3_Obj uses index 27.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis3_Obj { get; private set; }
        public Boolean Handwheel_Axis3
        {
            get
            {
                return Handwheel_Axis3_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// Handwheel_Axis4_Obj uses index 28.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis4_Obj { get; private set; }
        public Boolean Handwheel_Axis4
        {
            get
            {
                return Handwheel_Axis4_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// Handwheel_Axis5_Obj uses index 29.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis5_Obj { get; private set; }
        public Boolean Handwheel_Axis5
        {
            get
            {
                return Handwheel_Axis5_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// Handwheel_Axis6_Obj uses index 30.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis6_Obj { get; private set; }
        public Boolean Handwheel_Axis6
        {
            get
            {
                return Handwheel_Axis6_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// Handwheel_Axis7_Obj uses index 31, the top of the handwheel block.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis7_Obj { get; private set; }
        public Boolean Handwheel_Axis7
        {
            get
            {
                return Handwheel_Axis7_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// Handwheel_Ratio0_Obj uses index 16, the lowest input index in this class, below all the
        /// axis bits.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }
        /// <summary>
        /// Boolean view of the index 16 port; like every input wrapper, it can be read but not
        /// effectively written.
        /// </summary>
        public Boolean Handwheel_Ratio0
        {
            get
            {
                // Reads the ratio bit's Value directly; nothing here combines it with the other
                // ratio bits. A combined ratio number comes separately from Handwheel_Ratio.
                return Handwheel_Ratio0_Obj.Value;
            }
            // Empty private setter: assignments are ignored, and the value comes only from
            // Handwheel_Ratio0_Obj.
            private set 
            {
            }
        }

        /// <summary>
        /// Handwheel_Ratio1_Obj uses index 17.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio1_Obj { get; private set; }
        public Boolean Handwheel_Ratio1
        {
            get
            {
                return Handwheel_Ratio1_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// Handwheel_Ratio2_Obj uses index 18.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio2_Obj { get; private set; }
        public Boolean Handwheel_Ratio2
        {
            get
            {
                return Handwheel_Ratio2_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// Handwheel_Ratio3_Obj uses index 19.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio3_Obj { get; private set; }
        public Boolean Handwheel_Ratio3
        {
            get
            {
                return Handwheel_Ratio3_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// Handwheel_Ratio4_Obj uses index 20.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio4_Obj { get; private set; }
        public Boolean Handwheel_Ratio4
        {
            get
            {
                return Handwheel_Ratio4_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// Handwheel_Ratio5_Obj uses index 21.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio5_Obj { get; private set; }
        public Boolean Handwheel_Ratio5
        {
            get
            {
                return Handwheel_Ratio5_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// Handwheel_Ratio6_Obj uses index 22.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio6_Obj { get; private set; }
        public Boolean Handwheel_Ratio6
        {
            get
            {
                return Handwheel_Ratio6_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// Handwheel_Ratio7_Obj uses index 23, the top of the ratio block.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio7_Obj { get; private set; }
        public Boolean Handwheel_Ratio7
        {
            get
            {
                return Handwheel_Ratio7_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// General inputs carry (false, false, false) in BitPortAttr, which sets them apart from
        /// the handwheel bits. In16_Obj uses index 32, the first one above the handwheel block.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In16_Obj { get; private set; }
        /// <summary>
        /// In16 reads through to In16_Obj. GetBitPort("In16") resolves the object property, while
        /// SetPortEmulate needs the string "In16_Obj".
        /// </summary>
        public Boolean In16
        {
            get
            {
                // Returns the current Value of the index 32 port; no caching happens here, so each
                // read asks the port object.
                return In16_Obj.Value;
            }
            // Empty private setter, as on every input wrapper: writes are silently dropped.
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In17_Obj { get; private set; }
        public Boolean In17
        {
            get
            {
                return In17_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In18_Obj { get; private set; }
        public Boolean In18
        {
            get
            {
                return In18_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In19_Obj { get; private set; }
        public Boolean In19
        {
            get
            {
                return In19_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In20_Obj uses index 36, 20 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In20_Obj { get; private set; }
        /// <summary>
        /// Passing "In20" to GetBitPort returns the port at 36; passing "In20" to SetPortEmulate
        /// instead finds this Boolean property, the cast fails, and an exception is thrown.
        /// </summary>
        public Boolean In20
        {
            get
            {
                return In20_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In21_Obj { get; private set; }
        public Boolean In21
        {
            get
            {
                return In21_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In22_Obj { get; private set; }
        public Boolean In22
        {
            get
            {
                return In22_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In23_Obj { get; private set; }
        public Boolean In23
        {
            get
            {
                return In23_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In24_Obj uses index 40, 24 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In24_Obj { get; private set; }
        public Boolean In24
        {
            get
            {
                return In24_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In25_Obj { get; private set; }
        public Boolean In25
        {
            get
            {
                return In25_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In26_Obj { get; private set; }
        public Boolean In26
        {
            get
            {
                return In26_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In27_Obj { get; private set; }
        public Boolean In27
        {
            get
            {
                return In27_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In28_Obj uses index 44, 28 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In28_Obj { get; private set; }
        public Boolean In28
        {
            get
            {
                return In28_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In29_Obj { get; private set; }
        public Boolean In29
        {
            get
            {
                return In29_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In30_Obj { get; private set; }
        public Boolean In30
        {
            get
            {
                return In30_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In31_Obj { get; private set; }
        public Boolean In31
        {
            get
            {
                return In31_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In32_Obj uses index 48, 32 plus 16, which is also the index of Out32_Obj on the output
        /// side.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In32_Obj { get; private set; }
        public Boolean In32
        {
            get
            {
                return In32_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In33_Obj { get; private set; }
        public Boolean In33
        {
            get
            {
                return In33_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In34_Obj { get; private set; }
        public Boolean In34
        {
            get
            {
                return In34_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In35_Obj { get; private set; }
        public Boolean In35
        {
            get
            {
                return In35_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In36_Obj uses index 52, 36 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In36_Obj { get; private set; }
        public Boolean In36
        {
            get
            {
                return In36_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In37_Obj { get; private set; }
        public Boolean In37
        {
            get
            {
                return In37_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In38_Obj { get; private set; }
        public Boolean In38
        {
            get
            {
                return In38_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In39_Obj { get; private set; }
        public Boolean In39
        {
            get
            {
                return In39_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In40_Obj uses index 56, 40 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In40_Obj { get; private set; }
        /// <summary>
        /// Boolean wrapper over the index 56 port; the name In40 has no X or Y prefix, so
        /// GetPortOffset("In40") returns -1 even though the property exists.
        /// </summary>
        public Boolean In40
        {
            get
            {
                return In40_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In41_Obj { get; private set; }
        public Boolean In41
        {
            get
            {
                return In41_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In42_Obj { get; private set; }
        public Boolean In42
        {
            get
            {
                return In42_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In43_Obj { get; private set; }
        public Boolean In43
        {
            get
            {
                return In43_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In44_Obj uses index 60, 44 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In44_Obj { get; private set; }
        public Boolean In44
        {
            get
            {
                return In44_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In45_Obj { get; private set; }
        public Boolean In45
        {
            get
            {
                return In45_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In46_Obj { get; private set; }
        public Boolean In46
        {
            get
            {
                return In46_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In47_Obj { get; private set; }
        public Boolean In47
        {
            get
            {
                return In47_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In48_Obj uses index 64, 48 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In48_Obj { get; private set; }
        public Boolean In48
        {
            get
            {
                return In48_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In49_Obj { get; private set; }
        public Boolean In49
        {
            get
            {
                return In49_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In50_Obj { get; private set; }
        public Boolean In50
        {
            get
            {
                return In50_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In51_Obj { get; private set; }
        public Boolean In51
        {
            get
            {
                return In51_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In52_Obj uses index 68, 52 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In52_Obj { get; private set; }
        public Boolean In52
        {
            get
            {
                return In52_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In53_Obj { get; private set; }
        public Boolean In53
        {
            get
            {
                return In53_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In54_Obj { get; private set; }
        public Boolean In54
        {
            get
            {
                return In54_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In55_Obj { get; private set; }
        public Boolean In55
        {
            get
            {
                return In55_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In56_Obj uses index 72, 56 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In56_Obj { get; private set; }
        public Boolean In56
        {
            get
            {
                return In56_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In57_Obj { get; private set; }
        public Boolean In57
        {
            get
            {
                return In57_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In58_Obj { get; private set; }
        public Boolean In58
        {
            get
            {
                return In58_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In59_Obj { get; private set; }
        public Boolean In59
        {
            get
            {
                return In59_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In60_Obj uses index 76, 60 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In60_Obj { get; private set; }
        public Boolean In60
        {
            get
            {
                return In60_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In61_Obj { get; private set; }
        public Boolean In61
        {
            get
            {
                return In61_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In62_Obj { get; private set; }
        public Boolean In62
        {
            get
            {
                return In62_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In63_Obj { get; private set; }
        public Boolean In63
        {
            get
            {
                return In63_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In64_Obj uses index 80, 64 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In64_Obj { get; private set; }
        public Boolean In64
        {
            get
            {
                return In64_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In65_Obj { get; private set; }
        public Boolean In65
        {
            get
            {
                return In65_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In66_Obj { get; private set; }
        public Boolean In66
        {
            get
            {
                return In66_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In67_Obj { get; private set; }
        public Boolean In67
        {
            get
            {
                return In67_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In68_Obj uses index 84, 68 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In68_Obj { get; private set; }
        public Boolean In68
        {
            get
            {
                return In68_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In69_Obj { get; private set; }
        public Boolean In69
        {
            get
            {
                return In69_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In70_Obj { get; private set; }
        public Boolean In70
        {
            get
            {
                return In70_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In71_Obj { get; private set; }
        public Boolean In71
        {
            get
            {
                return In71_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In72_Obj uses index 88, 72 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In72_Obj { get; private set; }
        public Boolean In72
        {
            get
            {
                return In72_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In73_Obj { get; private set; }
        public Boolean In73
        {
            get
            {
                return In73_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In74_Obj { get; private set; }
        public Boolean In74
        {
            get
            {
                return In74_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In75_Obj { get; private set; }
        public Boolean In75
        {
            get
            {
                return In75_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In76_Obj uses index 92, 76 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In76_Obj { get; private set; }
        public Boolean In76
        {
            get
            {
                return In76_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In77_Obj { get; private set; }
        public Boolean In77
        {
            get
            {
                return In77_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In78_Obj { get; private set; }
        public Boolean In78
        {
            get
            {
                return In78_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In79_Obj { get; private set; }
        public Boolean In79
        {
            get
            {
                return In79_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In80_Obj uses index 96, 80 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In80_Obj { get; private set; }
        public Boolean In80
        {
            get
            {
                return In80_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In81_Obj { get; private set; }
        public Boolean In81
        {
            get
            {
                return In81_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In82_Obj { get; private set; }
        public Boolean In82
        {
            get
            {
                return In82_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In83_Obj { get; private set; }
        public Boolean In83
        {
            get
            {
                return In83_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In84_Obj uses index 100, 84 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In84_Obj { get; private set; }
        public Boolean In84
        {
            get
            {
                return In84_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In85_Obj { get; private set; }
        public Boolean In85
        {
            get
            {
                return In85_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In86_Obj { get; private set; }
        public Boolean In86
        {
            get
            {
                return In86_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In87_Obj { get; private set; }
        public Boolean In87
        {
            get
            {
                return In87_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In88_Obj uses index 104, 88 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In88_Obj { get; private set; }
        public Boolean In88
        {
            get
            {
                return In88_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In89_Obj { get; private set; }
        public Boolean In89
        {
            get
            {
                return In89_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In90_Obj { get; private set; }
        public Boolean In90
        {
            get
            {
                return In90_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In91_Obj { get; private set; }
        public Boolean In91
        {
            get
            {
                return In91_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In92_Obj uses index 108, 92 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In92_Obj { get; private set; }
        public Boolean In92
        {
            get
            {
                return In92_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In93_Obj { get; private set; }
        public Boolean In93
        {
            get
            {
                return In93_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In94_Obj { get; private set; }
        public Boolean In94
        {
            get
            {
                return In94_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In95_Obj { get; private set; }
        public Boolean In95
        {
            get
            {
                return In95_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In96_Obj uses index 112, 96 plus 16, the first input index above the highest output
        /// index, 111.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In96_Obj { get; private set; }
        public Boolean In96
        {
            get
            {
                return In96_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In97_Obj { get; private set; }
        public Boolean In97
        {
            get
            {
                return In97_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In98_Obj { get; private set; }
        public Boolean In98
        {
            get
            {
                return In98_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In99_Obj { get; private set; }
        public Boolean In99
        {
            get
            {
                return In99_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In100_Obj uses index 116, 100 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In100_Obj { get; private set; }
        public Boolean In100
        {
            get
            {
                return In100_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In101_Obj { get; private set; }
        public Boolean In101
        {
            get
            {
                return In101_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In102_Obj { get; private set; }
        public Boolean In102
        {
            get
            {
                return In102_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In103_Obj { get; private set; }
        public Boolean In103
        {
            get
            {
                return In103_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In104_Obj uses index 120, 104 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In104_Obj { get; private set; }
        public Boolean In104
        {
            get
            {
                return In104_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In105_Obj { get; private set; }
        public Boolean In105
        {
            get
            {
                return In105_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In106_Obj { get; private set; }
        public Boolean In106
        {
            get
            {
                return In106_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In107_Obj { get; private set; }
        public Boolean In107
        {
            get
            {
                return In107_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In108_Obj uses index 124, 108 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In108_Obj { get; private set; }
        public Boolean In108
        {
            get
            {
                return In108_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In109_Obj { get; private set; }
        public Boolean In109
        {
            get
            {
                return In109_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In110_Obj { get; private set; }
        public Boolean In110
        {
            get
            {
                return In110_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In111_Obj { get; private set; }
        public Boolean In111
        {
            get
            {
                return In111_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In112_Obj uses index 128, 112 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In112_Obj { get; private set; }
        public Boolean In112
        {
            get
            {
                return In112_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In113_Obj { get; private set; }
        public Boolean In113
        {
            get
            {
                return In113_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In114_Obj { get; private set; }
        public Boolean In114
        {
            get
            {
                return In114_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In115_Obj { get; private set; }
        public Boolean In115
        {
            get
            {
                return In115_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In116_Obj uses index 132, 116 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In116_Obj { get; private set; }
        public Boolean In116
        {
            get
            {
                return In116_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In117_Obj { get; private set; }
        public Boolean In117
        {
            get
            {
                return In117_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In118_Obj { get; private set; }
        public Boolean In118
        {
            get
            {
                return In118_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In119_Obj { get; private set; }
        public Boolean In119
        {
            get
            {
                return In119_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In120_Obj uses index 136, 120 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In120_Obj { get; private set; }
        public Boolean In120
        {
            get
            {
                return In120_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In121_Obj { get; private set; }
        public Boolean In121
        {
            get
            {
                return In121_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In122_Obj { get; private set; }
        public Boolean In122
        {
            get
            {
                return In122_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In123_Obj { get; private set; }
        public Boolean In123
        {
            get
            {
                return In123_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In124_Obj uses index 140, 124 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In124_Obj { get; private set; }
        public Boolean In124
        {
            get
            {
                return In124_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In125_Obj { get; private set; }
        public Boolean In125
        {
            get
            {
                return In125_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In126_Obj { get; private set; }
        public Boolean In126
        {
            get
            {
                return In126_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In127_Obj { get; private set; }
        public Boolean In127
        {
            get
            {
                return In127_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In128_Obj uses index 144, 128 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In128_Obj { get; private set; }
        public Boolean In128
        {
            get
            {
                return In128_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In129_Obj { get; private set; }
        public Boolean In129
        {
            get
            {
                return In129_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In130_Obj { get; private set; }
        public Boolean In130
        {
            get
            {
                return In130_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In131_Obj { get; private set; }
        public Boolean In131
        {
            get
            {
                return In131_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In132_Obj uses index 148, 132 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In132_Obj { get; private set; }
        public Boolean In132
        {
            get
            {
                return In132_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In133_Obj { get; private set; }
        public Boolean In133
        {
            get
            {
                return In133_Obj.Value;
            }
            private set 
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In134_Obj { get; private set; }
        public Boolean In134
        {
            get
            {
                return In134_Obj.Value;
            }
            private set 
            {
            }
        }

        /// <summary>
        /// In135_Obj uses index 151, 135 plus 16, the last general input and the highest pointer
        /// offset taken from m_pInPortAttributes.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In135_Obj { get; private set; }
        /// <summary>
        /// Last input wrapper; a new input added after it would take In136 and index 152 to keep
        /// the plus-16 rule.
        /// </summary>
        public Boolean In135
        {
            get
            {
                // Reads the index 151 port's Value.
                return In135_Obj.Value;
            }
            // Empty private setter like the other inputs; assignments have no effect.
            private set 
            {
            }
        }


        #endregion

        #region 输出端口属性定义
        /// <summary>
        /// Output port objects have a public setter, unlike the inputs' private one, so any caller
        /// can replace Out0_Obj. Out0 and GetBitPort("Out0") then use the replacement. Out0_Obj
        /// uses index 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out0_Obj { get; set; }
        /// <summary>
        /// Read-write wrapper: reading and writing both go straight to Out0_Obj, with no local copy
        /// of the bit.
        /// </summary>
        public Boolean Out0
        {
            // Returns Out0_Obj.Value; if a caller has set Out0_Obj to null, this throws
            // NullReferenceException.
            get { return Out0_Obj.Value; }
            // Writes the bit through the port object, so Out0 = true sets Out0_Obj.Value to true;
            // what the port does with the write is up to OutBitPort.
            set { Out0_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out1_Obj { get; set; }
        public Boolean Out1
        {
            get { return Out1_Obj.Value; }
            set { Out1_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out2_Obj { get; set; }
        public Boolean Out2
        {
            get { return Out2_Obj.Value; }
            set { Out2_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out3_Obj { get; set; }
        public Boolean Out3
        {
            get { return Out3_Obj.Value; }
            set { Out3_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out4_Obj { get; set; }
        public Boolean Out4
        {
            get { return Out4_Obj.Value; }
            set { Out4_Obj.Value = value; }
        }

        /// <summary>
        /// Out5_Obj uses index 21, 5 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out5_Obj { get; set; }
        public Boolean Out5
        {
            get { return Out5_Obj.Value; }
            set { Out5_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out6_Obj { get; set; }
        public Boolean Out6
        {
            get { return Out6_Obj.Value; }
            set { Out6_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out7_Obj { get; set; }
        public Boolean Out7
        {
            get { return Out7_Obj.Value; }
            set { Out7_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out8_Obj { get; set; }
        public Boolean Out8
        {
            get { return Out8_Obj.Value; }
            set { Out8_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out9_Obj { get; set; }
        public Boolean Out9
        {
            get { return Out9_Obj.Value; }
            set { Out9_Obj.Value = value; }
        }

        /// <summary>
        /// Out10_Obj uses index 26, 10 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out10_Obj { get; set; }
        public Boolean Out10
        {
            get { return Out10_Obj.Value; }
            set { Out10_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out11_Obj { get; set; }
        public Boolean Out11
        {
            get { return Out11_Obj.Value; }
            set { Out11_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out12_Obj { get; set; }
        public Boolean Out12
        {
            get { return Out12_Obj.Value; }
            set { Out12_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out13_Obj { get; set; }
        public Boolean Out13
        {
            get { return Out13_Obj.Value; }
            set { Out13_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out14_Obj { get; set; }
        public Boolean Out14
        {
            get { return Out14_Obj.Value; }
            set { Out14_Obj.Value = value; }
        }

        /// <summary>
        /// Out15_Obj uses index 31, 15 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out15_Obj { get; set; }
        public Boolean Out15
        {
            get { return Out15_Obj.Value; }
            set { Out15_Obj.Value = value; }
        }

        /// <summary>
        /// Out16_Obj uses index 32, 16 plus 16, the same number the X prefix maps to in
        /// PortPrefixBases.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out16_Obj { get; set; }
        public Boolean Out16
        {
            get { return Out16_Obj.Value; }
            set { Out16_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out17_Obj { get; set; }
        public Boolean Out17
        {
            get { return Out17_Obj.Value; }
            set { Out17_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out18_Obj { get; set; }
        public Boolean Out18
        {
            get { return Out18_Obj.Value; }
            set { Out18_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out19_Obj { get; set; }
        public Boolean Out19
        {
            get { return Out19_Obj.Value; }
            set { Out19_Obj.Value = value; }
        }

        /// <summary>
        /// Out20_Obj uses index 36, 20 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out20_Obj { get; set; }
        public Boolean Out20
        {
            get { return Out20_Obj.Value; }
            set { Out20_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out21_Obj { get; set; }
        public Boolean Out21
        {
            get { return Out21_Obj.Value; }
            set { Out21_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out22_Obj { get; set; }
        public Boolean Out22
        {
            get { return Out22_Obj.Value; }
            set { Out22_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out23_Obj { get; set; }
        public Boolean Out23
        {
            get { return Out23_Obj.Value; }
            set { Out23_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out24_Obj { get; set; }
        public Boolean Out24
        {
            get { return Out24_Obj.Value; }
            set { Out24_Obj.Value = value; }
        }

        /// <summary>
        /// Out25_Obj uses index 41, 25 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out25_Obj { get; set; }
        public Boolean Out25
        {
            get { return Out25_Obj.Value; }
            set { Out25_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out26_Obj { get; set; }
        public Boolean Out26
        {
            get { return Out26_Obj.Value; }
            set { Out26_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out27_Obj { get; set; }
        public Boolean Out27
        {
            get { return Out27_Obj.Value; }
            set { Out27_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out28_Obj { get; set; }
        public Boolean Out28
        {
            get { return Out28_Obj.Value; }
            set { Out28_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out29_Obj { get; set; }
        public Boolean Out29
        {
            get { return Out29_Obj.Value; }
            set { Out29_Obj.Value = value; }
        }

        /// <summary>
        /// Out30_Obj uses index 46, 30 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out30_Obj { get; set; }
        public Boolean Out30
        {
            get { return Out30_Obj.Value; }
            set { Out30_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out31_Obj { get; set; }
        public Boolean Out31
        {
            get { return Out31_Obj.Value; }
            set { Out31_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out32_Obj { get; set; }
        public Boolean Out32
        {
            get { return Out32_Obj.Value; }
            set { Out32_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out33_Obj { get; set; }
        public Boolean Out33
        {
            get { return Out33_Obj.Value; }
            set { Out33_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out34_Obj { get; set; }
        public Boolean Out34
        {
            get { return Out34_Obj.Value; }
            set { Out34_Obj.Value = value; }
        }

        /// <summary>
        /// Out35_Obj uses index 51, 35 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out35_Obj { get; set; }
        public Boolean Out35
        {
            get { return Out35_Obj.Value; }
            set { Out35_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out36_Obj { get; set; }
        public Boolean Out36
        {
            get { return Out36_Obj.Value; }
            set { Out36_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out37_Obj { get; set; }
        public Boolean Out37
        {
            get { return Out37_Obj.Value; }
            set { Out37_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out38_Obj { get; set; }
        public Boolean Out38
        {
            get { return Out38_Obj.Value; }
            set { Out38_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out39_Obj { get; set; }
        public Boolean Out39
        {
            get { return Out39_Obj.Value; }
            set { Out39_Obj.Value = value; }
        }

        /// <summary>
        /// Out40_Obj uses index 56, 40 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out40_Obj { get; set; }
        /// <summary>
        /// Setting Out40 writes the index 56 port; SetPortEmulate("Out40_Obj", …) changes the
        /// Emulate flag on the same object.
        /// </summary>
        public Boolean Out40
        {
            get { return Out40_Obj.Value; }
            set { Out40_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out41_Obj { get; set; }
        public Boolean Out41
        {
            get { return Out41_Obj.Value; }
            set { Out41_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out42_Obj { get; set; }
        public Boolean Out42
        {
            get { return Out42_Obj.Value; }
            set { Out42_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out43_Obj { get; set; }
        public Boolean Out43
        {
            get { return Out43_Obj.Value; }
            set { Out43_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out44_Obj { get; set; }
        public Boolean Out44
        {
            get { return Out44_Obj.Value; }
            set { Out44_Obj.Value = value; }
        }

        /// <summary>
        /// Out45_Obj uses index 61, 45 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out45_Obj { get; set; }
        public Boolean Out45
        {
            get { return Out45_Obj.Value; }
            set { Out45_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out46_Obj { get; set; }
        public Boolean Out46
        {
            get { return Out46_Obj.Value; }
            set { Out46_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out47_Obj { get; set; }
        public Boolean Out47
        {
            get { return Out47_Obj.Value; }
            set { Out47_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out48_Obj { get; set; }
        public Boolean Out48
        {
            get { return Out48_Obj.Value; }
            set { Out48_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out49_Obj { get; set; }
        public Boolean Out49
        {
            get { return Out49_Obj.Value; }
            set { Out49_Obj.Value = value; }
        }

        /// <summary>
        /// Out50_Obj uses index 66, 50 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out50_Obj { get; set; }
        public Boolean Out50
        {
            get { return Out50_Obj.Value; }
            set { Out50_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out51_Obj { get; set; }
        public Boolean Out51
        {
            get { return Out51_Obj.Value; }
            set { Out51_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out52_Obj { get; set; }
        public Boolean Out52
        {
            get { return Out52_Obj.Value; }
            set { Out52_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out53_Obj { get; set; }
        public Boolean Out53
        {
            get { return Out53_Obj.Value; }
            set { Out53_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out54_Obj { get; set; }
        public Boolean Out54
        {
            get { return Out54_Obj.Value; }
            set { Out54_Obj.Value = value; }
        }

        /// <summary>
        /// Out55_Obj uses index 71, 55 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out55_Obj { get; set; }
        public Boolean Out55
        {
            get { return Out55_Obj.Value; }
            set { Out55_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out56_Obj { get; set; }
        public Boolean Out56
        {
            get { return Out56_Obj.Value; }
            set { Out56_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out57_Obj { get; set; }
        public Boolean Out57
        {
            get { return Out57_Obj.Value; }
            set { Out57_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out58_Obj { get; set; }
        public Boolean Out58
        {
            get { return Out58_Obj.Value; }
            set { Out58_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out59_Obj { get; set; }
        public Boolean Out59
        {
            get { return Out59_Obj.Value; }
            set { Out59_Obj.Value = value; }
        }

        /// <summary>
        /// Out60_Obj uses index 76, 60 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out60_Obj { get; set; }
        public Boolean Out60
        {
            get { return Out60_Obj.Value; }
            set { Out60_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out61_Obj { get; set; }
        public Boolean Out61
        {
            get { return Out61_Obj.Value; }
            set { Out61_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out62_Obj { get; set; }
        public Boolean Out62
        {
            get { return Out62_Obj.Value; }
            set { Out62_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out63_Obj { get; set; }
        public Boolean Out63
        {
            get { return Out63_Obj.Value; }
            set { Out63_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out64_Obj { get; set; }
        public Boolean Out64
        {
            get { return Out64_Obj.Value; }
            set { Out64_Obj.Value = value; }
        }

        /// <summary>
        /// Out65_Obj uses index 81, 65 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out65_Obj { get; set; }
        public Boolean Out65
        {
            get { return Out65_Obj.Value; }
            set { Out65_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out66_Obj { get; set; }
        public Boolean Out66
        {
            get { return Out66_Obj.Value; }
            set { Out66_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out67_Obj { get; set; }
        public Boolean Out67
        {
            get { return Out67_Obj.Value; }
            set { Out67_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out68_Obj { get; set; }
        public Boolean Out68
        {
            get { return Out68_Obj.Value; }
            set { Out68_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out69_Obj { get; set; }
        public Boolean Out69
        {
            get { return Out69_Obj.Value; }
            set { Out69_Obj.Value = value; }
        }

        /// <summary>
        /// Out70_Obj uses index 86, 70 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out70_Obj { get; set; }
        public Boolean Out70
        {
            get { return Out70_Obj.Value; }
            set { Out70_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out71_Obj { get; set; }
        public Boolean Out71
        {
            get { return Out71_Obj.Value; }
            set { Out71_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out72_Obj { get; set; }
        public Boolean Out72
        {
            get { return Out72_Obj.Value; }
            set { Out72_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out73_Obj { get; set; }
        public Boolean Out73
        {
            get { return Out73_Obj.Value; }
            set { Out73_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out74_Obj { get; set; }
        public Boolean Out74
        {
            get { return Out74_Obj.Value; }
            set { Out74_Obj.Value = value; }
        }

        /// <summary>
        /// Out75_Obj uses index 91, 75 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out75_Obj { get; set; }
        public Boolean Out75
        {
            get { return Out75_Obj.Value; }
            set { Out75_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out76_Obj { get; set; }
        public Boolean Out76
        {
            get { return Out76_Obj.Value; }
            set { Out76_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out77_Obj { get; set; }
        public Boolean Out77
        {
            get { return Out77_Obj.Value; }
            set { Out77_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out78_Obj { get; set; }
        public Boolean Out78
        {
            get { return Out78_Obj.Value; }
            set { Out78_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out79_Obj { get; set; }
        public Boolean Out79
        {
            get { return Out79_Obj.Value; }
            set { Out79_Obj.Value = value; }
        }

        /// <summary>
        /// Out80_Obj uses index 96, 80 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out80_Obj { get; set; }
        public Boolean Out80
        {
            get { return Out80_Obj.Value; }
            set { Out80_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out81_Obj { get; set; }
        public Boolean Out81
        {
            get { return Out81_Obj.Value; }
            set { Out81_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out82_Obj { get; set; }
        public Boolean Out82
        {
            get { return Out82_Obj.Value; }
            set { Out82_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out83_Obj { get; set; }
        public Boolean Out83
        {
            get { return Out83_Obj.Value; }
            set { Out83_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out84_Obj { get; set; }
        public Boolean Out84
        {
            get { return Out84_Obj.Value; }
            set { Out84_Obj.Value = value; }
        }

        /// <summary>
        /// Out85_Obj uses index 101, 85 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out85_Obj { get; set; }
        public Boolean Out85
        {
            get { return Out85_Obj.Value; }
            set { Out85_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out86_Obj { get; set; }
        public Boolean Out86
        {
            get { return Out86_Obj.Value; }
            set { Out86_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out87_Obj { get; set; }
        public Boolean Out87
        {
            get { return Out87_Obj.Value; }
            set { Out87_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out88_Obj { get; set; }
        public Boolean Out88
        {
            get { return Out88_Obj.Value; }
            set { Out88_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out89_Obj { get; set; }
        public Boolean Out89
        {
            get { return Out89_Obj.Value; }
            set { Out89_Obj.Value = value; }
        }

        /// <summary>
        /// Out90_Obj uses index 106, 90 plus 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out90_Obj { get; set; }
        public Boolean Out90
        {
            get { return Out90_Obj.Value; }
            set { Out90_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out91_Obj { get; set; }
        public Boolean Out91
        {
            get { return Out91_Obj.Value; }
            set { Out91_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out92_Obj { get; set; }
        public Boolean Out92
        {
            get { return Out92_Obj.Value; }
            set { Out92_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out93_Obj { get; set; }
        public Boolean Out93
        {
            get { return Out93_Obj.Value; }
            set { Out93_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out94_Obj { get; set; }
        public Boolean Out94
        {
            get { return Out94_Obj.Value; }
            set { Out94_Obj.Value = value; }
        }

        /// <summary>
        /// Out95_Obj uses index 111, 95 plus 16, the last output.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out95_Obj { get; set; }
        /// <summary>
        /// Last output wrapper; the output block has 96 ports, Out0 through Out95.
        /// </summary>
        public Boolean Out95
        {
            // Reads the index 111 port's Value.
            get { return Out95_Obj.Value; }
            // Writes through to Out95_Obj, like every output wrapper.
            set { Out95_Obj.Value = value; }
        }


        #endregion

        #region 模拟量端口属性定义

        /// <summary>
        /// 手轮输入的脉冲的当前的端口对象
        /// </summary>
        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
        /// <summary>
        /// 手轮输入的脉冲的当前的值
        /// </summary>
        public Int32 Handwheel_PulseCount
        {
            // No setter: the count can only be read, from the analog port built with 2, 4 and last
            // argument 4294967295.
            get
            {
                // Int64Value is cast to Int32 in the default unchecked context, which keeps the
                // low 32 bits. A reading of 4294967295 comes back as -1, and anything from
                // 2147483648 up comes back negative.
                return (Int32)Handwheel_PulseCount_Obj.Int64Value;
            }
        }

        /// <summary>
        /// 手轮倍率的端口对象
        /// </summary>
        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        /// <summary>
        /// 手轮倍率的当前的值
        /// </summary>
        public Int32 Handwheel_Ratio
        {
            // Read-only view of the ratio analog port built with 6, 1 and last argument 10.
            get
            {
                // Same Int64-to-Int32 cast as the pulse count; values up to 10 fit without change.
                return (Int32)Handwheel_Ratio_Obj.Int64Value;
            }
        }

        /// <summary>
        /// 手轮轴号
        /// </summary>
        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
        /// <summary>
        /// 手轮轴号
        /// </summary>
        public Int32 Handwheel_AxisNo
        {
            // Read-only view of the axis-number analog port; Handwheel_None depends on this
            // getter.
            get
            {
                // Casts the same way; a reading of 3 returns 3, and 0 makes Handwheel_None true.
                return (Int32)Handwheel_AxisNo_Obj.Int64Value;
            }
        }

        /// <summary>
        /// 副手轮脉冲端口对象
        /// </summary>
        public InAnalogPort SecondHandwheel_PulseCount_Obj { get; private set; }
        /// <summary>
        /// 副手轮脉冲
        /// </summary>
        public Int32 SecondHandwheel_PulseCount
        {
            // Read-only view of the second handwheel's counter, built with 8, 4 and the same last
            // argument as the first counter.
            get
            {
                // The cast to Int32 behaves as on Handwheel_PulseCount, so 4294967295 reads as -1
                // here too.
                return (Int32)SecondHandwheel_PulseCount_Obj.Int64Value;
            }
        }

        /// <summary>
        /// 如果手轮轴号为空
        /// </summary>
        public Boolean Handwheel_None
        {
            // Derived flag with no port of its own, so GetBitPort("Handwheel_None") fails: there
            // is no Handwheel_None_Obj property.
            get
            {
                // True only when the axis number reads exactly 0. For example, an axis number of 2
                // gives false, and a negative value after the cast also gives false.
                return (Handwheel_AxisNo == 0);
            }
        }
        #endregion
    }
}
