/*
 * Static helpers used around installation. They pick an unused numbered folder, read machine names
 * from Config.cfg XML files and choose the language part of "zh:...|en:..." strings. They also
 * select a file in Explorer, move, rename and copy files, run external processes and create
 * directories with retries. The methods share no state apart from the ZHCN and ENUS prefixes that
 * GetLocalString uses. Failures are reported per method: some return empty or false, others throw
 * exceptions such as SpaceNotEnoughException, BatExitException, ProcessException or
 * PathInvalidException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Xml;
using System.Threading;
using System.Text.RegularExpressions;

namespace Packup.Library
{
    public class PathLib
    {
        /// <summary>
        /// 从parent目录下获得一个文件夹名称，未被占用
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="prefix"></param>
        public static string GetUnUsedPath(string parent, string prefix)
        {
            #region 获取机型文件夹

            // The default answer is the prefix followed by 0. It is kept whenever no existing
            // folder yields an index of 0 or less.
            string machineDirect = Path.Combine(parent,prefix + "0");

            var directs = Directory.GetDirectories(parent, prefix + "*").ToList();
            //去掉前缀
            directs = directs.ConvertAll<string>(delegate(string s)
            {
                // Replace removes every occurrence of the prefix, not just the leading one.
                return new DirectoryInfo(s).Name.Replace(prefix, "");
            });

            var seqs = string.Join("\n", directs);

            //查找序列号
            var regs = new Regex(@"\d{1,}", RegexOptions.Multiline);
            // Each run of digits in each stripped name becomes an index, so "M1_2" contributes
            // both 1 and 2. A run too large for int becomes -1.
            var seqMatchs = regs.Matches(seqs);
            var directIndexs = seqMatchs.Cast<Match>().Select(m =>
            {
                var seq = -1;
                if (!int.TryParse(m.Value, out seq))
                {
                    seq = -1;
                }
                return seq;
            }).ToList();

            // Example with prefix "M" and folders M0, M1 and M3: the indices are 0, 1 and 3.
            // Range(0, 5) minus them leaves 2 and 4, so the result is "M2".
            if (directIndexs.Count > 0 && directIndexs.Min() <= 0)
            {
                var min = 0;
                try
                {
                    // The range runs one past the largest index, so it always contains at least
                    // one value that is not taken.
                    min = Enumerable.Range(0, directIndexs.Max() + 2).Except(directIndexs).ToList().Min();
                }
                catch
                {
                    // Reached only when building the range throws. The value one past the largest
                    // index is used instead.
                    min = directIndexs.Max() + 1;
                }

                if (!directIndexs.Contains(min))
                {
                    machineDirect = Path.Combine(parent, string.Format("{0}{1}", prefix, min));
                    // If a folder with the chosen name exists anyway, the name one past the
                    // largest index is used instead.
                    if (Directory.Exists(machineDirect))
                    {
                        machineDirect = Path.Combine(parent, string.Format("{0}{1}", prefix, directIndexs.Max() + 1));
                    }
                }
            }
            #endregion

            return machineDirect;
        }

        /// <summary>
        /// 获得OEM配置的机种名 优先返回 en:="xxx"
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetOemConfigMachineModel(string path)
        {
            var machineModel = "";
            var config = Path.Combine(path,"Config.cfg");

            // A missing Config.cfg gives an empty string. A file that is not valid XML makes Load
            // throw.
            if (File.Exists(config))
            {
                //获取文件名称
                XmlDocument doc = new XmlDocument();
                doc.Load(config);

                var machineNode = doc.SelectSingleNode("Config/MachineModel");
                // A non-empty MachineModel element takes precedence over the Name list.
                if (machineNode != null && !string.IsNullOrEmpty(machineNode.InnerText))
                {
                    machineModel = machineNode.InnerText;
                }
                else
                {
                    var nameNode = doc.SelectSingleNode("Config/Name");
                    if (nameNode != null)
                    {
                        var machineNames = new Dictionary<string, string>();

                        // Name holds entries separated by '|', each in the form "lang:name". For
                        // example, "zh:机型A|en:Model A" gives "Model A".
                        var configNames = nameNode.InnerText.Split('|');

                        foreach (var configname in configNames)
                        {
                            // The entry is split on every ':', so only the text between the first
                            // and second colon is used as the name.
                            var cols = configname.Split(':');

                            if (cols.Length >= 2 && !string.IsNullOrEmpty(cols[0]) && !string.IsNullOrEmpty(cols[1]))
                            {
                                // The language tag is compared untrimmed here. " en:X" is
                                // therefore stored as an ordinary entry under "en" instead of
                                // ending the search.
                                if (cols[0] == "en")
                                {
                                    machineModel = cols[1].Trim();
                                    break;
                                }
                                else
                                {
                                    // A repeated language keeps its last value.
                                    if (!machineNames.ContainsKey(cols[0].Trim()))
                                    {
                                        machineNames.Add(cols[0].Trim(), cols[1].Trim());
                                    }
                                    else
                                    {
                                        machineNames[cols[0].Trim()] = cols[1].Trim();
                                    }
                                }

                            }
                            else if (cols.Length <= 1 && !string.IsNullOrEmpty(configname))
                            {
                                // An entry without a colon is kept under the empty key, and a
                                // later such entry replaces it.
                                machineNames[string.Empty] = configname;
                            }
                        }

                        // Examples of the fallback: "ja:X|zh:Y" gives "Y", and "ja:X|ko:Z" gives
                        // "X", the first key in dictionary enumeration order.
                        if (machineNames.Count > 0)
                        {
                            //默认没有配置英文为中文
                            if (string.IsNullOrEmpty(machineModel) && machineNames.ContainsKey("zh"))
                            {
                                machineModel = machineNames["zh"];
                            }

                            //取第一个
                            if (string.IsNullOrEmpty(machineModel))
                            {
                                string[] keys = machineNames.Keys.ToArray();
                                machineModel = machineNames[keys[0]];
                            }
                        }
                    }
                }
            }
            return machineModel;
        }
        
        /// <summary>
        /// Reads an installed machine's config file, which must exist and be XML or Load throws.
        /// Returns null when Config/Name is missing or empty; otherwise the raw Name text becomes
        /// MachineNameConfigBase.
        /// </summary>
        public static MachineEntity GetSetupedMachineModel(string configPath)
        {
            MachineEntity mInfo = null;
            //获取文件名称
            XmlDocument doc = new XmlDocument();
            doc.Load(configPath);

            var configNode = doc.SelectSingleNode("Config/Name");
            var machineModelBase = "";
            if (configNode != null && !string.IsNullOrEmpty(configNode.InnerText))
            {
                machineModelBase = configNode.InnerText;

                if (!string.IsNullOrEmpty(machineModelBase))
                {
                    // This is null when the MachineModel element is absent.
                    var machineModel = doc.SelectSingleNode("Config/MachineModel")?.InnerText;//新版本用

                    mInfo = new MachineEntity()
                    {
                        MachineNameConfigBase = machineModelBase,
                        MachineModel = machineModel
                    };
                }
            }
            return mInfo;
        }

        /// <summary>
        /// Language prefixes that GetLocalString looks for and strips from entries such as "zh:..."
        /// and "en:...".
        /// </summary>
        public const string ZHCN = "zh:";
        public const string ENUS = "en:";

        /// <summary>
        /// Tries the shell API first and falls back to starting explorer.exe with /select. Any
        /// exception from the shell path, including the ArgumentNullException for an empty path,
        /// turns into the fallback. Every path that does not throw returns true.
        /// </summary>
        public static bool SelectInFileExplore(string filePath)
        {
            var result = true;
            try
            {
                result = SelectInFileExplorerWithShell32(filePath);
            }
            catch (Exception ex)
            {
                result = false;
            }

            if (!result)
            {
                var cmd = "/select," + filePath;
                var process = Process.Start("explorer.exe", cmd);
                // Gives Explorer a short moment before checking whether its process is still
                // running. Only a running process has its window brought forward.
                Thread.Sleep(200);
                if (!process.HasExited)
                {
                    NativeMethods.ShowWindowAsync(process.MainWindowHandle, 1);
                    NativeMethods.SetForegroundWindow(process.MainWindowHandle);
                }
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Selects the file through the shell. It builds an item ID list for the full path, asks
        /// the shell to open the containing folder with the item selected, and returns false if
        /// either step fails.
        /// </summary>
        private static bool SelectInFileExplorerWithShell32(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                throw new ArgumentNullException("filePath");

            filePath = Path.GetFullPath(filePath);

            IntPtr pidl = NativeMethods.ILCreateFromPathW(filePath);
            if (pidl == IntPtr.Zero)
                return false;

            try
            {
                // With zero child items the shell treats pidl itself as the item to show. A
                // failing HRESULT becomes an exception and so a false result.
                Marshal.ThrowExceptionForHR(NativeMethods.SHOpenFolderAndSelectItems(pidl, 0, IntPtr.Zero, 0));
                return true;
            }
            catch(Exception ex)
            {
                return false;
            }
            finally
            {
                // Frees the ID list whether or not the call succeeded.
                NativeMethods.ILFree(pidl);
            }
        }

        public static string GetLocalString(string text)
        {
            // Only the exact culture name "zh-CN" gets the Chinese entry, so "zh-TW" also gets
            // English.
            var currentLanguage = Thread.CurrentThread.CurrentCulture.Name;
            var cultureText = PathLib.ZHCN;

            //根据系统语言确定语言前缀
            if (currentLanguage != "zh-CN")
            {
                //其他语言均展示英文
                cultureText = PathLib.ENUS;
            }


            return GetLocalString(text, cultureText);
        }

        /// <summary>
        /// Picks the part of a '|'-separated string for the given prefix. It takes the first part
        /// containing the prefix anywhere and removes every occurrence of it. Example:
        /// ("zh:机型|en:Model", "en:") gives "Model", and a missing language gives "". A single-part
        /// string only has the prefix removed, so "Model" comes back unchanged. A null text throws.
        /// </summary>
        public static string GetLocalString(string text, string cultureText)
        {
            var localname = "";

            var cols = text.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList();

            //多国语言
            if (cols.Count >= 2)
            {
                var currcultureName = cols.Where(o => o.Contains(cultureText)).FirstOrDefault();

                if (currcultureName != null)
                {
                    localname = currcultureName.Replace(cultureText, String.Empty);
                }
            }
            else
            {
                localname = text.Replace(cultureText, String.Empty);
            }

            return localname;
        }

        /// <summary>
        /// 移除文件
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="targetPath"></param>
        /// <returns></returns>
        public static void MoveFile(string sourcePath, string targetPath)
        {
            // ShellFileOperation returns 0 on success, and any other code becomes an exception.
            var result = Packup.Library.ShellFileOperation.Move(sourcePath, targetPath);

            if (result != 0)
            {
                // When GetErrorString only echoes the code as hex (124 gives "7C"), an IOException
                // is thrown. When it returns real text, a plain Exception carries that text.
                var msg = Packup.Library.ShellFileOperation.GetErrorString(result);
                //不是原生体,抛出系统错误

                if (result.ToString("X").Equals(msg, StringComparison.OrdinalIgnoreCase))
                {
                    //如果是原生体,表示是IO错误
                    throw new IOException(msg);
                }
                else
                {
                    throw new Exception(msg);
                }
            }
        }

        /// <summary>
        /// 重命名文件
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="targetPath"></param>
        /// <returns></returns>
        public static void RenameFile(string sourcePath, string targetPath)
        {
            // Handles the result code the same way as MoveFile.
            var result = Packup.Library.ShellFileOperation.Rename(sourcePath, targetPath);
            if (result != 0)
            {
                var msg = Packup.Library.ShellFileOperation.GetErrorString(result);
                //不是原生体,抛出系统错误

                if (result.ToString("X").Equals(msg,StringComparison.OrdinalIgnoreCase))
                {
                    //如果是原生体,表示是IO错误
                    throw new IOException(msg);
                }
                else
                {
                    throw new Exception(msg);
                }
            }
        }

        /// <summary>
        /// 复制文件
        /// </summary>
        /// <param name="sourceFileName"></param>
        /// <param name="destFileName"></param>
        public static void CopyFile(string sourceFileName, string destFileName)
        {
            // Blank paths or a missing source return silently, without copying or throwing.
            if (string.IsNullOrWhiteSpace(sourceFileName)
                || string.IsNullOrWhiteSpace(destFileName))
            {
                return;
            }

            if (!File.Exists(sourceFileName))
            {
                return;
            }

            // The existing target is moved aside first, and read-only is cleared so Move succeeds.
            // It is put back if the copy then fails, unless the disk has no room for both files.
            string backupFileName = null;
            var backupAttributes = FileAttributes.Normal;
            long backupLength = 0;
            if (File.Exists(destFileName))
            {
                backupAttributes = File.GetAttributes(destFileName);
                File.SetAttributes(destFileName, FileAttributes.Normal);
                backupLength = new FileInfo(destFileName).Length;
                // The backup takes the target's name plus a random suffix and stays next to it, on
                // the same volume.
                backupFileName = destFileName + "." + Path.GetRandomFileName();
                File.Move(destFileName, backupFileName);
            }

            try
            {
                // The source is opened while allowing others to read and write, so a file another
                // process has open can still be copied.
                using (var sourceFileStream = File.Open(sourceFileName,FileMode.Open,FileAccess.Read,FileShare.ReadWrite))
                {
                    // Drive names from DriveInfo look like "C:\", so the root is upper-cased to match.
                    // A local root that matches no drive counts as 0 free bytes, so the copy throws.
                    // Network share roots are not checked.
                    var destRoot = Path.GetPathRoot(Path.GetFullPath(destFileName)).ToUpper();
                    var freeSpace = destRoot.StartsWith(@"\\") ? long.MaxValue : GetHardDiskSpace(destRoot);
                    // Only the growth beyond the old target's size has to fit. Example: a 100-byte
                    // source, a 40-byte old target and 70 free bytes. 70 is not below 60, so the
                    // copy goes on, but 70 is below 100, so the backup is deleted first.
                    if (freeSpace < sourceFileStream.Length - backupLength)
                    {
                        // NeedBytes is the full source length, not the shortfall.
                        throw new SpaceNotEnoughException(string.Format("{0}: {1} byte", destFileName, sourceFileStream.Length))
                        {
                            File = destFileName,
                            NeedBytes = sourceFileStream.Length
                        };
                    }
                    // Without room for both files the old target is deleted before the copy, as it
                    // fits only in the space the old target frees.
                    if (backupFileName != null && freeSpace < sourceFileStream.Length)
                    {
                        File.Delete(backupFileName);
                        backupFileName = null;
                        Log.Write("删除: " + destFileName);
                    }

                    // FileMode.Create truncates anything at the target path. WriteThrough sends
                    // writes to disk rather than leaving them in the cache.
                    using (var destFileStream = new FileStream(destFileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None, 4096, FileOptions.WriteThrough))
                    {
                        sourceFileStream.Position = 0;
                        sourceFileStream.CopyTo(destFileStream);
                    }
                }
            }
            catch
            {
                // Restores the old target over any partial copy and gives back its original
                // attributes. If the backup was already deleted for lack of space, nothing is
                // restored and the error is only rethrown.
                if (backupFileName != null)
                {
                    if (File.Exists(destFileName))
                    {
                        File.Delete(destFileName);
                    }
                    File.Move(backupFileName, destFileName);
                    File.SetAttributes(destFileName, backupAttributes);
                }
                throw;
            }

            // On success the backup is removed. The new file keeps its own attributes, not the old
            // target's.
            if (backupFileName != null)
            {
                File.Delete(backupFileName);

                Log.Write("删除: " + destFileName);
            }
        }


        /// <summary>
        /// Returns the free bytes of the drive whose Name equals diskName exactly, as DriveInfo
        /// lists it (for example "C:\"). Returns 0 when no drive matches. TotalFreeSpace counts all
        /// free space and ignores per-user quotas.
        /// </summary>
        public static long GetHardDiskSpace(string diskName)
        {
            long totalSize = 0;

            DriveInfo[] drives = DriveInfo.GetDrives();

            foreach (DriveInfo drive in drives)
            {
                if (drive.Name == diskName)
                {
                    totalSize = drive.TotalFreeSpace;
                }
            }

            return totalSize;
        }

        /// <summary>
        /// 运行exe文件或com文件
        /// </summary>
        /// <param name="processName">exe或com文件名称</param>
        /// <param name="processWorkingPath">exe或com文件执行路径</param>
        /// <param name="argments">传参</param>
        /// <param name="showExitCode">启动后，查看退出码</param>
        public static bool CreateProcess(string processName, string processWorkingPath, string argments, bool showExitCode = false)
        {
            // Runs the program hidden, without the shell, and blocks until it exits. Exit code 0
            // returns true. A non-zero code throws BatExitException when showExitCode is set;
            // otherwise it is logged and the method returns false. Any other failure, such as a
            // program that cannot start, is wrapped in ProcessException.
            var result = true;
            Log.Write("运行 " + processName);

            Process process = null;

            try
            {
                process = new Process();
                process.StartInfo.FileName = processName;
                process.StartInfo.Arguments = argments;
                process.StartInfo.WorkingDirectory = processWorkingPath;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                if (showExitCode)
                {
                    // Output is redirected only in this mode, so the child's lines can be logged.
                    process.StartInfo.RedirectStandardInput = true;
                    process.StartInfo.RedirectStandardOutput = true;
                    process.StartInfo.RedirectStandardError = true;

                    process.OutputDataReceived += new DataReceivedEventHandler((sender, e) =>
                    {
                        // Each non-blank line is logged with an output or error prefix. Blank
                        // lines and the final null line are dropped.
                        if (e != null && !string.IsNullOrWhiteSpace(e.Data))
                        {
                            Log.Write("输出:" + e.Data);
                        }
                    });

                    process.ErrorDataReceived += new DataReceivedEventHandler((sender, e) =>
                    {
                        if (e != null && !string.IsNullOrWhiteSpace(e.Data))
                        {
                            Log.Write("错误:" + e.Data);
                        }
                    });
                }

                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;
                process.Start();

                if (showExitCode)
                {
                    process.BeginOutputReadLine();
                    process.BeginErrorReadLine();
                    // Closing standard input gives the child end of input, so a program that reads
                    // input does not wait on it.
                    process.StandardInput.Close();
                }

                // The parameterless WaitForExit also waits until the redirected streams have been
                // read to the end. All lines are logged before the exit code is checked.
                process.WaitForExit();

                if (process.ExitCode != 0)
                {
                    if (showExitCode)
                    {
                        throw new BatExitException("bat exit error.")
                        {
                            ProcessName = processName,
                            ExitCode = process.ExitCode
                        };
                    }
                    else
                    {
                        // Format index 3 puts a line break between the exit code and the
                        // arguments.
                        Log.Write(string.Format(
                        "运行{0}失败，错误码:{1}{3}参数:{2}",
                        processName,
                        process.ExitCode.ToString(),
                        string.IsNullOrWhiteSpace(argments) ? "" : argments,
                        Environment.NewLine
                        ));
                        process.Close();

                        result = false;
                    }
                }
                else
                {
                    process.Close();

                    result = true;
                }
            }
            catch (BatExitException bee)
            {
                // This clause must stay before the general catch so that BatExitException reaches
                // the caller unwrapped.
                result = false;
                throw bee;
            }
            catch (Exception ex)
            {
                result = false;
                throw new ProcessException(ex.Message,ex) { ProcessName = processName };
            }

            return result;
        }

        /// <summary>
        ///     文件夹名称是否有效
        /// </summary>
        /// <param name="path">文件名称</param>
        /// <returns>true:无效 false:有效</returns>
        public static bool PathIsInvalid(string path)
        {
            // Returns true when the path is invalid. That means it holds a character from
            // GetInvalidPathChars or a '*' or '?'. Example: "C:\a*b" gives true. A null path
            // throws.
            var dexts = Path.GetInvalidPathChars().ToList();

            dexts.AddRange(new List<char>() { '*', '?' });

            var invalidChars = dexts.ToArray();

            return path.IndexOfAny(invalidChars) != (-1);
        }

        /// <summary>
        /// Makes up to 15 attempts 200 ms apart, about 3 seconds at most. It stops once the last
        /// Win32 error code is not 5 and the directory exists. After the last attempt it returns
        /// the DirectoryInfo even if that check never passed. An invalid path throws
        /// PathInvalidException, which the catch below does not log. An IOException is logged and
        /// rethrown.
        /// </summary>
        public static DirectoryInfo CreateDirectory(string path)
        {
            try
            {
                DirectoryInfo directInfo = null;

                for (var i = 0; i < 15; i++)
                {
                    if (PathIsInvalid(path))
                    {
                        throw new PathInvalidException("create path failed. path invalid") { Path = path };
                    }

                    directInfo = Directory.CreateDirectory(path);

                    var er = Marshal.GetLastWin32Error();

                    if (er != 5 && Directory.Exists(path))
                    {
                        break;
                    }

                    Thread.Sleep(200);

                    Log.Write(string.Format("文件夹创建失败: {0}", i));
                }

                return directInfo;
            }
            catch (IOException ex)
            {
                Log.Write(ex.Message);

                throw;
            }
        }
    }
}
