// Stand-in for the motion-control kernel driver and its board (a device, not rebuilt here).
// It keeps the blocks the driver would share in process memory: the adapter, the buses listed in
// Buses, one controller block per model (ports read back what was written; its analog inputs, e.g. the LD5S's
// handwheel, are set through SetAnalogIn, as a test or the probe turns the handwheel), the PLC switch area
// and the user space. App packets are taken; only firmware image blocks are answered (acknowledged);
// requests it does not know leave their block as it was sent. The MCC sets an axis's position
// (SetPosition/SetRawPosition: command, feedback and machine position alike) and takes IsActivated,
// IsSpindle and a spindle's DefaultRev and MaxRev from the setting text Mcc={Axis={[i]={IsActivated=...}}}; its cycle is 1 ms.
// Its EnterEstop of a group (channel) aborts the run on that channel's NC issuer and ends its jog, step and handwheel
// runs; until its LeaveEstop of the group a run of these started ends at once the same way (nothing moves the group's
// axes). LeaveEstop starts nothing again; a start after it moves.
// A background thread runs the board's cycle: each cycle the jog, step and handwheel issuers move their axes
// (NativeDriver.Issuers.cs), every controller's monitor up-FIFO gets a row
// of slot 0 (the feedback of its axes) and one of slot 1 (their command position), in pulses (controller
// channel j is the MCC axis after the axes of the controllers made before it; no sensor slots), as a pulse
// controller's monitor streams while the host's ServoMonitor hands rows on only while monitoring is on;
// and each port check counts the changes of its check bit to the check value, ends once it counted
// ExpectTimes (then, ResetDelay ms later, sets the set port) or after TimeOut ms without one (ErrorCode 1).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

namespace Bravevia.MotionControl
{
    public unsafe partial class NativeDriver
    {
        /// <summary>Models on each bus of the stand-in board, e.g. { { "LD5S", "WH301_SS" } }.</summary>
        public static string[][] Buses { get; set; } = new string[0][];

        private readonly Dictionary<string, IntPtr> blocks = new Dictionary<string, IntPtr>();
        private readonly Dictionary<string, Queue<byte[]>> answers = new Dictionary<string, Queue<byte[]>>();
        private string deviceName;
        private MCC_AXIS* mccAxes;
        private int mccAxisCount;
        private readonly List<PortCheck> checks = new List<PortCheck>();
        private Thread cycle;
        private const double CycleTime = 0.001;
        private uint sn;

        /// <summary>True when the board knows the request; others are left as they were sent.</summary>
        internal bool DeviceIoControl(FNAP_HEADER* header)
        {
            string name = header->FnapName;
            // The app thread and the caller's thread both send requests.
            lock (blocks)
            {
                switch (header->Function)
                {
                    case "FnapConfigure":
                        Configure(header, name);
                        return true;
                    case "FnapWriteAppInfo":
                        ((FNAP_APP_INFO*)header)->Ret = blocks.ContainsKey(name);
                        AnswerFirmwareBlock(name, (FNAP_APP_INFO*)header);
                        return true;
                    case "FnapReadAppInfo":
                        ReadAnswer(name, (FNAP_APP_INFO*)header);
                        return true;
                    case "FnapReadSetting":
                        ((FNAP_SETTING_DATA*)header)->Ret = true;
                        TakeSetting(name, (FNAP_SETTING_DATA*)header);
                        return true;
                    case "SetPosition":
                    case "SetRawPosition":
                        FNAP_POSITION_DATAFP* position = (FNAP_POSITION_DATAFP*)header;
                        position->Ret = position->Index >= 0 && position->Index < mccAxisCount;
                        if (position->Ret)
                        {
                            Place(mccAxes + position->Index, position->Value);
                        }
                        return true;
                    case "EnterEstop":
                        Estop(((FNAP_ESTOP_DATAFP*)header)->Index);
                        return true;
                    case "LeaveEstop":
                        // Nothing starts again: what the estop ended stays ended until the host starts it.
                        estops.Remove(((FNAP_ESTOP_DATAFP*)header)->Index);
                        return true;
                    case "FnapCreatePortChecker":
                        FNAP_PORT_CHECKER* fnap = (FNAP_PORT_CHECKER*)header;
                        fnap->Checker.CheckResult = Alloc<PortCheckResult>(1);
                        fnap->Checker.CheckResult->Validation = fnap->Ret = true;
                        checks.Add(new PortCheck { Checker = fnap->Checker, Last = ReadPort(fnap->Checker.CheckPort) });
                        StartCycle();
                        return true;
                }
                return IssuerRequest(header, name);
            }
        }

