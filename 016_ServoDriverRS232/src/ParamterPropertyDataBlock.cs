/*
 * Requests the property record of one parameter by category and number bytes and parses a 17-byte
 * reply. The reply holds the echoed category and number; value, minimum and maximum as 32-bit
 * little-endian integers; a 16-bit flag word; then the status byte.
 */
using System.Collections.Specialized;

namespace ServoDriverRS232
{
    [CommuicationCommand(Text = "参数属性的个别读出")]
    public class ParamterPropertyDataBlock : DataBlock
    {
        [CommuicationDirection(CommuicationDirection.SendAndReceiver)]
        public int Category { get; set; }

        [CommuicationDirection(CommuicationDirection.SendAndReceiver)]
        public int No { get; set; }

        [CommuicationDirection(CommuicationDirection.Receiver)]
        public int Value { get; private set; }

        [CommuicationDirection(CommuicationDirection.Receiver)]
        public int Max { get; private set; }

        [CommuicationDirection(CommuicationDirection.Receiver)]
        public int Min { get; private set; }

        [CommuicationDirection(CommuicationDirection.Receiver)]
        public BitVector32 Property { get; private set; }

        public ParamterPropertyDataBlock()
            : base(2, 17, 0, CommunicationCodes.ReadParamterProperty, true)
        {
        }

        protected override void OnSendCommand(IBufferWrite bufferWrite)
        {
            bufferWrite.WriteByte((byte)Category);
            bufferWrite.WriteByte((byte)No);
        }

        /// <summary>
        /// The reply order is Value, Min, Max. Payload is 1 + 1 + 4 + 4 + 4 + 2 = 16 bytes, and the
        /// 17th is the status byte.
        /// </summary>
        protected override bool OnReceiverCommand(IBufferRead bufferRead)
        {
            Category = bufferRead.ReadByte();
            No = bufferRead.ReadByte();
            Value = bufferRead.ReadInt32();
            Min = bufferRead.ReadInt32();
            Max = bufferRead.ReadInt32();
            Property = new BitVector32(bufferRead.ReadInt16());
            return true;
        }
    }
}
