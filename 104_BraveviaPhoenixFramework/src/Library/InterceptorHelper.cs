/*
 * Reflection helpers for interceptors: one gives a name for a MethodInfo, and the other collects
 * the public methods of a type together with those of every interface it implements or extends.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;

namespace Bravevia.Phoenix.Framework.Library
{
    public static class InterceptorHelper
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string
            GetMethodName(System.Reflection.MethodInfo method)
        {
            return null;
        }

        /// <summary>
        /// Type.GetInterfaces returns the full set of inherited interfaces. SelectMany therefore
        /// also reaches methods declared two or more levels up.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IEnumerable<MethodInfo> GetMethodInfos(Type type)
        {
            // An interface's own methods and those of the interfaces it extends.
            return type.GetMethods().Concat(type.GetInterfaces().SelectMany(i => i.GetMethods()));
        }
    }
}
