
/*
 * Exposes 256 bool values (MB000–MB255) and 256 double values (MA000–MA255), matching
 * BitSWPortsCount and AnalogSWPortsCount. Each value property has no backing field. Its getter
 * returns, and its setter assigns, the Value of a paired get-only OutSWPort object, so every read
 * and write goes to that port object and this class keeps no copies. Get-only auto-properties can
 * only be assigned during construction. SWPLC derives from BaseSwitchAreaObject over the PLC_SW
 * layout.
 */
namespace Bravevia.MotionControl
{
    public partial class RTPLC
    {
        public partial class SWPLC : BaseSwitchAreaObject<PLC_SW>
        {
            
            /// <summary>
            /// Bool wrapper 1 of 256, with wrappers counted from 1 by position. Nothing is cached,
            /// so each read goes to MB000_Obj again.
            /// </summary>
            public bool MB000 { get { return this.MB000_Obj.Value; } set { this.MB000_Obj.Value = value; } }
            /// <summary>
            /// Get-only, so it is set only during construction; if it were null, both MB000
            /// accessors would throw NullReferenceException.
            /// </summary>
            public OutSWPort<bool> MB000_Obj { get; }

            /// <summary>
            /// Bool wrapper 2 of 256; stores nothing itself.
            /// </summary>
            public bool MB001 { get { return this.MB001_Obj.Value; } set { this.MB001_Obj.Value = value; } }
            public OutSWPort<bool> MB001_Obj { get; }

            /// <summary>
            /// Bool wrapper 3 of 256; stores nothing itself.
            /// </summary>
            public bool MB002 { get { return this.MB002_Obj.Value; } set { this.MB002_Obj.Value = value; } }
            public OutSWPort<bool> MB002_Obj { get; }

            /// <summary>
            /// Bool wrapper 4 of 256; stores nothing itself.
            /// </summary>
            public bool MB003 { get { return this.MB003_Obj.Value; } set { this.MB003_Obj.Value = value; } }
            public OutSWPort<bool> MB003_Obj { get; }

            /// <summary>
            /// Bool wrapper 5 of 256; stores nothing itself.
            /// </summary>
            public bool MB004 { get { return this.MB004_Obj.Value; } set { this.MB004_Obj.Value = value; } }
            public OutSWPort<bool> MB004_Obj { get; }

            /// <summary>
            /// Bool wrapper 6 of 256; stores nothing itself.
            /// </summary>
            public bool MB005 { get { return this.MB005_Obj.Value; } set { this.MB005_Obj.Value = value; } }
            public OutSWPort<bool> MB005_Obj { get; }

            /// <summary>
            /// Bool wrapper 7 of 256; stores nothing itself.
            /// </summary>
            public bool MB006 { get { return this.MB006_Obj.Value; } set { this.MB006_Obj.Value = value; } }
            public OutSWPort<bool> MB006_Obj { get; }

            /// <summary>
            /// Bool wrapper 8 of 256; stores nothing itself.
            /// </summary>
            public bool MB007 { get { return this.MB007_Obj.Value; } set { this.MB007_Obj.Value = value; } }
            public OutSWPort<bool> MB007_Obj { get; }

            /// <summary>
            /// Bool wrapper 9 of 256; stores nothing itself.
            /// </summary>
            public bool MB008 { get { return this.MB008_Obj.Value; } set { this.MB008_Obj.Value = value; } }
            public OutSWPort<bool> MB008_Obj { get; }

            /// <summary>
            /// Bool wrapper 10 of 256; stores nothing itself.
            /// </summary>
            public bool MB009 { get { return this.MB009_Obj.Value; } set { this.MB009_Obj.Value = value; } }
            public OutSWPort<bool> MB009_Obj { get; }

            /// <summary>
            /// Bool wrapper 11 of 256; stores nothing itself.
            /// </summary>
            public bool MB010 { get { return this.MB010_Obj.Value; } set { this.MB010_Obj.Value = value; } }
            public OutSWPort<bool> MB010_Obj { get; }

            /// <summary>
            /// Bool wrapper 12 of 256; stores nothing itself.
            /// </summary>
            public bool MB011 { get { return this.MB011_Obj.Value; } set { this.MB011_Obj.Value = value; } }
            public OutSWPort<bool> MB011_Obj { get; }

            /// <summary>
            /// Bool wrapper 13 of 256; stores nothing itself.
            /// </summary>
            public bool MB012 { get { return this.MB012_Obj.Value; } set { this.MB012_Obj.Value = value; } }
            public OutSWPort<bool> MB012_Obj { get; }

            /// <summary>
            /// Bool wrapper 14 of 256; stores nothing itself.
            /// </summary>
            public bool MB013 { get { return this.MB013_Obj.Value; } set { this.MB013_Obj.Value = value; } }
            public OutSWPort<bool> MB013_Obj { get; }

            /// <summary>
            /// Bool wrapper 15 of 256; stores nothing itself.
            /// </summary>
            public bool MB014 { get { return this.MB014_Obj.Value; } set { this.MB014_Obj.Value = value; } }
            public OutSWPort<bool> MB014_Obj { get; }

            /// <summary>
            /// Bool wrapper 16 of 256; stores nothing itself.
            /// </summary>
            public bool MB015 { get { return this.MB015_Obj.Value; } set { this.MB015_Obj.Value = value; } }
            public OutSWPort<bool> MB015_Obj { get; }

            /// <summary>
            /// Bool wrapper 17 of 256; stores nothing itself.
            /// </summary>
            public bool MB016 { get { return this.MB016_Obj.Value; } set { this.MB016_Obj.Value = value; } }
            public OutSWPort<bool> MB016_Obj { get; }

            /// <summary>
            /// Bool wrapper 18 of 256; stores nothing itself.
            /// </summary>
            public bool MB017 { get { return this.MB017_Obj.Value; } set { this.MB017_Obj.Value = value; } }
            public OutSWPort<bool> MB017_Obj { get; }

            /// <summary>
            /// Bool wrapper 19 of 256; stores nothing itself.
            /// </summary>
            public bool MB018 { get { return this.MB018_Obj.Value; } set { this.MB018_Obj.Value = value; } }
            public OutSWPort<bool> MB018_Obj { get; }

            /// <summary>
            /// Bool wrapper 20 of 256; stores nothing itself.
            /// </summary>
            public bool MB019 { get { return this.MB019_Obj.Value; } set { this.MB019_Obj.Value = value; } }
            public OutSWPort<bool> MB019_Obj { get; }

            /// <summary>
            /// Bool wrapper 21 of 256; stores nothing itself.
            /// </summary>
            public bool MB020 { get { return this.MB020_Obj.Value; } set { this.MB020_Obj.Value = value; } }
            public OutSWPort<bool> MB020_Obj { get; }

            /// <summary>
            /// Bool wrapper 22 of 256; stores nothing itself.
            /// </summary>
            public bool MB021 { get { return this.MB021_Obj.Value; } set { this.MB021_Obj.Value = value; } }
            public OutSWPort<bool> MB021_Obj { get; }

            /// <summary>
            /// Bool wrapper 23 of 256; stores nothing itself.
            /// </summary>
            public bool MB022 { get { return this.MB022_Obj.Value; } set { this.MB022_Obj.Value = value; } }
            public OutSWPort<bool> MB022_Obj { get; }

            /// <summary>
            /// Bool wrapper 24 of 256; stores nothing itself.
            /// </summary>
            public bool MB023 { get { return this.MB023_Obj.Value; } set { this.MB023_Obj.Value = value; } }
            public OutSWPort<bool> MB023_Obj { get; }

            /// <summary>
            /// Bool wrapper 25 of 256; stores nothing itself.
            /// </summary>
            public bool MB024 { get { return this.MB024_Obj.Value; } set { this.MB024_Obj.Value = value; } }
            public OutSWPort<bool> MB024_Obj { get; }

            /// <summary>
            /// Bool wrapper 26 of 256; stores nothing itself.
            /// </summary>
            public bool MB025 { get { return this.MB025_Obj.Value; } set { this.MB025_Obj.Value = value; } }
            public OutSWPort<bool> MB025_Obj { get; }

            /// <summary>
            /// Bool wrapper 27 of 256; stores nothing itself.
            /// </summary>
            public bool MB026 { get { return this.MB026_Obj.Value; } set { this.MB026_Obj.Value = value; } }
            public OutSWPort<bool> MB026_Obj { get; }

            /// <summary>
            /// Bool wrapper 28 of 256; stores nothing itself.
            /// </summary>
            public bool MB027 { get { return this.MB027_Obj.Value; } set { this.MB027_Obj.Value = value; } }
            public OutSWPort<bool> MB027_Obj { get; }

            /// <summary>
            /// Bool wrapper 29 of 256; stores nothing itself.
            /// </summary>
            public bool MB028 { get { return this.MB028_Obj.Value; } set { this.MB028_Obj.Value = value; } }
            public OutSWPort<bool> MB028_Obj { get; }

            /// <summary>
            /// Bool wrapper 30 of 256; stores nothing itself.
            /// </summary>
            public bool MB029 { get { return this.MB029_Obj.Value; } set { this.MB029_Obj.Value = value; } }
            public OutSWPort<bool> MB029_Obj { get; }

            /// <summary>
            /// Bool wrapper 31 of 256; stores nothing itself.
            /// </summary>
            public bool MB030 { get { return this.MB030_Obj.Value; } set { this.MB030_Obj.Value = value; } }
            public OutSWPort<bool> MB030_Obj { get; }

            /// <summary>
            /// Bool wrapper 32 of 256; stores nothing itself.
            /// </summary>
            public bool MB031 { get { return this.MB031_Obj.Value; } set { this.MB031_Obj.Value = value; } }
            public OutSWPort<bool> MB031_Obj { get; }

            /// <summary>
            /// Bool wrapper 33 of 256; stores nothing itself.
            /// </summary>
            public bool MB032 { get { return this.MB032_Obj.Value; } set { this.MB032_Obj.Value = value; } }
            public OutSWPort<bool> MB032_Obj { get; }

            /// <summary>
            /// Bool wrapper 34 of 256; stores nothing itself.
            /// </summary>
            public bool MB033 { get { return this.MB033_Obj.Value; } set { this.MB033_Obj.Value = value; } }
            public OutSWPort<bool> MB033_Obj { get; }

            /// <summary>
            /// Bool wrapper 35 of 256; stores nothing itself.
            /// </summary>
            public bool MB034 { get { return this.MB034_Obj.Value; } set { this.MB034_Obj.Value = value; } }
            public OutSWPort<bool> MB034_Obj { get; }

            /// <summary>
            /// Bool wrapper 36 of 256; stores nothing itself.
            /// </summary>
            public bool MB035 { get { return this.MB035_Obj.Value; } set { this.MB035_Obj.Value = value; } }
            public OutSWPort<bool> MB035_Obj { get; }

            /// <summary>
            /// Bool wrapper 37 of 256; stores nothing itself.
            /// </summary>
            public bool MB036 { get { return this.MB036_Obj.Value; } set { this.MB036_Obj.Value = value; } }
            public OutSWPort<bool> MB036_Obj { get; }

            /// <summary>
            /// Bool wrapper 38 of 256; stores nothing itself.
            /// </summary>
            public bool MB037 { get { return this.MB037_Obj.Value; } set { this.MB037_Obj.Value = value; } }
            public OutSWPort<bool> MB037_Obj { get; }

            /// <summary>
            /// Bool wrapper 39 of 256; stores nothing itself.
            /// </summary>
            public bool MB038 { get { return this.MB038_Obj.Value; } set { this.MB038_Obj.Value = value; } }
            public OutSWPort<bool> MB038_Obj { get; }

            /// <summary>
            /// Bool wrapper 40 of 256; stores nothing itself.
            /// </summary>
            public bool MB039 { get { return this.MB039_Obj.Value; } set { this.MB039_Obj.Value = value; } }
            public OutSWPort<bool> MB039_Obj { get; }

            /// <summary>
            /// Bool wrapper 41 of 256; stores nothing itself.
            /// </summary>
            public bool MB040 { get { return this.MB040_Obj.Value; } set { this.MB040_Obj.Value = value; } }
            public OutSWPort<bool> MB040_Obj { get; }

            /// <summary>
            /// Bool wrapper 42 of 256; stores nothing itself.
            /// </summary>
            public bool MB041 { get { return this.MB041_Obj.Value; } set { this.MB041_Obj.Value = value; } }
            public OutSWPort<bool> MB041_Obj { get; }

            /// <summary>
            /// Bool wrapper 43 of 256; stores nothing itself.
            /// </summary>
            public bool MB042 { get { return this.MB042_Obj.Value; } set { this.MB042_Obj.Value = value; } }
            public OutSWPort<bool> MB042_Obj { get; }

            /// <summary>
            /// Bool wrapper 44 of 256; stores nothing itself.
            /// </summary>
            public bool MB043 { get { return this.MB043_Obj.Value; } set { this.MB043_Obj.Value = value; } }
            public OutSWPort<bool> MB043_Obj { get; }

            /// <summary>
            /// Bool wrapper 45 of 256; stores nothing itself.
            /// </summary>
            public bool MB044 { get { return this.MB044_Obj.Value; } set { this.MB044_Obj.Value = value; } }
            public OutSWPort<bool> MB044_Obj { get; }

            /// <summary>
            /// Bool wrapper 46 of 256; stores nothing itself.
            /// </summary>
            public bool MB045 { get { return this.MB045_Obj.Value; } set { this.MB045_Obj.Value = value; } }
            public OutSWPort<bool> MB045_Obj { get; }

            /// <summary>
            /// Bool wrapper 47 of 256; stores nothing itself.
            /// </summary>
            public bool MB046 { get { return this.MB046_Obj.Value; } set { this.MB046_Obj.Value = value; } }
            public OutSWPort<bool> MB046_Obj { get; }

            /// <summary>
            /// Bool wrapper 48 of 256; stores nothing itself.
            /// </summary>
            public bool MB047 { get { return this.MB047_Obj.Value; } set { this.MB047_Obj.Value = value; } }
            public OutSWPort<bool> MB047_Obj { get; }

            /// <summary>
            /// Bool wrapper 49 of 256; stores nothing itself.
            /// </summary>
            public bool MB048 { get { return this.MB048_Obj.Value; } set { this.MB048_Obj.Value = value; } }
            public OutSWPort<bool> MB048_Obj { get; }

            /// <summary>
            /// Bool wrapper 50 of 256; stores nothing itself.
            /// </summary>
            public bool MB049 { get { return this.MB049_Obj.Value; } set { this.MB049_Obj.Value = value; } }
            public OutSWPort<bool> MB049_Obj { get; }

            /// <summary>
            /// Bool wrapper 51 of 256; stores nothing itself.
            /// </summary>
            public bool MB050 { get { return this.MB050_Obj.Value; } set { this.MB050_Obj.Value = value; } }
            public OutSWPort<bool> MB050_Obj { get; }

            /// <summary>
            /// Bool wrapper 52 of 256; stores nothing itself.
            /// </summary>
            public bool MB051 { get { return this.MB051_Obj.Value; } set { this.MB051_Obj.Value = value; } }
            public OutSWPort<bool> MB051_Obj { get; }

            /// <summary>
            /// Bool wrapper 53 of 256; stores nothing itself.
            /// </summary>
            public bool MB052 { get { return this.MB052_Obj.Value; } set { this.MB052_Obj.Value = value; } }
            public OutSWPort<bool> MB052_Obj { get; }

            /// <summary>
            /// Bool wrapper 54 of 256; stores nothing itself.
            /// </summary>
            public bool MB053 { get { return this.MB053_Obj.Value; } set { this.MB053_Obj.Value = value; } }
            public OutSWPort<bool> MB053_Obj { get; }

            /// <summary>
            /// Bool wrapper 55 of 256; stores nothing itself.
            /// </summary>
            public bool MB054 { get { return this.MB054_Obj.Value; } set { this.MB054_Obj.Value = value; } }
            public OutSWPort<bool> MB054_Obj { get; }

            /// <summary>
            /// Bool wrapper 56 of 256; stores nothing itself.
            /// </summary>
            public bool MB055 { get { return this.MB055_Obj.Value; } set { this.MB055_Obj.Value = value; } }
            public OutSWPort<bool> MB055_Obj { get; }

            /// <summary>
            /// Bool wrapper 57 of 256; stores nothing itself.
            /// </summary>
            public bool MB056 { get { return this.MB056_Obj.Value; } set { this.MB056_Obj.Value = value; } }
            public OutSWPort<bool> MB056_Obj { get; }

            /// <summary>
            /// Bool wrapper 58 of 256; stores nothing itself.
            /// </summary>
            public bool MB057 { get { return this.MB057_Obj.Value; } set { this.MB057_Obj.Value = value; } }
            public OutSWPort<bool> MB057_Obj { get; }

            /// <summary>
            /// Bool wrapper 59 of 256; stores nothing itself.
            /// </summary>
            public bool MB058 { get { return this.MB058_Obj.Value; } set { this.MB058_Obj.Value = value; } }
            public OutSWPort<bool> MB058_Obj { get; }

            /// <summary>
            /// Bool wrapper 60 of 256; stores nothing itself.
            /// </summary>
            public bool MB059 { get { return this.MB059_Obj.Value; } set { this.MB059_Obj.Value = value; } }
            public OutSWPort<bool> MB059_Obj { get; }

            /// <summary>
            /// Bool wrapper 61 of 256; stores nothing itself.
            /// </summary>
            public bool MB060 { get { return this.MB060_Obj.Value; } set { this.MB060_Obj.Value = value; } }
            public OutSWPort<bool> MB060_Obj { get; }

