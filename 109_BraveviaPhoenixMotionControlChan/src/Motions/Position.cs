/*
 * Mutable serializable value type holding three unsigned 32-bit numbers, each property reading or
 * writing its own backing field with no checks.
 */
using System;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    [Serializable]
    public struct Position
    {
        private UInt32 _Index;
        private UInt32 _Sub;
        private UInt32 _Offset;

        public uint Index { get => _Index; set => _Index = value; }
        public uint Sub { get => _Sub; set => _Sub = value; }
        public uint Offset { get => _Offset; set => _Offset = value; }

        /// <summary>
        /// As a struct, a default Position with all three values zero also exists without this
        /// constructor.
        /// </summary>
        public Position(UInt32 index, UInt32 sub, UInt32 offset)
        {
            this._Index = index;
            this._Sub = sub;
            this._Offset = offset;
        }
    }
}
