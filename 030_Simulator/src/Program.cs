/*
 * Starts the LD22E-04 simulator. The arguments set BusNo, CtrlNo and the type name, Lambda is
 * built for that type, and SimulatorStart.Run receives the model with a factory that sets
 * MainForm.
 */
using System;

namespace Simulator
{
    /// <summary>LD22E-04 M2 controller simulator: Lambda22ESimulator.exe &lt;bus&gt; &lt;node&gt; [type].</summary>
    static class Program
    {
        public static Lambda lambda;
        public static string TypeName = "LD22E-04";
        public static FormLambda22E_04 MainForm;
        public static int BusNo = -1;
        public static int CtrlNo = -1;

        [STAThread]
        static void Main(string[] args)
        {
            TypeName = SimulatorStart.Numbers(args, out BusNo, out CtrlNo, TypeName);
            lambda = new Lambda(TypeName);
            SimulatorStart.Run(lambda, () => MainForm = new FormLambda22E_04());
        }

        /// <summary>
        /// Before MainForm is set, errors go to a message box; after that, they go to the window's
        /// status strip.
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
