/*
 * A WPF DataGrid that shows and edits the measurement points of one axis, taken from the shared
 * CompensatorALECDatas singleton. Writing true to its boolean properties runs commands: delete,
 * insert, import, merge, export, apply and set parameters. The constructor resolves the
 * compensation file path from settings, OnInitialized loads data from it and binds, and changing
 * Index rebinds the grid to another axis's MeasureMents through their default collection view.
 * Most commands end with Refresh, which closes pending edits, refreshes the view and puts focus
 * back on a cell. Cell values are edited in a dialog opened by double-click or Enter, and Check
 * must be read before ErrorCount because it fills the counter.
 */
#pragma warning disable S4487 // Unread private fields should be removed

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 轴误差补偿数据表格，显示并编辑各轴的补偿数据
    /// </summary>
    public class AxisErrorCompensationGrid : DataGrid
    {
        /// <summary>
        /// Default collection view over list, set in DoBinding and refreshed by Refresh and
        /// OnLoaded; it stays null until a binding has been made.
        /// </summary>
        private ICollectionView view;
        /// <summary>
        /// 当前轴的测量点列表
        /// </summary>
        private ObservableCollection<MeasureMent> list { get; set; }
        /// <summary>
        /// 数据格式（小数点位数）
        /// </summary>
        public int Format { get; set; } = 3;
        /// <summary>
        /// 是否合并
        /// </summary>
        private bool isMerge;
        /// <summary>
        /// 错误的个数
        /// </summary>
        private int errorCount;
        /// <summary>
        /// 轴的序号，绑定时得设置
        /// </summary>
        private int index;
        /// <summary>
        /// 轴的补偿文件的路径
        /// </summary>
        private string axesErrFilePath;
        /// <summary>
        /// 每个轴最大的补偿点的个数
        /// </summary>
        private const int MAXPOINTS = 100;
        /// <summary>
        /// 用来设置焦点的
        /// </summary>
        private const int FOCUSROW = 0;
        /// <summary>
        /// 用来设置焦点的
        /// </summary>
        private const int FOCUSCOLUMN = 1;
        /// <summary>
        /// 构造函数
        /// </summary>
        public AxisErrorCompensationGrid()
        {
            // In designer mode the constructor returns at once, so axesErrFilePath stays null and
            // no Loaded handler is attached.
            if (UIFrames.IsInDesignerMode)
            {
                return;
            }
            string path = Bravevia.Phoenix.Framework.Phoenix.G.Setting.AxesErrFilePath;
            // A blank or whitespace path is kept as it is; any other path is expanded to an
            // absolute path by Path.GetFullPath, relative to the current working directory.
            this.axesErrFilePath = string.IsNullOrWhiteSpace(path) ? path : Path.GetFullPath(path);
            this.Loaded += new RoutedEventHandler(this.OnLoaded);
        }
        /// <summary>
        /// 删除当前行
        /// </summary>
        public bool Delete
        {
            // Setting true removes the selected row from the axis collection and reports the
            // removed position to UpdateIndex; with no selection, or with false, it only
            // refreshes.
            set
            {
                if (value)
                {
                    if (this.SelectedIndex >= 0)
                    {
                        // This local shadows the index field and is read before RemoveAt, because
                        // removing the selected item can move or clear the selection.
                        int index = this.SelectedIndex;
                        this.list.RemoveAt(index);
                        CompensatorALECDatas.Instance.UpdateIndex(this.Index, index);
                    }

                    this.Refresh();
                }
                else
                {
                    this.Refresh();
                }
            }
        }
        /// <summary>
        /// 删除所有行
        /// </summary>
        public bool DeleteAll
        {
            // Setting true empties the whole point list of the current axis; unlike Delete, no
            // UpdateIndex call follows.
            set
            {
                if (value)
                {
                    this.list.Clear();
                }

                this.Refresh();
            }
        }

        /// <summary>
        /// 插入
        /// </summary>
        public bool Insert
        {
            set
            {
                // Rejected inserts log a warning and return without Refresh; for example, with
                // rows [A, blank, B] and row 2 selected, rows 2 and 1 are checked, row 1 has a NaN
                // Nominal, so nothing is inserted.
                if (value)
                {
                    // 未选择时在开头插入一行，选择时插入到这个位置并向后顺延，插入的行为空行
                    if (this.SelectedIndex >= 0)
                    {
                        // 禁止连续插入两个空白行，只能插入一个，填好数据后，下次仍然可以插入
                        if (this.SelectedIndex == 0)
                        {
                            // At row 0 there is no row above, so only the selected row itself is
                            // checked for a NaN Nominal.
                            if (double.IsNaN(this.list[0].Nominal))
                            {
                                Log.Warning(
                                    Localizer.LS("UI.Controls.ALECData_InsertErr", "限制：禁止连续插入多个空白行，插入一行填好数据后可再次插入"));
                                return;
                            }
                        }
                        else if (double.IsNaN(this.list[this.SelectedIndex].Nominal) || double.IsNaN(this.list[this.SelectedIndex - 1].Nominal))
                        {
                            Log.Warning(
                                Localizer.LS("UI.Controls.ALECData_InsertErr", "限制：禁止连续插入多个空白行，插入一行填好数据后可再次插入"));
                            return;
                        }

                        // The new row is built with its position and goes in at the selected
                        // position, which pushes the selected row and the rows after it down by
                        // one.
                        this.list.Insert(this.SelectedIndex, new MeasureMent(this.SelectedIndex));
                        CompensatorALECDatas.Instance.UpdateIndex(this.Index, this.SelectedIndex);
                        // The selection follows the old row down, so stepping back by one puts it
                        // on the new blank row; for example, with row 3 selected, the old row
                        // moves to 4 and the selection returns to 3.
                        this.SelectedIndex -= 1;
                    }
                    else
                    {
                        // With no selection, the blank row goes to the top and is selected.
                        this.list.Insert(0, new MeasureMent(0));
                        CompensatorALECDatas.Instance.UpdateIndex(this.Index, 0);
                        this.SelectedIndex = 0;
                    }

                    this.Refresh();
                }
            }
        }

        /// <summary>
        ///  导入或合并补偿数据，不会对轴数进行识别
        /// </summary>
        public bool Merge
        {
            set
            {
                if (value)
                {
                    // The mode is kept so that a later ImportNoAxisFile merges or replaces in the
                    // same way as this call.
                    this.isMerge = true;
                    this.IsSucceedImported = CompensatorALECDatas.Instance.Import(this.FilePath, true, true);
                    // Copied from the singleton so the caller can see that the file did not name
                    // its axes and follow up with ImportNoAxisFile and SelectedAxis.
                    this.IsNoAxisFile = CompensatorALECDatas.Instance.IsNoAxisFile;
                }

                this.Refresh();
            }
        }

        /// <summary>
        ///  导入或合并补偿数据，不会对轴数进行识别
        /// </summary>
        public bool Import
        {
            set
            {
                if (value)
                {
                    this.isMerge = false;
                    // Same call as Merge except the third argument is false.
                    this.IsSucceedImported = CompensatorALECDatas.Instance.Import(this.FilePath, true, false);
                    this.IsNoAxisFile = CompensatorALECDatas.Instance.IsNoAxisFile;
                }

                this.Refresh();
            }
        }
        /// <summary>
        /// 导入非识别轴文件
        /// </summary>
        public bool ImportNoAxisFile
        {
            set
            {
                if (value)
                {
                    // Loads the file into the axis chosen in SelectedAxis, using the merge mode
                    // from the last Merge or Import (false if neither has run yet).
                    this.IsSucceedImported = CompensatorALECDatas.Instance.ImportNoAxisFile(this.FilePath,this.SelectedAxis,this.isMerge);
                }

                this.Refresh();
            }
        }
        /// <summary>
        /// 非识别轴文件，所选的轴
        /// </summary>
        public int SelectedAxis { get; set; }
        /// <summary>
        /// 是否导入成功了
        /// </summary>
        public bool IsSucceedImported { get; set; }
        /// <summary>
        /// 是否为非识别轴文件
        /// </summary>
        public bool IsNoAxisFile { get; set; }

        /// <summary>
        /// 导出数据
        /// </summary>
        public bool Export
        {
            set
            {
                if (value)
                {
                    // Runs before writing, so that with the negative compensation type the file
                    // holds negative values equal to the positive ones.
                    AxisErrorCompensationGrid.SetNegative();
                    CompensatorALECDatas.Instance.Export(this.FilePath, true);
                }

                this.Refresh();
            }
        }

        /// <summary>
        /// 应用数据，保存并直接重启
        /// </summary>
        public bool Apply
        {
            set
            {
                if (value)
                {
                    AxisErrorCompensationGrid.SetNegative();
                    // Writes to the path from settings rather than FilePath, then sets the
                    // DirectRestart flag.
                    CompensatorALECDatas.Instance.Export(this.axesErrFilePath, true);
                    Bravevia.Phoenix.Framework.Phoenix.G.AppInfo.DirectRestart = true;
                }

                this.Refresh();
            }
        }

        /// <summary>
        /// 负补偿类型时，把每个点的负向补偿值设为正向补偿值
        /// </summary>
        private static void SetNegative()
        {
            CompensatorALECDatas datas = CompensatorALECDatas.Instance;
            // For any compensation type other than NEGATIVE the data is left untouched.
            if (datas.ALECType != (int)ALECTypeEnum.NEGATIVE)
            {
                return; // 只有负补偿才执行下面的内容
            }

            // Covers every axis, not only the one on screen, and overwrites each point's Negative
            // with its Positive.
            for (int i = 0; i < datas.ALECDatas.Length; i++)
            {
                var mms = datas.ALECDatas[i].MeasureMents;
                for (int j = 0; j < mms.Count; j++)
                {
                    mms[j].Negative = mms[j].Positive;
                }
            }
        }

        /// <summary>
        /// 参数检查，返回诊断信息和错误的个数
        /// </summary>
        public string Check
        {
            get
            {
                // The counter is reset on each read, and CheckParam adds to it through ref for
                // every axis.
                this.errorCount = 0;
                string s = null;
                for (int i = 0; i < CompensatorALECDatas.Instance.ALECDatas.Length; i++)
                {
                    string str = CompensatorALECDatas.Instance.CheckParam(i, ref this.errorCount);
                    if (!string.IsNullOrEmpty(str))
                    {
                        // Non-empty messages are prefixed with the 1-based axis number; for axis i
                        // = 0 the text begins with "第1个轴的".
                        str = "第" + (i + 1) + "个轴的" + str;
                    }

                    // Adding null to null gives an empty string, so if at least one axis exists
                    // and all are valid the result is "" rather than null.
                    s += str;
                }

                // Even this getter refreshes the grid.
                this.Refresh();
                return s;
            }
        }

        /// <summary>
        /// 当前错误的个数，先执行Check函数，再获取
        /// </summary>
        public int ErrorCount
        {
            get
            {
                return this.errorCount;
            }
        }

        /// <summary>
        /// 设置参数
        /// </summary>
        public bool SetParameters
        {
            set
            {
                // Parameters are passed on only when Step is non-zero and Count is at least 2; for
                // example, Start 0, Step 10 and Count 5 go to SetCollection for the current axis,
                // while Count 1 only refreshes.
                if (value && this.Step != 0 && this.Count >= 2)
                {
                    CompensatorALECDatas.Instance.SetCollection(this.Index, this.Start, this.Step, this.Count);
                }

                this.Refresh();
            }
        }
        /// <summary>
        /// 检查所有磁盘，是否可拆卸的磁盘存在
        /// </summary>
        public bool IsRemDiskExist
        {
            get
            {
                // Returns true at the first Removable drive found and false if none exists.
                DriveInfo[] allDrives = DriveInfo.GetDrives();
                foreach (DriveInfo d in allDrives)
                {
                    if (d.DriveType == DriveType.Removable)
                    {
                        return true;
                    }
                }

                return false;
            }
        }
        /// <summary>
        /// 重写初始化函数
        /// </summary>
        /// <param name="e">参数</param>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            if (UIFrames.IsInDesignerMode)
            {
                return;
            }

            // Initialization is skipped when there is no singleton instance.
            if (CompensatorALECDatas.Instance == null)
            {
                return;
            }
            //// 初始化补偿数据
            if (CompensatorALECDatas.Instance.Initialize(this.axesErrFilePath))
            {
                this.DoBinding();
            }
        }
        /// <summary>
        /// 获取或设置，补偿文件路径，必须设置不然默认为null
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// 获取或设置，当前显示的轴的序号
        /// </summary>
        public int Index
        {
            get
            {
                return this.index;
            }

            set
            {
                // The index field starts at 0, so setting 0 again does not rebind; axis 0 is bound
                // by OnInitialized.
                if (this.index == value)
                {
                    return;
                }

                this.index = value;
                this.DoBinding();
            }
        }

        /// <summary>
        /// 起始值
        /// </summary>
        public double Start { get; set; }
        /// <summary>
        /// 间隔值
        /// </summary>
        public double Step { get; set; }
        /// <summary>
        /// 点数
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 获取当前的行数
        /// </summary>
        public int LineCount
        {
            get
            {
                // Counts the items in the bound view, that is, the rows of the current axis.
                return this.Items.Count;
            }
        }

        /// <summary>
        /// 获取文件是否存在
        /// </summary>
        public bool IsFileExist
        {
            get
            {
                return File.Exists(this.FilePath);
            }
        }
        /// <summary>
        /// 当前选择的项是否为空（实际完全没有输入）
        /// </summary>
        public bool SelectedItemIsNull
        {
            get
            {
                MeasureMent mm = this.SelectedItem as MeasureMent;
                // With no selection, or a selected item that is not a MeasureMent, this returns
                // false.
                if (mm == null)
                {
                    return false;
                }

                // Only a row whose three values are all NaN counts as empty.
                if (!double.IsNaN(mm.Negative) || !double.IsNaN(mm.Positive) || !double.IsNaN(mm.Nominal))
                {
                    return false;
                }

                return true;
            }
        }
        #region event
        /// <summary>
        /// 加载事件
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            if (CompensatorALECDatas.Instance == null)
            {
                return;
            }

            // After an import this axis's flag is set; the view is refreshed once and the flag
            // cleared so a later load does not refresh again.
            if (CompensatorALECDatas.Instance.IsImported[this.Index])
            {
                this.view.Refresh();
                CompensatorALECDatas.Instance.IsImported[this.Index] = false; // 默认为假
            }

            // Focus starts on row 0, column 1, which skips column 0.
            this.SetCellFocus(0, 1);
        }

        /// <summary>
        /// 重写双击事件
        /// </summary>
        /// <param name="e">参数</param>
        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            if (this.ItemContainerGenerator == null)
            {
                return;
            }

            // Acts only when the pointer is over the selected row's container, so double-clicks
            // elsewhere in the grid do not open the editor.
            UIElement item = this.ItemContainerGenerator.ContainerFromItem(this.SelectedItem) as UIElement;
            if (item != null && item.IsMouseOver)
            {
                Log.Write("Inner", string.Format("触发AxisErrorCompensationGrid的OnMouseDoubleClick函数，当前行为{0}，当前列为{1}", this.SelectedIndex, this.CurrentColumn));
                base.OnMouseDoubleClick(e);
                // Column 0 is never edited; the column's SortMemberPath is the property name
                // passed to the MeasureMent indexer.
                if (this.CurrentColumn != null && this.CurrentColumn.DisplayIndex != 0)
                {
                    this.DoEdit(this.CurrentColumn.SortMemberPath);
                }
            }
        }
        /// <summary>
        /// 重写预览按键事件
        /// </summary>
        /// <param name="e">参数</param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Enter opens the same editor as a double-click and is marked handled, so the DataGrid
            // does not apply its own Enter handling.
            if (e.Key == Key.Return)
            {
                if (this.CurrentColumn != null && this.CurrentColumn.DisplayIndex != 0)
                {
                    this.DoEdit(this.CurrentColumn.SortMemberPath);
                }

                e.Handled = true;
            }

            base.OnPreviewKeyDown(e);
        }

        #endregion event
        #region 通用方法

        /// <summary>
        /// 编辑当前的补偿数据
        /// </summary>
        /// <param name="path">名称</param>
        private void DoEdit(string path)
        {
            // The dialog gets the row, the unit for the property, the column header as name, the
            // current value, the property path, the axis and the number of decimal places.
            AxisErrorContext context = new AxisErrorContext();
            context.Row = this.SelectedIndex;
            string unit = string.Empty;
            (CurrentItem as MeasureMent).GetUnit(path, ref unit);
            context.Unit = unit;
            context.Name = (string)CurrentColumn.Header;
            context.Value = (CurrentItem as MeasureMent)[path];
            context.Path = path;
            context.Index = this.Index;
            context.Format = this.Format;
            string mainInstruction = Localizer.LS("UI.Controls.DefaultDialogTitle", "输入框");
            // Only a confirmed dialog writes the value back, cast to double, and raises a change
            // notification for that property so the cell updates.
            if (ControlsInput.InputLuaValue(context, mainInstruction))
            {
                (CurrentItem as MeasureMent)[path] = (double)context.Value;
                (this.CurrentItem as MeasureMent).OnPropertyChanged(path);
            }
        }

        /// <summary>
        /// 绑定
        /// </summary>
        private void DoBinding()
        {
            // list refers to whatever MeasureMents returns for this axis, so row removals and
            // inserts made through list reach the singleton's data.
            this.list = CompensatorALECDatas.Instance.ALECDatas[this.Index].MeasureMents;
            Binding binding = new Binding();
            this.view = System.Windows.Data.CollectionViewSource.GetDefaultView(this.list);
            binding.Source = this.view;
            // ItemsSource is bound to the view rather than the raw collection, so that Refresh can
            // re-evaluate it.
            BindingOperations.SetBinding(this, AxisErrorCompensationGrid.ItemsSourceProperty, binding);
        }

        /// <summary>
        /// 刷新
        /// </summary>
        internal void Refresh()
        {
            // Pending edits are committed and any edit left open is cancelled, since WPF does not
            // allow a collection view to be refreshed during an edit transaction.
            this.CommitEdit();
            this.CancelEdit();
            // With no selection the focus falls back to row 0, and with no current column to
            // column 1.
            int row = this.SelectedIndex >= 0 ? this.SelectedIndex : AxisErrorCompensationGrid.FOCUSROW;
            int column = AxisErrorCompensationGrid.FOCUSCOLUMN;
            if (this.CurrentColumn != null)
            {
                column = this.CurrentColumn.DisplayIndex;
            }

            this.view?.Refresh();
            // Forces layout so that row containers exist before SetCellFocus asks for them.
            this.UpdateLayout();
            // Keeps the row in range after deletions; for example, if row 4 was selected and 4
            // rows remain, focus goes to row 3, while for an empty grid the row is left unchanged.
            if (row >= this.Items.Count && this.Items.Count > 0)
            {
                row = this.Items.Count - 1;
            }

            this.SetCellFocus(row, column);
        }

        /// <summary>
        /// 设置焦点
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="column">列</param>
        private void SetCellFocus(int row, int column)
        {
            // When the row has no generated container, such as a row out of range or not yet
            // realized, nothing is selected or focused.
            DataGridRow dataGridRow = (DataGridRow)this.ItemContainerGenerator.ContainerFromIndex(row);
            if (dataGridRow != null)
            {
                dataGridRow.IsSelected = true;
                // The cells presenter sits inside the row's template, so it is found by searching
                // the visual tree.
                var presenter = this.GetVisualChild<DataGridCellsPresenter>(dataGridRow);
                DataGridCell cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
                cell.Focus();
            }
        }

        /// <summary>
        /// 获取视图
        /// </summary>
        /// <typeparam name="T">模板</typeparam>
        /// <param name="parent">父</param>
        /// <returns>视图</returns>
        private T GetVisualChild<T>(Visual parent) where T : Visual
        {
            // A depth-first search that returns the first descendant of type T, or null when there
            // is none.
            T child = default(T);
            var numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < numVisuals; i++)
            {
                var v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;
                if (child == null)
                {
                    child = this.GetVisualChild<T>(v);
                }

                if (child != null)
                {
                    break;
                }
            }

            return child;
        }
        #endregion 通用方法
    }
}
