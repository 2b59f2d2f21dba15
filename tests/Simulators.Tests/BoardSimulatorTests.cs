/*
 * Starts board and panel simulator programs on a free bus and node 0, and drives them with the
 * host's packets. SetOutputsAndReadInMap is the common sequence: it queries the out-map info, sets
 * one output byte and reads it back through GETOUTMAP, reads the periodic in-map, then sends a PLC
 * configuration and checks the answer. It is also used by other simulator tests. Each board passes
 * its own packet lengths and output byte position.
 */
using System;
using Simulator;
using Xunit;

namespace Simulators.Tests
{
    /// <summary>EX terminal boards and the panel: "&lt;Name&gt;Simulator.exe &lt;bus&gt; &lt;node&gt;".</summary>
    public class BoardSimulatorTests
    {
        /// <summary>
        /// Out-map query, a set-output package read back through GETOUTMAP, the periodic in-map and
        /// the answer to an APPINFO (PLC configuration) query.
        /// </summary>
        internal static void SetOutputsAndReadInMap(SimulatorProcess sim, int outInfoLength, int outmapLength, int outByte, byte outBits, byte inmapCmd, int inmapLength)
        {
            {
                // Byte 1 of every package is its total length, so the out-map info answer is
                // checked by that byte alone.
                sim.Send((byte)DCMD.DCMD_OUTMAP_INFO, new byte[0]);
                Assert.Equal(outInfoLength, sim.Read((byte)DCMD.DCMD_OUTMAP_INFO)[1]);   // "^^", the map, CRC

                // The payload leaves out the command, length and CRC bytes, so it is 3 shorter
                // than the package. The output byte sits 2 earlier in it. For EX45A, 21 gives 18
                // bytes, and byte 17 lands at payload[15] = 0x81.
                byte[] outmap = new byte[outmapLength - 3];
                outmap[outByte - 2] = outBits;
                sim.Send((byte)DCMD.DCMD_OUTMAP, outmap);
                sim.Send((byte)DCMD.DCMD_SYSINFO, new byte[] { (byte)CMD_SYSINFO.Pnn_GETOUTMAP, 0 });
                // The answer carries the 2-byte code at bytes 2-3, which moves the map two bytes
                // later. For EX45A, byte 17 is read at index 19.
                Assert.Equal(outBits, sim.Read((byte)UCMD.UCMD_SYSINFO, (int)CMD_SYSINFO.Pnn_GETOUTMAP)[outByte + 2]);   // no outputs: 0

                byte[] inmap = sim.Read(inmapCmd);
                Assert.Equal(inmapLength, inmap.Length);
                // Only the low two bits of byte 2 are checked.
                Assert.Equal(0x02, inmap[2] & 0x03);                // controller fine, no next node

                sim.SendAppInfo(CMD_APPINFO.Pnn_APP_PLC_CONFIG, (byte)CMD_PLC_CONFIG.ScanPeroid_Fixed, 0, 0, 0, 0x10, 0x27, 0);
                Assert.Equal((byte)CMD_BINDING.Binding_State_InvalidPckg, sim.Read((byte)DCMD.DCMD_APPINFO, (int)CMD_APPINFO.Pnn_APP_PLC_CONFIG)[4]);
                // A false result means the process was still running after 1 s.
                Assert.False(sim.Exited(1000), "the simulator's window did not start");
            }
        }

        /// <summary>
        /// The simulator arguments are "&lt;bus&gt; 0", followed by the board type when one is
        /// given.
        /// </summary>
        static void Board(string exe, int outInfoLength, int outmapLength, int outByte, byte outBits, byte inmapCmd, int inmapLength, string type = "")
        {
            int bus = SimulatorProcess.FreeBus();
            using (var sim = new SimulatorProcess(exe, bus + " 0 " + type, bus))
                SetOutputsAndReadInMap(sim, outInfoLength, outmapLength, outByte, outBits, inmapCmd, inmapLength);
        }

