/*
 * Static helpers for Lua scripts, registered by SetLuaUIOperator as functions under a "UI" table,
 * for example UI.FindXPage and UI.GE. The element helpers walk WPF parent links or ask Window for
 * the hosting window, logging a warning and returning null on bad input. The numeric helpers
 * compare doubles with a fixed tolerance of 1e-8, so values that differ only by rounding count as
 * equal.
 */
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions.Controls;
using LuaNet;
using System;
using System.Windows;

namespace Bravevia.Phoenix.UI.Interactions
{
    public class UIOperator
    {
        /// <summary>
        /// Each registered function name repeats this table name as a "UI." prefix, so changing one
        /// means changing the other.
        /// </summary>
        private const string Sign = "UI";

        /// <summary>
        /// 获取传入元素所属的页面
        /// </summary>
        public static XPage Lua_GetOwnerPage(FrameworkElement element)
        {
            // Walks the logical Parent chain upward from the element's parent until it reaches an
            // XPage or null, so the element itself is never returned even when it is an XPage. A
            // parent that is not a FrameworkElement becomes null through the cast, which ends the
            // walk.
            if (element == null)
            {
                Log.Warning(Properties.Resources.GetOwnerPageParameterError, null);
                return null;
            }

            FrameworkElement parent = element.Parent as FrameworkElement;
            if (parent == null)
            {
                return null;
            }

            while (!(parent is XPage) && parent != null)
            {
                parent = parent.Parent as FrameworkElement;
            }
            
            return parent as XPage;
        }

        /// <summary>
        /// 获取当前元素所属的window
        /// </summary>
        /// <remarks>不能传入独立于窗体的页面</remarks>
        public static Window Lua_GetOwnerWindow(FrameworkElement element)
        {
            try
            {
                // A null element throws ArgumentNullException, which is logged below. An element
                // that is not hosted in a window returns null without a warning.
                return Window.GetWindow(element);
            }
            catch (ArgumentNullException)
            {
                Log.Warning(Properties.Resources.GetOwnerWindowParameterError, null);
                return null;
            }
        }

        /// <summary>
        /// 查找主窗体所有XPage元素
        /// </summary>
        /// <remarks>查找时，传入的FrameworkElement必须是在主窗体所有控件内</remarks>
        public static XPage Lua_FindXPage(FrameworkElement element, string pagename)
        {
            // The name is checked first, so a blank name is logged even when the element is null.
            // A null element or a missing window returns null silently.
            if (string.IsNullOrWhiteSpace(pagename))
            {
                Log.Warning(Properties.Resources.xpageIsNull, null);
                return null;
            }

            if (element == null)
            {
                return null;
            }

            Window window = Window.GetWindow(element);
            if (window == null)
            {
                return null;
            }

            // Lookup uses the window's name scope; a named element that is not an XPage is logged
            // as missing.
            XPage page = window.FindName(pagename) as XPage;
            if (page == null)
            {
                Log.Warning(string.Format(Properties.Resources.xxXPageIsNull, pagename), null);
                return null;
            }

            return page;
        }

        /// <summary>
        /// Returns true when the values differ by less than 1e-8; for example 0.1 + 0.2 against 0.3
        /// differ by about 5.6e-17, so the result is true.
        /// </summary>
        public static bool Lua_EQ(double x, double y)
        {
            if (Math.Abs(x - y) < Math.Pow(10, -8))
            {
                return true;
            }

            return false;
        }

        public static bool Lua_GE(double x, double y)
        {
            // For (1.0, 1.000000001) the difference is 1e-9, below the tolerance, so GE returns
            // true although x is smaller.
            if (Math.Abs(x - y) < Math.Pow(10, -8))
            {
                return true;
            }

            return x > y ? true : false;
        }

        public static bool Lua_LE(double x, double y)
        {
            if (Math.Abs(x - y) < Math.Pow(10, -8))
            {
                return true;
            }

            return x < y ? true : false;
        }

        public static bool Lua_Less(double x, double y)
        {
            // As the negation of GE, two values within tolerance are never Less; Great negates LE
            // in the same way.
            return Lua_GE(x, y) ? false : true;
        }

        public static bool Lua_Great(double x, double y)
        {
            return Lua_LE(x, y) ? false : true;
        }

        public static double Lua_Round(double num, int idp)
        {
            // Math.Round uses banker's rounding here, so (2.5, 0) gives 2. An idp outside 0 to 15
            // throws ArgumentOutOfRangeException.
            return Math.Round(num, idp);
        }

        public static void SetLuaUIOperator(LuaNet.NLua lua)
        {
            // A null Lua state is ignored.
            if (lua == null)
            {
                return;
            }

            if (lua[Sign] == null)
            {
                lua.NewTable(Sign);
            }

            // The target is null because these methods are static. Each GetMethod looks up a
            // public method by name, so renaming a Lua_ method breaks its registration.
            lua.RegisterFunction("UI.GetOwnerPage", null, typeof(UIOperator).GetMethod("Lua_GetOwnerPage"));
            lua.RegisterFunction("UI.GetOwnerWindow", null, typeof(UIOperator).GetMethod("Lua_GetOwnerWindow"));
            lua.RegisterFunction("UI.FindXPage", null, typeof(UIOperator).GetMethod("Lua_FindXPage"));

            lua.RegisterFunction("UI.GE", null, typeof(UIOperator).GetMethod("Lua_GE"));
            lua.RegisterFunction("UI.LE", null, typeof(UIOperator).GetMethod("Lua_LE"));
            lua.RegisterFunction("UI.EQ", null, typeof(UIOperator).GetMethod("Lua_EQ"));
            lua.RegisterFunction("UI.Less", null, typeof(UIOperator).GetMethod("Lua_Less"));
            lua.RegisterFunction("UI.Great", null, typeof(UIOperator).GetMethod("Lua_Great"));
            lua.RegisterFunction("UI.Round", null, typeof(UIOperator).GetMethod("Lua_Round"));
        }
    }
}
