using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Bravevia.IMotion.Servo
{
    /// <summary>A field of one parameter: its caption (from Description) and its value, written to the drive when edited.</summary>
    public abstract class BaseParameterControl : UserControl
    {
        protected readonly Label caption = new Label { Dock = DockStyle.Left, AutoSize = false, Width = 260, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        Func<Parameter, string> description;

        protected BaseParameterControl(Parameter parameter)
        {
            Parameter = parameter;
            Height = 28;
            Controls.Add(caption);
            parameter.PropertyChanged += Parameter_PropertyChanged;
        }

        public Parameter Parameter { get; }

        public Func<Parameter, string> Description
        {
            get => description;
            set { description = value; caption.Text = value?.Invoke(Parameter) ?? Parameter.Name; }
        }

        void Parameter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(Parameter.EEPValue) || !IsHandleCreated) return;
            BeginInvoke(new Action(ShowValue));
        }

        protected abstract void ShowValue();

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ShowValue();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Parameter.PropertyChanged -= Parameter_PropertyChanged;
            base.Dispose(disposing);
        }
    }

    /// <summary>A parameter typed in a text box; Enter or leaving the box writes it (a value out of range is put back).</summary>
    public class ParameterTextBox : BaseParameterControl
    {
        readonly TextBox box = new TextBox { Dock = DockStyle.Fill };

        public ParameterTextBox(Parameter parameter) : base(parameter)
        {
            Controls.Add(box);
            box.BringToFront();
            box.Leave += (s, e) => Commit();
            box.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Commit(); };
        }

        void Commit()
        {
            if (box.Text != Convert.ToString(Parameter.EEPValue) && !Parameter.Write(box.Text)) ShowValue();
        }

        protected override void ShowValue() => box.Text = Convert.ToString(Parameter.EEPValue);
    }

    /// <summary>A parameter chosen from its inputs ("value:text").</summary>
    public class ParameterCombobox : BaseParameterControl
    {
        readonly ComboBox box = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };

        public ParameterCombobox(Parameter parameter) : base(parameter)
        {
            box.Items.AddRange(parameter.Inputs);
            Controls.Add(box);
            box.BringToFront();
            box.SelectionChangeCommitted += (s, e) => { if (!Parameter.Write(Value(box.SelectedItem as string))) ShowValue(); };
        }

        static string Value(string input) => input?.Split(':')[0].Trim();

        protected override void ShowValue() =>
            box.SelectedItem = Parameter.Inputs.FirstOrDefault(p => Value(p) == Convert.ToString(Parameter.EEPValue));
    }
}
