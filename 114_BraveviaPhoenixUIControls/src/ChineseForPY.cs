/*
 * Builds an uppercase initial-letter string from text, one output character per input character.
 * GetFirstCharString feeds each char to GetFirstChar and joins the results. GetFirstChar encodes
 * the character with the process's default encoding. A one-byte result is returned uppercased as
 * it is. Otherwise the first two bytes are combined into a number and looked up in a fixed run of
 * ascending ranges, each mapped to a letter; a number outside every range yields "?".
 */
using System;
using System.Text;

namespace Bravevia.Phoenix.UI.Controls
{
    internal static class ChineseForPY
    {
        /// <summary>
        /// Output length equals the input length, since each char contributes exactly one
        /// character: for example, a digit stays as is and an unmatched two-byte char becomes "?".
        /// </summary>
        internal static string GetFirstCharString(string str)
        {
            string tempStr = string.Empty;
            foreach (char t in str)
            {
                // Each char is passed on its own, so a surrogate pair is split into two calls.
                tempStr += GetFirstChar(t.ToString());
            }
            return tempStr.ToUpper();
        }

        internal static string GetFirstChar(string c)
        {
            long temp;
            // Byte count and values depend on Encoding.Default, so the same character can take the
            // one-byte or the two-byte path under different default encodings.
            var a = Encoding.Default.GetBytes(c);
            if (a.Length == 1) return c.ToUpper();

            var number1 = a[0];
            var number2 = a[1];
            // Only the first two bytes count. Example: bytes 180 and 0 give 180*256+0 = 46080,
            // which falls in 45761..46317 and returns "C".
            temp = number1 * 256 + number2;
            // Ranges are checked in ascending order, and each one starts one above the previous
            // end, so the first match is the only match.
            if ((temp >= 45217) && (temp <= 45252))
            {
                return "A";
            }

            if ((temp >= 45253) && (temp <= 45760))
            {
                return "B";
            }

            if ((temp >= 45761) && (temp <= 46317))
            {
                return "C";
            }


            if ((temp >= 46318) && (temp <= 46825))
            {
                return "D";
            }

            if ((temp >= 46826) && (temp <= 47009))
            {
                return "E";
            }

            if ((temp >= 47010) && (temp <= 47296))
            {
                return "F";
            }

            if ((temp >= 47297) && (temp <= 47613))
            {
                return "G";
            }

            if ((temp >= 47614) && (temp <= 48118))
            {
                return "H";
            }

            if ((temp >= 48119) && (temp <= 49061))
            {
                return "J";
            }

            if ((temp >= 49062) && (temp <= 49323))
            {
                return "K";
            }


            if ((temp >= 49324) && (temp <= 49895))
            {
                return "L";
            }

            if ((temp >= 49896) && (temp <= 50370))
            {
                return "M";
            }

            if ((temp >= 50371) && (temp <= 50613))
            {
                return "N";
            }

            if ((temp >= 50614) && (temp <= 50621))
            {
                return "O";
            }

            if ((temp >= 50622) && (temp <= 50905))
            {
                return "P";
            }


            if ((temp >= 50906) && (temp <= 51386))
            {
                return "Q";
            }

            if ((temp >= 51387) && (temp <= 51445))
            {
                return "R";
            }

            if ((temp >= 51446) && (temp <= 52217))
            {
                return "S";
            }

            if ((temp >= 52218) && (temp <= 52697))
            {
                return "T";
            }

            // There is no range for I, U or V; after T the next letter returned is W.
            if ((temp >= 52698) && (temp <= 52979))
            {
                return "W";
            }

            if ((temp >= 52980) && (temp <= 53688))
            {
                return "X";
            }

            if ((temp >= 53689) && (temp <= 54480))
            {
                return "Y";
            }
            if ((temp >= 54481) && (temp <= 55289))
            {
                return "Z";
            }
            // Any two-byte value below 45217 or above 55289 ends up here.
            return "?";

        }
    }
}
