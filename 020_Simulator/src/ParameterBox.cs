/*
 * Lists one AxisPanel per axis, followed by the designer's button panel; the update button makes
 * each AxisPanel write its text back into its Axis.
 */
using System;
using System.Windows.Forms;

namespace Simulator
{
    public partial class ParameterBox : Form
    {
        public ParameterBox()
        {
            InitializeComponent();
        }

        public ParameterBox(Axis[] axes)
        {
            InitializeComponent();

            AddItems(axes);
        }

        private void AddItems(Axis[] axes)
        {
            // The button panel must be the only child here; otherwise a message is shown and the
            // method carries on.
            if (AxesParameters.Controls.Count != 1)
            {
                MessageBox.Show("子项添加失败");
            }
            Control temp = AxesParameters.Controls[0];

            for (int i = 0; i < axes.Length; i++)
            {
                AxisPanel item = new AxisPanel(axes[i], i);
                AxesParameters.Controls.Add(item);
            }

            // Moves the original first child behind the new panels: with 4 axes the children hold
            // indices 0–4, and the button panel moves to 4, the last slot.
            AxesParameters.Controls.SetChildIndex(temp, axes.Length);
        }

        private void UpdateSettings(object sender, EventArgs e)
        {
            foreach (Control control in AxesParameters.Controls)
            {
                // Other controls are skipped; a parse error in one panel throws, and later panels
                // are not applied.
                if (control is AxisPanel)
                    (control as AxisPanel).SetParameter();
            }
        }
    }
}
