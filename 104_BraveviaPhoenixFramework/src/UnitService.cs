/*
 * Converts values and messages from metric units to the user's unit system. It uses a table
 * mapping each metric unit to its display unit and a divisor. Conversion happens only when the
 * UnitSystem setting is imperial; otherwise values, units and messages pass through unchanged.
 * Three of the methods are also exposed to Lua scripts by SetLuaLibrary.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Linq;
using LuaNet;

namespace Bravevia.Phoenix.Framework
{
    public static class UnitService
    {
        static ConcurrentDictionary<string, UnitMap> unitMaps;
        static Regex metricRegex;
        static Regex numberRegex;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static UnitService()
        {
            unitMaps = new ConcurrentDictionary<string, UnitMap>();
            // Factor is the number of source units that make one target unit: 25.4 mm per inch and
            // 25.4 um per mil. The ms and min entries map to themselves with factor 1.
            unitMaps.TryAdd("mm", new UnitMap { SourceUnit = "mm", TragetUnit = "in", Factor = 25.4 });
            unitMaps.TryAdd("mm/min", new UnitMap { SourceUnit = "mm/min", TragetUnit = "in/min", Factor = 25.4 });
            unitMaps.TryAdd("mm/s^2", new UnitMap { SourceUnit = "mm/s^2", TragetUnit = "in/s^2", Factor = 25.4 });
            unitMaps.TryAdd("mm/s^3", new UnitMap { SourceUnit = "mm/s^3", TragetUnit = "in/s^3", Factor = 25.4 });
            unitMaps.TryAdd("mm/p", new UnitMap { SourceUnit = "mm/p", TragetUnit = "in/p", Factor = 25.4 });
            unitMaps.TryAdd("um", new UnitMap { SourceUnit = "um", TragetUnit = "mil", Factor = 25.4 });
            unitMaps.TryAdd("ms", new UnitMap { SourceUnit = "ms", TragetUnit = "ms", Factor = 1.0 });
            unitMaps.TryAdd("min", new UnitMap { SourceUnit = "min", TragetUnit = "min", Factor = 1.0 });

            numberRegex = new Regex("(-?\\d+\\.?\\d*)");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LuaFunction]
        public static double MetricToSLU(double datum, string unit)
        {
            UnitMap map;
            // Example: under imperial, 254 with "mm" gives 10 inches. An unknown or null unit, or
            // the metric system, gives the datum unchanged.
            return UnitSystem == UnitType.Imperial && unit != null && unitMaps.TryGetValue(unit, out map) ? datum / map.Factor : datum;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LuaFunction]
        public static double MetricFromSLU(double datum, string unit)
        {
            UnitMap map;
            // The inverse of MetricToSLU: under imperial, 10 with "mm" gives 254.
            return UnitSystem == UnitType.Imperial && unit != null && unitMaps.TryGetValue(unit, out map) ? datum * map.Factor : datum;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String MetricToSLU_Unit(String unit)
        {
            UnitMap map;
            return UnitSystem == UnitType.Imperial && unit != null && unitMaps.TryGetValue(unit, out map) ? map.TragetUnit : unit;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LuaFunction]
        public static String MetricToSLU_Msg(String msg)
        {
            // Each number followed by a metric unit, e.g. "25.4mm" or "50 mm/min", is shown in
            // the user's unit system ("1in", "1.969 in/min").
            if (UnitSystem != UnitType.Imperial || string.IsNullOrEmpty(msg))
                return msg;
            // Built on first use and rebuilt after AddUnitMap clears it, so newly added units are
            // matched.
            var regex = metricRegex ?? (metricRegex = new Regex(GenerateRegexStr()));
            return regex.Replace(msg, m =>
            {
                var unit = m.Groups["unit"].Value;
                var value = MetricToSLU(double.Parse(m.Groups["num"].Value, System.Globalization.CultureInfo.InvariantCulture), unit);
                // "0.###" keeps at most three decimals and drops trailing zeros, so "-12.7 mm"
                // becomes "-0.5 in". The spacing between number and unit is kept as it was.
                return value.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture) + m.Groups["space"].Value + MetricToSLU_Unit(unit);
            });
        }

        private static int? slu;
        public static int UnitSystem
        {
            // With no runtime, no setting or no "UnitSystem" key, the value defaults to metric.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The user's unit system (UnitType): the "UnitSystem" setting, read once.
                return slu ?? (slu = Convert.ToInt32(Runtime.Instance?.Setting?["UnitSystem"] ?? UnitType.Metric)).Value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static String GenerateRegexStr()
        {
            // Longest units first, so "mm/min" is not read as "mm".
            var units = string.Join("|", unitMaps.Keys.OrderByDescending(u => u.Length).Select(Regex.Escape));
            // The lookahead rejects a unit that is followed by a letter, "/" or "^", so "5 mm/rev"
            // and "3 mmHg" are left as they are.
            return "(?<num>" + numberRegex + ")(?<space>\\s*)(?<unit>" + units + ")(?![A-Za-z/^])";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool NeedToSLU(string unit)
        {
            UnitMap map;
            // Independent of the unit system: "mm" gives true, "ms" gives false because its factor
            // is 1, and an unknown unit gives false.
            return unit != null && unitMaps.TryGetValue(unit, out map) && map.Factor != 1.0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddUnitMap(string sourceUnit, string targetUnit, double factor)
        {
            // Adds or replaces the entry for sourceUnit.
            unitMaps[sourceUnit] = new UnitMap { SourceUnit = sourceUnit, TragetUnit = targetUnit, Factor = factor };
            metricRegex = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetLuaLibrary(NLua lua)
        {
            // The [LuaFunction] methods become Lua globals of the same name.
            foreach (var method in typeof(UnitService).GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            {
                // Only methods carrying the attribute directly are registered: MetricToSLU,
                // MetricFromSLU and MetricToSLU_Msg. The target is null because they are static.
                if (method.IsDefined(typeof(LuaFunctionAttribute), false))
                    lua.RegisterFunction(method.Name, null, method);
            }
        }
    }
}
