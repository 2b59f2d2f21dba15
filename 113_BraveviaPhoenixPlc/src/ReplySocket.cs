/*
 * Wraps one accepted TcpClient and speaks a framed protocol over its stream: each frame is a
 * Header marshalled to its fixed native size, followed by Header.Length bytes of body. ReceiveData
 * reads header and body in turn through ReadBuffer. ReceiveBody then dispatches the body by
 * Header.Sign, to CommandReceiving for 0, FileReceiving for 1 and SignErroring for any other
 * value. The Postback methods build frames in the same layout, a header from HeaderToBytes
 * followed by the payload, and write them with Postback. The byte layout follows the marshalled
 * structures, so both ends must use the same Header and FileHeader definitions.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using Bravevia.Phoenix.Plc.Tc6ToCSharp;

namespace Bravevia.Phoenix.Plc
{
    public class ReplySocket
    {
        //
        // 概要:
        //     是否结束链接
        public bool connected;

        //
        // 概要:
        //     TCP监听
        internal TcpClient Service { get; }

        //
        // 概要:
        //     客户端数据流
        private readonly NetworkStream stream;

        //
        // 概要:
        //     客户端唯一标识
        internal string Guid { get; set; }

        //
        // 概要:
        //     命令回调委托
        //
        // 参数:
        //   socket:
        //
        //   file:
        public delegate void DataReceiving(ReplySocket socket, byte[] file);

        //
        // 概要:
        //     标识错误回调委托
        //
        // 参数:
        //   socket:
        //
        //   file:
        public delegate void SignReceiving(ReplySocket socket, byte[] file);

        //
        // 概要:
        //     是否监视
        internal bool IsMonitor { get; set; }

        //
        // 概要:
        //     是否监视模块
        internal bool IsModule { get; set; }

        //
        // 概要:
        //     是否监视的+项目名
        internal string MonitorPou { get; set; }

        //
        // 概要:
        //     监视项目
        public Pous MonitorPous { get; }

        //
        // 概要:
        //     SocketClient基本信息配置
        //
        // 参数:
        //   socket:
        //     客户端链接
        public ReplySocket(TcpClient socket)
        {
            IsMonitor = false;

            Guid = string.Empty;

            Service = socket;

            stream = Service.GetStream();

            // These are NetworkStream timeouts in milliseconds. A Read that waits longer than 5
            // seconds throws, which ends ReceiveData's loop, and a Write blocked that long makes
            // Postback return false.
            stream.ReadTimeout = 5000;

            stream.WriteTimeout = 5000;

            MonitorPous = new Pous();
        }

        //
        // 概要:
        //     接收数据
        //
        // 参数:
        //   isTranfer:
        //     是否是传输服务
        public void ReceiveData(bool isTranfer = false)
        {
            try
            {
                // Connected reflects the state at the last socket operation. A closed peer is
                // therefore usually detected when ReadBuffer reads zero bytes and throws, rather
                // than by this test.
                while (Service.Connected)
                {
                    var header = ReceiveHeader();

                    ReceiveBody(header);

                    if (isTranfer)
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                //传输端时会发生异常[Fix]
                if (isTranfer)
                {
                    // In transfer mode a read failure, including a peer that closes, ends the
                    // method silently; otherwise the failure is logged.
                    return;
                }

                PLC.Error(string.Format("{0}, Details:{1}", Properties.Resources.R_PlcSocketRecieveDataException, PLC.GetExceptionMessage(e)), PLC.GetExceptionStackSource(e));
            }
        }

        //
        // 概要:
        //     反馈命令结果字符串
        //
        // 参数:
        //   result:
        //     命令字符串
        public bool PostbackProcessResult(string result)
        {
            if (string.IsNullOrEmpty(result))
            {
                return false;
            }

            // The text is sent as UTF-16 little-endian, so Header.Length counts bytes, not
            // characters: "OK" gives a 4-byte body.
            var strBytes = Encoding.Unicode.GetBytes(result);

            var headerBytes = HeaderToBytes(new Header(strBytes.Length, (int)DataClassification.DataString));

            var dataBytes = new byte[headerBytes.Length + strBytes.Length];

            Buffer.BlockCopy(headerBytes, 0, dataBytes, 0, headerBytes.Length);

            Buffer.BlockCopy(strBytes, 0, dataBytes, headerBytes.Length, strBytes.Length);

            //发钱数据转换为流，反馈数据
            return Postback(dataBytes);
        }

        //
        // 概要:
        //     反馈命令结果
        //
        // 参数:
        //   result:
        //     命令字符串
        public bool PostbackProcessResult(byte[] resultBytes, int length)
        {
            // Only the first length bytes of resultBytes are sent. length must not exceed the
            // array's size, or BlockCopy throws.
            if (length == 0)
            {
                return false;
            }

            //发钱数据头
            var headerBytes = HeaderToBytes(new Header(length, (int)DataClassification.DataString));

            //整合数据头与内容 
            var dataBytes = new byte[headerBytes.Length + length];

            Buffer.BlockCopy(headerBytes, 0, dataBytes, 0, headerBytes.Length);

            Buffer.BlockCopy(resultBytes, 0, dataBytes, headerBytes.Length, length);

            //发钱数据转换为流，反馈数据
            return Postback(dataBytes);
        }

        //
        // 概要:
        //     反馈文件流
        //
        // 参数:
        //   fileBytes:
        public void PostbackStream(byte[] fileBytes)
        {
            // A null array sends nothing, while an empty one still sends a header with length 0.
            // The Postback result is discarded.
            if (fileBytes == null)
            {
                return;
            }

            var headerBytes = HeaderToBytes(new Header(fileBytes.Length, (int)DataClassification.DataStream));

            var dataBytes = new byte[headerBytes.Length + fileBytes.Length];

            Buffer.BlockCopy(headerBytes, 0, dataBytes, 0, headerBytes.Length);

            Buffer.BlockCopy(fileBytes, 0, dataBytes, headerBytes.Length, fileBytes.Length);

            Postback(dataBytes);
        }

        //
        // 概要:
        //     反馈数据
        //
        // 参数:
        //   data:
        public bool Postback(byte[] data)
        {
            try
            {
                // Nothing is written when the client is disconnected or the stream is not
                // writable. Both that case and any write exception return false, and the exception
                // is also logged.
                if (Service.Connected && stream.CanWrite)
                {
                    stream.Write(data, 0, data.Length);

                    stream.Flush();

                    return true;
                }
            }
            catch (Exception innerE)
            {
                PLC.Error(string.Format("{0}, Details:{1}", Properties.Resources.R_PlcSocketPostbackException, PLC.GetExceptionMessage(innerE)), PLC.GetExceptionStackSource(innerE));
            }
            return false;
        }

        //
        // 概要:
        //     转换数据头
        //
        // 参数:
        //   bytes:
        public static Header BytesToHeader(byte[] bytes)
        {
            // bytes must hold at least SizeOf(Header) bytes. Only that prefix is copied into
            // unmanaged memory and read back as the structure.
            int size = Marshal.SizeOf(typeof(Header));

            IntPtr buffer = Marshal.AllocHGlobal(size);

            Marshal.Copy(bytes, 0, buffer, size);

            Header header = (Header)Marshal.PtrToStructure(buffer, typeof(Header));

            Marshal.FreeHGlobal(buffer);

            return header;
        }

        //
        // 概要:
        //     转换数据头
        //
        // 参数:
        //   bytes:
        public static FileHeader BytesToFileHeader(byte[] bytes)
        {
            // Same scheme as BytesToHeader, applied to FileHeader.
            int size = Marshal.SizeOf(typeof(FileHeader));

            IntPtr buffer = Marshal.AllocHGlobal(size);

            Marshal.Copy(bytes, 0, buffer, size);

            FileHeader header = (FileHeader)Marshal.PtrToStructure(buffer, typeof(FileHeader));

            Marshal.FreeHGlobal(buffer);

            return header;
        }

        //
        // 概要:
        //     结构体转换
        //
        // 参数:
        //   bytes:
        public static byte[] HeaderToBytes(Header header)
        {
            int size = Marshal.SizeOf(typeof(Header));

            byte[] bytes = new byte[size];

            IntPtr structPtr = Marshal.AllocHGlobal(size);

            // The struct is written to freshly allocated unmanaged memory and copied out, which
            // gives its native marshalled layout; BytesToHeader reverses this.
            Marshal.StructureToPtr(header, structPtr, true);

            Marshal.Copy(structPtr, bytes, 0, size);

            Marshal.FreeHGlobal(structPtr);

            return bytes;
        }

        //
        // 概要:
        //     结构体转换
        //
        // 参数:
        //   bytes:
        public static byte[] FileHeaderToBytes(FileHeader header)
        {
            int size = Marshal.SizeOf(typeof(FileHeader));

            byte[] bytes = new byte[size];

            IntPtr structPtr = Marshal.AllocHGlobal(size);

            Marshal.StructureToPtr(header, structPtr, true);

            Marshal.Copy(structPtr, bytes, 0, size);

            Marshal.FreeHGlobal(structPtr);

            return bytes;
        }

        //
        // 概要:
        //     结束链接
        public void Close()
        {
            if (Service != null)
            {
                // The stream, the client and the underlying socket are all closed, and connected
                // then records the client's state after closing.
                stream.Close();
                Service.Close();
                Service.Client.Close();
                Service.Client.Dispose();

                connected = Service.Connected;
            }
        }

        //
        // 概要:
        //     接收数据头
        private Header ReceiveHeader()
        {
            // The header is read at its exact marshalled size, so the body that follows starts
            // right after it.
            int headerLength = Marshal.SizeOf(typeof(Header));

            return BytesToHeader(ReadBuffer(headerLength));
        }

        //
        // 概要:
        //     接收数据Body
        //
        // 参数:
        //   header:
        private void ReceiveBody(Header header)
        {
            //获取数据体
            if (stream.CanRead && (header.Length > 0))
            {
                // A frame with a length of zero or less has no body and fires no callback. For an
                // unknown Sign the body is still read before SignErroring is invoked, which keeps
                // the stream aligned on the next header.
                byte[] message = ReadBuffer(header.Length);

                switch (header.Sign)
                {
                    case 0:
                    {
                        CommandReceiving?.Invoke(this, message);
                        return;
                    }
                    case 1:
                    {
                        FileReceiving?.Invoke(this, message);
                        return;
                    }
                    default:
                    {
                        SignErroring?.Invoke(this, message);
                        break;
                    }
                }
            }
        }

        // 
        // 概要:
        //     自定义Read
        //
        // 参数:
        //   length:
        private byte[] ReadBuffer(int length)
        {
            // The buffer is never larger than ReadChunkSize. For length 200000 the loop reads at
            // most 81920, 81920 and 36160 bytes, and it takes more rounds when Read returns fewer.
            byte[] chunk = new byte[Math.Min(length, ReadChunkSize)];

            int ret = 0;

            using (var received = new MemoryStream(chunk.Length))
            {
                while (received.Length < length)
                {
                    ret = stream.Read(chunk, 0, (int)Math.Min(chunk.Length, length - received.Length));

                    // A zero-byte Read means the peer closed the connection before the requested
                    // length arrived.
                    if (ret == 0)
                    {
                        throw new Exception("网络异常断开");
                    }

                    received.Write(chunk, 0, ret);
                }
                return received.ToArray();
            }
        }

        //
        // 概要:
        //     单次读取块大小
        private const int ReadChunkSize = 81920;

        //
        // 概要:
        //     命令回调
        public DataReceiving CommandReceiving;

        //
        // 概要:
        //     文件回调
        public DataReceiving FileReceiving;

        //
        // 概要:
        //     标识错误回调
        public SignReceiving SignErroring;
    }
}
