using System;

namespace Bravevia.Phoenix.Extensions.PhoenixItem
{
    /// <summary>
    /// 属性节点
    /// <code>RotaryAxis=true</code>
    /// <code>NomSpindleSpeedPercent = 100  @Label= "Spindle speed override (percent)" @UIMAX = 150 @UIMIN = 1 </code>
    /// </summary>
    public interface IPhoenixProperty : IPhoenixItemElement
    {
        /// <summary>
        /// 属性的类型
        /// </summary>
        Type Type { get; }

        /// <summary>
        /// 属性的默认值
        /// </summary>
        object DefaultValue { get; }

        /// <summary>
        /// 属性的获取函数
        /// 注意对于整型、字符型，在实例化时要遵循 (int)，(double), (string)的形式
        /// </summary>
        Func<object> GetFunc { get; }

        /// <summary>
        /// 属性的设置函数，
        ///如用于Enumeration的int，由UI表示
        /// </summary>
        Action<object> SetAction { get; }

        /// <summary>
        /// Observable of the property's value, with interval as the update period.
        /// </summary>
        IObservable<object> Monitor(int interval);

        /// <summary>
        /// 对设置函数的合法性检查
        /// </summary>
        Func<object, bool> Check { get; }

        /// <summary>
        /// 该属性的额外信息，包括EffectTime、PhoenixPropertyMode等
        /// </summary>
        IPhoenixMetaData MetaData { get; }
    }
}
