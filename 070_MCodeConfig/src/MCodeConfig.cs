/*
 * Adds an M-code configuration editor to the SharpDevelop workbench. A menu command reuses an open
 * MCodeView tab or opens a new one. The view builds its control lazily and forwards save and dirty
 * state to the shared MCodeViewModel instance. An ANTLR error listener writes syntax errors to the
 * build message category.
 */
using System;
using System.Linq;

using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;

using System.IO;
using System.Text;
using Antlr4.Runtime;
using System.Windows;
using NcConfig.Controls;

namespace MCodeConfig
{
    public class CodeErrorListener : BaseErrorListener, IAntlrErrorListener<int>
    {
        /// <summary>
        /// Lexer overload, whose offending symbol is an int; it writes the same message text as the
        /// token overload but leaves pads untouched.
        /// </summary>
        public void SyntaxError(TextWriter output, IRecognizer recognizer, int offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e)
        {
            TaskService.BuildMessageViewCategory.AppendLine(string.Format("Error:\r\n   {0}: line {1}/ column {2} {3}", e, line, charPositionInLine, msg));
        }

        public override void SyntaxError(TextWriter output, IRecognizer recognizer, IToken offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e)
        {
            // Finds the compiler message pad by matching its class name, so the error is visible
            // when appended.
            foreach (PadDescriptor p in SD.Workbench.PadContentCollection)
            {
                if (p.Class == typeof(ICSharpCode.SharpDevelop.Gui.CompilerMessageView).FullName)
                {
                    p.BringPadToFront();
                }
            }
            TaskService.BuildMessageViewCategory.AppendLine(string.Format("Error:\r\n   {0}: line {1}/ column {2} {3}", e, line, charPositionInLine, msg));
        }
    }


    public class MCodeViewContent : ICSharpCode.AvalonEdit.AddIn.AvalonEditViewContent
    {
        public MCodeViewContent(OpenedFile file, Encoding fixedEncodingForLoading = null) : base(file, fixedEncodingForLoading)
        {
        }

        /// <summary>
        /// Reporting never dirty keeps the workbench from asking to save this editor content.
        /// </summary>
        public override bool IsDirty
        {
            get { return false; }
        }
    }


    public class MCodeView : AbstractViewContentWithoutFile
    {
        MCodeViewModel viewModel;
        Object control;
        /// <summary>
        /// Created on first access and cached, so one control serves the view for its lifetime.
        /// </summary>
        public override object Control => control ?? (control = new MCodeConfigControl());

        public MCodeView()
        {
            this.SetLocalizedTitle("${res:NcConfigAddins.MCodeConfig.Set}");
            viewModel = MCodeViewModel.Instance;
            // Forwards the model's modified changes so the workbench rereads IsDirty below.
            viewModel.IsModifiedChanged += (b, e) => RaiseIsDirtyChanged();
        }

        public override void Load()
        {

        }

        public override void Save()
        {
            viewModel.Save();
        }

        public override void Dispose()
        {
            (control as MCodeConfigControl).ClearSource();
            base.Dispose();
        }

        public override bool IsDirty => viewModel.IsModified;
    }

    public class MCodeCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            // Iterates over a snapshot, and the return keeps a single MCodeView open by selecting
            // an existing one.
            foreach (IViewContent window in SD.Workbench.ViewContentCollection.ToArray())
            {
                if (window is MCodeView)
                {
                    window.WorkbenchWindow.SelectWindow();
                    return;
                }
            }
            SD.Workbench.ShowView(new MCodeView());
        }
    }

    public class MCodeInitCommand : SimpleCommand
    {
        public override void Execute(object parameter)
        {
            // Execution consists solely of reading the shared instance, so its getter runs here.
            var vm = MCodeViewModel.Instance;
        }
    }

}
