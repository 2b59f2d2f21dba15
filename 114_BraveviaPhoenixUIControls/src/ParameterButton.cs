/*
 * Shows one parameter's DisplayValue as button content and lets the user change the value.
 * DoBinding, run at initialization and again when Source changes, creates a ParameterContext for
 * the Source path and binds Content to its DisplayValue and ParameterValue to its Value. A click
 * or the Return key passes CanEdit, then either flips a bool value (AutoBoolReverse) or opens the
 * input dialog through ControlsInput.InputLuaValue. A Source change during that edit is parked in
 * RunTimePath and applied when IsEditing turns false. While visible and with UpdateInterval set,
 * the button listens to the application's MajorTimer and calls Update on the context once enough
 * ticks add up; closing the owner window disposes the context.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using System.ComponentModel;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.UI.Controls
{
    public class ParameterButton : Button
    {
        #region Source
        /// <summary>
        /// An empty or whitespace value leaves the current binding in place.
        /// </summary>
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(string), typeof(ParameterButton),
                                         new PropertyMetadata("", OnSourcePropertyValueChanged));

        public string Source
        {
            get
            {
                return (string)GetValue(SourceProperty);
            }
            set
            {
                SetValue(SourceProperty, value);
            }
        }

        private static void OnSourcePropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(d))
            {
                return;
            }
            if (e.NewValue == null)
            {
                return;
            }
            string source = e.NewValue.ToString();
            if (string.IsNullOrWhiteSpace(source))
            {
                return;
            }

            // Rebinding goes through UpdateSource, which does nothing before initialization and
            // defers while an edit is open.
            var item = d as ParameterButton;
            item.UpdateSource(source);
        }
        #endregion
        #region UpdateInterval
        /// <summary>
        /// Counts MajorTimer ticks and acts once tickCount times the timer's Interval reaches
        /// UpdateInterval. Example: Interval 100 and UpdateInterval 1000 give an update on the
        /// tenth tick, after which the count restarts. Both values are in whatever unit Interval
        /// uses.
        /// </summary>
        private void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            if (!isBound)
            {
                return;
            }
            if (UpdateInterval.HasValue == false)
            {
                return;
            }
            tickCount++;
            if ((tickCount * Runtime.Instance.Application.MajorTimer.Interval) < UpdateInterval.Value)
            {
                return;
            }
            tickCount = 0;
            if (ParameterContext.DataAccessor == null)
            {
                return;
            }
            object outValue;
            // The value read here is discarded; a failed read skips the update, and since
            // tickCount was already reset, the next try waits a full interval.
            if (!ParameterContext.DataAccessor.GetMemberValue(out outValue))
            {
                return;
            }
            if (ParameterContext != null)
                ParameterContext.Update();
        }

        #endregion UpdateInterval

        #region AutoBoolReverse
        /// <summary>
        /// When true and the bound value is a bool, a click stores its negation instead of opening
        /// the input dialog.
        /// </summary>
        public static readonly DependencyProperty AutoBoolReverseProperty =
            DependencyProperty.Register("AutoBoolReverse", typeof(bool), typeof(ParameterButton), new UIPropertyMetadata(false));

        /// <summary>
        /// 是否是Bool值自动取反
        /// </summary>
        public bool AutoBoolReverse
        {
            get
            {
                return (bool)this.GetValue(AutoBoolReverseProperty);
            }
            set
            {
                this.SetValue(AutoBoolReverseProperty, value);
            }
        }
        #endregion
        #region ParameterValue

        /// <summary>
        /// Private target of the one-way binding to the context's Value; holds false until
        /// DoBinding binds it.
        /// </summary>
        public static readonly DependencyProperty ParameterValueProperty =
           DependencyProperty.Register("ParameterValue", typeof(object), typeof(ParameterButton), new UIPropertyMetadata(false));

        private object ParameterValue
        {
            get
            {
                return this.GetValue(ParameterValueProperty);
            }
            set
            {
                this.SetValue(ParameterValueProperty, value);
            }
        }

        #endregion
        #region Construction

        /// <summary>
        /// In designer mode no handlers are attached, so timer subscription and load-time updates
        /// never happen there.
        /// </summary>
        public ParameterButton() : base()
        {
            if (Bravevia.Phoenix.UI.Interactions.UIFrames.IsInDesignerMode)
            {
                return;
            }
            this.Loaded += new RoutedEventHandler(ParameterButton_Loaded);
            this.Unloaded += new RoutedEventHandler(ParameterButton_Unloaded);
            this.IsVisibleChanged += ParameterButton_IsVisibleChanged;
        }

        /// <summary>
        /// Dispose is queued at Background priority on the button's dispatcher, not run inside the
        /// Closed handler.
        /// </summary>
        private void OnWindowClosed(object sender, EventArgs e)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (ParameterContext != null)
                {
                    ParameterContext.Dispose();
                }
            }), DispatcherPriority.Background);
        }

        /// <summary>
        /// Becoming visible always runs DoLoad (resubscribe and update); becoming hidden stops
        /// timer updates but keeps the binding.
        /// </summary>
        private void ParameterButton_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.IsVisible)
            {
                if (!isLoadedOnce)
                {
                    isLoadedOnce = true;
                }
                DoLoad();
            }
            else
            {
                if (UpdateInterval.HasValue)
                {
                    Runtime.Instance.Application.MajorTimer.Tick -= new EventHandler(DispatcherTimer_Tick);
                }
            }
        }

        /// <summary>
        /// Loaded only does work for a visible button that has not loaded yet; once
        /// IsVisibleChanged has run DoLoad, isLoadedOnce makes this a no-op.
        /// </summary>
        private void ParameterButton_Loaded(object sender, RoutedEventArgs e)
        {
            if (!this.IsVisible || isLoadedOnce)
            {
                return;
            }
            isLoadedOnce = true;
            DoLoad();
        }

        /// <summary>
        /// The handler is removed before being added, so repeated DoLoad calls keep a single
        /// subscription; removal matches because delegates to the same instance method compare
        /// equal.
        /// </summary>
        private void DoLoad()
        {
            if (UpdateInterval.HasValue)
            {
                Runtime.Instance.Application.MajorTimer.Tick -= new EventHandler(DispatcherTimer_Tick);
                Runtime.Instance.Application.MajorTimer.Tick += new EventHandler(DispatcherTimer_Tick);
            }
            if (ParameterContext != null)
                ParameterContext.Update();
        }

        /// <summary>
        /// Unsubscribes and clears isLoadedOnce so the next Loaded runs DoLoad again; if the button
        /// never loaded, the event is only marked handled.
        /// </summary>
        private void ParameterButton_Unloaded(object sender, RoutedEventArgs e)
        {
            if (!isLoadedOnce)
            {
                e.Handled = true;
                return;
            }
            if (UpdateInterval.HasValue)
            {
                Runtime.Instance.Application.MajorTimer.Tick -= new EventHandler(DispatcherTimer_Tick);
            }
            isLoadedOnce = false;
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (Bravevia.Phoenix.UI.Interactions.UIFrames.IsInDesignerMode)
            {
                return;
            }
            // DoBinding failures are logged with the inner exception's message and stack appended,
            // then rethrown.
            try
            {
                DoBinding();
            }
            catch (Exception ex)
            {
                string message = "ParameterButton.OnInitialized " + ex.Message;
                string statckTrace = ex.StackTrace;
                if (ex.InnerException != null)
                {
                    message += ex.InnerException.Message;
                    statckTrace += ex.InnerException.StackTrace;
                }
                LogService.Log.Error(message, statckTrace);
                throw ex;
            }

            // Deferred to Loaded priority because Window.GetWindow needs the button attached to a
            // window; the -= before += keeps one Closed handler.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() =>
            {
                if (OwnerWindow != null)
                {
                    OwnerWindow.Closed -= OnWindowClosed;
                    OwnerWindow.Closed += OnWindowClosed;
                }
            }));
        }

        /// <summary>
        /// Keys other than Return never reach the base handling; Return acts like a click and is
        /// marked handled.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key != Key.Return)
            {
                return;
            }
            OnClick();
            base.OnPreviewKeyDown(e);
            e.Handled = true;
        }

        /// <summary>
        /// IsEditing stays true through the whole edit, including the input dialog, so a Source
        /// change arriving meanwhile is deferred; the finally block ends the edit and applies any
        /// deferred rebinding.
        /// </summary>
        protected override void OnClick()
        {
            if (!isBound)
            {
                return;
            }
            try
            {
                IsEditing = true;
                if (!CanEdit())
                {
                    return;
                }
                if (AutoBoolReverse && ParameterContext.ValueType.Equals(typeof(bool)))
                {
                    string errorMessage = string.Empty;
                    // Example: a Value of true is written back as false; the error message from
                    // SetValue is not used.
                    ParameterContext.SetValue(!((bool)ParameterContext.Value), ref errorMessage);
                }
                else
                {
                    ControlsInput.InputLuaValue(OwnerWindow, ParameterContext, "");
                    this.Focus();
                    // Update pulls DisplayValue and Value into Content and ParameterValue right
                    // after the dialog returns.
                    Update();
                }
            }
            catch (Exception ex)
            {
                LogService.Log.Warning(string.Format("ParameterButton.OnClick error:{0}.", ex.Message));
            }
            finally
            {
                IsEditing = false;
            }
        }
        #endregion
        #region ConditionTag
        /// <summary>
        /// Copied onto the ParameterContext in DoBinding, so a later change takes effect only on
        /// the next rebind.
        /// </summary>
        public string ConditionTag { get; set; }
        #endregion
        #region ParameterContext
        protected virtual ParameterContext ParameterContext { get; private set; }
        #endregion
        #region DataBinding
        private Binding DataBinding { get; set; }
        #endregion
        #region DisplayValueBindingExpression
        protected virtual BindingExpression DisplayValueBindingExpression { get; private set; }
        #endregion
        #region ValueBinding
        protected virtual BindingExpression ValueBindingExpression { get; private set; }
        private Binding ValueBinding { get; set; }
        #endregion
        #region IsEditing
        private bool isEditing = false;
        /// <summary>
        /// Only the change to false does work: if a Source change arrived during the edit
        /// (RunTimePath non-empty), the button rebinds from the current Source and clears
        /// RunTimePath.
        /// </summary>
        private bool IsEditing
        {
            get
            {
                return isEditing;
            }
            set
            {
                if (isEditing == value)
                {
                    return;
                }
                isEditing = value;
                if (!isEditing)
                {
                    if (string.IsNullOrWhiteSpace(RunTimePath))
                    {
                        return;
                    }
                    UpdateDoBinding();
                    RunTimePath = string.Empty;
                }
            }
        }
        #endregion
        #region RunTimePath
        /// <summary>
        /// Non-empty only while a Source change is pending; its text is not used for rebinding,
        /// since DoBinding reads Source.
        /// </summary>
        private string RunTimePath { get; set; }
        #endregion
        #region UpdateSource
        private void UpdateSource(string path)
        {
            try
            {
                if (!this.IsInitialized)
                {
                    return;
                }
                // While editing, the path is parked in RunTimePath and binding waits for IsEditing
                // to turn false.
                if (isEditing)
                {
                    RunTimePath = path;
                    return;
                }
                UpdateDoBinding();
            }
            catch (Exception ex)
            {
                LogService.Log.Error(string.Format("ParameterButton.UpdateSource error:{0}", ex.Message));
            }
        }
        #endregion
        #region DoLoad & DoBinding
        /// <summary>
        /// Reset clears isBound and the stored bindings so that DoBinding's early-return checks let
        /// it build new ones.
        /// </summary>
        private void UpdateDoBinding()
        {
            Reset();
            DoBinding();
        }

        /// <summary>
        /// The isBound and DisplayValueBindingExpression checks stop repeat calls. An empty Source
        /// leaves the button unbound, so OnClick and the timer then do nothing.
        /// </summary>
        protected virtual void DoBinding()
        {
            if (isBound)
            {
                return;
            }
            if (DisplayValueBindingExpression != null)
            {
                return;
            }
            string path = Source;
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            this.ParameterContext = new ParameterContext();
            this.ParameterContext.ConditionTag = ConditionTag;
            this.ParameterContext.Path = path;

            //Content绑定
            DataBinding = new Binding();
            DataBinding.Source = ParameterContext;
            DataBinding.Path = new PropertyPath("DisplayValue");
            DataBinding.Mode = BindingMode.OneWay;
            // SetBinding replaces any earlier binding on Content, so the previous context is no
            // longer read for display.
            SetBinding(Button.ContentProperty, DataBinding);
            DisplayValueBindingExpression = GetBindingExpression(Button.ContentProperty);
            //ParameterValue绑定
            ValueBinding = new Binding();
            ValueBinding.Source = ParameterContext;
            ValueBinding.Path = new PropertyPath("Value");
            ValueBinding.Mode = BindingMode.OneWay;
            SetBinding(ParameterValueProperty, ValueBinding);
            ValueBindingExpression = GetBindingExpression(ParameterValueProperty);
            isBound = true;
        }

        /// <summary>
        /// Only clears references and flags; the bindings on Content and ParameterValue stay until
        /// DoBinding sets new ones.
        /// </summary>
        private void Reset()
        {
            isBound = false;
            this.ParameterContext = null;
            DataBinding = null;
            ValueBinding = null;
            ValueBindingExpression = null;
            DisplayValueBindingExpression = null;
        }
        #endregion
        #region CanEdit
        /// <summary>
        /// 编辑前，验证是否可编辑。
        /// ParamterButton自身的处理
        /// </summary>
        /// <returns></returns>
        private bool CanEdit()
        {
            // A failed condition logs CheckCondition's message, or a generic localized one when
            // that is blank, and refuses the edit; otherwise the result is isBound.
            string message = string.Empty;
            if (!ParameterContext.CheckCondition(ref message))
            {
                if (!string.IsNullOrWhiteSpace(message))
                {
                    LogService.Log.Warning(message);
                }
                else
                {
                    LogService.Log.Warning(Localization.Localizer.LS("UI.Controls.CurrentNotModifyParameter", "当前状态下参数不允许修改！"));
                }
                return false;
            }
            return isBound;
        }
        #endregion
        #region OwnerWindow
        private Window ownerWindow;
        /// <summary>
        /// Looked up once and cached; the first non-null window found is kept.
        /// </summary>
        private Window OwnerWindow
        {
            get
            {
                if (ownerWindow == null)
                {
                    ownerWindow = Window.GetWindow(this);
                }
                return ownerWindow;
            }
        }
        #endregion
        #region Update
        /// <summary>
        /// Pushes the current DisplayValue and Value into their targets; skipped while unbound.
        /// </summary>
        private void Update()
        {
            if (!isBound)
            {
                return;
            }
            if (DisplayValueBindingExpression != null)
            {
                DisplayValueBindingExpression.UpdateTarget();
            }
            if (ValueBindingExpression != null)
            {
                ValueBindingExpression.UpdateTarget();
            }
        }
        #endregion

        #region UpdateInterval
        /// <summary>
        /// Nullable: null turns off timer-driven updates, since DoLoad, the tick handler and the
        /// hide and unload paths all check HasValue.
        /// </summary>
        public static readonly DependencyProperty UpdateIntervalProperty =
                    DependencyProperty.Register("UpdateInterval", typeof(uint?), typeof(ParameterButton));

        public uint? UpdateInterval
        {
            get
            {
                return (uint?)GetValue(UpdateIntervalProperty);
            }
            set
            {
                SetValue(UpdateIntervalProperty, value);
            }
        }
        #endregion
        #region Private Field
        /// <summary>
        /// 添加计数
        /// </summary>
        private uint tickCount = 0;
        /// <summary>
        /// Protected so subclasses overriding DoBinding can read and set the bound state.
        /// </summary>
        protected bool isBound = false;
        /// <summary>
        /// True from a load that ran DoLoad until the next Unloaded; keeps Loaded from running
        /// DoLoad twice.
        /// </summary>
        private bool isLoadedOnce = false;
        #endregion
    }
}
