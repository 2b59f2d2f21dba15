using System;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;
using Bravevia.DeviceConfig;
using Device;
using EncryptAndDecrypt;


namespace Bravevia.MotionControl {
    /// <summary>
    /// Step-move issuer for one controller channel. Every command is a fixed-size request block
    /// sent through the owning device's DeviceIoControl under this issuer's FnapName, and the reply
    /// is read back from the same block.
    /// </summary>
    public class RTIncreaseIssuer : CIssuer {
        public override bool IsActive
        {
            get
            {
                // While no switch-area view is bound, the base value is reported; once one is
                // bound, the live value from the shared area wins.
                if (SW == null)
                {
                    return base.IsActive;
                }
                return SW.IsActive;
            }
        }
        public override int ChannelId
        {
            get
            {
                // The same fallback as IsActive: with no switch-area view, the base ChannelId is
                // used.
                return SW?.ChannelId ?? base.ChannelId;
            }
        }

        public override int State
        {
            get
            {
                return SW?.State ?? base.State;
            }
            
        }
        internal SWIncrease SW { get; private set; }
        internal SWIncreaseAxis[] SWAxes { get; private set; }

        /// <summary>
        /// AxisCount starts at zero, so the issuer has no axes until something outside the
        /// constructor sets it.
        /// </summary>
        public RTIncreaseIssuer(RTCNC cnc, string name)
        {
            Owner = cnc;
            FnapName = name;
            AxisCount = 0;
        }

