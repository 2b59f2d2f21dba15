/*
 * Keeps the log file path shared by the settings dialog and the log viewers in one static field,
 * seeded once from ConfigHelper.LogFilePath. The instance LogFilePath, changed by picking a .log
 * file, writes that shared field, and the static LogFilePathProperty getter reads it. Assigning
 * any value to LogFilePathProperty stores nothing; it only raises the static LogFilePathChanged
 * event with null sender and arguments. LogViewModel instances answer that event by re-reading the
 * path and reloading.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Log.AddIn.Helper;
using Microsoft.Win32;
using System;
using System.Windows.Input;

namespace Log.AddIn.ViewModel
{
    public class SettingWindowViewModel : ViewModelBase
    {
        public static string LogFilePathProperty
        {
            get { return logFilePath; }
            set
            {
                LogFilePathChanged?.Invoke(null, null); ;
            }
        }

        public string LogFilePath
        {
            get { return logFilePath; }
            set { logFilePath = value; RaisePropertyChanged(() => this.LogFilePath); }
        }

        /// <summary>
        /// Static initializer that reads ConfigHelper.LogFilePath once, when this type initializes.
        /// </summary>
        static string logFilePath = ConfigHelper.LogFilePath;
        public static event EventHandler LogFilePathChanged;

        public SettingWindowViewModel()
        {

        }

        private ICommand selectLogFileCommand;

        public ICommand SelectLogFileCommand
        {
            get { return selectLogFileCommand ?? (selectLogFileCommand = new RelayCommand(SelectLogFile)); }
            set { selectLogFileCommand = value; }
        }

        private void SelectLogFile()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // The dialog opens in the folder of the current path.
            openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(LogFilePath); ;
            openFileDialog.Filter = "Text documents (.log)|*.log";
            Nullable<bool> result = openFileDialog.ShowDialog();
            // ShowDialog returns a nullable bool. Only true, meaning a file was chosen, updates
            // the path; cancelling leaves it unchanged.
            if (result == true)
            {
                LogFilePath = openFileDialog.FileName;
                RaisePropertyChanged("LogFilePath");
            }
        }
    }
}
