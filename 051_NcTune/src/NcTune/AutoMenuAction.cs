/*
 * Two menu commands act on values from the add-in's data context. One sets RunNcCloudAdapter on an
 * app-info object fetched through PhoenixDelegate.Get, and the other starts the program at a
 * configured install path. Each logs a warning and returns early when its input is missing.
 */
using System.IO;
using System.Text;
using ICSharpCode.Core;
using Bravevia.Phoenix.LogService;

namespace NcTune
{
    /// <summary>
    /// 启动云适配器
    /// </summary>
    public class NcCloudMenuItem : AbstractMenuCommand
    {
        public override void Run()
        {
            dynamic appInfo = PhoenixDelegate.Get<dynamic>(Codon.AddIn.DataContext["AppInfo"]);
            if (appInfo == null)
            {
                Log.Warning(Codon.AddIn.DataContext["AppInfo"] + "为空！");
                return;
            }
            appInfo.RunNcCloudAdapter = true;
        }
    }

    /// <summary>
    /// 启动向日葵
    /// </summary>
    public class SunloginClientMenuItem : AbstractMenuCommand
    {
        public override void Run()
        {
            var installPath = Codon.AddIn.DataContext["InstallPath"];
            // A blank path and a path to a missing file get separate warnings, so the log tells an
            // unset setting apart from an absent install.
            if (string.IsNullOrWhiteSpace(installPath))
            {
                Log.Warning(ResourceService.GetString("NcTune.NcCloud.NonSunloginClientPath"));
                return;
            }
            if (!File.Exists(installPath))
            {
                Log.Warning(ResourceService.GetString("NcTune.NcCloud.NonInstallSunloginClient"));
                return;
            }
            System.Diagnostics.Process.Start(installPath);
        }
    }
}
