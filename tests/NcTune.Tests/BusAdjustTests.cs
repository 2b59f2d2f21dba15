/*
 * Builds two bus servo axes from a small Lua configuration and a one-row parameter file. It then
 * creates the all-axis driver parameter view model through its non-public constructor. The test
 * checks that the model lists both axes and that each axis's ServoParam has its private update
 * flag set. The servo manager is terminated in finally.
 */
using System;
using System.IO;
using System.Reflection;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.BusServo;
using Bravevia.Phoenix.MotionControl.Channel;
using LuaNet;
using Xunit;

namespace NcTune.Tests
{
    /// <summary>The drive parameter pad of all bus axes, over WISE drives (slaves 1 and 2) on the axes X and Y.</summary>
    public class BusAdjustTests
    {
        [Fact]
        public void EveryBusAxisOfThePadKeepsUpdatingItsParameters()
        {
            TestHost.Start();
            string config = Path.Combine(Runtime.Instance.Setting.BootDir, "BusServoConfig");
            Directory.CreateDirectory(config);
            // A header line and one row: ID 256, unit Hz, range 10 to 2000, default 400, in the
            // semicolon layout the header names.
            File.WriteAllText(Path.Combine(config, "WSDA.prm"), "# ID;Name;Unit;Min;Max;Default\n256;Speed loop gain;Hz;10;2000;400\n");
            ServoManager servos = ServoManager.Instance;
            // ServoID entries 0 and 1 get slave numbers 1 and 2.
            servos.ServoID[0] = 1;
            servos.ServoID[1] = 2;
            using (var lua = new CLua())
            {
                CLuaDLL.DoString(lua.LuaState, "BusServo = { Adapter = { [0] = { TypeName = 'LD21E', Map = { [0] = 0, [1] = 1, [2] = -1 } } }, T = 0.001 }");
                CLuaDLL.DoString(lua.LuaState, "return BusServo.Adapter[0]");
                CLuaDLL.LuaPushLightUserData(lua.LuaState, new IntPtr(0x1000));
                // BusDownFifo and BusUpFifo are set on BusServo.Adapter[0], the table the return
                // left on the stack; Pop removes it before BusServo is pushed for Initialize.
                CLuaDLL.SetField(lua.LuaState, -2, "BusDownFifo");
                CLuaDLL.LuaPushLightUserData(lua.LuaState, new IntPtr(0x2000));
                CLuaDLL.SetField(lua.LuaState, -2, "BusUpFifo");
                CLuaDLL.Pop(lua.LuaState, 1);
                CLuaDLL.GetGlobal(lua.LuaState, "BusServo");
                servos.Initialize(lua, "BusServo");
            }
            try
            {
                // The constructor is non-public, so Activator is called with NonPublic binding
                // flags; the test then reads DriverParameterViewMode_AllAxis.Instance.
                Activator.CreateInstance(typeof(DriverParameterViewMode_AllAxis), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { servos, new Channels() }, null);

                Assert.Equal(2, DriverParameterViewMode_AllAxis.Instance.BusAxes.Count);
                // update is a private field of ServoParam, so it is read by reflection.
                FieldInfo update = typeof(ServoParam).GetField("update", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.True((bool)update.GetValue(servos[0].Param));
                Assert.True((bool)update.GetValue(servos[1].Param));
            }
            finally
            {
                servos.Terminate();
            }
        }
    }
}
