/*
 * Wraps a controller on a PhoenixBus as 40 analog inputs and 12 analog outputs, each exposed as a
 * ushort property. The constructor builds one port object per channel and passes this controller
 * in as its owner. The typed properties then only read or write that object's Int64Value, so the
 * port and base classes decide how those values are filled or sent. Output reads depend on the
 * inherited Online flag, while output writes and input reads do not. Bit-port requests throw, and
 * offset lookups answer -1.
 */
using System.IO.Ports;
using System.Net.Sockets;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// Every channel has two members: an *_Obj property holding the port object and a ushort
    /// wrapper property that reads through it. Adding a channel means adding both and constructing
    /// the object in the constructor. If the object is never constructed, the wrapper throws
    /// NullReferenceException the first time it is used.
    /// </summary>
    public class OspriEXIOV1:Controller
    {



        /// <summary>
        /// Passes name and CtrlNum to the base constructor along with false. The base constructor
        /// runs before this body, so every port property is still null while it executes and is set
        /// only by the lines below.
        /// </summary>
        public OspriEXIOV1(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, false)
        {

            // Inputs are numbered 0 to 39 in the third argument, and the fourth is always twice
            // that number, for example In00 gets 0, In20 gets 40 and In39 gets 78. The fifth is 2
            // on every line, so each channel steps by two from the previous one, and a new In40
            // would continue with 40 and 80. The last four arguments are 0, 0, 0, 65535 on every
            // input.
            In00_Obj = new InAnalogPort(this, "In00_Obj", 0, 0, 2, false, 0, 0, 0, 65535);
            In01_Obj = new InAnalogPort(this, "In01_Obj", 1, 2, 2, false, 0, 0, 0, 65535);
            In02_Obj = new InAnalogPort(this, "In02_Obj", 2, 4, 2, false, 0, 0, 0, 65535);
            In03_Obj = new InAnalogPort(this, "In03_Obj", 3, 6, 2, false, 0, 0, 0, 65535);
            In04_Obj = new InAnalogPort(this, "In04_Obj", 4, 8, 2, false, 0, 0, 0, 65535);
            In05_Obj = new InAnalogPort(this, "In05_Obj", 5, 10, 2, false, 0, 0, 0, 65535);
            In06_Obj = new InAnalogPort(this, "In06_Obj", 6, 12, 2, false, 0, 0, 0, 65535);
            In07_Obj = new InAnalogPort(this, "In07_Obj", 7, 14, 2, false, 0, 0, 0, 65535);
            In08_Obj = new InAnalogPort(this, "In08_Obj", 8, 16, 2, false, 0, 0, 0, 65535);
            In09_Obj = new InAnalogPort(this, "In09_Obj", 9, 18, 2, false, 0, 0, 0, 65535);
            In10_Obj = new InAnalogPort(this, "In10_Obj", 10, 20, 2, false, 0, 0, 0, 65535);
            In11_Obj = new InAnalogPort(this, "In11_Obj", 11, 22, 2, false, 0, 0, 0, 65535);
            In12_Obj = new InAnalogPort(this, "In12_Obj", 12, 24, 2, false, 0, 0, 0, 65535);
            In13_Obj = new InAnalogPort(this, "In13_Obj", 13, 26, 2, false, 0, 0, 0, 65535);
            In14_Obj = new InAnalogPort(this, "In14_Obj", 14, 28, 2, false, 0, 0, 0, 65535);
            In15_Obj = new InAnalogPort(this, "In15_Obj", 15, 30, 2, false, 0, 0, 0, 65535);
            In16_Obj = new InAnalogPort(this, "In16_Obj", 16, 32, 2, false, 0, 0, 0, 65535);
            In17_Obj = new InAnalogPort(this, "In17_Obj", 17, 34, 2, false, 0, 0, 0, 65535);
            In18_Obj = new InAnalogPort(this, "In18_Obj", 18, 36, 2, false, 0, 0, 0, 65535);
            In19_Obj = new InAnalogPort(this, "In19_Obj", 19, 38, 2, false, 0, 0, 0, 65535);
            In20_Obj = new InAnalogPort(this, "In20_Obj", 20, 40, 2, false, 0, 0, 0, 65535);
            In21_Obj = new InAnalogPort(this, "In21_Obj", 21, 42, 2, false, 0, 0, 0, 65535);
            In22_Obj = new InAnalogPort(this, "In22_Obj", 22, 44, 2, false, 0, 0, 0, 65535);
            In23_Obj = new InAnalogPort(this, "In23_Obj", 23, 46, 2, false, 0, 0, 0, 65535);
            In24_Obj = new InAnalogPort(this, "In24_Obj", 24, 48, 2, false, 0, 0, 0, 65535);
            In25_Obj = new InAnalogPort(this, "In25_Obj", 25, 50, 2, false, 0, 0, 0, 65535);
            In26_Obj = new InAnalogPort(this, "In26_Obj", 26, 52, 2, false, 0, 0, 0, 65535);
            In27_Obj = new InAnalogPort(this, "In27_Obj", 27, 54, 2, false, 0, 0, 0, 65535);
            In28_Obj = new InAnalogPort(this, "In28_Obj", 28, 56, 2, false, 0, 0, 0, 65535);
            In29_Obj = new InAnalogPort(this, "In29_Obj", 29, 58, 2, false, 0, 0, 0, 65535);
            In30_Obj = new InAnalogPort(this, "In30_Obj", 30, 60, 2, false, 0, 0, 0, 65535);
            In31_Obj = new InAnalogPort(this, "In31_Obj", 31, 62, 2, false, 0, 0, 0, 65535);
            In32_Obj = new InAnalogPort(this, "In32_Obj", 32, 64, 2, false, 0, 0, 0, 65535);
            In33_Obj = new InAnalogPort(this, "In33_Obj", 33, 66, 2, false, 0, 0, 0, 65535);
            In34_Obj = new InAnalogPort(this, "In34_Obj", 34, 68, 2, false, 0, 0, 0, 65535);
            In35_Obj = new InAnalogPort(this, "In35_Obj", 35, 70, 2, false, 0, 0, 0, 65535);
            In36_Obj = new InAnalogPort(this, "In36_Obj", 36, 72, 2, false, 0, 0, 0, 65535);
            In37_Obj = new InAnalogPort(this, "In37_Obj", 37, 74, 2, false, 0, 0, 0, 65535);
            In38_Obj = new InAnalogPort(this, "In38_Obj", 38, 76, 2, false, 0, 0, 0, 65535);
            In39_Obj = new InAnalogPort(this, "In39_Obj", 39, 78, 2, false, 0, 0, 0, 65535);

            // Outputs reuse numbers 0 to 11 and values 0 to 22 in the third and fourth arguments
            // with the same stride of two, so Out05 and In05 both pass 5 and 10. They differ from
            // the inputs only in the second of the last four arguments, which is 65535 instead of
            // 0.
            Out00_Obj = new OutAnalogPort(this, "Out00_Obj", 0, 0, 2, false, 0, 65535, 0, 65535);
            Out01_Obj = new OutAnalogPort(this, "Out01_Obj", 1, 2, 2, false, 0, 65535, 0, 65535);
            Out02_Obj = new OutAnalogPort(this, "Out02_Obj", 2, 4, 2, false, 0, 65535, 0, 65535);
            Out03_Obj = new OutAnalogPort(this, "Out03_Obj", 3, 6, 2, false, 0, 65535, 0, 65535);
            Out04_Obj = new OutAnalogPort(this, "Out04_Obj", 4, 8, 2, false, 0, 65535, 0, 65535);
            Out05_Obj = new OutAnalogPort(this, "Out05_Obj", 5, 10, 2, false, 0, 65535, 0, 65535);
            Out06_Obj = new OutAnalogPort(this, "Out06_Obj", 6, 12, 2, false, 0, 65535, 0, 65535);
            Out07_Obj = new OutAnalogPort(this, "Out07_Obj", 7, 14, 2, false, 0, 65535, 0, 65535);
            Out08_Obj = new OutAnalogPort(this, "Out08_Obj", 8, 16, 2, false, 0, 65535, 0, 65535);
            Out09_Obj = new OutAnalogPort(this, "Out09_Obj", 9, 18, 2, false, 0, 65535, 0, 65535);
            Out10_Obj = new OutAnalogPort(this, "Out10_Obj", 10, 20, 2, false, 0, 65535, 0, 65535);
            Out11_Obj = new OutAnalogPort(this, "Out11_Obj", 11, 22, 2, false, 0, 65535, 0, 65535);


        }

        /// <summary>
        /// Returns the input port's Int64Value cast to ushort. In the default unchecked context, a
        /// value outside 0 to 65535 keeps only its low 16 bits, so 65536 reads as 0 and -1 reads as
        /// 65535. Unlike the outputs, inputs are read without checking Online, so an offline
        /// controller still returns whatever value the port object holds.
        /// </summary>
        public ushort In00
        {
            get { return (ushort)In00_Obj.Int64Value; }
        }

        /// <summary>
        /// Uses the same cast as In00 and has no Online check. Every In property through In39
        /// follows this form, each bound to the port object with the same number.
        /// </summary>
        public ushort In01
        {
            get { return (ushort)In01_Obj.Int64Value; }
        }

        public ushort In02
        {
            get { return (ushort)In02_Obj.Int64Value; }
        }

        public ushort In03
        {
            get { return (ushort)In03_Obj.Int64Value; }
        }

        public ushort In04
        {
            get { return (ushort)In04_Obj.Int64Value; }
        }

        public ushort In05
        {
            get { return (ushort)In05_Obj.Int64Value; }
        }

        public ushort In06
        {
            get { return (ushort)In06_Obj.Int64Value; }
        }

        public ushort In07
        {
            get { return (ushort)In07_Obj.Int64Value; }
        }

        public ushort In08
        {
            get { return (ushort)In08_Obj.Int64Value; }
        }

        public ushort In09
        {
            get { return (ushort)In09_Obj.Int64Value; }
        }

        public ushort In10
        {
            get { return (ushort)In10_Obj.Int64Value; }
        }

        public ushort In11
        {
            get { return (ushort)In11_Obj.Int64Value; }
        }

        public ushort In12
        {
            get { return (ushort)In12_Obj.Int64Value; }
        }

        public ushort In13
        {
            get { return (ushort)In13_Obj.Int64Value; }
        }

        public ushort In14
        {
            get { return (ushort)In14_Obj.Int64Value; }
        }

        public ushort In15
        {
            get { return (ushort)In15_Obj.Int64Value; }
        }

        public ushort In16
        {
            get { return (ushort)In16_Obj.Int64Value; }
        }

        public ushort In17
        {
            get { return (ushort)In17_Obj.Int64Value; }
        }

        public ushort In18
        {
            get { return (ushort)In18_Obj.Int64Value; }
        }

        public ushort In19
        {
            get { return (ushort)In19_Obj.Int64Value; }
        }

        public ushort In20
        {
            get { return (ushort)In20_Obj.Int64Value; }
        }

        public ushort In21
        {
            get { return (ushort)In21_Obj.Int64Value; }
        }

        public ushort In22
        {
            get { return (ushort)In22_Obj.Int64Value; }
        }

        public ushort In23
        {
            get { return (ushort)In23_Obj.Int64Value; }
        }

        public ushort In24
        {
            get { return (ushort)In24_Obj.Int64Value; }
        }

        public ushort In25
        {
            get { return (ushort)In25_Obj.Int64Value; }
        }

        public ushort In26
        {
            get { return (ushort)In26_Obj.Int64Value; }
        }

        public ushort In27
        {
            get { return (ushort)In27_Obj.Int64Value; }
        }

        public ushort In28
        {
            get { return (ushort)In28_Obj.Int64Value; }
        }

        public ushort In29
        {
            get { return (ushort)In29_Obj.Int64Value; }
        }

        public ushort In30
        {
            get { return (ushort)In30_Obj.Int64Value; }
        }

        public ushort In31
        {
            get { return (ushort)In31_Obj.Int64Value; }
        }

        public ushort In32
        {
            get { return (ushort)In32_Obj.Int64Value; }
        }

        public ushort In33
        {
            get { return (ushort)In33_Obj.Int64Value; }
        }

        public ushort In34
        {
            get { return (ushort)In34_Obj.Int64Value; }
        }

        public ushort In35
        {
            get { return (ushort)In35_Obj.Int64Value; }
        }

        public ushort In36
        {
            get { return (ushort)In36_Obj.Int64Value; }
        }

        public ushort In37
        {
            get { return (ushort)In37_Obj.Int64Value; }
        }

        public ushort In38
        {
            get { return (ushort)In38_Obj.Int64Value; }
        }

        public ushort In39
        {
            get { return (ushort)In39_Obj.Int64Value; }
        }


     

        /// <summary>
        /// While Online is false, reading gives 0 whatever the port holds, so a 0 cannot tell an
        /// offline controller from an output actually set to 0.
        /// </summary>
        public ushort Out00
        {
            get
            {
                if (!Online) return 0;


                // Applies the same 16-bit truncation as the inputs if the port object ever holds a
                // value outside 0 to 65535.
                return (ushort)Out00_Obj.Int64Value;
            }

            set
            {
                
               
                // The setter has no Online check, so a write made while offline still reaches the
                // port object, though the getter reports 0 until Online is true again. A ushort
                // widens to long without loss, so values written here stay within 0 to 65535.
                Out00_Obj.Int64Value = value;
            }
        }



        /// <summary>
        /// Out01 through Out11 repeat the Out00 pattern, each bound to its own port object with the
        /// same number.
        /// </summary>
        public ushort Out01
        {
            get
            {
                if (!Online) return 0;


                return (ushort)Out01_Obj.Int64Value;
            }

            set
            {


                Out01_Obj.Int64Value = value;
            }
        }


        public ushort Out02
        {
            get
            {
                if (!Online) return 0;


                return (ushort)Out02_Obj.Int64Value;
            }

            set
            {


                Out02_Obj.Int64Value = value;
            }
        }


        public ushort Out03
        {
            get
            {
                if (!Online) return 0;


                return (ushort)Out03_Obj.Int64Value;
            }

            set
            {


                Out03_Obj.Int64Value = value;
            }
        }


        public ushort Out04
        {
            get
            {
                if (!Online) return 0;


                return (ushort)Out04_Obj.Int64Value;
            }

            set
            {


                Out04_Obj.Int64Value = value;
            }
        }



        public ushort Out05
        {
            get
            {
                if (!Online) return 0;


                return (ushort)Out05_Obj.Int64Value;
            }

            set
            {


                Out05_Obj.Int64Value = value;
            }
        }



        public ushort Out06
        {
            get
            {
                if (!Online) return 0;


                return (ushort)Out06_Obj.Int64Value;
            }

            set
            {


                Out06_Obj.Int64Value = value;
            }
        }



        public ushort Out07
        {
            get
            {
                if (!Online) return 0;


                return (ushort)Out07_Obj.Int64Value;
            }

            set
            {


                Out07_Obj.Int64Value = value;
            }
        }


        public ushort Out08
        {
            get
            {
                if (!Online) return 0;


                return (ushort)Out08_Obj.Int64Value;
            }

            set
            {


                Out08_Obj.Int64Value = value;
            }
        }



        public ushort Out09
        {
            get
            {
                if (!Online) return 0;


                return (ushort)Out09_Obj.Int64Value;
            }

            set
            {


                Out09_Obj.Int64Value = value;
            }
        }


        public ushort Out10
        {
            get
            {
                if (!Online) return 0;


                return (ushort)Out10_Obj.Int64Value;
            }

            set
            {


                Out10_Obj.Int64Value = value;
            }
        }



        /// <summary>
        /// This is the last output. A twelfth channel, Out12, would need a matching Out12_Obj
        /// property and a constructor line passing 12 and 24.
        /// </summary>
        public ushort Out11
        {
            get
            {
                if (!Online) return 0;


                return (ushort)Out11_Obj.Int64Value;
            }

            set
            {


                Out11_Obj.Int64Value = value;
            }
        }

        // The port objects the constructor creates.
        public InAnalogPort In00_Obj { get; private set; }
        /// <summary>
        /// Input port objects can be replaced only inside this class, and only the constructor
        /// assigns them. After construction, each In property therefore reads the object the
        /// constructor created.
        /// </summary>
        public InAnalogPort In01_Obj { get; private set; }
        public InAnalogPort In02_Obj { get; private set; }
        public InAnalogPort In03_Obj { get; private set; }
        public InAnalogPort In04_Obj { get; private set; }
        public InAnalogPort In05_Obj { get; private set; }
        public InAnalogPort In06_Obj { get; private set; }
        public InAnalogPort In07_Obj { get; private set; }
        public InAnalogPort In08_Obj { get; private set; }
        public InAnalogPort In09_Obj { get; private set; }
        public InAnalogPort In10_Obj { get; private set; }
        public InAnalogPort In11_Obj { get; private set; }
        public InAnalogPort In12_Obj { get; private set; }
        public InAnalogPort In13_Obj { get; private set; }
        public InAnalogPort In14_Obj { get; private set; }
        public InAnalogPort In15_Obj { get; private set; }
        public InAnalogPort In16_Obj { get; private set; }
        public InAnalogPort In17_Obj { get; private set; }
        public InAnalogPort In18_Obj { get; private set; }
        public InAnalogPort In19_Obj { get; private set; }
        public InAnalogPort In20_Obj { get; private set; }
        public InAnalogPort In21_Obj { get; private set; }
        public InAnalogPort In22_Obj { get; private set; }
        public InAnalogPort In23_Obj { get; private set; }
        public InAnalogPort In24_Obj { get; private set; }
        public InAnalogPort In25_Obj { get; private set; }
        public InAnalogPort In26_Obj { get; private set; }
        public InAnalogPort In27_Obj { get; private set; }
        public InAnalogPort In28_Obj { get; private set; }
        public InAnalogPort In29_Obj { get; private set; }
        public InAnalogPort In30_Obj { get; private set; }
        public InAnalogPort In31_Obj { get; private set; }
        public InAnalogPort In32_Obj { get; private set; }
        public InAnalogPort In33_Obj { get; private set; }
        public InAnalogPort In34_Obj { get; private set; }
        public InAnalogPort In35_Obj { get; private set; }
        public InAnalogPort In36_Obj { get; private set; }
        public InAnalogPort In37_Obj { get; private set; }
        public InAnalogPort In38_Obj { get; private set; }
        public InAnalogPort In39_Obj { get; private set; }
        /// <summary>
        /// Unlike the inputs, the output port properties have public setters, so outside code can
        /// swap the object an Out property reads and writes. Assigning null makes the matching
        /// setter throw NullReferenceException, and the getter throws too whenever Online is true.
        /// </summary>
        public OutAnalogPort Out00_Obj { get; set; }
        public OutAnalogPort Out01_Obj { get; set; }
        public OutAnalogPort Out02_Obj { get; set; }
        public OutAnalogPort Out03_Obj { get; set; }
        public OutAnalogPort Out04_Obj { get; set; }
        public OutAnalogPort Out05_Obj { get; set; }
        public OutAnalogPort Out06_Obj { get; set; }
        public OutAnalogPort Out07_Obj { get; set; }
        public OutAnalogPort Out08_Obj { get; set; }
        public OutAnalogPort Out09_Obj { get; set; }
        public OutAnalogPort Out10_Obj { get; set; }
        public OutAnalogPort Out11_Obj { get; set; }

        // This board has no bit ports.
        public override void SetPortEmulate(string port, EMULATE_STATE emulate) { throw new System.ArgumentException("设置" + port + "失败，没有Bit口"); }
        /// <summary>
        /// Every bit-port lookup throws ArgumentException with the requested port name built into
        /// the message. Callers that probe for bit ports must catch the exception, since there is
        /// no null result to test for.
        /// </summary>
        public override BitPort GetBitPort(string port) { throw new System.ArgumentException("设置" + port + "失败，没有Bit口"); }
        /// <summary>
        /// Returns -1 for any name, including the analog port names defined above, so no port on
        /// this board can be found by offset through this method.
        /// </summary>
        public override int GetPortOffset(string portName) { return -1; }
    }
}
