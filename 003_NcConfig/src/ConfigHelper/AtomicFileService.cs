using System.IO;

namespace NcConfig.ConfigHelper
{
    /// <summary>
    /// Whole-file writes that leave either the old or the new content, and reads that do not hold the file open
    /// (the framework's AtomicFileService under the name the NcConfig add-ins use).
    /// </summary>
    public static class AtomicFileService
    {
        public static void AtomicWriteEx(string path, Stream content)
        {
            Bravevia.Phoenix.Framework.AtomicFileService.AtomicWriteEx(path, content);
        }

        public static Stream AtomicReadEx(string path, bool writable = false)
        {
            return Bravevia.Phoenix.Framework.AtomicFileService.AtomicReadEx(path, writable);
        }
    }
}
