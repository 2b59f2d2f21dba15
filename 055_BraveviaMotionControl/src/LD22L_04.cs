/*
 * Describes one six-axis motion controller to the device framework. The constructor builds 96
 * input bit ports, 82 output bit ports and one analog output, then creates nine command objects
 * and registers each with Add. Every bit port appears twice: as an _Obj property that holds the
 * port object, and as a bool property that reads its Value (and, for outputs, writes it).
 * GetBitPort, SetPortEmulate and GetPortOffset find ports by reflection on those property names,
 * so renaming a property changes what those lookups find. The wrappers dereference their _Obj
 * property, so none of them works until the constructor has run.
 */
using System;
using System.Collections.Generic;
using Device;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// The third argument spells out this class's namespace-qualified name. Renaming the class or
    /// the namespace leaves this string out of step unless it is edited as well.
    /// </summary>
    [ControllerSubClass("LD22L-04", "Lambda.dll", "Bravevia.MotionControl.LD22L_04", ControllerType.Controller, "朗达控制器", "Lambda  Controller", false)]
    public class LD22L_04 : Controller
    {
        #region "公共方法"

        /// <summary>
        /// Builds every port and then every command object. The constructor is unsafe because input
        /// ports receive addresses computed from the base-class pointer m_pInPortAttributes. The
        /// base constructor runs before this body, so that pointer already holds whatever value it
        /// received there. Each port's number is the argument just before its attribute pointer: 0
        /// to 119 for inputs and 0 to 95 for outputs, with unused gaps between groups.
        /// </summary>
        public unsafe LD22L_04(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, false)
        {
            // The sixteen SX ports take numbers 0 to 15 and pass -1 in both middle positions. Each
            // one points at the attribute slot with the same number. Every input line keeps its
            // number and its pointer offset equal, so a port that is added or moved must change
            // both. The highest offset is 119, so the block behind m_pInPortAttributes needs room
            // for at least 120 entries.
            SX00_Obj = new InBitPort(this, "SX00_Obj", -1, -1, 0, m_pInPortAttributes + 0);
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
            // X00 to X37 continue at 16, right after the SX block, so Xnn gets number nn + 16 (X10
            // → 26, X37 → 53). The second argument is the X number itself and the third is that
            // number plus 36: X10 passes 10 and 46, and X37 passes 37 and 73.
            X00_Obj = new InBitPort(this, "X00_Obj", 0, 36, 16, m_pInPortAttributes + 16);
            X01_Obj = new InBitPort(this, "X01_Obj", 1, 37, 17, m_pInPortAttributes + 17);
            X02_Obj = new InBitPort(this, "X02_Obj", 2, 38, 18, m_pInPortAttributes + 18);
            X03_Obj = new InBitPort(this, "X03_Obj", 3, 39, 19, m_pInPortAttributes + 19);
            X04_Obj = new InBitPort(this, "X04_Obj", 4, 40, 20, m_pInPortAttributes + 20);
            X05_Obj = new InBitPort(this, "X05_Obj", 5, 41, 21, m_pInPortAttributes + 21);
            X06_Obj = new InBitPort(this, "X06_Obj", 6, 42, 22, m_pInPortAttributes + 22);
            X07_Obj = new InBitPort(this, "X07_Obj", 7, 43, 23, m_pInPortAttributes + 23);
            X08_Obj = new InBitPort(this, "X08_Obj", 8, 44, 24, m_pInPortAttributes + 24);
            X09_Obj = new InBitPort(this, "X09_Obj", 9, 45, 25, m_pInPortAttributes + 25);
            X10_Obj = new InBitPort(this, "X10_Obj", 10, 46, 26, m_pInPortAttributes + 26);
            X11_Obj = new InBitPort(this, "X11_Obj", 11, 47, 27, m_pInPortAttributes + 27);
            X12_Obj = new InBitPort(this, "X12_Obj", 12, 48, 28, m_pInPortAttributes + 28);
            X13_Obj = new InBitPort(this, "X13_Obj", 13, 49, 29, m_pInPortAttributes + 29);
            X14_Obj = new InBitPort(this, "X14_Obj", 14, 50, 30, m_pInPortAttributes + 30);
            X15_Obj = new InBitPort(this, "X15_Obj", 15, 51, 31, m_pInPortAttributes + 31);
            X16_Obj = new InBitPort(this, "X16_Obj", 16, 52, 32, m_pInPortAttributes + 32);
            X17_Obj = new InBitPort(this, "X17_Obj", 17, 53, 33, m_pInPortAttributes + 33);
            X18_Obj = new InBitPort(this, "X18_Obj", 18, 54, 34, m_pInPortAttributes + 34);
            X19_Obj = new InBitPort(this, "X19_Obj", 19, 55, 35, m_pInPortAttributes + 35);
            X20_Obj = new InBitPort(this, "X20_Obj", 20, 56, 36, m_pInPortAttributes + 36);
            X21_Obj = new InBitPort(this, "X21_Obj", 21, 57, 37, m_pInPortAttributes + 37);
            X22_Obj = new InBitPort(this, "X22_Obj", 22, 58, 38, m_pInPortAttributes + 38);
            X23_Obj = new InBitPort(this, "X23_Obj", 23, 59, 39, m_pInPortAttributes + 39);
            X24_Obj = new InBitPort(this, "X24_Obj", 24, 60, 40, m_pInPortAttributes + 40);
            X25_Obj = new InBitPort(this, "X25_Obj", 25, 61, 41, m_pInPortAttributes + 41);
            X26_Obj = new InBitPort(this, "X26_Obj", 26, 62, 42, m_pInPortAttributes + 42);
            X27_Obj = new InBitPort(this, "X27_Obj", 27, 63, 43, m_pInPortAttributes + 43);
            X28_Obj = new InBitPort(this, "X28_Obj", 28, 64, 44, m_pInPortAttributes + 44);
            X29_Obj = new InBitPort(this, "X29_Obj", 29, 65, 45, m_pInPortAttributes + 45);
            X30_Obj = new InBitPort(this, "X30_Obj", 30, 66, 46, m_pInPortAttributes + 46);
            X31_Obj = new InBitPort(this, "X31_Obj", 31, 67, 47, m_pInPortAttributes + 47);
            X32_Obj = new InBitPort(this, "X32_Obj", 32, 68, 48, m_pInPortAttributes + 48);
            X33_Obj = new InBitPort(this, "X33_Obj", 33, 69, 49, m_pInPortAttributes + 49);
            X34_Obj = new InBitPort(this, "X34_Obj", 34, 70, 50, m_pInPortAttributes + 50);
            X35_Obj = new InBitPort(this, "X35_Obj", 35, 71, 51, m_pInPortAttributes + 51);
            X36_Obj = new InBitPort(this, "X36_Obj", 36, 72, 52, m_pInPortAttributes + 52);
            X37_Obj = new InBitPort(this, "X37_Obj", 37, 73, 53, m_pInPortAttributes + 53);
            // Alarm inputs start at 56, skipping 54 and 55 after X37's 53. They pass 40 to 45 as
            // the second argument and -1 as the third. Each axis input group begins on a multiple
            // of eight and uses six of those eight numbers: Axis0 at 56, Axis5 at 61, with 62 and
            // 63 left empty.
            Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 40, -1, 56, m_pInPortAttributes + 56);
            Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 41, -1, 57, m_pInPortAttributes + 57);
            Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 42, -1, 58, m_pInPortAttributes + 58);
            Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 43, -1, 59, m_pInPortAttributes + 59);
            Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 44, -1, 60, m_pInPortAttributes + 60);
            Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 45, -1, 61, m_pInPortAttributes + 61);
            // Zero inputs occupy 64 to 69 and pass 48 to 53 as the second argument. After Axis5 at
            // 69, no input uses 70 to 87 before the hold-state group begins.
            Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 48, -1, 64, m_pInPortAttributes + 64);
            Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 49, -1, 65, m_pInPortAttributes + 65);
            Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 50, -1, 66, m_pInPortAttributes + 66);
            Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 51, -1, 67, m_pInPortAttributes + 67);
            Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 52, -1, 68, m_pInPortAttributes + 68);
            Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 53, -1, 69, m_pInPortAttributes + 69);
            // Hold-state inputs sit at 88 to 93. Like the SX group, they pass -1 in both middle
            // positions, while the alarm and zero groups pass a number in the second.
            Axis0_HoldState_Obj  = new InBitPort(this, "Axis0_HoldState_Obj", -1, -1, 88, m_pInPortAttributes + 88);
            Axis1_HoldState_Obj  = new InBitPort(this, "Axis1_HoldState_Obj", -1, -1, 89, m_pInPortAttributes + 89);
            Axis2_HoldState_Obj  = new InBitPort(this, "Axis2_HoldState_Obj", -1, -1, 90, m_pInPortAttributes + 90);
            Axis3_HoldState_Obj  = new InBitPort(this, "Axis3_HoldState_Obj", -1, -1, 91, m_pInPortAttributes + 91);
            Axis4_HoldState_Obj  = new InBitPort(this, "Axis4_HoldState_Obj", -1, -1, 92, m_pInPortAttributes + 92);
            Axis5_HoldState_Obj  = new InBitPort(this, "Axis5_HoldState_Obj", -1, -1, 93, m_pInPortAttributes + 93);
            // The 24 FIn inputs run from 96 to 119, the last input numbers in use. Numbers 94 and
            // 95 are skipped before them.
            FIn0_Obj = new InBitPort(this, "FIn0_Obj",  -1, -1, 96,  m_pInPortAttributes + 96); 
            FIn1_Obj = new InBitPort(this, "FIn1_Obj",  -1, -1, 97,  m_pInPortAttributes + 97); 
            FIn2_Obj = new InBitPort(this, "FIn2_Obj",  -1, -1, 98,  m_pInPortAttributes + 98); 
            FIn3_Obj = new InBitPort(this, "FIn3_Obj",  -1, -1, 99,  m_pInPortAttributes + 99); 
            FIn4_Obj = new InBitPort(this, "FIn4_Obj",  -1, -1, 100,  m_pInPortAttributes + 100); 
            FIn5_Obj = new InBitPort(this, "FIn5_Obj",  -1, -1, 101,  m_pInPortAttributes + 101);
            FIn6_Obj = new InBitPort(this, "FIn6_Obj",  -1, -1, 102,  m_pInPortAttributes + 102);
            FIn7_Obj = new InBitPort(this, "FIn7_Obj",  -1, -1, 103,  m_pInPortAttributes + 103);
            FIn8_Obj = new InBitPort(this, "FIn8_Obj",  -1, -1, 104,  m_pInPortAttributes + 104);
            FIn9_Obj = new InBitPort(this, "FIn9_Obj",  -1, -1, 105,  m_pInPortAttributes + 105);
            FIn10_Obj = new InBitPort(this, "FIn10_Obj", -1, -1, 106, m_pInPortAttributes + 106);
            FIn11_Obj = new InBitPort(this, "FIn11_Obj", -1, -1, 107, m_pInPortAttributes + 107);
            FIn12_Obj = new InBitPort(this, "FIn12_Obj", -1, -1, 108, m_pInPortAttributes + 108);
            FIn13_Obj = new InBitPort(this, "FIn13_Obj", -1, -1, 109, m_pInPortAttributes + 109);
            FIn14_Obj = new InBitPort(this, "FIn14_Obj", -1, -1, 110, m_pInPortAttributes + 110);
            FIn15_Obj = new InBitPort(this, "FIn15_Obj", -1, -1, 111, m_pInPortAttributes + 111);
            FIn16_Obj = new InBitPort(this, "FIn16_Obj", -1, -1, 112, m_pInPortAttributes + 112);
            FIn17_Obj = new InBitPort(this, "FIn17_Obj", -1, -1, 113, m_pInPortAttributes + 113);
            FIn18_Obj = new InBitPort(this, "FIn18_Obj", -1, -1, 114, m_pInPortAttributes + 114);
            FIn19_Obj = new InBitPort(this, "FIn19_Obj", -1, -1, 115, m_pInPortAttributes + 115);
            FIn20_Obj = new InBitPort(this, "FIn20_Obj", -1, -1, 116, m_pInPortAttributes + 116);
            FIn21_Obj = new InBitPort(this, "FIn21_Obj", -1, -1, 117, m_pInPortAttributes + 117);
            FIn22_Obj = new InBitPort(this, "FIn22_Obj", -1, -1, 118, m_pInPortAttributes + 118);
            FIn23_Obj = new InBitPort(this, "FIn23_Obj", -1, -1, 119, m_pInPortAttributes + 119); 

            // Output ports pass null where inputs pass an attribute pointer, so in this
            // constructor only inputs receive slots from m_pInPortAttributes. Output numbers
            // restart at 0, so an input and an output can share a number; for example, SX00 and
            // SY00 both use 0. SY00 to SY07 take 96 to 103 as their second argument.
            SY00_Obj = new OutBitPort(this, "SY00_Obj",     96, -1,  0,  null );
            SY01_Obj = new OutBitPort(this, "SY01_Obj",     97, -1,  1,  null );
            SY02_Obj = new OutBitPort(this, "SY02_Obj",     98, -1,  2,  null );
            SY03_Obj = new OutBitPort(this, "SY03_Obj",     99, -1,  3,  null );
            SY04_Obj = new OutBitPort(this, "SY04_Obj",     100, -1, 4,  null );
            SY05_Obj = new OutBitPort(this, "SY05_Obj",     101, -1, 5,  null );
            SY06_Obj = new OutBitPort(this, "SY06_Obj",     102, -1, 6,  null );
            SY07_Obj = new OutBitPort(this, "SY07_Obj",     103, -1, 7,  null );
            // SY08 to SY15 pass -1 in both middle positions. Only the first eight SY ports carry a
            // second-argument number.
            SY08_Obj = new OutBitPort(this, "SY08_Obj",     -1,  -1, 8,  null );
            SY09_Obj = new OutBitPort(this, "SY09_Obj",     -1,  -1, 9,  null );
            SY10_Obj = new OutBitPort(this, "SY10_Obj",     -1,  -1, 10, null );
            SY11_Obj = new OutBitPort(this, "SY11_Obj",     -1,  -1, 11, null );
            SY12_Obj = new OutBitPort(this, "SY12_Obj",     -1,  -1, 12, null );
            SY13_Obj = new OutBitPort(this, "SY13_Obj",     -1,  -1, 13, null );
            SY14_Obj = new OutBitPort(this, "SY14_Obj",     -1,  -1, 14, null );
            SY15_Obj = new OutBitPort(this, "SY15_Obj",     -1,  -1, 15, null );    
            // Y00 to Y17 follow the SY block at 16, so Ynn gets nn + 16 (Y17 → 33). The second
            // argument is nn + 72 and the third is nn + 20; for example, Y05 passes 77 and 25.
            Y00_Obj = new OutBitPort(this, "Y00_Obj", 72  , 20, 16, null);
            Y01_Obj = new OutBitPort(this, "Y01_Obj", 73  , 21, 17, null);
            Y02_Obj = new OutBitPort(this, "Y02_Obj", 74  , 22, 18, null);
            Y03_Obj = new OutBitPort(this, "Y03_Obj", 75  , 23, 19, null);
            Y04_Obj = new OutBitPort(this, "Y04_Obj", 76  , 24, 20, null);
            Y05_Obj = new OutBitPort(this, "Y05_Obj", 77  , 25, 21, null);
            Y06_Obj = new OutBitPort(this, "Y06_Obj", 78  , 26, 22, null);
            Y07_Obj = new OutBitPort(this, "Y07_Obj", 79  , 27, 23, null);
            Y08_Obj = new OutBitPort(this, "Y08_Obj", 80  , 28, 24, null);
            Y09_Obj = new OutBitPort(this, "Y09_Obj", 81  , 29, 25, null);
            Y10_Obj = new OutBitPort(this, "Y10_Obj", 82  , 30, 26, null);
            Y11_Obj = new OutBitPort(this, "Y11_Obj", 83  , 31, 27, null);
            Y12_Obj = new OutBitPort(this, "Y12_Obj", 84  , 32, 28, null);
            Y13_Obj = new OutBitPort(this, "Y13_Obj", 85  , 33, 29, null);
            Y14_Obj = new OutBitPort(this, "Y14_Obj", 86  , 34, 30, null);
            Y15_Obj = new OutBitPort(this, "Y15_Obj", 87  , 35, 31, null);
            Y16_Obj = new OutBitPort(this, "Y16_Obj", 88  , 36, 32, null);
            Y17_Obj = new OutBitPort(this, "Y17_Obj", 89  , 37, 33, null);
            // Enable outputs start at 40, leaving 34 to 39 unused after Y17. From here through
            // HoldEnable, each per-axis output group starts on a multiple of eight and uses six of
            // its eight numbers.
            Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, -1, 40, null);
            Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, -1, 41, null);
            Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, -1, 42, null);
            Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, -1, 43, null);
            Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, -1, 44, null);
            Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, -1, 45, null);
            // On outputs use 48 to 53, and 46 and 47 stay empty between them and the Enable group.
            Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, -1, 48, null);
            Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, -1, 49, null);
            Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, -1, 50, null);
            Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, -1, 51, null);
            Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, -1, 52, null);
            Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, -1, 53, null);
            // AlarmReset outputs use 56 to 61. These are the same numbers the Axis alarm inputs
            // use, but in the separate output numbering, so the two never collide.
            Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, -1, 56, null);
            Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, -1, 57, null);
            Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, -1, 58, null);
            Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, -1, 59, null);
            Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, -1, 60, null);
            Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, -1, 61, null);
            // HoldEnable outputs use 64 to 69, and 70 and 71 are left unused before the FOut
            // group.
            Axis0_HoldEnable_Obj = new OutBitPort(this, "Axis0_HoldEnable_Obj", -1, -1, 64, null);
            Axis1_HoldEnable_Obj = new OutBitPort(this, "Axis1_HoldEnable_Obj", -1, -1, 65, null);
            Axis2_HoldEnable_Obj = new OutBitPort(this, "Axis2_HoldEnable_Obj", -1, -1, 66, null);
            Axis3_HoldEnable_Obj = new OutBitPort(this, "Axis3_HoldEnable_Obj", -1, -1, 67, null);
            Axis4_HoldEnable_Obj = new OutBitPort(this, "Axis4_HoldEnable_Obj", -1, -1, 68, null);
            Axis5_HoldEnable_Obj = new OutBitPort(this, "Axis5_HoldEnable_Obj", -1, -1, 69, null);
            // FOut0 to FOut23 take 72 to 95, the highest output numbers, so the FOut block is
            // contiguous with no gaps.
            FOut0_Obj = new OutBitPort(this, "FOut0_Obj",   -1, -1, 72,  null); 
            FOut1_Obj = new OutBitPort(this, "FOut1_Obj",   -1, -1, 73,  null); 
            FOut2_Obj = new OutBitPort(this, "FOut2_Obj",   -1, -1, 74,  null); 
            FOut3_Obj = new OutBitPort(this, "FOut3_Obj",   -1, -1, 75,  null); 
            FOut4_Obj = new OutBitPort(this, "FOut4_Obj",   -1, -1, 76, null); 
            FOut5_Obj = new OutBitPort(this, "FOut5_Obj",   -1, -1, 77, null); 
            FOut6_Obj = new OutBitPort(this, "FOut6_Obj",   -1, -1, 78, null); 
            FOut7_Obj = new OutBitPort(this, "FOut7_Obj",   -1, -1, 79, null); 
            FOut8_Obj = new OutBitPort(this, "FOut8_Obj",   -1, -1, 80, null); 
            FOut9_Obj = new OutBitPort(this, "FOut9_Obj",   -1, -1, 81, null); 
            FOut10_Obj = new OutBitPort(this, "FOut10_Obj",-1, -1, 82, null); 
            FOut11_Obj = new OutBitPort(this, "FOut11_Obj",-1, -1, 83, null); 
            FOut12_Obj = new OutBitPort(this, "FOut12_Obj",-1, -1, 84, null); 
            FOut13_Obj = new OutBitPort(this, "FOut13_Obj",-1, -1, 85, null); 
            FOut14_Obj = new OutBitPort(this, "FOut14_Obj",-1, -1, 86, null); 
            FOut15_Obj = new OutBitPort(this, "FOut15_Obj",-1, -1, 87, null); 
            FOut16_Obj = new OutBitPort(this, "FOut16_Obj",-1, -1, 88, null); 
            FOut17_Obj = new OutBitPort(this, "FOut17_Obj",-1, -1, 89, null); 
            FOut18_Obj = new OutBitPort(this, "FOut18_Obj",-1, -1, 90, null); 
            FOut19_Obj = new OutBitPort(this, "FOut19_Obj",-1, -1, 91, null); 
            FOut20_Obj = new OutBitPort(this, "FOut20_Obj",-1, -1, 92, null); 
            FOut21_Obj = new OutBitPort(this, "FOut21_Obj",-1, -1, 93, null); 
            FOut22_Obj = new OutBitPort(this, "FOut22_Obj",-1, -1, 94, null); 
            // FOut23 at 95 is the highest output number. Outputs 34 to 39, 46, 47, 54, 55, 62, 63,
            // 70 and 71 are never assigned.
            FOut23_Obj = new OutBitPort(this, "FOut23_Obj",-1, -1, 95, null);  

            // The single analog output is built with its own argument list and takes no attribute
            // slot. The AVC and AVC_Raw properties below read and write it.
            AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0, 12, 2, false, 0, 10.0);

            // All ports are created before any command object, so the controller passed to each
            // command constructor already has every port property set. Each command object is
            // constructed with this controller, stored in its public field, and then passed to
            // Add. The nine objects are added in the order written here.
            AdvancedCommands = new AdvancedCommands(this);
            this.Add(AdvancedCommands);
            DemarcateCurve = new DemarcateCurve(this);
            this.Add(DemarcateCurve);
            Follow = new Follow(this);
            this.Add(Follow);
            HoldTime = new HoldTime(this);
            this.Add(HoldTime);
            LambdaPlc = new LambdaPLC(this);
            this.Add(LambdaPlc);
            Latch = new Latch(this);
            this.Add(Latch);
            LDFlyCut = new LDFlyCut(this);
            this.Add(LDFlyCut);
            // PortConfig is the only command object that receives an extra argument, 0xDC,
            // alongside the controller.
            PortConfig = new PortConfig(this, 0xDC);
            this.Add(PortConfig);
            SendTotalPulse = new SendTotalPulse(this);
            this.Add(SendTotalPulse);
        }

        /// <summary>
        /// Maps a bool port name such as "X05" to an offset. It first confirms that a public
        /// property of that exact name exists on the runtime type. Then, for names starting with X
        /// or Y, it returns PortOffset's entry for the name plus "_Obj". Every other case gives -1,
        /// including SX, SY, Axis and FIn ports and any name with no matching PortOffset key.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // GetProperty is case-sensitive and, without binding flags, looks only at public
            // properties. So "x05" or a misspelled name returns -1 here, while a null name makes
            // GetProperty throw instead of returning -1.
            if(this.GetType().GetProperty(portName) == null)
            {
                // A name that is not a public property never reaches the prefix test. So "X99"
                // gives -1 even if PortOffset happened to hold "X99_Obj".
                return -1;
            }
            else
            {
                // The prefix test is a plain StartsWith, so it accepts both the bool name "X05"
                // and the object name "X05_Obj". SX and SY names fail the test because they begin
                // with S.
                if (portName.StartsWith("X") || portName.StartsWith("Y"))
                {
                    // The key is formed by appending "_Obj", so "X05" looks up "X05_Obj". Passing
                    // "X05_Obj" looks up "X05_Obj_Obj" and falls through to -1 unless PortOffset
                    // holds that key. Checking ContainsKey before using the indexer avoids the
                    // KeyNotFoundException the indexer throws for a missing key.
                    if (PortOffset.ContainsKey(portName + "_Obj"))
                    {
                        // The value comes from the base-class PortOffset table, not from
                        // PortPrefixBases or the constructor's numbers. It is whatever that table
                        // holds for the key.
                        return PortOffset[portName + "_Obj"];
                    }
                }
                // Reached both for names outside the X and Y groups and for X or Y names that
                // PortOffset does not list. A caller cannot tell these cases apart from the
                // result.
                return -1;
            }
        }


        #endregion

        #region  "私有方法与对象"

        #region "静态变量"

        private const string INMAP_CIPHER = @"..2#11.......4###......";
        private const string OUTMAP_CIPHER = @"..2#11......2#..";
        private const string SYNOUTMAP_CIPHER = @"11.....";
        /// <summary>
        /// Six matches the Axis0 to Axis5 port groups built in the constructor. The constructor
        /// writes out each axis port by hand and does not read this value.
        /// </summary>
        private const int   NUMOF_AXIS = 6;

        #endregion

        #region "IO端口偏移属性"

        /// <summary>
        /// Backing field for PortPrefixBases. It is created on first read, and because it is
        /// static, every LD22L_04 instance shares it.
        /// </summary>
        private static Dictionary<string, int> portPrefixBases;
        /// <summary>
        /// Both prefixes map to 16, the number the constructor gives X00 and Y00. So a prefix base
        /// plus the port's digits reproduces the port's number: X10 → 16 + 10 = 26, and Y17 → 16 +
        /// 17 = 33. Changing the size of the SX or SY block would leave these bases out of step
        /// with the constructor.
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                // The dictionary is built only while the field is still null, so later reads
                // return the same instance with its two entries.
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    portPrefixBases.Add("X", 16);
                    portPrefixBases.Add("Y", 16);
                }
                // Every read returns the same instance, so an entry added to it is visible to all
                // controllers of this type.
                return portPrefixBases;
            }
        }

        #endregion

        #region  "应用"

        #region  "通用指令"

        /// <summary>
        /// These are public fields, not properties, holding the command objects created and
        /// registered in the constructor. Because the reflection lookups in this class call
        /// GetProperty, they never find these fields by name.
        /// </summary>
        public AdvancedCommands AdvancedCommands;
        public DemarcateCurve DemarcateCurve;
        public Follow Follow;
        public HoldTime HoldTime;
        public LambdaPLC LambdaPlc;
        public Latch Latch;
        public LDFlyCut LDFlyCut;
        public PortConfig PortConfig;
        public SendTotalPulse SendTotalPulse;
        #endregion
        #endregion
        #endregion

        #region "设置端口"

        /// <summary>
        /// Sets the Emulate flag of the port whose property is named exactly port, so callers must
        /// pass the _Obj name, such as "X05_Obj". A bool name like "X05" resolves to a bool value;
        /// the cast to BitPort then fails, and the call ends in the wrapped exception below.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                // An unknown name makes GetProperty return null, and calling GetValue on that null
                // throws NullReferenceException inside the try. That error therefore surfaces as
                // the wrapped exception rather than escaping unwrapped.
                BitPort _port = (BitPort)this.GetType().GetProperty(port).GetValue(this,null);
                if (EMULATE_STATE.EMULATE_NULL == emulate)
                {
                    // Null is kept distinct from false, so clearing emulation is a different state
                    // from emulating an off signal. This means the Emulate property must accept
                    // both null and bool values.
                    _port.Emulate = null;
                }
                else
                {
                    // The comparison yields true only for EMULATE_ON. Every other non-null state,
                    // not just an explicit off value, becomes false.
                    _port.Emulate = (emulate == EMULATE_STATE.EMULATE_ON ? true : false);
                }

            }
            catch (Exception e)
            {
                // The replacement exception keeps only the inner message text, joined to a prefix
                // naming the port. The original exception and its type are not attached, so
                // handlers further up see a plain Exception.
                throw new Exception("设置" + port + "失败，" + e.Message);
            }
        }
        #endregion

        #region  "IO口设置"

        /// <summary>
        /// Unlike SetPortEmulate, this method takes the bool name and appends "_Obj" itself, so
        /// "Y03" returns Y03_Obj. A name that already ends in _Obj, or that matches no port, makes
        /// GetProperty return null and GetValue throw. That error is rethrown as a plain Exception
        /// with the same prefix SetPortEmulate uses.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // Passing null as the index argument to GetValue reads a non-indexed property. The
                // cast succeeds for any _Obj property whose object derives from BitPort.
                return (BitPort)this.GetType().GetProperty(port + "_Obj").GetValue(this, null);

            }
            catch (Exception e)
            {
                // As in SetPortEmulate, only the inner message text is carried into the new
                // exception.
                throw new Exception("设置" + port + "失败，" + e.Message);
            }
        }

        /// <summary>
        /// Each port is declared as a pair: an attribute-tagged _Obj property holding the port
        /// object, and a bool wrapper over its Value. The SX and SY groups pass IsVisibility =
        /// false, and every other group passes true. The first three attribute arguments also
        /// follow the groups: SX and X inputs use true, true, false; the alarm inputs use false,
        /// false, true; and every other port uses false, false, false.
        /// </summary>
        [BitPortAttr(true, true, false,IsVisibility = false)]
        public InBitPort SX00_Obj { get; private set; }
        /// <summary>
        /// The private setter returns without storing anything, so even code inside this class
        /// cannot change an input through the bool property. The value comes only from
        /// SX00_Obj.Value. Like every wrapper here, the getter throws NullReferenceException if
        /// SX00_Obj is null.
        /// </summary>
        public bool SX00 { get { return SX00_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false,IsVisibility = false)]
        public InBitPort SX01_Obj { get; private set; }
        public bool SX01 { get { return SX01_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false,IsVisibility = false)]
        public InBitPort SX02_Obj { get; private set; }
        public bool SX02 { get { return SX02_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX03_Obj { get; private set; }
        public bool SX03 { get { return SX03_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX04_Obj { get; private set; }
        public bool SX04 { get { return SX04_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX05_Obj { get; private set; }
        public bool SX05 { get { return SX05_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX06_Obj { get; private set; }
        public bool SX06 { get { return SX06_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX07_Obj { get; private set; }
        public bool SX07 { get { return SX07_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX08_Obj { get; private set; }
        public bool SX08 { get { return SX08_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX09_Obj { get; private set; }
        public bool SX09 { get { return SX09_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX10_Obj { get; private set; }
        public bool SX10 { get { return SX10_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX11_Obj { get; private set; }
        public bool SX11 { get { return SX11_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX12_Obj { get; private set; }
        public bool SX12 { get { return SX12_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX13_Obj { get; private set; }
        public bool SX13 { get { return SX13_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX14_Obj { get; private set; }
        public bool SX14 { get { return SX14_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX15_Obj { get; private set; }
        public bool SX15 { get { return SX15_Obj.Value; } private set { return; } }

        /// <summary>
        /// X00 to X37 are the first visible inputs. GetPortOffset and GetBitPort work from these
        /// bool names, so each name must equal its _Obj property's name without the "_Obj" suffix.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X00_Obj { get; private set; }
        public bool X00 { get { return X00_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X01_Obj { get; private set; }
        public bool X01 { get { return X01_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X02_Obj { get; private set; }
        public bool X02 { get { return X02_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X03_Obj { get; private set; }
        public bool X03 { get { return X03_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X04_Obj { get; private set; }
        public bool X04 { get { return X04_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X05_Obj { get; private set; }
        public bool X05 { get { return X05_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X06_Obj { get; private set; }
        public bool X06 { get { return X06_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X07_Obj { get; private set; }
        public bool X07 { get { return X07_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X08_Obj { get; private set; }
        public bool X08 { get { return X08_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X09_Obj { get; private set; }
        public bool X09 { get { return X09_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X10_Obj { get; private set; }
        public bool X10 { get { return X10_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X11_Obj { get; private set; }
        public bool X11 { get { return X11_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X12_Obj { get; private set; }
        public bool X12 { get { return X12_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X13_Obj { get; private set; }
        public bool X13 { get { return X13_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X14_Obj { get; private set; }
        public bool X14 { get { return X14_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X15_Obj { get; private set; }
        public bool X15 { get { return X15_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X16_Obj { get; private set; }
        public bool X16 { get { return X16_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X17_Obj { get; private set; }
        public bool X17 { get { return X17_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X18_Obj { get; private set; }
        public bool X18 { get { return X18_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X19_Obj { get; private set; }
        public bool X19 { get { return X19_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X20_Obj { get; private set; }
        public bool X20 { get { return X20_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X21_Obj { get; private set; }
        public bool X21 { get { return X21_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X22_Obj { get; private set; }
        public bool X22 { get { return X22_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X23_Obj { get; private set; }
        public bool X23 { get { return X23_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X24_Obj { get; private set; }
        public bool X24 { get { return X24_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X25_Obj { get; private set; }
        public bool X25 { get { return X25_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X26_Obj { get; private set; }
        public bool X26 { get { return X26_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X27_Obj { get; private set; }
        public bool X27 { get { return X27_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X28_Obj { get; private set; }
        public bool X28 { get { return X28_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X29_Obj { get; private set; }
        public bool X29 { get { return X29_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X30_Obj { get; private set; }
        public bool X30 { get { return X30_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X31_Obj { get; private set; }
        public bool X31 { get { return X31_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X32_Obj { get; private set; }
        public bool X32 { get { return X32_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X33_Obj { get; private set; }
        public bool X33 { get { return X33_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X34_Obj { get; private set; }
        public bool X34 { get { return X34_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X35_Obj { get; private set; }
        public bool X35 { get { return X35_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X36_Obj { get; private set; }
        public bool X36 { get { return X36_Obj.Value; } private set { return; } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X37_Obj { get; private set; }
        /// <summary>
        /// X37 is the last X input. Its number, 53, is followed by the unused 54 and 55 before
        /// Axis0_Alarm at 56.
        /// </summary>
        public bool X37 { get { return X37_Obj.Value; } private set { return; } }

        /// <summary>
        /// The alarm inputs are the only ports whose third attribute argument is true. Their bool
        /// wrappers read their objects the same way as every other input.
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis0_Alarm_Obj { get; private set; }
        public bool Axis0_Alarm { get { return Axis0_Alarm_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis1_Alarm_Obj { get; private set; }
        public bool Axis1_Alarm { get { return Axis1_Alarm_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis2_Alarm_Obj { get; private set; }
        public bool Axis2_Alarm { get { return Axis2_Alarm_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis3_Alarm_Obj { get; private set; }
        public bool Axis3_Alarm { get { return Axis3_Alarm_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis4_Alarm_Obj { get; private set; }
        public bool Axis4_Alarm { get { return Axis4_Alarm_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort Axis5_Alarm_Obj { get; private set; }
        public bool Axis5_Alarm { get { return Axis5_Alarm_Obj.Value; } private set { return; } }

        /// <summary>
        /// Zero inputs, like the hold-state and FIn inputs after them, use the all-false attribute
        /// form. Each bool wrapper reads its object's Value and ignores assignments.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Zero_Obj { get; private set; }
        public bool Axis0_Zero { get { return Axis0_Zero_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Zero_Obj { get; private set; }
        public bool Axis1_Zero { get { return Axis1_Zero_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Zero_Obj { get; private set; }
        public bool Axis2_Zero { get { return Axis2_Zero_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Zero_Obj { get; private set; }
        public bool Axis3_Zero { get { return Axis3_Zero_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Zero_Obj { get; private set; }
        public bool Axis4_Zero { get { return Axis4_Zero_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Zero_Obj { get; private set; }
        public bool Axis5_Zero { get { return Axis5_Zero_Obj.Value; } private set { return; } }

        /// <summary>
        /// Hold-state inputs, numbered 88 to 93 in the constructor, are the only inputs between 70
        /// and 95.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_HoldState_Obj { get; private set; }
        public bool Axis0_HoldState { get { return Axis0_HoldState_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_HoldState_Obj { get; private set; }
        public bool Axis1_HoldState { get { return Axis1_HoldState_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_HoldState_Obj { get; private set; }
        public bool Axis2_HoldState { get { return Axis2_HoldState_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_HoldState_Obj { get; private set; }
        public bool Axis3_HoldState { get { return Axis3_HoldState_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_HoldState_Obj { get; private set; }
        public bool Axis4_HoldState { get { return Axis4_HoldState_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_HoldState_Obj { get; private set; }
        public bool Axis5_HoldState { get { return Axis5_HoldState_Obj.Value; } private set { return; } }

        /// <summary>
        /// The FIn wrappers are typed Boolean, which is the same type as bool, so they behave
        /// exactly like the other input wrappers.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn0_Obj { get; private set; }
        public Boolean FIn0 { get { return FIn0_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn1_Obj { get; private set; }
        public Boolean FIn1 { get { return FIn1_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn2_Obj { get; private set; }
        public Boolean FIn2 { get { return FIn2_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn3_Obj { get; private set; }
        public Boolean FIn3 { get { return FIn3_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn4_Obj { get; private set; }
        public Boolean FIn4 { get { return FIn4_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn5_Obj { get; private set; }
        public Boolean FIn5 { get { return FIn5_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn6_Obj { get; private set; }
        public Boolean FIn6 { get { return FIn6_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn7_Obj { get; private set; }
        public Boolean FIn7 { get { return FIn7_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn8_Obj { get; private set; }
        public Boolean FIn8 { get { return FIn8_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn9_Obj { get; private set; }
        public Boolean FIn9 { get { return FIn9_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn10_Obj { get; private set; }
        public Boolean FIn10 { get { return FIn10_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn11_Obj { get; private set; }
        public Boolean FIn11 { get { return FIn11_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn12_Obj { get; private set; }
        public Boolean FIn12 { get { return FIn12_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn13_Obj { get; private set; }
        public Boolean FIn13 { get { return FIn13_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn14_Obj { get; private set; }
        public Boolean FIn14 { get { return FIn14_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn15_Obj { get; private set; }
        public Boolean FIn15 { get { return FIn15_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn16_Obj { get; private set; }
        public Boolean FIn16 { get { return FIn16_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn17_Obj { get; private set; }
        public Boolean FIn17 { get { return FIn17_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn18_Obj { get; private set; }
        public Boolean FIn18 { get { return FIn18_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn19_Obj { get; private set; }
        public Boolean FIn19 { get { return FIn19_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn20_Obj { get; private set; }
        public Boolean FIn20 { get { return FIn20_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn21_Obj { get; private set; }
        public Boolean FIn21 { get { return FIn21_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn22_Obj { get; private set; }
        public Boolean FIn22 { get { return FIn22_Obj.Value; } private set { return; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn23_Obj { get; private set; }
        public Boolean FIn23 { get { return FIn23_Obj.Value; } private set { return; } }

        /// <summary>
        /// Output _Obj properties have public setters, unlike inputs, so code outside the class can
        /// replace a port object. The wrapper then reads and writes the new object, and assigning
        /// null makes the wrapper throw NullReferenceException.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY00_Obj { get; set; }
        /// <summary>
        /// The output wrapper's setter forwards to SY00_Obj.Value, so writing SY00 and writing
        /// SY00_Obj.Value have the same effect. Any effect beyond storing the value is up to
        /// OutBitPort.
        /// </summary>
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

        /// <summary>
        /// Y00 to Y17 are the visible outputs that GetPortOffset serves. It returns an offset for
        /// these bool names when PortOffset lists the matching _Obj key.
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

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y08_Obj { get; set; }
        public bool Y08 { get { return Y08_Obj.Value; } set { Y08_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y09_Obj { get; set; }
        public bool Y09 { get { return Y09_Obj.Value; } set { Y09_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y10_Obj { get; set; }
        public bool Y10 { get { return Y10_Obj.Value; } set { Y10_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y11_Obj { get; set; }
        public bool Y11 { get { return Y11_Obj.Value; } set { Y11_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y12_Obj { get; set; }
        public bool Y12 { get { return Y12_Obj.Value; } set { Y12_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y13_Obj { get; set; }
        public bool Y13 { get { return Y13_Obj.Value; } set { Y13_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y14_Obj { get; set; }
        public bool Y14 { get { return Y14_Obj.Value; } set { Y14_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y15_Obj { get; set; }
        public bool Y15 { get { return Y15_Obj.Value; } set { Y15_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y16_Obj { get; set; }
        public bool Y16 { get { return Y16_Obj.Value; } set { Y16_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y17_Obj { get; set; }
        public bool Y17 { get { return Y17_Obj.Value; } set { Y17_Obj.Value = value; } }
 
        /// <summary>
        /// The per-axis output groups follow: Enable, On, AlarmReset and HoldEnable, six ports
        /// each. The constructor numbers them 40 to 69, with two unused numbers after each group.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_Enable_Obj { get; set; }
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

        /// <summary>
        /// On outputs are plain Value writes like the others. Nothing in this class orders writes
        /// to an axis's Enable and On ports relative to each other.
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

        /// <summary>
        /// Writing an AlarmReset wrapper stores the value in the port. This class never sets these
        /// ports back to false on its own.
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

        /// <summary>
        /// HoldEnable outputs pair with the Axis HoldState inputs by name only. Nothing in this
        /// class links writing one to reading the other.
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

        /// <summary>
        /// FOut wrappers use Boolean like FIn. This group, numbered 72 to 95, holds the last
        /// outputs.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut0_Obj { get; set; }
        public Boolean FOut0 { get { return FOut0_Obj.Value; } set { FOut0_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut1_Obj { get; set; }
        public Boolean FOut1 { get { return FOut1_Obj.Value; } set { FOut1_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut2_Obj { get; set; }
        public Boolean FOut2 { get { return FOut2_Obj.Value; } set { FOut2_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut3_Obj { get; set; }
        public Boolean FOut3 { get { return FOut3_Obj.Value; } set { FOut3_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut4_Obj { get; set; }
        public Boolean FOut4 { get { return FOut4_Obj.Value; } set { FOut4_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut5_Obj { get; set; }
        public Boolean FOut5 { get { return FOut5_Obj.Value; } set { FOut5_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut6_Obj { get; set; }
        public Boolean FOut6 { get { return FOut6_Obj.Value; } set { FOut6_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut7_Obj { get; set; }
        public Boolean FOut7 { get { return FOut7_Obj.Value; } set { FOut7_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut8_Obj { get; set; }
        public Boolean FOut8 { get { return FOut8_Obj.Value; } set { FOut8_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut9_Obj { get; set; }
        public Boolean FOut9 { get { return FOut9_Obj.Value; } set { FOut9_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut10_Obj { get; set; }
        public Boolean FOut10 { get { return FOut10_Obj.Value; } set { FOut10_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut11_Obj { get; set; }
        public Boolean FOut11 { get { return FOut11_Obj.Value; } set { FOut11_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut12_Obj { get; set; }
        public Boolean FOut12 { get { return FOut12_Obj.Value; } set { FOut12_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut13_Obj { get; set; }
        public Boolean FOut13 { get { return FOut13_Obj.Value; } set { FOut13_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut14_Obj { get; set; }
        public Boolean FOut14 { get { return FOut14_Obj.Value; } set { FOut14_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut15_Obj { get; set; }
        public Boolean FOut15 { get { return FOut15_Obj.Value; } set { FOut15_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut16_Obj { get; set; }
        public Boolean FOut16 { get { return FOut16_Obj.Value; } set { FOut16_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut17_Obj { get; set; }
        public Boolean FOut17 { get { return FOut17_Obj.Value; } set { FOut17_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut18_Obj { get; set; }
        public Boolean FOut18 { get { return FOut18_Obj.Value; } set { FOut18_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut19_Obj { get; set; }
        public Boolean FOut19 { get { return FOut19_Obj.Value; } set { FOut19_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut20_Obj { get; set; }
        public Boolean FOut20 { get { return FOut20_Obj.Value; } set { FOut20_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut21_Obj { get; set; }
        public Boolean FOut21 { get { return FOut21_Obj.Value; } set { FOut21_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut22_Obj { get; set; }
        public Boolean FOut22 { get { return FOut22_Obj.Value; } set { FOut22_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut23_Obj { get; set; }
        public Boolean FOut23 { get { return FOut23_Obj.Value; } set { FOut23_Obj.Value = value; } }

        /// <summary>
        /// Reads the analog output as a double through DoubleValue, but only while the base-class
        /// Online flag is true. Offline it returns 0, which a caller cannot tell apart from a real
        /// reading of 0.
        /// </summary>
        public double AVC 
        { 
            get 
            {
                // The Online check comes first, so AVC_Obj is not touched at all while offline. A
                // null AVC_Obj therefore only throws here when Online is true.
                if (!Online)
                {
                    return 0;
                }
                return AVC_Obj.DoubleValue;
            }
            set
            {
                // The setter does not check Online, so writes reach AVC_Obj even while reads
                // report 0. Reading back right after an offline write returns 0, not the written
                // value.
                AVC_Obj.DoubleValue = value;
            }
        }
        /// <summary>
        /// Has a public setter like the other output objects. AVC and AVC_Raw both dereference this
        /// property: if it is replaced with null, their getters throw whenever Online is true and
        /// their setters throw every time.
        /// </summary>
        public OutAnalogPort AVC_Obj { get; set; }

        /// <summary>
        /// A raw 16-bit view of the same port through Int64Value, gated by Online the same way as
        /// AVC.
        /// </summary>
        public UInt16 AVC_Raw
        {
            get
            {
                if (!Online)
                    return 0;

                // In an unchecked context the cast keeps only the low 16 bits. An Int64Value of
                // 70000 reads as 70000 − 65536 = 4464, and -1 reads as 65535.
                return (UInt16)AVC_Obj.Int64Value;
            }
            set
            {
                // The UInt16 value widens to long without loss, so any value written through this
                // property lies between 0 and 65535. Whether that value fits the port's range is
                // left to OutAnalogPort.
                AVC_Obj.Int64Value = value;
            }
        }

        #endregion
    }
}
