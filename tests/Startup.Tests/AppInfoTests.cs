using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.UI.Controls;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Startup.Tests
{
    public partial class StartupTests
    {
        [Fact]
        public void ARestoredParameterBackup_AsksTheProgramsShellToRestart()
        {
            // 114's backup screen (its constructor needs WPF's Application): its folders as it takes them from the
            // running program's Setting.PmtDir, and a backup of the parameters as its Backup makes one.
            var manager = (BackupManager)FormatterServices.GetUninitializedObject(typeof(BackupManager));
            manager.DataList = new ObservableCollection<string>();
            typeof(BackupManager).GetMethod("OnInitialize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(manager, null);
            string pmtDir = Runtime.Instance.Setting.PmtDir;
            string zip = Path.Combine(Directory.GetParent(pmtDir).Parent.FullName, "MelroRix-Pmt-startup-test.zip");
            new FastZip().CreateZip(zip, pmtDir, false, null);
            int shutdowns = program.Shutdowns;
            try
            {
                manager.Recover = Path.GetFileName(zip);
                Assert.True(manager.RecoverResult);
            }
            finally
            {
                File.Delete(zip);
                // The shell's shutdown stopped the major timer; the other tests share this started program.
                Runtime.Instance.Application.MajorTimer.Start();
            }
            // G.AppInfo took the request to the shell, which ends the program; it starts again once ended.
            Assert.Equal(shutdowns + 1, program.Shutdowns);
            Assert.Equal(true, Phoenix.GetObject("#AppInfo.Restart"));
        }
    }
}
