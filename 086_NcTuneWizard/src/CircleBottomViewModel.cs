/*
 * Backs a circle-bottom wizard for one channel. The string properties return channel-scoped
 * parameter object paths. A lazily built command reads two of those objects and logs a warning,
 * without starting anything, when the workpiece diameter is smaller than the tool diameter.
 * Otherwise it gives the Auto motion a wizard call and sets StartCode. The command is enabled only
 * while the channel is Running and Auto is not simulating.
 */
using System;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using ICSharpCode.Core;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;

namespace NcTune.Wizard
{
	internal class CircleBottomViewModel
	{
		private Channel	channel;
		private Auto	auto;
		
		public CircleBottomViewModel(Channel channel)
		{
			this.channel = channel;
			// Auto is looked up by name once here and shared by the execute and can-execute
			// delegates.
			auto = channel["Auto"] as Auto;
		}
		
		private ICommand circleBottomCommand;
		public ICommand CircleBottomCommand
		{
			get
			{
				// The ?? assignment builds the command on first read and returns that same
				// instance afterwards.
				return circleBottomCommand ?? (circleBottomCommand = new RelayCommand(() =>
				{
					try
					{
						dynamic workpieceDiameter = Phoenix.GetObject(
							Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Bottom.WorkpieceDiameter");
						dynamic toolDiameter = Phoenix.GetObject(
							Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Bottom.ToolDiameter");
						// Both values are dynamic, so the comparison is resolved at run time. For
						// example, workpiece 10 with tool 12 logs a warning and nothing starts,
						// while equal diameters pass.
						if (workpieceDiameter < toolDiameter)
						{
							Log.Warning(ResourceService.GetString("NcTune.Wizard.ParameterWrong"));
							return;
						}
					}
					catch (Exception exception)
					{
						// Any exception from reading or comparing the values is logged and ends
						// the command before Auto is changed.
						Log.Warning(exception.Message);
						return;
					}
					auto.Code = "%% Wizard.CircleBottom()";
					auto.StartCode = true;
				}, () =>
				{
					if (channel.State != ChannelState.Running)
					{
						return false;
					}
					if (auto.IsSimulation)
					{
						return false;
					}
					return true;
				}));
			}
		}
		
		/// <summary>
		/// Each path is rebuilt from channel.Name on every read, in the same form the command
		/// passes to GetObject.
		/// </summary>
		public string WorkpieceDiameter
		{
			get { return Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Bottom.WorkpieceDiameter"; }
		}
		
		public string StartPositionX
		{
			get { return Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Bottom.StartPositionX"; }
		}
		
		public string StartPositionY
		{
			get { return Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Bottom.StartPositionY"; }
		}
		
		public string EachCut
		{
			get { return Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Bottom.EachCut"; }
		}
		
		public string Depth
		{
			get { return Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Bottom.Depth"; }
		}
		
		public string ToolDiameter
		{
			get { return Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Bottom.ToolDiameter"; }
		}
		
		public string ToolPointSpacing
		{
			get { return Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Bottom.ToolPointSpacing"; }
		}
	}
}
