/*
 * Loads a compiled PLC program into the controller and follows the controller's replies to it. Set
 * checks the file header on the application thread, then sends in order a disable packet, a reset
 * packet, the code in chunks of at most 240 bytes and an enable packet with a CRC8, the code
 * length and the cycle. Each successful send raises sendPkgCount and restarts a watchdog. Dispatch
 * counts matching replies and ends the run on the last one or on an error. Update falls back to
 * idle when 2000 ms pass with no traffic, and StopLambdaPLC sends a single disable packet.
 */
namespace Bravevia.MotionControl
{
    using System;
    using System.Threading;

    public class LambdaPLC : IControllerApp
    {
        private const int LENOF_PLC_CODE = 2048;
        private const uint PLC_SIGNATURE = 1279545393u;
        /// <summary>
        /// PLC_IDLE is the only state in which Set may start a run; Dispatch ignores every reply
        /// while idle, and StopCallBack sets PLC_STOPPED.
        /// </summary>
        private LambdaPLC.PlcState step;
        private Controller owner;
        /// <summary>
        /// Holds a copy of the whole file, including the 32-byte header; fileLen is its length and
        /// filePos is the next byte SendData will send.
        /// </summary>
        private byte[] buffer;
        private int fileLen;
        private int filePos;
        /// <summary>
        /// Tick of the last send or of the last reply while more were due; zero turns the watchdog
        /// in Update off.
        /// </summary>
        private uint sendTime;

        /// <summary>
        /// plc周期，单位uS
        /// </summary>
        private ushort cycle;

        /// <summary>
        /// 已经发送数据包个数
        /// </summary>
        private int sendPkgCount;

        /// <summary>
        /// 已经接收数据包个数
        /// </summary>
        private int receivedPkgCount;
        public string AppName { get; private set; }

        /// <summary>
        /// PLC执行状态捕获
        /// </summary>
        public LAMBDA_PLC_ERROR ErrorCode { get; private set; }

        /// <summary>
        /// Elapsed times are taken by unsigned subtraction, so they stay right across the wrap of
        /// Environment.TickCount: sent at 0xFFFFFFF0 and read at 5 gives 21 ms.
        /// </summary>
        private static uint GetTickCount()
        {
            return (uint)Environment.TickCount;
        }

        /// <summary>
        /// The instance starts idle, with no error and the watchdog off; cycle and buffer stay
        /// unset until Set.
        /// </summary>
        public LambdaPLC(Controller controller)
        {
            owner = controller;
            this.AppName = "LambdaPLC";
            this.fileLen = 0;
            this.filePos = 0;
            this.sendTime = 0;
            this.sendPkgCount = 0;
            this.receivedPkgCount = 0;
            this.ErrorCode = LAMBDA_PLC_ERROR.PLC_PKG_NOERROR;
            step = PlcState.PLC_IDLE;
        }

        /// <summary>
        /// The 4-byte packet is length, 16-bit command word and 0 at offset 3, the slot where
        /// SendEnable puts PLC_CMD_START. On a failed write the counters and sendTime stay as they
        /// were.
        /// </summary>
        private unsafe bool SendDisable()
        {
            byte[] pkg = new byte[4];
            pkg[0] = 4;
            // The 16-bit store goes through a pointer, so it uses the platform's byte order.
            fixed (byte* p = pkg)
            {
                *(UInt16*)(p + 1) = 12545;
            }
            pkg[3] = 0;
            if (!owner.WriteAppInfo(pkg))
            {
                return false;
            }

            sendPkgCount++;
            sendTime = GetTickCount();
            return true;
        }

        /// <summary>
        /// Uses the data command word of SendData, but with 0xFFFF in the offset field instead of a
        /// code offset.
        /// </summary>
        private unsafe bool SendResetData()
        {
            byte[] pkg = new byte[5];
            pkg[0] = 5;
            fixed (byte* p = pkg)
            {
                *(UInt16*)(p + 1) = 12546;
            }
            //表示清空PLC数据
            pkg[3] = 0xff;
            pkg[4] = 0xff;
            if (!owner.WriteAppInfo(pkg))
            {
                return false;
            }

            sendPkgCount++;
            sendTime = GetTickCount();
            return true;
        }

