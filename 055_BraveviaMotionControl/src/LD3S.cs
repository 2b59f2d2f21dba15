/*
 * Maps one controller model onto named bit and analog port objects, so callers read and write its
 * I/O through typed properties. The constructor creates every port against the controller base.
 * Each input bit also gets a pointer into the base's input attribute block. The constructor then
 * builds four helper objects and passes each to Add. Every port is exposed twice: an _Obj property
 * holds the port object, and a plain property reads that object's value (outputs can also write
 * it). The overrides near the end find ports by property name through reflection, so renaming a
 * property changes what those lookups find.
 */
using System;
using System.Collections.Generic;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// 控制器：主要型号LD3S。
    /// </summary>
    [ControllerSubClass("LD3S", "Lambda.dll", "Bravevia.MotionControl.LD3S",
        ControllerType.Controller, "朗达控制器", "Lambda  Controller", true)]
    public class LD3S : Controller
    {
        const string INMAP_CIPHER = "..2#114###......";
        const string OUTMAP_CIPHER = "..2#112#.....";
        const string SYNOUTMAP_CIPHER = "2#.";
        /// <summary>
        /// Set to three. The ports below cover axes 0 to 7 for alarm, zero, enable, on and
        /// alarm-reset, but only axes 0 to 2 for hold-state and hold-enable.
        /// </summary>
        const int NUMOF_AXIS = 3;
        /// <summary>
        /// Backing store for PortPrefixBases, filled on first read of that property. It is static,
        /// so every instance shares one map.
        /// </summary>
        private static Dictionary<string, Int32> portPrefixBases;

        /// <summary>
        /// Helper objects are created in the constructor and each is handed to Add there. These
        /// fields are public and writable.
        /// </summary>
        public DrillTap DrillTap;
        public HoldTime HoldTime;
        public PortConfig PortConfig;
        public SendTotalPulse SendTotalPulse;

        /// <summary>
        /// Marked unsafe because each input bit port receives base.m_pInPortAttributes plus an
        /// offset, which is pointer arithmetic on the base's attribute block. For every input port,
        /// that offset equals the port's last integer argument: Handwheel_Axis0 uses 24 and +24,
        /// and X00 uses 32 and +32. Adding or moving an input port therefore means changing both
        /// values together. Output ports take no pointer. All ports are assigned before the helpers
        /// are built, so the helpers get a controller whose port properties are already set.
        /// </summary>
        public unsafe LD3S(PhoenixBus bus, string name, Int32 CtrlNum) : base(bus, name, CtrlNum, false)
        {
            /// Input
            this.Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 8, -1, 24,base.m_pInPortAttributes+24);
            // The handwheel axis bits (Axis0 on the line above) take first arguments 8 to 15 and
            // last arguments 24 to 31. Each step in the axis index adds one to both, so Axis5 gets
            // 13 and 29.
            this.Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 9, -1, 25,base.m_pInPortAttributes+25);
            this.Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 10, -1, 26,base.m_pInPortAttributes+26);
            this.Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 11, -1, 27,base.m_pInPortAttributes+27);
            this.Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 12, -1, 28,base.m_pInPortAttributes+28);
            this.Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 13, -1, 29,base.m_pInPortAttributes+29);
            this.Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", 14, -1, 30,base.m_pInPortAttributes+30);
            this.Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", 15, -1, 31,base.m_pInPortAttributes+31);

            // Ratio bits use first arguments 0 to 7 and last arguments 16 to 23, just below the
            // axis bits.
            this.Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 0, -1, 16,base.m_pInPortAttributes+16);
            this.Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 1, -1, 17,base.m_pInPortAttributes+17);
            this.Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 2, -1, 18,base.m_pInPortAttributes+18);
            this.Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", 3, -1, 19,base.m_pInPortAttributes+19);
            this.Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", 4, -1, 20,base.m_pInPortAttributes+20);
            this.Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", 5, -1, 21,base.m_pInPortAttributes+21);
            this.Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", 6, -1, 22,base.m_pInPortAttributes+22);
            this.Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", 7, -1, 23,base.m_pInPortAttributes+23);

            // Alarm inputs use last arguments 40 to 47 and second arguments 44 to 51. The zero
            // inputs below continue with last arguments 48 to 55.
            this.Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 16, 44, 40,base.m_pInPortAttributes+40);
            this.Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 17, 45, 41,base.m_pInPortAttributes+41);
            this.Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 18, 46, 42,base.m_pInPortAttributes+42);
            this.Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 19, 47, 43,base.m_pInPortAttributes+43);
            this.Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 20, 48, 44,base.m_pInPortAttributes+44);
            this.Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 21, 49, 45,base.m_pInPortAttributes+45);
            this.Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", 22, 50, 46,base.m_pInPortAttributes+46);
            this.Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", 23, 51, 47,base.m_pInPortAttributes+47);

            this.Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 24, 52, 48,base.m_pInPortAttributes+48);
            this.Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 25, 53, 49,base.m_pInPortAttributes+49);
            this.Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 26, 54, 50,base.m_pInPortAttributes+50);
            this.Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 27, 55, 51,base.m_pInPortAttributes+51);
            this.Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 28, 56, 52,base.m_pInPortAttributes+52);
            this.Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 29, 57, 53,base.m_pInPortAttributes+53);
            this.Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", 30, 58, 54,base.m_pInPortAttributes+54);
            this.Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 31, 59, 55,base.m_pInPortAttributes+55);

            // Seven inputs, X00 to X06, with last arguments 32 to 38. The first of these, 32,
            // matches the "X" entry in PortPrefixBases.
            this.X00_Obj = new InBitPort(this, "X00_Obj", 32, 36, 32,base.m_pInPortAttributes+32);
            this.X01_Obj = new InBitPort(this, "X01_Obj", 33, 37, 33,base.m_pInPortAttributes+33);
            this.X02_Obj = new InBitPort(this, "X02_Obj", 34, 38, 34,base.m_pInPortAttributes+34);
            this.X03_Obj = new InBitPort(this, "X03_Obj", 35, 39, 35,base.m_pInPortAttributes+35);
            this.X04_Obj = new InBitPort(this, "X04_Obj", 36, 40, 36,base.m_pInPortAttributes+36);
            this.X05_Obj = new InBitPort(this, "X05_Obj", 37, 41, 37,base.m_pInPortAttributes+37);
            this.X06_Obj = new InBitPort(this, "X06_Obj", 38, 42, 38,base.m_pInPortAttributes+38);

            // SX inputs pass -1 for both of the first two integers. They take last arguments 0 to
            // 15, the lowest offsets used from m_pInPortAttributes.
            this.SX00_Obj = new InBitPort(this, "SX00_Obj", -1, -1, 0,base.m_pInPortAttributes+0);
            this.SX01_Obj = new InBitPort(this, "SX01_Obj", -1, -1, 1,base.m_pInPortAttributes+1);
            this.SX02_Obj = new InBitPort(this, "SX02_Obj", -1, -1, 2,base.m_pInPortAttributes+2);
            this.SX03_Obj = new InBitPort(this, "SX03_Obj", -1, -1, 3,base.m_pInPortAttributes+3);
            this.SX04_Obj = new InBitPort(this, "SX04_Obj", -1, -1, 4,base.m_pInPortAttributes+4);
            this.SX05_Obj = new InBitPort(this, "SX05_Obj", -1, -1, 5,base.m_pInPortAttributes+5);
            this.SX06_Obj = new InBitPort(this, "SX06_Obj", -1, -1, 6,base.m_pInPortAttributes+6);
            this.SX07_Obj = new InBitPort(this, "SX07_Obj", -1, -1, 7,base.m_pInPortAttributes+7);
            this.SX08_Obj = new InBitPort(this, "SX08_Obj", -1, -1, 8,base.m_pInPortAttributes+8);
            this.SX09_Obj = new InBitPort(this, "SX09_Obj", -1, -1, 9,base.m_pInPortAttributes+9);
            this.SX10_Obj = new InBitPort(this, "SX10_Obj", -1, -1, 10,base.m_pInPortAttributes+10);
            this.SX11_Obj = new InBitPort(this, "SX11_Obj", -1, -1, 11,base.m_pInPortAttributes+11);
            this.SX12_Obj = new InBitPort(this, "SX12_Obj", -1, -1, 12,base.m_pInPortAttributes+12);
            this.SX13_Obj = new InBitPort(this, "SX13_Obj", -1, -1, 13,base.m_pInPortAttributes+13);
            this.SX14_Obj = new InBitPort(this, "SX14_Obj", -1, -1, 14,base.m_pInPortAttributes+14);
            this.SX15_Obj = new InBitPort(this, "SX15_Obj", -1, -1, 15,base.m_pInPortAttributes+15);

            // Hold-state inputs exist for axes 0 to 2 only. Their last arguments, 56 to 58, are
            // the highest offsets taken from the attribute block here.
            this.Axis0_HoldState_Obj = new InBitPort(this, "Axis0_HoldState_Obj", -1, -1, 56,base.m_pInPortAttributes+56);
            this.Axis1_HoldState_Obj = new InBitPort(this, "Axis1_HoldState_Obj", -1, -1, 57,base.m_pInPortAttributes+57);
            this.Axis2_HoldState_Obj = new InBitPort(this, "Axis2_HoldState_Obj", -1, -1, 58,base.m_pInPortAttributes+58);

            /// Output
            this.Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, 36, 16);
            // Enable outputs, starting with Axis0 on the line above, use last arguments 16 to 23
            // and second arguments 36 to 43.
            this.Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, 37, 17);
            this.Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, 38, 18);
            this.Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, 39, 19);
            this.Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, 40, 20);
            this.Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, 41, 21);
            this.Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, 42, 22);
            this.Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, 43, 23);

            // On outputs use last arguments 32 to 39 and second arguments 20 to 27.
            this.Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, 20, 32);
            this.Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, 21, 33);
            this.Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, 22, 34);
            this.Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, 23, 35);
            this.Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, 24, 36);
            this.Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, 25, 37);
            this.Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, 26, 38);
            this.Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, 27, 39);

            // Y00 to Y07 are the only outputs with all three integers set. Their last arguments
            // are 24 to 31; 24 matches the "Y" entry in PortPrefixBases.
            this.Y00_Obj = new OutBitPort(this, "Y00_Obj", 80, 28, 24);
            this.Y01_Obj = new OutBitPort(this, "Y01_Obj", 81, 29, 25);
            this.Y02_Obj = new OutBitPort(this, "Y02_Obj", 82, 30, 26);
            this.Y03_Obj = new OutBitPort(this, "Y03_Obj", 83, 31, 27);
            this.Y04_Obj = new OutBitPort(this, "Y04_Obj", 84, 32, 28);
            this.Y05_Obj = new OutBitPort(this, "Y05_Obj", 85, 33, 29);
            this.Y06_Obj = new OutBitPort(this, "Y06_Obj", 86, 34, 30);
            this.Y07_Obj = new OutBitPort(this, "Y07_Obj", 87, 35, 31);

            // For each SY output, the first argument runs in step with the last: SYnn gets 64 + nn
            // and nn. For example, SY10 gets 74 and 10.
            this.SY00_Obj = new OutBitPort(this, "SY00_Obj", 64, -1, 0);
            this.SY01_Obj = new OutBitPort(this, "SY01_Obj", 65, -1, 1);
            this.SY02_Obj = new OutBitPort(this, "SY02_Obj", 66, -1, 2);
            this.SY03_Obj = new OutBitPort(this, "SY03_Obj", 67, -1, 3);
            this.SY04_Obj = new OutBitPort(this, "SY04_Obj", 68, -1, 4);
            this.SY05_Obj = new OutBitPort(this, "SY05_Obj", 69, -1, 5);
            this.SY06_Obj = new OutBitPort(this, "SY06_Obj", 70, -1, 6);
            this.SY07_Obj = new OutBitPort(this, "SY07_Obj", 71, -1, 7);
            this.SY08_Obj = new OutBitPort(this, "SY08_Obj", 72, -1, 8);
            this.SY09_Obj = new OutBitPort(this, "SY09_Obj", 73, -1, 9);
            this.SY10_Obj = new OutBitPort(this, "SY10_Obj", 74, -1, 10);
            this.SY11_Obj = new OutBitPort(this, "SY11_Obj", 75, -1, 11);
            this.SY12_Obj = new OutBitPort(this, "SY12_Obj", 76, -1, 12);
            this.SY13_Obj = new OutBitPort(this, "SY13_Obj", 77, -1, 13);
            this.SY14_Obj = new OutBitPort(this, "SY14_Obj", 78, -1, 14);
            this.SY15_Obj = new OutBitPort(this, "SY15_Obj", 79, -1, 15);

            // Alarm-reset outputs reuse second arguments 44 to 51, the same values as the alarm
            // inputs of the same axis. They are still separate output objects.
            this.Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, 44, 40);
            this.Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, 45, 41);
            this.Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, 46, 42);
            this.Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, 47, 43);
            this.Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, 48, 44);
            this.Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, 49, 45);
            this.Axis6_AlarmReset_Obj = new OutBitPort(this, "Axis6_AlarmReset_Obj", -1, 50, 46);
            this.Axis7_AlarmReset_Obj = new OutBitPort(this, "Axis7_AlarmReset_Obj", -1, 51, 47);

            // Hold-enable outputs, like the hold-state inputs, cover axes 0 to 2 only, with last
            // arguments 48 to 50.
            this.Axis0_HoldEnable_Obj = new OutBitPort(this, "Axis0_HoldEnable_Obj", -1, -1, 48);
            this.Axis1_HoldEnable_Obj = new OutBitPort(this, "Axis1_HoldEnable_Obj", -1, -1, 49);
            this.Axis2_HoldEnable_Obj = new OutBitPort(this, "Axis2_HoldEnable_Obj", -1, -1, 50);

            /// in AnalogPort
            this.DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", 0, 5, 1, false, 0, 0, 0, 255);
            // The analog inputs are numbered 0 to 3 by their first argument; DrillStatus, on the
            // line above, is 0. This port's last argument, 4294967295, is larger than
            // Int32.MaxValue, which matters for the Int32 property further down.
            this.Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 1, 6, 4, false, 0, 0, 0, 4294967295);
            this.Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 2, 10, 1, false, 0, 0, 0, 10);
            this.Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 3, 11, 1, false, 0, 0, 0, 10);
            /// out AnlogPort
            this.AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0, 6, 2, false, 0, 10);

            // Helpers are built only after every port exists, and each is passed to Add right
            // after it is constructed. PortConfig is the only one that takes an extra argument,
            // 100.
            DrillTap = new DrillTap(this);
            Add(DrillTap);
            HoldTime = new HoldTime(this);
            Add(HoldTime);
            PortConfig = new PortConfig(this, 100);
            Add(PortConfig);
            SendTotalPulse = new SendTotalPulse(this);
            Add(SendTotalPulse);
        }

        #region BitPort & AnalogPort
        #region input BitPort
        /// <summary>
        /// Each input port pairs an _Obj property holding the port object with a bool property that
        /// reads its Value. The bool's setter is private and empty, so assigning it inside the
        /// class has no effect.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }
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

        /// <summary>
        /// Alarm inputs carry BitPortAttr(false, false, true), the same flags as the Enable
        /// outputs. The handwheel inputs above use (false, true, false).
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis0_Alarm_Obj { get; private set; }
        public bool Axis0_Alarm { get { return Axis0_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis1_Alarm_Obj { get; private set; }
        public bool Axis1_Alarm { get { return Axis1_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis2_Alarm_Obj { get; private set; }
        public bool Axis2_Alarm { get { return Axis2_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis3_Alarm_Obj { get; private set; }
        public bool Axis3_Alarm { get { return Axis3_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis4_Alarm_Obj { get; private set; }
        public bool Axis4_Alarm { get { return Axis4_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis5_Alarm_Obj { get; private set; }
        public bool Axis5_Alarm { get { return Axis5_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis6_Alarm_Obj { get; private set; }
        public bool Axis6_Alarm { get { return Axis6_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis7_Alarm_Obj { get; private set; }
        public bool Axis7_Alarm { get { return Axis7_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// Zero inputs use all-false flags, the same as the hold-state inputs further down.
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
        /// X inputs and SX inputs are the only groups with the first two flags both true. SX shares
        /// these flags but sets IsVisibility to false.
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

        /// <summary>
        /// SX and SY ports are the only ports here declared with IsVisibility = false. Every other
        /// group sets it to true.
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

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_HoldState_Obj { get; private set; }
        public bool Axis0_HoldState { get { return Axis0_HoldState_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_HoldState_Obj { get; private set; }
        public bool Axis1_HoldState { get { return Axis1_HoldState_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_HoldState_Obj { get; private set; }
        public bool Axis2_HoldState { get { return Axis2_HoldState_Obj.Value; } private set { } }
        #endregion
        #region output BitPort
        /// <summary>
        /// Output _Obj properties have public setters, unlike the inputs, so the port object can be
        /// replaced from outside. The bool properties read and write whichever object is current at
        /// the time of the call.
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis0_Enable_Obj { get; set; }
        public bool Axis0_Enable { get { return Axis0_Enable_Obj.Value; } set { Axis0_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis1_Enable_Obj { get; set; }
        public bool Axis1_Enable { get { return Axis1_Enable_Obj.Value; } set { Axis1_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis2_Enable_Obj { get; set; }
        public bool Axis2_Enable { get { return Axis2_Enable_Obj.Value; } set { Axis2_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis3_Enable_Obj { get; set; }
        public bool Axis3_Enable { get { return Axis3_Enable_Obj.Value; } set { Axis3_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis4_Enable_Obj { get; set; }
        public bool Axis4_Enable { get { return Axis4_Enable_Obj.Value; } set { Axis4_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis5_Enable_Obj { get; set; }
        public bool Axis5_Enable { get { return Axis5_Enable_Obj.Value; } set { Axis5_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis6_Enable_Obj { get; set; }
        public bool Axis6_Enable { get { return Axis6_Enable_Obj.Value; } set { Axis6_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public OutBitPort Axis7_Enable_Obj { get; set; }
        public bool Axis7_Enable { get { return Axis7_Enable_Obj.Value; } set { Axis7_Enable_Obj.Value = value; } }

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

        /// <summary>
        /// Y outputs use all-false flags, the same as the On, alarm-reset and hold-enable groups.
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

        /// <summary>
        /// SY outputs match Y in flags but are hidden through IsVisibility = false.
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
        public OutBitPort Axis0_HoldEnable_Obj { get; set; }
        public bool Axis0_HoldEnable { get { return Axis0_HoldEnable_Obj.Value; } set { Axis0_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_HoldEnable_Obj { get; set; }
        public bool Axis1_HoldEnable { get { return Axis1_HoldEnable_Obj.Value; } set { Axis1_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_HoldEnable_Obj { get; set; }
        public bool Axis2_HoldEnable { get { return Axis2_HoldEnable_Obj.Value; } set { Axis2_HoldEnable_Obj.Value = value; } }
        #endregion
        #region input AnalogPort
        /// <summary>
        /// Analog inputs are exposed as Int32 by casting Int64Value, and these properties have no
        /// setter. None of them checks Online, unlike AVC below.
        /// </summary>
        public InAnalogPort DrillStatus_Obj { get; private set; }
        public Int32 DrillStatus
        {
            get
            {
                return (Int32)DrillStatus_Obj.Int64Value;
            }
        }

        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
        public Int32 Handwheel_PulseCount
        {
            get
            {
                // The port was built with 4294967295 as its last argument, but this cast narrows
                // to Int32. In the default unchecked context, an Int64Value of 3000000000 comes
                // back as 3000000000 - 4294967296 = -1294967296.
                return (Int32)Handwheel_PulseCount_Obj.Int64Value;
            }
        }

        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        public Int32 Handwheel_Ratio
        {
            get
            {
                return (Int32)Handwheel_Ratio_Obj.Int64Value;
            }
        }
        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
        public Int32 Handwheel_AxisNo
        {
            get
            {
                // Handwheel_None at the end of the class tests this value against 0.
                return (Int32)Handwheel_AxisNo_Obj.Int64Value;
            }
        }
        #endregion

        #region output AnalogPort
        /// <summary>
        /// Reads return 0 whenever the controller is not Online, so a 0 here can mean either
        /// offline or a real zero. The setter has no such check.
        /// </summary>
        public double AVC
        {
            get
            {
                if (!this.Online)
                    return 0;
                return (double)AVC_Obj.DoubleValue;
            }
            set
            {
                // Written without looking at Online, so a value set while offline still goes to
                // the port object. Reading AVC back returns 0 until the controller is Online.
                AVC_Obj.DoubleValue = value;
            }
        }
        /// <summary>
        /// AVC and AVC_Raw are two views of this one port: AVC goes through DoubleValue and AVC_Raw
        /// through Int64Value.
        /// </summary>
        public OutAnalogPort AVC_Obj { get; set; }
        public UInt16 AVC_Raw
        {
            get
            {
                if (!this.Online)
                    return 0;
                // Int64Value is truncated to UInt16. In the default unchecked context, 70000
                // becomes 70000 - 65536 = 4464.
                return (UInt16)AVC_Obj.Int64Value;
            }
            set
            {
                // The UInt16 widens to Int64 without loss, so only 0 to 65535 can be written this
                // way.
                AVC_Obj.Int64Value = value;
            }
        }
        #endregion
        #endregion

        #region 接口
        /// <summary>
        /// Built on first access with two entries, X → 32 and Y → 24. These equal the last
        /// constructor arguments of X00 and Y00.
        /// </summary>
        private static Dictionary<string, Int32> PortPrefixBases
        {
            get
            {
                // Checked on every read. Only the first read builds the map, and later reads
                // return the same dictionary.
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, Int32>();
                    portPrefixBases.Add("X", 32);
                    portPrefixBases.Add("Y", 24);
                }
                return portPrefixBases;
            }
        }
        /// <summary>
        /// Returns the base PortOffset entry for X and Y ports only. It takes the plain name, such
        /// as "X03", and looks up its _Obj form. Any other name gives -1.
        /// </summary>
        public override Int32 GetPortOffset(string portName)
        {
            // Reflection on the runtime type comes first. A name with no public property, such as
            // "X07" (only X00 to X06 exist), returns -1 before PortOffset is consulted. A null
            // name makes GetProperty throw.
            if (this.GetType().GetProperty(portName) == null) return -1;

            // Only names starting with X or Y go further. "SX03" is a real property but starts
            // with S, so it ends at -1, as do the Axis and Handwheel names.
            if(portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                // The key is built from the plain name, so "Y02" is looked up as "Y02_Obj".
                // Passing "Y02_Obj" itself passes the property check but looks up "Y02_Obj_Obj".
                string objName = portName + "_Obj";
                // ContainsKey is tested first, so a name with no entry falls through to -1 rather
                // than throwing KeyNotFoundException.
                if (this.PortOffset.ContainsKey(objName))
                    return this.PortOffset[objName];
            }
            return -1;
        }

        /// <summary>
        /// Sets a bit port's Emulate override by reflection. EMULATE_NULL stores null, EMULATE_ON
        /// stores true, and any other state stores false. The name is used as given, so it must be
        /// the _Obj property name, such as "Y00_Obj"; unlike GetBitPort, nothing is appended.
        /// </summary>
        public override void SetPortEmulate(string port, Controller.EMULATE_STATE emulate)
        {
            try
            {
                // With an unknown name, GetProperty returns null and the GetValue call throws.
                // With a plain name such as "Y00", the bool property is found and the cast to
                // BitPort throws. Both cases reach the catch below.
                BitPort LocalPort = (BitPort)this.GetType().GetProperty(port).GetValue(this, null);
                // EMULATE_NULL is handled first and returns early, so the boolean assignment below
                // never runs for it.
                if (emulate == EMULATE_STATE.EMULATE_NULL)
                {
                    LocalPort.Emulate = null;
                    return;
                }
                LocalPort.Emulate = (emulate == EMULATE_STATE.EMULATE_ON);
            }
            catch(Exception e)
            {
                // Every failure is rethrown as a plain Exception whose message names the port and
                // copies the original message. The original exception is not attached as
                // InnerException.
                throw new Exception ("设置" + port + "失败，" + e.Message);
            }
        }

        /// <summary>
        /// Takes the plain port name and appends _Obj, so "X00" returns the X00_Obj object. Input
        /// and output bit ports are both returned through the BitPort cast.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // An unknown name, or one already ending in _Obj, leaves GetProperty returning
                // null, and the call throws into the catch.
                return (BitPort)this.GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception e)
            {
                // Uses the same wrapping and message text as SetPortEmulate.
                throw new Exception("设置" + port + "失败，" + e.Message);
            }
        }

        #endregion

        public bool Handwheel_None
        {
            get
            {
                // Reads the analog port on every access, so the result follows the latest
                // handwheel axis number. Only a reading of exactly 0 gives true.
                return Handwheel_AxisNo == 0;
            }
        }
    }
}
