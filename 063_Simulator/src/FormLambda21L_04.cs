/*
 * Shows a live view of the shared simulated controller object Program.Lambda_LD21L_04 and lets the
 * user change its inputs. Input-port boxes, servo-alarm boxes, encoder-direction boxes, hand-wheel
 * radio buttons and the mouse wheel each write straight into the model from their event handlers.
 * Outputs, axis pulse counts, axis status and communication counters flow the other way: UpdateUI
 * copies them onto read-only controls once from the constructor and then on every tick of a 333 ms
 * Windows Forms timer. The constructor's order matters, because InitializeComponent must create
 * the controls before the X and Y arrays are filled by name, and both arrays must be filled before
 * the first UpdateUI call reads them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
namespace Simulator
{
    /// <summary>
    /// Description of FormLambda21L_04.
    /// </summary>
    public class FormLambda21L_04 : Form
    {
        /// <summary>
        /// Maps input-port index i to the checkbox named "X" plus i in two digits. The designer
        /// defines X00 to X37, so InPorts.Length must not exceed 38, or the name lookup in the
        /// constructor finds nothing and list[0] throws.
        /// </summary>
        CheckBox[] X = null;
        /// <summary>
        /// Maps output-port index i to the checkbox "Yii". The designer defines Y00 to Y17, so
        /// OutPorts.Length must not exceed 18 for the same reason.
        /// </summary>
        CheckBox[] Y = null;
        /// <summary>
        /// This is a System.Windows.Forms timer, so OnTimerTick runs on the UI thread and can set
        /// control properties directly.
        /// </summary>
        Timer m_timerDevice;
        public FormLambda21L_04()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            // The same type name is shown both in the large label and after " - " in the window
            // title.
            lblTypeName.Text = Program.typeName;
            this.Text += " - " + Program.typeName;

            // The wheel handler is attached here rather than in InitializeComponent; MouseDown
            // gives the label focus, and Enter and Leave recolour it.
            HandWheelCounter.MouseWheel += HandWheelCounter_MouseWheel;

            int inports = Program.Lambda_LD21L_04.InPorts.Length;
            int outports = Program.Lambda_LD21L_04.OutPorts.Length;
            this.X = new CheckBox[inports];
            this.Y = new CheckBox[outports];

            for(int i = 0; i < inports; ++i)
            {
                // For example, i = 5 gives "X05" and i = 12 gives "X12", which must match the
                // designer's Name values. Find is called with searchAll true because the boxes sit
                // inside flow-layout panels, not directly on the form.
                string cname = string.Format("X{0:d2}", i);
                Control[] list = this.Controls.Find(cname, true);
                this.X[i] = list[0] as CheckBox;
            }
            for(int i = 0; i < outports; ++i)
            {
                string cname = string.Format("Y{0:d2}", i);
                Control[] list = this.Controls.Find(cname, true);
                this.Y[i] = list[0] as CheckBox;
            }
            // Seeding input and alarm boxes here raises their CheckedChanged handlers, which write
            // the same values back into the model.
            this.UpdateUI(true);

            // The timer is created after the first UpdateUI. Its ticks arrive through the message
            // loop, so none can run before the constructor returns.
            this.m_timerDevice = new Timer();
            this.m_timerDevice.Enabled = true;
            this.m_timerDevice.Interval = 333;
            this.m_timerDevice.Tick += OnTimerTick;
        }

        /// <summary>
        /// Puts msg into the rightmost status-strip label, which the designer colours red. A later
        /// call replaces the previous text.
        /// </summary>
        public void ErrorHandler(string msg)
        {
            toolStripStatusLabelError.Text = msg;
        }
        void InPort_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox ck = sender as CheckBox;
            // Relies on the box text matching its name: "X07" becomes "07" after Substring(1),
            // which parses to port 7. A text without a numeric tail would throw here.
            int no = int.Parse(ck.Text.Substring(1));
            Program.Lambda_LD21L_04.InPorts[no] = ck.Checked;
        }
        void OnTimerTick(object sender, EventArgs e)
        {
            this.UpdateUI(false);
        }
        void UpdateUI(bool first_time)
        {
            // Y was sized from OutPorts.Length in the constructor, so this loop stays in bounds as
            // long as that length does not change.
            int no =Program.Lambda_LD21L_04.OutPorts.Length;
            for(int i = 0; i < no; ++i)
            {
                this.Y[i].Checked = Program.Lambda_LD21L_04.OutPorts[i];
            }
                    
            // C is the command pulse and E is the encoder pulse. "N0" adds group separators and no
            // decimals, so 1234567 shows as "1,234,567" in an en-US culture.
            this.AxisText0.Text = string.Format("C: {0}\nE: {1}", Program.Lambda_LD21L_04.Axes[0].CommandPulse.ToString("N0"), Program.Lambda_LD21L_04.Axes[0].EncoderPulse.ToString("N0"));
            this.AxisText1.Text = string.Format("C: {0}\nE: {1}", Program.Lambda_LD21L_04.Axes[1].CommandPulse.ToString("N0"), Program.Lambda_LD21L_04.Axes[1].EncoderPulse.ToString("N0"));
            this.AxisText2.Text = string.Format("C: {0}\nE: {1}", Program.Lambda_LD21L_04.Axes[2].CommandPulse.ToString("N0"), Program.Lambda_LD21L_04.Axes[2].EncoderPulse.ToString("N0"));
            this.AxisText3.Text = string.Format("C: {0}\nE: {1}", Program.Lambda_LD21L_04.Axes[3].CommandPulse.ToString("N0"), Program.Lambda_LD21L_04.Axes[3].EncoderPulse.ToString("N0"));
            this.AxisText4.Text = string.Format("C: {0}\nE: {1}", Program.Lambda_LD21L_04.Axes[4].CommandPulse.ToString("N0"), Program.Lambda_LD21L_04.Axes[4].EncoderPulse.ToString("N0"));
            
            // Enable, ServoOn and AlarmReset are shown on boxes with AutoCheck false, so the user
            // cannot toggle them; only this refresh changes them.
            this.AxisEnable0.Checked = Program.Lambda_LD21L_04.Axes[0].Enable;
            this.AxisEnable1.Checked = Program.Lambda_LD21L_04.Axes[1].Enable;
            this.AxisEnable2.Checked = Program.Lambda_LD21L_04.Axes[2].Enable;
            this.AxisEnable3.Checked = Program.Lambda_LD21L_04.Axes[3].Enable;
            this.AxisEnable4.Checked = Program.Lambda_LD21L_04.Axes[4].Enable;
            
            this.ServoOn0.Checked = Program.Lambda_LD21L_04.Axes[0].ServoOn;
            this.ServoOn1.Checked = Program.Lambda_LD21L_04.Axes[1].ServoOn;
            this.ServoOn2.Checked = Program.Lambda_LD21L_04.Axes[2].ServoOn;
            this.ServoOn3.Checked = Program.Lambda_LD21L_04.Axes[3].ServoOn;
            this.ServoOn4.Checked = Program.Lambda_LD21L_04.Axes[4].ServoOn;
                       
            this.AlarmReset0.Checked = Program.Lambda_LD21L_04.Axes[0].AlarmReset;
            this.AlarmReset1.Checked = Program.Lambda_LD21L_04.Axes[1].AlarmReset;
            this.AlarmReset2.Checked = Program.Lambda_LD21L_04.Axes[2].AlarmReset;
            this.AlarmReset3.Checked = Program.Lambda_LD21L_04.Axes[3].AlarmReset;
            this.AlarmReset4.Checked = Program.Lambda_LD21L_04.Axes[4].AlarmReset;

            // Index 5, the sixth axis, is read only for the LD22L04 controller type; otherwise the
            // refresh stops at axis index 4.
            if (Program.controllerType == Program.ControllerType.LD22L04)
            {
                this.AxisText5.Text = string.Format("C: {0}\nE: {1}", Program.Lambda_LD21L_04.Axes[5].CommandPulse.ToString("N0"), Program.Lambda_LD21L_04.Axes[5].EncoderPulse.ToString("N0"));
                this.AxisEnable5.Checked = Program.Lambda_LD21L_04.Axes[5].Enable;
                this.ServoOn5.Checked = Program.Lambda_LD21L_04.Axes[5].ServoOn;
                this.AlarmReset5.Checked = Program.Lambda_LD21L_04.Axes[5].AlarmReset;
            }

            this.AVC.Text = "AVC: " + Program.Lambda_LD21L_04.AVCs[0].ToString();
            this.CYCLE.Text = "CYCLE: " + Program.Lambda_LD21L_04.CYCLEs.ToString() + "us";
            // The Comm box is checked only when both pipes exist and both report IsConnected.
            // Either one missing or disconnected clears it.
            this.Comm.Checked = Program.Lambda_LD21L_04.UpPort.m_WritePipe != null && Program.Lambda_LD21L_04.UpPort.m_WritePipe.IsConnected && Program.Lambda_LD21L_04.UpPort.m_ReadPipe != null && Program.Lambda_LD21L_04.UpPort.m_ReadPipe.IsConnected;
            // The prefix picks one of three strings: the third when the read pipe is null, the
            // first when it is connected, and the second otherwise. The message count with group
            // separators follows it. The next line does the same for the write pipe.
            this.labelNumofDownMessage.Text = (Program.Lambda_LD21L_04.UpPort.m_ReadPipe != null ? (Program.Lambda_LD21L_04.UpPort.m_ReadPipe.IsConnected ? "(连接) " : "(断开) ") : "(无效) ") + Program.Lambda_LD21L_04.UpPort.m_NumofReadMessage.ToString("N0");
            this.labelNumofUpMessage.Text = (Program.Lambda_LD21L_04.UpPort.m_WritePipe != null ? (Program.Lambda_LD21L_04.UpPort.m_WritePipe.IsConnected ? "(连接) " : "(断开) ") : "(无效) ") + Program.Lambda_LD21L_04.UpPort.m_NumofWrittenMessage.ToString("N0");
            this.labelUpQueueLength.Text = Program.Lambda_LD21L_04.UpPort.m_NumofWaittingMessage.ToString();
            this.labelPulseQueueLength.Text = Program.Lambda_LD21L_04.m_PulseQueue.Count.ToString();
            this.labelLosingMessage.Text = Program.Lambda_LD21L_04.NumofLosingMessage.ToString();

            // Input boxes and alarm boxes are edited by the user through their handlers, so they
            // are copied from the model only on the first call. Later ticks therefore never
            // overwrite a user's click with model state.
            if (first_time)
            {
                int ins = Program.Lambda_LD21L_04.InPorts.Length;
                for (int i = 0; i < ins; ++i)
                {
                    this.X[i].Checked = Program.Lambda_LD21L_04.InPorts[i];
                }
                this.AxisAlarm0.Checked = Program.Lambda_LD21L_04.Axes[0].Alarm;
                this.AxisAlarm1.Checked = Program.Lambda_LD21L_04.Axes[1].Alarm;
                this.AxisAlarm2.Checked = Program.Lambda_LD21L_04.Axes[2].Alarm;
                this.AxisAlarm3.Checked = Program.Lambda_LD21L_04.Axes[3].Alarm;
                this.AxisAlarm4.Checked = Program.Lambda_LD21L_04.Axes[4].Alarm;
                // Exactly one of the two group boxes is visible: the axis-6 box for LD22L04, and
                // the hand-wheel box for every other type.
                if (Program.controllerType == Program.ControllerType.LD22L04)
                {
                    this.AxisAlarm5.Checked = Program.Lambda_LD21L_04.Axes[5].Alarm;
                    this.groupBox6.Visible = false;
                    this.groupBox7.Visible = true;
                }
                else
                {
                    this.groupBox6.Visible = true;
                    this.groupBox7.Visible = false;
                }
                // The model's AxisNo codes 0, 1, 2, 4 and 8 match the Tag values of HW_NONE, HW_X,
                // HW_Y, HW_Z and HW_4. Any other value leaves every button as it was.
                int v = Program.Lambda_LD21L_04.HandWheels[0].AxisNo;
                switch (v)
                {
                    case 0:
                        this.HW_NONE.Checked = true;
                        break;
                    case 1:
                        this.HW_X.Checked = true;
                        break;
                    case 2:
                        this.HW_Y.Checked = true;
                        break;
                    case 4:
                        this.HW_Z.Checked = true;
                        break;
                    case 8:
                        this.HW_4.Checked = true;
                        break;
                }
                // Ratio codes 1, 2 and 4 match the Tags of the buttons labelled 1, 10 and 100.
                // Checking a button here fires HW_Ratio_CheckedChanged, which writes the same code
                // back.
                v = Program.Lambda_LD21L_04.HandWheels[0].Ratio;
                switch (v)
                {
                    case 1:
                        this.HW_X1.Checked = true;
                        break;
                    case 2:
                        this.HW_X10.Checked = true;
                        break;
                    case 4:
                        this.HW_X100.Checked = true;
                        break;
                }
            }
        }
        void AxisAlarm_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox ck = sender as CheckBox;
            // Tag holds the zero-based axis index as a string, "0" to "5", set in the designer.
            int no = Convert.ToInt32(ck.Tag);
            Program.Lambda_LD21L_04.Axes[no].Alarm = ck.Checked;
        }
        void HW_AxisNo_CheckedChanged(object sender, EventArgs e)
        {
            // This handler is attached to every button in this panel, so it runs both for the
            // button being cleared and for the one being set. Each time it stores the Tag of
            // whichever button in the panel is checked at that moment. If none is checked,
            // FirstOrDefault yields null and reading rb.Tag throws.
            RadioButton rb = flowLayoutPanel11.Controls.OfType<RadioButton>().Where(b => b.Checked).FirstOrDefault();
            Program.Lambda_LD21L_04.HandWheels[0].AxisNo = Convert.ToInt32(rb.Tag);
        }
        void HW_Ratio_CheckedChanged(object sender, EventArgs e)
        {
            // Works like the axis handler above, but for the ratio panel. The stored value is the
            // Tag code 1, 2 or 4, not the displayed 1, 10 or 100.
            RadioButton rb = flowLayoutPanel10.Controls.OfType<RadioButton>().Where(b => b.Checked).FirstOrDefault();
            Program.Lambda_LD21L_04.HandWheels[0].Ratio = Convert.ToInt32(rb.Tag);
        }
        void HandWheelCounter_MouseWheel(object sender, MouseEventArgs e)
        {
            // Integer division by 120 counts whole notches, and each notch adds 4. A Delta of 120
            // adds 4, a Delta of -240 subtracts 8, and any Delta between -119 and 119 adds 0.
            Program.Lambda_LD21L_04.HandWheels[0].Counter += (e.Delta / 120) * 4;
            this.HandWheelCounter.Text = "手轮计数: " + Program.Lambda_LD21L_04.HandWheels[0].Counter.ToString();
        }
        void HandWheelCounter_MouseDown(object sender, MouseEventArgs e)
        {
            // Focusing the label is what raises the Enter and Leave handlers below, which change
            // its background.
            this.HandWheelCounter.Focus();
            
        }
        void HandWheelCounter_Enter(object sender, EventArgs e)
        {
            // The darker background shows that the counter label has focus. Leave restores the
            // normal control colour.
            this.HandWheelCounter.BackColor = System.Drawing.SystemColors.ControlDark;
            
        }
        void HandWheelCounter_Leave(object sender, EventArgs e)
        {
            this.HandWheelCounter.BackColor = System.Drawing.SystemColors.Control;
            
        }

        void Parameters_Click(object sender, EventArgs e)
        {
            // The dialog receives the model's Axes array itself. ShowDialog blocks this handler
            // until the dialog closes.
            ParameterBox pb = new ParameterBox(Program.Lambda_LD21L_04.Axes);
            pb.ShowDialog();
        }
        void EncoderDir_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox ck = sender as CheckBox;
            // The as-cast yields null for any sender that is not a CheckBox; the handler then
            // ignores the event.
            if (ck == null)
                return;
            int no = Convert.ToInt32(ck.Tag);
            // Checked gives +1 and unchecked gives -1. The designer sets Checked before attaching
            // this handler, so the designer's initial box state does not reach the model. Only
            // later changes do.
            Program.Lambda_LD21L_04.Axes[no].EncoderDir = ck.Checked ? 1 : -1;
        }
        void ShowListSN(object sender, EventArgs e)
        {
            string strListSN = string.Empty;
            // Joins every entry with a trailing tab, so the list {3, 9} shows as "3\t9\t". An
            // empty list shows an empty message box.
            foreach(UInt32 u in Program.Lambda_LD21L_04.m_ListSN)
            {
                strListSN += u.ToString() + "\t";
            }
            MessageBox.Show(strListSN);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose call, where disposing
            // is true, and only if it was created.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Creates and lays out all controls. Every X box is wired to InPort_CheckedChanged. The Y
        /// boxes, Comm and the per-axis Enable, ServoOn and AlarmReset boxes have AutoCheck false,
        /// so only code changes them. Tag strings carry the axis index or the hand-wheel code read
        /// by the handlers. The hand-wheel group starts hidden until UpdateUI(true) chooses which
        /// group to show.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLambda21L_04));
            this.X00 = new System.Windows.Forms.CheckBox();
            this.X01 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.X02 = new System.Windows.Forms.CheckBox();
            this.X03 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.X04 = new System.Windows.Forms.CheckBox();
            this.X05 = new System.Windows.Forms.CheckBox();
            this.X06 = new System.Windows.Forms.CheckBox();
            this.X07 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.X08 = new System.Windows.Forms.CheckBox();
            this.X09 = new System.Windows.Forms.CheckBox();
            this.X10 = new System.Windows.Forms.CheckBox();
            this.X11 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.X12 = new System.Windows.Forms.CheckBox();
            this.X13 = new System.Windows.Forms.CheckBox();
            this.X14 = new System.Windows.Forms.CheckBox();
            this.X15 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.X16 = new System.Windows.Forms.CheckBox();
            this.X17 = new System.Windows.Forms.CheckBox();
            this.X18 = new System.Windows.Forms.CheckBox();
            this.X19 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
            this.X20 = new System.Windows.Forms.CheckBox();
            this.X21 = new System.Windows.Forms.CheckBox();
            this.X22 = new System.Windows.Forms.CheckBox();
            this.X23 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel7 = new System.Windows.Forms.FlowLayoutPanel();
            this.X24 = new System.Windows.Forms.CheckBox();
            this.X25 = new System.Windows.Forms.CheckBox();
            this.X26 = new System.Windows.Forms.CheckBox();
            this.X27 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel9 = new System.Windows.Forms.FlowLayoutPanel();
            this.Y00 = new System.Windows.Forms.CheckBox();
            this.Y01 = new System.Windows.Forms.CheckBox();
            this.Y02 = new System.Windows.Forms.CheckBox();
            this.Y03 = new System.Windows.Forms.CheckBox();
            this.Y04 = new System.Windows.Forms.CheckBox();
            this.Y05 = new System.Windows.Forms.CheckBox();
            this.Y06 = new System.Windows.Forms.CheckBox();
            this.Y07 = new System.Windows.Forms.CheckBox();
            this.Y08 = new System.Windows.Forms.CheckBox();
            this.Y09 = new System.Windows.Forms.CheckBox();
            this.Y10 = new System.Windows.Forms.CheckBox();
            this.Y11 = new System.Windows.Forms.CheckBox();
            this.Y12 = new System.Windows.Forms.CheckBox();
            this.Y13 = new System.Windows.Forms.CheckBox();
            this.Y14 = new System.Windows.Forms.CheckBox();
            this.Y15 = new System.Windows.Forms.CheckBox();
            this.Y16 = new System.Windows.Forms.CheckBox();
            this.Y17 = new System.Windows.Forms.CheckBox();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.cb_EncoderDirection1 = new System.Windows.Forms.CheckBox();
            this.AlarmReset0 = new System.Windows.Forms.CheckBox();
            this.ServoOn0 = new System.Windows.Forms.CheckBox();
            this.AxisEnable0 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm0 = new System.Windows.Forms.CheckBox();
            this.AxisText0 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cb_EncoderDirection2 = new System.Windows.Forms.CheckBox();
            this.AlarmReset1 = new System.Windows.Forms.CheckBox();
            this.ServoOn1 = new System.Windows.Forms.CheckBox();
            this.AxisEnable1 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm1 = new System.Windows.Forms.CheckBox();
            this.AxisText1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cb_EncoderDirection3 = new System.Windows.Forms.CheckBox();
            this.AlarmReset2 = new System.Windows.Forms.CheckBox();
            this.ServoOn2 = new System.Windows.Forms.CheckBox();
            this.AxisEnable2 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm2 = new System.Windows.Forms.CheckBox();
            this.AxisText2 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cb_EncoderDirection4 = new System.Windows.Forms.CheckBox();
            this.AlarmReset3 = new System.Windows.Forms.CheckBox();
            this.ServoOn3 = new System.Windows.Forms.CheckBox();
            this.AxisEnable3 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm3 = new System.Windows.Forms.CheckBox();
            this.AxisText3 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cb_EncoderDirection5 = new System.Windows.Forms.CheckBox();
            this.AlarmReset4 = new System.Windows.Forms.CheckBox();
            this.ServoOn4 = new System.Windows.Forms.CheckBox();
            this.AxisEnable4 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm4 = new System.Windows.Forms.CheckBox();
            this.AxisText4 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel10 = new System.Windows.Forms.FlowLayoutPanel();
            this.HW_X1 = new System.Windows.Forms.RadioButton();
            this.HW_X10 = new System.Windows.Forms.RadioButton();
            this.HW_X100 = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanel11 = new System.Windows.Forms.FlowLayoutPanel();
            this.HW_NONE = new System.Windows.Forms.RadioButton();
            this.HW_X = new System.Windows.Forms.RadioButton();
            this.HW_Y = new System.Windows.Forms.RadioButton();
            this.HW_Z = new System.Windows.Forms.RadioButton();
            this.HW_4 = new System.Windows.Forms.RadioButton();
            this.HandWheelCounter = new System.Windows.Forms.Label();
            this.Comm = new System.Windows.Forms.CheckBox();
            this.lblTypeName = new System.Windows.Forms.Label();
            this.AVC = new System.Windows.Forms.Label();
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
            this.toolStripStatusLabelError = new System.Windows.Forms.ToolStripStatusLabel();
            this.Parameters = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btnEX27 = new System.Windows.Forms.Button();
            this.flowLayoutPanel12 = new System.Windows.Forms.FlowLayoutPanel();
            this.X28 = new System.Windows.Forms.CheckBox();
            this.X29 = new System.Windows.Forms.CheckBox();
            this.X30 = new System.Windows.Forms.CheckBox();
            this.X31 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel13 = new System.Windows.Forms.FlowLayoutPanel();
            this.X32 = new System.Windows.Forms.CheckBox();
            this.X33 = new System.Windows.Forms.CheckBox();
            this.X34 = new System.Windows.Forms.CheckBox();
            this.X35 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel14 = new System.Windows.Forms.FlowLayoutPanel();
            this.X36 = new System.Windows.Forms.CheckBox();
            this.X37 = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.cb_EncoderDirection6 = new System.Windows.Forms.CheckBox();
            this.AlarmReset5 = new System.Windows.Forms.CheckBox();
            this.ServoOn5 = new System.Windows.Forms.CheckBox();
            this.AxisEnable5 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm5 = new System.Windows.Forms.CheckBox();
            this.AxisText5 = new System.Windows.Forms.Label();
            this.CYCLE = new System.Windows.Forms.Label();
            this.communication = new System.Windows.Forms.Label();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.flowLayoutPanel6.SuspendLayout();
            this.flowLayoutPanel7.SuspendLayout();
            this.flowLayoutPanel9.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.flowLayoutPanel10.SuspendLayout();
            this.flowLayoutPanel11.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.flowLayoutPanel12.SuspendLayout();
            this.flowLayoutPanel13.SuspendLayout();
            this.flowLayoutPanel14.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // X00
            // 
            this.X00.AutoSize = true;
            this.X00.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X00.Location = new System.Drawing.Point(1, 1);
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
            this.X01.Location = new System.Drawing.Point(30, 1);
            this.X01.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X01.Name = "X01";
            this.X01.Size = new System.Drawing.Size(27, 30);
            this.X01.TabIndex = 1;
            this.X01.Text = "X01";
            this.X01.UseVisualStyleBackColor = true;
            this.X01.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.X00);
            this.flowLayoutPanel1.Controls.Add(this.X01);
            this.flowLayoutPanel1.Controls.Add(this.X02);
            this.flowLayoutPanel1.Controls.Add(this.X03);
            this.flowLayoutPanel1.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(9, 9);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(128, 32);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // X02
            // 
            this.X02.AutoSize = true;
            this.X02.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X02.Location = new System.Drawing.Point(59, 1);
            this.X02.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X02.Name = "X02";
            this.X02.Size = new System.Drawing.Size(27, 30);
            this.X02.TabIndex = 2;
            this.X02.Text = "X02";
            this.X02.UseVisualStyleBackColor = true;
            this.X02.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X03
            // 
            this.X03.AutoSize = true;
            this.X03.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X03.Location = new System.Drawing.Point(88, 1);
            this.X03.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X03.Name = "X03";
            this.X03.Size = new System.Drawing.Size(27, 30);
            this.X03.TabIndex = 3;
            this.X03.Text = "X03";
            this.X03.UseVisualStyleBackColor = true;
            this.X03.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.X04);
            this.flowLayoutPanel2.Controls.Add(this.X05);
            this.flowLayoutPanel2.Controls.Add(this.X06);
            this.flowLayoutPanel2.Controls.Add(this.X07);
            this.flowLayoutPanel2.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(137, 9);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(128, 32);
            this.flowLayoutPanel2.TabIndex = 1;
            // 
            // X04
            // 
            this.X04.AutoSize = true;
            this.X04.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X04.Location = new System.Drawing.Point(1, 1);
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
            this.X05.Location = new System.Drawing.Point(30, 1);
            this.X05.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X05.Name = "X05";
            this.X05.Size = new System.Drawing.Size(27, 30);
            this.X05.TabIndex = 1;
            this.X05.Text = "X05";
            this.X05.UseVisualStyleBackColor = true;
            this.X05.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X06
            // 
            this.X06.AutoSize = true;
            this.X06.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X06.Location = new System.Drawing.Point(59, 1);
            this.X06.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X06.Name = "X06";
            this.X06.Size = new System.Drawing.Size(27, 30);
            this.X06.TabIndex = 2;
            this.X06.Text = "X06";
            this.X06.UseVisualStyleBackColor = true;
            this.X06.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X07
            // 
            this.X07.AutoSize = true;
            this.X07.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X07.Location = new System.Drawing.Point(88, 1);
            this.X07.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X07.Name = "X07";
            this.X07.Size = new System.Drawing.Size(27, 30);
            this.X07.TabIndex = 3;
            this.X07.Text = "X07";
            this.X07.UseVisualStyleBackColor = true;
            this.X07.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.X08);
            this.flowLayoutPanel3.Controls.Add(this.X09);
            this.flowLayoutPanel3.Controls.Add(this.X10);
            this.flowLayoutPanel3.Controls.Add(this.X11);
            this.flowLayoutPanel3.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel3.Location = new System.Drawing.Point(265, 9);
            this.flowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(128, 32);
            this.flowLayoutPanel3.TabIndex = 2;
            // 
            // X08
            // 
            this.X08.AutoSize = true;
            this.X08.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X08.Location = new System.Drawing.Point(1, 1);
            this.X08.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X08.Name = "X08";
            this.X08.Size = new System.Drawing.Size(27, 30);
            this.X08.TabIndex = 0;
            this.X08.Text = "X08";
            this.X08.UseVisualStyleBackColor = true;
            this.X08.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X09
            // 
            this.X09.AutoSize = true;
            this.X09.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X09.Location = new System.Drawing.Point(30, 1);
            this.X09.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X09.Name = "X09";
            this.X09.Size = new System.Drawing.Size(27, 30);
            this.X09.TabIndex = 1;
            this.X09.Text = "X09";
            this.X09.UseVisualStyleBackColor = true;
            this.X09.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X10
            // 
            this.X10.AutoSize = true;
            this.X10.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X10.Location = new System.Drawing.Point(59, 1);
            this.X10.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X10.Name = "X10";
            this.X10.Size = new System.Drawing.Size(27, 30);
            this.X10.TabIndex = 2;
            this.X10.Text = "X10";
            this.X10.UseVisualStyleBackColor = true;
            this.X10.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X11
            // 
            this.X11.AutoSize = true;
            this.X11.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X11.Location = new System.Drawing.Point(88, 1);
            this.X11.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X11.Name = "X11";
            this.X11.Size = new System.Drawing.Size(27, 30);
            this.X11.TabIndex = 3;
            this.X11.Text = "X11";
            this.X11.UseVisualStyleBackColor = true;
            this.X11.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Controls.Add(this.X12);
            this.flowLayoutPanel4.Controls.Add(this.X13);
            this.flowLayoutPanel4.Controls.Add(this.X14);
            this.flowLayoutPanel4.Controls.Add(this.X15);
            this.flowLayoutPanel4.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel4.Location = new System.Drawing.Point(393, 9);
            this.flowLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(128, 32);
            this.flowLayoutPanel4.TabIndex = 3;
            // 
            // X12
            // 
            this.X12.AutoSize = true;
            this.X12.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X12.Location = new System.Drawing.Point(1, 1);
            this.X12.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X12.Name = "X12";
            this.X12.Size = new System.Drawing.Size(27, 30);
            this.X12.TabIndex = 0;
            this.X12.Text = "X12";
            this.X12.UseVisualStyleBackColor = true;
            this.X12.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X13
            // 
            this.X13.AutoSize = true;
            this.X13.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X13.Location = new System.Drawing.Point(30, 1);
            this.X13.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X13.Name = "X13";
            this.X13.Size = new System.Drawing.Size(27, 30);
            this.X13.TabIndex = 1;
            this.X13.Text = "X13";
            this.X13.UseVisualStyleBackColor = true;
            this.X13.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X14
            // 
            this.X14.AutoSize = true;
            this.X14.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X14.Location = new System.Drawing.Point(59, 1);
            this.X14.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X14.Name = "X14";
            this.X14.Size = new System.Drawing.Size(27, 30);
            this.X14.TabIndex = 2;
            this.X14.Text = "X14";
            this.X14.UseVisualStyleBackColor = true;
            this.X14.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X15
            // 
            this.X15.AutoSize = true;
            this.X15.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X15.Location = new System.Drawing.Point(88, 1);
            this.X15.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X15.Name = "X15";
            this.X15.Size = new System.Drawing.Size(27, 30);
            this.X15.TabIndex = 3;
            this.X15.Text = "X15";
            this.X15.UseVisualStyleBackColor = true;
            this.X15.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.Controls.Add(this.X16);
            this.flowLayoutPanel5.Controls.Add(this.X17);
            this.flowLayoutPanel5.Controls.Add(this.X18);
            this.flowLayoutPanel5.Controls.Add(this.X19);
            this.flowLayoutPanel5.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel5.Location = new System.Drawing.Point(521, 9);
            this.flowLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            this.flowLayoutPanel5.Size = new System.Drawing.Size(128, 32);
            this.flowLayoutPanel5.TabIndex = 4;
            // 
            // X16
            // 
            this.X16.AutoSize = true;
            this.X16.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X16.Location = new System.Drawing.Point(1, 1);
            this.X16.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X16.Name = "X16";
            this.X16.Size = new System.Drawing.Size(27, 30);
            this.X16.TabIndex = 0;
            this.X16.Text = "X16";
            this.X16.UseVisualStyleBackColor = true;
            this.X16.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X17
            // 
            this.X17.AutoSize = true;
            this.X17.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X17.Location = new System.Drawing.Point(30, 1);
            this.X17.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X17.Name = "X17";
            this.X17.Size = new System.Drawing.Size(27, 30);
            this.X17.TabIndex = 1;
            this.X17.Text = "X17";
            this.X17.UseVisualStyleBackColor = true;
            this.X17.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X18
            // 
            this.X18.AutoSize = true;
            this.X18.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X18.Location = new System.Drawing.Point(59, 1);
            this.X18.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X18.Name = "X18";
            this.X18.Size = new System.Drawing.Size(27, 30);
            this.X18.TabIndex = 2;
            this.X18.Text = "X18";
            this.X18.UseVisualStyleBackColor = true;
            this.X18.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X19
            // 
            this.X19.AutoSize = true;
            this.X19.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X19.Location = new System.Drawing.Point(88, 1);
            this.X19.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X19.Name = "X19";
            this.X19.Size = new System.Drawing.Size(27, 30);
            this.X19.TabIndex = 3;
            this.X19.Text = "X19";
            this.X19.UseVisualStyleBackColor = true;
            this.X19.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // flowLayoutPanel6
            // 
            this.flowLayoutPanel6.Controls.Add(this.X20);
            this.flowLayoutPanel6.Controls.Add(this.X21);
            this.flowLayoutPanel6.Controls.Add(this.X22);
            this.flowLayoutPanel6.Controls.Add(this.X23);
            this.flowLayoutPanel6.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel6.Location = new System.Drawing.Point(649, 9);
            this.flowLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel6.Name = "flowLayoutPanel6";
            this.flowLayoutPanel6.Size = new System.Drawing.Size(128, 32);
            this.flowLayoutPanel6.TabIndex = 5;
            // 
            // X20
            // 
            this.X20.AutoSize = true;
            this.X20.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X20.Location = new System.Drawing.Point(1, 1);
            this.X20.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X20.Name = "X20";
            this.X20.Size = new System.Drawing.Size(27, 30);
            this.X20.TabIndex = 0;
            this.X20.Text = "X20";
            this.X20.UseVisualStyleBackColor = true;
            this.X20.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X21
            // 
            this.X21.AutoSize = true;
            this.X21.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X21.Location = new System.Drawing.Point(30, 1);
            this.X21.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X21.Name = "X21";
            this.X21.Size = new System.Drawing.Size(27, 30);
            this.X21.TabIndex = 1;
            this.X21.Text = "X21";
            this.X21.UseVisualStyleBackColor = true;
            this.X21.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X22
            // 
            this.X22.AutoSize = true;
            this.X22.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X22.Location = new System.Drawing.Point(59, 1);
            this.X22.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X22.Name = "X22";
            this.X22.Size = new System.Drawing.Size(27, 30);
            this.X22.TabIndex = 2;
            this.X22.Text = "X22";
            this.X22.UseVisualStyleBackColor = true;
            this.X22.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X23
            // 
            this.X23.AutoSize = true;
            this.X23.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X23.Location = new System.Drawing.Point(88, 1);
            this.X23.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X23.Name = "X23";
            this.X23.Size = new System.Drawing.Size(27, 30);
            this.X23.TabIndex = 3;
            this.X23.Text = "X23";
            this.X23.UseVisualStyleBackColor = true;
            this.X23.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // flowLayoutPanel7
            // 
            this.flowLayoutPanel7.Controls.Add(this.X24);
            this.flowLayoutPanel7.Controls.Add(this.X25);
            this.flowLayoutPanel7.Controls.Add(this.X26);
            this.flowLayoutPanel7.Controls.Add(this.X27);
            this.flowLayoutPanel7.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel7.Location = new System.Drawing.Point(777, 9);
            this.flowLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel7.Name = "flowLayoutPanel7";
            this.flowLayoutPanel7.Size = new System.Drawing.Size(128, 32);
            this.flowLayoutPanel7.TabIndex = 6;
            // 
            // X24
            // 
            this.X24.AutoSize = true;
            this.X24.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X24.Location = new System.Drawing.Point(1, 1);
            this.X24.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X24.Name = "X24";
            this.X24.Size = new System.Drawing.Size(27, 30);
            this.X24.TabIndex = 0;
            this.X24.Text = "X24";
            this.X24.UseVisualStyleBackColor = true;
            this.X24.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X25
            // 
            this.X25.AutoSize = true;
            this.X25.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X25.Location = new System.Drawing.Point(30, 1);
            this.X25.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X25.Name = "X25";
            this.X25.Size = new System.Drawing.Size(27, 30);
            this.X25.TabIndex = 1;
            this.X25.Text = "X25";
            this.X25.UseVisualStyleBackColor = true;
            this.X25.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X26
            // 
            this.X26.AutoSize = true;
            this.X26.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X26.Location = new System.Drawing.Point(59, 1);
            this.X26.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X26.Name = "X26";
            this.X26.Size = new System.Drawing.Size(27, 30);
            this.X26.TabIndex = 2;
            this.X26.Text = "X26";
            this.X26.UseVisualStyleBackColor = true;
            this.X26.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X27
            // 
            this.X27.AutoSize = true;
            this.X27.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X27.Location = new System.Drawing.Point(88, 1);
            this.X27.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X27.Name = "X27";
            this.X27.Size = new System.Drawing.Size(27, 30);
            this.X27.TabIndex = 3;
            this.X27.Text = "X27";
            this.X27.UseVisualStyleBackColor = true;
            this.X27.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // flowLayoutPanel9
            // 
            this.flowLayoutPanel9.Controls.Add(this.Y00);
            this.flowLayoutPanel9.Controls.Add(this.Y01);
            this.flowLayoutPanel9.Controls.Add(this.Y02);
            this.flowLayoutPanel9.Controls.Add(this.Y03);
            this.flowLayoutPanel9.Controls.Add(this.Y04);
            this.flowLayoutPanel9.Controls.Add(this.Y05);
            this.flowLayoutPanel9.Controls.Add(this.Y06);
            this.flowLayoutPanel9.Controls.Add(this.Y07);
            this.flowLayoutPanel9.Controls.Add(this.Y08);
            this.flowLayoutPanel9.Controls.Add(this.Y09);
            this.flowLayoutPanel9.Controls.Add(this.Y10);
            this.flowLayoutPanel9.Controls.Add(this.Y11);
            this.flowLayoutPanel9.Controls.Add(this.Y12);
            this.flowLayoutPanel9.Controls.Add(this.Y13);
            this.flowLayoutPanel9.Controls.Add(this.Y14);
            this.flowLayoutPanel9.Controls.Add(this.Y15);
            this.flowLayoutPanel9.Controls.Add(this.Y16);
            this.flowLayoutPanel9.Controls.Add(this.Y17);
            this.flowLayoutPanel9.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel9.Location = new System.Drawing.Point(137, 278);
            this.flowLayoutPanel9.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel9.Name = "flowLayoutPanel9";
            this.flowLayoutPanel9.Size = new System.Drawing.Size(832, 32);
            this.flowLayoutPanel9.TabIndex = 22;
            // 
            // Y00
            // 
            this.Y00.AutoCheck = false;
            this.Y00.AutoSize = true;
            this.Y00.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y00.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y00.Location = new System.Drawing.Point(1, 1);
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
            this.Y01.Location = new System.Drawing.Point(30, 1);
            this.Y01.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y01.Name = "Y01";
            this.Y01.Size = new System.Drawing.Size(27, 28);
            this.Y01.TabIndex = 1;
            this.Y01.Text = "Y01";
            this.Y01.UseVisualStyleBackColor = true;
            // 
            // Y02
            // 
            this.Y02.AutoCheck = false;
            this.Y02.AutoSize = true;
            this.Y02.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y02.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y02.Location = new System.Drawing.Point(59, 1);
            this.Y02.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y02.Name = "Y02";
            this.Y02.Size = new System.Drawing.Size(27, 28);
            this.Y02.TabIndex = 2;
            this.Y02.Text = "Y02";
            this.Y02.UseVisualStyleBackColor = true;
            // 
            // Y03
            // 
            this.Y03.AutoCheck = false;
            this.Y03.AutoSize = true;
            this.Y03.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y03.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y03.Location = new System.Drawing.Point(88, 1);
            this.Y03.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y03.Name = "Y03";
            this.Y03.Size = new System.Drawing.Size(27, 28);
            this.Y03.TabIndex = 3;
            this.Y03.Text = "Y03";
            this.Y03.UseVisualStyleBackColor = true;
            // 
            // Y04
            // 
            this.Y04.AutoCheck = false;
            this.Y04.AutoSize = true;
            this.Y04.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y04.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y04.Location = new System.Drawing.Point(117, 1);
            this.Y04.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y04.Name = "Y04";
            this.Y04.Size = new System.Drawing.Size(27, 28);
            this.Y04.TabIndex = 4;
            this.Y04.Text = "Y04";
            this.Y04.UseVisualStyleBackColor = true;
            // 
            // Y05
            // 
            this.Y05.AutoCheck = false;
            this.Y05.AutoSize = true;
            this.Y05.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y05.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y05.Location = new System.Drawing.Point(146, 1);
            this.Y05.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y05.Name = "Y05";
            this.Y05.Size = new System.Drawing.Size(27, 28);
            this.Y05.TabIndex = 5;
            this.Y05.Text = "Y05";
            this.Y05.UseVisualStyleBackColor = true;
            // 
            // Y06
            // 
            this.Y06.AutoCheck = false;
            this.Y06.AutoSize = true;
            this.Y06.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y06.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y06.Location = new System.Drawing.Point(175, 1);
            this.Y06.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y06.Name = "Y06";
            this.Y06.Size = new System.Drawing.Size(27, 28);
            this.Y06.TabIndex = 6;
            this.Y06.Text = "Y06";
            this.Y06.UseVisualStyleBackColor = true;
            // 
            // Y07
            // 
            this.Y07.AutoCheck = false;
            this.Y07.AutoSize = true;
            this.Y07.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y07.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y07.Location = new System.Drawing.Point(204, 1);
            this.Y07.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y07.Name = "Y07";
            this.Y07.Size = new System.Drawing.Size(27, 28);
            this.Y07.TabIndex = 7;
            this.Y07.Text = "Y07";
            this.Y07.UseVisualStyleBackColor = true;
            // 
            // Y08
            // 
            this.Y08.AutoCheck = false;
            this.Y08.AutoSize = true;
            this.Y08.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y08.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y08.Location = new System.Drawing.Point(233, 1);
            this.Y08.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y08.Name = "Y08";
            this.Y08.Size = new System.Drawing.Size(27, 28);
            this.Y08.TabIndex = 8;
            this.Y08.Text = "Y08";
            this.Y08.UseVisualStyleBackColor = true;
            // 
            // Y09
            // 
            this.Y09.AutoCheck = false;
            this.Y09.AutoSize = true;
            this.Y09.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y09.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y09.Location = new System.Drawing.Point(262, 1);
            this.Y09.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y09.Name = "Y09";
            this.Y09.Size = new System.Drawing.Size(27, 28);
            this.Y09.TabIndex = 9;
            this.Y09.Text = "Y09";
            this.Y09.UseVisualStyleBackColor = true;
            // 
            // Y10
            // 
            this.Y10.AutoCheck = false;
            this.Y10.AutoSize = true;
            this.Y10.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y10.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y10.Location = new System.Drawing.Point(291, 1);
            this.Y10.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y10.Name = "Y10";
            this.Y10.Size = new System.Drawing.Size(27, 28);
            this.Y10.TabIndex = 10;
            this.Y10.Text = "Y10";
            this.Y10.UseVisualStyleBackColor = true;
            // 
            // Y11
            // 
            this.Y11.AutoCheck = false;
            this.Y11.AutoSize = true;
            this.Y11.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y11.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y11.Location = new System.Drawing.Point(320, 1);
            this.Y11.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y11.Name = "Y11";
            this.Y11.Size = new System.Drawing.Size(27, 28);
            this.Y11.TabIndex = 11;
            this.Y11.Text = "Y11";
            this.Y11.UseVisualStyleBackColor = true;
            // 
            // Y12
            // 
            this.Y12.AutoCheck = false;
            this.Y12.AutoSize = true;
            this.Y12.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y12.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y12.Location = new System.Drawing.Point(349, 1);
            this.Y12.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y12.Name = "Y12";
            this.Y12.Size = new System.Drawing.Size(27, 28);
            this.Y12.TabIndex = 12;
            this.Y12.Text = "Y12";
            this.Y12.UseVisualStyleBackColor = true;
            // 
            // Y13
            // 
            this.Y13.AutoCheck = false;
            this.Y13.AutoSize = true;
            this.Y13.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y13.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y13.Location = new System.Drawing.Point(378, 1);
            this.Y13.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y13.Name = "Y13";
            this.Y13.Size = new System.Drawing.Size(27, 28);
            this.Y13.TabIndex = 13;
            this.Y13.Text = "Y13";
            this.Y13.UseVisualStyleBackColor = true;
            // 
            // Y14
            // 
            this.Y14.AutoCheck = false;
            this.Y14.AutoSize = true;
            this.Y14.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y14.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y14.Location = new System.Drawing.Point(407, 1);
            this.Y14.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y14.Name = "Y14";
            this.Y14.Size = new System.Drawing.Size(27, 28);
            this.Y14.TabIndex = 14;
            this.Y14.Text = "Y14";
            this.Y14.UseVisualStyleBackColor = true;
            // 
            // Y15
            // 
            this.Y15.AutoCheck = false;
            this.Y15.AutoSize = true;
            this.Y15.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y15.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y15.Location = new System.Drawing.Point(436, 1);
            this.Y15.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y15.Name = "Y15";
            this.Y15.Size = new System.Drawing.Size(27, 28);
            this.Y15.TabIndex = 15;
            this.Y15.Text = "Y15";
            this.Y15.UseVisualStyleBackColor = true;
            // 
            // Y16
            // 
            this.Y16.AutoCheck = false;
            this.Y16.AutoSize = true;
            this.Y16.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y16.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y16.Location = new System.Drawing.Point(465, 1);
            this.Y16.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y16.Name = "Y16";
            this.Y16.Size = new System.Drawing.Size(27, 28);
            this.Y16.TabIndex = 16;
            this.Y16.Text = "Y16";
            this.Y16.UseVisualStyleBackColor = true;
            // 
            // Y17
            // 
            this.Y17.AutoCheck = false;
            this.Y17.AutoSize = true;
            this.Y17.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y17.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y17.Location = new System.Drawing.Point(494, 1);
            this.Y17.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y17.Name = "Y17";
            this.Y17.Size = new System.Drawing.Size(27, 28);
            this.Y17.TabIndex = 17;
            this.Y17.Text = "Y17";
            this.Y17.UseVisualStyleBackColor = true;
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.cb_EncoderDirection1);
            this.GroupBox1.Controls.Add(this.AlarmReset0);
            this.GroupBox1.Controls.Add(this.ServoOn0);
            this.GroupBox1.Controls.Add(this.AxisEnable0);
            this.GroupBox1.Controls.Add(this.AxisAlarm0);
            this.GroupBox1.Controls.Add(this.AxisText0);
            this.GroupBox1.Location = new System.Drawing.Point(9, 90);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(128, 146);
            this.GroupBox1.TabIndex = 10;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "轴1";
            // 
            // cb_EncoderDirection1
            // 
            this.cb_EncoderDirection1.AutoSize = true;
            this.cb_EncoderDirection1.Location = new System.Drawing.Point(9, 119);
            this.cb_EncoderDirection1.Name = "cb_EncoderDirection1";
            this.cb_EncoderDirection1.Size = new System.Drawing.Size(108, 16);
            this.cb_EncoderDirection1.TabIndex = 5;
            this.cb_EncoderDirection1.Tag = "0";
            this.cb_EncoderDirection1.Text = "编码器方向为正";
            this.cb_EncoderDirection1.UseVisualStyleBackColor = true;
            this.cb_EncoderDirection1.CheckedChanged += new System.EventHandler(this.EncoderDir_CheckedChanged);
            // 
            // AlarmReset0
            // 
            this.AlarmReset0.AutoCheck = false;
            this.AlarmReset0.AutoSize = true;
            this.AlarmReset0.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset0.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset0.Name = "AlarmReset0";
            this.AlarmReset0.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset0.TabIndex = 4;
            this.AlarmReset0.Text = "报警清除";
            this.AlarmReset0.UseVisualStyleBackColor = true;
            // 
            // ServoOn0
            // 
            this.ServoOn0.AutoCheck = false;
            this.ServoOn0.AutoSize = true;
            this.ServoOn0.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn0.Location = new System.Drawing.Point(14, 85);
            this.ServoOn0.Name = "ServoOn0";
            this.ServoOn0.Size = new System.Drawing.Size(58, 16);
            this.ServoOn0.TabIndex = 3;
            this.ServoOn0.Text = "伺服ON";
            this.ServoOn0.UseVisualStyleBackColor = true;
            // 
            // AxisEnable0
            // 
            this.AxisEnable0.AutoCheck = false;
            this.AxisEnable0.AutoSize = true;
            this.AxisEnable0.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable0.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable0.Name = "AxisEnable0";
            this.AxisEnable0.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable0.TabIndex = 2;
            this.AxisEnable0.Text = "轴使能";
            this.AxisEnable0.UseVisualStyleBackColor = true;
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
            this.AxisAlarm0.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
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
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cb_EncoderDirection2);
            this.groupBox2.Controls.Add(this.AlarmReset1);
            this.groupBox2.Controls.Add(this.ServoOn1);
            this.groupBox2.Controls.Add(this.AxisEnable1);
            this.groupBox2.Controls.Add(this.AxisAlarm1);
            this.groupBox2.Controls.Add(this.AxisText1);
            this.groupBox2.Location = new System.Drawing.Point(148, 90);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(133, 146);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "轴2";
            // 
            // cb_EncoderDirection2
            // 
            this.cb_EncoderDirection2.AutoSize = true;
            this.cb_EncoderDirection2.Checked = true;
            this.cb_EncoderDirection2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_EncoderDirection2.Location = new System.Drawing.Point(9, 119);
            this.cb_EncoderDirection2.Name = "cb_EncoderDirection2";
            this.cb_EncoderDirection2.Size = new System.Drawing.Size(108, 16);
            this.cb_EncoderDirection2.TabIndex = 5;
            this.cb_EncoderDirection2.Tag = "1";
            this.cb_EncoderDirection2.Text = "编码器方向为正";
            this.cb_EncoderDirection2.UseVisualStyleBackColor = true;
            this.cb_EncoderDirection2.CheckedChanged += new System.EventHandler(this.EncoderDir_CheckedChanged);
            // 
            // AlarmReset1
            // 
            this.AlarmReset1.AutoCheck = false;
            this.AlarmReset1.AutoSize = true;
            this.AlarmReset1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset1.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset1.Name = "AlarmReset1";
            this.AlarmReset1.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset1.TabIndex = 4;
            this.AlarmReset1.Text = "报警清除";
            this.AlarmReset1.UseVisualStyleBackColor = true;
            // 
            // ServoOn1
            // 
            this.ServoOn1.AutoCheck = false;
            this.ServoOn1.AutoSize = true;
            this.ServoOn1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn1.Location = new System.Drawing.Point(14, 85);
            this.ServoOn1.Name = "ServoOn1";
            this.ServoOn1.Size = new System.Drawing.Size(58, 16);
            this.ServoOn1.TabIndex = 3;
            this.ServoOn1.Text = "伺服ON";
            this.ServoOn1.UseVisualStyleBackColor = true;
            // 
            // AxisEnable1
            // 
            this.AxisEnable1.AutoCheck = false;
            this.AxisEnable1.AutoSize = true;
            this.AxisEnable1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable1.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable1.Name = "AxisEnable1";
            this.AxisEnable1.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable1.TabIndex = 2;
            this.AxisEnable1.Text = "轴使能";
            this.AxisEnable1.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm1
            // 
            this.AxisAlarm1.AutoSize = true;
            this.AxisAlarm1.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm1.Name = "AxisAlarm1";
            this.AxisAlarm1.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm1.TabIndex = 1;
            this.AxisAlarm1.Tag = "1";
            this.AxisAlarm1.Text = "伺服报警";
            this.AxisAlarm1.UseVisualStyleBackColor = true;
            this.AxisAlarm1.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // AxisText1
            // 
            this.AxisText1.Location = new System.Drawing.Point(7, 21);
            this.AxisText1.Name = "AxisText1";
            this.AxisText1.Size = new System.Drawing.Size(115, 30);
            this.AxisText1.TabIndex = 0;
            this.AxisText1.Text = "C: 0x12345678\r\nF: 0x12345678\r\n";
            this.AxisText1.UseMnemonic = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cb_EncoderDirection3);
            this.groupBox3.Controls.Add(this.AlarmReset2);
            this.groupBox3.Controls.Add(this.ServoOn2);
            this.groupBox3.Controls.Add(this.AxisEnable2);
            this.groupBox3.Controls.Add(this.AxisAlarm2);
            this.groupBox3.Controls.Add(this.AxisText2);
            this.groupBox3.Location = new System.Drawing.Point(287, 90);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(133, 146);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "轴3";
            // 
            // cb_EncoderDirection3
            // 
            this.cb_EncoderDirection3.AutoSize = true;
            this.cb_EncoderDirection3.Checked = true;
            this.cb_EncoderDirection3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_EncoderDirection3.Location = new System.Drawing.Point(13, 119);
            this.cb_EncoderDirection3.Name = "cb_EncoderDirection3";
            this.cb_EncoderDirection3.Size = new System.Drawing.Size(108, 16);
            this.cb_EncoderDirection3.TabIndex = 5;
            this.cb_EncoderDirection3.Tag = "2";
            this.cb_EncoderDirection3.Text = "编码器方向为正";
            this.cb_EncoderDirection3.UseVisualStyleBackColor = true;
            this.cb_EncoderDirection3.CheckedChanged += new System.EventHandler(this.EncoderDir_CheckedChanged);
            // 
            // AlarmReset2
            // 
            this.AlarmReset2.AutoCheck = false;
            this.AlarmReset2.AutoSize = true;
            this.AlarmReset2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset2.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset2.Name = "AlarmReset2";
            this.AlarmReset2.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset2.TabIndex = 4;
            this.AlarmReset2.Text = "报警清除";
            this.AlarmReset2.UseVisualStyleBackColor = true;
            // 
            // ServoOn2
            // 
            this.ServoOn2.AutoCheck = false;
            this.ServoOn2.AutoSize = true;
            this.ServoOn2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn2.Location = new System.Drawing.Point(14, 85);
            this.ServoOn2.Name = "ServoOn2";
            this.ServoOn2.Size = new System.Drawing.Size(58, 16);
            this.ServoOn2.TabIndex = 3;
            this.ServoOn2.Text = "伺服ON";
            this.ServoOn2.UseVisualStyleBackColor = true;
            // 
            // AxisEnable2
            // 
            this.AxisEnable2.AutoCheck = false;
            this.AxisEnable2.AutoSize = true;
            this.AxisEnable2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable2.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable2.Name = "AxisEnable2";
            this.AxisEnable2.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable2.TabIndex = 2;
            this.AxisEnable2.Text = "轴使能";
            this.AxisEnable2.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm2
            // 
            this.AxisAlarm2.AutoSize = true;
            this.AxisAlarm2.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm2.Name = "AxisAlarm2";
            this.AxisAlarm2.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm2.TabIndex = 1;
            this.AxisAlarm2.Tag = "2";
            this.AxisAlarm2.Text = "伺服报警";
            this.AxisAlarm2.UseVisualStyleBackColor = true;
            this.AxisAlarm2.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // AxisText2
            // 
            this.AxisText2.Location = new System.Drawing.Point(7, 21);
            this.AxisText2.Name = "AxisText2";
            this.AxisText2.Size = new System.Drawing.Size(115, 30);
            this.AxisText2.TabIndex = 0;
            this.AxisText2.Text = "C: 0x12345678\r\nF: 0x12345678\r\n";
            this.AxisText2.UseMnemonic = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cb_EncoderDirection4);
            this.groupBox4.Controls.Add(this.AlarmReset3);
            this.groupBox4.Controls.Add(this.ServoOn3);
            this.groupBox4.Controls.Add(this.AxisEnable3);
            this.groupBox4.Controls.Add(this.AxisAlarm3);
            this.groupBox4.Controls.Add(this.AxisText3);
            this.groupBox4.Location = new System.Drawing.Point(426, 90);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(140, 147);
            this.groupBox4.TabIndex = 13;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "轴4";
            // 
            // cb_EncoderDirection4
            // 
            this.cb_EncoderDirection4.AutoSize = true;
            this.cb_EncoderDirection4.Checked = true;
            this.cb_EncoderDirection4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_EncoderDirection4.Location = new System.Drawing.Point(13, 119);
            this.cb_EncoderDirection4.Name = "cb_EncoderDirection4";
            this.cb_EncoderDirection4.Size = new System.Drawing.Size(108, 16);
            this.cb_EncoderDirection4.TabIndex = 5;
            this.cb_EncoderDirection4.Tag = "3";
            this.cb_EncoderDirection4.Text = "编码器方向为正";
            this.cb_EncoderDirection4.UseVisualStyleBackColor = true;
            this.cb_EncoderDirection4.CheckedChanged += new System.EventHandler(this.EncoderDir_CheckedChanged);
            // 
            // AlarmReset3
            // 
            this.AlarmReset3.AutoCheck = false;
            this.AlarmReset3.AutoSize = true;
            this.AlarmReset3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset3.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset3.Name = "AlarmReset3";
            this.AlarmReset3.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset3.TabIndex = 4;
            this.AlarmReset3.Text = "报警清除";
            this.AlarmReset3.UseVisualStyleBackColor = true;
            // 
            // ServoOn3
            // 
            this.ServoOn3.AutoCheck = false;
            this.ServoOn3.AutoSize = true;
            this.ServoOn3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn3.Location = new System.Drawing.Point(14, 85);
            this.ServoOn3.Name = "ServoOn3";
            this.ServoOn3.Size = new System.Drawing.Size(58, 16);
            this.ServoOn3.TabIndex = 3;
            this.ServoOn3.Text = "伺服ON";
            this.ServoOn3.UseVisualStyleBackColor = true;
            // 
            // AxisEnable3
            // 
            this.AxisEnable3.AutoCheck = false;
            this.AxisEnable3.AutoSize = true;
            this.AxisEnable3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable3.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable3.Name = "AxisEnable3";
            this.AxisEnable3.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable3.TabIndex = 2;
            this.AxisEnable3.Text = "轴使能";
            this.AxisEnable3.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm3
            // 
            this.AxisAlarm3.AutoSize = true;
            this.AxisAlarm3.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm3.Name = "AxisAlarm3";
            this.AxisAlarm3.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm3.TabIndex = 1;
            this.AxisAlarm3.Tag = "3";
            this.AxisAlarm3.Text = "伺服报警";
            this.AxisAlarm3.UseVisualStyleBackColor = true;
            this.AxisAlarm3.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // AxisText3
            // 
            this.AxisText3.Location = new System.Drawing.Point(7, 21);
            this.AxisText3.Name = "AxisText3";
            this.AxisText3.Size = new System.Drawing.Size(115, 30);
            this.AxisText3.TabIndex = 0;
            this.AxisText3.Text = "C: 0x12345678\r\nF: 0x12345678\r\n";
            this.AxisText3.UseMnemonic = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cb_EncoderDirection5);
            this.groupBox5.Controls.Add(this.AlarmReset4);
            this.groupBox5.Controls.Add(this.ServoOn4);
            this.groupBox5.Controls.Add(this.AxisEnable4);
            this.groupBox5.Controls.Add(this.AxisAlarm4);
            this.groupBox5.Controls.Add(this.AxisText4);
            this.groupBox5.Location = new System.Drawing.Point(565, 90);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(129, 146);
            this.groupBox5.TabIndex = 14;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "轴5";
            // 
            // cb_EncoderDirection5
            // 
            this.cb_EncoderDirection5.AutoSize = true;
            this.cb_EncoderDirection5.Checked = true;
            this.cb_EncoderDirection5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_EncoderDirection5.Location = new System.Drawing.Point(13, 119);
            this.cb_EncoderDirection5.Name = "cb_EncoderDirection5";
            this.cb_EncoderDirection5.Size = new System.Drawing.Size(108, 16);
            this.cb_EncoderDirection5.TabIndex = 5;
            this.cb_EncoderDirection5.Tag = "4";
            this.cb_EncoderDirection5.Text = "编码器方向为正";
            this.cb_EncoderDirection5.UseVisualStyleBackColor = true;
            this.cb_EncoderDirection5.CheckedChanged += new System.EventHandler(this.EncoderDir_CheckedChanged);
            // 
            // AlarmReset4
            // 
            this.AlarmReset4.AutoCheck = false;
            this.AlarmReset4.AutoSize = true;
            this.AlarmReset4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset4.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset4.Name = "AlarmReset4";
            this.AlarmReset4.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset4.TabIndex = 4;
            this.AlarmReset4.Text = "报警清除";
            this.AlarmReset4.UseVisualStyleBackColor = true;
            // 
            // ServoOn4
            // 
            this.ServoOn4.AutoCheck = false;
            this.ServoOn4.AutoSize = true;
            this.ServoOn4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn4.Location = new System.Drawing.Point(14, 85);
            this.ServoOn4.Name = "ServoOn4";
            this.ServoOn4.Size = new System.Drawing.Size(58, 16);
            this.ServoOn4.TabIndex = 3;
            this.ServoOn4.Text = "伺服ON";
            this.ServoOn4.UseVisualStyleBackColor = true;
            // 
            // AxisEnable4
            // 
            this.AxisEnable4.AutoCheck = false;
            this.AxisEnable4.AutoSize = true;
            this.AxisEnable4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable4.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable4.Name = "AxisEnable4";
            this.AxisEnable4.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable4.TabIndex = 2;
            this.AxisEnable4.Text = "轴使能";
            this.AxisEnable4.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm4
            // 
            this.AxisAlarm4.AutoSize = true;
            this.AxisAlarm4.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm4.Name = "AxisAlarm4";
            this.AxisAlarm4.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm4.TabIndex = 1;
            this.AxisAlarm4.Tag = "4";
            this.AxisAlarm4.Text = "伺服报警";
            this.AxisAlarm4.UseVisualStyleBackColor = true;
            this.AxisAlarm4.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // AxisText4
            // 
            this.AxisText4.Location = new System.Drawing.Point(7, 21);
            this.AxisText4.Name = "AxisText4";
            this.AxisText4.Size = new System.Drawing.Size(115, 30);
            this.AxisText4.TabIndex = 0;
            this.AxisText4.Text = "C: 0x12345678\r\nF: 0x12345678\r\n";
            this.AxisText4.UseMnemonic = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.flowLayoutPanel10);
            this.groupBox6.Controls.Add(this.flowLayoutPanel11);
            this.groupBox6.Controls.Add(this.HandWheelCounter);
            this.groupBox6.Location = new System.Drawing.Point(851, 102);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(118, 121);
            this.groupBox6.TabIndex = 15;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "手轮";
            this.groupBox6.Visible = false;
            // 
            // flowLayoutPanel10
            // 
            this.flowLayoutPanel10.Controls.Add(this.HW_X1);
            this.flowLayoutPanel10.Controls.Add(this.HW_X10);
            this.flowLayoutPanel10.Controls.Add(this.HW_X100);
            this.flowLayoutPanel10.Location = new System.Drawing.Point(9, 86);
            this.flowLayoutPanel10.Name = "flowLayoutPanel10";
            this.flowLayoutPanel10.Size = new System.Drawing.Size(103, 31);
            this.flowLayoutPanel10.TabIndex = 2;
            // 
            // HW_X1
            // 
            this.HW_X1.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.HW_X1.Location = new System.Drawing.Point(3, 3);
            this.HW_X1.Name = "HW_X1";
            this.HW_X1.Size = new System.Drawing.Size(13, 28);
            this.HW_X1.TabIndex = 0;
            this.HW_X1.TabStop = true;
            this.HW_X1.Tag = "1";
            this.HW_X1.Text = "1";
            this.HW_X1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.HW_X1.UseVisualStyleBackColor = true;
            this.HW_X1.CheckedChanged += new System.EventHandler(this.HW_Ratio_CheckedChanged);
            // 
            // HW_X10
            // 
            this.HW_X10.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.HW_X10.Location = new System.Drawing.Point(22, 3);
            this.HW_X10.Name = "HW_X10";
            this.HW_X10.Size = new System.Drawing.Size(26, 28);
            this.HW_X10.TabIndex = 1;
            this.HW_X10.TabStop = true;
            this.HW_X10.Tag = "2";
            this.HW_X10.Text = "10";
            this.HW_X10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.HW_X10.UseVisualStyleBackColor = true;
            this.HW_X10.CheckedChanged += new System.EventHandler(this.HW_Ratio_CheckedChanged);
            // 
            // HW_X100
            // 
            this.HW_X100.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.HW_X100.Location = new System.Drawing.Point(54, 3);
            this.HW_X100.Name = "HW_X100";
            this.HW_X100.Size = new System.Drawing.Size(27, 28);
            this.HW_X100.TabIndex = 2;
            this.HW_X100.TabStop = true;
            this.HW_X100.Tag = "4";
            this.HW_X100.Text = "100";
            this.HW_X100.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.HW_X100.UseVisualStyleBackColor = true;
            this.HW_X100.CheckedChanged += new System.EventHandler(this.HW_Ratio_CheckedChanged);
            // 
            // flowLayoutPanel11
            // 
            this.flowLayoutPanel11.Controls.Add(this.HW_NONE);
            this.flowLayoutPanel11.Controls.Add(this.HW_X);
            this.flowLayoutPanel11.Controls.Add(this.HW_Y);
            this.flowLayoutPanel11.Controls.Add(this.HW_Z);
            this.flowLayoutPanel11.Controls.Add(this.HW_4);
            this.flowLayoutPanel11.Location = new System.Drawing.Point(9, 54);
            this.flowLayoutPanel11.Name = "flowLayoutPanel11";
            this.flowLayoutPanel11.Size = new System.Drawing.Size(103, 31);
            this.flowLayoutPanel11.TabIndex = 1;
            // 
            // HW_NONE
            // 
            this.HW_NONE.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.HW_NONE.Location = new System.Drawing.Point(3, 3);
            this.HW_NONE.Name = "HW_NONE";
            this.HW_NONE.Size = new System.Drawing.Size(13, 28);
            this.HW_NONE.TabIndex = 0;
            this.HW_NONE.TabStop = true;
            this.HW_NONE.Tag = "0";
            this.HW_NONE.Text = "NONE";
            this.HW_NONE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.HW_NONE.UseVisualStyleBackColor = true;
            this.HW_NONE.CheckedChanged += new System.EventHandler(this.HW_AxisNo_CheckedChanged);
            // 
            // HW_X
            // 
            this.HW_X.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.HW_X.Location = new System.Drawing.Point(22, 3);
            this.HW_X.Name = "HW_X";
            this.HW_X.Size = new System.Drawing.Size(13, 28);
            this.HW_X.TabIndex = 1;
            this.HW_X.TabStop = true;
            this.HW_X.Tag = "1";
            this.HW_X.Text = "X";
            this.HW_X.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.HW_X.UseVisualStyleBackColor = true;
            this.HW_X.CheckedChanged += new System.EventHandler(this.HW_AxisNo_CheckedChanged);
            // 
            // HW_Y
            // 
            this.HW_Y.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.HW_Y.Location = new System.Drawing.Point(41, 3);
            this.HW_Y.Name = "HW_Y";
            this.HW_Y.Size = new System.Drawing.Size(13, 28);
            this.HW_Y.TabIndex = 2;
            this.HW_Y.TabStop = true;
            this.HW_Y.Tag = "2";
            this.HW_Y.Text = "Y";
            this.HW_Y.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.HW_Y.UseVisualStyleBackColor = true;
            this.HW_Y.CheckedChanged += new System.EventHandler(this.HW_AxisNo_CheckedChanged);
            // 
            // HW_Z
            // 
            this.HW_Z.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.HW_Z.Location = new System.Drawing.Point(60, 3);
            this.HW_Z.Name = "HW_Z";
            this.HW_Z.Size = new System.Drawing.Size(13, 28);
            this.HW_Z.TabIndex = 3;
            this.HW_Z.TabStop = true;
            this.HW_Z.Tag = "4";
            this.HW_Z.Text = "Z";
            this.HW_Z.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.HW_Z.UseVisualStyleBackColor = true;
            this.HW_Z.CheckedChanged += new System.EventHandler(this.HW_AxisNo_CheckedChanged);
            // 
            // HW_4
            // 
            this.HW_4.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.HW_4.Location = new System.Drawing.Point(79, 3);
            this.HW_4.Name = "HW_4";
            this.HW_4.Size = new System.Drawing.Size(13, 28);
            this.HW_4.TabIndex = 4;
            this.HW_4.TabStop = true;
            this.HW_4.Tag = "8";
            this.HW_4.Text = "4";
            this.HW_4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.HW_4.UseVisualStyleBackColor = true;
            this.HW_4.CheckedChanged += new System.EventHandler(this.HW_AxisNo_CheckedChanged);
            // 
            // HandWheelCounter
            // 
            this.HandWheelCounter.Location = new System.Drawing.Point(7, 17);
            this.HandWheelCounter.Name = "HandWheelCounter";
            this.HandWheelCounter.Size = new System.Drawing.Size(105, 34);
            this.HandWheelCounter.TabIndex = 0;
            this.HandWheelCounter.Text = "(转动鼠标滚轮)";
            this.HandWheelCounter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.HandWheelCounter.UseMnemonic = false;
            this.HandWheelCounter.Enter += new System.EventHandler(this.HandWheelCounter_Enter);
            this.HandWheelCounter.Leave += new System.EventHandler(this.HandWheelCounter_Leave);
            this.HandWheelCounter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandWheelCounter_MouseDown);
            // 
            // Comm
            // 
            this.Comm.AutoCheck = false;
            this.Comm.AutoSize = true;
            this.Comm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Comm.Location = new System.Drawing.Point(172, 245);
            this.Comm.Name = "Comm";
            this.Comm.Size = new System.Drawing.Size(46, 16);
            this.Comm.TabIndex = 17;
            this.Comm.Text = "通讯";
            this.Comm.UseVisualStyleBackColor = true;
            // 
            // lblTypeName
            // 
            this.lblTypeName.Font = new System.Drawing.Font("Tahoma", 22F);
            this.lblTypeName.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblTypeName.Location = new System.Drawing.Point(3, 228);
            this.lblTypeName.Name = "lblTypeName";
            this.lblTypeName.Size = new System.Drawing.Size(169, 39);
            this.lblTypeName.TabIndex = 16;
            this.lblTypeName.Text = "LD21L-04";
            this.lblTypeName.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // AVC
            // 
            this.AVC.Location = new System.Drawing.Point(541, 242);
            this.AVC.Name = "AVC";
            this.AVC.Size = new System.Drawing.Size(90, 20);
            this.AVC.TabIndex = 20;
            this.AVC.Text = "AVC: 0x1234";
            this.AVC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AVC.UseMnemonic = false;
            // 
            // statusStrip1
            // 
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
            this.labelLosingMessage,
            this.toolStripStatusLabelError});
            this.statusStrip1.Location = new System.Drawing.Point(0, 310);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(983, 29);
            this.statusStrip1.TabIndex = 17;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(59, 24);
            this.toolStripStatusLabel2.Text = "下传数据:";
            // 
            // labelNumofDownMessage
            // 
            this.labelNumofDownMessage.AutoSize = false;
            this.labelNumofDownMessage.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.labelNumofDownMessage.Name = "labelNumofDownMessage";
            this.labelNumofDownMessage.Size = new System.Drawing.Size(100, 24);
            this.labelNumofDownMessage.Text = "0";
            this.labelNumofDownMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(59, 24);
            this.toolStripStatusLabel1.Text = "上传数据:";
            // 
            // labelNumofUpMessage
            // 
            this.labelNumofUpMessage.AutoSize = false;
            this.labelNumofUpMessage.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.labelNumofUpMessage.Name = "labelNumofUpMessage";
            this.labelNumofUpMessage.Size = new System.Drawing.Size(100, 24);
            this.labelNumofUpMessage.Text = "0";
            this.labelNumofUpMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(107, 24);
            this.toolStripStatusLabel3.Text = "本地上传队列长度:";
            // 
            // labelUpQueueLength
            // 
            this.labelUpQueueLength.AutoSize = false;
            this.labelUpQueueLength.Name = "labelUpQueueLength";
            this.labelUpQueueLength.Size = new System.Drawing.Size(100, 24);
            this.labelUpQueueLength.Text = "0";
            this.labelUpQueueLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(107, 24);
            this.toolStripStatusLabel4.Text = "本地脉冲队列长度:";
            // 
            // labelPulseQueueLength
            // 
            this.labelPulseQueueLength.AutoSize = false;
            this.labelPulseQueueLength.Name = "labelPulseQueueLength";
            this.labelPulseQueueLength.Size = new System.Drawing.Size(90, 24);
            this.labelPulseQueueLength.Text = "0";
            this.labelPulseQueueLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new System.Drawing.Size(83, 24);
            this.toolStripStatusLabel5.Text = "丢弃反馈数据:";
            // 
            // labelLosingMessage
            // 
            this.labelLosingMessage.AutoSize = false;
            this.labelLosingMessage.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.labelLosingMessage.Name = "labelLosingMessage";
            this.labelLosingMessage.Size = new System.Drawing.Size(90, 24);
            this.labelLosingMessage.Text = "0";
            this.labelLosingMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabelError
            // 
            this.toolStripStatusLabelError.ForeColor = System.Drawing.Color.Red;
            this.toolStripStatusLabelError.Name = "toolStripStatusLabelError";
            this.toolStripStatusLabelError.Size = new System.Drawing.Size(12, 24);
            this.toolStripStatusLabelError.Text = " ";
            // 
            // Parameters
            // 
            this.Parameters.Location = new System.Drawing.Point(252, 243);
            this.Parameters.Name = "Parameters";
            this.Parameters.Size = new System.Drawing.Size(107, 20);
            this.Parameters.TabIndex = 18;
            this.Parameters.Text = "设置参数";
            this.Parameters.UseVisualStyleBackColor = true;
            this.Parameters.Click += new System.EventHandler(this.Parameters_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(391, 243);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(107, 20);
            this.button1.TabIndex = 19;
            this.button1.Text = "显示sn列表";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.ShowListSN);
            // 
            // btnEX27
            // 
            this.btnEX27.Location = new System.Drawing.Point(0, 0);
            this.btnEX27.Name = "btnEX27";
            this.btnEX27.Size = new System.Drawing.Size(75, 23);
            this.btnEX27.TabIndex = 2;
            // 
            // flowLayoutPanel12
            // 
            this.flowLayoutPanel12.Controls.Add(this.X28);
            this.flowLayoutPanel12.Controls.Add(this.X29);
            this.flowLayoutPanel12.Controls.Add(this.X30);
            this.flowLayoutPanel12.Controls.Add(this.X31);
            this.flowLayoutPanel12.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel12.Location = new System.Drawing.Point(10, 55);
            this.flowLayoutPanel12.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel12.Name = "flowLayoutPanel12";
            this.flowLayoutPanel12.Size = new System.Drawing.Size(128, 32);
            this.flowLayoutPanel12.TabIndex = 7;
            // 
            // X28
            // 
            this.X28.AutoSize = true;
            this.X28.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X28.Location = new System.Drawing.Point(1, 1);
            this.X28.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X28.Name = "X28";
            this.X28.Size = new System.Drawing.Size(27, 30);
            this.X28.TabIndex = 0;
            this.X28.Text = "X28";
            this.X28.UseVisualStyleBackColor = true;
            this.X28.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X29
            // 
            this.X29.AutoSize = true;
            this.X29.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X29.Location = new System.Drawing.Point(30, 1);
            this.X29.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X29.Name = "X29";
            this.X29.Size = new System.Drawing.Size(27, 30);
            this.X29.TabIndex = 1;
            this.X29.Text = "X29";
            this.X29.UseVisualStyleBackColor = true;
            this.X29.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X30
            // 
            this.X30.AutoSize = true;
            this.X30.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X30.Location = new System.Drawing.Point(59, 1);
            this.X30.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X30.Name = "X30";
            this.X30.Size = new System.Drawing.Size(27, 30);
            this.X30.TabIndex = 2;
            this.X30.Text = "X30";
            this.X30.UseVisualStyleBackColor = true;
            this.X30.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X31
            // 
            this.X31.AutoSize = true;
            this.X31.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X31.Location = new System.Drawing.Point(88, 1);
            this.X31.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X31.Name = "X31";
            this.X31.Size = new System.Drawing.Size(27, 30);
            this.X31.TabIndex = 3;
            this.X31.Text = "X31";
            this.X31.UseVisualStyleBackColor = true;
            this.X31.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // flowLayoutPanel13
            // 
            this.flowLayoutPanel13.Controls.Add(this.X32);
            this.flowLayoutPanel13.Controls.Add(this.X33);
            this.flowLayoutPanel13.Controls.Add(this.X34);
            this.flowLayoutPanel13.Controls.Add(this.X35);
            this.flowLayoutPanel13.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel13.Location = new System.Drawing.Point(138, 56);
            this.flowLayoutPanel13.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel13.Name = "flowLayoutPanel13";
            this.flowLayoutPanel13.Size = new System.Drawing.Size(128, 32);
            this.flowLayoutPanel13.TabIndex = 8;
            // 
            // X32
            // 
            this.X32.AutoSize = true;
            this.X32.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X32.Location = new System.Drawing.Point(1, 1);
            this.X32.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X32.Name = "X32";
            this.X32.Size = new System.Drawing.Size(27, 30);
            this.X32.TabIndex = 0;
            this.X32.Text = "X32";
            this.X32.UseVisualStyleBackColor = true;
            this.X32.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X33
            // 
            this.X33.AutoSize = true;
            this.X33.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X33.Location = new System.Drawing.Point(30, 1);
            this.X33.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X33.Name = "X33";
            this.X33.Size = new System.Drawing.Size(27, 30);
            this.X33.TabIndex = 1;
            this.X33.Text = "X33";
            this.X33.UseVisualStyleBackColor = true;
            this.X33.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X34
            // 
            this.X34.AutoSize = true;
            this.X34.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X34.Location = new System.Drawing.Point(59, 1);
            this.X34.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X34.Name = "X34";
            this.X34.Size = new System.Drawing.Size(27, 30);
            this.X34.TabIndex = 2;
            this.X34.Text = "X34";
            this.X34.UseVisualStyleBackColor = true;
            this.X34.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X35
            // 
            this.X35.AutoSize = true;
            this.X35.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X35.Location = new System.Drawing.Point(88, 1);
            this.X35.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X35.Name = "X35";
            this.X35.Size = new System.Drawing.Size(27, 30);
            this.X35.TabIndex = 3;
            this.X35.Text = "X35";
            this.X35.UseVisualStyleBackColor = true;
            this.X35.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // flowLayoutPanel14
            // 
            this.flowLayoutPanel14.Controls.Add(this.X36);
            this.flowLayoutPanel14.Controls.Add(this.X37);
            this.flowLayoutPanel14.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel14.Location = new System.Drawing.Point(266, 57);
            this.flowLayoutPanel14.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel14.Name = "flowLayoutPanel14";
            this.flowLayoutPanel14.Size = new System.Drawing.Size(128, 32);
            this.flowLayoutPanel14.TabIndex = 9;
            // 
            // X36
            // 
            this.X36.AutoSize = true;
            this.X36.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X36.Location = new System.Drawing.Point(1, 1);
            this.X36.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X36.Name = "X36";
            this.X36.Size = new System.Drawing.Size(27, 30);
            this.X36.TabIndex = 0;
            this.X36.Text = "X36";
            this.X36.UseVisualStyleBackColor = true;
            this.X36.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X37
            // 
            this.X37.AutoSize = true;
            this.X37.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X37.Location = new System.Drawing.Point(30, 1);
            this.X37.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X37.Name = "X37";
            this.X37.Size = new System.Drawing.Size(27, 30);
            this.X37.TabIndex = 1;
            this.X37.Text = "X37";
            this.X37.UseVisualStyleBackColor = true;
            this.X37.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.cb_EncoderDirection6);
            this.groupBox7.Controls.Add(this.AlarmReset5);
            this.groupBox7.Controls.Add(this.ServoOn5);
            this.groupBox7.Controls.Add(this.AxisEnable5);
            this.groupBox7.Controls.Add(this.AxisAlarm5);
            this.groupBox7.Controls.Add(this.AxisText5);
            this.groupBox7.Location = new System.Drawing.Point(704, 91);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(129, 146);
            this.groupBox7.TabIndex = 15;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "轴6";
            // 
            // cb_EncoderDirection6
            // 
            this.cb_EncoderDirection6.AutoSize = true;
            this.cb_EncoderDirection6.Checked = true;
            this.cb_EncoderDirection6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_EncoderDirection6.Location = new System.Drawing.Point(13, 119);
            this.cb_EncoderDirection6.Name = "cb_EncoderDirection6";
            this.cb_EncoderDirection6.Size = new System.Drawing.Size(108, 16);
            this.cb_EncoderDirection6.TabIndex = 5;
            this.cb_EncoderDirection6.Tag = "5";
            this.cb_EncoderDirection6.Text = "编码器方向为正";
            this.cb_EncoderDirection6.UseVisualStyleBackColor = true;
            this.cb_EncoderDirection6.CheckedChanged += new System.EventHandler(this.EncoderDir_CheckedChanged);
            // 
            // AlarmReset5
            // 
            this.AlarmReset5.AutoCheck = false;
            this.AlarmReset5.AutoSize = true;
            this.AlarmReset5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset5.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset5.Name = "AlarmReset5";
            this.AlarmReset5.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset5.TabIndex = 4;
            this.AlarmReset5.Text = "报警清除";
            this.AlarmReset5.UseVisualStyleBackColor = true;
            // 
            // ServoOn5
            // 
            this.ServoOn5.AutoCheck = false;
            this.ServoOn5.AutoSize = true;
            this.ServoOn5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn5.Location = new System.Drawing.Point(14, 85);
            this.ServoOn5.Name = "ServoOn5";
            this.ServoOn5.Size = new System.Drawing.Size(58, 16);
            this.ServoOn5.TabIndex = 3;
            this.ServoOn5.Text = "伺服ON";
            this.ServoOn5.UseVisualStyleBackColor = true;
            // 
            // AxisEnable5
            // 
            this.AxisEnable5.AutoCheck = false;
            this.AxisEnable5.AutoSize = true;
            this.AxisEnable5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable5.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable5.Name = "AxisEnable5";
            this.AxisEnable5.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable5.TabIndex = 2;
            this.AxisEnable5.Text = "轴使能";
            this.AxisEnable5.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm5
            // 
            this.AxisAlarm5.AutoSize = true;
            this.AxisAlarm5.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm5.Name = "AxisAlarm5";
            this.AxisAlarm5.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm5.TabIndex = 1;
            this.AxisAlarm5.Tag = "5";
            this.AxisAlarm5.Text = "伺服报警";
            this.AxisAlarm5.UseVisualStyleBackColor = true;
            this.AxisAlarm5.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // AxisText5
            // 
            this.AxisText5.Location = new System.Drawing.Point(7, 21);
            this.AxisText5.Name = "AxisText5";
            this.AxisText5.Size = new System.Drawing.Size(115, 30);
            this.AxisText5.TabIndex = 0;
            this.AxisText5.Text = "C: 0x12345678\r\nF: 0x12345678\r\n";
            this.AxisText5.UseMnemonic = false;
            // 
            // CYCLE
            // 
            this.CYCLE.Location = new System.Drawing.Point(687, 242);
            this.CYCLE.Name = "CYCLE";
            this.CYCLE.Size = new System.Drawing.Size(90, 20);
            this.CYCLE.TabIndex = 23;
            this.CYCLE.Text = "CYCLE: 0x1234";
            this.CYCLE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CYCLE.UseMnemonic = false;
            // 
            // communication
            // 
            this.communication.AutoSize = true;
            this.communication.Location = new System.Drawing.Point(622, 245);
            this.communication.Name = "communication";
            this.communication.Size = new System.Drawing.Size(65, 12);
            this.communication.TabIndex = 24;
            this.communication.Text = "通讯周期：";
            // 
            // FormLambda21L_04
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(983, 339);
            this.Controls.Add(this.communication);
            this.Controls.Add(this.CYCLE);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.flowLayoutPanel14);
            this.Controls.Add(this.flowLayoutPanel13);
            this.Controls.Add(this.flowLayoutPanel12);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.Parameters);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.lblTypeName);
            this.Controls.Add(this.Comm);
            this.Controls.Add(this.AVC);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.flowLayoutPanel9);
            this.Controls.Add(this.flowLayoutPanel7);
            this.Controls.Add(this.flowLayoutPanel6);
            this.Controls.Add(this.flowLayoutPanel5);
            this.Controls.Add(this.flowLayoutPanel4);
            this.Controls.Add(this.flowLayoutPanel3);
            this.Controls.Add(this.flowLayoutPanel2);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormLambda21L_04";
            this.Text = "Lambda 仿真器";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel4.PerformLayout();
            this.flowLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel5.PerformLayout();
            this.flowLayoutPanel6.ResumeLayout(false);
            this.flowLayoutPanel6.PerformLayout();
            this.flowLayoutPanel7.ResumeLayout(false);
            this.flowLayoutPanel7.PerformLayout();
            this.flowLayoutPanel9.ResumeLayout(false);
            this.flowLayoutPanel9.PerformLayout();
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.flowLayoutPanel10.ResumeLayout(false);
            this.flowLayoutPanel11.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.flowLayoutPanel12.ResumeLayout(false);
            this.flowLayoutPanel12.PerformLayout();
            this.flowLayoutPanel13.ResumeLayout(false);
            this.flowLayoutPanel13.PerformLayout();
            this.flowLayoutPanel14.ResumeLayout(false);
            this.flowLayoutPanel14.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Designer container released by Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox X00;
        private System.Windows.Forms.CheckBox X01;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.CheckBox X02;
        private System.Windows.Forms.CheckBox X03;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.CheckBox X04;
        private System.Windows.Forms.CheckBox X05;
        private System.Windows.Forms.CheckBox X06;
        private System.Windows.Forms.CheckBox X07;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.CheckBox X08;
        private System.Windows.Forms.CheckBox X09;
        private System.Windows.Forms.CheckBox X10;
        private System.Windows.Forms.CheckBox X11;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.CheckBox X12;
        private System.Windows.Forms.CheckBox X13;
        private System.Windows.Forms.CheckBox X14;
        private System.Windows.Forms.CheckBox X15;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.CheckBox X16;
        private System.Windows.Forms.CheckBox X17;
        private System.Windows.Forms.CheckBox X18;
        private System.Windows.Forms.CheckBox X19;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel6;
        private System.Windows.Forms.CheckBox X20;
        private System.Windows.Forms.CheckBox X21;
        private System.Windows.Forms.CheckBox X22;
        private System.Windows.Forms.CheckBox X23;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel7;
        private System.Windows.Forms.CheckBox X24;
        private System.Windows.Forms.CheckBox X25;
        private System.Windows.Forms.CheckBox X26;
        private System.Windows.Forms.CheckBox X27;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel9;
        private System.Windows.Forms.CheckBox Y00;
        private System.Windows.Forms.CheckBox Y01;
        private System.Windows.Forms.CheckBox Y02;
        private System.Windows.Forms.CheckBox Y03;
        private System.Windows.Forms.GroupBox GroupBox1;
        private System.Windows.Forms.CheckBox AxisEnable0;
        private System.Windows.Forms.CheckBox AxisAlarm0;
        private System.Windows.Forms.Label AxisText0;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox AxisEnable1;
        private System.Windows.Forms.CheckBox AxisAlarm1;
        private System.Windows.Forms.Label AxisText1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox AxisEnable2;
        private System.Windows.Forms.CheckBox AxisAlarm2;
        private System.Windows.Forms.Label AxisText2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox AxisEnable3;
        private System.Windows.Forms.CheckBox AxisAlarm3;
        private System.Windows.Forms.Label AxisText3;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox AxisEnable4;
        private System.Windows.Forms.CheckBox AxisAlarm4;
        private System.Windows.Forms.Label AxisText4;
        private System.Windows.Forms.GroupBox groupBox6;
        /// <summary>
        /// Label that accepts mouse-wheel input and shows the running hand-wheel count after each
        /// wheel event.
        /// </summary>
        private System.Windows.Forms.Label HandWheelCounter;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel10;
        private System.Windows.Forms.RadioButton HW_X1;
        private System.Windows.Forms.RadioButton HW_X10;
        private System.Windows.Forms.RadioButton HW_X100;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel11;
        private System.Windows.Forms.RadioButton HW_NONE;
        private System.Windows.Forms.RadioButton HW_X;
        private System.Windows.Forms.RadioButton HW_Y;
        private System.Windows.Forms.RadioButton HW_Z;
        private System.Windows.Forms.RadioButton HW_4;
        /// <summary>
        /// Read-only indicator for the pipe connection, recomputed on every timer tick.
        /// </summary>
        private System.Windows.Forms.CheckBox Comm;
        private System.Windows.Forms.Label lblTypeName;
        private System.Windows.Forms.Label AVC;
        private System.Windows.Forms.StatusStrip statusStrip1;
        /// <summary>
        /// Shows the read-pipe state prefix and the count of messages read, refreshed every tick.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel labelNumofDownMessage;
        private System.Windows.Forms.ToolStripStatusLabel labelNumofUpMessage;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        /// <summary>
        /// Shows the up port's count of waiting messages.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel labelUpQueueLength;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        /// <summary>
        /// Shows the current length of the model's pulse queue.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel labelPulseQueueLength;
        private System.Windows.Forms.CheckBox AlarmReset0;
        private System.Windows.Forms.CheckBox AlarmReset1;
        private System.Windows.Forms.CheckBox AlarmReset2;
        private System.Windows.Forms.CheckBox AlarmReset3;
        private System.Windows.Forms.CheckBox AlarmReset4;
        private System.Windows.Forms.CheckBox ServoOn0;
        private System.Windows.Forms.CheckBox ServoOn1;
        private System.Windows.Forms.CheckBox ServoOn2;
        private System.Windows.Forms.CheckBox ServoOn3;
        private System.Windows.Forms.CheckBox ServoOn4;
        /// <summary>
        /// Target of ErrorHandler. Its text keeps the last message until the next call.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelError;
        private System.Windows.Forms.Button Parameters;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        /// <summary>
        /// Shows the model's NumofLosingMessage counter.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel labelLosingMessage;
        private System.Windows.Forms.Button btnEX27;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel12;
        private System.Windows.Forms.CheckBox X28;
        private System.Windows.Forms.CheckBox X29;
        private System.Windows.Forms.CheckBox X30;
        private System.Windows.Forms.CheckBox X31;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel13;
        private System.Windows.Forms.CheckBox X32;
        private System.Windows.Forms.CheckBox X33;
        private System.Windows.Forms.CheckBox X34;
        private System.Windows.Forms.CheckBox X35;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel14;
        private System.Windows.Forms.CheckBox X37;
        private System.Windows.Forms.CheckBox X36;
        private System.Windows.Forms.CheckBox Y04;
        private System.Windows.Forms.CheckBox Y05;
        private System.Windows.Forms.CheckBox Y06;
        private System.Windows.Forms.CheckBox Y07;
        private System.Windows.Forms.CheckBox Y08;
        private System.Windows.Forms.CheckBox Y09;
        private System.Windows.Forms.CheckBox Y10;
        private System.Windows.Forms.CheckBox Y11;
        private System.Windows.Forms.CheckBox Y12;
        private System.Windows.Forms.CheckBox Y13;
        private System.Windows.Forms.CheckBox Y14;
        private System.Windows.Forms.CheckBox Y15;
        private System.Windows.Forms.CheckBox Y16;
        private System.Windows.Forms.CheckBox Y17;
        /// <summary>
        /// Encoder-direction boxes numbered 1 to 6 carry Tags "0" to "5", so box n controls Axes[n
        /// - 1].
        /// </summary>
        private System.Windows.Forms.CheckBox cb_EncoderDirection1;
        private System.Windows.Forms.CheckBox cb_EncoderDirection2;
        private System.Windows.Forms.CheckBox cb_EncoderDirection3;
        private System.Windows.Forms.CheckBox cb_EncoderDirection4;
        private System.Windows.Forms.CheckBox cb_EncoderDirection5;
        /// <summary>
        /// Panel for the sixth axis, shown only when the controller type is LD22L04.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.CheckBox cb_EncoderDirection6;
        private System.Windows.Forms.CheckBox AlarmReset5;
        private System.Windows.Forms.CheckBox ServoOn5;
        private System.Windows.Forms.CheckBox AxisEnable5;
        private System.Windows.Forms.CheckBox AxisAlarm5;
        private System.Windows.Forms.Label AxisText5;
        /// <summary>
        /// Shows the model's CYCLEs value followed by "us", refreshed every tick.
        /// </summary>
        private System.Windows.Forms.Label CYCLE;
        private System.Windows.Forms.Label communication;
    }
}
