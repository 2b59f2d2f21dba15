/*
 * Drives a block-by-block firmware transfer to a controller as a small state machine. Set
 * validates the image on the application thread through a synchronous SynchronizationContext.Send
 * and moves to WRITTING. Update, called repeatedly, sends packages while writing and abandons the
 * transfer after 60 seconds without a reply while reading. Dispatch consumes reply frames, counts
 * acknowledged blocks and updates Schedule as a percentage. It switches back to writing once every
 * sent block is acknowledged, or to IDLE when all blocks are done or the controller reports an
 * error.
 */
using System;
namespace Bravevia.MotionControl
{
    public partial class FirmWareUpdate:IControllerApp
    {
        #region Declaring
        private const int BLOCK_SIZE = 256;
        private const int MAX_FILE_LEGTH = 104857600;//100MB
        private const int OVER_TIME_1000MS = 1000;
        private const UInt16 CMD_FRAME_GET_CONTROLLER_BASE_INFO = 0x62;


        /// <summary>
        /// Reply error codes; the mixed-case names are aliases with the same values as their
        /// upper-case counterparts.
        /// </summary>
        public enum SEND_FRAME_ERROR
        {
            SEND_FRAME_NOERROR = 0x00,
            SEND_FRAME_ERROR_UPDATE_FAILED = 0X01,
            SEND_FRAME_ERROR_OVERTIME = 0x02,
            SEND_FRAME_FILE_INVALID = 0X03,
            SEND_FRAME_ERROR_WRITE_PACKET = 0x04,
            SEND_FRAME_STEP_ERROR = 0X05,
            SEND_FRAME_INVALID = 0x10,
            NoError = SEND_FRAME_NOERROR,
            Overtime = SEND_FRAME_ERROR_OVERTIME,
            WritePacketError = SEND_FRAME_ERROR_WRITE_PACKET,
            FileInvalid = SEND_FRAME_FILE_INVALID,
        }

        /// <summary>
        /// Copy and FINSH are aliases of SET and IDLE, so comparisons against them match those
        /// states.
        /// </summary>
        public enum UpdateStep
        {
            SET = 0,
            IDLE,
            READING,
            WRITTING,
            Copy = SET,
            FINSH = IDLE
        }
        #endregion

        private class FirmWareUpdatePara
        {
            public byte[] Buffer;//固件数据

            public ApplicationException StepException { get; set; }//检查设置是否成功
        }

        public FirmWareUpdate(Controller controller)
        {
            owner = controller;
            AppName = "FirmWareupdate";
            sendCount = 0;
            updateCount = 0;
            totalCount = 0;
            updateGetResTime = 0;
            Step = UpdateStep.IDLE;
            ErrorCode = SEND_FRAME_ERROR.SEND_FRAME_NOERROR;
        }



        private UpdateStep step = UpdateStep.IDLE;

        /// <summary>
        /// Send blocks until SetCallBack finishes, which is why its StepException can be checked
        /// and rethrown here on the caller's thread.
        /// </summary>
        public void Set(byte[] buf)
        {
            Step = UpdateStep.SET;
            FirmWareUpdatePara para = new FirmWareUpdatePara { Buffer = buf };
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(SetCallBack, para);
            if (para.StepException != null)
            {
                throw para.StepException;
            }
        }

        private void SetCallBack(object obj)
        {
            FirmWareUpdatePara para = (FirmWareUpdatePara)obj;
            int l = para.Buffer == null ? 0 : para.Buffer.Length;
            // The image must be a whole number of 256-byte blocks between 256 bytes and 100 MB;
            // 1000 bytes fails, while 1024 bytes gives four blocks.
            if (para.Buffer == null || (l % BLOCK_SIZE != 0) || l < BLOCK_SIZE || l > MAX_FILE_LEGTH)
            {
                ErrorCode = SEND_FRAME_ERROR.SEND_FRAME_FILE_INVALID;
                para.StepException = new ApplicationException("文件错误");
                Step = UpdateStep.IDLE;
            }
            else
            {
                // Step reads IDLE while the owner is offline, so an offline controller ends here
                // with a step error even though Set just assigned SET.
                if (Step != UpdateStep.SET)
                {
                    ErrorCode = SEND_FRAME_ERROR.SEND_FRAME_STEP_ERROR;
                    para.StepException = new ApplicationException("不可设置状态");
                    return;
                }
                sendCount = 0;
                updateCount = 0;
                ErrorCode = SEND_FRAME_ERROR.SEND_FRAME_NOERROR;

                buffer = para.Buffer;
                totalCount = l / BLOCK_SIZE;

                // Starts the reply timer, which Dispatch restarts on every successful
                // acknowledgement.
                updateGetResTime = GetTickCount();
                Step = UpdateStep.WRITTING;
            }
        }

