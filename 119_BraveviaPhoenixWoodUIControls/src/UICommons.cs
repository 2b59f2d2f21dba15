namespace Bravevia.Phoenix.Wood.UI.Controls {
    using System.Windows;
    using Bravevia.Phoenix.LogService;
    using Bravevia.Phoenix.Framework;

    internal class UICommons {
        #region 成员变量
        private static string appName = string.Empty;
        private const string MELRORIX = "MelroRix";

        #endregion

        #region UI控件需要的公共信息
        /// <summary>
        /// 应用程序的名称
        /// </summary>
        public static string AppName {
            get {
                // Resolved once, on first access, and cached. A blank or missing application name
                // falls back to MelroRix, so the property never returns empty.
                if(string.IsNullOrEmpty(appName)) {
                    string appNameTemp = (Phoenix.GetObject("#AppInfo.Name")) as string;
                    appName = string.IsNullOrWhiteSpace(appNameTemp) ? MELRORIX : appNameTemp;
                }
                return appName;
            }
        }
        #endregion
    }
}
