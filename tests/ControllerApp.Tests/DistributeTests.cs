/*
 * Loads a Distribute map from a Lua table and calls its adjust hook through a function pointer, as
 * native code would. Adjust pins a displacement array, wraps it in an NCCMD_MCC and returns the
 * same array after the hook has changed it in place.
 */
using System;
using System.Runtime.InteropServices;
using Bravevia.Phoenix.MotionControl.Core;
using LuaNet;
using Xunit;

namespace ControllerApp.Tests
{
    /// <summary>Distribute's table read and its adjust hook as MCC calls it with a command's displacements.</summary>
    [Collection("host")]
    public class DistributeTests
    {
        static unsafe double[] Adjust(IntPtr hook, params double[] displacement)
        {
            var adjust = Marshal.GetDelegateForFunctionPointer<AdjustNccmdDelg>(hook);
            // Pinning keeps the pointer valid during the native call.
            fixed (double* d = displacement)
            {
                NCCMD_MCC cmd = new NCCMD_MCC { Displacement = d };
                adjust(&cmd, displacement.Length);
            }
            return displacement;
        }

        [Fact]
        public void ASourceAxisIsMappedToItsDestinationsFromTheLuaTable()
        {
            using (var lua = new CLua())
            {
                // Inner [0] = 2 and the following 3 fill indexes 0 and 1, so source 0 maps to axes
                // 2 and 3, and source 5 maps to axis 4.
                CLuaDLL.DoString(lua.LuaState, "Distribute = { [0] = { [0] = 2, 3 }, [5] = { [0] = 4 } }");
                var distribute = new Distribute.Distribute();
                distribute.Initialization(lua, "Distribute");

                Assert.Equal(2, distribute.DistributeMap.Count);
                Assert.Equal(new[] { 2, 3 }, distribute.DistributeMap[0].DestAxes);
                Assert.Equal(5, distribute.DistributeMap[1].SrcIndex);
                IntPtr hook = ((ICmdAdjustEx)distribute).Adjust;
                // Source 0's 1.5 is copied to axes 2 and 3, and source 5's 0.25 to axis 4.
                Assert.Equal(new[] { 1.5, 0, 1.5, 1.5, 0.25, 0.25 }, Adjust(hook, 1.5, 0, 0, 0, 0, 0.25));

                // Source 5 is the second entry of the list and is switched by that position.
                distribute.DistributeMap[1].Switch = false;
                Assert.Equal(new[] { 0.5, 0, 0.5, 0.5, 0, 0.75 }, Adjust(hook, 0.5, 0, 0, 0, 0, 0.75));
                distribute.Switch = false;
                // With the whole map switched off, nothing is copied.
                Assert.Equal(new[] { 0.5, 0, 0, 0, 0, 0.75 }, Adjust(hook, 0.5, 0, 0, 0, 0, 0.75));
            }
        }
    }
}
