/*
 * Holds two manufacturer-level control parameters as plain integers: a program-number pause O and
 * a sequence-number pause N. The Param and Attr attributes attach their localized names,
 * descriptions and the Check range text used by parameter handling.
 */
using Bravevia.Phoenix.Framework;
using NLS = Bravevia.Phoenix.Localization.LocalizationService;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    public class OrderPause : SerializableObjectBase
    {
        [Param(ParamTags.Control)]
        [Attr(AttributeKeys.Name, "${LS:Param.NameOrderPauseO, 程序号暂停}")]
        [Attr(AttributeKeys.Check, "{LE = -1, GE = 99999}")]
        [Attr(AttributeKeys.Desc, "${LS:Param.DescOrderPauseO, 程序号暂停}")]
        [Attr(AttributeKeys.Tag, Tags.Manufacturer)]
        public int O
        {
            get;
            set;
        }

        [Param(ParamTags.Control)]
        [Attr(AttributeKeys.Name, "${LS:Param.NameOrderPauseN, 顺序号暂停}")]
        [Attr(AttributeKeys.Check, "{LE = -1}")]
        [Attr(AttributeKeys.Desc, "${LS:Param.DescOrderPauseN, 顺序号暂停}")]
        [Attr(AttributeKeys.Tag, Tags.Manufacturer)]
        public int N
        {
            get;
            set;
        }
    }
}
