/*
 * Serializable holder for a tool's name, number and area count, all plain settable properties.
 */
using System;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    [Serializable]
    public class ToolAreaInfo
    {
     
        public ToolAreaInfo()
        {
        }

        public int AreaCount { get; set; }
        public string ToolName { get; set; }
        public uint ToolNo { get; set; }
    }
}
