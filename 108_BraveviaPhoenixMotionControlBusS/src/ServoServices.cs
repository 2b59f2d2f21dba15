using System;
using Bravevia.Phoenix.MotionControl.Core;

namespace Bravevia.Phoenix.MotionControl.BusServo
{
    /// <summary>
    /// One bus servo drive of the manager: its communication, parameters and automatic tuning over the
    /// drive library, bound to its interpolation axis.
    /// </summary>
    public class ServoServices
    {
        internal ServoServices(IntPtr handle, ServoManager owner, Axis axis)
        {
            ServiceNative = new ServoServicesNative(handle);
            OwnerManager = owner;
            Axis = axis;
            Comm = new ServoComm(this);
            Param = new ServoParam(this);
            AdjustCtrl = new ServoAdjust(this);
            Register = new WISEServoRegister(this);
        }

        internal ServoServicesNative ServiceNative { get; }

        public ServoManager OwnerManager { get; }

        /// <summary>The interpolation axis the drive moves.</summary>
        public Axis Axis { get; }

        public ServoComm Comm { get; }

        public ServoParam Param { get; }

        public ServoAdjust AdjustCtrl { get; }

        /// <summary>The drive's licence register (WISE drives).</summary>
        public WISEServoRegister Register { get; }

        public ServoType ServoType => Comm.ServoType;

        /// <summary>The drive's model name as the drive reports it.</summary>
        public string ServoModel => Comm.GetServoModel();

        /// <summary>True from the start of the system's exit, while the drive is being disconnected.</summary>
        public bool IsDisconnecting { get; private set; }

        /// <summary>The drive's place on the bus.</summary>
        public int GetOrder()
        {
            return ServiceNative.GetOrder();
        }

        public void Elapsed()
        {
            Comm.Elapsed();
            Param.Elapsed();
        }

        /// <summary>Binds the drive's communication mode to the axis (the system has started).</summary>
        public void UpdateBinding()
        {
            Axis.CommMode = Comm.CommMode == CommMode.CommNone ? 0 : 1;
        }

        public void OnTerminating()
        {
            IsDisconnecting = true;
            ServiceNative.Disconnect();
        }

        /// <summary>The drive's servo is on (ControllerApp Absolute waits for it).</summary>
        public bool IsSVON => Comm.IsSvon();

        public void Connect() => ServiceNative.Connect();

        public void Disconnect() => ServiceNative.Disconnect();

        /// <summary>Marks a disconnection made on purpose (an encoder reset of ControllerApp Absolute), as at exit.</summary>
        public void SetDisconnectState(bool isDisconnecting) => IsDisconnecting = isDisconnecting;
    }

    /// <summary>The automatic tuning of a drive (Yaskawa drives tune themselves on request).</summary>
    public class ServoAdjust
    {
        private readonly M2YasAdjNative native;

        internal ServoAdjust(ServoServices owner)
        {
            native = new M2YasAdjNative { Handle = owner.ServiceNative.M2YasGetAdj() };
        }

        public bool IsAdjusting => native.GetAdjState() == AdjState.Adjusting;

        public bool AbortAdjust
        {
            set
            {
                if (value)
                    native.AbortAdj();
            }
        }
    }
}
