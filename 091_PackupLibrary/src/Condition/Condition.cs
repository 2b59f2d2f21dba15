using System.Collections.Generic;
using System.Xml;

namespace Packup.Library.Condition
{
    /// <summary>
    /// A condition read from a custom page file. The installer that shows the pages decides from
    /// it whether a page is used.
    /// </summary>
    public interface ICondition
    {
        string Name { get; }
    }

    /// <summary>
    /// A &lt;Condition name=".." .../&gt; element with its attributes, or a &lt;ComplexCondition&gt;
    /// holding nested groups (And, Or, Not, ...) of conditions.
    /// </summary>
    public class Condition : ICondition
    {
        /// <summary>
        /// The "name" attribute, else the element name (And, Or, ComplexCondition, ...).
        /// </summary>
        public string Name { get; private set; }

        public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();

        public List<ICondition> Conditions { get; } = new List<ICondition>();

        /// <summary>
        /// Reads the element the reader stands on; the reader stays on it.
        /// </summary>
        public static ICondition Read(XmlReader reader)
        {
            var condition = new Condition { Name = reader.GetAttribute("name") ?? reader.LocalName };
            if (reader.MoveToFirstAttribute())
            {
                do
                {
                    condition.Properties[reader.LocalName] = reader.Value;
                }
                while (reader.MoveToNextAttribute());
                reader.MoveToElement();
            }
            return condition;
        }

        /// <summary>
        /// Reads the element and all its children; the reader stops on its end element.
        /// </summary>
        public static ICondition ReadComplexCondition(XmlReader reader)
        {
            var complex = (Condition)Read(reader);
            if (reader.IsEmptyElement)
            {
                return complex;
            }
            var depth = reader.Depth;
            var groups = new Stack<Condition>();
            groups.Push(complex);
            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    var child = (Condition)Read(reader);
                    groups.Peek().Conditions.Add(child);
                    if (!reader.IsEmptyElement)
                    {
                        groups.Push(child);
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement)
                {
                    groups.Pop();
                }
            }
            return complex;
        }
    }
}
