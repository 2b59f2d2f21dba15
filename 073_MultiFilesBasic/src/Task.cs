/*
 * Holds a task's toolpath files and the rules for adding, removing, filtering, ordering and
 * picking the next file to process. Several properties act on assignment like commands: AddFiles
 * inserts after CurIndex, AddFileInLast and LoadFilesInDir append, and DeleteFilesInDir removes by
 * source folder. Each file they add or remove leads to ReorderFileIndex and sets IsEdit. CurIndex
 * and CurProcessIndex are positions in Files, with -1 for none, and InsertSingleFile shifts
 * CurProcessIndex so it keeps pointing at the same file. FilterList drives both FilterFiles and
 * the grid's FilesView. Virtual members let derived tasks replace the adding, translation and
 * next-file rules.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace MultiFilesBasic
{
    /// <summary>
    /// 多任务加工列表：文件集合、当前选中与加工索引、添加/排序/状态规则。
    /// 派生类（贴标、贴标开料、玻璃、多工作台）重写添加、翻译与取下一文件的规则。
    /// </summary>
    [Serializable]
    public class Task : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region 属性
        /// <summary>任务文件名（不含扩展名）</summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>任务文件所在文件夹（不叫 Path：派生任务中的 Path 指 System.IO.Path）</summary>
        public string TaskPath { get; set; } = string.Empty;

        /// <summary>
        /// Files is the processing order; ReorderFileIndex keeps each item's Index equal to its
        /// position plus one, which NextWaitFileIndex relies on.
        /// </summary>
        public ObservableCollection<FileItem> Files { get; set; } = new ObservableCollection<FileItem>();

        /// <summary>
        /// Not serialized, so a deserialized task starts with null, which shows every file.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, List<string>> filterList;
        /// <summary>列筛选：列（FileItem 属性名）→ 保留显示的值；无此列的项表示该列不筛选</summary>
        public Dictionary<string, List<string>> FilterList
        {
            get { return filterList; }
            // Assigning refreshes FilesView so the grid applies the new filter at once.
            set { filterList = value; FilesViwRefrsh(); NotifyPropertyChanged("FilterList"); }
        }

        /// <summary>通过筛选的文件（界面显示的文件，顺序与 Files 相同）</summary>
        public List<FileItem> FilterFiles
        {
            get { return Files.Where(IsShown).ToList(); }
        }

        private bool IsShown(FileItem file)
        {
            // A file is shown when, for every filtered column, its text value from the FileItem
            // indexer is in that column's list. For example, { "Type": ["NC"] } hides a CYC file,
            // and an empty list hides every file.
            return filterList == null || filterList.All(column => column.Value.Contains(file[column.Key]));
        }

        /// <summary>列表界面的文件视图（按 FilterList 筛选）</summary>
        public ICollectionView FilesView
        {
            get
            {
                // The default view is shared by all bindings to Files, so setting Filter here
                // affects each of them; every get reassigns the same predicate.
                var view = System.Windows.Data.CollectionViewSource.GetDefaultView(Files);
                view.Filter = item => IsShown((FileItem)item);
                return view;
            }
        }

        private int curIndex = -1;
        /// <summary>当前文件索引（-1：无）</summary>
        public int CurIndex
        {
            get { return curIndex; }
            set { curIndex = value; NotifyPropertyChanged("CurIndex"); }
        }

        private int curProcessIndex = -1;
        /// <summary>正在加工的文件索引（-1：无）</summary>
        public int CurProcessIndex
        {
            get { return curProcessIndex; }
            set { curProcessIndex = value; NotifyPropertyChanged("CurProcessIndex"); }
        }

        public FileItem CurFile
        {
            // Returns null instead of throwing when the index is -1 or not below Files.Count.
            get { return curIndex >= 0 && curIndex < Files.Count ? Files[curIndex] : null; }
        }

        public FileItem CurProcessFile
        {
            get { return curProcessIndex >= 0 && curProcessIndex < Files.Count ? Files[curProcessIndex] : null; }
        }

        private bool isEdit;
        public bool IsEdit
        {
            get { return isEdit; }
            set { isEdit = value; NotifyPropertyChanged("IsEdit"); NotifyPropertyChanged("EditSign"); }
        }

        /// <summary>已修改未保存时为 "*"</summary>
        public string EditSign
        {
            get { return isEdit ? "*" : string.Empty; }
        }

        public int FilesCountUpperLimit { get; set; } = 60;
        public bool IsRestrictRepeatedFileName { get; set; } = true;
        public bool AutoSortEnable { get; set; }
        /// <summary>1：单工作台；2：双工作台；3：按顺序交替工作区（SortType）</summary>
        public SortType AreaSortType { get; set; } = SortType.OneAreaSortType;
        public string PositiveFlag { get; set; } = string.Empty;
        public string NegativeFlag { get; set; } = string.Empty;
        /// <summary>正反面标志位置：1 在文件名尾部，2 在文件名头部</summary>
        public int FlagPlace { get; set; } = 1;
        /// <summary>贴标文件标识</summary>
        public string LableSign { get; set; } = string.Empty;
        /// <summary>文件夹装载时装载文件类型。0：全部；1：仅贴标文件；2：仅开料文件；3：List.xml</summary>
        public int LoadFilesInDirOfModel { get; set; }
        /// <summary>List.xml 所在文件夹的拷贝目录</summary>
        public string ListPath { get; set; } = Path.Combine(Path.GetTempPath(), "MultiFilesList");
        #endregion

        #region 外部接口（写入即执行）
        public virtual string AddFile
        {
            set { AddFiles = new[] { value }; }
        }

        /// <summary>在当前文件之后依次插入</summary>
        public virtual string[] AddFiles
        {
            set
            {
                // The limit is checked on the whole batch before duplicates are skipped, e.g. 58
                // files plus 3 new is 61 > 60, so none is added.
                if (value.Length + Files.Count > FilesCountUpperLimit)
                {
                    Log.Warning(string.Format(Localizer.LS("MultiFilesTask.FileCountUpperLimit", "请注意，任务列表中限制刀路文件个数最多为{0}。"), FilesCountUpperLimit), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return;
                }
                // Insertion starts right after the current file, or at the front when CurIndex is
                // -1. For example, CurIndex 2 puts the first new file at 3 and the next at 4, and
                // a skipped duplicate uses no position.
                int index = CurIndex + 1;
                foreach (var fullPath in value)
                {
                    if (IsRestrictRepeatedFileName && IsContainFileName(Path.GetFileNameWithoutExtension(fullPath)))
                    {
                        Log.Warning(Path.GetFileName(fullPath) + Localizer.LS("MultiFilesTask.CannotAddRepeatedFile", "是重复的刀路文件，不可添加。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                        continue;
                    }
                    InsertSingleFile(index++, fullPath);
                }
                if (AutoSortEnable)
                {
                    // Sorting after the inserts may move the new files away from where they were
                    // placed.
                    SortFiles(AreaSortType, NegativeFlag, PositiveFlag, FlagPlace);
                }
            }
        }

        /// <summary>添加到列表末尾</summary>
        public string AddFileInLast
        {
            set
            {
                // Passing -1 to InsertSingleFile appends at the end and leaves CurProcessIndex
                // unchanged.
                if (IsRestrictRepeatedFileName && IsContainFileName(Path.GetFileNameWithoutExtension(value)))
                {
                    Log.Warning(Path.GetFileName(value) + Localizer.LS("MultiFilesTask.CannotAddRepeatedFile", "是重复的刀路文件，不可添加。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return;
                }
                InsertSingleFile(-1, value);
            }
        }

        /// <summary>装载文件夹中可添加的文件</summary>
        public virtual string LoadFilesInDir
        {
            set
            {
                if (!Directory.Exists(value))
                {
                    Log.Warning(Localizer.LS("MultiFilesTask.FoldNoExists", "文件夹不存在，请确认。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return;
                }
                // Searches subfolders too, keeps only the files CanAddFile accepts and adds them
                // in order of full path, each through AddFileInLast, so duplicates are skipped one
                // by one.
                foreach (var file in Directory.GetFiles(value, "*.*", SearchOption.AllDirectories).Where(CanAddFile).OrderBy(f => f))
                {
                    AddFileInLast = file;
                }
                if (AutoSortEnable)
                {
                    SortFiles(AreaSortType, NegativeFlag, PositiveFlag, FlagPlace);
                }
            }
        }

        /// <summary>删除从该文件夹装载的文件</summary>
        public string DeleteFilesInDir
        {
            set
            {
                // Normalizing to '/' with one trailing '/' makes the match folder-exact, e.g.
                // "D:\a" matches "D:/a/x.nc" but not "D:/ab/x.nc"; case is ignored.
                string dir = value.Replace("\\", "/").TrimEnd('/') + "/";
                // ToList copies the matches first, because removing from Files while enumerating
                // it would throw.
                foreach (var file in Files.Where(f => (f.SourcePath ?? string.Empty).Replace("\\", "/").StartsWith(dir, StringComparison.OrdinalIgnoreCase)).ToList())
                {
                    Files.Remove(file);
                }
                // The remaining files are renumbered from 1 after the removals.
                ReorderFileIndex();
                IsEdit = true;
            }
        }

        /// <summary>启用（或禁用）所有文件</summary>
        public virtual bool EnableAllFiles
        {
            set
            {
                foreach (var file in Files)
                {
                    file.IsEnable = value;
                }
            }
        }

        /// <summary>清零区域（0：全部）内已启用文件的已加工次数</summary>
        public virtual int ClearAreaEnableFileProcessedTimes
        {
            set
            {
                // Only files passing the current filter are cleared; 0 means every area, e.g. 2
                // clears only the enabled files of area 2.
                foreach (var file in FilterFiles.Where(t => t.IsEnable && (value == 0 || t.AreaNumber == value)))
                {
                    file.ProcessedTimes = 0;
                }
            }
        }

        /// <summary>写入当前加工文件的状态（StateType 名称）</summary>
        public virtual string UpdateCurFileState
        {
            set
            {
                StateType state;
                // A missing processing file and a name that is not a StateType both end in the
                // same warning.
                if (CurProcessFile == null || !Enum.TryParse(value, out state))
                {
                    Log.Warning(string.Format(Localizer.LS("MultiFilesTask.StateInvaild", "{0}加工状态不存在"), value));
                    return;
                }
                CurProcessFile.CurState = state;
            }
        }

        /// <summary>下一个等待加工的文件在 Files 中的索引，-1 为无</summary>
        public virtual int NextWaitFileIndex
        {
            get
            {
                // Picks the first shown file that is enabled, waiting and has runs left; Index
                // minus one turns its 1-based number into its position in Files, e.g. Index 4
                // gives 3.
                var file = FilterFiles.FirstOrDefault(f => f.IsEnable && f.IsWaiting && f.ProcessedTimes < f.CycleTimes);
                return file == null ? -1 : file.Index - 1;
            }
        }

        /// <summary>从当前加工位置起下一个可加工文件的索引</summary>
        public virtual int NextCanProcessFileIndex
        {
            get { return NextFileIndex(true); }
        }

        public virtual int NextCanProcessFileIndexWithoutNoProcess
        {
            get { return NextFileIndex(false); }
        }

        private int NextFileIndex(bool withNoProcess)
        {
            // The scan starts at the processing file itself, not after it, so that file is
            // returned again while it has runs left; -1 starts the scan at 0.
            for (int index = CurProcessIndex < 0 ? 0 : CurProcessIndex; index < Files.Count; index++)
            {
                FileItem file = Files[index];
                // withNoProcess also accepts files marked NoProcess; unlike NextWaitFileIndex,
                // this scan ignores the filter.
                if ((file.CurState == StateType.Wait || (withNoProcess && file.CurState == StateType.NoProcess))
                    && file.IsEnable && file.ProcessedTimes < file.CycleTimes)
                {
                    return index;
                }
            }
            return -1;
        }
        #endregion

        #region 添加、翻译
        /// <summary>在 currentIndex 处插入一个文件（越界时添加到末尾）</summary>
        public virtual void InsertSingleFile(int currentIndex, string fullPath)
        {
            FileItem file = new FileItem();
            // Paths are stored with '/' separators, which DeleteFilesInDir's prefix match expects.
            file.SourcePath = fullPath.Replace("\\", "/");
            file.Path = file.SourcePath;
            file.Name = Path.GetFileName(fullPath);
            // Type is the upper-case extension without its dot, e.g. "a.anc" gives "ANC", the key
            // TranslateFile switches on.
            file.Type = Path.GetExtension(fullPath).Replace(".", "").ToUpper();
            // BmpFilePath takes the source folder, which TranslateFile passes on to the
            // translator.
            file.BmpFilePath = Path.GetDirectoryName(fullPath);
            Log.Inner(string.Format("多任务,添加文件,InsertSingleFile,SourcePath={0}", file.SourcePath));
            if (currentIndex > -1 && currentIndex < Files.Count)
            {
                Files.Insert(currentIndex, file);
            }
            else
            {
                Files.Add(file);
            }
            // A processing file at or after the insert point has moved down one place, so its
            // index follows it, e.g. 3 becomes 4 when inserting at 2; appending with -1 changes
            // nothing.
            if (CurProcessIndex >= currentIndex && CurProcessIndex != -1 && currentIndex > -1)
            {
                CurProcessIndex++;
            }
            ReorderFileIndex();
            IsEdit = true;
        }

        /// <summary>翻译单个贴标文件，返回打印路径</summary>
        public virtual string LoadLabelFile(string fullPath)
        {
            // The base task has no label translation and returns the path unchanged.
            return fullPath;
        }

        /// <summary>导入 List.xml（贴标类任务支持）</summary>
        public virtual void AddFilesByListXml(string[] files)
        {
            // Unless overridden, importing always reports a translation failure.
            Log.Warning(Localizer.LS("MultiFilesTask.ListXmlTranslateField", "List.xml翻译失败，请检查文件是否有误。"));
        }

        protected virtual List<T> TranslateXml<T>(string sourceFilePath) where T : FileItem
        {
            return new List<T>();
        }

        /// <summary>贴标文件（CYC/NC/ANC）翻译为贴标 NC 程序</summary>
        protected bool TranslateFile(FileItem file, out string destFilePath)
        {
            // Any other type, NCEX included, yields false with an empty path.
            switch (file.Type)
            {
                case "CYC":
                    return FileTranslator.CycTranslateToNC(file.SourcePath, file.BmpFilePath, out destFilePath);
                case "NC":
                case "ANC":
                    return FileTranslator.NcTranslateToNC(file, file.SourcePath, file.BmpFilePath, out destFilePath);
                default:
                    destFilePath = string.Empty;
                    return false;
            }
        }

        /// <summary>拷贝文件夹中的所有文件（含子文件夹）</summary>
        protected bool CopyAllFileToDirectory(string sourceDir, string destDir)
        {
            try
            {
                foreach (var file in Directory.GetFiles(sourceDir, "*", SearchOption.AllDirectories))
                {
                    // The relative part comes from cutting sourceDir's length off the full path,
                    // e.g. "D:/s" and "D:/s/sub/a.nc" give "sub/a.nc" under destDir; existing
                    // files are overwritten.
                    string dest = Path.Combine(destDir, file.Substring(sourceDir.Length).TrimStart('/', '\\'));
                    Directory.CreateDirectory(Path.GetDirectoryName(dest));
                    File.Copy(file, dest, true);
                }
                return true;
            }
            catch (Exception ex)
            {
                // A failure stops the copy and returns false; files already copied stay in
                // destDir.
                Log.Inner(ex.Message);
                return false;
            }
        }
        #endregion

        #region 规则
        public bool IsContainFileName(string fileNameWithoutExtension)
        {
            // Compares names without extensions and case-sensitively, so "A.nc" and "A.cyc" count
            // as the same file while "a.nc" does not.
            return Files.Any(f => Path.GetFileNameWithoutExtension(f.Name) == fileNameWithoutExtension);
        }

        /// <summary>文件名（不含扩展名）是否带贴标标识</summary>
        protected bool IsIdentifierFile(string fileName, string sign)
        {
            // The sign is searched only in the name without its extension; an empty sign never
            // matches.
            return !string.IsNullOrEmpty(sign) && Path.GetFileNameWithoutExtension(fileName).Contains(sign);
        }

        /// <summary>把文件名中的贴标标识换成 flag，例如 A_L.CYC（标识 _L）→ A + flag + .CYC</summary>
        protected bool ReplaceIdentifierFile(string fileName, string sign, string flag, out string newName)
        {
            newName = fileName;
            if (!IsIdentifierFile(fileName, sign))
            {
                return false;
            }
            string name = Path.GetFileNameWithoutExtension(fileName);
            // The last occurrence is replaced, e.g. "X_L_L" with sign "_L" and flag "_F" gives
            // "X_L_F".
            int at = name.LastIndexOf(sign, StringComparison.Ordinal);
            newName = name.Substring(0, at) + flag + name.Substring(at + sign.Length) + Path.GetExtension(fileName);
            return true;
        }

        /// <summary>文件夹装载时文件是否可添加（按 LoadFilesInDirOfModel）</summary>
        protected bool CanAddFile(string path)
        {
            string type = Path.GetExtension(path).Replace(".", "").ToUpper();
            // Only CYC, NC, ANC and NCEX files are accepted, whatever the mode.
            if (type != "CYC" && type != "NC" && type != "ANC" && type != "NCEX")
            {
                return false;
            }
            // Values other than 1 and 2, including 0 and 3, accept every such file.
            switch (LoadFilesInDirOfModel)
            {
                case 1:
                    return IsIdentifierFile(path, LableSign);
                case 2:
                    return !IsIdentifierFile(path, LableSign);
                default:
                    return true;
            }
        }
        #endregion

        #region 排序
        /// <summary>按排列类型排序：1 单工作台，2 双工作台，3 按顺序交替工作区</summary>
        public void SortFiles(SortType areaSortType, string negativeFlag, string positiveFlag, int flagPlace)
        {
            switch (areaSortType)
            {
                case SortType.OneAreaSortType:
                    TaskFilesSort.SortFilesSingleArea(this, negativeFlag, positiveFlag, flagPlace);
                    break;
                case SortType.TwoAreaSortType:
                    TaskFilesSort.SortFilesDoubleArea(this, negativeFlag, positiveFlag, flagPlace);
                    break;
                case SortType.OrderSortAreaType:
                    TaskFilesSort.OrderSortArea(this, true);
                    break;
            }
            // Renumbering runs even for an unmatched sort type, so Index matches position
            // afterwards.
            ReorderFileIndex();
        }

        /// <summary>按位置重排序号（从 1 开始）</summary>
        public void ReorderFileIndex()
        {
            for (int i = 0; i < Files.Count; i++)
            {
                Files[i].Index = i + 1;
            }
        }

        protected void FilesViwRefrsh()
        {
            // Reading FilesView resets the filter predicate before Refresh re-evaluates every
            // item.
            FilesView.Refresh();
        }
        #endregion
    }
}
