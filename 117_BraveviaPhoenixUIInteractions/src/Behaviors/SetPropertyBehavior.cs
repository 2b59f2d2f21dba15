/*
 * Sets a property on a target object by reflection each time a named event on the associated
 * element fires. On Loaded it resolves Property on Target, which defaults to the associated
 * element, and UpdateEvent on the associated element's type. It then builds a delegate matching
 * the event's signature that ignores its arguments and calls EventFired, and subscribes that
 * delegate. OnDetaching removes it again. EventFired parses Value's text into bool, double, int,
 * uint or string when the property has one of those types, logs, then sets the property. Setup
 * problems are logged and stop setup. Conversion or assignment errors are logged and swallowed.
 */
namespace Bravevia.Phoenix.UI.Interactions.Behaviors
{
    using System;
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using System.Windows.Interactivity;
    using System.Reflection;
    using System.ComponentModel;
    using Bravevia.Phoenix.LogService;
    using System.Diagnostics;
    using System.Linq;
    using System.Linq.Expressions;

    [Obsolete("已过时")]
    public class SetPropertyBehavior : Behavior<FrameworkElement>
    {
        #region const
        /// <summary>
        /// Target is registered as an attached property while the others are plain dependency
        /// properties. This class reads it only through the CLR wrapper.
        /// </summary>
        public static readonly DependencyProperty TargetProperty = DependencyProperty.RegisterAttached("Target", typeof(DependencyObject), typeof(SetPropertyBehavior), null);
        public static readonly DependencyProperty PropertyProperty = DependencyProperty.Register("Property", typeof(string), typeof(SetPropertyBehavior), new UIPropertyMetadata(null));
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(SetPropertyBehavior), new UIPropertyMetadata(null));
        #endregion

        #region Property
        public DependencyObject Target
        {
            get { return (DependencyObject)GetValue(TargetProperty); }
            set { SetValue(TargetProperty, value); }
        }

        public string Property
        {
            get { return (string)GetValue(PropertyProperty); }
            set { SetValue(PropertyProperty, value); }
        }

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Plain CLR property. It must name a public event on the associated element's runtime
        /// type, not on Target.
        /// </summary>
        public string UpdateEvent { get; set; }
        #endregion

        protected override void OnAttached()
        {
            //避免设计时异常
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            AssociatedObject.Loaded += SetPropertyBehavior_Loaded;
        }
        //托管事件关联的委托，以便在对象卸载时清除
        private Delegate handler;
        //事件信息
        private EventInfo eventInfo;
        //属性信息
        private PropertyInfo propertyInfo;

        #region Event
        private void SetPropertyBehavior_Loaded(object sender, RoutedEventArgs e)
        {
            //避免设计时异常
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            //若属性已存在，则已绑定，返回
            if (propertyInfo != null)
            {
                // Once propertyInfo resolves, later Loaded events return here even if the event
                // lookup below failed, so setup is not retried.
                return;
            }
            //关联元素的类型
            Type type = AssociatedObject.GetType();
            if (Property == null)
            {
                Log.Warning(string.Format(Properties.Resources.xxxxIsNull, "SetPropertyBehavior", "Property"));
                PresentationTraceSources.DependencyPropertySource.TraceData(TraceEventType.Error, 1, "SetPropertyBehavior: Target property not defined.");
                return;
            }
            if (Target == null)
            {
                // Defaulting writes the Target property itself, so later reads return the
                // associated element.
                Target = AssociatedObject;
            }
            //属性信息
            propertyInfo = Target.GetType().GetProperty(Property, BindingFlags.Public | BindingFlags.Instance);
            if (propertyInfo == null)
            {
                Log.Warning(string.Format(Properties.Resources.xxxxnotExsit, "SetPropertyBehavior", Property));
                PresentationTraceSources.DependencyPropertySource.TraceData(TraceEventType.Error, 2, string.Format("SetPropertyBeavior: Property \"{0}\" not found.", Property));
                return;
            }
            if (UpdateEvent == null)
            {
                Log.Warning(string.Format(Properties.Resources.xxxxIsNull, "SetPropertyBehavior", "UpdateEvent"));
                return;
            }
            //事件信息
            eventInfo = type.GetEvent(UpdateEvent);
            if (eventInfo == null)
            {
                Log.Warning(string.Format(Properties.Resources.xxxxnotExsit, "SetPropertyBehavior", UpdateEvent));
                PresentationTraceSources.MarkupSource.TraceData(TraceEventType.Error, 3, string.Format("SetPropertyBehavior: Event \"{0}\" not found.", UpdateEvent));
                return;
            }
            // create the proper event handler and attach it
            handler = CreateDelegateForEvent(eventInfo, EventFired);
            eventInfo.AddEventHandler(AssociatedObject, handler);
        }

