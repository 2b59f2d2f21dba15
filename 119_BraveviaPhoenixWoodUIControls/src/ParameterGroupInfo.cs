using System.Collections.Generic;
using System.Linq;

namespace Bravevia.Phoenix.Wood.UI.Controls
{
    /// <summary>
    /// Where a parameter row stands in the ParameterView layout: its path, the controller it
    /// belongs to (Bus attribute), its channel, the tags of its groups and its group's shown name.
    /// </summary>
    public class ParameterPathInfo
    {
        public string Path { get; set; }

        public BusType ControllerType { get; set; }

        public int Ch { get; set; }

        public List<string> Tags { get; } = new List<string>();

        public string LS_Group { get; set; }
    }

    /// <summary>
    /// A group of the ParameterView layout: its name (Group: the code's own language, LS_Group:
    /// shown), its tags ("All" for the root, "L" + MainNo below), its parameters and subgroups.
    /// </summary>
    public class ParameterGroupInfo
    {
        public ParameterGroupInfo(ParameterGroupInfo parent)
        {
            Parent = parent;
        }

        public ParameterGroupInfo Parent { get; set; }

        public string Group { get; set; }

        public string LS_Group { get; set; }

        public List<string> Tags { get; } = new List<string>();

        public List<ParameterPathInfo> Paths { get; } = new List<ParameterPathInfo>();

        public List<ParameterGroupInfo> ParameterGroupInfos { get; } = new List<ParameterGroupInfo>();

        public void AddPath(ParameterPathInfo path)
        {
            Paths.Add(path);
        }

        public void AddTag(string tag)
        {
            AddTags(new List<string> { tag });
        }

        public void AddTags(List<string> tags)
        {
            Tags.AddRange(tags.Where(t => !Tags.Contains(t)));
        }

        /// <summary>
        /// The tags as one comma-separated text ("" when the group has none).
        /// </summary>
        public string GetTags()
        {
            return string.Join(",", Tags);
        }
    }

    /// <summary>
    /// The group tree of a ParameterSetContext.
    /// </summary>
    public class ParameterGroupDescription
    {
        public List<ParameterGroupInfo> GroupInfo { get; } = new List<ParameterGroupInfo>();
    }
}
