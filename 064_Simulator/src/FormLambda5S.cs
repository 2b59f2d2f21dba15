/*
 * Shows and drives the state of the simulated device. At construction it builds one check box per
 * input and output port from the port counts and adds a pulse line per axis and a
 * connection-status line. A timer then calls UpdateUI about three times a second on the UI thread,
 * copying output bits, axis pulses and message counters into the controls. Input boxes write back
 * into InPorts as soon as they are ticked. Closing the window triggers ProcessRecordAxeInfo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Simulator
{
    /// <summary>
    /// Main window of LambdaSimulator.exe (LD5S/LD5D/LD5E): input boxes that set Program.Lambda's
    /// inputs, outputs, axis pulses and pipe state refreshed three times a second, and for LD5D the
    /// EX27 extension board window. Closing it records the axis positions (SimulatorAxeConfig.xml).
    /// </summary>
    public class FormLambda5S : Form
    {
        readonly CheckBox[] X, Y;
        readonly Label axes = new Label { AutoSize = true, Font = new Font(FontFamily.GenericMonospace, 9) };
        readonly Label state = new Label { AutoSize = true };
        readonly Timer timer = new Timer { Interval = 333 };

        public FormLambda5S()
        {
            // The chain falls through to "LD5E-08" when none of the four flags is set.
            Text = "Lambda 仿真器 - " + (Program.Lambda.IsLD5S ? "LD5S" : Program.Lambda.IsLD5D ? "LD5D" : Program.Lambda.IsLD5E ? "LD5E" : Program.Lambda.IsLD5E_04 ? "LD5E-04" : "LD5E-08");
            AutoSize = true;
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, FlowDirection = FlowDirection.TopDown };
            X = Boxes(panel, "X", Program.Lambda.InPorts.Length, true);
            Y = Boxes(panel, "Y", Program.Lambda.OutPorts.Length, false);
            panel.Controls.Add(axes);
            panel.Controls.Add(state);
            // The extension-board button exists only when the device exposes extension input
            // ports.
            if (Program.Lambda.ExInPorts != null)
            {
                var ex27 = new Button { Text = "EX27", AutoSize = true };
                ex27.Click += (s, e) => new FormEX27().Show(this);
                panel.Controls.Add(ex27);
            }
            Controls.Add(panel);
            FormClosing += (s, e) => Program.Lambda.ProcessRecordAxeInfo();
            timer.Tick += (s, e) => UpdateUI();
            timer.Start();
            UpdateUI();
        }

        /// <summary>
        /// Builds one wrapping row of boxes and returns them in port order, so index i of the
        /// result is port i.
        /// </summary>
        static CheckBox[] Boxes(FlowLayoutPanel panel, string prefix, int count, bool input)
        {
            // Height 0 leaves the height free while the 800-pixel width cap makes the boxes wrap
            // onto new rows.
            var row = new FlowLayoutPanel { AutoSize = true, MaximumSize = new Size(800, 0) };
            var boxes = new CheckBox[count];
            for (int i = 0; i < count; i++)
            {
                // The loop variable is copied because a lambda would otherwise capture the single
                // shared i and, after the loop, see its final value count.
                int n = i;
                // With AutoCheck off, output boxes cannot be toggled by a click and change only in
                // UpdateUI. Example name: prefix "X" with i = 7 gives "X07".
                boxes[i] = new CheckBox { Text = string.Format("{0}{1:d2}", prefix, i), AutoSize = true, AutoCheck = input };
                if (input)
                    boxes[i].CheckedChanged += (s, e) => Program.Lambda.InPorts[n] = boxes[n].Checked;
                row.Controls.Add(boxes[i]);
            }
            panel.Controls.Add(row);
            return boxes;
        }

        public void ErrorHandler(string msg)
        {
            // The next timer tick rewrites state.Text, so a message stays visible for at most
            // about 333 ms.
            state.Text = msg;
        }

        void UpdateUI()
        {
            for (int i = 0; i < Y.Length; i++)
                Y[i].Checked = Program.Lambda.OutPorts[i];
            var axisLines = new System.Text.StringBuilder();
            for (int i = 0; i < Program.Lambda.Axes.Length; i++)
            {
                Axis a = Program.Lambda.Axes[i];
                // Example: axis 0 with command 123456 and encoder 0, enabled and servo on, gives
                // "0: C      123,456 E            0 EN SON". N0 groups thousands using the current
                // culture.
                axisLines.AppendFormat("{0}: C {1,12:N0} E {2,12:N0} {3}{4}\n", i, a.CommandPulse, a.EncoderPulse, a.Enable ? "EN " : "", a.ServoOn ? "SON" : "");
            }
            axes.Text = axisLines.ToString();
            PhoenixPort port = Program.Lambda.UpPort;
            state.Text = string.Format("{0}  down {1:N0}  up {2:N0}  lost {3:N0}", port.IsConnected ? "(连接)" : "(断开)",
                port.m_NumofReadMessage, port.m_NumofWrittenMessage, Program.Lambda.NumofLosingMessage);
        }
    }
}