            /// <summary>
            /// Bool wrapper 62 of 256; stores nothing itself.
            /// </summary>
            public bool MB061 { get { return this.MB061_Obj.Value; } set { this.MB061_Obj.Value = value; } }
            public OutSWPort<bool> MB061_Obj { get; }

            /// <summary>
            /// Bool wrapper 63 of 256; stores nothing itself.
            /// </summary>
            public bool MB062 { get { return this.MB062_Obj.Value; } set { this.MB062_Obj.Value = value; } }
            public OutSWPort<bool> MB062_Obj { get; }

            /// <summary>
            /// Bool wrapper 64 of 256; stores nothing itself.
            /// </summary>
            public bool MB063 { get { return this.MB063_Obj.Value; } set { this.MB063_Obj.Value = value; } }
            public OutSWPort<bool> MB063_Obj { get; }

            /// <summary>
            /// Bool wrapper 65 of 256; stores nothing itself.
            /// </summary>
            public bool MB064 { get { return this.MB064_Obj.Value; } set { this.MB064_Obj.Value = value; } }
            public OutSWPort<bool> MB064_Obj { get; }

            /// <summary>
            /// Bool wrapper 66 of 256; stores nothing itself.
            /// </summary>
            public bool MB065 { get { return this.MB065_Obj.Value; } set { this.MB065_Obj.Value = value; } }
            public OutSWPort<bool> MB065_Obj { get; }

            /// <summary>
            /// Bool wrapper 67 of 256; stores nothing itself.
            /// </summary>
            public bool MB066 { get { return this.MB066_Obj.Value; } set { this.MB066_Obj.Value = value; } }
            public OutSWPort<bool> MB066_Obj { get; }

            /// <summary>
            /// Bool wrapper 68 of 256; stores nothing itself.
            /// </summary>
            public bool MB067 { get { return this.MB067_Obj.Value; } set { this.MB067_Obj.Value = value; } }
            public OutSWPort<bool> MB067_Obj { get; }

            /// <summary>
            /// Bool wrapper 69 of 256; stores nothing itself.
            /// </summary>
            public bool MB068 { get { return this.MB068_Obj.Value; } set { this.MB068_Obj.Value = value; } }
            public OutSWPort<bool> MB068_Obj { get; }

            /// <summary>
            /// Bool wrapper 70 of 256; stores nothing itself.
            /// </summary>
            public bool MB069 { get { return this.MB069_Obj.Value; } set { this.MB069_Obj.Value = value; } }
            public OutSWPort<bool> MB069_Obj { get; }

            /// <summary>
            /// Bool wrapper 71 of 256; stores nothing itself.
            /// </summary>
            public bool MB070 { get { return this.MB070_Obj.Value; } set { this.MB070_Obj.Value = value; } }
            public OutSWPort<bool> MB070_Obj { get; }

            /// <summary>
            /// Bool wrapper 72 of 256; stores nothing itself.
            /// </summary>
            public bool MB071 { get { return this.MB071_Obj.Value; } set { this.MB071_Obj.Value = value; } }
            public OutSWPort<bool> MB071_Obj { get; }

            /// <summary>
            /// Bool wrapper 73 of 256; stores nothing itself.
            /// </summary>
            public bool MB072 { get { return this.MB072_Obj.Value; } set { this.MB072_Obj.Value = value; } }
            public OutSWPort<bool> MB072_Obj { get; }

            /// <summary>
            /// Bool wrapper 74 of 256; stores nothing itself.
            /// </summary>
            public bool MB073 { get { return this.MB073_Obj.Value; } set { this.MB073_Obj.Value = value; } }
            public OutSWPort<bool> MB073_Obj { get; }

            /// <summary>
            /// Bool wrapper 75 of 256; stores nothing itself.
            /// </summary>
            public bool MB074 { get { return this.MB074_Obj.Value; } set { this.MB074_Obj.Value = value; } }
            public OutSWPort<bool> MB074_Obj { get; }

            /// <summary>
            /// Bool wrapper 76 of 256; stores nothing itself.
            /// </summary>
            public bool MB075 { get { return this.MB075_Obj.Value; } set { this.MB075_Obj.Value = value; } }
            public OutSWPort<bool> MB075_Obj { get; }

            /// <summary>
            /// Bool wrapper 77 of 256; stores nothing itself.
            /// </summary>
            public bool MB076 { get { return this.MB076_Obj.Value; } set { this.MB076_Obj.Value = value; } }
            public OutSWPort<bool> MB076_Obj { get; }

            /// <summary>
            /// Bool wrapper 78 of 256; stores nothing itself.
            /// </summary>
            public bool MB077 { get { return this.MB077_Obj.Value; } set { this.MB077_Obj.Value = value; } }
            public OutSWPort<bool> MB077_Obj { get; }

            /// <summary>
            /// Bool wrapper 79 of 256; stores nothing itself.
            /// </summary>
            public bool MB078 { get { return this.MB078_Obj.Value; } set { this.MB078_Obj.Value = value; } }
            public OutSWPort<bool> MB078_Obj { get; }

            /// <summary>
            /// Bool wrapper 80 of 256; stores nothing itself.
            /// </summary>
            public bool MB079 { get { return this.MB079_Obj.Value; } set { this.MB079_Obj.Value = value; } }
            public OutSWPort<bool> MB079_Obj { get; }

            /// <summary>
            /// Bool wrapper 81 of 256; stores nothing itself.
            /// </summary>
            public bool MB080 { get { return this.MB080_Obj.Value; } set { this.MB080_Obj.Value = value; } }
            public OutSWPort<bool> MB080_Obj { get; }

            /// <summary>
            /// Bool wrapper 82 of 256; stores nothing itself.
            /// </summary>
            public bool MB081 { get { return this.MB081_Obj.Value; } set { this.MB081_Obj.Value = value; } }
            public OutSWPort<bool> MB081_Obj { get; }

            /// <summary>
            /// Bool wrapper 83 of 256; stores nothing itself.
            /// </summary>
            public bool MB082 { get { return this.MB082_Obj.Value; } set { this.MB082_Obj.Value = value; } }
            public OutSWPort<bool> MB082_Obj { get; }

            /// <summary>
            /// Bool wrapper 84 of 256; stores nothing itself.
            /// </summary>
            public bool MB083 { get { return this.MB083_Obj.Value; } set { this.MB083_Obj.Value = value; } }
            public OutSWPort<bool> MB083_Obj { get; }

            /// <summary>
            /// Bool wrapper 85 of 256; stores nothing itself.
            /// </summary>
            public bool MB084 { get { return this.MB084_Obj.Value; } set { this.MB084_Obj.Value = value; } }
            public OutSWPort<bool> MB084_Obj { get; }

            /// <summary>
            /// Bool wrapper 86 of 256; stores nothing itself.
            /// </summary>
            public bool MB085 { get { return this.MB085_Obj.Value; } set { this.MB085_Obj.Value = value; } }
            public OutSWPort<bool> MB085_Obj { get; }

            /// <summary>
            /// Bool wrapper 87 of 256; stores nothing itself.
            /// </summary>
            public bool MB086 { get { return this.MB086_Obj.Value; } set { this.MB086_Obj.Value = value; } }
            public OutSWPort<bool> MB086_Obj { get; }

            /// <summary>
            /// Bool wrapper 88 of 256; stores nothing itself.
            /// </summary>
            public bool MB087 { get { return this.MB087_Obj.Value; } set { this.MB087_Obj.Value = value; } }
            public OutSWPort<bool> MB087_Obj { get; }

            /// <summary>
            /// Bool wrapper 89 of 256; stores nothing itself.
            /// </summary>
            public bool MB088 { get { return this.MB088_Obj.Value; } set { this.MB088_Obj.Value = value; } }
            public OutSWPort<bool> MB088_Obj { get; }

            /// <summary>
            /// Bool wrapper 90 of 256; stores nothing itself.
            /// </summary>
            public bool MB089 { get { return this.MB089_Obj.Value; } set { this.MB089_Obj.Value = value; } }
            public OutSWPort<bool> MB089_Obj { get; }

            /// <summary>
            /// Bool wrapper 91 of 256; stores nothing itself.
            /// </summary>
            public bool MB090 { get { return this.MB090_Obj.Value; } set { this.MB090_Obj.Value = value; } }
            public OutSWPort<bool> MB090_Obj { get; }

            /// <summary>
            /// Bool wrapper 92 of 256; stores nothing itself.
            /// </summary>
            public bool MB091 { get { return this.MB091_Obj.Value; } set { this.MB091_Obj.Value = value; } }
            public OutSWPort<bool> MB091_Obj { get; }

            /// <summary>
            /// Bool wrapper 93 of 256; stores nothing itself.
            /// </summary>
            public bool MB092 { get { return this.MB092_Obj.Value; } set { this.MB092_Obj.Value = value; } }
            public OutSWPort<bool> MB092_Obj { get; }

            /// <summary>
            /// Bool wrapper 94 of 256; stores nothing itself.
            /// </summary>
            public bool MB093 { get { return this.MB093_Obj.Value; } set { this.MB093_Obj.Value = value; } }
            public OutSWPort<bool> MB093_Obj { get; }

            /// <summary>
            /// Bool wrapper 95 of 256; stores nothing itself.
            /// </summary>
            public bool MB094 { get { return this.MB094_Obj.Value; } set { this.MB094_Obj.Value = value; } }
            public OutSWPort<bool> MB094_Obj { get; }

            /// <summary>
            /// Bool wrapper 96 of 256; stores nothing itself.
            /// </summary>
            public bool MB095 { get { return this.MB095_Obj.Value; } set { this.MB095_Obj.Value = value; } }
            public OutSWPort<bool> MB095_Obj { get; }

            /// <summary>
            /// Bool wrapper 97 of 256; stores nothing itself.
            /// </summary>
            public bool MB096 { get { return this.MB096_Obj.Value; } set { this.MB096_Obj.Value = value; } }
            public OutSWPort<bool> MB096_Obj { get; }

            /// <summary>
            /// Bool wrapper 98 of 256; stores nothing itself.
            /// </summary>
            public bool MB097 { get { return this.MB097_Obj.Value; } set { this.MB097_Obj.Value = value; } }
            public OutSWPort<bool> MB097_Obj { get; }

            /// <summary>
            /// Bool wrapper 99 of 256; stores nothing itself.
            /// </summary>
            public bool MB098 { get { return this.MB098_Obj.Value; } set { this.MB098_Obj.Value = value; } }
            public OutSWPort<bool> MB098_Obj { get; }

            /// <summary>
            /// Bool wrapper 100 of 256; stores nothing itself.
            /// </summary>
            public bool MB099 { get { return this.MB099_Obj.Value; } set { this.MB099_Obj.Value = value; } }
            public OutSWPort<bool> MB099_Obj { get; }

            /// <summary>
            /// Bool wrapper 101 of 256; stores nothing itself.
            /// </summary>
            public bool MB100 { get { return this.MB100_Obj.Value; } set { this.MB100_Obj.Value = value; } }
            public OutSWPort<bool> MB100_Obj { get; }

            /// <summary>
            /// Bool wrapper 102 of 256; stores nothing itself.
            /// </summary>
            public bool MB101 { get { return this.MB101_Obj.Value; } set { this.MB101_Obj.Value = value; } }
            public OutSWPort<bool> MB101_Obj { get; }

            /// <summary>
            /// Bool wrapper 103 of 256; stores nothing itself.
            /// </summary>
            public bool MB102 { get { return this.MB102_Obj.Value; } set { this.MB102_Obj.Value = value; } }
            public OutSWPort<bool> MB102_Obj { get; }

            /// <summary>
            /// Bool wrapper 104 of 256; stores nothing itself.
            /// </summary>
            public bool MB103 { get { return this.MB103_Obj.Value; } set { this.MB103_Obj.Value = value; } }
            public OutSWPort<bool> MB103_Obj { get; }

            /// <summary>
            /// Bool wrapper 105 of 256; stores nothing itself.
            /// </summary>
            public bool MB104 { get { return this.MB104_Obj.Value; } set { this.MB104_Obj.Value = value; } }
            public OutSWPort<bool> MB104_Obj { get; }

            /// <summary>
            /// Bool wrapper 106 of 256; stores nothing itself.
            /// </summary>
            public bool MB105 { get { return this.MB105_Obj.Value; } set { this.MB105_Obj.Value = value; } }
            public OutSWPort<bool> MB105_Obj { get; }

            /// <summary>
            /// Bool wrapper 107 of 256; stores nothing itself.
            /// </summary>
            public bool MB106 { get { return this.MB106_Obj.Value; } set { this.MB106_Obj.Value = value; } }
            public OutSWPort<bool> MB106_Obj { get; }

            /// <summary>
            /// Bool wrapper 108 of 256; stores nothing itself.
            /// </summary>
            public bool MB107 { get { return this.MB107_Obj.Value; } set { this.MB107_Obj.Value = value; } }
            public OutSWPort<bool> MB107_Obj { get; }

            /// <summary>
            /// Bool wrapper 109 of 256; stores nothing itself.
            /// </summary>
            public bool MB108 { get { return this.MB108_Obj.Value; } set { this.MB108_Obj.Value = value; } }
            public OutSWPort<bool> MB108_Obj { get; }

            /// <summary>
            /// Bool wrapper 110 of 256; stores nothing itself.
            /// </summary>
            public bool MB109 { get { return this.MB109_Obj.Value; } set { this.MB109_Obj.Value = value; } }
            public OutSWPort<bool> MB109_Obj { get; }

            /// <summary>
            /// Bool wrapper 111 of 256; stores nothing itself.
            /// </summary>
            public bool MB110 { get { return this.MB110_Obj.Value; } set { this.MB110_Obj.Value = value; } }
            public OutSWPort<bool> MB110_Obj { get; }

            /// <summary>
            /// Bool wrapper 112 of 256; stores nothing itself.
            /// </summary>
            public bool MB111 { get { return this.MB111_Obj.Value; } set { this.MB111_Obj.Value = value; } }
            public OutSWPort<bool> MB111_Obj { get; }

            /// <summary>
            /// Bool wrapper 113 of 256; stores nothing itself.
            /// </summary>
            public bool MB112 { get { return this.MB112_Obj.Value; } set { this.MB112_Obj.Value = value; } }
            public OutSWPort<bool> MB112_Obj { get; }

            /// <summary>
            /// Bool wrapper 114 of 256; stores nothing itself.
            /// </summary>
            public bool MB113 { get { return this.MB113_Obj.Value; } set { this.MB113_Obj.Value = value; } }
            public OutSWPort<bool> MB113_Obj { get; }

            /// <summary>
            /// Bool wrapper 115 of 256; stores nothing itself.
            /// </summary>
            public bool MB114 { get { return this.MB114_Obj.Value; } set { this.MB114_Obj.Value = value; } }
            public OutSWPort<bool> MB114_Obj { get; }

            /// <summary>
            /// Bool wrapper 116 of 256; stores nothing itself.
            /// </summary>
            public bool MB115 { get { return this.MB115_Obj.Value; } set { this.MB115_Obj.Value = value; } }
            public OutSWPort<bool> MB115_Obj { get; }

            /// <summary>
            /// Bool wrapper 117 of 256; stores nothing itself.
            /// </summary>
            public bool MB116 { get { return this.MB116_Obj.Value; } set { this.MB116_Obj.Value = value; } }
            public OutSWPort<bool> MB116_Obj { get; }

            /// <summary>
            /// Bool wrapper 118 of 256; stores nothing itself.
            /// </summary>
            public bool MB117 { get { return this.MB117_Obj.Value; } set { this.MB117_Obj.Value = value; } }
            public OutSWPort<bool> MB117_Obj { get; }

            /// <summary>
            /// Bool wrapper 119 of 256; stores nothing itself.
            /// </summary>
            public bool MB118 { get { return this.MB118_Obj.Value; } set { this.MB118_Obj.Value = value; } }
            public OutSWPort<bool> MB118_Obj { get; }

            /// <summary>
            /// Bool wrapper 120 of 256; stores nothing itself.
            /// </summary>
            public bool MB119 { get { return this.MB119_Obj.Value; } set { this.MB119_Obj.Value = value; } }
            public OutSWPort<bool> MB119_Obj { get; }

            /// <summary>
            /// Bool wrapper 121 of 256; stores nothing itself.
            /// </summary>
            public bool MB120 { get { return this.MB120_Obj.Value; } set { this.MB120_Obj.Value = value; } }
            public OutSWPort<bool> MB120_Obj { get; }

            /// <summary>
            /// Bool wrapper 122 of 256; stores nothing itself.
            /// </summary>
            public bool MB121 { get { return this.MB121_Obj.Value; } set { this.MB121_Obj.Value = value; } }
            public OutSWPort<bool> MB121_Obj { get; }

            /// <summary>
            /// Bool wrapper 123 of 256; stores nothing itself.
            /// </summary>
            public bool MB122 { get { return this.MB122_Obj.Value; } set { this.MB122_Obj.Value = value; } }
            public OutSWPort<bool> MB122_Obj { get; }

            /// <summary>
            /// Bool wrapper 124 of 256; stores nothing itself.
            /// </summary>
            public bool MB123 { get { return this.MB123_Obj.Value; } set { this.MB123_Obj.Value = value; } }
            public OutSWPort<bool> MB123_Obj { get; }

