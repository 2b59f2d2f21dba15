/*
 * Starts the EX45A simulator: SimulatorStart.Numbers fills BusNo and CtrlNo from the arguments,
 * then the board runs with its form. The shared library reads these public static fields by name.
 */
using System;

namespace Simulator
{
    /// <summary>EX45A terminal-board simulator: EX45Simulator.exe &lt;bus&gt; &lt;node&gt;.</summary>
    static class Program
    {
        public static EX45A EX45A;
        public static int BusNo = -1;
        public static int CtrlNo = -1;

        [STAThread]
        static void Main(string[] args)
        {
            SimulatorStart.Numbers(args, out BusNo, out CtrlNo, "EX45A");
            EX45A = new EX45A();
            SimulatorStart.Run(EX45A, () => new FormEX45A());
        }
    }
}
