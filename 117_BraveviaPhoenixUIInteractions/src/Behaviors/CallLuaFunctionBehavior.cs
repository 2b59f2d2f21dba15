/*
 * Lets XAML run a Lua function when a CLR event fires, either on the attached element or on an
 * object named by a path that GPathParser.IsGPath accepts. OnAttached resolves the function once
 * through Scripts.GetLuaFunction and finds the event by reflection in FindEventItem. It then hooks
 * a compiled delegate that ignores the event arguments and calls Scripts.Lua.CallFunction with
 * Parameter0 through Parameter8. The Loaded handler records the hosting window, and that window's
 * Closed event later disposes the function and unhooks the event on a background dispatcher pass.
 * The cached trigger delegate is shared by every add and remove, so removal finds the instance
 * that was added.
 */
using System;
using System.Reflection;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Interactivity;

using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using NLua;
using System.Windows.Threading;
using System.Linq.Expressions;
using System.Windows.Controls.Primitives;

namespace Bravevia.Phoenix.UI.Interactions.Behaviors
{
    public class CallLuaFunctionBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// Names the event to hook: either a plain event name looked up on AssociatedObject, or a
        /// path whose last dot separates the object path from the event name. It defaults to the
        /// empty string, which makes OnAttached log a warning and hook nothing.
        /// </summary>
        public static readonly DependencyProperty EventNameProperty =
            DependencyProperty.Register("EventName", typeof(string), typeof(CallLuaFunctionBehavior), new UIPropertyMetadata(string.Empty));
        /// <summary>
        /// The function is resolved from this name only once, in OnAttached. A later change
        /// therefore only affects the blank check and the log messages in the trigger handler, not
        /// which function is called.
        /// </summary>
        public static readonly DependencyProperty FunctionProperty =
            DependencyProperty.Register("Function", typeof(string), typeof(CallLuaFunctionBehavior), null);
        /// <summary>
        /// Parameters are read when the event fires, so bound values current at that moment are
        /// passed. Each is null unless set, and the call passes all nine in the order Parameter0,
        /// then Parameter1 to Parameter8.
        /// </summary>
        public static readonly DependencyProperty Parameter1Property =
            DependencyProperty.Register("Parameter1", typeof(object), typeof(CallLuaFunctionBehavior), null);
        public static readonly DependencyProperty Parameter2Property =
            DependencyProperty.Register("Parameter2", typeof(object), typeof(CallLuaFunctionBehavior), null);
        public static readonly DependencyProperty Parameter3Property =
            DependencyProperty.Register("Parameter3", typeof(object), typeof(CallLuaFunctionBehavior), null);
        public static readonly DependencyProperty Parameter4Property =
            DependencyProperty.Register("Parameter4", typeof(object), typeof(CallLuaFunctionBehavior), null);
        public static readonly DependencyProperty Parameter5Property =
            DependencyProperty.Register("Parameter5", typeof(object), typeof(CallLuaFunctionBehavior), null);
        public static readonly DependencyProperty Parameter6Property =
            DependencyProperty.Register("Parameter6", typeof(object), typeof(CallLuaFunctionBehavior), null);
        public static readonly DependencyProperty Parameter7Property =
            DependencyProperty.Register("Parameter7", typeof(object), typeof(CallLuaFunctionBehavior), null);
        public static readonly DependencyProperty Parameter8Property =
            DependencyProperty.Register("Parameter8", typeof(object), typeof(CallLuaFunctionBehavior), null);
        public static readonly DependencyProperty Parameter0Property =
            DependencyProperty.Register("Parameter0", typeof(object), typeof(CallLuaFunctionBehavior), null);
        
        /// <summary>
        /// Holds the object from Scripts.GetLuaFunction, or null when the lookup threw; it is
        /// disposed as LuaBase only when it is one.
        /// </summary>
        private object function;
        /// <summary>
        /// eventInfo and eventSource are set together, and only when both were found, so every
        /// removal path checks both before unhooking.
        /// </summary>
        private EventInfo eventInfo;
        private object eventSource;
        /// <summary>
        /// Window hosting the element, captured on the first Loaded that finds one; it is cleared
        /// again when the close cleanup or detach runs.
        /// </summary>
        private Window window;

