/*
 * Code-behind for the modal dialog where the user enters a registration code and confirms it
 * through the Register instance that Register.Show assigns.
 */
using System.Windows;

namespace Bravevia.Phoenix.UI.Controls
{
    //注册窗口
    public partial class RegisterDialog : Window
    {
        public RegisterDialog()
        {
            Icon = Application.Current.MainWindow.Icon;
            InitializeComponent();
            tbxRegCode.Focus();
        }

        // 设置注册对象
        internal Register Register { get; set; }

        // 确定
        private void Confirm_Click(object sender, RoutedEventArgs e)
        {
            // A successful registration closes the dialog; otherwise the text is selected for
            // retyping.
            Register.RegCode = tbxRegCode.Text;
            if (Register.RegResult)
            {
                Close();
            }
            tbxRegCode.SelectAll();
            tbxRegCode.Focus();
        }
    }
}
