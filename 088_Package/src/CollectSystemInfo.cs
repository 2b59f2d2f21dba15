using System;
using System.Runtime.InteropServices;

namespace Package
{
    /// <summary>
    /// Records the operating system and .NET Framework of this computer in PackageInfo, from where
    /// CreateInstallation writes them into Installer.config.
    /// </summary>
    public class CollectSystemInfo : PackageEntity
    {
        public CollectSystemInfo()
        {
            SetLocalizeKeyForName("NcConfig.Package.CollectSystemInfo");
        }

        public override void Execute()
        {
            try
            {
                ProgressInfo.Message = ResourceService.GetString("NcConfig.Package.StartCollectSystemInfo");
                Status = PackStatus.Ongoing;
                ProgressValue = 5;
                PackageInfo.OSFullName = RuntimeInformation.OSDescription;
                PackageInfo.OSVersion = Environment.OSVersion.Version.ToString();
                PackageInfo.OSArchitecture = RuntimeInformation.OSArchitecture.ToString();
                PackageInfo.FrameworkVersion = RuntimeInformation.FrameworkDescription;
                ProgressValue = 100;
                Status = PackStatus.Completed;
                ProgressInfo.Message = ResourceService.GetString("NcConfig.Package.CollectSystemInfoCompleted");
            }
            catch (Exception ex)
            {
                ProgressInfo.WriteError(ResourceService.GetString("NcConfig.Package.CollectSystemInfoFailed"), ex);
                ProgressValue = 100;
                Status = PackStatus.Failed;
            }
        }
    }
}
