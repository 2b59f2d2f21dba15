/*
 * Business form base whose virtual Description, Available, per-axis Prepare and Execute default to
 * null, false and no-ops.
 */
using Bravevia.IMotion.Servo;

namespace Bravevia.IMotion.UI
{
    public class BaseMonitorForm : BusinessForm
    {
        public virtual string Description { get; }
        public virtual bool Available { get; }
        public virtual void Prepare(byte axis)
        {
        }
        public virtual void Execute()
        {
        }
    }
}
