using System;

namespace Bravevia.Phoenix.Extensions
{
    /// <summary>
    /// Marks the class that is the single instance behind the service interface ServiceType.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class ExposedSingletonAttribute : Attribute
    {
        public ExposedSingletonAttribute(Type serviceType)
        {
            ServiceType = serviceType;
        }

        public Type ServiceType { get; }
    }
}