        protected override void OnDetaching()
        {
            // If setup stopped early nothing was subscribed, so there is nothing to remove.
            if (eventInfo == null)
            {
                return;
            }
            if (handler == null)
            {
                return;
            }
            eventInfo.RemoveEventHandler(AssociatedObject, handler);
        }
        #endregion

        #region private
        private static Delegate CreateDelegateForEvent(EventInfo eventInfo, Action action)
        {
            // A delegate type's Invoke method carries its signature, which the built lambda has to
            // copy.
            var method = eventInfo.EventHandlerType.GetMethod("Invoke");
            // One parameter expression per handler parameter; for RoutedEventHandler this gives
            // (object, RoutedEventArgs). The body never reads them.
            var methodparams = method.GetParameters().Select(parameter => System.Linq.Expressions.Expression.Parameter(parameter.ParameterType)).ToArray();
            // The body calls Invoke on the captured Action. Compiling against EventHandlerType
            // gives a delegate of the event's exact type, which AddEventHandler requires.
            return System.Linq.Expressions.Expression.Lambda(eventInfo.EventHandlerType, System.Linq.Expressions.Expression.Call(System.Linq.Expressions.Expression.Constant(action), "Invoke", new Type[] { }), methodparams).Compile();
        }

        private void EventFired()
        {
            try
            {
                //避免自动从内存释放引起的莫名异常
                if (AssociatedObject == null)
                {
                    return;
                }
                //避免属性为空
                if (propertyInfo == null)
                {
                    return;
                }
                // Kept unchanged when Value is null or the property type is not one of those
                // handled below.
                object value = Value;
                //若目标属性类型与传入属性类型不一致，类型转换
                if (Value != null)
                {
                    if (propertyInfo.PropertyType == typeof(bool))
                    {
                        // For example, "True" becomes true, while "yes" throws FormatException and
                        // is caught below.
                        value = bool.Parse(Value.ToString());
                    }
                    else if (propertyInfo.PropertyType == typeof(double))
                    {
                        // double.Parse uses the current culture, so the decimal separator in Value
                        // must match it.
                        value = double.Parse(Value.ToString());
                    }
                    else if (propertyInfo.PropertyType == typeof(int))
                    {
                        value = int.Parse(Value.ToString());
                    }
                    else if (propertyInfo.PropertyType == typeof(uint))
                    {
                        // A negative text such as "-1" throws OverflowException and is caught
                        // below.
                        value = uint.Parse(Value.ToString());
                    }
                    else if (propertyInfo.PropertyType == typeof(string))
                    {
                        value = Value.ToString();
                    }
                }
                // Button content is read only to make the log line more informative.
                string btncontent = string.Empty;
                var btn = AssociatedObject as ButtonBase;
                if (btn != null && btn.Content != null)
                {
                    btncontent = btn.Content.ToString();
                }
                Log.Inner(string.Format("Enter SetPropertyBehavior by {0}, Property:{1}, Value:{2}", btncontent, Property, value));
                //反射进行属性设置
                propertyInfo.SetValue(Target, value, null);
            }
            catch
            {
                //记录日志
                Log.Warning(string.Format(Properties.Resources.xxxxIsInvaild, "SetPropertyBehavior: Value"));
                // Every exception, including parse failures and setter errors, is reported as an
                // invalid Value.
                PresentationTraceSources.MarkupSource.TraceData(TraceEventType.Error, 4, string.Format("SetPropertyBehavior: Value is Invaild！"));
            }
        }
        #endregion
    }
}
