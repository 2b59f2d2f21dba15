/*
 * Plain data for one step of a path: its name, an index flag and its key.
 */
using Bravevia.Phoenix.Framework;

namespace Diagnosis
{
    internal struct PathItem
    {
        public string Path;
        public bool IsIndex;
        public object Key;
        public string KeyString;
    }
}
