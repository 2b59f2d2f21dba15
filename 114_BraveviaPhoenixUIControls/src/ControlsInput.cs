/*
 * Shows a modal input dialog for an InputDataContext and reports whether it closed with a true
 * result. The window comes from the WindowSetting factory when one is assigned and is otherwise a
 * LuaInputMain, and a blank title is replaced by a localized default.
 */
using System;
using System.Windows;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.UI.Interactions.Controls;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 输入框静态控制类
    /// </summary>
    public static class ControlsInput
    {
        /// <summary>
        /// 输入框样式设置
        /// </summary>
        public static Func<InputDataContext, Window> WindowSetting;

        /// <summary>
        /// 显示Lua参数输入框
        /// </summary>
        /// <param name="context">输入框数据</param>
        /// <param name="title">输入框标题，默认为Default</param>
        /// <returns>是否点击确定</returns>
        public static bool InputLuaValue(InputDataContext context, string title = "")
        {
            Window luaInputWindow = WindowSetting == null ? new LuaInputMain(context) : WindowSetting.Invoke(context);
            if (string.IsNullOrWhiteSpace(title))
            {
                luaInputWindow.Title = Localizer.LS("UI.Controls.DefaultDialogTitle", "输入框");
            }
            else 
            {
                luaInputWindow.Title = title;
            }
            // ShowDialog returns bool?, and Value is true only when the window's DialogResult was
            // set to true.
            return luaInputWindow.ShowDialog().Value;
        }
        /// <summary>
        /// 显示Lua参数输入框
        /// </summary>
        /// <param name="context">输入框数据</param>
        /// <param name="title">输入框标题，默认为Default</param>
        /// <param name="w">父窗口</param>
        /// <returns>是否点击确定</returns>
        public static bool InputLuaValue(Window w, InputDataContext context, string title = "")
        {
            Window luaInputWindow = WindowSetting == null ? new LuaInputMain(context) : WindowSetting.Invoke(context);
            if (string.IsNullOrWhiteSpace(title))
            {
                luaInputWindow.Title = Localizer.LS("UI.Controls.DefaultDialogTitle", "输入框");
            }
            else
            {
                luaInputWindow.Title = title;
            }
            // A null w leaves whatever owner the window already has.
            if (w != null)
                luaInputWindow.Owner = w;
            return luaInputWindow.ShowDialog().Value;
        }
    }
}
