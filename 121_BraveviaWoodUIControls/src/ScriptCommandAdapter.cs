using System.Linq;
using Bravevia.Phoenix.UI.Interactions;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// A command defined in ScriptCommands.zua: the fields of the Lua table ScriptCommands[binding]
    /// drive it (see UICommand). A field is a chunk of Lua text, a Lua function (called with the
    /// command's table) or a table whose entry (Click, IsDown, IsUp) or Func is one of those.
    /// </summary>
    internal class ScriptCommandAdapter : UICommand
    {
        private readonly string path;

        public ScriptCommandAdapter(string binding)
        {
            path = "ScriptCommands." + binding;
            ExecuteFunc = Field("ExecuteFunc");
            MouseDownFunc = Field("MouseDownFunc");
            MouseUpFunc = Field("MouseUpFunc");
        }

        private object Field(string name)
        {
            return Scripts.Lua[path + "." + name];
        }

        private object Run(object func, string entry)
        {
            if (func is string code)
            {
                return Scripts.Lua.DoString(code)?.FirstOrDefault();
            }
            if (LuaNet.NLua.IsLuaFunction(func))
            {
                return Scripts.Lua.CallFunction(func, Scripts.Lua[path])?.FirstOrDefault();
            }
            if (LuaNet.NLua.IsLuaTable(func))
            {
                return Run((entry == null ? null : Scripts.Lua.FindTable(func, entry)) ?? Scripts.Lua.FindTable(func, "Func"), null);
            }
            return null;
        }

        public override bool CanExecute(object parameter)
        {
            object func = Field("CanExecuteFunc");
            return func == null || true.Equals(Run(func, null));
        }

        public override void Execute(object parameter)
        {
            Run(ExecuteFunc, "Click");
        }

        public override void MouseDown()
        {
            Run(MouseDownFunc, "IsDown");
        }

        public override void MouseUp()
        {
            Run(MouseUpFunc, "IsUp");
        }

        public override bool IsVisibility
        {
            get
            {
                object func = Field("VisibilityFunc");
                return func == null || !false.Equals(Run(func, null));
            }
        }

        public override string Text
        {
            get { return (Run(Field("TextFunc"), null) ?? Field("Text") ?? "EMPTY").ToString(); }
        }

        public override bool IsPortButton
        {
            get { return true.Equals(Field("IsPortButton")); }
        }
    }
}
