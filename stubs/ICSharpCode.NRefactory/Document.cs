// Stand-in for NRefactory's ICSharpCode.NRefactory.Editor document: a text held in a StringBuilder.
using System;
using System.Text;

namespace ICSharpCode.NRefactory.Editor
{
	public interface IDocument
	{
		string Text { get; set; }
		int TextLength { get; }
		char GetCharAt(int offset);
		string GetText(int offset, int length);
		event EventHandler TextChanged;
	}

	public class StringBuilderDocument : IDocument
	{
		readonly StringBuilder b = new StringBuilder();

		public StringBuilderDocument() { }

		public StringBuilderDocument(string text)
		{
			b.Append(text);
		}

		public string Text
		{
			get { return b.ToString(); }
			set
			{
				b.Clear().Append(value);
				// TextChanged fires here with EventArgs.Empty, even when the text is unchanged;
				// NRefactory's documents raise it with TextChangeEventArgs describing the change.
				TextChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public int TextLength { get { return b.Length; } }
		public char GetCharAt(int offset) { return b[offset]; }
		public string GetText(int offset, int length) { return b.ToString(offset, length); }
		public event EventHandler TextChanged;
	}
}
