/*
 * Reads and writes the TcpLog table in a SQLite log database whose connection string comes from
 * LogDbHelper. The constructor creates the log folder and, when the database file already exists,
 * the table, so both steps run before any query. Each method opens its own connection through
 * GetConnection and disposes of it on return, so no connection is shared between calls. Load
 * returns rows as LogData items in ascending ID order, filtered to a day-granular time window
 * built with the DateTimeHelper formats. Clearing old data is handed to CLogHelper.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Controls;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Tcp
{
    public class LogDataHelper
    {
        private const string WORKSHEET_NAME = "data";
        /// <summary>
        /// chIndex is only passed on to the LogDbHelper constructor.
        /// </summary>
        public LogDataHelper(int chIndex = 0)
        {
            DbHelperInstance = new LogDbHelper(chIndex);
            IniDb();
        }

        /// <summary>
        /// This is public, so it can be run again. Both steps can repeat because the folder is only
        /// created when it is missing and the table uses create if not exists.
        /// </summary>
        public void IniDb()
        {
            IniDbFolder();
            IniDbStructure();
        }

        public LogDbHelper DbHelperInstance { get; private set; }

        public bool Insert(LogData task)
        {
            // Failures while opening the connection happen outside the try below, so they reach
            // the caller instead of returning false.
            using (SQLiteConnection conn = GetConnection(DbHelperInstance.DbConnStr))
            {
                using (SQLiteCommand cmd = conn.CreateCommand())
                {
                    // Passing NULL for the integer primary key autoincrement column makes SQLite
                    // assign the next ID.
                    cmd.CommandText = @"insert into TcpLog(ID, CreateTime, Flag, Text) values(NULL, @CreateTime, @Flag, @Text)";
                    var addPara = cmd.Parameters;
                    // The stored time is always the moment of insertion; task.CreateTime and
                    // task.ID are not used.
                    addPara.AddWithValue("@CreateTime", DateTime.Now);
                    addPara.AddWithValue("@Flag", task.Flag);
                    addPara.AddWithValue("@Text", task.Text);
                    try
                    {
                        // Returns true only when exactly one row was written. Command errors are
                        // logged as a warning and return false.
                        return cmd.ExecuteNonQuery() == 1;
                    }
                    catch (Exception ex)
                    {
                        Log.Warning("Bravevia.Tcp_LogHelper_WriteLog" + ex.Message);
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// 按列显示顺序获取可见列集
        /// </summary>
        private DataGridColumn[] GetSortedVisibleColumns(DataGrid grid)
        {
            return (from c in grid.Columns
                    where c.Visibility == System.Windows.Visibility.Visible
                    orderby c.DisplayIndex
                    select c).ToArray();
        }

        /// <summary>
        /// Maps the SortMemberPath of each visible column, in display order, to the public property
        /// of type with that name. A duplicate path keeps its first entry, and a path with no such
        /// property is skipped. Any exception for a column, such as one caused by a null path,
        /// skips only that column.
        /// </summary>
        private Dictionary<string, PropertyInfo> GetPropertyDic(DataGrid grid, Type type)
        {
            Dictionary<string, PropertyInfo> dic = new Dictionary<string, PropertyInfo>();
            foreach (var column in GetSortedVisibleColumns(grid))
            {
                try
                {
                    if (!dic.ContainsKey(column.SortMemberPath))
                    {
                        var property = type.GetProperty(column.SortMemberPath);
                        if (property == null)
                        {
                            continue;
                        }
                        dic.Add(column.SortMemberPath, property);
                    }
                }
                catch (Exception)
                {
                }
            }
            return dic;
        }


        public int ClearData(DateTime date)
        {
            // CLogHelper performs the deletion, and its return value is passed through unchanged.
            return CLogHelper.InsTance.ClearLogData(date);
        }

        public ObservableCollection<LogData> Load(string name, DateTime start, DateTime end)
        {
            string queryStr = "";
            using (SQLiteConnection conn = GetConnection(DbHelperInstance.DbConnStr))
            {
                using (SQLiteCommand cmd = conn.CreateCommand())
                {
                    // Both ends of the window are exclusive, and CreateTime is compared with the
                    // strings below. The start becomes its day at 00:00:01 and the end becomes its
                    // day at 23:59:59, so the clock part of both arguments is dropped. For
                    // example, an end time of 14:30 is widened to 23:59:59 of that day.
                    cmd.CommandText = @"select ID, CreateTime, Flag, Text from TcpLog where 1=1 " + queryStr + " and CreateTime > @Start and CreateTime < @End" + " order by ID asc";
                    cmd.Parameters.AddWithValue("@Start", GetFormattedDateTimeString(start, true));
                    cmd.Parameters.AddWithValue("@End", GetFormattedDateTimeString(end, false));
                    SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
                    DataSet ds = new DataSet();
                    // The single result set goes into ds.Tables[0], which Task2Para converts.
                    adapter.Fill(ds);
                    return Task2Para(ds);
                }
            }
        }

        public int GetDbCount()
        {
            int result = 0;
            using (SQLiteConnection conn = GetConnection(DbHelperInstance.DbConnStr))
            {
                using (SQLiteCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "select count(*) from TcpLog";
                    // count(*) always returns one row, so the scalar is present and is narrowed to
                    // int here.
                    result = Convert.ToInt32(cmd.ExecuteScalar());
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the year of the earliest CreateTime. It falls back to the current year when the
        /// table is empty, when the value is NULL, or when any step throws.
        /// </summary>
        internal int GetDbFirstYear()
        {
            int result = DateTime.Now.Year;
            try
            {
                using (SQLiteConnection conn = GetConnection(DbHelperInstance.DbConnStr))
                {
                    using (SQLiteCommand cmd = conn.CreateCommand())
                    {
                        // Selects rows that have no earlier CreateTime, which is the minimum. If
                        // several rows tie, ExecuteScalar takes the first column of the first row.
                        cmd.CommandText = "select CreateTime from TcpLog a where not exists(select 1 from TcpLog where CreateTime < a.CreateTime)";
                        object first = cmd.ExecuteScalar();
                        if (first != null && first != DBNull.Value)
                        {
                            result = Convert.ToDateTime(first).Year;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// Builds a LIKE filter for fieldName and doubles any single quotes in condition. For
        /// example, field Text with condition ab'c gives: and Text like '%ab''c%'. A null or empty
        /// condition gives an empty string, so the result can always be appended.
        /// </summary>
        private string GenerateNullQuery(string fieldName, string condition)
        {
            if (!string.IsNullOrEmpty(condition))
            {
                return "and " + fieldName + " like '%" + condition.Replace("'", "''") + "%'";
            }
            else
            {
                return string.Empty;
            }
        }

        private void IniDbStructure()
        {
            // The table is only created when the database file already exists. Otherwise the
            // method returns without touching the database.
            if (!File.Exists(CLogHelper.DbFilePath))
            {
                return;
            }
            using (SQLiteConnection conn = GetConnection(DbHelperInstance.DbConnStr))
            {
                using (SQLiteCommand cmd = conn.CreateCommand())
                {
                    // Because of "if not exists", running this on every start is harmless once the
                    // table is present.
                    StringBuilder sb = new StringBuilder(@"create table if not exists TcpLog(");
                    sb.Append("ID integer primary key autoincrement");
                    sb.Append(" ,CreateTime datetime");
                    sb.Append(" ,Flag nvarchar(8)");
                    sb.Append(" ,Text nvarchar(999)");
                    sb.Append(")");
                    cmd.CommandText = sb.ToString();
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Runs str as a single command text. Any failure is swallowed, so the caller cannot tell
        /// whether it ran.
        /// </summary>
        public void InsertDatRow(string str)
        {
            using (SQLiteConnection conn = GetConnection(DbHelperInstance.DbConnStr))
            {
                using (SQLiteCommand cmd = conn.CreateCommand())
                {
                    try
                    {
                        cmd.CommandText = str;
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception)
                    {

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a connection that is already open. The caller owns it and disposes of it through
        /// using.
        /// </summary>
        private SQLiteConnection GetConnection(string dbConnStr)
        {
            SQLiteConnection conn = new SQLiteConnection(dbConnStr);
            conn.Open();
            return conn;
        }

        /// <summary>
        /// Creates LogDbHelper.DbFolder when it is missing. CreateDirectory also creates any
        /// missing parent folders.
        /// </summary>
        private void IniDbFolder()
        {
            if (Directory.Exists(LogDbHelper.DbFolder))
            {
                return;
            }
            Directory.CreateDirectory(LogDbHelper.DbFolder);
        }

        private ObservableCollection<LogData> Task2Para(DataSet dataSet)
        {
            // Reads columns by position (0 ID, 1 CreateTime, 2 Flag, 3 Text), which must match the
            // select list in Load.
            DataTable dt = dataSet.Tables[0];
            ObservableCollection<LogData> result = new ObservableCollection<LogData>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];
                LogData data = new LogData();
                data.ID = Convert.ToInt32(row[0]);
                // A null or unparsable time becomes default(DateTime) instead of throwing.
                data.CreateTime = Convert2DateTime(row[1]);
                // A DBNull value becomes an empty string through ToString.
                data.Flag = row[2].ToString();
                data.Text = row[3].ToString();
                result.Add(data);
            }
            return result;
        }

        /// <summary>
        /// Parses the value's text with the current culture. Null or unparsable input gives
        /// default(DateTime).
        /// </summary>
        private DateTime Convert2DateTime(object d)
        {
            DateTime result;
            if (d != null && DateTime.TryParse(d.ToString(), out result))
            {
                return result;
            }
            else
            {
                return default(DateTime);
            }
        }

        /// <summary>
        /// Null or unparsable text, including numbers outside the int range, gives 0.
        /// </summary>
        private int Convert2Int(object d)
        {
            int result;
            if (d != null && int.TryParse(d.ToString(), out result))
            {
                return result;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Null or unparsable text gives 0.
        /// </summary>
        private double Convert2Double(object d)
        {
            double result;
            if (d != null && double.TryParse(d.ToString(), out result))
            {
                return result;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// When min is true this returns the day's start stamp (00:00:01); otherwise it returns the
        /// end stamp (23:59:59). The time part of dateTime is discarded either way.
        /// </summary>
        private string GetFormattedDateTimeString(DateTime dateTime, bool min)
        {
            if (min)
            {
                return dateTime.ToDayMinString();
            }
            else
            {
                return dateTime.ToDayMaxString();
            }
        }
    }
}
