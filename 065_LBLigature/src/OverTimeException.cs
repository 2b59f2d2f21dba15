/*
 * Signals that a polled flag did not turn true in time and carries the elapsed time as text.
 */
using System;

namespace LBLigature
{
    class OverTimeException : Exception
    {
        public string OverTime { get; set; } = "";
        public OverTimeException(string message, string overTime ) : base(message)
        {
            this.OverTime = overTime;
        }
    }
}
