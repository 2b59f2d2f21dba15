/*
 * A Modbus TCP slave for tests. An accept thread hands each client to its own background thread,
 * which reads the 7-byte MBAP header, then the PDU, counts the request, and answers from four
 * 64-entry tables. The tables and Requests are public fields shared with the test thread. Only
 * Requests is updated atomically. Dispose stops the listener, which makes the accept loop end
 * through a caught exception, while a client thread ends when its connection closes.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Modbus.Tests
{
    /// <summary>A small Modbus TCP slave on 127.0.0.1 and a free port: functions 1-6, 15 and 16 over its own tables.</summary>
    public sealed class ModbusSlave : IDisposable
    {
        public readonly bool[] Coils = new bool[64];
        public readonly bool[] Inputs = new bool[64];
        public readonly ushort[] Holding = new ushort[64];
        public readonly ushort[] InputRegs = new ushort[64];
        public int Requests;
        /// <summary>
        /// Port 0 lets the OS pick a free port, which Port reads back after Start.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public ModbusSlave()
        {
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    // The loop only ends when AcceptTcpClient throws because Dispose stopped the
                    // listener.
                    while (true)
                    {
                        var client = listener.AcceptTcpClient();
                        new Thread(() => Serve(client)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                var s = client.GetStream();
                try
                {
                    while (true)
                    {
                        byte[] mbap = Read(s, 7);
                        // The MBAP length in bytes 4-5 counts the unit id plus the PDU, so one is
                        // subtracted. For example, a read of holding registers has length 6 and a
                        // 5-byte PDU.
                        byte[] pdu = Read(s, ((mbap[4] << 8) | mbap[5]) - 1);
                        Interlocked.Increment(ref Requests);
                        byte[] answer = Handle(pdu);
                        // Echoes the transaction id and unit id, sets protocol 0, and sets the
                        // length to the answer plus one byte for the unit id.
                        byte[] head = { mbap[0], mbap[1], 0, 0, (byte)((answer.Length + 1) >> 8), (byte)(answer.Length + 1), mbap[6] };
                        s.Write(head.Concat(answer).ToArray(), 0, answer.Length + 7);
                    }
                }
                catch (IOException) { }
            }
        }

        private byte[] Handle(byte[] p)
        {
            byte fc = p[0];
            // Address and quantity are big-endian. For functions 5 and 6, n is the value to write,
            // so count is forced to 1.
            int a = (p[1] << 8) | p[2], n = (p[3] << 8) | p[4];
            bool bits = fc == 1 || fc == 2 || fc == 5 || fc == 15;
            int count = fc == 5 || fc == 6 ? 1 : n;
            // An out-of-range request gets exception code 2. For example, function 3 at 63 with
            // n=4 gives 67 > 64. Bit functions check against the coil table, which has the same
            // length as Inputs.
            if (a + count > (bits ? Coils.Length : Holding.Length))
                return new byte[] { (byte)(fc | 0x80), 2 };
            switch (fc)
            {
                case 1:
                case 2:
                    var src = fc == 1 ? Coils : Inputs;
                    var packed = new byte[(n + 7) / 8];
                    // Bit i of the request goes into byte i/8 at position i%8, least significant
                    // first.
                    for (int i = 0; i < n; i++) if (src[a + i]) packed[i / 8] |= (byte)(1 << (i % 8));
                    return new[] { fc, (byte)packed.Length }.Concat(packed).ToArray();
                case 3:
                case 4:
                    var regs = fc == 3 ? Holding : InputRegs;
                    // Each register is sent high byte first, so the byte count is n*2.
                    return new[] { fc, (byte)(n * 2) }.Concat(regs.Skip(a).Take(n).SelectMany(r => new[] { (byte)(r >> 8), (byte)r })).ToArray();
                // Only 0xFF00 switches the coil on; the request is echoed as the reply.
                case 5: Coils[a] = n == 0xFF00; return p;
                case 6: Holding[a] = (ushort)n; return p;
                case 15:
                    // The packed values start at p[6], after the function code, address, quantity
                    // and byte count.
                    for (int i = 0; i < n; i++) Coils[a + i] = (p[6 + i / 8] & (1 << (i % 8))) != 0;
                    return p.Take(5).ToArray();
                case 16:
                    for (int i = 0; i < n; i++) Holding[a + i] = (ushort)((p[6 + i * 2] << 8) | p[7 + i * 2]);
                    return p.Take(5).ToArray();
            }
            // Any other function code gets exception code 1.
            return new byte[] { (byte)(fc | 0x80), 1 };
        }

        private static byte[] Read(Stream s, int count)
        {
            var b = new byte[count];
            for (int r = 0; r < count;)
            {
                int k = s.Read(b, r, count - r);
                // A zero-length read means the peer closed; the IOException ends Serve's loop.
                if (k <= 0) throw new IOException("closed");
                r += k;
            }
            return b;
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
