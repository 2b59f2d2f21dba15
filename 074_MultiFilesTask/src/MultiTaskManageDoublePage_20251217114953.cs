/*
 * Hosts one or two task-list panels side by side: an area 1 panel that is always shown and an area
 * 2 panel that is shown only when area 1's configuration enables double loading. The constructor
 * builds both panels and sends their mouse-wheel scrolling up to parent controls. When both panels
 * are shown, it fixes several column widths and sizes the two panels to the same width so they
 * meet in the middle. Most properties pass a value to, or read it from, the matching panel, and
 * getters read area 1 only. The sort and file-name flag parameters are written to area 1 and
 * copied to area 2 while double loading is on. Area 2 loads and saves its task from a fixed file
 * name in its own start folder.
 */
using MultiFilesBasic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Channel;

namespace MultiFilesTask
{
    /// <summary>
    /// MultiTaskManageDoublePage.xaml 的交互逻辑
    /// </summary>
    public partial class MultiTaskManageDoublePage : UserControl
    {
        /// <summary>
        /// 多任务处理类
        /// </summary>
        public TaskHandling TaskProcessArea1 { get; set; } = new TaskHandling();

        /// <summary>
        /// 多任务处理类
        /// </summary>
        public TaskHandling TaskProcessArea2 { get; set; } = new TaskHandling();

        /// <summary>
        /// 是否启动双上料功能
        /// </summary>
        private bool IsDoublePageEnabled;

        /// <summary>
        /// Area 2's task file name. IsLoadTask and IsSaveTask join it to area 2's configured
        /// initialDirectory, so a directory "Tasks" gives "Tasks\Task2.tsk" on Windows.
        /// </summary>
        private const string DefaultTaskNameArea2 = "Task2.tsk";

        /// <summary>
        /// Area 1 panel, built with a null argument. Its TaskProcess configuration decides whether
        /// area 2 is shown and which optional columns count toward the panel width.
        /// </summary>
        public MultiTaskManage multiTaskManage;

        /// <summary>
        /// Area 2 panel. It is always constructed, even when double loading is off, so the Area2
        /// properties still reach a live object that is simply not in the visual tree.
        /// </summary>
        public MultiTaskManage multiTaskManageArea2;

        /// <summary>
        /// The grid of whichever area last received a PreviewMouseDown, set by the handler added in
        /// ChangePageAreaProperty. It stays null until the first click on either grid.
        /// </summary>
        public DataGrid fileDataGrid;

        /// <summary>
        /// These widths are pinned as both MinWidth and MaxWidth on columns 1, 5, 6 and 8 of each
        /// grid, only when both areas are shown.
        /// </summary>
        const double FileNameColumnWidth = 140d;
        const double DoneColumnWidth = 68d;
        const double TimesColumnWidth = 60d;
        const double EnableColumnWidth = 70d;

