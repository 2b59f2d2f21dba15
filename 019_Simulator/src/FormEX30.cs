/*
 * Connects the form's controls to the shared Program.Ex30 device state in both directions. Input
 * checkboxes and track bars write straight into Program.Ex30, while a timer refreshes the form
 * about three times a second with outputs, PWM enables, analog values and pipe counters. The
 * constructor fills X, Y and E by looking up controls by name, so each port array's length must
 * match the controls the form has.
 */
using System;
using System.Windows.Forms;

namespace Simulator
{
	public partial class FormEX30 : Form
	{
		CheckBox[]		X;
		CheckBox[]		Y;
		CheckBox[]		E;
		Timer			m_timerDevice;


		/// <summary>
		/// Slot i gets the control named X or Y plus i as two digits (X03), or PWME plus i (PWME2).
		/// Find searches inside the group boxes, and an unmatched name leaves x empty, so x[0]
		/// throws.
		/// </summary>
		public FormEX30()
		{
			InitializeComponent();

			int nInNum = Program.Ex30.InPorts.Length;
			int nOutNum = Program.Ex30.OutPorts.Length;
			int nEnableNum = Program.Ex30.PWMEnables.Length;

			X = new CheckBox[nInNum];
			Y = new CheckBox[nOutNum];
			E = new CheckBox[nEnableNum];

			for(int i=0; i<nInNum; i++)
			{
				string strx = string.Format("X{0:d2}", i);
				Control[] x = this.Controls.Find(strx,true);
				X[i] = (CheckBox)x[0];
			}

			for (int i = 0; i < nOutNum; i++)
			{
				string strx = string.Format("Y{0:d2}", i);
				Control[] x = this.Controls.Find(strx, true);
				Y[i] = (CheckBox)x[0];
			}

			for (int i = 0; i < nEnableNum; i++)
			{
				string strx = string.Format("PWME{0}", i);
				Control[] x = this.Controls.Find(strx, true);
				E[i] = (CheckBox)x[0];
			}

			// Passing true also copies InPorts into X so the input boxes start from the device
			// state. Each assignment raises InPort_CheckedChanged, which writes the same value
			// back.
			UpdateUI(true);

			m_timerDevice = new Timer();
			m_timerDevice.Enabled = true;
			m_timerDevice.Interval = 1000/3;	// 3fps
			m_timerDevice.Tick += new EventHandler(OnTimerTick);
		}

		void InPort_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox chk = sender as CheckBox;
			// The caption "X05" gives Substring(1) "05", parsed to 5, so each caption must stay
			// equal to its port index.
			int n = int.Parse( chk.Text.Substring(1) );
			Program.Ex30.InPorts[n] = chk.Checked;
		}

		void OnTimerTick(object sender, EventArgs e)
		{
			UpdateUI(false);
		}

		void UpdateUI(bool first_time)
		{
			Ain0.Text = Program.Ex30.AIn.ToString();
			Ain1.Text = Program.Ex30.CapPluse.ToString();

			int nOutNum = Program.Ex30.OutPorts.Length;
			for(int i=0; i<nOutNum; i++)
			{
				Y[i].Checked = Program.Ex30.OutPorts[i];
			}

			Aout0.Text = Program.Ex30.AOuts[0].ToString();
			Aout1.Text = Program.Ex30.AOuts[1].ToString();
			Aout2.Text = Program.Ex30.AOuts[2].ToString();
			
			PWMout0.Text = Program.Ex30.PWMs[0].ToString();
			PWMout1.Text = Program.Ex30.PWMs[1].ToString();
			int nEnableNum = Program.Ex30.PWMEnables.Length;
			for (int i = 0; i < nEnableNum;i++)
			{
				E[i].Checked = Program.Ex30.PWMEnables[i];
			}


			// Shown as connected only when both pipes exist and both report IsConnected.
			Comm.Checked = (Program.Ex30.UpPort.m_WritePipe != null && Program.Ex30.UpPort.m_WritePipe.IsConnected)
				&& (Program.Ex30.UpPort.m_ReadPipe != null && Program.Ex30.UpPort.m_ReadPipe.IsConnected);

			labelNumofDownMessage.Text = (Program.Ex30.UpPort.m_ReadPipe != null ? (Program.Ex30.UpPort.m_ReadPipe.IsConnected ? "(连接) " : "(断开) ") : "(无效) ") + Program.Ex30.UpPort.m_NumofReadMessage.ToString("N0");
			labelNumofUpMessage.Text = (Program.Ex30.UpPort.m_WritePipe != null ? (Program.Ex30.UpPort.m_WritePipe.IsConnected ? "(连接) " : "(断开) ") : "(无效) ") + Program.Ex30.UpPort.m_NumofWrittenMessage.ToString("N0");
			labelUpQueueLength.Text = Program.Ex30.UpPort.m_NumofWaittingMessage.ToString();


			if (first_time)
			{
				int nInNum = Program.Ex30.InPorts.Length;
				for (int i = 0; i < nInNum; i++)
				{
					X[i].Checked = Program.Ex30.InPorts[i];
				}
			}
		}

		private void AIns_ValueChanged(object sender, EventArgs e)
		{
			TrackBar trk = sender as TrackBar;
			// A name ending in 0 marks the analog track bar. The other bar sets CapPluse to twice
			// its value, so 1000 gives 2000.
			if (trk.Name.EndsWith("0"))
			{
				Program.Ex30.AIn = (short)trk.Value;
			}
			else
			{
				Program.Ex30.CapPluse = (uint)(trk.Value * 2);
			}
		}
	}
}
