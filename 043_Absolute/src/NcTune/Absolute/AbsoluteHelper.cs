/*
 * Gathers the checks shared by the absolute-encoder menu commands. One method reports whether
 * every channel is idle. The other builds a list of axes from Axes.Instance on its first call and
 * hands back the same list on later calls.
 */
using System.Collections.Generic;
using NcTune.Delegate;

namespace NcTune.Absolute
{
    /// <summary>
    /// 帮助类
    /// </summary>
    internal static class AbsoluteHelper
    {
        private static List<Axis> axisList;

        /// <summary>
        /// 所有通道是否均处于就绪状态
        /// </summary>
        /// <returns></returns>
        public static bool CanAllCannelExecute()
        {
            // Returns false at the first channel that is not Idle; with no channels at all it
            // returns true.
            foreach (Channel channel in ChannelManager.Channels)
            {
                if (channel.State != ChannelState.Idle)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 获取轴列表
        /// </summary>
        /// <returns></returns>
        public static List<Axis> GetAxisList()
        {
            // Once built, the cached list is returned without reading Axes.Instance again.
            if (axisList != null)
            {
                return axisList;
            }
            axisList = new List<Axis>();
            Axes axes = Axes.Instance;
            foreach (Axis axis in axes)
            {
                axisList.Add(axis);
            }

            return axisList;
        }
    }
}
