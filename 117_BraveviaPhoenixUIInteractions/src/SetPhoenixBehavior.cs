/*
 * When a named event fires, writes Value to the Phoenix member addressed by Path, or flips that
 * member's boolean value when AutoReverse is set. OnAttached first resolves Path into a
 * MemberAccessor and only then looks up the event, either on the attached element or on an object
 * reached by a GPath. It then adds a handler compiled to the event's delegate type. That handler
 * ignores the event arguments, logs each write, and turns exceptions into warnings. Nothing is
 * resolved in design mode.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;
using Bravevia.Phoenix.Framework;


namespace Bravevia.Phoenix.UI.Interactions
{
    /// <summary>
    /// 赋值行为。
    /// </summary>
    public class SetPhoenixBehavior : Behavior<FrameworkElement>
    {
        #region Fields

        /// <summary>
        /// When true, Value is ignored: the member at Path is read, parsed as a bool and written
        /// back negated.
        /// </summary>
        public static readonly DependencyProperty AutoReverseProperty =
                DependencyProperty.Register("AutoReverse", typeof(bool), typeof(SetPhoenixBehavior));


        /// <summary>
        /// Address resolved by Phoenix.GetAccessor in OnAttached; an empty value means nothing is
        /// attached.
        /// </summary>
        public static readonly DependencyProperty PathProperty =
                DependencyProperty.Register("Path", typeof(string), typeof(SetPhoenixBehavior), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Written unchanged through SetMemberValue on each event when AutoReverse is false.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
                DependencyProperty.Register("Value", typeof(object), typeof(SetPhoenixBehavior), new UIPropertyMetadata(null));

        /// <summary>
        /// Either an event name on the associated element, such as "Click", or a GPath whose text
        /// after the last '.' names an event on the object the rest resolves to.
        /// </summary>
        public static readonly DependencyProperty EventNameProperty =
                DependencyProperty.Register("EventName", typeof(string), typeof(SetPhoenixBehavior), new UIPropertyMetadata(string.Empty));





        private EventInfo eventInfo;

        /// <summary>
        /// Object the handler is added to; also used to put a button's Content into the log
        /// message.
        /// </summary>
        private object eventSource;

        private MemberAccessor pathAccessor;

        /// <summary>
        /// Compiled handler, cached by TriggerEventHandle so it is built once.
        /// </summary>
        private Delegate updateSourceEventHandle;

        #endregion

        #region Public Properties

        public bool AutoReverse
        {
            get { return (bool)GetValue(AutoReverseProperty); }
            set { SetValue(AutoReverseProperty, value); }
        }

        public string Path
        {
            get { return (string)GetValue(PathProperty); }
            set { SetValue(PathProperty, value); }
        }

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public string EventName
        {
            get { return (string)GetValue(EventNameProperty); }
            set { SetValue(EventNameProperty, value); }
        }
        #endregion

        #region Find Event

        private void FindEventItem(string eventPath, out EventInfo ei, out object source)
        {
            ei = null;
            source = null;

            if (GPathParser.IsGPath(eventPath))
            {
                // Example: "a.b.Changed" splits into object path "a.b" and event "Changed"; a path
                // without '.' gives -1 and is rejected.
                int index = eventPath.LastIndexOf('.');
                if (index == -1)
                {
                    LogService.Log.Warning(Interactions.Properties.Resources.InvaildEventPath + eventPath);
                    return;
                }
                string objPath = eventPath.Substring(0, index);
                string eventName = eventPath.Substring(index + 1);

                var selectItem = Bravevia.Phoenix.Framework.Phoenix.GetObject(objPath);
                if (selectItem == null)
                {
                    LogService.Log.Warning(Interactions.Properties.Resources.InvaildEventPath + eventPath);
                    return;
                }
                source = selectItem;
                // GetEvent finds public events only and returns null for an unknown name, which
                // FindEvent reports.
                ei = selectItem.GetType().GetEvent(eventName);
            }
            else
            {
                source = this.AssociatedObject;
                ei = AssociatedObject.GetType().GetEvent(eventPath);
            }
        }
        #endregion

        #region Trigger Method

        private Delegate TriggerEventHandle
        {
            get
            {
                // Built on first read from eventInfo's handler type, so eventInfo must be set
                // before this getter is used.
                if (updateSourceEventHandle == null)
                {
                    this.updateSourceEventHandle = CreateEventDelegate(this.eventInfo, new System.Action(() =>
                        {
                            try
                            {
                                if (this.pathAccessor == null)
                                {
                                    LogService.Log.Warning(string.Format(Interactions.Properties.Resources.xxxxnotExsit, "SetPhoenixBehavior", "Path"));
                                    return;
                                }
                                var eventCallerMsg = string.Empty;
                                var castToButton = eventSource as ButtonBase;
                                // For button sources the log names the button's content, e.g.
                                // "(OK)".
                                if (castToButton != null)
                                {
                                    eventCallerMsg = string.Format("({0})", castToButton.Content);
                                }
                                if (this.AutoReverse)
                                {
                                    object originValue;
                                    bool canRead = this.pathAccessor.GetMemberValue(out originValue);
                                    var targetValue = false;
                                    // No write happens when the member can't be read or its text
                                    // isn't a boolean string; a null value that was read throws on
                                    // ToString and ends in the catch below.
                                    if (canRead && bool.TryParse(originValue.ToString(), out targetValue))
                                    {
                                        this.pathAccessor.SetMemberValue(!targetValue);
                                    }
                                    LogService.Log.Inner(string.Format("Enter SetPhoenixBehavior by {0}{1}:{2}, Path:{3}, Value:{4}", this.eventInfo.ReflectedType.Name, eventCallerMsg, this.eventInfo.Name, Path, targetValue));
                                }
                                else
                                {
                                    this.pathAccessor.SetMemberValue(Value);
                                    LogService.Log.Inner(string.Format("Enter SetPhoenixBehavior by {0}{1}:{2}, Path:{3}, Value:{4}", this.eventInfo.ReflectedType.Name, eventCallerMsg, this.eventInfo.Name, Path, Value));
                                }

                            }
                            catch (System.Exception ex)
                            {
                                // Failures from the accessor are logged instead of being thrown
                                // back into the code raising the event.
                                LogService.Log.Warning(string.Format(Interactions.Properties.Resources.xxxException, "SetPhoenixBehavior", ex.Message));
                            }
                        }));
                }
                return this.updateSourceEventHandle;
            }
        }

        /// <summary>
        /// Builds a delegate of the event's exact handler type: a lambda with one parameter per
        /// argument of the handler's Invoke, which ignores them and calls action.Invoke(). For
        /// RoutedEventHandler it is (object a, RoutedEventArgs b) =&gt; action.Invoke().
        /// AddEventHandler needs that exact type, so a plain Action could not be attached.
        /// </summary>
        private Delegate CreateEventDelegate(EventInfo ei, Delegate action)
        {
            var handlerType = ei.EventHandlerType;
            var eventParams = handlerType.GetMethod(@"Invoke").GetParameters().Select(parameter => System.Linq.Expressions.Expression.Parameter(parameter.ParameterType)).ToArray();
            // Invoke is looked up with no arguments, so action must be parameterless.
            var actionInvoke = System.Linq.Expressions.Expression.Call(System.Linq.Expressions.Expression.Constant(action), @"Invoke", System.Type.EmptyTypes);
            var lambda = System.Linq.Expressions.Expression.Lambda(handlerType, actionInvoke, eventParams);
            return lambda.Compile();
        }

        #endregion

        #region Base Methods

        protected override void OnAttached()
        {


            base.OnAttached();

            if (UIFrames.IsInDesignerMode)
            {
                return;
            }

            // The event is hooked only after Path resolves, so a bad Path leaves the event
            // untouched.
            if (FindPathAccessor())
            {
                FindEvent();
            }
        }

        private bool FindPathAccessor()
        {
            try
            {

                if (string.IsNullOrWhiteSpace(Path))
                {
                    LogService.Log.Warning(string.Format(Interactions.Properties.Resources.xxxxIsNull, "SetPhoenixBehavior", "Path"));
                    return false;
                }

                // Exceptions from GetAccessor end in the catch and count as not found.
                pathAccessor = Bravevia.Phoenix.Framework.Phoenix.GetAccessor(Path);
                if (pathAccessor == null)
                {
                    LogService.Log.Warning(string.Format(Interactions.Properties.Resources.xxxxnotExsit, "SetPhoenixBehavior", Path));
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                LogService.Log.Warning(string.Format(Interactions.Properties.Resources.xxxxnotExsit, "SetPhoenixBehavior", Path));
                return false;
            }
        }

        private void FindEvent()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(EventName))
                {
                    // Clearing both leaves the behavior with no event attached.
                    this.eventInfo = null;
                    this.eventSource = null;
                    LogService.Log.Warning(string.Format(Interactions.Properties.Resources.xxxxIsNull, "SetPhoenixBehavior", "EventName"));
                    return;
                }
                string tgtEventPath = EventName;
                EventInfo foundEventInfo;
                object foundEventSource;
                FindEventItem(tgtEventPath, out foundEventInfo, out foundEventSource);

                if (foundEventInfo != null && foundEventSource != null)
                {
                    // eventInfo is assigned before TriggerEventHandle is read, because that getter
                    // builds the delegate from it.
                    this.eventInfo = foundEventInfo;
                    this.eventSource = foundEventSource;
                    //向事件注入代码
                    eventInfo.AddEventHandler(eventSource, this.TriggerEventHandle);
                }
                else
                {
                    LogService.Log.Warning(string.Format(Interactions.Properties.Resources.DynamicBindingBehaviorEventNotExist, "SetPhoenixBehavior", tgtEventPath));
                }
            }
            catch (System.Exception ex)
            {
                LogService.Log.Warning(string.Format(Interactions.Properties.Resources.xxxException, "SetPhoenixBehavior", ex.Message));
            }
        }
        #endregion
    }
}
