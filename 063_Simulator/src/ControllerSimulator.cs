/*
 * Simulates one controller node on a chain of pipe-connected nodes, with an up port toward the
 * upstream side and a down port toward the next node. A thread-pool timer drives the node. Each
 * tick retries writes that failed earlier, drains incoming packages from both ports, and turns
 * elapsed wall-clock time into calls of the derived class's OnControlPeriod. Packages read from
 * the up port are checked for length and CRC, then dispatched by command byte to handlers that
 * reply upward (base info, dynamic info, map strings, PLC status, read data, update
 * acknowledgements) or unwrap tunnel packages and send them down. Packages read from the down port
 * are wrapped in a tunnel header and sent up. OUTMAP and OUTMAP_INFO requests turn on control
 * periods, and a CONNECT_NEXT request reopens or closes the down port.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace Simulator
{
    public abstract partial class ControllerSimulator
    {
        /// <summary>
        /// Port toward the upstream side: the tick reads packages from it for ProcessDownPackage,
        /// and replies and wrapped tunnel packages are written to it.
        /// </summary>
        public PhoenixPort UpPort;
        /// <summary>
        /// Port toward the next node, named with node number plus one; Initialize does not open it,
        /// only OnReceive_SYSINFO_CONNECT_NEXT does.
        /// </summary>
        public PhoenixPort DownPort;

        /// <summary>
        /// Raw image sent byte for byte in BASE_INFO replies; its nControlPeroid paces
        /// OnControlPeriod and its szName is matched on update start.
        /// </summary>
        protected CONTROLLER_BASE_INFO_V2 m_baseInfo;

        /// <summary>
        /// Ticks since start, counted under the lock; drives the once-per-second check.
        /// </summary>
        protected int m_nTimerCount;
        protected Timer m_Timer;
        System.Diagnostics.Stopwatch TimerWatch;
        /// <summary>
        /// Milliseconds credited by SetSimuWatch but not yet consumed as whole control periods; the
        /// fraction carries over between ticks.
        /// </summary>
        double RemaindTime;
        /// <summary>
        /// Stopwatch readings in milliseconds at the previous and current tick; their difference is
        /// what SetSimuWatch adds to RemaindTime.
        /// </summary>
        double LastTime, CurrentTime;

        /// <summary>
        /// Set when an up write finds the pipe missing or disconnected, or when a received package
        /// or tunnel payload fails its CRC; nothing in this code clears it.
        /// </summary>
        public bool IsError { get; set; }

        /// <summary>
        /// Gate for OnControlPeriod; false until an OUTMAP or OUTMAP_INFO request arrives.
        /// </summary>
        bool m_bControlPeriodEnabled;

        /// <summary>
        /// FIFO of up packages whose write failed while the pipe was connected; DispatchUpPackage
        /// resends them in order before reading new input.
        /// </summary>
        List<byte[]> EnsureUpPackages = new List<byte[]>(); /* 上行关键包 */
        List<byte[]> EnsureDownPackages = new List<byte[]>(); /* 下行关键包 */

        /// <summary>
        /// Builds the port names from app settings and command-line values; neither port is opened
        /// here.
        /// </summary>
        public ControllerSimulator()
        {
            string BusPrefix = System.Configuration.ConfigurationManager.AppSettings["BusPrefix"];
            string BusName = System.Configuration.ConfigurationManager.AppSettings["BusName"];
            string sBusNo = System.Configuration.ConfigurationManager.AppSettings["BusNo"];
            string sNodeNo = System.Configuration.ConfigurationManager.AppSettings["NodeNo"];


            // A command-line value other than -1 wins over the BusNo setting; int.Parse throws if
            // the setting is not a number.
            int busno = Program.BusNo;
            if (busno == -1)
            {
                if (!string.IsNullOrWhiteSpace(sBusNo))
                {
                    busno = int.Parse(sBusNo);
                }
            }

            int ctrlno = Program.CtrlNo;
            if (ctrlno == -1)
            {
                if (!string.IsNullOrWhiteSpace(sNodeNo))
                {
                    ctrlno = int.Parse(sNodeNo);
                }
            }

            // With BusPrefix "P", bus 2 and node 5, the up port is "P.Bus2.Node5" and the down
            // port "P.Bus2.Node6".
            string upPostfix = string.Format("{0}.Bus{1}.Node{2}", BusPrefix, busno, ctrlno);
            string downPostfix = string.Format("{0}.Bus{1}.Node{2}", BusPrefix, busno, ctrlno + 1);
            // A non-blank BusName replaces both the prefix and the bus number, e.g. "N.Node5" and
            // "N.Node6".
            if (!string.IsNullOrWhiteSpace(BusName))
            {
                upPostfix = string.Format("{0}.Node{1}", BusName, ctrlno);
                downPostfix = string.Format("{0}.Node{1}", BusName, ctrlno + 1);
            }
            UpPort = new PhoenixPort(upPostfix, PhoenixPort.Direction.Up);
            DownPort = new PhoenixPort(downPostfix, PhoenixPort.Direction.Down);
        }

        /// <summary>
        /// Opens only the up port and starts the tick; returns false without starting the timer if
        /// the port fails to open.
        /// </summary>
        public bool Initialize()
        {
            if (!UpPort.Initialize())
                return false;

            // Due time 0 fires the first tick at once; later ticks follow every m_nTimerInterval
            // ms, so a derived class must set the interval before this call.
            m_Timer = new Timer(OnTimer, null, 0, m_nTimerInterval);

            return true;
        }

        /// <summary>
        /// Stops the tick and closes the up port; the down port is left as CONNECT_NEXT or the tick
        /// last set it.
        /// </summary>
        public void Uninitialize()
        {
            ManualResetEvent doneEvent = new ManualResetEvent(false);
            // Dispose with a wait handle signals once queued callbacks have finished, so no
            // OnTimer runs after WaitOne returns.
            m_Timer.Dispose(doneEvent);
            doneEvent.WaitOne();

            TimerWatch.Stop();

            UpPort.Uninitialize();
        }

        /// <summary>
        /// Sends a package up and keeps it for retry if the write fails, returning true only on an
        /// immediate successful write.
        /// </summary>
        public bool EnsureUpWrite(byte[] package)
        {
            // With no connected pipe the package is dropped rather than queued, and the node is
            // flagged as in error.
            if ((UpPort.m_WritePipe == null) || (!UpPort.m_WritePipe.IsConnected))
            {
                IsError = true;
                return false;
            }

            if (UpPort.Write(package))
            {
                return true;
            }

            // Queued for DispatchUpPackage to retry on the next tick.
            EnsureUpPackages.Add(package);
            return false;
        }

        /// <summary>
        /// Same as EnsureUpWrite for the down port, except that a missing or disconnected pipe
        /// drops the package without setting IsError.
        /// </summary>
        public bool EnsureDownWrite(byte[] package)
        {
            if ((DownPort.m_WritePipe == null) || (!DownPort.m_WritePipe.IsConnected))
            {
                return false;
            }

            if (DownPort.Write(package))
            {
                return true;
            }

            EnsureDownPackages.Add(package);
            return false;
        }

        /// <summary>
        /// Adds the milliseconds since the previous tick to RemaindTime, so period catch-up follows
        /// real time even when ticks arrive late.
        /// </summary>
        void SetSimuWatch()
        {
            if (TimerWatch == null)
            {
                // First tick: starts the clock and credits one whole interval (LastTime 0,
                // CurrentTime 15) so the first tick can already run periods.
                TimerWatch = System.Diagnostics.Stopwatch.StartNew();
                CurrentTime = m_nTimerInterval;
                LastTime = 0;
            }
            else
            {
                // Elapsed time counts from the first tick; after the first interval is credited,
                // the running sum of RemaindTime equals that elapsed time.
                CurrentTime = TimerWatch.Elapsed.TotalMilliseconds;
            }

            RemaindTime += CurrentTime - LastTime;
            LastTime = CurrentTime;
        }


        /******** 模拟周期 ************/
        protected string m_strInMap = "..\0";
        /// <summary>
        /// Out-map string sent in OUTMAP_INFO replies; its length also sets how many bytes a
        /// GETOUTMAP reply copies.
        /// </summary>
        protected string m_strOutMap = "..\0";
        /// <summary>
        /// Sync out-map string sent in SYNOUTMAP_INFO replies; like the other maps it is sent as
        /// ASCII, so non-ASCII characters become '?'.
        /// </summary>
        protected string m_strSynOutMap = "\0";

        /// <summary>
        /// Timer period in milliseconds; it also sets the once-per-second divisor in OnTimer.
        /// </summary>
        protected int m_nTimerInterval = 15;

        /// <summary>
        /// One tick: accounts elapsed time, moves packages both ways, runs due control periods, and
        /// once a second checks the ports.
        /// </summary>
        protected virtual void OnTimer(object param)
        {
            SetSimuWatch();

            // Callbacks can overlap on the thread pool when a tick overruns, so the lock
            // serializes the queues, handlers and period counting.
            lock (this)
            {
                m_nTimerCount++;

                /* 分派上行包 */
                DispatchUpPackage();

                /* 分派下行包 */
                DispatchDownPackage();

                // The cast truncates RemaindTime before the multiply, and the factor of 1000 means
                // nControlPeroid counts thousandths of a millisecond; it must be nonzero. E.g.
                // 31.7 ms with period 10000 gives 31*1000/10000 = 3.
                int nPeriods = (int)RemaindTime * 1000 / m_baseInfo.nControlPeroid;
                // Integer math: 3*10000/1000 = 30 is removed, leaving 1.7 ms for the next tick.
                RemaindTime -= nPeriods * m_baseInfo.nControlPeroid / 1000;

                // Periods are consumed even while disabled, so time before OUTMAP is discarded
                // rather than replayed later.
                for (int i = 0; i < nPeriods; i++)
                {
                    if (m_bControlPeriodEnabled)
                    {
                        OnControlPeriod();
                    }
                }

                /* 1秒响应一次 */
                if ((m_nTimerCount % (1000 / m_nTimerInterval)) == 0)
                {
                    // With a 15 ms interval the divisor is 1000/15 = 66, so this runs every 66
                    // ticks, about every 990 ms.
                    UpPort.OnMonitorEvery1Second();

                    // If the upstream link is gone, the down port is closed too, cutting off the
                    // rest of the chain.
                    if (!UpPort.IsConnected && DownPort.IsConnected)
                    {
                        DownPort.Uninitialize();
                    }
                }
            }
        }

        protected abstract void OnControlPeriod();

        /// <summary>
        /// Retries queued down packages, then handles everything waiting on the up port.
        /// </summary>
        protected virtual void DispatchDownPackage()
        {
            byte[] package = null;
            // Stops at the first failed write so queued packages keep their order; the failed one
            // stays at the head.
            while (EnsureDownPackages.Count > 0)
            {
                package = EnsureDownPackages.First();
                if (!DownPort.Write(package))
                {
                    break;
                }
                EnsureDownPackages.RemoveAt(0);
            }

            // Reads until the up port returns null, so one tick empties the incoming backlog.
            do
            {
                package = UpPort.Read();
                if (package != null)
                {
                    ProcessDownPackage(package);
                }
            } while (package != null);
        }
        /// <summary>
        /// Retries queued up packages, then wraps everything waiting on the down port for sending
        /// up.
        /// </summary>
        protected virtual unsafe void DispatchUpPackage()
        {
            byte[] package = null;

            /* 先发无法发出去的，但需要确保的 */
            while (EnsureUpPackages.Count > 0)
            {
                package = EnsureUpPackages.First();
                fixed (byte* p = package)
                {
                    ushort appinfo = *(ushort*)(p + 2);
                }

                if (!UpPort.Write(package))
                {
                    break;
                }

                EnsureUpPackages.RemoveAt(0);
            }

            // Packages from the next node are read until the down port returns null.
            do
            {
                package = DownPort.Read();
                if (package != null)
                {
                    ProcessUpPackage(package);
                }
            } while (package != null);
        }

        /// <summary>
        /// Byte 1 is the declared length; it must be at least 2 and fit in the array, e.g. a
        /// 10-byte array declaring 12 is rejected.
        /// </summary>
        private static bool HasValidLength(byte[] package)
        {
            return package != null && package.Length >= 2
                && package[1] >= 2 && package[1] <= package.Length;
        }

        /// <summary>
        /// Handles a package from upstream: length check, CRC over the declared length, then
        /// dispatch on byte 0; the return value is true when a handler took the package.
        /// </summary>
        protected virtual bool ProcessDownPackage(byte[] package)
        {
            if (!HasValidLength(package))
            {
                return false;
            }

            if (!CRC8.Verify(package, package[1]))
            {
                // Dropped with the controller marked in error; true keeps a derived class from
                // acting on it.
                IsError = true;
                return true;
            }

            // Command bytes with no case here fall to default and return false.
            DCMD cmd = (DCMD)package[0];
            switch (cmd)
            {
                case DCMD.DCMD_BASE_INFO:
                    return OnReceive_DCMD_BASE_INFO(package);

                case DCMD.DCMD_DYN_INFO:
                    return OnReceive_DCMD_DYN_INFO(package);

                case DCMD.DCMD_INMAP_INFO:
                    return OnReceive_DCMD_INMAP_INFO(package);

                case DCMD.DCMD_OUTMAP_INFO:
                    return OnReceive_DCMD_OUTMAP_INFO(package);

                case DCMD.DCMD_SYNOUTMAP_INFO:
                    return OnReceive_DCMD_SYNOUTMAP_INFO(package);

                case DCMD.DCMD_SYSINFO:
                    return OnReceive_DCMD_SYSINFO(package);

                case DCMD.DCMD_APPINFO:
                    return OnReceive_DCMD_APPINFO(package);

                case DCMD.DCMD_OUTMAP:
                    return OnReceive_DCMD_OUTMAP(package);

                case DCMD.DCMD_TUNNEL_NONRT:
                case DCMD.DCMD_TUNNEL_DISRT:
                case DCMD.DCMD_TUNNEL_UNDRT:
                    return OnReceive_DCMD_Tunnel(package);

                default:
                    PrintPackage(package);
                    break;
            }

            return false;
        }
        /// <summary>
        /// Wraps a package from the next node in a tunnel header whose type comes from the command
        /// range, then sends it up.
        /// </summary>
        protected virtual bool ProcessUpPackage(byte[] package)
        {
            if (!HasValidLength(package))
            {
                return false;
            }

            if (!CRC8.Verify(package, package[1]))
            {
                // Not passed on; the controller is marked in error.
                IsError = true;
                return false;
            }

            // A command in none of the three ranges is still forwarded, as an UNDRT tunnel.
            UCMD ucmd = UCMD.UCMD_TUNNEL_UNDRT;
            DCMD cmd = (DCMD)package[0];
            if ((cmd >= DCMD.DCMD_TUNNEL_START && cmd <= DCMD.DCMD_TUNNEL_END)
                || cmd == DCMD.DCMD_TUNNEL_NONRT)
            {
                ucmd = UCMD.UCMD_TUNNEL_NONRT;
            }
            else if ((cmd >= DCMD.DCMD_TUNNEL_DISRT_START && cmd <= DCMD.DCMD_TUNNEL_DISRT_END)
                || cmd == DCMD.DCMD_TUNNEL_DISRT)
            {
                ucmd = UCMD.UCMD_TUNNEL_DISRT;
            }
            else if ((cmd >= DCMD.DCMD_TUNNEL_UNDRT_START && cmd <= DCMD.DCMD_TUNNEL_UNDRT_END)
                || cmd == DCMD.DCMD_TUNNEL_UNDRT)
            {
                ucmd = UCMD.UCMD_TUNNEL_UNDRT;
            }

            // Two header bytes, the original declared bytes, and one trailing byte left zero; e.g.
            // declared 10 gives 13 bytes with the original at 2..11. A declared length above 252
            // makes len exceed 255, and (byte)len wraps.
            int len = package[1] + 3;
            byte[] upPackage = new byte[len];
            upPackage[0] = (byte)ucmd;
            upPackage[1] = (byte)len;
            Array.Copy(package, 0, upPackage, 2, package[1]);


            if (ucmd == UCMD.UCMD_TUNNEL_NONRT)
            {
                PrintPackage(upPackage);
            }

            // DISRT packages get one write attempt and are not queued; the others go through
            // EnsureUpWrite and are retried on failure.
            if (ucmd == UCMD.UCMD_TUNNEL_DISRT)
            {
                UpPort.Write(upPackage);
            }
            else
            {
                EnsureUpWrite(upPackage);
            }

            return true;
        }

        /// <summary>
        /// Replies with the raw m_baseInfo bytes. The reply header depends on whether the request
        /// came directly as BASE_INFO or as a SYSINFO sub-command routed here by
        /// OnReceive_DCMD_SYSINFO.
        /// </summary>
        protected virtual unsafe bool OnReceive_DCMD_BASE_INFO(byte[] package)
        {
            byte[] newPackage = null;
            // Direct form: command, length, struct bytes, one trailing zero, so the reply is the
            // struct size plus 3.
            if (package[0] == (byte)DCMD.DCMD_BASE_INFO)
            {
                newPackage = new byte[sizeof(CONTROLLER_BASE_INFO_V2) + 3];
                fixed (byte* p = newPackage)
                fixed (CONTROLLER_BASE_INFO_V2* m = &m_baseInfo)
                {
                    p[0] = (byte)DCMD.DCMD_BASE_INFO;
                    p[1] = (byte)newPackage.Length;
                    byte* pSrc = (byte*)m;
                    for (int i = 0; i < sizeof(CONTROLLER_BASE_INFO_V2); i++)
                    {
                        p[i + 2] = pSrc[i];
                    }
                }
            }
            else
            {
                // SYSINFO form adds the 2-byte sub-command after the length, so the struct starts
                // at offset 4 and the reply is the struct size plus 5.
                newPackage = new byte[sizeof(CONTROLLER_BASE_INFO_V2) + 3 + 2];
                fixed (byte* p = newPackage)
                fixed (CONTROLLER_BASE_INFO_V2* m = &m_baseInfo)
                {
                    p[0] = (byte)UCMD.UCMD_SYSINFO;
                    p[1] = (byte)newPackage.Length;
                    *(ushort*)(p + 2) = (ushort)CMD_SYSINFO.Pnn_BASE_INFO;
                    byte* pSrc = (byte*)m;
                    for (int i = 0; i < sizeof(CONTROLLER_BASE_INFO_V2); i++)
                    {
                        p[i + 4] = pSrc[i];
                    }
                }
            }
            PrintPackage(newPackage);
            EnsureUpWrite(newPackage);

            return true;
        }
        /// <summary>
        /// Same reply layout as OnReceive_DCMD_BASE_INFO, but the derived class writes the struct
        /// straight into the reply buffer through FillDynInfo.
        /// </summary>
        protected virtual unsafe bool OnReceive_DCMD_DYN_INFO(byte[] package)
        {
            int h;
            byte[] newPackage = null;
            if (package[0] == (byte)DCMD.DCMD_DYN_INFO)
            {
                newPackage = new byte[sizeof(CONTROLLER_DYN_INFO_V1) + 3];
                fixed (byte* p = newPackage)
                {
                    p[0] = (byte)DCMD.DCMD_DYN_INFO;
                    p[1] = (byte)newPackage.Length;
                }
                // h is the struct's offset in the reply: 2 for the direct form, 4 after the
                // SYSINFO sub-command.
                h = 2;
            }
            else
            {
                newPackage = new byte[sizeof(CONTROLLER_DYN_INFO_V1) + 3 + 2];
                fixed (byte* p = newPackage)
                {
                    p[0] = (byte)UCMD.UCMD_SYSINFO;
                    p[1] = (byte)newPackage.Length;
                    *(ushort*)(p + 2) = (ushort)CMD_SYSINFO.Pnn_DYN_INFO;
                }
                h = 4;
            }

            // The new array is zero-filled, so any field FillDynInfo leaves alone is sent as zero.
            fixed (byte* p = newPackage)
            {
                CONTROLLER_DYN_INFO_V1* q = (CONTROLLER_DYN_INFO_V1*)(p + h);

                FillDynInfo(q);
            }

            PrintPackage(newPackage);
            EnsureUpWrite(newPackage);

            return true;
        }

        protected abstract unsafe void FillDynInfo(CONTROLLER_DYN_INFO_V1* p);

        /// <summary>
        /// Replies with m_strInMap as ASCII; the '^' characters only reserve header bytes that are
        /// then overwritten.
        /// </summary>
        protected virtual unsafe bool OnReceive_DCMD_INMAP_INFO(byte[] package)
        {
            byte[] newPackage = null;
            if (package[0] == (byte)DCMD.DCMD_INMAP_INFO)
            {
                // Two placeholders become command and length; the trailing '^' stays as the last
                // byte, so an n-character map gives n+3 bytes.
                newPackage = Encoding.ASCII.GetBytes(("^^" + m_strInMap) + "^");
                newPackage[0] = (byte)DCMD.DCMD_INMAP_INFO;
                newPackage[1] = (byte)newPackage.Length;
            }
            else
            {
                // Four placeholders leave room for the 2-byte sub-command written below, giving
                // n+5 bytes.
                newPackage = Encoding.ASCII.GetBytes(("^^^^" + m_strInMap) + "^");
                newPackage[0] = (byte)UCMD.UCMD_SYSINFO;
                newPackage[1] = (byte)newPackage.Length;
                fixed (byte* p = newPackage)
                {
                    *(ushort*)(p + 2) = (ushort)CMD_SYSINFO.Pnn_INMAP_INFO;
                }
            }

            PrintPackage(newPackage);
            EnsureUpWrite(newPackage);

            return true;
        }
        /// <summary>
        /// Same reply scheme as the in-map handler, using m_strOutMap; sending it also turns on
        /// control periods.
        /// </summary>
        protected virtual unsafe bool OnReceive_DCMD_OUTMAP_INFO(byte[] package)
        {
            byte[] newPackage = null;
            if (package[0] == (byte)DCMD.DCMD_OUTMAP_INFO)
            {
                newPackage = Encoding.ASCII.GetBytes(("^^" + m_strOutMap + "^"));
                newPackage[0] = (byte)DCMD.DCMD_OUTMAP_INFO;
                newPackage[1] = (byte)newPackage.Length;
            }
            else
            {
                newPackage = Encoding.ASCII.GetBytes(("^^^^" + m_strOutMap + "^"));
                newPackage[0] = (byte)UCMD.UCMD_SYSINFO;
                newPackage[1] = (byte)newPackage.Length;
                fixed (byte* p = newPackage)
                {
                    *(ushort*)(p + 2) = (ushort)CMD_SYSINFO.Pnn_OUTMAP_INFO;
                }
            }

            PrintPackage(newPackage);
            EnsureUpWrite(newPackage);

            /* 能开始发布真正的周期数据了 */
            m_bControlPeriodEnabled = true;
            return true;
        }
        /// <summary>
        /// Same reply scheme for m_strSynOutMap; unlike the out-map handler it does not enable
        /// control periods.
        /// </summary>
        protected virtual unsafe bool OnReceive_DCMD_SYNOUTMAP_INFO(byte[] package)
        {
            byte[] newPackage = null;
            if (package[0] == (byte)DCMD.DCMD_SYNOUTMAP_INFO)
            {
                newPackage = Encoding.ASCII.GetBytes(("^^" + m_strSynOutMap + "^"));
                newPackage[0] = (byte)DCMD.DCMD_SYNOUTMAP_INFO;
                newPackage[1] = (byte)newPackage.Length;
            }
            else
            {
                newPackage = Encoding.ASCII.GetBytes(("^^^^" + m_strSynOutMap + "^"));
                newPackage[0] = (byte)UCMD.UCMD_SYSINFO;
                newPackage[1] = (byte)newPackage.Length;
                fixed (byte* p = newPackage)
                {
                    *(ushort*)(p + 2) = (ushort)CMD_SYSINFO.Pnn_SYNOUTMAP_INFO;
                }
            }

            PrintPackage(newPackage);
            EnsureUpWrite(newPackage);

            return true;
        }

        /// <summary>
        /// The last OUTMAP request, kept by reference; GETOUTMAP echoes its payload.
        /// </summary>
        byte[] lastOutMapPackage;
        /// <summary>
        /// Echoes the payload of the last OUTMAP request upward; before any OUTMAP arrives it sends
        /// nothing and returns true.
        /// </summary>
        protected virtual bool OnReceive_DCMD_GETOUTMAP(byte[] package)
        {
            if (lastOutMapPackage == null)
                return true;

            // Reply: UCMD_SYSINFO, length, sub-command bytes 8 and 0, then as many bytes as
            // m_strOutMap has characters, with no trailing byte.
            byte[] newPackage = new byte[m_strOutMap.Length + 4];
            newPackage[0] = (byte)UCMD.UCMD_SYSINFO;
            newPackage[1] = (byte)(m_strOutMap.Length + 4);
            newPackage[2] = 8;
            newPackage[3] = 0;
            for (int i = 0; i < m_strOutMap.Length; i++)
            {
                // Reads from offset 2 of the stored request, which must hold at least
                // m_strOutMap.Length + 2 bytes.
                newPackage[i + 4] = lastOutMapPackage[i + 2];
            }

            EnsureUpWrite(newPackage);

            return true;
        }

        /// <summary>
        /// Routes a SYSINFO request by its 2-byte sub-command; the shared handlers then see byte 0
        /// as SYSINFO and answer in their SYSINFO form.
        /// </summary>
        protected virtual unsafe bool OnReceive_DCMD_SYSINFO(byte[] package)
        {
            // Bytes 2-3 must exist both in the array and within the declared length.
            if (package.Length < 4 || package[1] < 4)
            {
                return false;
            }

            CMD_SYSINFO cmd;
            fixed (byte* p = package)
            {
                // The sub-command is read in the machine's native byte order.
                cmd = (CMD_SYSINFO)(*(ushort*)(p + 2));
            }

            // Sub-commands without a case leave the result false and get no reply.
            bool bResult = false;
            switch (cmd)
            {
                case CMD_SYSINFO.Pnn_BASE_INFO:
                    bResult = OnReceive_DCMD_BASE_INFO(package);
                    break;

                case CMD_SYSINFO.Pnn_DYN_INFO:
                    bResult = OnReceive_DCMD_DYN_INFO(package);
                    break;

                case CMD_SYSINFO.Pnn_INMAP_INFO:
                    bResult = OnReceive_DCMD_INMAP_INFO(package);
                    break;

                case CMD_SYSINFO.Pnn_OUTMAP_INFO:
                    bResult = OnReceive_DCMD_OUTMAP_INFO(package);
                    break;

                case CMD_SYSINFO.Pnn_GETOUTMAP:
                    bResult = OnReceive_DCMD_GETOUTMAP(package);
                    break;

                case CMD_SYSINFO.Pnn_SYNOUTMAP_INFO:
                    bResult = OnReceive_DCMD_SYNOUTMAP_INFO(package);
                    break;
                case CMD_SYSINFO.Pnn_CONNECT_NEXT:
                    bResult = OnReceive_SYSINFO_CONNECT_NEXT(package);
                    break;
                case CMD_SYSINFO.Pnn_READ_DATA:
                    bResult = OnReceive_SYSINFO_READ(package);
                    break;
                case CMD_SYSINFO.Pnn_UPDATE_START:
                case CMD_SYSINFO.Pnn_UPDATE_DATA:
                case CMD_SYSINFO.Pnn_UPDATE_END:
                    bResult = OnReceive_SYSINFO_UPDATE(package);
                    break;

                default:
                    break;
            }

            return bResult;
        }
        /// <summary>
        /// Answers PLC application requests with a 6-byte status reply; requests for any other
        /// application return true without a reply.
        /// </summary>
        protected virtual unsafe bool OnReceive_DCMD_APPINFO(byte[] package)
        {
            if (package.Length < 4 || package[1] < 4)
            {
                return false;
            }

            CMD_APPINFO cmd;
            fixed (byte* p = package)
            {
                cmd = (CMD_APPINFO)(*(ushort*)(p + 2));
            }

            // The target is byte 3 when that is nonzero, otherwise byte 2.
            if ((package[3] > 0 ? package[3] : package[2]) != (byte)CMD_APP.PLC)
            {/* 应用 */
                return true;
            }

            // Reply: command, length 6, the sub-command copied from offset 2, and a status in byte
            // 4 that the chosen handler fills in.
            int nLength = 6;
            byte[] pBuffer = new byte[nLength];
            pBuffer[0] = (byte)DCMD.DCMD_APPINFO;
            pBuffer[1] = (byte)nLength;
            fixed (byte* pBuf = pBuffer)
            {
                *(CMD_APPINFO*)(pBuf + 2) = cmd;
            }

            bool bResult = false;
            switch (cmd)
            {
                case CMD_APPINFO.Pnn_APP_PLC_CONFIG:
                    bResult = OnReceive_DCMD_PLC_CONFIG(package, pBuffer, cmd);
                    break;

                case CMD_APPINFO.Pnn_APP_PLC_DATA:
                    bResult = OnReceive_DCMD_PLC_DATA(package, pBuffer, cmd);
                    break;

                default:
                    bResult = OnReceive_DCMD_PLC_INVALID_PACKAGE(package, pBuffer, cmd);
                    break;
            }

            // The status reply goes up whatever the handler returned.
            EnsureUpWrite(pBuffer);
            return bResult;
        }
        /// <summary>
        /// Validates a PLC configuration request and writes the outcome into status byte 4; always
        /// returns true.
        /// </summary>
        protected virtual unsafe bool OnReceive_DCMD_PLC_CONFIG(byte[] Package_, byte[] pBuffer_, CMD_APPINFO Pnn_)
        {
            // The CRC over the first declared length minus 1 bytes is compared with the array's
            // last byte.
            if (CRC8.Caculate(Package_, (byte)(Package_[1] - 1)) != Package_.Last())
            {/* CRC是否通过 */
                pBuffer_[4] = (byte)CMD_BINDING.Binding_State_InvalidPckg;
            }
            else if ((Package_[1] == 6) && (Package_[4] == (byte)CMD_PLC_CONFIG.ScanPeroid_Default))
            {/* 采样周期 */
                pBuffer_[4] = (byte)CMD_BINDING.Binding_State_Succ;
            }
            else if ((Package_[1] == 11) && (Package_[4] == (byte)CMD_PLC_CONFIG.ScanPeroid_Fixed))
            {/* 采样周期加上 8 bytes */
                ushort scanTime;
                fixed (byte* p = Package_)
                {
                    scanTime = *(ushort*)(p + 8);
                }

                // E.g. 2000 or 0 passes, 1500 is rejected.
                if (scanTime % 1000 != 0)
                {/* ms需要是1s的倍数 */
                    pBuffer_[4] = (byte)CMD_BINDING.Binding_State_InvalidPckg;
                }
                else
                {
                    pBuffer_[4] = (byte)CMD_BINDING.Binding_State_Succ;
                }
            }
            else
            {
                pBuffer_[4] = (byte)CMD_BINDING.Binding_State_InvalidPckg;
            }

            return true;
        }
        /// <summary>
        /// Status is 3 when the request carries no data beyond its 7 fixed bytes; e.g. declared
        /// length 20 means 13 data bytes and success.
        /// </summary>
        protected virtual bool OnReceive_DCMD_PLC_DATA(byte[] Package_, byte[] pBuffer_, CMD_APPINFO Pnn_)
        {
            int nMaxBufferLength = 255;
            if ((Package_[1] - 7 == 0) || (Package_[1] - 7 > nMaxBufferLength))
            {
                pBuffer_[4] = 3;
            }
            else
            {
                pBuffer_[4] = (byte)CMD_BINDING.Binding_State_Succ;
            }

            return true;
        }
        /// <summary>
        /// Sub-commands without their own handler still get a success status.
        /// </summary>
        protected virtual bool OnReceive_DCMD_PLC_INVALID_PACKAGE(byte[] Package_, byte[] pBuffer_, CMD_APPINFO Pnn_)
        {
            pBuffer_[4] = (byte)CMD_BINDING.Binding_State_Succ;
            return true;
        }

        /// <summary>
        /// Unwraps a tunnel package from upstream and sends the inner package down, reversing the
        /// wrap done by ProcessUpPackage.
        /// </summary>
        protected virtual bool OnReceive_DCMD_Tunnel(byte[] package)
        {
            // Inner size is the declared length minus 3; e.g. declared 15 yields 12 bytes copied
            // from offset 2, and the inner package must be at least 2 bytes and fit in the array.
            int size = package[1] - 3;
            if (size < 2 || size + 2 > package.Length)
            {
                return false;
            }
            byte[] newPackage = new byte[size];
            Array.Copy(package, 2, newPackage, 0, size);
            if (!CRC8.Verify(newPackage, newPackage[1]))
            {
                // Not passed on; the controller is marked in error.
                IsError = true;
                return true;
            }

            // DISRT gets a single write attempt; the other tunnel types are queued for retry by
            // EnsureDownWrite.
            if (package[0] == (byte)DCMD.DCMD_TUNNEL_DISRT)
            {
                DownPort.Write(newPackage);
            }
            else
            {
                EnsureDownWrite(newPackage);
            }
            return true;
        }
        /// <summary>
        /// Enables control periods and stores the request for later GETOUTMAP echoes; no reply is
        /// sent.
        /// </summary>
        protected virtual bool OnReceive_DCMD_OUTMAP(byte[] package)
        {
            m_bControlPeriodEnabled = true;

            this.lastOutMapPackage = package;

            return true;
        }

        /// <summary>
        /// Byte 4 nonzero reopens the down port, zero only closes it; closing first makes a
        /// repeated connect request restart the port.
        /// </summary>
        protected virtual bool OnReceive_SYSINFO_CONNECT_NEXT(byte[] package)
        {
            bool isConnected = package[4] != 0;

            DownPort.Uninitialize();
            if (isConnected)
            {
                DownPort.Initialize();
            }

            return true;
        }

        #region 程序升级

        /// <summary>
        /// Runs an update session: START opens a log and a fresh data buffer, DATA logs and buffers
        /// chunks, END writes the buffer to a file. Each step gets a 6-byte reply with an error
        /// code.
        /// </summary>
        protected virtual unsafe bool OnReceive_SYSINFO_UPDATE(byte[] package)
        {
            int error = 0;
            CMD_SYSINFO cmd;
            fixed (byte* p = package)
            {
                cmd = (CMD_SYSINFO)(*(ushort*)(p + 2));
            }

            switch (cmd)
            {
                case CMD_SYSINFO.Pnn_UPDATE_START:

                    // Error 3: a session is already open.
                    if (m_UpdateFile != null)
                    {
                        error = 3;
                    }
                    else
                    {
                        // Error 2: the 12 bytes from offset 4 must match the first 12 bytes of
                        // m_baseInfo.szName.
                        fixed (sbyte* p = m_baseInfo.szName)
                        {
                            for (int i = 0; i < 12; i++)
                            {
                                if (p[i] != package[4 + i])
                                {
                                    error = 2;
                                    break;
                                }
                            }
                        }
                    }

                    if (error == 0) //如果没有错误，则创建文件，将命令记入文件
                    {
                        // Each session gets a new number, so logs and data files from earlier
                        // sessions are not overwritten within one run.
                        m_nCount++;
                        m_UpdateFile = new System.IO.StreamWriter("update" + m_nCount.ToString() + ".txt");
                        m_UpdateFile.WriteLine("@" + Package2Str(package));
                        CreateNewStream();
                    }

                    break;
                case CMD_SYSINFO.Pnn_UPDATE_DATA:
                    // Error 1: DATA or END arrived with no open session.
                    if (m_UpdateFile == null)
                    {
                        error = 1;
                    }
                    if (error == 0)
                    {
                        //写入文件
                        m_UpdateFile.WriteLine(":" + Package2Str(package));

                        WriteToStream(package);
                    }
                    break;

                case CMD_SYSINFO.Pnn_UPDATE_END:
                    if (m_UpdateFile == null)
                    {
                        error = 1;
                    }
                    if (error == 0)
                    {
                        //写入文件
                        m_UpdateFile.WriteLine("@" + Package2Str(package));
                        m_UpdateFile.Close();
                        m_UpdateFile = null;

                        WriteToFile();
                    }
                    break;
                default:
                    break;
            }

            //返回
            byte[] newPackage = new byte[6];
            // Reply: DCMD_SYSINFO, length 6, the request's sub-command bytes, the error code (0 on
            // success) and a zero byte.
            newPackage[0] = (byte)DCMD.DCMD_SYSINFO;
            newPackage[1] = (byte)newPackage.Length;
            newPackage[2] = package[2];
            newPackage[3] = package[3];
            newPackage[4] = (byte)error;
            EnsureUpWrite(newPackage);

            return true;
        }

        #endregion


        private void PrintPackage(byte[] package)
        {
        }

        /// <summary>
        /// Non-null exactly while an update session is open; START refuses a second session on this
        /// basis.
        /// </summary>
        System.IO.StreamWriter m_UpdateFile;
        /// <summary>
        /// Header line "Package:" and newline, then the declared-length bytes as uppercase hex,
        /// e.g. 12 03 AB gives "1203AB".
        /// </summary>
        public string Package2Str(byte[] package)
        {
            StringBuilder sb = new StringBuilder(package[1] * 2);
            sb.AppendLine("Package:");
            for (int i = 0; i < package[1]; i++)
            {
                sb.Append(package[i].ToString("X2"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Answers a read request with n generated bytes 1, 2, ..., n, where n is byte 8 of the
        /// request.
        /// </summary>
        protected virtual bool OnReceive_SYSINFO_READ(byte[] package)
        {
            // Reply is 8 + n + 1 bytes: command, length, request bytes 2..7 echoed, the data, and
            // a trailing zero; e.g. n = 3 gives 12 bytes with data 1, 2, 3.
            int n = package[8];
            byte[] result = new byte[8 + n + 1];
            result[0] = (byte)DCMD.DCMD_SYSINFO;
            result[1] = (byte)result.Length;
            for (int i = 0; i < 6; i++)
                result[2 + i] = package[2 + i];
            for (int i = 0; i < n; i++)
                result[8 + i] = (byte)(1 + i);

            EnsureUpWrite(result);

            return true;
        }

        /// <summary>
        /// Session number used in the names of the update log and data files and written to
        /// count.txt.
        /// </summary>
        int m_nCount = 0;

        /// <summary>
        /// Update data assembled so far in the current session; replaced on each DATA chunk.
        /// </summary>
        MemoryStream m_DataStream { get; set; }
        FileStream m_DataFile { get; set; }
        MemoryStream _DataStream;

        private void CreateNewStream()
        {
            m_DataStream = new MemoryStream();
        }

        /// <summary>
        /// Puts the new chunk in front of what is already buffered, so chunks A, B, C end up stored
        /// as C, B, A.
        /// </summary>
        private void WriteToStream(byte[] package)
        {
            //resort and copy
            _DataStream = new MemoryStream();
            // Skips the 8 header bytes and drops the trailing byte: declared length minus 9 data
            // bytes.
            _DataStream.Write(package, 8, package[1] - 9);
            // WriteTo copies the whole buffer regardless of stream position, so earlier chunks
            // follow the new one intact.
            m_DataStream.WriteTo(_DataStream);


            m_DataStream = new MemoryStream();
            _DataStream.WriteTo(m_DataStream);
        }

        /// <summary>
        /// Writes the assembled data, as raw bytes, to a numbered file in the working directory,
        /// then records the session number in count.txt; both files are overwritten if present.
        /// </summary>
        private void WriteToFile()
        {
            string fileName = string.Format("ReceivedData{0}.txt", m_nCount);
            m_DataFile = new FileStream(fileName, FileMode.Create);
            m_DataStream.WriteTo(m_DataFile);
            m_DataFile.Flush();
            m_DataFile.Close();

            System.IO.StreamWriter sw = new System.IO.StreamWriter("count.txt");
            sw.Write(m_nCount);
            sw.Flush();
            sw.Close();
        }
    }
}
