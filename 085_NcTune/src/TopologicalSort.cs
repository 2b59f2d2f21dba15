/*
 * Orders injection entries so that each comes after the entries it must follow. Each input sublist
 * becomes a chain in which every node depends on the one before it. Ids in insertbefore and
 * insertafter then add further dependencies. A depth-first visit in input order emits each entry
 * after everything it depends on.
 */
using System.Collections.Generic;

namespace NcTune
{
    public static class TopologicalSort
    {
        public static List<InjectionEntity> Sort(IEnumerable<IEnumerable<InjectionEntity>> entityInput)
        {
            Dictionary<string, Node> nodeByEntityId = new Dictionary<string, Node>();
            List<Node> nodes = new List<Node>();

            // initialize linked lists for each dimension
            foreach (var sublist in entityInput)
            {
                Node previous = null;
                foreach (InjectionEntity subItem in sublist)
                {
                    var node = new Node();
                    node.entity = subItem;
                    // Entries without a codon id cannot be named as targets; when ids repeat, the
                    // last node with that id wins.
                    if (!string.IsNullOrEmpty(subItem.Codon.Id)) { nodeByEntityId[subItem.Codon.Id] = node; }
                    // Links are made only within one sublist, so each group keeps its order unless
                    // ids say otherwise.
                    if (previous != null) { node.previous.Add(previous); }
                    nodes.Add(node);
                    previous = node;
                }
            }

            // add insert - before /-after as linked lists
            foreach (var node in nodes)
            {
                if (!string.IsNullOrEmpty(node.entity.InsertBefore))
                {
                    // Ids are split on commas without trimming, so "a, b" looks up " b" with its
                    // leading space.
                    string[] beforeIds = node.entity.InsertBefore.Split(',');
                    foreach (string beforeId in beforeIds)
                    {

                        // if it can't find the withdpoint of linked list, it's no matter
                        // if exists, insert it
                        Node found;
                        if (nodeByEntityId.TryGetValue(beforeId, out found))
                        {
                            // insertbefore X makes X depend on this node, so this node is output
                            // first.
                            found.previous.Add(node);
                        }
                    }
                }
                if (!string.IsNullOrEmpty(node.entity.InsertAfter))
                {
                    string[] afterIds = node.entity.InsertAfter.Split(',');
                    foreach (string afterId in afterIds)
                    {
                        Node found;
                        if (nodeByEntityId.TryGetValue(afterId, out found))
                        {
                            // insertafter X makes this node depend on X.
                            node.previous.Add(found);
                        }
                    }
                }
            }

            // output the sorted list
            List<InjectionEntity> output = new List<InjectionEntity>();
            // Unconstrained nodes keep their input order. With sublists [A,B] and [C] and C
            // insertbefore A, visiting A first outputs C, then A, then B.
            foreach (var node in nodes)
            {
                node.Visit(output);
            }

            return output;
        }

        /// <summary>
        /// node for topological sorting
        /// </summary>
        private sealed class Node
        {
            public InjectionEntity entity;
            /// <summary>
            /// Nodes that must be output before this one.
            /// </summary>
            public List<Node> previous = new List<Node>();
            public bool visited;

            public void Visit(List<InjectionEntity> output)
            {
                // Marking before recursing stops a cycle from looping. The chain A,B,C with C
                // insertbefore A outputs B, C, A, because A is skipped when the walk reaches it
                // again.
                if (visited) return;
                visited = true;

                foreach (Node node in previous)
                    node.Visit(output);
                output.Add(entity);
            }
        }
    }
}
