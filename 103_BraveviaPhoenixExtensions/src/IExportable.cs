using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;

namespace Bravevia.Phoenix.Extensions
{
    /// <summary>
    /// An extension that offers services to the host once the host has loaded.
    /// </summary>
    public interface IExportable
    {
        IEnumerable<ServiceDescriptor> Exports { get; }
    }
}
