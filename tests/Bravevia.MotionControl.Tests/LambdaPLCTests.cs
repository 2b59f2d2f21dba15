using System;
using Xunit;

namespace Bravevia.MotionControl.Tests
{
    /// <summary>The PLC upload of a Lambda controller checks the image header and its CRC-32 first.</summary>
    [Collection("board")]
    public class LambdaPLCTests
    {
        // 32-byte header + 16 code bytes; 0xBE31C5F1 is the CRC-32 (IEEE) of bytes 8..47.
        private static byte[] Image()
        {
            byte[] image = new byte[48];
            uint[] header = { 1279545393u, 0xBE31C5F1u, 0x20, 16, 48, 0, 48, 0 };
            Buffer.BlockCopy(header, 0, image, 0, 32);
            for (int i = 0; i < 16; i++)
            {
                image[32 + i] = (byte)i;
            }
            return image;
        }

        private static LambdaPLC Plc(string device)
        {
            Device d = DeviceTests.Create(device, "LD21L-04");
            d.Open();
            return (LambdaPLC)d.Adapter.Buses[0].Controllers[0].GetApp("LambdaPLC");
        }

        [Fact]
        public void UploadStartsOnlyForCheckedImage()
        {
            LambdaPLC plc = Plc("DevPlc");
            plc.Set(Image(), 1000);
            Assert.Equal(LAMBDA_PLC_ERROR.PLC_IS_WORKING, plc.ErrorCode);
            Assert.Throws<ApplicationException>(() => plc.Set(Image(), 1000));

            LambdaPLC other = Plc("DevPlcBad");
            byte[] bad = Image();
            bad[40] ^= 0xFF;
            ApplicationException e = Assert.Throws<ApplicationException>(() => other.Set(bad, 1000));
            Assert.StartsWith("文件校验失败", e.Message);
            Assert.Throws<ArgumentException>(() => other.Set(Image(), 750));
        }

        [Fact]
        public void StopAfterRunEndedEarlyLetsSetRunAgain()
        {
            LambdaPLC plc = Plc("DevPlcStop");
            plc.Set(Image(), 1000);                                 // stop, clear, 1 code packet, start
            plc.Dispatch(new byte[] { 4, 0x01, 0x31, 0 });
            plc.Dispatch(new byte[] { 4, 0x02, 0x31, 3 });          // clear: a data error is expected
            plc.Dispatch(new byte[] { 4, 0x02, 0x31, 1 });          // code packet refused: run ends early
            Assert.Equal(LAMBDA_PLC_ERROR.PLC_PKG_ERROR_INVALID_PACKAGE, plc.ErrorCode);

            plc.StopLambdaPLC();
            plc.Dispatch(new byte[] { 4, 0x01, 0x31, 0 });          // answer to the stop
            Assert.Equal(LAMBDA_PLC_ERROR.PLC_PKG_NOERROR, plc.ErrorCode);
            plc.Set(Image(), 1000);
            Assert.Equal(LAMBDA_PLC_ERROR.PLC_IS_WORKING, plc.ErrorCode);
        }
    }
}
