/*
 * Binds one named dependency property of the attached element to a Phoenix member looked up from
 * the Source string. The member is wrapped in a PhoenixSource whose Value is the binding path.
 * OnAttached builds the binding once. Loaded pulls the current value and, when UpdateInterval is
 * set, joins the shared MajorTimer to refresh it again; Unloaded and OnDetaching leave that timer.
 * Optional event names make source updates explicit, or pull values when those events fire,
 * through handlers compiled to match any event signature. A failed target update logs a warning
 * and stops later refreshes by dropping the stored BindingExpression.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Interactivity;
using System.Reflection;
using System.Windows.Controls;
using Bravevia.Phoenix.Framework;
using System.Collections.ObjectModel;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.UI.Interactions.Behaviors
{
    /// <summary>
    /// The dependency properties below are copied into the Binding only in AttachBinding, which
    /// runs once from OnAttached, so changing them after attachment does not rebind.
    /// </summary>
    public class DynamicBindingBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// Null means no timer polling; otherwise it is compared in DispatcherTimer_Tick against
        /// elapsed MajorTimer time.
        /// </summary>
        public static readonly DependencyProperty UpdateIntervalProperty =
            DependencyProperty.Register("UpdateInterval", typeof(uint?), typeof(DynamicBindingBehavior), new UIPropertyMetadata(null));

        public static readonly DependencyProperty PropertyProperty =
            DependencyProperty.Register("Property", typeof(string), typeof(DynamicBindingBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Read only as a fallback: GetSource copies it into Source when Source is null or empty.
        /// </summary>
        public static readonly DependencyProperty PathProperty =
            DependencyProperty.Register("Path", typeof(string), typeof(DynamicBindingBehavior), new PropertyMetadata(null));

        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(string), typeof(DynamicBindingBehavior), new PropertyMetadata(null));

        public static readonly DependencyProperty ModeProperty =
            DependencyProperty.Register("Mode", typeof(BindingMode), typeof(DynamicBindingBehavior), new UIPropertyMetadata(BindingMode.Default));

        /// <summary>
        /// Any non-null value switches the binding's UpdateSourceTrigger to Explicit, so UI edits
        /// reach the source only when the named event fires.
        /// </summary>
        public static readonly DependencyProperty UpdateSourceEventProperty =
            DependencyProperty.Register("UpdateSourceEvent", typeof(string), typeof(DynamicBindingBehavior), new PropertyMetadata(null));

        public static readonly DependencyProperty UpdateTargetEventProperty =
            DependencyProperty.Register("UpdateTargetEvent", typeof(string), typeof(DynamicBindingBehavior), new PropertyMetadata(null));

        public static readonly DependencyProperty ConverterProperty =
            DependencyProperty.Register("Converter", typeof(IValueConverter), typeof(DynamicBindingBehavior), new UIPropertyMetadata(null));

        public static readonly DependencyProperty ConverterParameterProperty =
            DependencyProperty.Register("ConverterParameter", typeof(object), typeof(DynamicBindingBehavior), new PropertyMetadata(null));

        public static readonly DependencyProperty StringFormatProperty =
            DependencyProperty.Register("StringFormat", typeof(string), typeof(DynamicBindingBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Applied to the binding only when non-null, leaving the Binding's own default otherwise.
        /// </summary>
        public static readonly DependencyProperty TargetNullValueProperty =
          DependencyProperty.Register("TargetNullValue", typeof(object), typeof(DynamicBindingBehavior), new PropertyMetadata(null));

        /// <summary>
        /// 更新时间 单位ms
        /// </summary>
        public uint? UpdateInterval
        {
            get { return (uint?)GetValue(UpdateIntervalProperty); }
            set { SetValue(UpdateIntervalProperty, value); }
        }

        /// <summary>
        /// 目标属性
        /// </summary>
        public string Property
        {
            get { return (string)GetValue(PropertyProperty); }
            set { SetValue(PropertyProperty, value); }
        }

        /// <summary>
        /// 绑定路径
        /// </summary>
        [Obsolete("已过时，请使用Source接口")]
        public string Path
        {
            get { return (string)GetValue(PathProperty); }
            set { SetValue(PathProperty, value); }
        }

        /// <summary>
        /// 绑定数据源
        /// </summary>
        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        /// <summary>
        /// 绑定类型
        /// </summary>
        public BindingMode Mode
        {
            get { return (BindingMode)GetValue(ModeProperty); }
            set{ SetValue(ModeProperty, value); }
        }

        /// <summary>
        /// 更新数据源触发事件
        /// </summary>
        public string UpdateSourceEvent
        {
            get { return (string)GetValue(UpdateSourceEventProperty); }
            set { SetValue(UpdateSourceEventProperty, value); }
        }

        /// <summary>
        /// 更新目标控件触发事件
        /// </summary>
        public string UpdateTargetEvent
        {
            get { return (string)GetValue(UpdateTargetEventProperty); }
            set { SetValue(UpdateTargetEventProperty, value); }
        }

        /// <summary>
        /// 数值转换器
        /// </summary>
        public IValueConverter Converter
        {
            get { return (IValueConverter)GetValue(ConverterProperty); }
            set { SetValue(ConverterProperty, value); }
        }

        /// <summary>
        /// 数值转换器参数
        /// </summary>
        public object ConverterParameter
        {
            get { return GetValue(ConverterParameterProperty); }
            set { SetValue(ConverterParameterProperty, value); }
        }

        /// <summary>
        /// 格式化字符串
        /// </summary>
        public string StringFormat
        {
            get { return (string)GetValue(StringFormatProperty); }
            set { SetValue(StringFormatProperty, value); }
        }

        /// <summary>
        /// 转换数值为空的时候显示什么
        /// </summary>
        public object TargetNullValue
        {
            get { return GetValue(TargetNullValueProperty); }
            set { SetValue(TargetNullValueProperty, value); }
        }

        /// <summary>
        /// 绑定合法性校验。若数值不合法，背景会显示校验背景
        /// </summary>
        public Collection<ValidationRule> ValidationRules { get; set; }

        public DynamicBindingBehavior()
        {
            // In design mode the constructor returns here, so DynamicBinding and ValidationRules
            // stay null.
            if (DesignerProperties.GetIsInDesignMode(this)) return;

            bindingExpression = null;
            BindingSource = null;
            updataToSourceEventInfo = null;
            updataToTargetEventInfo = null;

            DynamicBinding = new Binding();
            ValidationRules = new Collection<ValidationRule>();
        }

        /// <summary>
        /// Loaded/Unloaded handlers are hooked before AttachBinding, so they stay hooked even if
        /// building the binding throws; such an exception is logged as a warning and not rethrown.
        /// </summary>
        protected override void OnAttached()
        {
            if (UIFrames.IsInDesignerMode) return;

            base.OnAttached();
            this.AssociatedObject.Loaded += new RoutedEventHandler(OnAssociatedObjectLoaded);
            this.AssociatedObject.Unloaded += new RoutedEventHandler(OnAssociatedObjectUnloaded);
            try
            {
                AttachBinding();
            }
            catch (Exception ex)
            {
                LogService.Log.Warning(string.Format(Bravevia.Phoenix.UI.Interactions.Properties.Resources.xxxException,
                    "DynamicBindingBehaviorExOnAttached", ex.GetTraceMessage()));
            }
        }


        protected override void OnDetaching()
        {
            if (UIFrames.IsInDesignerMode) return;

            base.OnDetaching();
            // Removing a new delegate instance works because delegate equality compares target and
            // method.
            this.AssociatedObject.Loaded -= new RoutedEventHandler(OnAssociatedObjectLoaded);
            this.AssociatedObject.Unloaded -= new RoutedEventHandler(OnAssociatedObjectUnloaded);
            // Detaching can happen while still loaded, so the timer subscription is dropped here
            // as well as in Unloaded.
            Runtime.Instance.Application.MajorTimer.Tick -= DispatcherTimer_Tick;
            try
            {
                // Exceptions from DetachBinding are swallowed so detaching always completes.
                DetachBinding();
            }
            catch
            {
            }
        }

        protected virtual void OnAssociatedObjectUnloaded(object sender, RoutedEventArgs e)
        {
            // Only the timer is released; the binding and event handlers remain, so a later Loaded
            // can resume polling.
            Runtime.Instance.Application.MajorTimer.Tick -= DispatcherTimer_Tick;
        }

        protected virtual void OnAssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            // PresentationSource.FromVisual returns null when the element is not connected to a
            // rendered visual tree; no refresh is attempted then.
            var source = PresentationSource.FromVisual(this.AssociatedObject) as Object;
            if (source == null) return;

            // A null expression means AttachBinding bailed out or an earlier update failed, so
            // nothing is refreshed or polled.
            if (this.bindingExpression == null) return;
            // If the first pull throws, OnUpdateException has already cleaned up and the timer is
            // not joined.
            if (!this.UpdateTarget()) return;

            if (UpdateInterval.HasValue)
            {
                // Removing before adding keeps a single subscription when Loaded fires more than
                // once.
                Runtime.Instance.Application.MajorTimer.Tick -= DispatcherTimer_Tick;
                Runtime.Instance.Application.MajorTimer.Tick += DispatcherTimer_Tick;
            }
        }

        /// <summary>
        /// Returns true when there is no expression, so false only signals an exception that
        /// OnUpdateException has already handled.
        /// </summary>
        private bool UpdateTarget()
        {
            if (this.bindingExpression != null)
            {
                try
                {
                    this.bindingExpression.UpdateTarget();
                    return true;
                }
                catch (Exception ex)
                {
                    this.OnUpdateException(ex);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Each check logs a warning and returns null on failure, which makes AttachBinding return
        /// without binding anything.
        /// </summary>
        private PhoenixSource GetSource()
        {
            // This writes Path into the Source dependency property, so Source reads as the Path
            // value afterwards.
            if (string.IsNullOrEmpty(this.Source))
                this.Source = this.Path;

            if(string.IsNullOrEmpty(this.Source))
            {
                LogService.Log.Warning(string.Format(Bravevia.Phoenix.UI.Interactions.Properties.Resources.DynamicBindingBehaviorOfSourceIsNull,
                    "DynamicBindingBehavior"));
                return null;
            }

            if (string.IsNullOrEmpty(this.Property))
            {
                LogService.Log.Warning(string.Format(Bravevia.Phoenix.UI.Interactions.Properties.Resources.DynamicBindingBehaviorOfPropertyIsNull,
                   "DynamicBindingBehavior"));
                return null;
            }

            //获取指定的DependcyProperty
            var dp =DependencyPropertyDescriptor.FromName(this.Property, this.AssociatedObject.GetType(), this.AssociatedObject.GetType());
            if (dp == null)
            {
                LogService.Log.Warning(string.Format(Bravevia.Phoenix.UI.Interactions.Properties.Resources.xxxxnotExsit,
                    "DynamicBindingBehavior", this.Property));
                
                return null;
            }

            var accessor = Bravevia.Phoenix.Framework.Phoenix.GetAccessor(this.Source);

            if (accessor == null)
            {
                LogService.Log.Warning(string.Format(Bravevia.Phoenix.UI.Interactions.Properties.Resources.DynamicBindingBehaviorExOfSourceNotExist,
                    "DynamicBindingBehavior", this.Source));
                return null;
            }

            // The behavior is passed in, but the shown PhoenixSource code reads and writes only
            // through the accessor.
            return new PhoenixSource(accessor, this);
        }

        private object BindingSource;

        private Binding DynamicBinding;

        private EventInfo updataToSourceEventInfo;

        private EventInfo updataToTargetEventInfo;

        private object updataToSourceEventSource;

        private object updataToTargetEventSource;

        private BindingExpression bindingExpression;

        /// <summary>
        /// Binds the target property to PhoenixSource.Value, so every read and write goes through
        /// the Phoenix accessor.
        /// </summary>
        private void AttachBinding()
        {
            this.BindingSource = this.GetSource();
            if (this.BindingSource == null) return;

            this.DynamicBinding.Source = this.BindingSource;
            this.DynamicBinding.Path = new PropertyPath("Value");
            this.DynamicBinding.Mode = this.Mode;
            // Default lets WPF choose the trigger per property; Explicit relies on
            // UpdateSourceEventHandle calling UpdateSource.
            this.DynamicBinding.UpdateSourceTrigger = UpdateSourceEvent == null ?
                UpdateSourceTrigger.Default:UpdateSourceTrigger.Explicit;
            this.DynamicBinding.Converter = this.Converter;
            this.DynamicBinding.StringFormat = this.StringFormat;
            this.DynamicBinding.ConverterParameter = this.ConverterParameter;
            // Makes validation failures raise the Validation.Error attached event on the element.
            this.DynamicBinding.NotifyOnValidationError = true;

            if (this.ValidationRules != null)
            {
                foreach (var rule in this.ValidationRules)
                {
                    this.DynamicBinding.ValidationRules.Add(rule);
                }
            }

            // A missing event is only logged; the binding is still created, but with Explicit
            // trigger the source then receives no updates.
            if (!string.IsNullOrEmpty(UpdateSourceEvent))
            {
                EventInfo ei = null;
                object source = null;
                FindEventItem(UpdateSourceEvent, out ei, out source);
                if (ei != null && source != null)
                {
                    this.updataToSourceEventInfo = ei;
                    this.updataToSourceEventSource = source;
                    // Reading UpdateSourceEventHandle here builds and caches its delegate from
                    // updataToSourceEventInfo, which must already be assigned on the line above.
                    this.updataToSourceEventInfo.AddEventHandler(this.updataToSourceEventSource, UpdateSourceEventHandle);
                }
                else
                {
                    LogService.Log.Warning(string.Format(Bravevia.Phoenix.UI.Interactions.Properties.Resources.DynamicBindingBehaviorEventNotExist,
                        "DynamicBindingBehavior", this.UpdateSourceEvent));
                }
            }

            if (!string.IsNullOrEmpty(UpdateTargetEvent))
            {
                EventInfo ei = null;
                object source = null;
                FindEventItem(UpdateTargetEvent, out ei, out source);

                if (ei != null && source != null)
                {
                    this.updataToTargetEventInfo = ei;
                    this.updataToTargetEventSource = source;
                    this.updataToTargetEventInfo.AddEventHandler(this.updataToTargetEventSource, UpdateTargetEventHandle);
                }
                else
                {
                    LogService.Log.Warning(string.Format(Bravevia.Phoenix.UI.Interactions.Properties.Resources.DynamicBindingBehaviorEventNotExist,
                        "DynamicBindingBehavior", this.UpdateTargetEvent));
                }
            }

            // GetSource already returned non-null, which required this lookup to succeed, so dp is
            // not null here.
            var dp = DependencyPropertyDescriptor.FromName(this.Property, this.AssociatedObject.GetType(), this.AssociatedObject.GetType());
            if (TargetNullValue != null)
            {
                this.DynamicBinding.TargetNullValue = this.TargetNullValue;
            }
            // SetBinding replaces any local value or earlier binding on that property.
            this.AssociatedObject.SetBinding(dp.DependencyProperty, this.DynamicBinding);
            // The stored expression drives UpdateTarget, UpdateSource and the timer refresh; null
            // means updates are switched off.
            this.bindingExpression = this.AssociatedObject.GetBindingExpression(dp.DependencyProperty);
        }

        private void DetachBinding()
        {
            if (this.updataToSourceEventInfo != null)
            {
                // The cached handler properties return the same delegate that was added, so
                // removal matches the subscription.
                this.updataToSourceEventInfo.RemoveEventHandler(this.updataToSourceEventSource, UpdateSourceEventHandle);
                this.updataToSourceEventInfo = null;
            }

            if (this.updataToTargetEventInfo != null)
            {
                this.updataToTargetEventInfo.RemoveEventHandler(this.updataToTargetEventSource, UpdateTargetEventHandle);
                this.updataToTargetEventInfo = null;
            }

            if (this.bindingExpression != null)
            {
                // The property is resolved again from the current Property value to clear the
                // binding.
                var dp = DependencyPropertyDescriptor.FromName(this.Property, this.AssociatedObject.GetType(), this.AssociatedObject.GetType());
                BindingOperations.ClearBinding(this.AssociatedObject, dp.DependencyProperty);
                this.bindingExpression = null;
            }
        }

        /// <summary>
        /// Counts MajorTimer ticks since the last refresh.
        /// </summary>
        private uint tickCounter = 0;
        private void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            if (UpdateInterval != null)
            {
                tickCounter++;
                // Example with Interval 100 and UpdateInterval 250: tick 1 gives 100 and tick 2
                // gives 200, both below 250, so they return; tick 3 gives 300, so the counter
                // resets and the target refreshes, every third tick.
                if ((Runtime.Instance.Application.MajorTimer.Interval * tickCounter) < UpdateInterval.Value)
                    return;
                tickCounter = 0;
                UpdateTarget();
            }
        }

        /// <summary>
        /// Called when BindingExpression.UpdateTarget throws; it logs and switches the behavior's
        /// refreshing off.
        /// </summary>
        private void OnUpdateException(Exception ex)
        {
            string message = ex.Message;

            string stackTrace = ex.StackTrace;
            // Only one level of inner exception is appended to the message and stack trace.
            if (ex.InnerException != null)
            {
                message += ex.InnerException.Message;
                stackTrace += ex.InnerException.StackTrace;
            }
            string objectInfo = string.Empty;
            if (this.AssociatedObject != null)
            {
                objectInfo = "\nAssociatedObject: " + this.AssociatedObject.ToString();
                if (!string.IsNullOrWhiteSpace(this.AssociatedObject.Name))
                {
                    objectInfo += "\nName: " + this.AssociatedObject.Name;
                }
            }
            message = string.Format("DynamicBindingBehavior.Update {0}: {1}\n详细信息: {2}\nSource: {3}", new object[]{
                Bravevia.Phoenix.UI.Interactions.Properties.Resources.UpdateError,
                message,
                objectInfo,
                Source
            });

            LogService.Log.Warning(message, stackTrace);
            // Clearing the expression makes later timer ticks and event handlers do nothing, and
            // Loaded returns early from then on.
            bindingExpression = null;
            Runtime.Instance.Application.MajorTimer.Tick -= DispatcherTimer_Tick;
        }

        /// <summary>
        /// Resolves an event name either on another Phoenix object or on the attached element; ei
        /// or source stays null when the lookup fails, which the caller logs.
        /// </summary>
        private void FindEventItem(string eventPath, out EventInfo ei, out object source)
        {
            ei = null;
            source = null;

            //获取 Gpath 的事件
            if (GPathParser.IsGPath(eventPath))
            {
                // Splits at the last dot, so "a.b.Click" gives owner path "a.b" and event "Click".
                var idx = eventPath.LastIndexOf('.');
                if (idx == -1)
                {
                    LogService.Log.Warning(string.Format(Bravevia.Phoenix.UI.Interactions.Properties.Resources.InvaildEventPath,eventPath));
                    return;
                }
                var sourcePath = eventPath.Substring(0, idx);
                var eventName = eventPath.Substring(idx + 1);

                var eventOwner = Bravevia.Phoenix.Framework.Phoenix.GetObject(sourcePath);
                if (eventOwner == null)
                {
                    LogService.Log.Warning(string.Format(Bravevia.Phoenix.UI.Interactions.Properties.Resources.InvaildEventPath, eventPath));
                    return ;
                }
                // Source is set before the event lookup, so a missing event shows up only as a
                // null ei.
                source = eventOwner;

                ei = eventOwner.GetType().GetEvent(eventName);
                return;
            }

            //获取当前对象的指定事件
            source = this.AssociatedObject;
            // Plain names are looked up as public events of the element's runtime type; GetEvent
            // returns null if none matches.
            ei = this.AssociatedObject.GetType().GetEvent(eventPath);
            return;
        }

        /// <summary>
        /// Cached so the same delegate instance is used for AddEventHandler and RemoveEventHandler.
        /// </summary>
        private Delegate _updateSourceEventHandle;

        private Delegate UpdateSourceEventHandle
        {
            get
            {
                if (_updateSourceEventHandle == null)
                {
                    // Built from the event's handler type on first read; since it is then cached,
                    // it keeps the signature of the first event it was built for.
                    _updateSourceEventHandle = CreateEventDelegate(this.updataToSourceEventInfo, new Action(() =>
                    {
                        // The check happens when the event fires, so events after an update
                        // failure are ignored.
                        if (bindingExpression != null)
                        {
                            this.bindingExpression.UpdateSource();
                        }
                    }));
                }
                return _updateSourceEventHandle;
            }
        }

        private Delegate _updateTargetEventHandle;

        private Delegate UpdateTargetEventHandle
        {
            get
            {
                if (_updateTargetEventHandle == null)
                {
                    // Same lazy, cached construction as the source handler, keyed to
                    // updataToTargetEventInfo.
                    _updateTargetEventHandle = CreateEventDelegate(this.updataToTargetEventInfo, new Action(() =>
                    {
                        if (bindingExpression != null)
                        {
                            // The refresh is posted through PostMajor instead of running inside
                            // the event; UpdateTarget checks the expression again when it runs.
                            Runtime.Instance.Application.PostMajor(o =>
                            {
                                UpdateTarget();
                            }, null);
                        }
                    }));
                }
                return _updateTargetEventHandle;
            }
        }

        /// <summary>
        /// Builds a delegate of the event's exact handler type that ignores its arguments and
        /// invokes the given action. For RoutedEventHandler this yields (object p0, RoutedEventArgs
        /// p1) =&gt; action.Invoke().
        /// </summary>
        private Delegate CreateEventDelegate(EventInfo ei, Delegate action)
        {
            // One expression parameter per parameter of the handler type's Invoke method, so the
            // lambda matches any event signature.
            var parameters = ei.EventHandlerType.GetMethod("Invoke").GetParameters().Select
                (parameter => System.Linq.Expressions.Expression.Parameter(parameter.ParameterType)).ToArray();
            return System.Linq.Expressions.Expression.Lambda(
                 ei.EventHandlerType, System.Linq.Expressions.Expression.Call(
                 System.Linq.Expressions.Expression.Constant(action),
                 "Invoke", Type.EmptyTypes), parameters).Compile();
        }

        /// <summary>
        /// Phoenix 绑定源
        /// </summary>
        public class PhoenixSource : INotifyPropertyChanged
        {
            DynamicBindingBehavior dhh;

            public PhoenixSource(MemberAccessor accessor, DynamicBindingBehavior dh)
            {
                Accessor = accessor;
                dhh = dh;
            }

            public event PropertyChangedEventHandler PropertyChanged;

            public MemberAccessor Accessor
            {
                get;
                private set;
            }

            public object Value
            {
                get
                {
                    // Without an accessor the value reads as null.
                    if (Accessor == null) return null;

                    object result = null;
                    // GetMemberValue reports success through its return value; on failure the
                    // getter yields null instead of the out value.
                    if (Accessor.GetMemberValue(out result)) 
                        return result;

                    return null;
                }
                set
                {
                    if (Accessor == null) return;

                    // After writing, PropertyChanged makes the binding read Value back through the
                    // accessor.
                    Accessor.SetMemberValue(value);

                    //由于Phoenix更新的机制不能主动通知死数据的变化以让UI绑定更新，故使用设置值的lazy模式去通知结果。
                    PropertyChanged(this, new PropertyChangedEventArgs("Value"));
                }
            }
        }

    }
}
