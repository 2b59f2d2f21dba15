/*
 * Ends or discards in-progress cell edits of the attached DataGrid when the main window loses
 * activation, moves, gets a wheel turn, or receives a click or key press outside an edited row,
 * and also when its vertical scroll bar is dragged. Main-window handlers are added in OnAttached
 * and the same ones removed in OnDetaching. When the host is not a DataGrid, the grid field stays
 * null and every handler does nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NcConfig.Controls;

namespace Localizer.View
{
    class DataGridBehaviour : System.Windows.Interactivity.Behavior<UIElement>
    {
        /// <summary>
        /// Read when the behaviour is constructed, so the application's main window must already
        /// exist by then.
        /// </summary>
        readonly Window mainWindow = Application.Current.MainWindow;
        private DataGrid dataGrid;

        protected override void OnAttached()
        {
            base.OnAttached();
            mainWindow.Deactivated += OnMainWindowDeactivated;
            mainWindow.LocationChanged += OnMainWindowLocationChanged;
            mainWindow.PreviewMouseWheel += OnMainWindowPreviewMouseWheel;
            mainWindow.PreviewMouseDown += OnMainWindowPreviewMouseDown;
            mainWindow.PreviewKeyDown += MainWindowPreviewKeyDown;

            dataGrid = AssociatedObject as DataGrid;
            if (dataGrid != null)
            {
                dataGrid.Loaded += delegate
                {
                    var sb = dataGrid.FindVisualChild<ScrollBar>();
                    // Dragging cancels the current edit only when the scroll bar found is the one
                    // named PART_VerticalScrollBar.
                    if (sb != null && sb.Name == "PART_VerticalScrollBar")
                        sb.Scroll += delegate { dataGrid?.CancelEdit(); };
                };
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            mainWindow.Deactivated -= OnMainWindowDeactivated;
            mainWindow.LocationChanged -= OnMainWindowLocationChanged;
            mainWindow.PreviewMouseWheel -= OnMainWindowPreviewMouseWheel;
            mainWindow.PreviewMouseDown -= OnMainWindowPreviewMouseDown;
            mainWindow.PreviewKeyDown -= MainWindowPreviewKeyDown;
        }
        

        private void MainWindowPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Cancels only when the selected row exists and is not in edit mode, so keys pressed
            // while a cell is being edited leave the edit alone.
            var row = dataGrid?.ItemContainerGenerator.ContainerFromItem(dataGrid.SelectedItem) as DataGridRow;
            if (row != null && !row.IsEditing)
            {
                dataGrid.CancelEdit();
            }
        }

        private void OnMainWindowDeactivated(object o, System.EventArgs e)
        {
            dataGrid?.CancelEdit();
        }

        private void OnMainWindowLocationChanged(object o, System.EventArgs e)
        {
            dataGrid?.CancelEdit();
        }
        private void OnMainWindowPreviewMouseDown(object o, MouseButtonEventArgs e)
        {
            var row = dataGrid?.ItemContainerGenerator.ContainerFromItem(dataGrid.SelectedItem) as DataGridRow;
            // A click inside the editing row keeps the edit; a click anywhere else while that row
            // is editing discards it.
            if (row != null && row.IsEditing && !row.IsMouseOver)
            {
                dataGrid.CancelEdit();
            }
        }
        private void OnMainWindowPreviewMouseWheel(object o, MouseWheelEventArgs e)
        {
            // Committing first keeps typed values, and the following CancelEdit then leaves edit
            // mode.
            dataGrid?.CommitEdit();
            dataGrid?.CancelEdit();
        }
    }
}
