using Bravevia.MotionControl;

namespace ControllerApp
{
    /// <summary>
    /// 端口保护读取文件实体
    /// </summary>
    public class ConfigInfo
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
    /// <summary>
    /// 端口保护下发结构体
    /// </summary>
    internal class ConfigInfoSet
    {
        /// <summary>
        /// Holds the PortConfig app of the controller this set is keyed under.
        /// </summary>
        public PortConfig App;
        /// <summary>
        /// Rules parsed from the file whose output port belongs to that controller.
        /// </summary>
        public System.Collections.Generic.List<ConfigInfo> Infos;
    }

}
