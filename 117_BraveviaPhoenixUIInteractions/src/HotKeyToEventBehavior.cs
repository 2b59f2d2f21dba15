/*
 * Lets a key or key combination typed anywhere in the host window raise a routed event on the
 * element this behavior is attached to, as if it were clicked, checked or pressed with the mouse.
 * Setting Key parses a comma-separated hotkey list into keyList, and Initialized checks that the
 * element exposes each configured event, setting hasDown and hasUp. Loaded subscribes the window's
 * PreviewKeyDown and PreviewKeyUp as those flags allow, and Unloaded removes them. Each key press
 * is matched against keyList as a combination or a single key, depending on whether a modifier is
 * held. A match goes to OnRaise, which builds and raises the synthetic event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interactivity;
using Bravevia.Phoenix.UI.Interactions.Properties;

namespace Bravevia.Phoenix.UI.Interactions
{
    /// <summary>
    /// Attached to a FrameworkElement, which becomes AssociatedObject and the target of every
    /// synthetic event; its host Window is the source of key input.
    /// </summary>
    [Obsolete("已过时")]
    public class HotKeyToEventBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// Comma-separated hotkey list, e.g. "F5,Control+S"; every change runs
        /// KeyPropertyChangedCallback, which parses the new text into keyList.
        /// </summary>
        public static readonly DependencyProperty KeyProperty = DependencyProperty.Register(
        "Key", typeof(string), typeof(HotKeyToEventBehavior), new PropertyMetadata(null, KeyPropertyChangedCallback));

        /// <summary>
        /// Event raised on the element when a matching key goes down; the default EventType.None
        /// leaves PreviewKeyDown unsubscribed.
        /// </summary>
        public static readonly DependencyProperty KeyDownEventProperty = DependencyProperty.Register(
            "KeyDownEvent", typeof(EventType), typeof(HotKeyToEventBehavior), new UIPropertyMetadata(EventType.None));

        /// <summary>
        /// Same as KeyDownEvent, but for key release through PreviewKeyUp.
        /// </summary>
        public static readonly DependencyProperty KeyUpEventProperty = DependencyProperty.Register(
            "KeyUpEvent", typeof(EventType), typeof(HotKeyToEventBehavior), new UIPropertyMetadata(EventType.None));

        /// <summary>
        /// Parsed hotkey entries kept as trimmed text, e.g. "F5" or "Control+S"; both trigger
        /// checks scan the entries in order and stop at the first match.
        /// </summary>
        private System.Collections.Generic.List<string> keyList = new System.Collections.Generic.List<string>(3);

        /// <summary>
        /// Set by the Initialized handler when KeyDownEvent names a public event on the element;
        /// Loaded and Unloaded attach or detach PreviewKeyDown only when it is true.
        /// </summary>
        private bool hasDown;

        /// <summary>
        /// Counterpart of hasDown for KeyUpEvent and PreviewKeyUp.
        /// </summary>
        private bool hasUp;

        /// <summary>
        /// Window found at Loaded, kept so Unloaded detaches from the window it attached to rather
        /// than looking one up again.
        /// </summary>
        private Window hostWindow;

        public HotKeyToEventBehavior()
        {
        }

        /// <summary>
        /// Holds the element to raise on; the base OnRaiseEvent does nothing, and the two
        /// subclasses build the actual event arguments.
        /// </summary>
        public class RoutedEventBase
        {
            public RoutedEventBase(FrameworkElement fe)
            {
                TargetObject = fe;
            }

            public FrameworkElement TargetObject { get; set; }

            public virtual void OnRaiseEvent()
            {
            }
        }

        public class RoutedArgsEvent : RoutedEventBase
        {
            public RoutedArgsEvent(FrameworkElement fe, EventType type) : base(fe)
            {
                EventType = type;
            }

            public EventType EventType { get; set; }

            /// <summary>
            /// Only the handlers for the routed event run; raising CheckedEvent, for example, does
            /// not change IsChecked on a ToggleButton.
            /// </summary>
            override public void OnRaiseEvent()
            {
                if (TargetObject != null)
                {
                    try
                    {
                        RoutedEventArgs args = new RoutedEventArgs();
                        switch (this.EventType)
                        {
                            case EventType.Checked:
                                args.RoutedEvent = ToggleButton.CheckedEvent;
                                break;
                            case EventType.Click:
                                args.RoutedEvent = ButtonBase.ClickEvent;
                                break;
                            case EventType.Unchecked:
                                args.RoutedEvent = ToggleButton.UncheckedEvent;
                                break;
                            // For any other EventType, RoutedEvent stays null and RaiseEvent
                            // throws; the empty catch absorbs that, just as it absorbs exceptions
                            // thrown by handlers.
                            default:
                                break;
                        }
                        TargetObject.RaiseEvent(args);
                    }
                    catch
                    {
                    }
                }
            }
        }

        public class MouseRoutedArgsEvent : RoutedEventBase
        {
            public MouseRoutedArgsEvent(FrameworkElement fe, EventType type) : base(fe)
            {
                EventType = type;
            }

            public EventType EventType { get; set; }

            /// <summary>
            /// Builds a MouseButtonEventArgs on the primary mouse device with timestamp 0 and the
            /// named button, then raises it as the matching generic down or up event; there is no
            /// try/catch here, so a handler's exception propagates to the key handler.
            /// </summary>
            override public void OnRaiseEvent()
            {
                if (TargetObject != null)
                {
                    switch (this.EventType)
                    {
                        case EventType.PreviewMouseLeftButtonDown:
                            {
                                MouseButtonEventArgs mouseLaref = new MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Left);
                                mouseLaref.RoutedEvent = Mouse.PreviewMouseDownEvent;
                                TargetObject.RaiseEvent(mouseLaref);
                            }
                            break;
                        case EventType.PreviewMouseLeftButtonUp:
                            {
                                MouseButtonEventArgs mouseLaref = new MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Left);
                                mouseLaref.RoutedEvent = Mouse.PreviewMouseUpEvent;
                                TargetObject.RaiseEvent(mouseLaref);
                            }
                            break;
                        case EventType.PreviewMouseRightButtonDown:
                            {
                                MouseButtonEventArgs mouseArga = new MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Right);
                                mouseArga.RoutedEvent = Mouse.PreviewMouseDownEvent;
                                TargetObject.RaiseEvent(mouseArga);
                            }
                            break;
                        case EventType.PreviewMouseRightButtonUp:
                            {
                                MouseButtonEventArgs mouseArga = new MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Right);
                                mouseArga.RoutedEvent = Mouse.PreviewMouseUpEvent;
                                TargetObject.RaiseEvent(mouseArga);
                            }
                            break;
                        case EventType.MouseRightButtonDown:
                            {
                                MouseButtonEventArgs mouseArga = new MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Right);
                                mouseArga.RoutedEvent = Mouse.MouseDownEvent;
                                TargetObject.RaiseEvent(mouseArga);
                            }
                            break;
                        case EventType.MouseRightButtonUp:
                            {
                                MouseButtonEventArgs mouseArga = new MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Right);
                                mouseArga.RoutedEvent = Mouse.MouseUpEvent;
                                TargetObject.RaiseEvent(mouseArga);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Initialized computes hasDown and hasUp, which Loaded and Unloaded then read, so the
        /// window key handlers are attached only if those flags were set before Loaded.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Initialized += new EventHandler(AssociatedObject_Initialized);
            AssociatedObject.Loaded += new RoutedEventHandler(AssociatedObject_Loaded);
            AssociatedObject.Unloaded += new RoutedEventHandler(AssociatedObject_Unloaded);
        }

        void AssociatedObject_Unloaded(object sender, RoutedEventArgs e)
        {
            // hostWindow is null when Loaded found no Window, and then nothing is
            // unsubscribed.
            Window parentWin = this.hostWindow;
            if (parentWin == null)
            {
                return;
            }
            if (this.hasUp)
            {
                parentWin.PreviewKeyUp -= new KeyEventHandler(Window_PreviewKeyUp);
            }
            if (this.hasDown)
            {
                parentWin.PreviewKeyDown -= new KeyEventHandler(Window_PreviewKeyDown);
            }
        }

        void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            // GetWindow walks up to the containing Window; an element hosted without a Window gets
            // no hotkeys.
            Window parentWin = Window.GetWindow(this.AssociatedObject);
            if (parentWin == null)
            {
                return;
            }
            this.hostWindow = parentWin;
            // Removing before adding keeps a single subscription when Loaded fires again, e.g.
            // after the element is unloaded and reloaded.
            if (this.hasUp)
            {
                parentWin.PreviewKeyUp -= new KeyEventHandler(Window_PreviewKeyUp);
                parentWin.PreviewKeyUp += new KeyEventHandler(Window_PreviewKeyUp);
            }
            if (this.hasDown)
            {
                parentWin.PreviewKeyDown -= new KeyEventHandler(Window_PreviewKeyDown);
                parentWin.PreviewKeyDown += new KeyEventHandler(Window_PreviewKeyDown);
            }
        }

        private void AssociatedObject_Initialized(object sender, EventArgs e)
        {
            try
            {
                // There is nothing to listen for if both events are None or no Key is set; the
                // flags stay false and Loaded subscribes nothing.
                if (this.KeyDownEvent == EventType.None && this.KeyUpEvent == EventType.None)
                {
                    return;
                }
                if (string.IsNullOrWhiteSpace(this.Key))
                {
                    return;
                }
                if (this.KeyDownEvent != EventType.None)
                {
                    // The EventType name must equal a public instance event of the element's
                    // runtime type, e.g. Click on a Button; otherwise a warning is logged and that
                    // direction stays unsubscribed.
                    System.Reflection.EventInfo ed = this.AssociatedObject.GetType().GetEvent(this.KeyDownEvent.ToString(), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
                    if (ed != null)
                    {
                        this.hasDown = true;
                    }
                    else
                    {
                        LogService.Log.Warning(string.Format(Bravevia.Phoenix.UI.Interactions.Properties.Resources.xxxxnotExsit, "HotKeyToEventBehavior", this.KeyDownEvent.ToString()));
                    }
                }
                if (this.KeyUpEvent != EventType.None)
                {
                    System.Reflection.EventInfo eu = this.AssociatedObject.GetType().GetEvent(this.KeyUpEvent.ToString(), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
                    if (eu != null)
                    {
                        this.hasUp = true;
                    }
                    else
                    {
                        LogService.Log.Warning(string.Format(Bravevia.Phoenix.UI.Interactions.Properties.Resources.xxxxnotExsit, "HotKeyToEventBehavior", this.KeyUpEvent.ToString()));
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 全局监听按键弹起响应时间，如果监听到的按键与设置的快捷键匹配成功，则将绑定的事件触发
        /// </summary>
        private void Window_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Hotkeys are ignored while the element is disabled or not visible.
            if (!this.AssociatedObject.IsEnabled)
            {
                return;
            }
            if (!this.AssociatedObject.IsVisible)
            {
                return;
            }
            // While keyboard focus is in an open top-level menu or on any submenu header or item,
            // keys serve menu navigation and are not treated as hotkeys.
            MenuItem f = Keyboard.FocusedElement as MenuItem;
            if (f != null)
            {
                if ((f.Role == MenuItemRole.TopLevelHeader) && f.IsSubmenuOpen)
                {
                    return;
                }
                if (f.Role == MenuItemRole.SubmenuHeader || f.Role == MenuItemRole.SubmenuItem)
                {
                    return;
                }
            }
            // With any modifier held, only combination entries are tried, so "F5" does not fire
            // while Shift is down; without modifiers, only single-key entries are tried.
            if (e.KeyboardDevice.Modifiers != ModifierKeys.None)
            {
                // 有组合键
                if (ModifierKeysTrigger(e))
                {
                    this.OnRaise(this.KeyUpEvent);
                    return;
                }
            }
            else
            {
                // 无组合键
                if (SingleKeyTrigger(e))
                {
                    this.OnRaise(this.KeyUpEvent);
                }
            }
        }

        /// <summary>
        /// 全局监听按键敲按下响应时间，如果监听到的按键与设置的快捷键匹配成功，则将绑定的事件触发
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Same gating and matching as Window_PreviewKeyUp, but a match raises KeyDownEvent.
            if (!this.AssociatedObject.IsEnabled)
            {
                return;
            }
            if (!this.AssociatedObject.IsVisible)
            {
                return;
            }
            MenuItem f = Keyboard.FocusedElement as MenuItem;
            if (f != null)
            {
                if ((f.Role == MenuItemRole.TopLevelHeader) && f.IsSubmenuOpen)
                {
                    return;
                }
                if (f.Role == MenuItemRole.SubmenuHeader || f.Role == MenuItemRole.SubmenuItem)
                {
                    return;
                }
            }
            if (e.KeyboardDevice.Modifiers != ModifierKeys.None)
            {
                // 有组合键
                if (ModifierKeysTrigger(e))
                {
                    this.OnRaise(this.KeyDownEvent);
                    return;
                }
            }
            else
            {
                // 无组合键
                if (SingleKeyTrigger(e))
                {
                    this.OnRaise(this.KeyDownEvent);
                }
            }
        }

        /// <summary>
        /// Logs the element's button Content (empty for non-buttons) and the event type, then hands
        /// Checked, Click and Unchecked to RoutedArgsEvent and the mouse variants to
        /// MouseRoutedArgsEvent; None and any other value only log.
        /// </summary>
        private void OnRaise(EventType et)
        {
            string content = string.Empty;
            ButtonBase btnBase = this.AssociatedObject as ButtonBase;
            if (btnBase != null)
            {
                content = Convert.ToString(btnBase.Content);
            }
            LogService.Log.Inner(string.Format("Enter HotKeyToEventBehavior by {0}:{1}", content, et));
            switch (et)
            {
                case EventType.None:
                    break;
                case EventType.Checked:
                case EventType.Click:
                case EventType.Unchecked:
                    {
                        RoutedArgsEvent raiseEvent = new RoutedArgsEvent(this.AssociatedObject, et);
                        raiseEvent.OnRaiseEvent();
                        return;
                    }
                case EventType.PreviewMouseLeftButtonDown:
                case EventType.PreviewMouseLeftButtonUp:
                case EventType.PreviewMouseRightButtonDown:
                case EventType.PreviewMouseRightButtonUp:
                case EventType.MouseRightButtonDown:
                case EventType.MouseRightButtonUp:
                    {
                        MouseRoutedArgsEvent raiseEvent = new MouseRoutedArgsEvent(this.AssociatedObject, et);
                        raiseEvent.OnRaiseEvent();
                        return;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// 检验是否是组合键触发
        /// </summary>
        protected virtual bool ModifierKeysTrigger(KeyEventArgs e)
        {
            // Builds an upper-case string with modifiers in the fixed order ALT, CONTROL, SHIFT,
            // WINDOWS, then the key; e.g. Ctrl+Shift+S gives "CONTROL+SHIFT+S".
            System.Text.StringBuilder ht = new System.Text.StringBuilder();
            if ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt)
            {
                ht.Append("ALT+");
            }
            if ((e.KeyboardDevice.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                ht.Append("CONTROL+");
            }
            if ((e.KeyboardDevice.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
            {
                ht.Append("SHIFT+");
            }
            if ((e.KeyboardDevice.Modifiers & ModifierKeys.Windows) == ModifierKeys.Windows)
            {
                ht.Append("WINDOWS+");
            }
            // With Alt held, WPF reports Key.System and puts the real key in SystemKey; with an
            // IME active, it reports ImeProcessed and puts the real key in ImeProcessedKey.
            if (e.Key == System.Windows.Input.Key.System || e.Key == System.Windows.Input.Key.None)
            {
                ht.Append(e.SystemKey.ToString().ToUpper());
            }
            else if (e.Key == System.Windows.Input.Key.ImeProcessed)
            {
                ht.Append(e.ImeProcessedKey.ToString().ToUpper());
            }
            else
            {
                ht.Append(e.Key.ToString().ToUpper());
            }
            // Matching ignores order: entry "Shift+Control+S" splits into three parts, the same
            // count as ["CONTROL","SHIFT","S"], and each trimmed upper-cased part is found there,
            // so it matches.
            string[] strArr = ht.ToString().Split(new string[] { "+" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string hk in keyList)
            {
                // Entries without "+" are single-key entries and are skipped here.
                if (hk.Contains("+"))
                {
                    string[] keylist = hk.Split(new string[] { "+" }, StringSplitOptions.RemoveEmptyEntries);
                    if (strArr.Length == keylist.Length)
                    {
                        bool isMatch = true;
                        foreach (string key in keylist)
                        {
                            if (!System.Linq.Enumerable.Contains(strArr, key.Trim().ToUpper()))
                            {
                                isMatch = false;
                                break;
                            }
                        }
                        if (isMatch)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 检验是否是单键触发
        /// </summary>
        protected virtual bool SingleKeyTrigger(KeyEventArgs e)
        {
            // Compared case-sensitively with the Key enum name, using the same System and
            // ImeProcessed substitution as for combinations.
            string key = e.Key.ToString();
            if (e.Key == System.Windows.Input.Key.System)
            {
                key = e.SystemKey.ToString();
            }
            if (e.Key == System.Windows.Input.Key.ImeProcessed)
            {
                key = e.ImeProcessedKey.ToString();
            }
            bool isMatch = false;
            foreach (string hk in keyList)
            {
                Key itemKey;
                // The TryParse branch turns an entry written as a number or an enum alias into the
                // name ToString gives for that Key value, so it compares equal to the pressed
                // key's name; combination entries never match here.
                if (hk.Trim().Equals(key) || (Enum.TryParse(hk.Trim(), out itemKey) && itemKey.ToString().Equals(key)))
                {
                    isMatch = true;
                    break;
                }
            }
            if (!isMatch)
            {
                return false;
            }
            return true;
        }

        public string Key
        {
            get { return (string)GetValue(KeyProperty); }
            set { SetValue(KeyProperty, value); }
        }

        /// <summary>
        /// The cast relies on d being this behavior, which holds because the property is registered
        /// on this type.
        /// </summary>
        public static void KeyPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HotKeyToEventBehavior ctrl = d as HotKeyToEventBehavior;
            string v = e.NewValue == null ? null : e.NewValue.ToString();
            ctrl.KeyParsing(v);
        }
        /// <summary>
        /// 解析快捷键字符串
        /// </summary>
        protected virtual void KeyParsing(string keys)
        {
            // An empty or whitespace value logs an error and leaves keyList as it is.
            if (string.IsNullOrWhiteSpace(keys))
            {
                LogService.Log.Error(string.Format(Resources.HotKeyMulitiParameterBehavior_NullKey, "HotKeyMulitiParameterBehavior"));
                return;
            }
            // An item is added as text if it parses whole as a Key ("F5") or if every "+"-part
            // parses as a Key or ModifierKeys name ("Control+S"); other items are dropped without
            // a log entry. Enum.TryParse without ignoreCase is case-sensitive, so "control+s" is
            // rejected.
            string[] setKeyList = keys.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string key in setKeyList)
            {
                string[] spNames = key.Split(new string[] { "+" }, StringSplitOptions.RemoveEmptyEntries);
                Key keyV;
                ModifierKeys keymod;
                if (Enum.TryParse<Key>(key.Trim(), out keyV))
                {
                    keyList.Add(key.Trim());
                }
                else if (spNames.Length > 0)
                {
                    bool isSuccess = true;
                    foreach (string hk in spNames)
                    {
                        if (!Enum.TryParse<Key>(hk.Trim(), out keyV) &&
                            !Enum.TryParse<ModifierKeys>(hk.Trim(), out keymod))
                        {
                            isSuccess = false;
                            break;
                        }
                    }
                    if (isSuccess)
                    {
                        keyList.Add(key.Trim());
                    }
                }
            }
        }

        public EventType KeyDownEvent
        {
            get { return (EventType)GetValue(KeyDownEventProperty); }
            set { SetValue(KeyDownEventProperty, value); }
        }

        public EventType KeyUpEvent
        {
            get { return (EventType)GetValue(KeyUpEventProperty); }
            set { SetValue(KeyUpEventProperty, value); }
        }
    }
}
