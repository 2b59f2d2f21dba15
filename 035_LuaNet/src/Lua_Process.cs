/*
 * Lets scripts get the current process, kill processes by name and start programs, optionally
 * waiting for them, under CLR.Process.
 */
using System.Diagnostics;
using System.IO;

namespace LuaNet;

public static class Lua_Process
{
    [LuaFunction]
    static Process GetCurrentProcess()
    {
        return Process.GetCurrentProcess();
    }

    [LuaFunction]
    static void KillProcessByName(string processName)
    {
        var processes = Process.GetProcessesByName(processName);
        foreach (var p in processes)
        {
            p.Kill();
        }
    }

    [LuaFunction]
    static Process Start(string fileName, string args = null, bool showWindow = false)
    {
        // The path is split, so "tools/run.exe" starts "run.exe" with "tools" as the working
        // directory; CreateNoWindow is set when showWindow is false.
        var info = new ProcessStartInfo
        {
            FileName = Path.GetFileName(fileName),
            WorkingDirectory = Path.GetDirectoryName(fileName),
            Arguments = args,
            CreateNoWindow = !showWindow,
        };
        return Process.Start(info);
    }

    [LuaFunction]
    static void StartWaitForExit(string fileName, string args, bool showWindow = false, int timeout = int.MaxValue)
    {
        var p = Start(fileName, args, showWindow);
        // Waits at most timeout milliseconds and then returns whether or not the process has
        // exited.
        p.WaitForExit(timeout);
    }
}
