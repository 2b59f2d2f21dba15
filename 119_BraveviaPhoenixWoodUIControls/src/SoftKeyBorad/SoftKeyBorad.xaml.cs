/*
 * WPF user control whose code-behind only loads its XAML-defined layout when constructed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Bravevia.Phoenix.Wood.UI.Controls.SoftKeyBorad
{
    /// <summary>
    /// SoftKeyBorad.xaml 的交互逻辑
    /// </summary>
    public partial class SoftKeyBorad : UserControl
    {
        public SoftKeyBorad()
        {
            // Loads the XAML markup for this control; without this call, its declared child
            // elements are not created.
            InitializeComponent();
        }
    }
}
