/*
 * Reads one parameter value under code 0x07. It sends category and number as one byte each and
 * parses the 5-byte reply as a little-endian 32-bit value followed by the status byte. Value keeps
 * its previous content when an exchange fails before parsing.
 */
namespace ServoDriverRS232
{
    [CommuicationCommand(Text = "开始分别读取参数")]
    public class ReadParamterDataBlock : DataBlock
    {
        [CommuicationDirection(CommuicationDirection.Send)]
        public int Category { get; set; }

        [CommuicationDirection(CommuicationDirection.Send)]
        public int No { get; set; }

        [CommuicationDirection(CommuicationDirection.Receiver)]
        public int Value { get; private set; }

        public ReadParamterDataBlock()
            : base(2, 5, 0, CommunicationCodes.ReadParamter, true)
        {
        }

        protected override void OnSendCommand(IBufferWrite bufferWrite)
        {
            bufferWrite.WriteByte((byte)Category);
            bufferWrite.WriteByte((byte)No);
        }

        protected override bool OnReceiverCommand(IBufferRead bufferRead)
        {
            Value = bufferRead.ReadInt32();
            return true;
        }
    }
}
