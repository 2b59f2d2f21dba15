/*
 * Maps single characters of a code line to brushes for syntax coloring, and marks the characters
 * that open or close an uncolored span. Letters are sorted into five groups, each holding one
 * brush. CharGroup indexes the groups by letter and NameGroup by group name. Both hold the same
 * group objects, so a brush changed through one is seen through the other. The lookup tables are
 * built on first access.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace Bravevia.Phoenix.UI.Controls.CodeView
{
    internal class HighLightCode
    {
        const char NOTECHAR_LEFT_PARENTHESES = '(';
        const char NOTECHAR_RIGHT_PARENTHESES = ')';
        internal const char NOTECHAR_DOUBLE_QUOTATION_MARKS = '\"';

        Dictionary<char, bool> notesChar;
        Dictionary<string, HighLightCodeGroup> charGroup;
        Dictionary<CharGroupName, HighLightCodeGroup> nameGroup;

        /// <summary>
        /// '%', the double quote and '(' open a span, and ')' closes one. A second double quote
        /// that closes a quoted span is handled by the row loop in NcCodeAreaControl.OnRender, not
        /// here.
        /// </summary>
        char[] notesCharList = new char[] { '%', NOTECHAR_DOUBLE_QUOTATION_MARKS, NOTECHAR_LEFT_PARENTHESES, NOTECHAR_RIGHT_PARENTHESES };

        /// <summary>
        /// Only G and MTSF get their own colors; the constructor gives the other groups
        /// DefaultBrush. No letter appears in two groups.
        /// </summary>
        List<HighLightCodeGroup> codeList = new List<HighLightCodeGroup>
        {
            new HighLightCodeGroup(CharGroupName.G, 'G'){Brush = Brushes.Blue},
            new HighLightCodeGroup(CharGroupName.MTSF,new char[]{'M','T','S','F'}){Brush = Brushes.Green},
            new HighLightCodeGroup(CharGroupName.O,'O'),
            new HighLightCodeGroup(CharGroupName.N,'N'),
            new HighLightCodeGroup(CharGroupName.Other,new char[]{'A','B','C','D','H','I','J','K','L','P','Q','R','U','V','W','X','Y','Z'})
        };

        /// <summary>
        /// Fills every group whose Brush is still null with defaultBrush. After that, GetBrush
        /// returns null only for characters outside all groups, unless defaultBrush itself is null.
        /// </summary>
        internal HighLightCode(Brush defaultBrush)
        {
            this.DefaultBrush = defaultBrush;
            this.codeList.ForEach(g =>
                {
                    if (g.Brush == null) g.Brush = this.DefaultBrush;
                });
        }

        internal Brush DefaultBrush { get; private set; }

        internal Dictionary<char, bool> NotesChar
        {
            get
            {
                if (notesChar == null)
                {
                    notesChar = notesCharList.ToDictionary(k => k, v => true);
                }
                return notesChar;
            }
        }

        internal Dictionary<string, HighLightCodeGroup> CharGroup
        {
            get
            {
                if (charGroup == null)
                {
                    // OrdinalIgnoreCase makes lowercase letters match too, so 'g' finds the G
                    // group. On a duplicate letter, the later group in codeList wins.
                    charGroup = new Dictionary<string, HighLightCodeGroup>(System.StringComparer.OrdinalIgnoreCase);
                    foreach (HighLightCodeGroup item in this.codeList)
                    {
                        foreach (char c in item.CharList)
                        {
                            if (!charGroup.ContainsKey(c.ToString()))
                            {
                                charGroup.Add(c.ToString(), item);
                            }
                            else
                            {
                                charGroup[c.ToString()] = item;
                            }
                        }
                    }
                }
                return charGroup;
            }
        }

        /// <summary>
        /// Returns the group brush for a letter. It returns null for digits, spaces and other
        /// characters in no group, which the renderer takes as keeping the current brush.
        /// </summary>
        internal Brush GetBrush(char c)
        {
            Brush b = null;
            if (this.CharGroup.ContainsKey(c.ToString()))
            {
                b = this.CharGroup[c.ToString()]?.Brush;
            }

            return b;
        }

        /// <summary>
        /// Returns true for each of the four entries in notesCharList. isOpen is false for ')' and
        /// for any character not in the list.
        /// </summary>
        internal bool IsNotesChar(char c, out bool isOpen)
        {
            bool b = false;
            if (NotesChar.ContainsKey(c))
            {
                b = true;
                if (c.Equals(NOTECHAR_RIGHT_PARENTHESES))
                {
                    isOpen = false;
                }
                else
                {
                    isOpen = true;
                }
            }
            else
            {
                isOpen = false;
            }

            return b;
        }

        internal Dictionary<CharGroupName, HighLightCodeGroup> NameGroup
        {
            get
            {
                if (nameGroup == null)
                {
                    // ToDictionary would throw on two groups with the same name. codeList has one
                    // group per CharGroupName value, so every value is a key.
                    nameGroup = this.codeList.ToDictionary(k => k.GroupName, v => v);
                }
                return nameGroup;
            }
        }


    }

    enum CharGroupName
    {
        G, MTSF, O, N, Other
    }

    class HighLightCodeGroup
    {
        internal HighLightCodeGroup(CharGroupName groupName, char c)
        {
            this.CharList = new char[] { c };
            this.GroupName = groupName;
        }

        internal HighLightCodeGroup(CharGroupName groupName, char[] charList)
        {
            this.CharList = charList;
            this.GroupName = groupName;
        }

        internal CharGroupName GroupName { get; private set; }
        internal char[] CharList { get; private set; }
        /// <summary>
        /// Settable after construction; NcCodeAreaControl.SetCodeGroupBrush replaces it through
        /// NameGroup.
        /// </summary>
        internal Brush Brush { get; set; }
    }
}
