/*
 * Element for the left power rail of a ladder network, the starting point of power. Its point-ins
 * are never filled, and the id-only constructor marks its PointOut and State as true.
 */
using System.Collections.Generic;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    public sealed class LeftPowerRail : Element
    {
        /// <summary>
        /// These two fields become true only in the id-only constructor; the other constructors
        /// leave them false.
        /// </summary>
        public bool PointOut; 
        public bool State;

        public LeftPowerRail(Ladder ladder, ulong id):base(ladder,id)
        {

        }

        public LeftPowerRail(Ladder ladder,bodyLDLeftPowerRail rail, NetworkLevel level):base(ladder,rail)
        {
            DebuggingName = string.Format("{0}_LeftPowerRail_{1}", OwnerLadder.OwnerBody.DebuggingName, ID);
        }

        /// <summary>
        /// Leaves PointIns empty, so power chains end here.
        /// </summary>
        public override void FillPointIn(List<Element> list)
        {
            //表示power来自leftpowerrail，不需要再处理彼此之间关系
        }

        public LeftPowerRail() { }

        public LeftPowerRail(ulong id) : base(id, "")
        {
            PointOut = true;
            State = true;
        }
    }
}
