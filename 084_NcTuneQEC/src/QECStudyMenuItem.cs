/*
 * A menu command that brings the QEC study pad to the front. It tracks the current channel so it
 * can disable itself when there is none, and it is also disabled on a virtual controller.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using NcTune.Delegate;

namespace NcTune.QEC
{
    public class QECStudyMenuItem : AbstractCheckableMenuCommand
    {
        private Channel channel;

        public QECStudyMenuItem()
        {
            channel = ChannelManager.CurrentChannel;
            // Keeps channel in step with whichever channel the manager reports as current.
            ChannelManager.CurrentChannelChanged += OnChannelChanged;
        }

        void OnChannelChanged(object o, ChannelChangedEventArgs e)
        {
            channel = e.NewChannel;
        }

        /// <summary>
        /// 菜单项是否选中
        /// </summary>
        public override bool IsChecked
        {
            // The item never shows a check mark.
            get { return false; }
        }

        /// <summary>
        /// 菜单中是能使用
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                if (MCC.Instance.ControllerType == CardType.Virtual)
                    return false;
                if (channel == null)
                    return false;
                return true;
            }
        }

        public override void Run()
        {
            // Every pad whose class name matches is raised; if none matches, nothing happens.
            foreach (PadDescriptor item in SD.Workbench.PadContentCollection)
            {
                if (item.Class == "NcTune.QEC.QECStudyPad")
                {
                    item.BringPadToFront();
                }
            }
        }
    }
}
