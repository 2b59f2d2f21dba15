using System;

namespace Bravevia.Phoenix.Plc
{
  /// <summary>
  /// Double按位或
  /// </summary>
  [Instruction]
  public class B_OR_Double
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
          // Both inputs are truncated to Int64 before the OR, and the result is stored as a
          // double. Example: 4.5 | 1.0 gives 5.
          OUTPUT = checked((Int64)(IN1) | (Int64)(IN2));
        }
      }
    }
  }

  /// <summary>
  /// SByte按位或
  /// </summary>
  [Instruction]
  public class B_OR_SByte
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
          // Each input must fit the signed byte range before the OR, or the conversion throws.
          OUTPUT = checked((SByte)((SByte)(IN1) | (SByte)(IN2)));
        }
      }
    }
  }

  /// <summary>
  /// Byte按位或
  /// </summary>
  [Instruction]
  public class B_OR_Byte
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
          // Example: 12 | 3 gives 15. A negative input throws when it is converted to Byte.
          OUTPUT = checked((Byte)((Byte)(IN1) | (Byte)(IN2)));
        }
      }
    }
  }
}
