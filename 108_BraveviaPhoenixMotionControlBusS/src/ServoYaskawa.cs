using Bravevia.Phoenix.Plc;
using Bravevia.Phoenix.MotionControl.Framework;
using Bravevia.Phoenix.Framework.Status;
using Bravevia.Phoenix.MotionControl.Core.IOCTL;
using System.Runtime.CompilerServices;

using Bravevia.Phoenix.Framework.Log;
using Bravevia.Phoenix.Framework.Localization;
using Bravevia.Phoenix.Framework.Utils;

namespace Bravevia.Phoenix.MotionControl.BusServo
{
    /// <summary>
    /// Unnumbered, so the order fixes the values: SPINDLEX 0, POSING 1.
    /// </summary>
    public enum PosingMethod
    {
        POSING_METHOD_SPINDLEX,
        POSING_METHOD_POSING
    }

    internal enum StartAdjState
    {
        /// <summary>
        /// Negative for an unsupported servo, positive when a reset is needed, zero only on
        /// success.
        /// </summary>
        InvalidServoType = -1,
        Succeed = 0 ,
        NeedReset = 1
    };
}
