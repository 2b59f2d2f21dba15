/*
 * Text editor view for mod files. On save it writes the document text in the editor's encoding,
 * then transfers the file through the TOC service, updates the localized tooltip and runs the DAC
 * cleanup command.
 */
using System.IO;
using System.Text;
using ICSharpCode.AvalonEdit.AddIn;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;
using NcConfig;
using NcConfig.ConfigHelper.Toc;
using NcConfig.Controls;

namespace ModEditor.AddIn
{
    /// <summary>
    /// 自定义代码编辑器
    /// </summary>
    public class ModEditViewContent : AvalonEditViewContent
    {
        public ModEditViewContent(OpenedFile file, Encoding fixedEncodingForLoading = null)
            : base(file, fixedEncodingForLoading)
        {

        }

        public override void Save(OpenedFile file, Stream stream)
        {
            string oldName = file.FileName.ToString();

            // Assumes Control is a CodeEditor; otherwise editor is null and the next line throws.
            var editor = this.Control as CodeEditor;
            var content = editor.Document.Text;

            using (var ms = new MemoryStream(editor.Encoding.GetBytes(content)))
            {
                ms.WriteTo(stream);
            }

            TocService.Instance.TransferFile(file);

            this.SetLocalizedInfoTip(file.FileName);

            new ClearDacFilesWithTipsCommand().Run();

            // oldName is captured before the follow-up steps. If the file name differs afterwards,
            // the solution is regenerated and the TOC views are checked again.
            if (string.Compare(oldName, file.FileName.ToString()) != 0)
            {
                SD.GetService<ISolutionService>().GeneralSolution();
                TocService.Instance.CheckViewContent();
            } 
        }
                
    }
}
