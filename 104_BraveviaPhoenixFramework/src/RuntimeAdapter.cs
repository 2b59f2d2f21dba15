/*
 * Keeps one process-wide RuntimeAdapter that builds a .NET generic host once and serves service
 * lookups from it. Build creates the host with the caller's configure delegate and publishes the
 * host's service provider to ServiceProducer and CurrentIContainerProvider.Default. It then sets
 * Provider to a delegate object that forwards every Resolve to that default. The typed lookups go
 * through Provider, while GetRequiredService(Type) goes straight to the default, so Build must run
 * before any of them.
 */
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Reflection;
using Bravevia.Phoenix.Extensions.Service;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 应用程序DI提供器
    /// </summary>
    public class RuntimeAdapter
    {
        private static RuntimeAdapter instance;
        private static object lockObj = new object();
        private IContainerProvider provider;
        /// <summary>
        /// Builds a log path from the base directory, the current culture name and the entry
        /// assembly name. For culture "zh-CN" and assembly "App" it gives the base directory
        /// followed by zh-CN\App.Log.txt. It is computed on first access only.
        /// </summary>
        static Lazy<string> location = new Lazy<string>(() =>
        {
            var info = Assembly.GetEntryAssembly().GetName();
            var ci = System.Globalization.CultureInfo.CurrentCulture;
            return string.Concat(AppDomain.CurrentDomain.BaseDirectory, ci.Name, $@"\{info.Name}.Log.txt");
        });

        /// <summary>
        /// DI构建者
        /// </summary>
        private Microsoft.Extensions.Hosting.IHost _host = null;
        private bool isCreated = false;
        private RuntimeAdapter()
        {

        }

        /// <summary>
        /// 获取应用程序DI提供器实例
        /// </summary>
        public static RuntimeAdapter Instance
        {
            // Double-checked locking: the lock is only taken while no instance exists yet, and the
            // second check stops two racing threads from both constructing one.
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new RuntimeAdapter();
                        }
                    }
                }
                return instance;
            }
        }
        /// <summary>
        /// 获取容器提供器
        /// </summary>
        public IContainerProvider Provider
        {
            get { return provider; }
            private set { provider = value; }
        }

        /// <summary>
        /// 构建DI服务器,在RuntimeAdapter第一次获取时请调用该方法生成DI服务器
        /// </summary>
        /// <param name="configureDelegate"></param>
        public bool Build(Action<object> configureDelegate)
        {
            if (this.isCreated)
            {
                return false;
            }
            // Checked again under the lock because another thread may have finished Build between
            // the first check and acquiring the lock.
            lock (this)
            {
                if (this.isCreated)
                {
                    return false;
                }
                if (_host == null)
                {

                    // The delegate receives the service collection typed as object.
                    var b = Microsoft.Extensions.Hosting.Host.CreateDefaultBuilder(Environment.GetCommandLineArgs())
                    .ConfigureServices((context, services) =>
                    {
                        if (configureDelegate != null)
                        {
                            try
                            {
                                configureDelegate.Invoke(services);
                            }
                            catch (Exception err)
                            {
                                // A throwing configure delegate is logged by its message only and
                                // swallowed, so the host is still built with whatever was
                                // registered before the exception.
                                LogService.Log.Error(err.Message);

                            }
                        }
                    });
                    _host = b.Build();
                    // The host's services are the process's: Setting resolves IRunTimeEnv through
                    // ServiceProducer, Resolve goes through CurrentIContainerProvider.Default.
                    ServiceProducer.Instance.Service = _host.Services;
                    CurrentIContainerProvider.Default = new HostProvider(_host.Services);
                }
                // Provider forwards to CurrentIContainerProvider.Default (the host's services, set above).
                Provider = new PhoenixDelegate();
                this.isCreated = true;
                return true;
            }
        }

        private class PhoenixDelegate : IContainerProvider
        {
            public T Resolve<T>()
            {
                return CurrentIContainerProvider.Default.Resolve<T>();
            }
        }

        private class HostProvider : IContainerProvider
        {
            private readonly IServiceProvider services;
            public HostProvider(IServiceProvider services) { this.services = services; }
            /// <summary>
            /// GetService returns null for an unregistered type. Casting null to a non-nullable
            /// value type T throws NullReferenceException, while for reference types the null is
            /// returned.
            /// </summary>
            public T Resolve<T>() { return (T)services.GetService(typeof(T)); }
        }

        /// <summary>
        /// 添加运行时实例
        /// </summary>
        /// <param name="obj"></param>
        public static void AddInstance(object obj, Type type, object instance)
        {
        }
        /// <summary>
        /// 运行时添加文件类型
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="file"></param>
        public static void AddFileType(object obj, string file, params Type[] defines)
        {
        }
        /// <summary>
        /// 获取服务提供程序提供的服务对象，确保一定返回
        /// </summary>
        /// <typeparam name="TService"></typeparam>
        /// <returns></returns>
        public T GetRequiredService<T>()
        {
            // Before Build, Provider is null, so this throws NullReferenceException.
            return Provider.Resolve<T>();
        }
        /// <summary>
        /// 获取服务提供程序提供的服务对象，确保一定返回
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public object GetRequiredService(Type t)
        {
            // Skips Provider and resolves directly through CurrentIContainerProvider.Default.
            return CurrentIContainerProvider.Default.GetRequiredService(t);
        }

        /// <summary>
        /// 获取服务提供程序提供的服务对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetService<T>()
        {
            return this.Provider.CreateProvider().GetService<T>();
        }
        /// <summary>
        /// 获取服务提供程序提供的服务对象
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public object GetService(Type type)
        {
            return this.Provider.CreateProvider().GetService(type);
        }

        /// <summary>
        /// 获取所有具体类型为“T”的服务对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public IEnumerable<T> GetServices<T>()
        {
            return Provider.Resolves<T>();
        }
        /// <summary>
        /// 获取所有具体类型为“T”的服务对象
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public IEnumerable<Object> GetServices(Type type)
        {
            return this.Provider.CreateProvider().GetServices(type);
        }
    }

}
