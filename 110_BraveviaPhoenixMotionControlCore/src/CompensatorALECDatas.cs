/*
 * Keeps per-axis leadscrew error checkpoints and pushes them to the controller as a Lua table.
 * Initialize first creates one empty list and one import flag per axis. If the file exists and is
 * non-empty, it then runs Import and Recover. Import reads Axis and CheckPoint elements from XML
 * and stores each point as offsets from its nominal value. If any step fails it rolls back
 * everything it appended; on success it replaces the old points. Apply turns the lists into an
 * "Mcc" Lua table for MCC.Instance.ReadSetting, enabled whenever MCC's ALECType is non-zero.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>
    /// 丝杆误差补偿Data类
    /// </summary>
    public class CompensatorALECDatas
    {
        private bool isInitlized;

        /// <summary>
        /// 丝杆误差补偿数据
        /// </summary>
        public List<List<MeasureMent>> ALECDatas;

        /// <summary>
        /// 各轴丝杆误差数据是否被导入过
        /// </summary>
        internal List<bool> IsImported;

        public CompensatorALECDatas()
        {
            ALECDatas = new List<List<MeasureMent>>();
            IsImported = new List<bool>();
        }

        /// <summary>
        /// Write-only entry point. A blank value is ignored, a path to a missing file only logs a
        /// warning, and anything else goes to Import with assert set.
        /// </summary>
        public string ImportALECFile
        {
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    return;
                }
                if (!File.Exists(value))
                {
                    Log.Warning("the file is not existed", null);
                    return;
                }
                Import(value, true);
            }
        }

        public bool Initialize(string path, int numofaxis)
        {
            // A second call returns at once, so the per-axis slots are not appended again.
            if (isInitlized)
                return true;

            for (int i = 0; i < numofaxis; i++)
            {
                ALECDatas.Add(new List<MeasureMent>());
                IsImported.Add(false);
            }

            try
            {
                //读配置文件
                if (!File.Exists(path))
                {
                    // A missing or empty file still counts as success: every axis is left with an
                    // empty list and nothing is sent to the controller.
                    isInitlized = true;
                    return true;
                }

                FileInfo fi = new FileInfo(path);
                if (fi.Length == 0)
                {
                    isInitlized = true;
                    return true;
                }

                // Import already applies when it read any points, and Recover then applies again.
                // Because isInitlized is still false at this point, Import logs no success
                // message.
                Import(path, true);

                Recover();
                isInitlized = true;
            }
            catch
            {
                // Any exception that escapes the file checks, Import or Apply becomes false, and
                // isInitlized stays false so a later call runs the whole setup again.
                return false;
            }
            return true;
        }

        internal bool Apply(bool enable)
        {
            StringBuilder luaSetString = new StringBuilder();
            luaSetString.Append("Mcc = {");
            for(int i = 0;i<ALECDatas.Count;++i)
            {
                // Each axis becomes an "AxisN" entry holding Enable as lower-case true or false,
                // the point count and the indexed points. For example, two axes of three points
                // give Axis0 and Axis1, each with NumofCheckPoint = 3.
                luaSetString.Append($@" Axis{i} = {{
                                                Enable = {enable.ToString().ToLower()};
                                                NumofCheckPoint = {ALECDatas[i].Count};
                                                {GetLuaCode(i)}
                                            }};");
            }
            luaSetString.Append("};");

            return MCC.Instance.ReadSetting(luaSetString.ToString());
        }

        private string GetLuaCode(int index)
        {
            StringBuilder setString = new StringBuilder();
            for (int i = 0; i < ALECDatas[index].Count; i++)
            {
                // Numbers use the invariant culture, so the Lua text always has a dot decimal. A
                // NaN Negative, meaning the file had no NegativePhysical attribute, is sent as the
                // Positive offset instead.
                setString.Append($"[{i}] = {{ Nominal = {ALECDatas[index][i].Nominal.ToString(CultureInfo.InvariantCulture)}; Positive = {ALECDatas[index][i].Positive.ToString(CultureInfo.InvariantCulture)}; Negative = {(double.IsNaN(ALECDatas[index][i].Negative) ? ALECDatas[index][i].Positive : ALECDatas[index][i].Negative).ToString(CultureInfo.InvariantCulture)}; }};\n");
            }
            return setString.ToString();
        }

        private void RemoveAppended(int[] previours)
        {
            for (int i = 0; i < previours.Length; i++)
            {
                // Trims each axis back to the count it had before the import began, discarding
                // only what this import appended.
                ALECDatas[i].RemoveRange(previours[i], ALECDatas[i].Count - previours[i]);
            }
        }

        public void Recover()
        {
            try
            {
                // Any exception from Apply is logged as a warning here rather than thrown to the
                // caller.
                Apply(ALECType != 0);
            }
            catch (Exception ex)
            {
                Log.Warning(ex.Message, null);
            }
        }

        /// <summary>
        /// 导入
        /// </summary>
        /// <param name="filename">丝杆误差补偿文件名</param>
        public bool Import(String filename, bool assert = true)
        {
            //判断文件是否存在
            if (!File.Exists(filename))
            {
                // assert only controls this warning and the IsImported flags further down; the
                // return value is false either way.
                if (assert)
                {
                    Log.Warning(Localizer.LS("Core.ALECData_FileNotExist", "丝杆误差补偿参数文件不存在！"), null);
                }
                return false;
            }

            //记录导入前各轴已有的项数
            int[] previours = new int[ALECDatas.Count];
            for (int i = 0; i < ALECDatas.Count; i++)
            {
                previours[i] = ALECDatas[i].Count;
            }

            // axis starts at -1, so the first Axis element with an unknown name maps to index 0. A
            // CheckPoint before any Axis element, or one whose index lies beyond the list, throws
            // on Add and is rolled back by the inner catch.
            int axis = -1;
            int point = 0;
            try
            {
                using (XmlReader xmlReader = XmlReader.Create(filename))
                {
                    while (xmlReader.Read())
                    {
                        if (XmlNodeType.Element == xmlReader.NodeType)
                        {
                            if (xmlReader.Name == "Axis")
                            {
                                //按照名字查找
                                DynamicObjectAccessor.CustomGetMemberBinder binder =
                                        new DynamicObjectAccessor.CustomGetMemberBinder(xmlReader.GetAttribute("Name"), false);
                                object r = null;
                                if (!MotionControlCore.Axes.TryGetMember(binder, out r))
                                {
                                    // An unresolved name takes the index after the previous axis;
                                    // for example, a known axis with Index 2 followed by an
                                    // unknown name gives 3.
                                    axis++;
                                    continue;
                                }
                                axis = ((Axis)r).Index;
                                continue;
                            }

                            if (xmlReader.Name == "CheckPoint")
                            {
                                // Counts CheckPoint elements. If none are read, the import still
                                // succeeds but skips Apply.
                                point++;
                                try
                                {
                                    var nominal = xmlReader.GetAttribute("Nominal");
                                    var positive = xmlReader.GetAttribute("PositivePhysical");
                                    var negative = xmlReader.GetAttribute("NegativePhysical");
                                    MeasureMent m = new MeasureMent()
                                    {
                                        Nominal = Double.Parse(nominal),
                                        Positive = Double.Parse(positive),
                                        Negative = negative == null ? Double.NaN : Double.Parse(negative)
                                    };
                                    // Offsets are stored relative to nominal: Nominal 100 with
                                    // PositivePhysical 100.02 gives a Positive of about 0.02. A
                                    // NaN Negative stays NaN.
                                    m.Positive -= m.Nominal;
                                    m.Negative -= m.Nominal;
                                    ALECDatas[axis].Add(m);
                                }
                                catch (Exception e)
                                {
                                    // A missing or unparsable attribute undoes every point this
                                    // import appended, returning the lists to their prior state.
                                    RemoveAppended(previours);
                                    Log.Warning(e.Message, null);
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                RemoveAppended(previours);
                Log.Warning(Localizer.LS("Core.LoadFileExsionNotKnow", "导入的文件格式无法识别！"), null);
                return false;
            }

            //移除导入前的旧项
            for (int i = 0; i < IsImported.Count; i++)
            {
                // The first previours[i] entries are the pre-import points, so removing from the
                // front leaves only the new ones. An axis the file did not mention ends up empty.
                for (int j = 0; j < previours[i]; j++)
                {
                    ALECDatas[i].RemoveAt(0);
                }
                if (assert) IsImported[i] = true;
            }
            if (point == 0)
            {
                return true;
            }

            // The success message is logged only once Initialize has completed. A failed Apply is
            // silent, and Import still returns true.
            if (Apply(ALECType != 0))
            {
                if (isInitlized)
                {
                    Log.Information(Localizer.LS("Core.R_ALECData_Applyed", "丝杠误差补偿参数应用成功！"), null);
                }
            }
            return true;
        }

        public string FileName
        {
            get;
            set;
        }

        /// <summary>
        /// 丝杆误差补偿模式
        /// </summary>
        public int ALECType
        {
            get
            {
                // Read from MCC on every access, so Recover and Import follow the controller's
                // current mode.
                return MCC.Instance.ALECType;
            }
        }
    }

    /// <summary>
    /// One checkpoint. After Import, Positive and Negative hold offsets from Nominal, and a NaN
    /// Negative means the negative direction reuses the positive value.
    /// </summary>
    public class MeasureMent
    {
        /// <summary>
        /// 名义刻度
        /// </summary>
        public double Nominal
        {
            get;
            set;
        }

        /// <summary>
        /// 正向补偿值
        /// </summary>
        public double Positive
        {
            get;
            set;
        }

        public double Negative
        {
            get;
            set;
        }

        public MeasureMent(double nominal)
        {
            Nominal = nominal;
            Positive = 0;
            Negative = 0;
        }

        /// <summary>
        /// All three values start as NaN, marking them unset.
        /// </summary>
        public MeasureMent()
        {
            Nominal = Double.NaN;
            Positive = Double.NaN;
            Negative = Double.NaN;
        }
    }
}