            /// <summary>
            /// Bool wrapper 125 of 256; stores nothing itself.
            /// </summary>
            public bool MB124 { get { return this.MB124_Obj.Value; } set { this.MB124_Obj.Value = value; } }
            public OutSWPort<bool> MB124_Obj { get; }

            /// <summary>
            /// Bool wrapper 126 of 256; stores nothing itself.
            /// </summary>
            public bool MB125 { get { return this.MB125_Obj.Value; } set { this.MB125_Obj.Value = value; } }
            public OutSWPort<bool> MB125_Obj { get; }

            /// <summary>
            /// Bool wrapper 127 of 256; stores nothing itself.
            /// </summary>
            public bool MB126 { get { return this.MB126_Obj.Value; } set { this.MB126_Obj.Value = value; } }
            public OutSWPort<bool> MB126_Obj { get; }

            /// <summary>
            /// Bool wrapper 128 of 256; stores nothing itself.
            /// </summary>
            public bool MB127 { get { return this.MB127_Obj.Value; } set { this.MB127_Obj.Value = value; } }
            public OutSWPort<bool> MB127_Obj { get; }

            /// <summary>
            /// Bool wrapper 129 of 256; stores nothing itself.
            /// </summary>
            public bool MB128 { get { return this.MB128_Obj.Value; } set { this.MB128_Obj.Value = value; } }
            public OutSWPort<bool> MB128_Obj { get; }

            /// <summary>
            /// Bool wrapper 130 of 256; stores nothing itself.
            /// </summary>
            public bool MB129 { get { return this.MB129_Obj.Value; } set { this.MB129_Obj.Value = value; } }
            public OutSWPort<bool> MB129_Obj { get; }

            /// <summary>
            /// Bool wrapper 131 of 256; stores nothing itself.
            /// </summary>
            public bool MB130 { get { return this.MB130_Obj.Value; } set { this.MB130_Obj.Value = value; } }
            public OutSWPort<bool> MB130_Obj { get; }

            /// <summary>
            /// Bool wrapper 132 of 256; stores nothing itself.
            /// </summary>
            public bool MB131 { get { return this.MB131_Obj.Value; } set { this.MB131_Obj.Value = value; } }
            public OutSWPort<bool> MB131_Obj { get; }

            /// <summary>
            /// Bool wrapper 133 of 256; stores nothing itself.
            /// </summary>
            public bool MB132 { get { return this.MB132_Obj.Value; } set { this.MB132_Obj.Value = value; } }
            public OutSWPort<bool> MB132_Obj { get; }

            /// <summary>
            /// Bool wrapper 134 of 256; stores nothing itself.
            /// </summary>
            public bool MB133 { get { return this.MB133_Obj.Value; } set { this.MB133_Obj.Value = value; } }
            public OutSWPort<bool> MB133_Obj { get; }

            /// <summary>
            /// Bool wrapper 135 of 256; stores nothing itself.
            /// </summary>
            public bool MB134 { get { return this.MB134_Obj.Value; } set { this.MB134_Obj.Value = value; } }
            public OutSWPort<bool> MB134_Obj { get; }

            /// <summary>
            /// Bool wrapper 136 of 256; stores nothing itself.
            /// </summary>
            public bool MB135 { get { return this.MB135_Obj.Value; } set { this.MB135_Obj.Value = value; } }
            public OutSWPort<bool> MB135_Obj { get; }

            /// <summary>
            /// Bool wrapper 137 of 256; stores nothing itself.
            /// </summary>
            public bool MB136 { get { return this.MB136_Obj.Value; } set { this.MB136_Obj.Value = value; } }
            public OutSWPort<bool> MB136_Obj { get; }

            /// <summary>
            /// Bool wrapper 138 of 256; stores nothing itself.
            /// </summary>
            public bool MB137 { get { return this.MB137_Obj.Value; } set { this.MB137_Obj.Value = value; } }
            public OutSWPort<bool> MB137_Obj { get; }

            /// <summary>
            /// Bool wrapper 139 of 256; stores nothing itself.
            /// </summary>
            public bool MB138 { get { return this.MB138_Obj.Value; } set { this.MB138_Obj.Value = value; } }
            public OutSWPort<bool> MB138_Obj { get; }

            /// <summary>
            /// Bool wrapper 140 of 256; stores nothing itself.
            /// </summary>
            public bool MB139 { get { return this.MB139_Obj.Value; } set { this.MB139_Obj.Value = value; } }
            public OutSWPort<bool> MB139_Obj { get; }

            /// <summary>
            /// Bool wrapper 141 of 256; stores nothing itself.
            /// </summary>
            public bool MB140 { get { return this.MB140_Obj.Value; } set { this.MB140_Obj.Value = value; } }
            public OutSWPort<bool> MB140_Obj { get; }

            /// <summary>
            /// Bool wrapper 142 of 256; stores nothing itself.
            /// </summary>
            public bool MB141 { get { return this.MB141_Obj.Value; } set { this.MB141_Obj.Value = value; } }
            public OutSWPort<bool> MB141_Obj { get; }

            /// <summary>
            /// Bool wrapper 143 of 256; stores nothing itself.
            /// </summary>
            public bool MB142 { get { return this.MB142_Obj.Value; } set { this.MB142_Obj.Value = value; } }
            public OutSWPort<bool> MB142_Obj { get; }

            /// <summary>
            /// Bool wrapper 144 of 256; stores nothing itself.
            /// </summary>
            public bool MB143 { get { return this.MB143_Obj.Value; } set { this.MB143_Obj.Value = value; } }
            public OutSWPort<bool> MB143_Obj { get; }

            /// <summary>
            /// Bool wrapper 145 of 256; stores nothing itself.
            /// </summary>
            public bool MB144 { get { return this.MB144_Obj.Value; } set { this.MB144_Obj.Value = value; } }
            public OutSWPort<bool> MB144_Obj { get; }

            /// <summary>
            /// Bool wrapper 146 of 256; stores nothing itself.
            /// </summary>
            public bool MB145 { get { return this.MB145_Obj.Value; } set { this.MB145_Obj.Value = value; } }
            public OutSWPort<bool> MB145_Obj { get; }

            /// <summary>
            /// Bool wrapper 147 of 256; stores nothing itself.
            /// </summary>
            public bool MB146 { get { return this.MB146_Obj.Value; } set { this.MB146_Obj.Value = value; } }
            public OutSWPort<bool> MB146_Obj { get; }

            /// <summary>
            /// Bool wrapper 148 of 256; stores nothing itself.
            /// </summary>
            public bool MB147 { get { return this.MB147_Obj.Value; } set { this.MB147_Obj.Value = value; } }
            public OutSWPort<bool> MB147_Obj { get; }

            /// <summary>
            /// Bool wrapper 149 of 256; stores nothing itself.
            /// </summary>
            public bool MB148 { get { return this.MB148_Obj.Value; } set { this.MB148_Obj.Value = value; } }
            public OutSWPort<bool> MB148_Obj { get; }

            /// <summary>
            /// Bool wrapper 150 of 256; stores nothing itself.
            /// </summary>
            public bool MB149 { get { return this.MB149_Obj.Value; } set { this.MB149_Obj.Value = value; } }
            public OutSWPort<bool> MB149_Obj { get; }

            /// <summary>
            /// Bool wrapper 151 of 256; stores nothing itself.
            /// </summary>
            public bool MB150 { get { return this.MB150_Obj.Value; } set { this.MB150_Obj.Value = value; } }
            public OutSWPort<bool> MB150_Obj { get; }

            /// <summary>
            /// Bool wrapper 152 of 256; stores nothing itself.
            /// </summary>
            public bool MB151 { get { return this.MB151_Obj.Value; } set { this.MB151_Obj.Value = value; } }
            public OutSWPort<bool> MB151_Obj { get; }

            /// <summary>
            /// Bool wrapper 153 of 256; stores nothing itself.
            /// </summary>
            public bool MB152 { get { return this.MB152_Obj.Value; } set { this.MB152_Obj.Value = value; } }
            public OutSWPort<bool> MB152_Obj { get; }

            /// <summary>
            /// Bool wrapper 154 of 256; stores nothing itself.
            /// </summary>
            public bool MB153 { get { return this.MB153_Obj.Value; } set { this.MB153_Obj.Value = value; } }
            public OutSWPort<bool> MB153_Obj { get; }

            /// <summary>
            /// Bool wrapper 155 of 256; stores nothing itself.
            /// </summary>
            public bool MB154 { get { return this.MB154_Obj.Value; } set { this.MB154_Obj.Value = value; } }
            public OutSWPort<bool> MB154_Obj { get; }

            /// <summary>
            /// Bool wrapper 156 of 256; stores nothing itself.
            /// </summary>
            public bool MB155 { get { return this.MB155_Obj.Value; } set { this.MB155_Obj.Value = value; } }
            public OutSWPort<bool> MB155_Obj { get; }

            /// <summary>
            /// Bool wrapper 157 of 256; stores nothing itself.
            /// </summary>
            public bool MB156 { get { return this.MB156_Obj.Value; } set { this.MB156_Obj.Value = value; } }
            public OutSWPort<bool> MB156_Obj { get; }

            /// <summary>
            /// Bool wrapper 158 of 256; stores nothing itself.
            /// </summary>
            public bool MB157 { get { return this.MB157_Obj.Value; } set { this.MB157_Obj.Value = value; } }
            public OutSWPort<bool> MB157_Obj { get; }

            /// <summary>
            /// Bool wrapper 159 of 256; stores nothing itself.
            /// </summary>
            public bool MB158 { get { return this.MB158_Obj.Value; } set { this.MB158_Obj.Value = value; } }
            public OutSWPort<bool> MB158_Obj { get; }

            /// <summary>
            /// Bool wrapper 160 of 256; stores nothing itself.
            /// </summary>
            public bool MB159 { get { return this.MB159_Obj.Value; } set { this.MB159_Obj.Value = value; } }
            public OutSWPort<bool> MB159_Obj { get; }
        
            /// <summary>
            /// Bool wrapper 161 of 256; stores nothing itself.
            /// </summary>
            public bool MB160 { get { return this.MB160_Obj.Value; } set { this.MB160_Obj.Value = value; } }
            public OutSWPort<bool> MB160_Obj { get; }

            /// <summary>
            /// Bool wrapper 162 of 256; stores nothing itself.
            /// </summary>
            public bool MB161 { get { return this.MB161_Obj.Value; } set { this.MB161_Obj.Value = value; } }
            public OutSWPort<bool> MB161_Obj { get; }

            /// <summary>
            /// Bool wrapper 163 of 256; stores nothing itself.
            /// </summary>
            public bool MB162 { get { return this.MB162_Obj.Value; } set { this.MB162_Obj.Value = value; } }
            public OutSWPort<bool> MB162_Obj { get; }

            /// <summary>
            /// Bool wrapper 164 of 256; stores nothing itself.
            /// </summary>
            public bool MB163 { get { return this.MB163_Obj.Value; } set { this.MB163_Obj.Value = value; } }
            public OutSWPort<bool> MB163_Obj { get; }

            /// <summary>
            /// Bool wrapper 165 of 256; stores nothing itself.
            /// </summary>
            public bool MB164 { get { return this.MB164_Obj.Value; } set { this.MB164_Obj.Value = value; } }
            public OutSWPort<bool> MB164_Obj { get; }

            /// <summary>
            /// Bool wrapper 166 of 256; stores nothing itself.
            /// </summary>
            public bool MB165 { get { return this.MB165_Obj.Value; } set { this.MB165_Obj.Value = value; } }
            public OutSWPort<bool> MB165_Obj { get; }

            /// <summary>
            /// Bool wrapper 167 of 256; stores nothing itself.
            /// </summary>
            public bool MB166 { get { return this.MB166_Obj.Value; } set { this.MB166_Obj.Value = value; } }
            public OutSWPort<bool> MB166_Obj { get; }

            /// <summary>
            /// Bool wrapper 168 of 256; stores nothing itself.
            /// </summary>
            public bool MB167 { get { return this.MB167_Obj.Value; } set { this.MB167_Obj.Value = value; } }
            public OutSWPort<bool> MB167_Obj { get; }

            /// <summary>
            /// Bool wrapper 169 of 256; stores nothing itself.
            /// </summary>
            public bool MB168 { get { return this.MB168_Obj.Value; } set { this.MB168_Obj.Value = value; } }
            public OutSWPort<bool> MB168_Obj { get; }

            /// <summary>
            /// Bool wrapper 170 of 256; stores nothing itself.
            /// </summary>
            public bool MB169 { get { return this.MB169_Obj.Value; } set { this.MB169_Obj.Value = value; } }
            public OutSWPort<bool> MB169_Obj { get; }

            /// <summary>
            /// Bool wrapper 171 of 256; stores nothing itself.
            /// </summary>
            public bool MB170 { get { return this.MB170_Obj.Value; } set { this.MB170_Obj.Value = value; } }
            public OutSWPort<bool> MB170_Obj { get; }

            /// <summary>
            /// Bool wrapper 172 of 256; stores nothing itself.
            /// </summary>
            public bool MB171 { get { return this.MB171_Obj.Value; } set { this.MB171_Obj.Value = value; } }
            public OutSWPort<bool> MB171_Obj { get; }

            /// <summary>
            /// Bool wrapper 173 of 256; stores nothing itself.
            /// </summary>
            public bool MB172 { get { return this.MB172_Obj.Value; } set { this.MB172_Obj.Value = value; } }
            public OutSWPort<bool> MB172_Obj { get; }

            /// <summary>
            /// Bool wrapper 174 of 256; stores nothing itself.
            /// </summary>
            public bool MB173 { get { return this.MB173_Obj.Value; } set { this.MB173_Obj.Value = value; } }
            public OutSWPort<bool> MB173_Obj { get; }

            /// <summary>
            /// Bool wrapper 175 of 256; stores nothing itself.
            /// </summary>
            public bool MB174 { get { return this.MB174_Obj.Value; } set { this.MB174_Obj.Value = value; } }
            public OutSWPort<bool> MB174_Obj { get; }

            /// <summary>
            /// Bool wrapper 176 of 256; stores nothing itself.
            /// </summary>
            public bool MB175 { get { return this.MB175_Obj.Value; } set { this.MB175_Obj.Value = value; } }
            public OutSWPort<bool> MB175_Obj { get; }

            /// <summary>
            /// Bool wrapper 177 of 256; stores nothing itself.
            /// </summary>
            public bool MB176 { get { return this.MB176_Obj.Value; } set { this.MB176_Obj.Value = value; } }
            public OutSWPort<bool> MB176_Obj { get; }

            /// <summary>
            /// Bool wrapper 178 of 256; stores nothing itself.
            /// </summary>
            public bool MB177 { get { return this.MB177_Obj.Value; } set { this.MB177_Obj.Value = value; } }
            public OutSWPort<bool> MB177_Obj { get; }

            /// <summary>
            /// Bool wrapper 179 of 256; stores nothing itself.
            /// </summary>
            public bool MB178 { get { return this.MB178_Obj.Value; } set { this.MB178_Obj.Value = value; } }
            public OutSWPort<bool> MB178_Obj { get; }

            /// <summary>
            /// Bool wrapper 180 of 256; stores nothing itself.
            /// </summary>
            public bool MB179 { get { return this.MB179_Obj.Value; } set { this.MB179_Obj.Value = value; } }
            public OutSWPort<bool> MB179_Obj { get; }

            /// <summary>
            /// Bool wrapper 181 of 256; stores nothing itself.
            /// </summary>
            public bool MB180 { get { return this.MB180_Obj.Value; } set { this.MB180_Obj.Value = value; } }
            public OutSWPort<bool> MB180_Obj { get; }

            /// <summary>
            /// Bool wrapper 182 of 256; stores nothing itself.
            /// </summary>
            public bool MB181 { get { return this.MB181_Obj.Value; } set { this.MB181_Obj.Value = value; } }
            public OutSWPort<bool> MB181_Obj { get; }

            /// <summary>
            /// Bool wrapper 183 of 256; stores nothing itself.
            /// </summary>
            public bool MB182 { get { return this.MB182_Obj.Value; } set { this.MB182_Obj.Value = value; } }
            public OutSWPort<bool> MB182_Obj { get; }

            /// <summary>
            /// Bool wrapper 184 of 256; stores nothing itself.
            /// </summary>
            public bool MB183 { get { return this.MB183_Obj.Value; } set { this.MB183_Obj.Value = value; } }
            public OutSWPort<bool> MB183_Obj { get; }

            /// <summary>
            /// Bool wrapper 185 of 256; stores nothing itself.
            /// </summary>
            public bool MB184 { get { return this.MB184_Obj.Value; } set { this.MB184_Obj.Value = value; } }
            public OutSWPort<bool> MB184_Obj { get; }

            /// <summary>
            /// Bool wrapper 186 of 256; stores nothing itself.
            /// </summary>
            public bool MB185 { get { return this.MB185_Obj.Value; } set { this.MB185_Obj.Value = value; } }
            public OutSWPort<bool> MB185_Obj { get; }

            /// <summary>
            /// Bool wrapper 187 of 256; stores nothing itself.
            /// </summary>
            public bool MB186 { get { return this.MB186_Obj.Value; } set { this.MB186_Obj.Value = value; } }
            public OutSWPort<bool> MB186_Obj { get; }

            /// <summary>
            /// Bool wrapper 188 of 256; stores nothing itself.
            /// </summary>
            public bool MB187 { get { return this.MB187_Obj.Value; } set { this.MB187_Obj.Value = value; } }
            public OutSWPort<bool> MB187_Obj { get; }

