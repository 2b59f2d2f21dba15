/*
 * Provides a slider whose ValueChangedEx event fires only when the value has stayed unchanged for
 * DelayTimeSpan milliseconds after a change, so a quick drag gives one notification for the
 * settled value. The base ValueChanged event still fires on every change.
 */
using System;
using System.Threading.Tasks;

namespace Bravevia.IMotion.UI
{
    public class DelaySlider : DevComponents.DotNetBar.Controls.Slider
    {
        public int DelayTimeSpan { get; set; } = 200;

        public event EventHandler ValueChangedEx;

        public DelaySlider(): base()
        {
        }

        protected override async void OnValueChanged(EventArgs e)
        {
            var value = Value;
            base.OnValueChanged(e);

            await Task.Delay(DelayTimeSpan);
            if (value == Value)
            {
                ValueChangedEx?.Invoke(this, e);
            }
        }
    }
}
