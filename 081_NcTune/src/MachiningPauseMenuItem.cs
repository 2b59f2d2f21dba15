/*
 * Menu command that pauses machining by setting Pause on the current channel; it follows
 * ChannelManager's current channel and is enabled only while that channel is Running.
 */
using ICSharpCode.Core;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.LogService;

namespace NcTune
{
	public class MachiningPauseMenuItem : AbstractCheckableMenuCommand
	{
		private Channel channel;
		public MachiningPauseMenuItem()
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

				if (channel.State != ChannelState.Running)
				{
					return false;
				}
				return true;
			}
		}

		public override void Run()
		{
			channel.Pause = true;
		}

		/// <summary>
		/// Keeps the field in step with ChannelManager, so enabling and Run act on the newly
		/// selected channel.
		/// </summary>
		private void OnChannelChanged(object o, ChannelChangedEventArgs e)
		{
			channel = e.NewChannel;
		}
	}
}
