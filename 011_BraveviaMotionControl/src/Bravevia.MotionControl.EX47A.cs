/*
 * Adapts a panel device to the motion-control Controller model by exposing its I/O as properties
 * that reflection can find. The constructor creates 80 input bit ports, 80 output bit ports and
 * three input analog ports. Each bit port is bound to an index between 0x10 and 0x5f, and input
 * ports also get an attribute slot at the same index from the inherited m_pInPortAttributes
 * pointer. Every bit port is reachable two ways: through a *_Obj property holding the port object,
 * and through a bool property that reads or writes its Value. GetBitPort, GetPortOffset and
 * SetPortEmulate find ports by building a property name and looking it up on the runtime type, so
 * renaming any property changes which names those methods accept.
 */
namespace Bravevia.MotionControl
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The attribute carries the identifier "EX47A", the library name "Panel.dll", the full type
    /// name and ControllerType.Panel. It also carries a Chinese and an English display name, which
    /// both read "panel adapter", and a trailing true flag. The identifier and the full type name
    /// must match the class as declared here, so keep them in step with any rename of the class or
    /// its namespace.
    /// </summary>
    [ControllerSubClass("EX47A", "Panel.dll", "Bravevia.MotionControl.EX47A", ControllerType.Panel, "面板适配器", "Panel Adaptor", true)]
    public class EX47A : Controller
    {
        private const string INMAP_CIPHER = "..4###.........";
        private const string OUTMAP_CIPHER = "............";
        /// <summary>
        /// Backing store for PortPrefixBases. It stays null until that property is first read, and
        /// is then filled once and reused for the life of the process, because it is static.
        /// </summary>
        private static Dictionary<string, int> portPrefixBases;

        /// <summary>
        /// Builds every port object up front, so none of the *_Obj properties is null after
        /// construction unless a caller later replaces one of the public Out*_Obj setters. The base
        /// constructor runs before this body, so m_pInPortAttributes already holds whatever the
        /// base assigned when the input ports take their offsets from it. The method is unsafe only
        /// because of that pointer arithmetic.
        /// </summary>
        public unsafe EX47A(PhoenixBus bus, string name, int CtrlNum) : base(bus, name, CtrlNum, false)
        {
            // The eight Handwheel_Axis inputs take indexes 0x18 to 0x1f (24 to 31), one per axis
            // number. The same index is added to m_pInPortAttributes, so port and attribute slot
            // always line up. For example, Handwheel_Axis3 gets index 0x1b and the pointer
            // m_pInPortAttributes + 0x1b.
            this.Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", -1, -1, 0x18, this.m_pInPortAttributes + 0x18L);
            this.Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", -1, -1, 0x19, this.m_pInPortAttributes + 0x19L);
            // Some offsets carry an L suffix and some do not. Adding an int or a long to a pointer
            // advances it by the same number of elements, so the mix makes no difference to the
            // address each port receives.
            this.Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", -1, -1, 0x1a, this.m_pInPortAttributes + 0x1a);
            this.Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", -1, -1, 0x1b, this.m_pInPortAttributes + 0x1b);
            this.Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", -1, -1, 0x1c, this.m_pInPortAttributes + 0x1c);
            this.Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", -1, -1, 0x1d, this.m_pInPortAttributes + 0x1d);
            // 30 is written in decimal here but continues the run: 30 = 0x1e, between Axis5 at
            // 0x1d and Axis7 at 0x1f.
            this.Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", -1, -1, 30, this.m_pInPortAttributes + 30);
            this.Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", -1, -1, 0x1f, this.m_pInPortAttributes + 0x1f);
            // The eight Handwheel_Ratio inputs sit directly below the axis inputs, at indexes 0x10
            // to 0x17 (16 to 23). Ratio0 is at 0x10 and Ratio7 at 0x17. These are created after
            // the axis ports even though their indexes are lower.
            this.Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", -1, -1, 0x10, this.m_pInPortAttributes + 0x10L);
            this.Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", -1, -1, 0x11, this.m_pInPortAttributes + 0x11L);
            this.Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", -1, -1, 0x12, this.m_pInPortAttributes + 0x12L);
            this.Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", -1, -1, 0x13, this.m_pInPortAttributes + 0x13L);
            // The decimal 20 equals 0x14, keeping Ratio4 in the 0x10–0x17 run.
            this.Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", -1, -1, 20, this.m_pInPortAttributes + 20);
            this.Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", -1, -1, 0x15, this.m_pInPortAttributes + 0x15L);
            this.Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", -1, -1, 0x16, this.m_pInPortAttributes + 0x16L);
            this.Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", -1, -1, 0x17, this.m_pInPortAttributes + 0x17L);
            // The general inputs In16 to In79 follow the handwheel block without a gap. InN is
            // bound to index N + 16: In16 gets 0x20 (32), In40 gets 0x38 (56) and In79 gets 0x5f
            // (95). The whole input range therefore covers 0x10 to 0x5f with no holes and no
            // duplicates.
            this.In16_Obj = new InBitPort(this, "In16_Obj", -1, -1, 0x20, this.m_pInPortAttributes + 0x20L);
            this.In17_Obj = new InBitPort(this, "In17_Obj", -1, -1, 0x21, this.m_pInPortAttributes + 0x21L);
            this.In18_Obj = new InBitPort(this, "In18_Obj", -1, -1, 0x22, this.m_pInPortAttributes + 0x22L);
            this.In19_Obj = new InBitPort(this, "In19_Obj", -1, -1, 0x23, this.m_pInPortAttributes + 0x23L);
            this.In20_Obj = new InBitPort(this, "In20_Obj", -1, -1, 0x24, this.m_pInPortAttributes + 0x24L);
            this.In21_Obj = new InBitPort(this, "In21_Obj", -1, -1, 0x25, this.m_pInPortAttributes + 0x25L);
            this.In22_Obj = new InBitPort(this, "In22_Obj", -1, -1, 0x26, this.m_pInPortAttributes + 0x26L);
            this.In23_Obj = new InBitPort(this, "In23_Obj", -1, -1, 0x27, this.m_pInPortAttributes + 0x27L);
            // The decimal 40 is 0x28, the index for In24 (24 + 16).
            this.In24_Obj = new InBitPort(this, "In24_Obj", -1, -1, 40, this.m_pInPortAttributes + 40);
            this.In25_Obj = new InBitPort(this, "In25_Obj", -1, -1, 0x29, this.m_pInPortAttributes + 0x29L);
            this.In26_Obj = new InBitPort(this, "In26_Obj", -1, -1, 0x2a, this.m_pInPortAttributes + 0x2a);
            this.In27_Obj = new InBitPort(this, "In27_Obj", -1, -1, 0x2b, this.m_pInPortAttributes + 0x2b);
            this.In28_Obj = new InBitPort(this, "In28_Obj", -1, -1, 0x2c, this.m_pInPortAttributes + 0x2c);
            this.In29_Obj = new InBitPort(this, "In29_Obj", -1, -1, 0x2d, this.m_pInPortAttributes + 0x2d);
            this.In30_Obj = new InBitPort(this, "In30_Obj", -1, -1, 0x2e, this.m_pInPortAttributes + 0x2e);
            this.In31_Obj = new InBitPort(this, "In31_Obj", -1, -1, 0x2f, this.m_pInPortAttributes + 0x2f);
            this.In32_Obj = new InBitPort(this, "In32_Obj", -1, -1, 0x30, this.m_pInPortAttributes + 0x30L);
            this.In33_Obj = new InBitPort(this, "In33_Obj", -1, -1, 0x31, this.m_pInPortAttributes + 0x31L);
            // The decimal 50 is 0x32, which fits In34 (34 + 16 = 50).
            this.In34_Obj = new InBitPort(this, "In34_Obj", -1, -1, 50, this.m_pInPortAttributes + 50);
            this.In35_Obj = new InBitPort(this, "In35_Obj", -1, -1, 0x33, this.m_pInPortAttributes + 0x33L);
            this.In36_Obj = new InBitPort(this, "In36_Obj", -1, -1, 0x34, this.m_pInPortAttributes + 0x34L);
            this.In37_Obj = new InBitPort(this, "In37_Obj", -1, -1, 0x35, this.m_pInPortAttributes + 0x35L);
            this.In38_Obj = new InBitPort(this, "In38_Obj", -1, -1, 0x36, this.m_pInPortAttributes + 0x36L);
            this.In39_Obj = new InBitPort(this, "In39_Obj", -1, -1, 0x37, this.m_pInPortAttributes + 0x37L);
            this.In40_Obj = new InBitPort(this, "In40_Obj", -1, -1, 0x38, this.m_pInPortAttributes + 0x38L);
            this.In41_Obj = new InBitPort(this, "In41_Obj", -1, -1, 0x39, this.m_pInPortAttributes + 0x39L);
            this.In42_Obj = new InBitPort(this, "In42_Obj", -1, -1, 0x3a, this.m_pInPortAttributes + 0x3aL);
            this.In43_Obj = new InBitPort(this, "In43_Obj", -1, -1, 0x3b, this.m_pInPortAttributes + 0x3bL);
            // The decimal 60 is 0x3c, which fits In44 (44 + 16 = 60).
            this.In44_Obj = new InBitPort(this, "In44_Obj", -1, -1, 60, this.m_pInPortAttributes + 60);
            this.In45_Obj = new InBitPort(this, "In45_Obj", -1, -1, 0x3d, this.m_pInPortAttributes + 0x3dL);
            this.In46_Obj = new InBitPort(this, "In46_Obj", -1, -1, 0x3e, this.m_pInPortAttributes + 0x3eL);
            this.In47_Obj = new InBitPort(this, "In47_Obj", -1, -1, 0x3f, this.m_pInPortAttributes + 0x3f);
            this.In48_Obj = new InBitPort(this, "In48_Obj", -1, -1, 0x40, this.m_pInPortAttributes + 0x40L);
            this.In49_Obj = new InBitPort(this, "In49_Obj", -1, -1, 0x41, this.m_pInPortAttributes + 0x41L);
            this.In50_Obj = new InBitPort(this, "In50_Obj", -1, -1, 0x42, this.m_pInPortAttributes + 0x42L);
            this.In51_Obj = new InBitPort(this, "In51_Obj", -1, -1, 0x43, this.m_pInPortAttributes + 0x43L);
            this.In52_Obj = new InBitPort(this, "In52_Obj", -1, -1, 0x44, this.m_pInPortAttributes + 0x44L);
            this.In53_Obj = new InBitPort(this, "In53_Obj", -1, -1, 0x45, this.m_pInPortAttributes + 0x45L);
            // The decimal 70 is 0x46, which fits In54 (54 + 16 = 70).
            this.In54_Obj = new InBitPort(this, "In54_Obj", -1, -1, 70, this.m_pInPortAttributes + 70);
            this.In55_Obj = new InBitPort(this, "In55_Obj", -1, -1, 0x47, this.m_pInPortAttributes + 0x47L);
            this.In56_Obj = new InBitPort(this, "In56_Obj", -1, -1, 0x48, this.m_pInPortAttributes + 0x48L);
            this.In57_Obj = new InBitPort(this, "In57_Obj", -1, -1, 0x49, this.m_pInPortAttributes + 0x49L);
            this.In58_Obj = new InBitPort(this, "In58_Obj", -1, -1, 0x4a, this.m_pInPortAttributes + 0x4aL);
            this.In59_Obj = new InBitPort(this, "In59_Obj", -1, -1, 0x4b, this.m_pInPortAttributes + 0x4bL);
            this.In60_Obj = new InBitPort(this, "In60_Obj", -1, -1, 0x4c, this.m_pInPortAttributes + 0x4cL);
            this.In61_Obj = new InBitPort(this, "In61_Obj", -1, -1, 0x4d, this.m_pInPortAttributes + 0x4dL);
            this.In62_Obj = new InBitPort(this, "In62_Obj", -1, -1, 0x4e, this.m_pInPortAttributes + 0x4eL);
            this.In63_Obj = new InBitPort(this, "In63_Obj", -1, -1, 0x4f, this.m_pInPortAttributes + 0x4f);
            // The decimal 80 is 0x50, which fits In64 (64 + 16 = 80).
            this.In64_Obj = new InBitPort(this, "In64_Obj", -1, -1, 80, this.m_pInPortAttributes + 80);
            this.In65_Obj = new InBitPort(this, "In65_Obj", -1, -1, 0x51, this.m_pInPortAttributes + 0x51L);
            this.In66_Obj = new InBitPort(this, "In66_Obj", -1, -1, 0x52, this.m_pInPortAttributes + 0x52L);
            this.In67_Obj = new InBitPort(this, "In67_Obj", -1, -1, 0x53, this.m_pInPortAttributes + 0x53L);
            this.In68_Obj = new InBitPort(this, "In68_Obj", -1, -1, 0x54, this.m_pInPortAttributes + 0x54L);
            this.In69_Obj = new InBitPort(this, "In69_Obj", -1, -1, 0x55, this.m_pInPortAttributes + 0x55L);
            this.In70_Obj = new InBitPort(this, "In70_Obj", -1, -1, 0x56, this.m_pInPortAttributes + 0x56L);
            this.In71_Obj = new InBitPort(this, "In71_Obj", -1, -1, 0x57, this.m_pInPortAttributes + 0x57L);
            this.In72_Obj = new InBitPort(this, "In72_Obj", -1, -1, 0x58, this.m_pInPortAttributes + 0x58L);
            this.In73_Obj = new InBitPort(this, "In73_Obj", -1, -1, 0x59, this.m_pInPortAttributes + 0x59L);
            // The decimal 90 is 0x5a, which fits In74 (74 + 16 = 90).
            this.In74_Obj = new InBitPort(this, "In74_Obj", -1, -1, 90, this.m_pInPortAttributes + 90);
            this.In75_Obj = new InBitPort(this, "In75_Obj", -1, -1, 0x5b, this.m_pInPortAttributes + 0x5bL);
            this.In76_Obj = new InBitPort(this, "In76_Obj", -1, -1, 0x5c, this.m_pInPortAttributes + 0x5cL);
            this.In77_Obj = new InBitPort(this, "In77_Obj", -1, -1, 0x5d, this.m_pInPortAttributes + 0x5dL);
            this.In78_Obj = new InBitPort(this, "In78_Obj", -1, -1, 0x5e, this.m_pInPortAttributes + 0x5eL);
            this.In79_Obj = new InBitPort(this, "In79_Obj", -1, -1, 0x5f, this.m_pInPortAttributes + 0x5fL);
            // Output ports use the same N + 16 rule as the general inputs: Out0 is 0x10, Out24 is
            // 0x28 and Out79 is 0x5f. They pass null where inputs pass an attribute-slot pointer,
            // so no output shares the m_pInPortAttributes table. Output and input indexes overlap
            // numerically (Out8 and Handwheel_Axis0 are both 0x18) but belong to different port
            // kinds.
            this.Out0_Obj = new OutBitPort(this, "Out0_Obj", -1, -1, 0x10, null);
            this.Out1_Obj = new OutBitPort(this, "Out1_Obj", -1, -1, 0x11, null);
            this.Out2_Obj = new OutBitPort(this, "Out2_Obj", -1, -1, 0x12, null);
            this.Out3_Obj = new OutBitPort(this, "Out3_Obj", -1, -1, 0x13, null);
            this.Out4_Obj = new OutBitPort(this, "Out4_Obj", -1, -1, 20, null);
            this.Out5_Obj = new OutBitPort(this, "Out5_Obj", -1, -1, 0x15, null);
            this.Out6_Obj = new OutBitPort(this, "Out6_Obj", -1, -1, 0x16, null);
            this.Out7_Obj = new OutBitPort(this, "Out7_Obj", -1, -1, 0x17, null);
            this.Out8_Obj = new OutBitPort(this, "Out8_Obj", -1, -1, 0x18, null);
            this.Out9_Obj = new OutBitPort(this, "Out9_Obj", -1, -1, 0x19, null);
            this.Out10_Obj = new OutBitPort(this, "Out10_Obj", -1, -1, 0x1a, null);
            this.Out11_Obj = new OutBitPort(this, "Out11_Obj", -1, -1, 0x1b, null);
            this.Out12_Obj = new OutBitPort(this, "Out12_Obj", -1, -1, 0x1c, null);
            this.Out13_Obj = new OutBitPort(this, "Out13_Obj", -1, -1, 0x1d, null);
            // The decimal 30 is 0x1e, which fits Out14 (14 + 16 = 30).
            this.Out14_Obj = new OutBitPort(this, "Out14_Obj", -1, -1, 30, null);
            this.Out15_Obj = new OutBitPort(this, "Out15_Obj", -1, -1, 0x1f, null);
            this.Out16_Obj = new OutBitPort(this, "Out16_Obj", -1, -1, 0x20, null);
            this.Out17_Obj = new OutBitPort(this, "Out17_Obj", -1, -1, 0x21, null);
            this.Out18_Obj = new OutBitPort(this, "Out18_Obj", -1, -1, 0x22, null);
            this.Out19_Obj = new OutBitPort(this, "Out19_Obj", -1, -1, 0x23, null);
            this.Out20_Obj = new OutBitPort(this, "Out20_Obj", -1, -1, 0x24, null);
            this.Out21_Obj = new OutBitPort(this, "Out21_Obj", -1, -1, 0x25, null);
            this.Out22_Obj = new OutBitPort(this, "Out22_Obj", -1, -1, 0x26, null);
            this.Out23_Obj = new OutBitPort(this, "Out23_Obj", -1, -1, 0x27, null);
            // The decimal 40 is 0x28, which fits Out24 (24 + 16 = 40).
            this.Out24_Obj = new OutBitPort(this, "Out24_Obj", -1, -1, 40, null);
            this.Out25_Obj = new OutBitPort(this, "Out25_Obj", -1, -1, 0x29, null);
            this.Out26_Obj = new OutBitPort(this, "Out26_Obj", -1, -1, 0x2a, null);
            this.Out27_Obj = new OutBitPort(this, "Out27_Obj", -1, -1, 0x2b, null);
            this.Out28_Obj = new OutBitPort(this, "Out28_Obj", -1, -1, 0x2c, null);
            this.Out29_Obj = new OutBitPort(this, "Out29_Obj", -1, -1, 0x2d, null);
            this.Out30_Obj = new OutBitPort(this, "Out30_Obj", -1, -1, 0x2e, null);
            this.Out31_Obj = new OutBitPort(this, "Out31_Obj", -1, -1, 0x2f, null);
            this.Out32_Obj = new OutBitPort(this, "Out32_Obj", -1, -1, 0x30, null);
            this.Out33_Obj = new OutBitPort(this, "Out33_Obj", -1, -1, 0x31, null);
            this.Out34_Obj = new OutBitPort(this, "Out34_Obj", -1, -1, 50, null);
            this.Out35_Obj = new OutBitPort(this, "Out35_Obj", -1, -1, 0x33, null);
            this.Out36_Obj = new OutBitPort(this, "Out36_Obj", -1, -1, 0x34, null);
            this.Out37_Obj = new OutBitPort(this, "Out37_Obj", -1, -1, 0x35, null);
            this.Out38_Obj = new OutBitPort(this, "Out38_Obj", -1, -1, 0x36, null);
            this.Out39_Obj = new OutBitPort(this, "Out39_Obj", -1, -1, 0x37, null);
            this.Out40_Obj = new OutBitPort(this, "Out40_Obj", -1, -1, 0x38, null);
            this.Out41_Obj = new OutBitPort(this, "Out41_Obj", -1, -1, 0x39, null);
            this.Out42_Obj = new OutBitPort(this, "Out42_Obj", -1, -1, 0x3a, null);
            this.Out43_Obj = new OutBitPort(this, "Out43_Obj", -1, -1, 0x3b, null);
            // The decimal 60 is 0x3c, which fits Out44 (44 + 16 = 60).
            this.Out44_Obj = new OutBitPort(this, "Out44_Obj", -1, -1, 60, null);
            this.Out45_Obj = new OutBitPort(this, "Out45_Obj", -1, -1, 0x3d, null);
            this.Out46_Obj = new OutBitPort(this, "Out46_Obj", -1, -1, 0x3e, null);
            this.Out47_Obj = new OutBitPort(this, "Out47_Obj", -1, -1, 0x3f, null);
            this.Out48_Obj = new OutBitPort(this, "Out48_Obj", -1, -1, 0x40, null);
            this.Out49_Obj = new OutBitPort(this, "Out49_Obj", -1, -1, 0x41, null);
            this.Out50_Obj = new OutBitPort(this, "Out50_Obj", -1, -1, 0x42, null);
            this.Out51_Obj = new OutBitPort(this, "Out51_Obj", -1, -1, 0x43, null);
            this.Out52_Obj = new OutBitPort(this, "Out52_Obj", -1, -1, 0x44, null);
            this.Out53_Obj = new OutBitPort(this, "Out53_Obj", -1, -1, 0x45, null);
            this.Out54_Obj = new OutBitPort(this, "Out54_Obj", -1, -1, 70, null);
            this.Out55_Obj = new OutBitPort(this, "Out55_Obj", -1, -1, 0x47, null);
            this.Out56_Obj = new OutBitPort(this, "Out56_Obj", -1, -1, 0x48, null);
            this.Out57_Obj = new OutBitPort(this, "Out57_Obj", -1, -1, 0x49, null);
            this.Out58_Obj = new OutBitPort(this, "Out58_Obj", -1, -1, 0x4a, null);
            this.Out59_Obj = new OutBitPort(this, "Out59_Obj", -1, -1, 0x4b, null);
            this.Out60_Obj = new OutBitPort(this, "Out60_Obj", -1, -1, 0x4c, null);
            this.Out61_Obj = new OutBitPort(this, "Out61_Obj", -1, -1, 0x4d, null);
            this.Out62_Obj = new OutBitPort(this, "Out62_Obj", -1, -1, 0x4e, null);
            this.Out63_Obj = new OutBitPort(this, "Out63_Obj", -1, -1, 0x4f, null);
            // The decimal 80 is 0x50, which fits Out64 (64 + 16 = 80).
            this.Out64_Obj = new OutBitPort(this, "Out64_Obj", -1, -1, 80, null);
            this.Out65_Obj = new OutBitPort(this, "Out65_Obj", -1, -1, 0x51, null);
            this.Out66_Obj = new OutBitPort(this, "Out66_Obj", -1, -1, 0x52, null);
            this.Out67_Obj = new OutBitPort(this, "Out67_Obj", -1, -1, 0x53, null);
            this.Out68_Obj = new OutBitPort(this, "Out68_Obj", -1, -1, 0x54, null);
            this.Out69_Obj = new OutBitPort(this, "Out69_Obj", -1, -1, 0x55, null);
            this.Out70_Obj = new OutBitPort(this, "Out70_Obj", -1, -1, 0x56, null);
            this.Out71_Obj = new OutBitPort(this, "Out71_Obj", -1, -1, 0x57, null);
            this.Out72_Obj = new OutBitPort(this, "Out72_Obj", -1, -1, 0x58, null);
            this.Out73_Obj = new OutBitPort(this, "Out73_Obj", -1, -1, 0x59, null);
            this.Out74_Obj = new OutBitPort(this, "Out74_Obj", -1, -1, 90, null);
            this.Out75_Obj = new OutBitPort(this, "Out75_Obj", -1, -1, 0x5b, null);
            this.Out76_Obj = new OutBitPort(this, "Out76_Obj", -1, -1, 0x5c, null);
            this.Out77_Obj = new OutBitPort(this, "Out77_Obj", -1, -1, 0x5d, null);
            this.Out78_Obj = new OutBitPort(this, "Out78_Obj", -1, -1, 0x5e, null);
            this.Out79_Obj = new OutBitPort(this, "Out79_Obj", -1, -1, 0x5f, null);
            // The pulse-count analog input is the first of three analog ports, whose first
            // arguments run 0, 1, 2. Its upper bound 4.294967295E+09 equals 2^32 − 1, the largest
            // unsigned 32-bit value, so its range is the full unsigned 32-bit span. The other two
            // analog ports stop at 10.0.
            this.Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 0, 2, 4, false, 0L, 0L, 0.0, 4.294967295E+09);
            // Handwheel_Ratio_Obj and Handwheel_AxisNo_Obj share the range 0.0 to 10.0 and differ
            // only in their first three arguments. For the three analog ports those arguments are
            // (0, 2, 4), (1, 6, 1) and (2, 7, 1); each second argument equals the previous one
            // plus the previous third (2 + 4 = 6, 6 + 1 = 7).
            this.Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 1, 6, 1, false, 0L, 0L, 0.0, 10.0);
            this.Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 2, 7, 1, false, 0L, 0L, 0.0, 10.0);
        }

        /// <summary>
        /// Returns an entry of the inherited PortOffset dictionary for a port named with an "X" or
        /// "Y" prefix, and -1 in every other case. Callers must therefore treat -1 as "no offset",
        /// not as a valid position.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // GetType on base still returns the runtime type, so the lookup sees this class's
            // public properties and those of any subclass. A null portName makes GetProperty throw
            // ArgumentNullException, which is not caught here.
            if (base.GetType().GetProperty(portName) != null)
            {
                // Both conditions must hold. The name must start with "X" or "Y", and PortOffset
                // must hold the name with "_Obj" appended. For a name "X5", a public property X5
                // must exist and PortOffset must contain "X5_Obj". The test is case-sensitive on
                // the first letter, so "x5" fails.
                if ((portName.StartsWith("X") || portName.StartsWith("Y")) && this.PortOffset.ContainsKey(portName + "_Obj"))
                {
                    return this.PortOffset[portName + "_Obj"];
                }
                // Reached when the property exists but the prefix or the dictionary key does not
                // match. For example, "In16" exists but starts with neither letter, so it returns
                // -1.
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Resolves a bare port name such as "Out3" to its port object by reading the property
        /// "Out3_Obj" through reflection. Callers pass the name without the _Obj suffix; passing
        /// "Out3_Obj" would look for "Out3_Obj_Obj" and fail.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            BitPort value;
            try
            {
                // Every failure is funnelled into the catch. An unknown name makes GetProperty
                // return null, so GetValue throws NullReferenceException. A property whose value
                // is not a BitPort makes the cast throw InvalidCastException.
                value = (BitPort)base.GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception ex) { throw new Exception("设置" + port + "失败，" + ex.Message); }
            // value is assigned only on the success path; every failure leaves the method by the
            // rethrow, so the returned port is never left unset.
            return value;
        }

        /// <summary>
        /// Handwheel bit ports carry true as the second BitPortAttr argument, while In16 to In79
        /// and all outputs carry false there. Any code that filters ports on that flag will see the
        /// handwheel axis and ratio inputs separately from the general I/O.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }

        /// <summary>
        /// Read-only view of the port's current level. Each read goes to Handwheel_Axis0_Obj.Value,
        /// so the result reflects whatever the port object holds at that moment rather than a
        /// cached copy.
        /// </summary>
        public bool Handwheel_Axis0
        {
            get
            {
                return this.Handwheel_Axis0_Obj.Value;
            }
            // The empty private setter keeps the property shaped as get/set for reflection while
            // discarding any write from inside the class. The value can only change through the
            // port object.
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Axis1_Obj { get; private set; }

        public bool Handwheel_Axis1
        {
            get
            {
                return this.Handwheel_Axis1_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Axis2_Obj { get; private set; }

        public bool Handwheel_Axis2
        {
            get
            {
                return this.Handwheel_Axis2_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Axis3_Obj { get; private set; }

        public bool Handwheel_Axis3
        {
            get
            {
                return this.Handwheel_Axis3_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Axis4_Obj { get; private set; }

        public bool Handwheel_Axis4
        {
            get
            {
                return this.Handwheel_Axis4_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Axis5_Obj { get; private set; }

        public bool Handwheel_Axis5
        {
            get
            {
                return this.Handwheel_Axis5_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Axis6_Obj { get; private set; }

        public bool Handwheel_Axis6
        {
            get
            {
                return this.Handwheel_Axis6_Obj.Value;
            }
            private set { }
        }
        /// <summary>
        /// Handwheel_Axis7 is the last axis input, at index 0x1f; the ratio inputs that follow sit
        /// at the lower indexes 0x10 to 0x17.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Axis7_Obj { get; private set; }

        public bool Handwheel_Axis7
        {
            get
            {
                return this.Handwheel_Axis7_Obj.Value;
            }
            private set { }
        }
        /// <summary>
        /// Handwheel_Ratio0 to Handwheel_Ratio7 are single bits, one per index 0x10 to 0x17. They
        /// are separate from the numeric Handwheel_Ratio analog value further down, which is read
        /// as a whole number in the range 0 to 10.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }

        public bool Handwheel_Ratio0
        {
            get
            {
                return this.Handwheel_Ratio0_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Ratio1_Obj { get; private set; }

        public bool Handwheel_Ratio1
        {
            get
            {
                return this.Handwheel_Ratio1_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Ratio2_Obj { get; private set; }

        public bool Handwheel_Ratio2
        {
            get
            {
                return this.Handwheel_Ratio2_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Ratio3_Obj { get; private set; }

        public bool Handwheel_Ratio3
        {
            get
            {
                return this.Handwheel_Ratio3_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Ratio4_Obj { get; private set; }

        public bool Handwheel_Ratio4
        {
            get
            {
                return this.Handwheel_Ratio4_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Ratio5_Obj { get; private set; }

        public bool Handwheel_Ratio5
        {
            get
            {
                return this.Handwheel_Ratio5_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Ratio6_Obj { get; private set; }

        public bool Handwheel_Ratio6
        {
            get
            {
                return this.Handwheel_Ratio6_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Ratio7_Obj { get; private set; }

        public bool Handwheel_Ratio7
        {
            get
            {
                return this.Handwheel_Ratio7_Obj.Value;
            }
            private set { }
        }
        /// <summary>
        /// From here the general inputs use BitPortAttr(false, false, false), differing from the
        /// handwheel block only in the second flag.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In16_Obj { get; private set; }

        /// <summary>
        /// In16 reads index 0x20, the first general input after the handwheel block, and its setter
        /// discards writes like every input.
        /// </summary>
        public bool In16
        {
            get
            {
                return this.In16_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In17_Obj { get; private set; }

        public bool In17
        {
            get
            {
                return this.In17_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In18_Obj { get; private set; }

        public bool In18
        {
            get
            {
                return this.In18_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In19_Obj { get; private set; }

        public bool In19
        {
            get
            {
                return this.In19_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In20_Obj { get; private set; }

        public bool In20
        {
            get
            {
                return this.In20_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In21_Obj { get; private set; }

        public bool In21
        {
            get
            {
                return this.In21_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In22_Obj { get; private set; }

        public bool In22
        {
            get
            {
                return this.In22_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In23_Obj { get; private set; }

        public bool In23
        {
            get
            {
                return this.In23_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In24_Obj { get; private set; }

        public bool In24
        {
            get
            {
                return this.In24_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In25_Obj { get; private set; }

        public bool In25
        {
            get
            {
                return this.In25_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In26_Obj { get; private set; }

        public bool In26
        {
            get
            {
                return this.In26_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In27_Obj { get; private set; }

        public bool In27
        {
            get
            {
                return this.In27_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In28_Obj { get; private set; }

        public bool In28
        {
            get
            {
                return this.In28_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In29_Obj { get; private set; }

        public bool In29
        {
            get
            {
                return this.In29_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In30_Obj { get; private set; }

        public bool In30
        {
            get
            {
                return this.In30_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In31_Obj { get; private set; }

        public bool In31
        {
            get
            {
                return this.In31_Obj.Value;
            }
            private set { }
        }
        /// <summary>
        /// In32 reads index 0x30 (32 + 16 = 48).
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In32_Obj { get; private set; }

        public bool In32
        {
            get
            {
                return this.In32_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In33_Obj { get; private set; }

        public bool In33
        {
            get
            {
                return this.In33_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In34_Obj { get; private set; }

        public bool In34
        {
            get
            {
                return this.In34_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In35_Obj { get; private set; }

        public bool In35
        {
            get
            {
                return this.In35_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In36_Obj { get; private set; }

        public bool In36
        {
            get
            {
                return this.In36_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In37_Obj { get; private set; }

        public bool In37
        {
            get
            {
                return this.In37_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In38_Obj { get; private set; }

        public bool In38
        {
            get
            {
                return this.In38_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In39_Obj { get; private set; }

        public bool In39
        {
            get
            {
                return this.In39_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In40_Obj { get; private set; }

        public bool In40
        {
            get
            {
                return this.In40_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In41_Obj { get; private set; }

        public bool In41
        {
            get
            {
                return this.In41_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In42_Obj { get; private set; }

        public bool In42
        {
            get
            {
                return this.In42_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In43_Obj { get; private set; }

        public bool In43
        {
            get
            {
                return this.In43_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In44_Obj { get; private set; }

        public bool In44
        {
            get
            {
                return this.In44_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In45_Obj { get; private set; }

        public bool In45
        {
            get
            {
                return this.In45_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In46_Obj { get; private set; }

        public bool In46
        {
            get
            {
                return this.In46_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In47_Obj { get; private set; }

        public bool In47
        {
            get
            {
                return this.In47_Obj.Value;
            }
            private set { }
        }
        /// <summary>
        /// In48 reads index 0x40 (48 + 16 = 64).
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In48_Obj { get; private set; }

        public bool In48
        {
            get
            {
                return this.In48_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In49_Obj { get; private set; }

        public bool In49
        {
            get
            {
                return this.In49_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In50_Obj { get; private set; }

        public bool In50
        {
            get
            {
                return this.In50_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In51_Obj { get; private set; }

        public bool In51
        {
            get
            {
                return this.In51_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In52_Obj { get; private set; }

        public bool In52
        {
            get
            {
                return this.In52_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In53_Obj { get; private set; }

        public bool In53
        {
            get
            {
                return this.In53_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In54_Obj { get; private set; }

        public bool In54
        {
            get
            {
                return this.In54_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In55_Obj { get; private set; }

        public bool In55
        {
            get
            {
                return this.In55_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In56_Obj { get; private set; }

        public bool In56
        {
            get
            {
                return this.In56_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In57_Obj { get; private set; }

        public bool In57
        {
            get
            {
                return this.In57_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In58_Obj { get; private set; }

        public bool In58
        {
            get
            {
                return this.In58_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In59_Obj { get; private set; }

        public bool In59
        {
            get
            {
                return this.In59_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In60_Obj { get; private set; }

        public bool In60
        {
            get
            {
                return this.In60_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In61_Obj { get; private set; }

        public bool In61
        {
            get
            {
                return this.In61_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In62_Obj { get; private set; }

        public bool In62
        {
            get
            {
                return this.In62_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In63_Obj { get; private set; }

        public bool In63
        {
            get
            {
                return this.In63_Obj.Value;
            }
            private set { }
        }
        /// <summary>
        /// In64 reads index 0x50 (64 + 16 = 80).
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In64_Obj { get; private set; }

        public bool In64
        {
            get
            {
                return this.In64_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In65_Obj { get; private set; }

        public bool In65
        {
            get
            {
                return this.In65_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In66_Obj { get; private set; }

        public bool In66
        {
            get
            {
                return this.In66_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In67_Obj { get; private set; }

        public bool In67
        {
            get
            {
                return this.In67_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In68_Obj { get; private set; }

        public bool In68
        {
            get
            {
                return this.In68_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In69_Obj { get; private set; }

        public bool In69
        {
            get
            {
                return this.In69_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In70_Obj { get; private set; }

        public bool In70
        {
            get
            {
                return this.In70_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In71_Obj { get; private set; }

        public bool In71
        {
            get
            {
                return this.In71_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In72_Obj { get; private set; }

        public bool In72
        {
            get
            {
                return this.In72_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In73_Obj { get; private set; }

        public bool In73
        {
            get
            {
                return this.In73_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In74_Obj { get; private set; }

        public bool In74
        {
            get
            {
                return this.In74_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In75_Obj { get; private set; }

        public bool In75
        {
            get
            {
                return this.In75_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In76_Obj { get; private set; }

        public bool In76
        {
            get
            {
                return this.In76_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In77_Obj { get; private set; }

        public bool In77
        {
            get
            {
                return this.In77_Obj.Value;
            }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In78_Obj { get; private set; }

        public bool In78
        {
            get
            {
                return this.In78_Obj.Value;
            }
            private set { }
        }
        /// <summary>
        /// In79 is the last input, at index 0x5f (79 + 16 = 95), which closes the input range
        /// opened by Handwheel_Ratio0 at 0x10.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort In79_Obj { get; private set; }

        public bool In79
        {
            get
            {
                return this.In79_Obj.Value;
            }
            private set { }
        }
        /// <summary>
        /// Unlike the inputs, output port objects have a public setter, so a caller can swap in
        /// another OutBitPort. Out0 and GetBitPort("Out0") then use the new object, and a null
        /// assignment makes the bool property throw NullReferenceException.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out0_Obj { get; set; }

        /// <summary>
        /// Out0 is a read-write view of index 0x10. The getter reads the port's Value, and the
        /// setter writes it, so whatever OutBitPort.Value does on assignment happens on every set.
        /// </summary>
        public bool Out0
        {
            get
            {
                return this.Out0_Obj.Value;
            }
            set
            {
                // The write is forwarded unchanged to the port object; no check for an unchanged
                // value is made here.
                this.Out0_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out1_Obj { get; set; }

        public bool Out1
        {
            get
            {
                return this.Out1_Obj.Value;
            }
            set
            {
                this.Out1_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out2_Obj { get; set; }

        public bool Out2
        {
            get
            {
                return this.Out2_Obj.Value;
            }
            set
            {
                this.Out2_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out3_Obj { get; set; }

        public bool Out3
        {
            get
            {
                return this.Out3_Obj.Value;
            }
            set
            {
                this.Out3_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out4_Obj { get; set; }

        public bool Out4
        {
            get
            {
                return this.Out4_Obj.Value;
            }
            set
            {
                this.Out4_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out5_Obj { get; set; }

        public bool Out5
        {
            get
            {
                return this.Out5_Obj.Value;
            }
            set
            {
                this.Out5_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out6_Obj { get; set; }

        public bool Out6
        {
            get
            {
                return this.Out6_Obj.Value;
            }
            set
            {
                this.Out6_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out7_Obj { get; set; }

        public bool Out7
        {
            get
            {
                return this.Out7_Obj.Value;
            }
            set
            {
                this.Out7_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out8_Obj { get; set; }

        public bool Out8
        {
            get
            {
                return this.Out8_Obj.Value;
            }
            set
            {
                this.Out8_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out9_Obj { get; set; }

        public bool Out9
        {
            get
            {
                return this.Out9_Obj.Value;
            }
            set
            {
                this.Out9_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out10_Obj { get; set; }

        public bool Out10
        {
            get
            {
                return this.Out10_Obj.Value;
            }
            set
            {
                this.Out10_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out11_Obj { get; set; }

        public bool Out11
        {
            get
            {
                return this.Out11_Obj.Value;
            }
            set
            {
                this.Out11_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out12_Obj { get; set; }

        public bool Out12
        {
            get
            {
                return this.Out12_Obj.Value;
            }
            set
            {
                this.Out12_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out13_Obj { get; set; }

        public bool Out13
        {
            get
            {
                return this.Out13_Obj.Value;
            }
            set
            {
                this.Out13_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out14_Obj { get; set; }

        public bool Out14
        {
            get
            {
                return this.Out14_Obj.Value;
            }
            set
            {
                this.Out14_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out15_Obj { get; set; }

        public bool Out15
        {
            get
            {
                return this.Out15_Obj.Value;
            }
            set
            {
                this.Out15_Obj.Value = value;
            }
        }
        /// <summary>
        /// Out16 drives index 0x20 (16 + 16 = 32).
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out16_Obj { get; set; }

        public bool Out16
        {
            get
            {
                return this.Out16_Obj.Value;
            }
            set
            {
                this.Out16_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out17_Obj { get; set; }

        public bool Out17
        {
            get
            {
                return this.Out17_Obj.Value;
            }
            set
            {
                this.Out17_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out18_Obj { get; set; }

        public bool Out18
        {
            get
            {
                return this.Out18_Obj.Value;
            }
            set
            {
                this.Out18_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out19_Obj { get; set; }

        public bool Out19
        {
            get
            {
                return this.Out19_Obj.Value;
            }
            set
            {
                this.Out19_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out20_Obj { get; set; }

        public bool Out20
        {
            get
            {
                return this.Out20_Obj.Value;
            }
            set
            {
                this.Out20_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out21_Obj { get; set; }

        public bool Out21
        {
            get
            {
                return this.Out21_Obj.Value;
            }
            set
            {
                this.Out21_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out22_Obj { get; set; }

        public bool Out22
        {
            get
            {
                return this.Out22_Obj.Value;
            }
            set
            {
                this.Out22_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out23_Obj { get; set; }

        public bool Out23
        {
            get
            {
                return this.Out23_Obj.Value;
            }
            set
            {
                this.Out23_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out24_Obj { get; set; }

        public bool Out24
        {
            get
            {
                return this.Out24_Obj.Value;
            }
            set
            {
                this.Out24_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out25_Obj { get; set; }

        public bool Out25
        {
            get
            {
                return this.Out25_Obj.Value;
            }
            set
            {
                this.Out25_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out26_Obj { get; set; }

        public bool Out26
        {
            get
            {
                return this.Out26_Obj.Value;
            }
            set
            {
                this.Out26_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out27_Obj { get; set; }

        public bool Out27
        {
            get
            {
                return this.Out27_Obj.Value;
            }
            set
            {
                this.Out27_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out28_Obj { get; set; }

        public bool Out28
        {
            get
            {
                return this.Out28_Obj.Value;
            }
            set
            {
                this.Out28_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out29_Obj { get; set; }

        public bool Out29
        {
            get
            {
                return this.Out29_Obj.Value;
            }
            set
            {
                this.Out29_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out30_Obj { get; set; }

        public bool Out30
        {
            get
            {
                return this.Out30_Obj.Value;
            }
            set
            {
                this.Out30_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out31_Obj { get; set; }

        public bool Out31
        {
            get
            {
                return this.Out31_Obj.Value;
            }
            set
            {
                this.Out31_Obj.Value = value;
            }
        }
        /// <summary>
        /// Out32 drives index 0x30 (32 + 16 = 48).
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out32_Obj { get; set; }

        public bool Out32
        {
            get
            {
                return this.Out32_Obj.Value;
            }
            set
            {
                this.Out32_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out33_Obj { get; set; }

        public bool Out33
        {
            get
            {
                return this.Out33_Obj.Value;
            }
            set
            {
                this.Out33_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out34_Obj { get; set; }

        public bool Out34
        {
            get
            {
                return this.Out34_Obj.Value;
            }
            set
            {
                this.Out34_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out35_Obj { get; set; }

        public bool Out35
        {
            get
            {
                return this.Out35_Obj.Value;
            }
            set
            {
                this.Out35_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out36_Obj { get; set; }

        public bool Out36
        {
            get
            {
                return this.Out36_Obj.Value;
            }
            set
            {
                this.Out36_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out37_Obj { get; set; }

        public bool Out37
        {
            get
            {
                return this.Out37_Obj.Value;
            }
            set
            {
                this.Out37_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out38_Obj { get; set; }

        public bool Out38
        {
            get
            {
                return this.Out38_Obj.Value;
            }
            set
            {
                this.Out38_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out39_Obj { get; set; }

        public bool Out39
        {
            get
            {
                return this.Out39_Obj.Value;
            }
            set
            {
                this.Out39_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out40_Obj { get; set; }

        public bool Out40
        {
            get
            {
                return this.Out40_Obj.Value;
            }
            set
            {
                this.Out40_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out41_Obj { get; set; }

        public bool Out41
        {
            get
            {
                return this.Out41_Obj.Value;
            }
            set
            {
                this.Out41_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out42_Obj { get; set; }

        public bool Out42
        {
            get
            {
                return this.Out42_Obj.Value;
            }
            set
            {
                this.Out42_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out43_Obj { get; set; }

        public bool Out43
        {
            get
            {
                return this.Out43_Obj.Value;
            }
            set
            {
                this.Out43_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out44_Obj { get; set; }

        public bool Out44
        {
            get
            {
                return this.Out44_Obj.Value;
            }
            set
            {
                this.Out44_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out45_Obj { get; set; }

        public bool Out45
        {
            get
            {
                return this.Out45_Obj.Value;
            }
            set
            {
                this.Out45_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out46_Obj { get; set; }

        public bool Out46
        {
            get
            {
                return this.Out46_Obj.Value;
            }
            set
            {
                this.Out46_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out47_Obj { get; set; }

        public bool Out47
        {
            get
            {
                return this.Out47_Obj.Value;
            }
            set
            {
                this.Out47_Obj.Value = value;
            }
        }
        /// <summary>
        /// Out48 drives index 0x40 (48 + 16 = 64).
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out48_Obj { get; set; }

        public bool Out48
        {
            get
            {
                return this.Out48_Obj.Value;
            }
            set
            {
                this.Out48_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out49_Obj { get; set; }

        public bool Out49
        {
            get
            {
                return this.Out49_Obj.Value;
            }
            set
            {
                this.Out49_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out50_Obj { get; set; }

        public bool Out50
        {
            get
            {
                return this.Out50_Obj.Value;
            }
            set
            {
                this.Out50_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out51_Obj { get; set; }

        public bool Out51
        {
            get
            {
                return this.Out51_Obj.Value;
            }
            set
            {
                this.Out51_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out52_Obj { get; set; }

        public bool Out52
        {
            get
            {
                return this.Out52_Obj.Value;
            }
            set
            {
                this.Out52_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out53_Obj { get; set; }

        public bool Out53
        {
            get
            {
                return this.Out53_Obj.Value;
            }
            set
            {
                this.Out53_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out54_Obj { get; set; }

        public bool Out54
        {
            get
            {
                return this.Out54_Obj.Value;
            }
            set
            {
                this.Out54_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out55_Obj { get; set; }

        public bool Out55
        {
            get
            {
                return this.Out55_Obj.Value;
            }
            set
            {
                this.Out55_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out56_Obj { get; set; }

        public bool Out56
        {
            get
            {
                return this.Out56_Obj.Value;
            }
            set
            {
                this.Out56_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out57_Obj { get; set; }

        public bool Out57
        {
            get
            {
                return this.Out57_Obj.Value;
            }
            set
            {
                this.Out57_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out58_Obj { get; set; }

        public bool Out58
        {
            get
            {
                return this.Out58_Obj.Value;
            }
            set
            {
                this.Out58_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out59_Obj { get; set; }

        public bool Out59
        {
            get
            {
                return this.Out59_Obj.Value;
            }
            set
            {
                this.Out59_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out60_Obj { get; set; }

        public bool Out60
        {
            get
            {
                return this.Out60_Obj.Value;
            }
            set
            {
                this.Out60_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out61_Obj { get; set; }

        public bool Out61
        {
            get
            {
                return this.Out61_Obj.Value;
            }
            set
            {
                this.Out61_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out62_Obj { get; set; }

        public bool Out62
        {
            get
            {
                return this.Out62_Obj.Value;
            }
            set
            {
                this.Out62_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out63_Obj { get; set; }

        public bool Out63
        {
            get
            {
                return this.Out63_Obj.Value;
            }
            set
            {
                this.Out63_Obj.Value = value;
            }
        }
        /// <summary>
        /// Out64 drives index 0x50 (64 + 16 = 80).
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out64_Obj { get; set; }

        public bool Out64
        {
            get
            {
                return this.Out64_Obj.Value;
            }
            set
            {
                this.Out64_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out65_Obj { get; set; }

        public bool Out65
        {
            get
            {
                return this.Out65_Obj.Value;
            }
            set
            {
                this.Out65_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out66_Obj { get; set; }

        public bool Out66
        {
            get
            {
                return this.Out66_Obj.Value;
            }
            set
            {
                this.Out66_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out67_Obj { get; set; }

        public bool Out67
        {
            get
            {
                return this.Out67_Obj.Value;
            }
            set
            {
                this.Out67_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out68_Obj { get; set; }

        public bool Out68
        {
            get
            {
                return this.Out68_Obj.Value;
            }
            set
            {
                this.Out68_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out69_Obj { get; set; }

        public bool Out69
        {
            get
            {
                return this.Out69_Obj.Value;
            }
            set
            {
                this.Out69_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out70_Obj { get; set; }

        public bool Out70
        {
            get
            {
                return this.Out70_Obj.Value;
            }
            set
            {
                this.Out70_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out71_Obj { get; set; }

        public bool Out71
        {
            get
            {
                return this.Out71_Obj.Value;
            }
            set
            {
                this.Out71_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out72_Obj { get; set; }

        public bool Out72
        {
            get
            {
                return this.Out72_Obj.Value;
            }
            set
            {
                this.Out72_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out73_Obj { get; set; }

        public bool Out73
        {
            get
            {
                return this.Out73_Obj.Value;
            }
            set
            {
                this.Out73_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out74_Obj { get; set; }

        public bool Out74
        {
            get
            {
                return this.Out74_Obj.Value;
            }
            set
            {
                this.Out74_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out75_Obj { get; set; }

        public bool Out75
        {
            get
            {
                return this.Out75_Obj.Value;
            }
            set
            {
                this.Out75_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out76_Obj { get; set; }

        public bool Out76
        {
            get
            {
                return this.Out76_Obj.Value;
            }
            set
            {
                this.Out76_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out77_Obj { get; set; }

        public bool Out77
        {
            get
            {
                return this.Out77_Obj.Value;
            }
            set
            {
                this.Out77_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out78_Obj { get; set; }

        public bool Out78
        {
            get
            {
                return this.Out78_Obj.Value;
            }
            set
            {
                this.Out78_Obj.Value = value;
            }
        }
        /// <summary>
        /// Out79 is the last output, at index 0x5f (79 + 16 = 95), so outputs and inputs end at the
        /// same index.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Out79_Obj { get; set; }

        public bool Out79
        {
            get
            {
                return this.Out79_Obj.Value;
            }
            set
            {
                this.Out79_Obj.Value = value;
            }
        }

        /// <summary>
        /// The analog port objects carry no BitPortAttr, and the bool-named lookups in GetBitPort
        /// and SetPortEmulate cast to BitPort. They are meant to be read through the three int
        /// properties below.
        /// </summary>
        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }

        /// <summary>
        /// Reads Int64Value and narrows it to int. In the default unchecked context only the low 32
        /// bits survive, so any count above int.MaxValue turns negative. For example, 3,000,000,000
        /// reads as −1,294,967,296, although the port's range allows up to 4,294,967,295.
        /// </summary>
        public int Handwheel_PulseCount
        {
            get
            {
                return (int)this.Handwheel_PulseCount_Obj.Int64Value;
            }
        }

        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }

        /// <summary>
        /// Narrows Int64Value to int. Within the port's 0.0 to 10.0 range the cast loses nothing.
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
        /// Narrows Int64Value to int in the same way as Handwheel_Ratio; the port's range is also
        /// 0.0 to 10.0.
        /// </summary>
        public int Handwheel_AxisNo
        {
            get
            {
                return (int)this.Handwheel_AxisNo_Obj.Int64Value;
            }
        }

        /// <summary>
        /// True exactly when Handwheel_AxisNo reads 0. Any nonzero value up to the range limit of
        /// 10 counts as a selected axis.
        /// </summary>
        public bool Handwheel_None
        {
            get
            {
                return (this.Handwheel_AxisNo == 0);
            }
        }

        /// <summary>
        /// Maps the letter prefixes "X" and "Y" to base indexes, built lazily on first read. The
        /// values match the first indexes used by the constructor: 0x20 is In16's index and 0x10 is
        /// Out0's.
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                // Lazy creation has no lock. Two threads reading it for the first time at once
                // could each build a dictionary; both would hold the same two entries.
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    // "X" maps to 0x20 (32), the index of In16, the first general input after the
                    // handwheel bits.
                    portPrefixBases.Add("X", 0x20);
                    // "Y" maps to 0x10 (16), the index of Out0, the first output.
                    portPrefixBases.Add("Y", 0x10);
                }
                // After the first read this returns the same instance every time, so a caller that
                // modifies it changes it for all later readers.
                return portPrefixBases;
            }
        }

        /// <summary>
        /// Sets or clears a bit port's emulated value, found by reflection. Unlike GetBitPort, port
        /// must be the full property name including the suffix, for example "Out3_Obj". Passing
        /// "Out3" finds the bool property, and the cast of its boolean value to BitPort fails.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                // Any lookup or cast failure here, such as an unknown name giving a null
                // PropertyInfo, throws inside the try and ends up in the catch below.
                BitPort przPort = (BitPort)base.GetType().GetProperty(port).GetValue(this, null);
                // EMULATE_NULL removes the override. Every other state sets an explicit true or
                // false, so the emulation is either off entirely or forced to one level.
                if (EMULATE_STATE.EMULATE_NULL == emulate)
                {
                    // An empty bool? means no emulated value is in force for this port.
                    przPort.Emulate = new bool?();
                }
                else
                {
                    // Only EMULATE_ON yields true; every other non-null state, whatever it is
                    // named, yields false.
                    przPort.Emulate = new bool?(emulate == EMULATE_STATE.EMULATE_ON);
                }
            }
            catch (Exception ex)
            {
                // Rethrows with a Chinese message meaning "setting <port> failed," followed by the
                // inner message. The original exception is not attached as InnerException, so only
                // its message text is carried over. GetBitPort uses the same message form.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }

    }
}
