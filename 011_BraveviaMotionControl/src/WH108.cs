/*
 * Models a panel controller as a fixed set of named bit and analog ports, built once in the
 * constructor and exposed as pairs: a port object (the `_Obj` member) and a property giving its
 * current value. Input values are read-only, while each output value property writes straight
 * through to its OutBitPort. The string-based lookups (GetBitPort, SetPortEmulate, GetPortOffset)
 * find ports by reflecting on public property names, so renaming a property changes which strings
 * those methods accept. The mode flags and Handwheel_None decode the analog values read from
 * Mode_Obj and Handwheel_AxisNo_Obj.
 */
using System.Collections.Generic;
using Device;
namespace Bravevia.MotionControl
{
    /// <summary>
    /// The two attributes differ only in their first string, WH108A versus WH108C, and both name
    /// this same type string and Panel.dll. Both model names therefore share the one port layout
    /// built below.
    /// </summary>
    [ControllerSubClassAttribute("WH108A", "Panel.dll", "Bravevia.MotionControl.WH108", ControllerType.Panel, "专用面板", "Panel", true)]
    [ControllerSubClassAttribute("WH108C", "Panel.dll", "Bravevia.MotionControl.WH108", ControllerType.Panel, "专用面板", "Panel", true)]

    public class WH108 : Controller
    {

