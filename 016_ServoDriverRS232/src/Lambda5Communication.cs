// Stand-in for the USB link to the Lambda5 servo drive (a device with its USB driver, not here):
// no drive is attached, so the link never opens and every exchange fails.
namespace ServoDriverRS232
{
    public class Lambda5Communication
    {
        public Lambda5Communication(USBCommunicate owner)
        {
        }

        public bool Open(ControllerInfo[] info)
        {
            return CheckUSBInsert();
        }

        public void Close()
        {
        }

        public bool CheckUSBInsert()
        {
            return GetUSBDeviceNumber() > 0;
        }

        public int GetUSBDeviceNumber()
        {
            return 0;
        }

        public void SetTimeout(int readTimeout, int writeTimeout)
        {
        }

        public bool Send(DataBlockBufferWrite buffer)
        {
            return false;
        }

        public bool Receive(DataBlockBufferRead buffer)
        {
            return false;
        }

        public void FlushBuffer()
        {
        }
    }
}