        /// <summary>
        /// Example: a 532-byte file has 500 code bytes, sent as chunks of 240, 240 and 20 at
        /// offsets 0, 240 and 480. The loop stops at the first failed write, leaving filePos on
        /// that chunk.
        /// </summary>
        private unsafe bool SendData()
        {
            while (filePos < fileLen)
            {
                // A 240-byte cap keeps the length byte at most 5 + 240 = 245, which fits in one
                // byte.
                int sndLen = Math.Min(240, fileLen - filePos);
                // Offsets count from the start of the code, so the 32-byte header is never part of
                // the addressing.
                UInt16 realPos = (UInt16)(filePos - 32);

                byte[] dataPkg = new byte[5 + sndLen];
                fixed (byte* p = dataPkg)
                {
                    *p = (byte)(5 + sndLen);
                    *(UInt16*)(p + 1) = 12546;
                    *(UInt16*)(p + 3) = realPos;
                    for (int i = 0; i < sndLen; i++)
                    {
                        *(p + 5 + i) = buffer[filePos + i];
                    }
                }

                if (!owner.WriteAppInfo(dataPkg))
                {
                    return false;
                }
                sendPkgCount++;
                sendTime = GetTickCount();
                filePos += sndLen;
            }
            return true;
        }

        /// <summary>
        /// The 9-byte packet carries the start command, a CRC8 of the code area, the code length as
        /// 16 bits and the cycle in microseconds.
        /// </summary>
        private unsafe bool SendEnable()
        {
            int skipLen = 32;
            UInt16 realFileLen = (UInt16)(fileLen - skipLen);

            byte[] pkg = new byte[9];
            pkg[0] = 9;
            fixed (byte* p = pkg)
            {
                *(UInt16*)(p + 1) = 12545;
                *(p + 3) = (byte)PlcConfig.PLC_CMD_START;
                // The CRC8 covers only the code, from byte 32 for realFileLen bytes, the same
                // bytes SendData sent.
                fixed (byte* tmp = buffer)
                {
                    *(p + 4) = Crc32.CalCrc8(tmp + skipLen, realFileLen);
                }
                *(UInt16*)(p + 5) = realFileLen;
                *(UInt16*)(p + 7) = cycle;
            }
            if (!owner.WriteAppInfo(pkg))
            {
                return false;
            }

            sendPkgCount++;
            sendTime = GetTickCount();

            return true;
        }

        /// <summary>
        /// When the watchdog runs out it sets idle and PLC_PACKET_OVERTIME. sendTime is left as it
        /// is, so each later call repeats this until SetCallBack resets it.
        /// </summary>
        public void Update()
        {
            if (this.sendTime != 0)
            {
                uint nowTime = GetTickCount();
                //超时, 已经好久都没有往控制器发送数据了
                if (nowTime - sendTime > 2000)
                {
                    step = PlcState.PLC_IDLE;
                    ErrorCode = LAMBDA_PLC_ERROR.PLC_PACKET_OVERTIME;
                }
            }

        }

        /// <summary>
        /// Carries the error code from VerifyBinFile to SetCallBack, which turns it into an
        /// ApplicationException.
        /// </summary>
        class CReadPlcFileException : Exception
        {
            public LAMBDA_PLC_ERROR errCode;
            public CReadPlcFileException(LAMBDA_PLC_ERROR err)
            {
                errCode = err;
            }
        }

        enum PLCBIN_HEADER
        {
            PLC_HEADER_SIGNATURE = 0x0,			//签名, 4byte, 值为PLC_SIGNATURE
            PLC_HEADER_CRC32 = 0x4,			//CRC32校验码, 4byte, 从PLC_HEADER_CODEOFFSET以后整个文件的校验码
            PLC_HEADER_CODEOFFSET = 0x8,			//指令起始绝对地址偏移
            PLC_HEADER_CODESIZE = 0xc,			//指令区域大小
            PLC_HEADER_MODULETABLEOFFSET = 0x10,			//模块表起始绝对地址偏移
            PLC_HEADER_MODULETABLESIZE = 0x14,			//模块表大小
            PLC_HEADER_SUBTABLEOFFSET = 0x18,			//子程序表起始绝对地址偏移
            PLC_HEADER_SUBTABLESIZE = 0x1c,			//子程序表大小
            PLC_HEADER_LENGTH = 0x20				//The length of plc file header;
        };

        enum PlcConfig
        {
            PLC_CMD_STOP = 0,
            PLC_CMD_START = 1
        };

        enum PlcState
        {
            PLC_IDLE = 0,
            PLC_WORKING = 1,
            PLC_STOPPED = 2
        };