            /// <summary>
            /// Bool wrapper 189 of 256; stores nothing itself.
            /// </summary>
            public bool MB188 { get { return this.MB188_Obj.Value; } set { this.MB188_Obj.Value = value; } }
            public OutSWPort<bool> MB188_Obj { get; }

            /// <summary>
            /// Bool wrapper 190 of 256; stores nothing itself.
            /// </summary>
            public bool MB189 { get { return this.MB189_Obj.Value; } set { this.MB189_Obj.Value = value; } }
            public OutSWPort<bool> MB189_Obj { get; }

            /// <summary>
            /// Bool wrapper 191 of 256; stores nothing itself.
            /// </summary>
            public bool MB190 { get { return this.MB190_Obj.Value; } set { this.MB190_Obj.Value = value; } }
            public OutSWPort<bool> MB190_Obj { get; }

            /// <summary>
            /// Bool wrapper 192 of 256; stores nothing itself.
            /// </summary>
            public bool MB191 { get { return this.MB191_Obj.Value; } set { this.MB191_Obj.Value = value; } }
            public OutSWPort<bool> MB191_Obj { get; }

            /// <summary>
            /// Bool wrapper 193 of 256; stores nothing itself.
            /// </summary>
            public bool MB192 { get { return this.MB192_Obj.Value; } set { this.MB192_Obj.Value = value; } }
            public OutSWPort<bool> MB192_Obj { get; }

            /// <summary>
            /// Bool wrapper 194 of 256; stores nothing itself.
            /// </summary>
            public bool MB193 { get { return this.MB193_Obj.Value; } set { this.MB193_Obj.Value = value; } }
            public OutSWPort<bool> MB193_Obj { get; }

            /// <summary>
            /// Bool wrapper 195 of 256; stores nothing itself.
            /// </summary>
            public bool MB194 { get { return this.MB194_Obj.Value; } set { this.MB194_Obj.Value = value; } }
            public OutSWPort<bool> MB194_Obj { get; }

            /// <summary>
            /// Bool wrapper 196 of 256; stores nothing itself.
            /// </summary>
            public bool MB195 { get { return this.MB195_Obj.Value; } set { this.MB195_Obj.Value = value; } }
            public OutSWPort<bool> MB195_Obj { get; }

            /// <summary>
            /// Bool wrapper 197 of 256; stores nothing itself.
            /// </summary>
            public bool MB196 { get { return this.MB196_Obj.Value; } set { this.MB196_Obj.Value = value; } }
            public OutSWPort<bool> MB196_Obj { get; }

            /// <summary>
            /// Bool wrapper 198 of 256; stores nothing itself.
            /// </summary>
            public bool MB197 { get { return this.MB197_Obj.Value; } set { this.MB197_Obj.Value = value; } }
            public OutSWPort<bool> MB197_Obj { get; }

            /// <summary>
            /// Bool wrapper 199 of 256; stores nothing itself.
            /// </summary>
            public bool MB198 { get { return this.MB198_Obj.Value; } set { this.MB198_Obj.Value = value; } }
            public OutSWPort<bool> MB198_Obj { get; }

            /// <summary>
            /// Bool wrapper 200 of 256; stores nothing itself.
            /// </summary>
            public bool MB199 { get { return this.MB199_Obj.Value; } set { this.MB199_Obj.Value = value; } }
            public OutSWPort<bool> MB199_Obj { get; }

            /// <summary>
            /// Bool wrapper 201 of 256; stores nothing itself.
            /// </summary>
            public bool MB200 { get { return this.MB200_Obj.Value; } set { this.MB200_Obj.Value = value; } }
            public OutSWPort<bool> MB200_Obj { get; }

            /// <summary>
            /// Bool wrapper 202 of 256; stores nothing itself.
            /// </summary>
            public bool MB201 { get { return this.MB201_Obj.Value; } set { this.MB201_Obj.Value = value; } }
            public OutSWPort<bool> MB201_Obj { get; }

            /// <summary>
            /// Bool wrapper 203 of 256; stores nothing itself.
            /// </summary>
            public bool MB202 { get { return this.MB202_Obj.Value; } set { this.MB202_Obj.Value = value; } }
            public OutSWPort<bool> MB202_Obj { get; }

            /// <summary>
            /// Bool wrapper 204 of 256; stores nothing itself.
            /// </summary>
            public bool MB203 { get { return this.MB203_Obj.Value; } set { this.MB203_Obj.Value = value; } }
            public OutSWPort<bool> MB203_Obj { get; }

            /// <summary>
            /// Bool wrapper 205 of 256; stores nothing itself.
            /// </summary>
            public bool MB204 { get { return this.MB204_Obj.Value; } set { this.MB204_Obj.Value = value; } }
            public OutSWPort<bool> MB204_Obj { get; }

            /// <summary>
            /// Bool wrapper 206 of 256; stores nothing itself.
            /// </summary>
            public bool MB205 { get { return this.MB205_Obj.Value; } set { this.MB205_Obj.Value = value; } }
            public OutSWPort<bool> MB205_Obj { get; }

            /// <summary>
            /// Bool wrapper 207 of 256; stores nothing itself.
            /// </summary>
            public bool MB206 { get { return this.MB206_Obj.Value; } set { this.MB206_Obj.Value = value; } }
            public OutSWPort<bool> MB206_Obj { get; }

            /// <summary>
            /// Bool wrapper 208 of 256; stores nothing itself.
            /// </summary>
            public bool MB207 { get { return this.MB207_Obj.Value; } set { this.MB207_Obj.Value = value; } }
            public OutSWPort<bool> MB207_Obj { get; }

            /// <summary>
            /// Bool wrapper 209 of 256; stores nothing itself.
            /// </summary>
            public bool MB208 { get { return this.MB208_Obj.Value; } set { this.MB208_Obj.Value = value; } }
            public OutSWPort<bool> MB208_Obj { get; }

            /// <summary>
            /// Bool wrapper 210 of 256; stores nothing itself.
            /// </summary>
            public bool MB209 { get { return this.MB209_Obj.Value; } set { this.MB209_Obj.Value = value; } }
            public OutSWPort<bool> MB209_Obj { get; }

            /// <summary>
            /// Bool wrapper 211 of 256; stores nothing itself.
            /// </summary>
            public bool MB210 { get { return this.MB210_Obj.Value; } set { this.MB210_Obj.Value = value; } }
            public OutSWPort<bool> MB210_Obj { get; }

            /// <summary>
            /// Bool wrapper 212 of 256; stores nothing itself.
            /// </summary>
            public bool MB211 { get { return this.MB211_Obj.Value; } set { this.MB211_Obj.Value = value; } }
            public OutSWPort<bool> MB211_Obj { get; }

            /// <summary>
            /// Bool wrapper 213 of 256; stores nothing itself.
            /// </summary>
            public bool MB212 { get { return this.MB212_Obj.Value; } set { this.MB212_Obj.Value = value; } }
            public OutSWPort<bool> MB212_Obj { get; }

            /// <summary>
            /// Bool wrapper 214 of 256; stores nothing itself.
            /// </summary>
            public bool MB213 { get { return this.MB213_Obj.Value; } set { this.MB213_Obj.Value = value; } }
            public OutSWPort<bool> MB213_Obj { get; }

            /// <summary>
            /// Bool wrapper 215 of 256; stores nothing itself.
            /// </summary>
            public bool MB214 { get { return this.MB214_Obj.Value; } set { this.MB214_Obj.Value = value; } }
            public OutSWPort<bool> MB214_Obj { get; }

            /// <summary>
            /// Bool wrapper 216 of 256; stores nothing itself.
            /// </summary>
            public bool MB215 { get { return this.MB215_Obj.Value; } set { this.MB215_Obj.Value = value; } }
            public OutSWPort<bool> MB215_Obj { get; }

            /// <summary>
            /// Bool wrapper 217 of 256; stores nothing itself.
            /// </summary>
            public bool MB216 { get { return this.MB216_Obj.Value; } set { this.MB216_Obj.Value = value; } }
            public OutSWPort<bool> MB216_Obj { get; }

            /// <summary>
            /// Bool wrapper 218 of 256; stores nothing itself.
            /// </summary>
            public bool MB217 { get { return this.MB217_Obj.Value; } set { this.MB217_Obj.Value = value; } }
            public OutSWPort<bool> MB217_Obj { get; }

            /// <summary>
            /// Bool wrapper 219 of 256; stores nothing itself.
            /// </summary>
            public bool MB218 { get { return this.MB218_Obj.Value; } set { this.MB218_Obj.Value = value; } }
            public OutSWPort<bool> MB218_Obj { get; }

            /// <summary>
            /// Bool wrapper 220 of 256; stores nothing itself.
            /// </summary>
            public bool MB219 { get { return this.MB219_Obj.Value; } set { this.MB219_Obj.Value = value; } }
            public OutSWPort<bool> MB219_Obj { get; }

            /// <summary>
            /// Bool wrapper 221 of 256; stores nothing itself.
            /// </summary>
            public bool MB220 { get { return this.MB220_Obj.Value; } set { this.MB220_Obj.Value = value; } }
            public OutSWPort<bool> MB220_Obj { get; }

            /// <summary>
            /// Bool wrapper 222 of 256; stores nothing itself.
            /// </summary>
            public bool MB221 { get { return this.MB221_Obj.Value; } set { this.MB221_Obj.Value = value; } }
            public OutSWPort<bool> MB221_Obj { get; }

            /// <summary>
            /// Bool wrapper 223 of 256; stores nothing itself.
            /// </summary>
            public bool MB222 { get { return this.MB222_Obj.Value; } set { this.MB222_Obj.Value = value; } }
            public OutSWPort<bool> MB222_Obj { get; }

            /// <summary>
            /// Bool wrapper 224 of 256; stores nothing itself.
            /// </summary>
            public bool MB223 { get { return this.MB223_Obj.Value; } set { this.MB223_Obj.Value = value; } }
            public OutSWPort<bool> MB223_Obj { get; }

            /// <summary>
            /// Bool wrapper 225 of 256; stores nothing itself.
            /// </summary>
            public bool MB224 { get { return this.MB224_Obj.Value; } set { this.MB224_Obj.Value = value; } }
            public OutSWPort<bool> MB224_Obj { get; }

            /// <summary>
            /// Bool wrapper 226 of 256; stores nothing itself.
            /// </summary>
            public bool MB225 { get { return this.MB225_Obj.Value; } set { this.MB225_Obj.Value = value; } }
            public OutSWPort<bool> MB225_Obj { get; }

            /// <summary>
            /// Bool wrapper 227 of 256; stores nothing itself.
            /// </summary>
            public bool MB226 { get { return this.MB226_Obj.Value; } set { this.MB226_Obj.Value = value; } }
            public OutSWPort<bool> MB226_Obj { get; }

            /// <summary>
            /// Bool wrapper 228 of 256; stores nothing itself.
            /// </summary>
            public bool MB227 { get { return this.MB227_Obj.Value; } set { this.MB227_Obj.Value = value; } }
            public OutSWPort<bool> MB227_Obj { get; }

            /// <summary>
            /// Bool wrapper 229 of 256; stores nothing itself.
            /// </summary>
            public bool MB228 { get { return this.MB228_Obj.Value; } set { this.MB228_Obj.Value = value; } }
            public OutSWPort<bool> MB228_Obj { get; }

            /// <summary>
            /// Bool wrapper 230 of 256; stores nothing itself.
            /// </summary>
            public bool MB229 { get { return this.MB229_Obj.Value; } set { this.MB229_Obj.Value = value; } }
            public OutSWPort<bool> MB229_Obj { get; }

            /// <summary>
            /// Bool wrapper 231 of 256; stores nothing itself.
            /// </summary>
            public bool MB230 { get { return this.MB230_Obj.Value; } set { this.MB230_Obj.Value = value; } }
            public OutSWPort<bool> MB230_Obj { get; }

            /// <summary>
            /// Bool wrapper 232 of 256; stores nothing itself.
            /// </summary>
            public bool MB231 { get { return this.MB231_Obj.Value; } set { this.MB231_Obj.Value = value; } }
            public OutSWPort<bool> MB231_Obj { get; }

            /// <summary>
            /// Bool wrapper 233 of 256; stores nothing itself.
            /// </summary>
            public bool MB232 { get { return this.MB232_Obj.Value; } set { this.MB232_Obj.Value = value; } }
            public OutSWPort<bool> MB232_Obj { get; }

            /// <summary>
            /// Bool wrapper 234 of 256; stores nothing itself.
            /// </summary>
            public bool MB233 { get { return this.MB233_Obj.Value; } set { this.MB233_Obj.Value = value; } }
            public OutSWPort<bool> MB233_Obj { get; }

            /// <summary>
            /// Bool wrapper 235 of 256; stores nothing itself.
            /// </summary>
            public bool MB234 { get { return this.MB234_Obj.Value; } set { this.MB234_Obj.Value = value; } }
            public OutSWPort<bool> MB234_Obj { get; }

            /// <summary>
            /// Bool wrapper 236 of 256; stores nothing itself.
            /// </summary>
            public bool MB235 { get { return this.MB235_Obj.Value; } set { this.MB235_Obj.Value = value; } }
            public OutSWPort<bool> MB235_Obj { get; }

            /// <summary>
            /// Bool wrapper 237 of 256; stores nothing itself.
            /// </summary>
            public bool MB236 { get { return this.MB236_Obj.Value; } set { this.MB236_Obj.Value = value; } }
            public OutSWPort<bool> MB236_Obj { get; }

            /// <summary>
            /// Bool wrapper 238 of 256; stores nothing itself.
            /// </summary>
            public bool MB237 { get { return this.MB237_Obj.Value; } set { this.MB237_Obj.Value = value; } }
            public OutSWPort<bool> MB237_Obj { get; }

            /// <summary>
            /// Bool wrapper 239 of 256; stores nothing itself.
            /// </summary>
            public bool MB238 { get { return this.MB238_Obj.Value; } set { this.MB238_Obj.Value = value; } }
            public OutSWPort<bool> MB238_Obj { get; }

            /// <summary>
            /// Bool wrapper 240 of 256; stores nothing itself.
            /// </summary>
            public bool MB239 { get { return this.MB239_Obj.Value; } set { this.MB239_Obj.Value = value; } }
            public OutSWPort<bool> MB239_Obj { get; }

            /// <summary>
            /// Bool wrapper 241 of 256; stores nothing itself.
            /// </summary>
            public bool MB240 { get { return this.MB240_Obj.Value; } set { this.MB240_Obj.Value = value; } }
            public OutSWPort<bool> MB240_Obj { get; }

            /// <summary>
            /// Bool wrapper 242 of 256; stores nothing itself.
            /// </summary>
            public bool MB241 { get { return this.MB241_Obj.Value; } set { this.MB241_Obj.Value = value; } }
            public OutSWPort<bool> MB241_Obj { get; }

            /// <summary>
            /// Bool wrapper 243 of 256; stores nothing itself.
            /// </summary>
            public bool MB242 { get { return this.MB242_Obj.Value; } set { this.MB242_Obj.Value = value; } }
            public OutSWPort<bool> MB242_Obj { get; }

            /// <summary>
            /// Bool wrapper 244 of 256; stores nothing itself.
            /// </summary>
            public bool MB243 { get { return this.MB243_Obj.Value; } set { this.MB243_Obj.Value = value; } }
            public OutSWPort<bool> MB243_Obj { get; }

            /// <summary>
            /// Bool wrapper 245 of 256; stores nothing itself.
            /// </summary>
            public bool MB244 { get { return this.MB244_Obj.Value; } set { this.MB244_Obj.Value = value; } }
            public OutSWPort<bool> MB244_Obj { get; }

            /// <summary>
            /// Bool wrapper 246 of 256; stores nothing itself.
            /// </summary>
            public bool MB245 { get { return this.MB245_Obj.Value; } set { this.MB245_Obj.Value = value; } }
            public OutSWPort<bool> MB245_Obj { get; }

            /// <summary>
            /// Bool wrapper 247 of 256; stores nothing itself.
            /// </summary>
            public bool MB246 { get { return this.MB246_Obj.Value; } set { this.MB246_Obj.Value = value; } }
            public OutSWPort<bool> MB246_Obj { get; }

            /// <summary>
            /// Bool wrapper 248 of 256; stores nothing itself.
            /// </summary>
            public bool MB247 { get { return this.MB247_Obj.Value; } set { this.MB247_Obj.Value = value; } }
            public OutSWPort<bool> MB247_Obj { get; }

            /// <summary>
            /// Bool wrapper 249 of 256; stores nothing itself.
            /// </summary>
            public bool MB248 { get { return this.MB248_Obj.Value; } set { this.MB248_Obj.Value = value; } }
            public OutSWPort<bool> MB248_Obj { get; }

            /// <summary>
            /// Bool wrapper 250 of 256; stores nothing itself.
            /// </summary>
            public bool MB249 { get { return this.MB249_Obj.Value; } set { this.MB249_Obj.Value = value; } }
            public OutSWPort<bool> MB249_Obj { get; }

            /// <summary>
            /// Bool wrapper 251 of 256; stores nothing itself.
            /// </summary>
            public bool MB250 { get { return this.MB250_Obj.Value; } set { this.MB250_Obj.Value = value; } }
            public OutSWPort<bool> MB250_Obj { get; }

            /// <summary>
            /// Bool wrapper 252 of 256; stores nothing itself.
            /// </summary>
            public bool MB251 { get { return this.MB251_Obj.Value; } set { this.MB251_Obj.Value = value; } }
            public OutSWPort<bool> MB251_Obj { get; }

