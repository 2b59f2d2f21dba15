/*
 * Models parallel branches: children are generated first, and then b<ID> is declared as the OR of
 * their b<ID> values.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    /// <summary>
    /// 并联
    /// </summary>
    public sealed class Or : Element
    {
        /// <summary>
        /// Static per-class id counter starting at 200000000.
        /// </summary>
        private static ulong NewID = 200000000;

        /// <summary>
        /// children must hold at least one element, because the position comes from children[0].
        /// </summary>
        public Or(Ladder ladder, List<Element> children)
            : base(ladder, NewID++, children[0].Y)
        {
            // The list is copied, so later changes to the caller's list do not affect Children.
            Children = new List<Element>(children);
            // Each child's inputs and outputs are wired to this node, so the Or replaces the
            // branches in the graph.
            children.ForEach(c => Wire(c.PointIns, c.PointOuts));
        }
        public List<Element> Children { get; set; }

        public override void GenerateCode(List<string> lines, List<ulong> lineId, List<string> debuginglines, List<ulong> debuginglineId, NetworkLevel level)
        {
            if (IsCodeGenerated)
                return;
            IsCodeGenerated = true;
            foreach (Element child in Children)
                child.GenerateCode(lines, lineId, debuginglines, debuginglineId, level);
            StringBuilder sb = new StringBuilder(50);
            // For example, children with IDs 3 and 8 give "b3 || b8", and the emitted line is bool
            // b<ID> = b3 || b8;.
            for (int i = 0; i <= Children.Count - 1; i++)
            {
                if (i == 0)
                    sb.AppendFormat("b{0}", Children[i].ID);
                else
                    sb.AppendFormat(" || b{0}", Children[i].ID);
            }
            lines.Add(string.Format("bool b{0} = {1};", ID, sb.ToString()));
            debuginglines.Add(string.Format("bool b{0} = {1};", ID, sb.ToString()));
            // The line id is taken from the first leaf reached by descending through Or, And and
            // Forward nodes. The descent uses an Or's first child, an And's Current and a
            // Forward's Current.
            if (Children.Count > 0)
            {
                Element c = Children[0];
                while(c is Or || c is And || c is Forward)
                {
                    if (c is Or)
                        c = (c as Or).Children[0];
                    else if (c is And)
                        c = (c as And).Current;
                    else
                        c = (c as Forward).Current;
                }
                lineId.Add(c.ID);
                debuginglineId.Add(c.ID);
            }
            GenerateDebuggingCode(debuginglines, debuginglineId);
        }

        internal override void GenerateDebuggingCode(List<string> debuginglines, List<ulong> lineId)
        {
            if (IsDebuggingCodeGenerated)
                return;
            IsDebuggingCodeGenerated = true;
            // The Or adds no debugging lines of its own; it only runs those of its children.
            foreach (Element child in Children)
                child.GenerateDebuggingCode(debuginglines, lineId);
        }
    }
}
