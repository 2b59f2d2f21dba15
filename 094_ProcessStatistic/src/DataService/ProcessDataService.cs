/*
 * Keeps the finished jobs of one channel in an SQLite file and reads them back for the job list,
 * the chart, the first-year lookup and the purge. The constructor fixes the file path and creates
 * the Process table. After that, each operation opens its own connection through Execute
 * (statements that change rows) or Read (each result row goes to a callback), so no connection is
 * kept between calls. Times are stored as TimeFormat text, and the SQL compares that text or takes
 * its minimum as if it were time.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;

namespace ProcessStatistic.DataService
{
    /// <summary>Stores finished jobs.</summary>
    public interface IDataService
    {
        void Insert(ProcessPara para);
    }

    /// <summary>
    /// The job records of one channel: an SQLite file "ProcessData&lt;channel&gt;.db" in RunDateModel.DbFolder, table
    /// Process (times as "yyyy-MM-dd HH:mm:ss" text, status "1" normal end, "0" abnormal, or a state text).
    /// </summary>
    public class ProcessDataService : IDataService
    {
        /// <summary>
        /// Used both to write times and to parse them back in ToTime. Its zero-padded,
        /// largest-first fields make text order match time order, and the endtime comparisons in
        /// SQL depend on that.
        /// </summary>
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";
        private const string Columns = "barcode, status, name, filepath, color, platetype, length, width, thickness, unitprice, starttime, endtime, channelindex";
        private readonly string connectionString;

        /// <summary>
        /// Each channel number gets its own file. CREATE TABLE IF NOT EXISTS leaves an existing
        /// table and its rows as they are.
        /// </summary>
        public ProcessDataService(int ch)
        {
            Directory.CreateDirectory(RunDateModel.DbFolder);
            DbPath = Path.Combine(RunDateModel.DbFolder, "ProcessData" + ch + ".db");
            connectionString = new SQLiteConnectionStringBuilder { DataSource = DbPath }.ConnectionString;
            Execute("CREATE TABLE IF NOT EXISTS Process (id INTEGER PRIMARY KEY AUTOINCREMENT, barcode TEXT, status TEXT, name TEXT, filepath TEXT, color TEXT, platetype TEXT, " +
                "length REAL, width REAL, thickness REAL, unitprice REAL, starttime TEXT, endtime TEXT, channelindex INTEGER)");
        }

        public string DbPath { get; }

        /// <summary>Size of the database file in MB.</summary>
        public double DbSize
        {
            // A missing file counts as 0. For example, a 5242880-byte file gives 5242880 / 1024 /
            // 1024 = 5.0.
            get { return File.Exists(DbPath) ? new FileInfo(DbPath).Length / 1024.0 / 1024.0 : 0; }
        }

        public void Insert(ProcessPara para)
        {
            // Values are bound as parameters. The two times are stored as TimeFormat text so that
            // Query and Clear can compare them.
            Execute("INSERT INTO Process (" + Columns + ") VALUES (@barcode, @status, @name, @filepath, @color, @platetype, @length, @width, @thickness, @unitprice, @starttime, @endtime, @channelindex)",
                new SQLiteParameter("@barcode", para.BarCode), new SQLiteParameter("@status", para.Status), new SQLiteParameter("@name", para.Name),
                new SQLiteParameter("@filepath", para.FilePath), new SQLiteParameter("@color", para.Color), new SQLiteParameter("@platetype", para.PlateType),
                new SQLiteParameter("@length", para.Length), new SQLiteParameter("@width", para.Width), new SQLiteParameter("@thickness", para.Thickness),
                new SQLiteParameter("@unitprice", para.UnitPrice), new SQLiteParameter("@starttime", para.StartTime.ToString(TimeFormat)),
                new SQLiteParameter("@endtime", para.EndTime.ToString(TimeFormat)), new SQLiteParameter("@channelindex", para.ChannelIndex));
        }

        /// <summary>
        /// Jobs that ended from start through the whole end day, ordered by start time, filtered by bar code and name (contained, when given) and
        /// by conditions, an "and ..." clause on the columns (as QueryPage builds it).
        /// </summary>
        public ProcessPara[] Query(string barCode, string name, DateTime start, DateTime end, string conditions)
        {
            var result = new List<ProcessPara>();
            // conditions is appended as it stands after the LIKE filters, so it must be empty or
            // begin with "and". An empty bar code or name gives the pattern "%%", which matches
            // any non-null text.
            string sql = "SELECT id, " + Columns + " FROM Process WHERE endtime >= @start AND endtime < @end AND barcode LIKE @barcode AND name LIKE @name " + conditions + " ORDER BY starttime";
            // The upper bound is midnight after the day of end, so that whole day is included: an
            // end of 14:00 on day D becomes D+1 00:00:00. On the last day a DateTime can hold,
            // AddDays(1) would overflow, so the text "9999" is used instead.
            Read(sql, r =>
            {
                // NULL text columns become empty strings. Numbers and times are converted without
                // that fallback.
                var para = new ProcessPara
                {
                    ID = Convert.ToInt32(r["id"]), BarCode = r["barcode"] as string ?? "", Status = r["status"] as string ?? "", Name = r["name"] as string ?? "",
                    FilePath = r["filepath"] as string ?? "", Color = r["color"] as string ?? "", PlateType = r["platetype"] as string ?? "",
                    Length = Convert.ToDouble(r["length"]), Width = Convert.ToDouble(r["width"]), Thickness = Convert.ToDouble(r["thickness"]),
                    UnitPrice = Convert.ToDouble(r["unitprice"]), StartTime = ToTime(r["starttime"]), EndTime = ToTime(r["endtime"]),
                    ChannelIndex = Convert.ToInt32(r["channelindex"]),
                };
                // Each row gets the end time of the row before it in start-time order, and the
                // first row gets DateTime.MinValue. For example, rows ending at 10:00 and then
                // 10:30 give the second row 10:00.
                para.RecentEndTime = result.Count > 0 ? result[result.Count - 1].EndTime : DateTime.MinValue;
                result.Add(para);
            }, new SQLiteParameter("@start", start.ToString(TimeFormat)), new SQLiteParameter("@end", end.Date < DateTime.MaxValue.Date ? end.Date.AddDays(1).ToString(TimeFormat) : "9999"),
               new SQLiteParameter("@barcode", "%" + barCode + "%"), new SQLiteParameter("@name", "%" + name + "%"));
            return result.ToArray();
        }

        /// <summary>Chart data of the jobs that ended between start and end (the whole end day), only normal ends when asked.</summary>
        public List<ProcessParaData> getData(DateTime start, DateTime end, bool onlyCompleted)
        {
            var result = new List<ProcessParaData>();
            // start is cut to midnight, and the empty filters match every non-null bar code and
            // name. The completed-only clause is the same one DataGridPage adds.
            foreach (var para in Query("", "", start.Date, end, onlyCompleted ? " and (status = '1')" : ""))
            {
                result.Add(new ProcessParaData { Length = para.Length, Width = para.Width, StartTime = para.StartTime, EndTime = para.EndTime });
            }
            return result;
        }

        /// <summary>Year of the earliest record; the current year when there is none.</summary>
        public int GetDbFirstYear()
        {
            int year = DateTime.Now.Year;
            // MIN over TimeFormat text gives the earliest start. On an empty table, MIN still
            // returns one row holding NULL; the DBNull check skips it, so the current year stays.
            Read("SELECT MIN(starttime) AS first FROM Process", r => { if (!(r["first"] is DBNull)) year = ToTime(r["first"]).Year; });
            return year;
        }

        /// <summary>Deletes the jobs that ended before the given day (exclusive); returns how many.</summary>
        public int Clear(DateTime before)
        {
            // before is cut to its midnight, so jobs that ended before that day are deleted and
            // jobs ending during it stay. The count comes from ExecuteNonQuery.
            return Execute("DELETE FROM Process WHERE endtime < @before", new SQLiteParameter("@before", before.Date.ToString(TimeFormat)));
        }

        private static DateTime ToTime(object value)
        {
            // Accepts only text in exactly TimeFormat; a NULL or any other layout throws.
            return DateTime.ParseExact((string)value, TimeFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Opens a new connection for each call, and the using blocks close it even when the
        /// statement throws. Returns the affected row count.
        /// </summary>
        private int Execute(string sql, params SQLiteParameter[] parameters)
        {
            using (var connection = new SQLiteConnection(connectionString))
            using (var command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                command.Parameters.AddRange(parameters);
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The callback runs once per row while the reader and connection are open. It must copy
        /// what it needs, because both are closed when Read returns.
        /// </summary>
        private void Read(string sql, Action<SQLiteDataReader> row, params SQLiteParameter[] parameters)
        {
            using (var connection = new SQLiteConnection(connectionString))
            using (var command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                command.Parameters.AddRange(parameters);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        row(reader);
                }
            }
        }
    }
}
