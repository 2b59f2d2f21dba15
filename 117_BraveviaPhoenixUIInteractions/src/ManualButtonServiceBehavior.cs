/*
 * Turns a WPF element into a hold-to-run control: pressing the left mouse button on it, or
 * pressing one of its configured keys anywhere in its window, calls a named Lua start function,
 * and releasing calls a Lua stop function. Mouse and key events from the element and its window go
 * to OnStart and OnStop, which log, track whether a hold is active and pass three bound parameters
 * to the script. Handlers are hooked when the element loads, and the window ones are removed when
 * the window closes. A static list shared by every instance records started holds, so a lost
 * focus, a foreign mouse capture or Shift during a key hold can stop them all at once through
 * ExceptionalStop.
 */
namespace Bravevia.Phoenix.UI.Interactions {
    [System.Obsolete("已过时，请使用ManualButton控件")]
    public class ManualButtonServiceBehavior : System.Windows.Interactivity.Behavior<System.Windows.FrameworkElement> {

        public ManualButtonServiceBehavior() { }

        /// <summary>
        /// Shared by every instance. It is set by GotFocus on an element whose hold has started and
        /// cleared by any instance's LostFocus. The deferred check in LostFocus reads it to tell a
        /// focus move between held elements from focus leaving them all.
        /// </summary>
        private static bool isManual = false;
        /// <summary>
        /// Holds the instances whose OnStart has run and whose normal OnStop has not yet removed
        /// them; ExceptionalStop stops and empties the whole list.
        /// </summary>
        private static System.Collections.Generic.List<ManualButtonServiceBehavior> lostFocusList = new System.Collections.Generic.List<ManualButtonServiceBehavior>();

        public static readonly System.Windows.DependencyProperty KeyProperty =
            System.Windows.DependencyProperty.Register(nameof(Key), typeof(string), typeof(ManualButtonServiceBehavior),
            new System.Windows.PropertyMetadata(null, KeyChangedCallback));

        /// <summary>
        /// beStartFocus is true from OnStart to OnStop, so the focus OnStart requests counts as
        /// part of the hold; isMouseDown marks a hold begun by the left mouse button.
        /// </summary>
        private bool beStartFocus, isMouseDown;
        /// <summary>
        /// The window that holds the element; the key, capture and deactivation handlers hang on
        /// it, and it is cleared when the window closes.
        /// </summary>
        private System.Windows.Window window;
        /// <summary>
        /// True between a matching key-down and its key-up, so auto-repeated key-downs don't
        /// restart the hold.
        /// </summary>
        protected bool isKeyDownState;
        /// <summary>
        /// Whatever Scripts.GetLuaFunction returned for StartFunction and StopFunction, or null;
        /// handed to Scripts.Lua.CallFunction and disposed as NLua functions when the window
        /// closes.
        /// </summary>
        protected object startFunction, stopFunction;


