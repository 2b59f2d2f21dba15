/*
 * Displays the state held in Program.EX37 and lets the user edit part of it. The constructor
 * gathers the designer's checkboxes into arrays by name, then a 333 ms timer calls UpdateUI, which
 * copies outputs, analog values, axis pulse counts and pipe status from the model into labels and
 * checkboxes. Event handlers on the editable controls (X inputs, trackbars, axis alarm, encoder
 * direction, FS status boxes) write back into Program.EX37. Input checkboxes are filled from the
 * model only on the first UpdateUI call, so later ticks never overwrite what the user has clicked.
 */
using System;
using System.IO.Pipes;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Collections.Generic;
using System.ComponentModel;

namespace Simulator
{
	public class FormEX37 : Form
	{
		/// <summary>
		/// Input checkboxes indexed by port number; the constructor sizes this to
		/// Program.EX37.InPorts.Length, and Y, E and F likewise follow OutPorts, PWMEnables and
		/// FollowOnOff.
		/// </summary>
		private CheckBox[] X;
		private CheckBox[] Y;
		private CheckBox[] E;
		private CheckBox[] F;
		private System.Windows.Forms.Timer m_timerDevice;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel labelNumofDownMessage;
		private ToolStripStatusLabel labelNumofUpMessage;
		private ToolStripStatusLabel labelUpQueueLength;
		private ToolStripStatusLabel labelPulseQueueLength;
		private ToolStripStatusLabel labelLosingMessage;
		private CheckBox X00;
		private CheckBox X01;
		private CheckBox X02;
		private CheckBox X03;
		private CheckBox X04;
		private CheckBox X05;
		private CheckBox X06;
		private CheckBox X07;
		private CheckBox Y00;
		private CheckBox Y01;
		private CheckBox Y02;
		private CheckBox Y03;
		private CheckBox Y04;
		private CheckBox Y05;
		private CheckBox Y06;
		private CheckBox Y07;
        private CheckBox Y08;
		private Label label2;
		private GroupBox groupBox2;
		private Label Aout2;
		private Label Aout1;
		private Label Aout0;
        private GroupBox groupBox1;
        private Label PWMout1;
        private Label PWMout0;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
		private GroupBox groupBox5;
		private TrackBar RrackBarAIn0;
        private Label Ain0;
        private GroupBox groupBox6;
        private TrackBar RrackBarAIn1;
        private Label Ain1;
        private CheckBox Comm;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private CheckBox PWME2;
        private CheckBox PWME1;
        private CheckBox PWME0;
        private GroupBox groupBox7;
        private Label FollowHeight;
        private GroupBox groupBox8;
        private Label FollowSpeed;
        private GroupBox groupBox9;
        private CheckBox F2;
        private CheckBox F1;
        private CheckBox F0;
        private GroupBox groupBox10;
        private GroupBox groupBox11;
        private CheckBox AlarmReset0;
        private CheckBox ServoOn0;
        private CheckBox AxisAlarm0;
        private Label AxisText0;
        private CheckBox FS1;
        private CheckBox FS0;
        private CheckBox FS15;
        private CheckBox FS7;
        private CheckBox FS11;
        private CheckBox FS14;
        private CheckBox FS3;
        private CheckBox FS10;
        private CheckBox FS6;
        private CheckBox FS13;
        private CheckBox FS2;
        private CheckBox FS12;
        private CheckBox FS5;
        private CheckBox FS9;
        private CheckBox FS4;
        private CheckBox FS8;
        private CheckBox EncoderDir;
        private CheckBox FS16;
        private CheckBox FS17;
        private CheckBox FS18;
        private CheckBox FS19;
        private CheckBox FS20;
        private CheckBox FS21;
        private CheckBox FS22;
        private CheckBox FS23;
        private Label Aout3;
        private GroupBox groupBox12;
        private TrackBar RrackBarAIn3;
        private Label AIn3;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because the arrays are filled by looking up designer
        /// controls by name. Controls.Find with true also searches inside the group boxes. ctrls[0]
        /// throws if no control has that name, so the model's array lengths must not exceed the
        /// designer controls: 8 X, 9 Y, 3 PWME and 3 F boxes.
        /// </summary>
        public FormEX37()
		{
			InitializeComponent();
			int x = Program.EX37.InPorts.Length;
			int y = Program.EX37.OutPorts.Length;
            int e = Program.EX37.PWMEnables.Length;
            int f = Program.EX37.FollowOnOff.Length;
			X = new CheckBox[x];
			Y = new CheckBox[y];
            E = new CheckBox[e];
            F = new CheckBox[f];
			for (int i = 0; i < x; i++)
			{
				// d2 pads to two digits, so i = 3 gives "X03", matching the designer names
				// X00–X07.
				string name = string.Format("X{0:d2}", i);
				Control[] ctrls = Controls.Find(name, true);
				X[i] = (CheckBox)ctrls[0];
			}
			for (int i = 0; i < y; i++)
			{
				string name = string.Format("Y{0:d2}", i);
				Control[] ctrls = Controls.Find(name, true);
				Y[i] = (CheckBox)ctrls[0];
			}
            for (int i = 0; i < e; i++)
            {
                // PWME and F names are unpadded: i = 2 gives "PWME2" and "F2".
                string name = string.Format("PWME{0}", i);
                Control[] ctrls = Controls.Find(name, true);
                E[i] = (CheckBox)ctrls[0];
            }
            for (int i = 0; i < f; i++)
            {
                string name = string.Format("F{0}", i);
                Control[] ctrls = Controls.Find(name, true);
                F[i] = (CheckBox)ctrls[0];
            }

            // Runs once before the timer exists so the X boxes start from the model's InPorts.
            // Each Checked change raises InPort_CheckedChanged, which writes the same value back.
            UpdateUI(true);
			m_timerDevice = new System.Windows.Forms.Timer();
			m_timerDevice.Enabled = true;
			m_timerDevice.Interval = 333; // 3 Hz
			m_timerDevice.Tick += new EventHandler(OnTimerTick);
		}
		/// <summary>
		/// The port index comes from the checkbox Text after its first character, so "X05" gives 5.
		/// int.Parse throws if the Text is not a letter followed by digits.
		/// </summary>
		private void InPort_CheckedChanged(Object sender, EventArgs e)
		{
			CheckBox chk = sender as CheckBox;
			int index = int.Parse(chk.Text.Substring(1));
			Program.EX37.InPorts[index] = chk.Checked;
		}

		private void OnTimerTick(Object sender, EventArgs e)
		{
			UpdateUI(false);
		}

