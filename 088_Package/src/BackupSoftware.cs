using System;

namespace Package
{
    /// <summary>
    /// Copies the software folder (PackageInfo.SourcePath) into the package's MelroRix folder.
    /// </summary>
    public class BackupSoftware : PackageEntity
    {
        public BackupSoftware()
        {
            SetLocalizeKeyForName("NcConfig.Package.BackupSoftware");
        }

        public override void Execute()
        {
            try
            {
                ProgressInfo.Message = ResourceService.GetString("NcConfig.Package.StartBackupSoftware");
                Status = PackStatus.Ongoing;
                ProgressValue = 5;
                FileHelper.CopyDirectory(PackageInfo.SourcePath, PackageInfo.MelroRixDir);
                ProgressValue = 100;
                Status = PackStatus.Completed;
                ProgressInfo.Message = ResourceService.GetString("NcConfig.Package.BackupSoftwareCompleted");
            }
            catch (Exception ex)
            {
                ProgressInfo.WriteError(ResourceService.GetString("NcConfig.Package.BackupSoftwareFailed"), ex);
                ProgressValue = 100;
                Status = PackStatus.Failed;
            }
        }
    }
}
