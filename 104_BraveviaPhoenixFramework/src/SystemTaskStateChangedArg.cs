/*
 * Carries a working flag that is fixed at construction and describes a system task's new state.
 */
namespace Bravevia.Phoenix.Framework
{
    public class SystemTaskStateChangedArg
    {
        private bool isWorking;

        public SystemTaskStateChangedArg(bool isWorking)
        {
            this.IsWorking = isWorking;
        }

        public bool IsWorking
        {
            get { return isWorking; }
            private set { isWorking = value; }
        }
    }
}
