/*
 * Keeps a WPF button's State property in step with a Lua function named by StateFunction, by
 * polling that function. OnInitialized resolves the name once into a function object. Visibility
 * changes then attach or detach UpdateState on the application's idle timer, so only a visible
 * button polls. Each tick calls the function, parses its first result as an integer state, and
 * writes State only when the value changes. A missing result or a thrown call logs a warning,
 * stops polling and falls back to ENABLED. Closing the owning window disposes the function object.
 */
using LuaBase = NLua.LuaBase;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using static Bravevia.Phoenix.UI.Interactions.Scripts;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// （已过时）状态按钮
    /// <para>其状态主要根据Script脚本定义的状态函数获取</para>
    /// </summary>
    [Obsolete("已过时，请使用ScriptButton")]
    public class StateButton : Button
    {
        public StateButton()
        {
            // In the designer the constructor returns before subscribing, so no visibility-driven
            // polling is ever wired up there.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;
            IsVisibleChanged += (s, e) =>
            {
                if (UI.Interactions.UIFrames.IsInDesignerMode)
                {
                    //状态按钮，不支持设计器中预览
                    return;
                }
                if (!IsVisible)
                {
                    // Hiding the button unhooks the idle tick, so a hidden button never calls the
                    // script; showing it again re-adds the tick only if a function was resolved.
                    TryRemoveStateMonitor();
                    return;
                }
                if (stateFunction == null)
                    return;
                TryAddStateMonitor();
            };
        }
        #region 属性依赖项
        /// <summary>
        /// 状态
        /// </summary>
        public ScriptItemState State
        {
            get { return (ScriptItemState)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }
        /// <summary>
        /// 说明：用于表示按钮当前状态的依赖项
        /// </summary>
        public static readonly DependencyProperty StateProperty =
            DependencyProperty.Register("State", typeof(ScriptItemState), typeof(StateButton), new UIPropertyMetadata(ScriptItemState.ENABLED));
        #endregion
        #region 属性
        /// <summary>
        /// Holds the resolved function object; it stays null when StateFunction is blank, unknown
        /// or its lookup threw, and null disables every polling path.
        /// </summary>
        object stateFunction;
        /// <summary>
        /// This name is read only once, in OnInitialized, so changing it afterwards does not change
        /// which function is polled.
        /// </summary>
        public string StateFunction
        {
            get; set;
        }
        #endregion
        #region 添加和移除状态定时查看
        protected virtual void TryAddStateMonitor()
        {
            if (stateFunction == null)
                return;
            if (Runtime.Instance == null || Runtime.Instance.Application == null)
                return;
            // This runs an immediate update so State is correct before the first idle tick.
            UpdateState();
            // Removing the handler before adding it leaves exactly one subscription however often
            // the button is shown.
            Runtime.Instance.Application.MajorTimer.IdleTick -= Idle_Tick;//先解绑，然后绑定
            Runtime.Instance.Application.MajorTimer.IdleTick += Idle_Tick;
        }

        protected virtual void TryRemoveStateMonitor()
        {
            if (Runtime.Instance == null || Runtime.Instance.Application == null)
                return;
            Runtime.Instance.Application.MajorTimer.IdleTick -= Idle_Tick;
        }
        #endregion
        #region 方法
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (Interactions.UIFrames.IsInDesignerMode)
                return;

            if (!string.IsNullOrWhiteSpace(StateFunction))
            {
                try
                {
                    stateFunction = Lua.GetFunction(StateFunction);
                }
                catch
                {
                    // Any lookup exception is treated the same as a missing function: it gives a
                    // warning and no polling.
                    stateFunction = null;
                }
                if (stateFunction == null)
                    Log.Warning(String.Format(Localizer.LS("UI.Controls.FunctionNotExist", "{0}函数不存在！"), StateFunction));

                //绑定事件，在窗口关闭时释放状态函数
                Dispatcher.BeginInvoke(DispatcherPriority.Loaded, (Action)(() =>
                {
                    // This runs at Loaded priority so the window lookup happens after the control
                    // has been placed; if no window is found, the function is not disposed on
                    // close.
                    Window win = Window.GetWindow(this);
                    if (win != null)
                    {
                        // Removing before adding keeps a single Closed handler on the window.
                        win.Closed -= OnWindowClosed;
                        win.Closed += OnWindowClosed;
                    }
                }));
            }
        }
        private void OnWindowClosed(object s, EventArgs e)
        {
            // Disposal is queued at Background priority, after pending dispatcher work; only a
            // LuaBase instance is disposed.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (stateFunction is LuaBase)
                    ((LuaBase)stateFunction).Dispose();
            }), DispatcherPriority.Background);
        }
        void Idle_Tick(object sender, EventArgs e)
        {
            UpdateState();
        }
        void UpdateState()
        {
            if (!IsVisible)
                return;
            if (stateFunction == null)
                return;
            var curState = GetState();
            // Skipping equal values avoids a property change notification on every idle tick.
            if (curState == State)
                return;
            State = curState;
        }

        /// <summary>
        /// 获取状态
        /// </summary>
        /// <returns></returns>
        ScriptItemState GetState()
        {
            if (stateFunction == null)
                return ScriptItemState.ENABLED;
            try
            {
                var resultArr = Lua.CallFunction(stateFunction);
                if (resultArr == null)
                {
                    Log.Warning(String.Format(Localizer.LS("UI.Controls.StateFunctionNotResult", "{0}scriptbutton 的 StateFunction（{1}）函数没有返回值，此函数应该返回ScriptItemState类型值！"), this.Name, stateFunction));
                    // Polling stays off until the button becomes visible again and
                    // TryAddStateMonitor re-adds it.
                    TryRemoveStateMonitor();
                    return ScriptItemState.ENABLED;
                }
                int _state = -1;
                // A first result whose text is "2" becomes (ScriptItemState)2; a null, non-numeric
                // or fractional first result gives ENABLED without stopping the polling.
                if (resultArr[0] != null && int.TryParse(resultArr[0].ToString(), out _state))
                    return (ScriptItemState)_state;
                else
                    return ScriptItemState.ENABLED;
            
            }
            catch
            {
                // An exception thrown by the call is handled like an empty result: it logs the
                // same warning, stops polling and returns ENABLED.
                Log.Warning(String.Format(Localizer.LS("UI.Controls.StateFunctionNotResult", "{0}scriptbutton 的 StateFunction（{1}）函数没有返回值，此函数应该返回ScriptItemState类型值！"), this.Name, stateFunction));
                TryRemoveStateMonitor();
                return ScriptItemState.ENABLED;
            }
        }
        #endregion
    }
}
