/*
 * Handles MethodReqMessage requests by calling a member of a named interface. Process resolves the
 * interface from its type name and fetches the cached interceptor for it. When the request has no
 * instance id and the interceptor has no singleton yet, it scans the loaded assemblies for a
 * concrete class marked ExposedSingleton for that interface and creates one. The interceptor then
 * performs the call and fills in the reply, which carries the request's Id.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Bravevia.Phoenix.Extensions;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.Framework.MessageCenter
{
    internal class InterfaceMethodProcessor:IProcessor
    {
        private readonly IList<Type> types = new List<Type> { typeof(MethodReqMessage) };

        public InterfaceMethodProcessor()
        {
        }

        /// <summary>
        /// The service objects of the loaded assemblies: a class marked [ExposedSingleton(typeof(I))]
        /// answers the requests of I that carry no instance id.
        /// </summary>
        private static object FindSingleton(Type interfaceType)
        {
            // Dynamic assemblies are skipped. The first matching class in enumeration order wins,
            // and null is returned when none matches.
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                Type[] classes;
                try { classes = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException ex) { classes = ex.Types.Where(t => t != null).ToArray(); }
                foreach (var type in classes)
                {
                    if (IsSingletonOf(type, interfaceType))
                    {
                        // The true argument lets a non-public parameterless constructor be used.
                        return Activator.CreateInstance(type, true);
                    }
                }
            }
            return null;
        }

        private static bool IsSingletonOf(Type type, Type interfaceType)
        {
            try
            {
                // Requires the attribute to name exactly this interface, the class to implement
                // it, and the class to be concrete.
                return type.GetCustomAttributes<ExposedSingletonAttribute>(false).Any(a => a.ServiceType == interfaceType) &&
                    interfaceType.IsAssignableFrom(type) && !type.IsAbstract;
            }
            catch (TypeLoadException)
            {
                // A type whose members need an assembly that is not there (e.g. WPF under Mono).
                return false;
            }
        }

        #region IProcessor 成员

        public IList<Type> Types
        {
            get { return types; }
        }

        public string Indentity
        {
            get { return "InterfaceMethod"; }
        }

        public RepMessage Process(MessageBase reqMessage, IMonitoredMQServer mqServer)
        {
            var request = (MethodReqMessage)reqMessage;
            var rep = new MethodRepMessage { Id = request.Id };
            // Passing false makes an unfound name return null instead of throwing, and that case
            // is answered with Status -1.
            var interfaceType = Type.GetType(request.InterfaceName, false);
            if (interfaceType == null)
            {
                rep.Status = -1;
                rep.Error = "unknown interface " + request.InterfaceName;
                return rep;
            }
            var interceptor = NQInterceptorBuilder.Build(interfaceType, mqServer) as NQMessageInterceptor;
            // The search runs only for requests without an instance id and only while no singleton
            // is set. Once found, the instance is reused for that interface. A failed search
            // leaves it null, so the scan repeats on the next such request.
            if (interceptor.Singleton == null && string.IsNullOrEmpty(request.InstanceID))
            {
                interceptor.Singleton = FindSingleton(interfaceType);
            }
            interceptor.Invoke(request, rep);
            return rep;
        }

        #endregion
    }
}
