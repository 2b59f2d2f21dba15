/*
 * Builds a new T from a DataRow by reflection: each column is matched, ignoring case, to a public
 * property of the same name, and the cell is converted by the property's type. Bool, int and
 * DateTime cells go through PublicFunction's lenient parsers.
 */
using System;
using System.Data;
using System.Linq;

namespace Log.AddIn.Helper
{
    public static class DataSetHelper
    {

        /// <summary>
        /// Returns null for a null set, a set without tables or a negative index; an index past the
        /// last table throws. Cells are read by the table's column positions, so the row should
        /// come from that table.
        /// </summary>
        public static T DataRowToEntity<T>(DataSet dataSet, int tableIndex, DataRow dataRow) where T : class
        {
            if (dataSet == null || dataSet.Tables.Count <= 0 || tableIndex < 0)
                return default(T);
            return GetDataRowData<T>(dataSet.Tables[tableIndex], dataRow);
        }
        private static T GetDataRowData<T>(DataTable dt, DataRow dataRow) where T : class
        {
            T t = System.Activator.CreateInstance<T>();
            System.Reflection.PropertyInfo[] p = t.GetType().GetProperties();
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                foreach (System.Reflection.PropertyInfo pi in p)
                {
                    // A column sets at most one property because each branch breaks at the first
                    // match: column "createtime" and property CreateTime both upper-case to
                    // CREATETIME.
                    if (dt.Columns[i].ColumnName.ToUpper().Equals(pi.Name.ToUpper()))
                    {
                        if (pi.PropertyType == typeof(bool))
                        {
                            pi.SetValue(t, PublicFunction.BoolParse(dataRow[i]), null);
                            break;
                        }
                        else if (pi.PropertyType == typeof(string))
                        {
                            // DBNull also ends up as an empty string, since DBNull's ToString
                            // returns string.Empty.
                            pi.SetValue(t, (dataRow[i]== null ? string.Empty : dataRow[i].ToString()), null);
                            break;
                        }
                        else if (pi.PropertyType == typeof(int))
                        {
                            pi.SetValue(t, PublicFunction.IntParse(dataRow[i]), null);
                            break;
                        }
                        else if (pi.PropertyType == typeof(byte[]))
                        {
                            if (dataRow[i]!= System.DBNull.Value)
                            {
                                pi.SetValue(t, dataRow[i], null);                               
                            }
                            else
                            {
                                pi.SetValue(t, null, null);
                            }
                            break;
                        }
                        else if (pi.PropertyType == typeof(DateTime) || pi.PropertyType == typeof(DateTime?))
                        {
                            // DBNull is stored as null; other cells go through DateTimeParse,
                            // which gives default(DateTime) for text it cannot parse.
                            if (dataRow[i] != System.DBNull.Value )
                            {
                                pi.SetValue(t, PublicFunction.DateTimeParse(dataRow[i]), null);
                            }
                            else
                            {
                                pi.SetValue(t, null, null);
                            }
                            break;
                        }
                        else
                        {
                            // Other property types take the raw cell, so its runtime type must be
                            // assignable to the property or SetValue throws.
                            if (dataRow[i] != System.DBNull.Value )
                                pi.SetValue(t, dataRow[i], null);
                            else
                            {
                                pi.SetValue(t, null, null);
                            }
                            break;
                        }
                    }
                }
            }
            return t;
        }
    }
}
