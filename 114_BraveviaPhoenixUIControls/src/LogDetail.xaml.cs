/*
 * Code-behind for the window defined in LogDetail.xaml; its button handler closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// LogDetail.xaml 的交互逻辑
    /// </summary>
    public partial class LogDetail : Window
    {
        public LogDetail()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
