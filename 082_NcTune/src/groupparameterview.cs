/*
 * Code-behind for the group parameter view. It builds a GroupParameterViewModel and routes keys
 * and clicks from the grid gd, the search box cbx and the tree to the view model's search, cancel
 * and filter calls, then refreshes ParameterSet after each filter change. Handlers on gd and cbx
 * are attached on Loaded and detached on Unloaded. Most filter changes first call CancelEdit, so a
 * pending row edit is dropped before the view refreshes. A right-click menu on the column headers
 * shows or hides columns.
 */
namespace NcTune {
    using System;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Shapes;

    using ICSharpCode.Core;

    using Bravevia.Phoenix.LogService;
    using Bravevia.Phoenix.MotionControl.Channel;
    using Bravevia.Phoenix.UI.Interactions;

    /// <summary>
    /// GroupParameterView.xaml 的交互逻辑
    /// </summary>
    public partial class GroupParameterView: UserControl {

        GroupParameterViewModel viewModel;

        public GroupParameterView(string conditionTag = null) {
            // The view model is the DataContext before InitializeComponent runs, so bindings in
            // the markup resolve against it as they are created.
            viewModel = new GroupParameterViewModel(conditionTag);
            // The view model gets a way to drop a grid edit and refilter rows by the current
            // channel.
            viewModel.CancelEditAction = CurrentChannelChangeCancelEidt;
            this.DataContext = viewModel;
            InitializeComponent();
            Loaded += ParameterView_Loaded;
            this.Unloaded += ParameterView_Unloaded;
        }
        void ParameterView_Unloaded(object sender, RoutedEventArgs e) {
            gd.PreviewKeyDown -= Gd_PreviewKeyDown;
            cbx.DropDownClosed -= Cbx_DropDownClosed;
            cbx.PreviewKeyDown -= Cbx_PreviewKeyDown;
        }



        /// <summary>
        /// Enter on a selected row that is not already editing starts an edit. Marking the key
        /// handled keeps the grid from moving to the next row. Any exception is swallowed.
        /// </summary>
        private void Gd_PreviewKeyDown(object sender, KeyEventArgs e) {
            try {
                if (e.Key == Key.Return || e.Key == Key.Return) {
                    if (gd.SelectedItem == null) {
                        return;
                    }
                    DataGridRow dr = gd.ItemContainerGenerator.ContainerFromItem(gd.SelectedItem) as DataGridRow;
                    if (dr == null || dr.IsEditing) {
                        return;
                    }
                    gd.BeginEdit();
                    e.Handled = true;
                }
            } catch { }
        }

        void ParameterView_Loaded(object sender, RoutedEventArgs e) {
            gd.PreviewKeyDown += Gd_PreviewKeyDown;
            cbx.DropDownClosed += Cbx_DropDownClosed;
            cbx.PreviewKeyDown += Cbx_PreviewKeyDown;
            gd.Focus();

            SetColumnContextMenu();
        }

        void Cbx_PreviewKeyDown(object sender, KeyEventArgs e) {
            if (e.Key != Key.Return && e.Key != Key.Escape) {
                return;
            }
            // While the selected row is editing, Enter and Escape are left to the edit and do not
            // reach the search.
            if (gd.SelectedItem != null) {
                DataGridRow dr = gd.ItemContainerGenerator.ContainerFromItem(gd.SelectedItem) as DataGridRow;
                if (dr != null && dr.IsEditing) {
                    return;
                }
            }
            e.Handled = true;
            if (e.Key == Key.Return) {
                viewModel.SearchCommand.Execute(cbx.Text);
                // The box shows SearchValue after the search, not the raw typed text.
                cbx.Text = viewModel.SearchValue;
                cbx.Focus();
            }
            if (e.Key == Key.Escape) {
                viewModel.CancleCommand.Execute(null);
                cbx.Text = string.Empty;
            }

        }

