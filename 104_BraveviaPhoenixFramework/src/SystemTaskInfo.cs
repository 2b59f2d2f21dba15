/*
 * Holds a task's fixed name and a working flag that can be set at any time, with no
 * synchronization.
 */
namespace Bravevia.Phoenix.Framework
{
    public class SystemTaskInfo
    {
        private readonly string taskName;

        public SystemTaskInfo(string name)
        {
            this.taskName = name;
        }


        public string Name { get { return taskName; } }

        private bool isWorking;

        public bool IsWorking
        {
            get
            {
                return isWorking;
            }
            set
            {
                isWorking = value;
            }
        }
    }
}
