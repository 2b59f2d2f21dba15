/*
 * Keeps the output-protection table for the controller's bit ports and analog outputs and sends it
 * in two packets. Config validates a port and, through a callback on the application thread,
 * encodes its protection as a type/value byte pair in the Port or AnalogPort array. Clear resets
 * both arrays, and Set only raises bWriting. The next Update writes the bit-port packet and then
 * the analog packet, so edits reach the controller only after Set and a following Update.
 */
using System;
using System.IO.Ports;
using System.Threading;

namespace Bravevia.MotionControl
{
    public class PortConfig : IControllerApp
    {
        //支持模拟量保护的端口更大为16个
        private const int SUPPORT_ANALOG_PORT_MAX = 16;
        /// <summary>
        /// Command byte of the bit-port protection packet.
        /// </summary>
        private const int BIT_PORT_CONFIG = 0x13;
        /// <summary>
        /// Command byte of the analog port protection packet; it reuses the buffer sized for the
        /// bit ports when that buffer is large enough.
        /// </summary>
        private const int ANALOG_PORT_CONFIG = 0x51;

        /// <summary>
        /// One entry per bit port, indexed by the port's portConfigNO. An all-zero entry means type
        /// 0, value 0, which ConfigCallback uses for PORT_HOLD.
        /// </summary>
        private ConfigPort[] Port;
        /// <summary>
        /// Indexed by the analog port's Index; type 1 means close and type 0 means hold.
        /// </summary>
        private ConfigPort[] AnalogPort;
        private Controller owner;
        /// <summary>
        /// Raised by Set and cleared only when both packets are written; while it is true, Clear
        /// refuses to run.
        /// </summary>
        private Boolean bWriting;
        private Byte[] buffer;
        private int portCount;

        public PortConfig(Controller controller,int coutOfPort)
        {
            owner = controller;
            AppName = "PortConfig";
            portCount = coutOfPort;
            // Three header bytes plus a type/value pair per bit port, e.g. 8 ports give 8*2 + 3 =
            // 19 bytes. The analog packet needs 16*2 + 3 = 35 bytes, so Update uses a separate
            // buffer for it when portCount is below 16.
            buffer = new byte[portCount*2 + 3];
            Port = new ConfigPort[portCount];
            AnalogPort = new ConfigPort[SUPPORT_ANALOG_PORT_MAX];

            // Analog outputs start as PORT_CLOSE (type 1), unlike bit ports, which start as
            // all-zero hold entries.
            for (int i = 0; i < AnalogPort.Length; i++)
            {
                AnalogPort[i].attribute = ConfigPortAttribute.PORT_CLOSE;
                AnalogPort[i].type = 1;  
            }
            bWriting = false;
        }

        /// <summary>
        /// Returns true without reading the package; this class processes no reply.
        /// </summary>
        public bool Dispatch(byte[] pPackage)
        {
            return true;
        }

        /// <summary>
        /// Sends only after Set has raised bWriting. If either write fails, bWriting stays true and
        /// the next Update resends both packets from the start.
        /// </summary>
        public void Update()
        {
            if (!bWriting)
            {
                return;
            }

            /* 发送Bit口端口保护数据包
             */
            buffer[0] = (Byte)buffer.Length;
            buffer[1] = BIT_PORT_CONFIG;
            buffer[2] = 0;
            // Pair i goes to bytes 3 + 2i and 4 + 2i, so port 3 lands in bytes 9 and 10.
            for (int i = 0; i < Port.Length; i++)
            {
                buffer[3 + i * 2] = Port[i].type;
                buffer[3 + i * 2 + 1] = Port[i].value;
            }
            if (!owner.WriteAppInfo(buffer))
            {
                return;
            }


            /* 发送模拟量端口保护数据
             */
            Byte[] analogBuffer = buffer.Length >= AnalogPort.Length * 2 + 3 ? buffer : new Byte[AnalogPort.Length * 2 + 3];
            // With 16 or more bit ports the bit buffer is reused and its first 35 bytes are
            // overwritten. The length byte is 35 whatever the array's size.
            analogBuffer[0] = (Byte)(AnalogPort.Length * 2 + 3);
            analogBuffer[1] = ANALOG_PORT_CONFIG;
            analogBuffer[2] = 0;

            for (int i = 0; i < AnalogPort.Length; i++)
            {
                analogBuffer[3 + i * 2] = AnalogPort[i].type;
                analogBuffer[3 + i * 2 + 1] = AnalogPort[i].value;
            }
            if (!owner.WriteAppInfo(analogBuffer))
            {
                return;
            }

            bWriting = false;
        }

