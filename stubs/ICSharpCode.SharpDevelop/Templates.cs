// Stand-in for SharpDevelop's file templates (ICSharpCode.SharpDevelop.Templates.FileTemplate): a template file
// <Template><Config name defaultname/><Description/><Files><File name>text</File></Files></Template>.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ICSharpCode.Core;

namespace ICSharpCode.SharpDevelop.Templates
{
	public class FileTemplate
	{
		public string Name { get; set; }
		public string DisplayName { get; set; }
		public string Description { get; set; }
		/// <summary>Default file name; "${Number}" becomes the first number that names no existing file.</summary>
		public string DefaultName { get; set; }
		/// <summary>The template's files: name pattern and content.</summary>
		public IList<KeyValuePair<string, string>> Files { get; } = new List<KeyValuePair<string, string>>();

		public static FileTemplate Load(string fileName)
		{
			XElement root = XDocument.Load(fileName).Root;
			XElement config = root.Element("Config");
			var t = new FileTemplate {
				Name = (string)config.Attribute("name"),
				DisplayName = (string)config.Attribute("displayName") ?? (string)config.Attribute("name"),
				DefaultName = (string)config.Attribute("defaultname"),
				Description = (string)root.Element("Description"),
			};
			foreach (XElement f in root.Elements("Files").Elements("File"))
				t.Files.Add(new KeyValuePair<string, string>((string)f.Attribute("name"), f.Value));
			return t;
		}

		/// <summary>A free file name for the template in the folder (the current folder when null).</summary>
		public string SuggestFileName(string basePath)
		{
			string pattern = DefaultName ?? string.Empty;
			if (!pattern.Contains("${Number}"))
				return StringParser.Parse(pattern);
			for (int i = 1; ; i++) {
				string name = StringParser.Parse(pattern, new StringTagPair("Number", i.ToString()));
				if (!File.Exists(Path.Combine(basePath ?? string.Empty, name)))
					return name;
			}
		}
	}
}
