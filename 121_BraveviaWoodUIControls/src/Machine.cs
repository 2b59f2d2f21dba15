/*
 * Pairs a machine's channel index with its display name.
 */
using System;

namespace Bravevia.Wood.UI.Controls
{
    public class Machine
    {
        public Int32 ChIndex { get; set; } = 0;
        public string MachineName { get; set; } = string.Empty;
    }
}
