/*
 * Builds a stub NC program file for the toc named "plc". FormatStub gathers the lines returned by
 * the Lua function Target.NcProgList through the target type engine. Generic then writes them,
 * after the toc's version, to Stub.ncprog in that toc's directory. Generic reaches that engine
 * through the TypeEngineManager.Instance singleton, so it needs the manager to hold a target
 * engine already.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace Bravevia.Phoenix.Framework
{
    internal static class DefNcProgFile
    {
        static readonly string PROG_FILES_LUA;
        static string _STUB_NCPROG_;

        static DefNcProgFile()
        {
            PROG_FILES_LUA = "ncprog_files.lua";
            _STUB_NCPROG_ = "Stub.ncprog";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Generic(ITocsSite tocsSite)
        {
            // First throws InvalidOperationException when no toc is named "plc", and the name
            // match is case-sensitive.
            var plc=tocsSite.First(toc => string.Equals(toc.Name, "plc"));
            var stubSb=FormatStub();
            var outFullName = Path.Combine(plc.Dir, _STUB_NCPROG_);
            // The file holds the version on its own line and then the stub, so Version 3 gives a
            // file starting "3\n-- generate at ...". Any existing file is overwritten.
            File.WriteAllText(outFullName,
                $"{plc.Version}\n{stubSb}");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static StringBuilder FormatStub()
        {
            var stubSb = new StringBuilder();
            stubSb.Append($"-- generate at {DateTime.Now}\n");
            var psr = new Preservation();
            // Strategies run in list order, so the merge text comes before the replace text, and a
            // name that no case matches is skipped.
            psr.NCProgFileStrategy = new List<string>() { "merge", "replace" };
            foreach (var strategy in psr.NCProgFileStrategy)
                switch (strategy)
                {
                    case "merge":
                        stubSb.Append(FormatOneStubByMerge(".ncprog"));
                        continue;
                    case "replace":
                        stubSb.Append(FormatOneStubByReplace(".ncprog"));
                        continue;
                    default:
                        continue;
                }
            return stubSb;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static StringBuilder FormatOneStubByMerge(String ext)
        {
            // A null result, when there is no main Lua state or no Target.NcProgList, gives an
            // empty builder. Each element is cast to String, so a non-string element throws
            // InvalidCastException, and each line gets a trailing newline.
            var lines = TypeEngineManager.Instance.TargetTypeEngine.Call("NcProgList", new object[] { ext });
            var strSb = new StringBuilder();
            foreach (String line in lines ?? new object[0])
                strSb.Append(line).Append('\n');
            return strSb;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static StringBuilder FormatOneStubByReplace(String ext)
        {
            var lines = TypeEngineManager.Instance.TargetTypeEngine.Call("NcProgList", new object[] { ext });
            var strSb = new StringBuilder();
            foreach (String line in lines ?? new object[0])
                strSb.Append(line).Append('\n');
            return strSb;
        }
    }

}
