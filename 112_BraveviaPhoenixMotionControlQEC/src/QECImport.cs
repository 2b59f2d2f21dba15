/*
 * Declares the value types exchanged with the native DataRecorder and QECImport libraries and, in
 * NativeMethods, the P/Invoke entry points that reach them. The Sequential, Pack = 8 structs
 * mirror native layouts: LogDataArray and Pos2DArray hand native code a count plus a pointer to a
 * block of LogData rows or Pos2D pairs. Handles come in pairs of calls: GetAxesDataRecoder yields
 * the handle every DataRecorder call takes, and C_CreateQECImport yields the one for the QECImport
 * calls until C_FreeQECImport. The enums hold the sampling channel codes given to GetData and the
 * step, state and result codes of the study flow.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Bravevia.Phoenix.MotionControl.Core;

namespace Bravevia.Phoenix.MotionControl.QEC
{
    #region Struct Define
    /* 结构体定义 */
    public struct Point2D
    {
        /// <summary>
        /// QECCodeGenerator reads Abscissa and Ordinate as the circle centre on its horizontal and
        /// vertical axis.
        /// </summary>
        public double Abscissa;
        public double Ordinate;
    }

    /// <summary>
    /// 需要进行QEC标定的轴对参数
    /// </summary>
    public struct QECAdjustParam
    {
        public int HorizontalIndex;
        public int VerticalIndex;
        /// <summary>
        /// 对中以后，当前的机械位置
        /// </summary>
        public double Abscissa;
        public double Ordinate;

        /// <summary>
        /// 请注意：本半径参数不是提供给用户自己设定的，而是由QEC标定进行计算。
        /// 半径以mm为单位，同时也是Qec标定的配置参数
        /// </summary>
        public double TestRadius;

        /// <summary>
        /// 测试圆速度，单位：mm/s 
        /// </summary>
        public double TestSpeed;

        /// <summary>
        /// [上-右-下-左]，单位：um
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public double[] quadrantError;
    }

    /// <summary>
    /// 象限误差区域,单位um
    /// </summary>
    public struct ArcQuadrantsError
    {
        /// <summary>
        /// ErrorValues is marshaled inline as four doubles in the same up-right-down-left order as
        /// QECAdjustParam.quadrantError, kept next to the radius and speed in CurRadius and
        /// CurSpeed.
        /// </summary>
        public DateTime CurDate;
        public double CurRadius;
        public double CurSpeed;

        /// <summary>
        /// [上-右-下-左]，单位：um
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public double[] ErrorValues;
    }

    /// <summary>
    /// 用户自己提供的电机参数
    /// </summary>
    public struct QECParamGroup
    {
        // 前馈补偿参数: 补偿长度，补偿时间 
        public double CompLength;
        public double DelayTime;

        // 反向间隙参数: 补偿延迟，上升的类型(0：上升时间, 1：Tconst, 2：加加加速度)，上升时间，保持时间，补偿值单位(um)
        public int Delay;
        public int RiseType;
        public int RiseTime;
        public int KeepTime;
        public double CompValue;

        // 参数方程式反补偿的参数
        public double AttenuationCoeff;
        public double AttenuationTConst;
    }

    /// <summary>
    /// INVALID is -1, so default(ServoType) and any unset ServoType field hold the member numbered
    /// 0, not INVALID.
    /// </summary>
    public enum ServoType
    {
        INVALID = -1,
        YASKAWA_5 = 0,
        YASKAWA_7 = 1,
        WISE = 2,
        MBDH = 3,
        MBDL = 4
    }
    /// <summary>
    /// 用户自己提供的电机参数扩展
    /// </summary>
    public struct QECParamGroupEx
    {
        /// <summary>
        /// ParamGroup is marshaled inline as four QECParamGroup structs, so a native reader sees
        /// Radius, Speed and then four fixed-size groups.
        /// </summary>
        public double Radius;
        public double Speed;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public QECParamGroup[] ParamGroup;
    }


    internal enum COLLECT_DATA_TYPE
    {
        INVALID_TYPE = 0,

        APOS_DATA = 1,

        APOS_SPD_DATA = 2
    }

    #endregion

    #region Strcut Mapping
    /* 结构体映射 */

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct LogData
    {
        /// <summary>
        /// Six doubles inline per row, the same shape as the rows GenrateCircleCode logs: target H,
        /// V, Z then arc centre H, V, Z.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6, ArraySubType = UnmanagedType.R8)]
        public double[] Log;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct LogDataArray
    {
        /// <summary>
        /// Cnt is the number of LogData rows at LogDataptr; with Pack = 8 a 64-bit process puts
        /// four padding bytes between Cnt and the pointer, as a native struct packed the same way
        /// does.
        /// </summary>
        public Int32 Cnt;
        /// <summary>
        /// The garbage collector does not track a raw IntPtr, so the rows it points to must be
        /// unmanaged or pinned memory that stays valid for the whole native call; because LogData
        /// holds an array reference, each row has to be marshaled into that memory.
        /// </summary>
        internal IntPtr LogDataptr;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct Pos2D
    {
        public double LeftPos;
        public double RightPos;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct Pos2DArray
    {
        public Int32 Cnt;
        internal IntPtr Pos2Dptr;
    }
    #endregion

    #region Sampling Configuration
    /// <summary>
    /// Channel selector handed to GetData as a plain number; there are no members for 7, 12 or 13,
    /// and MON_NUL is an alias of MON_INVALID, so the two compare equal.
    /// </summary>
    public enum MON_OPTION
    {
        MON_SEND = 160,
        MON_FEED = 161,

        MON_POS = 0,
        MON_MPOS = 1,
        MON_PERR = 2,
        MON_APOS = 3,
        MON_LPOS = 4,
        MON_IPOS = 5,
        MON_TPOS = 6,
        MON_FSPD = 8,
        MON_CSPD = 9,
        MON_TSPD = 10,
        MON_TRQ  = 11,
		MON_OMN1      = 14,
		MON_OMN2      = 15,
		MON_INVALID = 255,
		MON_NUL = MON_INVALID
    }
    #endregion

    #region AdjustQecParameter
    internal enum ADJRATIO_STATE
    {
        ADD_UP = 0,
        DELAY_DOWN = 1,
        DELAY_UP = 2
    }

    /// <summary>
    /// Main steps are numbered 1 to 11 and their sub-steps as step*10 + n, e.g. ADJ_FSTRISETIME 4
    /// with 41 to 44 and ADJ_TCONST 10 with 101. ADJ_STEP_COUNT reuses 10, so it equals ADJ_TCONST
    /// and the two cannot both be case labels in one switch.
    /// </summary>
    internal enum ADJ_SPDFEED_STEP
    {
        ADJ_INVALID = 0,

        ADJ_CALCINITPARAM = 1,

        ADJ_PRECHECK = 2,

        ADJ_RISETYPE = 3,
        ADJ_RISETYPE_0 = 31,
        ADJ_RISETYPE_1 = 32,
        ADJ_RISETYPE_2 = 33,

        ADJ_FSTRISETIME = 4,
        ADJ_FSTRISETIME_DOWN = 41,
        ADJ_FSTRISETIME_TODOWN = 42,
        ADJ_FSTRISETIME_UP = 43,
        ADJ_FSTRISETIME_TOUP = 44,

        ADJ_FSTCOMPVALUE = 5,
        ADJ_FSTCOMPVALUE_UP = 51,
        ADJ_FSTCOMPVALUE_DOWN = 52,

        ADJ_SNDRISETIME = 6,
        ADJ_SNDRISETIME_DOWN = 61,
        ADJ_SNDRISETIME_TODOWN = 62,
        ADJ_SNDRISETIME_UP = 63,
        ADJ_SNDRISETIME_TOUP = 64,
        ADJ_SNDTCONST_DOWN = 65,

        ADJ_SNDCOMPVALUE = 7,
        ADJ_SNDCOMPVALUE_UP = 71,
        ADJ_SNDCOMPVALUE_DOWN = 72,

        ADJ_TRDRISETIME = 8,
        ADJ_TRDRISETIME_UP = 81,
        ADJ_TRDRISETIME_TOUP = 82,
        ADJ_TRDRISETIME_DOWN = 83,
        ADJ_TRDRISETIME_TODOWN = 84,

        ADJ_KEEPTIME = 9,

        ADJ_TCONST = 10,
        ADJ_TCONST_UP = 101,

        ADJ_FINISH = 11,

        ADJ_STEP_COUNT = 10 // 标定迭代总的步骤数
    }
    #endregion

    #region Generate Curve
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct StudyDataArea
    {
        public double MinRadius;
        public double MaxRadius;
        public double MinSpeed;
        public double MaxSpeed;
    }

    /// <summary>
    /// 进行误差分析的区域划分
    /// </summary>
    public struct QEC_AREA
    {
        public int BeginIndex;     // 开始测试数据分析区域
        public double Begin;

        public int MaxIndex;       // 最大误差区域
        public double Max;

        public int EndIndex;       // 结束点
        public double End;

        public int RevDelay;     // 反向间隙零通过参考点
    }

    public struct QECEigenValueGroup
    {
        /// <summary>
        /// 各象限的峰谷误差值
        /// </summary>
        public double FirstPeekErr;
        public double MaxErr;

        public double MinErr;
        public double SndPeekErr;

        public double FirstValleyErr;
        public double SndValleyErr;
    }

    /// <summary>
    /// Values 0 to 7 form one sequence and the SpdFeed_ values from 100 a separate one, so the
    /// ranges never overlap.
    /// </summary>
    public enum StudyState
    {
        StartStudy = 0,
        RunStudyFile = 1,
        GenerateList = 2,

        FinishGenerateList = 3,
        BeginDiagnoseCircle = 4,
        RunDiagnoseCircle = 5,

        DiagnoseParam = 6,

        StudyFinish = 7,


        SpdFeed_StartStudy = 100,
        SpdFeed_CycleStart = 101,
        SpdFeed_RunStudyFile = 102,
        SpdFeed_ADJParam = 103,
        SpdFeed_StudyFinish = 104
    }
    #endregion

    #region Calculate Error
    public enum QECTableResult
    {
        Idle = 0,
        Generating = 1,
        Succeed = 2,
        Failed = 3
    }
    /// <summary>
    /// Codes group by range: 1 to 8, 100 to 103, and from 1000 the SPD_ codes; QECDATAINFO reuses
    /// 1000 to 1003 with other meanings, so the two enums must not be mixed by number.
    /// </summary>
    public enum QECINFOCODE
    {
        NoError = 0,

        StudyConditionError = 1,
        StartFailed = 2,

        /// <summary>
        /// 动作状态不正确
        /// </summary>
        StartStateErr = 3,

        ClearQECFileErr = 4,

        FrameGCodeError = 5,
        StudyGCodeError = 6,

        GenerateListFailed = 7,

        TuningParamFailed = 8,

        GenerateListStop = 100,
        StudyFinished = 101,

        GenerateTable_R_F = 102,

        TuningParameter = 103,         //正在标定

        SPD_CURSTEP = 1000,              //当前智能标定步骤

        SPD_Param_StudyFailed = 1001,     //智能标定init条件不满足

        SPD_Run_StudyGCodeFailed = 1002,  //执行G代码失败

        SPD_DataCollect_Failed = 1003      //数据采集失败
    }
    #endregion

    public enum QECDATAINFO
    {
        NoError = 0,
       
        SPD_RS_ConditionErr = 1000,
        SPD_ParamGroup_Empty = 1001,
        SPD_File_OpenFailed = 1002,
        SPD_File_WriteFailed = 1003,
        SPD_File_ReadFailed = 1004
    }

    #region Data Recorder
    /// <summary>
    /// 采样器相关的操作封装
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Names carry no extension; the runtime appends the platform's library extension and
        /// searches its usual load paths.
        /// </summary>
        private const string DataDLL = "DataRecorder";
        private const string QECDLL = "QECImport";

        #region Data Recorder
        [DllImport(DataDLL, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern IntPtr GetAxesDataRecoder();

        /// <summary>
        /// MarshalAs(I1) reads the return as a one-byte bool rather than the default four-byte
        /// BOOL. With BestFitMapping = false the ANSI conversion of the path turns unmappable
        /// characters into '?' instead of look-alikes.
        /// </summary>
        [DllImport(DataDLL, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool LoadZipFile(IntPtr handle, String whadrFile);

        /// <summary>
        /// Native code writes a pointer to dataNum Int32 samples for the axis and channel, plus
        /// factor; FreeData takes that pointer back, so copy the samples out before freeing.
        /// </summary>
        [DllImport(DataDLL, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern unsafe bool GetData(IntPtr handle, Int32 axis, MON_OPTION option, ref Int32* data, ref Int32 dataNum, ref double factor);

        [DllImport(DataDLL, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern unsafe void FreeData(IntPtr handle, Int32* data);

        [DllImport(DataDLL, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool UnLoadZipFile(IntPtr handle);
        #endregion

        #region Qec handle function

        /* QEC 标定数据分析类 */
        [DllImport(QECDLL, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern IntPtr C_CreateQECImport();
        [DllImport(QECDLL, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern void C_FreeQECImport(IntPtr handle);

        [DllImport(QECDLL, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern void C_SetQECModelFactor(IntPtr handle, double qecErrRatio, double maxQecIndexRatio, double qecTrailRatio);

        [DllImport(QECDLL, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool C_ConstructTableFromFile(IntPtr handle, string feedName, string logName, string tableFileName);

        /// <summary>
        /// Both arrays go by reference, so native code receives the address of each
        /// count-and-pointer pair, and the rows behind them must stay valid until the call returns.
        /// </summary>
        [DllImport(QECDLL, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool C_ConstructTableFromFeedData(IntPtr handle, double speed, ref Pos2DArray arrayFeedPos, ref LogDataArray arrayNcLog, string tableFileName);

        [DllImport(QECDLL, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool C_ConstructTableFromDatFile(IntPtr handle, double feedSpeed, ref Pos2DArray arrayPosData, string logName, string tableFileName);

        [DllImport(QECDLL, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool C_LoadQECDataFromFile(IntPtr handle, string name);

        [DllImport(QECDLL, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool C_LoadQECDataFromFileT(IntPtr handle, string name);

        /// <summary>
        /// qecData receives the native buffer of qecDataCnt doubles along with its count.
        /// C_ClearQECData takes the same pointer back for release.
        /// </summary>
        [DllImport(QECDLL, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern void C_ConstructSquence(IntPtr handle, double speed, double radius, Int32 axis, Int32 dir, Int32 slideSize, 
            ref IntPtr qecData, ref Int32 qecDataCnt);

        [DllImport(QECDLL, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern void C_ClearQECData(IntPtr handle, IntPtr qecData);

        /// <summary>
        /// areaPoints is a blittable Int32[] pinned for the call, so values native code writes into
        /// it are visible afterwards; its length is not passed, so it must be as long as native
        /// code expects.
        /// </summary>
        [DllImport(QECDLL, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool C_FindQuardrantsErrorArea(IntPtr handle, ref Pos2DArray arrayFeedPos, ref LogDataArray arrayNcLog, Int32[] areaPoints);

        /// <summary>
        /// eigenValueGroup is a raw pointer, so the caller supplies and releases that memory and
        /// reads any result out of it.
        /// </summary>
        [DllImport(QECDLL, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool C_CalculateEigenValue(IntPtr handle, ref Pos2DArray arrayFeedPos, ref LogDataArray arrayNcLog, IntPtr eigenValueGroup);

        #endregion
    }
    #endregion
}
