/*
 * Exposes the LD20A controller's ports as pairs of properties: a *_Obj property holds the port
 * object, and a plain property with the same stem reads its value, or for outputs also writes it.
 * The '// n' lines number the bits, with inputs and outputs each counting from 0, and
 * PortPrefixBases records where the X and Y blocks begin. SetPortEmulate and GetBitPort reach the
 * port objects by property name through reflection, so renaming a property changes the strings
 * callers must pass. Every *_Obj must be assigned before its plain property is used, or the getter
 * throws NullReferenceException.
 */
using System;
using System.Collections.Generic;
using Device;

namespace Bravevia.MotionControl
{
    public partial class LD20A:Controller
    {
        const string INMAP_CIPHER = "..2#114###.........";
        const string OUTMAP_CIPHER = "..2#112#......";
        const string SYNOUTMAP_CIPHER = "2#.";
        /// <summary>
        /// NUMOF_AXIS is 4, while the port tables expose eight axis slots, 0 to 7, for enable, on,
        /// alarm and zero. Code that loops over axes using this constant reaches only the first
        /// four.
        /// </summary>
        const int NUMOF_AXIS = 4;

        /// <summary>
        /// This dictionary is built lazily on first access and then shared by all instances. Two
        /// threads that read it for the first time at once can each build a separate dictionary,
        /// because there is no lock.
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            // base address of each port prefix in bit
            get
            {
                // The null check runs on every read; after the first build the same dictionary
                // object is handed out each time. Entries that a caller adds or removes through it
                // therefore change the bases seen by every LD20A instance.
                if (portPrefixBases == null)
                {
                    // X starts at 48 because five input blocks come first: SX00 to SX15, then
                    // eight handwheel ratio bits, eight handwheel axis bits, eight alarms and
                    // eight zeros, which is 16 + 4 × 8 = 48.
                    portPrefixBases = new Dictionary<string, int>();
                    // The bases repeat the first bit index used for each prefix in the
                    // constructor: X00 is 48 and Y00 is 40. If either block of indices moves,
                    // update these values to match.
                    portPrefixBases.Add("X", 48);
                    // Y starts at 40 because four output blocks come first: SY00 to SY15, then
                    // eight enables, eight on bits and eight alarm resets, which is 16 + 3 × 8 =
                    // 40.
                    portPrefixBases.Add("Y", 40);
                }
                // The index comments agree with base plus the decimal number in the name: X10 sits
                // at 48 + 10 = 58 and Y17 at 40 + 17 = 57.
                return portPrefixBases;
            }
        }

        /// <summary>
        /// Static backing field for PortPrefixBases. It stays null until the getter first runs, and
        /// after that it holds one dictionary for the rest of the process.
        /// </summary>
        static Dictionary<string, int> portPrefixBases;

