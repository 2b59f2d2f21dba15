/*
 * Manages a list of glass toolpath files that each carry separate cut, label and overall states on
 * top of LabelCutTask. AddFiles/AddFile create a GlassCutFileItem per path through
 * InsertSingleFile, which reads the image number, cycle count, length and width from the file name
 * according to FileNamingMethod, then may sort the list and queue ncex conversion. The index
 * properties scan Files in order and return the first file whose states allow the next step and
 * whose ProcessedTimes is below CycleTimes, or -1. Write-only properties act as commands for
 * external callers, and several branch on the global Phoenix.G.Tasks.EnableGlassCount flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using System.IO;

namespace MultiFilesBasic
{
    [Serializable]
    public class GlassCutTask : LabelCutTask
    {
        /// <summary>
        /// Number of pairs; starts at 1 and the setter never lets it drop below 1.
        /// </summary>
        private int pair = 1;

        /// <summary>
        /// 排列对数
        /// 设置新的排列对数时重新计算刀路循环次数
        /// </summary>
        public int Pair
        {
            get { return pair; }
            set
            {

                int oldValue = pair;
                // Values of 0 or below become 1, so 0 behaves like 1 and the division below never
                // divides by zero.
                int newValue = Math.Max(1, value);
                if (newValue == oldValue)
                    return;

                // Scales each file's cycle count by new/old and truncates, never going below 1:
                // CycleTimes 6 going from 2 to 3 pairs gives 6*3/2 = 9; CycleTimes 5 going from 3
                // to 2 gives 3.33, so 3. Files with CycleTimes 0 are skipped and stay 0; Math.Max
                // would otherwise lift them to 1.
                Files.AsParallel().Where(t => t.CycleTimes != 0).ForAll(t =>
                {
                    t.CycleTimes = (int)Math.Max(1, 1.0 * t.CycleTimes * newValue / oldValue);
                    // Shrinking the cycle count could leave ProcessedTimes above it, so it is
                    // clamped to the new count.
                    t.ProcessedTimes = Math.Min(t.ProcessedTimes, t.CycleTimes);
                });
                // The field changes only after every file is rescaled, and the notification fires
                // last.
                pair = newValue;
                NotifyPropertyChanged("Pair");
            }
        }

        /// <summary>
        /// 校正区域已处理的总次数
        /// </summary>
        public override int ClearAreaEnableFileProcessedTimes
        {
            set
            {
                // The base setter runs first. A value of 0 selects every enabled filtered file,
                // and any other value selects only that area. FilterFiles entries carry a 1-based
                // Index, hence Files[t.Index - 1]. OfType keeps only glass items, whose label
                // count is then reset.
                base.ClearAreaEnableFileProcessedTimes = value;
                //根据当前区域ID,检索出对应的上料文件，再过滤出GlassCutFileItem类型，对这类文件贴标次数置0
                FilterFiles.AsParallel().Where(t => t.IsEnable && (value == 0 || t.AreaNumber == value)).Select(t => Files[t.Index - 1]).OfType<GlassCutFileItem>().ForAll(t =>
                {
                    t.LabelProcessedTimes = 0;
                });
            }
        }

        #region 贴标开料切割相关属性
        /// <summary>
        /// 是否转换为ncex格式
        /// </summary>
        public bool IsConvertToNcex { get; set; } = true;
        /// <summary>
        /// 任务命名方式，int型变量，方便与Xml控件通讯
        /// 变量初始为0，对应枚举NamingMethodEnum第一个变量XXX_Image_CycleTimes_Length_Width
        /// </summary>
        [Flags]
        private enum NamingMethodEnum { XXX_Image_CycleTimes_Length_Width = 0, XXX_Image_CycleTimes_Width_Length, XXX_Image_Width_Length_CycleTimes, XXX_Image_Length_Width_CycleTimes, XXX };
        /// <summary>
        /// Read by AnylizeByFileName through Enum.Parse on its string form: 0 and 1 are the
        /// underscore forms, 2 and 3 are the '×' forms, and 4 skips parsing.
        /// </summary>
        public int FileNamingMethod { get; set; }
        #endregion

        /// <summary>
        /// Write-only command. Only true triggers it, and false does nothing. OrderBy is a stable
        /// sort, so files with equal ImageNum keep their current order. Files is cleared and
        /// refilled rather than replaced, so the same collection instance stays bound, and then
        /// indexes and the view are refreshed.
        /// </summary>
        public bool SortFileByImageNum
        {
            set
            {
                if (value)//true时设置，传入XML用到的值无意义
                {
                    List<FileItem> temp = Files.OrderBy(f => (f as GlassCutFileItem).ImageNum).ToList();
                    Files.Clear();
                    for (int i = 0; i < temp.Count(); i++)
                    {
                        Files.Add(temp[i]);
                    }
                    ReorderFileIndex();
                    FilesViwRefrsh();
                    NotifyPropertyChanged("FilesView");
                }
            }
        }
        /// <summary>
        /// Write-only command that ignores its value: both true and false mark every file's label
        /// state NoProcess.
        /// </summary>
        public bool DisableAllLabel
        {
            set
            {
                foreach (var file in Files)
                {
                    (file as GlassCutFileItem).LabelState = StateType.NoProcess;
                }
            }
        }
        /// <summary>
        /// Every element of the passed list must be a GlassCutFileItem. Cast().ToList() takes a
        /// snapshot before the label states are changed.
        /// </summary>
        public System.Collections.IList DisableChooseLabel
        {
            set
            {
                foreach (var file in value.Cast<GlassCutFileItem>().ToList())
                {
                    file.LabelState = StateType.NoProcess;
                }
            }
        }
        /// <summary>
        /// 是否含有异常文件
        /// </summary>
        public bool HasAbnormalFile
        {
            // True when at least one file's overall state is Abnormal; false for an empty list.
            get { return Files.Any(file => file.CurState == StateType.Abnormal); }
        }
        /// <summary>
        /// Scans from index 0 and ignores IsEnable. A file qualifies when its cut state is Wait,
        /// LoadMCompleted or Completed, its label state is UnloadMCompleted or UnloadProcessing,
        /// and it still has cycles left.
        /// </summary>
        public override int GetFirstWaitCutFileIndex
        {
            get
            {
                for (int index = 0; index < Files.Count; index++)
                {
                    GlassCutFileItem file = Files[index] as GlassCutFileItem;

                    //玻璃开料/贴标 上料完成 下料完成
                    if (file.CutState == StateType.Wait || file.CutState == StateType.LoadMCompleted || file.CutState == StateType.Completed)
                    {
                        if (file.LabelState == StateType.UnloadMCompleted || file.LabelState == StateType.UnloadProcessing)
                        {
                            if (file.ProcessedTimes < file.CycleTimes)//小于循环次数
                                return index;
                        }
                    }
                }
                return -1;
            }
        }
        /// <summary>
        /// Scans from index 0 and ignores IsEnable. A file qualifies when its label state is Wait,
        /// NoProcess, LabelCompleted or LoadMCompleted and it still has cycles left.
        /// </summary>
        public override int GetFirstWaitLabelFileIndex
        {
            get
            {

                for (int index = 0; index < Files.Count; index++)
                {
                    if ((Files[index] as LabelCutFileItem).LabelState == StateType.Wait || (Files[index] as LabelCutFileItem).LabelState == StateType.NoProcess
                        || (Files[index] as LabelCutFileItem).LabelState == StateType.LabelCompleted || (Files[index] as LabelCutFileItem).LabelState == StateType.LoadMCompleted)
                    {
                        if (Files[index].ProcessedTimes < Files[index].CycleTimes)//小于循环次数
                            return index;
                    }
                }
                return -1;
            }
        }
        /// <summary>
        /// 获取下一可进行的文件索引
        /// 玻璃开料的重载方法中得到玻璃或开料可用的文件索引，查找从当前处理索引位置开始
        /// </summary>
        public override int NextCanProcessFileIndex
        {
            get
            {
                // Starts at CurProcessIndex, or at 0 when it is -1, so files before the current
                // one are never returned.
                for (int index = CurProcessIndex < 0 ? 0 : CurProcessIndex; index < Files.Count; index++)
                {
                    GlassCutFileItem file = Files[index] as GlassCutFileItem;
                    // Tests the overall CurState rather than the cut or label state, accepts
                    // NoProcess, and also requires the file to be enabled.
                    if (file.CurState == StateType.Wait || file.CurState == StateType.LoadMCompleted || file.CurState == StateType.NoProcess || file.CurState == StateType.Completed)
                    {
                        if (file.ProcessedTimes < file.CycleTimes && file.IsEnable)//小于循环次数
                            return index;
                    }
                }
                return -1;
            }
        }
        /// <summary>
        /// Same scan as NextCanProcessFileIndex, except that files in NoProcess are not accepted.
        /// </summary>
        public override int NextCanProcessFileIndexWithoutNoProcess
        {
            get
            {
                for (int index = CurProcessIndex < 0 ? 0 : CurProcessIndex; index < Files.Count; index++)
                {
                    GlassCutFileItem file = Files[index] as GlassCutFileItem;
                    if (file.CurState == StateType.Wait || file.CurState == StateType.LoadMCompleted || file.CurState == StateType.Completed)
                    {
                        if (file.ProcessedTimes < file.CycleTimes && file.IsEnable)//小于循环次数
                            return index;
                    }
                }
                return -1;
            }
        }
        /// <summary>
        /// 待加工文件总数量
        /// </summary>
        public string ToBeProcessedFileCount
        {
            get
            {
                // Sums the remaining cycles of enabled files: files at 2 of 5 and 3 of 3 give 3 +
                // 0 = "3". The result is returned as a string.
                int count = 0;
                foreach (var file in Files)
                {
                    if (file.IsEnable)
                        count = count + file.CycleTimes - file.ProcessedTimes;
                }
                return count.ToString();
            }
        }
        /// <summary>
        /// 复位计数
        /// 已加工文件总数量
        /// </summary>
        public string TotalProcessedCount
        {
            get
            {
                // Sums CycleTimes, not ProcessedTimes, over enabled files and returns the total as
                // a string.
                int count = 0;
                foreach (var file in Files)
                {
                    if (file.IsEnable)
                        count = count + file.CycleTimes;
                }
                return count.ToString();
            }
        }
        /// <summary>
        /// 获取下一可以开料的文件索引
        /// </summary>
        public int NextCanProcessFileIndexCut
        {
            get
            {
                // Used only by the second pass; the first pass below always starts at 0.
                int beginIndex = CurProcessIndex < 0 ? 0 : CurProcessIndex;

                object compensationObject;
                // When the global flag holds a boolean true, a first pass over the whole list
                // prefers files marked IsMachining. If none qualifies, control falls through to
                // the normal pass.
                if (Phoenix.TryGetObject("Phoenix.G.Tasks.EnableGlassCount", out compensationObject) && compensationObject is bool && (bool)compensationObject)
                {
                    for (int index = 0; index < Files.Count; index++)
                    {
                        GlassCutFileItem file = Files[index] as GlassCutFileItem;
                        if (file.CurState == StateType.Wait || file.CurState == StateType.LoadMCompleted || file.CurState == StateType.LabelCompleted || file.CurState == StateType.Completed)
                        {
                            if (file.IsMachining && file.ProcessedTimes < file.CycleTimes && file.IsEnable)//小于循环次数
                                return index;
                        }
                    }
                }

                // Normal pass from the current position. LabelCompleted counts as ready to cut
                // here, unlike in NextCanProcessFileIndex.
                for (int index = beginIndex; index < Files.Count; index++)
                {
                    GlassCutFileItem file = Files[index] as GlassCutFileItem;
                    if (file.CurState == StateType.Wait || file.CurState == StateType.LoadMCompleted || file.CurState == StateType.LabelCompleted || file.CurState == StateType.Completed)
                    {
                        if (file.ProcessedTimes < file.CycleTimes && file.IsEnable)//小于循环次数
                            return index;
                    }
                }
                return -1;
            }
        }
        /// <summary>
        /// 获取第一个下料完成的文件索引
        /// </summary>
        ///<returns>文件索引，未找到时为-1</returns>
        public int GetFirstCompletedFileIndex
        {
            get
            {
                // Tests CurState, so it finds the first file whose overall state is Completed.
                for (int index = 0; index < Files.Count; index++)
                {
                    if ((Files[index] as LabelCutFileItem).CurState == StateType.Completed)
                    {
                        return index;
                    }
                }
                return -1;
            }
        }
        /// <summary>
        /// 获取第一个开料完成的文件索引
        /// </summary>
        ///<returns>文件索引，未找到时为-1</returns>
        public int GetFirstCompletedCutFileIndex
        {
            get
            {
                // Tests CutState, so it finds the first file whose cutting is Completed whatever
                // its overall state.
                for (int index = 0; index < Files.Count; index++)
                {
                    if ((Files[index] as LabelCutFileItem).CutState == StateType.Completed)
                    {
                        return index;
                    }
                }
                return -1;
            }
        }
        #region 扩展的任务属性,状态
        /// <summary>
        /// 复位开料状态
        /// </summary>
        public override bool ResetCutStates
        {
            set
            {
                // The call is logged for both values, but only true resets the cut states to Wait.
                Log.Inner((string.Format("多任务,复位开料状态,ResetCutStates,value={0}", value)));
                if (value)
                {
                    foreach (var file in Files)
                        (file as LabelCutFileItem).CutState = StateType.Wait;
                }
            }
        }
        /// <summary>
        /// 复位贴标状态
        /// </summary>
        public override bool ResetLabelStates
        {
            set
            {
                Log.Inner((string.Format("多任务,复位贴标状态,ResetLabelStates,value={0}", value)));
                if (value)
                {
                    foreach (var file in Files)
                        (file as LabelCutFileItem).LabelState = StateType.Wait;
                }
            }
        }
        public override bool EnableAllFiles
        {
            set
            {
                // Both values act: true sets every file's overall state to Wait, and false sets it
                // to NoProcess.
                Log.Inner((string.Format("多任务外部接口,启用所有文件,EnableAllFiles,value={0}", value)));
                foreach (var file in Files)
                    file.CurState = value ? StateType.Wait : StateType.NoProcess;
            }
        }
        #endregion
        #region 添加，插入

        public override string[] AddFiles
        {
            set
            {
                // An empty array changes nothing, including CurIndex.
                if (value.Length == 0)
                    return;
                // The whole batch is rejected if it would exceed the limit: with a limit of 100
                // and 98 files, adding 3 paths adds none.
                if (value.Length + Files.Count > FilesCountUpperLimit)
                {
                    Log.Warning(string.Format(Localizer.LS("MultiFilesTask.FileCountUpperLimit", "请注意，任务列表中限制刀路文件个数最多为{0}。"), FilesCountUpperLimit), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return;
                }

                int count = 0;
                // New files go right after CurIndex. count advances only for paths passed on to
                // InsertSingleFile, so they land in consecutive slots: with CurIndex 2 and a
                // skipped second path, the others go to 3 and 4.
                int currentIndex = CurIndex + 1;
                List<string> addFiles = new List<string>();
                foreach (var fullPath in value)
                {
                    // Duplicates are compared by file name without extension, and only when
                    // IsRestrictRepeatedFileName is on.
                    if (IsRestrictRepeatedFileName && IsContainFileName(Path.GetFileNameWithoutExtension(fullPath)))
                    {
                        Log.Warning(Path.GetFileName(fullPath) + Localizer.LS("MultiFilesTask.CannotAddRepeatedFile", "是重复的刀路文件，不可添加。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    }
                    else
                    {
                        InsertSingleFile(currentIndex + (count++), fullPath);
                        addFiles.Add(fullPath);
                    }
                }

                // Both sorts run after all insertions. When the glass flag is on, the size sort
                // runs last and decides the final order.
                if (AutoSortEnable)
                {
                    SortFiles(AreaSortType, NegativeFlag, PositiveFlag, FlagPlace);
                }
                object enableCompensationObj;
                if (Phoenix.TryGetObject("Phoenix.G.Tasks.EnableGlassCount", out enableCompensationObj) && enableCompensationObj is bool && (bool)enableCompensationObj)
                {
                    //玻璃文件添加后排序
                    SortFilesBySizeEx(-1);
                }
                // Sets CurIndex back to its value on entry. Conversion then receives every path
                // that was handed to InsertSingleFile.
                CurIndex = currentIndex - 1;

                //如果需要转成ncex格式
                if (IsConvertToNcex)
                    Phoenix.G.NcEditorHost.BatchConvertFile = addFiles.ToArray();
            }
        }


        public override string AddFile
        {
            // Wraps the single path in an array, so the same limit, duplicate and sort rules
            // apply.
            set { AddFiles = new[] { value }; }
        }

        public override void InsertSingleFile(int currentIndex, string fullPath)
        {
            // Path and SourcePath use forward slashes, and OriginalPath keeps the raw path. Type
            // is the upper-cased extension without the dot, so "a.nc" gives "NC". BmpFilePath is
            // the file's directory.
            GlassCutFileItem file = new GlassCutFileItem
            {
                Path = fullPath.Replace("\\", "/")
                ,
                SourcePath = fullPath.Replace("\\", "/")
                ,
                OriginalPath = fullPath
                ,
                Name = Path.GetFileName(fullPath)
                ,
                Type = Path.GetExtension(fullPath).Replace(".", "").ToUpper()
                ,
                BmpFilePath = Path.GetDirectoryName(fullPath)
            };
            // If the name cannot be parsed, the file is dropped before it touches Files or any
            // index.
            if (!AnylizeByFileName(file))
                return;

            // -1, or any index at or past the end, appends. When the insert lands at or before a
            // valid CurProcessIndex, that index is moved up by one so it keeps pointing at the
            // same file.
            if (currentIndex <= -1)
                Files.Add(file);
            else if (currentIndex < Files.Count)
                Files.Insert(currentIndex, file);
            else
                Files.Add(file);

            //刀路文件排序时,修改CurProcessIndex位置
            if (CurProcessIndex >= currentIndex && CurProcessIndex != -1 && currentIndex > -1)
                CurProcessIndex += 1;

            // 重绘文件索引
            for (int i = 0; i < Files.Count; i++)
            {
                // Every file is renumbered with a 1-based Index after each insert, which
                // FilterFiles lookups depend on.
                Files[i].Index = i + 1;
            }
            // Marks the task as modified.
            IsEdit = true;
        }

        /// <summary>
        /// 根据文件名解析玻璃尺寸和加工数
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private bool AnylizeByFileName(GlassCutFileItem file)
        {
            string filenameNoExt = Path.GetFileNameWithoutExtension(file.Path);
            string pattern;
            // Enum.Parse accepts any integer string. A number with no matching member hits no case
            // below, leaves the item's fields unset and still returns true.
            NamingMethodEnum namingMethod = (NamingMethodEnum)Enum.Parse(typeof(NamingMethodEnum), FileNamingMethod.ToString());

            //解析错误则跳过该文件，避免向刀路序列表中添加了不完整的刀路文件
            try
            {
                switch (namingMethod)
                {
                    case NamingMethodEnum.XXX_Image_CycleTimes_Length_Width:
                        {
                            // The pattern is not anchored, and the values are then taken by
                            // position after splitting on '_': "P_12_3_800.5_600" gives ImageNum
                            // 12, CycleTimes 3, Length 800.5 and Width 600. Each dimension needs
                            // at least two digits, so "5" fails while "50" or "5.0" matches.
                            pattern = @"[^_]+_\d+_\d+_(\d{1,}\.{0,1}\d{1,})_(\d{1,}\.{0,1}\d{1,})";
                            if (!Regex.Match(filenameNoExt, pattern).Success) { return false; }
                            string[] paramteters = filenameNoExt.Split(new char[] { '_' });
                            file.ImageNum = int.Parse(paramteters[1]);
                            file.CycleTimes = int.Parse(paramteters[2]);
                            // Parsed numbers go through UnitService.MetricFromSLU with "mm" before
                            // being stored.
                            file.Length = UnitService.MetricFromSLU(double.Parse(paramteters[3]), "mm");
                            file.Width = UnitService.MetricFromSLU(double.Parse(paramteters[4]), "mm");
                        }
                        break;
                    case NamingMethodEnum.XXX_Image_CycleTimes_Width_Length:
                        {
                            // Same pattern and split as above, except the third field is the width
                            // and the fourth the length.
                            pattern = @"[^_]+_\d+_\d+_(\d{1,}\.{0,1}\d{1,})_(\d{1,}\.{0,1}\d{1,})";
                            if (!Regex.Match(filenameNoExt, pattern).Success) { return false; }
                            string[] paramteters = filenameNoExt.Split(new char[] { '_' });
                            file.ImageNum = int.Parse(paramteters[1]);
                            file.CycleTimes = int.Parse(paramteters[2]);
                            file.Width = UnitService.MetricFromSLU(double.Parse(paramteters[3]), "mm");
                            file.Length = UnitService.MetricFromSLU(double.Parse(paramteters[4]), "mm");
                        }
                        break;
                    case NamingMethodEnum.XXX_Image_Length_Width_CycleTimes:
                        {
                            // Dimensions are joined by '×' in the third field and the cycle count
                            // comes last: "P_7_1200×800_4" gives ImageNum 7, Length 1200, Width
                            // 800 and CycleTimes 4.
                            pattern = @"[^_]+_((\d{1,}\.{0,1}\d{1,})×(\d{1,}\.{0,1}\d{1,}))_(\d+)";
                            if (!Regex.Match(filenameNoExt, pattern).Success) { return false; }
                            string[] paramteters = filenameNoExt.Split(new char[] { '_' });
                            file.ImageNum = int.Parse(paramteters[1]);
                            string[] parameters = paramteters[2].Split(new char[] { '×' });
                            file.Length = UnitService.MetricFromSLU(double.Parse(parameters[0]), "mm");
                            file.Width = UnitService.MetricFromSLU(double.Parse(parameters[1]), "mm");
                            file.CycleTimes = int.Parse(paramteters[3]);
                        }
                        break;
                    case NamingMethodEnum.XXX_Image_Width_Length_CycleTimes:
                        {
                            // Same layout as above, except the width comes before the '×' and the
                            // length after it.
                            pattern = @"[^_]+_((\d{1,}\.{0,1}\d{1,})×(\d{1,}\.{0,1}\d{1,}))_(\d+)";
                            if (!Regex.Match(filenameNoExt, pattern).Success) { return false; }
                            string[] paramteters = filenameNoExt.Split(new char[] { '_' });
                            file.ImageNum = int.Parse(paramteters[1]);
                            string[] parameters = paramteters[2].Split(new char[] { '×' });
                            file.Width = UnitService.MetricFromSLU(double.Parse(parameters[0]), "mm");
                            file.Length = UnitService.MetricFromSLU(double.Parse(parameters[1]), "mm");
                            file.CycleTimes = int.Parse(paramteters[3]);
                        }
                        break;
                    // No parsing is done: ImageNum becomes 0, one cycle is set, and length and
                    // width keep their defaults.
                    case NamingMethodEnum.XXX:
                        file.ImageNum = 0;
                        file.CycleTimes = 1;
                        break;
                }
            }
            catch
            {
                // Any exception, such as an out-of-range field index or a number too large for
                // int, is logged and the file is skipped.
                Log.Information(Localizer.LS("MultiFilesTask.AnylizeByFileName", "文件名解析失败，跳过添加该文件：") + filenameNoExt);
                return false;
            }
            return true;
        }
        #endregion
        #region 内部属性
        /// <summary>
        /// 外部接口调用，按规格排序
        /// </summary>
        public int SortFilesBySize
        {
            set
            {
                Log.Inner((string.Format("多任务外部接口,按规格排序,SortFilesBySize：value={0}", value)));
                // Logs the external call and hands the value to SortFilesBySizeEx.
                SortFilesBySizeEx(value);
            }
        }
        /// <summary>
        /// 按规格排序
        /// </summary>
        /// <param name="index">排序方式参数</param>
        public void SortFilesBySizeEx(int index)
        {
            Log.Inner(string.Format("多任务,文件列表排序,SortFilesBySizeEx", new object[] { }));

            // Machining files come first, then sent files, then the rest by descending length,
            // width and thickness. OfType keeps only glass items, so entries of other types would
            // not survive the rebuild below.
            List<GlassCutFileItem> tempFiles =
            Files.OfType<GlassCutFileItem>()
            .OrderByDescending(f => { return f.IsMachining; })
            .ThenByDescending(f => { return f.IsSend; })
            .ThenByDescending(f => { return f.Length; })
            .ThenByDescending(f => { return f.Width; })
            .ThenByDescending(f => { return f.Thickness; })
            .ToList();

                Files.Clear();
                for (int i = 0; i < tempFiles.Count(); i++)
                {
                    Files.Add(tempFiles[i]);
                }
            

            // Renumbers every file with a 1-based Index to match the new order.
            for (int i = 0; i < Files.Count; i++)
            {
                Files[i].Index = i + 1;
            }
            // Marks the task as modified and refreshes the bound view so the new order shows.
            IsEdit = true;
            FilesViwRefrsh();
            NotifyPropertyChanged("FilesView");
        }

        #endregion
    }
}
