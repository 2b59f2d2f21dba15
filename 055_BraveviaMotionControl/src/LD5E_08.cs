/*
 * Describes one controller model as a set of named port objects on top of the Controller base
 * class. The constructor builds every digital input and output, four analog inputs and one analog
 * output, then attaches five feature objects through Add. Each port is exposed twice: as an _Obj
 * property holding the port object, and as a plain bool or int property that reads (and, for
 * outputs, writes) that object's value. Code that knows a port only by its text name goes through
 * reflection: GetBitPort appends _Obj, SetPortEmulate expects the full property name, and
 * GetPortOffset checks the short name before reading the PortOffset table with _Obj appended.
 */
#pragma warning disable 0675
#pragma warning disable 0414
using System;
using System.Collections.Generic;
using Bravevia.MotionControl;
using System.Reflection;
using Device;

namespace Bravevia.MotionControl
{
    ///<summary>型号与实例化类的映射表，第三个参数必须是控制器对应的类名</summary>
   [Bravevia.MotionControl.ControllerSubClassAttribute("LD5E-08", "Lambda.dll",
                    "Bravevia.MotionControl.LD5E_08", ControllerType.Controller, "朗达控制器", "Lambda" +
                        "  Controller", true)]   
    public class LD5E_08 : Controller
    {

        private const string INMAP_CIPHER = "..2#114###........";
        private const string OUTMAP_CIPHER = "..2#112#....";
        private const string SYNOUTMAP_CIPHER = "2#.";
        private const int NUMOF_AXIS = 5;

        /// <summary>
        /// Feature objects are created in the constructor with this controller as their owner and
        /// are also registered through Add. These public fields give typed access to the same
        /// instances that Add received.
        /// </summary>
        public DrillTap DrillTap;
        public Latch Latch;
        public PortConfig PortConfig;
        public AbsEncoder AbsEncoder;
        public SendTotalPulse SendTotalPulse;

