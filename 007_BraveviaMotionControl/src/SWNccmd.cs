/*
 * Wraps the channel-level block and the per-axis blocks of an NC command issuer's shared area, and
 * defines the snapshot that its diagnosis request returns. SWNccmd and SWNccmdAxis each take a
 * pointer to one block, build a port from every field's address, and expose properties that reread
 * the field on each access; neither class has setters. RTNccmdIssuer.Configure creates one SWNccmd
 * for the channel and one SWNccmdAxis per axis, then copies three pointer fields through SWNccmd.
 * NCCMD_DSC is a plain value copy filled by RTNccmdIssuer.Diagnosis, with a ToString that lists
 * all twelve of its fields.
 */
using System;
using Bravevia.MotionControl;

namespace Bravevia.MotionControl
{
    public unsafe class SWNccmd : BaseSwitchAreaObject<NccmdIssuer_SW>
    {
        public InSWPort<int> Size_Obj { get; }
        public InSWPort<bool> IsActive_Obj { get; }
        public InSWPort<int> ChannelId_Obj { get; }
        public InSWPort<double> G00Frp_Obj { get; }
        public InSWPort<double> GXXFrp_Obj { get; }
        /// <summary>
        /// These ports wrap fields that themselves hold addresses, so a port reads the stored
        /// pointer value, not the data it points at.
        /// </summary>
        public InSWPort<IntPtr> ConditionEndPos_Obj { get; }
        public InSWPort<IntPtr> PortSign_Obj { get; }
        public InSWPort<IntPtr> NccmdIssuerState_Obj { get; }
        public InSWPort<IntPtr> DownFifo_Obj { get; }
        public InSWPort<IntPtr> UpFifo_Obj { get; }
        /// <summary>
        /// EventName has a port but no typed property; only EventName_Obj reaches it.
        /// </summary>
        public InSWPort<IntPtr> EventName_Obj { get; }
        public InSWPort<bool> IsG00Frp100_Obj { get; }
        public InSWPort<int> BackFifoSize_Obj { get; }
        public InSWPort<double> DelayLen_Obj { get; }
        public InSWPort<double> ConditionMoveAcc_Obj { get; }
        public InSWPort<double> PauseContinueAcc_Obj { get; }
        public InSWPort<double> FrpSlideTime_Obj { get; }
        public InSWPort<double> Frp100To0Time_Obj { get; }
        public InSWPort<double> Frp0To100Time_Obj { get; }
        public InSWPort<double> MaxG00Frp_Obj { get; }
        public InSWPort<double> MaxGXXFrp_Obj { get; }
        public InSWPort<bool> IsQecOn_Obj { get; }
        public InSWPort<bool> UseStudyFileData_Obj { get; }
        public InSWPort<bool> IsFollowTapping_Obj { get; }
        public InSWPort<int> SpindleIndex_Obj { get; }
        public InSWPort<int> ZAxisIndex_Obj { get; }
        public InSWPort<int> DelayTime_Obj { get; }
        public InSWPort<int> Dir_Obj { get; }
        public InSWPort<double> PositionLoopGain_Obj { get; }
        public InSWPort<double> ForwardGain_Obj { get; }
        public InSWPort<double> VelocityCompStrength_Obj { get; }
        public InSWPort<double> AccelerationCompStrength_Obj { get; }
        public SWNccmd(NccmdIssuer_SW* pointer) : base(pointer)
        {
            Size_Obj = new InSWPort<int>(&pointer->Size);
            IsActive_Obj = new InSWPort<bool>(&pointer->IsActive);
            ChannelId_Obj = new InSWPort<int>(&pointer->ChannelId);
            G00Frp_Obj = new InSWPort<double>(&pointer->G00Frp);
            // The port and the GXXFrp property both read the field named GxxFrp.
            GXXFrp_Obj = new InSWPort<double>(&pointer->GxxFrp);
            ConditionEndPos_Obj = new InSWPort<IntPtr>(&pointer->ConditionEndPos);
            PortSign_Obj = new InSWPort<IntPtr>(&pointer->PortSign);
            NccmdIssuerState_Obj = new InSWPort<IntPtr>(&pointer->NccmdIssuerState);
            DownFifo_Obj = new InSWPort<IntPtr>(&pointer->DownFifo);
            UpFifo_Obj = new InSWPort<IntPtr>(&pointer->UpFifo);
            EventName_Obj = new InSWPort<IntPtr>(&pointer->EventName);
            IsG00Frp100_Obj = new InSWPort<bool>(&pointer->IsG00Frp100);
            BackFifoSize_Obj = new InSWPort<int>(&pointer->BackFifoSize);
            DelayLen_Obj = new InSWPort<double>(&pointer->DelayLen);
            ConditionMoveAcc_Obj = new InSWPort<double>(&pointer->ConditionMoveAcc);
            PauseContinueAcc_Obj = new InSWPort<double>(&pointer->PauseContinueAcc);
            FrpSlideTime_Obj = new InSWPort<double>(&pointer->FrpSlideTime);
            Frp100To0Time_Obj = new InSWPort<double>(&pointer->Frp100To0Time);
            Frp0To100Time_Obj = new InSWPort<double>(&pointer->Frp0To100Time);
            MaxG00Frp_Obj = new InSWPort<double>(&pointer->MaxG00Frp);
            MaxGXXFrp_Obj = new InSWPort<double>(&pointer->MaxGXXFrp);
            IsQecOn_Obj = new InSWPort<bool>(&pointer->IsQecOn);
            UseStudyFileData_Obj = new InSWPort<bool>(&pointer->UseStudyFileData);
            IsFollowTapping_Obj = new InSWPort<bool>(&pointer->IsFollowTapping);
            SpindleIndex_Obj = new InSWPort<int>(&pointer->SpindleIndex);
            ZAxisIndex_Obj = new InSWPort<int>(&pointer->ZAxisIndex);
            DelayTime_Obj = new InSWPort<int>(&pointer->DelayTime);
            Dir_Obj = new InSWPort<int>(&pointer->Dir);
            PositionLoopGain_Obj = new InSWPort<double>(&pointer->PositionLoopGain);
            ForwardGain_Obj = new InSWPort<double>(&pointer->ForwardGain);
            VelocityCompStrength_Obj = new InSWPort<double>(&pointer->VelocityCompStrength);
            AccelerationCompStrength_Obj = new InSWPort<double>(&pointer->AccelerationCompStrength);
        }
        public int Size { get { return Pointer->Size; } }
        public bool IsActive { get { return Pointer->IsActive; } }
        public int ChannelId { get { return Pointer->ChannelId; } }
        public double G00Frp { get { return Pointer->G00Frp; } }
        public double GXXFrp { get { return Pointer->GxxFrp; } }
        /// <summary>
        /// These pointer properties return addresses stored in the block; each call rereads the
        /// stored address, and dereferencing it reads memory outside this block.
        /// </summary>
        public double* ConditionEndPos { get { return Pointer->ConditionEndPos; } }
        public bool* PortSign { get { return Pointer->PortSign; } }
        /// <summary>
        /// RTNccmdIssuer.State dereferences this pointer on every read.
        /// </summary>
        public int* NccmdIssuerState { get { return Pointer->NccmdIssuerState; } }
        /// <summary>
        /// RTNccmdIssuer.Configure copies DownFifo from here but takes its UpFifo from the
        /// configure reply instead of this property.
        /// </summary>
        public RingBufferEx* DownFifo { get { return Pointer->DownFifo; } }
        public RingBufferEx* UpFifo { get { return Pointer->UpFifo; } }
        /// <summary>
        /// This class only reads the flag; RTNccmdIssuer.SetG00Frp100 is where a change is
        /// requested.
        /// </summary>
        public bool IsG00Frp100 { get { return Pointer->IsG00Frp100; } }
        public int BackFifoSize { get { return Pointer->BackFifoSize; } }
        public double DelayLen { get { return Pointer->DelayLen; } }
        public double ConditionMoveAcc { get { return Pointer->ConditionMoveAcc; } }
        public double PauseContinueAcc { get { return Pointer->PauseContinueAcc; } }
        public double FrpSlideTime { get { return Pointer->FrpSlideTime; } }
        public double Frp100To0Time { get { return Pointer->Frp100To0Time; } }
        public double Frp0To100Time { get { return Pointer->Frp0To100Time; } }
        /// <summary>
        /// MaxG00Frp and MaxGXXFrp are only read here; the FRP setters on RTNccmdIssuer do not
        /// consult them before sending.
        /// </summary>
        public double MaxG00Frp { get { return Pointer->MaxG00Frp; } }
        public double MaxGXXFrp { get { return Pointer->MaxGXXFrp; } }
        public bool IsQecOn { get { return Pointer->IsQecOn; } }
        public bool UseStudyFileData { get { return Pointer->UseStudyFileData; } }
        public bool IsFollowTapping { get { return Pointer->IsFollowTapping; } }
        public int SpindleIndex { get { return Pointer->SpindleIndex; } }
        public int ZAxisIndex { get { return Pointer->ZAxisIndex; } }
        public int DelayTime { get { return Pointer->DelayTime; } }
        public int Dir { get { return Pointer->Dir; } }
        public double PositionLoopGain { get { return Pointer->PositionLoopGain; } }
        public double ForwardGain { get { return Pointer->ForwardGain; } }
        public double VelocityCompStrength { get { return Pointer->VelocityCompStrength; } }
        public double AccelerationCompStrength { get { return Pointer->AccelerationCompStrength; } }
    }

