/*
 * Describes one tool by its ID, display name and an offset array. The offset carries parameter
 * attributes that give its unit, format, check range and tags. Load and Save have only setters,
 * and both discard the value. ID and Owner can be set only inside the class.
 */
using LuaNet;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Infrastructure;

namespace Bravevia.Phoenix.MotionControl.Channel {
    /// <summary>
    /// 刀具对象。
    /// </summary>
    public class Tool : ModuleBase, ISerializableItem, ISerializableObject {
        /// <summary>
        /// 刀具的序号。
        /// </summary>
        public int ID { get; private set; }

        /// <summary>
        /// 刀具的名称。
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// 刀具的偏置。
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${PROP:ID}${LS:Param.NameToolOffset, 号刀具偏置}(${CAN})")]
        [Attr("Desc", "${PROP:ID}${LS:Param.DescToolOffset, 号刀具在轴上的刀具偏置}(${CAN})")]
        [Attr("Unit", "mm")]
        [Attr("Format", "%f3")]
        [Attr("Check", "{ LE = -99999, GE = 99999 }")]
        [Attr("Tag", "Operator,Manufacturer,TL")]
        public double[] Offset { get; set; }

        /// <summary>
        /// 加载刀具。
        /// </summary>
        public bool Load {
            // Assigning true or false has no effect, and nothing is loaded.
            set { }
        }

        /// <summary>
        /// 保存刀具。
        /// </summary>
        public bool Save {
            // Likewise ignores the assigned value, so nothing is saved.
            set { }
        }

        /// <summary>
        /// 刀具的拥有者。
        /// </summary>
        public ISerializableObject Owner { get; private set; }
    }
}
