using System;
using System.Reflection;

namespace Simulator
{
    /// <summary>
    /// ControllerSimulator and the shared device classes read Program.BusNo/CtrlNo and call
    /// Program.ErrorHandler (037's CreateServoBox reads Program.lambda). Each simulator exe has its own static Program with these members; this
    /// library finds it in the running exe.
    /// </summary>
    static class Program
    {
        static readonly Type exe = Assembly.GetEntryAssembly()?.GetType("Simulator.Program");

        /// <summary>A static field of the exe's Program, e.g. the simulated device.</summary>
        public static object Get(string name)
        {
            return exe?.GetField(name, BindingFlags.Public | BindingFlags.Static)?.GetValue(null);
        }

        static int Number(string name)
        {
            return Get(name) is int n ? n : -1;
        }

        public static int BusNo { get { return Number("BusNo"); } }
        public static int CtrlNo { get { return Number("CtrlNo"); } }

        public static void ErrorHandler(string msg)
        {
            exe?.GetMethod("ErrorHandler", BindingFlags.Public | BindingFlags.Static)?.Invoke(null, new object[] { msg });
        }
    }
}
