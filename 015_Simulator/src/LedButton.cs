/*
 * A button that draws a small yellow square with an orange border near its top-left corner while
 * Led is true.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Simulator
{
    public class LedButton : Button
    {
        static Pen p = new Pen(Color.Orange, 1);
        static SolidBrush b = new SolidBrush(Color.Yellow);
        static Rectangle rect = new Rectangle(4, 4, 8, 8);

        private bool m_bLed = false;

        public bool Led
        {
            get { return m_bLed; }
            set
            {
                if (value != m_bLed)
                {
                    m_bLed = value;
                    // Only the 8x8 lamp area is repainted, and only when the value really changes.
                    Invalidate(rect);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // The lamp is painted after the normal button face so it stays on top.
            base.OnPaint(pe);

            if (this.Led)
            {
                pe.Graphics.FillRectangle(b, rect);
                pe.Graphics.DrawRectangle(p, rect);
            }
        }
    }
}
