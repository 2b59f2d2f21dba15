/*
 * Runs a health scan that always returns two results: one for files without a recognised byte
 * order mark, and one for generated libraries older than their sources. The first covers
 * PackUp\PackUp.cfg under the boot directory, then every listed .mod file. The second compares
 * MelroRix.plc.dll with .plc files and Mods.dll with .mod files. It also checks an IO library
 * against the IO file in the active, OEM and default config folders. IsAnsi relies on GetEncoding,
 * and IsObsoleteDll compares timestamps. Each finding becomes an AnalyzeItem of file name,
 * phenomenon and recommendation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ICSharpCode.Core;
using Diagnosis;
using NcConfig;

namespace DocumentRiskCheck
{
    /// <summary>
    /// Holds only constants, so repeated DoScan calls rebuild every result from scratch.
    /// </summary>
    public class FileEncodingChecker:IScanItem
    {
        /// <summary>
        /// Key into CNCData.PInstance whose value is the IO file path; its file name without
        /// extension also names the IO library.
        /// </summary>
        private const string IO_FILE_PATH = "IOFilePath";
        private const string DAC_DIR_PATH = "DAC";
        private static readonly string PACK_UP_PATH = Path.Combine("PackUp", "PackUp.cfg");
        private const string PLC_DLL_PATH = "MelroRix.plc.dll";
        private const string MODS_DLL_PATH = "Mods.dll";

        public List<ICheckResult> DoScan()
        {
            // Always gets exactly two entries, even when a section finds nothing, so callers see
            // both titles with possibly empty Details.
            List<ICheckResult> checkResult = new List<ICheckResult>();
            // 1、“PackUp\PackUp.cfg”是否为ANSI编码？为其他编码导致生成配置乱码
            List<AnalyzeItem> details = new List<AnalyzeItem>();
            DefaultCheckResult packUpEncodingCheckResult = new DefaultCheckResult();
            packUpEncodingCheckResult.Title = ResourceService.GetString("NcConfig.HealthAnalyze.CheckFileFormat");
            string packUpPath = Path.Combine(Phoenix.Instance.BootDir, PACK_UP_PATH);
            if(File.Exists(packUpPath) && IsAnsi(packUpPath))
            {
                string fileName = Path.GetFileName(packUpPath);
                string phenomenon = ResourceService.GetString("NcConfig.HealthAnalyze.FileFormatIsANSI");
                // The recommendation text gets the full path, while the item shows only the file
                // name.
                string recommend = string.Format(ResourceService.GetString("NcConfig.HealthAnalyze.RecommemdUTF8"), packUpPath);
                details.Add(new AnalyzeItem(fileName, phenomenon, recommend));
            }
            packUpEncodingCheckResult.Details.AddRange(details);

            // 检查目录下的.mod的编码格式
            List<string> fileList = CNCData.GetTocFilesBySuffix(".mod");
            // A fresh list, but its items join the PackUp finding in the same result under one
            // title.
            details = new List<AnalyzeItem>();
            foreach(string file in fileList)
            {
                // Listed files missing on disk are skipped, not reported.
                if (File.Exists(file) && IsAnsi(file))
                {
                    string fileName = Path.GetFileName(file);
                    string phenomenon = ResourceService.GetString("NcConfig.HealthAnalyze.FileFormatIsANSI");
                    string recommend = string.Format(ResourceService.GetString("NcConfig.HealthAnalyze.RecommemdUTF82"), file);
                    details.Add(new AnalyzeItem(fileName, phenomenon, recommend));
                }
            }
            packUpEncodingCheckResult.Details.AddRange(details);
            checkResult.Add(packUpEncodingCheckResult);
            // 2、MelroRix.plc.dll、Mods.dll等动态链接库最新最后修改时间检查
            List<AnalyzeItem> dllDetails = new List<AnalyzeItem>();
            DefaultCheckResult dllUpdateCheckResult = new DefaultCheckResult();
            dllUpdateCheckResult.Title = ResourceService.GetString("NcConfig.HealthAnalyze.CheckDACUpdate");
            string dacDir = CNCData.PInstance[DAC_DIR_PATH].ToString();

            string plcDllPath = Path.Combine(dacDir, PLC_DLL_PATH);
            // Without the library there is nothing stale to report.
            if (File.Exists(plcDllPath))
            {
                List<string> plcFiles = CNCData.GetTocFilesBySuffix(".plc");
                // The library is flagged when any .plc source is newer than MelroRix.plc.dll.
                if (IsObsoleteDll(plcFiles, plcDllPath))
                {
                    string fileName = Path.GetFileName(plcDllPath);
                    string phenomenon = ResourceService.GetString("NcConfig.HealthAnalyze.SourceFileNewerThanDLL");
                    string recommend = string.Format(ResourceService.GetString("NcConfig.HealthAnalyze.SourceFileValidAfterDelete"), plcDllPath);
                    dllDetails.Add(new AnalyzeItem(fileName, phenomenon, recommend));
                }
            }

            string modsDllPath = Path.Combine(dacDir, MODS_DLL_PATH);
            if (File.Exists(modsDllPath))
            {
                List<string> modFiles = CNCData.GetTocFilesBySuffix(".mod");
                if (IsObsoleteDll(modFiles, modsDllPath))
                {
                    string fileName = Path.GetFileName(modsDllPath);
                    string phenomenon = ResourceService.GetString("NcConfig.HealthAnalyze.SourceFileNewerThanDLL");
                    string recommend = string.Format(ResourceService.GetString("NcConfig.HealthAnalyze.SourceFileValidAfterDelete"), modsDllPath);
                    dllDetails.Add(new AnalyzeItem(fileName, phenomenon, recommend));
                }
            }

            string ioFilePath = CNCData.PInstance[IO_FILE_PATH].ToString();
            // An IO file value of sub/io.cfg yields io.dll in the DAC directory; the folder part
            // is dropped here but kept for the source paths below.
            string ioDllPath = Path.Combine(dacDir, string.Format("{0}{1}", Path.GetFileNameWithoutExtension(ioFilePath), ".dll"));
            if (File.Exists(ioDllPath))
            {
                string activeIoFile = Path.Combine(CNCData.PInstance.ActiveConfigDir, ioFilePath);
                string oemIoFile = Path.Combine(CNCData.PInstance.OEMConfigDir, ioFilePath);
                string defaultIoFile = Path.Combine(CNCData.PInstance.DefaultConfigDir, ioFilePath);
                // The newest existing copy of the three decides; missing copies are ignored by
                // IsObsoleteDll.
                List<string> ioFiles = new List<string>() { activeIoFile, oemIoFile, defaultIoFile };
                if (IsObsoleteDll(ioFiles, ioDllPath))
                {
                    string fileName = Path.GetFileName(ioDllPath);
                    string phenomenon = ResourceService.GetString("NcConfig.HealthAnalyze.SourceFileNewerThanDLL");
                    string recommend = string.Format(ResourceService.GetString("NcConfig.HealthAnalyze.SourceFileValidAfterDelete"), ioDllPath);
                    dllDetails.Add(new AnalyzeItem(fileName, phenomenon, recommend));
                }
            }
            dllUpdateCheckResult.Details.AddRange(dllDetails);
            checkResult.Add(dllUpdateCheckResult);
            return checkResult;
        }

        private bool IsAnsi(string fileName)
        {
            // Anything GetEncoding cannot identify counts as ANSI, including empty or one-byte
            // files and UTF-8 files written without a byte order mark.
            return GetEncoding(fileName) == Encoding.Default;
        }

        private Encoding GetEncoding(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                // BinaryReader returns fewer than two bytes when the file is shorter.
                byte[] header = new BinaryReader(stream).ReadBytes(2);
                if (header.Length < 2)
                {
                    return Encoding.Default;
                }
                // All recognised marks start with 0xEF, 0xFE or 0xFF, so lower first bytes go
                // straight to the default.
                if (header[0] >= 0xEF)
                {
                    // Only EF BB is compared; the third byte of the UTF-8 mark is never read.
                    if (header[0] == 0xEF && header[1] == 0xBB)
                    {
                        // An instance of its own: where the system code page is UTF-8 (Mono), Encoding.UTF8 is Encoding.Default.
                        return new UTF8Encoding(true);
                    }
                    if (header[0] == 0xFE && header[1] == 0xFF)
                    {
                        return Encoding.BigEndianUnicode;
                    }
                    if (header[0] == 0xFF && header[1] == 0xFE)
                    {
                        return Encoding.Unicode;
                    }
                    return Encoding.Default;
                }
                return Encoding.Default;
            }
        }

        private bool IsObsoleteDll(List<string> list, string dllPath)
        {
            if (!File.Exists(dllPath))
            {
                return false;
            }
            // Any real file time replaces this start value; if no listed file exists both stay at
            // 1900 and the method returns false.
            DateTime latestCreationTime = new DateTime(1900, 1, 1);
            DateTime latestWriteTime = new DateTime(1900, 1, 1);
            foreach (string file in list)
            {
                if (File.Exists(file))
                {
                    FileInfo sourceInfo = new FileInfo(file);
                    // Creation and write times are maximised separately, so they may come from
                    // different source files.
                    if (sourceInfo.CreationTime.CompareTo(latestCreationTime) > 0)
                    {
                        latestCreationTime = sourceInfo.CreationTime;
                    }
                    if (sourceInfo.LastWriteTime.CompareTo(latestWriteTime) > 0)
                    {
                        latestWriteTime = sourceInfo.LastWriteTime;
                    }
                }
            }
            FileInfo dllInfo = new FileInfo(dllPath);
            int creationCompare = latestCreationTime.CompareTo(dllInfo.CreationTime);
            int writeCompare = latestWriteTime.CompareTo(dllInfo.LastWriteTime);
            // Either newer time flags the library: a source written at 10:05 against a library
            // written at 10:00 gives writeCompare 1 and true, whatever the creation times say.
            return creationCompare > 0 || writeCompare > 0;
        }
    }
}
