/*
 * User control that shows one Axis's pulse-per-revolution and zero-width parameters as editable
 * text, and writes the edited text back to that Axis when SetParameter is called.
 */
using System;
using System.Windows.Forms;

namespace Simulator
{
    public partial class AxisPanel : UserControl
    {
        Axis m_Axis = null;

        public AxisPanel()
        {
            InitializeComponent();
        }

        public AxisPanel(Axis axis, int index)
            : this()
        {
            m_Axis = axis;

            this.AxisGroup.Text = string.Format("轴{0}", index + 1);
            this.CommandPPR.Text = m_Axis.CommandPPR.ToString();
            this.EncoderPPR.Text = m_Axis.EncoderPPR.ToString();
            this.ZeroWidth.Text = m_Axis.ZeroWidth.ToString();
        }

        public void SetParameter()
        {
            // Int32.Parse throws on empty or non-numeric text. Fields assigned before the failing
            // one keep their new values.
            m_Axis.CommandPPR = Int32.Parse(this.CommandPPR.Text);
            m_Axis.EncoderPPR = Int32.Parse(this.EncoderPPR.Text);
            m_Axis.ZeroWidth = Int32.Parse(this.ZeroWidth.Text);
        }
    }
}
