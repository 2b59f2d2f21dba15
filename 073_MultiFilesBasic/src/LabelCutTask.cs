/*
 * Builds and maintains a task list of label/cut items: label files added one at a time, by a
 * directory scan or from List.xml descriptors are paired with a cut file, translated when their
 * type needs it, and stored in Files with a 1-based Index that is renumbered after each change.
 * Two cursors, curLabelIndex and curCutIndex, point into Files for the labelling and cutting
 * stages. The GetFirstWait properties pick the next item for each stage from FilterFiles and map
 * it back to a Files position through Index - 1. Several write-only properties act as commands
 * that reset states, delete finished items or toggle start buttons. Items with an empty Path are
 * cut-only, and InsertSingleFile refuses to mix them with continuous items in either direction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.IO;
using System.Windows;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using MultiFilesBasic;
using System.Text.RegularExpressions;

namespace MultiFilesBasic
{
    [Serializable]
    public class LabelCutTask : Task
    {
        /// <summary>
        /// Subpath that replaces the label file's name in its full path to locate the matching cut
        /// file, so an empty value means the cut file sits beside the label file.
        /// </summary>
        private string relativePosition = "";
        public string RelativePosition
        {
            get { return relativePosition; }
            set { relativePosition = value; }
        }

        private string cutName = "Label_|.cyc";
        public string CutName
        {
            get { return cutName; }
            set { cutName = value; }
        }

        /// <summary>
        /// Position in Files of the item at the labelling stage; -1 means none.
        /// </summary>
        private int curLabelIndex = -1;
        public int CurLabelIndex
        {
            get { return curLabelIndex; }
            set
            {
                // Out-of-range values are dropped silently, with no notification; -1 is accepted
                // so the cursor can be cleared, for example when DeleteAllComplete removes the
                // item at position 0.
                if (value >= Files.Count || value < -1) return;
                curLabelIndex = value;
                NotifyPropertyChanged("CurLabelIndex");
            }
        }
        public LabelCutFileItem LabelFile
        {
            get
            {
                // The bounds check keeps this null rather than throwing when the cursor is -1 or
                // the list has shrunk; the cast also gives null for items of another FileItem
                // type.
                if (curLabelIndex >= 0 && curLabelIndex < Files.Count) return Files[curLabelIndex] as LabelCutFileItem;
                return null;
            }
        }

        public LabelCutFileItem CutFile
        {
            get
            {
                if (curCutIndex >= 0 && curCutIndex < Files.Count) return Files[curCutIndex] as LabelCutFileItem;
                return null;
            }
        }

        /// <summary>
        /// Same rules as curLabelIndex, but for the cutting stage; the CutFile property reads
        /// through it.
        /// </summary>
        private int curCutIndex = -1;
        public int CurCutIndex
        {
            get { return curCutIndex; }
            set
            {
                if (value >= Files.Count || value < -1) return;
                curCutIndex = value;
                NotifyPropertyChanged("CurCutIndex");
            }
        }

        /// <summary>
        /// Builds an item from one file, finds and checks its cut file, translates it when needed,
        /// reads the plate size, then inserts it and renumbers. Each rejection logs a warning and
        /// returns before Files is touched.
        /// </summary>
        public override void InsertSingleFile(int currentIndex, string fullPath)
        {
            LabelCutFileItem fileItem = new LabelCutFileItem();
            fileItem.SourcePath = fullPath.Replace("\\", "/");
            fileItem.Name = Path.GetFileName(fullPath);
            fileItem.Type = Path.GetExtension(fullPath).Replace(".", "").ToUpper();
            fileItem.Path = fileItem.SourcePath;
            fileItem.BmpFilePath = Path.GetDirectoryName(fullPath);
            Log.Inner(string.Format("多任务,添加文件,InsertSingleFile,SourcePath={0}", fileItem.SourcePath));
            if (!OnlyLoadCutFile)
            {
                #region 1、识别为贴标文件
                // In search mode (LoadFilesInDirOfModel 2), a file without the label identifier is
                // kept as a cut-only item by clearing Path; in other modes it is rejected.
                if (!IsIdentifierFile(fileItem.Name, LableSign))
                {
                    if (LoadFilesInDirOfModel == 2) fileItem.Path = "";//搜索文件模式
                    else
                    {
                        Log.Warning(fileItem.Name + Localizer.LS("MultiFilesTask.NotDistinguishLabel", "未识别为贴标文件，不可添加。请确认贴标文件标识！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                        return;
                    }
                }
                #endregion

                string cycName = "";
                // A cut-only item is its own cut file, so its name is used as is.
                if (LoadFilesInDirOfModel == 2 && fileItem.Path == "") cycName = fileItem.Name;//只有开料文件
                else if (!ReplaceIdentifierFile(fileItem.Name, LableSign, PositiveFlag, out cycName))
                {
                    Log.Warning(fileItem.Name + Localizer.LS("MultiFilesTask.CannotAddByNotFind_Z", "找不到对应开料文件，不可添加。请确认相对路径或开料文件名！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return;
                }
                //2、识别开料文件是否存在
                string tmpCyc = Path.Combine(fullPath.Replace(fileItem.Name, RelativePosition), cycName);
                switch (fileItem.Type)
                {
                    case "CYC":
                    case "NC":
                    case "ANC":
                        // The cut file of these types always has the .NC extension, so
                        // ".../LABEL_1.CYC" becomes ".../LABEL_1.NC". The whole path is
                        // upper-cased first so the Replace matches regardless of case.
                        tmpCyc = tmpCyc.ToUpper().Replace("." + fileItem.Type, ".NC");
                        if (File.Exists(tmpCyc))
                        {
                            // A cut-only item in search mode leaves the switch here, skipping
                            // translation, and gets its CutPath from SourcePath below. Other items
                            // fall through to translation.
                            if (LoadFilesInDirOfModel == 2 && fileItem.Path == "") break;//搜索文件模式，只有开料文件
                        }
                        else
                        {
                            // The name is derived a second time with an empty third argument in
                            // place of PositiveFlag.
                            if (!ReplaceIdentifierFile(fileItem.Name, LableSign, "", out cycName))
                            {
                                Log.Warning(fileItem.Name + Localizer.LS("MultiFilesTask.CannotAddByNotFind_Z", "找不到对应开料文件，不可添加。请确认相对路径或开料文件名！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                                return;
                            }
                            tmpCyc = Path.Combine(fullPath.Replace(fileItem.Name, RelativePosition), cycName).ToUpper().Replace("." + fileItem.Type, ".NC");
                            // Only CYC must find its cut file at this point; for NC and ANC the
                            // cut file is checked later under the name the translator reports.
                            if (fileItem.Type == "CYC" && !File.Exists(tmpCyc))
                            {
                                Log.Warning(fileItem.Name + Localizer.LS("MultiFilesTask.CannotAddByNotFind_Z", "找不到对应开料文件，不可添加。请确认相对路径或开料文件名！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                                return;
                            }
                        }
                        string newFilepath = "";
                        // CYC goes through TranslateFile, and NC/ANC go through the NC translator.
                        // A CYC translation failure reaches the final else and returns without
                        // adding the item.
                        if (fileItem.Type != "NC" && fileItem.Type != "ANC" && TranslateFile(fileItem, out newFilepath))
                        {
                            fileItem.Path = newFilepath.Replace("\\", "/");
                        }
                        else if (fileItem.Type == "NC" || fileItem.Type == "ANC")
                        {
                            if (FileTranslator.NcTranslateToNC(fileItem, fileItem.SourcePath, fileItem.BmpFilePath, out newFilepath))
                            {
                                fileItem.Path = newFilepath.Replace("\\", "/");
                                //检查要导入文件的路径中是否存在，即NC翻译得到的开料文件FileTranslator.CutFileName  
                                tmpCyc = Path.Combine(fullPath.Replace(fileItem.Name, RelativePosition), FileTranslator.CutFileName);
                                if (!File.Exists(tmpCyc))
                                {
                                    Log.Warning(fileItem.Name + Localizer.LS("MultiFilesTask.CannotAddByNotFind_Z", "找不到对应开料文件，不可添加。请确认相对路径或开料文件名！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                                    return;
                                }
                            }
                            else return;
                        }
                        else return;
                        fileItem.CutPath = tmpCyc.Replace("\\", "/");
                        break;
                    case "NCEX":
                        // NCEX keeps its extension and is not translated, so Path stays the source
                        // path and only the cut file's existence is checked, with the same
                        // second-name fallback.
                        if (!File.Exists(tmpCyc))
                        {
                            if (!ReplaceIdentifierFile(fileItem.Name, LableSign, "", out cycName))
                            {
                                Log.Warning(fileItem.Name + Localizer.LS("MultiFilesTask.CannotAddByNotFind_Z", "找不到对应开料文件，不可添加。请确认相对路径或开料文件名！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                                return;
                            }
                            tmpCyc = Path.Combine(fullPath.Replace(fileItem.Name, RelativePosition), cycName);
                            if (!File.Exists(tmpCyc))
                            {
                                Log.Warning(fileItem.Name + Localizer.LS("MultiFilesTask.CannotAddByNotFind_Z", "找不到对应开料文件，不可添加。请确认相对路径或开料文件名！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                                return;
                            }
                        }
                        fileItem.CutPath = tmpCyc.Replace("\\", "/");
                        break;
                    // Other types are added untranslated and without a CutPath, so the plate-size
                    // parse below is skipped for them.
                    default:
                        break;
                }

                //只加开料，加工状态为NoProcess，相反则为Wait
                if (fileItem.Path == "")
                {
                    // A cut-only item may join only a list with no continuous items; the else
                    // branch applies the reverse rule.
                    if (Files.Where(it => it.Path != "").Count() > 0)
                    {
                        Log.Warning(Localizer.LS("MultiFilesTask.CannotImportOnlyKLProcessFile", "存在连续加工任务时不允许导入只有开料的任务！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                        return;
                    }
                    fileItem.LabelState = StateType.NoProcess;
                    fileItem.IsLabelEnable = false;
                    fileItem.CutPath = fileItem.SourcePath;
                }
                else if (Files.Where(it => it.Path == "").Count() > 0)
                {
                    Log.Warning(Localizer.LS("MultiFilesTask.CannotImportContuineProcessFile", "只有开料刀路的任务不允许导入可以连续加工的任务！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return;
                }
            }
            else
            {
                // When only cut files are loaded, no identifier or pairing checks run: the file is
                // its own cut file, and labelling stays enabled but in the NoProcess state.
                fileItem.LabelState = StateType.NoProcess;
                fileItem.IsLabelEnable = true;
                fileItem.CutPath = fileItem.SourcePath;
            }

            #region 解析开料文件的plateType
            // The size is read only when the item has no PlateType yet and CutPath names an
            // existing file.
            if (string.IsNullOrEmpty(fileItem.PlateType) && File.Exists(fileItem.CutPath))
            {
                // The decimal part is optional, so values such as "5" or "2440" are captured
                // whole.
                Regex lengthRegex = new Regex("BoardLength *\"(\\d+)(?:\\.\\d+)?\" *");
                Regex widthRegex = new Regex("BoardWidth *\"(\\d+)(?:\\.\\d+)?\" *");
                using (StreamReader sr = new StreamReader(fileItem.CutPath, System.Text.Encoding.Default))
                {
                    // Only the first line of the cut file is searched, and both fields must appear
                    // on it.
                    string firstLine = sr.ReadLine();
                    if (!string.IsNullOrEmpty(firstLine) && lengthRegex.IsMatch(firstLine) && widthRegex.IsMatch(firstLine))
                    {
                        // A first line holding BoardLength "2440.5" and BoardWidth "1220" gives
                        // PlateType "2440*1220".
                        fileItem.PlateType = lengthRegex.Match(firstLine).Groups[1].ToString() + "*" + widthRegex.Match(firstLine).Groups[1].ToString();
                    }
                }
            }
            #endregion
            // Any negative index appends, and an index past the end also appends, so an insert
            // cannot go out of range.
            if (currentIndex <= -1)
            {
                Files.Add(fileItem);
            }
            else
            {
                if (currentIndex < Files.Count) Files.Insert(currentIndex, fileItem);
                else Files.Add(fileItem);
            }
            // Index is kept equal to position + 1, which the GetFirstWait properties and the Reset
            // setters rely on to map filtered items back into Files.
            for (int i = 0; i < Files.Count; i++) Files[i].Index = i + 1;
            IsEdit = true;
        }

        /// <summary>
        /// Runs the same type-based translation as InsertSingleFile without pairing or storing the
        /// item. It returns the translated path, the normalised source path for other types, or an
        /// empty string when CYC or NC/ANC translation fails.
        /// </summary>
        public override string LoadLabelFile(string fullPath)
        {
            LabelCutFileItem fileItem = new LabelCutFileItem();
            fileItem.SourcePath = fullPath.Replace("\\", "/");
            fileItem.Name = Path.GetFileName(fullPath);
            fileItem.Type = Path.GetExtension(fullPath).Replace(".", "").ToUpper();
            fileItem.Path = fileItem.SourcePath;
            fileItem.BmpFilePath = Path.GetDirectoryName(fullPath);
            switch (fileItem.Type)
            {
                case "CYC":
                case "NC":
                case "ANC":
                    string newFilepath = "";
                    if (fileItem.Type != "NC" && fileItem.Type != "ANC" && TranslateFile(fileItem, out newFilepath))
                    {
                        fileItem.Path = newFilepath.Replace("\\", "/");
                    }
                    else if (fileItem.Type == "NC" || fileItem.Type == "ANC")
                    {
                        if (FileTranslator.NcTranslateToNC(fileItem, fileItem.SourcePath, fileItem.BmpFilePath, out newFilepath))
                        {
                            fileItem.Path = newFilepath.Replace("\\", "/");
                            break;
                        }
                        else return string.Empty;
                    }
                    else return string.Empty;
                    break;
                default:
                    break;
            }
            return fileItem.Path;
        }

        /// <summary>
        /// Adds every item described by the given List.xml files, skipping duplicate names when
        /// that restriction is on, then sorts and renumbers.
        /// </summary>
        public override void AddFilesByListXml(string[] files)
        {
            if (files.Length == 0) return;
            // The whole batch is refused while the list holds any cut-only item.
            if (Files.Where(it => it.Path == "").Count() > 0)
            {
                Log.Warning(Localizer.LS("MultiFilesTask.CannotImportContuineProcessFile", "只有开料刀路的任务不允许导入可以连续加工的任务！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return;
            }
            for (int i = 0; i < files.Length; i++)
            {
                Log.Inner(string.Format("多任务,添加文件,AddFilesByListXml,xmlPath={0}", files[i]));
                List<LabelCutFileItem> fileItems = TranslateXml<LabelCutFileItem>(files[i]);
                // A null result means TranslateXml hit an exception; the loop stops there, and
                // items added from earlier xml files stay in Files.
                if (fileItems == null)
                {
                    Log.Warning(Localizer.LS("MultiFilesTask.ListXmlTranslateField", "List.xml翻译失败，请检查文件是否有误。"));
                    return;
                }
                // The limit is checked for each xml file against the list as it has grown so far;
                // for example, with a limit of 10, 6 items present and 5 more described, this file
                // is refused.
                if (fileItems.Count() + Files.Count > FilesCountUpperLimit)
                {
                    Log.Warning(string.Format(Localizer.LS("MultiFilesTask.FileCountUpperLimit", "请注意，任务列表中限制刀路文件个数最多为{0}。"), FilesCountUpperLimit), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return;
                }
                foreach (LabelCutFileItem fileItem in fileItems)
                {
                    if (IsRestrictRepeatedFileName && IsContainFileName(Path.GetFileNameWithoutExtension(fileItem.Name)))
                    {
                        Log.Warning(fileItem.Name + Localizer.LS("MultiFilesTask.CannotAddRepeatedFile", "是重复的刀路文件，不可添加。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                        continue;
                    }
                    Log.Inner(string.Format("多任务,添加文件,AddFilesByListXml,SourcePath={0}", fileItem.SourcePath));
                    Files.Add(fileItem);
                }
            }
            //自动排序
            if (AutoSortEnable) SortFiles(AreaSortType, NegativeFlag, PositiveFlag, FlagPlace);
            for (int i = 0; i < Files.Count; i++) Files[i].Index = i + 1;
            IsEdit = true;
        }

        /// <summary>
        /// 翻译项目文件中的数据 List.xml 或者 XCell.xml
        /// </summary>
        /// <param name="sourceFilePath">待翻译的文件</param>
        /// <returns>翻译之后的FileItem集合</returns>
        protected override List<T> TranslateXml<T>(string sourceFilePath)
        {
            try
            {
                List<T> fileitems = new List<T>();
                if (typeof(T).Name != "LabelCutFileItem") return fileitems;
                DirectoryInfo dir = new DirectoryInfo(sourceFilePath);
                string xmlPath = "";//理论材料文件目录
                // The xml's whole folder is copied under ListPath into a folder with the same name
                // as the xml's parent folder.
                string dest = Path.Combine(ListPath, Directory.GetParent(sourceFilePath).Name);
                if (!Directory.Exists(dest)) Directory.CreateDirectory(dest);
                if (!CopyAllFileToDirectory(Path.GetDirectoryName(sourceFilePath), dest))
                {
                    Log.Warning(String.Format(Localizer.LS("MultiFiles.CopyDirectoryFaild", "文件夹{0}未完成拷贝，请重试。"), Path.GetDirectoryName(sourceFilePath)));
                    return fileitems;
                }
                xmlPath = Path.Combine(Path.Combine(ListPath, dir.Parent.ToString()), Path.GetFileName(sourceFilePath));
                // Each Cycle element is one item, and its Field children carry Name/Value pairs
                // that GetAttribute reads.
                List<XElement> cycles = XElement.Load(xmlPath).Elements("Cycle").ToList();
                for (int i = 0; i < cycles.Count(); i++)
                {
                    IEnumerable<XElement> params_ = cycles[i].Elements("Field");
                    T fileItem = (T)Activator.CreateInstance(typeof(T));
                    // File names in the fields are resolved against the folder of xmlPath.
                    string directory = Path.GetDirectoryName(xmlPath);
                    string resu = "";
                    string cutFileName = "";//开料文件的名称
                    if (!OnlyLoadCutFile)
                    {
                        if (GetAttribute(params_, "LabelName", out cutFileName)) resu = Path.Combine(directory, cutFileName).Replace("\\", "/");
                        // A missing LabelName leaves resu empty, so this check also fails then;
                        // break stops reading later cycles and returns the items built so far.
                        if (!File.Exists(resu))
                        {
                            Log.Warning(string.Format(Localizer.LS("MultiFiles.FileNotExist", "贴标文件{0}不存在，请检查。"), resu));
                            break;
                        }
                        if (GetAttribute(params_, "LargeImage", out cutFileName)) (fileItem as FileItem).LargeImagePath = Path.Combine(directory, cutFileName);
                        if (GetAttribute(params_, "SmallImage", out cutFileName)) (fileItem as FileItem).SmallImagePath = Path.Combine(directory, cutFileName);
                    }
                    else
                    {
                        (fileItem as LabelCutFileItem).LabelState = StateType.NoProcess;
                        (fileItem as LabelCutFileItem).IsLabelEnable = false;
                    }
                    // PlateID takes priority, and PlateIDZ is used only when PlateID is absent;
                    // the same path goes to both CutPath and CuttingFilePath.
                    if (GetAttribute(params_, "PlateID", out cutFileName))
                    {
                        (fileItem as LabelCutFileItem).CutPath = Path.Combine(directory, cutFileName);
                        fileItem.CuttingFilePath = (fileItem as LabelCutFileItem).CutPath;
                    }
                    else if (GetAttribute(params_, "PlateIDZ", out cutFileName))
                    {
                        (fileItem as LabelCutFileItem).CutPath = Path.Combine(directory, cutFileName);
                        fileItem.CuttingFilePath = (fileItem as LabelCutFileItem).CutPath;
                    }

                    //其他参数
                    if (GetAttribute(params_, "Color", out cutFileName)) fileItem.Color = cutFileName;
                    // Numeric fields are rounded to two decimals, so "18.456" becomes "18.46";
                    // text that does not parse is kept as written.
                    if (GetAttribute(params_, "Thickness", out cutFileName, true)) fileItem.Thickness = cutFileName;
                    if (GetAttribute(params_, "PlateType", out cutFileName)) fileItem.PlateType = cutFileName;
                    if (GetAttribute(params_, "BasicMaterial", out cutFileName)) fileItem.BaseMaterial = cutFileName;
                    if (GetAttribute(params_, "Length", out cutFileName, true)) fileItem.Length = cutFileName;
                    if (GetAttribute(params_, "Width", out cutFileName, true)) fileItem.Width = cutFileName;
                    fileItem.SourcePath = resu;
                    fileItem.BmpFilePath = directory;
                    // When only cut files are loaded, resu stays empty, so the name comes from the
                    // cut file and Path is empty; these items are therefore cut-only.
                    fileItem.Name = !OnlyLoadCutFile ? Path.GetFileName(fileItem.SourcePath) : Path.GetFileName(fileItem.CuttingFilePath);
                    fileItem.Type = Path.GetExtension(fileItem.SourcePath).Replace(".", "").ToUpper();
                    fileItem.Path = fileItem.SourcePath;

                    if (!OnlyLoadCutFile)
                    {
                        string newFilepath = "";
                        // Unlike InsertSingleFile, a failed translation here keeps the item with
                        // Path left as the source path.
                        if (fileItem.Type != "NC" && fileItem.Type != "ANC" && TranslateFile(fileItem, out newFilepath))
                        {
                            fileItem.Path = newFilepath.Replace("\\", "/");
                        }
                        else if (fileItem.Type == "NC" || fileItem.Type == "ANC")
                        {
                            if (FileTranslator.NcTranslateToNC(fileItem, fileItem.SourcePath, fileItem.BmpFilePath, out newFilepath))
                            {
                                fileItem.Path = newFilepath.Replace("\\", "/");
                            }
                        }
                    }
                    fileitems.Add(fileItem);
                }
                return fileitems;
            }
            catch (Exception exp)
            {
                Log.Warning(Localizer.LS("MultiFiles.FileInvaild", "文件内容不合法：") + exp.Message);
                return null;
            }
        }

        /// <summary>
        /// 获取节点属性
        /// </summary>
        /// <param name="source">节点属性集合</param>
        /// <param name="name">属性名称</param>
        /// <param name="resu">属性对应值</param>
        /// <param name="isDouble">是否是浮点型</param>
        /// <returns>true：节点存在，并赋值给resu；false：节点不存在，</returns>
        private bool GetAttribute(IEnumerable<XElement> source, string name, out string resu, bool isDouble = false)
        {
            resu = "";
            // Takes the first Field whose Name matches. A Field without a Name or Value attribute
            // throws a NullReferenceException, which the catch in TranslateXml turns into a null
            // result.
            var node = source.FirstOrDefault(item => item.Attribute("Name").Value == name);
            if (node == null) return false;
            double res;
            // With isDouble, a parsable value is rounded to two decimals; otherwise the raw text
            // is returned.
            if (isDouble && double.TryParse(node.Attribute("Value").Value.ToString(), out res)) resu = Math.Round(res, 2).ToString();
            else resu = node.Attribute("Value").Value.ToString();
            return true;
        }

        /// <summary>
        /// Setting a folder path starts a load: mode 3 imports the top-level xml files, and the
        /// other modes scan the folder recursively for files accepted by CanAddFile.
        /// </summary>
        public override string LoadFilesInDir
        {
            set
            {
                Log.Inner(string.Format("多任务,装载文件,LoadFilesInDir：value={0}", value));
                string loadDir = value;
                if (!Directory.Exists(loadDir))
                {
                    Log.Warning(Localizer.LS("MultiFilesTask.FoldNoExists", "文件夹不存在，请确认。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return;
                }
                if (LoadFilesInDirOfModel == 3)//导入List.xml
                {
                    if (!Directory.Exists(loadDir))
                    {
                        Log.Warning(Localizer.LS("MultiFilesTask.FoldNoExists", "文件夹不存在，请确认。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                        return;
                    }
                    string[] listXmlFiles = Directory.GetFiles(loadDir, "*.xml", SearchOption.TopDirectoryOnly);
                    if (listXmlFiles.Count() > 0)
                    {
                        // AddFilesByListXml runs synchronously on the WPF dispatcher thread,
                        // because it changes Files.
                        Application.Current.Dispatcher.Invoke(() => { AddFilesByListXml(listXmlFiles); });
                    }
                    else { Log.Warning(Localizer.LS("MultiFilesTask.FoldNoExistsFiles", "文件夹不存在任何加工文件，请确认。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息")); ; }
                }
                else
                {
                    // The query is deferred, so each Count() and the foreach below repeat the
                    // directory scan and the CanAddFile filter.
                    var files = Directory.GetFiles(loadDir, "*.*", SearchOption.AllDirectories).Where(s => CanAddFile(s));
                    if (files.Count() > 0)
                    {
                        // The limit is checked once for the whole scan, so one file too many adds
                        // none of them.
                        if (files.Count() + Files.Count > FilesCountUpperLimit)
                        {
                            Log.Warning(string.Format(Localizer.LS("MultiFilesTask.FileCountUpperLimit", "请注意，任务列表中限制刀路文件个数最多为{0}。"), FilesCountUpperLimit), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                            return;
                        }
                        // Each path is assigned to AddFileInLast in scan order.
                        foreach (var file in files) AddFileInLast = file;
                        if (AutoSortEnable) SortFiles(AreaSortType, NegativeFlag, PositiveFlag, FlagPlace);//自动排序
                    }
                    else { Log.Warning(Localizer.LS("MultiFilesTask.FoldNoExistsLable", "文件夹不存在贴标文件，请确认。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息")); }
                }
            }
        }

        /// <summary>
        /// 要贴标的索引，只有在贴标和开料都使能时生效
        /// </summary>
        public virtual int GetFirstWaitLabelFileIndex
        {
            get
            {
                // Only filtered items are considered, and the result is converted back to a Files
                // position. For example, a filtered item with Index 5 returns 4.
                var filterFiles = FilterFiles;//先过滤
                for (int i = 0; i < filterFiles.Count; i++)
                {
                    // These four states count as still waiting for labelling, and the repeat count
                    // must not yet be reached; -1 means no item qualifies.
                    if ((filterFiles[i] as LabelCutFileItem).LabelState == StateType.Wait
                        || (filterFiles[i] as LabelCutFileItem).LabelState == StateType.LabelCompleted
                        || (filterFiles[i] as LabelCutFileItem).LabelState == StateType.LoadMCompleted
                        || (filterFiles[i] as LabelCutFileItem).LabelState == StateType.UnloadMCompleted)
                    {
                        if (filterFiles[i].ProcessedTimes < filterFiles[i].CycleTimes)
                        {
                            return filterFiles[i].Index - 1;
                        }
                    }
                }
                return -1;
            }
        }
        //连续加工要切割的索引
        public virtual int GetFirstWaitCutFileIndex
        {
            get
            {
                var filterFiles =FilterFiles;
                for (int i = 0; i < filterFiles.Count; i++)
                {
                    if ((filterFiles[i] as LabelCutFileItem).CutState == StateType.Wait
                        || (filterFiles[i] as LabelCutFileItem).CutState == StateType.LoadMCompleted
                        || (filterFiles[i] as LabelCutFileItem).CutState == StateType.UnloadMCompleted)
                    {
                        // An item is ready for cutting only after its labelling has completed or
                        // when it has no labelling at all.
                        if ((filterFiles[i] as LabelCutFileItem).LabelState == StateType.Completed || (filterFiles[i] as LabelCutFileItem).LabelState == StateType.NoProcess)
                        {
                            if (filterFiles[i].ProcessedTimes < filterFiles[i].CycleTimes)
                            {
                                return filterFiles[i].Index - 1;
                            }
                        }
                    }
                }
                return -1;
            }
        }

        /// <summary>
        /// 删除所有已完成的任务
        /// </summary>
        public bool DeleteAllComplete
        {
            // The assigned value is only logged; any assignment deletes every item whose
            // ProcessedTimes equals CycleTimes.
            set
            {
                Log.Inner(string.Format("多任务,删除已完成任务,DeleteAllComplete,value={0}", value));
                int i = 0;
                while (i < Files.Count)
                {
                    // After a removal i is not advanced, because the next item has shifted into
                    // position i.
                    if (Files[i].ProcessedTimes == Files[i].CycleTimes)
                    {
                        Files.Remove(Files[i]);
                        // Cursors at or after the removed position move back one. For example,
                        // with CurIndex 2, removing item 0 gives 1, and removing the current item
                        // itself moves the cursor to the previous item or to -1.
                        if (i <= CurIndex) CurIndex -= 1;
                        if (i <= curLabelIndex) CurLabelIndex = curLabelIndex - 1;
                        if (i <= curCutIndex) CurCutIndex = curCutIndex - 1;
                    }
                    else
                    {
                        i++;
                    }
                }
                for (int j = 0; j < Files.Count; j++) Files[j].Index = j + 1;
                // A cleared main cursor is set back to the first item when items remain; the label
                // and cut cursors are left at -1.
                if (CurIndex < 0 && Files.Count > 0) CurIndex = 0;
            }
        }

        /// <summary>
        /// 复位任务的贴标状态,配合人工放拆版
        /// </summary>
        public virtual bool ResetLabelStates
        {
            set
            {
                Log.Inner(string.Format("多任务,复位贴标状态,ResetLabelStates,value={0}", value));
                if (value)
                {
                    // Only filtered items are reset, and each is reached in Files through Index -
                    // 1.
                    for (int i = 0; i < FilterFiles.Count; i++)
                    {
                        // Items with labelling disabled are forced to NoProcess, and other items
                        // not in NoProcess go back to Wait.
                        if ((Files[FilterFiles[i].Index-1] as LabelCutFileItem).IsLabelEnable == false)
                        {
                            (Files[FilterFiles[i].Index - 1] as LabelCutFileItem).LabelState = StateType.NoProcess;
                        }
                        else if ((Files[FilterFiles[i].Index - 1] as LabelCutFileItem).LabelState != StateType.NoProcess)
                        {
                            (Files[FilterFiles[i].Index - 1] as LabelCutFileItem).LabelState = StateType.Wait;
                        }
                    }
                }
            }
        }

        public virtual bool ResetCutStates
        {
            set
            {
                Log.Inner(string.Format("多任务,复位开料状态,ResetCutStates,value={0}", value));
                if (value)
                {
                    for (int i = 0; i < FilterFiles.Count; i++)
                    {
                        // Items marked NoProcess for cutting keep that state; all other filtered
                        // items go back to Wait.
                        if ((Files[FilterFiles[i].Index - 1] as LabelCutFileItem).CutState != StateType.NoProcess)
                        { 
                            (Files[FilterFiles[i].Index - 1] as LabelCutFileItem).CutState = StateType.Wait; 
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The assigned value is an item position, or a negative number meaning every item; the
        /// four setters below differ only in stage and enable flag.
        /// </summary>
        public int EnableLabelStartState
        {
            set
            {
                SetBtnState(value, "Label", true);
            }
        }

        public int EnableCutStartState
        {
            set
            {
                SetBtnState(value, "Cut", true);
            }
        }

        public int DisEnableLabelStartState
        {
            set
            {
                SetBtnState(value, "Label", false);
            }
        }

        public int DisEnableCutStartState
        {
            set
            {
                SetBtnState(value, "Cut", false);
            }
        }

        /// <summary>
        /// 判断是否只加载开料文件,这样贴标开始按钮和贴标完成按钮弱使能,为了兼容切割和贴标同时使用
        /// </summary>
        private bool onlyLoadCutFile = false;
        /// <summary>
        /// When set, InsertSingleFile adds each file as its own cut file without label matching,
        /// and TranslateXml builds cut-only items with labelling disabled.
        /// </summary>
        public bool OnlyLoadCutFile 
        {
            get { return onlyLoadCutFile; }
            set { onlyLoadCutFile = value; }
        }

        /// <summary>
        /// Only the types "Label" and "Cut" have an effect; any other value changes nothing. A
        /// non-negative index past the end logs a warning.
        /// </summary>
        private void SetBtnState(int index, string type, bool isEnable)
        {
            Log.Inner(string.Format("多任务,设置贴标启动和开料启动按钮使能,SetBtnState,index={0},type={1},isEnable={2}", index, type, isEnable));
            if (index < 0)
            {
                for (int i = 0; i < Files.Count; i++)
                {
                    if (type == "Label") (Files[i] as LabelCutFileItem).IsLabelStartEnable = isEnable;
                    else if (type == "Cut") (Files[i] as LabelCutFileItem).IsCutStartEnable = isEnable;
                }
            }
            else
            {
                if (index < Files.Count)
                {
                    if (type == "Label") (Files[index] as LabelCutFileItem).IsLabelStartEnable = isEnable;
                    else if (type == "Cut") (Files[index] as LabelCutFileItem).IsCutStartEnable = isEnable;
                }
                else
                {
                    Log.Warning(Localizer.LS("MultiFilesTask.IndexOutOfArray", "索引超超出文件总数。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                }
            }
        }
    }
}