            /// <summary>
            /// Bool wrapper 253 of 256; stores nothing itself.
            /// </summary>
            public bool MB252 { get { return this.MB252_Obj.Value; } set { this.MB252_Obj.Value = value; } }
            public OutSWPort<bool> MB252_Obj { get; }

            /// <summary>
            /// Bool wrapper 254 of 256; stores nothing itself.
            /// </summary>
            public bool MB253 { get { return this.MB253_Obj.Value; } set { this.MB253_Obj.Value = value; } }
            public OutSWPort<bool> MB253_Obj { get; }

            /// <summary>
            /// Bool wrapper 255 of 256; stores nothing itself.
            /// </summary>
            public bool MB254 { get { return this.MB254_Obj.Value; } set { this.MB254_Obj.Value = value; } }
            public OutSWPort<bool> MB254_Obj { get; }

            /// <summary>
            /// Bool wrapper 256 of 256, the last of the bool group; after it come the 256 double
            /// wrappers.
            /// </summary>
            public bool MB255 { get { return this.MB255_Obj.Value; } set { this.MB255_Obj.Value = value; } }
            public OutSWPort<bool> MB255_Obj { get; }

            /// <summary>
            /// Double wrapper 1 of 256, with wrappers counted from 1 by position. It has the same
            /// pass-through shape as the bool group, so each get reads MA000_Obj.Value again and
            /// each set writes straight to it.
            /// </summary>
            public double MA000 { get { return this.MA000_Obj.Value; } set { this.MA000_Obj.Value = value; } }
            /// <summary>
            /// Get-only, so it is set only during construction; if it were null, both MA000
            /// accessors would throw NullReferenceException.
            /// </summary>
            public OutSWPort<double> MA000_Obj { get; }

            /// <summary>
            /// Double wrapper 2 of 256; stores nothing itself.
            /// </summary>
            public double MA001 { get { return this.MA001_Obj.Value; } set { this.MA001_Obj.Value = value; } }
            public OutSWPort<double> MA001_Obj { get; }

            /// <summary>
            /// Double wrapper 3 of 256; stores nothing itself.
            /// </summary>
            public double MA002 { get { return this.MA002_Obj.Value; } set { this.MA002_Obj.Value = value; } }
            public OutSWPort<double> MA002_Obj { get; }

            /// <summary>
            /// Double wrapper 4 of 256; stores nothing itself.
            /// </summary>
            public double MA003 { get { return this.MA003_Obj.Value; } set { this.MA003_Obj.Value = value; } }
            public OutSWPort<double> MA003_Obj { get; }

            /// <summary>
            /// Double wrapper 5 of 256; stores nothing itself.
            /// </summary>
            public double MA004 { get { return this.MA004_Obj.Value; } set { this.MA004_Obj.Value = value; } }
            public OutSWPort<double> MA004_Obj { get; }

            /// <summary>
            /// Double wrapper 6 of 256; stores nothing itself.
            /// </summary>
            public double MA005 { get { return this.MA005_Obj.Value; } set { this.MA005_Obj.Value = value; } }
            public OutSWPort<double> MA005_Obj { get; }

            /// <summary>
            /// Double wrapper 7 of 256; stores nothing itself.
            /// </summary>
            public double MA006 { get { return this.MA006_Obj.Value; } set { this.MA006_Obj.Value = value; } }
            public OutSWPort<double> MA006_Obj { get; }

            /// <summary>
            /// Double wrapper 8 of 256; stores nothing itself.
            /// </summary>
            public double MA007 { get { return this.MA007_Obj.Value; } set { this.MA007_Obj.Value = value; } }
            public OutSWPort<double> MA007_Obj { get; }

            /// <summary>
            /// Double wrapper 9 of 256; stores nothing itself.
            /// </summary>
            public double MA008 { get { return this.MA008_Obj.Value; } set { this.MA008_Obj.Value = value; } }
            public OutSWPort<double> MA008_Obj { get; }

            /// <summary>
            /// Double wrapper 10 of 256; stores nothing itself.
            /// </summary>
            public double MA009 { get { return this.MA009_Obj.Value; } set { this.MA009_Obj.Value = value; } }
            public OutSWPort<double> MA009_Obj { get; }

            /// <summary>
            /// Double wrapper 11 of 256; stores nothing itself.
            /// </summary>
            public double MA010 { get { return this.MA010_Obj.Value; } set { this.MA010_Obj.Value = value; } }
            public OutSWPort<double> MA010_Obj { get; }

            /// <summary>
            /// Double wrapper 12 of 256; stores nothing itself.
            /// </summary>
            public double MA011 { get { return this.MA011_Obj.Value; } set { this.MA011_Obj.Value = value; } }
            public OutSWPort<double> MA011_Obj { get; }

            /// <summary>
            /// Double wrapper 13 of 256; stores nothing itself.
            /// </summary>
            public double MA012 { get { return this.MA012_Obj.Value; } set { this.MA012_Obj.Value = value; } }
            public OutSWPort<double> MA012_Obj { get; }

            /// <summary>
            /// Double wrapper 14 of 256; stores nothing itself.
            /// </summary>
            public double MA013 { get { return this.MA013_Obj.Value; } set { this.MA013_Obj.Value = value; } }
            public OutSWPort<double> MA013_Obj { get; }

            /// <summary>
            /// Double wrapper 15 of 256; stores nothing itself.
            /// </summary>
            public double MA014 { get { return this.MA014_Obj.Value; } set { this.MA014_Obj.Value = value; } }
            public OutSWPort<double> MA014_Obj { get; }

            /// <summary>
            /// Double wrapper 16 of 256; stores nothing itself.
            /// </summary>
            public double MA015 { get { return this.MA015_Obj.Value; } set { this.MA015_Obj.Value = value; } }
            public OutSWPort<double> MA015_Obj { get; }

            /// <summary>
            /// Double wrapper 17 of 256; stores nothing itself.
            /// </summary>
            public double MA016 { get { return this.MA016_Obj.Value; } set { this.MA016_Obj.Value = value; } }
            public OutSWPort<double> MA016_Obj { get; }

            /// <summary>
            /// Double wrapper 18 of 256; stores nothing itself.
            /// </summary>
            public double MA017 { get { return this.MA017_Obj.Value; } set { this.MA017_Obj.Value = value; } }
            public OutSWPort<double> MA017_Obj { get; }

            /// <summary>
            /// Double wrapper 19 of 256; stores nothing itself.
            /// </summary>
            public double MA018 { get { return this.MA018_Obj.Value; } set { this.MA018_Obj.Value = value; } }
            public OutSWPort<double> MA018_Obj { get; }

            /// <summary>
            /// Double wrapper 20 of 256; stores nothing itself.
            /// </summary>
            public double MA019 { get { return this.MA019_Obj.Value; } set { this.MA019_Obj.Value = value; } }
            public OutSWPort<double> MA019_Obj { get; }

            /// <summary>
            /// Double wrapper 21 of 256; stores nothing itself.
            /// </summary>
            public double MA020 { get { return this.MA020_Obj.Value; } set { this.MA020_Obj.Value = value; } }
            public OutSWPort<double> MA020_Obj { get; }

            /// <summary>
            /// Double wrapper 22 of 256; stores nothing itself.
            /// </summary>
            public double MA021 { get { return this.MA021_Obj.Value; } set { this.MA021_Obj.Value = value; } }
            public OutSWPort<double> MA021_Obj { get; }

            /// <summary>
            /// Double wrapper 23 of 256; stores nothing itself.
            /// </summary>
            public double MA022 { get { return this.MA022_Obj.Value; } set { this.MA022_Obj.Value = value; } }
            public OutSWPort<double> MA022_Obj { get; }

            /// <summary>
            /// Double wrapper 24 of 256; stores nothing itself.
            /// </summary>
            public double MA023 { get { return this.MA023_Obj.Value; } set { this.MA023_Obj.Value = value; } }
            public OutSWPort<double> MA023_Obj { get; }

            /// <summary>
            /// Double wrapper 25 of 256; stores nothing itself.
            /// </summary>
            public double MA024 { get { return this.MA024_Obj.Value; } set { this.MA024_Obj.Value = value; } }
            public OutSWPort<double> MA024_Obj { get; }

            /// <summary>
            /// Double wrapper 26 of 256; stores nothing itself.
            /// </summary>
            public double MA025 { get { return this.MA025_Obj.Value; } set { this.MA025_Obj.Value = value; } }
            public OutSWPort<double> MA025_Obj { get; }

            /// <summary>
            /// Double wrapper 27 of 256; stores nothing itself.
            /// </summary>
            public double MA026 { get { return this.MA026_Obj.Value; } set { this.MA026_Obj.Value = value; } }
            public OutSWPort<double> MA026_Obj { get; }

            /// <summary>
            /// Double wrapper 28 of 256; stores nothing itself.
            /// </summary>
            public double MA027 { get { return this.MA027_Obj.Value; } set { this.MA027_Obj.Value = value; } }
            public OutSWPort<double> MA027_Obj { get; }

            /// <summary>
            /// Double wrapper 29 of 256; stores nothing itself.
            /// </summary>
            public double MA028 { get { return this.MA028_Obj.Value; } set { this.MA028_Obj.Value = value; } }
            public OutSWPort<double> MA028_Obj { get; }

            /// <summary>
            /// Double wrapper 30 of 256; stores nothing itself.
            /// </summary>
            public double MA029 { get { return this.MA029_Obj.Value; } set { this.MA029_Obj.Value = value; } }
            public OutSWPort<double> MA029_Obj { get; }

            /// <summary>
            /// Double wrapper 31 of 256; stores nothing itself.
            /// </summary>
            public double MA030 { get { return this.MA030_Obj.Value; } set { this.MA030_Obj.Value = value; } }
            public OutSWPort<double> MA030_Obj { get; }

            /// <summary>
            /// Double wrapper 32 of 256; stores nothing itself.
            /// </summary>
            public double MA031 { get { return this.MA031_Obj.Value; } set { this.MA031_Obj.Value = value; } }
            public OutSWPort<double> MA031_Obj { get; }

            /// <summary>
            /// Double wrapper 33 of 256; stores nothing itself.
            /// </summary>
            public double MA032 { get { return this.MA032_Obj.Value; } set { this.MA032_Obj.Value = value; } }
            public OutSWPort<double> MA032_Obj { get; }

            /// <summary>
            /// Double wrapper 34 of 256; stores nothing itself.
            /// </summary>
            public double MA033 { get { return this.MA033_Obj.Value; } set { this.MA033_Obj.Value = value; } }
            public OutSWPort<double> MA033_Obj { get; }

            /// <summary>
            /// Double wrapper 35 of 256; stores nothing itself.
            /// </summary>
            public double MA034 { get { return this.MA034_Obj.Value; } set { this.MA034_Obj.Value = value; } }
            public OutSWPort<double> MA034_Obj { get; }

            /// <summary>
            /// Double wrapper 36 of 256; stores nothing itself.
            /// </summary>
            public double MA035 { get { return this.MA035_Obj.Value; } set { this.MA035_Obj.Value = value; } }
            public OutSWPort<double> MA035_Obj { get; }

            /// <summary>
            /// Double wrapper 37 of 256; stores nothing itself.
            /// </summary>
            public double MA036 { get { return this.MA036_Obj.Value; } set { this.MA036_Obj.Value = value; } }
            public OutSWPort<double> MA036_Obj { get; }

            /// <summary>
            /// Double wrapper 38 of 256; stores nothing itself.
            /// </summary>
            public double MA037 { get { return this.MA037_Obj.Value; } set { this.MA037_Obj.Value = value; } }
            public OutSWPort<double> MA037_Obj { get; }

            /// <summary>
            /// Double wrapper 39 of 256; stores nothing itself.
            /// </summary>
            public double MA038 { get { return this.MA038_Obj.Value; } set { this.MA038_Obj.Value = value; } }
            public OutSWPort<double> MA038_Obj { get; }

            /// <summary>
            /// Double wrapper 40 of 256; stores nothing itself.
            /// </summary>
            public double MA039 { get { return this.MA039_Obj.Value; } set { this.MA039_Obj.Value = value; } }
            public OutSWPort<double> MA039_Obj { get; }

            /// <summary>
            /// Double wrapper 41 of 256; stores nothing itself.
            /// </summary>
            public double MA040 { get { return this.MA040_Obj.Value; } set { this.MA040_Obj.Value = value; } }
            public OutSWPort<double> MA040_Obj { get; }

            /// <summary>
            /// Double wrapper 42 of 256; stores nothing itself.
            /// </summary>
            public double MA041 { get { return this.MA041_Obj.Value; } set { this.MA041_Obj.Value = value; } }
            public OutSWPort<double> MA041_Obj { get; }

            /// <summary>
            /// Double wrapper 43 of 256; stores nothing itself.
            /// </summary>
            public double MA042 { get { return this.MA042_Obj.Value; } set { this.MA042_Obj.Value = value; } }
            public OutSWPort<double> MA042_Obj { get; }

            /// <summary>
            /// Double wrapper 44 of 256; stores nothing itself.
            /// </summary>
            public double MA043 { get { return this.MA043_Obj.Value; } set { this.MA043_Obj.Value = value; } }
            public OutSWPort<double> MA043_Obj { get; }

            /// <summary>
            /// Double wrapper 45 of 256; stores nothing itself.
            /// </summary>
            public double MA044 { get { return this.MA044_Obj.Value; } set { this.MA044_Obj.Value = value; } }
            public OutSWPort<double> MA044_Obj { get; }

            /// <summary>
            /// Double wrapper 46 of 256; stores nothing itself.
            /// </summary>
            public double MA045 { get { return this.MA045_Obj.Value; } set { this.MA045_Obj.Value = value; } }
            public OutSWPort<double> MA045_Obj { get; }

            /// <summary>
            /// Double wrapper 47 of 256; stores nothing itself.
            /// </summary>
            public double MA046 { get { return this.MA046_Obj.Value; } set { this.MA046_Obj.Value = value; } }
            public OutSWPort<double> MA046_Obj { get; }

            /// <summary>
            /// Double wrapper 48 of 256; stores nothing itself.
            /// </summary>
            public double MA047 { get { return this.MA047_Obj.Value; } set { this.MA047_Obj.Value = value; } }
            public OutSWPort<double> MA047_Obj { get; }

            /// <summary>
            /// Double wrapper 49 of 256; stores nothing itself.
            /// </summary>
            public double MA048 { get { return this.MA048_Obj.Value; } set { this.MA048_Obj.Value = value; } }
            public OutSWPort<double> MA048_Obj { get; }

            /// <summary>
            /// Double wrapper 50 of 256; stores nothing itself.
            /// </summary>
            public double MA049 { get { return this.MA049_Obj.Value; } set { this.MA049_Obj.Value = value; } }
            public OutSWPort<double> MA049_Obj { get; }

            /// <summary>
            /// Double wrapper 51 of 256; stores nothing itself.
            /// </summary>
            public double MA050 { get { return this.MA050_Obj.Value; } set { this.MA050_Obj.Value = value; } }
            public OutSWPort<double> MA050_Obj { get; }

            /// <summary>
            /// Double wrapper 52 of 256; stores nothing itself.
            /// </summary>
            public double MA051 { get { return this.MA051_Obj.Value; } set { this.MA051_Obj.Value = value; } }
            public OutSWPort<double> MA051_Obj { get; }

            /// <summary>
            /// Double wrapper 53 of 256; stores nothing itself.
            /// </summary>
            public double MA052 { get { return this.MA052_Obj.Value; } set { this.MA052_Obj.Value = value; } }
            public OutSWPort<double> MA052_Obj { get; }

            /// <summary>
            /// Double wrapper 54 of 256; stores nothing itself.
            /// </summary>
            public double MA053 { get { return this.MA053_Obj.Value; } set { this.MA053_Obj.Value = value; } }
            public OutSWPort<double> MA053_Obj { get; }

            /// <summary>
            /// Double wrapper 55 of 256; stores nothing itself.
            /// </summary>
            public double MA054 { get { return this.MA054_Obj.Value; } set { this.MA054_Obj.Value = value; } }
            public OutSWPort<double> MA054_Obj { get; }

            /// <summary>
            /// Double wrapper 56 of 256; stores nothing itself.
            /// </summary>
            public double MA055 { get { return this.MA055_Obj.Value; } set { this.MA055_Obj.Value = value; } }
            public OutSWPort<double> MA055_Obj { get; }

            /// <summary>
            /// Double wrapper 57 of 256; stores nothing itself.
            /// </summary>
            public double MA056 { get { return this.MA056_Obj.Value; } set { this.MA056_Obj.Value = value; } }
            public OutSWPort<double> MA056_Obj { get; }

            /// <summary>
            /// Double wrapper 58 of 256; stores nothing itself.
            /// </summary>
            public double MA057 { get { return this.MA057_Obj.Value; } set { this.MA057_Obj.Value = value; } }
            public OutSWPort<double> MA057_Obj { get; }

            /// <summary>
            /// Double wrapper 59 of 256; stores nothing itself.
            /// </summary>
            public double MA058 { get { return this.MA058_Obj.Value; } set { this.MA058_Obj.Value = value; } }
            public OutSWPort<double> MA058_Obj { get; }

            /// <summary>
            /// Double wrapper 60 of 256; stores nothing itself.
            /// </summary>
            public double MA059 { get { return this.MA059_Obj.Value; } set { this.MA059_Obj.Value = value; } }
            public OutSWPort<double> MA059_Obj { get; }

