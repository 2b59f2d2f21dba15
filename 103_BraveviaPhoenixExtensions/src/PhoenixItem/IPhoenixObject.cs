using System.Collections.Generic;

namespace Bravevia.Phoenix.Extensions.PhoenixItem
{
    /// <summary>
    /// 对象节点
    /// <code>OBJ = {AST1={...}, AST2={...}}</code>
    /// </summary>
    public interface IPhoenixObject : IPhoenixItemElement
    {
        /// <summary>
        /// 子项必须有唯一的索引。对于叶节点数组(key={})这个索引是
        /// key，对于中间节点则是键值(Key)。由于不同的属性，它存在
        /// 变化，而且存在大小写的差异。所以必须使用unorder_multimap
        /// 以及对形式使用美元符$加索引进行强化访问
        /// 详见RigidMachineType.Indexer_Layout_0 = {item}; 其中的
        /// Indexer_Layout_0为集合的中的索引，具有层级的一致性
        /// 并呈现$Line的结构
        /// </summary>
        /// <remarks>
        /// 这种情况源自于Phoenix令牌的区分大小写的原因
        /// 所以必须进行区分 
        /// </remarks>
        IReadOnlyDictionary<string, IPhoenixItem> SubItems { get; }
    }
}
