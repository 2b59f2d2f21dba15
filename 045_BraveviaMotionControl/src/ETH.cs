/*
 * Defines the ETH controller, which exposes 224 input bits and 224 output bits. Each bit is a pair
 * of public properties: a port object named like X05_Obj or Y05_Obj, and a bool named X05 or Y05
 * that reads, and for outputs also writes, that object's Value. The constructor creates all 448
 * port objects once. It ties each input to the element of the base class's m_pInPortAttributes
 * block that has the same index, while outputs get no such pointer. Callers find ports by name at
 * run time through reflection, and the three lookup methods expect different name forms.
 * GetPortOffset and GetBitPort take the bare name such as "X05", while SetPortEmulate needs the
 * object name such as "X05_Obj".
 */
namespace Bravevia.MotionControl
{
    using System;

    /// <summary>
    /// Registers this class with the controller metadata. The arguments give a short name, an
    /// assembly file name and this type's full name as plain strings, so renaming the class or
    /// moving it to another namespace leaves that third string stale. The remaining arguments pass
    /// ControllerType.EC, a Chinese and an English description, and a final false.
    /// </summary>
    [ControllerSubClassAttribute("ETH", "ETH.dll", "Bravevia.MotionControl.ETH", ControllerType.EC, "EC从站设备", "EtherCat Slave Device", false)]
    public class ETH : Controller
    {
        /// <summary>
        /// Runs the base Controller constructor with bus, name and CtrlNum and a fixed false, then
        /// fills every port property. The unsafe modifier is needed because each input port
        /// receives a pointer computed from m_pInPortAttributes. By the time this body runs, that
        /// pointer must refer to a block of at least 224 elements. Offsets up to 223 are taken here
        /// with no bounds check.
        /// </summary>
        public unsafe ETH(PhoenixBus bus, string name, int CtrlNum) : base(bus, name, CtrlNum, false)
        {
            // Each input port gets this controller as owner, a name that repeats its property name
            // exactly, two -1 arguments, its bit index, and a pointer to the element with that
            // same index. Pointer addition scales by the element size, so m_pInPortAttributes + 1
            // points at the next element, not the next byte.
            X00_Obj = new InBitPort(this, "X00_Obj", -1, -1, 0, m_pInPortAttributes + 0);
            // The index argument and the pointer offset are equal on every line of this block,
            // from 0 up to 223. X01 uses index 1 and element 1, X02 uses index 2 and element 2.
            // Adding or reordering lines has to keep that pairing and the name string in step.
            X01_Obj = new InBitPort(this, "X01_Obj", -1, -1, 1, m_pInPortAttributes + 1);
            X02_Obj = new InBitPort(this, "X02_Obj", -1, -1, 2, m_pInPortAttributes + 2);
            X03_Obj = new InBitPort(this, "X03_Obj", -1, -1, 3, m_pInPortAttributes + 3);
            X04_Obj = new InBitPort(this, "X04_Obj", -1, -1, 4, m_pInPortAttributes + 4);
            X05_Obj = new InBitPort(this, "X05_Obj", -1, -1, 5, m_pInPortAttributes + 5);
            X06_Obj = new InBitPort(this, "X06_Obj", -1, -1, 6, m_pInPortAttributes + 6);
            X07_Obj = new InBitPort(this, "X07_Obj", -1, -1, 7, m_pInPortAttributes + 7);
            // Index 8 follows the same pattern: "X08_Obj", index 8, pointer m_pInPortAttributes +
            // 8. Numbers below 10 are zero-padded to two digits in the names, so the property is
            // X08, and a lookup for "X8" matches no property.
            X08_Obj = new InBitPort(this, "X08_Obj", -1, -1, 8, m_pInPortAttributes + 8);
            X09_Obj = new InBitPort(this, "X09_Obj", -1, -1, 9, m_pInPortAttributes + 9);
            X10_Obj = new InBitPort(this, "X10_Obj", -1, -1, 10, m_pInPortAttributes + 10);
            X11_Obj = new InBitPort(this, "X11_Obj", -1, -1, 11, m_pInPortAttributes + 11);
            X12_Obj = new InBitPort(this, "X12_Obj", -1, -1, 12, m_pInPortAttributes + 12);
            X13_Obj = new InBitPort(this, "X13_Obj", -1, -1, 13, m_pInPortAttributes + 13);
            X14_Obj = new InBitPort(this, "X14_Obj", -1, -1, 14, m_pInPortAttributes + 14);
            X15_Obj = new InBitPort(this, "X15_Obj", -1, -1, 15, m_pInPortAttributes + 15);
            X16_Obj = new InBitPort(this, "X16_Obj", -1, -1, 16, m_pInPortAttributes + 16);
            X17_Obj = new InBitPort(this, "X17_Obj", -1, -1, 17, m_pInPortAttributes + 17);
            X18_Obj = new InBitPort(this, "X18_Obj", -1, -1, 18, m_pInPortAttributes + 18);
            X19_Obj = new InBitPort(this, "X19_Obj", -1, -1, 19, m_pInPortAttributes + 19);
            X20_Obj = new InBitPort(this, "X20_Obj", -1, -1, 20, m_pInPortAttributes + 20);
            X21_Obj = new InBitPort(this, "X21_Obj", -1, -1, 21, m_pInPortAttributes + 21);
            X22_Obj = new InBitPort(this, "X22_Obj", -1, -1, 22, m_pInPortAttributes + 22);
            X23_Obj = new InBitPort(this, "X23_Obj", -1, -1, 23, m_pInPortAttributes + 23);
            X24_Obj = new InBitPort(this, "X24_Obj", -1, -1, 24, m_pInPortAttributes + 24);
            X25_Obj = new InBitPort(this, "X25_Obj", -1, -1, 25, m_pInPortAttributes + 25);
            X26_Obj = new InBitPort(this, "X26_Obj", -1, -1, 26, m_pInPortAttributes + 26);
            X27_Obj = new InBitPort(this, "X27_Obj", -1, -1, 27, m_pInPortAttributes + 27);
            X28_Obj = new InBitPort(this, "X28_Obj", -1, -1, 28, m_pInPortAttributes + 28);
            X29_Obj = new InBitPort(this, "X29_Obj", -1, -1, 29, m_pInPortAttributes + 29);
            X30_Obj = new InBitPort(this, "X30_Obj", -1, -1, 30, m_pInPortAttributes + 30);
            X31_Obj = new InBitPort(this, "X31_Obj", -1, -1, 31, m_pInPortAttributes + 31);
            X32_Obj = new InBitPort(this, "X32_Obj", -1, -1, 32, m_pInPortAttributes + 32);
            X33_Obj = new InBitPort(this, "X33_Obj", -1, -1, 33, m_pInPortAttributes + 33);
            X34_Obj = new InBitPort(this, "X34_Obj", -1, -1, 34, m_pInPortAttributes + 34);
            X35_Obj = new InBitPort(this, "X35_Obj", -1, -1, 35, m_pInPortAttributes + 35);
            X36_Obj = new InBitPort(this, "X36_Obj", -1, -1, 36, m_pInPortAttributes + 36);
            X37_Obj = new InBitPort(this, "X37_Obj", -1, -1, 37, m_pInPortAttributes + 37);
            X38_Obj = new InBitPort(this, "X38_Obj", -1, -1, 38, m_pInPortAttributes + 38);
            X39_Obj = new InBitPort(this, "X39_Obj", -1, -1, 39, m_pInPortAttributes + 39);
            X40_Obj = new InBitPort(this, "X40_Obj", -1, -1, 40, m_pInPortAttributes + 40);
            X41_Obj = new InBitPort(this, "X41_Obj", -1, -1, 41, m_pInPortAttributes + 41);
            X42_Obj = new InBitPort(this, "X42_Obj", -1, -1, 42, m_pInPortAttributes + 42);
            X43_Obj = new InBitPort(this, "X43_Obj", -1, -1, 43, m_pInPortAttributes + 43);
            X44_Obj = new InBitPort(this, "X44_Obj", -1, -1, 44, m_pInPortAttributes + 44);
            X45_Obj = new InBitPort(this, "X45_Obj", -1, -1, 45, m_pInPortAttributes + 45);
            X46_Obj = new InBitPort(this, "X46_Obj", -1, -1, 46, m_pInPortAttributes + 46);
            X47_Obj = new InBitPort(this, "X47_Obj", -1, -1, 47, m_pInPortAttributes + 47);
            X48_Obj = new InBitPort(this, "X48_Obj", -1, -1, 48, m_pInPortAttributes + 48);
            X49_Obj = new InBitPort(this, "X49_Obj", -1, -1, 49, m_pInPortAttributes + 49);
            X50_Obj = new InBitPort(this, "X50_Obj", -1, -1, 50, m_pInPortAttributes + 50);
            X51_Obj = new InBitPort(this, "X51_Obj", -1, -1, 51, m_pInPortAttributes + 51);
            X52_Obj = new InBitPort(this, "X52_Obj", -1, -1, 52, m_pInPortAttributes + 52);
            X53_Obj = new InBitPort(this, "X53_Obj", -1, -1, 53, m_pInPortAttributes + 53);
            X54_Obj = new InBitPort(this, "X54_Obj", -1, -1, 54, m_pInPortAttributes + 54);
            X55_Obj = new InBitPort(this, "X55_Obj", -1, -1, 55, m_pInPortAttributes + 55);
            X56_Obj = new InBitPort(this, "X56_Obj", -1, -1, 56, m_pInPortAttributes + 56);
            X57_Obj = new InBitPort(this, "X57_Obj", -1, -1, 57, m_pInPortAttributes + 57);
            X58_Obj = new InBitPort(this, "X58_Obj", -1, -1, 58, m_pInPortAttributes + 58);
            X59_Obj = new InBitPort(this, "X59_Obj", -1, -1, 59, m_pInPortAttributes + 59);
            X60_Obj = new InBitPort(this, "X60_Obj", -1, -1, 60, m_pInPortAttributes + 60);
            X61_Obj = new InBitPort(this, "X61_Obj", -1, -1, 61, m_pInPortAttributes + 61);
            X62_Obj = new InBitPort(this, "X62_Obj", -1, -1, 62, m_pInPortAttributes + 62);
            X63_Obj = new InBitPort(this, "X63_Obj", -1, -1, 63, m_pInPortAttributes + 63);
            X64_Obj = new InBitPort(this, "X64_Obj", -1, -1, 64, m_pInPortAttributes + 64);
            X65_Obj = new InBitPort(this, "X65_Obj", -1, -1, 65, m_pInPortAttributes + 65);
            X66_Obj = new InBitPort(this, "X66_Obj", -1, -1, 66, m_pInPortAttributes + 66);
            X67_Obj = new InBitPort(this, "X67_Obj", -1, -1, 67, m_pInPortAttributes + 67);
            X68_Obj = new InBitPort(this, "X68_Obj", -1, -1, 68, m_pInPortAttributes + 68);
            X69_Obj = new InBitPort(this, "X69_Obj", -1, -1, 69, m_pInPortAttributes + 69);
            X70_Obj = new InBitPort(this, "X70_Obj", -1, -1, 70, m_pInPortAttributes + 70);
            X71_Obj = new InBitPort(this, "X71_Obj", -1, -1, 71, m_pInPortAttributes + 71);
            X72_Obj = new InBitPort(this, "X72_Obj", -1, -1, 72, m_pInPortAttributes + 72);
            X73_Obj = new InBitPort(this, "X73_Obj", -1, -1, 73, m_pInPortAttributes + 73);
            X74_Obj = new InBitPort(this, "X74_Obj", -1, -1, 74, m_pInPortAttributes + 74);
            X75_Obj = new InBitPort(this, "X75_Obj", -1, -1, 75, m_pInPortAttributes + 75);
            X76_Obj = new InBitPort(this, "X76_Obj", -1, -1, 76, m_pInPortAttributes + 76);
            X77_Obj = new InBitPort(this, "X77_Obj", -1, -1, 77, m_pInPortAttributes + 77);
            X78_Obj = new InBitPort(this, "X78_Obj", -1, -1, 78, m_pInPortAttributes + 78);
            X79_Obj = new InBitPort(this, "X79_Obj", -1, -1, 79, m_pInPortAttributes + 79);
            X80_Obj = new InBitPort(this, "X80_Obj", -1, -1, 80, m_pInPortAttributes + 80);
            X81_Obj = new InBitPort(this, "X81_Obj", -1, -1, 81, m_pInPortAttributes + 81);
            X82_Obj = new InBitPort(this, "X82_Obj", -1, -1, 82, m_pInPortAttributes + 82);
            X83_Obj = new InBitPort(this, "X83_Obj", -1, -1, 83, m_pInPortAttributes + 83);
            X84_Obj = new InBitPort(this, "X84_Obj", -1, -1, 84, m_pInPortAttributes + 84);
            X85_Obj = new InBitPort(this, "X85_Obj", -1, -1, 85, m_pInPortAttributes + 85);
            X86_Obj = new InBitPort(this, "X86_Obj", -1, -1, 86, m_pInPortAttributes + 86);
            X87_Obj = new InBitPort(this, "X87_Obj", -1, -1, 87, m_pInPortAttributes + 87);
            X88_Obj = new InBitPort(this, "X88_Obj", -1, -1, 88, m_pInPortAttributes + 88);
            X89_Obj = new InBitPort(this, "X89_Obj", -1, -1, 89, m_pInPortAttributes + 89);
            X90_Obj = new InBitPort(this, "X90_Obj", -1, -1, 90, m_pInPortAttributes + 90);
            X91_Obj = new InBitPort(this, "X91_Obj", -1, -1, 91, m_pInPortAttributes + 91);
            X92_Obj = new InBitPort(this, "X92_Obj", -1, -1, 92, m_pInPortAttributes + 92);
            X93_Obj = new InBitPort(this, "X93_Obj", -1, -1, 93, m_pInPortAttributes + 93);
            X94_Obj = new InBitPort(this, "X94_Obj", -1, -1, 94, m_pInPortAttributes + 94);
            X95_Obj = new InBitPort(this, "X95_Obj", -1, -1, 95, m_pInPortAttributes + 95);
            X96_Obj = new InBitPort(this, "X96_Obj", -1, -1, 96, m_pInPortAttributes + 96);
            X97_Obj = new InBitPort(this, "X97_Obj", -1, -1, 97, m_pInPortAttributes + 97);
            X98_Obj = new InBitPort(this, "X98_Obj", -1, -1, 98, m_pInPortAttributes + 98);
            // X99 is the last two-digit input name. From X100 on the names have three digits with
            // no extra padding, so names are not fixed-width across the 0 to 223 range.
            X99_Obj = new InBitPort(this, "X99_Obj", -1, -1, 99, m_pInPortAttributes + 99);
            // First three-digit input: name "X100_Obj", index 100, element 100 of the attribute
            // block.
            X100_Obj = new InBitPort(this, "X100_Obj", -1, -1, 100, m_pInPortAttributes + 100);
            X101_Obj = new InBitPort(this, "X101_Obj", -1, -1, 101, m_pInPortAttributes + 101);
            X102_Obj = new InBitPort(this, "X102_Obj", -1, -1, 102, m_pInPortAttributes + 102);
            X103_Obj = new InBitPort(this, "X103_Obj", -1, -1, 103, m_pInPortAttributes + 103);
            X104_Obj = new InBitPort(this, "X104_Obj", -1, -1, 104, m_pInPortAttributes + 104);
            X105_Obj = new InBitPort(this, "X105_Obj", -1, -1, 105, m_pInPortAttributes + 105);
            X106_Obj = new InBitPort(this, "X106_Obj", -1, -1, 106, m_pInPortAttributes + 106);
            X107_Obj = new InBitPort(this, "X107_Obj", -1, -1, 107, m_pInPortAttributes + 107);
            X108_Obj = new InBitPort(this, "X108_Obj", -1, -1, 108, m_pInPortAttributes + 108);
            X109_Obj = new InBitPort(this, "X109_Obj", -1, -1, 109, m_pInPortAttributes + 109);
            X110_Obj = new InBitPort(this, "X110_Obj", -1, -1, 110, m_pInPortAttributes + 110);
            X111_Obj = new InBitPort(this, "X111_Obj", -1, -1, 111, m_pInPortAttributes + 111);
            X112_Obj = new InBitPort(this, "X112_Obj", -1, -1, 112, m_pInPortAttributes + 112);
            X113_Obj = new InBitPort(this, "X113_Obj", -1, -1, 113, m_pInPortAttributes + 113);
            X114_Obj = new InBitPort(this, "X114_Obj", -1, -1, 114, m_pInPortAttributes + 114);
            X115_Obj = new InBitPort(this, "X115_Obj", -1, -1, 115, m_pInPortAttributes + 115);
            X116_Obj = new InBitPort(this, "X116_Obj", -1, -1, 116, m_pInPortAttributes + 116);
            X117_Obj = new InBitPort(this, "X117_Obj", -1, -1, 117, m_pInPortAttributes + 117);
            X118_Obj = new InBitPort(this, "X118_Obj", -1, -1, 118, m_pInPortAttributes + 118);
            X119_Obj = new InBitPort(this, "X119_Obj", -1, -1, 119, m_pInPortAttributes + 119);
            X120_Obj = new InBitPort(this, "X120_Obj", -1, -1, 120, m_pInPortAttributes + 120);
            X121_Obj = new InBitPort(this, "X121_Obj", -1, -1, 121, m_pInPortAttributes + 121);
            X122_Obj = new InBitPort(this, "X122_Obj", -1, -1, 122, m_pInPortAttributes + 122);
            X123_Obj = new InBitPort(this, "X123_Obj", -1, -1, 123, m_pInPortAttributes + 123);
            X124_Obj = new InBitPort(this, "X124_Obj", -1, -1, 124, m_pInPortAttributes + 124);
            X125_Obj = new InBitPort(this, "X125_Obj", -1, -1, 125, m_pInPortAttributes + 125);
            X126_Obj = new InBitPort(this, "X126_Obj", -1, -1, 126, m_pInPortAttributes + 126);
            X127_Obj = new InBitPort(this, "X127_Obj", -1, -1, 127, m_pInPortAttributes + 127);
            X128_Obj = new InBitPort(this, "X128_Obj", -1, -1, 128, m_pInPortAttributes + 128);
            X129_Obj = new InBitPort(this, "X129_Obj", -1, -1, 129, m_pInPortAttributes + 129);
            X130_Obj = new InBitPort(this, "X130_Obj", -1, -1, 130, m_pInPortAttributes + 130);
            X131_Obj = new InBitPort(this, "X131_Obj", -1, -1, 131, m_pInPortAttributes + 131);
            X132_Obj = new InBitPort(this, "X132_Obj", -1, -1, 132, m_pInPortAttributes + 132);
            X133_Obj = new InBitPort(this, "X133_Obj", -1, -1, 133, m_pInPortAttributes + 133);
            X134_Obj = new InBitPort(this, "X134_Obj", -1, -1, 134, m_pInPortAttributes + 134);
            X135_Obj = new InBitPort(this, "X135_Obj", -1, -1, 135, m_pInPortAttributes + 135);
            X136_Obj = new InBitPort(this, "X136_Obj", -1, -1, 136, m_pInPortAttributes + 136);
            X137_Obj = new InBitPort(this, "X137_Obj", -1, -1, 137, m_pInPortAttributes + 137);
            X138_Obj = new InBitPort(this, "X138_Obj", -1, -1, 138, m_pInPortAttributes + 138);
            X139_Obj = new InBitPort(this, "X139_Obj", -1, -1, 139, m_pInPortAttributes + 139);
            X140_Obj = new InBitPort(this, "X140_Obj", -1, -1, 140, m_pInPortAttributes + 140);
            X141_Obj = new InBitPort(this, "X141_Obj", -1, -1, 141, m_pInPortAttributes + 141);
            X142_Obj = new InBitPort(this, "X142_Obj", -1, -1, 142, m_pInPortAttributes + 142);
            X143_Obj = new InBitPort(this, "X143_Obj", -1, -1, 143, m_pInPortAttributes + 143);
            X144_Obj = new InBitPort(this, "X144_Obj", -1, -1, 144, m_pInPortAttributes + 144);
            X145_Obj = new InBitPort(this, "X145_Obj", -1, -1, 145, m_pInPortAttributes + 145);
            X146_Obj = new InBitPort(this, "X146_Obj", -1, -1, 146, m_pInPortAttributes + 146);
            X147_Obj = new InBitPort(this, "X147_Obj", -1, -1, 147, m_pInPortAttributes + 147);
            X148_Obj = new InBitPort(this, "X148_Obj", -1, -1, 148, m_pInPortAttributes + 148);
            X149_Obj = new InBitPort(this, "X149_Obj", -1, -1, 149, m_pInPortAttributes + 149);
            X150_Obj = new InBitPort(this, "X150_Obj", -1, -1, 150, m_pInPortAttributes + 150);
            X151_Obj = new InBitPort(this, "X151_Obj", -1, -1, 151, m_pInPortAttributes + 151);
            X152_Obj = new InBitPort(this, "X152_Obj", -1, -1, 152, m_pInPortAttributes + 152);
            X153_Obj = new InBitPort(this, "X153_Obj", -1, -1, 153, m_pInPortAttributes + 153);
            X154_Obj = new InBitPort(this, "X154_Obj", -1, -1, 154, m_pInPortAttributes + 154);
            X155_Obj = new InBitPort(this, "X155_Obj", -1, -1, 155, m_pInPortAttributes + 155);
            X156_Obj = new InBitPort(this, "X156_Obj", -1, -1, 156, m_pInPortAttributes + 156);
            X157_Obj = new InBitPort(this, "X157_Obj", -1, -1, 157, m_pInPortAttributes + 157);
            X158_Obj = new InBitPort(this, "X158_Obj", -1, -1, 158, m_pInPortAttributes + 158);
            X159_Obj = new InBitPort(this, "X159_Obj", -1, -1, 159, m_pInPortAttributes + 159);
            X160_Obj = new InBitPort(this, "X160_Obj", -1, -1, 160, m_pInPortAttributes + 160);
            X161_Obj = new InBitPort(this, "X161_Obj", -1, -1, 161, m_pInPortAttributes + 161);
            X162_Obj = new InBitPort(this, "X162_Obj", -1, -1, 162, m_pInPortAttributes + 162);
            X163_Obj = new InBitPort(this, "X163_Obj", -1, -1, 163, m_pInPortAttributes + 163);
            X164_Obj = new InBitPort(this, "X164_Obj", -1, -1, 164, m_pInPortAttributes + 164);
            X165_Obj = new InBitPort(this, "X165_Obj", -1, -1, 165, m_pInPortAttributes + 165);
            X166_Obj = new InBitPort(this, "X166_Obj", -1, -1, 166, m_pInPortAttributes + 166);
            X167_Obj = new InBitPort(this, "X167_Obj", -1, -1, 167, m_pInPortAttributes + 167);
            X168_Obj = new InBitPort(this, "X168_Obj", -1, -1, 168, m_pInPortAttributes + 168);
            X169_Obj = new InBitPort(this, "X169_Obj", -1, -1, 169, m_pInPortAttributes + 169);
            X170_Obj = new InBitPort(this, "X170_Obj", -1, -1, 170, m_pInPortAttributes + 170);
            X171_Obj = new InBitPort(this, "X171_Obj", -1, -1, 171, m_pInPortAttributes + 171);
            X172_Obj = new InBitPort(this, "X172_Obj", -1, -1, 172, m_pInPortAttributes + 172);
            X173_Obj = new InBitPort(this, "X173_Obj", -1, -1, 173, m_pInPortAttributes + 173);
            X174_Obj = new InBitPort(this, "X174_Obj", -1, -1, 174, m_pInPortAttributes + 174);
            X175_Obj = new InBitPort(this, "X175_Obj", -1, -1, 175, m_pInPortAttributes + 175);
            X176_Obj = new InBitPort(this, "X176_Obj", -1, -1, 176, m_pInPortAttributes + 176);
            X177_Obj = new InBitPort(this, "X177_Obj", -1, -1, 177, m_pInPortAttributes + 177);
            X178_Obj = new InBitPort(this, "X178_Obj", -1, -1, 178, m_pInPortAttributes + 178);
            X179_Obj = new InBitPort(this, "X179_Obj", -1, -1, 179, m_pInPortAttributes + 179);
            X180_Obj = new InBitPort(this, "X180_Obj", -1, -1, 180, m_pInPortAttributes + 180);
            X181_Obj = new InBitPort(this, "X181_Obj", -1, -1, 181, m_pInPortAttributes + 181);
            X182_Obj = new InBitPort(this, "X182_Obj", -1, -1, 182, m_pInPortAttributes + 182);
            X183_Obj = new InBitPort(this, "X183_Obj", -1, -1, 183, m_pInPortAttributes + 183);
            X184_Obj = new InBitPort(this, "X184_Obj", -1, -1, 184, m_pInPortAttributes + 184);
            X185_Obj = new InBitPort(this, "X185_Obj", -1, -1, 185, m_pInPortAttributes + 185);
            X186_Obj = new InBitPort(this, "X186_Obj", -1, -1, 186, m_pInPortAttributes + 186);
            X187_Obj = new InBitPort(this, "X187_Obj", -1, -1, 187, m_pInPortAttributes + 187);
            X188_Obj = new InBitPort(this, "X188_Obj", -1, -1, 188, m_pInPortAttributes + 188);
            X189_Obj = new InBitPort(this, "X189_Obj", -1, -1, 189, m_pInPortAttributes + 189);
            X190_Obj = new InBitPort(this, "X190_Obj", -1, -1, 190, m_pInPortAttributes + 190);
            X191_Obj = new InBitPort(this, "X191_Obj", -1, -1, 191, m_pInPortAttributes + 191);
            X192_Obj = new InBitPort(this, "X192_Obj", -1, -1, 192, m_pInPortAttributes + 192);
            X193_Obj = new InBitPort(this, "X193_Obj", -1, -1, 193, m_pInPortAttributes + 193);
            X194_Obj = new InBitPort(this, "X194_Obj", -1, -1, 194, m_pInPortAttributes + 194);
            X195_Obj = new InBitPort(this, "X195_Obj", -1, -1, 195, m_pInPortAttributes + 195);
            X196_Obj = new InBitPort(this, "X196_Obj", -1, -1, 196, m_pInPortAttributes + 196);
            X197_Obj = new InBitPort(this, "X197_Obj", -1, -1, 197, m_pInPortAttributes + 197);
            X198_Obj = new InBitPort(this, "X198_Obj", -1, -1, 198, m_pInPortAttributes + 198);
            X199_Obj = new InBitPort(this, "X199_Obj", -1, -1, 199, m_pInPortAttributes + 199);
            X200_Obj = new InBitPort(this, "X200_Obj", -1, -1, 200, m_pInPortAttributes + 200);
            X201_Obj = new InBitPort(this, "X201_Obj", -1, -1, 201, m_pInPortAttributes + 201);
            X202_Obj = new InBitPort(this, "X202_Obj", -1, -1, 202, m_pInPortAttributes + 202);
            X203_Obj = new InBitPort(this, "X203_Obj", -1, -1, 203, m_pInPortAttributes + 203);
            X204_Obj = new InBitPort(this, "X204_Obj", -1, -1, 204, m_pInPortAttributes + 204);
            X205_Obj = new InBitPort(this, "X205_Obj", -1, -1, 205, m_pInPortAttributes + 205);
            X206_Obj = new InBitPort(this, "X206_Obj", -1, -1, 206, m_pInPortAttributes + 206);
            X207_Obj = new InBitPort(this, "X207_Obj", -1, -1, 207, m_pInPortAttributes + 207);
            X208_Obj = new InBitPort(this, "X208_Obj", -1, -1, 208, m_pInPortAttributes + 208);
            X209_Obj = new InBitPort(this, "X209_Obj", -1, -1, 209, m_pInPortAttributes + 209);
            X210_Obj = new InBitPort(this, "X210_Obj", -1, -1, 210, m_pInPortAttributes + 210);
            X211_Obj = new InBitPort(this, "X211_Obj", -1, -1, 211, m_pInPortAttributes + 211);
            X212_Obj = new InBitPort(this, "X212_Obj", -1, -1, 212, m_pInPortAttributes + 212);
            X213_Obj = new InBitPort(this, "X213_Obj", -1, -1, 213, m_pInPortAttributes + 213);
            X214_Obj = new InBitPort(this, "X214_Obj", -1, -1, 214, m_pInPortAttributes + 214);
            X215_Obj = new InBitPort(this, "X215_Obj", -1, -1, 215, m_pInPortAttributes + 215);
            X216_Obj = new InBitPort(this, "X216_Obj", -1, -1, 216, m_pInPortAttributes + 216);
            X217_Obj = new InBitPort(this, "X217_Obj", -1, -1, 217, m_pInPortAttributes + 217);
            X218_Obj = new InBitPort(this, "X218_Obj", -1, -1, 218, m_pInPortAttributes + 218);
            X219_Obj = new InBitPort(this, "X219_Obj", -1, -1, 219, m_pInPortAttributes + 219);
            X220_Obj = new InBitPort(this, "X220_Obj", -1, -1, 220, m_pInPortAttributes + 220);
            X221_Obj = new InBitPort(this, "X221_Obj", -1, -1, 221, m_pInPortAttributes + 221);
            X222_Obj = new InBitPort(this, "X222_Obj", -1, -1, 222, m_pInPortAttributes + 222);
            // Last input, with index 223 and m_pInPortAttributes + 223. The highest element this
            // constructor touches is therefore the 224th.
            X223_Obj = new InBitPort(this, "X223_Obj", -1, -1, 223, m_pInPortAttributes + 223);

            // Output ports receive null where inputs receive an attribute pointer, so no output is
            // tied to an element of m_pInPortAttributes. Otherwise the argument pattern is the
            // same as for inputs, with the index equal to the number in the name.
            Y00_Obj = new OutBitPort(this, "Y00_Obj", -1, -1, 0, null);
            Y01_Obj = new OutBitPort(this, "Y01_Obj", -1, -1, 1, null);
            Y02_Obj = new OutBitPort(this, "Y02_Obj", -1, -1, 2, null);
            Y03_Obj = new OutBitPort(this, "Y03_Obj", -1, -1, 3, null);
            Y04_Obj = new OutBitPort(this, "Y04_Obj", -1, -1, 4, null);
            Y05_Obj = new OutBitPort(this, "Y05_Obj", -1, -1, 5, null);
            Y06_Obj = new OutBitPort(this, "Y06_Obj", -1, -1, 6, null);
            Y07_Obj = new OutBitPort(this, "Y07_Obj", -1, -1, 7, null);
            Y08_Obj = new OutBitPort(this, "Y08_Obj", -1, -1, 8, null);
            // Y09 and Y10 mirror X09 and X10. Both families use the indices 0 to 223, so each
            // number names one input and one output, and only the X or Y prefix tells them apart.
            Y09_Obj = new OutBitPort(this, "Y09_Obj", -1, -1, 9, null);
            Y10_Obj = new OutBitPort(this, "Y10_Obj", -1, -1, 10, null);
            Y11_Obj = new OutBitPort(this, "Y11_Obj", -1, -1, 11, null);
            Y12_Obj = new OutBitPort(this, "Y12_Obj", -1, -1, 12, null);
            Y13_Obj = new OutBitPort(this, "Y13_Obj", -1, -1, 13, null);
            Y14_Obj = new OutBitPort(this, "Y14_Obj", -1, -1, 14, null);
            Y15_Obj = new OutBitPort(this, "Y15_Obj", -1, -1, 15, null);
            Y16_Obj = new OutBitPort(this, "Y16_Obj", -1, -1, 16, null);
            Y17_Obj = new OutBitPort(this, "Y17_Obj", -1, -1, 17, null);
            Y18_Obj = new OutBitPort(this, "Y18_Obj", -1, -1, 18, null);
            Y19_Obj = new OutBitPort(this, "Y19_Obj", -1, -1, 19, null);
            Y20_Obj = new OutBitPort(this, "Y20_Obj", -1, -1, 20, null);
            Y21_Obj = new OutBitPort(this, "Y21_Obj", -1, -1, 21, null);
            Y22_Obj = new OutBitPort(this, "Y22_Obj", -1, -1, 22, null);
            Y23_Obj = new OutBitPort(this, "Y23_Obj", -1, -1, 23, null);
            Y24_Obj = new OutBitPort(this, "Y24_Obj", -1, -1, 24, null);
            Y25_Obj = new OutBitPort(this, "Y25_Obj", -1, -1, 25, null);
            Y26_Obj = new OutBitPort(this, "Y26_Obj", -1, -1, 26, null);
            Y27_Obj = new OutBitPort(this, "Y27_Obj", -1, -1, 27, null);
            Y28_Obj = new OutBitPort(this, "Y28_Obj", -1, -1, 28, null);
            Y29_Obj = new OutBitPort(this, "Y29_Obj", -1, -1, 29, null);
            Y30_Obj = new OutBitPort(this, "Y30_Obj", -1, -1, 30, null);
            Y31_Obj = new OutBitPort(this, "Y31_Obj", -1, -1, 31, null);
            Y32_Obj = new OutBitPort(this, "Y32_Obj", -1, -1, 32, null);
            Y33_Obj = new OutBitPort(this, "Y33_Obj", -1, -1, 33, null);
            Y34_Obj = new OutBitPort(this, "Y34_Obj", -1, -1, 34, null);
            Y35_Obj = new OutBitPort(this, "Y35_Obj", -1, -1, 35, null);
            Y36_Obj = new OutBitPort(this, "Y36_Obj", -1, -1, 36, null);
            Y37_Obj = new OutBitPort(this, "Y37_Obj", -1, -1, 37, null);
            Y38_Obj = new OutBitPort(this, "Y38_Obj", -1, -1, 38, null);
            Y39_Obj = new OutBitPort(this, "Y39_Obj", -1, -1, 39, null);
            Y40_Obj = new OutBitPort(this, "Y40_Obj", -1, -1, 40, null);
            Y41_Obj = new OutBitPort(this, "Y41_Obj", -1, -1, 41, null);
            Y42_Obj = new OutBitPort(this, "Y42_Obj", -1, -1, 42, null);
            Y43_Obj = new OutBitPort(this, "Y43_Obj", -1, -1, 43, null);
            Y44_Obj = new OutBitPort(this, "Y44_Obj", -1, -1, 44, null);
            Y45_Obj = new OutBitPort(this, "Y45_Obj", -1, -1, 45, null);
            Y46_Obj = new OutBitPort(this, "Y46_Obj", -1, -1, 46, null);
            Y47_Obj = new OutBitPort(this, "Y47_Obj", -1, -1, 47, null);
            Y48_Obj = new OutBitPort(this, "Y48_Obj", -1, -1, 48, null);
            Y49_Obj = new OutBitPort(this, "Y49_Obj", -1, -1, 49, null);
            Y50_Obj = new OutBitPort(this, "Y50_Obj", -1, -1, 50, null);
            Y51_Obj = new OutBitPort(this, "Y51_Obj", -1, -1, 51, null);
            Y52_Obj = new OutBitPort(this, "Y52_Obj", -1, -1, 52, null);
            Y53_Obj = new OutBitPort(this, "Y53_Obj", -1, -1, 53, null);
            Y54_Obj = new OutBitPort(this, "Y54_Obj", -1, -1, 54, null);
            Y55_Obj = new OutBitPort(this, "Y55_Obj", -1, -1, 55, null);
            Y56_Obj = new OutBitPort(this, "Y56_Obj", -1, -1, 56, null);
            Y57_Obj = new OutBitPort(this, "Y57_Obj", -1, -1, 57, null);
            Y58_Obj = new OutBitPort(this, "Y58_Obj", -1, -1, 58, null);
            Y59_Obj = new OutBitPort(this, "Y59_Obj", -1, -1, 59, null);
            Y60_Obj = new OutBitPort(this, "Y60_Obj", -1, -1, 60, null);
            Y61_Obj = new OutBitPort(this, "Y61_Obj", -1, -1, 61, null);
            Y62_Obj = new OutBitPort(this, "Y62_Obj", -1, -1, 62, null);
            Y63_Obj = new OutBitPort(this, "Y63_Obj", -1, -1, 63, null);
            Y64_Obj = new OutBitPort(this, "Y64_Obj", -1, -1, 64, null);
            Y65_Obj = new OutBitPort(this, "Y65_Obj", -1, -1, 65, null);
            Y66_Obj = new OutBitPort(this, "Y66_Obj", -1, -1, 66, null);
            Y67_Obj = new OutBitPort(this, "Y67_Obj", -1, -1, 67, null);
            Y68_Obj = new OutBitPort(this, "Y68_Obj", -1, -1, 68, null);
            Y69_Obj = new OutBitPort(this, "Y69_Obj", -1, -1, 69, null);
            Y70_Obj = new OutBitPort(this, "Y70_Obj", -1, -1, 70, null);
            Y71_Obj = new OutBitPort(this, "Y71_Obj", -1, -1, 71, null);
            Y72_Obj = new OutBitPort(this, "Y72_Obj", -1, -1, 72, null);
            Y73_Obj = new OutBitPort(this, "Y73_Obj", -1, -1, 73, null);
            Y74_Obj = new OutBitPort(this, "Y74_Obj", -1, -1, 74, null);
            Y75_Obj = new OutBitPort(this, "Y75_Obj", -1, -1, 75, null);
            Y76_Obj = new OutBitPort(this, "Y76_Obj", -1, -1, 76, null);
            Y77_Obj = new OutBitPort(this, "Y77_Obj", -1, -1, 77, null);
            Y78_Obj = new OutBitPort(this, "Y78_Obj", -1, -1, 78, null);
            Y79_Obj = new OutBitPort(this, "Y79_Obj", -1, -1, 79, null);
            Y80_Obj = new OutBitPort(this, "Y80_Obj", -1, -1, 80, null);
            Y81_Obj = new OutBitPort(this, "Y81_Obj", -1, -1, 81, null);
            Y82_Obj = new OutBitPort(this, "Y82_Obj", -1, -1, 82, null);
            Y83_Obj = new OutBitPort(this, "Y83_Obj", -1, -1, 83, null);
            Y84_Obj = new OutBitPort(this, "Y84_Obj", -1, -1, 84, null);
            Y85_Obj = new OutBitPort(this, "Y85_Obj", -1, -1, 85, null);
            Y86_Obj = new OutBitPort(this, "Y86_Obj", -1, -1, 86, null);
            Y87_Obj = new OutBitPort(this, "Y87_Obj", -1, -1, 87, null);
            Y88_Obj = new OutBitPort(this, "Y88_Obj", -1, -1, 88, null);
            Y89_Obj = new OutBitPort(this, "Y89_Obj", -1, -1, 89, null);
            Y90_Obj = new OutBitPort(this, "Y90_Obj", -1, -1, 90, null);
            Y91_Obj = new OutBitPort(this, "Y91_Obj", -1, -1, 91, null);
            Y92_Obj = new OutBitPort(this, "Y92_Obj", -1, -1, 92, null);
            Y93_Obj = new OutBitPort(this, "Y93_Obj", -1, -1, 93, null);
            Y94_Obj = new OutBitPort(this, "Y94_Obj", -1, -1, 94, null);
            Y95_Obj = new OutBitPort(this, "Y95_Obj", -1, -1, 95, null);
            Y96_Obj = new OutBitPort(this, "Y96_Obj", -1, -1, 96, null);
            Y97_Obj = new OutBitPort(this, "Y97_Obj", -1, -1, 97, null);
            Y98_Obj = new OutBitPort(this, "Y98_Obj", -1, -1, 98, null);
            // Y99 is the last two-digit output name, as on the input side.
            Y99_Obj = new OutBitPort(this, "Y99_Obj", -1, -1, 99, null);
            // Three-digit output names start here: "Y100_Obj" with index 100.
            Y100_Obj = new OutBitPort(this, "Y100_Obj", -1, -1, 100, null);
            Y101_Obj = new OutBitPort(this, "Y101_Obj", -1, -1, 101, null);
            Y102_Obj = new OutBitPort(this, "Y102_Obj", -1, -1, 102, null);
            Y103_Obj = new OutBitPort(this, "Y103_Obj", -1, -1, 103, null);
            Y104_Obj = new OutBitPort(this, "Y104_Obj", -1, -1, 104, null);
            Y105_Obj = new OutBitPort(this, "Y105_Obj", -1, -1, 105, null);
            Y106_Obj = new OutBitPort(this, "Y106_Obj", -1, -1, 106, null);
            Y107_Obj = new OutBitPort(this, "Y107_Obj", -1, -1, 107, null);
            Y108_Obj = new OutBitPort(this, "Y108_Obj", -1, -1, 108, null);
            Y109_Obj = new OutBitPort(this, "Y109_Obj", -1, -1, 109, null);
            Y110_Obj = new OutBitPort(this, "Y110_Obj", -1, -1, 110, null);
            Y111_Obj = new OutBitPort(this, "Y111_Obj", -1, -1, 111, null);
            Y112_Obj = new OutBitPort(this, "Y112_Obj", -1, -1, 112, null);
            Y113_Obj = new OutBitPort(this, "Y113_Obj", -1, -1, 113, null);
            Y114_Obj = new OutBitPort(this, "Y114_Obj", -1, -1, 114, null);
            Y115_Obj = new OutBitPort(this, "Y115_Obj", -1, -1, 115, null);
            Y116_Obj = new OutBitPort(this, "Y116_Obj", -1, -1, 116, null);
            Y117_Obj = new OutBitPort(this, "Y117_Obj", -1, -1, 117, null);
            Y118_Obj = new OutBitPort(this, "Y118_Obj", -1, -1, 118, null);
            Y119_Obj = new OutBitPort(this, "Y119_Obj", -1, -1, 119, null);
            Y120_Obj = new OutBitPort(this, "Y120_Obj", -1, -1, 120, null);
            Y121_Obj = new OutBitPort(this, "Y121_Obj", -1, -1, 121, null);
            Y122_Obj = new OutBitPort(this, "Y122_Obj", -1, -1, 122, null);
            Y123_Obj = new OutBitPort(this, "Y123_Obj", -1, -1, 123, null);
            Y124_Obj = new OutBitPort(this, "Y124_Obj", -1, -1, 124, null);
            Y125_Obj = new OutBitPort(this, "Y125_Obj", -1, -1, 125, null);
            Y126_Obj = new OutBitPort(this, "Y126_Obj", -1, -1, 126, null);
            Y127_Obj = new OutBitPort(this, "Y127_Obj", -1, -1, 127, null);
            Y128_Obj = new OutBitPort(this, "Y128_Obj", -1, -1, 128, null);
            Y129_Obj = new OutBitPort(this, "Y129_Obj", -1, -1, 129, null);
            Y130_Obj = new OutBitPort(this, "Y130_Obj", -1, -1, 130, null);
            Y131_Obj = new OutBitPort(this, "Y131_Obj", -1, -1, 131, null);
            Y132_Obj = new OutBitPort(this, "Y132_Obj", -1, -1, 132, null);
            Y133_Obj = new OutBitPort(this, "Y133_Obj", -1, -1, 133, null);
            Y134_Obj = new OutBitPort(this, "Y134_Obj", -1, -1, 134, null);
            Y135_Obj = new OutBitPort(this, "Y135_Obj", -1, -1, 135, null);
            Y136_Obj = new OutBitPort(this, "Y136_Obj", -1, -1, 136, null);
            Y137_Obj = new OutBitPort(this, "Y137_Obj", -1, -1, 137, null);
            Y138_Obj = new OutBitPort(this, "Y138_Obj", -1, -1, 138, null);
            Y139_Obj = new OutBitPort(this, "Y139_Obj", -1, -1, 139, null);
            Y140_Obj = new OutBitPort(this, "Y140_Obj", -1, -1, 140, null);
            Y141_Obj = new OutBitPort(this, "Y141_Obj", -1, -1, 141, null);
            Y142_Obj = new OutBitPort(this, "Y142_Obj", -1, -1, 142, null);
            Y143_Obj = new OutBitPort(this, "Y143_Obj", -1, -1, 143, null);
            Y144_Obj = new OutBitPort(this, "Y144_Obj", -1, -1, 144, null);
            Y145_Obj = new OutBitPort(this, "Y145_Obj", -1, -1, 145, null);
            Y146_Obj = new OutBitPort(this, "Y146_Obj", -1, -1, 146, null);
            Y147_Obj = new OutBitPort(this, "Y147_Obj", -1, -1, 147, null);
            Y148_Obj = new OutBitPort(this, "Y148_Obj", -1, -1, 148, null);
            Y149_Obj = new OutBitPort(this, "Y149_Obj", -1, -1, 149, null);
            Y150_Obj = new OutBitPort(this, "Y150_Obj", -1, -1, 150, null);
            Y151_Obj = new OutBitPort(this, "Y151_Obj", -1, -1, 151, null);
            Y152_Obj = new OutBitPort(this, "Y152_Obj", -1, -1, 152, null);
            Y153_Obj = new OutBitPort(this, "Y153_Obj", -1, -1, 153, null);
            Y154_Obj = new OutBitPort(this, "Y154_Obj", -1, -1, 154, null);
            Y155_Obj = new OutBitPort(this, "Y155_Obj", -1, -1, 155, null);
            Y156_Obj = new OutBitPort(this, "Y156_Obj", -1, -1, 156, null);
            Y157_Obj = new OutBitPort(this, "Y157_Obj", -1, -1, 157, null);
            Y158_Obj = new OutBitPort(this, "Y158_Obj", -1, -1, 158, null);
            Y159_Obj = new OutBitPort(this, "Y159_Obj", -1, -1, 159, null);
            Y160_Obj = new OutBitPort(this, "Y160_Obj", -1, -1, 160, null);
            Y161_Obj = new OutBitPort(this, "Y161_Obj", -1, -1, 161, null);
            Y162_Obj = new OutBitPort(this, "Y162_Obj", -1, -1, 162, null);
            Y163_Obj = new OutBitPort(this, "Y163_Obj", -1, -1, 163, null);
            Y164_Obj = new OutBitPort(this, "Y164_Obj", -1, -1, 164, null);
            Y165_Obj = new OutBitPort(this, "Y165_Obj", -1, -1, 165, null);
            Y166_Obj = new OutBitPort(this, "Y166_Obj", -1, -1, 166, null);
            Y167_Obj = new OutBitPort(this, "Y167_Obj", -1, -1, 167, null);
            Y168_Obj = new OutBitPort(this, "Y168_Obj", -1, -1, 168, null);
            Y169_Obj = new OutBitPort(this, "Y169_Obj", -1, -1, 169, null);
            Y170_Obj = new OutBitPort(this, "Y170_Obj", -1, -1, 170, null);
            Y171_Obj = new OutBitPort(this, "Y171_Obj", -1, -1, 171, null);
            Y172_Obj = new OutBitPort(this, "Y172_Obj", -1, -1, 172, null);
            Y173_Obj = new OutBitPort(this, "Y173_Obj", -1, -1, 173, null);
            Y174_Obj = new OutBitPort(this, "Y174_Obj", -1, -1, 174, null);
            Y175_Obj = new OutBitPort(this, "Y175_Obj", -1, -1, 175, null);
            Y176_Obj = new OutBitPort(this, "Y176_Obj", -1, -1, 176, null);
            Y177_Obj = new OutBitPort(this, "Y177_Obj", -1, -1, 177, null);
            Y178_Obj = new OutBitPort(this, "Y178_Obj", -1, -1, 178, null);
            Y179_Obj = new OutBitPort(this, "Y179_Obj", -1, -1, 179, null);
            Y180_Obj = new OutBitPort(this, "Y180_Obj", -1, -1, 180, null);
            Y181_Obj = new OutBitPort(this, "Y181_Obj", -1, -1, 181, null);
            Y182_Obj = new OutBitPort(this, "Y182_Obj", -1, -1, 182, null);
            Y183_Obj = new OutBitPort(this, "Y183_Obj", -1, -1, 183, null);
            Y184_Obj = new OutBitPort(this, "Y184_Obj", -1, -1, 184, null);
            Y185_Obj = new OutBitPort(this, "Y185_Obj", -1, -1, 185, null);
            Y186_Obj = new OutBitPort(this, "Y186_Obj", -1, -1, 186, null);
            Y187_Obj = new OutBitPort(this, "Y187_Obj", -1, -1, 187, null);
            Y188_Obj = new OutBitPort(this, "Y188_Obj", -1, -1, 188, null);
            Y189_Obj = new OutBitPort(this, "Y189_Obj", -1, -1, 189, null);
            Y190_Obj = new OutBitPort(this, "Y190_Obj", -1, -1, 190, null);
            Y191_Obj = new OutBitPort(this, "Y191_Obj", -1, -1, 191, null);
            Y192_Obj = new OutBitPort(this, "Y192_Obj", -1, -1, 192, null);
            Y193_Obj = new OutBitPort(this, "Y193_Obj", -1, -1, 193, null);
            Y194_Obj = new OutBitPort(this, "Y194_Obj", -1, -1, 194, null);
            Y195_Obj = new OutBitPort(this, "Y195_Obj", -1, -1, 195, null);
            Y196_Obj = new OutBitPort(this, "Y196_Obj", -1, -1, 196, null);
            Y197_Obj = new OutBitPort(this, "Y197_Obj", -1, -1, 197, null);
            Y198_Obj = new OutBitPort(this, "Y198_Obj", -1, -1, 198, null);
            Y199_Obj = new OutBitPort(this, "Y199_Obj", -1, -1, 199, null);
            Y200_Obj = new OutBitPort(this, "Y200_Obj", -1, -1, 200, null);
            Y201_Obj = new OutBitPort(this, "Y201_Obj", -1, -1, 201, null);
            Y202_Obj = new OutBitPort(this, "Y202_Obj", -1, -1, 202, null);
            Y203_Obj = new OutBitPort(this, "Y203_Obj", -1, -1, 203, null);
            Y204_Obj = new OutBitPort(this, "Y204_Obj", -1, -1, 204, null);
            Y205_Obj = new OutBitPort(this, "Y205_Obj", -1, -1, 205, null);
            Y206_Obj = new OutBitPort(this, "Y206_Obj", -1, -1, 206, null);
            Y207_Obj = new OutBitPort(this, "Y207_Obj", -1, -1, 207, null);
            Y208_Obj = new OutBitPort(this, "Y208_Obj", -1, -1, 208, null);
            Y209_Obj = new OutBitPort(this, "Y209_Obj", -1, -1, 209, null);
            Y210_Obj = new OutBitPort(this, "Y210_Obj", -1, -1, 210, null);
            Y211_Obj = new OutBitPort(this, "Y211_Obj", -1, -1, 211, null);
            Y212_Obj = new OutBitPort(this, "Y212_Obj", -1, -1, 212, null);
            Y213_Obj = new OutBitPort(this, "Y213_Obj", -1, -1, 213, null);
            Y214_Obj = new OutBitPort(this, "Y214_Obj", -1, -1, 214, null);
            Y215_Obj = new OutBitPort(this, "Y215_Obj", -1, -1, 215, null);
            Y216_Obj = new OutBitPort(this, "Y216_Obj", -1, -1, 216, null);
            Y217_Obj = new OutBitPort(this, "Y217_Obj", -1, -1, 217, null);
            Y218_Obj = new OutBitPort(this, "Y218_Obj", -1, -1, 218, null);
            Y219_Obj = new OutBitPort(this, "Y219_Obj", -1, -1, 219, null);
            Y220_Obj = new OutBitPort(this, "Y220_Obj", -1, -1, 220, null);
            Y221_Obj = new OutBitPort(this, "Y221_Obj", -1, -1, 221, null);
            Y222_Obj = new OutBitPort(this, "Y222_Obj", -1, -1, 222, null);
            // Last of the 224 outputs. Once this line has run, every X and Y _Obj property is
            // non-null, and the bool accessors below depend on that.
            Y223_Obj = new OutBitPort(this, "Y223_Obj", -1, -1, 223, null);
        }

