using System;
using System.ComponentModel;


namespace Bravevia.Phoenix.MotionControl.Channel {
    /// <summary>
    /// Ties one component to its container under a name, and serves services through
    /// IServiceProvider.
    /// </summary>
    public class ChannelSite : ISite, IServiceProvider {

        #region 变量
        /// <summary>
        /// 相关联的 <see cref="IComponent"/>。
        /// </summary>
        private IComponent _component;
        /// <summary>
        /// 创建此组件实例的 <see cref="IContainer"/>。
        /// </summary>
        private IContainer _container;
        /// <summary>
        /// 与 <see cref="ISite"/> 关联的名称。
        /// </summary>
        private string _name;
        #endregion

        #region 构造函数
        /// <summary>
        /// 初始化 <see cref="ChannelSite"/> 类的新实例。
        /// </summary>
        /// <param name="container">托管此站点的 <see cref="IContainer"/>。</param>
        /// <param name="component">与 <see cref="ISite"/> 相关联的组件。</param>
        /// <param name="name">与 <see cref="ISite"/> 关联的名称。</param>
        public ChannelSite(IContainer container, IComponent component, string name) {
            _container = container;
            _component = component;
            _name = name;
        }


        #endregion

        #region 属性
        /// <summary>
        /// 获取单独的通道
        /// </summary>
        public virtual IComponent Component {
            get {
                return _component;
            }
            private set{
                _component = value;
            }
        }

        /// <summary>
        /// 获取单独的容器
        /// </summary>
        public virtual IContainer Container {
            get {
                return _container;
            }
            private set{
                _container = value;
            }
        }

        /// <summary>
        /// 获取是否处于设计模式
        /// </summary>
        public virtual bool DesignMode {
            // Never reports design mode, whatever the container.
            get { return false; }
        }

        /// <summary>
        /// 获取/设置单独的组件的名称
        /// </summary>
        public string Name {
            get {
               return _name;
            }
            set {
                _name = value;
            }
        }
        #endregion

        #region public 方法
        /// <summary>
        /// 获取相关服务的对象。
        /// </summary>
        /// <param name="serviceType">与所请求的服务相关对象的类型。</param>
        /// <returns>表示所请求的服务对应的对象。</returns>
        public virtual object GetService(Type serviceType) {
            
            // Returns null for every service type, so callers must handle a missing service.
            return null;
        }
        #endregion

    }
}
