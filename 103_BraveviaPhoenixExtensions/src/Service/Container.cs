using System;
using System.Collections.Generic;
using System.Reflection;

namespace Bravevia.Phoenix.Extensions.Service
{
    /// <summary>
    /// The host's service container.
    /// </summary>
    public interface IContainerProvider
    {
        T Resolve<T>();
    }

    public static class ContainerProviderExtensions
    {
        private static readonly MethodInfo resolve = typeof(IContainerProvider).GetMethod(nameof(IContainerProvider.Resolve));

        public static IEnumerable<T> Resolves<T>(this IContainerProvider provider)
        {
            return provider.Resolve<IEnumerable<T>>() ?? new T[0];
        }

        /// <summary>
        /// The container as an IServiceProvider (null for a type it does not hold).
        /// </summary>
        public static IServiceProvider CreateProvider(this IContainerProvider provider)
        {
            return new Adapter(provider);
        }

        public static object GetRequiredService(this IContainerProvider provider, Type type)
        {
            return provider.CreateProvider().GetService(type) ?? throw new InvalidOperationException("no service for type " + type.FullName);
        }

        private sealed class Adapter : IServiceProvider
        {
            private readonly IContainerProvider provider;

            public Adapter(IContainerProvider provider)
            {
                this.provider = provider;
            }

            public object GetService(Type serviceType)
            {
                return resolve.MakeGenericMethod(serviceType).Invoke(provider, null);
            }
        }
    }

    /// <summary>
    /// The container the host set up; RuntimeAdapter resolves through it.
    /// </summary>
    public static class CurrentIContainerProvider
    {
        public static IContainerProvider Default { get; set; }
    }

    /// <summary>
    /// The service provider of the running host.
    /// </summary>
    public sealed class ServiceProducer
    {
        public static ServiceProducer Instance { get; } = new ServiceProducer();

        private ServiceProducer()
        {
        }

        public IServiceProvider Service { get; set; }
    }

    /// <summary>
    /// The directories of this installation (from Bootstrapper.cfg).
    /// </summary>
    public interface IRunTimeEnv
    {
        string BootDir { get; }
        string DefaultConfigDir { get; }
        string OEMConfigDir { get; }
        string ActiveConfigDir { get; }
        string AddInsDir { get; }
        string TocsDir { get; }
        string UIDir { get; }
        string MachineDir { get; }
        string DAC { get; }
    }

    /// <summary>
    /// Values of the configuration by path.
    /// </summary>
    public interface IConfigService
    {
        T GetValue<T>(string path);
        void SetValue<T>(string path, T value);
    }
}
