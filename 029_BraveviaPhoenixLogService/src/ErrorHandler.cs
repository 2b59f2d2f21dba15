/*
 * Shows error dialogs for the log service. One form prefixes a given message with free and total
 * space of the drive holding the running assembly, and of the temp drive when it is nearly full.
 * The other shows a localized write-failure prompt that the user can silence for the rest of the
 * process.
 */
using System.CodeDom;
using System.IO;
using Bravevia.Phoenix.LogService.Properties;
using System.Windows.Forms;
using Bravevia.Phoenix.Localization;
using System.Reflection;
namespace Bravevia.Phoenix.LogService
{
    static class ErrorHandler
    {
        /// <summary>
        /// Drive of the running assembly and of the temp folder, captured once when the class is
        /// first used.
        /// </summary>
        static DriveInfo rtInfo = new DriveInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
        static DriveInfo tmpInfo = new DriveInfo(Path.GetTempPath());
        static long converToMb = 1024 * 1024;

        internal static void ShowMessage(string message)
        {
            string format = "Disk: {0} FreeSpace: {1}Mb TotalSize: {2}Mb\n";
            string commonMessage = string.Format(format, rtInfo.Name, rtInfo.AvailableFreeSpace / converToMb, rtInfo.TotalSize / converToMb);
            // The temp drive line is added only when it is a different drive and has less than 1
            // MB free.
            if (rtInfo.Name != tmpInfo.Name && tmpInfo.AvailableFreeSpace < converToMb)
            {
                string tmpMessage = string.Format(format, tmpInfo.Name, tmpInfo.AvailableFreeSpace / converToMb, tmpInfo.TotalSize / converToMb);
                commonMessage = string.Format("{0}{1}", commonMessage, tmpMessage);
            }
            MessageBox.Show(string.Format("{0}{1}", commonMessage, message), Resources.R_LogError, MessageBoxButtons.OK, MessageBoxIcon.Error);

        }
        /// <summary>
        /// Cleared when the user answers Yes, after which the parameterless ShowMessage shows
        /// nothing more for the life of the process.
        /// </summary>
        internal static bool ShowTag = true;
        internal static void ShowMessage()
        {
            if (ShowTag)
            {
                if (
                  MessageBox.Show(Localizer.LS("Log.WriteError", "日志写入失败，可能引起的原因如下：\n  1.磁盘空间不足。\n  2.日志文件被占用。\n建议清理磁盘并尝试重启软件。\n选择 \"是\"，窗口不再提示。"),
                  Resources.R_LogError, MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2, MessageBoxOptions.ServiceNotification) == DialogResult.Yes)
                    ShowTag = false;
            }
        }


    }
}