            /// <summary>
            /// Double wrapper 61 of 256; stores nothing itself.
            /// </summary>
            public double MA060 { get { return this.MA060_Obj.Value; } set { this.MA060_Obj.Value = value; } }
            public OutSWPort<double> MA060_Obj { get; }

            /// <summary>
            /// Double wrapper 62 of 256; stores nothing itself.
            /// </summary>
            public double MA061 { get { return this.MA061_Obj.Value; } set { this.MA061_Obj.Value = value; } }
            public OutSWPort<double> MA061_Obj { get; }

            /// <summary>
            /// Double wrapper 63 of 256; stores nothing itself.
            /// </summary>
            public double MA062 { get { return this.MA062_Obj.Value; } set { this.MA062_Obj.Value = value; } }
            public OutSWPort<double> MA062_Obj { get; }

            /// <summary>
            /// Double wrapper 64 of 256; stores nothing itself.
            /// </summary>
            public double MA063 { get { return this.MA063_Obj.Value; } set { this.MA063_Obj.Value = value; } }
            public OutSWPort<double> MA063_Obj { get; }

            /// <summary>
            /// Double wrapper 65 of 256; stores nothing itself.
            /// </summary>
            public double MA064 { get { return this.MA064_Obj.Value; } set { this.MA064_Obj.Value = value; } }
            public OutSWPort<double> MA064_Obj { get; }

            /// <summary>
            /// Double wrapper 66 of 256; stores nothing itself.
            /// </summary>
            public double MA065 { get { return this.MA065_Obj.Value; } set { this.MA065_Obj.Value = value; } }
            public OutSWPort<double> MA065_Obj { get; }

            /// <summary>
            /// Double wrapper 67 of 256; stores nothing itself.
            /// </summary>
            public double MA066 { get { return this.MA066_Obj.Value; } set { this.MA066_Obj.Value = value; } }
            public OutSWPort<double> MA066_Obj { get; }

            /// <summary>
            /// Double wrapper 68 of 256; stores nothing itself.
            /// </summary>
            public double MA067 { get { return this.MA067_Obj.Value; } set { this.MA067_Obj.Value = value; } }
            public OutSWPort<double> MA067_Obj { get; }

            /// <summary>
            /// Double wrapper 69 of 256; stores nothing itself.
            /// </summary>
            public double MA068 { get { return this.MA068_Obj.Value; } set { this.MA068_Obj.Value = value; } }
            public OutSWPort<double> MA068_Obj { get; }

            /// <summary>
            /// Double wrapper 70 of 256; stores nothing itself.
            /// </summary>
            public double MA069 { get { return this.MA069_Obj.Value; } set { this.MA069_Obj.Value = value; } }
            public OutSWPort<double> MA069_Obj { get; }

            /// <summary>
            /// Double wrapper 71 of 256; stores nothing itself.
            /// </summary>
            public double MA070 { get { return this.MA070_Obj.Value; } set { this.MA070_Obj.Value = value; } }
            public OutSWPort<double> MA070_Obj { get; }

            /// <summary>
            /// Double wrapper 72 of 256; stores nothing itself.
            /// </summary>
            public double MA071 { get { return this.MA071_Obj.Value; } set { this.MA071_Obj.Value = value; } }
            public OutSWPort<double> MA071_Obj { get; }

            /// <summary>
            /// Double wrapper 73 of 256; stores nothing itself.
            /// </summary>
            public double MA072 { get { return this.MA072_Obj.Value; } set { this.MA072_Obj.Value = value; } }
            public OutSWPort<double> MA072_Obj { get; }

            /// <summary>
            /// Double wrapper 74 of 256; stores nothing itself.
            /// </summary>
            public double MA073 { get { return this.MA073_Obj.Value; } set { this.MA073_Obj.Value = value; } }
            public OutSWPort<double> MA073_Obj { get; }

            /// <summary>
            /// Double wrapper 75 of 256; stores nothing itself.
            /// </summary>
            public double MA074 { get { return this.MA074_Obj.Value; } set { this.MA074_Obj.Value = value; } }
            public OutSWPort<double> MA074_Obj { get; }

            /// <summary>
            /// Double wrapper 76 of 256; stores nothing itself.
            /// </summary>
            public double MA075 { get { return this.MA075_Obj.Value; } set { this.MA075_Obj.Value = value; } }
            public OutSWPort<double> MA075_Obj { get; }

            /// <summary>
            /// Double wrapper 77 of 256; stores nothing itself.
            /// </summary>
            public double MA076 { get { return this.MA076_Obj.Value; } set { this.MA076_Obj.Value = value; } }
            public OutSWPort<double> MA076_Obj { get; }

            /// <summary>
            /// Double wrapper 78 of 256; stores nothing itself.
            /// </summary>
            public double MA077 { get { return this.MA077_Obj.Value; } set { this.MA077_Obj.Value = value; } }
            public OutSWPort<double> MA077_Obj { get; }

            /// <summary>
            /// Double wrapper 79 of 256; stores nothing itself.
            /// </summary>
            public double MA078 { get { return this.MA078_Obj.Value; } set { this.MA078_Obj.Value = value; } }
            public OutSWPort<double> MA078_Obj { get; }

            /// <summary>
            /// Double wrapper 80 of 256; stores nothing itself.
            /// </summary>
            public double MA079 { get { return this.MA079_Obj.Value; } set { this.MA079_Obj.Value = value; } }
            public OutSWPort<double> MA079_Obj { get; }

            /// <summary>
            /// Double wrapper 81 of 256; stores nothing itself.
            /// </summary>
            public double MA080 { get { return this.MA080_Obj.Value; } set { this.MA080_Obj.Value = value; } }
            public OutSWPort<double> MA080_Obj { get; }

            /// <summary>
            /// Double wrapper 82 of 256; stores nothing itself.
            /// </summary>
            public double MA081 { get { return this.MA081_Obj.Value; } set { this.MA081_Obj.Value = value; } }
            public OutSWPort<double> MA081_Obj { get; }

            /// <summary>
            /// Double wrapper 83 of 256; stores nothing itself.
            /// </summary>
            public double MA082 { get { return this.MA082_Obj.Value; } set { this.MA082_Obj.Value = value; } }
            public OutSWPort<double> MA082_Obj { get; }

            /// <summary>
            /// Double wrapper 84 of 256; stores nothing itself.
            /// </summary>
            public double MA083 { get { return this.MA083_Obj.Value; } set { this.MA083_Obj.Value = value; } }
            public OutSWPort<double> MA083_Obj { get; }

            /// <summary>
            /// Double wrapper 85 of 256; stores nothing itself.
            /// </summary>
            public double MA084 { get { return this.MA084_Obj.Value; } set { this.MA084_Obj.Value = value; } }
            public OutSWPort<double> MA084_Obj { get; }

            /// <summary>
            /// Double wrapper 86 of 256; stores nothing itself.
            /// </summary>
            public double MA085 { get { return this.MA085_Obj.Value; } set { this.MA085_Obj.Value = value; } }
            public OutSWPort<double> MA085_Obj { get; }

            /// <summary>
            /// Double wrapper 87 of 256; stores nothing itself.
            /// </summary>
            public double MA086 { get { return this.MA086_Obj.Value; } set { this.MA086_Obj.Value = value; } }
            public OutSWPort<double> MA086_Obj { get; }

            /// <summary>
            /// Double wrapper 88 of 256; stores nothing itself.
            /// </summary>
            public double MA087 { get { return this.MA087_Obj.Value; } set { this.MA087_Obj.Value = value; } }
            public OutSWPort<double> MA087_Obj { get; }

            /// <summary>
            /// Double wrapper 89 of 256; stores nothing itself.
            /// </summary>
            public double MA088 { get { return this.MA088_Obj.Value; } set { this.MA088_Obj.Value = value; } }
            public OutSWPort<double> MA088_Obj { get; }

            /// <summary>
            /// Double wrapper 90 of 256; stores nothing itself.
            /// </summary>
            public double MA089 { get { return this.MA089_Obj.Value; } set { this.MA089_Obj.Value = value; } }
            public OutSWPort<double> MA089_Obj { get; }

            /// <summary>
            /// Double wrapper 91 of 256; stores nothing itself.
            /// </summary>
            public double MA090 { get { return this.MA090_Obj.Value; } set { this.MA090_Obj.Value = value; } }
            public OutSWPort<double> MA090_Obj { get; }

            /// <summary>
            /// Double wrapper 92 of 256; stores nothing itself.
            /// </summary>
            public double MA091 { get { return this.MA091_Obj.Value; } set { this.MA091_Obj.Value = value; } }
            public OutSWPort<double> MA091_Obj { get; }

            /// <summary>
            /// Double wrapper 93 of 256; stores nothing itself.
            /// </summary>
            public double MA092 { get { return this.MA092_Obj.Value; } set { this.MA092_Obj.Value = value; } }
            public OutSWPort<double> MA092_Obj { get; }

            /// <summary>
            /// Double wrapper 94 of 256; stores nothing itself.
            /// </summary>
            public double MA093 { get { return this.MA093_Obj.Value; } set { this.MA093_Obj.Value = value; } }
            public OutSWPort<double> MA093_Obj { get; }

            /// <summary>
            /// Double wrapper 95 of 256; stores nothing itself.
            /// </summary>
            public double MA094 { get { return this.MA094_Obj.Value; } set { this.MA094_Obj.Value = value; } }
            public OutSWPort<double> MA094_Obj { get; }

            /// <summary>
            /// Double wrapper 96 of 256; stores nothing itself.
            /// </summary>
            public double MA095 { get { return this.MA095_Obj.Value; } set { this.MA095_Obj.Value = value; } }
            public OutSWPort<double> MA095_Obj { get; }

            /// <summary>
            /// Double wrapper 97 of 256; stores nothing itself.
            /// </summary>
            public double MA096 { get { return this.MA096_Obj.Value; } set { this.MA096_Obj.Value = value; } }
            public OutSWPort<double> MA096_Obj { get; }

            /// <summary>
            /// Double wrapper 98 of 256; stores nothing itself.
            /// </summary>
            public double MA097 { get { return this.MA097_Obj.Value; } set { this.MA097_Obj.Value = value; } }
            public OutSWPort<double> MA097_Obj { get; }

            /// <summary>
            /// Double wrapper 99 of 256; stores nothing itself.
            /// </summary>
            public double MA098 { get { return this.MA098_Obj.Value; } set { this.MA098_Obj.Value = value; } }
            public OutSWPort<double> MA098_Obj { get; }

            /// <summary>
            /// Double wrapper 100 of 256; stores nothing itself.
            /// </summary>
            public double MA099 { get { return this.MA099_Obj.Value; } set { this.MA099_Obj.Value = value; } }
            public OutSWPort<double> MA099_Obj { get; }

            /// <summary>
            /// Double wrapper 101 of 256; stores nothing itself.
            /// </summary>
            public double MA100 { get { return this.MA100_Obj.Value; } set { this.MA100_Obj.Value = value; } }
            public OutSWPort<double> MA100_Obj { get; }

            
            /// <summary>
            /// Double wrapper 102 of 256; stores nothing itself.
            /// </summary>
            public double MA101 { get { return this.MA101_Obj.Value; } set { this.MA101_Obj.Value = value; } }
            public OutSWPort<double> MA101_Obj { get; }

            /// <summary>
            /// Double wrapper 103 of 256; stores nothing itself.
            /// </summary>
            public double MA102 { get { return this.MA102_Obj.Value; } set { this.MA102_Obj.Value = value; } }
            public OutSWPort<double> MA102_Obj { get; }

            /// <summary>
            /// Double wrapper 104 of 256; stores nothing itself.
            /// </summary>
            public double MA103 { get { return this.MA103_Obj.Value; } set { this.MA103_Obj.Value = value; } }
            public OutSWPort<double> MA103_Obj { get; }

            /// <summary>
            /// Double wrapper 105 of 256; stores nothing itself.
            /// </summary>
            public double MA104 { get { return this.MA104_Obj.Value; } set { this.MA104_Obj.Value = value; } }
            public OutSWPort<double> MA104_Obj { get; }

            /// <summary>
            /// Double wrapper 106 of 256; stores nothing itself.
            /// </summary>
            public double MA105 { get { return this.MA105_Obj.Value; } set { this.MA105_Obj.Value = value; } }
            public OutSWPort<double> MA105_Obj { get; }

            /// <summary>
            /// Double wrapper 107 of 256; stores nothing itself.
            /// </summary>
            public double MA106 { get { return this.MA106_Obj.Value; } set { this.MA106_Obj.Value = value; } }
            public OutSWPort<double> MA106_Obj { get; }

            /// <summary>
            /// Double wrapper 108 of 256; stores nothing itself.
            /// </summary>
            public double MA107 { get { return this.MA107_Obj.Value; } set { this.MA107_Obj.Value = value; } }
            public OutSWPort<double> MA107_Obj { get; }

            /// <summary>
            /// Double wrapper 109 of 256; stores nothing itself.
            /// </summary>
            public double MA108 { get { return this.MA108_Obj.Value; } set { this.MA108_Obj.Value = value; } }
            public OutSWPort<double> MA108_Obj { get; }

            /// <summary>
            /// Double wrapper 110 of 256; stores nothing itself.
            /// </summary>
            public double MA109 { get { return this.MA109_Obj.Value; } set { this.MA109_Obj.Value = value; } }
            public OutSWPort<double> MA109_Obj { get; }

            /// <summary>
            /// Double wrapper 111 of 256; stores nothing itself.
            /// </summary>
            public double MA110 { get { return this.MA110_Obj.Value; } set { this.MA110_Obj.Value = value; } }
            public OutSWPort<double> MA110_Obj { get; }

            /// <summary>
            /// Double wrapper 112 of 256; stores nothing itself.
            /// </summary>
            public double MA111 { get { return this.MA111_Obj.Value; } set { this.MA111_Obj.Value = value; } }
            public OutSWPort<double> MA111_Obj { get; }

            /// <summary>
            /// Double wrapper 113 of 256; stores nothing itself.
            /// </summary>
            public double MA112 { get { return this.MA112_Obj.Value; } set { this.MA112_Obj.Value = value; } }
            public OutSWPort<double> MA112_Obj { get; }

            /// <summary>
            /// Double wrapper 114 of 256; stores nothing itself.
            /// </summary>
            public double MA113 { get { return this.MA113_Obj.Value; } set { this.MA113_Obj.Value = value; } }
            public OutSWPort<double> MA113_Obj { get; }

            /// <summary>
            /// Double wrapper 115 of 256; stores nothing itself.
            /// </summary>
            public double MA114 { get { return this.MA114_Obj.Value; } set { this.MA114_Obj.Value = value; } }
            public OutSWPort<double> MA114_Obj { get; }

            /// <summary>
            /// Double wrapper 116 of 256; stores nothing itself.
            /// </summary>
            public double MA115 { get { return this.MA115_Obj.Value; } set { this.MA115_Obj.Value = value; } }
            public OutSWPort<double> MA115_Obj { get; }

            /// <summary>
            /// Double wrapper 117 of 256; stores nothing itself.
            /// </summary>
            public double MA116 { get { return this.MA116_Obj.Value; } set { this.MA116_Obj.Value = value; } }
            public OutSWPort<double> MA116_Obj { get; }

            /// <summary>
            /// Double wrapper 118 of 256; stores nothing itself.
            /// </summary>
            public double MA117 { get { return this.MA117_Obj.Value; } set { this.MA117_Obj.Value = value; } }
            public OutSWPort<double> MA117_Obj { get; }

            /// <summary>
            /// Double wrapper 119 of 256; stores nothing itself.
            /// </summary>
            public double MA118 { get { return this.MA118_Obj.Value; } set { this.MA118_Obj.Value = value; } }
            public OutSWPort<double> MA118_Obj { get; }

            /// <summary>
            /// Double wrapper 120 of 256; stores nothing itself.
            /// </summary>
            public double MA119 { get { return this.MA119_Obj.Value; } set { this.MA119_Obj.Value = value; } }
            public OutSWPort<double> MA119_Obj { get; }

            /// <summary>
            /// Double wrapper 121 of 256; stores nothing itself.
            /// </summary>
            public double MA120 { get { return this.MA120_Obj.Value; } set { this.MA120_Obj.Value = value; } }
            public OutSWPort<double> MA120_Obj { get; }

            /// <summary>
            /// Double wrapper 122 of 256; stores nothing itself.
            /// </summary>
            public double MA121 { get { return this.MA121_Obj.Value; } set { this.MA121_Obj.Value = value; } }
            public OutSWPort<double> MA121_Obj { get; }

            /// <summary>
            /// Double wrapper 123 of 256; stores nothing itself.
            /// </summary>
            public double MA122 { get { return this.MA122_Obj.Value; } set { this.MA122_Obj.Value = value; } }
            public OutSWPort<double> MA122_Obj { get; }

            /// <summary>
            /// Double wrapper 124 of 256; stores nothing itself.
            /// </summary>
            public double MA123 { get { return this.MA123_Obj.Value; } set { this.MA123_Obj.Value = value; } }
            public OutSWPort<double> MA123_Obj { get; }

            /// <summary>
            /// Double wrapper 125 of 256; stores nothing itself.
            /// </summary>
            public double MA124 { get { return this.MA124_Obj.Value; } set { this.MA124_Obj.Value = value; } }
            public OutSWPort<double> MA124_Obj { get; }

