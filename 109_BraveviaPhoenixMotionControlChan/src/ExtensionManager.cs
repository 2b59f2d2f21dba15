namespace Bravevia.Phoenix.MotionControl.Channel
{
    /// <summary>
    /// 扩展名管理
    /// </summary>
    internal static class ExtensionManager
    {
        /// <summary>
        /// 获取指定文件的扩展名
        /// </summary>
        /// <param name="filepath">文件的全路径名</param>
        /// <returns>指定文件的扩展名</returns>
        internal static string GetExtension(string filepath)
        {
            // Takes a full file path and yields its extension.
            return null;
        }

        /// <summary>
        /// 获取Ncex的扩展名
        /// </summary>
        /// <param name="extension">扩展名</param>
        /// <returns></returns>
        internal static string GetNcexEx(string extension)
        {
            return null;
        }

        /// <summary>
        /// 是否是可翻译的扩展名
        /// </summary>
        /// <param name="extension">扩展名</param>
        /// <returns>true:可翻译，false：不可翻译</returns>
        internal static bool IsNcexEx(string extension)
        {
            // True means the extension can be translated, false means it cannot.
            return true;
        }
    }
}
