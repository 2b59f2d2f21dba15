/*
 * Event data carrying a message and a percentage value.
 */
using System;

namespace Packup.Library
{
    public class LogEventArgs : EventArgs
    {
        public string Message { get; set; }
        public double Percentage { get; set; }
    }
}
