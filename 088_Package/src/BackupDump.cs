/*
 * Collects crash dumps into the diagnosis package's Dump folder as one package step. Execute first
 * copies recent Windows minidumps, then writes a full-memory dump of the running application, and
 * sets Status, ProgressValue and the progress message from the outcome. Both steps share the
 * HasError flag, catch their own exceptions, and return early once DiagnosisPackViewModel.IsCancel
 * is set. CheckFile filters every candidate by age and size and may ask the user through a modal
 * dialog. The application dump goes to the temp folder through TryDump and Write, which call
 * MiniDumpWriteDump, and is moved into the Dump folder only if it passes CheckFile.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;

namespace Package
{
    public class BackupDump : PackageEntity
    {
        const int TIME_LIMIT = 7; //dump文件时间不能超过7天
        /// <summary>
        /// 800 * 1024 * 1024 = 838,860,800 bytes; the product fits in int before it is stored as
        /// long.
        /// </summary>
        const long SIZE_LIMIT = 800 * 1024 * 1024;//dump文件大小不能超过800M
        string dumpFileName = string.Empty;
        readonly string dumpDir = string.Empty;

        public BackupDump()
        {
            SetLocalizeKeyForName("NcConfig.Package.BackupDumpFile");
            // Both steps write here, so system and application dumps end up side by side in
            // DiagnosisInfoDir\Dump.
            dumpDir = Path.Combine(PackageInfo.DiagnosisInfoDir, "Dump");
            dumpFileName = PackageInfo.AppName + ".dmp";
        }

        public override void Execute()
        {
            try
            {
                ProgressInfo.Message = ResourceService.GetString("NcConfig.Package.StartBackupDumpFile");
                Status = PackStatus.Ongoing;
                ProgressValue = 5;

                // Progress reads 5 before the copy, 45 after it and 100 at the end.
                CopySystemDump();
                ProgressValue += 40;
                CreateSoftwareDump();

                ProgressValue = 100;
                // HasError is set only by the catch blocks of the two steps, so a skipped or
                // cancelled step still ends as Completed.
                if (HasError)
                {
                    Status = PackStatus.Failed;
                    ProgressInfo.Message = ResourceService.GetString("NcConfig.Package.BackupDumpFileFailed");
                }
                else
                {
                    Status = PackStatus.Completed;
                    ProgressInfo.Message = ResourceService.GetString("NcConfig.Package.BackupDumpFileCompleted");
                }
            }
            catch (Exception ex)
            {
                // Reached only by exceptions the steps do not catch themselves; HasError is left
                // unchanged here.
                ProgressInfo.WriteError(ResourceService.GetString("NcConfig.Package.BackupDumpFileFailed"), ex);
                ProgressValue = 100;
                Status = PackStatus.Failed;
            }
        }

        /// <summary>
        /// 拷贝windows系统的dump文件
        /// </summary>
        void CopySystemDump()
        {
            try
            {
                if (DiagnosisPackViewModel.IsCancel)
                    return;

                string dumpPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Minidump");

                if (!Directory.Exists(dumpPath))
                    return;

                // Only top-level files are checked, so files in subfolders of Minidump are copied
                // without the age and size filter.
                var files = Directory.GetFiles(dumpPath);
                if (files.Length == 0)
                    return;

                ProgressInfo.Message = ResourceService.GetString("NcConfig.Package.CopySystemDumpFile");
                List<string> debarPaths = new List<string>();
                foreach (var path in files)
                {
                    // CheckFile runs for every file before any copying starts, so all size prompts
                    // appear up front.
                    if (!CheckFile(path))
                        debarPaths.Add(path);
                }

                // Rejected files are passed as exclusions; CopyDirectory also recreates any
                // subfolders.
                FileHelper.CopyDirectory(dumpPath, dumpDir, debarPaths);
            }
            catch (Exception ex)
            {
                HasError = true;
                ProgressInfo.WriteError(ResourceService.GetString("NcConfig.Package.FailedToCopySystemDumpFile"), ex);
            }
        }

        void CreateSoftwareDump()
        {
            try
            {
                if (DiagnosisPackViewModel.IsCancel)
                    return;

                Process[] myprocesses = Process.GetProcessesByName(PackageInfo.AppName);
                // No running process with the application name means there is nothing to dump and
                // the step ends without error.
                if (myprocesses == null || myprocesses.Length == 0)
                    return;

                ProgressInfo.Message = ResourceService.GetString("NcConfig.Package.GenerateDumpFile");
                string dumpFilePath = Path.Combine(Path.GetTempPath(), dumpFileName);
                // The return value is not consulted; success is judged below by the file existing
                // and passing CheckFile.
                TryDump(dumpFilePath, NativeMethods.Option.WithFullMemory);

                if (File.Exists(dumpFilePath) && CheckFile(dumpFilePath))
                {
                    if (!Directory.Exists(dumpDir))
                        Directory.CreateDirectory(dumpDir);

                    try
                    {
                        // File.Move throws if a file of this name already exists in dumpDir; the
                        // catch then leaves the dump in the temp folder and lists it as unpackaged
                        // without setting HasError.
                        File.Move(dumpFilePath, Path.Combine(dumpDir, dumpFileName));
                    }
                    catch (Exception ex)
                    {
                        ProgressInfo.UnpackagedFiles.Add(dumpFilePath);
                        ProgressInfo.WriteError(ResourceService.GetString("NcConfig.Package.FailedToCopySoftwareDumpFile"), ex);
                    }
                }
            }
            catch (Exception ex)
            {
                HasError = true;
                ProgressInfo.WriteError(ResourceService.GetString("NcConfig.Package.FailedToCopySoftwareDumpFile"), ex);
            }
        }

        bool CheckFile(string path)
        {
            FileInfo fileInfo = new FileInfo(path);
            // Age is taken from CreationTime; a file created 7.2 days ago gives 7.2 >= 7 and is
            // rejected.
            if (DateTime.Now.Subtract(fileInfo.CreationTime).TotalDays >= TIME_LIMIT)
                return false;

            //文件大小大于800M询问是否打包,不打包的话则保存到非打包文件夹
            if (fileInfo.Length > SIZE_LIMIT)
            {
                if (MessageBox.Show(String.Format(ResourceService.GetString("NcConfig.Package.FileToLargeWhetherPackup"), path), ResourceService.GetString("NcConfig.Warning"), MessageBoxButton.YesNo) == MessageBoxResult.No)
                {
                    // A file the user declines is both excluded from the copy and recorded as
                    // unpackaged, while an over-age file is only excluded.
                    ProgressInfo.UnpackagedFiles.Add(path);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Dumps the application process to the file behind the given handle.
        /// </summary>
        bool Write(SafeHandle fileHandle, NativeMethods.Option options, NativeMethods.ExceptionInfo exceptionInfo)
        {
            var myprocesses = Process.GetProcessesByName(PackageInfo.AppName);
            IntPtr MyProcHandle = IntPtr.Zero;
            uint MyProcPID = 0;
            // When several processes share the name, the handle and id of the last one enumerated
            // are used.
            foreach (Process process in myprocesses)
            {
                MyProcHandle = process.Handle;
                MyProcPID = (uint)process.Id;
            }

            NativeMethods.MiniDumpExceptionInformation exceptionInfo_ = new NativeMethods.MiniDumpExceptionInformation();
            // The id of the calling thread is recorded with the exception information.
            exceptionInfo_.ThreadId = NativeMethods.GetCurrentThreadId();
            exceptionInfo_.ClientPointers = false;
            exceptionInfo_.ExceptionPointers = IntPtr.Zero;

            // Exception pointers are requested only for ExceptionInfo.Present; with None they stay
            // zero and the overload without exception information is called below.
            if (exceptionInfo == NativeMethods.ExceptionInfo.Present)
                exceptionInfo_.ExceptionPointers = Marshal.GetExceptionPointers();

            if (DiagnosisPackViewModel.IsCancel)
                return false;

            // The result of MiniDumpWriteDump is returned as is; a false return writes nothing and
            // throws nothing here.
            return exceptionInfo_.ExceptionPointers == IntPtr.Zero
                ? NativeMethods.MiniDumpWriteDump(MyProcHandle, MyProcPID, fileHandle, (uint)options,
                                                  IntPtr.Zero, IntPtr.Zero, IntPtr.Zero)
                : NativeMethods.MiniDumpWriteDump(MyProcHandle, MyProcPID, fileHandle, (uint)options,
                                                  ref exceptionInfo_, IntPtr.Zero, IntPtr.Zero);
        }

        bool Write(SafeHandle fileHandle, NativeMethods.Option dumpType)
        {
            return Write(fileHandle, dumpType, NativeMethods.ExceptionInfo.None);
        }

        /// <summary>
        /// Attempts to create a dump.
        /// </summary>
        bool TryDump(string dmpPath, NativeMethods.Option dmpType = NativeMethods.Option.Normal)
        {
            // When dmpPath is already absolute, as the temp path is, Path.Combine returns it
            // unchanged and CurrentDirectory is ignored.
            string fullPath = Path.Combine(Environment.CurrentDirectory, dmpPath);
            string dirToCreate = Path.GetDirectoryName(fullPath);
            if (dirToCreate != null && !Directory.Exists(dirToCreate))
            {
                Directory.CreateDirectory(dirToCreate);
            }

            // FileMode.Create truncates an existing file of the same name, so an older dump at
            // this path is overwritten.
            using (FileStream file = new FileStream(fullPath, FileMode.Create))
            {
                // Write the file handle to the file as a minidump.
                return Write(file.SafeFileHandle, dmpType);
            }
        }
    }
}
