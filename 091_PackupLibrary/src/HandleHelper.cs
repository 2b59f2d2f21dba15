/*
 * Runs handle.exe from a given folder against a quoted path and turns the lines of its standard
 * output into path strings. GetHandleFile starts the tool hidden, keeps qualifying lines from the
 * asynchronous output callback, waits for exit, then builds one path per kept line. Error output,
 * nonzero exit codes and exceptions are written to Log; exceptions are then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Packup.Library
{
    public class HandleHelper
    {
        /// <summary>
        /// Looked up only inside processWorkingPath, not on the system search path.
        /// </summary>
        static readonly string runFile = "handle.exe";

        /// <summary>
        /// Returns an empty list when no line qualifies; when handle.exe is missing, the
        /// FileNotFoundException is logged by the catch below and rethrown.
        /// </summary>
        public static List<string> GetHandleFile(string path, string processWorkingPath)
        {
            // Filled from the output callback, which runs on another thread; it is read only after
            // WaitForExit returns.
            List<string[]> lstData = new List<string[]>();
            List<string> result = new List<string>();
            try
            {
                var handleFile = Path.Combine(processWorkingPath, runFile);
                if(!File.Exists(handleFile))
                {
                    throw new FileNotFoundException("文件：" + handleFile + " 不存在");
                }
                using (Process itemprocess = new Process())
                {
                    itemprocess.StartInfo.FileName = handleFile;
                    itemprocess.StartInfo.Arguments = FormatPath(path);
                    itemprocess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    itemprocess.StartInfo.RedirectStandardInput = true;
                    itemprocess.StartInfo.RedirectStandardOutput = true;
                    itemprocess.StartInfo.RedirectStandardError = true;
                    itemprocess.OutputDataReceived += delegate (Object sender, DataReceivedEventArgs e)
                    {
                        if (e == null || string.IsNullOrWhiteSpace(e.Data)) return;
                        string data = e.Data;
                        List<string> tmpdata = data?.Split(' ')?.ToList();
                        // A kept line must start with a token ending in .exe, checked
                        // case-sensitively, while explorer.exe is excluded in any casing;
                        // splitting on single spaces leaves empty tokens for runs of spaces, which
                        // the loop drops.
                        if (tmpdata[0].EndsWith(".exe") && (tmpdata[0].ToLower() != "explorer.exe"))
                        {
                            List<string> ldata = new List<string>();
                            for (int i = 0; i < tmpdata.Count; i++)
                            {
                                if (!string.IsNullOrEmpty(tmpdata[i]))
                                {
                                    ldata.Add(tmpdata[i]);
                                }
                            }
                            if (ldata.Count > 0)
                            {
                                lstData.Add(ldata.ToArray());
                            }
                        }
                    };
                    itemprocess.ErrorDataReceived += delegate (Object sender, DataReceivedEventArgs e)
                    {
                        if (e != null && !string.IsNullOrWhiteSpace(e.Data))
                        {
                            Log.Write("HandleHelper.GetHandleFile执行错误:" + e.Data);
                        }
                    };
                    // Redirecting the standard streams requires UseShellExecute to be false.
                    itemprocess.StartInfo.UseShellExecute = false;
                    itemprocess.StartInfo.CreateNoWindow = true;
                    itemprocess.Start();

                    itemprocess.BeginOutputReadLine();
                    itemprocess.BeginErrorReadLine();

                    // The parameterless WaitForExit also waits for redirected asynchronous output
                    // to finish, so lstData is complete afterwards.
                    itemprocess.WaitForExit();
                    // A nonzero exit code is only logged; lines already gathered are still parsed
                    // below.
                    if (itemprocess.ExitCode != 0)
                    {
                        Log.Write("HandleHelper.GetHandleFile运行" + runFile + "失败，错误码:" + itemprocess.ExitCode + Environment.NewLine + "路径:" + (string.IsNullOrWhiteSpace(path) ? "" : path));
                        itemprocess.Close();
                    }
                    else
                    {
                        itemprocess.Close();
                    }
                    if (lstData.Count > 0)
                    {
                        foreach (var item in lstData)
                        {
                            // Lines with fewer than seven tokens are dropped. Seven tokens t0 to
                            // t6 give Path.Combine(t6, t0); with more, t6 onward are rejoined with
                            // single spaces, so t6 "C:\my" and t7 "dir" give Path.Combine("C:\my
                            // dir", t0).
                            if (item.Length == 7)
                            {
                                result.Add(Path.Combine(item[6], item[0]));
                            }
                            if (item.Length > 7)
                            {
                                string dataStr = item[6];
                                for (int k = 7; k < item.Length; k++)
                                {
                                    dataStr = dataStr + " " + item[k];
                                }
                                result.Add(Path.Combine(dataStr, item[0]));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write("HandleHelper.GetHandleFile运行" + runFile + "异常，异常信息:" + ex.Message + Environment.NewLine + " 路径：" + (string.IsNullOrWhiteSpace(path) ? "" : path) + Environment.NewLine + " 程序路径：" + processWorkingPath);
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Double quotes keep a path containing spaces as a single argument.
        /// </summary>
        static string FormatPath(string path)
        {
            return "\"" + path + "\"";
        }
    }
}
