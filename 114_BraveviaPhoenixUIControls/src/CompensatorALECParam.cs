/*
 * Keeps one axis's list of compensation check points (a nominal position with positive and
 * negative readings), fills it from a start/step/count spec, checks rows for completeness and
 * strictly rising nominal positions, and sends the data to a controller object. The MeasureMents
 * collection is the shared state: SetCollection replaces it, the CheckParam overloads read it
 * through CheckExact, UpdateIndex renumbers it, and Apply turns it into a Lua table through
 * GetLuaCode and AppendParam before handing the Lua state to the controller.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using LuaNet;
using NLua;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.Controls
{
    [Serializable]
    public class CompensatorALECParam
    {
        public int Index { get; set; }

        public string Axis { get; set; }

        public ObservableCollection<MeasureMent> MeasureMents { get; set; }

        public CompensatorALECParam(int index)
        {
            Index = index;
            MeasureMents = new ObservableCollection<MeasureMent>();
        }

        /// <summary>
        /// With a negative step the loop runs from the far end, so the list still ascends: start 0,
        /// step -10, count 3 gives -20, -10, 0. Each point receives the list's count at the moment
        /// it is added.
        /// </summary>
        internal void SetCollection(double start, double step, int count)
        {
            MeasureMents.Clear();
            if (step<0.0)
            {
                for (int i = count - 1; i >= 0; i--)
                {
                    MeasureMents.Add(new MeasureMent(start + step * i, MeasureMents.Count));
                }
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    MeasureMents.Add(new MeasureMent(start + step * i, MeasureMents.Count));
                }
            }
        }

        /// <summary>
        /// Generated values outside [min, max] are skipped, so the list can end up shorter than
        /// count; the list's count is still passed to each point as it is added.
        /// </summary>
        internal void SetCollection(double start, double step, int count, double min, double max)
        {
            MeasureMents.Clear();
            for (int i = 0; i < count; i++)
            {
                var value = start + step * i;
                if (value < min || value > max)
                {

                }
                else
                {
                    MeasureMents.Add(new MeasureMent(start + step * i, MeasureMents.Count));
                }
            }
        }

        /// <summary>
        /// Returns one localized line per bad row, with 1-based row numbers, and adds to the
        /// caller's errorCount instead of resetting it. A missing Negative only counts when
        /// CheckAll is true, and row 0 gets no order check.
        /// </summary>
        internal string CheckParam(bool CheckAll, ref int errorCount)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < MeasureMents.Count; i++)
            {
                if (double.IsNaN(MeasureMents[i].Nominal) || double.IsNaN(MeasureMents[i].Positive) ||
                    (double.IsNaN(MeasureMents[i].Negative) && CheckAll))
                {
                    sb.Append(string.Format(Localizer.LS("UI.Controls.ALECData_RowDeformity", "第{0}行数据不完整，请补充！") + "\n", i + 1));
                    errorCount++;
                }
                else if (i >= 1 && !CheckExact(i, MeasureMents[i].Nominal))
                {
                    sb.Append(string.Format(Localizer.LS("UI.Controls.ALECData_RowIllegal", "第{0}行坐标位置不合法，请重新输入！") + "\n", i + 1));
                    errorCount++;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Checks only the ordering of one proposed nominal value at a 0-based row; an empty string
        /// means it is valid.
        /// </summary>
        internal string CheckParam(int index, double value)
        {
            if (!CheckExact(index, value))
            {
                return string.Format(Localizer.LS("UI.Controls.ALECData_RowIllegal", "第{0}行坐标位置不合法，请重新输入！"), index + 1);
            }
            return string.Empty;
        }

        /// <summary>
        /// The range message comes first and does not name the row; the order check runs only for
        /// values inside [min, max].
        /// </summary>
        internal string CheckParam(int index, double value, double min, double max, string unit = "")
        {
            if (value < min || value > max)
            {
                return string.Format(Localizer.LS("UI.Controls.ALECData_OutofRange", "请输入在[{0}, {1}]{2}之间的值"), min, max, unit);
            }

            if (!CheckExact(index, value))
            {
                return string.Format(Localizer.LS("UI.Controls.ALECData_RowIllegal", "第{0}行坐标位置不合法，请重新输入！"), index + 1);
            }
            return string.Empty;
        }

        /// <summary>
        /// mcc is called through dynamic, so at run time it must have a ReadSetting method taking
        /// the Lua state and returning bool. The __setting table is left on the stack for that call
        /// and popped afterwards; the table holds an AxisN entry with Enable, NumofCheckPoint and
        /// one keyed entry per point.
        /// </summary>
        internal bool Apply(object mcc, bool enable)
        {
            var LuaCode = string.Format(@"__setting = {{
                                Axis{0} = {{
                                    Enable = {1};
                                    NumofCheckPoint = {2};
                                    {3}
                                }};
                            }};", Index, enable.ToString().ToLower(), MeasureMents.Count, GetLuaCode());
            bool Result = true;
            using (CLua lua = new CLua())
            {
                CLuaDLL.DoString(lua.LuaState, LuaCode);
                CLuaDLL.GetGlobal(lua.LuaState, "__setting");
                Result = ((dynamic)mcc).ReadSetting(lua.LuaState);
                CLuaDLL.Pop(lua.LuaState, 1);

                if (!Result)
                {
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.ALECData_UpdateFail", "轴：{0}丝杆误差补偿参数更新失败!"), Index));
                };
            }
            return Result;
        }
        

        /// <summary>
        /// Sets Index to position + 1 for every row from the given position to the end.
        /// </summary>
        internal void UpdateIndex(int index)
        {
            for (int i = index; i < MeasureMents.Count; i++)
            {
                MeasureMents[i].Index = i + 1;
            }
        }

        #region 私有函数
        /// <summary>
        /// Compares only against the nearest non-NaN row on each side: the one before must be
        /// smaller and the one after larger. Nominals 0, NaN, 20 with value 10 at row 1 pass; 25
        /// fails because 20 &lt;= 25. A NaN value passes, since every comparison with it is false.
        /// </summary>
        private bool CheckExact(int index, double value)
        {
            for (int i = index - 1; i >= 0; i--)
            {
                if (!double.IsNaN(MeasureMents[i].Nominal) && MeasureMents[i].Nominal >= value)
                {
                    return false;
                }
                else if (!double.IsNaN(MeasureMents[i].Nominal) && MeasureMents[i].Nominal < value)
                {
                    break;
                }
            }
            for (int j = index + 1; j < MeasureMents.Count; j++)
            {
                if (!double.IsNaN(MeasureMents[j].Nominal) && MeasureMents[j].Nominal <= value)
                {
                    return false;
                }
                else if (!double.IsNaN(MeasureMents[j].Nominal) && MeasureMents[j].Nominal > value)
                {
                    break;
                }
            }
            return true;
        }

        private string GetLuaCode()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < MeasureMents.Count; i++)
            {
                AppendParam(i, MeasureMents[i].Nominal, MeasureMents[i].Positive, MeasureMents[i].Negative, sb);
            }
            return sb.ToString();
        }

        private void AppendParam(int index, double Nominal, double Positive, double Negative, StringBuilder sb)
        {
            // Keys are 0-based row positions, and a missing Negative is written as the Positive
            // value.
            sb.Append(string.Format("[{0}] = {{ Nominal = {1}; Positive = {2}; Negative = {3}; }};\n", index, Nominal, Positive, double.IsNaN(Negative) ? Positive : Negative));
        }
        #endregion
    }
}
