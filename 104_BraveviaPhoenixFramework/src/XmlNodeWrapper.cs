/*
 * Holds an XML element as a tree of wrappers. Attributes are kept as ordered name/value pairs, and
 * element children are keyed by tag name, with repeated tags allowed. A tree is built either from
 * an XmlNode, wrapping every child element recursively, or by hand through AddChild, AddProperty
 * and AddArrayItems. Lookups return the first match by name and fall back to null, an empty string
 * or a single empty string when nothing matches.
 */
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace Bravevia.Phoenix.Framework
{
    public class XmlNodeWrapper
    {
        private readonly XmlNode _node;
        private XmlNodeWrapper _parent;
        private string _name;
        /// <summary>
        /// Values that GetArrayItems returns for a hand-built child with no XmlElement behind it.
        /// </summary>
        private List<string> _arrayValues;

        /// <summary>
        /// Child elements are keyed by name, in their order; siblings with the same tag are all kept.
        /// </summary>
        private readonly List<KeyValuePair<string, XmlNodeWrapper>> _childs;
        // Must be a list
        private readonly List<KeyValuePair<string, string>> _properties;
      
        [MethodImpl(MethodImplOptions.NoInlining)]
        public XmlNodeWrapper(string name)
        {
            _name = name;
            _arrayValues = new List<string>();
            _childs = new List<KeyValuePair<string, XmlNodeWrapper>>();
            _properties = new List<KeyValuePair<string, string>>();
        }

        /// <summary>
        /// Only element children are wrapped; text, comments and other node kinds are skipped. Each
        /// child records this wrapper as its parent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public XmlNodeWrapper(string name, XmlNodeWrapper parent, XmlNode xmlNode)
            : this(name)
        {
            _parent = parent;
            _node = xmlNode;
            // This replaces the list that the chained constructor already created, so the
            // node starts with an empty set of children.
            _childs = new List<KeyValuePair<string, XmlNodeWrapper>>();
            if (xmlNode != null && xmlNode.Attributes != null)
                foreach (XmlAttribute attr in xmlNode.Attributes)
                    _properties.Add(new KeyValuePair<string, string>(attr.Name, attr.Value));
            if (xmlNode != null && xmlNode.ChildNodes != null)
                foreach (XmlNode x in xmlNode.ChildNodes)
                    if (x.NodeType == XmlNodeType.Element)
                        _childs.Add(new KeyValuePair<string, XmlNodeWrapper>(x.Name, new XmlNodeWrapper(x.Name, this, x)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddChild(string xmlElementName, XmlNodeWrapper dict)
        {
            _childs.Add(new KeyValuePair<string, XmlNodeWrapper>(xmlElementName, dict));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddProperty(string propertyName, string propertyValue)
        {
            _properties.Add(new KeyValuePair<string, string>(propertyName, propertyValue));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddArrayItems(IEnumerable<string> arrayNodes)
        {
            _arrayValues.AddRange(arrayNodes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public XmlNodeWrapper GetSubObj(string scKey)
        {
            // With several children of the same tag, only the first is returned, and null is
            // returned when none exists.
            if (true == _childs.Any(i => i.Key == scKey))
            {
                return _childs.First(i => i.Key == scKey).Value;
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetValue(string sItemName)
        {
            // Returns the first attribute value with this name, or string.Empty when it is
            // missing, so an absent attribute and an empty one look the same to callers.
            if (true == _properties.Any(i => i.Key == sItemName))
                return _properties.First(i => i.Key == sItemName).Value;
            return string.Empty;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<string> GetArrayItems(string sItemName)
        {
            // An unknown name gives a sequence with one empty string rather than an empty
            // sequence.
            if(false==_childs.Any(i => i.Key == sItemName))
            {
                return new string[] { string.Empty};
            }
            // One InnerText for each child of this name. A child added through
            // AddChild with no XmlElement behind it yields its stored array items instead.
            return _childs.Where(i => i.Key == sItemName).SelectMany(i => i.Value._node is XmlElement ? new string[] { ((XmlElement)i.Value._node).InnerText } : i.Value._arrayValues.ToArray());
        }
    }
}
