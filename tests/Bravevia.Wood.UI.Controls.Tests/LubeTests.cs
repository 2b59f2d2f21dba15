/*
 * Initializes the Lube instance from a Lua table with AutoLubeType 2, switches the output on and
 * off, and checks that the type is still 2.
 */
using Xunit;

namespace Bravevia.Wood.UI.Controls.Tests
{
    public class LubeTests
    {
        [Fact]
        public void TheLubeTypeSetByLuaStaysWhenTheLubeOutputSwitchesOff()
        {
            TestHost.Start();
            using (var lua = new LuaNet.NLua())
            {
                lua.DoString("Lube = { AutoLubeType = 2 }");
                Lube.Instance.Initialize(lua, "Lube");
            }
            Lube.Instance.On = true;
            Lube.Instance.On = false;
            Assert.Equal(2, Lube.Instance.AutoLubeType);
        }
    }
}
