using System;

namespace Packup.Library
{
    public class PathInvalidException : Exception
    {
        public PathInvalidException(string message) : base(message)
        {
        }

        /// <summary>
        /// Not set by the constructor; the code that throws assigns the offending path.
        /// </summary>
        public string Path { get; set; }
    }
}
