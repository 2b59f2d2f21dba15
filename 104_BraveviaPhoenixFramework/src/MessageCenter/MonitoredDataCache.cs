/*
 * Reads one monitored value through a MemberAccessor and caches it for the tick at which it was
 * read. The path constructor checks for an optional trailing cast or length suffix, compared
 * without regard to case. With two segments, a UIntCast suffix reads the first segment as uint32.
 * With three segments, a LenState suffix reads the length of the first two segments, and a
 * UIntCast suffix casts them instead. Each of these sets ValueType to lua_int, and any other path
 * is used whole.
 */
using System;
using LuaNet;

namespace Bravevia.Phoenix.Framework.MessageCenter
{
    internal class MonitoredDataCache
    {
        private readonly MemberAccessor accessor;
        private object value;
        private int AccessTime;
        public string ValueType;

        public MonitoredDataCache(string path)
        {
            string[] ss = path.Split('.');
            switch (ss.Length)
            {
                case 2:
                    // For example, "a.X", where X matches MemberAccessor.UIntCast, yields an
                    // accessor on "a" with the uint32 cast.
                    if (string.Compare(ss[1], MemberAccessor.UIntCast, true) == 0)
                    {
                        accessor = new MemberAccessor(ss[0]) { State = MemberAccessor.CastState.uint32 };
                        this.ValueType = "lua_int";
                    }
                    else
                    {
                        accessor = new MemberAccessor(path);
                    }
                    break;
                case 3:
                    if (string.Compare(ss[2], MemberAccessor.LenState, true) == 0)
                    {
                        accessor = new MemberAccessor(string.Format("{0}.{1}", ss[0], ss[1])) { 
                            State = MemberAccessor.CastState.len,
                            EndAccessState = MemberAccessor.EndAccessPropertyState.Normal
                        };
                        this.ValueType = "lua_int";
                    }
                    else if (string.Compare(ss[2], MemberAccessor.UIntCast, true) == 0)
                    {
                        accessor = new MemberAccessor(string.Format("{0}.{1}", ss[0], ss[1]));
                        accessor.State = MemberAccessor.CastState.uint32;
                        this.ValueType = "lua_int";
                    }
                    else
                    {
                        accessor = new MemberAccessor(path);
                    }
                    break;
                default:
                    accessor = new MemberAccessor(path);
                    break;
            }
        }
        /// <summary>
        /// ValueType stays null with this constructor.
        /// </summary>
        public MonitoredDataCache(MemberAccessor accessor)
        {
            this.accessor = accessor;
        }

        public string GetValue(int tick)
        {
            // Calls within the same tick share one read. A null value is re-read on every call.
            if (this.value == null || this.AccessTime != tick)
            {
                this.value = accessor.Value;
                this.AccessTime = tick;
            }
            if (this.value is double)
                return ((double)this.value).ToString();
            // Null is reported as "nil", and every other value as its ToString text.
            return this.value == null ? "nil" : this.value.ToString();
        }
    }
}
