/*
 * Argument and result carrier passed between AdvancedCommands and its application-thread
 * callbacks.
 */
using System;

namespace Bravevia.MotionControl
{
    public class AdvancedCommandsParaMeters
    {
        public byte[] Buffer { get; set; }
        public byte[] RetData { get; set; }
        public bool Result { get; set; }
        public ApplicationException StepException { get; set; }
    }
}
