// Stand-in for DevComponents DotNetBar editors (DevComponents.Editors namespace): the integer input on a WinForms
// NumericUpDown; called members only.
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    public enum eHorizontalAlignment { Left, Center, Right }

    public class IntegerInput : NumericUpDown
    {
        public IntegerInput() { Minimum = int.MinValue; Maximum = int.MaxValue; }
        public new int Value { get => (int)base.Value; set => base.Value = value; }
        public int MinValue { get => (int)Minimum; set => Minimum = value; }
        public int MaxValue { get => (int)Maximum; set => Maximum = value; }
        public eHorizontalAlignment InputHorizontalAlignment
        {
            get => TextAlign == HorizontalAlignment.Center ? eHorizontalAlignment.Center : TextAlign == HorizontalAlignment.Right ? eHorizontalAlignment.Right : eHorizontalAlignment.Left;
            set => TextAlign = value == eHorizontalAlignment.Center ? HorizontalAlignment.Center : value == eHorizontalAlignment.Right ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonCalculator { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonClear { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonCustom { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonCustom2 { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonDropDown { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public bool ShowUpDown { get; set; }
    }
}
