/*
 * Shows a table of parameters described by a Lua table. Source is turned into a path;
 * SetParameterGrid reads that table's Columns and Rows entries into a DataTable whose cells each
 * hold a ParameterContext; and DoBinding shows the table's default view through the grid's
 * declared columns. Changing Source, ShowCount or ShowLineNo clears isBinded and rebuilds the
 * table, then rebinds and refreshes if the grid is visible; a grid that was hidden binds on Loaded
 * instead. Cells are never edited in place: a double click inside the selected row's data area, or
 * the Enter key, runs DoEdit, which checks the cell's condition, hands the context to an input and
 * refreshes it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;

using System.Windows;
using System.Windows.Controls;

using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using LuaNet;
using Bravevia.Phoenix.UI.Interactions;
using System.Windows.Input;
using System.Windows.Data;
using System.Collections.Generic;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// The grid's own columns must be declared by its user, no more of them than the Lua Columns
    /// table has, and each must yield a Binding as its clipboard content binding.
    /// </summary>
    public class ParameterGrid : DataGrid
    {
        /// <summary>
        /// Any object whose ToString gives a Lua path; its change callback rebuilds the grid from
        /// that path.
        /// </summary>
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source",
            typeof(object),
            typeof(ParameterGrid),
            new UIPropertyMetadata(null, OnPathChanged));

        public object Source
        {
            get { return GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        private static void OnPathChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(sender)) { return; }

            if (e.NewValue == e.OldValue) { return; }
            // Clearing Source keeps the current table and display.
            if (e.NewValue == null) { return; }

            (sender as ParameterGrid).isBinded = false;
            (sender as ParameterGrid).OnPathChanged(e.NewValue.ToString());
        }

        private void OnPathChanged(string path)
        {
            if (DesignerProperties.GetIsInDesignMode(this)) { return; }

            try
            {
                if (string.IsNullOrWhiteSpace(path)) { return; }

                // This throws when the path or its Columns or Rows entry is not a Lua table. Those
                // checks run before ContextTable is replaced, so the previous table is kept;
                // exceptions raised while filling columns and rows come after the replacement.
                SetParameterGrid(path);

                // 显示参数
                DoBinding();

                // DoBinding returns at once when the grid is hidden, leaving isBinded false for
                // the Loaded handler; Update likewise runs only while the grid is visible.
                Update();

            }
            catch (Exception ex)
            {
                // An inner exception, when present, replaces the outer message and stack; the
                // error is logged as a warning and not rethrown, so bad configuration does not
                // stop the caller.
                string message = ex.Message;
                string stack = ex.StackTrace;
                if (ex.InnerException != null)
                {
                    message = ex.InnerException.Message;
                    stack = ex.InnerException.StackTrace;
                }
                message = string.Format("{0}({1}):{2}", Localizer.LS("UI.Controls.InitializeFailed", "初始化失败"), "ParameterGrid", message);
                LogService.Log.Warning(message, stack);
            }

        }
        /// <summary>
        /// The default of -1 means no limit; a value cuts the rows only when it is above 0 and
        /// below the Lua row count, and only while ShowLineNo has given no indexes.
        /// </summary>
        public static readonly DependencyProperty ShowCountProperty =
           DependencyProperty.Register("ShowCount",
           typeof(int),
           typeof(ParameterGrid),
           new PropertyMetadata(-1, ShowCountPropertyChanged));
        /// <summary>
        /// 筛选只显示的几行
        /// </summary>
        public int ShowCount
        {
            get { return (int)GetValue(ShowCountProperty); }
            set { SetValue(ShowCountProperty, value); }
        }
        /// <summary>
        /// ShowCount属性修改回调函数
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        public static void ShowCountPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A change made before Source is set is only stored and is used by the next rebuild.
            ParameterGrid parameterGrid = d as ParameterGrid;
            if (parameterGrid.Source == null)
            {
                return;
            }
            string path = string.Empty;
            if (parameterGrid.Source != null)
            {
                path = parameterGrid.Source.ToString();
            }

            if (string.IsNullOrWhiteSpace(path))
            {
                return;
            }
            // Clearing isBinded forces DoBinding to point ItemsSource at the new table's view.
            parameterGrid.isBinded = false;
            parameterGrid.OnPathChanged(path);
        }

        /// <summary>
        /// Comma separated row indexes to show; they are parsed into LinesNo.
        /// </summary>
        public static readonly DependencyProperty ShowLineNoProperty =
                DependencyProperty.Register("ShowLineNo",
                typeof(string),
                typeof(ParameterGrid),
                new UIPropertyMetadata(string.Empty, ShowLineNoPropertyChanged));

        /// <summary>
        /// Row indexes from ShowLineNo, compared with the zero based loop index that
        /// SetParameterGrid uses for row lookups; while it is non-empty, ShowCount is ignored.
        /// </summary>
        List<int> LinesNo = new List<int>();
        /// <summary>
        /// 筛选行数,只显示第几行,行数以英文逗号隔开
        /// </summary>
        public string ShowLineNo
        {
            get { return (string)GetValue(ShowLineNoProperty); }
            set { SetValue(ShowLineNoProperty, value); }
        }
        /// <summary>
        /// ShowLineNo属性修改回调函数
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        public static void ShowLineNoPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ParameterGrid parameterGrid = d as ParameterGrid;
            string path = string.Empty;
            if (parameterGrid.Source != null)
            {
                path = parameterGrid.Source.ToString();
            }
            // An empty value only triggers a rebuild from the current Source, without parsing.
            if (e.NewValue == null || string.IsNullOrWhiteSpace(e.NewValue.ToString()))
            {
                if (string.IsNullOrWhiteSpace(path))
                {
                    return;
                }
                parameterGrid.isBinded = false;
                parameterGrid.OnPathChanged(path);
                return;
            }
            // For example, "1, 3" gives 1 and 3, because int.TryParse accepts the surrounding
            // spaces.
            string[] linesNo = e.NewValue.ToString().Split(',');
            parameterGrid.LinesNo.Clear();
            foreach (string itemNo in linesNo)
            {
                int no = 0;
                // A bad entry logs a warning and returns without a rebuild: for "1,x", LinesNo
                // keeps 1 and the grid still shows its old table.
                if (!int.TryParse(itemNo, out no))
                {
                    LogService.Log.Warning(string.Format(Localizer.LS("UI.Controls.ShowLineNoDataError", "ShowLinesNo：{0}数据出错，格式应该为整数加逗号组成的字符串。eg:1,3,5"), itemNo));
                    return;
                }
                parameterGrid.LinesNo.Add(no);
            }
            if (string.IsNullOrWhiteSpace(path))
            {
                return;
            }
            parameterGrid.isBinded = false;
            parameterGrid.OnPathChanged(path);
            return;
        }

        /// <summary>
        /// False means the next DoBinding must assign ItemsSource and the column paths instead of
        /// only refreshing cells.
        /// </summary>
        protected bool isBinded;

        /// <summary>
        /// Replaced by a new table on every rebuild; its cells hold ParameterContext objects.
        /// </summary>
        private DataTable ContextTable = new DataTable();

        /// <summary>
        /// One width per Lua column, 0 when none is given; DoBinding reads it by grid column index.
        /// </summary>
        List<double> columnWidthList = new List<double>();
        public ParameterGrid() : base()
        {
            // In-place editing is off; changes go only through DoEdit.
            IsReadOnly = true;
            Loaded += (o, e) => ParameterGridView_Loaded();
        }




        private void ParameterGridView_Loaded()
        {
            if (!IsVisible) { return; }

            DoBinding();
        }

        protected void DoBinding()
        {
            if (!IsVisible) { return; }

            // Already bound: only each cell's context is refreshed.
            if (isBinded) 
            {
                Update();
                return;
            }



            // The view belongs to the table that exists at this moment; a rebuild creates a new
            // table, which is why isBinded is cleared then.
            DataView dataView = ContextTable.DefaultView;

            this.ItemsSource = dataView;
            for (int i = 0; i < Columns.Count; i++)
            {
                // For column 2 the path is "[2].DisplayValue": the row view's cell at index 2,
                // then that context's DisplayValue. A bound column's clipboard binding falls back
                // to its display Binding, so this also sets what the column shows.
                string bingdingPath = string.Format("[{0}].DisplayValue", i);
                (Columns[i].ClipboardContentBinding as Binding).Path.Path = bingdingPath;

                // columnWidthList[i] must exist, so the grid may not declare more columns than the
                // Lua Columns table provides.
                double itemWidth = columnWidthList[i];

                // A width of 0, from a missing or invalid entry, keeps the column's declared
                // width.
                if (itemWidth > 0)
                {
                    Columns[i].Width = itemWidth;
                }
            }

            isBinded = true;
        }

        private void SetParameterGrid(string path)
        {
            // 设置参数
            object parameterGrid = LuaRuntime.MainLua[path];
            if (parameterGrid == null || !LuaNet.NLua.IsLuaTable(parameterGrid))
            {
                throw new Exception(string.Format("{0},Path = {1}.", Localizer.LS("UI.Controls.LuaConfigurationError", "Lua配置错误"), path));
            }

            object columns = LuaRuntime.MainLua.FindTable(parameterGrid, "Columns");
            if (columns == null || !LuaNet.NLua.IsLuaTable(columns))
            {
                throw new Exception(string.Format("{0},Path = {1}.{2}.", Localizer.LS("UI.Controls.LuaConfigurationError", "Lua配置错误"), path, "Columns"));
            }
            object rows = LuaRuntime.MainLua.FindTable(parameterGrid, "Rows");
            if (rows == null || !LuaNet.NLua.IsLuaTable(rows))
            {
                throw new Exception(string.Format("{0},Path = {1}.{2}.", Localizer.LS("UI.Controls.LuaConfigurationError", "Lua配置错误"), path, "Rows"));
            }

            // The entry counts of both tables decide how many integer keys, from 0 to Count - 1,
            // are looked up below.
            Dictionary<object, object> columnsDictionary = LuaRuntime.MainLua.GetTableItems(columns);
            Dictionary<object, object> RowsDictionary = LuaRuntime.MainLua.GetTableItems(rows);

            // From here on, the previous table is no longer used.
            ContextTable = new DataTable(path);

            List<object> formatList = new List<object>();
            columnWidthList.Clear();
            // Every Lua column yields exactly one DataColumn, one width and one formatList entry,
            // even when it is invalid, so table column j stays aligned with Lua column j.
            for (int i = 0; i < columnsDictionary.Count; i++)
            {
                object formatTable = LuaRuntime.MainLua.FindTable(columns, i);
                formatList.Add(formatTable); //保存 Columns中生成的列表
                string columnName = string.Empty;
                double itemWidth = 0;
                if (formatTable == null || !LuaNet.NLua.IsLuaTable(formatTable))
                {
                    LogService.Log.Warning(string.Format("{0}:{1}.[{2}]", Localizer.LS("UI.Controls.LuaConfigurationError", "Lua配置错误"), path, i));
                }
                else
                {
                    // Name and Width come from the column's format table; the cast requires Width
                    // to come back as a boxed double.
                    columnName = LuaRuntime.MainLua.FindTable(formatTable, "Name").ToString();
                    var itemWidthLua = LuaRuntime.MainLua.FindTable(formatTable, "Width");
                    if (itemWidthLua != null)
                    {
                        itemWidth = (double)itemWidthLua;
                    }

                }
                columnWidthList.Add(itemWidth);
                // A DataColumn with an empty name gets a generated name when it is added, while
                // two columns with the same non-empty name make Add throw.
                DataColumn column = new DataColumn(columnName);
                column.DataType = typeof(ParameterContext);
                column.Unique = false;
                ContextTable.Columns.Add(column);

            }

            int rowCount = RowsDictionary.Count;
            // Example: with 10 Lua rows and ShowCount 3, rows 0 to 2 are read; ShowCount 0, -1, or
            // 10 and above keeps all 10.
            if (LinesNo.Count <= 0 && ShowCount > 0 && ShowCount < RowsDictionary.Count) { rowCount = ShowCount; }
            for (int i = 0; i < rowCount; i++)
            {
                // Filtered and invalid rows are skipped, so table row positions follow the kept
                // rows, not the Lua keys.
                if (LinesNo.Count > 0 && !LinesNo.Contains(i)) { continue; }

                object rowTable = LuaRuntime.MainLua.FindTable(rows, i);
                if (rowTable == null || !LuaNet.NLua.IsLuaTable(rowTable))
                {
                    LogService.Log.Warning(string.Format("{0}:{1}.[{2}]", Localizer.LS("UI.Controls.LuaConfigurationError", "Lua配置错误"), path, i));
                    continue;
                }
                DataRow row = ContextTable.NewRow();

                Dictionary<object, object> rowsItemDictionary = LuaRuntime.MainLua.GetTableItems(rowTable);
                // Cells are filled up to the smaller of the row's entry count and the column
                // count; cells under an invalid column format stay empty.
                for (int j = 0; j < rowsItemDictionary.Count && j < formatList.Count; j++)
                {
                    object format = formatList[j];
                    if (format == null || !LuaNet.NLua.IsLuaTable(format)) { continue; }
                    // The row's entry gives each cell its own parameter path, while the column's
                    // format table supplies the same attributes to every row.
                    string paraPath = LuaRuntime.MainLua.FindTable(rowTable, j).ToString();
                    //创建参数
                    row[j] = DoParase(paraPath, format);
                }
                ContextTable.Rows.Add(row);
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the accessor is missing or an attribute fails to
        /// parse, so one bad cell stays empty while the rest of the grid still builds.
        /// </summary>
        private ParameterContext DoParase(string paraPath, object paraTable)
        {
            try
            {
                ParameterContext context = new ParameterContext();
                context.Path = paraPath;
                context.DataAccessor = Bravevia.Phoenix.Framework.Phoenix.GetAccessor(paraPath);
                if (context.DataAccessor == null)
                {
                    throw new Exception(Localizer.LS("UI.Controls.FindNotParameterAccessor", "没有找到参数数据访问器： ") + paraPath);
                }
                Dictionary<object, object> paraDictionary = context.DataLua.GetTableItems(paraTable);
                foreach (var item in paraDictionary)
                {
                    // Entries with a null or blank value are skipped, and keys not listed below
                    // are ignored.
                    if (item.Value == null) { continue; }
                    string key = item.Key.ToString();
                    string paraValue = item.Value.ToString();
                    if (string.IsNullOrWhiteSpace(paraValue)) { continue; }

                    switch (key)
                    {
                        case "Tag":
                            // "A, B" becomes the tags A and B.
                            List<string> tags = paraValue.Split(',').ToList();
                            for (int i = 0; i < tags.Count; i++)
                            {
                                tags[i] = tags[i].Trim();
                            }

                            context.Tags = tags;
                            break;
                        case "Number":
                            context.Number = paraValue;
                            break;
                        case "Name":
                            context.Name = paraValue;
                            break;
                        case "Desc":
                            context.Desc = paraValue;
                            break;
                        case "Unit":
                            context.Unit = paraValue;
                            break;
                        case "Format":
                            context.DoParseFormat(paraValue);
                            break;
                        case "Editor":
                            context.Editor = paraValue;
                            break;
                        case "EffectTime":
                            context.EffectTime = paraValue;
                            break;
                        case "Multiple":
                            // Parsed with the current culture; a value of 0 becomes 1.
                            context.Multiple = double.Parse(paraValue);
                            if (context.Multiple == 0) { context.Multiple = 1; }
                            break;
                        case "Condition":
                            context.Condition = context.ParseLuaFunction(paraValue, "Condition");
                            break;
                        case "Check":
                            context.Check = context.ParseLuaFunction(paraValue, "Check");
                            break;
                        default:
                            break;
                    }
                }

                return context;
            }
            catch (Exception ex)
            {
                LogService.Log.Warning(string.Format(Localizer.LS("UI.Controls.xxExceptionMessage", "{0}异常，异常信息：{1}"), "ParameterGrid", ex.Message));
                return null;
            }
        }

        /// <summary>
        /// Refreshes every cell context in the current table; does nothing while the grid is
        /// hidden.
        /// </summary>
        public void Update()
        {
            if (!IsVisible) { return; }

            for (int i = 0; i < ContextTable.Rows.Count; i++)
            {
                DataRow row = ContextTable.Rows[i];

                for (int j = 0; j < row.ItemArray.Length; j++)
                {
                    ParameterContext cellContext = row[j] as ParameterContext;
                    if (cellContext != null) { cellContext.Update(); }
                }
            }
        }


        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            // Double clicks outside the selected row, or in the blank area past the last column,
            // do not open an editor.
            if (MouseOver(e))
            {
                DoEdit();
            }
        }

        //判断双击是否位于选中行的数据区域内
        private bool MouseOver(MouseButtonEventArgs e)
        {
            try
            {
                // ContainerFromIndex returns null for a row with no generated container, and that
                // also counts as not over the data.
                if (SelectedIndex < 0 || SelectedIndex >= Items.Count) return false;

                var selectedItem = ItemContainerGenerator.ContainerFromIndex(SelectedIndex) as UIElement;
                if (selectedItem == null) return false;

                if (!selectedItem.IsMouseOver) { return false; }

                // The sum of the columns' actual widths marks the right edge of the data area,
                // measured in the row's coordinates.
                double columnWidth = 0;
                foreach (var item in Columns)
                {
                    columnWidth += item.ActualWidth;
                }

                var position = e.GetPosition(selectedItem);
                if (position.X > columnWidth)
                {
                    return false;
                }

                return true;
            }
            catch
            {
                // Any failure while measuring counts as not being over the data.
                return false;
            }
        }

        private void DoEdit()
        {
            // An edit needs both a selected row and a current cell column.
            if (SelectedIndex == -1 || CurrentColumn == null) { return; }

            LogService.Log.Write("Inner", string.Format("触发ParameterGrid的OnMouseDoubleClick函数,当前行为{0},当前列为{1}", SelectedIndex, CurrentColumn.DisplayIndex), null);
            int selectedRow = SelectedIndex;
            int selectedColumn = Columns.IndexOf(CurrentColumn);
            // The column's position in Columns is used as the table column index, so reordered
            // columns keep their data.
            ParameterContext dataContext = ContextTable.Rows[selectedRow][selectedColumn] as ParameterContext;
            // Empty cells, from a failed DoParase or an invalid column format, cannot be edited.
            if (dataContext == null) { return; }
            if (!CanEdit(dataContext)) { return; }

            // Update afterwards reads the context again, so the cell shows the result of the
            // input.
            ControlsInput.InputLuaValue(dataContext, "");
            dataContext.Update();
        }

        private bool CanEdit(ParameterContext context)
        {
            string message = string.Empty;
            // Unlike the combo box, a refusal with an empty message logs nothing.
            if (!context.CheckCondition(ref message))
            {
                if (!string.IsNullOrWhiteSpace(message))
                {
                    LogService.Log.Warning(message);
                }
                return false;
            }

            return true;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Marking the preview event handled stops the bubbling KeyDown for Enter from reaching
            // handlers that ignore handled events.
            if (e.Key == Key.Enter)
            {
                DoEdit();
                e.Handled = true;
            }
            base.OnPreviewKeyDown(e);
        }
    }
}
