using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Bravevia.Wood.UI.Controls.LBConnectionStatus
{
    /// <summary>
    /// One panel-cutting machine: its shown name, its OPC UA plugin file and its signals by group.
    /// </summary>
    public class LBConnectionBaseColl
    {
        public string Name { get; set; }

        public string FilePath { get; set; }

        public Dictionary<string, ObservableCollection<LBConnectionStatusParamInfo>> KeyDetailInfo { get; } = new Dictionary<string, ObservableCollection<LBConnectionStatusParamInfo>>();
    }

    /// <summary>
    /// One signal of a machine: its key, the Phoenix path ("#...") the screen reads its state
    /// from, its description and its place in the description file.
    /// </summary>
    public class LBConnectionStatusParamInfo
    {
        public string Name { get; set; }

        public string RealPath { get; set; }

        public string Desc { get; set; }

        public int SortNum { get; set; }
    }

    /// <summary>
    /// A described signal key: its group (or, for an extra signal, its key) and its text (or the
    /// machine number it belongs to).
    /// </summary>
    internal class GroupItem
    {
        public string GroupName { get; set; }

        public string ItemName { get; set; }

        public int SortNum { get; set; }
    }
}
