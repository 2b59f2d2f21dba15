/*
 * Declares a panel controller that turns a fixed set of digital and analog points into named
 * properties and attaches a Buzzer and an FnFlag component to itself. The constructor builds every
 * port object up front: input bits get an index and the matching slot of the inherited
 * m_pInPortAttributes block, output bits get an index and no attribute pointer, and four analog
 * inputs are created separately. Each port can be reached twice, as an _Obj property holding the
 * port object and as a plain bool or int property that reads or writes its value. GetPortOffset,
 * SetPortEmulate and GetBitPort find ports by property name through reflection, so renaming a
 * property changes which names those methods accept. The doc labels Xn.b and Yn.b match index
 * 8·n+b, so X4.0 is index 32 and Y2.0 is index 16.
 */
using System;
using Device;
using System.Reflection;
using System.Collections.Generic;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// 通用面板控制器
    /// </summary>
    [ControllerSubClass("NK5DB", "Panel.dll", "Bravevia.MotionControl.NK5DB", ControllerType.Panel, "专用面板", "Panel", true)]
    public class NK5DB : Controller
    {
        private const string INMAP_CIPHER = @"..4###..4###............";
        private const string OUTMAP_CIPHER = @"....................";

        /// <summary>
        /// Runs in an unsafe context because each input bit receives a raw pointer,
        /// m_pInPortAttributes plus the port's index, into an attribute block taken from the base
        /// class. The base constructor finishes before these lines run, so that pointer is read
        /// after Controller has done its own setup. The last base argument is false. All ports are
        /// created before the two components are added, and every wrapper property below
        /// dereferences its _Obj property, so the ports must exist before any wrapper is read.
        /// </summary>
        public unsafe NK5DB(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, false)
        {
            #region 实例端口

            //手轮轴选输入口
            this.Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", -1, -1, 24, m_pInPortAttributes + 24);
            // Axis-select bits use indices 24 to 31 in order, so Handwheel_AxisK sits at 24+K; K=1
            // gives 25. On every input line the pointer offset passed last equals the index, so
            // port N always gets attribute slot N.
            this.Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", -1, -1, 25, m_pInPortAttributes + 25);
            // Index 26 and slot m_pInPortAttributes + 26 are paired. If only one of them changes,
            // the port's index and its attribute slot stop matching, unlike every other input
            // here.
            this.Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", -1, -1, 26, m_pInPortAttributes + 26);
            // Index 27 is 3·8+3, which matches the X3.3 label on the Handwheel_Axis3_Obj property
            // further down.
            this.Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", -1, -1, 27, m_pInPortAttributes + 27);
            this.Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", -1, -1, 28, m_pInPortAttributes + 28);
            // Index 29 is 3·8+5, the X3.5 bit, so the axis-select group fills byte 3 of the X
            // range exactly, bit 0 through bit 7.
            this.Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", -1, -1, 29, m_pInPortAttributes + 29);
            this.Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", -1, -1, 30, m_pInPortAttributes + 30);
            // Index 31 is the last axis bit. The ratio bits created next use the lower range 16 to
            // 23, so the handwheel selectors are built in a different order from their indices.
            this.Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", -1, -1, 31, m_pInPortAttributes + 31);

            //手轮倍率输入口
            this.Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", -1, -1, 16, m_pInPortAttributes + 16);
            // Ratio-select bits use indices 16 to 23, so Handwheel_RatioK sits at 16+K; K=1 gives
            // 17, labelled X2.1. Together with the axis bits, indices 16 to 31 all go to handwheel
            // selector inputs.
            this.Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", -1, -1, 17, m_pInPortAttributes + 17);
            this.Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", -1, -1, 18, m_pInPortAttributes + 18);
            this.Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", -1, -1, 19, m_pInPortAttributes + 19);
            // Index 20 is 2·8+4, the X2.4 bit, and the same number serves as both the port index
            // and the attribute slot offset.
            this.Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", -1, -1, 20, m_pInPortAttributes + 20);
            this.Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", -1, -1, 21, m_pInPortAttributes + 21);
            this.Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", -1, -1, 22, m_pInPortAttributes + 22);
            // Index 23 closes the ratio range at 2·8+7. The general inputs that follow start at
            // 32, so no input index between 16 and 127 is left without a port.
            this.Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", -1, -1, 23, m_pInPortAttributes + 23);

            //专用面板输入口
            this.In16_Obj = new InBitPort(this, "In16_Obj", -1, -1, 32, m_pInPortAttributes + 32);
            // General inputs follow the rule InN uses index N+16, so In17 gets 33. The names In16
            // to In111 cover 96 bits, indices 32 to 127, with none skipped and none repeated.
            this.In17_Obj = new InBitPort(this, "In17_Obj", -1, -1, 33, m_pInPortAttributes + 33);
            this.In18_Obj = new InBitPort(this, "In18_Obj", -1, -1, 34, m_pInPortAttributes + 34);
            this.In19_Obj = new InBitPort(this, "In19_Obj", -1, -1, 35, m_pInPortAttributes + 35);
            this.In20_Obj = new InBitPort(this, "In20_Obj", -1, -1, 36, m_pInPortAttributes + 36);
            this.In21_Obj = new InBitPort(this, "In21_Obj", -1, -1, 37, m_pInPortAttributes + 37);
            this.In22_Obj = new InBitPort(this, "In22_Obj", -1, -1, 38, m_pInPortAttributes + 38);
            this.In23_Obj = new InBitPort(this, "In23_Obj", -1, -1, 39, m_pInPortAttributes + 39);
            this.In24_Obj = new InBitPort(this, "In24_Obj", -1, -1, 40, m_pInPortAttributes + 40);
            // In25 gets 25+16 = 41 = 5·8+1, the X5.1 bit.
            this.In25_Obj = new InBitPort(this, "In25_Obj", -1, -1, 41, m_pInPortAttributes + 41);
            this.In26_Obj = new InBitPort(this, "In26_Obj", -1, -1, 42, m_pInPortAttributes + 42);
            this.In27_Obj = new InBitPort(this, "In27_Obj", -1, -1, 43, m_pInPortAttributes + 43);
            this.In28_Obj = new InBitPort(this, "In28_Obj", -1, -1, 44, m_pInPortAttributes + 44);
            this.In29_Obj = new InBitPort(this, "In29_Obj", -1, -1, 45, m_pInPortAttributes + 45);
            this.In30_Obj = new InBitPort(this, "In30_Obj", -1, -1, 46, m_pInPortAttributes + 46);
            this.In31_Obj = new InBitPort(this, "In31_Obj", -1, -1, 47, m_pInPortAttributes + 47);
            // In32 gets 48 = 6·8+0, so it is the first bit of X6. Bytes X4 to X15 hold eight
            // general inputs each, twelve bytes times eight giving the 96 ports.
            this.In32_Obj = new InBitPort(this, "In32_Obj", -1, -1, 48, m_pInPortAttributes + 48);
            this.In33_Obj = new InBitPort(this, "In33_Obj", -1, -1, 49, m_pInPortAttributes + 49);
            this.In34_Obj = new InBitPort(this, "In34_Obj", -1, -1, 50, m_pInPortAttributes + 50);
            this.In35_Obj = new InBitPort(this, "In35_Obj", -1, -1, 51, m_pInPortAttributes + 51);
            this.In36_Obj = new InBitPort(this, "In36_Obj", -1, -1, 52, m_pInPortAttributes + 52);
            this.In37_Obj = new InBitPort(this, "In37_Obj", -1, -1, 53, m_pInPortAttributes + 53);
            this.In38_Obj = new InBitPort(this, "In38_Obj", -1, -1, 54, m_pInPortAttributes + 54);
            this.In39_Obj = new InBitPort(this, "In39_Obj", -1, -1, 55, m_pInPortAttributes + 55);
            this.In40_Obj = new InBitPort(this, "In40_Obj", -1, -1, 56, m_pInPortAttributes + 56);
            // In41 gets 57 = 7·8+1, labelled X7.1. The attribute slot offset 57 equals the index
            // here, as on every input line.
            this.In41_Obj = new InBitPort(this, "In41_Obj", -1, -1, 57, m_pInPortAttributes + 57);
            this.In42_Obj = new InBitPort(this, "In42_Obj", -1, -1, 58, m_pInPortAttributes + 58);
            this.In43_Obj = new InBitPort(this, "In43_Obj", -1, -1, 59, m_pInPortAttributes + 59);
            this.In44_Obj = new InBitPort(this, "In44_Obj", -1, -1, 60, m_pInPortAttributes + 60);
            this.In45_Obj = new InBitPort(this, "In45_Obj", -1, -1, 61, m_pInPortAttributes + 61);
            this.In46_Obj = new InBitPort(this, "In46_Obj", -1, -1, 62, m_pInPortAttributes + 62);
            this.In47_Obj = new InBitPort(this, "In47_Obj", -1, -1, 63, m_pInPortAttributes + 63);
            // In48 gets 64 = 8·8+0, the first bit of X8.
            this.In48_Obj = new InBitPort(this, "In48_Obj", -1, -1, 64, m_pInPortAttributes + 64);
            this.In49_Obj = new InBitPort(this, "In49_Obj", -1, -1, 65, m_pInPortAttributes + 65);
            this.In50_Obj = new InBitPort(this, "In50_Obj", -1, -1, 66, m_pInPortAttributes + 66);
            this.In51_Obj = new InBitPort(this, "In51_Obj", -1, -1, 67, m_pInPortAttributes + 67);
            this.In52_Obj = new InBitPort(this, "In52_Obj", -1, -1, 68, m_pInPortAttributes + 68);
            this.In53_Obj = new InBitPort(this, "In53_Obj", -1, -1, 69, m_pInPortAttributes + 69);
            this.In54_Obj = new InBitPort(this, "In54_Obj", -1, -1, 70, m_pInPortAttributes + 70);
            this.In55_Obj = new InBitPort(this, "In55_Obj", -1, -1, 71, m_pInPortAttributes + 71);
            this.In56_Obj = new InBitPort(this, "In56_Obj", -1, -1, 72, m_pInPortAttributes + 72);
            // In57 gets 73 = 9·8+1, the X9.1 bit.
            this.In57_Obj = new InBitPort(this, "In57_Obj", -1, -1, 73, m_pInPortAttributes + 73);
            this.In58_Obj = new InBitPort(this, "In58_Obj", -1, -1, 74, m_pInPortAttributes + 74);
            this.In59_Obj = new InBitPort(this, "In59_Obj", -1, -1, 75, m_pInPortAttributes + 75);
            this.In60_Obj = new InBitPort(this, "In60_Obj", -1, -1, 76, m_pInPortAttributes + 76);
            this.In61_Obj = new InBitPort(this, "In61_Obj", -1, -1, 77, m_pInPortAttributes + 77);
            this.In62_Obj = new InBitPort(this, "In62_Obj", -1, -1, 78, m_pInPortAttributes + 78);
            this.In63_Obj = new InBitPort(this, "In63_Obj", -1, -1, 79, m_pInPortAttributes + 79);
            // In64 gets 80 = 10·8+0, the first bit of X10. The name and the index differ by 16 at
            // every point in this block.
            this.In64_Obj = new InBitPort(this, "In64_Obj", -1, -1, 80, m_pInPortAttributes + 80);
            this.In65_Obj = new InBitPort(this, "In65_Obj", -1, -1, 81, m_pInPortAttributes + 81);
            this.In66_Obj = new InBitPort(this, "In66_Obj", -1, -1, 82, m_pInPortAttributes + 82);
            this.In67_Obj = new InBitPort(this, "In67_Obj", -1, -1, 83, m_pInPortAttributes + 83);
            this.In68_Obj = new InBitPort(this, "In68_Obj", -1, -1, 84, m_pInPortAttributes + 84);
            this.In69_Obj = new InBitPort(this, "In69_Obj", -1, -1, 85, m_pInPortAttributes + 85);
            this.In70_Obj = new InBitPort(this, "In70_Obj", -1, -1, 86, m_pInPortAttributes + 86);
            this.In71_Obj = new InBitPort(this, "In71_Obj", -1, -1, 87, m_pInPortAttributes + 87);
            this.In72_Obj = new InBitPort(this, "In72_Obj", -1, -1, 88, m_pInPortAttributes + 88);
            // In73 gets 89 = 11·8+1, labelled X11.1.
            this.In73_Obj = new InBitPort(this, "In73_Obj", -1, -1, 89, m_pInPortAttributes + 89);
            this.In74_Obj = new InBitPort(this, "In74_Obj", -1, -1, 90, m_pInPortAttributes + 90);
            this.In75_Obj = new InBitPort(this, "In75_Obj", -1, -1, 91, m_pInPortAttributes + 91);
            this.In76_Obj = new InBitPort(this, "In76_Obj", -1, -1, 92, m_pInPortAttributes + 92);
            this.In77_Obj = new InBitPort(this, "In77_Obj", -1, -1, 93, m_pInPortAttributes + 93);
            this.In78_Obj = new InBitPort(this, "In78_Obj", -1, -1, 94, m_pInPortAttributes + 94);
            this.In79_Obj = new InBitPort(this, "In79_Obj", -1, -1, 95, m_pInPortAttributes + 95);
            // In80 gets 96 = 12·8+0, the first bit of X12.
            this.In80_Obj = new InBitPort(this, "In80_Obj", -1, -1, 96, m_pInPortAttributes + 96);
            this.In81_Obj = new InBitPort(this, "In81_Obj", -1, -1, 97, m_pInPortAttributes + 97);
            this.In82_Obj = new InBitPort(this, "In82_Obj", -1, -1, 98, m_pInPortAttributes + 98);
            this.In83_Obj = new InBitPort(this, "In83_Obj", -1, -1, 99, m_pInPortAttributes + 99);
            this.In84_Obj = new InBitPort(this, "In84_Obj", -1, -1, 100, m_pInPortAttributes + 100);
            this.In85_Obj = new InBitPort(this, "In85_Obj", -1, -1, 101, m_pInPortAttributes + 101);
            this.In86_Obj = new InBitPort(this, "In86_Obj", -1, -1, 102, m_pInPortAttributes + 102);
            this.In87_Obj = new InBitPort(this, "In87_Obj", -1, -1, 103, m_pInPortAttributes + 103);
            this.In88_Obj = new InBitPort(this, "In88_Obj", -1, -1, 104, m_pInPortAttributes + 104);
            // In89 gets 105 = 13·8+1, the X13.1 bit.
            this.In89_Obj = new InBitPort(this, "In89_Obj", -1, -1, 105, m_pInPortAttributes + 105);
            this.In90_Obj = new InBitPort(this, "In90_Obj", -1, -1, 106, m_pInPortAttributes + 106);
            this.In91_Obj = new InBitPort(this, "In91_Obj", -1, -1, 107, m_pInPortAttributes + 107);
            this.In92_Obj = new InBitPort(this, "In92_Obj", -1, -1, 108, m_pInPortAttributes + 108);
            this.In93_Obj = new InBitPort(this, "In93_Obj", -1, -1, 109, m_pInPortAttributes + 109);
            this.In94_Obj = new InBitPort(this, "In94_Obj", -1, -1, 110, m_pInPortAttributes + 110);
            this.In95_Obj = new InBitPort(this, "In95_Obj", -1, -1, 111, m_pInPortAttributes + 111);
            // In96 gets 112 = 14·8+0, the first bit of X14.
            this.In96_Obj = new InBitPort(this, "In96_Obj", -1, -1, 112, m_pInPortAttributes + 112);
            this.In97_Obj = new InBitPort(this, "In97_Obj", -1, -1, 113, m_pInPortAttributes + 113);
            this.In98_Obj = new InBitPort(this, "In98_Obj", -1, -1, 114, m_pInPortAttributes + 114);
            this.In99_Obj = new InBitPort(this, "In99_Obj", -1, -1, 115, m_pInPortAttributes + 115);
            this.In100_Obj = new InBitPort(this, "In100_Obj", -1, -1, 116, m_pInPortAttributes + 116);
            this.In101_Obj = new InBitPort(this, "In101_Obj", -1, -1, 117, m_pInPortAttributes + 117);
            this.In102_Obj = new InBitPort(this, "In102_Obj", -1, -1, 118, m_pInPortAttributes + 118);
            this.In103_Obj = new InBitPort(this, "In103_Obj", -1, -1, 119, m_pInPortAttributes + 119);
            this.In104_Obj = new InBitPort(this, "In104_Obj", -1, -1, 120, m_pInPortAttributes + 120);
            // In105 gets 121 = 15·8+1, labelled X15.1.
            this.In105_Obj = new InBitPort(this, "In105_Obj", -1, -1, 121, m_pInPortAttributes + 121);
            this.In106_Obj = new InBitPort(this, "In106_Obj", -1, -1, 122, m_pInPortAttributes + 122);
            this.In107_Obj = new InBitPort(this, "In107_Obj", -1, -1, 123, m_pInPortAttributes + 123);
            this.In108_Obj = new InBitPort(this, "In108_Obj", -1, -1, 124, m_pInPortAttributes + 124);
            this.In109_Obj = new InBitPort(this, "In109_Obj", -1, -1, 125, m_pInPortAttributes + 125);
            this.In110_Obj = new InBitPort(this, "In110_Obj", -1, -1, 126, m_pInPortAttributes + 126);
            // In111 gets 127 = 15·8+7, the highest input index and the X15.7 bit. Adding an input
            // past this point would need slot 128 of the attribute block.
            this.In111_Obj = new InBitPort(this, "In111_Obj", -1, -1, 127, m_pInPortAttributes + 127);

            //专用面板输出口
            this.Out0_Obj = new OutBitPort(this, "Out0_Obj", -1, -1, 16, null);
            // Outputs follow the rule OutN uses index N+16, so Out1 gets 17, labelled Y2.1. Unlike
            // the inputs, every output passes null where an attribute pointer would go.
            this.Out1_Obj = new OutBitPort(this, "Out1_Obj", -1, -1, 17, null);
            this.Out2_Obj = new OutBitPort(this, "Out2_Obj", -1, -1, 18, null);
            this.Out3_Obj = new OutBitPort(this, "Out3_Obj", -1, -1, 19, null);
            this.Out4_Obj = new OutBitPort(this, "Out4_Obj", -1, -1, 20, null);
            this.Out5_Obj = new OutBitPort(this, "Out5_Obj", -1, -1, 21, null);
            this.Out6_Obj = new OutBitPort(this, "Out6_Obj", -1, -1, 22, null);
            this.Out7_Obj = new OutBitPort(this, "Out7_Obj", -1, -1, 23, null);
            // Out8 gets 24 = 3·8+0, the first bit of Y3.
            this.Out8_Obj = new OutBitPort(this, "Out8_Obj", -1, -1, 24, null);
            this.Out9_Obj = new OutBitPort(this, "Out9_Obj", -1, -1, 25, null);
            this.Out10_Obj = new OutBitPort(this, "Out10_Obj", -1, -1, 26, null);
            this.Out11_Obj = new OutBitPort(this, "Out11_Obj", -1, -1, 27, null);
            this.Out12_Obj = new OutBitPort(this, "Out12_Obj", -1, -1, 28, null);
            this.Out13_Obj = new OutBitPort(this, "Out13_Obj", -1, -1, 29, null);
            this.Out14_Obj = new OutBitPort(this, "Out14_Obj", -1, -1, 30, null);
            this.Out15_Obj = new OutBitPort(this, "Out15_Obj", -1, -1, 31, null);
            // Out16 gets 32 = 4·8+0, the first bit of Y4.
            this.Out16_Obj = new OutBitPort(this, "Out16_Obj", -1, -1, 32, null);
            this.Out17_Obj = new OutBitPort(this, "Out17_Obj", -1, -1, 33, null);
            this.Out18_Obj = new OutBitPort(this, "Out18_Obj", -1, -1, 34, null);
            this.Out19_Obj = new OutBitPort(this, "Out19_Obj", -1, -1, 35, null);
            this.Out20_Obj = new OutBitPort(this, "Out20_Obj", -1, -1, 36, null);
            this.Out21_Obj = new OutBitPort(this, "Out21_Obj", -1, -1, 37, null);
            this.Out22_Obj = new OutBitPort(this, "Out22_Obj", -1, -1, 38, null);
            this.Out23_Obj = new OutBitPort(this, "Out23_Obj", -1, -1, 39, null);
            // Out24 gets 40 = 5·8+0, the first bit of Y5.
            this.Out24_Obj = new OutBitPort(this, "Out24_Obj", -1, -1, 40, null);
            this.Out25_Obj = new OutBitPort(this, "Out25_Obj", -1, -1, 41, null);
            this.Out26_Obj = new OutBitPort(this, "Out26_Obj", -1, -1, 42, null);
            this.Out27_Obj = new OutBitPort(this, "Out27_Obj", -1, -1, 43, null);
            this.Out28_Obj = new OutBitPort(this, "Out28_Obj", -1, -1, 44, null);
            this.Out29_Obj = new OutBitPort(this, "Out29_Obj", -1, -1, 45, null);
            this.Out30_Obj = new OutBitPort(this, "Out30_Obj", -1, -1, 46, null);
            this.Out31_Obj = new OutBitPort(this, "Out31_Obj", -1, -1, 47, null);
            // Out32 gets 48 = 6·8+0, the first bit of Y6.
            this.Out32_Obj = new OutBitPort(this, "Out32_Obj", -1, -1, 48, null);
            this.Out33_Obj = new OutBitPort(this, "Out33_Obj", -1, -1, 49, null);
            this.Out34_Obj = new OutBitPort(this, "Out34_Obj", -1, -1, 50, null);
            this.Out35_Obj = new OutBitPort(this, "Out35_Obj", -1, -1, 51, null);
            this.Out36_Obj = new OutBitPort(this, "Out36_Obj", -1, -1, 52, null);
            this.Out37_Obj = new OutBitPort(this, "Out37_Obj", -1, -1, 53, null);
            this.Out38_Obj = new OutBitPort(this, "Out38_Obj", -1, -1, 54, null);
            this.Out39_Obj = new OutBitPort(this, "Out39_Obj", -1, -1, 55, null);
            // Out40 gets 56 = 7·8+0, the first bit of Y7.
            this.Out40_Obj = new OutBitPort(this, "Out40_Obj", -1, -1, 56, null);
            this.Out41_Obj = new OutBitPort(this, "Out41_Obj", -1, -1, 57, null);
            this.Out42_Obj = new OutBitPort(this, "Out42_Obj", -1, -1, 58, null);
            this.Out43_Obj = new OutBitPort(this, "Out43_Obj", -1, -1, 59, null);
            this.Out44_Obj = new OutBitPort(this, "Out44_Obj", -1, -1, 60, null);
            this.Out45_Obj = new OutBitPort(this, "Out45_Obj", -1, -1, 61, null);
            this.Out46_Obj = new OutBitPort(this, "Out46_Obj", -1, -1, 62, null);
            this.Out47_Obj = new OutBitPort(this, "Out47_Obj", -1, -1, 63, null);
            // Out48 gets 64 = 8·8+0, the first bit of Y8.
            this.Out48_Obj = new OutBitPort(this, "Out48_Obj", -1, -1, 64, null);
            this.Out49_Obj = new OutBitPort(this, "Out49_Obj", -1, -1, 65, null);
            this.Out50_Obj = new OutBitPort(this, "Out50_Obj", -1, -1, 66, null);
            this.Out51_Obj = new OutBitPort(this, "Out51_Obj", -1, -1, 67, null);
            this.Out52_Obj = new OutBitPort(this, "Out52_Obj", -1, -1, 68, null);
            this.Out53_Obj = new OutBitPort(this, "Out53_Obj", -1, -1, 69, null);
            this.Out54_Obj = new OutBitPort(this, "Out54_Obj", -1, -1, 70, null);
            this.Out55_Obj = new OutBitPort(this, "Out55_Obj", -1, -1, 71, null);
            // Out56 gets 72 = 9·8+0, the first bit of Y9.
            this.Out56_Obj = new OutBitPort(this, "Out56_Obj", -1, -1, 72, null);
            this.Out57_Obj = new OutBitPort(this, "Out57_Obj", -1, -1, 73, null);
            this.Out58_Obj = new OutBitPort(this, "Out58_Obj", -1, -1, 74, null);
            this.Out59_Obj = new OutBitPort(this, "Out59_Obj", -1, -1, 75, null);
            this.Out60_Obj = new OutBitPort(this, "Out60_Obj", -1, -1, 76, null);
            this.Out61_Obj = new OutBitPort(this, "Out61_Obj", -1, -1, 77, null);
            this.Out62_Obj = new OutBitPort(this, "Out62_Obj", -1, -1, 78, null);
            this.Out63_Obj = new OutBitPort(this, "Out63_Obj", -1, -1, 79, null);
            // Out64 gets 80 = 10·8+0, the first bit of Y10.
            this.Out64_Obj = new OutBitPort(this, "Out64_Obj", -1, -1, 80, null);
            this.Out65_Obj = new OutBitPort(this, "Out65_Obj", -1, -1, 81, null);
            this.Out66_Obj = new OutBitPort(this, "Out66_Obj", -1, -1, 82, null);
            this.Out67_Obj = new OutBitPort(this, "Out67_Obj", -1, -1, 83, null);
            this.Out68_Obj = new OutBitPort(this, "Out68_Obj", -1, -1, 84, null);
            this.Out69_Obj = new OutBitPort(this, "Out69_Obj", -1, -1, 85, null);
            this.Out70_Obj = new OutBitPort(this, "Out70_Obj", -1, -1, 86, null);
            this.Out71_Obj = new OutBitPort(this, "Out71_Obj", -1, -1, 87, null);
            // Out72 gets 88 = 11·8+0, the first bit of Y11.
            this.Out72_Obj = new OutBitPort(this, "Out72_Obj", -1, -1, 88, null);
            // Out73 gets 89 = 11·8+1, the highest output index. Out0 to Out73 make 74 outputs,
            // indices 16 to 89, so only two bits of Y11 are in use.
            this.Out73_Obj = new OutBitPort(this, "Out73_Obj", -1, -1, 89, null);

            // Pulse counter for the first handwheel. The bound 4294967295.0 is 2^32−1, the largest
            // unsigned 32-bit value, and the trailing comment marks the value as unsigned. The int
            // property further down narrows it, so it cannot hold readings above 2147483647
            // unchanged.
            this.Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 0, 2, 4, false, 0, 0, 0, 4294967295.0); //no sign
            // Across the four analog ports the first number runs 0, 1, 2, 3, and each second
            // number equals the previous second plus the previous third: 2+4 = 6, 6+1 = 7, 7+1 =
            // 8. The ratio and the axis number pass 1 as the third number and 10.0 as the bound;
            // the two counters pass 4 and 2^32−1.
            this.Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 1, 6, 1, false, 0, 0, 0, 10.0); //no sign
            // Axis-number input. Handwheel_None further down treats a reading of 0 from this port
            // as no axis selected.
            this.Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 2, 7, 1, false, 0, 0, 0, 10.0); //no sign
            // Second handwheel counter, built the same way as the first one, with 4 as the third
            // number and 2^32−1 as the bound. Its second number, 8, continues the chain from 7+1.
            this.SecondHandwheel_PulseCount_Obj = new InAnalogPort(this, "SecondHandwheel_PulseCount_Obj", 3, 8, 4, false, 0, 0, 0, 4294967295.0); //no sign

            #endregion

            #region 创建组件
            // The components are created only after every port exists. Each one receives this
            // controller in its constructor and is then passed to Add, which is not declared in
            // this class.
            this.Buzzer = new Buzzer(this);
            this.Add(Buzzer);


            // FnFlag follows the same create-then-Add steps, and the public field keeps a
            // reference to the instance that was passed to Add.
            this.FnFlag = new FnFlag(this);
            this.Add(this.FnFlag);
            #endregion
        }

        //按画面要求获取端口偏移量用于前台操作
        public override int GetPortOffset(string portName)
        {
            // Reflection on the runtime type with the exact name given. If no public property has
            // that name, the method returns -1 before the prefix test. A null portName makes
            // GetProperty throw ArgumentNullException, and nothing here catches it.
            if (GetType().GetProperty(portName) == null)
                return -1;
            // Only names starting with X or Y go on to the lookup. None of the properties declared
            // in this class starts with X or Y, since they are Handwheel_*, In*, Out* and so on,
            // so for those names the result is -1.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                // The offset table is keyed by port-object names, so the _Obj suffix is added
                // first. For example, a property named X4 would be looked up as X4_Obj.
                string mapname = portName + "_Obj";
                // PortOffset is not declared in this class. Checking ContainsKey before reading
                // the indexer avoids a KeyNotFoundException, so a name that has a property but no
                // table entry falls through to -1.
                if (PortOffset.ContainsKey(mapname))
                {
                    return PortOffset[mapname];
                }
            }

            // -1 is the one failure value for every path: no such property, a prefix other than X
            // or Y, or no entry in the offset table.
            return -1;
        }

        /// <summary>
        /// Backing store for PortPrefixBases. It stays null until the getter runs for the first
        /// time, and because it is static, every NK5DB instance shares it.
        /// </summary>
        private static Dictionary<string, int> portPrefixBases;
        /// <summary>
        /// bit端口的前缀字符的基期
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                // Lazy creation: the dictionary is built on the first read and reused on every
                // later one.
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    // The base 32 for X equals the index of In16_Obj, the first general input, and
                    // also X4.0 = 4·8.
                    portPrefixBases.Add("X", 32);
                    // The base 16 for Y equals the index of Out0_Obj, labelled Y2.0 = 2·8.
                    portPrefixBases.Add("Y", 16);
                }
                // The same mutable dictionary instance is returned on every call, so a caller that
                // adds or changes entries changes them for every instance.
                return portPrefixBases;
            }
        }

        //按画面要求设置端口假状态用于画面联调
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                // Unlike GetBitPort, this adds no _Obj suffix, so the name must be the port-object
                // property itself, such as Out0_Obj. Passing Out0 finds the bool wrapper, and
                // casting its boxed bool to BitPort throws InvalidCastException. An unknown name
                // makes GetProperty return null, so the GetValue call throws. Both cases end in
                // the catch below.
                BitPort _port = (BitPort)this.GetType().GetProperty(port).GetValue(this, null);
                // EMULATE_NULL clears the override by storing null in Emulate, which is separate
                // from storing false.
                if (EMULATE_STATE.EMULATE_NULL == emulate)
                {
                    _port.Emulate = null;
                }
                else
                {
                    // Only EMULATE_OFF gives false. Every other value that is not EMULATE_NULL
                    // gives true, including any enum member added later.
                    _port.Emulate = (emulate == EMULATE_STATE.EMULATE_OFF) ? false : true;
                }
            }
            catch (Exception ex)
            {
                // Every failure is thrown again as a plain Exception whose message joins 设置, the
                // port name, 失败， and the original message. Only the original message text is
                // carried into the new exception.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }

        //针对按画面要求定义的端口也设置相应的端口
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // Adds _Obj, so callers pass the short name: In16 finds In16_Obj, the input built
                // with index 32. Private setters do not stop the lookup, because GetProperty with
                // default flags finds a property whose getter is public.
                return (BitPort)this.GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception ex)
            {
                // A name with no matching property, or whose value cannot be cast to BitPort, ends
                // here. The message format is the same as the one SetPortEmulate uses.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }

        #region NK5DB DEBUG

        /// <summary>
        /// X3.0,手轮轴0号轴选输入口
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }
        /// <summary>
        /// Reads the live bit through Handwheel_Axis0_Obj.Value, which was built with index 24 =
        /// 3·8+0. Like all sixteen handwheel selector ports, its attribute passes true as the
        /// second argument, whereas every In and Out port passes false there.
        /// </summary>
        public bool Handwheel_Axis0
        {
            get { return this.Handwheel_Axis0_Obj.Value; }
            // The private setter has an empty body, so an assignment from inside the class
            // compiles but has no effect. The bit is read only through the getter.
            private set { }
        }
        /// <summary>
        /// X3.1,手轮轴1号轴选输入口
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis1_Obj { get; private set; }
        /// <summary>
        /// Handwheel_Axis1 reads index 25 = 3·8+1.
        /// </summary>
        public bool Handwheel_Axis1
        {
            get { return this.Handwheel_Axis1_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X3.2,手轮轴2号轴选输入口
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis2_Obj { get; private set; }
        public bool Handwheel_Axis2
        {
            get { return this.Handwheel_Axis2_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X3.3,手轮轴3号轴选输入口
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis3_Obj { get; private set; }
        /// <summary>
        /// Handwheel_Axis3 reads index 27 = 3·8+3.
        /// </summary>
        public bool Handwheel_Axis3
        {
            get { return this.Handwheel_Axis3_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X3.4,手轮轴4号轴选输入口
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis4_Obj { get; private set; }
        public bool Handwheel_Axis4
        {
            get { return this.Handwheel_Axis4_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X3.5,手轮轴5号轴选输入口
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis5_Obj { get; private set; }
        /// <summary>
        /// Handwheel_Axis5 reads index 29 = 3·8+5.
        /// </summary>
        public bool Handwheel_Axis5
        {
            get { return this.Handwheel_Axis5_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X3.6,手轮轴6号轴选输入口
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis6_Obj { get; private set; }
        public bool Handwheel_Axis6
        {
            get { return this.Handwheel_Axis6_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X3.7,手轮轴7号轴选输入口
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis7_Obj { get; private set; }
        /// <summary>
        /// Handwheel_Axis7 reads index 31 = 3·8+7, the last axis-select bit.
        /// </summary>
        public bool Handwheel_Axis7
        {
            get { return this.Handwheel_Axis7_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X2.0,手轮倍率0号轴选输入口
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }
        /// <summary>
        /// Handwheel_Ratio0 reads index 16 = 2·8+0. Out0_Obj also uses the number 16, but that port
        /// is labelled Y2.0, not X2.0.
        /// </summary>
        public bool Handwheel_Ratio0
        {
            get { return this.Handwheel_Ratio0_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X2.1,手轮倍率1号轴选输入口
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio1_Obj { get; private set; }
        public bool Handwheel_Ratio1
        {
            get { return this.Handwheel_Ratio1_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X2.2,手轮倍率2号轴选输入口
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio2_Obj { get; private set; }
        public bool Handwheel_Ratio2
        {
            get { return this.Handwheel_Ratio2_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X2.3,手轮倍率3号轴选输入口
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio3_Obj { get; private set; }
        /// <summary>
        /// Handwheel_Ratio3 reads index 19 = 2·8+3.
        /// </summary>
        public bool Handwheel_Ratio3
        {
            get { return this.Handwheel_Ratio3_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X2.4,手轮倍率4号轴选输入口
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio4_Obj { get; private set; }
        public bool Handwheel_Ratio4
        {
            get { return this.Handwheel_Ratio4_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X2.5,手轮倍率5号轴选输入口
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio5_Obj { get; private set; }
        public bool Handwheel_Ratio5
        {
            get { return this.Handwheel_Ratio5_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X2.6,手轮倍率6号轴选输入口
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio6_Obj { get; private set; }
        public bool Handwheel_Ratio6
        {
            get { return this.Handwheel_Ratio6_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X2.7,手轮倍率7号轴选输入口
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio7_Obj { get; private set; }
        /// <summary>
        /// Handwheel_Ratio7 reads index 23 = 2·8+7, the last ratio-select bit.
        /// </summary>
        public bool Handwheel_Ratio7
        {
            get { return this.Handwheel_Ratio7_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// X4.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In16_Obj { get; private set; }
        /// <summary>
        /// In16 reads index 32 = 4·8+0. Like every In wrapper, it has a getter that reads Value and
        /// a private setter that does nothing.
        /// </summary>
        public bool In16
        {
            get { return this.In16_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X4.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In17_Obj { get; private set; }
        public bool In17
        {
            get { return this.In17_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X4.2
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In18_Obj { get; private set; }
        public bool In18
        {
            get { return this.In18_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X4.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In19_Obj { get; private set; }
        public bool In19
        {
            get { return this.In19_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X4.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In20_Obj { get; private set; }
        public bool In20
        {
            get { return this.In20_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X4.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In21_Obj { get; private set; }
        public bool In21
        {
            get { return this.In21_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X4.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In22_Obj { get; private set; }
        public bool In22
        {
            get { return this.In22_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X4.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In23_Obj { get; private set; }
        public bool In23
        {
            get { return this.In23_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X5.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In24_Obj { get; private set; }
        /// <summary>
        /// In24 reads index 40 = 5·8+0.
        /// </summary>
        public bool In24
        {
            get { return this.In24_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X5.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In25_Obj { get; private set; }
        public bool In25
        {
            get { return this.In25_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X5.2
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In26_Obj { get; private set; }
        public bool In26
        {
            get { return this.In26_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X5.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In27_Obj { get; private set; }
        public bool In27
        {
            get { return this.In27_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X5.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In28_Obj { get; private set; }
        public bool In28
        {
            get { return this.In28_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X5.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In29_Obj { get; private set; }
        public bool In29
        {
            get { return this.In29_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X5.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In30_Obj { get; private set; }
        public bool In30
        {
            get { return this.In30_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X5.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In31_Obj { get; private set; }
        public bool In31
        {
            get { return this.In31_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X6.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In32_Obj { get; private set; }
        /// <summary>
        /// In32 reads index 48 = 6·8+0.
        /// </summary>
        public bool In32
        {
            get { return this.In32_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X6.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In33_Obj { get; private set; }
        public bool In33
        {
            get { return this.In33_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X6.2
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In34_Obj { get; private set; }
        public bool In34
        {
            get { return this.In34_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X6.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In35_Obj { get; private set; }
        public bool In35
        {
            get { return this.In35_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X6.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In36_Obj { get; private set; }
        public bool In36
        {
            get { return this.In36_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X6.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In37_Obj { get; private set; }
        public bool In37
        {
            get { return this.In37_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X6.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In38_Obj { get; private set; }
        public bool In38
        {
            get { return this.In38_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X6.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In39_Obj { get; private set; }
        public bool In39
        {
            get { return this.In39_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X7.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In40_Obj { get; private set; }
        /// <summary>
        /// In40 reads index 56 = 7·8+0.
        /// </summary>
        public bool In40
        {
            get { return this.In40_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X7.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In41_Obj { get; private set; }
        public bool In41
        {
            get { return this.In41_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X7.2
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In42_Obj { get; private set; }
        public bool In42
        {
            get { return this.In42_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X7.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In43_Obj { get; private set; }
        public bool In43
        {
            get { return this.In43_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X7.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In44_Obj { get; private set; }
        public bool In44
        {
            get { return this.In44_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X7.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In45_Obj { get; private set; }
        public bool In45
        {
            get { return this.In45_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X7.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In46_Obj { get; private set; }
        public bool In46
        {
            get { return this.In46_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X7.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In47_Obj { get; private set; }
        public bool In47
        {
            get { return this.In47_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X8.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In48_Obj { get; private set; }
        /// <summary>
        /// In48 reads index 64 = 8·8+0.
        /// </summary>
        public bool In48
        {
            get { return this.In48_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X8.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In49_Obj { get; private set; }
        public bool In49
        {
            get { return this.In49_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X8.2
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In50_Obj { get; private set; }
        public bool In50
        {
            get { return this.In50_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X8.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In51_Obj { get; private set; }
        public bool In51
        {
            get { return this.In51_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X8.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In52_Obj { get; private set; }
        public bool In52
        {
            get { return this.In52_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X8.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In53_Obj { get; private set; }
        public bool In53
        {
            get { return this.In53_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X8.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In54_Obj { get; private set; }
        public bool In54
        {
            get { return this.In54_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X8.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In55_Obj { get; private set; }
        public bool In55
        {
            get { return this.In55_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X9.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In56_Obj { get; private set; }
        /// <summary>
        /// In56 reads index 72 = 9·8+0.
        /// </summary>
        public bool In56
        {
            get { return this.In56_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X9.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In57_Obj { get; private set; }
        public bool In57
        {
            get { return this.In57_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X9.2
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In58_Obj { get; private set; }
        public bool In58
        {
            get { return this.In58_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X9.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In59_Obj { get; private set; }
        public bool In59
        {
            get { return this.In59_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X9.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In60_Obj { get; private set; }
        public bool In60
        {
            get { return this.In60_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X9.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In61_Obj { get; private set; }
        public bool In61
        {
            get { return this.In61_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X9.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In62_Obj { get; private set; }
        public bool In62
        {
            get { return this.In62_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X9.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In63_Obj { get; private set; }
        public bool In63
        {
            get { return this.In63_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X10.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In64_Obj { get; private set; }
        /// <summary>
        /// In64 reads index 80 = 10·8+0.
        /// </summary>
        public bool In64
        {
            get { return this.In64_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X10.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In65_Obj { get; private set; }
        public bool In65
        {
            get { return this.In65_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X10.2
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In66_Obj { get; private set; }
        public bool In66
        {
            get { return this.In66_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X10.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In67_Obj { get; private set; }
        public bool In67
        {
            get { return this.In67_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X10.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In68_Obj { get; private set; }
        public bool In68
        {
            get { return this.In68_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X10.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In69_Obj { get; private set; }
        public bool In69
        {
            get { return this.In69_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X10.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In70_Obj { get; private set; }
        public bool In70
        {
            get { return this.In70_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X10.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In71_Obj { get; private set; }
        public bool In71
        {
            get { return this.In71_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X11.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In72_Obj { get; private set; }
        /// <summary>
        /// In72 reads index 88 = 11·8+0.
        /// </summary>
        public bool In72
        {
            get { return this.In72_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X11.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In73_Obj { get; private set; }
        public bool In73
        {
            get { return this.In73_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X11.2
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In74_Obj { get; private set; }
        public bool In74
        {
            get { return this.In74_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X11.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In75_Obj { get; private set; }
        public bool In75
        {
            get { return this.In75_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X11.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In76_Obj { get; private set; }
        public bool In76
        {
            get { return this.In76_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X11.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In77_Obj { get; private set; }
        public bool In77
        {
            get { return this.In77_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X11.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In78_Obj { get; private set; }
        public bool In78
        {
            get { return this.In78_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X11.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In79_Obj { get; private set; }
        public bool In79
        {
            get { return this.In79_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X12.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In80_Obj { get; private set; }
        /// <summary>
        /// In80 reads index 96 = 12·8+0.
        /// </summary>
        public bool In80
        {
            get { return this.In80_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X12.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In81_Obj { get; private set; }
        public bool In81
        {
            get { return this.In81_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X12.2
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In82_Obj { get; private set; }
        public bool In82
        {
            get { return this.In82_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X12.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In83_Obj { get; private set; }
        public bool In83
        {
            get { return this.In83_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X12.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In84_Obj { get; private set; }
        public bool In84
        {
            get { return this.In84_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X12.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In85_Obj { get; private set; }
        public bool In85
        {
            get { return this.In85_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X12.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In86_Obj { get; private set; }
        public bool In86
        {
            get { return this.In86_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X12.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In87_Obj { get; private set; }
        public bool In87
        {
            get { return this.In87_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X13.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In88_Obj { get; private set; }
        /// <summary>
        /// In88 reads index 104 = 13·8+0.
        /// </summary>
        public bool In88
        {
            get { return this.In88_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X13.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In89_Obj { get; private set; }
        public bool In89
        {
            get { return this.In89_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X13.2
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In90_Obj { get; private set; }
        public bool In90
        {
            get { return this.In90_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X13.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In91_Obj { get; private set; }
        public bool In91
        {
            get { return this.In91_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X13.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In92_Obj { get; private set; }
        public bool In92
        {
            get { return this.In92_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X13.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In93_Obj { get; private set; }
        public bool In93
        {
            get { return this.In93_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X13.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In94_Obj { get; private set; }
        public bool In94
        {
            get { return this.In94_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X13.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In95_Obj { get; private set; }
        public bool In95
        {
            get { return this.In95_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X14.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In96_Obj { get; private set; }
        /// <summary>
        /// In96 reads index 112 = 14·8+0.
        /// </summary>
        public bool In96
        {
            get { return this.In96_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X14.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In97_Obj { get; private set; }
        public bool In97
        {
            get { return this.In97_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X14.2
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In98_Obj { get; private set; }
        public bool In98
        {
            get { return this.In98_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X14.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In99_Obj { get; private set; }
        public bool In99
        {
            get { return this.In99_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X14.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In100_Obj { get; private set; }
        public bool In100
        {
            get { return this.In100_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X14.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In101_Obj { get; private set; }
        public bool In101
        {
            get { return this.In101_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X14.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In102_Obj { get; private set; }
        public bool In102
        {
            get { return this.In102_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X14.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In103_Obj { get; private set; }
        public bool In103
        {
            get { return this.In103_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X15.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In104_Obj { get; private set; }
        /// <summary>
        /// In104 reads index 120 = 15·8+0.
        /// </summary>
        public bool In104
        {
            get { return this.In104_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X15.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In105_Obj { get; private set; }
        public bool In105
        {
            get { return this.In105_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X15.2
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In106_Obj { get; private set; }
        public bool In106
        {
            get { return this.In106_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X15.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In107_Obj { get; private set; }
        public bool In107
        {
            get { return this.In107_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X15.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In108_Obj { get; private set; }
        public bool In108
        {
            get { return this.In108_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X15.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In109_Obj { get; private set; }
        public bool In109
        {
            get { return this.In109_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X15.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In110_Obj { get; private set; }
        public bool In110
        {
            get { return this.In110_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// X15.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In111_Obj { get; private set; }
        /// <summary>
        /// In111 reads index 127 = 15·8+7, the last input wrapper.
        /// </summary>
        public bool In111
        {
            get { return this.In111_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Y2.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out0_Obj { get; set; }
        /// <summary>
        /// Out0 reads and writes index 16 = 2·8+0. Both Out0_Obj and this wrapper have public
        /// setters, so if Out0_Obj is replaced after construction the wrapper follows the new
        /// object, and if it is set to null the wrapper throws NullReferenceException.
        /// </summary>
        public bool Out0
        {
            get { return this.Out0_Obj.Value; }
            // Assigning the bool forwards it straight to the port object's Value. Unlike the empty
            // setters on the inputs, this one changes the port.
            set { this.Out0_Obj.Value = value; }
        }
        /// <summary>
        /// Y2.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out1_Obj { get; set; }
        public bool Out1
        {
            get { return this.Out1_Obj.Value; }
            set { this.Out1_Obj.Value = value; }
        }
        /// <summary>
        /// Y2.2
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out2_Obj { get; set; }
        public bool Out2
        {
            get { return this.Out2_Obj.Value; }
            set { this.Out2_Obj.Value = value; }
        }
        /// <summary>
        /// Y2.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out3_Obj { get; set; }
        public bool Out3
        {
            get { return this.Out3_Obj.Value; }
            set { this.Out3_Obj.Value = value; }
        }
        /// <summary>
        /// Y2.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out4_Obj { get; set; }
        public bool Out4
        {
            get { return this.Out4_Obj.Value; }
            set { this.Out4_Obj.Value = value; }
        }
        /// <summary>
        /// Y2.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out5_Obj { get; set; }
        public bool Out5
        {
            get { return this.Out5_Obj.Value; }
            set { this.Out5_Obj.Value = value; }
        }
        /// <summary>
        /// Y2.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out6_Obj { get; set; }
        public bool Out6
        {
            get { return this.Out6_Obj.Value; }
            set { this.Out6_Obj.Value = value; }
        }
        /// <summary>
        /// Y2.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out7_Obj { get; set; }
        public bool Out7
        {
            get { return this.Out7_Obj.Value; }
            set { this.Out7_Obj.Value = value; }
        }
        /// <summary>
        /// Y3.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out8_Obj { get; set; }
        /// <summary>
        /// Out8 uses index 24 = 3·8+0.
        /// </summary>
        public bool Out8
        {
            get { return this.Out8_Obj.Value; }
            set { this.Out8_Obj.Value = value; }
        }
        /// <summary>
        /// Y3.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out9_Obj { get; set; }
        public bool Out9
        {
            get { return this.Out9_Obj.Value; }
            set { this.Out9_Obj.Value = value; }
        }
        /// <summary>
        /// Y3.2
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out10_Obj { get; set; }
        public bool Out10
        {
            get { return this.Out10_Obj.Value; }
            set { this.Out10_Obj.Value = value; }
        }
        /// <summary>
        /// Y3.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out11_Obj { get; set; }
        public bool Out11
        {
            get { return this.Out11_Obj.Value; }
            set { this.Out11_Obj.Value = value; }
        }
        /// <summary>
        /// Y3.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out12_Obj { get; set; }
        public bool Out12
        {
            get { return this.Out12_Obj.Value; }
            set { this.Out12_Obj.Value = value; }
        }
        /// <summary>
        /// Y3.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out13_Obj { get; set; }
        public bool Out13
        {
            get { return this.Out13_Obj.Value; }
            set { this.Out13_Obj.Value = value; }
        }
        /// <summary>
        /// Y3.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out14_Obj { get; set; }
        public bool Out14
        {
            get { return this.Out14_Obj.Value; }
            set { this.Out14_Obj.Value = value; }
        }
        /// <summary>
        /// Y3.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out15_Obj { get; set; }
        public bool Out15
        {
            get { return this.Out15_Obj.Value; }
            set { this.Out15_Obj.Value = value; }
        }
        /// <summary>
        /// Y4.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out16_Obj { get; set; }
        /// <summary>
        /// Out16 uses index 32 = 4·8+0.
        /// </summary>
        public bool Out16
        {
            get { return this.Out16_Obj.Value; }
            set { this.Out16_Obj.Value = value; }
        }
        /// <summary>
        /// Y4.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out17_Obj { get; set; }
        public bool Out17
        {
            get { return this.Out17_Obj.Value; }
            set { this.Out17_Obj.Value = value; }
        }
        /// <summary>
        /// Y4.2
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out18_Obj { get; set; }
        public bool Out18
        {
            get { return this.Out18_Obj.Value; }
            set { this.Out18_Obj.Value = value; }
        }
        /// <summary>
        /// Y4.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out19_Obj { get; set; }
        public bool Out19
        {
            get { return this.Out19_Obj.Value; }
            set { this.Out19_Obj.Value = value; }
        }
        /// <summary>
        /// Y4.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out20_Obj { get; set; }
        public bool Out20
        {
            get { return this.Out20_Obj.Value; }
            set { this.Out20_Obj.Value = value; }
        }
        /// <summary>
        /// Y4.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out21_Obj { get; set; }
        public bool Out21
        {
            get { return this.Out21_Obj.Value; }
            set { this.Out21_Obj.Value = value; }
        }
        /// <summary>
        /// Y4.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out22_Obj { get; set; }
        public bool Out22
        {
            get { return this.Out22_Obj.Value; }
            set { this.Out22_Obj.Value = value; }
        }
        /// <summary>
        /// Y4.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out23_Obj { get; set; }
        public bool Out23
        {
            get { return this.Out23_Obj.Value; }
            set { this.Out23_Obj.Value = value; }
        }
        /// <summary>
        /// Y5.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out24_Obj { get; set; }
        /// <summary>
        /// Out24 uses index 40 = 5·8+0.
        /// </summary>
        public bool Out24
        {
            get { return this.Out24_Obj.Value; }
            set { this.Out24_Obj.Value = value; }
        }
        /// <summary>
        /// Y5.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out25_Obj { get; set; }
        public bool Out25
        {
            get { return this.Out25_Obj.Value; }
            set { this.Out25_Obj.Value = value; }
        }
        /// <summary>
        /// Y5.2
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out26_Obj { get; set; }
        public bool Out26
        {
            get { return this.Out26_Obj.Value; }
            set { this.Out26_Obj.Value = value; }
        }
        /// <summary>
        /// Y5.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out27_Obj { get; set; }
        public bool Out27
        {
            get { return this.Out27_Obj.Value; }
            set { this.Out27_Obj.Value = value; }
        }
        /// <summary>
        /// Y5.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out28_Obj { get; set; }
        public bool Out28
        {
            get { return this.Out28_Obj.Value; }
            set { this.Out28_Obj.Value = value; }
        }
        /// <summary>
        /// Y5.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out29_Obj { get; set; }
        public bool Out29
        {
            get { return this.Out29_Obj.Value; }
            set { this.Out29_Obj.Value = value; }
        }
        /// <summary>
        /// Y5.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out30_Obj { get; set; }
        public bool Out30
        {
            get { return this.Out30_Obj.Value; }
            set { this.Out30_Obj.Value = value; }
        }
        /// <summary>
        /// Y5.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out31_Obj { get; set; }
        public bool Out31
        {
            get { return this.Out31_Obj.Value; }
            set { this.Out31_Obj.Value = value; }
        }
        /// <summary>
        /// Y6.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out32_Obj { get; set; }
        /// <summary>
        /// Out32 uses index 48 = 6·8+0.
        /// </summary>
        public bool Out32
        {
            get { return this.Out32_Obj.Value; }
            set { this.Out32_Obj.Value = value; }
        }
        /// <summary>
        /// Y6.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out33_Obj { get; set; }
        public bool Out33
        {
            get { return this.Out33_Obj.Value; }
            set { this.Out33_Obj.Value = value; }
        }
        /// <summary>
        /// Y6.2
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out34_Obj { get; set; }
        public bool Out34
        {
            get { return this.Out34_Obj.Value; }
            set { this.Out34_Obj.Value = value; }
        }
        /// <summary>
        /// Y6.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out35_Obj { get; set; }
        public bool Out35
        {
            get { return this.Out35_Obj.Value; }
            set { this.Out35_Obj.Value = value; }
        }
        /// <summary>
        /// Y6.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out36_Obj { get; set; }
        public bool Out36
        {
            get { return this.Out36_Obj.Value; }
            set { this.Out36_Obj.Value = value; }
        }
        /// <summary>
        /// Y6.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out37_Obj { get; set; }
        public bool Out37
        {
            get { return this.Out37_Obj.Value; }
            set { this.Out37_Obj.Value = value; }
        }
        /// <summary>
        /// Y6.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out38_Obj { get; set; }
        public bool Out38
        {
            get { return this.Out38_Obj.Value; }
            set { this.Out38_Obj.Value = value; }
        }
        /// <summary>
        /// Y6.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out39_Obj { get; set; }
        public bool Out39
        {
            get { return this.Out39_Obj.Value; }
            set { this.Out39_Obj.Value = value; }
        }
        /// <summary>
        /// Y7.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out40_Obj { get; set; }
        /// <summary>
        /// Out40 uses index 56 = 7·8+0.
        /// </summary>
        public bool Out40
        {
            get { return this.Out40_Obj.Value; }
            set { this.Out40_Obj.Value = value; }
        }
        /// <summary>
        /// Y7.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out41_Obj { get; set; }
        public bool Out41
        {
            get { return this.Out41_Obj.Value; }
            set { this.Out41_Obj.Value = value; }
        }
        /// <summary>
        /// Y7.2
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out42_Obj { get; set; }
        public bool Out42
        {
            get { return this.Out42_Obj.Value; }
            set { this.Out42_Obj.Value = value; }
        }
        /// <summary>
        /// Y7.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out43_Obj { get; set; }
        public bool Out43
        {
            get { return this.Out43_Obj.Value; }
            set { this.Out43_Obj.Value = value; }
        }
        /// <summary>
        /// Y7.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out44_Obj { get; set; }
        public bool Out44
        {
            get { return this.Out44_Obj.Value; }
            set { this.Out44_Obj.Value = value; }
        }
        /// <summary>
        /// Y7.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out45_Obj { get; set; }
        public bool Out45
        {
            get { return this.Out45_Obj.Value; }
            set { this.Out45_Obj.Value = value; }
        }
        /// <summary>
        /// Y7.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out46_Obj { get; set; }
        public bool Out46
        {
            get { return this.Out46_Obj.Value; }
            set { this.Out46_Obj.Value = value; }
        }
        /// <summary>
        /// Y7.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out47_Obj { get; set; }
        public bool Out47
        {
            get { return this.Out47_Obj.Value; }
            set { this.Out47_Obj.Value = value; }
        }
        /// <summary>
        /// Y8.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out48_Obj { get; set; }
        /// <summary>
        /// Out48 uses index 64 = 8·8+0.
        /// </summary>
        public bool Out48
        {
            get { return this.Out48_Obj.Value; }
            set { this.Out48_Obj.Value = value; }
        }
        /// <summary>
        /// Y8.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out49_Obj { get; set; }
        public bool Out49
        {
            get { return this.Out49_Obj.Value; }
            set { this.Out49_Obj.Value = value; }
        }
        /// <summary>
        /// Y8.2
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out50_Obj { get; set; }
        public bool Out50
        {
            get { return this.Out50_Obj.Value; }
            set { this.Out50_Obj.Value = value; }
        }
        /// <summary>
        /// Y8.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out51_Obj { get; set; }
        public bool Out51
        {
            get { return this.Out51_Obj.Value; }
            set { this.Out51_Obj.Value = value; }
        }
        /// <summary>
        /// Y8.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out52_Obj { get; set; }
        public bool Out52
        {
            get { return this.Out52_Obj.Value; }
            set { this.Out52_Obj.Value = value; }
        }
        /// <summary>
        /// Y8.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out53_Obj { get; set; }
        public bool Out53
        {
            get { return this.Out53_Obj.Value; }
            set { this.Out53_Obj.Value = value; }
        }
        /// <summary>
        /// Y8.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out54_Obj { get; set; }
        public bool Out54
        {
            get { return this.Out54_Obj.Value; }
            set { this.Out54_Obj.Value = value; }
        }
        /// <summary>
        /// Y8.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out55_Obj { get; set; }
        public bool Out55
        {
            get { return this.Out55_Obj.Value; }
            set { this.Out55_Obj.Value = value; }
        }
        /// <summary>
        /// Y9.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out56_Obj { get; set; }
        /// <summary>
        /// Out56 uses index 72 = 9·8+0.
        /// </summary>
        public bool Out56
        {
            get { return this.Out56_Obj.Value; }
            set { this.Out56_Obj.Value = value; }
        }
        /// <summary>
        /// Y9.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out57_Obj { get; set; }
        public bool Out57
        {
            get { return this.Out57_Obj.Value; }
            set { this.Out57_Obj.Value = value; }
        }
        /// <summary>
        /// Y9.2
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out58_Obj { get; set; }
        public bool Out58
        {
            get { return this.Out58_Obj.Value; }
            set { this.Out58_Obj.Value = value; }
        }
        /// <summary>
        /// Y9.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out59_Obj { get; set; }
        public bool Out59
        {
            get { return this.Out59_Obj.Value; }
            set { this.Out59_Obj.Value = value; }
        }
        /// <summary>
        /// Y9.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out60_Obj { get; set; }
        public bool Out60
        {
            get { return this.Out60_Obj.Value; }
            set { this.Out60_Obj.Value = value; }
        }
        /// <summary>
        /// Y9.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out61_Obj { get; set; }
        public bool Out61
        {
            get { return this.Out61_Obj.Value; }
            set { this.Out61_Obj.Value = value; }
        }
        /// <summary>
        /// Y9.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out62_Obj { get; set; }
        public bool Out62
        {
            get { return this.Out62_Obj.Value; }
            set { this.Out62_Obj.Value = value; }
        }
        /// <summary>
        /// Y9.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out63_Obj { get; set; }
        public bool Out63
        {
            get { return this.Out63_Obj.Value; }
            set { this.Out63_Obj.Value = value; }
        }
        /// <summary>
        /// Y10.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out64_Obj { get; set; }
        /// <summary>
        /// Out64 uses index 80 = 10·8+0.
        /// </summary>
        public bool Out64
        {
            get { return this.Out64_Obj.Value; }
            set { this.Out64_Obj.Value = value; }
        }
        /// <summary>
        /// Y10.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out65_Obj { get; set; }
        public bool Out65
        {
            get { return this.Out65_Obj.Value; }
            set { this.Out65_Obj.Value = value; }
        }
        /// <summary>
        /// Y10.2
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out66_Obj { get; set; }
        public bool Out66
        {
            get { return this.Out66_Obj.Value; }
            set { this.Out66_Obj.Value = value; }
        }
        /// <summary>
        /// Y10.3
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out67_Obj { get; set; }
        public bool Out67
        {
            get { return this.Out67_Obj.Value; }
            set { this.Out67_Obj.Value = value; }
        }
        /// <summary>
        /// Y10.4
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out68_Obj { get; set; }
        public bool Out68
        {
            get { return this.Out68_Obj.Value; }
            set { this.Out68_Obj.Value = value; }
        }
        /// <summary>
        /// Y10.5
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out69_Obj { get; set; }
        public bool Out69
        {
            get { return this.Out69_Obj.Value; }
            set { this.Out69_Obj.Value = value; }
        }
        /// <summary>
        /// Y10.6
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out70_Obj { get; set; }
        public bool Out70
        {
            get { return this.Out70_Obj.Value; }
            set { this.Out70_Obj.Value = value; }
        }
        /// <summary>
        /// Y10.7
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out71_Obj { get; set; }
        public bool Out71
        {
            get { return this.Out71_Obj.Value; }
            set { this.Out71_Obj.Value = value; }
        }
        /// <summary>
        /// Y11.0
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out72_Obj { get; set; }
        /// <summary>
        /// Out72 uses index 88 = 11·8+0.
        /// </summary>
        public bool Out72
        {
            get { return this.Out72_Obj.Value; }
            set { this.Out72_Obj.Value = value; }
        }
        /// <summary>
        /// Y11.1
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out73_Obj { get; set; }
        /// <summary>
        /// Out73 uses index 89 = 11·8+1, the last output.
        /// </summary>
        public bool Out73
        {
            get { return this.Out73_Obj.Value; }
            set { this.Out73_Obj.Value = value; }
        }

        /// <summary>
        /// 手轮实际脉冲数,单位脉冲
        /// </summary>
        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
        /// <summary>
        /// Narrows the counter's Int64Value to int. The port allows values up to 2^32−1, so the
        /// upper half of that range does not fit.
        /// </summary>
        public int Handwheel_PulseCount
        {
            // In the default unchecked context, a value above 2147483647 wraps to a negative
            // number: 4294967295 comes out as −1, and 2147483648 comes out as −2147483648.
            get { return (int)Handwheel_PulseCount_Obj.Int64Value; }
        }
        /// <summary>
        /// 手轮倍率选择
        /// </summary>
        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        public int Handwheel_Ratio
        {
            // With the 10.0 bound set in the constructor, the ratio reading fits in an int without
            // change.
            get { return (int)Handwheel_Ratio_Obj.Int64Value; }
        }
        /// <summary>
        /// 轴选号
        /// </summary>
        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
        /// <summary>
        /// Narrows the axis-number reading to int. Its bound is also 10.0, and Handwheel_None
        /// compares the result with 0.
        /// </summary>
        public int Handwheel_AxisNo
        {
            get { return (int)Handwheel_AxisNo_Obj.Int64Value; }
        }
        /// <summary>
        /// 第二手轮实际脉冲数,单位脉冲
        /// </summary>
        public InAnalogPort SecondHandwheel_PulseCount_Obj { get; private set; }
        public int SecondHandwheel_PulseCount
        {
            // Narrowed the same way as the first counter, so 4294967295 also comes out as −1 here.
            get { return (int)SecondHandwheel_PulseCount_Obj.Int64Value; }
        }
        /// <summary>
        /// Public field, assigned once in the constructor to the same Buzzer instance that was
        /// passed to Add.
        /// </summary>
        public Buzzer Buzzer;  //蜂鸣器
        /// <summary>
        /// Public field holding the FnFlag instance created and added in the constructor.
        /// </summary>
        public FnFlag FnFlag;  //Fn循环

        /// <summary>
        /// Worked out again on every read, nothing cached: true only when Handwheel_AxisNo is 0,
        /// and false for any other number, including negative ones.
        /// </summary>
        public bool Handwheel_None
        {
            get { return this.Handwheel_AxisNo == 0; }
        }
        #endregion
    }
}
