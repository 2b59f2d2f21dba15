/*
 * A function-key button in an FMenu row. While loaded, it listens to PreviewKeyDown on its menu's
 * owner window, or on UIFrames.MainWindow when no owner window is found, and runs its click action
 * when the pressed key's name matches FName. A click either drills into a sub-menu, by handing a
 * tag FItem to FMenu.SetMenu, or runs the item's action through the base class. It then returns
 * keyboard focus to the menu's current page.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace Bravevia.Phoenix.UI.Interactions.Controls
{
    public class FButton : FButtonBase
    {
        public FButton(FMenu menu):base(true)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {return;}//如果是设计器模式，禁止构建

            // The button never takes tab stops or focus, so keys keep reaching the page;
            // ClickAction also hands focus back to it.
            this.IsTabStop = false;
            this.menu = menu;
            this.Focusable = false;
            // Hooking and unhooking follow Loaded and Unloaded, so a button that leaves the tree
            // stops reacting to keys.
            Loaded += new RoutedEventHandler(
                delegate(object o, RoutedEventArgs e) { SetEvent(); });
            Unloaded += new RoutedEventHandler(
               delegate(object o, RoutedEventArgs e) { ResetEvent(); });
        }

        FMenu menu;

        bool isEventSetted;

        public FMenu Menu { get { return menu; } }

        private void SetEvent()
        {
            // The isEventSetted flag makes repeated Loaded events do nothing; it stays false when
            // no window is found yet, so the next Loaded tries again.
            if (isEventSetted)
            {
                return;
            }
            var window = menu.OwnerWindow;
            if (window != null)
            {
                // Removing the handler before adding it keeps it from being attached twice to the
                // same window.
                window.PreviewKeyDown -= MainWindow_PreviewKeyDown;
                window.PreviewKeyDown += MainWindow_PreviewKeyDown;
                isEventSetted = true;
            }
            else if (UIFrames.MainWindow != null)
            {
                UIFrames.MainWindow.PreviewKeyDown -= MainWindow_PreviewKeyDown;
                UIFrames.MainWindow.PreviewKeyDown += MainWindow_PreviewKeyDown;
                isEventSetted = true;
            }


        }

        private void ResetEvent()
        {
            if (!isEventSetted)
            {
                return;
            }
            // The window is resolved again here, so this unhooks from whichever window OwnerWindow
            // or UIFrames.MainWindow yields now.
            var window = menu.OwnerWindow;
            if (window != null)
            {
                window.PreviewKeyDown -= MainWindow_PreviewKeyDown;
                isEventSetted = false;
            }
            else if (UIFrames.MainWindow != null)
            {
                UIFrames.MainWindow.PreviewKeyDown -= MainWindow_PreviewKeyDown;
                isEventSetted = false;
            }
        }

        private void MainWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Key names are compared case-insensitively; for example Key.F3 gives "F3", which
            // matches a button whose FName is "F3" or "f3".
            if (e.Key.ToString().Equals(FName, StringComparison.CurrentCultureIgnoreCase))
            {
                // A button that is not connected to a presentation source, or is disabled or
                // hidden, ignores its key.
                if (System.Windows.PresentationSource.FromDependencyObject(this) == null)
                {
                    return;
                }
                if (!IsEnabled)
                {
                    return;
                }
                if (!IsVisible)
                {
                    return;
                }
                ClickAction();
            }
        }

        /// <summary>
        /// 按钮功能建
        /// </summary>
        public string FName
        {
            get { return (string)GetValue(FNameProperty); }
            set { SetValue(FNameProperty, value); }
        }
        public static readonly DependencyProperty FNameProperty =
            DependencyProperty.Register("FName", typeof(string), typeof(FButton),
            new UIPropertyMetadata(null));

        protected override void ClickAction()
        {
            LogService.Log.Inner(string.Format("Trigger FButton({0}):Click", this.Content), null);
            if (ScriptItem != null)
            {
                // An FItem with child items is a tag, so clicking it shows its children on the
                // menu instead of running an action.
                if ((ScriptItem as FItem).IsTag)
                {
                    this.menu.SetMenu(ScriptItem as FItem);
                }
                else
                {
                    base.ClickAction();
                }
            }
            if (FPage != null)
            {
                // Focus is posted through the dispatcher so it lands after the click processing
                // finishes.
                this.Dispatcher.BeginInvoke(new Action(() => { FPage.Focus(); }));
            }

        }

        public XPage FPage { get { return menu.CurrentPage; } }
    }
}
