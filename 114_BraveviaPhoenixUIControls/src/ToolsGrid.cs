/*
 * Shows the elements of a collection found by a path string and lets the user edit single cells.
 * Setting Source, or changing ShowCount once Source is set, calls DoBinding. DoBinding resolves
 * Source.ToString() through Framework.Phoenix.GetAccessor and copies the elements after the first
 * into a new ItemsSource list. Double-click or Enter calls DoEdit, which asks for a value through
 * a ParameterContext that addresses the same element and writes the result into the cell.
 * DataGridPlus finds the row and cell containers, forcing layout and scrolling when virtualization
 * has not yet generated them.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;
using System;
using Bravevia.Phoenix.Framework;
using System.ComponentModel;
using System.Windows.Media;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls.Primitives;

namespace Bravevia.Phoenix.UI.Controls
{
    public class ToolsGrid : System.Windows.Controls.DataGrid
    {
        /// <summary>
        /// 源数据
        /// </summary>
        public object Source
        {
            get
            {
                return this.GetValue(SourceProperty);
            }
            set
            {
                this.SetValue(SourceProperty, value);
            }
        }

        public static readonly DependencyProperty SourceProperty =
               DependencyProperty.Register("Source", typeof(object), typeof(ToolsGrid),
               new UIPropertyMetadata(null, new PropertyChangedCallback(OnSourceChanged)));
        private static void OnSourceChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Returning here in design mode means the designer never resolves paths.
            if (DesignerProperties.GetIsInDesignMode(sender)) return;

            // Both values are typed object, so this compares references.
            if (e.NewValue == e.OldValue) return;
            (sender as ToolsGrid).DoBinding(e.NewValue == null ? null : e.NewValue.ToString());
        }

        /// <summary>
        /// 显示数据个数
        /// </summary>
        public int ShowCount
        {
            get
            {
                return (int)this.GetValue(ShowCountProperty);
            }
            set
            {
                this.SetValue(ShowCountProperty, value);
            }
        }

        /// <summary>
        /// ShowCount defaults to -1, which DoBinding treats as no row limit.
        /// </summary>
        public static readonly DependencyProperty ShowCountProperty =
               DependencyProperty.Register("ShowCount", typeof(int), typeof(ToolsGrid),
               new PropertyMetadata(-1, new PropertyChangedCallback(ShowCountPropertyChanged)));

        private static void ShowCountPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ToolsGrid c = d as ToolsGrid;
            if (c.Source == null) return;
            if (e.NewValue == e.OldValue) return;
            c.DoBinding(c.Source.ToString());
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (this.ItemContainerGenerator == null) return;
            var cell = this.ItemContainerGenerator.ContainerFromItem(SelectedItem) as System.Windows.UIElement;
            // The container is the selected item's row. Requiring the mouse over it keeps
            // double-clicks on headers or empty space from starting an edit.
            if (cell != null && cell.IsMouseOver)
            {
                DoEdit();
            }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                DoEdit();
                // Marking Enter handled in the preview phase keeps it from reaching the grid's own
                // KeyDown handling, so Enter opens the edit instead.
                e.Handled = true;
            }
            base.OnPreviewKeyDown(e);
        }

        private void DoBinding(string path)
        {
            try
            {
                // A blank path leaves the current ItemsSource unchanged, as does a null accessor
                // or a false result from GetMemberValue.
                if (string.IsNullOrWhiteSpace(path)) return;
                MemberAccessor accessor = Framework.Phoenix.GetAccessor(path);
                if (accessor == null) return;
                object value = null;
                if (accessor.GetMemberValue(out value))
                {
                    var data = new List<object>();
                    // A value that is not IEnumerable gives null here. The foreach then throws,
                    // and the catch below logs it, leaving ItemsSource as it was.
                    IEnumerable _list = value as IEnumerable;
                    int index = 0;
                    foreach (object row in _list)
                    {
                        // Element 0 is always skipped, and so is every element past ShowCount
                        // unless ShowCount is -1. With ShowCount 3, elements 1 to 3 are kept; with
                        // 0 nothing is kept; with -1 all but the first are kept.
                        if (index == 0 || (ShowCount != -1 && index > ShowCount))
                        {
                            index++;
                            continue;
                        }
                        data.Add(row);
                        index++;
                    }
                    // A new list replaces ItemsSource each time, so elements added to or removed
                    // from the source appear only after another rebind.
                    this.ItemsSource = data;
                }
            }
            catch (Exception ex)
            {
                string errMsg = ex.Message;
                string errSource = ex.StackTrace;
                // Only one level of inner exception is checked; its message and stack trace
                // replace the outer ones.
                if (ex.InnerException != null)
                {
                    errMsg = ex.InnerException.Message;
                    errSource = ex.InnerException.StackTrace;
                }
                errMsg = string.Format("{0}({1}):{2}", Properties.Resources.InitializeFailed, "ToolsGrid", errMsg);
                LogService.Log.Warning(errMsg, errSource);
            }
        }

        private void DoEdit()
        {
            if (this.SelectedIndex == -1 || this.CurrentColumn == null) return;
            int columnIndex = this.CurrentColumn.DisplayIndex;
            // DisplayIndex is the on-screen position, so whichever column is shown first cannot be
            // edited, even after the columns are reordered.
            if (columnIndex == 0) return;
            int rowIndex = this.SelectedIndex;
            string header = this.CurrentColumn.Header.ToString();
            // The path uses rowIndex + 1 because DoBinding dropped element 0, so grid row r shows
            // element r + 1. For example, Source "Tools", selected row 0 and SortMemberPath "X"
            // give the path "Tools[1].X".
            using (var dataContext = new ParameterContext()
            {
                Path = string.Format("{0}[{1}].{2}", Source.ToString(), rowIndex + 1, this.CurrentColumn.SortMemberPath),
                Name = header,
                Desc = header
            })
            {
                dataContext.DoParseFormat("%f3");
                dataContext.ConvertFormat();
                dataContext.SetDisplayLimit();
                // Only an accepted input changes the visible cell, by writing DisplayValue into
                // its Content. Columns.IndexOf gives the collection position that GetCell uses.
                if (ControlsInput.InputLuaValue(dataContext,""))
                {
                    DataGridPlus.GetCell(this, rowIndex, this.Columns.IndexOf(this.CurrentColumn)).Content = dataContext.DisplayValue;
                }
                // Update runs whether or not the input was accepted, before the using block
                // disposes the context.
                dataContext.Update();
            }
        }

        /// <summary>
        /// Returns true only when the pointer is on the selected row and within the summed width of
        /// all columns. With column widths 80 and 120, a point at X 250 in the row gives false. Any
        /// exception also gives false.
        /// </summary>
        private bool MouseOver(MouseButtonEventArgs e)
        {
            try
            {
                if (this.SelectedIndex < 0 || this.SelectedIndex >= this.Items.Count) return false;
                var item = this.ItemContainerGenerator.ContainerFromIndex(this.SelectedIndex) as System.Windows.UIElement;
                if (item == null) return false;
                if (!item.IsMouseOver) return false;
                double width = 0;
                foreach (DataGridColumn col in this.Columns)
                {
                    width += col.ActualWidth;
                }
                Point p = e.GetPosition(item);
                if (p.X > width) return false;
                return true;
            }
            catch
            {
                return false;
            }
        }
    }

    public static class DataGridPlus
    {
        /// <summary>
        /// 使用代码获取<see cref="DataGridCell"/>
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <param name="rowIndex"></param>
        /// <param name="columnIndex"></param>
        /// <returns></returns>
        public static DataGridCell GetCell(this DataGrid dataGrid, int rowIndex, int columnIndex)
        {
            var row = dataGrid.GetRow(rowIndex);

            if (row != null)
            {
                DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(row);

                // A newly generated row may not have its template applied yet. Layout and
                // scrolling build its cells presenter before one more search.
                if (presenter == null)
                {
                    dataGrid.UpdateLayout();
                    dataGrid.ScrollIntoView(dataGrid.Items[rowIndex]);
                    presenter = GetVisualChild<DataGridCellsPresenter>(row);
                }

                if (presenter != null)
                {
                    DataGridCell cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(columnIndex);

                    // A virtualized cell may not exist yet. After one scroll attempt the second
                    // lookup can still return null.
                    if (cell == null)
                    {
                        dataGrid.ScrollIntoView(row, dataGrid.Columns[columnIndex]);
                        cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(columnIndex);
                    }

                    return cell;
                }
            }

            return null;
        }

        /// <summary>
        /// 使用代码获取<see cref="DataGrid"/>的<see cref="DataGridRow"/>
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public static DataGridRow GetRow(this DataGrid dataGrid, int rowIndex)
        {
            // Rows out of view may have no container. The fallback indexes Items, so an
            // out-of-range rowIndex throws there.
            DataGridRow row = (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(rowIndex);

            if (row == null)
            {
                dataGrid.UpdateLayout();
                dataGrid.ScrollIntoView(dataGrid.Items[rowIndex]);
                row = (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(rowIndex);
            }

            return row;
        }

        /// <summary>
        /// 使用递归获取<see cref="System.Windows.Media.Visual"/>父元素下的子元素
        /// <para>通用型，任何<see cref="System.Windows.Media.Visual"/>都可以使用</para>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parent"></param>
        /// <returns></returns>
        public static T GetVisualChild<T>(Visual parent) where T : Visual
        {
            // Searches depth-first, testing each child and then its subtree before the next
            // sibling. It returns the first match found in that order, or null when there is none.
            T child = default(T);

            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; i++)
            {
                Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;
                if (child == null)
                {
                    child = GetVisualChild<T>(v);
                }
                if (child != null)
                {
                    break;
                }
            }
            return child;
        }
    }
}
