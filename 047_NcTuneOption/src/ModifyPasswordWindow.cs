/*
 * Dialog that changes a password. It checks the old entry against the owner's current value and
 * checks that the new entry matches the confirmation. If both pass, it writes the new value into
 * the owner's Modify part, sets Start, logs success and closes the hosting window.
 */
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using NcTune.DialogBox;
using Bravevia.Phoenix.LogService;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;


namespace NcTune.Option
{
    /// <summary>
    /// ModifyPasswordWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ModifyPasswordWindow
    {
        public ModifyPasswordWindow(Bravevia.Phoenix.UI.Controls.Password ps)
        {
            PasswordOwner = ps;
            InitializeComponent();
            // Focus starts in the old-password box so the user can type at once.
            pbx_Old.Focus();
        }

        public Bravevia.Phoenix.UI.Controls.Password PasswordOwner
        {
            get;
            set;
        }

        //点击[修改密码]按钮
        private void ModifyPassword_Click(object sender, RoutedEventArgs e)
        {
            string oldPassword = pbx_Old.Password;
            string newPassword = pbx_New.Password;
            string confirmPassword = pbx_Confirm.Password;
            //判断数据的正确性
            if (PasswordOwner.Value != oldPassword)
            {
                // On a wrong old password only a warning is logged, and the dialog stays open for
                // another try.
                Log.Warning(ResourceService.GetString("NcTune.Option.OldPasswordWrong"));
                return;
            }
            // If the new and confirm boxes are both empty they match, so an empty new password
            // gets through this check.
            if (newPassword != confirmPassword)
            {
                Log.Warning(ResourceService.GetString("NcTune.Option.SetNewPasswordWrong"));
                return;
            }
            //设置属性
            PasswordOwner.Modify.Value = newPassword;
            // Value is assigned before Start, so the new password is already in place when Start
            // is set.
            PasswordOwner.Modify.Start = true;
            Log.Information(ResourceService.GetString("NcTune.Option.ModifyPasswordSuccess"));
          
            // The dialog host found for this control is cast to Window; closing it ends the dialog
            // only after a successful change.
            Window window = (Window)Input.GetDialog(this);
            window.Close();
        }
    }
}
