/*
 * Turns a TOC's enabled flag into a localized text through ResourceService: false yields the
 * NcConfig.Toc.TocEnableDescription string and true yields the TocDisableDescription string. A
 * non-bool value makes the cast throw, and ConvertBack always throws NotSupportedException.
 */
using System;
using System.Globalization;
using ICSharpCode.Core;
using System.Windows.Data;

namespace Toc.Project.AddIn
{

    public class SetTocEnableDescription : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool isEnable = (bool)value;
            string rst = "";
            if (!isEnable)
            {
                rst = ResourceService.GetString("NcConfig.Toc.TocEnableDescription");
            }
            else
            {
                rst = ResourceService.GetString("NcConfig.Toc.TocDisableDescription");
            }
            return rst;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
