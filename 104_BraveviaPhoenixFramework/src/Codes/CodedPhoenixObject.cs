/*
 * Pairs a Phoenix object with a root name and an integer start, declared as read-only properties
 * with private setters, together with a Range and an enumeration of ids. CodeTable keys these
 * entries by their Phoenix object.
 */
using Bravevia.Phoenix.Extensions.PhoenixItem;

using System.Collections.Generic;

namespace Bravevia.Phoenix.Framework.Codes
{
    internal class CodedPhoenixObject
    {
        private string _rootName;

        private IPhoenixObject _phoenixObject;

        private int _start;

        internal CodedPhoenixObject(IPhoenixObject phoenixObject, int start, string name)
        {
        }

        internal string RootName
        {
            get { return null; }

            private set { }
        }

        internal IPhoenixObject PhoenixObject
        {
            get { return null; }

            private set { }
        }

        internal int Start
        {
            get { return 0; }

            private set { }
        }

        internal int Range
        {
            get { return 0; }
        }

        internal IEnumerable<int> AllIDs()
        {
            return null;
        }
    }
}
