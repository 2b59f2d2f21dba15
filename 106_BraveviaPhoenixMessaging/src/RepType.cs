/*
 * Lists the two reply shapes, a single value or key-value pairs, and adds KeyValuePair as a second
 * name for value 1.
 */
using ProtoBuf;

namespace Bravevia.Phoenix.Messaging
{
    [Message]
    public enum RepType
    {
        REP_SingleValue = 0,
        REP_KeyValuePair = 1,
        // The name ClientLib reads.
        KeyValuePair = REP_KeyValuePair,
    }
}
