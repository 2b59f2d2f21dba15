/*
 * A WPF control that manages the toolpath file list of the current task held by a TaskHandling
 * instance. It adds, removes, reorders, enables and resets entries, opens and saves task files,
 * and picks which file the first channel's auto mode loads next. Most operations are write-only
 * boolean properties whose setter acts only when given true, and many run their work through the
 * application dispatcher. The grid's DataContext is CurrentTask.FilesView, index logic reads
 * CurrentTask.FilterFiles, and several edits go to CurrentTask.Files. The sort settings are fields
 * of this control, restored by the serialization context and copied onto the current task by
 * UpdateParam.
 */
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Channel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using MultiFilesBasic;
using System.IO;
using Microsoft.Win32;
using MultiFilesSort;
using System.Windows.Input;

namespace MultiFilesTask
{
    /// <summary>
    /// 多工位任务管理器（已过时）
    /// </summary>
    [Obsolete]
    public partial class MultiTaskManage : UserControl, ISerializableObject
    {
        #region 字段定义
        /// <summary>
        /// 通道
        /// </summary>
        private Channel channel;

        /// <summary>
        /// 工作坐标
        /// </summary>
        private WorkCoor workCoor;

        /// <summary>
        /// 按工作坐标排序的次数
        /// </summary>
        private int sortFilesByWorkCoorTimes;

        /// <summary>
        /// 当前任务是否被编辑
        /// </summary>
        private bool currentTaskIsEdit;

        /// <summary>
        /// 文件总数
        /// </summary>
        private int filesTotalCount;

        /// <summary>
        /// 任务是否有效
        /// </summary>
        private bool isTaskEnable;

        /// <summary>
        /// 打开任务的结果
        /// </summary>
        private bool openTaskStatus;

        /// <summary>
        /// 当前工作坐标
        /// </summary>
        private int curWorkCoor;

        /// <summary>
        /// 工作坐标代号列表
        /// </summary>
        public ObservableCollection<string> WorkCoordinateDescList { get; set; } = new ObservableCollection<string>();

        /// <summary>
        /// 排序类型（默认为2，1:单工位排序；2:双工位正反面排序（例：1_F 2_F 1_Z 2_Z）；3:双工位交错排序）
        /// </summary>
        private int areaSortType = 2;

        /// <summary>
        /// 自动排序
        /// true : 添加或删除加工列表中的文件时自动进行排序
        /// false : 不自动排序
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.AutoSortEnable, 自动排序有效}")]
        [Attr("Desc", "${LS:Param.AutoSortEnable_Desa, 添加或删除加工列表中的文件时是否自动进行排序，是：自动排序；否：不自动排序。}")]
        [Attr("Tag", "Manufacturer")]
        public bool AutoSortEnable { get; set; } = true;

        /// <summary>
        /// 正面标志符（默认为"_Z"）
        /// </summary>
        private string positiveFlag = "_Z";

        /// <summary>
        /// 反面标志位（默认为"_F"）
        /// </summary>
        private string negativeFlag = "_F";

        /// <summary>
        /// 贴标文件标识符（默认为"_Label"）
        /// </summary>
        private string lableSign = "_Label";

        /// <summary>
        /// 标识符位置（默认为1，为文件结尾）
        /// 1: 位于文件结尾
        /// 2: 位于文件开头
        /// </summary>
        private int flagPlace = 1;
        #endregion

        #region 构造函数
        /// <summary>
        /// Call order matters here. TaskProcess must exist before SetColumnsVisibility and
        /// SetFilesCountUpperLimit read its configParams. Load = true then deserializes the stored
        /// parameters for this control. The channel lookup runs last and subscribes
        /// UpdateCurrentWorkCoor, so coordinate changes are written to the current file from then
        /// on.
        /// </summary>
        public MultiTaskManage(string manageName = null)
        {
            InitializeComponent();

            // 初始化任务管理
            TaskProcess = new TaskHandling();

            // 初始化排序类
            FileSort = new MultiFilesSort.MultiFilesSort();

            // 获取工作坐标代号
            GetWorkCoordinateDescList();

            // 设置列显示与否
            SetColumnsVisibility();

            // 设置文件数目限制
            SetFilesCountUpperLimit();

            // 设置组件名称
            this.Name = string.IsNullOrEmpty(manageName) ? "MultiTaskManage" : manageName;

            //添加事件
            Load = true;
            // The cast requires the first channel to be a Channel. The "as" cast to WorkCoor
            // yields null instead of throwing when the entry has another type, and the next line
            // dereferences the result to attach the handler.
            channel = (Channel)Phoenix.GetObject("Phoenix.G.Channels[0]");
            workCoor = channel["WorkCoor"] as WorkCoor;
            workCoor.WorkCoorTypeChanged += (sender, e) => UpdateCurrentWorkCoor();
        }
        #endregion

        #region 公有变量
        #region 任务管理
        /// <summary>
        /// Owns the current task, its configParams and the task file load and save logic. Nearly
        /// every member here goes through TaskProcess.CurrentTask, which is why the constructor
        /// creates it first.
        /// </summary>
        public TaskHandling TaskProcess { get; set; }

        /// <summary>
        /// 排序类的实例
        /// </summary>
        internal MultiFilesSort.MultiFilesSort FileSort { get; set; }
        #endregion
        #endregion

        #region 局部变量
        /// <summary>
        /// 旧的编辑值
        /// </summary>
        private object oldEditObjValue = new object();

        /// <summary>
        /// 旧的编辑值
        /// </summary>
        private string oldValueToString = string.Empty;

        /// <summary>
        /// 新的编辑值
        /// </summary>
        private object newEditObjValue = new object();

        /// <summary>
        /// 新的编辑值
        /// </summary>
        private string newValueToString = string.Empty;

        /// <summary>
        /// 当前任务名称
        /// </summary>
        private string currentTaskName = string.Empty;

        /// <summary>
        /// 当前任务路径
        /// </summary>
        private string currentTaskPath = string.Empty;

        /// <summary>
        /// 编辑标记
        /// </summary>
        private string editSign = string.Empty;

        /// <summary>
        /// 文件数量的上限（默认为60）
        /// </summary>
        private int fileCountUpperLimit = 60;

        /// <summary>
        /// 方向列宽
        /// </summary>
        private const int DIRECTION_COLUMN_WIDTH = 85;

        /// <summary>
        /// 工作坐标列宽
        /// </summary>
        private const int WORK_COOR_COLUMN_WIDTH = 100;

        /// <summary>
        /// 已加工次数列宽
        /// </summary>
        private const int PROCESSED_TIMES_COLUMN_WIDTH = 60;

        /// <summary>
        /// 循环加工列宽
        /// </summary>
        private const int CYCLE_TIMES_COLUMN_WIDTH = 60;

        /// <summary>
        /// 循环加工间隔时间列宽
        /// </summary>
        private const int CYCLE_INTERVAL_TIME_COLUMN_WIDTH = 70;

        /// <summary>
        /// 工位列宽
        /// </summary>
        private const int AREA_NUMBER_COLUMN_WIDTH = 80;

        /// <summary>
        /// 需要指定的文件名称
        /// </summary>
        private string specifiedFileName = string.Empty;

        /// <summary>
        /// 需要指定的追加文件名称
        /// </summary>
        private string specifiedFileNameAdd = string.Empty;

        /// <summary>
        /// 当前文件状态
        /// </summary>
        private string currentFileState = string.Empty;
        #endregion

        #region 常量（第几列，用于文件改变名称来判断）
        /// <summary>
        /// 文件名称所在列位置
        /// </summary>
        private const int FILENAME_COLUMN_INDEX = 1;

        /// <summary>
        /// 工作坐标所在列位置
        /// </summary>
        private const int WORK_COOR_COLUMN_INDEX = 2;

        /// <summary>
        /// 工位位置所在列位置
        /// </summary>
        private const int WORK_AREA_COLUMN_INDEX = 3;

        /// <summary>
        /// 文件状态所在列位置
        /// </summary>
        private const int FILE_STATUS_COLUMN_INDEX = 4;

        /// <summary>
        /// 循环次数所在列位置
        /// </summary>
        private const int CYCLE_TIMES_COLUMN_INDEX = 6;

        /// <summary>
        /// 循环间隔时间所在列位置
        /// </summary>
        private const int CYCLE_INTERVAL_TIME_COLUMN_INDEX = 7;

        /// <summary>
        /// 是否启用所在列位置
        /// </summary>
        private const int IS_ENABLE_COLUMN_INDEX = 8;
        #endregion

