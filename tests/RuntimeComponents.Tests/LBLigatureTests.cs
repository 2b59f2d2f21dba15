using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Bravevia.Phoenix.Framework;
using LBLigature;
using Xunit;

namespace RuntimeComponents.Tests
{
    public class LBLigatureTests
    {
        /// <summary>The cutting machine's side of the hand-shake variables (G.LBLigature): acknowledges every code it is sent.</summary>
        public class Machine
        {
            private int sendState;
            private int receiveState;
            public bool Answers = true;
            public readonly List<string> Received = new List<string>();

            public bool SendStateIO { get; set; }
            public string KLProgramFile { get; set; } = "";
            public string ChangePlate { get; set; } = "";
            public bool KLStart { get; set; }

            public int SendState
            {
                get { return sendState; }
                set
                {
                    sendState = value;
                    if (value == 0 || !Answers) return;
                    Received.Add(value + (value == SendCode.CHANGEPLATE ? ChangePlate : KLProgramFile));
                    SendStateIO = true;
                }
            }

            /// <summary>Set to -1 to re-arm after a repeated code: the machine answers 0 once ready.</summary>
            public int ReceiveState
            {
                get { return receiveState; }
                set { receiveState = value == -1 && Answers ? 0 : value; }
            }
        }

        private static readonly Machine machine = new Machine();

        private static Machine NewMachine()
        {
            G.AddObject("LBLigature", machine);
            machine.Received.Clear();
            machine.Answers = true;
            machine.SendState = 0;
            return machine;
        }

        private static void WaitDone(LigatureInterface ligature)
        {
            var worker = (Thread)typeof(LigatureInterface).GetField("workThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ligature);
            Assert.True(worker.Join(10000));
        }

        [Fact]
        public void FilesPlatesAndCommandsAreHandedToTheMachineOneCodeAtATime()
        {
            var machine = NewMachine();
            var ligature = new LigatureInterface { PositiveFileName = "A_Z.nc", NegativeFileName = "A_F.nc", PlateType = "18mm" };

            // The back side goes first as a single file, then the front side.
            ligature.ManualAddFile = true;
            WaitDone(ligature);
            ligature.ManualChangePlate = true;
            WaitDone(ligature);
            Assert.Equal(new[] { "12A_F.nc", "13A_Z.nc", "1518mm" }, machine.Received);
            Assert.Equal(0, machine.SendState);

            // Pause keeps its code; a second pause re-arms the machine through the receive state and is sent again.
            ligature.ManualPauseCut = true;
            WaitDone(ligature);
            Assert.Equal(SendCode.KLPAUSESTATUSCODE, machine.SendState);
            ligature.ManualPauseCut = true;
            WaitDone(ligature);
            Assert.Equal(2, machine.Received.FindAll(r => r.StartsWith("16")).Count);

            // An empty plate type sends nothing.
            ligature.PlateType = "";
            ligature.ManualChangePlate = true;
            WaitDone(ligature);
            Assert.Equal(5, machine.Received.Count);
        }

        [Fact]
        public void AMachineThatDoesNotAnswerTimesOutAndStopsTheSequence()
        {
            var machine = NewMachine();
            machine.Answers = false;
            var ligature = new LigatureInterface { PositiveFileName = "B_Z.nc", NegativeFileName = "B_F.nc", MaxWaitTime = 200 };
            var clock = Stopwatch.StartNew();

            ligature.ManualAddFile = true;
            WaitDone(ligature);
            // The front side is never offered after the back side timed out, and the code is taken back.
            Assert.Equal("B_F.nc", machine.KLProgramFile);
            Assert.Equal(0, machine.SendState);
            Assert.InRange(clock.ElapsedMilliseconds, 200, 5000);

            // A single command restores the default wait after its timeout.
            ligature.ManualStopCut = true;
            WaitDone(ligature);
            Assert.Equal(5000, ligature.MaxWaitTime);
        }
    }
}
