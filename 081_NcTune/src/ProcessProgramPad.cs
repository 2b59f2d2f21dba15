/*
 * A workbench pad for the program view. The Control getter creates one ProcessProgramPadView the
 * first time it is read and returns that same instance on every later read.
 */
using ICSharpCode.SharpDevelop.Workbench;
using ICSharpCode.Core;

namespace NcTune
{
    public class ProcessProgramPad : AbstractPadContent
    {
        private ProcessProgramPadView view;

        public override object Control
        {
            get
            {
                if (view == null)
                {
                    view = new ProcessProgramPadView();

                }

                return view;
            }
        }

    }
}
