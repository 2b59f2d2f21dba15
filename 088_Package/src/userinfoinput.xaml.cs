/*
 * Code-behind for the user-details page; it binds to the shared wizard view model, focuses the
 * client name box on load, and lets a routed command move focus to any named text box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Package
{
    /// <summary>
    /// UserInfoInput.xaml 的交互逻辑
    /// </summary>
    public partial class UserInfoInput : UserControl
    {
        public UserInfoInput()
        {
            DataContext = DiagnosisPackViewModel.Instance;

            InitializeComponent();

            Loaded += new RoutedEventHandler(UserInfoInput_Loaded);
        }

        void UserInfoInput_Loaded(object sender, RoutedEventArgs e)
        {
            tbClientName.Focus();
        }
        /// <summary>
        /// Ignored unless the parameter names a TextBox on this page.
        /// </summary>
        public void SetControlFocus(object sender, ExecutedRoutedEventArgs e)
        {
            if (e != null)
            {
                string controlName = e.Parameter as string;
                if (controlName != null)
                {
                    TextBox c = FindName(controlName) as TextBox;
                    if (c != null)
                    {
                        c.Focus();
                    }
                }
            }
        }
    }
}
