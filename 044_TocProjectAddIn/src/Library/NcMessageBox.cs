/*
 * Shows a message box titled NcConfig. The text is looked up first as a resource key, and when no
 * resource matches, the given string itself is shown.
 */
using System.Windows;
using ICSharpCode.Core;

namespace Toc.Project.AddIn.Library
{
    /// <summary>
    /// NcConfig的消息框：文本可以是资源键（如"NcConfig.Toc.DeleteToc.Failed"）或已格式化的文本
    /// </summary>
    public static class NcMessageBox
    {
        public static MessageBoxResult Show(string textOrKey, MessageBoxImage image, MessageBoxButton button)
        {
            string text;
            if (!ResourceService.TryGetString(textOrKey, out text))
                text = textOrKey;
            return MessageBox.Show(text, "NcConfig", button, image);
        }
    }
}
