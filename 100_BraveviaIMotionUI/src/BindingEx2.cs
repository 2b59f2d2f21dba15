using System;
using System.ComponentModel;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// 通过参数类的属性绑定
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="V"></typeparam>
    public class BindingEx2<T, V> : BaseBindingEx
    {
        /// <summary>
        /// 属性集合
        /// </summary>
        public PropertyDescriptorCollection Prop2 { get; protected set; }

        /// <summary>
        /// 对象
        /// </summary>
        public T Object2 { get; protected set; }

        /// <summary>
        /// 转换函数
        /// </summary>
        public Func<T, V> OnParse { get; protected set; }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="object1"></param>
        /// <param name="property1"></param>
        /// <param name="object2"></param>
        /// <param name="onParse"></param>
        public BindingEx2(object object1, string property1, T object2, Func<T, V> onParse) : base(object1, property1)
        {
            // Object2 is assigned inside the call, so the descriptors come from the same instance
            // that is subscribed below.
            Prop2 = TypeDescriptor.GetProperties(Object2 = object2);

            //注册属性类修改事件
            foreach (PropertyDescriptor item in Prop2)
            {
                // Every property of Object2 is watched, so any single change recomputes the bound
                // value.
                item.AddValueChanged(Object2, ValueChanged);
            }

            // OnParse must be assigned before the initial push below, because that push invokes it
            // straight away.
            OnParse = onParse;

            //默认强转型
            ValueChanged(null, null);
        }

        /// <summary>
        /// 响应属性值改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValueChanged(object sender, EventArgs e)
        {
            // sender and e are ignored. The whole Object2 is passed to OnParse, and the result is
            // written into Prop1 of Object1.
            SetValue(Object1, Prop1, OnParse.Invoke(Object2));
        }

        /// <summary>
        /// 清理对象
        /// </summary>
        public override void Dispose()
        {
            if (Prop2 != null && Object2 != null)
            {
                //注销事件
                foreach (PropertyDescriptor item in Prop2)
                {
                    // This removes the handlers added in the constructor. It has to run before
                    // Prop2 and Object2 are cleared, because the same descriptors and instance are
                    // needed to find them.
                    item.RemoveValueChanged(Object2, ValueChanged);
                }
            }

            //释放资源
            Prop2 = null;
            Object2 = default(T);
            OnParse = null;
            base.Dispose();
        }
    }
}
