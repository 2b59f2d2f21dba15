/*
 * WPF commands for manual axis motion. ManualCommand calls a Lua start or stop function with an
 * axis index and a direction letter, and ManualCommandInfo bundles the four start/stop and
 * positive/negative combinations for one index. TurboCommand toggles a Jog's turbo flag, and
 * SetManualCommand stores an optional manual type for a channel before switching it to manual
 * mode. Each command hooks CanExecuteChanged to CommandManager.RequerySuggested, so WPF re-queries
 * CanExecute on its own input events.
 */
using System;
using System.Windows.Input;

using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;

namespace NcTune
{
    public class ManualCommand : ICommand
    {
        /// <summary>
        /// A direction of 1 means positive; any other value is sent as negative.
        /// </summary>
        private int dir;
        private bool isStart;
        private int index;

        public ManualCommand(int direction, bool isStart, int index)
        {
            this.dir = direction;
            this.isStart = isStart;
            this.index = index;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // For example, isStart true, index 2 and dir -1 call Target.Manual.Start with 2 and
            // "N".
            Runtime.Instance.MainLua.CallFunction(isStart ?  "Target.Manual.Start" : "Target.Manual.Stop", index, dir == 1 ? "P" : "N");
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
            }
            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }
    }

    public class TurboCommand : ICommand
    {
        private Jog jog;

        public TurboCommand(Jog jog)
        {
            this.jog = jog;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // This flips the current value, so successive executions alternate turbo on and off.
            jog.Turbo = !jog.Turbo;
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
            }
            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }
    }

    public class SetManualCommand : ICommand
    {
        private Channel channel;
        private Increase increase;

        public SetManualCommand(Channel channel)
        {
            this.channel = channel;
            // Looked up by name once; the field is null when the Increase entry is not of type
            // Increase.
            this.increase = channel["Increase"] as Increase;
        }

        public bool CanExecute(object parameter)
        {
            // Execution is allowed only for an idle channel with a non-null parameter and an
            // Increase motion.
            if (channel.State != ChannelState.Idle || parameter == null || increase == null)
            {
                return false;
            }

            return true;
        }

        public void Execute(object parameter)
        {
            int type;
            // A parameter that does not parse as an integer leaves the stored flag unchanged, but
            // the channel still switches to manual.
            if (int.TryParse(parameter.ToString(), out type))
            {
                ModeManager.ManualFlag[channel.Index] = type;
            }

            ModeManager.ToManual(channel);
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
            }
            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }
    }

    public class ManualCommandInfo
    {
        /// <summary>
        /// All four commands share the same index; positive uses direction 1 and negative uses -1.
        /// </summary>
        public ManualCommandInfo(int index)
        {
            this.PositiveStart = new ManualCommand(1, true, index);
            this.NegativeStart = new ManualCommand(-1, true, index);

            this.PositiveStop = new ManualCommand(1, false, index);
            this.NegativeStop = new ManualCommand(-1, false, index);
        }

        public ICommand PositiveStart
        {
            get;
            set;
        }

        public ICommand PositiveStop
        {
            get;
            set;
        }

        public ICommand NegativeStart
        {
            get;
            set;
        }

        public ICommand NegativeStop
        {
            get;
            set;
        }
    }
}
