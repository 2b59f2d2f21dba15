/*
 * Code-behind for the parameter pad's control. It builds the view model from the condition tag,
 * wires the grid, search-box and window events on load, and removes them on unload. Search text
 * goes to the view model's SearchCommand, while the modified-only checkbox and the tag popup write
 * into viewModel.ParameterSet and call its RefreshView, where the filtering happens. Most actions
 * cancel any grid edit first, and a header context menu shows or hides columns.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using System.Linq;
using System.Reflection;
using ICSharpCode.Core;

namespace NcTune
{
    /// <summary>
    /// ParameterView.xaml 的交互逻辑
    /// </summary>
    public partial class ParameterView : UserControl
    {
        private ParameterViewModel viewModel;
        private Window window;

        public ParameterView(string conditionTag = null)
        {
            // DataContext is set before InitializeComponent, so bindings created while the XAML
            // loads already see the view model.
            viewModel = new ParameterViewModel(conditionTag);
            this.DataContext = viewModel;
            InitializeComponent();
            Loaded += ParameterView_Loaded;
            Unloaded += ParameterView_Unloaded;
        }

        private void ParameterView_Unloaded(object sender, RoutedEventArgs e)
        {
            // These removals mirror ParameterView_Loaded so that handlers do not pile up across
            // unload and reload.
            gd.PreviewKeyDown -= Gd_PreviewKeyDown;
            cbx.DropDownClosed -= Cbx_DropDownClosed;
            cbx.PreviewKeyDown -= Cbx_PreviewKeyDown;
            if (window == null)
                return;
            window.PreviewMouseDown -= Window_PreviewMouseDown;
            window.Deactivated -= Window_Deactivated;
            window.LocationChanged -= Window_LocationChanged;
        }

        private void Gd_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter on a selected row that is not already editing opens that row for editing
                // and stops the key. Any exception is swallowed.
                if (e.Key == Key.Return || e.Key == Key.Return)
                {
                    if (gd.SelectedItem == null)
                        return;
                    DataGridRow row = gd.ItemContainerGenerator.ContainerFromItem(gd.SelectedItem) as DataGridRow;
                    if (row == null || row.IsEditing)
                        return;
                    gd.BeginEdit();
                    e.Handled = true;
                }
            }
            catch
            { }
        }

        private void ParameterView_Loaded(object sender, RoutedEventArgs e)
        {
            window = Window.GetWindow(togglebutton);
            // Without a host window, none of the handlers below are attached and the column menu
            // is not built.
            if (window == null)
                return;
            window.PreviewMouseDown += Window_PreviewMouseDown;
            window.Deactivated += Window_Deactivated;
            window.LocationChanged += Window_LocationChanged;
            gd.PreviewKeyDown += Gd_PreviewKeyDown;
            cbx.DropDownClosed += Cbx_DropDownClosed;
            cbx.PreviewKeyDown += Cbx_PreviewKeyDown;
            gd.Focus();
            this.SetColumnContextMenu();
        }

        private void Cbx_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter and Escape are left to the editor while the selected row is editing. Otherwise
            // Enter searches and shows the text the view model kept, and Escape cancels the search
            // and clears the box.
            if (e.Key != Key.Return && e.Key != Key.Escape)
                return;
            if (gd.SelectedItem != null)
            {
                var row = gd.ItemContainerGenerator.ContainerFromItem(gd.SelectedItem) as DataGridRow;
                if (row != null && row.IsEditing)
                    return;
            }
            e.Handled = true;
            if (e.Key == Key.Return)
            {
                viewModel.SearchCommand.Execute(cbx.Text);
                cbx.Text = viewModel.SearchValue;
                cbx.Focus();
            }
            if (e.Key == Key.Escape)
            {
                viewModel.CancleCommand.Execute(null);
                cbx.Text = string.Empty;
            }
        }

        private void Cbx_DropDownClosed(object sender, EventArgs e)
        {
            // A search runs only when the chosen text is non-empty and differs from the current
            // search.
            if (!string.IsNullOrEmpty(cbx.Text) && cbx.Text != viewModel.SearchValue)
            {
                viewModel.SearchCommand.Execute(cbx.Text);
                cbx.Text = viewModel.SearchValue;
                cbx.Focus();
            }
        }

        private void Window_LocationChanged(object sender, EventArgs e)
        {
            if (!pop.IsOpen)
                return;
            // The open popup follows a moving window through a reflection call to Popup's
            // non-public UpdatePosition.
            var popup = typeof(Popup);
            var m = popup.GetMethod("UpdatePosition", BindingFlags.Instance | BindingFlags.NonPublic);
            m.Invoke(pop, null);
        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
            if (pop.IsOpen)
                pop.IsOpen = false;
        }

        private void Window_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A click outside the open popup closes it and is marked handled, so it does not also
            // act on the control beneath.
            if (!pop.IsMouseOver && pop.IsOpen)
            {
                pop.IsOpen = false;
                e.Handled = true;
            }
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            this.CancelEdit();
            // The choice goes into both the view model and the parameter set. If refreshing
            // throws, both flags are reset and the checkbox is flipped back.
            if (check.IsChecked == true)
            {
                viewModel.IsFilterModify = true;
                viewModel.ParameterSet.IsFilterModify = true;
            }
            else
            {
                viewModel.IsFilterModify = false;
                viewModel.ParameterSet.IsFilterModify = false;
            }
            try
            {
                viewModel.ParameterSet.RefreshView();
            }
            catch
            {
                Log.Warning(ResourceService.GetString("NcTune.Parameter.FilterFailed"));
                viewModel.IsFilterModify = false;
                viewModel.ParameterSet.IsFilterModify = false;
                (sender as CheckBox).IsChecked = !(sender as CheckBox).IsChecked;
            }
        }

        private void Value_Loaded(object sender, RoutedEventArgs e)
        {
            var textbox = sender as TextBox;
            // The editing text box opens with its text selected, so typing replaces the value.
            textbox.Focus();
            textbox.SelectAll();
        }

        private void CbxValue_Loaded(object sender, RoutedEventArgs e)
        {
            var combox = sender as ComboBox;
            combox.IsDropDownOpen = true;
        }

        private void Arrow_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The click is consumed here while the popup is toggled.
            e.Handled = true;
            if (!pop.IsOpen)
            {
                pop.IsOpen = true;
                return;
            }
            if (pop.IsOpen)
                pop.IsOpen = false;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.CancelEdit();
            viewModel.CancleCommand.Execute(null);
            cbx.Text = string.Empty;
        }

        private void Togglebutton_Click(object sender, RoutedEventArgs e)
        {
            this.CancelEdit();
            if (pop.IsOpen)
            {
                pop.IsOpen = false;
                return;
            }
            pop.IsOpen = true;
        }

        private void BtnTag_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.CancelEdit();
                // The string that UpdateFilterTags(true) returns becomes the set's filter, which
                // ParameterSet splits on ';'. The popup closes whether or not the refresh
                // succeeds.
                viewModel.SelectTag = viewModel.UpdateFilterTags(true);
                viewModel.ParameterSet.DataFilterStr = viewModel.SelectTag;
                viewModel.ParameterSet.RefreshView();
            }
            catch
            {
                Log.Warning(ResourceService.GetString("NcTune.Parameter.FilterFailed"));
            }
            finally
            {
                pop.IsOpen = false;
            }
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            pop.IsOpen = false;
        }

        private void BtnAuth_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.CancelEdit();
                // Same steps as BtnTag_Click, but the popup stays open and a failure flips the
                // sender, which must be a CheckBox.
                viewModel.SelectTag = viewModel.UpdateFilterTags(true);
                viewModel.ParameterSet.DataFilterStr = viewModel.SelectTag;
                viewModel.ParameterSet.RefreshView();
            }
            catch
            {
                Log.Warning(ResourceService.GetString("NcTune.Parameter.FilterFailed"));
                (sender as CheckBox).IsChecked = !(sender as CheckBox).IsChecked;
            }
        }

        private void Pop_Closed(object sender, EventArgs e)
        {
            // Unapplied popup changes are discarded here. If the toggle button's text contains the
            // localized All string, every tag is selected; otherwise a tag is selected when its
            // Value appears in that text as a substring.
            check.IsChecked = viewModel.ParameterSet.IsFilterModify;
            if (togglebutton.Content == null)
                return;
            var str = ResourceService.GetString("NcTune.Parameter.All");
            foreach (var item in viewModel.Tags)
            {
                if (togglebutton.Content.ToString().Contains(str))
                    item.IsSelected = true;
                else if (togglebutton.Content.ToString().Contains(item.Value))
                    item.IsSelected = true;
                else
                    item.IsSelected = false;
            }
        }

        private void Pop_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Any key in the popup cancels a grid edit; Escape also closes the popup.
            this.CancelEdit();
            if (e.Key == Key.Escape)
            {
                pop.IsOpen = false;
                e.Handled = true;
            }
        }

        private void Value_Error(object sender, ValidationErrorEventArgs e)
        {
            // A new validation error (removals are ignored) is handled once current work finishes:
            // the edit reopens and the box gets its own text back. A further deferred pass then
            // selects all the text so it can be retyped.
            if (e.Action == ValidationErrorEventAction.Removed)
                return;
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                gd.BeginEdit();
                TextBox textbox = sender as TextBox;
                string str = textbox.Text;
                textbox.Text = str;
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    textbox.SelectAll();
                }));
            }));
        }

        private void Cbx_GotFocus(object sender, RoutedEventArgs e)
        {
            this.CancelEdit();
        }

        /// <summary>
        /// 放弃编辑参数
        /// </summary>
        private void CancelEdit()
        {
            // Cancels when the selected item has no row container or when its row is editing.
            if (!(gd.ItemContainerGenerator.ContainerFromItem(gd.SelectedItem) is DataGridRow row) || row.IsEditing)
            {
                gd.CancelEdit();
            }
        }

        private void OnSetCommon(object sender, RoutedEventArgs e)
        {
            viewModel.OnSetCommon();
        }

        /// <summary>
        /// 为datagrid在右键数据表头时包含一个选项菜单
        /// </summary>
        private void SetColumnContextMenu()
        {
            // Each column gets one menu item labelled with its header, and the item's IsChecked
            // binds two-way to the column's Visibility. A click flips IsChecked, and ConvertBack
            // then shows or collapses the column.
            System.Windows.Controls.ContextMenu cm = new System.Windows.Controls.ContextMenu();
            VisibilityToBooleanConverter cvt = new VisibilityToBooleanConverter();
            foreach (var column in this.gd.Columns)
            {
                var item = new System.Windows.Controls.MenuItem();
                item.Header = column.Header;
                Binding b = new Binding();
                b.Path = new PropertyPath("Visibility");
                b.Source = column;
                b.Mode = BindingMode.TwoWay;
                b.Converter = cvt;
                // Matched by localized header text, the Name column stays checked and disabled, so
                // it cannot be hidden.
                if (column.Header.Equals(ResourceService.GetString("NcTune.Parameter.Name")))
                {
                    item.IsChecked = true;
                    item.IsEnabled = false;
                }
                else
                {
                    item.SetBinding(System.Windows.Controls.MenuItem.IsCheckedProperty, b);
                    item.Click += (s, e) =>
                    {
                        item.IsChecked = !item.IsChecked;
                    };
                }
                cm.Items.Add(item);
            }
            // The walk goes up from the clicked element to a column header and attaches the menu
            // there, so only headers show it.
            this.gd.MouseRightButtonDown += (s, e) =>
            {
                System.Windows.DependencyObject dep = e.OriginalSource as DependencyObject;
                while (dep != null)
                {
                    if (dep is DataGridColumnHeader)
                        break;
                    dep = System.Windows.Media.VisualTreeHelper.GetParent(dep);
                }
                if (dep != null && dep is DataGridColumnHeader)
                    ((DataGridColumnHeader)dep).ContextMenu = cm;
            };
            // Menu order tracks column order: a drag remembers the item at the old display index,
            // then moves it to the new one, so moving the first column to third removes item 0 and
            // inserts it at 2. This needs menu positions to match display indices.
            int startColumnIndex = 0;
            int endColumnIndex = 0;
            object tmpMenuItem = null;
            this.gd.ColumnReordering += (s, e) =>
            {
                startColumnIndex = e.Column.DisplayIndex;
                tmpMenuItem = cm.Items[startColumnIndex];
            };
            this.gd.ColumnReordered += (s, e) =>
            {
                cm.Items.RemoveAt(startColumnIndex);
                endColumnIndex = e.Column.DisplayIndex;
                cm.Items.Insert(endColumnIndex, tmpMenuItem);
            };
        }
    }

    public class VisibilityToBooleanConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Visible maps to true and every other Visibility value to false. Going back, true gives
        /// Visible and false gives Collapsed.
        /// </summary>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (System.Windows.Visibility)value == System.Windows.Visibility.Visible;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ((bool)value ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed);
        }
    }
}
