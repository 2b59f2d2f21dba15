/*
 * Menu command that opens the system examination view (a SystemExamination hosted in a BaseWindow)
 * as a modal dialog owned by the application's main window. It keeps that window in a static field
 * until the window closes, so CloseDiagnosis or the Close setter can shut it from elsewhere.
 */
using System;
using ICSharpCode.Core;
using System.IO;
using System.Windows;
using System.Windows.Threading;


namespace Diagnosis.AddIn
{
    /// <summary>
    /// 系统体检自动化工具
    /// </summary>
    public class DiagnosisMenuCommand : AbstractMenuCommand, IDisposable
    {
        /// <summary>
        /// Set each time the dialog opens and reset to null by its Closed handler.
        /// </summary>
        internal static BaseWindow helpSystem = null;
        private static string diagnosisDirPath = string.Empty;
        public static string DiagnosisDirPath
        {
            get
            {
                if (string.IsNullOrWhiteSpace(diagnosisDirPath))
                {
                    // Resolved once under the application base directory, created if missing, then
                    // cached.
                    diagnosisDirPath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "_Diagnosis\\"));
                    if (!Directory.Exists(diagnosisDirPath))
                    {
                        Directory.CreateDirectory(diagnosisDirPath);
                    }
                }
                return diagnosisDirPath;
            }
        }

        public override bool IsEnabled { get; set; } = true;

        public override void Run()
        {
            this.ShowHelpSystem();
        }

        public void ShowHelpSystem()
        {
            helpSystem = new BaseWindow(new SystemExamination(), ResourceService.GetString("NcConfig.HealthAnalyze")) { Owner = Application.Current.MainWindow };
            helpSystem.Closed += (sender, e) => helpSystem = null;

            // ShowDialog blocks until the window is closed.
            helpSystem.ShowDialog();
        }

        public void CloseDiagnosis()
        {
            // Dispatcher.Invoke runs Close on the window's own UI thread, so this can be called
            // from another thread.
            helpSystem.Dispatcher.Invoke((Action) helpSystem.Close);
        }

        public bool Close
        {
            set
            {
                // Assigning false does nothing; only true closes the dialog.
                if (!value)
                    return;
                CloseDiagnosis();
            }
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
