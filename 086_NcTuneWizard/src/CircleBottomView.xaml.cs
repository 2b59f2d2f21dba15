/*
 * WPF user control code-behind that adds no logic beyond loading its markup.
 */
using System.Windows.Controls;
using System.Windows;



namespace NcTune.Wizard
{
    /// <summary>
    /// CircleBottomView.xaml 的交互逻辑
    /// </summary>
    public partial class CircleBottomView : UserControl
    {
        public CircleBottomView()
        {
            // Builds the element tree declared in the matching XAML.
            InitializeComponent();
        }

        
    }
}
