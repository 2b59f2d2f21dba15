/*
 * Uses the same frame as the plain parameter read but under code 0x57. Two request bytes carry
 * category and number; the 5-byte reply holds a little-endian 32-bit value and the status byte.
 * The block is dynamic, so new Category and No values are framed at the next Update.
 */
namespace ServoDriverRS232
{
    [CommuicationCommand(Text = "读取EEP参数")]
    public class ReadParamterEepDataBlock : DataBlock
    {
        [CommuicationDirection(CommuicationDirection.Send)]
        public int Category { get; set; }

        [CommuicationDirection(CommuicationDirection.Send)]
        public int No { get; set; }   

        [CommuicationDirection(CommuicationDirection.Receiver)]
        public int Value { get; private set; }

        public ReadParamterEepDataBlock()
            : base(2, 5, 0, CommunicationCodes.ReadParamterEep, true)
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
