/*
 * Holds a parameter's path, two category names and main number, with equality over all four
 * strings. GetHashCode adds up the ASCII byte values of each field, so equal objects hash alike;
 * for example, "ab" adds 97+98=195.
 */
namespace NcConfig
{
	class ParamInfo
	{
		public string Path = "";
		public string CategoryOneName = "";
		public string CategoryTwoName = "";
		public string MainNo = "";
		
		public ParamInfo(string path, string categoryOneName, string categoryTwoName, string mainNo)
		{
			this.Path = path;
			this.CategoryOneName = categoryOneName;
			this.CategoryTwoName = categoryTwoName;
			this.MainNo = mainNo;
		}
		
		public override bool Equals(object obj)
		{
			ParamInfo other = obj as ParamInfo;
			if(other == null)
				return false;
			
			return other.Path == this.Path && other.CategoryOneName == this.CategoryOneName &&
				other.CategoryTwoName == this.CategoryTwoName && other.MainNo == this.MainNo ;
		}
		
		public override int GetHashCode()
		{
			return GetAsciiCode(Path) + GetAsciiCode(CategoryOneName) + GetAsciiCode(CategoryTwoName) + GetAsciiCode(MainNo);
		}
		
		private int GetAsciiCode(string str)
		{
			// Non-ASCII characters encode as '?' (63), so Chinese names that differ only in such
			// characters hash the same, while Equals still tells them apart.
			byte[] ba = System.Text.Encoding.ASCII.GetBytes(str);
			int asciiCode = 0;
			for (int i = 0; i < ba.Length; i++) {
				asciiCode += ba[i];
			}
			return asciiCode;
		}
	}
}
