/*
 * Document-area view that hosts the log user control. The control is created on first access and
 * then reused, and the tab title comes from a localized resource string.
 */
using System.Windows.Controls;
using ICSharpCode.SharpDevelop.Workbench;
using Log.AddIn.UserControls;

namespace Log.AddIn
{
    public class LogViewContent : AbstractViewContent
    {
        private UCLog log;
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
        public LogViewContent()
        {
            this.SetLocalizedTitle("${res:NcConfig.Log.Log}");
        }
    }
}
