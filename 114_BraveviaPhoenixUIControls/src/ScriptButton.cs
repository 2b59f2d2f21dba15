/*
 * A WPF button whose state and click behaviour come from Lua functions named by StateFunction and
 * ActionFunction, looked up once in OnInitialized. While the button is visible and a state
 * function exists, it subscribes to the application's MajorTimer.IdleTick and copies the
 * function's result into State on each tick. A click calls the action function with the button and
 * eight parameters. Without one, it falls back to writing or toggling a member reached through the
 * SetPhoenix path. When the host window closes, the Lua functions are disposed and the timer
 * subscription is removed at Background dispatcher priority.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions;
using Bravevia.Phoenix.UI.Interactions.Controls;
using static Bravevia.Phoenix.UI.Interactions.Scripts;

namespace Bravevia.Phoenix.UI.Controls
{
    public class ScriptButton : System.Windows.Controls.Button
    {
        #region 属性

        /// <summary>
        /// Defaults to ENABLED. UpdateState overwrites it with the state function's result whenever
        /// the two differ.
        /// </summary>
        public static readonly DependencyProperty StateProperty =
            DependencyProperty.Register("State", typeof(ScriptItemState), typeof(ScriptButton),
                                        new UIPropertyMetadata(ScriptItemState.ENABLED));


        /// <summary>
        /// ActionParameter0 through ActionParameter7 are passed, in this order, after the button
        /// itself as the arguments of the action function.
        /// </summary>
        public static readonly DependencyProperty ActionParameter0Property =
            DependencyProperty.Register("ActionParameter0", typeof(Object), typeof(ScriptButton),
                new PropertyMetadata(null));
        public static readonly DependencyProperty ActionParameter1Property =
            DependencyProperty.Register("ActionParameter1", typeof(Object), typeof(ScriptButton),
                new PropertyMetadata(null));

        public static readonly DependencyProperty ActionParameter2Property =
            DependencyProperty.Register("ActionParameter2", typeof(Object), typeof(ScriptButton),
                new PropertyMetadata(null));

        public static readonly DependencyProperty ActionParameter3Property =
            DependencyProperty.Register("ActionParameter3", typeof(Object), typeof(ScriptButton),
                new PropertyMetadata(null));

        public static readonly DependencyProperty ActionParameter4Property =
            DependencyProperty.Register("ActionParameter4", typeof(Object), typeof(ScriptButton),
                new PropertyMetadata(null));

        public static readonly DependencyProperty ActionParameter5Property =
            DependencyProperty.Register("ActionParameter5", typeof(Object), typeof(ScriptButton),
                new PropertyMetadata(null));


        public static readonly DependencyProperty ActionParameter6Property =
            DependencyProperty.Register("ActionParameter6", typeof(Object), typeof(ScriptButton),
                new PropertyMetadata(null));


        public static readonly DependencyProperty ActionParameter7Property =
            DependencyProperty.Register("ActionParameter7", typeof(Object), typeof(ScriptButton),
                new PropertyMetadata(null));


        /// <summary>
        /// When true, SetPhoenixAction toggles the boolean value of the member instead of writing
        /// SetPhoenixValue.
        /// </summary>
        public static readonly DependencyProperty AutoReverseProperty =
            DependencyProperty.Register("AutoReverse", typeof(bool), typeof(ScriptButton), new UIPropertyMetadata(false));

        //set the phoenix;
        public static readonly DependencyProperty SetPhoenixProperty =
            DependencyProperty.Register("SetPhoenix", typeof(string), typeof(ScriptButton),
                new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// This value is written to the member as it is, null included, when AutoReverse is false.
        /// </summary>
        public static readonly DependencyProperty SetPhoenixValueProperty =
            DependencyProperty.Register("SetPhoenixValue", typeof(object), typeof(ScriptButton),
                new UIPropertyMetadata(null));

        /// <summary>
        /// This is a plain property read once in OnInitialized, so it must be set in markup or
        /// before initialization; later changes do nothing.
        /// </summary>
        public String StateFunction { get; set; }

        /// <summary>
        /// When this is non-blank, SetPhoenix is never resolved, even if the Lua lookup fails.
        /// </summary>
        public String ActionFunction { get; set; }

        public ScriptItemState State
        {
            get { return (ScriptItemState)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        public object ActionParameter0
        {
            get { return GetValue(ActionParameter0Property); }
            set { SetValue(ActionParameter0Property, value); }
        }

        public object ActionParameter1
        {
            get { return GetValue(ActionParameter1Property); }
            set { SetValue(ActionParameter1Property, value); }
        }

        public object ActionParameter2
        {
            get { return GetValue(ActionParameter2Property); }
            set { SetValue(ActionParameter2Property, value); }
        }

        public object ActionParameter3
        {
            get { return GetValue(ActionParameter3Property); }
            set { SetValue(ActionParameter3Property, value); }
        }

        public object ActionParameter4
        {
            get { return GetValue(ActionParameter4Property); }
            set { SetValue(ActionParameter4Property, value); }
        }

        public object ActionParameter5
        {
            get { return GetValue(ActionParameter5Property); }
            set { SetValue(ActionParameter5Property, value); }
        }

        public object ActionParameter6
        {
            get { return GetValue(ActionParameter6Property); }
            set { SetValue(ActionParameter6Property, value); }
        }

        public object ActionParameter7
        {
            get { return GetValue(ActionParameter7Property); }
            set { SetValue(ActionParameter7Property, value); }
        }


        [Obsolete("已过时")]
        public bool AutoReverse
        {
            get { return (bool)GetValue(AutoReverseProperty); }
            set { SetValue(AutoReverseProperty, value); }
        }

        /// <summary>
        /// 已过时
        /// </summary>
        [Obsolete("已过时")]
        public String SetPhoenix
        {
            get { return (String)GetValue(SetPhoenixProperty); }
            set { SetValue(SetPhoenixProperty, value); }
        }

        [Obsolete("已过时")]
        public object SetPhoenixValue
        {
            get { return GetValue(SetPhoenixValueProperty); }
            set { SetValue(SetPhoenixValueProperty, value); }
        }
        #endregion

        /// <summary>
        /// Both hold Lua function objects. They are null when the name was blank or not found, and
        /// again after the window closes.
        /// </summary>
        object stateFunction; 
        object clickFunction; 
        /// <summary>
        /// Only resolved when ActionFunction is blank.
        /// </summary>
        MemberAccessor phoenixAccessor;
        /// <summary>
        /// Cache for OwnerPage, filled the first time an XPage ancestor is found.
        /// </summary>
        XPage ownerPage;

        /// <summary>
        /// True only for the duration of the action call. The finally block resets it even when the
        /// script throws.
        /// </summary>
        private bool IsInAction { get; set; }

        private object o = new object();

        /// <summary>
        /// In design mode the visibility handler is never attached, so no timer subscription can
        /// start.
        /// </summary>
        public ScriptButton()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // Hiding the button stops the polling. Showing it again restarts the polling,
            // refreshing at once, which also re-arms a monitor that GetState stopped after an
            // error.
            this.IsVisibleChanged += (s, e) =>
            {
                if (UIFrames.IsInDesignerMode)
                {
                    return;
                }
                if (!this.IsVisible)
                {
                    TryRemoveStateMonitor();
                    return;
                }
                if(stateFunction == null)
                {
                    return;
                }
                TryAddStateMonitor();
            };
        }

        /// <summary>
        /// UpdateState runs immediately so State is correct before the first tick. The check on
        /// Runtime.Instance and its Application means nothing happens before the runtime exists.
        /// </summary>
        protected virtual void TryAddStateMonitor()
        {
            if (this.stateFunction == null)
            {
                return;
            }
            if (Runtime.Instance == null || Runtime.Instance.Application == null)
            {
                return;
            }
            UpdateState();
            // Removing before adding keeps at most one handler, even though visibility changes
            // call this repeatedly.
            Runtime.Instance.Application.MajorTimer.IdleTick -= this.Idle_Tick;
            Runtime.Instance.Application.MajorTimer.IdleTick += this.Idle_Tick;
        }

        protected virtual void TryRemoveStateMonitor()
        {
            if (Runtime.Instance == null || Runtime.Instance.Application == null)
            {
                return;
            }
            Runtime.Instance.Application.MajorTimer.IdleTick -= this.Idle_Tick;
        }

        /// <summary>
        /// Chooses between adding and removing the monitor based on whether a state function is
        /// currently held.
        /// </summary>
        protected virtual void UpdateStateMonitor()
        {
            if (stateFunction != null)
            {
                TryAddStateMonitor();
            }
            else
            {
                TryRemoveStateMonitor();
            }
        }

        /// <summary>
        /// Runs after markup properties are applied, which is why StateFunction, ActionFunction and
        /// SetPhoenix are read here rather than in the constructor.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (UIFrames.IsInDesignerMode)
            {
                return;
            }

            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            if (!String.IsNullOrWhiteSpace(StateFunction))
            {
                // A failed lookup only logs a warning. stateFunction stays null, so State keeps
                // its current value and no monitor starts.
                stateFunction = Lua.GetFunction(StateFunction);
                if (stateFunction == null)
                {
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.FunctionNotExist","{0}函数不存在！"), StateFunction));
                }
            }
            // ActionFunction takes priority. The else branch ties the SetPhoenix path to
            // ActionFunction being blank.
            if (!String.IsNullOrWhiteSpace(ActionFunction))
            {
                clickFunction = Lua.GetFunction(ActionFunction);
                if (clickFunction == null)
                {
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.FunctionNotExist", "{0}函数不存在！"), ActionFunction));
                }
            }

            else if (!string.IsNullOrWhiteSpace(SetPhoenix))
            {
                phoenixAccessor = Framework.Phoenix.GetAccessor(SetPhoenix);
                if (phoenixAccessor == null)
                {
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.PathIsNotExist", "{0} 寻址不到对象"), SetPhoenix));
                }
            }

            // Window.GetWindow can return null while the button is not yet in a window's tree, so
            // the lookup is deferred to Loaded priority. Removing before adding prevents a double
            // subscription.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, (Action)(()=>
            {
                var win = Window.GetWindow(this);
                if (win != null)
                {
                    win.Closed -= OnWindowClosed;
                    win.Closed += OnWindowClosed;
                }
            }));
        }

        /// <summary>
        /// After this runs, ticks and clicks find null functions. A later click falls through to
        /// SetPhoenixAction, which does nothing unless phoenixAccessor was resolved.
        /// </summary>
        private void OnWindowClosed(object s, EventArgs e)
        {
            //用户点right click 打开一个上下文菜单时，PopupRoot没有释放，会留下ScriptButton的引用
            //Closed事件执行后，OnWindowClosed事件会挂到 这个引用上。
            //解决，用 Dispatcher执行。
            this.Dispatcher.BeginInvoke(
                (Action)(()=>
                {
                    (stateFunction as NLua.LuaBase)?.Dispose();
                    (clickFunction as NLua.LuaBase)?.Dispose();
                    // Nulling after disposal stops UpdateState, GetState and ClickAction from
                    // calling disposed Lua objects.
                    stateFunction = null;
                    clickFunction = null;

                    this.TryRemoveStateMonitor();
                    (s as Window).Closed -= this.OnWindowClosed;
                }),
                System.Windows.Threading.DispatcherPriority.Background);
        }

        void Idle_Tick(object sender, EventArgs e)
        {
            UpdateState();
        }

        /// <summary>
        /// Hidden buttons are skipped. Assigning only on change avoids a dependency-property write
        /// on every idle tick.
        /// </summary>
        private void UpdateState()
        {
            if (!this.IsVisible)
            {
                return;
            }
            if (stateFunction == null)
            {
                return;
            }
            ScriptItemState uu = GetState();
            if (uu != this.State)
            {
                this.State = uu;
            }
        }

        /// <summary>
        /// The Lua function is called with no arguments, and only its first return value is used,
        /// through its text form. For example, a value whose text is "2" becomes
        /// (ScriptItemState)2, while "2.5" or a non-number gives ENABLED without stopping the
        /// polling.
        /// </summary>
        private ScriptItemState GetState()
        {
            if (stateFunction == null)
            {
                return ScriptItemState.ENABLED;
            }
            try
            {
                object[] values = Lua.CallFunction(stateFunction, null);
                if (values == null)
                {
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.StateFunctionNotResult", "{0}scriptbutton 的"
                        + " StateFunction（{1}）函数没有返回值，此函数应该返回ScriptItemState类型值！"),
                        this.Name, this.StateFunction));
                    // A null result stops polling, so the warning is not repeated on every tick.
                    // Showing the button again restarts it.
                    TryRemoveStateMonitor();
                    return ScriptItemState.ENABLED;
                }
                int re = -1;
                // An empty result array makes values[0] throw, which lands in the catch below.
                if (values[0] != null && int.TryParse(values[0].ToString(), out re))
                {
                    return (ScriptItemState)re;
                }
                else
                {
                    return ScriptItemState.ENABLED;
                }
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.xxExceptionMessage", "{0}异常，异常信息：{1}"), "ScriptButton", ex.Message));
                TryRemoveStateMonitor();
                return ScriptItemState.ENABLED;
            }
        }

        /// <summary>
        /// Walks the logical Parent chain upward and caches the first XPage found. The walk stops
        /// at a parent that is not a FrameworkElement. If no XPage is found, the result is null and
        /// the walk is retried on the next read.
        /// </summary>
        [Obsolete("已过时")]
        public XPage OwnerPage 
        {
            get
            {
                if (ownerPage == null)
                {
                    System.Windows.FrameworkElement tmp = this;
                    while (tmp != null)
                    {
                        if (tmp is XPage)
                        {
                            ownerPage = (tmp as XPage);
                            break;
                        }
                        var p = tmp.Parent;
                        if (p == null)
                        {
                            break;
                        }
                        tmp = p as FrameworkElement;
                    }
                }
                return ownerPage;
            }
        }

        /// <summary>
        /// The script runs before base.OnClick raises the Click event, so Click handlers see its
        /// effects. UpdateState refreshes the look right away instead of waiting for the next idle
        /// tick.
        /// </summary>
        protected override void OnClick()
        {
            Log.Inner(String.Format("Trigger ScriptButton({0}):Click", Content), null);
            if (clickFunction != null)
            {
                ClickAction();
            }
            else
            {
                SetPhoenixAction();
            }
            UpdateState();
            base.OnClick();
        }

        /// <summary>
        /// Exceptions are logged as warnings and never reach OnClick.
        /// </summary>
        private void SetPhoenixAction()
        {
            try
            {
                if (phoenixAccessor == null)
                {
                    return;
                }
                // Toggling writes nothing if the member cannot be read or its text does not parse
                // as a bool: "True" becomes false, while "1" is left unchanged.
                if (AutoReverse)
                {
                    object value;
                    if (!phoenixAccessor.GetMemberValue(out value))
                    {
                        return;
                    }
                    bool bvalue;
                    if (bool.TryParse(value.ToString(), out bvalue))
                    {
                        phoenixAccessor.SetMemberValue(!bvalue);
                    }
                }
                else
                {
                    phoenixAccessor.SetMemberValue(SetPhoenixValue);
                }
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.xxExceptionMessage", "{0}异常，异常信息：{1}"), "ScriptButton", ex.Message));
            }
        }

        /// <summary>
        /// The button itself is the first argument, followed by the eight action parameters. Script
        /// errors are logged with their inner exception's message and stack trace appended, and are
        /// then swallowed, so OnClick still refreshes the state and raises Click.
        /// </summary>
        protected virtual void ClickAction()
        {
            if (clickFunction == null)
            {
                return;
            }
            try
            {
                IsInAction = true;
                clickFunction.ThrowIfNull();
                Lua.CallFunction(clickFunction, this, ActionParameter0,
                    ActionParameter1, ActionParameter2,
                    ActionParameter3, ActionParameter4,
                    ActionParameter5, ActionParameter6, ActionParameter7);
            }
            catch (Exception e)
            {
                string error = e.Message;
                string stacktrace = e.StackTrace;
                if (e.InnerException != null)
                {
                    error = error + "\n inner:" + e.InnerException.Message;
                    stacktrace = stacktrace + "\n inner:" + e.InnerException.StackTrace;
                }
                // A null Content is logged as an empty string.
                object info = this.Content == null ? "" : this.Content;
                Log.Error(string.Format(Localizer.LS("UI.Controls.ActionException", "执行功能:\"{0}\"的Action脚本时出现异常！ 异常信息：\n{1}"), info, error),
                          stacktrace);
            }
            finally
            {
                IsInAction = false;
            }
        }

    }
}
