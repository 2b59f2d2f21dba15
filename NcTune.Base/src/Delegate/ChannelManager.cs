using System;
using Bravevia.Phoenix.MotionControl.Channel;

namespace NcTune.Delegate
{
    /// <summary>Old and new channel of a change of the NcTune workbench's current channel.</summary>
    public class ChannelChangedEventArgs : EventArgs
    {
        public ChannelChangedEventArgs(Channel oldChannel, Channel newChannel)
        {
            OldChannel = oldChannel;
            NewChannel = newChannel;
        }

        public Channel OldChannel { get; private set; }
        public Channel NewChannel { get; private set; }
    }

    public delegate void ChannelChangedHandler(Channel oldChannel, Channel newChannel);

    /// <summary>
    /// The channels of the controller ("#Channels") and the channel the NcTune pads work on. The current channel is
    /// the first one until another is chosen; when "#Channels" is replaced (the channels are configured again), the
    /// current channel follows to the new set's channel of the same index.
    /// </summary>
    public static class ChannelManager
    {
        static Channel current;

        public static Channels Channels
        {
            get { return PhoenixDelegate.Get<Channels>("#Channels"); }
        }

        public static Channel CurrentChannel
        {
            get
            {
                Channels channels = Channels;
                if (channels == null || channels.Count == 0)
                    return current;
                // A channel that is no longer in the set is replaced by the set's channel of its index (else the first).
                if (current == null || channels[current.Index] != current)
                    Select(channels[current == null ? 0 : current.Index] ?? channels[0]);
                return current;
            }
            set
            {
                if (value != null && value != current)
                    Select(value);
            }
        }

        /// <summary>Raised after the current channel changed.</summary>
        public static event EventHandler<ChannelChangedEventArgs> CurrentChannelChanged;

        /// <summary>The same change for handlers that take the old and new channel.</summary>
        public static event ChannelChangedHandler ChannelChangedEventHandler;

        static void Select(Channel channel)
        {
            Channel old = current;
            current = channel;
            if (old == null)
                return;
            CurrentChannelChanged?.Invoke(null, new ChannelChangedEventArgs(old, channel));
            ChannelChangedEventHandler?.Invoke(old, channel);
        }
    }
}
