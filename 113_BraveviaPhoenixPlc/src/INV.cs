using System;

namespace Bravevia.Phoenix.Plc
{
  /// <summary>
  /// Double按位取反
  /// </summary>
  [Instruction]
  public class B_INV_Double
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
    /// enable
    /// </summary>
    public bool EN
    {
      set
      {
        if (value)
        {
          // The input is truncated to Int64 before being inverted. Example: 5.0 gives -6.
          OUTPUT = ~checked((Int64)(IN1));
        }
      }
    }
  }

  /// <summary>
  /// SByte按位取反
  /// </summary>
  [Instruction]
  public class B_INV_SByte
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
    /// enable
    /// </summary>
    public bool EN
    {
      set
      {
        if (value)
        {
          // The ~ operator works on int, so the outer cast brings the result back to sbyte.
          // Example: 0 gives -1.
          OUTPUT = checked((SByte)(~(SByte)(IN1)));
        }
      }
    }
  }

  /// <summary>
  /// Byte按位取反
  /// </summary>
  [Instruction]
  public class B_INV_Byte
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
    /// enable
    /// </summary>
    public bool EN
    {
      set
      {
        if (value)
        {
          // The inverse is taken over 16 bits and truncated to the low byte.
          // Example: 0 gives 255, and -1 gives 0.
          OUTPUT = unchecked((Byte)(~checked((Int16)(IN1))));
        }
      }
    }
  }

  /// <summary>
  /// Int16按位取反
  /// </summary>
  [Instruction]
  public class B_INV_Int16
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
    /// enable
    /// </summary>
    public bool EN
    {
      set
      {
        if (value)
        {
          OUTPUT = checked((Int16)(~(Int16)(IN1)));
        }
      }
    }
  }

  /// <summary>
  /// UInt16按位取反
  /// </summary>
  [Instruction]
  public class B_INV_UInt16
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
    /// enable
    /// </summary>
    public bool EN
    {
      set
      {
        if (value)
        {
          // Works like the Byte case, but on 32 bits. Example: -1 gives 0, and 0 gives
          // 65535.
          OUTPUT = unchecked((UInt16)(~checked((Int32)(IN1))));
        }
      }
    }
  }

  /// <summary>
  /// Int32按位取反
  /// </summary>
  [Instruction]
  public class B_INV_Int32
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
    /// enable
    /// </summary>
    public bool EN
    {
      set
      {
        if (value)
        {
          OUTPUT = checked((Int32)(~(Int32)(IN1)));
        }
      }
    }
  }

  /// <summary>
  /// UInt32按位取反
  /// </summary>
  [Instruction]
  public class B_INV_UInt32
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
    /// enable
    /// </summary>
    public bool EN
    {
      set
      {
        if (value)
        {
          // The inverse is taken over 64 bits and truncated to the low 32 bits. Example:
          // -1 gives 0, -5 gives 4, and 0 gives 4294967295.
          OUTPUT = unchecked((UInt32)(~checked((Int64)(IN1))));
        }
      }
    }
  }

  /// <summary>
  /// Int64按位取反
  /// </summary>
  [Instruction]
  public class B_INV_Int64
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
    /// enable
    /// </summary>
    public bool EN
    {
      set
      {
        if (value)
        {
          OUTPUT = checked((Int64)(~(Int64)(IN1)));
        }
      }
    }
  }

  /// <summary>
  /// UInt64按位取反
  /// </summary>
  [Instruction]
  public class B_INV_UInt64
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
    /// enable
    /// </summary>
    public bool EN
    {
      set
      {
        if (value)
        {
          // The inverse bits are read as unsigned. Example: -1 gives 0, and 0 gives 18446744073709551615.
          OUTPUT = unchecked((UInt64)(~checked((Int64)(IN1))));
        }
      }
    }
  }

}
