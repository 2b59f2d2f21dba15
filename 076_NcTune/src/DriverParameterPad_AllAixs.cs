/*
 * A workbench pad that creates the all-axis driver parameter view lazily, the first time its
 * control is requested. It uses the global servo manager and the channel collection. If the
 * channels are not available yet, it logs a warning and returns null, and it tries again on the
 * next request.
 */
using ICSharpCode.SharpDevelop.Workbench;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.BusServo;
using Bravevia.Phoenix.MotionControl.Channel;
using NcTune.BusAdjust;

namespace NcTune
{
    /// <summary>
    /// 全轴伺服驱动器参数面板类
    /// </summary>
    public class DriverParameterPad_AllAixs : AbstractPadContent
    {
        /// <summary>
        /// 全轴伺服驱动器参数视图
        /// </summary>
        private DriverParameterView_AllAxis view;

        /// <summary>
        /// 面板控件
        /// </summary>
        public override object Control
        {
            get
            {
                if (view == null)
                {
                    // The as cast yields null when the global object is not a ServoManager, and
                    // that null is passed into the view unchecked.
                    ServoManager servos = Phoenix.G.Servos as ServoManager;
                    Channels channels = ChannelManager.Channels;
                    if (channels == null)
                    {
                        Log.Warning("#Channels为null");
                        // view stays null here, so the next read of Control tries to build it
                        // again.
                        return null;
                    }
                    view = new DriverParameterView_AllAxis(servos, channels);
                }
                return view;
            }
        }
    }
}
