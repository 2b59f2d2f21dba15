/*
 * Menu command that starts or continues automatic machining on the current channel. IsEnabled
 * accepts an Idle or Paused channel that has an Auto motion and caches that Auto for Run. Run
 * takes one of three paths: a paused channel is continued at once, and a simulation run only asks
 * for confirmation. A real run must pass the homing check, switch to Auto mode, have a file loaded
 * and be confirmed before StartOrContinue is set.
 */
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.LogService;
using ICSharpCode.Core;
using Bravevia.Phoenix.MotionControl.Channel.Motions;

namespace NcTune
{
	public class MachiningStartMenuItem : AbstractCheckableMenuCommand
	{
		private Auto auto = null;
		private Channel channel;
		public MachiningStartMenuItem()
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
				if (channel.State == ChannelState.Idle || channel.State == ChannelState.Paused)
				{
					return true;
				}
				return false;
			}
		}



		public override bool IsChecked
		{
			get { return false; }
		}

		public override void Run()
		{
			// A paused channel is continued directly, which skips the homing, mode, file and
			// confirmation checks.
			if (channel.State == ChannelState.Paused)
			{
				auto.Continue = true;
				return;
			}

            #region 仿真模式
            
            // Simulation skips the homing, mode and loaded-file checks; only the optional
            // confirmation remains.
            if (auto.IsSimulation)
			{
				if (NcTune.DialogBox.ContinueWithoutAdvAuto.ContinueWithoutAdvAuto.IsAlwaysShowTheMessage)
				{
                    string dialogResult = DialogBox.Input.ShowDialog("NcTune", new DialogBox.ContinueWithoutAdvAuto.ContinueWithoutAdvAuto());
					if (dialogResult != "Yes" )
					{
						return;
					}
				}
				auto.StartOrContinue = true;
				return;
            }

			#endregion

			#region 非仿真模式

			// 回参考点模式下,检查是否需要回参考点
			if(ModeManager.IsNeedBackHome(channel) && !ModeManager.IsHomed(channel))
			{
				Log.Warning(ICSharpCode.Core.ResourceService.GetString("NcTune.MotionControl.NeelBackHome"));
				return;
			}
			// 启动前必须先转入自动模式。
			if (channel.Mode != "Auto" && !ModeManager.ToAuto(channel))
			{
				// Reached when the channel is not in Auto mode and ToAuto returned false, so
				// nothing is started.
				return;
			}
			
			// 检查是否已经加载NC
			if (string.IsNullOrEmpty(auto.FilePath))
			{
				Log.Warning(ICSharpCode.Core.ResourceService.GetString("NcTune.MotionControl.NotLoadFile"));
				return;
			}
            
			// Same Yes-only confirmation as the simulation path, asked last so a missing file is
			// reported before any dialog.
			if (NcTune.DialogBox.ContinueWithoutAdvAuto.ContinueWithoutAdvAuto.IsAlwaysShowTheMessage)
			{
                string dialogResult = DialogBox.Input.ShowDialog("NcTune", new DialogBox.ContinueWithoutAdvAuto.ContinueWithoutAdvAuto());
				if (dialogResult != "Yes")
				{
					return;
				}
			}
			auto.StartOrContinue = true;
			#endregion
		}

		private void OnChannelChanged(object o, ChannelChangedEventArgs e)
		{
			channel = e.NewChannel;
		}

	}
}
