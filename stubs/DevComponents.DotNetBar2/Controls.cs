// Stand-in for DevComponents DotNetBar (DevComponents.DotNetBar.Controls namespace): combo, text, check and switch
// boxes, sliders, the grid, group panels and the progress bar on the nearest WinForms controls; called members only.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>A combo box that, owner-drawn with no DrawItem handler, draws its items' text itself, on one line.</summary>
    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }
        DrawItemEventHandler drawItem;
        public new event DrawItemEventHandler DrawItem
        {
            add { drawItem += value; base.DrawItem += value; }
            remove { drawItem -= value; base.DrawItem -= value; }
        }
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (drawItem == null)
            {
                e.DrawBackground();
                if (e.Index >= 0 && e.Index < Items.Count)
                {
                    bool selected = (e.State & DrawItemState.Selected) != 0;
                    TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font ?? Font, e.Bounds,
                        selected ? SystemColors.HighlightText : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix
                        | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                }
                e.DrawFocusRectangle();
            }
            base.OnDrawItem(e);
        }
    }

    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public InputButtonSettings ButtonCustom { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonCustom2 { get; } = new InputButtonSettings();
        public Color DisabledBackColor { get; set; }
        /// <summary>
        /// PreventEnterBeep is only stored. Pressing Enter still beeps as it does on a plain
        /// TextBox, unlike TextBoxX, which can suppress the beep.
        /// </summary>
        public bool PreventEnterBeep { get; set; }
    }

    public class CheckBoxX : CheckBox
    {
        public Size CheckSignSize { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
    }

    /// <summary>An on/off switch: a push-like check box whose text follows the state.</summary>
    public class SwitchButton : CheckBox
    {
        public Font SwitchFont { get; set; }
        public int SwitchWidth { get; set; }
        /// <summary>The value as "Y" (on) or "N" (off).</summary>
        public object ValueObject { get => Value ? "Y" : "N"; set => Value = Equals(value, "Y") || Equals(value, true); }
        string onText = "ON", offText = "OFF";
        public SwitchButton() { Appearance = Appearance.Button; TextAlign = ContentAlignment.MiddleCenter; Text = offText; }
        public bool Value { get => Checked; set => Checked = value; }
        /// <summary>
        /// Setting OnText or OffText here also raises CheckedChanged and ValueChanged, even though
        /// the on/off state has not changed. DotNetBar's SwitchButton does not raise ValueChanged
        /// for a text change.
        /// </summary>
        public string OnText { get => onText; set { onText = value; OnCheckedChanged(EventArgs.Empty); } }
        public string OffText { get => offText; set { offText = value; OnCheckedChanged(EventArgs.Empty); } }
        public Color OnBackColor { get; set; }
        public Color OffBackColor { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public event EventHandler ValueChanged;
        protected override void OnCheckedChanged(EventArgs e)
        {
            Text = Checked ? onText : offText;
            base.OnCheckedChanged(e);
            ValueChanged?.Invoke(this, e);
        }
    }

    /// <summary>A slider with a caption: a track bar with a label showing Text beside it.</summary>
    public class Slider : Control
    {
        readonly TrackBar track = new TrackBar { Dock = DockStyle.Fill, TickStyle = TickStyle.None, AutoSize = false };
        readonly Label label = new Label { Dock = DockStyle.Right, Width = 70, TextAlign = ContentAlignment.MiddleLeft };

        public Slider()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Controls.Add(track);
            Controls.Add(label);
            Height = 30;
            track.ValueChanged += (s, e) => OnValueChanged(e);
        }
        public int Value { get => track.Value; set => track.Value = Math.Max(track.Minimum, Math.Min(track.Maximum, value)); }
        public int Minimum { get => track.Minimum; set => track.Minimum = value; }
        public int Maximum { get => track.Maximum; set => track.Maximum = value; }
        public override string Text { get => label.Text; set => label.Text = value; }
        public bool LabelVisible { get => label.Visible; set => label.Visible = value; }
        /// <summary>
        /// LabelPosition is only stored. The label always docks at the right, whereas DotNetBar's
        /// Slider places the label by this setting.
        /// </summary>
        public eSliderLabelPosition LabelPosition { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public Color TextColor { get => label.ForeColor; set => label.ForeColor = value; }
        public event EventHandler ValueChanged;
        protected virtual void OnValueChanged(EventArgs e) => ValueChanged?.Invoke(this, e);
    }

    /// <summary>A range slider: a track bar whose value is the upper end of the range.</summary>
    public class RangeSlider : TrackBar
    {
        public bool FocusCuesEnabled { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool TicksVisible { get; set; }
        RangeValue value = new RangeValue();
        public new RangeValue Value { get => value; set { this.value = value ?? new RangeValue(); base.Value = Math.Max(Minimum, Math.Min(Maximum, this.value.Max)); } }
        public eTicksPosition TicksPosition { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }

    public class DataGridViewX : DataGridView
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }

    public class GroupPanel : PanelEx
    {
        public new ElementStyle Style { get; } = new ElementStyle();
        public new ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public new ElementStyle StyleMouseOver { get; } = new ElementStyle();
    }

    public class ProgressBarX : ProgressBar
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eProgressItemType ProgressType { get => Style == ProgressBarStyle.Marquee ? eProgressItemType.Marquee : eProgressItemType.Standard; set => Style = value == eProgressItemType.Marquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous; }
        /// <summary>
        /// Text is stored but never painted, as on any WinForms progress bar, while ProgressBarX
        /// can show its text on the bar.
        /// </summary>
        [Browsable(true)]
        public override string Text { get => base.Text; set => base.Text = value; }
    }
}
