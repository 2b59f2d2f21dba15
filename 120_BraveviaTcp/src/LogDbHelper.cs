/*
 * Supplies the SQLite connection string and the file size for the log database, whose path comes
 * from CLogHelper.DbFilePath. DbFolder is the TcpLog folder under the application base directory.
 */
using System;
using System.Data.SQLite;
using System.IO;

namespace Bravevia.Tcp
{
    public class LogDbHelper
    {
        public static string DbFolder = AppDomain.CurrentDomain.BaseDirectory + @"TcpLog";
        public string DbPath
        {
            get
            {
                return CLogHelper.DbFilePath;
            }
        }

        public LogDbHelper(int chIndex = 0)
        {
        }

        public string DbConnStr
        {
            get
            {
                return @"Data Source=" + DbPath;
            }
        }

        public double DbSize
        {
            get
            {
                return GetDbSize();
            }
        }

        private double BytesOf1M = 1048576D;

        /// <summary>
        /// Returns the size in megabytes (bytes divided by 1048576), so 3145728 bytes gives 3. Any
        /// error, such as a missing file, gives -1.
        /// </summary>
        private double GetDbSize()
        {
            try
            {
                return new FileInfo(DbPath).Length / BytesOf1M;
            }
            catch
            {
                return -1;
            }
        }
    }
}
