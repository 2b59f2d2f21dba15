/*
 * Host pad whose Control creates one TocProjectBrowserView on first access and returns that same
 * instance on every later call.
 */
using Toc.Project.AddIn.UserControls;
using ICSharpCode.SharpDevelop.Workbench;

namespace Toc.Project.AddIn
{
	public class TocTreePad : AbstractPadContent
    {
        TocProjectBrowserView tree;
        public override object Control
        {
            get {
                if (tree == null)
                {
                    tree = new TocProjectBrowserView();
                }
                return tree;
            }
        }
	}
}
