/*
 * IOException subtype that adds a needed byte count and a file name, with the four IOException
 * constructor forms, one of them setting an HRESULT.
 */
using System;
using System.IO;

namespace Packup.Library
{
    public class SpaceNotEnoughException : IOException
    {
        /// <summary>
        /// Set only by assignment after construction; no constructor fills them.
        /// </summary>
        public long NeedBytes { get; set; }
        public string File { get; set; }

        public SpaceNotEnoughException(string message) : base(message)
        {

        }

        public SpaceNotEnoughException() : base()
        {

        }

        public SpaceNotEnoughException(string message, int hresult) : base(message, hresult)
        {

        }

        public SpaceNotEnoughException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
