/*
 * Finds, for a member accessor, the nearest owner that keeps its own parameters. It hands
 * serialization of such objects to their SerializationContext and gathers error messages per
 * object under a lock.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using Bravevia.Phoenix.Extensions.PhoenixItem;
using Bravevia.Phoenix.Extensions.Service;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Messages;
using System.Runtime.CompilerServices;

namespace Bravevia.Phoenix.Framework
{
    public static class SerializationService
    {
        /// <summary>
        /// Prefix of every error message, localized once when the class is first used.
        /// </summary>
        static readonly string tag = Localizer.LS("Framework.SerializationContext", "参数");
        static Dictionary<ISerializableObject, List<String>> ErrorObjs = new Dictionary<ISerializableObject, List<String>>();

        static ConcurrentDictionary<IPhoenixItem, ISerializableObject> dictSerialize = new ConcurrentDictionary<IPhoenixItem, ISerializableObject>();
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ISerializableObject GetSerializableObject(MemberAccessor accessor)
        {
            return DoFindSerializableObject(accessor);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SerializationData Serialize(ISerializableObject obj)
        {
            return SerializationContext.GetContext(obj).Serialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Deserialize(ISerializableObject obj, SerializationData data)
        {
            SerializationContext.GetContext(obj).Deserialize(data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddErrorInfo(ISerializableObject obj, string context, string filePath)
        {
            // The lock covers both the lookup and the add, so two threads reporting for the same
            // object share one list.
            lock (ErrorObjs)
            {
                List<String> infos;
                if (!ErrorObjs.TryGetValue(obj, out infos))
                    ErrorObjs[obj] = infos = new List<String>();
                // For example, context "MaxSpeed out of range" with file "Axis.cfg" gives the tag,
                // a colon, then "MaxSpeed out of range (Axis.cfg)".
                infos.Add($"{tag}: {context} ({filePath})");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ISerializableObject DoFindSerializableObject(MemberAccessor accessor)
        {
            // The nearest owner up the path that keeps its own parameters, e.g. the axis of
            // "Axes.X.MaxSpeed".
            for (var a = accessor?.Parent; a != null; a = a.Parent)
            {
                // The walk starts at the parent, so the accessor's own value is never returned. A
                // null accessor, or no match up the chain, gives null.
                if (a.GetValue() is ISerializableObject obj)
                    return obj;
            }
            return null;
        }
    }
}
