namespace Bravevia.Phoenix.UI.Controls
{
    internal class UICommons
    {
        private const string MELRORIX = "MelroRix";

        private static string appName = string.Empty;

        public static string AppName
        {
            get
            {
                if (string.IsNullOrEmpty(appName))
                {
                    string name = Bravevia.Phoenix.Framework.Phoenix.GetObject("#AppInfo.Name") as string;

                    // Whitespace-only or non-string values fall back to MELRORIX, so appName is
                    // never empty after the first read and the lookup runs once.
                    appName = string.IsNullOrWhiteSpace(name) ? MELRORIX : name;
                }

                return appName;
            }
        }
    }
}