        [Fact]
        public void EX45A_sets_outputs_and_sends_its_in_map()
        {
            Board("039_Simulator/bin/Debug/net48/EX45Simulator.exe", 22, 21, 17, 0x81, (byte)ControllerCMD_EX45A.EX45A_UCMD_INMAP, 24);
        }

        [Fact]
        public void EX45A_opens_a_protected_output_while_the_host_is_away()
        {
            int bus = SimulatorProcess.FreeBus();
            using (var sim = new SimulatorProcess("039_Simulator/bin/Debug/net48/EX45Simulator.exe", bus + " 0", bus))
            {
                // Eighteen payload bytes make the 21-byte out map that EX45A expects.
                sim.Send((byte)DCMD.DCMD_OUTMAP, new byte[18]);                       // all outputs off
                // Two bytes for the command code, then two bytes for each of 21 ports. Port 20's
                // second byte is set to PORT_OPEN.
                byte[] protect = new byte[2 + 2 * 21];
                BitConverter.GetBytes((ushort)ControllerCMD_APPINFO.APPEX45A_CONFIGPORTPROTECT).CopyTo(protect, 0);
                protect[2 + 2 * 20 + 1] = (byte)ConfigPortAttribute.PORT_OPEN;       // host port 20 = Y00
                sim.Send((byte)DCMD.DCMD_APPINFO, protect);
                sim.Read((byte)ControllerCMD_EX45A.EX45A_UCMD_INMAP);

                // Drops both pipes and waits 2.5 s before reopening them.
                sim.Reconnect();                                                      // the host was away
                sim.Send((byte)DCMD.DCMD_SYSINFO, new byte[] { (byte)CMD_SYSINFO.Pnn_GETOUTMAP, 0 });
                // All outputs were switched off, but the protected Y00 bit (byte 17 of the map,
                // index 19 of the answer) must read 1 after the reconnect.
                Assert.Equal(0x01, sim.Read((byte)UCMD.UCMD_SYSINFO, (int)CMD_SYSINFO.Pnn_GETOUTMAP)[17 + 2]);
            }
        }

        [Fact]
        public void EX41A_sets_outputs_and_sends_its_in_map()
        {
            Board("014_Simulator/bin/Debug/net48/EX41Simulator.exe", 22, 21, 17, 0x81, (byte)ControllerCMD_EX45A.EX45A_UCMD_INMAP, 24);
        }

        [Fact]
        public void EX30_sets_outputs_and_sends_its_in_map()
        {
            Board("019_Simulator/bin/Debug/net48/EX30Simulator.exe", 16, 15, 13, 0x21, (byte)UCMD.UCMD_INMAP, 12);
        }

        [Fact]
        public void EX36_answers_and_sends_its_in_map()
        {
            Board("050_Simulator/bin/Debug/net48/EX36Simulator.exe", 6, 5, 2, 0, (byte)UCMD.UCMD_INMAP, 9);
        }

        [Fact]
        public void Panel_WH108_lights_leds_and_sends_its_keys()
        {
            Board("015_Simulator/bin/Debug/net48/PanelSimulator.exe", 10, 9, 2, 0x81, (byte)UCMD.UCMD_INMAP, 20, "WH108A");
        }

        [Fact]
        public void EX37_sets_outputs_and_moves_its_axis()
        {
            int bus = SimulatorProcess.FreeBus();
            using (var sim = new SimulatorProcess("032_Simulator/bin/Debug/net48/EX37Simulator.exe", bus + " 0", bus))
            {
                SetOutputsAndReadInMap(sim, 28, 27, 17, 0x81, (byte)ControllerCMD_EX45A.EX45A_UCMD_INMAP, 24);
                // The EX37 passes the same checks with a 27-byte out map, then moves axis 0.
                LambdaSimulatorTests.MoveAxis0(sim, 1);
            }
        }
    }
}