        /// <summary>
        /// Accepts a file only when its header describes one code area filling the rest of the
        /// file, with module and subroutine tables both empty and placed at the file end. Example:
        /// a 532-byte file needs code offset 32, code size 500 and both table offsets 532. Every
        /// failure, including a short file, is reported as PLC_FILE_CRC_ERROR.
        /// </summary>
        private unsafe void VerifyBinFile()
        {
            // The length check must come first, because the eight 32-bit header fields are read
            // from the first 32 bytes.
            if (buffer.Length < (int)PLCBIN_HEADER.PLC_HEADER_LENGTH)
            {
                throw new CReadPlcFileException(LAMBDA_PLC_ERROR.PLC_FILE_CRC_ERROR);
            }
            fixed (byte* p = buffer)
            {
                // The CRC32 runs from offset 8 to the end, so it covers the rest of the header as
                // well as the code.
                uint crc32 = Crc32.MemCRC32(p + (int)PLCBIN_HEADER.PLC_HEADER_CODEOFFSET, (uint)(buffer.Length - (int)PLCBIN_HEADER.PLC_HEADER_CODEOFFSET));
                if (BitConverter.ToUInt32(buffer, (int)PLCBIN_HEADER.PLC_HEADER_SIGNATURE) != PLC_SIGNATURE ||
                    BitConverter.ToUInt32(buffer, (int)PLCBIN_HEADER.PLC_HEADER_CRC32) != crc32 ||
                    BitConverter.ToUInt32(buffer, (int)PLCBIN_HEADER.PLC_HEADER_CODEOFFSET) != (uint)PLCBIN_HEADER.PLC_HEADER_LENGTH ||
                    BitConverter.ToUInt32(buffer, (int)PLCBIN_HEADER.PLC_HEADER_CODESIZE) != buffer.Length - (int)PLCBIN_HEADER.PLC_HEADER_LENGTH ||
                    BitConverter.ToUInt32(buffer, (int)PLCBIN_HEADER.PLC_HEADER_MODULETABLEOFFSET) != buffer.Length ||
                    BitConverter.ToUInt32(buffer, (int)PLCBIN_HEADER.PLC_HEADER_MODULETABLESIZE) != 0 ||
                    BitConverter.ToUInt32(buffer, (int)PLCBIN_HEADER.PLC_HEADER_SUBTABLEOFFSET) != buffer.Length ||
                    BitConverter.ToUInt32(buffer, (int)PLCBIN_HEADER.PLC_HEADER_SUBTABLESIZE) != 0
                    )
                {
                    throw new CReadPlcFileException(LAMBDA_PLC_ERROR.PLC_FILE_CRC_ERROR);
                }

            }
        }

        /// <summary>
        /// SynchronizationContext.Send blocks until SetCallBack has run on the application thread.
        /// Errors built there are thrown here, argument errors first. All packets are written
        /// before this returns, while the outcome arrives later through Dispatch.
        /// </summary>
        public void Set(byte[] binFileContent, ushort cycleUs)
        {
            LambdaPLCParaMeters parameters = new LambdaPLCParaMeters {
                BinFileContent = binFileContent,
                CycleUs = cycleUs
            };
            this.owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(this.SetCallBack), parameters);
            if (parameters.ArgExcetion != null)
            {
                throw parameters.ArgExcetion;
            }
            if (parameters.StepException != null)
            {
                throw parameters.StepException;
            }
        }

        private void SetCallBack(object state)
        {
            LambdaPLCParaMeters parameters = (LambdaPLCParaMeters)state;
            // The cycle must be a nonzero multiple of 500 µs: 1000 passes, while 750 and 0 fail.
            if ((parameters.CycleUs == 0) || ((parameters.CycleUs % 500) != 0))
            {
                parameters.ArgExcetion = new ArgumentException("朗达PLC周期配置错误！");
                return;
            }
            if (parameters.BinFileContent == null)
            {
                parameters.ArgExcetion = new ArgumentException("Set失败，传入bin文件为空");
                return;
            }
            // A second Set is refused while a run or a stop is still awaiting replies.
            if (this.step != PlcState.PLC_IDLE)
            {
                parameters.StepException = new ApplicationException("Set失败，正在执行PLC功能");
                return;
            }
            // From here ErrorCode stays PLC_IS_WORKING until Dispatch or Update replaces it.
            this.ErrorCode = LAMBDA_PLC_ERROR.PLC_IS_WORKING;
            this.cycle = parameters.CycleUs;
            // Starts sending after the 32-byte header.
            this.filePos = 0x20;
            try
            {
                // The copy keeps later changes to the caller's array out of the bytes that are
                // sent and checksummed.
                this.buffer = parameters.BinFileContent.Clone() as byte[];
                this.fileLen = this.buffer.Length;
                this.VerifyBinFile();
            }
            catch (CReadPlcFileException exception)
            {
                parameters.StepException = new ApplicationException("文件校验失败：" + exception.errCode.ToString());
                return;
            }
            // State and counters are reset before any send, so Dispatch compares replies against
            // this run's totals.
            this.step = PlcState.PLC_WORKING;
            this.sendTime = 0;
            this.sendPkgCount = 0;
            this.receivedPkgCount = 0;
            // The chain stops at the first failed write and sends nothing after it. Going back to
            // idle with the watchdog off lets the next Set start.
            if (!this.SendDisable() || !this.SendResetData() || !this.SendData() || !this.SendEnable())
            {
                this.step = PlcState.PLC_IDLE;
                this.sendTime = 0;
                parameters.StepException = new ApplicationException("Set失败，向控制器发送数据失败");
            }
        }

