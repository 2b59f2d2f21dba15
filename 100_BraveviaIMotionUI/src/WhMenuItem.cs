/*
 * Defines menu buttons for a DotNetBar menu. WhMenuItem applies image-and-text styling, optionally
 * attaches a click handler, and takes its caption from Lang by its name. Its Level is the count of
 * dot-separated segments in ParentPath, computed once and then cached. WhMenuContainerItem is a
 * grouping item that starts hidden and is shown only while it holds sub-items.
 */
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.Linq;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// 菜单栏控件
    /// </summary>
    public class WhMenuItem : ButtonItem
    {
        public string ParentPath { get; set; }
        public double Index { get; set; }
        public string Func { get; set; }
        public string[] ConflictFuncs { get; set; }

        public int Level
        {
            get
            {
                // -1 means not yet computed, so ParentPath must be non-null on first read, and
                // later changes to ParentPath are not picked up; "a..b." gives 2 because empty
                // entries are dropped.
                if (level == -1)
                    level = ParentPath.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries).Count();
                return level;
            }
        }
        public Func<bool> FuncRefresh { get; set; }

        private int level = -1;
        public bool AllowSimu { get; set; } = false;
        public DriverMode AllowMode { get; set; } = DriverMode.Field;

        public WhMenuItem()
        {
            this.SubItemsExpandWidth = 14;
            this.ButtonStyle = eButtonStyle.ImageAndText;
            this.ImageFixedSize = new Size(32, 32);
            ConflictFuncs = new string[0];
        }

        public WhMenuItem(EventHandler eventHandler) : this()
        {
            if (eventHandler != null)
            {
                this.Click += eventHandler;
            }
        }

        public WhMenuItem(string name, EventHandler eventHandler = null) : this(eventHandler)
        {
            this.Name = name;
            // GetText is virtual, so a subclass override runs here before that subclass's own
            // constructor body.
            this.Text = GetText();
        }
        public virtual string GetText()
        {
            return Lang.GetText(Name);
        }
    }

    public class WhMenuContainerItem : WhMenuItem
    {
        /// <summary>
        /// The cast makes the EventHandler constructor the one chosen, and null attaches no click
        /// handler.
        /// </summary>
        public WhMenuContainerItem() : base((EventHandler)null)
        {
            this.Visible = false;
        }

        public WhMenuContainerItem(string name) : this()
        {
            this.Name = name;
            this.Text = Lang.GetText(name);
        }

        protected override void OnSubItemsChanged(System.ComponentModel.CollectionChangeAction action, BaseItem item)
        {
            // Re-evaluated on every add or remove, so the container hides again once its last
            // sub-item is removed.
            this.Visible = this.SubItems.Count > 0;
            base.OnSubItemsChanged(action, item);
        }
    }
}
