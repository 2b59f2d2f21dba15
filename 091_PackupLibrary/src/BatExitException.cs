/*
 * Exception that carries a settable exit code, -1 until assigned, and a process name.
 */
using System;

namespace Packup.Library
{
    public class BatExitException : Exception
    {
        public BatExitException(string message) : base(message)
        {

        }

        public int ExitCode { get; set; } = -1;

        public string ProcessName { get; set; }
    }
}
