/*
 * Holds one cutter's compensation values in millimetres: diameter, diameter wear, scrap diameter,
 * length and length wear. As a SerializableItemBase, its properties carry attributes for display
 * and range checking, and Index identifies which entry it is. The constructor is internal, so only
 * code in the same assembly can create instances.
 */
using System.Runtime.CompilerServices;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.MotionControl.Channel
{
	public class CutterCompensation : SerializableItemBase
	{
		public int Index { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

		/// <summary>
		/// Index is set only here, because its setter is private.
		/// </summary>
		internal CutterCompensation(int index)
		{
			Index = index;
		}

		/// <summary>
		/// Every value has the same set of metadata: unit mm, a Manufacturer,TL tag, format %f3, a
		/// Check range, and a Name and Desc written as ${LS:key, fallback} localization references.
		/// ParamAttribute marks each one as a Control parameter.
		/// </summary>
		[AttrAttribute("Unit", "mm")]
		[AttrAttribute("Tag", "Manufacturer,TL")]
		[AttrAttribute("Format", "%f3")]
		[AttrAttribute("Name", "${LS:Param.NameToolDiameter, 刀具直径}")]
		[AttrAttribute("Check", "{LE = -99999, GE = 99999}")]
		[AttrAttribute("Desc", "${LS:Param.DescToolDiameter, 刀具的直径}")]
		[ParamAttribute("Control")]
		public double Diameter { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		[AttrAttribute("Format", "%f3")]
		[ParamAttribute("Control")]
		[AttrAttribute("Unit", "mm")]
		[AttrAttribute("Desc", "${LS:Param.DescToolDiameterWear, 刀具的直径磨损}")]
		[AttrAttribute("Name", "${LS:Param.NameToolDiameterWear, 直径磨损}")]
		[AttrAttribute("Tag", "Manufacturer,TL")]
		[AttrAttribute("Check", "{LE = -99999, GE = 99999}")]
		public double DiameterWear { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		/// <summary>
		/// The Check bounds here differ from the other four values: the first bound is 0, where the
		/// others use -99999.
		/// </summary>
		[AttrAttribute("Tag", "Manufacturer,TL")]
		[AttrAttribute("Check", "{LE = 0, GE = 99999}")]
		[ParamAttribute("Control")]
		[AttrAttribute("Format", "%f3")]
		[AttrAttribute("Unit", "mm")]
		[AttrAttribute("Name", "${LS:Param.NameScrapDiameter, 报废直径}")]
		[AttrAttribute("Desc", "${LS:Param.DescScrapDiameter, 刀具的报废直径}")]
		public double ScrapDiameter { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		[AttrAttribute("Desc", "${LS:Param.DescToolLength, 刀具的长度}")]
		[AttrAttribute("Tag", "Manufacturer,TL")]
		[AttrAttribute("Format", "%f3")]
		[AttrAttribute("Check", "{LE = -99999, GE = 99999}")]
		[AttrAttribute("Unit", "mm")]
		[ParamAttribute("Control")]
		[AttrAttribute("Name", "${LS:Param.NameToolLength, 刀具长度}")]
		public double Length { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		[AttrAttribute("Tag", "Manufacturer,TL")]
		[AttrAttribute("Check", "{LE = -99999, GE = 99999}")]
		[AttrAttribute("Format", "%f3")]
		[AttrAttribute("Name", "${LS:Param.NameToolLengthWear, 长度磨损}")]
		[ParamAttribute("Control")]
		[AttrAttribute("Unit", "mm")]
		[AttrAttribute("Desc", "${LS:Param.DescToolLengthWear, 刀具的长度磨损}")]
		public double LengthWear { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
	}
}
