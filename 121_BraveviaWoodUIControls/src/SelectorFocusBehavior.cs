/*
 * Keeps keyboard focus and a selection on a WPF Selector. It remembers the last real selected
 * index, and when a later layout pass finds the selection cleared, it restores that index (clamped
 * to the item count) and focuses the control. GotFocus and becoming visible queue a dispatcher
 * call that focuses the selected item's container, or for a DataGrid the cell in the remembered
 * column. The shared flags IsFocused and FirstLayout limit focusing to once per showing and skip
 * the first layout pass. Unloaded resets both flags.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;

namespace Bravevia.Wood.UI.Controls
{
    public class SelectorFocusBehavior : Behavior<Selector>
    {
        bool IsFocused = false;
        /// <summary>
        /// Guards against a second OnAttached, which would subscribe every handler twice.
        /// </summary>
        bool IsAttched = false;
        /// <summary>
        /// Last SelectedIndex other than -1; it stays -1 until the first real selection.
        /// </summary>
        int SelectionIndex = -1;
        /// <summary>
        /// While true, the next visible layout pass is skipped and only clears this flag.
        /// </summary>
        bool FirstLayout = true;
        /// <summary>
        /// Display index of the DataGrid column that last held the current cell; -1 when none has
        /// been seen.
        /// </summary>
        int ColumnIndex = -1;
        /// <summary>
        /// The lambdas are stored so OnDetaching can remove the same delegate instances it added.
        /// </summary>
        System.EventHandler LayoutUpdatedHandler;
        SelectionChangedEventHandler SelectionChangedHandler;
        RoutedEventHandler GotFocusHandler;
        RoutedEventHandler UnloadedHandler;
        DependencyPropertyChangedEventHandler IsVisibleChangedHandler;

        /// <summary>
        /// Attaching events
        /// </summary>
        protected override void OnAttached()
        {
            if (IsAttched)
                return;

            base.OnAttached();

            AssociatedObject.LayoutUpdated += LayoutUpdatedHandler = (o, e) => LayoutUpdated();
            AssociatedObject.SelectionChanged += SelectionChangedHandler = (o, e) => SelectionChanged();
            AssociatedObject.GotFocus += GotFocusHandler = (o, e) => Focus();
            AssociatedObject.Unloaded += UnloadedHandler = (o, e) => Reset();
            AssociatedObject.IsVisibleChanged += IsVisibleChangedHandler = (o, e) => FocusAfterVisible();

            if (AssociatedObject is DataGrid)
                (AssociatedObject as DataGrid).CurrentCellChanged += SelectorFocusBehavior_CurrentCellChanged;

            IsAttched = true;
        }

        void SelectorFocusBehavior_CurrentCellChanged(object sender, System.EventArgs e)
        {
            // A null column means no current cell, so the previously remembered column is kept for
            // refocusing.
            if ((sender as DataGrid).CurrentCell.Column == null)
                return;

            ColumnIndex = (sender as DataGrid).CurrentCell.Column.DisplayIndex;
        }

        /// <summary>
        /// Dettaching events
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.LayoutUpdated -= LayoutUpdatedHandler;
            AssociatedObject.SelectionChanged -= SelectionChangedHandler;
            AssociatedObject.GotFocus -= GotFocusHandler;
            AssociatedObject.Unloaded -= UnloadedHandler;
            AssociatedObject.IsVisibleChanged -= IsVisibleChangedHandler;

            if (AssociatedObject is DataGrid)
                (AssociatedObject as DataGrid).CurrentCellChanged -= SelectorFocusBehavior_CurrentCellChanged;

            IsAttched = false;
        }

        /// <summary>
        /// Focus after visible
        /// </summary>
        void FocusAfterVisible()
        {
            if (AssociatedObject.Visibility != Visibility.Visible)
                return;

            /// for items libary and items grid
            if (AssociatedObject.Items.Count <= 0)
                return;

            // Clearing the flag lets the queued Focus run again every time the control becomes
            // visible with items.
            IsFocused = false;
            Focus();
        }

        /// <summary>
        /// Focus to selector
        /// </summary>
        void Focus()
        {
            // Deferred through the dispatcher because ContainerFromIndex returns null until item
            // containers have been generated.
            AssociatedObject.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                if (IsFocused)
                    return;

                // With nothing selected, the first item is chosen; the resulting SelectionChanged
                // records index 0.
                if (AssociatedObject.SelectedIndex == -1)
                    AssociatedObject.SelectedIndex = 0;

                UIElement element = AssociatedObject.ItemContainerGenerator
                    .ContainerFromIndex(AssociatedObject.SelectedIndex) as UIElement;

                if (element == null)
                    return;

                DataGrid grid = AssociatedObject as DataGrid;
                if (grid != null)
                {
                    // Column fallback order: current column, then the remembered display index,
                    // then the first column. For example, no current column and ColumnIndex 2
                    // selects the column shown in the third position.
                    var column = grid.CurrentColumn;
                    if (column == null && ColumnIndex != -1)
                        column = grid.ColumnFromDisplayIndex(ColumnIndex);
                    if (column == null)
                        column = grid.Columns[0];

                    var content = column.GetCellContent(element as DataGridRow);
                    // Focus goes to the cell that contains the content rather than to the whole
                    // row, so keyboard input lands in a cell.
                    if (content != null)
                        element = content.Parent as UIElement;
                }

                // IsFocused is set only after a successful Focus call, so an early return leaves
                // the next GotFocus free to try again.
                element.Focus();
                IsFocused = true;
            }));
        }

        /// <summary>
        /// Save selection index
        /// </summary>
        void SelectionChanged()
        {
            // Remembers the last real selection. A cleared selection keeps the previous index.
            if (AssociatedObject.SelectedIndex != -1)
                SelectionIndex = AssociatedObject.SelectedIndex;
        }

        /// <summary>
        /// Update selection when UI layout updated
        /// </summary>
        void LayoutUpdated()
        {
            if (!AssociatedObject.IsVisible)
                return;

            if (FirstLayout)
            {
                FirstLayout = false;
                return;
            }

            if (AssociatedObject.SelectedIndex == -1 &&
                AssociatedObject.Items.Count != 0)
            {
                // Clamp: a remembered index of 5 with 3 items becomes 2.
                if (SelectionIndex >= AssociatedObject.Items.Count)
                    SelectionIndex = AssociatedObject.Items.Count - 1;

                AssociatedObject.SelectedIndex = SelectionIndex;
                // Reset clears IsFocused so the focus that follows is not blocked, and it makes
                // the next layout pass a no-op.
                Reset();
                AssociatedObject.Focus();
            }
        }

        /// <summary>
        /// Reset some properties
        /// </summary>
        void Reset()
        {
            IsFocused = false;
            FirstLayout = true;
        }
    }
}