        protected override void OnAttached() {
            if (UIFrames.IsInDesignerMode) {
                return;
            }
            base.OnAttached();
            // The full wiring waits for Loaded because the window can only be found once the
            // element is in a visual tree.
            base.AssociatedObject.Loaded += AssociatedObject_Loaded;
            // Posted at Loaded priority so Window.GetWindow runs once the element is placed;
            // removing before adding keeps a single Closed handler per behavior.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new System.Action(() => {
                window = System.Windows.Window.GetWindow(base.AssociatedObject);
                if (window != null) {
                    window.Closed -= Window_Closed;
                    window.Closed += Window_Closed;
                }
            }));
        }

        protected override void OnDetaching() {
            if (UIFrames.IsInDesignerMode) {
                return;
            }
            base.OnDetaching();
            // Only the Loaded hook is removed here.
            base.AssociatedObject.Loaded -= AssociatedObject_Loaded;
        }

        private void AssociatedObject_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            // If the posted lookup from OnAttached has not yet set the window, it is looked up
            // here.
            if (window == null) {
                window = System.Windows.Window.GetWindow(base.AssociatedObject);
            }
            if (window == null) {
                return;
            }
            // Loaded can fire again when the element is re-added to a tree; removing every handler
            // before adding it keeps each one registered once, so a single press can't start or
            // stop twice.
            window.GotMouseCapture -= Window_GotMouseCapture;
            window.PreviewKeyDown -= Window_PreviewKeyDown;
            window.Deactivated -= Window_Deactivated;
            window.PreviewKeyUp -= Window_PreviewKeyUp;
            base.AssociatedObject.LostFocus -= AssociatedObject_LostFocus;
            base.AssociatedObject.GotFocus -= AssociatedObject_GotFocus;
            base.AssociatedObject.PreviewMouseLeftButtonDown -= AssociatedObject_PreviewMouseLeftButtonDown;
            base.AssociatedObject.PreviewMouseLeftButtonUp -= AssociatedObject_PreviewMouseLeftButtonUp;
            base.AssociatedObject.LostMouseCapture -= AssociatedObject_LostMouseCapture;
            base.AssociatedObject.GotMouseCapture -= AssociatedObject_GotMouseCapture;
            window.GotMouseCapture += Window_GotMouseCapture;
            window.PreviewKeyDown += Window_PreviewKeyDown;
            window.Deactivated += Window_Deactivated;
            window.PreviewKeyUp += Window_PreviewKeyUp;
            base.AssociatedObject.PreviewMouseLeftButtonDown += AssociatedObject_PreviewMouseLeftButtonDown;
            base.AssociatedObject.PreviewMouseLeftButtonUp += AssociatedObject_PreviewMouseLeftButtonUp;
            base.AssociatedObject.LostMouseCapture += AssociatedObject_LostMouseCapture;
            base.AssociatedObject.GotMouseCapture += AssociatedObject_GotMouseCapture;
            base.AssociatedObject.GotFocus += AssociatedObject_GotFocus;
            base.AssociatedObject.LostFocus += AssociatedObject_LostFocus;
        }

        /// <summary>
        /// Filled only by KeyChangedCallback; while it is empty, no key starts a hold.
        /// </summary>
        protected System.Collections.Generic.List<string> keyList = new System.Collections.Generic.List<string>(3);

        public string Key {
            get => (string)GetValue(KeyProperty);
            set => SetValue(KeyProperty, value);
        }

        /// <summary>
        /// Key is a comma-separated list of Key enum names, matched case-sensitively. For example
        /// "F5, Space,foo" keeps "F5" and "Space" and drops "foo" and the empty entries. Matching
        /// later compares against Key.ToString(), so the parsed key's own name is stored.
        /// </summary>
        private static void KeyChangedCallback(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e) {
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(d)) {
                return;
            }
            if (e.NewValue == null) {
                return;
            }
            var key = e.NewValue.ToString();
            if (string.IsNullOrEmpty(key)) {
                return;
            }
            var me = d as ManualButtonServiceBehavior;
            var keyArr = key.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in keyArr) {
                if (System.Enum.TryParse(item.Trim(), out System.Windows.Input.Key iKey)) {
                    me.keyList.Add(iKey.ToString());
                }
            }
        }

        private void Window_Closed(object sender, System.EventArgs e) {
            // Deferred at Background priority so cleanup runs after the close is processed;
            // clearing window lets a later Loaded look it up again.
            Dispatcher.BeginInvoke(new System.Action(() => {
                (startFunction as NLua.LuaFunction)?.Dispose();
                (stopFunction as NLua.LuaFunction)?.Dispose();
                if (window != null) {
                    window.Closed -= Window_Closed;
                    window.GotMouseCapture -= Window_GotMouseCapture;
                    window.PreviewKeyDown -= Window_PreviewKeyDown;
                    window.Deactivated -= Window_Deactivated;
                    window.PreviewKeyUp -= Window_PreviewKeyUp;
                    window = null;
                }
            }), System.Windows.Threading.DispatcherPriority.Background);
        }

        private void AssociatedObject_GotMouseCapture(object sender, System.Windows.Input.MouseEventArgs e) {
            // Marking the element's own capture handled keeps it from bubbling to
            // Window_GotMouseCapture, so the capture a button takes when pressed doesn't abort its
            // own hold.
            e.Handled = true;
        }

        private void Window_GotMouseCapture(object sender, System.Windows.Input.MouseEventArgs e) {
            // Any other mouse capture that reaches the window, such as another control being
            // pressed, stops every started hold.
            ExceptionalStop();
        }

        private void AssociatedObject_LostMouseCapture(object sender, System.Windows.Input.MouseEventArgs e) {
            // Ends a mouse hold when capture is lost without a button-up; after a normal release
            // the button-up has already cleared isMouseDown, so OnStop isn't called a second time.
            if (isMouseDown) {
                OnStop();
            }
        }

        private void AssociatedObject_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            // Runs on every left button-up over the element, held or not, so the stop function is
            // called each time.
            isMouseDown = false;
            OnStop();
        }

        private void AssociatedObject_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            // The hold starts on the preview of the button-down, before the element's own click
            // handling.
            isMouseDown = true;
            OnStart();
        }

        private void AssociatedObject_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e) {
            if (!this.AssociatedObject.IsMouseOver) {
                OnStop();
            }
        }

        private void Window_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e) {
            // Key-ups arriving while this instance has no key hold are left untouched for other
            // handlers.
            if (!isKeyDownState) {
                return;
            }
            // A hold that started is ended by its key-up even if the button has since been
            // disabled or hidden.
            // While a menu is open or focus is inside a submenu, keys belong to menu navigation
            // and are ignored here.
            if (System.Windows.Input.Keyboard.FocusedElement is System.Windows.Controls.MenuItem menuItem) {
                if (menuItem.Role == System.Windows.Controls.MenuItemRole.TopLevelHeader && menuItem.IsSubmenuOpen) {
                    return;
                } else if (menuItem.Role == System.Windows.Controls.MenuItemRole.SubmenuHeader || menuItem.Role == System.Windows.Controls.MenuItemRole.SubmenuItem) {
                    return;
                }
            }
            // While a text box has focus, keys whose Key value falls in one of these three ranges
            // stay with the text box and never match; for example value 40 returns here while
            // value 70 goes on to matching.
            if (System.Windows.Input.FocusManager.GetFocusedElement(System.Windows.Window.GetWindow(base.AssociatedObject)) is System.Windows.Controls.Primitives.TextBoxBase) {
                var v = (int)e.Key;
                if (v >= 34 && v <= 69 || v >= 74 && v <= 89 || v >= 140 && v <= 154) {
                    return;
                }
            }
            string key = e.Key.ToString();
            // With Alt involved WPF reports Key.System and puts the real key in SystemKey; keys
            // taken by an IME report ImeProcessed with the real key in ImeProcessedKey, so the
            // real key's name is what gets matched.
            if (e.Key == System.Windows.Input.Key.System) {
                key = e.SystemKey.ToString();
            }
            if (e.Key == System.Windows.Input.Key.ImeProcessed) {
                key = e.ImeProcessedKey.ToString();
            }
            if (!keyList.Contains(key)) {
                return;
            }
            // Uid carries "KeyUp" or "KeyDown" as the hold state on the element itself; marking
            // the event handled keeps the key-up from reaching handlers that skip handled events.
            isKeyDownState = false;
            base.AssociatedObject.Uid = "KeyUp";
            OnStop();
            e.Handled = true;
        }

        private void Window_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e) {
            // Key-downs during a held key, including auto-repeat, never restart it; Shift in this
            // state aborts every started hold.
            if (isKeyDownState) {
                if (e.Key == System.Windows.Input.Key.LeftShift || e.Key == System.Windows.Input.Key.RightShift) {
                    ExceptionalStop();
                }
                return;
            }
            // Only an enabled, visible element can start a key hold.
            if (!base.AssociatedObject.IsEnabled) {
                return;
            }
            if (!base.AssociatedObject.IsVisible) {
                return;
            }
            // Same menu and text-box filters as on key-up, so a key ignored on press is also
            // ignored on release.
            if (System.Windows.Input.Keyboard.FocusedElement is System.Windows.Controls.MenuItem menuItem) {
                if (menuItem.Role == System.Windows.Controls.MenuItemRole.TopLevelHeader && menuItem.IsSubmenuOpen) {
                    return;
                } else if (menuItem.Role == System.Windows.Controls.MenuItemRole.SubmenuHeader || menuItem.Role == System.Windows.Controls.MenuItemRole.SubmenuItem) {
                    return;
                }
            }
            if (System.Windows.Input.FocusManager.GetFocusedElement(System.Windows.Window.GetWindow(base.AssociatedObject)) is System.Windows.Controls.Primitives.TextBoxBase) {
                var v = (int)e.Key;
                if (v >= 34 && v <= 69 || v >= 74 && v <= 89 || v >= 140 && v <= 154) {
                    return;
                }
            }
            string key = e.Key.ToString();
            if (e.Key == System.Windows.Input.Key.System) {
                key = e.SystemKey.ToString();
            }
            if (e.Key == System.Windows.Input.Key.ImeProcessed) {
                key = e.ImeProcessedKey.ToString();
            }
            if (!keyList.Contains(key)) {
                return;
            }
            // Set before OnStart so that auto-repeated key-downs hit the early return at the top.
            isKeyDownState = true;
            base.AssociatedObject.Uid = "KeyDown";
            OnStart();
            e.Handled = true;
        }

        /// <summary>
        /// Stops every instance in the shared list, including ones in other windows. OnStop(true)
        /// skips the per-item Remove, since removing from the list while it is enumerated would
        /// throw; the list is cleared once afterwards.
        /// </summary>
        private static void ExceptionalStop() {
            foreach (var item in lostFocusList) {
                item.isKeyDownState = false;
                item.AssociatedObject.Uid = "KeyUp";
                item.OnStop(true);
            }
            lostFocusList.Clear();
        }

        private void Window_Deactivated(object sender, System.EventArgs e) {
            // After deactivation the key-up or button-up may go to another window, so a hold of
            // this instance ends here, and the normal OnStop removes it from the shared list.
            if (isKeyDownState || isMouseDown) {
                isKeyDownState = false;
                isMouseDown = false;
                base.AssociatedObject.Uid = "KeyUp";
                OnStop();
            }
        }

        private void OnStart() {
            try {
                var tip = string.Empty;
                // The log text uses a ButtonBase's content; for other elements or null content the
                // text after "by" is empty.
                if (base.AssociatedObject is System.Windows.Controls.Primitives.ButtonBase bb) {
                    tip = bb.Content?.ToString();
                }
                Bravevia.Phoenix.LogService.Log.Inner("Enter ManualButtonServiceBehavior by " + tip);
                // Set before Focus so the GotFocus raised by that call marks isManual, and the
                // instance is listed so ExceptionalStop can reach this hold.
                beStartFocus = true;
                lostFocusList.Add(this);
                base.AssociatedObject.Focus();
                // The parameters are read at call time, so bound values are current. Any exception
                // from logging, focusing or the call is logged as a warning, and state set before
                // the failure stays set.
                Scripts.Lua.CallFunction(startFunction, new object[] { StartParameter0, StartParameter1, StartParameter2 });
            } catch (System.Exception e) {
                Bravevia.Phoenix.LogService.Log.Warning(string.Format(Properties.Resources.xxxException, nameof(ManualButtonServiceBehavior), e.Message));
            }
        }

        /// <summary>
        /// isException is true only from ExceptionalStop, which clears the shared list itself.
        /// </summary>
        protected virtual void OnStop(bool isException = false) {
            try {
                var tip = string.Empty;
                if (base.AssociatedObject is System.Windows.Controls.Primitives.ButtonBase bb) {
                    tip = bb.Content?.ToString();
                }
                Bravevia.Phoenix.LogService.Log.Inner("Leave ManualButtonServiceBehavior by " + tip);
                beStartFocus = false;
                isMouseDown = false;
                // The stop function runs for every stop, mouse or key, with the three stop
                // parameters.
                Scripts.Lua.CallFunction(stopFunction, new object[] { StopParameter0, StopParameter1, StopParameter2 });
                if (!isException) {
                    lostFocusList.Remove(this);
                }
            } catch (System.Exception e) {
                Bravevia.Phoenix.LogService.Log.Warning(string.Format(Properties.Resources.xxxException, nameof(ManualButtonServiceBehavior), e.Message));
            }
        }

        private void AssociatedObject_GotFocus(object sender, System.Windows.RoutedEventArgs e) {
            // Only focus gained while a hold is active marks isManual and so keeps the deferred
            // LostFocus check from aborting holds.
            if (beStartFocus) {
                isManual = true;
            }
        }

        private void AssociatedObject_LostFocus(object sender, System.Windows.RoutedEventArgs e) {
            // The check is posted so a GotFocus arriving right after this loss can set isManual
            // first; if none does, focus has left every held element and all holds are stopped.
            // E.g. OnStart on B focuses B: A's LostFocus clears isManual, B's GotFocus sets it,
            // and the posted check finds it true.
            isManual = false;
            base.AssociatedObject.Dispatcher.BeginInvoke(new System.Action(() => {
                if (!isManual) {
                    ExceptionalStop();
                }
            }), null);
        }

        public static readonly System.Windows.DependencyProperty StartFunctionProperty =
            System.Windows.DependencyProperty.Register(nameof(StartFunction), typeof(string), typeof(ManualButtonServiceBehavior),
            new System.Windows.PropertyMetadata(string.Empty, StartFunctionChangedCallback));

        public string StartFunction {
            get => (string)GetValue(StartFunctionProperty);
            set => SetValue(StartFunctionProperty, value);
        }

        /// <summary>
        /// Resolves the Lua function once, when the name changes. A null or empty name leaves the
        /// function resolved earlier in place, and a name that fails to resolve stores null and
        /// logs an error.
        /// </summary>
        private static void StartFunctionChangedCallback(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e) {
            if (UIFrames.IsInDesignerMode) {
                return;
            }
            if (e.NewValue == null) {
                return;
            }
            string str = e.NewValue.ToString();
            if (string.IsNullOrEmpty(str)) {
                return;
            }
            var me = d as ManualButtonServiceBehavior;
            try {
                me.startFunction = Scripts.GetLuaFunction(str);
            } catch {
                me.startFunction = null;
                Bravevia.Phoenix.LogService.Log.Error(string.Format(Bravevia.Phoenix.UI.Interactions.Properties.Resources.FunctionNotExist, str));
            }
        }

        public static readonly System.Windows.DependencyProperty StopFunctionProperty =
            System.Windows.DependencyProperty.Register(nameof(StopFunction), typeof(string), typeof(ManualButtonServiceBehavior),
            new System.Windows.UIPropertyMetadata(string.Empty, StopFunctionChangedCallback));

        public string StopFunction {
            get => (string)GetValue(StopFunctionProperty);
            set => SetValue(StopFunctionProperty, value);
        }

        /// <summary>
        /// Same resolution as for StartFunction, with the design-mode check made through both
        /// UIFrames and the element's designer property.
        /// </summary>
        private static void StopFunctionChangedCallback(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e) {
            if (UIFrames.IsInDesignerMode) {
                return;
            }
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(d)) {
                return;
            }
            if (e.NewValue == null) {
                return;
            }
            string str = e.NewValue.ToString();
            if (string.IsNullOrEmpty(str)) {
                return;
            }
            var me = d as ManualButtonServiceBehavior;
            try {
                me.stopFunction = Scripts.GetLuaFunction(str);
            } catch {
                me.stopFunction = null;
                Bravevia.Phoenix.LogService.Log.Error(string.Format(Bravevia.Phoenix.UI.Interactions.Properties.Resources.FunctionNotExist, str));
            }
        }

        /// <summary>
        /// StartParameter0 to StartParameter2 are passed in this order as the three arguments of
        /// the start function; each defaults to null.
        /// </summary>
        public static readonly System.Windows.DependencyProperty StartParameter0Property =
            System.Windows.DependencyProperty.Register(nameof(StartParameter0), typeof(object), typeof(ManualButtonServiceBehavior),
                new System.Windows.PropertyMetadata(null));

        public object StartParameter0 {
            get => GetValue(StartParameter0Property);
            set => SetValue(StartParameter0Property, value);
        }

        public static readonly System.Windows.DependencyProperty StartParameter1Property =
            System.Windows.DependencyProperty.Register(nameof(StartParameter1), typeof(object), typeof(ManualButtonServiceBehavior),
                new System.Windows.PropertyMetadata(null));

        public object StartParameter1 {
            get => GetValue(StartParameter1Property);
            set => SetValue(StartParameter1Property, value);
        }

        public static readonly System.Windows.DependencyProperty StartParameter2Property =
            System.Windows.DependencyProperty.Register(nameof(StartParameter2), typeof(object), typeof(ManualButtonServiceBehavior),
                new System.Windows.PropertyMetadata(null));

        public object StartParameter2 {
            get => GetValue(StartParameter2Property);
            set => SetValue(StartParameter2Property, value);
        }

        /// <summary>
        /// StopParameter0 to StopParameter2 are passed in this order to the stop function, read
        /// each time OnStop runs; each defaults to null.
        /// </summary>
        public static readonly System.Windows.DependencyProperty StopParameter0Property =
            System.Windows.DependencyProperty.Register(nameof(StopParameter0), typeof(object), typeof(ManualButtonServiceBehavior),
                new System.Windows.PropertyMetadata(null));

        public object StopParameter0 {
            get => GetValue(StopParameter0Property);
            set => SetValue(StopParameter0Property, value);
        }

        public static readonly System.Windows.DependencyProperty StopParameter1Property =
            System.Windows.DependencyProperty.Register(nameof(StopParameter1), typeof(object), typeof(ManualButtonServiceBehavior),
                new System.Windows.PropertyMetadata(null));

        public object StopParameter1 {
            get => GetValue(StopParameter1Property);
            set => SetValue(StopParameter1Property, value);
        }

        public static readonly System.Windows.DependencyProperty StopParameter2Property =
            System.Windows.DependencyProperty.Register(nameof(StopParameter2), typeof(object), typeof(ManualButtonServiceBehavior),
                new System.Windows.PropertyMetadata(null));

        public object StopParameter2 {
            get => GetValue(StopParameter2Property);
            set => SetValue(StopParameter2Property, value);
        }
    }
}
