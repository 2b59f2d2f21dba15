/*
 * Draws a polar error plot: each Source entry gives an angle in radians and an error, and the
 * error, scaled by Resolution, is added to the radius of a base circle. The template supplies a
 * canvas and a polygon, which OnApplyTemplate looks up. SizeChanged derives the circle's size and
 * centre from the canvas width, and UpdateView turns the dictionary into the polygon's points. A
 * change to Source or Resolution redraws only once the template has been applied, and a Resolution
 * change also rebuilds the label text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using ICSharpCode.Core;
using Bravevia.Phoenix.Framework;
using Point = System.Windows.Point;

namespace NcTune.QEC
{
    [TemplatePart(Name = "PART_View", Type = typeof(Canvas))]
    [TemplatePart(Name = "PART_Error", Type = typeof(Canvas))]
    public class QECErrView : Control
    {
        private const string UM_UNIT_STR = "um";

        #region 成员变量

        /// <summary>
        /// Base circle radius in pixels, 120/400 of the canvas width.
        /// </summary>
        private double actualRadius;

        private double actualX0;

        private double actualY0;

        private double actualResolution;
        private Canvas partView;
        private Polygon partError;
        /// <summary>
        /// Zero when Resolution is zero, which puts every point on the base circle.
        /// </summary>
        private double ActualResolutionRadio => Resolution == 0 ? 0 : 0.5 / Resolution;

        #endregion

        #region 构造方法

        public QECErrView()
        {
            SizeChanged += QECErrView_SizeChanged;
        }

        #endregion

        #region 事件

        private void QECErrView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Size changes are ignored until the template parts are found; a size change after
            // that also draws a Source that was set before the template was ready.
            if (partView == null || partError == null) return;
            // For a 400-pixel-wide canvas: radius 120, actualResolution 10, centre x 200; the
            // centre y is offset by 30, which GetPoint's flip cancels.
            actualRadius = 120 * partView.ActualWidth / 400;
            actualResolution = (partView.ActualWidth) * 10 / 400;
            actualX0 = partView.ActualWidth / 2;
            actualY0 = partView.ActualHeight / 2 + 30;
            UpdateView(Source);
        }

        #endregion

        #region 重写父类方法

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // One decimal place when UnitSystem is 0, otherwise two; for example, 2.5 becomes 2.5
            // or 2.50.
            int accuracy = UnitService.UnitSystem == 0 ? 1 : 2;

            ResolutionString = string.Format(ResourceService.GetString("NcTune.QEC.Resolution"),
                Resolution.ToString("f" + accuracy),
                UnitService.MetricToSLU_Unit(UM_UNIT_STR));
        }

        public override void OnApplyTemplate()
        {
            partView = Template.FindName("PART_View", this) as Canvas;
            // If the element is not a Polygon, partError stays null and no redraw happens.
            partError = Template.FindName("PART_Error", this) as Polygon;
            base.OnApplyTemplate();
        }

        #endregion

        #region 成员方法

        private Point GetPoint(double angle, double error)
        {
            // The scaling reduces to error × actualResolution / Resolution; with width 400,
            // Resolution 2.5 and error 5, the radius is 120 + 5/0.5 × 10 × 0.2 = 140.
            double radius = actualRadius + error / 0.5 * actualResolution * ActualResolutionRadio;
            double x = actualX0 + radius * Math.Cos(angle);
            double y = actualY0 + radius * Math.Sin(angle);
            // Flips y so that positive angles run upward; with y0 = ActualHeight/2 + 30, the
            // result is ActualHeight/2 − radius·sin(angle).
            y = partView.ActualHeight - y + 30;
            return new Point(x, y);
        }

        #endregion
        #region 自定义属性

        /// <summary>
        /// 比较列表源 例：<半径，误差>
        /// </summary>
        public System.Collections.Generic.Dictionary<double, double> Source
        {
            get { return (System.Collections.Generic.Dictionary<double, double>) GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register(
                "Source", typeof(System.Collections.Generic.Dictionary<double, double>), typeof(QECErrView),
                new UIPropertyMetadata(null, SourcePropertyChangedCallback));

        private static void SourcePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            QECErrView q = d as QECErrView;
            // Values set before the template is applied are not drawn here; SizeChanged draws them
            // later.
            if (q.partError == null)
                return;
            // A null Source leaves the previous polygon in place.
            if (e.NewValue == null) return;
            var dic = e.NewValue as System.Collections.Generic.Dictionary<double, double>;
            if (dic == null) return;
            q.UpdateView(dic);
        }

        private void UpdateView(System.Collections.Generic.Dictionary<double, double> dic)
        {
            if (dic == null)
                return;
            // Points follow the dictionary's enumeration order, and the polygon joins them in that
            // order.
            var pc = new PointCollection();
            foreach (var item in dic)
            {
                var p = GetPoint(item.Key, item.Value);
                pc.Add(p);
            }
            partError.Points = pc;
        }

        public double Resolution
        {
            get { return (double) GetValue(ResolutionProperty); }
            set { SetValue(ResolutionProperty, value); }
        }

        public static readonly DependencyProperty ResolutionProperty =
            DependencyProperty.Register("Resolution", typeof(double), typeof(QECErrView),
                new UIPropertyMetadata(UnitService.MetricToSLU(2.5, UM_UNIT_STR),
                    ResolutionPropertyChangedCallback));

        private static void ResolutionPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            QECErrView q = d as QECErrView;
            if (q.partError == null)
                return;
            // While Source is null, the label keeps its old text even though Resolution changed.
            if (q.Source == null)
                return;
            int accuracy = UnitService.UnitSystem == 0 ? 1 : 2;
            q.ResolutionString = string.Format(ResourceService.GetString("NcTune.QEC.Resolution"),
                ((double) e.NewValue).ToString("f" + accuracy), UnitService.MetricToSLU_Unit(UM_UNIT_STR));
            q.UpdateView(q.Source);
        }

        public Brush ResolutionForeground
        {
            get { return (Brush) GetValue(ResolutionForegroundProperty); }
            set { SetValue(ResolutionForegroundProperty, value); }
        }

        public static readonly DependencyProperty ResolutionForegroundProperty =
            DependencyProperty.Register("ResolutionForeground", typeof(Brush), typeof(QECErrView),
                new PropertyMetadata(Brushes.Black));

        public Brush ErrorForeground
        {
            get { return (Brush) GetValue(ErrorForegroundProperty); }
            set { SetValue(ErrorForegroundProperty, value); }
        }

        public static readonly DependencyProperty ErrorForegroundProperty =
            DependencyProperty.Register("ErrorForeground", typeof(Brush), typeof(QECErrView),
                new PropertyMetadata(Brushes.Red));

        public string ResolutionString
        {
            get { return (string) GetValue(ResolutionStringProperty); }
            set { SetValue(ResolutionStringProperty, value); }
        }

        public static readonly DependencyProperty ResolutionStringProperty =
            DependencyProperty.Register("ResolutionString", typeof(string), typeof(QECErrView));

        #endregion
    }
}
