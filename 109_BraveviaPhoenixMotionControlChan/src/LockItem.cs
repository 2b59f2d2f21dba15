namespace Bravevia.Phoenix.MotionControl.Channel
{
    /// <summary>
    /// 锁定元素
    /// </summary>
    public class LockItem
    {
        /// <summary>
        /// 获取名称
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// 获取描述
        /// </summary>
        public string Desc { get; private set; }

        /// <summary>
        /// 源
        /// </summary>
        public string Source { get; private set; }

        /// <summary>
        /// 状态
        /// </summary>
        public bool State { get; set; }
        /// <summary>
        /// 锁定项
        /// </summary>
        /// <param name="name"></param>
        /// <param name="desc"></param>
        /// <param name="source"></param>
        public LockItem(string name, string desc, string source)
        {
            // Name, description and source are fixed at construction; only State can be changed
            // later.
            this.Name = name;
            this.Desc = desc;
            this.Source = source;
        }
    }
}
