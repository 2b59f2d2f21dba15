using System;

namespace Bravevia.Phoenix.Plc
{
    /// <summary>
    /// Double类型相加
    /// </summary>
    [Instruction]
    public class ADD_Double
    {
        /// <summary>
        /// 输入
        /// </summary>
        public double IN1
        {
            get;
            set;
        }
        /// <summary>
        /// 输入
        /// </summary>
        public double IN2
        {
            get;
            set;
        }
        /// <summary>
        /// 输出
        /// </summary>
        public double OUTPUT
        {
            get;
            set;
        }

        /// <summary>
        /// enable
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    // Rounding to 12 decimals removes binary noise from the sum. Example: 0.1 +
                    // 0.2 gives 0.3, not 0.30000000000000004.
                    OUTPUT = Math.Round(IN1 + IN2, 12); //结果精确到小数点后12位，否则后面位数会出现误差。
                }
            }
        }
    }
    /// <summary>
    /// SByte类型相加
    /// </summary>
    [Instruction]
    public class ADD_SByte
    {
        /// <summary>
        /// 输入
        /// </summary>
        public double IN1
        {
            get;
            set;
        }
        /// <summary>
        /// 输入
        /// </summary>
        public double IN2
        {
            get;
            set;
        }
        /// <summary>
        /// 输出
        /// </summary>
        public sbyte OUTPUT
        {
            get;
            set;
        }

        /// <summary>
        /// enable
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    // The sum is taken in double first and then converted. Example: 100 + 27.9 =
                    // 127.9 becomes 127, while 100 + 28 throws.
                    OUTPUT = checked((sbyte)(IN1 + IN2));
                }
            }
        }
    }
    /// <summary>
    /// Byte类型相加
    /// </summary>
    [Instruction]
    public class ADD_Byte
    {
        /// <summary>
        /// 输入
        /// </summary>
        public double IN1
        {
            get;
            set;
        }
        /// <summary>
        /// 输入
        /// </summary>
        public double IN2
        {
            get;
            set;
        }
        /// <summary>
        /// 输出
        /// </summary>
        public byte OUTPUT
        {
            get;
            set;
        }

        /// <summary>
        /// enable
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    // A negative sum throws here even when both inputs are small, for example 1 +
                    // (-2).
                    OUTPUT = checked((byte)(IN1 + IN2));
                }
            }
        }
    }
    /// <summary>
    /// Int16类型相加
    /// </summary>
    [Instruction]
    public class ADD_Int16
    {
        /// <summary>
        /// 输入
        /// </summary>
        public double IN1
        {
            get;
            set;
        }
        /// <summary>
        /// 输入
        /// </summary>
        public double IN2
        {
            get;
            set;
        }
        /// <summary>
        /// 输出
        /// </summary>
        public Int16 OUTPUT
        {
            get;
            set;
        }

        /// <summary>
        /// enable
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    OUTPUT = checked((Int16)(IN1 + IN2));
                }
            }
        }
    }
    /// <summary>
    /// UInt16类型相加
    /// </summary>
    [Instruction]
    public class ADD_UInt16
    {
        /// <summary>
        /// 输入
        /// </summary>
        public double IN1
        {
            get;
            set;
        }
        /// <summary>
        /// 输入
        /// </summary>
        public double IN2
        {
            get;
            set;
        }
        /// <summary>
        /// 输出
        /// </summary>
        public UInt16 OUTPUT
        {
            get;
            set;
        }

        /// <summary>
        /// enable
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    OUTPUT = checked((UInt16)(IN1 + IN2));
                }
            }
        }
    }
    /// <summary>
    /// Int32类型相加
    /// </summary>
    [Instruction]
    public class ADD_Int32
    {
        /// <summary>
        /// 输入
        /// </summary>
        public double IN1
        {
            get;
            set;
        }
        /// <summary>
        /// 输入
        /// </summary>
        public double IN2
        {
            get;
            set;
        }
        /// <summary>
        /// 输出
        /// </summary>
        public Int32 OUTPUT
        {
            get;
            set;
        }

        /// <summary>
        /// enable
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    // Because the sum is done in double, an Int32 overflow shows up as an
                    // OverflowException on conversion, not as wraparound.
                    OUTPUT = checked((Int32)(IN1 + IN2));
                }
            }
        }
    }
    /// <summary>
    /// UInt32类型相加
    /// </summary>
    [Instruction]
    public class ADD_UInt32
    {
        /// <summary>
        /// 输入
        /// </summary>
        public double IN1
        {
            get;
            set;
        }
        /// <summary>
        /// 输入
        /// </summary>
        public double IN2
        {
            get;
            set;
        }
        /// <summary>
        /// 输出
        /// </summary>
        public UInt32 OUTPUT
        {
            get;
            set;
        }

        /// <summary>
        /// enable
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    OUTPUT = checked((UInt32)(IN1 + IN2));
                }
            }
        }
    }
    /// <summary>
    /// Int64类型相加
    /// </summary>
    [Instruction]
    public class ADD_Int64
    {
        /// <summary>
        /// 输入
        /// </summary>
        public double IN1
        {
            get;
            set;
        }
        /// <summary>
        /// 输入
        /// </summary>
        public double IN2
        {
            get;
            set;
        }
        /// <summary>
        /// 输出
        /// </summary>
        public Int64 OUTPUT
        {
            get;
            set;
        }

        /// <summary>
        /// enable
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    // Doubles hold integers exactly only up to 2^53, so large Int64 inputs may
                    // already lose low bits before they are added.
                    OUTPUT = checked((Int64)(IN1 + IN2));
                }
            }
        }
    }
    /// <summary>
    /// UInt64类型相加
    /// </summary>
    [Instruction]
    public class ADD_UInt64
    {
        /// <summary>
        /// 输入
        /// </summary>
        public double IN1
        {
            get;
            set;
        }
        /// <summary>
        /// 输入
        /// </summary>
        public double IN2
        {
            get;
            set;
        }
        /// <summary>
        /// 输出
        /// </summary>
        public UInt64 OUTPUT
        {
            get;
            set;
        }

        /// <summary>
        /// enable
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    OUTPUT = checked((UInt64)(IN1 + IN2));
                }
            }
        }
    }

}
