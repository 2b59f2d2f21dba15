/*
 * Code-behind for a WPF user control with no logic of its own.
 */
using System.Windows.Controls;
using System.Windows;



namespace NcTune.Wizard
{
    /// <summary>
    /// PitchCompensationView.xaml 的交互逻辑
    /// </summary>
    public partial class PitchCompensationView : UserControl
    {
        public PitchCompensationView()
        {
            // Builds the control's layout from its XAML.
            InitializeComponent();
        }
    }
}
