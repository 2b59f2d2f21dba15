/*
 * Pad content that builds its ControlPadView on first access to Control and then reuses that one
 * instance.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Workbench;

namespace NcTune
{
    public class ControlPad : AbstractPadContent
    {
        ControlPadView view;

        public override object Control
        {
            get
            {
                if (view == null)
                    view = new ControlPadView();
                return view;
            }
        }
    }
}
