/*
 * A panel whose layout engine stacks every child top to bottom at the padded left edge. Each child
 * is stretched to the inner width, keeps its preferred height and is followed by a 2-pixel gap.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace Bravevia.IMotion.UI
{
    public class SimpleLayoutPanel : Panel
    {
        public override LayoutEngine LayoutEngine
        {
            get { return layoutEngine; }
        }

        private LayoutEngine layoutEngine = new SimpleLayoutEngine();
    }

    public class SimpleLayoutEngine : LayoutEngine
    {
        public override bool Layout(object container, LayoutEventArgs layoutEventArgs)
        {
            // The hard cast means only SimpleLayoutPanel containers are accepted, and any other
            // container throws.
            var panel = (SimpleLayoutPanel)container;

            int panelWidth = panel.Width;
            int panelHeight = panel.Height;

            int panelX = panel.Padding.Left;
            int panelY = panel.Padding.Top;

            panelWidth -= (panel.Padding.Left + panel.Padding.Right);
            panelHeight -= (panel.Padding.Top + panel.Padding.Bottom);

            int verticalSpacing = 2;

            // Hidden controls are placed too, so they still take up vertical space.
            foreach (Control control in panel.Controls)
            {
                control.Location = new Point(panelX, panelY);
                // Example: with 4 pixels of padding and a width of 200, children sit at x = 4 with
                // width 192. Heights of 20 and 30 put them at y = 4 and y = 26.
                control.Size = new Size(panelWidth, control.PreferredSize.Height);
                panelY += control.Size.Height;
                panelY += verticalSpacing;
            }

            // Returning false means the parent is not asked to lay out again.
            return false;
        }
    }
}
