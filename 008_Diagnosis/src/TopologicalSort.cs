/*
 * Orders pages so that each page follows the pages it must come after. It starts from the input
 * order and adds the InsertBefore and InsertAfter constraints between page IDs. Sort builds one
 * Node per page, links the dependencies, then emits pages through depth-first visits that output a
 * node's predecessors before the node itself.
 */
using System.Collections.Generic;
using Bravevia.Phoenix.Localization;
using System.Windows;


namespace Diagnosis
{
    public static class TopologicalSort
    {
        public static List<BasePage> Sort(List<BasePage> PageBaseInput)
        {
            Dictionary <string,Node> nameDictionary = new Dictionary<string, Node>();
            List<Node> nodes = new List<Node>();
            Node previous = null;
            foreach (BasePage item in PageBaseInput)
            {
                Node node = new Node();
                node.PageBase = item;
                if (!string.IsNullOrEmpty(item.ID))
                {
                    // Pages with an empty ID cannot be named by other pages. A repeated ID maps to
                    // the last page that has it.
                    nameDictionary[item.ID] = node;
                }
                if (previous != null)
                {
                    // Chaining each node to the one before it keeps the input order wherever no
                    // constraint overrides it.
                    node.Previous.Add(previous);
                }
                nodes.Add(node);
                previous = node;
            }

            foreach (Node node in nodes)
            {
                if (!string.IsNullOrEmpty(node.PageBase.InsertBefore))
                {
                    // A page whose value is "A,B" must come before both A and B. Names are split
                    // on commas without trimming, and an unknown name shows a message and is
                    // ignored.
                    foreach (string name in node.PageBase.InsertBefore.Split(splitChar))
                    {
                        Node other;
                        if (nameDictionary.TryGetValue(name, out other))
                        {
                            other.Previous.Add(node);
                        }
                        else
                        {
                            MessageBox.Show(string.Format(Localizer.LS("Diagnosis.PageError","页面 ({0}) 在插入{1} 页面之前不存在！"), name, node.PageBase));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(node.PageBase.InsertAfter))
                {
                    foreach (string name in node.PageBase.InsertAfter.Split(splitChar))
                    {
                        Node other;
                        if (nameDictionary.TryGetValue(name, out other))
                        {
                            // Here the link runs the other way: this page depends on each page it
                            // names.
                            node.Previous.Add(other);
                        }
                        else
                        {
                            MessageBox.Show(string.Format(Localizer.LS("Diagnosis.PageError", "页面 ({0}) 在插入{1} 页面之前不存在！"),
                                name, node.PageBase));
                        }
                    }
                }
            }

            List<BasePage> result = new List<BasePage>();
            // Example: for input A, B, C where C inserts before A, the links are A.Previous = [C],
            // C.Previous = [B] and B.Previous = [A]. Visiting A reaches C, then B, whose link back
            // to A is already visited, so the output is B, C, A.
            foreach (Node node in nodes)
            {
                node.Visit(result);
            }
            return result;
        }

        class Node
        {
            internal List<Node> Previous = new List<Node>();
            internal BasePage PageBase;
            internal bool Visited;

            internal void Visit(List<BasePage> output)
            {
                // Visited is set before recursing, so a cycle stops where it re-enters a node
                // instead of looping, and each page is output only once.
                if (Visited)
                    return;
                Visited = true;
                foreach (Node prev in Previous)
                {
                    prev.Visit(output);
                }
                output.Add(PageBase);
            }
        }

        static readonly char splitChar = ',';
    }  
}
