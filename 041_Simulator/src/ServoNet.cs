/*
 * Models a simulated servo network. LatchPortInfo maps a port number 0–127 to a byte index and bit
 * mask inside a status packet and reads that bit. EncoderLatch groups two such ports with their
 * current and previous values and a latch mode. Axis accumulates command pulses in 1/128 units and
 * derives from them the command count, the encoder count and a zero-point signal that stays on for
 * a short time. PulsePackage decodes a received byte packet into a serial number, per-axis pulses
 * in the same 1/128 units and two trailing values. The scaling works out because the 16-bit packet
 * form is multiplied by 128 and Axis divides by 128.
 */
using System;
using System.Net.Sockets;
using System.Diagnostics;
using System.Windows.Forms;

namespace Simulator
{
    /// <summary>
    /// A plain value holder. As a struct, each copy is independent, so changes through a copy do
    /// not reach the original.
    /// </summary>
    struct HandWheel
    {
        public bool IsHandWheelMode { get; set; }
        public int Counter;
        public int AxisNo;
        public int Ratio;
    };


    public class LatchPortInfo
    {
        /// <summary>
        /// 输入端口的开始索引
        /// </summary>
        const int InputBaseIndex = 4;           //请求字节数, 输入端口,四个字节的偏移

        /// <summary>
        /// 输出端口掩码最小值
        /// </summary>
        const int MinOutputValue = 96;          //输出端口的开始值

        /// <summary>
        /// 输出端口掩码最大值
        /// </summary>
        const int MaxOutputValue = 127;         //输出端口最大的值

        /// <summary>
        /// 输入端口32--47对应位偏移8个字节
        /// </summary>
        const int InputValueSecond = 48;        //输入端口二的基准值

        /// <summary>
        /// 输出端口系统输出端口数量
        /// </summary>
        const int SysOutputCount = 16;

        /// <summary>
        /// 输出端口使用偏移地址
        /// </summary>
        const int OutputBaseIndex = 3;          //响应字节数，输出端口，与取锁存器的输入端口冲突，需要偏移

        /// <summary>
        /// 数据包的头部长度
        /// </summary>
        const int PackageHeaderLength = 2;      //数据包头长度


        /// <summary>
        /// 获取端口类型
        /// </summary>
        public PortType Type { get; set; }

        /// <summary>
        /// 数据包索引
        /// </summary>
        public int PackageIndex { get; set; }

        /// <summary>
        /// 基准值
        /// </summary>
        public byte BaseValue { get; set; }

        /// <summary>
        /// 创建实例
        /// </summary>
        /// <param name="portIndex">端口索引</param>
        /// <returns>端口实例</returns>
        public static LatchPortInfo CreateLatchPortInfo(int portIndex)
        {
            // Indices outside 0–127 give null, so callers must check the result before use.
            if (portIndex < 0 || portIndex > MaxOutputValue)
            {
                return null;
            }


            LatchPortInfo pi = new LatchPortInfo();
            int subIndex = portIndex%8;

            // The bit inside the byte is portIndex % 8. For example, port 10 gives bit 2, mask 4,
            // and port 127 gives mask 128, which still fits in a byte.
            pi.BaseValue = (byte)(Math.Pow(2, subIndex));
            // Every port starts after the two header bytes, so no index is below 2.
            pi.PackageIndex = PackageHeaderLength;                                  //初始偏移两位，前两个状态，03字节响应包数量，指令执行响应，04字节请求包数量，指令执行请求

            if (portIndex < MinOutputValue)//输入端口
            {
               //位移4字节，开始进行下一个判定
                pi.Type = PortType.Input;
                int subIndex1 = portIndex / 8;
                    // Input ports take a byte that is 4 bytes past the header. For example, port
                    // 10 → 2 + 4 + 10/8 = 7 with mask 4, and port 95 → 2 + 4 + 11 = 17.
                    pi.PackageIndex += (InputBaseIndex +subIndex1);////请求字节数, 输入端口,四个字节的偏移对应8个端口的位置
            }
            else if(portIndex >= MinOutputValue && portIndex <= MaxOutputValue)//输出端口
            {
                //偏移3字节，对应输出端口的开始位置
                pi.Type = PortType.Output;

                    int offset = portIndex - MinOutputValue;
                    if (offset < SysOutputCount)
                    {
                        // The first 16 output ports use bytes 2 and 3. For example, port 100 →
                        // offset 4 → byte 2, mask 16, and port 111 → offset 15 → byte 3.
                        pi.PackageIndex += offset / 8;////响应字节数，输出端口，08-17输出对应偏移量
                    }
                    else
                    {
                        offset -= 16;
                        pi.PackageIndex += offset / 8; 
                        // Output offsets 16–31 are rebased to 0–15 and moved 3 bytes further. For
                        // example, port 115 → offset 19 → 3 → 2 + 0 + 3 = byte 5, mask 8, and port
                        // 127 → byte 6.
                        pi.PackageIndex += OutputBaseIndex;////响应字节数，输出端口，与取锁存器的输入端口冲突，需要偏移和输入端口的偏移类似
                    }
            }
            else
                return null;

            return pi;
        }

