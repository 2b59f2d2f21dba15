/*
 * A popup that follows its owning window and moves its native window in or out of the topmost band
 * as that window gains or loses activation. On load it finds the owning window and subscribes to
 * its move, activation and deactivation events, plus its own layout updates; on unload it removes
 * the activation handlers. A window move nudges HorizontalOffset, and each layout pass of an open
 * popup calls Popup's non-public UpdatePosition through reflection, so the popup is repositioned.
 * Activation makes the popup's native window topmost, while deactivation and opening take it out
 * of the topmost band.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;

namespace ModEditor.AddIn
{
    /// <summary>
    /// <see cref="Popup"/>帮助类。始终显示在<see cref="DataGrid"/>之上，<see cref="DataGrid"/>获得激活时，始终显示，正常显示。
    /// </summary>
    public class CommonPopup : Popup
    {
        /// <summary>
        /// Window found at load time. When the popup is not inside a window it stays null: no
        /// window handlers are attached and unload has nothing to remove.
        /// </summary>
        private Window parentWindow = null;
        
        public CommonPopup()
        {
            this.Loaded += this.OnPopupLoaded;
            this.Unloaded += this.OnPopupUnloaded;           
        }

        private void OnPopupLoaded(object sender, RoutedEventArgs e)
        {            
            this.parentWindow = Window.GetWindow(this);
            if (null == this.parentWindow)
            {
                return;
            }            

            // Setting a different offset and then the original one makes the popup recompute its
            // placement against the moved window; setting the same value alone would not raise a
            // property change.
            this.parentWindow.LocationChanged += (_1, _2) =>
            {
                var h = this.HorizontalOffset;
                this.HorizontalOffset = h + 1;
                this.HorizontalOffset = h;
            };
            
            // Removing the handler before adding it keeps a repeated Loaded event from attaching
            // it twice.
            this.LayoutUpdated -= this.Popup_LayoutUpdated;
            this.LayoutUpdated += this.Popup_LayoutUpdated;            

            this.parentWindow.Activated += this.OnParentWindowActivated;
            this.parentWindow.Deactivated += this.OnParentWindowDeactivated;        
        }

        private void Popup_LayoutUpdated(object sender, EventArgs e)
        {
            try
            {
                if (!this.IsOpen)
                    return;
                // UpdatePosition is not public, so it is found through reflection. If the lookup
                // returns null, Invoke throws, the empty catch swallows the exception, and the
                // popup stays where it was.
                var mi = typeof(Popup).GetMethod("UpdatePosition", BindingFlags.NonPublic | BindingFlags.Instance);
                mi.Invoke(this, null);
            }
            catch { }
        }

        private void OnPopupUnloaded(object sender, RoutedEventArgs e)
        {            
            if (null == this.parentWindow)
            {
                return;
            }
            
            this.parentWindow.Activated -= this.OnParentWindowActivated;
            this.parentWindow.Deactivated -= this.OnParentWindowDeactivated;            
        }

        /// <summary>
        /// 设置弹出子项（<see cref="ComboBox.ItemsSource" />）的显示状态.
        /// </summary>        
        private void OnParentWindowActivated(object sender, EventArgs e)
        {                        
            this.SetTopmostState(true);
        }

        /// <summary>
        /// 设置弹出子项（<see cref="ComboBox.ItemsSource" />）的显示状态.
        /// </summary>        
        private void OnParentWindowDeactivated(object sender, EventArgs e)
        {
            this.SetTopmostState(false);
        }

        protected override void OnOpened(EventArgs e)
        {
            // A newly opened popup starts outside the topmost band and becomes topmost only on the
            // next activation of the window.
            this.SetTopmostState(false);

            base.OnOpened(e);
        }

        /// <summary>
        /// Acts on the native window that hosts the popup's child. It returns without change when
        /// there is no child, no HwndSource, or the window rectangle cannot be read. The current
        /// screen position comes from GetWindowRect, and the size comes from Width and Height cast
        /// to int.
        /// </summary>
        private void SetTopmostState(bool isTop)
        {
            if (null == this.Child)
            {
                return;
            }

            var hwnd = PresentationSource.FromVisual(this.Child) as HwndSource;
            if (null == hwnd)
            {
                return;
            }

            var h = hwnd.Handle;
            if (!NativeMethods.GetWindowRect(h, out var rect))
            {
                return;
            }

            if (isTop)
            {
                NativeMethods.SetWindowPos(h, NativeMethods.HWND_TOPMOST, rect.Left, rect.Top, (int)this.Width, (int)this.Height, NativeMethods.TOPMOST_FLAGS);
            }
            else
            {
                // The sequence sends the window to the bottom, then to the top, then clears the
                // topmost flag. This drops it out of the topmost band while leaving it above the
                // ordinary windows.
                NativeMethods.SetWindowPos(h, NativeMethods.HWND_BOTTOM, rect.Left, rect.Top, (int)this.Width, (int)this.Height, NativeMethods.TOPMOST_FLAGS);
                NativeMethods.SetWindowPos(h, NativeMethods.HWND_TOP, rect.Left, rect.Top, (int)this.Width, (int)this.Height, NativeMethods.TOPMOST_FLAGS);
                NativeMethods.SetWindowPos(h, NativeMethods.HWND_NOTOPMOST, rect.Left, rect.Top, (int)this.Width, (int)this.Height, NativeMethods.TOPMOST_FLAGS);
            }            
        }
    }
}
