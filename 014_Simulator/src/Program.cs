/*
 * Reads bus and controller numbers from the arguments into the static fields, creates the EX41A
 * board and runs it with a factory for its form.
 */
using System;

namespace Simulator
{
    /// <summary>EX41A terminal-board simulator: EX41Simulator.exe &lt;bus&gt; &lt;node&gt;.</summary>
    static class Program
    {
        public static EX41A EX41A;
        public static int BusNo = -1;
        public static int CtrlNo = -1;

        [STAThread]
        static void Main(string[] args)
        {
            SimulatorStart.Numbers(args, out BusNo, out CtrlNo, "EX41A");
            EX41A = new EX41A();
            SimulatorStart.Run(EX41A, () => new FormEX41A());
        }
    }
}
