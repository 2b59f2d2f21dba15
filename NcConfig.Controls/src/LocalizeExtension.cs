using System;
using System.IO;
using System.Windows.Markup;
using System.Xml.Linq;
using ICSharpCode.Core;

namespace NcConfig
{
    /// <summary>
    /// {LS Key, Value} of the add-ins' pages: the key's text from the language resources, else from the
    /// add-in's default-language (zh) .resx (DefaultLanguageResxPath, relative to the program's folder) when the
    /// language is zh, else the Value given in the page.
    /// </summary>
    [MarkupExtensionReturnType(typeof(string))]
    public class LocalizeExtension : MarkupExtension
    {
        public static string DefaultLanguageResxPath { get; set; }

        public LocalizeExtension(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }
        public string Value { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return LS(Key, Value);
        }

        public static string LS(string key, string defaultValue)
        {
            string text;
            if (!string.IsNullOrEmpty(key) && ResourceService.TryGetString(key, out text))
                return text;
            if (ResourceService.Language.StartsWith("zh", StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(DefaultLanguageResxPath))
            {
                var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DefaultLanguageResxPath.Replace('\\', Path.DirectorySeparatorChar));
                if (File.Exists(file))
                    foreach (var data in XElement.Load(file).Elements("data"))
                        if ((string)data.Attribute("name") == key)
                            return (string)data.Element("value") ?? defaultValue;
            }
            return defaultValue;
        }
    }
}
