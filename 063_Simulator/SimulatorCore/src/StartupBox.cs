/*
 * Shows a small fixed dialog that asks for a device type, a bus number and a node number, and
 * copies the entered values into Info when the form closes. StartBox is the same dialog with a
 * preset type name.
 */
using System;
using System.Windows.Forms;

namespace Simulator
{
    /// <summary>
    /// Start dialog shown when a simulator is started without arguments: device type, bus number and
    /// controller number (-1 keeps the app.config numbers).
    /// </summary>
    public class StartupBox : Form
    {
        /// <summary>
        /// Starts at -1 for both numbers and is filled only when the form closes, so callers read
        /// it after ShowDialog returns.
        /// </summary>
        public StartupInfo Info { get; } = new StartupInfo { BusNo = -1, CtrlNo = -1 };

        public StartupBox(string typeName = "")
        {
            Text = "Simulator";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            var panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            var type = new TextBox { Text = typeName };
            // -1 is both the lower limit and the default, so leaving the box unchanged yields -1.
            var bus = new NumericUpDown { Minimum = -1, Maximum = 255, Value = -1 };
            var ctrl = new NumericUpDown { Minimum = -1, Maximum = 255, Value = -1 };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            panel.Controls.Add(new Label { Text = "Type" }); panel.Controls.Add(type);
            panel.Controls.Add(new Label { Text = "Bus" }); panel.Controls.Add(bus);
            panel.Controls.Add(new Label { Text = "Node" }); panel.Controls.Add(ctrl);
            panel.Controls.Add(ok);
            Controls.Add(panel);
            AcceptButton = ok;
            AutoSize = true;
            // This runs on any close, not only on OK, so closing by the title bar also stores the
            // entered values.
            FormClosed += (s, e) =>
            {
                Info.TypeName = type.Text;
                Info.BusNo = (int)bus.Value;
                Info.CtrlNo = (int)ctrl.Value;
            };
        }
    }

    /// <summary>The panel simulator's name for the start dialog.</summary>
    public class StartBox : StartupBox
    {
        public StartBox() : base("WH201C") { }
    }
}
