/*
 * Dialog where the user enters a registration code; the dialog closes only when registration
 * succeeds.
 */
using System.Windows;
using System.Windows.Controls;
using NcTune.DialogBox;


namespace NcTune.Option
{
    /// <summary>
    /// RegisterDialog.xaml 的交互逻辑
    /// </summary>
    public partial class RegisterDialog
    {
        public RegisterDialog(Register rg)
        {
            Register = rg;
            InitializeComponent();
            tbxRegCode.Focus();
        }

        internal Register Register
        {
            get;
            set;
        }

        private void Confirm_Click(object sender, RoutedEventArgs e)
        {
            // Assigning RegCode runs registration right away, so RegResult already holds this
            // attempt's outcome on the next line.
            Register.RegCode = tbxRegCode.Text;
            if (Register.RegResult)
            {
                Window window = (Window)Input.GetDialog(this);
                window.Close();
            }
            // After a failure the text is selected so the user can retype it; these lines also run
            // after a successful close.
            tbxRegCode.SelectAll();
            tbxRegCode.Focus();
        }
    }
}