		/// <summary>
		/// Copies model state into controls on every call. The X boxes are the only controls pushed
		/// from the model, and only when first_time is true.
		/// </summary>
		private void UpdateUI(bool first_time)
		{
			// N0 adds group separators and no decimals, e.g. 1234567 shows as "1,234,567" under an
			// English culture.
			AxisText0.Text = string.Format("C: {0}\nE: {1}",
				Program.EX37.Axes.CommandPulse.ToString("N0"),
				Program.EX37.Axes.EncoderPulse.ToString("N0"));
			Ain0.Text = Program.EX37.AIn0.ToString();
            AIn3.Text = Program.EX37.AIn3.ToString();
            // This label shows CapPluse, which AIns_ValueChanged sets to twice the middle
            // trackbar's value.
            Ain1.Text = Program.EX37.CapPluse.ToString();
            FollowHeight.Text = Program.EX37.FollowHeight.ToString();
            FollowSpeed.Text = Program.EX37.FollowSpeed.ToString();

            int y = Program.EX37.OutPorts.Length;
            for(int i = 0; i < y; i ++)
            {
                Y[i].Checked = Program.EX37.OutPorts[i];
            }
            Aout0.Text = Program.EX37.AOuts[0].ToString();
            Aout1.Text = Program.EX37.AOuts[1].ToString();
            Aout2.Text = Program.EX37.AOuts[2].ToString();
            Aout3.Text = Program.EX37.AOuts[3].ToString();
            PWMout0.Text = Program.EX37.PWMDutyCycle.ToString();
            PWMout1.Text = Program.EX37.PWMFrequency.ToString();
            FollowHeight.Text = Program.EX37.FollowHeight.ToString();
            FollowSpeed.Text = Program.EX37.FollowSpeed.ToString();
            F0.Checked = Program.EX37.FollowOnOff[0];
            for (int i = 0; i < E.Length; i++)
			{
				E[i].Checked = Program.EX37.PWMEnables[i];
			}
            for(int i = 0; i < F.Length; i ++)
            {
                F[i].Checked = Program.EX37.FollowOnOff[i];
            }
            ServoOn0.Checked = Program.EX37.ServerOut[0];
            AlarmReset0.Checked = Program.EX37.ServerOut[1];
            // Checked only when both pipes exist and both report IsConnected.
            Comm.Checked = (Program.EX37.UpPort.m_WritePipe != null && Program.EX37.UpPort.m_WritePipe.IsConnected) &&
                    (Program.EX37.UpPort.m_ReadPipe != null && Program.EX37.UpPort.m_ReadPipe.IsConnected);
            // The prefix shows one of three states: read pipe connected, disconnected, or null.
            // The read-message count follows it. The next statement does the same for the write
            // pipe.
            labelNumofDownMessage.Text = (Program.EX37.UpPort.m_ReadPipe != null 
                ? (Program.EX37.UpPort.m_ReadPipe.IsConnected ? "(连接) " : "(断开) ") 
                : "(无效) ") + Program.EX37.UpPort.m_NumofReadMessage.ToString("N0");
            labelNumofUpMessage.Text = (Program.EX37.UpPort.m_WritePipe != null
                ? (Program.EX37.UpPort.m_WritePipe.IsConnected ? "(连接) " : "(断开) ")
                : "(无效) ") + Program.EX37.UpPort.m_NumofWrittenMessage.ToString("N0");
            labelUpQueueLength.Text = Program.EX37.UpPort.m_NumofWaittingMessage.ToString();
            labelPulseQueueLength.Text = Program.EX37.m_PulseQueue.Count.ToString();
            labelLosingMessage.Text = Program.EX37.NumofLosingMessage.ToString();

            if (first_time)
            {
				for (int i = 0; i < Program.EX37.InPorts.Length; i++)
				{
					X[i].Checked = Program.EX37.InPorts[i];
				}
			}
		}

        /// <summary>
        /// Picks the target by the last character of the trackbar Name: RrackBarAIn0 goes to AIn0
        /// and RrackBarAIn3 goes to AIn3. Anything else, which here is RrackBarAIn1, goes to
        /// CapPluse. The UInt16 casts fit because those trackbars stop at 65535. For CapPluse, in
        /// the default unchecked context the int product wraps, but the UInt32 cast keeps the same
        /// bits: 1,500,000,000 × 2 yields 3,000,000,000.
        /// </summary>
        private void AIns_ValueChanged(object sender, EventArgs e)
        {
            TrackBar trackBar = sender as TrackBar;
            if (trackBar.Name.EndsWith("0"))
                Program.EX37.AIn0 = (UInt16)trackBar.Value;
            else if(trackBar.Name.EndsWith("3"))
                Program.EX37.AIn3 = (UInt16)trackBar.Value;                
            else
                Program.EX37.CapPluse = (UInt32)(trackBar.Value * 2);
        }

        private void RrackBarAIn0_Scroll(object sender, EventArgs e)
        {

        }

        private void Ain1_Click(object sender, EventArgs e)
        {

        }

        private void groupBox4_Enter(object sender, EventArgs e)
		{
		}

		private void trackBar1_Scroll(object sender, EventArgs e)
		{

		}

        private void trackBar2_Scroll(object sender, EventArgs e)
        {

        }

        private void FormEX37_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only the alarm input ServerIn[0] is user-editable. ServerOut is shown read-only in
        /// UpdateUI.
        /// </summary>
        private void AxisAlarm0_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            Program.EX37.ServerIn[0] = chk.Checked;
        }
        private void label2_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Maps a flat status index onto three bytes: 0–7 go to FollowStatus0, 8–15 to
        /// FollowStatus1, and the rest to FollowStatus2, each using bit index mod 8. For example,
        /// nindex 13 sets mask 0x20 in FollowStatus1 when checked; when unchecked it ANDs with
        /// 0xDF. Returns false for a negative index or a control that is not a CheckBox. The caller
        /// passes 0–23.
        /// </summary>
        public bool SetByteValue(Control bvalue_, int nindex)
        {
            if (nindex > 24 || nindex < 0)
            {
                return false;
            }
            CheckBox cbox = bvalue_ as CheckBox;
            if (cbox == null)
            {
                return false;
            }

            if (nindex < 8)
            {
                if (cbox.Checked)
                    Program.EX37.FollowStatus0 |= (byte)(1 << nindex);
                else
                    Program.EX37.FollowStatus0 &= (byte)~(1 << nindex);
            }
            else if (8 <= nindex && nindex < 16)
            {
                if (cbox.Checked)
                    Program.EX37.FollowStatus1 |= (byte)(1 << (nindex - 8));
                else
                    Program.EX37.FollowStatus1 &= (byte)~(1 << (nindex - 8));

            }
            else
            {
                if (cbox.Checked)
                    Program.EX37.FollowStatus2 |= (byte)(1 << (nindex - 16));
                else
                    Program.EX37.FollowStatus2 &= (byte)~(1 << (nindex - 16));

            }
            return true;
        }

        /// <summary>
        /// A change to any FS box rebuilds all 24 bits from every box, not only the sender. d1 adds
        /// no padding, so names are "FS0"…"FS23". These match the designer Name properties even
        /// though the Text reads "FS00".
        /// </summary>
        private void FS_CheckedChangde(object seder, EventArgs e)
        {
            for (int i = 0; i < 24; i++)
            {
                string name = string.Format("FS{0:d1}", i);
                Control[] ctrls = Controls.Find(name, true);
                SetByteValue(ctrls[0], i);
            }
        }


