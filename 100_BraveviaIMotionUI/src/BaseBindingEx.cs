/*
 * Base for one-way bindings that push a computed value into a named property of a target object.
 * The constructor resolves that property once, and the derived bindings call SetValue whenever
 * their source changes. SetValue converts the value to the property's type and, for a Control
 * target, runs the write on the control's UI thread. Dispose drops both references, and the
 * finalizer calls the same Dispose.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// 绑定的基类
    /// </summary>
    public abstract class BaseBindingEx : IComponent
    {
        /// <summary>
        /// 属性
        /// </summary>
        public PropertyDescriptor Prop1 { get; protected set; }
        /// <summary>
        /// 对象
        /// </summary>
        public object Object1 { get; protected set; }

        /// <summary>
        /// 临时对象保护
        /// </summary>
        public TempClass Data { get; } = new TempClass();

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="object1"></param>
        /// <param name="property1"></param>
        public BaseBindingEx(object object1, string property1)
        {
            // Object1 is assigned inside the argument. Find is case-sensitive and returns null
            // when no property matches, which leaves Prop1 null.
            Prop1 = TypeDescriptor.GetProperties(Object1 = object1).Find(property1, false);
        }

        /// <summary>
        /// 修改值
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="propInfo"></param>
        /// <param name="value"></param>
        protected void SetValue(object obj, PropertyDescriptor propInfo, object value)
        {
            // Any conversion or setter exception, including one from a null Prop1, is caught and
            // ignored, so a failed update leaves the target unchanged.
            try
            {
                //类型不符
                if (value != null && value.GetType() != propInfo.PropertyType)
                {
                    // For example, a double 3.0 bound to an int property is written as 3. A null
                    // value skips conversion and is written as it is.
                    value = Convert.ChangeType(value, propInfo.PropertyType);
                }

                //通知UI线程
                if ((obj is Control c) && c.InvokeRequired)
                {
                    // Invoke blocks until the UI thread has run the setter, so a call from a
                    // worker thread waits for the write.
                    c.Invoke(new Action(() => propInfo.SetValue(obj, value)), null);
                }
                else
                {
                    propInfo.SetValue(obj, value);
                }
            }
            catch (Exception)
            {
            }
        }


        public ISite Site { get; set; }
        public event EventHandler Disposed;
        /// <summary>
        /// 清理对象
        /// </summary>
        public virtual void Dispose()
        {
            //释放资源
            Prop1 = null;
            Object1 = null;
            GC.Collect(2, GCCollectionMode.Forced);
            GC.SuppressFinalize(this);
        }

        ~BaseBindingEx()
        {
            Dispose();
        }

        /// <summary>
        /// 测试
        /// </summary>
        public class TempClass
        {
            public byte[] Data { get; } = new byte[5242880];
        }
    }
}
