/*
 * Exercises several built command-line tools and small libraries. The process tests copy a tool
 * into a fresh temporary folder and compile a tiny echo program as the sibling it launches. They
 * run the tool with redirected streams and compare the bracketed arguments the echo prints. The
 * other tests call types directly: a package-line parser, an axis-config XML round trip and a
 * stopwatch's elapsed-time text.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using AxisConfigLibrary;
using Xunit;

namespace Tools.Tests
{
    public class ToolsTests
    {
        /// <summary>
        /// The test assembly's own folder, where the built tools and DLLs are copied from.
        /// </summary>
        static string Bin => AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Gives each test its own folder so that copied tools, App.cfg and outputs never mix; the
        /// folder is not removed afterwards.
        /// </summary>
        static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "tools-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // A child program that prints each argument it gets between brackets.
        static void WriteEchoExe(string path)
        {
            // CodeDom compiles the source straight to an executable at path. The assert makes a
            // failed build fail here rather than show up later as an output mismatch.
            var options = new CompilerParameters { GenerateExecutable = true, OutputAssembly = path };
            var result = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options,
                "class P { static void Main(string[] a) { foreach (var s in a) System.Console.WriteLine(\"[\" + s + \"]\"); } }");
            Assert.False(result.Errors.HasErrors);
        }

        static string Run(string exe, string args, string workDir = null)
        {
            // Redirection requires UseShellExecute to be false. The working directory defaults to
            // the executable's folder so that a tool which looks for siblings or App.cfg relative
            // to it finds them.
            var info = new ProcessStartInfo(exe, args)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true,
                WorkingDirectory = workDir ?? Path.GetDirectoryName(exe)
            };
            using (var p = Process.Start(info))
            {
                // Closing stdin means a child that reads input sees end of stream instead of
                // blocking the test.
                p.StandardInput.Close();
                // Reading to the end before WaitForExit avoids a deadlock when the child fills the
                // output pipe.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // Carriage returns are dropped so the expected strings can use plain \n.
                return output.Replace("\r", "");
            }
        }

        [Fact]
        public void ConsoleLauncherRunsSiblingWithArgumentsRequoted()
        {
            string dir = NewDir();
            File.Copy(Path.Combine(Bin, "MelroRix.Console.exe"), Path.Combine(dir, "MelroRix.Console.exe"));
            WriteEchoExe(Path.Combine(dir, "MelroRix.exe"));

            // The launcher receives -z, a quoted phrase, an escaped quote and a path ending in
            // backslashes, and must rebuild a command line that the echo parses back to the same
            // four values.
            string output = Run(Path.Combine(dir, "MelroRix.Console.exe"), "-z \"two words\" \"a\\\"b\" \"c:\\\\dir\\\\\"");

            Assert.Equal("[-z]\n[two words]\n[a\"b]\n[c:\\dir\\]\n", output);
        }

        [Fact]
        public void NcTuneStartsDefaultOrAppCfgProgramWithTuneArguments()
        {
            string dir = NewDir();
            File.Copy(Path.Combine(Bin, "NcTune.exe"), Path.Combine(dir, "NcTune.exe"));
            string nctune = Path.Combine(dir, "NcTune.exe");

            // With no program beside it, NcTune prints nothing.
            Assert.Equal("", Run(nctune, ""));

            WriteEchoExe(Path.Combine(dir, "MelroRix.exe"));
            // The default program is started with -n and -prompt.
            Assert.Equal("[-n]\n[-prompt]\n", Run(nctune, ""));

            WriteEchoExe(Path.Combine(dir, "Wood.exe"));
            File.Delete(Path.Combine(dir, "MelroRix.exe"));
            // The default program is deleted, so only the program named in App.cfg can produce
            // this output.
            File.WriteAllText(Path.Combine(dir, "App.cfg"), "<App><Name>Wood</Name></App>");
            Assert.Equal("[-n]\n[-prompt]\n", Run(nctune, ""));
        }

        [Fact]
        public void PEVersionComparesEmbeddedListWithDllsOfCurrentFolder()
        {
            string dir = NewDir();
            File.Copy(Path.Combine(Bin, "SystemTime.dll"), Path.Combine(dir, "SystemTime.dll"));

            // PEVersion is run from the build folder, but its working directory is the new folder,
            // so it inspects only the one copied DLL.
            string output = Run(Path.Combine(Bin, "PEVersion.exe"), "", dir);

            Assert.Matches(@"SystemTime\s+1\.0\.0\.0\s+1\.0\.0\.0", output);
            // A listed library with no DLL in the folder shows a single version and then the line
            // end.
            Assert.Matches(@"\nAxisConfigLibrary\s+1\.0\.0\.0\s*\n", output);
        }

        [Fact]
        public void PEVersionKeepsDottedPackageNames()
        {
            var paket = new PEVersion.Paket("nuget Bravevia.Phoenix.Framework 1.2.0.0");

            // The dotted package name must stay whole rather than being split at its dots.
            Assert.Equal(Tuple.Create("Bravevia.Phoenix.Framework", "1.2.0.0"), Assert.Single(paket.versions));
        }

        [Fact]
        public void AxisConfigWritesAndReadsBackAxes()
        {
            string file = Path.Combine(NewDir(), "SimulatorAxeConfig.xml");
            var config = new AxisConfigXML("LD5S", file);
            var axes = new List<AxeConfig> { new AxeConfig(100, 10000, 2500, 1, 0, -1), new AxeConfig(-7, 5000, 5000, 0, 1, 1) };

            config.Write(ref axes);

            // Reading back under the same key must return true and an equal list. Reading under
            // another key from the same file must return false.
            Assert.True(new AxisConfigXML("LD5S", file).Read(out List<AxeConfig> read));
            Assert.Equal(axes, read);
            Assert.False(new AxisConfigXML("LD3S", file).Read(out _));
        }

        [Fact]
        public void StopwatchRunsWhileStartedAndFreezesWhenStopped()
        {
            var watch = new SystemTime.SystemTime();
            Assert.Equal("00:00:00", watch.ElpasedTime);

            watch.Start = true;
            System.Threading.Thread.Sleep(1100);
            // After 1.1 s of running, the hh:mm:ss text shows one second.
            Assert.Equal("00:00:01", watch.ElpasedTime);
            watch.Start = false;
            System.Threading.Thread.Sleep(1000);
            // Once stopped, the text stays frozen at one second.
            Assert.Equal("00:00:01", watch.ElpasedTime);
        }
    }
}
