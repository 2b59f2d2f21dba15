using Bravevia.Phoenix.MotionControl.Channel;

namespace NcTune.Delegate
{
    /// <summary>
    /// Mode changes of a channel for the NcTune commands (a change is refused by the channel unless it is idle), and
    /// the manual mode each channel's control pad last chose (ManualFlag: 0 jog, 1 handwheel, 2 increment).
    /// </summary>
    public static class ModeManager
    {
        public static readonly int[] ManualFlag = new int[16];

        public static bool ToAuto(Channel channel) { return To(channel, Modes.Auto); }
        public static bool ToHome(Channel channel) { return To(channel, Modes.Home); }
        public static bool ToJog(Channel channel) { return To(channel, Modes.Jog); }
        public static bool ToInc(Channel channel) { return To(channel, Modes.Inc); }
        public static bool ToHW(Channel channel) { return To(channel, Modes.HW); }

        /// <summary>The manual mode the channel's ManualFlag names.</summary>
        public static bool ToManual(Channel channel)
        {
            switch (ManualFlag[channel.Index])
            {
                case 1: return ToHW(channel);
                case 2: return ToInc(channel);
                default: return ToJog(channel);
            }
        }

        public static bool IsHomed(Channel channel) { return channel.IsHomed; }

        public static bool IsNeedBackHome(Channel channel) { return channel.NeedStartBackHome; }

        static bool To(Channel channel, string mode)
        {
            if (channel == null)
                return false;
            channel.Mode = mode;
            return channel.Mode == mode;
        }
    }
}
