/*
 * Exception that adds a settable ProcessName to the usual parameterless, message and
 * inner-exception constructors.
 */
using System;

namespace Packup.Library
{
    public class ProcessException : Exception
    {
        public ProcessException(string message, Exception innerException):base(message, innerException)
        {

        }

        public ProcessException()
        {

        }

        public ProcessException(string message) : base(message)
        {

        }

        public string ProcessName { get; set; }
    }
}
