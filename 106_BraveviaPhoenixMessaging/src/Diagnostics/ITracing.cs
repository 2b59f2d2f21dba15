/*
 * Defines logging at four severities, plus an Error overload that carries an exception.
 * TracingLevel orders the levels numerically from Verbose (0) to Error (3), with Trace as an alias
 * of Verbose and Off set far above the rest.
 */
using System;

namespace Bravevia.Phoenix.Messaging.Diagnostics
{
    internal interface ITracing
    {
        void Trace(string message);
        void Info(string message);
        void Warning(string message);
        void Error(string message);
        void Error(string message, Exception ex);
    }

    internal enum TracingLevel
    {
        Off = 999,
        Error = 3,
        Warning = 2,
        Info = 1,
        Verbose = 0,
        Trace = Verbose
    }
}
