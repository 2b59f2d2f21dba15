/*
 * Wraps one axis entry of the MCC shared area, identified by its position in the axis table. Each
 * field gets a port built from its address, and most properties read the field straight from the
 * shared block. Setters never write the block: GenAxisCode builds a nested settings text from the
 * axis index, a key and the value, and RTMCC.ReadSetting receives it. PerPulse, CommandPPR and
 * EncoderPPR differ on the read side: they return a value cached in this object instead of the
 * shared field.
 */
using System;

namespace Bravevia.MotionControl
{

    public unsafe class SWMCCAxis : BaseSwitchAreaObject<MCC_AXIS>
    {
        /// <summary>
        /// Receives the settings text from every setter.
        /// </summary>
        readonly RTMCC mcc;
        readonly string fnapName;
        /// <summary>
        /// Axis position written as [index] into each generated settings text; it is fixed at
        /// construction.
        /// </summary>
        readonly int index;
        /// <summary>
        /// Caches for PerPulse, CommandPPR and EncoderPPR. Each is 0 until its setter runs, and its
        /// getter returns this cache, not the shared field that PerPulse_Obj, CommandPPR_Obj or
        /// EncoderPPR_Obj is built on.
        /// </summary>
        double perPulse;
        int commandPPR;
        int encoderppr;
        public OutSWPort<int> AxisDirection_Obj { get; }
        public OutSWPort<int> ReducerRatioNum_Obj { get; }
        public OutSWPort<int> ReducerRatioDen_Obj { get; }
        public OutSWPort<int> EncoderDirection_Obj { get; }
        public OutSWPort<double> PerPulse_Obj { get; }
        public OutSWPort<int> CommandPPR_Obj { get; }
        public OutSWPort<double> ThreadPitch_Obj { get; }
        public OutSWPort<bool> Activated_Obj { get; }
        public OutSWPort<int> EncodeDigit_Obj { get; }
        public OutSWPort<int> GearRatioNum_Obj { get; }
        public OutSWPort<int> GearRatioDen_Obj { get; }
        public OutSWPort<int> CommMode_Obj { get; }
        public OutSWPort<double> BackLash_Obj { get; }
        public OutSWPort<double> BackLashTime_Obj { get; }
        public OutSWPort<double> DelayTime_Obj { get; }
        public OutSWPort<int> EncoderPPR_Obj { get; }
        public OutSWPort<bool> IsCheckLimit_Obj { get; }
        public OutSWPort<double> LowerLimit_Obj { get; }
        public OutSWPort<double> UpperLimit_Obj { get; }
        public OutSWPort<bool> CycleAngles_Obj { get; }
        public InSWPort<bool> IsUpperSoftLimit_Obj { get; }
        public InSWPort<bool> IsLowerSoftLimit_Obj { get; }
        public InSWPort<bool> IsHomed_Obj { get; }
        public OutSWPort<int> ChannelId_Obj { get; }
        public InSWPort<int> ControllerId_Obj { get; }
        public InSWPort<int> ControllerAxisId_Obj { get; }
        public InSWPort<IntPtr> Name_Obj { get; }
        public OutSWPort<bool> IsSpindle_Obj { get; }
        public OutSWPort<double> MaxAcc_Obj { get; }
        public OutSWPort<int> VelocityMode_Obj { get; }
        public OutSWPort<double> DefaultRev_Obj { get; }
        public OutSWPort<double> MaxRev_Obj { get; }
        public OutSWPort<int> EnableDelay_Obj { get; }
        public InSWPort<double> PLCAxisFeedbackRev_Obj { get; }
        public InSWPort<double> Feedback_Obj { get; }
        public InSWPort<double> MachineFeedback_Obj { get; }
        public InSWPort<double> MachinePosition_Obj { get; }
        public OutSWPort<double> Position_Obj { get; }
        public InSWPort<double> Velocity_Obj { get; }
        public InSWPort<int> MaxPpc_Obj { get; }
        public InSWPort<long> FeedBackPulse_Obj { get; }
        public InSWPort<long> BaseFeedbackPulse_Obj { get; }
        public InSWPort<bool> IsBaseFeedbackPulseValid_Obj { get; }
        public InSWPort<double> FeedBackPerPulse_Obj { get; }
        public OutSWPort<int> MoveDirection_Obj { get; }
        public OutSWPort<int> EncoderType_Obj { get; }
        public OutSWPort<int> RotateMode_Obj { get; }
        public SWMCCAxis(RTMCC mcc, int index, MCC_AXIS* pointer) : base(pointer)
        {
            this.mcc = mcc;
            this.index = index;
            // Every port is built from the address of one field in this axis's block, so reads
            // through a port and through the matching property touch the same field.
            AxisDirection_Obj = new OutSWPort<int>(&pointer->AxisDirection);
            ReducerRatioNum_Obj = new OutSWPort<int>(&pointer->ReducerRatioNum);
            ReducerRatioDen_Obj = new OutSWPort<int>(&pointer->ReducerRatioDen);
            EncoderDirection_Obj = new OutSWPort<int>(&pointer->EncoderDirection);
            PerPulse_Obj = new OutSWPort<double>(&pointer->PerPulse);
            CommandPPR_Obj = new OutSWPort<int>(&pointer->CommandPPR);
            ThreadPitch_Obj = new OutSWPort<double>(&pointer->ThreadPitch);
            // A few ports carry names that differ from their fields: Activated_Obj uses
            // IsActivated, CycleAngles_Obj uses CycleAngle, PLCAxisFeedbackRev_Obj uses
            // PLCFeedbackRev, and Position_Obj uses RawPosition.
            Activated_Obj = new OutSWPort<bool>(&pointer->IsActivated);
            EncodeDigit_Obj = new OutSWPort<int>(&pointer->EncodeDigit);
            GearRatioNum_Obj = new OutSWPort<int>(&pointer->GearRatioNum);
            GearRatioDen_Obj = new OutSWPort<int>(&pointer->GearRatioDen);
            CommMode_Obj = new OutSWPort<int>(&pointer->CommMode);
            BackLash_Obj = new OutSWPort<double>(&pointer->BackLash);
            BackLashTime_Obj = new OutSWPort<double>(&pointer->BackLashTime);
            DelayTime_Obj = new OutSWPort<double>(&pointer->DelayTime);
            EncoderPPR_Obj = new OutSWPort<int>(&pointer->EncoderPPR);
            IsCheckLimit_Obj = new OutSWPort<bool>(&pointer->IsCheckLimit);
            LowerLimit_Obj = new OutSWPort<double>(&pointer->LowerLimit);
            UpperLimit_Obj = new OutSWPort<double>(&pointer->UpperLimit);
            CycleAngles_Obj = new OutSWPort<bool>(&pointer->CycleAngle);
            IsUpperSoftLimit_Obj = new InSWPort<bool>(&pointer->IsUpperSoftLimit);
            IsLowerSoftLimit_Obj = new InSWPort<bool>(&pointer->IsLowerSoftLimit);
            IsHomed_Obj = new InSWPort<bool>(&pointer->IsHomed);
            ChannelId_Obj = new OutSWPort<int>(&pointer->ChannelId);
            ControllerId_Obj = new InSWPort<int>(&pointer->ControllerId);
            ControllerAxisId_Obj = new InSWPort<int>(&pointer->ControllerAxisId);
            Name_Obj = new InSWPort<IntPtr>(&pointer->Name);
            IsSpindle_Obj = new OutSWPort<bool>(&pointer->IsSpindle);
            MaxAcc_Obj = new OutSWPort<double>(&pointer->MaxAcc);
            VelocityMode_Obj = new OutSWPort<int>(&pointer->VelocityMode);
            DefaultRev_Obj = new OutSWPort<double>(&pointer->DefaultRev);
            MaxRev_Obj = new OutSWPort<double>(&pointer->MaxRev);
            EnableDelay_Obj = new OutSWPort<int>(&pointer->EnableDelay);
            PLCAxisFeedbackRev_Obj = new InSWPort<double>(&pointer->PLCFeedbackRev);
            Feedback_Obj = new InSWPort<double>(&pointer->Feedback);
            MachineFeedback_Obj = new InSWPort<double>(&pointer->MachineFeedback);
            MachinePosition_Obj = new InSWPort<double>(&pointer->MachinePosition);
            Position_Obj = new OutSWPort<double>(&pointer->RawPosition);
            Velocity_Obj = new InSWPort<double>(&pointer->Velocity);
            MaxPpc_Obj = new InSWPort<int>(&pointer->MaxPpc);
            FeedBackPulse_Obj = new InSWPort<long>(&pointer->FeedBackPulse);
            BaseFeedbackPulse_Obj = new InSWPort<long>(&pointer->BaseFeedbackPulse);
            IsBaseFeedbackPulseValid_Obj = new InSWPort<bool>(&pointer->IsBaseFeedbackPulseValid);
            FeedBackPerPulse_Obj = new InSWPort<double>(&pointer->FeedBackPerPulse);
            MoveDirection_Obj = new OutSWPort<int>(&pointer->MoveDirection);
            EncoderType_Obj = new OutSWPort<int>(&pointer->EncoderType);
            RotateMode_Obj = new OutSWPort<int>(&pointer->RotateMode);
        }
        private string GenAxisCode(string key, object index, object value)
        {
            // The value is formatted with the invariant culture, so a double always uses a dot
            // decimal separator.
            string strValue = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            // Convert.ToString yields True or False for a bool, so bools are replaced with
            // lowercase true or false; every other type keeps its invariant-culture text.
            if (value is bool)
            {
                strValue = ToLuaBoolean((bool)value);
            }

            // For key BackLash, index 2 and value 0.5 the result is Mcc={Axis={[2] = {BackLash =
            // 0.5}}}; each doubled brace in the format becomes one literal brace.
            return string.Format("Mcc={{Axis={{[{0}] = {{{1} = {2}}}}}}}", index, key, strValue);
        }
        private string ToLuaBoolean(bool value)
        {
            // Gives exactly false for false and true for anything else.
            if (value == false)
            {
                return "false";
            }

            return "true";
        }
        /// <summary>
        /// Position reads the RawPosition field. The read-only values from here through
        /// FeedBackPerPulse come straight from the shared block and have no setters.
        /// </summary>
        public double Position { get { return Pointer->RawPosition; } }
        public double Feedback { get { return Pointer->Feedback; } }
        public double Velocity { get { return Pointer->Velocity; } }
        public bool IsUpperSoftLimit { get { return Pointer->IsUpperSoftLimit; } }
        public bool IsLowerSoftLimit { get { return Pointer->IsLowerSoftLimit; } }
        public bool IsHomed { get { return Pointer->IsHomed; } }
        public int MaxPpc { get { return Pointer->MaxPpc; } }
        public double MachinePosition { get { return Pointer->MachinePosition; } }
        public double MachineFeedback { get { return Pointer->MachineFeedback; } }
        public long FeedBackPulse { get { return Pointer->FeedBackPulse; } }
        public long BaseFeedbackPulse { get { return Pointer->BaseFeedbackPulse; } }
        public bool IsBaseFeedbackPulseValid { get { return Pointer->IsBaseFeedbackPulseValid; } }
        public double FeedBackPerPulse { get { return Pointer->FeedBackPerPulse; } }

