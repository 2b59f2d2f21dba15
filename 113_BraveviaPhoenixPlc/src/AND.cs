using System;

namespace Bravevia.Phoenix.Plc
{
  /// <summary>
  /// Double按位与
  /// </summary>
  [Instruction]
  public class B_AND_Double
  {
    /// <summary>
    /// 输入
    /// </summary>
    public double IN1 { get; set; }
    /// <summary>
    /// 输入
    /// </summary>
    public double IN2 { get; set; }
    /// <summary>
    /// 输出
    /// </summary>
    public double OUTPUT { get; set; }

    /// <summary>
    /// enable
    /// </summary>
    public bool EN
    {
      set
      {
        if (value)
        {
          // Both inputs are truncated to Int64 before the AND, and the result is stored back as a
          // double. Example: 6.9 & 3.2 gives 6 & 3 = 2.
          OUTPUT = checked((Int64)(IN1) & (Int64)(IN2));
        }
      }
    }
  }

  /// <summary>
  /// SByte按位与
  /// </summary>
  [Instruction]
  public class B_AND_SByte
  {
    /// <summary>
    /// 输入
    /// </summary>
    public double IN1 { get; set; }
    /// <summary>
    /// 输入
    /// </summary>
    public double IN2 { get; set; }
    /// <summary>
    /// 输出
    /// </summary>
    public sbyte OUTPUT { get; set; }

    /// <summary>
    /// enable
    /// </summary>
    public bool EN
    {
      set
      {
        if (value)
        {
          // Each input must fit in the signed byte range or the conversion throws. The outer cast
          // only narrows the int that the & operator produces.
          OUTPUT = checked((SByte)((SByte)(IN1) & (SByte)(IN2)));
        }
      }
    }
  }

  /// <summary>
  /// Byte按位与
  /// </summary>
  [Instruction]
  public class B_AND_Byte
  {
    /// <summary>
    /// 输入
    /// </summary>
    public double IN1 { get; set; }
    /// <summary>
    /// 输入
    /// </summary>
    public double IN2 { get; set; }
    /// <summary>
    /// 输出
    /// </summary>
    public byte OUTPUT { get; set; }

    /// <summary>
    /// enable
    /// </summary>
    public bool EN
    {
      set
      {
        if (value)
        {
          // A negative input throws here, because the inputs are converted to Byte with overflow
          // checking.
          OUTPUT = checked((Byte)((Byte)(IN1) & (Byte)(IN2)));
        }
      }
    }
  }

  /// <summary>
  /// Int16按位与
  /// </summary>
  [Instruction]
  public class B_AND_Int16
  {
    /// <summary>
    /// 输入
    /// </summary>
    public double IN1 { get; set; }
    /// <summary>
    /// 输入
    /// </summary>
    public double IN2 { get; set; }
    /// <summary>
    /// 输出
    /// </summary>
    public Int16 OUTPUT { get; set; }

    /// <summary>
    /// enable
    /// </summary>
    public bool EN
    {
      set
      {
        if (value)
        {
          OUTPUT = checked((Int16)((Int16)(IN1) & (Int16)(IN2)));
        }
      }
    }
  }

  /// <summary>
  /// UInt16按位与
  /// </summary>
  [Instruction]
  public class B_AND_UInt16
  {
    /// <summary>
    /// 输入
    /// </summary>
    public double IN1 { get; set; }
    /// <summary>
    /// 输入
    /// </summary>
    public double IN2 { get; set; }
    /// <summary>
    /// 输出
    /// </summary>
    public UInt16 OUTPUT { get; set; }

    /// <summary>
    /// enable
    /// </summary>
    public bool EN
    {
      set
      {
        if (value)
        {
          OUTPUT = checked((UInt16)((UInt16)(IN1) & (UInt16)(IN2)));
        }
      }
    }
  }

  /// <summary>
  /// Int32按位与
  /// </summary>
  [Instruction]
  public class B_AND_Int32
  {
    /// <summary>
    /// 输入
    /// </summary>
    public double IN1 { get; set; }
    /// <summary>
    /// 输入
    /// </summary>
    public double IN2 { get; set; }
    /// <summary>
    /// 输出
    /// </summary>
    public Int32 OUTPUT { get; set; }

    /// <summary>
    /// enable
    /// </summary>
    public bool EN
    {
      set
      {
        if (value)
        {
          OUTPUT = checked((Int32)(IN1) & (Int32)(IN2));
        }
      }
    }
  }

  /// <summary>
  /// UInt32按位与
  /// </summary>
  [Instruction]
  public class B_AND_UInt32
  {
    /// <summary>
    /// 输入
    /// </summary>
    public double IN1 { get; set; }
    /// <summary>
    /// 输入
    /// </summary>
    public double IN2 { get; set; }
    /// <summary>
    /// 输出
    /// </summary>
    public UInt32 OUTPUT { get; set; }

    /// <summary>
    /// enable
    /// </summary>
    public bool EN
    {
      set
      {
        if (value)
        {
          // Checked conversion rejects negative inputs, so only values from 0 up to
          // UInt32.MaxValue are accepted.
          OUTPUT = checked((UInt32)(IN1) & (UInt32)(IN2));
        }
      }
    }
  }

  /// <summary>
  /// Int64按位与
  /// </summary>
  [Instruction]
  public class B_AND_Int64
  {
    /// <summary>
    /// 输入
    /// </summary>
    public double IN1 { get; set; }
    /// <summary>
    /// 输入
    /// </summary>
    public double IN2 { get; set; }
    /// <summary>
    /// 输出
    /// </summary>
    public Int64 OUTPUT { get; set; }

    /// <summary>
    /// enable
    /// </summary>
    public bool EN
    {
      set
      {
        if (value)
        {
          OUTPUT = checked((Int64)(IN1) & (Int64)(IN2));
        }
      }
    }
  }

  /// <summary>
  /// UInt64按位与
  /// </summary>
  [Instruction]
  public class B_AND_UInt64
  {
    /// <summary>
    /// 输入
    /// </summary>
    public double IN1 { get; set; }
    /// <summary>
    /// 输入
    /// </summary>
    public double IN2 { get; set; }
    /// <summary>
    /// 输出
    /// </summary>
    public UInt64 OUTPUT { get; set; }

    /// <summary>
    /// enable
    /// </summary>
    public bool EN
    {
      set
      {
        if (value)
        {
          // Example: 12 & 10 gives 8.
          OUTPUT = checked((UInt64)(IN1) & (UInt64)(IN2));
        }
      }
    }
  }

}
