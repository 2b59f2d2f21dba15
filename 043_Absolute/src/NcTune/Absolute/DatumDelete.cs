/*
 * Clears the stored absolute base pulse of absolute-encoder axes and marks them unhomed, either
 * for a configured list of axes or for all such axes. Each IsEnabled getter decides whether the
 * action is allowed and also caches what Run acts on, so Run relies on IsEnabled having been read
 * first. Before changing any axis, Run requires each affected channel to be Idle and in Home mode,
 * switching it to Home through ModeManager when needed. Run stops with a logged warning at the
 * first channel that fails.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ICSharpCode.Core;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.LogService;

namespace NcTune.Absolute
{
    public class DatumDeleteMenuItem : AbstractCheckableMenuCommand
    {
        private Bravevia.Phoenix.MotionControl.Channel.Channel channel;
				/// <summary>
				/// Holds comma-separated global axis indexes, first from the "aIndex" codon
				/// property and then only those that IsEnabled accepted. Run splits this list
				/// again.
				/// </summary>
				string axesIndex = "";

        public override bool IsEnabled
        {
            get
            {
                // The full list is re-read on every call; the narrowed result below is kept for Run.
                axesIndex = this.Codon.Properties["aIndex"];
                Axes axes = Phoenix.GetObject(Codon.AddIn.DataContext["Axes"]) as Axes;
                string[] axesSplit = axesIndex.Split(new char[] { ',' });
                List<string> axesIndexList = new List<string>();
                foreach (string ai in axesSplit)
                {
                    // int.Parse throws on a non-numeric entry. Indexes at or beyond axes.Length
                    // are skipped.
                    int axisIndex = int.Parse(ai);
                    if (axisIndex < axes.Length)
                    {
                        // The channel field ends up holding the channel of the last listed axis
                        // that exists; Run checks and switches the channel of every listed axis.
                        channel = GetChannel(axes[axisIndex]);
                        if (channel != null
                            && channel.State == ChannelState.Idle
                            && axes[axisIndex].EncoderType == 1
                            && axes[axisIndex].Activated==true)
                        {
                            axesIndexList.Add(ai);
                        }
                    }
                }
                if (axesIndexList.Count == 0)
                {
                    return false;
                }
                // Example: "aIndex" is "0,2,5" with three axes. Index 5 is out of range, and if
                // axis 2 has an EncoderType other than 1, the rebuilt list is "0".
                string axesIndex1 = "";
                foreach(string ai in axesIndexList)
                {
                    if(string.IsNullOrEmpty(axesIndex1))
                    {
                        axesIndex1 = ai.ToString();
                    }
                    else
                    {
                        axesIndex1 += "," + ai;
                    }
                }
                // Overwriting the field means Run sees only the accepted axes. The next IsEnabled
                // read starts again from the codon property.
                axesIndex = axesIndex1;
                return true;
            }
        }


        public override void Run()
        {
            // Indexes are global axis indexes, as in IsEnabled; each axis's own channel is checked
            // and switched to HOME before any axis is cleared.
            string[] axesSplit = axesIndex.Split(new char[] { ',' });
            Axes axes = Phoenix.GetObject(Codon.AddIn.DataContext["Axes"]) as Axes;
            foreach (string ai in axesSplit)
            {
                Bravevia.Phoenix.MotionControl.Channel.Channel axisChannel = GetChannel(axes[int.Parse(ai)]);
                if (axisChannel.State != ChannelState.Idle)
                {
                    Log.Warning(ResourceService.GetString("NcTune.Absolute.WrongState"), null);
                    return;
                }
                // If a later channel fails, channels already switched here stay in Home mode, but
                // no axis has been changed yet.
                if (axisChannel.Mode != "Home")
                {
                    if (!ModeManager.ToHome(axisChannel))
                    {
                        Log.Warning(ResourceService.GetString("NcTune.Absolute.WrongMode"), null);
                        return;
                    }
                }
            }
            // Reached only when every listed channel is Idle and in Home, so either all listed
            // axes are cleared or none are.
            foreach (string ai in axesSplit)
            {
                axes[int.Parse(ai)].ClearAbsBasePulse = true;
                axes[int.Parse(ai)].IsHomed = false;
            }
        }

        /// <summary>
        /// Scans the channels in order and returns the first one whose Axes contains this axis by
        /// ==. Returns null when no channel holds it.
        /// </summary>
        private Bravevia.Phoenix.MotionControl.Channel.Channel GetChannel(Axis axis)
        {
            Bravevia.Phoenix.MotionControl.Channel.Channels chls = ChannelManager.Channels;
            for (int i = 0; i < chls.Count; i++)
            {
                if (chls[i].Axes.FirstOrDefault(obj => { return obj == axis; }) != null)
                {
                    return chls[i];
                }
            }
            return null;
        }
    }

    public class DatumDeleteAllMenuItem : AbstractCheckableMenuCommand
    {
        Bravevia.Phoenix.MotionControl.Channel.Channels channels;
        Bravevia.Phoenix.MotionControl.Core.Axes axes;

        public override bool IsEnabled
        {
            get
            {
                bool state = true;
                channels = ChannelManager.Channels;
                // Example: two Idle channels, where the second has no activated EncoderType 1
                // axis. That channel leaves state1 true, so the getter returns false. With no
                // channels, the getter returns true.
                for (int i = 0; i < channels.Count; i++)
                {
                    state &= (channels[i].State == ChannelState.Idle);
                    // Stays true unless the channel has an activated axis with EncoderType 1. Axes
                    // that are not activated are ignored.
                    bool state1 = true;
                    foreach (Bravevia.Phoenix.MotionControl.Core.Axis axis in channels[i].Axes)
                    {
                        
						if (axis.Activated == true)
							state1 &= (axis.EncoderType != 1);
                    }
                    state &= !state1;
                }
                return state;
            }
        }

        public override void Run()
        {
            axes = Phoenix.GetObject(Codon.AddIn.DataContext["Axes"]) as Axes;
            // Uses the channels cached by IsEnabled, not a fresh read of ChannelManager.Channels.
            for (int i = 0; i < channels.Count; i++)
            {
                if (channels[i].State != ChannelState.Idle)
                {
                    Log.Warning(ResourceService.GetString("NcTune.Absolute.WrongState"), null);
                    return;
                }
                if (channels[i].Mode != "Home")
                {
                    if (!ModeManager.ToHome(channels[i]))
                    {
                        Log.Warning(ResourceService.GetString("NcTune.Absolute.WrongMode"), null);
                        return;
                    }
                }
            }
            // Walks the global axis list, so every activated EncoderType 1 axis is cleared,
            // whether or not it was reached through a channel.
            for (int i = 0; i < axes.Length; i++)
            {
                if (axes[i].Activated==true && axes[i].EncoderType == 1)
                {
                    axes[i].ClearAbsBasePulse = true;
                    axes[i].IsHomed = false;
                }
            }

        }
    }
}
