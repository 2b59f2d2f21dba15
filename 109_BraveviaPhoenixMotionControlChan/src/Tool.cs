using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.MotionControl.Channel
{
    /// <summary>
    /// 刀具描述类
    /// </summary>
    public class Tool : ModuleBase, ISerializableItem, ISerializableObject
    {
        /// <summary>
        /// 刀具的ID，对应刀位的ID
        /// </summary>
        public int ID { get; private set; }

        /// <summary>
        /// 显示名称. 可选.
        /// </summary>
        public string DisplayName { get; set; }

        /// <attr name="Name">${PROP:ID}${LS:Param.NameToolOffset, 号刀具偏置}(${CAN})</attr>
        /// <attr name="Control">Param</attr>
        /// <attr name="Unit">mm</attr>
        /// <attr name="Check">{ LE = -99999, GE = 99999 }</attr>
        /// <attr name="Desc">${PROP:ID}${LS:Param.DescToolOffset, 号刀具在轴上的刀具偏置}(${CAN})</attr>
        /// <attr name="Tag">Operator,Manufacturer,TL</attr>
        /// <attr name="Format">%f3</attr>
        [Attr("Name", "${PROP:ID}${LS:Param.NameToolOffset, 号刀具偏置}(${CAN})")]
        [Param("Control")]
        [Attr("Format", "%f3")]
        [Attr("Unit", "mm")]
        [Attr("Check", "{ LE = -99999, GE = 99999 }")]
        [Attr("Desc", "${PROP:ID}${LS:Param.DescToolOffset, 号刀具在轴上的刀具偏置}(${CAN})")]
        [Attr("Tag", "Operator,Manufacturer,TL")]
        public double[] Offset { get; set; }

        /// <summary>
        /// Load, Save and Owner are the serialization surface; Load and Save are write-only
        /// triggers whose setters do nothing with the value.
        /// </summary>
        public bool Load { set { } }

        public bool Save { set { } }

        /// <summary>
        /// Owner has a private setter, so it stays null unless set from inside Tool.
        /// </summary>
        public ISerializableObject Owner { get; private set; }
    }
}
