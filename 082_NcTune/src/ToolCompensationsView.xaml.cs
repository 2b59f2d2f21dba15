/*
 * Code-behind for the tool compensation grid. The constructor binds the control's DataContext to
 * the DataContext property of a new ToolCompensationsViewModel, so the shown content follows that
 * view model's switch between channels. Changes of the current cell are reported to
 * InnerToolCompensationsViewModel.Instance. The Return key starts editing the current row, and
 * edit text boxes select their content when they appear.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace NcTune
{
    /// <summary>
    /// ToolCompensationsView.xaml 的交互逻辑
    /// </summary>
    public partial class ToolCompensationsView : UserControl
    {
        public ToolCompensationsView()
        {
            ToolCompensationsViewModel vm = new ToolCompensationsViewModel();
            // Binding to the property instead of copying its value lets the DataContext follow the
            // PropertyChanged raised for "DataContext" when the channel changes.
            Binding _binding = new Binding();
            _binding.Source = vm;
            _binding.Path = new PropertyPath("DataContext");
            this.SetBinding(DataContextProperty, _binding);


            InitializeComponent();

            // The key handler is attached on Loaded and removed on Unloaded, so repeated loads do
            // not stack handlers.
            this.Loaded += ToolCompensationsView_Loaded;
            this.Unloaded += ToolCompensationsView_Unloaded;
        }

        private void DataGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            InnerToolCompensationsViewModel.Instance.CurrentItem = this.toolCompensation.CurrentItem as ToolCompenstionEntity;
        }

        void ToolCompensationsView_Loaded(object sender, RoutedEventArgs e)
        {
            this.toolCompensation.PreviewKeyDown += ToolCompensation_PreviewKeyDown;
        }

        void ToolCompensationsView_Unloaded(object sender, RoutedEventArgs e)
        {
            this.toolCompensation.PreviewKeyDown -= ToolCompensation_PreviewKeyDown;
        }


        private void ToolCompensation_PreviewKeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                if (e.Key == Key.Return || e.Key == Key.Return)
                {
                    // With no current item, a row that is not generated, or a row already in edit
                    // mode, the key is left to the grid. Otherwise editing starts, and the key is
                    // marked handled so the grid does not act on it further.
                    object item = toolCompensation.CurrentCell.Item;
                    if (item == null)
                    {
                        return;
                    }
                    DataGridRow dr = toolCompensation.ItemContainerGenerator.ContainerFromItem(item) as DataGridRow;
                    if (dr == null || dr.IsEditing)
                    {
                        return;
                    }
                    toolCompensation.BeginEdit();
                    e.Handled = true;
                }
            }
            catch
            { }
        }

        //编辑时选中输入框全部内容，并且设置输入框为活动元素
        private void EditTextBoxLoaded(object sender, RoutedEventArgs e)
        {

            // Focusing and selecting all text lets typing replace the old value at once; hidden
            // boxes are skipped.
            if ((sender as TextBox).IsVisible)
            {
                (sender as TextBox).Focus();
                (sender as TextBox).SelectAll();
            }
        }
    }
}
