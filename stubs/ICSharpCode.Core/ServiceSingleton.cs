// Stand-in for SharpDevelop's ServiceSingleton: the service container. Services are added by code or come from
// <Service id="Interface.Full.Name" class="..."/> codons at /SharpDevelop/Services, created on first use.
using System;
using System.ComponentModel.Design;
using System.Linq;

namespace ICSharpCode.Core
{
	public static class ServiceSingleton
	{
		public const string ServicesPath = "/SharpDevelop/Services";
		static readonly ServiceContainer container = new ServiceContainer();

		public static IServiceProvider ServiceProvider { get { return Provider.Instance; } }

		public static void AddService(Type serviceType, object service)
		{
			container.AddService(serviceType, service);
		}

		public static object GetService(Type serviceType)
		{
			object service = container.GetService(serviceType);
			if (service != null)
				return service;
			AddInTreeNode node = AddInTree.GetTreeNode(ServicesPath, false);
			if (node == null)
				return null;
			Codon codon = node.Codons.FirstOrDefault(c => c.Id == serviceType.FullName);
			// A service from a codon is built again on every call and never added to the
			// container, whereas SharpDevelop creates it once and keeps it.
			return codon == null ? null : node.BuildChildItem(codon.Id, null);
		}

		public static T GetService<T>() where T : class
		{
			return GetService(typeof(T)) as T;
		}

		public static T GetRequiredService<T>() where T : class
		{
			T service = GetService<T>();
			if (service == null)
				throw new InvalidOperationException("Service " + typeof(T).FullName + " not found");
			return service;
		}

		sealed class Provider : IServiceProvider
		{
			internal static readonly Provider Instance = new Provider();
			public object GetService(Type serviceType) { return ServiceSingleton.GetService(serviceType); }
		}
	}
}
