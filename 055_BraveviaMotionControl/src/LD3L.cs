/*
 * Exposes a motion-controller device as named properties for its digital inputs, digital outputs
 * and a few analog channels, plus three helper objects. The constructor builds every port object
 * from fixed integer parameters; input bits also get a pointer into the base class's
 * m_pInPortAttributes block, and output bits get null there. Each bit port then appears twice: as
 * an *_Obj property holding the port object and as a bool property that reads, and for outputs
 * also writes, that object's Value. GetPortOffset, SetPortEmulate and GetBitPort find ports by
 * property name through reflection, so renaming any *_Obj property or its bool wrapper breaks
 * every caller that passes names as strings.
 */
namespace Bravevia.MotionControl
{
    using global::Device;
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>
    /// Registration metadata attached to the type. Nothing in this class reads the attribute back,
    /// so its strings affect only code that inspects attributes on this type.
    /// </summary>
    [ControllerSubClassAttribute("LD3L", "Lambda.dll", "Bravevia.MotionControl.LD3L", ControllerType.Controller, "朗达控制器", "Lambda  Controller", true)]
    public unsafe class LD3L : Controller
    {
        private const string INMAP_CIPHER = "..2#114###.....";
        private const string OUTMAP_CIPHER = "..2#112#....";
        private const string SYNOUTMAP_CIPHER = "2#.";
        private const int NUMOF_AXIS = 3;
        /// <summary>
        /// Backing store for PortPrefixBases. It stays null until that getter first runs, and after
        /// that it always holds the same dictionary.
        /// </summary>
        private static Dictionary<string, int> portPrefixBases;
        /// <summary>
        /// DrillTap, PortConfig and SendTotalPulse are each created once in the constructor, and
        /// that same instance is passed to Add. The field and the added object stay the same object
        /// unless outside code assigns a new one to these public fields.
        /// </summary>
        public DrillTap DrillTap;
        public PortConfig PortConfig;
        public SendTotalPulse SendTotalPulse;

