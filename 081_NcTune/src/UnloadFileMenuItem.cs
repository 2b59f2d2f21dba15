/*
 * Menu command that unloads the program from the current channel's Auto motion, enabled only when
 * the channel is Idle and provides both Track and Auto motions.
 */
using Bravevia.Phoenix.MotionControl.Channel;
using ICSharpCode.Core;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using System.Windows;

namespace NcTune
{
	public class UnloadFileMenuItem : AbstractCheckableMenuCommand
	{
		private Track track;
		private Auto auto;
		private Channel channel;



		public UnloadFileMenuItem()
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
				track = channel["Track"] as Track;
				auto = channel["Auto"] as Auto;
				if (track == null || auto == null)
				{
					return false;
				}
				if (channel.State != ChannelState.Idle)
				{
					return false;
				}
				return true;
			}
		}

		public override void Run()
		{
			// Uses the Track and Auto cached by the last IsEnabled read; the track is stopped
			// before Unload is set, in the same order as loading a file.
			track.Stop = true;
			auto.Unload = true;
		}
		private void OnChannelChanged(object o, ChannelChangedEventArgs e)
		{
			channel = e.NewChannel;
		}
	}
}
