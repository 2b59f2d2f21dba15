using System.Runtime.CompilerServices;
using Bravevia.Phoenix.MotionControl.Core;

// MCManagerTask shares a channel's estop manager, estop source and interlock with its MC channels.
[assembly: InternalsVisibleTo("Bravevia.Phoenix.NcCore.Extension")]

namespace Bravevia.Phoenix.MotionControl.Channel
{
    /// <summary>The configuration a channel reads: values of the Lua configuration by path.</summary>
    internal interface INLua
    {
        object this[string fullPath] { get; }
    }

    /// <summary>INLua over the Lua state of the configuration scripts.</summary>
    internal class NLuaConfig : INLua
    {
        private readonly LuaNet.NLua lua;

        public NLuaConfig(LuaNet.NLua lua)
        {
            this.lua = lua;
        }

        public object this[string fullPath] => lua[fullPath];
    }
}

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    /// <summary>A method a DelegateObj calls.</summary>
    public delegate object DynDelegate(params object[] args);

    /// <summary>Reads the next command of a simulation provider; false when there is none.</summary>
    public delegate bool Read(out NCCMD_MCC cmd);
}
