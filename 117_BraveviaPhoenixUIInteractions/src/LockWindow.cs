/*
 * A borderless, transparent window that closes itself when the user presses one of the key groups
 * listed in Key, or once Interval milliseconds have passed on the application's shared MajorTimer.
 * OnInitialized parses Key into keyList through the overridable KeyParsing. Loaded then hooks the
 * timer tick and PreviewKeyDown, and Closed unhooks both. Each key press is rebuilt as an
 * upper-case "MODIFIER+KEY" string and compared, as a set of parts, against every stored group.
 */
using System.Windows;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using System.Linq;
using System;
using System.Text;
using System.Windows.Input;
using System.Collections.Generic;
using Bravevia.Phoenix.UI.Interactions.Properties;

namespace Bravevia.Phoenix.UI.Interactions
{
    public class LockWindow : Window
    {
        #region Fields

        /// <summary>
        /// Parsed only in OnInitialized, so it has to be set before the window initializes, as from
        /// XAML, to produce unlock keys.
        /// </summary>
        public static readonly DependencyProperty KeyProperty = DependencyProperty.Register("Key", typeof(string), typeof(LockWindow),
              new PropertyMetadata(null));

        /// <summary>
        /// Milliseconds; there is no default metadata, so it starts as null and auto release stays
        /// off.
        /// </summary>
        public static readonly DependencyProperty IntervalProperty =
                DependencyProperty.Register("Interval", typeof(int?), typeof(LockWindow), null);

        #endregion

        #region Fields

        /// <summary>
        /// Counts MajorTimer ticks since registration and is never reset, so elapsed time is
        /// measured from the first tick received.
        /// </summary>
        private double tickIndex = 0;

        /// <summary>
        /// Accepted groups as trimmed text, e.g. "Control+A"; key presses are compared against
        /// these case-insensitively.
        /// </summary>
        protected List<string> keyList = new List<string>(1);
        #endregion

        #region Public Properties

        /// <summary>
        /// 用户自定义窗口解除锁定的按键组合，
        /// 格式："Ctrl+A,Ctrl,A"，使用英文半角逗号“,”实现组合键的或关系，使用英文半角加号“+”实现组合键的与关系。  
        /// 完整的Key列表参照：  
        /// 1.http://msdn.microsoft.com/zh-cn/library/system.windows.input.modifierkeys.aspx 
        /// 2.http://msdn.microsoft.com/zh-cn/library/system.windows.input.key.aspx
        /// </summary>
        public string Key
        {
            get { return (string)GetValue(KeyProperty); }
            set { SetValue(KeyProperty, value); }
        }

        /// <summary>
        /// 窗口自动释放时间，如果为null，或小于等于0，则窗口不会自动释放。大于0，开始计时，时间到，窗口自动释放，单位为毫秒。
        /// </summary>
        public int? Interval
        {
            get { return (int?)GetValue(IntervalProperty); }
            set { SetValue(IntervalProperty, value); }
        }
        #endregion

        #region  Ctors
        public LockWindow()
        {
            this.WindowStyle = WindowStyle.None;
            //背景意透明的可以解决窗口缓存时绝大部分绘制问题。
            this.AllowsTransparency = true;
        } 
        #endregion

        #region Protected Methods
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            if (Key != null)
            {
                KeyParsing(Key);

                // Key was set but KeyParsing rejected every group, so no key handler will be
                // registered; the content becomes a hint to close with Alt+F4.
                if (keyList.Count <= 0)
                {
                    Log.Warning(string.Format(Interactions.Properties.Resources.xxIsInvailed, Key));
                    this.Content = string.Format(Interactions.Properties.Resources.PleaseCloseKey, "Alt+F4");
                }
            }

            // Handlers are registered on Loaded, after parsing, so keyList is complete before the
            // first key press is checked.
            Loaded += LockWindow_Loaded;
        }
        #endregion

        #region Event Handlers

        private void LockWindow_Closed(object sender, EventArgs e)
        {
            // MajorTimer belongs to the application and outlives this window, so the tick handler
            // must be removed here or it would keep running for this window after close.
            Runtime.Instance.Application.MajorTimer.Tick -= DispatcherTimer_Tick;
            this.PreviewKeyDown -= LockWindow_PreviewKeyDown;
        }

        private void LockWindow_Loaded(object sender, RoutedEventArgs e)
        {
            #region 自动释放锁定

            // Lifted comparisons with a null Interval are false, so null skips both branches
            // without a warning. A non-positive Interval only turns off auto release; the unlock
            // keys are still registered below.
            if (Interval <= 0)
            {
                Log.Warning(string.Format(Interactions.Properties.Resources.xxxxIsInvaild, Interval));
            }

            //注册计时器
            if (Interval > 0)
            {
                // Removing before adding keeps a single subscription even when Loaded fires more
                // than once.
                Runtime.Instance.Application.MajorTimer.Tick -= DispatcherTimer_Tick;
                Runtime.Instance.Application.MajorTimer.Tick += DispatcherTimer_Tick;

                // Closed is hooked only when the timer is, so the cleanup handler runs only in
                // that case.
                this.Closed += LockWindow_Closed;
            }
            #endregion

            #region 解锁按键

            if (Key != null)
            {
                if (keyList.Count > 0)
                {
                    this.PreviewKeyDown -= LockWindow_PreviewKeyDown;
                    //注册解除按键事件
                    this.PreviewKeyDown += LockWindow_PreviewKeyDown;
                }
            }
            #endregion
        }