        /// <summary>
        /// Turns a bare port name such as "X05" or "Y120" into the offset stored in the base
        /// PortOffset dictionary, or returns -1. The name must first match a public property of the
        /// runtime type. So "X5" (no zero padding) or "x05" (wrong case, since GetProperty matches
        /// case-sensitively) returns -1 before the dictionary is consulted. A null name makes
        /// GetProperty throw ArgumentNullException, which is not caught here.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // The existence check uses reflection on GetType(), so properties declared by a
            // subclass of ETH also count. The _Obj form, for example "X05_Obj", also passes this
            // check, but the lookup key then becomes "X05_Obj_Obj".
            if (GetType().GetProperty(portName) == null)
            {
                return -1;
            }

            // Only names starting with an upper-case X or Y reach the dictionary; any other
            // existing property name falls through to -1. StartsWith with a single string argument
            // compares using the current culture's rules.
            if ((portName.StartsWith("X") || portName.StartsWith("Y")))
            {
                // PortOffset is keyed by the port object's property name, not by the bool name:
                // "Y17" becomes the key "Y17_Obj". The dictionary is never filled in this class,
                // so which keys exist depends on the base class.
                string key = portName + "_Obj";
                // A name whose property exists but whose key is missing reaches the final return
                // -1. That is the same result as an unknown name, so callers cannot tell the two
                // cases apart from the return value.
                if (PortOffset.ContainsKey(key))
                {
                    return PortOffset[key];
                }
            }

