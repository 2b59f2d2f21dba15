/*
 * Maps a file path's extension to the short, dot-free format key the preview engine uses.
 * GetExtension passes the dotted extension to GetNcexEx, which lowercases it and folds any "ncex"
 * plus one letter into a single wildcard token, then switches on that token. IsNcexEx applies the
 * same one-letter test to extensions given without a dot.
 */
namespace ProgramPreviewEngine
{
    using System;
    using System.IO;
    using System.Text.RegularExpressions;
    using Bravevia.Phoenix.Localization;
    using Bravevia.Phoenix.LogService;

    /// <summary>
    /// 文件后缀扩展名管理器类
    /// </summary>
    internal static class ExtensionManager
    {
        /// <summary>
        /// 获取文件扩展名
        /// </summary>
        /// <param name="filepath">文件名</param>
        /// <returns>扩展名</returns>
        internal static string GetExtension(string filepath)
        {
            var extension = Path.GetExtension(filepath);
            // A path with no extension, such as "O1001", is treated as NC code and yields "nc".
            if (extension == string.Empty)
            {
                extension = "nc";
            }
            else
            {
                var extensionEx = ExtensionManager.GetNcexEx(extension);
                switch (extensionEx)
                {
                    case ".nce":
                        // The .nce format is rejected: an error is logged and an empty string is
                        // returned instead of a key.
                        Log.Error(Localizer.LS("Channel.NotSupportFileFormatNce", "Nce文件格式不再支持！"), null);
                        extension = string.Empty;
                        break;
                    case ".plt":
                        extension = "plt";
                        break;
                    case ".eng":
                        extension = "eng";
                        break;
                    case ".dxf":
                        extension = "dxf";
                        break;
                    case ".ncex":
                        extension = "ncex";
                        break;
                    case ".ncex*":
                        // Strips the dot from the original, not lowercased, extension, so
                        // "Part.NCEXB" yields "NCEXB".
                        extension = extension.Replace(".", string.Empty);
                        break;
                    case ".stp":
                        extension = "stp";
                        break;
                    case ".mc":
                        extension = "lua";
                        break;
                    default:
                        // Any unlisted extension, such as ".txt", falls back to "nc".
                        extension = "nc";
                        break;
                }
            }

            return extension;
        }

        /// <summary>
        /// 获取Ncex扩展文件后缀
        /// </summary>
        /// <param name="extension">后缀名</param>
        /// <returns>后缀名</returns>
        internal static string GetNcexEx(string extension)
        {
            string extensionLower = extension?.ToLower();
            // Lowercasing first makes matching case-insensitive. Exactly one letter must follow
            // "ncex", so ".ncexb" becomes ".ncex*", while ".ncex" and ".ncexab" come back merely
            // lowercased.
            if (Regex.IsMatch(extensionLower, @"^.ncex[a-z]$"))
            {
                return ".ncex*";
            }

            if (Regex.IsMatch(extensionLower, @"^ncex[a-z]$"))
            {
                return "ncex*";
            }

            return extensionLower;
        }

        /// <summary>
        /// 是否为Ncex扩展文件名
        /// </summary>
        /// <param name="extension">扩展名</param>
        /// <returns>true/false</returns>
        internal static bool IsNcexEx(string extension)
        {
            // The input must be "ncex" plus exactly one letter, with no dot: "NCEXA" is true,
            // while "ncex" is false.
            if (Regex.IsMatch(extension?.ToLower(), @"^ncex[a-z]$"))
            {
                return true;
            }

            return false;
        }
    }
}
