/*
 * Loads an XML element tree into a read-only wrapper that exposes the element's local name, text
 * value, attributes and child elements. Both constructors set the backing XElement and then call
 * Initialize. Initialize builds a wrapper for each child, which in turn does the same, so the
 * whole subtree is converted up front.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Dynamic;
using System.Collections.Generic;

namespace Bravevia.Phoenix.Framework
{
    public class DynamicXml : DynamicObject
    {
        // Element name on open tag, with namespace prefix
        public string LocalName { get; private set; }

        // Element value (ex. <element>value</element>)
        public string ElementValue { get; private set; }

        public DynamicXml(string path)
        {
            // A missing file is rejected before any reader is created.
            if (!System.IO.File.Exists(path))
            {
                throw new ArgumentException("xml file not found", "sample.xml");
            }
            // DTDs are parsed with no resolver for external resources, entity expansion is capped
            // at 10,000,000 characters, and whitespace-only nodes are dropped.
            XmlReaderSettings settings = new XmlReaderSettings
            {
                DtdProcessing = DtdProcessing.Parse,
                XmlResolver = null,
                MaxCharactersFromEntities = 10000000,
                IgnoreWhitespace = true
            };
            using (XmlReader reader = XmlReader.Create(path, settings))
            {
                this.element = XElement.Load(reader);
            }
            Initialize();
        }

        public DynamicXml(XElement ele)
        {
            this.element = ele;
            Initialize();
        }

        public Dictionary<string, string> Attributes { get; private set; }
        public List<DynamicXml> Items { get; private set; }

        private XElement element;


        private void Initialize()
        {
            LocalName = element.Name.LocalName;
            ElementValue = element.Value;
            // Keys are local names, so two attributes with the same local name in different
            // namespaces make ToDictionary throw.
            Attributes = element.Attributes().ToDictionary(e => e.Name.LocalName, e => e.Value);
            Items = element.Elements().Select(e => new DynamicXml(e)).ToList();
        }

        public XElement GetXElement()
        {
            return element;
        }

        /// <summary>
        /// Returns the element's text when it has any, otherwise its full XML markup; the result is
        /// an empty string only when no element is set.
        /// </summary>
        public override string ToString()
        {
            return
                element != null ?
                string.IsNullOrEmpty(element.Value) ?
                element.ToString() :
                element.Value :
                "";
        }
    }
}
