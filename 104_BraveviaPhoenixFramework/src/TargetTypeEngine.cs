/*
 * Type engine that forwards lifecycle steps to Lua functions under the global Target table in the
 * runtime's main Lua state. InitializeAsync, LaunchAsync and TerminateAsync each return an
 * unstarted task, which the caller must Start. These tasks run Target.__Initialize, the stub
 * loading and Target.__Uninitialize respectively. Call is the one path into Lua, and DefNcProgFile
 * also uses it to fetch NcProgList.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Bravevia.Phoenix.Extensions;

namespace Bravevia.Phoenix.Framework
{
    internal partial class TargetTypeEngine : ITypeEngine, IDisposable
    {
        private static readonly string TARGET_PATH;
        private static readonly string INITIALIZE_NAME;
        private static readonly string UNINITIALIZE_NAME;
        static string _STUB_TARGET_;
        private readonly ITocsSite tocsSite;

        static TargetTypeEngine()
        {
            TARGET_PATH = "Target";
            INITIALIZE_NAME = "__Initialize";
            UNINITIALIZE_NAME = "__Uninitialize";
            _STUB_TARGET_ = "Stub.target";
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public TargetTypeEngine(ITocsSite tocs)
        {
            this.tocsSite = tocs;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Task InitializeAsync()
        {
            // new Task creates a cold task, so nothing runs until Start is called;
            // TypeEngineManager starts each task before waiting on it.
            return new Task(InvokeInitialize);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Task LaunchAsync()
        {
            return new Task(LoadStub);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Task TerminateAsync()
        {
            return new Task(InvokeUninitialize);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object[] Call(string funcName, object[] param)
        {
            // Target.<funcName> of the tocs' scripts in the main Lua state; null when there is none.
            var lua = Runtime.Instance?.MainLua;
            var path = TARGET_PATH + "." + funcName;
            if (lua == null || lua.GetFunction(path) == null)
                return null;
            // A null param becomes an empty array, so __Initialize and __Uninitialize run with no
            // arguments. Example: Call("NcProgList", new object[]{".ncprog"}) runs
            // Target.NcProgList(".ncprog") and returns its results.
            return lua.CallFunction(path, param ?? new object[0]);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadStub()
        {
            // First throws InvalidOperationException when no toc is named "plugin", so the task
            // from LaunchAsync faults in that case.
            var pluginCmp =tocsSite.First(toc => string.Equals(toc.Name, "plugin"));
            var outFullName = Path.Combine(pluginCmp.Dir, _STUB_TARGET_);
            var sb = new StringBuilder();
            sb.Append($"-- generat at {DateTime.Now}\n");
            var psr = new Preservation();
            psr.NCProgFileStrategy = new List<string>() { "merge", "replace" };
            // Both strategies run, merge first, and each one calls Target.NcProgList with
            // ".ncprog".
            foreach (var strategy in psr.NCProgFileStrategy)
                switch (strategy)
                {
                    case "merge":
                        LoadOneStubByMerge(".ncprog");
                        continue;
                    case "replace":
                        LoadOneStubByReplace(".ncprog");
                        continue;
                    default:
                        continue;
                }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadOneStubByMerge(String ext)
        {
            var lines = Call("NcProgList",new object[]{ext});
            var strSb=new StringBuilder();
            foreach(String line in lines ?? new object[0])
                strSb.Append(line).Append('\n');
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadOneStubByReplace(String ext)
        {
            var lines = Call("NcProgList",new object[]{ext});
            var strSb=new StringBuilder();
            foreach(String line in lines ?? new object[0])
                strSb.Append(line).Append('\n');
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InvokeInitialize()
        {
            Call(INITIALIZE_NAME, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InvokeUninitialize()
        {
            Call(UNINITIALIZE_NAME, null);
        }
    }
}
