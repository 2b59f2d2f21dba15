using System;
using System.Linq;
using Bravevia.MotionControl;
using Simulator;
using Xunit;

namespace Simulators.Tests
{
    /// <summary>The host's app packets (007) answered by a simulator, the answers handed back to the host's app.</summary>
    public class HostProtocolTests
    {
        /// <summary>Sends a host app packet ([length][code][data]) as DCMD_APPINFO; the answer in the host's form [length][code][status].</summary>
        static byte[] Exchange(SimulatorProcess sim, params byte[] packet)
        {
            sim.Send((byte)DCMD.DCMD_APPINFO, packet.Skip(1).ToArray());
            byte[] answer = sim.Read((byte)DCMD.DCMD_APPINFO, BitConverter.ToUInt16(packet, 1));
            return new byte[] { 4, answer[2], answer[3], answer[4] };
        }

        [Fact]
        public void A_PLC_upload_of_the_host_ends_without_error()
        {
            // 32-byte header + 16 code bytes; 0xBE31C5F1 is the CRC-32 (IEEE) of bytes 8..47.
            byte[] image = new byte[48];
            Buffer.BlockCopy(new uint[] { 1279545393u, 0xBE31C5F1u, 0x20, 16, 48, 0, 48, 0 }, 0, image, 0, 32);
            for (int i = 0; i < 16; i++)
                image[32 + i] = (byte)i;
            byte[] data = new byte[5 + 16];
            new byte[] { 21, 0x02, 0x31, 0, 0 }.CopyTo(data, 0);
            Array.Copy(image, 32, data, 5, 16);

            int bus = SimulatorProcess.FreeBus();
            using (var sim = new SimulatorProcess("063_Simulator/bin/Debug/net48/Lambda21LSimulator.exe", bus + " 0 LD21L-04", bus))
            {
                NativeDriver.Buses = new[] { new[] { "LD21L-04" } };
                var device = new Bravevia.MotionControl.Device("SimPlc");
                device.Open();
                LambdaPLC plc = (LambdaPLC)device.Adapter.Buses[0].Controllers[0].GetApp("LambdaPLC");
                plc.Set(image, 1000);

                // The packets LambdaPLC has just sent: stop, clear, the code, start (CRC-8, length, cycle).
                plc.Dispatch(Exchange(sim, 4, 0x01, 0x31, 0));
                plc.Dispatch(Exchange(sim, 5, 0x02, 0x31, 0xFF, 0xFF));      // no data: answered as a data error
                plc.Dispatch(Exchange(sim, data));
                plc.Dispatch(Exchange(sim, 9, 0x01, 0x31, 1, CRC8.Caculate(data.Skip(5).ToArray(), 16), 16, 0, 0xE8, 0x03));
                Assert.Equal(LAMBDA_PLC_ERROR.PLC_PKG_NOERROR, plc.ErrorCode);
            }
        }
    }
}
