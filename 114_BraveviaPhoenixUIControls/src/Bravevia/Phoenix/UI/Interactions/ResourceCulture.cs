/*
 * Gets and sets the Culture of the project's Properties.Resources class, which resource lookups
 * through that class use. Because both methods are static, SetCulture changes the culture for
 * every caller at once.
 */
using System.Globalization;
using System.Resources;
using System.Windows;
using System.Windows.Markup;

namespace Bravevia.Phoenix.UI.Interactions
{
    /// <summary>
    /// 资源culture转换
    /// </summary>
    public static class ResourceCulture
    {
        /// <summary>
        /// 获取当前culture
        /// </summary>
        public static CultureInfo GetCulture()
        {
            return Properties.Resources.Culture;
        }

        /// <summary>
        /// 设置当前culture
        /// </summary>
        /// <param name="cultureInfo">语言类型</param>
        public static void SetCulture(CultureInfo cultureInfo)
        {
            Properties.Resources.Culture = cultureInfo;
        }

    }
}
