/*
 * Form that adds one AxisPanel per axis to a flow panel and keeps the designer's button panel
 * last. When the update button is clicked, it writes every panel's text into that panel's Axis.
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
            : this()
        {
            AddItems(axes);
        }

        void AddItems(Axis[] axes)
        {
            // The designer adds only the button panel. Any other count shows a message, but the
            // method still continues.
            if (AxesParameters.Controls.Count != 1)
            {
                MessageBox.Show("子项添加失败");
            }

            // s is the designer's button panel, taken before the axis panels are appended.
            Control s = AxesParameters.Controls[0];
            int i = 0;
            for (; i < axes.Length; i++)
            {
                AxisPanel newItem = new AxisPanel(axes[i], i);
                AxesParameters.Controls.Add(newItem);
            }
            // This moves the button panel from index 0 to index axes.Length, after all the axis
            // panels; with 4 axes it ends at index 4.
            AxesParameters.Controls.SetChildIndex(s, i);
        }

        private void UpdateSettings(object sender, EventArgs e)
        {
            // If one panel's text fails to parse, the exception stops the loop and later axes are
            // left unchanged.
            foreach (var item in AxesParameters.Controls)
            {
                if (item is AxisPanel)
                {
                    (item as AxisPanel).SetParameter();
                }
            }
        }
    }
}