        //2-Although only new lua object, but still cost performance, better dispose at last.
        protected override void OnAttached()
        {
            base.OnAttached();
            // Two design-time checks, the framework flag and the WPF designer property; in either
            // case nothing is resolved or hooked.
            if (UIFrames.IsInDesignerMode) return;
            if (DesignerProperties.GetIsInDesignMode(AssociatedObject)) return;

            if (string.IsNullOrWhiteSpace(this.EventName))
            {
                eventInfo = null;
                eventSource = null;
                // 默认事件未设置。
                LogService.Log.Warning(string.Format(Properties.Resources.DynamicBindingBehaviorEventNotSet, "CallLuaFunctionBehavior", "EventName"));
                return;
            }

            // If GetLuaFunction throws, Loaded is never subscribed, so no window is captured and
            // the close cleanup never runs. The event is still hooked below, and each firing then
            // logs that the function does not exist.
            try
            {
                function = Scripts.GetLuaFunction(this.Function);
                AssociatedObject.Loaded += OnAssociatedObjectLoaded;
            }
            catch (Exception ex)
            {
                string message = "CallLuaFunctionBehavior.OnAttached: " + ex.Message;
                string stack = ex.StackTrace;
                if (ex.InnerException != null)
                {
                    message += ex.InnerException.Message;
                    stack += ex.InnerException.StackTrace;
                }
                LogService.Log.Warning(message, stack);
                function = null;
            }

            EventInfo findEventInfo = null;
            object findEventSource = null;
            FindEventItem(this.EventName, out findEventInfo, out findEventSource);

            // TriggerEventHandle is first read here, after eventInfo is assigned, because building
            // the delegate needs the event's handler type.
            if (findEventInfo != null && findEventSource != null)
            {
                eventInfo = findEventInfo;
                eventSource = findEventSource;
                eventInfo.AddEventHandler(eventSource, this.TriggerEventHandle);
            }
            else
            {
                // 未能找到默认事件类型。请确认xaml中的对象名称、事件名称书写正确。
                LogService.Log.Warning(string.Format(Properties.Resources.DynamicBindingBehaviorEventNotExist, "CallLuaFunctionBehavior", this.EventName));
            }
        }

