/*
 * Wraps System.Data.SQLite for the log database: every command runs through PrepareCommand, which
 * opens the connection if needed and attaches text, type, optional transaction and parameters to a
 * fresh command. Overloads taking a connection string mostly open and close their own connection.
 * Those taking a connection or transaction work on the caller's connection and mostly leave it
 * open. The default connection string is built from ConfigHelper.LogFilePath when the class is
 * first used. Parameter arrays can be kept in a synchronized cache and are handed out as clones.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;

namespace Log.AddIn.Helper
{
    /// <summary>
    /// SQLite数据库访问助手
    /// </summary>
    public static class SqliteHelper
    {
        /// <summary>
        /// DBPath must be set before Connection because static property initializers run in textual
        /// order; changing DBPath later does not update Connection.
        /// </summary>
        public static string DBPath { get; set; } = ConfigHelper.LogFilePath;
        public static string Connection { get; set; } = FormatConnect(DBPath);
        public static string FormatConnect(string dbPath)
        {
            return string.Format("Data Source={0};", dbPath);
        }

        /// <summary>
        /// 执行SQL语句，返回最后插入数据的Identity值
        /// </summary>
        public static int ExecuteNonQueryReturnLastID(string commandText)
        {
            return ExecuteNonQueryReturnLastID(SqliteHelper.Connection, commandText, null);
        }

        /// <summary>
        /// The using block closes the connection only after both the statement and the
        /// last_insert_rowid query have run on it.
        /// </summary>
        public static int ExecuteNonQueryReturnLastID(string connectionString, string commandText, params SQLiteParameter[] parms)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                return ExecuteNonQueryReturnLastID(conn, CommandType.Text, commandText, parms);
            }
        }

        /// <summary>
        /// Executes no statement of its own: it opens a new connection and reads last_insert_rowid
        /// there, which SQLite reports as 0 until that connection has inserted a row.
        /// </summary>
        public static int ExecuteNonQueryReturnLastID(string connectionString, params SQLiteParameter[] parms)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                return ExecuteNonQueryReturnLastID(conn, parms);
            }
        }

        public static int ExecuteNonQueryReturnLastID(SQLiteConnection connection, CommandType commandType, string commandText, params SQLiteParameter[] parms)
        {
            return ExecuteNonQueryReturnLastID(connection, null, commandType, commandText, parms);
        }

        /// <summary>
        /// Uses the transaction's own connection, so the insert and the rowid lookup share both the
        /// connection and the transaction.
        /// </summary>
        public static int ExecuteNonQueryReturnLastID(SQLiteTransaction transaction, CommandType commandType, string commandText, params SQLiteParameter[] parms)
        {
            return ExecuteNonQueryReturnLastID(transaction.Connection, transaction, commandType, commandText, parms);
        }
        private static int ExecuteNonQueryReturnLastID(SQLiteConnection connection, SQLiteTransaction transaction, CommandType commandType, string commandText, params SQLiteParameter[] parms)
        {
            try
            {
                SQLiteCommand cmd = new SQLiteCommand();
                PrepareCommand(cmd, connection, transaction, commandType, commandText, parms);
                int result = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                // An insert of one row returns 1, which is replaced by that row's rowid, for
                // example 57; when no row changed, the count itself is returned.
                if (result > 0)
                {
                    // last_insert_rowid is per connection, so it must run on the same connection
                    // as the insert; ExecuteScalar leaves that connection open.
                    result = PublicFunction.IntParse(ExecuteScalar(connection, CommandType.Text, "Select last_insert_rowid();"));
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        private static int ExecuteNonQueryReturnLastID(SQLiteConnection connection, params SQLiteParameter[] parms)
        {
            int result = 0;
            {
                // Runs on the connection passed in.
                var view = GetDataSet(connection, CommandType.Text, "Select last_insert_rowid();");
                // The first cell of the single result row holds the id; if there is no row, the
                // result stays 0. GetDataSet closes the passed connection after filling.
                if (view.Tables[0].Rows.Count > 0)
                {
                    result = PublicFunction.IntParse(view.Tables[0].Rows[0][0]);
                }
            }
            return result;
        }

        /// <summary>
        /// 执行插入、删除、修改相关SQL语句，返回受影响行数
        /// </summary>
        public static int ExecuteNonQuery(string sql)
        {
            return ExecuteNonQuery(SqliteHelper.Connection, CommandType.Text, sql, null);
        }

        /// <summary>
        /// The connection is closed when the using block ends, after the affected-row count has
        /// been read.
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, params SQLiteParameter[] commandParameters)
        {
            SQLiteCommand cmd = new SQLiteCommand();

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);

                int val = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return val;
            }
        }

        /// <summary>
        /// Opens the caller's connection if it is closed and leaves it open afterwards.
        /// </summary>
        public static int ExecuteNonQuery(SQLiteConnection connection, CommandType cmdType, string cmdText, params SQLiteParameter[] commandParameters)
        {
            SQLiteCommand cmd = new SQLiteCommand();
            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// Enlists the command in the transaction; committing or rolling back is left to the
        /// caller.
        /// </summary>
        public static int ExecuteNonQuery(SQLiteTransaction trans, CommandType cmdType, string cmdText, params SQLiteParameter[] commandParameters)
        {
            SQLiteCommand cmd = new SQLiteCommand();
            PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// The reader owns the connection through CommandBehavior.CloseConnection, so the caller
        /// must close or dispose the reader to close the connection. If preparing or executing
        /// fails, the connection is closed here before the exception is rethrown.
        /// </summary>
        public static SQLiteDataReader ExecuteReader(string connectionString, CommandType cmdType, string cmdText, params SQLiteParameter[] commandParameters)
        {
            SQLiteCommand cmd = new SQLiteCommand();
            SQLiteConnection conn = new SQLiteConnection(connectionString);

            try
            {
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                SQLiteDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return rdr;
            }
            catch
            {
                conn.Close();
                throw;
            }
        }

        /// <summary>
        /// Fills one DataTable per result set, which is why callers such as LogDAL read Tables[0];
        /// the connection is closed once filling succeeds.
        /// </summary>
        public static DataSet GetDataSet(string connectionString, CommandType cmdType, string cmdText, params SQLiteParameter[] commandParameters)
        {
            SQLiteCommand cmd = new SQLiteCommand();
            SQLiteConnection conn = new SQLiteConnection(connectionString);
            try
            {
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                SQLiteDataAdapter sda = new SQLiteDataAdapter();
                sda.SelectCommand = cmd;
                DataSet dataSet = new DataSet();
                sda.Fill(dataSet);
                cmd.Parameters.Clear();
                conn.Close();
                return dataSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Unlike the other connection overloads, this one closes the caller's connection after
        /// filling, even if it was already open; later helpers reopen it through PrepareCommand.
        /// </summary>
        public static DataSet GetDataSet(SQLiteConnection connection, CommandType cmdType, string cmdText, params SQLiteParameter[] commandParameters)
        {
            SQLiteCommand cmd = new SQLiteCommand();
            try
            {
                PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
                SQLiteDataAdapter sda = new SQLiteDataAdapter();
                sda.SelectCommand = cmd;
                DataSet dataSet = new DataSet();
                sda.Fill(dataSet);
                cmd.Parameters.Clear();
                connection.Close();
                return dataSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static DataSet GetDataSet(string sql)
        {
            return GetDataSet(SqliteHelper.Connection, CommandType.Text, sql, null);
        }

        /// <summary>
        /// Opens and closes its own connection and returns the first column of the first row, or
        /// null when there are no rows.
        /// </summary>
        public static object ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, params SQLiteParameter[] commandParameters)
        {
            SQLiteCommand cmd = new SQLiteCommand();

            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                object val = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return val;
            }
        }

        /// <summary>
        /// Opens the caller's connection if needed and leaves it open.
        /// </summary>
        public static object ExecuteScalar(SQLiteConnection connection, CommandType cmdType, string cmdText, params SQLiteParameter[] commandParameters)
        {
            SQLiteCommand cmd = new SQLiteCommand();

            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            object val = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            return val;
        }



        /// <summary>
        /// Shared by all callers; Hashtable.Synchronized makes single reads and writes thread-safe,
        /// and storing under an existing key replaces the earlier array.
        /// </summary>
        private static Hashtable paramCache = Hashtable.Synchronized(new Hashtable());

        public static void CacheParameters(string cacheKey, params SQLiteParameter[] commandParameters)
        {
            paramCache[cacheKey] = commandParameters;
        }

        /// <summary>
        /// Returns null for an unknown key; otherwise it returns a new array of cloned parameters,
        /// so callers can set values without changing the cached originals or each other's copies.
        /// </summary>
        public static SQLiteParameter[] GetCachedParameters(string cacheKey)
        {
            SQLiteParameter[] cachedParms = (SQLiteParameter[])paramCache[cacheKey];
            if (cachedParms == null)
                return null;

            SQLiteParameter[] clonedParms = new SQLiteParameter[cachedParms.Length];
            for (int i = 0, j = cachedParms.Length; i < j; i++)
                clonedParms[i] = (SQLiteParameter)((ICloneable)cachedParms[i]).Clone();
            return clonedParms;
        }

        /// <summary>
        /// Opens the connection only when it is not already open, so a connection passed in stays
        /// usable by the caller. A null parameter array adds no parameters, and the given parameter
        /// objects are attached as they are.
        /// </summary>
        private static void PrepareCommand(SQLiteCommand cmd, SQLiteConnection conn, SQLiteTransaction trans, CommandType cmdType, string cmdText, SQLiteParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();

            cmd.Connection = conn;
            cmd.CommandText = cmdText;

            if (trans != null)
                cmd.Transaction = trans;

            cmd.CommandType = cmdType;

            if (cmdParms != null)
            {
                foreach (SQLiteParameter parm in cmdParms)
                    cmd.Parameters.Add(parm);
            }
        }
    }
}
