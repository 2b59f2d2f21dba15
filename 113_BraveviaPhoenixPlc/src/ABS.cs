/*
 * Instruction classes that take the absolute value of a double input and store it either as a
 * double or as one of eight integer types. Each class works through property writes: IN1 is set
 * first, and writing true to EN then computes OUTPUT from the current IN1. Writing false leaves
 * OUTPUT at its last value. The integer variants convert the non-negative double inside checked,
 * so fractions are truncated toward zero and a result outside the target range throws
 * OverflowException instead of wrapping. Instances share no state.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    /// <summary>
    /// 取Double类型数绝对值
    /// </summary>
    [Instruction]
    public class ABS_Double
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
            // EN has only a setter, so it acts as a trigger rather than stored state. The order is
            // IN1 first, then EN: changing IN1 afterwards leaves OUTPUT as it is until EN is
            // written true again.
            set
            {
                if (value)
                {
                    // Math.Abs changes only the sign, so -2.5 gives 2.5 and NaN stays NaN. No
                    // rounding or range check applies in the double variant.
                    OUTPUT = Math.Abs(IN1);
                }
            }
        }
    }
    /// <summary>
    /// 取SByte类型数绝对值
    /// </summary>
    [Instruction]
    public class ABS_SByte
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
                    // Example: IN1 = -3.7 gives 3.7, which is truncated to 3. IN1 = -128 gives
                    // 128, which exceeds the sbyte limit of 127 and throws OverflowException; a
                    // NaN input throws as well.
                    OUTPUT = checked((sbyte)Math.Abs(IN1));
                }
            }
        }
    }
    /// <summary>
    /// 取Byte类型数绝对值
    /// </summary>
    [Instruction]
    public class ABS_Byte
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
                    // The absolute value is never negative, so any IN1 from -255.999 to 255.999
                    // fits, and -7.9 gives 7. A magnitude of 256 or more throws OverflowException.
                    OUTPUT = checked((byte)Math.Abs(IN1));
                }
            }
        }
    }
    /// <summary>
    /// 取Int16类型数绝对值
    /// </summary>
    [Instruction]
    public class ABS_Int16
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
                    // Int16 tops out at 32767, so IN1 = -32768 gives 32768 and throws
                    // OverflowException, even though -32768 is itself an Int16 value.
                    OUTPUT = checked((Int16)Math.Abs(IN1));
                }
            }
        }
    }
    /// <summary>
    /// 取UInt16类型数绝对值
    /// </summary>
    [Instruction]
    public class ABS_UInt16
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
                    // Magnitudes up to 65535 after truncation fit. Example: -40000.6 gives 40000.
                    OUTPUT = checked((UInt16)Math.Abs(IN1));
                }
            }
        }
    }
    /// <summary>
    /// 取Int32类型数绝对值
    /// </summary>
    [Instruction]
    public class ABS_Int32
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
                    // The same rule applies on 32 bits: magnitudes up to 2147483647 pass, while
                    // IN1 = -2147483648 throws OverflowException.
                    OUTPUT = checked((Int32)Math.Abs(IN1));
                }
            }
        }
    }
    /// <summary>
    /// 取UInt32类型数绝对值
    /// </summary>
    [Instruction]
    public class ABS_UInt32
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
                    // Magnitudes up to 4294967295 after truncation fit, while 4294967296 throws
                    // OverflowException.
                    OUTPUT = checked((UInt32)Math.Abs(IN1));
                }
            }
        }
    }
    /// <summary>
    /// 取Int64类型数绝对值
    /// </summary>
    [Instruction]
    public class ABS_Int64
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
                    // Large inputs are already rounded when stored in the double, before
                    // truncation happens. A magnitude of 2^63 or more throws OverflowException.
                    OUTPUT = checked((Int64)Math.Abs(IN1));
                }
            }
        }
    }
    /// <summary>
    /// 取UInt64类型数绝对值
    /// </summary>
    [Instruction]
    public class ABS_UInt64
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
                    // Magnitudes below 2^64 fit, while 1e20 throws OverflowException.
                    OUTPUT = checked((UInt64)Math.Abs(IN1));
                }
            }
        }
    }

}
