/*
 * A button that cannot take focus and that injects the keystrokes named by its Key string into
 * system input when it is clicked or touched. Setting Key parses the string once into virtual key
 * codes: one code for plain keys, or a modifier followed by a key for shifted symbols and
 * select-all. SendKey presses and releases those codes through NativeMethods.SendKey, holding the
 * modifier around the second key. Because the button never takes focus, keyboard focus stays in
 * the control that receives the injected keys.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Windows.Forms;

namespace Bravevia.Phoenix.Wood.UI.Controls.SoftKeyBorad
{
    public class KeyboardButton : System.Windows.Controls.Button
    {
        public string Key
        {
            get { return key; }
            set
            {
                // Null or empty values are ignored, so the previous key and its codes remain. A
                // parse error from ParseKey propagates out of this setter.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                key = value;
                keyCodes = ParseKey();
            }
        }

        /// <summary>
        /// This list is empty until Key is set, and while it is empty SendKey sends nothing.
        /// </summary>
        private List<Keys> keyCodes = new List<Keys>();

        private string key = string.Empty;

        static KeyboardButton()
        {
            // Entries are keyed by upper-case names or single characters. Multi-key entries list
            // the modifier first, so "~" maps to ShiftKey and then Oemtilde. Every entry holds one
            // or two codes.
            specialKeyMapping = new Dictionary<string, List<System.Windows.Forms.Keys>>()
            {
                {"1", new List<Keys> {Keys.D1}},
                {"2", new List<Keys> {Keys.D2}},
                {"3", new List<Keys> {Keys.D3}},
                {"4", new List<Keys> {Keys.D4}},
                {"5", new List<Keys> {Keys.D5}},
                {"6", new List<Keys> {Keys.D6}},
                {"7", new List<Keys> {Keys.D7}},
                {"8", new List<Keys> {Keys.D8}},
                {"9", new List<Keys> {Keys.D9}},
                {"0", new List<Keys> {Keys.D0}},
                {"BACKSPACE", new List<Keys> {Keys.Back}},
                {"SHIFT", new List<Keys> {Keys.ShiftKey}},
                {"CTRL", new List<Keys> {Keys.ControlKey}},
                {"ALT", new List<Keys> {Keys.Menu}},
                {"ESC", new List<Keys> {Keys.Escape}},
                {"`", new List<Keys> {Keys.Oemtilde}},
                {"~", new List<Keys> {Keys.ShiftKey, Keys.Oemtilde}},
                {"-", new List<Keys> {Keys.OemMinus}},
                {"_", new List<Keys> {Keys.ShiftKey, Keys.OemMinus}},
                {"=", new List<Keys> {Keys.Oemplus}},
                {"+", new List<Keys> {Keys.ShiftKey, Keys.Oemplus}},
                {"[", new List<Keys> {Keys.OemOpenBrackets}},
                {"{", new List<Keys> {Keys.ShiftKey, Keys.OemOpenBrackets}},
                {"]", new List<Keys> {Keys.OemCloseBrackets}},
                {"}", new List<Keys> {Keys.ShiftKey, Keys.OemCloseBrackets}},
                {"\\", new List<Keys> {Keys.OemPipe}},
                {"|", new List<Keys> {Keys.ShiftKey, Keys.OemPipe}},
                {";", new List<Keys> {Keys.OemSemicolon}},
                {":", new List<Keys> {Keys.ShiftKey, Keys.OemSemicolon}},
                {"'", new List<Keys> {Keys.OemQuotes}},
                {"\"", new List<Keys> {Keys.ShiftKey, Keys.OemQuotes}},
                {",", new List<Keys> {Keys.Oemcomma}},
                {"<", new List<Keys> {Keys.ShiftKey, Keys.Oemcomma}},
                {".", new List<Keys> {Keys.OemPeriod}},
                {">", new List<Keys> {Keys.ShiftKey, Keys.OemPeriod}},
                {"/", new List<Keys> {Keys.OemQuestion}},
                {"?", new List<Keys> {Keys.ShiftKey, Keys.OemQuestion}},
                {"!", new List<Keys> {Keys.ShiftKey, Keys.D1}},
                {"@", new List<Keys> {Keys.ShiftKey, Keys.D2}},
                {"#", new List<Keys> {Keys.ShiftKey, Keys.D3}},
                {"$", new List<Keys> {Keys.ShiftKey, Keys.D4}},
                {"%", new List<Keys> {Keys.ShiftKey, Keys.D5}},
                {"^", new List<Keys> {Keys.ShiftKey, Keys.D6}},
                {"&", new List<Keys> {Keys.ShiftKey, Keys.D7}},
                {"*", new List<Keys> {Keys.ShiftKey, Keys.D8}},
                {"(", new List<Keys> {Keys.ShiftKey, Keys.D9}},
                {")", new List<Keys> {Keys.ShiftKey, Keys.D0}}, 
                {"SELECTALL", new List<Keys> {Keys.ControlKey,Keys.A }}
            };
        }

        private static Dictionary<string, List<System.Windows.Forms.Keys>> specialKeyMapping;

        /// <summary>
        /// 初始化类<see cref="KeyboardButton"/>类的新实例。
        /// </summary>
        public KeyboardButton()
        {
            this.Focusable = false;
        }

        protected override void OnInitialized(System.EventArgs e)
        {
            base.OnInitialized(e);

            // A button declared with only Key shows that text as its label. XAML sets Key before
            // OnInitialized runs.
            if (Content == null)
            {
                Content = Key;
            }
        }

        /// <summary>
        /// 解析Key值
        /// </summary>
        private List<Keys> ParseKey()
        {
            try
            {
                // The Key is upper-cased for lookup, so "SelectAll" matches SELECTALL. A name that
                // is not in the table, such as "a", goes to Enum.Parse, which ignores case and
                // gives Keys.A.
                if (specialKeyMapping.ContainsKey(Key.ToUpper()))
                {
                    return specialKeyMapping[Key.ToUpper()];
                }

                int intKey;
                // Single digits are already in the table. Numbers such as "10" are rejected here
                // because Enum.Parse would otherwise accept them as raw enum values.
                if (int.TryParse(Key, out intKey))
                {
                    throw new System.Exception(string.Format("无效键值 {0}", Key));
                }

                var keyCode = (System.Windows.Forms.Keys) System.Enum.Parse(typeof (System.Windows.Forms.Keys), Key, true);

                return new List<Keys>() {keyCode};
            }
            catch
            {
                // Every failure, including that rejection and names that are not in Keys, is
                // rethrown as one general exception with no inner exception.
                throw new System.Exception("在 KeyboardButton 中解析键值发生错误");
            }
        }

        /// <summary>
        /// 发送按键
        /// </summary>
        private void SendKey()
        {
            if (keyCodes == null)
            {
                return;
            }

            if (keyCodes.Count == 1)
            {
                // Before Delete is sent, a temporary button sends Ctrl+A, so the whole text is
                // selected and then deleted.
                if (keyCodes[0] == Keys.Delete)
                {
                    var keyButton = new KeyboardButton
                    {
                        Key = "SelectAll",
                    };

                    keyButton.OnTouchDown(null);
                }
                // The cast keeps only the low byte, which is the virtual key code. The key is
                // pressed with flag 0 and released with flag 2.
                NativeMethods.SendKey((byte)keyCodes[0], 0, 0, System.UIntPtr.Zero);
                NativeMethods.SendKey((byte)keyCodes[0], 0, 2, System.UIntPtr.Zero);
            }
            else if (keyCodes.Count > 1)
            {
                // The order is modifier down, key down, key up, then modifier up. For "?" that is
                // Shift down, OemQuestion down and up, then Shift up. Only the first two codes are
                // used.
                NativeMethods.SendKey((byte) keyCodes[0], 0, 0, System.UIntPtr.Zero);
                NativeMethods.SendKey((byte) keyCodes[1], 0, 0, System.UIntPtr.Zero);
                NativeMethods.SendKey((byte) keyCodes[1], 0, 2, System.UIntPtr.Zero);
                NativeMethods.SendKey((byte) keyCodes[0], 0, 2, System.UIntPtr.Zero);
            }
        }

        /// <summary>
        /// 触发MouseDow事件
        /// </summary>
        /// <param name="e">MouseButtonEventArgs类型的参数</param>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            // Mouse events promoted from stylus or touch input are swallowed, because OnTouchDown
            // already sent the key and a single tap would otherwise send it twice.
            if (e.StylusDevice != null)
            {
                e.Handled = true;
                return;
            }

            // Right and middle clicks send nothing.
            if (e.ChangedButton == MouseButton.Left)
            {
                SendKey();
            }
        }

        /// <summary>
        /// 触发OnTouchDown事件
        /// </summary>
        /// <param name="e">TouchEventArgs类型的参数</param>
        protected override void OnTouchDown(TouchEventArgs e)
        {
             // Touch sends the key as soon as the finger goes down.
             SendKey();
        }
    }
}
