using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Bravevia.Phoenix.Framework
{
    public partial class Runtime
    {
        /// <summary>
        /// Services registered before the host has loaded; an extension export of one of these
        /// types is refused.
        /// </summary>
        public static IServiceCollection Services { get; private set; } = new ServiceCollection();

        /// <summary>
        /// The provider of the extensions' exports, built once the host has loaded.
        /// </summary>
        public static IServiceProvider GlobalServiceProvider { get; private set; }
    }

    internal static class ServiceCollectionLookup
    {
        /// <summary>
        /// The registration of serviceType in services, or null when it has none.
        /// </summary>
        internal static ServiceDescriptor GetService(this IServiceCollection services, Type serviceType)
        {
            return services.LastOrDefault(d => d.ServiceType == serviceType);
        }

        internal static void Add(this ServiceCollection services, ServiceDescriptor descriptor)
        {
            ServiceCollectionDescriptorExtensions.Add(services, descriptor);
        }
    }
}
