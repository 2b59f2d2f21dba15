/*
 * Aging history goes into a SQLite file through one shared instance. CreateDBAccess has to run
 * before Insert, because it sets the connection string that Execute uses and creates the table if
 * it is not there yet. Each statement opens its own connection and closes it when the statement
 * finishes.
 */
using System;
using System.Data.SQLite;
using System.IO;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Wood.UI.Controls.MachineAging.HistoryPage
{
    /// <summary>
    /// History of the machine-aging runs: every finished stage that MachineAging reports (its
    /// start, end, stage and mode) is a row of table AgingHistory in MachineAgingHistory.db, kept
    /// beside the parameter files (PresistenceService.DataDir).
    /// </summary>
    internal class HistoryDataTransfer
    {
        private static HistoryDataTransfer instance;
        private string connectionString;

        public static HistoryDataTransfer GetInstance()
        {
            // The instance is created on the first call, and every later call returns that same
            // object.
            return instance ?? (instance = new HistoryDataTransfer());
        }

        public void CreateDBAccess()
        {
            // Until this runs, connectionString is unset, so Execute has no database to open.
            connectionString = "Data Source=" + Path.Combine(PresistenceService.DataDir, "MachineAgingHistory.db");
            Execute("create table if not exists AgingHistory(StartTime datetime, EndTime datetime, Stage integer, Mode integer)");
        }

        public void Insert(DateTime startTime, DateTime endTime, int stage, AgingMode mode)
        {
            // Values are bound as parameters rather than spliced into the SQL, and the mode is
            // stored as its integer value.
            Execute("insert into AgingHistory(StartTime, EndTime, Stage, Mode) values(@start, @end, @stage, @mode)",
                new SQLiteParameter("@start", startTime), new SQLiteParameter("@end", endTime),
                new SQLiteParameter("@stage", stage), new SQLiteParameter("@mode", (int)mode));
        }

        private void Execute(string sql, params SQLiteParameter[] parameters)
        {
            // No connection outlives one statement, so nothing has to be closed between inserts.
            using (var con = new SQLiteConnection(connectionString))
            {
                con.Open();
                using (var com = con.CreateCommand())
                {
                    com.CommandText = sql;
                    com.Parameters.AddRange(parameters);
                    com.ExecuteNonQuery();
                }
            }
        }
    }
}
