/*
 * Wraps one controller on a PhoenixBus as a fixed set of analog ports: 26 input ports and 29
 * output ports, all created in the constructor and bound to this controller. Each port is exposed
 * twice: once as its port object, and once as a typed integer property that converts the object's
 * Int64Value to UInt32 or Int32. Input properties are read-only. Output properties read back the
 * port value only while Online is true and otherwise report 0, while writes always go to the port
 * object. The base Controller's bit-port members are overridden to throw or to report no offset,
 * and the class creates no bit ports.
 */
using System;
using Bravevia.MotionControl;

namespace Bravevia.MotionControl
{
	/// <summary>
	/// Controller subclass made up only of analog port objects and integer wrappers around them; no
	/// code here touches the bus directly, it only builds port objects and forwards to their
	/// Int64Value.
	/// </summary>
	public class CutBox : Controller
	{
		/// <summary>
		/// Passes bus, name and CtrlNum straight to the base constructor with false as its fourth
		/// argument, then builds every port with this as owner; the ports must exist before any
		/// InNN or OutNN wrapper is read, or the wrapper would dereference null.
		/// </summary>
		public CutBox(PhoenixBus bus, string name, int CtrlNum) : base(bus, name, CtrlNum, false)
		{
            // Inputs 0 to 7 take one unit each (fifth argument 1), and their fourth arguments run
            // 0 to 7 consecutively; the last argument, 255, is the largest unsigned one-byte
            // value.
            In00_Obj = new InAnalogPort(this, "In00_Obj", 0, 0, 1, false, 0, 0,0,255); 
            In01_Obj = new InAnalogPort(this, "In01_Obj", 1, 1, 1, false, 0, 0,0,255); 
            In02_Obj = new InAnalogPort(this, "In02_Obj", 2, 2, 1, false, 0, 0,0,255); 
            In03_Obj = new InAnalogPort(this, "In03_Obj", 3, 3, 1, false, 0, 0,0,255); 
            In04_Obj = new InAnalogPort(this, "In04_Obj", 4, 4, 1, false, 0, 0,0,255); 
            In05_Obj = new InAnalogPort(this, "In05_Obj", 5, 5, 1, false, 0, 0,0,255); 
            In06_Obj = new InAnalogPort(this, "In06_Obj", 6, 6, 1, false, 0, 0,0,255); 
            In07_Obj = new InAnalogPort(this, "In07_Obj", 7, 7, 1, false, 0, 0,0,255); 
            // From In08 the fifth argument becomes 2 and the fourth argument steps by 2, so In08
            // sits at 8, In09 at 10, and so on up to In22 at 36, each starting where the previous
            // one ends; 65535 is the largest unsigned 16-bit value.
            In08_Obj = new InAnalogPort(this, "In08_Obj", 8, 8, 2, false, 0, 0,0,65535); 
            In09_Obj = new InAnalogPort(this, "In09_Obj", 9, 10, 2, false, 0, 0,0,65535); 
            In10_Obj = new InAnalogPort(this, "In10_Obj", 10, 12, 2, false, 0, 0,0,65535); 
            In11_Obj = new InAnalogPort(this, "In11_Obj", 11, 14, 2, false, 0, 0,0,65535); 
            In12_Obj = new InAnalogPort(this, "In12_Obj", 12, 16, 2, false, 0, 0,0,65535); 
            In13_Obj = new InAnalogPort(this, "In13_Obj", 13, 18, 2, false, 0, 0,0,65535); 
            In14_Obj = new InAnalogPort(this, "In14_Obj", 14, 20, 2, false, 0, 0,0,65535); 
            In15_Obj = new InAnalogPort(this, "In15_Obj", 15, 22, 2, false, 0, 0,0,65535); 
            In16_Obj = new InAnalogPort(this, "In16_Obj", 16, 24, 2, false, 0, 0,0,65535); 
            In17_Obj = new InAnalogPort(this, "In17_Obj", 17, 26, 2, false, 0, 0,0,65535); 
            In18_Obj = new InAnalogPort(this, "In18_Obj", 18, 28, 2, false, 0, 0,0,65535); 
            In19_Obj = new InAnalogPort(this, "In19_Obj", 19, 30, 2, false, 0, 0,0,65535); 
            In20_Obj = new InAnalogPort(this, "In20_Obj", 20, 32, 2, false, 0, 0,0,65535); 
            In21_Obj = new InAnalogPort(this, "In21_Obj", 21, 34, 2, false, 0, 0,0,65535); 
            In22_Obj = new InAnalogPort(this, "In22_Obj", 22, 36, 2, false, 0, 0,0,65535); 
            // In23 to In25 continue at 38, 40 and 42 but pass -32768 and 32767, the signed 16-bit
            // range, in the sixth and seventh positions and 0, 0 in the last two; their wrapper
            // properties are Int32 so the sign survives.
            In23_Obj = new InAnalogPort(this, "In23_Obj", 23, 38, 2, false, -32768, 32767,0,0); 
            In24_Obj = new InAnalogPort(this, "In24_Obj", 24, 40, 2, false, -32768, 32767,0,0); 
            In25_Obj = new InAnalogPort(this, "In25_Obj", 25, 42, 2, false, -32768, 32767,0,0); 

            // Outputs use their own sequence starting again at 0; Out00 to Out09 are one-unit
            // entries 0 through 9 with 0 to 255 in both range pairs.
            Out00_Obj = new OutAnalogPort(this, "Out00_Obj", 0, 0, 1, false, 0, 255, 0, 255); 
            Out01_Obj = new OutAnalogPort(this, "Out01_Obj", 1, 1, 1, false, 0, 255, 0, 255); 
            Out02_Obj = new OutAnalogPort(this, "Out02_Obj", 2, 2, 1, false, 0, 255, 0, 255); 
            Out03_Obj = new OutAnalogPort(this, "Out03_Obj", 3, 3, 1, false, 0, 255, 0, 255); 
            Out04_Obj = new OutAnalogPort(this, "Out04_Obj", 4, 4, 1, false, 0, 255, 0, 255); 
            Out05_Obj = new OutAnalogPort(this, "Out05_Obj", 5, 5, 1, false, 0, 255, 0, 255); 
            Out06_Obj = new OutAnalogPort(this, "Out06_Obj", 6, 6, 1, false, 0, 255, 0, 255); 
            Out07_Obj = new OutAnalogPort(this, "Out07_Obj", 7, 7, 1, false, 0, 255, 0, 255); 
            Out08_Obj = new OutAnalogPort(this, "Out08_Obj", 8, 8, 1, false, 0, 255, 0, 255); 
            Out09_Obj = new OutAnalogPort(this, "Out09_Obj", 9, 9, 1, false, 0, 255, 0, 255); 
            // Out10 switches to width 2 at 10, so Out11 starts at 12 and Out27 ends the unsigned
            // run at 44; inserting or widening an entry means shifting every later fourth argument
            // by the same amount.
            Out10_Obj = new OutAnalogPort(this, "Out10_Obj", 10, 10, 2, false, 0, 65535, 0, 65535); 
            Out11_Obj = new OutAnalogPort(this, "Out11_Obj", 11, 12, 2, false, 0, 65535, 0, 65535); 
            Out12_Obj = new OutAnalogPort(this, "Out12_Obj", 12, 14, 2, false, 0, 65535, 0, 65535); 
            Out13_Obj = new OutAnalogPort(this, "Out13_Obj", 13, 16, 2, false, 0, 65535, 0, 65535); 
            Out14_Obj = new OutAnalogPort(this, "Out14_Obj", 14, 18, 2, false, 0, 65535, 0, 65535); 
            Out15_Obj = new OutAnalogPort(this, "Out15_Obj", 15, 20, 2, false, 0, 65535, 0, 65535); 
            Out16_Obj = new OutAnalogPort(this, "Out16_Obj", 16, 22, 2, false, 0, 65535, 0, 65535); 
            Out17_Obj = new OutAnalogPort(this, "Out17_Obj", 17, 24, 2, false, 0, 65535, 0, 65535);
            Out18_Obj = new OutAnalogPort(this, "Out18_Obj", 18, 26, 2, false, 0, 65535, 0, 65535); 
            Out19_Obj = new OutAnalogPort(this, "Out19_Obj", 19, 28, 2, false, 0, 65535, 0, 65535); 
            Out20_Obj = new OutAnalogPort(this, "Out20_Obj", 20, 30, 2, false, 0, 65535, 0, 65535); 
            Out21_Obj = new OutAnalogPort(this, "Out21_Obj", 21, 32, 2, false, 0, 65535, 0, 65535); 
            Out22_Obj = new OutAnalogPort(this, "Out22_Obj", 22, 34, 2, false, 0, 65535, 0, 65535); 
            Out23_Obj = new OutAnalogPort(this, "Out23_Obj", 23, 36, 2, false, 0, 65535, 0, 65535);
            Out24_Obj = new OutAnalogPort(this, "Out24_Obj", 24, 38, 2, false, 0, 65535, 0, 65535); 
            Out25_Obj = new OutAnalogPort(this, "Out25_Obj", 25, 40, 2, false, 0, 65535, 0, 65535); 
            Out26_Obj = new OutAnalogPort(this, "Out26_Obj", 26, 42, 2, false, 0, 65535, 0, 65535); 
            Out27_Obj = new OutAnalogPort(this, "Out27_Obj", 27, 44, 2, false, 0, 65535, 0, 65535);
            // The only signed output, placed at 46 right after Out27's two units, uses the signed
            // 16-bit range, and its wrapper Out28 is typed Int32 to match.
            Out28_Obj = new OutAnalogPort(this, "Out28_Obj", 28, 46, 2, false, -32768, 32767, 0, 0); 
		}

