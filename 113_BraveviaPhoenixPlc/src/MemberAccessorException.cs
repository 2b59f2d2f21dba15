/*
 * Exception for a failed member read that carries the path both in its message and in Path. The
 * path field is marked NonSerialized, so it is not written when the exception is serialized.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Serializable]
    public class MemberAccessorException : Exception
    {
        [NonSerialized]
        private string path;

        protected MemberAccessorException() { }
        public MemberAccessorException(string path)
            : base(string.Format("{0} GetMemberValue failed!", path))
        {
            this.path = path;
        }

        /// <summary>
        /// Get The Path
        /// </summary>
        public string Path { get { return path; } }
    }
}