        void Cbx_DropDownClosed(object sender, EventArgs e) {
            // Closing the drop-down searches only for a non-empty choice that differs from
            // SearchValue, so closing on the current value does not search again.
            if (!string.IsNullOrEmpty(cbx.Text) && cbx.Text != viewModel.SearchValue) {
                viewModel.SearchCommand.Execute(cbx.Text);
                cbx.Text = viewModel.SearchValue;
                cbx.Focus();
            }
        }

        /// <summary>
        /// 显示或隐藏空白参数复选框选中时触发事件
        /// </summary>
        private void CheckBox_Checked( object sender, RoutedEventArgs e ) {
            CancelEdit();
            if (check.IsChecked == true) {
                viewModel.IsFilterModify = true;
                viewModel.ParameterSet.IsFilterModify = true;
            } else {
                viewModel.IsFilterModify = false;
                viewModel.ParameterSet.IsFilterModify = false;
            }
            // If the refresh throws, both filter flags are reset and the box is flipped back, so
            // the check mark matches the unfiltered rows.
            try {
                viewModel.ParameterSet.RefreshView();
            } catch {
                Log.Warning(ResourceService.GetString("NcTune.Parameter.FilterFailed"));
                viewModel.IsFilterModify = false;
                viewModel.ParameterSet.IsFilterModify = false;
                CheckBox cb = sender as CheckBox;
                (sender as CheckBox).IsChecked = !(sender as CheckBox).IsChecked;

            }
        }

        void Value_Loaded(object sender, RoutedEventArgs e) {
            TextBox tbx = sender as TextBox;
            // The editing TextBox takes focus and selects all of its text, so typing replaces the
            // old value.
            tbx.Focus();
            tbx.SelectAll();
        }

        void CbxValue_Loaded(object sender, RoutedEventArgs e) {
            (sender as ComboBox).IsDropDownOpen = true;
        }

        private void Button_Click( object sender, RoutedEventArgs e ) {

            // The clear button does the same as Escape in cbx, but first drops any edit.
            CancelEdit();

            viewModel.CancleCommand.Execute(null);
            cbx.Text = string.Empty;
        }

        private void BtnTag_Click( object sender, RoutedEventArgs e ) {
            try {
                CancelEdit();
                // The tag from UpdateFilterTags(true) becomes both SelectTag and ParameterSet's
                // filter string, so searches and visible rows use the same tag.
                viewModel.SelectTag = viewModel.UpdateFilterTags(true);
                viewModel.ParameterSet.DataFilterStr = viewModel.SelectTag;
                viewModel.ParameterSet.RefreshView();
            } catch {
                Log.Warning(ResourceService.GetString("NcTune.Parameter.FilterFailed"));
            }
        }

        private void BtnAuth_Click( object sender, RoutedEventArgs e ) {
            try {
                CancelEdit();
                viewModel.SelectTag = viewModel.UpdateFilterTags(true);
                viewModel.ParameterSet.DataFilterStr = viewModel.SelectTag;
                viewModel.ParameterSet.RefreshView();
            } catch {
                Log.Warning(ResourceService.GetString("NcTune.Parameter.FilterFailed"));
                CheckBox cb = sender as CheckBox;
                (sender as CheckBox).IsChecked = !(sender as CheckBox).IsChecked;

            }

        }





        /// <summary>
        /// TextBox验证错误时触发事件
        /// </summary>
        void Value_Error( object sender, ValidationErrorEventArgs e ) {
            // Only added errors are handled; a removed error needs no action.
            if (e.Action == ValidationErrorEventAction.Removed) {
                return;
            }

            // Posted to the dispatcher so it runs after the current validation pass. The inner
            // post selects the text after the text assignment has been processed.
            Dispatcher.BeginInvoke(new Action(() => {
                gd.BeginEdit();
                TextBox textbox = sender as TextBox;
                string text = textbox.Text;
                textbox.Text = text;
                Dispatcher.BeginInvoke(new Action(() => {
                    textbox.SelectAll();
                }));
            }));
        }

        void Cbx_GotFocus( object sender, RoutedEventArgs e ) {

            CancelEdit();
        }

