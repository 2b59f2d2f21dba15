using System;
using System.Collections.Generic;
using System.Text;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// One step of a G path: a member name ("Axes") or an index ("[0]", "[\"X\"]").
    /// </summary>
    public struct PathItem
    {
        /// <summary>
        /// The path text of this step as written, e.g. "Axes" or "[0]".
        /// </summary>
        public string Path;
        public bool IsIndex;
        /// <summary>
        /// The key: the member name, an int for a numeric index or the text of a quoted one.
        /// </summary>
        public object Key;
        public string KeyString;

        /// <summary>
        /// One segment between dots; a segment with brackets such as "Channels[0]" is split by
        /// Parse, not here, and is kept whole as a member name.
        /// </summary>
        public PathItem(string text)
        {
            Path = text;
            IsIndex = text.StartsWith("[") && text.EndsWith("]");
            KeyString = IsIndex ? text.Substring(1, text.Length - 2).Trim().Trim('"', '\'') : text;
            int number;
            Key = IsIndex && !text.Contains("\"") && int.TryParse(KeyString, out number) ? (object)number : KeyString;
        }

        public string Text => Path;

        /// <summary>
        /// Splits "a.b[0].c[\"x\"]" into a, b, [0], c, ["x"]; a dot inside quotes is kept.
        /// </summary>
        public static List<PathItem> Parse(string path)
        {
            var items = new List<PathItem>();
            var sb = new StringBuilder();
            char quote = '\0';
            foreach (var c in path)
            {
                if (quote != '\0')
                {
                    sb.Append(c);
                    if (c == quote) quote = '\0';
                    continue;
                }
                switch (c)
                {
                    case '"':
                    case '\'':
                        quote = c;
                        sb.Append(c);
                        break;
                    case '.':
                        Flush(items, sb);
                        break;
                    case '[':
                        Flush(items, sb);
                        sb.Append(c);
                        break;
                    case ']':
                        sb.Append(c);
                        Flush(items, sb);
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            Flush(items, sb);
            return items;
        }

        private static void Flush(List<PathItem> items, StringBuilder sb)
        {
            var text = sb.ToString().Trim();
            sb.Clear();
            if (text.Length > 0)
            {
                items.Add(new PathItem(text));
            }
        }

        public override string ToString() => Path;
    }
}
