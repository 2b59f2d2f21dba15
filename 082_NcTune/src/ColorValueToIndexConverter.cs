/*
 * Translates between a stored integer value and a position in a fixed list of 21 entries, for use
 * in WPF bindings. The constructor fills two tables that are inverses of each other, one keyed by
 * value and one keyed by position 0 to 20. Convert reads only the first table and ConvertBack only
 * the second. Neither direction lets an exception escape: anything that cannot be matched comes
 * back as -1 from Convert and as null from ConvertBack.
 */
using ICSharpCode.Core;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Data;

namespace NcTune
{
    /// <summary>
    /// 颜色值与ComboBox索引的转换
    /// </summary>
    [ValueConversion(typeof(object), typeof(int))]
    public class ColorValueToIndexConverter : IValueConverter
    {
        const int CLR_TRANSPARENT = 0x04000000;

        /// <summary>
        /// Value-to-position table. Every key here must appear as a value in indexDic at the same
        /// position, or a round trip through the binding will not return the starting value.
        /// </summary>
        Dictionary<int, int> colorDic = new Dictionary<int, int>();
        /// <summary>
        /// Position-to-value table, the exact reverse of colorDic. Adding an entry means adding it
        /// to both tables.
        /// </summary>
        Dictionary<int, int> indexDic = new Dictionary<int, int>();

        public ColorValueToIndexConverter()
        {
            colorDic.Add(0, 0);
            colorDic.Add(8388608, 1);
            colorDic.Add(32768, 2);
            colorDic.Add(8421376, 3);
            colorDic.Add(128, 4);
            colorDic.Add(8388736, 5);
            colorDic.Add(32896, 6);
            colorDic.Add(12632256, 7);
            colorDic.Add(12639424, 8);
            colorDic.Add(10930928, 9);
            colorDic.Add(16776176, 10);
            colorDic.Add(10526884, 11);
            colorDic.Add(8421504, 12);
            colorDic.Add(16711680, 13);
            colorDic.Add(65280, 14);
            colorDic.Add(16776960, 15);
            colorDic.Add(255, 16);
            colorDic.Add(16711935, 17);
            colorDic.Add(65535, 18);
            colorDic.Add(16777215, 19);
            colorDic.Add(CLR_TRANSPARENT, 20);

            indexDic.Add(0, 0);
            indexDic.Add(1, 8388608);
            indexDic.Add(2, 32768);
            indexDic.Add(3, 8421376);
            indexDic.Add(4, 128);
            indexDic.Add(5, 8388736);
            indexDic.Add(6, 32896);
            indexDic.Add(7, 12632256);
            indexDic.Add(8, 12639424);
            indexDic.Add(9, 10930928);
            indexDic.Add(10, 16776176);
            indexDic.Add(11, 10526884);
            indexDic.Add(12, 8421504);
            indexDic.Add(13, 16711680);
            indexDic.Add(14, 65280);
            indexDic.Add(15, 16776960);
            indexDic.Add(16, 255);
            indexDic.Add(17, 16711935);
            indexDic.Add(18, 65535);
            indexDic.Add(19, 16777215);
            indexDic.Add(20, CLR_TRANSPARENT);
        }


        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // A null source gives -1, the same result as every other unmatched case.
                if (value == null)
                {
                    return -1;
                }

                int intvalue;

                if (!int.TryParse(value.ToString(), out intvalue))
                {
                    return -1;
                }

                // Example: a boxed int 128 passes the parse check and is found in colorDic, so the
                // result is 4. A value that is not in the table, such as 1, gives -1.
                if (colorDic.ContainsKey((int)value))
                {
                    return colorDic[(int)value];
                }
                else
                {
                    return -1;
                }
            }
            catch
            {
                // Any exception inside the lookup is also mapped to -1, so the binding never sees
                // an error from this method.
                return -1;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return null;
                }

                int intValue;

                if (!int.TryParse(value.ToString(), out intValue))
                {
                    return null;
                }


                if (indexDic.ContainsKey((int)value))
                {
                    // Example: position 13 returns 16711680 from indexDic. A position outside 0 to
                    // 20 gives null.
                    return indexDic[(int)value];
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                // Exceptions are mapped to null, the same result as an unknown position.
                return null;
            }

        }

        #endregion
    }


}
