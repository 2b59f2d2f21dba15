/*
 * Converts loosely typed database cells into int, bool, DateTime or enum values. Null and DBNull
 * become 0, false, default(DateTime) or default(T), and the same defaults are used when int, bool
 * or DateTime text cannot be parsed.
 */
using System;

namespace Log.AddIn.Helper
{
    public static class PublicFunction
    {
        public static int IntParse(object value)
        {
            if (value == System.DBNull.Value)
            {
                return 0;
            }
            if (value == null)
            {
                return 0;
            }
            int res = 0;
            // Boolean, Double and Decimal go through Convert.ToInt32, so true gives 1 and 2.5
            // rounds to 2. Other codes, such as Int64, fall through to text parsing, so 42L gives
            // 42 and "4.2" gives 0.
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Boolean:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    res = Convert.ToInt32(value);
                    break;
                default:

                    if (value.GetType().BaseType == typeof(Enum))
                        res = (int)value;
                    else
                        int.TryParse(value.ToString(), out res);
                    break;
            }
            return res;
        }
        public static bool BoolParse(object value)
        {
            if (value == System.DBNull.Value)
            {
                return false;
            }
            if (value == null)
            {
                return false;
            }
            // "1" and "0" are checked first because bool.TryParse accepts only true or false text;
            // anything else gives false.
            if (value.ToString() == "1")
                return true;
            if (value.ToString() == "0")
                return false;
            bool res = false;
            bool.TryParse(value.ToString(), out res);
            return res;
        }
        public static DateTime DateTimeParse(object value)
        {
            if (value == System.DBNull.Value)
            {
                return new DateTime();
            }
            if (value == null)
            {
                return new DateTime();
            }
            DateTime res = new DateTime();
            // Text is parsed with the current culture.
            DateTime.TryParse(value.ToString(), out res);
            return res;
        }

        public static T EnumParse<T>(object value)
        {
            T res = default(T);
            if (value == System.DBNull.Value)
            {
                return default(T);
            }
            if (value == null)
            {
                return default(T);
            }
            // Only Int32 and String inputs are converted; a boxed long or any other type returns
            // default(T), and a string naming no member of T makes Enum.Parse throw.
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Int32:
                    res = (T)value;
                    break;
                case TypeCode.String:
                    res = (T)Enum.Parse(typeof(T), value.ToString());
                    break;
                default:
                    break;
            }
            return res;
        }

    }
}
