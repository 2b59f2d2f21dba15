/*
 * Models one request and reply exchange with a servo driver. The send frame is length, axis,
 * command, payload, checksum. The reply frame is length, axis, command, payload, status byte,
 * checksum. Subclasses write their payload in OnSendCommand and parse it in OnReceiverCommand.
 * Update hands both frames to USBCommunicate.m_Instance, validates the reply and retries up to
 * four times. Static blocks build their frame in the constructor and on each Axis change; dynamic
 * blocks rebuild it at every Update, so property changes made just before Update are sent.
 */
using System;
using ServoDriverRS232;

namespace ServoDriverRS232
{
    public class DataBlock : IUpdateDevice
    {
        /// <summary>
        /// Both buffers are allocated once and reused for every exchange, so one block instance
        /// must not run two exchanges at the same time.
        /// </summary>
        private DataBlockBufferWrite sendBuffer;
        private DataBlockBufferRead receiverBuffer;
        /// <summary>
        /// 是否需要动态生成发送指令。默认为false，兼容性最好的选择。如果为true，则每次发送前会执行BuildSendCommand()方法。
        /// </summary>
        public bool DynamicGenerationSendCommand { get; protected set; }

        /// <summary>
        /// 发送数据长度
        /// </summary>
        public byte SendNumOfDataBlock { get; protected set; }

        /// <summary>
        /// 接受数据长度
        /// </summary>
        public byte ReceiverNumOfDataBlock { get; protected set; }

        /// <summary>
        /// 接收到的状态信息
        /// </summary>
        public byte ReceiverErrorCode { get; protected set; }

        /// <summary>
        /// 轴编号
        /// </summary>
        public byte Axis
        {
            get { return axis; }
            // For static blocks the frame is rebuilt at once so the new axis is sent; dynamic
            // blocks pick up Axis at their next Update.
            set
            {
                axis = value;
                if (!DynamicGenerationSendCommand)
                {
                    BuildSendCommand();
                }
            }
        }

        private byte axis;

        /// <summary>
        /// 命令
        /// </summary>
        public byte Command { get; protected set; }

        /// <summary>
        /// 接收超时时间
        /// </summary>
        protected int ReadTimeout
        {
            get { return readTimeout; }
            set { readTimeout = value; }
        }

        /// <summary>
        /// 发送超时时间
        /// </summary>
        protected int WriteTimeout
        {
            get { return writeTimeout; }
            set { writeTimeout = value; }
        }

        /// <summary>
        /// Passed unchanged to SendAndReceiveBlockData on every attempt; subclasses can change them
        /// through the protected properties.
        /// </summary>
        private int readTimeout = 500;
        private int writeTimeout = 500;
        /// <summary>
        /// 构造数据块
        /// </summary>
        /// <param name="sendNumOfDataBlock">//命令数据区长度</param>
        /// <param name="receiverNumOfDataBlock">//响应数据区长度</param>
        /// <param name="axis">//轴no 范围：0 ~ 15； 15：表示所有轴</param>
        /// <param name="command">指令</param>
        /// <param name="dynamicGenerationSendCommand">是否自动生成指令</param>
        public DataBlock(byte sendNumOfDataBlock, byte receiverNumOfDataBlock, byte axis, byte command, bool dynamicGenerationSendCommand = false)
        {
            SendNumOfDataBlock = sendNumOfDataBlock;
            ReceiverNumOfDataBlock = receiverNumOfDataBlock;

            // Capacities add three header bytes and the checksum. The reply length also counts the
            // status byte. For example, ReadParamterDataBlock declares 5: a 4-byte value plus the
            // status byte, in a 9-byte frame.
            this.sendBuffer = new DataBlockBufferWrite(sendNumOfDataBlock + 4);
            this.receiverBuffer = new DataBlockBufferRead(receiverNumOfDataBlock + 4);
            this.axis = axis;
            this.Command = command;
            this.DynamicGenerationSendCommand = dynamicGenerationSendCommand;
            // Static frames are built here (and again when Axis changes), before derived constructors run, so they cannot
            // include derived fields.
            if (!DynamicGenerationSendCommand)
            {
                BuildSendCommand();
            }


        }

        /// <summary>
        /// 构造通讯数据包
        /// </summary>
        protected void BuildSendCommand()
        {
            // Clear resets the write position so the header starts at byte 0. OnSendCommand must
            // write exactly SendNumOfDataBlock bytes, because the checksum is placed right after
            // whatever was written, and writing past capacity throws IndexOutOfRangeException.
            this.sendBuffer.Clear();
            sendBuffer.WriteByte(SendNumOfDataBlock);
            sendBuffer.WriteByte(Axis);
            sendBuffer.WriteByte(Command);
            OnSendCommand(sendBuffer);
            sendBuffer.WriteCheckSum(); //校和
        }

