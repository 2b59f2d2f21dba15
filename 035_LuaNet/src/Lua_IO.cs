using System;
using System.Text;
using System.IO;
using LuaNet;
using System.Security;

namespace LuaNet
{
    /// <summary>
    /// Lua IO类 提供文件读写功能
    /// </summary>
    public static class Lua_IO
    {
        #region File

        /// <summary>
        /// 将现有文件复制到新文件。允许覆盖同名的文件。
        /// </summary>
        /// <param name="sourceFileName"></param>
        /// <param name="destFileName"></param>
        /// <param name="overwrite"></param>
        [LuaFunction]
        public static void CopyFile(string sourceFileName, string destFileName, bool overwrite)
        {
            File.Copy(sourceFileName, destFileName, overwrite); 
        }

        /// <summary>
        /// 尝试将现有文件复制到新文件。允许覆盖同名的文件。
        /// </summary>
        /// <param name="sourceFileName"></param>
        /// <param name="destFileName"></param>
        /// <param name="overwrite"></param>
        [LuaFunction]
        public static bool TryCopyFile(string sourceFileName, string destFileName, bool overwrite)
        {
            try
            {
                // Fails if the destination exists and overwrite is false.
                File.Copy(sourceFileName, destFileName, overwrite);
                return true;
            }
            catch
            {
             
             }
            return false;
        }

        /// <summary>
        /// 解密由当前帐户用 Encrypt 方法加密的文件。
        /// </summary>
        /// <param name="path"></param>
        [LuaFunction]
        public static void DecryptFile(string path)
        {
            // Uses the file-system encryption of the current account, so it works only on volumes
            // and accounts that support it.
            File.Decrypt(path); 
        }

        /// <summary>
        /// 删除指定的文件
        /// </summary>
        /// <param name="path"></param>
        [LuaFunction]
        public static void DeleteFile(string path)
        {
            // No exception is raised when the file does not exist.
            File.Delete(path);
        }

        /// <summary>
        /// 将某个文件加密，以便只有加密该文件的帐户才能解密它。
        /// </summary>
        /// <param name="path"></param>
        [LuaFunction]
        public static void EncryptFile(string path)
        {
            File.Encrypt(path);  
        }

        /// <summary>
        /// 确定指定的文件是否存在。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [LuaFunction]
        public static bool ExistsFile(string path)
        {
            // Returns false on a null or invalid path or a denied access, rather than throwing.
            return File.Exists(path);
        }

        /// <summary>
        /// 使用其他文件的内容替换指定文件的内容，这一过程将删除原始文件，并创建被替换文件的备份。
        /// </summary>
        /// <param name="sourceFileName"></param>
        /// <param name="destinationFileName"></param>
        /// <param name="destinationBackupFileName"></param>
        [LuaFunction]
        public static void ReplaceFile(string sourceFileName,string destinationFileName,string destinationBackupFileName)
        {
             // Passing null as the backup name replaces the file without keeping a backup.
             File.Replace(sourceFileName, destinationFileName,destinationBackupFileName);
        }

        /// <summary>
        /// 打开一个文件，使用指定的编码方式读取文件的所有内容，然后关闭该文件。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [SecuritySafeCritical]
        [LuaFunction]
        public static string ReadAllText(string path)
        {
            // Reads with the system ANSI code page unless the file has a byte order mark or its
            // bytes are valid UTF-8, as text written by WriteAllText is.
            return File.ReadAllText(path, ReadEncoding(path));
        }

        /// <summary>
        /// 尝试打开一个文件，使用指定的编码方式读取文件的所有内容，然后关闭该文件。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [SecuritySafeCritical]
        [LuaFunction]
        public static string TryReadAllText(string path)
        {
            try
            {
                return File.ReadAllText(path, ReadEncoding(path));
            }
            catch
            {
                
            }
            return null;
        }

        /// <summary>
        /// 打开一个文件，使用指定的编码方式读取文件的所有行，然后关闭该文件。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [SecuritySafeCritical]
        [LuaFunction]
        public static string[] ReadAllLines(string path)
        {
            // Uses the same ANSI default as ReadAllText.
            return File.ReadAllLines(path, ReadEncoding(path));
        }

        /// <summary>
        /// 尝试打开一个文件，使用指定的编码方式读取文件的所有行，然后关闭该文件。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [SecuritySafeCritical]
        [LuaFunction]
        public static string[] TryReadAllLines(string path)
        {
            try
            {
                return File.ReadAllLines(path, ReadEncoding(path));
            }
            catch
            {
                
            }
            return null;
        }

        /// <summary>
        /// 将一个字符串写入到文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="contents"></param>
        [LuaFunction]
        public static void WriteAllText(string path, string contents)
        {
            // Writes UTF-8 without a BOM; the read functions take valid UTF-8 as UTF-8 instead of
            // Encoding.Default.
            File.WriteAllText(path, contents);
        }

        /// <summary>
        /// UTF-8 when every byte of the file is valid UTF-8, else the system ANSI code page. A byte
        /// order mark still decides over both when the file is read.
        /// </summary>
        private static Encoding ReadEncoding(string path)
        {
            try
            {
                new UTF8Encoding(false, true).GetCharCount(File.ReadAllBytes(path));
                return Encoding.UTF8;
            }
            catch (DecoderFallbackException)
            {
                return Encoding.Default;
            }
        }

