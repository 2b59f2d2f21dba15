namespace Bravevia.Phoenix.Extensions.PhoenixItem
{
    /// <summary>
    /// 节点信息
    /// </summary>
    public struct PathNodeNodeInfo
    {
        /// <summary>
        /// Example from the existing comment: Layout_0[1].
        /// </summary>
        public string Path;//节点变量 Layout_0[1]
        public bool IsIndex;//标记Path索引
        /// <summary>
        /// The key as an object, kept apart from KeyString, which can be used as a string.
        /// </summary>
        public object Key;//实例Key值
        public string KeyString;//可以当字符串使用的Key值
    }
}
