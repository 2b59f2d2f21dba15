/*
 * Checks that LoadFactorMonitor derives axis loads from the board's torque samples. Each test
 * takes the first controller of the host's first bus, initializes Monitor over it and switches
 * axis 1 to CommMode 1 while axis 0 keeps its mode. Torque is fed by writing straight into the
 * board's OPTION3 row, which BoardRows reaches by reflection. WaitFor polls until the monitor has
 * picked the values up. Start and Stop switch monitoring and axis 1's option channel.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Bravevia.MotionControl;
using Bravevia.Phoenix.MotionControl.Core;
using ControllerApp;
using Monitor = ControllerApp.Monitor;
using Xunit;

namespace RuntimeComponents.Tests
{
    public class LoadFactorMonitorTests
    {
        /// <summary>The monitor rows the board last reported (what its monitor fifo would deliver).</summary>
        internal static int[][] BoardRows(Controller controller)
        {
            // Returns the ServoMonitor's private monData array itself, so writing into a row acts
            // as a fresh board sample.
            var servo = (ServoMonitor)controller.GetApp("ServoMonitor");
            return (int[][])typeof(ServoMonitor).GetField("monData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(servo);
        }

        /// <summary>
        /// Polls every 20 ms for at most 5 s, then asserts once more, so a timeout fails the test.
        /// </summary>
        internal static void WaitFor(Func<bool> condition)
        {
            var clock = Stopwatch.StartNew();
            while (!condition() && clock.ElapsedMilliseconds < 5000)
                Thread.Sleep(20);
            Assert.True(condition());
        }

        [Fact]
        public void TheLoadOfABusAxisIsTheRmsOfItsSampledTorque()
        {
            var controller = TestHost.Start().Adapter.Buses[0].Controllers[0];
            Monitor.Instance.Initialization(MotionControlCore.Axes, new List<Controller> { controller });
            MotionControlCore.Axes[1].CommMode = 1;
            var monitor = new LoadFactorMonitor.LoadFactorMonitor();
            monitor.Initialize(Monitor.Instance);
            // Index i of this row is axis i's torque sample.
            int[] torque = BoardRows(controller)[(int)MONITOR_SLOT.OPTION3];

            torque[0] = 50;
            torque[1] = 30;
            monitor.Start = true;
            // Start sets option 3 of axis 1 to 11 and leaves axis 0 at 0xFF.
            Assert.Equal(11, Monitor.Instance[1].Options[3]);
            Assert.Equal(0xFF, Monitor.Instance[0].Options[3]);
            // With one constant sample of 30, both the cumulative and the current load come out as
            // 30.
            WaitFor(() => monitor[1].CumulativeLoadFactor == 30);
            Assert.Equal(30, monitor[1].CurrentLoadFactor);
            // The pulse axis reports no torque, whatever its channel holds.
            Assert.Equal(0, monitor[0].CurrentLoadFactor);

            torque[1] = 40;
            WaitFor(() => monitor[1].CumulativeLoadFactor > 31);
            // After the sample moves from 30 to 40, the cumulative load rises above 31 but stays
            // between the old and new values, since it still holds the earlier samples.
            Assert.InRange(monitor[1].CumulativeLoadFactor, 30.0, 40.0);

            monitor.Stop = true;
            // Stop clears both loads and sets axis 1's option back to 0xFF.
            Assert.Equal(0, monitor[1].CumulativeLoadFactor);
            Assert.Equal(0, monitor[1].CurrentLoadFactor);
            Assert.Equal(0xFF, Monitor.Instance[1].Options[3]);
        }

        [Fact]
        public void AStartWhileLoadMonitoringRunsStillStopsAndRestoresTheChannel()
        {
            var controller = TestHost.Start().Adapter.Buses[0].Controllers[0];
            Monitor.Instance.Initialization(MotionControlCore.Axes, new List<Controller> { controller });
            MotionControlCore.Axes[1].CommMode = 1;
            var monitor = new LoadFactorMonitor.LoadFactorMonitor();
            monitor.Initialize(Monitor.Instance);

            monitor.Start = true;
            // The second Start comes while monitoring runs; the single Stop after it must still
            // end monitoring.
            monitor.Start = true;
            monitor.Stop = true;
            Assert.False(Monitor.Instance.IsMonitorActive);
            Assert.Equal(0xFF, Monitor.Instance[1].Options[3]);
        }
    }
}
