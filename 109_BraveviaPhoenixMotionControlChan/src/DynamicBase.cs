using System;
using System.Collections.Generic;
using System.Dynamic;

namespace Bravevia.Phoenix.MotionControl.Channel
{
    /// <summary>
    /// 动态Lua变量特性
    /// </summary>
    public class DynamicLuaAttribute : Attribute
    {
    }

    /// <summary>
    /// 动态对象的基类，提供向该类中写入属性的支持，也就是说可以动态向该类中写入要写入的数据成员
    /// 并且这些成员可以通过 类对象.成员名 来访问
    /// </summary>
    public abstract class DynamicBase : DynamicObject, IDisposable
    {
        #region IDisposable抽象实现

        /// <summary>
        /// 记录是否已经进行释放或者销毁操作
        /// </summary>
        private bool disposedValue = false;

        #endregion IDisposable抽象实现

        /// <summary>
        /// Lua对象
        /// </summary>
        protected LuaNet.NLua lua;

        /// <summary>
        /// 动态数据容器
        /// </summary>
        protected Dictionary<string, object> dynamicItems = new Dictionary<string, object>();

        /// <summary>
        /// 调用函数
        /// </summary>
        /// <param name="name">函数名称</param>
        /// <param name="args">函数参数</param>
        protected object[] CallFunction(string name, object[] args)
        {
            return null;
        }

        /// <summary>
        /// Marked DynamicLua, like SetProperty, as a property accessor exposed for Lua.
        /// </summary>
        [DynamicLua]
        protected object GetProperty(string name)
        {
            return null;
        }

        /// <summary>
        /// 为该类的动态成员赋值（假如该数据成员已经存在，则替换原来的赋值）
        /// </summary>
        /// <param name="name">动态成员名</param>
        /// <param name="value">动态成员值</param>
        [DynamicLua]
        protected void SetProperty(string name, object value)
        {
        }

        /// <summary>
        /// 具体获取一个val值 命令
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual object this[string name]
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// 获取参数项
        /// </summary>
        protected virtual object GetItem(string name)
        {
            return null;
        }

        /// <summary>
        /// 设属性项
        /// </summary>
        protected virtual void SetItem(string name, object value)
        {
        }

        /// <summary>
        /// 删除属性项
        /// </summary>
        protected virtual void RemoveItem(string name)
        {
        }

        /// <summary>
        /// 重写成员获取的方法
        /// </summary>
        /// <param name="binder"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            // Returning false tells the dynamic binder that the member was not resolved, so access
            // through a dynamic reference fails at run time.
            result = null;
            return false;
        }

        /// <summary>
        /// 重写成员赋值的方法
        /// </summary>
        /// <param name="binder"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            // Returning true reports to the binder that the assignment was handled.
            return true;
        }

        /// <summary>
        /// 带参数的释放
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
        }
    }
}