        /// <summary>
        /// Starts a step move on the axis at index in the given direction. The result is the Ret
        /// field the controller writes back, so it is only meaningful when the request is sent with
        /// an output size.
        /// </summary>
        public unsafe bool Run(int index, int direction)
        {
            FNAP_INCREASE_RUN fnap = new FNAP_INCREASE_RUN() {
                Index = index,
                Direction = direction
            };

            // The output size equals the input size so the controller can fill Ret in the same
            // block; with an output size of zero, Ret would stay at its default of false.
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_INCREASE_RUN), sizeof(FNAP_INCREASE_RUN), FnapName, "FnapRun");
            Owner.Owner.DeviceIoControl(&fnap.Header);
            return fnap.Ret;
        }

        public unsafe void Leave()
        {
            FNAP_CNC_VOID fnap = new FNAP_CNC_VOID();

            // The output size is zero because nothing is read back from this request.
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_CNC_VOID), 0, FnapName, "FnapLeave");
            Owner.Owner.DeviceIoControl(&fnap.Header);
        }

        public unsafe void Abort()
        {
            FNAP_CNC_VOID fnap = new FNAP_CNC_VOID();

            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_CNC_VOID), 0, FnapName, "FnapAbort");
            Owner.Owner.DeviceIoControl(&fnap.Header);
        }

        /// <summary>
        /// Passes straight through to the base class, so the issuer adds no handling of its own to
        /// setting text.
        /// </summary>
        public override bool ReadSetting(string code, out string msg)
        {
            return base.ReadSetting(code, out msg);
        }

        /// <summary>
        /// Set the CFrp for the index target axis
        /// </summary>
        /// <param name="index">The index of axis</param>
        /// <param name="frp">The value for CFrp</param>
        public unsafe bool SetFrp(int index, double frp)
        {
            FNAP_INCREASE_FRP fnap = new FNAP_INCREASE_FRP()
            {
                Index = index,
                Frp = frp
            };

            // Sent with a full output size so that Ret comes back from the controller.
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_INCREASE_FRP), sizeof(FNAP_INCREASE_FRP), FnapName, "FnapSetFrp");
            Owner.Owner.DeviceIoControl(&fnap.Header);
            return fnap.Ret;
        }
    }

    /// <summary>
    /// Typed view over the shared config block of a step issuer. Each _Obj member is a port object,
    /// and each plain property reads the field live through Pointer, so two reads can differ.
    /// </summary>
    public class SWIncrease : BaseSwitchAreaObject<INCREASEISSUER_CONFIG>
    {
        public InSWPort<bool> IsActive_Obj { get; }
        public InSWPort<int> ChannelId_Obj { get; }
        public InSWPort<bool> IsG00Frp100_Obj { get; }
        public InSWPort<int> MaxPpc_Obj { get; }
        public InSWPort<double> PerPulse_Obj { get; }
        public InSWPort<double> DeltaFrp_Obj { get; }
        public InSWPort<double> MaxUserFrp_Obj { get; }
        public InSWPort<int> State_Obj { get; }
        public InSWPort<bool> UseAccChangeTime_Obj { get; }
        public unsafe bool IsActive => Pointer->IsActive;
        public unsafe int ChannelId => Pointer->ChannelId;
        public unsafe bool IsG00Frp100 => Pointer->IsG00Frp100;
        public unsafe int MaxPpc => Pointer->MaxPpc;
        public unsafe double PerPulse => Pointer->PerPulse;
        public unsafe double DeltaFrp => Pointer->DeltaFrp;
        public unsafe double MaxUserFrp => Pointer->MaxUserFrp;
        public unsafe int State => Pointer->State;
        public unsafe bool UseAccChangeTime => Pointer->UseAccChangeTime;
    }

    /// <summary>
    /// Per-axis view over the step issuer's shared axis block. Its values are read live through
    /// Pointer, so they can change between reads.
    /// </summary>
    public class SWIncreaseAxis : BaseSwitchAreaObject<INCREASEISSUER_AXIS>
    {
        public InSWPort<double> Velocity_Obj { get; }
        public InSWPort<double> MaxVelocity_Obj { get; }
        public InSWPort<double> StartupVelocity_Obj { get; }
        public InSWPort<double> Acceleration_Obj { get; }
        public InSWPort<double> Deceleration_Obj { get; }
        public InSWPort<double> Distance_Obj { get; }
        public InSWPort<double> CurCoor_Obj { get; }
        public InSWPort<double> Jerk_Obj { get; }
        public InSWPort<double> Frp_Obj { get; }
        public InSWPort<double> AccChangeTime_Obj { get; }
        public InSWPort<bool> IsCheckLimit_Obj { get; }
        public InSWPort<double> LowerLimit_Obj { get; }
        public InSWPort<double> UpperLimit_Obj { get; }
        public InSWPort<IntPtr> Name_Obj { get; }
        public unsafe double Velocity => Pointer->Velocity;
        public unsafe double MaxVelocity => Pointer->MaxVelocity;
        public unsafe double StartupVelocity => Pointer->StartupVelocity;
        public unsafe double Acceleration => Pointer->Acceleration;
        public unsafe double Deceleration => Pointer->Deceleration;
        public unsafe double Distance => Pointer->Distance;
        public unsafe double CurCoor => Pointer->CurCoor;
        public unsafe double Jerk => Pointer->Jerk;
        public unsafe double Frp => Pointer->Frp;
        public unsafe double AccChangeTime => Pointer->AccChangeTime;
        public unsafe bool IsCheckLimit => Pointer->IsCheckLimit;
        public unsafe double LowerLimit => Pointer->LowerLimit;
        public unsafe double UpperLimit => Pointer->UpperLimit;
    }

    /// <summary>
    /// Jog issuer. It mirrors the step issuer, with the same fallback to the base values while no
    /// switch-area view is bound, but it has no Leave command.
    /// </summary>
    public class RTJogIssuer : CIssuer {
        public override bool IsActive
        {
            get
            {
                if (SW == null)
                {
                    return base.IsActive;
                }
                return SW.IsActive;
            }

        }
        public override int ChannelId
        {
            get
            {
                return SW?.ChannelId ?? base.ChannelId;
            }
        }

        public override int State
        {
            get
            {
                return SW?.State ?? base.State;
            }

        }
        internal SWJog SW { get; private set; }
        internal SWJogAxis[] SWAxes { get; private set; }

        public RTJogIssuer(RTCNC cnc, string name)
        {
            Owner = cnc;
            FnapName = name;
            AxisCount = 0;
        }

        /// <summary>
        /// Starts a jog on the axis at index in the given direction. Ret is returned because the
        /// request is sent with an output size.
        /// </summary>
        public unsafe bool Run(int index, int direction)
        {
            FNAP_JOG_RUN fnap = new FNAP_JOG_RUN()
            {
                Index = index,
                Direction = direction
            };

            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_JOG_RUN), sizeof(FNAP_JOG_RUN), FnapName, "FnapRun");
            Owner.Owner.DeviceIoControl(&fnap.Header);
            return fnap.Ret;
        }

        public unsafe void Abort()
        {
            FNAP_CNC_VOID fnap = new FNAP_CNC_VOID();

            // The output size is zero: the abort is fire-and-forget and has no result.
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_CNC_VOID), 0, FnapName, "FnapAbort");
            Owner.Owner.DeviceIoControl(&fnap.Header);
        }

        public override bool ReadSetting(string code, out string msg)
        {
            return base.ReadSetting(code, out msg);
        }

        /// <summary>
        /// Set the CFrp for the index target axis
        /// </summary>
        /// <param name="index">The index of axis</param>
        /// <param name="frp">The value for CFrp</param>
        public unsafe bool SetFrp(int index, double frp)
        {
            FNAP_JOG_FRP fnap = new FNAP_JOG_FRP()
            {
                Index = index,
                Frp = frp
            };

            // The output size matches the input size so that Ret is written back into this block.
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_JOG_FRP), sizeof(FNAP_JOG_FRP), FnapName, "FnapSetFrp");
            Owner.Owner.DeviceIoControl(&fnap.Header);
            return fnap.Ret;
        }
    }

    /// <summary>
    /// Typed view over the shared config block of a jog issuer. Its properties read live through
    /// Pointer.
    /// </summary>
    public class SWJog : BaseSwitchAreaObject<JOGISSUER_CONFIG>
    {
        public InSWPort<bool> IsActive_Obj { get; }
        public InSWPort<int> ChannelId_Obj { get; }
        public InSWPort<double> MaxUserFrp_Obj { get; }
        public InSWPort<bool> IsG00Frp100_Obj { get; }
        public InSWPort<double> DeltaFrp_Obj { get; }
        public InSWPort<int> State_Obj { get; }
        public InSWPort<bool> UseAccChangeTime_Obj { get; }
        public unsafe bool IsActive => Pointer->IsActive;
        public unsafe int ChannelId => Pointer->ChannelId;
        public unsafe double MaxUserFrp => Pointer->MaxUserFrp;
        public unsafe bool IsG00Frp100 => Pointer->IsG00Frp100;
        public unsafe double DeltaFrp => Pointer->DeltaFrp;
        public unsafe int State => Pointer->State;
        public unsafe bool UseAccChangeTime => Pointer->UseAccChangeTime;
    }

    /// <summary>
    /// Per-axis view over the jog issuer's shared axis block. Its properties read live through
    /// Pointer.
    /// </summary>
    public class SWJogAxis : BaseSwitchAreaObject<JOGISSUER_AXIS>
    {
        public InSWPort<bool> IsCheckLimit_Obj { get; }
        public InSWPort<double> StartupVelocity_Obj { get; }
        public InSWPort<double> Acceleration_Obj { get; }
        public InSWPort<double> Deceleration_Obj { get; }
        public InSWPort<double> Jerk_Obj { get; }
        public InSWPort<double> MaxVelocity_Obj { get; }
        public InSWPort<double> Velocity_Obj { get; }
        public InSWPort<double> UpperLimit_Obj { get; }
        public InSWPort<double> LowerLimit_Obj { get; }
        public InSWPort<double> CurCoor_Obj { get; }
        public InSWPort<double> Frp_Obj { get; }
        public InSWPort<double> AccChangeTime_Obj { get; }
        public InSWPort<IntPtr> Name_Obj { get; }
        public unsafe bool IsCheckLimit=> Pointer->IsCheckLimit;
        public unsafe double StartupVelocity => Pointer->StartupVelocity;
        public unsafe double Acceleration => Pointer->Acceleration;
        public unsafe double Deceleration => Pointer->Deceleration;
        public unsafe double Jerk=>Pointer->Jerk;
        public unsafe double MaxVelocity=>Pointer->MaxVelocity;
        public unsafe double Velocity => Pointer->Velocity;
        public unsafe double UpperLimit => Pointer->UpperLimit;
        public unsafe double LowerLimit => Pointer->LowerLimit;
        public unsafe double CurCoor => Pointer->CurCoor;
        public unsafe double Frp => Pointer->Frp;
        public unsafe double AccChangeTime => Pointer->AccChangeTime;
    }
}
