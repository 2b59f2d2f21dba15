/*
 * A toggle button that mirrors a boolean reached through Path by polling, and flips that boolean
 * when clicked. The accessor for Path is resolved in OnInitialized, or in the Path change callback
 * once the item is initialized. While loaded and visible, the item subscribes to the application's
 * MajorTimer and re-reads the value on each tick; Unloaded unsubscribes. A click writes the
 * negated current value through the accessor and leaves IsChecked to catch up on a later poll.
 */
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.Controls
{
    [Obsolete("已过时")]
    public class BitPortWrapPanelItem : ToggleButton
    {
        #region 依赖属性
        /// <summary>
        /// Registered under the name "Path", which is the name XAML and bindings use.
        /// </summary>
        public static readonly DependencyProperty LuaPathProperty =
            DependencyProperty.Register("Path",
                                        typeof(string),
                                        typeof(BitPortWrapPanelItem),
                                        new PropertyMetadata(null, PathPropertyChangedCallback));

        public string Path
        {
            get { return (string)GetValue(LuaPathProperty); }
            set { SetValue(LuaPathProperty, value); }
        }
        /// <summary>
        /// Before initialization the accessor is not resolved here, because OnInitialized does it.
        /// After initialization, each new non-null path replaces the accessor. If the lookup fails,
        /// the accessor is left null, and Update and OnClick then do nothing.
        /// </summary>
        private static void PathPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BitPortWrapPanelItem bpp = d as BitPortWrapPanelItem;
            if (!bpp.IsInitialized)
            {
                return;
            }
            if (e.NewValue == null)
            {
                return;
            }
            bpp.acessor = Framework.Phoenix.GetAccessor(e.NewValue.ToString());            //获取对象的访问器
            if (bpp.acessor == null)
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.PathIsNotExist", "{0} 寻址不到对象"), e.NewValue.ToString()));
                return;
            }
        }
        #endregion

        #region 内部字段

        private MemberAccessor acessor;

        #endregion

        /// <summary>
        /// In the designer no handlers are attached, so the item neither subscribes to the timer
        /// nor polls there.
        /// </summary>
        public BitPortWrapPanelItem()
        {
            if (DesignerProperties.GetIsInDesignMode(this))                       //画布中
            {
                return;
            }
            this.Loaded += BitPortWrapPanelItem_Loaded;
            this.IsVisibleChanged += BitPortWrapPanelItem_IsVisibleChanged;
            this.Unloaded += BitPortWrapPanelItem_Unloaded;
        }

        /// <summary>
        /// Stops a second subscription and initial read when both Loaded and IsVisibleChanged fire.
        /// Unloaded resets it, so a later load subscribes again.
        /// </summary>
        private bool isLoadedOnce = false;
        void BitPortWrapPanelItem_Unloaded(object sender, RoutedEventArgs e)
        {
            isLoadedOnce = false;
            Runtime.Instance.Application.MajorTimer.Tick -= DispatcherTimer_Tick;
        }

        void BitPortWrapPanelItem_Loaded(object sender, RoutedEventArgs e)
        {
            // An item loaded while hidden waits for IsVisibleChanged to start polling.
            if (!this.IsVisible || isLoadedOnce)
            {
                return;
            }
            DoLoad();
        }

        void BitPortWrapPanelItem_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!this.IsVisible || isLoadedOnce)
            {
                return;
            }
            DoLoad();
        }

        private void DoLoad()
        {
            isLoadedOnce = true;
            Update();
            // Remove-then-add keeps a single timer handler, even if DoLoad runs again after an
            // Unloaded/Loaded cycle.
            Runtime.Instance.Application.MajorTimer.Tick -= DispatcherTimer_Tick;
            Runtime.Instance.Application.MajorTimer.Tick += DispatcherTimer_Tick;
        }

        protected override void OnInitialized(System.EventArgs e)
        {
            try
            {
                base.OnInitialized(e);
                if (string.IsNullOrWhiteSpace(Path))
                {
                    return;
                }
                this.acessor = Framework.Phoenix.GetAccessor(Path);                              //获取Path对象的访问器
                if (this.acessor == null)
                {
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.PathIsNotExist", "{0} 寻址不到对象"), Path));
                }
            }
            catch (Exception ex)
            {
                Log.Warning(ex.Message);
            }
        }

        void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            Update();
        }

        private void Update()
        {
            try
            {
                if (this.acessor == null)
                {
                    return;
                }
                object value = null;
                if (!this.acessor.GetMemberValue(out value))
                {
                    return;
                }
                bool a = false;
                // Only values whose text parses as a boolean, such as "True" or "false", are
                // applied; a value such as 1 leaves IsChecked as it is. The equality check skips
                // needless assignments on each tick.
                if (bool.TryParse(value.ToString(), out a))
                {
                    if (this.IsChecked == a)
                    {
                        return;
                    }
                    this.IsChecked = a;
                }
            }
            catch (Exception e)
            {
                Log.Warning(e.Message);
                // After any exception the item stops polling until it is loaded again.
                Runtime.Instance.Application.MajorTimer.Tick -= DispatcherTimer_Tick;
            }
        }

        /// <summary>
        /// base.OnClick is not called, so the ToggleButton does not flip IsChecked itself. For
        /// example, a current value of true writes false, and the next Update shows the item
        /// unchecked.
        /// </summary>
        protected override void OnClick()
        {
            try
            {
                if (this.acessor == null)
                {
                    return;
                }
                object value = null;
                if (!this.acessor.GetMemberValue(out value))
                {
                    return;
                }
                bool a = false;
                if (bool.TryParse(value.ToString(), out a))
                {
                    this.acessor.SetMemberValue(!a);                                   //设置对象的值
                }
            }
            catch (Exception e)
            {
                Log.Warning(e.Message);
            }
        }
    }
    }
