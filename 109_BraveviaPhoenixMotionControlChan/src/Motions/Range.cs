/*
 * Serializable pair of Position values for a start and an end; the parameterless constructor
 * leaves both ends as default Positions with every field zero.
 */
using System;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    [Serializable]
    public class Range
    {
        private Position _FromPosition;
        private Position _ToPosition;

        public Position FromPosition { get => _FromPosition; set => _FromPosition = value; }
        public Position ToPosition { get => _ToPosition; set => _ToPosition = value; }

        public Range(Position fromPosition, Position toPosition)
        {
           this._FromPosition = fromPosition;
           this._ToPosition = toPosition;
        }

        public Range()
        {
        }
    }
}