        // The port objects the constructor creates.
        public InAnalogPort In00_Obj { get; private set; }
        /// <summary>
        /// Input port objects have private setters, so only this class can replace them, and the
        /// InNN wrappers always read whatever object is stored here.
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
        /// <summary>
        /// Output port objects have public setters: a caller that assigns a different OutAnalogPort
        /// here redirects the matching OutNN property to it, and assigning null makes that property
        /// throw NullReferenceException when online or on any write.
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
        public OutAnalogPort Out12_Obj { get; set; }
        public OutAnalogPort Out13_Obj { get; set; }
        public OutAnalogPort Out14_Obj { get; set; }
        public OutAnalogPort Out15_Obj { get; set; }
        public OutAnalogPort Out16_Obj { get; set; }
        public OutAnalogPort Out17_Obj { get; set; }
        public OutAnalogPort Out18_Obj { get; set; }
        public OutAnalogPort Out19_Obj { get; set; }
        public OutAnalogPort Out20_Obj { get; set; }
        public OutAnalogPort Out21_Obj { get; set; }
        public OutAnalogPort Out22_Obj { get; set; }
        public OutAnalogPort Out23_Obj { get; set; }
        public OutAnalogPort Out24_Obj { get; set; }
        public OutAnalogPort Out25_Obj { get; set; }
        public OutAnalogPort Out26_Obj { get; set; }
        public OutAnalogPort Out27_Obj { get; set; }
        public OutAnalogPort Out28_Obj { get; set; }

