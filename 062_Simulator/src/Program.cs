/*
 * Starts the Lambda21E M2 controller simulator. The type name from the arguments, LD21E by
 * default, configures the Lambda device, and then the form runs. The shared library calls
 * ErrorHandler by name through reflection.
 */
using System;

namespace Simulator
{
    /// <summary>Lambda21E M2 controller simulator: Lambda21ESimulator.exe &lt;bus&gt; &lt;node&gt; [type].</summary>
    static class Program
    {
        public static Lambda lambda;
        public static string TypeName = "LD21E";
        public static FormLambda21E MainForm;
        public static int BusNo = -1;
        public static int CtrlNo = -1;

        [STAThread]
        static void Main(string[] args)
        {
            TypeName = SimulatorStart.Numbers(args, out BusNo, out CtrlNo, TypeName);
            lambda = new Lambda(32, 38, 18, 1, 1, TypeName);
            // TypeName is passed by ref, so this call can replace it before the form is created.
            lambda.ProcessConfigAxeInfo(ref TypeName);
            SimulatorStart.Run(lambda, () => MainForm = new FormLambda21E());
        }

        public static void ErrorHandler(string msg)
        {
            // Before the form exists, errors go to a plain message box instead.
            if (MainForm != null)
                MainForm.ErrorHandler(msg);
            else
                System.Windows.Forms.MessageBox.Show(msg);
        }
    }
}
