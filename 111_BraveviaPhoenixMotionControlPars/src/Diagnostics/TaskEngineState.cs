/*
 * Bundles four engine status values into one byte-packed struct so they can be captured together;
 * ToString prints them as one brace-delimited list that wraps onto a second, indented line.
 */
using Bravevia.Phoenix.MotionControl.Protocol;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.MotionControl.ParseEngine.Diagnostics
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TaskEngineState
    {
        public ParseEngineState ParseEngineState { get; set; }

        public IssuerState IssuerState { get; set; }

        public PEDSC PEState { get; set; }

        public NCCMD_DSC NccmdState { get; set; }

        public override string ToString()
        {
            return $"{{ParseEngineState:{ParseEngineState},IssuerState:{IssuerState},\r\n                PEState:{PEState.ToString()},NccmdState:{NccmdState.ToString()}}}";
        }
    }
}
