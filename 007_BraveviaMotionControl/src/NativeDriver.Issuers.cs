// Stand-in (continued): the command issuers of the realtime CNC kernel on the stand-in board.
// Each issuer gets its switch areas (the NC issuer's keeps the feed overrides it is set to, G00Frp/GxxFrp, 100 at
// first) and an up-buffer of 16-byte entries laid out as the NC protocol's
// NcNotify (code 1 = Notify; message 0 = Start, 10 = Stopped; then the reason). A jog or step run
// is taken as a move of the asked axis (through the issuer's map), recorded in Moves and made on the
// board's cycle: the MCC axis's position goes at the Velocity of that axis (mm/s), which the issuer's
// setting text gives ("Axes = { [1] = { Distance = 2.5, Velocity = 2000, ... } }", 1-based). A step
// moves by its Distance and then ends (Stopped); a jog moves until it is run with direction 0, left or
// aborted. A move goes on only while its issuer's state is not 0, so whatever sets that to 0 ends it
// (a run without velocity ends at once). One move an issuer. The handwheel issuer, entered (state 1) until left or
// ended by an estop, follows the board's handwheel on the board's cycle: the change of its pulse count input times
// the mm a pulse of the ratio its ratio input selects moves the channel axis its axis input selects (through the
// handwheel map, then the issuer's map) at that axis's Velocity, every pulse counted (an abort drops those not yet
// moved); its setting text gives the inputs (analog inputs, bus * 1000 + controller * 100 + input), ratios, map and
// velocities ("PulseCount = 0, Ratio = 1, AxisNo = 2, Ratios = { 0.001, 0.01 }, Map = { [1] = 0 },
// Axes = { [1] = { Velocity = 20 } }"). The NC issuer keeps the state it was last set to (RUN, PAUSE, STOP, ABORT;
// ABORT while its group's estop holds) in its state word, where the parse pipeline follows it, and the handwheel-gear
// state it was last set to. While a group's estop holds, a jog or step run or a handwheel entered ends at once (Stopped, reason 3).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Bravevia.MotionControl
{
    /// <summary>A manual move the stand-in board was asked for.</summary>
    public struct IssuerMove
    {
        public string Issuer;
        public int Axis;
        public int Direction;
        public double Distance;
    }

    public unsafe partial class NativeDriver
    {
        /// <summary>Moves asked of the stand-in board's jog and step issuers, oldest first.</summary>
        public static List<IssuerMove> Moves { get; } = new List<IssuerMove>();

        private const int UpEntrySize = 16;
        private readonly Dictionary<string, IssuerBlock> issuers = new Dictionary<string, IssuerBlock>();
        // The groups (channel indexes) whose estop holds, from EnterEstop until LeaveEstop.
        private readonly HashSet<int> estops = new HashSet<int>();

        private class IssuerBlock
        {
            public bool Step;
            public byte* Axes;
            public int NumOfAxis;
            public int* State;
            public NccmdIssuer_SW* Sw;
            public RingBufferEx* Up;
            public int[] Map = new int[0];
            // The move under way on the board's cycle: its MCC axis (-1: none), direction (1 or -1),
            // distance a cycle and distance left (a jog: no end).
            public int MoveAxis = -1;
            public int MoveDirection;
            public double MoveStep;
            public double MoveLeft;
            // The handwheel issuer's inputs (pulse count, ratio, axis number: -1 none), the mm a pulse of each ratio,
            // the channel axis of each axis number and the pulse count last read; the NC issuer's handwheel-gear state.
            public bool Handwheel;
            public int[] Inputs = { -1, -1, -1 };
            public double[] Ratios = new double[0];
            public Dictionary<int, int> HandwheelMap = new Dictionary<int, int>();
            public int LastCount;
            public bool HWGear;
        }

        private void ConfigureIssuer(FNAP_ISSUER_CONFIGURE* fnap, string name)
        {
            var block = new IssuerBlock { Axes = (byte*)fnap->Axes, NumOfAxis = fnap->NumOfAxis };
            RingBufferEx* up = Alloc<RingBufferEx>(1);
            up->DataLen = UpEntrySize;
            up->Count = 64;
            up->Data = Alloc<byte>(UpEntrySize * up->Count);
            fnap->UpFifo = block.Up = up;
            if (name.Contains(".NccmdIssuer"))
            {
                NccmdIssuer_SW* sw = (NccmdIssuer_SW*)fnap->SW;
                sw->NccmdIssuerState = block.State = Alloc<int>(1);
                sw->UpFifo = up;
                sw->DownFifo = Alloc<RingBufferEx>(1);
                sw->ChannelId = fnap->ChannelId;
                sw->IsActive = true;
                sw->G00Frp = sw->GxxFrp = 100;
                block.Sw = sw;
            }
            else
            {
                block.Step = name.Contains(".IncreaseIssuer");
                block.Handwheel = name.Contains(".HandwheelIssuer");
                block.State = name.Contains(".JogIssuer") ? &((JOGISSUER_CONFIG*)fnap->SW)->State
                    : block.Step ? &((INCREASEISSUER_CONFIG*)fnap->SW)->State : &((HANDWHEELISSUER_CONFIG*)fnap->SW)->State;
            }
            issuers[name] = block;
        }

        private bool IssuerRequest(FNAP_HEADER* header, string name)
        {
            IssuerBlock block;
            if (!issuers.TryGetValue(name, out block))
            {
                return false;
            }
            switch (header->Function)
            {
                case "FnapSetState":
                    // While the group's estop holds the state stays ABORT: a run set going ends at once (reason 3).
                    *block.State = InEstop(name) ? (int)STATE.ABORT : ((FNAP_NCCMDISSUER_CTRLSTATE*)header)->State;
                    ((FNAP_NCCMDISSUER_CTRLSTATE*)header)->Ret = true;
                    return true;
                case "FnapSetG00Frp":
                case "FnapSetGXXFrp":
                    *(header->Function == "FnapSetG00Frp" ? &block.Sw->G00Frp : &block.Sw->GxxFrp) = ((FNAP_NCCMDISSUER_FRP*)header)->Frp;
                    SetResult(header, true);
                    return true;
                case "FnapSetFrp":
                case "FnapMap":
                case "FnapEnter":
                    // The result field follows each request's own fields; these answer success.
                    SetResult(header, true);
                    if (header->Function == "FnapMap")
                    {
                        FNAP_ISSUER_MAP* map = (FNAP_ISSUER_MAP*)header;
                        block.Map = new int[map->AxisCount];
                        for (int i = 0; i < map->AxisCount; i++)
                        {
                            block.Map[i] = map->Map[i];
                        }
                    }
                    if (header->Function == "FnapEnter")
                    {
                        // Pulses turned before the handwheel is entered move nothing.
                        block.LastCount = AnalogIn(block.Inputs[0]);
                        *block.State = 1;
                        if (InEstop(name))
                        {
                            EndInEstop(block);
                        }
                    }
                    return true;
                case "FnapSetHWGearState":
                    block.HWGear = ((FNAP_NCCMDISSUER_ISENTERHWGEAR*)header)->IsEnterHWGear;
                    return true;
                case "FnapRun":
                    Run(block, name, (FNAP_JOG_RUN*)header);
                    return true;
                case "FnapLeave":
                case "FnapAbort":
                    SetResult(header, true);
                    if (block.Handwheel && header->Function == "FnapAbort")
                    {
                        // The handwheel's abort drops the pulses not yet moved; it stays entered.
                        block.MoveAxis = -1;
                        return true;
                    }
                    if (*block.State != 0)
                    {
                        *block.State = 0;
                        Notify(block, 10, header->Function == "FnapAbort" ? 3 : 0);
                    }
                    return true;
            }
            return false;
        }

        private void Run(IssuerBlock block, string name, FNAP_JOG_RUN* run)
        {
            run->Ret = run->Index >= 0 && run->Index < block.NumOfAxis;
            if (!run->Ret)
            {
                return;
            }
            bool step = block.Step;
            if (run->Direction == 0)
            {
                if (*block.State != 0)
                {
                    *block.State = 0;
                    Notify(block, 10, 0);
                }
                return;
            }
            double distance = step ? ((INCREASEISSUER_AXIS*)block.Axes)[run->Index].Distance : 0;
            double velocity = step ? ((INCREASEISSUER_AXIS*)block.Axes)[run->Index].Velocity : ((JOGISSUER_AXIS*)block.Axes)[run->Index].Velocity;
            int axis = run->Index < block.Map.Length ? block.Map[run->Index] : run->Index;
            lock (Moves)
            {
                Moves.Add(new IssuerMove
                {
                    Issuer = name,
                    Axis = axis,
                    Direction = run->Direction,
                    Distance = distance,
                });
            }
            *block.State = 1;
            Notify(block, 0, 0);
            if (InEstop(name))
            {
                // The group's estop holds: the run ends at once, as the estop ends one.
                EndInEstop(block);
                return;
            }
            StartMove(block, axis, run->Direction, velocity, step ? distance : double.PositiveInfinity);
        }

        /// <summary>
        /// Starts the issuer's move of an MCC axis in a direction (its sign) at a velocity (mm/s) over a distance
        /// (infinity: until stopped), made by the board's cycle (RunMoves). Without axis, direction, velocity or
        /// distance it ends at once (state 0, Stopped).
        /// </summary>
        private void StartMove(IssuerBlock block, int axis, int direction, double velocity, double distance)
        {
            block.MoveAxis = axis >= 0 && axis < mccAxisCount ? axis : -1;
            block.MoveDirection = Math.Sign(direction);
            block.MoveStep = Math.Abs(velocity) * CycleTime;
            block.MoveLeft = Math.Abs(distance);
            if (block.MoveAxis < 0 || block.MoveDirection == 0 || block.MoveStep <= 0 || block.MoveLeft <= 0)
            {
                EndMove(block);
                return;
            }
            StartCycle();
        }

        /// <summary>
        /// One cycle of the issuers' moves: each moves its axis by a cycle's distance while its issuer's state is
        /// not 0; a move that has gone its distance ends, one whose state was set to 0 is dropped.
        /// </summary>
        private void RunMoves()
        {
            foreach (IssuerBlock block in issuers.Values)
            {
                if (block.Handwheel && *block.State != 0)
                {
                    FollowHandwheel(block);
                }
                if (block.MoveAxis < 0 || *block.State == 0)
                {
                    block.MoveAxis = -1;
                    continue;
                }
                double length = Math.Min(block.MoveStep, block.MoveLeft);
                MCC_AXIS* axis = mccAxes + block.MoveAxis;
                Place(axis, axis->RawPosition + block.MoveDirection * length);
                block.MoveLeft -= length;
                if (block.MoveLeft <= 0)
                {
                    EndMove(block);
                }
            }
        }

        /// <summary>
        /// The entered handwheel issuer's cycle: the pulses counted since the last cycle, times the mm a pulse of the
        /// ratio the ratio input selects, are added to the move of the axis the axis input selects (a move of another
        /// axis is dropped), at that axis's Velocity.
        /// </summary>
        private void FollowHandwheel(IssuerBlock block)
        {
            int count = AnalogIn(block.Inputs[0]);
            int pulses = unchecked(count - block.LastCount);
            int ratio = AnalogIn(block.Inputs[1]), channelAxis;
            block.LastCount = count;
            if (pulses == 0 || ratio < 0 || ratio >= block.Ratios.Length || !block.HandwheelMap.TryGetValue(AnalogIn(block.Inputs[2]), out channelAxis)
                || channelAxis < 0 || channelAxis >= block.NumOfAxis)
            {
                return;
            }
            int axis = channelAxis < block.Map.Length ? block.Map[channelAxis] : channelAxis;
            double left = (block.MoveAxis == axis ? block.MoveDirection * block.MoveLeft : 0) + pulses * block.Ratios[ratio];
            StartMove(block, axis, Math.Sign(left), ((double*)block.Axes)[channelAxis], left);
        }

        /// <summary>The value of the analog input at an address (bus * 1000 + controller * 100 + input), 0 where there is none.</summary>
        private int AnalogIn(int address)
        {
            IntPtr controller;
            if (address < 0 || address % 100 >= CONTROLLER.MaxAnalogPorts
                || !blocks.TryGetValue(deviceName + ".Adapter.Bus" + address / 1000 + ".Controller" + address / 100 % 10, out controller))
            {
                return 0;
            }
            return ((CONTROLLER*)controller)->pAnalogIn[address % 100].Value;
        }

        /// <summary>Ends the issuer's move: no axis, state 0, Stopped (the handwheel stays entered).</summary>
        private static void EndMove(IssuerBlock block)
        {
            block.MoveAxis = -1;
            if (block.Handwheel)
            {
                return;
            }
            *block.State = 0;
            Notify(block, 10, 0);
        }

        /// <summary>Takes the per-axis values of the setting text into the issuer's axis blocks.</summary>
        private void TakeSetting(string name, FNAP_SETTING_DATA* fnap)
        {
            string text = Marshal.PtrToStringAnsi((IntPtr)fnap->LuaString);
            if (name == deviceName + ".RTCNC.RTMCC" && text.StartsWith("Mcc={Axis={"))
            {
                // The MCC's axes, 0-based: Mcc={Axis={[i] = {IsActivated = true}}} (or IsSpindle, or a spindle's DefaultRev/MaxRev).
                foreach (Match axis in Regex.Matches(text, @"\[(\d+)\]\s*=\s*\{\s*(IsActivated|IsSpindle|DefaultRev|MaxRev)\s*=\s*([\w.]+)"))
                {
                    int index = int.Parse(axis.Groups[1].Value);
                    if (index < mccAxisCount)
                    {
                        bool value = axis.Groups[3].Value == "true";
                        double number;
                        double.TryParse(axis.Groups[3].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
                        if (axis.Groups[2].Value == "IsSpindle") mccAxes[index].IsSpindle = value;
                        else if (axis.Groups[2].Value == "DefaultRev") mccAxes[index].DefaultRev = number;
                        else if (axis.Groups[2].Value == "MaxRev") mccAxes[index].MaxRev = number;
                        else mccAxes[index].IsActivated = value;
                    }
                }
                return;
            }
            IssuerBlock block;
            if (!issuers.TryGetValue(name, out block) || block.Axes == null || name.Contains(".NccmdIssuer"))
            {
                return;
            }
            if (block.Handwheel)
            {
                TakeHandwheelSetting(block, text);
            }
            foreach (Match axis in Regex.Matches(text, @"\[(\d+)\]\s*=\s*\{([^{}]*)\}"))
            {
                int index = int.Parse(axis.Groups[1].Value) - 1;
                if (index < 0 || index >= block.NumOfAxis)
                {
                    continue;
                }
                foreach (Match pair in Regex.Matches(axis.Groups[2].Value, @"(\w+)\s*=\s*([^,\s]+)"))
                {
                    // A handwheel axis's block is its Velocity.
                    double* target = block.Handwheel ? (pair.Groups[1].Value == "Velocity" ? (double*)block.Axes + index : null)
                        : block.Step ? StepValue((INCREASEISSUER_AXIS*)block.Axes + index, pair.Groups[1].Value)
                        : JogValue((JOGISSUER_AXIS*)block.Axes + index, pair.Groups[1].Value);
                    double number;
                    if (target != null && double.TryParse(pair.Groups[2].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    {
                        *target = number;
                    }
                }
            }
        }

        /// <summary>The handwheel's inputs (addresses), the mm a pulse of each ratio and the channel axis of each axis number.</summary>
        private static void TakeHandwheelSetting(IssuerBlock block, string text)
        {
            string[] inputs = { "PulseCount", "Ratio", "AxisNo" };
            foreach (Match input in Regex.Matches(text, @"\b(PulseCount|Ratio|AxisNo)\s*=\s*(-?\d+)"))
            {
                block.Inputs[Array.IndexOf(inputs, input.Groups[1].Value)] = int.Parse(input.Groups[2].Value);
            }
            Match ratios = Regex.Match(text, @"\bRatios\s*=\s*\{([^{}]*)\}");
            if (ratios.Success)
            {
                block.Ratios = ratios.Groups[1].Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(r => double.Parse(r, NumberStyles.Float, CultureInfo.InvariantCulture)).ToArray();
            }
            Match map = Regex.Match(text, @"\bMap\s*=\s*\{([^{}]*)\}");
            if (map.Success)
            {
                block.HandwheelMap = Regex.Matches(map.Groups[1].Value, @"\[(\d+)\]\s*=\s*(-?\d+)").Cast<Match>()
                    .ToDictionary(m => int.Parse(m.Groups[1].Value), m => int.Parse(m.Groups[2].Value));
            }
        }

        private static double* StepValue(INCREASEISSUER_AXIS* axis, string key)
        {
            switch (key)
            {
                case "Distance": return &axis->Distance;
                case "Velocity": return &axis->Velocity;
                case "MaxVelocity": return &axis->MaxVelocity;
                case "StartupVelocity": return &axis->StartupVelocity;
                case "Acceleration": return &axis->Acceleration;
                case "Deceleration": return &axis->Deceleration;
                case "Jerk": return &axis->Jerk;
                case "AccChangeTime": return &axis->AccChangeTime;
            }
            return null;
        }

        private static double* JogValue(JOGISSUER_AXIS* axis, string key)
        {
            switch (key)
            {
                case "Velocity": return &axis->Velocity;
                case "MaxVelocity": return &axis->MaxVelocity;
                case "StartupVelocity": return &axis->StartupVelocity;
                case "Acceleration": return &axis->Acceleration;
                case "Deceleration": return &axis->Deceleration;
                case "Jerk": return &axis->Jerk;
                case "AccChangeTime": return &axis->AccChangeTime;
            }
            return null;
        }

        private static void SetResult(FNAP_HEADER* header, bool value)
        {
            switch (header->Function)
            {
                case "FnapSetG00Frp":
                case "FnapSetGXXFrp":
                    ((FNAP_NCCMDISSUER_FRP*)header)->Ret = value;
                    break;
                case "FnapSetFrp":
                    ((FNAP_JOG_FRP*)header)->Ret = value;
                    break;
                case "FnapMap":
                    ((FNAP_ISSUER_MAP*)header)->Ret = value;
                    break;
                case "FnapEnter":
                case "FnapLeave":
                case "FnapAbort":
                    // Only the handwheel issuer's requests carry a result; the others are the bare header.
                    if (header->FnapName.Contains(".HandwheelIssuer"))
                    {
                        ((FNAP_ISSUER_RESULT*)header)->Ret = value;
                    }
                    break;
            }
        }

        /// <summary>
        /// The MCC's EnterEstop of a group (channel index): the group's estop holds until its LeaveEstop; the group's NC
        /// issuer is set to ABORT (the run on it ends where its axes are), its jog, step and handwheel issuers end (Stopped, reason 3).
        /// </summary>
        private void Estop(int group)
        {
            estops.Add(group);
            foreach (var issuer in issuers)
            {
                if (!issuer.Key.EndsWith("Issuer" + group))
                {
                    continue;
                }
                if (issuer.Key.Contains(".NccmdIssuer"))
                {
                    *issuer.Value.State = (int)STATE.ABORT;
                }
                else
                {
                    EndInEstop(issuer.Value);
                }
            }
        }

        /// <summary>True while the estop of the issuer's group (the index its name ends with) holds.</summary>
        private bool InEstop(string name)
        {
            return estops.Any(group => name.EndsWith("Issuer" + group));
        }

        /// <summary>Ends the issuer's run as an estop does: state 0, Stopped (reason 3).</summary>
        private static void EndInEstop(IssuerBlock block)
        {
            if (*block.State != 0)
            {
                *block.State = 0;
                Notify(block, 10, 3);
            }
        }

        private static void Notify(IssuerBlock block, int message, int reason)
        {
            RingBufferEx* up = block.Up;
            int* entry = (int*)(up->Data + up->WriteIndex * up->DataLen);
            entry[0] = 1;
            entry[1] = message;
            entry[2] = reason;
            up->WriteIndex = (up->WriteIndex + 1) % up->Count;
        }
    }
}
