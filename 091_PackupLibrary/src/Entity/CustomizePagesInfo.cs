using System.Collections.Generic;
using Packup.Library.Condition;

namespace Packup.Library.Entity
{
    /// <summary>
    /// The custom installer pages read by CustPageHelper.
    /// </summary>
    public class CustomizePagesInfo
    {
        public List<CustomizePage> PageList { get; set; } = new List<CustomizePage>();
    }

    /// <summary>
    /// One custom page: its lists, options and drop-downs, and the conditions read before it.
    /// </summary>
    public class CustomizePage
    {
        public int Index { get; set; }

        public string Text { get; set; }

        public string Description { get; set; }

        public List<ICondition> conditions { get; set; }

        public List<CustomizeList> List { get; set; }

        public List<CustomizeOption> Options { get; set; }

        public List<CustomizeDropDown> DropDowns { get; set; }
    }

    /// <summary>
    /// A keyed group of items on a custom page.
    /// </summary>
    public abstract class CustomizeGroup
    {
        public string Key { get; set; }

        public string Text { get; set; }

        public List<CustomizeItem> Items { get; set; }
    }

    public class CustomizeList : CustomizeGroup
    {
    }

    public class CustomizeOption : CustomizeGroup
    {
    }

    public class CustomizeDropDown : CustomizeGroup
    {
    }

    public class CustomizeItem
    {
        public string Key { get; set; }

        public string Text { get; set; }
    }
}