        #region 装载文件
        /// <summary>
        /// 单工位装载文件
        /// </summary>
        private bool SingleAreaLoadFile()
        {
            // The search starts at the first waiting file. While the current file's processed
            // count has reached its cycle count, the file is marked Completed and the search moves
            // to the next waiting file. Example: three waiting files with CycleTimes 1 and
            // ProcessedTimes 1, 0, 0. Index 0 is marked Completed and CurFileIndex moves to 1.
            // File 1 has 0 < 1, so the loop stops and file 1 is loaded.
            int firstWaitIndex = FindFirstWaitFileIndex;
            if (firstWaitIndex == -1)
            {
                Log.Warning(Localizer.LS("MultiFilesTask.NoWaitingFile", "不存在状态为等待加工的任务，无法装载！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return false;
            }

            // The index is stored on the task itself. When a later step returns false,
            // CurFileIndex still points at the last file examined.
            CurFileIndex = firstWaitIndex;
            while (IsCurFileCycledTimesToExpected)
            {
                // The skipped file is marked Completed before the next waiting file is looked for.
                // NextWaitFileIndex scans from CurFileIndex + 1, so the search does not depend on
                // this state change.
                TaskProcess.CurrentTask.FilterFiles[CurFileIndex].CurState = StateType.Completed;
                int nextWaitIndex = NextWaitFileIndex;
                if (nextWaitIndex == -1)
                {
                    Log.Warning(Localizer.LS("MultiFilesTask.TaskReset", "所有文件均已加工完成，请手动复位刀路状态并重试！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return false;
                }
                CurFileIndex = nextWaitIndex;
            }

            // LoadFile is assigned only when the path differs from the one already loaded, so an
            // unchanged file is not reloaded. The comparison is ordinal string equality, so the
            // same file spelled differently, for example with backslashes instead of forward
            // slashes, counts as a change and triggers a load.
            if (CurrentFileName != Phoenix.G.Ch0.Auto.FilePath)
            {
                Phoenix.G.Ch0.Auto.LoadFile = CurrentFileName;
            }
            return true;
        }

        /// <summary>
        /// 工位1装载文件
        /// </summary>
        private bool Area1LoadFile()
        {
            // Same flow as SingleAreaLoadFile, but both the first pick and every skip only
            // consider waiting files whose AreaNumber is 1. Files of other stations are passed
            // over even when they wait earlier in the list.
            int firstWaitIndex = FindFirstWaitFileIndexArea1;
            if (firstWaitIndex == -1)
            {
                Log.Warning(Localizer.LS("MultiFilesTask.NoWaitingFileArea1", "不存在状态为等待加工的工位号为1的刀路，无法装载！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return false;
            }

            CurFileIndex = firstWaitIndex;
            while (IsCurFileCycledTimesToExpected)
            {
                // Only files of station 1 reach this point, because both the first index and each
                // following index come from the station-1 searches.
                TaskProcess.CurrentTask.FilterFiles[CurFileIndex].CurState = StateType.Completed;
                int nextWaitIndex = NextWaitFileIndexArea1;
                if (nextWaitIndex == -1)
                {
                    Log.Warning(Localizer.LS("MultiFilesTask.TaskResetArea1", "工位1的文件均已加工完成，请手动复位工位1刀路并重试！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return false;
                }
                CurFileIndex = nextWaitIndex;
            }

            if (CurrentFileName != Phoenix.G.Ch0.Auto.FilePath)
            {
                Phoenix.G.Ch0.Auto.LoadFile = CurrentFileName;
            }
            return true;
        }

        /// <summary>
        /// 工位2装载文件
        /// </summary>
        private bool Area2LoadFile()
        {
            // Same flow as Area1LoadFile, restricted to files whose AreaNumber is 2.
            int firstWaitIndex = FindFirstWaitFileIndexArea2;
            if (firstWaitIndex == -1)
            {
                Log.Warning(Localizer.LS("MultiFilesTask.NoWaitingFileArea2", "不存在状态为等待加工的工位号为2的刀路，无法装载！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return false;
            }

            CurFileIndex = firstWaitIndex;
            while (IsCurFileCycledTimesToExpected)
            {
                TaskProcess.CurrentTask.FilterFiles[CurFileIndex].CurState = StateType.Completed;
                int nextWaitIndex = NextWaitFileIndexArea2;
                if (nextWaitIndex == -1)
                {
                    Log.Warning(Localizer.LS("MultiFilesTask.TaskResetArea2", "工位2的文件均已加工完成，请手动复位工位2刀路并重试！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return false;
                }
                CurFileIndex = nextWaitIndex;
            }

            if (CurrentFileName != Phoenix.G.Ch0.Auto.FilePath)
            {
                Phoenix.G.Ch0.Auto.LoadFile = CurrentFileName;
            }
            return true;
        }
        #endregion

        #region 界面设置
        /// <summary>
        /// 更新当前文件的工作坐标
        /// </summary>
        private void UpdateCurrentWorkCoor()
        {
            // No file is current when there is no task, FilterFiles is null or the index lies
            // outside the list. FilesTotalCount is 0 in the first two cases, so the check also
            // returns early then.
            if (CurFileIndex < 0 || CurFileIndex >= FilesTotalCount)
            {
                return;
            }
            // Runs on every WorkCoorTypeChanged event of the channel. It copies the coordinate
            // type now active on the WorkCoor object into the current file's WorkCoordinateDesc.
            TaskProcess.CurrentTask.FilterFiles[CurFileIndex].WorkCoordinateDesc = workCoor.WorkCoorType;
        }

        /// <summary>
        /// 设置列显示与否
        /// </summary>
        private void SetColumnsVisibility()
        {
            // Each optional column follows one boolean in configParams. Columns are hidden with
            // Visibility.Hidden, which is the exact state InitializeWidth tests when shrinking the
            // control.
            if (TaskProcess.configParams.workCoorColumnVisibility)
            {
                workCoorColumn.Visibility = Visibility.Visible;
            }
            else
            {
                workCoorColumn.Visibility = Visibility.Hidden;
            }

            if (TaskProcess.configParams.processedTimesColumnVisibility)
            {
                processedTimesColumn.Visibility = Visibility.Visible;
            }
            else
            {
                processedTimesColumn.Visibility = Visibility.Hidden;
            }

            if (TaskProcess.configParams.cycleTimesColumnVisibility)
            {
                cycleTimesColumn.Visibility = Visibility.Visible;
            }
            else
            {
                cycleTimesColumn.Visibility = Visibility.Hidden;
            }

            if (TaskProcess.configParams.intervalTimeColumnVisibility)
            {
                cycleIntervalTimeColumn.Visibility = Visibility.Visible;
            }
            else
            {
                cycleIntervalTimeColumn.Visibility = Visibility.Hidden;
            }

            // The area-number column is handled last. Its visible branch returns early, so the
            // final line runs only in the hidden case.
            if (TaskProcess.configParams.isAreaNumberVisibility)
            {
                areaNumber.Visibility = Visibility.Visible;
                return;
            }
            areaNumber.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// 设置文件数目限制
        /// </summary>
        private void SetFilesCountUpperLimit()
        {
            // The configured value is turned into text and parsed back, so any value whose text is
            // an integer is accepted. On failure TryParse writes 0 into the out field, and the
            // next line restores the default of 60.
            if (!int.TryParse(TaskProcess.configParams.filesCountUpperLimit.ToString(), out fileCountUpperLimit))
            {
                fileCountUpperLimit = 60;
            }
        }

        /// <summary>
        /// 根据隐藏的列调整宽度
        /// </summary>
        private void InitializeWidth()
        {
            // Subtracts a fixed width for each hidden column from the control's current Width.
            // Example: Width 800 with the work-coordinate and area columns hidden gives 800 − 100
            // − 80 = 620. An unset WPF Width is NaN and stays NaN. Every call subtracts again from
            // the already reduced width.
            double width = this.Width;
            if (workCoorColumn.Visibility == Visibility.Hidden)
            {
                width -= WORK_COOR_COLUMN_WIDTH;
            }
            if (processedTimesColumn.Visibility == Visibility.Hidden)
            {
                width -= PROCESSED_TIMES_COLUMN_WIDTH;
            }
            if (cycleTimesColumn.Visibility == Visibility.Hidden)
            {
                width -= CYCLE_TIMES_COLUMN_WIDTH;
            }
            if (cycleIntervalTimeColumn.Visibility == Visibility.Hidden)
            {
                width -= CYCLE_INTERVAL_TIME_COLUMN_WIDTH;
            }
            if (areaNumber.Visibility == Visibility.Hidden)
            {
                width -= AREA_NUMBER_COLUMN_WIDTH;
            }
            this.Width = width;
        }

        /// <summary>
        /// 获取工作坐标代号
        /// </summary>
        private void GetWorkCoordinateDescList()
        {
            // Fills the combo-box source with the Coordinate enum names in declaration order. The
            // constructor calls this once; a second call would append every name again.
            foreach (string name in Enum.GetNames(typeof(Coordinate)))
            {
                WorkCoordinateDescList.Add(name);
            }
        }
        #endregion

        #region 表格事件
        private void FileDataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Fires when the grid creates or reuses a row container. It writes a 1-based Index
            // into the FilterFiles entry at the same position, so it assumes row order matches
            // FilterFiles order. Example: row 0 gets Index 1.
            int rowIndex = e.Row.GetIndex();
            TaskProcess.CurrentTask.FilterFiles[rowIndex].Index = rowIndex + 1;
        }

        private void FileDataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Records the cell's value as text so CellEditEnding can tell whether the edit changed
            // anything. The switch uses DisplayIndex, so the column constants are display
            // positions, and reordering columns on screen changes which case runs.
            int rowIndex = e.Row.GetIndex();
            int columnIndex = e.Column.DisplayIndex;
            oldEditObjValue = e.Column.GetCellContent(fileDataGrid.Items[rowIndex]);
            switch (columnIndex)
            {
                case WORK_COOR_COLUMN_INDEX:
                    // In display mode the work-coordinate cell holds a ComboBox whose
                    // SelectedValue becomes the old value. If the content is not a ComboBox or
                    // nothing is selected, the break leaves oldValueToString holding whatever an
                    // earlier edit stored.
                    if (oldEditObjValue is ComboBox && (oldEditObjValue as ComboBox).SelectedValue != null)
                    {
                        oldValueToString = (oldEditObjValue as ComboBox).SelectedValue.ToString();
                        return;
                    }
                    break;
                case CYCLE_TIMES_COLUMN_INDEX:
                case CYCLE_INTERVAL_TIME_COLUMN_INDEX:
                    // The cycle columns show a TextBlock while not editing, so its Text is the old
                    // value.
                    if (oldEditObjValue is TextBlock)
                    {
                        oldValueToString = (oldEditObjValue as TextBlock).Text.ToString();
                        return;
                    }
                    break;
                case IS_ENABLE_COLUMN_INDEX:
                    if (oldEditObjValue is CheckBox)
                    {
                        // IsChecked is a nullable bool, so the text is "True", "False" or empty
                        // when the state is indeterminate.
                        oldValueToString = (oldEditObjValue as CheckBox).IsChecked.ToString();
                        return;
                    }
                    break;
                // The work-area and file-status columns fall here and record an empty old value.
                // As a result, any non-empty new value in those columns marks the task as edited.
                default:
                    oldValueToString = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Reads the editing element rather than the display element, turns it into the same text
        /// form BeginningEdit used, and compares the two strings. The edit is not cancelled or
        /// changed here; the only effect is setting IsEdit.
        /// </summary>
        private void FileDataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            int columnIndex = e.Column.DisplayIndex;
            newEditObjValue = e.EditingElement;
            switch (columnIndex)
            {
                case WORK_COOR_COLUMN_INDEX:
                case FILE_STATUS_COLUMN_INDEX:
                    if (newEditObjValue is ComboBox)
                    {
                        // A ComboBox with no selection yields an empty string instead of null, so
                        // the Equals call below always has a value.
                        newValueToString = (newEditObjValue as ComboBox).SelectedValue?.ToString() ?? string.Empty;
                    }
                    break;
                case WORK_AREA_COLUMN_INDEX:
                case CYCLE_TIMES_COLUMN_INDEX:
                case CYCLE_INTERVAL_TIME_COLUMN_INDEX:
                    if (newEditObjValue is TextBox)
                    {
                        newValueToString = (newEditObjValue as TextBox).Text.ToString();
                    }
                    break;
                case IS_ENABLE_COLUMN_INDEX:
                    if (newEditObjValue is CheckBox)
                    {
                        newValueToString = (newEditObjValue as CheckBox).IsChecked.ToString();
                    }
                    break;
                default:
                    newValueToString = string.Empty;
                    break;
            }

            // Example: cycle times going from "3" to "3" leaves IsEdit untouched, while "3" to "4"
            // sets it. IsEdit is only ever set to true here, never cleared.
            if (!newValueToString.Equals(oldValueToString))
            {
                TaskProcess.CurrentTask.IsEdit = true;
            }
        }

        private void FileDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Nothing is selected, or the current cell has no column.
            if (fileDataGrid.SelectedItem == null || fileDataGrid.CurrentCell.Column == null)
            {
                return;
            }

            int selectedIndex = fileDataGrid.SelectedIndex;
            int columnIndex = fileDataGrid.CurrentCell.Column.DisplayIndex;
            string oldName = TaskProcess.CurrentTask.FilterFiles[selectedIndex].Name;
            string oldPath = TaskProcess.CurrentTask.FilterFiles[selectedIndex].Path;
            // Only the file-name column opens the file picker. Double clicks on any other column
            // return here after the old name and path have been read.
            if (columnIndex != FILENAME_COLUMN_INDEX || selectedIndex < 0)
            {
                return;
            }

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.RestoreDirectory = true;
            dialog.InitialDirectory = TaskProcess.configParams.initialDirectory;
            dialog.Filter = TaskProcess.configParams.fileFilter;
            if (dialog.ShowDialog() != true)
            {
                return;
            }

            string nameWithoutExtension = Path.GetFileNameWithoutExtension(dialog.FileName);
            string fileName = Path.GetFileName(dialog.FileName);
            List<string> existNames = new List<string>();
            // The list includes the row being replaced. With the restriction on, choosing a file
            // with the same base name as that row is rejected as well.
            for (int i = 0; i < TaskProcess.CurrentTask.FilterFiles.Count; i++)
            {
                // Names are compared without their extensions, so "a.nc" and "a.tap" count as
                // duplicates.
                existNames.Add(Path.GetFileNameWithoutExtension(TaskProcess.CurrentTask.FilterFiles[i].Name));
            }

            // Duplicates are only refused when configParams.isRestrictRepeatedFileName is set;
            // otherwise any file may be chosen.
            if (TaskProcess.configParams.isRestrictRepeatedFileName && existNames.Contains(nameWithoutExtension))
            {
                Log.Warning(fileName + Localizer.LS("MultiFilesTask.CannotChangeToExistFile", "在任务列表中已存在，不可更改成该文件。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return;
            }

            // Example: choosing C:\nc\part_Z.nc stores Name "part_Z.nc", Path "C:/nc/part_Z.nc"
            // and Type "nc". The path is kept with forward slashes.
            TaskProcess.CurrentTask.FilterFiles[selectedIndex].Name = Path.GetFileName(dialog.FileName);
            TaskProcess.CurrentTask.FilterFiles[selectedIndex].Path = dialog.FileName.Replace("\\", "/");
            TaskProcess.CurrentTask.FilterFiles[selectedIndex].Type = Path.GetExtension(dialog.FileName).Replace(".", "");
            // The task is marked edited only when the name or the slash-converted path actually
            // differs from the values read before the dialog opened.
            if (!TaskProcess.CurrentTask.FilterFiles[selectedIndex].Name.Equals(oldName) || !TaskProcess.CurrentTask.FilterFiles[selectedIndex].Path.Equals(oldPath))
            {
                TaskProcess.CurrentTask.IsEdit = true;
            }
        }

        private void FileDataGrid_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // Every change of the selected cell starts editing immediately, so one click is enough
            // to edit a cell.
            fileDataGrid.BeginEdit();
        }
        #endregion

        #region 文件操作
        /// <summary>
        /// 添加单个文件
        /// </summary>
        private void AddFile()
        {
            if (TaskProcess.CurrentTask == null)
            {
                Log.Warning(Localizer.LS("MultiFilesTask.NoTaskCannotAddFile", "没有任务，无法添加文件。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return;
            }

            // The limit counts the file about to be added. Example: with the limit at 60 and 60
            // files already listed, the add is refused.
            if (TaskProcess.CurrentTask.FilterFiles.Count + 1 > fileCountUpperLimit)
            {
                Log.Warning(string.Format(Localizer.LS("MultiFilesTask.FileCountUpperLimit", "请注意，任务列表中限制刀路文件个数最多为{0}。"), fileCountUpperLimit), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return;
            }

            int selectedIndex = fileDataGrid.SelectedIndex;
            int itemCount = fileDataGrid.Items.Count;
            TaskProcess.AddSingleFile(selectedIndex);
            TaskProcess.CurrentTask.IsEdit = true;
            // With no selection the selection moves to the old item count, the row after the
            // previous last one. Otherwise it moves one row below the previous selection.
            if (selectedIndex <= -1)
            {
                fileDataGrid.SelectedIndex = itemCount;
            }
            else
            {
                fileDataGrid.SelectedIndex = selectedIndex + 1;
            }
            // Rebinds the grid to the task's FilesView, then renumbers Files so the Index values
            // run 1, 2, 3 … again after the insert.
            fileDataGrid.DataContext = TaskProcess.CurrentTask.FilesView;
            ReorderFileIndex(TaskProcess.CurrentTask);
            fileDataGrid.Focus();
        }

        /// <summary>
        /// 在末尾添加指定的文件
        /// </summary>
        private void AddFileInLast()
        {
            // Adds the path stored in SpecifiedFileName to the end of Files. Unlike AddFile it
            // does not check the file limit or duplicate names, does not set Type, and does not
            // mark the task edited. A blank name does nothing.
            string fileName = SpecifiedFileName;
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return;
            }

            FileItem fileItem = new FileItem();
            fileItem.Name = Path.GetFileName(fileName);
            fileItem.Path = fileName.Replace("\\", "/");
            TaskProcess.CurrentTask.Files.Add(fileItem);
            fileDataGrid.DataContext = TaskProcess.CurrentTask.FilesView;
        }

        /// <summary>
        /// 重新编排文件序号
        /// </summary>
        private void ReorderFileIndex(Task task)
        {
            // Renumbers Files, not FilterFiles, with 1-based indexes. A null task is ignored.
            if (task == null)
            {
                return;
            }

            for (int i = 0; i < task.Files.Count; i++)
            {
                task.Files[i].Index = i + 1;
            }
        }

        /// <summary>
        /// 删除选中的文件
        /// </summary>
        private void DeleteFile()
        {
            // The selection is copied into a list first, because removing items from Files changes
            // the grid's SelectedItems while they are being walked.
            List<FileItem> selectedFiles = fileDataGrid.SelectedItems.Cast<FileItem>().ToList();
            if (selectedFiles == null || selectedFiles.Count == 0)
            {
                Log.Warning(Localizer.LS("MultiFilesTask.NoSelectFileCannotDelete", "未选中任何文件，无法删除。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return;
            }

            selectedFiles.ForEach(file => TaskProcess.CurrentTask.Files.Remove(file));
            TaskProcess.CurrentTask.IsEdit = true;
            ReorderFileIndex(TaskProcess.CurrentTask);
            fileDataGrid.Focus();

            // After a delete, when auto sort is on, the sort that matches AreaSortType runs. The
            // AreaSortType setter only accepts 1 to 3, so one of the three branches always
            // applies.
            if (AutoSortEnable)
            {
                TaskProcess.CurrentTask.IsEdit = true;
                if (AreaSortType == 1)
                {
                    FileSort.SortFilesSingleArea(TaskProcess.CurrentTask, NegativeFlag, PositiveFlag, FlagPlace);
                    return;
                }
                if (AreaSortType == 2)
                {
                    FileSort.SortFilesDoubleArea(TaskProcess.CurrentTask, NegativeFlag, PositiveFlag, FlagPlace);
                    return;
                }
                if (AreaSortType == 3)
                {
                    FileSort.OrderSortArea(TaskProcess.CurrentTask);
                }
            }
        }

        /// <summary>
        /// 上移文件
        /// </summary>
        private void MoveUpFile()
        {
            // Works on SelectedIndex, the first selected row, only. IsMoveUpFile refuses the call
            // when several rows are selected.
            int selectedIndex = fileDataGrid.SelectedIndex;
            if (selectedIndex <= -1)
            {
                Log.Warning(Localizer.LS("MultiFilesTask.NoSelectFileCannotMoveUp", "未选中任何文件，无法上移。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return;
            }

            if (selectedIndex == 0)
            {
                Log.Warning(Localizer.LS("MultiFilesTask.FirstFileCannotMoveUp", "第一个文件，无法上移。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                fileDataGrid.Focus();
                return;
            }

            TaskProcess.MoveUpSingleFile(selectedIndex);
            TaskProcess.CurrentTask.IsEdit = true;
            // Selection follows the moved file to its new position one row up.
            fileDataGrid.SelectedIndex = selectedIndex - 1;
            ReorderFileIndex(TaskProcess.CurrentTask);
            fileDataGrid.Focus();
        }

        /// <summary>
        /// 下移文件
        /// </summary>
        private void MoveDownFile()
        {
            int selectedIndex = fileDataGrid.SelectedIndex;
            if (selectedIndex <= -1)
            {
                Log.Warning(Localizer.LS("MultiFilesTask.NoSelectFileCannotMoveDown", "未选中任何文件，无法下移。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return;
            }

            // The end of the list is judged by the grid's Items count.
            if (selectedIndex == fileDataGrid.Items.Count - 1)
            {
                Log.Warning(Localizer.LS("MultiFilesTask.LastFileCannotMoveDown", "最后一个文件，无法下移。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                fileDataGrid.Focus();
                return;
            }

            TaskProcess.MoveDownSingleFile(selectedIndex);
            TaskProcess.CurrentTask.IsEdit = true;
            fileDataGrid.SelectedIndex = selectedIndex + 1;
            ReorderFileIndex(TaskProcess.CurrentTask);
            fileDataGrid.Focus();
        }

        /// <summary>
        /// 置顶文件
        /// </summary>
        public void MoveTopFiles(List<FileItem> SelectedFiles)
        {
            // Every currently selected grid item must be present in Items; otherwise a warning is
            // logged and nothing moves. The files to move come from the parameter, which
            // IsMoveTopFile fills from the same grid selection.
            foreach (object item in fileDataGrid.SelectedItems)
            {
                if (fileDataGrid.Items.IndexOf(item) < 0)
                {
                    Log.Warning(Localizer.LS("MultiFilesTask.NoSelectFileCannotMoveTop", "未选中任何文件，无法置顶。"), Localizer.LS("MultiTaskManage.PromptMessage", "提示信息"));
                    return;
                }
            }

            TaskProcess.MoveTopFiles(SelectedFiles);
            // The moved files are added back to SelectedItems so they stay selected at their new
            // positions.
            for (int i = 0; i < SelectedFiles.Count; i++)
            {
                fileDataGrid.SelectedItems.Add(SelectedFiles[i]);
            }
            TaskProcess.CurrentTask.IsEdit = true;
        }

        /// <summary>
        /// 复位文件状态为等待
        /// </summary>
        private void ResetFilesToWaiting(AreaType areaType)
        {
            // Only enabled files that are not already waiting are changed, and IsEdit is set only
            // when at least one of them changes. Disabled files keep their state.
            if (areaType == AreaType.SingleArea)
            {
                foreach (FileItem file in TaskProcess.CurrentTask.FilterFiles)
                {
                    if (!file.IsWaiting && file.IsEnable)
                    {
                        file.IsWaiting = true;
                        TaskProcess.CurrentTask.IsEdit = true;
                    }
                }
            }
            else if (areaType == AreaType.DoubleArea_Area1 || areaType == AreaType.DoubleArea_Area2)
            {
                foreach (FileItem file in TaskProcess.CurrentTask.FilterFiles)
                {
                    // Area types match files whose AreaNumber equals the integer value of the
                    // AreaType member passed in.
                    if (file.AreaNumber == (int)areaType && !file.IsWaiting && file.IsEnable)
                    {
                        file.IsWaiting = true;
                        TaskProcess.CurrentTask.IsEdit = true;
                    }
                }
            }
        }

        /// <summary>
        /// 清除已加工次数
        /// </summary>
        private void ClearCyclyedTimes(AreaType areaType)
        {
            // Sets ProcessedTimes to 0 on enabled files of the chosen scope. After that,
            // IsCurFileCycledTimesToExpected is false for any file with a positive CycleTimes, so
            // the load methods no longer skip it. IsEdit is not touched here.
            if (areaType == AreaType.SingleArea)
            {
                foreach (FileItem file in TaskProcess.CurrentTask.FilterFiles)
                {
                    if (file.IsEnable)
                    {
                        file.ProcessedTimes = 0;
                    }
                }
            }
            else if (areaType == AreaType.DoubleArea_Area1 || areaType == AreaType.DoubleArea_Area2)
            {
                foreach (FileItem file in TaskProcess.CurrentTask.FilterFiles)
                {
                    if (file.AreaNumber == (int)areaType && file.IsEnable)
                    {
                        file.ProcessedTimes = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 启用全部文件
        /// </summary>
        private void EnableAllFiles()
        {
            // The count is read once before the loop. IsEdit is set only when some file actually
            // changes from disabled to enabled.
            int count = TaskProcess.CurrentTask.FilterFiles.Count;
            for (int i = 0; i < count; i++)
            {
                if (!TaskProcess.CurrentTask.FilterFiles[i].IsEnable)
                {
                    TaskProcess.CurrentTask.FilterFiles[i].IsEnable = true;
                    TaskProcess.CurrentTask.IsEdit = true;
                }
            }
        }

        /// <summary>
        /// 取消全部文件
        /// </summary>
        private void CancelAllFiles()
        {
            // The mirror of EnableAllFiles: only files that are currently enabled are switched
            // off, and only such a change sets IsEdit.
            int count = TaskProcess.CurrentTask.FilterFiles.Count;
            for (int i = 0; i < count; i++)
            {
                if (TaskProcess.CurrentTask.FilterFiles[i].IsEnable)
                {
                    TaskProcess.CurrentTask.FilterFiles[i].IsEnable = false;
                    TaskProcess.CurrentTask.IsEdit = true;
                }
            }
        }

        /// <summary>
        /// 删除全部文件
        /// </summary>
        private void DeleteAllFiles()
        {
            try
            {
                // Clears Files and the grid selection. CurFileIndex is not reset, but every getter
                // here checks it against FilesTotalCount, so a stale index reads as no current
                // file. Any exception is logged instead of being thrown.
                TaskProcess.CurrentTask.Files.Clear();
                TaskProcess.CurrentTask.IsEdit = true;
                fileDataGrid.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, null);
            }
        }

        /// <summary>
        /// 多选添加文件
        /// </summary>
        private bool AddMultiselectedFiles()
        {
            if (TaskProcess.CurrentTask == null)
            {
                Log.Warning(Localizer.LS("MultiFilesTask.NoTaskCannotAddFile", "没有任务，无法添加文件。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return false;
            }

            // The multi-select dialog starts in the configured directory and filters with the
            // configured file filter.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = true;
            dialog.RestoreDirectory = true;
            dialog.InitialDirectory = TaskProcess.configParams.initialDirectory;
            dialog.Filter = TaskProcess.configParams.fileFilter;
            if (dialog.ShowDialog() != true)
            {
                return false;
            }

            string[] fileNames = dialog.FileNames;
            if (fileNames.Length == 0)
            {
                return false;
            }

            // The limit is checked against every chosen file before duplicates are filtered out.
            // Example: limit 60, 58 files listed and 3 chosen, 2 of them duplicates; the whole add
            // is refused even though only 1 would be added.
            if (fileNames.Length + TaskProcess.CurrentTask.FilterFiles.Count > fileCountUpperLimit)
            {
                Log.Warning(string.Format(Localizer.LS("MultiFilesTask.FileCountUpperLimit", "请注意，任务列表中限制刀路文件个数最多为{0}。"), fileCountUpperLimit), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return false;
            }

            int selectedIndex = fileDataGrid.SelectedIndex;
            int itemCount = fileDataGrid.Items.Count;
            // With no selection the anchor becomes the last row, so new files go to the end. On an
            // empty list the anchor stays −1 and the first file is written at index 0.
            if (selectedIndex == -1 && itemCount > 0)
            {
                selectedIndex = itemCount - 1;
            }

            // The name list grows as files are added, so with the restriction on, two files with
            // the same base name in one selection are also refused.
            List<string> existNames = new List<string>();
            int originalCount = TaskProcess.CurrentTask.FilterFiles.Count;
            for (int i = 0; i < originalCount; i++)
            {
                existNames.Add(Path.GetFileNameWithoutExtension(TaskProcess.CurrentTask.FilterFiles[i].Name));
            }

            int addedCount = 0;
            for (int i = 0; i < fileNames.Length; i++)
            {
                string nameWithoutExtension = Path.GetFileNameWithoutExtension(fileNames[i]);
                string fileName = Path.GetFileName(fileNames[i]);
                if (TaskProcess.configParams.isRestrictRepeatedFileName && existNames.Contains(nameWithoutExtension))
                {
                    Log.Warning(fileName + Localizer.LS("MultiFilesTask.CannotAddRepeatedFile", "是重复的刀路文件，不可添加。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                }
                else
                {
                    // The new entry is filled in at anchor + 1 + addedCount, so each file lands
                    // right after the one added before it. Example: anchor 2 and two new files;
                    // the first goes to index 3 and the second to index 4.
                    TaskProcess.AddSingleFile(selectedIndex + addedCount);
                    TaskProcess.CurrentTask.FilterFiles[selectedIndex + 1 + addedCount].Name = Path.GetFileName(fileNames[i]);
                    TaskProcess.CurrentTask.FilterFiles[selectedIndex + 1 + addedCount].Path = fileNames[i].Replace("\\", "/");
                    TaskProcess.CurrentTask.FilterFiles[selectedIndex + 1 + addedCount].Type = Path.GetExtension(fileNames[i]).Replace(".", "");
                    existNames.Add(Path.GetFileNameWithoutExtension(fileNames[i]));
                    addedCount++;
                }
            }

            // Renumbers before sorting, then sorts by AreaSortType when auto sort is enabled.
            ReorderFileIndex(TaskProcess.CurrentTask);

            if (AutoSortEnable)
            {
                TaskProcess.CurrentTask.IsEdit = true;
                if (AreaSortType == 1)
                {
                    FileSort.SortFilesSingleArea(TaskProcess.CurrentTask, NegativeFlag, PositiveFlag, FlagPlace);
                }
                else if (AreaSortType == 2)
                {
                    FileSort.SortFilesDoubleArea(TaskProcess.CurrentTask, NegativeFlag, PositiveFlag, FlagPlace);
                }
                else if (AreaSortType == 3)
                {
                    FileSort.OrderSortArea(TaskProcess.CurrentTask);
                }
            }

            // Returns true only when the list actually grew. The selection is set to the last
            // inserted position, which after an auto sort may hold a different file.
            if (TaskProcess.CurrentTask.FilterFiles.Count > originalCount)
            {
                TaskProcess.CurrentTask.IsEdit = true;
                fileDataGrid.DataContext = TaskProcess.CurrentTask.FilesView;
                fileDataGrid.SelectedIndex = selectedIndex + addedCount;
                fileDataGrid.Focus();
                return true;
            }
            return false;
        }
        #endregion

        #region 任务操作
        /// <summary>
        /// 保存任务
        /// </summary>
        private void DataSave()
        {
            // Passing null as the path lets SaveTaskFile pick where to write. IsEdit is cleared
            // only when it reports success.
            if (TaskProcess == null || TaskProcess.CurrentTask == null)
            {
                return;
            }

            if (TaskProcess.SaveTaskFile(TaskProcess.CurrentTask, null))
            {
                TaskProcess.CurrentTask.IsEdit = false;
            }
        }

        /// <summary>
        /// 任务另存为
        /// </summary>
        private void SaveAs()
        {
            // Saves the current task under a chosen .tsk file name. As in DataSave, the edit flag
            // is cleared only on a successful save.
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.InitialDirectory = TaskProcess.configParams.initialDirectory;
            dialog.Filter = Localizer.LS("MultiFilesTask.TaskFileFilter", "任务文件(*.tsk)|*.tsk");
            dialog.FilterIndex = 1;
            dialog.RestoreDirectory = true;
            if (dialog.ShowDialog() != true)
            {
                return;
            }

            string fileName = dialog.FileName;
            if (TaskProcess.SaveTaskFile(TaskProcess.CurrentTask, fileName))
            {
                TaskProcess.CurrentTask.IsEdit = false;
            }
        }

        /// <summary>
        /// 加载任务
        /// </summary>
        private void DataLoad()
        {
            // Loads with a null path, rebinds the grid, and then UpdateParam copies this control's
            // sort settings onto the newly loaded task.
            TaskProcess.LoadTaskFile(null);
            fileDataGrid.DataContext = TaskProcess.CurrentTask.FilesView;
            UpdateParam();
        }

        /// <summary>
        /// 打开任务
        /// </summary>
        private bool OpenTask()
        {
            // Returns false if the dialog is cancelled. After loading, the task is marked
            // unedited. The rebinding and parameter sync run through Dispatcher.Invoke, which
            // completes before the method returns true.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.RestoreDirectory = true;
            dialog.InitialDirectory = TaskProcess.configParams.initialDirectory;
            dialog.Filter = Localizer.LS("MultiFilesTask.TaskFileFilter", "任务文件(*.tsk)|*.tsk");
            if (dialog.ShowDialog() != true)
            {
                return false;
            }

            string fileName = dialog.FileName;
            TaskProcess.LoadTaskFile(fileName);
            TaskProcess.CurrentTask.IsEdit = false;
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                fileDataGrid.DataContext = TaskProcess.CurrentTask.FilesView;
                UpdateParam();
            }));
            return true;
        }
        #endregion

        #region 菜单事件
        /// <summary>
        /// Each menu handler runs its action through Dispatcher.Invoke, which completes before the
        /// handler returns.
        /// </summary>
        private void AddFile_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(new Action(() => AddMultiselectedFiles()));
        }

        private void DeleteFile_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(new Action(() => DeleteFile()));
        }

        private void MoveUpFile_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(new Action(() => MoveUpFile()));
        }

        private void MoveDownFile_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(new Action(() => MoveDownFile()));
        }

        private void EnableAllFiles_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(new Action(() => EnableAllFiles()));
        }

        private void CancelAllFiles_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(new Action(() => CancelAllFiles()));
        }

        private void DeleteAllFiles_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(new Action(() => DeleteAllFiles()));
        }
        #endregion

        #region 公有属性
        /// <summary>
        /// This and the following write-only boolean properties act as commands. Setting true runs
        /// the action and setting false does nothing.
        /// </summary>
        public bool IsAddFile
        {
            set
            {
                if (value)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() => AddFile()));
                }
            }
        }

        public bool IsDeleteFile
        {
            set
            {
                if (value)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() => DeleteFile()));
                }
            }
        }

        public bool IsMoveUpFile
        {
            set
            {
                if (value)
                {
                    // Multiple selected rows are refused with a warning before anything is
                    // dispatched. This check reads the grid directly, outside the dispatched
                    // action.
                    if (fileDataGrid.SelectedItems.Count > 1)
                    {
                        Log.Warning(Localizer.LS("MultiTaskManage.MultiSelectFileCannotMoveUp", "选中多个文件，无法上移。"), Localizer.LS("MultiTaskManage.PromptMessage", "提示信息"));
                        return;
                    }
                    Application.Current.Dispatcher.Invoke(new Action(() => MoveUpFile()));
                }
            }
        }

        public bool IsMoveDownFile
        {
            set
            {
                // This check comes before the value test, so setting false while several rows are
                // selected still logs the warning.
                if (fileDataGrid.SelectedItems.Count > 1)
                {
                    Log.Warning(Localizer.LS("MultiTaskManage.MultiSelectFileCannotMoveDown", "选中多个文件，无法下移。"), Localizer.LS("MultiTaskManage.PromptMessage", "提示信息"));
                    return;
                }
                if (value)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() => MoveDownFile()));
                }
            }
        }

        public bool IsMoveTopFile
        {
            set
            {
                if (value)
                {
                    // Passes the grid's current selection as the list of files to move to the top.
                    // This runs directly, without the dispatcher.
                    List<FileItem> selectedFiles = fileDataGrid.SelectedItems.Cast<FileItem>().ToList();
                    MoveTopFiles(selectedFiles);
                }
            }
        }

        public bool IsEnableAllFiles
        {
            set
            {
                if (value)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() => EnableAllFiles()));
                }
            }
        }

        public bool IsCancelAllFiles
        {
            set
            {
                if (value)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() => CancelAllFiles()));
                }
            }
        }

        public bool IsDeleteAllFiles
        {
            // The getter always returns false, so a reader always sees the trigger as off. The
            // value is tested inside the dispatched action.
            get { return false; }
            set
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (value)
                    {
                        DeleteAllFiles();
                    }
                }));
            }
        }

        public bool IsAddMultiselectedFiles
        {
            set
            {
                if (value)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() => AddMultiselectedFiles()));
                }
            }
        }

        public bool IsSortFiles
        {
            set
            {
                if (value)
                {
                    // The selection is cleared before sorting, so no row stays selected after the
                    // reorder. This path does not set IsEdit.
                    fileDataGrid.UnselectAllCells();
                    fileDataGrid.SelectedIndex = -1;
                    if (AreaSortType == 1)
                    {
                        FileSort.SortFilesSingleArea(TaskProcess.CurrentTask, NegativeFlag, PositiveFlag, FlagPlace);
                        return;
                    }
                    if (AreaSortType == 2)
                    {
                        FileSort.SortFilesDoubleArea(TaskProcess.CurrentTask, NegativeFlag, PositiveFlag, FlagPlace);
                        return;
                    }
                    if (AreaSortType == 3)
                    {
                        FileSort.OrderSortArea(TaskProcess.CurrentTask);
                    }
                }
            }
        }

        public bool IsSortFilesByG54G55
        {
            set
            {
                if (value)
                {
                    TaskProcess.CurrentTask.IsEdit = true;
                    // Pairs files by work coordinate in the "G54G55" order defined by
                    // MultiFilesSort and marks the task edited.
                    FileSort.SortFilesInPairs(TaskProcess.CurrentTask, "G54G55");
                }
            }
        }

        public bool IsSortFilesByG55G54
        {
            set
            {
                if (value)
                {
                    TaskProcess.CurrentTask.IsEdit = true;
                    FileSort.SortFilesInPairs(TaskProcess.CurrentTask, "G55G54");
                }
            }
        }

        public bool IsSortFilesByWorkCoor
        {
            set
            {
                if (value)
                {
                    // The counter alternates the order on each trigger. Odd counts (1st, 3rd …)
                    // use "G54G55" and even counts use "G55G54".
                    sortFilesByWorkCoorTimes++;
                    TaskProcess.CurrentTask.IsEdit = true;
                    if (sortFilesByWorkCoorTimes % 2 == 1)
                    {
                        FileSort.SortFilesInPairs(TaskProcess.CurrentTask, "G54G55");
                        return;
                    }
                    FileSort.SortFilesInPairs(TaskProcess.CurrentTask, "G55G54");
                }
            }
        }

        public string CurrentTaskName
        {
            get
            {
                // These getters refresh their backing field from the current task on every read
                // and return an empty value when there is no task.
                if (TaskProcess == null || TaskProcess.CurrentTask == null)
                {
                    return string.Empty;
                }
                currentTaskName = TaskProcess.CurrentTask.Name;
                return currentTaskName;
            }
        }

        public string CurrentTaskPath
        {
            get
            {
                if (TaskProcess == null || TaskProcess.CurrentTask == null)
                {
                    return string.Empty;
                }
                currentTaskPath = TaskProcess.CurrentTask.TaskPath;
                return currentTaskPath;
            }
        }

        public string EditSign
        {
            get
            {
                if (TaskProcess == null || TaskProcess.CurrentTask == null)
                {
                    return "";
                }
                editSign = TaskProcess.CurrentTask.EditSign;
                return editSign;
            }
        }

        public bool CurrentTaskIsEdit
        {
            get
            {
                if (TaskProcess == null || TaskProcess.CurrentTask == null)
                {
                    return false;
                }
                currentTaskIsEdit = TaskProcess.CurrentTask.IsEdit;
                return currentTaskIsEdit;
            }
        }

        public int FilesTotalCount
        {
            get
            {
                // Returns 0 when there is no task or no FilterFiles. Every index range check in
                // this control goes through this count.
                if (TaskProcess == null || TaskProcess.CurrentTask == null || TaskProcess.CurrentTask.FilterFiles == null)
                {
                    return 0;
                }
                filesTotalCount = TaskProcess.CurrentTask.FilterFiles.Count;
                return filesTotalCount;
            }
        }

        public int FileCountUpperLimit
        {
            get { return fileCountUpperLimit; }
        }

        public bool IsAddFileInLast
        {
            // Like IsDeleteAllFiles, the getter always returns false and the value is tested
            // inside the dispatched action.
            get { return false; }
            set
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (value)
                    {
                        AddFileInLast();
                    }
                }));
            }
        }

        public string SpecifiedFileName
        {
            get { return specifiedFileName; }
            set { specifiedFileName = value; }
        }

        public string SpecifiedFileNameAdd
        {
            get { return specifiedFileNameAdd; }
            set
            {
                // The value is always stored. Only when File.Exists finds it on disk is it copied
                // into SpecifiedFileName and appended. File.Exists returns false for null or empty
                // paths.
                specifiedFileNameAdd = value;
                if (File.Exists(specifiedFileNameAdd))
                {
                    specifiedFileName = value;
                    IsAddFileInLast = true;
                }
            }
        }

        public string LoadFilesInDir
        {
            set
            {
                string directory = value;
                // A blank value opens a folder browser at a fixed start folder. Cancelling it
                // returns without changing anything.
                if (string.IsNullOrWhiteSpace(directory))
                {
                    System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
                    dialog.SelectedPath = "D:\\Ncfiles";
                    if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }
                    directory = dialog.SelectedPath;
                }
                // The chosen directory is handed to the current task's LoadFilesInDir property.
                TaskProcess.CurrentTask.LoadFilesInDir = directory;
            }
        }

        public string DeleteFilesInDir
        {
            set { TaskProcess.CurrentTask.DeleteFilesInDir = value; }
        }

        public bool IsTaskEnable
        {
            get { return isTaskEnable; }
            set { isTaskEnable = value; }
        }

        public bool IsTaskInternal { get; set; }

        public int AreaNumber
        {
            get
            {
                // Returns station 1 when there is no valid current file.
                if (CurFileIndex >= FilesTotalCount || CurFileIndex < 0)
                {
                    return 1;
                }
                return TaskProcess.CurrentTask.FilterFiles[CurFileIndex].AreaNumber;
            }
        }

        public string CurrentFileName
        {
            get
            {
                if (CurFileIndex < FilesTotalCount && CurFileIndex >= 0)
                {
                    return TaskProcess.CurrentTask.FilterFiles[CurFileIndex].Path;
                }
                return string.Empty;
            }
        }

        public string CurrentNextFileName
        {
            get
            {
                // Returns the neighbouring file's path, or empty at the ends. Example: with 3
                // files and CurFileIndex 2, the next name is empty and the last name is file 1's
                // path.
                if (CurFileIndex + 1 < FilesTotalCount && CurFileIndex >= 0)
                {
                    return TaskProcess.CurrentTask.FilterFiles[CurFileIndex + 1].Path;
                }
                return string.Empty;
            }
        }

        public string CurrentLastFileName
        {
            get
            {
                if (CurFileIndex - 1 >= 0 && CurFileIndex < FilesTotalCount)
                {
                    return TaskProcess.CurrentTask.FilterFiles[CurFileIndex - 1].Path;
                }
                return string.Empty;
            }
        }

        public int CurPrepareIntervalTime
        {
            get
            {
                if (CurFileIndex >= FilesTotalCount || CurFileIndex < 0)
                {
                    return 0;
                }
                // The cycle interval of the current file, or 0 when there is none.
                return TaskProcess.CurrentTask.FilterFiles[CurFileIndex].CycleIntervalTime;
            }
        }

        public bool IsCurIndexValid
        {
            get
            {
                // The current index is valid only when it lies inside FilterFiles and that file is
                // enabled.
                if (CurFileIndex < 0 || CurFileIndex >= FilesTotalCount)
                {
                    return false;
                }
                if (!TaskProcess.CurrentTask.FilterFiles[CurFileIndex].IsEnable)
                {
                    return false;
                }
                return true;
            }
        }

        public bool OpenTaskStatus
        {
            get { return openTaskStatus; }
        }

        public bool IsOpenTaskFileList
        {
            set
            {
                if (value)
                {
                    // Keeps the result of the last open attempt, false on cancel, for
                    // OpenTaskStatus to report.
                    openTaskStatus = OpenTask();
                }
            }
        }

        public bool IsLoadTask
        {
            set
            {
                if (value)
                {
                    DataLoad();
                }
            }
        }

        public bool IsSaveAsTask
        {
            set
            {
                if (value)
                {
                    SaveAs();
                }
            }
        }

        public bool IsSaveTask
        {
            set
            {
                if (value)
                {
                    DataSave();
                }
            }
        }

        public bool ResetStatusAll
        {
            set
            {
                if (value)
                {
                    ResetFilesToWaiting(AreaType.SingleArea);
                }
            }
        }

        public bool ResetArea1
        {
            set
            {
                if (value)
                {
                    ResetFilesToWaiting(AreaType.DoubleArea_Area1);
                }
            }
        }

        public bool ResetArea2
        {
            set
            {
                if (value)
                {
                    ResetFilesToWaiting(AreaType.DoubleArea_Area2);
                }
            }
        }

        public bool ResetCycleTimesAllFiles
        {
            set
            {
                if (value)
                {
                    ClearCyclyedTimes(AreaType.SingleArea);
                }
            }
        }

        public bool ResetCycleTimesArea1
        {
            set
            {
                if (value)
                {
                    ClearCyclyedTimes(AreaType.DoubleArea_Area1);
                }
            }
        }

        public bool ResetCycleTimesArea2
        {
            set
            {
                if (value)
                {
                    ClearCyclyedTimes(AreaType.DoubleArea_Area2);
                }
            }
        }

        public bool LoadFile
        {
            // Reading these getters has side effects. Each read runs the load method, which may
            // mark files Completed, move CurFileIndex and load a file into the channel.
            get { return SingleAreaLoadFile(); }
        }

        public bool LoadFileArea1
        {
            get { return Area1LoadFile(); }
        }

        public bool LoadFileArea2
        {
            get { return Area2LoadFile(); }
        }

        public bool SingleAreaSort
        {
            set
            {
                // Runs the single-station sort regardless of AreaSortType and without setting
                // IsEdit. DoubleAreaSort below does the same with the double-station sort.
                if (value)
                {
                    FileSort.SortFilesSingleArea(TaskProcess.CurrentTask, NegativeFlag, PositiveFlag, FlagPlace);
                }
            }
        }

        public bool DoubleAreaSort
        {
            set
            {
                if (value)
                {
                    FileSort.SortFilesDoubleArea(TaskProcess.CurrentTask, NegativeFlag, PositiveFlag, FlagPlace);
                }
            }
        }

        public int FindFirstValidFileIndex
        {
            get
            {
                // The first enabled file, or −1 when no file is enabled.
                for (int i = 0; i < FilesTotalCount; i++)
                {
                    if (TaskProcess.CurrentTask.FilterFiles[i].IsEnable)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        public int FindFirstWaitFileIndex
        {
            get
            {
                // The first waiting file, whether enabled or not, or −1 when none waits.
                for (int i = 0; i < FilesTotalCount; i++)
                {
                    if (TaskProcess.CurrentTask.FilterFiles[i].IsWaiting)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        public int FindFirstWaitFileIndexArea1
        {
            get
            {
                // Same search restricted to files of station 1.
                for (int i = 0; i < FilesTotalCount; i++)
                {
                    FileItem file = TaskProcess.CurrentTask.FilterFiles[i];
                    if (file.IsWaiting && file.AreaNumber == 1)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        public int FindFirstWaitFileIndexArea2
        {
            get
            {
                // Same search restricted to files of station 2.
                for (int i = 0; i < FilesTotalCount; i++)
                {
                    FileItem file = TaskProcess.CurrentTask.FilterFiles[i];
                    if (file.IsWaiting && file.AreaNumber == 2)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        public int CurFileIndex
        {
            // Reads and writes CurrentTask.CurIndex directly with no null check. Every
            // range-checked getter here calls this first, so they all need CurrentTask to exist.
            get { return TaskProcess.CurrentTask.CurIndex; }
            set { TaskProcess.CurrentTask.CurIndex = value; }
        }

        public int CurWorkCoorEx
        {
            get
            {
                if (CurFileIndex >= FilesTotalCount || CurFileIndex < 0)
                {
                    return 0;
                }
                // Casts the file's WorkCoor enum to its integer value. The result is 0 when no
                // file is current.
                curWorkCoor = (int)TaskProcess.CurrentTask.FilterFiles[CurFileIndex].WorkCoor;
                return curWorkCoor;
            }
        }

        public int CurFileCyclyedTimes
        {
            get
            {
                // Both get and set ignore an out-of-range index; the getter then returns 0.
                if (CurFileIndex >= FilesTotalCount || CurFileIndex < 0)
                {
                    return 0;
                }
                return TaskProcess.CurrentTask.FilterFiles[CurFileIndex].ProcessedTimes;
            }
            set
            {
                if (CurFileIndex >= FilesTotalCount || CurFileIndex < 0)
                {
                    return;
                }
                TaskProcess.CurrentTask.FilterFiles[CurFileIndex].ProcessedTimes = value;
            }
        }

        public bool IsCurFileCycledTimesToExpected
        {
            get
            {
                if (CurFileIndex >= FilesTotalCount || CurFileIndex < 0)
                {
                    return false;
                }
                // Example: CycleTimes 2 with 1 pass done gives false, and with 2 passes done gives
                // true. With CycleTimes 0 the result is true at once, so the load methods mark
                // such a file Completed and skip it.
                if (CurFileCyclyedTimes < TaskProcess.CurrentTask.FilterFiles[CurFileIndex].CycleTimes)
                {
                    return false;
                }
                return true;
            }
        }

        public int NextWaitFileIndex
        {
            get
            {
                if (CurFileIndex < 0 || CurFileIndex >= FilesTotalCount)
                {
                    return -1;
                }
                // Searches strictly after the current file and does not wrap around, so waiting
                // files before the current index are not found.
                for (int i = CurFileIndex + 1; i < FilesTotalCount; i++)
                {
                    if (TaskProcess.CurrentTask.FilterFiles[i].IsWaiting)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        public int NextWaitFileIndexArea1
        {
            get
            {
                if (CurFileIndex < 0 || CurFileIndex >= FilesTotalCount)
                {
                    return -1;
                }
                // The station-1 version of the forward search used by Area1LoadFile.
                for (int i = CurFileIndex + 1; i < FilesTotalCount; i++)
                {
                    FileItem file = TaskProcess.CurrentTask.FilterFiles[i];
                    if (file.IsWaiting && file.AreaNumber == 1)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        public int NextWaitFileIndexArea2
        {
            get
            {
                if (CurFileIndex < 0 || CurFileIndex >= FilesTotalCount)
                {
                    return -1;
                }
                // The station-2 version of the forward search used by Area2LoadFile.
                for (int i = CurFileIndex + 1; i < FilesTotalCount; i++)
                {
                    FileItem file = TaskProcess.CurrentTask.FilterFiles[i];
                    if (file.IsWaiting && file.AreaNumber == 2)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        public string CurrentFileState
        {
            get
            {
                // Get and set go through CurrentState on the current file. Reads return an empty
                // string and writes are dropped when no file is current.
                if (CurFileIndex < FilesTotalCount && CurFileIndex >= 0)
                {
                    return TaskProcess.CurrentTask.FilterFiles[CurFileIndex].CurrentState;
                }
                return "";
            }
            set
            {
                if (CurFileIndex < FilesTotalCount && CurFileIndex >= 0)
                {
                    TaskProcess.CurrentTask.FilterFiles[CurFileIndex].CurrentState = value;
                }
            }
        }

        public bool IsInitializeAllStateToWait
        {
            set
            {
                if (value)
                {
                    // Sets CurState to Wait on every enabled file. Unlike ResetFilesToWaiting it
                    // uses CurState instead of IsWaiting and leaves IsEdit unchanged.
                    for (int i = 0; i < FilesTotalCount; i++)
                    {
                        if (TaskProcess.CurrentTask.FilterFiles[i].IsEnable)
                        {
                            TaskProcess.CurrentTask.FilterFiles[i].CurState = StateType.Wait;
                        }
                    }
                }
            }
        }
        #endregion

        #region 私有成员
        /// <summary>
        /// 排序类型
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.AreaSortType, 排序类型}")]
        [Attr("Desc", "${LS:Param.AreaSortType_Desa, 排序类型，1:单工位排序；2:双工位正反面排序（例：1_F 2_F 1_Z 2_Z）；3:双工位交错排序。}")]
        [Attr("Tag", "Manufacturer")]
        [Attr("Check", "{1,2,3}")]
        public int AreaSortType
        {
            get { return areaSortType; }
            set
            {
                // Values outside 1 to 3 are ignored without a message. Example: setting 4 keeps
                // the previous type. Accepted values are pushed to the task by UpdateParam.
                if (value < 1 || value > 3)
                {
                    return;
                }

                areaSortType = value;
                UpdateParam();
            }
        }

        /// <summary>
        /// 正面标志符（默认为"_Z"）
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.PositiveFlag, 正面标识符}")]
        [Attr("Desc", "${LS:Param.PositiveFlag_Desa, 刀路名称中的正面标识符。}")]
        [Attr("Tag", "Manufacturer")]
        public string PositiveFlag
        {
            get { return positiveFlag; }
            set
            {
                // Refuses to leave both flags empty and refuses a value equal to the negative
                // flag. Swapping "_Z" and "_F" therefore needs an intermediate value, because
                // setting PositiveFlag to "_F" while NegativeFlag is "_F" is rejected.
                if (string.IsNullOrEmpty(value) && string.IsNullOrEmpty(negativeFlag))
                {
                    Log.Warning(Localizer.LS("MultiFilesTask.PosiAndNegaFlagCanNotBothNull", "正反面标志不可均设置为空！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return;
                }

                if (value == negativeFlag)
                {
                    Log.Warning(Localizer.LS("MultiFilesTask.PosiAndNegaFlagCanNotEqual", "正反面标志不可设置为相同字符！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return;
                }

                positiveFlag = value;
                UpdateParam();
            }
        }

        /// <summary>
        /// 反面标志符（默认为"_F"）
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.NegativeFlag, 反面标识符}")]
        [Attr("Desc", "${LS:Param.NegativeFlag_Desa, 刀路名称中的反面标识符。}")]
        [Attr("Tag", "Manufacturer")]
        public string NegativeFlag
        {
            get { return negativeFlag; }
            set
            {
                // The same two checks as PositiveFlag, tested from the other side.
                if (string.IsNullOrEmpty(positiveFlag) && string.IsNullOrEmpty(value))
                {
                    Log.Warning(Localizer.LS("MultiFilesTask.PosiAndNegaFlagCanNotBothNull", "正反面标志不可均设置为空！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return;
                }

                if (value == positiveFlag)
                {
                    Log.Warning(Localizer.LS("MultiFilesTask.PosiAndNegaFlagCanNotEqual", "正反面标志不可设置为相同字符！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return;
                }

                negativeFlag = value;
                UpdateParam();
            }
        }

        /// <summary>
        /// 贴标文件标识符（默认为"_Label"）
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.LableSign, 贴标文件标识符}")]
        [Attr("Desc", "${LS:Param.LableSign_Desa, 贴标文件标识符。}")]
        [Attr("Tag", "Manufacturer")]
        public string LableSign
        {
            get { return lableSign; }
            set
            {
                // Any value is accepted, including empty, before syncing to the task.
                lableSign = value;

                UpdateParam();
            }
        }

        /// <summary>
        /// 标识符的位置（默认为1，为文件结尾）
        /// 1: 位于文件结尾
        /// 2: 位于文件开头
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.FlagPlace, 标识符位置}")]
        [Attr("Desc", "${LS:Param.FlagPlace_Desa, 标识符在文件名中的位置。1：位于文件尾；2：位于文件头。}")]
        [Attr("Tag", "Manufacturer")]
        [Attr("Check", "{1,2}")]
        public int FlagPlace
        {
            get { return flagPlace; }
            set
            {
                // Only 1 (end of name) and 2 (start of name) are accepted; other values are
                // ignored.
                if (value != 1 && value != 2)
                {
                    return;
                }

                flagPlace = value;

                UpdateParam();
            }
        }

        /// <summary>
        /// 装载文件夹时要装载的文件类型
        /// 0： 装载全部文件
        /// 1： 只装载贴标文件，不装载开料文件
        /// 2： 只装载开料文件，不装载贴标文件
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.LoadFilesInDirOfModel, 文件夹装载时装载文件类型}")]
        [Attr("Desc", "${LS:Param.LoadFilesInDirOfModel_Desc, 文件夹装载时装载文件类型。0：全部；1：仅贴标文件；2：仅开料文件。}")]
        [Attr("Tag", "Manufacturer")]
        [Attr("Check", "{0,1,2}")]
        public int LoadFilesInDirOfModel
        {
            // Unlike the other parameters, this value lives on the current task rather than in a
            // field of this control.
            get { return TaskProcess.CurrentTask.LoadFilesInDirOfModel; }
            set { TaskProcess.CurrentTask.LoadFilesInDirOfModel = value; }
        }

        public bool Load
        {
            set
            {
                if (!value)
                {
                    return;
                }
                // Setting true reads the stored data for this control from PresistenceService and
                // applies it through its SerializationContext. The constructor triggers this once.
                SerializationContext.GetContext(this).Deserialize(PresistenceService.Load(this));
            }
        }

        public bool Save
        {
            set
            {
                if (!value)
                {
                    return;
                }
                // Serializes this control's context and hands the result to PresistenceService
                // under this control.
                SerializationContext context = SerializationContext.GetContext(this);
                PresistenceService.Save(this, context.Serialize());
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 更新参数
        /// </summary>
        private void UpdateParam()
        {
            // 同步参数
            if (TaskProcess == null || TaskProcess.CurrentTask == null)
            {
                // With no task there is nothing to sync; the parameters stay only on this control.
                return;
            }
            // The sort type is converted through its number text. Example: AreaSortType 2 becomes
            // "2", which Enum.Parse turns into the SortType member whose value is 2.
            TaskProcess.CurrentTask.AreaSortType = (SortType)Enum.Parse(typeof(SortType), AreaSortType.ToString());
            TaskProcess.CurrentTask.AutoSortEnable = AutoSortEnable;
            TaskProcess.CurrentTask.FlagPlace = FlagPlace;
            TaskProcess.CurrentTask.LableSign = LableSign;
            TaskProcess.CurrentTask.NegativeFlag = NegativeFlag;
            TaskProcess.CurrentTask.PositiveFlag = PositiveFlag;
        }
        #endregion
    }
}
