/*
 * Builds the text the dialog shows: one localized line for each out-of-limit axis in all channels,
 * naming the axis and its LastRange.
 */
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.MotionControl.Channel;

namespace SystemFunction
{
    /// <summary>
    /// DatumAdjustViewModel class
    /// </summary>
    internal class DatumAdjustViewModel
    {
        /// <summary>
        /// channels
        /// </summary>
        private Channels channels = Phoenix.GetObject("#Channels") as Channels;

        /// <summary>
        /// Gets the content
        /// </summary>
        public string Content
        {
            get
            {
                string isOutAxisStr = "";
                for (int i = 0; i < channels.Count; i++)
                {
                    foreach (Bravevia.Phoenix.MotionControl.Core.Axis axis in channels[i].Axes)
                    {
                        if (axis.IsOutLimit)
                        {
                            // LastRange is formatted with three decimals (0.12345 becomes
                            // "0.123"), and each line ends in "\n".
                            isOutAxisStr += string.Format(
                                Localizer.LS("Prog.AxisMachCoorError", "{0}轴机械坐标异常，偏差距离为：{1}"), 
                                ((ModuleBase)axis).Name,
                                string.Format("{0:f3}", axis.LastRange)) 
                                + "\n";
                        }
                    }
                }
                
                // Recomputed on every read; the result is an empty string when no axis is out of
                // limit.
                return isOutAxisStr;
            }
        }
    }
}
