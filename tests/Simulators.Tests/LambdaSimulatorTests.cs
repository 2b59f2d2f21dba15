/*
 * Starts each board simulator as its own process on a free bus, sends it downlink packages through
 * SimulatorProcess, and checks the packages it sends back. The checks cover the echoed output map,
 * the in-map length and status byte, axis feedback after a pulse command, app-info and servo
 * answers, and dropping a package with a bad CRC. Pulse128 builds the pulse payload and MoveAxis0
 * sends it and waits for the matching feedback. MoveAxis0 is internal for the other test classes,
 * which supply further helpers in turn. Each process is disposed at the end of its using block,
 * and Exited(1000) checks that it is still running.
 */
using System;
using Simulator;
using Xunit;

namespace Simulators.Tests
{
    public class LambdaSimulatorTests
    {
        /// <summary>
        /// The path is relative to the location the tests run from.
        /// </summary>
        const string Lambda21L = "063_Simulator/bin/Debug/net48/Lambda21LSimulator.exe";

        /// <summary>
        /// Layout: a 4-byte serial, 4 bytes per axis, then 3 bytes left zero. Only axis 0 gets a
        /// value. With 5 axes this is 4 + 20 + 3 = 27 bytes.
        /// </summary>
        static byte[] Pulse128(uint serial, int axes, int axis0Pulse128)
        {
            byte[] payload = new byte[4 + 4 * axes + 3];
            BitConverter.GetBytes(serial).CopyTo(payload, 0);
            BitConverter.GetBytes(axis0Pulse128).CopyTo(payload, 4);
            return payload;
        }

        [Fact]
        public void Lambda21L_sets_outputs_moves_axes_and_answers_app_info()
        {
            int bus = SimulatorProcess.FreeBus();
            using (var sim = new SimulatorProcess(Lambda21L, bus + " 0 LD21L-04", bus))
            {
                // An empty map request is answered by a package whose byte 1 gives 20: two marker
                // bytes, 17 map bytes and a CRC.
                sim.Send((byte)DCMD.DCMD_OUTMAP_INFO, new byte[0]);
                Assert.Equal(2 + 17 + 1, sim.Read((byte)DCMD.DCMD_OUTMAP_INFO)[1]);   // "^^", the map, CRC

                byte[] outmap = new byte[16];
                outmap[6] = 0x05;                                   // outputs Y00 and Y02
                sim.Send((byte)DCMD.DCMD_OUTMAP, outmap);
                // The output map is read back: byte 10 of the answer must hold the 0x05 just
                // written.
                sim.Send((byte)DCMD.DCMD_SYSINFO, new byte[] { (byte)CMD_SYSINFO.Pnn_GETOUTMAP, 0 });
                Assert.Equal(0x05, sim.Read((byte)UCMD.UCMD_SYSINFO, (int)CMD_SYSINFO.Pnn_GETOUTMAP)[10]);

                byte[] inmap = sim.Read((byte)UCMD.UCMD_INMAP);
                // The in-map is 26 bytes on this board; byte 2 is its status.
                Assert.Equal(26, inmap.Length);
                Assert.Equal(0x02, inmap[2]);                       // controller fine, no next node

                MoveAxis0(sim, 5);

                // After the single turn done by MoveAxis0, the turns field at offset 5 reads 1.
                sim.SendAppInfo(CMD_APPINFO.Pnn_ReadEncoder_Axis0);
                byte[] encoder = sim.Read((byte)DCMD.DCMD_UPKERNELINFO);
                Assert.Equal(1, BitConverter.ToInt16(encoder, 5));  // turns

                sim.SendAppInfo(CMD_APPINFO.Pnn_APP_PLC_CONFIG, (byte)CMD_PLC_CONFIG.ScanPeroid_Default);
                // Byte 4 of the answer holds the binding state.
                Assert.Equal((byte)CMD_BINDING.Binding_State_Succ, sim.Read((byte)DCMD.DCMD_APPINFO, (int)CMD_APPINFO.Pnn_APP_PLC_CONFIG)[4]);
                // Still running after one second means the process and its window did not quit.
                Assert.False(sim.Exited(1000), "the simulator's window did not start");
            }
        }

        /// <summary>A turn of axis 0 (10000 pulses) shows as 65536 encoder counts in the feedback of the package's serial number.</summary>
        internal static void MoveAxis0(SimulatorProcess sim, int axes)
        {
            // The position is read first so the check works from any saved start.
            int start = BitConverter.ToInt32(sim.Read((byte)UCMD.UCMD_FEEDBACK), 10);   // a saved position may be loaded
            // 10000 pulses scaled by 128, tagged with serial 7.
            sim.Send((byte)DCMD.DCMD_PULSE128, Pulse128(7, axes, 128 * 10000));
            byte[] feedback;
            // Older feedback keeps arriving, so packages are read until offset 6 carries serial 7.
            do feedback = sim.Read((byte)UCMD.UCMD_FEEDBACK);
            while (BitConverter.ToUInt32(feedback, 6) != 7);
            // One turn adds 65536 encoder counts at offset 10.
            Assert.Equal(start + 65536, BitConverter.ToInt32(feedback, 10));
        }

        [Fact]
        public void LambdaSimulator_LD5D_sets_outputs_and_moves_axes()
        {
            int bus = SimulatorProcess.FreeBus();
            using (var sim = new SimulatorProcess("064_Simulator/bin/Debug/net48/LambdaSimulator.exe", "LD5D " + bus + " 0", bus))
            {
                BoardSimulatorTests.SetOutputsAndReadInMap(sim, 17, 16, 13, 0x81, (byte)UCMD.UCMD_INMAP, 22);
                // This board has 5 axes, so the pulse payload carries 5 axis slots.
                MoveAxis0(sim, 5);
            }
        }

