/*
 * Helpers for the loopback socket tests: a free port, and a polling wait for a condition that
 * another thread sets.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Communication.Tests
{
    internal static class Loopback
    {
        /// <summary>A port that is free on 127.0.0.1 now.</summary>
        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int p = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return p;
        }

        public static bool WaitFor(Func<bool> condition, int ms = 3000)
        {
            // The condition is checked every 20 ms, so the default 3000 ms allows 150 polls, and
            // the last call reports the outcome.
            for (int i = 0; i < ms / 20 && !condition(); i++)
                Thread.Sleep(20);
            return condition();
        }
    }
}
