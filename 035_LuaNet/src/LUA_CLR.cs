/*
 * Registers host methods marked with LuaFunctionAttribute as Lua functions under a global CLR
 * table, or under a CLR.<tag> subtable when a tag is given. It also supplies a default set of
 * process, console, file and path helpers for scripts. Every overload of RegistFunctions and
 * RegistFunctionsWithTag ends in the four-argument RegistFunctionsWithTag. That method creates
 * missing tables and picks static or instance methods depending on obj. It then registers each
 * marked method at its path. Instances passed in are held in a static list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace LuaNet;

public static class LUA_CLR
{
    /// <summary>
    /// Name of the global table that every registered function is placed under.
    /// </summary>
    public static readonly string CLR_NAME = "CLR";

    /// <summary>
    /// Holds every obj passed for registration; the list only grows.
    /// </summary>
    private static List<object> refrences = new List<object>();

    public static void RegistFunctions(NLua lua)
    {
        // With no type given, LUA_CLR's own static methods are registered directly under CLR.
        RegistFunctions(lua, typeof(LUA_CLR));
    }

    public static void RegistFunctions(NLua lua, Type type)
    {
        RegistFunctions(lua, type, null);
    }

    public static void RegistFunctions(NLua lua, Type type, object obj)
    {
        LUA_CLR.RegistFunctionsWithTag(lua, type, obj, null);
    }

    public static void RegistFunctionsWithTag(NLua lua, string tag)
    {
        LUA_CLR.RegistFunctionsWithTag(lua, typeof(LUA_CLR), tag);
    }

    public static void RegistFunctionsWithTag(NLua lua, Type type, string tag)
    {
        LUA_CLR.RegistFunctionsWithTag(lua, type, null, tag);
    }

    public static void RegistFunctionsWithTag(NLua lua, Type type, object obj, string tag)
    {
        // CLR is created only when the global is not already a table, so registering again keeps
        // functions added earlier.
        if (!NLua.IsLuaTable(lua[CLR_NAME]))
        {
            lua.NewTable(CLR_NAME);
        }
        string registName = CLR_NAME;
        if (!string.IsNullOrEmpty(tag))
        {
            // The tag is trimmed, so " IO " gives the path "CLR.IO".
            registName = registName + "." + tag.Trim();
            if (!NLua.IsLuaTable(lua[registName]))
            {
                lua.NewTable(registName);
            }
        }
        MethodInfo[] methodInfoArray = null;
        if (obj == null)
        {
            // Without an instance only static methods, public and non-public, are taken.
            methodInfoArray = type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        }
        else
        {
            // With an instance only instance methods are taken, so static methods of that type are
            // left out.
            methodInfoArray = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            refrences.Add(obj);
        }

        foreach (var methodInfo in methodInfoArray)
        {
            foreach (var customAttribute in methodInfo.GetCustomAttributes(false))
            {
                if (customAttribute is LuaFunctionAttribute)
                {
                    // For example, Abs in Lua_Math registered with tag "Math" ends up at
                    // "CLR.Math.Abs".
                    var path = registName + "." + methodInfo.Name;
                    lua.RegisterFunction(path, obj, methodInfo);
                    // A Lua function given for an object parameter reaches the method as a
                    // Func<object, object>, the form the libraries call it in.
                    var places = methodInfo.GetParameters().Where(p => p.ParameterType == typeof(object)).Select(p => p.Position + 1).ToList();
                    if (places.Count > 0)
                    {
                        lua.PassFunctionsAsDelegates(path, places);
                    }
                }
            }
        }
    }

    #region Lua CLR Interface

    [LuaFunction]
    static void KillProcess(string processName)
    {
        // Kills every process with that name; when none match, nothing happens.
        var processes = Process.GetProcessesByName(processName);
        foreach (var p in processes)
        {
            p.Kill();
        }
    }

    [LuaFunction]
    static Process StartProcess(string fileName, string arguments)
    {
        return Process.Start(fileName, arguments);
    }

    [LuaFunction]
    static string GetBaseDirectory()
    {
        // Base directory of the current application domain.
        return AppDomain.CurrentDomain.BaseDirectory;
    }

    [LuaFunction]
    static void WriteLine(string line)
    {
        Console.WriteLine(line);
    }

    [LuaFunction]
    static void DebugLine(string line)
    {
    }

    [LuaFunction]
    static void ThrowLuaException(string message)
    {
        // Lets a script raise a host exception that carries its own message.
        throw new LuaException(message);
    }

    [LuaFunction]
    static void Sleep(int millisecondsTimeout)
    {
        Thread.Sleep(millisecondsTimeout);
    }

    [LuaFunction]
    static void GetFiles(object table, string path, string searchPattern, bool isAll)
    {
        // isAll searches every subdirectory; otherwise only the top directory of path is searched.
        var files = System.IO.Directory.GetFiles(path, searchPattern, isAll ? System.IO.SearchOption.AllDirectories : System.IO.SearchOption.TopDirectoryOnly);
        var count = files.Length;
        for (int i = 0; i < count; i++)
        {
            // Files are stored at keys 0 to count-1, not from 1. The writes go through
            // SetLuaTable, so a value that is not a Lua table is left untouched.
            NLua.SetLuaTable(table, i, files[i]);
        }
    }

    [LuaFunction]
    static string GetFullPath(string root, string path)
    {
        // A rooted path is returned as it is. A relative one is combined with root, or with the
        // application base directory when root is empty. For example, root "" and path "a.lua"
        // give BaseDirectory joined with "a.lua".
        if (Path.IsPathRooted(path))
        {
            return path;
        }

        if (string.IsNullOrEmpty(root))
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
        }

        return Path.Combine(root, path);
    }

    [LuaFunction]
    static bool Exists(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return false;
        }
        return System.IO.File.Exists(path);
    }

    [LuaFunction]
    static string AppendPath(string source, string target, bool isRecursion)
    {
        // Builds search-path entries in Lua's "?" template form and appends them to source.
        if (string.IsNullOrEmpty(source) || string.IsNullOrEmpty(target))
        {
            return source;
        }

        // Contains tests the whole string, so target found anywhere, even inside a longer
        // directory name, leaves source as it was.
        if (source.Contains(target))
        {
            return source;
        }

        var sb = new System.Text.StringBuilder();
        sb.Append(Path.Combine(target, "?.lua;"));
        sb.Append(Path.Combine(target, "?.luac;"));
        if (isRecursion)
        {
            // Collects subdirectories at every depth, each getting its own ?.lua and ?.luac
            // entries.
            var directorys = System.IO.Directory.GetDirectories(target, "*", System.IO.SearchOption.AllDirectories);
            foreach (var directory in directorys)
            {
                sb.Append(Path.Combine(directory, "?.lua;"));
                sb.Append(Path.Combine(directory, "?.luac;"));
            }
        }
        // source is known to be non-empty here. A separator is added only when it is missing, so
        // "a/?.lua" and target "b" give "a/?.lua;b/?.lua;b/?.luac;".
        if (source[source.Length - 1] != ';')
        {
            source += ";" + sb.ToString();
        }
        else
        {
            source += sb.ToString();
        }

        return source;
    }

    [LuaFunction]
    static object GetNull()
    {
        // Gives scripts a way to pass a null value into other host calls.
        return null;
    }

    [global::System.Serializable]
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }
    #endregion
}