        /// <summary>
        /// Returns false if a packet write is pending. The failure is recorded in StepException but
        /// not thrown to the caller.
        /// </summary>
        public bool Clear()
        {
            PortConfigParameters p = new PortConfigParameters();
            p.Result = false;
            p.StepException = null;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(ClearAllCallback), p);
            return p.Result;
        }

        private void ClearAllCallback(Object obj)
        {
            PortConfigParameters para = (PortConfigParameters)obj;
            try
            {
                if (bWriting)
                {
                    throw new ApplicationException("当前正在写数据包");
                }
                // Zeroes every bit entry to hold, then sets the analog entries back to close as in
                // the constructor.
                Array.Clear(Port,0,Port.Length);
                Array.Clear(AnalogPort,0,AnalogPort.Length);
                for (int i = 0; i < AnalogPort.Length; i++)
                {
                    AnalogPort[i].attribute = ConfigPortAttribute.PORT_CLOSE;
                    AnalogPort[i].type = 1;
                }
                para.Result = true;
            }
            catch (Exception e)
            {
                para.StepException = new ApplicationException("端口安全保护功能重置错误: " + e.Message);
            }
        }

        /// <summary>
        /// Changes only the stored table; Set must follow to send it. Follow and reverse-follow
        /// need an input port unless the controller's TypeName matches the literal tested here. A
        /// bit port whose portConfigNO is -1 cannot be protected, and the call returns without
        /// error.
        /// </summary>
        public void Config(ConfigPortAttribute attribute, string outPort, string inPort)
        {
            if (!Enum.IsDefined(typeof(ConfigPortAttribute), attribute))
            {
                throw new ArgumentException("端口安全保护失败，无效的端口安全保护类型!");
            }
            if (outPort == null)
            {
                throw new ArgumentException("端口安全保护失败，输出端口配置为空");
            }
            if (attribute == ConfigPortAttribute.PORT_FOLLOW || attribute == ConfigPortAttribute.PORT_REVERSEFOLLOW)
            {
                if (inPort == null)
                {
                    if(owner.TypeName != "EX35A")
                        throw new ArgumentException("端口安全保护失败，跟随或者反向跟随未设置跟随端口");
                }
            }

            // The output's port type picks the path: bit output, analog output, or an
            // ArgumentException for anything else.
            PortType portType = owner.GetPortType(outPort);
            if (portType == PortType.OUT_BIT_PORT)
            {
                //位端口安全保护
                PortConfigParameters para = new PortConfigParameters();

                para.Attribute = attribute;
                para.OutPort = owner.GetBitPort(outPort);
                if (para.OutPort.portConfigNO == -1)
                {
                    return;
                }

                if (inPort != null)
                {
                    para.InPort = owner.GetBitPort(inPort);
                    if (para.InPort.portConfigNO == -1)
                    {
                        return;
                    }
                }

                para.StepException = null;
                para.ArgException = null;
                owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(ConfigCallback), para);
                // StepException is checked before ArgException, so at most one of them is thrown.
                if (para.StepException != null)
                {
                    throw para.StepException;
                }
                if (para.ArgException != null)
                {
                    throw para.ArgException;
                }
            }
            else if (portType == PortType.OUT_ANALOG_PORT)
            {
                //模拟量的保护配置
                AnalogPortConfigParameters para = new AnalogPortConfigParameters();

                //模拟量仅有两类的保护 关闭 或者 保持
                if (attribute != ConfigPortAttribute.PORT_HOLD && attribute != ConfigPortAttribute.PORT_CLOSE)
                {
                    throw new ArgumentException("模拟量端口的保护类型仅支持【关闭】和【保持】!");
                }
                para.Attribute =  attribute;
                para.OutPut = owner.GetAnalogPort(outPort);
               
                owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(AnalogConfigCallback), para);
                if (para.StepException != null)
                {
                    throw para.StepException;
                }
                if (para.ArgException != null)
                {
                    throw para.ArgException;
                }
            }
            else
            {
                throw new ArgumentException("端口的类型必须是【模拟量输出端口】或【位输出端口】");
            }
        }

        /// <summary>
        /// Hold is encoded as type 0 and close as type 1, and the value byte is sent as 0 for both.
        /// Any other attribute throws inside the try and is wrapped into StepException.
        /// </summary>
        private void AnalogConfigCallback(Object ojb)   //模拟量端口保护Callback函数
        {
            AnalogPortConfigParameters para = (AnalogPortConfigParameters)ojb;
            try
            {
                if (bWriting)
                {
                    para.StepException = new ApplicationException("当前正在写数据包");
                }

                // The analog port's Index selects the AnalogPort entry, so it must be below 16.
                int analogPortConfigNO = para.OutPut.Index;

                ConfigPortAttribute attribute = para.Attribute;
                switch (attribute)
                {
                    case ConfigPortAttribute.PORT_HOLD:
                        {
                            //对于模拟量端口 因只支持两类端口 所以此处不需区分第二类型，仅通过端口编出区分
                            AnalogPort[analogPortConfigNO].type = 0;
                            AnalogPort[analogPortConfigNO].value = 0; //对于模拟量端口此值无效
                            break; 
                        }
                    case ConfigPortAttribute.PORT_CLOSE:
                        {
                            AnalogPort[analogPortConfigNO].type = 1;
                            AnalogPort[analogPortConfigNO].value = 0;//对于模拟量端口此值无效
                            break;
                        }
                    default:
                        throw new ArgumentException("模拟量端口的端口保护功能仅支持Close和Hold类型");
                        
                }  
            }
            catch(Exception exp)
            {
                para.StepException = new ApplicationException("端口安全保护功能配置错误: " + exp.Message);
            }
        }

        /// <summary>
        /// Encodes bit-port protection: open is type 0 value 2, close is type 0 value 1 and hold is
        /// type 0 value 0. Follow is type 1 and reverse-follow is type 2, both with the input
        /// port's portConfigNO as the value. An output at number 3 following input 5 becomes
        /// Port[3] = {type 1, value 5}.
        /// </summary>
        private  void ConfigCallback(Object obj)
        {
            PortConfigParameters para = (PortConfigParameters)obj;
            try
            {
                if (bWriting)
                {
                    para.StepException = new ApplicationException("当前正在写数据包");
                }

                int outPortConfigNO = para.OutPort.portConfigNO;
                switch (para.Attribute)
                {
                    case ConfigPortAttribute.PORT_OPEN:
                        {
                            Port[outPortConfigNO].type = 0;
                            Port[outPortConfigNO].value = 2;
                            break;
                        }
                    case ConfigPortAttribute.PORT_CLOSE:
                        {
                            Port[outPortConfigNO].type = 0;
                            Port[outPortConfigNO].value = 1;
                            break;
                        }
                    case ConfigPortAttribute.PORT_HOLD:
                        {
                            Port[outPortConfigNO].type = 0;
                            Port[outPortConfigNO].value = 0;
                            break;
                        }
                    case ConfigPortAttribute.PORT_FOLLOW:
                        {
                            Port[outPortConfigNO].type = 1;
                            // Cast to Byte, so only the low 8 bits of the input's number are sent.
                            Port[outPortConfigNO].value = (Byte)para.InPort.portConfigNO;
                            break;
                        }
                    case ConfigPortAttribute.PORT_REVERSEFOLLOW:
                        {
                            Port[outPortConfigNO].type = 2;
                            Port[outPortConfigNO].value = (Byte)para.InPort.portConfigNO;
                            break;
                        }
                }  
            }
            catch(Exception exp)
            {
                para.StepException = new ApplicationException("端口安全保护功能配置错误: " + exp.Message);
            }
        }

        /// <summary>
        /// Always returns true; the packets are written by a later Update, not here.
        /// </summary>
        public bool Set()
        {
            PortConfigParameters para = new PortConfigParameters();
            para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(SetCallback), para);
            return para.Result;
        }

        private void SetCallback(Object obj)
        {
            PortConfigParameters para = (PortConfigParameters)obj;

            bWriting = true;
            para.Result = true;
        }

        public string AppName {get; private set;} //生成属性 AppName 只读
    }
    
    /// <summary>
    /// Carries Config arguments to the callback and errors back; Result is used by Clear and Set.
    /// </summary>
    class PortConfigParameters
    {
        public ConfigPortAttribute Attribute { get; set; }
        public BitPort OutPort { get; set; }
        public BitPort InPort { get; set; }

        public bool Result { get; set; }
        public ApplicationException StepException { get; set; }
        public ArgumentException ArgException { get; set; }
    }
    
    class AnalogPortConfigParameters
    {
        public ConfigPortAttribute Attribute { get; set; }
        public AnalogPort OutPut { get; set; }

        public bool Result { get; set; }
        public ApplicationException StepException { get; set; }
        public ArgumentException ArgException { get; set; }
    }
}
