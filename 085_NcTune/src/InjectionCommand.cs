/*
 * Wraps a menu command and adds a fixed enabled flag; Run and the IsEnabled setter pass through to
 * the wrapped command and do nothing when it is null.
 */
using ICSharpCode.Core;

namespace NcTune
{
    class InjectionCommand :AbstractMenuCommand
    {
        private readonly bool condition;
        private readonly AbstractMenuCommand inner;

        public InjectionCommand(AbstractMenuCommand inner,bool condition)
        {
            this.condition = condition;
            this.inner = inner;
        }

        public override bool IsEnabled
        {
            get
            {
                // True only when a wrapped command exists, reports itself enabled, and the
                // constructor flag was true.
                return inner != null && inner.IsEnabled && condition;
            }
            set
            {
                if (inner != null)
                    inner.IsEnabled = value;
            }
        }

        public override void Run()
        {
            if (inner != null)
                inner.Run();
        }
    }
}
