/*
 * Exposes one bus controller to the rest of the program as a large set of named ports: digital
 * inputs and outputs, per-axis status and command bits, and a few analog values. Each bit has a
 * port object property ending in _Obj and a Boolean property that reads that object's Value, and
 * for outputs also writes it, so callers can use either the object or the plain value. The
 * constructor must finish before any Boolean property is read, because it creates every port
 * object with fixed numeric arguments and then creates and adds seven service objects.
 * Reflection-based methods at the end find ports by property name to report offsets, set emulation
 * or return the port object.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// The arguments are, in order: the short name LD21E, an assembly file name, the
    /// namespace-qualified type name, ControllerType.Controller, a Chinese and an English display
    /// name, and a final true flag. The third string spells out Bravevia.MotionControl.LD21E
    /// literally, so renaming the class or its namespace leaves that string on the old name unless
    /// it is edited too.
    /// </summary>
    [ControllerSubClass("LD21E", "Lambda.dll", "Bravevia.MotionControl.LD21E", ControllerType.Controller, "朗达控制器", "Lambda  Controller", true)]
    public class LD21E : Controller
    {
        #region .:: Port ::.
        #region .:: Input Port ::.
        /// <summary>
        /// Every SX input carries the flags (true, true, false) with IsVisibility false. The X
        /// inputs share the same three flags but are visible, the handwheel bits use (false, true,
        /// false), and the alarm, zero and hold-state bits use all false. Copy the matching group's
        /// pattern when adding a port to a group.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX00_Obj { get; private set; }
        /// <summary>
        /// Value-level view of SX00_Obj. The getter forwards to the port object on each read and
        /// keeps no copy in this class, so it throws NullReferenceException if it is read before
        /// the constructor has assigned SX00_Obj.
        /// </summary>
        public Boolean SX00
        {
            get { return SX00_Obj.Value; }
            // The private setter has an empty body. An assignment made inside this class compiles
            // but stores nothing, so the Boolean only changes through the port object, and code
            // outside the class cannot reach the setter at all.
            private set { }
        }

        /// <summary>
        /// In the constructor, SX01_Obj gets fifth argument 1, attribute slot m_pInPortAttributes +
        /// 1 and fourth argument 18. Across the SX group the fourth argument is always the port's
        /// number plus 17: SX00 gets 17 and SX15 gets 32.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX01_Obj { get; private set; }
        public Boolean SX01
        {
            get { return SX01_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX02_Obj { get; private set; }
        public Boolean SX02
        {
            get { return SX02_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX03_Obj { get; private set; }
        public Boolean SX03
        {
            get { return SX03_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX04_Obj { get; private set; }
        public Boolean SX04
        {
            get { return SX04_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX05_Obj { get; private set; }
        public Boolean SX05
        {
            get { return SX05_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX06_Obj { get; private set; }
        public Boolean SX06
        {
            get { return SX06_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// SX00 through SX15 all pass -1 as the third constructor argument. SX07, for example, is
        /// built with (-1, 24, 7).
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX07_Obj { get; private set; }
        public Boolean SX07
        {
            get { return SX07_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX08_Obj { get; private set; }
        public Boolean SX08
        {
            get { return SX08_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX09_Obj { get; private set; }
        public Boolean SX09
        {
            get { return SX09_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX10_Obj { get; private set; }
        public Boolean SX10
        {
            get { return SX10_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX11_Obj { get; private set; }
        public Boolean SX11
        {
            get { return SX11_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX12_Obj { get; private set; }
        public Boolean SX12
        {
            get { return SX12_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX13_Obj { get; private set; }
        public Boolean SX13
        {
            get { return SX13_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX14_Obj { get; private set; }
        public Boolean SX14
        {
            get { return SX14_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// SX15 closes the SX block at fifth argument 15 and fourth argument 32. The handwheel bits
        /// continue the same fifth-argument numbering at 16.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX15_Obj { get; private set; }
        public Boolean SX15
        {
            get { return SX15_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// The handwheel ratio and axis bits are visible like the X inputs, but their first flag is
        /// false where the X inputs' first flag is true.
        /// </summary>
        [BitPortAttr(false,  true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }
        /// <summary>
        /// Handwheel_Ratio0_Obj is built with third argument 0, fourth argument -1 and fifth
        /// argument 16, which makes it the first port after the sixteen SX inputs in the
        /// fifth-argument numbering.
        /// </summary>
        public Boolean Handwheel_Ratio0
        {
            get { return Handwheel_Ratio0_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio1_Obj { get; private set; }
        public Boolean Handwheel_Ratio1
        {
            get { return Handwheel_Ratio1_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Handwheel_Ratio2 is the last ratio bit with a non-negative third argument (2). Ratio3
        /// through Ratio7 pass -1 for both the third and the fourth argument.
        /// </summary>
        [BitPortAttr(false,  true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio2_Obj { get; private set; }
        public Boolean Handwheel_Ratio2
        {
            get { return Handwheel_Ratio2_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Handwheel_Ratio3_Obj is created with (-1, -1, 19), so neither of the first two numeric
        /// arguments is set, unlike Ratio0 to Ratio2.
        /// </summary>
        [BitPortAttr(false,  true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio3_Obj { get; private set; }
        public Boolean Handwheel_Ratio3
        {
            get { return Handwheel_Ratio3_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio4_Obj { get; private set; }
        public Boolean Handwheel_Ratio4
        {
            get { return Handwheel_Ratio4_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio5_Obj { get; private set; }
        public Boolean Handwheel_Ratio5
        {
            get { return Handwheel_Ratio5_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio6_Obj { get; private set; }
        public Boolean Handwheel_Ratio6
        {
            get { return Handwheel_Ratio6_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Ratio7 takes fifth argument 23, which leaves 24 to 31 for the eight Handwheel_Axis bits.
        /// </summary>
        [BitPortAttr(false,  true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio7_Obj { get; private set; }
        public Boolean Handwheel_Ratio7
        {
            get { return Handwheel_Ratio7_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Handwheel_Axis0_Obj uses third argument 8, and Axis1 and Axis2 follow with 9 and 10.
        /// </summary>
        [BitPortAttr(false,  true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }
        public Boolean Handwheel_Axis0
        {
            get { return Handwheel_Axis0_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis1_Obj { get; private set; }
        public Boolean Handwheel_Axis1
        {
            get { return Handwheel_Axis1_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis2_Obj { get; private set; }
        public Boolean Handwheel_Axis2
        {
            get { return Handwheel_Axis2_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// The third arguments in this group are not in axis order: Axis3 gets 12, Axis4 gets 13
        /// and Axis5 gets 11. Check the constructor rather than assume a running count when
        /// changing them.
        /// </summary>
        [BitPortAttr(false,  true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis3_Obj { get; private set; }
        public Boolean Handwheel_Axis3
        {
            get { return Handwheel_Axis3_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis4_Obj { get; private set; }
        public Boolean Handwheel_Axis4
        {
            get { return Handwheel_Axis4_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Handwheel_Axis5_Obj takes third argument 11, which sits between Axis2 (10) and Axis3
        /// (12) in that numbering.
        /// </summary>
        [BitPortAttr(false,  true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis5_Obj { get; private set; }
        public Boolean Handwheel_Axis5
        {
            get { return Handwheel_Axis5_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis6_Obj { get; private set; }
        public Boolean Handwheel_Axis6
        {
            get { return Handwheel_Axis6_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Handwheel_Axis7_Obj, like Axis6, is built with -1 for both the third and the fourth
        /// argument. Its fifth argument, 31, ends the block of 32 inputs numbered with plain
        /// literals; later inputs are numbered as NUMOF_AXIS plus an offset.
        /// </summary>
        [BitPortAttr(false,  true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis7_Obj { get; private set; }
        public Boolean Handwheel_Axis7
        {
            get { return Handwheel_Axis7_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Alarm, zero and hold-state inputs carry all three flags false and are visible.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis0_Alarm_Obj { get; private set; }
        /// <summary>
        /// Axis0_Alarm_Obj gets third argument 16 and fifth argument NUMOF_AXIS, which is 32. The
        /// alarms for axes 1 to 7 step both values by one, up to 23 and 39.
        /// </summary>
        public Boolean Axis0_Alarm
        {
            get { return Axis0_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis1_Alarm_Obj { get; private set; }
        public Boolean Axis1_Alarm
        {
            get { return Axis1_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis2_Alarm_Obj { get; private set; }
        public Boolean Axis2_Alarm
        {
            get { return Axis2_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis3_Alarm_Obj { get; private set; }
        public Boolean Axis3_Alarm
        {
            get { return Axis3_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis4_Alarm_Obj { get; private set; }
        public Boolean Axis4_Alarm
        {
            get { return Axis4_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis5_Alarm_Obj { get; private set; }
        public Boolean Axis5_Alarm
        {
            get { return Axis5_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis6_Alarm_Obj { get; private set; }
        public Boolean Axis6_Alarm
        {
            get { return Axis6_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis7_Alarm_Obj ends the first alarm block at third argument 23 and fifth argument 39
        /// (32 + 7).
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis7_Alarm_Obj { get; private set; }
        public Boolean Axis7_Alarm
        {
            get { return Axis7_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// The zero bits for axes 0 to 7 continue the third-argument count from the alarms:
        /// Axis0_Zero_Obj gets 24, with fifth argument 40 (32 + 8).
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis0_Zero_Obj { get; private set; }
        public Boolean Axis0_Zero
        {
            get { return Axis0_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis1_Zero_Obj { get; private set; }
        public Boolean Axis1_Zero
        {
            get { return Axis1_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis2_Zero_Obj { get; private set; }
        public Boolean Axis2_Zero
        {
            get { return Axis2_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis3_Zero_Obj { get; private set; }
        public Boolean Axis3_Zero
        {
            get { return Axis3_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis4_Zero_Obj { get; private set; }
        public Boolean Axis4_Zero
        {
            get { return Axis4_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis5_Zero_Obj { get; private set; }
        public Boolean Axis5_Zero
        {
            get { return Axis5_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis6_Zero_Obj { get; private set; }
        public Boolean Axis6_Zero
        {
            get { return Axis6_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis7_Zero_Obj is built with third argument 31 and fifth argument 47 (32 + 15). The next
        /// input, X00, starts at 48.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis7_Zero_Obj { get; private set; }
        public Boolean Axis7_Zero
        {
            get { return Axis7_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// The general-purpose X inputs share the SX flags (true, true, false) but are visible.
        /// </summary>
        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X00_Obj { get; private set; }
        /// <summary>
        /// X00_Obj is built with third argument NUMOF_AXIS = 32, fourth argument 48 + 4 = 52 and
        /// fifth argument NUMOF_AXIS + 16 = 48. For X00 to X31, the third argument is always the
        /// fifth minus 16 and the fourth is the fifth plus 4.
        /// </summary>
        public Boolean X00
        {
            get { return X00_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X01_Obj { get; private set; }
        public Boolean X01
        {
            get { return X01_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X02_Obj { get; private set; }
        public Boolean X02
        {
            get { return X02_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X03_Obj { get; private set; }
        public Boolean X03
        {
            get { return X03_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X04_Obj { get; private set; }
        public Boolean X04
        {
            get { return X04_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X05_Obj { get; private set; }
        public Boolean X05
        {
            get { return X05_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X06_Obj { get; private set; }
        public Boolean X06
        {
            get { return X06_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X07_Obj { get; private set; }
        public Boolean X07
        {
            get { return X07_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X08_Obj { get; private set; }
        public Boolean X08
        {
            get { return X08_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X09_Obj { get; private set; }
        public Boolean X09
        {
            get { return X09_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X10_Obj { get; private set; }
        public Boolean X10
        {
            get { return X10_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X11_Obj { get; private set; }
        public Boolean X11
        {
            get { return X11_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X12_Obj { get; private set; }
        public Boolean X12
        {
            get { return X12_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X13_Obj { get; private set; }
        public Boolean X13
        {
            get { return X13_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// As a worked case, X14_Obj gets third argument 32 + 14 = 46, fourth argument 48 + 18 = 66
        /// and fifth argument 32 + 30 = 62.
        /// </summary>
        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X14_Obj { get; private set; }
        public Boolean X14
        {
            get { return X14_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X15_Obj { get; private set; }
        public Boolean X15
        {
            get { return X15_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X16_Obj { get; private set; }
        public Boolean X16
        {
            get { return X16_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X17_Obj { get; private set; }
        public Boolean X17
        {
            get { return X17_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X18_Obj { get; private set; }
        public Boolean X18
        {
            get { return X18_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X19_Obj { get; private set; }
        public Boolean X19
        {
            get { return X19_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X20_Obj { get; private set; }
        public Boolean X20
        {
            get { return X20_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X21_Obj { get; private set; }
        public Boolean X21
        {
            get { return X21_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X22_Obj { get; private set; }
        public Boolean X22
        {
            get { return X22_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X23_Obj { get; private set; }
        public Boolean X23
        {
            get { return X23_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X24_Obj { get; private set; }
        public Boolean X24
        {
            get { return X24_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X25_Obj { get; private set; }
        public Boolean X25
        {
            // X25_Obj is built with (57, 77, 73): 73 − 16 = 57 and 73 + 4 = 77, matching the X
            // block's rule.
            get { return X25_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X26_Obj { get; private set; }
        public Boolean X26
        {
            get { return X26_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// X27_Obj is the last X input whose fourth argument is written as 48 + n (48 + 31 = 79).
        /// </summary>
        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X27_Obj { get; private set; }
        public Boolean X27
        {
            get { return X27_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// X28_Obj writes its fourth argument as the literal 80, the value 48 + 32 would give, so
        /// the count carries on unchanged from X27.
        /// </summary>
        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X28_Obj { get; private set; }
        public Boolean X28
        {
            get { return X28_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X29_Obj { get; private set; }
        public Boolean X29
        {
            get { return X29_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X30_Obj { get; private set; }
        public Boolean X30
        {
            get { return X30_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// X31_Obj closes the first X block at third argument 63, fourth argument 83 and fifth
        /// argument 79 (32 + 47).
        /// </summary>
        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X31_Obj { get; private set; }
        public Boolean X31
        {
            get { return X31_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis8_Alarm_Obj jumps to third argument 112, with fifth argument 80 (32 + 48). The
        /// alarms for axes 8 to 15 take third arguments 112 to 119.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis8_Alarm_Obj { get; private set; }
        public Boolean Axis8_Alarm
        {
            get { return Axis8_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis9_Alarm_Obj { get; private set; }
        public Boolean Axis9_Alarm
        {
            get { return Axis9_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis10_Alarm_Obj { get; private set; }
        public Boolean Axis10_Alarm
        {
            get { return Axis10_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis11_Alarm_Obj { get; private set; }
        public Boolean Axis11_Alarm
        {
            get { return Axis11_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis12_Alarm_Obj { get; private set; }
        public Boolean Axis12_Alarm
        {
            get { return Axis12_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis13_Alarm_Obj { get; private set; }
        public Boolean Axis13_Alarm
        {
            get { return Axis13_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis14_Alarm_Obj { get; private set; }
        public Boolean Axis14_Alarm
        {
            get { return Axis14_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis15_Alarm_Obj { get; private set; }
        public Boolean Axis15_Alarm
        {
            get { return Axis15_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis8_Zero_Obj uses third argument 120 and fifth argument 88. The zero bits for axes 8
        /// to 15 run up to 127 and 95.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis8_Zero_Obj { get; private set; }
        public Boolean Axis8_Zero
        {
            get { return Axis8_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis9_Zero_Obj { get; private set; }
        public Boolean Axis9_Zero
        {
            get { return Axis9_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis10_Zero_Obj { get; private set; }
        public Boolean Axis10_Zero
        {
            get { return Axis10_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis11_Zero_Obj { get; private set; }
        public Boolean Axis11_Zero
        {
            get { return Axis11_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis12_Zero_Obj { get; private set; }
        public Boolean Axis12_Zero
        {
            get { return Axis12_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis13_Zero_Obj { get; private set; }
        public Boolean Axis13_Zero
        {
            get { return Axis13_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis14_Zero_Obj { get; private set; }
        public Boolean Axis14_Zero
        {
            get { return Axis14_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis15_Zero_Obj { get; private set; }
        public Boolean Axis15_Zero
        {
            get { return Axis15_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// X32_Obj starts a second X block with third argument 104, fourth argument 100 and fifth
        /// argument 96 (32 + 64). Here the third argument is the fourth plus 4, the reverse of the
        /// relation used for X00 to X31.
        /// </summary>
        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X32_Obj { get; private set; }
        public Boolean X32
        {
            get { return X32_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X33_Obj { get; private set; }
        public Boolean X33
        {
            get { return X33_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X34_Obj { get; private set; }
        public Boolean X34
        {
            get { return X34_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X35_Obj { get; private set; }
        public Boolean X35
        {
            get { return X35_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X36_Obj { get; private set; }
        public Boolean X36
        {
            get { return X36_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// X37_Obj ends the X inputs at (109, 105, 101). The next input, Axis0_HoldState_Obj,
        /// starts at fifth argument 104, so no input port takes 102 or 103.
        /// </summary>
        [BitPortAttr(true,  true, false, IsVisibility = true)]
        public InBitPort X37_Obj { get; private set; }
        public Boolean X37
        {
            get { return X37_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// The hold-state inputs for all 32 axes pass -1 for both the third and the fourth
        /// argument. Only the fifth argument and the attribute slot differ, running from 104 for
        /// axis 0 to 135 for axis 31.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis0_HoldState_Obj { get; private set; }
        public Boolean Axis0_HoldState
        {
            get { return Axis0_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis1_HoldState_Obj { get; private set; }
        public Boolean Axis1_HoldState
        {
            get { return Axis1_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis2_HoldState_Obj { get; private set; }
        public Boolean Axis2_HoldState
        {
            get { return Axis2_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis3_HoldState_Obj { get; private set; }
        public Boolean Axis3_HoldState
        {
            get { return Axis3_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis4_HoldState_Obj { get; private set; }
        public Boolean Axis4_HoldState
        {
            get { return Axis4_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis5_HoldState_Obj { get; private set; }
        public Boolean Axis5_HoldState
        {
            get { return Axis5_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis6_HoldState_Obj { get; private set; }
        public Boolean Axis6_HoldState
        {
            get { return Axis6_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis7_HoldState_Obj { get; private set; }
        public Boolean Axis7_HoldState
        {
            get { return Axis7_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis8_HoldState_Obj { get; private set; }
        public Boolean Axis8_HoldState
        {
            get { return Axis8_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis9_HoldState_Obj { get; private set; }
        public Boolean Axis9_HoldState
        {
            get { return Axis9_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis10_HoldState_Obj { get; private set; }
        public Boolean Axis10_HoldState
        {
            get { return Axis10_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis11_HoldState_Obj { get; private set; }
        public Boolean Axis11_HoldState
        {
            get { return Axis11_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis12_HoldState_Obj { get; private set; }
        public Boolean Axis12_HoldState
        {
            get { return Axis12_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis13_HoldState_Obj { get; private set; }
        public Boolean Axis13_HoldState
        {
            get { return Axis13_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis14_HoldState_Obj { get; private set; }
        public Boolean Axis14_HoldState
        {
            get { return Axis14_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis15_HoldState_Obj sits at fifth argument 119 (32 + 87). The hold-state bits continue
        /// past axis 15 without a break, whereas the alarm and zero inputs are split into separate
        /// blocks for axes 0–7, 8–15 and 16–31.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis15_HoldState_Obj { get; private set; }
        public Boolean Axis15_HoldState
        {
            get { return Axis15_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis16_HoldState_Obj { get; private set; }
        public Boolean Axis16_HoldState
        {
            get { return Axis16_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis17_HoldState_Obj { get; private set; }
        public Boolean Axis17_HoldState
        {
            get { return Axis17_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis18_HoldState_Obj { get; private set; }
        public Boolean Axis18_HoldState
        {
            get { return Axis18_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis19_HoldState_Obj { get; private set; }
        public Boolean Axis19_HoldState
        {
            get { return Axis19_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis20_HoldState_Obj { get; private set; }
        public Boolean Axis20_HoldState
        {
            get { return Axis20_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis21_HoldState_Obj { get; private set; }
        public Boolean Axis21_HoldState
        {
            get { return Axis21_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis22_HoldState_Obj takes fifth argument 32 + 94 = 126.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis22_HoldState_Obj { get; private set; }
        public Boolean Axis22_HoldState
        {
            get { return Axis22_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis23_HoldState_Obj { get; private set; }
        public Boolean Axis23_HoldState
        {
            get { return Axis23_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis24_HoldState_Obj { get; private set; }
        public Boolean Axis24_HoldState
        {
            get { return Axis24_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis25_HoldState_Obj { get; private set; }
        public Boolean Axis25_HoldState
        {
            get { return Axis25_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis26_HoldState_Obj { get; private set; }
        public Boolean Axis26_HoldState
        {
            get { return Axis26_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis27_HoldState_Obj { get; private set; }
        public Boolean Axis27_HoldState
        {
            get { return Axis27_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis28_HoldState_Obj { get; private set; }
        public Boolean Axis28_HoldState
        {
            get { return Axis28_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis29_HoldState_Obj { get; private set; }
        public Boolean Axis29_HoldState
        {
            get { return Axis29_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis30_HoldState_Obj { get; private set; }
        public Boolean Axis30_HoldState
        {
            get { return Axis30_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis31_HoldState_Obj is the last hold-state bit, at fifth argument 135.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis31_HoldState_Obj { get; private set; }
        public Boolean Axis31_HoldState
        {
            get { return Axis31_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis16_Alarm_Obj continues at fifth argument 136 with third argument 72. The alarms for
        /// axes 16 to 23 take third arguments 72 to 79.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis16_Alarm_Obj { get; private set; }
        public Boolean Axis16_Alarm
        {
            get { return Axis16_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis17_Alarm_Obj { get; private set; }
        public Boolean Axis17_Alarm
        {
            get { return Axis17_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis18_Alarm_Obj { get; private set; }
        public Boolean Axis18_Alarm
        {
            get { return Axis18_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis19_Alarm_Obj { get; private set; }
        public Boolean Axis19_Alarm
        {
            get { return Axis19_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis20_Alarm_Obj { get; private set; }
        public Boolean Axis20_Alarm
        {
            get { return Axis20_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis21_Alarm_Obj { get; private set; }
        public Boolean Axis21_Alarm
        {
            get { return Axis21_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis22_Alarm_Obj { get; private set; }
        public Boolean Axis22_Alarm
        {
            get { return Axis22_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis23_Alarm_Obj is the last alarm bit with a non-negative third argument: 79, with
        /// fifth argument 143.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis23_Alarm_Obj { get; private set; }
        public Boolean Axis23_Alarm
        {
            get { return Axis23_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// The alarm bits for Axis24 to Axis31 are built with -1 for both the third and the fourth
        /// argument. Axis24_Alarm_Obj has fifth argument 144.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis24_Alarm_Obj { get; private set; }
        public Boolean Axis24_Alarm
        {
            get { return Axis24_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis25_Alarm_Obj { get; private set; }
        public Boolean Axis25_Alarm
        {
            get { return Axis25_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis26_Alarm_Obj { get; private set; }
        public Boolean Axis26_Alarm
        {
            get { return Axis26_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis27_Alarm_Obj { get; private set; }
        public Boolean Axis27_Alarm
        {
            get { return Axis27_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis28_Alarm_Obj { get; private set; }
        public Boolean Axis28_Alarm
        {
            get { return Axis28_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis29_Alarm_Obj { get; private set; }
        public Boolean Axis29_Alarm
        {
            get { return Axis29_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis30_Alarm_Obj { get; private set; }
        public Boolean Axis30_Alarm
        {
            get { return Axis30_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis31_Alarm_Obj { get; private set; }
        public Boolean Axis31_Alarm
        {
            get { return Axis31_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis16_Zero_Obj takes third argument 3 and fifth argument 152. The zero bits for axes 16
        /// to 20 use 3 to 7, the values between Handwheel_Ratio2 (2) and Handwheel_Axis0 (8).
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis16_Zero_Obj { get; private set; }
        public Boolean Axis16_Zero
        {
            get { return Axis16_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis17_Zero_Obj { get; private set; }
        public Boolean Axis17_Zero
        {
            get { return Axis17_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis18_Zero_Obj { get; private set; }
        public Boolean Axis18_Zero
        {
            get { return Axis18_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis19_Zero_Obj { get; private set; }
        public Boolean Axis19_Zero
        {
            get { return Axis19_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis20_Zero_Obj { get; private set; }
        public Boolean Axis20_Zero
        {
            get { return Axis20_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis21_Zero_Obj uses third argument 14 and Axis22 uses 15, the two values between
        /// Handwheel_Axis4 (13) and Axis0_Alarm (16).
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis21_Zero_Obj { get; private set; }
        public Boolean Axis21_Zero
        {
            get { return Axis21_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis22_Zero_Obj { get; private set; }
        public Boolean Axis22_Zero
        {
            get { return Axis22_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis23_Zero_Obj takes third argument 110, the value right after X37's 109.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis23_Zero_Obj { get; private set; }
        public Boolean Axis23_Zero
        {
            get { return Axis23_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// The zero bits for axes 24 to 31 pass -1 for both the third and the fourth argument.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis24_Zero_Obj { get; private set; }
        public Boolean Axis24_Zero
        {
            get { return Axis24_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis25_Zero_Obj { get; private set; }
        public Boolean Axis25_Zero
        {
            get { return Axis25_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis26_Zero_Obj { get; private set; }
        public Boolean Axis26_Zero
        {
            get { return Axis26_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis27_Zero_Obj { get; private set; }
        public Boolean Axis27_Zero
        {
            get { return Axis27_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis28_Zero_Obj { get; private set; }
        public Boolean Axis28_Zero
        {
            get { return Axis28_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis29_Zero_Obj { get; private set; }
        public Boolean Axis29_Zero
        {
            get { return Axis29_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis30_Zero_Obj { get; private set; }
        public Boolean Axis30_Zero
        {
            get { return Axis30_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis31_Zero_Obj is the last input bit port, at fifth argument and attribute slot 167 (32
        /// + 135).
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public InBitPort Axis31_Zero_Obj { get; private set; }
        public Boolean Axis31_Zero
        {
            get { return Axis31_Zero_Obj.Value; }
            private set { }
        }

        #endregion
        #region .:: Output Port ::.
        /// <summary>
        /// Output bit ports have all three flags false. The SY outputs are hidden and every other
        /// output is visible. Unlike the inputs, the _Obj property here has a public setter, so
        /// outside code can replace the port object after construction.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = false)]
        public OutBitPort SY00_Obj { get; set; }
        /// <summary>
        /// Writing SY00 sets SY00_Obj.Value and reading returns it. Both throw
        /// NullReferenceException if SY00_Obj has been set to null through its public setter.
        /// </summary>
        public Boolean SY00
        {
            get { return SY00_Obj.Value; }
            // The Boolean setter only forwards to the port object; anything that follows a write
            // is up to OutBitPort.
            set { SY00_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = false)]
        public OutBitPort SY01_Obj { get; set; }
        public Boolean SY01
        {
            get { return SY01_Obj.Value; }
            set { SY01_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = false)]
        public OutBitPort SY02_Obj { get; set; }
        public Boolean SY02
        {
            get { return SY02_Obj.Value; }
            set { SY02_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = false)]
        public OutBitPort SY03_Obj { get; set; }
        public Boolean SY03
        {
            get { return SY03_Obj.Value; }
            set { SY03_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = false)]
        public OutBitPort SY04_Obj { get; set; }
        public Boolean SY04
        {
            get { return SY04_Obj.Value; }
            set { SY04_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = false)]
        public OutBitPort SY05_Obj { get; set; }
        public Boolean SY05
        {
            get { return SY05_Obj.Value; }
            set { SY05_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = false)]
        public OutBitPort SY06_Obj { get; set; }
        public Boolean SY06
        {
            get { return SY06_Obj.Value; }
            set { SY06_Obj.Value = value; }
        }

        /// <summary>
        /// SY07_Obj is the last SY output with a non-negative third argument: NUMOF_AXIS * 2 + 7 =
        /// 71.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = false)]
        public OutBitPort SY07_Obj { get; set; }
        public Boolean SY07
        {
            get { return SY07_Obj.Value; }
            set { SY07_Obj.Value = value; }
        }

        /// <summary>
        /// SY08 to SY15 pass -1 as the third argument but keep a fourth argument of 16 + n, so
        /// SY08_Obj is built with (-1, 24, 8).
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = false)]
        public OutBitPort SY08_Obj { get; set; }
        public Boolean SY08
        {
            get { return SY08_Obj.Value; }
            set { SY08_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = false)]
        public OutBitPort SY09_Obj { get; set; }
        public Boolean SY09
        {
            get { return SY09_Obj.Value; }
            set { SY09_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = false)]
        public OutBitPort SY10_Obj { get; set; }
        public Boolean SY10
        {
            get { return SY10_Obj.Value; }
            set { SY10_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = false)]
        public OutBitPort SY11_Obj { get; set; }
        public Boolean SY11
        {
            get { return SY11_Obj.Value; }
            set { SY11_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = false)]
        public OutBitPort SY12_Obj { get; set; }
        public Boolean SY12
        {
            get { return SY12_Obj.Value; }
            set { SY12_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = false)]
        public OutBitPort SY13_Obj { get; set; }
        public Boolean SY13
        {
            get { return SY13_Obj.Value; }
            set { SY13_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = false)]
        public OutBitPort SY14_Obj { get; set; }
        public Boolean SY14
        {
            get { return SY14_Obj.Value; }
            set { SY14_Obj.Value = value; }
        }

        /// <summary>
        /// SY15_Obj ends the SY block at fourth argument 31 and fifth argument 15.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = false)]
        public OutBitPort SY15_Obj { get; set; }
        public Boolean SY15
        {
            get { return SY15_Obj.Value; }
            set { SY15_Obj.Value = value; }
        }

        /// <summary>
        /// Enable, On and AlarmReset outputs are created with -1 for both the third and the fourth
        /// argument and differ only in the fifth. Axis0_Enable_Obj takes 16.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis0_Enable_Obj { get; set; }
        public Boolean Axis0_Enable
        {
            get { return Axis0_Enable_Obj.Value; }
            set { Axis0_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis1_Enable_Obj { get; set; }
        public Boolean Axis1_Enable
        {
            get { return Axis1_Enable_Obj.Value; }
            set { Axis1_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis2_Enable_Obj { get; set; }
        public Boolean Axis2_Enable
        {
            get { return Axis2_Enable_Obj.Value; }
            set { Axis2_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis3_Enable_Obj { get; set; }
        public Boolean Axis3_Enable
        {
            get { return Axis3_Enable_Obj.Value; }
            set { Axis3_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis4_Enable_Obj { get; set; }
        public Boolean Axis4_Enable
        {
            get { return Axis4_Enable_Obj.Value; }
            set { Axis4_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis5_Enable_Obj { get; set; }
        public Boolean Axis5_Enable
        {
            get { return Axis5_Enable_Obj.Value; }
            set { Axis5_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis6_Enable_Obj { get; set; }
        public Boolean Axis6_Enable
        {
            get { return Axis6_Enable_Obj.Value; }
            set { Axis6_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis7_Enable_Obj { get; set; }
        public Boolean Axis7_Enable
        {
            get { return Axis7_Enable_Obj.Value; }
            set { Axis7_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis0_On_Obj takes fifth argument 24, after the eight enable outputs at 16 to 23.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis0_On_Obj { get; set; }
        public Boolean Axis0_On
        {
            get { return Axis0_On_Obj.Value; }
            set { Axis0_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis1_On_Obj { get; set; }
        public Boolean Axis1_On
        {
            get { return Axis1_On_Obj.Value; }
            set { Axis1_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis2_On_Obj { get; set; }
        public Boolean Axis2_On
        {
            get { return Axis2_On_Obj.Value; }
            set { Axis2_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis3_On_Obj { get; set; }
        public Boolean Axis3_On
        {
            get { return Axis3_On_Obj.Value; }
            set { Axis3_On_Obj.Value = value; }
        }

        /// <summary>
        /// Axis4_On_Obj takes fifth argument 28.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis4_On_Obj { get; set; }
        public Boolean Axis4_On
        {
            get { return Axis4_On_Obj.Value; }
            set { Axis4_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis5_On_Obj { get; set; }
        public Boolean Axis5_On
        {
            get { return Axis5_On_Obj.Value; }
            set { Axis5_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis6_On_Obj { get; set; }
        public Boolean Axis6_On
        {
            get { return Axis6_On_Obj.Value; }
            set { Axis6_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis7_On_Obj { get; set; }
        public Boolean Axis7_On
        {
            get { return Axis7_On_Obj.Value; }
            set { Axis7_On_Obj.Value = value; }
        }

        /// <summary>
        /// Axis0_AlarmReset_Obj takes fifth argument NUMOF_AXIS = 32. It is the first output whose
        /// fifth argument is written relative to NUMOF_AXIS.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis0_AlarmReset_Obj { get; set; }
        public Boolean Axis0_AlarmReset
        {
            get { return Axis0_AlarmReset_Obj.Value; }
            set { Axis0_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis1_AlarmReset_Obj { get; set; }
        public Boolean Axis1_AlarmReset
        {
            get { return Axis1_AlarmReset_Obj.Value; }
            set { Axis1_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis2_AlarmReset_Obj { get; set; }
        public Boolean Axis2_AlarmReset
        {
            get { return Axis2_AlarmReset_Obj.Value; }
            set { Axis2_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis3_AlarmReset_Obj { get; set; }
        public Boolean Axis3_AlarmReset
        {
            get { return Axis3_AlarmReset_Obj.Value; }
            set { Axis3_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// Axis4_AlarmReset_Obj takes fifth argument 32 + 4 = 36.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis4_AlarmReset_Obj { get; set; }
        public Boolean Axis4_AlarmReset
        {
            get { return Axis4_AlarmReset_Obj.Value; }
            set { Axis4_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis5_AlarmReset_Obj { get; set; }
        public Boolean Axis5_AlarmReset
        {
            get { return Axis5_AlarmReset_Obj.Value; }
            set { Axis5_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis6_AlarmReset_Obj { get; set; }
        public Boolean Axis6_AlarmReset
        {
            get { return Axis6_AlarmReset_Obj.Value; }
            set { Axis6_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis7_AlarmReset_Obj { get; set; }
        public Boolean Axis7_AlarmReset
        {
            get { return Axis7_AlarmReset_Obj.Value; }
            set { Axis7_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// Y00_Obj is built with third argument NUMOF_AXIS * 2 + 16 = 80, fourth argument 44 and
        /// fifth argument NUMOF_AXIS + 8 = 40.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Y00_Obj { get; set; }
        public Boolean Y00
        {
            get { return Y00_Obj.Value; }
            set { Y00_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Y01_Obj { get; set; }
        public Boolean Y01
        {
            get { return Y01_Obj.Value; }
            set { Y01_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Y02_Obj { get; set; }
        public Boolean Y02
        {
            get { return Y02_Obj.Value; }
            set { Y02_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Y03_Obj { get; set; }
        public Boolean Y03
        {
            get { return Y03_Obj.Value; }
            set { Y03_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Y04_Obj { get; set; }
        public Boolean Y04
        {
            get { return Y04_Obj.Value; }
            set { Y04_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Y05_Obj { get; set; }
        public Boolean Y05
        {
            get { return Y05_Obj.Value; }
            set { Y05_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Y06_Obj { get; set; }
        public Boolean Y06
        {
            get { return Y06_Obj.Value; }
            set { Y06_Obj.Value = value; }
        }

        /// <summary>
        /// Y07_Obj is built with (87, 51, 47). Its third argument continues from SY07's 71 but
        /// skips 72 to 79.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Y07_Obj { get; set; }
        public Boolean Y07
        {
            get { return Y07_Obj.Value; }
            set { Y07_Obj.Value = value; }
        }

        /// <summary>
        /// Axis8_Enable_Obj takes fifth argument 48 (32 + 16). The enables for axes 8 to 15 use 48
        /// to 55.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis8_Enable_Obj { get; set; }
        public Boolean Axis8_Enable
        {
            get { return Axis8_Enable_Obj.Value; }
            set { Axis8_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis9_Enable_Obj { get; set; }
        public Boolean Axis9_Enable
        {
            get { return Axis9_Enable_Obj.Value; }
            set { Axis9_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis10_Enable_Obj { get; set; }
        public Boolean Axis10_Enable
        {
            get { return Axis10_Enable_Obj.Value; }
            set { Axis10_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis11_Enable_Obj { get; set; }
        public Boolean Axis11_Enable
        {
            get { return Axis11_Enable_Obj.Value; }
            set { Axis11_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis12_Enable_Obj { get; set; }
        public Boolean Axis12_Enable
        {
            get { return Axis12_Enable_Obj.Value; }
            set { Axis12_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis13_Enable_Obj { get; set; }
        public Boolean Axis13_Enable
        {
            get { return Axis13_Enable_Obj.Value; }
            set { Axis13_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis14_Enable_Obj { get; set; }
        public Boolean Axis14_Enable
        {
            get { return Axis14_Enable_Obj.Value; }
            set { Axis14_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis15_Enable_Obj { get; set; }
        public Boolean Axis15_Enable
        {
            get { return Axis15_Enable_Obj.Value; }
            set { Axis15_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis8_On_Obj takes fifth argument 56. The On bits for axes 8 to 15 use 56 to 63.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis8_On_Obj { get; set; }
        public Boolean Axis8_On
        {
            get { return Axis8_On_Obj.Value; }
            set { Axis8_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis9_On_Obj { get; set; }
        public Boolean Axis9_On
        {
            get { return Axis9_On_Obj.Value; }
            set { Axis9_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis10_On_Obj { get; set; }
        public Boolean Axis10_On
        {
            get { return Axis10_On_Obj.Value; }
            set { Axis10_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis11_On_Obj { get; set; }
        public Boolean Axis11_On
        {
            get { return Axis11_On_Obj.Value; }
            set { Axis11_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis12_On_Obj { get; set; }
        public Boolean Axis12_On
        {
            get { return Axis12_On_Obj.Value; }
            set { Axis12_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis13_On_Obj { get; set; }
        public Boolean Axis13_On
        {
            get { return Axis13_On_Obj.Value; }
            set { Axis13_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis14_On_Obj { get; set; }
        public Boolean Axis14_On
        {
            get { return Axis14_On_Obj.Value; }
            set { Axis14_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis15_On_Obj { get; set; }
        public Boolean Axis15_On
        {
            get { return Axis15_On_Obj.Value; }
            set { Axis15_On_Obj.Value = value; }
        }

        /// <summary>
        /// Axis8_AlarmReset_Obj takes fifth argument 64. The resets for axes 8 to 15 use 64 to 71.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis8_AlarmReset_Obj { get; set; }
        public Boolean Axis8_AlarmReset
        {
            get { return Axis8_AlarmReset_Obj.Value; }
            set { Axis8_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis9_AlarmReset_Obj { get; set; }
        public Boolean Axis9_AlarmReset
        {
            get { return Axis9_AlarmReset_Obj.Value; }
            set { Axis9_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis10_AlarmReset_Obj { get; set; }
        public Boolean Axis10_AlarmReset
        {
            get { return Axis10_AlarmReset_Obj.Value; }
            set { Axis10_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis11_AlarmReset_Obj { get; set; }
        public Boolean Axis11_AlarmReset
        {
            get { return Axis11_AlarmReset_Obj.Value; }
            set { Axis11_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// Axis12_AlarmReset_Obj takes fifth argument 32 + 36 = 68.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis12_AlarmReset_Obj { get; set; }
        public Boolean Axis12_AlarmReset
        {
            get { return Axis12_AlarmReset_Obj.Value; }
            set { Axis12_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis13_AlarmReset_Obj { get; set; }
        public Boolean Axis13_AlarmReset
        {
            get { return Axis13_AlarmReset_Obj.Value; }
            set { Axis13_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis14_AlarmReset_Obj { get; set; }
        public Boolean Axis14_AlarmReset
        {
            get { return Axis14_AlarmReset_Obj.Value; }
            set { Axis14_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis15_AlarmReset_Obj { get; set; }
        public Boolean Axis15_AlarmReset
        {
            get { return Axis15_AlarmReset_Obj.Value; }
            set { Axis15_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// Y08_Obj is built with (88, 52, 72). Its third argument follows Y07's 87 and its fourth
        /// follows Y07's 51.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Y08_Obj { get; set; }
        public Boolean Y08
        {
            get { return Y08_Obj.Value; }
            set { Y08_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Y09_Obj { get; set; }
        public Boolean Y09
        {
            get { return Y09_Obj.Value; }
            set { Y09_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Y10_Obj { get; set; }
        public Boolean Y10
        {
            get { return Y10_Obj.Value; }
            set { Y10_Obj.Value = value; }
        }

        /// <summary>
        /// Y11_Obj is built with (91, 55, 75): 64 + 27 = 91 and 32 + 43 = 75.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Y11_Obj { get; set; }
        public Boolean Y11
        {
            get { return Y11_Obj.Value; }
            set { Y11_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Y12_Obj { get; set; }
        public Boolean Y12
        {
            get { return Y12_Obj.Value; }
            set { Y12_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Y13_Obj { get; set; }
        public Boolean Y13
        {
            get { return Y13_Obj.Value; }
            set { Y13_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Y14_Obj { get; set; }
        public Boolean Y14
        {
            get { return Y14_Obj.Value; }
            set { Y14_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Y15_Obj { get; set; }
        public Boolean Y15
        {
            get { return Y15_Obj.Value; }
            set { Y15_Obj.Value = value; }
        }

        /// <summary>
        /// Y16_Obj's fourth argument is 84, not the 60 that would follow Y15's 59. Its third
        /// argument, 96, still follows Y15's 95.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Y16_Obj { get; set; }
        public Boolean Y16
        {
            get { return Y16_Obj.Value; }
            set { Y16_Obj.Value = value; }
        }

        /// <summary>
        /// Y17_Obj, built with (97, 85, 81), is the last general output. The next output,
        /// Axis0_HoldEnable_Obj, starts at fifth argument 88, so no output port takes 82 to 87.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Y17_Obj { get; set; }
        public Boolean Y17
        {
            get { return Y17_Obj.Value; }
            set { Y17_Obj.Value = value; }
        }

        /// <summary>
        /// The hold-enable outputs for all 32 axes pass -1 for both the third and the fourth
        /// argument. Axis0_HoldEnable_Obj takes fifth argument 88.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis0_HoldEnable_Obj { get; set; }
        public Boolean Axis0_HoldEnable
        {
            get { return Axis0_HoldEnable_Obj.Value; }
            set { Axis0_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis1_HoldEnable_Obj { get; set; }
        public Boolean Axis1_HoldEnable
        {
            get { return Axis1_HoldEnable_Obj.Value; }
            set { Axis1_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis2_HoldEnable_Obj { get; set; }
        public Boolean Axis2_HoldEnable
        {
            get { return Axis2_HoldEnable_Obj.Value; }
            set { Axis2_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis3_HoldEnable_Obj { get; set; }
        public Boolean Axis3_HoldEnable
        {
            get { return Axis3_HoldEnable_Obj.Value; }
            set { Axis3_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis4_HoldEnable_Obj { get; set; }
        public Boolean Axis4_HoldEnable
        {
            get { return Axis4_HoldEnable_Obj.Value; }
            set { Axis4_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis5_HoldEnable_Obj { get; set; }
        public Boolean Axis5_HoldEnable
        {
            get { return Axis5_HoldEnable_Obj.Value; }
            set { Axis5_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis6_HoldEnable_Obj { get; set; }
        public Boolean Axis6_HoldEnable
        {
            get { return Axis6_HoldEnable_Obj.Value; }
            set { Axis6_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis7_HoldEnable_Obj { get; set; }
        public Boolean Axis7_HoldEnable
        {
            get { return Axis7_HoldEnable_Obj.Value; }
            set { Axis7_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis8_HoldEnable_Obj { get; set; }
        public Boolean Axis8_HoldEnable
        {
            get { return Axis8_HoldEnable_Obj.Value; }
            set { Axis8_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis9_HoldEnable_Obj { get; set; }
        public Boolean Axis9_HoldEnable
        {
            get { return Axis9_HoldEnable_Obj.Value; }
            set { Axis9_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis10_HoldEnable_Obj { get; set; }
        public Boolean Axis10_HoldEnable
        {
            get { return Axis10_HoldEnable_Obj.Value; }
            set { Axis10_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis11_HoldEnable_Obj { get; set; }
        public Boolean Axis11_HoldEnable
        {
            get { return Axis11_HoldEnable_Obj.Value; }
            set { Axis11_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis12_HoldEnable_Obj { get; set; }
        public Boolean Axis12_HoldEnable
        {
            get { return Axis12_HoldEnable_Obj.Value; }
            set { Axis12_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis13_HoldEnable_Obj { get; set; }
        public Boolean Axis13_HoldEnable
        {
            get { return Axis13_HoldEnable_Obj.Value; }
            set { Axis13_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis14_HoldEnable_Obj { get; set; }
        public Boolean Axis14_HoldEnable
        {
            get { return Axis14_HoldEnable_Obj.Value; }
            set { Axis14_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis15_HoldEnable_Obj { get; set; }
        public Boolean Axis15_HoldEnable
        {
            get { return Axis15_HoldEnable_Obj.Value; }
            set { Axis15_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis16_HoldEnable_Obj { get; set; }
        public Boolean Axis16_HoldEnable
        {
            get { return Axis16_HoldEnable_Obj.Value; }
            set { Axis16_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis17_HoldEnable_Obj { get; set; }
        public Boolean Axis17_HoldEnable
        {
            get { return Axis17_HoldEnable_Obj.Value; }
            set { Axis17_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis18_HoldEnable_Obj { get; set; }
        public Boolean Axis18_HoldEnable
        {
            get { return Axis18_HoldEnable_Obj.Value; }
            set { Axis18_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis19_HoldEnable_Obj { get; set; }
        public Boolean Axis19_HoldEnable
        {
            get { return Axis19_HoldEnable_Obj.Value; }
            set { Axis19_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis20_HoldEnable_Obj { get; set; }
        public Boolean Axis20_HoldEnable
        {
            get { return Axis20_HoldEnable_Obj.Value; }
            set { Axis20_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis21_HoldEnable_Obj takes fifth argument 32 + 77 = 109.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis21_HoldEnable_Obj { get; set; }
        public Boolean Axis21_HoldEnable
        {
            get { return Axis21_HoldEnable_Obj.Value; }
            set { Axis21_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis22_HoldEnable_Obj { get; set; }
        public Boolean Axis22_HoldEnable
        {
            get { return Axis22_HoldEnable_Obj.Value; }
            set { Axis22_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis23_HoldEnable_Obj { get; set; }
        public Boolean Axis23_HoldEnable
        {
            get { return Axis23_HoldEnable_Obj.Value; }
            set { Axis23_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis24_HoldEnable_Obj { get; set; }
        public Boolean Axis24_HoldEnable
        {
            get { return Axis24_HoldEnable_Obj.Value; }
            set { Axis24_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis25_HoldEnable_Obj { get; set; }
        public Boolean Axis25_HoldEnable
        {
            get { return Axis25_HoldEnable_Obj.Value; }
            set { Axis25_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis26_HoldEnable_Obj { get; set; }
        public Boolean Axis26_HoldEnable
        {
            get { return Axis26_HoldEnable_Obj.Value; }
            set { Axis26_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis27_HoldEnable_Obj { get; set; }
        public Boolean Axis27_HoldEnable
        {
            get { return Axis27_HoldEnable_Obj.Value; }
            set { Axis27_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis28_HoldEnable_Obj { get; set; }
        public Boolean Axis28_HoldEnable
        {
            get { return Axis28_HoldEnable_Obj.Value; }
            set { Axis28_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis29_HoldEnable_Obj { get; set; }
        public Boolean Axis29_HoldEnable
        {
            get { return Axis29_HoldEnable_Obj.Value; }
            set { Axis29_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis30_HoldEnable_Obj { get; set; }
        public Boolean Axis30_HoldEnable
        {
            get { return Axis30_HoldEnable_Obj.Value; }
            set { Axis30_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis31_HoldEnable_Obj ends the hold-enable outputs at fifth argument 119.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis31_HoldEnable_Obj { get; set; }
        public Boolean Axis31_HoldEnable
        {
            get { return Axis31_HoldEnable_Obj.Value; }
            set { Axis31_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis16_Enable_Obj takes fifth argument 120. The enables for axes 16 to 31 use 120 to
        /// 135.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis16_Enable_Obj { get; set; }
        public Boolean Axis16_Enable
        {
            get { return Axis16_Enable_Obj.Value; }
            set { Axis16_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis17_Enable_Obj { get; set; }
        public Boolean Axis17_Enable
        {
            get { return Axis17_Enable_Obj.Value; }
            set { Axis17_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis18_Enable_Obj { get; set; }
        public Boolean Axis18_Enable
        {
            get { return Axis18_Enable_Obj.Value; }
            set { Axis18_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis19_Enable_Obj { get; set; }
        public Boolean Axis19_Enable
        {
            get { return Axis19_Enable_Obj.Value; }
            set { Axis19_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis20_Enable_Obj { get; set; }
        public Boolean Axis20_Enable
        {
            get { return Axis20_Enable_Obj.Value; }
            set { Axis20_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis21_Enable_Obj { get; set; }
        public Boolean Axis21_Enable
        {
            get { return Axis21_Enable_Obj.Value; }
            set { Axis21_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis22_Enable_Obj takes fifth argument 126, the same number Axis22_HoldState_Obj takes
        /// among the inputs.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis22_Enable_Obj { get; set; }
        public Boolean Axis22_Enable
        {
            get { return Axis22_Enable_Obj.Value; }
            set { Axis22_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis23_Enable_Obj { get; set; }
        public Boolean Axis23_Enable
        {
            get { return Axis23_Enable_Obj.Value; }
            set { Axis23_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis24_Enable_Obj { get; set; }
        public Boolean Axis24_Enable
        {
            get { return Axis24_Enable_Obj.Value; }
            set { Axis24_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis25_Enable_Obj { get; set; }
        public Boolean Axis25_Enable
        {
            get { return Axis25_Enable_Obj.Value; }
            set { Axis25_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis26_Enable_Obj { get; set; }
        public Boolean Axis26_Enable
        {
            get { return Axis26_Enable_Obj.Value; }
            set { Axis26_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis27_Enable_Obj { get; set; }
        public Boolean Axis27_Enable
        {
            get { return Axis27_Enable_Obj.Value; }
            set { Axis27_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis28_Enable_Obj { get; set; }
        public Boolean Axis28_Enable
        {
            get { return Axis28_Enable_Obj.Value; }
            set { Axis28_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis29_Enable_Obj { get; set; }
        public Boolean Axis29_Enable
        {
            get { return Axis29_Enable_Obj.Value; }
            set { Axis29_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis30_Enable_Obj { get; set; }
        public Boolean Axis30_Enable
        {
            get { return Axis30_Enable_Obj.Value; }
            set { Axis30_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis31_Enable_Obj { get; set; }
        public Boolean Axis31_Enable
        {
            get { return Axis31_Enable_Obj.Value; }
            set { Axis31_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis16_On_Obj takes fifth argument 136. The On bits for axes 16 to 31 use 136 to 151.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis16_On_Obj { get; set; }
        public Boolean Axis16_On
        {
            get { return Axis16_On_Obj.Value; }
            set { Axis16_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis17_On_Obj { get; set; }
        public Boolean Axis17_On
        {
            get { return Axis17_On_Obj.Value; }
            set { Axis17_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis18_On_Obj { get; set; }
        public Boolean Axis18_On
        {
            get { return Axis18_On_Obj.Value; }
            set { Axis18_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis19_On_Obj { get; set; }
        public Boolean Axis19_On
        {
            get { return Axis19_On_Obj.Value; }
            set { Axis19_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis20_On_Obj { get; set; }
        public Boolean Axis20_On
        {
            get { return Axis20_On_Obj.Value; }
            set { Axis20_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis21_On_Obj { get; set; }
        public Boolean Axis21_On
        {
            get { return Axis21_On_Obj.Value; }
            set { Axis21_On_Obj.Value = value; }
        }

        /// <summary>
        /// Axis22_On_Obj takes fifth argument 32 + 110 = 142.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis22_On_Obj { get; set; }
        public Boolean Axis22_On
        {
            get { return Axis22_On_Obj.Value; }
            set { Axis22_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis23_On_Obj { get; set; }
        public Boolean Axis23_On
        {
            get { return Axis23_On_Obj.Value; }
            set { Axis23_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis24_On_Obj { get; set; }
        public Boolean Axis24_On
        {
            get { return Axis24_On_Obj.Value; }
            set { Axis24_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis25_On_Obj { get; set; }
        public Boolean Axis25_On
        {
            get { return Axis25_On_Obj.Value; }
            set { Axis25_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis26_On_Obj { get; set; }
        public Boolean Axis26_On
        {
            get { return Axis26_On_Obj.Value; }
            set { Axis26_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis27_On_Obj { get; set; }
        public Boolean Axis27_On
        {
            get { return Axis27_On_Obj.Value; }
            set { Axis27_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis28_On_Obj { get; set; }
        public Boolean Axis28_On
        {
            get { return Axis28_On_Obj.Value; }
            set { Axis28_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis29_On_Obj { get; set; }
        public Boolean Axis29_On
        {
            get { return Axis29_On_Obj.Value; }
            set { Axis29_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis30_On_Obj { get; set; }
        public Boolean Axis30_On
        {
            get { return Axis30_On_Obj.Value; }
            set { Axis30_On_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis31_On_Obj { get; set; }
        public Boolean Axis31_On
        {
            get { return Axis31_On_Obj.Value; }
            set { Axis31_On_Obj.Value = value; }
        }

        /// <summary>
        /// Axis16_AlarmReset_Obj takes fifth argument 152. The resets for axes 16 to 31 use 152 to
        /// 167.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis16_AlarmReset_Obj { get; set; }
        public Boolean Axis16_AlarmReset
        {
            get { return Axis16_AlarmReset_Obj.Value; }
            set { Axis16_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis17_AlarmReset_Obj { get; set; }
        public Boolean Axis17_AlarmReset
        {
            get { return Axis17_AlarmReset_Obj.Value; }
            set { Axis17_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis18_AlarmReset_Obj { get; set; }
        public Boolean Axis18_AlarmReset
        {
            get { return Axis18_AlarmReset_Obj.Value; }
            set { Axis18_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis19_AlarmReset_Obj { get; set; }
        public Boolean Axis19_AlarmReset
        {
            get { return Axis19_AlarmReset_Obj.Value; }
            set { Axis19_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis20_AlarmReset_Obj { get; set; }
        public Boolean Axis20_AlarmReset
        {
            get { return Axis20_AlarmReset_Obj.Value; }
            set { Axis20_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis21_AlarmReset_Obj { get; set; }
        public Boolean Axis21_AlarmReset
        {
            get { return Axis21_AlarmReset_Obj.Value; }
            set { Axis21_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// Axis22_AlarmReset_Obj takes fifth argument 32 + 126 = 158.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis22_AlarmReset_Obj { get; set; }
        public Boolean Axis22_AlarmReset
        {
            get { return Axis22_AlarmReset_Obj.Value; }
            set { Axis22_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis23_AlarmReset_Obj { get; set; }
        public Boolean Axis23_AlarmReset
        {
            get { return Axis23_AlarmReset_Obj.Value; }
            set { Axis23_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis24_AlarmReset_Obj { get; set; }
        public Boolean Axis24_AlarmReset
        {
            get { return Axis24_AlarmReset_Obj.Value; }
            set { Axis24_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis25_AlarmReset_Obj { get; set; }
        public Boolean Axis25_AlarmReset
        {
            get { return Axis25_AlarmReset_Obj.Value; }
            set { Axis25_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis26_AlarmReset_Obj { get; set; }
        public Boolean Axis26_AlarmReset
        {
            get { return Axis26_AlarmReset_Obj.Value; }
            set { Axis26_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis27_AlarmReset_Obj { get; set; }
        public Boolean Axis27_AlarmReset
        {
            get { return Axis27_AlarmReset_Obj.Value; }
            set { Axis27_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis28_AlarmReset_Obj { get; set; }
        public Boolean Axis28_AlarmReset
        {
            get { return Axis28_AlarmReset_Obj.Value; }
            set { Axis28_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis29_AlarmReset_Obj { get; set; }
        public Boolean Axis29_AlarmReset
        {
            get { return Axis29_AlarmReset_Obj.Value; }
            set { Axis29_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis30_AlarmReset_Obj { get; set; }
        public Boolean Axis30_AlarmReset
        {
            get { return Axis30_AlarmReset_Obj.Value; }
            set { Axis30_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// Axis31_AlarmReset_Obj is the last output bit port, at fifth argument 167, the same top
        /// value as the last input port.
        /// </summary>
        [BitPortAttr(false,  false, false, IsVisibility = true)]
        public OutBitPort Axis31_AlarmReset_Obj { get; set; }
        public Boolean Axis31_AlarmReset
        {
            get { return Axis31_AlarmReset_Obj.Value; }
            set { Axis31_AlarmReset_Obj.Value = value; }
        }

        #endregion
        #region .:: Analog Port ::.
        /// <summary>
        /// Read-only analog input, created with (0, 5, 1, ...) and last argument 255. Unlike the
        /// bit ports, it carries no BitPortAttr.
        /// </summary>
        public InAnalogPort DrillStatus_Obj { get; private set; }
        /// <summary>
        /// Has only a getter, so callers cannot write the drill status through this class.
        /// </summary>
        public int DrillStatus
        {
            // The explicit cast keeps values inside the int range unchanged. In an unchecked
            // context, an Int64 outside that range keeps only its low 32 bits.
            get { return (int)DrillStatus_Obj.Int64Value; }
        }

        /// <summary>
        /// Created with (1, 6, 4, ...) and last argument 0xFFFFFFFF. Its 6 is DrillStatus's 5 plus
        /// DrillStatus's 1, and 6 plus this port's 4 gives the next port's 10.
        /// </summary>
        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
        public int Handwheel_PulseCount
        {
            // In an unchecked context the cast keeps only the low 32 bits. An Int64Value of
            // 4294967295 (0xFFFFFFFF) therefore reads as -1, and 2147483648 reads as -2147483648,
            // so callers comparing against large counts must allow for negative results.
            get { return (int)Handwheel_PulseCount_Obj.Int64Value; }
        }

        /// <summary>
        /// Created with (2, 10, 1, ...) and last argument 10. Handwheel_AxisNo follows at 11 = 10 +
        /// 1.
        /// </summary>
        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        public int Handwheel_Ratio
        {
            // Same narrowing cast as the other analog inputs.
            get { return (int)Handwheel_Ratio_Obj.Int64Value; }
        }

        /// <summary>
        /// Created with (3, 11, 1, ...) and last argument 10. Handwheel_None below is derived from
        /// this value.
        /// </summary>
        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
        public int Handwheel_AxisNo
        {
            // Narrowed to int the same way; Handwheel_None compares this result with 0.
            get { return (int)Handwheel_AxisNo_Obj.Int64Value; }
        }

        /// <summary>
        /// Analog output value read and written as a double. Reading gives 0 whenever Online is
        /// false, so a 0 here does not by itself tell an offline controller from a real zero.
        /// </summary>
        public double AVC
        {
            get
            {
                // Online is checked on every read, so two reads can differ without any write in
                // between.
                if (!Online)
                {
                    return 0d;
                }
                // When online, returns the port's DoubleValue. AVC_Obj must already exist, which
                // the constructor ensures unless outside code has set it to null through its
                // public setter.
                return AVC_Obj.DoubleValue;
            }

            // The setter has no Online check, so a value written while offline is still passed to
            // the port object.
            set { AVC_Obj.DoubleValue = value; }
        }

        /// <summary>
        /// Created in the constructor with (0, 6, 2, false, 0, 10). Its public setter lets the port
        /// object be swapped after construction.
        /// </summary>
        public OutAnalogPort AVC_Obj
        {
            get;
            set;
        }

        /// <summary>
        /// Raw integer view of the same output port as AVC: it reads and writes Int64Value instead
        /// of DoubleValue.
        /// </summary>
        public ushort AVC_Raw
        {
            get
            {
                // The Online test is written in the opposite order from AVC, but both properties
                // return 0 when offline.
                if (Online)
                {
                    // The ushort cast keeps the low 16 bits in an unchecked context, so an
                    // Int64Value of 70000 reads as 4464 and -1 reads as 65535.
                    return (ushort)AVC_Obj.Int64Value;
                }
                return 0;
            }
            set
            {
                // The ushort widens to Int64 without loss, so only 0 to 65535 can be written
                // through this property, and the write happens whether or not Online is true.
                AVC_Obj.Int64Value = value;
            }
        }
        #endregion

        #endregion
        #region .:: Addtional Port Def. ::.
        /// <summary>
        /// True when Handwheel_AxisNo is 0. It adds no port of its own and reads the analog input
        /// on each access.
        /// </summary>
        public bool Handwheel_None
        {
            get
            {
                // Because Handwheel_AxisNo goes through the int cast, any Int64Value whose low 32
                // bits are all zero, such as 4294967296, also counts as none.
                return (Handwheel_AxisNo == 0);
            }
        }


        #endregion

        /// <summary>
        /// Service objects created and registered by the constructor, each built with a reference
        /// to this controller. These are public fields, so outside code can reassign them, but Add
        /// has already received the objects the constructor created.
        /// </summary>
        public DrillTap DrillTap;
        public HoldTime HoldTime;
        public LambdaPLC LambdaPlc;
        public Latch Latch;
        public PortConfig PortConfig;
        public SendTotalPulse SendTotalPulse;
        public FlyCutDiagnosis FlyCutDiagnosis;

        const string INMAP_CIPHER = "..2#114###...................";
        const string OUTMAP_CIPHER = "..2#112#...................";
        const string SYNOUTMAP_CIPHER = "2#.";
        /// <summary>
        /// Base for the constructor's numbering. Input and output ports after the first 32 take
        /// fifth arguments of NUMOF_AXIS plus an offset, and the SY and Y outputs take third
        /// arguments from NUMOF_AXIS * 2 = 64. Changing this value shifts all of those at once
        /// while the literal numbers stay put.
        /// </summary>
        const int NUMOF_AXIS = 32;
        /// <summary>
        /// Backing field for PortPrefixBases; it stays null until that property is first read.
        /// </summary>
        static Dictionary<string, int> portPrefixBases;

        /// <summary>
        /// Builds every port in a fixed order after the base constructor has run, then the
        /// services. It is marked unsafe because it adds offsets to the inherited pointer
        /// m_pInPortAttributes for each input port. The bus, name and CtrlNum arguments go straight
        /// to the base constructor together with true.
        /// </summary>
        public unsafe LD21E(PhoenixBus bus, String name, int CtrlNum)
            : base(bus, name, CtrlNum, true)
        {
            // Runs before any port object exists, with 40 and false; its effect is defined in the
            // base class.
            ConfigureBusServo(40, false);
            #region .:: Create and Register Port Objects ::.
            #region .:: Input Ports ::.
            #region .:: IN Bit Array ::.
            // Each input bit port receives this controller, its own property name as a string, two
            // numeric arguments, a running index (the fifth argument) and an attribute slot that
            // is always m_pInPortAttributes plus that same index. GetPortOffset later looks up
            // PortOffset with a key of the property name plus _Obj, which is the same text as
            // these name strings.
            this.SX00_Obj = new InBitPort(this, "SX00_Obj", -1, 17, 0, m_pInPortAttributes + 0);
            this.SX01_Obj = new InBitPort(this, "SX01_Obj", -1, 18, 1, m_pInPortAttributes + 1);
            this.SX02_Obj = new InBitPort(this, "SX02_Obj", -1, 19, 2, m_pInPortAttributes + 2);
            this.SX03_Obj = new InBitPort(this, "SX03_Obj", -1, 20, 3, m_pInPortAttributes + 3);
            this.SX04_Obj = new InBitPort(this, "SX04_Obj", -1, 21, 4, m_pInPortAttributes + 4);
            this.SX05_Obj = new InBitPort(this, "SX05_Obj", -1, 22, 5, m_pInPortAttributes + 5);
            this.SX06_Obj = new InBitPort(this, "SX06_Obj", -1, 23, 6, m_pInPortAttributes + 6);
            this.SX07_Obj = new InBitPort(this, "SX07_Obj", -1, 24, 7, m_pInPortAttributes + 7);
            this.SX08_Obj = new InBitPort(this, "SX08_Obj", -1, 25, 8, m_pInPortAttributes + 8);
            this.SX09_Obj = new InBitPort(this, "SX09_Obj", -1, 26, 9, m_pInPortAttributes + 9);
            this.SX10_Obj = new InBitPort(this, "SX10_Obj", -1, 27, 10, m_pInPortAttributes + 10);
            this.SX11_Obj = new InBitPort(this, "SX11_Obj", -1, 28, 11, m_pInPortAttributes + 11);
            this.SX12_Obj = new InBitPort(this, "SX12_Obj", -1, 29, 12, m_pInPortAttributes + 12);
            this.SX13_Obj = new InBitPort(this, "SX13_Obj", -1, 30, 13, m_pInPortAttributes + 13);
            this.SX14_Obj = new InBitPort(this, "SX14_Obj", -1, 31, 14, m_pInPortAttributes + 14);
            // SX15 is the last input whose third argument is -1 and whose fourth is set. The
            // handwheel bits that follow flip this: the third argument is set or -1 and the fourth
            // is always -1.
            this.SX15_Obj = new InBitPort(this, "SX15_Obj", -1, 32, 15, m_pInPortAttributes + 15);
            this.Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 0, -1, 16, m_pInPortAttributes + 16);
            this.Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 1, -1, 17, m_pInPortAttributes + 17);
            this.Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 2, -1, 18, m_pInPortAttributes + 18);
            this.Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", -1, -1, 19, m_pInPortAttributes + 19);
            this.Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", -1, -1, 20, m_pInPortAttributes + 20);
            this.Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", -1, -1, 21, m_pInPortAttributes + 21);
            this.Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", -1, -1, 22, m_pInPortAttributes + 22);
            this.Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", -1, -1, 23, m_pInPortAttributes + 23);
            this.Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 8, -1, 24, m_pInPortAttributes + 24);
            this.Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 9, -1, 25, m_pInPortAttributes + 25);
            this.Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 10, -1, 26, m_pInPortAttributes + 26);
            this.Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 12, -1, 27, m_pInPortAttributes + 27);
            this.Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 13, -1, 28, m_pInPortAttributes + 28);
            this.Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 11, -1, 29, m_pInPortAttributes + 29);
            this.Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", -1, -1, 30, m_pInPortAttributes + 30);
            this.Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", -1, -1, 31, m_pInPortAttributes + 31);
            #endregion

            #region .:: IN Bit list ::.
            // From here the running index is written as NUMOF_AXIS plus an offset, so the inputs
            // continue at 32 where the handwheel block stopped at 31. If NUMOF_AXIS changed, every
            // later index and attribute slot would move with it while the first 32 stayed fixed.
            this.Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 16, -1, NUMOF_AXIS, m_pInPortAttributes + NUMOF_AXIS);
            this.Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 17, -1, NUMOF_AXIS + 1, m_pInPortAttributes + NUMOF_AXIS + 1);
            this.Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 18, -1, NUMOF_AXIS + 2, m_pInPortAttributes + NUMOF_AXIS + 2);
            this.Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 19, -1, NUMOF_AXIS + 3, m_pInPortAttributes + NUMOF_AXIS + 3);
            this.Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 20, -1, NUMOF_AXIS + 4, m_pInPortAttributes + NUMOF_AXIS + 4);
            this.Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 21, -1, NUMOF_AXIS + 5, m_pInPortAttributes + NUMOF_AXIS + 5);
            this.Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", 22, -1, NUMOF_AXIS + 6, m_pInPortAttributes + NUMOF_AXIS + 6);
            this.Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", 23, -1, NUMOF_AXIS + 7, m_pInPortAttributes + NUMOF_AXIS + 7);
            this.Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 24, -1, NUMOF_AXIS + 8, m_pInPortAttributes + NUMOF_AXIS + 8);
            this.Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 25, -1, NUMOF_AXIS + 9, m_pInPortAttributes + NUMOF_AXIS + 9);
            this.Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 26, -1, NUMOF_AXIS + 10, m_pInPortAttributes + NUMOF_AXIS + 10);
            this.Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 27, -1, NUMOF_AXIS + 11, m_pInPortAttributes + NUMOF_AXIS + 11);
            this.Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 28, -1, NUMOF_AXIS + 12, m_pInPortAttributes + NUMOF_AXIS + 12);
            this.Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 29, -1, NUMOF_AXIS + 13, m_pInPortAttributes + NUMOF_AXIS + 13);
            this.Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", 30, -1, NUMOF_AXIS + 14, m_pInPortAttributes + NUMOF_AXIS + 14);
            this.Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 31, -1, NUMOF_AXIS + 15, m_pInPortAttributes + NUMOF_AXIS + 15);
            // X00 to X27 spell out the fourth argument as 48 plus an amount from 4 to 31, so this
            // list gives 52 to 79 while the running index gives 48 to 75.
            this.X00_Obj = new InBitPort(this, "X00_Obj", NUMOF_AXIS, 48 + 4, NUMOF_AXIS + 16, m_pInPortAttributes + NUMOF_AXIS + 16);
            this.X01_Obj = new InBitPort(this, "X01_Obj", NUMOF_AXIS + 1, 48 + 5, NUMOF_AXIS + 17, m_pInPortAttributes + NUMOF_AXIS + 17);
            this.X02_Obj = new InBitPort(this, "X02_Obj", NUMOF_AXIS + 2, 48 + 6, NUMOF_AXIS + 18, m_pInPortAttributes + NUMOF_AXIS + 18);
            this.X03_Obj = new InBitPort(this, "X03_Obj", NUMOF_AXIS + 3, 48 + 7, NUMOF_AXIS + 19, m_pInPortAttributes + NUMOF_AXIS + 19);
            this.X04_Obj = new InBitPort(this, "X04_Obj", NUMOF_AXIS + 4, 48 + 8, NUMOF_AXIS + 20, m_pInPortAttributes + NUMOF_AXIS + 20);
            this.X05_Obj = new InBitPort(this, "X05_Obj", NUMOF_AXIS + 5, 48 + 9, NUMOF_AXIS + 21, m_pInPortAttributes + NUMOF_AXIS + 21);
            this.X06_Obj = new InBitPort(this, "X06_Obj", NUMOF_AXIS + 6, 48 + 10, NUMOF_AXIS + 22, m_pInPortAttributes + NUMOF_AXIS + 22);
            this.X07_Obj = new InBitPort(this, "X07_Obj", NUMOF_AXIS + 7, 48 + 11, NUMOF_AXIS + 23, m_pInPortAttributes + NUMOF_AXIS + 23);
            this.X08_Obj = new InBitPort(this, "X08_Obj", NUMOF_AXIS + 8, 48 + 12, NUMOF_AXIS + 24, m_pInPortAttributes + NUMOF_AXIS + 24);
            this.X09_Obj = new InBitPort(this, "X09_Obj", NUMOF_AXIS + 9, 48 + 13, NUMOF_AXIS + 25, m_pInPortAttributes + NUMOF_AXIS + 25);
            this.X10_Obj = new InBitPort(this, "X10_Obj", NUMOF_AXIS + 10, 48 + 14, NUMOF_AXIS + 26, m_pInPortAttributes + NUMOF_AXIS + 26);
            this.X11_Obj = new InBitPort(this, "X11_Obj", NUMOF_AXIS + 11, 48 + 15, NUMOF_AXIS + 27, m_pInPortAttributes + NUMOF_AXIS + 27);
            this.X12_Obj = new InBitPort(this, "X12_Obj", NUMOF_AXIS + 12, 48 + 16, NUMOF_AXIS + 28, m_pInPortAttributes + NUMOF_AXIS + 28);
            this.X13_Obj = new InBitPort(this, "X13_Obj", NUMOF_AXIS + 13, 48 + 17, NUMOF_AXIS + 29, m_pInPortAttributes + NUMOF_AXIS + 29);
            this.X14_Obj = new InBitPort(this, "X14_Obj", NUMOF_AXIS + 14, 48 + 18, NUMOF_AXIS + 30, m_pInPortAttributes + NUMOF_AXIS + 30);
            this.X15_Obj = new InBitPort(this, "X15_Obj", NUMOF_AXIS + 15, 48 + 19, NUMOF_AXIS + 31, m_pInPortAttributes + NUMOF_AXIS + 31);
            this.X16_Obj = new InBitPort(this, "X16_Obj", NUMOF_AXIS + 16, 48 + 20, NUMOF_AXIS + 32, m_pInPortAttributes + NUMOF_AXIS + 32);
            this.X17_Obj = new InBitPort(this, "X17_Obj", NUMOF_AXIS + 17, 48 + 21, NUMOF_AXIS + 33, m_pInPortAttributes + NUMOF_AXIS + 33);
            this.X18_Obj = new InBitPort(this, "X18_Obj", NUMOF_AXIS + 18, 48 + 22, NUMOF_AXIS + 34, m_pInPortAttributes + NUMOF_AXIS + 34);
            this.X19_Obj = new InBitPort(this, "X19_Obj", NUMOF_AXIS + 19, 48 + 23, NUMOF_AXIS + 35, m_pInPortAttributes + NUMOF_AXIS + 35);
            this.X20_Obj = new InBitPort(this, "X20_Obj", NUMOF_AXIS + 20, 48 + 24, NUMOF_AXIS + 36, m_pInPortAttributes + NUMOF_AXIS + 36);
            this.X21_Obj = new InBitPort(this, "X21_Obj", NUMOF_AXIS + 21, 48 + 25, NUMOF_AXIS + 37, m_pInPortAttributes + NUMOF_AXIS + 37);
            this.X22_Obj = new InBitPort(this, "X22_Obj", NUMOF_AXIS + 22, 48 + 26, NUMOF_AXIS + 38, m_pInPortAttributes + NUMOF_AXIS + 38);
            this.X23_Obj = new InBitPort(this, "X23_Obj", NUMOF_AXIS + 23, 48 + 27, NUMOF_AXIS + 39, m_pInPortAttributes + NUMOF_AXIS + 39);
            this.X24_Obj = new InBitPort(this, "X24_Obj", NUMOF_AXIS + 24, 48 + 28, NUMOF_AXIS + 40, m_pInPortAttributes + NUMOF_AXIS + 40);
            this.X25_Obj = new InBitPort(this, "X25_Obj", NUMOF_AXIS + 25, 48 + 29, NUMOF_AXIS + 41, m_pInPortAttributes + NUMOF_AXIS + 41);
            this.X26_Obj = new InBitPort(this, "X26_Obj", NUMOF_AXIS + 26, 48 + 30, NUMOF_AXIS + 42, m_pInPortAttributes + NUMOF_AXIS + 42);
            this.X27_Obj = new InBitPort(this, "X27_Obj", NUMOF_AXIS + 27, 48 + 31, NUMOF_AXIS + 43, m_pInPortAttributes + NUMOF_AXIS + 43);
            // X28 to X31 write 80 to 83 directly instead of 48 + 32 and so on; the values continue
            // the same sequence.
            this.X28_Obj = new InBitPort(this, "X28_Obj", NUMOF_AXIS + 28, 80, NUMOF_AXIS + 44, m_pInPortAttributes + NUMOF_AXIS + 44);
            this.X29_Obj = new InBitPort(this, "X29_Obj", NUMOF_AXIS + 29, 81, NUMOF_AXIS + 45, m_pInPortAttributes + NUMOF_AXIS + 45);
            this.X30_Obj = new InBitPort(this, "X30_Obj", NUMOF_AXIS + 30, 82, NUMOF_AXIS + 46, m_pInPortAttributes + NUMOF_AXIS + 46);
            this.X31_Obj = new InBitPort(this, "X31_Obj", NUMOF_AXIS + 31, 83, NUMOF_AXIS + 47, m_pInPortAttributes + NUMOF_AXIS + 47);
            // The third arguments for the alarm and zero bits of axes 8 to 15 are literals from
            // 112 to 127 rather than NUMOF_AXIS-based expressions, so they do not move if
            // NUMOF_AXIS changes.
            this.Axis8_Alarm_Obj = new InBitPort(this, "Axis8_Alarm_Obj", 112, -1, NUMOF_AXIS + 48, m_pInPortAttributes + NUMOF_AXIS + 48);
            this.Axis9_Alarm_Obj = new InBitPort(this, "Axis9_Alarm_Obj", 113, -1, NUMOF_AXIS + 49, m_pInPortAttributes + NUMOF_AXIS + 49);
            this.Axis10_Alarm_Obj = new InBitPort(this, "Axis10_Alarm_Obj", 114, -1, NUMOF_AXIS + 50, m_pInPortAttributes + NUMOF_AXIS + 50);
            this.Axis11_Alarm_Obj = new InBitPort(this, "Axis11_Alarm_Obj", 115, -1, NUMOF_AXIS + 51, m_pInPortAttributes + NUMOF_AXIS + 51);
            this.Axis12_Alarm_Obj = new InBitPort(this, "Axis12_Alarm_Obj", 116, -1, NUMOF_AXIS + 52, m_pInPortAttributes + NUMOF_AXIS + 52);
            this.Axis13_Alarm_Obj = new InBitPort(this, "Axis13_Alarm_Obj", 117, -1, NUMOF_AXIS + 53, m_pInPortAttributes + NUMOF_AXIS + 53);
            this.Axis14_Alarm_Obj = new InBitPort(this, "Axis14_Alarm_Obj", 118, -1, NUMOF_AXIS + 54, m_pInPortAttributes + NUMOF_AXIS + 54);
            this.Axis15_Alarm_Obj = new InBitPort(this, "Axis15_Alarm_Obj", 119, -1, NUMOF_AXIS + 55, m_pInPortAttributes + NUMOF_AXIS + 55);
            this.Axis8_Zero_Obj = new InBitPort(this, "Axis8_Zero_Obj", 120, -1, NUMOF_AXIS + 56, m_pInPortAttributes + NUMOF_AXIS + 56);
            this.Axis9_Zero_Obj = new InBitPort(this, "Axis9_Zero_Obj", 121, -1, NUMOF_AXIS + 57, m_pInPortAttributes + NUMOF_AXIS + 57);
            this.Axis10_Zero_Obj = new InBitPort(this, "Axis10_Zero_Obj", 122, -1, NUMOF_AXIS + 58, m_pInPortAttributes + NUMOF_AXIS + 58);
            this.Axis11_Zero_Obj = new InBitPort(this, "Axis11_Zero_Obj", 123, -1, NUMOF_AXIS + 59, m_pInPortAttributes + NUMOF_AXIS + 59);
            this.Axis12_Zero_Obj = new InBitPort(this, "Axis12_Zero_Obj", 124, -1, NUMOF_AXIS + 60, m_pInPortAttributes + NUMOF_AXIS + 60);
            this.Axis13_Zero_Obj = new InBitPort(this, "Axis13_Zero_Obj", 125, -1, NUMOF_AXIS + 61, m_pInPortAttributes + NUMOF_AXIS + 61);
            this.Axis14_Zero_Obj = new InBitPort(this, "Axis14_Zero_Obj", 126, -1, NUMOF_AXIS + 62, m_pInPortAttributes + NUMOF_AXIS + 62);
            this.Axis15_Zero_Obj = new InBitPort(this, "Axis15_Zero_Obj", 127, -1, NUMOF_AXIS + 63, m_pInPortAttributes + NUMOF_AXIS + 63);
            // Among input ports, the non-negative fourth arguments are all different: 17 to 32 for
            // SX, 52 to 83 for X00 to X31, and 100 to 105 for this block.
            this.X32_Obj = new InBitPort(this, "X32_Obj", 104, 100, NUMOF_AXIS + 64, m_pInPortAttributes + NUMOF_AXIS + 64);
            this.X33_Obj = new InBitPort(this, "X33_Obj", 105, 101, NUMOF_AXIS + 65, m_pInPortAttributes + NUMOF_AXIS + 65);
            this.X34_Obj = new InBitPort(this, "X34_Obj", 106, 102, NUMOF_AXIS + 66, m_pInPortAttributes + NUMOF_AXIS + 66);
            this.X35_Obj = new InBitPort(this, "X35_Obj", 107, 103, NUMOF_AXIS + 67, m_pInPortAttributes + NUMOF_AXIS + 67);
            this.X36_Obj = new InBitPort(this, "X36_Obj", 108, 104, NUMOF_AXIS + 68, m_pInPortAttributes + NUMOF_AXIS + 68);
            this.X37_Obj = new InBitPort(this, "X37_Obj", 109, 105, NUMOF_AXIS + 69, m_pInPortAttributes + NUMOF_AXIS + 69);
            this.Axis0_HoldState_Obj = new InBitPort(this, "Axis0_HoldState_Obj", -1, -1, NUMOF_AXIS + 72, m_pInPortAttributes + NUMOF_AXIS + 72);
            this.Axis1_HoldState_Obj = new InBitPort(this, "Axis1_HoldState_Obj", -1, -1, NUMOF_AXIS + 73, m_pInPortAttributes + NUMOF_AXIS + 73);
            this.Axis2_HoldState_Obj = new InBitPort(this, "Axis2_HoldState_Obj", -1, -1, NUMOF_AXIS + 74, m_pInPortAttributes + NUMOF_AXIS + 74);
            this.Axis3_HoldState_Obj = new InBitPort(this, "Axis3_HoldState_Obj", -1, -1, NUMOF_AXIS + 75, m_pInPortAttributes + NUMOF_AXIS + 75);
            this.Axis4_HoldState_Obj = new InBitPort(this, "Axis4_HoldState_Obj", -1, -1, NUMOF_AXIS + 76, m_pInPortAttributes + NUMOF_AXIS + 76);
            this.Axis5_HoldState_Obj = new InBitPort(this, "Axis5_HoldState_Obj", -1, -1, NUMOF_AXIS + 77, m_pInPortAttributes + NUMOF_AXIS + 77);
            this.Axis6_HoldState_Obj = new InBitPort(this, "Axis6_HoldState_Obj", -1, -1, NUMOF_AXIS + 78, m_pInPortAttributes + NUMOF_AXIS + 78);
            this.Axis7_HoldState_Obj = new InBitPort(this, "Axis7_HoldState_Obj", -1, -1, NUMOF_AXIS + 79, m_pInPortAttributes + NUMOF_AXIS + 79);
            this.Axis8_HoldState_Obj = new InBitPort(this, "Axis8_HoldState_Obj", -1, -1, NUMOF_AXIS + 80, m_pInPortAttributes + NUMOF_AXIS + 80);
            this.Axis9_HoldState_Obj = new InBitPort(this, "Axis9_HoldState_Obj", -1, -1, NUMOF_AXIS + 81, m_pInPortAttributes + NUMOF_AXIS + 81);
            this.Axis10_HoldState_Obj = new InBitPort(this, "Axis10_HoldState_Obj", -1, -1, NUMOF_AXIS + 82, m_pInPortAttributes + NUMOF_AXIS + 82);
            this.Axis11_HoldState_Obj = new InBitPort(this, "Axis11_HoldState_Obj", -1, -1, NUMOF_AXIS + 83, m_pInPortAttributes + NUMOF_AXIS + 83);
            this.Axis12_HoldState_Obj = new InBitPort(this, "Axis12_HoldState_Obj", -1, -1, NUMOF_AXIS + 84, m_pInPortAttributes + NUMOF_AXIS + 84);
            this.Axis13_HoldState_Obj = new InBitPort(this, "Axis13_HoldState_Obj", -1, -1, NUMOF_AXIS + 85, m_pInPortAttributes + NUMOF_AXIS + 85);
            this.Axis14_HoldState_Obj = new InBitPort(this, "Axis14_HoldState_Obj", -1, -1, NUMOF_AXIS + 86, m_pInPortAttributes + NUMOF_AXIS + 86);
            this.Axis15_HoldState_Obj = new InBitPort(this, "Axis15_HoldState_Obj", -1, -1, NUMOF_AXIS + 87, m_pInPortAttributes + NUMOF_AXIS + 87);
            this.Axis16_HoldState_Obj = new InBitPort(this, "Axis16_HoldState_Obj", -1, -1, NUMOF_AXIS + 88, m_pInPortAttributes + NUMOF_AXIS + 88);
            this.Axis17_HoldState_Obj = new InBitPort(this, "Axis17_HoldState_Obj", -1, -1, NUMOF_AXIS + 89, m_pInPortAttributes + NUMOF_AXIS + 89);
            this.Axis18_HoldState_Obj = new InBitPort(this, "Axis18_HoldState_Obj", -1, -1, NUMOF_AXIS + 90, m_pInPortAttributes + NUMOF_AXIS + 90);
            this.Axis19_HoldState_Obj = new InBitPort(this, "Axis19_HoldState_Obj", -1, -1, NUMOF_AXIS + 91, m_pInPortAttributes + NUMOF_AXIS + 91);
            this.Axis20_HoldState_Obj = new InBitPort(this, "Axis20_HoldState_Obj", -1, -1, NUMOF_AXIS + 92, m_pInPortAttributes + NUMOF_AXIS + 92);
            this.Axis21_HoldState_Obj = new InBitPort(this, "Axis21_HoldState_Obj", -1, -1, NUMOF_AXIS + 93, m_pInPortAttributes + NUMOF_AXIS + 93);
            this.Axis22_HoldState_Obj = new InBitPort(this, "Axis22_HoldState_Obj", -1, -1, NUMOF_AXIS + 94, m_pInPortAttributes + NUMOF_AXIS + 94);
            this.Axis23_HoldState_Obj = new InBitPort(this, "Axis23_HoldState_Obj", -1, -1, NUMOF_AXIS + 95, m_pInPortAttributes + NUMOF_AXIS + 95);
            this.Axis24_HoldState_Obj = new InBitPort(this, "Axis24_HoldState_Obj", -1, -1, NUMOF_AXIS + 96, m_pInPortAttributes + NUMOF_AXIS + 96);
            this.Axis25_HoldState_Obj = new InBitPort(this, "Axis25_HoldState_Obj", -1, -1, NUMOF_AXIS + 97, m_pInPortAttributes + NUMOF_AXIS + 97);
            this.Axis26_HoldState_Obj = new InBitPort(this, "Axis26_HoldState_Obj", -1, -1, NUMOF_AXIS + 98, m_pInPortAttributes + NUMOF_AXIS + 98);
            this.Axis27_HoldState_Obj = new InBitPort(this, "Axis27_HoldState_Obj", -1, -1, NUMOF_AXIS + 99, m_pInPortAttributes + NUMOF_AXIS + 99);
            this.Axis28_HoldState_Obj = new InBitPort(this, "Axis28_HoldState_Obj", -1, -1, NUMOF_AXIS + 100, m_pInPortAttributes + NUMOF_AXIS + 100);
            this.Axis29_HoldState_Obj = new InBitPort(this, "Axis29_HoldState_Obj", -1, -1, NUMOF_AXIS + 101, m_pInPortAttributes + NUMOF_AXIS + 101);
            this.Axis30_HoldState_Obj = new InBitPort(this, "Axis30_HoldState_Obj", -1, -1, NUMOF_AXIS + 102, m_pInPortAttributes + NUMOF_AXIS + 102);
            this.Axis31_HoldState_Obj = new InBitPort(this, "Axis31_HoldState_Obj", -1, -1, NUMOF_AXIS + 103, m_pInPortAttributes + NUMOF_AXIS + 103);
            // The alarm bits for axes 16 to 31 come after all hold-state bits in the running
            // index, not next to the alarm bits of axes 0 to 15, so code that walks alarms by axis
            // cannot assume a single stride.
            this.Axis16_Alarm_Obj = new InBitPort(this, "Axis16_Alarm_Obj", 72, -1, NUMOF_AXIS + 104, m_pInPortAttributes + NUMOF_AXIS + 104);
            this.Axis17_Alarm_Obj = new InBitPort(this, "Axis17_Alarm_Obj", 73, -1, NUMOF_AXIS + 105, m_pInPortAttributes + NUMOF_AXIS + 105);
            this.Axis18_Alarm_Obj = new InBitPort(this, "Axis18_Alarm_Obj", 74, -1, NUMOF_AXIS + 106, m_pInPortAttributes + NUMOF_AXIS + 106);
            this.Axis19_Alarm_Obj = new InBitPort(this, "Axis19_Alarm_Obj", 75, -1, NUMOF_AXIS + 107, m_pInPortAttributes + NUMOF_AXIS + 107);
            this.Axis20_Alarm_Obj = new InBitPort(this, "Axis20_Alarm_Obj", 76, -1, NUMOF_AXIS + 108, m_pInPortAttributes + NUMOF_AXIS + 108);
            this.Axis21_Alarm_Obj = new InBitPort(this, "Axis21_Alarm_Obj", 77, -1, NUMOF_AXIS + 109, m_pInPortAttributes + NUMOF_AXIS + 109);
            this.Axis22_Alarm_Obj = new InBitPort(this, "Axis22_Alarm_Obj", 78, -1, NUMOF_AXIS + 110, m_pInPortAttributes + NUMOF_AXIS + 110);
            this.Axis23_Alarm_Obj = new InBitPort(this, "Axis23_Alarm_Obj", 79, -1, NUMOF_AXIS + 111, m_pInPortAttributes + NUMOF_AXIS + 111);
            this.Axis24_Alarm_Obj = new InBitPort(this, "Axis24_Alarm_Obj", -1, -1, NUMOF_AXIS + 112, m_pInPortAttributes + NUMOF_AXIS + 112);
            this.Axis25_Alarm_Obj = new InBitPort(this, "Axis25_Alarm_Obj", -1, -1, NUMOF_AXIS + 113, m_pInPortAttributes + NUMOF_AXIS + 113);
            this.Axis26_Alarm_Obj = new InBitPort(this, "Axis26_Alarm_Obj", -1, -1, NUMOF_AXIS + 114, m_pInPortAttributes + NUMOF_AXIS + 114);
            this.Axis27_Alarm_Obj = new InBitPort(this, "Axis27_Alarm_Obj", -1, -1, NUMOF_AXIS + 115, m_pInPortAttributes + NUMOF_AXIS + 115);
            this.Axis28_Alarm_Obj = new InBitPort(this, "Axis28_Alarm_Obj", -1, -1, NUMOF_AXIS + 116, m_pInPortAttributes + NUMOF_AXIS + 116);
            this.Axis29_Alarm_Obj = new InBitPort(this, "Axis29_Alarm_Obj", -1, -1, NUMOF_AXIS + 117, m_pInPortAttributes + NUMOF_AXIS + 117);
            this.Axis30_Alarm_Obj = new InBitPort(this, "Axis30_Alarm_Obj", -1, -1, NUMOF_AXIS + 118, m_pInPortAttributes + NUMOF_AXIS + 118);
            this.Axis31_Alarm_Obj = new InBitPort(this, "Axis31_Alarm_Obj", -1, -1, NUMOF_AXIS + 119, m_pInPortAttributes + NUMOF_AXIS + 119);
            // No two input ports in this constructor share a non-negative third argument. The zero
            // bits for Axis16 to Axis23 fill values that earlier groups left free: 3 to 7, 14, 15
            // and 110.
            this.Axis16_Zero_Obj = new InBitPort(this, "Axis16_Zero_Obj", 3, -1, NUMOF_AXIS + 120, m_pInPortAttributes + NUMOF_AXIS + 120);
            this.Axis17_Zero_Obj = new InBitPort(this, "Axis17_Zero_Obj", 4, -1, NUMOF_AXIS + 121, m_pInPortAttributes + NUMOF_AXIS + 121);
            this.Axis18_Zero_Obj = new InBitPort(this, "Axis18_Zero_Obj", 5, -1, NUMOF_AXIS + 122, m_pInPortAttributes + NUMOF_AXIS + 122);
            this.Axis19_Zero_Obj = new InBitPort(this, "Axis19_Zero_Obj", 6, -1, NUMOF_AXIS + 123, m_pInPortAttributes + NUMOF_AXIS + 123);
            this.Axis20_Zero_Obj = new InBitPort(this, "Axis20_Zero_Obj", 7, -1, NUMOF_AXIS + 124, m_pInPortAttributes + NUMOF_AXIS + 124);
            this.Axis21_Zero_Obj = new InBitPort(this, "Axis21_Zero_Obj", 14, -1, NUMOF_AXIS + 125, m_pInPortAttributes + NUMOF_AXIS + 125);
            this.Axis22_Zero_Obj = new InBitPort(this, "Axis22_Zero_Obj", 15, -1, NUMOF_AXIS + 126, m_pInPortAttributes + NUMOF_AXIS + 126);
            this.Axis23_Zero_Obj = new InBitPort(this, "Axis23_Zero_Obj", 110, -1, NUMOF_AXIS + 127, m_pInPortAttributes + NUMOF_AXIS + 127);
            this.Axis24_Zero_Obj = new InBitPort(this, "Axis24_Zero_Obj", -1, -1, NUMOF_AXIS + 128, m_pInPortAttributes + NUMOF_AXIS + 128);
            this.Axis25_Zero_Obj = new InBitPort(this, "Axis25_Zero_Obj", -1, -1, NUMOF_AXIS + 129, m_pInPortAttributes + NUMOF_AXIS + 129);
            this.Axis26_Zero_Obj = new InBitPort(this, "Axis26_Zero_Obj", -1, -1, NUMOF_AXIS + 130, m_pInPortAttributes + NUMOF_AXIS + 130);
            this.Axis27_Zero_Obj = new InBitPort(this, "Axis27_Zero_Obj", -1, -1, NUMOF_AXIS + 131, m_pInPortAttributes + NUMOF_AXIS + 131);
            this.Axis28_Zero_Obj = new InBitPort(this, "Axis28_Zero_Obj", -1, -1, NUMOF_AXIS + 132, m_pInPortAttributes + NUMOF_AXIS + 132);
            this.Axis29_Zero_Obj = new InBitPort(this, "Axis29_Zero_Obj", -1, -1, NUMOF_AXIS + 133, m_pInPortAttributes + NUMOF_AXIS + 133);
            this.Axis30_Zero_Obj = new InBitPort(this, "Axis30_Zero_Obj", -1, -1, NUMOF_AXIS + 134, m_pInPortAttributes + NUMOF_AXIS + 134);
            // Last input port. Its running index and attribute slot both reach NUMOF_AXIS + 135 =
            // 167, so the block behind m_pInPortAttributes is addressed up to entry 167, which is
            // 168 entries counting from 0.
            this.Axis31_Zero_Obj = new InBitPort(this, "Axis31_Zero_Obj", -1, -1, NUMOF_AXIS + 135, m_pInPortAttributes + NUMOF_AXIS + 135);
            #endregion
            #endregion
            #region .:: Output Ports ::.
            #region .:: OUT Bit Array ::.
            // Output bit ports pass null where inputs pass an attribute slot. The first eight SY
            // outputs take third arguments from NUMOF_AXIS * 2, that is 64 to 71, and fourth
            // arguments 16 to 23.
            this.SY00_Obj = new OutBitPort(this, "SY00_Obj", NUMOF_AXIS * 2 + 0, 16 + 0, 0, null);
            this.SY01_Obj = new OutBitPort(this, "SY01_Obj", NUMOF_AXIS * 2 + 1, 16 + 1, 1, null);
            this.SY02_Obj = new OutBitPort(this, "SY02_Obj", NUMOF_AXIS * 2 + 2, 16 + 2, 2, null);
            this.SY03_Obj = new OutBitPort(this, "SY03_Obj", NUMOF_AXIS * 2 + 3, 16 + 3, 3, null);
            this.SY04_Obj = new OutBitPort(this, "SY04_Obj", NUMOF_AXIS * 2 + 4, 16 + 4, 4, null);
            this.SY05_Obj = new OutBitPort(this, "SY05_Obj", NUMOF_AXIS * 2 + 5, 16 + 5, 5, null);
            this.SY06_Obj = new OutBitPort(this, "SY06_Obj", NUMOF_AXIS * 2 + 6, 16 + 6, 6, null);
            this.SY07_Obj = new OutBitPort(this, "SY07_Obj", NUMOF_AXIS * 2 + 7, 16 + 7, 7, null);
            this.SY08_Obj = new OutBitPort(this, "SY08_Obj", -1, 16 + 8, 8, null);
            this.SY09_Obj = new OutBitPort(this, "SY09_Obj", -1, 16 + 9, 9, null);
            this.SY10_Obj = new OutBitPort(this, "SY10_Obj", -1, 16 + 10, 10, null);
            this.SY11_Obj = new OutBitPort(this, "SY11_Obj", -1, 16 + 11, 11, null);
            this.SY12_Obj = new OutBitPort(this, "SY12_Obj", -1, 16 + 12, 12, null);
            this.SY13_Obj = new OutBitPort(this, "SY13_Obj", -1, 16 + 13, 13, null);
            this.SY14_Obj = new OutBitPort(this, "SY14_Obj", -1, 16 + 14, 14, null);
            this.SY15_Obj = new OutBitPort(this, "SY15_Obj", -1, 16 + 15, 15, null);
            // The Enable, On and AlarmReset outputs for axes 0 to 7 pass -1 twice and take running
            // indices 16 to 39 in groups of eight.
            this.Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, -1, 16, null);
            this.Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, -1, 17, null);
            this.Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, -1, 18, null);
            this.Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, -1, 19, null);
            this.Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, -1, 20, null);
            this.Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, -1, 21, null);
            this.Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, -1, 22, null);
            this.Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, -1, 23, null);
            this.Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, -1, 24, null);
            this.Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, -1, 25, null);
            this.Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, -1, 26, null);
            this.Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, -1, 27, null);
            this.Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, -1, 28, null);
            this.Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, -1, 29, null);
            this.Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, -1, 30, null);
            this.Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, -1, 31, null);
            this.Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, -1, NUMOF_AXIS, null);
            this.Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 1, null);
            this.Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 2, null);
            this.Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 3, null);
            this.Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 4, null);
            this.Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 5, null);
            this.Axis6_AlarmReset_Obj = new OutBitPort(this, "Axis6_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 6, null);
            this.Axis7_AlarmReset_Obj = new OutBitPort(this, "Axis7_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 7, null);
            // Y outputs set both the third and the fourth argument. The third is written from
            // NUMOF_AXIS * 2, so Y00 to Y17 move with NUMOF_AXIS, while their fourth arguments are
            // literals.
            this.Y00_Obj = new OutBitPort(this, "Y00_Obj", NUMOF_AXIS * 2 + 16, 44, NUMOF_AXIS + 8, null);
            this.Y01_Obj = new OutBitPort(this, "Y01_Obj", NUMOF_AXIS * 2 + 17, 45, NUMOF_AXIS + 9, null);
            this.Y02_Obj = new OutBitPort(this, "Y02_Obj", NUMOF_AXIS * 2 + 18, 46, NUMOF_AXIS + 10, null);
            this.Y03_Obj = new OutBitPort(this, "Y03_Obj", NUMOF_AXIS * 2 + 19, 47, NUMOF_AXIS + 11, null);
            this.Y04_Obj = new OutBitPort(this, "Y04_Obj", NUMOF_AXIS * 2 + 20, 48, NUMOF_AXIS + 12, null);
            this.Y05_Obj = new OutBitPort(this, "Y05_Obj", NUMOF_AXIS * 2 + 21, 49, NUMOF_AXIS + 13, null);
            this.Y06_Obj = new OutBitPort(this, "Y06_Obj", NUMOF_AXIS * 2 + 22, 50, NUMOF_AXIS + 14, null);
            this.Y07_Obj = new OutBitPort(this, "Y07_Obj", NUMOF_AXIS * 2 + 23, 51, NUMOF_AXIS + 15, null);
            this.Axis8_Enable_Obj = new OutBitPort(this, "Axis8_Enable_Obj", -1, -1, NUMOF_AXIS + 16, null);
            this.Axis9_Enable_Obj = new OutBitPort(this, "Axis9_Enable_Obj", -1, -1, NUMOF_AXIS + 17, null);
            this.Axis10_Enable_Obj = new OutBitPort(this, "Axis10_Enable_Obj", -1, -1, NUMOF_AXIS + 18, null);
            this.Axis11_Enable_Obj = new OutBitPort(this, "Axis11_Enable_Obj", -1, -1, NUMOF_AXIS + 19, null);
            this.Axis12_Enable_Obj = new OutBitPort(this, "Axis12_Enable_Obj", -1, -1, NUMOF_AXIS + 20, null);
            this.Axis13_Enable_Obj = new OutBitPort(this, "Axis13_Enable_Obj", -1, -1, NUMOF_AXIS + 21, null);
            this.Axis14_Enable_Obj = new OutBitPort(this, "Axis14_Enable_Obj", -1, -1, NUMOF_AXIS + 22, null);
            this.Axis15_Enable_Obj = new OutBitPort(this, "Axis15_Enable_Obj", -1, -1, NUMOF_AXIS + 23, null);
            this.Axis8_On_Obj = new OutBitPort(this, "Axis8_On_Obj", -1, -1, NUMOF_AXIS + 24, null);
            this.Axis9_On_Obj = new OutBitPort(this, "Axis9_On_Obj", -1, -1, NUMOF_AXIS + 25, null);
            this.Axis10_On_Obj = new OutBitPort(this, "Axis10_On_Obj", -1, -1, NUMOF_AXIS + 26, null);
            this.Axis11_On_Obj = new OutBitPort(this, "Axis11_On_Obj", -1, -1, NUMOF_AXIS + 27, null);
            this.Axis12_On_Obj = new OutBitPort(this, "Axis12_On_Obj", -1, -1, NUMOF_AXIS + 28, null);
            this.Axis13_On_Obj = new OutBitPort(this, "Axis13_On_Obj", -1, -1, NUMOF_AXIS + 29, null);
            this.Axis14_On_Obj = new OutBitPort(this, "Axis14_On_Obj", -1, -1, NUMOF_AXIS + 30, null);
            this.Axis15_On_Obj = new OutBitPort(this, "Axis15_On_Obj", -1, -1, NUMOF_AXIS + 31, null);
            this.Axis8_AlarmReset_Obj = new OutBitPort(this, "Axis8_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 32, null);
            this.Axis9_AlarmReset_Obj = new OutBitPort(this, "Axis9_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 33, null);
            this.Axis10_AlarmReset_Obj = new OutBitPort(this, "Axis10_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 34, null);
            this.Axis11_AlarmReset_Obj = new OutBitPort(this, "Axis11_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 35, null);
            this.Axis12_AlarmReset_Obj = new OutBitPort(this, "Axis12_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 36, null);
            this.Axis13_AlarmReset_Obj = new OutBitPort(this, "Axis13_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 37, null);
            this.Axis14_AlarmReset_Obj = new OutBitPort(this, "Axis14_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 38, null);
            this.Axis15_AlarmReset_Obj = new OutBitPort(this, "Axis15_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 39, null);
            this.Y08_Obj = new OutBitPort(this, "Y08_Obj", NUMOF_AXIS * 2 + 24, 52, NUMOF_AXIS + 40, null);
            this.Y09_Obj = new OutBitPort(this, "Y09_Obj", NUMOF_AXIS * 2 + 25, 53, NUMOF_AXIS + 41, null);
            this.Y10_Obj = new OutBitPort(this, "Y10_Obj", NUMOF_AXIS * 2 + 26, 54, NUMOF_AXIS + 42, null);
            this.Y11_Obj = new OutBitPort(this, "Y11_Obj", NUMOF_AXIS * 2 + 27, 55, NUMOF_AXIS + 43, null);
            this.Y12_Obj = new OutBitPort(this, "Y12_Obj", NUMOF_AXIS * 2 + 28, 56, NUMOF_AXIS + 44, null);
            this.Y13_Obj = new OutBitPort(this, "Y13_Obj", NUMOF_AXIS * 2 + 29, 57, NUMOF_AXIS + 45, null);
            this.Y14_Obj = new OutBitPort(this, "Y14_Obj", NUMOF_AXIS * 2 + 30, 58, NUMOF_AXIS + 46, null);
            this.Y15_Obj = new OutBitPort(this, "Y15_Obj", NUMOF_AXIS * 2 + 31, 59, NUMOF_AXIS + 47, null);
            this.Y16_Obj = new OutBitPort(this, "Y16_Obj", NUMOF_AXIS * 2 + 32, 84, NUMOF_AXIS + 48, null);
            this.Y17_Obj = new OutBitPort(this, "Y17_Obj", NUMOF_AXIS * 2 + 33, 85, NUMOF_AXIS + 49, null);
            // Output running indices are not aligned with input ones: Axis0_HoldEnable_Obj is at
            // 88 while Axis0_HoldState_Obj is at 104, so an axis's input and output bits cannot be
            // paired by index.
            this.Axis0_HoldEnable_Obj = new OutBitPort(this, "Axis0_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 56, null);
            this.Axis1_HoldEnable_Obj = new OutBitPort(this, "Axis1_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 57, null);
            this.Axis2_HoldEnable_Obj = new OutBitPort(this, "Axis2_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 58, null);
            this.Axis3_HoldEnable_Obj = new OutBitPort(this, "Axis3_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 59, null);
            this.Axis4_HoldEnable_Obj = new OutBitPort(this, "Axis4_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 60, null);
            this.Axis5_HoldEnable_Obj = new OutBitPort(this, "Axis5_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 61, null);
            this.Axis6_HoldEnable_Obj = new OutBitPort(this, "Axis6_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 62, null);
            this.Axis7_HoldEnable_Obj = new OutBitPort(this, "Axis7_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 63, null);
            this.Axis8_HoldEnable_Obj = new OutBitPort(this, "Axis8_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 64, null);
            this.Axis9_HoldEnable_Obj = new OutBitPort(this, "Axis9_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 65, null);
            this.Axis10_HoldEnable_Obj = new OutBitPort(this, "Axis10_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 66, null);
            this.Axis11_HoldEnable_Obj = new OutBitPort(this, "Axis11_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 67, null);
            this.Axis12_HoldEnable_Obj = new OutBitPort(this, "Axis12_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 68, null);
            this.Axis13_HoldEnable_Obj = new OutBitPort(this, "Axis13_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 69, null);
            this.Axis14_HoldEnable_Obj = new OutBitPort(this, "Axis14_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 70, null);
            this.Axis15_HoldEnable_Obj = new OutBitPort(this, "Axis15_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 71, null);
            this.Axis16_HoldEnable_Obj = new OutBitPort(this, "Axis16_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 72, null);
            this.Axis17_HoldEnable_Obj = new OutBitPort(this, "Axis17_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 73, null);
            this.Axis18_HoldEnable_Obj = new OutBitPort(this, "Axis18_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 74, null);
            this.Axis19_HoldEnable_Obj = new OutBitPort(this, "Axis19_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 75, null);
            this.Axis20_HoldEnable_Obj = new OutBitPort(this, "Axis20_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 76, null);
            this.Axis21_HoldEnable_Obj = new OutBitPort(this, "Axis21_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 77, null);
            this.Axis22_HoldEnable_Obj = new OutBitPort(this, "Axis22_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 78, null);
            this.Axis23_HoldEnable_Obj = new OutBitPort(this, "Axis23_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 79, null);
            this.Axis24_HoldEnable_Obj = new OutBitPort(this, "Axis24_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 80, null);
            this.Axis25_HoldEnable_Obj = new OutBitPort(this, "Axis25_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 81, null);
            this.Axis26_HoldEnable_Obj = new OutBitPort(this, "Axis26_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 82, null);
            this.Axis27_HoldEnable_Obj = new OutBitPort(this, "Axis27_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 83, null);
            this.Axis28_HoldEnable_Obj = new OutBitPort(this, "Axis28_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 84, null);
            this.Axis29_HoldEnable_Obj = new OutBitPort(this, "Axis29_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 85, null);
            this.Axis30_HoldEnable_Obj = new OutBitPort(this, "Axis30_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 86, null);
            this.Axis31_HoldEnable_Obj = new OutBitPort(this, "Axis31_HoldEnable_Obj", -1, -1, NUMOF_AXIS + 87, null);
            // The Enable, On and AlarmReset outputs for axes 16 to 31 are each created as one run
            // of 16, where axes 0 to 15 use runs of 8.
            this.Axis16_Enable_Obj = new OutBitPort(this, "Axis16_Enable_Obj", -1, -1, NUMOF_AXIS + 88, null);
            this.Axis17_Enable_Obj = new OutBitPort(this, "Axis17_Enable_Obj", -1, -1, NUMOF_AXIS + 89, null);
            this.Axis18_Enable_Obj = new OutBitPort(this, "Axis18_Enable_Obj", -1, -1, NUMOF_AXIS + 90, null);
            this.Axis19_Enable_Obj = new OutBitPort(this, "Axis19_Enable_Obj", -1, -1, NUMOF_AXIS + 91, null);
            this.Axis20_Enable_Obj = new OutBitPort(this, "Axis20_Enable_Obj", -1, -1, NUMOF_AXIS + 92, null);
            this.Axis21_Enable_Obj = new OutBitPort(this, "Axis21_Enable_Obj", -1, -1, NUMOF_AXIS + 93, null);
            this.Axis22_Enable_Obj = new OutBitPort(this, "Axis22_Enable_Obj", -1, -1, NUMOF_AXIS + 94, null);
            this.Axis23_Enable_Obj = new OutBitPort(this, "Axis23_Enable_Obj", -1, -1, NUMOF_AXIS + 95, null);
            this.Axis24_Enable_Obj = new OutBitPort(this, "Axis24_Enable_Obj", -1, -1, NUMOF_AXIS + 96, null);
            this.Axis25_Enable_Obj = new OutBitPort(this, "Axis25_Enable_Obj", -1, -1, NUMOF_AXIS + 97, null);
            this.Axis26_Enable_Obj = new OutBitPort(this, "Axis26_Enable_Obj", -1, -1, NUMOF_AXIS + 98, null);
            this.Axis27_Enable_Obj = new OutBitPort(this, "Axis27_Enable_Obj", -1, -1, NUMOF_AXIS + 99, null);
            this.Axis28_Enable_Obj = new OutBitPort(this, "Axis28_Enable_Obj", -1, -1, NUMOF_AXIS + 100, null);
            this.Axis29_Enable_Obj = new OutBitPort(this, "Axis29_Enable_Obj", -1, -1, NUMOF_AXIS + 101, null);
            this.Axis30_Enable_Obj = new OutBitPort(this, "Axis30_Enable_Obj", -1, -1, NUMOF_AXIS + 102, null);
            this.Axis31_Enable_Obj = new OutBitPort(this, "Axis31_Enable_Obj", -1, -1, NUMOF_AXIS + 103, null);
            this.Axis16_On_Obj = new OutBitPort(this, "Axis16_On_Obj", -1, -1, NUMOF_AXIS + 104, null);
            this.Axis17_On_Obj = new OutBitPort(this, "Axis17_On_Obj", -1, -1, NUMOF_AXIS + 105, null);
            this.Axis18_On_Obj = new OutBitPort(this, "Axis18_On_Obj", -1, -1, NUMOF_AXIS + 106, null);
            this.Axis19_On_Obj = new OutBitPort(this, "Axis19_On_Obj", -1, -1, NUMOF_AXIS + 107, null);
            this.Axis20_On_Obj = new OutBitPort(this, "Axis20_On_Obj", -1, -1, NUMOF_AXIS + 108, null);
            this.Axis21_On_Obj = new OutBitPort(this, "Axis21_On_Obj", -1, -1, NUMOF_AXIS + 109, null);
            this.Axis22_On_Obj = new OutBitPort(this, "Axis22_On_Obj", -1, -1, NUMOF_AXIS + 110, null);
            this.Axis23_On_Obj = new OutBitPort(this, "Axis23_On_Obj", -1, -1, NUMOF_AXIS + 111, null);
            this.Axis24_On_Obj = new OutBitPort(this, "Axis24_On_Obj", -1, -1, NUMOF_AXIS + 112, null);
            this.Axis25_On_Obj = new OutBitPort(this, "Axis25_On_Obj", -1, -1, NUMOF_AXIS + 113, null);
            this.Axis26_On_Obj = new OutBitPort(this, "Axis26_On_Obj", -1, -1, NUMOF_AXIS + 114, null);
            this.Axis27_On_Obj = new OutBitPort(this, "Axis27_On_Obj", -1, -1, NUMOF_AXIS + 115, null);
            this.Axis28_On_Obj = new OutBitPort(this, "Axis28_On_Obj", -1, -1, NUMOF_AXIS + 116, null);
            this.Axis29_On_Obj = new OutBitPort(this, "Axis29_On_Obj", -1, -1, NUMOF_AXIS + 117, null);
            this.Axis30_On_Obj = new OutBitPort(this, "Axis30_On_Obj", -1, -1, NUMOF_AXIS + 118, null);
            this.Axis31_On_Obj = new OutBitPort(this, "Axis31_On_Obj", -1, -1, NUMOF_AXIS + 119, null);
            this.Axis16_AlarmReset_Obj = new OutBitPort(this, "Axis16_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 120, null);
            this.Axis17_AlarmReset_Obj = new OutBitPort(this, "Axis17_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 121, null);
            this.Axis18_AlarmReset_Obj = new OutBitPort(this, "Axis18_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 122, null);
            this.Axis19_AlarmReset_Obj = new OutBitPort(this, "Axis19_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 123, null);
            this.Axis20_AlarmReset_Obj = new OutBitPort(this, "Axis20_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 124, null);
            this.Axis21_AlarmReset_Obj = new OutBitPort(this, "Axis21_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 125, null);
            this.Axis22_AlarmReset_Obj = new OutBitPort(this, "Axis22_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 126, null);
            this.Axis23_AlarmReset_Obj = new OutBitPort(this, "Axis23_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 127, null);
            this.Axis24_AlarmReset_Obj = new OutBitPort(this, "Axis24_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 128, null);
            this.Axis25_AlarmReset_Obj = new OutBitPort(this, "Axis25_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 129, null);
            this.Axis26_AlarmReset_Obj = new OutBitPort(this, "Axis26_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 130, null);
            this.Axis27_AlarmReset_Obj = new OutBitPort(this, "Axis27_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 131, null);
            this.Axis28_AlarmReset_Obj = new OutBitPort(this, "Axis28_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 132, null);
            this.Axis29_AlarmReset_Obj = new OutBitPort(this, "Axis29_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 133, null);
            this.Axis30_AlarmReset_Obj = new OutBitPort(this, "Axis30_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 134, null);
            // Outputs and inputs both end at running index 167, but here that is Axis31_AlarmReset
            // and on the input side it is Axis31_Zero. An index alone does not name a port without
            // its direction.
            this.Axis31_AlarmReset_Obj = new OutBitPort(this, "Axis31_AlarmReset_Obj", -1, -1, NUMOF_AXIS + 135, null);
            #endregion
            #endregion
            #region .:: Analog Port ::.
            // The analog inputs take a running number 0 to 3 as their first numeric argument.
            // Their second numeric argument steps 5, 6, 10, 11, each the previous one plus the
            // previous port's third (5 + 1, 6 + 4, 10 + 1).
            this.DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", 0, 5, 1, false, 0, 0, 0, 255);
            this.Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 1, 6, 4, false, 0, 0, 0, 0xFFFFFFFF);
            this.Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 2, 10, 1, false, 0, 0, 0, 10);
            this.Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 3, 11, 1, false, 0, 0, 0, 10);
            // AVC_Obj, the only analog output, starts its own count at 0 and takes fewer arguments
            // than the inputs: (0, 6, 2, false, 0, 10).
            this.AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0, 6, 2, false, 0, 10);
            #endregion
            #endregion
            #region .:: Register services ::.
            // Each service is created with this controller and passed to Add immediately, in the
            // order DrillTap, HoldTime, LambdaPlc, Latch, PortConfig, SendTotalPulse,
            // FlyCutDiagnosis. They are created after all ports, so any port property they read in
            // their own constructors already holds an object.
            this.DrillTap = new DrillTap(this);
            this.Add(this.DrillTap);
            this.HoldTime = new HoldTime(this);
            this.Add(this.HoldTime);
            this.LambdaPlc = new LambdaPLC(this);
            this.Add(this.LambdaPlc);
            this.Latch = new Latch(this);
            this.Add(this.Latch);
            // PortConfig is the only service built with an extra argument, 220.
            this.PortConfig = new PortConfig(this, 220);
            this.Add(this.PortConfig);
            this.SendTotalPulse = new SendTotalPulse(this);
            this.Add(this.SendTotalPulse);
            this.FlyCutDiagnosis = new FlyCutDiagnosis(this);
            this.Add(this.FlyCutDiagnosis);
            #endregion
        }

        /// <summary>
        /// Reports an offset only for names that exist as public properties of the runtime type and
        /// begin with X or Y; every other case returns -1. Callers pass the Boolean-level name,
        /// such as X00, and the offset comes from the inherited PortOffset dictionary under the key
        /// X00_Obj.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // GetType() returns the runtime type, so a subclass property with the given name also
            // passes this check. A null portName makes GetProperty throw ArgumentNullException
            // before any other test runs.
            if (GetType().GetProperty(portName) == null)
                return -1;
            // SX and SY names start with S, so they fail here and return -1 even though the
            // properties exist; Handwheel and Axis names fail the same way.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                // For example, "Y05" becomes "Y05_Obj". Passing "Y05_Obj" itself also passes the
                // property check, but the lookup then uses "Y05_Obj_Obj".
                string name = portName + "_Obj";
                // Checking ContainsKey first avoids the KeyNotFoundException the indexer throws
                // for a missing key.
                if (PortOffset.ContainsKey(name))
                    return (PortOffset[name]);
            }
            // -1 is the single not-found result for every failing case.
            return (-1);
        }

        /// <summary>
        /// Lazily builds a map from the prefixes X and Y to 48 and 40. X's 48 equals X00_Obj's
        /// running index and Y's 40 equals Y00_Obj's running index in the constructor, so changing
        /// either place without the other breaks that match.
        /// </summary>
        static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                // Built once and kept in a static field, so every LD21E instance reads the same
                // map.
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    // Dictionary.Add throws on a duplicate key, so each prefix can be added only
                    // once.
                    portPrefixBases.Add("X", 48);
                    portPrefixBases.Add("Y", 40);
                }
                return portPrefixBases;
            }
        }

        /// <summary>
        /// Sets the Emulate flag of a bit port found by exact property name. Unlike GetBitPort, it
        /// appends no _Obj, so the caller must pass the port object's name, such as X00_Obj.
        /// Passing X00 finds the Boolean property instead, whose value cannot be cast to BitPort.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                // A missing property makes GetProperty return null, so the chained GetValue call
                // throws NullReferenceException; a value that is not a BitPort throws
                // InvalidCastException. Both are caught below.
                BitPort bit = (BitPort)GetType()
                    .GetProperty(port)
                    .GetValue(this, null);
                // EMULATE_NULL sets Emulate to null, EMULATE_OFF sets it to false, and any other
                // state sets it to true.
                if (EMULATE_STATE.EMULATE_NULL == emulate) //auto
                    bit.Emulate = null;
                else
                    bit.Emulate = (emulate == EMULATE_STATE.EMULATE_OFF ? false : true);
            }
            catch (Exception ex)
            {
                // Rethrows the failure as a plain Exception whose message names the port and
                // appends the original message; only that message text is carried over.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }

        /// <summary>
        /// Returns the port object for a Boolean-level name, so "X00" is looked up as "X00_Obj". An
        /// unknown name, or one whose _Obj property is not a BitPort, ends in the same wrapped
        /// exception as SetPortEmulate.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // Analog names such as AVC also resolve here, to AVC_Obj; whether the cast then
                // succeeds depends on OutAnalogPort's base type.
                return (BitPort)GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception ex)
            {
                // Uses the same message text as SetPortEmulate, even though this method only reads
                // a port.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }
    }
}
