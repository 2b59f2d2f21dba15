/*
 * SuperGrid text editor with the input method disabled that filters keystrokes down to integer
 * characters.
 */
using System.Windows.Forms;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// 整数编辑控件
    /// </summary>
    public class NullableIntegerEditControl : DevComponents.DotNetBar.SuperGrid.GridTextBoxXEditControl
    {
        /// <summary>
        /// 构造
        /// </summary>
        public NullableIntegerEditControl() : base()
        {
            ImeMode = ImeMode.Disable;
            KeyPress += NullableIntegerEditControl_KeyPress;
        }

        private void NullableIntegerEditControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, '-' and backspace (8) pass. Every other character, including the Ctrl+C
            // and Ctrl+V control codes, is swallowed.
            e.Handled = !((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '-' || e.KeyChar == (char)8);
        }
    }
}
