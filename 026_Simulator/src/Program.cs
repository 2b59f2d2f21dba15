/*
 * Takes the controller type plus bus and controller numbers from the command line or a startup
 * dialog. It then builds and initializes a Lambda for that type, runs the main form, and
 * uninitializes the Lambda once the form closes.
 */
using System;
using System.Windows.Forms;

namespace Simulator
{
    static class Program
    {
        public static LD21A ld21a = null;
        public static LD21A ld20a = null;

        /// <summary>
        /// Stays -1 when arguments are given but are not a type followed by exactly two valid
        /// integers.
        /// </summary>
        public static int BusNo=-1;
        public static int CtrlNo=-1;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string ctrlType = "LD21A";

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args != null && args.Length > 0)
            {
                ctrlType = args[0];
                int busNo = 0, ctrlNo = 0;

                if (args.Length == 3 && int.TryParse(args[1], out busNo) && int.TryParse(args[2], out ctrlNo))
                {
                    BusNo = busNo;
                    CtrlNo = ctrlNo;
                }
            }
            else
            {
                StartupBox asdf = new StartupBox();
                asdf.ShowDialog();
                ctrlType= asdf.Info.TypeName;
                BusNo = asdf.Info.BusNo;
                CtrlNo = asdf.Info.CtrlNo;
            }
            
            Lambda = new Lambda(ctrlType);
            // The application exits without a window if initialization fails.
            if (!Lambda.Initialize()) return;

            MainForm = new FormLambda21A();
            Application.Run(MainForm);

            Lambda.Uninitialize();
        }

        /// <summary>
        /// Sends errors to the main form once it exists, otherwise to a message box.
        /// </summary>
        public static void ErrorHandler(string msg)
        {
            if (MainForm != null) 
                MainForm.ErrorHandler(msg);
            else
                MessageBox.Show(msg);
        }

        public static Lambda Lambda;
        public static FormLambda21A MainForm;
    }

}
