/*
 * Edits one Axis's command pulses per revolution, encoder pulses per revolution and zero width.
 * The axis constructor copies the three values into text boxes, and SetParameter parses the boxes
 * back into that same Axis object.
 */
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

        public AxisPanel(Axis axis,int index)            
        {
            InitializeComponent();
            m_Axis = axis;
            // index is zero-based, so axis 0 gets the title 轴1.
            this.AxisGroup.Text = string.Format("轴{0}", index + 1);
            this.CommandPPR.Text = m_Axis.CommandPPR.ToString();
            this.EncoderPPR.Text = m_Axis.EncoderPPR.ToString();
            this.ZeroWidth.Text = m_Axis.ZeroWidth.ToString();
        }


        #region 设置

        /// <summary>
        /// m_Axis is set only by the axis constructor, so this needs that constructor. int.Parse
        /// throws on blank or non-numeric text, and fields assigned before the failing box keep
        /// their new values.
        /// </summary>
        public void SetParameter()
        {
            m_Axis.CommandPPR = int.Parse(CommandPPR.Text);
            m_Axis.EncoderPPR = int.Parse(EncoderPPR.Text);
            m_Axis.ZeroWidth = int.Parse(ZeroWidth.Text);
        }
        #endregion
    }
}
