/*
 * A panel whose text box is filled from on-screen digit, point and sign buttons. Value passes the
 * text through as a string. Setting Value to null empties and disables the box. On load and in
 * Selection the box is focused with all its text selected, so the next entry replaces the old
 * value. Each button handler rebuilds the text and then refocuses the box with the caret at the
 * end.
 */
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.UI.Controls;

namespace Bravevia.Phoenix.Wood.UI.Controls.SoftKeyBorad
{
    public partial class CustomizeInputString : UserControl, IInputPanel
    {
        public CustomizeInputString()
        {
            this.InitializeComponent();
            // Focus is set in Loaded because the text box cannot take focus before the control is
            // in the visual tree.
            this.Loaded += (s, e) =>
                {
                    this.Input.Focus();
                    this.Input.SelectAll();
                };
        }

        /// <summary>
        /// 获取或设置输入值
        /// </summary>
        public object Value
        {
            get { return this.Input.Text; }

            set
            {
                // Null means there is no value, so the box is cleared and locked. Any non-null
                // value enables the box again.
                if (value == null)
                {
                    this.Input.Text = string.Empty;
                    this.Input.IsEnabled = false;

                    return;
                }

                this.Input.Text = value.ToString();
                this.Input.IsEnabled = true;
            }
        }

        /// <summary>
        /// 选择方法
        /// </summary>
        public void Selection()
        {
            this.Input.Focus();
            this.Input.SelectAll();
        }

        /// <summary>
        /// 触发Click事件
        /// </summary>
        /// <param name="sender">引发事件的对象，这里是btnNum</param>
        /// <param name="e">事件的数据类型为 RoutedEventArgs</param>
        private void BtnNum_Click(object sender, RoutedEventArgs e)
        {
            // Digits are always appended at the end, never at the caret: "12" followed by seven
            // gives "127". A sender that matches no button leaves the text as it is, but the box
            // is still refocused.
            string strText = this.Input.Text.ToString();
            if (sender.Equals(one))
            {
                strText = strText + "1";
            }
            else if (sender.Equals(two))
            {
                strText = strText + "2";
            }
            else if (sender.Equals(three))
            {
                strText = strText + "3";
            }
            else if (sender.Equals(four))
            {
                strText = strText + "4";
            }
            else if (sender.Equals(five))
            {
                strText = strText + "5";
            }
            else if (sender.Equals(six))
            {
                strText = strText + "6";
            }
            else if (sender.Equals(seven))
            {
                strText = strText + "7";
            }
            else if (sender.Equals(eight))
            {
                strText = strText + "8";
            }
            else if (sender.Equals(nine))
            {
                strText = strText + "9";
            }
            else if (sender.Equals(zero))
            {
                strText = strText + "0";
            }
            else if (sender.Equals(point))
            {
                // A second point is refused, and only the caret moves to the end. An empty box
                // gets "0." so it still reads as a number, while "3" becomes "3.".
                if (strText.IndexOf(".") != -1)
                {
                    this.Input.Focus();
                    this.Input.SelectionStart = this.Input.Text.Length;
                    return;
                }
                else
                {
                    if (strText == "")
                    {
                        strText = strText + "0.";
                    }
                    else
                    {
                        strText = strText + ".";
                    }
                }
            }

            this.Input.Text = strText;
            this.Input.Focus();
            // Moving the caret to the end keeps the next keystroke after the text that was just
            // appended.
            this.Input.SelectionStart = this.Input.Text.Length;
        }

        /// <summary>
        /// 取反
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">事件的数据类型为 RoutedEventArgs</param>
        private void ButtonNOT_Click(object sender, RoutedEventArgs e)
        {
            string strText = this.Input.Text.ToString();

            double tDouble;
            // Parses with the current culture; text that is not a number, such as "-" alone, is
            // left as it is. For example "12.5" becomes "-12.5".
            if (strText != null && strText != "" && double.TryParse(strText, out tDouble))
            {
                this.Input.Text = (-tDouble).ToString();
            }

            // The caret moves to the end even when the text could not be parsed and so was not
            // negated.
            this.Input.Focus();
            this.Input.SelectionStart = this.Input.Text.Length;
        }
    }
}
