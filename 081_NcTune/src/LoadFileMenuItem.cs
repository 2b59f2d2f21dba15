/*
 * Menu command that lets the user pick a program file and hands it to the current channel's Auto
 * motion for loading. It follows the channel selected in ChannelManager and is enabled only when
 * that channel is Idle and provides both a Track and an Auto motion.
 */
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.LogService;
using ICSharpCode.Core;
using System.Windows.Media.Animation;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using System.Windows.Forms;

namespace NcTune
{
	public class LoadFileMenuItem : AbstractCheckableMenuCommand
	{
		private Track track;
		private Auto auto;
		private Channel channel;



		public LoadFileMenuItem()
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
				// Track and Auto are cached in fields here, and Run uses these cached objects, so
				// it relies on IsEnabled having been read for the current channel.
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
			// Displays an OpenFileDialog so the user can select a file.
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			// Set the file open filter
			openFileDialog1.RestoreDirectory = true;
			openFileDialog1.Filter = @ICSharpCode.Core.ResourceService.GetString("NcTune.MotionControl.Menu.FileFilter");
			DialogResult result = openFileDialog1.ShowDialog();
			if (result == DialogResult.OK)
			{
				// Track is stopped before the new file path is assigned; a cancelled dialog
				// changes nothing.
				track.Stop = true;
				auto.LoadFile = openFileDialog1.FileName;
			}
		}

		private void OnChannelChanged(object o, ChannelChangedEventArgs e)
		{
			channel = e.NewChannel;
		}
	}
}