        /// <summary>
        /// Loaded can fire more than once, and the early return keeps the first captured window.
        /// When GetWindow returns null the field stays null, and the next Loaded tries again.
        /// </summary>
        private void OnAssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            if (window != null)
            {
                return;
            }
            window = Window.GetWindow(AssociatedObject);
            if (window != null)
            {
                // Removing before adding leaves exactly one Closed subscription, even if this runs
                // again for the same window.
                window.Closed -= OnWindowClosed;
                window.Closed += OnWindowClosed;
            }
        }

        private void OnWindowClosed(object sender, EventArgs e)
        {
            // The window is being closed, we'll try to dispose the previous scripts, but since this may take time, we use Dispatcher
            Dispatcher.BeginInvoke(new Action(() =>
            {
                (function as LuaBase)?.Dispose();
                // Unhooks with the cached TriggerEventHandle, the same delegate instance that was
                // added, which is what lets RemoveEventHandler match it.
                if (eventInfo != null && eventSource != null)
                {
                    eventInfo.RemoveEventHandler(eventSource, this.TriggerEventHandle);
                }
                if (window != null)
                {
                    window.Closed -= OnWindowClosed;
                    window = null;
                }
            }), DispatcherPriority.Background);
        }

        private Delegate updateSourceEventHandle;
        /// <summary>
        /// Builds the handler lazily and caches it, so adding and removing use one delegate
        /// instance. The getter must only be read once eventInfo is set, because
        /// CreateEventDelegate reads its EventHandlerType.
        /// </summary>
        private Delegate TriggerEventHandle
        {
            get
            {
                if (updateSourceEventHandle == null)
                {
                    updateSourceEventHandle = CreateEventDelegate(eventInfo, new Action(delegate
                    {
                        try
                        {
                            // Both checks run at fire time: a blank Function name or a null
                            // resolved function each log a warning and skip the call instead of
                            // throwing.
                            if (string.IsNullOrWhiteSpace(this.Function))
                            {
                                //Function is null.
                                LogService.Log.Warning(string.Format(Properties.Resources.xxxxIsNull, "CallLuaFunctionBehavior", "Function"));
                                return;
                            }

                            if (function == null)
                            {
                                //Function not exists.
                                LogService.Log.Warning(string.Format(Properties.Resources.xxxxnotExsit, "CallLuaFunctionBehavior", this.Function));
                                return;
                            }

                            // For a button source, its Content is added to the log line. For
                            // example, a Button with Content OK raising Click logs "Enter
                            // CallLuaFunctionBehavior by Button(OK):Click".
                            string btnName = string.Empty;
                            ButtonBase btn = eventSource as ButtonBase;
                            if (btn != null)
                                btnName = string.Format("({0})", btn.Content);

                            LogService.Log.Inner("Enter CallLuaFunctionBehavior by " + eventInfo.ReflectedType.Name + btnName + ":" + eventInfo.Name);
                            Scripts.Lua.CallFunction(function, Parameter0, Parameter1, Parameter2, Parameter3, Parameter4, Parameter5, Parameter6, Parameter7, Parameter8);
                        }
                        catch (Exception ex)
                        {
                            // An exception from the Lua call is logged with the inner exception's
                            // message appended and is not rethrown, so the event source carries on
                            // after a failed script.
                            string message = string.Format(Properties.Resources.EventCallLuaFunctionBehaviorException, Function);

                            string log = ex.Message;
                            if (ex.InnerException != null)
                            {
                                log += ex.InnerException.Message;
                            }
                            LogService.Log.Warning(message, log);
                        }
                    }));
                }
                return updateSourceEventHandle;
            }
        }

        /// <summary>
        /// Compiles a delegate of the event's own handler type that accepts and discards the
        /// event's arguments and calls action.Invoke with no arguments. For RoutedEventHandler this
        /// yields (object p0, RoutedEventArgs p1) =&gt; action.Invoke(), so the action passed in
        /// must take no parameters.
        /// </summary>
        private Delegate CreateEventDelegate(EventInfo ei, Delegate action)
        {
            var eventParameters = ei.EventHandlerType
                .GetMethod("Invoke")
                .GetParameters()
                .Select(parameter => System.Linq.Expressions.Expression.Parameter(parameter.ParameterType))
                .ToArray();

            return System.Linq.Expressions.Expression.Lambda(ei.EventHandlerType, System.Linq.Expressions.Expression.Call(
                System.Linq.Expressions.Expression.Constant(action), "Invoke", Type.EmptyTypes), eventParameters).Compile();
        }

        /// <summary>
        /// Unhooks the trigger and the Loaded handler. The function is disposed only inside the
        /// window branch, that is, when a window was captured and the close cleanup has not already
        /// cleared the field.
        /// </summary>
        protected override void OnDetaching()
        {
            if (eventInfo != null && eventSource != null)
            {
                eventInfo.RemoveEventHandler(eventSource, this.TriggerEventHandle);
                eventInfo = null;
                eventSource = null;
            }
            if (AssociatedObject != null)
            {
                AssociatedObject.Loaded -= OnAssociatedObjectLoaded;
            }
            if (window != null)
            {
                window.Closed -= OnWindowClosed;
                window = null;
                (function as LuaBase)?.Dispose();
            }
            base.OnDetaching();
        }

        /// <summary>
        /// Resolves an event path to an EventInfo and its source. A path accepted by
        /// GPathParser.IsGPath is split at its last dot: Main.Panel.Click gives object path
        /// Main.Panel, looked up with Framework.Phoenix.GetObject, and event name Click. Any other
        /// string is taken as an event name on AssociatedObject. GetEvent returns null for an
        /// unknown name, which leaves info null for the caller to report.
        /// </summary>
        private void FindEventItem(string eventPath, out EventInfo info, out object source)
        {
            info = null;
            source = null;

            if (GPathParser.IsGPath(eventPath))
            {
                int pos = eventPath.LastIndexOf('.');
                // With no dot there is no event part to split off, so both outputs stay null.
                if (pos == -1)
                {
                    LogService.Log.Warning(string.Format(Properties.Resources.InvaildEventPath, eventPath));
                    return;
                }

                string objPath = eventPath.Substring(0, pos);
                string propertyPath = eventPath.Substring(pos + 1);
                object obj = Framework.Phoenix.GetObject(objPath);
                if (obj == null)
                {
                    LogService.Log.Warning(string.Format(Properties.Resources.InvaildEventPath, eventPath));
                    return;
                }
                source = obj;
                // The event is looked up on the runtime type of the found object, so events
                // declared on derived types are found too.
                info = obj.GetType().GetEvent(propertyPath);
            }
            else
            {
                source = AssociatedObject;
                info = AssociatedObject.GetType().GetEvent(eventPath);
            }
        }

        public string EventName
        {
            get { return (string)GetValue(EventNameProperty); }
            set { SetValue(EventNameProperty, value); }
        }
        public string Function
        {
            get { return (string)GetValue(FunctionProperty); }
            set { SetValue(FunctionProperty, value); }
        }
        public object Parameter1
        {
            get
            {
                return GetValue(Parameter1Property);
            }
            set
            {
                SetValue(Parameter1Property, value);
            }
        }
        public object Parameter2
        {
            get
            {
                return GetValue(Parameter2Property);
            }
            set
            {
                SetValue(Parameter2Property, value);
            }
        }
        public object Parameter3
        {
            get
            {
                return GetValue(Parameter3Property);
            }
            set
            {
                SetValue(Parameter3Property, value);
            }
        }
        public object Parameter4
        {
            get
            {
                return GetValue(Parameter4Property);
            }
            set
            {
                SetValue(Parameter4Property, value);
            }
        }
        public object Parameter5
        {
            get
            {
                return GetValue(Parameter5Property);
            }
            set
            {
                SetValue(Parameter5Property, value);
            }
        }
        public object Parameter6
        {
            get
            {
                return GetValue(Parameter6Property);
            }
            set
            {
                SetValue(Parameter6Property, value);
            }
        }
        public object Parameter7
        {
            get
            {
                return GetValue(Parameter7Property);
            }
            set
            {
                SetValue(Parameter7Property, value);
            }
        }
        public object Parameter8
        {
            get
            {
                return GetValue(Parameter8Property);
            }
            set
            {
                SetValue(Parameter8Property, value);
            }
        }
        public object Parameter0
        {
            get
            {
                return GetValue(Parameter0Property);
            }
            set
            {
                SetValue(Parameter0Property, value);
            }
        }
    }
}
