/*
 * Turns a pair of message-mode named pipes into a packet port. An Up port creates servers named
 * name.Tx for reading and name.Rx for writing; a Down port connects as a client to the same names
 * with the roles swapped, so an Up port pairs with a Down port in another process. Initialize
 * creates the pipes and starts two threads that each connect one pipe; the read thread then splits
 * incoming bytes into packets using the length in byte 1 and queues them for Read. Write stamps a
 * CRC8 into the last byte and sends without blocking. OnMonitorEvery1Second restarts a dropped Up
 * port and tears down a dropped Down port.
 */
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Threading;
using System.Windows.Forms;

namespace Simulator
{
    public class PhoenixPort
    {
        public enum Direction
        {
            Up, // 上行
            Down, // 下行
        }

        public int m_NumofReadMessage; // 收到的数据包数量
        public PipeStream m_ReadPipe; // 读管道
        public Thread m_ReadThread; // 读线程
        public int m_NumofWaittingMessage; // 等待写入的数据包数量
        public int m_NumofWrittenMessage; // 已经写入的数据包数量
        public PipeStream m_WritePipe; // 写管道
        public Thread m_WriteThread; // 写线程
        /// <summary>
        /// Counts exceptions from write callbacks and from both threads; LD5E_04.FillDynInfo
        /// reports it.
        /// </summary>
        public int m_nNumofError; // 发生错误的数量

        public readonly string m_Name;
        public readonly Direction m_Dir;

        /// <summary>
        /// Shared by the read thread, which enqueues, and Read callers; both sides lock the queue
        /// itself.
        /// </summary>
        public Queue<byte[]> m_ReadQueue = new Queue<byte[]>();
        /// <summary>
        /// Timeout in milliseconds passed to NamedPipeClientStream.Connect by a Down port.
        /// </summary>
        private int m_ConnectTimeOut = 200;

        private enum WriteError
        {
            Non, PipeNullOrDisconnected, WaitingMessageFull,
        }
        /// <summary>
        /// While set, a second Write call returns false at once instead of sending.
        /// </summary>
        private bool isWriting;
        private WriteError m_LastWriteError;
        /// <summary>
        /// True while a thread waits for its pipe to connect, so the monitor does not treat a
        /// pending connection as dropped.
        /// </summary>
        private bool m_IsWritePipeConnecting;
        private bool m_IsReadPipeConnecting;

        /// <summary>
        /// Set by Uninitialize; the read loop polls it, and a server waiting in WaitForConnectionEx
        /// closes its stream when it fires.
        /// </summary>
        private ManualResetEvent m_CancelEvent = new ManualResetEvent(false);  // 是否取消连接

        /// <summary>
        /// Holds a partial packet between pipe reads until its declared length has arrived.
        /// </summary>
        private List<byte> ReadedPackage = new List<byte>(256); // 读线程的数据包缓冲区

        public PhoenixPort(string name, Direction dir)
        {
            this.m_Name = name;
            this.m_Dir = dir;
        }

