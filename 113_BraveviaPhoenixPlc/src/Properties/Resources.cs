/*
 * Supplies the PLC code's localized message texts. A ResourceManager is created on first use over
 * the resource table embedded in this assembly, and each static property fetches one named string
 * from it for the chosen Culture.
 */
namespace Bravevia.Phoenix.Plc.Properties
{
    /// <summary>
    /// Strings of Resources.resx.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Cached manager. It stays null until ResourceManager is first read.
        /// </summary>
        static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Built on first use from the resource base name and this assembly. Later reads
                // return the same instance.
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("Bravevia.Phoenix.Plc.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// While this is null, GetString resolves texts for the current thread's UI culture.
        /// Setting it makes every property use that culture instead.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// Each property looks its key up again on every read, so a change to Culture takes effect
        /// at the next read. A key that the table lacks yields null rather than an exception.
        /// </summary>
        internal static string R_BreakTimeException => ResourceManager.GetString("R_BreakTimeException", Culture);
        internal static string R_NotExistFile => ResourceManager.GetString("R_NotExistFile", Culture);
        internal static string R_PLCScanLevelExit => ResourceManager.GetString("R_PLCScanLevelExit", Culture);
        internal static string R_PlcBuildFailed => ResourceManager.GetString("R_PlcBuildFailed", Culture);
        internal static string R_PlcCreateSocketFailed => ResourceManager.GetString("R_PlcCreateSocketFailed", Culture);
        internal static string R_PlcFailToInitialize => ResourceManager.GetString("R_PlcFailToInitialize", Culture);
        internal static string R_PlcFileSizeAbnormal => ResourceManager.GetString("R_PlcFileSizeAbnormal", Culture);
        internal static string R_PlcHaltFailed => ResourceManager.GetString("R_PlcHaltFailed", Culture);
        internal static string R_PlcInitializeFailed => ResourceManager.GetString("R_PlcInitializeFailed", Culture);
        internal static string R_PlcInitiateFailed => ResourceManager.GetString("R_PlcInitiateFailed", Culture);
        internal static string R_PlcServerInitiateFailed => ResourceManager.GetString("R_PlcServerInitiateFailed", Culture);
        internal static string R_PlcSettingAnalysisFailed => ResourceManager.GetString("R_PlcSettingAnalysisFailed", Culture);
        internal static string R_PlcSocketAcceptCallBackException => ResourceManager.GetString("R_PlcSocketAcceptCallBackException", Culture);
        internal static string R_PlcSocketLitsenException => ResourceManager.GetString("R_PlcSocketLitsenException", Culture);
        internal static string R_PlcSocketPostbackException => ResourceManager.GetString("R_PlcSocketPostbackException", Culture);
        internal static string R_PlcSocketRecieveDataException => ResourceManager.GetString("R_PlcSocketRecieveDataException", Culture);
        internal static string R_UploadRequestFailed => ResourceManager.GetString("R_UploadRequestFailed", Culture);
    }
}