        /// <summary>
        /// 获取端口的值
        /// </summary>
        /// <param name="package">数据包</param>
        /// <returns>端口的值 true开 false关</returns>
        public bool GetPortValue(byte[] package)
        {
            // An index beyond the packet reads as off instead of throwing, so a short packet gives
            // false for its missing ports.
            if (this.PackageIndex < 0 || this.PackageIndex >= package.Length)
            {
                return false;
            }


            // Only the one masked bit is tested; other bits in the same byte do not affect the
            // result.
            byte value = (byte)((package[this.PackageIndex] & this.BaseValue));
            if (value == 0)
                return false;
            else
                return true;
        }
    }
    /// <summary>
    /// 编程器的锁存器
    /// </summary>
    public class EncoderLatch
    {
        /// <summary>
        /// 获取锁存器使能端口
        /// </summary>
        public LatchPortInfo EnablePort { get; set; }

        /// <summary>
        /// 获取锁存器使能端口的值
        /// </summary>
        public bool EnableValue { get; set; }

        /// <summary>
        /// 上次分解计算时端口的值
        /// </summary>
        public bool EnablePortLastValue { get; set; }

        /// <summary>
        /// 获取锁存器锁存器端口
        /// </summary>
        public LatchPortInfo LatchPort { get; set; }

        /// <summary>
        /// 获取锁存器锁存器端口的值
        /// </summary>
        public bool LatchValue { get; set; }

        /// <summary>
        /// 上次分解计算时端口的值
        /// </summary>
        public bool LatchPortLastValue { get; set; }


        /// <summary>
        /// 获取或设置锁存条件
        /// </summary>
        public LatchMode LatchMode { get; set; }
    }


    /// <summary>
    /// 轴结构
    /// </summary>
    public class Axis
    {
        /// <summary>
        /// The result of the most recent window test in Zero.
        /// </summary>
        private bool m_Zero;
        /// <summary>
        /// The state held after the window test; it keeps Zero reporting true after the encoder
        /// leaves the window.
        /// </summary>
        private bool m_ZeroOldValue;

        /// <summary>
        /// 轴地址
        /// </summary>
        public byte Address;

        /// <summary>
        /// 使能
        /// </summary>
        public bool Enable;

        /// <summary>
        /// 报警
        /// </summary>
        public bool Alarm;

        /// <summary>
        /// SVON
        /// </summary>
        public bool ServoOn;

        /// <summary>
        /// RALM
        /// </summary>
        public bool AlarmReset;

        /// <summary>
        /// 保持状态
        /// </summary>
        public bool HoldState;

        /// <summary>
        /// 外部保持状态
        /// </summary>
        public bool HoldEnable;

        /// <summary>
        /// 零点偏移
        /// </summary>
        public int ZeroOffset;
        
        /// <summary>
        /// 命令脉冲数量
        /// </summary>
        public long CommandPulse
        {
            get {

                // Addresses 128–143 store the accumulator in 1/128 units and divide it here,
                // truncating toward zero. For example, 1280 → 10 and -130 → -1. Every other
                // address returns the raw accumulator.
                if (Address >= 128 && Address <= 143)
                {
                    return this.m_CommandPulse128 / 128;
                }
                else
                {
                    return this.m_CommandPulse128;
                }
            }
        }


