/*
 * A menu command that brings the program pad to the front. It walks the whole workbench pad
 * collection and calls BringPadToFront on each entry whose Class is "NcTune.ProcessProgramPad". If
 * no pad is registered under that class, it does nothing.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Editor;
using ICSharpCode.SharpDevelop.Project;
using ICSharpCode.SharpDevelop.Gui;


namespace NcTune
{
   public class ProcessProgramMenuItem : AbstractMenuCommand
   {
       public override void Run()
       {
            for (int i = 0; i < SD.Workbench.PadContentCollection.Count; i++)
            {
                if (SD.Workbench.PadContentCollection[i].Class == "NcTune.ProcessProgramPad")
                {
                    SD.Workbench.PadContentCollection[i].BringPadToFront();
                }
            }
        }
   }
}
