/*
 * Shows the file list of a multi-file machining task in a WPF DataGrid, lets the operator edit it,
 * and exposes many properties that outside expressions set to trigger actions or read to drive
 * machining. The list lives in TaskProcess.CurrentTask.Files and is bound to the grid through
 * DataContext. Adding, deleting, moving, re-enabling and grid edits set CurrentTask.IsEdit, and
 * FileSort reorders the list using AreaSortType and the front/back flag parameters. The load
 * properties pick the first waiting file, skip files whose processed count has reached CycleTimes
 * by marking them Completed, and pass the chosen path to channel 0's Auto loader. CurFileIndex is
 * stored on the current task and is read by most getters, which check its range before indexing
 * Files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Collections.ObjectModel;
using System.IO;



//phoenix
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;

using MultiFilesSort;
using System.Windows.Threading;
using Bravevia.Phoenix.Localization;
using MultiFilesBasic;
using Bravevia.Phoenix.LogService;
using Microsoft.Win32;

namespace MultiFilesTask
{
    [Obsolete]
    public partial class MultiTaskManageSelfAdaption : UserControl, ISerializableObject
    {
        #region 私有变量

        /// <summary>
        /// Pixel widths of optional columns. InitializeWidth subtracts the matching value from the
        /// control's width for each of the five optional columns that is hidden.
        /// </summary>
        private const int DIRECTION_COLUMN_WIDTH = 85;
        private const int WORK_COOR_COLUMN_WIDTH = 100;
        private const int PROCESSED_TIMES_COLUMN_WIDTH = 60;
        private const int CYCLE_TIMES_COLUMN_WIDTH = 60;
        private const int CYCLE_INTERVAL_TIME_COLUMN_WIDTH = 70;
        private const int AREA_NUMBER_COLUMN_WIDTH = 80;

        /// <summary>
        /// 文件名称列号
        /// </summary>
        private const int FILENAME_COLUMN_INDEX = 1;
        /// <summary>
        /// 加工坐标系列号
        /// </summary>
        private const int WORK_COOR_COLUMN_INDEX = 2;
        /// <summary>
        /// 工位号列号
        /// </summary>
        private const int WORK_AREA_COLUMN_INDEX = 3;
        /// <summary>
        /// 披锋位置列号
        /// </summary>
        private const int FILE_STATUS_COLUMN_INDEX = 4;
        /// <summary>
        /// 刀路执行次数列号
        /// </summary>
        private const int CYCLE_TIMES_COLUMN_INDEX = 6;
        /// <summary>
        /// 文件间时间间隔列号
        /// </summary>
        private const int CYCLE_INTERVAL_TIME_COLUMN_INDEX = 7;
        /// <summary>
        /// 是否激活列号
        /// </summary>
        private const int IS_ENABLE_COLUMN_INDEX = 8;

        /// <summary>
        /// The first channel from the framework's object tree and its WorkCoor part. Both are set
        /// once in the constructor; the WorkCoor type-change event is what keeps the current file's
        /// coordinate text up to date.
        /// </summary>
        Bravevia.Phoenix.MotionControl.Channel.Channel channel;
        Bravevia.Phoenix.MotionControl.Channel.WorkCoor workCoor;

        /// <summary>
        /// 加工坐标系名称列表
        /// </summary>
        public ObservableCollection<string> WorkCoordinateDescList { get; set; } = new ObservableCollection<string>();

        /// <summary>
        /// Counts how many times IsSortFilesByWorkCoor has been set to true. Odd counts sort pairs
        /// as G54G55 and even counts as G55G54, so each trigger flips the order.
        /// </summary>
        private int sortFilesByWorkCoorTimes = 0;        //排序坐标类型次数（切换标记）

        /// <summary>
        /// Cell text captured when an edit begins. CellEditEnding compares it with the text
        /// captured when the edit ends to decide whether the task is marked as edited.
        /// </summary>
        private object oldEditObjValue = new object();    //编辑前的值（对象形式，内部转换为字符串）
        private string oldValueToString = string.Empty;   //编辑前的值（字符串形式）
        /// <summary>
        /// Cell text captured when an edit ends, in the same string form as the value captured when
        /// it began, so that a plain string comparison can detect a change.
        /// </summary>
        private object newEditObjValue = new object();    //编辑后的值（对象形式，内部转换为字符串）
        private string newValueToString = string.Empty;   //编辑后的值（字符串形式）
        //加工刀路
        private string currentTaskName = string.Empty;    //当前任务名称
        private string currentTaskPath = string.Empty;    //当前任务路径
        private string editSign = string.Empty;           //当前文件编辑状态标识（*标识）
        private bool currentTaskIsEdit = false;           //当前文件编辑状态
        private int filesTotalCount = 0;                  //加工刀路总数
        /// <summary>
        /// Starts at 60 and is replaced by the configured limit in the constructor. AddFile and
        /// AddMultiselectedFiles both check it before inserting anything.
        /// </summary>
        private int fileCountUpperLimit = 60;          //读取ini文件限制文件个数上限
        /// <summary>
        /// Full path that AddFileInLast appends. SpecifiedFileNameAdd copies a path in here only
        /// when that file exists.
        /// </summary>
        private string specifiedFileName = string.Empty;
        private string specifiedFileNameAdd = string.Empty;
        //是否激活
        private bool isTaskEnable = false;
        /// <summary>
        /// Result of the last OpenTask run through IsOpenTaskFileList. It is false when the dialog
        /// was cancelled.
        /// </summary>
        private bool openTaskStatus = false;
        //文件状态
        private string currentFileState = string.Empty;   //当前文件加工状态
        //工位
        private int curWorkCoor = 0;                       //当前刀路的加工坐标系
        #endregion




        /// <summary>
        /// 任务处理业务
        /// </summary>
        internal TaskHandling TaskProcess { get; set; }

        /// <summary>
        /// 任务排序业务
        /// </summary>
        internal MultiFilesSort.MultiFilesSort FileSort { get; set; }

        /// <summary>
        /// 排序算法标识
        /// </summary>

        [Param("Control")]
        [Attr("Name", "${LS:Param.AutoSortEnable, 自动排序有效}")]  //自动排序有效
        [Attr("Desc", "${LS:Param.AutoSortEnable_Desa, 添加或删除加工列表中的文件时是否自动进行排序，是：自动排序；否：不自动排序。}")]  //添加或删除加工列表中的文件时是否自动进行排序，是：自动排序；否：不自动排序。
        [Attr("Tag", "Manufacturer")]
        public bool AutoSortEnable { get; set; } = true;

        /// <summary>
        /// Selects the sort used by auto-sort and IsSortFiles: 1 calls SortFilesSingleArea, 2 calls
        /// SortFilesDoubleArea, and 3 calls OrderSortArea.
        /// </summary>
        private int areaSortType = 2;
        [Param("Control")]
        [Attr("Name", "${LS:Param.AreaSortType, 排序类型}")]  //工位排序类型
        [Attr("Desc", "${LS:Param.AreaSortType_Desa, 排序类型，1:单工位排序；2:双工位正反面排序（例：1_F 2_F 1_Z 2_Z）；3:双工位交错排序。}")]  //排序类型，1:单工位排序；2:双工位正反面排序；3:双工位交错排序。
        [Attr("Tag", "Manufacturer")]
        [Attr("Check", "{1,2,3}")]
        public int AreaSortType
        {
            get { return areaSortType; }
            set
            {
                // Out-of-range values are dropped without a message, so the old value stays. For
                // example, setting 4 while the value is 2 leaves 2.
                if (value < 1 || value > 3) return;
                areaSortType = value;
            }
        }

        private string positiveFlag = "_Z";
        [Param("Control")]
        [Attr("Name", "${LS:Param.PositiveFlag, 正面标识符}")]  //正面文件标识
        [Attr("Desc", "${LS:Param.PositiveFlag_Desa, 刀路名称中的正面标识符。}")]  //刀路名称中的正面标识符。
        [Attr("Tag", "Manufacturer")]
        public string PositiveFlag
        {
            get { return positiveFlag; }
            set
            {
                // Rejects a change that would leave both flags empty. For example, with
                // NegativeFlag already "" and a new value of "", the code warns and keeps the old
                // flag.
                if (string.IsNullOrEmpty(value) && string.IsNullOrEmpty(negativeFlag))
                {
                    Log.Warning(Localizer.LS("MultiFilesTask.PosiAndNegaFlagCanNotBothNull", "正反面标志不可均设置为空！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return;
                }
                // The two flags must differ, because the sort routines receive both and use them
                // to tell front files from back files. Setting "_F" while NegativeFlag is "_F" is
                // rejected.
                if (value == negativeFlag)
                {
                    Log.Warning(Localizer.LS("MultiFilesTask.PosiAndNegaFlagCanNotEqual", "正反面标志不可设置为相同字符！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return;
                }


                positiveFlag = value;
            }
        }

        private string negativeFlag = "_F";
        [Param("Control")]
        [Attr("Name", "${LS:Param.NegativeFlag, 反面标识符}")]  //反面文件标识
        [Attr("Desc", "${LS:Param.NegativeFlag_Desa, 刀路名称中的反面标识符。}")]  //刀路名称中的反面标识符。
        [Attr("Tag", "Manufacturer")]
        public string NegativeFlag
        {
            get { return negativeFlag; }
            set
            {
                // Mirrors the PositiveFlag checks: the new value may not be empty while
                // PositiveFlag is empty, and it may not equal PositiveFlag. A rejected value is
                // logged as a warning and ignored.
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
            }
        }

        /// <summary>
        /// Tells the sort routines where the front/back flag sits in a file name. The setter
        /// accepts only 1 or 2 and ignores anything else.
        /// </summary>
        private int flagPlace = 1;
        [Param("Control")]
        [Attr("Name", "${LS:Param.FlagPlace, 标识符位置}")]  //标识符位置
        [Attr("Desc", "${LS:Param.FlagPlace_Desa, 标识符在文件名中的位置。1：位于文件尾；2：位于文件头。}")]  //标识符在文件名中的位置。1：位于文件尾；2：位于文件头。
        [Attr("Tag", "Manufacturer")]
        [Attr("Check", "{1,2}")]
        public int FlagPlace
        {
            get
            {
                return flagPlace;
            }
            set
            {
                if (value != 1 && value != 2) return;
                flagPlace = value;
            }
        }

        /// <summary>
        /// 任务管理构造函数
        /// </summary>
        /// <param name="manageName"></param>
        public MultiTaskManageSelfAdaption(string manageName = null)
        {
            // InitializeComponent has to run first because the column setup below reads and writes
            // named XAML columns. TaskHandling is created next because that setup reads its
            // configParams.
            InitializeComponent();
            TaskProcess = new TaskHandling();
            FileSort = new MultiFilesSort.MultiFilesSort();
            // Fills the coordinate name list used for the work-coordinate choices before the grid
            // needs it.
            GetWorkCoordinateDescList();
            SetColumnsVisibility();
            // Runs after SetColumnsVisibility because the width is derived from the Visibility
            // values that call just set.
            InitializeWidth();
            //加工刀路个数上限
            SetFilesCountUpperLimit();

            this.Name = string.IsNullOrEmpty(manageName) ? "MultiTaskManage" : manageName;

            // Applies the persisted values through the Load setter, so the parameter properties
            // may differ from their field defaults from here on.
            Load = true;

            // Takes the first channel by its object path and then its WorkCoor component. The
            // event handler below writes the new coordinate type into the current file whenever
            // that type changes.
            channel = (Channel)(Bravevia.Phoenix.Framework.Phoenix.GetObject("Phoenix.G.Channels[0]"));
            workCoor = channel["WorkCoor"] as Bravevia.Phoenix.MotionControl.Channel.WorkCoor;
            workCoor.WorkCoorTypeChanged += (a, b) =>
            {
                UpdateCurrentWorkCoor();
            };
        }

        /// <summary>
        /// Does nothing when CurFileIndex is outside the list, for example -1 before any file is
        /// loaded. Otherwise it stores the channel's current coordinate type as the current file's
        /// WorkCoordinateDesc.
        /// </summary>
        void UpdateCurrentWorkCoor()
        {
            if (this.CurFileIndex < 0 || this.CurFileIndex >= this.FilesTotalCount) return;
            TaskProcess.CurrentTask.Files[CurFileIndex].WorkCoordinateDesc = workCoor.WorkCoorType;
        }

        #region 列可视化、列宽度初始化、文件个数上限
        /// <summary>
        /// 列可视化
        /// </summary>
        private void SetColumnsVisibility()
        {
            // Each configured flag maps to Visible or to Hidden. InitializeWidth tests exactly for
            // Visibility.Hidden, so the two methods have to use the same value.
            if (TaskProcess.configParams.workCoorColumnVisibility == true)
            {
                this.workCoorColumn.Visibility = Visibility.Visible;
            }
            else
            {
                this.workCoorColumn.Visibility = Visibility.Hidden;
            }


            if (TaskProcess.configParams.processedTimesColumnVisibility == true)
            {
                this.processedTimesColumn.Visibility = Visibility.Visible;
            }
            else
            {
                this.processedTimesColumn.Visibility = Visibility.Hidden;
            }


            if (TaskProcess.configParams.cycleTimesColumnVisibility == true)
            {
                this.cycleTimesColumn.Visibility = Visibility.Visible;
            }
            else
            {
                this.cycleTimesColumn.Visibility = Visibility.Hidden;
            }


            if (TaskProcess.configParams.intervalTimeColumnVisibility == true)
            {
                this.cycleIntervalTimeColumn.Visibility = Visibility.Visible;
            }
            else
            {
                this.cycleIntervalTimeColumn.Visibility = Visibility.Hidden;
            }


            if (TaskProcess.configParams.isAreaNumberVisibility == true)
            {
                this.areaNumber.Visibility = Visibility.Visible;
            }
            else
            {
                this.areaNumber.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// 刀路个数上限
        /// </summary>
        private void SetFilesCountUpperLimit()
        {
            // Round-trips the config value through its text, so any value whose text is an integer
            // is accepted. On failure TryParse writes 0 into the field, which is why the fallback
            // to 60 is written again afterwards.
            if (!int.TryParse(TaskProcess.configParams.filesCountUpperLimit.ToString(), out this.fileCountUpperLimit))
            {
                this.fileCountUpperLimit = 60;
            }
        }
        /// <summary>
        /// 列宽度初始化
        /// </summary>
        private void InitializeWidth()
        {
            // Example: with Width 800 and only the work-coordinate and area-number columns hidden,
            // the result is 800 - 100 - 80 = 620. If Width was never set it is NaN, and the result
            // stays NaN.
            double width = this.Width;
            if (workCoorColumn.Visibility == Visibility.Hidden)
            {
                width = width - WORK_COOR_COLUMN_WIDTH;
            }
            if (processedTimesColumn.Visibility == Visibility.Hidden)
            {
                width = width - PROCESSED_TIMES_COLUMN_WIDTH;
            }
            if (cycleTimesColumn.Visibility == Visibility.Hidden)
            {
                width = width - CYCLE_TIMES_COLUMN_WIDTH;
            }
            if (cycleIntervalTimeColumn.Visibility == Visibility.Hidden)
            {
                width = width - CYCLE_INTERVAL_TIME_COLUMN_WIDTH;
            }
            if (areaNumber.Visibility == Visibility.Hidden)
            {
                width = width - AREA_NUMBER_COLUMN_WIDTH;
            }
            this.Width = width;
        }
        #endregion


        /// <summary>
        /// DataGrid显示加工刀路序号
        /// </summary>
        private void FileDataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Writes the 1-based row number into the bound file, so the third row (r = 2) gets
            // Index 3. This depends on the grid rows being in the same order as CurrentTask.Files.
            int r = e.Row.GetIndex();
            TaskProcess.CurrentTask.Files[r].Index = (r + 1);
        }


        /// <summary>
        /// dataGrid开始编辑时触发（备忘记录编辑前的值）
        /// </summary>
        private void FileDataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // DisplayIndex is the on-screen column position, so the column constants compare
            // against display order and must match the XAML column order.
            int rowIndex = e.Row.GetIndex();       //获取编辑行的序号
            int columnIndex = e.Column.DisplayIndex;     //获取编辑列的序号
            // GetCellContent returns the display element of the cell (ComboBox, TextBlock or
            // CheckBox), not the editing element, so the cases below test those types.
            oldEditObjValue = e.Column.GetCellContent(fileDataGrid.Items[rowIndex]);
            switch (columnIndex)
            {
                case WORK_COOR_COLUMN_INDEX:
                    //DataGridModeComboBoxColumn  编辑前
                    if (oldEditObjValue is ComboBox && (oldEditObjValue as ComboBox).SelectedValue != null)
                    {
                        oldValueToString = (oldEditObjValue as ComboBox).SelectedValue.ToString();
                    }
                    break;

                case CYCLE_TIMES_COLUMN_INDEX:
                case CYCLE_INTERVAL_TIME_COLUMN_INDEX:
                    //DataGridModeTextColumn
                    if (oldEditObjValue is TextBlock)
                    {
                        oldValueToString = (oldEditObjValue as TextBlock).Text.ToString();
                    }
                    break;
                case IS_ENABLE_COLUMN_INDEX:
                    //DataGridModeCheckBoxColumn
                    if (oldEditObjValue is CheckBox)
                    {
                        oldValueToString = (oldEditObjValue as CheckBox).IsChecked.ToString();
                    }
                    break;
                // The work-area and file-status columns fall through to here, so their old value
                // is always empty. CellEditEnding then treats any non-empty new value in those
                // columns as a change.
                default:
                    oldValueToString = string.Empty;
                    break;
            }
        }
        /// <summary>
        /// dataGrid编辑结束时触发
        /// </summary>
        private void FileDataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            int rowIndex = e.Row.GetIndex();       //获取编辑行的序号
            int columnIndex = e.Column.DisplayIndex;     //获取编辑列的序号
            // EditingElement is the control used while editing, so text columns yield a TextBox
            // here where BeginningEdit saw a TextBlock.
            newEditObjValue = e.EditingElement;
            switch (columnIndex)
            {
                case WORK_COOR_COLUMN_INDEX:
                case FILE_STATUS_COLUMN_INDEX:
                    if (newEditObjValue is ComboBox)
                    {
                        newValueToString = Convert.ToString((newEditObjValue as ComboBox).SelectedValue);
                    }
                    break;
                case WORK_AREA_COLUMN_INDEX:
                case CYCLE_TIMES_COLUMN_INDEX:
                case CYCLE_INTERVAL_TIME_COLUMN_INDEX:
                    if (newEditObjValue is System.Windows.Controls.TextBox)
                    {
                        newValueToString = (newEditObjValue as System.Windows.Controls.TextBox).Text.ToString();
                    }
                    break;
                case IS_ENABLE_COLUMN_INDEX:
                    if (newEditObjValue is CheckBox)
                    {
                        newValueToString = (newEditObjValue as System.Windows.Controls.CheckBox).IsChecked.ToString();
                    }
                    break;
                default:
                    newValueToString = string.Empty;
                    break;
            }

            // Only ever sets the flag and never clears it. For example, editing a cycle count from
            // "1" to "1" leaves IsEdit alone, while "1" to "2" marks the task as edited. Saving is
            // what clears the flag.
            if (!newValueToString.Equals(oldValueToString))
            {
                TaskProcess.CurrentTask.IsEdit = true;
            }
        }

        #region dataGrid操作相关事件
        /// <summary>
        /// DataGrid双击选择文件触发事件
        /// </summary>
        private void FileDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Leaves when nothing is selected or the clicked cell has no column. This stops the
            // Files lookups below from running with an unusable selection.
            if (fileDataGrid.SelectedItem == null || fileDataGrid.CurrentCell == null || fileDataGrid.CurrentCell.Column == null)
            {
                return;
            }
            int index = fileDataGrid.SelectedIndex;
            int column = fileDataGrid.CurrentCell.Column.DisplayIndex;
            string oldFileName = TaskProcess.CurrentTask.Files[index].Name;
            string oldFilePath = TaskProcess.CurrentTask.Files[index].Path;
            // Only a double-click in the file-name column opens the file picker. Other columns
            // keep their normal editing.
            if (column != FILENAME_COLUMN_INDEX || index < 0)//选择修改文件名列才能修改文件名
            {
                return;
            }

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.RestoreDirectory = true;
            openFileDialog.InitialDirectory = TaskProcess.configParams.initialDirectory;
            openFileDialog.Filter = TaskProcess.configParams.fileFilter;

            // ShowDialog returns a nullable bool, and a cancelled dialog returns false, which
            // leaves the row unchanged.
            if (openFileDialog.ShowDialog() == false)
            {
                return;
            }
            // Duplicates are compared by name without extension, so "a.nc" and "a.tap" count as
            // the same file. The row being replaced is in the list too, so picking the same name
            // again is refused while the restriction is on.
            string fileName = System.IO.Path.GetFileNameWithoutExtension(openFileDialog.FileName);
            //获取要变更的文件的文件名
            string shortFileName = System.IO.Path.GetFileName(openFileDialog.FileName);
            int tFilesTotalCount = this.TaskProcess.CurrentTask.Files.Count;
            List<string> fileNameList = new List<string>();
            for (int i = 0; i < tFilesTotalCount; i++)    //赋值
            {
                fileNameList.Add(System.IO.Path.GetFileNameWithoutExtension(this.TaskProcess.CurrentTask.Files[i].Name));
            }
            if (this.TaskProcess.configParams.isRestrictRepeatedFileName && fileNameList.Contains(fileName))
            {
                Log.Warning(shortFileName + Localizer.LS("MultiFilesTask.CannotChangeToExistFile", "在任务列表中已存在，不可更改成该文件。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return;
            }

            //双击赋值文件名与文件路径，这两者均用于文件路径的读取
            TaskProcess.CurrentTask.Files[index].Name = System.IO.Path.GetFileName(openFileDialog.FileName);
            // The path is stored with forward slashes and the type is the extension without its
            // dot. For example, C:\nc\part.nc gives Name part.nc, Path C:/nc/part.nc and Type nc.
            TaskProcess.CurrentTask.Files[index].Path = openFileDialog.FileName.Replace("\\", "/");
            TaskProcess.CurrentTask.Files[index].Type = Path.GetExtension(openFileDialog.FileName).Replace(".", "");

            //如果单击或双击均改变了加工刀路名称，则需要编辑文件
            if (!TaskProcess.CurrentTask.Files[index].Name.Equals(oldFileName) || !TaskProcess.CurrentTask.Files[index].Path.Equals(oldFilePath))
            {
                TaskProcess.CurrentTask.IsEdit = true;
            }
        }
        /// <summary>
        /// 解决DataGrid第一次单击一个单元格无法进入编辑状态的问题
        /// </summary>
        private void FileDataGrid_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // Enters edit mode on every selection change, so a single click on a cell already
            // makes it editable.
            fileDataGrid.BeginEdit();
        }
        #endregion  

        #region 文件(增删改查)
        /// <summary>
        /// 添加空文件行
        /// </summary>
        private void AddFile()
        {
            //如何编辑，即数据源集合
            if (TaskProcess.CurrentTask == null)
            {
                Log.Warning(Localizer.LS("MultiFilesTask.NoTaskCannotAddFile", "没有任务，无法添加文件。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return;
            }
            // Checks the count after the insert. With a limit of 60 and 60 files already listed,
            // 61 > 60 blocks the add.
            if (TaskProcess.CurrentTask.Files.Count + 1 > fileCountUpperLimit)
            {
                Log.Warning(string.Format(Localizer.LS("MultiFilesTask.FileCountUpperLimit", "请注意，任务列表中限制刀路文件个数最多为{0}。"), fileCountUpperLimit), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return;
            }

            // SelectedIndex is -1 when nothing is selected. AddMultiselectedFiles writes into
            // Files[index + 1 + count] right after AddSingleFile(index + count), so this code
            // treats the new row as landing just after the given index.
            int index = fileDataGrid.SelectedIndex;// 在第几行增添新刀路文件
            int itemsCount = fileDataGrid.Items.Count;

            TaskProcess.AddSingleFile(index);
            TaskProcess.CurrentTask.IsEdit = true;     //此时有文件改动，页面dataGrid显示文件状态标识增加*标识
            // Moves the selection onto the new row: with no selection it goes to the old item
            // count, which is the appended last row; otherwise it goes to the row below the
            // selection.
            if (index <= -1)
            {
                fileDataGrid.SelectedIndex = itemsCount;
            }
            else
            {
                fileDataGrid.SelectedIndex = index + 1;
            }
            // Binds the grid to the list again and renumbers the Index values, because the insert
            // shifted every following row.
            fileDataGrid.DataContext = TaskProcess.CurrentTask.Files;
            ReorderFileIndex(TaskProcess.CurrentTask);
            fileDataGrid.Focus();  //将焦点转到列表部件
        }

        private void AddFileInLast()
        {
            // Appends the path held in SpecifiedFileName as a new item at the end. A null, empty
            // or blank path does nothing.
            var fileName = SpecifiedFileName;
            if (string.IsNullOrWhiteSpace(fileName))
                return;
            FileItem newFile = new FileItem();
            newFile.Name = Path.GetFileName(fileName);
            // The stored path uses forward slashes like the other add paths. Index is left for
            // LoadingRow to fill when the grid creates the row.
            newFile.Path = fileName.Replace("\\", "/");
            TaskProcess.CurrentTask.Files.Add(newFile);
            fileDataGrid.DataContext = TaskProcess.CurrentTask.Files;
        }
        /// <summary>
        /// Rewrites each Index as its 1-based position, so the numbers have no gaps after an
        /// insert, delete or move. A null task is ignored.
        /// </summary>
        private void ReorderFileIndex(Task task)
        {
            if (task == null)
                return;
            for (int i = 0; i < task.Files.Count; i++)
            {
                task.Files[i].Index = i + 1;
            }
        }
        /// <summary>
        /// 删除选中的文件行
        /// </summary>
        private void DeleteFile()
        {
            // Uses the grid's item count, which mirrors CurrentTask.Files through the binding, to
            // reject deleting from an empty list or with nothing selected.
            int index = fileDataGrid.SelectedIndex;// 在第几行增添新刀路文件
            int itemsCount = fileDataGrid.Items.Count;
            if (itemsCount == 0)
            {
                Log.Warning(Localizer.LS("MultiFilesTask.NoFileCannotDelete", "任务中没有文件，无法删除。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return;
            }
            if (index <= -1)
            {
                Log.Warning(Localizer.LS("MultiFilesTask.NoSelectFileCannotDelete", "未选中任何文件，无法删除。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return;
            }

            TaskProcess.DeleteSingleFile(index);
            TaskProcess.CurrentTask.IsEdit = true;     //此时有文件改动，页面dataGrid显示文件状态标识增加*标识
            // Keeps a sensible selection after removal: deleting row index 2 selects index 1, and
            // deleting row 0 keeps index 0, which is now the next file.
            if (index > 0 && index < itemsCount)
            {
                fileDataGrid.SelectedIndex = (index - 1);
            }
            else if (index == 0)
            {
                fileDataGrid.SelectedIndex = index;
            }
            ReorderFileIndex(TaskProcess.CurrentTask);
            fileDataGrid.Focus();  //将焦点转到列表部件

            // When auto-sort is on, the list is resorted after every deletion using the sort
            // picked by AreaSortType. The flags and flag position are passed on unchanged.
            if (AutoSortEnable)
            {
                TaskProcess.CurrentTask.IsEdit = true;
                if (this.AreaSortType == 1)
                {
                    FileSort.SortFilesSingleArea(TaskProcess.CurrentTask, NegativeFlag, PositiveFlag, FlagPlace);
                }
                else if (this.AreaSortType == 2)
                {
                    FileSort.SortFilesDoubleArea(TaskProcess.CurrentTask, NegativeFlag, PositiveFlag, FlagPlace);
                }
                else if (this.AreaSortType == 3)
                {
                    FileSort.OrderSortArea(TaskProcess.CurrentTask);
                }
            }
        }
        /// <summary>
        /// 文件上移
        /// </summary>
        private void MoveUpFile()
        {
            // Refuses when nothing is selected or the first row is selected. In the first-row case
            // the grid keeps focus so that keyboard use carries on.
            int index = fileDataGrid.SelectedIndex;
            if (index <= -1)
            {
                Log.Warning(Localizer.LS("MultiFilesTask.NoSelectFileCannotMoveUp", "未选中任何文件，无法上移。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return;
            }
            if (index == 0)
            {
                Log.Warning(Localizer.LS("MultiFilesTask.FirstFileCannotMoveUp", "第一个文件，无法上移。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                fileDataGrid.Focus();  //将焦点转到列表部件 
                return;
            }

            // SelectedIndex is set to index - 1 so that the highlight stays on the file, given
            // that MoveUpSingleFile shifts it up by one row.
            TaskProcess.MoveUpSingleFile(index);
            TaskProcess.CurrentTask.IsEdit = true;     //此时有文件改动，页面dataGrid显示文件状态标识增加*标识
            fileDataGrid.SelectedIndex = index - 1;
            ReorderFileIndex(TaskProcess.CurrentTask);
            fileDataGrid.Focus();  //将焦点转到列表部件 
        }
        /// <summary>
        /// 文件下移
        /// </summary>
        private void MoveDownFile()
        {
            // Mirrors MoveUpFile: the last row, at Items.Count - 1, cannot move down, and after
            // the move the selection follows the file to index + 1.
            int index = fileDataGrid.SelectedIndex;
            if (index <= -1)
            {
                Log.Warning(Localizer.LS("MultiFilesTask.NoSelectFileCannotMoveDown", "未选中任何文件，无法下移。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return;
            }
            if (index == fileDataGrid.Items.Count - 1)
            {
                Log.Warning(Localizer.LS("MultiFilesTask.LastFileCannotMoveDown", "最后一个文件，无法下移。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                fileDataGrid.Focus();  //将焦点转到列表部件 
                return;
            }

            TaskProcess.MoveDownSingleFile(index);
            TaskProcess.CurrentTask.IsEdit = true;     //此时有文件改动，页面dataGrid显示文件状态标识增加*标识
            fileDataGrid.SelectedIndex = index + 1;
            ReorderFileIndex(TaskProcess.CurrentTask);
            fileDataGrid.Focus();  //将焦点转到列表部件 
        }



        /// <summary>
        /// 重置文件状态
        /// </summary>
        /// <param name="areaType">单工位、双工位之前1,之后2</param>
        private void ResetFilesToWaiting(AreaType areaType)
        {
            // Single-area mode sets every enabled, non-waiting file back to waiting, whatever its
            // area. Disabled files are skipped, and IsEdit is set only if at least one file
            // actually changed.
            if (areaType == AreaType.SingleArea)
            {
                foreach (FileItem file in TaskProcess.CurrentTask.Files)
                {
                    if (!file.IsWaiting && file.IsEnable)
                    {
                        file.IsWaiting = true;
                        TaskProcess.CurrentTask.IsEdit = true;
                    }
                }
            }
            else if(areaType == AreaType.DoubleArea_Area1 || areaType == AreaType.DoubleArea_Area2)
            {
                foreach (FileItem file in TaskProcess.CurrentTask.Files)
                {
                    // Compares AreaNumber with the enum's integer value, so DoubleArea_Area1 and
                    // DoubleArea_Area2 must convert to 1 and 2, the same numbers
                    // FindFirstWaitFileIndexArea1 and FindFirstWaitFileIndexArea2 test against.
                    if (file.AreaNumber == (int)areaType && !file.IsWaiting && file.IsEnable)
                    {
                        file.IsWaiting = true;
                        TaskProcess.CurrentTask.IsEdit = true;
                    }
                }
            }
        }

        /// <summary>
        /// 重置刀路执行次数
        /// </summary>
        private void ClearCyclyedTimes(AreaType areaType)
        {
            // Sets ProcessedTimes to zero for enabled files, either all of them or only those in
            // one area, using the same area test as ResetFilesToWaiting. IsEdit is left unchanged
            // here.
            if (areaType == AreaType.SingleArea)
            {
                foreach (FileItem file in TaskProcess.CurrentTask.Files)
                {
                    if (file.IsEnable)
                    {
                        file.ProcessedTimes = 0;
                    }
                }
            }
            else if (areaType == AreaType.DoubleArea_Area1 || areaType == AreaType.DoubleArea_Area2)
            {
                foreach (FileItem file in TaskProcess.CurrentTask.Files)
                {
                    if (file.AreaNumber == (int)areaType && file.IsEnable)
                    {
                        file.ProcessedTimes = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 文件全选激活
        /// </summary>
        private void EnableAllFiles()
        {
            // Flips only the files that are disabled, so calling it on a fully enabled list leaves
            // IsEdit untouched.
            int fileCount = TaskProcess.CurrentTask.Files.Count;
            for (int i = 0; i < fileCount; i++)
            {
                if (!TaskProcess.CurrentTask.Files[i].IsEnable)
                {
                    TaskProcess.CurrentTask.Files[i].IsEnable = true;
                    TaskProcess.CurrentTask.IsEdit = true;
                }
            }
        }
        /// <summary>
        /// 文件全选取消  
        /// </summary>
        private void CancelAllFiles()
        {
            // The opposite of EnableAllFiles. IsEdit is set only when at least one enabled file
            // was actually switched off.
            int fileCount = TaskProcess.CurrentTask.Files.Count;
            for (int i = 0; i < fileCount; i++)
            {
                if (TaskProcess.CurrentTask.Files[i].IsEnable)
                {
                    TaskProcess.CurrentTask.Files[i].IsEnable = false;
                    TaskProcess.CurrentTask.IsEdit = true;
                }
            }
        }


        /// <summary>
        /// 删除所有文件
        /// </summary>
        private void DeleteAllFiles()
        {
            try
            {
                // Clears the bound list itself, so the grid empties without a DataContext reset.
                // Any exception is logged rather than thrown to the caller.
                TaskProcess.CurrentTask.Files.Clear();
                TaskProcess.CurrentTask.IsEdit = true;
                this.fileDataGrid.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
            }
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        private void DataSave()
        {
            // Passes null as the target path to SaveTaskFile. The edited mark is cleared only when
            // the save reports success, so a failed save keeps the asterisk.
            if (TaskProcess == null || TaskProcess.CurrentTask == null)
            {
                return;
            }

            if (TaskProcess.SaveTaskFile(TaskProcess.CurrentTask, null) == true)
            {
                TaskProcess.CurrentTask.IsEdit = false;
            }
        }
        private void SaveAs()
        {
            // Asks for a .tsk file name and saves the current task there. Cancelling leaves the
            // task and its edit state as they were.
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.InitialDirectory = TaskProcess.configParams.initialDirectory;
            dialog.Filter = Localizer.LS("MultiFilesTask.TaskFileFilter","任务文件(*.tsk)|*.tsk");
            dialog.FilterIndex = 1;
            dialog.RestoreDirectory = true;
            if (dialog.ShowDialog() == false)
                return;
            string fileFullName = dialog.FileName;
            if(TaskProcess.SaveTaskFile(TaskProcess.CurrentTask,fileFullName)==true)
            {
                TaskProcess.CurrentTask.IsEdit = false;
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private void DataLoad()
        {
            // Reloads through the parameterless LoadTaskFile and then rebinds the grid, because
            // CurrentTask may now be a different object with its own Files list.
            TaskProcess.LoadTaskFile();


            fileDataGrid.DataContext = TaskProcess.CurrentTask.Files;
        }

        private bool OpenTask()
        {
            //load 任务文件
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.RestoreDirectory = true;
            dialog.InitialDirectory = TaskProcess.configParams.initialDirectory;
            dialog.Filter = Localizer.LS("MultiFilesTask.TaskFileFilter", "任务文件(*.tsk)|*.tsk");
            // A cancelled dialog returns false, and IsOpenTaskFileList stores that as
            // OpenTaskStatus.
            if(dialog.ShowDialog()==false)
            {
                return false;
            }
            string filename = dialog.FileName;
            TaskProcess.LoadTaskFile(filename);
            // A task that has just been opened is shown as unmodified. The rebinding runs through
            // the application dispatcher so that the grid is touched on the UI thread.
            TaskProcess.CurrentTask.IsEdit = false;
            Application.Current.Dispatcher.Invoke(() =>
            {
                fileDataGrid.DataContext = TaskProcess.CurrentTask.Files;
            });
            
            return true;

        }


        /// <summary>
        /// 添加多刀路文件
        /// </summary>
        private bool AddMultiselectedFiles()
        {
            if (TaskProcess.CurrentTask == null)
            {
                Log.Warning(Localizer.LS("MultiFilesTask.NoTaskCannotAddFile", "没有任务，无法添加文件。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return false;
            }
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = true;                //设置为多选
            openFileDialog.RestoreDirectory = true;
            openFileDialog.InitialDirectory = TaskProcess.configParams.initialDirectory;
            openFileDialog.Filter = TaskProcess.configParams.fileFilter;   //选择文件类型
            if (openFileDialog.ShowDialog() == false)
            {
                return false;
            }

            //获取加工刀路名称
            string[] filesArray = openFileDialog.FileNames;
            if (filesArray.Length == 0)
            {
                return false;
            }
            // The limit counts every picked file, including duplicates that the loop would skip.
            // With a limit of 60, 58 listed files and 3 picked files, the add is refused.
            if (filesArray.Length + TaskProcess.CurrentTask.Files.Count > fileCountUpperLimit)
            {
                Log.Warning(string.Format(Localizer.LS("MultiFilesTask.FileCountUpperLimit", "请注意，任务列表中限制刀路文件个数最多为{0}。"), fileCountUpperLimit), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return false;
            }
            int index = fileDataGrid.SelectedIndex;// 在第几行增添新刀路文件
            int itemsCount = fileDataGrid.Items.Count;// 共有几行
            // With no selection but existing rows, new files go after the last row. With an empty
            // list the index stays -1, and the files start at position 0.
            if (index == -1 && itemsCount > 0)
            {
                index = itemsCount - 1;
            }

            // Each accepted name is added to the list, so a name repeated inside one selection is
            // also refused while the restriction is on.
            List<string> fileNameList = new List<string>();
            int tFilesTotalCount = TaskProcess.CurrentTask.Files.Count;
            for (int i = 0; i < tFilesTotalCount; i++)    //赋值
            {
                fileNameList.Add(Path.GetFileNameWithoutExtension(TaskProcess.CurrentTask.Files[i].Name));
            }
            int count = 0;
            for (int i = 0; i < filesArray.Length; i++)     //依次检测所要添加的刀路文件名是否与刀路列表中的文件名重复                
            {
                //检查文件名是否重复
                string fileName = Path.GetFileNameWithoutExtension(filesArray[i]);
                string shortFileName = System.IO.Path.GetFileName(filesArray[i]);
                if (this.TaskProcess.configParams.isRestrictRepeatedFileName && fileNameList.Contains(fileName))
                {
                    Log.Warning(shortFileName + Localizer.LS("MultiFilesTask.CannotAddRepeatedFile", "是重复的刀路文件，不可添加。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    continue;
                }

                // count holds the number of accepted files, so each one lands right after the
                // previous one and the picked order is kept. Starting at index 2 with three
                // accepted files, Files[3], [4] and [5] are filled.
                TaskProcess.AddSingleFile(index + count);
                TaskProcess.CurrentTask.Files[index + 1 + count].Name = System.IO.Path.GetFileName(filesArray[i]);
                TaskProcess.CurrentTask.Files[index + 1 + count].Path = filesArray[i].Replace("\\", "/");
                TaskProcess.CurrentTask.Files[index + 1 + count].Type = Path.GetExtension(filesArray[i]).Replace(".", "");
                fileNameList.Add(Path.GetFileNameWithoutExtension(filesArray[i]));
                count++;
            }
            ReorderFileIndex(TaskProcess.CurrentTask);
            // Auto-sort runs and sets IsEdit even when every picked file was refused as a
            // duplicate.
            if (AutoSortEnable)
            {
                TaskProcess.CurrentTask.IsEdit = true;
                if (this.AreaSortType == 1)
                {
                    FileSort.SortFilesSingleArea(TaskProcess.CurrentTask, NegativeFlag, PositiveFlag, FlagPlace);
                }
                else if (this.AreaSortType == 2)
                {
                    FileSort.SortFilesDoubleArea(TaskProcess.CurrentTask, NegativeFlag, PositiveFlag, FlagPlace);
                }
                else if (this.AreaSortType == 3)
                {
                    FileSort.OrderSortArea(TaskProcess.CurrentTask);
                }
            }
            // Success means the list grew. The selection goes to index + count, the position of
            // the last inserted file before any auto-sort moved it.
            if (TaskProcess.CurrentTask.Files.Count > tFilesTotalCount)
            {
                TaskProcess.CurrentTask.IsEdit = true;
                //此时有文件改动，页面dataGrid显示文件状态标识增加*标识
                fileDataGrid.DataContext = TaskProcess.CurrentTask.Files;
                fileDataGrid.SelectedIndex = index + count;
                fileDataGrid.Focus();  //将焦点转到列表部件 
                return true;
            }
            else
                return false;
        }

        #endregion

        #region 点击
        /// <summary>
        /// Button handler for adding; it uses the multi-select picker rather than the blank-row
        /// AddFile. The handlers below just forward to their matching private methods.
        /// </summary>
        private void AddFile_Click(object sender, RoutedEventArgs e)
        {
            AddMultiselectedFiles();
        }

        private void DeleteFile_Click(object sender, RoutedEventArgs e)
        {
            DeleteFile();
        }

        private void MoveUpFile_Click(object sender, RoutedEventArgs e)
        {
            MoveUpFile();
        }

        private void MoveDownFile_Click(object sender, RoutedEventArgs e)
        {
            MoveDownFile();
        }

        private void EnableAllFiles_Click(object sender, RoutedEventArgs e)
        {
            EnableAllFiles();
        }

        private void CancelAllFiles_Click(object sender, RoutedEventArgs e)
        {
            CancelAllFiles();
        }

        private void DeleteAllFiles_Click(object sender, RoutedEventArgs e)
        {
            DeleteAllFiles();
        }
        #endregion

        #region 监控表达式的外部属性

        /// <summary>
        /// Write-only trigger properties: setting true runs the action, and setting false does
        /// nothing. They run on the caller's thread, except the ones that go through the
        /// dispatcher.
        /// </summary>
        public bool IsAddFile
        {
            set
            {
                if (value == true)
                {
                    AddFile();
                }
            }
        }
        public bool IsDeleteFile
        {
            set
            {
                if (value == true)
                {
                    DeleteFile();
                }
            }
        }
        public bool IsMoveUpFile
        {
            set
            {
                if (value == true)
                {
                    MoveUpFile();
                }
            }
        }
        public bool IsMoveDownFile
        {
            set
            {
                if (value == true)
                {
                    MoveDownFile();
                }
            }
        }
        public bool IsEnableAllFiles
        {
            set
            {
                if (value == true)
                {
                    EnableAllFiles();
                }
            }
        }
        public bool IsCancelAllFiles
        {
            set
            {
                if (value == true)
                {
                    CancelAllFiles();
                }
            }
        }
        /// <summary>
        /// The getter always returns false, and the setter goes through the application dispatcher,
        /// so the clear runs on the UI thread even when set from another thread.
        /// </summary>
        public bool IsDeleteAllFiles
        {
            get
            {
                return false;
            }
            set
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    if (value == true)
                    {
                        DeleteAllFiles();
                    }
                });

            }
        }
        public bool IsAddMultiselectedFiles
        {
            set
            {
                if (value == true)
                {
                    AddMultiselectedFiles();
                }
            }
        }

        public bool IsSortFiles //手动排序、自动排序
        {
            set
            {
                if (value == true)
                {
                    // Clears the grid selection before sorting, then sorts by AreaSortType. Unlike
                    // auto-sort, this manual sort does not set IsEdit.
                    fileDataGrid.UnselectAllCells();
                    fileDataGrid.SelectedIndex = -1;
                    if (this.AreaSortType == 1)
                    {
                        FileSort.SortFilesSingleArea(TaskProcess.CurrentTask, NegativeFlag, PositiveFlag, FlagPlace);
                    }
                    else if (this.AreaSortType == 2)
                    {
                        FileSort.SortFilesDoubleArea(TaskProcess.CurrentTask, NegativeFlag, PositiveFlag, FlagPlace);
                    }
                    else if (this.AreaSortType == 3)
                    {
                        FileSort.OrderSortArea(TaskProcess.CurrentTask);
                    }
                }
            }
        }

        /// <summary>
        /// Pair sorting with a fixed order string. IsSortFilesByG55G54 passes the reverse order,
        /// and both mark the task as edited.
        /// </summary>
        public bool IsSortFilesByG54G55
        {
            set
            {
                if (value == true)
                {
                    TaskProcess.CurrentTask.IsEdit = true;
                    FileSort.SortFilesInPairs(TaskProcess.CurrentTask, "G54G55");
                }
            }
        }

        public bool IsSortFilesByG55G54
        {
            set
            {
                if (value == true)
                {
                    TaskProcess.CurrentTask.IsEdit = true;
                    FileSort.SortFilesInPairs(TaskProcess.CurrentTask, "G55G54");
                }
            }
        }

        public bool IsSortFilesByWorkCoor   //排序方式相反当前开始坐标
        {
            set
            {
                if (value == true)
                {
                    sortFilesByWorkCoorTimes++;
                    TaskProcess.CurrentTask.IsEdit = true;
                    // Trace: the first trigger gives count 1, which is odd, so G54G55; the second
                    // gives 2, so G55G54; the third gives G54G55 again.
                    if (sortFilesByWorkCoorTimes % 2 == 1)
                    {
                        FileSort.SortFilesInPairs(TaskProcess.CurrentTask, "G54G55");
                    }
                    else
                    {
                        FileSort.SortFilesInPairs(TaskProcess.CurrentTask, "G55G54");
                    }
                }
            }
        }

        //加工刀路
        //当前任务名称
        public string CurrentTaskName
        {
            get
            {
                // These read-only getters return empty, false or 0 when there is no task.
                // Otherwise they copy the task's value into the cache field and return it.
                if (TaskProcess == null || TaskProcess.CurrentTask == null)
                {
                    return string.Empty;
                }
                currentTaskName = TaskProcess.CurrentTask.Name;
                return currentTaskName;
            }
        }
        //当前任务路径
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
        //编辑状态标识（*标识）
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
        //编辑状态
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

        //当前文件个数
        public int FilesTotalCount
        {
            get
            {
                if (TaskProcess == null || TaskProcess.CurrentTask == null || TaskProcess.CurrentTask.Files == null)
                {
                    return 0;
                }
                filesTotalCount = TaskProcess.CurrentTask.Files.Count;
                return filesTotalCount;
            }
        }

        //限制加工刀路个数
        public int FileCountUpperLimit
        {
            get
            {
                return fileCountUpperLimit;
            }
        }

        public string SpecifiedFileName
        {
            get
            {
                return specifiedFileName;
            }
            set
            {
                specifiedFileName = value;
            }
        }

        public string SpecifiedFileNameAdd
        {
            get
            {
                return specifiedFileNameAdd;
            }
            set
            {
                // Always stores the value. Only when the file exists is it copied into
                // SpecifiedFileName and appended through IsAddFileInLast; File.Exists is false for
                // null or empty text, so nothing is added in that case.
                specifiedFileNameAdd = value;
                if (File.Exists(specifiedFileNameAdd))
                {
                    specifiedFileName = value;
                    IsAddFileInLast = true;
                }
            }
        }


        /// <summary>
        /// 添加指定加工刀路文件至末尾
        /// </summary>
        public bool IsAddFileInLast
        {
            get { return false; }
            set {
                // Runs the append on the UI thread through the dispatcher, because it rebinds the
                // grid. The getter always reports false.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    if (value == true)
                    {
                        AddFileInLast();
                    }
                });
                
            }
        }
        //加载指定目录下文件
        public string LoadFilesInDir
        {
            set
            {
                // A blank value opens a folder picker instead, and cancelling it returns without
                // touching the task. The chosen or given directory is then handed to
                // CurrentTask.LoadFilesInDir.
                string dir = value;
                if (string.IsNullOrWhiteSpace(dir))
                {
                    //选定加工刀路文件
                    System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
                    dialog.SelectedPath = "D:\\Ncfiles";
                    if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }
                    dir = dialog.SelectedPath;
                }
                TaskProcess.CurrentTask.LoadFilesInDir = dir;
            }
        }
        public string DeleteFilesInDir
        {
            set
            {
                // Passes the value to the current task as it is, with no blank check or dialog.
                TaskProcess.CurrentTask.DeleteFilesInDir = value;
            }
        }
        //任务框中是否加工指定刀路
        public bool IsTaskEnable
        {
            get
            {
                return isTaskEnable;
            }
            set
            {
                isTaskEnable = value;
            }
        }
        //任务框中是否激活多刀路文件（外部不可调用）
        public bool IsTaskInternal
        {
            get;set;
        }

        public int AreaNumber
        {
            get
            {
                // Returns area 1 when there is no valid current file, so callers that need an area
                // number always get one.
                if (CurFileIndex >= FilesTotalCount || CurFileIndex < 0)
                {
                    return 1;
                }
                return TaskProcess.CurrentTask.Files[CurFileIndex].AreaNumber;
            }
        }

        public string CurrentFileName
        {
            get
            {
                if (CurFileIndex >= FilesTotalCount || CurFileIndex < 0)
                {
                    return string.Empty;
                }
                // Returns the stored full path, which uses forward slashes when it came from any
                // of the add paths in this class.
                return TaskProcess.CurrentTask.Files[CurFileIndex].Path;    //返回文件完整路径
            }
        }

        public string CurrentNextFileName
        {
            get
            {
                // Example with 5 files: CurFileIndex 2 returns Files[3].Path, and CurFileIndex 4
                // returns "". CurFileIndex -1 passes the first test (0 < 5) and is caught by the
                // inner check.
                if (CurFileIndex + 1 < FilesTotalCount)
                {
                    if (CurFileIndex < 0)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return TaskProcess.CurrentTask.Files[CurFileIndex + 1].Path;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string CurrentLastFileName
        {
            get
            {
                // CurFileIndex 0 or below has no previous file. An index past the end also returns
                // "" instead of reading Files.
                if (CurFileIndex - 1 < 0)
                {
                    return string.Empty;
                }
                else
                {
                    if (CurFileIndex >= FilesTotalCount)
                    {
                        return string.Empty;
                    }
                    else
                        return TaskProcess.CurrentTask.Files[CurFileIndex - 1].Path;
                }
            }
        }

        public int CurPrepareIntervalTime
        {
            get
            {
                // Wait time of the current file before it runs, or 0 when no valid file is
                // current.
                if (CurFileIndex >= FilesTotalCount || CurFileIndex < 0)
                {
                    return 0;
                }
                return TaskProcess.CurrentTask.Files[CurFileIndex].CycleIntervalTime;
            }
        }
        /// <summary>
        /// 可以装是否激活文件
        /// </summary>
        public bool IsCurIndexValid
        {
            get
            {
                // True only when CurFileIndex points inside the list and that file is enabled.
                if (CurFileIndex < 0 || CurFileIndex >= FilesTotalCount)
                    return false;
                if (!TaskProcess.CurrentTask.Files[CurFileIndex].IsEnable)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// 返回是否打开任务
        /// </summary>
        public bool OpenTaskStatus
        {
            get { return openTaskStatus; }
        }

        //任务管理
        public bool IsOpenTaskFileList    //载入任务文件名称
        {
            set
            {
                if (value == true)
                {
                    // Stores whether the user actually opened a task, which OpenTaskStatus reports
                    // afterwards.
                    openTaskStatus = OpenTask();
                }
            }
        }
        public bool IsLoadTask        //读取任务数据
        {
            set
            {
                if (value == true)
                {
                    DataLoad();
                }
            }
        }

        public bool IsSaveAsTask      //另存任务
        {
            set
            {
                if (value == true)
                {
                    SaveAs();
                }
            }
        }
        public bool IsSaveTask        //保存任务数据
        {
            set
            {
                if (value == true)
                {
                    DataSave();
                }
            }
        }

        /// <summary>
        /// 状态复位，重新加工所有任务
        /// </summary>
        public bool ResetStatusAll
        {
            set
            {
                if (value == true)
                {
                    // Single-area reset: every enabled file in any area goes back to waiting.
                    // ResetArea1 and ResetArea2 limit this to one area.
                    ResetFilesToWaiting(AreaType.SingleArea);
                }
            }
        }

        /// <summary>
        /// 状态复位：工位1重新加工所有任务
        /// </summary>
        public bool ResetArea1
        {
            set
            {
                if (value == true)
                {
                    ResetFilesToWaiting(AreaType.DoubleArea_Area1);
                }
            }
        }

        /// <summary>
        /// 状态复位：工位2重新加工所有任务
        /// </summary>
        public bool ResetArea2
        {
            set
            {
                if (value == true)
                {
                    ResetFilesToWaiting(AreaType.DoubleArea_Area2);
                }
            }
        }

        /// <summary>
        /// 任务执行时间次数复位：所有任务
        /// </summary>
        public bool ResetCycleTimesAllFiles
        {
            set
            {
                if (value == true)
                {
                    // Sets the processed counts of all enabled files back to zero, so
                    // IsCurFileCycledTimesToExpected turns false again for files with CycleTimes
                    // above zero.
                    ClearCyclyedTimes(AreaType.SingleArea);
                }
            }
        }

        /// <summary>
        /// 任务执行时间次数复位：工位1
        /// </summary>
        public bool ResetCycleTimesArea1
        {
            set
            {
                if (value == true)
                {
                    ClearCyclyedTimes(AreaType.DoubleArea_Area1);
                }
            }
        }

        /// <summary>
        /// 任务执行时间次数复位：工位2
        /// </summary>
        public bool ResetCycleTimesArea2
        {
            set
            {
                if (value == true)
                {
                    ClearCyclyedTimes(AreaType.DoubleArea_Area2);
                }
            }
        }

        /// <summary>
        /// 装在下一个等待状态的刀路文件
        /// </summary>
        public bool LoadFile
        {
            // Reading these properties has side effects: it moves CurFileIndex, may mark files
            // Completed, and may load a program into the channel. The result is true when a file
            // was ready.
            get { return SingleAreaLoadFile(); }
        }
        /// <summary>
        /// 装在工位1的下一个等待状态的刀路文件
        /// </summary>
        public bool LoadFileArea1
        {
            get { return Area1LoadFile(); }
        }
        /// <summary>
        /// 装在工位2的下一个等待状态的刀路文件
        /// </summary>
        public bool LoadFileArea2
        {
            get { return Area2LoadFile(); }
        }

        /// <summary>
        /// 单工位文件排序
        /// </summary>
        public bool SingleAreaSort
        {
            set
            {
                if (value == true)
                {
                    // Sorts directly, whatever AreaSortType or AutoSortEnable say, and without
                    // setting IsEdit.
                    FileSort.SortFilesSingleArea(TaskProcess.CurrentTask, NegativeFlag, PositiveFlag, FlagPlace);
                }
            }
        }

        /// <summary>
        /// 双工位文件交替排序
        /// </summary>
        public bool DoubleAreaSort
        {
            set
            {
                if (value == true)
                {
                    FileSort.SortFilesDoubleArea(TaskProcess.CurrentTask, NegativeFlag, PositiveFlag, FlagPlace);
                }
            }
        }

        /// <summary>
        /// 检索第一个可用刀路文件
        /// </summary>
        public int FindFirstValidFileIndex
        {
            get
            {
                // First enabled file, or -1. FilesTotalCount is read again on each pass, so an
                // empty or missing task gives -1.
                for (int i = 0; i < FilesTotalCount; i++)
                {
                    if (TaskProcess.CurrentTask.Files[i].IsEnable)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }
        /// <summary>
        /// 检索第一个处于等待状态的文件
        /// </summary>
        public int FindFirstWaitFileIndex
        {
            get
            {
                // Tests only IsWaiting, not IsEnable, and returns the first match or -1.
                for (int i = 0; i < FilesTotalCount; i++)
                {
                    if (TaskProcess.CurrentTask.Files[i].IsWaiting)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        /// <summary>
        /// 检索工位1第一个处于等待状态的文件
        /// </summary>
        public int FindFirstWaitFileIndexArea1
        {
            get
            {
                // Like FindFirstWaitFileIndex, but only files whose AreaNumber is 1 match. The
                // area 2 variant below differs only in the number.
                for (int i = 0; i < FilesTotalCount; i++)
                {
                    FileItem wfile = TaskProcess.CurrentTask.Files[i];
                    if (wfile.IsWaiting && wfile.AreaNumber == 1)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        /// <summary>
        /// 检索工位2第一个处于等待状态的文件
        /// </summary>
        public int FindFirstWaitFileIndexArea2
        {
            get
            {
                for (int i = 0; i < FilesTotalCount; i++)
                {
                    FileItem wfile = TaskProcess.CurrentTask.Files[i];
                    if (wfile.IsWaiting && wfile.AreaNumber == 2)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }
        /// <summary>
        /// 当前任务栏刀路文件位置
        /// </summary>
        public int CurFileIndex
        {
            get
            {
                // The index is kept on the current task, so opening another task brings that
                // task's CurIndex along. The setter accepts any value, and the readers check its
                // range themselves.
                return TaskProcess.CurrentTask.CurIndex;
            }
            set
            {
                TaskProcess.CurrentTask.CurIndex = value;
            }
        }

        /// <summary>
        /// 当前刀路的加工坐标系
        /// </summary>
        public int CurWorkCoorEx
        {
            get
            {
                if (CurFileIndex >= FilesTotalCount || CurFileIndex < 0)
                {
                    return 0;
                }
                // Converts the file's WorkCoor value to its integer, caches it, and returns it.
                // Without a valid current file the result is 0.
                curWorkCoor = (int)TaskProcess.CurrentTask.Files[CurFileIndex].WorkCoor;
                return curWorkCoor;
            }
        }
        /// <summary>
        /// 当前刀路已经执行次数
        /// </summary>
        public int CurFileCyclyedTimes
        {
            get
            {
                if (CurFileIndex >= FilesTotalCount || CurFileIndex < 0)
                {
                    return 0;
                }
                return TaskProcess.CurrentTask.Files[CurFileIndex].ProcessedTimes;
            }
            set
            {
                // Writes outside the list are ignored, so setting the count with CurFileIndex -1
                // has no effect.
                if (CurFileIndex >= FilesTotalCount || CurFileIndex < 0)
                {
                    return;
                }
                TaskProcess.CurrentTask.Files[CurFileIndex].ProcessedTimes = value;
            }
        }

        /// <summary>
        /// 当前刀路已经执行次数到达预设值
        /// </summary>
        public bool IsCurFileCycledTimesToExpected
        {
            get
            {
                if (CurFileIndex >= FilesTotalCount || CurFileIndex < 0)
                {
                    return false;
                }
                // True once the processed count reaches CycleTimes. For example, 3 of 3 gives true
                // and 2 of 3 gives false. CycleTimes 0 gives true at once, even with nothing
                // processed.
                if (CurFileCyclyedTimes < TaskProcess.CurrentTask.Files[CurFileIndex].CycleTimes)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 下一个等待文件位置
        /// </summary>
        public int NextWaitFileIndex
        {
            get
            {
                if (CurFileIndex < 0 || CurFileIndex >= FilesTotalCount)
                {
                    return -1;
                }
                // Searches only after the current file and never wraps around. If the last waiting
                // file is before CurFileIndex, the result is -1.
                for (int i = CurFileIndex + 1; i < FilesTotalCount; i++)
                {
                    if (TaskProcess.CurrentTask.Files[i].IsWaiting)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        /// <summary>
        /// 工位1下一个等待文件位置
        /// </summary>
        public int NextWaitFileIndexArea1
        {
            get
            {
                if (CurFileIndex < 0 || CurFileIndex >= FilesTotalCount)
                {
                    return -1;
                }
                for (int i = CurFileIndex + 1; i < FilesTotalCount; i++)
                {
                    FileItem wfile = TaskProcess.CurrentTask.Files[i];
                    if (wfile.IsWaiting && wfile.AreaNumber == 1)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        /// <summary>
        /// 工位2下一个等待文件位置
        /// </summary>
        public int NextWaitFileIndexArea2
        {
            get
            {
                if (CurFileIndex < 0 || CurFileIndex >= FilesTotalCount)
                {
                    return -1;
                }
                for (int i = CurFileIndex + 1; i < FilesTotalCount; i++)
                {
                    FileItem wfile = TaskProcess.CurrentTask.Files[i];
                    if (wfile.IsWaiting && wfile.AreaNumber == 2)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        /// <summary>
        /// 当前文件加工状态
        /// </summary>
        public string CurrentFileState
        {
            get
            {
                // Reads or writes the current file's CurrentState text. Without a valid current
                // file, reads give "" and writes are dropped.
                if (CurFileIndex < FilesTotalCount && CurFileIndex >= 0)
                {
                    return TaskProcess.CurrentTask.Files[CurFileIndex].CurrentState;
                }
                else
                    return "";
            }
            set
            {
                if (CurFileIndex < FilesTotalCount && CurFileIndex >= 0)
                {
                    TaskProcess.CurrentTask.Files[CurFileIndex].CurrentState = value;
                }
            }
        }

        public bool IsInitializeAllStateToWait       //状态复位
        {
            set
            {
                if (value == true)
                {
                    // Sets CurState to Wait on every enabled file. This is a different property
                    // from the IsWaiting flag that ResetFilesToWaiting sets, and IsEdit is not
                    // changed.
                    for (int i = 0; i < FilesTotalCount; i++)
                    {
                        if (TaskProcess.CurrentTask.Files[i].IsEnable)
                        {
                            TaskProcess.CurrentTask.Files[i].CurState = StateType.Wait;
                        }
                    }
                }
            }
        }
        #endregion

        #region 内部私有函数
        private void GetWorkCoordinateDescList()
        {
            
            // Adds one entry for each name returned by Enum.GetNames for Coordinate. It is called
            // once from the constructor; calling it again would add duplicate entries.
            foreach(string str in Enum.GetNames(typeof(Coordinate)))
            {
                this.WorkCoordinateDescList.Add(str);
            }
        }
        #endregion

        #region  内部点击函数
        private bool SingleAreaLoadFile()  //加工单个刀路文件
        {
            // Starts at the first waiting file. If that file has already reached its CycleTimes,
            // it is marked Completed and the search moves to the next waiting file. Example: file
            // 0 waiting with 2 of 2 done and file 1 waiting with 0 of 1 done: file 0 becomes
            // Completed, CurFileIndex becomes 1, and file 1's path is loaded.
            int n1 = FindFirstWaitFileIndex;
            if (n1 == -1)
            {
                Log.Warning(Localizer.LS("MultiFilesTask.NoWaitingFile", "不存在状态为等待加工的任务，无法装载！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return false;
            }
            else
            {
                CurFileIndex = n1;
                while (IsCurFileCycledTimesToExpected)      //如果当前刀路文件已经执行次数，已经增加至预设次数，则查找下一个文件是否等待，如果存在，则执行该文件；如果不存在，则报警。
                {
                    TaskProcess.CurrentTask.Files[CurFileIndex].CurState = StateType.Completed;
                    int n2 = NextWaitFileIndex;
                    if (n2 == -1)
                    {
                        Log.Warning(Localizer.LS("MultiFilesTask.TaskReset", "所有文件均已加工完成，请手动复位刀路状态并重试！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                        return false;
                    }
                    else
                    {
                        CurFileIndex = n2;
                    }
                }
                // Loads the program only when its path differs from the one the channel's Auto
                // part already holds. This is a plain string comparison, so the same file written
                // with different slashes counts as different.
                if (CurrentFileName != Bravevia.Phoenix.Framework.Phoenix.G.Ch0.Auto.FilePath)
                {
                    //当前装载的文件与所选文件不同时，重新装载
                    Bravevia.Phoenix.Framework.Phoenix.G.Ch0.Auto.LoadFile = CurrentFileName;
                }

                return true;
            }
        }

        private bool Area1LoadFile()  //加工工位1上刀路文件
        {
            // The same selection loop as SingleAreaLoadFile, restricted to area 1 files for both
            // the first and the next waiting search. It fails with an area 1 message when none is
            // left.
            int n1 = FindFirstWaitFileIndexArea1;
            if (n1 == -1)
            {
                Log.Warning(Localizer.LS("MultiFilesTask.NoWaitingFileArea1", "不存在状态为等待加工的工位号为1的刀路，无法装载！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return false;
            }
            else
            {
                CurFileIndex = n1;
                while (IsCurFileCycledTimesToExpected)      //如果当前刀路文件已经执行次数，已经增加至预设次数，则查找下一个文件是否等待，如果存在，则执行该文件；如果不存在，则报警。
                {
                    TaskProcess.CurrentTask.Files[CurFileIndex].CurState = StateType.Completed;
                    int n2 = NextWaitFileIndexArea1;
                    if (n2 == -1)
                    {
                        Log.Warning(Localizer.LS("MultiFilesTask.TaskResetArea1", "工位1的文件均已加工完成，请手动复位工位1刀路并重试！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                        return false;
                    }
                    else
                    {
                        CurFileIndex = n2;
                    }
                }

                if (CurrentFileName != Bravevia.Phoenix.Framework.Phoenix.G.Ch0.Auto.FilePath)
                {
                    //当前装载的文件与所选文件不同时，重新装载
                    Bravevia.Phoenix.Framework.Phoenix.G.Ch0.Auto.LoadFile = CurrentFileName;
                }

                return true;
            }
        }

        private bool Area2LoadFile()  //加工工位2上刀路文件
        {
            // The area 2 version of the load loop. Only files with AreaNumber 2 are considered,
            // and the area 2 warning is shown when none qualifies.
            int n1 = FindFirstWaitFileIndexArea2;
            if (n1 == -1)
            {
                Log.Warning(Localizer.LS("MultiFilesTask.NoWaitingFileArea2", "不存在状态为等待加工的工位号为2的刀路，无法装载！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return false;
            }
            else
            {
                CurFileIndex = n1;
                while (IsCurFileCycledTimesToExpected)      //如果当前刀路文件已经执行次数，已经增加至预设次数，则查找下一个文件是否等待，如果存在，则执行该文件；如果不存在，则报警。
                {
                    TaskProcess.CurrentTask.Files[CurFileIndex].CurState = StateType.Completed;
                    int n2 = NextWaitFileIndexArea2;
                    if (n2 == -1)
                    {
                        Log.Warning(Localizer.LS("MultiFilesTask.TaskResetArea2", "工位2的文件均已加工完成，请手动复位工位2刀路并重试！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                        return false;
                    }
                    else
                    {
                        CurFileIndex = n2;
                    }
                }
                if (CurrentFileName != Bravevia.Phoenix.Framework.Phoenix.G.Ch0.Auto.FilePath)
                {
                    //当前装载的文件与所选文件不同时，重新装载
                    Bravevia.Phoenix.Framework.Phoenix.G.Ch0.Auto.LoadFile = CurrentFileName;
                }
                return true;
            }
        }

        #endregion

        #region 参数存储与加载
        public bool Load
        {
            set
            {
                // Setting false does nothing. True gets the serialization context for this control
                // and applies the stored data from PresistenceService to it; the constructor does
                // this once.
                if (value == false) return;

                SerializationContext context =
                    SerializationContext.GetContext(this);
                context.Deserialize(PresistenceService.Load(this));
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        public bool Save
        {
            set
            {
                // Serializes this control through its context and hands the result to
                // PresistenceService for storage. Setting false is ignored.
                if (value == false) return;

                SerializationContext context =
                    SerializationContext.GetContext(this);
                PresistenceService.Save(this, context.Serialize());
            }
        }
        #endregion
    }
}
