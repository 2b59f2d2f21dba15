/*
 * Packs the active configuration folder and a freshly written Config.cfg into one zip package. Run
 * copies everything into a per-package folder under the system temp path, zips that folder to
 * SavePath/FileName, and deletes the temp folder again. Config.cfg records the setup name and
 * version, creation time, configuration name and folder, and the machine's first network address.
 * It also carries any UserDatas elements from the default configuration's Config.cfg. SavePath and
 * FileName fill themselves in on first read, so the view shows defaults until the user changes
 * them.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Xml.Linq;
using GalaSoft.MvvmLight;

namespace NcConfig.ViewModel
{
    /// <summary>
    /// Backup half of the data wizard: packs the active configuration into a .userpkg zip that
    /// RecoveryViewModel restores (Config.cfg with the setup, configuration and machine identity and the
    /// default configuration's UserDatas, plus the folder Config/ActiveConfig).
    /// </summary>
    public class BackupViewModel : ObservableObject
    {
        private string savePath;
        private string fileName;

        public string SavePath
        {
            // Defaults to the active configuration folder on first read; assigning null makes the
            // next read fall back to it again.
            get => savePath ?? (savePath = Phoenix.Instance.ActiveConfigDir);
            set { savePath = value; RaisePropertyChanged(() => SavePath); }
        }

        public string FileName
        {
            // The default is "UserData_" plus a 14-digit local timestamp plus the package
            // extension. It is fixed at first read, so repeated Run calls on one instance
            // overwrite the same package.
            get => fileName ?? (fileName = "UserData_" + DateTime.Now.ToString("yyyyMMddHHmmss") + WizardViewModel.PKGEXT);
            set { fileName = value; RaisePropertyChanged(() => FileName); }
        }

        public bool Run()
        {
            var phoenix = Phoenix.Instance;
            // The temp folder is named after the package without its extension. A folder left from
            // an earlier run is removed first so its stale files cannot end up in the package.
            var tempDir = Path.Combine(Path.GetTempPath(), "Bravevia", "DataBackup", Path.GetFileNameWithoutExtension(FileName));
            if (Directory.Exists(tempDir))
                Directory.Delete(tempDir, true);
            CopyDirectory(phoenix.ActiveConfigDir, Path.Combine(tempDir, "Config", "ActiveConfig"));

            var defaultConfig = Path.Combine(phoenix.DefaultConfigDir, Phoenix.CONFIG_FILE_NAME);
            // Without a default Config.cfg an empty element is used, so ConfigName is written
            // empty and no UserDatas are copied.
            var source = File.Exists(defaultConfig) ? XElement.Load(defaultConfig) : new XElement("Config");
            new XElement("Config",
                new XElement("SetupName", phoenix.SetupName),
                new XElement("SetupVersion", phoenix.Version),
                new XElement("CreateDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                new XElement("ConfigName", (string)source.Element("Name")),
                new XElement("ConfigDir", phoenix.ActiveConfigDir),
                new XElement("Mac", GetMacAddress()),
                source.Elements("UserDatas")).Save(Path.Combine(tempDir, Phoenix.CONFIG_FILE_NAME));

            // An existing package is deleted first, because ZipFile.CreateFromDirectory throws
            // when the destination file already exists.
            var target = Path.GetFullPath(Path.Combine(SavePath, FileName));
            if (File.Exists(target))
                File.Delete(target);
            System.IO.Compression.ZipFile.CreateFromDirectory(tempDir, target);
            Directory.Delete(tempDir, true);
            return true;
        }

        /// <summary>
        /// Recursive copy that overwrites files of the same name; each level's target folder is
        /// created first, so empty subfolders are kept too.
        /// </summary>
        private static void CopyDirectory(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (var file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            foreach (var dir in Directory.GetDirectories(source))
                CopyDirectory(dir, Path.Combine(target, Path.GetFileName(dir)));
        }

        /// <summary>The first network address, as RecoveryViewModel compares it ("AA:BB:...").</summary>
        private static string GetMacAddress()
        {
            var address = NetworkInterface.GetAllNetworkInterfaces()
                .Select(nic => nic.GetPhysicalAddress().ToString()).FirstOrDefault(a => !string.IsNullOrEmpty(a)) ?? string.Empty;
            // Inserting at 2, 5, 8, 11 and 14 turns "AABBCCDDEEFF" into "AA:BB:CC:DD:EE:FF". An
            // empty result, when no adapter reports an address, skips the loop.
            for (var i = 1; i < 6 && address.Length >= 12; i++)
                address = address.Insert(3 * i - 1, ":");
            return address;
        }
    }
}