            return -1;
        }

        /// <summary>
        /// Sets or clears the Emulate override of one port. Unlike GetBitPort, this method uses the
        /// name exactly as given, so callers must pass the port object's name such as "X05_Obj".
        /// Passing "X05" finds the bool property instead. Casting its boxed value to BitPort then
        /// throws InvalidCastException, which the catch wraps.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                // GetProperty returns null for an unknown name, so the GetValue call on it throws
                // NullReferenceException; both that case and a failed cast end in the catch below.
                // One cast to BitPort serves inputs and outputs alike, which requires InBitPort
                // and OutBitPort both to be BitPort types.
                var btp = (BitPort)GetType().GetProperty(port).GetValue(this, null);
                // Three-way mapping. EMULATE_NULL sets Emulate to null, EMULATE_ON sets it to
                // true, and every other EMULATE_STATE value sets it to false.
                if (EMULATE_STATE.EMULATE_NULL == emulate)
                {
                    btp.Emulate = null;
                }
                else
                {
                    btp.Emulate = emulate == EMULATE_STATE.EMULATE_ON;
                }
            }
            catch (Exception exc)
            {
                // Rethrows as a plain Exception. The message is Chinese text meaning "setting
                // <port> failed," followed by the original message. Only that message text is
                // kept: the caught exception is not passed on as InnerException, so its type and
                // stack trace do not reach the caller.
                throw new Exception("设置" + port + "失败，" + exc.Message);
            }            
        }

        /// <summary>
        /// Returns the port object for a bare name by appending "_Obj". For example, "Y200" becomes
        /// the property "Y200_Obj" and returns the OutBitPort built for index 200. Passing the _Obj
        /// form gives "Y200_Obj_Obj", which matches no property, so GetValue on the null result
        /// throws inside the try.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                return (BitPort)GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception exc)
            {
                // Uses the same message prefix and wrapping as SetPortEmulate, even though this
                // method only reads. A message with that prefix can therefore come from either
                // method.
                throw new Exception("设置" + port + "失败，" + exc.Message);
            }
        }

        private const string INMAP_CIPHER = "............................";
        private const string OUTMAP_CIPHER = "............................";

        /// <summary>
        /// Input ports carry BitPortAttr(true, true, false), while outputs carry (false, false,
        /// false); both set IsVisibility to true. The setter is private, so once the constructor
        /// has assigned X00_Obj, no code outside this class can replace the input port object.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X00_Obj { get; private set; }
        /// <summary>
        /// Bool view of input 0. Each read returns X00_Obj.Value; nothing is cached here. X00_Obj
        /// stays null until the ETH constructor body runs, so a read triggered from inside the base
        /// constructor would throw NullReferenceException.
        /// </summary>
        public bool X00
        {
            get { return X00_Obj.Value; }
            // The private setter is empty, so any value assigned through it is discarded and
            // X00_Obj is left unchanged. The same holds for every X bool property below.
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X01_Obj { get; private set; }
        public bool X01
        {
            get { return X01_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X02_Obj { get; private set; }
        public bool X02
        {
            get { return X02_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X03_Obj { get; private set; }
        public bool X03
        {
            get { return X03_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X04_Obj { get; private set; }
        public bool X04
        {
            get { return X04_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X05_Obj { get; private set; }
        public bool X05
        {
            get { return X05_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X06_Obj { get; private set; }
        public bool X06
        {
            get { return X06_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X07_Obj { get; private set; }
        public bool X07
        {
            get { return X07_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Example of GetPortOffset("X08"). The X08 property exists, the name starts with X, and
        /// the method returns PortOffset["X08_Obj"] if that key is present.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X08_Obj { get; private set; }
        /// <summary>
        /// Reads input 8 through X08_Obj.Value. The port object was built with index 8 and
        /// m_pInPortAttributes + 8.
        /// </summary>
        public bool X08
        {
            get { return X08_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X09_Obj { get; private set; }
        public bool X09
        {
            get { return X09_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X10_Obj { get; private set; }
        /// <summary>
        /// First input whose two-digit number has no zero padding. "X10" exists; a padded "X010"
        /// matches no property, so GetPortOffset("X010") returns -1.
        /// </summary>
        public bool X10
        {
            get { return X10_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X11_Obj { get; private set; }
        public bool X11
        {
            get { return X11_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X12_Obj { get; private set; }
        public bool X12
        {
            get { return X12_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X13_Obj { get; private set; }
        public bool X13
        {
            get { return X13_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X14_Obj { get; private set; }
        public bool X14
        {
            get { return X14_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X15_Obj { get; private set; }
        public bool X15
        {
            get { return X15_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// GetBitPort("X16") reads the property X16_Obj and returns this InBitPort as a BitPort.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X16_Obj { get; private set; }
        /// <summary>
        /// Returns X16_Obj.Value. X16_Obj and X16 share the number 16, and the constructor gives
        /// X16_Obj index 16, so name, index and attribute element line up.
        /// </summary>
        public bool X16
        {
            get { return X16_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X17_Obj { get; private set; }
        public bool X17
        {
            get { return X17_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X18_Obj { get; private set; }
        public bool X18
        {
            get { return X18_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X19_Obj { get; private set; }
        public bool X19
        {
            get { return X19_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X20_Obj { get; private set; }
        public bool X20
        {
            get { return X20_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X21_Obj { get; private set; }
        public bool X21
        {
            get { return X21_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X22_Obj { get; private set; }
        public bool X22
        {
            get { return X22_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X23_Obj { get; private set; }
        public bool X23
        {
            get { return X23_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// SetPortEmulate("X24_Obj", EMULATE_ON) sets X24_Obj.Emulate to true.
        /// SetPortEmulate("X24", EMULATE_ON) fails instead, because X24 is the bool below and its
        /// boxed value cannot be cast to BitPort.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X24_Obj { get; private set; }
        /// <summary>
        /// Reads input 24. Emulate changes made through SetPortEmulate act on X24_Obj, and this
        /// getter only returns X24_Obj.Value, so whether an override shows up here depends on
        /// InBitPort.
        /// </summary>
        public bool X24
        {
            get { return X24_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X25_Obj { get; private set; }
        public bool X25
        {
            get { return X25_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X26_Obj { get; private set; }
        public bool X26
        {
            get { return X26_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X27_Obj { get; private set; }
        public bool X27
        {
            get { return X27_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X28_Obj { get; private set; }
        public bool X28
        {
            get { return X28_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X29_Obj { get; private set; }
        public bool X29
        {
            get { return X29_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X30_Obj { get; private set; }
        public bool X30
        {
            get { return X30_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X31_Obj { get; private set; }
        public bool X31
        {
            get { return X31_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Bound in the constructor to element 32 of the attribute block, with index 32.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X32_Obj { get; private set; }
        /// <summary>
        /// Bool view of input 32. Outside this class it can only be read, because its setter is
        /// private.
        /// </summary>
        public bool X32
        {
            get { return X32_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X33_Obj { get; private set; }
        public bool X33
        {
            get { return X33_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X34_Obj { get; private set; }
        public bool X34
        {
            get { return X34_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X35_Obj { get; private set; }
        public bool X35
        {
            get { return X35_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X36_Obj { get; private set; }
        public bool X36
        {
            get { return X36_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X37_Obj { get; private set; }
        public bool X37
        {
            get { return X37_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X38_Obj { get; private set; }
        public bool X38
        {
            get { return X38_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X39_Obj { get; private set; }
        public bool X39
        {
            get { return X39_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Carries the same attribute flags as every other input. Changing the flags on one line
        /// affects only that port's metadata, not the others.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X40_Obj { get; private set; }
        /// <summary>
        /// Returns X40_Obj.Value on each call.
        /// </summary>
        public bool X40
        {
            get { return X40_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X41_Obj { get; private set; }
        public bool X41
        {
            get { return X41_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X42_Obj { get; private set; }
        public bool X42
        {
            get { return X42_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X43_Obj { get; private set; }
        public bool X43
        {
            get { return X43_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X44_Obj { get; private set; }
        public bool X44
        {
            get { return X44_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X45_Obj { get; private set; }
        public bool X45
        {
            get { return X45_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X46_Obj { get; private set; }
        public bool X46
        {
            get { return X46_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X47_Obj { get; private set; }
        public bool X47
        {
            get { return X47_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// SetPortEmulate("X48_Obj", EMULATE_NULL) sets X48_Obj.Emulate back to null, clearing any
        /// earlier true or false.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X48_Obj { get; private set; }
        /// <summary>
        /// Reads input 48 through its port object.
        /// </summary>
        public bool X48
        {
            get { return X48_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X49_Obj { get; private set; }
        public bool X49
        {
            get { return X49_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X50_Obj { get; private set; }
        public bool X50
        {
            get { return X50_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X51_Obj { get; private set; }
        public bool X51
        {
            get { return X51_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X52_Obj { get; private set; }
        public bool X52
        {
            get { return X52_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X53_Obj { get; private set; }
        public bool X53
        {
            get { return X53_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X54_Obj { get; private set; }
        public bool X54
        {
            get { return X54_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X55_Obj { get; private set; }
        public bool X55
        {
            get { return X55_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Within the shown code, SetPortEmulate with "X56_Obj" is the only member that changes
        /// X56_Obj's state after construction.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X56_Obj { get; private set; }
        /// <summary>
        /// Assigning X56 from outside this class does not compile, because the setter is private.
        /// </summary>
        public bool X56
        {
            get { return X56_Obj.Value; }
            // The empty body means that assigning X56 from inside the class still leaves
            // X56_Obj.Value untouched.
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X57_Obj { get; private set; }
        public bool X57
        {
            get { return X57_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X58_Obj { get; private set; }
        public bool X58
        {
            get { return X58_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X59_Obj { get; private set; }
        public bool X59
        {
            get { return X59_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X60_Obj { get; private set; }
        public bool X60
        {
            get { return X60_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X61_Obj { get; private set; }
        public bool X61
        {
            get { return X61_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X62_Obj { get; private set; }
        public bool X62
        {
            get { return X62_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X63_Obj { get; private set; }
        public bool X63
        {
            get { return X63_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// GetPortOffset("X64_Obj") passes the property check, because X64_Obj is itself a
        /// property. It then looks up the key "X64_Obj_Obj", so it returns -1 unless PortOffset
        /// holds that exact key.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X64_Obj { get; private set; }
        /// <summary>
        /// Bool view of input 64, built with index 64 and pointer m_pInPortAttributes + 64.
        /// </summary>
        public bool X64
        {
            get { return X64_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X65_Obj { get; private set; }
        public bool X65
        {
            get { return X65_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X66_Obj { get; private set; }
        public bool X66
        {
            get { return X66_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X67_Obj { get; private set; }
        public bool X67
        {
            get { return X67_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X68_Obj { get; private set; }
        public bool X68
        {
            get { return X68_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X69_Obj { get; private set; }
        public bool X69
        {
            get { return X69_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X70_Obj { get; private set; }
        public bool X70
        {
            get { return X70_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X71_Obj { get; private set; }
        public bool X71
        {
            get { return X71_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// GetPortOffset("x72") returns -1. The reflection lookup is case-sensitive, and no
        /// property is named with a lower-case x.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X72_Obj { get; private set; }
        /// <summary>
        /// Returns X72_Obj.Value.
        /// </summary>
        public bool X72
        {
            get { return X72_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X73_Obj { get; private set; }
        public bool X73
        {
            get { return X73_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X74_Obj { get; private set; }
        public bool X74
        {
            get { return X74_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X75_Obj { get; private set; }
        public bool X75
        {
            get { return X75_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X76_Obj { get; private set; }
        public bool X76
        {
            get { return X76_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X77_Obj { get; private set; }
        public bool X77
        {
            get { return X77_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X78_Obj { get; private set; }
        public bool X78
        {
            get { return X78_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X79_Obj { get; private set; }
        public bool X79
        {
            get { return X79_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Index 80 and element 80 of the attribute block. The name string passed to the
        /// constructor is "X80_Obj", the same as this property.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X80_Obj { get; private set; }
        /// <summary>
        /// Bool view of input 80.
        /// </summary>
        public bool X80
        {
            get { return X80_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X81_Obj { get; private set; }
        public bool X81
        {
            get { return X81_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X82_Obj { get; private set; }
        public bool X82
        {
            get { return X82_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X83_Obj { get; private set; }
        public bool X83
        {
            get { return X83_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X84_Obj { get; private set; }
        public bool X84
        {
            get { return X84_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X85_Obj { get; private set; }
        public bool X85
        {
            get { return X85_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X86_Obj { get; private set; }
        public bool X86
        {
            get { return X86_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X87_Obj { get; private set; }
        public bool X87
        {
            get { return X87_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// GetBitPort("X88") appends "_Obj", finds this property and returns its InBitPort.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X88_Obj { get; private set; }
        /// <summary>
        /// Reads input 88.
        /// </summary>
        public bool X88
        {
            get { return X88_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X89_Obj { get; private set; }
        public bool X89
        {
            get { return X89_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X90_Obj { get; private set; }
        public bool X90
        {
            get { return X90_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X91_Obj { get; private set; }
        public bool X91
        {
            get { return X91_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X92_Obj { get; private set; }
        public bool X92
        {
            get { return X92_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X93_Obj { get; private set; }
        public bool X93
        {
            get { return X93_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X94_Obj { get; private set; }
        public bool X94
        {
            get { return X94_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X95_Obj { get; private set; }
        public bool X95
        {
            get { return X95_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Constructed with index 96 and m_pInPortAttributes + 96.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X96_Obj { get; private set; }
        /// <summary>
        /// Returns X96_Obj.Value.
        /// </summary>
        public bool X96
        {
            get { return X96_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X97_Obj { get; private set; }
        public bool X97
        {
            get { return X97_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X98_Obj { get; private set; }
        public bool X98
        {
            get { return X98_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Last two-digit input port object.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X99_Obj { get; private set; }
        /// <summary>
        /// Bool view of input 99. GetPortOffset("X99") looks up the key "X99_Obj".
        /// </summary>
        public bool X99
        {
            get { return X99_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// First three-digit input port object. GetBitPort("X100") reaches it through the property
        /// name "X100_Obj".
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X100_Obj { get; private set; }
        /// <summary>
        /// Bool view of input 100, built with index 100 and element 100.
        /// </summary>
        public bool X100
        {
            get { return X100_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X101_Obj { get; private set; }
        public bool X101
        {
            get { return X101_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X102_Obj { get; private set; }
        public bool X102
        {
            get { return X102_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X103_Obj { get; private set; }
        public bool X103
        {
            get { return X103_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X104_Obj { get; private set; }
        public bool X104
        {
            get { return X104_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X105_Obj { get; private set; }
        public bool X105
        {
            get { return X105_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X106_Obj { get; private set; }
        public bool X106
        {
            get { return X106_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X107_Obj { get; private set; }
        public bool X107
        {
            get { return X107_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X108_Obj { get; private set; }
        public bool X108
        {
            get { return X108_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X109_Obj { get; private set; }
        public bool X109
        {
            get { return X109_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X110_Obj { get; private set; }
        public bool X110
        {
            get { return X110_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X111_Obj { get; private set; }
        public bool X111
        {
            get { return X111_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// SetPortEmulate("X112_Obj", …) finds this property. Any mode other than EMULATE_NULL or
        /// EMULATE_ON leaves Emulate set to false.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X112_Obj { get; private set; }
        /// <summary>
        /// Reads input 112.
        /// </summary>
        public bool X112
        {
            get { return X112_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X113_Obj { get; private set; }
        public bool X113
        {
            get { return X113_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X114_Obj { get; private set; }
        public bool X114
        {
            get { return X114_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X115_Obj { get; private set; }
        public bool X115
        {
            get { return X115_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X116_Obj { get; private set; }
        public bool X116
        {
            get { return X116_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X117_Obj { get; private set; }
        public bool X117
        {
            get { return X117_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X118_Obj { get; private set; }
        public bool X118
        {
            get { return X118_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X119_Obj { get; private set; }
        public bool X119
        {
            get { return X119_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Index 120 and pointer m_pInPortAttributes + 120.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X120_Obj { get; private set; }
        /// <summary>
        /// Returns X120_Obj.Value.
        /// </summary>
        public bool X120
        {
            get { return X120_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X121_Obj { get; private set; }
        public bool X121
        {
            get { return X121_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X122_Obj { get; private set; }
        public bool X122
        {
            get { return X122_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X123_Obj { get; private set; }
        public bool X123
        {
            get { return X123_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X124_Obj { get; private set; }
        public bool X124
        {
            get { return X124_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X125_Obj { get; private set; }
        public bool X125
        {
            get { return X125_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X126_Obj { get; private set; }
        public bool X126
        {
            get { return X126_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X127_Obj { get; private set; }
        public bool X127
        {
            get { return X127_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Input 128, with index 128 and element 128. Its name "X128_Obj" is the key GetPortOffset
        /// uses for "X128".
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X128_Obj { get; private set; }
        /// <summary>
        /// Bool view of input 128.
        /// </summary>
        public bool X128
        {
            get { return X128_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X129_Obj { get; private set; }
        public bool X129
        {
            get { return X129_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X130_Obj { get; private set; }
        public bool X130
        {
            get { return X130_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X131_Obj { get; private set; }
        public bool X131
        {
            get { return X131_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X132_Obj { get; private set; }
        public bool X132
        {
            get { return X132_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X133_Obj { get; private set; }
        public bool X133
        {
            get { return X133_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X134_Obj { get; private set; }
        public bool X134
        {
            get { return X134_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X135_Obj { get; private set; }
        public bool X135
        {
            get { return X135_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// GetBitPort("X136") returns this port. GetBitPort("X136_Obj") throws the wrapped
        /// exception, because no property is named "X136_Obj_Obj".
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X136_Obj { get; private set; }
        /// <summary>
        /// Reads input 136.
        /// </summary>
        public bool X136
        {
            get { return X136_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X137_Obj { get; private set; }
        public bool X137
        {
            get { return X137_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X138_Obj { get; private set; }
        public bool X138
        {
            get { return X138_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X139_Obj { get; private set; }
        public bool X139
        {
            get { return X139_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X140_Obj { get; private set; }
        public bool X140
        {
            get { return X140_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X141_Obj { get; private set; }
        public bool X141
        {
            get { return X141_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X142_Obj { get; private set; }
        public bool X142
        {
            get { return X142_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X143_Obj { get; private set; }
        public bool X143
        {
            get { return X143_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Built with index 144 and m_pInPortAttributes + 144.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X144_Obj { get; private set; }
        /// <summary>
        /// Returns X144_Obj.Value.
        /// </summary>
        public bool X144
        {
            get { return X144_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X145_Obj { get; private set; }
        public bool X145
        {
            get { return X145_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X146_Obj { get; private set; }
        public bool X146
        {
            get { return X146_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X147_Obj { get; private set; }
        public bool X147
        {
            get { return X147_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X148_Obj { get; private set; }
        public bool X148
        {
            get { return X148_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X149_Obj { get; private set; }
        public bool X149
        {
            get { return X149_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X150_Obj { get; private set; }
        public bool X150
        {
            get { return X150_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X151_Obj { get; private set; }
        public bool X151
        {
            get { return X151_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// SetPortEmulate("X152_Obj", EMULATE_ON) sets Emulate to true; a later call with
        /// EMULATE_NULL clears it to null again.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X152_Obj { get; private set; }
        /// <summary>
        /// Bool view of input 152.
        /// </summary>
        public bool X152
        {
            get { return X152_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X153_Obj { get; private set; }
        public bool X153
        {
            get { return X153_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X154_Obj { get; private set; }
        public bool X154
        {
            get { return X154_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X155_Obj { get; private set; }
        public bool X155
        {
            get { return X155_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X156_Obj { get; private set; }
        public bool X156
        {
            get { return X156_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X157_Obj { get; private set; }
        public bool X157
        {
            get { return X157_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X158_Obj { get; private set; }
        public bool X158
        {
            get { return X158_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X159_Obj { get; private set; }
        public bool X159
        {
            get { return X159_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Input 160, with index 160 and element 160.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X160_Obj { get; private set; }
        /// <summary>
        /// Returns X160_Obj.Value.
        /// </summary>
        public bool X160
        {
            get { return X160_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X161_Obj { get; private set; }
        public bool X161
        {
            get { return X161_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X162_Obj { get; private set; }
        public bool X162
        {
            get { return X162_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X163_Obj { get; private set; }
        public bool X163
        {
            get { return X163_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X164_Obj { get; private set; }
        public bool X164
        {
            get { return X164_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X165_Obj { get; private set; }
        public bool X165
        {
            get { return X165_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X166_Obj { get; private set; }
        public bool X166
        {
            get { return X166_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X167_Obj { get; private set; }
        public bool X167
        {
            get { return X167_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// GetPortOffset("X168") returns PortOffset["X168_Obj"] when that key exists, otherwise -1.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X168_Obj { get; private set; }
        /// <summary>
        /// Reads input 168.
        /// </summary>
        public bool X168
        {
            get { return X168_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X169_Obj { get; private set; }
        public bool X169
        {
            get { return X169_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X170_Obj { get; private set; }
        public bool X170
        {
            get { return X170_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X171_Obj { get; private set; }
        public bool X171
        {
            get { return X171_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X172_Obj { get; private set; }
        public bool X172
        {
            get { return X172_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X173_Obj { get; private set; }
        public bool X173
        {
            get { return X173_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X174_Obj { get; private set; }
        public bool X174
        {
            get { return X174_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X175_Obj { get; private set; }
        public bool X175
        {
            get { return X175_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Constructed with index 176 and pointer m_pInPortAttributes + 176.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X176_Obj { get; private set; }
        /// <summary>
        /// Bool view of input 176.
        /// </summary>
        public bool X176
        {
            get { return X176_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X177_Obj { get; private set; }
        public bool X177
        {
            get { return X177_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X178_Obj { get; private set; }
        public bool X178
        {
            get { return X178_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X179_Obj { get; private set; }
        public bool X179
        {
            get { return X179_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X180_Obj { get; private set; }
        public bool X180
        {
            get { return X180_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X181_Obj { get; private set; }
        public bool X181
        {
            get { return X181_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X182_Obj { get; private set; }
        public bool X182
        {
            get { return X182_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X183_Obj { get; private set; }
        public bool X183
        {
            get { return X183_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Index 184 and element 184 of the attribute block.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X184_Obj { get; private set; }
        /// <summary>
        /// Returns X184_Obj.Value.
        /// </summary>
        public bool X184
        {
            get { return X184_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X185_Obj { get; private set; }
        public bool X185
        {
            get { return X185_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X186_Obj { get; private set; }
        public bool X186
        {
            get { return X186_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X187_Obj { get; private set; }
        public bool X187
        {
            get { return X187_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X188_Obj { get; private set; }
        public bool X188
        {
            get { return X188_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X189_Obj { get; private set; }
        public bool X189
        {
            get { return X189_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X190_Obj { get; private set; }
        public bool X190
        {
            get { return X190_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X191_Obj { get; private set; }
        public bool X191
        {
            get { return X191_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// GetBitPort("X192") reads this property by reflection and casts the result to BitPort.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X192_Obj { get; private set; }
        /// <summary>
        /// Reads input 192.
        /// </summary>
        public bool X192
        {
            get { return X192_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X193_Obj { get; private set; }
        public bool X193
        {
            get { return X193_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X194_Obj { get; private set; }
        public bool X194
        {
            get { return X194_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X195_Obj { get; private set; }
        public bool X195
        {
            get { return X195_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X196_Obj { get; private set; }
        public bool X196
        {
            get { return X196_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X197_Obj { get; private set; }
        public bool X197
        {
            get { return X197_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X198_Obj { get; private set; }
        public bool X198
        {
            get { return X198_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X199_Obj { get; private set; }
        public bool X199
        {
            get { return X199_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Input 200, with index 200 and element 200.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X200_Obj { get; private set; }
        /// <summary>
        /// Bool view of input 200.
        /// </summary>
        public bool X200
        {
            get { return X200_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X201_Obj { get; private set; }
        public bool X201
        {
            get { return X201_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X202_Obj { get; private set; }
        public bool X202
        {
            get { return X202_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X203_Obj { get; private set; }
        public bool X203
        {
            get { return X203_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X204_Obj { get; private set; }
        public bool X204
        {
            get { return X204_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X205_Obj { get; private set; }
        public bool X205
        {
            get { return X205_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X206_Obj { get; private set; }
        public bool X206
        {
            get { return X206_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X207_Obj { get; private set; }
        public bool X207
        {
            get { return X207_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// SetPortEmulate("X208", …) fails because it names the bool property below; "X208_Obj" is
        /// the accepted form.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X208_Obj { get; private set; }
        /// <summary>
        /// Returns X208_Obj.Value.
        /// </summary>
        public bool X208
        {
            get { return X208_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X209_Obj { get; private set; }
        public bool X209
        {
            get { return X209_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X210_Obj { get; private set; }
        public bool X210
        {
            get { return X210_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X211_Obj { get; private set; }
        public bool X211
        {
            get { return X211_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X212_Obj { get; private set; }
        public bool X212
        {
            get { return X212_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X213_Obj { get; private set; }
        public bool X213
        {
            get { return X213_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X214_Obj { get; private set; }
        public bool X214
        {
            get { return X214_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X215_Obj { get; private set; }
        public bool X215
        {
            get { return X215_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Built with index 216 and m_pInPortAttributes + 216.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X216_Obj { get; private set; }
        /// <summary>
        /// Reads input 216.
        /// </summary>
        public bool X216
        {
            get { return X216_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X217_Obj { get; private set; }
        public bool X217
        {
            get { return X217_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X218_Obj { get; private set; }
        public bool X218
        {
            get { return X218_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X219_Obj { get; private set; }
        public bool X219
        {
            get { return X219_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X220_Obj { get; private set; }
        public bool X220
        {
            get { return X220_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X221_Obj { get; private set; }
        public bool X221
        {
            get { return X221_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X222_Obj { get; private set; }
        public bool X222
        {
            get { return X222_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Highest input, with index 223 and element 223. "X224" matches no property, so
        /// GetPortOffset("X224") returns -1 and GetBitPort("X224") throws the wrapped exception.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X223_Obj { get; private set; }
        /// <summary>
        /// Bool view of the last input.
        /// </summary>
        public bool X223
        {
            // Returns X223_Obj.Value like every other input getter.
            get { return X223_Obj.Value; }
            // Empty private setter, like the other inputs: assigned values are dropped.
            private set { }
        }

        /// <summary>
        /// Output port objects have a public setter, unlike inputs, so any caller can replace
        /// Y00_Obj, and Y00 then reads and writes the replacement. If null is assigned,
        /// GetBitPort("Y00") returns null without throwing, while reading or writing Y00 throws
        /// NullReferenceException.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y00_Obj { get; set; }
        /// <summary>
        /// Bool view of output 0 with a working setter. Writing Y00 = true assigns Y00_Obj.Value =
        /// true, and anything more that follows is up to OutBitPort's Value setter.
        /// </summary>
        public bool Y00
        {
            // Reading returns Y00_Obj.Value rather than a stored copy of the last value assigned
            // here.
            get { return Y00_Obj.Value; }
            // Forwards the assigned value straight to the port object, with no check or conversion
            // in this class.
            set { Y00_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y01_Obj { get; set; }
        public bool Y01
        {
            get { return Y01_Obj.Value; }
            set { Y01_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y02_Obj { get; set; }
        public bool Y02
        {
            get { return Y02_Obj.Value; }
            set { Y02_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y03_Obj { get; set; }
        public bool Y03
        {
            get { return Y03_Obj.Value; }
            set { Y03_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y04_Obj { get; set; }
        public bool Y04
        {
            get { return Y04_Obj.Value; }
            set { Y04_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y05_Obj { get; set; }
        public bool Y05
        {
            get { return Y05_Obj.Value; }
            set { Y05_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y06_Obj { get; set; }
        public bool Y06
        {
            get { return Y06_Obj.Value; }
            set { Y06_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y07_Obj { get; set; }
        public bool Y07
        {
            get { return Y07_Obj.Value; }
            set { Y07_Obj.Value = value; }
        }

        /// <summary>
        /// GetPortOffset("Y08") passes the property check and the Y prefix test, then looks up
        /// PortOffset["Y08_Obj"].
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y08_Obj { get; set; }
        /// <summary>
        /// Bool view of output 8; writing it sets Y08_Obj.Value.
        /// </summary>
        public bool Y08
        {
            get { return Y08_Obj.Value; }
            set { Y08_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y09_Obj { get; set; }
        public bool Y09
        {
            get { return Y09_Obj.Value; }
            set { Y09_Obj.Value = value; }
        }

        /// <summary>
        /// First output whose number is not zero-padded. "Y10" exists; "Y010" does not.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y10_Obj { get; set; }
        /// <summary>
        /// Reads and writes output 10 through Y10_Obj.
        /// </summary>
        public bool Y10
        {
            get { return Y10_Obj.Value; }
            set { Y10_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y11_Obj { get; set; }
        public bool Y11
        {
            get { return Y11_Obj.Value; }
            set { Y11_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y12_Obj { get; set; }
        public bool Y12
        {
            get { return Y12_Obj.Value; }
            set { Y12_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y13_Obj { get; set; }
        public bool Y13
        {
            get { return Y13_Obj.Value; }
            set { Y13_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y14_Obj { get; set; }
        public bool Y14
        {
            get { return Y14_Obj.Value; }
            set { Y14_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y15_Obj { get; set; }
        public bool Y15
        {
            get { return Y15_Obj.Value; }
            set { Y15_Obj.Value = value; }
        }

        /// <summary>
        /// SetPortEmulate("Y16_Obj", EMULATE_ON) sets this output's Emulate to true. The same
        /// method serves inputs and outputs because both are cast to BitPort.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y16_Obj { get; set; }
        /// <summary>
        /// Bool view of output 16.
        /// </summary>
        public bool Y16
        {
            get { return Y16_Obj.Value; }
            // Writes go to whatever object Y16_Obj holds at the moment of the call, which can
            // differ from the one the constructor created if a caller has replaced it.
            set { Y16_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y17_Obj { get; set; }
        public bool Y17
        {
            get { return Y17_Obj.Value; }
            set { Y17_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y18_Obj { get; set; }
        public bool Y18
        {
            get { return Y18_Obj.Value; }
            set { Y18_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y19_Obj { get; set; }
        public bool Y19
        {
            get { return Y19_Obj.Value; }
            set { Y19_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y20_Obj { get; set; }
        public bool Y20
        {
            get { return Y20_Obj.Value; }
            set { Y20_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y21_Obj { get; set; }
        public bool Y21
        {
            get { return Y21_Obj.Value; }
            set { Y21_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y22_Obj { get; set; }
        public bool Y22
        {
            get { return Y22_Obj.Value; }
            set { Y22_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y23_Obj { get; set; }
        public bool Y23
        {
            get { return Y23_Obj.Value; }
            set { Y23_Obj.Value = value; }
        }

        /// <summary>
        /// Constructed with index 24 and a null last argument, so no attribute-block element
        /// belongs to it.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y24_Obj { get; set; }
        /// <summary>
        /// Writing Y24 assigns Y24_Obj.Value; reading it returns Y24_Obj.Value.
        /// </summary>
        public bool Y24
        {
            get { return Y24_Obj.Value; }
            set { Y24_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y25_Obj { get; set; }
        public bool Y25
        {
            get { return Y25_Obj.Value; }
            set { Y25_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y26_Obj { get; set; }
        public bool Y26
        {
            get { return Y26_Obj.Value; }
            set { Y26_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y27_Obj { get; set; }
        public bool Y27
        {
            get { return Y27_Obj.Value; }
            set { Y27_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y28_Obj { get; set; }
        public bool Y28
        {
            get { return Y28_Obj.Value; }
            set { Y28_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y29_Obj { get; set; }
        public bool Y29
        {
            get { return Y29_Obj.Value; }
            set { Y29_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y30_Obj { get; set; }
        public bool Y30
        {
            get { return Y30_Obj.Value; }
            set { Y30_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y31_Obj { get; set; }
        public bool Y31
        {
            get { return Y31_Obj.Value; }
            set { Y31_Obj.Value = value; }
        }

        /// <summary>
        /// GetBitPort("Y32") returns this OutBitPort as a BitPort.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y32_Obj { get; set; }
        /// <summary>
        /// Bool view of output 32.
        /// </summary>
        public bool Y32
        {
            get { return Y32_Obj.Value; }
            set { Y32_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y33_Obj { get; set; }
        public bool Y33
        {
            get { return Y33_Obj.Value; }
            set { Y33_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y34_Obj { get; set; }
        public bool Y34
        {
            get { return Y34_Obj.Value; }
            set { Y34_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y35_Obj { get; set; }
        public bool Y35
        {
            get { return Y35_Obj.Value; }
            set { Y35_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y36_Obj { get; set; }
        public bool Y36
        {
            get { return Y36_Obj.Value; }
            set { Y36_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y37_Obj { get; set; }
        public bool Y37
        {
            get { return Y37_Obj.Value; }
            set { Y37_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y38_Obj { get; set; }
        public bool Y38
        {
            get { return Y38_Obj.Value; }
            set { Y38_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y39_Obj { get; set; }
        public bool Y39
        {
            get { return Y39_Obj.Value; }
            set { Y39_Obj.Value = value; }
        }

        /// <summary>
        /// Replacing Y40_Obj through its public setter also changes what GetBitPort("Y40") returns,
        /// because that method reads this property on every call.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y40_Obj { get; set; }
        /// <summary>
        /// Reads and writes output 40.
        /// </summary>
        public bool Y40
        {
            get { return Y40_Obj.Value; }
            set { Y40_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y41_Obj { get; set; }
        public bool Y41
        {
            get { return Y41_Obj.Value; }
            set { Y41_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y42_Obj { get; set; }
        public bool Y42
        {
            get { return Y42_Obj.Value; }
            set { Y42_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y43_Obj { get; set; }
        public bool Y43
        {
            get { return Y43_Obj.Value; }
            set { Y43_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y44_Obj { get; set; }
        public bool Y44
        {
            get { return Y44_Obj.Value; }
            set { Y44_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y45_Obj { get; set; }
        public bool Y45
        {
            get { return Y45_Obj.Value; }
            set { Y45_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y46_Obj { get; set; }
        public bool Y46
        {
            get { return Y46_Obj.Value; }
            set { Y46_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y47_Obj { get; set; }
        public bool Y47
        {
            get { return Y47_Obj.Value; }
            set { Y47_Obj.Value = value; }
        }

        /// <summary>
        /// SetPortEmulate("Y48_Obj", EMULATE_NULL) sets this port's Emulate to null.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y48_Obj { get; set; }
        /// <summary>
        /// Bool view of output 48.
        /// </summary>
        public bool Y48
        {
            get { return Y48_Obj.Value; }
            set { Y48_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y49_Obj { get; set; }
        public bool Y49
        {
            get { return Y49_Obj.Value; }
            set { Y49_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y50_Obj { get; set; }
        public bool Y50
        {
            get { return Y50_Obj.Value; }
            set { Y50_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y51_Obj { get; set; }
        public bool Y51
        {
            get { return Y51_Obj.Value; }
            set { Y51_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y52_Obj { get; set; }
        public bool Y52
        {
            get { return Y52_Obj.Value; }
            set { Y52_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y53_Obj { get; set; }
        public bool Y53
        {
            get { return Y53_Obj.Value; }
            set { Y53_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y54_Obj { get; set; }
        public bool Y54
        {
            get { return Y54_Obj.Value; }
            set { Y54_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y55_Obj { get; set; }
        public bool Y55
        {
            get { return Y55_Obj.Value; }
            set { Y55_Obj.Value = value; }
        }

        /// <summary>
        /// Index 56, with null passed in place of an attribute pointer.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y56_Obj { get; set; }
        /// <summary>
        /// Assigning Y56 sets Y56_Obj.Value.
        /// </summary>
        public bool Y56
        {
            get { return Y56_Obj.Value; }
            set { Y56_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y57_Obj { get; set; }
        public bool Y57
        {
            get { return Y57_Obj.Value; }
            set { Y57_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y58_Obj { get; set; }
        public bool Y58
        {
            get { return Y58_Obj.Value; }
            set { Y58_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y59_Obj { get; set; }
        public bool Y59
        {
            get { return Y59_Obj.Value; }
            set { Y59_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y60_Obj { get; set; }
        public bool Y60
        {
            get { return Y60_Obj.Value; }
            set { Y60_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y61_Obj { get; set; }
        public bool Y61
        {
            get { return Y61_Obj.Value; }
            set { Y61_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y62_Obj { get; set; }
        public bool Y62
        {
            get { return Y62_Obj.Value; }
            set { Y62_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y63_Obj { get; set; }
        public bool Y63
        {
            get { return Y63_Obj.Value; }
            set { Y63_Obj.Value = value; }
        }

        /// <summary>
        /// GetPortOffset("Y64_Obj") looks up the key "Y64_Obj_Obj" and so returns -1 unless that
        /// exact key exists.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y64_Obj { get; set; }
        /// <summary>
        /// Bool view of output 64.
        /// </summary>
        public bool Y64
        {
            get { return Y64_Obj.Value; }
            set { Y64_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y65_Obj { get; set; }
        public bool Y65
        {
            get { return Y65_Obj.Value; }
            set { Y65_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y66_Obj { get; set; }
        public bool Y66
        {
            get { return Y66_Obj.Value; }
            set { Y66_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y67_Obj { get; set; }
        public bool Y67
        {
            get { return Y67_Obj.Value; }
            set { Y67_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y68_Obj { get; set; }
        public bool Y68
        {
            get { return Y68_Obj.Value; }
            set { Y68_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y69_Obj { get; set; }
        public bool Y69
        {
            get { return Y69_Obj.Value; }
            set { Y69_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y70_Obj { get; set; }
        public bool Y70
        {
            get { return Y70_Obj.Value; }
            set { Y70_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y71_Obj { get; set; }
        public bool Y71
        {
            get { return Y71_Obj.Value; }
            set { Y71_Obj.Value = value; }
        }

        /// <summary>
        /// GetPortOffset("y72") returns -1, because the property match is case-sensitive.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y72_Obj { get; set; }
        /// <summary>
        /// Reads and writes output 72.
        /// </summary>
        public bool Y72
        {
            get { return Y72_Obj.Value; }
            set { Y72_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y73_Obj { get; set; }
        public bool Y73
        {
            get { return Y73_Obj.Value; }
            set { Y73_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y74_Obj { get; set; }
        public bool Y74
        {
            get { return Y74_Obj.Value; }
            set { Y74_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y75_Obj { get; set; }
        public bool Y75
        {
            get { return Y75_Obj.Value; }
            set { Y75_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y76_Obj { get; set; }
        public bool Y76
        {
            get { return Y76_Obj.Value; }
            set { Y76_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y77_Obj { get; set; }
        public bool Y77
        {
            get { return Y77_Obj.Value; }
            set { Y77_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y78_Obj { get; set; }
        public bool Y78
        {
            get { return Y78_Obj.Value; }
            set { Y78_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y79_Obj { get; set; }
        public bool Y79
        {
            get { return Y79_Obj.Value; }
            set { Y79_Obj.Value = value; }
        }

        /// <summary>
        /// Output 80, built with index 80.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y80_Obj { get; set; }
        /// <summary>
        /// Bool view of output 80.
        /// </summary>
        public bool Y80
        {
            get { return Y80_Obj.Value; }
            set { Y80_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y81_Obj { get; set; }
        public bool Y81
        {
            get { return Y81_Obj.Value; }
            set { Y81_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y82_Obj { get; set; }
        public bool Y82
        {
            get { return Y82_Obj.Value; }
            set { Y82_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y83_Obj { get; set; }
        public bool Y83
        {
            get { return Y83_Obj.Value; }
            set { Y83_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y84_Obj { get; set; }
        public bool Y84
        {
            get { return Y84_Obj.Value; }
            set { Y84_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y85_Obj { get; set; }
        public bool Y85
        {
            get { return Y85_Obj.Value; }
            set { Y85_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y86_Obj { get; set; }
        public bool Y86
        {
            get { return Y86_Obj.Value; }
            set { Y86_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y87_Obj { get; set; }
        public bool Y87
        {
            get { return Y87_Obj.Value; }
            set { Y87_Obj.Value = value; }
        }

        /// <summary>
        /// GetBitPort("Y88") appends "_Obj" and returns this port.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y88_Obj { get; set; }
        /// <summary>
        /// Writing Y88 goes to Y88_Obj.Value.
        /// </summary>
        public bool Y88
        {
            get { return Y88_Obj.Value; }
            set { Y88_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y89_Obj { get; set; }
        public bool Y89
        {
            get { return Y89_Obj.Value; }
            set { Y89_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y90_Obj { get; set; }
        public bool Y90
        {
            get { return Y90_Obj.Value; }
            set { Y90_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y91_Obj { get; set; }
        public bool Y91
        {
            get { return Y91_Obj.Value; }
            set { Y91_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y92_Obj { get; set; }
        public bool Y92
        {
            get { return Y92_Obj.Value; }
            set { Y92_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y93_Obj { get; set; }
        public bool Y93
        {
            get { return Y93_Obj.Value; }
            set { Y93_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y94_Obj { get; set; }
        public bool Y94
        {
            get { return Y94_Obj.Value; }
            set { Y94_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y95_Obj { get; set; }
        public bool Y95
        {
            get { return Y95_Obj.Value; }
            set { Y95_Obj.Value = value; }
        }

        /// <summary>
        /// Constructed with index 96 and a null attribute argument.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y96_Obj { get; set; }
        /// <summary>
        /// Bool view of output 96.
        /// </summary>
        public bool Y96
        {
            get { return Y96_Obj.Value; }
            set { Y96_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y97_Obj { get; set; }
        public bool Y97
        {
            get { return Y97_Obj.Value; }
            set { Y97_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y98_Obj { get; set; }
        public bool Y98
        {
            get { return Y98_Obj.Value; }
            set { Y98_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y99_Obj { get; set; }
        public bool Y99
        {
            get { return Y99_Obj.Value; }
            set { Y99_Obj.Value = value; }
        }

        /// <summary>
        /// First three-digit output port object; its key in PortOffset lookups is "Y100_Obj".
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y100_Obj { get; set; }
        /// <summary>
        /// Reads and writes output 100.
        /// </summary>
        public bool Y100
        {
            get { return Y100_Obj.Value; }
            set { Y100_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y101_Obj { get; set; }
        public bool Y101
        {
            get { return Y101_Obj.Value; }
            set { Y101_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y102_Obj { get; set; }
        public bool Y102
        {
            get { return Y102_Obj.Value; }
            set { Y102_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y103_Obj { get; set; }
        public bool Y103
        {
            get { return Y103_Obj.Value; }
            set { Y103_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y104_Obj { get; set; }
        public bool Y104
        {
            get { return Y104_Obj.Value; }
            set { Y104_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y105_Obj { get; set; }
        public bool Y105
        {
            get { return Y105_Obj.Value; }
            set { Y105_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y106_Obj { get; set; }
        public bool Y106
        {
            get { return Y106_Obj.Value; }
            set { Y106_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y107_Obj { get; set; }
        public bool Y107
        {
            get { return Y107_Obj.Value; }
            set { Y107_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y108_Obj { get; set; }
        public bool Y108
        {
            get { return Y108_Obj.Value; }
            set { Y108_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y109_Obj { get; set; }
        public bool Y109
        {
            get { return Y109_Obj.Value; }
            set { Y109_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y110_Obj { get; set; }
        public bool Y110
        {
            get { return Y110_Obj.Value; }
            set { Y110_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y111_Obj { get; set; }
        public bool Y111
        {
            get { return Y111_Obj.Value; }
            set { Y111_Obj.Value = value; }
        }

        /// <summary>
        /// SetPortEmulate("Y112", …) fails because Y112 is the bool below; the method accepts
        /// "Y112_Obj".
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y112_Obj { get; set; }
        /// <summary>
        /// Bool view of output 112.
        /// </summary>
        public bool Y112
        {
            get { return Y112_Obj.Value; }
            set { Y112_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y113_Obj { get; set; }
        public bool Y113
        {
            get { return Y113_Obj.Value; }
            set { Y113_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y114_Obj { get; set; }
        public bool Y114
        {
            get { return Y114_Obj.Value; }
            set { Y114_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y115_Obj { get; set; }
        public bool Y115
        {
            get { return Y115_Obj.Value; }
            set { Y115_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y116_Obj { get; set; }
        public bool Y116
        {
            get { return Y116_Obj.Value; }
            set { Y116_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y117_Obj { get; set; }
        public bool Y117
        {
            get { return Y117_Obj.Value; }
            set { Y117_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y118_Obj { get; set; }
        public bool Y118
        {
            get { return Y118_Obj.Value; }
            set { Y118_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y119_Obj { get; set; }
        public bool Y119
        {
            get { return Y119_Obj.Value; }
            set { Y119_Obj.Value = value; }
        }

        /// <summary>
        /// Output 120, with index 120.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y120_Obj { get; set; }
        /// <summary>
        /// Assigning Y120 sets Y120_Obj.Value.
        /// </summary>
        public bool Y120
        {
            get { return Y120_Obj.Value; }
            set { Y120_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y121_Obj { get; set; }
        public bool Y121
        {
            get { return Y121_Obj.Value; }
            set { Y121_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y122_Obj { get; set; }
        public bool Y122
        {
            get { return Y122_Obj.Value; }
            set { Y122_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y123_Obj { get; set; }
        public bool Y123
        {
            get { return Y123_Obj.Value; }
            set { Y123_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y124_Obj { get; set; }
        public bool Y124
        {
            get { return Y124_Obj.Value; }
            set { Y124_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y125_Obj { get; set; }
        public bool Y125
        {
            get { return Y125_Obj.Value; }
            set { Y125_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y126_Obj { get; set; }
        public bool Y126
        {
            get { return Y126_Obj.Value; }
            set { Y126_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y127_Obj { get; set; }
        public bool Y127
        {
            get { return Y127_Obj.Value; }
            set { Y127_Obj.Value = value; }
        }

        /// <summary>
        /// GetPortOffset("Y128") returns PortOffset["Y128_Obj"] if present, otherwise -1.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y128_Obj { get; set; }
        /// <summary>
        /// Bool view of output 128.
        /// </summary>
        public bool Y128
        {
            get { return Y128_Obj.Value; }
            set { Y128_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y129_Obj { get; set; }
        public bool Y129
        {
            get { return Y129_Obj.Value; }
            set { Y129_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y130_Obj { get; set; }
        public bool Y130
        {
            get { return Y130_Obj.Value; }
            set { Y130_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y131_Obj { get; set; }
        public bool Y131
        {
            get { return Y131_Obj.Value; }
            set { Y131_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y132_Obj { get; set; }
        public bool Y132
        {
            get { return Y132_Obj.Value; }
            set { Y132_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y133_Obj { get; set; }
        public bool Y133
        {
            get { return Y133_Obj.Value; }
            set { Y133_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y134_Obj { get; set; }
        public bool Y134
        {
            get { return Y134_Obj.Value; }
            set { Y134_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y135_Obj { get; set; }
        public bool Y135
        {
            get { return Y135_Obj.Value; }
            set { Y135_Obj.Value = value; }
        }

        /// <summary>
        /// The public setter lets a caller assign a different OutBitPort here. The constructor's
        /// object for index 136 is then no longer reachable through this property.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y136_Obj { get; set; }
        /// <summary>
        /// Reads and writes output 136.
        /// </summary>
        public bool Y136
        {
            get { return Y136_Obj.Value; }
            set { Y136_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y137_Obj { get; set; }
        public bool Y137
        {
            get { return Y137_Obj.Value; }
            set { Y137_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y138_Obj { get; set; }
        public bool Y138
        {
            get { return Y138_Obj.Value; }
            set { Y138_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y139_Obj { get; set; }
        public bool Y139
        {
            get { return Y139_Obj.Value; }
            set { Y139_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y140_Obj { get; set; }
        public bool Y140
        {
            get { return Y140_Obj.Value; }
            set { Y140_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y141_Obj { get; set; }
        public bool Y141
        {
            get { return Y141_Obj.Value; }
            set { Y141_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y142_Obj { get; set; }
        public bool Y142
        {
            get { return Y142_Obj.Value; }
            set { Y142_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y143_Obj { get; set; }
        public bool Y143
        {
            get { return Y143_Obj.Value; }
            set { Y143_Obj.Value = value; }
        }

        /// <summary>
        /// Constructed with index 144 and null.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y144_Obj { get; set; }
        /// <summary>
        /// Bool view of output 144.
        /// </summary>
        public bool Y144
        {
            get { return Y144_Obj.Value; }
            set { Y144_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y145_Obj { get; set; }
        public bool Y145
        {
            get { return Y145_Obj.Value; }
            set { Y145_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y146_Obj { get; set; }
        public bool Y146
        {
            get { return Y146_Obj.Value; }
            set { Y146_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y147_Obj { get; set; }
        public bool Y147
        {
            get { return Y147_Obj.Value; }
            set { Y147_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y148_Obj { get; set; }
        public bool Y148
        {
            get { return Y148_Obj.Value; }
            set { Y148_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y149_Obj { get; set; }
        public bool Y149
        {
            get { return Y149_Obj.Value; }
            set { Y149_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y150_Obj { get; set; }
        public bool Y150
        {
            get { return Y150_Obj.Value; }
            set { Y150_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y151_Obj { get; set; }
        public bool Y151
        {
            get { return Y151_Obj.Value; }
            set { Y151_Obj.Value = value; }
        }

        /// <summary>
        /// SetPortEmulate("Y152_Obj", mode) sets Emulate to false for any mode other than
        /// EMULATE_NULL and EMULATE_ON.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y152_Obj { get; set; }
        /// <summary>
        /// Writing Y152 assigns Y152_Obj.Value.
        /// </summary>
        public bool Y152
        {
            get { return Y152_Obj.Value; }
            set { Y152_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y153_Obj { get; set; }
        public bool Y153
        {
            get { return Y153_Obj.Value; }
            set { Y153_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y154_Obj { get; set; }
        public bool Y154
        {
            get { return Y154_Obj.Value; }
            set { Y154_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y155_Obj { get; set; }
        public bool Y155
        {
            get { return Y155_Obj.Value; }
            set { Y155_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y156_Obj { get; set; }
        public bool Y156
        {
            get { return Y156_Obj.Value; }
            set { Y156_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y157_Obj { get; set; }
        public bool Y157
        {
            get { return Y157_Obj.Value; }
            set { Y157_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y158_Obj { get; set; }
        public bool Y158
        {
            get { return Y158_Obj.Value; }
            set { Y158_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y159_Obj { get; set; }
        public bool Y159
        {
            get { return Y159_Obj.Value; }
            set { Y159_Obj.Value = value; }
        }

        /// <summary>
        /// Output 160, with index 160.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y160_Obj { get; set; }
        /// <summary>
        /// Bool view of output 160.
        /// </summary>
        public bool Y160
        {
            get { return Y160_Obj.Value; }
            set { Y160_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y161_Obj { get; set; }
        public bool Y161
        {
            get { return Y161_Obj.Value; }
            set { Y161_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y162_Obj { get; set; }
        public bool Y162
        {
            get { return Y162_Obj.Value; }
            set { Y162_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y163_Obj { get; set; }
        public bool Y163
        {
            get { return Y163_Obj.Value; }
            set { Y163_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y164_Obj { get; set; }
        public bool Y164
        {
            get { return Y164_Obj.Value; }
            set { Y164_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y165_Obj { get; set; }
        public bool Y165
        {
            get { return Y165_Obj.Value; }
            set { Y165_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y166_Obj { get; set; }
        public bool Y166
        {
            get { return Y166_Obj.Value; }
            set { Y166_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y167_Obj { get; set; }
        public bool Y167
        {
            get { return Y167_Obj.Value; }
            set { Y167_Obj.Value = value; }
        }

        /// <summary>
        /// GetBitPort("Y168") returns this port object.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y168_Obj { get; set; }
        /// <summary>
        /// Reads and writes output 168.
        /// </summary>
        public bool Y168
        {
            get { return Y168_Obj.Value; }
            set { Y168_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y169_Obj { get; set; }
        public bool Y169
        {
            get { return Y169_Obj.Value; }
            set { Y169_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y170_Obj { get; set; }
        public bool Y170
        {
            get { return Y170_Obj.Value; }
            set { Y170_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y171_Obj { get; set; }
        public bool Y171
        {
            get { return Y171_Obj.Value; }
            set { Y171_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y172_Obj { get; set; }
        public bool Y172
        {
            get { return Y172_Obj.Value; }
            set { Y172_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y173_Obj { get; set; }
        public bool Y173
        {
            get { return Y173_Obj.Value; }
            set { Y173_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y174_Obj { get; set; }
        public bool Y174
        {
            get { return Y174_Obj.Value; }
            set { Y174_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y175_Obj { get; set; }
        public bool Y175
        {
            get { return Y175_Obj.Value; }
            set { Y175_Obj.Value = value; }
        }

        /// <summary>
        /// Constructed with index 176 and a null attribute argument.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y176_Obj { get; set; }
        /// <summary>
        /// Bool view of output 176.
        /// </summary>
        public bool Y176
        {
            get { return Y176_Obj.Value; }
            set { Y176_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y177_Obj { get; set; }
        public bool Y177
        {
            get { return Y177_Obj.Value; }
            set { Y177_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y178_Obj { get; set; }
        public bool Y178
        {
            get { return Y178_Obj.Value; }
            set { Y178_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y179_Obj { get; set; }
        public bool Y179
        {
            get { return Y179_Obj.Value; }
            set { Y179_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y180_Obj { get; set; }
        public bool Y180
        {
            get { return Y180_Obj.Value; }
            set { Y180_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y181_Obj { get; set; }
        public bool Y181
        {
            get { return Y181_Obj.Value; }
            set { Y181_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y182_Obj { get; set; }
        public bool Y182
        {
            get { return Y182_Obj.Value; }
            set { Y182_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y183_Obj { get; set; }
        public bool Y183
        {
            get { return Y183_Obj.Value; }
            set { Y183_Obj.Value = value; }
        }

        /// <summary>
        /// GetPortOffset("Y184") passes the Y prefix test and looks up "Y184_Obj".
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y184_Obj { get; set; }
        /// <summary>
        /// Assigning Y184 sets Y184_Obj.Value.
        /// </summary>
        public bool Y184
        {
            get { return Y184_Obj.Value; }
            set { Y184_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y185_Obj { get; set; }
        public bool Y185
        {
            get { return Y185_Obj.Value; }
            set { Y185_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y186_Obj { get; set; }
        public bool Y186
        {
            get { return Y186_Obj.Value; }
            set { Y186_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y187_Obj { get; set; }
        public bool Y187
        {
            get { return Y187_Obj.Value; }
            set { Y187_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y188_Obj { get; set; }
        public bool Y188
        {
            get { return Y188_Obj.Value; }
            set { Y188_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y189_Obj { get; set; }
        public bool Y189
        {
            get { return Y189_Obj.Value; }
            set { Y189_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y190_Obj { get; set; }
        public bool Y190
        {
            get { return Y190_Obj.Value; }
            set { Y190_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y191_Obj { get; set; }
        public bool Y191
        {
            get { return Y191_Obj.Value; }
            set { Y191_Obj.Value = value; }
        }

        /// <summary>
        /// Output 192, with index 192.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y192_Obj { get; set; }
        /// <summary>
        /// Bool view of output 192.
        /// </summary>
        public bool Y192
        {
            get { return Y192_Obj.Value; }
            set { Y192_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y193_Obj { get; set; }
        public bool Y193
        {
            get { return Y193_Obj.Value; }
            set { Y193_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y194_Obj { get; set; }
        public bool Y194
        {
            get { return Y194_Obj.Value; }
            set { Y194_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y195_Obj { get; set; }
        public bool Y195
        {
            get { return Y195_Obj.Value; }
            set { Y195_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y196_Obj { get; set; }
        public bool Y196
        {
            get { return Y196_Obj.Value; }
            set { Y196_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y197_Obj { get; set; }
        public bool Y197
        {
            get { return Y197_Obj.Value; }
            set { Y197_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y198_Obj { get; set; }
        public bool Y198
        {
            get { return Y198_Obj.Value; }
            set { Y198_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y199_Obj { get; set; }
        public bool Y199
        {
            get { return Y199_Obj.Value; }
            set { Y199_Obj.Value = value; }
        }

        /// <summary>
        /// GetBitPort("Y200") appends "_Obj", finds this property, and returns the OutBitPort built
        /// for index 200.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y200_Obj { get; set; }
        /// <summary>
        /// Reads and writes output 200.
        /// </summary>
        public bool Y200
        {
            get { return Y200_Obj.Value; }
            set { Y200_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y201_Obj { get; set; }
        public bool Y201
        {
            get { return Y201_Obj.Value; }
            set { Y201_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y202_Obj { get; set; }
        public bool Y202
        {
            get { return Y202_Obj.Value; }
            set { Y202_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y203_Obj { get; set; }
        public bool Y203
        {
            get { return Y203_Obj.Value; }
            set { Y203_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y204_Obj { get; set; }
        public bool Y204
        {
            get { return Y204_Obj.Value; }
            set { Y204_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y205_Obj { get; set; }
        public bool Y205
        {
            get { return Y205_Obj.Value; }
            set { Y205_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y206_Obj { get; set; }
        public bool Y206
        {
            get { return Y206_Obj.Value; }
            set { Y206_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y207_Obj { get; set; }
        public bool Y207
        {
            get { return Y207_Obj.Value; }
            set { Y207_Obj.Value = value; }
        }

        /// <summary>
        /// Constructed with index 208 and null.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y208_Obj { get; set; }
        /// <summary>
        /// Bool view of output 208.
        /// </summary>
        public bool Y208
        {
            get { return Y208_Obj.Value; }
            set { Y208_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y209_Obj { get; set; }
        public bool Y209
        {
            get { return Y209_Obj.Value; }
            set { Y209_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y210_Obj { get; set; }
        public bool Y210
        {
            get { return Y210_Obj.Value; }
            set { Y210_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y211_Obj { get; set; }
        public bool Y211
        {
            get { return Y211_Obj.Value; }
            set { Y211_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y212_Obj { get; set; }
        public bool Y212
        {
            get { return Y212_Obj.Value; }
            set { Y212_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y213_Obj { get; set; }
        public bool Y213
        {
            get { return Y213_Obj.Value; }
            set { Y213_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y214_Obj { get; set; }
        public bool Y214
        {
            get { return Y214_Obj.Value; }
            set { Y214_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y215_Obj { get; set; }
        public bool Y215
        {
            get { return Y215_Obj.Value; }
            set { Y215_Obj.Value = value; }
        }

        /// <summary>
        /// SetPortEmulate("Y216_Obj", EMULATE_ON) sets this output's Emulate to true.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y216_Obj { get; set; }
        /// <summary>
        /// Writing Y216 assigns Y216_Obj.Value.
        /// </summary>
        public bool Y216
        {
            get { return Y216_Obj.Value; }
            set { Y216_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y217_Obj { get; set; }
        public bool Y217
        {
            get { return Y217_Obj.Value; }
            set { Y217_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y218_Obj { get; set; }
        public bool Y218
        {
            get { return Y218_Obj.Value; }
            set { Y218_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y219_Obj { get; set; }
        public bool Y219
        {
            get { return Y219_Obj.Value; }
            set { Y219_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y220_Obj { get; set; }
        public bool Y220
        {
            get { return Y220_Obj.Value; }
            set { Y220_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y221_Obj { get; set; }
        public bool Y221
        {
            get { return Y221_Obj.Value; }
            set { Y221_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y222_Obj { get; set; }
        public bool Y222
        {
            get { return Y222_Obj.Value; }
            set { Y222_Obj.Value = value; }
        }

        /// <summary>
        /// Highest output, with index 223. "Y224" matches no property, so GetPortOffset returns -1
        /// for it and GetBitPort throws the wrapped exception.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y223_Obj { get; set; }
        /// <summary>
        /// Bool view of the last output.
        /// </summary>
        public bool Y223
        {
            // Returns Y223_Obj.Value, and throws NullReferenceException if a caller has set
            // Y223_Obj to null.
            get { return Y223_Obj.Value; }
            // Forwards the value to Y223_Obj.Value, like every other output setter.
            set { Y223_Obj.Value = value; }
        }
    }
}
