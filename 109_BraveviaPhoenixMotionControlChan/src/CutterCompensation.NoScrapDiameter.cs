using System;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.MotionControl.Channel {
    /// <summary>
    /// 刀具半径补偿模块。
    /// </summary>
    public class CutterCompensation : SerializableItemBase {
        /// <summary>
        /// 刀具半径补偿的序号，序号从0开始。
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// 刀具的直径。
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.NameToolDiameter, 刀具直径}")]
        [Attr("Unit", "mm")]
        [Attr("Format", "%f3")]
        [Attr("Check", "{LE = -99999, GE = 99999}")]
        [Attr("Desc", "${LS:Param.DescToolDiameter, 刀具的直径}")]
        [Attr("Tag", "Manufacturer,TL")]
        public double Diameter { get; set; }

        /// <summary>
        /// 刀具的直径磨损。
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.NameToolDiameterWear, 直径磨损}")]
        [Attr("Unit", "mm")]
        [Attr("Format", "%f3")]
        [Attr("Check", "{LE = -99999, GE = 99999}")]
        [Attr("Desc", "${LS:Param.DescToolDiameterWear, 刀具的直径磨损}")]
        [Attr("Tag", "Manufacturer,TL")]
        public double DiameterWear { get; set; }

        /// <summary>
        /// 刀具的长度。
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.NameToolLength, 刀具长度}")]
        [Attr("Unit", "mm")]
        [Attr("Format", "%f3")]
        [Attr("Check", "{LE = -99999, GE = 99999}")]
        [Attr("Desc", "${LS:Param.DescToolLength, 刀具的长度}")]
        [Attr("Tag", "Manufacturer,TL")]
        public double Length { get; set; }

        /// <summary>
        /// 刀具的长度磨损。
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.NameToolLengthWear, 长度磨损}")]
        [Attr("Unit", "mm")]
        [Attr("Format", "%f3")]
        [Attr("Check", "{LE = -99999, GE = 99999}")]
        [Attr("Desc", "${LS:Param.DescToolLengthWear, 刀具的长度磨损}")]
        [Attr("Tag", "Manufacturer,TL")]
        public double LengthWear { get; set; }
    }
}
