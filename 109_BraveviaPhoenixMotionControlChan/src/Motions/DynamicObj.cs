/*
 * Provides a property bag that C# dynamic code can read and write, with values stored by name in a
 * dictionary. Also provides a holder for a single DynDelegate, which is created only through a
 * static factory.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    [Serializable]
    public class DynamicObj:DynamicObject
    {
        /// <summary>
        /// Backs every dynamic member. Keys use the default string comparer, so property names are
        /// case-sensitive, and setting an existing name overwrites its value.
        /// </summary>
        private readonly Dictionary<string, object> values=new Dictionary<string, object>(); 
        
        /// <summary>
        /// 通过属性名字获取值
        /// </summary>
        /// <param name="propertyName">属性名称</param>
        /// <returns></returns>
        public object GetPropertyValue(string propertyName)
        {
            // An unknown name yields null instead of throwing.
            return this.values.TryGetValue(propertyName, out var value) ? value : null;
        }
        /// <summary>
        /// 设置自定义属性的值
        /// </summary>
        /// <param name="propertyName">属性名称</param>
        /// <param name="value">对象值</param>
        public void SetPropertyValue(string propertyName,  object value)
        {
            this.values[propertyName] = value;
        }

        /// <summary>
        /// Always reports success, so reading an unset member through dynamic gives null rather
        /// than a binder error.
        /// </summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            result = GetPropertyValue(binder.Name);
            return true;
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            SetPropertyValue(binder.Name, value);
            return true;
        }


        /// <summary>
        /// Any method call made through dynamic throws, so only property-style get and set work on
        /// this object.
        /// </summary>
        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            throw new Exception("DynamicObj不能调自定义成员方法！");
        }
    }

    [Serializable]
    public class DelegateObj
    {
        private readonly DynDelegate @delegate;
        public DynDelegate CallMethod
        {
            get { return @delegate; }
        }
        /// <summary>
        /// The constructor is private, so instances come only from Function.
        /// </summary>
        private DelegateObj(DynDelegate D)
        {
            this.@delegate = D;
        }
        public static DelegateObj Function(DynDelegate D)
        {
            return new DelegateObj(D);
        }
    }
}
