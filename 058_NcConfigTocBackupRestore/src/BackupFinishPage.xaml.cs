/*
 * Final page of a successful backup. On entry it locks the wizard so only Finish stays usable. It
 * then shows the backup's record lines from the model in a text box. Pressing Finish opens Windows
 * Explorer at the folder that holds the backup file. The page works on the BackupViewModel
 * singleton it captures at construction, so that view model must already be set up for the current
 * backup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using ICSharpCode.Core;
using System.IO;
using System.Diagnostics;
using System.Windows;
using System.Text;

namespace NcConfig.TocBackupRestore
{
    /// <summary>
    /// BackupFinishPage.xaml 的交互逻辑
    /// </summary>
    public partial class BackupFinishPage : WizardPage
    {
        private BackupViewModel viewModel = BackupViewModel.Instance;
        public BackupFinishPage()
        {
            this.DataContext = BackupViewModel.Instance;
            InitializeComponent();
        }

        /// <summary>
        /// Opens the folder of BackupFileFullName, not BackupDirectory, by passing that folder's
        /// path as the argument to explorer.exe through the shell.
        /// </summary>
        private void OpenBackupDirectory(object sender, RoutedEventArgs e)
        {
            Process p = new Process();
            FileInfo file = new FileInfo(viewModel.BackupFileFullName);
            file.Refresh();
            var psi = new ProcessStartInfo("explorer.exe", file.DirectoryName);
            psi.UseShellExecute = true;
            psi.RedirectStandardOutput = false;
            psi.CreateNoWindow = false;
            p.StartInfo = psi;
            p.Start();
        }

        /// <summary>
        /// Disables Back, Next and Cancel and enables Finish, so the user can only close the wizard
        /// from here. Records are joined with AppendLine, so ["a","b"] becomes "a", a newline, "b"
        /// and a trailing newline. The text box is set through Dispatcher.InvokeAsync, so the
        /// assignment is queued on the UI thread rather than done inline.
        /// </summary>
        public override void Enter()
        {
            base.Enter();
            TocBackupRestoreWizard.Instance.LastPageEnabled = false;
            TocBackupRestoreWizard.Instance.NextPageEnabled = false;
            TocBackupRestoreWizard.Instance.FinishButtonEnabled = true;
            TocBackupRestoreWizard.Instance.CancelButtonEnabled = false;
            List<string>.Enumerator iter = viewModel.Model.Records.GetEnumerator();
            StringBuilder record = new StringBuilder();
            while (iter.MoveNext())
            {
                record.AppendLine(iter.Current);
            }
            string tmp = record.ToString();
            this.Dispatcher.InvokeAsync(new Action(() => {
                RecordTextBox.Text = tmp;
            }));
        }

        /// <summary>
        /// Explorer is opened only when BackupDirectory still exists; otherwise Finish does nothing
        /// on this page.
        /// </summary>
        public override void ExecuteFinishCommand(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (Directory.Exists(viewModel.BackupDirectory))
            {
                OpenBackupDirectory(sender, e);
            }
        }
    }
}
