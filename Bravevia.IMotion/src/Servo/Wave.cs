/*
 * Models a servo drive's oscilloscope: which drive memory words are sampled, how a raw sampled
 * word becomes a variable's value, the trigger settings, and the variables shown on screen,
 * including ones computed from others. WaveMonitorTarget runs the sampling. BeginMonitor resets
 * WaveData with one RingBuffer per WaveItem and starts a timer whose Pick reads each word through
 * the driver's communicator, converts the samples for each item and writes them to that item's
 * buffer, then raises OnWaveDataReading. Values passed to a monitor item's ReceiveData also fire
 * DataReceived, so a CalculatorWaveMonitorItem can queue each source's samples and evaluate its
 * expression one row at a time. Sampling stops on EndMonitor, on Dispose, or once the picked count
 * reaches the capacity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Bravevia.IMotion.Config;
using Bravevia.IMotion.Lib;
using Newtonsoft.Json;

namespace Bravevia.IMotion.Servo
{
    /// <summary>A word of drive memory that the oscilloscope reads.</summary>
    public struct WaveAddress
    {
        public WaveAddress(uint address) { Address = address; }
        public uint Address { get; }
        public override string ToString() => $"0x{Address:X8}";
    }

    /// <summary>A sampled variable: the low DataBits bits of a memory word, signed or not.</summary>
    public class WaveItem
    {
        public WaveItem() { }
        public WaveItem(uint address, byte dataBits, bool signed = true) { Address = address; DataBits = dataBits; Signed = signed; }
        public uint Address { get; set; }
        public byte DataBits { get; set; } = 32;
        public byte DataBit => DataBits;
        public bool Signed { get; set; } = true;
        /// <summary>
        /// Counts whole bytes only, rounding down, so 12 bits give a Length of 1.
        /// </summary>
        [JsonIgnore] public int Length => DataBits / 8;
        [JsonIgnore] public WaveAddress WaveAddress => new WaveAddress(Address);

        /// <summary>The variable's value in a sampled word.</summary>
        public double Convert(long word)
        {
            // Clamps the width to 1..64 so the shifts below stay valid; a DataBits of 0 is read as
            // 1 bit.
            int bits = Math.Min(64, Math.Max(1, (int)DataBits));
            // A full 64-bit word is returned as is, because 1L << 64 would not give a 64-bit mask.
            if (bits == 64) return word;
            // Keeps only the low bits, e.g. 16 bits of the word 0x1234FFFF give 0xFFFF = 65535.
            long value = word & ((1L << bits) - 1);
            // Sign extension: when the top kept bit is set, 2^bits is subtracted, so 65535 read as
            // signed 16 bits gives 65535 - 65536 = -1, while unsigned it stays 65535.
            return Signed && (value & (1L << (bits - 1))) != 0 ? value - (1L << bits) : value;
        }

        /// <summary>
        /// All three settings take part, so WaveData, which uses WaveItem as its key, gives one
        /// buffer to items that match in address, width and sign.
        /// </summary>
        public override bool Equals(object obj) => obj is WaveItem o && o.Address == Address && o.DataBits == DataBits && o.Signed == Signed;
        /// <summary>
        /// Shift binds tighter than XOR, so the width lands in the top byte over the address;
        /// Signed is left out, so items differing only in sign share a hash but Equals still tells
        /// them apart.
        /// </summary>
        public override int GetHashCode() => (int)Address ^ DataBits << 24;
    }

    public enum IntegerTypeEnum { S8, U8, S16, U16, S32, U32 }

    public enum WaveTriggerPositionEnum : byte
    {
        [Description("0%")] P0, [Description("25%")] P25, [Description("50%")] P50, [Description("75%")] P75, [Description("100%")] P100
    }
    public enum WaveTriggerSingleEnum : byte { [Description("single")] Single, [Description("repeat")] Repeat }
    public enum WaveTriggerConditionEnum : byte { [Description("trigger A")] A, [Description("trigger B")] B, [Description("A or B")] AOrB, [Description("A and B")] AAndB }
    public enum WaveTriggerFilterEnum : byte { [Description("no filter")] None, [Description("filter 2 samples")] F2, [Description("filter 4 samples")] F4, [Description("filter 8 samples")] F8 }
    public enum WaveTriggerSlopeEnum : byte { [Description("rising edge")] Rising, [Description("falling edge")] Falling, [Description("both edges")] Both }

    public class WaveTriggerItem
    {
        public uint Address { get; set; }
        public byte DataBits { get; set; }
        public byte Filter { get; set; }
        public int Level { get; set; }
        public byte Slope { get; set; }
    }

    /// <summary>The condition of a burst sampling: where the trigger sits in the record and the two trigger sources.</summary>
    public class WaveTrigger
    {
        public byte Position { get; set; }
        public byte Single { get; set; }
        public byte Condition { get; set; }
        public WaveTriggerItem TriggerA { get; set; } = new WaveTriggerItem();
        public WaveTriggerItem TriggerB { get; set; } = new WaveTriggerItem();
    }

    /// <summary>Equal triggers have the same settings (two missing triggers are equal).</summary>
    public class WaveTriggerEqualityComparer : IEqualityComparer<WaveTrigger>
    {
        /// <summary>
        /// A missing trigger item keys as "-", so it never matches a present one.
        /// </summary>
        static string Key(WaveTriggerItem p) => p == null ? "-" : $"{p.Address},{p.DataBits},{p.Filter},{p.Level},{p.Slope}";
        static string Key(WaveTrigger p) => p == null ? "-" : $"{p.Position},{p.Single},{p.Condition};{Key(p.TriggerA)};{Key(p.TriggerB)}";
        /// <summary>
        /// Comparing the keys compares every field of the trigger and both of its items;
        /// GetHashCode uses the same key, so it agrees with Equals.
        /// </summary>
        public bool Equals(WaveTrigger x, WaveTrigger y) => Key(x) == Key(y);
        public int GetHashCode(WaveTrigger obj) => Key(obj).GetHashCode();
    }

    /// <summary>
    /// A variable on the oscilloscope. Samples received while it is enabled wait in Buffer (scaled by nothing) until
    /// drawn; computed variables that read it get every sample.
    /// </summary>
    public abstract class BaseWaveMonitorItem : IMonitorItem
    {
        public string Name { get; set; }
        public virtual string CompleteName => Name;
        public string Classification { get; set; }
        public bool Enabled { get; set; }
        public decimal PickRate { get; set; } = 1;
        public decimal PickFactor { get; set; } = 1;
        public double Offset { get; set; }
        public bool IsHorizontalAxisTop { get; set; }
        [JsonIgnore] public virtual WaveItem PickWaveItem { get; protected set; }
        [JsonIgnore] public WaveItem TriggerAddress => PickWaveItem;
        [JsonIgnore] public List<double> Buffer { get; } = new List<double>();
        internal event Action<BaseWaveMonitorItem, double[]> DataReceived;

        public void ReceiveData(double[] data)
        {
            // Only an enabled item stores samples, but the event below still fires, so computed
            // variables keep receiving input from hidden sources.
            if (Enabled) Buffer.AddRange(data);
            DataReceived?.Invoke(this, data);
        }

        public override string ToString() => CompleteName;
    }

    /// <summary>A variable of the drive configuration.</summary>
    public class WaveMonitorItem : BaseWaveMonitorItem
    {
        public WaveMonitorItem(WaveConfigItem item)
        {
            Name = item.Name;
            Classification = item.Classification;
            PickRate = item.PickRate;
            // Shares the configuration's WaveItem rather than building a new one.
            PickWaveItem = item.PickWaveItem;
            Axis = item.Axis;
        }
        public byte Axis { get; }
        /// <summary>
        /// The shown name adds the axis name, which comes from GetAxisName.
        /// </summary>
        public override string CompleteName => $"{Name}({Axis.GetAxisName()})";
    }

    /// <summary>A variable the user defines by its memory address and integer type.</summary>
    public class CustomWaveMonitorItem : BaseWaveMonitorItem
    {
        IntegerTypeEnum integerType = IntegerTypeEnum.S16;
        public CustomWaveMonitorItem() { PickWaveItem = new WaveItem(0, 16); }
        public string AddressHex
        {
            get => PickWaveItem.Address.ToString("X8");
            // Accepts hex with or without a "0x" prefix and surrounding spaces, and null reads as
            // address 0; width and sign are carried over from the current item, and text that is
            // not hex makes uint.Parse throw.
            set => PickWaveItem = new WaveItem(uint.Parse((value ?? "0").Trim().Replace("0x", ""), NumberStyles.HexNumber), PickWaveItem.DataBits, PickWaveItem.Signed);
        }
        public IntegerTypeEnum IntegerType
        {
            get => integerType;
            set
            {
                integerType = value;
                var name = value.ToString();
                // The enum name holds both settings: "U16" gives 16 bits unsigned, and "S8" gives
                // 8 bits signed.
                PickWaveItem = new WaveItem(PickWaveItem.Address, byte.Parse(name.Substring(1)), name[0] == 'S');
            }
        }
    }

    /// <summary>A variable read back from a wave file.</summary>
    public class FileWaveMonitorItem : BaseWaveMonitorItem
    {
        [JsonIgnore] public FileInfo FileInfo { get; set; }
        public string FileName => FileInfo?.Name;
    }

    /// <summary>
    /// A computed variable: an expression of other variables, named x0, x1, … in the order given. Each sample is
    /// computed once every source has one.
    /// </summary>
    public class CalculatorWaveMonitorItem : BaseWaveMonitorItem
    {
        DataTable table;

        public CalculatorWaveMonitorItem(BaseWaveMonitorItem[] items, string expression) { Initialize(items, expression); }

        public string Expression { get; private set; }
        public string Status { get; set; }
        public (BaseWaveMonitorItem, Queue<double>)[] Buffer2 { get; private set; } = new (BaseWaveMonitorItem, Queue<double>)[0];

        public void Initialize(BaseWaveMonitorItem[] items, string expression)
        {
            // Detaches from the previous sources first, so a source dropped from the list stops
            // feeding this item and one kept is not subscribed twice.
            foreach (var (item, _) in Buffer2) item.DataReceived -= Source_DataReceived;
            // Each source gets its own queue, and its position in the array fixes its column name
            // x0, x1, and so on.
            Buffer2 = items.Select(p => (p, new Queue<double>())).ToArray();
            foreach (var (item, _) in Buffer2) item.DataReceived += Source_DataReceived;
            Expression = expression;
            table = new DataTable();
            // Columns x0..xn-1 hold one sample from each source, and y below is a computed column
            // that DataTable evaluates from the expression.
            for (int i = 0; i < items.Length; i++) table.Columns.Add("x" + i, typeof(double));
            // An invalid expression throws here; table is then null, Status carries the message,
            // and incoming samples are queued but never computed.
            try { table.Columns.Add("y", typeof(double), expression); }
            catch (Exception ex) { table = null; Status = ex.Message; }
        }

        void Source_DataReceived(BaseWaveMonitorItem source, double[] data)
        {
            // A source listed twice gets every sample in each of its queues.
            foreach (var (item, queue) in Buffer2.Where(p => p.Item1 == source)) foreach (var d in data) queue.Enqueue(d);
            if (table == null || Buffer2.Length == 0) return;
            // Emits one value per complete set: with 3 samples queued for x0 and 1 for x1, one row
            // is computed and x0 keeps 2.
            while (Buffer2.All(p => p.Item2.Count > 0))
            {
                var row = table.NewRow();
                for (int i = 0; i < Buffer2.Length; i++) row[i] = Buffer2[i].Item2.Dequeue();
                table.Rows.Add(row);
                var y = row["y"];
                // Clearing right after reading y keeps the table at no more than one row.
                table.Rows.Clear();
                // A result that is not a double, such as DBNull, is reported as NaN.
                ReceiveData(new[] { y is double d ? d : double.NaN });
            }
        }
    }

    public class WaveConfigItem
    {
        public WaveConfigItem(byte axis, WaveItemConfig config)
        {
            Axis = axis;
            Name = config.Name;
            Classification = config.Classification;
            PickRate = config.PickRate;
            // The register is resolved to an address for this axis by Registers.Axis; the sign
            // setting keeps WaveItem's default of signed.
            PickWaveItem = new WaveItem(Registers.Axis(axis, config.Register), config.DataBits);
        }
        public byte Axis { get; }
        public string Name { get; }
        public string Classification { get; }
        public decimal PickRate { get; }
        public WaveItem PickWaveItem { get; }
        public bool Available => true;
    }

    public class WaveConfigExpressionItem
    {
        public WaveConfigExpressionItem(byte axis, WaveExpressionConfig config, IEnumerable<WaveItem> items)
        {
            Axis = axis;
            Name = config.Name;
            ActualExpression = config.Expression;
            RelatedWaveItems = items.ToList();
        }
        public byte Axis { get; }
        public string Name { get; }
        public string ActualExpression { get; }
        public List<WaveItem> RelatedWaveItems { get; }
        /// <summary>
        /// The largest byte length among the related items, or 0 when there are none.
        /// </summary>
        public int Length => RelatedWaveItems.Select(p => p.Length).DefaultIfEmpty(0).Max();
        public bool Effective => RelatedWaveItems.Count > 0;
    }

    /// <summary>Samples waiting to be drawn, the newest Capacity kept.</summary>
    public class RingBuffer
    {
        readonly Queue<double> queue = new Queue<double>();
        public RingBuffer(int capacity) { Capacity = capacity; }
        public int Capacity { get; }

        public void Write(IEnumerable<double> values)
        {
            // When the buffer is full, the oldest sample is dropped before each new one, so the
            // newest Capacity remain; the lock serializes Write with ReadAll.
            lock (queue) foreach (var v in values) { if (queue.Count >= Capacity) queue.Dequeue(); queue.Enqueue(v); }
        }

        /// <summary>Takes all samples; false when there are none.</summary>
        public bool ReadAll(out double[] data)
        {
            // Copying and clearing under one lock means a sample written between the two steps is
            // neither lost nor returned twice.
            lock (queue) { data = queue.ToArray(); queue.Clear(); }
            return data.Length > 0;
        }
    }

    /// <summary>
    /// The oscilloscope: while monitoring it reads the samples of the chosen words every 50 ms, keeps them per
    /// variable in WaveData and reports them; it stops by itself after capacity samples of a variable.
    /// </summary>
    public class WaveMonitorTarget : BaseTarget
    {
        Timer timer;
        (WaveAddress, WaveItem[])[] items;
        /// <summary>
        /// picked counts samples per word since BeginMonitor, and is compared with capacity.
        /// </summary>
        int capacity, picked;

        public WaveMonitorTarget(Driver driver) : base(driver)
        {
            Config = new WaveConfig(driver.Config, driver.ServoAxes);
        }

        public WaveConfig Config { get; }
        public Dictionary<WaveItem, RingBuffer> WaveData { get; } = new Dictionary<WaveItem, RingBuffer>();
        public WaveTrigger Trigger { get; private set; }
        public event Action<WaveItem[]> OnWaveDataReading;
        public event Action OnWaveDataReadingComplete;

        public bool ValidateMonitorItems(WaveAddress[] addresses, out string msg)
        {
            msg = addresses.Length == 0 ? Lang.GetText("Please select the waveform variables") : null;
            return addresses.Length > 0;
        }

        /// <summary>Starts sampling the words (period in 62.5 µs units); the trigger goes with the request.</summary>
        public bool BeginMonitor(byte period, (WaveAddress, WaveItem[])[] items, WaveTrigger trigger, int capacity, out string msg)
        {
            // Stops any earlier run first, so only one timer is active.
            EndMonitor();
            msg = null;
            if (!Driver.IsOpen) { msg = Lang.GetText("drive connection is abnormal"); return false; }
            this.items = items;
            this.capacity = capacity;
            picked = 0;
            Trigger = trigger;
            lock (WaveData)
            {
                WaveData.Clear();
                // Each variable gets a buffer of 1 << 20 = 1,048,576 samples; because the indexer
                // overwrites, equal items end up with a single buffer.
                foreach (var item in items.SelectMany(p => p.Item2)) WaveData[item] = new RingBuffer(1 << 20);
            }
            // The Wave flag is set on the driver mode before the timer starts, and EndMonitor
            // clears it.
            Driver.Mode |= DriverMode.Wave;
            // The first tick fires at once, then every 50 ms, on a thread-pool thread.
            timer = new Timer(_ => Pick(), null, 0, 50);
            return true;
        }

        public void EndMonitor()
        {
            timer?.Dispose();
            timer = null;
            Driver.Mode &= ~DriverMode.Wave;
        }

        void Pick()
        {
            // If an earlier Pick still holds the lock, this tick is skipped rather than queued, so
            // reads never overlap.
            if (!Monitor.TryEnter(this)) return;
            try
            {
                // A null timer means EndMonitor has already run, so no more reading takes place.
                if (timer == null) return;
                var words = items.Select(p => Driver.Communicator.ReadWave(p.Item1.Address)).ToArray();
                // Example: words that return 5 and 3 values give most = 5, and the shorter one is
                // padded with its last value twice; a word that returns nothing is padded with 0
                // from LastOrDefault.
                int most = words.Max(p => p.Length);
                for (int i = 0; i < items.Length; i++)
                {
                    // A sample holds every word: a word with fewer new values keeps its last one.
                    var samples = words[i].Concat(Enumerable.Repeat(words[i].LastOrDefault(), most - words[i].Length)).ToArray();
                    foreach (var item in items[i].Item2) WaveData[item].Write(samples.Select(item.Convert));
                }
                // picked advances by the longest count, so capacity is measured in samples per
                // word, not in total samples.
                picked += most;
                OnWaveDataReading?.Invoke(items.SelectMany(p => p.Item2).ToArray());
                if (picked >= capacity)
                {
                    // Monitoring ends from inside the timer's own callback, and the completion
                    // event follows after the Wave mode is cleared.
                    EndMonitor();
                    OnWaveDataReadingComplete?.Invoke();
                }
            }
            finally { Monitor.Exit(this); }
        }

        public override void Dispose() => EndMonitor();
    }
}
