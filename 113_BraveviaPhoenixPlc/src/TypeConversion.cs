using System;

namespace Bravevia.Phoenix.Plc
{
    #region TO_String
    /// <summary>
    /// 转换为STRING类型实例
    /// </summary>
    [Instruction]
    public class TO_String
    {
        /// <summary>
        /// 输入
        /// </summary>
        public object Source { get; set; }

        /// <summary>
        /// 输出
        /// </summary>
        public string Target { get; set; }

        /// <summary>
        /// 触发
        /// </summary>
        public bool EN
        {
            // Write-only trigger: setting true converts once, setting false does nothing, so
            // Target keeps the last converted value.
            set
            {
                if (value)
                {
                    // A null Source throws NullReferenceException out of the EN setter.
                    Target = Source.ToString();
                }
            }
        }
    }
    #endregion // TO_String
    #region TO_Double
    /// <summary>
    /// 转换为Double类型实例
    /// </summary>
    [Instruction]
    public class TO_Double
    {
        /// <summary>
        /// 输入
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// 输出
        /// </summary>
        public double Target { get; set; }

        /// <summary>
        /// 触发
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    // Parsing uses the current culture, so the decimal separator follows machine
                    // settings. A null Source gives 0, and non-numeric text throws
                    // FormatException.
                    Target = Convert.ToDouble(Source);
                }
            }
        }
    }
    #endregion // TO_Double
    #region TO_SByte
    /// <summary>
    /// 转换为SByte类型实例
    /// </summary>
    [Instruction]
    public class TO_SByte
    {
        /// <summary>
        /// 输入
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// 输出
        /// </summary>
        public sbyte Target { get; set; }

        /// <summary>
        /// 触发
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    // Range -128 to 127. "128" throws OverflowException, and "1.5" throws
                    // FormatException because integer parsing takes no fraction. A null Source
                    // gives 0.
                    Target = Convert.ToSByte(Source);
                }
            }
        }
    }
    #endregion // TO_SByte
    #region TO_Byte
    /// <summary>
    /// 转换为Byte类型实例
    /// </summary>
    [Instruction]
    public class TO_Byte
    {
        /// <summary>
        /// 输入
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// 输出
        /// </summary>
        public byte Target { get; set; }

        /// <summary>
        /// 触发
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    // Range 0 to 255; "-1" and "256" throw OverflowException.
                    Target = Convert.ToByte(Source);
                }
            }
        }
    }
    #endregion // TO_Byte
    #region TO_Int16
    /// <summary>
    /// 转换为Int16类型实例
    /// </summary>
    [Instruction]
    public class TO_Int16
    {
        /// <summary>
        /// 输入
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// 输出
        /// </summary>
        public Int16 Target { get; set; }

        /// <summary>
        /// 触发
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    // Range -32768 to 32767; "32768" throws OverflowException.
                    Target = Convert.ToInt16(Source);
                }
            }
        }
    }
    #endregion // TO_Int16
    #region TO_UInt16
    /// <summary>
    /// 转换为UInt16类型实例
    /// </summary>
    [Instruction]
    public class TO_UInt16
    {
        /// <summary>
        /// 输入
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// 输出
        /// </summary>
        public UInt16 Target { get; set; }

        /// <summary>
        /// 触发
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    // Range 0 to 65535; "65536" throws OverflowException.
                    Target = Convert.ToUInt16(Source);
                }
            }
        }
    }
    #endregion // TO_UInt16
    #region TO_Int32
    /// <summary>
    /// 转换为Int32类型实例
    /// </summary>
    [Instruction]
    public class TO_Int32
    {
        /// <summary>
        /// 输入
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// 输出
        /// </summary>
        public Int32 Target { get; set; }

        /// <summary>
        /// 触发
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    // Range -2147483648 to 2147483647; text like "3.0" throws FormatException
                    // rather than truncating.
                    Target = Convert.ToInt32(Source);
                }
            }
        }
    }
    #endregion // TO_Int32
    #region TO_UInt32
    /// <summary>
    /// 转换为UInt32类型实例
    /// </summary>
    [Instruction]
    public class TO_UInt32
    {
        /// <summary>
        /// 输入
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// 输出
        /// </summary>
        public UInt32 Target { get; set; }

        /// <summary>
        /// 触发
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    // Range 0 to 4294967295; "-1" throws OverflowException.
                    Target = Convert.ToUInt32(Source);
                }
            }
        }
    }
    #endregion // TO_UInt32
    #region TO_Int64
    /// <summary>
    /// 转换为Int64类型实例
    /// </summary>
    [Instruction]
    public class TO_Int64
    {
        /// <summary>
        /// 输入
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// 输出
        /// </summary>
        public Int64 Target { get; set; }

        /// <summary>
        /// 触发
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    // Range -9223372036854775808 to 9223372036854775807; values beyond it throw
                    // OverflowException.
                    Target = Convert.ToInt64(Source);
                }
            }
        }
    }
    #endregion // TO_Int64
    #region TO_UInt64
    /// <summary>
    /// 转换为UInt64类型实例
    /// </summary>
    [Instruction]
    public class TO_UInt64
    {
        /// <summary>
        /// 输入
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// 输出
        /// </summary>
        public UInt64 Target { get; set; }

        /// <summary>
        /// 触发
        /// </summary>
        public bool EN
        {
            set
            {
                if (value)
                {
                    // Range 0 to 18446744073709551615; "-1" throws OverflowException.
                    Target = Convert.ToUInt64(Source);
                }
            }
        }
    }
    #endregion // TO_UInt64
}
