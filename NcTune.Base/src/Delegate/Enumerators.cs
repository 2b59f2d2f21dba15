using System.Collections.Generic;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Core;

namespace NcTune.Delegate
{
    /// <summary>foreach over the controller's channels and axes (by index), as the NcTune add-ins walk them.</summary>
    public static class Enumerators
    {
        public static IEnumerator<Channel> GetEnumerator(this Channels channels)
        {
            for (int i = 0; i < channels.Count; i++)
                yield return channels[i];
        }

        public static IEnumerator<Axis> GetEnumerator(this Axes axes)
        {
            for (int i = 0; i < axes.Length; i++)
                yield return axes[i];
        }
    }
}
