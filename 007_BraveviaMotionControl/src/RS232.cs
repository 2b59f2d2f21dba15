/*
 * Controller app that sends serial-port packets (baud rate and data) and collects uploaded serial
 * data from incoming packets of type 0x23. Incoming data goes two ways. Channel 0's bytes from the
 * latest packet go into the fixed 480-byte upBuffer read by Read. Each of channels 0–2, selected
 * by byte 1, also fills its own list, which is kept to the newest 480 bytes and drained by
 * ReadBuffer. Dispatch and the read callbacks share these buffers under locker, and the public
 * methods run their callbacks through the application SynchronizationContext with Send.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Bravevia.MotionControl
{
    public class RS232 : IControllerApp
    {
        /// <summary>
        /// Holds only the data of the most recent packet, since Dispatch zeroes it and resets
        /// upBufferIndex on every call.
        /// </summary>
        private byte[] upBuffer;
        private Int32 upBufferIndex;
        /// <summary>
        /// One list per byte-1 channel 0–2, filled by Dispatch and emptied by ReadBuffer.
        /// </summary>
        private List<byte>[] upBuffers;
        private object locker = new object();
        /// <summary>
        /// Per channel: true once its list had to drop old bytes; reported and reset by ReadBuffer.
        /// </summary>
        private bool[] isFull = new bool[3];
        private Controller owner;
        public RS232(Controller controller,byte serialPortNo = 0)
        {
            owner = controller;
            this.AppName = "RS232";            
            this.SerialPortNO = serialPortNo;
            upBuffer = new byte[480];
            upBuffers = new List<byte>[3];
            for (int i = 0; i < 3; i++)
            {
                upBuffers[i] = new List<byte>();
            }
        }
        public string AppName
        {
            get;
            private set;
        }

        public void Update()
        {
        }

        /// <summary>
        /// 波特率设置
        /// </summary>
        /// <param name="baudRate">目标波特率。</param>
        /// <returns></returns>
        public Boolean BaudRateSet(BAUDRATE baudRate, RSTYPE type = RSTYPE.RS_232)
        {
            // 封装数据
            RS232Parameters para = new RS232Parameters();
            para.Buffer = new byte[5];
            para.Result = false;
            para.Buffer[0] = (byte)5;
            // Both forms make the resolved type 34: for ALL_TYPE byte 1 is 34 and byte 2 is 0;
            // otherwise byte 1 is the port type and byte 2 is 34.
            if (type == RSTYPE.ALL_TYPE)
                para.Buffer[1] = (byte)34;
            else
                para.Buffer[1] = (byte)type;
            if (type == RSTYPE.ALL_TYPE)
                para.Buffer[2] = (byte)0;
            else
                para.Buffer[2] = (byte)34;
            // Byte 3 is the baud-rate code and byte 4 stays 0.
            para.Buffer[3] = (byte)baudRate;
            para.Buffer[4] = (byte)0;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(BaudRateSetCallBack), para);
            return para.Result;
        }

        private void BaudRateSetCallBack(object obj)
        {
            RS232Parameters para = (RS232Parameters)obj;
            para.Result = owner.WriteAppInfo(para.Buffer);
        }

        public bool Dispatch(byte[] package)
        {
            lock (locker)
            {
                // upBuffer is reset on every call, whatever the package type, so it only ever
                // holds data from the current package.
                Array.Clear(upBuffer,0,upBuffer.Length);
                upBufferIndex = 0;
            }
            unsafe
            {
                fixed (byte* fixBuffer = package)
                {
                    byte type1 = fixBuffer[1];
                    byte type2 = fixBuffer[2];
                    byte type = (type2 == 0x00 ? type1 : type2);
                    if(type == 0x23)
                    {
                        // The data length is the length byte, capped at the array length, minus
                        // the 3 header bytes; a 10-byte packet gives 7 data bytes at offsets 3–9.
                        int dataLength = Math.Min((int)fixBuffer[0], package.Length) - 3;
                        if (type1 == (byte)0)
                        {
                            lock (locker)
                            {
                                // Channel-0 bytes are copied into upBuffer until it holds 480.
                                for (int i = 0; i < dataLength && upBufferIndex < upBuffer.Length; i++)
                                {
                                    upBuffer[upBufferIndex] = fixBuffer[i + 3];
                                    upBufferIndex++;
                                }
                            }
                        }
                        if (type1 == 0|| type1 == 1 ||
                            type1 == 2 )
                        {
                            lock (locker)
                            {
                                for (int i = 0; i < dataLength; i++)
                                {
                                    upBuffers[type1].Add(fixBuffer[i + 3]);
                                }
                                // When a list grows past 480 the oldest bytes are removed and
                                // isFull is set; for example 470 bytes plus 20 new gives 490, the
                                // first 10 go and 480 remain.
                                if (upBuffers[type1].Count > 480)//防止list无限制增加。
                                {
                                    isFull[type1] = true;
                                    upBuffers[type1].RemoveRange(0, upBuffers[type1].Count - 480);
                                }
                            }
                        }
                        // Any type-0x23 packet is claimed, including byte-1 values above 2 that
                        // store nothing.
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }
        
        /// <summary>
        /// 向串口写入数据。
        /// </summary>
        /// <param name="buffer"></param>
        public unsafe bool Write(byte[] buffer,RSTYPE type = RSTYPE.RS_232)
        {
            // At most 200 bytes keeps the packet, 203 bytes at most, within the one length byte.
            if (buffer == null || buffer.Length > 200)
            {
                throw new ArgumentException("数据包长度错误");
            }
             // 封装数据
            RS232Parameters para = new RS232Parameters();
            para.Buffer = new byte[buffer.Length + 3];
            para.Result = false;
            para.Buffer[0] = (byte )(buffer.Length + 3);
            // 0x2300 + type puts 0x23 in the high byte and the port type in the low byte; a type
            // value of 1 gives 0x2301.
            UInt16 id = (UInt16)((UInt16)0x2300 + (UInt16)type);
            fixed (byte* pInfo = para.Buffer)
            {
                *((UInt16*)(pInfo + 1)) = id;
                for (int i = 0; i < buffer.Length; i++)
                {
                    *(pInfo + 3+i) = buffer[i];
                }
            }
            // The packet is built on the calling thread; only the WriteAppInfo call runs in the
            // callback.
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(WriteCallback), para);
            return para.Result;
        }


        private void WriteCallback(object obj)
        {
            RS232Parameters para = (RS232Parameters)obj;
            para.Result = owner.WriteAppInfo(para.Buffer);
        }
        /// <summary>
        /// 从串口读取数据。
        /// </summary>
        /// <param name="data"></param>
        public void Read(out byte[] data)
        {
            RS232Parameters para = new RS232Parameters();
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(ReadCallback), para);
            data = para.Buffer;
        }
        private void ReadCallback(object obj)
        {
            RS232Parameters para = (RS232Parameters)obj;
            lock (locker)
            {
                // All 480 bytes are copied regardless of upBufferIndex, so bytes past the latest
                // packet's data are zero; resetting upBufferIndex does not clear the contents.
                para.Buffer = new byte[upBuffer.Length];
                for (int i = 0; i < upBuffer.Length; i++)
                {
                    para.Buffer[i] = upBuffer[i];
                }
                upBufferIndex = 0;
            }
        }
        /// <summary>
        /// 获取上传数据。
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool ReadBuffer(out byte[] data, RSTYPE type = RSTYPE.RS_232)
        {
            RS232Parameters para = new RS232Parameters();
            para.Result = false;
            para.RSType = type;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(ReadBufferCallback), para);
            data = para.Buffer;
            return para.Result;
        }
        private void ReadBufferCallback(object obj)
        {
            RS232Parameters para = (RS232Parameters)obj;
            // The RSType value is used directly as the list index.
            int typeIndex = (int)para.RSType;
            lock (locker)
            {
                para.Buffer = upBuffers[typeIndex].ToArray();
                // Result is true only when data was dropped since the last ReadBuffer, not a
                // success flag; the returned array holds whatever remains, possibly empty.
                para.Result = isFull[typeIndex];
                // Reading drains the channel, so each byte is returned once.
                upBuffers[typeIndex].Clear();
                isFull[typeIndex] = false;
            }
        }

        public byte SerialPortNO
        {
            get;
            set;
        }


    }

    /// <summary>
    /// Shared carrier: Buffer is the outgoing packet for writes and the returned data for reads.
    /// </summary>
    public class RS232Parameters
    {
        /// <summary>
        /// 回调函数执行结果
        /// </summary>
        public Boolean Result
        {
            get;
            set;
        }

        /// <summary>
        /// 发送的数据流
        /// </summary>
        public byte[] Buffer
        {
            get;
            set;
        }

        /// <summary>
        /// 需要用到串口的类型
        /// </summary>
        public RSTYPE RSType
        {
            get;
            set;
        }
    }
}
