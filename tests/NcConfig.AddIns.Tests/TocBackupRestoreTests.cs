/*
 * Runs a toc backup and restore end to end without windows. A toc folder with a nested file is
 * packed into a zip through BackupViewModel and a chain of named wizard pages. The zip is then
 * unpacked and merged into an empty target through RestoreViewModel. The asynchronous backup and
 * merge end with the wizard on a finish or failed page, so the test polls the current page name.
 * Success means the restored folder holds the same relative paths and texts as the source.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using NcConfig.TocBackupRestore;
using Xunit;

namespace NcConfig.AddIns.Tests
{
    [Collection("AddInTree")]
    public class TocBackupRestoreTests
    {
        /// <summary>
        /// Polls every 50 ms for at most 200 tries, about ten seconds. It returns silently on
        /// timeout, so callers assert the page themselves.
        /// </summary>
        static void WaitForPage(TocBackupRestoreWizard wizard, params string[] pages)
        {
            for (int i = 0; i < 200 && !pages.Contains(wizard.CurrentPageName); i++)
                Thread.Sleep(50);
        }

        /// <summary>
        /// Each entry is the path relative to dir joined with the file's text, and the list is
        /// sorted. Two trees therefore compare equal only if they hold the same relative files with
        /// the same contents, whatever root they sit under.
        /// </summary>
        static string[] Files(string dir) =>
            Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Select(f => f.Substring(dir.Length) + "=" + File.ReadAllText(f)).OrderBy(f => f).ToArray();

        [Fact]
        public void TocFolderIsBackedUpToAZipAndRestoredIntoAnEmptyFolder()
        {
            var root = Path.Combine(Path.GetTempPath(), "TocBR_" + Guid.NewGuid().ToString("N"));
            var toc = Path.Combine(root, "Tocs", "Mill");
            Directory.CreateDirectory(Path.Combine(toc, "Sub"));
            File.WriteAllText(Path.Combine(toc, "Mill.toc"), "Tocs.Mill = {}");
            File.WriteAllText(Path.Combine(toc, "Sub", "Axis.lua"), "Axis = 1");
            var zip = Path.Combine(root, "Backup", "Mill.zip");
            try
            {
                // As TocBackupWizardWindow joins them: models, then the wizard with its page chain.
                new BackupViewModel().Model = new BackupModel { SourceDirectory = toc, TocName = "Mill" };
                var wizard = new TocBackupRestoreWizard();
                // Each page names the page that follows it; the finish and failed pages name none.
                wizard.AddWizardPage("SetBackupPathPage", new WizardPage("BackupProgressPage"));
                wizard.AddWizardPage("BackupProgressPage", new WizardPage("BackupFinishPage"));
                wizard.AddWizardPage("BackupFinishPage", new WizardPage());
                wizard.AddWizardPage("BackupFailedPage", new WizardPage());
                wizard.SetStartPage("SetBackupPathPage");

                // The wizard keeps Next disabled for the .txt path and enables it for the .zip
                // one.
                BackupViewModel.Instance.BackupFileFullName = Path.Combine(root, "Mill.txt");
                Assert.False(wizard.NextPageEnabled);
                BackupViewModel.Instance.BackupFileFullName = zip;
                Assert.True(wizard.NextPageEnabled);
                Assert.True(wizard.TryJumpWizardPage("BackupProgressPage"));
                // The backup runs in the background. WaitForPage waits for either end page, and
                // FailedMessage becomes the assert's message if the failed page is reached.
                BackupViewModel.Instance.BackupTocFilesAsyn();
                WaitForPage(wizard, "BackupFinishPage", "BackupFailedPage");
                Assert.True(wizard.CurrentPageName == "BackupFinishPage", BackupViewModel.Instance.FailedMessage);
                // A completed backup leaves the progress at 100.
                Assert.Equal(100, BackupViewModel.Instance.ProgressValue);

                // The restore window's model reads the Windows user SID and WinMerge's install: its state is set here.
                var model = (RestoreModel)FormatterServices.GetUninitializedObject(typeof(RestoreModel));
                // GetUninitializedObject runs no constructor, so the lists must be created here
                // before the view model uses them.
                model.FileList = new System.Collections.Generic.List<CopyItem>();
                model.CopyRecord = new System.Collections.Generic.List<string>();
                var target = Path.Combine(root, "Restored", "Mill");
                model.TocName = "Mill";
                model.TargetDirectory = target;
                // SourceDirectory receives the unpacked zip, and the merge copies from there into
                // TargetDirectory.
                model.SourceDirectory = Path.Combine(root, "Temp");
                // Both merge flags are set; CheckMergeSetting must accept this combination.
                model.AutoMerge = true;
                model.OverrideMerge = true;
                var restore = new RestoreViewModel { Model = model };
                wizard = new TocBackupRestoreWizard();
                wizard.AddWizardPage("AutoMergePage", new WizardPage("RestoreFinishPage"));
                wizard.AddWizardPage("RestoreFinishPage", new WizardPage());
                wizard.AddWizardPage("RestoreFailedPage", new WizardPage());
                wizard.SetStartPage("AutoMergePage");

                // Setting the view model's BackupFileFullName also reaches
                // model.BackupFileFullName, which Decompress is given below.
                restore.BackupFileFullName = zip;
                Assert.True(wizard.NextPageEnabled);
                Assert.True(restore.CheckMergeSetting());
                // What DecompressPage and AutoMergePage run.
                Assert.True(restore.Decompress(model.BackupFileFullName, model.SourceDirectory));
                // ContainValidTocFile checks the unpacked folder before the merge starts.
                Assert.True(restore.ContainValidTocFile());
                restore.AutoMergeFileAsyn();
                WaitForPage(wizard, "RestoreFinishPage", "RestoreFailedPage");
                Assert.True(wizard.CurrentPageName == "RestoreFinishPage", restore.FailedMessage);

                // The target did not exist beforehand, so equality shows the restore recreated
                // both Mill.toc and Sub/Axis.lua.
                Assert.Equal(Files(toc), Files(target));
            }
            finally
            {
                // Deleting root removes the source, the zip, the unpacked folder and the restored
                // folder in one step.
                Directory.Delete(root, true);
            }
        }
    }
}
