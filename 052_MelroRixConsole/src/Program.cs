/*
 * Starts the executable in this program's base directory that is named after the current process
 * (up to the first dot), passing on this program's arguments, re-quoted. Each line of that
 * process's standard output is printed to this console until the stream ends, then the program
 * waits for it to exit. Any exception is swallowed, so a failure produces no output.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.IO;

namespace MelroRix_Console
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                // For a process named "Tool.Console", Split keeps "Tool", so "Tool.exe" is
                // started.
                string cmdName = Process.GetCurrentProcess().ProcessName.Split('.')[0];
                string consolePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, cmdName + ".exe");
                Process process = new Process();
                process.StartInfo = new ProcessStartInfo();
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.FileName = consolePath;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                // Redirecting standard output requires UseShellExecute to be false.
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;
                if (args != null && args.Length > 0)
                {
                    var sb = new System.Text.StringBuilder();
                    for (int i = 0; i < args.Length; ++i)
                    {
                        if (sb.Length > 0)
                            sb.Append(" ");
                        sb.Append(QuoteArgument(args[i]));
                    }
                    process.StartInfo.Arguments = sb.ToString();
                }
                process.Start();
                StreamReader output = process.StandardOutput;
                // If the child writes nothing, ReadLine returns null and an empty line is printed.
                Console.WriteLine(output.ReadLine());
                while (!output.EndOfStream)
                {
                    Console.WriteLine(output.ReadLine());
                }
                process.WaitForExit();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Backslashes stay literal unless they come before a quote. Before an embedded quote,
        /// pending backslashes are doubled and one more is added. For a\"b this yields "a\\\"b",
        /// and null becomes "".
        /// </summary>
        private static string QuoteArgument(string arg)
        {
            var sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char ch in arg ?? string.Empty)
            {
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (ch == '"')
                    sb.Append('\\', backslashes * 2 + 1);
                else
                    sb.Append('\\', backslashes);
                sb.Append(ch);
                backslashes = 0;
            }
            // Trailing backslashes are doubled so the closing quote is not escaped, e.g. C:\dir\
            // becomes "C:\dir\\".
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }
    }
}
