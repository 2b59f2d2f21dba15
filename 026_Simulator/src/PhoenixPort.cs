/*
 * Wraps a pair of message-mode named pipes named after the port plus .Tx or .Rx. The Up direction
 * creates servers and the Down direction connects as a client to the same names crossed over.
 * Initialize creates the pipes and starts one thread per pipe; both connect, and the read thread
 * then splits incoming bytes into packets by the length in byte 1 and queues them for Read. Write
 * sends asynchronously after putting a CRC in the last byte and counts pending writes, which
 * Uninitialize waits to drain. OnMonitorEvery1Second rebuilds or closes the pipes when a link
 * drops.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.IO.Pipes;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Simulator
{
    public class PhoenixPort
    {
        /// <summary>
        /// Milliseconds a Down-side client waits in Connect; on timeout the connecting thread ends
        /// with the error counted.
        /// </summary>
        private int m_ConnectTimeOut = 200;

        /// <summary>
        /// Set by Uninitialize to stop the read loop and end a pending server wait; reset by
        /// Initialize.
        /// </summary>
        ManualResetEvent m_CancelEvent = new ManualResetEvent(false);       

        /// <summary>
        /// Complete packets from ReadThread; the reader and Read both lock on the queue itself.
        /// </summary>
        public Queue<byte[]> m_ReadQueue = new Queue<byte[]>();

        public int m_NumofReadMessage = 0;

        public PipeStream m_ReadPipe;

        public Thread m_ReadThread;

        /// <summary>
        /// Writes begun but not yet completed: raised after BeginWrite returns and lowered in its
        /// completion callback.
        /// </summary>
        public int m_NumofWaittingMessage = 0;

        public int m_NumofWrittenMessage = 0;

        public PipeStream m_WritePipe;

        public Thread m_WriteThread;

        /// <summary>
        /// Counts failed connections, reads and write completions.
        /// </summary>
        public int m_nNumofError = 0;

        public readonly string m_Name;

        public readonly Direction m_Dir;

        public PhoenixPort(string name, Direction dir)
        {
            this.m_Name = name;
            this.m_Dir = dir;
        }

        /// <summary>
        /// Creates the pipes and starts the threads. If creation throws IOException, whatever was
        /// created is closed, a message box is shown and false is returned.
        /// </summary>
        public bool Initialize()
        {
            this.m_CancelEvent.Reset();
            this.m_NumofWaittingMessage = 0;
            try
            {
                if (this.m_Dir == Direction.Up)
                {
                    this.m_ReadPipe = new NamedPipeServerStream(this.m_Name + ".Tx", PipeDirection.In, 1, PipeTransmissionMode.Message, PipeOptions.Asynchronous);
                    this.m_WritePipe = new NamedPipeServerStream(this.m_Name + ".Rx", PipeDirection.Out, 1, PipeTransmissionMode.Message, PipeOptions.Asynchronous);
                }
                else
                {
                    this.m_ReadPipe = new NamedPipeClientStream(".", this.m_Name + ".Rx", PipeDirection.In, PipeOptions.Asynchronous);
                    this.m_WritePipe = new NamedPipeClientStream(".", this.m_Name + ".Tx", PipeDirection.Out, PipeOptions.Asynchronous);
                }
            }
            catch (IOException)
            {
                if (this.m_ReadPipe != null)
                {
                    this.m_ReadPipe.Close();
                    this.m_ReadPipe = null;
                }
                if (this.m_WritePipe != null)
                {
                    this.m_WritePipe.Close();
                    this.m_WritePipe = null;
                }
                MessageBox.Show("另一个本应用程序的实例正在运行。");
                return false;
            }
            // Connection happens on these threads, so Initialize returns without waiting for the
            // other side.
            this.m_ReadThread = new Thread(new ThreadStart(this.ReadThread));
            this.m_WriteThread = new Thread(new ThreadStart(this.WriteThread));
            this.m_ReadThread.Start();
            this.m_WriteThread.Start();
            return true;
        }        

        /// <summary>
        /// Signals cancellation and gives each thread one second before aborting it. It then closes
        /// both pipes and polls every 100 ms until all pending asynchronous writes have completed.
        /// </summary>
        public void Uninitialize()
        {
            this.m_CancelEvent.Set();
            try
            {
                if (this.m_WriteThread != null)
                {
                    if (!this.m_WriteThread.Join(1000))
                    {
                        this.m_WriteThread.Abort();
                    }
                }
                if (this.m_ReadThread != null)
                {
                     if (!this.m_ReadThread.Join(1000))
                     {
                        this.m_ReadThread.Abort();
                     }
                 }
            }
            finally
            {
                if (this.m_ReadPipe != null)
                {
                    this.m_ReadPipe.Close();
                    this.m_ReadPipe = null;
                }
                if (this.m_WritePipe != null)
                {
                    this.m_WritePipe.Close();
                    this.m_WritePipe = null;
                }
                while (this.m_NumofWaittingMessage > 0)
                {
                    Thread.Sleep(100);
                }
            }
        }
        
        /// <summary>
        /// True only when both pipes exist and both report connected.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return this.m_ReadPipe != null && this.m_WritePipe != null && this.m_ReadPipe.IsConnected && this.m_WritePipe.IsConnected;
            }
        }
        
        /// <summary>
        /// Returns the oldest queued packet, or null at once when none is waiting.
        /// </summary>
        public byte[] Read()
        {
            lock (this.m_ReadQueue)
            {
                if (this.m_ReadQueue.Count > 0)
                {
                    byte[] values = this.m_ReadQueue.Dequeue();
                    return values;
                }
            }
            return null;
        }

        /// <summary>
        /// A Write call that finds this set returns false without sending.
        /// </summary>
        private bool isWriting=false;
        enum WriteError { Non, PipeNullOrDisconnected, WaitingMessageFull }
        private WriteError m_LastWriteError = WriteError.Non;
        /// <summary>
        /// Returns false when the write pipe is missing or disconnected, or when more than 500
        /// writes are pending and the command byte is droppable. Byte 1 must hold the packet
        /// length, and the byte at that length minus one receives the CRC8 of all earlier bytes.
        /// For a 27-byte packet, bytes 0 to 25 set byte 26. Only that many bytes are sent.
        /// </summary>
        public bool Write(byte[] package)
        {
            if (isWriting) return false;
            isWriting = true;

            if (this.m_WritePipe == null || !this.m_WritePipe.IsConnected)
            {
                if (m_LastWriteError != WriteError.PipeNullOrDisconnected) m_LastWriteError = WriteError.PipeNullOrDisconnected;
                isWriting = false;
                return false;
            }

            if (this.m_NumofWaittingMessage > 500 && IsThrowable(package[0]))
            {
                if (m_LastWriteError != WriteError.WaitingMessageFull) m_LastWriteError = WriteError.WaitingMessageFull;
                isWriting = false;
                return false;
            }

            int nLen = package[1];
            package[nLen - 1] = CRC8.Caculate(package, (byte)(nLen - 1));

            try
            {
                // The completion callback only counts; an EndWrite failure increments
                // m_nNumofError because Write has already returned true.
                this.m_WritePipe.BeginWrite(package, 0, (int)package[1], delegate(IAsyncResult ar)
                {
                    try
                    {
                        Interlocked.Decrement(ref this.m_NumofWaittingMessage);
                        m_WritePipe.EndWrite(ar);
                        Interlocked.Increment(ref this.m_NumofWrittenMessage);
                    }
                    catch (Exception) { System.Threading.Interlocked.Increment(ref this.m_nNumofError); }
                }, null);
            }
            catch (Exception) { isWriting = false; return false; }

            m_LastWriteError = WriteError.Non;
            Interlocked.Increment(ref this.m_NumofWaittingMessage);
            isWriting = false;
            return true;
        }

        /// <summary>
        /// Command bytes 0x20 to 0x3F and 0x71 may be dropped under backlog; any other command is
        /// not held back by the pending count.
        /// </summary>
        private bool IsThrowable(byte p)
        {
            bool flag = false;
            if ((p >= 32) && (p <= 0x3f))
            {
                flag = true;
            }
            if (p == 0x71)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// For Up, a pipe that is missing, or that is neither connecting nor connected, triggers a
        /// full Uninitialize and Initialize. For Down, the pipes are torn down unless both are
        /// absent or both are connecting or connected; nothing here recreates them.
        /// </summary>
        public void OnMonitorEvery1Second()
        {
            lock (this)
            {
                if (this.m_Dir == Direction.Up)
                {
                    bool a = (this.m_ReadPipe == null) || (!this.m_IsReadPipeConnecting && !this.m_ReadPipe.IsConnected);
                    bool b = (this.m_WritePipe == null) || (!this.m_IsWritePipeConnecting && !this.m_WritePipe.IsConnected);
                    if (a || b)
                    {
                        this.Uninitialize();
                        this.Initialize();
                    }
                }
                else
                {
                    bool a = ((this.m_ReadPipe == null) && (this.m_WritePipe == null));
                    bool b = (this.m_ReadPipe != null) && (this.m_WritePipe != null) && (this.m_IsReadPipeConnecting || this.m_ReadPipe.IsConnected) && (this.m_IsWritePipeConnecting || this.m_WritePipe.IsConnected);
                    if (!(a || b))
                    {
                        this.Uninitialize();
                    }
                }
            }
        }

        /// <summary>
        /// Waits until a client connects or the cancel event is set, closing the stream on cancel.
        /// An exception captured from EndWaitForConnection is rethrown here, and the result is
        /// whether the stream ended up connected.
        /// </summary>
        private static bool WaitForConnectionEx(NamedPipeServerStream stream, ManualResetEvent cancelEvent)
        {
            Exception e = null;
            AutoResetEvent connectEvent = new AutoResetEvent(false);
            stream.BeginWaitForConnection(delegate(IAsyncResult ar)
            {
                try { stream.EndWaitForConnection(ar); }
                catch (Exception ex) { e = ex; }
                connectEvent.Set();
            }, null);
            // Index 1 is the cancel event.
            int num = WaitHandle.WaitAny(new WaitHandle[] { connectEvent, cancelEvent });
            if (num == 1) stream.Close();
            if (e != null) throw e;
            return stream.IsConnected;
        }
        
        private bool m_IsReadPipeConnecting = false;
        /// <summary>
        /// Bytes of a packet still being assembled; kept across reads so a packet split between two
        /// reads is completed.
        /// </summary>
        private List<byte> ReadedPackage = new List<byte>(256);
        /// <summary>
        /// Connects if needed, then reads up to 255 bytes at a time until cancelled or
        /// disconnected. Once two bytes are collected, byte 1 gives the packet length and the rest
        /// is copied in, so one read holding a 10-byte and a 27-byte packet queues two packets. Any
        /// exception ends the thread and is counted.
        /// </summary>
        private void ReadThread()
        {
            try
            {
                if (!this.m_ReadPipe.IsConnected)
                {
                    m_IsReadPipeConnecting = true;
                    if (this.m_Dir == Direction.Up)
                        WaitForConnectionEx(this.m_ReadPipe as NamedPipeServerStream, this.m_CancelEvent);
                    else
                        (this.m_ReadPipe as NamedPipeClientStream).Connect(this.m_ConnectTimeOut);
                    m_IsReadPipeConnecting = false;
                }

                byte[] buff = new byte[255];
                while (!this.m_CancelEvent.WaitOne(0) && this.m_ReadPipe.IsConnected)
                {
                    int bytesReaded = m_ReadPipe.Read(buff, 0, buff.Length);
                    if (bytesReaded == 0) continue;

                    int i = 0;
                    int nLen = 0;
                    while (i <= bytesReaded)
                    {
                        if (i == bytesReaded) break;
                        ReadedPackage.Add(buff[i++]);
                        if (ReadedPackage.Count >= 2)
                        {
                            nLen = ReadedPackage[1];
                            for (; i < bytesReaded && ReadedPackage.Count < nLen; i++)
                                ReadedPackage.Add(buff[i]);

                            // Incomplete packet: keep its bytes and continue with the next read.
                            if (ReadedPackage.Count != nLen) break;

                            lock (m_ReadQueue)
                            {
                                m_ReadQueue.Enqueue(ReadedPackage.ToArray());
                            }

                            this.m_NumofReadMessage++;

                            ReadedPackage.Clear(); nLen = 0;
                        }
                    }// END WHILE
                }// END WHILE
            }
            catch (Exception)
            {
                m_IsReadPipeConnecting = false;
                System.Threading.Interlocked.Increment(ref this.m_nNumofError);
            }
        }
        
        [DllImport("kernel32.dll")]
        static extern unsafe bool SetNamedPipeHandleState(SafeHandle hNamedPipe, IntPtr lpMode, IntPtr lpMaxCollectionCount, IntPtr lpCollectDataTimeout);

        private bool m_IsWritePipeConnecting = false;
        /// <summary>
        /// Only connects the write pipe and then ends; the actual sending is done by Write.
        /// </summary>
        private unsafe void WriteThread()
        {
            try
            {
                if (!this.m_WritePipe.IsConnected)
                {
                    m_IsWritePipeConnecting = true;
                    if (this.m_Dir == Direction.Up)
                        WaitForConnectionEx(this.m_WritePipe as NamedPipeServerStream, this.m_CancelEvent);
                    else
                    {
                        (this.m_WritePipe as NamedPipeClientStream).Connect(this.m_ConnectTimeOut);

                        // 2 is PIPE_READMODE_MESSAGE, which puts the client handle into message
                        // read mode.
                        uint messageMode = 2;
                        SetNamedPipeHandleState(this.m_WritePipe.SafePipeHandle, (IntPtr)(&messageMode), IntPtr.Zero, IntPtr.Zero);
                    }

                    m_IsWritePipeConnecting = false;
                }
            }
            catch (Exception)
            {
                m_IsWritePipeConnecting = false;
                System.Threading.Interlocked.Increment(ref this.m_nNumofError);
            }
        }

        /// <summary>
        /// Up creates the pipe servers, Down connects to them as a client.
        /// </summary>
        public enum Direction
        {
            Up,
            Down
        }
    }
}
