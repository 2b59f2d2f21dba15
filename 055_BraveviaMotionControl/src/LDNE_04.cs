/*
 * Defines a Controller subclass that exposes one controller's input bits, output bits, analog
 * values and twelve child app objects as named public properties and fields. The constructor
 * builds every port object and binds it to fixed index numbers. For inputs it also binds a pointer
 * into an inherited attribute block. It then creates each child app and registers it with Add.
 * Each bool or int property reads its port object on every call, and output bools write through to
 * it, so nothing is usable until the constructor has run. The methods at the end use reflection
 * over these property names to find ports, look up offsets in the inherited PortOffset table, and
 * set a port's Emulate value.
 */
using System;
using System.Collections.Generic;
using Device;
using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// Registers the class through ControllerSubClassAttribute with a model key string, a DLL file
    /// name, a string equal to this class's full name in its namespace, ControllerType.Controller,
    /// two display strings and a true flag. The full-name argument is a plain string, so renaming
    /// the class or the namespace does not change it. The class derives from Controller and uses
    /// its Online flag, PortOffset dictionary, Add method and m_pInPortAttributes pointer
    /// throughout.
    /// </summary>
    [ControllerSubClassAttribute("LDNE-04","Lambda.dll", "Bravevia.MotionControl.LDNE_04",ControllerType.Controller, "朗达控制器", "Lambda  Controller", true)]
    public class LDNE_04 : Controller
    {
#region "Constants"
        private const string INMAP_CIPHER = "..2#114###..................";
        private const string OUTMAP_CIPHER = "..2#112#...........";
        private const string SYNOUTMAP_CIPHER = "11.....";
        /// <summary>
        /// AVC_OFFSET holds 6, the same number the constructor passes as the second numeric
        /// argument when it builds AVC_Obj. The constructor writes the literal rather than this
        /// constant, so changing one leaves the other as it was.
        /// </summary>
        private const int AVC_OFFSET = 6;
        /// <summary>
        /// NUMOF_AXIS holds 16, matching the per-axis port groups below, each of which runs from
        /// Axis0 to Axis15. The constructor wires those groups line by line rather than looping
        /// over this count.
        /// </summary>
        private const int NUMOF_AXIS = 16;

#endregion

#region "Member Variables"
      
#region "In/Out/Table Ports"

#region "Handwheel_Axis"
        /// <summary>
        /// Handwheel_Axis0 to Handwheel_Axis7 are eight input bits tagged BitPortAttr(false, true,
        /// false) with IsVisibility true, the same tag as the Handwheel_Ratio group. The per-axis
        /// groups further down use (false, false, false) and the X inputs use (true, true, false),
        /// so the first two flags are what set these groups apart.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility=true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }
        /// <summary>
        /// The bool view reads the port's Value on each call, so it always reflects what the port
        /// object holds at that moment. Its private setter has an empty body: an assignment inside
        /// the class compiles but stores nothing. Every input bit below repeats this read-only
        /// pattern.
        /// </summary>
        public bool Handwheel_Axis0 { get { return Handwheel_Axis0_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis1_Obj { get; private set; }
        public bool Handwheel_Axis1 { get { return Handwheel_Axis1_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis2_Obj { get; private set; }
        public bool Handwheel_Axis2 { get { return Handwheel_Axis2_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis3_Obj { get; private set; }
        public bool Handwheel_Axis3 { get { return Handwheel_Axis3_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis4_Obj { get; private set; }
        public bool Handwheel_Axis4 { get { return Handwheel_Axis4_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis5_Obj { get; private set; }
        public bool Handwheel_Axis5 { get { return Handwheel_Axis5_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis6_Obj { get; private set; }
        public bool Handwheel_Axis6 { get { return Handwheel_Axis6_Obj.Value; } private set { } }
        
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis7_Obj { get; private set; }
        public bool Handwheel_Axis7 { get { return Handwheel_Axis7_Obj.Value; } private set { } }

#endregion
        
#region "Handwheel_Ratio"
        /// <summary>
        /// Handwheel_Ratio0 to Handwheel_Ratio7 are eight further input bits. In the constructor
        /// they take first values 0 to 7 and attribute slots 16 to 23, directly below the
        /// Handwheel_Axis bits at slots 24 to 31, even though they are declared after them here.
        /// Declaration order therefore says nothing about slot order; only the constructor sets the
        /// mapping.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }
        public bool Handwheel_Ratio0 { get { return Handwheel_Ratio0_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio1_Obj { get; private set; }
        public bool Handwheel_Ratio1 { get { return Handwheel_Ratio1_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio2_Obj { get; private set; }
        public bool Handwheel_Ratio2 { get { return Handwheel_Ratio2_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio3_Obj { get; private set; }
        public bool Handwheel_Ratio3 { get { return Handwheel_Ratio3_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio4_Obj { get; private set; }
        public bool Handwheel_Ratio4 { get { return Handwheel_Ratio4_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio5_Obj { get; private set; }
        public bool Handwheel_Ratio5 { get { return Handwheel_Ratio5_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio6_Obj { get; private set; }
        public bool Handwheel_Ratio6 { get { return Handwheel_Ratio6_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio7_Obj { get; private set; }
        public bool Handwheel_Ratio7 { get { return Handwheel_Ratio7_Obj.Value; } private set { } }
#endregion
        
#region "Axisinfo"
        /// <summary>
        /// Axis0_Alarm to Axis15_Alarm give one read-only input bit per axis, sixteen in all. Their
        /// slots are not one run: axes 0 to 7 use attribute slots 32 to 39 and axes 8 to 15 use 80
        /// to 87. Code that derives a slot from an axis number has to branch at axis 8 instead of
        /// adding the axis number to a single base.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Alarm_Obj { get; private set; }
        public bool Axis0_Alarm { get { return Axis0_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Alarm_Obj { get; private set; }
        public bool Axis1_Alarm { get { return Axis1_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Alarm_Obj { get; private set; }
        public bool Axis2_Alarm { get { return Axis2_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Alarm_Obj { get; private set; }
        public bool Axis3_Alarm { get { return Axis3_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Alarm_Obj { get; private set; }
        public bool Axis4_Alarm { get { return Axis4_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Alarm_Obj { get; private set; }
        public bool Axis5_Alarm { get { return Axis5_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Alarm_Obj { get; private set; }
        public bool Axis6_Alarm { get { return Axis6_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Alarm_Obj { get; private set; }
        public bool Axis7_Alarm { get { return Axis7_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// Axis8 starts the upper alarm block. Worked example: Axis7_Alarm sits at slot 39 with
        /// first value 23, while Axis8_Alarm jumps to slot 80 with first value 112; the X input
        /// bits fill slots 48 to 75 between the two blocks.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Alarm_Obj { get; private set; }
        public bool Axis8_Alarm { get { return Axis8_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_Alarm_Obj { get; private set; }
        public bool Axis9_Alarm { get { return Axis9_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_Alarm_Obj { get; private set; }
        public bool Axis10_Alarm { get { return Axis10_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_Alarm_Obj { get; private set; }
        public bool Axis11_Alarm { get { return Axis11_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_Alarm_Obj { get; private set; }
        public bool Axis12_Alarm { get { return Axis12_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_Alarm_Obj { get; private set; }
        public bool Axis13_Alarm { get { return Axis13_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_Alarm_Obj { get; private set; }
        public bool Axis14_Alarm { get { return Axis14_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_Alarm_Obj { get; private set; }
        public bool Axis15_Alarm { get { return Axis15_Alarm_Obj.Value; } private set { } }
#endregion
        
#region "Axis Zero"
        /// <summary>
        /// Axis0_Zero to Axis15_Zero follow the same split as the alarm bits. Axes 0 to 7 take
        /// slots 40 to 47 with first values 24 to 31, and axes 8 to 15 take slots 88 to 95 with
        /// first values 120 to 127. For any axis the zero bit's slot is its alarm slot plus 8: axis
        /// 3 is alarm 35, zero 43; axis 12 is alarm 84, zero 92.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Zero_Obj { get; private set; }
        public bool Axis0_Zero { get { return Axis0_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Zero_Obj { get; private set; }
        public bool Axis1_Zero { get { return Axis1_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Zero_Obj { get; private set; }
        public bool Axis2_Zero { get { return Axis2_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Zero_Obj { get; private set; }
        public bool Axis3_Zero { get { return Axis3_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Zero_Obj { get; private set; }
        public bool Axis4_Zero { get { return Axis4_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Zero_Obj { get; private set; }
        public bool Axis5_Zero { get { return Axis5_Zero_Obj.Value; } private set { } }
        
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Zero_Obj { get; private set; }
        public bool Axis6_Zero { get { return Axis6_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Zero_Obj { get; private set; }
        public bool Axis7_Zero { get { return Axis7_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// Axis8_Zero begins the upper zero block at slot 88, right after the upper alarm block
        /// ends at 87. In the same way, the lower zero block at 40 follows the lower alarm block
        /// ending at 39.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Zero_Obj { get; private set; }
        public bool Axis8_Zero { get { return Axis8_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_Zero_Obj { get; private set; }
        public bool Axis9_Zero { get { return Axis9_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_Zero_Obj { get; private set; }
        public bool Axis10_Zero { get { return Axis10_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_Zero_Obj { get; private set; }
        public bool Axis11_Zero { get { return Axis11_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_Zero_Obj { get; private set; }
        public bool Axis12_Zero { get { return Axis12_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_Zero_Obj { get; private set; }
        public bool Axis13_Zero { get { return Axis13_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_Zero_Obj { get; private set; }
        public bool Axis14_Zero { get { return Axis14_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_Zero_Obj { get; private set; }
        public bool Axis15_Zero { get { return Axis15_Zero_Obj.Value; } private set { } }
#endregion
        
#region "In Port Register"

        #region "In0"
        /// <summary>
        /// X00 to X15 are the first sixteen general input bits, tagged BitPortAttr(true, true,
        /// false); only these and the hidden SX bits set the first flag. In the constructor each
        /// Xnn takes first value 32 + nn, second value 52 + nn and slot 48 + nn, so all three move
        /// in step. X05, for example, is 37, 57 and slot 53.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X00_Obj { get; private set; }
        public bool X00 { get { return X00_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X01_Obj { get; private set; }
        public bool X01 { get { return X01_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X02_Obj { get; private set; }
        public bool X02 { get { return X02_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X03_Obj { get; private set; }
        public bool X03 { get { return X03_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X04_Obj { get; private set; }
        public bool X04 { get { return X04_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X05_Obj { get; private set; }
        public bool X05 { get { return X05_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X06_Obj { get; private set; }
        public bool X06 { get { return X06_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X07_Obj { get; private set; }
        public bool X07 { get { return X07_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X08_Obj { get; private set; }
        public bool X08 { get { return X08_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X09_Obj { get; private set; }
        public bool X09 { get { return X09_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X10_Obj { get; private set; }
        public bool X10 { get { return X10_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X11_Obj { get; private set; }
        public bool X11 { get { return X11_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X12_Obj { get; private set; }
        public bool X12 { get { return X12_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X13_Obj { get; private set; }
        public bool X13 { get { return X13_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X14_Obj { get; private set; }
        public bool X14 { get { return X14_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X15_Obj { get; private set; }
        public bool X15 { get { return X15_Obj.Value; } private set { } }
        #endregion

        #region "In1"
        /// <summary>
        /// X16 to X27 continue the same numbering without a break, so the twenty-eight X bits fill
        /// slots 48 to 75. X27 ends at first value 59, second value 79 and slot 75. Their names
        /// start with X, so they pass the prefix test in GetPortOffset.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X16_Obj { get; private set; }
        public bool X16 { get { return X16_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X17_Obj { get; private set; }
        public bool X17 { get { return X17_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X18_Obj { get; private set; }
        public bool X18 { get { return X18_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X19_Obj { get; private set; }
        public bool X19 { get { return X19_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X20_Obj { get; private set; }
        public bool X20 { get { return X20_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X21_Obj { get; private set; }
        public bool X21 { get { return X21_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X22_Obj { get; private set; }
        public bool X22 { get { return X22_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X23_Obj { get; private set; }
        public bool X23 { get { return X23_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X24_Obj { get; private set; }
        public bool X24 { get { return X24_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X25_Obj { get; private set; }
        public bool X25 { get { return X25_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X26_Obj { get; private set; }
        public bool X26 { get { return X26_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X27_Obj { get; private set; }
        public bool X27 { get { return X27_Obj.Value; } private set { } }
        #endregion

        #region "SIn"
        /// <summary>
        /// SX00 to SX15 are input bits tagged IsVisibility = false, unlike the X bits. They take
        /// attribute slots 0 to 15 and pass -1 for both of the first two numbers. Their names start
        /// with S, so GetPortOffset's X/Y prefix test rejects them and returns -1 even though their
        /// properties exist.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX00_Obj { get; private set; }
        public bool SX00 { get { return SX00_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX01_Obj { get; private set; }
        public bool SX01 { get { return SX01_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX02_Obj { get; private set; }
        public bool SX02 { get { return SX02_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX03_Obj { get; private set; }
        public bool SX03 { get { return SX03_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX04_Obj { get; private set; }
        public bool SX04 { get { return SX04_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX05_Obj { get; private set; }
        public bool SX05 { get { return SX05_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX06_Obj { get; private set; }
        public bool SX06 { get { return SX06_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX07_Obj { get; private set; }
        public bool SX07 { get { return SX07_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX08_Obj { get; private set; }
        public bool SX08 { get { return SX08_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX09_Obj { get; private set; }
        public bool SX09 { get { return SX09_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX10_Obj { get; private set; }
        public bool SX10 { get { return SX10_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX11_Obj { get; private set; }
        public bool SX11 { get { return SX11_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX12_Obj { get; private set; }
        public bool SX12 { get { return SX12_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX13_Obj { get; private set; }
        public bool SX13 { get { return SX13_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX14_Obj { get; private set; }
        public bool SX14 { get { return SX14_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX15_Obj { get; private set; }
        public bool SX15 { get { return SX15_Obj.Value; } private set { } }
        #endregion

        #region "Axis HoldState"
        /// <summary>
        /// Axis0_HoldState to Axis15_HoldState are sixteen read-only bits in one unbroken run of
        /// slots, 96 to 111, with axis n at 96 + n. Unlike the alarm and zero bits they are not
        /// split at axis 8, and both of their first two numbers are -1.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_HoldState_Obj { get; private set; }
        public bool Axis0_HoldState { get { return Axis0_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_HoldState_Obj { get; private set; }
        public bool Axis1_HoldState { get { return Axis1_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_HoldState_Obj { get; private set; }
        public bool Axis2_HoldState { get { return Axis2_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_HoldState_Obj { get; private set; }
        public bool Axis3_HoldState { get { return Axis3_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_HoldState_Obj { get; private set; }
        public bool Axis4_HoldState { get { return Axis4_HoldState_Obj.Value; } private set { } }
        
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_HoldState_Obj { get; private set; }
        public bool Axis5_HoldState { get { return Axis5_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_HoldState_Obj { get; private set; }
        public bool Axis6_HoldState { get { return Axis6_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_HoldState_Obj { get; private set; }
        public bool Axis7_HoldState { get { return Axis7_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_HoldState_Obj { get; private set; }
        public bool Axis8_HoldState { get { return Axis8_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_HoldState_Obj { get; private set; }
        public bool Axis9_HoldState { get { return Axis9_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_HoldState_Obj { get; private set; }
        public bool Axis10_HoldState { get { return Axis10_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_HoldState_Obj { get; private set; }
        public bool Axis11_HoldState { get { return Axis11_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_HoldState_Obj { get; private set; }
        public bool Axis12_HoldState { get { return Axis12_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_HoldState_Obj { get; private set; }
        public bool Axis13_HoldState { get { return Axis13_HoldState_Obj.Value; } private set { } }
        
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_HoldState_Obj { get; private set; }
        public bool Axis14_HoldState { get { return Axis14_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_HoldState_Obj { get; private set; }
        public bool Axis15_HoldState { get { return Axis15_HoldState_Obj.Value; } private set { } }
        #endregion

        #region "FIN"
        /// <summary>
        /// FIn0 to FIn47 are forty-eight read-only bits at slots 112 to 159, with FInN at 112 + N,
        /// so 159 is the highest input slot the constructor uses. The input slots assigned in the
        /// constructor are 0 to 75 and 80 to 159; 76 to 79 are left unassigned.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn0_Obj { get; private set; }
        public bool FIn0 { get { return FIn0_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn1_Obj { get; private set; }
        public bool FIn1 { get { return FIn1_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn2_Obj { get; private set; }
        public bool FIn2 { get { return FIn2_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn3_Obj { get; private set; }
        public bool FIn3 { get { return FIn3_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn4_Obj { get; private set; }
        public bool FIn4 { get { return FIn4_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn5_Obj { get; private set; }
        public bool FIn5 { get { return FIn5_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn6_Obj { get; private set; }
        public bool FIn6 { get { return FIn6_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn7_Obj { get; private set; }
        public bool FIn7 { get { return FIn7_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn8_Obj { get; private set; }
        public bool FIn8 { get { return FIn8_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn9_Obj { get; private set; }
        public bool FIn9 { get { return FIn9_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn10_Obj { get; private set; }
        public bool FIn10 { get { return FIn10_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn11_Obj { get; private set; }
        public bool FIn11 { get { return FIn11_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn12_Obj { get; private set; }
        public bool FIn12 { get { return FIn12_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn13_Obj { get; private set; }
        public bool FIn13 { get { return FIn13_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn14_Obj { get; private set; }
        public bool FIn14 { get { return FIn14_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn15_Obj { get; private set; }
        public bool FIn15 { get { return FIn15_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn16_Obj { get; private set; }
        public bool FIn16 { get { return FIn16_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn17_Obj { get; private set; }
        public bool FIn17 { get { return FIn17_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn18_Obj { get; private set; }
        public bool FIn18 { get { return FIn18_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn19_Obj { get; private set; }
        public bool FIn19 { get { return FIn19_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn20_Obj { get; private set; }
        public bool FIn20 { get { return FIn20_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn21_Obj { get; private set; }
        public bool FIn21 { get { return FIn21_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn22_Obj { get; private set; }
        public bool FIn22 { get { return FIn22_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn23_Obj { get; private set; }
        public bool FIn23 { get { return FIn23_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn24_Obj { get; private set; }
        public bool FIn24 { get { return FIn24_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn25_Obj { get; private set; }
        public bool FIn25 { get { return FIn25_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn26_Obj { get; private set; }
        public bool FIn26 { get { return FIn26_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn27_Obj { get; private set; }
        public bool FIn27 { get { return FIn27_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn28_Obj { get; private set; }
        public bool FIn28 { get { return FIn28_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn29_Obj { get; private set; }
        public bool FIn29 { get { return FIn29_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn30_Obj { get; private set; }
        public bool FIn30 { get { return FIn30_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn31_Obj { get; private set; }
        public bool FIn31 { get { return FIn31_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn32_Obj { get; private set; }
        public bool FIn32 { get { return FIn32_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn33_Obj { get; private set; }
        public bool FIn33 { get { return FIn33_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn34_Obj { get; private set; }
        public bool FIn34 { get { return FIn34_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn35_Obj { get; private set; }
        public bool FIn35 { get { return FIn35_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn36_Obj { get; private set; }
        public bool FIn36 { get { return FIn36_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn37_Obj { get; private set; }
        public bool FIn37 { get { return FIn37_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn38_Obj { get; private set; }
        public bool FIn38 { get { return FIn38_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn39_Obj { get; private set; }
        public bool FIn39 { get { return FIn39_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn40_Obj { get; private set; }
        public bool FIn40 { get { return FIn40_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn41_Obj { get; private set; }
        public bool FIn41 { get { return FIn41_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn42_Obj { get; private set; }
        public bool FIn42 { get { return FIn42_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn43_Obj { get; private set; }
        public bool FIn43 { get { return FIn43_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn44_Obj { get; private set; }
        public bool FIn44 { get { return FIn44_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn45_Obj { get; private set; }
        public bool FIn45 { get { return FIn45_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn46_Obj { get; private set; }
        public bool FIn46 { get { return FIn46_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn47_Obj { get; private set; }
        public bool FIn47 { get { return FIn47_Obj.Value; } private set { } }
        #endregion

        #region "Axis Enable"
        /// <summary>
        /// Axis0_Enable to Axis15_Enable are output bits. Unlike the inputs, both the port object
        /// and its bool view have public setters, so callers can replace the port object itself as
        /// well as write its value. Their output slots are 16 to 23 for axes 0 to 7 and 48 to 55
        /// for axes 8 to 15, with the Y outputs at 40 to 47 between them.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_Enable_Obj { get; set; }
        /// <summary>
        /// Reading returns the port's current Value and writing stores straight into it, so
        /// Axis0_Enable = true does the same as Axis0_Enable_Obj.Value = true. If Axis0_Enable_Obj
        /// has been set to null through its public setter, both directions throw
        /// NullReferenceException. Every output bit below repeats this pass-through.
        /// </summary>
        public bool Axis0_Enable { get { return Axis0_Enable_Obj.Value; } set { Axis0_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_Enable_Obj { get; set; }
        public bool Axis1_Enable { get { return Axis1_Enable_Obj.Value; } set { Axis1_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_Enable_Obj { get; set; }
        public bool Axis2_Enable { get { return Axis2_Enable_Obj.Value; } set { Axis2_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_Enable_Obj { get; set; }
        public bool Axis3_Enable { get { return Axis3_Enable_Obj.Value; } set { Axis3_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_Enable_Obj { get; set; }
        public bool Axis4_Enable { get { return Axis4_Enable_Obj.Value; } set { Axis4_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_Enable_Obj { get; set; }
        public bool Axis5_Enable { get { return Axis5_Enable_Obj.Value; } set { Axis5_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_Enable_Obj { get; set; }
        public bool Axis6_Enable { get { return Axis6_Enable_Obj.Value; } set { Axis6_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_Enable_Obj { get; set; }
        public bool Axis7_Enable { get { return Axis7_Enable_Obj.Value; } set { Axis7_Enable_Obj.Value = value; } }

        /// <summary>
        /// Worked example of the split: Axis7_Enable uses output slot 23 and Axis8_Enable jumps to
        /// 48, a step of 25. The On bits (31 to 56) and the AlarmReset bits (39 to 64) jump by the
        /// same 25 between axis 7 and axis 8.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_Enable_Obj { get; set; }
        public bool Axis8_Enable { get { return Axis8_Enable_Obj.Value; } set { Axis8_Enable_Obj.Value = value; } }
        
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_Enable_Obj { get; set; }
        public bool Axis9_Enable { get { return Axis9_Enable_Obj.Value; } set { Axis9_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_Enable_Obj { get; set; }
        public bool Axis10_Enable { get { return Axis10_Enable_Obj.Value; } set { Axis10_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_Enable_Obj { get; set; }
        public bool Axis11_Enable { get { return Axis11_Enable_Obj.Value; } set { Axis11_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_Enable_Obj { get; set; }
        public bool Axis12_Enable { get { return Axis12_Enable_Obj.Value; } set { Axis12_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_Enable_Obj { get; set; }
        public bool Axis13_Enable { get { return Axis13_Enable_Obj.Value; } set { Axis13_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_Enable_Obj { get; set; }
        public bool Axis14_Enable { get { return Axis14_Enable_Obj.Value; } set { Axis14_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_Enable_Obj { get; set; }
        public bool Axis15_Enable { get { return Axis15_Enable_Obj.Value; } set { Axis15_Enable_Obj.Value = value; } }
        #endregion

        #region "Axis On"
        /// <summary>
        /// Axis0_On to Axis15_On use output slots 24 to 31 and 56 to 63, each eight above the
        /// Enable bit of the same axis. For example, axis 2 has enable 18 and on 26; axis 10 has
        /// enable 50 and on 58.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_On_Obj { get; set; }
        public bool Axis0_On { get { return Axis0_On_Obj.Value; } set { Axis0_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_On_Obj { get; set; }
        public bool Axis1_On { get { return Axis1_On_Obj.Value; } set { Axis1_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_On_Obj { get; set; }
        public bool Axis2_On { get { return Axis2_On_Obj.Value; } set { Axis2_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_On_Obj { get; set; }
        public bool Axis3_On { get { return Axis3_On_Obj.Value; } set { Axis3_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_On_Obj { get; set; }
        public bool Axis4_On { get { return Axis4_On_Obj.Value; } set { Axis4_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_On_Obj { get; set; }
        public bool Axis5_On { get { return Axis5_On_Obj.Value; } set { Axis5_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_On_Obj { get; set; }
        public bool Axis6_On { get { return Axis6_On_Obj.Value; } set { Axis6_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_On_Obj { get; set; }
        public bool Axis7_On { get { return Axis7_On_Obj.Value; } set { Axis7_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_On_Obj { get; set; }
        public bool Axis8_On { get { return Axis8_On_Obj.Value; } set { Axis8_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_On_Obj { get; set; }
        public bool Axis9_On { get { return Axis9_On_Obj.Value; } set { Axis9_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_On_Obj { get; set; }
        public bool Axis10_On { get { return Axis10_On_Obj.Value; } set { Axis10_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_On_Obj { get; set; }
        public bool Axis11_On { get { return Axis11_On_Obj.Value; } set { Axis11_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_On_Obj { get; set; }
        public bool Axis12_On { get { return Axis12_On_Obj.Value; } set { Axis12_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_On_Obj { get; set; }
        public bool Axis13_On { get { return Axis13_On_Obj.Value; } set { Axis13_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_On_Obj { get; set; }
        public bool Axis14_On { get { return Axis14_On_Obj.Value; } set { Axis14_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_On_Obj { get; set; }
        public bool Axis15_On { get { return Axis15_On_Obj.Value; } set { Axis15_On_Obj.Value = value; } }
        #endregion


        #region "Out0"
        /// <summary>
        /// Y00 to Y07 are the only Y outputs: eight bits at output slots 40 to 47, first values 80
        /// to 87 and second values 44 to 51. Y03, for instance, is 83, 47 and slot 43. Their names
        /// pass GetPortOffset's prefix test, and PortPrefixBases pairs the Y prefix with 40, the
        /// slot of Y00.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y00_Obj { get; set; }
        public bool Y00 { get { return Y00_Obj.Value; } set { Y00_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y01_Obj { get; set; }
        public bool Y01 { get { return Y01_Obj.Value; } set { Y01_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y02_Obj { get; set; }
        public bool Y02 { get { return Y02_Obj.Value; } set { Y02_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y03_Obj { get; set; }
        public bool Y03 { get { return Y03_Obj.Value; } set { Y03_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y04_Obj { get; set; }
        public bool Y04 { get { return Y04_Obj.Value; } set { Y04_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y05_Obj { get; set; }
        public bool Y05 { get { return Y05_Obj.Value; } set { Y05_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y06_Obj { get; set; }
        public bool Y06 { get { return Y06_Obj.Value; } set { Y06_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y07_Obj { get; set; }
        public bool Y07 { get { return Y07_Obj.Value; } set { Y07_Obj.Value = value; } }
        #endregion

        #region "Out1"

        #region "SOut"
        /// <summary>
        /// SY00 to SY15 sit under the Out1 region and are tagged IsVisibility = false, like the SX
        /// inputs. They fill output slots 0 to 15 with first values 64 to 79 and second values 16
        /// to 31, so SYnn is 64 + nn, 16 + nn, nn. The S prefix keeps them out of GetPortOffset's
        /// X/Y branch.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY00_Obj { get; set; }
        public bool SY00 { get { return SY00_Obj.Value; } set { SY00_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY01_Obj { get; set; }
        public bool SY01 { get { return SY01_Obj.Value; } set { SY01_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY02_Obj { get; set; }
        public bool SY02 { get { return SY02_Obj.Value; } set { SY02_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY03_Obj { get; set; }
        public bool SY03 { get { return SY03_Obj.Value; } set { SY03_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY04_Obj { get; set; }
        public bool SY04 { get { return SY04_Obj.Value; } set { SY04_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY05_Obj { get; set; }
        public bool SY05 { get { return SY05_Obj.Value; } set { SY05_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY06_Obj { get; set; }
        public bool SY06 { get { return SY06_Obj.Value; } set { SY06_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY07_Obj { get; set; }
        public bool SY07 { get { return SY07_Obj.Value; } set { SY07_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY08_Obj { get; set; }
        public bool SY08 { get { return SY08_Obj.Value; } set { SY08_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY09_Obj { get; set; }
        public bool SY09 { get { return SY09_Obj.Value; } set { SY09_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY10_Obj { get; set; }
        public bool SY10 { get { return SY10_Obj.Value; } set { SY10_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY11_Obj { get; set; }
        public bool SY11 { get { return SY11_Obj.Value; } set { SY11_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY12_Obj { get; set; }
        public bool SY12 { get { return SY12_Obj.Value; } set { SY12_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY13_Obj { get; set; }
        public bool SY13 { get { return SY13_Obj.Value; } set { SY13_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY14_Obj { get; set; }
        public bool SY14 { get { return SY14_Obj.Value; } set { SY14_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY15_Obj { get; set; }
        public bool SY15 { get { return SY15_Obj.Value; } set { SY15_Obj.Value = value; } }
        #endregion
        #endregion

        #region "7A"
        /// <summary>
        /// The region named 7A holds Axis0_AlarmReset to Axis15_AlarmReset. These are sixteen
        /// output bits at slots 32 to 39 for axes 0 to 7 and 64 to 71 for axes 8 to 15, each
        /// sixteen above that axis's Enable bit. For example, axis 5 has 21 and 37; axis 13 has 53
        /// and 69.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_AlarmReset_Obj { get; set; }
        public bool Axis0_AlarmReset { get { return Axis0_AlarmReset_Obj.Value; } set { Axis0_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_AlarmReset_Obj { get; set; }
        public bool Axis1_AlarmReset { get { return Axis1_AlarmReset_Obj.Value; } set { Axis1_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_AlarmReset_Obj { get; set; }
        public bool Axis2_AlarmReset { get { return Axis2_AlarmReset_Obj.Value; } set { Axis2_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_AlarmReset_Obj { get; set; }
        public bool Axis3_AlarmReset { get { return Axis3_AlarmReset_Obj.Value; } set { Axis3_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_AlarmReset_Obj { get; set; }
        public bool Axis4_AlarmReset { get { return Axis4_AlarmReset_Obj.Value; } set { Axis4_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_AlarmReset_Obj { get; set; }
        public bool Axis5_AlarmReset { get { return Axis5_AlarmReset_Obj.Value; } set { Axis5_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_AlarmReset_Obj { get; set; }
        public bool Axis6_AlarmReset { get { return Axis6_AlarmReset_Obj.Value; } set { Axis6_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_AlarmReset_Obj { get; set; }
        public bool Axis7_AlarmReset { get { return Axis7_AlarmReset_Obj.Value; } set { Axis7_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_AlarmReset_Obj { get; set; }
        public bool Axis8_AlarmReset { get { return Axis8_AlarmReset_Obj.Value; } set { Axis8_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_AlarmReset_Obj { get; set; }
        public bool Axis9_AlarmReset { get { return Axis9_AlarmReset_Obj.Value; } set { Axis9_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_AlarmReset_Obj { get; set; }
        public bool Axis10_AlarmReset { get { return Axis10_AlarmReset_Obj.Value; } set { Axis10_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_AlarmReset_Obj { get; set; }
        public bool Axis11_AlarmReset { get { return Axis11_AlarmReset_Obj.Value; } set { Axis11_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_AlarmReset_Obj { get; set; }
        public bool Axis12_AlarmReset { get { return Axis12_AlarmReset_Obj.Value; } set { Axis12_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_AlarmReset_Obj { get; set; }
        public bool Axis13_AlarmReset { get { return Axis13_AlarmReset_Obj.Value; } set { Axis13_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_AlarmReset_Obj { get; set; }
        public bool Axis14_AlarmReset { get { return Axis14_AlarmReset_Obj.Value; } set { Axis14_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_AlarmReset_Obj { get; set; }
        public bool Axis15_AlarmReset { get { return Axis15_AlarmReset_Obj.Value; } set { Axis15_AlarmReset_Obj.Value = value; } }
        #endregion

        #region "7B"
        /// <summary>
        /// The region named 7B holds Axis0_HoldEnable to Axis15_HoldEnable, the only per-axis
        /// output group in one unbroken run. They use slots 72 to 87 with axis n at 72 + n,
        /// directly after the upper AlarmReset block ends at 71. The matching read-only HoldState
        /// bits also form one run, at input slots 96 to 111.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_HoldEnable_Obj { get; set; }
        public bool Axis0_HoldEnable { get { return Axis0_HoldEnable_Obj.Value; } set { Axis0_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_HoldEnable_Obj { get; set; }
        public bool Axis1_HoldEnable { get { return Axis1_HoldEnable_Obj.Value; } set { Axis1_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_HoldEnable_Obj { get; set; }
        public bool Axis2_HoldEnable { get { return Axis2_HoldEnable_Obj.Value; } set { Axis2_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_HoldEnable_Obj { get; set; }
        public bool Axis3_HoldEnable { get { return Axis3_HoldEnable_Obj.Value; } set { Axis3_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_HoldEnable_Obj { get; set; }
        public bool Axis4_HoldEnable { get { return Axis4_HoldEnable_Obj.Value; } set { Axis4_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_HoldEnable_Obj { get; set; }
        public bool Axis5_HoldEnable { get { return Axis5_HoldEnable_Obj.Value; } set { Axis5_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_HoldEnable_Obj { get; set; }
        public bool Axis6_HoldEnable { get { return Axis6_HoldEnable_Obj.Value; } set { Axis6_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_HoldEnable_Obj { get; set; }
        public bool Axis7_HoldEnable { get { return Axis7_HoldEnable_Obj.Value; } set { Axis7_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_HoldEnable_Obj { get; set; }
        public bool Axis8_HoldEnable { get { return Axis8_HoldEnable_Obj.Value; } set { Axis8_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_HoldEnable_Obj { get; set; }
        public bool Axis9_HoldEnable { get { return Axis9_HoldEnable_Obj.Value; } set { Axis9_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_HoldEnable_Obj { get; set; }
        public bool Axis10_HoldEnable { get { return Axis10_HoldEnable_Obj.Value; } set { Axis10_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_HoldEnable_Obj { get; set; }
        public bool Axis11_HoldEnable { get { return Axis11_HoldEnable_Obj.Value; } set { Axis11_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_HoldEnable_Obj { get; set; }
        public bool Axis12_HoldEnable { get { return Axis12_HoldEnable_Obj.Value; } set { Axis12_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_HoldEnable_Obj { get; set; }
        public bool Axis13_HoldEnable { get { return Axis13_HoldEnable_Obj.Value; } set { Axis13_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_HoldEnable_Obj { get; set; }
        public bool Axis14_HoldEnable { get { return Axis14_HoldEnable_Obj.Value; } set { Axis14_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_HoldEnable_Obj { get; set; }
        public bool Axis15_HoldEnable { get { return Axis15_HoldEnable_Obj.Value; } set { Axis15_HoldEnable_Obj.Value = value; } }
        #endregion

        #region "FOut"

        #region "FOut0"
        /// <summary>
        /// FOut0 to FOut15 are the last output bits, at slots 88 to 103 with FOutN at 88 + N.
        /// Together with the groups above, the output lines in the constructor cover slots 0 to 103
        /// with no gap and no slot used twice. All FOut lines pass -1 for the first two numbers.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut0_Obj { get; set; }
        public bool FOut0 { get { return FOut0_Obj.Value; } set { FOut0_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut1_Obj { get; set; }
        public bool FOut1 { get { return FOut1_Obj.Value; } set { FOut1_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut2_Obj { get; set; }
        public bool FOut2 { get { return FOut2_Obj.Value; } set { FOut2_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut3_Obj { get; set; }
        public bool FOut3 { get { return FOut3_Obj.Value; } set { FOut3_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut4_Obj { get; set; }
        public bool FOut4 { get { return FOut4_Obj.Value; } set { FOut4_Obj.Value = value; } }
        
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut5_Obj { get; set; }
        public bool FOut5 { get { return FOut5_Obj.Value; } set { FOut5_Obj.Value = value; } }
        
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut6_Obj { get; set; }
        public bool FOut6 { get { return FOut6_Obj.Value; } set { FOut6_Obj.Value = value; } }
        
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut7_Obj { get; set; }
        public bool FOut7 { get { return FOut7_Obj.Value; } set { FOut7_Obj.Value = value; } }
        
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut8_Obj { get; set; }
        public bool FOut8 { get { return FOut8_Obj.Value; } set { FOut8_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut9_Obj { get; set; }
        public bool FOut9 { get { return FOut9_Obj.Value; } set { FOut9_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut10_Obj { get; set; }
        public bool FOut10 { get { return FOut10_Obj.Value; } set { FOut10_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut11_Obj { get; set; }
        public bool FOut11 { get { return FOut11_Obj.Value; } set { FOut11_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut12_Obj { get; set; }
        public bool FOut12 { get { return FOut12_Obj.Value; } set { FOut12_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut13_Obj { get; set; }
        public bool FOut13 { get { return FOut13_Obj.Value; } set { FOut13_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut14_Obj { get; set; }
        public bool FOut14 { get { return FOut14_Obj.Value; } set { FOut14_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut15_Obj { get; set; }
        public bool FOut15 { get { return FOut15_Obj.Value; } set { FOut15_Obj.Value = value; } }
#endregion
        #endregion

        #region "Analog Ports"
        #region "In Analog Ports"
        /// <summary>
        /// DrillStatus_Obj and the three handwheel ports below are analog inputs with private
        /// setters, each created once in the constructor. Their int views have getters only, so
        /// they cannot be assigned at all, not even inside the class.
        /// </summary>
        public InAnalogPort DrillStatus_Obj { get; private set; }
        public int DrillStatus
        {
            // Int64Value is narrowed to int by a plain cast, which keeps any value between
            // int.MinValue and int.MaxValue unchanged.
            get { return (int)DrillStatus_Obj.Int64Value; }
        }

        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
        public int Handwheel_PulseCount
        {
            // The cast to int is unchecked unless the build enables checked arithmetic, so a port
            // value above int.MaxValue wraps. For example, 4294967295, the last number passed when
            // this port is built, reads back as -1, and 2147483648 reads as -2147483648.
            get { return (int)Handwheel_PulseCount_Obj.Int64Value; }
        }

        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        public int Handwheel_Ratio
        {
            // Reads Handwheel_Ratio_Obj, an analog port separate from the eight Handwheel_Ratio
            // bit ports above. This class reads the two independently and derives neither from the
            // other.
            get { return (int)Handwheel_Ratio_Obj.Int64Value; }
        }

        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
        public int Handwheel_AxisNo
        {
            // Handwheel_AxisNo is also the input of Handwheel_None below: a reading of 0 makes
            // Handwheel_None true, and any other value, such as 3, makes it false.
            get { return (int)Handwheel_AxisNo_Obj.Int64Value; }
        }
        #endregion

        #region "AVC"
        /// <summary>
        /// AVC wraps the output analog port AVC_Obj as a double. Reading is guarded by the
        /// inherited Online flag while writing is not, so a value written while offline is still
        /// passed to AVC_Obj.DoubleValue, yet AVC reads 0 until Online becomes true.
        /// </summary>
        public double AVC
        {
            get
            {
                // Returns 0 without touching the port when Online is false. A result of 0 is
                // therefore ambiguous: it comes back both for an offline controller and for a real
                // 0 value.
                if (!Online) return 0;
                return (double)AVC_Obj.DoubleValue;
            }
            set
            {
                // The setter writes through with no Online test and no range check of its own.
                AVC_Obj.DoubleValue = value;
            }
        }

        /// <summary>
        /// AVC_Obj has a public setter like the bit outputs. Replacing it changes what both AVC and
        /// AVC_Raw read and write, since both go through this property.
        /// </summary>
        public OutAnalogPort AVC_Obj { get; set; }
        /// <summary>
        /// AVC_Raw is a second view of the same port that goes through Int64Value instead of
        /// DoubleValue. It keeps the same offline rule: the getter returns 0 when Online is false,
        /// and the setter writes regardless.
        /// </summary>
        public ushort AVC_Raw
        {
            get
            {
                if (!Online) return 0;
                // In an unchecked context the cast keeps only the low 16 bits. An Int64Value of
                // 70000 reads as 4464 (70000 - 65536), and -1 reads as 65535.
                return (ushort)AVC_Obj.Int64Value;
            }
            // A ushort widens to long without loss, so the value written always lies between 0 and
            // 65535.
            set { AVC_Obj.Int64Value = (long)value; }
        }
        #endregion
#endregion


#endregion
#region "Special App Variables"

#region "Complex property"
        /// <summary>
        /// Handwheel_None is derived, not stored. It re-reads Handwheel_AxisNo, and through it the
        /// analog port, on every call, and returns true only when that number is 0.
        /// </summary>
        public bool Handwheel_None
        {
            get
            {
                return (Handwheel_AxisNo == 0);
            }
        }
#endregion

#endregion

#region "Child Apps"
        /// <summary>
        /// The twelve child app objects are public, non-readonly fields, each assigned once in the
        /// constructor and passed to Add there. Reassigning one of these fields later changes only
        /// the field; the object already given to Add is not affected.
        /// </summary>
        public AdvancedCommands	AdvancedCommands;
        public DrillTap DrillTap;
        public DemarcateCurve DemarcateCurve;
        public Follow Follow;
        public HoldTime HoldTime;
        public LambdaPLC LambdaPlc;
        public Latch Latch;
        public LDFlyCut LDFlyCut;
        public PortConfig PortConfig;
        public SendTotalPulse SendTotalPulse;
        public PWM PWM;
        public FlyCutDiagnosis FlyCutDiagnosis;
#endregion

#endregion

#endregion

#region "Constructors"
        /// <summary>
        /// The constructor is unsafe because each input port receives a pointer computed as the
        /// inherited m_pInPortAttributes plus its slot number. The base constructor runs first with
        /// bus, name, CtrlNum and true. The body then calls ConfigureBusServo, creates every port
        /// object, and finally creates and registers the child apps. Properties of this class
        /// dereference their port objects, so none of them works until this body has run.
        /// </summary>
        public unsafe LDNE_04(PhoenixBus bus, string name, int CtrlNum) : base(bus, name, CtrlNum, true)
        {
            // This is the first step of the body, made before any port object or child app of this
            // class is created.
            ConfigureBusServo((byte)40, false);

            #region "In/Out/Table Ports"



            // Each input port is built with this controller, its own property name as a string,
            // two numbers, a slot number and a pointer to that same slot in the attribute block.
            // On every input line the pointer offset equals the slot argument, here 24 and
            // m_pInPortAttributes + 24. Handwheel_AxisN takes first value 8 + N and slot 24 + N.
            Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 8, -1, 24, m_pInPortAttributes + 24);
            Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 9, -1, 25, m_pInPortAttributes + 25);
            Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 10, -1, 26, m_pInPortAttributes + 26);
            Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 11, -1, 27, m_pInPortAttributes + 27);
            Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 12, -1, 28, m_pInPortAttributes + 28);
            Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 13, -1, 29, m_pInPortAttributes + 29);
            Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", 14, -1, 30, m_pInPortAttributes + 30);
            Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", 15, -1, 31, m_pInPortAttributes + 31);

            // Handwheel_RatioN takes first value N and slot 16 + N. The ratio bits therefore hold
            // the lowest first values of all input ports, 0 to 7, while the axis bits just above
            // take 8 to 15.
            Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 0, -1, 16, m_pInPortAttributes + 16);
            Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 1, -1, 17, m_pInPortAttributes + 17);
            Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 2, -1, 18, m_pInPortAttributes + 18);
            Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", 3, -1, 19, m_pInPortAttributes + 19);
            Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", 4, -1, 20, m_pInPortAttributes + 20);
            Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", 5, -1, 21, m_pInPortAttributes + 21);
            Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", 6, -1, 22, m_pInPortAttributes + 22);
            Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", 7, -1, 23, m_pInPortAttributes + 23);

            // Alarm bits for axes 0 to 7 use first value 16 + n, second value -1 and slot 32 + n;
            // Axis6_Alarm, for example, is 22 at slot 38.
            Axis0_Alarm_Obj = new InBitPort(this , "Axis0_Alarm_Obj" , 16, -1, 32, m_pInPortAttributes + 32);
            Axis1_Alarm_Obj = new InBitPort(this , "Axis1_Alarm_Obj" , 17, -1, 33, m_pInPortAttributes + 33);
            Axis2_Alarm_Obj = new InBitPort(this , "Axis2_Alarm_Obj" , 18, -1, 34, m_pInPortAttributes + 34);
            Axis3_Alarm_Obj = new InBitPort(this , "Axis3_Alarm_Obj" , 19, -1, 35, m_pInPortAttributes + 35);
            Axis4_Alarm_Obj = new InBitPort(this , "Axis4_Alarm_Obj" , 20, -1, 36, m_pInPortAttributes + 36);
            Axis5_Alarm_Obj = new InBitPort(this , "Axis5_Alarm_Obj" , 21, -1, 37, m_pInPortAttributes + 37);
            Axis6_Alarm_Obj = new InBitPort(this , "Axis6_Alarm_Obj" , 22, -1, 38, m_pInPortAttributes + 38);
            Axis7_Alarm_Obj = new InBitPort(this , "Axis7_Alarm_Obj" , 23, -1, 39, m_pInPortAttributes + 39);
            // Alarm bits for axes 8 to 15 switch to first values 112 to 119 and slots 80 to 87,
            // that is, first value 104 + n and slot 72 + n. Axis10_Alarm is 114 at slot 82.
            Axis8_Alarm_Obj = new InBitPort(this, "Axis8_Alarm_Obj", 112, -1, 80, m_pInPortAttributes + 80);
            Axis9_Alarm_Obj = new InBitPort(this, "Axis9_Alarm_Obj", 113, -1, 81, m_pInPortAttributes + 81);
            Axis10_Alarm_Obj = new InBitPort(this, "Axis10_Alarm_Obj", 114, -1, 82, m_pInPortAttributes + 82);
            Axis11_Alarm_Obj = new InBitPort(this, "Axis11_Alarm_Obj", 115, -1, 83, m_pInPortAttributes + 83);
            Axis12_Alarm_Obj = new InBitPort(this, "Axis12_Alarm_Obj", 116, -1, 84, m_pInPortAttributes + 84);
            Axis13_Alarm_Obj = new InBitPort(this, "Axis13_Alarm_Obj", 117, -1, 85, m_pInPortAttributes + 85);
            Axis14_Alarm_Obj = new InBitPort(this, "Axis14_Alarm_Obj", 118, -1, 86, m_pInPortAttributes + 86);
            Axis15_Alarm_Obj = new InBitPort(this, "Axis15_Alarm_Obj", 119, -1, 87, m_pInPortAttributes + 87);

            // Zero bits mirror the alarm lines eight higher in both numbers. Axes 0 to 7 use first
            // value 24 + n and slot 40 + n, and axes 8 to 15 use 112 + n and 80 + n, so Axis9_Zero
            // is 121 at slot 89.
            Axis0_Zero_Obj = new InBitPort(this , "Axis0_Zero_Obj" , 24, -1, 40, m_pInPortAttributes + 40);
            Axis1_Zero_Obj = new InBitPort(this , "Axis1_Zero_Obj" , 25, -1, 41, m_pInPortAttributes + 41);
            Axis2_Zero_Obj = new InBitPort(this , "Axis2_Zero_Obj" , 26, -1, 42, m_pInPortAttributes + 42);
            Axis3_Zero_Obj = new InBitPort(this , "Axis3_Zero_Obj" , 27, -1, 43, m_pInPortAttributes + 43);
            Axis4_Zero_Obj = new InBitPort(this , "Axis4_Zero_Obj" , 28, -1, 44, m_pInPortAttributes + 44);
            Axis5_Zero_Obj = new InBitPort(this , "Axis5_Zero_Obj" , 29, -1, 45, m_pInPortAttributes + 45);
            Axis6_Zero_Obj = new InBitPort(this , "Axis6_Zero_Obj" , 30, -1, 46, m_pInPortAttributes + 46);
            Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 31, -1, 47, m_pInPortAttributes + 47);
            Axis8_Zero_Obj = new InBitPort(this, "Axis8_Zero_Obj", 120, -1, 88, m_pInPortAttributes + 88);
            Axis9_Zero_Obj = new InBitPort(this, "Axis9_Zero_Obj", 121, -1, 89, m_pInPortAttributes + 89);
            Axis10_Zero_Obj = new InBitPort(this, "Axis10_Zero_Obj", 122, -1, 90, m_pInPortAttributes + 90);
            Axis11_Zero_Obj = new InBitPort(this, "Axis11_Zero_Obj", 123, -1, 91, m_pInPortAttributes + 91);
            Axis12_Zero_Obj = new InBitPort(this, "Axis12_Zero_Obj", 124, -1, 92, m_pInPortAttributes + 92);
            Axis13_Zero_Obj = new InBitPort(this, "Axis13_Zero_Obj", 125, -1, 93, m_pInPortAttributes + 93);
            Axis14_Zero_Obj = new InBitPort(this, "Axis14_Zero_Obj", 126, -1, 94, m_pInPortAttributes + 94);
            Axis15_Zero_Obj = new InBitPort(this, "Axis15_Zero_Obj", 127, -1, 95, m_pInPortAttributes + 95);

            // The X lines, here and in the next block, are the only input lines whose second
            // number is not -1. Xnn takes first value 32 + nn, second value 52 + nn and slot 48 +
            // nn. X00's slot, 48, is the value PortPrefixBases pairs with the X prefix.
            X00_Obj = new InBitPort(this , "X00_Obj" , 32, 52, 48, m_pInPortAttributes + 48);
            X01_Obj = new InBitPort(this , "X01_Obj" , 33, 53, 49, m_pInPortAttributes + 49);
            X02_Obj = new InBitPort(this , "X02_Obj" , 34, 54, 50, m_pInPortAttributes + 50);
            X03_Obj = new InBitPort(this , "X03_Obj" , 35, 55, 51, m_pInPortAttributes + 51);
            X04_Obj = new InBitPort(this , "X04_Obj" , 36, 56, 52, m_pInPortAttributes + 52);
            X05_Obj = new InBitPort(this , "X05_Obj" , 37, 57, 53, m_pInPortAttributes + 53);
            X06_Obj = new InBitPort(this , "X06_Obj" , 38, 58, 54, m_pInPortAttributes + 54);
            X07_Obj = new InBitPort(this , "X07_Obj" , 39, 59, 55, m_pInPortAttributes + 55);
            X08_Obj = new InBitPort(this , "X08_Obj" , 40, 60, 56, m_pInPortAttributes + 56);
            X09_Obj = new InBitPort(this , "X09_Obj" , 41, 61, 57, m_pInPortAttributes + 57);
            X10_Obj = new InBitPort(this , "X10_Obj" , 42, 62, 58, m_pInPortAttributes + 58);
            X11_Obj = new InBitPort(this , "X11_Obj" , 43, 63, 59, m_pInPortAttributes + 59);
            X12_Obj = new InBitPort(this , "X12_Obj" , 44, 64, 60, m_pInPortAttributes + 60);
            X13_Obj = new InBitPort(this , "X13_Obj" , 45, 65, 61, m_pInPortAttributes + 61);
            X14_Obj = new InBitPort(this , "X14_Obj" , 46, 66, 62, m_pInPortAttributes + 62);
            X15_Obj = new InBitPort(this , "X15_Obj" , 47, 67, 63, m_pInPortAttributes + 63);

            // X16 to X27 keep the same offsets without a break, ending at slot 75; X20, for
            // example, is 52, 72 and slot 68.
            X16_Obj = new InBitPort(this , "X16_Obj" , 48, 68, 64, m_pInPortAttributes + 64);
            X17_Obj = new InBitPort(this , "X17_Obj" , 49, 69, 65, m_pInPortAttributes + 65);
            X18_Obj = new InBitPort(this , "X18_Obj" , 50, 70, 66, m_pInPortAttributes + 66);
            X19_Obj = new InBitPort(this , "X19_Obj" , 51, 71, 67, m_pInPortAttributes + 67);
            X20_Obj = new InBitPort(this , "X20_Obj" , 52, 72, 68, m_pInPortAttributes + 68);
            X21_Obj = new InBitPort(this , "X21_Obj" , 53, 73, 69, m_pInPortAttributes + 69);
            X22_Obj = new InBitPort(this , "X22_Obj" , 54, 74, 70, m_pInPortAttributes + 70);
            X23_Obj = new InBitPort(this , "X23_Obj" , 55, 75, 71, m_pInPortAttributes + 71);
            X24_Obj = new InBitPort(this , "X24_Obj" , 56, 76, 72, m_pInPortAttributes + 72);
            X25_Obj = new InBitPort(this , "X25_Obj" , 57, 77, 73, m_pInPortAttributes + 73);
            X26_Obj = new InBitPort(this , "X26_Obj" , 58, 78, 74, m_pInPortAttributes + 74);
            X27_Obj = new InBitPort(this , "X27_Obj" , 59, 79, 75, m_pInPortAttributes + 75);

            // SX bits pass -1 for both numbers and take slots 0 to 15, the lowest in the attribute
            // block.
            SX00_Obj = new InBitPort(this , "SX00_Obj" , -1, -1, 0, m_pInPortAttributes + 0);
            SX01_Obj = new InBitPort(this , "SX01_Obj" , -1, -1, 1, m_pInPortAttributes + 1);
            SX02_Obj = new InBitPort(this , "SX02_Obj" , -1, -1, 2, m_pInPortAttributes + 2);
            SX03_Obj = new InBitPort(this , "SX03_Obj" , -1, -1, 3, m_pInPortAttributes + 3);
            SX04_Obj = new InBitPort(this , "SX04_Obj" , -1, -1, 4, m_pInPortAttributes + 4);
            SX05_Obj = new InBitPort(this , "SX05_Obj" , -1, -1, 5, m_pInPortAttributes + 5);
            SX06_Obj = new InBitPort(this , "SX06_Obj" , -1, -1, 6, m_pInPortAttributes + 6);
            SX07_Obj = new InBitPort(this , "SX07_Obj" , -1, -1, 7, m_pInPortAttributes + 7);
            SX08_Obj = new InBitPort(this , "SX08_Obj" , -1, -1, 8, m_pInPortAttributes + 8);
            SX09_Obj = new InBitPort(this , "SX09_Obj" , -1, -1, 9, m_pInPortAttributes + 9);
            SX10_Obj = new InBitPort(this , "SX10_Obj" , -1, -1, 10, m_pInPortAttributes + 10);
            SX11_Obj = new InBitPort(this , "SX11_Obj" , -1, -1, 11, m_pInPortAttributes + 11);
            SX12_Obj = new InBitPort(this , "SX12_Obj" , -1, -1, 12, m_pInPortAttributes + 12);
            SX13_Obj = new InBitPort(this , "SX13_Obj" , -1, -1, 13, m_pInPortAttributes + 13);
            SX14_Obj = new InBitPort(this , "SX14_Obj" , -1, -1, 14, m_pInPortAttributes + 14);
            SX15_Obj = new InBitPort(this , "SX15_Obj" , -1, -1, 15, m_pInPortAttributes + 15);

            // Hold-state bits use -1, -1 and slot 96 + n for each axis n from 0 to 15, without the
            // split at axis 8 seen in the alarm and zero lines.
            Axis0_HoldState_Obj = new InBitPort(this , "Axis0_HoldState_Obj" , -1, -1, 96, m_pInPortAttributes + 96);
            Axis1_HoldState_Obj = new InBitPort(this , "Axis1_HoldState_Obj" , -1, -1, 97, m_pInPortAttributes + 97);
            Axis2_HoldState_Obj = new InBitPort(this , "Axis2_HoldState_Obj" , -1, -1, 98, m_pInPortAttributes + 98);
            Axis3_HoldState_Obj = new InBitPort(this , "Axis3_HoldState_Obj" , -1, -1, 99, m_pInPortAttributes + 99);
            Axis4_HoldState_Obj = new InBitPort(this , "Axis4_HoldState_Obj" , -1, -1, 100, m_pInPortAttributes + 100);
            Axis5_HoldState_Obj = new InBitPort(this , "Axis5_HoldState_Obj" , -1, -1, 101, m_pInPortAttributes + 101);
            Axis6_HoldState_Obj = new InBitPort(this , "Axis6_HoldState_Obj" , -1, -1, 102, m_pInPortAttributes + 102);
            Axis7_HoldState_Obj = new InBitPort(this , "Axis7_HoldState_Obj" , -1, -1, 103, m_pInPortAttributes + 103);
            Axis8_HoldState_Obj = new InBitPort(this, "Axis8_HoldState_Obj", -1, -1, 104, m_pInPortAttributes + 104);
            Axis9_HoldState_Obj = new InBitPort(this, "Axis9_HoldState_Obj", -1, -1, 105, m_pInPortAttributes + 105);
            Axis10_HoldState_Obj = new InBitPort(this, "Axis10_HoldState_Obj", -1, -1, 106, m_pInPortAttributes + 106);
            Axis11_HoldState_Obj = new InBitPort(this, "Axis11_HoldState_Obj", -1, -1, 107, m_pInPortAttributes + 107);
            Axis12_HoldState_Obj = new InBitPort(this, "Axis12_HoldState_Obj", -1, -1, 108, m_pInPortAttributes + 108);
            Axis13_HoldState_Obj = new InBitPort(this, "Axis13_HoldState_Obj", -1, -1, 109, m_pInPortAttributes + 109);
            Axis14_HoldState_Obj = new InBitPort(this, "Axis14_HoldState_Obj", -1, -1, 110, m_pInPortAttributes + 110);
            Axis15_HoldState_Obj = new InBitPort(this, "Axis15_HoldState_Obj", -1, -1, 111, m_pInPortAttributes + 111);
            // FIn bits continue straight on from the hold-state run: FInN sits at slot 112 + N, up
            // to FIn47 at 159, each with -1 for both numbers.
            FIn0_Obj = new InBitPort(this, "FIn0_Obj", -1, -1, 112, m_pInPortAttributes + 112);
            FIn1_Obj = new InBitPort(this, "FIn1_Obj", -1, -1, 113, m_pInPortAttributes + 113);
            FIn2_Obj = new InBitPort(this, "FIn2_Obj", -1, -1, 114, m_pInPortAttributes + 114);
            FIn3_Obj = new InBitPort(this, "FIn3_Obj", -1, -1, 115, m_pInPortAttributes + 115);
            FIn4_Obj = new InBitPort(this, "FIn4_Obj", -1, -1, 116, m_pInPortAttributes + 116);
            FIn5_Obj = new InBitPort(this, "FIn5_Obj", -1, -1, 117, m_pInPortAttributes + 117);
            FIn6_Obj = new InBitPort(this, "FIn6_Obj", -1, -1, 118, m_pInPortAttributes + 118);
            FIn7_Obj = new InBitPort(this, "FIn7_Obj", -1, -1, 119, m_pInPortAttributes + 119);
            FIn8_Obj = new InBitPort(this, "FIn8_Obj", -1, -1, 120, m_pInPortAttributes + 120);
            FIn9_Obj = new InBitPort(this, "FIn9_Obj", -1, -1, 121, m_pInPortAttributes + 121);
            FIn10_Obj = new InBitPort(this, "FIn10_Obj", -1, -1, 122, m_pInPortAttributes + 122);
            FIn11_Obj = new InBitPort(this, "FIn11_Obj", -1, -1, 123, m_pInPortAttributes + 123);
            FIn12_Obj = new InBitPort(this, "FIn12_Obj", -1, -1, 124, m_pInPortAttributes + 124);
            FIn13_Obj = new InBitPort(this, "FIn13_Obj", -1, -1, 125, m_pInPortAttributes + 125);
            FIn14_Obj = new InBitPort(this, "FIn14_Obj", -1, -1, 126, m_pInPortAttributes + 126);
            FIn15_Obj = new InBitPort(this, "FIn15_Obj", -1, -1, 127, m_pInPortAttributes + 127);
            FIn16_Obj = new InBitPort(this, "FIn16_Obj", -1, -1, 128, m_pInPortAttributes + 128);
            FIn17_Obj = new InBitPort(this, "FIn17_Obj", -1, -1, 129, m_pInPortAttributes + 129);
            FIn18_Obj = new InBitPort(this, "FIn18_Obj", -1, -1, 130, m_pInPortAttributes + 130);
            FIn19_Obj = new InBitPort(this, "FIn19_Obj", -1, -1, 131, m_pInPortAttributes + 131);
            FIn20_Obj = new InBitPort(this, "FIn20_Obj", -1, -1, 132, m_pInPortAttributes + 132);
            FIn21_Obj = new InBitPort(this, "FIn21_Obj", -1, -1, 133, m_pInPortAttributes + 133);
            FIn22_Obj = new InBitPort(this, "FIn22_Obj", -1, -1, 134, m_pInPortAttributes + 134);
            FIn23_Obj = new InBitPort(this, "FIn23_Obj", -1, -1, 135, m_pInPortAttributes + 135);
            FIn24_Obj = new InBitPort(this, "FIn24_Obj", -1, -1, 136, m_pInPortAttributes + 136);
            FIn25_Obj = new InBitPort(this, "FIn25_Obj", -1, -1, 137, m_pInPortAttributes + 137);
            FIn26_Obj = new InBitPort(this, "FIn26_Obj", -1, -1, 138, m_pInPortAttributes + 138);
            FIn27_Obj = new InBitPort(this, "FIn27_Obj", -1, -1, 139, m_pInPortAttributes + 139);
            FIn28_Obj = new InBitPort(this, "FIn28_Obj", -1, -1, 140, m_pInPortAttributes + 140);
            FIn29_Obj = new InBitPort(this, "FIn29_Obj", -1, -1, 141, m_pInPortAttributes + 141);
            FIn30_Obj = new InBitPort(this, "FIn30_Obj", -1, -1, 142, m_pInPortAttributes + 142);
            FIn31_Obj = new InBitPort(this, "FIn31_Obj", -1, -1, 143, m_pInPortAttributes + 143);
            FIn32_Obj = new InBitPort(this, "FIn32_Obj", -1, -1, 144, m_pInPortAttributes + 144);
            FIn33_Obj = new InBitPort(this, "FIn33_Obj", -1, -1, 145, m_pInPortAttributes + 145);
            FIn34_Obj = new InBitPort(this, "FIn34_Obj", -1, -1, 146, m_pInPortAttributes + 146);
            FIn35_Obj = new InBitPort(this, "FIn35_Obj", -1, -1, 147, m_pInPortAttributes + 147);
            FIn36_Obj = new InBitPort(this, "FIn36_Obj", -1, -1, 148, m_pInPortAttributes + 148);
            FIn37_Obj = new InBitPort(this, "FIn37_Obj", -1, -1, 149, m_pInPortAttributes + 149);
            FIn38_Obj = new InBitPort(this, "FIn38_Obj", -1, -1, 150, m_pInPortAttributes + 150);
            FIn39_Obj = new InBitPort(this, "FIn39_Obj", -1, -1, 151, m_pInPortAttributes + 151);
            FIn40_Obj = new InBitPort(this, "FIn40_Obj", -1, -1, 152, m_pInPortAttributes + 152);
            FIn41_Obj = new InBitPort(this, "FIn41_Obj", -1, -1, 153, m_pInPortAttributes + 153);
            FIn42_Obj = new InBitPort(this, "FIn42_Obj", -1, -1, 154, m_pInPortAttributes + 154);
            FIn43_Obj = new InBitPort(this, "FIn43_Obj", -1, -1, 155, m_pInPortAttributes + 155);
            FIn44_Obj = new InBitPort(this, "FIn44_Obj", -1, -1, 156, m_pInPortAttributes + 156);
            FIn45_Obj = new InBitPort(this, "FIn45_Obj", -1, -1, 157, m_pInPortAttributes + 157);
            FIn46_Obj = new InBitPort(this, "FIn46_Obj", -1, -1, 158, m_pInPortAttributes + 158);
            FIn47_Obj = new InBitPort(this, "FIn47_Obj", -1, -1, 159, m_pInPortAttributes + 159);

            // Output ports use the same argument order as input ports, but every output line ends
            // with null instead of an attribute pointer. Output slot numbers run from 0 to 103 and
            // overlap the input slot numbers; SY00 and SX00, for example, both use 0.
            Axis0_Enable_Obj = new OutBitPort(this , "Axis0_Enable_Obj" , -1, -1, 16, null);
            Axis1_Enable_Obj = new OutBitPort(this , "Axis1_Enable_Obj" , -1, -1, 17, null);
            Axis2_Enable_Obj = new OutBitPort(this , "Axis2_Enable_Obj" , -1, -1, 18, null);
            Axis3_Enable_Obj = new OutBitPort(this , "Axis3_Enable_Obj" , -1, -1, 19, null);
            Axis4_Enable_Obj = new OutBitPort(this , "Axis4_Enable_Obj" , -1, -1, 20, null);
            Axis5_Enable_Obj = new OutBitPort(this , "Axis5_Enable_Obj" , -1, -1, 21, null);
            Axis6_Enable_Obj = new OutBitPort(this , "Axis6_Enable_Obj" , -1, -1, 22, null);
            Axis7_Enable_Obj = new OutBitPort(this , "Axis7_Enable_Obj" , -1, -1, 23, null);
            // Enable bits for axes 8 to 15 take slots 48 to 55 (40 + n), where the lower eight
            // used 16 + n.
            Axis8_Enable_Obj = new OutBitPort(this, "Axis8_Enable_Obj", -1, -1, 48, null);
            Axis9_Enable_Obj = new OutBitPort(this, "Axis9_Enable_Obj", -1, -1, 49, null);
            Axis10_Enable_Obj = new OutBitPort(this, "Axis10_Enable_Obj", -1, -1, 50, null);
            Axis11_Enable_Obj = new OutBitPort(this, "Axis11_Enable_Obj", -1, -1, 51, null);
            Axis12_Enable_Obj = new OutBitPort(this, "Axis12_Enable_Obj", -1, -1, 52, null);
            Axis13_Enable_Obj = new OutBitPort(this, "Axis13_Enable_Obj", -1, -1, 53, null);
            Axis14_Enable_Obj = new OutBitPort(this, "Axis14_Enable_Obj", -1, -1, 54, null);
            Axis15_Enable_Obj = new OutBitPort(this, "Axis15_Enable_Obj", -1, -1, 55, null);

            // On bits sit eight slots above the Enable bit of the same axis: 24 + n for axes 0 to
            // 7 and 48 + n for axes 8 to 15, so Axis15_On is at 63.
            Axis0_On_Obj = new OutBitPort(this , "Axis0_On_Obj" , -1, -1, 24, null);
            Axis1_On_Obj = new OutBitPort(this , "Axis1_On_Obj" , -1, -1, 25, null);
            Axis2_On_Obj = new OutBitPort(this , "Axis2_On_Obj" , -1, -1, 26, null);
            Axis3_On_Obj = new OutBitPort(this , "Axis3_On_Obj" , -1, -1, 27, null);
            Axis4_On_Obj = new OutBitPort(this , "Axis4_On_Obj" , -1, -1, 28, null);
            Axis5_On_Obj = new OutBitPort(this , "Axis5_On_Obj" , -1, -1, 29, null);
            Axis6_On_Obj = new OutBitPort(this , "Axis6_On_Obj" , -1, -1, 30, null);
            Axis7_On_Obj = new OutBitPort(this , "Axis7_On_Obj" , -1, -1, 31, null);
            Axis8_On_Obj = new OutBitPort(this, "Axis8_On_Obj", -1, -1, 56, null);
            Axis9_On_Obj = new OutBitPort(this, "Axis9_On_Obj", -1, -1, 57, null);
            Axis10_On_Obj = new OutBitPort(this, "Axis10_On_Obj", -1, -1, 58, null);
            Axis11_On_Obj = new OutBitPort(this, "Axis11_On_Obj", -1, -1, 59, null);
            Axis12_On_Obj = new OutBitPort(this, "Axis12_On_Obj", -1, -1, 60, null);
            Axis13_On_Obj = new OutBitPort(this, "Axis13_On_Obj", -1, -1, 61, null);
            Axis14_On_Obj = new OutBitPort(this, "Axis14_On_Obj", -1, -1, 62, null);
            Axis15_On_Obj = new OutBitPort(this, "Axis15_On_Obj", -1, -1, 63, null);

            // Apart from SY, the Y outputs are the only output lines with first and second numbers
            // other than -1. Ynn takes 80 + nn, 44 + nn and slot 40 + nn, and Y00's slot, 40, is
            // the value PortPrefixBases pairs with the Y prefix.
            Y00_Obj = new OutBitPort(this , "Y00_Obj" , 80, 44, 40, null);
            Y01_Obj = new OutBitPort(this , "Y01_Obj" , 81, 45, 41, null);
            Y02_Obj = new OutBitPort(this , "Y02_Obj" , 82, 46, 42, null);
            Y03_Obj = new OutBitPort(this , "Y03_Obj" , 83, 47, 43, null);
            Y04_Obj = new OutBitPort(this , "Y04_Obj" , 84, 48, 44, null);
            Y05_Obj = new OutBitPort(this , "Y05_Obj" , 85, 49, 45, null);
            Y06_Obj = new OutBitPort(this , "Y06_Obj" , 86, 50, 46, null);
            Y07_Obj = new OutBitPort(this , "Y07_Obj" , 87, 51, 47, null);

            // SY outputs take first value 64 + nn, second value 16 + nn and slot nn, filling
            // output slots 0 to 15. Their first values, 64 to 79, sit just below the Y outputs' 80
            // to 87.
            SY00_Obj = new OutBitPort(this , "SY00_Obj" , 64, 16, 0, null);
            SY01_Obj = new OutBitPort(this , "SY01_Obj" , 65, 17, 1, null);
            SY02_Obj = new OutBitPort(this , "SY02_Obj" , 66, 18, 2, null);
            SY03_Obj = new OutBitPort(this , "SY03_Obj" , 67, 19, 3, null);
            SY04_Obj = new OutBitPort(this , "SY04_Obj" , 68, 20, 4, null);
            SY05_Obj = new OutBitPort(this , "SY05_Obj" , 69, 21, 5, null);
            SY06_Obj = new OutBitPort(this , "SY06_Obj" , 70, 22, 6, null);
            SY07_Obj = new OutBitPort(this , "SY07_Obj" , 71, 23, 7, null);
            SY08_Obj = new OutBitPort(this , "SY08_Obj" , 72, 24, 8, null);
            SY09_Obj = new OutBitPort(this , "SY09_Obj" , 73, 25, 9, null);
            SY10_Obj = new OutBitPort(this , "SY10_Obj" , 74, 26, 10, null);
            SY11_Obj = new OutBitPort(this , "SY11_Obj" , 75, 27, 11, null);
            SY12_Obj = new OutBitPort(this , "SY12_Obj" , 76, 28, 12, null);
            SY13_Obj = new OutBitPort(this , "SY13_Obj" , 77, 29, 13, null);
            SY14_Obj = new OutBitPort(this , "SY14_Obj" , 78, 30, 14, null);
            SY15_Obj = new OutBitPort(this , "SY15_Obj" , 79, 31, 15, null);

            // AlarmReset bits use slot 32 + n for axes 0 to 7 and 56 + n for axes 8 to 15, so
            // Axis8_AlarmReset lands on 64, one past the last On slot, 63.
            Axis0_AlarmReset_Obj = new OutBitPort(this , "Axis0_AlarmReset_Obj" , -1, -1, 32, null);
            Axis1_AlarmReset_Obj = new OutBitPort(this , "Axis1_AlarmReset_Obj" , -1, -1, 33, null);
            Axis2_AlarmReset_Obj = new OutBitPort(this , "Axis2_AlarmReset_Obj" , -1, -1, 34, null);
            Axis3_AlarmReset_Obj = new OutBitPort(this , "Axis3_AlarmReset_Obj" , -1, -1, 35, null);
            Axis4_AlarmReset_Obj = new OutBitPort(this , "Axis4_AlarmReset_Obj" , -1, -1, 36, null);
            Axis5_AlarmReset_Obj = new OutBitPort(this , "Axis5_AlarmReset_Obj" , -1, -1, 37, null);
            Axis6_AlarmReset_Obj = new OutBitPort(this , "Axis6_AlarmReset_Obj" , -1, -1, 38, null);
            Axis7_AlarmReset_Obj = new OutBitPort(this , "Axis7_AlarmReset_Obj" , -1, -1, 39, null);
            Axis8_AlarmReset_Obj = new OutBitPort(this, "Axis8_AlarmReset_Obj", -1, -1, 64, null);
            Axis9_AlarmReset_Obj = new OutBitPort(this, "Axis9_AlarmReset_Obj", -1, -1, 65, null);
            Axis10_AlarmReset_Obj = new OutBitPort(this, "Axis10_AlarmReset_Obj", -1, -1, 66, null);
            Axis11_AlarmReset_Obj = new OutBitPort(this, "Axis11_AlarmReset_Obj", -1, -1, 67, null);
            Axis12_AlarmReset_Obj = new OutBitPort(this, "Axis12_AlarmReset_Obj", -1, -1, 68, null);
            Axis13_AlarmReset_Obj = new OutBitPort(this, "Axis13_AlarmReset_Obj", -1, -1, 69, null);
            Axis14_AlarmReset_Obj = new OutBitPort(this, "Axis14_AlarmReset_Obj", -1, -1, 70, null);
            Axis15_AlarmReset_Obj = new OutBitPort(this, "Axis15_AlarmReset_Obj", -1, -1, 71, null);

            // HoldEnable bits run unbroken from 72 to 87 (72 + n), continuing straight after the
            // upper AlarmReset slot, 71.
            Axis0_HoldEnable_Obj = new OutBitPort(this , "Axis0_HoldEnable_Obj" , -1, -1, 72, null);
            Axis1_HoldEnable_Obj = new OutBitPort(this , "Axis1_HoldEnable_Obj" , -1, -1, 73, null);
            Axis2_HoldEnable_Obj = new OutBitPort(this , "Axis2_HoldEnable_Obj" , -1, -1, 74, null);
            Axis3_HoldEnable_Obj = new OutBitPort(this , "Axis3_HoldEnable_Obj" , -1, -1, 75, null);
            Axis4_HoldEnable_Obj = new OutBitPort(this , "Axis4_HoldEnable_Obj" , -1, -1, 76, null);
            Axis5_HoldEnable_Obj = new OutBitPort(this , "Axis5_HoldEnable_Obj" , -1, -1, 77, null);
            Axis6_HoldEnable_Obj = new OutBitPort(this , "Axis6_HoldEnable_Obj" , -1, -1, 78, null);
            Axis7_HoldEnable_Obj = new OutBitPort(this , "Axis7_HoldEnable_Obj" , -1, -1, 79, null);
            Axis8_HoldEnable_Obj = new OutBitPort(this, "Axis8_HoldEnable_Obj", -1, -1, 80, null);
            Axis9_HoldEnable_Obj = new OutBitPort(this, "Axis9_HoldEnable_Obj", -1, -1, 81, null);
            Axis10_HoldEnable_Obj = new OutBitPort(this, "Axis10_HoldEnable_Obj", -1, -1, 82, null);
            Axis11_HoldEnable_Obj = new OutBitPort(this, "Axis11_HoldEnable_Obj", -1, -1, 83, null);
            Axis12_HoldEnable_Obj = new OutBitPort(this, "Axis12_HoldEnable_Obj", -1, -1, 84, null);
            Axis13_HoldEnable_Obj = new OutBitPort(this, "Axis13_HoldEnable_Obj", -1, -1, 85, null);
            Axis14_HoldEnable_Obj = new OutBitPort(this, "Axis14_HoldEnable_Obj", -1, -1, 86, null);
            Axis15_HoldEnable_Obj = new OutBitPort(this, "Axis15_HoldEnable_Obj", -1, -1, 87, null);

            // FOut bits take 88 + N, up to FOut15 at 103, the highest output slot created here.
            FOut0_Obj = new OutBitPort(this, "FOut0_Obj", -1, -1, 88, null);
            FOut1_Obj = new OutBitPort(this, "FOut1_Obj", -1, -1, 89, null);
            FOut2_Obj = new OutBitPort(this, "FOut2_Obj", -1, -1, 90, null);
            FOut3_Obj = new OutBitPort(this, "FOut3_Obj", -1, -1, 91, null);
            FOut4_Obj = new OutBitPort(this, "FOut4_Obj", -1, -1, 92, null);
            FOut5_Obj = new OutBitPort(this, "FOut5_Obj", -1, -1, 93, null);
            FOut6_Obj = new OutBitPort(this, "FOut6_Obj", -1, -1, 94, null);
            FOut7_Obj = new OutBitPort(this, "FOut7_Obj", -1, -1, 95, null);
            FOut8_Obj = new OutBitPort(this, "FOut8_Obj", -1, -1, 96, null);
            FOut9_Obj = new OutBitPort(this, "FOut9_Obj", -1, -1, 97, null);
            FOut10_Obj = new OutBitPort(this, "FOut10_Obj", -1, -1, 98, null);
            FOut11_Obj = new OutBitPort(this, "FOut11_Obj", -1, -1, 99, null);
            FOut12_Obj = new OutBitPort(this, "FOut12_Obj", -1, -1, 100, null);
            FOut13_Obj = new OutBitPort(this, "FOut13_Obj", -1, -1, 101, null);
            FOut14_Obj = new OutBitPort(this, "FOut14_Obj", -1, -1, 102, null);
            FOut15_Obj = new OutBitPort(this, "FOut15_Obj", -1, -1, 103, null);

            // The four analog inputs take first numbers 0 to 3 in order, and their second and
            // third numbers chain together. Each port's second number equals the previous port's
            // second number plus the previous port's third number: 5 + 1 = 6, 6 + 4 = 10 and 10 +
            // 1 = 11. Changing the third number of one port without moving the second numbers
            // after it breaks that chain.
            DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", 0, 5, 1, false, 0, 0, 0, 255);
            // This is the only analog input built with third number 4 and last number 4294967295.
            // That last number is above int.MaxValue (2147483647), the point past which the int
            // view Handwheel_PulseCount wraps.
            Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 1, 6, 4, false, 0, 0, 0, 4294967295);
            // Handwheel_Ratio_Obj and Handwheel_AxisNo_Obj are built with the same trailing
            // arguments, ending in 10; they differ only in name, first number and second number.
            Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 2, 10, 1, false, 0, 0, 0, 10);
            Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 3, 11, 1, false, 0, 0, 0, 10);
            #endregion
            #region "Others"
            // AVC_Obj is the only analog output here. It is created after every bit port and
            // analog input, and both AVC and AVC_Raw read and write through it.
            AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0, 6, 2, false, 0, 10);
#endregion

#region "Child Apps Instantiation"
            // Each child app is constructed with this controller and passed to Add straight away,
            // so the order of the Add calls follows these lines, from AdvancedCommands through
            // FlyCutDiagnosis. They are created last, after every port, so a child constructor
            // that reads this controller's port properties finds them already assigned.
            AdvancedCommands = new AdvancedCommands(this);
            Add(AdvancedCommands);
            DrillTap = new DrillTap(this);
            Add(DrillTap);
            DemarcateCurve = new DemarcateCurve(this);
            Add(DemarcateCurve);
            Follow = new Follow(this);
            Add(Follow);
            HoldTime = new HoldTime(this);
            Add(HoldTime);
            LambdaPlc = new LambdaPLC(this);
            Add(LambdaPlc);
            Latch = new Latch(this);
            Add(Latch);
            LDFlyCut = new LDFlyCut(this);
            Add(LDFlyCut);
            // PortConfig is the only child app constructed with an extra argument, 100.
            PortConfig = new PortConfig(this, 100);
            Add(PortConfig);
            SendTotalPulse = new SendTotalPulse(this);
            Add(SendTotalPulse);
            PWM = new PWM(this);
            Add(PWM);
            FlyCutDiagnosis = new FlyCutDiagnosis(this);
            Add(FlyCutDiagnosis);
#endregion

        }

#endregion
#region "Port Offset"
        /// <summary>
        /// GetPortOffset resolves a port name to an offset in two stages. It first confirms by
        /// reflection that this class has a public property with exactly that name. Then, for names
        /// beginning with X or Y, it looks up the name plus _Obj in the inherited PortOffset
        /// dictionary. Any other outcome gives -1, so -1 covers an unknown name, a wrong prefix and
        /// a missing dictionary entry alike.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // Type.GetProperty returns null when no public property has this name, which ends the
            // lookup with -1. A null portName makes GetProperty throw ArgumentNullException
            // instead, since nothing here catches it. Matching is case-sensitive, so x00 fails
            // where X00 succeeds.
            if (this.GetType().GetProperty(portName) == null)
                return -1;

            // Only the first character is tested: X00 and Y03 pass, while SX00 and SY00 fail even
            // though their properties exist.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                string portKey;
                // The key is the bool property name with _Obj appended, which matches the port
                // object's property name. Passing X00 looks up X00_Obj. Passing X00_Obj, which
                // also exists and also starts with X, looks up X00_Obj_Obj instead.
                portKey = portName + "_Obj";
                if (this.PortOffset.ContainsKey(portKey))
                {
                    return this.PortOffset[portKey];
                }
            }
            // Reached for names not starting with X or Y, and for X or Y names that have no
            // PortOffset entry.
            return -1;
        }

        /// <summary>
        /// Static backing field for PortPrefixBases; it stays null until the property is first
        /// read.
        /// </summary>
        private static Dictionary<string, int> portPrefixBases;
        /// <summary>
        /// 控制器输入输出口前缀对应的虚拟控制器端口基址
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                // The dictionary is filled on the first read, and the same instance is returned on
                // each later read. Because the field is static, that instance is shared by all
                // LDNE_04 instances.
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    // 32 + 16 gives 48, the attribute slot of X00. Adding an X port's number to it
                    // gives that port's slot; for X27, 48 + 27 = 75.
                    portPrefixBases.Add("X", 32+16);
                    // 40 is the output slot of Y00, so 40 + 7 = 47 gives Y07's slot.
                    portPrefixBases.Add("Y", 40);
                }
                return portPrefixBases;
            }
        }
#endregion

#region "Virtual BitPort methods"
        /// <summary>
        /// SetPortEmulate sets or clears the Emulate value of the port object whose property name
        /// is given. It reads the property by exactly the name passed, with no suffix added, so the
        /// caller has to pass the port object's name, such as X00_Obj. Passing X00 finds the bool
        /// property, and the cast to BitPort then fails.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                BitPort bp = (BitPort)(this.GetType().GetProperty(port).GetValue(this, null));
                // EMULATE_NULL clears Emulate to null, EMULATE_ON sets it to true, and any other
                // EMULATE_STATE value sets it to false.
                if (emulate == EMULATE_STATE.EMULATE_NULL)
                    bp.Emulate = null;
                else
                    bp.Emulate = (emulate == EMULATE_STATE.EMULATE_ON);
            }
            catch (Exception ex)
            {
                // Every failure inside the try is rethrown as a plain Exception whose text
                // combines the port name and the caught message. That covers an unknown name (null
                // from GetProperty), a property whose value is not a BitPort, and an error from
                // the Emulate setter. The caught exception is not attached as an inner exception.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }

        /// <summary>
        /// GetBitPort appends _Obj itself, so it takes the short name: X00 returns the X00_Obj
        /// port. SetPortEmulate, by contrast, takes the full _Obj name.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // An unknown name makes GetProperty return null, so the GetValue call throws
                // NullReferenceException, which the catch turns into the plain Exception below. A
                // property whose value is not a BitPort fails the cast and is wrapped the same
                // way.
                return (BitPort)(this.GetType().GetProperty(port + "_Obj").GetValue(this, null));
            }
            catch (Exception ex)
            {
                // Wraps the failure the same way as SetPortEmulate: a plain Exception built from
                // the port name as passed, without the _Obj suffix, and the caught message.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }
#endregion


    }
}
