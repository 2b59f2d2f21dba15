/*
 * Declares a two-member positioning method enum and an internal start-state enum whose negative
 * member marks an invalid servo type.
 */
using Bravevia.Phoenix.Plc;
using System.Runtime.CompilerServices;


namespace Bravevia.Phoenix.MotionControl.BusServo
{
    public enum PosingMethod
    {
        POSING_METHOD_SPINDLEX,
        POSING_METHOD_POSING
    }

    internal enum StartAdjState
    {
        InvalidServoType = -1,
        Succeed = 0 ,
        NeedReset = 1
    };
}
