/*
 * Manages a queue of label-file items and their front and back cutting programs for a multi-file
 * machining task. Items enter in two ways. InsertSingleFile adds one file and derives its front
 * and back cut paths from the file name. AddFilesByListXml adds batches: it copies each List.xml
 * folder under ListPath and has TranslateXml read one item per Cycle element. Both ways renumber
 * every item with a 1-based Index and set IsEdit; while running, NextWaitFileIndex picks the next
 * item still needing work, and UpdateCurFileState maps a generic state word onto the label, front,
 * back or overall state of the current item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.IO;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace MultiFilesBasic
{
    /// <summary>
    /// 贴标、开头、NCEX文件
    /// </summary>
    [Serializable]
    public class LabelTask : Task
    {
        /// <summary>
        /// 仅导入开料文件（需支持LabelSign机制）
        /// </summary>
        public bool OnlyLoadCutFile { get; set; }

        /// <summary>
        /// Maps each generic state word accepted by UpdateState to four states in a fixed order:
        /// label, front, back, then overall. UpdateState picks entries by positions 0 to 3, so the
        /// order inside the constructor lists must be kept.
        /// </summary>
        Dictionary<string, List<StateType>> stateDictionary = new Dictionary<string, List<StateType>>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public LabelTask()
        {
            stateDictionary.Add("Abnormal", new List<StateType>() { StateType.LabelAbnormal, StateType.FrontAbnormal, StateType.BackAbnormal, StateType.Abnormal });
            stateDictionary.Add("Processing", new List<StateType>() { StateType.LabelProcessing, StateType.FrontProcessing, StateType.BackProcessing, StateType.Processing });
            stateDictionary.Add("Completed", new List<StateType>() { StateType.LabelCompleted, StateType.FrontCompleted, StateType.BackCompleted, StateType.Completed });
        }

        /// <summary>
        /// 添加多个单个文件将记录在List.xml文件中
        /// </summary>
        public override void InsertSingleFile(int currentIndex, string fullPath)
        {
            LabelFileItem file = new LabelFileItem();
            // SourcePath uses forward slashes, while BmpFilePath below is taken from the unaltered
            // path.
            file.SourcePath = fullPath.Replace("\\", "/");
            file.Name = Path.GetFileName(fullPath);
            // The extension without its dot, upper-cased; e.g. "part.nc" gives "NC".
            // MatchCuttingFiles branches on this value.
            file.Type = Path.GetExtension(fullPath).Replace(".", "").ToUpper();
            file.Path = file.SourcePath;
            file.BmpFilePath = Path.GetDirectoryName(fullPath);
            Log.Inner(string.Format("多任务,添加文件,InsertSingleFile,SourcePath={0}", file.SourcePath));
            //解析文件内容将之贴标处的Name属性更新为贴标号，双击打开该足部文件的标签文件
            string labelPath;
            // LabelPath is set here only when TranslateFile succeeds. MatchCuttingFiles runs
            // afterwards and, for an NCEX file whose name contains LableSign, overwrites LabelPath
            // with SourcePath.
            if (TranslateFile(file, out labelPath))
            {
                file.LabelPath = labelPath;
            }
            //添加文件时直接进行开料文件匹配
            MatchCuttingFiles(file);
            // Any index outside 0..Count-1, including -1, appends at the end instead of inserting.
            if (currentIndex > -1 && currentIndex < Files.Count)
            {
                Files.Insert(currentIndex, file);
            }
            else
            {
                Files.Add(file);
            }
            //如果已进入处理单元，相当于窗体中选中对应位置插入刀路文件，
            //此时处理图像的index会随之递增
            if (currentIndex > -1 && currentIndex < Files.Count - 1 && CurProcessIndex >= currentIndex&&CurProcessIndex!=-1)
            {
                // Shifts the processing pointer only when the file was truly inserted, not
                // appended, at or before it. E.g. with 5 files, CurProcessIndex 2 and an insert at
                // 1: Count becomes 6, 1 < 5 and 2 >= 1, so CurProcessIndex becomes 3 and still
                // points at the same file.
                CurProcessIndex++;
            }
            // Index is 1-based and rebuilt after every change. GetNextEffectiveFileIndex relies on
            // Index - 1 being the item's position in Files.
            for (int i = 0; i < Files.Count; i++)
            {
                Files[i].Index = i + 1;
            }
            IsEdit = true;
        }

        /// <summary>
        /// 添加多个文件到队列中。通过数组形式传入。
        /// 一开始list.xml文件路径是存储在Ini文件中的，
        /// 现考虑到优化和效率问题，
        /// 提取list.xml文件到md5格式的文件夹中，
        /// 添加一次删除一次，
        /// 呈现出线性添加的现象
        /// </summary>
        /// <param name="files">List.xml文件路径数组</param>
        public override void AddFilesByListXml(string[] files)
        {
            if (files.Length == 0)
            {
                return;
            }
            for (int i = 0; i < files.Length; i++)
            {
                Log.Inner(string.Format("多任务,添加文件,AddFilesByListXml,xmlPath={0}", files[i]));
                List<LabelFileItem> list = new List<LabelFileItem>();
                // TranslateXml returns null only when it threw. An xml with no Cycle elements, or
                // whose copy failed, gives an empty list and adds nothing.
                list = TranslateXml<LabelFileItem>(files[i]);
                if (list == null)
                {
                    //xml解析失败
                    Log.Warning(Localizer.LS("MultiFilesTask.ListXmlTranslateField", "List.xml翻译失败，请检查文件是否有误。"));
                    // Returning here leaves items from earlier xml paths in Files but skips the
                    // sort, renumbering and IsEdit below.
                    return;
                }
                // The limit is checked against the whole parsed list, including items later
                // rejected as duplicates.
                if (list.Count() + this.Files.Count > FilesCountUpperLimit)
                {
                    //添加过多文件
                    Log.Warning(string.Format(Localizer.LS("MultiFilesTask.FileCountUpperLimit", "请注意，任务列表中限制刀路文件个数最多为{0}。"), FilesCountUpperLimit), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return;
                }
                foreach (var item in list)
                {
                    // With IsRestrictRepeatedFileName on, an item whose name without extension is
                    // already present is only warned about and skipped. The rest of the list is
                    // still added.
                    if (IsRestrictRepeatedFileName && IsContainFileName(Path.GetFileNameWithoutExtension(item.Name)))
                    {
                        Log.Warning(item.Name + Localizer.LS("MultiFilesTask.CannotAddRepeatedFile", "是重复的刀路文件，不可添加。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    }
                    else
                    {
                        Log.Inner(string.Format("多任务,添加文件,AddFilesByListXml,SourcePath={0}", item.SourcePath));
                        Files.Add(item);
                    }
                }
            }
            // Sorting runs once after all lists are added, and before renumbering, so Index
            // follows the sorted order.
            if (AutoSortEnable)
            {
                SortFiles(AreaSortType, NegativeFlag, PositiveFlag, FlagPlace);
            }
            for (int i = 0; i < Files.Count; i++)
            {
                Files[i].Index = i + 1;
            }
            IsEdit = true;
        }

        /// <summary>
        /// 解析compound文件
        /// </summary>
        /// <typeparam name="T">FileItem泛型系列，List文件对应该泛型数量的FileItem</typeparam>
        /// <param name="sourceFilePath">List文件路径</param>
        /// <returns>FileItem集合</returns>
        protected override List<T> TranslateXml<T>(string sourceFilePath)
        {
            try
            {
                List<T> fileItems = new List<T>();
                // Only LabelFileItem is handled, and the casts to LabelFileItem below depend on
                // this check. Any other T gets an empty list.
                if (typeof(T).Name != "LabelFileItem")
                {
                    return fileItems;
                }
                DirectoryInfo srcDir = new DirectoryInfo(sourceFilePath);
                string xmlFile = "";
                // The copy target is a folder under ListPath named after the folder that holds the
                // source List.xml.
                string destRootDirectory = Path.Combine(this.ListPath, Directory.GetParent((sourceFilePath)).Name);
                if (!Directory.Exists(destRootDirectory))
                {
                    Directory.CreateDirectory(destRootDirectory);
                }
                //将List.xml所在文件夹中的文件拷贝至md5编码文件夹下
                if (!this.CopyAllFileToDirectory(Path.GetDirectoryName(sourceFilePath), destRootDirectory))
                {
                    // A failed copy returns an empty list, not null, so AddFilesByListXml carries
                    // on with the next xml.
                    Log.Warning(string.Format(Localizer.LS("MultiFiles.CopyDirectoryFaild", "文件夹{0}未完成拷贝，请重试。"), Path.GetDirectoryName(sourceFilePath)));
                    return fileItems;
                }
                xmlFile = Path.Combine(Path.Combine(ListPath, srcDir.Parent.ToString()), Path.GetFileName(sourceFilePath));
                //解析xml文件，根据其中记录的相对路径解析出文件
                List<XElement> fileNodesList = XElement.Load(xmlFile).Elements("Cycle").ToList();
                // Each Cycle element becomes one item, and its Field children carry Name/Value
                // attribute pairs.
                for (int i = 0; i < fileNodesList.Count(); i++)
                {
                    var fieldNodes = fileNodesList[i].Elements("Field");
                    T item = (T)Activator.CreateInstance(typeof(T));
                    // rootDirectory is the folder of the copied xml, so every path built below
                    // points into ListPath rather than the source folder.
                    string rootDirectory = Path.GetDirectoryName(xmlFile);
                    string filepath = string.Empty;
                    if (!OnlyLoadCutFile)
                    {
                        // A Cycle without a LabelName field passes null to Path.Combine, which
                        // throws. The catch then turns this into a null result for the whole file.
                        filepath = Path.Combine(rootDirectory, fieldNodes.FirstOrDefault(item1 => item1.Attribute("Name").Value == "LabelName")?.Attribute("Value").Value.ToString()).Replace("\\", "/");
                        if (!File.Exists(filepath))
                        {
                            //读取xml文件异常中断
                            Log.Warning(string.Format(Localizer.LS("MultiFiles.FileNotExist", "贴标文件{0}不存在，请检查。"), filepath));
                            // break stops reading the remaining Cycles, but items parsed so far
                            // are still returned.
                            break;
                        }
                        item.SourcePath = filepath;
                        item.BmpFilePath = rootDirectory;
                        if (fieldNodes.FirstOrDefault(item1 => item1.Attribute("Name").Value == "LargeImage") != null)
                        {
                            item.LargeImagePath = Path.Combine(item.BmpFilePath, fieldNodes.FirstOrDefault(item1 => item1.Attribute("Name").Value == "LargeImage")?.Attribute("Value").Value.ToString());
                        }
                        if (fieldNodes.FirstOrDefault(item1 => item1.Attribute("Name").Value == "SmallImage") != null)
                        {
                            item.SmallImagePath = Path.Combine(item.BmpFilePath, fieldNodes.FirstOrDefault(item1 => item1.Attribute("Name").Value == "SmallImage")?.Attribute("Value").Value.ToString());
                        }
                    }
                    //分别对正反面开料文件路径进行赋值
                    if (fieldNodes.FirstOrDefault(item1 => item1.Attribute("Name").Value == "PlateID") != null)
                    {
                        (item as LabelFileItem).PositiveCutPath = Path.Combine(rootDirectory, fieldNodes.FirstOrDefault(item1 => item1.Attribute("Name").Value == "PlateID")?.Attribute("Value").Value.ToString()).Replace("\\", "/");
                        // PlateID takes precedence over PlateIDZ for the front cut path, and
                        // CuttingFilePath follows whichever one was found.
                        item.CuttingFilePath = (item as LabelFileItem).PositiveCutPath;
                    }
                    else if (fieldNodes.FirstOrDefault(item1 => item1.Attribute("Name").Value == "PlateIDZ") != null)
                    {
                        (item as LabelFileItem).PositiveCutPath = Path.Combine(rootDirectory, fieldNodes.FirstOrDefault(item1 => item1.Attribute("Name").Value == "PlateIDZ")?.Attribute("Value").Value.ToString()).Replace("\\", "/");
                        item.CuttingFilePath = (item as LabelFileItem).PositiveCutPath;
                    }

                    // The back cut path is read independently of the front one and does not change
                    // CuttingFilePath.
                    if (fieldNodes.FirstOrDefault(item1 => item1.Attribute("Name").Value == "PlateIDF") != null)
                    {
                        (item as LabelFileItem).NegativeCutPath = Path.Combine(rootDirectory, fieldNodes.FirstOrDefault(item1 => item1.Attribute("Name").Value == "PlateIDF")?.Attribute("Value").Value.ToString()).Replace("\\", "/");
                    }
                    // Color, Thickness and PlateType stay null when their Field is absent.
                    item.Color = fieldNodes.FirstOrDefault(item1 => item1.Attribute("Name").Value == "Color")?.Attribute("Value").Value.ToString();
                    item.Thickness = fieldNodes.FirstOrDefault(item1 => item1.Attribute("Name").Value == "Thickness")?.Attribute("Value").Value.ToString();
                    item.PlateType = fieldNodes.FirstOrDefault(item1 => item1.Attribute("Name").Value == "PlateType")?.Attribute("Value").Value.ToString();
                    // In cut-only mode the item is named after its front cutting file, because no
                    // label file was read.
                    item.Name = OnlyLoadCutFile ? Path.GetFileName(item.CuttingFilePath) : Path.GetFileName(item.SourcePath);
                    item.Type = Path.GetExtension(item.SourcePath).Replace(".", "").ToUpper();
                    item.Path = item.SourcePath;
                    //更新文件item中贴标处的文件路径到默认的xml转换以文件夹命名的以贴标号结尾的标签文件
                    string labelPath;
                    // On success, Path and LabelPath both point to the translated label file.
                    // Otherwise LabelPath falls back to Path, which equals SourcePath.
                    if (TranslateFile(item, out labelPath))
                    {
                        item.Path = labelPath;
                        (item as LabelFileItem).LabelPath = labelPath;
                    }
                    else
                    {
                        (item as LabelFileItem).LabelPath = item.Path;
                    }
                    fileItems.Add(item);
                }
                return fileItems;
            }
            catch (Exception exp)
            {
                Log.Warning(Localizer.LS("MultiFiles.FileInvaild", "文件内容不合法：") + exp.Message);
                // Unlike the empty lists above, null tells AddFilesByListXml to stop adding.
                return null;
            }
        }

        /// <summary>
        /// 当刀路运行或发现异常时，写对应的状态
        /// </summary>
        public override string UpdateCurFileState
        {
            set
            {
                Log.Inner(string.Format("更新文件状态,MultiFilesBasic.LabelTask.UpdateCurFileState,value={0}", value));
                // Setter only. The value is either a generic state word or a StateType name, and
                // UpdateState resolves which.
                UpdateState(value);
            }
        }

        /// <summary>
        /// 获取下一个状态为等候的文件在Files中的索引
        /// </summary>
        /// <returns>返回下一个等待索引，-1为无等待文件</returns>
        public override int NextWaitFileIndex
        {
            get
            {
                return GetNextEffectiveFileIndex();
            }
        }

        /// <summary>
        /// 获取当前的等待文件中的位置，
        /// 未达插入位置贴标文件不跳过，
        /// 已插入位置的贴标、正反文件跳过。文件集合中的顺序即为插入顺序
        /// </summary>
        /// <returns></returns>
        private int GetNextEffectiveFileIndex()
        {
            for (int i = 0; i < this.FilterFiles.Count; i++)
            {
                // Items that have run all their CycleTimes are marked Completed and skipped,
                // whatever partial state they held.
                if ((this.FilterFiles[i] as LabelFileItem).ProcessedTimes >= (this.FilterFiles[i] as LabelFileItem).CycleTimes)
                {
                    (this.FilterFiles[i] as LabelFileItem).CurState = StateType.Completed;
                    continue;
                }
                // A partial state (label, front or back completed) counts as still pending, so the
                // same item is returned again for its next step.
                if ((this.FilterFiles[i] as LabelFileItem).IsWaiting || (this.FilterFiles[i] as LabelFileItem).CurState.Equals(StateType.LabelCompleted) ||
                    (this.FilterFiles[i] as LabelFileItem).CurState.Equals(StateType.BackCompleted) ||
                    (this.FilterFiles[i] as LabelFileItem).CurState.Equals(StateType.FrontCompleted))
                {
                    // Index - 1 converts the 1-based Index to a position in Files, not in
                    // FilterFiles. E.g. a filtered item with Index 4 gives 3.
                    return (this.FilterFiles[i] as LabelFileItem).Index - 1;
                }
            }
            // -1 means no item is pending.
            return -1;
        }

        /// <summary>
        /// 更新状态
        /// </summary>
        /// <param name="state">状态：异常，正在运行，完成中的一种</param>
        private void UpdateState(string state)
        {
            LabelFileItem file = this.CurProcessFile as LabelFileItem;
            if (file == null)
            {
                Log.Inner(string.Format("状态更新失败，CurProcessIndex值为{0}。", CurProcessIndex));
                return;
            }
            // The file name of the program the auto channel is running decides which part of the
            // item the state belongs to.
            string path = Path.GetFileName(Phoenix.G.Ch0.Auto.FilePath);
            // A string that is not one of the three generic keys is taken as a StateType name and
            // stored directly, e.g. "LabelAbnormal". An unknown name only logs a warning and
            // leaves the state unchanged.
            if (!stateDictionary.ContainsKey(state))
            {
                StateType parsedState = StateType.NoProcess;
                if (!Enum.TryParse(state, out parsedState))
                {
                    Log.Warning(string.Format(Localizer.LS("MultiFilesTask.StateInvaild", "{0}加工状态不存在"), state));
                    return;
                }
                if (file.CurState == parsedState)
                {
                    return;
                }
                file.CurState = parsedState;
                return;
            }
            // Comparisons use file names only and are tried in the order label, front, back. If
            // two of these share a name, the earlier branch wins.
            if (path == Path.GetFileName(file.LabelPath))
            {
                // When the label program completes and the item has no front cut name, the state
                // is set to position 1, FrontCompleted, instead of LabelCompleted.
                if (state == "Completed" && string.IsNullOrEmpty(file.PositiveCutName))
                {
                    file.CurState = stateDictionary[state][1];
                }
                else
                {
                    file.CurState = stateDictionary[state][0];
                }
            }
            else if (path == Path.GetFileName(file.PositiveCutName))
            {
                file.CurState = stateDictionary[state][1];
            }
            else if (path == Path.GetFileName(file.NegativeCutName))
            {
                file.CurState = stateDictionary[state][2];
            }
            else
            {
                // A running program that matches none of the item's files gets the overall state;
                // e.g. "Processing" becomes Processing.
                file.CurState = stateDictionary[state][3];
            }
        }

        /// <summary>
        /// 在假贴标结尾文件情况下，通过相应的字符解析并保存对应的正反文件标签，
        /// 以便运行调用
        /// </summary>
        /// <param name="file">文件</param>
        private void MatchCuttingFiles(LabelFileItem file)
        {
            string srcName = Path.GetFileNameWithoutExtension(file.SourcePath);
            // Only files whose name without extension contains LableSign are matched; other files
            // get no cut paths here.
            if (!srcName.Contains(this.LableSign))
            {
                return;
            }
            if (file.Type == "NCEX")
            {
                // An NCEX file carrying the sign is itself used as the label path.
                file.LabelPath = file.SourcePath;
            }
            string rootPath = Path.GetDirectoryName(file.SourcePath);
            // Every occurrence of LableSign is removed to get the base name. E.g. with LableSign
            // "-L", PositiveFlag "-F", NegativeFlag "-B" and FlagPlace 1, "part-L.nc" gives front
            // "part-F.nc" and back "part-B.nc". With FlagPlace 2 it gives "-Fpart.nc" and
            // "-Bpart.nc".
            string baseName = srcName.Replace(this.LableSign, "");
            string fn = "";
            string bn = "";
            // Any FlagPlace other than 1 or 2 leaves both names empty, so only a file named by the
            // bare extension is looked for.
            if (this.FlagPlace == 1)
            {
                fn = baseName + this.PositiveFlag;
                bn = baseName + this.NegativeFlag;
            }
            else if (FlagPlace == 2)
            {
                fn = this.PositiveFlag + baseName;
                bn = this.NegativeFlag + baseName;
            }
            // CYC, NC and ANC sources all pair with ".nc" cut files, and NCEX with ".ncex". Other
            // types return here without any matching.
            if (file.Type.Equals("CYC") || file.Type.Equals("NC") || file.Type.Equals("ANC"))
            {
                fn += ".nc";
                bn += ".nc";
            }
            else if (file.Type.Equals("NCEX"))
            {
                fn += ".ncex";
                bn += ".ncex";
            }
            else
            {
                return;
            }
            string frontPath = Path.Combine(rootPath, fn);
            string backPath = Path.Combine(rootPath, bn);
            // Each side is set only if its file exists. A missing side is logged at information
            // level, and the other side is still tried.
            if (File.Exists(frontPath))
            {
                file.PositiveCutPath = frontPath;
                file.CuttingFilePath = frontPath;
            }
            else
            {
                Log.Information(string.Format(Localizer.LS("MultiFilesTask.NoPositiveCutFile", "未找到{0}对应的正面开料文件"), Path.GetFileName(file.SourcePath)));
            }
            if (File.Exists(backPath))
            {
                file.NegativeCutPath = backPath;
            }
            else
            {
                Log.Information(string.Format(Localizer.LS("MultiFilesTask.NoNegativeCutFile", "未找到{0}对应的反面开料文件"), Path.GetFileName(file.SourcePath)));
            }
        }
    }
}
