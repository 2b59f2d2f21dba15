/*
 * Looks up a localized string using the resource culture; if the lookup throws, the key itself is
 * returned instead.
 */
using System.Text;
using System.Resources;

namespace Package
{
    public static class ResourceService
    {
        public static string GetString(string key)
        {
            var result = key;
            try
            {
                result = Properties.Resource.ResourceManager.GetString(key, Properties.Resource.Culture);
            }
            catch
            {
                // Ignore
            }
                  
            return result;
        }
    }
}
