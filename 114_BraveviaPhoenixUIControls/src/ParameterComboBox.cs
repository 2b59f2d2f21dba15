/*
 * Binds a ComboBox to a parameter found by a Lua path, through one lazily created
 * ParameterContext: Text shows the context's DisplayValue one way, and ParameterValue is bound two
 * way to its Value, both through TextConverter. The bindings are created in OnInitialized, or on a
 * later LuaPath change once the control is initialized; after that, path changes only repoint the
 * same context. Loading subscribes to the application's MajorTimer when UpdateInterval is set, and
 * its ticks poll the raw value and call the context's Update only when that value changes.
 * Selecting an item writes its text into ParameterValue and pushes it to the context, if the
 * context's condition allows editing.
 */
using System;
using System.ComponentModel;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;

using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.UI.Interactions;
using Bravevia.Phoenix.Localization;
namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 参数下拉框控件,使用Lua Path绑定参数
    /// </summary>
    public class ParameterComboBox : ComboBox
    {
        public ParameterComboBox()
        {
            // In the designer no context, binding or event wiring is created, so the control stays
            // a plain ComboBox.
            if (UIFrames.IsInDesignerMode) { return; }

            Update();

            // Loaded and IsVisibleChanged both lead to DoLoad, so a control loaded while hidden
            // finishes loading when it first becomes visible; Unloaded removes the timer
            // subscription and lets DoLoad run again.
            Loaded += new RoutedEventHandler(ParameterComboBox_Loaded);
            IsVisibleChanged += new DependencyPropertyChangedEventHandler(ParameterComboBox_IsVisibleChanged);
            Unloaded += new RoutedEventHandler(ParameterComboBox_Unloaded);
        }

        #region Dependency Property

        /// <summary>
        /// Lua Path
        /// </summary>
        public static readonly DependencyProperty LuaPathProperty =
            DependencyProperty.Register("LuaPath", typeof(string), typeof(ParameterComboBox), new PropertyMetadata("", OnLuaPathPropertyValueChanged));

        /// <summary>
        /// Lua Path
        /// </summary>
        public string LuaPath
        {
            get { return (string)GetValue(LuaPathProperty); }
            set { SetValue(LuaPathProperty, value); }
        }

        /// <summary>
        /// 更新间隔。单位ms。默认为空，不进行轮询。
        /// </summary>
        public static readonly DependencyProperty UpdateIntervalProperty =
            DependencyProperty.Register("UpdateInterval", typeof(uint?), typeof(ParameterComboBox));
        /// <summary>
        /// 更新间隔。单位ms。默认为空，不进行轮询。
        /// </summary>
        public uint? UpdateInterval
        {
            get { return (uint?)GetValue(UpdateIntervalProperty); }
            set { SetValue(UpdateIntervalProperty, value); }
        }


        /// <summary>
        /// The default is the boxed integer 1 until DoBinding replaces it with a two way binding to
        /// the context's Value; OnSelectionChanged writes the selected item's text here.
        /// </summary>
        public static readonly DependencyProperty ParameterValueProperty =
            DependencyProperty.Register("ParameterValue", typeof(object), typeof(ParameterComboBox), new UIPropertyMetadata(1));

        public object ParameterValue
        {
            get { return GetValue(ParameterValueProperty); }
            set { SetValue(ParameterValueProperty, value); }
        }

        /// <summary>
        /// 文本转换器
        /// 该转换器依附于参数上，不依附于控件
        /// </summary>
        public static readonly DependencyProperty TextConverterProperty =
            DependencyProperty.Register("TextConverter", typeof(IValueConverter), typeof(ParameterComboBox), new UIPropertyMetadata(null));
        /// <summary>
        /// 依附于参数上的文本转换器
        /// </summary>
        public IValueConverter TextConverter
        {
            get { return (IValueConverter)GetValue(TextConverterProperty); }
            set { SetValue(TextConverterProperty, value); }
        }
        #endregion

        #region Property

        /// <summary>
        /// Copied into the context's ConditionTag whenever DoBinding runs with a path, so a change
        /// takes effect only on the next binding or path change.
        /// </summary>
        public string ConditionTag
        {
            get;
            set;
        }

        /// <summary>
        /// Created on first access of ParameterContext and kept for the control's lifetime; both
        /// bindings use this one instance as their source.
        /// </summary>
        private ParameterContext context;

        /// <summary>
        /// 参数上下文
        /// </summary>
        protected virtual ParameterContext ParameterContext
        {
            get
            {
                // Returning null in the designer makes UpdateLuaPath stop before any binding work.
                if (UIFrames.IsInDesignerMode) { return null; }

                if (context == null)
                {
                    context = new ParameterContext();
                }
                return context;
            }
        }

        /// <summary>
        /// The binding from Text to the context's DisplayValue; only DoBinding assigns it.
        /// </summary>
        protected Binding DataBinding
        {
            get;
            private set;
        }

        /// <summary>
        /// Cached only once a Text binding is found; while it is null, each access queries the
        /// control again, so a binding created later by DoBinding is picked up.
        /// </summary>
        private BindingExpression expression;
        /// <summary>
        /// 绑定表达式
        /// </summary>
        protected virtual BindingExpression DisplayValueBindingExpression
        {
            get
            {
                if (expression == null)
                {
                    expression = this.GetBindingExpression(ComboBox.TextProperty);
                }
                return expression;
            }
        }

        /// <summary>
        /// Same caching rule as expression, for the binding on ParameterValue.
        /// </summary>
        private BindingExpression valueExpression;

        /// <summary>
        /// 绑定表达式
        /// </summary>
        protected virtual BindingExpression ValueBindingExpression
        {
            get
            {
                if (valueExpression == null)
                {
                    valueExpression = this.GetBindingExpression(ParameterValueProperty);
                }
                return valueExpression;
            }
        }

        private Binding ValueBinding
        {
            get;
            set;
        }

        /// <summary>
        /// 为真表明已经完成绑定
        /// </summary>
        protected bool isBound;

        /// <summary>
        /// Number of MajorTimer ticks since the last poll; reset to zero each time the counted time
        /// reaches UpdateInterval.
        /// </summary>
        private uint tickCount;
        /// <summary>
        /// Last raw value read by the poll; it starts null, so the first successful read of a
        /// non-null value counts as a change.
        /// </summary>
        private object oldValue;
        /// <summary>
        /// Set by DoLoad and cleared on Unloaded, so that DoLoad runs once per load and the timer
        /// handler is added only once.
        /// </summary>
        private bool isLoadedOnce;

        private static void OnLuaPathPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Skips all path handling in the designer.
            if (DesignerProperties.GetIsInDesignMode(d)) { return; }

            (d as ParameterComboBox).UpdateLuaPath(e);
        }
        #endregion

        #region Methods 

        internal void UpdateLuaPath(DependencyPropertyChangedEventArgs args)
        {
            try
            {
                // A null path is ignored and leaves the current binding and context path
                // untouched.
                if (args.NewValue == null) { return; }
                if (ParameterContext == null) { return; }
                // Before initialization completes, OnInitialized performs the binding.
                if (!IsInitialized) { return; }

                // Once loaded, an assignment that leaves LuaPath equal to its previous value
                // causes no rebinding or context update.
                if (IsLoaded && object.Equals(args.OldValue, LuaPath)) { return; }

                // Before the first binding this creates both bindings; after it, it only repoints
                // the context to the new path and refreshes the targets.
                DoBinding();

            }
            catch (Exception ex)
            {
                // The error is logged with this control and method name, then rethrown to the
                // caller that set the property.
                LogService.Log.Error(string.Format("{0}.{1} error:{2}", "ParameterComboBox", "UpdateLuaPath", ex.Message), null);
                throw;
            }
        }

        /// <summary>
        /// 执行绑定功能
        /// </summary>
        protected virtual void DoBinding()
        {
            // Binding happens at most once; either isBound or an existing Text binding, set in
            // XAML or by an earlier call, stops it. Once bound, the context is pointed at the new path.
            if (isBound)
            {
                // A path cleared to empty leaves the context on its previous path.
                if (string.IsNullOrEmpty(LuaPath)) { return; }
                ParameterContext.ConditionTag = ConditionTag;
                ParameterContext.Path = LuaPath;
                // Repointing keeps the same context object, so the existing bindings stay valid;
                // the UpdateTarget calls then read the new Value and DisplayValue into
                // ParameterValue and Text.
                ParameterContext.Update();
                if (ValueBindingExpression != null) { ValueBindingExpression.UpdateTarget(); }
                if (DisplayValueBindingExpression != null) { DisplayValueBindingExpression.UpdateTarget(); }
                return;
            }
            // If a Text binding is already present, the control is not taken over; isBound then
            // stays false, and CanEdit refuses every selection.
            if (DisplayValueBindingExpression != null) { return; }
            // An empty path defers binding; a later LuaPath change calls DoBinding again through
            // UpdateLuaPath.
            if (string.IsNullOrEmpty(LuaPath)) { return; }

            ParameterContext.ConditionTag = ConditionTag;
            ParameterContext.Path = LuaPath;

            // 显示值
            if (DataBinding == null)
            {
                DataBinding = new Binding();
            }

            DataBinding.Source = ParameterContext;
            DataBinding.Path = new PropertyPath("DisplayValue");
            DataBinding.Mode = BindingMode.OneWay;
            // The converter is read once here; replacing TextConverter later does not change
            // either binding.
            DataBinding.Converter = TextConverter;
            // One way, so Text only mirrors DisplayValue; what the user picks reaches the context
            // through ParameterValue instead.
            BindingOperations.SetBinding(this, ComboBox.TextProperty, DataBinding);

            // 值
            if (ValueBinding == null)
            {
                ValueBinding = new Binding();
            }

            ValueBinding.Source = ParameterContext;
            ValueBinding.Path = new PropertyPath("Value");
            ValueBinding.Converter = TextConverter;
            // Two way with the same converter, so its ConvertBack is applied when Update pushes
            // ParameterValue into the context's Value.
            ValueBinding.Mode = BindingMode.TwoWay;
            BindingOperations.SetBinding(this, ParameterComboBox.ParameterValueProperty, ValueBinding);


            // Set only after both bindings exist; CanEdit depends on it.
            isBound = true;
        }



        /// <summary>
        /// 更新间隔的定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            // If UpdateInterval is cleared after loading, the handler stays subscribed but does
            // nothing here.
            if (UpdateInterval.HasValue)
            {
                tickCount++;

                // Elapsed time is counted as ticks times the timer interval: with an interval of
                // 100 and an UpdateInterval of 500, ticks 1 to 4 give 100 to 400 and return, and
                // tick 5 gives 500 and polls.
                if (tickCount * Runtime.Instance.Application.MajorTimer.Interval < UpdateInterval.Value)
                    return;

                // The counter is reset before the read, so a missing accessor or a failed read
                // still waits a full interval before the next try.
                tickCount = 0;

                if (ParameterContext.DataAccessor == null) { return; }

                object val = null;
                // Reads the raw member value; if the read fails, nothing is updated.
                if (!ParameterContext.DataAccessor.GetMemberValue(out val)) { return; }



                // object.Equals handles nulls and boxed values, so an unchanged reading does not
                // trigger a refresh.
                if (object.Equals(oldValue, val))
                {
                    return;
                }

                oldValue = val;

                if (ParameterContext != null)
                {
                    // Only a changed raw value leads to a context refresh.
                    ParameterContext.Update();
                }

            }
        }

        private void ParameterComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            // A hidden control waits for IsVisibleChanged; isLoadedOnce stops a second run within
            // the same load.
            if (!IsVisible || isLoadedOnce) { return; }
            DoLoad();
        }

        /// <summary>
        /// This also fires when the control is hidden; only becoming visible before DoLoad has run
        /// in this load cycle goes on.
        /// </summary>
        private void ParameterComboBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!IsVisible || isLoadedOnce) { return; }
            DoLoad();
        }

        private void DoLoad()
        {
            isLoadedOnce = true;
            // When Text has a value but no item is selected, the item whose ToString equals Text
            // is selected, and because the loop does not stop at a match, the last equal item
            // wins. Selecting it passes through OnSelectionChanged, which may write the item back
            // to ParameterValue and the context.
            if (SelectedIndex == -1 && !string.IsNullOrWhiteSpace(Text))
            {
                foreach (var item in Items)
                {
                    if (item.ToString().Equals(Text))
                    {
                        SelectedItem = item;
                    }
                }
            }


            // Whether the timer is subscribed depends on UpdateInterval at load time; Unloaded
            // removes it under the same check.
            if (UpdateInterval != null)
            {
                // The timer belongs to the application, so without removal on unload it would keep
                // a reference to this control.
                Runtime.Instance.Application.MajorTimer.Tick += new EventHandler(DispatcherTimer_Tick);
            }

            if (ParameterContext != null)
            {
                // Refreshes the context once on every load, whether or not polling is enabled.
                ParameterContext.Update();
            }
        }

        private void ParameterComboBox_Unloaded(object sender, RoutedEventArgs e)
        {
            // An Unloaded with no prior DoLoad leaves no state to undo; the event is marked
            // handled and nothing else happens.
            if (!isLoadedOnce)
            {
                e.Handled = true;
                return;
            }

            if (UpdateInterval != null)
            {
                // A new delegate for the same method on the same object compares equal, so this
                // removes the handler added in DoLoad.
                Runtime.Instance.Application.MajorTimer.Tick -= new EventHandler(DispatcherTimer_Tick);
            }

            // Clearing the flag lets the next Loaded event or visibility change run DoLoad and
            // subscribe again.
            isLoadedOnce = false;
        }
        #endregion

        /// <summary>
        /// 重写OnInitialized方法
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnInitialized(EventArgs e)
        {
            // The base call raises Initialized; by this point XAML values such as LuaPath,
            // ConditionTag and TextConverter have been applied, and DoBinding needs them.
            base.OnInitialized(e);
            if (UIFrames.IsInDesignerMode) { return; }

            try
            {
                // This is where a LuaPath set in XAML gets bound, since UpdateLuaPath returns
                // early while IsInitialized is false.
                DoBinding();
            }
            catch (Exception ex)
            {
                // When there is an inner exception, its message and stack trace are appended to
                // the outer ones before logging.
                string message = "ParameterComboBox.OnInitialized " + ex.Message;
                string stack = ex.StackTrace;
                if (ex.InnerException != null)
                {
                    message += ex.InnerException.Message;
                    stack += ex.InnerException.StackTrace;
                }
                LogService.Log.Error(message, stack);
                throw ex;
            }

        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (!IsVisible) { return; }
            // A refused change is only logged by CanEdit; the selection itself is not reverted.
            if (!CanEdit()) { return; }

            if (SelectedItem != null)
            {
                // The item's text, not the item itself, becomes ParameterValue; a null selection
                // leaves ParameterValue as it was, but Update still runs.
                ParameterValue = SelectedItem.ToString();
            }

            // Pushes ParameterValue to the context, then reads DisplayValue back into Text.
            Update();
        }


        private bool CanEdit()
        {
            string message = string.Empty;
            // CheckCondition may fill message with a reason; an empty message falls back to a
            // localized default warning.
            if (!ParameterContext.CheckCondition(ref message))
            {
                if (!string.IsNullOrWhiteSpace(message))
                {
                    LogService.Log.Warning(message);
                }
                else
                {
                    LogService.Log.Warning(Localizer.LS("UI.Controls.CurrentNotModifyParameter", "当前状态下参数不允许修改！"));
                }

                return false;
            }

            // Even when the condition passes, edits are refused until DoBinding has created the
            // bindings.
            return isBound;
        }

        /// <summary>
        /// Cached only once a Window is found; a null result is worked out again on each access.
        /// </summary>
        private Window ownerWindow;

        public Window OwnerWindow
        {
            get
            {
                if (ownerWindow == null)
                {
                    // Walks FrameworkElement.Parent, the logical parent, one level at a time until
                    // a Window is reached; a missing parent, or a parent that is not a
                    // FrameworkElement, ends the walk with null.
                    FrameworkElement element = this;

                    do
                    {
                        DependencyObject parent = element.Parent;
                        if (parent == null) { ownerWindow = null; break; }
                        element = parent as FrameworkElement;
                        if (element == null) { ownerWindow = null; break; }
                    }
                    while (!(element is Window));

                    ownerWindow = element as Window;
                }

                return ownerWindow;
            }
        }

        /// <summary>
        /// The order matters: the source is written before the display is read back, so Text is
        /// read after the new value has reached the context.
        /// </summary>
        private void Update()
        {
            if (ValueBindingExpression != null)
            {
                ValueBindingExpression.UpdateSource();
            }
            if (DisplayValueBindingExpression != null)
            {
                DisplayValueBindingExpression.UpdateTarget();
            }
        }
    }
}
