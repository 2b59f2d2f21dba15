/*
 * Plugs a custom input window into ControlsInput: assigning AttachWindowSetting, whatever the
 * value, subscribes SetWindowSetting to ControlsInput.WindowSetting, which then builds a
 * LuaInputMain for the Phoenix input context it receives.
 */
using Bravevia.Phoenix.UI.Interactions;
using Bravevia.Phoenix.UI.Controls;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// 附加输入界面窗口
    /// </summary>
    public class InputWindowSettingHelper
    {
        /// <summary>
        /// 附加输入界面自定义
        /// </summary>
        public bool AttachWindowSetting
        {
            set
            {
                ControlsInput.WindowSetting += SetWindowSetting;
            }
        }

        private System.Windows.Window SetWindowSetting(Phoenix.UI.Controls.InputDataContext inputDataContext)
        {
            return new LuaInputMain(inputDataContext);
        }

    }
}
