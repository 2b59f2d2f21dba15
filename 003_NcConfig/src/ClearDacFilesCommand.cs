using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
        private readonly List<DacFileType> clearTypes = new List<DacFileType>();

        /// <summary>Clears only generated files of the added types (a name part such as "x.hmi.dac"); none added: all.</summary>
        public void AddClearType(DacFileType type)
        {
            clearTypes.Add(type);
        }

        public override void Run()
        {
            string dac = Phoenix.Instance?.DAC;
            if (string.IsNullOrEmpty(dac) || !Directory.Exists(dac))
                return;
            foreach (string file in Directory.GetFiles(dac, "*", SearchOption.AllDirectories))
            {
                if (clearTypes.Count > 0 && !Path.GetFileName(file).Split('.').Skip(1).Any(p => clearTypes.Any(t => string.Equals(p, t.ToString(), StringComparison.OrdinalIgnoreCase))))
                    continue;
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

    /// <summary>Kinds of generated files in the _DAC folder (HMI, G tags, G variables, nominal data).</summary>
    public enum DacFileType
    {
        hmi,
        gtag,
        gvar,
        nom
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
