/*
 * Builds an axis redistribution map from the Lua global table "Distribute", then hands the Lua
 * state to native code and sends each entry's switch state by list position. Initialization must
 * run before Switch is set, because it creates DistributeMap. Setting Switch passes the value to
 * each entry, and each entry calls native code only if its own state changes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Diagnostics;
using System.Runtime.Remoting.Lifetime;

using Bravevia.Phoenix.MotionControl.Core;
using LuaNet;

namespace Distribute
{
	public class Distribute : ICmdAdjustEx
	{
        public Distribute()
		{
				
		}

        public List<AxesRedist> DistributeMap { get; set; }

        public bool Switch { set {
            foreach (var item in DistributeMap)
            {
                item.Switch = value;
            }
        } }
        IntPtr ICmdAdjustEx.Adjust { get { return NativeMethods.GetAdjust(); } }
        

        public void Initialization(CLua lua, String path)
        {
            DistributeMap  = new List<AxesRedist>();
            CLuaDLL.GetGlobal( lua.LuaState, "Distribute" );
            // Source indexes 0 to 8 are probed and absent tables are skipped, so list position can
            // differ from SrcIndex: tables at 0 and 3 give positions 0 and 1, the second with
            // SrcIndex 3.
            for (int i = 0; i < 9; i++)
            {
                if (lua.FindTable(i))
                {
                    var map = new AxesRedist(i,this);
                    DistributeMap.Add(map);
                    lua.Enter(i);
                    int item= 0;
                    // At most nine destination axes are read for each source, and reading stops at
                    // the first index that cannot be read.
                    for (int j = 0; j < 9; j++)
                    {
                        if (!lua.Read(ref item, j))
                            break;
                        map.DestAxes.Add(item);
                    }
                    lua.Leave();
                }
            }
            NativeMethods.Initiate(lua.LuaState);
            // Sends the starting switch state (true) of each entry after native initialization,
            // using the same list-position group numbers as AxesRedist.Switch.
            foreach (var item in DistributeMap)
                NativeMethods.SetSwitchSingle(item.Switch, DistributeMap.IndexOf(item));
        }
	}

    static partial class NativeMethods
    {
        internal static partial bool Initiate(IntPtr lua);
        internal static partial IntPtr GetAdjust();
        internal static partial void SetSwitchSingle(bool enable, int group);
        internal static partial void SetSwitchAll(bool enable);
    }

}
