using System;

namespace Bravevia.Phoenix.Plc
{
    #region TRUNCATE_Double
    /// <summary>
    /// 截取为Double类型实例
    /// </summary>
    [Instruction]
    public class TRUNCATE_Double
    {
        /// <summary>
        /// 输入
        /// </summary>
        public double IN1 { get; set; }

        /// <summary>
        /// 输出
        /// </summary>
        public double OUTPUT { get; set; }

        /// <summary>
        /// 触发
        /// </summary>
        public bool EN
        {
            // Write-only trigger: true computes OUTPUT once, and false keeps the previous OUTPUT.
            set
            {
                if (value)
                {
                    // Rounds toward zero, so 2.7 gives 2 and -2.7 gives -2. NaN and infinities
                    // pass through unchanged.
                    OUTPUT = Math.Truncate(IN1);
                }
            }
        }
    }
    #endregion // TRUNCATE_Double
    #region TRUNCATE_SByte
    /// <summary>
    /// 截取为SByte类型实例
    /// </summary>
    [Instruction]
    public class TRUNCATE_SByte
    {
        /// <summary>
        /// 输入
        /// </summary>
        public double IN1 { get; set; }

        /// <summary>
        /// 输出
        /// </summary>
        public sbyte OUTPUT { get; set; }

        /// <summary>
        /// 触发
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    // checked makes out-of-range results throw OverflowException instead of
                    // wrapping: 127.9 gives 127, while 128.0 throws. NaN and infinities also
                    // throw.
                    OUTPUT = checked((sbyte)Math.Truncate(IN1));
                }
            }
        }
    }
    #endregion // TRUNCATE_SByte
    #region TRUNCATE_Byte
    /// <summary>
    /// 截取为Byte类型实例
    /// </summary>
    [Instruction]
    public class TRUNCATE_Byte
    {
        /// <summary>
        /// 输入
        /// </summary>
        public double IN1 { get; set; }

        /// <summary>
        /// 输出
        /// </summary>
        public byte OUTPUT { get; set; }

        /// <summary>
        /// 触发
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    // -0.9 truncates to zero and gives 0, but -1.0 throws OverflowException; 255.9
                    // gives 255.
                    OUTPUT = checked((byte)Math.Truncate(IN1));
                }
            }
        }
    }
    #endregion // TRUNCATE_Byte
    #region TRUNCATE_Int16
    /// <summary>
    /// 截取为Int16类型实例
    /// </summary>
    [Instruction]
    public class TRUNCATE_Int16
    {
        /// <summary>
        /// 输入
        /// </summary>
        public double IN1 { get; set; }

        /// <summary>
        /// 输出
        /// </summary>
        public Int16 OUTPUT { get; set; }

        /// <summary>
        /// 触发
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    // Inputs from -32768.9 to 32767.9 are accepted; anything beyond throws
                    // OverflowException.
                    OUTPUT = checked((Int16)Math.Truncate(IN1));
                }
            }
        }
    }
    #endregion // TRUNCATE_Int16
    #region TRUNCATE_UInt16
    /// <summary>
    /// 截取为UInt16类型实例
    /// </summary>
    [Instruction]
    public class TRUNCATE_UInt16
    {
        /// <summary>
        /// 输入
        /// </summary>
        public double IN1 { get; set; }

        /// <summary>
        /// 输出
        /// </summary>
        public UInt16 OUTPUT { get; set; }

        /// <summary>
        /// 触发
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    // -0.5 gives 0; -1.0 or 65536.0 throws OverflowException.
                    OUTPUT = checked((UInt16)Math.Truncate(IN1));
                }
            }
        }
    }
    #endregion // TRUNCATE_UInt16
    #region TRUNCATE_Int32
    /// <summary>
    /// 截取为Int32类型实例
    /// </summary>
    [Instruction]
    public class TRUNCATE_Int32
    {
        /// <summary>
        /// 输入
        /// </summary>
        public double IN1 { get; set; }

        /// <summary>
        /// 输出
        /// </summary>
        public Int32 OUTPUT { get; set; }

        /// <summary>
        /// 触发
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    // 2147483647.9 gives 2147483647; 2147483648.0 throws OverflowException.
                    OUTPUT = checked((Int32)Math.Truncate(IN1));
                }
            }
        }
    }
    #endregion // TRUNCATE_Int32
    #region TRUNCATE_UInt32
    /// <summary>
    /// 截取为UInt32类型实例
    /// </summary>
    [Instruction]
    public class TRUNCATE_UInt32
    {
        /// <summary>
        /// 输入
        /// </summary>
        public double IN1 { get; set; }

        /// <summary>
        /// 输出
        /// </summary>
        public UInt32 OUTPUT { get; set; }

        /// <summary>
        /// 触发
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    // Inputs of -1.0 and below, and of 4294967296.0 and above, throw
                    // OverflowException.
                    OUTPUT = checked((UInt32)Math.Truncate(IN1));
                }
            }
        }
    }
    #endregion // TRUNCATE_UInt32
    #region TRUNCATE_Int64
    /// <summary>
    /// 截取为Int64类型实例
    /// </summary>
    [Instruction]
    public class TRUNCATE_Int64
    {
        /// <summary>
        /// 输入
        /// </summary>
        public double IN1 { get; set; }

        /// <summary>
        /// 输出
        /// </summary>
        public Int64 OUTPUT { get; set; }

        /// <summary>
        /// 触发
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    // A double cannot hold every Int64 exactly, so large inputs arrive already
                    // rounded to the nearest representable value before the checked cast.
                    OUTPUT = checked((Int64)Math.Truncate(IN1));
                }
            }
        }
    }
    #endregion // TRUNCATE_Int64

    #region TRUNCATE_UInt64
    /// <summary>
    /// 截取为UInt64类型实例
    /// </summary>
    [Instruction]
    public class TRUNCATE_UInt64
    {
        /// <summary>
        /// 输入
        /// </summary>
        public double IN1 { get; set; }

        /// <summary>
        /// 输出
        /// </summary>
        public UInt64 OUTPUT { get; set; }

        /// <summary>
        /// 触发
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    // Inputs of -1.0 and below throw OverflowException; fractions between -1 and 0
                    // give 0.
                    OUTPUT = checked((UInt64)Math.Truncate(IN1));
                }
            }
        }
    }
    #endregion // TRUNCATE_UInt64
}
