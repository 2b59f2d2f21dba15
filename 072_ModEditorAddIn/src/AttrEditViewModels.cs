using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace ModEditor.AddIn
{
    /// <summary>
    /// Edits a member's "Check" attribute, a Lua table of bounds such as "{ LE = 0, GE = 2000 }" (0 &lt;= value &lt;= 2000;
    /// L and G are the strict bounds). OK writes the bounds back into the attribute's value and closes the window.
    /// </summary>
    public class AttrEditCheckViewModel : ViewModelBase
    {
        private static readonly Regex BoundPattern = new Regex(@"\b(LE|L|GE|G)\s*=\s*([-0-9.]+)");
        private readonly AttrObj attr;

        public AttrEditCheckViewModel(AttrObj attr)
        {
            this.attr = attr;
            LessOperator = "LE";
            GreaterOperator = "GE";
            foreach (Match m in BoundPattern.Matches(attr?.Value ?? string.Empty))
            {
                if (m.Groups[1].Value.StartsWith("L"))
                {
                    LessOperator = m.Groups[1].Value;
                    LessValue = m.Groups[2].Value;
                }
                else
                {
                    GreaterOperator = m.Groups[1].Value;
                    GreaterValue = m.Groups[2].Value;
                }
            }
            OkCommand = new RelayCommand<Window>(Ok);
        }

        /// <summary>"LE" or "L" (EditCheckWindow.Less).</summary>
        public string LessOperator { get; set; }
        public string LessValue { get; set; }
        /// <summary>"GE" or "G" (EditCheckWindow.Greater).</summary>
        public string GreaterOperator { get; set; }
        public string GreaterValue { get; set; }

        public ICommand OkCommand { get; private set; }

        /// <summary>The attribute's value for the bounds given; an empty bound is left out.</summary>
        public string BuildValue()
        {
            var parts = new List<string>();
            if (!string.IsNullOrWhiteSpace(LessValue))
                parts.Add(LessOperator + " = " + LessValue.Trim());
            if (!string.IsNullOrWhiteSpace(GreaterValue))
                parts.Add(GreaterOperator + " = " + GreaterValue.Trim());
            return "{ " + string.Join(", ", parts) + " }";
        }

        private void Ok(Window window)
        {
            attr.Value = BuildValue();
            if (window != null)
                window.DialogResult = true;
        }
    }

    /// <summary>
    /// Edits a member's "Tag" attribute, a comma-separated list such as "Manufacturer, MC": the permission tags
    /// (PermissionsFlag) and the attribute's own tags can be checked; OK writes the checked ones back.
    /// </summary>
    public class AttrEditTagViewModel : ViewModelBase
    {
        private readonly AttrObj attr;

        public AttrEditTagViewModel(AttrObj attr)
        {
            this.attr = attr;
            var current = (attr?.Value ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(t => t.Trim()).Where(t => t.Length > 0).ToList();
            Tags = Enum.GetNames(typeof(PermissionsFlag)).Union(current)
                .Select(t => new TagItem { Name = t, IsChecked = current.Contains(t) }).ToList();
            OkCommand = new RelayCommand<Window>(Ok);
        }

        public List<TagItem> Tags { get; private set; }

        public ICommand OkCommand { get; private set; }

        public string BuildValue()
        {
            return string.Join(", ", Tags.Where(t => t.IsChecked).Select(t => t.Name));
        }

        private void Ok(Window window)
        {
            attr.Value = BuildValue();
            if (window != null)
                window.DialogResult = true;
        }
    }

    public class TagItem
    {
        public string Name { get; set; }
        public bool IsChecked { get; set; }
    }
}
