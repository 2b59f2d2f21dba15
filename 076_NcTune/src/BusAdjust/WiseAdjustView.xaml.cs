/*
 * WPF user control whose code adds nothing beyond its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace NcTune.BusAdjust
{
    /// <summary>
    /// WiseAdjustView.xaml 的交互逻辑
    /// </summary>
    public partial class WiseAdjustView : UserControl
    {
        public WiseAdjustView()
        {
            // Builds the XAML-declared child elements.
            InitializeComponent();
        }
    }
}
