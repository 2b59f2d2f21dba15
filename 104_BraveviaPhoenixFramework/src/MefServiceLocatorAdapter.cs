/*
 * Adapts a MEF CompositionContainer to the Common Service Locator. The base class's public resolve
 * calls reach the two overrides here. Each override turns a type, or an explicit key, into a MEF
 * contract name and reads the matching exports from the container passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Runtime.CompilerServices;
using CommonServiceLocator;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Easy to use generic adapter class for MEF.
    /// </summary>
    public class MefServiceLocatorAdapter : ServiceLocatorImplBase
    {
        private readonly CompositionContainer compositionContainer;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MefServiceLocatorAdapter(CompositionContainer container)
        {
            compositionContainer = container;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            string contractName = AttributedModelServices.GetContractName(serviceType);
            // Exports are fetched with no metadata view type. The query below is deferred, so each
            // export's Value is produced only when the caller enumerates to it.
            IEnumerable<Lazy<object, object>> exports =
                compositionContainer.GetExports(serviceType, null, contractName);

            return from export in exports
                   select export.Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override object DoGetInstance(Type serviceType, string key)
        {
            string contractName = AttributedModelServices.GetContractName(serviceType);

            // A non-null key replaces the contract name derived from the type, while serviceType
            // still sets the required type.
            if (key != null)
            {
                contractName = key;
            }

            // Single throws unless exactly one export matches, so both zero and several matching
            // exports fail here.
            var result = compositionContainer.GetExports(serviceType, null, contractName).Single();

            return result.Value;
        }
    }
}
