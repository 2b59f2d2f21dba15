namespace Bravevia.Phoenix.Extensions.PhoenixItem
{
    /// <summary>
    /// 引用节点，一种特殊的属性
    /// <code>Ref = $ANGACC</code>
    /// </summary>
    public interface IPhoenixReference : IPhoenixItemElement
    {
        /// <summary>
        /// 对中心节点的Path路径表达形式
        /// </summary>
        string RefPath { get; }
    }
}
