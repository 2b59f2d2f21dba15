/*
 * A checkable menu command that turns on task simulation for the current channel. The channel
 * follows ChannelManager's change event. IsEnabled resolves that channel's Auto motion into the
 * shared auto field and enables the command only when the channel is Idle. Run uses that auto
 * field: it requires homing where the channel needs it and a loaded file, switches the channel to
 * Auto mode if it is not already there, then sets SimuSwitch.
 */
using System;
using System.Text;
using ICSharpCode.Core;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.UI.Controls.CodeView;
using ICSharpCode.SharpDevelop.Project;

namespace NcTune
{
    public class TaskSimuMenuItem : AbstractCheckableMenuCommand
    {
        private Channel channel;
        private Auto auto;

        public TaskSimuMenuItem()
        {
            channel = ChannelManager.CurrentChannel;

            ChannelManager.CurrentChannelChanged += new EventHandler<ChannelChangedEventArgs>(OnChannelChanged);
        }

        /// <summary>
        /// Reads the auto field that IsEnabled assigns, and reports unchecked until IsEnabled has
        /// been evaluated with a channel that has an "Auto" motion.
        /// </summary>
        public override bool IsChecked
        {
            get
            {
                return auto != null && auto.IsSimulation;
            }
        }

        public override bool IsEnabled
        {
            get
            {
                if (channel == null)
                    return false;

                // auto is refreshed here on each evaluation, which is how IsChecked and Run obtain
                // the current channel's Auto.
                auto = channel["Auto"] as Auto;

                if (auto == null)
                    return false;

                if (channel.State != ChannelState.Idle)
                    return false;

                return true;
            }
        }

        public override void Run()
        {
            // Blocks only when the channel needs homing and is not homed yet.
            if (ModeManager.IsNeedBackHome(channel) && !ModeManager.IsHomed(channel))
            {
                Log.Warning(ResourceService.GetString("NcTune.MotionControl.NeelBackHome"));
                return;
            }

            if (string.IsNullOrWhiteSpace(auto.FilePath))
            {
                Log.Warning(ResourceService.GetString("NcTune.MotionControl.CancelOperation"));
                return;
            }

            // ToAuto is attempted only when the mode is not already "Auto". If the switch fails,
            // the command does nothing.
            if (channel.Mode != "Auto" && !ModeManager.ToAuto(channel))
            {
                return;
            }           
            else
            {
                auto.SimuSwitch = true;
            }
        }

        void OnChannelChanged(object o, ChannelChangedEventArgs e)
        {
            // Only the channel is replaced here. auto keeps the previous channel's motion until
            // IsEnabled runs again.
            channel = e.NewChannel;
        }
    }
}