        [Theory]
        [InlineData("LD5E-08")]
        [InlineData("LD5S")]
        public void LambdaSimulator_ignores_a_latch_config_for_an_axis_it_lacks(string type)
        {
            int bus = SimulatorProcess.FreeBus();
            using (var sim = new SimulatorProcess("064_Simulator/bin/Debug/net48/LambdaSimulator.exe", type + " " + bus + " 0", bus))
            {
                sim.SendAppInfo(CMD_APPINFO.Pnn_Latch_Axis5, 0x01, 0x02);   // the board has axes 0 to 4
                // A normal request after the unsupported latch must still be answered, which shows
                // the simulator went on.
                sim.Send((byte)DCMD.DCMD_OUTMAP_INFO, new byte[0]);
                sim.Read((byte)DCMD.DCMD_OUTMAP_INFO);
                // If the process has exited, its error output becomes the failure message.
                Assert.False(sim.Exited(1000), sim.Errors);
            }
        }

        [Fact]
        public void Lambda21ASimulator_LD21A_sets_outputs_and_moves_axes()
        {
            int bus = SimulatorProcess.FreeBus();
            using (var sim = new SimulatorProcess("026_Simulator/bin/Debug/net48/Lambda21ASimulator.exe", "LD21A " + bus + " 0", bus))
            {
                BoardSimulatorTests.SetOutputsAndReadInMap(sim, 18, 17, 13, 0x81, (byte)UCMD.UCMD_INMAP, 23);
                MoveAxis0(sim, 5);
            }
        }

        [Fact]
        public void Lambda3SSimulator_sets_outputs_and_moves_axes()
        {
            int bus = SimulatorProcess.FreeBus();
            using (var sim = new SimulatorProcess("033_Simulator/bin/Debug/net48/Lambda3SSimulator.exe", "LD3S " + bus + " 0", bus))
            {
                BoardSimulatorTests.SetOutputsAndReadInMap(sim, 17, 16, 13, 0x21, (byte)UCMD.UCMD_INMAP, 22);
                // This board has 3 axes, so the payload is 4 + 12 + 3 bytes.
                MoveAxis0(sim, 3);
            }
        }

        [Fact]
        public void Lambda3ESimulator_sets_outputs_and_sends_its_in_map()
        {
            int bus = SimulatorProcess.FreeBus();
            using (var sim = new SimulatorProcess("020_Simulator/bin/Debug/net48/Lambda3ESimulator.exe", bus + " 0", bus))
                BoardSimulatorTests.SetOutputsAndReadInMap(sim, 30, 29, 10, 0x81, (byte)DCMD.UCMD_INMAP, 33);
        }

        [Fact]
        public void Lambda21ESimulator_answers_bus_servo_init_and_servo_commands()
        {
            int bus = SimulatorProcess.FreeBus();
            using (var sim = new SimulatorProcess("062_Simulator/bin/Debug/net48/Lambda21ESimulator.exe", bus + " 0", bus))
            {
                BoardSimulatorTests.SetOutputsAndReadInMap(sim, 30, 29, 11, 0x03, (byte)DCMD.UCMD_INMAP, 33);

                sim.SendAppInfo(CMD_APPINFO.Pnn_APP_BUSSERVO_INIT, 0xA0, 0x0F, 0x81);       // 4000 µs, one servo 0x81
                // The 4-byte result at offset 4 must be 0.
                Assert.Equal(0, BitConverter.ToInt32(sim.Read((byte)DCMD.DCMD_APPINFO, (int)CMD_APPINFO.Pnn_APP_BUSSERVO_INIT), 4));

                // 4 serial bytes, 2 bytes for axis and type, then 15 bytes of servo command.
                byte[] m2 = new byte[4 + 2 + 15];
                BitConverter.GetBytes(9u).CopyTo(m2, 0);                                     // serial, axis 0, type 0
                new M2DownCmd_SV_ON().CmdData.CopyTo(m2, 6);
                sim.Send((byte)MII_U_D_CMD.M2CMD, m2);
                // The answer echoes the serial at offset 2 and the command at offset 8.
                byte[] answer = Lambda22ESimulatorTests.ReadServoAnswer(sim);
                Assert.Equal(9u, BitConverter.ToUInt32(answer, 2));
                Assert.Equal(new M2DownCmd_SV_ON().Cmd, answer[8]);
                Assert.Equal(0x08, answer[10] & 0x08);                                       // servo on
            }
        }

        [Fact]
        public void A_package_with_a_wrong_crc_is_dropped_and_marks_the_controller_in_error()
        {
            int bus = SimulatorProcess.FreeBus();
            using (var sim = new SimulatorProcess(Lambda21L, bus + " 0 LD21L-04", bus))
            {
                // The package with the bad CRC gets no answer, so the read below takes the reply
                // to the second request.
                sim.Send((byte)DCMD.DCMD_OUTMAP_INFO, new byte[0], badCrc: true);
                sim.Send((byte)DCMD.DCMD_OUTMAP_INFO, new byte[0]);
                Assert.Equal(2 + 17 + 1, sim.Read((byte)DCMD.DCMD_OUTMAP_INFO)[1]);
                // Bit 0x02 set meant "controller fine" in the first test; here it is clear.
                Assert.Equal(0x00, sim.Read((byte)UCMD.UCMD_INMAP)[2] & 0x02);   // controller in error
                Assert.False(sim.Exited(1000));
            }
        }
    }
}