        /// <summary>
        /// Builds every port object before any feature object, so all _Obj properties are non-null
        /// by the time a feature object is constructed with this. The constructor is unsafe because
        /// input ports receive pointers computed from m_pInPortAttributes. The false given to the
        /// base constructor is passed through unchanged.
        /// </summary>
        public unsafe LD5E_08(PhoenixBus bus, string name, int CtrlNum)
             : base(bus, name, CtrlNum,false)
        {
            // For each input port, the offset added to m_pInPortAttributes equals the fifth
            // argument; for example, Handwheel_Axis0_Obj uses 24 for both, so the two must change
            // together. The handwheel inputs pass -1 as the fourth argument, while the alarm, zero
            // and X inputs below set it.
            this.Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 8, -1, 24, this.m_pInPortAttributes + 24);
            this.Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 9, -1, 25, this.m_pInPortAttributes + 25);
            this.Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 10, -1, 26, this.m_pInPortAttributes + 26);
            this.Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 11, -1, 27, this.m_pInPortAttributes + 27);
            this.Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 12, -1, 28, this.m_pInPortAttributes + 28);
            this.Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 13, -1, 29, this.m_pInPortAttributes + 29);
            this.Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", 14, -1, 30, this.m_pInPortAttributes + 30);
            this.Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", 15, -1, 31, this.m_pInPortAttributes + 31);
            // The ratio inputs keep the same pairing of fifth argument and pointer offset. Their
            // third arguments run 0 to 7 and their fifth arguments 16 to 23, below the axis
            // block's 24 to 31 even though they are declared after it.
            this.Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 0, -1, 16, this.m_pInPortAttributes + 16);
            this.Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 1, -1, 17, this.m_pInPortAttributes + 17);
            this.Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 2, -1, 18, this.m_pInPortAttributes + 18);
            this.Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", 3, -1, 19, this.m_pInPortAttributes + 19);
            this.Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", 4, -1, 20, this.m_pInPortAttributes + 20);
            this.Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", 5, -1, 21, this.m_pInPortAttributes + 21);
            this.Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", 6, -1, 22, this.m_pInPortAttributes + 22);
            this.Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", 7, -1, 23, this.m_pInPortAttributes + 23);
            // From here through X27_Obj, all three numbers rise by one per port across the alarm,
            // zero and X blocks. Axis0_Alarm_Obj starts at 16, 36, 32 and X27_Obj ends at 59, 79,
            // 75, with the pointer offset still equal to the last number.
            this.Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 16, 36, 32, this.m_pInPortAttributes + 32);
            this.Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 17, 37, 33, this.m_pInPortAttributes + 33);
            this.Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 18, 38, 34, this.m_pInPortAttributes + 34);
            this.Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 19, 39, 35, this.m_pInPortAttributes + 35);
            this.Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 20, 40, 36, this.m_pInPortAttributes + 36);
            this.Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 21, 41, 37, this.m_pInPortAttributes + 37);
            this.Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", 22, 42, 38, this.m_pInPortAttributes + 38);
            this.Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", 23, 43, 39, this.m_pInPortAttributes + 39);
            this.Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 24, 44, 40, this.m_pInPortAttributes + 40);
            this.Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 25, 45, 41, this.m_pInPortAttributes + 41);
            this.Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 26, 46, 42, this.m_pInPortAttributes + 42);
            this.Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 27, 47, 43, this.m_pInPortAttributes + 43);
            this.Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 28, 48, 44, this.m_pInPortAttributes + 44);
            this.Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 29, 49, 45, this.m_pInPortAttributes + 45);
            this.Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", 30, 50, 46, this.m_pInPortAttributes + 46);
            this.Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 31, 51, 47, this.m_pInPortAttributes + 47);
            // X00_Obj's fifth argument, 48, is the value PortPrefixBases holds for "X", so input
            // Xn takes 48 + n here. For example, X10_Obj has 58 and X27_Obj has 75.
            this.X00_Obj = new InBitPort(this, "X00_Obj", 32, 52, 48, this.m_pInPortAttributes + 48);
            this.X01_Obj = new InBitPort(this, "X01_Obj", 33, 53, 49, this.m_pInPortAttributes + 49);
            this.X02_Obj = new InBitPort(this, "X02_Obj", 34, 54, 50, this.m_pInPortAttributes + 50);
            this.X03_Obj = new InBitPort(this, "X03_Obj", 35, 55, 51, this.m_pInPortAttributes + 51);
            this.X04_Obj = new InBitPort(this, "X04_Obj", 36, 56, 52, this.m_pInPortAttributes + 52);
            this.X05_Obj = new InBitPort(this, "X05_Obj", 37, 57, 53, this.m_pInPortAttributes + 53);
            this.X06_Obj = new InBitPort(this, "X06_Obj", 38, 58, 54, this.m_pInPortAttributes + 54);
            this.X07_Obj = new InBitPort(this, "X07_Obj", 39, 59, 55, this.m_pInPortAttributes + 55);
            this.X08_Obj = new InBitPort(this, "X08_Obj", 40, 60, 56, this.m_pInPortAttributes + 56);
            this.X09_Obj = new InBitPort(this, "X09_Obj", 41, 61, 57, this.m_pInPortAttributes + 57);
            this.X10_Obj = new InBitPort(this, "X10_Obj", 42, 62, 58, this.m_pInPortAttributes + 58);
            this.X11_Obj = new InBitPort(this, "X11_Obj", 43, 63, 59, this.m_pInPortAttributes + 59);
            this.X12_Obj = new InBitPort(this, "X12_Obj", 44, 64, 60, this.m_pInPortAttributes + 60);
            this.X13_Obj = new InBitPort(this, "X13_Obj", 45, 65, 61, this.m_pInPortAttributes + 61);
            this.X14_Obj = new InBitPort(this, "X14_Obj", 46, 66, 62, this.m_pInPortAttributes + 62);
            this.X15_Obj = new InBitPort(this, "X15_Obj", 47, 67, 63, this.m_pInPortAttributes + 63);
            this.X16_Obj = new InBitPort(this, "X16_Obj", 48, 68, 64, this.m_pInPortAttributes + 64);
            this.X17_Obj = new InBitPort(this, "X17_Obj", 49, 69, 65, this.m_pInPortAttributes + 65);
            this.X18_Obj = new InBitPort(this, "X18_Obj", 50, 70, 66, this.m_pInPortAttributes + 66);
            this.X19_Obj = new InBitPort(this, "X19_Obj", 51, 71, 67, this.m_pInPortAttributes + 67);
            this.X20_Obj = new InBitPort(this, "X20_Obj", 52, 72, 68, this.m_pInPortAttributes + 68);
            this.X21_Obj = new InBitPort(this, "X21_Obj", 53, 73, 69, this.m_pInPortAttributes + 69);
            this.X22_Obj = new InBitPort(this, "X22_Obj", 54, 74, 70, this.m_pInPortAttributes + 70);
            this.X23_Obj = new InBitPort(this, "X23_Obj", 55, 75, 71, this.m_pInPortAttributes + 71);
            this.X24_Obj = new InBitPort(this, "X24_Obj", 56, 76, 72, this.m_pInPortAttributes + 72);
            this.X25_Obj = new InBitPort(this, "X25_Obj", 57, 77, 73, this.m_pInPortAttributes + 73);
            this.X26_Obj = new InBitPort(this, "X26_Obj", 58, 78, 74, this.m_pInPortAttributes + 74);
            this.X27_Obj = new InBitPort(this, "X27_Obj", 59, 79, 75, this.m_pInPortAttributes + 75);
            // The SX inputs pass -1 for both leading numbers and take fifth arguments 0 to 15, the
            // lowest part of the attribute block. SX00_Obj passes m_pInPortAttributes itself,
            // which is the same as adding 0.
            this.SX00_Obj = new InBitPort(this, "SX00_Obj", -1, -1, 0, this.m_pInPortAttributes);
            this.SX01_Obj = new InBitPort(this, "SX01_Obj", -1, -1, 1, this.m_pInPortAttributes + 1);
            this.SX02_Obj = new InBitPort(this, "SX02_Obj", -1, -1, 2, this.m_pInPortAttributes + 2);
            this.SX03_Obj = new InBitPort(this, "SX03_Obj", -1, -1, 3, this.m_pInPortAttributes + 3);
            this.SX04_Obj = new InBitPort(this, "SX04_Obj", -1, -1, 4, this.m_pInPortAttributes + 4);
            this.SX05_Obj = new InBitPort(this, "SX05_Obj", -1, -1, 5, this.m_pInPortAttributes + 5);
            this.SX06_Obj = new InBitPort(this, "SX06_Obj", -1, -1, 6, this.m_pInPortAttributes + 6);
            this.SX07_Obj = new InBitPort(this, "SX07_Obj", -1, -1, 7, this.m_pInPortAttributes + 7);
            this.SX08_Obj = new InBitPort(this, "SX08_Obj", -1, -1, 8, this.m_pInPortAttributes + 8);
            this.SX09_Obj = new InBitPort(this, "SX09_Obj", -1, -1, 9, this.m_pInPortAttributes + 9);
            this.SX10_Obj = new InBitPort(this, "SX10_Obj", -1, -1, 10, this.m_pInPortAttributes + 10);
            this.SX11_Obj = new InBitPort(this, "SX11_Obj", -1, -1, 11, this.m_pInPortAttributes + 11);
            this.SX12_Obj = new InBitPort(this, "SX12_Obj", -1, -1, 12, this.m_pInPortAttributes + 12);
            this.SX13_Obj = new InBitPort(this, "SX13_Obj", -1, -1, 13, this.m_pInPortAttributes + 13);
            this.SX14_Obj = new InBitPort(this, "SX14_Obj", -1, -1, 14, this.m_pInPortAttributes + 14);
            this.SX15_Obj = new InBitPort(this, "SX15_Obj", -1, -1, 15, this.m_pInPortAttributes + 15);
            // Output ports pass null where inputs pass an attribute pointer. The Enable outputs
            // pass -1 first, then 20 to 27 and 16 to 23; the On outputs below continue with 28 to
            // 35 and 24 to 31.
            this.Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, 20, 16, null);
            this.Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, 21, 17, null);
            this.Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, 22, 18, null);
            this.Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, 23, 19, null);
            this.Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, 24, 20, null);
            this.Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, 25, 21, null);
            this.Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, 26, 22, null);
            this.Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, 27, 23, null);
            this.Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, 28, 24, null);
            this.Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, 29, 25, null);
            this.Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, 30, 26, null);
            this.Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, 31, 27, null);
            this.Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, 32, 28, null);
            this.Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, 33, 29, null);
            this.Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, 34, 30, null);
            this.Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, 35, 31, null);
            // Y00_Obj's last number, 40, matches the "Y" entry in PortPrefixBases, so output Yn
            // takes 40 + n. The Y outputs are the only outputs with all three numbers
            // non-negative; for example, Y07_Obj has 87, 51, 47.
            this.Y00_Obj = new OutBitPort(this, "Y00_Obj", 80, 44, 40, null);
            this.Y01_Obj = new OutBitPort(this, "Y01_Obj", 81, 45, 41, null);
            this.Y02_Obj = new OutBitPort(this, "Y02_Obj", 82, 46, 42, null);
            this.Y03_Obj = new OutBitPort(this, "Y03_Obj", 83, 47, 43, null);
            this.Y04_Obj = new OutBitPort(this, "Y04_Obj", 84, 48, 44, null);
            this.Y05_Obj = new OutBitPort(this, "Y05_Obj", 85, 49, 45, null);
            this.Y06_Obj = new OutBitPort(this, "Y06_Obj", 86, 50, 46, null);
            this.Y07_Obj = new OutBitPort(this, "Y07_Obj", 87, 51, 47, null);
            // The SY outputs set the first number (64 to 79) and pass -1 as the second. This is
            // the reverse of the Enable, On and AlarmReset outputs, which pass -1 first.
            this.SY00_Obj = new OutBitPort(this, "SY00_Obj", 64, -1, 0, null);
            this.SY01_Obj = new OutBitPort(this, "SY01_Obj", 65, -1, 1, null);
            this.SY02_Obj = new OutBitPort(this, "SY02_Obj", 66, -1, 2, null);
            this.SY03_Obj = new OutBitPort(this, "SY03_Obj", 67, -1, 3, null);
            this.SY04_Obj = new OutBitPort(this, "SY04_Obj", 68, -1, 4, null);
            this.SY05_Obj = new OutBitPort(this, "SY05_Obj", 69, -1, 5, null);
            this.SY06_Obj = new OutBitPort(this, "SY06_Obj", 70, -1, 6, null);
            this.SY07_Obj = new OutBitPort(this, "SY07_Obj", 71, -1, 7, null);
            this.SY08_Obj = new OutBitPort(this, "SY08_Obj", 72, -1, 8, null);
            this.SY09_Obj = new OutBitPort(this, "SY09_Obj", 73, -1, 9, null);
            this.SY10_Obj = new OutBitPort(this, "SY10_Obj", 74, -1, 10, null);
            this.SY11_Obj = new OutBitPort(this, "SY11_Obj", 75, -1, 11, null);
            this.SY12_Obj = new OutBitPort(this, "SY12_Obj", 76, -1, 12, null);
            this.SY13_Obj = new OutBitPort(this, "SY13_Obj", 77, -1, 13, null);
            this.SY14_Obj = new OutBitPort(this, "SY14_Obj", 78, -1, 14, null);
            this.SY15_Obj = new OutBitPort(this, "SY15_Obj", 79, -1, 15, null);
            // The AlarmReset outputs take 36 to 43 and 32 to 39. This is the same pair of numbers
            // that Axis0_Alarm_Obj to Axis7_Alarm_Obj pass as their fourth and fifth arguments;
            // for axis 0 both pass 36 and 32.
            this.Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, 36, 32, null);
            this.Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, 37, 33, null);
            this.Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, 38, 34, null);
            this.Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, 39, 35, null);
            this.Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, 40, 36, null);
            this.Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, 41, 37, null);
            this.Axis6_AlarmReset_Obj = new OutBitPort(this, "Axis6_AlarmReset_Obj", -1, 42, 38, null);
            this.Axis7_AlarmReset_Obj = new OutBitPort(this, "Axis7_AlarmReset_Obj", -1, 43, 39, null);
            // Across the four analog inputs, the fourth and fifth arguments chain: 5 + 1 = 6, 6 +
            // 4 = 10, 10 + 1 = 11. Keep that chain intact when editing one of them. The last
            // arguments differ per port: 255, 4294967295 (the largest unsigned 32-bit value), 10
            // and 10.
            this.DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", 0, 5, 1, false, 0, 0, 0, 255);
            this.Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 1, 6, 4, false, 0, 0, 0, 4294967295);
            this.Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 2, 10, 1, false, 0, 0, 0, 10);
            this.Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 3, 11, 1, false, 0, 0, 0, 10);
            // This is the only analog output. AVC reads and writes it through DoubleValue, and
            // AVC_Raw through Int64Value.
            this.AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0, 6, 2, false, 0, 10);
            // Each feature object is built with this controller and then handed to Add. All port
            // properties are already assigned at this point, so reading a port through the
            // controller from these constructors finds it set.
            this.DrillTap = new DrillTap(this);
            this.Add(DrillTap);
            Latch = new Latch(this);
            this.Add(Latch);
            // PortConfig is the only feature object given an extra argument; the 100 is passed
            // through unchanged.
            PortConfig = new PortConfig(this, 100);
            this.Add(PortConfig);
            AbsEncoder = new AbsEncoder(this);
            this.Add(AbsEncoder);
            SendTotalPulse = new SendTotalPulse(this);
            this.Add(SendTotalPulse);
        }

        /// <summary>
        /// Returns the offset for a short X or Y port name, or -1. The name must match a public
        /// property of this type and start with X or Y. So "X03" passes both tests and "X03_Obj" is
        /// looked up, while "SX03", "Axis0_Alarm" or an unknown "X99" return -1. Both GetProperty
        /// and StartsWith compare case-sensitively here, so "x03" is rejected.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // GetProperty is evaluated first, so a null portName throws ArgumentNullException from
            // reflection instead of returning -1. The plain bool property satisfies the existence
            // test; the _Obj object itself is not touched here.
            if (this.GetType().GetProperty(portName) != null && (portName.StartsWith("X") || portName.StartsWith("Y")))
            {
                // The PortOffset keys carry the _Obj suffix, so the short name is extended before
                // the lookup; for example, "Y05" becomes "Y05_Obj".
                string portFullName = portName + "_Obj"; 
                // ContainsKey guards the indexer, which would throw on a missing key. An X or Y
                // property with no entry in PortOffset falls through to -1.
                if (PortOffset.ContainsKey(portFullName))
                {
                    return PortOffset[portFullName];
                }
            }
            // -1 is the single not-found result for every rejected name, whatever the reason.
            return -1;
        }
        
        #region 端口索引
        private static Dictionary<string, int> portPrefixBases;
        /// <summary>
        /// Maps a port prefix to the last constructor number that X00_Obj and Y00_Obj use (48 and
        /// 40). It is built on first read and then shared by every instance, because both the
        /// backing field and the property are static.
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                // The null test makes the first reader create and fill the dictionary; every later
                // read returns that same object without adding entries again.
                if (LD5E_08.portPrefixBases == null)
                {
                    LD5E_08.portPrefixBases = new Dictionary<string, int>();
                    LD5E_08.portPrefixBases.Add("X", 48);
                    LD5E_08.portPrefixBases.Add("Y", 40);
                }
                return LD5E_08.portPrefixBases;
            }
        }
        #endregion
        #region 端口访问
        /// <summary>
        /// Looks up port as the exact property name with no suffix added, so callers pass names
        /// such as "X00_Obj". Passing "X00" finds the bool wrapper, whose value fails the cast to
        /// BitPort, and an unknown name makes GetProperty return null so GetValue throws. All of
        /// these end up as one new Exception built from port and the caught message.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                // The null second argument to GetValue is for a non-indexed property. The cast
                // needs the property's value to be a BitPort, so the plain bool wrappers are
                // rejected here.
                BitPort bit = (BitPort)GetType().GetProperty(port).GetValue(this, null);
                
                // This maps onto the nullable Emulate in three ways: EMULATE_NULL clears it to
                // null, EMULATE_ON sets true, and every other state sets false.
                if (EMULATE_STATE.EMULATE_NULL == emulate)
                {
                    bit.Emulate = null;
                }
                else
                {
                    bit.Emulate = EMULATE_STATE.EMULATE_ON == emulate;
                }
            }
            catch (Exception ex)
            {
                // The rethrown exception carries only ex.Message in its text; the caught exception
                // object is not attached as InnerException, so its type and stack are not
                // available to callers.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }

        /// <summary>
        /// Takes the short name and appends _Obj, so "Axis3_On" returns Axis3_On_Obj. This is the
        /// opposite convention to SetPortEmulate, which expects the suffix already present.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // A missing property makes GetValue run on null, and a non-BitPort value fails the
                // cast. Either failure lands in the catch below and is rethrown with the same
                // message text that SetPortEmulate uses.
                return (BitPort)GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception ex)
            {
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }
        #endregion

		#region Property
		/// <summary>
		/// Input bits come in pairs: the _Obj property holds the port object and can be set only
		/// inside this class, while the bool property reads its Value. The handwheel axis inputs
		/// pass the three BitPortAttr flags as false, true, false, and IsVisibility as true.
		/// </summary>
		[BitPortAttr(false, true, false, IsVisibility=true)]public InBitPort Handwheel_Axis0_Obj{get; private set;}
		public bool Handwheel_Axis0 
		{
			get
			{
				return this.Handwheel_Axis0_Obj.Value ; 
			} 
			// The bool's setter is private and has an empty body, so an assignment made inside the
			// class is discarded. An input's state changes only through its port object.
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, true, false, IsVisibility=true)]public InBitPort Handwheel_Axis1_Obj{get; private set;}
		public bool Handwheel_Axis1 
		{
			get
			{
				return this.Handwheel_Axis1_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, true, false, IsVisibility=true)]public InBitPort Handwheel_Axis2_Obj{get; private set;}
		public bool Handwheel_Axis2 
		{
			get
			{
				return this.Handwheel_Axis2_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, true, false, IsVisibility=true)]public InBitPort Handwheel_Axis3_Obj{get; private set;}
		public bool Handwheel_Axis3 
		{
			get
			{
				return this.Handwheel_Axis3_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, true, false, IsVisibility=true)]public InBitPort Handwheel_Axis4_Obj{get; private set;}
		public bool Handwheel_Axis4 
		{
			get
			{
				return this.Handwheel_Axis4_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, true, false, IsVisibility=true)]public InBitPort Handwheel_Axis5_Obj{get; private set;}
		public bool Handwheel_Axis5 
		{
			get
			{
				return this.Handwheel_Axis5_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, true, false, IsVisibility=true)]public InBitPort Handwheel_Axis6_Obj{get; private set;}
		public bool Handwheel_Axis6 
		{
			get
			{
				return this.Handwheel_Axis6_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, true, false, IsVisibility=true)]public InBitPort Handwheel_Axis7_Obj{get; private set;}
		public bool Handwheel_Axis7 
		{
			get
			{
				return this.Handwheel_Axis7_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		/// <summary>
		/// These eight ratio bits are separate from the Handwheel_Ratio analog value further down.
		/// Both are read independently, and nothing in this class derives one from the other.
		/// </summary>
		[BitPortAttr(false, true, false, IsVisibility=true)]public InBitPort Handwheel_Ratio0_Obj{get; private set;}
		public bool Handwheel_Ratio0 
		{
			get
			{
				return this.Handwheel_Ratio0_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, true, false, IsVisibility=true)]public InBitPort Handwheel_Ratio1_Obj{get; private set;}
		public bool Handwheel_Ratio1 
		{
			get
			{
				return this.Handwheel_Ratio1_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, true, false, IsVisibility=true)]public InBitPort Handwheel_Ratio2_Obj{get; private set;}
		public bool Handwheel_Ratio2 
		{
			get
			{
				return this.Handwheel_Ratio2_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, true, false, IsVisibility=true)]public InBitPort Handwheel_Ratio3_Obj{get; private set;}
		public bool Handwheel_Ratio3 
		{
			get
			{
				return this.Handwheel_Ratio3_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, true, false, IsVisibility=true)]public InBitPort Handwheel_Ratio4_Obj{get; private set;}
		public bool Handwheel_Ratio4 
		{
			get
			{
				return this.Handwheel_Ratio4_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, true, false, IsVisibility=true)]public InBitPort Handwheel_Ratio5_Obj{get; private set;}
		public bool Handwheel_Ratio5 
		{
			get
			{
				return this.Handwheel_Ratio5_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, true, false, IsVisibility=true)]public InBitPort Handwheel_Ratio6_Obj{get; private set;}
		public bool Handwheel_Ratio6 
		{
			get
			{
				return this.Handwheel_Ratio6_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, true, false, IsVisibility=true)]public InBitPort Handwheel_Ratio7_Obj{get; private set;}
		public bool Handwheel_Ratio7 
		{
			get
			{
				return this.Handwheel_Ratio7_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		/// <summary>
		/// The alarm inputs carry the BitPortAttr flags false, false, true; no other group here
		/// sets the third flag.
		/// </summary>
		[BitPortAttr(false, false, true, IsVisibility=true)]public InBitPort Axis0_Alarm_Obj{get; private set;}
		public bool Axis0_Alarm 
		{
			get
			{
				return this.Axis0_Alarm_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, false, true, IsVisibility=true)]public InBitPort Axis1_Alarm_Obj{get; private set;}
		public bool Axis1_Alarm 
		{
			get
			{
				return this.Axis1_Alarm_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, false, true, IsVisibility=true)]public InBitPort Axis2_Alarm_Obj{get; private set;}
		public bool Axis2_Alarm 
		{
			get
			{
				return this.Axis2_Alarm_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, false, true, IsVisibility=true)]public InBitPort Axis3_Alarm_Obj{get; private set;}
		public bool Axis3_Alarm 
		{
			get
			{
				return this.Axis3_Alarm_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, false, true, IsVisibility=true)]public InBitPort Axis4_Alarm_Obj{get; private set;}
		public bool Axis4_Alarm 
		{
			get
			{
				return this.Axis4_Alarm_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, false, true, IsVisibility=true)]public InBitPort Axis5_Alarm_Obj{get; private set;}
		public bool Axis5_Alarm 
		{
			get
			{
				return this.Axis5_Alarm_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, false, true, IsVisibility=true)]public InBitPort Axis6_Alarm_Obj{get; private set;}
		public bool Axis6_Alarm 
		{
			get
			{
				return this.Axis6_Alarm_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, false, true, IsVisibility=true)]public InBitPort Axis7_Alarm_Obj{get; private set;}
		public bool Axis7_Alarm 
		{
			get
			{
				return this.Axis7_Alarm_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		/// <summary>
		/// The zero inputs pass all three BitPortAttr flags as false, unlike the alarm inputs just
		/// above.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility=true)]public InBitPort Axis0_Zero_Obj{get; private set;}
		public bool Axis0_Zero 
		{
			get
			{
				return this.Axis0_Zero_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public InBitPort Axis1_Zero_Obj{get; private set;}
		public bool Axis1_Zero 
		{
			get
			{
				return this.Axis1_Zero_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public InBitPort Axis2_Zero_Obj{get; private set;}
		public bool Axis2_Zero 
		{
			get
			{
				return this.Axis2_Zero_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public InBitPort Axis3_Zero_Obj{get; private set;}
		public bool Axis3_Zero 
		{
			get
			{
				return this.Axis3_Zero_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public InBitPort Axis4_Zero_Obj{get; private set;}
		public bool Axis4_Zero 
		{
			get
			{
				return this.Axis4_Zero_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public InBitPort Axis5_Zero_Obj{get; private set;}
		public bool Axis5_Zero 
		{
			get
			{
				return this.Axis5_Zero_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public InBitPort Axis6_Zero_Obj{get; private set;}
		public bool Axis6_Zero 
		{
			get
			{
				return this.Axis6_Zero_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public InBitPort Axis7_Zero_Obj{get; private set;}
		public bool Axis7_Zero 
		{
			get
			{
				return this.Axis7_Zero_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		/// <summary>
		/// The X inputs are the only visible group with the first BitPortAttr flag set. Their short
		/// names, together with the Y outputs, are the ones GetPortOffset can resolve.
		/// </summary>
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X00_Obj{get; private set;}
		public bool X00 
		{
			get
			{
				return this.X00_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X01_Obj{get; private set;}
		public bool X01 
		{
			get
			{
				return this.X01_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X02_Obj{get; private set;}
		public bool X02 
		{
			get
			{
				return this.X02_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X03_Obj{get; private set;}
		public bool X03 
		{
			get
			{
				return this.X03_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X04_Obj{get; private set;}
		public bool X04 
		{
			get
			{
				return this.X04_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X05_Obj{get; private set;}
		public bool X05 
		{
			get
			{
				return this.X05_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X06_Obj{get; private set;}
		public bool X06 
		{
			get
			{
				return this.X06_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X07_Obj{get; private set;}
		public bool X07 
		{
			get
			{
				return this.X07_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X08_Obj{get; private set;}
		public bool X08 
		{
			get
			{
				return this.X08_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X09_Obj{get; private set;}
		public bool X09 
		{
			get
			{
				return this.X09_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X10_Obj{get; private set;}
		public bool X10 
		{
			get
			{
				return this.X10_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X11_Obj{get; private set;}
		public bool X11 
		{
			get
			{
				return this.X11_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X12_Obj{get; private set;}
		public bool X12 
		{
			get
			{
				return this.X12_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X13_Obj{get; private set;}
		public bool X13 
		{
			get
			{
				return this.X13_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X14_Obj{get; private set;}
		public bool X14 
		{
			get
			{
				return this.X14_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X15_Obj{get; private set;}
		public bool X15 
		{
			get
			{
				return this.X15_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X16_Obj{get; private set;}
		public bool X16 
		{
			get
			{
				return this.X16_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X17_Obj{get; private set;}
		public bool X17 
		{
			get
			{
				return this.X17_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X18_Obj{get; private set;}
		public bool X18 
		{
			get
			{
				return this.X18_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X19_Obj{get; private set;}
		public bool X19 
		{
			get
			{
				return this.X19_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X20_Obj{get; private set;}
		public bool X20 
		{
			get
			{
				return this.X20_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X21_Obj{get; private set;}
		public bool X21 
		{
			get
			{
				return this.X21_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X22_Obj{get; private set;}
		public bool X22 
		{
			get
			{
				return this.X22_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X23_Obj{get; private set;}
		public bool X23 
		{
			get
			{
				return this.X23_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X24_Obj{get; private set;}
		public bool X24 
		{
			get
			{
				return this.X24_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X25_Obj{get; private set;}
		public bool X25 
		{
			get
			{
				return this.X25_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X26_Obj{get; private set;}
		public bool X26 
		{
			get
			{
				return this.X26_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=true)]public InBitPort X27_Obj{get; private set;}
		public bool X27 
		{
			get
			{
				return this.X27_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		/// <summary>
		/// The SX inputs repeat the X inputs' flags but set IsVisibility to false, as the SY
		/// outputs do further down. GetPortOffset rejects their names because they start with S,
		/// not X.
		/// </summary>
		[BitPortAttr(true, true, false, IsVisibility=false)]public InBitPort SX00_Obj{get; private set;}
		public bool SX00 
		{
			get
			{
				return this.SX00_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=false)]public InBitPort SX01_Obj{get; private set;}
		public bool SX01 
		{
			get
			{
				return this.SX01_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=false)]public InBitPort SX02_Obj{get; private set;}
		public bool SX02 
		{
			get
			{
				return this.SX02_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=false)]public InBitPort SX03_Obj{get; private set;}
		public bool SX03 
		{
			get
			{
				return this.SX03_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=false)]public InBitPort SX04_Obj{get; private set;}
		public bool SX04 
		{
			get
			{
				return this.SX04_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=false)]public InBitPort SX05_Obj{get; private set;}
		public bool SX05 
		{
			get
			{
				return this.SX05_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=false)]public InBitPort SX06_Obj{get; private set;}
		public bool SX06 
		{
			get
			{
				return this.SX06_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=false)]public InBitPort SX07_Obj{get; private set;}
		public bool SX07 
		{
			get
			{
				return this.SX07_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=false)]public InBitPort SX08_Obj{get; private set;}
		public bool SX08 
		{
			get
			{
				return this.SX08_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=false)]public InBitPort SX09_Obj{get; private set;}
		public bool SX09 
		{
			get
			{
				return this.SX09_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=false)]public InBitPort SX10_Obj{get; private set;}
		public bool SX10 
		{
			get
			{
				return this.SX10_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=false)]public InBitPort SX11_Obj{get; private set;}
		public bool SX11 
		{
			get
			{
				return this.SX11_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=false)]public InBitPort SX12_Obj{get; private set;}
		public bool SX12 
		{
			get
			{
				return this.SX12_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=false)]public InBitPort SX13_Obj{get; private set;}
		public bool SX13 
		{
			get
			{
				return this.SX13_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=false)]public InBitPort SX14_Obj{get; private set;}
		public bool SX14 
		{
			get
			{
				return this.SX14_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		[BitPortAttr(true, true, false, IsVisibility=false)]public InBitPort SX15_Obj{get; private set;}
		public bool SX15 
		{
			get
			{
				return this.SX15_Obj.Value ; 
			} 
			private set 
			{ 
			} 
		}
		/// <summary>
		/// Output pairs differ from inputs in two ways. The _Obj property has a public setter, so
		/// outside code can replace the port object. The bool property writes through to that
		/// object's Value. Every output group in this class passes all three BitPortAttr flags as
		/// false.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis0_Enable_Obj{ get; set; }
		public bool Axis0_Enable 
		{
			get
			{
				return this.Axis0_Enable_Obj.Value ; 
			} 
			set 
			{    
				// The bool property stores nothing itself; reading it back returns whatever the
				// current port object reports, which can differ if Axis0_Enable_Obj has been
				// replaced or its Value is changed elsewhere.
				this.Axis0_Enable_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis1_Enable_Obj{ get; set; }
		public bool Axis1_Enable 
		{
			get
			{
				return this.Axis1_Enable_Obj.Value ; 
			} 
			set 
			{    
				this.Axis1_Enable_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis2_Enable_Obj{ get; set; }
		public bool Axis2_Enable 
		{
			get
			{
				return this.Axis2_Enable_Obj.Value ; 
			} 
			set 
			{    
				this.Axis2_Enable_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis3_Enable_Obj{ get; set; }
		public bool Axis3_Enable 
		{
			get
			{
				return this.Axis3_Enable_Obj.Value ; 
			} 
			set 
			{    
				this.Axis3_Enable_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis4_Enable_Obj{ get; set; }
		public bool Axis4_Enable 
		{
			get
			{
				return this.Axis4_Enable_Obj.Value ; 
			} 
			set 
			{    
				this.Axis4_Enable_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis5_Enable_Obj{ get; set; }
		public bool Axis5_Enable 
		{
			get
			{
				return this.Axis5_Enable_Obj.Value ; 
			} 
			set 
			{    
				this.Axis5_Enable_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis6_Enable_Obj{ get; set; }
		public bool Axis6_Enable 
		{
			get
			{
				return this.Axis6_Enable_Obj.Value ; 
			} 
			set 
			{    
				this.Axis6_Enable_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis7_Enable_Obj{ get; set; }
		public bool Axis7_Enable 
		{
			get
			{
				return this.Axis7_Enable_Obj.Value ; 
			} 
			set 
			{    
				this.Axis7_Enable_Obj.Value = value; 
			} 
		}
		/// <summary>
		/// The On outputs follow the same pattern as the Enable outputs. Names beginning with A
		/// never resolve through GetPortOffset, so these outputs are reached through their
		/// properties or GetBitPort.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis0_On_Obj{ get; set; }
		public bool Axis0_On 
		{
			get
			{
				return this.Axis0_On_Obj.Value ; 
			} 
			set 
			{    
				this.Axis0_On_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis1_On_Obj{ get; set; }
		public bool Axis1_On 
		{
			get
			{
				return this.Axis1_On_Obj.Value ; 
			} 
			set 
			{    
				this.Axis1_On_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis2_On_Obj{ get; set; }
		public bool Axis2_On 
		{
			get
			{
				return this.Axis2_On_Obj.Value ; 
			} 
			set 
			{    
				this.Axis2_On_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis3_On_Obj{ get; set; }
		public bool Axis3_On 
		{
			get
			{
				return this.Axis3_On_Obj.Value ; 
			} 
			set 
			{    
				this.Axis3_On_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis4_On_Obj{ get; set; }
		public bool Axis4_On 
		{
			get
			{
				return this.Axis4_On_Obj.Value ; 
			} 
			set 
			{    
				this.Axis4_On_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis5_On_Obj{ get; set; }
		public bool Axis5_On 
		{
			get
			{
				return this.Axis5_On_Obj.Value ; 
			} 
			set 
			{    
				this.Axis5_On_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis6_On_Obj{ get; set; }
		public bool Axis6_On 
		{
			get
			{
				return this.Axis6_On_Obj.Value ; 
			} 
			set 
			{    
				this.Axis6_On_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis7_On_Obj{ get; set; }
		public bool Axis7_On 
		{
			get
			{
				return this.Axis7_On_Obj.Value ; 
			} 
			set 
			{    
				this.Axis7_On_Obj.Value = value; 
			} 
		}
		/// <summary>
		/// The Y outputs are the output names GetPortOffset can resolve. For example, "Y00" is
		/// checked against the Y00 property and then looked up as "Y00_Obj".
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Y00_Obj{ get; set; }
		public bool Y00 
		{
			get
			{
				return this.Y00_Obj.Value ; 
			} 
			set 
			{    
				this.Y00_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Y01_Obj{ get; set; }
		public bool Y01 
		{
			get
			{
				return this.Y01_Obj.Value ; 
			} 
			set 
			{    
				this.Y01_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Y02_Obj{ get; set; }
		public bool Y02 
		{
			get
			{
				return this.Y02_Obj.Value ; 
			} 
			set 
			{    
				this.Y02_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Y03_Obj{ get; set; }
		public bool Y03 
		{
			get
			{
				return this.Y03_Obj.Value ; 
			} 
			set 
			{    
				this.Y03_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Y04_Obj{ get; set; }
		public bool Y04 
		{
			get
			{
				return this.Y04_Obj.Value ; 
			} 
			set 
			{    
				this.Y04_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Y05_Obj{ get; set; }
		public bool Y05 
		{
			get
			{
				return this.Y05_Obj.Value ; 
			} 
			set 
			{    
				this.Y05_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Y06_Obj{ get; set; }
		public bool Y06 
		{
			get
			{
				return this.Y06_Obj.Value ; 
			} 
			set 
			{    
				this.Y06_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Y07_Obj{ get; set; }
		public bool Y07 
		{
			get
			{
				return this.Y07_Obj.Value ; 
			} 
			set 
			{    
				this.Y07_Obj.Value = value; 
			} 
		}
		/// <summary>
		/// The SY outputs are marked IsVisibility=false, but they stay fully readable and writable
		/// through these properties and through GetBitPort.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility=false)]public OutBitPort SY00_Obj{ get; set; }
		public bool SY00 
		{
			get
			{
				return this.SY00_Obj.Value ; 
			} 
			set 
			{    
				this.SY00_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=false)]public OutBitPort SY01_Obj{ get; set; }
		public bool SY01 
		{
			get
			{
				return this.SY01_Obj.Value ; 
			} 
			set 
			{    
				this.SY01_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=false)]public OutBitPort SY02_Obj{ get; set; }
		public bool SY02 
		{
			get
			{
				return this.SY02_Obj.Value ; 
			} 
			set 
			{    
				this.SY02_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=false)]public OutBitPort SY03_Obj{ get; set; }
		public bool SY03 
		{
			get
			{
				return this.SY03_Obj.Value ; 
			} 
			set 
			{    
				this.SY03_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=false)]public OutBitPort SY04_Obj{ get; set; }
		public bool SY04 
		{
			get
			{
				return this.SY04_Obj.Value ; 
			} 
			set 
			{    
				this.SY04_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=false)]public OutBitPort SY05_Obj{ get; set; }
		public bool SY05 
		{
			get
			{
				return this.SY05_Obj.Value ; 
			} 
			set 
			{    
				this.SY05_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=false)]public OutBitPort SY06_Obj{ get; set; }
		public bool SY06 
		{
			get
			{
				return this.SY06_Obj.Value ; 
			} 
			set 
			{    
				this.SY06_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=false)]public OutBitPort SY07_Obj{ get; set; }
		public bool SY07 
		{
			get
			{
				return this.SY07_Obj.Value ; 
			} 
			set 
			{    
				this.SY07_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=false)]public OutBitPort SY08_Obj{ get; set; }
		public bool SY08 
		{
			get
			{
				return this.SY08_Obj.Value ; 
			} 
			set 
			{    
				this.SY08_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=false)]public OutBitPort SY09_Obj{ get; set; }
		public bool SY09 
		{
			get
			{
				return this.SY09_Obj.Value ; 
			} 
			set 
			{    
				this.SY09_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=false)]public OutBitPort SY10_Obj{ get; set; }
		public bool SY10 
		{
			get
			{
				return this.SY10_Obj.Value ; 
			} 
			set 
			{    
				this.SY10_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=false)]public OutBitPort SY11_Obj{ get; set; }
		public bool SY11 
		{
			get
			{
				return this.SY11_Obj.Value ; 
			} 
			set 
			{    
				this.SY11_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=false)]public OutBitPort SY12_Obj{ get; set; }
		public bool SY12 
		{
			get
			{
				return this.SY12_Obj.Value ; 
			} 
			set 
			{    
				this.SY12_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=false)]public OutBitPort SY13_Obj{ get; set; }
		public bool SY13 
		{
			get
			{
				return this.SY13_Obj.Value ; 
			} 
			set 
			{    
				this.SY13_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=false)]public OutBitPort SY14_Obj{ get; set; }
		public bool SY14 
		{
			get
			{
				return this.SY14_Obj.Value ; 
			} 
			set 
			{    
				this.SY14_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=false)]public OutBitPort SY15_Obj{ get; set; }
		public bool SY15 
		{
			get
			{
				return this.SY15_Obj.Value ; 
			} 
			set 
			{    
				this.SY15_Obj.Value = value; 
			} 
		}
		/// <summary>
		/// The AlarmReset outputs pair with the Axisn_Alarm inputs by number, as their constructor
		/// arguments show. Writing one of them does not change the matching alarm input's Value
		/// here.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis0_AlarmReset_Obj{ get; set; }
		public bool Axis0_AlarmReset 
		{
			get
			{
				return this.Axis0_AlarmReset_Obj.Value ; 
			} 
			set 
			{    
				this.Axis0_AlarmReset_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis1_AlarmReset_Obj{ get; set; }
		public bool Axis1_AlarmReset 
		{
			get
			{
				return this.Axis1_AlarmReset_Obj.Value ; 
			} 
			set 
			{    
				this.Axis1_AlarmReset_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis2_AlarmReset_Obj{ get; set; }
		public bool Axis2_AlarmReset 
		{
			get
			{
				return this.Axis2_AlarmReset_Obj.Value ; 
			} 
			set 
			{    
				this.Axis2_AlarmReset_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis3_AlarmReset_Obj{ get; set; }
		public bool Axis3_AlarmReset 
		{
			get
			{
				return this.Axis3_AlarmReset_Obj.Value ; 
			} 
			set 
			{    
				this.Axis3_AlarmReset_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis4_AlarmReset_Obj{ get; set; }
		public bool Axis4_AlarmReset 
		{
			get
			{
				return this.Axis4_AlarmReset_Obj.Value ; 
			} 
			set 
			{    
				this.Axis4_AlarmReset_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis5_AlarmReset_Obj{ get; set; }
		public bool Axis5_AlarmReset 
		{
			get
			{
				return this.Axis5_AlarmReset_Obj.Value ; 
			} 
			set 
			{    
				this.Axis5_AlarmReset_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis6_AlarmReset_Obj{ get; set; }
		public bool Axis6_AlarmReset 
		{
			get
			{
				return this.Axis6_AlarmReset_Obj.Value ; 
			} 
			set 
			{    
				this.Axis6_AlarmReset_Obj.Value = value; 
			} 
		}
		[BitPortAttr(false, false, false, IsVisibility=true)]public OutBitPort Axis7_AlarmReset_Obj{ get; set; }
		public bool Axis7_AlarmReset 
		{
			get
			{
				return this.Axis7_AlarmReset_Obj.Value ; 
			} 
			set 
			{    
				this.Axis7_AlarmReset_Obj.Value = value; 
			} 
		}
        /// <summary>
        /// The analog inputs have no BitPortAttr and no setter on the value property. Each int
        /// property below narrows the port's Int64Value with a cast.
        /// </summary>
        public InAnalogPort DrillStatus_Obj
        {
            get;private set;
        }
        public int DrillStatus
        {
            get
            {
                // The cast to int is unchecked by default, so only readings within int range come
                // through unchanged. This port was constructed with 255 as its last argument.
                return (int)this.DrillStatus_Obj.Int64Value; 
            } 
        }
        public InAnalogPort Handwheel_PulseCount_Obj
        {
            get;private set;
        }
        public int Handwheel_PulseCount
        {
            get
            {
                // This port was constructed with 4294967295 as its last argument. Readings above
                // 2147483647 wrap on the int cast; for example, 4294967295 comes out as -1 and
                // 2147483648 as -2147483648.
                return (int)this.Handwheel_PulseCount_Obj.Int64Value; 
            } 
        }
        public InAnalogPort Handwheel_Ratio_Obj
        {
            get;private set;
        }
        public int Handwheel_Ratio
        {
            get
            {
                // This is the analog ratio value, read independently of the eight Handwheel_Ratio
                // bit inputs above.
                return (int)this.Handwheel_Ratio_Obj.Int64Value; 
            } 
        }
        public InAnalogPort Handwheel_AxisNo_Obj
        {
            get;private set;
        }
        public int Handwheel_AxisNo
        {
            get
            {
                // Handwheel_None below is true exactly when this returns 0.
                return (int)this.Handwheel_AxisNo_Obj.Int64Value; 
            } 
        }
        /// <summary>
        /// The getter returns 0 while Online is false instead of asking the port, so a 0 result can
        /// mean either offline or a real zero. The setter has no such check.
        /// </summary>
        public Double AVC
        {
            get
            {
                if (!this.Online)
                {
                    return 0;
                }
                else
                {
                    return this.AVC_Obj.DoubleValue;
                }
            }
            set
            {
                // Writes reach AVC_Obj even while offline, unlike the getter, which then hides the
                // stored value by returning 0.
                this.AVC_Obj.DoubleValue = value;
            }
        }
        /// <summary>
        /// This has a public setter, so the port object can be replaced; AVC and AVC_Raw always go
        /// through whichever object is current.
        /// </summary>
        public OutAnalogPort AVC_Obj{get;set;}
        /// <summary>
        /// This is a raw view of the same port, through Int64Value rather than DoubleValue, and it
        /// also returns 0 while offline. Reading truncates to the low 16 bits; for example, 70000
        /// would come out as 4464 (70000 - 65536).
        /// </summary>
        public UInt16 AVC_Raw
        {
            get
            {
                if (!Online)
                {
                    return 0;
                }
                return (UInt16)this.AVC_Obj.Int64Value;
            }
            set
            {
                // UInt16 widens to Int64 implicitly, so every value from 0 to 65535 is passed to
                // the port unchanged.
                this.AVC_Obj.Int64Value = value;
            }
        }
        /// <summary>
        /// True exactly when Handwheel_AxisNo reads 0. It goes through that int property, so it
        /// follows the same Int64Value cast.
        /// </summary>
        public bool Handwheel_None
        {
            get
            {
                return Handwheel_AxisNo == 0;
            }
        }
		#endregion
    }
}
