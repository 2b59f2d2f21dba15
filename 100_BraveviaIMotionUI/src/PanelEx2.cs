/*
 * Panel that keeps its scroll position when a child control gets focus, instead of scrolling to
 * show that control.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// 滚动面板
    /// </summary>
    public class PanelEx2 : DevComponents.DotNetBar.PanelEx
    {
        protected override Point ScrollToControl(Control activeControl)
        {
            //不要自动滚动
            return AutoScrollPosition;
        }
    }
}
