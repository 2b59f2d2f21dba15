/*
 * Starts the simulator. The bus number, controller number and type come from the command line when
 * at least two arguments are given, otherwise from a startup dialog. The type picks a 5-axis or
 * 6-axis board, both with 38 inputs, 18 outputs, one hand wheel and one AVC channel. If the board
 * fails to initialize, the program exits without showing the form. Otherwise the form runs until
 * it is closed, and then the board is uninitialized.
 */
using System;
using System.Windows.Forms;

namespace Simulator
{
    static class Program
    {
        public enum ControllerType
        {
            LD21L04=0,
            LD22L04=1
        }
        

        public static string typeName = "LD21L_04";
        public static ControllerType controllerType = ControllerType.LD21L04;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            //添加命令行初始化仿真总线板
            //  simulator.exe busno ctrlno typename

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (args != null && args.Length>=2)
            {
                int n1 = -1, n2 = -1;
                // If either of the first two arguments is not numeric, BusNo and CtrlNo stay at -1
                // and the type keeps its default.
                if (int.TryParse(args[0], out n1) && int.TryParse(args[1], out n2))
                {
                    BusNo = n1;
                    CtrlNo = n2;
                    if (args.Length > 2)
                        typeName = args[2];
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

            // Any other type name selects the 6-axis model.
            if (typeName == "LD21L_04" || typeName == "LD21L-04")
            {
                controllerType = ControllerType.LD21L04;
                Lambda_LD21L_04 = new LD21L_04(5, 38, 18, 1, 1);
            }
            else 
            {
                controllerType = ControllerType.LD22L04;
                Lambda_LD21L_04 = new LD21L_04(6, 38, 18, 1, 1);
            }

            if (Lambda_LD21L_04.Initialize() == false)
                return;

            MainForm = new FormLambda21L_04();
            Application.Run(MainForm);

            Lambda_LD21L_04.Uninitialize();

        }

        public static FormLambda21L_04 MainForm;
        public static LD21L_04 Lambda_LD21L_04 = null;
        public static int BusNo=-1;
        public static int CtrlNo=-1;
        
        public static void ErrorHandler(string msg)
        {
            // Errors go to the form once it exists, otherwise to a message box.
            if (MainForm != null)
                MainForm.ErrorHandler(msg);
            else
                MessageBox.Show(msg);
        }
    }

}
