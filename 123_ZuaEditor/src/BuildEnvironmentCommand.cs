/*
 * Menu command that copies three files from the application's base directory into a target folder
 * read from the add-in tree. For each file, CopyFiles resolves the folder and returns early when
 * the source is missing or when the existing copy has the same MD5 hash. Otherwise it creates the
 * folder if needed, clears and deletes the old copy, and copies the file again. An exception in
 * one copy skips the files after it, and Run swallows it, so nothing is reported.
 */
using System;
using System.IO;
using ICSharpCode.Core;

namespace ZuaEditor
{
	public class BuildEnvironmentCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            try
            {
                CopyFiles("core.dll");
                CopyFiles("LuaDebug.lua");
                CopyFiles("zdebug.dll");
            }
            catch
            {
                
            }
        }

        void CopyFiles(string fileName)
        {
            string targetDirPath = string.Empty;

            // When several paths are configured, the last non-blank one wins; relative entries are
            // resolved against the boot directory.
            var paths = AddInTree.BuildItems<string>("/NcConfig/Workbench/FilesPath", fileName, false);
            foreach (string path in paths)
            {
                if (string.IsNullOrWhiteSpace(path))
                {
                    continue;
                }

                if (Path.IsPathRooted(path))
                {
                    targetDirPath = Path.GetFullPath(path);
                }
                else
                {
                    targetDirPath = Path.GetFullPath(Path.Combine(NcConfig.Phoenix.Instance.BootDir, path));
                }
            }

            string dirPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            string curFilePath = Path.Combine(targetDirPath, fileName);
            if (!File.Exists(dirPath))
            {
                return;
            }

            // A freshly created folder can't hold a matching copy, so the hash check runs only
            // when the folder already existed.
            if (!Directory.Exists(targetDirPath))
            {
                Directory.CreateDirectory(targetDirPath);
            }
            else if (MD5Check(dirPath, curFilePath))
            {
                return;
            }

            if (File.Exists(curFilePath))
            {
                // Resetting attributes to Normal lets a read-only copy be deleted.
                File.SetAttributes(curFilePath, FileAttributes.Normal);
                File.Delete(curFilePath);
            }
            File.Copy(dirPath, curFilePath, true);
        }

        /// <summary>
        /// Returns true only when both files open and both hashes are non-blank and equal ignoring
        /// case; any exception, such as a missing target, counts as a mismatch, so the copy goes
        /// ahead.
        /// </summary>
        bool MD5Check(string sourcePath, string targetPath)
        {
            try
            {
                string md5hash0 = null;
                using (FileStream fs = File.Open(sourcePath, FileMode.Open, FileAccess.Read))
                {
                    md5hash0 = GetMd5Hash(fs);
                }

                using (FileStream fs = File.Open(targetPath, FileMode.Open, FileAccess.Read))
                {
                    string md5hash1 = GetMd5Hash(fs);
                    if (!string.IsNullOrWhiteSpace(md5hash1) && !string.IsNullOrWhiteSpace(md5hash0) &&
                        string.Compare(md5hash0, md5hash1, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }

            return false;
        }

        string GetMd5Hash(Stream inputStream)  
        {  
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();  
            // BitConverter renders the hash as upper-case hex pairs joined by hyphens.
            return System.BitConverter.ToString(md5.ComputeHash(inputStream)); 
        } 
    }
}
