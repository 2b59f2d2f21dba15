/*
 * Uses ControllerGenerate to build controller source and compiles it in memory against the
 * assembly that holds Controller. It then creates the generated class on the bus of an opened
 * device and drives its ports through the base-class methods.
 */
using System;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using Xunit;

namespace Bravevia.MotionControl.Tests
{
    /// <summary>
    /// The "board" collection makes xUnit run these tests one after another, never in parallel with
    /// the other board tests.
    /// </summary>
    [Collection("board")]
    public class ControllerGenerateTests
    {
        [Fact]
        public void GeneratedControllerCompilesAgainstBaseAndRuns()
        {
            ControllerGenerate gen = new ControllerGenerate();
            gen.AddBitPort("X00", 0, 10, 0, false, true, false, true, false);
            gen.AddBitPort("Y00", 1, 11, 0, true, false, false, true, true);
            // The generated members go into a class body derived from Controller. Its constructor
            // takes bus, name and ctrlNum and passes false to the base constructor.
            string source =
                "using System;\nusing System.Collections.Generic;\nnamespace Bravevia.MotionControl\n{\n" +
                "    public class GenBoard : Controller\n    {\n" +
                "        public unsafe GenBoard(PhoenixBus bus, string name, int ctrlNum) : base(bus, name, ctrlNum, false)\n        {\n" +
                gen.CreatePortObj() + "        }\n" + gen.CreatePort() + gen.SetPortEmulate() + gen.GetBitPort() + gen.GetPortOffset() +
                gen.PortPrefixBases(0, 0) + "\n    }\n}\n";

            // The generated constructor is declared unsafe, so the compile needs /unsafe.
            CompilerParameters options = new CompilerParameters { GenerateInMemory = true, CompilerOptions = "/unsafe" };
            options.ReferencedAssemblies.Add("System.dll");
            options.ReferencedAssemblies.Add("System.Core.dll");     // the bus is a DynamicObject
            options.ReferencedAssemblies.Add(typeof(Controller).Assembly.Location);
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(options, source);
            // The failure message holds every compiler error and the full generated source.
            Assert.False(results.Errors.HasErrors, string.Join("\n", results.Errors) + "\n" + source);

            Device device = DeviceTests.Create("DevGen", "LD5S", "GEN");
            device.Open();
            PhoenixBus bus = device.Adapter.Buses[0];
            // Slot 1 on the bus is empty before the generated board is created with ctrlNum 1.
            Assert.Null(bus.Controllers[1]);
            // The type comes from the compiled assembly, so it is created by reflection with the
            // constructor's three arguments.
            Controller board = (Controller)Activator.CreateInstance(results.CompiledAssembly.GetType("Bravevia.MotionControl.GenBoard"), bus, "DevGen.Adapter.Bus0.Controller1", 1);
            Assert.Equal(0, board.GetPortOffset("X00"));
            // Emulation is switched on through the port's object name, and the next read of X00
            // then gives true.
            board.SetPortEmulate("X00_Obj", Controller.EMULATE_STATE.EMULATE_ON);
            Assert.True(board.GetBitPort("X00").Value);
            board.GetBitPort("Y00").Value = true;
            // A value written through the port object shows up in the generated Y00 property.
            Assert.True((bool)board.GetType().GetProperty("Y00").GetValue(board, null));
        }
    }
}
