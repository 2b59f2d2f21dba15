/*
 * Classifies servo parameters by their flag bits, decides whether a value may be written to one,
 * and keeps a per-link history of request waiting times. ParameterUtil reads only a parameter's
 * Flags, Min and Max. Channel keeps one list per transmitter object in a shared dictionary; every
 * access is under a lock on it, Record fills the lists and GetElapseds hands out copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bravevia.IMotion.Servo;

namespace Bravevia.IMotion.Data
{
    public enum EC_DataType { Int16, UInt16, Int32, UInt32, String, StrW10 }

    /// <summary>
    /// Each flag is its own bit, so one parameter can carry several; for example Flags = 3 is both
    /// ReadOnly and RebootEffect.
    /// </summary>
    [Flags]
    public enum ParameterFlags { None = 0, ReadOnly = 1, RebootEffect = 2, Shared = 4, Invisible = 8, Research = 16, Unsaveable = 32, External = 64 }

    /// <summary>The classes of a parameter, from its flags.</summary>
    public static class ParameterUtil
    {
        /// <summary>
        /// HasFlag is true when every bit of the tested flag is set, so each of these tests ignores
        /// the other bits.
        /// </summary>
        public static bool IsReadOnly(Parameter p) => p.Flags.HasFlag(ParameterFlags.ReadOnly);
        public static bool IsRebootEffect(Parameter p) => p.Flags.HasFlag(ParameterFlags.RebootEffect);
        public static bool IsShared(Parameter p) => p.Flags.HasFlag(ParameterFlags.Shared);
        public static bool IsInvisible(Parameter p) => p.Flags.HasFlag(ParameterFlags.Invisible);
        public static bool IsResearch(Parameter p) => p.Flags.HasFlag(ParameterFlags.Research);
        public static bool IsUnsaveable(Parameter p) => p.Flags.HasFlag(ParameterFlags.Unsaveable);

        /// <summary>A writable parameter takes values from Min to Max.</summary>
        public static bool CanSetValue(Parameter p, long value) => p != null && !IsReadOnly(p) && p.Min <= value && value <= p.Max;
    }

    /// <summary>Times of the requests on each link, the newest 1000 kept.</summary>
    public static class Channel
    {
        /// <summary>
        /// Keyed by the transmitter object itself; each list holds its entries oldest first.
        /// </summary>
        static readonly Dictionary<object, List<(double waitingTime, DateTime time)>> elapseds = new Dictionary<object, List<(double waitingTime, DateTime time)>>();

        public static void Record(object transmitter, double waitingTime)
        {
            lock (elapseds)
            {
                if (!elapseds.TryGetValue(transmitter, out var list)) elapseds[transmitter] = list = new List<(double, DateTime)>();
                // Removing the oldest entry before adding keeps each list at no more than 1000
                // entries.
                if (list.Count >= 1000) list.RemoveAt(0);
                list.Add((waitingTime, DateTime.Now));
            }
        }

        /// <summary>The recorded request times of the link, in milliseconds.</summary>
        public static List<(double waitingTime, DateTime time)> GetElapseds(object transmitter)
        {
            // The copy is taken under the lock, so a caller can enumerate it while Record keeps
            // adding; an unknown link gives an empty list.
            lock (elapseds) return elapseds.TryGetValue(transmitter, out var list) ? list.ToList() : new List<(double, DateTime)>();
        }
    }
}
