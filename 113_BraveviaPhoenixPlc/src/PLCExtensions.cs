using System;

namespace Bravevia.Phoenix.Plc
{
    public static class PLCExtensions
    {
        public static void ThrowIfNull(this object target)
        {
            target.ThrowIfNull(null);
        }

        /// <summary>
        /// Blank or null names give the message without a prefix.
        /// </summary>
        public static void ThrowIfNull(this object target, string objectName)
        {
            if (target == null)
            {
                if (string.IsNullOrWhiteSpace(objectName))
                {
                    Exception ex = new Exception("当前对象为null！");
                    throw ex;
                }
                else
                {
                    Exception ex = new Exception(string.Format("{0}:当前对象为null！", objectName));
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Generic form returns the object so it can be chained, and throws ArgumentNullException
        /// instead of a plain Exception.
        /// </summary>
        /// <summary>The text, or other where it is null or empty.</summary>
        internal static string ChangeNullTo(this string value, string other)
        {
            return string.IsNullOrEmpty(value) ? other : value;
        }

        internal static T ThrowIfNull<T>(this T obj, string paramName = "", string message = "")
            where T : class
        {
            if (obj == null)
            {
                throw new ArgumentNullException(paramName, message);
            }
            return obj;
        }
    }
}
