namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>
    /// Absolute-encoder settings: BaseAbsPulse is the pulse offset taken as zero, and RotateMode
    /// picks zero-relative or current-point positioning.
    /// </summary>
    public interface IAbs
    {
        /// <summary>
        /// 绝对式编码器定位方式
        /// 0:相对于零点 1:相对于当前点(ABS)
        /// </summary>
        int RotateMode { get; set; }

        /// <summary>
        /// 绝对位置偏置脉冲
        /// </summary>
        long BaseAbsPulse { get; set; }//绝对式编码器零点 绝对式编码器专属属性 ABS->Driver 只保存绝对式编码器的位置计算偏置脉冲量
    }
}
