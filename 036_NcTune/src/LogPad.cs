/*
 * Workbench pad whose content is a LogView; the view is created with the pad, and the Control
 * getter recreates it if the field is ever null.
 */
namespace NcTune
{
	using ICSharpCode.Core;
	using ICSharpCode.SharpDevelop;
	using ICSharpCode.SharpDevelop.Workbench;
	
	public class LogPad : AbstractPadContent
	{
		public override object Control
		{
			get {
				if (view == null)
                {
                    view = new LogView();
                }
                return view;
            }

		}

        private LogView view = new LogView();
	}
}
