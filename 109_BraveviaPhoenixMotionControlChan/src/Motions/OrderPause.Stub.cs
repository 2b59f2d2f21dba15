/*
 * Holds two manufacturer-tagged control parameters, O and N, each carrying a check attribute; both
 * getters return 0 and both setters discard the value.
 */
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    public class OrderPause : SerializableObjectBase
    {
        [ParamAttribute("Control")]
        [Attr("Name", "${LS:Param.NameOrderPauseO, 程序号暂停}")]
        [Attr("Desc", "${LS:Param.DescOrderPauseO, 程序号暂停}")]
        [Attr("Tag", "Manufacturer")]
        [Attr("Check", "{LE = -1, GE = 99999}")]
		public int O
		{
			get { return 0; }
			set { }
		}

        [ParamAttribute("Control")]
        [Attr("Name", "${LS:Param.NameOrderPauseN, 顺序号暂停}")]
        [Attr("Desc", "${LS:Param.DescOrderPauseN, 顺序号暂停}")]
        [Attr("Tag", "Manufacturer")]
        [Attr("Check", "{LE = -1, GE = 99999999}")]
		public int N
		{
			// Reads 0 even after a value is assigned.
			get { return 0; }
			set { }
		}
    }
}
