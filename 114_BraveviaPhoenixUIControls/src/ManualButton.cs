/*
 * Moves one axis of a motion channel while the button is held down with the mouse or with its
 * configured keys. Index gives "channel,axis". OnInitialized finds the channel in
 * "Phoenix.G.Channels" along with its Jog and Increase components, then hooks focus and mouse
 * events and, once loaded, the window's key events. Start sets the axis's P or N flag on Jog or
 * Increase, depending on channel mode and Direction, and Stop clears the Jog flag. Buttons that
 * start are collected in a static list, and ExceptionalStop stops all of them when focus or mouse
 * capture moves elsewhere or Shift is pressed during a key hold.
 */
using System.Windows.Input;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Bravevia.Phoenix.Localization;
using System.Windows.Controls;
using System.Windows;
using System;
using Bravevia.Phoenix.UI.Interactions;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Threading;
using System.Linq;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 手动操作按钮，按下时轴点动或增量运行，松开时停止
    /// </summary>
    public class ManualButton : Button
    {
        /// <summary>
        /// Shared by all buttons: cleared by LostFocus and set when a button that has just started
        /// takes focus, so the deferred check in OnLostFocus can tell whether the hold moved to
        /// another button.
        /// </summary>
        private static bool isManual = false;
        /// <summary>
        /// Shared by all buttons: Start adds, a normal Stop removes one entry, and ExceptionalStop
        /// stops every listed button and empties the list.
        /// </summary>
        private static List<ManualButton> lostFocusList = new List<ManualButton>();

        #region public
        /// <summary>
        /// Defaults to KeyUp; only the keyboard path changes it, so a mouse hold leaves it at
        /// KeyUp.
        /// </summary>
        public static readonly DependencyProperty KeyStateProperty =
            DependencyProperty.Register("KeyState", typeof(KeyState), typeof(ManualButton), new PropertyMetadata(KeyState.KeyUp));

        /// <summary>
        /// 通道索引
        /// </summary>
        public string Index
        {
            get { return (string)GetValue(IndexProperty); }
            set { SetValue(IndexProperty, value); }
        }
        //绑定属性
        public static readonly DependencyProperty IndexProperty =
            DependencyProperty.Register("Index", typeof(string), typeof(ManualButton), new PropertyMetadata(null, OnIndexChangedCallback));

        /// <summary>
        /// 方向: P => 1 ; N => -1
        /// </summary>
        public int Direction
        {
            get { return (int)GetValue(DirectionProperty); }
            set { SetValue(DirectionProperty, value); }
        }
        /// <summary>
        /// Defaults to 1; Start and Stop act only on 1 or -1, and any other value moves nothing.
        /// </summary>
        public static readonly DependencyProperty DirectionProperty =
            DependencyProperty.Register("Direction", typeof(int), typeof(ManualButton), new PropertyMetadata(1));

        public KeyState KeyState
        {
            get
            {
                return (KeyState)this.GetValue(KeyStateProperty);
            }
            private set
            {
                this.SetValue(KeyStateProperty, value);
            }
        }

        /// <summary>
        /// 和按钮绑定的键盘按键;多个键盘组合,用逗号分隔即可;可以直接输入或者关联enums.keys中的内容;
        /// </summary>
        public string Key
        {
            get { return (string)GetValue(KeyProperty);}
            set { SetValue(KeyProperty, value); }
        }

        /// <summary>
        /// Holds Key enum names produced by ToString, so they match the names taken from key
        /// events.
        /// </summary>
        private List<string> keyList = new List<string>(3);

        public static readonly DependencyProperty KeyProperty =
            DependencyProperty.Register("Key", typeof(string), typeof(ManualButton), new PropertyMetadata(null, KeyChangedCallback));

        #endregion

        #region protected

        /// <summary>
        /// 索引关联对象
        /// </summary>
        private static void OnIndexChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Index must be set before OnInitialized, since the channel is looked up only there; a
            // null Index throws here. "0,2" gives channel 0, axis 2. TryParse writes its out field
            // even on failure, so "0,x" leaves axisIndex 0, and "x,1" sets channelIndex 0 and
            // skips the axis.
            string[] arr = e.NewValue.ToString().Split(',');
            var manualButton = d as ManualButton;
            if (arr.Length != 2 || !int.TryParse(arr[0], out manualButton.channelIndex) || !int.TryParse(arr[1], out manualButton.axisIndex))
            {
                LogService.Log.Warning("请输入ManualButton正确的索引值");
                return;
            }
        }


        /// <summary>
        /// 按键关联对象
        /// </summary>
        private static void KeyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(d))
            {
                return;
            }
            if (e.NewValue == null)
            {
                return;
            }
            string newValue = e.NewValue.ToString();
            if (string.IsNullOrEmpty(newValue))
            {
                return;
            }
            var manualButton = d as ManualButton;
            // Entries are split on commas and trimmed, and Enum.TryParse matches them
            // case-sensitively, accepting member names or numbers; unknown entries are dropped
            // without a warning, and new keys are appended to those already in keyList.
            string[] strs = newValue.Split(new[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in strs)
            {
                System.Windows.Input.Key key;
                if (Enum.TryParse<System.Windows.Input.Key>(item.Trim(), out key))
                {
                    manualButton.keyList.Add(key.ToString());
                }
            }
        }
        #endregion

        #region private

        private Channel channel;
        private Jog jog;
        private Increase increase;

        private int channelIndex;
        private int axisIndex;

        private Window window;
        private bool isKeyDownState;

        private bool beStartFocus;
        private bool isMouseDown;
        #endregion

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // The designer gets a plain button with no channel lookup.
            if (UIFrames.IsInDesignerMode)
            {
                return;
            }
            var channels = Framework.Phoenix.GetObject("Phoenix.G.Channels") as Channels;
            if (channels == null)
            {
                LogService.Log.Warning("通道集合为空");
                return;
            }
            // The channel is found by the channelIndex parsed from Index.
            channel = channels[channelIndex];

            if (channel == null)
            {
                LogService.Log.Warning(string.Format("通道{0}不存在",channelIndex));
                return;
            }

            // Only the first Jog component of the channel is used; the Increase search below works
            // the same way.
            foreach (var item in channel.Components)
            {
                if (item is Jog)
                {
                    jog = item as Jog;
                    break;
                }
            }

            // Each missing piece returns before any handler is hooked, so the control then acts as
            // an ordinary button that moves nothing.
            if (jog == null)
            {
                LogService.Log.Warning(string.Format("通道{0}不存在Jog", channelIndex));
                return;
            }

            foreach (var item in channel.Components)
            {
                if (item is Increase)
                {
                    increase = item as Increase;
                    break;
                }
            }

            if (increase == null)
            {
                LogService.Log.Warning(string.Format("通道{0}不存在Increase", channelIndex));
                return;
            }

            this.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
            this.PreviewMouseLeftButtonUp += OnPreviewMouseLeftButtonUp;
            this.LostFocus += OnLostFocus;
            this.GotFocus += OnGotFocus;
            this.LostMouseCapture += OnLostMouseCapture;
            this.GotMouseCapture += OnGotMouseCapture;

            // The window lookup waits until Loaded priority because during OnInitialized the
            // button may not yet be inside a window.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() =>
            {
                window = Window.GetWindow(this);
                if (window != null)
                {
                    window.PreviewKeyDown += OnWindowPreviewKeyDown;
                    window.PreviewKeyUp += OnWindowPreviewKeyUp;
                    window.Deactivated += OnWindowDeactivated;
                    window.GotMouseCapture += OnWindowGotMouseCapture;
                    window.Closed += OnWindowClosed;
                }
            }));
        }


        /// <summary>
        /// Start sets beStartFocus before calling Focus, so focus gained through Start marks the
        /// hold as still in progress.
        /// </summary>
        void OnGotFocus(object sender, RoutedEventArgs e)
        {
            if (beStartFocus)
            {
                isManual = true;
            }
        }

        /// <summary>
        /// The stop is deferred so focus can settle first. If button A is held and button B starts,
        /// B's Start focuses B and sets isManual again, and nothing is stopped. Otherwise, every
        /// started button is stopped.
        /// </summary>
        void OnLostFocus(object sender, RoutedEventArgs e)
        {
            isManual = false;
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (!isManual)
                {
                    ExceptionalStop();
                }
            }));
        }

        /// <summary>
        /// Marking the button's own capture as handled keeps it from reaching the window's
        /// GotMouseCapture handler, which would stop every hold.
        /// </summary>
        void OnGotMouseCapture(object sender, MouseEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// If another element takes mouse capture during a mouse hold, the axis stops.
        /// </summary>
        void OnLostMouseCapture(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                this.Stop();
            }
        }

        /// <summary>
        /// 松开鼠标左键时，手动模式请求失去了
        /// </summary>
        private void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            isMouseDown = false;
            this.Stop();
        }

        /// <summary>
        /// 鼠标左键按下时，手动模式请求获取了
        /// </summary>
        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The preview stage starts motion before the Button's own click handling runs.
            isMouseDown = true;
            this.Start();
        }

        void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (!this.IsMouseOver)
            {
                this.Stop();
            }
        }

        #region OnWindow
        void OnWindowPreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Key-ups are handled only while this button holds a keyboard start.
            if (!isKeyDownState)
            {
                return;
            }

            // A hold that started is ended by its key-up even if the button has since been
            // disabled or hidden.
            // Jog keys are ignored while a menu is open or a menu item has focus, so menu keyboard
            // navigation cannot move an axis.
            var menuItem = Keyboard.FocusedElement as MenuItem;
            if (menuItem != null)
            {
                if (menuItem.Role == MenuItemRole.TopLevelHeader
                    && menuItem.IsSubmenuOpen)
                {
                    return;
                }
                if (menuItem.Role == MenuItemRole.SubmenuHeader
                    || menuItem.Role == MenuItemRole.SubmenuItem)
                {
                    return;
                }
            }

            // Alt combinations and F10 arrive as Key.System with the real key in SystemKey, and
            // keys consumed by an input method arrive in ImeProcessedKey; the real key's name is
            // what is compared with keyList.
            string activeKey = e.Key.ToString();
            if (e.Key == System.Windows.Input.Key.System)
            {
                activeKey = e.SystemKey.ToString();
            }
            if (e.Key == System.Windows.Input.Key.ImeProcessed)
            {
                activeKey = e.ImeProcessedKey.ToString();
            }

            if (!keyList.Contains(activeKey))
            {
                return;
            }
            // Handling the key-up keeps it from reaching the focused control once it has ended the
            // hold.
            this.isKeyDownState = false;
            this.KeyState = KeyState.KeyUp;
            this.Stop();
            e.Handled = true;
        }

        void OnWindowPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Repeated key-downs from a held key return here, so Start runs once per press; Shift
            // pressed during a hold stops every started button.
            if (this.isKeyDownState)
            {
                if (e.Key == System.Windows.Input.Key.LeftShift || e.Key == System.Windows.Input.Key.RightShift)
                {
                    ExceptionalStop();
                }
                return;
            }

            // Disabled or hidden buttons never start from the keyboard.
            if (!this.IsEnabled)
            {
                return;
            }

            if (!this.IsVisible)
            {
                return;
            }

            var menuItem = Keyboard.FocusedElement as MenuItem;
            if (menuItem != null)
            {
                if (menuItem.Role == MenuItemRole.TopLevelHeader
                    && menuItem.IsSubmenuOpen)
                {
                    return;
                }
                if (menuItem.Role == MenuItemRole.SubmenuHeader
                    || menuItem.Role == MenuItemRole.SubmenuItem)
                {
                    return;
                }
            }

            string activeKey = e.Key.ToString();
            if (e.Key == System.Windows.Input.Key.System)
            {
                activeKey = e.SystemKey.ToString();
            }
            if (e.Key == System.Windows.Input.Key.ImeProcessed)
            {
                activeKey = e.ImeProcessedKey.ToString();
            }
            if (!keyList.Contains(activeKey))
            {
                return;
            }

            // The state is set before Start, and the key is marked handled so the focused control
            // does not act on it.
            this.isKeyDownState = true;
            this.KeyState = KeyState.KeyDown;
            this.Start();
            e.Handled = true;
        }

        void OnWindowDeactivated(object sender, EventArgs e)
        {
            // A key released while the window is inactive never reaches this window, so
            // deactivation ends the keyboard hold here; a mouse hold is not affected.
            if (isKeyDownState)
            {
                this.isKeyDownState = false;
                this.KeyState = KeyState.KeyUp;
                this.Stop();
            }
        }

        void OnWindowGotMouseCapture(object sender, MouseEventArgs e)
        {
            // Any capture that reaches the window stops all holds; the button's own capture is
            // already handled and does not arrive here.
            ExceptionalStop();
        }

        void OnWindowClosed(object sender, EventArgs e)
        {
            // Unhooking runs at Background priority after the close has finished, and window is
            // cleared so it is not unhooked twice.
            this.Dispatcher.BeginInvoke(
                new Action(() =>
                {
                    if (window != null)
                    {
                        window.Closed -= OnWindowClosed;
                        window.GotMouseCapture -= OnWindowGotMouseCapture;
                        window.PreviewKeyDown -= OnWindowPreviewKeyDown;
                        window.Deactivated -= OnWindowDeactivated;
                        window.PreviewKeyUp -= OnWindowPreviewKeyUp;
                        window = null;
                    }
                }), DispatcherPriority.Background);
        }
        #endregion

        private static void ExceptionalStop()
        {
            // Each button is stopped with isException true so Stop does not remove it from the
            // list during this loop; the list is cleared once afterwards.
            foreach (var item in lostFocusList)
            {
                item.isKeyDownState = false;
                item.KeyState = KeyState.KeyUp;
                item.Stop(true);
            }
            lostFocusList.Clear();
        }

        /// <summary>
        /// 点动加工运行
        /// </summary>
        private void Start()
        {
            // The button is listed and focused before any check, so a start that is refused is
            // still stopped by ExceptionalStop or by the next Stop.
            LogService.Log.Inner(string.Format("Enter ManualButton by {0}",this.Content?.ToString()));
            beStartFocus = true;
            lostFocusList.Add(this);
            this.Focus();
            if (channel == null || jog == null || increase == null)
            {
                return;
            }

            string mode = channel.Mode;
            // An idle channel accepts only Jog, and any state otherwise needs Jog or Inc: "Inc"
            // while Idle stops at the first check, and "Auto" while running stops at the second.
            if (channel.State == ChannelState.Idle && mode !="Jog")
            {
                LogService.Log.Warning(Localizer.LS("UI.Controls.CannotDoOperate", "当前状态下无法执行该操作！"));
                return;
            }
            if (mode != "Jog" && mode != "Inc")
            {
                LogService.Log.Warning(Localizer.LS("UI.Controls.CantDoInThisMode", "当前模式下无法执行该操作！"));
                return;
            }
            if (mode == "Jog")
            {
                if (axisIndex < 0 || axisIndex >=channel.Axes.Length )
                {
                    LogService.Log.Warning(string.Format("Jog[{0}]不存在！", axisIndex));
                    return;
                }
                InnerJogs innerJog = jog[axisIndex];


                // Direction 1 sets P and -1 sets N; the flag stays set until Stop clears it.
                if (Direction == 1)
                {
                    innerJog.P = true;
                }
                if (Direction == -1)
                {
                    innerJog.N = true;
                }
            }
            // In Inc mode, the flag goes to the Increase component; Stop clears only Jog flags,
            // and only in Jog mode.
            if (mode == "Inc")
            {
                if (axisIndex < 0 || axisIndex >= channel.Axes.Length)
                {
                    LogService.Log.Warning(string.Format("Increase[{0}]不存在！", axisIndex));
                    return;
                }
                InnerIncreases innerIncrese = increase[axisIndex];
                if (Direction == 1)
                {
                    innerIncrese.P = true;
                }
                if (Direction == -1)
                {
                    innerIncrese.N = true;
                }
            }
        }

        /// <summary>
        /// 点动减速运行停止
        /// </summary>
        private void Stop(bool isException=false)
        {
            LogService.Log.Inner(string.Format("Leave ManualButton by {0}",this.Content?.ToString()) );
            // Both hold markers are reset first so later focus or capture events do not treat the
            // button as held.
            beStartFocus = false;
            isMouseDown = false;
            // ExceptionalStop passes true and clears the list itself once its loop ends.
            if (!isException)
            {
                lostFocusList.Remove(this);
            }
            if (channel == null || jog == null)
            {
                return;
            }
            if (channel.Mode != "Jog")
            {
                return;
            }

            InnerJogs innerJog = jog[axisIndex];

            if (axisIndex < 0 || axisIndex >= channel.Axes.Length)
            {
                LogService.Log.Warning(string.Format("Jog[{0}]不存在！", axisIndex));
                return;
            }

            // Clears the same direction flag that Start set, which stops the jog.
            if (Direction == 1)
            {
                innerJog.P = false;
            }
            if (Direction == -1)
            {
                innerJog.N = false;
            }
        }
    }
}
