/*
 * Backs the inner and outer circle-frame wizards for one channel. Each of two lazily built
 * commands reads its variant's workpiece and tool diameters from the Inner or Outer parameter
 * objects. It logs a warning and stops when the workpiece diameter is less than twice the tool
 * diameter, and otherwise gives the Auto motion the matching wizard call and sets StartCode. Both
 * commands are enabled only while the channel is Running and Auto is not simulating. The string
 * properties return the parameter object paths for each variant.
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
	internal class CircleFrameViewModel
	{
		private Channel	channel;
		private Auto	auto;
		
		public CircleFrameViewModel(Channel channel)
		{
			this.channel = channel;
			// Auto is fetched once here and shared by all four delegates of the two commands.
			auto = channel["Auto"] as Auto;
		}
		
		private ICommand circleFrameInnerCommand;
		public ICommand CircleFrameInnerCommand
		{
			get
			{
				// Created on first read and cached, so every access returns the same command
				// instance.
				return circleFrameInnerCommand ?? (circleFrameInnerCommand = new RelayCommand(() =>
				{
					try
					{
						dynamic workpieceDiameter = Phoenix.GetObject(
							Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Frame.Inner.WorkpieceDiameter");
						dynamic toolDiameter = Phoenix.GetObject(
							Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Frame.Inner.ToolDiameter");
						// Twice the tool diameter is the minimum: workpiece 20 with tool 12 gives
						// 20 < 24, so a warning is logged and nothing starts; with tool 10, 20 <
						// 20 is false and the run proceeds.
						if (workpieceDiameter < 2 * toolDiameter)
						{
							Log.Warning(ResourceService.GetString("NcTune.Wizard.WrongParameter"));
							return;
						}
					}
					catch (Exception exception)
					{
						// Any exception while reading or comparing the values is logged and ends
						// the command before Auto is changed.
						Log.Warning(exception.Message);
						return;
					}
					auto.Code = "%% Wizard.CircleFrameInner()";
					auto.StartCode = true;
				}, () =>
				{
					// Returning false keeps the command disabled outside the Running state or
					// while Auto is in simulation.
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
		
		private ICommand circleFrameOuterCommand;
		public ICommand CircleFrameOuterCommand
		{
			get
			{
				// Same flow as the inner command, but it reads the Outer parameter paths and
				// starts the outer wizard call.
				return circleFrameOuterCommand ?? (circleFrameOuterCommand = new RelayCommand(() =>
				{
					try
					{
						dynamic workpieceDiameter = Phoenix.GetObject(
							Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Frame.Outer.WorkpieceDiameter");
						dynamic toolDiameter = Phoenix.GetObject(
							Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Frame.Outer.ToolDiameter");
						if (workpieceDiameter < 2 * toolDiameter)
						{
							Log.Warning(ResourceService.GetString("NcTune.Wizard.WrongParameter"));
							return;
						}
					}
					catch (Exception exception)
					{
						Log.Warning(exception.Message);
						return;
					}
					auto.Code = "%% Wizard.CircleFrameOuter()";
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
		/// These unprefixed properties point at the Inner parameters, the same objects the inner
		/// command validates.
		/// </summary>
		public string WorkpieceDiameter
		{
			get { return Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Frame.Inner.WorkpieceDiameter"; }
		}
		
		public string StartPositionX
		{
			get { return Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Frame.Inner.StartPositionX"; }
		}
		
		public string StartPositionY
		{
			get { return Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Frame.Inner.StartPositionY"; }
		}
		
		public string EachCut
		{
			get { return Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Frame.Inner.EachCut"; }
		}
		
		public string Depth
		{
			get { return Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Frame.Inner.Depth"; }
		}
		
		public string ToolDiameter
		{
			get { return Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Frame.Inner.ToolDiameter"; }
		}
		
		/// <summary>
		/// The Outer-prefixed properties give the paths of the objects that the outer command
		/// reads.
		/// </summary>
		public string OuterWorkpieceDiameter
		{
			get { return Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Frame.Outer.WorkpieceDiameter"; }
		}
		
		public string OuterStartPositionX
		{
			get { return Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Frame.Outer.StartPositionX"; }
		}
		
		public string OuterStartPositionY
		{
			get { return Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Frame.Outer.StartPositionY"; }
		}
		
		public string OuterEachCut
		{
			get { return Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Frame.Outer.EachCut"; }
		}
		
		public string OuterDepth
		{
			get { return Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Frame.Outer.Depth"; }
		}
		
		public string OuterToolDiameter
		{
			get { return Phoenix.Prefix_Sharp + channel.Name + ".Wizard.Circle.Frame.Outer.ToolDiameter"; }
		}
	}
}
