/*
 * Logs exceptions raised inside UI controls and can optionally rethrow them.
 */
using System;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.UI.Controls.UIException
{
    /// <summary>
    /// UI控件异常帮助类
    /// </summary>
    internal class UIExceptionUtil
    {
        private const string UI_INTERNAL_EXCEPTION = "在{0}中发生内部错误: {1}";

        public static void UIExceptionHandler(string controlName, Exception ex, bool needThrowEx = true)
        {
            UIExceptionHandler(UI_INTERNAL_EXCEPTION, controlName, ex, needThrowEx);
        }

        public static void UIExceptionHandler(string format, string controlName, Exception ex, bool needThrowEx = true)
        {
            // A null argument only writes a note to the log and returns, so nothing is thrown even
            // when needThrowEx is true.
            if (ex == null || controlName == null || format == null)
            {
                Log.Inner("在UIExceptionUtil中，调用UIExceptionHandler时，传入的参数为null");
                return;
            }

            // The exception message and stack trace are written to the inner log before any
            // rethrow.
            Log.Inner("异常信息:" + ex.Message + "\n堆栈信息:" + ex.StackTrace);

            if (needThrowEx)
            {
                throw ex;
            }
        }
    }
}
