using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// The template must name the second indicator PART_Indicator1. Its width is set from code, not
    /// bound.
    /// </summary>
    [TemplatePart(Name = "PART_Indicator1", Type = typeof(FrameworkElement))]
    public class MultiProgressBar : ProgressBar
    {
        /// <summary>
        /// The value1
        /// </summary>
        public static readonly DependencyProperty Value1Property =
            DependencyProperty.Register("Value1", typeof(int), typeof(MultiProgressBar),
            new UIPropertyMetadata(0, PropertyChangedCallback));
        /// <summary>
        /// Gets or sets the value1.
        /// </summary>
        /// <value>The value1.</value>
        public int Value1
        {
            get { return (int)GetValue(Value1Property); }
            set { SetValue(Value1Property, value); }
        }

        /// <summary>
        /// Before the template is applied there is no indicator. OnApplyTemplate applies the
        /// current Value1 later.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MultiProgressBar bar = d as MultiProgressBar;
            if (bar.Indicator1 == null)
            {
                return;
            }
            bar.Indicator1.Width =
                bar.GetIndicator1Width((int)e.NewValue);
        }

        /// <summary>
        /// The foreground1
        /// </summary>
        public static readonly DependencyProperty Foreground1Property =
            DependencyProperty.Register("Foreground1", typeof(Brush), typeof(MultiProgressBar));
        /// <summary>
        /// Gets or sets the foreground1.
        /// </summary>
        /// <value>The foreground1.</value>
        public Brush Foreground1
        {
            get { return (Brush)GetValue(Foreground1Property); }
            set { SetValue(Foreground1Property, value); }
        }

        /// <summary>
        /// The progress tool tip style
        /// </summary>
        public static readonly DependencyProperty ProgressToolTipStyleProperty =
           DependencyProperty.Register("ProgressToolTipStyle", typeof(Style), typeof(MultiProgressBar),
           new UIPropertyMetadata(null));
        /// <summary>
        /// Gets or sets the progress tool tip style.
        /// </summary>
        /// <value>The progress tool tip style.</value>
        public Style ProgressToolTipStyle
        {
            get { return (Style)GetValue(ProgressToolTipStyleProperty); }
            set { SetValue(ProgressToolTipStyleProperty, value); }
        }

        /// <summary>
        /// The progress tool tip style1
        /// </summary>
        public static readonly DependencyProperty ProgressToolTipStyle1Property =
           DependencyProperty.Register("ProgressToolTipStyle1", typeof(Style), typeof(MultiProgressBar),
           new UIPropertyMetadata(null));
        /// <summary>
        /// Gets or sets the progress tool tip style1.
        /// </summary>
        /// <value>The progress tool tip style1.</value>
        public Style ProgressToolTipStyle1
        {
            get { return (Style)GetValue(ProgressToolTipStyle1Property); }
            set { SetValue(ProgressToolTipStyle1Property, value); }
        }

        /// <summary>
        /// Indicator1
        /// </summary>
        private FrameworkElement Indicator1;

        /// <summary>
        /// Called when [apply template].
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // This is the first opportunity to grab the indicator.
            Indicator1 = GetTemplateChild("PART_Indicator1") as FrameworkElement;

            // Zero and negative Value1 leave the indicator at its template width.
            if (Value1 > 0 && Indicator1 != null)
            {
                Indicator1.Width =
                    GetIndicator1Width(Value1);
            }
        }

        /// <summary>
        /// Gets the indicator1 width.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.Double.</returns>
        private double GetIndicator1Width(int value)
        {
            // The width is proportional to value over Maximum, and Minimum is not subtracted.
            // Example: Value1 30, Maximum 100 and ActualWidth 200 give 60.
            double width = this.ActualWidth;
            double upper = this.Maximum;
            return value * width / upper;
        }

        /// <summary>
        /// 大小变动时的事件
        /// </summary>
        /// <param name="sizeInfo">The size info.</param>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            // The indicator width depends on ActualWidth, so a resize has to recompute it.
            base.OnRenderSizeChanged(sizeInfo);
            if (Indicator1 == null)
            {
                return;
            }
            // Same rule as OnApplyTemplate: non-positive values are not applied.
            if (Value1 <= 0)
            {
                return;
            }
            Indicator1.Width = GetIndicator1Width(Value1);
        }
    }
}
