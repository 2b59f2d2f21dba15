/*
 * Reads and sets the culture for this assembly's resource string lookups; null means the current
 * UI culture.
 */
using System.Globalization;
using Bravevia.Phoenix.DeviceManager.Properties;

namespace Bravevia.Phoenix.DeviceManager
{
  public static class ResourceCulture
  {
    public static CultureInfo GetCulture()
    {
      return Resources.Culture;
    }

    public static void SetCulture(CultureInfo cultureInfo)
    {
      Resources.Culture = cultureInfo;
    }
  }
}
