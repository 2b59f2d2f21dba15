/*
 * Binds one dependency property of the attached FrameworkElement to an entry of the Lua script
 * table, keyed by the Source string, through the nested UISource object whose Value reads and
 * writes that entry. AttachBinding builds a WPF Binding from the behavior's settings, optionally
 * hooks named events that push values to the source or refresh the target, and keeps the resulting
 * BindingExpression, which every update path checks before acting. Visibility changes subscribe to
 * and unsubscribe from the shared MajorTimer, whose ticks are counted to refresh the target
 * periodically when UpdateInterval is set. A failed target update logs a warning, drops the
 * expression and stops the timer.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interactivity;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions.Properties;

namespace Bravevia.Phoenix.UI.Interactions.Behaviors
{
    /// <summary>
    /// 该行为允许动态绑定指定UIElement或FrameworkContentElement的指定的依赖属性到LuaTable属性。
    /// </summary>
    public class DynamicBindingForLuaBehavior : Behavior<FrameworkElement>
    {
        #region Properties

        /// <summary>
        /// Holds the UISource returned by GetSource, or null when Source or Property was unusable,
        /// in which case AttachBinding stops and no binding is created.
        /// </summary>
        private object BindingSource;

        #region DynamicBinding
        /// <summary>
        /// Created in the constructor and filled in once by AttachBinding; it stays null in design
        /// mode because the constructor returns early there.
        /// </summary>
        private Binding DynamicBinding;
        #endregion DynamicBinding

        #region updataToSourceEventInfo
        /// <summary>
        /// Non-null only while the handler from UpdateSourceEventHandle is attached; DetachBinding
        /// uses it with updataToSourceEventSource to remove that handler and then clears it.
        /// </summary>
        private EventInfo updataToSourceEventInfo;
        #endregion updataToSourceEventInfo

        #region updataToTargetEventInfo
        /// <summary>
        /// Non-null only while the handler from UpdateTargetEventHandle is attached, paired with
        /// updataToTargetEventSource for removal in DetachBinding.
        /// </summary>
        private EventInfo updataToTargetEventInfo;
        #endregion updataToTargetEventInfo

        #region updataToSourceEventSource
        /// <summary>
        /// The object that owns the source-update event: the associated element, or the object
        /// resolved from a GPath by FindEventItem.
        /// </summary>
        private object updataToSourceEventSource;
        #endregion updataToSourceEventSource

        #region updataToTargetEventSource
        private object updataToTargetEventSource;
        #endregion updataToTargetEventSource

        #region bindingExpression
        /// <summary>
        /// Null means there is no live binding to update: before AttachBinding succeeds, after
        /// DetachBinding, or after OnUpdateException. OnLoaded, both event handlers and
        /// UpdateTarget all test it.
        /// </summary>
        private BindingExpression bindingExpression;
        #endregion bindingExpression

        #region tickCounter
        /// <summary>
        /// 轮询计数变量，表示从轮询开始起，经历过多少次Tick
        /// </summary>
        private uint tickCounter;
        #endregion tickCounter

        #region Interval_T
        /// <summary>
        /// 绑定受支持的最小更新周期是0.5秒，当绑定的更新周期不是该值的整数倍时，绑定的更新周期被调整为该值的整数倍
        /// </summary>
        private const int Interval_T = 500; //0.5s
        #endregion Interval_T

        /// <summary>
        /// Built once and cached, so the same delegate instance is passed to AddEventHandler and
        /// later to RemoveEventHandler; a fresh delegate would not match the one that was added.
        /// </summary>
        private Delegate updateSourceEventHandle;

        private Delegate updateTargetEventHandle;
        #endregion Properties

        #region Public Properties

        /// <summary>
        /// 设定绑定的更新周期，如果未设定该值或值为null，则在行为Attach到UIElement或ContentElement时更新绑定一次（而不是周期性的更新绑定），以后将不再更新
        /// 如果设定值为某个具体值，则绑定将按照该值来周期性的更新（更新周期的值可能与设置值不同，周期值的取值算法是：小于等于设置值Value的恰当倍数值，最小为0.5秒）
        /// 如果设定值为大于0的某个具体值，则绑定将在UIElement或ContentElement被Attach时立刻进行更新，以后每周期性的更新一次绑定
        /// 
        /// </summary>
        public uint? UpdateInterval
        {
            get { return (uint?)GetValue(UpdateIntervalProperty); }
            set { SetValue(UpdateIntervalProperty, value); }
        }

        /// <summary>
        /// The default is null, so unless a value is set OnLoaded never subscribes to the timer and
        /// the target is refreshed only on load and through UpdateTargetEvent.
        /// </summary>
        public static readonly DependencyProperty UpdateIntervalProperty = DependencyProperty.Register(
            "UpdateInterval", typeof(uint?), typeof(DynamicBindingForLuaBehavior), new UIPropertyMetadata(null, null));


        public string Property
        {
            get { return (string)GetValue(PropertyProperty); }
            set { SetValue(PropertyProperty, value); }
        }

        public static readonly DependencyProperty PropertyProperty = DependencyProperty.Register(
            "Property", typeof(string), typeof(DynamicBindingForLuaBehavior),  new PropertyMetadata(null, (PropertyChangedCallback)null));

        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register( 
                "Source", typeof(string), 
                typeof(DynamicBindingForLuaBehavior), 
                new PropertyMetadata(null, (PropertyChangedCallback)null));


        public BindingMode Mode
        {
            get { return (BindingMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        public static readonly DependencyProperty ModeProperty = DependencyProperty.Register(
            "Mode", typeof(BindingMode), typeof(DynamicBindingForLuaBehavior), new UIPropertyMetadata(BindingMode.Default, null));


        public string UpdateSourceEvent
        {
            get { return (string)GetValue(UpdateSourceEventProperty); }
            set { SetValue(UpdateSourceEventProperty, value); }
        }

        public static readonly DependencyProperty UpdateSourceEventProperty = DependencyProperty.Register(
            "UpdateSourceEvent", typeof(string), typeof(DynamicBindingForLuaBehavior), new PropertyMetadata(null, (PropertyChangedCallback)null));

        public string UpdateTargetEvent
        {
            get { return (string)GetValue(UpdateTargetEventProperty); }
            set { SetValue(UpdateTargetEventProperty, value); }
        }

        public static readonly DependencyProperty UpdateTargetEventProperty = DependencyProperty.Register(
            "UpdateTargetEvent", typeof(string), typeof(DynamicBindingForLuaBehavior), new PropertyMetadata(null, (PropertyChangedCallback)null));

        public IValueConverter Converter
        {
            get { return (IValueConverter)GetValue(ConverterProperty); }
            set { SetValue(ConverterProperty, value); }
        }

        public static readonly DependencyProperty ConverterProperty = DependencyProperty.Register(
            "Converter", typeof(IValueConverter), typeof(DynamicBindingForLuaBehavior), new UIPropertyMetadata(null, null));


        public object ConverterParameter
        {
            get { return GetValue(ConverterParameterProperty); }
            set { SetValue(ConverterParameterProperty, value); }
        }

        public static readonly DependencyProperty ConverterParameterProperty = DependencyProperty.Register(
            "ConverterParameter", typeof(object), typeof(DynamicBindingForLuaBehavior), new PropertyMetadata(null, (PropertyChangedCallback)null));


        public string StringFormat
        {
            get { return (string)GetValue(StringFormatProperty); }
            set { SetValue(StringFormatProperty, value); }
        }

        public static readonly DependencyProperty StringFormatProperty = DependencyProperty.Register(
            "StringFormat", typeof(string), typeof(DynamicBindingForLuaBehavior), new PropertyMetadata(null, (PropertyChangedCallback)null));

        public object TargetNullValue
        {
            get { return GetValue(TargetNullValueProperty); }
            set { SetValue(TargetNullValueProperty, value); }
        }

        public static readonly DependencyProperty TargetNullValueProperty = DependencyProperty.Register(
            "TargetNullValue", typeof(object), typeof(DynamicBindingForLuaBehavior), new PropertyMetadata(null, (PropertyChangedCallback)null));


        /// <summary>
        /// A plain CLR list, not a dependency property; AttachBinding copies its rules into the
        /// binding once, so rules added after attachment have no effect.
        /// </summary>
        public Collection<ValidationRule> ValidationRules { get; set; }

        #endregion Public Properties

        #region inner class
        /// <summary>
        /// Binding source object: the binding path is "Value", and each get or set goes straight to
        /// Scripts.Lua with the stored path as key, so the binding always sees the current script
        /// value.
        /// </summary>
        public class UISource : INotifyPropertyChanged
        {
            private string path;

            public object Value
            {
                get
                {
                    object value = null;
                    try
                    {
                        // Any exception from the Lua lookup is swallowed and reported as null, so
                        // a missing or unreadable key shows as a null value (and TargetNullValue,
                        // if set) rather than a binding error.
                        value = Scripts.Lua[path];
                    }
                    catch
                    {
                        return null;
                    }
                    return value;
                }

                set
                {
                    try
                    {
                        // The Lua write comes first; raising PropertyChanged for "Value"
                        // afterwards lets the WPF binding re-read the new value into the target.
                        // Exceptions from either step are discarded.
                        Scripts.Lua[path] = value;
                        // 激活更新目标事件
                        this.PropertyChanged(this, new PropertyChangedEventArgs("Value"));
                    }
                    catch
                    {

                    }
                }
            }

            #region INotifyPropertyChanged Members

            public event PropertyChangedEventHandler PropertyChanged;

            #endregion

            public UISource(string path)
            {
                this.path = path;
            }
        }
        #endregion inner class


        public DynamicBindingForLuaBehavior()
        {
            // Returns before any field is initialized, so in the designer DynamicBinding and
            // ValidationRules stay null; OnAttached also returns early in designer mode, so they
            // are never used there.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            bindingExpression = null;
            BindingSource = null;
            updataToSourceEventInfo = null;
            updataToTargetEventInfo = null;
            DynamicBinding = new Binding();
            ValidationRules = new Collection<ValidationRule>();
        }

        #region OnAttached
        protected override void OnAttached()
        {
            if (UIFrames.IsInDesignerMode)
            {
                return;
            }

            base.OnAttached();
            try
            {
                // AttachBinding runs first so a throw skips the visibility subscription as well,
                // leaving the behavior inert but the window able to show, as the catch below
                // explains.
                AttachBinding();

                // Visibility drives the periodic refresh: becoming visible calls OnLoaded, which
                // may subscribe to the timer, and becoming hidden calls OnUnloaded, which
                // unsubscribes.
                AssociatedObject.IsVisibleChanged += AssociatedObject_IsVisibleChanged;


            }
            catch (Exception ex)
            {
                // WPF一旦在AttachedObject事件中发布异常或抛出异常，该AttachedObject的Window将不能显示到界面上，
                // 所以，出于对程序稳定性的考虑，这里不再对Ａttachedobject抛异常，而是记录异常后返回。
                Log.Warning(string.Format(Resources.xxxException, "DynamicBindingBehaviorExOnAttached", ex.GetTraceMessage()), null);
                return;
            }
        }

        void AssociatedObject_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                this.OnLoaded();
            }
            else
            {
                this.OnUnloaded();
            }
        }

        #endregion OnAttached

        #region OnDetaching
        protected override void OnDetaching()
        {
            base.OnDetaching();

            try
            {
                // Unhooking visibility first keeps a late visibility change from restarting the
                // timer while the binding is being removed; any exception during teardown is
                // discarded.
                AssociatedObject.IsVisibleChanged -= AssociatedObject_IsVisibleChanged;
                DetachBinding();
            }
            catch
            {
            }
        }
        #endregion OnDetaching

        #region OnUnloaded
        protected void OnUnloaded()
        {
            // Removing a handler that was never added is harmless, so this is safe to call on
            // every hide regardless of whether UpdateInterval started the timer.
            Runtime.Instance.Application.MajorTimer.Tick -= DispatcherTimer_Tick;
        }
        #endregion OnUnloaded

        #region OnLoaded
        protected void OnLoaded()
        {
            // 防止数据绑定过早执行出现异常的问题
            if (PresentationSource.FromVisual(AssociatedObject) == null) 
                return;

            if (bindingExpression == null)
            {
                return;
            }

            // If the first refresh fails, OnUpdateException has already cleared the expression and
            // the timer is not started.
            if (!UpdateTarget())
            {
                return;
            }

            if (UpdateInterval != null)
            {
                // Removing before adding keeps exactly one subscription when the element becomes
                // visible several times in a row.
                Runtime.Instance.Application.MajorTimer.Tick -= DispatcherTimer_Tick;
                Runtime.Instance.Application.MajorTimer.Tick += DispatcherTimer_Tick;
            }
        }

        /// <summary>
        /// Returns false only when BindingExpression.UpdateTarget throws; with no expression there
        /// is nothing to do and it reports true.
        /// </summary>
        private bool UpdateTarget()
        {
            if (bindingExpression != null)
            {
                try
                {
                    bindingExpression.UpdateTarget();
                }
                catch (Exception e)
                {
                    OnUpdateException(e);
                    return false;
                }
            }
            else
            {
                return true;
            }

            return true;
        }

        #endregion OnLoaded

        /// <summary>
        /// Returns null, after a logged warning, when Source or Property is null or empty, or when
        /// Property names no dependency property on the associated object's runtime type; otherwise
        /// wraps the Source string as the Lua key.
        /// </summary>
        private DynamicBindingForLuaBehavior.UISource GetSource()
        {
            if (string.IsNullOrEmpty(Source))
            {
                // Warning
                Log.Warning(string.Format(Resources.DynamicBindingBehaviorOfSourceIsNull, "DynamicBindingForLuaBehavior"), null);
                return null;
            }

            if (string.IsNullOrEmpty(Property))
            {
                // Warning
                Log.Warning(string.Format(Resources.DynamicBindingBehaviorOfPropertyIsNull, "DynamicBindingForLuaBehavior"), null);
                return null;
            }

            // 检查目标依赖属性是否存在
            if (DependencyPropertyDescriptor.FromName(Property, this.AssociatedObject.GetType(), this.AssociatedObject.GetType()) == null)
            {
                Log.Warning(string.Format(Resources.xxxxnotExsit, "DynamicBindingForLuaBehavior", Property), null);
                return null;
            }

            return new DynamicBindingForLuaBehavior.UISource(Source);
        }

        #region private function
        private void AttachBinding()
        {
            BindingSource = GetSource();
            if (BindingSource == null)
            {
                return;
            }

            DynamicBinding.Source = BindingSource;
            DynamicBinding.Path = new PropertyPath("Value");
            DynamicBinding.Mode = Mode;
            // Any non-null UpdateSourceEvent makes writes back to Lua explicit, so they happen
            // only when the hooked event fires and calls UpdateSource; otherwise the property's
            // default trigger applies.
            DynamicBinding.UpdateSourceTrigger = UpdateSourceEvent == null ? UpdateSourceTrigger.Default : UpdateSourceTrigger.Explicit;
            DynamicBinding.Converter = Converter;
            DynamicBinding.StringFormat = StringFormat;
            DynamicBinding.ConverterParameter = ConverterParameter;

            // 支持DynamicBinding.NotifyOnValidationError属性
            DynamicBinding.NotifyOnValidationError = true;

            if (ValidationRules != null)
            {
                foreach (ValidationRule rule in ValidationRules)
                {
                    DynamicBinding.ValidationRules.Add(rule);
                }
            }

            if (!string.IsNullOrEmpty(UpdateSourceEvent))
            {
                EventInfo info = null;
                object source = null;
                FindEventItem(UpdateSourceEvent, out info, out source);

                if (info != null && source != null)
                {
                    // The field must be set before UpdateSourceEventHandle is read, because that
                    // getter builds its delegate from updataToSourceEventInfo's handler type.
                    updataToSourceEventInfo = info;
                    updataToSourceEventSource = source;
                    updataToSourceEventInfo.AddEventHandler(updataToSourceEventSource, UpdateSourceEventHandle);
                }
                else
                {
                    // 意外之事不足以阻止主线使用该行为所要实现的功能，如果没有该事件，则不更新数据源，输出一个警告日志，但不必抛出异常打断系统的运行
                    Log.Warning(string.Format(Resources.DynamicBindingBehaviorEventNotExist, "DynamicBindingForLuaBehavior", UpdateSourceEvent), null);
                }
            }

            if (!string.IsNullOrEmpty(UpdateTargetEvent))
            {
                EventInfo info = null;
                object source = null;
                FindEventItem(UpdateTargetEvent, out info, out source);

                if (info != null && source != null)
                {
                    // As above, UpdateTargetEventHandle builds its delegate from this field, so it
                    // is assigned before the handler is created and added.
                    updataToTargetEventInfo = info;
                    updataToTargetEventSource = source;
                    updataToTargetEventInfo.AddEventHandler(updataToTargetEventSource, UpdateTargetEventHandle);
                }
                else
                {
                    // 意外之事不足以阻止主线使用该行为所要实现的功能，如果没有该事件，则不更新数据目标，输出一个警告日志，但不必抛出异常打断系统的运行
                    Log.Warning(string.Format(Resources.DynamicBindingBehaviorEventNotExist, "DynamicBindingForLuaBehavior", UpdateTargetEvent), null);
                }
            }

            DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromName(Property, this.AssociatedObject.GetType(), this.AssociatedObject.GetType());

            // Copied only when set, so the binding keeps its own default when the behavior's
            // TargetNullValue is null.
            if (this.TargetNullValue != null)
            {
                this.DynamicBinding.TargetNullValue = this.TargetNullValue;
            }

            this.AssociatedObject.SetBinding(dpd.DependencyProperty, DynamicBinding);
            // The stored expression is what UpdateTarget, the event handlers and DetachBinding
            // work with; SetBinding must run first for it to exist.
            this.bindingExpression = this.AssociatedObject.GetBindingExpression(dpd.DependencyProperty);
        }

        /// <summary>
        /// 解除对象的绑定
        /// </summary>
        private void DetachBinding()
        {
            if (this.updataToSourceEventInfo != null)
            {
                // Uses the cached delegate, the same instance added in AttachBinding, so the
                // removal actually matches.
                updataToSourceEventInfo.RemoveEventHandler(this.updataToSourceEventSource, UpdateSourceEventHandle);
                this.updataToSourceEventInfo = null;
            }

            if (this.updataToTargetEventInfo != null)
            {
                updataToTargetEventInfo.RemoveEventHandler(this.updataToTargetEventSource, UpdateTargetEventHandle);
                this.updataToTargetEventInfo = null;
            }

            if (this.bindingExpression != null)
            {
                DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromName(this.Property, this.AssociatedObject.GetType(), this.AssociatedObject.GetType());

                // The dependency property is looked up again from Property because only the
                // expression, not the property, is kept.
                BindingOperations.ClearBinding(this.AssociatedObject, dpd.DependencyProperty);

                this.bindingExpression = null;
            }
        }

        /// <summary>
        /// Counts ticks of the shared MajorTimer and refreshes the target once their total time
        /// reaches the threshold, then starts counting again.
        /// </summary>
        private void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            tickCounter++;
            // The threshold rounds UpdateInterval down to a multiple of Interval_T and adds one
            // more Interval_T. For UpdateInterval 1200: 1200 / 500 = 2 by integer division, 2 *
            // 500 + 500 = 1500, so with a timer Interval of 500 the refresh happens on the third
            // tick.
            if (Runtime.Instance.Application.MajorTimer.Interval * tickCounter < (UpdateInterval.Value / Interval_T) * Interval_T + Interval_T)
            {
                return;
            }

            tickCounter = 0;

            UpdateTarget();
        }

        /// <summary>
        /// Logs the message and stack trace, with those of the inner exception appended, plus the
        /// element's type and name and the Lua key, then stops all further target updates for this
        /// behavior.
        /// </summary>
        private void OnUpdateException(Exception ex)
        {
            string message = ex.Message;
            string trace = ex.StackTrace;

            if (ex.InnerException != null)
            {
                message += ex.InnerException.Message;
                trace += ex.InnerException.StackTrace;
            }

            string source = String.Empty;

            // 追加关联对象以便追踪问题
            if (this.AssociatedObject != null)
            {
                source = "\nAssociatedObject: " + this.AssociatedObject.ToString();
                if (!String.IsNullOrWhiteSpace(this.AssociatedObject.Name))
                {
                    source += "\nName: " + this.AssociatedObject.Name;
                }
            }

            message = string.Format("{0} {1}: {2}\n详细信息: {3}Source: \n{4}", "DynamicBindingForLuaBehavior.Update", Resources.UpdateError, message, source, this.Source);
            Log.Warning(message, trace);
            

            // Clearing the expression disables OnLoaded, the event handlers and later ticks; the
            // timer handler is also removed so ticks stop arriving.
            this.bindingExpression = null;
            Runtime.Instance.Application.MajorTimer.Tick -= DispatcherTimer_Tick;
        }

        /// <summary>
        /// Resolves where an event lives. A GPath is split at its last dot into an object path and
        /// an event name, for example "a.b.Click" gives object "a.b" and event "Click"; any other
        /// string is taken as an event name on the associated element. info stays null when no
        /// event matches.
        /// </summary>
        private void FindEventItem(string eventPath, out EventInfo info, out object source)
        {
            info = null;
            source = null;

            // A GPath with no dot, or whose object cannot be found, logs a warning and leaves both
            // outputs null, so AttachBinding logs that the event does not exist.
            if (GPathParser.IsGPath(eventPath))
            {
                int dotIndex = eventPath.LastIndexOf('.');
                if (dotIndex == -1)
                {
                    Log.Warning(string.Format(Resources.InvaildEventPath, eventPath), null);
                    return;
                }

                String objectPath = eventPath.Substring(0, dotIndex);
                String eventName = eventPath.Substring(dotIndex + 1);

                object obj = Framework.Phoenix.GetObject(objectPath);
                if (obj == null)
                {
                    Log.Warning(string.Format(Resources.InvaildEventPath, eventPath), null);
                    return;
                }

                source = obj;
                info = obj.GetType().GetEvent(eventName);
            }
            else
            {
                source = this.AssociatedObject;
                info = this.AssociatedObject.GetType().GetEvent(eventPath);
            }
        }

        #endregion private function


        #region private property
        /// <summary>
        /// Lazily creates, then reuses, a handler that pushes the target's current value into Lua
        /// through UpdateSource, doing nothing once the expression has been cleared.
        /// </summary>
        private Delegate UpdateSourceEventHandle
        {
            get
            {
                if (updateSourceEventHandle == null)
                {
                    updateSourceEventHandle = CreateEventDelegate(updataToSourceEventInfo, new Action(() =>
                        {
                            if (bindingExpression != null)
                            {
                                bindingExpression.UpdateSource();
                            }
                        }));
                }

                return updateSourceEventHandle;
            }
        }

        /// <summary>
        /// Lazily creates, then reuses, a handler that does not refresh the target immediately but
        /// hands UpdateTarget to Runtime's PostMajor, which checks the expression again when it
        /// runs.
        /// </summary>
        private Delegate UpdateTargetEventHandle
        {
            get
            {
                if (updateTargetEventHandle == null)
                {
                    updateTargetEventHandle = CreateEventDelegate(updataToTargetEventInfo,
                        new Action(() =>
                        {
                            if (bindingExpression != null)
                            {
                                Runtime.Instance.Application.PostMajor(o =>
                                    {
                                        UpdateTarget();
                                    }, null);
                            }
                        }));
                }

                return updateTargetEventHandle;
            }
        }
        #endregion private property

        /// <summary>
        /// 这种实现方法是《CLR via C# -第三版》第254页中实现的方法，参考自网页： http://stackoverflow.com/questions/1048630/generic-event-handler-without-knowing-the-type-of-args
        /// </summary>
        /// <param name="ei"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        private Delegate CreateEventDelegate(EventInfo ei, Delegate action)
        {
            // 变戏法：已知EventHandler的类型信息！需要为不同的EventHandler事件构造适合事件的参数表
            var parameters = ei.EventHandlerType
                .GetMethod("Invoke")
                .GetParameters()
                .Select(parameter => System.Linq.Expressions.Expression.Parameter(parameter.ParameterType))
                .ToArray();

            // Builds a lambda whose type is the event's own handler type and whose parameters copy
            // the Invoke signature; the body ignores them and calls action.Invoke(). For a
            // RoutedEventHandler this yields (object, RoutedEventArgs) => action(), which
            // AddEventHandler accepts for any event type.
            return System.Linq.Expressions.Expression
                .Lambda(ei.EventHandlerType,
                    System.Linq.Expressions.Expression.Call(System.Linq.Expressions.Expression.Constant(action), "Invoke", Type.EmptyTypes),
                    parameters).Compile();
        }
    }
}
