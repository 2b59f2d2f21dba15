/*
 * Computes a file's CRC-32 with SharpZipLib, reading the file in 4096-byte blocks so it is never
 * loaded whole.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Checksum;

namespace NcConfig.ConfigHelper
{
    /// <summary>
    /// 文件的CRC32校验码（与zip条目的Crc相同的算法）
    /// </summary>
    public static class FileToCRC32
    {
        public static long GetFileCRC32(string fileName)
        {
            var crc = new Crc32();
            using (var stream = File.OpenRead(fileName))
            {
                var buffer = new byte[4096];
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    // Only the count bytes actually read are added, since the last block is
                    // usually shorter than the buffer.
                    crc.Update(new System.ArraySegment<byte>(buffer, 0, count));
                }
            }
            return crc.Value;
        }
    }
}
