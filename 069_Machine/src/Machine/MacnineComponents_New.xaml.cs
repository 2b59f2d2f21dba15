/*
 * Code-behind for a user control that loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Machine
{
    /// <summary>
    /// MacnineComponents_New.xaml 的交互逻辑
    /// </summary>
    public partial class MacnineComponents_New : UserControl
    {
        public MacnineComponents_New()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The button saves through the shared view model instance.
            MachineComponentsViewModel.Instance.Save();
        }
    }
}
