using System;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 数组的动态访问
    /// </summary>
    public class ArrayEmitAccess : IEmitAccess
    {
        ArrayDelegate currentDele;
        IEmitAccess next;
        /// <summary>
        /// 创建一个数组访问对象
        /// </summary>
        /// <param name="returnType">返回的数据类型</param>
        /// <param name="index">数组的索引</param>
        public ArrayEmitAccess(Type returnType, int index)
        {
            // No bounds or type check happens here; an index out of range would surface only in
            // the delegate.
            CurrentDele = new ArrayDelegate(returnType);
            Index = index;
        }
        /// <summary>
        /// 访问类型, 一般为Array
        /// </summary>
        public EmitType AccessType
        {
            get
            {
                return EmitType.Array;
            }
        }
        /// <summary>
        /// 当前访问的动态delegate
        /// </summary>
        public ArrayDelegate CurrentDele
        {
            get { return currentDele; }
            private set { currentDele = value; }
        }

        /// <summary>
        /// 得到属性的值
        /// </summary>
        /// <param name="source">数组对象</param>
        /// <returns></returns>
        public object GetValue(object source)
        {
            // There is no per-type lookup: the source is passed through as is, with the fixed
            // Index.
            if (CurrentDele.GetFunc == null)
                throw new Exception("cant get value");
            return CurrentDele.GetFunc(source, Index);
        }
        /// <summary>
        /// 对属性赋值
        /// </summary>
        /// <param name="source">数组对象</param>
        /// <param name="value">要分配的值</param>
        public void SetValue(object source, object value)
        {
            if (CurrentDele.SetFunc == null)
                throw new Exception("cant set value");
            // The set delegate takes the value before the index, unlike the index accessor.
            CurrentDele.SetFunc(source, value, Index);
        }

        /// <summary>
        /// 下一个需要访问的元素, 链表
        /// </summary>
        public IEmitAccess Next
        {
            get { return next; }
            set { next = value; }
        }

        /// <summary>
        /// 当前提供动态访问的属性名(数组没有名称)
        /// </summary>
        public string Path
        {
            get { return null; }
        }

        /// <summary>
        /// 克隆数组访问对象
        /// </summary>
        /// <returns></returns>
        public IEmitAccess Clone()
        {
            // Cloning yields null, so callers cannot copy a chain of accessors.
            return null;
        }

        /// <summary>
        /// 动态emit数组的访问代理,每个需要动态访问的属性应该有一个对应的Delegate
        /// </summary>
        public class ArrayDelegate
        {
            /// <summary>
            /// 返回的数据类型
            /// </summary>
            Type returnType;
            /// <summary>
            ///  数组get方法的dele
            /// <para>当该dele为null时表示没有get代码需要生成</para>
            /// </summary>
            Func<object, int, object> getFunc;
            /// <summary>
            /// 数组set方法的dele
            /// <para>当该dele为null时表示没有set代码需要生成</para>
            /// </summary>
            Action<object, object, int> setFunc;

            /// <summary>
            /// 创建数组访问的委托类
            /// </summary>
            /// <param name="returnType">返回的类型</param>
            public ArrayDelegate(Type returnType)
            {
                ReturnType = returnType;
            }
            /// <summary>
            /// 返回的数据类型
            /// </summary>
            public Type ReturnType
            {
                get { return returnType; }
                private set { returnType = value; }
            }
            /// <summary>
            /// 数组get方法的dele
            /// <para>当该dele为null时表示没有get代码需要生成</para>
            /// </summary>
            public Func<object, int, object> GetFunc
            {
                get { return getFunc; }
                set { getFunc = value; }
            }

            /// <summary>
            /// 数组set方法的dele
            /// <para>当该dele为null时表示没有set代码需要生成</para>
            /// </summary>
            public Action<object, object, int> SetFunc
            {
                get { return setFunc; }
                set { setFunc = value; }
            }
        }

        /// <summary>
        /// 访问的数组的下标
        /// </summary>
        public int Index { get; private set; }
    }
}
