/*
 * Menu command that stops the current channel by setting its Stop flag, following ChannelManager's
 * current channel.
 */
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.LogService;
using ICSharpCode.Core;

namespace NcTune
{
	public class MachiningStopMenuItem : AbstractCheckableMenuCommand
	{
		private Channel channel;
		public MachiningStopMenuItem()
		{
			this.channel = ChannelManager.CurrentChannel;
			ChannelManager.CurrentChannelChanged += OnChannelChanged;
		}

		public override bool IsChecked
		{
			get { return false; }
		}

		public override bool IsEnabled
		{
			get
			{
				if (channel == null)
				{
					return false;
				}

				// Enabled in every state except Idle, so a Paused channel, not just a Running one,
				// can be stopped.
				if (channel.State == ChannelState.Idle)
				{
					return false;
				}
				return true;
			}
		}

		public override void Run()
		{
			channel.Stop = true;
		}

		private void OnChannelChanged(object o, ChannelChangedEventArgs e)
		{
			channel = e.NewChannel;
		}
	}
}