        // This board has no bit ports.
        public override void SetPortEmulate(string port, EMULATE_STATE emulate) { throw new ArgumentException("设置" + port + "失败，没有Bit口"); }
        /// <summary>
        /// Has no port to return for any name, so it throws the same ArgumentException as
        /// SetPortEmulate, with the requested port string embedded in the message, instead of
        /// returning null.
        /// </summary>
        public override BitPort GetBitPort(string port) { throw new ArgumentException("设置" + port + "失败，没有Bit口"); }
        /// <summary>
        /// Returns -1 for every name, including names that match a port property here, so offset
        /// lookups get no position for any port of this board.
        /// </summary>
        public override int GetPortOffset(string portName) { return -1; }

        #region IO读写

        /// <summary>
        /// Converts the port's Int64Value to UInt32, so a stored 200 comes back as 200; in the
        /// default unchecked context a value outside UInt32 keeps only its low 32 bits, for example
        /// -1 reads as 4294967295.
        /// </summary>
        public UInt32 In00
        {
            get { return (UInt32)In00_Obj.Int64Value; }
        }

        public UInt32 In01
        {
            get { return (UInt32)In01_Obj.Int64Value; }
        }

        public UInt32 In02
        {
            get { return (UInt32)In02_Obj.Int64Value; }
        }

        public UInt32 In03
        {
            get { return (UInt32)In03_Obj.Int64Value; }
        }

        public UInt32 In04
        {
            get { return (UInt32)In04_Obj.Int64Value; }
        }

        public UInt32 In05
        {
            get { return (UInt32)In05_Obj.Int64Value; }
        }

        public UInt32 In06
        {
            get { return (UInt32)In06_Obj.Int64Value; }
        }

