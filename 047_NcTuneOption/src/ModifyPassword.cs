/*
 * Menu command that opens the dialog for changing the manufacturer password. It is enabled only
 * while every channel is idle.
 */
using System.Text;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.UI.Controls;
using NcTune.DialogBox;
using NcTune.Delegate;
using Bravevia.Phoenix.LogService;


namespace NcTune.Option
{
    public class ModifyPassword : AbstractCheckableMenuCommand
    {
        public override bool IsEnabled
        {
            get
            {
                Channels channels = ChannelManager.Channels;
                // With no channel collection the command is disabled. Any channel that is not idle
                // also disables it, so a password cannot be changed while work is running.
                if (channels == null) return false;
                for (int i = 0; i < channels.Count; i++)
                    if (channels[i].State != ChannelState.Idle)
                        return false;
                return true;
            }
        }

        public override bool IsChecked
        {
            // The item is never shown as checked.
            get { return false; }
        }

        public override void Run()
        {
            Password password = PhoenixDelegate.Get<Password>(Phoenix.Prefix_Sharp + "Manufacturer");
            // If no password object is registered under the prefixed name, the command does
            // nothing.
            if (password == null) return;

            ModifyPasswordWindow mpw = new ModifyPasswordWindow(password);
            NcTune.DialogBox.Input.ShowDialog(ICSharpCode.Core.ResourceService.GetString("NcTune.Option.ModifyPassword"), mpw);
        }
    }
} 
