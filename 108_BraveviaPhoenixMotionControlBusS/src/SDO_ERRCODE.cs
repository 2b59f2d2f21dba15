/*
 * Lists SDO result codes: zero is success and each failure has its own negative value.
 */
#region Using


#endregion

namespace Bravevia.Phoenix.MotionControl.BusServo
{
    public enum SDO_ERRCODE
    {
        OK = 0,
        SEND_FAIL = -1,
        RESPONSE_TIMEOUT = -2,
        INSTANCE_INVALID = -3,
        LAMBDA_FAIL = -4,
        SIZE_OUTOFRANGE = -5,
        INDEX_OUTOFRANGE = -6,
        SUBINDEX_OUTOFRANGE = -7
    }
}
