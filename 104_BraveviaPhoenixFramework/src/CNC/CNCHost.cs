using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Bravevia.Phoenix.Extensions.Service;
using CommonServiceLocator;
using GalaSoft.MvvmLight.Messaging;

namespace Bravevia.Phoenix.Framework.CNC
{
    /// <summary>
    /// Owns the control runtime: it is created by Initialize, started by Launch, stopped by Halt
    /// and released by Dispose.
    /// </summary>
    public class CNCHost
    {
        /// <summary>
        /// The runtime the host creates (Runtime's constructor is protected).
        /// </summary>
        private class HostRuntime : Runtime
        {
        }

        private Runtime runtime;

        /// <summary>
        /// Tracks whether the runtime has been created, so Launch and Halt can tell whether the
        /// runtime exists.
        /// </summary>
        private bool isCreated;

        private bool isLaunched;

        /// <summary>
        /// Process-wide mutex used to detect a second host instance.
        /// </summary>
        private Mutex mutex;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CNCHost()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Initialize()
        {
            // The program has registered its IApplication and IRunTimeEnv (Bootstrapper.cfg) through
            // RuntimeAdapter.Instance.Build before; Setting reads the folders from there.
            bool createdNew;
            mutex = new Mutex(true, "Bravevia.Phoenix.CNCHost", out createdNew);
            if (!createdNew)
            {
                mutex.Dispose();
                mutex = null;
                throw new InvalidOperationException("A CNC host is running already.");
            }
            runtime = new HostRuntime { Setting = new Setting(), Application = Resolve<IApplication>() };
            SetProcessEnvironment();
            // Phoenix raises its events on the thread that starts the host (the UI thread).
            JalnevanService.SynchronizingObject = new ContextInvoker(SynchronizationContext.Current);

            runtime.Create();
            LuaRuntime.SetLuaLibrary(runtime.MainLua);
            ScriptBootstrapper.Boot(runtime.MainLua);
            runtime.Initialize();
            // The tocs named by the Lua table Tocs (tocs.lua); their "script" file sets are the boot scripts.
            runtime.TocsSite.Create();
            runtime.TocsSite.Load();
            ScriptBootstrapper.OnBootCompleted();
            isCreated = true;

            // The engines: the built-in target engine and the [Export(typeof(ITypeEngine))] parts of
            // the program's folder (App.dll "ui", Bravevia.Phoenix.Plc.dll "plc").
            var engines = TypeEngineManager.Instance;
            engines.Create(runtime.TocsSite);
            var locator = new MefServiceLocatorAdapter(new CompositionContainer(CreateCatalog(runtime.Setting.BootDir)));
            ServiceLocator.SetLocatorProvider(() => locator);
            foreach (var engine in locator.GetAllInstances<ITypeEngine>())
            {
                engine.Create(runtime.Setting.PathEnv, runtime.TocsSite);
                engines.RegisteEngine(engine);
            }
            engines.Initialize();

            CoreServer.Instance.Run();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public T Resolve<T>()
        {
            return RuntimeAdapter.Instance.GetRequiredService<T>();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Launch()
        {
            if (!isCreated || isLaunched)
            {
                return;
            }
            // The engines launch first: the PLC engine attaches its scans to the runtime's Launched.
            TypeEngineManager.Instance.Launch();
            runtime.Launch();
            isLaunched = true;
            Messenger.Default.Send(CoreMessage.HOST_LOAD_COMPLETE);
            // Starts the runtime timer; IApplication.Run returns at once where the program runs its
            // own message loop (WPF's App.Run).
            runtime.RunApplication();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Halt()
        {
            if (isLaunched)
            {
                TypeEngineManager.Instance.Termiante();
                isLaunched = false;
            }
            if (isCreated)
            {
                CoreServer.Instance.Terminate();
                // Saves the launcher states, shuts the application down and disposes the runtime.
                runtime.Terminate();
                isCreated = false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Halt();
            TypeEngineManager.Instance.Dispose();
            CoreServer.Instance.Dispose();
            if (mutex != null)
            {
                mutex.ReleaseMutex();
                mutex.Dispose();
                mutex = null;
            }
        }

        /// <summary>
        /// The exported classes of the folder's assemblies; types that cannot be loaded (a missing
        /// dependency) are left out, native libraries are skipped.
        /// </summary>
        private static AggregateCatalog CreateCatalog(string dir)
        {
            var catalog = new AggregateCatalog();
            foreach (var file in Directory.GetFiles(dir, "*.dll"))
            {
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(file).GetTypes();
                }
                catch (BadImageFormatException)
                {
                    continue;
                }
                catch (ReflectionTypeLoadException ex)
                {
                    types = ex.Types.Where(t => t != null).ToArray();
                }
                catalog.Catalogs.Add(new TypeCatalog(types.Where(IsExported)));
            }
            return catalog;
        }

        private static bool IsExported(Type type)
        {
            try
            {
                return type.IsDefined(typeof(ExportAttribute), false);
            }
            catch (FileNotFoundException)
            {
                return false;
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetProcessEnvironment()
        {
            // tocs.lua and the scripts' relative paths are taken from the program's folder; the
            // device access libraries (DAC) are found through PATH.
            Environment.CurrentDirectory = runtime.Setting.BootDir;
            var path = Environment.GetEnvironmentVariable("PATH") ?? string.Empty;
            if (!path.Contains(runtime.Setting.DAC))
            {
                Environment.SetEnvironmentVariable("PATH", runtime.Setting.DAC + Path.PathSeparator + path);
            }
        }
    }
}