        /// <summary>
        /// The checkbox maps to a sign: checked gives 1, unchecked gives -1.
        /// </summary>
        private void EncoderDir_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            Program.EX37.Axes.EncoderDir = chk.Checked ? 1 : -1;
        }
        #region Windows Form Designer generated code

        // 注意: 以下过程是 Windows 窗体设计器所必需的
        // 可以使用 Windows 窗体设计器来修改它。  
        // 不要使用代码编辑器修改它。
        protected override void Dispose(bool disposing)
		{
			// components stays null unless the designer adds non-control components. The dispose
			// runs only on an explicit Dispose, not from a finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// All event wiring lives here: X boxes go to InPort_CheckedChanged, the three trackbars'
		/// ValueChanged to AIns_ValueChanged, and the FS boxes to FS_CheckedChangde. The
		/// display-only boxes (Y, PWME, F, ServoOn0, AlarmReset0, Comm) have AutoCheck false, so
		/// user clicks do not toggle them and only UpdateUI changes them.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEX37));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelNumofDownMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelNumofUpMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelUpQueueLength = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelPulseQueueLength = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelLosingMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.X04 = new System.Windows.Forms.CheckBox();
            this.X05 = new System.Windows.Forms.CheckBox();
            this.X06 = new System.Windows.Forms.CheckBox();
            this.X07 = new System.Windows.Forms.CheckBox();
            this.X00 = new System.Windows.Forms.CheckBox();
            this.X01 = new System.Windows.Forms.CheckBox();
            this.X02 = new System.Windows.Forms.CheckBox();
            this.X03 = new System.Windows.Forms.CheckBox();
            this.Y00 = new System.Windows.Forms.CheckBox();
            this.Y01 = new System.Windows.Forms.CheckBox();
            this.Y02 = new System.Windows.Forms.CheckBox();
            this.Y03 = new System.Windows.Forms.CheckBox();
            this.Y04 = new System.Windows.Forms.CheckBox();
            this.Y05 = new System.Windows.Forms.CheckBox();
            this.Y06 = new System.Windows.Forms.CheckBox();
            this.Y07 = new System.Windows.Forms.CheckBox();
            this.Y08 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.Aout3 = new System.Windows.Forms.Label();
            this.Aout2 = new System.Windows.Forms.Label();
            this.Aout1 = new System.Windows.Forms.Label();
            this.Aout0 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.PWME2 = new System.Windows.Forms.CheckBox();
            this.PWME1 = new System.Windows.Forms.CheckBox();
            this.PWME0 = new System.Windows.Forms.CheckBox();
            this.PWMout1 = new System.Windows.Forms.Label();
            this.PWMout0 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.RrackBarAIn0 = new System.Windows.Forms.TrackBar();
            this.Ain0 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.RrackBarAIn1 = new System.Windows.Forms.TrackBar();
            this.Ain1 = new System.Windows.Forms.Label();
            this.Comm = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.FollowHeight = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.FollowSpeed = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.F2 = new System.Windows.Forms.CheckBox();
            this.F1 = new System.Windows.Forms.CheckBox();
            this.F0 = new System.Windows.Forms.CheckBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.FS16 = new System.Windows.Forms.CheckBox();
            this.FS17 = new System.Windows.Forms.CheckBox();
            this.FS18 = new System.Windows.Forms.CheckBox();
            this.FS19 = new System.Windows.Forms.CheckBox();
            this.FS20 = new System.Windows.Forms.CheckBox();
            this.FS21 = new System.Windows.Forms.CheckBox();
            this.FS22 = new System.Windows.Forms.CheckBox();
            this.FS23 = new System.Windows.Forms.CheckBox();
            this.FS0 = new System.Windows.Forms.CheckBox();
            this.FS1 = new System.Windows.Forms.CheckBox();
            this.FS2 = new System.Windows.Forms.CheckBox();
            this.FS3 = new System.Windows.Forms.CheckBox();
            this.FS4 = new System.Windows.Forms.CheckBox();
            this.FS5 = new System.Windows.Forms.CheckBox();
            this.FS6 = new System.Windows.Forms.CheckBox();
            this.FS7 = new System.Windows.Forms.CheckBox();
            this.FS8 = new System.Windows.Forms.CheckBox();
            this.FS9 = new System.Windows.Forms.CheckBox();
            this.FS10 = new System.Windows.Forms.CheckBox();
            this.FS11 = new System.Windows.Forms.CheckBox();
            this.FS12 = new System.Windows.Forms.CheckBox();
            this.FS13 = new System.Windows.Forms.CheckBox();
            this.FS14 = new System.Windows.Forms.CheckBox();
            this.FS15 = new System.Windows.Forms.CheckBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.EncoderDir = new System.Windows.Forms.CheckBox();
            this.AlarmReset0 = new System.Windows.Forms.CheckBox();
            this.ServoOn0 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm0 = new System.Windows.Forms.CheckBox();
            this.AxisText0 = new System.Windows.Forms.Label();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.RrackBarAIn3 = new System.Windows.Forms.TrackBar();
            this.AIn3 = new System.Windows.Forms.Label();
            this.statusStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RrackBarAIn0)).BeginInit();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RrackBarAIn1)).BeginInit();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RrackBarAIn3)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Font = new System.Drawing.Font("宋体", 9F);
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel2,
            this.labelNumofDownMessage,
            this.toolStripStatusLabel1,
            this.labelNumofUpMessage,
            this.toolStripStatusLabel3,
            this.labelUpQueueLength,
            this.toolStripStatusLabel4,
            this.labelPulseQueueLength,
            this.toolStripStatusLabel5,
            this.labelLosingMessage});
            this.statusStrip1.Location = new System.Drawing.Point(0, 316);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(948, 23);
            this.statusStrip1.TabIndex = 7;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(59, 18);
            this.toolStripStatusLabel2.Text = "下传数据:";
            // 
            // labelNumofDownMessage
            // 
            this.labelNumofDownMessage.AutoSize = false;
            this.labelNumofDownMessage.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.labelNumofDownMessage.Name = "labelNumofDownMessage";
            this.labelNumofDownMessage.Size = new System.Drawing.Size(100, 18);
            this.labelNumofDownMessage.Text = "0";
            this.labelNumofDownMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(59, 18);
            this.toolStripStatusLabel1.Text = "上传数据:";
            // 
            // labelNumofUpMessage
            // 
            this.labelNumofUpMessage.AutoSize = false;
            this.labelNumofUpMessage.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.labelNumofUpMessage.Name = "labelNumofUpMessage";
            this.labelNumofUpMessage.Size = new System.Drawing.Size(100, 18);
            this.labelNumofUpMessage.Text = "0";
            this.labelNumofUpMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(107, 18);
            this.toolStripStatusLabel3.Text = "本地上传队列长度:";
            // 
            // labelUpQueueLength
            // 
            this.labelUpQueueLength.AutoSize = false;
            this.labelUpQueueLength.Name = "labelUpQueueLength";
            this.labelUpQueueLength.Size = new System.Drawing.Size(100, 18);
            this.labelUpQueueLength.Text = "0";
            this.labelUpQueueLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(101, 18);
            this.toolStripStatusLabel4.Text = "本地脉冲队列长度";
            // 
            // labelPulseQueueLength
            // 
            this.labelPulseQueueLength.AutoSize = false;
            this.labelPulseQueueLength.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.labelPulseQueueLength.Name = "labelPulseQueueLength";
            this.labelPulseQueueLength.Size = new System.Drawing.Size(100, 18);
            this.labelPulseQueueLength.Text = "0";
            this.labelPulseQueueLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new System.Drawing.Size(77, 18);
            this.toolStripStatusLabel5.Text = "丢弃反馈数据";
            // 
            // labelLosingMessage
            // 
            this.labelLosingMessage.AutoSize = false;
            this.labelLosingMessage.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.labelLosingMessage.Name = "labelLosingMessage";
            this.labelLosingMessage.Size = new System.Drawing.Size(100, 18);
            this.labelLosingMessage.Text = "0";
            this.labelLosingMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // X04
            // 
            this.X04.AutoSize = true;
            this.X04.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X04.Location = new System.Drawing.Point(112, 16);
            this.X04.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X04.Name = "X04";
            this.X04.Size = new System.Drawing.Size(27, 30);
            this.X04.TabIndex = 0;
            this.X04.Text = "X04";
            this.X04.UseVisualStyleBackColor = true;
            this.X04.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X05
            // 
            this.X05.AutoSize = true;
            this.X05.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X05.Location = new System.Drawing.Point(139, 16);
            this.X05.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X05.Name = "X05";
            this.X05.Size = new System.Drawing.Size(27, 30);
            this.X05.TabIndex = 0;
            this.X05.Text = "X05";
            this.X05.UseVisualStyleBackColor = true;
            this.X05.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X06
            // 
            this.X06.AutoSize = true;
            this.X06.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X06.Location = new System.Drawing.Point(166, 16);
            this.X06.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X06.Name = "X06";
            this.X06.Size = new System.Drawing.Size(27, 30);
            this.X06.TabIndex = 0;
            this.X06.Text = "X06";
            this.X06.UseVisualStyleBackColor = true;
            this.X06.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X07
            // 
            this.X07.AutoSize = true;
            this.X07.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X07.Location = new System.Drawing.Point(193, 16);
            this.X07.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X07.Name = "X07";
            this.X07.Size = new System.Drawing.Size(27, 30);
            this.X07.TabIndex = 0;
            this.X07.Text = "X07";
            this.X07.UseVisualStyleBackColor = true;
            this.X07.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X00
            // 
            this.X00.AutoSize = true;
            this.X00.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X00.Location = new System.Drawing.Point(4, 16);
            this.X00.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X00.Name = "X00";
            this.X00.Size = new System.Drawing.Size(27, 30);
            this.X00.TabIndex = 0;
            this.X00.Text = "X00";
            this.X00.UseVisualStyleBackColor = true;
            this.X00.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X01
            // 
            this.X01.AutoSize = true;
            this.X01.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X01.Location = new System.Drawing.Point(31, 16);
            this.X01.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X01.Name = "X01";
            this.X01.Size = new System.Drawing.Size(27, 30);
            this.X01.TabIndex = 0;
            this.X01.Text = "X01";
            this.X01.UseVisualStyleBackColor = true;
            this.X01.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X02
            // 
            this.X02.AutoSize = true;
            this.X02.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X02.Location = new System.Drawing.Point(58, 16);
            this.X02.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X02.Name = "X02";
            this.X02.Size = new System.Drawing.Size(27, 30);
            this.X02.TabIndex = 0;
            this.X02.Text = "X02";
            this.X02.UseVisualStyleBackColor = true;
            this.X02.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X03
            // 
            this.X03.AutoSize = true;
            this.X03.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X03.Location = new System.Drawing.Point(85, 16);
            this.X03.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X03.Name = "X03";
            this.X03.Size = new System.Drawing.Size(27, 30);
            this.X03.TabIndex = 0;
            this.X03.Text = "X03";
            this.X03.UseVisualStyleBackColor = true;
            this.X03.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // Y00
            // 
            this.Y00.AutoCheck = false;
            this.Y00.AutoSize = true;
            this.Y00.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y00.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y00.Location = new System.Drawing.Point(4, 18);
            this.Y00.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y00.Name = "Y00";
            this.Y00.Size = new System.Drawing.Size(27, 28);
            this.Y00.TabIndex = 0;
            this.Y00.Text = "Y00";
            this.Y00.UseVisualStyleBackColor = true;
            // 
            // Y01
            // 
            this.Y01.AutoCheck = false;
            this.Y01.AutoSize = true;
            this.Y01.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y01.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y01.Location = new System.Drawing.Point(31, 18);
            this.Y01.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y01.Name = "Y01";
            this.Y01.Size = new System.Drawing.Size(27, 28);
            this.Y01.TabIndex = 0;
            this.Y01.Text = "Y01";
            this.Y01.UseVisualStyleBackColor = true;
            // 
            // Y02
            // 
            this.Y02.AutoCheck = false;
            this.Y02.AutoSize = true;
            this.Y02.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y02.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y02.Location = new System.Drawing.Point(58, 18);
            this.Y02.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y02.Name = "Y02";
            this.Y02.Size = new System.Drawing.Size(27, 28);
            this.Y02.TabIndex = 0;
            this.Y02.Text = "Y02";
            this.Y02.UseVisualStyleBackColor = true;
            // 
            // Y03
            // 
            this.Y03.AutoCheck = false;
            this.Y03.AutoSize = true;
            this.Y03.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y03.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y03.Location = new System.Drawing.Point(85, 18);
            this.Y03.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y03.Name = "Y03";
            this.Y03.Size = new System.Drawing.Size(27, 28);
            this.Y03.TabIndex = 0;
            this.Y03.Text = "Y03";
            this.Y03.UseVisualStyleBackColor = true;
            // 
            // Y04
            // 
            this.Y04.AutoCheck = false;
            this.Y04.AutoSize = true;
            this.Y04.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y04.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y04.Location = new System.Drawing.Point(112, 18);
            this.Y04.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y04.Name = "Y04";
            this.Y04.Size = new System.Drawing.Size(27, 28);
            this.Y04.TabIndex = 0;
            this.Y04.Text = "Y04";
            this.Y04.UseVisualStyleBackColor = true;
            // 
            // Y05
            // 
            this.Y05.AutoCheck = false;
            this.Y05.AutoSize = true;
            this.Y05.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y05.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y05.Location = new System.Drawing.Point(139, 18);
            this.Y05.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y05.Name = "Y05";
            this.Y05.Size = new System.Drawing.Size(27, 28);
            this.Y05.TabIndex = 0;
            this.Y05.Text = "Y05";
            this.Y05.UseVisualStyleBackColor = true;
            // 
            // Y06
            // 
            this.Y06.AutoCheck = false;
            this.Y06.AutoSize = true;
            this.Y06.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y06.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y06.Location = new System.Drawing.Point(166, 18);
            this.Y06.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y06.Name = "Y06";
            this.Y06.Size = new System.Drawing.Size(27, 28);
            this.Y06.TabIndex = 0;
            this.Y06.Text = "Y06";
            this.Y06.UseVisualStyleBackColor = true;
            // 
            // Y07
            // 
            this.Y07.AutoCheck = false;
            this.Y07.AutoSize = true;
            this.Y07.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y07.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y07.Location = new System.Drawing.Point(193, 18);
            this.Y07.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y07.Name = "Y07";
            this.Y07.Size = new System.Drawing.Size(27, 28);
            this.Y07.TabIndex = 0;
            this.Y07.Text = "Y07";
            this.Y07.UseVisualStyleBackColor = true;
            // 
            // Y08
            // 
            this.Y08.AutoCheck = false;
            this.Y08.AutoSize = true;
            this.Y08.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y08.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y08.Location = new System.Drawing.Point(220, 18);
            this.Y08.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y08.Name = "Y08";
            this.Y08.Size = new System.Drawing.Size(27, 28);
            this.Y08.TabIndex = 0;
            this.Y08.Text = "Y08";
            this.Y08.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 22F);
            this.label2.ForeColor = System.Drawing.Color.SteelBlue;
            this.label2.Location = new System.Drawing.Point(4, 119);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 39);
            this.label2.TabIndex = 13;
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.Aout3);
            this.groupBox2.Controls.Add(this.Aout2);
            this.groupBox2.Controls.Add(this.Aout1);
            this.groupBox2.Controls.Add(this.Aout0);
            this.groupBox2.Location = new System.Drawing.Point(2, 222);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(161, 86);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "模拟量输出";
            // 
            // Aout3
            // 
            this.Aout3.Location = new System.Drawing.Point(56, 42);
            this.Aout3.Name = "Aout3";
            this.Aout3.Size = new System.Drawing.Size(48, 20);
            this.Aout3.TabIndex = 21;
            this.Aout3.Text = "0x1234";
            this.Aout3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Aout3.UseMnemonic = false;
            // 
            // Aout2
            // 
            this.Aout2.Location = new System.Drawing.Point(6, 42);
            this.Aout2.Name = "Aout2";
            this.Aout2.Size = new System.Drawing.Size(48, 20);
            this.Aout2.TabIndex = 10;
            this.Aout2.Text = "0x1234";
            this.Aout2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Aout2.UseMnemonic = false;
            // 
            // Aout1
            // 
            this.Aout1.Location = new System.Drawing.Point(56, 16);
            this.Aout1.Name = "Aout1";
            this.Aout1.Size = new System.Drawing.Size(48, 20);
            this.Aout1.TabIndex = 10;
            this.Aout1.Text = "0x1234";
            this.Aout1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Aout1.UseMnemonic = false;
            // 
            // Aout0
            // 
            this.Aout0.Location = new System.Drawing.Point(6, 16);
            this.Aout0.Name = "Aout0";
            this.Aout0.Size = new System.Drawing.Size(48, 20);
            this.Aout0.TabIndex = 10;
            this.Aout0.Text = "0x1234";
            this.Aout0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Aout0.UseMnemonic = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.PWME2);
            this.groupBox1.Controls.Add(this.PWME1);
            this.groupBox1.Controls.Add(this.PWME0);
            this.groupBox1.Controls.Add(this.PWMout1);
            this.groupBox1.Controls.Add(this.PWMout0);
            this.groupBox1.Location = new System.Drawing.Point(175, 258);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(161, 50);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "PWM输出";
            // 
            // PWME2
            // 
            this.PWME2.AutoCheck = false;
            this.PWME2.AutoSize = true;
            this.PWME2.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.PWME2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.PWME2.Location = new System.Drawing.Point(136, 18);
            this.PWME2.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.PWME2.Name = "PWME2";
            this.PWME2.Size = new System.Drawing.Size(21, 28);
            this.PWME2.TabIndex = 13;
            this.PWME2.Text = "E2";
            this.PWME2.UseVisualStyleBackColor = true;
            // 
            // PWME1
            // 
            this.PWME1.AutoCheck = false;
            this.PWME1.AutoSize = true;
            this.PWME1.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.PWME1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.PWME1.Location = new System.Drawing.Point(113, 18);
            this.PWME1.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.PWME1.Name = "PWME1";
            this.PWME1.Size = new System.Drawing.Size(21, 28);
            this.PWME1.TabIndex = 12;
            this.PWME1.Text = "E1";
            this.PWME1.UseVisualStyleBackColor = true;
            // 
            // PWME0
            // 
            this.PWME0.AutoCheck = false;
            this.PWME0.AutoSize = true;
            this.PWME0.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.PWME0.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.PWME0.Location = new System.Drawing.Point(90, 18);
            this.PWME0.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.PWME0.Name = "PWME0";
            this.PWME0.Size = new System.Drawing.Size(21, 28);
            this.PWME0.TabIndex = 11;
            this.PWME0.Text = "E0";
            this.PWME0.UseVisualStyleBackColor = true;
            // 
            // PWMout1
            // 
            this.PWMout1.Location = new System.Drawing.Point(52, 16);
            this.PWMout1.Name = "PWMout1";
            this.PWMout1.Size = new System.Drawing.Size(43, 20);
            this.PWMout1.TabIndex = 10;
            this.PWMout1.Text = "0x123";
            this.PWMout1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PWMout1.UseMnemonic = false;
            // 
            // PWMout0
            // 
            this.PWMout0.Location = new System.Drawing.Point(6, 16);
            this.PWMout0.Name = "PWMout0";
            this.PWMout0.Size = new System.Drawing.Size(40, 20);
            this.PWMout0.TabIndex = 10;
            this.PWMout0.Text = "0x123";
            this.PWMout0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PWMout0.UseMnemonic = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.Y08);
            this.groupBox3.Controls.Add(this.Y07);
            this.groupBox3.Controls.Add(this.Y06);
            this.groupBox3.Controls.Add(this.Y05);
            this.groupBox3.Controls.Add(this.Y04);
            this.groupBox3.Controls.Add(this.Y03);
            this.groupBox3.Controls.Add(this.Y02);
            this.groupBox3.Controls.Add(this.Y01);
            this.groupBox3.Controls.Add(this.Y00);
            this.groupBox3.Location = new System.Drawing.Point(342, 258);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(250, 50);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "数字量输出";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.X07);
            this.groupBox4.Controls.Add(this.X06);
            this.groupBox4.Controls.Add(this.X05);
            this.groupBox4.Controls.Add(this.X04);
            this.groupBox4.Controls.Add(this.X03);
            this.groupBox4.Controls.Add(this.X02);
            this.groupBox4.Controls.Add(this.X01);
            this.groupBox4.Controls.Add(this.X00);
            this.groupBox4.Location = new System.Drawing.Point(9, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(221, 84);
            this.groupBox4.TabIndex = 14;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "数字量输入";
            this.groupBox4.Enter += new System.EventHandler(this.groupBox4_Enter);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.RrackBarAIn0);
            this.groupBox5.Controls.Add(this.Ain0);
            this.groupBox5.Location = new System.Drawing.Point(258, 12);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(143, 84);
            this.groupBox5.TabIndex = 14;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "AIn0模拟量输入";
            // 
            // RrackBarAIn0
            // 
            this.RrackBarAIn0.LargeChange = 5000;
            this.RrackBarAIn0.Location = new System.Drawing.Point(6, 16);
            this.RrackBarAIn0.Maximum = 65535;
            this.RrackBarAIn0.Name = "RrackBarAIn0";
            this.RrackBarAIn0.Size = new System.Drawing.Size(131, 45);
            this.RrackBarAIn0.TabIndex = 0;
            this.RrackBarAIn0.Scroll += new System.EventHandler(this.RrackBarAIn0_Scroll);
            this.RrackBarAIn0.ValueChanged += new System.EventHandler(this.AIns_ValueChanged);
            // 
            // Ain0
            // 
            this.Ain0.Location = new System.Drawing.Point(87, 59);
            this.Ain0.Name = "Ain0";
            this.Ain0.Size = new System.Drawing.Size(48, 20);
            this.Ain0.TabIndex = 10;
            this.Ain0.Text = "0x1234";
            this.Ain0.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Ain0.UseMnemonic = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.RrackBarAIn1);
            this.groupBox6.Controls.Add(this.Ain1);
            this.groupBox6.Location = new System.Drawing.Point(428, 12);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(143, 84);
            this.groupBox6.TabIndex = 14;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "电容脉冲量";
            // 
            // RrackBarAIn1
            // 
            this.RrackBarAIn1.LargeChange = 5000;
            this.RrackBarAIn1.Location = new System.Drawing.Point(6, 16);
            this.RrackBarAIn1.Maximum = 2147483647;
            this.RrackBarAIn1.Name = "RrackBarAIn1";
            this.RrackBarAIn1.Size = new System.Drawing.Size(131, 45);
            this.RrackBarAIn1.TabIndex = 0;
            this.RrackBarAIn1.ValueChanged += new System.EventHandler(this.AIns_ValueChanged);
            // 
            // Ain1
            // 
            this.Ain1.Location = new System.Drawing.Point(55, 59);
            this.Ain1.Name = "Ain1";
            this.Ain1.Size = new System.Drawing.Size(80, 20);
            this.Ain1.TabIndex = 10;
            this.Ain1.Text = "0x1234567890";
            this.Ain1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Ain1.UseMnemonic = false;
            this.Ain1.Click += new System.EventHandler(this.Ain1_Click);
            // 
            // Comm
            // 
            this.Comm.AutoCheck = false;
            this.Comm.AutoSize = true;
            this.Comm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Comm.Location = new System.Drawing.Point(117, 139);
            this.Comm.Name = "Comm";
            this.Comm.Size = new System.Drawing.Size(46, 16);
            this.Comm.TabIndex = 15;
            this.Comm.Text = "通讯";
            this.Comm.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.FollowHeight);
            this.groupBox7.Location = new System.Drawing.Point(598, 12);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(143, 84);
            this.groupBox7.TabIndex = 16;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "随动高度";
            // 
            // FollowHeight
            // 
            this.FollowHeight.Location = new System.Drawing.Point(15, 41);
            this.FollowHeight.Name = "FollowHeight";
            this.FollowHeight.Size = new System.Drawing.Size(98, 20);
            this.FollowHeight.TabIndex = 10;
            this.FollowHeight.Text = "0x1234";
            this.FollowHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FollowHeight.UseMnemonic = false;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.FollowSpeed);
            this.groupBox8.Location = new System.Drawing.Point(769, 12);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(143, 84);
            this.groupBox8.TabIndex = 17;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "随动速度";
            // 
            // FollowSpeed
            // 
            this.FollowSpeed.Location = new System.Drawing.Point(23, 41);
            this.FollowSpeed.Name = "FollowSpeed";
            this.FollowSpeed.Size = new System.Drawing.Size(80, 20);
            this.FollowSpeed.TabIndex = 10;
            this.FollowSpeed.Text = "0x1234567890";
            this.FollowSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FollowSpeed.UseMnemonic = false;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.F2);
            this.groupBox9.Controls.Add(this.F1);
            this.groupBox9.Controls.Add(this.F0);
            this.groupBox9.Location = new System.Drawing.Point(598, 258);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(69, 50);
            this.groupBox9.TabIndex = 18;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "随动开关";
            // 
            // F2
            // 
            this.F2.AutoCheck = false;
            this.F2.AutoSize = true;
            this.F2.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.F2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.F2.Location = new System.Drawing.Point(48, 18);
            this.F2.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.F2.Name = "F2";
            this.F2.Size = new System.Drawing.Size(21, 28);
            this.F2.TabIndex = 13;
            this.F2.Text = "F2";
            this.F2.UseVisualStyleBackColor = true;
            // 
            // F1
            // 
            this.F1.AutoCheck = false;
            this.F1.AutoSize = true;
            this.F1.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.F1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.F1.Location = new System.Drawing.Point(25, 18);
            this.F1.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.F1.Name = "F1";
            this.F1.Size = new System.Drawing.Size(21, 28);
            this.F1.TabIndex = 12;
            this.F1.Text = "F1";
            this.F1.UseVisualStyleBackColor = true;
            // 
            // F0
            // 
            this.F0.AutoCheck = false;
            this.F0.AutoSize = true;
            this.F0.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.F0.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.F0.Location = new System.Drawing.Point(4, 18);
            this.F0.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.F0.Name = "F0";
            this.F0.Size = new System.Drawing.Size(21, 28);
            this.F0.TabIndex = 11;
            this.F0.Text = "F0";
            this.F0.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.FS16);
            this.groupBox10.Controls.Add(this.FS17);
            this.groupBox10.Controls.Add(this.FS18);
            this.groupBox10.Controls.Add(this.FS19);
            this.groupBox10.Controls.Add(this.FS20);
            this.groupBox10.Controls.Add(this.FS21);
            this.groupBox10.Controls.Add(this.FS22);
            this.groupBox10.Controls.Add(this.FS23);
            this.groupBox10.Controls.Add(this.FS0);
            this.groupBox10.Controls.Add(this.FS1);
            this.groupBox10.Controls.Add(this.FS2);
            this.groupBox10.Controls.Add(this.FS3);
            this.groupBox10.Controls.Add(this.FS4);
            this.groupBox10.Controls.Add(this.FS5);
            this.groupBox10.Controls.Add(this.FS6);
            this.groupBox10.Controls.Add(this.FS7);
            this.groupBox10.Controls.Add(this.FS8);
            this.groupBox10.Controls.Add(this.FS9);
            this.groupBox10.Controls.Add(this.FS10);
            this.groupBox10.Controls.Add(this.FS11);
            this.groupBox10.Controls.Add(this.FS12);
            this.groupBox10.Controls.Add(this.FS13);
            this.groupBox10.Controls.Add(this.FS14);
            this.groupBox10.Controls.Add(this.FS15);
            this.groupBox10.Location = new System.Drawing.Point(673, 169);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(271, 139);
            this.groupBox10.TabIndex = 19;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "随动状态";
            // 
            // FS16
            // 
            this.FS16.AutoSize = true;
            this.FS16.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS16.Location = new System.Drawing.Point(8, 95);
            this.FS16.Name = "FS16";
            this.FS16.Size = new System.Drawing.Size(33, 30);
            this.FS16.TabIndex = 37;
            this.FS16.Tag = "0";
            this.FS16.Text = "FS16";
            this.FS16.UseVisualStyleBackColor = true;
            this.FS16.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // FS17
            // 
            this.FS17.AutoSize = true;
            this.FS17.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS17.Location = new System.Drawing.Point(41, 95);
            this.FS17.Name = "FS17";
            this.FS17.Size = new System.Drawing.Size(33, 30);
            this.FS17.TabIndex = 38;
            this.FS17.Tag = "0";
            this.FS17.Text = "FS17";
            this.FS17.UseVisualStyleBackColor = true;
            this.FS17.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // FS18
            // 
            this.FS18.AutoSize = true;
            this.FS18.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS18.Location = new System.Drawing.Point(74, 95);
            this.FS18.Name = "FS18";
            this.FS18.Size = new System.Drawing.Size(33, 30);
            this.FS18.TabIndex = 39;
            this.FS18.Tag = "0";
            this.FS18.Text = "FS18";
            this.FS18.UseVisualStyleBackColor = true;
            this.FS18.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // FS19
            // 
            this.FS19.AutoSize = true;
            this.FS19.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS19.Location = new System.Drawing.Point(107, 95);
            this.FS19.Name = "FS19";
            this.FS19.Size = new System.Drawing.Size(33, 30);
            this.FS19.TabIndex = 40;
            this.FS19.Tag = "0";
            this.FS19.Text = "FS19";
            this.FS19.UseVisualStyleBackColor = true;
            this.FS19.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // FS20
            // 
            this.FS20.AutoSize = true;
            this.FS20.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS20.Location = new System.Drawing.Point(140, 95);
            this.FS20.Name = "FS20";
            this.FS20.Size = new System.Drawing.Size(33, 30);
            this.FS20.TabIndex = 41;
            this.FS20.Tag = "0";
            this.FS20.Text = "FS20";
            this.FS20.UseVisualStyleBackColor = true;
            this.FS20.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // FS21
            // 
            this.FS21.AutoSize = true;
            this.FS21.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS21.Location = new System.Drawing.Point(173, 95);
            this.FS21.Name = "FS21";
            this.FS21.Size = new System.Drawing.Size(33, 30);
            this.FS21.TabIndex = 42;
            this.FS21.Tag = "0";
            this.FS21.Text = "FS21";
            this.FS21.UseVisualStyleBackColor = true;
            this.FS21.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // FS22
            // 
            this.FS22.AutoSize = true;
            this.FS22.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS22.Location = new System.Drawing.Point(206, 95);
            this.FS22.Name = "FS22";
            this.FS22.Size = new System.Drawing.Size(33, 30);
            this.FS22.TabIndex = 43;
            this.FS22.Tag = "0";
            this.FS22.Text = "FS22";
            this.FS22.UseVisualStyleBackColor = true;
            this.FS22.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // FS23
            // 
            this.FS23.AutoSize = true;
            this.FS23.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS23.Location = new System.Drawing.Point(239, 95);
            this.FS23.Name = "FS23";
            this.FS23.Size = new System.Drawing.Size(33, 30);
            this.FS23.TabIndex = 44;
            this.FS23.Tag = "0";
            this.FS23.Text = "FS23";
            this.FS23.UseVisualStyleBackColor = true;
            this.FS23.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // FS0
            // 
            this.FS0.AutoSize = true;
            this.FS0.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS0.Location = new System.Drawing.Point(8, 20);
            this.FS0.Name = "FS0";
            this.FS0.Size = new System.Drawing.Size(33, 30);
            this.FS0.TabIndex = 22;
            this.FS0.Tag = "0";
            this.FS0.Text = "FS00";
            this.FS0.UseVisualStyleBackColor = true;
            this.FS0.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // FS1
            // 
            this.FS1.AutoSize = true;
            this.FS1.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS1.Location = new System.Drawing.Point(41, 20);
            this.FS1.Name = "FS1";
            this.FS1.Size = new System.Drawing.Size(33, 30);
            this.FS1.TabIndex = 21;
            this.FS1.Tag = "0";
            this.FS1.Text = "FS01";
            this.FS1.UseVisualStyleBackColor = true;
            this.FS1.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // FS2
            // 
            this.FS2.AutoSize = true;
            this.FS2.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS2.Location = new System.Drawing.Point(74, 20);
            this.FS2.Name = "FS2";
            this.FS2.Size = new System.Drawing.Size(33, 30);
            this.FS2.TabIndex = 23;
            this.FS2.Tag = "0";
            this.FS2.Text = "FS02";
            this.FS2.UseVisualStyleBackColor = true;
            this.FS2.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // FS3
            // 
            this.FS3.AutoSize = true;
            this.FS3.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS3.Location = new System.Drawing.Point(107, 20);
            this.FS3.Name = "FS3";
            this.FS3.Size = new System.Drawing.Size(33, 30);
            this.FS3.TabIndex = 24;
            this.FS3.Tag = "0";
            this.FS3.Text = "FS03";
            this.FS3.UseVisualStyleBackColor = true;
            this.FS3.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // FS4
            // 
            this.FS4.AutoSize = true;
            this.FS4.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS4.Location = new System.Drawing.Point(140, 20);
            this.FS4.Name = "FS4";
            this.FS4.Size = new System.Drawing.Size(33, 30);
            this.FS4.TabIndex = 25;
            this.FS4.Tag = "0";
            this.FS4.Text = "FS04";
            this.FS4.UseVisualStyleBackColor = true;
            this.FS4.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // FS5
            // 
            this.FS5.AutoSize = true;
            this.FS5.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS5.Location = new System.Drawing.Point(173, 20);
            this.FS5.Name = "FS5";
            this.FS5.Size = new System.Drawing.Size(33, 30);
            this.FS5.TabIndex = 26;
            this.FS5.Tag = "0";
            this.FS5.Text = "FS05";
            this.FS5.UseVisualStyleBackColor = true;
            this.FS5.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // FS6
            // 
            this.FS6.AutoSize = true;
            this.FS6.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS6.Location = new System.Drawing.Point(206, 20);
            this.FS6.Name = "FS6";
            this.FS6.Size = new System.Drawing.Size(33, 30);
            this.FS6.TabIndex = 27;
            this.FS6.Tag = "0";
            this.FS6.Text = "FS06";
            this.FS6.UseVisualStyleBackColor = true;
            this.FS6.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // FS7
            // 
            this.FS7.AutoSize = true;
            this.FS7.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS7.Location = new System.Drawing.Point(239, 20);
            this.FS7.Name = "FS7";
            this.FS7.Size = new System.Drawing.Size(33, 30);
            this.FS7.TabIndex = 28;
            this.FS7.Tag = "0";
            this.FS7.Text = "FS07";
            this.FS7.UseVisualStyleBackColor = true;
            this.FS7.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // FS8
            // 
            this.FS8.AutoSize = true;
            this.FS8.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS8.Location = new System.Drawing.Point(8, 59);
            this.FS8.Name = "FS8";
            this.FS8.Size = new System.Drawing.Size(33, 30);
            this.FS8.TabIndex = 29;
            this.FS8.Tag = "0";
            this.FS8.Text = "FS08";
            this.FS8.UseVisualStyleBackColor = true;
            this.FS8.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // FS9
            // 
            this.FS9.AutoSize = true;
            this.FS9.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS9.Location = new System.Drawing.Point(41, 59);
            this.FS9.Name = "FS9";
            this.FS9.Size = new System.Drawing.Size(33, 30);
            this.FS9.TabIndex = 30;
            this.FS9.Tag = "0";
            this.FS9.Text = "FS09";
            this.FS9.UseVisualStyleBackColor = true;
            this.FS9.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // FS10
            // 
            this.FS10.AutoSize = true;
            this.FS10.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS10.Location = new System.Drawing.Point(74, 59);
            this.FS10.Name = "FS10";
            this.FS10.Size = new System.Drawing.Size(33, 30);
            this.FS10.TabIndex = 31;
            this.FS10.Tag = "0";
            this.FS10.Text = "FS10";
            this.FS10.UseVisualStyleBackColor = true;
            this.FS10.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // FS11
            // 
            this.FS11.AutoSize = true;
            this.FS11.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS11.Location = new System.Drawing.Point(107, 59);
            this.FS11.Name = "FS11";
            this.FS11.Size = new System.Drawing.Size(33, 30);
            this.FS11.TabIndex = 32;
            this.FS11.Tag = "0";
            this.FS11.Text = "FS11";
            this.FS11.UseVisualStyleBackColor = true;
            this.FS11.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // FS12
            // 
            this.FS12.AutoSize = true;
            this.FS12.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS12.Location = new System.Drawing.Point(140, 59);
            this.FS12.Name = "FS12";
            this.FS12.Size = new System.Drawing.Size(33, 30);
            this.FS12.TabIndex = 33;
            this.FS12.Tag = "0";
            this.FS12.Text = "FS12";
            this.FS12.UseVisualStyleBackColor = true;
            this.FS12.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // FS13
            // 
            this.FS13.AutoSize = true;
            this.FS13.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS13.Location = new System.Drawing.Point(173, 59);
            this.FS13.Name = "FS13";
            this.FS13.Size = new System.Drawing.Size(33, 30);
            this.FS13.TabIndex = 34;
            this.FS13.Tag = "0";
            this.FS13.Text = "FS13";
            this.FS13.UseVisualStyleBackColor = true;
            this.FS13.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // FS14
            // 
            this.FS14.AutoSize = true;
            this.FS14.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS14.Location = new System.Drawing.Point(206, 59);
            this.FS14.Name = "FS14";
            this.FS14.Size = new System.Drawing.Size(33, 30);
            this.FS14.TabIndex = 35;
            this.FS14.Tag = "0";
            this.FS14.Text = "FS14";
            this.FS14.UseVisualStyleBackColor = true;
            this.FS14.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // FS15
            // 
            this.FS15.AutoSize = true;
            this.FS15.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.FS15.Location = new System.Drawing.Point(239, 59);
            this.FS15.Name = "FS15";
            this.FS15.Size = new System.Drawing.Size(33, 30);
            this.FS15.TabIndex = 36;
            this.FS15.Tag = "0";
            this.FS15.Text = "FS15";
            this.FS15.UseVisualStyleBackColor = true;
            this.FS15.CheckedChanged += new System.EventHandler(this.FS_CheckedChangde);
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.EncoderDir);
            this.groupBox11.Controls.Add(this.AlarmReset0);
            this.groupBox11.Controls.Add(this.ServoOn0);
            this.groupBox11.Controls.Add(this.AxisAlarm0);
            this.groupBox11.Controls.Add(this.AxisText0);
            this.groupBox11.Location = new System.Drawing.Point(175, 102);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(128, 150);
            this.groupBox11.TabIndex = 20;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "轴";
            // 
            // EncoderDir
            // 
            this.EncoderDir.AutoSize = true;
            this.EncoderDir.Location = new System.Drawing.Point(13, 120);
            this.EncoderDir.Name = "EncoderDir";
            this.EncoderDir.Size = new System.Drawing.Size(84, 16);
            this.EncoderDir.TabIndex = 2;
            this.EncoderDir.Tag = "0";
            this.EncoderDir.Text = "编码器方向";
            this.EncoderDir.UseVisualStyleBackColor = true;
            this.EncoderDir.CheckedChanged += new System.EventHandler(this.EncoderDir_CheckedChanged);
            // 
            // AlarmReset0
            // 
            this.AlarmReset0.AutoCheck = false;
            this.AlarmReset0.AutoSize = true;
            this.AlarmReset0.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset0.Location = new System.Drawing.Point(13, 98);
            this.AlarmReset0.Name = "AlarmReset0";
            this.AlarmReset0.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset0.TabIndex = 1;
            this.AlarmReset0.Text = "报警清除";
            this.AlarmReset0.UseVisualStyleBackColor = true;
            // 
            // ServoOn0
            // 
            this.ServoOn0.AutoCheck = false;
            this.ServoOn0.AutoSize = true;
            this.ServoOn0.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn0.Location = new System.Drawing.Point(13, 76);
            this.ServoOn0.Name = "ServoOn0";
            this.ServoOn0.Size = new System.Drawing.Size(58, 16);
            this.ServoOn0.TabIndex = 1;
            this.ServoOn0.Text = "伺服ON";
            this.ServoOn0.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm0
            // 
            this.AxisAlarm0.AutoSize = true;
            this.AxisAlarm0.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm0.Name = "AxisAlarm0";
            this.AxisAlarm0.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm0.TabIndex = 1;
            this.AxisAlarm0.Tag = "0";
            this.AxisAlarm0.Text = "伺服报警";
            this.AxisAlarm0.UseVisualStyleBackColor = true;
            this.AxisAlarm0.CheckedChanged += new System.EventHandler(this.AxisAlarm0_CheckedChanged);
            // 
            // AxisText0
            // 
            this.AxisText0.Location = new System.Drawing.Point(7, 21);
            this.AxisText0.Name = "AxisText0";
            this.AxisText0.Size = new System.Drawing.Size(115, 30);
            this.AxisText0.TabIndex = 0;
            this.AxisText0.Text = "C: 0x12345678\r\nF: 0x12345678\r\n";
            this.AxisText0.UseMnemonic = false;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.RrackBarAIn3);
            this.groupBox12.Controls.Add(this.AIn3);
            this.groupBox12.Location = new System.Drawing.Point(428, 119);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(143, 84);
            this.groupBox12.TabIndex = 15;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "AIn3模拟量输入";
            // 
            // RrackBarAIn3
            // 
            this.RrackBarAIn3.LargeChange = 5000;
            this.RrackBarAIn3.Location = new System.Drawing.Point(6, 16);
            this.RrackBarAIn3.Maximum = 65535;
            this.RrackBarAIn3.Name = "RrackBarAIn3";
            this.RrackBarAIn3.Size = new System.Drawing.Size(131, 45);
            this.RrackBarAIn3.TabIndex = 0;
            this.RrackBarAIn3.ValueChanged += new System.EventHandler(this.AIns_ValueChanged);
            // 
            // AIn3
            // 
            this.AIn3.Location = new System.Drawing.Point(87, 59);
            this.AIn3.Name = "AIn3";
            this.AIn3.Size = new System.Drawing.Size(48, 20);
            this.AIn3.TabIndex = 10;
            this.AIn3.Text = "0x1234";
            this.AIn3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AIn3.UseMnemonic = false;
            // 
            // FormEX37
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(948, 339);
            this.Controls.Add(this.groupBox12);
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.Comm);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormEX37";
            this.Text = "端子板仿真器";
            this.Load += new System.EventHandler(this.FormEX37_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RrackBarAIn0)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RrackBarAIn1)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RrackBarAIn3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

	}
}
