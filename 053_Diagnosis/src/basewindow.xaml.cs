/*
 * Dialog window that shows any ContentControl in its WindowContent area; its close button just
 * closes the window.
 */
using System.Windows;
using System.Windows.Controls;

namespace Diagnosis
{
    public partial class BaseWindow: Window
    {
        public BaseWindow(ContentControl content , string title="HeathSystem")
        {
            InitializeComponent();
            this.WindowContent.Content = content;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
