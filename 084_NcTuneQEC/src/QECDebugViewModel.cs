using System.Collections.Generic;
using GalaSoft.MvvmLight;
using NcTune.Delegate;

namespace NcTune.QEC
{
    public class QECDebugViewModel : ViewModelBase
    {
        public InnerQECDebugViewModel DataContext { get; private set; }

        private Dictionary<Channel, InnerQECDebugViewModel> entityCollection;

        /// <summary>
        /// One inner view model per channel is kept, so switching back restores earlier state.
        /// </summary>
        public QECDebugViewModel()
        {
            this.entityCollection = new Dictionary<Channel, InnerQECDebugViewModel>();
            // With no current channel there is no inner view model yet; the channel change
            // handler builds it once a channel becomes current. The handler is attached after the
            // inner view model is built, so a failed build leaves no handler behind.
            if (ChannelManager.CurrentChannel != null)
            {
                InnerQECDebugViewModel viewModel = new InnerQECDebugViewModel(ChannelManager.CurrentChannel);
                entityCollection.Add(ChannelManager.CurrentChannel, viewModel);
                DataContext = viewModel;
            }
            ChannelManager.CurrentChannelChanged += new System.EventHandler<ChannelChangedEventArgs>(ChannelManager_ChannelChangedEventHandler);
        }

        void ChannelManager_ChannelChangedEventHandler(object o, ChannelChangedEventArgs e)
        {
            Channel curr = e.NewChannel;
            if (this.entityCollection.ContainsKey(curr))
            {
                DataContext = this.entityCollection[curr];
            }
            else
            {
                var entityViewModel = new InnerQECDebugViewModel(curr);
                entityCollection.Add(curr, entityViewModel);
                DataContext = entityViewModel;
            }
            // Raised manually because the setter is a plain auto-property; without it the bound
            // view keeps the old channel.
            RaisePropertyChanged("DataContext");
        }

    }
}
