namespace Bravevia.Phoenix.Extensions.PhoenixItem
{
    /// <summary>
    /// Phoenix配置节点的基类元素
    /// </summary>
    public interface IPhoenixItemElement
    {
        /// <summary>
        /// 此节点在树的位置
        /// </summary>
        IPhoenixItem DockItem { get; set; }
    }
}
