/*
 * Code-behind for a user control where the user picks a log file, a date range and name and
 * description filters. It shows the matching parameter changes from LogSqlService in a grid. The
 * query runs once on construction and again on the query button or the Enter key.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// ParamChangeLog.xaml 的交互逻辑
    /// </summary>
    public partial class ParamChangeLog : UserControl
    {
        private LogSqlService logSqlService = null;
        

        public ParamChangeLog()
        {
            InitializeComponent();

            if(logSqlService == null)
            {
                logSqlService = new LogSqlService();
            }
            
            // A new LogSqlService has an empty currentStr, so the box starts with the default log
            // path. Both dates default to today, and a first query runs at once.
            txtSourceName.Text = string.IsNullOrEmpty(logSqlService.currentStr) ? logSqlService.DbConnStr : logSqlService.currentStr;
            dtStart.SelectedDate = DateTime.Now;
            dtEnd.SelectedDate = DateTime.Now;
            btnQuery_Click(null,null);
        }

        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            // A missing file only logs a warning and leaves the grid as it was.
            if(!System.IO.File.Exists(txtSourceName.Text))
            {
                Log.Warning(Localizer.LS("Wood.UI.Controls.ParamChangeLog.SelectSourceError", "数据源文件不存在！请重新选择！"), null);
                return;
            }

            // Storing the path in currentStr makes LogSqlService open this file instead of its
            // default.
            logSqlService.currentStr = txtSourceName.Text;

            // A cleared date picker becomes MinValue or MaxValue, which Load treats as no bound.
            DateTime start = dtStart.SelectedDate ?? DateTime.MinValue;
            DateTime end = dtEnd.SelectedDate??DateTime.MaxValue;

            List<ParamChangeLogModel> paramChangeLogModelList = logSqlService.Load(txtName.Text.Trim(), txtDesc.Text.Trim(), start, end);
            dataGridPage.ItemsSource = paramChangeLogModelList;
        }

        private void GroupBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                btnQuery_Click(sender, e);
            }
        }

        private void txtSourceName_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            string datDefault = @"D:\Bravevia\MelroRix\OEMConfig";
            string datDefault1 = @"D:\Bravevia\MelroRix\ActiveConfig";
            // The dialog starts in the first fixed folder when it exists and in the second
            // otherwise, and cancelling keeps the current path.
            var initialDir = System.IO.Directory.Exists(datDefault) ? datDefault : datDefault1;
            var openFileDialog = new Microsoft.Win32.OpenFileDialog
            {
                InitialDirectory = initialDir,
                Filter = "(*.log;*.datsav)|*.log;*.datsav",
            };

            if (openFileDialog.ShowDialog() != true) return;

            txtSourceName.Text = openFileDialog.FileName;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Resets the path box to the default log file without running a query.
            txtSourceName.Text = logSqlService.DbConnStr;
        }

        

    }
}