        public bool Initialize()
        {
            // Cleared first so that threads started after an earlier Uninitialize can run.
            this.m_CancelEvent.Reset();
            this.m_NumofWaittingMessage = 0;
            try
            {
                switch (this.m_Dir)
                {
                    case Direction.Up:
                        m_ReadPipe = new NamedPipeServerStream(m_Name + ".Tx", PipeDirection.In,
                            1, PipeTransmissionMode.Message, PipeOptions.Asynchronous);
                        m_WritePipe = new NamedPipeServerStream(m_Name + ".Rx", PipeDirection.Out,
                            1, PipeTransmissionMode.Message, PipeOptions.Asynchronous);
                        break;
                    case Direction.Down:
                        m_ReadPipe = new NamedPipeClientStream(".", m_Name + ".Rx",
                            PipeDirection.In, PipeOptions.Asynchronous);
                        m_WritePipe = new NamedPipeClientStream(".", m_Name + ".Tx",
                            PipeDirection.Out, PipeOptions.Asynchronous);
                        break;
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

            // New Thread objects are made on every call, because a finished thread cannot be
            // restarted.
            m_ReadThread = new Thread(ReadThread);
            m_WriteThread = new Thread(WriteThread);
            m_ReadThread.Start();
            m_WriteThread.Start();

            return true;
        }

        public void Uninitialize()
        {
            // Signals cancellation, then gives each thread one second to finish before aborting
            // it. The pipes are closed even if that fails, and the method waits in 100 ms steps
            // until no asynchronous writes remain pending.
            this.m_CancelEvent.Set();
            try
            {
                if (this.m_WriteThread != null && !this.m_WriteThread.Join(1000))
                {
                    this.m_WriteThread.Abort();
                }
                if (this.m_ReadThread != null && !this.m_ReadThread.Join(1000))
                {
                    this.m_ReadThread.Abort();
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
                while (this.m_NumofWaittingMessage > 0)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public bool IsConnected
        {
            get
            {
                return m_ReadPipe != null && m_WritePipe != null && m_ReadPipe.IsConnected && m_WritePipe.IsConnected;
            }
        }

        public byte[] Read()
        {
            byte[] package = null;
            lock (this.m_ReadQueue)
            {
                package = m_ReadQueue.Count > 0 ? m_ReadQueue.Dequeue() : null;
            }
            return package;
        }

        public bool Write(byte[] package)
        {
            if (isWriting)
            {
                return false;
            }

            isWriting = true;
            // Fails without sending when the write pipe is missing or disconnected.
            if (m_WritePipe == null || !m_WritePipe.IsConnected)
            {
                if (this.m_LastWriteError != WriteError.PipeNullOrDisconnected)
                {
                    this.m_LastWriteError = WriteError.PipeNullOrDisconnected;
                }
                isWriting = false;
                return false;
            }
            else if ((this.m_NumofWaittingMessage > 500) && IsThrowable(package[0]))
            {
                if (this.m_LastWriteError != WriteError.WaitingMessageFull)
                {
                    this.m_LastWriteError = WriteError.WaitingMessageFull;
                }
                isWriting = false;
                return false;
            }
            else
            {
                // 计算package[1]
                int length = package[1];
                package[length - 1] = CRC8.Caculate(package, (byte)(length - 1));

                try
                {   // 非阻塞写入
                    this.m_WritePipe.BeginWrite(package, 0, package[1], (ar) =>
                    {
                        try
                        {   // 写入管道后执行此块代码
                            Interlocked.Decrement(ref this.m_NumofWaittingMessage);
                            this.m_WritePipe.EndWrite(ar);
                            Interlocked.Increment(ref this.m_NumofWrittenMessage);
                        }
                        catch (Exception)
                        {
                            Interlocked.Increment(ref this.m_nNumofError);
                        }
                    }, null);
                }
                // 隐藏BeginWrite时抛出的错误
                catch (Exception)
                {
                    isWriting = false;
                    return false;
                }

                this.m_LastWriteError = WriteError.Non;
                // 等待写入的数量 + 1
                Interlocked.Increment(ref this.m_NumofWaittingMessage);
            }
            isWriting = false;
            return true;
        }

        // p为磁盘写入请求，存入数据库请求，发送反馈数据门，发送插补包
        private bool IsThrowable(byte p)
        {
            bool result = false;

            // Types 0x20 through 0x3F, plus 0x71, may be dropped under backlog.
            if (p >= 0x20 && p <= 0x3F)
            {
                result = true;
            }
            if (p == 0x71)
            {
                result = true;
            }

            return result;
        }

        public void OnMonitorEvery1Second()
        {
            // For an Up port, either pipe missing, or disconnected while not connecting, triggers
            // a full restart so the servers listen again.
            lock (this)
            {
                switch (this.m_Dir)
                {
                    case Direction.Up:
                        {
                            bool readDisconnected = m_ReadPipe == null || (!this.m_IsReadPipeConnecting &&
                                !this.m_ReadPipe.IsConnected);
                            bool writeDisconnected = m_WritePipe == null || (!this.m_IsWritePipeConnecting &&
                                !this.m_WritePipe.IsConnected);
                            if (readDisconnected || writeDisconnected)
                            {
                                this.Uninitialize();
                                this.Initialize();
                            }
                            break;
                        }
                    case Direction.Down:
                        {
                            // A Down port is torn down unless both pipes are null or both are
                            // connecting or connected; once torn down both are null, so it stays
                            // down.
                            bool readWriteAllNull = m_ReadPipe == null && m_WritePipe == null;
                            bool ioConnecting = !readWriteAllNull &&
                                (this.m_IsReadPipeConnecting || this.m_ReadPipe.IsConnected) &&
                                (this.m_IsWritePipeConnecting || this.m_WritePipe.IsConnected);
                            if (!(readWriteAllNull || ioConnecting))
                            {
                                this.Uninitialize();
                            }
                            break;
                        }
                }
            }
        }

        #region 线性连接管道
        //连接管道 异步操作   参数：用于等待操作完成的事件（操作完成 事件才会被释放，才可进行第二步操作）
        //返回结果：管道已经连接 或 等待管道连接的操作结束的线程被强行结束
        private static bool WaitForConnectionEx(NamedPipeServerStream stream, ManualResetEvent cancelEvent)
        {
            Exception exception = null;
            var connectEvent = new AutoResetEvent(false);
            stream.BeginWaitForConnection(ar =>
            {
                try
                {
                    stream.EndWaitForConnection(ar);
                }
                catch (Exception e)
                {
                    exception = e;
                }

                connectEvent.Set();
            }, null);
            //connectevent表示完成管道连接操作 cancelevent表示不等了 强行结束线程（反正也连不成）
            if (WaitHandle.WaitAny(new WaitHandle[] { connectEvent, cancelEvent }) == 1)
            {
                stream.Close();
            }
            if (exception != null)
            {
                throw exception;
            }
            return stream.IsConnected;
        }

        /// <summary>
        /// P/Invoke into the Win32 SetNamedPipeHandleState; WriteThread passes mode 2, which is
        /// PIPE_READMODE_MESSAGE.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "SetNamedPipeHandleState")]
        private static extern bool SetNamedPipeHandleState(
                    System.Runtime.InteropServices.SafeHandle hNamedPipe,
              IntPtr lpMode,
        IntPtr lpMaxCollectionCount,
            IntPtr lpCollectDataTimeout);
        #endregion

        private void ReadThread()
        {
            try
            {
                // The connect step runs once per thread. A client connect that times out throws,
                // ends up in the catch block, is counted as an error and ends the thread.
                if (!this.m_ReadPipe.IsConnected)
                {
                    this.m_IsReadPipeConnecting = true;
                    switch (this.m_Dir)
                    {
                        case Direction.Up:
                            WaitForConnectionEx(m_ReadPipe as NamedPipeServerStream, this.m_CancelEvent);
                            break;
                        case Direction.Down:
                            (m_ReadPipe as NamedPipeClientStream).Connect(m_ConnectTimeOut);
                            break;
                    }
                    this.m_IsReadPipeConnecting = false;
                }

                // Pipe Read blocks, so the loop ends after a cancel or disconnect is seen between
                // reads.
                while (!this.m_CancelEvent.WaitOne(0) && (this.m_ReadPipe.IsConnected))
                {
                    byte[] bytes = new byte[255];
                    int numBytesRead = this.m_ReadPipe.Read(bytes, 0, bytes.Length);

                    // 将字节数据读取到数据包
                    if (numBytesRead != 0)
                    {	// 索引值指示包字节的当前读取位置；
                        // index指示从管道中读取的数据索引
                        int index = 0;
                        int packageLength = 0;
                        // Byte 0 is the type and byte 1 the total length. For example, reading
                        // A,5,x,x,x,B,7 queues the 5-byte packet and keeps B,7 in ReadedPackage
                        // until the next read supplies five more bytes.
                        while (index <= numBytesRead)
                        {
                            if (index == numBytesRead)
                            {
                                break;
                            }
                            ReadedPackage.Add(bytes[index++]);
                            if (ReadedPackage.Count >= 2)
                            {	// 数据包第一个字节为数据包类型(cmd)，第二个字节代表数据包长度
                                packageLength = ReadedPackage[1];
                                for (; index < numBytesRead && ReadedPackage.Count < packageLength; index++)
                                {
                                    ReadedPackage.Add(bytes[index]);
                                }

                                // The pipe data ran out mid-packet, so the partial bytes are kept
                                // for the next read.
                                if (ReadedPackage.Count != packageLength)
                                {
                                    break;
                                }

                                lock (this.m_ReadQueue)
                                {
                                    this.m_ReadQueue.Enqueue(ReadedPackage.ToArray());
                                }

                                byte cmd = ReadedPackage[0];

                                this.m_NumofReadMessage++;

                                ReadedPackage.Clear();
                                packageLength = 0;

                                if (cmd != 0x20 && cmd != 0x21 && cmd != 0x71 && cmd != 0x72 && cmd != 0xBB)
                                {
                                    System.Text.StringBuilder sb = new System.Text.StringBuilder(numBytesRead);
                                    sb.AppendLine(string.Format("Read Package(cmd {0}):", cmd.ToString("X2")));
                                    for (int i = 0; i < packageLength; i++)
                                    {
                                        sb = sb.Append(" ");
                                        sb = sb.Append(ReadedPackage[i].ToString("X2"));
                                        if ((i + 1) % 0x10 == 0)
                                        {
                                            sb.AppendLine();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                this.m_IsReadPipeConnecting = false;
                Interlocked.Increment(ref this.m_nNumofError);
            }
        }

        /// <summary>
        /// Only connects the write pipe; the actual sending happens through BeginWrite in Write. A
        /// Down port also switches the handle to message read mode.
        /// </summary>
        private unsafe void WriteThread()
        {
            try
            {
                if (!this.m_WritePipe.IsConnected)
                {
                    this.m_IsWritePipeConnecting = true;
                    switch (this.m_Dir)
                    {
                        case Direction.Up:
                            WaitForConnectionEx(m_WritePipe as NamedPipeServerStream, this.m_CancelEvent);
                            break;
                        case Direction.Down:
                            (m_WritePipe as NamedPipeClientStream).Connect(m_ConnectTimeOut);
                            uint mode = 2;
                            SetNamedPipeHandleState(m_WritePipe.SafePipeHandle, new IntPtr(&mode),
                                IntPtr.Zero, IntPtr.Zero);
                            break;
                    }
                    this.m_IsWritePipeConnecting = false;
                }

            }
            catch (Exception)
            {
                this.m_IsWritePipeConnecting = false;
                Interlocked.Increment(ref this.m_nNumofError);
            }
        }



    }
}
