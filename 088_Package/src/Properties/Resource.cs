using System.Globalization;
using System.Resources;

namespace Package.Properties
{
    /// <summary>
    /// The texts of Properties/Resource.resx.
    /// </summary>
    internal static class Resource
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                return resourceMan ?? (resourceMan = new ResourceManager("Package.Properties.Resource", typeof(Resource).Assembly));
            }
        }

        internal static CultureInfo Culture { get; set; }
    }
}
