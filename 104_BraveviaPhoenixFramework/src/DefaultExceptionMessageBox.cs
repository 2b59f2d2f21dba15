using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;

namespace Bravevia.Phoenix.Framework
{
    public class DefaultExceptionMessageBox : IExceptionMessageBox
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Show(ExceptionInfo e)
        {
            var message = string.IsNullOrEmpty(e.Message) ? "与服务器通信时出现了一个错误，这个错误已被传送到开发人员。" : e.Message;
#if DEBUG
            var caption = @"处理失败，请通知相关技术人员";
#else
            var caption = @"处理失败，请与服务小组联系。";
#endif

            e.SafeInvoke(() => MessageBox.Show(e.OwnerWindow, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error));
        }
    }
}