        public UInt32 In07
        {
            get { return (UInt32)In07_Obj.Int64Value; }
        }

        /// <summary>
        /// Same conversion for the wider inputs, whose declared range tops out at 65535, well
        /// inside UInt32.
        /// </summary>
        public UInt32 In08
        {
            get { return (UInt32)In08_Obj.Int64Value; }
        }

        public UInt32 In09
        {
            get { return (UInt32)In09_Obj.Int64Value; }
        }

        public UInt32 In10
        {
            get { return (UInt32)In10_Obj.Int64Value; }
        }

        public UInt32 In11
        {
            get { return (UInt32)In11_Obj.Int64Value; }
        }

        public UInt32 In12
        {
            get { return (UInt32)In12_Obj.Int64Value; }
        }

        public UInt32 In13
        {
            get { return (UInt32)In13_Obj.Int64Value; }
        }

        public UInt32 In14
        {
            get { return (UInt32)In14_Obj.Int64Value; }
        }

        public UInt32 In15
        {
            get { return (UInt32)In15_Obj.Int64Value; }
        }

        public UInt32 In16
        {
            get { return (UInt32)In16_Obj.Int64Value; }
        }

        public UInt32 In17
        {
            get { return (UInt32)In17_Obj.Int64Value; }
        }

        public UInt32 In18
        {
            get { return (UInt32)In18_Obj.Int64Value; }
        }

        public UInt32 In19
        {
            get { return (UInt32)In19_Obj.Int64Value; }
        }

        public UInt32 In20
        {
            get { return (UInt32)In20_Obj.Int64Value; }
        }

        public UInt32 In21
        {
            get { return (UInt32)In21_Obj.Int64Value; }
        }

        public UInt32 In22
        {
            get { return (UInt32)In22_Obj.Int64Value; }
        }

        /// <summary>
        /// Int32 rather than UInt32 so that a stored -5 reads back as -5; a UInt32 cast would turn
        /// it into 4294967291.
        /// </summary>
        public Int32 In23
        {
            get { return (Int32)In23_Obj.Int64Value; }
        }

        public Int32 In24
        {
            get { return (Int32)In24_Obj.Int64Value; }
        }

        public Int32 In25
        {
            get { return (Int32)In25_Obj.Int64Value; }
        }

        /// <summary>
        /// Returns 0 whenever Online is false, whatever the port holds, so a 0 here cannot tell an
        /// offline controller from a real 0 setting. The setter skips that check and stores into
        /// the port object even while offline, and a value written offline only becomes visible
        /// through this getter once Online is true.
        /// </summary>
        public UInt32 Out00
        {
            get { if (Online == false) { return (0); } return (UInt32)Out00_Obj.Int64Value; }
            // A UInt32 widens to long without loss, so any value up to 4294967295 reaches
            // Int64Value; this setter does no clamping to the port's 0 to 255 range.
            set { Out00_Obj.Int64Value = value; }
        }

        public UInt32 Out01
        {
            get { if (Online == false) { return (0); } return (UInt32)Out01_Obj.Int64Value; }
            set { Out01_Obj.Int64Value = value; }
        }

        public UInt32 Out02
        {
            get { if (Online == false) { return (0); } return (UInt32)Out02_Obj.Int64Value; }
            set { Out02_Obj.Int64Value = value; }
        }

        public UInt32 Out03
        {
            get { if (Online == false) { return (0); } return (UInt32)Out03_Obj.Int64Value; }
            set { Out03_Obj.Int64Value = value; }
        }

        public UInt32 Out04
        {
            get { if (Online == false) { return (0); } return (UInt32)Out04_Obj.Int64Value; }
            set { Out04_Obj.Int64Value = value; }
        }

        public UInt32 Out05
        {
            get { if (Online == false) { return (0); } return (UInt32)Out05_Obj.Int64Value; }
            set { Out05_Obj.Int64Value = value; }
        }

        public UInt32 Out06
        {
            get { if (Online == false) { return (0); } return (UInt32)Out06_Obj.Int64Value; }
            set { Out06_Obj.Int64Value = value; }
        }

        public UInt32 Out07
        {
            get { if (Online == false) { return (0); } return (UInt32)Out07_Obj.Int64Value; }
            set { Out07_Obj.Int64Value = value; }
        }

        public UInt32 Out08
        {
            get { if (Online == false) { return (0); } return (UInt32)Out08_Obj.Int64Value; }
            set { Out08_Obj.Int64Value = value; }
        }