        /// <summary>
        /// 初始化加载
        /// </summary>
        public MultiTaskManageDoublePage()
        {
            // Must run first so that gridDoublePage exists before panels are added to it.
            InitializeComponent();

            multiTaskManage = new MultiTaskManage(null);
            multiTaskManageArea2 = new MultiTaskManage("MultiTaskManageArea2");

            // Replaces the TaskHandling objects made by the property initializers with the panels'
            // own, so outside callers work on the same objects the panels use.
            this.TaskProcessArea1 = multiTaskManage.TaskProcess;
            this.TaskProcessArea2 = multiTaskManageArea2.TaskProcess;

            this.gridDoublePage.Children.Add(multiTaskManage);

            // Without this, a wheel turn over the grid may be used by the grid itself and not
            // reach the scrolling containers above it.
            RaiseMouseWheelEvent(multiTaskManage.fileDataGrid);

            ChangePageAreaProperty(multiTaskManage);

            // The double-loading switch is read once here, from area 1's configuration only. Later
            // setters check this field, so changing the configuration afterwards has no effect on
            // this control.
            this.IsDoublePageEnabled = multiTaskManage.TaskProcess.configParams.IsDoublePageEnabled;
            if (IsDoublePageEnabled)
            {
                this.gridDoublePage.Children.Add(multiTaskManageArea2);
                // Area 1 keeps the default column 0 because it gets no Grid.SetColumn call.
                Grid.SetColumn(multiTaskManageArea2, 2);

                RaiseMouseWheelEvent(multiTaskManageArea2.fileDataGrid);

                ChangePageAreaProperty(multiTaskManageArea2);

                // Columns are addressed by position, so each grid needs at least nine columns
                // (indexes 0 to 8), or these lines throw.
                var columns = multiTaskManage.fileDataGrid.Columns;
                columns[1].MinWidth = FileNameColumnWidth;
                columns[5].MinWidth = DoneColumnWidth;
                columns[6].MinWidth = TimesColumnWidth;
                columns[8].MinWidth = EnableColumnWidth;
                columns[1].MaxWidth = FileNameColumnWidth;
                columns[5].MaxWidth = DoneColumnWidth;
                columns[6].MaxWidth = TimesColumnWidth;
                columns[8].MaxWidth = EnableColumnWidth;

                var columnsArea2 = multiTaskManageArea2.fileDataGrid.Columns;
                columnsArea2[1].MinWidth = FileNameColumnWidth;
                columnsArea2[5].MinWidth = DoneColumnWidth;
                columnsArea2[6].MinWidth = TimesColumnWidth;
                columnsArea2[8].MinWidth = EnableColumnWidth;
                columnsArea2[1].MaxWidth = FileNameColumnWidth;
                columnsArea2[5].MaxWidth = DoneColumnWidth;
                columnsArea2[6].MaxWidth = TimesColumnWidth;
                columnsArea2[8].MaxWidth = EnableColumnWidth;

                // Columns 0, 1, 4, 5 and 8 always count, plus 3. With the pinned widths this is
                // column 0 + column 4 + 140 + 68 + 70 + 3 = column 0 + column 4 + 281. Adding a
                // visible processed-times column (60) makes it column 0 + column 4 + 341. Column 3
                // is left out because it is collapsed below.
                double minWidth = columns[0].MinWidth + columns[1].MinWidth + columns[4].MinWidth + columns[5].MinWidth + columns[8].MinWidth + 3;
                // The visibility flags come from area 1's configuration, and the same width is
                // applied to area 2, so both panels assume the same column layout.
                if (multiTaskManage.TaskProcess.configParams.workCoorColumnVisibility)
                {
                    minWidth += columns[2].MinWidth;
                }
                if (multiTaskManage.TaskProcess.configParams.processedTimesColumnVisibility)
                {
                    minWidth += columns[6].MinWidth;
                }
                if (multiTaskManage.TaskProcess.configParams.intervalTimeColumnVisibility)
                {
                    minWidth += columns[7].MinWidth;
                }

                multiTaskManage.Width = minWidth;
                multiTaskManageArea2.Width = minWidth;
                // Right-aligning area 1 and left-aligning area 2 makes the two fixed-width panels
                // meet toward the middle of the page.
                multiTaskManage.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                multiTaskManageArea2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                // Column 3 is hidden in both grids, which matches its exclusion from minWidth
                // above.
                columns[3].Visibility = Visibility.Collapsed;
                columnsArea2[3].Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 更新上料区域的属性
        /// </summary>
        /// <param name="taskManage"></param>
        private void ChangePageAreaProperty(MultiTaskManage taskManage)
        {
            // Records which grid the user last worked in, so outside code reading fileDataGrid
            // gets the current area. The handler is never removed, and it stays attached for the
            // panel's lifetime.
            taskManage.fileDataGrid.PreviewMouseDown += (sender, e) =>
            {
                this.fileDataGrid = taskManage.fileDataGrid;
            };
        }

        /// <summary>
        /// 将滚动的 MouseWheelEventArgs 路由到父级
        /// </summary>
        /// <param name="dataGrid"></param>
        private void RaiseMouseWheelEvent(DataGrid dataGrid)
        {
            // PreviewMouseWheel tunnels down before the grid handles the wheel. The handler raises
            // a new bubbling MouseWheel event with the same device, timestamp and delta, starting
            // at the grid, so its ancestors receive it. The original event is not marked handled.
            dataGrid.PreviewMouseWheel += (sender, e) =>
            {
                var mouseWheelEvent = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
                mouseWheelEvent.RoutedEvent = UIElement.MouseWheelEvent;
                mouseWheelEvent.Source = sender;
                dataGrid.RaiseEvent(mouseWheelEvent);
            };
        }

        #region 界面属性
        /// <summary>
        /// 实现删除按键
        /// </summary>
        public bool IsDeleteFile
        {
            // This property and its siblings below are write-only and forward the value to area 1.
            // Each Area2 twin forwards to area 2, even when area 2 is not displayed.
            set
            {
                multiTaskManage.IsDeleteFile = value;
            }
        }
        public bool IsDeleteFileArea2
        {
            set
            {
                multiTaskManageArea2.IsDeleteFile = value;
            }
        }

        /// <summary>
        /// 实现上移按键
        /// </summary>
        public bool IsMoveUpFile
        {
            set
            {
                multiTaskManage.IsMoveUpFile = value;
            }
        }
        public bool IsMoveUpFileArea2
        {
            set
            {
                multiTaskManageArea2.IsMoveUpFile = value;
            }
        }

        /// <summary>
        /// 实现下移按键
        /// </summary>
        public bool IsMoveDownFile
        {
            set
            {
                multiTaskManage.IsMoveDownFile = value;
            }
        }
        public bool IsMoveDownFileArea2
        {
            set
            {
                multiTaskManageArea2.IsMoveDownFile = value;
            }
        }

        /// <summary>
        /// 实现全选按键
        /// </summary>
        public bool IsEnableAllFiles
        {
            set
            {
                multiTaskManage.IsEnableAllFiles = value;
            }
        }
        public bool IsEnableAllFilesArea2
        {
            set
            {
                multiTaskManageArea2.IsEnableAllFiles = value;
            }
        }

        /// <summary>
        /// 实现全不选按键
        /// </summary>
        public bool IsCancelAllFiles
        {
            set
            {
                multiTaskManage.IsCancelAllFiles = value;
            }
        }
        public bool IsCancelAllFilesArea2
        {
            set
            {
                multiTaskManageArea2.IsCancelAllFiles = value;
            }
        }

        /// <summary>
        /// 实现删除全部按键
        /// </summary>
        public bool IsDeleteAllFiles
        {
            set
            {
                multiTaskManage.IsDeleteAllFiles = value;
            }
        }
        public bool IsDeleteAllFilesArea2
        {
            set
            {
                multiTaskManageArea2.IsDeleteAllFiles = value;
            }
        }

        /// <summary>
        /// 实现添加按键
        /// </summary>
        public bool IsAddMultiselectedFiles
        {
            set
            {
                multiTaskManage.IsAddMultiselectedFiles = value;
            }
        }

        public bool IsAddMultiselectedFilesArea2
        {
            set
            {
                multiTaskManageArea2.IsAddMultiselectedFiles = value;
            }
        }

        /// <summary>
        /// 实现排序按键
        /// </summary>
        public bool IsSortFiles
        {
            set
            {
                // Only true triggers a sort, and false is ignored.
                if (value)
                {
                    // Clearing the selection before sorting leaves no selected row pointing at a
                    // file whose position is about to change.
                    multiTaskManage.fileDataGrid.UnselectAllCells();
                    multiTaskManage.fileDataGrid.SelectedIndex = -1;
                    // The flags come from this control's getters, which read area 1's values.
                    multiTaskManage.FileSort.SortFilesSingleArea(multiTaskManage.TaskProcess.CurrentTask, NegativeFlag, PositiveFlag, FlagPlace);
                }
            }
        }
        public bool IsSortFilesArea2
        {
            set
            {
                if (value)
                {
                    multiTaskManageArea2.fileDataGrid.UnselectAllCells();
                    multiTaskManageArea2.fileDataGrid.SelectedIndex = -1;
                    // Area 2 is sorted with area 1's flags and flag place, because the
                    // NegativeFlag, PositiveFlag and FlagPlace getters read only the area 1 panel.
                    multiTaskManageArea2.FileSort.SortFilesSingleArea(multiTaskManageArea2.TaskProcess.CurrentTask, NegativeFlag, PositiveFlag, FlagPlace);
                }
            }
        }

        /// <summary>
        /// 返回编辑的任务Name，给TaskManage显示
        /// </summary>
        public string CurrentTaskName
        {
            get
            {
                //任务名称显示
                return multiTaskManage.CurrentTaskName;
            }
        }
        public string CurrentTaskNameArea2
        {
            get
            {
                return multiTaskManageArea2.CurrentTaskName;
            }
        }

        /// <summary>
        /// Area 1's edit marker. EditSignArea2 below gives area 2's.
        /// </summary>
        public string EditSign
        {
            get
            {
                //是否编辑任务标识
                return multiTaskManage.EditSign;
            }
        }
        public string EditSignArea2
        {
            get
            {
                return multiTaskManageArea2.EditSign;
            }
        }

        /// <summary>
        /// 加载任务
        /// </summary>
        public bool IsLoadTask
        {
            set
            {
                // Area 1 loads through its own setter, which receives the value as given.
                multiTaskManage.IsLoadTask = value;
                if (IsDoublePageEnabled)
                {
                    // The area 2 branch does not look at value. It reloads the fixed Task2.tsk
                    // from area 2's initialDirectory on every assignment.
                    string taskPathAndName = Path.Combine(multiTaskManageArea2.TaskProcess.configParams.initialDirectory, DefaultTaskNameArea2);
                    multiTaskManageArea2.TaskProcess.LoadTaskFile(taskPathAndName);
                    // Rebinding the grid's DataContext to the new CurrentTask's Files makes area 2
                    // show the freshly loaded list.
                    this.multiTaskManageArea2.fileDataGrid.DataContext = multiTaskManageArea2.TaskProcess.CurrentTask.Files;
                }
            }
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        public bool IsSaveTask
        {
            set
            {
                multiTaskManage.IsSaveTask = value;
                if (IsDoublePageEnabled)
                {
                    // With no task process or no current task there is nothing to save, so area 2
                    // is skipped. Area 1 has already been handled on the line above.
                    if (multiTaskManageArea2.TaskProcess is null || multiTaskManageArea2.TaskProcess.CurrentTask is null)
                    {
                        return;
                    }
                    string taskPathAndName = Path.Combine(multiTaskManageArea2.TaskProcess.configParams.initialDirectory, DefaultTaskNameArea2);
                    // IsEdit is cleared only when SaveTaskFile reports success, so a failed save
                    // leaves the task marked as edited.
                    if (multiTaskManageArea2.TaskProcess.SaveTaskFile(multiTaskManageArea2.TaskProcess.CurrentTask, taskPathAndName))
                        multiTaskManageArea2.TaskProcess.CurrentTask.IsEdit = false;
                }
            }
        }

        /// <summary>
        /// 重置所有文件状态为"WAIT"
        /// </summary>
        public bool ResetStatusAll
        {
            set
            {
                multiTaskManage.ResetStatusAll = value;
            }
        }
        /// <summary>
        /// Same target as ResetStatusAll: both reset area 1.
        /// </summary>
        public bool ResetArea1
        {
            set
            {
                multiTaskManage.ResetStatusAll = value;
            }
        }
        public bool ResetArea2
        {
            set
            {
                multiTaskManageArea2.ResetStatusAll = value;
            }
        }

        /// <summary>
        /// 重置所有工位文件已加工次数
        /// </summary>
        public bool ResetCycleTimesAllFiles
        {
            set
            {
                multiTaskManage.ResetCycleTimesAllFiles = value;
            }
        }
        /// <summary>
        /// Same target as ResetCycleTimesAllFiles: both act on area 1.
        /// </summary>
        public bool ResetCycleTimesArea1
        {
            set
            {
                multiTaskManage.ResetCycleTimesAllFiles = value;
            }
        }
        public bool ResetCycleTimesArea2
        {
            set
            {
                multiTaskManageArea2.ResetCycleTimesAllFiles = value;
            }
        }

        /// <summary>
        /// 返回是否Load，检测添加文件后没有load，提示先load
        /// </summary>
        public bool LoadFile
        {
            get
            {
                return multiTaskManage.LoadFile;
            }
        }
        /// <summary>
        /// Returns the same value as LoadFile: both read area 1.
        /// </summary>
        public bool LoadFileArea1
        {
            get
            {
                return multiTaskManage.LoadFile;
            }
        }
        public bool LoadFileArea2
        {
            get
            {
                return multiTaskManageArea2.LoadFile;
            }
        }

        /// <summary>
        /// 向multifission窗口返回下一次即将加工的文件index
        /// </summary>
        public int FindFirstWaitFileIndexArea1
        {
            get
            {
                return multiTaskManage.FindFirstWaitFileIndex;
            }
        }
        public int FindFirstWaitFileIndexArea2
        {
            get
            {
                return multiTaskManageArea2.FindFirstWaitFileIndex;
            }
        }
       
        /// <summary>
        /// 返回当前加工文件的工作坐标
        /// </summary>
        public int CurWorkCoorEx
        {
            // Area 1 only. No area 2 counterpart is exposed here.
            get
            {
                return multiTaskManage.CurWorkCoorEx;
            }
        }

        /// <summary>
        /// multifission窗口加工完一遍文件要将已加工次数加一
        /// </summary>
        public int CurFileCyclyedTimes
        {
            get
            {
                return multiTaskManage.CurFileCyclyedTimes;
            }
            set
            {
                multiTaskManage.CurFileCyclyedTimes = value;
            }
        }
        public int CurFileCyclyedTimesArea2
        {
            get
            {
                return multiTaskManageArea2.CurFileCyclyedTimes;
            }
            set
            {
                multiTaskManageArea2.CurFileCyclyedTimes = value;
            }
        }

        /// <summary>
        /// 当前文件已加工次数是否达到目标次数
        /// </summary>
        public bool IsCurFileCycledTimesToExpected
        {
            get
            {
                return multiTaskManage.IsCurFileCycledTimesToExpected;
            }
        }
        public bool IsCurFileCycledTimesToExpectedArea2
        {
            get
            {
                return multiTaskManageArea2.IsCurFileCycledTimesToExpected;
            }
        }

        /// <summary>
        /// multifission窗口读取下一个文件序号
        /// </summary>
        public int NextWaitFileIndex
        {
            // Area 1 only. For area 2 the page exposes FindFirstWaitFileIndexArea2 but no
            // next-index property.
            get
            {
                return multiTaskManage.NextWaitFileIndex;
            }
        }

        /// <summary>
        /// 更新当前文件状态
        /// </summary>
        public string CurrentFileState
        {
            set
            {
                multiTaskManage.CurrentFileState = value;
            }
        }
        public string CurrentFileStateArea2
        {
            set
            {
                multiTaskManageArea2.CurrentFileState = value;
            }
        }
        #endregion

        #region 路径
        /// <summary>
        /// 参数属性：排序类型，1:单工位排序；2:双工位正反面排序（例：1_F 2_F 1_Z 2_Z）；3:双工位交错排序。
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.AreaSortType, 排序类型}"), Attr("Desc", "${LS:Param.AreaSortType_Desa, 排序类型，1:单工位排序；2:双工位正反面排序（例：1_F 2_F 1_Z 2_Z）；3:双工位交错排序。}")]
        [Attr("Tag", "Manufacturer")]
        [Attr("Check", "{1,2,3}")]
        public int AreaSortType
        {
            get
            {
                return this.multiTaskManage.AreaSortType;
            }
            set
            {
				// The Check attribute lists the allowed values {1,2,3}. The setter itself stores
				// any integer.
				this.multiTaskManage.AreaSortType = value;
                if (IsDoublePageEnabled)
                {
                    this.multiTaskManageArea2.AreaSortType = value;
                }
            }
        }

        /// <summary>
        /// 参数属性：正面标识符，刀路名称中的正面标识符。
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.PositiveFlag, 正面标识符}"), Attr("Desc", "${LS:Param.PositiveFlag_Desa, 刀路名称中的正面标识符。}")]
        [Attr("Tag", "Manufacturer")]
        public string PositiveFlag
        {
            get
            {
                return this.multiTaskManage.PositiveFlag;
            }
            set
            {
                // Rejects the value, with a warning, when it and the current negative flag would
                // both be null or empty, or when it equals the negative flag. Rejected values
                // leave both areas unchanged. With NegativeFlag "Z", the value "F" is accepted,
                // "Z" is rejected and "" is accepted. If NegativeFlag is "", the value "" is
                // rejected.
                if (string.IsNullOrEmpty(value) && string.IsNullOrEmpty(multiTaskManage.NegativeFlag))
                {
                    Log.Warning(Localizer.LS("MultiFilesTask.PosiAndNegaFlagCanNotBothNull", "正反面标志不可均设置为空！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return;
                }
                else if (value == multiTaskManage.NegativeFlag)
                {
                    Log.Warning(Localizer.LS("MultiFilesTask.PosiAndNegaFlagCanNotEqual", "正反面标志不可设置为相同字符！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return;
                }
                // Only area 1's negative flag is compared. Area 2 simply receives the accepted
                // value while double loading is on.
                this.multiTaskManage.PositiveFlag = value;
                if (IsDoublePageEnabled)
                {
                    this.multiTaskManageArea2.PositiveFlag = value;
                }
            }
        }

        /// <summary>
        /// 参数属性：反面标识符，刀路名称中的反面标识符。
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.NegativeFlag, 反面标识符}"), Attr("Desc", "${LS:Param.NegativeFlag_Desa, 刀路名称中的反面标识符。}")]
        [Attr("Tag", "Manufacturer")]
        public string NegativeFlag
        {
            get
            {
                return this.multiTaskManage.NegativeFlag;
            }
            set
            {
                // Mirror of the PositiveFlag setter. With PositiveFlag "F", the value "F" is
                // rejected and "Z" is stored. If PositiveFlag is "", an empty value is refused.
                if (string.IsNullOrEmpty(multiTaskManage.PositiveFlag) && string.IsNullOrEmpty(value))
                {
                    Log.Warning(Localizer.LS("MultiFilesTask.PosiAndNegaFlagCanNotBothNull", "正反面标志不可均设置为空！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return;
                }
                else if (value == multiTaskManage.PositiveFlag)
                {
                    Log.Warning(Localizer.LS("MultiFilesTask.PosiAndNegaFlagCanNotEqual", "正反面标志不可设置为相同字符！"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return;
                }
                this.multiTaskManage.NegativeFlag = value;
                if (IsDoublePageEnabled)
                {
                    this.multiTaskManageArea2.NegativeFlag = value;
                }
            }
        }

        /// <summary>
        /// 参数属性：自动排序有效，添加或删除加工列表中的文件时是否自动进行排序，是：自动排序；否：不自动排序。
        /// </summary>        
        [Param("Control")]
        [Attr("Name", "${LS:Param.AutoSortEnable, 自动排序有效}"), Attr("Desc", "${LS:Param.AutoSortEnable_Desa, 添加或删除加工列表中的文件时是否自动进行排序，是：自动排序；否：不自动排序。}")]
        [Attr("Tag", "Manufacturer")]
        public bool AutoSortEnable
        {
            get
            {
                return this.multiTaskManage.AutoSortEnable;
            }
            set
            {
                // The getter reads area 1, so while double loading is off, area 2 can hold a
                // different value from what this property reports.
                this.multiTaskManage.AutoSortEnable = value;
                if (IsDoublePageEnabled)
                {
                    this.multiTaskManageArea2.AutoSortEnable = value;
                }
            }
        }

        /// <summary>
        /// 参数属性：标识符位置，1：位于文件尾；2：位于文件头。
        /// </summary>      
        [Param("Control")]
        [Attr("Name", "${LS:Param.FlagPlace, 标识符位置}"), Attr("Desc", "${LS:Param.FlagPlace_Desa, 标识符在文件名中的位置。1：位于文件尾；2：位于文件头。}")]
        [Attr("Tag", "Manufacturer")]
        [Attr("Check", "{1,2}")]
        public int FlagPlace
        {
            get
            {
                return this.multiTaskManage.FlagPlace;
            }
            set
            {
                // The Check attribute lists {1,2}. The setter passes any integer through to the
                // panels.
                this.multiTaskManage.FlagPlace = value;
                if (IsDoublePageEnabled)
                {
                    this.multiTaskManageArea2.FlagPlace = value;
                }
            }
        }
        #endregion
    }
}
