/*
 * Keeps per-axis screw error compensation data (ALECDatas, one CompensatorALECParam per axis)
 * behind a lazily created shared instance, and moves it between files, memory and the controller.
 * Import appends points parsed from a file to each axis's MeasureMents. XML files of the shape
 * ExportData writes are read here, and other formats go through the native AxesErrImporterS.dll.
 * The older points are then either replaced or, in merge mode, added to the new errors, and each
 * axis is sorted by Nominal. Errors are held in thousandths of the nominal unit. Apply and
 * ApplyAll push the data through the dynamic mcc object and, on success, quietly export it back to
 * a file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.Controls
{
    public class CompensatorALECDatas
    {
        /// <summary>
        /// Typed dynamic, so members such as ALECType are resolved at run time and calls made
        /// through it return dynamic results.
        /// </summary>
        private dynamic mcc;
        /// <summary>
        /// Indexed by axis position in parallel with ALECDatas; CheckParam reads ThreadPitch from
        /// it and the native import paths read Name from it.
        /// </summary>
        private dynamic Axes;
        /// <summary>
        /// Set only after a non-empty file has been imported, so a call that finds an empty file
        /// leaves it false and the next Initialize reads the file again.
        /// </summary>
        private bool isInitlized;

        /// <summary>
        /// Set when a native import meets a block whose axis is AXIS_None; it stays true after
        /// Import returns false, so callers can see why the import failed.
        /// </summary>
        internal bool IsNoAxisFile { get; set; }
        /// <summary>
        /// Upper bound for a Nominal value in CheckParam; the lower bound there is its negative
        /// written out as a literal.
        /// </summary>
        private const double MAXVALUE = 99999;
        private static CompensatorALECDatas instance;

        /// <summary>
        /// 外部调用
        /// </summary>
        public static CompensatorALECDatas Instance
        {
            get
            {
                if (instance == null)
                {
                    try
                    {
                        // If the constructor throws, the error is logged and null is returned, but
                        // instance stays null, so the next access tries to construct it again.
                        instance = new CompensatorALECDatas();
                    }
                    catch
                    {
                        Log.Error(Localizer.LS("UI.Controls.InitializeErrorFailed","初始化丝杠误差补偿失败"));

                        return null;
                    }
                }

                return instance;
            }

        }

        /// <summary>
        /// 轴和误差参数对
        /// </summary>
        public CompensatorALECParam[] ALECDatas { get; set; }

        /// <summary>
        /// 轴是否已经导入参数
        /// </summary>
        internal bool[] IsImported { get; set; }

        /// <summary>
        /// Assigned on every Initialize call, even one that returns early because the data is
        /// already loaded; ApplyAll exports to it.
        /// </summary>
        private string defaultFileName;

        /// <summary>
        /// 初始化
        /// </summary>
        public bool Initialize(string path)
        {
            // ALECDatas must already be filled in here, because Import sizes its bookkeeping from
            // ALECDatas.Length.
            defaultFileName = path;
            try
            {
                if (isInitlized)
                {
                    return true;
                }
                // 查看最后一次导入的文件是否存在，不存在自动创建一个
                if (!File.Exists(path))
                {
                    // Dispose closes the handle that File.Create leaves open, so the FileInfo
                    // check and later exports can open the file.
                    File.Create(path).Dispose();
                }

                FileInfo fileInfo = new FileInfo(path);
                // 文件大小为0，说明了文件是自动创建的，也就是第一次使用
                if (fileInfo.Length == 0)
                {
                    // Returning here without setting isInitlized means an empty file counts as
                    // success while data is still to be loaded.
                    return true;
                }
                // 文件有内容，开始导入文件
                Import(path, false);
                isInitlized = true;
            }
            catch
            {
                // Any exception, from file creation or from parsing, becomes false rather than
                // reaching the caller.
                return false;
            }
           
            return true;
        }

        /// <summary>
        /// 导出文件
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="islog"></param>
        public void Export(string filename, bool islog = true)
        {
            // Returns as soon as the work is queued; the file write and the optional log message
            // happen on a thread-pool thread.
            Task.Factory.StartNew(() => { ExportData(filename,islog); });
        }

        /// <summary>
        /// Writes one Axis element per ALECDatas entry in array order, because ImportBraveviaFile
        /// maps Axis elements to slots by position and not by Name.
        /// </summary>
        private void ExportData(string filename, bool islog = true)
        {
            XmlWriterSettings settings = new XmlWriterSettings
            {
                Indent = true,
            };

            // The using block disposes the writer, which closes the file before the success
            // message is logged.
            using (XmlWriter writer = XmlWriter.Create(filename, settings))
            {
                // 根节点
                writer.WriteStartElement("Compensation");
                //写入ListCount属性
                writer.WriteAttributeString("Count", ALECDatas.Length.ToString());

                // 补偿参数
                for (int i = 0; i < ALECDatas.Length; i++)
                {
                    //Axis节点
                    writer.WriteStartElement("Axis");
                    //Axis节点的Name属性
                    writer.WriteAttributeString("Name", ALECDatas[i].Axis);

                    // CheckPoint节点
                    for (int j = 0; j < ALECDatas[i].MeasureMents.Count; j++)
                    {
                        // Stored errors are in thousandths of the nominal unit. The physical
                        // position is nominal + error / 1000, rounded to 3 decimals, so nominal
                        // 100 and error 12 give 100.012. ImportBraveviaFile reverses this.
                        double nominal = (double)ALECDatas[i].MeasureMents[j].Nominal;
                        double positivePhy = Math.Round((double)ALECDatas[i].MeasureMents[j].Positive / 1000, 3) + nominal;
                        double negativePhy = Math.Round((double)ALECDatas[i].MeasureMents[j].Negative / 1000, 3) + nominal;

                        //CheckPoint节点
                        writer.WriteStartElement("CheckPoint");
                        //CheckPoint节点的Nominal属性
                        writer.WriteAttributeString("Nominal", nominal.ToString());
                        //CheckPoint节点的PositivePhysical属性
                        writer.WriteAttributeString("PositivePhysical", positivePhy.ToString());
                        //CheckPoint节点的NegativePhysical属性
                        writer.WriteAttributeString("NegativePhysical", negativePhy.ToString());

                        //结束CheckPoint节点
                        writer.WriteEndElement();
                    }

                    //结束Axis节点
                    writer.WriteEndElement();
                }

                //结束Compensation节点
                writer.WriteEndElement();

                //写入文件
                writer.Flush();
            }

            if (islog)
            {
                Log.Information(Localizer.LS("UI.Controls.ALECData_Exported", "丝杠误差补偿参数导出成功"));
            }
        }


        /// <summary>
        /// 导入文件
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool Import(string filename, bool assert = true, bool isMerge = false)
        {
            // Reset on every call so a flag left from an earlier foreign import does not carry
            // over.
            IsNoAxisFile = false;
            // 文件不存在直接返回
            if (!File.Exists(filename))
            {
                // 导入参数文件(.xml .dat .cfg .ini .err .chiral)
                if (assert)
                {
                    Log.Warning(Localizer.LS("UI.Controls.ALECData_FileNotExist", "丝杆误差补偿参数文件不存在!"));
                }
                return false;
            }

            string extName = Path.GetExtension(filename).ToLower();
            // Snapshot of each axis's point count before parsing; the parsers append, so positions
            // below this count hold the old points and positions from it onward hold the new ones.
            int[] fileAxesCount = new int[ALECDatas.Length];
            List<int> count;

            for (int i = 0; i < ALECDatas.Length; i++)
            {
                fileAxesCount[i] = ALECDatas[i].MeasureMents.Count;
            }

            count = new List<int>();

            //导入文件
            if (extName.Equals(".xml") || extName.Equals(".dat"))
            {
                // The parsers return one entry per point (XML) or per axis block (native), each
                // entry being the ALECDatas index it filled; null means the parse failed.
                count = ImportBraveviaFile(filename);
                if (count == null)
                {
                    for (int i = 0; i < ALECDatas.Length; i++)
                    {
                        // Removes the points the XML parser had already appended before it failed,
                        // returning each axis to its snapshot count.
                        while (ALECDatas[i].MeasureMents.Count > fileAxesCount[i])
                        {
                            ALECDatas[i].MeasureMents.RemoveAt(fileAxesCount[i]);
                        }
                    }
                    return false;
                }
            }
            else
            {
                count = ImportForeignFile(filename);
                if (count == null)
                {
                    return false;
                }
            }

            if (isMerge)
            {
                //相同轴相同位置数据对应的正反向误差相加
                if (Check(fileAxesCount, count))
                {
                    for (int i = 0; i < IsImported.Length; i++)
                    {
                        ObservableCollection<MeasureMent> measureMents = ALECDatas[i].MeasureMents;
                        if (fileAxesCount[i] > 0)
                        {
                            for (int j = 0; j < count.Count; j++)
                            {
                                if (i == count[j])
                                {
                                    for (int k = 0; k < fileAxesCount[i]; k++)
                                    {
                                        // Adds each old error into the new point at the same
                                        // position. Example: an old Positive of 5 plus a new
                                        // Positive of 3 at the same Nominal leaves 8 in the new
                                        // point.
                                        measureMents[k + fileAxesCount[i]].Positive = measureMents[k].Positive
                                            + measureMents[k + fileAxesCount[i]].Positive;
                                        measureMents[k + fileAxesCount[i]].Negative = measureMents[k].Negative
                                            + measureMents[k + fileAxesCount[i]].Negative;
                                    }

                                    for (int k = 0; k < fileAxesCount[i]; k++)
                                    {
                                        // Removing index 0 old-count times drops the old half,
                                        // leaving the summed new points.
                                        measureMents.RemoveAt(0);
                                    }
                                    break;
                                }
                            }
                        }

                        // Axes without old points, or absent from the file, skip the summing but
                        // are still renumbered, flagged and sorted.
                        ALECDatas[i].UpdateIndex(0);

                        if (assert)
                        {
                            IsImported[i] = true;
                        }
                        Sort(measureMents);
                    }
                }
                else
                {
                    for (int i = 0; i < ALECDatas.Length; i++)
                    {
                        ALECDatas[i].UpdateIndex(0);
                        ObservableCollection<MeasureMent> measureMents = ALECDatas[i].MeasureMents;
                        // Keeps points whose Index is at most the old count, so the appended
                        // points are dropped and the axis is left as before the import; false then
                        // reports the refused merge.
                        List<MeasureMent> tmp = measureMents.Where(s => s.Index <= fileAxesCount[i]).ToList();
                        measureMents.Clear();
                        foreach (MeasureMent item in tmp)
                        {
                            measureMents.Add(item);
                        }
                    }
                    return false;
                }
            }
            else
            {
                //有对应的轴就先把之前的数据全部清除，更新成当前导入的数据
                for (int i = 0; i < fileAxesCount.Length; i++)
                {
                    if (fileAxesCount[i] > 0)
                    {
                        // count lists one entry per CheckPoint for XML files, so an axis index can
                        // appear many times here. Only the first match removes the old-count points
                        // from the front.
                        for (int j = 0; j < count.Count; j++)
                        {

                            if (i == count[j])
                            {
                                for (int k = 0; k < fileAxesCount[i]; k++)
                                {
                                    // The old points sit at the front because new ones were
                                    // appended, so repeated RemoveAt(0) removes exactly them.
                                    ALECDatas[i].MeasureMents.RemoveAt(0);
                                }
                                break;
                            }
                        }
                    }

                    ALECDatas[i].UpdateIndex(0);

                    // Every axis is flagged and sorted here, including axes the file did not
                    // mention.
                    if (assert)
                    {
                        IsImported[i] = true;
                    }
                    Sort(ALECDatas[i].MeasureMents);
                }
            }


            return true;

        }

        /// <summary>
        /// 检测文件内是否有待合并的轴参数
        /// </summary>
        /// <param name="items"></param>
        /// <param name="fileAxesCount"></param>
        /// <returns></returns>
        private bool Check(int[] items, List<int> fileAxesCount)
        {

            for (int i = 0; i < ALECDatas.Length; i++)
            {
                ObservableCollection<MeasureMent> measureMents = ALECDatas[i].MeasureMents;
                if (items[i] > 0)
                {
                    for (int j = 0; j < fileAxesCount.Count; j++)
                    {
                        if (i == fileAxesCount[j])
                        {
                            // A mismatched total, such as 3 old points and 4 new, means the new
                            // data does not pair up point for point with the old.
                            if (measureMents.Count != 2 * items[i])
                            {
                                return false;
                            }

                            for (int k = 0; k < items[i]; k++)
                            {
                                // Compares position k of the old half with position k of the new
                                // half, so both must already be in the same Nominal order.
                                if (measureMents[k].Nominal != measureMents[k + items[i]].Nominal)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }

            }
            return true;
        }

        /// <summary>
        /// 导入外购件
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        internal bool ImportNoAxisFile(string filename, int index, bool isMerge = false)
        {
            IntPtr axesDataImport_ = IntPtr.Zero;
            int axesCount = 0;
            try
            {
                unsafe
                {
                    // Only ERRCODE_SUCCESS counts as success; every other status code is logged
                    // the same way.
                    if (ImportForeignAxesErrData(filename, ref axesDataImport_, ref axesCount) != AxesErrCode.ERRCODE_SUCCESS)
                    {
                        Log.Warning(Localizer.LS("UI.Controls.ImportFailed", "导入失败！"));
                        return false;
                    }
                    if (axesDataImport_ == IntPtr.Zero)
                    {
                        Log.Warning(Localizer.LS("UI.Controls.ImportFailed", "导入失败！"));
                        return false;
                    }

                    // The native result is an array of axesCount AxesErrDataImport structs, read
                    // in place through this pointer.
                    AxesErrDataImport* axesData = (AxesErrDataImport*)axesDataImport_;

                    if (axesData == null)
                    {
                        Log.Warning(Localizer.LS("UI.Controls.ImportFailed", "导入失败！"));
                        return false;
                    }

                    int baseCount = ALECDatas[index].MeasureMents.Count;

                    // 轴的个数
                    for (int i = 0; i < axesCount; i++)
                    {
                        int arrayCount = axesData[i].nArrayCount;
                        AxesErrNode* values = axesData[i].pErrNode;
                        // If Axes holds nothing at this index, the block's points are skipped, but
                        // the following replace or merge still runs on whatever the axis holds.
                        if (Axes[index] != null)
                        {
                            ALECDatas[index].Axis = Axes[index].Name;

                            //异轴
                            for (int j = 0; j < arrayCount; j++)
                            {
                                MeasureMent model = new MeasureMent(0)
                                {
                                    Nominal = values[j].nPosition,
                                    Positive = Math.Round(values[j].nErrPos * 1000, 0),
                                    Negative = Math.Round(values[j].nErrNeg * 1000, 0),
                                };

                                ALECDatas[index].MeasureMents.Add(model);
                            }
                        }
                    }

                    // 导入完成，更新一次序号
                    ALECDatas[index].UpdateIndex(0);
                    if (isMerge)
                    {
                        //相同轴相同位置数据对应的正反向误差相加
                        ObservableCollection<MeasureMent> measureMents = ALECDatas[index].MeasureMents;
                        bool isMerge_ = true;

                        if (measureMents.Count != baseCount * 2)
                        {
                            isMerge_ = false;
                        }

                        // The appended points, taken by Index and sorted by Nominal, so they can
                        // be paired with the old points at the front.
                        List<MeasureMent> list_ = measureMents.Where(s => s.Index > baseCount).OrderBy(o => o.Nominal).ToList();

                        for (int i = 0; isMerge_ && i < baseCount; i++)
                        {
                            // Each new point must land on the same Nominal as the old point at the
                            // same position; any difference cancels the merge.
                            if (measureMents[i].Nominal != list_[i].Nominal)
                            {
                                isMerge_ = false;
                                break;
                            }
                        }

                        if (isMerge_)
                        {
                            for (int i = 0; i < baseCount; i++)
                            {
                                // The merged sums stay in the old point objects, unlike Import,
                                // which keeps the new objects.
                                measureMents[i].Positive += list_[i].Positive;
                                measureMents[i].Negative += list_[i].Negative;
                            }

                            // Filters out the appended points, whose Index values are above
                            // baseCount, leaving the old points with their merged errors.
                            List<MeasureMent> tmp = measureMents.Where(s => s.Index <= baseCount).ToList();
                            measureMents.Clear();
                            foreach (MeasureMent item in tmp)
                            {
                                measureMents.Add(item);
                            }

                            ALECDatas[index].UpdateIndex(0);
                        }
                        else
                        {
                            // The merge was refused, so the appended points are dropped and false
                            // is returned with the axis's old data left as it was.
                            List<MeasureMent> tmp = measureMents.Where(s => s.Index <= baseCount).ToList();
                            measureMents.Clear();
                            foreach (MeasureMent item in tmp)
                            {
                                measureMents.Add(item);
                            }

                            ALECDatas[index].UpdateIndex(0);
                            return false;
                        }
                    }
                    else
                    {
                        // 删除旧的检测点
                        for (int j = 0; j < baseCount; j++)
                        {
                            ALECDatas[index].MeasureMents.RemoveAt(0);
                        }

                        ALECDatas[index].UpdateIndex(0);
                        // Unlike Import, the flag is set without any assert parameter; the merge
                        // path above neither sets it nor sorts.
                        IsImported[index] = true;
                        Sort(ALECDatas[index].MeasureMents);
                    }

                    return true;
                }
            }
            catch
            {
                Log.Warning(Localizer.LS("UI.Controls.LoadFileExsionNotKnow", "导入的文件格式无法识别!"));

                return false;
            }
            finally
            {
                // Runs on every exit, including early returns and exceptions, handing the native
                // buffer back to the importing library with the count it reported.
                FreeMemoryData(axesDataImport_, axesCount);
            }
        }

        /// <summary>
        /// 导入第三方文件
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private List<int> ImportForeignFile(string filename)
        {
            IntPtr axesDataImport_ = IntPtr.Zero;
            int axesCount = 0;

            try
            {
                List<int>count = new List<int>();
                unsafe
                {
                    if (ImportForeignAxesErrData(filename, ref axesDataImport_, ref axesCount) != AxesErrCode.ERRCODE_SUCCESS)
                    {
                        Log.Warning(Localizer.LS("UI.Controls.ImportFailed","导入失败！"));
                        return null;
                    }
                    if (axesDataImport_ == IntPtr.Zero)
                    {
                        Log.Warning(Localizer.LS("UI.Controls.ImportFailed", "导入失败！"));
                        return null;
                    }
                    AxesErrDataImport* axesData = (AxesErrDataImport*)axesDataImport_;
                    if (axesData == null)
                    {
                        Log.Warning(Localizer.LS("UI.Controls.ImportFailed", "导入失败！"));
                        return null;
                    }
                    // 轴的个数
                    for (int i = 0; i < axesCount; i++)
                    {
                        int base_ = 0;
                        // The native axis value minus one is the ALECDatas index, so AXIS_X (1)
                        // fills slot 0 and AXIS_Z (3) fills slot 2.
                        int axisIndex = (int)axesData[i].axis - 1;
                        count.Add((int)axesData[i].axis - 1);
                        // AXIS_None gives -1, marking a file with no axis; Import then returns
                        // false and ImportNoAxisFile can load it into a chosen axis.
                        if (axisIndex < 0)
                        {
                            IsNoAxisFile=true;
                            return null;
                        }
                        int arrayCount = axesData[i].nArrayCount;
                        AxesErrNode* values = axesData[i].pErrNode;

                        if (Axes[axisIndex] != null)
                        {
                            ALECDatas[axisIndex].Axis = Axes[axisIndex].Name;

                            //异轴
                            for (int j = 0; j < arrayCount; j++)
                            {
                                // base_ restarts at 0 for each block and rises by one per point,
                                // so each block's points get the values 0, 1, 2 and so on from the
                                // constructor.
                                MeasureMent model = new MeasureMent(base_)
                                {
                                    Nominal = values[j].nPosition,
                                    Positive = Math.Round(values[j].nErrPos * 1000, 0),
                                    Negative = Math.Round(values[j].nErrNeg * 1000, 0),
                                };

                                ALECDatas[axisIndex].MeasureMents.Add(model);

                                base_++;
                            }
                        }
                    }
                }

                return count;
            }
            catch
            {
                Log.Warning(Localizer.LS("UI.Controls.LoadFileExsionNotKnow", "导入的文件格式无法识别!"));

                return null;
            }
            finally
            {
                FreeMemoryData(axesDataImport_, axesCount);
            }
        }

        /// <summary>
        /// 导入自有格式文件
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private List<int> ImportBraveviaFile(string filename)
        {
            // Starts at -1 so the first Axis element moves it to 0; each later Axis element takes
            // the next ALECDatas slot.
            int axis = -1;
            try
            {
                List<int> count = new List<int>();
                using (XmlReader reader = XmlReader.Create(filename))
                {
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            if (reader.Name == "Axis")
                            {
                                string tmpStr = reader.GetAttribute("Name");
                                axis++;
                                if (!string.IsNullOrEmpty(tmpStr))
                                {
                                    // An empty or missing Name keeps the slot's existing label,
                                    // but the slot still receives this element's check points.
                                    ALECDatas[axis].Axis = tmpStr;
                                }
                            }
                            else if (reader.Name == "CheckPoint")
                            {
                                try
                                {
                                    string nominalStr = reader.GetAttribute("Nominal");
                                    string positivePhyStr = reader.GetAttribute("PositivePhysical");
                                    string negativePhyStr = reader.GetAttribute("NegativePhysical");

                                    // A missing attribute makes double.Parse throw, and the inner
                                    // catch turns that into a null result.
                                    MeasureMent model = new MeasureMent(0)
                                    {
                                        Nominal = double.Parse(nominalStr),
                                        Positive = double.Parse(positivePhyStr),
                                        Negative = double.Parse(negativePhyStr),
                                    };

                                    // Turns physical positions back into errors in thousandths of
                                    // the unit: nominal 100 and PositivePhysical 100.012 give 12.
                                    model.Positive = (model.Positive - model.Nominal) * 1000;
                                    model.Negative = (model.Negative - model.Nominal) * 1000;

                                    ALECDatas[axis].MeasureMents.Add(model);

                                    // A CheckPoint before any Axis element uses index -1; the
                                    // exception that follows is caught by the inner catch.
                                    count.Add(axis);
                                }
                                catch (Exception ex)
                                {
                                    // One unparsable point aborts the whole import with null.
                                    // Points already appended are removed by Import.
                                    Log.Warning(ex.Message);
                                    return null;
                                }
                            }
                        }
                    }

                    return count;
                }
            }
            catch
            {
                // Reached for malformed XML, or when there are more Axis elements than ALECDatas
                // slots, because that case fails outside the inner try.
                Log.Warning(Localizer.LS("UI.Controls.LoadFileExsionNotKnow", "导入的文件格式无法识别!"));
                return null;
            }
        }


        /// <summary>
        /// 根据字段排序, 正向反向必须都有
        /// </summary>
        /// <param name="list"></param>
        private void Sort(ObservableCollection<MeasureMent> list)
        {
            // OrderBy is stable, so points with equal Nominal values keep their current relative
            // order.
            List<MeasureMent> nList = list.OrderBy(o => o.Nominal).ToList();

            // Rebuilt by Clear and Add, so observers of the collection see a reset followed by one
            // add per point, and Index runs from 1 in Nominal order.
            list.Clear();

            for (int i = 0; i < nList.Count; i++)
            {
                nList[i].Index = i + 1;
                list.Add(nList[i]);
            }
        }

        /// <summary>
        /// 应用丝杠补偿参数
        /// </summary>
        /// <param name="index"></param>
        /// <param name="path"></param>
        public void Apply(int index, string path)
        {
            // Any ALECType other than 0 passes true, and a successful apply also writes the data
            // to path without logging the export.
            if (ALECDatas[index].Apply(mcc, ALECType == 0 ? false : true))
            {
                Export(path, false);
                Log.Information(Localizer.LS("UI.Controls.ALECData_Applyed","丝杠误差补偿参数应用成功！"));
            }
        }

        /// <summary>
        /// 一键应用
        /// </summary>
        internal void ApplyAll()
        {
            bool result = true;

            for (int i = 0; i < ALECDatas.Length; i++)
            {
                // Using &= instead of && keeps applying the remaining axes after one fails; the
                // cast is needed because the call through the dynamic mcc returns dynamic.
                result &= (bool)ALECDatas[i].Apply(mcc, ALECType == 0 ? false : true);
            }

            if (result)
            {
                // defaultFileName is the file given to Initialize.
                Export(defaultFileName, false);
                Log.Information(Localizer.LS("UI.Controls.ALECData_Applyed", "丝杠误差补偿参数应用成功！"));
            }
        }

        /// <summary>
        /// 检测参数是否合法
        /// </summary>
        /// <param name="index">轴</param>
        public string CheckParam(int index, ref int errorCount)
        {
            // Only ALECType 3 passes true to the per-axis check.
            return ALECDatas[index].CheckParam(ALECType == 3, ref errorCount);
        }

        [Obsolete("已过时")]
        public string CheckParam(int index, int row, double value, string path)
        {
            // Delegates to the newer overload with an empty unit.
            return CheckParam(index, row, value, path, "");
        }

        /// <summary>
        /// 检测参数是否合法
        /// </summary>
        /// <param name="index">轴</param>
        public string CheckParam(int index, int row, double value, string path, string unit = "")
        {
            if (path == "Nominal")
            {
                // For the Nominal column only, the value must lie in the range -99999 to MAXVALUE.
                return ALECDatas[index].CheckParam(row, value, -99999, MAXVALUE, unit);
            }
            else if (Math.Abs(value) / 1000 > Axes[index].ThreadPitch)
            {
                return string.Format(Localizer.LS("UI.Controls.ALECData_ErrorCompData","输入的误差大于一个螺距，请检查"), new object[0]);
            }

            return string.Empty;
        }

        /// <summary>
        /// 一键赋值服务
        /// </summary>
        /// <param name="index"></param>
        /// <param name="start"></param>
        /// <param name="step"></param>
        /// <param name="count"></param>
        public void SetCollection(int index, double start, double step, int count)
        {
            ALECDatas[index].SetCollection(start, step, count);
        }

        /// <summary>
        /// 删除某个轴的所有记录
        /// </summary>
        /// <param name="index"></param>
        public void DeleteAll(int index)
        {
            // Clears only the points; IsImported for this axis is left as it is.
            ALECDatas[index].MeasureMents.Clear();
        }

        /// <summary>
        /// 删除排序行
        /// </summary>
        /// <param name="index"></param>
        public void UpdateIndex(int index, int row)
        {
            ALECDatas[index].UpdateIndex(row);
        }

        /// <summary>
        /// 加载文件并直接应用
        /// </summary>
        public bool LoadAndApply
        {
            // The assigned value is ignored: any assignment opens the file dialog, and cancelling
            // it does nothing.
            set
            {
                OpenFileDialog dlg = new OpenFileDialog();
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // Import runs with assert true and merge off, and ApplyAll runs only if the import
                // succeeded.
                if (Import(dlg.FileName))
                {
                    ApplyAll();
                }
            }
        }

        /// <summary>
        /// 文件名字
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 存储误差校准的类型
        /// </summary>
        public int ALECType
        {
            // Read from mcc each time, so it is only available once mcc has been set.
            get { return mcc.ALECType; }
        }

        /// <summary>
        /// Ansi string marshalling and Cdecl must match the native export; on success it returns,
        /// through the ref parameters, a buffer pointer and how many axis records it holds.
        /// </summary>
        [DllImport("AxesErrImporterS.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false)]
        private static extern AxesErrCode ImportForeignAxesErrData(string pszFilePath, ref IntPtr axesDataImport, ref int axesCount);

        /// <summary>
        /// Takes back the buffer from ImportForeignAxesErrData together with the count that call
        /// returned.
        /// </summary>
        [DllImport("AxesErrImporterS.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false)]
        private static extern AxesErrCode FreeMemoryData(IntPtr axesDataImport_, int axesCount);

        /// <summary>
        /// 外购轴类型
        /// </summary>
        internal enum AxesImportAxis
        {
            /// <summary>
            /// AXIS_None marks a file with no axis; each other value minus one is an ALECDatas
            /// index.
            /// </summary>
            AXIS_None = 0,
            AXIS_X = 1,
            AXIS_Y,
            AXIS_Z,
            AXIS_A,
            AXIS_B,
            AXIS_C,
            AXIS_U,
            AXIS_V,
            AXIS_W,
        }

        /// <summary>
        /// 外购文件导入状态
        /// </summary>
        private enum AxesErrCode
        {
            /// <summary>
            /// Status codes returned by the native importer, matched by value; the code here
            /// compares only against ERRCODE_SUCCESS.
            /// </summary>
            ERRCODE_SUCCESS = 0,
            ERRCODE_FILE_NOT_EXIST,
            ERRCODE_FILE_FORMAT,
            ERRCODE_DATA_KEYWORD,
            ERRCODE_DATA_NODATA,
            ERRCODE_DATA_UNPAIRED,
            ERRCODE_DATA_IMPORT,
            ERRCODE_UNKNOWN = 100,
        }

        /// <summary>
        /// Field order, types and Pack 8 must match the native struct exactly, since the code reads
        /// the records in place through a pointer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 8)]
        internal unsafe struct AxesErrDataImport
        {
            internal fixed Char szAxis[8];       // 补偿节点ID（16字节）
            internal AxesImportAxis axis;        // 该批误差数据对应的轴 见枚举AxesImportAxis
            internal double nAvgReverse;         // 双向误差平均值
            internal int nArrayCount;            // 误差数据的量
            internal AxesErrNode* pErrNode;         // 实际个数由nArrayCount指定 = nArrayCount * sizeof(struct AxesErrNode)
        }

        /// <summary>
        /// Four doubles per node, read in place; the code uses nPosition, nErrPos and nErrNeg, all
        /// in the nominal unit before scaling by 1000.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        internal struct AxesErrNode
        {
            internal double nPosition;          // 参考位置在无量纲下的位置
            internal double nErrPos;            // 正向误差
            internal double nErrNeg;            // 反向误差
            internal double nErrBidirection;    // 双向误差
        }
    }

}
