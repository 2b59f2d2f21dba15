// Stand-in for SharpDevelop's AvalonEdit add-in: a text view content (load/save of the file's text in its encoding)
// and the CodeEditor it shows. The editor keeps the text and selection; it draws nothing.
using System;
using System.IO;
using System.Text;
using System.Windows.Controls;
using ICSharpCode.NRefactory.Editor;
using ICSharpCode.SharpDevelop.Editor;
using ICSharpCode.SharpDevelop.Workbench;

namespace ICSharpCode.AvalonEdit.AddIn
{
	public class CodeEditor : UserControl, ITextEditor
	{
		readonly StringBuilderDocument document = new StringBuilderDocument();
		int selectionStart, selectionLength;

		public IDocument Document { get { return document; } }
		public Encoding Encoding { get; set; } = new UTF8Encoding(false);
		public string FileName { get; set; }

		public string SelectedText { get { return document.GetText(selectionStart, selectionLength); } }
		public int SelectionStart { get { return selectionStart; } }
		public int SelectionLength { get { return selectionLength; } }

		public void Select(int start, int length)
		{
			selectionStart = Math.Max(0, Math.Min(start, document.TextLength));
			selectionLength = Math.Max(0, Math.Min(length, document.TextLength - selectionStart));
		}

		/// <summary>Puts the caret at the start of the (1-based) line.</summary>
		public void JumpTo(int line, int column)
		{
			string text = document.Text;
			int offset = 0;
			for (int l = 1; l < line && offset >= 0; l++) {
				offset = text.IndexOf('\n', offset);
				if (offset >= 0)
					offset++;
			}
			Select(offset < 0 ? text.Length : offset + Math.Max(0, column - 1), 0);
		}

		public object GetService(Type serviceType)
		{
			return serviceType.IsInstanceOfType(this) ? this : null;
		}
	}

	public class AvalonEditViewContent : AbstractViewContent
	{
		readonly CodeEditor codeEditor = new CodeEditor();
		readonly Encoding fixedEncodingForLoading;

		public AvalonEditViewContent(OpenedFile file, Encoding fixedEncodingForLoading = null) : base(file)
		{
			this.fixedEncodingForLoading = fixedEncodingForLoading;
			codeEditor.FileName = file == null ? null : (string)file.FileName;
			if (file != null && File.Exists(file.FileName))
				using (Stream s = File.OpenRead(file.FileName))
					Load(file, s);
		}

		public override object Control { get { return codeEditor; } }

		public override void Load(OpenedFile file, Stream stream)
		{
			using (var reader = new StreamReader(stream, fixedEncodingForLoading ?? Encoding.UTF8, fixedEncodingForLoading == null)) {
				codeEditor.Document.Text = reader.ReadToEnd();
				codeEditor.Encoding = reader.CurrentEncoding;
			}
		}

		public override void Save(OpenedFile file, Stream stream)
		{
			// GetBytes emits no byte-order mark, so a file loaded with one is written back without
			// it, while SharpDevelop's editor writes the encoding's preamble.
			byte[] bytes = codeEditor.Encoding.GetBytes(codeEditor.Document.Text);
			stream.Write(bytes, 0, bytes.Length);
		}

		public override object GetService(Type serviceType)
		{
			return base.GetService(serviceType) ?? codeEditor.GetService(serviceType);
		}
	}
}
