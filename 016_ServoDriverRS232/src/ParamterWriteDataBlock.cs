/*
 * Writes one parameter under code 0x17 with a 6-byte payload: category byte, number byte, then a
 * little-endian 32-bit value. For example, category 11, number 15, value 1000 gives 0B 0F E8 03 00
 * 00. The reply carries only the status byte.
 */
namespace ServoDriverRS232
{
    [CommuicationCommand(Text = "开始分别写入参数")]
    public class ParamterWriteDataBlock : DataBlock
    {
        [CommuicationDirection(CommuicationDirection.Send)]
        public int Category { get; set; }

        [CommuicationDirection(CommuicationDirection.Send)]
        public int No { get; set; }

        [CommuicationDirection(CommuicationDirection.Send)]
        public int Value { get; set; }

        public ParamterWriteDataBlock()
            : base(6, 1, 0, CommunicationCodes.WriteParamter, true)
        {
        }

        protected override void OnSendCommand(IBufferWrite bufferWrite)
        {
            bufferWrite.WriteByte((byte)Category);
            bufferWrite.WriteByte((byte)No);
            bufferWrite.WriteInt32(Value);
        }
    }
}
