/*
 * Menu command that resumes automatic machining on the current channel. It is enabled only when
 * the channel is Idle and has an Auto motion, which IsEnabled caches for Run. Run then checks
 * homing, optionally asks for confirmation, switches the channel to Auto mode and sets Resume.
 */
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.LogService;
using ICSharpCode.Core;
using Bravevia.Phoenix.MotionControl.Channel.Motions;

namespace NcTune
{
	public class MachiningResumeMenuItem : AbstractCheckableMenuCommand
	{
		private Auto auto;
		private Statistics statistics;
		private Channel channel;
		public MachiningResumeMenuItem()
		{
			this.channel = ChannelManager.CurrentChannel;
			ChannelManager.CurrentChannelChanged += OnChannelChanged;
		}

		public override bool IsEnabled
		{
			get
			{
				if (channel == null)
				{
					return false;
				}
				auto = channel["Auto"] as Auto;
				if (auto == null)
				{
					return false;
				}
				statistics = auto.Statistics;
				if (channel.State != ChannelState.Idle)
				{
					return false;
				}
				return true;
			}
		}


		public override bool IsChecked
		{
			get { return false; }
		}

		public override void Run()
		{
			// 回参考点模式下,检查是否需要回参考点
			if (ModeManager.IsNeedBackHome(channel) && !ModeManager.IsHomed(channel))
			{
				Log.Warning(ICSharpCode.Core.ResourceService.GetString("NcTune.MotionControl.NeelBackHome"));
				return;
			}
            // The confirmation dialog appears only while its always-show setting is on; any answer
            // other than Yes aborts before the mode change.
            if (NcTune.DialogBox.ContinueWithoutAdvAuto.ContinueWithoutAdvAuto.IsAlwaysShowTheMessage)
            {
                string dialogResult = DialogBox.Input.ShowDialog("NcTune", new DialogBox.ContinueWithoutAdvAuto.ContinueWithoutAdvAuto());
                if (dialogResult != "Yes")
                {
                    return;
                }
            }

            // Mode is switched to Auto only after the homing and confirmation checks pass.
            ModeManager.ToAuto(channel);
			auto.Resume = true;
		}

		private void OnChannelChanged(object o, ChannelChangedEventArgs e)
		{
			channel = e.NewChannel;
		}
	}
}
