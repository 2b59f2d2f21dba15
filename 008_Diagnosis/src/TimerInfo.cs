namespace Diagnosis
{
    /// <summary>
    /// 计时信息
    /// </summary>
    public class TimerInfo
    {
        /// <summary>
        /// 方法名
        /// </summary>
        public string MethodName { get; set; } = string.Empty;
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; } = "ms";
        /// <summary>
        /// 用时
        /// </summary>
        public double ElapsedTime { get; set; }
        /// <summary>
        /// 计数
        /// </summary>
        public int Count { get; set; }
    }
}
