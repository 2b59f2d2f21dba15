/*
 * Code-behind for a WPF window whose constructor loads its XAML-defined content, while its Back
 * and Next click handlers take no action.
 */
using System.Windows;

namespace Bravevia.Phoenix.UI.Interactions
{
    /// <summary>
    /// DefaultWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DefaultWindow
    {
        public DefaultWindow()
        {
            InitializeComponent();
        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Next_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
