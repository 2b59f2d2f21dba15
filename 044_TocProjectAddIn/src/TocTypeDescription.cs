/*
 * Converts a TocType into a localized label for one-way bindings. Default and Safety share the
 * Default label, and the two OEM kinds each get their own. Any other value falls through the
 * switch and yields an empty string. ConvertBack throws NotSupportedException.
 */
using System;
using System.Globalization;
using ICSharpCode.Core;
using System.Windows.Data;
using NcConfig.ConfigHelper.Toc;

namespace Toc.Project.AddIn
{

    public class TocTypeDescription : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws if the bound value is null or is not a TocType.
            var tocType = (TocType)value;
            string rst = "";
            switch (tocType)
            {
                case TocType.Default:
                case TocType.Safety:
                   rst = ResourceService.GetString("NcConfig.TocType.Default");
                    break;
                case TocType.OEMModify:
                    rst = ResourceService.GetString("NcConfig.TocType.OEMModify");
                    break;
                case TocType.OEMNew:
                    rst = ResourceService.GetString("NcConfig.TocType.OEMNew");
                    break;
            }
             
            return rst;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {

            throw new NotSupportedException();
        }

    }
}