        /// <summary>
        /// Calls the base constructor with false as its fourth argument. It then builds every port
        /// before the three helper objects. Each helper receives this, so all port properties
        /// already hold objects when the helpers are created.
        /// </summary>
        public LD3L(PhoenixBus bus, string name, int CtrlNum) : base(bus, name, CtrlNum, false)
        {
            // Each InBitPort receives the owner, a name equal to the property it is stored in,
            // three integers and a pointer. In every input port here the third integer equals the
            // offset added to m_pInPortAttributes, for example 0x18 and m_pInPortAttributes +
            // 0x18. Keep the two in step when adding or moving a port. Handwheel_Axis0..7 use
            // first integers 8..15 and offsets 0x18..0x1f.
            Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 8, -1, 0x18, m_pInPortAttributes + 0x18);
            Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 9, -1, 0x19, m_pInPortAttributes + 0x19);
            Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 10, -1, 0x1a, m_pInPortAttributes + 0x1a);
            Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 11, -1, 0x1b, m_pInPortAttributes + 0x1b);
            Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 12, -1, 0x1c, m_pInPortAttributes + 0x1c);
            Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 13, -1, 0x1d, m_pInPortAttributes + 0x1d);
            // 30 is the decimal form of 0x1e, so the run 0x1d, 30, 0x1f continues without a gap
            // even though the radix changes.
            Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", 14, -1, 30, m_pInPortAttributes + 30);
            Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", 15, -1, 0x1f, m_pInPortAttributes + 0x1f);
            // Handwheel_Ratio0..7 use first integers 0..7 and offsets 0x10..0x17. In offset space
            // they sit just below the handwheel axis bits.
            Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 0, -1, 0x10, m_pInPortAttributes + 0x10);
            Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 1, -1, 0x11, m_pInPortAttributes + 0x11);
            Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 2, -1, 0x12, m_pInPortAttributes + 0x12);
            Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", 3, -1, 0x13, m_pInPortAttributes + 0x13);
            // 20 is decimal for 0x14, so the ratio offsets still run 0x13, 20, 0x15.
            Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", 4, -1, 20, m_pInPortAttributes + 20);
            Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", 5, -1, 0x15, m_pInPortAttributes + 0x15);
            Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", 6, -1, 0x16, m_pInPortAttributes + 0x16);
            Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", 7, -1, 0x17, m_pInPortAttributes + 0x17);
            // Axis alarms use first integers 0x10..0x17, second integers 0x2c..0x33 and offsets
            // 0x28..0x2f. Here 40 is decimal for 0x28, so the third argument and the pointer
            // offset still agree.
            Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 0x10, 0x2c, 0x28, m_pInPortAttributes + 40);
            Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 0x11, 0x2d, 0x29, m_pInPortAttributes + 0x29);
            Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 0x12, 0x2e, 0x2a, m_pInPortAttributes + 0x2a);
            Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 0x13, 0x2f, 0x2b, m_pInPortAttributes + 0x2b);
            // 20 (0x14) and 50 (0x32) are decimal forms inside otherwise hexadecimal runs: the
            // first integer continues 0x13, 20, 0x15 and the second continues 0x31, 50, 0x33.
            Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 20, 0x30, 0x2c, m_pInPortAttributes + 0x2c);
            Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 0x15, 0x31, 0x2d, m_pInPortAttributes + 0x2d);
            Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", 0x16, 50, 0x2e, m_pInPortAttributes + 0x2e);
            Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", 0x17, 0x33, 0x2f, m_pInPortAttributes + 0x2f);
            // Zero inputs use first integers 0x18..0x1f, second integers 0x34..0x3b and offsets
            // 0x30..0x37. Across the handwheel ratio, handwheel axis, alarm, zero and X groups,
            // the first integers cover 0..0x26 with no repeats: 0..7, 8..15, 16..23, 24..31 and
            // 32..38.
            Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 0x18, 0x34, 0x30, m_pInPortAttributes + 0x30);
            Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 0x19, 0x35, 0x31, m_pInPortAttributes + 0x31);
            // 50 here is decimal for 0x32, used as both the third argument and the pointer offset,
            // so the pair still matches.
            Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 0x1a, 0x36, 50, m_pInPortAttributes + 50);
            Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 0x1b, 0x37, 0x33, m_pInPortAttributes + 0x33);
            Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 0x1c, 0x38, 0x34, m_pInPortAttributes + 0x34);
            Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 0x1d, 0x39, 0x35, m_pInPortAttributes + 0x35);
            Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", 30, 0x3a, 0x36, m_pInPortAttributes + 0x36);
            Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 0x1f, 0x3b, 0x37, m_pInPortAttributes + 0x37);
            // X00..X06 use first integers 0x20..0x26, second integers 0x24..0x2a and offsets
            // 0x20..0x26. X00's offset 0x20 is the value PortPrefixBases maps "X" to.
            X00_Obj = new InBitPort(this, "X00_Obj", 0x20, 0x24, 0x20, m_pInPortAttributes + 0x20);
            X01_Obj = new InBitPort(this, "X01_Obj", 0x21, 0x25, 0x21, m_pInPortAttributes + 0x21);
            X02_Obj = new InBitPort(this, "X02_Obj", 0x22, 0x26, 0x22, m_pInPortAttributes + 0x22);
            X03_Obj = new InBitPort(this, "X03_Obj", 0x23, 0x27, 0x23, m_pInPortAttributes + 0x23);
            // 40 is decimal for 0x28, which continues the second-integer run 0x27, 40, 0x29.
            X04_Obj = new InBitPort(this, "X04_Obj", 0x24, 40, 0x24, m_pInPortAttributes + 0x24);
            X05_Obj = new InBitPort(this, "X05_Obj", 0x25, 0x29, 0x25, m_pInPortAttributes + 0x25);
            X06_Obj = new InBitPort(this, "X06_Obj", 0x26, 0x2a, 0x26, m_pInPortAttributes + 0x26);
            // The SX inputs pass -1 for both of the first two integers, unlike every other input
            // group, and use offsets 0..15. SX00 passes m_pInPortAttributes with nothing added,
            // which is offset 0. Input offsets in use are therefore 0..15, 16..23, 24..31, 32..38,
            // 40..47 and 48..55, and no two inputs share one.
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
            // Output bit ports pass null where inputs pass an attribute pointer. Axis enables use
            // -1 as the first integer, 0x24..0x2b as the second and 0x10..0x17 as the third.
            Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, 0x24, 0x10, null);
            Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, 0x25, 0x11, null);
            Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, 0x26, 0x12, null);
            Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, 0x27, 0x13, null);
            // 40 and 20 are decimal for 0x28 and 0x14, matching the neighbouring hexadecimal runs.
            Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, 40, 20, null);
            Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, 0x29, 0x15, null);
            Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, 0x2a, 0x16, null);
            Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, 0x2b, 0x17, null);
            // Axis "On" outputs use second integers 20..0x1b (20 = 0x14) and third integers
            // 0x20..0x27.
            Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, 20, 0x20, null);
            Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, 0x15, 0x21, null);
            Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, 0x16, 0x22, null);
            Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, 0x17, 0x23, null);
            Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, 0x18, 0x24, null);
            Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, 0x19, 0x25, null);
            Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, 0x1a, 0x26, null);
            Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, 0x1b, 0x27, null);
            // Y00..Y07 use first integers 80..0x57 (80 = 0x50), second integers 0x1c..0x23 and
            // third integers 0x18..0x1f. Y00's third integer 0x18 is what PortPrefixBases maps "Y"
            // to.
            Y00_Obj = new OutBitPort(this, "Y00_Obj", 80, 0x1c, 0x18, null);
            Y01_Obj = new OutBitPort(this, "Y01_Obj", 0x51, 0x1d, 0x19, null);
            Y02_Obj = new OutBitPort(this, "Y02_Obj", 0x52, 30, 0x1a, null);
            Y03_Obj = new OutBitPort(this, "Y03_Obj", 0x53, 0x1f, 0x1b, null);
            Y04_Obj = new OutBitPort(this, "Y04_Obj", 0x54, 0x20, 0x1c, null);
            Y05_Obj = new OutBitPort(this, "Y05_Obj", 0x55, 0x21, 0x1d, null);
            Y06_Obj = new OutBitPort(this, "Y06_Obj", 0x56, 0x22, 30, null);
            Y07_Obj = new OutBitPort(this, "Y07_Obj", 0x57, 0x23, 0x1f, null);
            // SY outputs use first integers 0x40..0x4f, directly below the Y range 0x50..0x57,
            // then -1, then third integers 0..15. Output third integers in use are SY 0..15,
            // Enable 16..23, Y 24..31, On 32..39 and AlarmReset 40..47, with no overlap.
            SY00_Obj = new OutBitPort(this, "SY00_Obj", 0x40, -1, 0, null);
            SY01_Obj = new OutBitPort(this, "SY01_Obj", 0x41, -1, 1, null);
            SY02_Obj = new OutBitPort(this, "SY02_Obj", 0x42, -1, 2, null);
            SY03_Obj = new OutBitPort(this, "SY03_Obj", 0x43, -1, 3, null);
            SY04_Obj = new OutBitPort(this, "SY04_Obj", 0x44, -1, 4, null);
            SY05_Obj = new OutBitPort(this, "SY05_Obj", 0x45, -1, 5, null);
            // 70 is decimal for 0x46, which keeps the SY first-integer run 0x45, 70, 0x47
            // unbroken.
            SY06_Obj = new OutBitPort(this, "SY06_Obj", 70, -1, 6, null);
            SY07_Obj = new OutBitPort(this, "SY07_Obj", 0x47, -1, 7, null);
            SY08_Obj = new OutBitPort(this, "SY08_Obj", 0x48, -1, 8, null);
            SY09_Obj = new OutBitPort(this, "SY09_Obj", 0x49, -1, 9, null);
            SY10_Obj = new OutBitPort(this, "SY10_Obj", 0x4a, -1, 10, null);
            SY11_Obj = new OutBitPort(this, "SY11_Obj", 0x4b, -1, 11, null);
            SY12_Obj = new OutBitPort(this, "SY12_Obj", 0x4c, -1, 12, null);
            SY13_Obj = new OutBitPort(this, "SY13_Obj", 0x4d, -1, 13, null);
            SY14_Obj = new OutBitPort(this, "SY14_Obj", 0x4e, -1, 14, null);
            SY15_Obj = new OutBitPort(this, "SY15_Obj", 0x4f, -1, 15, null);
            // AlarmReset outputs take the same second and third integers as the Axis0..7_Alarm
            // inputs. For example, both Axis0 ports use 0x2c and 0x28 (40). Only the first integer
            // differs: -1 here and 0x10 on the alarm input.
            Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, 0x2c, 40, null);
            Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, 0x2d, 0x29, null);
            Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, 0x2e, 0x2a, null);
            Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, 0x2f, 0x2b, null);
            Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, 0x30, 0x2c, null);
            Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, 0x31, 0x2d, null);
            Axis6_AlarmReset_Obj = new OutBitPort(this, "Axis6_AlarmReset_Obj", -1, 50, 0x2e, null);
            Axis7_AlarmReset_Obj = new OutBitPort(this, "Axis7_AlarmReset_Obj", -1, 0x33, 0x2f, null);
            // Analog inputs take a first integer 0..3, then a pair of integers, a flag, two long
            // zeros and a min/max range. Each pair's start equals the previous start plus the
            // previous count: (5,1), then 5+1=6 gives (6,4), then 6+4=10 gives (10,1), then
            // 10+1=11 gives (11,1). Changing one pair breaks that chain for the ports after it.
            DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", 0, 5, 1, false, 0L, 0L, 0.0, 255.0);
            // The maximum 4294967295 equals 2^32 − 1, the largest range declared in this class.
            // The int cast in Handwheel_PulseCount cannot hold the upper half of that range.
            Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 1, 6, 4, false, 0L, 0L, 0.0, 4.294967295E+09);
            // Handwheel_Ratio_Obj and Handwheel_AxisNo_Obj both declare the range 0 to 10.
            Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 2, 10, 1, false, 0L, 0L, 0.0, 10.0);
            Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 3, 11, 1, false, 0L, 0L, 0.0, 10.0);
            // The single analog output uses first integer 0, pair (6,2) and the range 0.0 to 10.0.
            // Its constructor takes fewer arguments than InAnalogPort's.
            AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0, 6, 2, false, 0.0, 10.0);
            // Each helper is constructed with this and then handed straight to Add, so they are
            // added in the order DrillTap, PortConfig, SendTotalPulse. PortConfig alone takes an
            // extra argument, 100.
            DrillTap = new DrillTap(this);
            Add(DrillTap);
            PortConfig = new PortConfig(this, 100);
            Add(PortConfig);
            SendTotalPulse = new SendTotalPulse(this);
            Add(SendTotalPulse);
        }

        /// <summary>
        /// Builds the prefix map on first read and returns the same dictionary afterwards. Lookups
        /// are case-sensitive under the default string comparer. Each X or Y port's third
        /// constructor integer equals its prefix base plus the number in its name: 0x20 + 3 = 0x23
        /// for X03_Obj, and 0x18 + 7 = 0x1f for Y07_Obj.
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    portPrefixBases.Add("X", 0x20);
                    portPrefixBases.Add("Y", 0x18);
                }
                return portPrefixBases;
            }
        }

        /// <summary>
        /// Turns a short port name such as "X03" into a value from the base class's PortOffset
        /// dictionary, returning -1 when it cannot. Every failure, whether the name is unknown, the
        /// prefix is not X or Y, or the key is missing, yields the same -1.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // GetType() returns the runtime type, so properties a subclass adds also pass this
            // check. GetProperty(string) matches public properties by exact case. A null portName
            // makes it throw ArgumentNullException rather than return -1.
            if (GetType().GetProperty(portName) == null)
            {
                return -1;
            }
            // Only names beginning with "X" or "Y" go further. "SX00" and "Axis0_Alarm" name real
            // properties but still return -1. Passing "X03_Obj" passes the property check above
            // and then looks up "X03_Obj_Obj".
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                string str = portName + "_Obj";
                // ContainsKey guards the indexer, so a missing key falls through to -1 instead of
                // throwing KeyNotFoundException.
                if (PortOffset.ContainsKey(str))
                {
                    return PortOffset[str];
                }
            }
            return -1;
        }

        /// <summary>
        /// Sets or clears the emulated value of a bit port. The name is used exactly as given, so
        /// callers pass the full *_Obj name, such as "X00_Obj". GetBitPort, by contrast, adds the
        /// suffix itself.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                // An unknown name makes GetProperty return null, so the GetValue call throws
                // NullReferenceException. A bool wrapper name such as "X00" returns a boxed bool,
                // which fails the BitPort cast. The catch below handles both cases.
                BitPort port2 = (BitPort) GetType().GetProperty(port).GetValue(this, null);
                // EMULATE_NULL sets Emulate to null, which removes any override rather than
                // forcing a value.
                if (EMULATE_STATE.EMULATE_NULL == emulate)
                {
                    port2.Emulate = null;
                }
                else
                {
                    // Only EMULATE_ON gives true. Every other state except EMULATE_NULL gives
                    // false.
                    port2.Emulate = new bool?(emulate == EMULATE_STATE.EMULATE_ON);
                }
            }
            catch (Exception exception)
            {
                // Only the caught exception's message text goes into the new plain Exception. Its
                // type is not passed on, so callers can catch only Exception here.
                throw new Exception("设置" + port + "失败，" + exception.Message);
            }
        }

        /// <summary>
        /// Returns the port object for a short name by appending "_Obj", so "Axis0_Enable" resolves
        /// to Axis0_Enable_Obj. Input and output bit ports are both reachable this way.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // A name with no matching property, or one whose property does not hold a BitPort,
                // throws inside the try and is rethrown by the catch below.
                return (BitPort) GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception exception)
            {
                // Builds its message with the same fixed text as SetPortEmulate, and like it
                // passes on only the caught message, not the original exception.
                throw new Exception("设置" + port + "失败，" + exception.Message);
            }
        }

        /// <summary>
        /// Input port objects have private setters, so only this class can assign them, and the
        /// constructor does so for each one. All sixteen handwheel bits, axes 0..7 and ratios 0..7,
        /// carry BitPortAttr flags (false, true, false).
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }

        /// <summary>
        /// Reads the port object's Value. The private setter has an empty body, so an assignment
        /// inside this class compiles but changes nothing, and code outside the class cannot assign
        /// at all. Every input bool below follows this pattern.
        /// </summary>
        public bool Handwheel_Axis0
        {
            get
            {
                return Handwheel_Axis0_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// Constructed with first integer 9 and offset 0x19, the second step of the handwheel axis
        /// run that starts at 8 and 0x18.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Axis1_Obj { get; private set; }

        public bool Handwheel_Axis1
        {
            get
            {
                return Handwheel_Axis1_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Axis2_Obj { get; private set; }

        public bool Handwheel_Axis2
        {
            get
            {
                return Handwheel_Axis2_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Axis3_Obj { get; private set; }

        public bool Handwheel_Axis3
        {
            get
            {
                return Handwheel_Axis3_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Axis4_Obj { get; private set; }

        public bool Handwheel_Axis4
        {
            get
            {
                return Handwheel_Axis4_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Axis5_Obj { get; private set; }

        public bool Handwheel_Axis5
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
        /// Constructed with 30 (0x1e) as both the third argument and the attribute offset.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Axis6_Obj { get; private set; }

        public bool Handwheel_Axis6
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
        /// The last handwheel axis bit: first integer 15 and offset 0x1f, which closes the
        /// 0x18..0x1f block.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Axis7_Obj { get; private set; }

        public bool Handwheel_Axis7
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
        /// Constructed with first integer 0 and offset 0x10, the lowest first integer of all the
        /// input ports.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }

        public bool Handwheel_Ratio0
        {
            get
            {
                return Handwheel_Ratio0_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Ratio1_Obj { get; private set; }

        public bool Handwheel_Ratio1
        {
            get
            {
                return Handwheel_Ratio1_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Ratio2_Obj { get; private set; }

        public bool Handwheel_Ratio2
        {
            get
            {
                return Handwheel_Ratio2_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Ratio3_Obj { get; private set; }

        public bool Handwheel_Ratio3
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
        /// The constructor passes 20 (0x14) as both the third argument and the pointer offset.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Ratio4_Obj { get; private set; }

        public bool Handwheel_Ratio4
        {
            get
            {
                return Handwheel_Ratio4_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Ratio5_Obj { get; private set; }

        public bool Handwheel_Ratio5
        {
            get
            {
                return Handwheel_Ratio5_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Ratio6_Obj { get; private set; }

        public bool Handwheel_Ratio6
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
        /// The last ratio bit: first integer 7 and offset 0x17. The next first integer, 8, belongs
        /// to Handwheel_Axis0_Obj.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Ratio7_Obj { get; private set; }

        public bool Handwheel_Ratio7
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
        /// Alarm inputs carry BitPortAttr flags (false, false, true). The Axis0..7_Enable_Obj
        /// outputs use the same set, and no other input group does.
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility=true)]
        public InBitPort Axis0_Alarm_Obj { get; private set; }

        /// <summary>
        /// Reads the alarm bit only. Axis0_AlarmReset_Obj is a separate output object and shares no
        /// state with this one in this class, even though its second and third integers match.
        /// </summary>
        public bool Axis0_Alarm
        {
            get
            {
                return Axis0_Alarm_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(false, false, true, IsVisibility=true)]
        public InBitPort Axis1_Alarm_Obj { get; private set; }

        public bool Axis1_Alarm
        {
            get
            {
                return Axis1_Alarm_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(false, false, true, IsVisibility=true)]
        public InBitPort Axis2_Alarm_Obj { get; private set; }

        public bool Axis2_Alarm
        {
            get
            {
                return Axis2_Alarm_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(false, false, true, IsVisibility=true)]
        public InBitPort Axis3_Alarm_Obj { get; private set; }

        public bool Axis3_Alarm
        {
            get
            {
                return Axis3_Alarm_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// Built with first integer 20 (0x14), second 0x30 and offset 0x2c.
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility=true)]
        public InBitPort Axis4_Alarm_Obj { get; private set; }

        public bool Axis4_Alarm
        {
            get
            {
                return Axis4_Alarm_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(false, false, true, IsVisibility=true)]
        public InBitPort Axis5_Alarm_Obj { get; private set; }

        public bool Axis5_Alarm
        {
            get
            {
                return Axis5_Alarm_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(false, false, true, IsVisibility=true)]
        public InBitPort Axis6_Alarm_Obj { get; private set; }

        public bool Axis6_Alarm
        {
            get
            {
                return Axis6_Alarm_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(false, false, true, IsVisibility=true)]
        public InBitPort Axis7_Alarm_Obj { get; private set; }

        public bool Axis7_Alarm
        {
            get
            {
                return Axis7_Alarm_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// Zero inputs carry BitPortAttr flags that are all false, the only input group with that
        /// combination.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort Axis0_Zero_Obj { get; private set; }

        /// <summary>
        /// Returns the bit from Axis0_Zero_Obj, which was constructed with first integer 0x18,
        /// second 0x34 and offset 0x30.
        /// </summary>
        public bool Axis0_Zero
        {
            get
            {
                return Axis0_Zero_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort Axis1_Zero_Obj { get; private set; }

        public bool Axis1_Zero
        {
            get
            {
                return Axis1_Zero_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort Axis2_Zero_Obj { get; private set; }

        public bool Axis2_Zero
        {
            get
            {
                return Axis2_Zero_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort Axis3_Zero_Obj { get; private set; }

        public bool Axis3_Zero
        {
            get
            {
                return Axis3_Zero_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort Axis4_Zero_Obj { get; private set; }

        public bool Axis4_Zero
        {
            get
            {
                return Axis4_Zero_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort Axis5_Zero_Obj { get; private set; }

        public bool Axis5_Zero
        {
            get
            {
                return Axis5_Zero_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// Built with first integer 30 (0x1e), second 0x3a and offset 0x36.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort Axis6_Zero_Obj { get; private set; }

        public bool Axis6_Zero
        {
            get
            {
                return Axis6_Zero_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public InBitPort Axis7_Zero_Obj { get; private set; }

        public bool Axis7_Zero
        {
            get
            {
                return Axis7_Zero_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X inputs carry flags (true, true, false), a set shared only with the SX inputs. Because
        /// of their X prefix they are also the only inputs for which GetPortOffset can return
        /// something other than -1.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X00_Obj { get; private set; }

        /// <summary>
        /// The short name "X00" is the form GetPortOffset and GetBitPort expect. SetPortEmulate
        /// needs "X00_Obj" instead.
        /// </summary>
        public bool X00
        {
            get
            {
                return X00_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X01_Obj { get; private set; }

        public bool X01
        {
            get
            {
                return X01_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X02_Obj { get; private set; }

        public bool X02
        {
            get
            {
                return X02_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X03_Obj { get; private set; }

        public bool X03
        {
            get
            {
                return X03_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X04_Obj { get; private set; }

        public bool X04
        {
            get
            {
                return X04_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X05_Obj { get; private set; }

        public bool X05
        {
            get
            {
                return X05_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// The last X input: first integer and offset 0x26, which is 0x20 from PortPrefixBases plus
        /// 6.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X06_Obj { get; private set; }

        public bool X06
        {
            get
            {
                return X06_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// SX inputs set IsVisibility to false. The SY outputs are the only other ports that do.
        /// Their names begin with "S", so GetPortOffset returns -1 for them.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=false)]
        public InBitPort SX00_Obj { get; private set; }

        /// <summary>
        /// Reads the port built with offset 0, the base address of m_pInPortAttributes itself.
        /// </summary>
        public bool SX00
        {
            get
            {
                return SX00_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(true, true, false, IsVisibility=false)]
        public InBitPort SX01_Obj { get; private set; }

        public bool SX01
        {
            get
            {
                return SX01_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(true, true, false, IsVisibility=false)]
        public InBitPort SX02_Obj { get; private set; }

        public bool SX02
        {
            get
            {
                return SX02_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(true, true, false, IsVisibility=false)]
        public InBitPort SX03_Obj { get; private set; }

        public bool SX03
        {
            get
            {
                return SX03_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(true, true, false, IsVisibility=false)]
        public InBitPort SX04_Obj { get; private set; }

        public bool SX04
        {
            get
            {
                return SX04_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(true, true, false, IsVisibility=false)]
        public InBitPort SX05_Obj { get; private set; }

        public bool SX05
        {
            get
            {
                return SX05_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(true, true, false, IsVisibility=false)]
        public InBitPort SX06_Obj { get; private set; }

        public bool SX06
        {
            get
            {
                return SX06_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(true, true, false, IsVisibility=false)]
        public InBitPort SX07_Obj { get; private set; }

        public bool SX07
        {
            get
            {
                return SX07_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(true, true, false, IsVisibility=false)]
        public InBitPort SX08_Obj { get; private set; }

        public bool SX08
        {
            get
            {
                return SX08_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(true, true, false, IsVisibility=false)]
        public InBitPort SX09_Obj { get; private set; }

        public bool SX09
        {
            get
            {
                return SX09_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(true, true, false, IsVisibility=false)]
        public InBitPort SX10_Obj { get; private set; }

        public bool SX10
        {
            get
            {
                return SX10_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(true, true, false, IsVisibility=false)]
        public InBitPort SX11_Obj { get; private set; }

        public bool SX11
        {
            get
            {
                return SX11_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(true, true, false, IsVisibility=false)]
        public InBitPort SX12_Obj { get; private set; }

        public bool SX12
        {
            get
            {
                return SX12_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(true, true, false, IsVisibility=false)]
        public InBitPort SX13_Obj { get; private set; }

        public bool SX13
        {
            get
            {
                return SX13_Obj.Value;
            }
            private set
            {
            }
        }

        [BitPortAttr(true, true, false, IsVisibility=false)]
        public InBitPort SX14_Obj { get; private set; }

        public bool SX14
        {
            get
            {
                return SX14_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// The last SX input, built at offset 15. The next offset, 0x10, is Handwheel_Ratio0_Obj.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=false)]
        public InBitPort SX15_Obj { get; private set; }

        public bool SX15
        {
            get
            {
                return SX15_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// Output port objects have public setters, so outside code can replace a port. The bool
        /// wrapper then reads and writes the replacement. If the property is set to null, the
        /// wrapper throws NullReferenceException on access.
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility=true)]
        public OutBitPort Axis0_Enable_Obj { get; set; }

        /// <summary>
        /// Both accessors go straight to Axis0_Enable_Obj.Value. Whatever OutBitPort does with a
        /// written value is handled inside that class, not here.
        /// </summary>
        public bool Axis0_Enable
        {
            get
            {
                return Axis0_Enable_Obj.Value;
            }
            set
            {
                Axis0_Enable_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, true, IsVisibility=true)]
        public OutBitPort Axis1_Enable_Obj { get; set; }

        public bool Axis1_Enable
        {
            get
            {
                return Axis1_Enable_Obj.Value;
            }
            set
            {
                Axis1_Enable_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, true, IsVisibility=true)]
        public OutBitPort Axis2_Enable_Obj { get; set; }

        public bool Axis2_Enable
        {
            get
            {
                return Axis2_Enable_Obj.Value;
            }
            set
            {
                Axis2_Enable_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, true, IsVisibility=true)]
        public OutBitPort Axis3_Enable_Obj { get; set; }

        public bool Axis3_Enable
        {
            get
            {
                return Axis3_Enable_Obj.Value;
            }
            set
            {
                Axis3_Enable_Obj.Value = value;
            }
        }

        /// <summary>
        /// Constructed with second integer 40 (0x28) and third integer 20 (0x14).
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility=true)]
        public OutBitPort Axis4_Enable_Obj { get; set; }

        public bool Axis4_Enable
        {
            get
            {
                return Axis4_Enable_Obj.Value;
            }
            set
            {
                Axis4_Enable_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, true, IsVisibility=true)]
        public OutBitPort Axis5_Enable_Obj { get; set; }

        public bool Axis5_Enable
        {
            get
            {
                return Axis5_Enable_Obj.Value;
            }
            set
            {
                Axis5_Enable_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, true, IsVisibility=true)]
        public OutBitPort Axis6_Enable_Obj { get; set; }

        public bool Axis6_Enable
        {
            get
            {
                return Axis6_Enable_Obj.Value;
            }
            set
            {
                Axis6_Enable_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, true, IsVisibility=true)]
        public OutBitPort Axis7_Enable_Obj { get; set; }

        public bool Axis7_Enable
        {
            get
            {
                return Axis7_Enable_Obj.Value;
            }
            set
            {
                Axis7_Enable_Obj.Value = value;
            }
        }

        /// <summary>
        /// "On" outputs carry flags that are all false, the same as the Y, SY and AlarmReset
        /// outputs.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Axis0_On_Obj { get; set; }

        /// <summary>
        /// Writes through to Axis0_On_Obj, which was built with second integer 20 (0x14) and third
        /// integer 0x20.
        /// </summary>
        public bool Axis0_On
        {
            get
            {
                return Axis0_On_Obj.Value;
            }
            set
            {
                Axis0_On_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Axis1_On_Obj { get; set; }

        public bool Axis1_On
        {
            get
            {
                return Axis1_On_Obj.Value;
            }
            set
            {
                Axis1_On_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Axis2_On_Obj { get; set; }

        public bool Axis2_On
        {
            get
            {
                return Axis2_On_Obj.Value;
            }
            set
            {
                Axis2_On_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Axis3_On_Obj { get; set; }

        public bool Axis3_On
        {
            get
            {
                return Axis3_On_Obj.Value;
            }
            set
            {
                Axis3_On_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Axis4_On_Obj { get; set; }

        public bool Axis4_On
        {
            get
            {
                return Axis4_On_Obj.Value;
            }
            set
            {
                Axis4_On_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Axis5_On_Obj { get; set; }

        public bool Axis5_On
        {
            get
            {
                return Axis5_On_Obj.Value;
            }
            set
            {
                Axis5_On_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Axis6_On_Obj { get; set; }

        public bool Axis6_On
        {
            get
            {
                return Axis6_On_Obj.Value;
            }
            set
            {
                Axis6_On_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Axis7_On_Obj { get; set; }

        public bool Axis7_On
        {
            get
            {
                return Axis7_On_Obj.Value;
            }
            set
            {
                Axis7_On_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y outputs are the output half of GetPortOffset. A name such as "Y00" passes the prefix
        /// check, but their flags are all false, unlike the X inputs' (true, true, false).
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y00_Obj { get; set; }

        /// <summary>
        /// Reads or writes Y00_Obj.Value. The port was constructed with first integer 80 (0x50) and
        /// third integer 0x18, PortPrefixBases' value for "Y".
        /// </summary>
        public bool Y00
        {
            get
            {
                return Y00_Obj.Value;
            }
            set
            {
                Y00_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y01_Obj { get; set; }

        public bool Y01
        {
            get
            {
                return Y01_Obj.Value;
            }
            set
            {
                Y01_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y02_Obj { get; set; }

        public bool Y02
        {
            get
            {
                return Y02_Obj.Value;
            }
            set
            {
                Y02_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y03_Obj { get; set; }

        public bool Y03
        {
            get
            {
                return Y03_Obj.Value;
            }
            set
            {
                Y03_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y04_Obj { get; set; }

        public bool Y04
        {
            get
            {
                return Y04_Obj.Value;
            }
            set
            {
                Y04_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y05_Obj { get; set; }

        public bool Y05
        {
            get
            {
                return Y05_Obj.Value;
            }
            set
            {
                Y05_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y06_Obj { get; set; }

        public bool Y06
        {
            get
            {
                return Y06_Obj.Value;
            }
            set
            {
                Y06_Obj.Value = value;
            }
        }

        /// <summary>
        /// Built with first integer 0x57, second 0x23 and third 0x1f (0x18 + 7).
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y07_Obj { get; set; }

        public bool Y07
        {
            get
            {
                return Y07_Obj.Value;
            }
            set
            {
                Y07_Obj.Value = value;
            }
        }

        /// <summary>
        /// SY outputs hide themselves with IsVisibility false, like the SX inputs, and are built
        /// with -1 as their second integer.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=false)]
        public OutBitPort SY00_Obj { get; set; }

        /// <summary>
        /// Reads or writes the output built with first integer 0x40 and third integer 0, the bottom
        /// of the output third-integer range.
        /// </summary>
        public bool SY00
        {
            get
            {
                return SY00_Obj.Value;
            }
            set
            {
                SY00_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=false)]
        public OutBitPort SY01_Obj { get; set; }

        public bool SY01
        {
            get
            {
                return SY01_Obj.Value;
            }
            set
            {
                SY01_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=false)]
        public OutBitPort SY02_Obj { get; set; }

        public bool SY02
        {
            get
            {
                return SY02_Obj.Value;
            }
            set
            {
                SY02_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=false)]
        public OutBitPort SY03_Obj { get; set; }

        public bool SY03
        {
            get
            {
                return SY03_Obj.Value;
            }
            set
            {
                SY03_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=false)]
        public OutBitPort SY04_Obj { get; set; }

        public bool SY04
        {
            get
            {
                return SY04_Obj.Value;
            }
            set
            {
                SY04_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=false)]
        public OutBitPort SY05_Obj { get; set; }

        public bool SY05
        {
            get
            {
                return SY05_Obj.Value;
            }
            set
            {
                SY05_Obj.Value = value;
            }
        }

        /// <summary>
        /// Built with first integer 70 (0x46) and third integer 6.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=false)]
        public OutBitPort SY06_Obj { get; set; }

        public bool SY06
        {
            get
            {
                return SY06_Obj.Value;
            }
            set
            {
                SY06_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=false)]
        public OutBitPort SY07_Obj { get; set; }

        public bool SY07
        {
            get
            {
                return SY07_Obj.Value;
            }
            set
            {
                SY07_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=false)]
        public OutBitPort SY08_Obj { get; set; }

        public bool SY08
        {
            get
            {
                return SY08_Obj.Value;
            }
            set
            {
                SY08_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=false)]
        public OutBitPort SY09_Obj { get; set; }

        public bool SY09
        {
            get
            {
                return SY09_Obj.Value;
            }
            set
            {
                SY09_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=false)]
        public OutBitPort SY10_Obj { get; set; }

        public bool SY10
        {
            get
            {
                return SY10_Obj.Value;
            }
            set
            {
                SY10_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=false)]
        public OutBitPort SY11_Obj { get; set; }

        public bool SY11
        {
            get
            {
                return SY11_Obj.Value;
            }
            set
            {
                SY11_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=false)]
        public OutBitPort SY12_Obj { get; set; }

        public bool SY12
        {
            get
            {
                return SY12_Obj.Value;
            }
            set
            {
                SY12_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=false)]
        public OutBitPort SY13_Obj { get; set; }

        public bool SY13
        {
            get
            {
                return SY13_Obj.Value;
            }
            set
            {
                SY13_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=false)]
        public OutBitPort SY14_Obj { get; set; }

        public bool SY14
        {
            get
            {
                return SY14_Obj.Value;
            }
            set
            {
                SY14_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=false)]
        public OutBitPort SY15_Obj { get; set; }

        public bool SY15
        {
            get
            {
                return SY15_Obj.Value;
            }
            set
            {
                SY15_Obj.Value = value;
            }
        }

        /// <summary>
        /// AlarmReset outputs use all-false flags, whereas the matching Axis0..7_Alarm inputs use
        /// (false, false, true).
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Axis0_AlarmReset_Obj { get; set; }

        /// <summary>
        /// Writing this does not touch Axis0_Alarm_Obj. Any effect on the alarm input depends on
        /// the device and on code outside this class.
        /// </summary>
        public bool Axis0_AlarmReset
        {
            get
            {
                return Axis0_AlarmReset_Obj.Value;
            }
            set
            {
                Axis0_AlarmReset_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Axis1_AlarmReset_Obj { get; set; }

        public bool Axis1_AlarmReset
        {
            get
            {
                return Axis1_AlarmReset_Obj.Value;
            }
            set
            {
                Axis1_AlarmReset_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Axis2_AlarmReset_Obj { get; set; }

        public bool Axis2_AlarmReset
        {
            get
            {
                return Axis2_AlarmReset_Obj.Value;
            }
            set
            {
                Axis2_AlarmReset_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Axis3_AlarmReset_Obj { get; set; }

        public bool Axis3_AlarmReset
        {
            get
            {
                return Axis3_AlarmReset_Obj.Value;
            }
            set
            {
                Axis3_AlarmReset_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Axis4_AlarmReset_Obj { get; set; }

        public bool Axis4_AlarmReset
        {
            get
            {
                return Axis4_AlarmReset_Obj.Value;
            }
            set
            {
                Axis4_AlarmReset_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Axis5_AlarmReset_Obj { get; set; }

        public bool Axis5_AlarmReset
        {
            get
            {
                return Axis5_AlarmReset_Obj.Value;
            }
            set
            {
                Axis5_AlarmReset_Obj.Value = value;
            }
        }

        /// <summary>
        /// Built with second integer 50 (0x32) and third integer 0x2e.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Axis6_AlarmReset_Obj { get; set; }

        public bool Axis6_AlarmReset
        {
            get
            {
                return Axis6_AlarmReset_Obj.Value;
            }
            set
            {
                Axis6_AlarmReset_Obj.Value = value;
            }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Axis7_AlarmReset_Obj { get; set; }

        public bool Axis7_AlarmReset
        {
            get
            {
                return Axis7_AlarmReset_Obj.Value;
            }
            set
            {
                Axis7_AlarmReset_Obj.Value = value;
            }
        }

        /// <summary>
        /// Analog ports carry no BitPortAttr. Because of their type, neither GetBitPort nor
        /// SetPortEmulate can return or change them as bit ports.
        /// </summary>
        public InAnalogPort DrillStatus_Obj { get; private set; }

        /// <summary>
        /// Narrows Int64Value to int. The declared range 0..255 always fits, so this cast loses
        /// nothing within that range.
        /// </summary>
        public int DrillStatus
        {
            get
            {
                return (int) DrillStatus_Obj.Int64Value;
            }
        }

        /// <summary>
        /// A four-count input whose declared maximum is 2^32 − 1.
        /// </summary>
        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }

        /// <summary>
        /// The int cast runs unchecked by C# default, so counts above int.MaxValue wrap. For
        /// example, 3000000000 reads as 3000000000 − 4294967296 = −1294967296, and the declared
        /// maximum 4294967295 reads as −1.
        /// </summary>
        public int Handwheel_PulseCount
        {
            get
            {
                return (int) Handwheel_PulseCount_Obj.Int64Value;
            }
        }

        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }

        /// <summary>
        /// Same narrowing as the other analog getters. The declared range is 0..10.
        /// </summary>
        public int Handwheel_Ratio
        {
            get
            {
                return (int) Handwheel_Ratio_Obj.Int64Value;
            }
        }

        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }

        /// <summary>
        /// Handwheel_None reads this value, so whatever Int64Value reports here decides that flag.
        /// </summary>
        public int Handwheel_AxisNo
        {
            get
            {
                return (int) Handwheel_AxisNo_Obj.Int64Value;
            }
        }

        /// <summary>
        /// Reading returns 0.0 whenever base.Online is false, without consulting AVC_Obj. Writing
        /// has no such check, so a value set while offline reads back as 0.0 until Online becomes
        /// true.
        /// </summary>
        public double AVC
        {
            get
            {
                return ((base.Online ? ((double) AVC_Obj.DoubleValue) : 0.0));
            }
            set
            {
                AVC_Obj.DoubleValue = value;
            }
        }

        /// <summary>
        /// A public setter, like the output bit ports. AVC and AVC_Raw both go through whichever
        /// object this property holds when they run.
        /// </summary>
        public OutAnalogPort AVC_Obj { get; set; }

        /// <summary>
        /// Reads the same port as AVC but as an integer. The ushort cast keeps only the low 16
        /// bits, so an Int64Value of 70000 reads as 70000 − 65536 = 4464. Like AVC, it reads as 0
        /// while offline.
        /// </summary>
        public ushort AVC_Raw
        {
            get
            {
                return ((base.Online ? ((ushort) AVC_Obj.Int64Value) : ((ushort) 0)));
            }
            set
            {
                // The ushort value widens to long, so this setter can only write values 0..65535.
                AVC_Obj.Int64Value = value;
            }
        }

        /// <summary>
        /// True exactly when Handwheel_AxisNo reads 0. Any other value, including one outside the
        /// declared 0..10 range, gives false.
        /// </summary>
        public bool Handwheel_None
        {
            get
            {
                return (Handwheel_AxisNo == 0);
            }
        }
    }
}
