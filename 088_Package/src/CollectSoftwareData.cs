using System;
using System.IO;

namespace Package
{
    /// <summary>
    /// Gathers into the package's Info folder the user's report (User.info), the active and OEM
    /// configurations named by Bin\Bootstrapper.cfg and the extra tool file chosen by the user.
    /// </summary>
    public class CollectSoftwareData : PackageEntity
    {
        public CollectSoftwareData()
        {
            SetLocalizeKeyForName("NcConfig.Package.CollectSoftwareData");
        }

        public override void Execute()
        {
            try
            {
                ProgressInfo.Message = ResourceService.GetString("NcConfig.Package.StartCollectSoftwareData");
                Status = PackStatus.Ongoing;
                ProgressValue = 5;
                Directory.CreateDirectory(PackageInfo.DiagnosisInfoDir);
                if (!UserInfo.Instance.Save())
                {
                    HasError = true;
                }
                ProgressValue = 20;
                var configDir = Path.Combine(PackageInfo.DiagnosisInfoDir, "Config");
                FileHelper.CopyDirectory(PackageInfo.ActiveConfigDir, Path.Combine(configDir, "ActiveConfig"));
                FileHelper.CopyDirectory(PackageInfo.OEMConfigDir, Path.Combine(configDir, "OEMConfig"));
                ProgressValue = 70;
                if (PackageInfo.IsPackTool && File.Exists(PackageInfo.ToolPath) && !DiagnosisPackViewModel.IsCancel)
                {
                    var toolDir = Directory.CreateDirectory(Path.Combine(PackageInfo.DiagnosisInfoDir, "Tool")).FullName;
                    File.Copy(PackageInfo.ToolPath, Path.Combine(toolDir, Path.GetFileName(PackageInfo.ToolPath)), true);
                }
                ProgressValue = 100;
                Status = HasError ? PackStatus.Failed : PackStatus.Completed;
                ProgressInfo.Message = ResourceService.GetString(HasError ? "NcConfig.Package.CollectSoftwareDataFailed" : "NcConfig.Package.CollectSoftwareDataCompleted");
            }
            catch (Exception ex)
            {
                ProgressInfo.WriteError(ResourceService.GetString("NcConfig.Package.CollectSoftwareDataFailed"), ex);
                ProgressValue = 100;
                Status = PackStatus.Failed;
            }
        }
    }
}
