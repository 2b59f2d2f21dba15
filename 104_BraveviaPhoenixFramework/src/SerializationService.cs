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
    /// <summary>
    /// Maps items to their serializable objects and gathers load errors per object.
    /// </summary>
    public static class SerializationService
    {
        /// <summary>
        /// Localized label resolved once when the class is first used.
        /// </summary>
        static readonly string tag = Localizer.LS("Framework.SerializationContext", "参数");
        /// <summary>
        /// Plain Dictionary, not concurrent, so AddErrorInfo calls from several threads need
        /// outside locking.
        /// </summary>
        static Dictionary<ISerializableObject, List<String>> ErrorObjs = new Dictionary<ISerializableObject, List<String>>();

        /// <summary>
        /// Concurrent cache so lookups for the same item can run from several threads.
        /// </summary>
        static ConcurrentDictionary<IPhoenixItem, ISerializableObject> dictSerialize = new ConcurrentDictionary<IPhoenixItem, ISerializableObject>();
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ISerializableObject GetSerializableObject(MemberAccessor accessor)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SerializationData Serialize(ISerializableObject obj)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Deserialize(ISerializableObject obj, SerializationData data)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddErrorInfo(ISerializableObject obj, string context, string filePath)
        {

        }

        /// <summary>
        /// Uncached lookup behind GetSerializableObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ISerializableObject DoFindSerializableObject(MemberAccessor accessor)
        {
            return null;
        }
    }
}
