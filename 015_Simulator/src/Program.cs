/*
 * Entry point: takes the device type and bus and controller numbers from the command line or from
 * a StartBox dialog, builds the WH201 panel into the static Program.Panel, which the windows read,
 * and initializes it. It then shows the window chosen by type and uninitializes the panel after
 * that window closes.
 */
using System;
using System.Windows.Forms;

namespace Simulator
{
    static class Program
    {
        static public WH201 Panel = null;
        static public int BusNo = -1;
        static public int CtrlNo = -1;
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Used when arguments are given but fewer than three.
            string deviceTypeName = "WH201C";

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);


            // "2 5 WH201C" sets BusNo 2 and CtrlNo 5. With one or two arguments, more than three,
            // or a non-numeric number, both stay at -1, though from three arguments on the type is
            // still taken from args[2].
            if (args != null && args.Length > 0)
            {
                //服务器模式，总线号 控制号 设备类型名称
                if (args.Length >= 3)
                {
                    deviceTypeName = args[2];
                }

                int nBusNo = 0;
                int nCtrlNo = 0;
                if (args.Length == 3 && int.TryParse(args[0], out nBusNo) && int.TryParse(args[1], out nCtrlNo))
                {
                    BusNo = nBusNo;
                    CtrlNo = nCtrlNo;
                }
            }
            else
            {
                // The dialog's values are used however it was closed.
                StartBox box = new StartBox();
                box.ShowDialog();
                deviceTypeName = box.Info.TypeName;
                BusNo = box.Info.BusNo;
                CtrlNo = box.Info.CtrlNo;
            }
            Program.Panel = new WH201(deviceTypeName);
            // A failed Initialize ends the program before any window opens.
            if (!Panel.Initialize())
            {
                return;
            }
            // The window follows the panel type: WH108x, DORRERIO (WH106A/C), else WH201.
            Form form = deviceTypeName.StartsWith("WH108") ? new FormWH108()
                : deviceTypeName.StartsWith("WH106") || deviceTypeName == "DORRERIO" ? new FormDORRERIO(deviceTypeName)
                : (Form)new FormWH201();
            Application.Run(form);
            Panel.Uninitialize();
        }
    }
}
