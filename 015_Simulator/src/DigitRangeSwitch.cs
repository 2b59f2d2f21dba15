using System.Windows.Forms;

namespace Simulator
{
    /// <summary>
    /// Rotary switch of the panel forms: a button showing the prompt of its position Min..Max; a left
    /// click turns it one step up, a right click one step down (the text change is the form's event).
    /// </summary>
    public class DigitRangeSwitch : Button
    {
        int value;

        public string[] Prompt { get; set; }
        public int Min { get; set; }
        public int Max { get; set; }

        public int Value
        {
            get { return value; }
            set
            {
                this.value = value;
                int i = value - Min;
                Text = Prompt != null && i >= 0 && i < Prompt.Length ? Prompt[i] : value.ToString();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && value < Max)
                Value = value + 1;
            else if (e.Button == MouseButtons.Right && value > Min)
                Value = value - 1;
        }
    }
}
