/*
 * Wraps one multi-axis controller on a PhoenixBus as a set of named port objects: the constructor
 * creates every digital input, digital output and analog port at a fixed slot, then builds and
 * registers seven soft-logic sub-items. Each port object is exposed twice, as an _Obj property
 * that holds the port and as a plain property that reads or writes that port's value on every
 * access, so the wrappers keep no state of their own. Input wrappers are read-only, output
 * wrappers write straight through, and the AVC analog output reads as 0 while the controller is
 * offline. Callers that know a port only by its string name go through reflection: GetPortOffset
 * resolves X and Y names against the base class's PortOffset map, GetBitPort fetches a port object
 * by its short name, and SetPortEmulate sets or clears a port's Emulate value.
 */
using System;
using System.Collections.Generic;

using Device;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// The attribute carries the class's full type name as a literal string,
    /// "Bravevia.MotionControl.LDM3_04", beside the model string "LDM3-04" and
    /// ControllerType.Controller. A rename or namespace move does not update that literal, so keep
    /// it equal to the class's real full name by hand.
    /// </summary>
    [ControllerSubClass("LDM3-04", "Lambda.dll", "Bravevia.MotionControl.LDM3_04", ControllerType.Controller, "朗达控制器", "Lambda  Controller", true)]
    public class LDM3_04 : Controller
    {
        const string INMAP_CIPHER = "..2#114###............";
        const string OUTMAP_CIPHER = "..2#112#.........";
        const string SYNOUTMAP_CIPHER = "11.....";
        const int NUMOF_AXIS = 16;
        private static Dictionary<string, int> portPrefixBases;

        /// <summary>
        /// These seven public fields are assigned once, at the end of the constructor, to the very
        /// instances that are then passed to Add. Code that reaches a sub-item through a field
        /// therefore works on the same object that was registered.
        /// </summary>
        public DrillTap DrillTap;
        public HoldTime HoldTime;
        public LambdaPLC LambdaPlc;
        public Latch Latch;
        public LDFlyCut LDFlyCut;
        public PortConfig PortConfig;
        public SendTotalPulse SendTotalPulse;
        
        #region 手轮输入口对象定义(InBit)
        /// <summary>
        /// Handwheel bit inputs carry BitPortAttr(false, true, false). Across this class only the X
        /// and SX inputs also set the first flag, the third flag is false on every port, and only
        /// the SX inputs and SY outputs turn IsVisibility off.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }
        /// <summary>
        /// Each get reads Handwheel_Axis0_Obj.Value afresh, so the property always reflects the
        /// port object's current value and never a copy taken earlier.
        /// </summary>
        public bool Handwheel_Axis0
        {
            get { return Handwheel_Axis0_Obj.Value; }
            // The empty private setter accepts an assignment from inside the class and discards
            // it. The value can change only through the port object, and the same holds for every
            // read-only bool wrapper in this class.
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis1_Obj { get; private set; }
        public bool Handwheel_Axis1
        {
            get { return Handwheel_Axis1_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis2_Obj { get; private set; }
        public bool Handwheel_Axis2
        {
            get { return Handwheel_Axis2_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis3_Obj { get; private set; }
        public bool Handwheel_Axis3
        {
            get { return Handwheel_Axis3_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis4_Obj { get; private set; }
        public bool Handwheel_Axis4
        {
            get { return Handwheel_Axis4_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis5_Obj { get; private set; }
        public bool Handwheel_Axis5
        {
            get { return Handwheel_Axis5_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis6_Obj { get; private set; }
        public bool Handwheel_Axis6
        {
            get { return Handwheel_Axis6_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis7_Obj { get; private set; }
        public bool Handwheel_Axis7
        {
            get { return Handwheel_Axis7_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// The eight ratio bits are declared after the axis bits but come first in slot order. They
        /// use slots 0x10 to 0x17 and the axis bits use 0x18 to 0x1F, as set in the constructor.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }
        public bool Handwheel_Ratio0
        {
            get { return Handwheel_Ratio0_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio1_Obj { get; private set; }
        public bool Handwheel_Ratio1
        {
            get { return Handwheel_Ratio1_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio2_Obj { get; private set; }
        public bool Handwheel_Ratio2
        {
            get { return Handwheel_Ratio2_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio3_Obj { get; private set; }
        public bool Handwheel_Ratio3
        {
            get { return Handwheel_Ratio3_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio4_Obj { get; private set; }
        public bool Handwheel_Ratio4
        {
            get { return Handwheel_Ratio4_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio5_Obj { get; private set; }
        public bool Handwheel_Ratio5
        {
            get { return Handwheel_Ratio5_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio6_Obj { get; private set; }
        public bool Handwheel_Ratio6
        {
            get { return Handwheel_Ratio6_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio7_Obj { get; private set; }
        public bool Handwheel_Ratio7
        {
            get { return Handwheel_Ratio7_Obj.Value; }
            private set { }
        }
        #endregion 手轮输入口对象定义(InBit)

        #region 报警输入端口1(InBit)
        /// <summary>
        /// Alarm inputs use BitPortAttr(false, false, false), the same flags as the zero and
        /// hold-state inputs and every output bit. Axes 0 to 7 and axes 8 to 15 sit in two separate
        /// slot blocks.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Alarm_Obj { get; private set; }
        public bool Axis0_Alarm
        {
            get { return Axis0_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Alarm_Obj { get; private set; }
        public bool Axis1_Alarm
        {
            get { return Axis1_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Alarm_Obj { get; private set; }
        public bool Axis2_Alarm
        {
            get { return Axis2_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Alarm_Obj { get; private set; }
        public bool Axis3_Alarm
        {
            get { return Axis3_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Alarm_Obj { get; private set; }
        public bool Axis4_Alarm
        {
            get { return Axis4_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Alarm_Obj { get; private set; }
        public bool Axis5_Alarm
        {
            get { return Axis5_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Alarm_Obj { get; private set; }
        public bool Axis6_Alarm
        {
            get { return Axis6_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Alarm_Obj { get; private set; }
        public bool Axis7_Alarm
        {
            get { return Axis7_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// From axis 8 the alarm slot jumps from the 0x20 block to 0x50. An axis number therefore
        /// cannot be turned into a slot with a single base plus index: Axis7 is 0x27 but Axis8 is
        /// 0x50, not 0x28.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Alarm_Obj { get; private set; }
        public bool Axis8_Alarm
        {
            get { return Axis8_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_Alarm_Obj { get; private set; }
        public bool Axis9_Alarm
        {
            get { return Axis9_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_Alarm_Obj { get; private set; }
        public bool Axis10_Alarm
        {
            get { return Axis10_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_Alarm_Obj { get; private set; }
        public bool Axis11_Alarm
        {
            get { return Axis11_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_Alarm_Obj { get; private set; }
        public bool Axis12_Alarm
        {
            get { return Axis12_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_Alarm_Obj { get; private set; }
        public bool Axis13_Alarm
        {
            get { return Axis13_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_Alarm_Obj { get; private set; }
        public bool Axis14_Alarm
        {
            get { return Axis14_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_Alarm_Obj { get; private set; }
        public bool Axis15_Alarm
        {
            get { return Axis15_Alarm_Obj.Value; }
            private set { }
        }
        #endregion 报警输入端口1(InBit)

        #region 原点输入端口1(InBit)
        /// <summary>
        /// Zero inputs mirror the alarm layout eight slots higher in each block. Axis 0 uses slot
        /// 0x28 against the alarm's 0x20, and axis 8 uses 0x58 against the alarm's 0x50.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Zero_Obj { get; private set; }
        public bool Axis0_Zero
        {
            get { return Axis0_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Zero_Obj { get; private set; }
        public bool Axis1_Zero
        {
            get { return Axis1_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Zero_Obj { get; private set; }
        public bool Axis2_Zero
        {
            get { return Axis2_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Zero_Obj { get; private set; }
        public bool Axis3_Zero
        {
            get { return Axis3_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Zero_Obj { get; private set; }
        public bool Axis4_Zero
        {
            get { return Axis4_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Zero_Obj { get; private set; }
        public bool Axis5_Zero
        {
            get { return Axis5_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Zero_Obj { get; private set; }
        public bool Axis6_Zero
        {
            get { return Axis6_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Zero_Obj { get; private set; }
        public bool Axis7_Zero
        {
            get { return Axis7_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Like the alarms, zero inputs for axes 8 to 15 leave the low block and continue at slot
        /// 0x58.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Zero_Obj { get; private set; }
        public bool Axis8_Zero
        {
            get { return Axis8_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_Zero_Obj { get; private set; }
        public bool Axis9_Zero
        {
            get { return Axis9_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_Zero_Obj { get; private set; }
        public bool Axis10_Zero
        {
            get { return Axis10_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_Zero_Obj { get; private set; }
        public bool Axis11_Zero
        {
            get { return Axis11_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_Zero_Obj { get; private set; }
        public bool Axis12_Zero
        {
            get { return Axis12_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_Zero_Obj { get; private set; }
        public bool Axis13_Zero
        {
            get { return Axis13_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_Zero_Obj { get; private set; }
        public bool Axis14_Zero
        {
            get { return Axis14_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_Zero_Obj { get; private set; }
        public bool Axis15_Zero
        {
            get { return Axis15_Zero_Obj.Value; }
            private set { }
        }
        #endregion 原点输入端口1(InBit)

        #region 数字输入端口1(InBit)
        /// <summary>
        /// X00 to X27 are general inputs whose names count in decimal: X10 is the eleventh input
        /// and its slot is 0x30 + 10 = 0x3A, not 0x30 + 0x10. They are the only inputs that get a
        /// value, rather than -1, in all three numeric constructor arguments.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X00_Obj { get; private set; }
        public bool X00
        {
            get { return X00_Obj.Value; }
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

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X08_Obj { get; private set; }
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

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X16_Obj { get; private set; }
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

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X24_Obj { get; private set; }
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
        #endregion 数字输入端口1(InBit)

        #region 数字同步输入端口2(InBit)
        /// <summary>
        /// SX00 to SX15 share the X inputs' flags but are hidden with IsVisibility = false. They
        /// take the lowest input slots, 0x00 to 0x0F, and pass -1 in both leading numeric
        /// arguments.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX00_Obj { get; private set; }
        public bool SX00
        {
            get { return SX00_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX01_Obj { get; private set; }
        public bool SX01
        {
            get { return SX01_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX02_Obj { get; private set; }
        public bool SX02
        {
            get { return SX02_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX03_Obj { get; private set; }
        public bool SX03
        {
            get { return SX03_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX04_Obj { get; private set; }
        public bool SX04
        {
            get { return SX04_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX05_Obj { get; private set; }
        public bool SX05
        {
            get { return SX05_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX06_Obj { get; private set; }
        public bool SX06
        {
            get { return SX06_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX07_Obj { get; private set; }
        public bool SX07
        {
            get { return SX07_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX08_Obj { get; private set; }
        public bool SX08
        {
            get { return SX08_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX09_Obj { get; private set; }
        public bool SX09
        {
            get { return SX09_Obj.Value; }
            private set { }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX10_Obj { get; private set; }
        public bool SX10
        {
            get { return SX10_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX11_Obj { get; private set; }
        public bool SX11
        {
            get { return SX11_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX12_Obj { get; private set; }
        public bool SX12
        {
            get { return SX12_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX13_Obj { get; private set; }
        public bool SX13
        {
            get { return SX13_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX14_Obj { get; private set; }
        public bool SX14
        {
            get { return SX14_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX15_Obj { get; private set; }
        public bool SX15
        {
            get { return SX15_Obj.Value; }
            private set { }
        }
        #endregion 数字同步输入端口2(InBit)

        #region HoldEnable(InBit)
        /// <summary>
        /// Hold-state inputs are read-only bits at slots 0x60 to 0x6F. They are different port
        /// objects from the Axis*_HoldEnable outputs at output slots 0x48 to 0x57, and this class
        /// does not tie one set to the other.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_HoldState_Obj { get; private set; }
        public bool Axis0_HoldState
        {
            get { return Axis0_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_HoldState_Obj { get; private set; }
        public bool Axis1_HoldState
        {
            get { return Axis1_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_HoldState_Obj { get; private set; }
        public bool Axis2_HoldState
        {
            get { return Axis2_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_HoldState_Obj { get; private set; }
        public bool Axis3_HoldState
        {
            get { return Axis3_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_HoldState_Obj { get; private set; }
        public bool Axis4_HoldState
        {
            get { return Axis4_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_HoldState_Obj { get; private set; }
        public bool Axis5_HoldState
        {
            get { return Axis5_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_HoldState_Obj { get; private set; }
        public bool Axis6_HoldState
        {
            get { return Axis6_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_HoldState_Obj { get; private set; }
        public bool Axis7_HoldState
        {
            get { return Axis7_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_HoldState_Obj { get; private set; }
        public bool Axis8_HoldState
        {
            get { return Axis8_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_HoldState_Obj { get; private set; }
        public bool Axis9_HoldState
        {
            get { return Axis9_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_HoldState_Obj { get; private set; }
        public bool Axis10_HoldState
        {
            get { return Axis10_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_HoldState_Obj { get; private set; }
        public bool Axis11_HoldState
        {
            get { return Axis11_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_HoldState_Obj { get; private set; }
        public bool Axis12_HoldState
        {
            get { return Axis12_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_HoldState_Obj { get; private set; }
        public bool Axis13_HoldState
        {
            get { return Axis13_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_HoldState_Obj { get; private set; }
        public bool Axis14_HoldState
        {
            get { return Axis14_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_HoldState_Obj { get; private set; }
        public bool Axis15_HoldState
        {
            get { return Axis15_HoldState_Obj.Value; }
            private set { }
        }
        #endregion HoldEnable(InBit)

        #region 轴使能(OutBit)
        /// <summary>
        /// Output _Obj properties have a public setter, unlike the inputs' private one, so other
        /// code can replace a port object. The bool wrapper acts on whatever object the property
        /// holds at the moment of the call.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_Enable_Obj { get; set; }
        public bool Axis0_Enable
        {
            get { return Axis0_Enable_Obj.Value; }
            // Setting Axis0_Enable writes straight to the port's Value and caches nothing here. A
            // read right after a write returns whatever the port object now reports.
            set { Axis0_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_Enable_Obj { get; set; }
        public bool Axis1_Enable
        {
            get { return Axis1_Enable_Obj.Value; }
            set { Axis1_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_Enable_Obj { get; set; }
        public bool Axis2_Enable
        {
            get { return Axis2_Enable_Obj.Value; }
            set { Axis2_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_Enable_Obj { get; set; }
        public bool Axis3_Enable
        {
            get { return Axis3_Enable_Obj.Value; }
            set { Axis3_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_Enable_Obj { get; set; }
        public bool Axis4_Enable
        {
            get { return Axis4_Enable_Obj.Value; }
            set { Axis4_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_Enable_Obj { get; set; }
        public bool Axis5_Enable
        {
            get { return Axis5_Enable_Obj.Value; }
            set { Axis5_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_Enable_Obj { get; set; }
        public bool Axis6_Enable
        {
            get { return Axis6_Enable_Obj.Value; }
            set { Axis6_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_Enable_Obj { get; set; }
        public bool Axis7_Enable
        {
            get { return Axis7_Enable_Obj.Value; }
            set { Axis7_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// Enable bits for axes 8 to 15 do not continue after slot 0x17. They start a new block at
        /// 0x30, because 0x18 to 0x2F already belong to the on, alarm-reset and Y outputs.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_Enable_Obj { get; set; }
        public bool Axis8_Enable
        {
            get { return Axis8_Enable_Obj.Value; }
            set { Axis8_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_Enable_Obj { get; set; }
        public bool Axis9_Enable
        {
            get { return Axis9_Enable_Obj.Value; }
            set { Axis9_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_Enable_Obj { get; set; }
        public bool Axis10_Enable
        {
            get { return Axis10_Enable_Obj.Value; }
            set { Axis10_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_Enable_Obj { get; set; }
        public bool Axis11_Enable
        {
            get { return Axis11_Enable_Obj.Value; }
            set { Axis11_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_Enable_Obj { get; set; }
        public bool Axis12_Enable
        {
            get { return Axis12_Enable_Obj.Value; }
            set { Axis12_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_Enable_Obj { get; set; }
        public bool Axis13_Enable
        {
            get { return Axis13_Enable_Obj.Value; }
            set { Axis13_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_Enable_Obj { get; set; }
        public bool Axis14_Enable
        {
            get { return Axis14_Enable_Obj.Value; }
            set { Axis14_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_Enable_Obj { get; set; }
        public bool Axis15_Enable
        {
            get { return Axis15_Enable_Obj.Value; }
            set { Axis15_Enable_Obj.Value = value; }
        }
        #endregion 轴使能(OutBit)

        #region 输出端口1(OutBit)
        /// <summary>
        /// On bits follow the enable bits in slot order. Axes 0 to 7 take 0x18 to 0x1F, right after
        /// enable's 0x10 to 0x17, and axes 8 to 15 take 0x38 to 0x3F.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_On_Obj { get; set; }
        public bool Axis0_On
        {
            get { return Axis0_On_Obj.Value; }
            set { Axis0_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_On_Obj { get; set; }
        public bool Axis1_On
        {
            get { return Axis1_On_Obj.Value; }
            set { Axis1_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_On_Obj { get; set; }
        public bool Axis2_On
        {
            get { return Axis2_On_Obj.Value; }
            set { Axis2_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_On_Obj { get; set; }
        public bool Axis3_On
        {
            get { return Axis3_On_Obj.Value; }
            set { Axis3_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_On_Obj { get; set; }
        public bool Axis4_On
        {
            get { return Axis4_On_Obj.Value; }
            set { Axis4_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_On_Obj { get; set; }
        public bool Axis5_On
        {
            get { return Axis5_On_Obj.Value; }
            set { Axis5_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_On_Obj { get; set; }
        public bool Axis6_On
        {
            get { return Axis6_On_Obj.Value; }
            set { Axis6_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_On_Obj { get; set; }
        public bool Axis7_On
        {
            get { return Axis7_On_Obj.Value; }
            set { Axis7_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_On_Obj { get; set; }
        public bool Axis8_On
        {
            get { return Axis8_On_Obj.Value; }
            set { Axis8_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_On_Obj { get; set; }
        public bool Axis9_On
        {
            get { return Axis9_On_Obj.Value; }
            set { Axis9_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_On_Obj { get; set; }
        public bool Axis10_On
        {
            get { return Axis10_On_Obj.Value; }
            set { Axis10_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_On_Obj { get; set; }
        public bool Axis11_On
        {
            get { return Axis11_On_Obj.Value; }
            set { Axis11_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_On_Obj { get; set; }
        public bool Axis12_On
        {
            get { return Axis12_On_Obj.Value; }
            set { Axis12_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_On_Obj { get; set; }
        public bool Axis13_On
        {
            get { return Axis13_On_Obj.Value; }
            set { Axis13_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_On_Obj { get; set; }
        public bool Axis14_On
        {
            get { return Axis14_On_Obj.Value; }
            set { Axis14_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_On_Obj { get; set; }
        public bool Axis15_On
        {
            get { return Axis15_On_Obj.Value; }
            set { Axis15_On_Obj.Value = value; }
        }
        #endregion 输出端口1(OutBit)

        #region 数字输出端口1(OutBit)
        /// <summary>
        /// There are only eight general outputs, Y00 to Y07, against 28 general inputs.
        /// GetPortOffset resolves their names the same way it resolves the X inputs.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y00_Obj { get; set; }
        public bool Y00
        {
            get { return Y00_Obj.Value; }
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
        #endregion 数字输出端口1(OutBit)

        #region 输出同步端口2(OutBit)
        /// <summary>
        /// SY00 to SY15 are hidden outputs, with IsVisibility = false, and hold output slots 0x00
        /// to 0x0F. Their names start with S, so GetPortOffset always returns -1 for them.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY00_Obj { get; set; }
        public bool SY00
        {
            get { return SY00_Obj.Value; }
            set { SY00_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY01_Obj { get; set; }
        public bool SY01
        {
            get { return SY01_Obj.Value; }
            set { SY01_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY02_Obj { get; set; }
        public bool SY02
        {
            get { return SY02_Obj.Value; }
            set { SY02_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY03_Obj { get; set; }
        public bool SY03
        {
            get { return SY03_Obj.Value; }
            set { SY03_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY04_Obj { get; set; }
        public bool SY04
        {
            get { return SY04_Obj.Value; }
            set { SY04_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY05_Obj { get; set; }
        public bool SY05
        {
            get { return SY05_Obj.Value; }
            set { SY05_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY06_Obj { get; set; }
        public bool SY06
        {
            get { return SY06_Obj.Value; }
            set { SY06_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY07_Obj { get; set; }
        public bool SY07
        {
            get { return SY07_Obj.Value; }
            set { SY07_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY08_Obj { get; set; }
        public bool SY08
        {
            get { return SY08_Obj.Value; }
            set { SY08_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY09_Obj { get; set; }
        public bool SY09
        {
            get { return SY09_Obj.Value; }
            set { SY09_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY10_Obj { get; set; }
        public bool SY10
        {
            get { return SY10_Obj.Value; }
            set { SY10_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY11_Obj { get; set; }
        public bool SY11
        {
            get { return SY11_Obj.Value; }
            set { SY11_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY12_Obj { get; set; }
        public bool SY12
        {
            get { return SY12_Obj.Value; }
            set { SY12_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY13_Obj { get; set; }
        public bool SY13
        {
            get { return SY13_Obj.Value; }
            set { SY13_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY14_Obj { get; set; }
        public bool SY14
        {
            get { return SY14_Obj.Value; }
            set { SY14_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY15_Obj { get; set; }
        public bool SY15
        {
            get { return SY15_Obj.Value; }
            set { SY15_Obj.Value = value; }
        }
        #endregion 输出同步端口2(OutBit)

        #region //报警复位
        /// <summary>
        /// Alarm-reset outputs are plain bits: the setter only stores the given value. Whether a
        /// reset is a pulse or a held level depends entirely on what the caller writes and when.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_AlarmReset_Obj { get; set; }
        public bool Axis0_AlarmReset
        {
            get { return Axis0_AlarmReset_Obj.Value; }
            set { Axis0_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_AlarmReset_Obj { get; set; }
        public bool Axis1_AlarmReset
        {
            get { return Axis1_AlarmReset_Obj.Value; }
            set { Axis1_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_AlarmReset_Obj { get; set; }
        public bool Axis2_AlarmReset
        {
            get { return Axis2_AlarmReset_Obj.Value; }
            set { Axis2_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_AlarmReset_Obj { get; set; }
        public bool Axis3_AlarmReset
        {
            get { return Axis3_AlarmReset_Obj.Value; }
            set { Axis3_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_AlarmReset_Obj { get; set; }
        public bool Axis4_AlarmReset
        {
            get { return Axis4_AlarmReset_Obj.Value; }
            set { Axis4_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_AlarmReset_Obj { get; set; }
        public bool Axis5_AlarmReset
        {
            get { return Axis5_AlarmReset_Obj.Value; }
            set { Axis5_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_AlarmReset_Obj { get; set; }
        public bool Axis6_AlarmReset
        {
            get { return Axis6_AlarmReset_Obj.Value; }
            set { Axis6_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_AlarmReset_Obj { get; set; }
        public bool Axis7_AlarmReset
        {
            get { return Axis7_AlarmReset_Obj.Value; }
            set { Axis7_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_AlarmReset_Obj { get; set; }
        public bool Axis8_AlarmReset
        {
            get { return Axis8_AlarmReset_Obj.Value; }
            set { Axis8_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_AlarmReset_Obj { get; set; }
        public bool Axis9_AlarmReset
        {
            get { return Axis9_AlarmReset_Obj.Value; }
            set { Axis9_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_AlarmReset_Obj { get; set; }
        public bool Axis10_AlarmReset
        {
            get { return Axis10_AlarmReset_Obj.Value; }
            set { Axis10_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_AlarmReset_Obj { get; set; }
        public bool Axis11_AlarmReset
        {
            get { return Axis11_AlarmReset_Obj.Value; }
            set { Axis11_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_AlarmReset_Obj { get; set; }
        public bool Axis12_AlarmReset
        {
            get { return Axis12_AlarmReset_Obj.Value; }
            set { Axis12_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_AlarmReset_Obj { get; set; }
        public bool Axis13_AlarmReset
        {
            get { return Axis13_AlarmReset_Obj.Value; }
            set { Axis13_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_AlarmReset_Obj { get; set; }
        public bool Axis14_AlarmReset
        {
            get { return Axis14_AlarmReset_Obj.Value; }
            set { Axis14_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_AlarmReset_Obj { get; set; }
        public bool Axis15_AlarmReset
        {
            get { return Axis15_AlarmReset_Obj.Value; }
            set { Axis15_AlarmReset_Obj.Value = value; }
        }
        #endregion //报警复位

        #region //HoldEnable(OutBit)
        /// <summary>
        /// HoldEnable outputs fill one unbroken slot run, 0x48 to 0x57, for all sixteen axes. This
        /// differs from the enable, on and alarm-reset outputs, which split their slots at axis 8.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_HoldEnable_Obj { get; set; }
        public bool Axis0_HoldEnable
        {
            get { return Axis0_HoldEnable_Obj.Value; }
            set { Axis0_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_HoldEnable_Obj { get; set; }
        public bool Axis1_HoldEnable
        {
            get { return Axis1_HoldEnable_Obj.Value; }
            set { Axis1_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_HoldEnable_Obj { get; set; }
        public bool Axis2_HoldEnable
        {
            get { return Axis2_HoldEnable_Obj.Value; }
            set { Axis2_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_HoldEnable_Obj { get; set; }
        public bool Axis3_HoldEnable
        {
            get { return Axis3_HoldEnable_Obj.Value; }
            set { Axis3_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_HoldEnable_Obj { get; set; }
        public bool Axis4_HoldEnable
        {
            get { return Axis4_HoldEnable_Obj.Value; }
            set { Axis4_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_HoldEnable_Obj { get; set; }
        public bool Axis5_HoldEnable
        {
            get { return Axis5_HoldEnable_Obj.Value; }
            set { Axis5_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_HoldEnable_Obj { get; set; }
        public bool Axis6_HoldEnable
        {
            get { return Axis6_HoldEnable_Obj.Value; }
            set { Axis6_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_HoldEnable_Obj { get; set; }
        public bool Axis7_HoldEnable
        {
            get { return Axis7_HoldEnable_Obj.Value; }
            set { Axis7_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_HoldEnable_Obj { get; set; }
        public bool Axis8_HoldEnable
        {
            get { return Axis8_HoldEnable_Obj.Value; }
            set { Axis8_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_HoldEnable_Obj { get; set; }
        public bool Axis9_HoldEnable
        {
            get { return Axis9_HoldEnable_Obj.Value; }
            set { Axis9_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_HoldEnable_Obj { get; set; }
        public bool Axis10_HoldEnable
        {
            get { return Axis10_HoldEnable_Obj.Value; }
            set { Axis10_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_HoldEnable_Obj { get; set; }
        public bool Axis11_HoldEnable
        {
            get { return Axis11_HoldEnable_Obj.Value; }
            set { Axis11_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_HoldEnable_Obj { get; set; }
        public bool Axis12_HoldEnable
        {
            get { return Axis12_HoldEnable_Obj.Value; }
            set { Axis12_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_HoldEnable_Obj { get; set; }
        public bool Axis13_HoldEnable
        {
            get { return Axis13_HoldEnable_Obj.Value; }
            set { Axis13_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_HoldEnable_Obj { get; set; }
        public bool Axis14_HoldEnable
        {
            get { return Axis14_HoldEnable_Obj.Value; }
            set { Axis14_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_HoldEnable_Obj { get; set; }
        public bool Axis15_HoldEnable
        {
            get { return Axis15_HoldEnable_Obj.Value; }
            set { Axis15_HoldEnable_Obj.Value = value; }
        }
        #endregion //HoldEnable(OutBit)

        #region 钻铣工具状态
        /// <summary>
        /// Analog ports carry no BitPortAttr. The drill status is one byte wide in its constructor
        /// call, with a top value of 255, so the int cast below never changes the value.
        /// </summary>
        public InAnalogPort DrillStatus_Obj { get; private set; }

        public int DrillStatus
        {
            // Int64Value is read and narrowed on every access; nothing is stored in this class.
            get { return (int)DrillStatus_Obj.Int64Value; }
        }
        #endregion

        #region 增量型电子手轮信息输入口 
        /// <summary>
        /// The pulse count is the widest analog input: four bytes with a top value of 4294967295.
        /// </summary>
        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }

        public int Handwheel_PulseCount
        {
            // The cast to int is unchecked by default, so counts above 2147483647 come back
            // negative. A raw 4294967295 reads as -1, and 2147483648 reads as -2147483648.
            get { return (int)Handwheel_PulseCount_Obj.Int64Value; } 
        }

        /// <summary>
        /// This single analog ratio value is a separate port from the eight Handwheel_Ratio bit
        /// inputs. Its constructor call gives it one byte and a top value of 10.
        /// </summary>
        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }

        public int Handwheel_Ratio
        {
            get { return (int)Handwheel_Ratio_Obj.Int64Value; }
        }

        /// <summary>
        /// The axis number is one byte with a top value of 10. Handwheel_None below is derived from
        /// it, not read from a port of its own.
        /// </summary>
        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }

        public int Handwheel_AxisNo
        {
            get { return (int)Handwheel_AxisNo_Obj.Int64Value; }
        }

        public bool Handwheel_None
        {
            // The result is computed on each read from Handwheel_AxisNo. It is true only when that
            // value is 0, and false for every other value, for example 3.
            get { return this.Handwheel_AxisNo == 0; }
        }
        #endregion 增量型电子手轮信息输入口   

        #region AVC模拟输出口     
        public double AVC
        {
            get 
            {
                // While the controller is offline the getter returns 0 whatever the port holds.
                // The setter has no such check, so a value written offline stays in the port but
                // reads back as 0 until Online turns true.
                if (!this.Online)
                {
                    return 0;
                }
                return (double)AVC_Obj.DoubleValue; 
            }
            set { AVC_Obj.DoubleValue = value; }
        }

        /// <summary>
        /// AVC and AVC_Raw both front this one port object: AVC through DoubleValue as a double,
        /// AVC_Raw through Int64Value as a 16-bit number.
        /// </summary>
        public OutAnalogPort AVC_Obj { get; set; }

        public UInt16 AVC_Raw
        {
            get 
            {
                if (!this.Online)
                {
                    return 0;
                }
                // The explicit UInt16 cast keeps only the low 16 bits in the default unchecked
                // context. A stored 70000 reads as 4464, that is 70000 minus 65536, and the same
                // offline rule as AVC applies first.
                return (UInt16)AVC_Obj.Int64Value; 
            }
            // The UInt16 widens to Int64 without loss, so values written through this setter
            // always lie between 0 and 65535.
            set { AVC_Obj.Int64Value = value; }
        }

        #endregion AVC模拟输出口

        /// <summary>
        /// Builds every port in a fixed order, then the sub-items. The unsafe modifier is needed
        /// because each InBitPort receives m_pInPortAttributes advanced by its own slot number.
        /// This body relies on that base-class pointer, and C# runs the base constructor, here
        /// given true as its fourth argument, before the first line below.
        /// </summary>
        public unsafe LDM3_04(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum,true)
        {

            // This call runs before any port property is assigned. At that point every _Obj
            // property of this class is still null.
            ConfigureBusServo(0x14, false);

            #region 初始化手轮输入口对象定义(InBit)

            // Each InBitPort receives the controller, its property name as a hand-typed string,
            // two numbers, a slot, and the attribute pointer advanced by that same slot, here 0x18
            // and m_pInPortAttributes + 0x18. In every InBitPort call in this class the slot and
            // the pointer offset are equal, and renaming a property does not update its string.
            Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 0x8, -1, 0x18, m_pInPortAttributes + 0x18);

            Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 0x9, -1, 0x19, m_pInPortAttributes + 0x19);

            Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 0xA, -1, 0x1A, m_pInPortAttributes + 0x1A);

            Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 0xB, -1, 0x1B, m_pInPortAttributes + 0x1B);

            Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 0xC, -1, 0x1C, m_pInPortAttributes + 0x1C);

            Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 0xD, -1, 0x1D, m_pInPortAttributes + 0x1D);

            Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", 0xE, -1, 0x1E, m_pInPortAttributes + 0x1E);

            Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", 0xF, -1, 0x1F, m_pInPortAttributes + 0x1F);

            // Ratio bits take the lowest first-argument values, 0x0 to 0x7, and the axis bits
            // above take 0x8 to 0xF. In first-argument order and in slot order the ratio bits come
            // before the axis bits, although their lines are written after them.
            Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 0x0, -1, 0x10, m_pInPortAttributes + 0x10);

            Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 0x1, -1, 0x11, m_pInPortAttributes + 0x11);

            Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 0x2, -1, 0x12, m_pInPortAttributes + 0x12);

            Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", 0x3, -1, 0x13, m_pInPortAttributes + 0x13);

            Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", 0x4, -1, 0x14, m_pInPortAttributes + 0x14);

            Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", 0x5, -1, 0x15, m_pInPortAttributes + 0x15);

            Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", 0x6, -1, 0x16, m_pInPortAttributes + 0x16);

            Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", 0x7, -1, 0x17, m_pInPortAttributes + 0x17);

            #endregion 初始化手轮输入口对象定义(InBit)  

            #region 初始化报警输入端口1(InBit)

            // Alarm inputs for axes 0 to 7 use first argument 0x10 + n and slot 0x20 + n, with the
            // second argument left at -1. Axis5, for example, uses 0x15 and 0x25.
            Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 0x10, -1, 0x20, m_pInPortAttributes + 0x20);

            Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 0x11, -1, 0x21, m_pInPortAttributes + 0x21);

            Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 0x12, -1, 0x22, m_pInPortAttributes + 0x22);

            Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 0x13, -1, 0x23, m_pInPortAttributes + 0x23);

            Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 0x14, -1, 0x24, m_pInPortAttributes + 0x24);

            Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 0x15, -1, 0x25, m_pInPortAttributes + 0x25);

            Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", 0x16, -1, 0x26, m_pInPortAttributes + 0x26);

            Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", 0x17, -1, 0x27, m_pInPortAttributes + 0x27);

            // Axis 8 starts the second alarm block, with first argument 0x70 + (n - 8) and slot
            // 0x50 + (n - 8). Axis13, for example, uses 0x75 and 0x55. Slots 0x50 to 0x5F lie past
            // the last general-input slot, 0x4B.
            Axis8_Alarm_Obj = new InBitPort(this, "Axis8_Alarm_Obj", 0x0070, -1, 0x0050, m_pInPortAttributes + 0x0050);

            Axis9_Alarm_Obj = new InBitPort(this, "Axis9_Alarm_Obj", 0x0071, -1, 0x0051,  m_pInPortAttributes + 0x0051);

            Axis10_Alarm_Obj = new InBitPort(this, "Axis10_Alarm_Obj", 0x0072, -1, 0x0052, m_pInPortAttributes + 0x0052);

            Axis11_Alarm_Obj = new InBitPort(this, "Axis11_Alarm_Obj", 0x0073, -1, 0x0053, m_pInPortAttributes + 0x0053);

            Axis12_Alarm_Obj = new InBitPort(this, "Axis12_Alarm_Obj", 0x0074, -1, 0x0054, m_pInPortAttributes + 0x0054);

            Axis13_Alarm_Obj = new InBitPort(this, "Axis13_Alarm_Obj", 0x0075, -1, 0x0055, m_pInPortAttributes + 0x0055);

            Axis14_Alarm_Obj = new InBitPort(this, "Axis14_Alarm_Obj", 0x0076, -1, 0x0056, m_pInPortAttributes + 0x0056);

            Axis15_Alarm_Obj = new InBitPort(this, "Axis15_Alarm_Obj", 0x0077, -1, 0x0057, m_pInPortAttributes + 0x0057);

            #endregion 初始化报警输入端口1(InBit)           

            #region 初始化原点输入端口1(InBit)

            // Zero inputs for axes 0 to 7 follow the alarm inputs directly, with first argument
            // 0x18 + n and slot 0x28 + n. The block ends at 0x2F, just below X00's slot 0x30.
            Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 0x0018, -1, 0x0028, m_pInPortAttributes + 0x0028);

            Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 0x0019, -1, 0x0029, m_pInPortAttributes + 0x0029);

            Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 0x001A, -1, 0x002A, m_pInPortAttributes + 0x002A);

            Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 0x001B, -1, 0x002B, m_pInPortAttributes + 0x002B);

            Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 0x001C, -1, 0x002C, m_pInPortAttributes + 0x002C);

            Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 0x001D, -1, 0x002D, m_pInPortAttributes + 0x002D);

            Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", 0x001E, -1, 0x002E, m_pInPortAttributes + 0x002E);

            Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 0x001F, -1, 0x002F, m_pInPortAttributes + 0x002F);

            // Zero inputs for axes 8 to 15 use first argument 0x78 + (n - 8) and slot 0x58 + (n -
            // 8). Axis15 ends the block at 0x7F and 0x5F.
            Axis8_Zero_Obj = new InBitPort(this, "Axis8_Zero_Obj", 0x0078, -1, 0x0058, m_pInPortAttributes + 0x0058);

            Axis9_Zero_Obj = new InBitPort(this, "Axis9_Zero_Obj", 0x0079, -1, 0x0059, m_pInPortAttributes + 0x0059);

            Axis10_Zero_Obj = new InBitPort(this, "Axis10_Zero_Obj", 0x007A, -1, 0x005A, m_pInPortAttributes + 0x005A);

            Axis11_Zero_Obj = new InBitPort(this, "Axis11_Zero_Obj", 0x007B, -1, 0x005B, m_pInPortAttributes + 0x005B);

            Axis12_Zero_Obj = new InBitPort(this, "Axis12_Zero_Obj", 0x007C, -1, 0x005C, m_pInPortAttributes + 0x005C);

            Axis13_Zero_Obj = new InBitPort(this, "Axis13_Zero_Obj", 0x007D, -1, 0x005D, m_pInPortAttributes + 0x005D);

            Axis14_Zero_Obj = new InBitPort(this, "Axis14_Zero_Obj", 0x007E, -1, 0x005E, m_pInPortAttributes + 0x005E);

            Axis15_Zero_Obj = new InBitPort(this, "Axis15_Zero_Obj", 0x007F, -1, 0x005F, m_pInPortAttributes + 0x005F);

            #endregion 初始化原点输入端口1(InBit)

            #region 初始化X00Obj


            // General input n, counted in decimal, uses first argument 0x20 + n, second argument
            // 0x34 + n and slot 0x30 + n. For X27 that gives 0x3B, 0x4F and 0x4B. No input in this
            // class uses slots 0x4C to 0x4F.
            X00_Obj = new InBitPort(this, "X00_Obj", 0x20, 0x34, 0x30, m_pInPortAttributes + 0x30);

            X01_Obj = new InBitPort(this, "X01_Obj", 0x21, 0x35, 0x31, m_pInPortAttributes + 0x31);

            X02_Obj = new InBitPort(this, "X02_Obj", 0x22, 0x36, 0x32, m_pInPortAttributes + 0x32);

            X03_Obj = new InBitPort(this, "X03_Obj", 0x23, 0x37, 0x33, m_pInPortAttributes + 0x33);

            X04_Obj = new InBitPort(this, "X04_Obj", 0x24, 0x38, 0x34, m_pInPortAttributes + 0x34);

            X05_Obj = new InBitPort(this, "X05_Obj", 0x25, 0x39, 0x35, m_pInPortAttributes + 0x35);

            X06_Obj = new InBitPort(this, "X06_Obj", 0x26, 0x3A, 0x36, m_pInPortAttributes + 0x36);

            X07_Obj = new InBitPort(this, "X07_Obj", 0x27, 0x3B, 0x37, m_pInPortAttributes + 0x37);

            X08_Obj = new InBitPort(this, "X08_Obj", 0x28, 0x003C, 0x38, m_pInPortAttributes + 0x38);

            X09_Obj = new InBitPort(this, "X09_Obj", 0x29, 0x003D, 0x39, m_pInPortAttributes + 0x39);

            X10_Obj = new InBitPort(this, "X10_Obj", 0x2A, 0x003E, 0x3A, m_pInPortAttributes + 0x3A);

            // C# hex literals ignore letter case, and 0X is accepted as a prefix. So 0x3b here and
            // 0X41 below equal 0x3B and 0x41, and the slot still equals the pointer offset.
            X11_Obj = new InBitPort(this, "X11_Obj", 0x2B, 0x003F, 0x3B, m_pInPortAttributes + 0x3b);

            X12_Obj = new InBitPort(this, "X12_Obj", 0x2C, 0x0040, 0x3C, m_pInPortAttributes + 0x3C);

            X13_Obj = new InBitPort(this, "X13_Obj", 0x2D, 0x0041, 0x3D, m_pInPortAttributes + 0x3D);

            X14_Obj = new InBitPort(this, "X14_Obj", 0x2E, 0x0042, 0x3E, m_pInPortAttributes + 0x3E);

            X15_Obj = new InBitPort(this, "X15_Obj", 0x2F, 0x0043, 0x3F, m_pInPortAttributes + 0x3F);

            X16_Obj = new InBitPort(this, "X16_Obj", 0x30, 0x0044, 0x40, m_pInPortAttributes + 0x40);

            X17_Obj = new InBitPort(this, "X17_Obj", 0x31, 0x0045, 0x41, m_pInPortAttributes + 0X41);

            X18_Obj = new InBitPort(this, "X18_Obj", 0x32, 0x0046, 0x42, m_pInPortAttributes + 0x42);

            X19_Obj = new InBitPort(this, "X19_Obj", 0x33, 0x0047, 0x43, m_pInPortAttributes + 0x43);

            X20_Obj = new InBitPort(this, "X20_Obj", 0x34, 0x0048, 0x44, m_pInPortAttributes + 0x44);

            X21_Obj = new InBitPort(this, "X21_Obj", 0x35, 0x0049, 0x45, m_pInPortAttributes + 0x45);

            X22_Obj = new InBitPort(this, "X22_Obj", 0x36, 0x004A, 0x46, m_pInPortAttributes + 0x46);

            X23_Obj = new InBitPort(this, "X23_Obj", 0x37, 0x004B, 0x47, m_pInPortAttributes + 0x47);

            X24_Obj = new InBitPort(this, "X24_Obj", 0x38, 0x004C, 0x48, m_pInPortAttributes + 0x48);

            X25_Obj = new InBitPort(this, "X25_Obj", 0x39, 0x004D, 0x49, m_pInPortAttributes + 0x49);

            X26_Obj = new InBitPort(this, "X26_Obj", 0x3A, 0x004E, 0x4A, m_pInPortAttributes + 0x4A);

            X27_Obj = new InBitPort(this, "X27_Obj", 0x3B, 0x004F, 0x4B, m_pInPortAttributes + 0x4B);

            #endregion 初始化X00Obj

            #region 初始化数字同步输入口2(InBit)

            // Hidden synchronous inputs take slots 0x00 to 0x0F, with -1 in both leading numbers.
            // The hold-state inputs further down follow the same pattern.
            SX00_Obj = new InBitPort(this, "SX00_Obj", -1, -1, 0x00, m_pInPortAttributes + 0x00);

            SX01_Obj = new InBitPort(this, "SX01_Obj", -1, -1, 0x01, m_pInPortAttributes + 0x01);

            SX02_Obj = new InBitPort(this, "SX02_Obj", -1, -1, 0x02, m_pInPortAttributes + 0x02);

            SX03_Obj = new InBitPort(this, "SX03_Obj", -1, -1, 0x03, m_pInPortAttributes + 0x03);

            SX04_Obj = new InBitPort(this, "SX04_Obj", -1, -1, 0x04, m_pInPortAttributes + 0x04);

            SX05_Obj = new InBitPort(this, "SX05_Obj", -1, -1, 0x05, m_pInPortAttributes + 0x05);

            SX06_Obj = new InBitPort(this, "SX06_Obj", -1, -1, 0x06, m_pInPortAttributes + 0x06);

            SX07_Obj = new InBitPort(this, "SX07_Obj", -1, -1, 0x07, m_pInPortAttributes + 0x07);

            SX08_Obj = new InBitPort(this, "SX08_Obj", -1, -1, 0x08, m_pInPortAttributes + 0x08);

            SX09_Obj = new InBitPort(this, "SX09_Obj", -1, -1, 0x09, m_pInPortAttributes + 0x09);

            SX10_Obj = new InBitPort(this, "SX10_Obj", -1, -1, 0x0A, m_pInPortAttributes + 0x0A);

            SX11_Obj = new InBitPort(this, "SX11_Obj", -1, -1, 0x0B, m_pInPortAttributes + 0x0B);

            SX12_Obj = new InBitPort(this, "SX12_Obj", -1, -1, 0x0C, m_pInPortAttributes + 0x0C);

            SX13_Obj = new InBitPort(this, "SX13_Obj", -1, -1, 0x0D, m_pInPortAttributes + 0x0D);

            SX14_Obj = new InBitPort(this, "SX14_Obj", -1, -1, 0x0E, m_pInPortAttributes + 0x0E);

            SX15_Obj = new InBitPort(this, "SX15_Obj", -1, -1, 0x0F, m_pInPortAttributes + 0x0F);

            #endregion 初始化数字同步输入口2(InBit)

            #region 初始化HoldEnable(InBit)

            // Hold-state inputs end the input map at slots 0x60 to 0x6F. The full map is 0x00-0x0F
            // SX, 0x10-0x1F handwheel, 0x20-0x2F alarm and zero for axes 0 to 7, 0x30-0x4B X,
            // 0x50-0x5F alarm and zero for axes 8 to 15, and 0x60-0x6F here. No slot is used
            // twice.
            Axis0_HoldState_Obj = new InBitPort(this, "Axis0_HoldState_Obj", -1, -1, 0x60, m_pInPortAttributes + 0x60);

            Axis1_HoldState_Obj = new InBitPort(this, "Axis1_HoldState_Obj", -1, -1, 0x61, m_pInPortAttributes + 0x61);

            Axis2_HoldState_Obj = new InBitPort(this, "Axis2_HoldState_Obj", -1, -1, 0x62, m_pInPortAttributes + 0x62);

            Axis3_HoldState_Obj = new InBitPort(this, "Axis3_HoldState_Obj", -1, -1, 0x63, m_pInPortAttributes + 0x63);

            Axis4_HoldState_Obj = new InBitPort(this, "Axis4_HoldState_Obj", -1, -1, 0x64, m_pInPortAttributes + 0x64);

            Axis5_HoldState_Obj = new InBitPort(this, "Axis5_HoldState_Obj", -1, -1, 0x65, m_pInPortAttributes + 0x65);

            Axis6_HoldState_Obj = new InBitPort(this, "Axis6_HoldState_Obj", -1, -1, 0x66, m_pInPortAttributes + 0x66);

            Axis7_HoldState_Obj = new InBitPort(this, "Axis7_HoldState_Obj", -1, -1, 0x67, m_pInPortAttributes + 0x67);

            Axis8_HoldState_Obj = new InBitPort(this, "Axis8_HoldState_Obj", -1, -1, 0x68, m_pInPortAttributes + 0x68);

            Axis9_HoldState_Obj = new InBitPort(this, "Axis9_HoldState_Obj", -1, -1, 0x69, m_pInPortAttributes + 0x69);

            Axis10_HoldState_Obj = new InBitPort(this, "Axis10_HoldState_Obj", -1, -1, 0x6A, m_pInPortAttributes + 0x6A);

            Axis11_HoldState_Obj = new InBitPort(this, "Axis11_HoldState_Obj", -1, -1, 0x6B, m_pInPortAttributes + 0x6B);

            Axis12_HoldState_Obj = new InBitPort(this, "Axis12_HoldState_Obj", -1, -1, 0x6C, m_pInPortAttributes + 0x6C);

            Axis13_HoldState_Obj = new InBitPort(this, "Axis13_HoldState_Obj", -1, -1, 0x6D, m_pInPortAttributes + 0x6D);

            Axis14_HoldState_Obj = new InBitPort(this, "Axis14_HoldState_Obj", -1, -1, 0x6E, m_pInPortAttributes + 0x6E);

            Axis15_HoldState_Obj = new InBitPort(this, "Axis15_HoldState_Obj", -1, -1, 0x6F, m_pInPortAttributes + 0x6F);

            #endregion 初始化HoldEnable(InBit)

            #region 初始化轴使能(OutBit)

            // OutBitPort takes the controller, the name string, two numbers and a slot, but no
            // attribute pointer. The enable, on, alarm-reset and hold-enable outputs pass -1 for
            // both numbers and differ only by slot.
            Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, -1, 0x10);

            Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, -1, 0x11);

            Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, -1, 0x12);

            Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, -1, 0x13);

            Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, -1, 0x14);

            Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, -1, 0x15);

            Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, -1, 0x16);

            Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, -1, 0x17);

            // Enable bits for axes 8 to 15 restart at slot 0x30 + (n - 8), just after the Y
            // outputs at 0x28 to 0x2F. Axis10, for example, is 0x32.
            Axis8_Enable_Obj = new OutBitPort(this, "Axis8_Enable_Obj", -1, -1, 0x30);

            Axis9_Enable_Obj = new OutBitPort(this, "Axis9_Enable_Obj", -1, -1, 0x31);

            Axis10_Enable_Obj = new OutBitPort(this, "Axis10_Enable_Obj", -1, -1, 0x32);

            Axis11_Enable_Obj = new OutBitPort(this, "Axis11_Enable_Obj", -1, -1, 0x33);

            Axis12_Enable_Obj = new OutBitPort(this, "Axis12_Enable_Obj", -1, -1, 0x34);

            Axis13_Enable_Obj = new OutBitPort(this, "Axis13_Enable_Obj", -1, -1, 0x35);

            Axis14_Enable_Obj = new OutBitPort(this, "Axis14_Enable_Obj", -1, -1, 0x36);

            Axis15_Enable_Obj = new OutBitPort(this, "Axis15_Enable_Obj", -1, -1, 0x37);
            #endregion 初始化轴使能(OutBit)

            #region 初始化输出端口1(OutBit)

            // On bits for axes 0 to 7 sit at 0x18 + n, directly after the enable bits. Axes 8 to
            // 15 use 0x38 + (n - 8) below.
            Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, -1, 0x18);

            Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, -1, 0x19);

            Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, -1, 0x1A);

            Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, -1, 0x1B);

            Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, -1, 0x1C);

            Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, -1, 0x1D);

            Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, -1, 0x1E);

            Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, -1, 0x1F);

            // The second on-bit block starts at 0x38, directly after the second enable block ends
            // at 0x37.
            Axis8_On_Obj = new OutBitPort(this, "Axis8_On_Obj", -1, -1, 0x38);

            Axis9_On_Obj = new OutBitPort(this, "Axis9_On_Obj", -1, -1, 0x39);

            Axis10_On_Obj = new OutBitPort(this, "Axis10_On_Obj", -1, -1, 0x3A);

            Axis11_On_Obj = new OutBitPort(this, "Axis11_On_Obj", -1, -1, 0x3B);

            Axis12_On_Obj = new OutBitPort(this, "Axis12_On_Obj", -1, -1, 0x3C);

            Axis13_On_Obj = new OutBitPort(this, "Axis13_On_Obj", -1, -1, 0x3D);

            Axis14_On_Obj = new OutBitPort(this, "Axis14_On_Obj", -1, -1, 0x3E);

            Axis15_On_Obj = new OutBitPort(this, "Axis15_On_Obj", -1, -1, 0x3F);
          
            #endregion 初始化输出端口1(OutBit)

            #region 初始化数字输出端口1(OutBit)

            // General output Yn uses first argument 0x50 + n, second argument 0x2C + n and slot
            // 0x28 + n. Y07, for example, gives 0x57, 0x33 and 0x2F.
            Y00_Obj = new OutBitPort(this, "Y00_Obj", 0x50, 0x2C, 0x28);

            Y01_Obj = new OutBitPort(this, "Y01_Obj", 0x51, 0x2D, 0x29);

            Y02_Obj = new OutBitPort(this, "Y02_Obj", 0x52, 0x2E, 0x2A);

            Y03_Obj = new OutBitPort(this, "Y03_Obj", 0x53, 0x2F, 0x2B);

            Y04_Obj = new OutBitPort(this, "Y04_Obj", 0x54, 0x30, 0x2C);

            Y05_Obj = new OutBitPort(this, "Y05_Obj", 0x55, 0x31, 0x2D);

            Y06_Obj = new OutBitPort(this, "Y06_Obj", 0x56, 0x32, 0x2E);

            Y07_Obj = new OutBitPort(this, "Y07_Obj", 0x57, 0x33, 0x2F);
            #endregion 初始化数字输出端口1(OutBit)

            #region 初始化输出同步端口2(OutBit)

            // Hidden synchronous output SYn uses first argument 0x40 + n and slot n. Its second
            // argument is 0x10 + n only for SY00 to SY09.
            SY00_Obj = new OutBitPort(this, "SY00_Obj", 0x40, 0x10, 0x00);

            SY01_Obj = new OutBitPort(this, "SY01_Obj", 0x41, 0x11, 0x01);

            SY02_Obj = new OutBitPort(this, "SY02_Obj", 0x42, 0x12, 0x02);

            SY03_Obj = new OutBitPort(this, "SY03_Obj", 0x43, 0x13, 0x03);

            SY04_Obj = new OutBitPort(this, "SY04_Obj", 0x44, 0x14, 0x04);

            SY05_Obj = new OutBitPort(this, "SY05_Obj", 0x45, 0x15, 0x05);

            SY06_Obj = new OutBitPort(this, "SY06_Obj", 0x46, 0x16, 0x06);

            SY07_Obj = new OutBitPort(this, "SY07_Obj", 0x47, 0x17, 0x07);

            SY08_Obj = new OutBitPort(this, "SY08_Obj", 0x48, 0x18, 0x08);

            SY09_Obj = new OutBitPort(this, "SY09_Obj", 0x49, 0x19, 0x09);

            // From SY10 onward the second argument is -1, so only the first ten synchronous
            // outputs carry that number.
            SY10_Obj = new OutBitPort(this, "SY10_Obj", 0x4A, -1, 0x0A);

            SY11_Obj = new OutBitPort(this, "SY11_Obj", 0x4B, -1, 0x0B);

            SY12_Obj = new OutBitPort(this, "SY12_Obj", 0x4C, -1, 0x0C);

            SY13_Obj = new OutBitPort(this, "SY13_Obj", 0x4D, -1, 0x0D);

            SY14_Obj = new OutBitPort(this, "SY14_Obj", 0x4E, -1, 0x0E);

            SY15_Obj = new OutBitPort(this, "SY15_Obj", 0x4F, -1, 0x0F);

            #endregion 输出同步端口2(OutBit)

            #region 初始化//报警复位(OutBit)

            // Alarm-reset bits for axes 0 to 7 sit at slots 0x20 to 0x27, between the on bits and
            // the Y outputs.
            Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, -1, 0x20);

            Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, -1, 0x21);

            Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, -1, 0x22);

            Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, -1, 0x23);

            Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, -1, 0x24);

            Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, -1, 0x25);

            Axis6_AlarmReset_Obj = new OutBitPort(this, "Axis6_AlarmReset_Obj", -1, -1, 0x26);

            Axis7_AlarmReset_Obj = new OutBitPort(this, "Axis7_AlarmReset_Obj", -1, -1, 0x27);

            // Alarm-reset bits for axes 8 to 15 continue at 0x40 + (n - 8), right after the second
            // on-bit block.
            Axis8_AlarmReset_Obj = new OutBitPort(this, "Axis8_AlarmReset_Obj", -1, -1, 0x40);

            Axis9_AlarmReset_Obj = new OutBitPort(this, "Axis9_AlarmReset_Obj", -1, -1, 0x41);

            Axis10_AlarmReset_Obj = new OutBitPort(this, "Axis10_AlarmReset_Obj", -1, -1, 0x42);

            Axis11_AlarmReset_Obj = new OutBitPort(this, "Axis11_AlarmReset_Obj", -1, -1, 0x43);

            Axis12_AlarmReset_Obj = new OutBitPort(this, "Axis12_AlarmReset_Obj", -1, -1, 0x44);

            Axis13_AlarmReset_Obj = new OutBitPort(this, "Axis13_AlarmReset_Obj", -1, -1, 0x45);

            Axis14_AlarmReset_Obj = new OutBitPort(this, "Axis14_AlarmReset_Obj", -1, -1, 0x46);

            Axis15_AlarmReset_Obj = new OutBitPort(this, "Axis15_AlarmReset_Obj", -1, -1, 0x47);

            #endregion 初始化//报警复位(OutBit)

            #region 初始化HoldEnable(OutBit)

            // Hold-enable bits for all sixteen axes sit at 0x48 + n, ending with Axis15 at 0x57.
            // The output map then runs without gaps from 0x00 to 0x57, each slot used once:
            // 0x00-0x0F SY, 0x10-0x17 enable, 0x18-0x1F on, 0x20-0x27 alarm reset, 0x28-0x2F Y,
            // 0x30-0x47 the axis 8 to 15 blocks, 0x48-0x57 here.
            Axis0_HoldEnable_Obj = new OutBitPort(this, "Axis0_HoldEnable_Obj", -1, -1, 0x48);

            Axis1_HoldEnable_Obj = new OutBitPort(this, "Axis1_HoldEnable_Obj", -1, -1, 0x49);

            Axis2_HoldEnable_Obj = new OutBitPort(this, "Axis2_HoldEnable_Obj", -1, -1, 0x4A);

            Axis3_HoldEnable_Obj = new OutBitPort(this, "Axis3_HoldEnable_Obj", -1, -1, 0x4B);

            Axis4_HoldEnable_Obj = new OutBitPort(this, "Axis4_HoldEnable_Obj", -1, -1, 0x4C);

            Axis5_HoldEnable_Obj = new OutBitPort(this, "Axis5_HoldEnable_Obj", -1, -1, 0x4D);

            Axis6_HoldEnable_Obj = new OutBitPort(this, "Axis6_HoldEnable_Obj", -1, -1, 0x4E);

            Axis7_HoldEnable_Obj = new OutBitPort(this, "Axis7_HoldEnable_Obj", -1, -1, 0x4f);

            Axis8_HoldEnable_Obj = new OutBitPort(this, "Axis8_HoldEnable_Obj", -1, -1, 0x50);

            Axis9_HoldEnable_Obj = new OutBitPort(this, "Axis9_HoldEnable_Obj", -1, -1, 0x51);

            Axis10_HoldEnable_Obj = new OutBitPort(this, "Axis10_HoldEnable_Obj", -1, -1, 0x52);

            Axis11_HoldEnable_Obj = new OutBitPort(this, "Axis11_HoldEnable_Obj", -1, -1, 0x53);

            Axis12_HoldEnable_Obj = new OutBitPort(this, "Axis12_HoldEnable_Obj", -1, -1, 0x54);

            Axis13_HoldEnable_Obj = new OutBitPort(this, "Axis13_HoldEnable_Obj", -1, -1, 0x55);

            Axis14_HoldEnable_Obj = new OutBitPort(this, "Axis14_HoldEnable_Obj", -1, -1, 0x56);

            Axis15_HoldEnable_Obj = new OutBitPort(this, "Axis15_HoldEnable_Obj", -1, -1, 0x57);

            #endregion 初始化HoldEnable(OutBit)

            #region 初始化模拟输入口对象定义(INPAO)

            // Across the four analog inputs the first argument counts 0 to 3. Each second argument
            // equals the previous second plus the previous third: 0x5 + 1 = 0x6, 0x6 + 4 = 0xA,
            // 0xA + 1 = 0xB. Changing one port's third argument therefore shifts the second
            // argument the next port should use. The top value 255 is the largest unsigned
            // one-byte value.
            DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", 0x0, 0x5, 1, false, 0, 0, 0, 255);

            // The third argument is 4, and the top value 4294967295 is the largest unsigned 32-bit
            // number. Values above 2147483647 turn negative only when Handwheel_PulseCount casts
            // them to int.
            Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 0x1, 0x6, 4, false, 0, 0, 0, 4294967295.0);

            // The analog ratio and the axis number below are both one-byte inputs with the top
            // value 10.
            Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 0x2, 0xA, 1, false, 0, 0, 0, 10);

            Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 0x3, 0xB, 1, false, 0, 0, 0, 10);

            #endregion 初始化模拟输入口对象定义(INPAO)

            // The single analog output passes 0x6 and 2 in the positions where the inputs pass
            // their second and third arguments, and ends with 0 and 10.
            AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0x0, 0x6, 2, false, 0, 10);

            #region 增加控制器软逻辑子项并注册成员变量，实例化对象
            
            // Each sub-item is built with this controller and then passed to Add, in this order:
            // DrillTap, HoldTime, LambdaPlc, Latch, LDFlyCut, PortConfig, SendTotalPulse. Every
            // port property is assigned before the first sub-item is built, so a sub-item
            // constructor finds them all non-null.
            this.DrillTap = new DrillTap(this);
            this.Add(this.DrillTap);

            this.HoldTime = new HoldTime(this);
            this.Add(this.HoldTime);

            this.LambdaPlc = new LambdaPLC(this);
            // LambdaPlc is written without this. but refers to the same field that was just
            // assigned.
            this.Add(LambdaPlc);

            this.Latch = new Latch(this);
            this.Add(this.Latch);

            this.LDFlyCut = new LDFlyCut(this);
            this.Add(this.LDFlyCut);

            // PortConfig is the only sub-item given an extra argument, the literal 100.
            this.PortConfig = new PortConfig(this, 100);
            this.Add(this.PortConfig);

            this.SendTotalPulse = new SendTotalPulse(this);
            this.Add(this.SendTotalPulse);

            #endregion
        }
         
        /// <summary>
        /// Returns an offset from the base-class PortOffset map, or -1. The name must match a
        /// public property of the runtime type, case-sensitively, and start with X or Y; the lookup
        /// then uses the name plus _Obj. "Y03" looks up "Y03_Obj". "SX01" and "Axis0_Enable" pass
        /// the property check but return -1 because of their prefix, and "x03" fails the property
        /// check. A null name makes GetProperty throw ArgumentNullException.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // The property check uses the short wrapper name. A name with no property on this type
            // returns -1 before any map lookup.
            if (GetType().GetProperty(portName) == null)
            {
                return -1;
            }

            // Only names that start with X or Y reach the map. SX and SY ports are bit ports too
            // but never get an offset here, because they start with S.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                string absPortName = portName + "_Obj";
                // ContainsKey is checked before indexing because the Dictionary indexer throws
                // KeyNotFoundException for a missing key. An X or Y name missing from the map
                // falls through to -1, just like an unknown name.
                if (PortOffset.ContainsKey(absPortName))
                {
                    return PortOffset[absPortName];
                }
            }
            return -1;
        }

        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                // The dictionary is built on the first read and kept in the static field from then
                // on, so every instance shares the same two entries.
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    // These bases equal the slots of X00_Obj and Y00_Obj, so adding a decimal
                    // index gives that port's slot. X plus 10 gives 0x3A, the slot of X10, and Y
                    // plus 7 gives 0x2F, the slot of Y07.
                    portPrefixBases.Add("X", 0x30);
                    portPrefixBases.Add("Y", 0x28);
                }
                return portPrefixBases;
            }
        }

        #region 控制器锁定功能
        /// <summary>
        /// Sets a bit port's Emulate value from a state. The port is found by its exact property
        /// name, which must be the _Obj name such as "X05_Obj". The short name "X05" names a bool
        /// property, and casting its boxed value to BitPort throws. EMULATE_NULL stores null,
        /// EMULATE_ON stores true, and any other state stores false.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                // If no property has that name, GetProperty returns null and the GetValue call
                // throws NullReferenceException. The catch below turns that into the wrapped
                // exception.
                BitPort bitPort = (BitPort) GetType().GetProperty(port).GetValue(this, null);
                if (EMULATE_STATE.EMULATE_NULL == emulate)
                {
                    bitPort.Emulate = null;
                }
                else
                {
                    // Every non-null state other than EMULATE_ON compares unequal here, so each of
                    // them stores false.
                    bitPort.Emulate = (emulate == EMULATE_STATE.EMULATE_ON);
                }
            }
            catch (Exception ex)
            {
                // Every failure, whether a missing property, a value of the wrong type or an
                // exception from the Emulate setter, is rethrown as a plain Exception. Its message
                // is a fixed prefix, the port name, then the caught exception's message. The
                // caught exception itself is not attached as InnerException, so its type and stack
                // trace are lost.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }

        /// <summary>
        /// Unlike SetPortEmulate, this method takes the short name and appends _Obj itself, so
        /// "Y03" resolves Y03_Obj. Passing "Y03_Obj" looks for Y03_Obj_Obj, which this class does
        /// not declare, and ends in the wrapped exception.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // GetType() returns the runtime type, so a property declared by a subclass is
                // found as well as the ones declared here.
                return (BitPort)GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception ex)
            {
                // A missing property or a failed cast is wrapped exactly as in SetPortEmulate,
                // with the same message prefix and no InnerException.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }
        #endregion
    }
}
