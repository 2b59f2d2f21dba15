/*
 * Converts Chinese text to pinyin: ConvertToAllSpell returns NPinyin's full spelling, and
 * GetFirstSpell builds an uppercase string from each character's first letter, falling back to the
 * Microsoft pinyin converter where NPinyin leaves a Chinese character. On any exception both
 * methods write the message to the build message view and return an empty string.
 */
using System;
using System.Text;
using ICSharpCode.SharpDevelop;
using Microsoft.International.Converters.PinYinConverter;
using NPinyin;

namespace NcConfig
{
    public class PingYinHelper
    {
        /// <summary>
        ///  转化为全拼
        /// </summary>
        /// <param name="strChinese"></param>
        /// <returns></returns>
        public static string ConvertToAllSpell(string strChinese)
        {
            try
            {
                return Pinyin.GetPinyin(strChinese);
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendText(ex.Message);
            }

            return string.Empty;
        }
        /// <summary>
        ///  转化为首字母
        /// </summary>
        /// <param name="strChinese"></param>
        /// <returns></returns>
        public static string GetFirstSpell(string strChinese)
        {
            try
            {
                if (strChinese.Length > 0)
                {
                    StringBuilder pinyinstring = new StringBuilder();
                    for (int i = 0; i < strChinese.Length; i++)
                    {
                        char nowchar = strChinese[i];
                        // One letter per character, e.g. "中国" gives "ZG"; an empty or null input,
                        // or a character whose spelling is empty, yields "".
                        pinyinstring.Append(GetSpell(nowchar)[0]);
                    }

                    return pinyinstring.ToString().ToUpper();
                }
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendText(ex.Message);
            }

            return string.Empty;
        }


        private static string GetSpell(char chr)
        {
            string pinyin_s = Pinyin.GetPinyin(chr);
            // If the first character of NPinyin's result is still a valid Chinese character, the
            // first non-empty reading from ChineseChar is used with its last character, the tone
            // number, removed.
            if (ChineseChar.IsValidChar(pinyin_s[0]))
            {
                foreach (var py in new ChineseChar(pinyin_s[0]).Pinyins)
                {
                    if (!string.IsNullOrEmpty(py))
                        return py.Remove(py.Length - 1, 1);
                }
            }
            return pinyin_s;
        }
    }
}
