/*
 * Binds one dependency property of the attached element, named by Property, to a framework member
 * found through the Source path, or through Path when Source is empty. GetSource resolves a
 * MemberAccessor and wraps it in the nested PhoenixSource, whose Value property is the binding
 * path. AttachBinding builds the Binding from mode, converter, format and validation rules, and
 * can hook named events that push the value to the source or refresh the target. On Loaded the
 * target is refreshed, and if UpdateInterval is set, the behavior subscribes to the application's
 * MajorTimer. An update exception is logged, drops the binding expression and unsubscribes the
 * timer.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interactivity;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions;
using System.Data;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// 动态绑定中心管理类，支持动态绑定格式为:变量名称.属性名称。同时支持动态绑定的事件设置，格式相同
    /// </summary>
    public class SilenceDynamicBindingBehavior : Behavior<FrameworkElement>
    { 
        /// <summary>
        /// Null disables periodic refresh. A value is compared against MajorTimer.Interval
        /// multiplied by the tick count, so it shares Interval's unit.
        /// </summary>
        public static readonly DependencyProperty UpdateIntervalProperty =
            DependencyProperty.Register("UpdateInterval", typeof(uint?), typeof(SilenceDynamicBindingBehavior), new UIPropertyMetadata(null));
        public static readonly DependencyProperty PropertyProperty =
            DependencyProperty.Register("Property", typeof(string), typeof(SilenceDynamicBindingBehavior), new PropertyMetadata(null));
        /// <summary>
        /// Read only when Source is empty; GetSource then copies it into Source.
        /// </summary>
        public static readonly DependencyProperty PathProperty =
            DependencyProperty.Register("Path", typeof(string), typeof(SilenceDynamicBindingBehavior), new PropertyMetadata(null));
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register(
          "Source", typeof(string), typeof(SilenceDynamicBindingBehavior), new PropertyMetadata(null));
        /// <summary>
        /// Passed to the Binding as-is; BindingMode.Default lets the target property's metadata
        /// choose.
        /// </summary>
        public static readonly DependencyProperty ModeProperty =
            DependencyProperty.Register("Mode", typeof(BindingMode), typeof(SilenceDynamicBindingBehavior), new UIPropertyMetadata(BindingMode.Default));
        /// <summary>
        /// Event name, either on the element or as a prefixed object path. When set, the binding
        /// writes back only when that event fires.
        /// </summary>
        public static readonly DependencyProperty UpdateSourceEventProperty =
            DependencyProperty.Register("UpdateSourceEvent", typeof(string), typeof(SilenceDynamicBindingBehavior), new PropertyMetadata(null));
        /// <summary>
        /// Event name resolved the same way; each firing posts a target refresh.
        /// </summary>
        public static readonly DependencyProperty UpdateTargetEventProperty =
            DependencyProperty.Register("UpdateTargetEvent", typeof(string), typeof(SilenceDynamicBindingBehavior), new PropertyMetadata(null));
        public static readonly DependencyProperty ConverterProperty =
            DependencyProperty.Register("Converter", typeof(IValueConverter), typeof(SilenceDynamicBindingBehavior), new UIPropertyMetadata(null));
        public static readonly DependencyProperty ConverterParameterProperty =
            DependencyProperty.Register("ConverterParameter", typeof(object), typeof(SilenceDynamicBindingBehavior), new PropertyMetadata(null));
        public static readonly DependencyProperty StringFormatProperty =
            DependencyProperty.Register("StringFormat", typeof(string), typeof(SilenceDynamicBindingBehavior), new PropertyMetadata(null));
        public static readonly DependencyProperty TargetNullValueProperty =
            DependencyProperty.Register("TargetNullValue", typeof(object), typeof(SilenceDynamicBindingBehavior), new PropertyMetadata(null));

        /// <summary>
        /// 更新界面控件的间隔
        /// </summary>
        public uint? UpdateInterval
        {
            get { return (uint?)GetValue(UpdateIntervalProperty); }
            set { SetValue(UpdateIntervalProperty, value); }
        }

        /// <summary>
        /// 绑定的属性
        /// </summary>
        public string Property
        {
            get { return (string)GetValue(PropertyProperty); }
            set { SetValue(PropertyProperty, value); }
        }

        /// <summary>
        /// 绑定的路径
        /// </summary>
        [Obsolete("已过时，请使用Source接口")]
        public string Path
        {
            get { return (string)GetValue(PathProperty); }
            set { SetValue(PathProperty, value); }
        }

        /// <summary>
        /// 绑定的源
        /// </summary>
        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        /// <summary>
        /// 绑定的模式
        /// </summary>
        public BindingMode Mode
        {
            get { return (BindingMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        /// <summary>
        /// 更新数据源的事件
        /// </summary>
        public string UpdateSourceEvent
        {
            get { return (string)GetValue(UpdateSourceEventProperty); }
            set { SetValue(UpdateSourceEventProperty, value); }
        }

        /// <summary>
        /// 更新界面的事件
        /// </summary>
        public string UpdateTargetEvent
        {
            get { return (string)GetValue(UpdateTargetEventProperty); }
            set { SetValue(UpdateTargetEventProperty, value); }
        }

        /// <summary>
        /// 转换器
        /// </summary>
        public IValueConverter Converter
        {
            get { return (IValueConverter)GetValue(ConverterProperty); }
            set { SetValue(ConverterProperty, value); }
        }

        /// <summary>
        /// 转换器参数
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
        /// 绑定失败后的默认值
        /// </summary>
        public object TargetNullValue
        {
            get { return GetValue(TargetNullValueProperty); }
            set { SetValue(TargetNullValueProperty, value); }
        }

        /// <summary>
        /// 数据校验规则
        /// </summary>
        public Collection<ValidationRule> ValidationRules { get; set; }

        /// <summary>
        /// The PhoenixSource the binding reads from; stays null when source resolution fails.
        /// </summary>
        private object BindingSource = null;
        private Binding DynamicBinding = null;
        /// <summary>
        /// Event metadata and the objects they were hooked on, kept so DetachBinding can unhook the
        /// same pairs.
        /// </summary>
        private EventInfo updataToSourceEventInfo = null;
        private EventInfo updataToTargetEventInfo = null;
        private object updataToSourceEventSource = null;
        private object updataToTargetEventSource = null;
        /// <summary>
        /// A non-null value marks a live binding. Loaded, the timer tick and both event handlers
        /// test it before updating.
        /// </summary>
        private BindingExpression bindingExpression = null;
        /// <summary>
        /// Counts MajorTimer ticks since the last periodic refresh.
        /// </summary>
        private uint tickCounter = 0;
        /// <summary>
        /// Cached handler delegates, so the instance removed on detach is the one that was added.
        /// </summary>
        private Delegate _updateSourceEventHandle = null;
        private Delegate _updateTargetEventHandle = null;

        public SilenceDynamicBindingBehavior()
        {
            // In the designer, DynamicBinding and ValidationRules stay null.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            bindingExpression = null;
            BindingSource = null;
            updataToSourceEventInfo = null;
            updataToTargetEventInfo = null;

            DynamicBinding = new Binding();
            ValidationRules = new Collection<ValidationRule>();
        }

        protected override void OnAttached()
        {
            if (UIFrames.IsInDesignerMode)
                return;
            base.OnAttached();

            AssociatedObject.Loaded += OnAssociatedObjectLoaded;
            AssociatedObject.Unloaded += OnAssociatedObjectUnloaded;
            try
            {
                // The binding is built at attach time, not on Loaded. A failure is logged as a
                // warning so attaching itself does not throw.
                AttachBinding();
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format(Localizer.LS("CutterMachine.SilenceDynamicBindingBehavior.xxxException", "{0}异常,异常信息:{1}"), "DynamicBindingBehaviorExOnAttached", ex.GetTraceMessage()));

            }
        }

        protected override void OnDetaching()
        {
            if (UIFrames.IsInDesignerMode)
                return;

            base.OnDetaching();

            AssociatedObject.Loaded -= OnAssociatedObjectLoaded;
            AssociatedObject.Unloaded -= OnAssociatedObjectUnloaded;

            try
            {
                // Detach errors are swallowed so teardown always completes.
                DetachBinding();
            }
            catch
            {
            }
        }

        protected virtual void OnAssociatedObjectUnloaded(object sender, RoutedEventArgs e)
        {
            // Only the timer is released; the binding and event hooks stay until detach.
            Runtime.Instance.Application.MajorTimer.Tick -= DispatcherTimer_Tick;
        }

        protected virtual void OnAssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            var presentationSource = PresentationSource.FromVisual(AssociatedObject);

            // No presentation source means the element is not yet in a displayed visual tree, so
            // refresh and timer setup wait for a later Loaded.
            if (presentationSource == null)
                return;
            if (bindingExpression == null)
                return;
            // A failed refresh has already cleared the binding and the timer hook, so the timer is
            // not restarted.
            if (!UpdateTarget())
                return;

            if (UpdateInterval != null)
            {
                // Removing before adding keeps a single subscription when Loaded fires more than
                // once.
                Runtime.Instance.Application.MajorTimer.Tick -= DispatcherTimer_Tick;
                Runtime.Instance.Application.MajorTimer.Tick += DispatcherTimer_Tick;
            }
        }

        private bool UpdateTarget()
        {
            // Returns true when there is no binding expression; only an exception from
            // UpdateTarget returns false, after OnUpdateException has handled it.
            if (bindingExpression != null)
            {
                try
                {
                    bindingExpression.UpdateTarget();
                    return true;
                }
                catch (Exception ex)
                {
                    OnUpdateException(ex);
                    return false;
                }
            }

            return true;
        }

        private PhoenixSource GetSource()
        {
            // Writes Path back into the Source dependency property, so later log messages and
            // OnUpdateException report the effective path.
            if (string.IsNullOrEmpty(Source))
            {
                Source = Path;
            }

            if (string.IsNullOrEmpty(Source))
            {
                Log.Warning(string.Format(Localizer.LS("CutterMachine.SilenceDynamicBindingBehavior.DynamicBindingBehaviorOfSourceIsNull", "{0} : 绑定路径(Source)为空"), "DynamicBindingBehavior"));
                return null;
            }

            if (string.IsNullOrEmpty(Property))
            {
                Log.Warning(string.Format(Localizer.LS("CutterMachine.SilenceDynamicBindingBehavior.DynamicBindingBehaviorOfPropertyIsNull", "{0} : 绑定路径(Property)为空"), "DynamicBindingBehavior"));
                return null;
            }

            // 判断属性是否存在
            var temporary = DependencyPropertyDescriptor.FromName(Property, AssociatedObject.GetType(), AssociatedObject.GetType());
            // Returns null when the element's type has no dependency property by that name, so a
            // misspelled Property is caught before any lookup.
            if (temporary == null)
            {
                Log.Warning(string.Format(Localizer.LS("CutterMachine.SilenceDynamicBindingBehavior.xxxxnotExsit", "{0}错误，{1}不存在！"), "DynamicBindingBehavior", Property));
                return null;
            }

            // 寻址
            MemberAccessor accessor = Phoenix.Framework.Phoenix.GetAccessor(Source);
            // A failed lookup is logged through Log.Inner rather than Log.Warning.
            if (accessor == null)
            {
                Log.Inner(string.Format(Localizer.LS("CutterMachine.SilenceDynamicBindingBehavior.DynamicBindingBehaviorExOfSourceNotExist", "{0} : {1} 寻址不到对象SilenceDynamicBindingBehavior"), "DynamicBindingBehavior", Source));
                return null;
            }

            // The behavior passes itself in alongside the accessor.
            return new PhoenixSource(accessor, this);
        }

        private void AttachBinding()
        {
            BindingSource = GetSource();
            if (BindingSource == null)
                return;

            // 绑定数据源
            #region 绑定信息
            DynamicBinding.Source = BindingSource;
            // Binds to PhoenixSource.Value, which reads and writes through the accessor.
            DynamicBinding.Path = new PropertyPath("Value");
            DynamicBinding.Mode = Mode;
            // Explicit means the source is updated only by UpdateSourceEventHandle calling
            // UpdateSource.
            DynamicBinding.UpdateSourceTrigger = UpdateSourceEvent == null ? UpdateSourceTrigger.Default : UpdateSourceTrigger.Explicit;
            DynamicBinding.Converter = Converter;
            DynamicBinding.StringFormat = StringFormat;
            DynamicBinding.ConverterParameter = ConverterParameter;
            // Makes the binding raise Validation.Error on the element when a rule fails.
            DynamicBinding.NotifyOnValidationError = true;

            if (ValidationRules != null)
            {
                // Rules are copied into this binding; adding rules to ValidationRules afterwards
                // does not affect it.
                foreach (ValidationRule rule in ValidationRules)
                    DynamicBinding.ValidationRules.Add(rule);
            }

            // 设置触发更新数据源的事件
            if (!string.IsNullOrEmpty(UpdateSourceEvent))
            {
                EventInfo updataToSourceEventInfo = null;
                object source = null;
                // The fields must be assigned before UpdateSourceEventHandle is read, because its
                // first read builds the delegate from updataToSourceEventInfo.
                FindEventItem(UpdateSourceEvent, out updataToSourceEventInfo, out source);
                if (updataToSourceEventInfo != null && source != null)
                {
                    this.updataToSourceEventInfo = updataToSourceEventInfo;
                    this.updataToSourceEventSource = source;
                    this.updataToSourceEventInfo.AddEventHandler(this.updataToSourceEventSource, UpdateSourceEventHandle);
                }
                else
                    Log.Warning(string.Format(Localizer.LS("CutterMachine.SilenceDynamicBindingBehavior.DynamicBindingBehaviorEventNotExist", "{0} : {1} 事件不存在，请检查！"), "DynamicBindingBehavior", UpdateSourceEvent));
            }

            // 设置触发更新显示的事件
            if (!string.IsNullOrEmpty(UpdateTargetEvent))
            {
                EventInfo updataToTargetEventInfo = null;
                object source = null;
                // Same ordering rule: UpdateTargetEventHandle builds its delegate from
                // updataToTargetEventInfo.
                FindEventItem(UpdateTargetEvent, out updataToTargetEventInfo, out source);
                if (updataToTargetEventInfo != null && source != null)
                {
                    this.updataToTargetEventInfo = updataToTargetEventInfo;
                    this.updataToTargetEventSource = source;
                    this.updataToTargetEventInfo.AddEventHandler(this.updataToTargetEventSource, UpdateTargetEventHandle);
                }
                else
                    Log.Warning(string.Format(Localizer.LS("CutterMachine.SilenceDynamicBindingBehavior.DynamicBindingBehaviorEventNotExist", "{0} : {1} 事件不存在，请检查！"), "DynamicBindingBehavior", UpdateTargetEvent));
            }
            #endregion
            // This repeats the GetSource check that already succeeded, so the descriptor is
            // non-null here.
            DependencyPropertyDescriptor dependencyProperty = DependencyPropertyDescriptor.FromName(Property, AssociatedObject.GetType(), AssociatedObject.GetType());

            // 绑定错误时返回的默认设置
            if (TargetNullValue != null)
            {
                DynamicBinding.TargetNullValue = TargetNullValue;
            }

            AssociatedObject.SetBinding(dependencyProperty.DependencyProperty, DynamicBinding);
            // Captures the expression that UpdateTarget, the timer and the event handlers act on.
            bindingExpression = AssociatedObject.GetBindingExpression(dependencyProperty.DependencyProperty);
        }

        private void DetachBinding()
        {
            if (updataToSourceEventInfo != null)
            {
                // Removal uses the cached delegate, which matches the one added in AttachBinding.
                updataToSourceEventInfo.RemoveEventHandler(updataToSourceEventSource, UpdateSourceEventHandle);
                updataToSourceEventInfo = null;
            }

            if (updataToTargetEventInfo != null)
            {
                updataToTargetEventInfo.RemoveEventHandler(updataToTargetEventSource, UpdateTargetEventHandle);
                updataToTargetEventInfo = null;
            }

            if (bindingExpression != null)
            {
                var temporary = DependencyPropertyDescriptor.FromName(Property, AssociatedObject.GetType(), AssociatedObject.GetType());
                // Clears the binding from the element's property; the timer hook is left to
                // Unloaded and OnUpdateException.
                BindingOperations.ClearBinding(AssociatedObject, temporary.DependencyProperty);
                bindingExpression = null;
            }
        }

        private void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            if (UpdateInterval != null)
            {
                ++tickCounter;
                // Example: Interval 100 and UpdateInterval 500 return on ticks 1 to 4. On tick 5,
                // 500 is not below 500, so the counter resets and the target refreshes.
                if (Runtime.Instance.Application.MajorTimer.Interval * tickCounter < UpdateInterval.Value)
                    return;
                tickCounter = 0;
                UpdateTarget();
            }
        }

        private void OnUpdateException(Exception ex)
        {
            // The inner exception's message and stack trace are appended to the outer ones in a
            // single log entry.
            string message = ex.Message;
            string stackTrace = ex.StackTrace;
            if (ex.InnerException != null)
            {
                message += ex.InnerException.Message;
                stackTrace += ex.InnerException.StackTrace;
            }

            string objInfo = string.Empty;
            if (this.AssociatedObject != null)
            {
                objInfo = "\nAssociatedObject: " + this.AssociatedObject.ToString();
                if (!string.IsNullOrWhiteSpace(AssociatedObject.Name))
                {
                    objInfo += "\nName: " + AssociatedObject.Name;
                }
            }
            message = string.Format("DynamicBindingBehavior.Update {0}: {1}\n详细信息: {2}\nSource: {3}", Localizer.LS("CutterMachine.SilenceDynamicBindingBehavior.UpdateError", "更新出现错误"), message, objInfo, this.Source);

            Log.Warning(message, stackTrace);

            // Nulling the expression stops later refreshes from the timer, Loaded and the target
            // event handler.
            bindingExpression = null;

            // 防止处理机再次报警
            Runtime.Instance.Application.MajorTimer.Tick -= DispatcherTimer_Tick;
        }

        private void FindEventItem(string eventPath, out EventInfo ei, out object source)
        {
            ei = null;
            source = null;

            // Prefixed paths are split at the last dot. The part before it, prefix included, goes
            // to GetObject, and the part after is the event name. An unprefixed path is an event
            // on the element itself.
            if (GPathParser.IsGPath(eventPath))
            {
                int end = eventPath.LastIndexOf('.');
                if (end == -1)
                {
                    Log.Warning(string.Format(Localizer.LS("CutterMachine.SilenceDynamicBindingBehavior.InvaildEventPath", "无效的事件寻址：{0}"), eventPath));
                }
                else
                {
                    string sourceName = eventPath.Substring(0, end);
                    string eventName = eventPath.Substring(end + 1);

                    object o = Phoenix.Framework.Phoenix.GetObject(sourceName);
                    if (o == null)
                    {
                        Log.Warning(string.Format(Localizer.LS("CutterMachine.SilenceDynamicBindingBehavior.InvaildEventPath", "无效的事件寻址：{0}"), eventPath));
                    }
                    else
                    {
                        source = o;
                        // GetEvent returns null for an unknown or non-public event; AttachBinding
                        // then logs it as missing.
                        ei = o.GetType().GetEvent(eventName);
                    }
                }
            }
            else
            {
                // For plain names the element itself is the event source.
                source = AssociatedObject;
                ei = AssociatedObject.GetType().GetEvent(eventPath);
            }
        }

        private Delegate UpdateSourceEventHandle
        {
            get
            {
                // Built on first read, so the EventInfo field must already be set.
                if (_updateSourceEventHandle == null)
                {
                    _updateSourceEventHandle = CreateEventDelegate(updataToSourceEventInfo, new Action(() =>
                    {
                        if (bindingExpression != null)
                            bindingExpression.UpdateSource();
                    }));
                }

                return _updateSourceEventHandle;
            }
        }

        private Delegate UpdateTargetEventHandle
        {
            get
            {
                if (_updateTargetEventHandle == null)
                {
                    _updateTargetEventHandle = CreateEventDelegate(updataToTargetEventInfo, new Action(() =>
                    {
                        if (bindingExpression != null)
                            Phoenix.Framework.Runtime.Instance.Application.PostMajor(o => UpdateTarget(), null);
                    }));
                }

                return _updateTargetEventHandle;
            }
        }

        private Delegate CreateEventDelegate(EventInfo ei, Delegate action)
        {
            // Builds a compiled lambda of the event's own handler type that ignores its arguments
            // and invokes action. For EventHandler this is (object a, EventArgs b) =>
            // action.Invoke(), so it can be added to any event.
            var parameters = ei.EventHandlerType.GetMethod("Invoke").GetParameters().Select(parameter => System.Linq.Expressions.Expression.Parameter(parameter.ParameterType)).ToArray();
            System.Linq.Expressions.Expression body = System.Linq.Expressions.Expression.Call(System.Linq.Expressions.Expression.Constant(action), action.GetType().GetMethod("Invoke"));
            return System.Linq.Expressions.Expression.Lambda(ei.EventHandlerType, body, parameters).Compile();
        }

        public class PhoenixSource : INotifyPropertyChanged
        {
            SilenceDynamicBindingBehavior dhh;
            public PhoenixSource(MemberAccessor accessor,SilenceDynamicBindingBehavior dh)
            {
                this.Accessor = accessor;
                dhh = dh;
            }

            /// 1.实现INotifyPropertyChanged接口，对变量名称进行通知
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// 成员寻址器
            /// </summary>
            public MemberAccessor Accessor { get; private set; }
            /// <summary>
            /// Returns null when there is no accessor or when GetMemberValue reports failure.
            /// </summary>
            public object Value
            {
                get
                {
                    if (Accessor == null)
                    {
                        return null;
                    }
                    object v = null;

                    if (Accessor.GetMemberValue(out v))
                    {
                        return v;
                    }

                    return null;
                }
                set
                {
                    if (Accessor == null)
                        return;
                    Accessor.SetMemberValue(value);
                    // Raised after every set so the binding re-reads Value.
                    PropertyChanged(this, new PropertyChangedEventArgs("Value"));
                }
            }
        }
    }
}
