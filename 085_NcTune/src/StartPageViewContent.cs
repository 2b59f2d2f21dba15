/*
 * Workbench document that hosts the start page control under a title taken from a resource tag.
 */
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;
using System.Windows;

namespace NcTune
{
    /// <summary>
    /// StartPageView
    /// </summary>
    public class StartPageViewContent : AbstractViewContent
    {
        private object view;

        public override object Control
        {
            get
            {
                // The view is built on first access, and that same instance is returned
                // afterwards.
                if (view == null)
                {
                    view = new StartPageView();
                }
                return view;
            }
        }

        public StartPageViewContent()
        {
            // SetLocalizedTitle receives a resource tag rather than literal title text.
            this.SetLocalizedTitle("${res:NcTune.StartPage.Title}");
        }
    }
}
