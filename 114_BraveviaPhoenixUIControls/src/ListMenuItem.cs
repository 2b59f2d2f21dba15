namespace Bravevia.Phoenix.UI.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    using LuaNet;

    using Bravevia.Phoenix.LogService;
    using UIInteraction = Bravevia.Phoenix.UI.Interactions;

    /// <summary>
    /// 拓展自MenuItem 可以动态加载菜单项
    /// </summary>
    public class ListMenuItem : MenuItem
    {
        /// <summary>
        /// ClickToLuaFunction Default Value
        /// </summary>
        public static readonly DependencyProperty ClickToLuaFunctionProperty =
         DependencyProperty.Register("ClickToLuaFunction", typeof(string), typeof(ListMenuItem),
         new UIPropertyMetadata(string.Empty));
        private Window window;
        private bool isLoadonce;

        /// <summary>
        /// Init
        /// </summary>
        public ListMenuItem()
        {
            this.Click += new RoutedEventHandler(this.ListMenuItem_Click);
            this.Loaded += new RoutedEventHandler(this.ListMenuItem_Loaded);
        }

        /// <summary>
        /// ClickToLuaFunction
        /// </summary>
        public string ClickToLuaFunction
        {
            get { return (string)this.GetValue(ListMenuItem.ClickToLuaFunctionProperty); }
            set { this.SetValue(ListMenuItem.ClickToLuaFunctionProperty, value); }
        }

        /// <summary>
        /// LuaFunction
        /// </summary>
        private object Function { get; set; }

        /// <summary>
        /// Frame loaded event, regist close event
        /// </summary>
        /// <param name="sender">listmenuItem</param>
        /// <param name="e">framework event</param>
        private void ListMenuItem_Loaded(object sender, RoutedEventArgs e)
        {
            // The Lua function is resolved on the first Loaded only, so a later change to
            // ClickToLuaFunction is not picked up.
            if (!this.isLoadonce)
            {
                this.InitializeData();
                this.isLoadonce = true;
            }

            // Once a window is known, later Loaded events skip the lookup.
            if (this.window != null)
            {
                return;
            }

            // The window lookup is queued on the dispatcher at Loaded priority. Until it runs,
            // window stays null, so another Loaded in between queues a second lookup.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() => 
            {
                this.window = Window.GetWindow(this);

                // 订阅Frame closed事件 
                if (this.window != null)
                {
                    // Removing before adding keeps a single Closed subscription even when two
                    // queued lookups find the same window.
                    this.window.Closed -= this.Window_Closed;
                    this.window.Closed += new EventHandler(this.Window_Closed);
                }
            }));
        }

        /// <summary>
        /// This window doesn't receive another Click/Closed event anymore...
        /// </summary>
        /// <param name="sender">Frame</param>
        /// <param name="e">CLOSE EVENT</param>
        private void Window_Closed(object sender, EventArgs e)
        {
            /// 当没有资源在使用的时候做资源回收（减少开销）
            this.Dispatcher.BeginInvoke(
                new Action(this.DisposeFrame),
                System.Windows.Threading.DispatcherPriority.Background,
                null);
        }

        /// <summary>
        /// FindScript if the scriptItem is findable do init
        /// </summary>
        private void InitializeData()
        {
            if (string.IsNullOrWhiteSpace(this.ClickToLuaFunction))
            {
                return;
            }

            this.Function = this.GetLuaFunction(this.ClickToLuaFunction);
        }

        /// <summary>
        /// Clicks to.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ListMenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.Function != null)
                {
                    // Click bubbles up from nested items, so the header of the item actually
                    // clicked is passed to Lua. A source that is not a MenuItem throws, and the
                    // exception is logged below.
                    this.CallFunction(this.Function, new object[] { (e.OriginalSource as MenuItem).Header });
                }
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format("ListMenuItem callluafunction exception: {0}", ex.Message));
            }
        }

        /// <summary>
        /// call lua function
        /// </summary>
        /// <param name="function">The function.</param>
        /// <param name="args">The args.</param>
        /// <returns>Lua return result</returns>
        private object[] CallFunction(object function, object[] args)
        {
            if (function == null)
            {
                return null;
            }

            return UIInteraction.Scripts.Lua.CallFunction(function, args);
        }

        /// <summary>
        /// get lua function
        /// </summary>
        /// <param name="functionpath">function path</param>
        /// <returns>lua function</returns>
        private object GetLuaFunction(string functionpath)
        {
            if (UIInteraction.Scripts.Lua == null)
            {
                return null;
            }

            // Looked up by path in the shared Lua state. Anything other than a function yields
            // null, and clicks then do nothing.
            object temp = UIInteraction.Scripts.Lua[functionpath];
            if (temp == null)
            {
                return null;
            }

            if (!NLua.IsLuaFunction(temp))
            {
                return null;
            }

            return temp;
        }

        /// <summary>
        /// Releases the Lua function reference and the Closed subscription after the window has
        /// closed.
        /// </summary>
        private void DisposeFrame()
        {
            (this.Function as global::NLua.LuaBase)?.Dispose();
            // Clearing window lets a later Loaded find a window and subscribe again.
            this.window.Closed -= this.Window_Closed;
            this.window = null;
        }
    }
}
