/*
 * Reads and replaces the culture that the Resources class uses to pick localized strings, such as
 * the messages the PLC code logs.
 */
using System.Globalization;
using Bravevia.Phoenix.Plc.Properties;

namespace Bravevia.Phoenix.Plc
{
    //
    // 概要:
    //     资源文档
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
