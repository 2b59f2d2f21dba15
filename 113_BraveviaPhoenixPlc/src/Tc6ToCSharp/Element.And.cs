/*
 * Represents a series connection of two ladder elements. It generates both operands first, then
 * one line that ANDs their results into b{ID]. For that line it records the ID of the leftmost
 * plain element under Current.
 */
using System.Collections.Generic;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp {
	public sealed class And : Element {
		/// <summary>
		/// Shared by every And in every ladder, so IDs start at 100000000 and keep growing for the
		/// life of the process.
		/// </summary>
		private static ulong NewID = 100000000;

		public And(Ladder ladder, Element current, Element previous)
			: base(ladder, NewID++, current.Y) {
			Previous = previous;
			Current = current;
			Wire(previous.PointIns, current.PointOuts);
		}

		public Element Previous {
			get;
			set;
		}

		public Element Current {
			get;
			set;
		}

		public override void GenerateCode(List<string> lines, List<ulong> lineId, List<string> debuginglines, List<ulong> debuginglineId, NetworkLevel level) {
			if (this.IsCodeGenerated)
				return;
			this.IsCodeGenerated = true;


			Previous.GenerateCode(lines, lineId, debuginglines, debuginglineId, level);
			Current.GenerateCode(lines, lineId, debuginglines, debuginglineId, level);
			lines.Add(string.Format("bool b{0} = b{1} && b{2};", this.ID, Previous.ID, Current.ID));
			debuginglines.Add(string.Format("bool b{0} = b{1} && b{2};", this.ID, Previous.ID, Current.ID));
			// Descends through an Or's first child and through the Current of an And or Forward
			// until a plain element is reached. For example, if Current is an Or whose first child
			// is contact 7, the recorded ID is 7.
			var cur = Current;
			while (cur is Or || cur is And || cur is Forward)
			{
				if (cur is Or)
					cur = (cur as Or).Children[0];
				else if (cur is And)
					cur = (cur as And).Current;
				else
					cur = (cur as Forward).Current;
			}
			lineId.Add(cur.ID);
			debuginglineId.Add(cur.ID);
			this.GenerateDebuggingCode(debuginglines, debuginglineId);
		}

		internal override void GenerateDebuggingCode(List<string> debuginglines, List<ulong> lineId) {
			if (this.IsDebuggingCodeGenerated) return;
			this.IsDebuggingCodeGenerated = true;
			Previous.GenerateDebuggingCode(debuginglines, lineId);
			Current.GenerateDebuggingCode(debuginglines, lineId);
		}
	}
}
