/*
 * A grid that shows a 15-unit NavigateBar row above Count function-key buttons named F1 to
 * F{Count}, and binds those buttons to menu entries defined in Lua. OnInitialized runs once to
 * build the rows and buttons and to wrap every global Lua table whose name starts with "Menu_" as
 * an FItem; until then SetMenu and SetPage do nothing. A page selects its menu by name through
 * XPage.Menu: SetPage finds that menu in the cache or in the Lua globals, and SetMenu gives each
 * button the item in the matching slot of the current page. GoBack and GoNext page through the
 * current FItem, and cached items are disposed after the owning window closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.UI.Interactions.Controls
{
    public class FMenu : Grid
    {
        public FMenu()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            // Design mode returns before this point, so bar stays null and no events are hooked
            // there.
            bar = new NavigateBar(this);
            this.IsSingleMenu = false;
            // The handler is subscribed here and again on Loaded; removing before adding in
            // FMenu_Loaded keeps a single subscription.
            UIFrames.PageVisibled += new EventHandler(UIFrames_PageVisibled);
            Loaded += FMenu_Loaded;
            Unloaded += FMenu_Unloaded;
        }

        private void FMenu_Unloaded(object sender, RoutedEventArgs e)
        {
            // Removing a freshly created delegate works because delegates with the same target and
            // method compare equal.
            UIFrames.PageVisibled -= new EventHandler(UIFrames_PageVisibled);
        }

        private void FMenu_Loaded(object sender, RoutedEventArgs e)
        {
            // Subscribes again after an Unloaded, so a menu that returns to the tree follows page
            // changes again.
            UIFrames.PageVisibled -= new EventHandler(UIFrames_PageVisibled);
            UIFrames.PageVisibled += new EventHandler(UIFrames_PageVisibled);
        }

        private NavigateBar bar;

        private bool initialized;

        private Window window;

        private Window ownerWindow;

        private Grid fgrid = new Grid();

        /// <summary>
        /// Buttons keyed by FName, F1 to F{Count}, which SetMenu matches against item slots.
        /// </summary>
        private Dictionary<string, FButton> buttons = new Dictionary<string, FButton>();

        /// <summary>
        /// FItems keyed by menu name: Lua global names from initialization and page Menu names from
        /// SetPage. A name whose Lua global was missing is cached as null.
        /// </summary>
        private Dictionary<string, FItem> menus = new Dictionary<string, FItem>();


        /// <summary>
        /// 在窗口关闭事件时，移除不必要的资源
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            //为了确保window资源已经全部释放
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // This runs at Background priority after the close; null entries left by missing
                // menus are skipped.
                foreach (var item in menus)
                {
                    item.Value?.Dispose();
                }
                if (window != null)
                {
                    window.Closed -= Window_Closed;
                    window = null;
                }
            }), DispatcherPriority.Background);
        }

        private void UIFrames_PageVisibled(object sender, EventArgs e)
        {
            // Ignored until initialization, and by single menus such as the one in FDialog, which
            // keep the page they were given.
            if (!initialized)
            {
                return;
            }
            if (this.IsSingleMenu) return;
            XPage page = sender as XPage;
            page.ThrowIfNull();
            // Pages with a null Menu leave the current buttons untouched, while an empty Menu
            // clears them through SetPage.
            if (page.Menu != null)
            {
                this.SetPage(page);
            }

        }

        protected override void OnInitialized(EventArgs e)
        {
            if (initialized)
            {
                return;
            }
            // A negative Count stops initialization without setting initialized, so the menu stays
            // inert.
            if (Count < 0)
            {
                return;
            }
            base.OnInitialized(e);
            if (UIFrames.IsInDesignerMode)
            {
                return;
            }


            // Row 0 holds the navigation bar and row 1 the button grid, with one equal-width
            // column per button.
            RowDefinitions.Add(new RowDefinition() { Height = new GridLength(15) });
            RowDefinitions.Add(new RowDefinition());
            SetRow(bar, 0);
            SetRow(fgrid, 1);
            Children.Add(bar);
            Children.Add(fgrid);


            fgrid.ColumnDefinitions.Clear();
            fgrid.Children.Clear();
            buttons.Clear();

            for (int i = 0; i < Count; i++)
            {
                fgrid.ColumnDefinitions.Add(new ColumnDefinition());
            }
            for (int i = 0; i < Count; i++)
            {
                string fname = "F" + (i + 1);
                FButton button = new FButton(this) { FName = fname };
                // Only the last button, for example F8 when Count is 8, gets a one-unit border.
                if (i == Count - 1)
                {
                    button.BorderThickness = new Thickness(1);
                }
                SetColumn(button, i);
                SetRow(button, 1);
                buttons.Add(fname, button);
                fgrid.Children.Add(button);
            }


            foreach (KeyValuePair<object, object> item in Scripts.Lua.GetTableItemsByPath("_G"))
            {
                // Only globals named Menu_* are wrapped, each with Count slots per page; a
                // repeated name replaces the earlier item.
                string key = item.Key.ToString();
                if (!key.StartsWith("Menu_"))
                {
                    //Lua垃圾回收
                    (item.Value as NLua.LuaBase)?.Dispose();
                    continue;
                }
                if (menus.ContainsKey(key))
                {
                    menus[key] = new FItem(Count, item.Value) { Menu = this };
                }
                else
                {
                    menus.Add(key, new FItem(Count, item.Value) { Menu = this });
                }
            }

            // The window is looked up at Loaded priority because the control is not yet in a
            // window during OnInitialized. Its Closed event triggers disposal of the cached items.
            Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() =>
            {
                window = Window.GetWindow(this);
                if (window != null)
                {
                    window.Closed -= Window_Closed;
                    window.Closed += Window_Closed;
                }
            }));
            // The flag is set last, so SetMenu, SetPage and page events act only on a fully built
            // menu.
            initialized = true;
        }



        /// <summary>
        /// 是否为单界面装饰
        /// </summary>
        public bool IsSingleMenu { get; set; }

        /// <summary>
        /// Gets or sets the count.
        /// </summary>
        /// <value>
        /// The count.
        /// </value>

        public static readonly DependencyProperty CountProperty =
          DependencyProperty.Register("Count", typeof(int), typeof(FMenu),
          new PropertyMetadata(0));

        /// <summary>
        /// Gets or sets the path.
        /// </summary>
        /// <value>
        /// The path.
        /// </value>
        public static readonly DependencyProperty PathProperty =
         DependencyProperty.Register("Path", typeof(string), typeof(FMenu),
         null);

        public int Count
        {
            get { return (int)GetValue(CountProperty); }
            set { SetValue(CountProperty, value); }
        }

        /// <summary>
        /// Gets or sets the path.
        /// </summary>
        /// <value>
        /// The path.
        /// </value>
        public string Path
        {
            get { return (string)GetValue(PathProperty); }
            set { SetValue(PathProperty, value); }
        }



        public XPage CurrentPage { get; private set; }

        public FItem CurrentFItem { get; private set; }

        public void SetMenu(FItem fitem)
        {
            if (!initialized)
            {
                return;
            }
            // A null item clears the current page and item, unbinds every button and empties the
            // navigation bar.
            if (fitem == null)
            {
                CurrentPage = null;
                CurrentFItem = null;
                foreach (KeyValuePair<string, FButton> button in buttons)
                {
                    button.Value.ScriptItem = null;
                }
                this.bar.FItem = null;
                return;
            }
            foreach (KeyValuePair<string, FButton> button in buttons)
            {
                // Each button takes the entry in its slot on the item's current page; for example,
                // with Count 8, button F2 on page 1 gets the child keyed F10. Buttons whose slot
                // is empty are left without a ScriptItem.
                if (fitem.CurrentItems.ContainsKey(button.Key))
                {
                    button.Value.ScriptItem = fitem.CurrentItems[button.Key];
                }
                else
                {
                    button.Value.ScriptItem = null;
                }
            }
            this.bar.FItem = fitem;
            CurrentFItem = fitem;
        }

        public void SetPage(XPage page)
        {
            if (!initialized)
            {
                return;
            }
            // Lookup order: an empty name means no menu, then the cache is checked, then a Lua
            // global of that name.
            if (string.IsNullOrEmpty(page.Menu))
            {
                SetPage(page, null);
            }
            else if (menus.ContainsKey(page.Menu))
            {
                SetPage(page, menus[page.Menu]);
            }

            else
            {
                object luaMenu = Scripts.Lua[page.Menu];

                if (luaMenu == null)
                {
                    // The two-argument SetPage caches the missing name as null, so this warning is
                    // logged only the first time the name is requested.
                    SetPage(page, null);
                    LogService.Log.Warning(string.Format("FMenu.SetPage {0}({1}).", Properties.Resources.MenuNotFound, page.Menu), null);
                    return;
                }
                // New FItems are sized to Count so their pages match the buttons.
                FItem fitem = new FItem(Count, luaMenu) { Menu = this };
                menus.Add(page.Menu, fitem);
                SetPage(page, fitem);
            }




        }

        public void SetPage(XPage page, FItem fitem)
        {
            if (!initialized)
            {
                return;
            }
            // CurrentPage is set even when fitem is null, so FButton can still focus the page.
            this.CurrentPage = page;
            SetMenu(fitem);
            // Caches fitem under the page's menu name, replacing any earlier entry.
            if (page != null && !string.IsNullOrEmpty(page.Menu))
            {
                string key = page.Menu;
                if (menus.ContainsKey(key))
                {
                    menus[key] = fitem;
                }
                else
                {
                    menus.Add(key, fitem);
                }
            }
        }



        /// <summary>
        /// 后退
        /// </summary>
        public bool GoBack
        {
            set
            {
                // Only assigning true has an effect; the property works as a trigger.
                if (!value)
                {
                    return;
                }
                if (bar == null)
                {
                    return;
                }
                FItem fitem = bar.FItem;
                if (fitem == null)
                {
                    return;
                }
                // MoveToLeftItem returns this item on an earlier page, its owner, or null after
                // running BF; on null the buttons stay as they are.
                fitem = fitem.MoveToLeftItem();
                if (fitem == null)
                {
                    return;
                }
                SetMenu(fitem);
            }
        }

        /// <summary>
        /// 前进
        /// </summary>
        public bool GoNext
        {
            set
            {
                if (!value)
                {
                    return;
                }
                if (bar == null)
                {
                    return;
                }
                FItem fitem = bar.FItem;
                if (fitem == null)
                {
                    return;
                }
                // The result is null when the item is already on its last page or is not a tag.
                fitem = fitem.MoveToRightItem();
                if (fitem == null)
                {
                    return;
                }
                SetMenu(fitem);
            }
        }

        public Window OwnerWindow
        {
            get
            {
                // Walks up logical Parent links to the first Window and caches it. When none is
                // found the result stays null and the walk is repeated on the next read; FDialog
                // sets this property directly.
                if (ownerWindow == null)
                {
                    FrameworkElement e = this;
                    do
                    {
                        e = e.Parent as FrameworkElement;

                        if (e == null)
                        {
                            ownerWindow = null;
                            break;
                        }
                    } while (!(e is Window));
                    ownerWindow = e as Window;
                }
                return ownerWindow;
            }
            set { ownerWindow = value; }
        }
    }
}
