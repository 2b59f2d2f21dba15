using System;
using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
    // Switch areas: blocks the kernel objects share with this side, seen through the SW* classes.

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct MCC_SW
    {
        public int NumOfController;
        public int NumOfAxis;
        public bool EnableRawFeedback;
        public double EstopTime;
        public int ALECType;
        public int SIndex;
        public int ZIndex;
        public double DrillTapRatio;
        public bool DrillTapEnable;
        public double InterruptCycle;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct MCC_AXIS
    {
        public double RawPosition;
        public double Feedback;
        public double Velocity;
        public bool IsUpperSoftLimit;
        public bool IsLowerSoftLimit;
        public bool IsHomed;
        public int MaxPpc;
        public double MachinePosition;
        public double MachineFeedback;
        public long FeedBackPulse;
        public long BaseFeedbackPulse;
        public bool IsBaseFeedbackPulseValid;
        public double FeedBackPerPulse;
        public int MoveDirection;
        public bool IsSpindle;
        public int PLCAxisSpeedUnit;
        public int AxisDirection;
        public int EncoderDirection;
        public int ReducerRatioNum;
        public int ReducerRatioDen;
        public double BackLash;
        public double BackLashTime;
        public double DelayTime;
        public bool IsCheckLimit;
        public double LowerLimit;
        public double UpperLimit;
        public bool IsActivated;
        public int CommMode;
        public double ThreadPitch;
        public int EncodeDigit;
        public int GearRatioNum;
        public int GearRatioDen;
        public bool CycleAngle;
        public int VelocityMode;
        public double MaxAcc;
        public double DefaultRev;
        public double MaxRev;
        public int EnableDelay;
        public int ChannelId;
        public int ControllerId;
        public int ControllerAxisId;
        public int RotateMode;
        public int EncoderType;
        public double PerPulse;
        public int CommandPPR;
        public int EncoderPPR;
        public IntPtr Name;
        public int PLCAxisStatus;
        public double PLCRev;
        public double PLCFeedbackRev;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct NccmdIssuer_SW
    {
        public int Size;
        public bool IsActive;
        public int ChannelId;
        public double G00Frp;
        public double GxxFrp;
        public double* ConditionEndPos;
        public bool* PortSign;
        public int* NccmdIssuerState;
        public RingBufferEx* DownFifo;
        public RingBufferEx* UpFifo;
        public bool IsG00Frp100;
        public int BackFifoSize;
        public double DelayLen;
        public double ConditionMoveAcc;
        public double PauseContinueAcc;
        public double FrpSlideTime;
        public double Frp100To0Time;
        public double Frp0To100Time;
        public double MaxG00Frp;
        public double MaxGXXFrp;
        public bool IsQecOn;
        public bool UseStudyFileData;
        public bool IsFollowTapping;
        public int SpindleIndex;
        public int ZAxisIndex;
        public int DelayTime;
        public int Dir;
        public double PositionLoopGain;
        public double ForwardGain;
        public double VelocityCompStrength;
        public double AccelerationCompStrength;
        public IntPtr EventName;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct NccmdIssuer_Axis
    {
        public bool IsCheckLimit;
        public int AxisType;
        public double RotaryRadius;
        public double AxisMaxSpeed;
        public double UpperLimit;
        public double LowerLimit;
        public bool FeedforwardCompensation;
        public double PositionLoopGain;
        public double VelocityLoopGain;
        public bool LenGroup;
        public IntPtr Name;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct INCREASEISSUER_CONFIG
    {
        public bool IsActive;
        public int ChannelId;
        public bool IsG00Frp100;
        public int MaxPpc;
        public double PerPulse;
        public double DeltaFrp;
        public double MaxUserFrp;
        public int State;
        public bool UseAccChangeTime;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct INCREASEISSUER_AXIS
    {
        public double Velocity;
        public double MaxVelocity;
        public double StartupVelocity;
        public double Acceleration;
        public double Deceleration;
        public double Distance;
        public double CurCoor;
        public double Jerk;
        public double Frp;
        public double AccChangeTime;
        public bool IsCheckLimit;
        public double LowerLimit;
        public double UpperLimit;
        public IntPtr Name;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct JOGISSUER_CONFIG
    {
        public bool IsActive;
        public int ChannelId;
        public double MaxUserFrp;
        public bool IsG00Frp100;
        public double DeltaFrp;
        public int State;
        public bool UseAccChangeTime;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct JOGISSUER_AXIS
    {
        public bool IsCheckLimit;
        public double StartupVelocity;
        public double Acceleration;
        public double Deceleration;
        public double Jerk;
        public double MaxVelocity;
        public double Velocity;
        public double UpperLimit;
        public double LowerLimit;
        public double CurCoor;
        public double Frp;
        public double AccChangeTime;
        public IntPtr Name;
    }
}