        /// <summary>
        /// 编码计数
        /// </summary>
        public long EncoderPulse
        {
            get {

                if (Address >= 128 && Address <= 143)
                {
                    // This evaluates left to right: (accumulator / 128) * EncoderPPR / CommandPPR.
                    // With the defaults, an accumulator of 1,280,000 gives 10000 command pulses,
                    // and 10000 * 65536 / 10000 = 65536, one encoder revolution. A CommandPPR of 0
                    // throws DivideByZeroException.
                    return this.m_CommandPulse128 / 128 * EncoderPPR / CommandPPR;
                }
                else
                {
                    return this.m_CommandPulse128;
                }

            }
        }


        /// <summary>
        /// Times how long the held state has lasted since the last time Zero went from off to on.
        /// </summary>
        private Stopwatch m_ZeroWatch=new Stopwatch();
        /// <summary>
        /// 零点信号
        /// </summary>
        public bool Zero
        {
            get
            {
                
                //生成0 - EncoderPPR 的脉冲数
                long EncoderPulseOffset = (EncoderPulse - ZeroOffset) % EncoderPPR;

                //校正为大于正值
                if (EncoderPulseOffset < 0)
                {
                    // C#'s % keeps the sign of the dividend, so negative remainders are shifted
                    // up. For example, EncoderPulse -100 with ZeroOffset 0 and EncoderPPR 65536
                    // gives -100, which becomes 65436.
                    EncoderPulseOffset += EncoderPPR;
                }
                //判断零点区间
                //长度是两个脉冲组成
                m_Zero = (Math.Abs(EncoderPulseOffset) <= ZeroWidth || Math.Abs(EncoderPulseOffset - EncoderPPR) <= ZeroWidth) ? true : false;


                // The window is ZeroWidth pulses on each side of the zero point, checked against
                // both 0 and EncoderPPR. For example, 65436 - 65536 = -100, and |-100| ≤ 500, so
                // the result is true. On the first true reading after a false state, the stopwatch
                // restarts.
                if (m_Zero)
                {
                    if (m_ZeroOldValue == false)
                    {
                        m_ZeroOldValue = m_Zero;
                        m_ZeroWatch.Restart();
                    }
                    return m_Zero;
                }
                else
                {
                    if (m_ZeroOldValue == true)
                    {
                        // The timer counts from the start of the window, not from leaving it. Once
                        // more than 100 ms have passed, a reading outside the window returns false
                        // at once. This state advances only when Zero is read, so reading the
                        // getter has side effects.
                        if (m_ZeroWatch.ElapsedMilliseconds > 100)
                        {
                            m_ZeroOldValue = false;
                        }
                        else
                        {
                            return m_ZeroOldValue;
                        }

                    }
                }
                
                return m_Zero;
            }
        }

        /// <summary>
        /// 每圈命令电机旋转脉冲数
        /// </summary>
        public int CommandPPR = 10000;
        /// <summary>
        /// 每圈编码器脉冲数
        /// </summary>
        public int EncoderPPR = 65536;

        /// <summary>
        /// 零点信号宽度
        /// </summary>
        public int ZeroWidth = 500;

        /// <summary>
        /// 锁存器
        /// </summary>
        public EncoderLatch Latcher { get; set; }

        /// <summary>
        /// 最大128倍命令脉冲数
        /// </summary>
        public int MaxPulse128 = 10000 * 128;

        /// <summary>
        /// Running total in 1/128 pulse units. It is a long, so adding many int deltas does not
        /// overflow at the int range.
        /// </summary>
        private long m_CommandPulse128 = 0;

        /// <summary>
        /// Despite the name, this adds pulse128 to the total rather than replacing it.
        /// </summary>
        public void SetCommandPulse128(int pulse128)
        {
            m_CommandPulse128 += pulse128;
        }

