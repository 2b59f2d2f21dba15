/*
 * Broadcasts build progress: WriteNotifyProgress raises NotifyProgressChanged with a null sender,
 * the message and the percentage, then writes the message to the log.
 */
using Packup.Library;

namespace PackUp
{
    static class PackUpNotify
    {
        public delegate void NotifyProgressEventHandler(object sender, LogEventArgs e);

        public static event NotifyProgressEventHandler NotifyProgressChanged;

        public static void WriteNotifyProgress(string message, double progressPercentage)
        {
            NotifyProgressChanged?.Invoke(null, new LogEventArgs() { Message = message, Percentage = progressPercentage });

            Log.Write(message);
        }
    }
}
