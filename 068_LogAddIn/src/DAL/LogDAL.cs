/*
 * Reads every row of the Log table on SqliteHelper's default connection and turns each row into a
 * LogModel by matching column names to property names. The models come back in an observable
 * collection, which is empty when the query returns no rows.
 */
using Log.AddIn.Helper;
using Log.AddIn.Model;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Log.AddIn.DAL
{
    public class LogDAL
    {
        public System.Collections.ObjectModel.ObservableCollection<LogModel> GetLogs()
        {
            System.Collections.ObjectModel.ObservableCollection<LogModel> item = new System.Collections.ObjectModel.ObservableCollection<LogModel>();
            var dataSet = SqliteHelper.GetDataSet($"select ID,Flag,Type,StateID,Source,Text,CreateTime from Log;");
            if (dataSet != null && dataSet.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                {
                    LogModel model = new LogModel();
                    model = DataSetHelper.DataRowToEntity<LogModel>(dataSet, 0, dataSet.Tables[0].Rows[i]);
                    item.Add(model);
                }
            }
            return item;
        }
    }
}
