using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Numerics;

namespace Bravevia.IMotion.Lib
{
    public static class ExceptionExtension
    {
        /// <summary>The messages of the exception and its inner exceptions, outermost first.</summary>
        public static string GetChainMessage(this Exception ex, string separator = " -> ")
        {
            var messages = new List<string>();
            for (var e = ex; e != null; e = e.InnerException) messages.Add(e.Message);
            return string.Join(separator, messages);
        }

        /// <summary>The message of the innermost exception.</summary>
        public static string GetBaseMessage(this Exception ex) => ex.GetBaseException().Message;
    }

    public static class EnumExtension
    {
        /// <summary>The text of the member's Description attribute (or of its name).</summary>
        public static string GetDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field?.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().FirstOrDefault();
            return Lang.GetText(attribute?.Description ?? value.ToString());
        }
    }

    public static class DictionaryExtension
    {
        public static ReadOnlyDictionary<TKey, TValue> ToReadOnlyDictionary<TKey, TValue>(this IDictionary<TKey, TValue> dictionary) =>
            new ReadOnlyDictionary<TKey, TValue>(dictionary);
    }

    public static class Util
    {
        /// <summary>True when the version is at least the minimum, compared part by part ("1.06.3" ≤ "1.6.10").</summary>
        public static bool VersionValid(string minVersion, string version)
        {
            int[] Parts(string v) => (v ?? "").Split('.').Select(p => int.TryParse(new string(p.TakeWhile(char.IsDigit).ToArray()), out var n) ? n : 0).ToArray();
            var a = Parts(version);
            var b = Parts(minVersion);
            for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
            {
                int x = i < a.Length ? a[i] : 0, y = i < b.Length ? b[i] : 0;
                if (x != y) return x > y;
            }
            return true;
        }
    }

    public static class MathHelper
    {
        /// <summary>The spectrum of the data (zero-padded to a power of two) by the radix-2 fast Fourier transform.</summary>
        public static Complex[] FFT_Frequency(IEnumerable<double> data)
        {
            var values = data.ToArray();
            int n = 1;
            while (n < values.Length) n <<= 1;
            var x = new Complex[n];
            for (int i = 0; i < values.Length; i++) x[i] = values[i];
            for (int i = 1, j = 0; i < n; i++)
            {
                int bit = n >> 1;
                for (; (j & bit) != 0; bit >>= 1) j ^= bit;
                j ^= bit;
                if (i < j) { var t = x[i]; x[i] = x[j]; x[j] = t; }
            }
            for (int len = 2; len <= n; len <<= 1)
            {
                var w = Complex.FromPolarCoordinates(1, -2 * Math.PI / len);
                for (int i = 0; i < n; i += len)
                {
                    Complex wk = 1;
                    for (int k = 0; k < len / 2; k++, wk *= w)
                    {
                        var u = x[i + k];
                        var v = x[i + k + len / 2] * wk;
                        x[i + k] = u + v;
                        x[i + k + len / 2] = u - v;
                    }
                }
            }
            return x;
        }
    }

    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T value) { Value = value; }
        public T Value { get; }
    }

    /// <summary>Marks a window whose texts are not yet all translated.</summary>
    public interface IMultLanguageNotFinished { }

    public enum ExecuteStatus { None, 正在执行, 成功, 失败 }

    /// <summary>Why a window was closed by the program (kept in its Tag).</summary>
    public enum FormCloseReason { None, Disconnect }

    public enum DeviceType { UnKnown = 0, Unknown = UnKnown, Lambda5 }
}
