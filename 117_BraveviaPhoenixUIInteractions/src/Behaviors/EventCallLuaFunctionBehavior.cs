/*
 * Runs a named Lua function whenever a chosen event fires. The event belongs either to the element
 * the behavior is attached to or, for a path form, to an object looked up through
 * Phoenix.GetObject. OnAttached resolves the Lua function once, finds the event through
 * FindEventItem and subscribes a handler that CreateEventDelegate builds to fit the event's
 * delegate type. That handler ignores the event arguments and passes the nine Parameter
 * properties, read at firing time, to the Lua call. The resolved function, the event and its
 * source are kept in fields so that OnWindowClosed and OnDetaching can unsubscribe the same
 * handler and dispose the Lua function.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using System.Windows.Interactivity;
using Bravevia.Phoenix.Framework;
using System.Windows.Threading;
using NLua;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.UI.Interactions.Behaviors{
    /// <summary>
    /// 事件调用Lua函数
    /// </summary>
    [Obsolete("已过时，请使用CallLuaFunctionBehavior")]
    public class EventCallLuaFunctionBehavior : Behavior<FrameworkElement>
    {       
        /// <summary>
        /// Lua function object resolved from Scripts.GetLuaFunction; null when resolution threw, in
        /// which case the event handler logs an error on each firing instead of calling.
        /// </summary>
        private object function;
        /// <summary>
        /// Event found by FindEventItem and the object that owns it; both are assigned together and
        /// only when both were found, so checking both before removing the handler is enough.
        /// </summary>
        private EventInfo eventInfo;
        private object eventSource;

        /// <summary>
        /// 事件名称
        /// </summary>
        public string EventName {
            get { return (string)GetValue(EventNameProperty); }
            set { SetValue(EventNameProperty, value); }
        }

        /// <summary>
        /// LUA函数名
        /// </summary>
        public string Function
        {
            get { return (string)GetValue(FunctionProperty); }
            set { SetValue(FunctionProperty, value); }
        }

        /// <summary>
        /// 第一参数
        /// </summary>
        public object Parameter1 {
            get { return GetValue(Parameter1Property); }
            set { SetValue(Parameter1Property, value); }
        }

        /// <summary>
        /// 第二个参数
        /// </summary>
        public object Parameter2 {
            get { return GetValue(Parameter2Property); }
            set { SetValue(Parameter2Property, value); }
        }

        /// <summary>
        /// 第三个参数
        /// </summary>
        public object Parameter3 {
            get { return GetValue(Parameter3Property); }
            set { SetValue(Parameter3Property, value); }
        }

        /// <summary>
        /// 第四个参数
        /// </summary>
        public object Parameter4 {
            get { return GetValue(Parameter4Property); }
            set { SetValue(Parameter4Property, value); }
        }

        /// <summary>
        /// 第五个参数
        /// </summary>
        public object Parameter5 {
            get { return GetValue(Parameter5Property); }
            set { SetValue(Parameter5Property, value); }
        }

        /// <summary>
        /// 第六个参数
        /// </summary>
        public object Parameter6 {
            get { return GetValue(Parameter6Property); }
            set { SetValue(Parameter6Property, value); }
        }

        /// <summary>
        /// 第七个参数
        /// </summary>
        public object Parameter7 {
            get { return GetValue(Parameter7Property); }
            set { SetValue(Parameter7Property, value); }
        }

        /// <summary>
        /// 第八个参数
        /// </summary>
        public object Parameter8 {
            get { return GetValue(Parameter8Property); }
            set { SetValue(Parameter8Property, value); }
        }

        /// <summary>
        /// 第零个参数
        /// </summary>
        public object Parameter0 {
            get { return GetValue(Parameter0Property); }
            set { SetValue(Parameter0Property, value); }
        }


        /// <summary>
        /// EventName defaults to an empty string, which OnAttached treats as not set: it logs a
        /// warning and subscribes nothing.
        /// </summary>
        public static readonly DependencyProperty EventNameProperty =DependencyProperty.Register("EventName", typeof(string), typeof(EventCallLuaFunctionBehavior), new UIPropertyMetadata(string.Empty));
        /// <summary>
        /// Function has no default, so it is null until set; the handler checks it with
        /// IsNullOrWhiteSpace before calling.
        /// </summary>
        public static readonly DependencyProperty FunctionProperty =DependencyProperty.Register("Function", typeof(string), typeof(EventCallLuaFunctionBehavior));
        public static readonly DependencyProperty Parameter1Property =DependencyProperty.Register("Parameter1", typeof(object), typeof(EventCallLuaFunctionBehavior));
        public static readonly DependencyProperty Parameter2Property =DependencyProperty.Register("Parameter2", typeof(object), typeof(EventCallLuaFunctionBehavior));
        public static readonly DependencyProperty Parameter3Property =DependencyProperty.Register("Parameter3", typeof(object), typeof(EventCallLuaFunctionBehavior));
        public static readonly DependencyProperty Parameter4Property = DependencyProperty.Register("Parameter4", typeof(object), typeof(EventCallLuaFunctionBehavior));
        public static readonly DependencyProperty Parameter5Property= DependencyProperty.Register("Parameter5", typeof(object), typeof(EventCallLuaFunctionBehavior));
        public static readonly DependencyProperty Parameter6Property = DependencyProperty.Register("Parameter6", typeof(object), typeof(EventCallLuaFunctionBehavior));
        public static readonly DependencyProperty Parameter7Property =DependencyProperty.Register("Parameter7", typeof(object), typeof(EventCallLuaFunctionBehavior));
        public static readonly DependencyProperty Parameter8Property =DependencyProperty.Register("Parameter8", typeof(object), typeof(EventCallLuaFunctionBehavior));
        public static readonly DependencyProperty Parameter0Property =DependencyProperty.Register("Parameter0", typeof(object), typeof(EventCallLuaFunctionBehavior));

        /// <summary>
        /// Everything is resolved once here; no property-changed callbacks are registered, so
        /// changing EventName or Function after attaching does not re-resolve the event or the Lua
        /// function.
        /// </summary>
        protected override void OnAttached() {
            base.OnAttached();
            
            // Both designer checks return before any Lua lookup or event subscription, so nothing
            // runs at design time.
            if (UIFrames.IsInDesignerMode) {
                return;
            }

            if (DesignerProperties.GetIsInDesignMode(AssociatedObject)) {
                return;
            }
    
           
            if (string.IsNullOrWhiteSpace(EventName)) {
                eventInfo = null;
                eventSource = null;
                LogService.Log.Warning(string.Format(Properties.Resources.DynamicBindingBehaviorEventNotSet, "EventCallLuaFunctionBehavior", "EventName"), null);
                return;
            }
            // The Loaded subscription comes after GetLuaFunction inside the try, so when the
            // lookup throws the window-closed cleanup is not hooked, while the event below is
            // still subscribed and logs the missing function on each firing.
            try {
                function = Scripts.GetLuaFunction(Function);
                AssociatedObject.Loaded += OnAssociatedObjectLoaded;
            } catch (Exception e) {
                string message = "EventCallLuaFunctionBehavior.OnAttached: " + e.Message;
                string stackTrace = e.StackTrace;
                if (e.InnerException != null) {
                    message += e.InnerException.Message;//内部异常有用
                    stackTrace += e.InnerException.StackTrace;
                }
                LogService.Log.Error(message, stackTrace);
                function = null;
            }
            EventInfo ei = null;
            object source = null;
            // The handler is added only when both the event and its source were found;
            // TriggerEventHandle is read only after eventInfo is assigned, because its first read
            // builds the delegate from eventInfo's handler type.
            FindEventItem(EventName, out ei, out source);
            if (ei != null && source != null) {
                eventInfo = ei;
                eventSource = source;
                eventInfo.AddEventHandler(eventSource,TriggerEventHandle);
            }else {
                LogService.Log.Warning(string.Format(Properties.Resources.DynamicBindingBehaviorEventNotExist, "EventCallLuaFunctionBehavior", EventName), null);
            }
        }

        /// <summary>
        /// Window hosting the element, found on the first Loaded; once it is non-null, Closed is
        /// already subscribed and later Loaded events return at once.
        /// </summary>
        Window window;
        private void OnAssociatedObjectLoaded(object sender, RoutedEventArgs e) {
            if (window != null) {
                return;
            }
            window = Window.GetWindow(AssociatedObject);
            if (window != null) {
                // Removing before adding keeps a single Closed subscription.
                window.Closed -= OnWindowClosed;
                window.Closed += OnWindowClosed;
            }
        }

        /// <summary>
        /// Cleanup is queued at Background priority instead of running inside Closed; it disposes
        /// the Lua function if it is a LuaBase, detaches the event handler and drops the window.
        /// </summary>
        private void OnWindowClosed(object sender, EventArgs e) {
            Dispatcher.BeginInvoke(new Action(() => {
                if (function as LuaBase != null) {
                    (function as LuaBase).Dispose();
                }
                if (eventInfo != null && eventSource != null) {
                    eventInfo.RemoveEventHandler(eventSource, TriggerEventHandle);
                }

                if (window != null) {
                    window.Closed -= OnWindowClosed;
                    window = null;
                }
                
            }), DispatcherPriority.Background);
        }

        /// <summary>
        /// Cached handler; RemoveEventHandler only detaches a delegate equal to the one added, so
        /// every add and remove goes through this one instance.
        /// </summary>
        private Delegate _updateSourceEventHandle = null;
        private Delegate TriggerEventHandle
        {
            get
            {
                // Built on first read: the work is wrapped in an Action that CreateEventDelegate
                // adapts to the event's handler type.
                return _updateSourceEventHandle ?? (_updateSourceEventHandle = CreateEventDelegate(eventInfo, new Action(() =>
                {
                    try
                    {
                        // Function is checked on each firing; a name that was set but failed to
                        // resolve passes this check and is logged as an error at the next one.
                        if (string.IsNullOrWhiteSpace(Function)) {
                            LogService.Log.Warning(string.Format(Properties.Resources.xxxxIsNull, "EventCallLuaFunctionBehavior", "Function"), null);
                            return;
                        }

                        if (function == null) {
                            LogService.Log.Error(string.Format(Properties.Resources.xxxxnotExsit, "EventCallLuaFunctionBehavior", Function), null);
                            return;
                        }
                        string buttonName = string.Empty;
                        // For button sources the Content goes into the log entry, e.g. a Button
                        // with Content Save firing Click logs "Enter EventCallLuaFunctionBehavior
                        // by Button(Save):Click", since ReflectedType is the type GetEvent was
                        // called on.
                        System.Windows.Controls.Primitives.ButtonBase buttonBase = eventSource as System.Windows.Controls.Primitives.ButtonBase;
                        if (buttonBase != null) {
                            buttonName = string.Format("({0})", buttonBase.Content);
                        }
                        LogService.Log.Inner("Enter EventCallLuaFunctionBehavior by " + eventInfo.ReflectedType.Name + buttonName + ":" + eventInfo.Name, null);
                        // Nine arguments in order Parameter0 to Parameter8, read from the
                        // dependency properties when the event fires, so bound values are current.
                        Scripts.Lua.CallFunction(function, new object[] { Parameter0,Parameter1, Parameter2, Parameter3, Parameter4, Parameter5, Parameter6, Parameter7, Parameter8 });
                    }catch(Exception ex) {
                        string message = string.Format(Properties.Resources.EventCallLuaFunctionBehaviorException, Function);
                        string stackTrace = ex.Message;
                        if (ex.InnerException != null) {
                            stackTrace += ex.InnerException.Message;//内部异常有用
                        }
                        LogService.Log.Error(message, stackTrace);
                    }
                    
                })));
            }
        }
        
        /// <summary>
        /// Builds a delegate of the event's own handler type whose parameters mirror that type's
        /// Invoke signature but are ignored, and whose body only calls action.Invoke(). For a
        /// RoutedEventHandler this compiles to (object p0, RoutedEventArgs p1) =&gt;
        /// action.Invoke(), which AddEventHandler accepts because the delegate type matches
        /// exactly.
        /// </summary>
        private Delegate CreateEventDelegate(EventInfo ei, Delegate action)
        {
            const string methodName = "Invoke";

            // The action is embedded as a constant, so the compiled delegate holds a reference to
            // it for as long as it stays subscribed.
            var actionTarget = System.Linq.Expressions.Expression.Constant(action);

            var eventHandlerInvokeMethod = ei.EventHandlerType.GetMethod(methodName);
            var parameters =
                eventHandlerInvokeMethod.GetParameters().Select(parameter => System.Linq.Expressions.Expression.Parameter(parameter.ParameterType))
                    .ToArray();
            var actionInvokeMethod = action.GetType().GetMethod(methodName);
            var body = System.Linq.Expressions.Expression.Call(actionTarget, actionInvokeMethod);
            var lambda = System.Linq.Expressions.Expression.Lambda(ei.EventHandlerType, body, parameters);
            var @delegate = lambda.Compile();

            return @delegate;
        }

        /// <summary>
        /// Removes the event handler and the Loaded subscription; the window's Closed subscription
        /// and the Lua function are handled only by OnWindowClosed.
        /// </summary>
        protected override void OnDetaching()
        {
            if (eventInfo != null && eventSource != null) {
                eventInfo.RemoveEventHandler(eventSource, TriggerEventHandle);
            }
            if (AssociatedObject != null) {
                AssociatedObject.Loaded -= OnAssociatedObjectLoaded;
            }
            base.OnDetaching();
        }

        /// <summary>
        /// 寻找Event
        /// </summary>
        /// <param name="eventPath"></param>
        /// <param name="ei"></param>
        /// <param name="source"></param>
        private void FindEventItem(string eventPath, out EventInfo ei, out object source) {
            // Both outputs start null, so the caller sees any failed lookup as ei or source being
            // null.
            ei = null;
            source = null;
            if (GPathParser.IsGPath(eventPath)) {
                // The text after the last dot is the event name and everything before it is the
                // object path: "Main.SaveButton.Click" gives object path "Main.SaveButton" and
                // event "Click"; a path with no dot is logged as invalid.
                int splitIndex = eventPath.LastIndexOf('.');
                if (splitIndex == -1) {
                    LogService.Log.Error(string.Format(Properties.Resources.InvaildEventPath, eventPath), null);
                    return;
                }
                string objPath = eventPath.Substring(0, splitIndex);
                string eventName = eventPath.Substring(splitIndex + 1);
                object eObj = Bravevia.Phoenix.Framework.Phoenix.GetObject(objPath);
                if (eObj == null) {
                    LogService.Log.Error(string.Format(Properties.Resources.InvaildEventPath, eventPath), null);
                    return;
                }
                source = eObj;
                // Type.GetEvent returns null for a name that is not a public event, which
                // OnAttached reports as a missing event.
                ei = eObj.GetType().GetEvent(eventName);
            } else {
                source = AssociatedObject;
                // Without a path the name is looked up directly on the attached element, e.g.
                // "Click" or "MouseDoubleClick".
                ei = AssociatedObject.GetType().GetEvent(eventPath);
            }
        }
    }
}
