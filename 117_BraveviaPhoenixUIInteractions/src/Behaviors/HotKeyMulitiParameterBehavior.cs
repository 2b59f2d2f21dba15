/*
 * Turns a list of hot keys into a Lua call, or into a simulated Space key press when no function
 * is named. Setting Key parses a comma-separated list into keyList. OnAttached resolves the Lua
 * function and, once the element is loaded, hooks the hosting window's PreviewKeyDown and
 * PreviewKeyUp; Unloaded unhooks them again. Each key event passes the same guards (element
 * enabled and visible, not a selected TabItem, no open menu focused) and then goes to
 * ModifierKeysTrigger for combinations or SingleKeyTrigger for plain keys, which call OnTrigger on
 * a match and mark the event handled. Closing the window disposes the Lua function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;
using System.Windows.Input;
using NLua;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.UI.Interactions.Behaviors{
     /// <summary>
     /// 2015年12月10日用HotKeyMulitiParameterNamedBehavior取代
     /// </summary>
    [Obsolete("已过时")]
    public class HotKeyMulitiParameterBehavior : Behavior<FrameworkElement> {
        /// <summary>
        /// Accepted hot-key entries as written but trimmed, e.g. "F5" or "Control+S"; only
        /// KeyParsing fills it and it only appends, so entries from an earlier Key value stay in
        /// the list.
        /// </summary>
        private List<string> keyList = new List<string>(3);
        /// <summary>
        /// 热键
        /// </summary>
        public string Key {
            get { return (string)GetValue(KeyProperty); }
            set { SetValue(KeyProperty, value); }
        }
        public static readonly DependencyProperty KeyProperty =
           DependencyProperty.Register("Key", typeof(string), typeof(HotKeyMulitiParameterBehavior), new PropertyMetadata(null, new PropertyChangedCallback(KeyPropertyChangedCallback)));
        /// <summary>
        /// Every change of Key is parsed straight away; a null value becomes an empty string
        /// through Convert.ToString, and KeyParsing logs that as a missing key.
        /// </summary>
        public static void KeyPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var behavior = d as HotKeyMulitiParameterBehavior;
            string key = Convert.ToString(e.NewValue);
            behavior.KeyParsing(key.ToString());
        }
        /// <summary>
        /// Lua函数
        /// </summary>
        public string Function {
            get { return (string)GetValue(FunctionProperty); }
            set { SetValue(FunctionProperty, value); }
        }
        /// <summary>
        /// 触发类型
        /// </summary>
        public KeyEventType Trigger {
            get { return (KeyEventType)GetValue(TriggerProperty); }
            set { SetValue(TriggerProperty, value); }
        }
        /// <summary>
        /// 传递到Lua的函数参数0
        /// </summary>
        public object Parameter0 {
            get { return GetValue(Parameter0Property); }
            set { SetValue(Parameter0Property, value); }
        }
        /// <summary>
        /// 传递到Lua的函数参数1
        /// </summary>
        public object Parameter1 {
            get { return GetValue(Parameter1Property); }
            set { SetValue(Parameter1Property, value); }
        }
        /// <summary>
        /// 传递到Lua的函数参数2
        /// </summary>
        public object Parameter2 {
            get { return GetValue(Parameter2Property); }
            set { SetValue(Parameter2Property, value); }
        }
        /// <summary>
        /// 传递到Lua的函数参数3
        /// </summary>
        public object Parameter3 {
            get { return GetValue(Parameter3Property); }
            set { SetValue(Parameter3Property, value); }
        }
        /// <summary>
        /// 传递到Lua的函数参数4
        /// </summary>
        public object Parameter4 {
            get { return GetValue(Parameter4Property); }
            set { SetValue(Parameter4Property, value); }
        }
        /// <summary>
        /// 传递到Lua的函数参数5
        /// </summary>
        public object Parameter5 {
            get { return GetValue(Parameter5Property); }
            set { SetValue(Parameter5Property, value); }
        }
        /// <summary>
        /// 传递到Lua的函数参数6
        /// </summary>
        public object Parameter6 {
            get { return GetValue(Parameter6Property); }
            set { SetValue(Parameter6Property, value); }
        }
        /// <summary>
        /// 传递到Lua的函数参数7
        /// </summary>
        public object Parameter7 {
            get { return GetValue(Parameter7Property); }
            set { SetValue(Parameter7Property, value); }
        }
        /// <summary>
        /// 传递到Lua的函数参数8
        /// </summary>
        public object Parameter8 {
            get { return GetValue(Parameter8Property); }
            set { SetValue(Parameter8Property, value); }
        }

        /// <summary>
        /// Registered as object with an empty-string default while the Function wrapper casts to
        /// string, so it must hold a string or null; empty makes OnTrigger simulate a Space press
        /// instead of calling Lua.
        /// </summary>
        public static readonly DependencyProperty FunctionProperty =
            DependencyProperty.Register("Function", typeof(object), typeof(HotKeyMulitiParameterBehavior),new PropertyMetadata(string.Empty));
        /// <summary>
        /// KeyUp by default: plain keys then fire on release, while combinations with a modifier
        /// still fire on press (see Window_PreviewKeyDown).
        /// </summary>
        public static readonly DependencyProperty TriggerProperty=
           DependencyProperty.Register("Trigger", typeof(KeyEventType), typeof(HotKeyMulitiParameterBehavior),new PropertyMetadata(KeyEventType.KeyUp));
        public static readonly DependencyProperty Parameter0Property =
            DependencyProperty.Register("Parameter0", typeof(object), typeof(HotKeyMulitiParameterBehavior));
        public static readonly DependencyProperty Parameter1Property =
            DependencyProperty.Register("Parameter1", typeof(object), typeof(HotKeyMulitiParameterBehavior));
       public static readonly DependencyProperty Parameter2Property =
            DependencyProperty.Register("Parameter2", typeof(object), typeof(HotKeyMulitiParameterBehavior));
        public static readonly DependencyProperty Parameter3Property =
            DependencyProperty.Register("Parameter3", typeof(object), typeof(HotKeyMulitiParameterBehavior));
        public static readonly DependencyProperty Parameter4Property =
            DependencyProperty.Register("Parameter4", typeof(object), typeof(HotKeyMulitiParameterBehavior));
        public static readonly DependencyProperty Parameter5Property =
            DependencyProperty.Register("Parameter5", typeof(object), typeof(HotKeyMulitiParameterBehavior));
       public static readonly DependencyProperty Parameter6Property =
            DependencyProperty.Register("Parameter6", typeof(object), typeof(HotKeyMulitiParameterBehavior));
        public static readonly DependencyProperty Parameter7Property =
            DependencyProperty.Register("Parameter7", typeof(object), typeof(HotKeyMulitiParameterBehavior));
        public static readonly DependencyProperty Parameter8Property =
            DependencyProperty.Register("Parameter8", typeof(object), typeof(HotKeyMulitiParameterBehavior));

        /// <summary>
        /// Window hosting the element, found lazily; its key events and Closed event are what this
        /// behavior listens to.
        /// </summary>
        Window window;
        /// <summary>
        /// Lua function resolved once in OnAttached from Function, or null when resolution threw.
        /// </summary>
        object function;

        /// <summary>
        /// The design-time check comes before base.OnAttached, so in designer mode nothing is
        /// resolved or subscribed.
        /// </summary>
        protected override void OnAttached() {
            if (UIFrames.IsInDesignerMode) {
                return;
            }
            base.OnAttached();

            try {
                // Function is resolved only here; changing it later alters the empty/non-empty
                // choice in OnTrigger but not which Lua function is called.
                function = Scripts.GetLuaFunction(Function);
            } catch (Exception e) {
                string message = "HotKeyMulitiParameterBehavior.OnAttached: " + e.Message;
                string stackTrace = e.StackTrace;
                if (e.InnerException != null) {
                    message += e.InnerException.Message;
                    stackTrace += e.InnerException.StackTrace;
                }
                LogService.Log.Error(message, stackTrace);
                function = null;
            }
           
            // The window lookup is queued at Loaded priority so the element is already in a
            // window's tree; removing before adding keeps one Closed subscription.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new Action(() => {
                window = Window.GetWindow(AssociatedObject);
                if (window != null) {
                    window.Closed -= Window_Closed;
                    window.Closed += Window_Closed;
                }
            }));
            // Removing before adding keeps one Loaded and one Unloaded subscription if OnAttached
            // runs again.
            AssociatedObject.Loaded -= FrameworkElement_Loaded;
            AssociatedObject.Loaded += FrameworkElement_Loaded;
            AssociatedObject.Unloaded -= FrameworkElement_Unloaded;
            AssociatedObject.Unloaded += FrameworkElement_Unloaded;
        }

        /// <summary>
        /// Unhooks all window events, disposes the Lua function and drops the Loaded/Unloaded
        /// handlers; the design-time return mirrors OnAttached, which subscribed nothing in that
        /// case.
        /// </summary>
        protected override void OnDetaching() {
            if (UIFrames.IsInDesignerMode) {
                return;
            }
            base.OnDetaching();
            if (window != null) {
                window.PreviewKeyDown -= Window_PreviewKeyDown;
                window.PreviewKeyUp -= Window_PreviewKeyUp;
                window.Closed -= Window_Closed;
                window = null;
            }
            if (function as LuaBase != null) {
                (function as LuaBase).Dispose();
            }
            function = null;
            AssociatedObject.Loaded -= FrameworkElement_Loaded;
            AssociatedObject.Unloaded -= FrameworkElement_Unloaded;
        }

        /// <summary>
        /// Key events are hooked on the window, not the element, so the hot key works wherever
        /// focus is inside that window; this runs on every Loaded and the -= before += keeps one
        /// handler each.
        /// </summary>
        public virtual void FrameworkElement_Loaded(object sender, RoutedEventArgs e) {
            if(window == null) {
                window = System.Windows.Window.GetWindow(AssociatedObject);
            }
            if (window == null) {
                return;
            }
            window.PreviewKeyDown -= Window_PreviewKeyDown;
            window.PreviewKeyDown += Window_PreviewKeyDown;
            window.PreviewKeyUp -= Window_PreviewKeyUp;
            window.PreviewKeyUp += Window_PreviewKeyUp;
        }

        /// <summary>
        /// Disposal is queued at Background priority; only the Closed subscription is removed here
        /// and function keeps its reference.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e) {
            Dispatcher.BeginInvoke(new Action(() => {
                if (function as LuaBase != null) {
                    (function as LuaBase).Dispose();
                }

                if(window != null) {
                    window.Closed -= Window_Closed;
                    window = null;
                }
                //有时候界面关闭后，Lua未释放，虽然不影响使用，用此方法释放Lua
            }), System.Windows.Threading.DispatcherPriority.Background);
        }


        /// <summary>
        /// The window reference is kept, so the next Loaded rehooks the same window without another
        /// lookup.
        /// </summary>
        public virtual void FrameworkElement_Unloaded(object sender, RoutedEventArgs e) {
            if (window == null) {
                return;
            }
            window.PreviewKeyDown -= Window_PreviewKeyDown;
            window.PreviewKeyUp -= Window_PreviewKeyUp;
        }
        /// <summary>
        /// 键盘按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void Window_PreviewKeyDown(object sender, KeyEventArgs e) {
            // Unless Trigger is KeyDown, presses without a modifier return here and are left to
            // Window_PreviewKeyUp, while combinations go on; e.g. with the default KeyUp, pressing
            // F5 returns and pressing Ctrl+S continues.
            if (Trigger != KeyEventType.KeyDown && e.KeyboardDevice.Modifiers == 0) {                 //有修饰键的组合键，但默认时为单键触发此热键，故hook住
                return;
            }
            // A disabled or hidden element ignores its hot keys.
            if (!AssociatedObject.IsEnabled) {
                return;
            }
            if (!AssociatedObject.IsVisible) {
                return;
            }
            //是选中的
            if (AssociatedObject is TabItem) {
                // A TabItem that is already selected does not fire again.
                if ((AssociatedObject as TabItem).IsSelected) {
                    return;
                }
            }
            //主菜单
            MenuItem menuItem = Keyboard.FocusedElement as MenuItem;
            // While an open top-level menu item or any submenu header or item has focus, the key
            // is left to the menu.
            if (menuItem != null) {
                //如果当前焦点item正在打开,则直接返回,不执行热键点击
                if (menuItem.Role == MenuItemRole.TopLevelHeader && menuItem.IsSubmenuOpen) {
                    return;
                }
                if (menuItem.Role == MenuItemRole.SubmenuHeader || menuItem.Role == MenuItemRole.SubmenuItem) {
                    return;
                }
            }
            string buttonName = string.Empty;
            ButtonBase buttonBase = AssociatedObject as ButtonBase;
            if (buttonBase != null) {
                // Convert.ToString turns null Content into an empty string.
                buttonName = Convert.ToString(buttonBase.Content);
            }
            LogService.Log.Inner("Enter HotKeyMultiParameterBehavior by " + buttonName + ":Window_PreviewKeyDown", null);
            // Any modifier held sends the press to combination matching, so a plain entry such as
            // F5 does not fire while Shift is down.
            if (e.KeyboardDevice.Modifiers != ModifierKeys.None) { //为修饰键
                ModifierKeysTrigger(e);
            } else { //为非修饰键处理
                SingleKeyTrigger(e);
            }

        }
        /// <summary>
        /// 键盘弹起
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void Window_PreviewKeyUp(object sender, KeyEventArgs e) {
            // Only Trigger KeyUp acts on release, and release always uses single-key matching, so
            // a combination entry never fires here.
            if (Trigger != KeyEventType.KeyUp) {
                return;
            }
            if (!AssociatedObject.IsEnabled) {
                return;
            }
            if (!AssociatedObject.IsVisible) {
                return;
            }
            if (AssociatedObject is TabItem) {
                if ((AssociatedObject as TabItem).IsSelected) {
                    return;
                }
            }
            //主菜单
            MenuItem menuItem = Keyboard.FocusedElement as MenuItem;
            if (menuItem != null) {
                //如果当前焦点item正在打开,则直接返回,不执行热键点击
                if (menuItem.Role == MenuItemRole.TopLevelHeader && menuItem.IsSubmenuOpen) {
                    return;
                }
                if (menuItem.Role == MenuItemRole.SubmenuHeader || menuItem.Role == MenuItemRole.SubmenuItem) {
                    return;
                }
            }
            string buttonName = string.Empty;
            ButtonBase buttonBase = AssociatedObject as ButtonBase;
            if (buttonBase != null) {
                buttonName = Convert.ToString(buttonBase.Content);
            }
            LogService.Log.Inner("Enter HotKeyMultiParameterBehavior by " + buttonName + ":Window_PreviewKeyUp", null);
            SingleKeyTrigger(e);
        }
        /// <summary>
        /// 处理组合键
        /// </summary>
        /// <param name="e"></param>
        protected virtual void ModifierKeysTrigger(KeyEventArgs e) {
            // ALT + S

            StringBuilder keyBuilder = new StringBuilder();
            // Modifier names are appended in a fixed order, then the key: Alt+S builds "ALT+S",
            // Ctrl+Shift+S builds "CONTROL+SHIFT+S".
            if ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt) {
                keyBuilder.Append("ALT+");
            }
            if ((e.KeyboardDevice.Modifiers & ModifierKeys.Control) == ModifierKeys.Control) {
                keyBuilder.Append("CONTROL+");
            }
            if ((e.KeyboardDevice.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift) {
                keyBuilder.Append("SHIFT+");
            }
            if ((e.KeyboardDevice.Modifiers & ModifierKeys.Windows) == ModifierKeys.Windows) {
                keyBuilder.Append("WINDOWS+");
            }
            // With Alt held WPF reports Key.System and puts the real key in SystemKey; for IME
            // input the real key is in ImeProcessedKey. E.g. Alt+S arrives as Key.System with
            // SystemKey S.
            if (e.Key == System.Windows.Input.Key.System || e.Key == e.ImeProcessedKey || e.Key == System.Windows.Input.Key.None) {
                keyBuilder.Append(e.SystemKey.ToString().ToUpper());
            } else if (e.Key == System.Windows.Input.Key.ImeProcessed) {
                keyBuilder.Append(e.ImeProcessedKey.ToString().ToUpper());
            } else {
                keyBuilder.Append(e.Key.ToString().ToUpper());
            }
            // Matching is by token set: an entry containing '+' fires when it has the same number
            // of parts and each part, trimmed and upper-cased, is among the pressed tokens, so
            // "Shift+Control+S" matches the built "CONTROL+SHIFT+S". The first matching entry
            // triggers and ends the search.
            string[] keys = keyBuilder.ToString().Split(new string[] { "+" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in keyList) {
                if (item.Contains("+")) {
                    string[] keysInKeyList = item.Split(new string[] { "+" }, StringSplitOptions.RemoveEmptyEntries);
                    if (keys.Length == keysInKeyList.Length) {
                        bool isContainKeys = true;
                        foreach (string key in keysInKeyList) {
                            if (!keys.Contains(key.Trim().ToUpper())) {
                                isContainKeys = false;
                                break;
                            }
                        }
                        if (isContainKeys) {
                            e.Handled = OnTrigger(AssociatedObject);
                            return;
                        }
                    }
                }
            }

        }
       /// <summary>
       /// 模拟按下
       /// </summary>
       /// <param name="element"></param>
       /// <returns></returns>
        protected virtual bool OnTrigger(FrameworkElement element) {
            // The return value becomes e.Handled: false when the element has no presentation
            // source, otherwise true, even when the Lua call throws.
            PresentationSource presentationSource = PresentationSource.FromDependencyObject(element);
            if (presentationSource == null) {
                return false;
            }
            // With no Function the element is focused and sent a KeyDown then a KeyUp for Space
            // with the same timestamp, so its Space handlers run as if the key were pressed on it.
            if (string.IsNullOrEmpty(Function)) {
                int timestamp = Environment.TickCount;
                KeyEventArgs downArgs = new KeyEventArgs(Keyboard.PrimaryDevice, presentationSource, timestamp, System.Windows.Input.Key.Space);
                KeyEventArgs upArgs = new KeyEventArgs(Keyboard.PrimaryDevice, presentationSource, timestamp, System.Windows.Input.Key.Space);
                downArgs.RoutedEvent = Keyboard.KeyDownEvent;
                upArgs.RoutedEvent = Keyboard.KeyUpEvent;
                element.Focus();
                element.RaiseEvent(downArgs);
                element.RaiseEvent(upArgs);
            } else {
                try {
                    Log.Write("Inner", string.Format("调用HotKeyMulitiParameterBehavior,函数名为{0}", Function),null);
                    // Nine arguments in order Parameter0 to Parameter8 with their current values;
                    // errors are logged, not rethrown.
                    Scripts.Lua.CallFunction(function, new object[] { Parameter0, Parameter1, Parameter2, Parameter3, Parameter4, Parameter5, Parameter6, Parameter7, Parameter8 });
                } catch (Exception e) {
                    LogService.Log.Error(string.Format(Properties.Resources.xxxException, "HotKeyMulitiParameterBehavior", e.GetMessage()), null);
                }
            }

            return true;

        }

      /// <summary>
      /// 单键热键处理
      /// </summary>
      /// <param name="e"></param>
        protected virtual void SingleKeyTrigger(KeyEventArgs e) {
            // The compared name comes from SystemKey when the key arrives as Key.System and from
            // ImeProcessedKey for IME input; e.g. F10 arrives as Key.System and is compared as
            // "F10".
            string key = e.Key.ToString();
            if (e.Key == System.Windows.Input.Key.System) {
                key = e.SystemKey.ToString();
            }
            if (e.Key == System.Windows.Input.Key.ImeProcessed) {
                key = e.ImeProcessedKey.ToString();
            }
            bool findStatus = false;
            foreach (var item in keyList) {
                Key itemKey;
                // An entry matches by exact, case-sensitive text, or by parsing it to Key and
                // comparing Key.ToString(), so two enum names for the same value compare equal.
                // Entries with '+' match neither way.
                if (item.Trim().Equals(key) || (Enum.TryParse(item.Trim(), out itemKey) && itemKey.ToString().Equals(key))) {
                    findStatus = true;
                    break;
                }
            }
            if (!findStatus) {
                return;
            }
            e.Handled = OnTrigger(AssociatedObject);
        }
        /// <summary>
        /// Accepts an entry when it parses whole as a Key, or when every '+'-separated part parses
        /// as a Key or a ModifierKeys name; Enum.TryParse is called without ignoreCase, so case
        /// counts. Rejected entries are dropped without a log. E.g. "F5, Control+S, Ctrl+S" adds
        /// "F5" and "Control+S", since "Ctrl" names neither enum.
        /// </summary>
        protected virtual void KeyParsing(string keys) {
            if (string.IsNullOrWhiteSpace(keys)) {
                LogService.Log.Error(string.Format(Properties.Resources.HotKeyMulitiParameterBehavior_NullKey, "HotKeyMulitiParameterBehavior"), null);
                return;
            }
            string[] hotKeys = keys.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string hotKey in hotKeys) {
                Key singleKey;
                ModifierKeys singleMKey;
                // Computed for every entry but used only when the whole entry is not a single Key.
                string[] keyAndMKeyArray = hotKey.Split(new string[] { "+" }, StringSplitOptions.RemoveEmptyEntries);
                if (Enum.TryParse(hotKey.Trim(), out singleKey)) {
                    keyList.Add(hotKey.Trim());
                } else if (keyAndMKeyArray.Length != 0) {
                    bool isContainKey = true;
                    foreach (var item in keyAndMKeyArray) {
                        if (!Enum.TryParse(item.Trim(), out singleKey) && !Enum.TryParse(item.Trim(), out singleMKey)) {
                            isContainKey = false;
                            break;
                        }
                    }
                    if (isContainKey) {
                        keyList.Add(hotKey.Trim());
                    }
                }
            }
        }

        
    }
}
