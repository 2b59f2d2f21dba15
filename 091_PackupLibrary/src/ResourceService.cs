/*
 * Looks up localized strings by key in the entry assembly's resources, under the base name held in
 * ResourceName. The ResourceManager is created on first use and then kept, so ResourceName must be
 * set before that. GetString serializes lookups, uses the current culture and returns the key
 * itself if the lookup throws.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Globalization;

namespace Packup.Library
{
    public static class ResourceService
    {
        private static readonly object loadLock = new object();

        public static string ResourceName = "Packup.Library.Properties.Resource";

        private static ResourceManager resourceMan;
        public static ResourceManager ResourceManager
        {
            get
            {
                // The check and creation are not locked here. Calls made through GetString are
                // serialized by loadLock.
                if (resourceMan == null)
                {                    
                    resourceMan = new ResourceManager(ResourceName, Assembly.GetEntryAssembly());
                }

                return resourceMan;
            }
        }

        public static string GetString(string key)
        {
            lock (loadLock)
            {
                try
                {
                    // A key missing from the resources gives null, not the key. Only an exception
                    // falls back to the key.
                    return ResourceManager.GetString(key, CultureInfo.CurrentCulture);
                }
                catch (Exception)
                {
                    return key;
                }
            }
        }
    }
}
