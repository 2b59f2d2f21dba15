/*
 * Binds one dependency property of the attached WPF element, named by the Property string, to a
 * Lua variable named by Path, through a UISource object whose Value reads and writes
 * Scripts.Lua[path]. AttachBinding runs once from OnAttached, builds a Binding to that Value and
 * stores the resulting BindingExpression, which every later refresh and source update depends on.
 * UISource raises PropertyChanged only from its own setter, so changes made on the Lua side reach
 * the UI only through UpdateTarget. UpdateTarget runs when the element becomes visible, when an
 * optional named event fires, or on the shared MajorTimer at UpdateInterval while the element is
 * visible. An optional source event switches the binding to explicit source updates, and a failed
 * UpdateTarget clears the expression and stops the timer subscription.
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
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions.Properties;

namespace Bravevia.Phoenix.UI.Interactions.Behaviors
{
    /// <summary>
    /// UI层动态绑定Behavior，用于从LUA向UI进行动态绑定
    /// </summary>
    [Obsolete("已过时，请使用DynamicBindingForLuaBehavior")]
    public class DynamicBindingForUIBehavior: Behavior<FrameworkElement>
    {
        #region Property
        
        /// <summary>
        /// 绑定的源标识
        /// </summary>
        private object BindingSource;

        /// <summary>
        /// 动态绑定实例
        /// </summary>
        private Binding DynamicBinding;

        /// <summary>
        /// 用于更新数据源的事件信息
        /// </summary>
        private EventInfo updataToSourceEventInfo;

        /// <summary>
        /// 用于更新界面的事件信息
        /// </summary>
        private EventInfo updataToTargetEventInfo;

        /// <summary>
        /// Object whose event, named by UpdateSourceEvent, was hooked: either AssociatedObject or
        /// an object found by path. It is kept with updataToSourceEventInfo so DetachBinding can
        /// remove the handler from the same instance.
        /// </summary>
        private object updataToSourceEventSource;

        /// <summary>
        /// Same role as updataToSourceEventSource, for the event named by UpdateTargetEvent.
        /// </summary>
        private object updataToTargetEventSource;

        /// <summary>
        /// 绑定表达式
        /// </summary>
        private BindingExpression bindingExpression;

        /// <summary>
        /// 跳过更新的帧数计数器
        /// </summary>
        private uint tickCounter;

        /// <summary>
        /// 更新间隔的取整单位
        /// </summary>
        private const int IntervalT = 500;

        /// <summary>
        /// 当按指定的时间间隔进行绑定更新刷新UI时使用
        /// </summary>
        public uint? UpdateInterval
        {
            // Null means no timed refresh, while any value, including 0, subscribes
            // DispatcherTimer_Tick when the element becomes visible. The value is read again in
            // OnLoaded and on each tick.
            get { return (uint?)GetValue(UpdateIntervalProperty); }
            set { SetValue(UpdateIntervalProperty, value); }
        }

        /// <summary>
        /// 要绑定到的UI属性
        /// </summary>
        public string Property
        {
            // Must name a dependency property that DependencyPropertyDescriptor.FromName finds on
            // the element's runtime type; otherwise GetSource returns null and no binding is made.
            get { return (string)GetValue(PropertyProperty); }
            set { SetValue(PropertyProperty, value); }
        }

        /// <summary>
        /// 绑定的变量路径
        /// </summary>
        public string Path
        {
            // Key passed to Scripts.Lua by UISource; a null or empty value stops the binding in
            // GetSource.
            get { return (string)GetValue(PathProperty); }
            set { SetValue(PathProperty, value); }
        }

        /// <summary>
        /// 绑定方向：Default, OneTime, OneWay, TwoWay
        /// </summary>
        public BindingMode Mode
        {
            // Mode, Converter, ConverterParameter and StringFormat are copied into DynamicBinding
            // once, in AttachBinding, so changing them after attach does not affect the live
            // binding.
            get { return (BindingMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        /// <summary>
        /// 更新源事件：可以指定用于将界面数据更新到数据源的事件，在该事件发生时将调用UpdateSource，如指定为Click会便于按钮类事件绑定处理
        /// </summary>
        public string UpdateSourceEvent
        {
            // Any non-null value, even an empty string, makes the binding use
            // UpdateSourceTrigger.Explicit. FindEventItem resolves it either as an event name on
            // the element or as a path accepted by GPathParser.IsGPath.
            get { return (string)GetValue(UpdateSourceEventProperty); }
            set { SetValue(UpdateSourceEventProperty, value); }
        }

        /// <summary>
        /// 界面更新事件：可以指定用于刷新UI的事件，在该事件发生时将将调用UpdateTarget
        /// </summary>
        public string UpdateTargetEvent
        {
            // Resolved the same way as UpdateSourceEvent, but it only adds a refresh trigger and
            // does not change UpdateSourceTrigger.
            get { return (string)GetValue(UpdateTargetEventProperty); }
            set { SetValue(UpdateTargetEventProperty, value); }
        }

        /// <summary>
        /// 用于绑定转化的转化器
        /// </summary>
        public IValueConverter Converter
        {
            get { return (IValueConverter)GetValue(ConverterProperty); }
            set { SetValue(ConverterProperty, value); }
        }

        /// <summary>
        /// 用于值类型转化时需要提供的额外参数，如值转化到8位整数时需要提供拆分截取字节的参数
        /// </summary>
        public object ConverterParameter
        {
            get { return GetValue(ConverterParameterProperty); }
            set { SetValue(ConverterParameterProperty, value); }
        }

        /// <summary>
        /// 要在更新源前通过转化器转化为字符串的C#文字格式代码，如"{0}%"
        /// </summary>
        public string StringFormat
        {
            get { return (string)GetValue(StringFormatProperty); }
            set { SetValue(StringFormatProperty, value); }
        }

        /// <summary>
        /// 绑定的值为空时需要设置的替代值
        /// </summary>
        public object TargetNullValue
        {
            get { return GetValue(TargetNullValueProperty); }
            set { SetValue(TargetNullValueProperty, value); }
        }

        /// <summary>
        /// 更新源时的验证规则
        /// </summary>
        public Collection<ValidationRule> ValidationRules
        {
            // Copied into DynamicBinding.ValidationRules during AttachBinding, so rules must be
            // added before the behavior is attached. The constructor creates the collection except
            // in design mode.
            get;
            set;
        }

        #endregion
        
        #region Field

        /// <summary>
        /// 更新间隔属性
        /// </summary>
        public static readonly DependencyProperty UpdateIntervalProperty = DependencyProperty.Register("UpdateInterval", typeof(uint?), typeof(DynamicBindingForUIBehavior), new UIPropertyMetadata(null));

        /// <summary>
        /// 目标部件属性名称
        /// </summary>
        public static readonly DependencyProperty PropertyProperty = DependencyProperty.Register("Property", typeof(string), typeof(DynamicBindingForUIBehavior), new PropertyMetadata(null, null));

        /// <summary>
        /// 绑定源的路径
        /// </summary>
        public static readonly DependencyProperty PathProperty = DependencyProperty.Register("Path", typeof(string), typeof(DynamicBindingForUIBehavior), new PropertyMetadata(null, null));

        /// <summary>
        /// 绑定的方向 如 TwoWay
        /// </summary>
        public static readonly DependencyProperty ModeProperty = DependencyProperty.Register("Mode", typeof(BindingMode), typeof(DynamicBindingForUIBehavior), new UIPropertyMetadata(BindingMode.Default, null));

        /// <summary>
        /// 更新数据源的事件名称
        /// </summary>
        public static readonly DependencyProperty UpdateSourceEventProperty = DependencyProperty.Register("UpdateSourceEvent", typeof(string), typeof(DynamicBindingForUIBehavior), new PropertyMetadata(null, null));

        /// <summary>
        /// 更新UI的事件名称
        /// </summary>
        public static readonly DependencyProperty UpdateTargetEventProperty = DependencyProperty.Register("UpdateTargetEvent", typeof(string), typeof(DynamicBindingForUIBehavior), new PropertyMetadata(null, null));

        /// <summary>
        /// 值类型转化处理接口
        /// </summary>
        public static readonly DependencyProperty ConverterProperty = DependencyProperty.Register("Converter", typeof(IValueConverter), typeof(DynamicBindingForUIBehavior), new UIPropertyMetadata(null, null));

        /// <summary>
        /// 值类型转化可能需要的额外参数属性
        /// </summary>
        public static readonly DependencyProperty ConverterParameterProperty = DependencyProperty.Register("ConverterParameter", typeof(object), typeof(DynamicBindingForUIBehavior), new PropertyMetadata(null, null));
       
        /// <summary>
        /// 绑定前的字符格式
        /// </summary>
        public static readonly DependencyProperty StringFormatProperty = DependencyProperty.Register("StringFormat", typeof(string), typeof(DynamicBindingForUIBehavior), new PropertyMetadata(null, null));

        /// <summary>
        /// 空值替代值
        /// </summary>
        public static readonly DependencyProperty TargetNullValueProperty = DependencyProperty.Register("TargetNullValue", typeof(object), typeof(DynamicBindingForUIBehavior), new PropertyMetadata(null, null));
       
        #endregion

        #region Constructor
        
        /// <summary>
        /// 构造DynamicBindingForUIBehavior实例
        /// </summary>
        public DynamicBindingForUIBehavior()
        {
            // In design mode the constructor returns before creating DynamicBinding and
            // ValidationRules, so both stay null. OnAttached also returns early when
            // UIFrames.IsInDesignerMode is set, before any of them is used.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            this.bindingExpression = null;
            this.BindingSource = null;
            this.updataToSourceEventInfo = null;
            this.updataToTargetEventInfo = null;
            DynamicBinding = new Binding();
            ValidationRules = new Collection<ValidationRule>();
        }

        /// <summary>
        /// 行为绑定到UI对象时发生的动作
        /// </summary>
        protected override void OnAttached()
        {
            if (UIFrames.IsInDesignerMode)
            {
                return;
            }

            base.OnAttached();

            // Any exception from AttachBinding is logged and swallowed. It also skips hooking
            // IsVisibleChanged, so the element then gets no refresh from visibility changes or the
            // timer.
            try
            {
                //执行绑定
                AttachBinding();

                //注册UI对象的可见性修改事件
                AssociatedObject.IsVisibleChanged += AssociatedObject_IsVisibleChanged;
            }
            catch (Exception ex)
            {
                Log.Error(
                    string.Format(
                        Resources.xxxException,
                        "DynamicBindingBehaviorExOnAttached", ex.GetTraceMessage()));
            }
        }

        /// <summary>
        /// 当UI对象可视性发生变化时的动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssociatedObject_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Timed refresh runs only while the element is visible: becoming visible refreshes
            // once and restores the timer subscription, and becoming hidden removes it.
            if ((bool)e.NewValue)
                OnLoaded();
            else
                OnUnloaded();
        }

        /// <summary>
        /// 行为与UI对象分离时发生的动作
        /// </summary>
        protected override void OnDetaching()
        {
            // Exceptions while unhooking are ignored; event handlers are removed before the
            // binding is cleared.
            base.OnDetaching();

            try
            {
                //移除UI对象可见性发生修改时的事件
                AssociatedObject.IsVisibleChanged -= AssociatedObject_IsVisibleChanged;

                //分离绑定
                DetachBinding();
            }
            catch { }
        }

        #endregion

        #region Method

        /// <summary>
        /// 挂起对界面的更新
        /// </summary>
        protected void OnUnloaded()
        {
            // tickCounter keeps its count here, so the first timed refresh after the element is
            // shown again can come sooner than a full interval.
            Runtime.Instance.Application.MajorTimer.Tick -= DispatcherTimer_Tick;
        }

        /// <summary>
        /// 恢复对界面的更新
        /// </summary>
        protected void OnLoaded()
        {
            // PresentationSource.FromVisual returns null while the element is not connected to a
            // presentation source such as a window, so nothing is refreshed then.
            if (PresentationSource.FromVisual(AssociatedObject) == null)
            {
                return;
            }

            // Null when GetSource rejected the settings or after OnUpdateException; either way
            // there is nothing to refresh.
            if (bindingExpression == null)
            {
                return;
            }

            // A failed refresh has already removed the timer handler in OnUpdateException, so the
            // timer is not started.
            if (!UpdateTarget())
            {
                return;
            }

            if (UpdateInterval != null)
            {
                // Removing before adding keeps a single subscription even when the element turns
                // visible repeatedly.
                Runtime.Instance.Application.MajorTimer.Tick -= DispatcherTimer_Tick;
                Runtime.Instance.Application.MajorTimer.Tick += DispatcherTimer_Tick;
            }
        }

        /// <summary>
        /// 同步目标
        /// </summary>
        /// <returns>是否成功</returns>
        private bool UpdateTarget()
        {
            // Returns true when there is no expression, so callers treat an absent binding as
            // nothing to do; only an exception from UpdateTarget gives false.
            if (bindingExpression != null)
            {
                try
                {
                    // Makes the binding read UISource.Value again, which reads Scripts.Lua[path]
                    // afresh.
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

        /// <summary>
        /// 获取数据源
        /// </summary>
        /// <returns>UI数据源实例</returns>
        private UISource GetSource()
        {
            // Checks run in the order Path, Property, then whether the property exists, and each
            // failure logs a warning and returns null. The same FromName lookup is repeated in
            // AttachBinding and DetachBinding.
            if (string.IsNullOrEmpty(Path))
            {
                Log.Warning(
                    string.Format(
                        Resources.DynamicBindingBehaviorOfSourceIsNull,
                        "DynamicBindingForUIBehavior"));
                return null;
            }

            if (string.IsNullOrEmpty(Property))
            {
                Log.Warning(
                    string.Format(
                        Resources.DynamicBindingBehaviorOfPropertyIsNull,
                        "DynamicBindingForUIBehavior"));
                return null;
            }

            if (DependencyPropertyDescriptor.FromName(Property, AssociatedObject.GetType(), AssociatedObject.GetType()) == null)
            {
                Log.Warning(
                    string.Format(
                        Resources.xxxxnotExsit,
                        "DynamicBindingForUIBehavior", Property));
                return null;
            }
            return new UISource(Path);
        }

        /// <summary>
        /// 挂接绑定到UI对象
        /// </summary>
        private void AttachBinding()
        {
            // A null source means the settings were rejected. Returning here leaves
            // bindingExpression null, which disables OnLoaded, the timer refresh and both event
            // handlers.
            this.BindingSource = this.GetSource();
            if (this.BindingSource == null)
            {
                return;
            }
            DynamicBinding.Source = this.BindingSource;
            // The binding always targets UISource.Value, so Path only selects the Lua key and is
            // not used as a property path.
            DynamicBinding.Path = new PropertyPath("Value");
            DynamicBinding.Mode = this.Mode;
            // With Explicit, the UI value reaches Lua only when UpdateSourceEventHandle calls
            // bindingExpression.UpdateSource. With Default, the target property's own default
            // trigger applies.
            DynamicBinding.UpdateSourceTrigger = this.UpdateSourceEvent == null ? UpdateSourceTrigger.Default : UpdateSourceTrigger.Explicit;
            DynamicBinding.Converter = this.Converter;
            DynamicBinding.StringFormat = this.StringFormat;
            DynamicBinding.ConverterParameter = this.ConverterParameter;
            DynamicBinding.NotifyOnValidationError = true;
            if (ValidationRules != null)
            {
                foreach (ValidationRule item in ValidationRules)
                {
                    DynamicBinding.ValidationRules.Add(item);
                }
            }           

            //绑定更新数据源事件
            if (!string.IsNullOrEmpty(this.UpdateSourceEvent))
            {
                EventInfo ei = null;
                // These locals shadow the fields of the same name. The fields are written through
                // this. only when both the event and its source were found.
                object updataToSourceEventSource = null;
                FindEventItem(this.UpdateSourceEvent, out ei, out updataToSourceEventSource);

                if (ei != null && updataToSourceEventSource != null)
                {
                    this.updataToSourceEventInfo = ei;
                    this.updataToSourceEventSource = updataToSourceEventSource;
                    // updataToSourceEventInfo must be set before UpdateSourceEventHandle is first
                    // read, because that property builds its delegate from this event's handler
                    // type.
                    this.updataToSourceEventInfo.AddEventHandler(this.updataToSourceEventSource, UpdateSourceEventHandle);
                }
                else
                {
                    Log.Warning(
                        string.Format(
                            Resources.DynamicBindingBehaviorEventNotExist,
                            "DynamicBindingForUIBehavior", this.UpdateSourceEvent));
                }
            }

            //绑定更新界面事件
            if (!string.IsNullOrEmpty(this.UpdateTargetEvent))
            {
                EventInfo ei = null;
                object updataToTargetEventSource = null;
                FindEventItem(this.UpdateTargetEvent, out ei, out updataToTargetEventSource);

                if (ei != null && updataToTargetEventSource != null)
                {
                    this.updataToTargetEventInfo = ei;
                    this.updataToTargetEventSource = updataToTargetEventSource;
                    // Same order as for the source event: the field is set first because
                    // UpdateTargetEventHandle builds its delegate from updataToTargetEventInfo.
                    this.updataToTargetEventInfo.AddEventHandler(this.updataToTargetEventSource, UpdateTargetEventHandle);
                }
                else
                {
                    Log.Warning(
                        string.Format(
                            Resources.DynamicBindingBehaviorEventNotExist,
                            "DynamicBindingForUIBehavior", this.UpdateTargetEvent));
                }
            }
            // 执行绑定
            DependencyPropertyDescriptor propDesc = DependencyPropertyDescriptor.FromName(Property, AssociatedObject.GetType(), AssociatedObject.GetType());
            // A value is copied only when it is non-null; otherwise the binding keeps its own
            // default.
            if (TargetNullValue != null)
            {
                DynamicBinding.TargetNullValue = TargetNullValue;
            }
            // The binding is set after the event handlers are hooked. bindingExpression is read
            // back from the element and is the handle used by all later UpdateTarget and
            // UpdateSource calls.
            AssociatedObject.SetBinding(propDesc.DependencyProperty, DynamicBinding);
            this.bindingExpression = AssociatedObject.GetBindingExpression(propDesc.DependencyProperty);

        }

        /// <summary>
        /// 分离UI对象的绑定
        /// </summary>
        private void DetachBinding()
        {
            //移除绑定事件
            if (this.updataToSourceEventInfo != null)
            {
                // The property returns the cached delegate, the same instance that was added, so
                // the removal matches.
                this.updataToSourceEventInfo.RemoveEventHandler(this.updataToSourceEventSource, UpdateSourceEventHandle);
                this.updataToSourceEventInfo = null;
            }
            
            if (this.updataToTargetEventInfo != null)
            {
                this.updataToTargetEventInfo.RemoveEventHandler(this.updataToTargetEventSource, UpdateTargetEventHandle);
                this.updataToTargetEventInfo = null;
            }

            //清除绑定
            if (this.bindingExpression != null)
            {
                DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromName(Property, AssociatedObject.GetType(), AssociatedObject.GetType());
                // Clearing the binding ends the element's link to UISource. Setting
                // bindingExpression to null afterwards makes pending event handlers and timer
                // ticks do nothing.
                BindingOperations.ClearBinding(AssociatedObject, dpd.DependencyProperty);
                this.bindingExpression = null;
            }
        }

        /// <summary>
        /// 更新数据源事件处理
        /// </summary>
        private Delegate _updateSourceEventHandle;

        /// <summary>
        /// 刷新UI事件处理
        /// </summary>
        private Delegate _updateTargetEventHandle;

        /// <summary>
        /// 计时器相关的更新方法，更新指定绑定的UI，可以通过此方式整合处理高频率的UI更新以降低对UI的资源占用
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            // The threshold is the next multiple of IntervalT strictly above UpdateInterval. For
            // UpdateInterval 1200, integer division gives 1200 / 500 * 500 + 500 = 1500, and for
            // 1000 it is also 1500. With a timer Interval of 100, tickCounter must reach 15 (100 *
            // 15 = 1500, not below 1500) before UpdateTarget runs and the counter resets.
            tickCounter++;
            if (Runtime.Instance.Application.MajorTimer.Interval * tickCounter < UpdateInterval.Value / IntervalT * IntervalT + IntervalT)
            {
                return;
            }
            tickCounter = 0;
            // The result is ignored because a failure has already removed this handler from the
            // timer in OnUpdateException.
            UpdateTarget();
        }

        /// <summary>
        /// 更新失败时操作
        /// </summary>
        /// <param name="ex">ex</param>
        private void OnUpdateException(Exception ex)
        {
            // Inner exception text and stack are appended straight after the outer ones, with no
            // separator.
            string message = ex.Message;
            string detail = ex.StackTrace;
            if (ex.InnerException != null)
            {
                message += ex.InnerException.Message;
                detail += ex.InnerException.StackTrace;
            }
            message = string.Format(
                                "DynamicBindingForUIBehavior.Update {0}:\n{1}",
                                Resources.UpdateError, message);
            Log.Warning(message, detail);
            // Nulling the expression disables every later refresh and source update of this
            // instance, since only AttachBinding assigns it.
            this.bindingExpression = null;
            Runtime.Instance.Application.MajorTimer.Tick -= DispatcherTimer_Tick;
        }

        /// <summary>
        /// A path accepted by GPathParser.IsGPath is split at its last dot. The part before the dot
        /// names an object found by Phoenix.GetObject, and the rest names an event on that object's
        /// runtime type, so a path ending in ".Click" gives the event Click. Any other string is
        /// taken as an event name on AssociatedObject. ei stays null when GetEvent finds no public
        /// event of that name, and the caller then logs a warning.
        /// </summary>
        private void FindEventItem(string eventPath, out EventInfo ei, out object source)
        {
            ei = null;
            source = null;
            //资源路径
            if (GPathParser.IsGPath(eventPath))
            {
                int index = eventPath.LastIndexOf('.');
                // A path without a dot cannot name both an object and an event.
                if (index == -1)
                {
                    Log.Error(string.Format(Resources.InvaildEventPath, eventPath));
                    return;
                }
                string path = eventPath.Substring(0, index);
                string eventName = eventPath.Substring(index + 1);

                var o = Bravevia.Phoenix.Framework.Phoenix.GetObject(path);

                if (o == null)
                {
                    Log.Error(string.Format(Resources.InvaildEventPath, eventPath));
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
        /// Built once and cached in _updateSourceEventHandle, so AddEventHandler and
        /// RemoveEventHandler receive the same instance. The action ignores the event's arguments
        /// and pushes the current UI value to Lua.
        /// </summary>
        private Delegate UpdateSourceEventHandle
        {
            get {
                if (_updateSourceEventHandle == null)
                {
                    _updateSourceEventHandle = CreateEventDelegate(
                        updataToSourceEventInfo,
                        new Action(
                        delegate()
                        {

                            if (bindingExpression != null)
                            {
                                bindingExpression.UpdateSource();
                            }
                        }
                        )
                    );
                }
                return _updateSourceEventHandle;
            }
        }

        /// <summary>
        /// Cached in the same way as UpdateSourceEventHandle. Instead of refreshing inline, it
        /// posts UpdateTarget through PostMajor, so the refresh runs later and not inside the
        /// event.
        /// </summary>
        private Delegate UpdateTargetEventHandle
        {
            get
            {
                if (_updateTargetEventHandle == null)
                {
                    _updateTargetEventHandle = CreateEventDelegate(
                        updataToTargetEventInfo,
                        new Action(
                        delegate()
                        {

                            if (bindingExpression != null)
                            {
                                //这里如果直接对UI进行同步则会造成死锁
                                Runtime.Instance.Application.PostMajor(o => UpdateTarget(), null);
                            }
                        }
                        )
                    );
                }
                return _updateTargetEventHandle;
            }
        }

        /// <summary>
        /// Adapts a parameterless action to any event delegate type by compiling a lambda of the
        /// handler type whose parameters match its Invoke signature and are ignored. For
        /// RoutedEventHandler this becomes (object p0, RoutedEventArgs p1) =&gt; action.Invoke().
        /// The body returns nothing, so only handler types whose Invoke returns void fit.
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
        #endregion
        
        #region Internal Class
        /// <summary>
        /// UI数据源实例
        /// </summary>
        public class UISource: INotifyPropertyChanged
        {

            /// <summary>
            /// 路径
            /// </summary>
            private string path;
            /// <summary>
            /// 路径
            /// </summary>
            public UISource(string path)
            {
                this.path = path;
            }

            /// <summary>
            /// 值属性
            /// </summary>
            public object Value
            {
                // Any exception from reading Scripts.Lua becomes null, so a missing or unreadable
                // key shows in the UI as an empty value or as TargetNullValue.
                get {
                    object var = null;
                    try
                    {
                        var = Scripts.Lua[path];
                    }
                    catch
                    {
                        return null;
                    }
                    return var;
                }

                set {
                    try
                    {
                        // The Lua write happens first and PropertyChanged follows. Exceptions from
                        // either are swallowed, so a failed write leaves the UI showing the value
                        // it already had.
                        Scripts.Lua[path] = value;
                        PropertyChanged(this, new PropertyChangedEventArgs("Value"));
                    }
                    catch{}
                }
            }


            /// <summary>
            /// The WPF binding engine subscribes here when this object is a binding source.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;
        }
        #endregion
    }
}
