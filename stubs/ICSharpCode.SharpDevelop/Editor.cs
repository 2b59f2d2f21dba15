// Stand-in for SharpDevelop's editor services (ITextEditor, DocumentUtilities) and bookmarks.
using System;
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.NRefactory.Editor;

namespace ICSharpCode.SharpDevelop.Editor
{
	public interface ITextEditor : IServiceProvider
	{
		IDocument Document { get; }
		string SelectedText { get; }
		int SelectionStart { get; }
		int SelectionLength { get; }
		void Select(int selectionStart, int selectionLength);
		void JumpTo(int line, int column);
	}

	public static class DocumentUtilities
	{
		/// <summary>The identifier (letters, digits, '_') around the offset, or an empty string.</summary>
		public static string GetWordAt(IDocument document, int offset)
		{
			string text = document.Text;
			if (offset < 0 || offset > text.Length)
				return string.Empty;
			int start = offset, end = offset;
			while (start > 0 && IsWordPart(text[start - 1]))
				start--;
			while (end < text.Length && IsWordPart(text[end]))
				end++;
			return text.Substring(start, end - start);
		}

		static bool IsWordPart(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_';
		}
	}
}

namespace ICSharpCode.SharpDevelop.Editor.Bookmarks
{
	public class SDBookmark
	{
		public SDBookmark(string fileName, int lineNumber)
		{
			FileName = fileName;
			LineNumber = lineNumber;
		}

		public string FileName { get; set; }
		public int LineNumber { get; set; }
	}

	public class BreakpointBookmark : SDBookmark
	{
		public BreakpointBookmark(string fileName, int lineNumber) : base(fileName, lineNumber)
		{
			IsEnabled = true;
		}

		public bool IsEnabled { get; set; }
	}

	/// <summary>The marker of the line where a debugger stopped.</summary>
	public class CurrentLineBookmark : SDBookmark
	{
		public CurrentLineBookmark(string fileName, int lineNumber) : base(fileName, lineNumber) { }
	}

	public interface IBookmarkManager
	{
		IReadOnlyCollection<SDBookmark> Bookmarks { get; }
		void AddMark(SDBookmark bookmark);
		void RemoveMark(SDBookmark bookmark);
	}

	public sealed class BookmarkManager : IBookmarkManager
	{
		public static readonly BookmarkManager Instance = new BookmarkManager();
		readonly List<SDBookmark> bookmarks = new List<SDBookmark>();

		public IReadOnlyCollection<SDBookmark> Bookmarks
		{
			get { lock (bookmarks) return bookmarks.ToArray(); }
		}

		public void AddMark(SDBookmark bookmark)
		{
			lock (bookmarks) bookmarks.Add(bookmark);
		}

		public void RemoveMark(SDBookmark bookmark)
		{
			lock (bookmarks) bookmarks.Remove(bookmark);
		}
	}
}
