using Bravevia.MotionControl;

namespace ControllerApp
{
    /// <summary>
    /// 端口保护下发参数实体
    /// </summary>
    public class DownConfigInfo
    {
        /// <summary>
        /// 输出端口
        /// </summary>
        public string OutPort { get; set; }

        /// <summary>
        /// 输入端口
        /// </summary>
        public string InPort { get; set; }

        /// <summary>
        /// 保护类型
        /// </summary>
        public ConfigPortAttribute Type { get; set; }
    }

}
