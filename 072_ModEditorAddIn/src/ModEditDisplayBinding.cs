/*
 * Opens files in a graphical mod editor when possible and in a text editor otherwise. It accepts
 * every file, prefers itself for the .mod extension, and reports a fixed low score for content
 * detection. CreateContentForFile builds a ModViewModel. If that model reports GUI support, the
 * graphical view receives it; if it does not, or construction throws, the plain code view is used.
 */
using System;
using System.IO;
using ICSharpCode.AvalonEdit.AddIn;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;
using NcConfig;

namespace ModEditor.AddIn
{
    /// <summary>
    /// 自定义窗口布局
    /// </summary>
    public class ModEditDisplayBinding : IDisplayBinding
    {
        private const string MOD_EXTENSION = ".mod";

        public bool CanCreateContentForFile(FileName fileName)
        {
            return true;
        }

        public bool IsPreferredBindingForFile(FileName fileName)
        {
            // The comparison ignores case, so a file ending in .MOD also matches.
            return Path.GetExtension(fileName).Equals(MOD_EXTENSION, StringComparison.OrdinalIgnoreCase);
        }

        public double AutoDetectFileContent(FileName fileName, Stream fileContent, string detectedMimeType)
        {
            return 0.1;
        }

        public IViewContent CreateContentForFile(OpenedFile file)
        {
            var viewModel = this.InitModViewModel(file.FileName);

            if (viewModel != null)
            {
                return new ModGraphicalEditViewContent(file)
                {
                    ViewModel = viewModel
                };
            }

            return new ModEditViewContent(file);
        }

        internal ModViewModel InitModViewModel(string file)
        {
            try
            {
                var viewModel = new ModViewModel(file);
                if (viewModel.IsSupportGUI)
                {
                    return viewModel;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                // The exception is logged to the build message category and not rethrown, so a
                // file that cannot be modeled still opens as text.
                NcConfigExtensions.AppendException(TaskService.BuildMessageViewCategory, e);
                return null;
            }            
        }
    }
}
