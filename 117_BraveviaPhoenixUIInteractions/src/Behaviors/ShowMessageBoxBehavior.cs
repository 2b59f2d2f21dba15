/*
 * Shows a custom message box whenever a named event fires. The event is found by reflection,
 * either on the attached element or on an object resolved from a path. OnAttached does nothing in
 * designer mode and logs a warning when the name is blank or the event cannot be found. Otherwise
 * it stores the event and its source and subscribes TriggerEventHandle. That handler is built once
 * by CreateEventDelegate, which compiles a lambda of the event's exact delegate type that ignores
 * its arguments and calls a parameterless action showing the dialog.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Expression = System.Linq.Expressions.Expression;
using System.Reflection;
using System.Windows;
using System.Windows.Interactivity;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions.Controls;
using Bravevia.Phoenix.UI.Interactions.Properties;

namespace Bravevia.Phoenix.UI.Interactions.Behaviors
{
    /// <summary>
    ///     指定事件触发时显示MessageBox的行为
    /// </summary>
    [Obsolete("已过时，请使用CallLuaFunctionBehavior")]
    public class ShowMessageBoxBehavior : Behavior<UIElement>
    {
        /// <summary>
        ///     事件名称属性
        /// </summary>
        public static readonly DependencyProperty EventNameProperty = DependencyProperty.Register("EventName",
                                                                                                   typeof (string),
                                                                                                   typeof (
                                                                                                       ShowMessageBoxBehavior)
                                                                                                   , new UIPropertyMetadata(string.Empty));

        /// <summary>
        ///     对话框名称
        /// </summary>
        public static readonly DependencyProperty DialogTitleProperty =
            DependencyProperty.Register("DialogTitle", typeof (string),
                                        typeof (ShowMessageBoxBehavior), new UIPropertyMetadata("MelroRix"));

        /// <summary>
        ///     对话框内容
        /// </summary>
        public static readonly DependencyProperty MessageProperty = DependencyProperty.Register("Message",
                                                                                                typeof (string),
                                                                                                typeof (
                                                                                                    ShowMessageBoxBehavior)
                                                                                                , new UIPropertyMetadata(string.Empty));

        /// <summary>
        ///     确定按钮的文本
        /// </summary>
        public static readonly DependencyProperty OKButtonTextProperty = DependencyProperty.Register("OKButtonText",
                                                                                                     typeof (string),
                                                                                                     typeof (
                                                                                                         ShowMessageBoxBehavior)
                                                                                                     ,
                                                                                                     new UIPropertyMetadata
                                                                                                         ("确定"));

        /// <summary>
        /// Event found by OnAttached. It is set only on a successful lookup, and the blank-name
        /// path clears it.
        /// </summary>
        private EventInfo eventInfo;
        /// <summary>
        /// Object whose event is subscribed: either the attached element or the object resolved
        /// from the path.
        /// </summary>
        private object eventSource;

        /// <summary>
        /// Compiled handler, cached on the first read of TriggerEventHandle using the eventInfo
        /// current at that time; later reads return the same delegate.
        /// </summary>
        private Delegate _updateSourceEventHandle;

        #region Behaviors Or Override Methods

        /// <summary>
        ///     Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            // Returning here means no lookup, logging or subscription happens in the designer.
            if (UIFrames.IsInDesignerMode)
            {
                return;
            }

            // A blank name clears any earlier lookup and logs a warning naming the behavior and
            // the property.
            if (string.IsNullOrWhiteSpace(EventName))
            {
                eventInfo = null;
                eventSource = null;
                Log.Warning(string.Format(Resources.xxxxIsNull, "ShowMessageBoxBehavior", "EventName"), null);
                return;
            }

            EventInfo ei = null;
            object source = null;

            FindEventItem(EventName, out ei, out source);

            // If either the event or its owner is missing, nothing is subscribed, and the warning
            // names the behavior and the requested event.
            if (ei == null || source == null)
            {
                Log.Warning(
                    string.Format(Resources.DynamicBindingBehaviorEventNotExist, "ShowMessageBoxBehavior", EventName),
                    null);
            }
            else
            {
                // eventInfo must be set before TriggerEventHandle is read, because that getter
                // builds the delegate from it.
                eventInfo = ei;
                eventSource = source;

                // AddEventHandler needs a delegate of the event's handler type, which
                // TriggerEventHandle supplies.
                eventInfo.AddEventHandler(eventSource, TriggerEventHandle);
            }
        }

        /// <summary>
        /// For a path accepted by GPathParser.IsGPath, the text before the last dot names the
        /// source object and the final segment names the event; for example "A.B.Click" gives
        /// source path "A.B" and event "Click". Any other path is taken as an event name on the
        /// attached element. Both outputs stay null on failure.
        /// </summary>
        private void FindEventItem(string eventPath, out EventInfo ei, out object source)
        {
            ei = null;
            source = null;

            if (GPathParser.IsGPath(eventPath)) // Source =  FrameworkVariables.xxx.xxx
            {
                var pos = eventPath.LastIndexOf('.');

                // A path with no dot has no event segment, so it is logged as invalid.
                if (pos == -1)
                {
                    Log.Error(string.Format(Resources.InvaildEventPath, eventPath), null);
                    return;
                }

                var sourcePath = eventPath.Substring(0, pos);
                var eiName = eventPath.Substring(pos + 1);

                // The source path is resolved through Framework.Phoenix.GetObject. A null result
                // is logged as an invalid path and leaves both outputs null.
                var obj = Framework.Phoenix.GetObject(sourcePath);

                if (obj == null)
                {
                    Log.Error(string.Format(Resources.InvaildEventPath, eventPath), null);
                    return;
                }

                source = obj;
                // GetEvent by name matches only public events and returns null when none match,
                // which OnAttached then reports.
                ei = obj.GetType().GetEvent(eiName);
            }
            else // Source = xxx
            {
                source = AssociatedObject;
                // The lookup uses the element's runtime type, so events declared on derived
                // controls are found too.
                ei = AssociatedObject.GetType().GetEvent(eventPath);
            }
        }

        /// <summary>
        /// Lazily builds and caches the handler. Its action runs on each firing of the event.
        /// </summary>
        private Delegate TriggerEventHandle
        {
            get
            {
                if (_updateSourceEventHandle == null)
                {
                    _updateSourceEventHandle = CreateEventDelegate(eventInfo,
                                                                      new Action(() =>
                                                                                 {
                                                                                     // The dialog icon is always the asterisk type.
                                                                                     var iconType = MessageBoxImage.Asterisk;

                                                                                     // A blank Message skips the dialog and logs a
                                                                                     // warning each time the event fires.
                                                                                     if (string.IsNullOrWhiteSpace(Message))
                                                                                     {
                                                                                         Log.Warning(
                                                                                             string.Format(
                                                                                                 Resources.
                                                                                                     xxxxIsNull, "ShowMessageBoxBehavior",
                                                                                                 "Message"), null);
                                                                                         return;
                                                                                     }

                                                                                     // Message, title and button text are read when the
                                                                                     // event fires, so values changed after attaching are
                                                                                     // shown.
                                                                                     CustomMessageBox.ShowOK(
                                                                                         Message, DialogTitle, OKButtonText,
                                                                                         iconType);
                                                                                 }));
                }

                return _updateSourceEventHandle;
            }
        }

        /// <summary>
        /// Builds a delegate matching the event's signature by creating one unused parameter
        /// expression per parameter of the handler type's Invoke method. For EventHandler that
        /// gives (object, EventArgs). The compiled body ignores both and calls Invoke on the
        /// constant action with no arguments, so the action must take none.
        /// </summary>
        private Delegate CreateEventDelegate(EventInfo ei, Delegate action)
        {
            var parameters =
                ei.EventHandlerType.GetMethod("Invoke")
                  .GetParameters()
                  .Select(parameter => Expression.Parameter(parameter.ParameterType))
                  .ToArray();
            // Passing the handler type explicitly makes Compile return that exact delegate type,
            // which AddEventHandler accepts.
            return
                Expression.Lambda(
                    ei.EventHandlerType,
                    Expression.Call(Expression.Constant(action), "Invoke", Type.EmptyTypes),
                    parameters
                    ).Compile();
        }
        #endregion

        #region DependencyProperty
        ///<summary>
        /// 事件名称
        ///</summary>		
        public string EventName
        {
            // EventName is read only in OnAttached, so changing it later does not re-hook any
            // event.
            get { return (string)GetValue(EventNameProperty); }
            set { SetValue(EventNameProperty, value); }
        }

        /// <summary>
        ///     对话框名称
        /// </summary>
        public string DialogTitle
        {
            get { return (string)GetValue(DialogTitleProperty); }
            set { SetValue(DialogTitleProperty, value); }
        }

        /// <summary>
        ///     对话框内容
        /// </summary>
        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        /// <summary>
        ///     确定按钮的文本
        /// </summary>
        public string OKButtonText
        {
            get { return (string)GetValue(OKButtonTextProperty); }
            set { SetValue(OKButtonTextProperty, value); }
        }
        #endregion
    }
}
