/*
 * Exception for an unusable path, keeping the offending path in a property that ToString appends
 * after the base exception text.
 */
using System;
namespace Bravevia.Phoenix.ClientLib.Exceptions
{
    public class InvalidPhoenixPathException : System.Exception
    {
        public InvalidPhoenixPathException() : base() { }
        public InvalidPhoenixPathException(string message) : base(message) { }
        public InvalidPhoenixPathException(string message, System.Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// No constructor sets Path, so callers must assign it after construction.
        /// </summary>
        public string Path {get; set;}

        public override string ToString()
        {
            return base.ToString()+", invalidPath:"+Path;
        }
    }
}
