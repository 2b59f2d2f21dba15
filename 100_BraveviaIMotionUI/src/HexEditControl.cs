using System.Windows.Forms;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// 16进制编辑控件
    /// </summary>
    public class HexEditControl : DevComponents.DotNetBar.SuperGrid.GridTextBoxXEditControl
    {
        /// <summary>
        /// 构造
        /// </summary>
        public HexEditControl() : base()
        {
            // With the IME off, typed characters reach the KeyPress filter one by one as plain
            // characters.
            ImeMode = ImeMode.Disable;
            // Input is capped at 8 hex digits, so the largest value is FFFFFFFF.
            MaxLength = 8;
            // Letters are forced to upper case, so lower-case a to f typed in still show as A to
            // F.
            CharacterCasing = CharacterCasing.Upper;
            KeyPress += new KeyPressEventHandler(HexEditControl_KeyPress);
        }

        /// <summary>
        /// The formatted string value to display in the editing control.
        /// </summary>
        public override string EditorFormattedValue
        {
            get
            {
                // The shown text gets a 0x prefix, so FF appears as 0xFF.
                return string.Format("0x{0}", base.EditorFormattedValue);
            }
        }

        /// <summary>
        /// 获取值时
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override string GetValue(object value)
        {
            // A null or empty value is read as "0".
            return value == null || string.IsNullOrEmpty(value.ToString()) ? "0" : value.ToString();
        }

        /// <summary>
        /// 键值验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HexEditControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            //允许
            if ((e.KeyChar == 3 || e.KeyChar == 22) || (e.KeyChar == 8) || (e.KeyChar == 1))
            {

            }
            //检查
            else if ((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar >= 'a' && e.KeyChar <= 'f') || (e.KeyChar >= 'A' && e.KeyChar <= 'F'))
            {
            }
            //拒绝
            else
            {
                // A character is dropped unless it is a hex digit or one of the control codes
                // listed above.
                e.Handled = true;
            }
        }
    }
}