        void CancelEdit() {
            // The edit is cancelled when the selected row has no generated container or is in
            // edit. A generated row that is not editing is left alone.
            DataGridRow dr = gd.ItemContainerGenerator.ContainerFromItem(gd.SelectedItem) as DataGridRow;
            if (dr == null || dr.IsEditing) {
                gd.CancelEdit();
            }
        }

        void CurrentChannelChangeCancelEidt() {
            // Focus moves to the tree before the edit is cancelled and rows are filtered to the
            // current channel's Index.
            tree.Focus();
            CancelEdit();
            viewModel.ParameterSet.ChFilter = ChannelManager.CurrentChannel.Index;
            viewModel.ParameterSet.RefreshView();
        }

        void OnSetCommon( object sender, RoutedEventArgs e ) {
            viewModel.OnSetCommon();
        }

        void SetColumnContextMenu() {
            // One menu item per column, its check state two-way bound to the column's Visibility
            // through VisibilityToBooleanConverter. The column headed with the name resource stays
            // checked and disabled, so it can never be hidden.
            ContextMenu cm = new ContextMenu();
            VisibilityToBooleanConverter vtb = new VisibilityToBooleanConverter();
            foreach (DataGridColumn dc in gd.Columns) {
                MenuItem mi = new MenuItem() { Header = dc.Header };
                Binding binding = new Binding() {
                    Path = new PropertyPath("Visibility"),
                    Source = dc,
                    Mode = BindingMode.TwoWay,
                    Converter = vtb
                };
                if (dc.Header.Equals(ResourceService.GetString("NcTune.Parameter.Name"))) {
                    mi.IsChecked = true;
                    mi.IsEnabled = false;
                } else {
                    mi.SetBinding(MenuItem.IsCheckedProperty, binding);
                    // The click toggles IsChecked by hand, and the binding carries the new value
                    // to the column's Visibility.
                    mi.Click += (s, e) => {
                        mi.IsChecked = !mi.IsChecked;
                    };
                }
                cm.Items.Add(mi);
            }

            gd.MouseRightButtonDown += (s, e) => {
                DependencyObject element = e.OriginalSource as DependencyObject;
                // Climbs the visual tree from the clicked element to a DataGridColumnHeader.
                // Clicks on cells find none and attach no menu.
                while (element != null && !(element is DataGridColumnHeader)) {
                    element = VisualTreeHelper.GetParent(element);
                }
                if (element != null && element is DataGridColumnHeader) {
                    (element as DataGridColumnHeader).ContextMenu = cm;
                }
            };

            // Menu items are kept in display order, starting from the gd.Columns order they were
            // built in. For example, dragging the column at display index 1 to index 3 removes
            // menu item 1 and reinserts it at 3.
            int startColumnIndex = 0;
            int endColumnIndex = 0;
            object tmpMenuItem = null;

            gd.ColumnReordering += (s, e) => {
                startColumnIndex = e.Column.DisplayIndex;
                tmpMenuItem = cm.Items[startColumnIndex];
            };
            gd.ColumnReordered += (s, e) => {
                cm.Items.RemoveAt(startColumnIndex);
                endColumnIndex = e.Column.DisplayIndex;
                cm.Items.Insert(endColumnIndex, tmpMenuItem);
            };
        }

        private void tree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            try {
                CancelEdit();
                viewModel.SelectTag = viewModel.UpdateFilterTags(true);
                viewModel.ParameterSet.DataFilterStr = viewModel.SelectTag;
                viewModel.ParameterSet.RefreshView();
            } catch {
                Log.Warning(ResourceService.GetString("NcTune.Parameter.FilterFailed"));
            }
        }

        private void tree_Selected(object sender, RoutedEventArgs e) {
            // Marks only the tags whose GroupValue compares equal to the clicked node's ParmID;
            // every other tag is deselected, so none stays selected if nothing matches.
            string parmId = ((e.OriginalSource as TreeViewItem).Header as ParmClassificationNode).ParmID;
            foreach (GroupTagEntity item in viewModel.Tags) {
                if (String.Compare(parmId, item.GroupValue) == 0) {
                    item.IsSelected = true;
                } else {
                    item.IsSelected = false;
                }
            }
        }

    }
}