        /// <summary>
        /// The port argument is the exact property name. Unlike GetBitPort, no "_Obj" is added, so
        /// it only works when given a name such as "X05_Obj". A name that is missing, or one that
        /// resolves to a non-BitPort, fails inside the try block.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            // GetProperty(string) is called without binding flags, so it looks only at public
            // properties and matches names case-sensitively. A name such as "x05_Obj" is not
            // found, and GetValue is then called on null.
            try
            {
                // Passing the wrapper name "X05" finds a property, but its value is a boxed bool,
                // so the cast to BitPort throws InvalidCastException, which is wrapped below.
                BitPort bitPort = (BitPort)this.GetType().GetProperty(port).GetValue(this, null);
                // Default clears the override so the real bit is used again. True and False force
                // the value the port reports.
                if (EMULATE_STATE.EMULATE_NULL == emulate)
                    bitPort.Emulate = null;
                else
                    bitPort.Emulate = (EMULATE_STATE.EMULATE_ON == emulate);
            }
            catch (Exception e)
            {
                // Every failure is wrapped in a plain Exception whose message holds the port name
                // and the original message. The original exception object is not kept as the inner
                // exception.
                throw new Exception("设置"+port+"失败，" + e.Message);
            }
        }

        /// <summary>
        /// Unlike SetPortEmulate, this method adds "_Obj" itself, so callers pass the bare name
        /// such as "Y02". An unknown name makes GetProperty return null, and the resulting
        /// NullReferenceException is rethrown as the wrapped message.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            // Input names like "X05" and output names like "Y02" go through the same lookup.
            // Inputs and outputs reuse the same index numbers, so the name, not the index, decides
            // which port comes back.
            try
            {
                // For "X05" the lookup is "X05_Obj". A caller that passes the SetPortEmulate form
                // "X05_Obj" makes this look for "X05_Obj_Obj", which is not found.
                return (BitPort)this.GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception e)
            {
                // The message wording is the same as SetPortEmulate's, so a caller that reads only
                // the text cannot tell which of the two methods failed.
                throw new Exception("设置" + port + "失败，" + e.Message);
            }
        }

        #region BitPorts  

        // 0
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX00_Obj { get; private set; }

        /// <summary>
        /// The input bit properties are read-only in practice. The private setter is empty and
        /// throws away any value given to it; the state comes from the port object.
        /// </summary>
        public bool SX00
        {
            // SX00_Obj has a private setter, so only code inside LD20A can assign it. Until that
            // happens, reading SX00 dereferences null and throws NullReferenceException.
            get { return SX00_Obj.Value; }
            private set { }
        }

        // 1
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX01_Obj { get; private set; }

        /// <summary>
        /// SX00 to SX15 take input indices 0 to 15 and are the only inputs marked IsVisibility =
        /// false. The X block further down carries the same three positional flags but is visible.
        /// </summary>
        public bool SX01
        {
            get { return SX01_Obj.Value; }
            private set { }
        }

        // 2
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX02_Obj { get; private set; }

        public bool SX02
        {
            get { return SX02_Obj.Value; }
            private set { }
        }

        // 3
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX03_Obj { get; private set; }

        public bool SX03
        {
            get { return SX03_Obj.Value; }
            private set { }
        }

        // 4
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX04_Obj { get; private set; }

        public bool SX04
        {
            get { return SX04_Obj.Value; }
            private set { }
        }

        // 5
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX05_Obj { get; private set; }

        public bool SX05
        {
            get { return SX05_Obj.Value; }
            private set { }
        }

        // 6
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX06_Obj { get; private set; }

        public bool SX06
        {
            get { return SX06_Obj.Value; }
            private set { }
        }

        // 7
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX07_Obj { get; private set; }

        public bool SX07
        {
            get { return SX07_Obj.Value; }
            private set { }
        }

        // 8
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX08_Obj { get; private set; }

        public bool SX08
        {
            get { return SX08_Obj.Value; }
            private set { }
        }

        // 9
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX09_Obj { get; private set; }

        /// <summary>
        /// Names always use two decimal digits, and SX09 is followed by SX10 at index 10. Lookups
        /// by name must pad single digits, e.g. "SX05", because "SX5" matches no property.
        /// </summary>
        public bool SX09
        {
            get { return SX09_Obj.Value; }
            private set { }
        }

        // 10
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX10_Obj { get; private set; }

        public bool SX10
        {
            get { return SX10_Obj.Value; }
            private set { }
        }

        // 11
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX11_Obj { get; private set; }

        public bool SX11
        {
            get { return SX11_Obj.Value; }
            private set { }
        }

        // 12
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX12_Obj { get; private set; }

        public bool SX12
        {
            get { return SX12_Obj.Value; }
            private set { }
        }

        // 13
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX13_Obj { get; private set; }

        public bool SX13
        {
            get { return SX13_Obj.Value; }
            private set { }
        }

        // 14
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX14_Obj { get; private set; }

        public bool SX14
        {
            get { return SX14_Obj.Value; }
            private set { }
        }

        // 15
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX15_Obj { get; private set; }

        /// <summary>
        /// SX15 closes the SX block at index 15; the next input index, 16, begins the handwheel
        /// ratio bits.
        /// </summary>
        public bool SX15
        {
            get { return SX15_Obj.Value; }
            private set { }
        }

        // 16
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }

        /// <summary>
        /// Handwheel_Ratio0 to Handwheel_Ratio7 occupy indices 16 to 23. Their first positional
        /// flag is false, where the SX and X bits have it true.
        /// </summary>
        public bool Handwheel_Ratio0
        {
            get { return Handwheel_Ratio0_Obj.Value; }
            private set { }
        }

        // 17
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio1_Obj { get; private set; }

        /// <summary>
        /// The same port is named two ways: GetBitPort("Handwheel_Ratio1") reaches index 17, while
        /// SetPortEmulate needs "Handwheel_Ratio1_Obj".
        /// </summary>
        public bool Handwheel_Ratio1
        {
            get { return Handwheel_Ratio1_Obj.Value; }
            private set { }
        }

        // 18
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio2_Obj { get; private set; }

        public bool Handwheel_Ratio2
        {
            get { return Handwheel_Ratio2_Obj.Value; }
            private set { }
        }

        // 19
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio3_Obj { get; private set; }

        public bool Handwheel_Ratio3
        {
            get { return Handwheel_Ratio3_Obj.Value; }
            private set { }
        }

        // 20
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio4_Obj { get; private set; }

        public bool Handwheel_Ratio4
        {
            get { return Handwheel_Ratio4_Obj.Value; }
            private set { }
        }

        // 21
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio5_Obj { get; private set; }

        public bool Handwheel_Ratio5
        {
            get { return Handwheel_Ratio5_Obj.Value; }
            private set { }
        }

        // 22
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio6_Obj { get; private set; }

        public bool Handwheel_Ratio6
        {
            get { return Handwheel_Ratio6_Obj.Value; }
            private set { }
        }

        // 23
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio7_Obj { get; private set; }

        /// <summary>
        /// Handwheel_Ratio7 at index 23 is the last ratio bit, and Handwheel_Axis0 follows at 24.
        /// </summary>
        public bool Handwheel_Ratio7
        {
            get { return Handwheel_Ratio7_Obj.Value; }
            private set { }
        }

        // 24
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }

        /// <summary>
        /// Handwheel_Axis0 to Handwheel_Axis7 fill indices 24 to 31 with the same attribute flags
        /// as the ratio bits. Handwheel_None uses the analog Handwheel_AxisNo, not these bits.
        /// </summary>
        public bool Handwheel_Axis0
        {
            get { return Handwheel_Axis0_Obj.Value; }
            private set { }
        }

        // 25
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis1_Obj { get; private set; }

        public bool Handwheel_Axis1
        {
            get { return Handwheel_Axis1_Obj.Value; }
            private set { }
        }

        // 26
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis2_Obj { get; private set; }

        public bool Handwheel_Axis2
        {
            get { return Handwheel_Axis2_Obj.Value; }
            private set { }
        }

        // 27
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis3_Obj { get; private set; }

        public bool Handwheel_Axis3
        {
            get { return Handwheel_Axis3_Obj.Value; }
            private set { }
        }

        // 28
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis4_Obj { get; private set; }

        public bool Handwheel_Axis4
        {
            get { return Handwheel_Axis4_Obj.Value; }
            private set { }
        }

        // 29
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis5_Obj { get; private set; }

        public bool Handwheel_Axis5
        {
            get { return Handwheel_Axis5_Obj.Value; }
            private set { }
        }

        // 30
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis6_Obj { get; private set; }

        public bool Handwheel_Axis6
        {
            get { return Handwheel_Axis6_Obj.Value; }
            private set { }
        }

        // 31
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis7_Obj { get; private set; }

        /// <summary>
        /// Handwheel_Axis7 at index 31 can still be reached through GetBitPort("Handwheel_Axis7")
        /// or SetPortEmulate("Handwheel_Axis7_Obj", ...), because reflection does not look at the
        /// axis count.
        /// </summary>
        public bool Handwheel_Axis7
        {
            get { return Handwheel_Axis7_Obj.Value; }
            private set { }
        }

        // 32
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis0_Alarm_Obj { get; private set; }

        /// <summary>
        /// The alarm inputs, at indices 32 to 39, are the only inputs whose third positional flag
        /// is true; every other input group has it false.
        /// </summary>
        public bool Axis0_Alarm
        {
            get { return Axis0_Alarm_Obj.Value; }
            private set { }
        }

        // 33
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis1_Alarm_Obj { get; private set; }

        public bool Axis1_Alarm
        {
            get { return Axis1_Alarm_Obj.Value; }
            private set { }
        }

        // 34
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis2_Alarm_Obj { get; private set; }

        public bool Axis2_Alarm
        {
            get { return Axis2_Alarm_Obj.Value; }
            private set { }
        }

        // 35
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis3_Alarm_Obj { get; private set; }

        public bool Axis3_Alarm
        {
            get { return Axis3_Alarm_Obj.Value; }
            private set { }
        }

        // 36
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis4_Alarm_Obj { get; private set; }

        public bool Axis4_Alarm
        {
            get { return Axis4_Alarm_Obj.Value; }
            private set { }
        }

        // 37
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis5_Alarm_Obj { get; private set; }

        public bool Axis5_Alarm
        {
            get { return Axis5_Alarm_Obj.Value; }
            private set { }
        }

        // 38
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis6_Alarm_Obj { get; private set; }

        public bool Axis6_Alarm
        {
            get { return Axis6_Alarm_Obj.Value; }
            private set { }
        }

        // 39
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis7_Alarm_Obj { get; private set; }

        /// <summary>
        /// Axis7_Alarm ends the alarm block at 39, and the zero inputs start at 40.
        /// </summary>
        public bool Axis7_Alarm
        {
            get { return Axis7_Alarm_Obj.Value; }
            private set { }
        }

        // 40
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Zero_Obj { get; private set; }

        /// <summary>
        /// The zero inputs, at indices 40 to 47, have all three positional flags false and are
        /// visible, the same flags as the HoldState inputs further down.
        /// </summary>
        public bool Axis0_Zero
        {
            get { return Axis0_Zero_Obj.Value; }
            private set { }
        }

        // 41
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Zero_Obj { get; private set; }

        public bool Axis1_Zero
        {
            // Axis n's zero input sits at 40 + n, eight above its alarm at 32 + n; for axis 1
            // those are 41 and 33.
            get { return Axis1_Zero_Obj.Value; }
            private set { }
        }

        // 42
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Zero_Obj { get; private set; }

        public bool Axis2_Zero
        {
            get { return Axis2_Zero_Obj.Value; }
            private set { }
        }

        // 43
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Zero_Obj { get; private set; }

        public bool Axis3_Zero
        {
            get { return Axis3_Zero_Obj.Value; }
            private set { }
        }

        // 44
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Zero_Obj { get; private set; }

        public bool Axis4_Zero
        {
            get { return Axis4_Zero_Obj.Value; }
            private set { }
        }

        // 45
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Zero_Obj { get; private set; }

        public bool Axis5_Zero
        {
            get { return Axis5_Zero_Obj.Value; }
            private set { }
        }

        // 46
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Zero_Obj { get; private set; }

        public bool Axis6_Zero
        {
            get { return Axis6_Zero_Obj.Value; }
            private set { }
        }

        // 47
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Zero_Obj { get; private set; }

        public bool Axis7_Zero
        {
            get { return Axis7_Zero_Obj.Value; }
            private set { }
        }

        // 48
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X00_Obj { get; private set; }

        /// <summary>
        /// X00 is the first bit at the input base 48 held in PortPrefixBases. Indices 48 to 85
        /// cover X00 to X37, 38 bits in all.
        /// </summary>
        public bool X00
        {
            get { return X00_Obj.Value; }
            private set { }
        }

        // 49
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X01_Obj { get; private set; }

        public bool X01
        {
            get { return X01_Obj.Value; }
            private set { }
        }

        // 50
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X02_Obj { get; private set; }

        public bool X02
        {
            get { return X02_Obj.Value; }
            private set { }
        }

        // 51
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X03_Obj { get; private set; }

        public bool X03
        {
            get { return X03_Obj.Value; }
            private set { }
        }

        // 52
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X04_Obj { get; private set; }

        public bool X04
        {
            get { return X04_Obj.Value; }
            private set { }
        }

        // 53
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X05_Obj { get; private set; }

        public bool X05
        {
            get { return X05_Obj.Value; }
            private set { }
        }

        // 54
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X06_Obj { get; private set; }

        public bool X06
        {
            get { return X06_Obj.Value; }
            private set { }
        }

        // 55
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X07_Obj { get; private set; }

        public bool X07
        {
            get { return X07_Obj.Value; }
            private set { }
        }

        // 56
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X08_Obj { get; private set; }

        public bool X08
        {
            get { return X08_Obj.Value; }
            private set { }
        }

        // 57
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X09_Obj { get; private set; }

        /// <summary>
        /// X09 sits at 57 and X10 at 58, so the number in an X name counts in decimal and always
        /// equals its index minus 48.
        /// </summary>
        public bool X09
        {
            get { return X09_Obj.Value; }
            private set { }
        }

        // 58
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X10_Obj { get; private set; }

        public bool X10
        {
            get { return X10_Obj.Value; }
            private set { }
        }

        // 59
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X11_Obj { get; private set; }

        public bool X11
        {
            get { return X11_Obj.Value; }
            private set { }
        }

        // 60
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X12_Obj { get; private set; }

        public bool X12
        {
            get { return X12_Obj.Value; }
            private set { }
        }

        // 61
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X13_Obj { get; private set; }

        public bool X13
        {
            get { return X13_Obj.Value; }
            private set { }
        }

        // 62
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X14_Obj { get; private set; }

        public bool X14
        {
            get { return X14_Obj.Value; }
            private set { }
        }

        // 63
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X15_Obj { get; private set; }

        public bool X15
        {
            get { return X15_Obj.Value; }
            private set { }
        }

        // 64
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X16_Obj { get; private set; }

        public bool X16
        {
            get { return X16_Obj.Value; }
            private set { }
        }

        // 65
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X17_Obj { get; private set; }

        public bool X17
        {
            get { return X17_Obj.Value; }
            private set { }
        }

        // 66
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X18_Obj { get; private set; }

        public bool X18
        {
            get { return X18_Obj.Value; }
            private set { }
        }

        // 67
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X19_Obj { get; private set; }

        public bool X19
        {
            get { return X19_Obj.Value; }
            private set { }
        }

        // 68
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X20_Obj { get; private set; }

        public bool X20
        {
            get { return X20_Obj.Value; }
            private set { }
        }

        // 69
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X21_Obj { get; private set; }

        public bool X21
        {
            get { return X21_Obj.Value; }
            private set { }
        }

        // 70
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X22_Obj { get; private set; }

        public bool X22
        {
            get { return X22_Obj.Value; }
            private set { }
        }

        // 71
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X23_Obj { get; private set; }

        public bool X23
        {
            get { return X23_Obj.Value; }
            private set { }
        }

        // 72
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X24_Obj { get; private set; }

        public bool X24
        {
            get { return X24_Obj.Value; }
            private set { }
        }

        // 73
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X25_Obj { get; private set; }

        public bool X25
        {
            get { return X25_Obj.Value; }
            private set { }
        }

        // 74
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X26_Obj { get; private set; }

        public bool X26
        {
            get { return X26_Obj.Value; }
            private set { }
        }

        // 75
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X27_Obj { get; private set; }

        public bool X27
        {
            get { return X27_Obj.Value; }
            private set { }
        }

        // 76
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X28_Obj { get; private set; }

        public bool X28
        {
            get { return X28_Obj.Value; }
            private set { }
        }

        // 77
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X29_Obj { get; private set; }

        public bool X29
        {
            get { return X29_Obj.Value; }
            private set { }
        }

        // 78
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X30_Obj { get; private set; }

        public bool X30
        {
            get { return X30_Obj.Value; }
            private set { }
        }

        // 79
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X31_Obj { get; private set; }

        public bool X31
        {
            get { return X31_Obj.Value; }
            private set { }
        }

        // 80
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X32_Obj { get; private set; }

        public bool X32
        {
            get { return X32_Obj.Value; }
            private set { }
        }

        // 81
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X33_Obj { get; private set; }

        public bool X33
        {
            get { return X33_Obj.Value; }
            private set { }
        }

        // 82
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X34_Obj { get; private set; }

        public bool X34
        {
            get { return X34_Obj.Value; }
            private set { }
        }

        // 83
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X35_Obj { get; private set; }

        public bool X35
        {
            get { return X35_Obj.Value; }
            private set { }
        }

        // 84
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X36_Obj { get; private set; }

        public bool X36
        {
            get { return X36_Obj.Value; }
            private set { }
        }

        // 85
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X37_Obj { get; private set; }

        /// <summary>
        /// X37 at 85 is the last X bit. The numbering then skips 86 and 87 and resumes at 88 with
        /// the HoldState inputs.
        /// </summary>
        public bool X37
        {
            get { return X37_Obj.Value; }
            private set { }
        }

        // 88
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_HoldState_Obj { get; private set; }

        /// <summary>
        /// HoldState covers only axes 0 to 3, at indices 88 to 91, while the alarm and zero groups
        /// have eight slots. A lookup such as "Axis4_HoldState_Obj" finds no property.
        /// </summary>
        public bool Axis0_HoldState
        {
            get { return Axis0_HoldState_Obj.Value; }
            private set { }
        }

        // 89
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_HoldState_Obj { get; private set; }

        public bool Axis1_HoldState
        {
            get { return Axis1_HoldState_Obj.Value; }
            private set { }
        }

        // 90
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_HoldState_Obj { get; private set; }

        public bool Axis2_HoldState
        {
            get { return Axis2_HoldState_Obj.Value; }
            private set { }
        }

        // 91
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_HoldState_Obj { get; private set; }

        public bool Axis3_HoldState
        {
            // Axis3_HoldState at index 91 is the highest input index in this class.
            get { return Axis3_HoldState_Obj.Value; }
            private set { }
        }

        // 0
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY00_Obj { get; set; }

        /// <summary>
        /// Writing an output property goes straight to the port object's Value. Any side effects of
        /// that write are handled by OutBitPort.
        /// </summary>
        public bool SY00 
        { 
            // Outputs count from 0 again, separately from the inputs: SY00 is output bit 0 while
            // SX00 is input bit 0.
            get { return SY00_Obj.Value; } 
            // Assigning SY00 while SY00_Obj is null throws NullReferenceException before anything
            // is written.
            set { this.SY00_Obj.Value = value; } 
        }

        // 1
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY01_Obj { get; set; }

        /// <summary>
        /// Unlike the input port objects, output objects such as SY01_Obj have a public setter.
        /// Code outside LD20A can swap in another OutBitPort, and SY01 then reads and writes the
        /// new object.
        /// </summary>
        public bool SY01 
        { 
            get { return SY01_Obj.Value; } 
            set { this.SY01_Obj.Value = value; } 
        }

        // 2
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY02_Obj { get; set; }

        /// <summary>
        /// SY00 to SY15, at output indices 0 to 15, carry IsVisibility = false like the SX inputs.
        /// Every output uses false for all three positional flags.
        /// </summary>
        public bool SY02 
        { 
            get { return SY02_Obj.Value; } 
            set { this.SY02_Obj.Value = value; } 
        }

        // 3
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY03_Obj { get; set; }

        public bool SY03 
        { 
            get { return SY03_Obj.Value; } 
            set { this.SY03_Obj.Value = value; } 
        }

        // 4
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY04_Obj { get; set; }

        public bool SY04 
        { 
            get { return SY04_Obj.Value; } 
            set { this.SY04_Obj.Value = value; } 
        }

        // 5
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY05_Obj { get; set; }

        public bool SY05 
        { 
            get { return SY05_Obj.Value; } 
            set { this.SY05_Obj.Value = value; } 
        }

        // 6
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY06_Obj { get; set; }

        public bool SY06 
        { 
            get { return SY06_Obj.Value; } 
            set { this.SY06_Obj.Value = value; } 
        }

        // 7
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY07_Obj { get; set; }

        public bool SY07 
        { 
            get { return SY07_Obj.Value; } 
            set { this.SY07_Obj.Value = value; } 
        }

        // 8
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY08_Obj { get; set; }

        public bool SY08 
        { 
            get { return SY08_Obj.Value; } 
            set { this.SY08_Obj.Value = value; } 
        }

        // 9
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY09_Obj { get; set; }

        public bool SY09 
        { 
            get { return SY09_Obj.Value; } 
            set { this.SY09_Obj.Value = value; } 
        }

        // 10
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY10_Obj { get; set; }

        public bool SY10 
        { 
            get { return SY10_Obj.Value; } 
            set { this.SY10_Obj.Value = value; } 
        }

        // 11
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY11_Obj { get; set; }

        public bool SY11 
        { 
            get { return SY11_Obj.Value; } 
            set { this.SY11_Obj.Value = value; } 
        }

        // 12
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY12_Obj { get; set; }

        public bool SY12 
        { 
            get { return SY12_Obj.Value; } 
            set { this.SY12_Obj.Value = value; } 
        }

        // 13
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY13_Obj { get; set; }

        public bool SY13 
        { 
            get { return SY13_Obj.Value; } 
            set { this.SY13_Obj.Value = value; } 
        }

        // 14
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY14_Obj { get; set; }

        public bool SY14 
        { 
            get { return SY14_Obj.Value; } 
            set { this.SY14_Obj.Value = value; } 
        }

        // 15
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY15_Obj { get; set; }

        /// <summary>
        /// SY15 at index 15 ends the SY block, and the enable bits start at 16.
        /// </summary>
        public bool SY15 
        { 
            get { return SY15_Obj.Value; } 
            set { this.SY15_Obj.Value = value; } 
        }

        // 16
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_Enable_Obj { get; set; }

        /// <summary>
        /// Axis0_Enable to Axis7_Enable take output indices 16 to 23, one per axis slot, so axis
        /// n's enable is at 16 + n.
        /// </summary>
        public bool Axis0_Enable 
        { 
            get { return Axis0_Enable_Obj.Value; } 
            set { this.Axis0_Enable_Obj.Value = value; } 
        }

        // 17
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_Enable_Obj { get; set; }

        public bool Axis1_Enable 
        { 
            get { return Axis1_Enable_Obj.Value; } 
            set { this.Axis1_Enable_Obj.Value = value; } 
        }

        // 18
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_Enable_Obj { get; set; }

        public bool Axis2_Enable 
        { 
            get { return Axis2_Enable_Obj.Value; } 
            // Setting Axis2_Enable changes only output 18; the same axis's On bit at 26 is a
            // separate property and is left untouched.
            set { this.Axis2_Enable_Obj.Value = value; } 
        }

        // 19
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_Enable_Obj { get; set; }

        public bool Axis3_Enable 
        { 
            get { return Axis3_Enable_Obj.Value; } 
            set { this.Axis3_Enable_Obj.Value = value; } 
        }

        // 20
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_Enable_Obj { get; set; }

        public bool Axis4_Enable 
        { 
            get { return Axis4_Enable_Obj.Value; } 
            set { this.Axis4_Enable_Obj.Value = value; } 
        }

        // 21
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_Enable_Obj { get; set; }

        public bool Axis5_Enable 
        { 
            get { return Axis5_Enable_Obj.Value; } 
            set { this.Axis5_Enable_Obj.Value = value; } 
        }

        // 22
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_Enable_Obj { get; set; }

        public bool Axis6_Enable 
        { 
            get { return Axis6_Enable_Obj.Value; } 
            set { this.Axis6_Enable_Obj.Value = value; } 
        }

        // 23
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_Enable_Obj { get; set; }

        public bool Axis7_Enable 
        { 
            get { return Axis7_Enable_Obj.Value; } 
            set { this.Axis7_Enable_Obj.Value = value; } 
        }

        // 24
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_On_Obj { get; set; }

        /// <summary>
        /// The On bits take indices 24 to 31 in the same axis order as the enables, so axis n has
        /// On at 24 + n; for axis 2 that is 26.
        /// </summary>
        public bool Axis0_On 
        { 
            get { return Axis0_On_Obj.Value; } 
            set { this.Axis0_On_Obj.Value = value; } 
        }

        // 25
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_On_Obj { get; set; }

        public bool Axis1_On 
        { 
            get { return Axis1_On_Obj.Value; } 
            set { this.Axis1_On_Obj.Value = value; } 
        }

        // 26
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_On_Obj { get; set; }

        public bool Axis2_On 
        { 
            get { return Axis2_On_Obj.Value; } 
            set { this.Axis2_On_Obj.Value = value; } 
        }

        // 27
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_On_Obj { get; set; }

        public bool Axis3_On 
        { 
            get { return Axis3_On_Obj.Value; } 
            set { this.Axis3_On_Obj.Value = value; } 
        }

        // 28
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_On_Obj { get; set; }

        public bool Axis4_On 
        { 
            get { return Axis4_On_Obj.Value; } 
            set { this.Axis4_On_Obj.Value = value; } 
        }

        // 29
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_On_Obj { get; set; }

        public bool Axis5_On 
        { 
            get { return Axis5_On_Obj.Value; } 
            set { this.Axis5_On_Obj.Value = value; } 
        }

        // 30
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_On_Obj { get; set; }

        public bool Axis6_On 
        { 
            get { return Axis6_On_Obj.Value; } 
            set { this.Axis6_On_Obj.Value = value; } 
        }

        // 31
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_On_Obj { get; set; }

        public bool Axis7_On 
        { 
            get { return Axis7_On_Obj.Value; } 
            set { this.Axis7_On_Obj.Value = value; } 
        }

        // 32
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_AlarmReset_Obj { get; set; }

        /// <summary>
        /// The alarm resets sit at 32 + n. Each reset therefore shares its index number with that
        /// axis's alarm input, for example Axis3_AlarmReset and Axis3_Alarm are both 35, even
        /// though they belong to separate output and input numberings.
        /// </summary>
        public bool Axis0_AlarmReset 
        { 
            get { return Axis0_AlarmReset_Obj.Value; } 
            // The setter writes the value once, and nothing here sets the bit back to false.
            set { this.Axis0_AlarmReset_Obj.Value = value; } 
        }

        // 33
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_AlarmReset_Obj { get; set; }

        public bool Axis1_AlarmReset 
        { 
            get { return Axis1_AlarmReset_Obj.Value; } 
            set { this.Axis1_AlarmReset_Obj.Value = value; } 
        }

        // 34
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_AlarmReset_Obj { get; set; }

        public bool Axis2_AlarmReset 
        { 
            get { return Axis2_AlarmReset_Obj.Value; } 
            set { this.Axis2_AlarmReset_Obj.Value = value; } 
        }

        // 35
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_AlarmReset_Obj { get; set; }

        public bool Axis3_AlarmReset 
        { 
            get { return Axis3_AlarmReset_Obj.Value; } 
            set { this.Axis3_AlarmReset_Obj.Value = value; } 
        }

        // 36
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_AlarmReset_Obj { get; set; }

        public bool Axis4_AlarmReset 
        { 
            get { return Axis4_AlarmReset_Obj.Value; } 
            set { this.Axis4_AlarmReset_Obj.Value = value; } 
        }

        // 37
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_AlarmReset_Obj { get; set; }

        public bool Axis5_AlarmReset 
        { 
            get { return Axis5_AlarmReset_Obj.Value; } 
            set { this.Axis5_AlarmReset_Obj.Value = value; } 
        }

        // 38
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_AlarmReset_Obj { get; set; }

        public bool Axis6_AlarmReset 
        { 
            get { return Axis6_AlarmReset_Obj.Value; } 
            set { this.Axis6_AlarmReset_Obj.Value = value; } 
        }

        // 39
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_AlarmReset_Obj { get; set; }

        public bool Axis7_AlarmReset 
        { 
            get { return Axis7_AlarmReset_Obj.Value; } 
            set { this.Axis7_AlarmReset_Obj.Value = value; } 
        }

        // 40
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y00_Obj { get; set; }

        /// <summary>
        /// Y00 is at the output base 40 from PortPrefixBases. Y00 to Y17 use indices 40 to 57, so
        /// Y17 is 40 + 17.
        /// </summary>
        public bool Y00 
        { 
            get { return Y00_Obj.Value; } 
            set { this.Y00_Obj.Value = value; } 
        }

        // 41
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y01_Obj { get; set; }

        public bool Y01 
        { 
            get { return Y01_Obj.Value; } 
            set { this.Y01_Obj.Value = value; } 
        }

        // 42
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y02_Obj { get; set; }

        public bool Y02 
        { 
            get { return Y02_Obj.Value; } 
            set { this.Y02_Obj.Value = value; } 
        }

        // 43
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y03_Obj { get; set; }

        public bool Y03 
        { 
            get { return Y03_Obj.Value; } 
            set { this.Y03_Obj.Value = value; } 
        }

        // 44
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y04_Obj { get; set; }

        public bool Y04 
        { 
            get { return Y04_Obj.Value; } 
            set { this.Y04_Obj.Value = value; } 
        }

        // 45
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y05_Obj { get; set; }

        public bool Y05 
        { 
            get { return Y05_Obj.Value; } 
            set { this.Y05_Obj.Value = value; } 
        }

        // 46
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y06_Obj { get; set; }

        public bool Y06 
        { 
            get { return Y06_Obj.Value; } 
            set { this.Y06_Obj.Value = value; } 
        }

        // 47
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y07_Obj { get; set; }

        public bool Y07 
        { 
            get { return Y07_Obj.Value; } 
            set { this.Y07_Obj.Value = value; } 
        }

        // 48
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y08_Obj { get; set; }

        public bool Y08 
        { 
            get { return Y08_Obj.Value; } 
            set { this.Y08_Obj.Value = value; } 
        }

        // 49
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y09_Obj { get; set; }

        public bool Y09 
        { 
            get { return Y09_Obj.Value; } 
            set { this.Y09_Obj.Value = value; } 
        }

        // 50
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y10_Obj { get; set; }

        public bool Y10 
        { 
            // Y10 follows Y09 at 50, using the same decimal naming as the X block.
            get { return Y10_Obj.Value; } 
            set { this.Y10_Obj.Value = value; } 
        }

        // 51
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y11_Obj { get; set; }

        public bool Y11 
        { 
            get { return Y11_Obj.Value; } 
            set { this.Y11_Obj.Value = value; } 
        }

        // 52
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y12_Obj { get; set; }

        public bool Y12 
        { 
            get { return Y12_Obj.Value; } 
            set { this.Y12_Obj.Value = value; } 
        }

        // 53
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y13_Obj { get; set; }

        public bool Y13 
        { 
            get { return Y13_Obj.Value; } 
            set { this.Y13_Obj.Value = value; } 
        }

        // 54
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y14_Obj { get; set; }

        public bool Y14 
        { 
            get { return Y14_Obj.Value; } 
            set { this.Y14_Obj.Value = value; } 
        }

        // 55
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y15_Obj { get; set; }

        public bool Y15 
        { 
            get { return Y15_Obj.Value; } 
            set { this.Y15_Obj.Value = value; } 
        }

        // 56
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y16_Obj { get; set; }

        public bool Y16 
        { 
            get { return Y16_Obj.Value; } 
            set { this.Y16_Obj.Value = value; } 
        }

        // 57
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y17_Obj { get; set; }

        /// <summary>
        /// Y17 at 57 is the last Y bit. The numbering skips 58 to 63 and resumes at 64 with
        /// HoldEnable.
        /// </summary>
        public bool Y17 
        { 
            get { return Y17_Obj.Value; } 
            set { this.Y17_Obj.Value = value; } 
        }

        // 64
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_HoldEnable_Obj { get; set; }

        /// <summary>
        /// HoldEnable, like HoldState, covers only axes 0 to 3, at indices 64 to 67. Axis n's
        /// HoldEnable is at 64 + n, so Axis2_HoldEnable is 66.
        /// </summary>
        public bool Axis0_HoldEnable 
        { 
            get { return Axis0_HoldEnable_Obj.Value; } 
            set { this.Axis0_HoldEnable_Obj.Value = value; } 
        }

        // 65
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_HoldEnable_Obj { get; set; }

        public bool Axis1_HoldEnable 
        { 
            get { return Axis1_HoldEnable_Obj.Value; } 
            set { this.Axis1_HoldEnable_Obj.Value = value; } 
        }

        // 66
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_HoldEnable_Obj { get; set; }

        public bool Axis2_HoldEnable 
        { 
            get { return Axis2_HoldEnable_Obj.Value; } 
            set { this.Axis2_HoldEnable_Obj.Value = value; } 
        }

        // 67
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_HoldEnable_Obj { get; set; }

        public bool Axis3_HoldEnable 
        { 
            get { return Axis3_HoldEnable_Obj.Value; } 
            // Axis3_HoldEnable at 67 is the highest output index in this class.
            set { this.Axis3_HoldEnable_Obj.Value = value; } 
        }
        #endregion //BitPorts

        #region Analogports

        /// <summary>
        /// The analog ports carry no '// n' index and no BitPortAttr, so they sit outside the bit
        /// numbering. DrillStatus_Obj has a private setter, so it must be assigned inside LD20A
        /// before DrillStatus is read.
        /// </summary>
        public InAnalogPort DrillStatus_Obj { get; private set; }
        /// <summary>
        /// Int64Value is cast down to int. For the pulse count, whose range reaches 4294967295,
        /// values above int.MaxValue wrap around to negative numbers; for example, 3000000000 reads
        /// as -1294967296.
        /// </summary>
        public int DrillStatus { get { return (int)DrillStatus_Obj.Int64Value; } }

        /// <summary>
        /// Handwheel_PulseCount reads its port without checking Online, unlike AVC. It returns the
        /// port object's current Int64Value whether or not the controller is connected.
        /// </summary>
        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
        /// <summary>
        /// The narrowing cast runs in the default unchecked context and truncates silently. If the
        /// project were compiled with checked arithmetic, an out-of-range value would throw
        /// OverflowException here instead.
        /// </summary>
        public int Handwheel_PulseCount { get { return (int)Handwheel_PulseCount_Obj.Int64Value; } }

        /// <summary>
        /// Handwheel_Ratio is one integer read from its own analog port. It is separate from the
        /// eight Handwheel_Ratio0 to Handwheel_Ratio7 bits, and nothing here converts between them.
        /// </summary>
        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        public int Handwheel_Ratio { get { return (int)Handwheel_Ratio_Obj.Int64Value; } }

        /// <summary>
        /// Handwheel_AxisNo feeds Handwheel_None. Any value other than 0, including a negative one
        /// produced by the narrowing cast, makes Handwheel_None false.
        /// </summary>
        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
        public int Handwheel_AxisNo { get { return (int) Handwheel_AxisNo_Obj.Int64Value; } }

        /// <summary>
        /// When the controller is offline the getter returns 0 and does not read the port. The
        /// setter still writes to AVC_Obj while offline.
        /// </summary>
        public double AVC { get { if(! Online) return 0;return AVC_Obj.DoubleValue; } set { AVC_Obj.DoubleValue = value; } }
        /// <summary>
        /// AVC_Obj is the one port behind both AVC, which uses its DoubleValue, and AVC_Raw, which
        /// uses its Int64Value. Its setter is public, so replacing it redirects both properties.
        /// While it is null, both getters return 0 offline but throw online, and both setters
        /// throw. AVC_Raw's setter widens the ushort to long, so it only ever writes values from 0
        /// to 65535.
        /// </summary>
        public OutAnalogPort AVC_Obj {get;set;}

        /// <summary>
        /// The raw value is cast to ushort. Any Int64Value outside 0 to 65535 keeps only its low 16
        /// bits; for example, 65536 reads as 0.
        /// </summary>
        public ushort AVC_Raw { get { if(! Online) return 0;return (ushort)AVC_Obj.Int64Value; } set { AVC_Obj.Int64Value = value; } }

        #endregion //AnalogPorts

        // ///////////////// instance of DrillTap ////////////////////////////
        public DrillTap DrillTap;

        /// <summary>
        /// True only when the handwheel axis number reads 0. Offline, this depends on whatever
        /// Int64Value the port holds at the time.
        /// </summary>
        public bool Handwheel_None { get { return Handwheel_AxisNo == 0; } }

        // ///////////////// instance of HoldTime ////////////////////////////
        public HoldTime HoldTime;

        // ///////////////// instance of Latch ////////////////////////////
        public Latch Latch;

        // ///////////////// instance of PortConfig ////////////////////////////
        public PortConfig PortConfig;

        // ///////////////// instance of SendTotalPulse ////////////////////////////
        public SendTotalPulse SendTotalPulse;
    }
}
