/*
 * Keeps the static state of a helper that works on sets of MemberAccessor objects. The state is a
 * dictionary of assemblies keyed by string, a list of file infos read through a private property,
 * and the full path of GAccessor.dll inside the directory given by the DAC setting.
 */
using System.Collections.Generic;
using Microsoft.CSharp;
using System.IO;
using System.Reflection;

namespace Bravevia.Phoenix.Framework
{
    public static class GAccessorCompileHelper
    {
        /// <summary>
        /// Returns the backing field itself, so callers share one list instance. Like any static
        /// reference field, it holds null until something assigns it.
        /// </summary>
        private static List<FileInfo> LocalAssemblyFiles
        {
            get { return _localAssemblyFiles; }
        }
        private static List<FileInfo> _localAssemblyFiles;

        /// <summary>
        /// Readonly fixes which dictionary instance is used, not what it holds, so entries can
        /// still be added and removed.
        /// </summary>
        private static readonly Dictionary<string, Assembly> assemblyDics =
            new Dictionary<string, Assembly>();

        /// <summary>
        /// Computed once, during type initialization, so Runtime.Instance.Setting must be ready
        /// before any member of this class is first touched. An exception thrown here reaches
        /// callers as a TypeInitializationException.
        /// </summary>
        private static readonly string targetDll =
            Path.Combine(Runtime.Instance.Setting.DAC, "GAccessor.dll");

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CompileOrBindingGAccessor(IEnumerable<MemberAccessor> accessors)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AsyncCompile(IEnumerable<MemberAccessor> accessors)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void Compile(IEnumerable<MemberAccessor> accessors)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void Binding(IEnumerable<MemberAccessor> accessors)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void AddReferenceAssembly(Assembly assembly)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static string SourceCode(IEnumerable<MemberAccessor> accessors)
        {
            return default(string);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void Binding(Assembly assembly, IEnumerable<MemberAccessor> accessors)
        {
        }
    }
}
