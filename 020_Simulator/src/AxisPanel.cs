/*
 * Shows one Axis's CommandPPR, EncoderPPR and ZeroWidth in text boxes, and SetParameter parses the
 * boxes back into that same Axis object.
 */
using System.Windows.Forms;

namespace Simulator
{
    public partial class AxisPanel : UserControl
    {
        Axis m_Axis;

        public AxisPanel()
        {
            InitializeComponent();
        }

        public AxisPanel(Axis axis, int index)
        {
            InitializeComponent();

            m_Axis = axis;
            AxisGroup.Text = string.Format("轴{0}", index + 1);
            CommandPPR.Text = m_Axis.CommandPPR.ToString();
            EncoderPPR.Text = m_Axis.EncoderPPR.ToString();
            ZeroWidth.Text = m_Axis.ZeroWidth.ToString();
        }

        /// <summary>
        /// int.Parse throws on non-numeric text; the fields are set in order, so a failure on a
        /// later box leaves the earlier ones already changed.
        /// </summary>
        public void SetParameter()
        {
            m_Axis.CommandPPR = int.Parse(CommandPPR.Text);
            m_Axis.EncoderPPR = int.Parse(EncoderPPR.Text);
            m_Axis.ZeroWidth = int.Parse(ZeroWidth.Text);
        }
    }
}