        /// <summary>
        /// Marked unsafe because each input's attribute location is computed by pointer arithmetic
        /// on m_pInPortAttributes, which comes from Controller. C# runs base(...) before this body,
        /// so the offsets are added to whatever value the base constructor leaves in that pointer.
        /// </summary>
        public unsafe WH108(PhoenixBus bus, string name, int CtrlNum) :
            base(bus, name, CtrlNum, false)
        {
            // Each input passes the same number twice: once as the index argument and once as the
            // offset added to m_pInPortAttributes. This keeps the port and its attribute slot
            // paired, and editing one number without the other would pair the port with a
            // different slot. The handwheel axis bits take indices 24 through 31.
            this.Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", -1, -1, 24, m_pInPortAttributes + 24);
            this.Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", -1, -1, 25, m_pInPortAttributes + 25);
            this.Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", -1, -1, 26, m_pInPortAttributes + 26);
            this.Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", -1, -1, 27, m_pInPortAttributes + 27);
            this.Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", -1, -1, 28, m_pInPortAttributes + 28);
            this.Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", -1, -1, 29, m_pInPortAttributes + 29);
            this.Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", -1, -1, 30, m_pInPortAttributes + 30);
            this.Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", -1, -1, 31, m_pInPortAttributes + 31);
            // The ratio bits are built after the axis bits but sit below them, at indices 16
            // through 23, so construction order here does not follow index order.
            this.Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", -1, -1, 16, m_pInPortAttributes + 16);
            this.Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", -1, -1, 17, m_pInPortAttributes + 17);
            this.Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", -1, -1, 18, m_pInPortAttributes + 18);
            this.Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", -1, -1, 19, m_pInPortAttributes + 19);
            this.Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", -1, -1, 20, m_pInPortAttributes + 20);
            this.Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", -1, -1, 21, m_pInPortAttributes + 21);
            this.Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", -1, -1, 22, m_pInPortAttributes + 22);
            this.Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", -1, -1, 23, m_pInPortAttributes + 23);
            // The general inputs follow index = n + 16 for In{n}, so In16 gets 32 and In69 gets
            // 85. Keep this rule when adding an input, or its name and its slot will disagree.
            this.In16_Obj = new InBitPort(this, "In16_Obj", -1, -1, 32, m_pInPortAttributes + 32);
            this.In17_Obj = new InBitPort(this, "In17_Obj", -1, -1, 33, m_pInPortAttributes + 33);
            this.In18_Obj = new InBitPort(this, "In18_Obj", -1, -1, 34, m_pInPortAttributes + 34);
            this.In19_Obj = new InBitPort(this, "In19_Obj", -1, -1, 35, m_pInPortAttributes + 35);
            this.In20_Obj = new InBitPort(this, "In20_Obj", -1, -1, 36, m_pInPortAttributes + 36);
            this.In21_Obj = new InBitPort(this, "In21_Obj", -1, -1, 37, m_pInPortAttributes + 37);
            this.In22_Obj = new InBitPort(this, "In22_Obj", -1, -1, 38, m_pInPortAttributes + 38);
            // No In23 is created, so index 39 has no port, and GetBitPort("In23") fails because no
            // In23_Obj property exists.
            this.In24_Obj = new InBitPort(this, "In24_Obj", -1, -1, 40, m_pInPortAttributes + 40);
            this.In25_Obj = new InBitPort(this, "In25_Obj", -1, -1, 41, m_pInPortAttributes + 41);
            this.In26_Obj = new InBitPort(this, "In26_Obj", -1, -1, 42, m_pInPortAttributes + 42);
            this.In27_Obj = new InBitPort(this, "In27_Obj", -1, -1, 43, m_pInPortAttributes + 43);
            this.In28_Obj = new InBitPort(this, "In28_Obj", -1, -1, 44, m_pInPortAttributes + 44);
            this.In29_Obj = new InBitPort(this, "In29_Obj", -1, -1, 45, m_pInPortAttributes + 45);
            this.In30_Obj = new InBitPort(this, "In30_Obj", -1, -1, 46, m_pInPortAttributes + 46);
            this.In31_Obj = new InBitPort(this, "In31_Obj", -1, -1, 47, m_pInPortAttributes + 47);
            this.In32_Obj = new InBitPort(this, "In32_Obj", -1, -1, 48, m_pInPortAttributes + 48);
            this.In33_Obj = new InBitPort(this, "In33_Obj", -1, -1, 49, m_pInPortAttributes + 49);
            this.In34_Obj = new InBitPort(this, "In34_Obj", -1, -1, 50, m_pInPortAttributes + 50);
            this.In35_Obj = new InBitPort(this, "In35_Obj", -1, -1, 51, m_pInPortAttributes + 51);
            this.In36_Obj = new InBitPort(this, "In36_Obj", -1, -1, 52, m_pInPortAttributes + 52);
            this.In37_Obj = new InBitPort(this, "In37_Obj", -1, -1, 53, m_pInPortAttributes + 53);
            this.In38_Obj = new InBitPort(this, "In38_Obj", -1, -1, 54, m_pInPortAttributes + 54);
            this.In39_Obj = new InBitPort(this, "In39_Obj", -1, -1, 55, m_pInPortAttributes + 55);
            this.In40_Obj = new InBitPort(this, "In40_Obj", -1, -1, 56, m_pInPortAttributes + 56);
            this.In41_Obj = new InBitPort(this, "In41_Obj", -1, -1, 57, m_pInPortAttributes + 57);
            this.In42_Obj = new InBitPort(this, "In42_Obj", -1, -1, 58, m_pInPortAttributes + 58);
            this.In43_Obj = new InBitPort(this, "In43_Obj", -1, -1, 59, m_pInPortAttributes + 59);
            this.In44_Obj = new InBitPort(this, "In44_Obj", -1, -1, 60, m_pInPortAttributes + 60);
            this.In45_Obj = new InBitPort(this, "In45_Obj", -1, -1, 61, m_pInPortAttributes + 61);
            this.In46_Obj = new InBitPort(this, "In46_Obj", -1, -1, 62, m_pInPortAttributes + 62);
            this.In47_Obj = new InBitPort(this, "In47_Obj", -1, -1, 63, m_pInPortAttributes + 63);
            this.In48_Obj = new InBitPort(this, "In48_Obj", -1, -1, 64, m_pInPortAttributes + 64);
            this.In49_Obj = new InBitPort(this, "In49_Obj", -1, -1, 65, m_pInPortAttributes + 65);
            this.In50_Obj = new InBitPort(this, "In50_Obj", -1, -1, 66, m_pInPortAttributes + 66);
            this.In51_Obj = new InBitPort(this, "In51_Obj", -1, -1, 67, m_pInPortAttributes + 67);
            this.In52_Obj = new InBitPort(this, "In52_Obj", -1, -1, 68, m_pInPortAttributes + 68);
            this.In53_Obj = new InBitPort(this, "In53_Obj", -1, -1, 69, m_pInPortAttributes + 69);
            this.In54_Obj = new InBitPort(this, "In54_Obj", -1, -1, 70, m_pInPortAttributes + 70);
            this.In55_Obj = new InBitPort(this, "In55_Obj", -1, -1, 71, m_pInPortAttributes + 71);
            this.In56_Obj = new InBitPort(this, "In56_Obj", -1, -1, 72, m_pInPortAttributes + 72);
            this.In57_Obj = new InBitPort(this, "In57_Obj", -1, -1, 73, m_pInPortAttributes + 73);
            this.In58_Obj = new InBitPort(this, "In58_Obj", -1, -1, 74, m_pInPortAttributes + 74);
            // In59 and In60, which would take indices 75 and 76, are not created.
            this.In61_Obj = new InBitPort(this, "In61_Obj", -1, -1, 77, m_pInPortAttributes + 77);
            this.In62_Obj = new InBitPort(this, "In62_Obj", -1, -1, 78, m_pInPortAttributes + 78);
            this.In63_Obj = new InBitPort(this, "In63_Obj", -1, -1, 79, m_pInPortAttributes + 79);
            // In64 through In67, which would take indices 80 to 83, are not created, so In68
            // follows In63 directly.
            this.In68_Obj = new InBitPort(this, "In68_Obj", -1, -1, 84, m_pInPortAttributes + 84);
            this.In69_Obj = new InBitPort(this, "In69_Obj", -1, -1, 85, m_pInPortAttributes + 85);

            // Outputs use the same n + 16 rule (Out2 gets 18, Out31 gets 47). Unlike every input
            // above, they pass null where the inputs pass an attribute pointer.
            this.Out2_Obj = new OutBitPort(this, "Out2_Obj", -1, -1, 18, null);
            this.Out3_Obj = new OutBitPort(this, "Out3_Obj", -1, -1, 19, null);
            this.Out4_Obj = new OutBitPort(this, "Out4_Obj", -1, -1, 20, null);
            this.Out5_Obj = new OutBitPort(this, "Out5_Obj", -1, -1, 21, null);
            this.Out6_Obj = new OutBitPort(this, "Out6_Obj", -1, -1, 22, null);
            this.Out7_Obj = new OutBitPort(this, "Out7_Obj", -1, -1, 23, null);
            this.Out8_Obj = new OutBitPort(this, "Out8_Obj", -1, -1, 24, null);
            this.Out9_Obj = new OutBitPort(this, "Out9_Obj", -1, -1, 25, null);
            this.Out10_Obj = new OutBitPort(this, "Out10_Obj", -1, -1, 26, null);
            this.Out11_Obj = new OutBitPort(this, "Out11_Obj", -1, -1, 27, null);
            this.Out12_Obj = new OutBitPort(this, "Out12_Obj", -1, -1, 28, null);
            this.Out13_Obj = new OutBitPort(this, "Out13_Obj", -1, -1, 29, null);
            this.Out14_Obj = new OutBitPort(this, "Out14_Obj", -1, -1, 30, null);
            this.Out15_Obj = new OutBitPort(this, "Out15_Obj", -1, -1, 31, null);
            // No Out16 is created, so output index 32 is unused.
            this.Out17_Obj = new OutBitPort(this, "Out17_Obj", -1, -1, 33, null);
            this.Out18_Obj = new OutBitPort(this, "Out18_Obj", -1, -1, 34, null);
            this.Out19_Obj = new OutBitPort(this, "Out19_Obj", -1, -1, 35, null);
            this.Out20_Obj = new OutBitPort(this, "Out20_Obj", -1, -1, 36, null);
            // No Out21 is created, so output index 37 is unused.
            this.Out22_Obj = new OutBitPort(this, "Out22_Obj", -1, -1, 38, null);
            this.Out23_Obj = new OutBitPort(this, "Out23_Obj", -1, -1, 39, null);
            this.Out24_Obj = new OutBitPort(this, "Out24_Obj", -1, -1, 40, null);
            this.Out25_Obj = new OutBitPort(this, "Out25_Obj", -1, -1, 41, null);
            this.Out26_Obj = new OutBitPort(this, "Out26_Obj", -1, -1, 42, null);
            this.Out27_Obj = new OutBitPort(this, "Out27_Obj", -1, -1, 43, null);
            // Out28 through Out30, which would take indices 44 to 46, are not created, so Out31
            // follows Out27.
            this.Out31_Obj = new OutBitPort(this, "Out31_Obj", -1, -1, 47, null);
            // The four analog inputs differ in their leading integers and their last argument. The
            // pulse count's last argument is 4294967295 (2^32 − 1), while the other three take 10.
            // The int and bool properties near the end of the class read these ports back through
            // Int64Value.
            this.Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 0, 2, 4, false, 0L, 0L, 0, 4294967295);
            this.Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 1, 6, 1, false, 0L, 0L, 0, 10);
            this.Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 2, 7, 1, false, 0L, 0L, 0, 10);
            // Mode_Obj is the one source for all five mode flags (HomeMode, JogMode, AutoMode,
            // HWMode, IncMode) near the end of the class.
            this.Mode_Obj = new InAnalogPort(this, "Mode_Obj", 3, 9, 1, false, 0L, 0L, 0, 10);

        }
        /// <summary>
        /// Returns -1 unless three checks pass in order: a public property named exactly portName
        /// exists, the name starts with X or Y, and the base class's PortOffset holds a key of
        /// portName plus "_Obj". In that case it returns the stored offset. For example, "Y3"
        /// yields PortOffset["Y3_Obj"] only if both a Y3 property and that key exist.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // Type.GetProperty is case-sensitive and returns null for an unknown name, so "in16"
            // or "Foo" give -1 here. A null portName makes GetProperty throw ArgumentNullException
            // before any check runs.
            if (this.GetType().GetProperty(portName) == null)
                return -1;
            // "In16" passes the property check above but fails here, so it gives -1 even though
            // In16_Obj exists. Only names with an uppercase X or Y prefix go on to the dictionary
            // lookup.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                // The property check above uses the bare name, but the dictionary is keyed by the
                // `_Obj` form ("Y3" becomes "Y3_Obj"). Both must exist for a match.
                string portObjName = portName + "_Obj";
                if (this.PortOffset.ContainsKey(portObjName))
                    return this.PortOffset[portObjName];
            }
            // Every unmatched case ends here, so callers see -1 whether the property is missing,
            // the prefix is wrong, or the key is absent.
            return -1;
        }
        /// <summary>
        /// The field is static, so one dictionary is shared by every WH108 instance. It stays null
        /// until PortPrefixBases is first read.
        /// </summary>
        private static Dictionary<string, int> portPrefixBases = null;
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                // The first read builds and stores the dictionary, and later reads return that
                // same stored instance without rebuilding it.
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    // X maps to a base of 32 and Y to a base of 16. These are the only two
                    // prefixes held, and they match the two prefixes GetPortOffset accepts.
                    portPrefixBases.Add("X", 32);
                    portPrefixBases.Add("Y", 16);
                }
                return portPrefixBases;
            }
        }

        #region 端口虚端口设置

        private const string INMAP_CIPHER =
         "..4###.........";
 
        private const string OUTMAP_CIPHER =
         "......";

      /// <summary>
      /// Expects the exact name of a property whose value is a port object, such as "In16_Obj",
      /// unlike GetBitPort, which appends "_Obj" itself. Passing "In16" returns a bool that cannot
      /// be cast to BitPort, and an unknown name makes GetProperty return null so GetValue throws.
      /// The catch below wraps both failures.
      /// </summary>
      public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                BitPort p = (BitPort)this.GetType().GetProperty(port).GetValue(this, null);
                // Three-way mapping onto the nullable Emulate value: EMULATE_NULL clears the
                // override to null, EMULATE_OFF sets false, and any other state sets true.
                if (EMULATE_STATE.EMULATE_NULL == emulate)
                    p.Emulate = null;
                else
                    p.Emulate = (emulate == EMULATE_STATE.EMULATE_OFF) ? false : true;
            }
            catch (System.Exception e)
            {
                // Rethrows as a plain Exception whose message reads roughly "setting <port>
                // failed, <inner message>". Only the inner message text is carried over; the
                // original exception is not attached as InnerException, so its type and stack are
                // lost.
                throw new System.Exception("设置" + port + "失败，" + e.Message);
            }
        }
        /// <summary>
        /// Takes the bare port name, such as "Out5" or "Handwheel_Axis0", and reflects on the
        /// matching `_Obj` property. One method therefore reaches inputs and outputs alike.
        /// "Handwheel_Ratio" resolves to Handwheel_Ratio_Obj, an InAnalogPort rather than a bit
        /// port.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                return (BitPort)this.GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (System.Exception e)
            {
                // Failures are wrapped the same way as in SetPortEmulate, with the same message
                // text, so callers cannot tell from the message which of the two methods failed.
                throw new System.Exception("设置" + port + "失败，" + e.Message);
            }
        }
        #endregion

        /// <summary>
        /// The handwheel bit ports pass true as the second BitPortAttr argument, where every In and
        /// Out port passes false. The private setter means only code in this class, in practice the
        /// constructor, assigns the port object.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }
        /// <summary>
        /// Reads the port's Value on each call, with no caching, so successive reads can differ as
        /// the port updates. The private setter has an empty body, so any assignment from inside
        /// the class is silently discarded.
        /// </summary>
        public bool Handwheel_Axis0
        {
            get { return this.Handwheel_Axis0_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis1_Obj { get; private set; }
        public bool Handwheel_Axis1
        {
            get { return this.Handwheel_Axis1_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis2_Obj { get; private set; }
        public bool Handwheel_Axis2
        {
            get { return this.Handwheel_Axis2_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis3_Obj { get; private set; }
        public bool Handwheel_Axis3
        {
            get { return this.Handwheel_Axis3_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis4_Obj { get; private set; }
        public bool Handwheel_Axis4
        {
            get { return this.Handwheel_Axis4_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis5_Obj { get; private set; }
        public bool Handwheel_Axis5
        {
            get { return this.Handwheel_Axis5_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis6_Obj { get; private set; }
        public bool Handwheel_Axis6
        {
            get { return this.Handwheel_Axis6_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis7_Obj { get; private set; }
        public bool Handwheel_Axis7
        {
            get { return this.Handwheel_Axis7_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// The ratio bits declared from here match the constructor's indices 16 through 23.
        /// Handwheel_Ratio0 through Handwheel_Ratio7 follow the same read-only pattern as the axis
        /// bits.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }
        public bool Handwheel_Ratio0
        {
            get { return this.Handwheel_Ratio0_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio1_Obj { get; private set; }
        public bool Handwheel_Ratio1
        {
            get { return this.Handwheel_Ratio1_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio2_Obj { get; private set; }
        public bool Handwheel_Ratio2
        {
            get { return this.Handwheel_Ratio2_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio3_Obj { get; private set; }
        public bool Handwheel_Ratio3
        {
            get { return this.Handwheel_Ratio3_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio4_Obj { get; private set; }
        public bool Handwheel_Ratio4
        {
            get { return this.Handwheel_Ratio4_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio5_Obj { get; private set; }
        public bool Handwheel_Ratio5
        {
            get { return this.Handwheel_Ratio5_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio6_Obj { get; private set; }
        public bool Handwheel_Ratio6
        {
            get { return this.Handwheel_Ratio6_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio7_Obj { get; private set; }
        public bool Handwheel_Ratio7
        {
            get { return this.Handwheel_Ratio7_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// General inputs from here on share one pattern: a port object set only by the
        /// constructor, plus a bool that reads the port's current Value and discards writes.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In16_Obj { get; private set; }
        public bool In16
        {
            get { return this.In16_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In17_Obj { get; private set; }
        public bool In17
        {
            get { return this.In17_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In18_Obj { get; private set; }
        public bool In18
        {
            get { return this.In18_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In19_Obj { get; private set; }
        public bool In19
        {
            get { return this.In19_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In20_Obj { get; private set; }
        public bool In20
        {
            get { return this.In20_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In21_Obj { get; private set; }
        public bool In21
        {
            get { return this.In21_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In22_Obj { get; private set; }
        public bool In22
        {
            get { return this.In22_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// In24 follows In22 directly here, matching the missing In23 in the constructor, so any
        /// reflection over In names skips 23.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In24_Obj { get; private set; }
        public bool In24
        {
            get { return this.In24_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In25_Obj { get; private set; }
        public bool In25
        {
            get { return this.In25_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In26_Obj { get; private set; }
        public bool In26
        {
            get { return this.In26_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In27_Obj { get; private set; }
        public bool In27
        {
            get { return this.In27_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In28_Obj { get; private set; }
        public bool In28
        {
            get { return this.In28_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In29_Obj { get; private set; }
        public bool In29
        {
            get { return this.In29_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In30_Obj { get; private set; }
        public bool In30
        {
            get { return this.In30_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In31_Obj { get; private set; }
        public bool In31
        {
            get { return this.In31_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In32_Obj { get; private set; }
        public bool In32
        {
            get { return this.In32_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In33_Obj { get; private set; }
        public bool In33
        {
            get { return this.In33_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In34_Obj { get; private set; }
        public bool In34
        {
            get { return this.In34_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In35_Obj { get; private set; }
        public bool In35
        {
            get { return this.In35_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In36_Obj { get; private set; }
        public bool In36
        {
            get { return this.In36_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In37_Obj { get; private set; }
        public bool In37
        {
            get { return this.In37_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In38_Obj { get; private set; }
        public bool In38
        {
            get { return this.In38_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In39_Obj { get; private set; }
        public bool In39
        {
            get { return this.In39_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In40_Obj { get; private set; }
        public bool In40
        {
            get { return this.In40_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In41_Obj { get; private set; }
        public bool In41
        {
            get { return this.In41_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In42_Obj { get; private set; }
        public bool In42
        {
            get { return this.In42_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In43_Obj { get; private set; }
        public bool In43
        {
            get { return this.In43_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In44_Obj { get; private set; }
        public bool In44
        {
            get { return this.In44_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In45_Obj { get; private set; }
        public bool In45
        {
            get { return this.In45_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In46_Obj { get; private set; }
        public bool In46
        {
            get { return this.In46_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In47_Obj { get; private set; }
        public bool In47
        {
            get { return this.In47_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In48_Obj { get; private set; }
        public bool In48
        {
            get { return this.In48_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In49_Obj { get; private set; }
        public bool In49
        {
            get { return this.In49_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In50_Obj { get; private set; }
        public bool In50
        {
            get { return this.In50_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In51_Obj { get; private set; }
        public bool In51
        {
            get { return this.In51_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In52_Obj { get; private set; }
        public bool In52
        {
            get { return this.In52_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In53_Obj { get; private set; }
        public bool In53
        {
            get { return this.In53_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In54_Obj { get; private set; }
        public bool In54
        {
            get { return this.In54_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In55_Obj { get; private set; }
        public bool In55
        {
            get { return this.In55_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In56_Obj { get; private set; }
        public bool In56
        {
            get { return this.In56_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In57_Obj { get; private set; }
        public bool In57
        {
            get { return this.In57_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In58_Obj { get; private set; }
        public bool In58
        {
            get { return this.In58_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// In61 follows In58, matching the constructor, where In59 and In60 are never created.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In61_Obj { get; private set; }
        public bool In61
        {
            get { return this.In61_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In62_Obj { get; private set; }
        public bool In62
        {
            get { return this.In62_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In63_Obj { get; private set; }
        public bool In63
        {
            get { return this.In63_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// In68 follows In63, matching the constructor, where In64 through In67 are never created.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In68_Obj { get; private set; }
        public bool In68
        {
            get { return this.In68_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort In69_Obj { get; private set; }
        public bool In69
        {
            get { return this.In69_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// Unlike the inputs, the output port objects have public setters. Outside code can replace
        /// a port object, and the matching bool property then reads and writes the replacement.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out2_Obj { get; set; }
        /// <summary>
        /// The setter passes the value straight into the port's Value. Nothing in this class
        /// buffers or checks it, so any range or timing rule belongs to OutBitPort.
        /// </summary>
        public bool Out2
        {
            get { return this.Out2_Obj.Value; }
            set { this.Out2_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out3_Obj { get; set; }
        public bool Out3
        {
            get { return this.Out3_Obj.Value; }
            set { this.Out3_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out4_Obj { get; set; }
        public bool Out4
        {
            get { return this.Out4_Obj.Value; }
            set { this.Out4_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out5_Obj { get; set; }
        public bool Out5
        {
            get { return this.Out5_Obj.Value; }
            set { this.Out5_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out6_Obj { get; set; }
        public bool Out6
        {
            get { return this.Out6_Obj.Value; }
            set { this.Out6_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out7_Obj { get; set; }
        public bool Out7
        {
            get { return this.Out7_Obj.Value; }
            set { this.Out7_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out8_Obj { get; set; }
        public bool Out8
        {
            get { return this.Out8_Obj.Value; }
            set { this.Out8_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out9_Obj { get; set; }
        public bool Out9
        {
            get { return this.Out9_Obj.Value; }
            set { this.Out9_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out10_Obj { get; set; }
        public bool Out10
        {
            get { return this.Out10_Obj.Value; }
            set { this.Out10_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out11_Obj { get; set; }
        public bool Out11
        {
            get { return this.Out11_Obj.Value; }
            set { this.Out11_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out12_Obj { get; set; }
        public bool Out12
        {
            get { return this.Out12_Obj.Value; }
            set { this.Out12_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out13_Obj { get; set; }
        public bool Out13
        {
            get { return this.Out13_Obj.Value; }
            set { this.Out13_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out14_Obj { get; set; }
        public bool Out14
        {
            get { return this.Out14_Obj.Value; }
            set { this.Out14_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out15_Obj { get; set; }
        public bool Out15
        {
            get { return this.Out15_Obj.Value; }
            set { this.Out15_Obj.Value = value; }
        }
        /// <summary>
        /// Out17 follows Out15 directly, matching the missing Out16 in the constructor.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out17_Obj { get; set; }
        public bool Out17
        {
            get { return this.Out17_Obj.Value; }
            set { this.Out17_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out18_Obj { get; set; }
        public bool Out18
        {
            get { return this.Out18_Obj.Value; }
            set { this.Out18_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out19_Obj { get; set; }
        public bool Out19
        {
            get { return this.Out19_Obj.Value; }
            set { this.Out19_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out20_Obj { get; set; }
        public bool Out20
        {
            get { return this.Out20_Obj.Value; }
            set { this.Out20_Obj.Value = value; }
        }
        /// <summary>
        /// Out22 follows Out20, matching the missing Out21 in the constructor.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out22_Obj { get; set; }
        public bool Out22
        {
            get { return this.Out22_Obj.Value; }
            set { this.Out22_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out23_Obj { get; set; }
        public bool Out23
        {
            get { return this.Out23_Obj.Value; }
            set { this.Out23_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out24_Obj { get; set; }
        public bool Out24
        {
            get { return this.Out24_Obj.Value; }
            set { this.Out24_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out25_Obj { get; set; }
        public bool Out25
        {
            get { return this.Out25_Obj.Value; }
            set { this.Out25_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out26_Obj { get; set; }
        public bool Out26
        {
            get { return this.Out26_Obj.Value; }
            set { this.Out26_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out27_Obj { get; set; }
        public bool Out27
        {
            get { return this.Out27_Obj.Value; }
            set { this.Out27_Obj.Value = value; }
        }
        /// <summary>
        /// Out31 follows Out27, matching the constructor, where Out28 through Out30 are never
        /// created.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Out31_Obj { get; set; }
        public bool Out31
        {
            get { return this.Out31_Obj.Value; }
            set { this.Out31_Obj.Value = value; }
        }
        /// <summary>
        /// Unlike the bit ports, the analog port objects carry no BitPortAttr. GetBitPort can still
        /// reach them by name, but it does not return a bit port for them.
        /// </summary>
        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
        /// <summary>
        /// Narrows the port's Int64Value to int with an explicit cast and has no setter, so the
        /// value is read-only through this property.
        /// </summary>
        public int Handwheel_PulseCount
        {
            get { return ((int)this.Handwheel_PulseCount_Obj.Int64Value); }
        }
        /// <summary>
        /// The ratio is read as a whole number from its analog port, separate from the eight
        /// Handwheel_Ratio bit inputs declared earlier.
        /// </summary>
        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        public int Handwheel_Ratio
        {
            get { return ((int)this.Handwheel_Ratio_Obj.Int64Value); }
        }
        /// <summary>
        /// The axis number is likewise a whole number read from its own analog port, separate from
        /// the eight Handwheel_Axis bit inputs. Handwheel_None at the end of the class tests it.
        /// </summary>
        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
        public int Handwheel_AxisNo
        {
            get { return ((int)this.Handwheel_AxisNo_Obj.Int64Value); }
        }
        public InAnalogPort Mode_Obj { get; private set; }
        /// <summary>
        /// True when the low four bits of Mode equal 12. For example, a raw Mode of 0x1C gives 0x1C
        /// &amp; 0xF = 12, so HomeMode is true.
        /// </summary>
        public bool HomeMode
        {
            // Masking with 0xf keeps only bits 0 to 3, so higher bits in the Mode value never
            // affect any of the mode flags.
            get { return ((this.Mode_Obj.Int64Value & 0xf) == 12 ? true : false); }

            // The setter is private and throws an exception whose message says the port is an
            // input and cannot be set. No code in this class calls it.
            private set { throw new System.Exception("输入端口，无法设置!"); }
        }
        public bool JogMode
        {
            // JogMode is true when the low nibble equals 1, so a raw Mode of 0x21 also counts as
            // JogMode.
            get { return ((this.Mode_Obj.Int64Value & 0xf) == 1 ? true : false); }

            private set { throw new System.Exception("输入端口，无法设置!"); }
        }
        public bool AutoMode
        {
            // AutoMode is true when the low nibble is 0. This includes a raw value of 0 and any
            // multiple of 16, such as 0x10.
            get { return ((this.Mode_Obj.Int64Value & 0xf) == 0x0 ? true : false); }

            private set { throw new System.Exception("输入端口，无法设置!"); }
        }
        /// <summary>
        /// HWMode is true when the low nibble equals 3. For example, a raw Mode of 0x13 gives 0x13
        /// &amp; 0xF = 3.
        /// </summary>
        public bool HWMode
        {
            get
            {
                return ((this.Mode_Obj.Int64Value & 0xf) == 3 ? true : false);
            }

            private set { throw new System.Exception("输入端口，无法设置!"); }
        }
        /// <summary>
        /// IncMode is true when the low nibble equals 4. The five flags test distinct values of the
        /// same nibble, so at most one is true at a time. Nibbles 2, 5 to 11 and 13 to 15 leave all
        /// five false.
        /// </summary>
        public bool IncMode
        {
            get { return ((this.Mode_Obj.Int64Value & 0xf) == 4 ? true : false); }

            private set { throw new System.Exception("输入端口，无法设置!"); }
        }
        /// <summary>
        /// True only when Handwheel_AxisNo reads 0. Any nonzero axis number, including a negative
        /// one after the int cast, gives false.
        /// </summary>
        public bool Handwheel_None
        {
            get
            {
                return Handwheel_AxisNo == 0;
            }
        }
    }
}
