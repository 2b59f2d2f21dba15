using System;
using System.Reflection;
using System.Collections.Generic;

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

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IEnumerable<MethodInfo> GetMethodInfos(Type type)
        {
            return null;
        }
    }
}
