using System.Windows;
using System.Windows.Controls;

namespace NcTune.DialogBox.ContinueWithoutAdvAuto
{
    /// <summary>
    /// ContinueWithoutAdvAuto.xaml 的交互逻辑
    /// </summary>
    public partial class ContinueWithoutAdvAuto : UserControl
    {
        /// <summary>
        /// Static, so the "always show" choice is shared by every instance of this dialog for the
        /// life of the process.
        /// </summary>
        private static bool isAlwaysShowTheMessage = true;
        public static bool IsAlwaysShowTheMessage
        {
            get { return isAlwaysShowTheMessage; }
            private set { isAlwaysShowTheMessage = value; }
        }
        public ContinueWithoutAdvAuto()
        {
            InitializeComponent();
            // Setting IsChecked fires the Checked handler, which resets the shared flag to true
            // every time the dialog is built.
            cbxAlwaysShow.IsChecked = true;
        }

        private void BtnYes_Click(object sender, RoutedEventArgs e)
        {
            // The buttons only act when hosted in a CommonDialog. They record Yes or Cancel as a
            // string in CloseDialogResult (the callers go on only on "Yes"), then close the window.
            var win = Window.GetWindow(this) as CommonDialog;
            if (win != null)
            {
                win.CloseDialogResult = CDialogResult.Yes.ToString();
                win.Close();
            }
        }
        private void BtnNo_Click(object sender, RoutedEventArgs e)
        {
            var win = Window.GetWindow(this) as CommonDialog;
            if (win != null)
            {
                win.CloseDialogResult = CDialogResult.Cancel.ToString();
                win.Close();
            }
        }
        private void CbxAlwaysShow_Checked(object sender, RoutedEventArgs e)
        {
            IsAlwaysShowTheMessage = true;
        }

        private void CbxAlwaysShow_Unchecked(object sender, RoutedEventArgs e)
        {
            IsAlwaysShowTheMessage = false;
        }
    }
}
