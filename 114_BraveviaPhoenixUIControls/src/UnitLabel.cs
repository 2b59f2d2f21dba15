/*
 * Replaces the label's initial content once, at initialization, with the text
 * UnitService.MetricToSLU_Unit returns for it; null or blank content is left unchanged.
 */
using System;
using System.Windows.Controls;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.UI.Controls
{
    public class UnitLabel: Label
    {
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            if (Content == null)
                return;
            string strContent = Content.ToString();
            if (string.IsNullOrWhiteSpace(strContent))
                return;
            this.Content = UnitService.MetricToSLU_Unit(strContent);
        }
    }
}
