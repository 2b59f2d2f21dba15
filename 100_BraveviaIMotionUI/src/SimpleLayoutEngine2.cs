/*
 * A panel whose layout engine stacks children vertically in collection order. Each child fills the
 * width inside the padding, takes its preferred height and is followed by a 2-pixel gap.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace Bravevia.IMotion.UI
{
    public class SimpleLayoutPanel2 : Panel
    {
        public override LayoutEngine LayoutEngine
        {
            get { return layoutEngine; }
        }

        private LayoutEngine layoutEngine = new SimpleLayoutEngine2();
    }

    public class SimpleLayoutEngine2 : LayoutEngine
    {
        public override bool Layout(object container, LayoutEventArgs layoutEventArgs)
        {
            // Any Panel can be laid out by this engine, not only SimpleLayoutPanel2.
            var panel = (Panel)container;

            int panelWidth = panel.Width;
            int panelHeight = panel.Height;

            int panelX = panel.Padding.Left;
            int panelY = panel.Padding.Top;

            panelWidth -= (panel.Padding.Left + panel.Padding.Right);
            panelHeight -= (panel.Padding.Top + panel.Padding.Bottom);

            int verticalSpacing = 2;

            // Visible and hidden children alike advance y by their height plus 2.
            foreach (Control control in panel.Controls)
            {
                control.Location = new Point(panelX, panelY);
                // Example: with a width of 300, padding 10 on each side and a preferred height of
                // 24, the child gets 280 x 24 at (10, 10), and the next child starts at y = 36.
                control.Size = new Size(panelWidth, control.PreferredSize.Height);
                panelY += control.Size.Height;
                panelY += verticalSpacing;
            }

            return false;
        }
    }
}
