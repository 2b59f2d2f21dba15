/*
 * The form mirrors the shared simulator state in Program.Lambda. The constructor binds the X and Y
 * checkbox arrays by control name. A 333 ms timer then calls UpdateUI(false) to copy outputs, axis
 * pulses, axis flags and link counters into the controls. User edits flow the other way: input
 * checkboxes, alarm checkboxes, hand-wheel radio buttons and mouse-wheel turns write straight into
 * Program.Lambda. Only the single UpdateUI(true) call, made before the timer starts, pushes the
 * user-editable values into the controls, so later ticks never overwrite what the user set.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Simulator
{
	public partial class FormLambda21A : Form
	{
		public FormLambda21A()
		{
			InitializeComponent();
			if (Program.Lambda.IsLD21A)
			{
				this.lblTypeName.Text = "LD21A";
				this.Text += " - LD21A";
			}
			else
			{
				this.lblTypeName.Text = "LD20A";
				this.Text += "- LD20A";
			}
			// The wheel handler is attached here in code. HandWheelCounter_MouseDown gives the
			// label focus so that wheel turns reach it.
			HandWheelCounter.MouseWheel += HandWheelCounter_MouseWheel;
			int inPortCount = Program.Lambda.InPorts.Length;
			int outPortCount = Program.Lambda.OutPorts.Length;
			this.X = new CheckBox[inPortCount];
			this.Y = new CheckBox[outPortCount];
			for (int i = 0; i < inPortCount; i++)
			{
				string controlName = string.Format("X{0:d2}", i);
				Control[] found = base.Controls.Find(controlName, true);
				// Each input index needs a control named "X" plus two digits (X00, X01, …) on the
				// form, or found[0] throws. The designer defines X00 to X37.
				this.X[i] = (CheckBox)found[0];
			}
			// The same naming rule applies to outputs: "Y" plus two digits, and the designer
			// defines Y00 to Y17.
			for (int j = 0; j < outPortCount; j++)
			{
				string controlName = string.Format("Y{0:d2}", j);
				Control[] found = base.Controls.Find(controlName, true);
				this.Y[j] = (CheckBox)found[0];
			}
			// Setting X, AxisAlarm and the radio buttons here raises their CheckedChanged
			// handlers, which write the same values straight back into Program.Lambda.
			this.UpdateUI(true);
			this.m_timerDevice = new Timer();
			this.m_timerDevice.Enabled = true;
			// 333 ms gives about three refreshes per second; a Forms timer ticks on the UI thread,
			// so UpdateUI can touch controls directly.
			this.m_timerDevice.Interval = 333;
			this.m_timerDevice.Tick += new EventHandler(this.OnTimerTick);
		}

		public void ErrorHandler(string msg)
		{
			// This writes a WinForms control, so it must run on the UI thread.
			this.toolStripStatusLabelError.Text = msg;
		}

		private void InPort_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox checkBox = sender as CheckBox;
			// The port number comes from the checkbox text, not the array: "X07" becomes "07",
			// which parses to 7. Control text and index must stay in step.
			int portIndex = int.Parse(checkBox.Text.Substring(1));
			Program.Lambda.InPorts[portIndex] = checkBox.Checked;
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			this.UpdateUI(false);
		}

		private void UpdateUI(bool first_time)
		{
			int outPortCount = Program.Lambda.OutPorts.Length;
			for (int i = 0; i < outPortCount; i++)
			{
				this.Y[i].Checked = Program.Lambda.OutPorts[i];
			}
			// "N0" prints whole numbers with group separators, e.g. 1234567 becomes "1,234,567"
			// under a comma-grouping culture.
			AxisText0.Text = string.Format("C: {0}\nE: {1}", Program.Lambda.Axes[0].CommandPulse.ToString("N0"), Program.Lambda.Axes[0].EncoderPulse.ToString("N0"));
			AxisText1.Text = string.Format("C: {0}\nE: {1}", Program.Lambda.Axes[1].CommandPulse.ToString("N0"), Program.Lambda.Axes[1].EncoderPulse.ToString("N0"));
			AxisText2.Text = string.Format("C: {0}\nE: {1}", Program.Lambda.Axes[2].CommandPulse.ToString("N0"), Program.Lambda.Axes[2].EncoderPulse.ToString("N0"));
			AxisText3.Text = string.Format("C: {0}\nE: {1}", Program.Lambda.Axes[3].CommandPulse.ToString("N0"), Program.Lambda.Axes[3].EncoderPulse.ToString("N0"));
			AxisText4.Text = string.Format("C: {0}\nE: {1}", Program.Lambda.Axes[4].CommandPulse.ToString("N0"), Program.Lambda.Axes[4].EncoderPulse.ToString("N0"));
			AxisEnable0.Checked = Program.Lambda.Axes[0].Enable;
			AxisEnable1.Checked = Program.Lambda.Axes[1].Enable;
			AxisEnable2.Checked = Program.Lambda.Axes[2].Enable;
			AxisEnable3.Checked = Program.Lambda.Axes[3].Enable;
			AxisEnable4.Checked = Program.Lambda.Axes[4].Enable;
			ServoOn0.Checked = Program.Lambda.Axes[0].ServoOn;
			ServoOn1.Checked = Program.Lambda.Axes[1].ServoOn;
			ServoOn2.Checked = Program.Lambda.Axes[2].ServoOn;
			ServoOn3.Checked = Program.Lambda.Axes[3].ServoOn;
			ServoOn4.Checked = Program.Lambda.Axes[4].ServoOn;
			AlarmReset0.Checked = Program.Lambda.Axes[0].AlarmReset;
			AlarmReset1.Checked = Program.Lambda.Axes[1].AlarmReset;
			AlarmReset2.Checked = Program.Lambda.Axes[2].AlarmReset;
			AlarmReset3.Checked = Program.Lambda.Axes[3].AlarmReset;
			AlarmReset4.Checked = Program.Lambda.Axes[4].AlarmReset;
			AVC.Text = "AVC: " + Program.Lambda.AVCs[0].ToString();
			// The box is checked only when both pipes exist and both report connected.
			Comm.Checked = (Program.Lambda.UpPort.m_WritePipe != null && Program.Lambda.UpPort.m_WritePipe.IsConnected && Program.Lambda.UpPort.m_ReadPipe != null && Program.Lambda.UpPort.m_ReadPipe.IsConnected);
			// Each counter is prefixed with the pipe state: connected, disconnected, or invalid
			// when the pipe is null.
			labelNumofDownMessage.Text = ((Program.Lambda.UpPort.m_ReadPipe != null) ? (Program.Lambda.UpPort.m_ReadPipe.IsConnected ? "(连接) " : "(断开) ") : "(无效) ") + Program.Lambda.UpPort.m_NumofReadMessage.ToString("N0");
			labelNumofUpMessage.Text = ((Program.Lambda.UpPort.m_WritePipe != null) ? (Program.Lambda.UpPort.m_WritePipe.IsConnected ? "(连接) " : "(断开) ") : "(无效) ") + Program.Lambda.UpPort.m_NumofWrittenMessage.ToString("N0");
			labelUpQueueLength.Text = Program.Lambda.UpPort.m_NumofWaittingMessage.ToString();
			labelPulseQueueLength.Text = Program.Lambda.m_PulseQueue.Count.ToString();
			labelLosingMessage.Text = Program.Lambda.NumofLosingMessage.ToString();
			if (first_time)
			{
				for (int i = 0; i < Program.Lambda.InPorts.Length; i++)
				{
					this.X[i].Checked = Program.Lambda.InPorts[i];
				}
				AxisAlarm0.Checked = Program.Lambda.Axes[0].Alarm;
				AxisAlarm1.Checked = Program.Lambda.Axes[1].Alarm;
				AxisAlarm2.Checked = Program.Lambda.Axes[2].Alarm;
				AxisAlarm3.Checked = Program.Lambda.Axes[3].Alarm;
				AxisAlarm4.Checked = Program.Lambda.Axes[4].Alarm;
				// AxisNo values 0, 1, 2, 4 and 8 match the radio button Tags; any other value
				// leaves every button unchecked.
				switch (Program.Lambda.HandWheels[0].AxisNo)
				{
					case 0: HW_NONE.Checked = true; break;
					case 1: HW_X.Checked = true; break;
					case 2: HW_Y.Checked = true; break;
					case 4: HW_Z.Checked = true; break;
					case 8: HW_4.Checked = true; break;
				}
				switch (Program.Lambda.HandWheels[0].Ratio)
				{
					case 1: HW_X1.Checked = true; break;
					case 2: HW_X10.Checked = true; break;
					case 4: HW_X100.Checked = true; break;
				}
			}
		}

		private void AxisAlarm_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox checkBox = sender as CheckBox;
			int axis = System.Convert.ToInt32(checkBox.Tag);
			Program.Lambda.Axes[axis].Alarm = checkBox.Checked;
		}

		private void HW_AxisNo_CheckedChanged(object sender, EventArgs e)
		{
			// Both the button losing the check and the one gaining it raise CheckedChanged, so the
			// handler reads whichever button is checked now instead of sender; each firing writes
			// the same Tag.
			RadioButton radioButton = flowLayoutPanel11.Controls.OfType<RadioButton>().FirstOrDefault((RadioButton b) => b.Checked);
			Program.Lambda.HandWheels[0].AxisNo = System.Convert.ToInt32(radioButton.Tag);
		}

		private void HW_Ratio_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton radioButton = flowLayoutPanel10.Controls.OfType<RadioButton>().FirstOrDefault((RadioButton b) => b.Checked);
			// Tags 1, 2 and 4 stand for the 1, 10 and 100 buttons.
			Program.Lambda.HandWheels[0].Ratio = System.Convert.ToInt32(radioButton.Tag);
		}

		private void HandWheelCounter_MouseWheel(object sender, MouseEventArgs e)
		{
			// One standard notch has a Delta of 120, so it adds 120/120*4 = 4, and a -240 turn
			// subtracts 8. Because of integer division, a fine-resolution Delta of 60 adds 0.
			Program.Lambda.HandWheels[0].Counter += e.Delta / 120 * 4;
			HandWheelCounter.Text = "手轮计数: " + Program.Lambda.HandWheels[0].Counter.ToString();
		}

		private void HandWheelCounter_MouseDown(object sender, MouseEventArgs e)
		{
			HandWheelCounter.Focus();
		}

		private void HandWheelCounter_Enter(object sender, EventArgs e)
		{
			// The darker background marks the label as focused and ready for wheel input; Leave
			// restores it.
			HandWheelCounter.BackColor = SystemColors.ControlDark;
		}

		private void HandWheelCounter_Leave(object sender, EventArgs e)
		{
			HandWheelCounter.BackColor = SystemColors.Control;
		}

		private void Parameters_Click(object sender, EventArgs e)
		{
			// The dialog receives the live Axes array and blocks this form until it closes.
			ParameterBox parameterBox = new ParameterBox(Program.Lambda.Axes);
			parameterBox.ShowDialog();
		}

		private void ShowListSN(object sender, EventArgs e)
		{
			string s = string.Empty;
			// The serial numbers are joined with tabs; an empty list shows an empty message box.
			foreach(uint i in Program.Lambda.m_ListSN)
			{
				s += i.ToString() + "\t";
			}
			MessageBox.Show(s);
		}

	}
}
