/*
 * Builds an uppercase string of initial letters from text. GetFirstCharString feeds each character
 * to GetFirstChar and joins the results. GetFirstChar encodes the character with the system
 * default encoding and returns a single-byte result uppercased. For multi-byte results it combines
 * the first two bytes into one number and looks it up in a chain of ascending ranges, each mapped
 * to one letter.
 */
using System;
using System.Text;

namespace Bravevia.Wood.UI.Controls
{
	internal static class ChineseForPY
	{
        //汉字转换器
        //每个汉字对应一个两个字节的数字

        /// <summary>
        /// 得到一个长字符中文拼音首字母，并转换成大写
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        internal static string GetFirstCharString(string str)
        {
            // One result is appended per input char, and a character that matches no range
            // contributes "?".
            var temp = string.Empty;
            foreach (var s in str)
            {
                temp += GetFirstChar(s.ToString());
            }
            return temp.ToUpper();
        }

        /// <summary>
        /// 得到一个字符中文拼音首字母
        /// </summary>
        /// <param name="c">单个汉字</param>
        /// <returns></returns>
        internal static string GetFirstChar(string c)
        {
            long iCnum;
            byte[] arrCn = System.Text.Encoding.Default.GetBytes(c);
            // A one-byte encoding skips the range lookup, so "a" comes back as "A".
            if (arrCn.Length == 1)
            {
                return c.ToUpper();
            }
            int iCn = arrCn[0];
            int iCn1 = arrCn[1];
            // The first byte is the high part and the second byte is the low part. For example,
            // bytes 176 and 161 give 176 * 256 + 161 = 45217, the lowest value of the first range,
            // so the result is "A".
            iCnum = iCn * 256 + iCn1;
            // The ranges are contiguous from 45217 to 55289, and I, U and V have no range, so this
            // chain never returns them.
            if ((iCnum >= 45217) && (iCnum <= 45252))
                return "A";
            else if ((iCnum >= 45253) && (iCnum <= 45760))
                return "B";
            else if ((iCnum >= 45761) && (iCnum <= 46317))
                return "C";
            else if ((iCnum >= 46318) && (iCnum <= 46825))
                return "D";
            else if ((iCnum >= 46826) && (iCnum <= 47009))
                return "E";
            else if ((iCnum >= 47010) && (iCnum <= 47296))
                return "F";
            else if ((iCnum >= 47297) && (iCnum <= 47613))
                return "G";
            else if ((iCnum >= 47614) && (iCnum <= 48118))
                return "H";
            else if ((iCnum >= 48119) && (iCnum <= 49061))
                return "J";
            else if ((iCnum >= 49062) && (iCnum <= 49323))
                return "K";
            else if ((iCnum >= 49324) && (iCnum <= 49895))
                return "L";
            else if ((iCnum >= 49896) && (iCnum <= 50370))
                return "M";
            else if ((iCnum >= 50371) && (iCnum <= 50613))
                return "N";
            else if ((iCnum >= 50614) && (iCnum <= 50621))
                return "O";
            else if ((iCnum >= 50622) && (iCnum <= 50905))
                return "P";
            else if ((iCnum >= 50906) && (iCnum <= 51386))
                return "Q";
            else if ((iCnum >= 51387) && (iCnum <= 51445))
                return "R";
            else if ((iCnum >= 51446) && (iCnum <= 52217))
                return "S";
            else if ((iCnum >= 52218) && (iCnum <= 52697))
                return "T";
            else if ((iCnum >= 52698) && (iCnum <= 52979))
                return "W";
            else if ((iCnum >= 52980) && (iCnum <= 53688))
                return "X";
            else if ((iCnum >= 53689) && (iCnum <= 54480))
                return "Y";
            else if ((iCnum >= 54481) && (iCnum <= 55289))
                return "Z";
            // Values below 45217 or above 55289 fall through to "?".
            return "?";
        }       
    }
}
