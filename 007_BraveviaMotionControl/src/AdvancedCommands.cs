/*
 * Sends a caller-supplied command payload to the controller and collects the single reply. Set
 * stores the payload and arms the state machine, Update frames and writes it, and Dispatch
 * captures the answering CMD packet and returns to idle. Get and GetState read the result, and
 * Stop forces idle. Public calls marshal onto the application thread with
 * SynchronizationContext.Send and pass results back through an AdvancedCommandsParaMeters object.
 */
using System;
using System.Threading;

namespace Bravevia.MotionControl
{
    public class AdvancedCommands : IControllerApp
    {
        private Controller owner;

        /// <summary>
        /// Payload from the last accepted Set, without the frame header.
        /// </summary>
        private byte[] dataPackage;//发送的命令数据包
            
        //状态机定义
        private enum AdvancedCommandsStep : int
        {
            IDLE,
            WRITTING,
            READING,
        }

        private AdvancedCommandsStep Step;
        /// <summary>
        /// Set by Dispatch when a reply arrives, and cleared by a new Set or by Get.
        /// </summary>
        private Boolean IsGetData;

        public AdvancedCommands(Controller controller)
        {
            owner = controller;
            AppName = "AdvancedCommands";
            IsGetData = false;
            Step = AdvancedCommandsStep.IDLE;
        }

        public void Set(byte[] buffer)
        {
            // With the 3-byte header, a 251-byte payload gives a 254-byte frame, whose length
            // still fits in the first byte.
            if (buffer == null || buffer.Length > 0xFB)   //数据包长度不能大于255 - 头文件 - 命名字段 - 和检验位(1byte) =  251(0xFB)
            {
                throw new ArgumentException("数据包长度错误");
            }
            AdvancedCommandsParaMeters para = new AdvancedCommandsParaMeters() { Buffer =  buffer};
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(SetCallBack), para);
            //抛出异常
            if (para.StepException != null)
            {
                throw para.StepException;
            }
        }

        private void SetCallBack(object obj)
        {
            AdvancedCommandsParaMeters para = (AdvancedCommandsParaMeters)obj;
            // While busy, an error is raised and the pending payload is kept.
            if (Step != AdvancedCommandsStep.IDLE)
            {
                para.StepException = new ApplicationException("不可设置状态");
                return;
            }

            dataPackage = para.Buffer;
            IsGetData = false;
            Step = AdvancedCommandsStep.WRITTING;//设置状态机
        }

        /// <summary>
        /// Payload of the last reply. It stays null until one arrives and is replaced by each new
        /// reply.
        /// </summary>
        private byte[] buffer;
        /// <summary>
        /// Throws while a command is pending. Otherwise the caller's array reference is replaced
        /// with the stored reply, which may be null.
        /// </summary>
        public void Get(ref byte[] buffer)
        {
            AdvancedCommandsParaMeters para = new AdvancedCommandsParaMeters();
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(GetCallBack), para);
            
            if (para.StepException != null)
            {
                throw para.StepException;
            }
            buffer = para.RetData;
        }

        private void GetCallBack(object obj)
        {
            AdvancedCommandsParaMeters para = (AdvancedCommandsParaMeters)obj;            
            // Even when busy, the received flag below is cleared; Get then throws before copying
            // RetData.
            if (Step != AdvancedCommandsStep.IDLE)
            {
                para.StepException = new ApplicationException("当前状态不可获取");
            }
            para.RetData = buffer;
            IsGetData = false;//供外界查询是否获取到数据
        }

        /// <summary>
        /// Runs only in WRITTING. The frame is the total length, a zero byte, the value 3, then the
        /// payload, so a 4-byte payload becomes [7, 0, 3, p0, p1, p2, p3]. A failed write keeps
        /// WRITTING, so the frame is rebuilt and resent on the next Update.
        /// </summary>
        unsafe public void Update()
        {
            if (Step != AdvancedCommandsStep.WRITTING)
            {
                return;
            }

            byte[] buffer = new Byte[dataPackage.Length + 3];
            buffer[0] = (Byte)(dataPackage.Length + 3);//数据包长度
            buffer[1] = 0;								//命令类型
            buffer[2] = 3;
            fixed (byte* p = buffer)
            {
                for (int i = 0; i < dataPackage.Length; ++i)
                {
                    *((Byte*)(p + 3 + i)) = dataPackage[i];
                }
            }
            if (!owner.WriteAppInfo(buffer))
            {
                return;
            }

            //数据包发送成功 修改状态机进入数据接收状态
            Step = AdvancedCommandsStep.READING;
        }

        /// <summary>
        /// 停止状态机，重置状态机为空闲
        /// </summary>
        public bool Stop()
        {
            // Always returns true. Any pending write or awaited reply is dropped, while a stored
            // reply stays readable.
            AdvancedCommandsParaMeters para = new AdvancedCommandsParaMeters();
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(StopCallback), para);
            return true;
        }

        private void StopCallback(object obj)
        {
            if (Step != AdvancedCommandsStep.IDLE)
            {
                Step = AdvancedCommandsStep.IDLE;
            }
        }

        /// <summary>
        /// 取得是否接受到数据状态
        /// </summary>
        public bool GetState()
        {
            AdvancedCommandsParaMeters para = new AdvancedCommandsParaMeters();
            para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(GetStateCallback), para);
            return para.Result;
        }

        private void GetStateCallback(object obj)
        {
            AdvancedCommandsParaMeters para = (AdvancedCommandsParaMeters)obj;
            para.Result = IsGetData;
        }

        /// <summary>
        /// Accepts only while READING, and only packets whose UInt16 at offset 1 equals
        /// ProtPackage.CMD. The first byte is the frame length, which must be at least 3 and no
        /// more than the array holds.
        /// </summary>
        unsafe public bool Dispatch(Byte[] package)
        {
            if (Step != AdvancedCommandsStep.READING)
            {
                return false;
            }

            if (package == null || package.Length < 3)
            {
                return false;
            }

            fixed (byte* p = package)
            {
                if (*((UInt16*)(p + 1)) != (UInt16)ProtPackage.CMD)
                {
                    return false;
                }

                int length = p[0];
                if (length < 3 || length > package.Length)
                {
                    return false;
                }
                // The reply payload is everything after the 3-byte header, so a frame of length 3
                // yields an empty array.
                length -= 3;//建立缓冲区
                buffer = new byte[length];
                for (int i = 0; i < length; ++i)
                {
                    buffer[i] = *((Byte*)(p + 3 + i));
                }
                IsGetData = true;

                //接收完成之后置空闲态
                Step = AdvancedCommandsStep.IDLE;
            }

            return true;
        }

        public string AppName { get; private set; }   //生成属性 AppName 只读
    }


}
