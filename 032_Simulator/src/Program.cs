/*
 * Starts the EX37 simulator. The arguments set BusNo and CtrlNo, then the board and its FormEX37
 * window are passed to SimulatorStart.Run.
 */
using System;

namespace Simulator
{
    /// <summary>EX37 terminal-board simulator: EX37Simulator.exe &lt;bus&gt; &lt;node&gt;.</summary>
    static class Program
    {
        public static EX37 EX37;
        public static int BusNo = -1;
        public static int CtrlNo = -1;

        [STAThread]
        static void Main(string[] args)
        {
            SimulatorStart.Numbers(args, out BusNo, out CtrlNo, "EX37");
            EX37 = new EX37();
            SimulatorStart.Run(EX37, () => new FormEX37());
        }
    }
}
