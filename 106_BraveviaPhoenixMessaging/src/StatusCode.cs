/*
 * Reply status constants: 0 means success and -1 means error.
 */
using ProtoBuf;

namespace Bravevia.Phoenix.Messaging
{
    [Message]
    public static class StatusCode
    {
        public const int Success = 0;
        public const int Error = - 1;
    }
}