        /// <summary>
        /// With the counters zeroed, SendDisable makes sendPkgCount 1, so the first matching reply
        /// is final: Dispatch stores its code and returns to idle.
        /// </summary>
        private void StopCallBack(object obj)
        {
            if (this.ErrorCode != LAMBDA_PLC_ERROR.PLC_PKG_NOERROR)
            {
                new ApplicationException("Set失败，正在执行PLC功能或者PLC执行失败");
            }
            this.step = PlcState.PLC_STOPPED;
            this.sendPkgCount = 0;
            this.receivedPkgCount = 0;
            this.SendDisable();
        }

        /// <summary>
        /// Runs StopCallBack on the application thread and waits for it to finish.
        /// </summary>
        public void StopLambdaPLC()
        {
            ApplicationException state = new ApplicationException();
            state = null;
            this.owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(this.StopCallBack), state);
            if (state != null)
            {
                throw state;
            }
        }

        /// <summary>
        /// Example for the 532-byte file, with 6 packets sent: an error in reply 1 ends the run,
        /// reply 2 tolerates PLC_PKG_ERROR_DATA, an error in replies 3 to 5 ends the run, and reply
        /// 6 stores its code as the final result. Returns true only for a counted reply with one of
        /// the two command words.
        /// </summary>
        public unsafe bool Dispatch(byte[] package)
        {
            fixed (byte* p = package)
            {
                if (package == null || package.Length < 4)
                {
                    return false;
                }
                else if (step == PlcState.PLC_IDLE)  //不处理一些空闲状态下的指令.... 但控制器自己也是会发送些包出来的....
                {
                    return false;
                }
                else if (*(ushort*)(p + 1) == 12545 ||
                    *(ushort*)(p + 1) == 12546)
                {
                    // A matching reply restarts the watchdog while more replies are due, and clears
                    // it once none are left or the run has ended.
                    receivedPkgCount++;
                    sendTime = receivedPkgCount < sendPkgCount ? GetTickCount() : 0;
                    if (receivedPkgCount <= sendPkgCount)
                    {
                        // Byte 3 of a reply is its status code.
                        LAMBDA_PLC_ERROR err = (LAMBDA_PLC_ERROR)package[3];

                        // Reply 2 is excluded here so it always reaches the next branch, even when
                        // it is the last one counted.
                        if ((receivedPkgCount == sendPkgCount) && (receivedPkgCount != 2))
                        {
                            //运行最终状态
                            ErrorCode = err;
                            step = PlcState.PLC_IDLE;
                        }
                        else if (receivedPkgCount == 2)      //错误的数据包不作为执行错误
                        {
                            if (err != LAMBDA_PLC_ERROR.PLC_PKG_ERROR_DATA)
                            {
                                ErrorCode = err;
                                step = PlcState.PLC_IDLE;
                            }
                        }
                        else if (err != LAMBDA_PLC_ERROR.PLC_PKG_NOERROR)  //不支持的命令只可能出现在第一个包，
                        {
                            ErrorCode = err;
                            step = PlcState.PLC_IDLE;
                        }
                        // The watchdog stops once the run has ended, whatever the reason.
                        if (step == PlcState.PLC_IDLE)
                        {
                            sendTime = 0;
                        }

                    }
                    else
                    {
                        //发送和接收的数据包不对应
                        return false;
                    }
                    return true;
                }
                else
                {
                    // Any other command word records an invalid-package error but leaves the step
                    // unchanged.
                    ErrorCode = LAMBDA_PLC_ERROR.PLC_PKG_ERROR_INVALID_PACKAGE;
                    return false;
                }


            }
        }
    }
}