        public int MoveDirection
        {
            get { return Pointer->MoveDirection; }
            // For MoveDirection -1 on axis 0 the text is Mcc={Axis={[0] = {MoveDirection = -1}}}.
            set { mcc.ReadSetting(GenAxisCode("MoveDirection", index, value)); }
        }

        /// <summary>
        /// These three members are marked Obsolete and have no getter; setting one still sends its
        /// key to ReadSetting.
        /// </summary>
        [Obsolete]
        public int SpindleVRef { set { mcc.ReadSetting(GenAxisCode("SpindleVRef", index, value)); } }

        [Obsolete]
        public int SpindleMode { set { mcc.ReadSetting(GenAxisCode("SpindleMode", index, value)); } }

        [Obsolete]
        public bool SpindleOn { set { mcc.ReadSetting(GenAxisCode("SpindleOn", index, value)); } }

        /// <summary>
        /// The key sent is PLCControllerType, not the property name.
        /// </summary>
        public int PLCAxisControlType { set { mcc.ReadSetting(GenAxisCode("PLCControllerType", index, value)); } }
        /// <summary>
        /// When the axis's IsSpindle field is false this returns -2 instead of the shared status.
        /// </summary>
        public int PLCAxisStatus { get { return Pointer->IsSpindle ? Pointer->PLCAxisStatus : -2; } }
        public double PLCAxisThrottle { set { mcc.ReadSetting(GenAxisCode("PLCAxisThrottle", index, value)); } }
        /// <summary>
        /// Returns -1 when the axis is not a spindle. PLCAxisFeedbackRev below follows the same
        /// rule, while PLCAxisFeedbackRev_Obj reads the field regardless of IsSpindle.
        /// </summary>
        public double PLCAxisRev { get { return Pointer->IsSpindle ? Pointer->PLCRev : -1; } }
        public double PLCAxisFeedbackRev { get { return Pointer->IsSpindle ? Pointer->PLCFeedbackRev : -1; } }
        public int PLCAxisSpeedUnit
        {
            get { return Pointer->PLCAxisSpeedUnit; }
            // The key sent is SpeedUnit, not the property name.
            set { mcc.ReadSetting(GenAxisCode("SpeedUnit", index, value)); }
        }
        public int AxisDirection
        {
            get { return Pointer->AxisDirection; }
            set { mcc.ReadSetting(GenAxisCode("AxisDirection", index, value)); }
        }
        public int EncoderDirection
        {
            get { return Pointer->EncoderDirection; }
            set { mcc.ReadSetting(GenAxisCode("EncoderDirection", index, value)); }
        }
        public double PerPulse
        {
            // Returns the value last passed to the setter, or 0 if none was, rather than the
            // shared PerPulse field.
            get { return perPulse; }
            set
            {
                // The text is sent before the cache is updated, so if ReadSetting throws, the
                // cache keeps its old value.
                mcc.ReadSetting(GenAxisCode("PerPulse", index, value));
                perPulse = value;
            }
        }
        public int CommandPPR
        {
            get { return commandPPR; }
            set
            {
                // Same order as PerPulse: send first, then cache.
                mcc.ReadSetting(GenAxisCode("CommandPPR", index, value));
                commandPPR = value;
            }
        }
        public int ReducerRatioNum
        {
            get { return Pointer->ReducerRatioNum; }
            // Numerator and denominator are sent in separate ReadSetting calls, and each call
            // carries only one of them.
            set { mcc.ReadSetting(GenAxisCode("ReducerRatioNum", index, value)); }
        }
        public int ReducerRatioDen
        {
            get { return Pointer->ReducerRatioDen; }
            set { mcc.ReadSetting(GenAxisCode("ReducerRatioDen", index, value)); }
        }
        public double BackLash
        {
            get { return Pointer->BackLash; }
            set { mcc.ReadSetting(GenAxisCode("BackLash", index, value)); }
        }
        public double BackLashTime
        {
            get { return Pointer->BackLashTime; }
            set { mcc.ReadSetting(GenAxisCode("BackLashTime", index, value)); }
        }
        public double DelayTime
        {
            get { return Pointer->DelayTime; }
            set { mcc.ReadSetting(GenAxisCode("DelayTime", index, value)); }
        }
        public int EncoderPPR
        {
            get { return encoderppr; }
            set
            {
                // Same order as PerPulse: the cache changes only after ReadSetting returns.
                mcc.ReadSetting(GenAxisCode("EncoderPPR", index, value));
                encoderppr = value;
            }
        }
        public bool IsCheckLimit
        {
            get { return Pointer->IsCheckLimit; }
            set { mcc.ReadSetting(GenAxisCode("IsCheckLimit", index, value)); }
        }
        public double LowerLimit
        {
            get { return Pointer->LowerLimit; }
            // LowerLimit and UpperLimit are sent independently, and nothing here compares them
            // with each other.
            set { mcc.ReadSetting(GenAxisCode("LowerLimit", index, value)); }
        }
        public double UpperLimit
        {
            get { return Pointer->UpperLimit; }
            set { mcc.ReadSetting(GenAxisCode("UpperLimit", index, value)); }
        }
        public bool Activated
        {
            get { return Pointer->IsActivated; }
            // The key sent is IsActivated, which matches the shared field rather than the property
            // name.
            set { mcc.ReadSetting(GenAxisCode("IsActivated", index, value)); }
        }
        public int CommMode
        {
            get { return Pointer->CommMode; }
            set { mcc.ReadSetting(GenAxisCode("CommMode", index, value)); }
        }
        public double ThreadPitch
        {
            get { return Pointer->ThreadPitch; }
            set { mcc.ReadSetting(GenAxisCode("ThreadPitch", index, value)); }
        }
        public int EncodeDigit
        {
            get { return Pointer->EncodeDigit; }
            set { mcc.ReadSetting(GenAxisCode("EncodeDigit", index, value)); }
        }
        public int GearRatioNum
        {
            get { return Pointer->GearRatioNum; }
            // Like the reducer ratio, the two halves of the gear ratio go out in separate calls.
            set { mcc.ReadSetting(GenAxisCode("GearRatioNum", index, value)); }
        }
        public int GearRatioDen
        {
            get { return Pointer->GearRatioDen; }
            set { mcc.ReadSetting(GenAxisCode("GearRatioDen", index, value)); }
        }
        public bool CycleAngles
        {
            get { return Pointer->CycleAngle; }
            // The key sent is CycleAngle, matching the shared field name.
            set { mcc.ReadSetting(GenAxisCode("CycleAngle", index, value)); }
        }
        public int VelocityMode
        {
            get { return Pointer->VelocityMode; }
            set { mcc.ReadSetting(GenAxisCode("VelocityMode", index, value)); }
        }
        public double MaxAcc
        {
            get { return Pointer->MaxAcc; }
            set { mcc.ReadSetting(GenAxisCode("MaxAcc", index, value)); }
        }
        public double DefaultRev
        {
            get { return Pointer->DefaultRev; }
            set { mcc.ReadSetting(GenAxisCode("DefaultRev", index, value)); }
        }
        public double MaxRev
        {
            get { return Pointer->MaxRev; }
            set { mcc.ReadSetting(GenAxisCode("MaxRev", index, value)); }
        }
        public int EnableDelay
        {
            get { return Pointer->EnableDelay; }
            set { mcc.ReadSetting(GenAxisCode("EnableDelay", index, value)); }
        }
        public int ChannelId
        {
            get { return Pointer->ChannelId; }
            // ChannelId is sent like any other key, and the getter reads the shared field.
            set { mcc.ReadSetting(GenAxisCode("ChannelId", index, value)); }
        }
        /// <summary>
        /// ControllerId and ControllerAxisId are read-only here, since no key is sent for them.
        /// </summary>
        public int ControllerId { get { return Pointer->ControllerId; } }
        public int ControllerAxisId { get { return Pointer->ControllerAxisId; } }
        public string AxisName
        {
            set
            {
                // Wraps the name in single quotes, so X on axis 1 gives Mcc={Axis={[1] = {Name =
                // 'X'}}}; the property is write-only, and the stored name is reachable only as an
                // IntPtr through Name_Obj.
                string stringValue = string.Format("'{0}'", value);
                mcc.ReadSetting(GenAxisCode("Name", index, stringValue));
            }
        }
        public bool IsSpindle
        {
            get { return Pointer->IsSpindle; }
            // IsSpindle true on axis 3 gives Mcc={Axis={[3] = {IsSpindle = true}}}; the shared
            // field also controls what PLCAxisStatus, PLCAxisRev and PLCAxisFeedbackRev return.
            set { mcc.ReadSetting(GenAxisCode("IsSpindle", index, value)); }
        }
        public int RotateMode
        {
            get { return Pointer->RotateMode; }
            set { mcc.ReadSetting(GenAxisCode("RotateMode", index, value)); }
        }
        public int EncoderType
        {
            get { return Pointer->EncoderType; }
            set { mcc.ReadSetting(GenAxisCode("EncoderType", index, value)); }
        }
    }
}