        /// <summary>
        /// The board takes a firmware image block by block (frames 0xFF00/0xFF01/0xFF02, two halves each) and
        /// acknowledges each whole block with its frame id and error byte 0.
        /// </summary>
        private void AnswerFirmwareBlock(string name, FNAP_APP_INFO* info)
        {
            ushort frame = (ushort)(info->Data[1] | (info->Data[2] << 8));
            if (!info->Ret || info->Length < 4 || frame < 0xFF00 || frame > 0xFF02 || info->Data[3] != 1)
            {
                return;
            }
            Queue<byte[]> queue;
            if (!answers.TryGetValue(name, out queue))
            {
                answers[name] = queue = new Queue<byte[]>();
            }
            queue.Enqueue(new byte[] { 4, info->Data[1], info->Data[2], 0 });
        }

        private void ReadAnswer(string name, FNAP_APP_INFO* info)
        {
            Queue<byte[]> queue;
            info->Ret = answers.TryGetValue(name, out queue) && queue.Count > 0;
            if (info->Ret)
            {
                byte[] answer = queue.Dequeue();
                info->Length = answer.Length;
                Marshal.Copy(answer, 0, (IntPtr)info->Data, answer.Length);
            }
        }

        private void Configure(FNAP_HEADER* header, string name)
        {
            if (deviceName == null)
            {
                deviceName = name;
                ADAPTER* adapter = Alloc<ADAPTER>(1);
                adapter->nNumofBus = (byte)Buses.Length;
                ((FNAP_ADAPTER_CONFIGURE*)header)->Adapter = adapter;
                ((FNAP_ADAPTER_CONFIGURE*)header)->PlcInternalMap = Alloc<int>(CONTROLLER.MaxBitPorts);
                return;
            }
            if (name == deviceName + ".RTCNC.RTMCC")
            {
                FNAP_MCC_CONFIGURE* mcc = (FNAP_MCC_CONFIGURE*)header;
                mcc->SW = Alloc<MCC_SW>(1);
                mcc->SW->NumOfController = mcc->NumOfController;
                mcc->SW->NumOfAxis = mcc->NumOfAxis;
                mcc->SW->InterruptCycle = CycleTime;
                mcc->Axes = mccAxes = Alloc<MCC_AXIS>(Math.Max(mcc->NumOfAxis, 1));
                mccAxisCount = mcc->NumOfAxis;
                for (int i = 0; i < mccAxisCount; i++)
                {
                    mccAxes[i].PerPulse = mccAxes[i].FeedBackPerPulse = 0.001;
                    mccAxes[i].AxisDirection = mccAxes[i].EncoderDirection = 1;
                }
                mcc->FeedbackFifo = Alloc<RingBufferEx>(1);
                return;
            }
            if (name.StartsWith(deviceName + ".RTCNC.") && name.Contains("Issuer"))
            {
                FNAP_ISSUER_CONFIGURE* issuer = (FNAP_ISSUER_CONFIGURE*)header;
                issuer->SW = Alloc<byte>(issuer->SWSize);
                issuer->Axes = Alloc<byte>(Math.Max(issuer->AxisSize * issuer->NumOfAxis, 1));
                ConfigureIssuer(issuer, name);
                return;
            }
            if (name == deviceName + ".RTPLC")
            {
                RTPLC.PLC_SW* sw = Alloc<RTPLC.PLC_SW>(1);
                sw->plcData = Alloc<RTPLC.PLCData>(1);
                sw->bitPorts = Alloc<bool>(RTPLC.BitSWPortsCount);
                sw->analogPorts = Alloc<double>(RTPLC.AnalogSWPortsCount);
                ((RTPLC.FNAP_PLC_CONFIGURE*)header)->PLCSW = sw;
                return;
            }

            string busPrefix = deviceName + ".Adapter.Bus";
            int busNo, ctrlNo;
            string[] parts = name.Substring(Math.Min(name.Length, busPrefix.Length)).Split(new[] { ".Controller" }, StringSplitOptions.None);
            if (!name.StartsWith(busPrefix) || !int.TryParse(parts[0], out busNo) || busNo >= Buses.Length)
            {
                return;
            }
            if (parts.Length == 1)
            {
                BUS* bus = Alloc<BUS>(1);
                bus->nBusNo = (byte)busNo;
                bus->nNumofController = (byte)Math.Min(Buses[busNo].Length, BUS.MaxControllers);
                for (int i = 0; i < bus->nNumofController; i++)
                {
                    CopyText(Buses[busNo][i], bus->szTypeNames + i * BUS.TypeNameLength);
                }
                ((FNAP_BUS_CONFIGURE*)header)->Bus = bus;
            }
            else if (int.TryParse(parts[1], out ctrlNo) && ctrlNo < Buses[busNo].Length)
            {
                IntPtr block;
                if (!blocks.TryGetValue(name, out block))
                {
                    block = (IntPtr)NewController(Buses[busNo][ctrlNo]);
                    blocks.Add(name, block);
                    StartCycle();
                }
                ((FNAP_CONTROLLER_CONFIGURE*)header)->Controller = (CONTROLLER*)block;
            }
        }

