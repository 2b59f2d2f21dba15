/*
 * A WPF window for managing configurations, whose handlers read the selection from configDataGrid
 * and pass it to the view model obtained from ConfigManagementViewModel.Instance. The same object
 * serves as the DataContext, so bindings and handlers act on one shared state. Enabling a
 * configuration asks for confirmation before switching, and then closes the window. Sorting by
 * name is routed to the view model.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace NcConfig
{
    /// <summary>
    /// Interaction logic for ConfigManagement.xaml
    /// </summary>
    public partial class ConfigManagementView : Window
    {
        /// <summary>
        /// Set once in the constructor and also used as the DataContext.
        /// </summary>
        private ConfigManagementViewModel viewModel;
        public ConfigManagementView()
        {
            InitializeComponent();
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            // Hooked on the window itself, so Escape closes it whichever control has focus.
            this.KeyDown += new KeyEventHandler(ModifyPrice_KeyDown);
            viewModel = ConfigManagementViewModel.Instance;
            this.DataContext = viewModel;
        }

        /// <summary>
        /// 删除当前选中的配置
        /// </summary>
        private void DeleteClick(object sender, RoutedEventArgs e)
        {
            List<ConfigInfo> list = new List<ConfigInfo>();

            // SelectedItems can hold several rows, and each one is cast to ConfigInfo. With no
            // selection, an empty list is passed on.
            foreach (var item in configDataGrid.SelectedItems)
            {
                list.Add((ConfigInfo)item);
            }

            viewModel.DeleteConfig(list);
        }

        /// <summary>
        /// 重命名当前选中的配置
        /// </summary>
        private void RenameClick(object sender, RoutedEventArgs e)
        {
            ConfigInfo configinfo = (ConfigInfo)this.configDataGrid.SelectedItem;
            viewModel.RenameConfig(configinfo);
        }

        /// <summary>
        /// 添加一个新配置
        /// </summary>
        private void AddClick(object sender, RoutedEventArgs e)
        {
            viewModel.CreatConfig();
        }

        /// <summary>
        /// 启用当前选中的配置
        /// </summary>
        private void EnableClick(object sender, RoutedEventArgs e)
        {
            ConfigInfo configinfo = (ConfigInfo)this.configDataGrid.SelectedItem;
            // The configuration name fills the placeholder of the localized prompt text.
            if (MessageBox.Show(String.Format(ICSharpCode.Core.ResourceService.GetString("NcConfigAddins.ConfigManagement.EnableClick"), configinfo.ConfigName),
                                ICSharpCode.Core.ResourceService.GetString("NcConfigAddins.ConfigManagement.ConfigSwitch"),
                                MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                viewModel.SwitchConfig(configinfo);
                // Closing happens only after a Yes answer and the switch.
                this.Close();
            }
        }

        /// <summary>
        /// 导入一个配置
        /// </summary>
        private void ImportClick(object sender, RoutedEventArgs e)
        {
            viewModel.ConfigImport();
        }

        /// <summary>
        /// 导出当前选中的配置
        /// </summary>
        private void ExportClick(object sender, RoutedEventArgs e)
        {
            viewModel.ConfigExport();
        }

        private void ModifyPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                this.Close();
        }

        private void configDataGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            // Only the ConfigName column gets custom sorting. Other columns keep Handled false, so
            // the DataGrid sorts them itself.
            if (e.Column.SortMemberPath == "ConfigName")
            {
                viewModel.SortListByName();
                // Marking the event handled stops the DataGrid's built-in sort from overriding the
                // view model's ordering.
                e.Handled = true;
            }
            
        }
    }
}
