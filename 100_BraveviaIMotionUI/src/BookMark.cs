/*
 * A Windows Forms control that paints a bookmark marker: a filled head square, a dotted line
 * leading away from it in one of four directions, and optional red text centred in the head. Each
 * paint asks GetRectangle for the head and line rectangles, using LineDirection, HeadWidth,
 * HeadHeight, LineThick and the control's current size. It then sets the control's Region to those
 * two rectangles, so only the marker stays visible and hit-testable.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Bravevia.IMotion.UI
{
    public class BookMark : UserControl
    {
        /// <summary>
        /// Disposed in Dispose together with the control.
        /// </summary>
        private IContainer components = new Container();

        public BookMark()
        {
            InitializeComponent();
        }

        [Browsable(true)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
        /// <summary>
        /// Selects which GetRectangle branch lays out head and line.
        /// </summary>
        [Browsable(true)]
        public FlowDirection LineDirection
        {
            get;
            set;
        } = FlowDirection.TopDown;
        [Browsable(true)]
        public int HeadWidth
        {
            get;
            set;
        } = 25;
        [Browsable(true)]
        public int HeadHeight
        {
            get;
            set;
        } = 25;
        /// <summary>
        /// Serves both as the pen width and as the line rectangle's thickness, and is subtracted
        /// from the head size to centre the line: (25 - 3) / 2 = 11 with the defaults.
        /// </summary>
        [Browsable(true)]
        public int LineThick = 3;

        private void BookMark_Load(object sender, EventArgs e)
        {

        }

        private void BookMark_Paint(object sender, PaintEventArgs e)
        {
            var bookColor = Color.DarkGray;
            GetRectangle(out Rectangle head, out Rectangle line);

            e.Graphics.FillRectangle(new SolidBrush(bookColor), head);
            var linePen = new Pen(bookColor, LineThick);
            linePen.DashOffset = 1f;
            linePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            // Because the line rectangle is exactly LineThick wide or tall, Right - 3 equals Left
            // (or Bottom - 3 equals Top) at the default thickness, so the stroke runs straight and
            // stops 3 pixels short of the far edge.
            e.Graphics.DrawLine(linePen, line.Left, line.Top, line.Right - 3, line.Bottom - 3);
            if (!string.IsNullOrEmpty(Text))
            {
                var fh = e.Graphics.MeasureString(Text, Font);
                // Centres the measured text in the head, e.g. a 12-wide string in a 25-wide head
                // starts at x = 6.5.
                var hr = new RectangleF(head.X + (head.Width - fh.Width) / 2,
                                       head.Y + (head.Height - fh.Height) / 2,
                                       fh.Width, fh.Height);
                e.Graphics.DrawString(Text, Font, Brushes.Red, hr);
            }

            var regionPath = new System.Drawing.Drawing2D.GraphicsPath();
            regionPath.AddRectangle(head);
            regionPath.AddRectangle(line);
            // Replaces the region on every paint, so it follows changes in size or direction.
            Region = new Region(regionPath);
        }

        /// <summary>
        /// With TopDown and the default 30x100 size, head is (0,0,25,25) and line is (11,25,3,75),
        /// directly below and touching the head.
        /// </summary>
        private void GetRectangle(out Rectangle head, out Rectangle line)
        {
            switch (LineDirection)
            {
                case FlowDirection.LeftToRight:
                    {
                        head = new Rectangle(0, 0, HeadWidth, HeadHeight);
                        line = new Rectangle(HeadWidth, (HeadHeight - LineThick) / 2, Width - HeadWidth, LineThick);
                        break;
                    }
                case FlowDirection.TopDown:
                    {

                        head = new Rectangle(0, 0, HeadWidth, HeadHeight);
                        line = new Rectangle((HeadWidth - LineThick) / 2, HeadHeight, LineThick, Height - HeadHeight);
                        break;
                    }
                case FlowDirection.RightToLeft:
                    {
                        // The head sits at the right edge and the line fills the width to its
                        // left.
                        head = new Rectangle(Width - HeadWidth, 0, HeadWidth, HeadHeight);
                        line = new Rectangle(0, (HeadHeight - LineThick) / 2, Width - HeadWidth, LineThick);
                        break;
                    }
                case FlowDirection.BottomUp:
                    {
                        head = new Rectangle(0, Height - HeadHeight, HeadWidth, HeadHeight);
                        line = new Rectangle((HeadWidth - LineThick) / 2, 0, LineThick, Height - HeadHeight);
                        break;
                    }
                // Other values give empty rectangles, so nothing is drawn and the region becomes
                // empty.
                default:
                    {
                        head = new Rectangle();
                        line = new Rectangle();
                        break;
                    }
            }
        }
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserControl1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UserControl1";
            this.Size = new System.Drawing.Size(30, 100);
            this.Load += new System.EventHandler(this.BookMark_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.BookMark_Paint);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
