/*
 * Code-behind for a drill-point editor bound to the shared DrillCuttingModel instance, so every
 * copy of this control shows and edits the same points. DataGridGetFocus moves keyboard focus to
 * the selected grid row and then to its first cell.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// DrillCutting.xaml 的交互逻辑
    /// </summary>
    public partial class DrillCutting : UserControl
    {
        public DrillCutting()
        {
            InitializeComponent();
            DataContext = DrillCuttingModel.Instance;
        }

        public void DataGridGetFocus()
        {
            // The work is queued at Background priority so it runs after pending layout, when the
            // selected row's container should exist. If the row is not realized, the lookup gives
            // null and nothing is focused.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                DataGridRow dataGridRow;
                dataGridRow = (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(dataGrid.SelectedIndex);
                if (dataGridRow != null)
                {
                    dataGridRow.Focus();
                    DataGridCell dataGridCell = GetCell(dataGrid, dataGridRow, 0);
                    if (dataGridCell != null) dataGridCell.Focus();
                }
            }), System.Windows.Threading.DispatcherPriority.Background);
        }

        private DataGridCell GetCell(DataGrid grid, DataGridRow row, int columnIndex)
        {
            if (row == null) return null;

            // Cells are reached through the row's DataGridCellsPresenter, whose generator maps a
            // column index to its cell.
            var presenter = FindVisualChild<DataGridCellsPresenter>(row);
            if (presenter == null) return null;

            return presenter.ItemContainerGenerator.ContainerFromIndex(columnIndex) as DataGridCell;
        }

        /// <summary>
        /// Searches the visual tree depth-first and returns the first descendant of type T, or null
        /// when there is none.
        /// </summary>
        private T FindVisualChild<T>(DependencyObject obj) where T : DependencyObject
        {
            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = System.Windows.Media.VisualTreeHelper.GetChild(obj, i);
                var tChild = child as T;
                if (tChild != null) return tChild;
                var childOfChild = FindVisualChild<T>(child);
                if (childOfChild != null) return childOfChild;
            }
            return default(T);
        }
    }
}
