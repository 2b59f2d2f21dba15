/*
 * A menu command that brings the single-axis driver parameter pad to the front. It is disabled
 * when the controller type is 0.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using Bravevia.Phoenix.Framework;

namespace NcTune
{
    /// <summary>
    /// 伺服驱动器参数菜单命令类
    /// </summary>
    public class DriverParameterMenuItem : AbstractMenuCommand
    {
        /// <summary>
        /// 菜单是否可用
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                // A controller type of 0 disables the item regardless of the base class state.
                if (Phoenix.G.Mcc.ControllerType == 0)
                {
                    return false;
                }
                return base.IsEnabled;
            }
        }

        /// <summary>
        /// 执行菜单命令的方法
        /// </summary>
        public override void Run()
        {
            // If no such pad is registered, the command does nothing.
            PadDescriptor pad = SD.Workbench.GetPad(typeof(DriverParameterPad));
            if (pad != null)
            {
                pad.BringPadToFront();
            }
        }
    }
}
