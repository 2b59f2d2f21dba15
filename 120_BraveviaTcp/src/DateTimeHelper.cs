/*
 * Extension methods that format a DateTime as text: a day's first-second stamp, its last-second
 * stamp, or the full date with 24-hour time.
 */
using System;

namespace Bravevia.Tcp
{
    public static class DateTimeHelper
    {
        public static string ToDayMinString(this DateTime date)
        {
            return date.ToString("yyyy-MM-dd 00:00:01");
        }

        public static string ToDayMaxString(this DateTime date)
        {
            return date.ToString("yyyy-MM-dd 23:59:59");
        }

        public static string ToFormatDateTimeString(this DateTime date)
        {
            return date.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
