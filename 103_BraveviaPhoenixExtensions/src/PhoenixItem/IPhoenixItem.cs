using System;

namespace Bravevia.Phoenix.Extensions.PhoenixItem
{
    /// <summary>
    /// Phoenix树节点类型
    /// </summary>
    public enum PhoenixItemType
    {
        /// <summary>
        /// The explicit 0 makes Property the default value of this type; the numbering of the
        /// members after it depends on their order.
        /// </summary>
        Property = 0,
        Object,
        Container,
        Reference,
        Method,
        /// <summary>
        /// A bare path node with no element, such as the root of G.
        /// </summary>
        Path
    }

    /// <summary>
    /// Phoenix配置的多态节点
    /// </summary>
    public interface IPhoenixItem
    {
        /// <summary>
        /// 节点类型
        /// </summary>
        PhoenixItemType Type { get; }

        /// <summary>
        /// 此节点的Path表达形式
        /// </summary>
        string Path { get; }

        /// <summary>
        /// 父节点。此节点应由父节点引用构造，并建立双向引用
        /// </summary>
        IPhoenixItem Parent { get; }

        /// <summary>
        /// 建立双向引用。此方法应该只能被父节点调用
        /// 该方法也仅限于程序域对象构造时调用
        /// </summary>
        void Link(IPhoenixItem parent);

        /// <summary>
        /// 元素
        /// </summary>
        IPhoenixItemElement Element { get; }

        /// <summary>
        /// 获取元素
        /// </summary>
        T GetItem<T>();
    }
}
