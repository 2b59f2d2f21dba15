/*
 * Draws a time ruler with two movable cursor lines that measure a time span, and a wave strip that
 * plots a stream of boolean samples as a square wave. BinaryLineControl keeps the cursor positions
 * in plain fields. Mouse buttons, keys and the wheel change those fields and call
 * InvalidateVisual, and OnRender reads them back while also recording the rendered width that key
 * moves clamp against. Both controls lay out time from the right edge leftward, one pixel per
 * step, so the ruler's zero and the newest sample sit at the right. BinaryWaveControl redraws
 * whenever its bound ObservableCollection<bool> changes, and it removes old samples that no longer
 * fit its width.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Interop;
using Bravevia.Phoenix.LogService;
using System.Windows.Media.Effects;
using System;
using System.ComponentModel;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 二值线背景控件。
    /// </summary>
    public class BinaryLineControl : Control
    {

        /// <summary>
        /// 标尺颜色
        /// </summary>
        public static readonly DependencyProperty RulerColorProperty =
             DependencyProperty.Register("RulerColor", typeof(Brush), typeof(BinaryLineControl),
             new FrameworkPropertyMetadata(Brushes.Red, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// 时间线颜色
        /// </summary>
        public static readonly DependencyProperty TimeLineColorProperty =
             DependencyProperty.Register("TimeLineColor", typeof(Brush), typeof(BinaryLineControl),
             new FrameworkPropertyMetadata(Brushes.Red, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// 左游标线颜色
        /// </summary>
        public static readonly DependencyProperty LeftLineColorProperty =
             DependencyProperty.Register("LeftLineColor", typeof(Brush), typeof(BinaryLineControl),
             new FrameworkPropertyMetadata(Brushes.Red, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// 右游标线颜色
        /// </summary>
        public static readonly DependencyProperty RightLineColorProperty =
             DependencyProperty.Register("RightLineColor", typeof(Brush), typeof(BinaryLineControl),
             new FrameworkPropertyMetadata(Brushes.Green, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// 网格颜色
        /// </summary>
        public static readonly DependencyProperty GridColorProperty =
             DependencyProperty.Register("GridColor", typeof(Brush), typeof(BinaryLineControl),
             new FrameworkPropertyMetadata(Brushes.Red, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// 显示网格
        /// </summary>
        public static readonly DependencyProperty IsGridShowProperty=
            DependencyProperty.Register("IsGridShow", typeof(bool), typeof(BinaryLineControl),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// 时间单位
        /// </summary>
        public static readonly DependencyProperty UnitTimeProperty =
            DependencyProperty.Register("UnitTime", typeof(double), typeof(BinaryLineControl),
            new FrameworkPropertyMetadata(5d, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// 单位名称
        /// </summary>
        public static readonly DependencyProperty UnitNameProperty =
            DependencyProperty.Register("UnitName", typeof(string), typeof(BinaryLineControl),
            new FrameworkPropertyMetadata("s", FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// While true, OnRender pins the left cursor at x=0 and the right cursor at the full width
        /// and skips the span readout; a mouse click clears it and the mouse wheel sets it again.
        /// </summary>
        private bool ResetVerticalLines = true;
        /// <summary>
        /// Width seen by the last OnRender; End and PageDown clamp to it, so before the first
        /// render the limit is 1.0.
        /// </summary>
        private double actualWidth = 1.0;
        /// <summary>
        /// Chooses which cursor the keys move; either Shift key toggles it.
        /// </summary>
        private bool isLeftLine = true;
        /// <summary>
        /// Cursor x positions in control pixels; they are not kept ordered, so the left cursor may
        /// end up to the right of the right one.
        /// </summary>
        private double leftX = 0;
        private double rightX = 0;

        /// <summary>
        /// Y of the ruler baseline: tick marks rise above it, and cursor and grid lines hang from
        /// it to the bottom.
        /// </summary>
        private double rulerPosition = 20;

        /// <summary>
        /// 标尺颜色
        /// </summary>
        [Bindable(true), Category("Appearance")]
        public Brush RulerColor
        {
            get { return (Brush)GetValue(RulerColorProperty); }
            set { SetValue(RulerColorProperty, value); }
        }

        /// <summary>
        /// 时间线颜色
        /// </summary>
        [Bindable(true), Category("Appearance")]
        public Brush TimeLineColor
        {
            get { return (Brush)GetValue(TimeLineColorProperty); }
            set { SetValue(TimeLineColorProperty, value); }
        }

        /// <summary>
        /// 左游标线颜色
        /// </summary>
        [Bindable(true), Category("Appearance")]
        public Brush LeftLineColor
        {
            get { return (Brush)GetValue(LeftLineColorProperty); }
            set { SetValue(LeftLineColorProperty, value); }
        }

        /// <summary>
        /// 右游标线颜色
        /// </summary>
        [Bindable(true), Category("Appearance")]
        public Brush RightLineColor
        {
            get { return (Brush)GetValue(RightLineColorProperty); }
            set { SetValue(RightLineColorProperty, value); }
        }

        /// <summary>
        /// 网格颜色
        /// </summary>
        [Bindable(true), Category("Appearance")]
        public Brush GridColor
        {
            get { return (Brush)GetValue(GridColorProperty); }
            set { SetValue(GridColorProperty, value); }
        }

        /// <summary>
        /// 显示网格
        /// </summary>
        [Bindable(true), Category("Appearance")]
        public bool IsGridShow
        {
            get { return (bool)GetValue(IsGridShowProperty); }
            set { SetValue(IsGridShowProperty, value); }
        }

        /// <summary>
        /// 时间单位
        /// </summary>
        [Bindable(true), Category("Appearance")]
        public double UnitTime
        {
            get { return (double)GetValue(UnitTimeProperty); }
            set { SetValue(UnitTimeProperty, value); }
        }

        /// <summary>
        /// 单位名称
        /// </summary>
        [Bindable(true), Category("Appearance")]
        public string UnitName
        {
            get { return (string)GetValue(UnitNameProperty); }
            set { SetValue(UnitNameProperty, value); }
        }


        /// <summary>
        /// A left click places the left cursor at the pointer and leaves reset mode, so the span
        /// readout appears.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            ResetVerticalLines = false;
            SetLeftLinePosition(e.GetPosition(this));
            base.OnMouseLeftButtonDown(e);
        }

        /// <summary>
        /// A right click places the right cursor at the pointer and leaves reset mode.
        /// </summary>
        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            ResetVerticalLines = false;
            SetRightLinePosition(e.GetPosition(this));
            base.OnMouseRightButtonDown(e);
        }

        /// <summary>
        /// The wheel changes no scale; it only returns both cursors to the edges on the next
        /// render.
        /// </summary>
        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            ResetVerticalLines = true;
            base.OnMouseWheel(e);
            this.InvalidateVisual();
        }

        /// <summary>
        /// Every previewed key goes through OnKeyDown before the base handler, and OnKeyDown
        /// redraws even for keys it ignores.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            OnKeyDown(e.Key);
            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// 按键处理
        /// </summary>
        /// <param name="key"></param>
        public void OnKeyDown(Key key)
        {
            // Home and End jump the active cursor to 0 or to the last rendered width, and PageUp
            // and PageDown step it 10 px, clamped to that range: with leftX=95 and width 100,
            // PageDown gives 100. Key moves leave ResetVerticalLines unchanged, so while it is
            // true the next render puts both cursors back at the edges.
            switch (key)
            {
                case Key.Home:
                    if (isLeftLine)
                        leftX = 0;
                    else
                        rightX = 0;
                    break;

                case Key.End:
                    if (isLeftLine)
                        leftX = actualWidth;
                    else
                        rightX = actualWidth;
                    break;

                case Key.LeftShift:
                case Key.RightShift:
                    isLeftLine = !isLeftLine;
                    break;

                case Key.PageUp:
                    if (isLeftLine)
                        leftX = leftX - 10 < 0 ? 0 : leftX - 10;
                    else
                        rightX = rightX - 10 < 0 ? 0 : rightX - 10;
                    break;

                case Key.PageDown:
                    if (isLeftLine)
                        leftX = leftX + 10 > actualWidth ? actualWidth : leftX + 10;
                    else
                        rightX = rightX + 10 > actualWidth ? actualWidth : rightX + 10;
                    break;
            }
            this.InvalidateVisual();
        }

        /// <summary>
        /// 通过鼠标位置设置左游标
        /// </summary>
        /// <param name="point"></param>
        public void SetLeftLinePosition(Point point)
        {
            // Negative coordinates are ignored, and nothing clamps X to the width, so a point past
            // the right edge is stored as given.
            if (point.X < 0 || point.Y < 0)
                return;

            leftX = point.X;
            this.InvalidateVisual();
        }

        /// <summary>
        /// 通过鼠标位置设置右游标
        /// </summary>
        /// <param name="point"></param>
        public void SetRightLinePosition(Point point)
        {
            if (point.X < 0 || point.Y < 0)
                return;
            rightX = point.X;
            this.InvalidateVisual();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // A transparent fill over the whole area gives the control a hit-test surface, so
            // mouse clicks reach it anywhere and not only on the drawn lines.
            Brush transparentBrush = new SolidColorBrush(Colors.Transparent);
            drawingContext.DrawRectangle(transparentBrush, null, new Rect(this.RenderSize));

            double width = this.RenderSize.Width;
            // Saved for the keyboard handlers, which run outside rendering.
            actualWidth = width;
            double height = this.RenderSize.Height;
            if (ResetVerticalLines)
            {
                rightX = width;
                leftX = 0;
            }

            Pen pen = new Pen(this.RulerColor, 1.0);
            drawingContext.DrawLine(pen, new Point(0, rulerPosition), new Point(width, rulerPosition));

            Pen pen2;

            double unit = 1.0;

            // Scale: each pixel stands for 0.005 × ceil(UnitTime / 5) units, and unit is the pixel
            // step, which stays 1. With the default UnitTime 5 the factor is 0.005, so the label
            // 100 px from the right edge reads 0.5s. UnitTime 12 gives ceil(2.4)=3, a factor of
            // 0.015, and a label of 1.5s.
            double unit2 = Math.Ceiling(UnitTime / 5d);
            double factor = 0.005 * unit2;
            // Walks one pixel at a time from the right edge (i=0, x=width) leftward, so the ruler
            // counts up from the right; i = width is included, which reaches x = 0.
            for (int i = 0; i <= width; i++)
            {
                double x2 = width - i * unit;
                
                // Tick length grows with the period, and all ticks end at the baseline: every 100
                // px a tick starts at y=10 and gets a label, every 50 px one starts at about
                // y=13.3, and every 10 px one starts at y=16.
                if (i % 100 == 0)
                {
                    drawingContext.DrawLine(pen, new Point(x2, rulerPosition / 2), new Point(x2, rulerPosition));
                    string txt = i * factor + UnitName;
                    // The label is shifted left by 3.5 px per character, an estimate of half its
                    // width at this font size, to roughly center it on its tick.
                    drawingContext.DrawText(new FormattedText(txt, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Verdana"), 11, this.RulerColor), new Point(width - i * unit - txt.Length * 3.5, 0));
                }
                else if (i % 50 == 0)
                    drawingContext.DrawLine(pen, new Point(x2, rulerPosition / 1.5), new Point(x2, rulerPosition));
                else if (i % 10 == 0)
                    drawingContext.DrawLine(pen, new Point(x2, rulerPosition / 1.25), new Point(x2, rulerPosition));

                // When IsGridShow is set, a dashed grid line follows every 10 px tick, running
                // from the baseline to the bottom.
                if (i % 10 == 0 && IsGridShow)
                {
                    pen2 = new Pen(GridColor, 0.6) { DashStyle = DashStyles.Dash };
                    drawingContext.DrawLine(pen2, new Point(x2, rulerPosition), new Point(x2, this.RenderSize.Height));
                }
            }

            // Both cursors are drawn in either mode; in reset mode they sit at the edges.
            drawingContext.DrawLine(new Pen(LeftLineColor, 1), new Point(leftX, rulerPosition), new Point(leftX, height));
            drawingContext.DrawLine(new Pen(RightLineColor, 1), new Point(rightX, rulerPosition), new Point(rightX, height));

            // The span line and its value appear only after a click has left reset mode.
            if (ResetVerticalLines)
                return;

            pen2 = new Pen(TimeLineColor, 0.6) { DashStyle = DashStyles.Dash };
            // The dashed span runs at y=35 from the smaller to the larger cursor x, so the order
            // of the two cursors does not matter.
            drawingContext.DrawLine(pen2, new Point(leftX < rightX ? leftX : rightX, 35), new Point(leftX < rightX ? rightX : leftX, 35));

            // The span value uses the ruler's pixel scale: cursors at 100 and 300 with a factor of
            // 0.005 give 200 × 0.005 / 1 = 1, shown as 1s. InvariantCulture fixes the decimal
            // point here, while the ruler labels format with the current culture.
            string timeTxt = (Math.Abs(leftX - rightX) * factor / unit).ToString(System.Globalization.CultureInfo.InvariantCulture) + UnitName;
            // Centered over the span at y=22, using the same 3.5 px per character offset.
            drawingContext.DrawText(new FormattedText(timeTxt, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Verdana"), 11, this.TimeLineColor), new Point((leftX < rightX ? leftX : rightX) + Math.Abs(leftX - rightX) / 2 - timeTxt.Length * 3.5, 22));

            base.OnRender(drawingContext);
        }
    }







    /// <summary>
    /// 二值波形控件。
    /// </summary>
    public class BinaryWaveControl : Control
    {
        /// <summary>
        /// 背景画刷依赖属性。
        /// </summary>
        public static readonly DependencyProperty BackgroundProperty =
             Panel.BackgroundProperty.AddOwner(typeof(BinaryWaveControl), new FrameworkPropertyMetadata(Panel.BackgroundProperty.DefaultMetadata.DefaultValue, FrameworkPropertyMetadataOptions.None));

        /// <summary>
        /// 二值波形线画刷依赖属性
        /// </summary>
        public static readonly DependencyProperty WaveLineBrushProperty =
            DependencyProperty.Register("WaveLineBrush", typeof(Brush),
                typeof(BinaryWaveControl),
                new FrameworkPropertyMetadata(SystemColors.ControlBrush, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// 采样数据缓存依赖属性
        /// </summary>
        public static readonly DependencyProperty BufferProperty =
            DependencyProperty.Register("Buffer", typeof(System.Collections.ObjectModel.ObservableCollection<bool>),
                typeof(BinaryWaveControl),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedCallback));


        /// <summary>
        /// Points the default style lookup at this type, so a theme style keyed by
        /// BinaryWaveControl is applied to it.
        /// </summary>
        static BinaryWaveControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BinaryWaveControl), new FrameworkPropertyMetadata(typeof(BinaryWaveControl)));
        }

        /// <summary>
        /// Moves the CollectionChanged subscription from the old collection to the new one, so
        /// in-place edits to the bound collection redraw the control and a replaced collection no
        /// longer does.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue != null)
            {
                BinaryWaveControl bw = (BinaryWaveControl)d;
                System.Collections.ObjectModel.ObservableCollection<bool> value = (System.Collections.ObjectModel.ObservableCollection<bool>)e.OldValue;
                value.CollectionChanged -= bw.OnBufferCollectionChanged;
            }

            if (e.NewValue != null)
            {
                BinaryWaveControl bw = (BinaryWaveControl)d;
                System.Collections.ObjectModel.ObservableCollection<bool> value = (System.Collections.ObjectModel.ObservableCollection<bool>)e.NewValue;
                value.CollectionChanged += bw.OnBufferCollectionChanged;
            }
        }

        /// <summary>
        /// 缓存值改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnBufferCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.InvalidateVisual();
        }

        /// <summary>
        /// 背景画刷。
        /// </summary>
        [Bindable(true), Category("Appearance")]
        public new Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        /// <summary>
        /// 二值波形画刷依赖属性
        /// </summary>
        [Bindable(true), Category("Appearance")]
        public Brush WaveLineBrush
        {
            get { return (Brush)GetValue(WaveLineBrushProperty); }
            set { SetValue(WaveLineBrushProperty, value); }
        }

        /// <summary>
        /// 采样数据缓存依赖属性
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<bool> Buffer
        {
            get { return (System.Collections.ObjectModel.ObservableCollection<bool>)GetValue(BufferProperty); }
            set { SetValue(BufferProperty, value); }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.DrawRectangle(this.Background, null, new Rect(0, 0, this.RenderSize.Width, this.RenderSize.Height));

            // A null or empty buffer leaves only the background drawn.
            if (Buffer == null || Buffer.Count == 0)
                return;

            int bufferCount = Buffer.Count;
            double width = this.RenderSize.Width;
            double height = this.RenderSize.Height;
            // Vertical margin: high samples are drawn at y=4 and low samples at height-4.
            double x2Offset = 4;

            // p is the start of the pending horizontal run and p2 is its moving end; both begin at
            // the right edge, on the level of the newest sample, which is the collection's last
            // item.
            Point p = new Point(width, height - x2Offset);
            Point p2 = new Point(width, height - x2Offset);

            Pen pen = new Pen(WaveLineBrush, 1);
            bool state = Buffer[bufferCount - 1];
            if (state)
            {
                p.Y = x2Offset;
                p2.Y = x2Offset;
            }
            // Each older sample moves one pixel left. A repeated level only extends p2, while a
            // change draws the pending run, then a vertical edge at the new x, and starts a new
            // run there. For example, with samples [false,true,true] (newest last), the run starts
            // high at x=width and the middle true extends it to width-1. The false at index 0 then
            // draws the high run from width to width-1 and an edge down at width-2.
            for (int i = 1; i < bufferCount; i++)
            {
                // Samples older than the width would fall off the left edge, so once i passes the
                // width the oldest items are removed until Count equals i, and drawing stops. With
                // width 200 and 250 samples, i=201 removes the 49 oldest. Each RemoveAt raises
                // CollectionChanged, which queues another render, and bufferCount no longer
                // matches the collection, so the loop breaks at once.
                if (i > width)
                {
                    while (Buffer.Count > i)
                        Buffer.RemoveAt(0);
                    break;
                }

                // Counts back from the newest sample: i=1 reads the second newest.
                bool neo = Buffer[bufferCount - i - 1];

                if (neo)
                {
                    if (state)
                    {
                        p2.X -= 1;
                    }
                    else
                    {
                        drawingContext.DrawLine(pen, p, p2);
                        p2.X -= 1;
                        p2.Y = x2Offset;
                        p.X = p2.X;
                        drawingContext.DrawLine(pen, p, p2);
                        p.Y = p2.Y;
                    }
                }
                else
                {
                    if (state)
                    {
                        drawingContext.DrawLine(pen, p, p2);
                        p2.X -= 1;
                        p2.Y = height - x2Offset;
                        p.X = p2.X;
                        drawingContext.DrawLine(pen, p, p2);
                        p.Y = p2.Y;
                    }
                    else
                    {
                        p2.X -= 1;
                    }
                }

                state = neo;
            }
            // Draws the run still pending when the loop ends.
            drawingContext.DrawLine(pen, p, p2);

            base.OnRender(drawingContext);
        }
    }
}
