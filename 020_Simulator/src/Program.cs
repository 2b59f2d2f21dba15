/*
 * Reads bus and controller numbers and the board type from the arguments, builds a Lambda board of
 * that type, lets it rewrite the type name from its axis configuration through the ref argument,
 * then runs it with its form.
 */
using System;

namespace Simulator
{
    /// <summary>Lambda3E M2 controller simulator: Lambda3ESimulator.exe &lt;bus&gt; &lt;node&gt; [type].</summary>
    static class Program
    {
        public static Lambda lambda;
        public static string TypeName = "LD3E";
        public static FormLambda3E MainForm;
        public static int BusNo = -1;
        public static int CtrlNo = -1;

        [STAThread]
        static void Main(string[] args)
        {
            TypeName = SimulatorStart.Numbers(args, out BusNo, out CtrlNo, TypeName);
            lambda = new Lambda(32, 7, 5, 1, 1, TypeName);
            lambda.ProcessConfigAxeInfo(ref TypeName);
            SimulatorStart.Run(lambda, () => MainForm = new FormLambda3E());
        }

        /// <summary>
        /// Errors go to the form once Run's factory has created it, and to a message box before
        /// that.
        /// </summary>
        public static void ErrorHandler(string msg)
        {
            if (MainForm != null)
                MainForm.ErrorHandler(msg);
            else
                System.Windows.Forms.MessageBox.Show(msg);
        }
    }
}
