using System.CodeDom.Compiler;
using System.IO;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// File writes that leave either the old or the new content: the data goes to a temporary
    /// file beside the target, which then replaces it.
    /// </summary>
    public static class AtomicFileService
    {
        public static void AtomicWriteEx(string path, Stream content)
        {
            var temp = path + ".tmp";
            using (var file = new FileStream(temp, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                content.Position = 0;
                content.CopyTo(file);
                file.Flush(true);
            }
            Replace(temp, path);
        }

        /// <summary>
        /// The whole file in memory, so the file is not held open; writable decides whether the
        /// returned stream may be changed.
        /// </summary>
        public static Stream AtomicReadEx(string path, bool writable = false)
        {
            return new MemoryStream(File.ReadAllBytes(path), writable);
        }

        /// <summary>
        /// The assembly at path, or null when none is there (its callers build it then).
        /// </summary>
        public static Stream AtomicReadAssembly(string path)
        {
            return File.Exists(path) ? AtomicReadEx(path, false) : null;
        }

        /// <summary>
        /// Compiles sources into a temporary assembly and puts it in place of
        /// parameters.OutputAssembly only when the build has no errors.
        /// </summary>
        public static CompilerResults AtomicWriteAssembly(CodeDomProvider provider, CompilerParameters parameters, string[] sources)
        {
            var target = parameters.OutputAssembly;
            parameters.OutputAssembly = target + ".tmp";
            try
            {
                var results = provider.CompileAssemblyFromSource(parameters, sources);
                if (!results.Errors.HasErrors)
                    Replace(parameters.OutputAssembly, target);
                return results;
            }
            finally
            {
                parameters.OutputAssembly = target;
            }
        }

        private static void Replace(string temp, string path)
        {
            if (File.Exists(path))
                File.Replace(temp, path, null);
            else
                File.Move(temp, path);
        }
    }
}
