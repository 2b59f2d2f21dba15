/*
 * Code-behind for a modal window that edits a Check attribute. It wraps the given AttrObj in an
 * AttrEditCheckViewModel and uses that as the data context. It offers two static comparison option
 * lists for the XAML combo boxes, and it filters keystrokes in two numeric text boxes.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace ModEditor.AddIn
{
    /// <summary>
    /// EditCheckWindow.xaml 的交互逻辑
    /// </summary>
    public partial class EditCheckWindow : Window, IAttrEditWindow
    {
        /// <summary>
        /// Matches any character that is not a digit, a dot or a minus sign, and is used to reject
        /// typed text.
        /// </summary>
        private const string REGEX_NUMBER = "[^0-9.-]+";
        private AttrEditCheckViewModel vm;

        public EditCheckWindow(AttrObj attr)
        {
            this.Attr = attr;
            vm = new AttrEditCheckViewModel(attr);
            // Set before InitializeComponent so that XAML bindings resolve against the view model
            // as soon as they load.
            this.DataContext = vm; 
            InitializeComponent();
        }

        public AttrObj Attr { get; private set; }

        /// <summary>
        /// Each item pairs the code stored as Value with the symbol shown as Display.
        /// </summary>
        public static List<ComboboxSelectItem> Less { get; } = new List<ComboboxSelectItem>
        {
            new ComboboxSelectItem { Value = "LE", Display = ">=" },
            new ComboboxSelectItem { Value = "L", Display = ">" }
        };

        public static List<ComboboxSelectItem> Greater { get; } = new List<ComboboxSelectItem>
        {
            new ComboboxSelectItem { Value = "GE", Display = "<=" },
            new ComboboxSelectItem { Value = "G", Display = "<" }
        };

        public ModViewModel ModViewModel { get; internal set; }

        private void geTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex re = new Regex(REGEX_NUMBER);
            // Typing "7" finds no match and passes through, while typing "x" matches, sets Handled
            // and the character is dropped.
            e.Handled = re.IsMatch(e.Text);
        }

        private void leTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex re = new Regex(REGEX_NUMBER);
            e.Handled = re.IsMatch(e.Text);
        }
    }

    public class ComboboxSelectItem
    {
        public string Display { get; set; }
        public string Value { get; set; }
    }
}
