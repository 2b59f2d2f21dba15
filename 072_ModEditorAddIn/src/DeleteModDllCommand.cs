/*
 * Deletes Mods.dll and then ModsZ.dll from the folder given by Phoenix.Instance.DAC. Each file
 * gets its own try block: a missing file is skipped, and any failure is rethrown with a localized
 * message that names the path. Because of this, a failure on Mods.dll leaves ModsZ.dll untouched.
 */
using System;
using System.IO;
using ICSharpCode.Core;
using NcConfig;

namespace ModEditor.AddIn
{
    public class DeleteModDllCommand : AbstractCommand
    {
        public override void Run()
        {
            var modsPath = Path.Combine(Phoenix.Instance.DAC, "Mods.dll");
            var modszPath = Path.Combine(Phoenix.Instance.DAC, "ModsZ.dll");

            try
            {
                if (File.Exists(modsPath))
                {
                    // Resetting the attributes to Normal clears read-only, which would otherwise
                    // make File.Delete fail.
                    File.SetAttributes(modsPath, FileAttributes.Normal);
                    File.Delete(modsPath);
                }
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(ResourceService.GetString("NcConfig.ModEditor.FailedToDeleteFile"), modsPath, e.Message));
            }

            try
            {
                if (File.Exists(modszPath))
                {
                    File.SetAttributes(modszPath, FileAttributes.Normal);
                    File.Delete(modszPath);
                }
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(ResourceService.GetString("NcConfig.ModEditor.FailedToDeleteFile"), modszPath, e.Message));
            }

        }
    }
}
