/*
 * Encrypts one file by running an external tool found next to the application, and exposes the
 * source path, target folder and a status message as bindable properties. A caller sets
 * SourceFileName and TargetPath, then calls EncryptionFile. EncryptionFile checks the inputs, asks
 * before overwriting, runs the tool and waits for it to finish, then reports the result through
 * ExecutiveInfo. Each property setter raises PropertyChanged so a bound view refreshes. One shared
 * instance is reached through Instance.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Controls;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.Core;

namespace EncryptionConfig
{
    internal class EncryptionViewModel : INotifyPropertyChanged
    {
        #region Singleton
        /// <summary>
        /// Created lazily on the first read of Instance and reused on every later read.
        /// </summary>
        private static EncryptionViewModel instance;

        public static EncryptionViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EncryptionViewModel();
                    return instance;
                }
                else
                    return instance;
            }
        }
        #endregion

        #region 属性
        private string sourceFileName;
        private string targetPath;
        private string executiveInfo;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each setter raises PropertyChanged with its own property name, even when the new value
        /// equals the old one.
        /// </summary>
        public string SourceFileName
        {
            get { return sourceFileName; }
            set
            {
                sourceFileName = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("SourceFileName"));
            }
        }

        public string TargetPath
        {
            get { return targetPath; }
            set
            {
                targetPath = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("TargetPath"));
            }
        }

        /// <summary>
        /// Holds the last status or error text; EncryptionFile sets it on every exit except when
        /// the user declines to overwrite.
        /// </summary>
        public string ExecutiveInfo
        {
            get { return executiveInfo; }
            set
            {
                executiveInfo = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("ExecutiveInfo"));
            }
        }
        #endregion

        public void EncryptionFile()
        {
            try
            {
                // The target keeps the source's file name: a source of C:\in\a.bin with a
                // TargetPath of D:\out gives D:\out\a.bin.
                string fileName = Path.GetFileName(SourceFileName);
                string targetFile = Path.Combine(TargetPath, fileName);
                // The tool is looked up in the application's base directory, not the current
                // working directory.
                string encryptTool = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"zuac.exe");
                // Checks run in order (source file, target folder, tool); the first failure sets
                // its message and stops.
                if (!File.Exists(SourceFileName))
                {
                    ExecutiveInfo = ResourceService.GetString("NcConfigAddins.Encryption.SourceFileNotExist");
                    return;
                }
                if (!Directory.Exists(TargetPath))
                {
                    ExecutiveInfo = ResourceService.GetString("NcConfigAddins.Encryption.TargetPathNotExist");
                    return;
                }
                if (!File.Exists(encryptTool))
                {
                    ExecutiveInfo = ResourceService.GetString("NcConfigAddins.Encryption.ToolNotExist");
                    return;
                }
                if (File.Exists(targetFile))
                {
                    // Any answer other than Yes returns with ExecutiveInfo left unchanged.
                    if (MessageBox.Show(ResourceService.GetString("NcConfigAddins.Encryption.FileDuplication"), ResourceService.GetString("NcConfigAddins.Encryption.Promt"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                        return;
                }
                Process newProcess = new Process();
                newProcess.StartInfo.FileName = encryptTool;
                // Both paths are quoted so spaces survive, giving for example -o "D:\out\a.bin"
                // "C:\in\a.bin".
                newProcess.StartInfo.Arguments = "-o " + "\"" + targetFile + "\"" + " " + "\"" + SourceFileName + "\"";
                newProcess.StartInfo.CreateNoWindow = true;
                // UseShellExecute must be false for CreateNoWindow to apply, so the tool runs
                // without a console window.
                newProcess.StartInfo.UseShellExecute = false;
                newProcess.Start();
                // Blocks the calling thread until the tool ends; ExitCode can only be read after
                // exit.
                newProcess.WaitForExit();
                if (newProcess.ExitCode != 0)
                {
                    ExecutiveInfo = Path.GetFileName(encryptTool) + " exit code: " + newProcess.ExitCode;
                    return;
                }
            }
            catch(Exception ex)
            {
                // Any exception is reported as its message, including one from Path.Combine when
                // TargetPath is null.
                ExecutiveInfo = ex.Message;
                return;
            }
            // Reached only when the tool exits with code 0.
            ExecutiveInfo = ResourceService.GetString("NcConfigAddins.Encryption.Succeed");
        }

        
    }
}
