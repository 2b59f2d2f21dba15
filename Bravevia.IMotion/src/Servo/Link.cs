using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Bravevia.IMotion.Config;
using Bravevia.IMotion.Data;

namespace Bravevia.IMotion.Servo
{
    /// <summary>The link to the servo drive: reads and writes its memory words and reads the samples of a word.</summary>
    public interface ITransmitter
    {
        bool IsOpen { get; }
        bool Open();
        void Close();
        bool Read(uint address, out long value);
        bool Write(uint address, long value);
        /// <summary>The samples of the word taken since the last call.</summary>
        long[] ReadWave(uint address);
    }

    /// <summary>
    /// Stand-in for the servo drive and its USB link (a device that is not rebuilt): the drive's memory is a table in
    /// this process, starting with the parameter defaults of the drive configuration. A write stores the value; the
    /// samples of a word are the values written to it since the last read of its samples, or its value when none was
    /// written. The drive's own actions (moving, alarms, burst triggers) are not simulated.
    /// </summary>
    public class MemoryTransmitter : ITransmitter
    {
        const int MaxSamples = 1 << 16;
        readonly Dictionary<uint, long> memory = new Dictionary<uint, long>();
        readonly Dictionary<uint, List<long>> samples = new Dictionary<uint, List<long>>();

        public MemoryTransmitter(DriveConfig config)
        {
            for (byte axis = 0; axis < config.Axes; axis++)
                foreach (var p in config.Parameters) memory[Registers.Parameter(axis, p.PrIndex, p.PrSubIndex)] = p.Default;
        }

        public bool IsOpen { get; private set; }
        public bool Open() => IsOpen = true;
        public void Close() => IsOpen = false;

        public bool Read(uint address, out long value)
        {
            lock (memory) memory.TryGetValue(address, out value);
            return IsOpen;
        }

        public bool Write(uint address, long value)
        {
            if (!IsOpen) return false;
            lock (memory)
            {
                memory[address] = value;
                if (!samples.TryGetValue(address, out var list)) samples[address] = list = new List<long>();
                if (list.Count >= MaxSamples) list.RemoveAt(0);
                list.Add(value);
            }
            return true;
        }

        public long[] ReadWave(uint address)
        {
            lock (memory)
            {
                if (samples.TryGetValue(address, out var list) && list.Count > 0)
                {
                    var result = list.ToArray();
                    list.Clear();
                    return result;
                }
                memory.TryGetValue(address, out var value);
                return new[] { value };
            }
        }
    }

    /// <summary>The core's map of the drive memory: parameters, per-axis registers and drive registers.</summary>
    public static class Registers
    {
        public static uint Parameter(byte axis, int prIndex, int prSubIndex) => 0x01000000u | (uint)axis << 16 | (uint)(prIndex & 0xFF) << 8 | (uint)(prSubIndex & 0xFF);
        public static uint Axis(byte axis, ushort register) => 0x02000000u | (uint)axis << 16 | register;

        public const ushort TrialEnable = 0x01, TrialCmd = 0x02, TrialPosition = 0x03, TrialUpper = 0x04, TrialLower = 0x05,
            RangeCmd = 0x06, ServoStatus = 0x07, Alarm = 0x08, SaveEEP = 0x09, MotorFuncCmd = 0x0A, MotorFuncStatus = 0x0B;

        public const uint Reset = 0x03000000, FirmwareErase = 0x03000001, FirmwareData = 0x03000002, FirmwareDone = 0x03000003;
    }

    /// <summary>Sends the driver's requests over the link, one at a time, and records how long each took.</summary>
    public class Communicator
    {
        public Communicator(ITransmitter transmitter) { Transmitter = transmitter; }

        public ITransmitter Transmitter { get; }

        public bool Read(uint address, out long value)
        {
            long v = 0;
            var ok = Timed(() => Transmitter.Read(address, out v));
            value = v;
            return ok;
        }

        public bool Write(uint address, long value) => Timed(() => Transmitter.Write(address, value));

        public long[] ReadWave(uint address)
        {
            long[] result = null;
            Timed(() => (result = Transmitter.ReadWave(address)) != null);
            return result ?? new long[0];
        }

        bool Timed(Func<bool> request)
        {
            lock (this)
            {
                var watch = Stopwatch.StartNew();
                var ok = request();
                Channel.Record(Transmitter, watch.Elapsed.TotalMilliseconds);
                return ok;
            }
        }
    }
}
