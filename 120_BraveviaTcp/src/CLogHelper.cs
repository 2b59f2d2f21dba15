using System;
using System.Data.SQLite;
using System.IO;

namespace Bravevia.Tcp
{
    /// <summary>
    /// The TCP communication log: while SaveLog is on, each entry is a row of the TcpLog table in
    /// &lt;BaseDir&gt;TcpLog\TcpLog.db, which the TCP log page (038) shows and clears.
    /// </summary>
    public class CLogHelper
    {
        private readonly object locker = new object();
        private LogDataHelper helper;

        public static CLogHelper InsTance { get; } = new CLogHelper();

        public static string DbFilePath => Path.Combine(LogDbHelper.DbFolder, "TcpLog.db");

        public bool SaveLog { get; set; }

        public void WriteLog(string text, string flag = "Info")
        {
            if (!SaveLog)
                return;
            try
            {
                lock (locker)
                {
                    if (helper == null)
                        IniDbStructure();
                    helper.Insert(new LogData { Flag = flag, Text = text });
                }
            }
            catch (Exception)
            {
                // The log must not break the communication it records.
            }
        }

        /// <summary>Creates the database file and its TcpLog table where they are missing.</summary>
        public void IniDbStructure()
        {
            lock (locker)
            {
                Directory.CreateDirectory(LogDbHelper.DbFolder);
                if (!File.Exists(DbFilePath))
                    SQLiteConnection.CreateFile(DbFilePath);
                helper = new LogDataHelper(0);
            }
        }

        /// <summary>Deletes the entries written before date and returns how many they were.</summary>
        public int ClearLogData(DateTime date)
        {
            lock (locker)
            {
                if (!File.Exists(DbFilePath))
                    return 0;
                using (var conn = new SQLiteConnection(new LogDbHelper().DbConnStr))
                {
                    conn.Open();
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "delete from TcpLog where CreateTime < @Date";
                        cmd.Parameters.AddWithValue("@Date", date.ToFormatDateTimeString());
                        return cmd.ExecuteNonQuery();
                    }
                }
            }
        }
    }
}
