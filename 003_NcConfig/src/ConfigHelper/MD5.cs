/*
 * Computes MD5 digests of files or streams as hyphenated hex text and compares two files by
 * digest. Every failure is logged to the build message view and turned into an empty hash or
 * false.
 */
using ICSharpCode.SharpDevelop;
using System;
using System.IO;
using System.Security.Cryptography;

namespace NcConfig.ConfigHelper
{
    public static class MD5
    {
        public static bool Check(string sourcePath, string targetPath)
        {
            try
            {

                var sourceMd5 = GetHashCode(sourcePath);
                var targetMd5 = GetHashCode(targetPath);
                // A missing or unreadable file gives an empty hash, so two missing files compare
                // as different rather than equal.
                if (!string.IsNullOrWhiteSpace(targetMd5) && !string.IsNullOrWhiteSpace(sourceMd5))
                {
                    if (string.Compare(sourceMd5, targetMd5, StringComparison.OrdinalIgnoreCase) == 0)
                        return true;
                }
            }
            catch (System.Exception e)
            {
                TaskService.BuildMessageViewCategory.AppendLine(e.Message);
                return false;
            }

            return false;
        }
        public static string GetHashCode(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return string.Empty;
            }
            try
            {
                using (FileStream fstream = File.OpenRead(filePath))
                {
                    return GetHashCode(fstream);
                }
            }
            catch (System.Exception e)
            {
                TaskService.BuildMessageViewCategory.AppendLine(e.Message);
                return string.Empty;
            }

        }
        /// <summary>
        /// Hashes from the stream's current position to its end and leaves the stream open; the
        /// caller disposes it, as the file overload's using block does.
        /// </summary>
        public static string GetHashCode(Stream stream)
        {
            try
            {
                var md5 = new MD5CryptoServiceProvider();
                var retVal = md5.ComputeHash(stream);
                // BitConverter.ToString writes each byte as two uppercase hex digits joined by
                // hyphens, like 0F-A3-..., and Check compares these ignoring case.
                return BitConverter.ToString(retVal);
            }
            catch (Exception e)
            {
                TaskService.BuildMessageViewCategory.AppendLine(e.Message);
                return string.Empty;
            }

        }
       

    }
}
