/*
 * WPF user control with no behavior beyond its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace NcTune.BusAdjust
{
    /// <summary>
    /// YaskawaAdjustView.xaml 的交互逻辑
    /// </summary>
    public partial class YaskawaAdjustView : UserControl
    {
        public YaskawaAdjustView()
        {
            // Without this call, the control shows nothing.
            InitializeComponent();
        }
    }
}
