/*
 * Keeps one InnerToolCompensationsViewModel per channel and exposes the one for the current
 * channel as DataContext. A dictionary keyed by Channel caches the models, so switching back to an
 * earlier channel reuses its existing model rather than building a new one. Each switch raises a
 * change notification for DataContext, which is what bound views follow.
 */
using Bravevia.Phoenix.MotionControl.Channel;
using System.Collections.Generic;
using System.ComponentModel;

namespace NcTune
{
    /// <summary>
    /// 刀补信息试图模型
    /// </summary>
    public class ToolCompensationsViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// 实体视图模型集合
        /// </summary>
        Dictionary<Channel, InnerToolCompensationsViewModel> entityCollection;

        /// <summary>
        /// 获取数据上下文
        /// </summary>
        public InnerToolCompensationsViewModel DataContext { get; private set; }

        /// <summary>
        /// 功能说明：视图模型的构造函数。
        /// </summary>
        public ToolCompensationsViewModel()
        {
            // Keyed by channel; entries are added and never removed.
            entityCollection = new Dictionary<Channel, InnerToolCompensationsViewModel>();
            // The first entry is for the channel that is current at construction time; with none,
            // the channel change handler builds it later.
            if (ChannelManager.CurrentChannel != null)
            {
                InnerToolCompensationsViewModel model = new InnerToolCompensationsViewModel(ChannelManager.CurrentChannel);
                // No change notification is raised here, so a binding created afterwards reads
                // this value when it attaches.
                this.DataContext = model;
                this.entityCollection.Add(ChannelManager.CurrentChannel, model);
            }
            ChannelManager.ChannelChangedEventHandler += this.ChannelManager_ChannelChangedEventHandler;///这种没有移除方法
        }


        /// <summary>
        /// 通道改变事件
        /// </summary>
        /// <param name="oldChannel"></param>
        /// <param name="newChannel"></param>
        private void ChannelManager_ChannelChangedEventHandler(Channel oldChannel, Channel newChannel)
        {
            // Example: switching from channel A to B and back to A returns the same model that was
            // built for A the first time.
            if (this.entityCollection.ContainsKey(newChannel))
            {
                this.DataContext = this.entityCollection[newChannel];
            }
            else
            {
                ///新通道，则新建一个ViewModel，
                InnerToolCompensationsViewModel model = new InnerToolCompensationsViewModel(newChannel);
                this.entityCollection.Add(newChannel, model);
                this.DataContext = model;
            }

            // Raised in both cases, including a switch to a channel that is already cached.
            this.OnPropertyChanged("DataContext");
        }

        #region 属性通知

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {

            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

        }

        #endregion
    }

}
