/*
 * Two issuer classes, one for increase moves and one for jog moves, each drive a native device and
 * map its shared memory. An issuer is built with an owner and a name, then Configure sends a
 * configure request. The reply gives a fifo, a config area and an array of per-axis areas, which
 * the SW wrapper classes expose both as direct reads and as InSWPort objects bound to field
 * addresses. Run, SetFrp, Leave and Abort each fill a stack request struct whose header names the
 * issuer and the command, pass its address to DeviceIoControl, and read any result back from that
 * same struct. Until Configure has run, IsActive, ChannelId and State fall back to the base class
 * values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;
using Device;
using EncryptAndDecrypt;


namespace Bravevia.MotionControl {
    /// <summary>
    /// Until Configure runs, SW and SWAxes are null and AxisCount is 0; after it, status reads come
    /// straight from the device's config area.
    /// </summary>
    public class RTIncreaseIssuer : CIssuer {
        /// <summary>
        /// Checks SW for null so the property still answers before Configure; once SW is set, each
        /// read goes to native memory, so it reflects the device's current value rather than a
        /// cached copy.
        /// </summary>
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
                // SW?.ChannelId yields a null int? while SW is unset, and ?? then takes the base
                // value.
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
        /// <summary>
        /// Assigned only in Configure; it wraps memory owned by the device, so it is valid only
        /// while that mapping exists.
        /// </summary>
        public SWIncrease SW { get; private set; }
        public SWIncreaseAxis[] SWAxes { get; private set; }

        /// <summary>Binds the issuer to a channel and maps its switch areas.</summary>
        internal unsafe void Configure(int channelId, int numOfAxis)
        {
            // The sizes of the config and axis structs are sent so the device lays out its areas
            // to match these managed struct layouts; changing either struct must keep both sides
            // in step.
            FNAP_ISSUER_CONFIGURE fnap = FNAP_ISSUER_CONFIGURE.Send(Owner.Owner, FnapName, channelId, numOfAxis, sizeof(INCREASEISSUER_CONFIG), sizeof(INCREASEISSUER_AXIS));
            AxisCount = numOfAxis;
            // The fifo pointer comes from the same reply as the areas and is stored on the base
            // issuer.
            UpFifo = fnap.UpFifo;
            SW = new SWIncrease((INCREASEISSUER_CONFIG*)fnap.SW);
            // The array length follows numOfAxis as passed in, which is also what was sent to the
            // device.
            SWAxes = new SWIncreaseAxis[numOfAxis];
            for (int i = 0; i < numOfAxis; i++)
            {
                // The cast binds before the addition, so i steps in whole INCREASEISSUER_AXIS
                // records: for i = 2 the pointer lands 2 * sizeof(INCREASEISSUER_AXIS) bytes past
                // the first axis.
                SWAxes[i] = new SWIncreaseAxis((INCREASEISSUER_AXIS*)fnap.Axes + i);
            }
        }

        /// <summary>
        /// The constructor only records the owner and the name; no device call happens until
        /// Configure.
        /// </summary>
        public RTIncreaseIssuer(RTCNC cnc, string name)
        {
            Owner = cnc;
            FnapName = name;
            AxisCount = 0;
        }

        public unsafe bool Run(int index, int direction)
        {
            FNAP_INCREASE_RUN fnap = new FNAP_INCREASE_RUN() {
                Index = index,
                Direction = direction
            };

            // Input and output sizes are both the full struct, so the device can write Ret back
            // into fnap; the return value is read only after DeviceIoControl returns.
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_INCREASE_RUN), sizeof(FNAP_INCREASE_RUN), FnapName, "FnapRun");
            Owner.Owner.DeviceIoControl(&fnap.Header);
            return fnap.Ret;
        }

        public unsafe void Leave()
        {
            // Leave sends a header-only command with output size 0, so nothing is read back and
            // the caller gets no result.
            FNAP_CNC_VOID fnap = new FNAP_CNC_VOID();

            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_CNC_VOID), 0, FnapName, "FnapLeave");
            Owner.Owner.DeviceIoControl(&fnap.Header);
        }

        public unsafe void Abort()
        {
            FNAP_CNC_VOID fnap = new FNAP_CNC_VOID();

            // Same shape as Leave, but with the "FnapAbort" command name.
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_CNC_VOID), 0, FnapName, "FnapAbort");
            Owner.Owner.DeviceIoControl(&fnap.Header);
        }

        /// <summary>
        /// Passes straight through to the base implementation.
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
            // index picks the axis; the struct is sent with a full-size output so Ret comes back
            // in place, like Run.
            FNAP_INCREASE_FRP fnap = new FNAP_INCREASE_FRP()
            {
                Index = index,
                Frp = frp
            };

            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_INCREASE_FRP), sizeof(FNAP_INCREASE_FRP), FnapName, "FnapSetFrp");
            Owner.Owner.DeviceIoControl(&fnap.Header);
            return fnap.Ret;
        }
    }

    /// <summary>
    /// Each property reads the config area through the base's Pointer at call time. Each *_Obj port
    /// is bound to the address of one field, so the native area must outlive this object.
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
        /// <summary>
        /// Ports take field addresses computed from the raw pointer, so every port and the plain
        /// properties see the same memory.
        /// </summary>
        public unsafe SWIncrease(INCREASEISSUER_CONFIG* pointer) : base(pointer)
        {
            IsActive_Obj = new InSWPort<bool>(&pointer->IsActive);
            ChannelId_Obj = new InSWPort<int>(&pointer->ChannelId);
            IsG00Frp100_Obj = new InSWPort<bool>(&pointer->IsG00Frp100);
            MaxPpc_Obj = new InSWPort<int>(&pointer->MaxPpc);
            PerPulse_Obj = new InSWPort<double>(&pointer->PerPulse);
            DeltaFrp_Obj = new InSWPort<double>(&pointer->DeltaFrp);
            MaxUserFrp_Obj = new InSWPort<double>(&pointer->MaxUserFrp);
            State_Obj = new InSWPort<int>(&pointer->State);
            UseAccChangeTime_Obj = new InSWPort<bool>(&pointer->UseAccChangeTime);
        }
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
    /// Per-axis view over one INCREASEISSUER_AXIS record, following the same port-plus-getter
    /// pattern as SWIncrease.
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
        /// <summary>
        /// The name field is exposed only through this port over the raw pointer; the class has no
        /// string property for it.
        /// </summary>
        public InSWPort<IntPtr> Name_Obj { get; }
        /// <summary>
        /// The pointer is one element of the axes array computed in Configure; each instance covers
        /// exactly one axis record.
        /// </summary>
        public unsafe SWIncreaseAxis(INCREASEISSUER_AXIS* pointer) : base(pointer)
        {
            Velocity_Obj = new InSWPort<double>(&pointer->Velocity);
            MaxVelocity_Obj = new InSWPort<double>(&pointer->MaxVelocity);
            StartupVelocity_Obj = new InSWPort<double>(&pointer->StartupVelocity);
            Acceleration_Obj = new InSWPort<double>(&pointer->Acceleration);
            Deceleration_Obj = new InSWPort<double>(&pointer->Deceleration);
            Distance_Obj = new InSWPort<double>(&pointer->Distance);
            CurCoor_Obj = new InSWPort<double>(&pointer->CurCoor);
            Jerk_Obj = new InSWPort<double>(&pointer->Jerk);
            Frp_Obj = new InSWPort<double>(&pointer->Frp);
            AccChangeTime_Obj = new InSWPort<double>(&pointer->AccChangeTime);
            IsCheckLimit_Obj = new InSWPort<bool>(&pointer->IsCheckLimit);
            LowerLimit_Obj = new InSWPort<double>(&pointer->LowerLimit);
            UpperLimit_Obj = new InSWPort<double>(&pointer->UpperLimit);
            Name_Obj = new InSWPort<IntPtr>(&pointer->Name);
        }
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
    /// Follows the same configure and request pattern as RTIncreaseIssuer, using the jog structs
    /// and request types, and has no Leave command.
    /// </summary>
    public class RTJogIssuer : CIssuer {
        public override bool IsActive
        {
            get
            {
                // Falls back to the base value while SW is null, that is, before Configure.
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
        public SWJog SW { get; private set; }
        public SWJogAxis[] SWAxes { get; private set; }

        /// <summary>Binds the issuer to a channel and maps its switch areas.</summary>
        internal unsafe void Configure(int channelId, int numOfAxis)
        {
            // Jog config and axis struct sizes are sent so the device lays out its areas to match
            // these types.
            FNAP_ISSUER_CONFIGURE fnap = FNAP_ISSUER_CONFIGURE.Send(Owner.Owner, FnapName, channelId, numOfAxis, sizeof(JOGISSUER_CONFIG), sizeof(JOGISSUER_AXIS));
            AxisCount = numOfAxis;
            UpFifo = fnap.UpFifo;
            SW = new SWJog((JOGISSUER_CONFIG*)fnap.SW);
            SWAxes = new SWJogAxis[numOfAxis];
            for (int i = 0; i < numOfAxis; i++)
            {
                // The cast binds first, so pointer arithmetic advances by sizeof(JOGISSUER_AXIS)
                // per axis.
                SWAxes[i] = new SWJogAxis((JOGISSUER_AXIS*)fnap.Axes + i);
            }
        }

        public RTJogIssuer(RTCNC cnc, string name)
        {
            Owner = cnc;
            FnapName = name;
            AxisCount = 0;
        }

        public unsafe bool Run(int index, int direction)
        {
            FNAP_JOG_RUN fnap = new FNAP_JOG_RUN()
            {
                Index = index,
                Direction = direction
            };

            // A full-size output lets the device write Ret into fnap, which is returned after the
            // call.
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_JOG_RUN), sizeof(FNAP_JOG_RUN), FnapName, "FnapRun");
            Owner.Owner.DeviceIoControl(&fnap.Header);
            return fnap.Ret;
        }

        public unsafe void Abort()
        {
            FNAP_CNC_VOID fnap = new FNAP_CNC_VOID();

            // Output size 0: the abort is fire-and-forget from this side.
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

            // Uses the same "FnapSetFrp" command name as the increase issuer; the issuer's
            // FnapName in the header decides which device object receives it.
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_JOG_FRP), sizeof(FNAP_JOG_FRP), FnapName, "FnapSetFrp");
            Owner.Owner.DeviceIoControl(&fnap.Header);
            return fnap.Ret;
        }
    }

    /// <summary>
    /// Covers a smaller field set than SWIncrease: it has no MaxPpc or PerPulse.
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
        /// <summary>
        /// Ports are bound to field addresses inside the jog config area, which must stay mapped
        /// while this object is used.
        /// </summary>
        public unsafe SWJog(JOGISSUER_CONFIG* pointer) : base(pointer)
        {
            IsActive_Obj = new InSWPort<bool>(&pointer->IsActive);
            ChannelId_Obj = new InSWPort<int>(&pointer->ChannelId);
            MaxUserFrp_Obj = new InSWPort<double>(&pointer->MaxUserFrp);
            IsG00Frp100_Obj = new InSWPort<bool>(&pointer->IsG00Frp100);
            DeltaFrp_Obj = new InSWPort<double>(&pointer->DeltaFrp);
            State_Obj = new InSWPort<int>(&pointer->State);
            UseAccChangeTime_Obj = new InSWPort<bool>(&pointer->UseAccChangeTime);
        }
        public unsafe bool IsActive => Pointer->IsActive;
        public unsafe int ChannelId => Pointer->ChannelId;
        public unsafe double MaxUserFrp => Pointer->MaxUserFrp;
        public unsafe bool IsG00Frp100 => Pointer->IsG00Frp100;
        public unsafe double DeltaFrp => Pointer->DeltaFrp;
        public unsafe int State => Pointer->State;
        public unsafe bool UseAccChangeTime => Pointer->UseAccChangeTime;
    }

    /// <summary>
    /// Per-axis jog view; unlike SWIncreaseAxis it has no Distance field.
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
        /// <summary>
        /// As with the increase axis, the name field is exposed only as a raw pointer port.
        /// </summary>
        public InSWPort<IntPtr> Name_Obj { get; }
        public unsafe SWJogAxis(JOGISSUER_AXIS* pointer) : base(pointer)
        {
            IsCheckLimit_Obj = new InSWPort<bool>(&pointer->IsCheckLimit);
            StartupVelocity_Obj = new InSWPort<double>(&pointer->StartupVelocity);
            Acceleration_Obj = new InSWPort<double>(&pointer->Acceleration);
            Deceleration_Obj = new InSWPort<double>(&pointer->Deceleration);
            Jerk_Obj = new InSWPort<double>(&pointer->Jerk);
            MaxVelocity_Obj = new InSWPort<double>(&pointer->MaxVelocity);
            Velocity_Obj = new InSWPort<double>(&pointer->Velocity);
            UpperLimit_Obj = new InSWPort<double>(&pointer->UpperLimit);
            LowerLimit_Obj = new InSWPort<double>(&pointer->LowerLimit);
            CurCoor_Obj = new InSWPort<double>(&pointer->CurCoor);
            Frp_Obj = new InSWPort<double>(&pointer->Frp);
            AccChangeTime_Obj = new InSWPort<double>(&pointer->AccChangeTime);
            Name_Obj = new InSWPort<IntPtr>(&pointer->Name);
        }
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
