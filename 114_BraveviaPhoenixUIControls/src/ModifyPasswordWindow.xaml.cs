/*
 * A dialog that changes the password held by PasswordOwner. When the button is clicked, the
 * handler checks the old password against PasswordOwner.Value and checks that both new entries
 * match, optionally ignoring case. It hands the new value to PasswordOwner.Modify and closes. If a
 * check fails, it logs a warning and leaves the window open.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.UI.Controls
{
    public partial class ModifyPasswordWindow
    {
        /// <summary>
        /// This must be set before the button is clicked, because the handler dereferences it
        /// without a null check.
        /// </summary>
        public Password PasswordOwner { get; set; }

        public ModifyPasswordWindow()
        {
            // Set before InitializeComponent so bindings in the window's markup resolve against
            // this window's own properties, such as ButtonStyle and PasswordStyle.
            DataContext = this;
            // This requires Application.Current and its MainWindow to exist when the dialog is
            // constructed.
            Icon = Application.Current.MainWindow.Icon;
            InitializeComponent();
            Old.Focus();
        }

        /// <summary>
        /// These are dependency properties so that the styles can be supplied through bindings or
        /// setters.
        /// </summary>
        public Style ButtonStyle
        {
            get { return (Style)GetValue(ButtonStyleProperty); }
            set { SetValue(ButtonStyleProperty, value); }
        }
        public static readonly DependencyProperty ButtonStyleProperty =
            DependencyProperty.Register("ButtonStyle", typeof(Style), typeof(ModifyPasswordWindow));

        public Style PasswordStyle
        {
            get { return (Style)GetValue(PasswordStyleProperty); }
            set { SetValue(PasswordStyleProperty, value); }
        }
        public static readonly DependencyProperty PasswordStyleProperty =
            DependencyProperty.Register("PasswordStyle", typeof(Style), typeof(ModifyPasswordWindow));

        private void ModifyPassword_Click(object sender, RoutedEventArgs e)
        {
            var oldpasswordInput = Old.Password;
            var newpasswordInput1 = New1.Password;
            var newpasswordInput2 = New2.Password;
            var oldpassword = PasswordOwner.Value;
            // All four strings are lowercased together, so both the comparison and the stored new
            // password ignore case; typing "AbC" stores "abc".
            if (PasswordOwner.IsIgnoreCase)
            {
                oldpasswordInput = oldpasswordInput.ToLower();
                newpasswordInput1 = newpasswordInput1.ToLower();
                newpasswordInput2 = newpasswordInput2.ToLower();
                oldpassword = oldpassword.ToLower();
            }
            // A wrong old password only logs a warning. The fields keep their text and the window
            // stays open for another try.
            if (oldpassword != oldpasswordInput)
            {
                Log.Warning(Localizer.LS("UI.Controls.ModifyOldPasswordError", "旧密码输入错误！"));
                return;
            }
            if (newpasswordInput1 != newpasswordInput2)
            {
                Log.Warning(Localizer.LS("UI.Controls.ModifyConfirmInputError", "两次新密码输入不正确！"));
                return;
            }

            // The new password goes through PasswordOwner.Modify rather than being written to
            // Value directly. Value is assigned before Start is set to true.
            PasswordOwner.Modify.Value = newpasswordInput1;
            PasswordOwner.Modify.Start = true;
            Log.Information(Localizer.LS("UI.Controls.ModifyPasswordSucessfull", "密码修改成功！"));
            // The dialog closes only on the success path.
            Close();
        }
    }
}
