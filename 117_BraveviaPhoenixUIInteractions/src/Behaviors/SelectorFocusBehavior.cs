/*
 * Keeps the selection and keyboard focus on a Selector when its items change or it gets focus,
 * with extra cell handling for a DataGrid. Its event handlers forward to private methods that
 * share state fields. SelectionChanged records the last non-empty index, and LayoutUpdated puts it
 * back once the selection is cleared. Focus moves focus to the selected item's container, or for a
 * DataGrid to a cell in the remembered column. Reset runs on Unloaded and after each restore; it
 * clears the focused flag and re-arms the skip of the next layout pass.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;

namespace Bravevia.Phoenix.UI.Interactions.Behaviors
{
    public class SelectorFocusBehavior : Behavior<Selector>
    {
        /// <summary>
        /// Set once Focus has focused a container; while true, later GotFocus events do nothing
        /// until Reset clears it.
        /// </summary>
        private bool IsFocused;
        private bool IsAttched;
        /// <summary>
        /// Last non-negative SelectedIndex seen. While it is still -1, a restore assigns -1 and
        /// leaves the selection empty.
        /// </summary>
        private int SelectionIndex = -1;
        /// <summary>
        /// True until one visible layout pass after attaching or after Reset has been skipped by
        /// LayoutUpdated.
        /// </summary>
        private bool FirstLayout = true;
        /// <summary>
        /// DisplayIndex of the DataGrid's last current column, or -1 until one is set. Focus uses
        /// it when CurrentColumn is null.
        /// </summary>
        private int ColumnIndex = -1;

        #region Behavior Ovveride Methods
        protected override void OnAttached()
        {
            // IsAttched stops a repeated OnAttached from subscribing every handler a second time.
            if (IsAttched) return;

            base.OnAttached();

            AssociatedObject.LayoutUpdated += AssociatedObject_LayoutUpdated;
            AssociatedObject.SelectionChanged += AssociatedObject_SelectionChanged;
            AssociatedObject.GotFocus += AssociatedObject_GotFocus;
            AssociatedObject.Unloaded += AssociatedObject_Unloaded;

            // Only a DataGrid has a current cell, so column tracking is wired only then;
            // OnDetaching repeats the same check.
            if (AssociatedObject is DataGrid)
                (AssociatedObject as DataGrid).CurrentCellChanged += new System.EventHandler<System.EventArgs>(SelectorFocusBehavior_CurrentCellChanged);

            IsAttched = true;
        }

        private void AssociatedObject_LayoutUpdated(object o, EventArgs e)
        {
            LayoutUpdated();
        }

        private void AssociatedObject_SelectionChanged(object o, SelectionChangedEventArgs e)
        {
            SelectionChanged();
        }

        private void AssociatedObject_GotFocus(object o, RoutedEventArgs e)
        {
            Focus();
        }

        private void AssociatedObject_Unloaded(object o, RoutedEventArgs e)
        {
            Reset();
        }

        void SelectorFocusBehavior_CurrentCellChanged(object sender, System.EventArgs e)
        {
            // A cleared current cell has a null column, and returning keeps the previous
            // ColumnIndex.
            if ((sender as DataGrid).CurrentCell.Column == null)
                return;

            ColumnIndex = (sender as DataGrid).CurrentCell.Column.DisplayIndex;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.LayoutUpdated -= AssociatedObject_LayoutUpdated;
            AssociatedObject.SelectionChanged -= AssociatedObject_SelectionChanged;
            AssociatedObject.GotFocus -= AssociatedObject_GotFocus;
            AssociatedObject.Unloaded -= AssociatedObject_Unloaded;

            if (AssociatedObject is DataGrid)
                (AssociatedObject as DataGrid).CurrentCellChanged -= SelectorFocusBehavior_CurrentCellChanged;

            IsAttched = false;
        }

        private void Focus()
        {
            // Queued on the dispatcher rather than run inside the GotFocus handler itself.
            AssociatedObject.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (IsFocused) return;
                // With nothing selected, the first item is selected so that there is a container
                // to focus.
                if (AssociatedObject.SelectedIndex == -1)
                    AssociatedObject.SelectedIndex = 0;

                var container = AssociatedObject.ItemContainerGenerator.ContainerFromIndex(AssociatedObject.SelectedIndex) as UIElement;
                // If no container exists yet, IsFocused stays false, so a later GotFocus tries
                // again.
                if (container == null) return;

                var dataGrid = AssociatedObject as DataGrid;
                if (dataGrid != null)
                {
                    // The column falls back from the grid's current column, to the one at the
                    // remembered display index, to the first column.
                    var column = dataGrid.CurrentColumn;
                    if (column == null && ColumnIndex != -1)
                        column = dataGrid.ColumnFromDisplayIndex(ColumnIndex);
                    if (column == null)
                        column = dataGrid.Columns[0];

                    // When the cell content exists, its parent (the cell) is focused instead of
                    // the whole row.
                    var cell = column.GetCellContent(container as DataGridRow);
                    if (cell != null)
                        container = cell.Parent as UIElement;
                }
                container.Focus();
                // GotFocus bubbling up from the container just focused queues Focus again, which
                // then stops at the IsFocused check.
                IsFocused = true;
            }));
        }

        private void SelectionChanged()
        {
            // A cleared selection keeps the previous index, which LayoutUpdated restores.
            if (AssociatedObject.SelectedIndex != -1)
                SelectionIndex = AssociatedObject.SelectedIndex;
        }

        private void LayoutUpdated()
        {
            // Hidden selectors are left alone, and FirstLayout stays set, so the first pass after
            // the selector becomes visible is still skipped.
            if (!AssociatedObject.IsVisible)
            {
                return;
            }

            if (FirstLayout)
            {
                FirstLayout = false;
                return;
            }

            // The saved index is clamped to the new item count. For example, with SelectionIndex 4
            // and the list shrunk to 3 items with nothing selected, item 2 is reselected.
            if (AssociatedObject.SelectedIndex == -1 && AssociatedObject.Items.Count > 0)
            {
                if (SelectionIndex >= AssociatedObject.Items.Count)
                    SelectionIndex = AssociatedObject.Items.Count - 1;
                AssociatedObject.SelectedIndex = SelectionIndex;
                // Reset comes before the Focus call, so the GotFocus it raises can run Focus again
                // and move focus into the restored item.
                Reset();
                AssociatedObject.Focus();
            }
        }

        private void Reset()
        {
            IsFocused = false;
            FirstLayout = true;
        }
        #endregion
    }
}
