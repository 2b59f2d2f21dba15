namespace Bravevia.Phoenix.MotionControl.Channel
{
    /// <summary>
    /// 急停信号源基类
    /// </summary>
    public class EstopSource
    {
        /// <summary>
        /// 急停事件
        /// </summary>
        protected EstopManager estopManager;

        /// <summary>
        /// 构造急停事件
        /// </summary>
        /// <param name="manager"></param>
        public EstopSource(EstopManager manager)
        {
            // Each source keeps the manager it reports to; subclasses reach it through the
            // protected field.
            this.estopManager = manager;
        }

        /// <summary>
        /// 指定源状态
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool this[string name]
        {
            get { return estopManager.Contains(name); }
            set
            {
                if (value)
                    estopManager.Add(name);
                else
                    estopManager.Remove(name);
            }
        }
    }
}
