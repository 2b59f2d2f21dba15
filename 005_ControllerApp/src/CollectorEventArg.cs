/*
 * Carries a single progress value from collection events to their handlers.
 */
namespace ControllerApp
{
    public class CollectorEventArg
    {
        public double ProgressValue { get; set; }
    }
}
