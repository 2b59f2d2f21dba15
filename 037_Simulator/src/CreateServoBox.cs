using System;
using System.Windows.Forms;

namespace Simulator
{
    /// <summary>
    /// Adds a bus servo with the typed station ID to the running M2 controller (Program.lambda of the
    /// Lambda3E/Lambda21E simulator), as the host's BUSSERVO_INIT does.
    /// </summary>
    public class CreateServoBox : Form
    {
        public CreateServoBox()
        {
            Text = "新建伺服";
            AutoSize = true;
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            var id = new NumericUpDown { Minimum = 0, Maximum = 255, Value = 0x41 };
            var create = new Button { Text = "OK", AutoSize = true };
            var state = new Label { AutoSize = true };
            create.Click += (s, e) =>
            {
                var lambda = Program.Get("lambda") as Lambda;
                state.Text = lambda != null && lambda.AddServo((byte)id.Value) ? "+" + id.Value : "-";
            };
            panel.Controls.Add(new Label { Text = "ID", AutoSize = true });
            panel.Controls.Add(id);
            panel.Controls.Add(create);
            panel.Controls.Add(state);
            Controls.Add(panel);
        }
    }
}