            /// <summary>
            /// Double wrapper 126 of 256; stores nothing itself.
            /// </summary>
            public double MA125 { get { return this.MA125_Obj.Value; } set { this.MA125_Obj.Value = value; } }
            public OutSWPort<double> MA125_Obj { get; }

            /// <summary>
            /// Double wrapper 127 of 256; stores nothing itself.
            /// </summary>
            public double MA126 { get { return this.MA126_Obj.Value; } set { this.MA126_Obj.Value = value; } }
            public OutSWPort<double> MA126_Obj { get; }

            /// <summary>
            /// Double wrapper 128 of 256; stores nothing itself.
            /// </summary>
            public double MA127 { get { return this.MA127_Obj.Value; } set { this.MA127_Obj.Value = value; } }
            public OutSWPort<double> MA127_Obj { get; }

            /// <summary>
            /// Double wrapper 129 of 256; stores nothing itself.
            /// </summary>
            public double MA128 { get { return this.MA128_Obj.Value; } set { this.MA128_Obj.Value = value; } }
            public OutSWPort<double> MA128_Obj { get; }

            /// <summary>
            /// Double wrapper 130 of 256; stores nothing itself.
            /// </summary>
            public double MA129 { get { return this.MA129_Obj.Value; } set { this.MA129_Obj.Value = value; } }
            public OutSWPort<double> MA129_Obj { get; }

            /// <summary>
            /// Double wrapper 131 of 256; stores nothing itself.
            /// </summary>
            public double MA130 { get { return this.MA130_Obj.Value; } set { this.MA130_Obj.Value = value; } }
            public OutSWPort<double> MA130_Obj { get; }

            /// <summary>
            /// Double wrapper 132 of 256; stores nothing itself.
            /// </summary>
            public double MA131 { get { return this.MA131_Obj.Value; } set { this.MA131_Obj.Value = value; } }
            public OutSWPort<double> MA131_Obj { get; }

            /// <summary>
            /// Double wrapper 133 of 256; stores nothing itself.
            /// </summary>
            public double MA132 { get { return this.MA132_Obj.Value; } set { this.MA132_Obj.Value = value; } }
            public OutSWPort<double> MA132_Obj { get; }

            /// <summary>
            /// Double wrapper 134 of 256; stores nothing itself.
            /// </summary>
            public double MA133 { get { return this.MA133_Obj.Value; } set { this.MA133_Obj.Value = value; } }
            public OutSWPort<double> MA133_Obj { get; }

            /// <summary>
            /// Double wrapper 135 of 256; stores nothing itself.
            /// </summary>
            public double MA134 { get { return this.MA134_Obj.Value; } set { this.MA134_Obj.Value = value; } }
            public OutSWPort<double> MA134_Obj { get; }

            /// <summary>
            /// Double wrapper 136 of 256; stores nothing itself.
            /// </summary>
            public double MA135 { get { return this.MA135_Obj.Value; } set { this.MA135_Obj.Value = value; } }
            public OutSWPort<double> MA135_Obj { get; }

            /// <summary>
            /// Double wrapper 137 of 256; stores nothing itself.
            /// </summary>
            public double MA136 { get { return this.MA136_Obj.Value; } set { this.MA136_Obj.Value = value; } }
            public OutSWPort<double> MA136_Obj { get; }

            /// <summary>
            /// Double wrapper 138 of 256; stores nothing itself.
            /// </summary>
            public double MA137 { get { return this.MA137_Obj.Value; } set { this.MA137_Obj.Value = value; } }
            public OutSWPort<double> MA137_Obj { get; }

            /// <summary>
            /// Double wrapper 139 of 256; stores nothing itself.
            /// </summary>
            public double MA138 { get { return this.MA138_Obj.Value; } set { this.MA138_Obj.Value = value; } }
            public OutSWPort<double> MA138_Obj { get; }

            /// <summary>
            /// Double wrapper 140 of 256; stores nothing itself.
            /// </summary>
            public double MA139 { get { return this.MA139_Obj.Value; } set { this.MA139_Obj.Value = value; } }
            public OutSWPort<double> MA139_Obj { get; }
        
            /// <summary>
            /// Double wrapper 141 of 256; stores nothing itself.
            /// </summary>
            public double MA140 { get { return this.MA140_Obj.Value; } set { this.MA140_Obj.Value = value; } }
            public OutSWPort<double> MA140_Obj { get; }

            /// <summary>
            /// Double wrapper 142 of 256; stores nothing itself.
            /// </summary>
            public double MA141 { get { return this.MA141_Obj.Value; } set { this.MA141_Obj.Value = value; } }
            public OutSWPort<double> MA141_Obj { get; }

            /// <summary>
            /// Double wrapper 143 of 256; stores nothing itself.
            /// </summary>
            public double MA142 { get { return this.MA142_Obj.Value; } set { this.MA142_Obj.Value = value; } }
            public OutSWPort<double> MA142_Obj { get; }

            /// <summary>
            /// Double wrapper 144 of 256; stores nothing itself.
            /// </summary>
            public double MA143 { get { return this.MA143_Obj.Value; } set { this.MA143_Obj.Value = value; } }
            public OutSWPort<double> MA143_Obj { get; }

            /// <summary>
            /// Double wrapper 145 of 256; stores nothing itself.
            /// </summary>
            public double MA144 { get { return this.MA144_Obj.Value; } set { this.MA144_Obj.Value = value; } }
            public OutSWPort<double> MA144_Obj { get; }

            /// <summary>
            /// Double wrapper 146 of 256; stores nothing itself.
            /// </summary>
            public double MA145 { get { return this.MA145_Obj.Value; } set { this.MA145_Obj.Value = value; } }
            public OutSWPort<double> MA145_Obj { get; }

            /// <summary>
            /// Double wrapper 147 of 256; stores nothing itself.
            /// </summary>
            public double MA146 { get { return this.MA146_Obj.Value; } set { this.MA146_Obj.Value = value; } }
            public OutSWPort<double> MA146_Obj { get; }

            /// <summary>
            /// Double wrapper 148 of 256; stores nothing itself.
            /// </summary>
            public double MA147 { get { return this.MA147_Obj.Value; } set { this.MA147_Obj.Value = value; } }
            public OutSWPort<double> MA147_Obj { get; }

            /// <summary>
            /// Double wrapper 149 of 256; stores nothing itself.
            /// </summary>
            public double MA148 { get { return this.MA148_Obj.Value; } set { this.MA148_Obj.Value = value; } }
            public OutSWPort<double> MA148_Obj { get; }

            /// <summary>
            /// Double wrapper 150 of 256; stores nothing itself.
            /// </summary>
            public double MA149 { get { return this.MA149_Obj.Value; } set { this.MA149_Obj.Value = value; } }
            public OutSWPort<double> MA149_Obj { get; }

            /// <summary>
            /// Double wrapper 151 of 256; stores nothing itself.
            /// </summary>
            public double MA150 { get { return this.MA150_Obj.Value; } set { this.MA150_Obj.Value = value; } }
            public OutSWPort<double> MA150_Obj { get; }

            /// <summary>
            /// Double wrapper 152 of 256; stores nothing itself.
            /// </summary>
            public double MA151 { get { return this.MA151_Obj.Value; } set { this.MA151_Obj.Value = value; } }
            public OutSWPort<double> MA151_Obj { get; }

            /// <summary>
            /// Double wrapper 153 of 256; stores nothing itself.
            /// </summary>
            public double MA152 { get { return this.MA152_Obj.Value; } set { this.MA152_Obj.Value = value; } }
            public OutSWPort<double> MA152_Obj { get; }

            /// <summary>
            /// Double wrapper 154 of 256; stores nothing itself.
            /// </summary>
            public double MA153 { get { return this.MA153_Obj.Value; } set { this.MA153_Obj.Value = value; } }
            public OutSWPort<double> MA153_Obj { get; }

            /// <summary>
            /// Double wrapper 155 of 256; stores nothing itself.
            /// </summary>
            public double MA154 { get { return this.MA154_Obj.Value; } set { this.MA154_Obj.Value = value; } }
            public OutSWPort<double> MA154_Obj { get; }

            /// <summary>
            /// Double wrapper 156 of 256; stores nothing itself.
            /// </summary>
            public double MA155 { get { return this.MA155_Obj.Value; } set { this.MA155_Obj.Value = value; } }
            public OutSWPort<double> MA155_Obj { get; }

            /// <summary>
            /// Double wrapper 157 of 256; stores nothing itself.
            /// </summary>
            public double MA156 { get { return this.MA156_Obj.Value; } set { this.MA156_Obj.Value = value; } }
            public OutSWPort<double> MA156_Obj { get; }

            /// <summary>
            /// Double wrapper 158 of 256; stores nothing itself.
            /// </summary>
            public double MA157 { get { return this.MA157_Obj.Value; } set { this.MA157_Obj.Value = value; } }
            public OutSWPort<double> MA157_Obj { get; }

            /// <summary>
            /// Double wrapper 159 of 256; stores nothing itself.
            /// </summary>
            public double MA158 { get { return this.MA158_Obj.Value; } set { this.MA158_Obj.Value = value; } }
            public OutSWPort<double> MA158_Obj { get; }

            /// <summary>
            /// Double wrapper 160 of 256; stores nothing itself.
            /// </summary>
            public double MA159 { get { return this.MA159_Obj.Value; } set { this.MA159_Obj.Value = value; } }
            public OutSWPort<double> MA159_Obj { get; }

            /// <summary>
            /// Double wrapper 161 of 256; stores nothing itself.
            /// </summary>
            public double MA160 { get { return this.MA160_Obj.Value; } set { this.MA160_Obj.Value = value; } }
            public OutSWPort<double> MA160_Obj { get; }

            /// <summary>
            /// Double wrapper 162 of 256; stores nothing itself.
            /// </summary>
            public double MA161 { get { return this.MA161_Obj.Value; } set { this.MA161_Obj.Value = value; } }
            public OutSWPort<double> MA161_Obj { get; }

            /// <summary>
            /// Double wrapper 163 of 256; stores nothing itself.
            /// </summary>
            public double MA162 { get { return this.MA162_Obj.Value; } set { this.MA162_Obj.Value = value; } }
            public OutSWPort<double> MA162_Obj { get; }

            /// <summary>
            /// Double wrapper 164 of 256; stores nothing itself.
            /// </summary>
            public double MA163 { get { return this.MA163_Obj.Value; } set { this.MA163_Obj.Value = value; } }
            public OutSWPort<double> MA163_Obj { get; }

            /// <summary>
            /// Double wrapper 165 of 256; stores nothing itself.
            /// </summary>
            public double MA164 { get { return this.MA164_Obj.Value; } set { this.MA164_Obj.Value = value; } }
            public OutSWPort<double> MA164_Obj { get; }

            /// <summary>
            /// Double wrapper 166 of 256; stores nothing itself.
            /// </summary>
            public double MA165 { get { return this.MA165_Obj.Value; } set { this.MA165_Obj.Value = value; } }
            public OutSWPort<double> MA165_Obj { get; }

            /// <summary>
            /// Double wrapper 167 of 256; stores nothing itself.
            /// </summary>
            public double MA166 { get { return this.MA166_Obj.Value; } set { this.MA166_Obj.Value = value; } }
            public OutSWPort<double> MA166_Obj { get; }

            /// <summary>
            /// Double wrapper 168 of 256; stores nothing itself.
            /// </summary>
            public double MA167 { get { return this.MA167_Obj.Value; } set { this.MA167_Obj.Value = value; } }
            public OutSWPort<double> MA167_Obj { get; }

            /// <summary>
            /// Double wrapper 169 of 256; stores nothing itself.
            /// </summary>
            public double MA168 { get { return this.MA168_Obj.Value; } set { this.MA168_Obj.Value = value; } }
            public OutSWPort<double> MA168_Obj { get; }

            /// <summary>
            /// Double wrapper 170 of 256; stores nothing itself.
            /// </summary>
            public double MA169 { get { return this.MA169_Obj.Value; } set { this.MA169_Obj.Value = value; } }
            public OutSWPort<double> MA169_Obj { get; }

            /// <summary>
            /// Double wrapper 171 of 256; stores nothing itself.
            /// </summary>
            public double MA170 { get { return this.MA170_Obj.Value; } set { this.MA170_Obj.Value = value; } }
            public OutSWPort<double> MA170_Obj { get; }

            /// <summary>
            /// Double wrapper 172 of 256; stores nothing itself.
            /// </summary>
            public double MA171 { get { return this.MA171_Obj.Value; } set { this.MA171_Obj.Value = value; } }
            public OutSWPort<double> MA171_Obj { get; }

            /// <summary>
            /// Double wrapper 173 of 256; stores nothing itself.
            /// </summary>
            public double MA172 { get { return this.MA172_Obj.Value; } set { this.MA172_Obj.Value = value; } }
            public OutSWPort<double> MA172_Obj { get; }

            /// <summary>
            /// Double wrapper 174 of 256; stores nothing itself.
            /// </summary>
            public double MA173 { get { return this.MA173_Obj.Value; } set { this.MA173_Obj.Value = value; } }
            public OutSWPort<double> MA173_Obj { get; }

            /// <summary>
            /// Double wrapper 175 of 256; stores nothing itself.
            /// </summary>
            public double MA174 { get { return this.MA174_Obj.Value; } set { this.MA174_Obj.Value = value; } }
            public OutSWPort<double> MA174_Obj { get; }

            /// <summary>
            /// Double wrapper 176 of 256; stores nothing itself.
            /// </summary>
            public double MA175 { get { return this.MA175_Obj.Value; } set { this.MA175_Obj.Value = value; } }
            public OutSWPort<double> MA175_Obj { get; }

            /// <summary>
            /// Double wrapper 177 of 256; stores nothing itself.
            /// </summary>
            public double MA176 { get { return this.MA176_Obj.Value; } set { this.MA176_Obj.Value = value; } }
            public OutSWPort<double> MA176_Obj { get; }

            /// <summary>
            /// Double wrapper 178 of 256; stores nothing itself.
            /// </summary>
            public double MA177 { get { return this.MA177_Obj.Value; } set { this.MA177_Obj.Value = value; } }
            public OutSWPort<double> MA177_Obj { get; }

            /// <summary>
            /// Double wrapper 179 of 256; stores nothing itself.
            /// </summary>
            public double MA178 { get { return this.MA178_Obj.Value; } set { this.MA178_Obj.Value = value; } }
            public OutSWPort<double> MA178_Obj { get; }

            /// <summary>
            /// Double wrapper 180 of 256; stores nothing itself.
            /// </summary>
            public double MA179 { get { return this.MA179_Obj.Value; } set { this.MA179_Obj.Value = value; } }
            public OutSWPort<double> MA179_Obj { get; }

            /// <summary>
            /// Double wrapper 181 of 256; stores nothing itself.
            /// </summary>
            public double MA180 { get { return this.MA180_Obj.Value; } set { this.MA180_Obj.Value = value; } }
            public OutSWPort<double> MA180_Obj { get; }

            /// <summary>
            /// Double wrapper 182 of 256; stores nothing itself.
            /// </summary>
            public double MA181 { get { return this.MA181_Obj.Value; } set { this.MA181_Obj.Value = value; } }
            public OutSWPort<double> MA181_Obj { get; }

            /// <summary>
            /// Double wrapper 183 of 256; stores nothing itself.
            /// </summary>
            public double MA182 { get { return this.MA182_Obj.Value; } set { this.MA182_Obj.Value = value; } }
            public OutSWPort<double> MA182_Obj { get; }

            /// <summary>
            /// Double wrapper 184 of 256; stores nothing itself.
            /// </summary>
            public double MA183 { get { return this.MA183_Obj.Value; } set { this.MA183_Obj.Value = value; } }
            public OutSWPort<double> MA183_Obj { get; }

            /// <summary>
            /// Double wrapper 185 of 256; stores nothing itself.
            /// </summary>
            public double MA184 { get { return this.MA184_Obj.Value; } set { this.MA184_Obj.Value = value; } }
            public OutSWPort<double> MA184_Obj { get; }

            /// <summary>
            /// Double wrapper 186 of 256; stores nothing itself.
            /// </summary>
            public double MA185 { get { return this.MA185_Obj.Value; } set { this.MA185_Obj.Value = value; } }
            public OutSWPort<double> MA185_Obj { get; }

            /// <summary>
            /// Double wrapper 187 of 256; stores nothing itself.
            /// </summary>
            public double MA186 { get { return this.MA186_Obj.Value; } set { this.MA186_Obj.Value = value; } }
            public OutSWPort<double> MA186_Obj { get; }

            /// <summary>
            /// Double wrapper 188 of 256; stores nothing itself.
            /// </summary>
            public double MA187 { get { return this.MA187_Obj.Value; } set { this.MA187_Obj.Value = value; } }
            public OutSWPort<double> MA187_Obj { get; }

            /// <summary>
            /// Double wrapper 189 of 256; stores nothing itself.
            /// </summary>
            public double MA188 { get { return this.MA188_Obj.Value; } set { this.MA188_Obj.Value = value; } }
            public OutSWPort<double> MA188_Obj { get; }

            /// <summary>
            /// Double wrapper 190 of 256; stores nothing itself.
            /// </summary>
            public double MA189 { get { return this.MA189_Obj.Value; } set { this.MA189_Obj.Value = value; } }
            public OutSWPort<double> MA189_Obj { get; }

            /// <summary>
            /// Double wrapper 191 of 256; stores nothing itself.
            /// </summary>
            public double MA190 { get { return this.MA190_Obj.Value; } set { this.MA190_Obj.Value = value; } }
            public OutSWPort<double> MA190_Obj { get; }

