using System;
using System.Collections;
using System.Collections.Generic;

namespace NcConfig.ConfigHelper
{
    /// <summary>
    /// One node of the G path tree (GPathService): its name below the parent, full path, description and
    /// whether it can be read or written.
    /// </summary>
    public class GPathModel
    {
        public GPathModel(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public string Path { get; set; }
        public string Desc { get; set; }
        public bool Get { get; set; }
        public bool Set { get; set; }
        public Type DataType { get; set; }
        public IPhoenixItem PhoenixItem { get; set; }

        /// <summary>The child nodes, built on first use.</summary>
        public List<GPathModel> Children
        {
            get { return children ?? (children = GPathService.Instance.GetGChildren(this)); }
        }

        private List<GPathModel> children;

        public override string ToString()
        {
            return Path;
        }
    }

    /// <summary>Every node of the G path tree, depth first from the root.</summary>
    public class GPathModelEnumerable : IEnumerable<GPathModel>
    {
        public IEnumerator<GPathModel> GetEnumerator()
        {
            var root = GPathService.Instance.GPathRoot;
            if (root == null)
                yield break;
            var stack = new Stack<GPathModel>();
            stack.Push(root);
            while (stack.Count > 0)
            {
                var node = stack.Pop();
                yield return node;
                var children = node.Children;
                if (children == null)
                    continue;
                for (int i = children.Count - 1; i >= 0; i--)
                    stack.Push(children[i]);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
