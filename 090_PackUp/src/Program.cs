/*
 * Starts the packaging tool as a single instance. If another process with the same name is
 * running, its window is brought forward and this process exits. Otherwise Main parses the
 * command-line flags, applies an optional UI language and runs MainWindow, passing a config path
 * when one is given. Embedded DLLs are supplied through an assembly-resolve handler. Any exception
 * that reaches Main is shown in a message box and turned into exit code -1.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PackUp.Properties;

namespace PackUp
{
    public static class Program
    {
        /// <summary>
        /// Set only by the --publish flag in ParseArgument.
        /// </summary>
        internal static bool IsPublish;

        /// <summary>
        /// Assigned only when the program starts without -c; the config-path window is never stored
        /// here.
        /// </summary>
        internal static MainWindow mainWindow;

		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		public static int Main(string[] args)
		{
            // 设置为非处理异常
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);

			// Registered before any window is created, so every later failed assembly load in this
			// domain goes through the embedded-resource lookup.
			AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
			Process currentProcess = Process.GetCurrentProcess();
			// Any other process with the same name counts as a running instance, even one started
			// from a different folder; in that case the arguments are never parsed and the exit
			// code is 0.
			Process[] processesByName = Process.GetProcessesByName(currentProcess.ProcessName);
			for (int i = 0; i < processesByName.Length; i++)
			{
				Process process = processesByName[i];
				if (process.Id != currentProcess.Id)
				{
					HandleRunningInstance(process);
					return 0;
				}
			}
			try
			{
				var argList = new Dictionary<string, string>();
				ParseArgument(args, ref argList);
				if (argList.ContainsKey("Language"))
				{
					// The culture is applied before the window is built, so its resource strings
					// load in the chosen language.
					SetLocal(argList["Language"]);
				}

				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
                if (argList.ContainsKey("Config"))
                {
					Application.Run(new MainWindow(argList["Config"], argList.ContainsKey("Path") ? argList["Path"] : null));
                }
                else
                {
					Application.Run(mainWindow = new MainWindow());
				}

				return 0;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, global::PackUp.Properties.Resources.Msg_WarningTitle);
                return -1;
			}
		}

		/// <summary>
		/// Each of -l, -c and -p consumes the following argument, --publish sets a flag, and
		/// anything else is skipped. For example, "-l en-US -c a.cfg" yields Language=en-US and
		/// Config=a.cfg. A flag given last with no value, or a flag given twice, throws, and both
		/// cases surface as the same single exception.
		/// </summary>
		private static void ParseArgument(string[] args, ref Dictionary<string, string> argList)
		{
			try
			{
				for (var i = 0; i < args.Length; i++)
				{
					var key = args[i];
					switch (key)
					{
						case "-l":
							argList.Add("Language", args[++i]);
							break;
						case "-c":
							argList.Add("Config", args[++i]);
							break;
						case "-p":
							argList.Add("Path", args[++i]);
							break;
						case "--publish":
							IsPublish = true;
							break;
					}
				}
			}
			catch
			{
				throw new Exception("参数输入错误！");
			}
		}

		/// <summary>
		/// An unknown culture name makes the first constructor throw, so nothing is changed and the
		/// error is ignored.
		/// </summary>
		private static void SetLocal(string lang)
		{
			try
			{
				Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
				Thread.CurrentThread.CurrentCulture = new CultureInfo(lang);
				Resources.Culture = new CultureInfo(lang);
			}
			catch
			{
			}
		}

		private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			var resourceName = "PackUp.Resources." + new AssemblyName(args.Name).Name + ".dll";
			using (var manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
			{
				if (manifestResourceStream != null)
				{
					var assemblyBytes = new byte[manifestResourceStream.Length];
					manifestResourceStream.Read(assemblyBytes, 0, assemblyBytes.Length);
					return Assembly.Load(assemblyBytes);
				}

				return null;
			}
		}

		private static void HandleRunningInstance(Process instance)
		{
			NativeMethods.ShowWindowAsync(instance.MainWindowHandle, 1);
			NativeMethods.SetForegroundWindow(instance.MainWindowHandle);
		}
    }
}
