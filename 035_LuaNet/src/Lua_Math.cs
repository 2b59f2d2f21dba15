/*
 * Exposes System.Math operations on doubles to scripts. The NLua constructor registers them under
 * CLR.Math. Each method forwards to the matching Math call. EQ, LE, GE, Less and Great compare
 * with a fixed tolerance.
 */
using System;

namespace LuaNet;

public static class Lua_Math
{
    /// <summary>
    /// Absolute tolerance, not relative: for values in the millions, differences this small are
    /// below double precision, so the comparisons there act almost exactly.
    /// </summary>
    private const double eps = 1e-9;

    [LuaFunction]
    public static double Abs(double value)
    {
        return Math.Abs(value);
    }

    [LuaFunction]
    public static double Acos(double d)
    {
        return Math.Acos(d);
    }

    [LuaFunction]
    public static double Asin(double d)
    {
        return Math.Asin(d);
    }

    [LuaFunction]
    public static double Atan(double d)
    {
        return Math.Atan(d);
    }

    [LuaFunction]
    public static double Atan2(double y, double x)
    {
        return Math.Atan2(y, x);
    }

    [LuaFunction]
    public static double Ceiling(double a)
    {
        return Math.Ceiling(a);
    }

    [LuaFunction]
    public static double Cos(double d)
    {
        return Math.Cos(d);
    }

    [LuaFunction]
    public static double Cosh(double value)
    {
        return Math.Cosh(value);
    }

    [LuaFunction]
    public static double Exp(double d)
    {
        return Math.Exp(d);
    }

    [LuaFunction]
    public static double Floor(double d)
    {
        return Math.Floor(d);
    }

    [LuaFunction]
    public static double IEEERemainder(double x, double y)
    {
        return Math.IEEERemainder(x, y);
    }

    [LuaFunction]
    public static double Log(double d)
    {
        return Math.Log(d);
    }

    [LuaFunction]
    public static double Log(double a, double newBase)
    {
        return Math.Log(a, newBase);
    }

    [LuaFunction]
    public static double Log10(double d)
    {
        return Math.Log10(d);
    }

    [LuaFunction]
    public static double Max(double val1, double val2)
    {
        return Math.Max(val1, val2);
    }

    [LuaFunction]
    public static double Min(double val1, double val2)
    {
        return Math.Min(val1, val2);
    }

    [LuaFunction]
    public static double Pow(double x, double y)
    {
        return Math.Pow(x, y);
    }

    [LuaFunction]
    public static double Round(double a)
    {
        // Math.Round rounds halves to even by default, so 2.5 gives 2 and 3.5 gives 4.
        return Math.Round(a);
    }

    [LuaFunction]
    public static double Round(double value, int digits)
    {
        // digits must be between 0 and 15, or Math.Round throws.
        return Math.Round(value, digits);
    }

    [LuaFunction]
    public static int Sign(double value)
    {
        // Math.Sign throws on NaN.
        return Math.Sign(value);
    }

    [LuaFunction]
    public static double Sin(double a)
    {
        return Math.Sin(a);
    }

    [LuaFunction]
    public static double Sinh(double value)
    {
        return Math.Sinh(value);
    }

    [LuaFunction]
    public static double Sqrt(double d)
    {
        return Math.Sqrt(d);
    }

    [LuaFunction]
    public static double Tan(double a)
    {
        return Math.Tan(a);
    }

    [LuaFunction]
    public static double Tanh(double value)
    {
        return Math.Tanh(value);
    }

    [LuaFunction]
    public static double Truncate(double d)
    {
        return Math.Truncate(d);
    }

    [LuaFunction]
    public static bool EQ(double a, double b)
    {
        // 0.1 + 0.2 and 0.3 differ by about 5.6e-17, below eps, so they compare equal.
        return Math.Abs(a - b) < eps;
    }

    [LuaFunction]
    public static bool LE(double a, double b)
    {
        // Also true when a is above b by less than eps, e.g. a = 1 + 5e-10 and b = 1.
        return b - a > -eps;
    }

    [LuaFunction]
    public static bool GE(double a, double b)
    {
        return a - b > -eps;
    }

    [LuaFunction]
    public static bool Less(double a, double b)
    {
        // b must exceed a by more than eps, so two values within eps of each other are neither
        // Less nor Great.
        return b - a > eps;
    }

    [LuaFunction]
    public static bool Great(double a, double b)
    {
        return a - b > eps;
    }
}
