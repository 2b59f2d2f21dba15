/*
 * Holds straightness compensation tables, two per axis, loads their check points from an XML file
 * and sends them to the motion controller as one Lua-style table text. Initialize must run first:
 * it creates the tables that Import fills by position. Import, ImportStraightnessFile and Recover
 * all end in Apply, which rebuilds the whole text from every table and passes it to
 * MCC.Instance.LoadCompenData. IsImported holds one flag per table, and every flag is set after a
 * successful import with messages on. Whether compensation is switched on is read live from
 * MotionControlCore.MCC on each apply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using System.Xml;
using System.Dynamic;
using System.IO;

namespace Bravevia.Phoenix.MotionControl.Core
{

    /// <summary>
    /// 平直度补偿数据类
    /// </summary>
    public class CompensatorStraightnessDatas
    {
        /// <summary>
        /// 平直度补偿数据
        /// </summary>
        public List<StraightnessMent> StraightnessDatas;

        internal List<bool> IsImported;//每个轴的补偿数据是否已经导入过

        /// <summary>
        /// 构造函数
        /// </summary>
        public CompensatorStraightnessDatas()
        {
            StraightnessDatas = new List<StraightnessMent>();

            for (int i = 0; i < StraightnessDatas.Count; i++)
            {
                StraightnessDatas[i].StraightnessMeasureMent = new List<MeasureMent>();
            }

            IsImported = new List<bool>();
        }



        /// <summary>
        /// FS：导入补偿数据
        /// </summary>
        public string ImportStraightnessFile
        {
            set
            {
                // Empty or whitespace paths are ignored silently, and a missing file only logs a
                // warning; otherwise Import runs with its messages on.
                if (string.IsNullOrWhiteSpace(value))
                    return;

                if (!File.Exists(value))
                {
                    //文件不存在则返回
                    Log.Warning("the file is not existed");
                    return;
                }

                Import(value);
            }
        }



        private bool isInitialized = false;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="path">电脑端补偿参数存放路径</param>
        /// <param name="numofaxis">轴数</param>
        public bool Initialize(string path, int numofaxis)
        {
            // A second call returns at once, so the tables and imported points stay as they are.
            if (isInitialized)
                return true;

            // Two tables per axis, so 3 axes give 6 entries.
            for (int i = 0; i < numofaxis * 2; i++)
            {
                StraightnessDatas.Add(new StraightnessMent());

                IsImported.Add(false);
            }

            for (int i = 0; i < StraightnessDatas.Count; i++)
            {
                // Each table gets its own empty point list here, because Import appends to these
                // lists and would fail on a null one.
                StraightnessDatas[i].StraightnessMeasureMent = new List<MeasureMent>();
            }


            try
            {
                // A missing or empty file is not an error: the empty tables are kept, nothing is
                // sent to the controller and the call still counts as done.
                if (!File.Exists(path))
                {
                    isInitialized = true;
                    return true;
                }

                FileInfo fileInfo = new FileInfo(path);


                if (0 == fileInfo.Length)
                {
                    isInitialized = true;
                    return true;
                }

                // isInitialized is still false during this Import, so its success message is not
                // logged; Recover then applies the loaded tables once more and turns any error
                // into a warning.
                Import(path);

                Recover();



                isInitialized = true;
            }
            catch
            {
                // On any exception isInitialized stays false, so a later call runs the setup
                // again.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 将平直度数据应用到MCC
        /// </summary>
        /// <param name="enable">是否使能</param>
        internal bool Apply(bool enable)
        {

            StringBuilder sb = new StringBuilder();


            // With two tables the text is Mcc = { AxisCompenConfig0 = {...}; AxisCompenConfig1 =
            // {...}; }; each block carries enable as lower-case true or false, the two axis
            // indexes, the coefficient, the point count and the points from GetLuaCode.
            sb.Append("Mcc = {");

            for (int j = 0; j < StraightnessDatas.Count; j++)
            {
                // InvariantCulture keeps a dot as the decimal separator, so a coefficient of 1.5
                // is written 1.5 whatever the PC's locale.
                sb.Append(string.Format(CultureInfo.InvariantCulture, " AxisCompenConfig{0} = {{\r\n                                            Enable = {1};\r\n                                            MoveAxis = {2};\r\n                                            CompenAxis = {3};\r\n                                            Coefficient = {4};\r\n                                            NumofCheckPoint = {5};\r\n                                            {6}\r\n                                        }};", j, enable.ToString().ToLower(), StraightnessDatas[j].MoveAxis, StraightnessDatas[j].CompenAxis, StraightnessDatas[j].Coefficient, StraightnessDatas[j].StraightnessMeasureMent.Count, GetLuaCode(j)));
            }

            sb.Append("};");
           

            // Every table is sent each time, including ones with no points, which go out with
            // NumofCheckPoint = 0.
            return MCC.Instance.LoadCompenData(sb.ToString());
        }


        /// <summary>
        /// 获取应用平直度数据的lua代码
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns></returns>
        private string GetLuaCode(int index)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < StraightnessDatas[index].StraightnessMeasureMent.Count; i++)
            {
                // Points are numbered from 0 in list order; a NaN Negative is written as the
                // Positive value, so a point with Positive 0.002 and Negative NaN goes out with
                // both set to 0.002.
                sb.Append(string.Format(CultureInfo.InvariantCulture, "[{0}] = {{ Nominal = {1}; Positive = {2}; Negative = {3}; }};\n", i, StraightnessDatas[index].StraightnessMeasureMent[i].Nominal, StraightnessDatas[index].StraightnessMeasureMent[i].Positive, double.IsNaN(StraightnessDatas[index].StraightnessMeasureMent[i].Negative) ? StraightnessDatas[index].StraightnessMeasureMent[i].Positive : StraightnessDatas[index].StraightnessMeasureMent[i].Negative));
            }

            return sb.ToString();
        }

        /// <summary>
        /// 应用平直度数据到MCC
        /// </summary>
        public void Recover()
        {
            try
            {
                // Apply's return value is ignored here; only exceptions are reported, as a
                // warning.
                Apply(StraightnessEnable);
            }
            catch (Exception ex)
            {
                Log.Warning(ex.Message);
            }
        }

        /// <summary>
        /// 获取平直度补偿文件名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 从文件中导入补偿数据 
        /// </summary>
        /// <param name="filename">文件名</param>
        /// <param name="assert">是否显示相关消息</param>
        /// <returns></returns>
        public bool Import(string filename, bool assert = true)
        {
            if (!File.Exists(filename))
            {
                if (assert)
                {
                    Log.Warning(Localizer.LS("Core.StraightnessData_FileNotExist", "平直度补偿参数文件不存在！"));
                }
                return false;
            }

            int[] NumOfCheckPointBeforeImport = new int[StraightnessDatas.Count];// 导入新的补偿数据时消除原有之前的数据，用来记录以前的点数
            for (int i = 0; i < StraightnessDatas.Count; i++)
            {
                NumOfCheckPointBeforeImport[i] = StraightnessDatas[i].StraightnessMeasureMent.Count;
            }

            // Starting at -1 lets an axis name not found in MotionControlCore.Axes fall back to
            // the previous index plus one: an unknown first name gives 0, and an unknown name
            // after one resolved to 2 gives 3. Move and compensated axes keep separate counters.
            int moveaxisindex = -1;
            int compenaxisindex = -1;
            int numofcheckpoints = 0;//测量点的数量
            // Tables are filled in file order: the n-th AxisConfig element writes table n whatever
            // its axis names, and more AxisConfig elements than tables throw, which the outer
            // catch reports as an unknown format.
            int axisNumber = 0;//轴的序号
            try
            {
                using (XmlReader reader = XmlReader.Create(filename))
                {
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            if (reader.Name == "AxisConfig")
                            {
                                #region 导入文件中移动轴不在MCc中，则默认轴数位置加一

                                DynamicObjectAccessor.CustomGetMemberBinder rml1MBinder = new DynamicObjectAccessor.CustomGetMemberBinder(reader.GetAttribute("MoveAxisName"), false);
                                object moveaxis;
                                if (!MotionControlCore.Axes.TryGetMember(rml1MBinder, out moveaxis))
                                {
                                    moveaxisindex++;
                                }
                                else
                                {
                                    moveaxisindex = ((Axis)moveaxis).Index;
                                }
                                #endregion

                                #region  导入文件中补偿轴不在MCc中，则默认轴数位置加一
                                DynamicObjectAccessor.CustomGetMemberBinder rml2MBinder = new DynamicObjectAccessor.CustomGetMemberBinder(reader.GetAttribute("CompenAxisName"), false);
                                object compenaxis;

                                if (!MotionControlCore.Axes.TryGetMember(rml2MBinder, out compenaxis))
                                {
                                    compenaxisindex++;
                                }
                                else
                                {
                                    compenaxisindex = ((Axis)compenaxis).Index;
                                }
                                #endregion

                                string coefficient = reader.GetAttribute("Coefficient");

                                StraightnessDatas[axisNumber].MoveAxis = moveaxisindex;
                                StraightnessDatas[axisNumber].CompenAxis = compenaxisindex;
                                // Coefficient is parsed with the current culture, unlike Apply,
                                // which writes with InvariantCulture; a missing attribute makes
                                // Parse throw into the outer catch.
                                StraightnessDatas[axisNumber].Coefficient = double.Parse(coefficient);

                                axisNumber++;
                            }
                            else if (reader.Name == "CheckPoint")
                            {
                                numofcheckpoints++;


                                string nominal = null, positive = null, negative = null;

                                try
                                {
                                    nominal = reader.GetAttribute("Nominal");
                                    positive = reader.GetAttribute("PositiveCompensation");
                                    negative = reader.GetAttribute("NegativeCompensation");

                                    // All three attributes must parse; a missing or malformed one
                                    // throws and rolls back the whole import.
                                    MeasureMent straightness = new MeasureMent() { Nominal = double.Parse(nominal), Positive = double.Parse(positive), Negative = double.Parse(negative) };
                                    // A CheckPoint joins the table of the last AxisConfig read;
                                    // one that comes before any AxisConfig indexes -1 and fails
                                    // the same way.
                                    StraightnessDatas[axisNumber - 1].StraightnessMeasureMent.Add(straightness);
                                }
                                catch (Exception ex)
                                {
                                    // Points already appended from this file are dropped, so the
                                    // old ones stay as they were.
                                    RemoveAppended(NumOfCheckPointBeforeImport);
                                    Log.Warning(ex.Message);
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any other failure, such as XML that cannot be read, also undoes the points this
                // import has appended.
                RemoveAppended(NumOfCheckPointBeforeImport);
                Log.Warning(Localizer.LS("Core.LoadFileExsionNotKnow", "导入的文件格式无法识别！"));
                return false;
            }

            for (int i = 0; i < IsImported.Count; i++)
            {
                // 消除原有之前的数据
                for (int j = 0; j < NumOfCheckPointBeforeImport[i]; j++)
                {
                    // New points were appended after the old ones, so removing the old count from
                    // the front leaves only the file's points: 5 old plus 3 new becomes the 3 new.
                    // A table that got no points from the file ends empty but keeps its axes and
                    // coefficient.
                    StraightnessDatas[i].StraightnessMeasureMent.RemoveAt(0);
                }
                if (assert)
                {
                    IsImported[i] = true;
                }
            }

            // Import returns true once the file is read, even if Apply fails; the success message
            // appears only when Apply succeeds after Initialize has finished.
            if (Apply(StraightnessEnable) && isInitialized)
            {
                Log.Information(Localizer.LS("Core.R_StraightnessData_Applyed", "平直度补偿参数应用成功！"));
            }
            return true;
        }

        private void RemoveAppended(int[] numOfCheckPointBeforeImport)
        {
            for (int i = 0; i < numOfCheckPointBeforeImport.Length; i++)
            {
                // Cuts each list back to its length before the import: 5 old points and 7 now
                // gives RemoveRange(5, 2).
                StraightnessDatas[i].StraightnessMeasureMent.RemoveRange(numOfCheckPointBeforeImport[i], StraightnessDatas[i].StraightnessMeasureMent.Count - numOfCheckPointBeforeImport[i]);
            }
        }

        /// <summary>
        /// 平直度补偿是否使能
        /// </summary>
        public bool StraightnessEnable => MotionControlCore.MCC.StraightnessEnable;
    }
}
