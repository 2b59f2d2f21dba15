/*
 * A list box for text messages. ShowMessage splits the messages into lines, appends one
 * ListBoxItem per line and returns those items, which a caller can later pass to RemoveMessage.
 * Owner-draw-variable mode makes OnMeasureItem run per item, and it adds extra row height.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Bravevia.IMotion.UI
{
    public class ListBoxEx : ListBox
    {
        public ListBoxEx()
        {
            this.DrawMode = DrawMode.OwnerDrawVariable;
            this.ItemHeight = 16;
            this.FormattingEnabled = true;
            this.ForeColor = Color.FromArgb(30, 57, 91);
            this.DisplayMember = this.ValueMember = "Text";
        }


        public ListBoxItem[] ShowMessage(params string[] messages)
        {
            var results = new List<ListBoxItem>();
            // A null array becomes a single newline, which splits into two empty lines.
            messages = messages ?? new[] { Environment.NewLine };
            // Example: "a\r\nb" gives items "a" and "b", and a null element gives one empty item.
            var items = messages.Select(p => p ?? string.Empty).SelectMany(p => p.Replace("\r\n", "\n").Split('\n')).Select(p => new ListBoxItem() { Text = p }).ToArray();
            this.Items.AddRange(items);
            results.AddRange(items);
            return results.ToArray();
        }

        public void RemoveMessage(params ListBoxItem[] items)
        {
            for (var j = 0; j < items.Length; j++)
            {
                this.Items.Remove(items[j]);
            }
            // Refresh redraws the remaining rows at once.
            this.Refresh();
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            // Adds 6 pixels to whatever height the base measuring and any MeasureItem handlers
            // left.
            e.ItemHeight = e.ItemHeight + 6;
        }

    }
}
