/*
 * Keeps one InnerControlViewModel per channel and exposes the one for the current channel as
 * DataContext. The constructor seeds the cache with the current channel and subscribes to
 * ChannelManager.CurrentChannelChanged. On each change the handler reuses the cached view model or
 * creates and stores a new one, then raises a change notification so bindings pick up the swap.
 */
using GalaSoft.MvvmLight;
using System.Collections.Generic;
using System.Windows;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Channel.Motions;

namespace NcTune
{
    public class ControlViewModel : ViewModelBase
    {
        private Dictionary<Channel, InnerControlViewModel> entityCollection;

        public InnerControlViewModel DataContext { get; private set; }

        public ControlViewModel()
        {
            entityCollection = new Dictionary<Channel, InnerControlViewModel>();

            ChannelManager.CurrentChannelChanged += ChannelManager_ChannelChangedEventHandler;

            // The initial instance passes false as the second argument to GetInstance, while
            // channels added later pass true.
            InnerControlViewModel viewModel = InnerControlViewModel.GetInstance(ChannelManager.CurrentChannel, false);

            entityCollection.Add(ChannelManager.CurrentChannel, viewModel);
            DataContext = viewModel;
        }

        void ChannelManager_ChannelChangedEventHandler(object O, ChannelChangedEventArgs e)
        {
            Channel newChannel = e.NewChannel;

            if (entityCollection.ContainsKey(newChannel))
            {
                DataContext = entityCollection[newChannel];
            }
            else
            {
                InnerControlViewModel viewModel = InnerControlViewModel.GetInstance(newChannel, true);
                entityCollection.Add(newChannel, viewModel);
                DataContext = viewModel;
            }

            // This is raised on both branches, including when a cached entry is reused.
            this.RaisePropertyChanged("DataContext");
        }


    }
}
