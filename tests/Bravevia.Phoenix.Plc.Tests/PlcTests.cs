/*
 * Tests the PLC runtime end to end against one PLC built once per class by PlcFixture on the
 * singleton PLCExecuter. Scans are driven directly, with rung variables read and written through
 * reflection on the generated GlobalVars type. The PLCServer is exercised over loopback TCP:
 * OpenServer moves it to fresh ports, and Send frames an XML CMD element behind a ReplySocket
 * header and reads one framed answer. Hand-written PLCopen TC6 projects go to the converter
 * (Program.Build) and the compiler. All tests share PLCExecuter.Instance, so any test that starts
 * the PLC also stops it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Bravevia.Phoenix.Plc.Tc6ToCSharp;
using Xunit;

namespace Bravevia.Phoenix.Plc.Tests
{
    /// <summary>One PLC built by PLCExecuter from Data/Rung.plc (contact Start -> coil Lamp, and Start -> TON T1 (100 ms) -> coil Done).</summary>
    public class PlcFixture : IDisposable
    {
        /// <summary>
        /// A GUID in "N" format gives each fixture its own temporary root, so leftovers from
        /// another run cannot collide with it.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "plc-" + Guid.NewGuid().ToString("N"));

        public PlcFixture()
        {
            TestHost.Start(Root);
            var plc = Path.Combine(Root, "Rung.plc");
            // The source is taken from a Data folder under the test binaries' base directory, so
            // Rung.plc has to be copied to the build output.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Rung.plc"), plc);
            // Initialize receives the single copied project and an empty dictionary, and Build
            // must follow it; the first test asserts Built before reading PlcEntities.
            PLCExecuter.Instance.Initialize(new[] { plc }, new Dictionary<string, string>());
            PLCExecuter.Instance.Build();
        }

        public void Dispose()
        {
            // Disables the server that OpenServer may have enabled before the temporary root is
            // deleted. Only IOException is swallowed, so a file that is still held does not fail
            // teardown.
            PLCExecuter.Instance.PLCServer.EN = false;
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// xUnit creates one PlcFixture for all tests in this class and disposes it after the last one,
    /// so every test sees the same built PLC and server.
    /// </summary>
    public class PlcTests : IClassFixture<PlcFixture>
    {
        private readonly PlcFixture fixture;

        public PlcTests(PlcFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void OneScanSetsTheCoilFromTheContactAndTheTimerAfterItsTime()
        {
            Assert.True(PLCExecuter.Instance.Built);
            Assert.NotNull(PLCExecuter.Instance.IOMapping.Mapping);
            // Single() also checks that the fixture built exactly one PLC entity.
            var entity = PLCExecuter.Instance.PlcEntities.Single();
            // The generated assembly holds CSPLC_Rung.GlobalVars, with one static property per
            // global named "Global_" plus the variable name; get reads them as bool.
            var globals = entity.Plc.GetType().Assembly.GetType("CSPLC_Rung.GlobalVars");
            Func<string, bool> get = name => (bool)globals.GetProperty("Global_" + name).GetValue(null);

            globals.GetProperty("Global_Start").SetValue(null, true);
            // One scan with Start true sets Lamp at once. Done stays false because T1's 100 ms
            // preset has not yet elapsed.
            entity.ScanOnNormal(false);
            Assert.True(get("Lamp"));
            Assert.False(get("Done"));

            // 150 ms exceeds the 100 ms preset by 50 ms, so the next scan sees the timer as done.
            Thread.Sleep(150);
            entity.ScanOnNormal(false);
            Assert.True(get("Done"));

            // With Start false, one scan clears Lamp and also resets the TON, so Done drops with
            // it.
            globals.GetProperty("Global_Start").SetValue(null, false);
            entity.ScanOnNormal(false);
            Assert.False(get("Lamp"));
            Assert.False(get("Done"));
        }

        [Fact]
        public void ServerStartsAndStopsThePlcForALoggedInClient()
        {
            var server = OpenServer();
            using (var client = new TcpClient())
            {
                // OpenServer has just assigned ConnectPort, so each test connects to ports that no
                // earlier test used.
                client.Connect(IPAddress.Loopback, server.Setting.ConnectPort);
                var stream = client.GetStream();
                // Answers carry either a Success or a Fail attribute. ?.Value gives null when the
                // expected attribute is missing, so the assertion fails instead of throwing.
                Assert.Equal("Success", Send(stream, "Login", server.Setting.Password).Attribute("Success")?.Value);

                Assert.Equal("Success", Send(stream, "StartPLC").Attribute("Success")?.Value);
                // IsRunning is checked right after the StartPLC answer, so the server has updated
                // it by the time it replies.
                Assert.True(PLCExecuter.Instance.IsRunning);

                Assert.Equal("Success", Send(stream, "StopPLC").Attribute("Success")?.Value);
                Assert.False(PLCExecuter.Instance.IsRunning);
            }
        }

        [Fact]
        public void ServerRefusesCommandsBeforeLoginWrongPasswordsAndUnknownCodes()
        {
            var server = OpenServer();
            using (var client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, server.Setting.ConnectPort);
                var stream = client.GetStream();
                // Each refusal is matched by its exact Fail text: a command before login, the
                // right password with "x" appended, and the unknown code "Reboot".
                Assert.Equal("客户端未登录，请登录", Send(stream, "StartPLC").Attribute("Fail")?.Value);
                Assert.Equal("密码错误", Send(stream, "Login", server.Setting.Password + "x").Attribute("Fail")?.Value);
                Assert.Equal("未知PLC通讯命令", Send(stream, "Reboot").Attribute("Fail")?.Value);
                // None of the refused commands may have left the PLC running.
                Assert.False(PLCExecuter.Instance.IsRunning);
            }
        }

        /// <summary>
        /// Each row adds a rung the converter must reject: a contact on the undeclared variable
        /// Nowhere, two TON blocks sharing the instance name T1, and a coil whose variable is the
        /// literal true.
        /// </summary>
        [Theory]
        [InlineData("<contact localId='2'><position x='0' y='0'/><connectionPointIn><connection refLocalId='1'/></connectionPointIn><variable>Nowhere</variable></contact>")]
        [InlineData("<block localId='2' typeName='TON' instanceName='T1'><position x='0' y='0'/></block><block localId='3' typeName='TON' instanceName='T1'><position x='0' y='1'/></block>")]
        [InlineData("<contact localId='2'><position x='0' y='0'/><connectionPointIn><connection refLocalId='1'/></connectionPointIn><variable>A</variable></contact><coil localId='3'><position x='0' y='0'/><connectionPointIn><connection refLocalId='2'/></connectionPointIn><variable>true</variable></coil>")]
        public void ConverterRejectsARungItCannotTranslate(string items)
        {
            XNamespace ns = "http://www.plcopen.org/xml/tc6_0201";
            // The project holds program P with one LD network that starts at a left power rail
            // (localId 1) and is followed by the given items. It has a Normal scanInterval entry
            // and a single BOOL global named A.
            var xml = XElement.Parse(string.Format(
                "<project xmlns='{0}'><types><pous><pou name='P' pouType='program'><body WorksheetName='N'><LD><leftPowerRail localId='1'><position x='0' y='0'/></leftPowerRail>{1}</LD>" +
                "<addData><data name='scanInterval' handleUnknown='preserve'><scanInterval level='Normal'/></data></addData></body></pou></pous></types>" +
                "<instances><configurations><configuration name='C'><globalVars><variable name='A'><type><BOOL/></type></variable></globalVars></configuration></configurations></instances></project>",
                ns.NamespaceName, items));
            var file = Path.Combine(fixture.Root, "Bad.plc");
            xml.Save(file);

            var sb = new StringBuilder();
            // A failed build must also leave the StringBuilder empty.
            Assert.False(Program.Build(new KeyValuePair<string, project>(file, Program.GetProject(file)), sb));
            Assert.Equal(0, sb.Length);
        }

        [Theory]
        [InlineData("(A + B)")]
        [InlineData("(A + B) * 2")]
        public void ConverterTranslatesParenthesisedSumsWrittenWithSpaces(string expression)
        {
            // Contact Go feeds T1's IN, and PT comes from an inVariable whose expression has
            // spaces inside and around the parentheses. A and B are declared LREAL, and both
            // expressions must build.
            var file = WriteProject("Sum", "",
                "<contact localId='2'><position x='0' y='0'/><connectionPointIn><connection refLocalId='1'/></connectionPointIn><variable>Go</variable></contact>" +
                "<block localId='3' typeName='TON' instanceName='T1'><position x='0' y='0'/><inputVariables>" +
                "<variable formalParameter='IN'><connectionPointIn><connection refLocalId='2'/></connectionPointIn></variable>" +
                "<variable formalParameter='PT'><connectionPointIn><connection refLocalId='4'/></connectionPointIn></variable></inputVariables></block>" +
                "<inVariable localId='4'><position x='0' y='1'/><expression>" + expression + "</expression></inVariable>",
                "<variable name='Go'><type><BOOL/></type></variable><variable name='A'><type><LREAL/></type></variable><variable name='B'><type><LREAL/></type></variable>");

            Assert.True(Program.Build(new KeyValuePair<string, project>(file, Program.GetProject(file)), new StringBuilder()));
        }

        [Fact]
        public void ASumFeedingAnotherBlockIsReportedAtItsBlock()
        {
            // Block 3's OUTPUT feeds IN1 of block 5, and both are ADD blocks enabled by the
            // contact. The build must fail, and the error must name the first block, localId 3.
            var file = WriteProject("Chain", "",
                "<contact localId='2'><position x='0' y='0'/><connectionPointIn><connection refLocalId='1'/></connectionPointIn><variable>Go</variable></contact>" +
                "<block localId='3' typeName='ADD'><position x='0' y='0'/><inputVariables>" +
                "<variable formalParameter='EN'><connectionPointIn><connection refLocalId='2'/></connectionPointIn></variable>" +
                "<variable formalParameter='IN1'><connectionPointIn><connection refLocalId='4'/></connectionPointIn></variable></inputVariables></block>" +
                "<inVariable localId='4'><position x='0' y='1'/><expression>A</expression></inVariable>" +
                "<block localId='5' typeName='ADD'><position x='0' y='2'/><inputVariables>" +
                "<variable formalParameter='EN'><connectionPointIn><connection refLocalId='2'/></connectionPointIn></variable>" +
                "<variable formalParameter='IN1'><connectionPointIn><connection refLocalId='3' formalParameter='OUTPUT'/></connectionPointIn></variable></inputVariables></block>" +
                "<outVariable localId='6'><position x='0' y='3'/><connectionPointIn><connection refLocalId='5' formalParameter='OUTPUT'/></connectionPointIn><expression>A</expression></outVariable>",
                "<variable name='Go'><type><BOOL/></type></variable><variable name='A'><type><LREAL/></type></variable>");
            // CompileInfo is static and accumulates across builds, so it is cleared first; the
            // assertion then sees only this build's messages.
            Compiler.CompileInfo.Clear();

            Assert.False(Program.Build(new KeyValuePair<string, project>(file, Program.GetProject(file)), new StringBuilder()));
            Assert.Contains("LocalId:3", Compiler.CompileInfo.ToString());
        }

        [Fact]
        public void AFunctionBlockWithAnInOutVariableCompiles()
        {
            // The project has a function block Acc with an INT in-out variable Total, next to a
            // plain In-to-Out rung in program P.
            var file = WriteProject("Fb",
                "<pou name='Acc' pouType='functionBlock'><interface><inOutVars><variable name='Total'><type><INT/></type></variable></inOutVars></interface></pou>",
                "<contact localId='2'><position x='0' y='0'/><connectionPointIn><connection refLocalId='1'/></connectionPointIn><variable>In</variable></contact>" +
                "<coil localId='3'><position x='0' y='0'/><connectionPointIn><connection refLocalId='2'/></connectionPointIn><variable>Out</variable></coil>",
                "<variable name='In'><type><BOOL/></type></variable><variable name='Out'><type><BOOL/></type></variable>");
            var dll = Path.Combine(fixture.Root, "Fb.dll");

            // Compiles with the IO mapping of the PLC the fixture built. Success is judged only by
            // the DLL file appearing in the temporary root.
            Compiler.Compile(new List<string> { file }, dll, PLCExecuter.Instance.IOMapping.Mapping, false);

            Assert.True(File.Exists(dll));
        }

        [Fact]
        public void ThePlcTimerRunsAgainWhenThePlcIsStartedAfterAStop()
        {
            var server = OpenServer();
            using (var client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, server.Setting.ConnectPort);
                var stream = client.GetStream();
                Assert.Equal("Success", Send(stream, "Login", server.Setting.Password).Attribute("Success")?.Value);
                // Start, stop and start again must each be answered with Success.
                foreach (var code in new[] { "StartPLC", "StopPLC", "StartPLC" })
                    Assert.Equal("Success", Send(stream, code).Attribute("Success")?.Value);

                // The timer may be enabled only after the reply, so it is polled for up to 5000
                // ms. The final StopPLC leaves the PLC stopped for the other tests.
                Assert.True(SpinWait.SpinUntil(() => PLCExecuter.Instance.NormalTimer.IsEnabled, 5000));
                Assert.Equal("Success", Send(stream, "StopPLC").Attribute("Success")?.Value);
            }
        }

        [Fact]
        public void InvertingUnsignedValuesGivesTheirComplement()
        {
            // Bitwise complement at each width: 5 (00000101) becomes 250 (11111010), 0 becomes
            // 65535, 1 becomes 4294967294 and 0 becomes ulong.MaxValue.
            var inv8 = new B_INV_Byte { IN1 = 5 };
            var inv16 = new B_INV_UInt16 { IN1 = 0 };
            var inv32 = new B_INV_UInt32 { IN1 = 1 };
            var inv64 = new B_INV_UInt64 { IN1 = 0 };

            // EN is set only after IN1 has been assigned, and OUTPUT is read after that.
            inv8.EN = inv16.EN = inv32.EN = inv64.EN = true;

            Assert.Equal((byte)250, inv8.OUTPUT);
            Assert.Equal(ushort.MaxValue, inv16.OUTPUT);
            Assert.Equal(uint.MaxValue - 1, inv32.OUTPUT);
            Assert.Equal(ulong.MaxValue, inv64.OUTPUT);
        }

        [Fact]
        public void AccessorsReadByteEnumsAndStructsOfOtherAssemblies()
        {
            // Registers a Machine under G so that the accessor path Phoenix.G.PlcTestMachine
            // reaches it.
            Bravevia.Phoenix.Framework.G.AddObject("PlcTestMachine", new Machine());

            // Gear is a byte-backed enum. High has the value 1, and it must come back as an int.
            Assert.Equal(1, AccessorObjectFactory.GetAccessorObject<int>("Phoenix.G.PlcTestMachine.Gear").Value);
            // Reads a struct property through the accessor and checks its X field.
            Assert.Equal(1.5, AccessorObjectFactory.GetAccessorObject<Offset>("Phoenix.G.PlcTestMachine.Origin").Value.X);
        }

        /// <summary>
        /// These types are declared in the test assembly, so the accessors have to handle types
        /// from an assembly other than their own.
        /// </summary>
        public enum Gear : byte { Low, High }

        public struct Offset { public double X; }

        public class Machine
        {
            public Gear Gear { get; set; } = Gear.High;
            public Offset Origin { get; set; } = new Offset { X = 1.5 };
        }

        /// <summary>Saves a project with the given function blocks, one program network of the given items and the given globals.</summary>
        private string WriteProject(string name, string functionBlocks, string items, string globals)
        {
            // Uses the same template as the rejection test, with function-block POUs placed before
            // program P and the globals supplied by the caller. XElement.Save overwrites an
            // existing file of the same name.
            XNamespace ns = "http://www.plcopen.org/xml/tc6_0201";
            var xml = XElement.Parse(string.Format(
                "<project xmlns='{0}'><types><pous>{1}<pou name='P' pouType='program'><body WorksheetName='N'><LD><leftPowerRail localId='1'><position x='0' y='0'/></leftPowerRail>{2}</LD>" +
                "<addData><data name='scanInterval' handleUnknown='preserve'><scanInterval level='Normal'/></data></addData></body></pou></pous></types>" +
                "<instances><configurations><configuration name='C'><globalVars>{3}</globalVars></configuration></configurations></instances></project>",
                ns.NamespaceName, functionBlocks, items, globals));
            var file = Path.Combine(fixture.Root, name + ".plc");
            xml.Save(file);
            return file;
        }

        private static PLCServer OpenServer()
        {
            // The server is disabled before its ports change and enabled afterwards, so it listens
            // on the new ports.
            var server = PLCExecuter.Instance.PLCServer;
            server.EN = false;
            server.Setting.ConnectPort = FreePort();
            server.Setting.TransferPort = FreePort();
            server.EN = true;
            return server;
        }

        private static int FreePort()
        {
            // Binding to port 0 lets the operating system choose a free loopback port. The
            // listener is stopped at once so that the server can take that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Sends &lt;CMD CODE=".." PASSWORD=".."/&gt; as a command packet and reads the answer's CMD element.</summary>
        private static XElement Send(NetworkStream stream, string code, string password = null)
        {
            // Only Login passes a password. Every other command sends just the CODE attribute.
            var cmd = new XElement("CMD", new XAttribute("CODE", code));
            if (password != null)
                cmd.Add(new XAttribute("PASSWORD", password));
            // The body is UTF-16 (Encoding.Unicode), and the header carries its length in bytes
            // with the DataString classification.
            var body = Encoding.Unicode.GetBytes(cmd.ToString());
            var header = ReplySocket.HeaderToBytes(new Header(body.Length, (int)DataClassification.DataString));
            stream.Write(header, 0, header.Length);
            stream.Write(body, 0, body.Length);

            // Ten seconds is the longest the test waits for an answer. The answer header is read
            // with the request header's length, and its Length gives the size of the UTF-16 body.
            stream.ReadTimeout = 10000;
            var answerHeader = ReplySocket.BytesToHeader(Read(stream, header.Length));
            return XElement.Parse(Encoding.Unicode.GetString(Read(stream, answerHeader.Length)));
        }

        private static byte[] Read(NetworkStream stream, int length)
        {
            var buffer = new byte[length];
            // NetworkStream.Read may return fewer bytes than asked for, so it loops until length
            // bytes have arrived. A read of 0 means the peer closed the connection.
            for (int read = 0; read < length;)
            {
                int n = stream.Read(buffer, read, length - read);
                if (n == 0)
                    throw new IOException("connection closed");
                read += n;
            }
            return buffer;
        }
    }
}
