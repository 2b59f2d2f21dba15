using System;
using System.IO;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;

namespace NcConfig
{
    /// <summary>
    /// Deletes the files generated into the active configuration's _DAC folder (compiled Mods.dll, ModsZ.dll,
    /// parse caches), so the main program builds them again from the changed configuration. A file in use is
    /// reported to the output pad and left.
    /// </summary>
    public class ClearDacFilesCommand : AbstractCommand
    {
        public override void Run()
        {
            string dac = Phoenix.Instance?.DAC;
            if (string.IsNullOrEmpty(dac) || !Directory.Exists(dac))
                return;
            foreach (string file in Directory.GetFiles(dac, "*", SearchOption.AllDirectories))
            {
                try
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    TaskService.BuildMessageViewCategory.AppendLine(ex.Message);
                }
            }
        }
    }

    /// <summary>ClearDacFilesCommand that also tells the user, in the output pad, that the generated files were cleared.</summary>
    public class ClearDacFilesWithTipsCommand : ClearDacFilesCommand
    {
        public override void Run()
        {
            base.Run();
            TaskService.BuildMessageViewCategory.AppendLine(ResourceService.GetString("NcConfig.ClearDacFilesTips"));
        }
    }
}