        public UInt32 Out09
        {
            get { if (Online == false) { return (0); } return (UInt32)Out09_Obj.Int64Value; }
            set { Out09_Obj.Int64Value = value; }
        }

        /// <summary>
        /// First two-unit output wrapper; it behaves like Out00, with its port declared for 0 to
        /// 65535.
        /// </summary>
        public UInt32 Out10
        {
            get { if (Online == false) { return (0); } return (UInt32)Out10_Obj.Int64Value; }
            set { Out10_Obj.Int64Value = value; }
        }

        public UInt32 Out11
        {
            get { if (Online == false) { return (0); } return (UInt32)Out11_Obj.Int64Value; }
            set { Out11_Obj.Int64Value = value; }
        }

        public UInt32 Out12
        {
            get { if (Online == false) { return (0); } return (UInt32)Out12_Obj.Int64Value; }
            set { Out12_Obj.Int64Value = value; }
        }

        public UInt32 Out13
        {
            get { if (Online == false) { return (0); } return (UInt32)Out13_Obj.Int64Value; }
            set { Out13_Obj.Int64Value = value; }
        }

        public UInt32 Out14
        {
            get { if (Online == false) { return (0); } return (UInt32)Out14_Obj.Int64Value; }
            set { Out14_Obj.Int64Value = value; }
        }

        public UInt32 Out15
        {
            get { if (Online == false) { return (0); } return (UInt32)Out15_Obj.Int64Value; }
            set { Out15_Obj.Int64Value = value; }
        }

        public UInt32 Out16
        {
            get { if (Online == false) { return (0); } return (UInt32)Out16_Obj.Int64Value; }
            set { Out16_Obj.Int64Value = value; }
        }

        public UInt32 Out17
        {
            get { if (Online == false) { return (0); } return (UInt32)Out17_Obj.Int64Value; }
            set { Out17_Obj.Int64Value = value; }
        }

        public UInt32 Out18
        {
            get { if (Online == false) { return (0); } return (UInt32)Out18_Obj.Int64Value; }
            set { Out18_Obj.Int64Value = value; }
        }

        public UInt32 Out19
        {
            get { if (Online == false) { return (0); } return (UInt32)Out19_Obj.Int64Value; }
            set { Out19_Obj.Int64Value = value; }
        }

        public UInt32 Out20
        {
            get { if (Online == false) { return (0); } return (UInt32)Out20_Obj.Int64Value; }
            set { Out20_Obj.Int64Value = value; }
        }

        public UInt32 Out21
        {
            get { if (Online == false) { return (0); } return (UInt32)Out21_Obj.Int64Value; }
            set { Out21_Obj.Int64Value = value; }
        }

        public UInt32 Out22
        {
            get { if (Online == false) { return (0); } return (UInt32)Out22_Obj.Int64Value; }
            set { Out22_Obj.Int64Value = value; }
        }

        public UInt32 Out23
        {
            get { if (Online == false) { return (0); } return (UInt32)Out23_Obj.Int64Value; }
            set { Out23_Obj.Int64Value = value; }
        }

        public UInt32 Out24
        {
            get { if (Online == false) { return (0); } return (UInt32)Out24_Obj.Int64Value; }
            set { Out24_Obj.Int64Value = value; }
        }

        public UInt32 Out25
        {
            get { if (Online == false) { return (0); } return (UInt32)Out25_Obj.Int64Value; }
            set { Out25_Obj.Int64Value = value; }
        }

        public UInt32 Out26
        {
            get { if (Online == false) { return (0); } return (UInt32)Out26_Obj.Int64Value; }
            set { Out26_Obj.Int64Value = value; }
        }

        public UInt32 Out27
        {
            get { if (Online == false) { return (0); } return (UInt32)Out27_Obj.Int64Value; }
            set { Out27_Obj.Int64Value = value; }
        }

        /// <summary>
        /// Signed output: the getter casts to Int32, so a stored -100 reads as -100 while online
        /// and as 0 while offline.
        /// </summary>
        public Int32 Out28
        {
            get { if (Online == false) { return (0); } return (Int32)Out28_Obj.Int64Value; }
            // Int32 widens to long keeping its sign, so writing -32768 stores -32768 into
            // Int64Value.
            set { Out28_Obj.Int64Value = value; }
        }


        #endregion
    }
}
