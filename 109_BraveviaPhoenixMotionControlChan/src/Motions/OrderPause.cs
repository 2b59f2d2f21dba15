using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    /// <summary>
    /// 程序号暂停/顺序号暂停
    /// </summary>
    public class OrderPause : Framework.SerializableObjectBase
    {
        /// <summary>
        /// 程序号暂停
        /// </summary>
        [ParamAttribute(ParamConfigType.Control)]
        [Attr("Name", "${LS:Param.NameOrderPauseO, 程序号暂停}")]
        [Attr("Desc", "${LS:Param.DescOrderPauseO, 程序号暂停}")]
        [Attr("Tag", "Manufacturer")]
        [Attr("Check", "{LE = -1, GE = 99999}")]
        public int O { get; set; }

        /// <summary>
        /// 顺序号暂停
        /// </summary>
        [ParamAttribute(ParamConfigType.Control)]
        [Attr("Name", "${LS:Param.NameOrderPauseN, 顺序号暂停}")]
        [Attr("Desc", "${LS:Param.DescOrderPauseN, 顺序号暂停}")]
        [Attr("Tag", "Manufacturer")]
        [Attr("Check", "{LE = -1}")]
        public int N { get; set; }
    }
}
