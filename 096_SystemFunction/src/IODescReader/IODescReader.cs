/*
 * Builds a lookup from each Item's L attribute in the config directory's IODesc.cfg to its
 * description, chosen by UI language. The indexer expands "#" to "Phoenix.G." before lookup and
 * returns null for unknown keys.
 */
using Bravevia.Phoenix.Framework;
using System;
using System.Collections.Generic;
using System.IO;

namespace SystemFunction.IODescReader
{
    public class IODescReader
    {
        Dictionary<string, string> IODescDic;
        public IODescReader()
        {
            IODescDic = new Dictionary<string, string>();

            string path = Path.Combine(Phoenix.G.Setting.ActiveConfigDir, "_DAC", "IODesc.cfg");
            if (!File.Exists(path))
            {
                // Without the file the dictionary stays empty, so every lookup returns null.
                return;
            }
            var IODescXml = System.Xml.Linq.XElement.Load(path);
            if (IODescXml == null)
            {
                return;
            }
            var language = "Desc";
            if (Phoenix.GetObject("Phoenix.G.Localizer.Lang").ToString() != "zh-CN")
            {
                language = "enDesc";
            }
            // Only the first Item decides the language, but each item still falls back to Desc on
            // its own.
            if (IODescXml.Element("Item").Attribute(language) == null)
            {
                language = "Desc";
            }
            foreach (var xe in IODescXml.Elements("Item"))
            {
                // Duplicate L values keep the first description.
                if (!IODescDic.ContainsKey(xe.Attribute("L").Value))
                {
                    IODescDic.Add(xe.Attribute("L").Value, (xe.Attribute(language) ?? xe.Attribute("Desc")).Value);
                }
            }
        }
        public string this[string path]
        {
            get
            {
                // For example, "#IO.X1" becomes "Phoenix.G.IO.X1".
                path = path.Replace("#", "Phoenix.G.");
                if (IODescDic.ContainsKey(path))
                {
                    return IODescDic[path];
                }
                return null;
            }
        }
    }
}
