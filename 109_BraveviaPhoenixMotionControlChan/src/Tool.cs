using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.MotionControl.Channel
{
    /// <summary>
    /// 刀具描述类
    /// </summary>
    public class Tool : ModuleBase, ISerializableItem, ISerializableObject
    {
        /// <summary>
        /// Tool id of the owner's table, with a zero offset on each of 25 axes.
        /// </summary>
        internal Tool(int id, ISerializableObject owner) : base(id.ToString())
        {
            ID = id;
            Owner = owner;
            Offset = new double[25];
        }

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
        /// triggers that load or save the owner's table (which holds this tool).
        /// </summary>
        public bool Load { set { Owner.Load = value; } }

        public bool Save { set { Owner.Save = value; } }

        /// <summary>
        /// Owner has a private setter, so it stays null unless set from inside Tool.
        /// </summary>
        public ISerializableObject Owner { get; private set; }
    }
}
