/*
 * Writes and runs a batch script that restarts the bus simulators for the configured controllers.
 * Run first rebuilds the script in the configuration base directory, then starts it there and
 * blocks until it exits. The script has a fixed header, one stop block per controller, a change
 * back to the script's folder, one start block per controller and a short pause. The controller
 * list comes from Connection.cfg, looked up in the OEM folder, then in the default folder, then in
 * the base directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using System.Windows;
using System.Text;
using System.Diagnostics;
using NcConfig;

namespace Machine
{
    [Obsolete]
    public class RunSimulatorCommand : AbstractMenuCommand
    {
        #region 成员

        /// <summary>
        /// The shared singleton model supplies the OEM and default folder paths.
        /// </summary>
        MachineComponentsViewModel viewModel;

        /// <summary>
        /// Refilled on every read of Connections; it carries nothing between reads.
        /// </summary>
        List<string> connections;

        #endregion

        #region 构造器

        public RunSimulatorCommand()
        {
            this.viewModel = MachineComponentsViewModel.Instance;
        }

        #endregion

        public override void Run()
        {
            this.SaveMelroRixSimulatorsBatFile();
            // The working directory makes the relative file name resolve to the script just
            // written, and WaitForExit keeps Run from returning until the script ends.
            Process p = new Process() { StartInfo = { WorkingDirectory = ConfigManager.BaseDirectory, FileName = "MelroRix.Simulators.bat" } };
            p.Start();
            p.WaitForExit();
        }

        /// <summary>
        /// 保存MelroRix.Simulators.bat文件
        /// </summary>
        private void SaveMelroRixSimulatorsBatFile()
        {
            try
            {
                // The old script is removed and the new one written whole; any failure is only
                // reported in a message box, and Run still goes on to start the script.
                if (File.Exists(MelroRixSimulatorsBatPath))
                    File.Delete(MelroRixSimulatorsBatPath);

                List<string> strs = new List<string>();
                strs.Add("@title 启动仿真设备");
                strs.Add("@echo off");
                strs.Add("");
                // Saves the script's folder in DirPath; the stop commands run from the system
                // folder, and the script changes back to DirPath before it starts the simulators.
                strs.Add("set DirPath=%~dp0");
                strs.Add("echo \"%~dp0\"");
                strs.Add("cd /d c:\\windows\\system32");

                strs.Add(CloseMelroRixSimulators());
                strs.Add("echo."); strs.Add("echo 仿真器关闭完毕");

                strs.Add(""); strs.Add("cd /d %DirPath%"); strs.Add("");

                strs.Add(OpenMelroRixSimulators());
                strs.Add("echo."); strs.Add("echo 仿真器启动完毕");
                // Pinging the local host twice leaves a pause of about one second before the
                // window closes.
                strs.Add("ping -n 2 127.0.0.1 >nul");
                // Lines are written in the system's default encoding.
                File.WriteAllLines(MelroRixSimulatorsBatPath, strs, Encoding.Default);
            }
            catch (Exception ex)
            {
                MessageBox.Show("MelroRix.Simulators.bat文件保存失败！\n" + ex.Message + "\n" + ex.StackTrace, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private string MelroRixSimulatorsBatPath
        {
            get { return Path.Combine(NcConfig.ConfigManager.BaseDirectory, "MelroRix.Simulators.bat"); }
        }

        /// <summary>
        /// OEM下Connection.cfg的路径
        /// </summary>
        private string ConnectionPath
        {
            get
            {
                // The first file that exists wins. When none exists, the base directory path is
                // still returned, and Connections then finds no file and yields an empty list.
                if (File.Exists(Path.Combine(this.viewModel.OEMPath, "Connection.cfg")))
                    return Path.Combine(this.viewModel.OEMPath, "Connection.cfg");
                else if (File.Exists(Path.Combine(this.viewModel.DefaultPath, "Connection.cfg")))
                    return Path.Combine(this.viewModel.DefaultPath, "Connection.cfg");
                else
                    return Path.Combine(NcConfig.ConfigManager.BaseDirectory, "Connection.cfg");
            }
        }

        /// <summary>
        /// 关闭当前使用的MelroRix仿真器
        /// </summary>
        /// <returns></returns>
        private string CloseMelroRixSimulators()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var conn in Connections)
            {
                // Each controller adds one block that looks for its simulator process by image
                // name and then ends it. Controllers that map to the same simulator repeat the
                // block, and unknown types add nothing.
                switch (conn)
                {
                    case "LD5S":
                    case "LD5D":
                    case "LD5E":
                        sb.AppendLine("tasklist|find /i \"LambdaSimulator.exe\"");
                        sb.AppendLine("echo 正在关闭Lambda仿真器...");
                        sb.AppendLine("taskkill /IM LambdaSimulator.exe");
                        sb.AppendLine("");
                        break;
                    // LD20A starts the same 21A simulator, so it shares this close case.
                    case "LD20A":
                    case "LD21A":
                        sb.AppendLine("tasklist|find /i \"Lambda21ASimulator.exe\"");
                        sb.AppendLine("echo 正在关闭Lambda仿真器...");
                        sb.AppendLine("taskkill /IM Lambda21ASimulator.exe");
                        sb.AppendLine("");
                        break;
                    case "LD20B":
                    case "LD21B":
                    case "LD5M":
                        sb.AppendLine("tasklist|find /i \"Lambda5MSimulator.exe\"");
                        sb.AppendLine("echo 正在关闭Lambda仿真器...");
                        sb.AppendLine("taskkill /IM Lambda5MSimulator.exe");
                        sb.AppendLine("");
                        break;
                    case "LD3S":
                        sb.AppendLine("tasklist|find /i \"Lambda3SSimulator.exe\"");
                        sb.AppendLine("echo 正在关闭Lambda仿真器...");
                        sb.AppendLine("taskkill /IM Lambda3SSimulator.exe");
                        sb.AppendLine("");
                        break;
                    case "EX30A":
                    case "EX31A":
                    case "EX35A":
                    case "EX36A":
                        // Drops the last letter of the five-character types in this group to form
                        // the simulator name.
                        string simuName = conn.Substring(0, 4);
                        sb.AppendLine("tasklist|find /i \"" + simuName + "Simulator.exe\"");
                        sb.AppendLine("echo 正在关闭" + simuName + "仿真器...");
                        sb.AppendLine("taskkill /IM " + simuName + "Simulator.exe");
                        sb.AppendLine("");
                        break;
                    case "EX33":
                        sb.AppendLine("tasklist|find /i \"EX33Simulator.exe\"");
                        sb.AppendLine("echo 正在关闭EX33仿真器...");
                        sb.AppendLine("taskkill /IM EX33Simulator.exe");
                        sb.AppendLine("");
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 启动MelroRix仿真器
        /// </summary>
        /// <returns></returns>
        private string OpenMelroRixSimulators()
        {
            StringBuilder sb = new StringBuilder();
            // The loop index is the controller's position in the Bus list and is passed to some
            // simulators as an argument; for the third controller i is 2, giving the pair 0 2.
            // Each read of Connections reparses the file.
            for (int i = 0; i < Connections.Count; i++)
            {
                string busName = Connections[i];
                switch (busName)
                {
                    case "LD5S":
                    case "LD5D":
                    case "LD5E":
                        sb.AppendLine("echo 正在启动Lambda仿真器...");
                        // This group quotes the type argument, the 21A group passes it bare, and
                        // the last group passes no type at all.
                        sb.AppendLine("start \"Lambda\" \"%~dp0\\DriverCH365\\LambdaSimulator.exe\" \"" + busName + "\"");
                        sb.AppendLine("");
                        break;
                    case "LD3S":
                        sb.AppendLine("echo 正在启动Lambda仿真器...");
                        sb.AppendLine("start \"Lambda\" \"%~dp0\\DriverCH365\\Lambda3SSimulator.exe\" \"" + busName + "\"");
                        sb.AppendLine("");
                        break;
                    case "LD20A":
                    case "LD21A":
                        sb.AppendLine("echo 正在启动Lambda仿真器...");
                        sb.AppendLine("start \"Lambda\" \"%~dp0\\DriverCH365\\Lambda21ASimulator.exe\" " + busName);
                        sb.AppendLine("");
                        break;
                    case "LD20B":
                    case "LD21B":
                    case "LD5M":
                        sb.AppendLine("echo 正在启动Lambda仿真器...");
                        sb.AppendLine("start \"Lambda\" \"%~dp0\\DriverCH365\\Lambda5MSimulator.exe\" 0 " + i + " " + busName);
                        sb.AppendLine("");
                        break;
                    case "EX30A":
                    case "EX31A":
                    case "EX35A":
                    case "EX36A":
                    case "EX33":
                        // The four-character case keeps its whole type and the five-character ones
                        // drop their last letter, matching the names used in the stop script.
                        string simuName = busName.Substring(0, 4);
                        sb.AppendLine("echo 正在启动" + simuName + "仿真器...");
                        sb.AppendLine("start \"" + simuName + "\" \"%~dp0\\DriverCH365\\" + simuName + "Simulator.exe\" 0 " + i);
                        sb.AppendLine("");
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 总线控制器类型
        /// </summary>
        private List<string> Connections
        {
            get
            {
                connections = new List<string>();

                if (!File.Exists(this.ConnectionPath))
                    return connections;

                try
                {
                    XmlDocument xml = new XmlDocument();
                    xml.Load(this.ConnectionPath);
                    // Expects a Connection root with a Bus child. Each Controller element adds its
                    // Type attribute in document order, or null if the attribute is absent, and
                    // null matches no case in the switches.
                    foreach (XmlNode node in xml["Connection"]["Bus"].ChildNodes)
                    {
                        if (node.Name == "Controller")
                        {
                            string controllerType = node.Attributes["Type"]?.Value;
                            connections.Add(controllerType);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A malformed file or a missing root or Bus element shows a message and yields
                    // an empty list, so the script gets no stop or start blocks.
                    MessageBox.Show("Class: RunSimulatorCommand Func: Connections_get\n" + ex.Message + "\n" + ex.StackTrace, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    connections.Clear();
                }
                return connections;
            }
        }
    }
}
