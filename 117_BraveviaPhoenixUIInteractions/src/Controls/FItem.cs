/*
 * Builds a tree of menu entries from a Lua table. Each key starting with "F", plus "BF", becomes a
 * child FItem built the same way, and the values under other keys are released. Children with
 * numeric keys are split into pages of layoutCount slots, so key F10 with eight slots lands on
 * page 1 as F2. FMenu reads CurrentItems to fill its buttons. MoveToLeftItem and MoveToRightItem
 * step between pages, go back to the owner item, or run the "BF" item's action.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using NLua;
using Bravevia.Phoenix.UI.Interactions.Properties;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.UI.Interactions.Controls
{
    public class FItem : ScriptButtonItem
    {
        bool? isTag;


        /// <summary>
        /// Child Lua tables are kept here so Dispose can release them.
        /// </summary>
        private List<object> luaTables = new List<object>();

        /// <summary>
        /// Number of slots per page, passed in by FMenu as its button Count.
        /// </summary>
        private int layoutCount = 8;

        private int currentDepth;

        /// <summary>
        /// Maps each page number to a slot map keyed "F1" up to "F" + layoutCount.
        /// </summary>
        private Dictionary<int, Dictionary<string, FItem>> depths
            = new Dictionary<int, Dictionary<string, FItem>>();

        public XPage FPage
        {
            get
            {
                return this.Menu.CurrentPage;
            }
        }

        public FMenu Menu { get; internal set; }



        /// <summary>
        /// Initializes a new instance of the <see cref="FItem" /> class.
        /// </summary>
        /// <param name="layoutCount">The layout count.</param>
        /// <param name="table">The table.</param>
        /// <exception cref="System.Exception">Lua表格类型错误</exception>
        public FItem(int layoutCount, object table)
            : base(table)
        {
            // The argument must be a Lua table; the base constructor has already read its Text,
            // Action and other fields.
            this.ThrowRequires(LuaNet.NLua.IsLuaTable(table), string.Format("{0}(FItem).", Resources.InvalidLuaTable));

            this.layoutCount = layoutCount;
            Items = new Dictionary<string, FItem>();
            foreach (KeyValuePair<object, object> tableItem in Scripts.Lua.GetTableItems(table))
            {
                string key = tableItem.Key.ToString();
                // Values under any key other than an F-key or BF are disposed at once and not
                // kept.
                if (!key.StartsWith("F") && !key.Equals("BF"))
                {
                    (tableItem.Value as LuaBase)?.Dispose();
                    continue;
                }
                luaTables.Add(tableItem.Value);
                FItem n = new FItem(layoutCount, tableItem.Value)
                {
                    Owner = this,
                    Key = key,
                    Menu = this.Menu,
                };

                Items.Add(key, n);

            }
            ArrangeItems();
        }

        /// <summary>
        /// Arranges the items.
        /// </summary>
        private void ArrangeItems()
        {
            if (Items.Count <= 0)
            {
                return;
            }
            foreach (var item in Items)
            {
                string key = item.Key;
                FItem fitem = item.Value;
                int i = -1;
                // Keys with no number after the first letter, such as BF, stay in Items but are
                // placed on no page.
                if (int.TryParse(key.Substring(1, key.Length - 1), out i))
                {
                    int maxDepth = -1;
                    // Worked example with layoutCount 8: F3 gives page 0, slot 3, and F9 gives
                    // page 1, slot 1. F8 gives 8/8 = 1 with remainder 0, so it is moved back to
                    // page 0, slot 8; a multiple of the page size thus ends a page rather than
                    // starting one.
                    int depth = i / layoutCount;
                    int no = i % layoutCount;
                    if (depth > 0 && no == 0)
                    {
                        depth--;
                        no = layoutCount;
                    }
                    if (depth > maxDepth)
                    {
                        maxDepth = depth;
                        // Every page from 0 up to this one is created if missing, so page numbers
                        // have no gaps.
                        for (int n = 0; n <= maxDepth; n++)
                        {
                            if (!depths.ContainsKey(n))
                            {
                                depths.Add(n, new Dictionary<string, FItem>());
                            }
                        }

                    }
                    // A later key that maps to the same page and slot replaces the earlier one.
                    string nKey = "F" + no;
                    if (depths[depth].ContainsKey(nKey))
                    {
                        depths[depth][nKey] = fitem;
                    }
                    else
                    {
                        depths[depth].Add(nKey, fitem);
                    }
                }
            }

        }


        public Dictionary<string, FItem> Items { get; private set; }

        public bool IsTag
        {
            get
            {
                if (!isTag.HasValue)
                {
                    // Computed once and cached: an item with children is a tag (a sub-menu), and
                    // one without children is a leaf.
                    isTag = Items.Count != 0;
                }
                return isTag.Value;
            }
        }

        public FItem Owner { get; set; }

        public string Key { get; set; }

        /// <summary>
        /// Index of the last page; it is -1 when no numeric keys were arranged.
        /// </summary>
        public int Depth { get { return depths.Count - 1; } }


        public Dictionary<string, FItem> CurrentItems
        {
            get
            {
                return depths[currentDepth];
            }
        }

        public bool CanLeft
        {
            get
            {
                // Going back is possible from a later page, to an owner item, or through a BF item
                // at the top level.
                return IsTag && (Owner != null || Items.ContainsKey("BF") || currentDepth != 0);
            }
        }

        public bool CanRight
        {
            get { return IsTag && currentDepth < Depth; }
        }

        public FItem MoveToLeftItem()
        {
            if (!CanLeft)
            {
                return null;
            }
            // From a later page, this steps one page back and stays on this item. From page 0 it
            // returns the owner; at the root it instead runs BF with this item as its argument and
            // returns null, so the menu is left unchanged.
            if (currentDepth > 0)
            {
                currentDepth--;
                return this;
            }
            else
            {
                if (Owner != null)
                { return Owner; }
                else if (Items.ContainsKey("BF"))
                {
                    Items["BF"].DoAction(this);
                }
            }
            return null;
        }

        public FItem MoveToRightItem()
        {
            if (!CanRight)
            {
                return null;
            }
            if (currentDepth < Depth)
            {
                currentDepth++;
            }
            return this;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                foreach (var item in luaTables)
                {
                    (item as LuaBase)?.Dispose();
                }
            }
        }
    }

}
