/*
 * Carries a success flag back from a callback run through SynchronizationContext.Send.
 */
namespace Bravevia.MotionControl
{
    public class FlyCutDiagnosisControllResult
    {
        public bool Result { get; set; }
    }
}
