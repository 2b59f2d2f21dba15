using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// One toc: a directory whose toc.xml lists the file sets (hmi, plc, ncprog, ...) it brings.
    /// </summary>
    public interface IToc
    {
        string Name { get; }
        string Dir { get; }
        int Version { get; }
        int GetResourcesCount(string type);
        IEnumerable<string> GetResources(string type);
        IReadOnlyList<string> GetResourcesList(string type);
    }

    /// <summary>
    /// All tocs named in the Lua table Tocs, with their resources merged by type.
    /// </summary>
    public interface ITocsSite : IReadOnlyList<IToc>
    {
        IToc this[string name] { get; }
        IEnumerable<string> GetTocsName();
        IEnumerable<string> GetResources(string type);
        int GetResourcesCount(string type);
        void Create();
        void Load();
    }

    /// <summary>
    /// Start and stop steps of a runtime component; Initialize and Uninitialize signal their event
    /// when done.
    /// </summary>
    public interface ILifeCycle
    {
        void Initialize(AutoResetEvent initEvent);
        void Launch();
        void Terminate();
        void Uninitialize(AutoResetEvent uninitEvent);
    }

    /// <summary>
    /// An engine for one resource type of the tocs (ui, plc, target, ...), exported through MEF.
    /// </summary>
    public interface ITypeEngine : ILifeCycle, IDisposable
    {
        string Type { get; }
        IEnumerable<string> Filters { get; }
        void Create(Dictionary<string, string> env, ITocsSite tocsSite);
    }

    /// <summary>
    /// The cold tasks TypeEngineManager starts for each engine's life-cycle step.
    /// </summary>
    public static class TypeEngineExtensions
    {
        public static Task InitializeAsync(this ITypeEngine engine)
        {
            return new Task(() => RunAndWait(engine.Initialize));
        }

        public static Task LaunchAsync(this ITypeEngine engine)
        {
            return new Task(engine.Launch);
        }

        public static Task TerminateAsync(this ITypeEngine engine)
        {
            return new Task(() =>
            {
                engine.Terminate();
                RunAndWait(engine.Uninitialize);
            });
        }

        private static void RunAndWait(Action<AutoResetEvent> step)
        {
            using (var done = new AutoResetEvent(false))
            {
                step(done);
                done.WaitOne();
            }
        }
    }
}
