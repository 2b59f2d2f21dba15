/*
 * Exception for data errors, with the three common constructors forwarding message and inner
 * exception to System.Exception unchanged.
 */
using System;
namespace Bravevia.Phoenix.ClientLib.Exceptions
{
    public class PhoenixDataException : System.Exception
    {
        public PhoenixDataException(string message) : base(message) { }
        public PhoenixDataException() : base() { }
        public PhoenixDataException(string message, System.Exception innerException) : base(message, innerException) { }
    }
}
