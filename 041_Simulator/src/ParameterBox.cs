/*
 * Shows one AxisPanel for each Axis in a flowing layout, keeping the designer's button panel after
 * them. The button's click handler writes every panel's edited text back into its Axis. Axis is a
 * class, so these writes reach whoever holds the same array.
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

        /// <summary>
        /// Chaining to this() runs InitializeComponent first, so AxesParameters and its button
        /// panel exist before AddItems uses them.
        /// </summary>
        public ParameterBox(Axis[] axes)
            :this()
        {
            AddItems(axes);   
        }


        #region 添加控件

        private void AddItems(Axis[] axes)
        {
            // The designer puts exactly one child, the button panel, in AxesParameters. Any other
            // count only shows a message, and execution continues.
            if(AxesParameters.Controls.Count!=1)
            {
                MessageBox.Show("子项添加失败");
            }

            Control ctrl = AxesParameters.Controls[0];

            

            for (int i=0;i<axes.Length;i++)
            {
                AxisPanel axis = new AxisPanel(axes[i],i);
                AxesParameters.Controls.Add(axis);
                
            }

            // This moves the button panel to the end. With three axes, the order [button, a0, a1,
            // a2] becomes [a0, a1, a2, button].
            AxesParameters.Controls.SetChildIndex(ctrl,axes.Length);

        }

        private void UpdateSettings(object sender,EventArgs e)
        {
            // The button panel is also a child here, so the type test skips it. An exception from
            // one panel's SetParameter stops the loop, leaving earlier axes updated and later ones
            // unchanged.
            foreach(var ctrl in this.AxesParameters.Controls)
            {
                if(ctrl is AxisPanel)
                {
                    ((AxisPanel)ctrl).SetParameter();
                }
            }
        }
        #endregion
    }
}
