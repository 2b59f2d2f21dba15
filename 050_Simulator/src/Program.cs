/*
 * Starts the EX36 simulator: SimulatorStart.Numbers fills the bus and node numbers from the
 * arguments, with EX36A passed as the type name, then the board runs with its form.
 */
using System;

namespace Simulator
{
    /// <summary>EX36 input-board simulator: EX36Simulator.exe &lt;bus&gt; &lt;node&gt; (069: "0 &lt;i&gt;").</summary>
    static class Program
    {
        public static EX36 EX36;
        public static int BusNo = -1;
        public static int CtrlNo = -1;

        [STAThread]
        static void Main(string[] args)
        {
            SimulatorStart.Numbers(args, out BusNo, out CtrlNo, "EX36A");
            EX36 = new EX36();
            SimulatorStart.Run(EX36, () => new FormEX36());
        }
    }
}
