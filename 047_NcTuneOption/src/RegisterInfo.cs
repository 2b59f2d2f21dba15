/*
 * Holds the two commands the about view binds to: one that closes the dialog and one that starts
 * registration.
 */
using System.Windows.Input;
using NcTune.DialogBox;

namespace NcTune.Option
{
    public class RegisterInfo
    {
        public RegisterInfo(string regInfo)
        {
            CloseDialog = new CloseDialogCommand(); 
            // The registration text is passed on to the command, where it is used as the lookup
            // path.
            Register = new RegisterCommand(regInfo);
        }

        public ICommand CloseDialog
        {
            get;
            private set;
        }

        public ICommand Register
        {
            get;
            private set;
        }
    }
}
