/*
 * Drives the controller firmware updater through its public members against the host's shared
 * Device. Images are files of a chosen length written under the host root; their names carry the
 * controller type and version. One test runs a whole update and checks events, error code,
 * progress and state. Another feeds CheckFirmwareFile files it must refuse. A third uses 300 bytes
 * where the passing run uses 3 * 256. The last sets the auto-update config twice before DoUpdate.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace ControllerApp.Tests
{
    /// <summary>Manual firmware update of an LD5S controller of the stand-in board, which acknowledges every image block.</summary>
    [Collection("host")]
    public class FirmwareUpdateTests
    {
        /// <summary>
        /// Calls Initialization with the shared device on every use, then returns the entry at
        /// index 0.
        /// </summary>
        static InnerFirmwareUpdate Updater()
        {
            ManualFirmwareUpdate.Instance.Initialization(TestHost.Device);
            return ManualFirmwareUpdate.Instance[0];
        }

        /// <summary>
        /// Each byte holds its index cast to byte, so a 300-byte image runs 0 to 255 and then 0 to
        /// 43.
        /// </summary>
        static string Image(string name, int length)
        {
            string dir = Path.Combine(TestHost.Root, "firmware");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            byte[] data = new byte[length];
            for (int i = 0; i < length; i++)
                data[i] = (byte)i;
            File.WriteAllBytes(path, data);
            return path;
        }

        [Fact]
        public void AFirmwareFileIsSentBlockByBlockWithProgressAndResult()
        {
            InnerFirmwareUpdate updater = Updater();
            bool started = false;
            bool? result = null;
            updater.Starting += (s, e) => started = true;
            updater.Finished += (s, ok) => result = ok;
            // 3 * 256 = 768 bytes, against the 300 that the third test sees fail with FileInvalid.
            updater.HexexPath = Image("LD5S-FPGA-R1.2.3.hexex", 3 * 256);

            // Bounded: SynDoUpdate itself waits for the controller without a time limit.
            Assert.True(Task.Run(() => updater.SynDoUpdate()).Wait(10000));

            Assert.True(started);
            Assert.True(result);
            Assert.Equal(SendFrameError.NoError, updater.ErrorCode);
            // After a successful run, the progress value Sechdule reads 100 and the state is back
            // to IDLE.
            Assert.Equal(100, updater.Sechdule);
            Assert.Equal(StepState.IDLE, updater.State);
        }

        [Fact]
        public void FilesOfAnotherTypeNameOrVersionAreRefusedBeforeSending()
        {
            InnerFirmwareUpdate updater = Updater();
            // Each refusal sets its own ErrorCode: WH301 in the name, a name without FPGA and
            // .hexex, major version 8, and a path with no file.
            Assert.False(updater.CheckFirmwareFile(Image("WH301-FPGA-R1.2.3.hexex", 256)));
            Assert.Equal(SendFrameError.ControllerTypeNotMatch, updater.ErrorCode);
            Assert.False(updater.CheckFirmwareFile(Image("LD5S-R1.2.3.bin", 256)));
            Assert.Equal(SendFrameError.FirmwareFileNameInvalid, updater.ErrorCode);
            Assert.False(updater.CheckFirmwareFile(Image("LD5S-FPGA-R8.0.1.hexex", 256)));
            Assert.Equal(SendFrameError.MajorVersionIncompatible, updater.ErrorCode);
            Assert.False(updater.CheckFirmwareFile(Path.Combine(TestHost.Root, "missing.hexex")));
            Assert.Equal(SendFrameError.Invalid, updater.ErrorCode);
        }

        [Fact]
        public void AnImageThatIsNotWholeBlocksFailsWithFileInvalid()
        {
            InnerFirmwareUpdate updater = Updater();
            bool? result = null;
            updater.Finished += (s, ok) => result = ok;
            updater.HexexPath = Image("LD5S-FPGA-R1.2.4.hexex", 300);

            updater.SynDoUpdate();

            Assert.False(result);
            Assert.Equal(SendFrameError.FileInvalid, updater.ErrorCode);
        }

        [Fact]
        public void TheSameAutoUpdateConfigSetTwiceStillLetsTheUpdateRun()
        {
            FirmwareUpdate update = FirmwareUpdate.Instance;
            update.Initialization(TestHost.Device);
            string cfg = Path.Combine(Directory.CreateDirectory(Path.Combine(TestHost.Root, "firmware")).FullName, "FirmwareUpdate.xml");
            File.WriteAllText(cfg, "<Entries><Entry Ctrl=\"WH301\" MainVer=\"1\" TargetVer=\"1.2.3\" Bin=\"WH301-FPGA-R1.2.3.hexex\"/></Entries>");
            // Assigning the same path twice is the case under test; the update must still report
            // true afterwards.
            update.FirmwareCFGEx = cfg;
            update.FirmwareCFGEx = cfg;

            bool? result = null;
            EventHandler<bool> finished = (s, ok) => result = ok;
            update.Finished += finished;
            update.DoUpdate();
            // FirmwareUpdate.Instance is shared, so the handler is removed to keep later runs from
            // writing into this result.
            update.Finished -= finished;
            Assert.True(result);
        }
    }
}
