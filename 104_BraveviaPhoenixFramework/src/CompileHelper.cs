/*
 * Compiles C# files or source strings with CSharpCodeProvider and formats compiler errors as text.
 * Both public compile entry points go through Compile. Compile first adds System.dll,
 * System.Core.dll and Microsoft.CSharp.dll from the running runtime's directory to the caller's
 * CompilerParameters. It then compiles the inputs either as file paths or as source text.
 */
using System;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.Framework
{
    public static class CompileHelper
    {
        #region 代码编译
        /// <summary>
        /// Bare file names; each is combined with the runtime directory before it is added as a
        /// reference.
        /// </summary>
        static readonly string[] commonAssembliesTag = { "System.dll", "System.Core.dll", "Microsoft.CSharp.dll" };
        public static CompilerResults CompileFile(
            CompilerParameters options,
            params string[] fileNames)
        {
            return Compile(options, true, fileNames);
        }

        public static CompilerResults CompileSource(
            CompilerParameters options,
            params string[] sources)
        {
            return Compile(options, false, sources);
        }

        /// <summary>
        /// Returns null when there are no errors; otherwise one indented line per error, then, if
        /// code is given, a blank line followed by the code itself.
        /// </summary>
        public static string CompileErrorsFormat(
            CompilerResults results,
            string code = null)
        {
            if (results.Errors != null && results.Errors.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (CompilerError ce in results.Errors)
                {
                    sb.AppendFormat("    {0}{1}", ce.ToString(), Environment.NewLine);
                }
                if (!string.IsNullOrEmpty(code))
                {
                    sb.AppendFormat("{0}{0}{1}", Environment.NewLine, code);
                }
                return sb.ToString();
            }
            return null;
        }

        static CompilerResults Compile(
            CompilerParameters options,
            bool isFile,
            params string[] codons)
        {
            // Changes the caller's options object, so the added references remain on it after the
            // call.
            AddCommonAssemblies(options);

            CSharpCodeProvider provider = new CSharpCodeProvider();
            if (isFile)
                return provider.CompileAssemblyFromFile(options, codons);
            else
                return provider.CompileAssemblyFromSource(options, codons);
        }
        #endregion

        private static void AddCommonAssemblies(CompilerParameters options)
        {
            #region 常用程序集引用
            foreach (string asm in commonAssembliesTag)
            {
                string ap = Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), asm);
                // The Contains check keeps repeated compiles with the same options from adding the
                // same path twice.
                if (!options.ReferencedAssemblies.Contains(ap))
                {
                    options.ReferencedAssemblies.Add(ap);
                }
            }
            #endregion
        }
    }
    
}