    /// <summary>
    /// RTNccmdIssuer.Configure creates one instance per axis at consecutive NccmdIssuer_Axis
    /// addresses, so SWAxes[i] wraps axis i of the channel.
    /// </summary>
    public unsafe class SWNccmdAxis : BaseSwitchAreaObject<NccmdIssuer_Axis>
    {
        public InSWPort<IntPtr> Name_Obj { get; }
        public InSWPort<bool> IsCheckLimit_Obj { get; }
        public InSWPort<int> AxisType_Obj { get; }
        public InSWPort<double> RotaryRadius_Obj { get; }
        public InSWPort<double> AxisMaxSpeed_Obj { get; }
        public InSWPort<double> UpperLimit_Obj { get; }
        public InSWPort<double> LowerLimit_Obj { get; }
        public InSWPort<bool> FeedforwardCompensation_Obj { get; }
        public InSWPort<double> PositionLoopGain_Obj { get; }
        public InSWPort<double> VelocityLoopGain_Obj { get; }
        public InSWPort<bool> LenGroup_Obj { get; }
        public SWNccmdAxis(NccmdIssuer_Axis* pointer) : base(pointer)
        {
            Name_Obj = new InSWPort<IntPtr>(&pointer->Name);
            IsCheckLimit_Obj = new InSWPort<bool>(&pointer->IsCheckLimit);
            AxisType_Obj = new InSWPort<int>(&pointer->AxisType);
            RotaryRadius_Obj = new InSWPort<double>(&pointer->RotaryRadius);
            AxisMaxSpeed_Obj = new InSWPort<double>(&pointer->AxisMaxSpeed);
            UpperLimit_Obj = new InSWPort<double>(&pointer->UpperLimit);
            LowerLimit_Obj = new InSWPort<double>(&pointer->LowerLimit);
            FeedforwardCompensation_Obj = new InSWPort<bool>(&pointer->FeedforwardCompensation);
            PositionLoopGain_Obj = new InSWPort<double>(&pointer->PositionLoopGain);
            VelocityLoopGain_Obj = new InSWPort<double>(&pointer->VelocityLoopGain);
            LenGroup_Obj = new InSWPort<bool>(&pointer->LenGroup);
        }
        /// <summary>
        /// Name has only its IntPtr port and no string property here.
        /// </summary>
        public bool IsCheckLimit { get { return Pointer->IsCheckLimit; } }
        public int AxisType { get { return Pointer->AxisType; } }
        public double RotaryRadius { get { return Pointer->RotaryRadius; } }
        public double AxisMaxSpeed { get { return Pointer->AxisMaxSpeed; } }
        public double UpperLimit { get { return Pointer->UpperLimit; } }
        public double LowerLimit { get { return Pointer->LowerLimit; } }
        public bool FeedforwardCompensation { get { return Pointer->FeedforwardCompensation; } }
        public double PositionLoopGain { get { return Pointer->PositionLoopGain; } }
        public double VelocityLoopGain { get { return Pointer->VelocityLoopGain; } }
        public bool LenGroup { get { return Pointer->LenGroup; } }
    }
    /// <summary>
    /// Holds only ints, bools and doubles, so a snapshot stays fixed after later changes in the
    /// shared area.
    /// </summary>
    public struct NCCMD_DSC
    {
        public int State { get; set; }
        public int PECtrCmd { get; set; }
        public int WriteNotify { get; set; }
        public int ReadNotify { get; set; }
        public int UpFifoFreeCount { get; set; }
        public int UpFifoCount { get; set; }
        public int DownFifoFreeCount { get; set; }
        public int DownFifoCount { get; set; }
        public bool IsMccActive { get; set; }
        /// <summary>
        /// Diagnosis fills these three from int casts, so they always hold whole numbers.
        /// </summary>
        public double CurFrp { get; set; }
        public double UserG00Frp { get; set; }
        public double UserGXXFrp { get; set; }
        public override string ToString()
        {
            // The verbatim string keeps its line breaks and leading spaces in the output, and the
            // doubled outer braces become literal braces, e.g. the text begins
            // {State:2,PECtrCmd:0, and then breaks onto the next line.
            return string.Format(@"{{State:{0},PECtrCmd:{1},
                    WriteNotify:{2},ReadNotify:{3},
                    UpFifoFreeCount:{4},UpFifoCount:{5},
                    DownFifoFreeCount:{6},DownFifoCount:{7},
                    IsMccActive:{8},CurFrp:{9},
                    UserG00Frp:{10},UserGXXFrp:{11}}}", State, PECtrCmd, WriteNotify, ReadNotify, UpFifoFreeCount, UpFifoCount,
                DownFifoFreeCount, DownFifoCount, IsMccActive, CurFrp, UserG00Frp, UserGXXFrp);
        }
    }
}
