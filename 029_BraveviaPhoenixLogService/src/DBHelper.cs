/*
 * Persists buffered log entries to a single SQLite file and rotates that file when it grows too
 * large. Initialize checks the file at startup and falls back to the .bak copy or a fresh table if
 * it cannot be read. AttachBuffer supplies the queue that Save drains in one transaction, and
 * Query reads rows back, flagging those at or below MaxID as history. When the file reaches
 * BackFileSize megabytes, or fails its integrity check at startup, SaveFile renames it with a
 * timestamp, recreates an empty database and copies the newest 1000 rows into it. It then checks
 * disk usage in the background and may raise DiskThresholdOverflowed. All members share one static
 * connection, reopened on demand by Open, and a reset event that lets Close and SetSaveForbid wait
 * for a Save in progress.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;

namespace Bravevia.Phoenix.LogService
{
    static class DBHelper
    {
        /// <summary>
        /// Row IDs of the first row written by Save in this process and of the most recent one;
        /// _firstId is set once, on the first successful Save.
        /// </summary>
        static long? _firstId;
        static long? _lastId;

        /// <summary>
        /// Limit in megabytes on the combined size of rotated .datsav files; CheckDiskThreshold
        /// compares it with the file count times BackFileSize.
        /// </summary>
        static uint diskThreshold = 1024;
        /// <summary>
        /// Size in megabytes at which SaveFile rotates the database, and the free-space floor used
        /// by CheckDiskWealth.
        /// </summary>
        static uint backFileSize = 50;
        /// <summary>
        /// Serializes Save so that two flushes never drain the buffer or write to the connection at
        /// the same time.
        /// </summary>
        static object locker = null;
        const int LogLimit = 1500;
        static LogQueue logBuffer;
        static SQLiteConnection connect;
        const string dbBackupExtension = ".bak";

        static string dbFullName;
        static string dbFileName;
        internal static string dbFolderName;
        /// <summary>
        /// Starts signaled; Save resets it for the duration of a flush so that Close and
        /// SetSaveForbid can block until the write finishes.
        /// </summary>
        static System.Threading.ManualResetEvent resetEvent = new System.Threading.ManualResetEvent(true);
        /// <summary>
        /// Rows whose ID is at or below this value are reported by Query as history; SaveFile
        /// renumbers it after copying rows into a new file.
        /// </summary>
        static int MaxID;
        static bool isForbidSaving = false;
        /// <summary>
        /// Set after a failed rotation so that repeated failures are written to the event log only
        /// once until a rotation succeeds.
        /// </summary>
        static bool isSaveFileError = false;

        /// <summary>
        /// Raised with a null sender and null args from a background task whenever
        /// CheckDiskOverflowed finds either disk condition true.
        /// </summary>
        internal static event EventHandler DiskThresholdOverflowed;
        static DBHelper()
        {
            locker = new object();
        }

        /// <summary>
        /// Runs a caller-supplied SELECT on the main database and maps each row to a LogItem. The
        /// result must include the Flag, Type, StateId, CreateTime, CreateTicks, Source, Text and
        /// ID columns. On any error it shows a message box and returns the items mapped before the
        /// failure, which may be an empty list.
        /// </summary>
        internal static List<LogItem> Query(string queryCMD, params SQLiteParameter[] parameters)
        {
            List<LogItem> resullt = new List<LogItem>();
            SQLiteDataAdapter da = null;
            DataSet ds = null;
            try
            {
                Open();

                using (var mCommand = connect.CreateCommand())
                {
                    mCommand.CommandText = queryCMD;
                    mCommand.Parameters.AddRange(parameters);
                    da = new SQLiteDataAdapter(mCommand);
                    ds = new DataSet();
                    da.Fill(ds, "Log");
                    foreach (DataRow row in ds.Tables["Log"].Rows)
                    {
                        LogItem item = new LogItem();
                        item.Flag = row["Flag"].ToString();
                        // Enum.Parse throws on a stored Type name that LogType does not define,
                        // which ends the mapping loop at that row.
                        item.Type = (LogType)Enum.Parse(typeof(LogType), row["Type"].ToString());
                        item.StateId = row["StateId"].ToString();
                        item.CreateTime = ((DateTime)row["CreateTime"]).ToString("yyyy-MM-dd HH:mm:ss");
                        long ticks;
                        // A NULL CreateTicks, as in rows written before the column was added,
                        // formats to an empty string, fails TryParse, and falls back to the ticks
                        // of CreateTime.
                        if (long.TryParse(string.Format("{0}", row["CreateTicks"]), out ticks))
                        {
                            item.CreateTicks = ticks;
                        }
                        else
                        {
                            item.CreateTicks = ((DateTime)row["CreateTime"]).Ticks;
                        }
                        item.Source = row["Source"].ToString();
                        item.Text = row["Text"].ToString();
                        int itemId = int.Parse(row["ID"].ToString());
                        // Example: after a session that began when the file already held 100 rows,
                        // MaxID is 100, so row 100 is marked history and row 101 is not.
                        item.IsHistory = itemId <= MaxID;
                        resullt.Add(item);
                    }

                }

            }
            catch (Exception e)
            {
                ErrorHandler.ShowMessage(e.Message + "Query()" + e.StackTrace);
            }
            finally
            {
                if (null != ds)
                    ds.Dispose();
                if (null != da)
                    da.Dispose();
            }
            return resullt;
        }



        /// <summary>
        /// Returns its argument unchanged; the values it wraps reach SQL only as command
        /// parameters.
        /// </summary>
        internal static string SqliteEscape(string keyWord)
        {
            return keyWord;
        }
        /// <summary>
        /// 把内存中的日志保存到数据库，
        /// 如果超过设定值，则转移到临时的文件中
        /// </summary>
        internal static void Save()
        {
            // The forbid flag is checked inside the lock, so once SetSaveForbid(true) has returned
            // from its wait, no later Save writes anything.
            lock (locker)
            {
                if (isForbidSaving)
                    return;

                try
                {
                    if (logBuffer.Count <= 0)
                        return;
                    // From here until the finally block sets the event again, Close and
                    // SetSaveForbid block on their WaitOne calls.
                    resetEvent.Reset();
                    // Rotates the file first if it has reached BackFileSize, so the new batch
                    // lands in the fresh database. SaveFile closes the connection, which Open
                    // reopens on the next line.
                    SaveFile();

                    Open();

                    using (var transaction = connect.BeginTransaction())
                    {
                        try
                        {
                            // The buffer is emptied before any insert runs, so on a rollback these
                            // items are not re-queued; the error is reported in the outer catch.
                            var logItems = logBuffer.DequeueAll();

                            using (SQLiteCommand mCommand = connect.CreateCommand())
                            {
                                if (logItems.Count <= 0)
                                    return;
                                mCommand.CommandText = "insert into Log(ID, Flag, Type, StateId, Source, Text, CreateTime,CreateTicks) values(NULL, @flag, @type, @stateid, @source, @text, @createtime,@createticks);";
                                for (int i = 0; i < logItems.Count; i++)
                                {
                                    LogItem item = logItems[i];
                                    mCommand.Parameters.AddWithValue("@flag", SqliteEscape(item.Flag));
                                    mCommand.Parameters.AddWithValue("@type", SqliteEscape(item.Type.ToString()));
                                    mCommand.Parameters.AddWithValue("@stateid", SqliteEscape(item.StateId));
                                    mCommand.Parameters.AddWithValue("@source", SqliteEscape(item.Source));
                                    mCommand.Parameters.AddWithValue("@text", SqliteEscape(item.Text));
                                    mCommand.Parameters.AddWithValue("@createtime", SqliteEscape(item.CreateTime));
                                    mCommand.Parameters.AddWithValue("@createticks", item.CreateTicks);
                                    mCommand.ExecuteNonQuery();
                                }

                            }
                            transaction.Commit();
                            if (!_firstId.HasValue)
                            {
                                // On the first flush, rows inserted in one transaction get
                                // consecutive IDs, so the first one is the last ID minus the count
                                // plus one. Example: 5 rows ending at ID 105 give _firstId 101 and
                                // MaxID 100, marking every pre-existing row as history.
                                _firstId = connect.LastInsertRowId - logItems.Count + 1;
                                MaxID = (int)(_firstId - 1);
                            }
                            _lastId = connect.LastInsertRowId;
                        }
                        catch (Exception)
                        {
                            transaction.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.WriteEventLog("Error", e.Message + "Save()" + e.StackTrace, e.Source);
                    ErrorHandler.ShowMessage();
                }
                finally
                {
                    resetEvent.Set();
                }

            }

        }

        /// <summary>
        /// Waits for any running Save, flushes what remains in the buffer, then closes the shared
        /// connection if it is open. Save and Close both read logBuffer, so AttachBuffer must have
        /// been called first.
        /// </summary>
        internal static void Close()
        {
            resetEvent.WaitOne();
            if (logBuffer.Count > 0)
                Save();
            if (null == connect)
                return;
            if (connect.State == System.Data.ConnectionState.Closed)
                return;
            connect.Close();
        }

        internal static void AttachBuffer(LogQueue buffer)
        {
            logBuffer = buffer;
        }

        /// <summary>
        /// Returns the number of rows in the main Log table, or 0 after showing a message box if
        /// the query fails.
        /// </summary>
        internal static int GetTotalCount()
        {
            try
            {
                Open();
                using (SQLiteCommand mCommand = connect.CreateCommand())
                {
                    string cmdText = "select count (*) as Count from Log";
                    mCommand.CommandText = cmdText;
                    using (var sdr = mCommand.ExecuteReader())
                    {
                        sdr.Read();
                        return sdr.GetInt32(0);
                    }
                }
            }
            catch (Exception e)
            {
                ErrorHandler.ShowMessage(e.Message + "GetTotalCount()" + e.StackTrace);
                return 0;
            }

        }

        const long CONVERTOMB = 1024 * 1024;

        /// <summary>
        /// Rotates the main database. With isCorrect true, it returns true without doing anything
        /// while the file is under BackFileSize MB. With isCorrect false, as after a failed
        /// integrity check, it always rotates and uses the .daterr extension instead of .datsav. It
        /// returns false if the file is missing or rotation fails.
        /// </summary>
        internal static bool SaveFile(bool isCorrect = true)
        {
            if (!File.Exists(dbFullName))
                return false;
            FileInfo info = new FileInfo(dbFullName);
            // Compares the size in KB with BackFileSize MB. Example: with the default 50, the file
            // rotates once it holds at least 51200 KB.
            if (info.Length / 1024 < 1024 * BackFileSize && isCorrect)
                return true;
            string dbfullNewName = dbFolderName + "/" +
                string.Format("Log-{0}.{1}", DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss"), isCorrect ? "datsav" : "daterr");


            SQLiteConnection backConnect = null;
            SQLiteDataAdapter da = null;
            DataSet logItemSet = null;

            try
            {
                // The shared connection is closed before the move because SQLite holds the file
                // open.
                if (connect.State != ConnectionState.Closed)
                    connect.Close();
                if (File.Exists(dbfullNewName))
                    File.Delete(dbfullNewName);

                File.Move(dbFullName, dbfullNewName);

                // CreateTable reopens the shared connection on the original path, which now gives
                // a new database with an empty Log table.
                if (!CreateTable())
                    return false;

                backConnect = new SQLiteConnection(string.Format("Data Source={0}", dbfullNewName));
                backConnect.Open();

                // The inner query picks the 1000 highest IDs and the outer one puts them back in
                // ascending order, so the new file keeps the original sequence starting from ID 1.
                var queryCMD = string.Format("select * from (select * from Log order by ID desc limit 1000) order by ID asc");

                using (var mCommand = backConnect.CreateCommand())
                {
                    mCommand.CommandText = queryCMD;
                    da = new SQLiteDataAdapter(mCommand);
                    logItemSet = new DataSet();
                    da.Fill(logItemSet, "Log");
                    using (var transaction = connect.BeginTransaction())
                    {
                        try
                        {
                            using (SQLiteCommand mCommand2 = connect.CreateCommand())
                            {
                                mCommand2.CommandText = "insert into Log(ID, Flag, Type, StateId, Source, Text, CreateTime,CreateTicks) values(NULL, @flag, @type, @stateid, @source, @text, @createtime,@createticks);";
                                foreach (DataRow item in logItemSet.Tables["Log"].Rows)
                                {
                                    mCommand2.Parameters.AddWithValue("@flag", SqliteEscape(item["Flag"].ToString()));
                                    mCommand2.Parameters.AddWithValue("@type", SqliteEscape(item["Type"].ToString()));
                                    mCommand2.Parameters.AddWithValue("@stateid", SqliteEscape(item["StateId"].ToString()));
                                    mCommand2.Parameters.AddWithValue("@source", SqliteEscape(item["Source"].ToString()));
                                    mCommand2.Parameters.AddWithValue("@text", SqliteEscape(item["Text"].ToString()));
                                    mCommand2.Parameters.AddWithValue("@createtime", SqliteEscape(Log.ToSqliteDateTimeString((DateTime)item["CreateTime"])));
                                    mCommand2.Parameters.AddWithValue("@createticks", item["CreateTicks"]);
                                    mCommand2.ExecuteNonQuery();

                                }
                            }
                            transaction.Commit();
                            // Copied rows are renumbered from 1, so MaxID is shifted by the first
                            // copied ID. Example: rows 1001 to 2000 copied with MaxID 1500 give
                            // distance 499, and MaxID becomes 500, which is where old row 1500 now
                            // sits. When distance is not positive, MaxID becomes 1.
                            if (MaxID > 0)
                            {
                                int firstID = int.Parse(logItemSet.Tables["Log"].Rows[0]["ID"].ToString());
                                int distance = MaxID - firstID;
                                if (distance > 0)
                                    MaxID = distance + 1;
                                else
                                    MaxID = 1;
                            }
                        }
                        catch (Exception)
                        {
                            transaction.Rollback();
                            throw;
                        }
                    }
                }

                connect.Close();
                isSaveFileError = false;
                return true;
            }
            catch (Exception e)
            {
                // Only the first failure in a row is logged. The message box appears only for a
                // forced rotation, since Save shows its own message on error.
                if (!isSaveFileError)
                {
                    isSaveFileError = true;
                    Log.WriteEventLog("Error", e.Message + "SaveFile()" + e.StackTrace, e.StackTrace);
                    if (!isCorrect)
                        ErrorHandler.ShowMessage();
                }
                return false;
            }
            finally
            {
                if (null != backConnect)
                    backConnect.Dispose();
                if (null != logItemSet)
                    logItemSet.Dispose();
                if (null != da)
                    da.Dispose();
                // Runs in the finally block, so the disk check starts after every rotation attempt
                // that gets past the early returns above, whether it succeeds or fails.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    CheckDiskOverflowed();
                });

            }
        }

        /// <summary>
        /// 备份日志信息
        /// </summary>
        internal static bool BackupFile()
        {
            string fileName = dbFullName + dbBackupExtension;

            SQLiteConnection backConnect = null;
            SQLiteCommand mCommand1 = null;
            SQLiteCommand mCommand2 = null;
            SQLiteTransaction mTransaction = null;

            SQLiteDataAdapter da = null;
            DataSet logItemSet = null;
            try
            {
                string connectstring = string.Format("Data Source={0}", fileName);
                // Adds the column only if the .bak file already has a Log table; the CREATE TABLE
                // below covers a new file.
                CheckAndAddColumn(connectstring, "Log", "CreateTicks", "INTEGER");
                backConnect = new SQLiteConnection(connectstring);
                backConnect.Open();
                mCommand1 = backConnect.CreateCommand();
                string cmdText = "create table if Not exists Log(ID INTEGER PRIMARY KEY, Flag text, Type text, StateId text, Source text, Text text, CreateTime datetime, CreateTicks INTEGER)";
                mCommand1.CommandText = cmdText;
                mCommand1.ExecuteNonQuery();
                mCommand1.CommandText = "delete from Log";
                mCommand1.ExecuteNonQuery();

                Open();
                string queryCMD = string.Format("select * from (select * from Log order by ID desc limit 1000) order by ID asc");
                mCommand2 = connect.CreateCommand();
                mCommand2.CommandText = queryCMD;
                da = new SQLiteDataAdapter(mCommand2);
                logItemSet = new DataSet();
                da.Fill(logItemSet, "Log");
                mTransaction = backConnect.BeginTransaction();

                mCommand1.CommandText = "insert into Log(ID, Flag, Type, StateId, Source, Text, CreateTime, CreateTicks) values(NULL, @flag, @type, @stateid, @source, @text, @createtime,@createticks);";

                foreach (DataRow item in logItemSet.Tables["Log"].Rows)
                {
                    mCommand1.Parameters.AddWithValue("@flag", SqliteEscape(item["Flag"].ToString()));
                    mCommand1.Parameters.AddWithValue("@type", SqliteEscape(item["Type"].ToString()));
                    mCommand1.Parameters.AddWithValue("@stateid", SqliteEscape(item["StateId"].ToString()));
                    mCommand1.Parameters.AddWithValue("@source", SqliteEscape(item["Source"].ToString()));
                    mCommand1.Parameters.AddWithValue("@text", SqliteEscape(item["Text"].ToString()));
                    mCommand1.Parameters.AddWithValue("@createtime", SqliteEscape(Log.ToSqliteDateTimeString((DateTime)item["CreateTime"])));
                    // Rows without a CreateTicks column are stored with NULL, which Query later
                    // replaces with the ticks of CreateTime.
                    mCommand1.Parameters.AddWithValue("@createticks", logItemSet.Tables["Log"].Columns.Contains("CreateTicks") ? item["CreateTicks"] : null);
                    mCommand1.ExecuteNonQuery();
                }
                mTransaction.Commit();
            }
            catch (Exception)
            {
                if (mTransaction != null)
                    mTransaction.Rollback();
                throw;
            }
            finally
            {
                if (null != logItemSet)
                    logItemSet.Dispose();
                if (null != da)
                    da.Dispose();
                if (backConnect != null) backConnect.Dispose();
                if (mCommand1 != null) mCommand1.Dispose();
                if (mCommand2 != null) mCommand2.Dispose();
                if (mTransaction != null) mTransaction.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Wraps a name in double quotes and doubles any quote inside it, so a"b becomes "a""b";
        /// null becomes an empty quoted name.
        /// </summary>
        static string QuoteIdentifier(string name)
        {
            return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Adds columnName with the given type to tableName when the table exists but has no column
        /// of that exact name; it does nothing if the table is absent. It uses its own connection,
        /// so it works whether or not the shared connection is open.
        /// </summary>
        internal static void CheckAndAddColumn(string connectionString, string tableName, string columnName, string columnType)
        {
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                using (var tableQuery = new SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table' AND name=@name", connection))
                {
                    tableQuery.Parameters.AddWithValue("@name", tableName);
                    using (var reader = tableQuery.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            using (var pragmaQuery = new SQLiteCommand("PRAGMA table_info(" + QuoteIdentifier(tableName) + ")", connection))
                            using (var pragmaReader = pragmaQuery.ExecuteReader())
                            {
                                bool columnExists = false;
                                while (pragmaReader.Read())
                                {
                                    if (pragmaReader.GetString(1) == columnName)
                                    {
                                        columnExists = true;
                                        break;
                                    }
                                }
                                if (!columnExists)
                                {
                                    using (var addColumnQuery = new SQLiteCommand("ALTER TABLE " + QuoteIdentifier(tableName) + " ADD COLUMN " + QuoteIdentifier(columnName) + " " + columnType, connection))
                                    {
                                        addColumnQuery.ExecuteNonQuery();
                                        Console.WriteLine("Column " + columnName + " added to table " + tableName + ".");
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 初始化数据
        /// 打开或者新建数据库文件
        /// 如果不存在该文件，则新建
        /// 如果文件存在，
        /// 尝试连接数据文件，并读取第一条数据，如果能够正确连接，则备份并转移文件
        /// 如果数据无法读取，则尝试读取备份文件并覆盖，否则重新创建数据库文件
        /// </summary>
        internal static bool Initialize(string path)
        {
            try
            {
                dbFolderName = Path.GetDirectoryName(Path.GetFullPath(path));
                if (!Directory.Exists(dbFolderName))
                    Directory.CreateDirectory(dbFolderName);
                dbFileName = Path.GetFileName(path);
                dbFullName = Path.GetFullPath(path);
                if (!File.Exists(dbFullName))
                {
                    return CreateTable();
                }

                if (TryConnect(dbFullName))
                    return BackupFile() && SaveFile(CheckFile());

                string fileName = dbFullName + dbBackupExtension;
                if (!File.Exists(fileName))
                {
                    File.Delete(dbFullName);
                    return CreateTable();
                }

                // The main file is unreadable, so a readable backup replaces it wholesale; if
                // neither file can be read, both are deleted and an empty table is created.
                if (TryConnect(fileName))
                {
                    File.Delete(dbFullName);
                    File.Copy(fileName, dbFullName);
                    return true;
                }

                File.Delete(dbFullName);
                File.Delete(fileName);
                return CreateTable();
            }
            catch (Exception e)
            {
                Log.WriteEventLog("Error", e.Message + "Initialize()" + e.StackTrace, e.Source);
                ErrorHandler.ShowMessage();
                return false;
            }
        }

        /// <summary>
        /// Treats a file as usable only if it opens and a count over its Log table runs, so a file
        /// without that table also fails. The connection it opens is its own and is disposed, and
        /// the shared one is not touched.
        /// </summary>
        static bool TryConnect(string path)
        {
            try
            {
                using (SQLiteConnection connect = new SQLiteConnection(string.Format("Data Source={0}", path)))
                {
                    connect.Open();
                    using (SQLiteCommand mCommand = connect.CreateCommand())
                    {
                        string cmdText = "select count (*) as Count from Log";
                        mCommand.CommandText = cmdText;
                        using (var sdr = mCommand.ExecuteReader())
                        {
                            sdr.Read();
                            return true;
                        }
                    }
                }

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Every call first makes sure the main file has the CreateTicks column, then creates the
        /// shared connection on first use and reopens it if it was closed. The connection string is
        /// captured once, so dbFullName must be set by Initialize beforehand.
        /// </summary>
        static void Open()
        {
            string connectstring = string.Format("Data Source={0}", dbFullName);
            CheckAndAddColumn(connectstring, "Log", "CreateTicks", "INTEGER");
            if (connect == null)
                connect = new SQLiteConnection(connectstring);
            if (connect.State != System.Data.ConnectionState.Open)
                connect.Open();

        }

        /// <summary>
        /// Opens the shared connection and creates the Log table if it is absent. On failure it
        /// reports through the event log and a message box and returns false.
        /// </summary>
        static bool CreateTable()
        {
            try
            {
                Open();
                using (SQLiteCommand mCommand = connect.CreateCommand())
                {
                    string cmdText = "create table if Not exists Log(ID INTEGER PRIMARY KEY, Flag text, Type text, StateId text, Source text, Text text, CreateTime datetime, CreateTicks INTEGER)";

                    mCommand.CommandText = cmdText;
                    mCommand.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception e)
            {
                Log.WriteEventLog("Error", e.Message + "CreateTable()" + e.StackTrace, e.Source);
                ErrorHandler.ShowMessage();
                return false;
            }
        }

        /// <summary>
        /// Marks every row written so far in this session as history for later Query calls; it does
        /// nothing before the first successful Save.
        /// </summary>
        public static void SetMaxId()
        {
            if (null != _lastId)
                MaxID = (int)_lastId;
        }


        internal static bool CheckFile()
        {
            string result = string.Empty;
            try
            {
                Open();

                using (SQLiteCommand mCommand = connect.CreateCommand())
                {
                    string cmdText = "pragma integrity_check";
                    mCommand.CommandText = cmdText;
                    using (var sdr = mCommand.ExecuteReader())
                    {
                        sdr.Read();
                        result = sdr.GetString(0);
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteEventLog("Error", e.Message + "CheckFile()" + e.StackTrace, e.Source);
                ErrorHandler.ShowMessage();
            }
            return result == "ok";
        }

        internal static uint DiskThreshold
        {
            get { return diskThreshold; }
            // Clamped so it is never below backFileSize. Example: setting 30 while BackFileSize is
            // 50 stores 50. Setting BackFileSize later does not re-clamp this value.
            set
            {

                if (value < backFileSize)
                    diskThreshold = backFileSize;
                else
                    diskThreshold = value;
            }
        }

        internal static uint BackFileSize
        {
            get { return backFileSize; }
            set
            {
                // For a uint only 0 reaches this branch, which restores the default of 50.
                if (value <= 0)
                    backFileSize = 50;
                else
                    backFileSize = value;
            }
        }


        /// <summary>
        /// Sets the flag and then blocks until any Save already in progress has finished, so the
        /// caller can rely on no write being under way when this returns.
        /// </summary>
        public static void SetSaveForbid(bool isForbid)
        {
            isForbidSaving = isForbid;
            resetEvent.WaitOne();

        }
        internal static void CheckDiskOverflowed()
        {
            if (CheckDiskThreshold() || CheckDiskWealth())
            {
                if (DiskThresholdOverflowed != null)
                    DiskThresholdOverflowed(null, null);
            }
        }

        /// <summary>
        /// Treats each .datsav file as BackFileSize MB. Example: with threshold 1024 and size 50,
        /// 21 files (1050) trigger the event and 20 files (1000) do not. Files with the .daterr
        /// extension are not counted.
        /// </summary>
        internal static bool CheckDiskThreshold()
        {
            var files = Directory.GetFiles(dbFolderName, "*.datsav", SearchOption.TopDirectoryOnly);
            if (null == files || files.Length == 0)
                return false;
            return DiskThreshold <= files.Length * BackFileSize;
        }


        /// <summary>
        /// True when free space on the log folder's drive, in whole MB, is at or below
        /// BackFileSize, since a further rotation could not then fit.
        /// </summary>
        internal static bool CheckDiskWealth()
        {
            DriveInfo rtInfo = new DriveInfo(dbFolderName);
            return rtInfo.AvailableFreeSpace / CONVERTOMB <= BackFileSize;
        }
    }
}