        public void Update()
        {
            if (Step == UpdateStep.WRITTING)
            {
                SendUpdatePackage();
            }

            if (Step == UpdateStep.READING)
            {
                // Unsigned subtraction keeps the elapsed time right when the tick counter wraps;
                // 60 x 1000 ms is the reply timeout.
                if ((GetTickCount() - updateGetResTime) > OVER_TIME_1000MS * 60)
                {
                    ErrorCode = SEND_FRAME_ERROR.SEND_FRAME_ERROR_OVERTIME;
                    Step = UpdateStep.IDLE;
                    return;
                }
            }
        }

        public unsafe bool Dispatch(byte[] package)
        {
            if (Step != UpdateStep.READING)
            {
                return false;
            }

            if (package == null || package.Length < 4)
            {
                return false;
            }

            fixed (byte* b = package)
            {
                // The frame id is the 16-bit value at bytes 1 and 2 and the result code is byte 3,
                // so at least four bytes are required.
                UInt16 nFramID = *(UInt16*)(b + 1);
                if (nFramID == 0xFF00 || nFramID == 0xFF01 || nFramID == 0xFF02)
                {
                    ErrorCode = (SEND_FRAME_ERROR)b[3];
                    if (ErrorCode != SEND_FRAME_ERROR.SEND_FRAME_NOERROR)
                    {
                        Step = UpdateStep.IDLE;
                        return false;
                    }
                    updateGetResTime = GetTickCount();
                    updateCount++;
                    // With four blocks, the second acknowledgement sets Schedule to 2 * 100 / 4 =
                    // 50. Writing resumes only when acknowledgements catch up with sendCount, and
                    // the fourth acknowledgement sets 100 and ends in IDLE.
                    if (updateCount < totalCount)
                    {
                        Schedule = (updateCount * 100) / totalCount;
                        if (updateCount == sendCount)
                        {
                            Step = UpdateStep.WRITTING;
                        }
                    }
                    else
                    {
                        Schedule = (updateCount * 100) / totalCount;
                        Step = UpdateStep.IDLE;
                    }
                }
            }
            // True means the frame was taken while reading, including frames whose id is not one
            // of the three reply ids.
            return true;
        }

        #region Properties

        private Controller owner { get; set; }

        public String AppName { get; private set; }
        private int totalCount { get; set; }
        private int sendCount { get; set; }
        private int updateCount { get; set; }        

        byte[] buffer { get; set; }

        private uint updateGetResTime { get; set; }//子版固件更新回复时间

        public UpdateStep Step
        {
            get
            {
                // Going offline leaves the stored step unchanged; reads just report IDLE and set
                // the offline error code until the controller is back.
                if (owner.Online)
                {
                    return step;
                }
                else
                {
                    ErrorCode = SEND_FRAME_ERROR.SEND_FRAME_ERROR_WRITE_PACKET;//离线报错
                    return UpdateStep.IDLE;
                }
            }
            set
            {
                step = value;
            }
        }

        public SEND_FRAME_ERROR ErrorCode { get; private set; }
        public int Schedule { get; private set; }
        #endregion


        /// <summary>
        /// Environment.TickCount is a signed millisecond count, and the cast to uint lets callers
        /// subtract tick values modulo 2^32.
        /// </summary>
        static UInt32 GetTickCount()
        {
            return (uint)Environment.TickCount;
        }
    }
}
