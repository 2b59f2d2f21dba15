/*
 * Event data for reads of native code: one constructor carries a raw pointer in Code, another the
 * size and number of a block, and the derived class reads a TrackNode through that pointer.
 */
using System;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    public class CodeReadArgs : EventArgs
    {
        /// <summary>
        /// Code
        /// </summary>
        public nint Code;
        /// <summary>
        /// 构造函数
        /// </summary>
        public CodeReadArgs()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="code"></param>
        public CodeReadArgs(nint code)
        {
            Code = code;
        }

        /// <summary>
        /// 构造函数（指令块的大小和块号）
        /// </summary>
        public CodeReadArgs(int size, int blockNum)
        {
            Size = size;
            BlockNum = blockNum;
        }

        public int Size { get; }

        public int BlockNum { get; }
    }

    public class ReadTrackNodeRaisedEventArgs : CodeReadArgs
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="code"></param>
        public ReadTrackNodeRaisedEventArgs(nint code) : base(code)
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ReadTrackNodeRaisedEventArgs()
        {

        }

        public unsafe Protocol.TrackNode GetNcNode()
        {
            // A zero Code yields a default TrackNode; any other value is read as the address of a
            // TrackNode and its contents are copied out.
            return Code == 0 ? default(Protocol.TrackNode) : *(Protocol.TrackNode*)Code;
        }
    }
}
