/*
 * Hosts the tool compensation view in a workbench pad. The view is created on the first read of
 * Control, and later reads return that same instance.
 */
using System.Windows.Controls;
using ICSharpCode.SharpDevelop.Workbench;
using Bravevia.Phoenix.UI.Interactions;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;

namespace NcTune
{
    public class ToolCompensationsPad : AbstractPadContent
    {
        ToolCompensationsView view;

        public override object Control
        {
            get
            {
                if (view == null)
                {
                    view = new ToolCompensationsView();
                }
                return view;
            }
        }
    }
}
