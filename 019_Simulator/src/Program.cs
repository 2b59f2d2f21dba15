/*
 * Reads bus and controller numbers from the arguments into the static fields, creates the EX30
 * board and runs it with a factory for its form.
 */
using System;

namespace Simulator
{
    /// <summary>EX30 terminal-board simulator: EX30Simulator.exe &lt;bus&gt; &lt;node&gt; (069: "0 &lt;i&gt;").</summary>
    static class Program
    {
        public static EX30 Ex30;
        public static int BusNo = -1;
        public static int CtrlNo = -1;

        [STAThread]
        static void Main(string[] args)
        {
            SimulatorStart.Numbers(args, out BusNo, out CtrlNo, "EX30A");
            Ex30 = new EX30();
            SimulatorStart.Run(Ex30, () => new FormEX30());
        }
    }
}
