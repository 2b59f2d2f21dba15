/*
 * Ends the running process, optionally after launching a fresh copy of the same executable; a
 * failed launch is only logged.
 */
using System;
using System.Diagnostics;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.DeviceManager
{
  internal static class ProcessHelper
  {
    public static void RestartProcessRoutine()
    {
      try
      {
        new Process()
        {
          StartInfo = {
            FileName = Process.GetCurrentProcess().MainModule.FileName
          }
        }.Start();
      }
      catch (Exception ex)
      {
        Log.Inner(string.Format("重启程序错误：{0}", (object) ex), (string) null);
      }
      // Runs whether or not the new instance started, so a failed restart still ends the
      // application.
      Process.GetCurrentProcess().Kill();
    }

    public static void CloseProcessRoutine(ProcessExitCode routineExitCode)
    {
      Process.GetCurrentProcess().Kill();
    }
  }

  internal enum ProcessExitCode
  {
    Normal = 0,
    Error = 1,
  }
}
