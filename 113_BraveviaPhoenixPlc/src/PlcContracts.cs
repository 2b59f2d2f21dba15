using System;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.Plc
{
    /// <summary>A scan-level input class of the generated PLC code (CSPLC.&lt;Level&gt;Input).</summary>
    public interface IInput
    {
        void Initialization();
        void Initiate();
        /// <summary>Copies the referenced G values in before a scan.</summary>
        void Read();
        /// <summary>Writes the values the scan changed back out.</summary>
        void Write();
    }

    /// <summary>The entry class of one generated PLC file (CSPLC_&lt;file&gt;.CSPlc).</summary>
    public interface IPLC
    {
        void Initialization();
        void Initiate();
        void Halt();
        void ScanOnCritical();
        void ScanOnNormal();
        void ScanOnIdle();
        void DebugOnCritical();
        void DebugOnNormal();
        void DebugOnIdle();
        void DebugInitialization();
    }

    /// <summary>The generated IO mapping (Bravevia.Phoenix.Plc.Mapping).</summary>
    public interface IMapping
    {
        string GetMappingKey(string inPath);
        bool TryGetMappedOutput(string inPath, out string mappedOutPath);
        void TickIn();
        void TickOut();
    }

    /// <summary>A G path resolved once, read and written through its MemberAccessor.</summary>
    public interface IAccessorObject
    {
        Type MemberType { get; }
        string Path { get; }
        bool CanRead { get; }
        bool CanWrite { get; }
        WeakReference WeakInstance { get; }
        PathItem PathItem { get; }
        bool IsProperty { get; }
        bool IsArray { get; }
        bool IsIndex { get; }
        bool IsValueIndex { get; }
        bool IsDynamicObject { get; }
        bool IsExpandoObject { get; }
        object Value { get; set; }
        IAccessorObject Parent { get; }
    }

    public interface IAccessorObject<T> : IAccessorObject
        where T : struct
    {
        new T Value { get; set; }
    }

    /// <summary>An item of a dispatcher queue.</summary>
    public abstract class MetaBase
    {
    }

    /// <summary>
    /// A queue pumped by its own thread: Run takes the items (Pump) every resolution milliseconds until Halt.
    /// </summary>
    public abstract class QueueDispatcherBase : IDisposable
    {
        protected readonly System.Collections.Concurrent.ConcurrentQueue<MetaBase> queue = new System.Collections.Concurrent.ConcurrentQueue<MetaBase>();
        protected System.Threading.CancellationTokenSource cts = new System.Threading.CancellationTokenSource();
        protected readonly System.Threading.ManualResetEvent waitEvent = new System.Threading.ManualResetEvent(false);
        protected readonly int resolution;
        private System.Threading.Thread thread;

        protected QueueDispatcherBase(string name, int resolution)
        {
            Name = name;
            this.resolution = resolution;
            PLC.AddObj(name, this);
        }

        public string Name { get; private set; }

        public void Push(MetaBase meta)
        {
            queue.Enqueue(meta);
        }

        protected MetaBase Pump()
        {
            MetaBase meta;
            return queue.TryDequeue(out meta) ? meta : null;
        }

        public void Initiate()
        {
            if (thread != null)
                return;
            cts = new System.Threading.CancellationTokenSource();
            waitEvent.Reset();
            thread = new System.Threading.Thread(Run) { IsBackground = true, Name = Name };
            thread.Start();
        }

        public void Halt()
        {
            if (thread == null)
                return;
            cts.Cancel();
            waitEvent.Set();
            if (thread != System.Threading.Thread.CurrentThread)
                thread.Join(1000);
            thread = null;
        }

        protected abstract void Run();

        public void Dispose()
        {
            Halt();
        }
    }

    /// <summary>Kind of a socket packet: a command or result text (Unicode XML) or a file stream.</summary>
    public enum DataClassification
    {
        DataString = 0,
        DataStream = 1
    }

    /// <summary>Header of every packet on the PLC-IDE link: body length in bytes and its kind (Sign).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Header
    {
        public int Length;
        public int Sign;

        public Header(int length, int sign)
        {
            Length = length;
            Sign = sign;
        }
    }

    /// <summary>Header of one uploaded file package: the package number and the part of the file it holds;
    /// the 300-byte Unicode file name follows it.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FileHeader
    {
        public int Index;
        public int Start;
        public int Length;
    }

    /// <summary>The answer to a command: &lt;CMD CODE="..." Success="..."/&gt; or with Fail="reason".</summary>
    public class CommandData
    {
        public CommandData(string code)
        {
            Code = code;
        }

        public string Code { get; private set; }

        public string Success { get; set; }

        public string Fail { get; set; }

        public override string ToString()
        {
            var cmd = new XElement("CMD", new XAttribute("CODE", Code ?? string.Empty));
            if (Success != null)
                cmd.Add(new XAttribute("Success", Success));
            if (Fail != null)
                cmd.Add(new XAttribute("Fail", Fail));
            return cmd.ToString(SaveOptions.DisableFormatting);
        }
    }
}
