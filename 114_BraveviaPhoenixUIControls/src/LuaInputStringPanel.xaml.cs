/*
 * Edits a value as plain text behind IInputPanel, returning the text box content unchanged as
 * Value.
 */
using System.Windows;
using System.Windows.Controls;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// LuaInputStringPanel.xaml 的交互逻辑
    /// </summary>
    public partial class LuaInputStringPanel : UserControl, IInputPanel
    {
        public LuaInputStringPanel()
        {
            InitializeComponent();
            // On load, the text is focused and fully selected so typing replaces it.
            this.Loaded += (s, e) =>
                           {
                               Input.Focus();
                               Input.SelectAll();
                           };
        }
        public object Value
        {
            get
            {

                return this.Input.Text;

            }
            set
            {
                // A null value clears and disables the box, yet the getter still returns the empty
                // text.
                if(value == null)
                {
                    Input.Text = string.Empty;
                    Input.IsEnabled = false;
                }
                else
                {
                    Input.Text = value.ToString();
                    Input.IsEnabled = true;
                }
            }
        }

        public void Selection()
        {
            this.Input.Focus();
            this.Input.SelectAll();
        }
    }
}