        private static CONTROLLER* NewController(string typeName)
        {
            CONTROLLER* c = Alloc<CONTROLLER>(1);
            CopyText(typeName, c->szTypeName);
            int axisNum;
            string inMap, outMap, synOutMap;
            global::Device.Config.GetAxisNum(typeName, out axisNum, out inMap, out outMap, out synOutMap);
            c->nNumofAxis = (byte)axisNum;
            c->bOnline = true;
            c->pBitPortIn = Alloc<PortAttributes>(CONTROLLER.MaxBitPorts);
            c->pBitPortOut = Alloc<PortAttributes>(CONTROLLER.MaxBitPorts);
            for (int i = 0; i < CONTROLLER.MaxBitPorts; i++)
            {
                c->pBitPortIn[i].Emulate = 0xFF;
                c->pBitPortOut[i].Emulate = 0xFF;
            }
            c->pInPortBit = Alloc<InPortBit>(CONTROLLER.MaxBitPorts);
            c->pAnalogIn = Alloc<Analog>(CONTROLLER.MaxAnalogPorts);
            c->pAnalogOut = Alloc<Analog>(CONTROLLER.MaxAnalogPorts);
            c->pMonitorUpFifo = Alloc<BLOCKRINGBUFFER>(1);
            c->pMonitorUpFifo->nBlockSize = 8 + 4 * axisNum;
            c->pMonitorUpFifo->nNumofBlock = 1024;
            c->pMonitorUpFifo->pData = Alloc<byte>(c->pMonitorUpFifo->nBlockSize * 1024);
            return c;
        }

        /// <summary>Puts an MCC axis at a position: command, feedback and machine position alike (also the motion core's steps).</summary>
        public static void Place(MCC_AXIS* axis, double value)
        {
            axis->RawPosition = axis->Feedback = axis->MachinePosition = axis->MachineFeedback = value;
            axis->FeedBackPulse = Pulses(value, axis->FeedBackPerPulse);
        }

        /// <summary>
        /// The board's analog input index of a controller takes a value, as its device would give it: e.g. the LD5S's
        /// handwheel, Handwheel_PulseCount (0), Handwheel_Ratio (1), Handwheel_AxisNo (2).
        /// </summary>
        public static void SetAnalogIn(Controller controller, int index, int value)
        {
            if (index < 0 || index >= CONTROLLER.MaxAnalogPorts)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }
            controller.AnalogIn[index].Value = value;
        }

        private static int Pulses(double value, double perPulse)
        {
            return perPulse > 0 ? (int)Math.Round(value / perPulse) : 0;
        }

        private class PortCheck
        {
            public PortChecker Checker;
            public bool Last;
            public int Quiet;
        }

        private void StartCycle()
        {
            if (cycle == null)
            {
                cycle = new Thread(RunCycle) { IsBackground = true, Name = "NativeDriver cycle" };
                cycle.Start();
            }
        }

        /// <summary>The board's 1 ms cycle, caught up on the clock after each sleep (at most 100 cycles at once).</summary>
        private void RunCycle()
        {
            Stopwatch clock = Stopwatch.StartNew();
            long done = 0;
            while (true)
            {
                Thread.Sleep(1);
                long due = clock.ElapsedMilliseconds;
                lock (blocks)
                {
                    for (done = Math.Max(done, due - 100); done < due; done++)
                    {
                        RunMoves();
                        FeedMonitors();
                        RunChecks();
                    }
                }
            }
        }