        #endregion

        #region Path

        /// <summary>
        /// 返回更改了文件扩展名的路径字符串。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="extension"></param>
        /// <returns></returns>
        [LuaFunction]
        public static string ChangeExtension(string path, string extension)
        {
            // Passing null as the extension removes the extension.
            return Path.ChangeExtension(path, extension);
        }

        /// <summary>
        /// 合并路径
        /// </summary>
        /// <param name="path1"></param>
        /// <param name="path2"></param>
        /// <returns></returns>
        [LuaFunction]
        public static string Combine(string path1, string path2)
        {
            // When path2 is rooted, path1 is dropped; for example, Combine("a", "C:\\b") gives
            // "C:\\b".
            return Path.Combine(path1, path2);
        }

        /// <summary>
        /// 获取指定的文件或目录的目录信息。
        /// </summary>
        /// <param name="path"></param>
        [LuaFunction]
        public static string GetDirectoryName(string path)
        {
            // Returns null for a root path such as "C:\\".
            return Path.GetDirectoryName(path);
        }

        /// <summary>
        /// 返回指定的路径字符串的扩展名。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [LuaFunction]
        public static string GetExtension(string path)
        {
            return Path.GetExtension(path);
        }

        /// <summary>
        /// 返回指定路径字符串的文件名和扩展名。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [LuaFunction]
        public static string GetFileName(string path)
        {
            return Path.GetFileName(path);
        }

        /// <summary>
        /// 返回不具有扩展名的指定路径字符串的文件名。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [LuaFunction]
        public static string GetFileNameWithoutExtension(string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }

        /// <summary>
        /// 返回指定路径字符串的绝对路径。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [LuaFunction]
        public static string GetFullPath(string path)
        {
            return Path.GetFullPath(path);
        }

        /// <summary>
        /// 获取指定路径的根目录信息。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [LuaFunction]
        public static string GetPathRoot(string path)
        {
            return Path.GetPathRoot(path);
        }

        /// <summary>
        /// 返回随机文件夹名或文件名。
        /// </summary>
        /// <returns></returns>
        [LuaFunction]
        public static string GetRandomFileName()
        {
            // Only makes a name and creates nothing on disk, unlike GetTempFileName.
            return Path.GetRandomFileName();
        }

        /// <summary>
        /// 在磁盘上创建一个具有唯一名称的零字节的临时文件并返回该文件的完整路径。
        /// </summary>
        /// <returns></returns>
        [LuaFunction]
        public static string GetTempFileName()
        {
            // Creates the file on every call and never deletes it; the call fails once the temp
            // folder has 65535 such files.
            return Path.GetTempFileName();
        }

        /// <summary>
        /// 返回当前用户的临时文件夹的路径。
        /// </summary>
        /// <returns></returns>
        [LuaFunction]
        public static string GetTempPath()
        {
            return Path.GetTempPath();
        }

        #endregion

        /// <summary>
        /// 返回一个值，该值指示指定的路径字符串是否包含文件扩展名。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [LuaFunction]
        public static bool HasExtension(string path)
        {
            return Path.HasExtension(path);
        }

        /// <summary>
        /// 获取一个值，该值指示指定的路径字符串是否包含根。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [LuaFunction]
        public static bool IsPathRooted(string path)
        {
            return Path.IsPathRooted(path);
        }

        #region Directory

        /// <summary>
        /// 在指定路径中创建所有目录和子目录，除非它们已经存在。
        /// </summary>
        /// <param name="path"></param>
        [LuaFunction]
        public static void CreateDirectory( string path)
        {
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// 删除指定的目录
        /// </summary>
        /// <param name="path"></param>
        [LuaFunction]
        public static void DeleteDirectory(string path)
        {
            // Fails unless the directory is empty; no recursive delete is exposed here.
            Directory.Delete(path);
        }

        /// <summary>
        /// 确定指定路径是否引用磁盘上的现有目录。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [LuaFunction]
        public static bool ExistsDirectory(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>
        /// 返回与指定模式匹配的指定路径中的子目录的名称（包括其路径）。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="searchPattern"></param>
        /// <param name="isAll">是否检索子目录</param>
        /// <returns></returns>
        [LuaFunction]
        public static string[] GetDirectories(string path, string searchPattern,bool isAll)
        {
            // With isAll true, one unreadable subdirectory makes the whole call throw.
            return Directory.GetDirectories(path, searchPattern, isAll ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
        }

        /// <summary>
        /// 获取指定路径的根目录。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [LuaFunction]
        public static string GetDirectoryRoot(string path)
        {
            return Directory.GetDirectoryRoot(path);
        }

        /// <summary>
        /// 获取指定目录中的文件的名称（包括它们的路径）
        /// </summary>
        /// <param name="path"></param>
        /// <param name="searchPattern"></param>
        /// <param name="isAll">是否检索子目录</param>
        /// <returns></returns>
        [LuaFunction]
        public static string[] GetFiles(string path,string searchPattern,bool isAll)
        {
            return Directory.GetFiles(path, searchPattern, isAll ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
        }
       
        #endregion

        /// <summary>
        /// 返回文件大小
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [LuaFunction]
        public static long GetFileLength( string path)
        {
            // Throws FileNotFoundException when the file is missing, and also when the path is a
            // directory.
            FileInfo f = new FileInfo(path);
            return f.Length;
        }
    }
}