        protected virtual void OnSendCommand(IBufferWrite bufferWrite)
        {
        }

        #region 接受
        /// <summary>
        /// Runs checks in frame order and returns false at the first mismatch, which makes Update
        /// try again. Check first compares the buffer's last byte with the checksum of all earlier
        /// bytes, so the buffer size must equal the frame size. The fields are then read from the
        /// buffer's current read position, which must be at the frame start.
        /// </summary>
        protected bool ProcessingReceiverCommand()
        {
            Console.WriteLine("接收命令");
            //校验
            if (!receiverBuffer.Check())
            {
                Console.WriteLine("校验错误0");
                LogManager.WriteLog(LogLevel.Warning, "DataBlock.ProcessingReceiverCommand", "校验错误!");
                return false;
            }

            //接受长度
            if (receiverBuffer.ReadByte() != ReceiverNumOfDataBlock)
            {
                Console.WriteLine("接受长度不一致");
                LogManager.WriteLog(LogLevel.Warning, "DataBlock.ProcessingReceiverCommand", "接受长度不一致!");
                return false;
            }

            //轴
            if (receiverBuffer.ReadByte() != Axis)
            {
                Console.WriteLine("轴不一致");
                LogManager.WriteLog(LogLevel.Warning, "DataBlock.ProcessingReceiverCommand", "轴不一致!");
                return false;
            }

            //接受命令
            if (receiverBuffer.ReadByte() != Command)
            {
                Console.WriteLine("接受命令不正确");
                LogManager.WriteLog(LogLevel.Warning, "DataBlock.ProcessingReceiverCommand", "接受命令不正确!");
                return false;
            }

            // The subclass parser must consume exactly its payload bytes so that the next byte
            // read is the status byte.
            if (!OnReceiverCommand(receiverBuffer))
            {
                Console.WriteLine("接受命令处理错误");
                LogManager.WriteLog(LogLevel.Warning, "DataBlock.ProcessingReceiverCommand", "接受命令处理错误!");
                return false;
            }

            // ReceiverErrorCode is stored even when the status byte signals failure, so callers
            // can inspect it after a false result.
            if (!OnErrorCommand(ReceiverErrorCode = receiverBuffer.ReadByte()))
            {
                Console.WriteLine("错误码出错");
                LogManager.WriteLog(LogLevel.Warning, "DataBlock.ProcessingReceiverCommand", "错误码出错!");
                return false;
            }

            // After a correctly sized parse, this byte is the buffer's last, the one Check already
            // tested. A parser that reads the wrong number of bytes shifts this comparison onto a
            // different byte.
            if (receiverBuffer.ReadByte() != receiverBuffer.GetCheckSum())
            {
                Console.WriteLine("校验错误1");
                LogManager.WriteLog(LogLevel.Warning, "DataBlock.ProcessingReceiverCommand", "校验错误!");
                return false;
            }

            return true;
        }

        protected virtual bool OnReceiverCommand(IBufferRead bufferRead)
        {
            return true;
        }

        /// <summary>
        /// Bit 7 of the status byte marks a driver error: 0x81 fails and 0x01 passes. Subclasses
        /// may override this to judge codes differently.
        /// </summary>
        protected virtual bool OnErrorCommand(byte errorCode)
        {
            if ((errorCode & 0x80) != 0)//有来自驱动器的错误
            {
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Returns true at the first attempt whose reply passes every check. A closed port ends
        /// with false at once. A failed transfer or a rejected reply uses up one of four attempts.
        /// Fields parsed from a reply rejected only by its status byte or final checksum keep those
        /// values.
        /// </summary>
        public bool Update()
        {
            if (DynamicGenerationSendCommand)
            {
                BuildSendCommand();
            }

            for (int i = 0; i < 4; i++)
            {
                if (!USBCommunicate.m_Instance.IsOpen)
                {
                    Console.WriteLine("usb未打开");
                    return false;
                }

                // The same send frame is resent on every attempt; it is not rebuilt inside the
                // loop.
                if (!USBCommunicate.m_Instance.SendAndReceiveBlockData(this.sendBuffer, this.receiverBuffer, readTimeout, writeTimeout))
                {
                    Console.WriteLine("通讯失败");
                    LogManager.WriteLog(LogLevel.Warning, "DataBlock.Update", "通讯失败!");
                }
                else
                {
                    if (ProcessingReceiverCommand())
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
