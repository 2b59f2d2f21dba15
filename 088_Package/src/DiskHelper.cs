/*
 * Picks a local fixed or removable drive other than the one a path lives on, falling back to the
 * first such drive; it returns null when the path has no root or that root does not exist.
 */
using System;
using System.IO;
using System.Linq;

namespace Package
{
    public static class DiskHelper
    {
        /// <summary>
        /// 返回path所在磁盘之后的下一个本地硬盘或移动盘
        /// 找不到时返回第一个本地硬盘或移动盘
        /// </summary>
        public static DriveInfo GetNextHardDiskDriver(string path)
        {
            var pathRoot = Path.GetPathRoot(path);
            DriveInfo diskInfo = null;
            if (!string.IsNullOrEmpty(pathRoot) && Directory.Exists(pathRoot))
            {
                DriveInfo[] drives = DriveInfo.GetDrives();
                // Kept as the fallback for when the path's drive is the last fixed or removable
                // one or is not found at all.
                var firstDriver = drives.FirstOrDefault(d => d.DriveType == DriveType.Fixed || d.DriveType == DriveType.Removable);
                bool isFounded = false;
                for (int i = 0; i < drives.Length; i++)
                {
                    var driver = drives[i];
                    if (driver.DriveType == DriveType.Fixed || driver.DriveType == DriveType.Removable)
                    {
                        // The drive after the match is taken, skipping other types; with C: fixed,
                        // D: optical and E: fixed, a path on C: gives E: and a path on E: gives
                        // C:.
                        if (isFounded)
                        {
                            diskInfo = driver;
                            break;
                        }
                        // Name is in the form "C:\", the same shape GetPathRoot returns for a full
                        // path.
                        if (driver.Name.Equals(pathRoot, StringComparison.OrdinalIgnoreCase))
                            isFounded = true;
                    }
                }

                if (diskInfo == null)
                    diskInfo = firstDriver;
            }

            return diskInfo;
        }
    }
}
