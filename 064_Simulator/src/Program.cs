/*
 * Application entry point. It takes the controller type and bus and controller numbers from the
 * command line or a startup dialog, builds Lambda and loads its axis config, runs the main form
 * after a successful Initialize, and uninitializes when the form closes. ErrorHandler sends
 * messages to the form once it exists.
 */
using System;
using System.Windows.Forms;
using AxisConfigLibrary;

namespace Simulator
{
    static class Program
    {
        public static Lambda Lambda;
        public static FormLambda5S MainForm;
        public static LD5D ld5d = null;
        public static LD5S ld5s = null;
        public static LD5E ld5e = null;
        public static LD5E_04 ld5e_04 = null;

        public static int BusNo = -1;
        public static int CtrlNo = -1;

        [STAThread]
        static void Main(string[] args)
        {
            string typeName = "LD5S";
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (args != null && args.Length != 0)
            {	// 设置控制器类型
                typeName = args[0];
                int busNo;
                int ctrlNo;
                // Bus and controller numbers are used only when exactly three arguments are given
                // and both parse as integers; otherwise they stay −1.
                if (args.Length == 3 && int.TryParse(args[1], out busNo) && int.TryParse(args[2], out ctrlNo))
                {
                    BusNo = busNo;
                    CtrlNo = ctrlNo;
                }
            }
            else
            {
                StartupBox box = new StartupBox();
                box.ShowDialog();
                typeName = box.Info.TypeName;
                BusNo = box.Info.BusNo;
                CtrlNo = box.Info.CtrlNo;
            }
            Lambda = new Lambda(typeName);

            Lambda.ProcessConfigAxeInfo();

            // A failed Initialize exits without ever showing the main form.
            if (!Lambda.Initialize())
            {
                return;
            }

            MainForm = new FormLambda5S();
            Application.Run(MainForm);

            Lambda.Uninitialize();
        }

        public static void ErrorHandler(string msg)
        {
            // Before the main form exists, errors fall back to a plain message box.
            if (MainForm != null)
            {
                MainForm.ErrorHandler(msg);
            }
            else
            {
                MessageBox.Show(msg);
            }
        }
    }
}
