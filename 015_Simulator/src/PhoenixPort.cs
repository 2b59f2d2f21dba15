/*
 * Carries length-prefixed byte packages between two processes over a pair of named pipes, NAME.Tx
 * and NAME.Rx. The Up side owns the server ends and the Down side connects as a client, so each
 * side's write pipe is the other's read pipe. Initialize creates both pipes and starts ReadThread
 * and WriteThread, which wait for the peer; ReadThread then cuts incoming bytes into packages and
 * queues them for Read, while Write stamps a CRC byte and sends asynchronously, counting pending
 * sends. OnMonitorEvery1Second rebuilds or closes the pipes when their state goes bad, and
 * Uninitialize cancels the threads and closes everything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO.Pipes;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace Simulator
{
    public class PhoenixPort
    {
        #region 状态统计
        /// <summary>
        /// Counts whole packages queued by ReadThread, the only writer.
        /// </summary>
        public int m_NumofReadMessage = 0;
        public PipeStream m_ReadPipe = null;
        public Thread m_ReadThread = null;

        /// <summary>
        /// Pending asynchronous sends: raised after each accepted BeginWrite and lowered in its
        /// completion callback. Write drops droppable packages above 500, and Uninitialize waits
        /// for it to reach zero.
        /// </summary>
        public int m_NumofWaittingMessage = 0;
        public int m_NumofWrittenMessage = 0;
        public PipeStream m_WritePipe = null;
        public Thread m_WriteThread = null;

        /// <summary>
        /// Counts exceptions from both threads and from write completions.
        /// </summary>
        public int m_nNumofError = 0;

        #endregion

        public enum Direction
        {
            Up,
            Down,
        }

        #region 内部管道对象
        public readonly string m_Name;
        public readonly Direction m_Dir;
        #endregion

        /// <summary>
        /// Each entry is one complete package; ReadThread fills it and Read drains it, both under a
        /// lock on the queue itself.
        /// </summary>
        public Queue<byte[]> m_ReadQueue = new Queue<byte[]>();

        #region 连接、初始化
        /// <summary>
        /// Milliseconds a Down-side client waits in Connect; on timeout the thread's catch counts
        /// an error and the thread ends.
        /// </summary>
        int m_ConnectTimeOut = 200;
        /// <summary>
        /// Set by Uninitialize to release WaitForConnectionEx and stop the read loop; Initialize
        /// resets it.
        /// </summary>
        private ManualResetEvent m_CancelEvent = new ManualResetEvent(false);

        public PhoenixPort(string name, Direction dir)
        {
            this.m_Name = name;
            this.m_Dir = dir;
        }

        /// <summary>
        /// Returns false, with both pipes null, when creating a pipe throws IOException. On the Up
        /// side this happens when another process already holds the single allowed server instance
        /// of the name. Construction does not connect; the threads do that.
        /// </summary>
        public bool Initialize()
        {
            m_CancelEvent.Reset();
            // A count left from an earlier session would otherwise throttle new writes.
            m_NumofWaittingMessage = 0;
            try
            {
                if (m_Dir == Direction.Up)
                {
                    this.m_ReadPipe = new NamedPipeServerStream(m_Name + ".Tx", PipeDirection.In, 1, TransmissionMode, PipeOptions.Asynchronous);
                    this.m_WritePipe = new NamedPipeServerStream(m_Name + ".Rx", PipeDirection.Out, 1, TransmissionMode, PipeOptions.Asynchronous);
                }
                else
                {
                    this.m_ReadPipe = new NamedPipeClientStream(".", this.m_Name + ".Rx", PipeDirection.In, PipeOptions.Asynchronous);
                    this.m_WritePipe = new NamedPipeClientStream(".", m_Name + ".Tx", PipeDirection.Out, PipeOptions.Asynchronous);
                }
            }
            catch (System.IO.IOException)
            {
                if (m_ReadPipe != null)
                {
                    m_ReadPipe.Close();
                    m_ReadPipe = null;
                }
                if (m_WritePipe != null)
                {
                    m_WritePipe.Close();
                    m_WritePipe = null;
                }

                MessageBox.Show("另一个本应用程序的实例正在运行。");
                return false;
            }

            // New threads are made on every Initialize because a finished Thread cannot be
            // restarted.
            m_ReadThread = new Thread(new ThreadStart(ReadThread));
            m_WriteThread = new Thread(new ThreadStart(WriteThread));

            m_ReadThread.Start();
            m_WriteThread.Start();
            return true;
        }

        public void Uninitialize()
        {
            // Cancelling first lets both threads leave their waits; each then gets up to one
            // second to end before being aborted.
            m_CancelEvent.Set();
            try
            {
                if (m_WriteThread != null)
                {
                    if (!m_WriteThread.Join(1000))
                    {
                        m_WriteThread.Abort();
                    }
                }

                if (m_ReadThread != null)
                {
                    if (!m_ReadThread.Join(1000))
                    {
                        m_ReadThread.Abort();
                    }
                }

            }
            finally
            {
                if (m_ReadPipe != null)
                {
                    m_ReadPipe.Close();
                    m_ReadPipe = null;
                }
                if (m_WritePipe != null)
                {
                    m_WritePipe.Close();
                    m_WritePipe = null;
                }
                // Completion callbacks lower the count before EndWrite, so even sends failing on
                // the closed pipe let this loop finish.
                while (m_NumofWaittingMessage > 0)
                {
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Up side: if either pipe is null, or is neither connected nor waiting for its peer, both
        /// are torn down and recreated so a new client can attach. Down side: the pipes are only
        /// closed, never recreated, when they are in a mixed state, i.e. not both null and not both
        /// connected or connecting. lock(this) keeps two calls from rebuilding at once.
        /// </summary>
        public void OnMonitorEvery1Second()
        {
            lock (this)
            {
                if (m_Dir == Direction.Up)
                {
                    // && binds tighter than ||, so this reads null || (not connecting && not
                    // connected).
                    bool read_disconnected = m_ReadPipe == null || _is_ReadPipeConnecting == false && !m_ReadPipe.IsConnected;
                    bool write_disconnected = m_WritePipe == null || _is_WritePipeConnecting == false && !m_WritePipe.IsConnected;
                    if (read_disconnected || write_disconnected)
                    {
                        Uninitialize();
                        Initialize();
                    }
                }
                else
                {
                    bool readwrite_null = m_ReadPipe == null && m_WritePipe == null;
                    bool readwrite_connected = m_ReadPipe != null && m_WritePipe != null && (_is_ReadPipeConnecting || m_ReadPipe.IsConnected) && (_is_WritePipeConnecting || m_WritePipe.IsConnected);
                    if (!(readwrite_null || readwrite_connected))
                    {
                        Uninitialize();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// True while the matching thread waits for the peer, so the monitor does not take a
        /// not-yet-connected pipe for a dropped one.
        /// </summary>
        bool _is_WritePipeConnecting = false;
        bool _is_ReadPipeConnecting = false;

        public bool IsConnected
        {
            get
            {
                return (m_ReadPipe != null && m_WritePipe != null && m_ReadPipe.IsConnected && m_WritePipe.IsConnected);
            }
        }


        /// <summary>
        /// Returns the oldest package, or null at once when none is queued.
        /// </summary>
        public byte[] Read()
        {
            byte[] package = null;
            lock (m_ReadQueue)
            {
                package = (m_ReadQueue.Count > 0) ? m_ReadQueue.Dequeue() : null;
            }
            return package;
        }

        /// <summary>
        /// A Write entered while another is running returns false instead of waiting.
        /// </summary>
        bool isWriting = false;
        enum WriteError
        {
            Non,
            PipeNullOrDisconnected,
            WaitingMessageFull,
        }
        /// <summary>
        /// Reason of the last refused write; reset to Non after a successful send.
        /// </summary>
        WriteError m_LastWriteError = WriteError.Non;

        /// <summary>
        /// package[0] is the command and package[1] the total length including the trailing CRC
        /// byte. False means not sent: re-entered, pipe null or disconnected, backlog over 500 for
        /// a droppable command, or BeginWrite threw.
        /// </summary>
        public bool Write(byte[] package)
        {
            if (isWriting)
            {
                return false;
            }
            isWriting = true;
            if (m_WritePipe == null || !m_WritePipe.IsConnected)
            {
                if (m_LastWriteError != WriteError.PipeNullOrDisconnected)
                {
                    m_LastWriteError = WriteError.PipeNullOrDisconnected;
                }
                isWriting = false;
                return false;
            }
            const int MAX_WAITTING_MESSAGE = 500;
            // Only droppable commands are refused when the backlog is full; other commands are
            // still sent.
            if (m_NumofWaittingMessage > MAX_WAITTING_MESSAGE && IsThrowable(package[0]))
            {
                if (m_LastWriteError != WriteError.WaitingMessageFull)
                {
                    m_LastWriteError = WriteError.WaitingMessageFull;
                }
                isWriting = false;
                return false;
            }

            // For package[1] = 6, CRC8.Caculate(package, 5) is stored in package[5] and six bytes
            // are written.
            int package_length = package[1];
            package[package_length - 1] = CRC8.Caculate(package, (byte)(package_length - 1));
            try
            {
                m_WritePipe.BeginWrite(package, 0, package[1], new AsyncCallback((data) =>
                {
                    try
                    {
                        // Lowered before EndWrite so a failing completion still releases its place
                        // in the count.
                        Interlocked.Decrement(ref m_NumofWaittingMessage);
                        m_WritePipe.EndWrite(data);
                        Interlocked.Increment(ref m_NumofWrittenMessage);
                    }
                    catch (System.Exception)
                    {
                        Interlocked.Increment(ref m_nNumofError);
                    }
                }), null);
            }
            catch (System.Exception)
            {
                isWriting = false;
                return false;
            }
            m_LastWriteError = WriteError.Non;
            // Counted only once BeginWrite has returned without throwing.
            Interlocked.Increment(ref m_NumofWaittingMessage);
            isWriting = false;

            return true;
        }

        /// <summary>
        /// True for commands 0x20 to 0x3F inclusive and for 0x71; e.g. 0x30 is droppable, 0x40 is
        /// not.
        /// </summary>
        private bool IsThrowable(byte p)
        {
            bool ret = false;
            if (p >= 0x20 && p <= 0x3F)
            {
                ret = true;
            }
            if (p == 0x71)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Kept as a field so bytes of a package split across two reads are joined on the next
        /// read.
        /// </summary>
        List<byte> ReadedPackage = new List<byte>(256);
        void ReadThread()
        {
            try
            {
                if (!m_ReadPipe.IsConnected)
                {
                    _is_ReadPipeConnecting = true;
                    if (m_Dir == Direction.Up)
                    {
                        WaitForConnectionEx(m_ReadPipe as NamedPipeServerStream, m_CancelEvent);
                    }
                    else
                    {
                        (m_ReadPipe as NamedPipeClientStream).Connect(m_ConnectTimeOut);
                    }
                    _is_ReadPipeConnecting = false;
                }
                // Ends on cancel or once the pipe reports it is no longer connected.
                while (!m_CancelEvent.WaitOne(0) && m_ReadPipe.IsConnected)
                {
                    // One read can hold several packages or only part of one.
                    byte[] buf = new byte[255];
                    int numofBytes = m_ReadPipe.Read(buf, 0, buf.Length);
                    if (numofBytes == 0)
                    {
                        continue;
                    }

                    int i = 0;
                    int package_length = 0;
                    // Trace for bytes A 5 x x x B 3 y: A is taken, 5 becomes the length, three
                    // more bytes complete it and it is queued; then B 3 y form a length-3 package.
                    // If the read ended after B 3, those two bytes would stay in ReadedPackage for
                    // the next read.
                    while (i <= numofBytes)
                    {
                        if (i == numofBytes)
                        {
                            break;
                        }
                        ReadedPackage.Add(buf[i++]);
                        if (ReadedPackage.Count < 2)
                        {
                            continue;
                        }
                        package_length = ReadedPackage[1];
                        while (i < numofBytes)
                        {
                            if (ReadedPackage.Count >= package_length)
                            {
                                break;
                            }
                            ReadedPackage.Add(buf[i++]);
                        }
                        // Incomplete package: keep its bytes and wait for more data.
                        if (ReadedPackage.Count != package_length)
                        {
                            break;
                        }
                        lock (m_ReadQueue)
                        {
                            m_ReadQueue.Enqueue(ReadedPackage.ToArray());
                        }
                        byte cmd = ReadedPackage[0];
                        m_NumofReadMessage++;
                        ReadedPackage.Clear();
                        package_length = 0;

                        if (cmd != 0x20 &&
                            cmd != 0x21 &&
                            cmd != 0x71 &&
                            cmd != 0x72 &&
                            cmd != 0xBB)
                        {
                            StringBuilder sb = new StringBuilder(numofBytes);
                            sb.AppendLine(String.Format("Read Package(cmd {0}):", cmd.ToString("X2")));
                            for (int j = 0; j < package_length; j++)
                            {
                                sb.Append(" ");
                                sb.Append(ReadedPackage[j].ToString("X2"));
                                if ((j + 1) % 16 == 0)
                                {
                                    sb.AppendLine();
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                // Any failure, such as a connect timeout or a broken pipe, ends the thread;
                // clearing the flag lets the monitor treat the pipe as dropped.
                _is_ReadPipeConnecting = false;
                Interlocked.Increment(ref m_nNumofError);
            }
        }
        /// <summary>
        /// Only establishes the write connection and then ends; the data itself goes out through
        /// Write. On the Down side under Windows, the client handle is then switched to message
        /// read mode.
        /// </summary>
        void WriteThread()
        {
            // Value of the Win32 PIPE_READMODE_MESSAGE flag.
            const uint PIPE_READMODE_MESSAGE = 0x00000002;
            try
            {
                if (!m_WritePipe.IsConnected)
                {
                    _is_WritePipeConnecting = true;
                    if (m_Dir == Direction.Up)
                    {
                        WaitForConnectionEx(m_WritePipe as NamedPipeServerStream, m_CancelEvent);
                    }
                    else
                    {
                        (m_WritePipe as NamedPipeClientStream).Connect(m_ConnectTimeOut);
                        uint mode = PIPE_READMODE_MESSAGE;
                        if (IsWindows)
                            SetNamedPipeHandleState(m_WritePipe.SafePipeHandle, ref mode, IntPtr.Zero, IntPtr.Zero);
                    }

                    _is_WritePipeConnecting = false;
                }
            }
            catch (System.Exception)
            {
                _is_WritePipeConnecting = false;
                Interlocked.Increment(ref m_nNumofError);
            }
        }
        // Message mode and kernel32 exist on Windows only; elsewhere (Mono) the pipes run in byte mode
        // and ReadThread cuts the stream into packages by their length byte.
        static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;
        /// <summary>
        /// Used by the Up-side server pipes created in Initialize.
        /// </summary>
        static readonly PipeTransmissionMode TransmissionMode = IsWindows ? PipeTransmissionMode.Message : PipeTransmissionMode.Byte;

        [DllImport("kernel32.dll")]
        private static extern bool SetNamedPipeHandleState(
            SafeHandle hNamedPipe,
            ref uint lpMode,
            IntPtr lpMaxCollectionCount,
            IntPtr lpCollectDataTimeout);


        /// <summary>
        /// Blocks until the client connects or cancelEvent is set; on cancel the stream is closed.
        /// WaitAny yields the lowest signalled index, so a connection wins over a simultaneous
        /// cancel. An exception caught by the callback before the check is rethrown; otherwise the
        /// connected state is returned.
        /// </summary>
        static private bool WaitForConnectionEx(NamedPipeServerStream stream, ManualResetEvent cancelEvent)
        {
            Exception e = null;
            AutoResetEvent connectEvent = new AutoResetEvent(false);
            stream.BeginWaitForConnection(new AsyncCallback((ar) =>
            {
                try
                {
                    stream.EndWaitForConnection(ar);
                }
                catch (System.Exception ex)
                {
                    e = ex;
                }
                connectEvent.Set();
            }
            ), null);
            if (WaitHandle.WaitAny(new WaitHandle[] { connectEvent, cancelEvent }) == 1)
            {
                stream.Close();
            }
            if (e != null)
            {
                throw e;
            }
            return stream.IsConnected;
        }
    }

}
