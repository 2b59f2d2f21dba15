/*
 * Arranges a panel's visible children left to right in rows, starting a new row whenever the
 * running right edge would pass the display rectangle's right side. DemoLayoutPanel supplies the
 * engine and reports its preferred size as one unwrapped row. Layout gathers the controls of the
 * current row in a buffer. Offset then places that row, centres each control vertically in the row
 * height, moves the row origin down and empties the buffer for the next row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms.Layout;
using System.Windows.Forms;

namespace Bravevia.IMotion.UI
{
    public class DemoLayoutPanel : FlowLayoutPanel
    {
        /// <summary>
        /// Measures all visible children as a single row, with margins and without padding, and
        /// ignores proposedSize. With no visible child the size is 0 x 0.
        /// </summary>
        public override System.Drawing.Size GetPreferredSize(Size proposedSize)
        {
            var controls = this.Controls.OfType<Control>().Where(p => p.Visible).ToArray();
            var width = controls.Sum(p => p.Margin.Left + p.Width + p.Margin.Right);
            var height = controls.Select(p => p.Margin.Top + p.Height + p.Margin.Bottom).DefaultIfEmpty().Max();
            return new Size(width, height);
        }

        /// <summary>
        /// One engine instance is created per panel and returned on every get.
        /// </summary>
        public override LayoutEngine LayoutEngine { get; } = new DemoFlowLayout();
    }
    public class DemoFlowLayout : LayoutEngine
    {
        /// <summary>
        /// The container must be a Panel, because the cast yields null otherwise. Returning false
        /// tells WinForms the parent does not need to lay itself out again.
        /// </summary>
        public override bool Layout(object container, LayoutEventArgs layoutEventArgs)
        {
            var panel = container as Panel;
            var controls = panel.Controls.OfType<Control>().Where(p => p.Visible).ToArray();
            var buffer = new List<Control>();
            var location = panel.DisplayRectangle.Location;
            var x = location.X;
            foreach (var control in controls)
            {
                // AutoSize controls are resized before their width is added, so wrapping uses the
                // new size.
                if (control.AutoSize)
                {
                    control.Size = control.GetPreferredSize(panel.DisplayRectangle.Size);
                }
                x += control.Margin.Left + control.Width + control.Margin.Right;
                // Example: the display spans 0 to 200 and each control is 90 wide with 3-pixel
                // margins. The running x goes 96, then 192, then 288 for the third control. The
                // first two are flushed as a row, and x restarts at the row origin plus 96 for the
                // third. A first control wider than the panel finds an empty buffer and stays on
                // its row.
                if (x > panel.DisplayRectangle.Right)
                {
                    Offset(ref location, buffer);
                    x = location.X + control.Margin.Left + control.Width + control.Margin.Right;
                }
                buffer.Add(control);
            }
            // Places the last, still buffered row.
            Offset(ref location, buffer);
            return false;
        }

        /// <summary>
        /// Row height is the tallest margin box in the row. Each control gets y = row top + (height
        /// - control height) / 2, so a 20-high control in a 30-high row sits 5 lower. A null or
        /// empty list leaves location unchanged.
        /// </summary>
        private void Offset(ref Point location, List<Control> controls)
        {
            if (controls != null && controls.Count() != 0)
            {
                var height = controls.Max(p => p.Margin.Top + p.Height + p.Margin.Bottom);
                var x = location.X;
                foreach (var control in controls)
                {
                    control.Location = new Point(x + control.Margin.Left, location.Y + (height - control.Height) / 2);
                    x += control.Margin.Left + control.Width + control.Margin.Right;
                }
                location = new Point(location.X, location.Y + height);
                controls.Clear();
            }
        }
    }
}