        private void FeedMonitors()
        {
            sn++;
            int first = 0;
            foreach (IntPtr block in blocks.Values)
            {
                CONTROLLER* c = (CONTROLLER*)block;
                int* row = stackalloc int[2 + c->nNumofAxis];
                row[1] = (int)sn;
                for (int slot = 0; slot < 2; slot++)
                {
                    row[0] = slot;
                    for (int j = 0; j < c->nNumofAxis; j++)
                    {
                        MCC_AXIS* axis = first + j < mccAxisCount ? mccAxes + first + j : null;
                        row[2 + j] = axis == null ? 0
                            : slot == 0 ? Pulses(axis->Feedback, axis->FeedBackPerPulse) : Pulses(axis->RawPosition, axis->PerPulse);
                    }
                    c->pMonitorUpFifo->Write((byte*)row, c->pMonitorUpFifo->nBlockSize);
                }
                first += c->nNumofAxis;
            }
        }

        private void RunChecks()
        {
            for (int i = checks.Count - 1; i >= 0; i--)
            {
                PortCheck check = checks[i];
                PortCheckResult* result = check.Checker.CheckResult;
                bool value = ReadPort(check.Checker.CheckPort);
                check.Quiet++;
                if (value != check.Last && (check.Last = value) == check.Checker.CheckValue && result->ActualTimes < check.Checker.ExpectTimes)
                {
                    result->ActualTimes++;
                    check.Quiet = 0;
                }
                bool counted = result->ActualTimes >= check.Checker.ExpectTimes;
                if (counted ? check.Quiet > check.Checker.ResetDelay : check.Quiet >= check.Checker.TimeOut)
                {
                    PortAttributes* set = check.Checker.SetPort.PortType == 0 ? Port(check.Checker.SetPort) : null;
                    if (counted && set != null)
                    {
                        set->Value = check.Checker.SetValue;
                    }
                    result->ErrorCode = counted ? 0 : 1;
                    result->IsEnded = true;
                    checks.RemoveAt(i);
                }
            }
        }

        /// <summary>The bit port a check names (PortType 1 input, 0 output), or null.</summary>
        private PortAttributes* Port(PortInfo port)
        {
            IntPtr block;
            if (port.PortType > 1 || !blocks.TryGetValue(deviceName + ".Adapter.Bus" + port.BusNo + ".Controller" + port.CtrlNo, out block))
            {
                return null;
            }
            CONTROLLER* c = (CONTROLLER*)block;
            return (port.PortType == 1 ? c->pBitPortIn : c->pBitPortOut) + port.Offset;
        }

        private bool ReadPort(PortInfo port)
        {
            PortAttributes* p = Port(port);
            return p != null && p->GetValue();
        }

        /// <summary>Zeroed memory that lives as long as the process, as the driver's shared blocks do.</summary>
        private static T* Alloc<T>(int count) where T : unmanaged
        {
            int size = sizeof(T) * count;
            byte* p = (byte*)Marshal.AllocHGlobal(size);
            for (int i = 0; i < size; i++)
            {
                p[i] = 0;
            }
            return (T*)p;
        }

        private static void CopyText(string text, byte* target)
        {
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(text);
            Marshal.Copy(bytes, 0, (IntPtr)target, Math.Min(bytes.Length, BUS.TypeNameLength - 1));
        }
    }
}

namespace Bravevia.MotionControl
{
    /// <summary>Native calls of the driver library, served by the stand-in board.</summary>
    internal static unsafe class NativeMethods
    {
        private static readonly byte[] userSpace = new byte[256];

        public static void CopyMemory(IntPtr destination, IntPtr source, int length)
        {
            Buffer.MemoryCopy((void*)source, (void*)destination, length, length);
        }

        /// <summary>Writes len bytes of the board's user space at addr; type 1 is the integer area.</summary>
        public static bool SetUserSpace(byte type, byte addr, byte* values, byte len)
        {
            if (addr + len > userSpace.Length)
            {
                return false;
            }
            Marshal.Copy((IntPtr)values, userSpace, addr, len);
            return true;
        }

        public static bool GetUserSpace(byte type, byte addr, byte* values, byte len)
        {
            if (addr + len > userSpace.Length)
            {
                return false;
            }
            Marshal.Copy(userSpace, addr, (IntPtr)values, len);
            return true;
        }
    }
}