        public uint alarmid = 0;
        public uint ALARMID
        {
            set
            {
                if (value == alarmid) return;
                // The stored and returned value is the argument shifted left 16 bits. For example,
                // setting 3 stores and reads back 0x30000, and any bits above bit 15 of the
                // argument are lost. The early return compares the unshifted argument with this
                // stored, shifted value.
                this.alarmid = value << 16;

            }
            get { return alarmid; }
        }
    }

    class PulsePackage
    {
        /// <summary>
        /// 序列号
        /// </summary>
        public UInt32 SerialNo;

        /// <summary>
        /// 脉冲数量
        /// </summary>
        public Int32[] Pulses128;

        public UInt16 V1;
        public byte V2;
        public static Int32[] m_ZeroPulses;
        /// <summary>
        /// The packet's byte 0 selects the form, and bytes 2–5 hold SerialNo, read in the machine's
        /// byte order. The per-axis data starts at byte 6. Pointer reads need the project to allow
        /// unsafe code.
        /// </summary>
        public unsafe PulsePackage(int numof_axis,byte[] package)
        {
            DCMD dcmd = (DCMD)package[0];
            switch (dcmd)
            {
                //清除请求
                case DCMD.DCMD_ZEROPULSE:
                    if (package.Length < 9)
                    {
                        throw new ArgumentException("数据包长度不足", "package");
                    }
                    // This assigns the shared static array itself, not a copy, so every zero-pulse
                    // packet refers to the same array.
                    Pulses128 = m_ZeroPulses;
                    // fixed pins the array so the garbage collector cannot move it while pointers
                    // into it are in use.
                    fixed (byte* pa = package)
                    {
                        UInt32* ps = (UInt32*)(pa + 2);
                        SerialNo = *ps;
                        UInt16* pv = (UInt16*)(pa + 6);
                        V1 = *pv;
                        V2 = *(pa+8);

                    }
                    break;
                //脉冲
                case DCMD.DCMD_PULSE:
                    CheckPulseLength(numof_axis, package);
                    Pulses128 = new Int32[numof_axis];

                    fixed (byte* pa = package)
                    {
                        UInt32* ps = (UInt32*)(pa + 2);
                        SerialNo = *ps;
                        Int16* pp = (Int16*)(pa + 6);
                        
                        for(int i=0;i<numof_axis;i++)
                        {
                             // In this form, each axis sends a 16-bit pulse count that is scaled
                             // into 1/128 units; for example, 5 becomes 640 and -2 becomes -256.
                             Pulses128[i] = pp[i]*128;
                         
                        }

                        // V1 and V2 are read after a block of 4 bytes per axis, at the same
                        // offsets as in the DCMD_PULSE128 form.
                        UInt16* pv = (UInt16*)(pa + 6 + numof_axis * 4);
                        V1 = *pv;
                        V2 = *(pa + 8 + numof_axis*4);


                    }
                    break;

                case DCMD.DCMD_PULSE128:
                    CheckPulseLength(numof_axis, package);
                    Pulses128 = new Int32[numof_axis];

                    fixed (byte* pa = package)
                    {
                        UInt32* ps = (UInt32*)(pa + 2);
                        SerialNo = *ps;


                        // In this form each axis sends a 32-bit value that is already in 1/128
                        // units, copied unchanged.
                        Int32* pp = (Int32*)(pa + 6);

                        for (int i = 0; i < numof_axis; i++)
                        {
                            Pulses128[i] = pp[i];

                        }

                        UInt16* pv = (UInt16*)(pa + 6 + numof_axis * 4);
                        V1 = *pv;
                        V2 = *(pa + 8 + numof_axis * 4);


                    }
                    break;

                // Any other command byte leaves every field at its default, so Pulses128 is null
                // and SerialNo is 0.
                default :break;

            }
        }

        private static void CheckPulseLength(int numof_axis, byte[] package)
        {
            // This requires length ≥ 9 + 4 × numof_axis, where integer division floors the spare
            // bytes. For example, 3 axes need 21 bytes, the last one being V2 at index 20, so 20
            // bytes throws because (20 - 9) / 4 = 2.
            if (numof_axis < 0 || package.Length < 9 || (package.Length - 9) / 4 < numof_axis)
            {
                throw new ArgumentException("数据包长度不足", "package");
            }
        }
    }
}
