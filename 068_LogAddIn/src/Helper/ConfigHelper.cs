using System.IO;


namespace Log.AddIn.Helper
{
    /// <summary>
    /// LogFilePath is set once at type initialization: the configured value if non-empty, otherwise
    /// melrorix.log in the active config directory.
    /// </summary>
    public class ConfigHelper
    {
        /// <summary>
        /// 日志文件
        /// </summary>
        const string LOGFILE = "melrorix.log";

        /// <summary>
        /// 日志路径
        /// </summary>
        public static string LogFilePath = NcConfig.Phoenix.Instance["LogFilePath"] != null && !string.IsNullOrEmpty(NcConfig.Phoenix.Instance["LogFilePath"].ToString()) ? NcConfig.Phoenix.Instance["LogFilePath"].ToString() : Path.Combine(NcConfig.Phoenix.Instance.ActiveConfigDir, LOGFILE);
    }
}
