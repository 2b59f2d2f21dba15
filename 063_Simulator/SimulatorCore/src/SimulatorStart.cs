using System;
using System.Windows.Forms;

namespace Simulator
{
    /// <summary>
    /// Start of the board simulators whose Program is missing (EX boards, panel): "&lt;bus&gt; &lt;node&gt;
    /// [type]" as 069's batch starts them ("EX30Simulator.exe 0 &lt;i&gt;"), or the start dialog when
    /// no argument is given.
    /// </summary>
    public static class SimulatorStart
    {
        public static string Numbers(string[] args, out int busNo, out int ctrlNo, string typeName)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            busNo = ctrlNo = -1;
            if (args.Length == 0)
            {
                StartupBox box = new StartupBox(typeName);
                box.ShowDialog();
                busNo = box.Info.BusNo;
                ctrlNo = box.Info.CtrlNo;
                return string.IsNullOrEmpty(box.Info.TypeName) ? typeName : box.Info.TypeName;
            }
            if (args.Length >= 2 && int.TryParse(args[0], out int bus) && int.TryParse(args[1], out int ctrl))
            {
                busNo = bus;
                ctrlNo = ctrl;
            }
            return args.Length >= 3 ? args[2] : typeName;
        }

        /// <summary>Opens the pipes, runs the window and closes the pipes; nothing is shown if the pipes fail.</summary>
        public static void Run(ControllerSimulator device, Func<Form> form)
        {
            if (!device.Initialize())
                return;
            Application.Run(form());
            device.Uninitialize();
        }
    }
}
