/*
 * Marker that the serializer's parameterless RegisterMessages looks for when collecting types to
 * register.
 */
using System;

namespace Bravevia.Phoenix.Messaging
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum)]
    public class MessageAttribute : Attribute
    {
    }
}
