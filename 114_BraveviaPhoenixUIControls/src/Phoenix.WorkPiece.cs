using System.Xml.Serialization;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 坐标系
    /// </summary>
    [System.Obsolete("已过时")]
    public enum WorkCoor
    {
        /// <summary>
        /// 第一工件坐标系
        /// </summary>
        G54,
        /// <summary>
        /// 第二工件坐标系
        /// </summary>
        G55,
        /// <summary>
        /// 第三工件坐标系
        /// </summary>
        G56,
        /// <summary>
        /// 第四工件坐标系
        /// </summary>
        G57,
        /// <summary>
        /// 第五工件坐标系
        /// </summary>
        G58,
        /// <summary>
        /// 第六工件坐标系
        /// </summary>
        G59,
    }
}
