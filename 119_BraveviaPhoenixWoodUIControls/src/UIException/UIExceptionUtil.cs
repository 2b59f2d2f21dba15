/*
 * Logs UI exceptions from controls as warnings holding the exception's message and stack trace;
 * format and controlName are only checked for null. A null argument writes an inner log entry
 * instead.
 */
namespace Bravevia.Phoenix.Wood.UI.Controls.UIException {
    using System;
    using System.Windows;
    using Bravevia.Phoenix.LogService;

    internal class UIExceptionUtil {
        public static void UIExceptionHandler(string controlName, Exception ex) {
            UIExceptionHandler(UI_INTERNAL_EXCEPTION, controlName, ex);
        }

        public static void UIExceptionHandler(string format, string controlName, Exception ex) {
            if(ex == null || controlName == null || format == null) {
                Log.Inner("在UIExceptionUtil中，调用UIExceptionHandler时，传入的参数为null");
                return;
            }
            Log.Warning("异常信息:" + ex.Message + "\n" +
                            "堆栈信息:" + ex.StackTrace);
        }
        private const string UI_INTERNAL_EXCEPTION = "在{0}中发生内部错误: {1}";
    }
}
