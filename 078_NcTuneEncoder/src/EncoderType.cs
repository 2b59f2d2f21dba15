/*
 * Encoder kinds: none, incremental or absolute.
 */
namespace NcTune.Encoder
{
    /// <summary>
    /// 编码类型
    /// </summary>
    public enum EncoderType
    {
        NoEncoder,
        IncrementalEncoder,
        AbsoluteEncoder
    }
}
