using SharpDevelop = ICSharpCode.SharpDevelop;
using Bravevia.Phoenix.Framework;

namespace NcTune
{
    /// <summary>Pad hosting the port view.</summary>
    public class PortPad : SharpDevelop.Workbench.AbstractPadContent
    {
        /// <summary>
        /// Created with the pad, so its view model reads the ports at that time. The getter
        /// rebuilds the view only when the field is null.
        /// </summary>
        PortView view = new PortView();
        /// <summary>
        /// Initializes a new instance of the <see cref="PortPad"/> class.
        /// </summary>
        public PortPad() { }

        /// <summary>
        /// Gets a user interface control to be shown inside the pad.
        /// </summary>
        public override object Control
        {
            get
            {
                if (view == null)
                {
                    view = new PortView();
                }
                return view;
            }
        }
    }
}
