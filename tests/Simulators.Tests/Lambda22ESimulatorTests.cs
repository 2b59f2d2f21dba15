/*
 * Runs the Lambda22E simulator through the shared output and in-map checks. It then sets the
 * Phoenix cycle, reads the cycle back in the base info, and initializes one bus servo. A servo-on
 * M2 command is sent, and the matching servo answer is picked out from the stream of status
 * packages.
 */
using System;
using Simulator;
using Xunit;

namespace Simulators.Tests
{
    public class Lambda22ESimulatorTests
    {
        /// <summary>The next servo answer (24 bytes) on the M2 up command, which also carries the servo status.</summary>
        internal static byte[] ReadServoAnswer(SimulatorProcess sim)
        {
            for (int i = 0; ; i++)
            {
                byte[] answer = sim.Read((byte)MII_U_D_CMD.M2CMD_UCMD);
                if (answer[1] == 24)
                    return answer;
                Assert.True(i < 500, "no servo answer among the status packages");
            }
        }

        [Fact]
        public void Lambda22E_sets_outputs_takes_the_phoenix_cycle_and_answers_its_servos()
        {
            int bus = SimulatorProcess.FreeBus();
            using (var sim = new SimulatorProcess("030_Simulator/bin/Debug/net48/Lambda22ESimulator.exe", bus + " 0", bus))
            {
                BoardSimulatorTests.SetOutputsAndReadInMap(sim, 33, 32, 8, 0x81, (byte)UCMD.UCMD_INMAP, 38);

                // A cycle is taken when it is a multiple of the current one (4000 µs), and shows in the base info.
                sim.SendAppInfo(CMD_APPINFO.Pnn_APP_PHX_CYCLE, 0x40, 0x1F);                // 8000 µs
                // Byte 4 of the answer is the status: 0 when the cycle is accepted here, and 2
                // when it is refused below.
                Assert.Equal(0, sim.Read((byte)DCMD.DCMD_APPINFO, (int)CMD_APPINFO.Pnn_APP_PHX_CYCLE)[4]);
                sim.SendAppInfo(CMD_APPINFO.Pnn_APP_PHX_CYCLE, 0x70, 0x17);                // 6000 µs: refused
                Assert.Equal(2, sim.Read((byte)DCMD.DCMD_APPINFO, (int)CMD_APPINFO.Pnn_APP_PHX_CYCLE)[4]);
                sim.Send((byte)DCMD.DCMD_SYSINFO, BitConverter.GetBytes((ushort)CMD_SYSINFO.Pnn_BASE_INFO));
                byte[] info = sim.Read((byte)UCMD.UCMD_SYSINFO, (int)CMD_SYSINFO.Pnn_BASE_INFO);
                // Offsets count from the 4-byte start of the package: the axis count is at 16 and
                // the control period at 22.
                Assert.Equal(32, info[4 + 16]);                                              // axes
                Assert.Equal(8000, BitConverter.ToInt16(info, 4 + 22));                      // control period

                sim.SendAppInfo(CMD_APPINFO.Pnn_APP_BUSSERVO_INIT, 0xA0, 0x0F, 0x81);       // one servo 0x81
                Assert.Equal(0, BitConverter.ToInt32(sim.Read((byte)DCMD.DCMD_APPINFO, (int)CMD_APPINFO.Pnn_APP_BUSSERVO_INIT), 4));
                // The M2 command is a 4-byte sequence number (9), two more bytes, and 15 command
                // bytes from offset 6. The answer echoes the sequence number at offset 2.
                byte[] m2 = new byte[4 + 2 + 15];
                BitConverter.GetBytes(9u).CopyTo(m2, 0);
                new M2DownCmd_SV_ON().CmdData.CopyTo(m2, 6);
                sim.Send((byte)MII_U_D_CMD.M2CMD, m2);
                byte[] answer = ReadServoAnswer(sim);
                Assert.Equal(9u, BitConverter.ToUInt32(answer, 2));
                // Bit 3 of answer byte 10 is the servo-on status.
                Assert.Equal(0x08, answer[10] & 0x08);                                       // servo on
            }
        }
    }
}
