using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using Simulator;

namespace Simulators.Tests
{
    /// <summary>
    /// Starts a simulator exe under Mono and talks to its Up pipes as the host does: the host writes
    /// "&lt;name&gt;.Tx" and reads "&lt;name&gt;.Rx".
    /// </summary>
    sealed class SimulatorProcess : IDisposable
    {
        static readonly Random random = new Random();
        public Process Process { get; private set; }
        readonly string exe, startArgs;
        readonly string pipe;
        NamedPipeClientStream tx, rx;
        readonly List<byte> buffer = new List<byte>();
        readonly System.Text.StringBuilder errors = new System.Text.StringBuilder();
        int restarts;

        /// <summary>A free bus number, so that parallel or stale runs never share a pipe name.</summary>
        public static int FreeBus()
        {
            lock (random)
            {
                while (true)
                {
                    int bus = random.Next(100, 30000);
                    if (!File.Exists(Path.Combine(Path.GetTempPath(), "CoreFxPipe_Phoenix.Bus" + bus + ".Node0.Tx")))
                        return bus;
                }
            }
        }

        /// <param name="project">Path of the exe below the checkout, e.g. "063_Simulator/bin/Debug/net48/X.exe".</param>
        public SimulatorProcess(string project, string args, int bus, int node = 0)
        {
            string root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../.."));
            exe = Path.Combine(root, project);
            startArgs = args;
            Process = Start();
            pipe = "Phoenix.Bus" + bus + ".Node" + node;
            Reconnect();
        }

        /// <summary>(Re)opens the host side; the simulator rebuilds a dropped link within its 1 s check.</summary>
        public void Reconnect()
        {
            if (tx != null)
            {
                tx.Dispose();
                rx.Dispose();
                Thread.Sleep(2500);
            }
            buffer.Clear();
            tx = new NamedPipeClientStream(".", pipe + ".Tx", PipeDirection.Out);
            rx = new NamedPipeClientStream(".", pipe + ".Rx", PipeDirection.In);
            Connect(tx);
            Connect(rx);
        }

        Process Start()
        {
            var process = System.Diagnostics.Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + startArgs)
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                WorkingDirectory = Path.GetDirectoryName(exe),
            });
            process.ErrorDataReceived += (s, e) => { lock (errors) errors.AppendLine(e.Data); };
            process.BeginErrorReadLine();
            return process;
        }

        void Connect(NamedPipeClientStream stream)
        {
            var watch = Stopwatch.StartNew();
            while (true)
            {
                try { stream.Connect(500); return; }
                catch (Exception) when (watch.ElapsedMilliseconds < 30000 && !Process.HasExited) { Thread.Sleep(200); }
                // An Xvfb started without -noreset drops a display connection being made when its last client leaves.
                catch (Exception) when (restarts++ < 2 && errors.ToString().Contains("Could not open display")) { Process = Start(); }
                catch (Exception e) { lock (errors) throw new IOException("no pipe " + pipe + ": " + errors, e); }
            }
        }

        /// <summary>Sends cmd, length, payload and the CRC8 byte; a wrong CRC is sent when asked.</summary>
        public void Send(byte cmd, byte[] payload, bool badCrc = false)
        {
            byte[] package = new byte[payload.Length + 3];
            package[0] = cmd;
            package[1] = (byte)package.Length;
            payload.CopyTo(package, 2);
            package[package.Length - 1] = (byte)(CRC8.Caculate(package, (byte)(package.Length - 1)) ^ (badCrc ? 0x5A : 0));
            tx.Write(package, 0, package.Length);
            tx.Flush();
        }

        public void SendAppInfo(CMD_APPINFO code, params byte[] data)
        {
            byte[] payload = new byte[2 + data.Length];
            BitConverter.GetBytes((ushort)code).CopyTo(payload, 0);
            data.CopyTo(payload, 2);
            Send((byte)DCMD.DCMD_APPINFO, payload);
        }

        /// <summary>The next up package whose first byte is cmd (and whose bytes 2-3 are code, if given); its CRC is checked.</summary>
        public byte[] Read(byte cmd, int code = -1, int timeoutMs = 10000)
        {
            var watch = Stopwatch.StartNew();
            byte[] chunk = new byte[512];
            while (watch.ElapsedMilliseconds < timeoutMs)
            {
                while (buffer.Count >= 2 && buffer.Count >= buffer[1])
                {
                    byte[] package = buffer.GetRange(0, buffer[1]).ToArray();
                    buffer.RemoveRange(0, package.Length);
                    if (!CRC8.Verify(package, package[1]))
                        throw new InvalidDataException("CRC error in up package " + BitConverter.ToString(package));
                    if (package[0] == cmd && (code < 0 || BitConverter.ToUInt16(package, 2) == code))
                        return package;
                }
                var read = rx.ReadAsync(chunk, 0, chunk.Length);
                if (!read.Wait(timeoutMs) || read.Result == 0)
                    break;
                for (int i = 0; i < read.Result; i++)
                    buffer.Add(chunk[i]);
            }
            lock (errors) throw new TimeoutException("no up package " + cmd.ToString("X2") + (Process.WaitForExit(1000) ? ", simulator ended: " + errors : ""));
        }

        /// <summary>True when the simulator ended within the time (its stderr then read to the end).</summary>
        public bool Exited(int timeoutMs)
        {
            if (!Process.WaitForExit(timeoutMs))
                return false;
            Process.WaitForExit();
            return true;
        }

        /// <summary>What the simulator wrote to stderr (an unhandled exception, say).</summary>
        public string Errors { get { lock (errors) return errors.ToString(); } }

        public void Dispose()
        {
            tx.Dispose();
            rx.Dispose();
            if (!Process.HasExited)
                Process.Kill();
            Process.WaitForExit(5000);
            foreach (string end in new[] { ".Tx", ".Rx" })
                File.Delete(Path.Combine(Path.GetTempPath(), "CoreFxPipe_" + pipe + end));
        }
    }
}
