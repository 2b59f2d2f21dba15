namespace Bravevia.Phoenix.UI.Interactions
{
    /// <summary>
    /// The UI Lua state as the Phoenix object G.UI.Lua: writing CallFunction calls that UI Lua
    /// function (e.g. Phoenix.G.UI.Lua.CallFunction = "Scripts.Auto.ProcessStart").
    /// </summary>
    public class Script_Function
    {
        private string callFunction;

        public string CallFunction
        {
            get { return callFunction; }
            set
            {
                callFunction = value;
                Scripts.Call(value);
            }
        }
    }
}
