/*
 * Calls a function of the main Lua state whenever a chosen event fires, passing the bindable
 * values Parameter0 through Parameter8 in that order. OnAttached resolves the function once
 * through Scripts.GetMainFunction. It then finds the event on the attached element or on an object
 * found by path, and hooks a cached delegate compiled for that event's handler type. When the
 * element loads, the owning window's Closed event is hooked, and closing the window schedules
 * DisposeRealted, which unhooks everything and disposes the Lua function. OnDetaching removes the
 * trigger and Loaded handlers.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Interactivity;
using NLua;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions.Properties;

namespace Bravevia.Phoenix.UI.Interactions.Behaviors
{
    [Obsolete("已过时，请使用CallMainLuaFunctionBehavior")]
    public class EventCallMainLuaFunctionBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// Lua function object from Scripts.GetMainFunction, resolved once at attach. It is null
        /// when resolution threw, which makes every trigger log a warning and return.
        /// DisposeRealted disposes it when it is a LuaBase.
        /// </summary>
        private object function;

        /// <summary>
        /// The event and its owner are kept together so the same handler can be removed in
        /// OnDetaching and DisposeRealted. Both stay null when EventName is blank or cannot be
        /// found.
        /// </summary>
        private EventInfo eventInfo;

        private object eventSource;

        /// <summary>
        /// Window found on the first Loaded that has one. Once it is set, later Loaded events
        /// return early.
        /// </summary>
        private Window window;

        /// <summary>
        /// 事件名称
        /// </summary>
        public static readonly DependencyProperty EventNameProperty = DependencyProperty.Register("EventName", typeof(string), typeof(EventCallMainLuaFunctionBehavior), new UIPropertyMetadata(string.Empty, null));

        /// <summary>
        /// 执行的Lua Main函数名称
        /// </summary>
        public static readonly DependencyProperty FunctionProperty = DependencyProperty.Register("Function", typeof(string), typeof(EventCallMainLuaFunctionBehavior), new PropertyMetadata(null, null));
        
        /// <summary>
        /// LUA脚本执行时的几个参数
        /// </summary>
        public static readonly DependencyProperty Parameter1Property = DependencyProperty.Register("Parameter1", typeof(object), typeof(EventCallMainLuaFunctionBehavior), new PropertyMetadata(null, null));
        /// <summary>
        /// LUA脚本执行时的几个参数
        /// </summary>
        public static readonly DependencyProperty Parameter2Property = DependencyProperty.Register("Parameter2", typeof(object), typeof(EventCallMainLuaFunctionBehavior), new PropertyMetadata(null, null));
        /// <summary>
        /// LUA脚本执行时的几个参数
        /// </summary>
        public static readonly DependencyProperty Parameter3Property = DependencyProperty.Register("Parameter3", typeof(object), typeof(EventCallMainLuaFunctionBehavior), new PropertyMetadata(null, null));
        /// <summary>
        /// LUA脚本执行时的几个参数
        /// </summary>
        public static readonly DependencyProperty Parameter4Property = DependencyProperty.Register("Parameter4", typeof(object), typeof(EventCallMainLuaFunctionBehavior), new PropertyMetadata(null, null));
        /// <summary>
        /// LUA脚本执行时的几个参数
        /// </summary>
        public static readonly DependencyProperty Parameter5Property = DependencyProperty.Register("Parameter5", typeof(object), typeof(EventCallMainLuaFunctionBehavior), new PropertyMetadata(null, null));
        /// <summary>
        /// LUA脚本执行时的几个参数
        /// </summary>
        public static readonly DependencyProperty Parameter6Property = DependencyProperty.Register("Parameter6", typeof(object), typeof(EventCallMainLuaFunctionBehavior), new PropertyMetadata(null, null));
        /// <summary>
        /// LUA脚本执行时的几个参数
        /// </summary>
        public static readonly DependencyProperty Parameter7Property = DependencyProperty.Register("Parameter7", typeof(object), typeof(EventCallMainLuaFunctionBehavior), new PropertyMetadata(null, null));
        /// <summary>
        /// LUA脚本执行时的几个参数
        /// </summary>
        public static readonly DependencyProperty Parameter8Property = DependencyProperty.Register("Parameter8", typeof(object), typeof(EventCallMainLuaFunctionBehavior), new PropertyMetadata(null, null));

        /// <summary>
        /// LUA脚本执行时的参数
        /// </summary>
        public static readonly DependencyProperty Parameter0Property = DependencyProperty.Register("Parameter0", typeof(object), typeof(EventCallMainLuaFunctionBehavior), new PropertyMetadata(null, null));
        
        /// <summary>
        /// 获取或设置事件名称，默认为空字符串。
        /// </summary>
        /// <value>EventName</value>
        public string EventName
        {
            // Either an event name on the attached element or a path resolved by FindEventItem; it
            // is read only in OnAttached.
            get { return (string)GetValue(EventNameProperty); }
            set { SetValue(EventNameProperty, value); }
        }

        /// <summary>
        /// Gets or sets the function that will be executed when the Behavior is triggered.
        /// </summary>
        /// <value>The Function.</value>
        public string Function
        {
            // Turned into a function object only in OnAttached, so changing it later does not
            // change which function runs. A blank value is still checked each time the event
            // fires.
            get { return (string)GetValue(FunctionProperty); }
            set { SetValue(FunctionProperty, value); }
        }

        /// <summary>
        /// Parameter values are read when the event fires, so bound values reflect their state at
        /// that moment.
        /// </summary>
        public object Parameter1
        {
            get { return GetValue(Parameter1Property); }
            set { SetValue(Parameter1Property, value); }
        }

        public object Parameter2
        {
            get { return GetValue(Parameter2Property); }
            set { SetValue(Parameter2Property, value); }
        }

        public object Parameter3
        {
            get { return GetValue(Parameter3Property); }
            set { SetValue(Parameter3Property, value); }
        }

        public object Parameter4
        {
            get { return GetValue(Parameter4Property); }
            set { SetValue(Parameter4Property, value); }
        }

        public object Parameter5
        {
            get { return GetValue(Parameter5Property); }
            set { SetValue(Parameter5Property, value); }
        }

        public object Parameter6
        {
            get { return GetValue(Parameter6Property); }
            set { SetValue(Parameter6Property, value); }
        }

        public object Parameter7
        {
            get { return GetValue(Parameter7Property); }
            set { SetValue(Parameter7Property, value); }
        }

        public object Parameter8
        {
            get { return GetValue(Parameter8Property); }
            set { SetValue(Parameter8Property, value); }
        }

        public object Parameter0
        {
            get { return GetValue(Parameter0Property); }
            set { SetValue(Parameter0Property, value); }
        }

        protected override void OnAttached()
        {
            // Either designer check, the framework flag or WPF's design-mode property on the
            // element, skips all hooking.
            base.OnAttached();

            if (UIFrames.IsInDesignerMode)
            {
                return;
            }

            if (DesignerProperties.GetIsInDesignMode(AssociatedObject))
            {
                return;
            }

            //如果未设置绑定事件名称则提示
            if (string.IsNullOrWhiteSpace(this.EventName))
            {
                // Fields are reset so OnDetaching and DisposeRealted find nothing to unhook.
                this.eventInfo = null;
                this.eventSource = null;
                Log.Warning(
                    string.Format(
                        Resources.DynamicBindingBehaviorEventNotSet,
                        "EventCallMainLuaFunctionBehavior", "EventName"),
                    null);
                return;
            }

            //获取指定事件
            EventInfo ei;
            // This local shadows the eventSource field; the field is assigned only after both the
            // event and its source are found.
            object eventSource;


            try
            {
                // If GetMainFunction throws, Loaded is not hooked either, so window-close cleanup
                // never runs. The event is still hooked below, and each trigger then logs that the
                // function does not exist.
                function = Scripts.GetMainFunction(Function);

                AssociatedObject.Loaded += OnAssociatedObjectLoaded;
            }
            catch (Exception e)
            {
                string message = "EventCallMainLuaFunctionBehavior.OnAttached: " + e.Message;
                string detail = e.StackTrace;
                if (e.InnerException != null)
                {
                    message += e.InnerException.Message;
                    detail += e.InnerException.StackTrace;
                }
                Log.Warning(message, detail);

                function = null;
            }

            ei = null;
            eventSource = null;
            FindEventItem(EventName, out ei, out eventSource);

            // An event that cannot be found leaves the fields null and only logs a warning.
            if (ei != null && eventSource != null)
            {
                this.eventInfo = ei;

                this.eventSource = eventSource;

                //挂接事件
                this.eventInfo.AddEventHandler(this.eventSource, TriggerEventHandle);

                return;
            }

            Log.Warning(string.Format(Resources.DynamicBindingBehaviorEventNotExist, "EventCallMainLuaFunctionBehavior", EventName), null);
        }

        private void OnAssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            // Window.GetWindow returns null when the element is not inside a window; the lookup is
            // then tried again on the next Loaded.
            if (window != null)
                return;

            window = Window.GetWindow(AssociatedObject);

            if (window != null)
            {
                // Removing before adding keeps a single Closed subscription.
                window.Closed -= OnWindowClosed;
                window.Closed += OnWindowClosed;
            }
        }

        private void OnWindowClosed(object sender, EventArgs e)
        {
            // Cleanup is queued at Background priority, so it runs after pending dispatcher work
            // of higher priority rather than inside the Closed event.
            Dispatcher.BeginInvoke(new Action(DisposeRealted), System.Windows.Threading.DispatcherPriority.Background);
        }

        /// <summary>
        /// Cached trigger delegate; the same instance must be passed to AddEventHandler and
        /// RemoveEventHandler.
        /// </summary>
        private Delegate updateSourceEventHandle;

        /// <summary>
        /// 触发Lua执行的事件处理
        /// </summary>
        private Delegate TriggerEventHandle
        {
            get
            {
                // The delegate is built from this.eventInfo, which OnAttached sets before
                // TriggerEventHandle is first read.
                if (updateSourceEventHandle == null)
                {
                    updateSourceEventHandle = CreateEventDelegate(this.eventInfo, new Action(
                        () =>
                        {
                            try
                            {
                                // These checks run on each trigger. A blank Function or an
                                // unresolved function logs a warning and returns without calling
                                // Lua.
                                if (string.IsNullOrWhiteSpace(this.Function))
                                {
                                    Log.Warning(string.Format(Resources.xxxxIsNull, "EventCallMainLuaFunctionBehavior", "Function"), null);
                                    return;
                                }

                                if (function == null)
                                {
                                    Log.Warning(string.Format(Resources.xxxxnotExsit, "EventCallMainLuaFunctionBehavior", this.Function), null);
                                    return;
                                }

                                // For a ButtonBase source the content is added to the log line. A
                                // Button with Content OK firing Click logs "...by
                                // Button(OK):Click", using the reflected type name of the event.
                                var typeName = string.Empty;
                                var buttonBase = eventSource as System.Windows.Controls.Primitives.ButtonBase;
                                if (buttonBase != null)
                                {
                                    typeName = string.Format("({0})", buttonBase.Content);
                                }
                                Log.Inner("Enter EventCallLuaFunctionBehavior by " + eventInfo.ReflectedType.Name + typeName + ":" + eventInfo.Name);

                                // Parameter0 is passed first, then Parameter1 to Parameter8. All
                                // nine values are passed, null ones included.
                                Scripts.MainLua.CallFunction(function, Parameter0,
                                                            Parameter1,
                                                            Parameter2,
                                                            Parameter3,
                                                            Parameter4,
                                                            Parameter5,
                                                            Parameter6,
                                                            Parameter7,
                                                            Parameter8);
                            }
                            catch (Exception e)
                            {
                                // Failures are logged as warnings and not rethrown, so the event
                                // that triggered the call continues normally.
                                string message = string.Format(Resources.EventCallLuaFunctionBehaviorException, this.Function);
                                string detail = e.Message;
                                if (e.InnerException != null)
                                {
                                    detail += e.InnerException.Message;
                                }

                                Log.Warning(message, detail);
                            }
                        }
                        ));
                }
                return updateSourceEventHandle;
            }
        }

        /// <summary>
        /// Compiles a lambda of the event's handler type whose parameters mirror its Invoke
        /// signature and are ignored; the body invokes action with no arguments.
        /// </summary>
        private Delegate CreateEventDelegate(EventInfo ei, Delegate action)
        {
            var handlerType = ei.EventHandlerType;

            var invokeMethod = handlerType.GetMethod("Invoke");

            var parameters = invokeMethod.GetParameters().Select(
                        parameter => System.Linq.Expressions.Expression.Parameter(parameter.ParameterType))
                        .ToArray();

            var callAction = System.Linq.Expressions.Expression.Lambda(handlerType,
                    System.Linq.Expressions.Expression.Call(
                    System.Linq.Expressions.Expression.Constant(action), "Invoke", Type.EmptyTypes),
                    parameters).Compile();

            return callAction;
        }

        protected override void OnDetaching()
        {
            // Only the Loaded and trigger handlers are removed here; the window's Closed handler
            // and the Lua function are released in DisposeRealted.
            if (AssociatedObject != null)
            {
                AssociatedObject.Loaded -= OnAssociatedObjectLoaded;
            }

            //取消挂接事件
            if (this.eventInfo != null && this.eventSource != null)
            {
                this.eventInfo.RemoveEventHandler(this.eventSource, TriggerEventHandle);
            }

            base.OnDetaching();
        }

        /// <summary>
        /// Resolves the same way as the binding behavior's FindEventItem. A GPath is split at its
        /// last dot into an object path and an event name, and anything else is an event on
        /// AssociatedObject. Failures are reported as warnings.
        /// </summary>
        private void FindEventItem(string eventPath, out EventInfo ei, out object source)
        {
            ei = null;
            source = null;
            //资源路径
            if (GPathParser.IsGPath(eventPath))
            {
                int index = eventPath.LastIndexOf('.');
                if (index == -1)
                {
                    Log.Warning(string.Format(Resources.InvaildEventPath, eventPath), null);
                    return;
                }
                string path = eventPath.Substring(0, index);
                string eventName = eventPath.Substring(index + 1);

                var o = Bravevia.Phoenix.Framework.Phoenix.GetObject(path);

                if (o == null)
                {
                    Log.Warning(string.Format(Resources.InvaildEventPath, eventPath), null);
                    return;
                }

                source = o;
                ei = o.GetType().GetEvent(eventName);
                return;
            }

            //本地事件
            source = AssociatedObject;
            ei = AssociatedObject.GetType().GetEvent(eventPath);
        }

        /// <summary>
        /// Runs on the dispatcher after the owning window closed. It releases what OnAttached and
        /// OnAssociatedObjectLoaded hooked, in this order: the trigger handler, Loaded, the Lua
        /// function, then Closed.
        /// </summary>
        private void DisposeRealted()
        {
            //取消挂接事件
            if (this.eventInfo != null && this.eventSource != null)
            {
                this.eventInfo.RemoveEventHandler(this.eventSource, TriggerEventHandle);
            }

            if (AssociatedObject != null)
            {
                AssociatedObject.Loaded -= OnAssociatedObjectLoaded;
            }

            //释放相关LUA函数
            (this.function as LuaBase)?.Dispose();

            //取消注册窗口关闭事件
            if (this.window != null)
            {
                this.window.Closed -= OnWindowClosed;
                this.window = null;
            }
        }
    }
}
