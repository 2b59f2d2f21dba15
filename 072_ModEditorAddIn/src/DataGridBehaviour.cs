/*
 * Cancels any edit in progress in the attached DataGrid when the application's main window is
 * deactivated or moved, or receives a mouse wheel event, and when the grid's vertical scrollbar is
 * scrolled. The main window is captured once when the behavior is created. OnAttached subscribes
 * to that window and OnDetaching removes the three window handlers. The wheel handler leaves the
 * edit running while a ComboBox named cmb inside a popup of the grid has its drop-down open, so
 * scrolling that list does not end the edit.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interactivity;
using NcConfig.Controls;

namespace ModEditor.AddIn
{
    /// <summary>
    /// 修改<see cref="DataGrid"/>的行为.
    /// </summary>
    public class DataGridBehaviour : Behavior<UIElement>
    {
        /// <summary>
        /// Read from Application.Current when the behavior is constructed, so the main window must
        /// already exist by then; a null window makes OnAttached throw.
        /// </summary>
        private readonly Window mainWindow = Application.Current.MainWindow;
        private DataGrid dataGrid = null;

        protected override void OnAttached()
        {
            base.OnAttached();            
            this.mainWindow.Deactivated += this.OnMainWindowDeactivated;
            this.mainWindow.LocationChanged += this.OnMainWindowLocationChanged;            
            this.mainWindow.PreviewMouseWheel += this.OnMainWindowPreviewMouseWheel;
            // The window handlers are attached even when the element is not a DataGrid. In that
            // case they do nothing, because dataGrid stays null.
            this.dataGrid = this.AssociatedObject as DataGrid;            
            if (null == this.dataGrid)
            {
                return;
            }

            this.dataGrid.Loaded += (o, arg) =>
            {
                // Only the single ScrollBar returned by FindVisualChild is examined, and the
                // scroll hook is added only when its name is PART_VerticalScrollBar.
                var scrollbar = this.dataGrid.FindVisualChild<ScrollBar>();
                if (scrollbar != null && scrollbar.Name == "PART_VerticalScrollBar")
                {
                    //垂直滚动条的滚动事件
                    scrollbar.Scroll += (oo, e) =>
                        {
                            this.dataGrid?.CancelEdit();
                        };
                }
            };
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            this.mainWindow.Deactivated -= this.OnMainWindowDeactivated;
            this.mainWindow.LocationChanged -= this.OnMainWindowLocationChanged;
            this.mainWindow.PreviewMouseWheel -= this.OnMainWindowPreviewMouseWheel;
        }

        private void OnMainWindowDeactivated(object o, EventArgs e)
        {
            this.dataGrid?.CancelEdit();
        }

        /// <summary>
        /// SharpDevelop的主窗口位置改变时不会产生失去焦点的事件，但是会产生位置改变的事件.
        /// </summary>        
        private void OnMainWindowLocationChanged(object o, EventArgs e)
        {
            this.dataGrid?.CancelEdit();
        }

        private void OnMainWindowPreviewMouseDown(object o, MouseButtonEventArgs e)
        {
            if (null == this.dataGrid)
            {
                return;
            }

            if (this.dataGrid.ItemContainerGenerator.ContainerFromItem(this.dataGrid.SelectedItem) is DataGridRow row)
            {
                if (row.IsEditing && !row.IsMouseOver)
                {
                    this.dataGrid.CancelEdit();
                }
            }
        }
        
        /// <summary>
        /// PreviewMouseWheel tunnels from the main window, so this handler runs for wheel input
        /// anywhere in that window, including over the grid itself.
        /// </summary>
        private void OnMainWindowPreviewMouseWheel(object o, MouseWheelEventArgs e)
        {
            // The handler does nothing when the associated object is not a DataGrid.
            if (null == this.dataGrid)
            {
                return;
            }

            var popu = this.dataGrid.FindVisualChild<Popup>();
            if (popu != null)
            {
                // cmb is looked up in the popup's name scope; an open drop-down means the wheel is
                // scrolling its list, not the grid.
                var cmb = popu.FindName("cmb") as ComboBox;
                if (cmb != null && cmb.IsDropDownOpen)
                {
                    return;
                }
            }

            this.dataGrid?.CancelEdit();
        }
    }    
}
