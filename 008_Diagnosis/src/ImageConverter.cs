/*
 * Turns a bound XML attribute into a relative PNG path named after its value; for example, "Axis"
 * gives "../Images/Axis.png", and any other input gives null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Xml;

namespace Diagnosis
{
    /// <summary>
    /// 根据节点属性值得到图标路径
    /// </summary>
    [ValueConversion(typeof(object), typeof(string))]
    public class ImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            XmlAttribute attribute = value as XmlAttribute;
            if (attribute != null)
                return string.Format("../Images/{0}.png", attribute.Value);

            return null;
        }

        /// <summary>
        /// Passes the value through unchanged; no path is turned back into an attribute.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
