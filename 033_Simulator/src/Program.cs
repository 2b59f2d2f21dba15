using System;
using System.Windows.Forms;

namespace Simulator
{
    /// <summary>LD3S simulator: Lambda3SSimulator.exe LD3S [&lt;bus&gt; &lt;node&gt;], as 069's batch starts it.</summary>
    static class Program
    {
        public static Lambda Lambda;
        public static FormLambda3S MainForm;
        public static int BusNo = -1;
        public static int CtrlNo = -1;

        [STAThread]
        static void Main(string[] args)
        {
            // 069 passes the type only; "LD3S <bus> <node>" also sets the numbers; no argument opens the
            // start dialog.
            string typeName = "LD3S";
            if (args.Length == 0)
                typeName = SimulatorStart.Numbers(args, out BusNo, out CtrlNo, typeName);
            else
                SimulatorStart.Numbers(args.Length == 3 ? new[] { args[1], args[2] } : new[] { args[0] }, out BusNo, out CtrlNo, typeName);
            Lambda = new Lambda();
            Lambda.ProcessConfigAxeInfo(ref typeName);
            SimulatorStart.Run(Lambda, () => MainForm = new FormLambda3S());
        }

        public static void ErrorHandler(string msg)
        {
            if (MainForm != null)
                MainForm.ErrorHandler(msg);
            else
                MessageBox.Show(msg);
        }
    }
}
