/*
 * WPF command that opens the registration dialog. It can run only while every channel is idle. Its
 * Register instance is created once from the given path and reused for each dialog it opens.
 */
using System;
using System.Text;
using System.Windows.Input;
using System.Windows;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using NcTune.DialogBox;
using Bravevia.Phoenix.Framework;
using NcTune.Delegate;
using Bravevia.Phoenix.LogService;


namespace NcTune.Option
{
    public class RegisterCommand : ICommand
    {
        private Register register;

        public event EventHandler CanExecuteChanged
        {
            // Forwarding to CommandManager.RequerySuggested makes WPF re-check CanExecute on its
            // own whenever input or focus changes.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }


        public RegisterCommand(string regInfo)
        {
            register = new Register(regInfo);
        }

        public bool CanExecute(object parameter)
        {
            Channels channels = ChannelManager.Channels;
            if (channels == null) return false;
            for (int i = 0; i < channels.Count; i++)
                if (channels[i].State != ChannelState.Idle)
                {
                    // A warning is logged each time WPF evaluates CanExecute while a channel is
                    // busy, not only when the user clicks.
                    Log.Warning(ResourceService.GetString("NcTune.Option.CanNotOperation"));
                    return false;
                }
            if (register == null) return false;
            return true;
        }

        public void Execute(object parameter)
        {
            RegisterDialog rd = new RegisterDialog(register);
            // The device number is filled in before the dialog is shown, so it is visible as soon
            // as the dialog opens.
            rd.tbkDeviceNo.Text = register.DeviceNo;
            Input.ShowDialog(ResourceService.GetString("NcTune.Option.Register"), rd);
        }
    }
}