            /// <summary>
            /// Double wrapper 192 of 256; stores nothing itself.
            /// </summary>
            public double MA191 { get { return this.MA191_Obj.Value; } set { this.MA191_Obj.Value = value; } }
            public OutSWPort<double> MA191_Obj { get; }

            /// <summary>
            /// Double wrapper 193 of 256; stores nothing itself.
            /// </summary>
            public double MA192 { get { return this.MA192_Obj.Value; } set { this.MA192_Obj.Value = value; } }
            public OutSWPort<double> MA192_Obj { get; }

            /// <summary>
            /// Double wrapper 194 of 256; stores nothing itself.
            /// </summary>
            public double MA193 { get { return this.MA193_Obj.Value; } set { this.MA193_Obj.Value = value; } }
            public OutSWPort<double> MA193_Obj { get; }

            /// <summary>
            /// Double wrapper 195 of 256; stores nothing itself.
            /// </summary>
            public double MA194 { get { return this.MA194_Obj.Value; } set { this.MA194_Obj.Value = value; } }
            public OutSWPort<double> MA194_Obj { get; }

            /// <summary>
            /// Double wrapper 196 of 256; stores nothing itself.
            /// </summary>
            public double MA195 { get { return this.MA195_Obj.Value; } set { this.MA195_Obj.Value = value; } }
            public OutSWPort<double> MA195_Obj { get; }

            /// <summary>
            /// Double wrapper 197 of 256; stores nothing itself.
            /// </summary>
            public double MA196 { get { return this.MA196_Obj.Value; } set { this.MA196_Obj.Value = value; } }
            public OutSWPort<double> MA196_Obj { get; }

            /// <summary>
            /// Double wrapper 198 of 256; stores nothing itself.
            /// </summary>
            public double MA197 { get { return this.MA197_Obj.Value; } set { this.MA197_Obj.Value = value; } }
            public OutSWPort<double> MA197_Obj { get; }

            /// <summary>
            /// Double wrapper 199 of 256; stores nothing itself.
            /// </summary>
            public double MA198 { get { return this.MA198_Obj.Value; } set { this.MA198_Obj.Value = value; } }
            public OutSWPort<double> MA198_Obj { get; }

            /// <summary>
            /// Double wrapper 200 of 256; stores nothing itself.
            /// </summary>
            public double MA199 { get { return this.MA199_Obj.Value; } set { this.MA199_Obj.Value = value; } }
            public OutSWPort<double> MA199_Obj { get; }

            /// <summary>
            /// Double wrapper 201 of 256; stores nothing itself.
            /// </summary>
            public double MA200 { get { return this.MA200_Obj.Value; } set { this.MA200_Obj.Value = value; } }
            public OutSWPort<double> MA200_Obj { get; }

            /// <summary>
            /// Double wrapper 202 of 256; stores nothing itself.
            /// </summary>
            public double MA201 { get { return this.MA201_Obj.Value; } set { this.MA201_Obj.Value = value; } }
            public OutSWPort<double> MA201_Obj { get; }

            /// <summary>
            /// Double wrapper 203 of 256; stores nothing itself.
            /// </summary>
            public double MA202 { get { return this.MA202_Obj.Value; } set { this.MA202_Obj.Value = value; } }
            public OutSWPort<double> MA202_Obj { get; }

            /// <summary>
            /// Double wrapper 204 of 256; stores nothing itself.
            /// </summary>
            public double MA203 { get { return this.MA203_Obj.Value; } set { this.MA203_Obj.Value = value; } }
            public OutSWPort<double> MA203_Obj { get; }

            /// <summary>
            /// Double wrapper 205 of 256; stores nothing itself.
            /// </summary>
            public double MA204 { get { return this.MA204_Obj.Value; } set { this.MA204_Obj.Value = value; } }
            public OutSWPort<double> MA204_Obj { get; }

            /// <summary>
            /// Double wrapper 206 of 256; stores nothing itself.
            /// </summary>
            public double MA205 { get { return this.MA205_Obj.Value; } set { this.MA205_Obj.Value = value; } }
            public OutSWPort<double> MA205_Obj { get; }

            /// <summary>
            /// Double wrapper 207 of 256; stores nothing itself.
            /// </summary>
            public double MA206 { get { return this.MA206_Obj.Value; } set { this.MA206_Obj.Value = value; } }
            public OutSWPort<double> MA206_Obj { get; }

            /// <summary>
            /// Double wrapper 208 of 256; stores nothing itself.
            /// </summary>
            public double MA207 { get { return this.MA207_Obj.Value; } set { this.MA207_Obj.Value = value; } }
            public OutSWPort<double> MA207_Obj { get; }

            /// <summary>
            /// Double wrapper 209 of 256; stores nothing itself.
            /// </summary>
            public double MA208 { get { return this.MA208_Obj.Value; } set { this.MA208_Obj.Value = value; } }
            public OutSWPort<double> MA208_Obj { get; }

            /// <summary>
            /// Double wrapper 210 of 256; stores nothing itself.
            /// </summary>
            public double MA209 { get { return this.MA209_Obj.Value; } set { this.MA209_Obj.Value = value; } }
            public OutSWPort<double> MA209_Obj { get; }

            /// <summary>
            /// Double wrapper 211 of 256; stores nothing itself.
            /// </summary>
            public double MA210 { get { return this.MA210_Obj.Value; } set { this.MA210_Obj.Value = value; } }
            public OutSWPort<double> MA210_Obj { get; }

            /// <summary>
            /// Double wrapper 212 of 256; stores nothing itself.
            /// </summary>
            public double MA211 { get { return this.MA211_Obj.Value; } set { this.MA211_Obj.Value = value; } }
            public OutSWPort<double> MA211_Obj { get; }

            /// <summary>
            /// Double wrapper 213 of 256; stores nothing itself.
            /// </summary>
            public double MA212 { get { return this.MA212_Obj.Value; } set { this.MA212_Obj.Value = value; } }
            public OutSWPort<double> MA212_Obj { get; }

            /// <summary>
            /// Double wrapper 214 of 256; stores nothing itself.
            /// </summary>
            public double MA213 { get { return this.MA213_Obj.Value; } set { this.MA213_Obj.Value = value; } }
            public OutSWPort<double> MA213_Obj { get; }

            /// <summary>
            /// Double wrapper 215 of 256; stores nothing itself.
            /// </summary>
            public double MA214 { get { return this.MA214_Obj.Value; } set { this.MA214_Obj.Value = value; } }
            public OutSWPort<double> MA214_Obj { get; }

            /// <summary>
            /// Double wrapper 216 of 256; stores nothing itself.
            /// </summary>
            public double MA215 { get { return this.MA215_Obj.Value; } set { this.MA215_Obj.Value = value; } }
            public OutSWPort<double> MA215_Obj { get; }

            /// <summary>
            /// Double wrapper 217 of 256; stores nothing itself.
            /// </summary>
            public double MA216 { get { return this.MA216_Obj.Value; } set { this.MA216_Obj.Value = value; } }
            public OutSWPort<double> MA216_Obj { get; }

            /// <summary>
            /// Double wrapper 218 of 256; stores nothing itself.
            /// </summary>
            public double MA217 { get { return this.MA217_Obj.Value; } set { this.MA217_Obj.Value = value; } }
            public OutSWPort<double> MA217_Obj { get; }

            /// <summary>
            /// Double wrapper 219 of 256; stores nothing itself.
            /// </summary>
            public double MA218 { get { return this.MA218_Obj.Value; } set { this.MA218_Obj.Value = value; } }
            public OutSWPort<double> MA218_Obj { get; }

            /// <summary>
            /// Double wrapper 220 of 256; stores nothing itself.
            /// </summary>
            public double MA219 { get { return this.MA219_Obj.Value; } set { this.MA219_Obj.Value = value; } }
            public OutSWPort<double> MA219_Obj { get; }

            /// <summary>
            /// Double wrapper 221 of 256; stores nothing itself.
            /// </summary>
            public double MA220 { get { return this.MA220_Obj.Value; } set { this.MA220_Obj.Value = value; } }
            public OutSWPort<double> MA220_Obj { get; }

            /// <summary>
            /// Double wrapper 222 of 256; stores nothing itself.
            /// </summary>
            public double MA221 { get { return this.MA221_Obj.Value; } set { this.MA221_Obj.Value = value; } }
            public OutSWPort<double> MA221_Obj { get; }

            /// <summary>
            /// Double wrapper 223 of 256; stores nothing itself.
            /// </summary>
            public double MA222 { get { return this.MA222_Obj.Value; } set { this.MA222_Obj.Value = value; } }
            public OutSWPort<double> MA222_Obj { get; }

            /// <summary>
            /// Double wrapper 224 of 256; stores nothing itself.
            /// </summary>
            public double MA223 { get { return this.MA223_Obj.Value; } set { this.MA223_Obj.Value = value; } }
            public OutSWPort<double> MA223_Obj { get; }

            /// <summary>
            /// Double wrapper 225 of 256; stores nothing itself.
            /// </summary>
            public double MA224 { get { return this.MA224_Obj.Value; } set { this.MA224_Obj.Value = value; } }
            public OutSWPort<double> MA224_Obj { get; }

            /// <summary>
            /// Double wrapper 226 of 256; stores nothing itself.
            /// </summary>
            public double MA225 { get { return this.MA225_Obj.Value; } set { this.MA225_Obj.Value = value; } }
            public OutSWPort<double> MA225_Obj { get; }

            /// <summary>
            /// Double wrapper 227 of 256; stores nothing itself.
            /// </summary>
            public double MA226 { get { return this.MA226_Obj.Value; } set { this.MA226_Obj.Value = value; } }
            public OutSWPort<double> MA226_Obj { get; }

            /// <summary>
            /// Double wrapper 228 of 256; stores nothing itself.
            /// </summary>
            public double MA227 { get { return this.MA227_Obj.Value; } set { this.MA227_Obj.Value = value; } }
            public OutSWPort<double> MA227_Obj { get; }

            /// <summary>
            /// Double wrapper 229 of 256; stores nothing itself.
            /// </summary>
            public double MA228 { get { return this.MA228_Obj.Value; } set { this.MA228_Obj.Value = value; } }
            public OutSWPort<double> MA228_Obj { get; }

            /// <summary>
            /// Double wrapper 230 of 256; stores nothing itself.
            /// </summary>
            public double MA229 { get { return this.MA229_Obj.Value; } set { this.MA229_Obj.Value = value; } }
            public OutSWPort<double> MA229_Obj { get; }

            /// <summary>
            /// Double wrapper 231 of 256; stores nothing itself.
            /// </summary>
            public double MA230 { get { return this.MA230_Obj.Value; } set { this.MA230_Obj.Value = value; } }
            public OutSWPort<double> MA230_Obj { get; }

            /// <summary>
            /// Double wrapper 232 of 256; stores nothing itself.
            /// </summary>
            public double MA231 { get { return this.MA231_Obj.Value; } set { this.MA231_Obj.Value = value; } }
            public OutSWPort<double> MA231_Obj { get; }

            /// <summary>
            /// Double wrapper 233 of 256; stores nothing itself.
            /// </summary>
            public double MA232 { get { return this.MA232_Obj.Value; } set { this.MA232_Obj.Value = value; } }
            public OutSWPort<double> MA232_Obj { get; }

            /// <summary>
            /// Double wrapper 234 of 256; stores nothing itself.
            /// </summary>
            public double MA233 { get { return this.MA233_Obj.Value; } set { this.MA233_Obj.Value = value; } }
            public OutSWPort<double> MA233_Obj { get; }

            /// <summary>
            /// Double wrapper 235 of 256; stores nothing itself.
            /// </summary>
            public double MA234 { get { return this.MA234_Obj.Value; } set { this.MA234_Obj.Value = value; } }
            public OutSWPort<double> MA234_Obj { get; }

            /// <summary>
            /// Double wrapper 236 of 256; stores nothing itself.
            /// </summary>
            public double MA235 { get { return this.MA235_Obj.Value; } set { this.MA235_Obj.Value = value; } }
            public OutSWPort<double> MA235_Obj { get; }

            /// <summary>
            /// Double wrapper 237 of 256; stores nothing itself.
            /// </summary>
            public double MA236 { get { return this.MA236_Obj.Value; } set { this.MA236_Obj.Value = value; } }
            public OutSWPort<double> MA236_Obj { get; }

            /// <summary>
            /// Double wrapper 238 of 256; stores nothing itself.
            /// </summary>
            public double MA237 { get { return this.MA237_Obj.Value; } set { this.MA237_Obj.Value = value; } }
            public OutSWPort<double> MA237_Obj { get; }

            /// <summary>
            /// Double wrapper 239 of 256; stores nothing itself.
            /// </summary>
            public double MA238 { get { return this.MA238_Obj.Value; } set { this.MA238_Obj.Value = value; } }
            public OutSWPort<double> MA238_Obj { get; }

            /// <summary>
            /// Double wrapper 240 of 256; stores nothing itself.
            /// </summary>
            public double MA239 { get { return this.MA239_Obj.Value; } set { this.MA239_Obj.Value = value; } }
            public OutSWPort<double> MA239_Obj { get; }

            /// <summary>
            /// Double wrapper 241 of 256; stores nothing itself.
            /// </summary>
            public double MA240 { get { return this.MA240_Obj.Value; } set { this.MA240_Obj.Value = value; } }
            public OutSWPort<double> MA240_Obj { get; }

            /// <summary>
            /// Double wrapper 242 of 256; stores nothing itself.
            /// </summary>
            public double MA241 { get { return this.MA241_Obj.Value; } set { this.MA241_Obj.Value = value; } }
            public OutSWPort<double> MA241_Obj { get; }

            /// <summary>
            /// Double wrapper 243 of 256; stores nothing itself.
            /// </summary>
            public double MA242 { get { return this.MA242_Obj.Value; } set { this.MA242_Obj.Value = value; } }
            public OutSWPort<double> MA242_Obj { get; }

            /// <summary>
            /// Double wrapper 244 of 256; stores nothing itself.
            /// </summary>
            public double MA243 { get { return this.MA243_Obj.Value; } set { this.MA243_Obj.Value = value; } }
            public OutSWPort<double> MA243_Obj { get; }

            /// <summary>
            /// Double wrapper 245 of 256; stores nothing itself.
            /// </summary>
            public double MA244 { get { return this.MA244_Obj.Value; } set { this.MA244_Obj.Value = value; } }
            public OutSWPort<double> MA244_Obj { get; }

            /// <summary>
            /// Double wrapper 246 of 256; stores nothing itself.
            /// </summary>
            public double MA245 { get { return this.MA245_Obj.Value; } set { this.MA245_Obj.Value = value; } }
            public OutSWPort<double> MA245_Obj { get; }

            /// <summary>
            /// Double wrapper 247 of 256; stores nothing itself.
            /// </summary>
            public double MA246 { get { return this.MA246_Obj.Value; } set { this.MA246_Obj.Value = value; } }
            public OutSWPort<double> MA246_Obj { get; }

            /// <summary>
            /// Double wrapper 248 of 256; stores nothing itself.
            /// </summary>
            public double MA247 { get { return this.MA247_Obj.Value; } set { this.MA247_Obj.Value = value; } }
            public OutSWPort<double> MA247_Obj { get; }
        
            /// <summary>
            /// Double wrapper 249 of 256; stores nothing itself.
            /// </summary>
            public double MA248 { get { return this.MA248_Obj.Value; } set { this.MA248_Obj.Value = value; } }
            public OutSWPort<double> MA248_Obj { get; }

            /// <summary>
            /// Double wrapper 250 of 256; stores nothing itself.
            /// </summary>
            public double MA249 { get { return this.MA249_Obj.Value; } set { this.MA249_Obj.Value = value; } }
            public OutSWPort<double> MA249_Obj { get; }

            /// <summary>
            /// Double wrapper 251 of 256; stores nothing itself.
            /// </summary>
            public double MA250 { get { return this.MA250_Obj.Value; } set { this.MA250_Obj.Value = value; } }
            public OutSWPort<double> MA250_Obj { get; }

            /// <summary>
            /// Double wrapper 252 of 256; stores nothing itself.
            /// </summary>
            public double MA251 { get { return this.MA251_Obj.Value; } set { this.MA251_Obj.Value = value; } }
            public OutSWPort<double> MA251_Obj { get; }

            /// <summary>
            /// Double wrapper 253 of 256; stores nothing itself.
            /// </summary>
            public double MA252 { get { return this.MA252_Obj.Value; } set { this.MA252_Obj.Value = value; } }
            public OutSWPort<double> MA252_Obj { get; }

            /// <summary>
            /// Double wrapper 254 of 256; stores nothing itself.
            /// </summary>
            public double MA253 { get { return this.MA253_Obj.Value; } set { this.MA253_Obj.Value = value; } }
            public OutSWPort<double> MA253_Obj { get; }

            /// <summary>
            /// Double wrapper 255 of 256; stores nothing itself.
            /// </summary>
            public double MA254 { get { return this.MA254_Obj.Value; } set { this.MA254_Obj.Value = value; } }
            public OutSWPort<double> MA254_Obj { get; }

            /// <summary>
            /// Double wrapper 256 of 256, the last property of the class.
            /// </summary>
            public double MA255 { get { return this.MA255_Obj.Value; } set { this.MA255_Obj.Value = value; } }
            public OutSWPort<double> MA255_Obj { get; }
        }
    }
}
