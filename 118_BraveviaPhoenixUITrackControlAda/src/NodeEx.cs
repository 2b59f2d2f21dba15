/*
 * Pairs a track node with two bytes and three 32-bit values in one value type.
 */
using System;
using Node = Bravevia.Phoenix.MotionControl.Protocol.TrackNode;

namespace Bravevia.Phoenix.UI.TrackControlAdapter
{
    /// <summary>
    /// Pack 1 leaves no padding between fields, so their order and sizes fix the byte layout.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(
        System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct NodeEx
    {
        public Node node;
        public byte ftype;
        public byte offset;

        public UInt32 line;
        public UInt32 sub;

        public UInt32 filePos;

    }
}
