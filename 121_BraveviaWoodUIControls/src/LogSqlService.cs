/*
 * Reads parameter-change entries from an SQLite log file and turns them into ParamChangeLogModel
 * rows. Load builds one UNION query with optional name, description and date filters, opens the
 * file through GetConnection and hands the filled DataSet to Task2Para. Task2Para dispatches each
 * row on its type code to one of four regex parsers, which split the log text into name,
 * description, path and before/after values. The public currentStr, when set, replaces the default
 * file for every later connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Data;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Wood.UI.Controls
{
    public class LogSqlService
    {
        public string DbConnStr
        {
            // The product log written by Bravevia.Phoenix.LogService.
            get { return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "Log.dat"); }
        }

        /// <summary>
        /// A path chosen by the caller; when it is non-empty, GetConnection opens it instead of
        /// DbConnStr.
        /// </summary>
        public string currentStr = "";

        public LogSqlService()
        {
        }

        public List<ParamChangeLogModel> Load(string name,string desc, DateTime start, DateTime end)
        {
            // Each clause is empty when its input is null or empty, and that emptiness also
            // decides below whether the matching parameter is bound.
            var textStr = GenerateNullQuery("text", name, "@name");
            var descStr = GenerateNullQuery("text", desc, "@desc");
            var strTimeStart = $" and CreateTime >= '{GetFormattedDateTimeString(start, true)}'";
            // MinValue and MaxValue mean no bound. Otherwise the bounds cover whole days, from
            // 00:00:01 on the start date to 23:59:59 on the end date.
            if(start == DateTime.MinValue)
            {
                strTimeStart = "";
            }
            var strTimeEnd = $" and CreateTime <= '{GetFormattedDateTimeString(end, false)}'";
            if (end == DateTime.MaxValue)
            {
                strTimeEnd = "";
            }
            var strTime = strTimeStart + strTimeEnd;

            // With a name but no description, " and 1 = 2 " makes the CAM and drill-bag branches
            // match nothing, so only CNC rows filtered by name are returned.
            var textDescStr = (textStr != string.Empty && descStr == string.Empty) ? " and 1 = 2 " : "";                

            using (var con = GetConnection(DbConnStr))
            {
                using (var com = con.CreateCommand())
                {
                    // The first select codes "Update Parameter" rows 0 and "CAMParamUpdated" rows
                    // 3. The second select pairs each saving marker row with the highest-id
                    // opening marker row before it. It takes the "DrillBagParamUpdate" rows
                    // strictly between the two, coding global-offset text 1 and the rest 2.
                    // Results are sorted newest first.
                    com.CommandText = $@"select * from (select case when text like 'Update Parameter%' then 0 else 3 end as type, Text , CreateTime from log a 
                where Flag = 'Inner' {strTime} and (text like 'CAMParamUpdated%' {descStr} {textDescStr} or text like 'Update Parameter%' {textStr})
                union all 
                select case when text like '%钻包设置整体偏移：原始位置%' then 1 else 2 end as type, a.Text , a.CreateTime from log a 
                join (select id id2,(select max(id) from log a where a.Flag = 'Inner' and  a.text = '弹出排钻编辑对话框！' and a.id< b.id ) id1 from log 
                b where Flag = 'Inner' and text = '编辑完成，已保存修改！') b on a.id > b.id1 and a.id < b.id2
                where Flag = 'Inner' {strTime} and text like 'DrillBagParamUpdate%' {descStr} {textDescStr}) order by CreateTime desc";
                    // Values are wrapped in % so LIKE matches them anywhere in the text, and a
                    // parameter is bound only when its clause is in the SQL.
                    if (textStr != string.Empty)
                    {
                        com.Parameters.AddWithValue("@name", "%" + name + "%");
                    }
                    if (descStr != string.Empty)
                    {
                        com.Parameters.AddWithValue("@desc", "%" + desc + "%");
                    }
                    SQLiteDataAdapter adap = new SQLiteDataAdapter(com);
                    DataSet ds = new DataSet();
                    adap.Fill(ds);
                    return Task2Para(ds, desc);
                }
            }
        }

        private SQLiteConnection GetConnection(string dbConnStr)
        {
            // currentStr wins whenever it is set, so the dbConnStr argument is used only while
            // currentStr is empty.
            if(!string.IsNullOrEmpty(currentStr) && currentStr != dbConnStr)
            {
                dbConnStr = currentStr;
            }
            var conn = new SQLiteConnection($"Data Source={dbConnStr}");
            conn.Open();
            return conn;
        }

        /// <summary>
        /// Builds one model per result row, reading column 0 as the type code, column 1 as the log
        /// text and column 2 as the creation time. The filter it receives is Load's description
        /// text, and it is applied to parsed CNC names.
        /// </summary>
        List<ParamChangeLogModel> Task2Para(DataSet dataSet,string filterName)
        {
            var dt = dataSet.Tables[0];
            var taskPars = new List<ParamChangeLogModel>();
            for (var i = 0; i < dt.Rows.Count; i++)
            {
                var dr = dt.Rows[i];
                var taskPar = new ParamChangeLogModel();

                switch (dr[0].ToString())
                {
                    case "0":
                        taskPar.Type = Localizer.LS("UI.Controls.ParamChangeLog.CNCParam", "CNC参数");
                        if(!getCNCParam(taskPar,dr[1].ToString(), filterName))
                        {
                            // A CNC row whose parsed name fails the filter is dropped entirely, so
                            // the list can be shorter than the query result.
                            continue;
                        }
                        break;
                    case "1":
                        taskPar.Type = Localizer.LS("UI.Controls.ParamChangeLog.GlobalMigration", "整体偏移");
                        getGlobalMigration(taskPar, dr[1].ToString());
                        break;
                    case "2":
                        taskPar.Type = Localizer.LS("UI.Controls.ParamChangeLog.DrillSet", "钻包设置");
                        getDrillSet(taskPar, dr[1].ToString());
                        break;
                    case "3":
                        taskPar.Type = Localizer.LS("UI.Controls.ParamChangeLog.CAMParam", "CAM参数");
                        getCAMPatam(taskPar, dr[1].ToString());
                        break;
                }               
                // A time that cannot be parsed becomes DateTime.MinValue, which ChangeTime shows
                // as an empty string.
                taskPar.Time = Convert2DateTime(dr[2]);

                taskPars.Add(taskPar);
            }

            return taskPars;
        }

        DateTime Convert2DateTime(object d)
        {
            DateTime res;
            if(d!=null && DateTime.TryParse(d.ToString(), out res))
            {
                return res;
            }
            return DateTime.MinValue;
        }

        bool getCNCParam(ParamChangeLogModel paramM,string text,string filterName)
        {
            // For example, "Update Parameter(A.B) from 1 to 2" gives GPath "A.B", Before "1" and
            // After "2".
            var r = new System.Text.RegularExpressions.Regex(@"Update Parameter\((.*)\) *from *(.*) * to *(.*)");
            if (r.IsMatch(text))
            {
                var matchGroup = r.Match(text).Groups;
                Dictionary<string, object> dict = AttrService.GetAttrs(matchGroup[1].Value);
                // When AttrService returns attributes for the path, Name and Desc come from its
                // "Name" and "Desc" entries and the filter applies. Otherwise the full text
                // becomes Desc and nothing is filtered.
                if (dict != null)
                {
                    paramM.Name = dict["Name"]?.ToString();
                    paramM.Desc = dict["Desc"]?.ToString();

                    if(!string.IsNullOrEmpty(filterName) && !paramM.Name.Contains(filterName))
                    {
                        return false;
                    }
                }
                else
                {
                    paramM.Desc = text;
                }
                paramM.GPath = matchGroup[1].Value;
                paramM.Before = matchGroup[2].Value;
                paramM.After = matchGroup[3].Value;
            }
            else
            {
                // Text that does not match is kept as the description, and the row is still
                // returned.
                paramM.Desc = text;
            }
            return true;
        }

        void getGlobalMigration(ParamChangeLogModel paramM, string text)
        {
            // The groups are the drill-bag id, the original position and the target position. On a
            // match, Desc is the localized global-offset label.
            var r = new System.Text.RegularExpressions.Regex(@"DrillBagParamUpdate(.*)钻包设置整体偏移：原始位置(.*) *--> *目标位置(.*)");
            if (r.IsMatch(text))
            {
                var matchGroup = r.Match(text).Groups;
                paramM.Name = getDrillBagName( matchGroup[1].Value) ;
                paramM.Desc = Localizer.LS("UI.Controls.ParamChangeLog.GlobalMigration", "整体偏移"); 
                paramM.GPath = "";
                paramM.Before = matchGroup[2].Value;
                paramM.After = matchGroup[3].Value;
            }
            else
            {
                paramM.Desc = text;
            }
        }

        void getDrillSet(ParamChangeLogModel paramM, string text)
        {
            var r = new System.Text.RegularExpressions.Regex(@"DrillBagParamUpdate(.*)钻包中(.*)由(.*)修改为(.*)");
            if (r.IsMatch(text))
            {
                var matchGroup = r.Match(text).Groups;
                paramM.Name = getDrillBagName( matchGroup[1].Value) ;
                paramM.Desc = matchGroup[2].Value;
                paramM.GPath = "";
                paramM.Before = matchGroup[3].Value;
                paramM.After = matchGroup[4].Value;
            }
            else
            {
                paramM.Desc = text;
            }
        }

        void getCAMPatam(ParamChangeLogModel paramM, string text)
        {
            // The groups are name, old value, new value and description, so "CAMParamUpdated
            // X@1->2@Speed" gives Name "X", Before "1", After "2" and Desc "Speed".
            var r = new System.Text.RegularExpressions.Regex(@"CAMParamUpdated *(.*)@(.*)->(.*)@(.*)");
            if (r.IsMatch(text))
            {
                var matchGroup = r.Match(text).Groups;
                paramM.Name = matchGroup[1].Value;
                paramM.Desc = matchGroup[4].Value;
                paramM.GPath = "";
                paramM.Before = matchGroup[2].Value;
                paramM.After = matchGroup[3].Value;
            }
            else
            {
                paramM.Desc = text;
            }
        }

        /// <summary>
        /// Maps three known drill-bag ids to localized labels. Any other id is looked up under a
        /// key built from it, falling back to the id itself, and a trailing space is appended.
        /// </summary>
        string getDrillBagName(string drillName)
        {
            var chn = drillName;

            switch (drillName)
            {
                case "UpDrill":
                    chn = Localizer.LS("UI.Controls.ParamChangeLog.UpDrill", "上左钻包");
                    break;
                case "UpDrill2":
                    chn = Localizer.LS("UI.Controls.ParamChangeLog.UpDrill2", "上右钻包");
                    break;
                case "DownDrill":
                    chn = Localizer.LS("UI.Controls.ParamChangeLog.DownDrill", "下钻包");
                    break;
                default:
                    chn = Localizer.LS("UI.Controls.ParamChangeLog." + drillName, drillName);
                    break;
            }

            return chn + " ";
        }        

        string GenerateNullQuery(string fieldName, string condition, string paramName)
        {
            return string.IsNullOrEmpty(condition) ? String.Empty : $"and {fieldName} like {paramName}";
        }

        string GetFormattedDateTimeString(DateTime dateTime, bool min)
        {
            // The time of day in dateTime is discarded; only the date part is kept.
            return min ? dateTime.ToString("yyyy-MM-dd 00:00:01") : dateTime.ToString("yyyy-MM-dd 23:59:59");
        }
    }
}
