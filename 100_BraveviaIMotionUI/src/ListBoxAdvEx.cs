/*
 * List box that keeps its scroll position when a child control gets focus, instead of scrolling
 * that control into view.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// 列表框
    /// </summary>
    public class ListBoxAdvEx : DevComponents.DotNetBar.ListBoxAdv
    {
        protected override Point ScrollToControl(Control activeControl)
        {
            //不要自动滚动
            return AutoScrollPosition;
        }
    }
}
