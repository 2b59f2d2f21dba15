/*
 * Builds WPF menus and context menus from a Lua table found at a script path. Each nested table
 * becomes a ScriptMenuItem, a child table under the "Items" key is built recursively, and a value
 * that prints as "Separator" becomes a separator. Once the host window is found at Loaded
 * priority, each menu listens to the window's PreviewKeyDown. It turns the key press into text
 * such as "CONTROL+S" and walks its item tree depth-first until an item's key list matches, then
 * runs that item's action. When the window closes, the handlers are removed and the item tree's
 * script objects are disposed at Background priority. Each ScriptMenuItem binds its header and
 * gesture text one-time to its ScriptItem, and while visible with a state function it re-reads
 * State every 500 / timer-interval idle ticks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.UI.Interactions;

namespace Bravevia.Phoenix.UI.Controls
{
  /// <summary>
  /// Context menu whose items come from a Lua table. The tree is built only on the first Loaded
  /// event, but the window hook is tried again on any later Loaded while no window is held.
  /// </summary>
  public class ScriptContextMenu : ContextMenu
  {
    /// <summary>
    /// Host window whose Closed and PreviewKeyDown events are hooked. It is null until found and
    /// set back to null on close, which lets a later Loaded hook again.
    /// </summary>
    private Window window;
    /// <summary>
    /// Keeps InitializeData to a single run even though Loaded can be raised many times.
    /// </summary>
    private bool isLoadOnce;

    /// <summary>
    /// Key looked up in Scripts.Lua. When it is null or empty, no items are built.
    /// </summary>
    public static readonly DependencyProperty ScriptPathProperty = DependencyProperty.Register("ScriptPath", typeof (string), typeof (ScriptContextMenu), new UIPropertyMetadata(null));

    public string ScriptPath
    {
      get
      {
        return (string) GetValue(ScriptPathProperty);
      }
      set
      {
        SetValue(ScriptPathProperty, value);
      }
    }

    public ScriptContextMenu()
    {
      Loaded += new RoutedEventHandler(ScriptContextMenu_Loaded);
    }

    private void ScriptContextMenu_Loaded(object sender, RoutedEventArgs e)
    {
      if (!isLoadOnce)
      {
        InitializeData();
        isLoadOnce = true;
      }
      if (window != null)
        return;
      // The window lookup is queued at Loaded priority and runs after the current handler returns.
      // If it still finds no window, the field stays null and the next Loaded tries again.
      Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() => {
        window = Window.GetWindow(this);
        if (window == null)
          return;
        // Removing each handler before adding it keeps a single subscription if this code runs
        // twice against the same window.
        window.Closed -= new EventHandler(Window_Closed);
        window.Closed += new EventHandler(Window_Closed);
        window.PreviewKeyDown -= new KeyEventHandler(Window_PreviewKeyDown);
        window.PreviewKeyDown += new KeyEventHandler(Window_PreviewKeyDown);
      }));
    }

    private void Window_Closed(object sender, EventArgs e)
    {
      // Queued at Background priority, so disposal runs after the dispatcher has finished
      // higher-priority work pending at close.
      Dispatcher.BeginInvoke(new Action(() => {
        foreach (object obj in Items)
        {
          if (obj is ScriptMenuItem menuItem)
            DisposeMenuItem(menuItem);
        }
        if (window == null)
          return;
        window.PreviewKeyDown -= new KeyEventHandler(Window_PreviewKeyDown);
        window.Closed -= new EventHandler(Window_Closed);
        window = null;
      }), DispatcherPriority.Background);
    }

    /// <summary>
    /// Disposes depth-first. The ScriptItem of each child ScriptMenuItem is disposed after that
    /// child's own subtree, then the given item's ScriptItem is disposed. Only ScriptItem objects
    /// are disposed here, not the menu items, so their state monitors are not removed.
    /// </summary>
    private void DisposeMenuItem(ScriptMenuItem scriptMenuItem)
    {
      foreach (object obj in scriptMenuItem.Items)
      {
        if (obj is ScriptMenuItem childMenuItem)
        {
          if (childMenuItem.Items.Count > 0)
            DisposeMenuItem(childMenuItem);
          ScriptItem childScriptItem = childMenuItem.ScriptItem;
          if (childScriptItem != null)
            childScriptItem.Dispose();
        }
      }
      ScriptItem scriptItem = scriptMenuItem.ScriptItem;
      if (scriptItem == null)
        return;
      scriptItem.Dispose();
    }

    /// <summary>
    /// Returns quietly in designer mode, on an empty path or when no table exists. A non-table
    /// value raises an exception, and every failure is logged as a warning instead of escaping the
    /// Loaded handler.
    /// </summary>
    private void InitializeData()
    {
      try
      {
        if (UIFrames.IsInDesignerMode || string.IsNullOrEmpty(ScriptPath))
          return;
        object table = Scripts.Lua[ScriptPath];
        if (table == null)
          return;
        if (!LuaNet.NLua.IsLuaTable(table))
          throw new Exception(string.Format("{0}:{1}", Localizer.LS("UI.Controls.InvalidLuaTable", "无效的Lua表格式"), ScriptPath));
        DoBuildMenus(table, this);
        // After the tree is built, the root Lua object is disposed when it is a LuaBase.
        switch (table)
        {
          case NLua.LuaBase luaBase:
            luaBase.Dispose();
            break;
        }
      }
      catch (Exception ex)
      {
        LogService.Log.Warning(Localizer.LS("UI.Controls.ScriptMenuInitFailed", "菜单初始化失败:") + ex.Message, null);
      }
    }

    /// <summary>
    /// Entries are ordered by key before use. For example, keys 1, 2 and 3 give items in that order
    /// whatever order the Lua enumeration returns. A table value becomes an item, a value printing
    /// as "Separator" becomes a separator, and any other value is skipped.
    /// </summary>
    private void DoBuildMenus(object menuTable, ItemsControl c)
    {
      using (IEnumerator<KeyValuePair<object, object>> enumerator = Scripts.Lua.GetTableItems(menuTable).OrderBy<KeyValuePair<object, object>, object>((Func<KeyValuePair<object, object>, object>) (d => d.Key)).GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          KeyValuePair<object, object> keyValuePair = enumerator.Current;
          if (LuaNet.NLua.IsLuaTable(keyValuePair.Value))
          {
            ScriptMenuItem scriptMenuItem = new ScriptMenuItem {
              ScriptItem = new ScriptItem(keyValuePair.Value)
            };
            // Children are built into the new item before it is added to its parent. The child
            // table is disposed afterwards.
            object table = Scripts.Lua.FindTable(keyValuePair.Value, "Items");
            if (table != null)
            {
              DoBuildMenus(table, scriptMenuItem);
              switch (table)
              {
                case NLua.LuaBase luaBase:
                  luaBase.Dispose();
                  break;
              }
            }
            c.Items.Add(scriptMenuItem);
            // The menu's own ItemContainerStyle is applied to every generated item at any depth,
            // not just to top-level items.
            if (((ContextMenu) this).ItemContainerStyle != null)
              scriptMenuItem.Style = ((ContextMenu) this).ItemContainerStyle;
          }
          else if (keyValuePair.Value.ToString() == "Separator")
            c.Items.Add(new Separator());
        }
      }
    }

    private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      try
      {
        // Nothing is done while keyboard focus is inside the menu, or when the only modifier held
        // is the Windows key. isMultiple is true when any modifier is down. A match marks the
        // event handled so it goes no further.
        if (this.IsKeyboardFocusWithin || e.KeyboardDevice.Modifiers == ModifierKeys.Windows || !TriggerHotKey(this.ParseInputKey((uint) e.KeyboardDevice.Modifiers > 0U, e), (ItemsControl) this, (uint) e.KeyboardDevice.Modifiers > 0U))
          return;
        e.Handled = true;
      }
      catch (Exception ex)
      {
        LogService.Log.Error(string.Format("{0}异常,异常信息:{1}", "ScriptContextMenu", ex.GetMessage()), null);
      }
    }

    /// <summary>
    /// With no modifier, returns the key name, using SystemKey for Key.System and ImeProcessedKey
    /// when an IME consumed the key. Case is not changed here; the item uppercases it. With
    /// modifiers, it builds the prefixes in the fixed order ALT+, CONTROL+, SHIFT+ followed by the
    /// uppercased key. For example, Ctrl+Shift+S gives "CONTROL+SHIFT+S", and Alt+F4 arrives as
    /// Key.System with SystemKey F4, giving "ALT+F4".
    /// </summary>
    private string ParseInputKey(bool isMultiple, KeyEventArgs e)
    {
      if (!isMultiple)
      {
        string str = e.Key.ToString();
        if (e.Key == Key.System)
          str = e.SystemKey.ToString();
        if (e.Key == Key.ImeProcessed)
          str = e.ImeProcessedKey.ToString();
        return str;
      }
      StringBuilder stringBuilder = new StringBuilder();
      if ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt)
        stringBuilder.Append("ALT+");
      if ((e.KeyboardDevice.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
        stringBuilder.Append("CONTROL+");
      if ((e.KeyboardDevice.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
        stringBuilder.Append("SHIFT+");
      if (e.Key == Key.System || e.Key == Key.None)
        stringBuilder.Append(e.SystemKey.ToString().ToUpper());
      else if (e.Key == Key.ImeProcessed)
        stringBuilder.Append(e.ImeProcessedKey.ToString().ToUpper());
      else
        stringBuilder.Append(e.Key.ToString().ToUpper());
      return stringBuilder.ToString();
    }

    /// <summary>
    /// Searches depth-first, testing each item before its children, and stops at the first item
    /// whose action ran. Separators and other non-script items are passed over.
    /// </summary>
    private bool TriggerHotKey(string key, ItemsControl items, bool isMultiple)
    {
      foreach (object obj in items.Items)
      {
        if (obj is ScriptMenuItem scriptMenuItem && (scriptMenuItem.TriggerHotKey(key, isMultiple) || scriptMenuItem.Items.Count > 0 && this.TriggerHotKey(key, (ItemsControl) scriptMenuItem, isMultiple)))
          return true;
      }
      return false;
    }
  }

  /// <summary>
  /// Menu bar whose items come from a Lua table. The tree is built in OnInitialized, before
  /// loading. The window's PreviewKeyDown is handled only while the menu is visible.
  /// </summary>
  public class ScriptMenu : Menu
  {
    private Window window;

    public static readonly DependencyProperty ScriptPathProperty = DependencyProperty.Register("ScriptPath", typeof (string), typeof (ScriptMenu), new UIPropertyMetadata(null));

    public string ScriptPath
    {
      get
      {
        return (string) GetValue(ScriptPathProperty);
      }
      set
      {
        SetValue(ScriptPathProperty, value);
      }
    }

    /// <summary>
    /// When the design-mode default metadata reads true, it returns before base.OnInitialized, so
    /// the Initialized event is not raised in that case.
    /// </summary>
    protected override void OnInitialized(EventArgs e)
    {
      try
      {
        Trace.WriteLine("[UI] Begin ScriptMenu initialized...");
        if ((bool) DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof (DependencyObject)).DefaultValue)
          return;
        base.OnInitialized(e);
        if (UIFrames.IsInDesignerMode || string.IsNullOrEmpty(ScriptPath))
          return;
        object table = Scripts.Lua[ScriptPath];
        if (table == null)
          return;
        if (!LuaNet.NLua.IsLuaTable(table))
          throw new Exception(string.Format("{0}:{1}", Localizer.LS("UI.Controls.InvalidLuaTable", "无效的Lua表格式"), ScriptPath));
        DoBuildMenus(table, this);
        switch (table)
        {
          case NLua.LuaBase luaBase:
            luaBase.Dispose();
            break;
        }
        // The window lookup is deferred to Loaded priority. Key handling is attached here only if
        // the menu is already visible; later visibility changes go through
        // ScriptMenu_IsVisibleChanged.
        Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() => {
          window = Window.GetWindow(this);
          if (window == null)
            return;
          window.Closed -= new EventHandler(Window_Closed);
          window.Closed += new EventHandler(Window_Closed);
          if (!this.IsVisible)
            return;
          window.PreviewKeyDown -= new KeyEventHandler(Window_PreviewKeyDown);
          window.PreviewKeyDown += new KeyEventHandler(Window_PreviewKeyDown);
        }));
        // Removing before adding keeps one visibility subscription if initialization runs again.
        IsVisibleChanged -= new DependencyPropertyChangedEventHandler(ScriptMenu_IsVisibleChanged);
        IsVisibleChanged += new DependencyPropertyChangedEventHandler(ScriptMenu_IsVisibleChanged);
        Trace.WriteLine("[UI] End ScriptMenu initialized");
      }
      catch (Exception ex)
      {
        LogService.Log.Warning(Localizer.LS("UI.Controls.ScriptMenuInitFailed", "菜单初始化失败:") + ex.GetTraceMessage(), null);
      }
    }

    /// <summary>
    /// Does nothing until the window has been found. After that it attaches or detaches key
    /// handling as the menu is shown or hidden.
    /// </summary>
    private void ScriptMenu_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if (window == null)
        return;
      if (this.IsVisible)
        window.PreviewKeyDown += new KeyEventHandler(Window_PreviewKeyDown);
      else
        window.PreviewKeyDown -= new KeyEventHandler(Window_PreviewKeyDown);
    }

    private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      try
      {
        // Follows the same rules as the context menu: it skips work when focus is inside the menu
        // or only the Windows key is held, and marks the event handled on a match.
        if (this.IsKeyboardFocusWithin || e.KeyboardDevice.Modifiers == ModifierKeys.Windows || !TriggerHotKey(this.ParseInputKey((uint) e.KeyboardDevice.Modifiers > 0U, e), (ItemsControl) this, (uint) e.KeyboardDevice.Modifiers > 0U))
          return;
        e.Handled = true;
      }
      catch (Exception ex)
      {
        LogService.Log.Error(string.Format("{0}异常,异常信息:{1}", "ScriptMenu", ex.GetMessage()), null);
      }
    }

    private string ParseInputKey(bool isMultiple, KeyEventArgs e)
    {
      if (!isMultiple)
      {
        string str = e.Key.ToString();
        if (e.Key == Key.System)
          str = e.SystemKey.ToString();
        if (e.Key == Key.ImeProcessed)
          str = e.ImeProcessedKey.ToString();
        return str;
      }
      StringBuilder stringBuilder = new StringBuilder();
      if ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt)
        stringBuilder.Append("ALT+");
      if ((e.KeyboardDevice.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
        stringBuilder.Append("CONTROL+");
      if ((e.KeyboardDevice.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
        stringBuilder.Append("SHIFT+");
      if (e.Key == Key.System || e.Key == Key.None)
        stringBuilder.Append(e.SystemKey.ToString().ToUpper());
      else if (e.Key == Key.ImeProcessed)
        stringBuilder.Append(e.ImeProcessedKey.ToString().ToUpper());
      else
        stringBuilder.Append(e.Key.ToString().ToUpper());
      return stringBuilder.ToString();
    }

    private bool TriggerHotKey(string key, ItemsControl items, bool isMultiple)
    {
      foreach (object obj in items.Items)
      {
        if (obj is ScriptMenuItem scriptMenuItem && (scriptMenuItem.TriggerHotKey(key, isMultiple) || scriptMenuItem.Items.Count > 0 && this.TriggerHotKey(key, (ItemsControl) scriptMenuItem, isMultiple)))
          return true;
      }
      return false;
    }

    /// <summary>
    /// Beyond the context menu's cleanup, this also drops the visibility handler, so no key handler
    /// is attached again after close.
    /// </summary>
    private void Window_Closed(object sender, EventArgs e)
    {
      Dispatcher.BeginInvoke(new Action(() => {
        foreach (object obj in Items)
        {
          if (obj is ScriptMenuItem menuItem)
            DisposeMenuItem(menuItem);
        }
        if (window != null)
        {
          window.PreviewKeyDown -= new KeyEventHandler(Window_PreviewKeyDown);
          window.Closed -= new EventHandler(Window_Closed);
          window = null;
        }
        IsVisibleChanged -= new DependencyPropertyChangedEventHandler(ScriptMenu_IsVisibleChanged);
      }), DispatcherPriority.Background);
    }

    /// <summary>
    /// Disposes the ScriptMenuItem objects themselves, children first. Each item's Dispose releases
    /// its ScriptItem and stops its state monitor.
    /// </summary>
    private void DisposeMenuItem(ScriptMenuItem scriptMenuItem)
    {
      foreach (object obj in scriptMenuItem.Items)
      {
        if (obj is ScriptMenuItem childMenuItem)
        {
          if (childMenuItem.Items.Count > 0)
            DisposeMenuItem(childMenuItem);
          childMenuItem.Dispose();
        }
      }
      scriptMenuItem.Dispose();
    }

    private void DoBuildMenus(object menuTable, ItemsControl c)
    {
      using (IEnumerator<KeyValuePair<object, object>> enumerator = Scripts.Lua.GetTableItems(menuTable).OrderBy<KeyValuePair<object, object>, object>((Func<KeyValuePair<object, object>, object>) (d => d.Key)).GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          KeyValuePair<object, object> keyValuePair = enumerator.Current;
          if (LuaNet.NLua.IsLuaTable(keyValuePair.Value))
          {
            ScriptMenuItem scriptMenuItem = new ScriptMenuItem {
              ScriptItem = new ScriptItem(keyValuePair.Value)
            };
            // A non-blank Image string is turned into a BitmapImage icon through a
            // relative-or-absolute Uri. A malformed path throws, and the exception is caught in
            // OnInitialized.
            if (!string.IsNullOrWhiteSpace(scriptMenuItem.ScriptItem.Image))
              scriptMenuItem.Icon = new Image {
                Source = new BitmapImage(new System.Uri(scriptMenuItem.ScriptItem.Image, UriKind.RelativeOrAbsolute))
              };
            object table = Scripts.Lua.FindTable(keyValuePair.Value, "Items");
            if (table != null)
            {
              DoBuildMenus(table, scriptMenuItem);
              switch (table)
              {
                case NLua.LuaBase luaBase:
                  luaBase.Dispose();
                  break;
              }
            }
            c.Items.Add(scriptMenuItem);
            if (((ItemsControl) this).ItemContainerStyle != null)
              scriptMenuItem.Style = ((ItemsControl) this).ItemContainerStyle;
          }
          else if (keyValuePair.Value.ToString() == "Separator")
            c.Items.Add(new Separator());
        }
      }
    }
    }

    /// <summary>
    /// Menu item driven by a ScriptItem. It supplies the header, gesture text and State, runs the
    /// script action on click or on hotkey, and polls State from the application's idle timer while
    /// visible.
    /// </summary>
    public class ScriptMenuItem : MenuItem, IDisposable
    {
        private ScriptItem scriptItem;
        /// <summary>
        /// A value of -1 means the tick target is not computed yet. It is set on the first idle
        /// tick as 500 / timer Interval; an interval of 100 gives 5 ticks per refresh.
        /// </summary>
        private int tickSum = -1;
        /// <summary>
        /// Defaults to ScriptItemState.ENABLED until the state binding is first attached.
        /// </summary>
        public static readonly DependencyProperty StateProperty = DependencyProperty.Register("State", typeof(ScriptItemState), typeof(ScriptMenuItem), new UIPropertyMetadata(ScriptItemState.ENABLED));
        /// <summary>
        /// All three bindings are one-time. stateBinding is kept so UpdateState can attach it later
        /// and then force re-reads.
        /// </summary>
        private Binding stateBinding;
        private Binding textBinding;
        private Binding inputGestureBinding;
        /// <summary>
        /// True while Idle_Tick is subscribed to the major timer.
        /// </summary>
        private bool IsStateMonited;
        /// <summary>
        /// Idle ticks counted since the last state refresh.
        /// </summary>
        private uint tickCount;
        private bool isDisposed;

        public ScriptItemState State
        {
            get
            {
                return (ScriptItemState)this.GetValue(StateProperty);
            }
            set
            {
                this.SetValue(StateProperty, (object)value);
            }
        }

        public virtual ScriptItem ScriptItem
        {
            get
            {
                return this.scriptItem;
            }
            set
            {
                // Assigning an equal ScriptItem does nothing. Null clears all three bindings. A
                // new item binds Header and InputGestureText at once, but State is bound only on
                // the first UpdateState.
                if (this.scriptItem != null && this.scriptItem.Equals((object)value))
                    return;
                this.scriptItem = value;
                if (this.scriptItem == null)
                {
                    BindingOperations.ClearBinding((DependencyObject)this, ScriptMenuItem.StateProperty);
                    BindingOperations.ClearBinding((DependencyObject)this, HeaderedItemsControl.HeaderProperty);
                    BindingOperations.ClearBinding((DependencyObject)this, MenuItem.InputGestureTextProperty);
                    this.stateBinding = (Binding)null;
                    this.textBinding = (Binding)null;
                    this.inputGestureBinding = (Binding)null;
                }
                else
                {
                    Binding newStateBinding = new Binding();
                    newStateBinding.Source = (object)this.ScriptItem;
                    newStateBinding.Path = new PropertyPath("State");
                    newStateBinding.Mode = BindingMode.OneTime;
                    this.stateBinding = newStateBinding;
                    Binding newTextBinding = new Binding();
                    newTextBinding.Source = (object)this.ScriptItem;
                    newTextBinding.Path = new PropertyPath("Text");
                    newTextBinding.Mode = BindingMode.OneTime;
                    this.textBinding = newTextBinding;
                    Binding newInputGestureBinding = new Binding();
                    newInputGestureBinding.Source = (object)this.ScriptItem;
                    newInputGestureBinding.Path = new PropertyPath("InputGestureText");
                    newInputGestureBinding.Mode = BindingMode.OneTime;
                    this.inputGestureBinding = newInputGestureBinding;
                    BindingOperations.SetBinding((DependencyObject)this, HeaderedItemsControl.HeaderProperty, (BindingBase)this.textBinding);
                    BindingOperations.SetBinding((DependencyObject)this, MenuItem.InputGestureTextProperty, (BindingBase)this.inputGestureBinding);
                }
                // Every assignment that gets past the equality check adds another handler. Each
                // handler starts or stops state polling as visibility changes.
                this.IsVisibleChanged += (DependencyPropertyChangedEventHandler)((o, e) =>
                {
                    if (this.IsVisible)
                        this.UpdateStateMonitor();
                    else
                        this.TryRemoveStateMonitor();
                });
            }
        }

        /// <summary>
        /// Polling starts only when a StateFunction exists. State is refreshed once immediately,
        /// and the handler is removed before being added to avoid a double subscription.
        /// </summary>
        protected virtual void TryAddStateMonitor()
        {
            if (this.IsStateMonited)
                return;
            if (this.ScriptItem != null && this.ScriptItem.StateFunction != null)
            {
                this.UpdateState();
                Runtime.Instance.Application.MajorTimer.IdleTick -= new EventHandler(this.Idle_Tick);
                Runtime.Instance.Application.MajorTimer.IdleTick += new EventHandler(this.Idle_Tick);
                this.IsStateMonited = true;
            }
        }

        protected virtual void TryRemoveStateMonitor()
        {
            if (!this.IsStateMonited)
                return;
            Runtime.Instance.Application.MajorTimer.IdleTick -= new EventHandler(this.Idle_Tick);
            this.IsStateMonited = false;
        }

        /// <summary>
        /// Picks add or remove from the current ScriptItem, so an item that loses its StateFunction
        /// stops polling the next time it becomes visible.
        /// </summary>
        protected virtual void UpdateStateMonitor()
        {
            if (this.ScriptItem == null || this.ScriptItem.StateFunction == null)
            {
                this.TryRemoveStateMonitor();
            }
            else
            {
                this.TryAddStateMonitor();
            }
        }

        private void Idle_Tick(object sender, EventArgs e)
        {
            if (this.tickSum == -1)
                this.tickSum = 500 / (int)Runtime.Instance.Application.MajorTimer.Interval;
            uint ticks;
            this.tickCount = ticks = this.tickCount + 1U;
            if ((long)ticks < (long)this.tickSum)
                return;
            this.tickCount = 0U;
            this.UpdateState();
        }

        /// <summary>
        /// Skipped while the item's action is running or the item is hidden. The first call
        /// attaches the one-time binding, which reads State once. Later calls use UpdateTarget to
        /// force a fresh read, since a OneTime binding does not follow changes on its own.
        /// </summary>
        private void UpdateState()
        {
            if (this.ScriptItem.IsInAction || !this.IsVisible || this.ScriptItem == null)
                return;
            BindingExpression bindingExpression = this.GetBindingExpression(ScriptMenuItem.StateProperty);
            if (bindingExpression != null)
                bindingExpression.UpdateTarget();
            else
                BindingOperations.SetBinding((DependencyObject)this, ScriptMenuItem.StateProperty, (BindingBase)this.stateBinding);
        }

    /// <summary>
    /// The base click runs first. Then the script action runs and State is refreshed at once
    /// instead of waiting for the timer. Script errors are logged as warnings, not thrown.
    /// </summary>
    protected override void OnClick() {
      base.OnClick();
      if (this.ScriptItem == null)
        return;
      try
      {
        LogService.Log.Write("Inner", string.Format("触发ScriptMenu：{0}的Click函数", (object) this.ScriptItem.Text), (string) null);
        this.ScriptItem.DoAction(this);
        this.UpdateState();
      }
      catch (Exception ex)
      {
        LogService.Log.Warning(Localizer.LS("UI.Controls.ScriptMenuCallFunctionError", "菜单执行函数错误!"), ex.GetTraceMessage());
      }
    }

    /// <summary>
    /// The input is uppercased and compared exactly against KeyList entries. Without modifiers, the
    /// trimmed key must be in the list. With modifiers, each entry containing "+" is split and
    /// matched as a set with the same number of parts, in any order. For example, "CONTROL+SHIFT+S"
    /// matches the entry "SHIFT+CONTROL+S". Entries without "+" never match while a modifier is
    /// held.
    /// </summary>
    internal bool TriggerHotKey(string inputKey, bool isMultiple)
    {
      inputKey = inputKey.ToUpper();
      if (this.ScriptItem.KeyList.Count <= 0)
        return false;
      if (!isMultiple)
      {
        if (!this.ScriptItem.KeyList.Contains(inputKey.Trim()))
          return false;
        this.ScriptItem.DoAction(this);
        return true;
      }
      string[] strArray = inputKey.Split(new string[1]
      {
        "+"
      }, StringSplitOptions.RemoveEmptyEntries);
      foreach (string key in this.ScriptItem.KeyList)
      {
        bool allPartsHeld = true;
        if (key.Contains("+"))
        {
          string[] source = key.Split(new string[1]
          {
            "+"
          }, StringSplitOptions.RemoveEmptyEntries);
          if (strArray.Length == source.Length)
          {
            foreach (string str in source)
            {
              if (!((IEnumerable<string>) strArray).Contains<string>(str.Trim()))
              {
                allPartsHeld = false;
                break;
              }
            }
            if (allPartsHeld)
            {
              this.ScriptItem.DoAction(this);
              return true;
            }
          }
        }
      }
      return false;
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize((object) this);
    }

    /// <summary>
    /// isDisposed makes repeat calls no-ops. Setting ScriptItem to null clears the bindings before
    /// polling is stopped.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (this.isDisposed)
        return;
      if (disposing)
      {
        ScriptItem scriptItem = this.ScriptItem;
        if (scriptItem != null)
          scriptItem.Dispose();
        this.ScriptItem = (ScriptItem) null;
        this.TryRemoveStateMonitor();
      }
      this.isDisposed = true;
    }
  }
}
