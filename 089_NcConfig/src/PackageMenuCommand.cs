/*
 * Finds and launches a diagnosis pack program from a menu. Relative paths from add-in tree entries
 * are resolved against this assembly's folder, and the first existing file starts, passing an
 * English locale unless the UI language is "zh".
 */
using System;
using System.Linq;
using System.Text;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.SharpDevelop.Project;
using ICSharpCode.SharpDevelop;
using System.IO;
using System.Windows;

namespace NcConfig
{
    public class PackageMenuCommand : ICSharpCode.Core.AbstractMenuCommand
    {
        public override void Run()
        {
            string diagnosisPackPath = string.Empty;

            // Despite its name, this holds the assembly's file path, and the next try block strips
            // the file name from it.
            String executableDir = System.Reflection.Assembly.GetAssembly(typeof(PackageMenuCommand))?.Location;
            // Any exception here, such as a null location reaching Path.Combine, is swallowed and
            // leaves the path empty, so the check below reports it.
            try
            {
                var dir = System.IO.Path.GetDirectoryName(executableDir);
                // Entries keep add-in tree order, so the first listed existing file wins.
                var packPaths = ICSharpCode.Core.AddInTree.BuildItems<string>("/NcConfig/MainMenu/System/DiagnosisPack", "PackagePath", false);

                if (packPaths == null || packPaths.Count <= 0)
                {
                    MessageBox.Show(ICSharpCode.Core.ResourceService.GetString("NcConfig.DiagnosisPackNotFound"));
                    return;                    
                }

                foreach (var packPath in packPaths)
                {
                    string path = System.IO.Path.Combine(dir, packPath);
                    if (File.Exists(path))
                    {
                        diagnosisPackPath = path;
                        break;
                    }                    
                }

                
            }
            catch (Exception)
            {
            }

            if (string.IsNullOrEmpty(diagnosisPackPath) || !File.Exists(diagnosisPackPath))
            {
                MessageBox.Show(ICSharpCode.Core.ResourceService.GetString("NcConfig.DiagnosisPackNotFound"));
                return;
            }

            var process = new System.Diagnostics.Process();
            process.StartInfo = new System.Diagnostics.ProcessStartInfo(diagnosisPackPath);
            // Only "zh", ignoring case, skips the argument; "zh-CN" still gets "-l en-US".
            if (!SD.ResourceService.Language.Equals("zh", StringComparison.OrdinalIgnoreCase))
            {
                process.StartInfo.Arguments = "-l en-US";
            }
            process.Start();
        }

        public override bool IsEnabled { get; set; } = true;
    }
}
