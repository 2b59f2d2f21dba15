/*
 * Edits a boolean through a Yes/No radio pair behind IInputPanel; focusing a button checks it, so
 * focus and selection move together, and the Value setter either checks one button or disables
 * both for null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// LuaInputBoolPanel.xaml 的交互逻辑
    /// </summary>
    public partial class LuaInputBoolPanel : UserControl, IInputPanel
    {
        public LuaInputBoolPanel()
        {
            InitializeComponent();
            // Once loaded, the checked button gets focus, and because GotFocus checks the focused
            // button, the selection stays the same; IsChecked.Value throws if IsChecked is null.
            this.Loaded += (s, e) =>
                           {
                               if (rbtnYes.IsChecked.Value)
                                   rbtnYes.Focus();
                               else
                                   rbtnNo.Focus();
                           };
        }

        public object Value
        {
            get
            {
                // Reports only whether Yes is checked, so a panel disabled by a null Value still
                // returns false.
                return rbtnYes.IsChecked.Value ? true : false;
            }
            set
            {
                if(value == null)
                {
                    rbtnNo.IsEnabled = false;
                    rbtnYes.IsEnabled = false;
                }
                else
                {
                    rbtnNo.IsEnabled = true;
                    rbtnYes.IsEnabled = true;
                    // bool.Parse accepts "True" or "false" in any case; any other text throws
                    // FormatException.
                    var v = bool.Parse(value.ToString());
                    if(v == true)
                    {
                        rbtnYes.IsChecked = true;
                    }
                    else
                    {
                        rbtnNo.IsChecked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Wired from XAML; checking on focus means keyboard navigation alone changes the answer.
        /// </summary>
        private void RbtnYes_GotFocus(object sender, RoutedEventArgs e)
        {
            this.rbtnYes.IsChecked = true;
        }

        private void RbtnNo_GotFocus(object sender, RoutedEventArgs e)
        {
            this.rbtnNo.IsChecked = true;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            // Right arrow on Yes moves focus to No, which also selects it through RbtnNo_GotFocus;
            // other keys keep their default handling.
            var key = e.Key != Key.None ? e.Key : e.SystemKey;
            if (key == Key.Right && rbtnYes.IsFocused)
            {
                rbtnNo.Focus();
                e.Handled = true;
            }
        }

        public void Selection()
        {

        }
    }
}