        private void LockWindow_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Presses without a modifier are checked too, so a single-key group can close the window.
            StringBuilder unlockStr = new StringBuilder();

            // Modifiers are prefixed in a fixed order under the names ALT, CONTROL, SHIFT and
            // WINDOWS; group parts must use these enum names to match, e.g. Ctrl+A produces
            // "CONTROL+A".
            if ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt)
                unlockStr.Append(@"ALT+");

            if ((e.KeyboardDevice.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                unlockStr.Append(@"CONTROL+");

            if ((e.KeyboardDevice.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
                unlockStr.Append(@"SHIFT+");

            if ((e.KeyboardDevice.Modifiers & ModifierKeys.Windows) == ModifierKeys.Windows)
                unlockStr.Append(@"WINDOWS+");

            // With Alt held, WPF reports Key.System and puts the real key in SystemKey; during IME
            // input the real key is in ImeProcessedKey. Pressing a modifier alone also adds that
            // key, e.g. Ctrl alone gives "CONTROL+LEFTCTRL".
            if (e.Key == System.Windows.Input.Key.System || e.Key == e.ImeProcessedKey || e.Key == System.Windows.Input.Key.None)
                unlockStr.Append(e.SystemKey.ToString().ToUpper());
            else if (e.Key == System.Windows.Input.Key.ImeProcessed)
                unlockStr.Append(e.ImeProcessedKey.ToString().ToUpper());
            else
                unlockStr.Append(e.Key.ToString().ToUpper());

            string[] inputKeys = unlockStr.ToString().Split(new string[] { "+" }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var strKeys in keyList)
            {
                if (!string.IsNullOrEmpty(strKeys))
                {
                    string[] strSplitKes = strKeys.Split(new string[] { "+" }, StringSplitOptions.RemoveEmptyEntries);

                    // Equal part counts, plus every group part being present in the input, mean
                    // the same set of keys, so order is ignored: "A+Control" matches Ctrl+A.
                    if (inputKeys.Length == strSplitKes.Length)
                    {
                        var isntContains = false;
                        foreach (var singleKey in strSplitKes)
                        {
                            if (!inputKeys.Contains(singleKey.Trim().ToUpper()))
                            {
                                isntContains = true;
                                break;
                            }
                        }

                        if (isntContains == false)
                        {
                            this.Close();

                            // Marking the press handled keeps it from reaching further handlers on
                            // the route.
                            e.Handled = true;
                            return;
                        }
                    }
                }
            }
        }
        #endregion

        #region Key Parsing

        /// <summary>
        /// Keeps a comma-separated group when the whole group is a Key name, or when every '+' part
        /// is a Key or ModifierKeys name; any other group is dropped without a log entry.
        /// Enum.TryParse is case-sensitive here, so "Control+A" is kept but "control+a" is not.
        /// </summary>
        protected virtual void KeyParsing(string keys)
        {
            foreach (string strGroup in keys.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
            {
                Key outKey;
                ModifierKeys outModifierKeys;

                string[] strSplitKes = strGroup.Split(new string[] { "+" }, StringSplitOptions.RemoveEmptyEntries);

                if (Enum.TryParse<Key>(strGroup.Trim(), out outKey))
                {
                    keyList.Add(strGroup.Trim());
                }
                else
                {
                    // A group made only of '+' splits into nothing and is skipped.
                    if (strSplitKes.Length > 0)
                    {
                        bool isValidateKey = true;
                        foreach (string keySingle in strSplitKes)
                        {
                            if (!Enum.TryParse<Key>(keySingle.Trim(), out outKey) && !Enum.TryParse<ModifierKeys>(keySingle.Trim(), out outModifierKeys))
                            {
                                isValidateKey = false;
                                break;
                            }
                        }

                        if (isValidateKey)
                        {
                            keyList.Add(strGroup.Trim());
                        }
                    }
                }
            }
        }
        #endregion

        #region Dispatcher Time Handler

        private void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            uint timerInterval = Runtime.Instance.Application.MajorTimer.Interval;
            tickIndex++;
            // Both are milliseconds. Example: 20 ticks at a MajorTimer.Interval of 500 give 10000,
            // which closes the window once Interval is 10000 or less.
            double dInterval = tickIndex * timerInterval;
            // Interval is re-read on each tick, so changing it while the window is open moves the
            // deadline.
            if (dInterval >= Interval)
            {
                // The close is queued on the window's dispatcher at Send priority instead of
                // running inside the tick handler.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.Close();

                }), System.Windows.Threading.DispatcherPriority.Send);
            }

        }
        #endregion
    }
}
