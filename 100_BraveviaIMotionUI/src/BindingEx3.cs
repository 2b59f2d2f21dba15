using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// 通过数据集指定
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="V"></typeparam>
    public class BindingEx3<T, V> : BaseBindingEx where T : INotifyPropertyChanged
    {
        /// <summary>
        /// 对象
        /// </summary>
        public T[] Object2 { get; protected set; }

        /// <summary>
        /// 转换函数
        /// </summary>
        public Func<T[], V> OnParse { get; protected set; }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="object1"></param>
        /// <param name="property1"></param>
        /// <param name="object2"></param>
        /// <param name="onParse"></param>
        public BindingEx3(object object1, string property1, IEnumerable<T> object2, Func<T[], V> onParse) : base(object1, property1)
        {
            //打散集合，并注册事件
            foreach (var item in Object2 = object2.ToArray())
            {
                // ToArray takes a snapshot, so items added to the source collection later are
                // neither subscribed nor passed to OnParse. A null collection throws
                // ArgumentNullException here.
                item.PropertyChanged += Item_PropertyChanged;
            }
            // This must be set before the initial call below, which invokes OnParse.
            OnParse = onParse;

            //默认强转型
            Item_PropertyChanged(null, null);
        }

        /// <summary>
        /// 响应属性值改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Which item or property changed is ignored. Every notification recomputes the value
            // from the whole array.
            SetValue(Object1, Prop1, OnParse.Invoke(Object2));
        }

        /// <summary>
        /// 清理对象
        /// </summary>
        public override void Dispose()
        {
            //注销事件
            for (int i = 0; Object2 != null && i < Object2.Length; i++)
            {
                // The stored array is unsubscribed, so exactly the items subscribed in the
                // constructor are released.
                Object2[i].PropertyChanged -= Item_PropertyChanged;
            }

            //释放资源
            Object2 = null;
            OnParse = null;
            base.Dispose();
        }
    }
}
