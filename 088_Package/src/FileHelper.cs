/*
 * File and XML utilities for packaging: recursively emptying and deleting a folder, copying a
 * folder tree while skipping excluded paths and honouring cancellation, and reading or appending
 * simple child elements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Package
{
    public static class FileHelper
    {
        /// <summary>
        /// Files are deleted first, then each subfolder recurses and deletes itself, so the folder
        /// is empty and removed at the end; any IO error propagates to the caller.
        /// </summary>
        internal static void ClearDirectory(string directory)
        {
            if (Directory.Exists(directory))
            {
                //先清空directory
                var files = Directory.GetFiles(directory);
                foreach (var file in files)
                {
                    // Clears read-only and similar attributes that would otherwise make
                    // File.Delete fail.
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }

                var directories = Directory.GetDirectories(directory);
                foreach (var dir in directories)
                {
                    ClearDirectory(dir);
                }

                if (Directory.GetFiles(directory).Length == 0 && Directory.GetDirectories(directory).Length == 0)
                {
                    Directory.Delete(directory, true);
                }
            }
        }

        /// <summary>
        /// 拷贝文件夹到目标磁盘, sourcepath不存在或在排除列表中时，方法直接返回
        /// </summary>
        internal static void CopyDirectory(string sourcepath, string destpath, List<string> debarPaths = null)
        {
            try
            {
                if (DiagnosisPackViewModel.IsCancel)
                    return;

                // Exclusions match the whole path, ignoring case, and are checked before the
                // trailing separator is added, so an entry ending in a separator never matches a
                // folder.
                if (debarPaths != null && debarPaths.Where((p) => sourcepath.ToUpper().Equals(p.ToUpper())).ToList().Count > 0)
                    return;

                // The trailing separator lets Substring(sourcepath.Length) give a relative name;
                // source "C:\Windows\Minidump" and file "C:\Windows\Minidump\a.dmp" give "a.dmp".
                // An empty path throws here and is wrapped below.
                if (sourcepath[sourcepath.Length - 1] != Path.DirectorySeparatorChar)
                    sourcepath += Path.DirectorySeparatorChar;
                if (destpath[destpath.Length - 1] != Path.DirectorySeparatorChar)
                    destpath += Path.DirectorySeparatorChar;

                if (Directory.Exists(sourcepath))
                {
                    if (!Directory.Exists(destpath))
                        Directory.CreateDirectory(destpath);

                    // CopyFiles returns false only on cancellation, which also skips all
                    // subfolders.
                    if (CopyFiles(sourcepath, destpath, debarPaths))
                    {
                        var directorys = Directory.GetDirectories(sourcepath);
                        foreach (string subSourcepath in directorys)
                        {
                            CopyDirectory(subSourcepath, Path.Combine(destpath, subSourcepath.Substring(sourcepath.Length)), debarPaths);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Each recursion level wraps again, so a failure deep in the tree arrives nested
                // once per level, each naming its own source path.
                throw new Exception(string.Format(ResourceService.GetString("NcConfig.Package.FailedToCopyDirectory"), sourcepath, ex.Message), ex);
            }
        }

        static bool CopyFiles(string sourcepath, string destpath, List<string> debarPaths = null)
        {
            var files = Directory.GetFiles(sourcepath);
            foreach (var fromfilepath in files)
            {
                if (DiagnosisPackViewModel.IsCancel)
                    return false;

                // Files in the exclusion list are skipped, matched on the full path ignoring case.
                if (debarPaths != null && debarPaths.Where((p) => fromfilepath.ToUpper().Equals(p.ToUpper())).ToList().Count > 0)
                    continue;

                try
                {
                    ProgressInfo.Instance.Message = string.Format(ResourceService.GetString("NcConfig.Package.CopyingFile"), Path.GetFileName(fromfilepath));
                    // Existing target files are overwritten.
                    File.Copy(fromfilepath, Path.Combine(destpath, fromfilepath.Substring(sourcepath.Length)), true);
                }
                catch (FileNotFoundException ex)
                {
                    // Only a vanished source file is logged and skipped; any other copy error
                    // aborts this folder and propagates.
                    ProgressInfo.WriteLog(sourcepath + ResourceService.GetString("NcConfig.Package.FailedToCopyFile") + ex.Message);
                }
            }

            return true;
        }

        internal static string GetXmlValue(XElement element, string name)
        {
            // Takes the first direct child with that name; a missing element yields an empty
            // string rather than null.
            var m = element.Element(name);
            if (m != null)
            {
                return m.Value.ToString();
            }
            return string.Empty;
        }

        internal static void AddXml(XElement parent, string name, string vale)
        {
            // The new element is appended after any existing children, even one with the same
            // name.
            XElement child = new XElement(name);
            child.Value = vale;
            parent.Add(child);
        }
    }
}
