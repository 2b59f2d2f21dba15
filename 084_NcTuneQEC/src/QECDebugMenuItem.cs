/*
 * Adds a workbench menu command that tracks the current channel and raises the QEC debug pad. It
 * is enabled only with a non-dummy controller and a current channel, and it never shows as
 * checked.
 */
using System;
using ICSharpCode.Core;
using NcTune.Delegate;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.SharpDevelop;

namespace NcTune.QEC
{
    /// <summary>
    /// 覆盖菜单的功能
    /// </summary>
    public class QECDebugMenuItem : AbstractCheckableMenuCommand
    {
        /// <summary>
        /// 存放当前通道对象
        /// </summary>
        private Channel channel;

        public QECDebugMenuItem()
            : base()
        {
            // Takes the channel current at construction; the handler below then keeps it in step
            // with later changes.
            this.channel = ChannelManager.CurrentChannel;
            ChannelManager.CurrentChannelChanged += new EventHandler<ChannelChangedEventArgs>(OnChannelChanged);
        }

        private void OnChannelChanged(object o, ChannelChangedEventArgs e)
        {
            this.channel = e.NewChannel;
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        public override bool IsChecked
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// 是否启用
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                // A dummy controller disables the command even when a channel exists.
                if (MotionControl.MCC.Instance.ControllerType == MotionControl.MCC.ControllerTypes.Dummy)
                {
                    return false;
                }
                if (this.channel == null)
                {
                    return false;
                }
                return true;
            }
        }

        public override void Run()
        {
            // Every pad whose class string matches exactly is brought to the front; no pad is
            // created if none matches.
            foreach (PadDescriptor pad in SD.Workbench.PadContentCollection)
            {
                if (pad.Class == "NcTune.QEC.QECDebugPad")
                {
                    pad.BringPadToFront();
                }
            }
        }
    }
}
