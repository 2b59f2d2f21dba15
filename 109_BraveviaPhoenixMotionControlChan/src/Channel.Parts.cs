using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Bravevia.Phoenix.MotionControl.ParseEngine;

namespace Bravevia.Phoenix.MotionControl.Channel
{
    public partial class Channel
    {
        /// <summary>
        /// The components added to the channel (motions and channel services), in the order added.
        /// </summary>
        private readonly List<IComponent> components = new List<IComponent>();

        /// <summary>
        /// The configuration scripts the channel was initialized from (handed to its components).
        /// </summary>
        private LuaNet.NLua configLua;

        /// <summary>
        /// How each manual motion of the channel creates its parse engine.
        /// </summary>
        public Dictionary<MotionType, ParseEngineSettingItem> ParseEngineSettings { get; private set; }

        /// <summary>
        /// The channel's quadrant error compensation (its component "QEC", a Bravevia.Phoenix.MotionControl.QEC.QEC).
        /// </summary>
        public object QEC => GetItem("QEC");

        /// <summary>The channel's auto, step and rigid-tapping components (null where the channel has none).</summary>
        public Auto Auto => components.OfType<Auto>().FirstOrDefault();

        public Increase Increase => components.OfType<Increase>().FirstOrDefault();

        public DrillTap DrillTap => components.OfType<DrillTap>().FirstOrDefault();

        public WorkCoor WorkCoor => components.OfType<WorkCoor>().FirstOrDefault();
    }

    /// <summary>Values of UnitService.UnitSystem under the names the channel's pads use (SLU: imperial).</summary>
    public static class UnitType
    {
        public const int Metric = 0;
        public const int SLU = 1;
    }
}
