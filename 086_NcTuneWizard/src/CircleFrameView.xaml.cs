/*
 * WPF user control code-behind; its layout comes entirely from markup.
 */
using System.Windows.Controls;
using System.Windows;



namespace NcTune.Wizard
{
    /// <summary>
    /// CircleFrameView.xaml 的交互逻辑
    /// </summary>
    public partial class CircleFrameView : UserControl
    {
        public CircleFrameView()
        {
            // Loads the elements declared in XAML into this control.
            InitializeComponent();
        }

        
    }
}
