/*
 * Parses a command XML document into a file name and a list of name/value pairs, one pair per
 * child of its CMD element. FileName comes from the first child's FileName attribute with
 * directory and extension stripped. Each child gives its Name attribute and, when present, its
 * Value attribute, otherwise null.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Bravevia.Phoenix.Plc
{
    public class DocInfo
    {
        public DocInfo(XmlDocument doc)
        {
            NodeInfos = new List<NodeInfo>();
            var nodes = doc.SelectSingleNode("CMD").ChildNodes;
            if (nodes.Count == 0)
                return;
            
            // Any exception while reading attributes, such as a child without Name, is swallowed.
            // NodeInfos keeps the entries added before it, and FileName may stay null.
            try
            {
                FileName = Path.GetFileNameWithoutExtension(nodes[0].Attributes["FileName"].Value);
                foreach (XmlNode node in doc.SelectSingleNode("CMD").ChildNodes)
                {
                    string val = null;
                    XmlAttribute attr = node.Attributes["Value"];
                    if (attr != null)
                    {
                        val = attr.Value;
                    }
                    NodeInfos.Add(new NodeInfo(node.Attributes["Name"].Value, val));
                }
            }
            catch { }
        }
        public string FileName { get; set; }
        public List<NodeInfo> NodeInfos { get; set; }
    }
    public class NodeInfo
    {
        public NodeInfo(string varName, string value)
        {
            VarName = varName;
            Value = value;
        }
        public string VarName
        {
            get;
            set;
        }
        public string Value
        {
            get;
            set;
        }
    }

}
