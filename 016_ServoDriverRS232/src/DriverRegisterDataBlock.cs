/*
 * Sends a 20-byte registration payload under code 0x41 and expects a reply holding only the status
 * byte. The block is dynamic, so RegData is copied into the frame at each Update.
 */
using ServoDriverRS232;

namespace ServoDriverRS232
{
    [CommuicationCommand(Text = "驱动器注册")]
    public class DriverRegisterDataBlock : DataBlock
    {
        /// <summary>
        /// 20byte
        /// </summary>
        [CommuicationDirection(CommuicationDirection.Send)]
        public byte[] RegData { get; set; }

        public DriverRegisterDataBlock()
            : base(20, 1, 0, CommunicationCodes.DriverRegister, true)
        {
            this.RegData = new byte[20];
        }

        protected override void OnSendCommand(IBufferWrite bufferWrite)
        {
            for (int i = 0; i < RegData.Length; i++)
            {
                bufferWrite.WriteByte(RegData[i]);
            }
        }
    }
}
