namespace Bravevia.Phoenix.Extensions.PhoenixItem
{
    /// <summary>
    /// Phoenix属性节点的变量类型特性
    /// </summary>
    public enum PhoenixPropertyMode
    {
        /// <summary>
        /// Values follow declaration order from 0, so new members go at the end to keep existing
        /// numbers.
        /// </summary>
        PPM_DEFAULT = 0,
        PPM_CONTROL,
        PPM_MACHINE,
        PPM_DYN,
        PPM_INPORT,      //rev8000 
        PPM_OUTPORT     //rev8000
    }

    /// <summary>
    /// Phoenix Key的元数据
    /// </summary>
    /// <remarks>
    /// | ID | MODE | NAME | NAME-UI | UNIT | EFFECT-TIME | PRIVILEGE | PRECISION | TAG | CHECK |
    /// </remarks>
    public interface IPhoenixMetaData
    {
        /// <summary>
        /// 属性标记
        /// </summary>
        int? ID { get; }

        /// <summary>
        /// 属性模式
        /// </summary>
        PhoenixPropertyMode Mode { get; }
        /// <summary>
        /// 名称信息
        /// </summary>
        string Name { get; }
        /// <summary>
        /// 描述信息
        /// </summary>
        string Description { get; }
        /// <summary>
        /// 单位
        /// </summary>
        string Unit { get; }

        /// <summary>
        /// When a changed setting takes effect: right away, after a restart, or after a power
        /// restart.
        /// </summary>
        EffectTime EffectTime { get; }

        /// <summary>
        /// Privilege needed to change this setting, as text.
        /// </summary>
        string Privilege { get; }

        /// <summary>
        /// 属性值的精度值，范围(0~4)，默认为0
        /// </summary>
        int Precision { get; }

        /// <summary>
        /// 服务器模块标记
        /// </summary>
        string Tag { get; }

        /// <summary>
        /// Rule text that a value is checked against.
        /// </summary>
        string CheckStr { get; }
    }

    /// <summary>
    /// 设置参数生效方式
    /// </summary>
    public enum EffectTime
    {
        /// <summary>
        /// The explicit 0 makes Default the default value of this type.
        /// </summary>
        Default = 0,
        Restart,
        RestartPower
    }
}
