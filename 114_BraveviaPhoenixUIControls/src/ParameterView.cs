/*
 * A list view that shows a set of parameter entries loaded from a path string, filters them by
 * comma-separated tag lists, and opens an input dialog to edit the selected entry. Setting Source
 * rebinds the list to a fresh ParameterSetContext, whose collection view gets the tag predicate.
 * While an edit or search dialog is open, new sources are parked and applied once it closes.
 * Loading waits until the control is both loaded and visible. Each UpdateEvent hooks an event
 * found by a path, and every raise restarts a short timer whose tick updates all entries of the
 * owning view's set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.UI.Interactions;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// The Source, DataFilter and LevelFilter dependency properties drive what is listed; Enter,
    /// double-click or the context menu start an edit of the selected entry.
    /// </summary>
    public class ParameterView : ListView
    {
        #region Fields

        #region Dependency Property Source Field
        public static readonly DependencyProperty SourceProperty =
           DependencyProperty.Register("Source", typeof(object), typeof(ParameterView),
           new UIPropertyMetadata(null, new PropertyChangedCallback(OnSourcePropertyValueChanged)));
        #endregion

        /// <summary>
        /// Backing field of ParameterSetContext; UpdateEvent reads it directly and enumerates it to
        /// update each entry.
        /// </summary>
        internal ParameterSetContext context;
        /// <summary>
        /// The collection view of the current set; null until DoBinding runs, and the filter
        /// callbacks skip refreshing while it is null.
        /// </summary>
        internal ICollectionView view;
        /// <summary>
        /// Filled as a side effect of reading IsDataAll, so PredicateFilter must read IsDataAll
        /// before it loops over this array.
        /// </summary>
        private String[] DataList;
        /// <summary>
        /// Filled as a side effect of reading IsLevelAll, with the same ordering need as DataList.
        /// </summary>
        private String[] LevelList;
        /// <summary>
        /// Set only at the end of DoBinding and cleared by Reset; CanEdit returns it, and
        /// UpdateEvent ticks do nothing while it is false.
        /// </summary>
        internal bool isBinded = false;
        /// <summary>
        /// Makes DoLoad run once per load cycle; Unloaded clears it so the next Loaded or
        /// visibility change loads again.
        /// </summary>
        private bool isLoadedOnce = false;
        private bool isEditing = false;
        private String[] dataList;
        private Window ownerWindow;

        private bool IsEditing
        {
            get
            {
                return isEditing;
            }
            set
            {
                if (isEditing == value)
                    return;

                // Leaving edit mode applies only the last path parked in RunTimePath: if Source
                // changed to "A" and then "B" during a dialog, only "B" is bound.
                isEditing = value;
                if (!isEditing)
                {
                    if (UIFrames.IsInDesignerMode)
                        return;
                    if (string.IsNullOrWhiteSpace(RunTimePath))
                        return;
                    UpdateBinding(RunTimePath);
                    RunTimePath = null;
                }
            }
        }

        /// <summary>
        /// Source path received while editing, held until IsEditing goes back to false.
        /// </summary>
        private string RunTimePath { get; set; }
        #endregion

        public string ConditionTag { get; set; }

        private void UpdateBinding(string path)
        {
            // Reset drops the old context first, so the ParameterSetContext getter never hands out
            // the previous set during rebinding.
            Reset();
            DoBinding(path);
        }

        private void Reset()
        {
            isBinded = false;
            ParameterSetContext = null;
        }

        public ParameterView()
        {
            // At design time no handlers, search context or UpdateEventList are created, so later
            // code that uses them also returns early in design mode.
            if (UIFrames.IsInDesignerMode)
            {
                return;
            }
            Loaded += new RoutedEventHandler(ParameterView_Loaded);
            Unloaded += new RoutedEventHandler(ParameterView_Unloaded);
            IsVisibleChanged += new DependencyPropertyChangedEventHandler(ParameterView_IsVisibleChanged);

            SearchParameter = new SearchContext(this);
            UpdateEventList = new List<UpdateEvent>();
            MouseDoubleClick += ParameterView_MouseDoubleClick;
        }


        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (UIFrames.IsInDesignerMode)
            {
                return;
            }
            // A Source set before initialization is skipped by its change callback and applied
            // here instead.
            if (Source != null && !String.IsNullOrWhiteSpace(Source.ToString()))
                UpdateSource(Source.ToString());

            // Gives each UpdateEvent declared in markup its owning view, which Timer_Tick needs
            // before it updates anything.
            foreach (UpdateEvent ue in UpdateEventList)
                ue.UpdateObject = this;
        }


        /// <summary>
        /// An entry passes if its Tags contain "All"; otherwise it needs both a level match and a
        /// data match. Example: DataFilter "A,B", LevelFilter "ALL", Tags {"B"} passes; Tags {"C"}
        /// fails on data. A null or empty filter matches nothing, and entries are not trimmed, so
        /// "A, B" yields " B".
        /// </summary>
        internal bool PredicateFilter(object item)
        {
            ParameterContext pac = (ParameterContext)item;

            bool levelfilter = false, datafilter = false;
            if (pac.Tags != null && pac.Tags.Contains("All"))
                return true;
            // Reading IsLevelAll also refreshes LevelList from the current LevelFilter, so the
            // loop below sees the latest value.
            if (IsLevelAll)
                levelfilter = true;
            else if (LevelList != null)
            {
                foreach (string lf in LevelList)
                {
                    if (pac.Tags != null && pac.Tags.Contains(lf))
                    {
                        levelfilter = true;
                        break;
                    }
                }
            }

            // Likewise, reading IsDataAll refreshes DataList before it is used.
            if (IsDataAll)
                datafilter = true;
            else if (DataList != null)
            {
                foreach (string df in DataList)
                {
                    if (pac.Tags != null && pac.Tags.Contains(df))
                    {
                        datafilter = true;
                        break;
                    }
                }
            }
            return (datafilter && levelfilter);
        }

        #region Container Evnets

        private void ParameterView_Loaded(object sender, RoutedEventArgs e)
        {
            // Handlers are reattached on every Loaded, even when loading itself is skipped,
            // because Unloaded detaches them.
            foreach (UpdateEvent ue in UpdateEventList)
                ue.Attach();
            if (!this.IsVisible)
            {
                return;
            }
            if (isLoadedOnce)
            {
                return;
            }
            // Runs only when the control is both loaded and visible; otherwise IsVisibleChanged
            // triggers the load later.
            DoLoad();
        }


        private void ParameterView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!this.IsVisible)
            {
                return;
            }
            if (isLoadedOnce)
            {
                return;
            }
            DoLoad();
        }

        private void DoLoad()
        {
            this.isLoadedOnce = true;
            // The getter creates an empty set if no Source was bound yet, so this call does not
            // see null.
            ParameterSetContext.Update();
            // Removing before adding keeps exactly one subscription across repeated load cycles.
            this.SelectionChanged -= ParameterView_SelectionChanged;
            this.SelectionChanged += ParameterView_SelectionChanged;
        }

        private void ParameterView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.SelectedItem != null)
            {
                // The menu is built once for the whole list and only after a row's container
                // exists; later selections leave it in place.
                if (this.ContextMenu != null)
                    return;

                var ele = (this.ItemContainerGenerator.ContainerFromItem(this.SelectedItem) as FrameworkElement);
                if (ele == null || ele.ContextMenu != null)
                    return;

                this.ContextMenu = new ContextMenu();

                MenuItem mi = CreateMenuItem(Localizer.LS("UI.Controls.Xaml_Edit", "编辑"));
                this.ContextMenu.Items.Add(mi);
            }
        }

        private void ParameterView_Unloaded(object sender, RoutedEventArgs e)
        {
            foreach (UpdateEvent ue in UpdateEventList)
                ue.Detach();
            if (!isLoadedOnce)
            {
                // Unloading before any load leaves isLoadedOnce false, so only the event is marked
                // handled.
                e.Handled = true; ;
                return;
            }
            isLoadedOnce = false;
        }
        #endregion

        public ParameterSetContext ParameterSetContext
        {
            get
            {
                // Created lazily so callers such as DoLoad get a set even before any binding.
                if (context == null)
                    context = new ParameterSetContext();

                return context;
            }
            set
            {
                context = value;
            }
        }
        #region Context Menu

        private MenuItem CreateMenuItem(string header)
        {
            MenuItem mi = new MenuItem()
            {
                Header = header
            };
            // Each time the menu item loads, its enabled state is recomputed for the current
            // selection.
            mi.Loaded += mi_Loaded;
            mi.Click += mi_Click;

            return mi;
        }

        /// <summary>
        /// 右键菜单不可删除，只有选中了合适的参数才可用，否则点击右键时正确的Item可能还没有选中，因此菜单在点击时需要延时设置相应的状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mi_Loaded(object sender, RoutedEventArgs e)
        {
            // The check is queued rather than run at once; with no selection or a non-parameter
            // item, the enabled state is left as it was.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                var mi = sender as MenuItem;
                //检查当前选中的ITEM是否可以修改，系统级参数不允许修改
                var c = SelectedItem;
                if (c == null)
                    return;

                ParameterContext context = c as ParameterContext;
                if (context == null)
                    return;

                // CanEdit also logs a warning when the entry's condition fails, so opening the
                // menu on a locked entry writes a log line.
                if (!CanEdit(context))
                {
                    mi.IsEnabled = false;
                    return;
                }
                mi.IsEnabled = true;
            }), null);
        }

        private void mi_Click(object sender, RoutedEventArgs e)
        {
            DoEdit();
        }

        #endregion

        protected virtual void DoBinding(string path)
        {
            if (String.IsNullOrEmpty(path))
                return;

            // Every binding gets a new set; the old one is not reused even when the path is
            // unchanged.
            ParameterSetContext = new ParameterSetContext();
            ParameterSetContext.ConditionTag = ConditionTag;
            ParameterSetContext.Path = path;

            var b = new Binding();
            view = ParameterSetContext.CollectionView;
            b.Source = view;
            // ItemsSource is bound to the view, so filtering and refreshes on the view show up in
            // the list.
            this.SetBinding(ListView.ItemsSourceProperty, b);
            //init filter method
            if (view != null)
            {
                view.Filter = new Predicate<object>(PredicateFilter);
                // Applies the current DataFilter and LevelFilter at once and selects the first
                // remaining row.
                UpdateFilter();
            }

            if (this.IsInitialized)
                Focus();
            // When the filter removes every row, Items.Count is 0 and no selection is made.
            if (this.Items.Count > 0)
                this.SelectedIndex = 0;

            //当用户关闭了多选功能后，直接设置该属性，会出现数据与界面不一致的情况，不知道为什么，所以放到最后
            this.SelectionMode = SelectionMode.Single;

            // Set last, so CanEdit and UpdateEvent ticks only act after the view and filter are in
            // place.
            isBinded = true;
            return;
        }

        #region Source Definition
        /// <summary>
        /// The source of UI display parameters list.
        /// </summary>
        public object Source
        {
            get { return GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        /// <summary>
        /// A null Source is ignored and keeps the previous binding. Before initialization the value
        /// waits for OnInitialized.
        /// </summary>
        private static void OnSourcePropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(d))
            {
                return;
            }
            if (e.NewValue == null)
                return;
            ParameterView control = d as ParameterView;
            if (control.IsInitialized)
                control.UpdateSource(e.NewValue.ToString());

        }

        internal void UpdateSource(string newValue)
        {
            try
            {
                // While a dialog is open, rebinding would replace the context under edit, so the
                // path is parked and applied when IsEditing turns false.
                if (IsEditing)
                {
                    RunTimePath = newValue;
                    return;
                }
                UpdateBinding(newValue);
            }
            catch (Exception ex)
            {
                string message = "ParameterView UpdateSource: " + ex.Message;
                string stack = ex.StackTrace;
                if (ex.InnerException != null)
                {
                    message += ex.InnerException.Message;
                    stack += ex.InnerException.StackTrace;
                }
                LogService.Log.Error(message, stack);
                // The error is logged with the inner exception's message and stack appended, then
                // thrown again to the caller.
                throw ex;
            }
        }
        #endregion
        #region Data Definition
        public static readonly DependencyProperty DataFilterProperty =
            DependencyProperty.Register("DataFilter", typeof(string), typeof(ParameterView),
            new PropertyMetadata(null, OnDataFilterPropertyValueChanged));

        public string DataFilter
        {
            get { return (string)GetValue(DataFilterProperty); }
            set { SetValue(DataFilterProperty, value); }
        }

        private static void OnDataFilterPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(d))
            {
                return;
            }
            ParameterView control = d as ParameterView;

            // An unchanged value neither refreshes the view nor moves focus or selection.
            if (object.Equals(e.NewValue, e.OldValue))
                return;
            // The new value is already in effect here, and the predicate reads DataFilter on each
            // refresh, so Refresh applies it.
            if (control.IsInitialized && control.view != null)
            {
                control.UpdateFilter();
                control.Focus();
                if (control.SelectedIndex != -1)
                {
                    // Focus moves to the selected row's container when it has been generated;
                    // otherwise the list keeps focus.
                    var si = control.ItemContainerGenerator.ContainerFromIndex(control.SelectedIndex) as UIElement;
                    if (si == null)
                        return;
                    si.Focus();
                }
            }
            string value = e.NewValue == null ? null : e.NewValue.ToString();
            // Kept in sync with each change but not read by the filtering code, which splits
            // DataFilter itself.
            control.dataList = string.IsNullOrEmpty(value) ? null : value.Split(',');
        }
        #endregion
        #region Level Definition
        public static readonly DependencyProperty LevelFilterProperty =
            DependencyProperty.Register("LevelFilter", typeof(String), typeof(ParameterView),
            new PropertyMetadata(null, OnLevelFilterPropertyValueChanged));
        public string LevelFilter
        {
            get { return (string)GetValue(LevelFilterProperty); }
            set { SetValue(LevelFilterProperty, value); }
        }
        private static void OnLevelFilterPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(d))
            {
                return;
            }
            ParameterView control = d as ParameterView;
            // Same refresh, selection and focus steps as for DataFilter.
            if (control.IsInitialized && control.view != null)
            {
                control.UpdateFilter();
                control.Focus();
                if (control.SelectedIndex != -1)
                {
                    var si = control.ItemContainerGenerator.ContainerFromIndex(control.SelectedIndex) as UIElement;
                    if (si == null)
                        return;
                    si.Focus();
                }
            }
        }
        #endregion

        #region Predicate
        private bool IsDataAll
        {
            get
            {
                // Called for every item during each refresh, so the split runs once per item. Case
                // is ignored, but entries are not trimmed, so " all" does not count.
                DataList = string.IsNullOrEmpty(DataFilter) ? null : DataFilter.Split(',');
                if (DataList != null)
                {
                    foreach (var str in DataList)
                    {
                        if (str.ToUpper().Equals("ALL", StringComparison.CurrentCultureIgnoreCase))
                            return true;
                    }
                }
                return false;
            }
        }

        private bool IsLevelAll
        {
            get
            {
                // Same rules as IsDataAll, applied to LevelFilter.
                LevelList = string.IsNullOrEmpty(LevelFilter) ? null : LevelFilter.Split(',');
                if (LevelList != null)
                {
                    foreach (var str in LevelList)
                    {
                        if (str.ToUpper().Equals("ALL", StringComparison.CurrentCultureIgnoreCase))
                            return true;
                    }
                }
                return false;
            }
        }
        #endregion

        internal void UpdateFilter()
        {
            // Refresh re-runs PredicateFilter on every entry of the set.
            view.Refresh();
            MoveToFirstLineAndRemoveSelected();
        }

        private void MoveToFirstLineAndRemoveSelected()
        {
            if (this.Items.Count > 0)
            {
                // Runs synchronously on the dispatcher; scrolling waits until the control has
                // loaded once, while selecting the first row does not.
                this.Dispatcher.Invoke(new Action(() => { this.SelectedIndex = 0; if (isLoadedOnce)this.ScrollIntoView(this.SelectedItem); }));
            }
        }

        public List<UpdateEvent> UpdateEventList { get; set; }

        #region Events

        protected virtual void ParameterView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (ItemContainerGenerator == null)
            {
                return;
            }
            // Editing starts only when the pointer is over the selected row's container, so
            // double-clicks on empty space or the header just refocus the list.
            var ele = (ItemContainerGenerator.ContainerFromItem(SelectedItem) as UIElement);
            if (ele != null && ele.IsMouseOver)
            {
                DoEdit();
            }
            this.Focus();
        }

        private void DoEdit()
        {
            var c = SelectedItem;
            if (c == null)
            {
                return;
            }

            ParameterContext context = c as ParameterContext;
            if (context == null)
            {
                return;
            }
            try
            {
                // Set before the permission check so any Source change during the dialog is
                // deferred; the finally block clears it even on early return, and clearing it may
                // rebind at that point.
                IsEditing = true;
                if (!CanEdit(context))
                {
                    return;
                }
                //UI will be updated automatically, while context.CanNotify = true
                if (ControlsInput.InputLuaValue(OwnerWindow, context, String.Empty))
                {
                    if (context.effecttime == EffectTimes.Restart)
                    {
                        context.CanNotify = true;
                    }
                }
                // The entry is updated whether the dialog was confirmed or cancelled.
                context.Update();
            }
            catch (Exception ex)
            {
                LogService.Log.Error(string.Format("ParameterView.DoEdit error:{0}.", ex.Message), null);
            }
            finally
            {
                IsEditing = false;
            }
        }

        private bool CanEdit(ParameterContext context)
        {
            string conditionTip = string.Empty;
            // A failed condition logs its own tip, or a generic localized warning when the tip is
            // blank, and returns false.
            if (!context.CheckCondition(ref conditionTip))
            {
                if (!string.IsNullOrWhiteSpace(conditionTip))
                {
                    LogService.Log.Warning(conditionTip, null);
                }
                else
                {
                    LogService.Log.Warning(Localizer.LS("UI.Controls.CurrentNotModifyParameter", "当前状态下参数不允许修改！"), null);
                }
                return false;
            }
            // With the condition met, editing also needs a finished binding.
            return isBinded;
        }

        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter starts an edit and is marked handled, but the base handler still runs.
                DoEdit();
                e.Handled = true;
            }
            base.OnPreviewKeyDown(e);
        }

        #endregion

        public SearchContext SearchParameter { get; private set; }

        internal Window OwnerWindow
        {
            get
            {
                // The first non-null window found is cached and returned from then on.
                if (ownerWindow == null)
                {
                    ownerWindow = Window.GetWindow(this);
                }
                return ownerWindow;
            }
        }


        public ParameterContext CurrentItem
        {
            get
            {
                if (SelectedItem == null) return null;
                // An item that is not a ParameterContext yields null, same as no selection.
                return SelectedItem as ParameterContext;
            }
        }


        public bool ShowSearchDialog
        {
            // Write-only: assigning any value opens the modal search window, and edit mode stays
            // on until it closes so source changes wait until then.
            set
            {
                IsEditing = true;
                var owner = OwnerWindow;
                var dialog = new SearchParameterWindow(this) { Owner = owner };
                dialog.ShowDialog();
                IsEditing = false;
            }
        }

    }

    /// <summary>
    /// Debounces an external event: each raise restarts the timer, and one tick updates every entry
    /// of UpdateObject's set and turns the timer off until the next raise.
    /// </summary>
    public class UpdateEvent : DependencyObject
    {
        public UpdateEvent()
        {
            timer = new System.Windows.Threading.DispatcherTimer();
            // The interval is three ticks of 100 ns, so the update follows the last raise almost
            // at once.
            timer.Interval = new TimeSpan(3);
            timer.Tick += Timer_Tick;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Nothing happens until the view has a finished binding; the timer stays enabled and
            // ticks again.
            if (UpdateObject == null || UpdateObject.isBinded == false)
                return;
            timer.IsEnabled = false;
            if (UpdateObject != null)
            {
                // Enumerates the backing field, not the lazy property, so it updates whatever set
                // the last binding created.
                foreach (ParameterContext ac in UpdateObject.context)
                {
                    ac.Update();
                }
            }
        }
        internal ParameterView UpdateObject { get; set; }

        internal void Attach()
        {
            if (eventInfo == null || eventSource == null)
                return;
            // Removing before adding keeps at most one subscription when Loaded fires several
            // times.
            eventInfo.RemoveEventHandler(eventSource, TriggerEventHandle);
            eventInfo.AddEventHandler(eventSource, TriggerEventHandle);
        }

        internal void Detach()
        {
            // Removes the cached handler; it stays cached, so a later Attach or Path change reuses
            // the same delegate.
            if (eventInfo != null && eventSource != null && updateSourceEventHandle != null)
                eventInfo.RemoveEventHandler(eventSource, updateSourceEventHandle);
            timer.Stop();
        }

        #region Event Definition

        private System.Reflection.EventInfo eventInfo;
        private object eventSource;
        private System.Windows.Threading.DispatcherTimer timer;
        private Delegate updateSourceEventHandle;


        /// <summary>
        /// Path takes a string such as a prefixed class path plus an event name; each change
        /// resolves and hooks that event.
        /// </summary>
        public static readonly DependencyProperty PathProperty = DependencyProperty.Register("Path", typeof(object), typeof(UpdateEvent),
            new UIPropertyMetadata(null, new PropertyChangedCallback(PathPropertyChangedCallback)));

        public object Path
        {
            get { return GetValue(PathProperty); }
            set { SetValue(PathProperty, value); }
        }

        public static void PathPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(d))
            {
                return;
            }

            // Null or blank paths are ignored and keep any current hook.
            if (e.NewValue == null)
                return;

            string eventAddr = e.NewValue.ToString();
            if (string.IsNullOrWhiteSpace(eventAddr))
            {
                return;
            }

            UpdateEvent updateSender = d as UpdateEvent;

            #region 自动查找事件源，并添加更新逻辑

            EventInfo ei;
            object source;
            //查找当前所有Parameter对象，并注册事件用于绑定自动更新
            updateSender.FindEventItem(eventAddr, out ei, out source);
            // When the event cannot be found, a warning is logged and the old source and event
            // stay hooked.
            if (ei != null && source != null)
            {
                updateSender.Detach();
                updateSender.eventInfo = ei;
                updateSender.eventSource = source;
                // A Path change removes the handler from the earlier source before adding it to
                // the new one.
                updateSender.eventInfo.AddEventHandler(updateSender.eventSource, updateSender.TriggerEventHandle);
            }
            else
            {
                LogService.Log.Warning("UpdataEvent: " + string.Format(Localizer.LS("UI.Controls.DynamicBindingBehaviorEventNotExist", " {0} 事件不存在，请检查！"), eventAddr), null);
            }
            #endregion
        }

        private void FindEventItem(string eventPath, out EventInfo ei, out object source)
        {
            ei = null;
            source = null;
            string pypPattern = @"Phoenix.G.";  //规则定义：以Phoenix.G.类名.事件名称方式定义

            // Paths without the prefix leave both outputs null, so the caller logs a missing-event
            // warning.
            if (eventPath.StartsWith(pypPattern))
            {
                int pos = eventPath.LastIndexOf('.');
                if (pos == -1)
                {
                    LogService.Log.Error(Localizer.LS("UI.Controls.InvaildEventPath", "无效的事件寻址：") + eventPath, null);
                    return;
                }
                // Split at the last dot: for a path ending in ".Cls.Evt", objPath is everything
                // before ".Evt" and eventName is "Evt".
                string objPath = eventPath.Substring(0, pos);
                string eventName = eventPath.Substring(pos + 1);

                var obj = Framework.Phoenix.GetObject(objPath);
                if (obj == null)
                {
                    LogService.Log.Warning(Localizer.LS("UI.Controls.InvaildEventPath", "无效的事件寻址：") + eventPath, null);
                    return;
                }
                source = obj;
                // GetEvent returns null for a name with no matching public event, which the caller
                // reports as missing.
                ei = obj.GetType().GetEvent(eventName);
            }
        }

        private Delegate TriggerEventHandle
        {
            get
            {
                // Built once from the eventInfo current at first use; later Path changes reuse
                // this delegate with the new event.
                if (updateSourceEventHandle == null)
                {
                    this.updateSourceEventHandle = CreateEventDelegate(eventInfo,
                        new Action(() =>
                        {
                            // Stopping before starting restarts the interval, so a burst of raises
                            // leads to a single update after the last one.
                            if (timer.IsEnabled)
                                timer.Stop();
                            timer.Start();
                        }
                        ));
                }
                return updateSourceEventHandle;
            }
        }

        /// <summary>
        /// Create the delegate for the event
        /// </summary>
        /// <param name="ei">EventInfo to create a delegate for</param>
        /// <param name="action">Action <paramref name="action"/> to execute when the event is raised.</param>
        private Delegate CreateEventDelegate(EventInfo ei, Delegate action)
        {
            // This is an Expression Tree equivalent of ((d, e) => action())
            System.Linq.Expressions.ParameterExpression[] lambdaParameters =
            ei.EventHandlerType.GetMethod("Invoke").GetParameters()
            .Select(parameter => System.Linq.Expressions.Expression.Parameter(parameter.ParameterType)).ToArray();
            // Parameters are taken from the event delegate type's Invoke method, so any handler
            // signature fits; the arguments are ignored and the parameterless action is invoked.
            return System.Linq.Expressions.Expression.Lambda(ei.EventHandlerType,
                System.Linq.Expressions.Expression.Call(System.Linq.Expressions.Expression.Constant(action),
                "Invoke", Type.EmptyTypes), lambdaParameters).Compile();
        }

        #endregion
    }
}
