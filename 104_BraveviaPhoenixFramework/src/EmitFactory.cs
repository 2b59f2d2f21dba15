using System;
using System.Reflection;
using System.Reflection.Emit;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 动态生成器的工厂
    /// </summary>
    public static class EmitFactory
    {
        /// <summary>
        /// 获取生成要用到的module
        /// </summary>
        private static System.Reflection.Module emitModule = typeof(EmitFactory).Module;


        #region 返回方法 

        /// <summary>
        /// 属性的get方法的delegate,当前不生成,返回null
        /// </summary>
        /// <param name="pi">属性信息</param>
        /// <returns></returns>
        public static Func<object, object> CreateGetPropertyEmitDelegate(PropertyInfo pi)
        {
            // Every factory method returns null; the property and index access objects build their
            // GetFunc and SetFunc by reflection instead.
            return null;
        }

        /// <summary>
        /// 属性的set方法的delegate,当前不生成,返回null
        /// </summary>
        /// <param name="pi">属性信息</param>
        /// <returns></returns>
        public static Action<object, object> CreateSetPropertyEmitDelegate(PropertyInfo pi)
        {
            return null;
        }

        /// <summary>
        /// 属性带索引的get方法的delegate,当前不生成,返回null
        /// </summary>
        /// <param name="pi">属性信息</param>
        /// <param name="indexType">索引参数类型</param>
        /// <returns></returns>
        public static Func<object, object, object> CreateGetIndexEmitDelegate(PropertyInfo pi, Type indexType)
        {
            return null;
        }

        /// <summary>
        /// 属性带索引的set方法的delegate,当前不生成,返回null
        /// </summary>
        /// <param name="pi">属性信息</param>
        /// <param name="indexType">索引参数类型</param>
        /// <returns></returns>
        public static Action<object, object, object> CreateSetIndexEmitDelegate(PropertyInfo pi, Type indexType)
        {
            return null;
        }

        /// <summary>
        /// 数组的get方法的delegate,当前不生成,返回null
        /// </summary>
        /// <param name="returnType">元素类型</param>
        /// <returns></returns>
        public static Func<object, int, object> CreateGetArrayEmitDelegate(Type returnType)
        {
            return null;
        }

        /// <summary>
        /// 数组的set方法的delegate,当前不生成,返回null
        /// </summary>
        /// <param name="returnType">元素类型</param>
        /// <returns></returns>
        public static Action<object, object, int> CreateSetArrayEmitDelegate(Type returnType)
        {
            return null;
        }

        /// <summary>
        /// 事件的add方法的delegate,当前不生成,返回null
        /// </summary>
        /// <param name="ei">事件信息</param>
        /// <returns></returns>
        public static Action<object, Delegate> CreateAddEventEmitDelegate(EventInfo ei)
        {
            return null;
        }


        /// <summary>
        /// 事件的remove方法的delegate,当前不生成,返回null
        /// </summary>
        /// <param name="ei">事件信息</param>
        /// <returns></returns>
        public static Action<object, Delegate> CreateRemoveEventEmitDelegate(EventInfo ei)
        {
            return null;
        }

        /// <summary>
        /// 函数调用的delegate,当前不生成,返回null
        /// </summary>
        /// <param name="mi">方法信息</param>
        /// <returns></returns>
        public static Func<object, object[], object> CreateCallMethodEmitDelegate(MethodInfo mi)
        {
            return null;
        }
        #endregion

        #region 初始化

        /// <summary>
        /// 初始化这个类
        /// </summary>
        public static void Initialize()
        {
        }
        #endregion
    }
}
