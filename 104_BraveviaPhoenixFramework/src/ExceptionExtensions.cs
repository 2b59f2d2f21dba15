using System;
using System.Text;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Argument checks and exception texts used across the product.
    /// </summary>
    public static class ExceptionExtensions
    {
        /// <summary>
        /// obj itself; throws ArgumentNullException (with message when given) when it is null.
        /// </summary>
        public static T ThrowIfNull<T>(this T obj, string paramName = "", string message = null) where T : class
        {
            if (obj == null)
                throw message == null ? new ArgumentNullException(paramName) : new ArgumentNullException(paramName, message);
            return obj;
        }

        /// <summary>
        /// Throws ArgumentException with message unless condition holds.
        /// </summary>
        public static T ThrowRequires<T>(this T obj, bool condition, string message)
        {
            if (!condition)
                throw new ArgumentException(message);
            return obj;
        }

        /// <summary>
        /// The messages of ex and its inner exceptions, outermost first.
        /// </summary>
        public static string GetMessage(this Exception ex)
        {
            var sb = new StringBuilder();
            for (var e = ex; e != null; e = e.InnerException)
            {
                if (sb.Length > 0)
                    sb.Append(" ---> ");
                sb.Append(e.Message);
            }
            return sb.ToString();
        }

        /// <summary>
        /// The stack traces of ex and its inner exceptions, innermost first.
        /// </summary>
        public static string GetStackTrace(this Exception ex)
        {
            var sb = new StringBuilder();
            for (var e = ex; e != null; e = e.InnerException)
                sb.Insert(0, e.StackTrace + Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// GetMessage followed by GetStackTrace.
        /// </summary>
        public static string GetTraceMessage(this Exception ex)
        {
            return ex.GetMessage() + Environment.NewLine + ex.GetStackTrace();
        }
    }
}
