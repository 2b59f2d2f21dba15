using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Bravevia.Phoenix.MotionControl.Channel.Motions;

namespace Bravevia.Phoenix.MotionControl.Channel
{
    /// <summary>
    /// The rigid tapping of a channel (its component "DrillTap"): which spindle drives which tapping
    /// axis (Map: channel axis index of the spindle -> of the tapping axis, configured as
    /// <c>&lt;channel&gt;.DrillTap = { Map = "3:2" }</c>), whether the axis follows the spindle, and
    /// the broken-tap state: a run that ends abnormally while following leaves the tap in the hole
    /// (IsBreaked) until it is reset or backed out.
    /// </summary>
    public class DrillTap : IComponent
    {
        public event EventHandler Disposed;

        public ISite Site { get; set; }

        public Dictionary<int, int> Map { get; } = new Dictionary<int, int>();

        /// <summary>The tapping axis follows its spindle.</summary>
        public bool IsFollowTap { get; set; } = true;

        /// <summary>A tapping run was broken off; the tap must be backed out or the state reset.</summary>
        public bool IsBreaked { get; private set; }

        public bool Reset { set { if (value) IsBreaked = false; } }

        /// <summary>The broken tap is backed out: following goes back on and the broken state clears.</summary>
        public bool TapBack
        {
            set
            {
                if (!value || !IsBreaked) return;
                IsFollowTap = true;
                IsBreaked = false;
            }
        }

        public void Initialization(LuaNet.NLua lua, string path)
        {
            foreach (var pair in Convert.ToString(lua?[path + ".Map"] ?? string.Empty).Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var axes = pair.Split(':').Select(int.Parse).ToArray();
                Map[axes[0]] = axes[1];
            }
            var auto = (Site?.Container as Channel)?.Auto;
            if (auto != null)
                auto.TaskEnded += simulation => IsBreaked |= !simulation && IsFollowTap && Map.Count > 0 && !auto.IsStoppedNormal;
        }

        public void Dispose()
        {
            Disposed?.Invoke(this, EventArgs.Empty);
        }
    }
}
