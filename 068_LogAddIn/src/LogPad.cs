/*
 * Pad that hosts the log user control. The control is created the first time Control is read, and
 * that same instance is returned on every later read.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;
using Log.AddIn.UserControls;
using NcConfig;

namespace Log.AddIn
{
    public class LogPad : AbstractPadContent
    {
        UCLog log;
        public override object Control
        {
            get
            {
                if (log == null)
                {
                    log = new UCLog();
                }
                return log;
            }
        }
    }
}
