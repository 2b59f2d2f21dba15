// Stand-in for SharpDevelop's ICSharpCode.Core.FileName: a normalised file path, usable as a string.
using System;
using System.IO;

namespace ICSharpCode.Core
{
	public sealed class FileName : IEquatable<FileName>
	{
		readonly string normalizedFileName;

		public FileName(string fileName)
		{
			if (fileName == null)
				throw new ArgumentNullException("fileName");
			// GetFullPath resolves a relative path against the current directory. SharpDevelop's
			// FileName only normalises the text.
			normalizedFileName = Path.GetFullPath(fileName);
		}

		public static FileName Create(string fileName)
		{
			return string.IsNullOrEmpty(fileName) ? null : new FileName(fileName);
		}

		public string GetFileName() { return Path.GetFileName(normalizedFileName); }
		public string GetExtension() { return Path.GetExtension(normalizedFileName); }
		public string GetParentDirectory() { return Path.GetDirectoryName(normalizedFileName); }

		public static implicit operator string(FileName fileName)
		{
			return fileName == null ? null : fileName.normalizedFileName;
		}

		public override string ToString() { return normalizedFileName; }

		public bool Equals(FileName other)
		{
			return other != null && string.Equals(normalizedFileName, other.normalizedFileName, StringComparison.OrdinalIgnoreCase);
		}

		public override bool Equals(object obj) { return Equals(obj as FileName); }
		public override int GetHashCode() { return StringComparer.OrdinalIgnoreCase.GetHashCode(normalizedFileName); }
		public static bool operator ==(FileName a, FileName b) { return ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b)); }
		public static bool operator !=(FileName a, FileName b) { return !(a == b); }
	}
}
