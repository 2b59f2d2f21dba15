/*
 * Converts messages to and from byte arrays. TryDecode reports success as a bool and returns the
 * message through an out value. Message types can be registered one at a time, as a list, or
 * through the parameterless overload.
 */
using System;
using System.Collections.Generic;

namespace Bravevia.Phoenix.Messaging.Serializer
{
    internal interface IMessageSerializer
    {
        byte[] Encode(MessageBase message);
        T Decode<T>(byte[] messageRaw) where T : MessageBase;
        bool TryDecode<T>(byte[] messageRaw, out T message) where T : MessageBase;
        void RegisterMessages(IEnumerable<Type> types);
        void RegisterMessages();
        void RegisterMessage(Type type);
    }
}
