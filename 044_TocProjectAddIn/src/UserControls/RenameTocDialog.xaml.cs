/*
 * Rename dialog: it shows the old name, lets the user edit the new one and closes with a true
 * result on OK only when the name passes SymbolNameValidationPredicate. ErrorTips shows the
 * resource string when its value is a key, and otherwise shows the value itself.
 */
using System;
using System.Windows;
using ICSharpCode.Core;

namespace Toc.Project.AddIn.UserControls
{
    /// <summary>
    /// 重命名对话框：确定时用SymbolNameValidationPredicate检查新名称，不通过时显示ErrorTips
    /// </summary>
    public partial class RenameTocDialog : Window
    {
        private string oldSymbolName;
        private string errorTips;

        public RenameTocDialog(string title)
        {
            InitializeComponent();
            // A null title keeps the title given in XAML.
            if (title != null)
                Title = title;
        }

        public string OldSymbolName
        {
            get { return oldSymbolName; }
            set { oldSymbolName = value; OldNameText.Text = value; }
        }

        public string NewSymbolName
        {
            get { return NameBox.Text; }
            // Selecting all of the text and focusing the box means typing replaces the suggested
            // name at once.
            set { NameBox.Text = value; NameBox.SelectAll(); NameBox.Focus(); }
        }

        /// <summary>
        /// 错误提示（资源键或文本）
        /// </summary>
        public string ErrorTips
        {
            get { return errorTips; }
            set
            {
                errorTips = value;
                string text;
                // A null value clears the shown text, and a value with no matching resource is
                // shown as given.
                ErrorText.Text = value != null && ResourceService.TryGetString(value, out text) ? text : value;
            }
        }

        public Func<string, bool> SymbolNameValidationPredicate { get; set; }

        private void OkClick(object sender, RoutedEventArgs e)
        {
            // The previous error is cleared before validation, so only a refusal from this attempt
            // stays visible.
            ErrorTips = null;
            // With no predicate set, any name, even an empty one, is accepted.
            if (SymbolNameValidationPredicate == null || SymbolNameValidationPredicate(NewSymbolName))
                DialogResult = true;
        }
    }
}
