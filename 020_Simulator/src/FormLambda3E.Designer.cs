namespace Simulator
{
    public partial class FormLambda3E : System.Windows.Forms.Form
    {
        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Simulator.FormLambda3E));
            this.X00 = new System.Windows.Forms.CheckBox();
            this.X01 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.X02 = new System.Windows.Forms.CheckBox();
            this.X03 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.X04 = new System.Windows.Forms.CheckBox();
            this.X05 = new System.Windows.Forms.CheckBox();
            this.X06 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel8 = new System.Windows.Forms.FlowLayoutPanel();
            this.Y04 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel9 = new System.Windows.Forms.FlowLayoutPanel();
            this.Y00 = new System.Windows.Forms.CheckBox();
            this.Y01 = new System.Windows.Forms.CheckBox();
            this.Y02 = new System.Windows.Forms.CheckBox();
            this.Y03 = new System.Windows.Forms.CheckBox();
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
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel12 = new System.Windows.Forms.FlowLayoutPanel();
            this.ServoTypeWise = new System.Windows.Forms.RadioButton();
            this.ServoTypeYaskawa_7 = new System.Windows.Forms.RadioButton();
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
            this.CYCLE = new System.Windows.Forms.Label();
            this.communication = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.ADDRESS4 = new System.Windows.Forms.Label();
            this.AlarmReset3 = new System.Windows.Forms.CheckBox();
            this.ID4 = new System.Windows.Forms.Label();
            this.ServoOn3 = new System.Windows.Forms.CheckBox();
            this.AxisEnable3 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm3 = new System.Windows.Forms.CheckBox();
            this.AxisText3 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.ADDRESS3 = new System.Windows.Forms.Label();
            this.AlarmReset2 = new System.Windows.Forms.CheckBox();
            this.ID3 = new System.Windows.Forms.Label();
            this.ServoOn2 = new System.Windows.Forms.CheckBox();
            this.AxisEnable2 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm2 = new System.Windows.Forms.CheckBox();
            this.AxisText2 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.AlarmReset1 = new System.Windows.Forms.CheckBox();
            this.ServoOn1 = new System.Windows.Forms.CheckBox();
            this.ADDRESS2 = new System.Windows.Forms.Label();
            this.AxisEnable1 = new System.Windows.Forms.CheckBox();
            this.ID2 = new System.Windows.Forms.Label();
            this.AxisAlarm1 = new System.Windows.Forms.CheckBox();
            this.AxisText1 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.AlarmReset0 = new System.Windows.Forms.CheckBox();
            this.ServoOn0 = new System.Windows.Forms.CheckBox();
            this.AxisEnable0 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm0 = new System.Windows.Forms.CheckBox();
            this.ADDRESS1 = new System.Windows.Forms.Label();
            this.AxisText0 = new System.Windows.Forms.Label();
            this.ID1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.AlarmReset7 = new System.Windows.Forms.CheckBox();
            this.ServoOn7 = new System.Windows.Forms.CheckBox();
            this.AxisEnable7 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm7 = new System.Windows.Forms.CheckBox();
            this.ADDRESS8 = new System.Windows.Forms.Label();
            this.AxisText7 = new System.Windows.Forms.Label();
            this.ID8 = new System.Windows.Forms.Label();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.AlarmReset6 = new System.Windows.Forms.CheckBox();
            this.ServoOn6 = new System.Windows.Forms.CheckBox();
            this.AxisEnable6 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm6 = new System.Windows.Forms.CheckBox();
            this.ADDRESS7 = new System.Windows.Forms.Label();
            this.AxisText6 = new System.Windows.Forms.Label();
            this.ID7 = new System.Windows.Forms.Label();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.AlarmReset5 = new System.Windows.Forms.CheckBox();
            this.ServoOn5 = new System.Windows.Forms.CheckBox();
            this.AxisEnable5 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm5 = new System.Windows.Forms.CheckBox();
            this.ADDRESS6 = new System.Windows.Forms.Label();
            this.AxisText5 = new System.Windows.Forms.Label();
            this.ID6 = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.AlarmReset4 = new System.Windows.Forms.CheckBox();
            this.ServoOn4 = new System.Windows.Forms.CheckBox();
            this.AxisEnable4 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm4 = new System.Windows.Forms.CheckBox();
            this.ADDRESS5 = new System.Windows.Forms.Label();
            this.AxisText4 = new System.Windows.Forms.Label();
            this.ID5 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.AlarmReset11 = new System.Windows.Forms.CheckBox();
            this.ServoOn11 = new System.Windows.Forms.CheckBox();
            this.AxisEnable11 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm11 = new System.Windows.Forms.CheckBox();
            this.ADDRESS12 = new System.Windows.Forms.Label();
            this.AxisText11 = new System.Windows.Forms.Label();
            this.ID12 = new System.Windows.Forms.Label();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.AlarmReset10 = new System.Windows.Forms.CheckBox();
            this.ServoOn10 = new System.Windows.Forms.CheckBox();
            this.AxisEnable10 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm10 = new System.Windows.Forms.CheckBox();
            this.ADDRESS11 = new System.Windows.Forms.Label();
            this.AxisText10 = new System.Windows.Forms.Label();
            this.ID11 = new System.Windows.Forms.Label();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.AlarmReset9 = new System.Windows.Forms.CheckBox();
            this.ServoOn9 = new System.Windows.Forms.CheckBox();
            this.AxisEnable9 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm9 = new System.Windows.Forms.CheckBox();
            this.ADDRESS10 = new System.Windows.Forms.Label();
            this.AxisText9 = new System.Windows.Forms.Label();
            this.ID10 = new System.Windows.Forms.Label();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.AlarmReset8 = new System.Windows.Forms.CheckBox();
            this.ServoOn8 = new System.Windows.Forms.CheckBox();
            this.AxisEnable8 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm8 = new System.Windows.Forms.CheckBox();
            this.ADDRESS9 = new System.Windows.Forms.Label();
            this.AxisText8 = new System.Windows.Forms.Label();
            this.ID9 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.AlarmReset15 = new System.Windows.Forms.CheckBox();
            this.ServoOn15 = new System.Windows.Forms.CheckBox();
            this.AxisEnable15 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm15 = new System.Windows.Forms.CheckBox();
            this.ADDRESS16 = new System.Windows.Forms.Label();
            this.AxisText15 = new System.Windows.Forms.Label();
            this.ID16 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.AlarmReset14 = new System.Windows.Forms.CheckBox();
            this.ServoOn14 = new System.Windows.Forms.CheckBox();
            this.AxisEnable14 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm14 = new System.Windows.Forms.CheckBox();
            this.ADDRESS15 = new System.Windows.Forms.Label();
            this.AxisText14 = new System.Windows.Forms.Label();
            this.ID15 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.AlarmReset13 = new System.Windows.Forms.CheckBox();
            this.ServoOn13 = new System.Windows.Forms.CheckBox();
            this.AxisEnable13 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm13 = new System.Windows.Forms.CheckBox();
            this.ADDRESS14 = new System.Windows.Forms.Label();
            this.AxisText13 = new System.Windows.Forms.Label();
            this.ID14 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.AlarmReset12 = new System.Windows.Forms.CheckBox();
            this.ServoOn12 = new System.Windows.Forms.CheckBox();
            this.AxisEnable12 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm12 = new System.Windows.Forms.CheckBox();
            this.ADDRESS13 = new System.Windows.Forms.Label();
            this.AxisText12 = new System.Windows.Forms.Label();
            this.ID13 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.AlarmReset16 = new System.Windows.Forms.CheckBox();
            this.ServoOn16 = new System.Windows.Forms.CheckBox();
            this.AxisEnable16 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm16 = new System.Windows.Forms.CheckBox();
            this.ADDRESS17 = new System.Windows.Forms.Label();
            this.AxisText16 = new System.Windows.Forms.Label();
            this.ID17 = new System.Windows.Forms.Label();
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.AlarmReset19 = new System.Windows.Forms.CheckBox();
            this.ServoOn19 = new System.Windows.Forms.CheckBox();
            this.AxisEnable19 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm19 = new System.Windows.Forms.CheckBox();
            this.ADDRESS20 = new System.Windows.Forms.Label();
            this.AxisText19 = new System.Windows.Forms.Label();
            this.ID20 = new System.Windows.Forms.Label();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.AlarmReset18 = new System.Windows.Forms.CheckBox();
            this.ServoOn18 = new System.Windows.Forms.CheckBox();
            this.AxisEnable18 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm18 = new System.Windows.Forms.CheckBox();
            this.ADDRESS19 = new System.Windows.Forms.Label();
            this.AxisText18 = new System.Windows.Forms.Label();
            this.ID19 = new System.Windows.Forms.Label();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.AlarmReset17 = new System.Windows.Forms.CheckBox();
            this.ServoOn17 = new System.Windows.Forms.CheckBox();
            this.AxisEnable17 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm17 = new System.Windows.Forms.CheckBox();
            this.ADDRESS18 = new System.Windows.Forms.Label();
            this.AxisText17 = new System.Windows.Forms.Label();
            this.ID18 = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.groupBox26 = new System.Windows.Forms.GroupBox();
            this.AlarmReset23 = new System.Windows.Forms.CheckBox();
            this.ServoOn23 = new System.Windows.Forms.CheckBox();
            this.AxisEnable23 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm23 = new System.Windows.Forms.CheckBox();
            this.ADDRESS24 = new System.Windows.Forms.Label();
            this.AxisText23 = new System.Windows.Forms.Label();
            this.ID24 = new System.Windows.Forms.Label();
            this.groupBox25 = new System.Windows.Forms.GroupBox();
            this.AlarmReset22 = new System.Windows.Forms.CheckBox();
            this.ServoOn22 = new System.Windows.Forms.CheckBox();
            this.AxisEnable22 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm22 = new System.Windows.Forms.CheckBox();
            this.ADDRESS23 = new System.Windows.Forms.Label();
            this.AxisText22 = new System.Windows.Forms.Label();
            this.ID23 = new System.Windows.Forms.Label();
            this.groupBox24 = new System.Windows.Forms.GroupBox();
            this.AlarmReset21 = new System.Windows.Forms.CheckBox();
            this.ServoOn21 = new System.Windows.Forms.CheckBox();
            this.AxisEnable21 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm21 = new System.Windows.Forms.CheckBox();
            this.ADDRESS22 = new System.Windows.Forms.Label();
            this.AxisText21 = new System.Windows.Forms.Label();
            this.ID22 = new System.Windows.Forms.Label();
            this.groupBox23 = new System.Windows.Forms.GroupBox();
            this.AlarmReset20 = new System.Windows.Forms.CheckBox();
            this.ServoOn20 = new System.Windows.Forms.CheckBox();
            this.AxisEnable20 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm20 = new System.Windows.Forms.CheckBox();
            this.ADDRESS21 = new System.Windows.Forms.Label();
            this.AxisText20 = new System.Windows.Forms.Label();
            this.ID21 = new System.Windows.Forms.Label();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.groupBox30 = new System.Windows.Forms.GroupBox();
            this.AlarmReset27 = new System.Windows.Forms.CheckBox();
            this.ServoOn27 = new System.Windows.Forms.CheckBox();
            this.AxisEnable27 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm27 = new System.Windows.Forms.CheckBox();
            this.ADDRESS28 = new System.Windows.Forms.Label();
            this.AxisText27 = new System.Windows.Forms.Label();
            this.ID28 = new System.Windows.Forms.Label();
            this.groupBox29 = new System.Windows.Forms.GroupBox();
            this.AlarmReset26 = new System.Windows.Forms.CheckBox();
            this.ServoOn26 = new System.Windows.Forms.CheckBox();
            this.AxisEnable26 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm26 = new System.Windows.Forms.CheckBox();
            this.ADDRESS27 = new System.Windows.Forms.Label();
            this.AxisText26 = new System.Windows.Forms.Label();
            this.ID27 = new System.Windows.Forms.Label();
            this.groupBox28 = new System.Windows.Forms.GroupBox();
            this.AlarmReset25 = new System.Windows.Forms.CheckBox();
            this.ServoOn25 = new System.Windows.Forms.CheckBox();
            this.AxisEnable25 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm25 = new System.Windows.Forms.CheckBox();
            this.ADDRESS26 = new System.Windows.Forms.Label();
            this.AxisText25 = new System.Windows.Forms.Label();
            this.ID26 = new System.Windows.Forms.Label();
            this.groupBox27 = new System.Windows.Forms.GroupBox();
            this.AlarmReset24 = new System.Windows.Forms.CheckBox();
            this.ServoOn24 = new System.Windows.Forms.CheckBox();
            this.AxisEnable24 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm24 = new System.Windows.Forms.CheckBox();
            this.ADDRESS25 = new System.Windows.Forms.Label();
            this.AxisText24 = new System.Windows.Forms.Label();
            this.ID25 = new System.Windows.Forms.Label();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.groupBox34 = new System.Windows.Forms.GroupBox();
            this.AlarmReset31 = new System.Windows.Forms.CheckBox();
            this.ServoOn31 = new System.Windows.Forms.CheckBox();
            this.AxisEnable31 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm31 = new System.Windows.Forms.CheckBox();
            this.ADDRESS32 = new System.Windows.Forms.Label();
            this.AxisText31 = new System.Windows.Forms.Label();
            this.ID32 = new System.Windows.Forms.Label();
            this.groupBox33 = new System.Windows.Forms.GroupBox();
            this.AlarmReset30 = new System.Windows.Forms.CheckBox();
            this.ServoOn30 = new System.Windows.Forms.CheckBox();
            this.AxisEnable30 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm30 = new System.Windows.Forms.CheckBox();
            this.ADDRESS31 = new System.Windows.Forms.Label();
            this.AxisText30 = new System.Windows.Forms.Label();
            this.ID31 = new System.Windows.Forms.Label();
            this.groupBox32 = new System.Windows.Forms.GroupBox();
            this.AlarmReset29 = new System.Windows.Forms.CheckBox();
            this.ServoOn29 = new System.Windows.Forms.CheckBox();
            this.AxisEnable29 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm29 = new System.Windows.Forms.CheckBox();
            this.ADDRESS30 = new System.Windows.Forms.Label();
            this.AxisText29 = new System.Windows.Forms.Label();
            this.ID30 = new System.Windows.Forms.Label();
            this.groupBox31 = new System.Windows.Forms.GroupBox();
            this.AlarmReset28 = new System.Windows.Forms.CheckBox();
            this.ServoOn28 = new System.Windows.Forms.CheckBox();
            this.AxisEnable28 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm28 = new System.Windows.Forms.CheckBox();
            this.ADDRESS29 = new System.Windows.Forms.Label();
            this.AxisText28 = new System.Windows.Forms.Label();
            this.ID29 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel8.SuspendLayout();
            this.flowLayoutPanel9.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.flowLayoutPanel10.SuspendLayout();
            this.flowLayoutPanel11.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.flowLayoutPanel12.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox21.SuspendLayout();
            this.groupBox20.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox22.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.groupBox26.SuspendLayout();
            this.groupBox25.SuspendLayout();
            this.groupBox24.SuspendLayout();
            this.groupBox23.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.groupBox30.SuspendLayout();
            this.groupBox29.SuspendLayout();
            this.groupBox28.SuspendLayout();
            this.groupBox27.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.groupBox34.SuspendLayout();
            this.groupBox33.SuspendLayout();
            this.groupBox32.SuspendLayout();
            this.groupBox31.SuspendLayout();
            this.SuspendLayout();
            // 
            // X00
            // 
            this.X00.AutoSize = true;
            this.X00.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X00.Location = new System.Drawing.Point(1, 1);
            this.X00.Margin = new System.Windows.Forms.Padding(1);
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
            this.X01.Margin = new System.Windows.Forms.Padding(1);
            this.X01.Name = "X01";
            this.X01.Size = new System.Drawing.Size(27, 30);
            this.X01.TabIndex = 0;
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
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // X02
            // 
            this.X02.AutoSize = true;
            this.X02.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X02.Location = new System.Drawing.Point(59, 1);
            this.X02.Margin = new System.Windows.Forms.Padding(1);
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
            this.X03.Location = new System.Drawing.Point(88, 1);
            this.X03.Margin = new System.Windows.Forms.Padding(1);
            this.X03.Name = "X03";
            this.X03.Size = new System.Drawing.Size(27, 30);
            this.X03.TabIndex = 0;
            this.X03.Text = "X03";
            this.X03.UseVisualStyleBackColor = true;
            this.X03.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.X04);
            this.flowLayoutPanel2.Controls.Add(this.X05);
            this.flowLayoutPanel2.Controls.Add(this.X06);
            this.flowLayoutPanel2.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(137, 9);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(128, 32);
            this.flowLayoutPanel2.TabIndex = 2;
            // 
            // X04
            // 
            this.X04.AutoSize = true;
            this.X04.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X04.Location = new System.Drawing.Point(1, 1);
            this.X04.Margin = new System.Windows.Forms.Padding(1);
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
            this.X05.Margin = new System.Windows.Forms.Padding(1);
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
            this.X06.Location = new System.Drawing.Point(59, 1);
            this.X06.Margin = new System.Windows.Forms.Padding(1);
            this.X06.Name = "X06";
            this.X06.Size = new System.Drawing.Size(27, 30);
            this.X06.TabIndex = 0;
            this.X06.Text = "X06";
            this.X06.UseVisualStyleBackColor = true;
            this.X06.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // flowLayoutPanel8
            // 
            this.flowLayoutPanel8.Controls.Add(this.Y04);
            this.flowLayoutPanel8.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel8.Location = new System.Drawing.Point(137, 311);
            this.flowLayoutPanel8.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel8.Name = "flowLayoutPanel8";
            this.flowLayoutPanel8.Size = new System.Drawing.Size(128, 32);
            this.flowLayoutPanel8.TabIndex = 2;
            // 
            // Y04
            // 
            this.Y04.AutoCheck = false;
            this.Y04.AutoSize = true;
            this.Y04.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y04.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y04.Location = new System.Drawing.Point(1, 1);
            this.Y04.Margin = new System.Windows.Forms.Padding(1);
            this.Y04.Name = "Y04";
            this.Y04.Size = new System.Drawing.Size(27, 28);
            this.Y04.TabIndex = 0;
            this.Y04.Text = "Y04";
            this.Y04.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel9
            // 
            this.flowLayoutPanel9.Controls.Add(this.Y00);
            this.flowLayoutPanel9.Controls.Add(this.Y01);
            this.flowLayoutPanel9.Controls.Add(this.Y02);
            this.flowLayoutPanel9.Controls.Add(this.Y03);
            this.flowLayoutPanel9.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel9.Location = new System.Drawing.Point(9, 311);
            this.flowLayoutPanel9.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel9.Name = "flowLayoutPanel9";
            this.flowLayoutPanel9.Size = new System.Drawing.Size(128, 32);
            this.flowLayoutPanel9.TabIndex = 2;
            // 
            // Y00
            // 
            this.Y00.AutoCheck = false;
            this.Y00.AutoSize = true;
            this.Y00.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y00.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y00.Location = new System.Drawing.Point(1, 1);
            this.Y00.Margin = new System.Windows.Forms.Padding(1);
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
            this.Y01.Margin = new System.Windows.Forms.Padding(1);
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
            this.Y02.Location = new System.Drawing.Point(59, 1);
            this.Y02.Margin = new System.Windows.Forms.Padding(1);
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
            this.Y03.Location = new System.Drawing.Point(88, 1);
            this.Y03.Margin = new System.Windows.Forms.Padding(1);
            this.Y03.Name = "Y03";
            this.Y03.Size = new System.Drawing.Size(27, 28);
            this.Y03.TabIndex = 0;
            this.Y03.Text = "Y03";
            this.Y03.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.flowLayoutPanel10);
            this.groupBox6.Controls.Add(this.flowLayoutPanel11);
            this.groupBox6.Controls.Add(this.HandWheelCounter);
            this.groupBox6.Location = new System.Drawing.Point(779, 70);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(135, 147);
            this.groupBox6.TabIndex = 3;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "手轮";
            // 
            // flowLayoutPanel10
            // 
            this.flowLayoutPanel10.Controls.Add(this.HW_X1);
            this.flowLayoutPanel10.Controls.Add(this.HW_X10);
            this.flowLayoutPanel10.Controls.Add(this.HW_X100);
            this.flowLayoutPanel10.Location = new System.Drawing.Point(9, 98);
            this.flowLayoutPanel10.Name = "flowLayoutPanel10";
            this.flowLayoutPanel10.Size = new System.Drawing.Size(103, 34);
            this.flowLayoutPanel10.TabIndex = 4;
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
            this.HW_X10.TabIndex = 0;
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
            this.HW_X100.TabIndex = 0;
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
            this.flowLayoutPanel11.Size = new System.Drawing.Size(103, 38);
            this.flowLayoutPanel11.TabIndex = 4;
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
            this.HW_X.TabIndex = 0;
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
            this.HW_Y.TabIndex = 0;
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
            this.HW_Z.TabIndex = 0;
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
            this.HW_4.TabIndex = 0;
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
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.flowLayoutPanel12);
            this.groupBox14.Location = new System.Drawing.Point(779, 220);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(135, 80);
            this.groupBox14.TabIndex = 3;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "驱动器类型";
            // 
            // flowLayoutPanel12
            // 
            this.flowLayoutPanel12.Controls.Add(this.ServoTypeWise);
            this.flowLayoutPanel12.Controls.Add(this.ServoTypeYaskawa_7);
            this.flowLayoutPanel12.Location = new System.Drawing.Point(9, 15);
            this.flowLayoutPanel12.Name = "flowLayoutPanel12";
            this.flowLayoutPanel12.Size = new System.Drawing.Size(100, 60);
            this.flowLayoutPanel12.TabIndex = 6;
            // 
            // ServoTypeWise
            // 
            this.ServoTypeWise.Location = new System.Drawing.Point(3, 3);
            this.ServoTypeWise.Name = "ServoTypeWise";
            this.ServoTypeWise.Size = new System.Drawing.Size(52, 24);
            this.ServoTypeWise.TabIndex = 0;
            this.ServoTypeWise.TabStop = true;
            this.ServoTypeWise.Text = "维智";
            this.ServoTypeWise.Click += new System.EventHandler(this.ServoType_CheckedChanged);
            // 
            // ServoTypeYaskawa_7
            // 
            this.ServoTypeYaskawa_7.Location = new System.Drawing.Point(3, 33);
            this.ServoTypeYaskawa_7.Name = "ServoTypeYaskawa_7";
            this.ServoTypeYaskawa_7.Size = new System.Drawing.Size(104, 24);
            this.ServoTypeYaskawa_7.TabIndex = 1;
            this.ServoTypeYaskawa_7.Text = "安川";
            this.ServoTypeYaskawa_7.Click += new System.EventHandler(this.ServoType_CheckedChanged);
            // 
            // Comm
            // 
            this.Comm.AutoCheck = false;
            this.Comm.AutoSize = true;
            this.Comm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Comm.Location = new System.Drawing.Point(177, 273);
            this.Comm.Name = "Comm";
            this.Comm.Size = new System.Drawing.Size(46, 16);
            this.Comm.TabIndex = 1;
            this.Comm.Text = "通讯";
            this.Comm.UseVisualStyleBackColor = true;
            // 
            // lblTypeName
            // 
            this.lblTypeName.Font = new System.Drawing.Font("Tahoma", 22F);
            this.lblTypeName.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblTypeName.Location = new System.Drawing.Point(750, 350);
            this.lblTypeName.Name = "lblTypeName";
            this.lblTypeName.Size = new System.Drawing.Size(148, 29);
            this.lblTypeName.TabIndex = 4;
            this.lblTypeName.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // AVC
            // 
            this.AVC.Location = new System.Drawing.Point(466, 273);
            this.AVC.Name = "AVC";
            this.AVC.Size = new System.Drawing.Size(90, 20);
            this.AVC.TabIndex = 0;
            this.AVC.Text = "AVC: 0x1234";
            this.AVC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AVC.UseMnemonic = false;
            // 
            // statusStrip1
            // 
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
            this.statusStrip1.Location = new System.Drawing.Point(0, 405);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(923, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(59, 17);
            this.toolStripStatusLabel2.Text = "下传数据:";
            // 
            // labelNumofDownMessage
            // 
            this.labelNumofDownMessage.AutoSize = false;
            this.labelNumofDownMessage.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.labelNumofDownMessage.Name = "labelNumofDownMessage";
            this.labelNumofDownMessage.Size = new System.Drawing.Size(100, 17);
            this.labelNumofDownMessage.Text = "0";
            this.labelNumofDownMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(59, 17);
            this.toolStripStatusLabel1.Text = "上传数据:";
            // 
            // labelNumofUpMessage
            // 
            this.labelNumofUpMessage.AutoSize = false;
            this.labelNumofUpMessage.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.labelNumofUpMessage.Name = "labelNumofUpMessage";
            this.labelNumofUpMessage.Size = new System.Drawing.Size(100, 17);
            this.labelNumofUpMessage.Text = "0";
            this.labelNumofUpMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(107, 17);
            this.toolStripStatusLabel3.Text = "本地上传队列长度:";
            // 
            // labelUpQueueLength
            // 
            this.labelUpQueueLength.AutoSize = false;
            this.labelUpQueueLength.Name = "labelUpQueueLength";
            this.labelUpQueueLength.Size = new System.Drawing.Size(100, 17);
            this.labelUpQueueLength.Text = "0";
            this.labelUpQueueLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(107, 17);
            this.toolStripStatusLabel4.Text = "本地脉冲队列长度:";
            // 
            // labelPulseQueueLength
            // 
            this.labelPulseQueueLength.AutoSize = false;
            this.labelPulseQueueLength.Name = "labelPulseQueueLength";
            this.labelPulseQueueLength.Size = new System.Drawing.Size(90, 17);
            this.labelPulseQueueLength.Text = "0";
            this.labelPulseQueueLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new System.Drawing.Size(83, 17);
            this.toolStripStatusLabel5.Text = "丢弃反馈数据:";
            // 
            // labelLosingMessage
            // 
            this.labelLosingMessage.AutoSize = false;
            this.labelLosingMessage.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.labelLosingMessage.Name = "labelLosingMessage";
            this.labelLosingMessage.Size = new System.Drawing.Size(90, 17);
            this.labelLosingMessage.Text = "0";
            this.labelLosingMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabelError
            // 
            this.toolStripStatusLabelError.ForeColor = System.Drawing.Color.Red;
            this.toolStripStatusLabelError.Name = "toolStripStatusLabelError";
            this.toolStripStatusLabelError.Size = new System.Drawing.Size(12, 17);
            this.toolStripStatusLabelError.Text = " ";
            // 
            // Parameters
            // 
            this.Parameters.Location = new System.Drawing.Point(229, 273);
            this.Parameters.Name = "Parameters";
            this.Parameters.Size = new System.Drawing.Size(107, 20);
            this.Parameters.TabIndex = 6;
            this.Parameters.Text = "设置参数";
            this.Parameters.UseVisualStyleBackColor = true;
            this.Parameters.Click += new System.EventHandler(this.Parameters_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(353, 273);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(107, 20);
            this.button1.TabIndex = 7;
            this.button1.Text = "显示sn列表";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.ShowListSN);
            // 
            // CYCLE
            // 
            this.CYCLE.Location = new System.Drawing.Point(620, 273);
            this.CYCLE.Name = "CYCLE";
            this.CYCLE.Size = new System.Drawing.Size(90, 20);
            this.CYCLE.TabIndex = 9;
            this.CYCLE.Text = "CYCLE: 0x1234";
            this.CYCLE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CYCLE.UseMnemonic = false;
            // 
            // communication
            // 
            this.communication.AutoSize = true;
            this.communication.Location = new System.Drawing.Point(549, 277);
            this.communication.Name = "communication";
            this.communication.Size = new System.Drawing.Size(65, 12);
            this.communication.TabIndex = 10;
            this.communication.Text = "通讯周期：";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Location = new System.Drawing.Point(10, 87);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(755, 185);
            this.tabControl1.TabIndex = 35;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox9);
            this.tabPage1.Controls.Add(this.groupBox8);
            this.tabPage1.Controls.Add(this.groupBox7);
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(747, 159);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "轴1-轴4";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.ADDRESS4);
            this.groupBox9.Controls.Add(this.AlarmReset3);
            this.groupBox9.Controls.Add(this.ID4);
            this.groupBox9.Controls.Add(this.ServoOn3);
            this.groupBox9.Controls.Add(this.AxisEnable3);
            this.groupBox9.Controls.Add(this.AxisAlarm3);
            this.groupBox9.Controls.Add(this.AxisText3);
            this.groupBox9.Location = new System.Drawing.Point(555, 6);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(177, 147);
            this.groupBox9.TabIndex = 39;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "轴4";
            // 
            // ADDRESS4
            // 
            this.ADDRESS4.Location = new System.Drawing.Point(73, 121);
            this.ADDRESS4.Name = "ADDRESS4";
            this.ADDRESS4.Size = new System.Drawing.Size(90, 20);
            this.ADDRESS4.TabIndex = 16;
            this.ADDRESS4.Text = "ID4: 0x00";
            this.ADDRESS4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS4.UseMnemonic = false;
            // 
            // AlarmReset3
            // 
            this.AlarmReset3.AutoCheck = false;
            this.AlarmReset3.AutoSize = true;
            this.AlarmReset3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset3.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset3.Name = "AlarmReset3";
            this.AlarmReset3.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset3.TabIndex = 1;
            this.AlarmReset3.Text = "报警清除";
            this.AlarmReset3.UseVisualStyleBackColor = true;
            // 
            // ID4
            // 
            this.ID4.AutoSize = true;
            this.ID4.Location = new System.Drawing.Point(11, 125);
            this.ID4.Name = "ID4";
            this.ID4.Size = new System.Drawing.Size(71, 12);
            this.ID4.TabIndex = 15;
            this.ID4.Text = "轴4站地址：";
            // 
            // ServoOn3
            // 
            this.ServoOn3.AutoCheck = false;
            this.ServoOn3.AutoSize = true;
            this.ServoOn3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn3.Location = new System.Drawing.Point(14, 85);
            this.ServoOn3.Name = "ServoOn3";
            this.ServoOn3.Size = new System.Drawing.Size(58, 16);
            this.ServoOn3.TabIndex = 1;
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
            this.AxisEnable3.TabIndex = 1;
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
            this.AxisText3.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText3.UseMnemonic = false;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.ADDRESS3);
            this.groupBox8.Controls.Add(this.AlarmReset2);
            this.groupBox8.Controls.Add(this.ID3);
            this.groupBox8.Controls.Add(this.ServoOn2);
            this.groupBox8.Controls.Add(this.AxisEnable2);
            this.groupBox8.Controls.Add(this.AxisAlarm2);
            this.groupBox8.Controls.Add(this.AxisText2);
            this.groupBox8.Location = new System.Drawing.Point(372, 6);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(177, 147);
            this.groupBox8.TabIndex = 38;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "轴3";
            // 
            // ADDRESS3
            // 
            this.ADDRESS3.Location = new System.Drawing.Point(73, 121);
            this.ADDRESS3.Name = "ADDRESS3";
            this.ADDRESS3.Size = new System.Drawing.Size(90, 20);
            this.ADDRESS3.TabIndex = 16;
            this.ADDRESS3.Text = "ID3: 0x00";
            this.ADDRESS3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS3.UseMnemonic = false;
            // 
            // AlarmReset2
            // 
            this.AlarmReset2.AutoCheck = false;
            this.AlarmReset2.AutoSize = true;
            this.AlarmReset2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset2.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset2.Name = "AlarmReset2";
            this.AlarmReset2.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset2.TabIndex = 1;
            this.AlarmReset2.Text = "报警清除";
            this.AlarmReset2.UseVisualStyleBackColor = true;
            // 
            // ID3
            // 
            this.ID3.AutoSize = true;
            this.ID3.Location = new System.Drawing.Point(11, 125);
            this.ID3.Name = "ID3";
            this.ID3.Size = new System.Drawing.Size(71, 12);
            this.ID3.TabIndex = 15;
            this.ID3.Text = "轴3站地址：";
            // 
            // ServoOn2
            // 
            this.ServoOn2.AutoCheck = false;
            this.ServoOn2.AutoSize = true;
            this.ServoOn2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn2.Location = new System.Drawing.Point(14, 85);
            this.ServoOn2.Name = "ServoOn2";
            this.ServoOn2.Size = new System.Drawing.Size(58, 16);
            this.ServoOn2.TabIndex = 1;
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
            this.AxisEnable2.TabIndex = 1;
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
            this.AxisText2.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText2.UseMnemonic = false;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.AlarmReset1);
            this.groupBox7.Controls.Add(this.ServoOn1);
            this.groupBox7.Controls.Add(this.ADDRESS2);
            this.groupBox7.Controls.Add(this.AxisEnable1);
            this.groupBox7.Controls.Add(this.ID2);
            this.groupBox7.Controls.Add(this.AxisAlarm1);
            this.groupBox7.Controls.Add(this.AxisText1);
            this.groupBox7.Location = new System.Drawing.Point(189, 6);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(177, 147);
            this.groupBox7.TabIndex = 37;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "轴2";
            // 
            // AlarmReset1
            // 
            this.AlarmReset1.AutoCheck = false;
            this.AlarmReset1.AutoSize = true;
            this.AlarmReset1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset1.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset1.Name = "AlarmReset1";
            this.AlarmReset1.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset1.TabIndex = 1;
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
            this.ServoOn1.TabIndex = 1;
            this.ServoOn1.Text = "伺服ON";
            this.ServoOn1.UseVisualStyleBackColor = true;
            // 
            // ADDRESS2
            // 
            this.ADDRESS2.Location = new System.Drawing.Point(72, 120);
            this.ADDRESS2.Name = "ADDRESS2";
            this.ADDRESS2.Size = new System.Drawing.Size(90, 20);
            this.ADDRESS2.TabIndex = 14;
            this.ADDRESS2.Text = "ID2: 0x00";
            this.ADDRESS2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS2.UseMnemonic = false;
            // 
            // AxisEnable1
            // 
            this.AxisEnable1.AutoCheck = false;
            this.AxisEnable1.AutoSize = true;
            this.AxisEnable1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable1.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable1.Name = "AxisEnable1";
            this.AxisEnable1.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable1.TabIndex = 1;
            this.AxisEnable1.Text = "轴使能";
            this.AxisEnable1.UseVisualStyleBackColor = true;
            // 
            // ID2
            // 
            this.ID2.AutoSize = true;
            this.ID2.Location = new System.Drawing.Point(11, 124);
            this.ID2.Name = "ID2";
            this.ID2.Size = new System.Drawing.Size(71, 12);
            this.ID2.TabIndex = 13;
            this.ID2.Text = "轴2站地址：";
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
            this.AxisText1.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText1.UseMnemonic = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.AlarmReset0);
            this.groupBox5.Controls.Add(this.ServoOn0);
            this.groupBox5.Controls.Add(this.AxisEnable0);
            this.groupBox5.Controls.Add(this.AxisAlarm0);
            this.groupBox5.Controls.Add(this.ADDRESS1);
            this.groupBox5.Controls.Add(this.AxisText0);
            this.groupBox5.Controls.Add(this.ID1);
            this.groupBox5.Location = new System.Drawing.Point(6, 6);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(177, 147);
            this.groupBox5.TabIndex = 36;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "轴1";
            // 
            // AlarmReset0
            // 
            this.AlarmReset0.AutoCheck = false;
            this.AlarmReset0.AutoSize = true;
            this.AlarmReset0.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset0.Location = new System.Drawing.Point(14, 99);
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
            this.ServoOn0.Location = new System.Drawing.Point(14, 85);
            this.ServoOn0.Name = "ServoOn0";
            this.ServoOn0.Size = new System.Drawing.Size(58, 16);
            this.ServoOn0.TabIndex = 1;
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
            this.AxisEnable0.TabIndex = 1;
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
            // ADDRESS1
            // 
            this.ADDRESS1.Location = new System.Drawing.Point(74, 121);
            this.ADDRESS1.Name = "ADDRESS1";
            this.ADDRESS1.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS1.TabIndex = 12;
            this.ADDRESS1.Text = "ID1: 0x00";
            this.ADDRESS1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS1.UseMnemonic = false;
            // 
            // AxisText0
            // 
            this.AxisText0.Location = new System.Drawing.Point(7, 21);
            this.AxisText0.Name = "AxisText0";
            this.AxisText0.Size = new System.Drawing.Size(115, 30);
            this.AxisText0.TabIndex = 0;
            this.AxisText0.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText0.UseMnemonic = false;
            // 
            // ID1
            // 
            this.ID1.AutoSize = true;
            this.ID1.Location = new System.Drawing.Point(12, 125);
            this.ID1.Name = "ID1";
            this.ID1.Size = new System.Drawing.Size(71, 12);
            this.ID1.TabIndex = 11;
            this.ID1.Text = "轴1站地址：";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox13);
            this.tabPage2.Controls.Add(this.groupBox12);
            this.tabPage2.Controls.Add(this.groupBox11);
            this.tabPage2.Controls.Add(this.groupBox10);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(747, 159);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "轴5-轴8";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.AlarmReset7);
            this.groupBox13.Controls.Add(this.ServoOn7);
            this.groupBox13.Controls.Add(this.AxisEnable7);
            this.groupBox13.Controls.Add(this.AxisAlarm7);
            this.groupBox13.Controls.Add(this.ADDRESS8);
            this.groupBox13.Controls.Add(this.AxisText7);
            this.groupBox13.Controls.Add(this.ID8);
            this.groupBox13.Location = new System.Drawing.Point(555, 6);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(177, 147);
            this.groupBox13.TabIndex = 30;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "轴8";
            // 
            // AlarmReset7
            // 
            this.AlarmReset7.AutoCheck = false;
            this.AlarmReset7.AutoSize = true;
            this.AlarmReset7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset7.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset7.Name = "AlarmReset7";
            this.AlarmReset7.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset7.TabIndex = 1;
            this.AlarmReset7.Text = "报警清除";
            this.AlarmReset7.UseVisualStyleBackColor = true;
            // 
            // ServoOn7
            // 
            this.ServoOn7.AutoCheck = false;
            this.ServoOn7.AutoSize = true;
            this.ServoOn7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn7.Location = new System.Drawing.Point(14, 85);
            this.ServoOn7.Name = "ServoOn7";
            this.ServoOn7.Size = new System.Drawing.Size(58, 16);
            this.ServoOn7.TabIndex = 1;
            this.ServoOn7.Text = "伺服ON";
            this.ServoOn7.UseVisualStyleBackColor = true;
            // 
            // AxisEnable7
            // 
            this.AxisEnable7.AutoCheck = false;
            this.AxisEnable7.AutoSize = true;
            this.AxisEnable7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable7.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable7.Name = "AxisEnable7";
            this.AxisEnable7.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable7.TabIndex = 1;
            this.AxisEnable7.Text = "轴使能";
            this.AxisEnable7.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm7
            // 
            this.AxisAlarm7.AutoSize = true;
            this.AxisAlarm7.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm7.Name = "AxisAlarm7";
            this.AxisAlarm7.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm7.TabIndex = 1;
            this.AxisAlarm7.Tag = "7";
            this.AxisAlarm7.Text = "伺服报警";
            this.AxisAlarm7.UseVisualStyleBackColor = true;
            this.AxisAlarm7.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS8
            // 
            this.ADDRESS8.Location = new System.Drawing.Point(74, 121);
            this.ADDRESS8.Name = "ADDRESS8";
            this.ADDRESS8.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS8.TabIndex = 12;
            this.ADDRESS8.Text = "ID8: 0x00";
            this.ADDRESS8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS8.UseMnemonic = false;
            // 
            // AxisText7
            // 
            this.AxisText7.Location = new System.Drawing.Point(7, 21);
            this.AxisText7.Name = "AxisText7";
            this.AxisText7.Size = new System.Drawing.Size(115, 30);
            this.AxisText7.TabIndex = 0;
            this.AxisText7.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText7.UseMnemonic = false;
            // 
            // ID8
            // 
            this.ID8.AutoSize = true;
            this.ID8.Location = new System.Drawing.Point(12, 125);
            this.ID8.Name = "ID8";
            this.ID8.Size = new System.Drawing.Size(71, 12);
            this.ID8.TabIndex = 11;
            this.ID8.Text = "轴8站地址：";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.AlarmReset6);
            this.groupBox12.Controls.Add(this.ServoOn6);
            this.groupBox12.Controls.Add(this.AxisEnable6);
            this.groupBox12.Controls.Add(this.AxisAlarm6);
            this.groupBox12.Controls.Add(this.ADDRESS7);
            this.groupBox12.Controls.Add(this.AxisText6);
            this.groupBox12.Controls.Add(this.ID7);
            this.groupBox12.Location = new System.Drawing.Point(372, 6);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(177, 147);
            this.groupBox12.TabIndex = 29;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "轴7";
            // 
            // AlarmReset6
            // 
            this.AlarmReset6.AutoCheck = false;
            this.AlarmReset6.AutoSize = true;
            this.AlarmReset6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset6.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset6.Name = "AlarmReset6";
            this.AlarmReset6.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset6.TabIndex = 1;
            this.AlarmReset6.Text = "报警清除";
            this.AlarmReset6.UseVisualStyleBackColor = true;
            // 
            // ServoOn6
            // 
            this.ServoOn6.AutoCheck = false;
            this.ServoOn6.AutoSize = true;
            this.ServoOn6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn6.Location = new System.Drawing.Point(14, 85);
            this.ServoOn6.Name = "ServoOn6";
            this.ServoOn6.Size = new System.Drawing.Size(58, 16);
            this.ServoOn6.TabIndex = 1;
            this.ServoOn6.Text = "伺服ON";
            this.ServoOn6.UseVisualStyleBackColor = true;
            // 
            // AxisEnable6
            // 
            this.AxisEnable6.AutoCheck = false;
            this.AxisEnable6.AutoSize = true;
            this.AxisEnable6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable6.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable6.Name = "AxisEnable6";
            this.AxisEnable6.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable6.TabIndex = 1;
            this.AxisEnable6.Text = "轴使能";
            this.AxisEnable6.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm6
            // 
            this.AxisAlarm6.AutoSize = true;
            this.AxisAlarm6.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm6.Name = "AxisAlarm6";
            this.AxisAlarm6.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm6.TabIndex = 1;
            this.AxisAlarm6.Tag = "6";
            this.AxisAlarm6.Text = "伺服报警";
            this.AxisAlarm6.UseVisualStyleBackColor = true;
            this.AxisAlarm6.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS7
            // 
            this.ADDRESS7.Location = new System.Drawing.Point(74, 121);
            this.ADDRESS7.Name = "ADDRESS7";
            this.ADDRESS7.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS7.TabIndex = 12;
            this.ADDRESS7.Text = "ID7: 0x00";
            this.ADDRESS7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS7.UseMnemonic = false;
            // 
            // AxisText6
            // 
            this.AxisText6.Location = new System.Drawing.Point(7, 21);
            this.AxisText6.Name = "AxisText6";
            this.AxisText6.Size = new System.Drawing.Size(115, 30);
            this.AxisText6.TabIndex = 0;
            this.AxisText6.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText6.UseMnemonic = false;
            // 
            // ID7
            // 
            this.ID7.AutoSize = true;
            this.ID7.Location = new System.Drawing.Point(12, 125);
            this.ID7.Name = "ID7";
            this.ID7.Size = new System.Drawing.Size(71, 12);
            this.ID7.TabIndex = 11;
            this.ID7.Text = "轴7站地址：";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.AlarmReset5);
            this.groupBox11.Controls.Add(this.ServoOn5);
            this.groupBox11.Controls.Add(this.AxisEnable5);
            this.groupBox11.Controls.Add(this.AxisAlarm5);
            this.groupBox11.Controls.Add(this.ADDRESS6);
            this.groupBox11.Controls.Add(this.AxisText5);
            this.groupBox11.Controls.Add(this.ID6);
            this.groupBox11.Location = new System.Drawing.Point(189, 6);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(177, 147);
            this.groupBox11.TabIndex = 28;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "轴6";
            // 
            // AlarmReset5
            // 
            this.AlarmReset5.AutoCheck = false;
            this.AlarmReset5.AutoSize = true;
            this.AlarmReset5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset5.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset5.Name = "AlarmReset5";
            this.AlarmReset5.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset5.TabIndex = 1;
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
            this.ServoOn5.TabIndex = 1;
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
            this.AxisEnable5.TabIndex = 1;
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
            // ADDRESS6
            // 
            this.ADDRESS6.Location = new System.Drawing.Point(74, 121);
            this.ADDRESS6.Name = "ADDRESS6";
            this.ADDRESS6.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS6.TabIndex = 12;
            this.ADDRESS6.Text = "ID6: 0x00";
            this.ADDRESS6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS6.UseMnemonic = false;
            // 
            // AxisText5
            // 
            this.AxisText5.Location = new System.Drawing.Point(7, 21);
            this.AxisText5.Name = "AxisText5";
            this.AxisText5.Size = new System.Drawing.Size(115, 30);
            this.AxisText5.TabIndex = 0;
            this.AxisText5.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText5.UseMnemonic = false;
            // 
            // ID6
            // 
            this.ID6.AutoSize = true;
            this.ID6.Location = new System.Drawing.Point(12, 125);
            this.ID6.Name = "ID6";
            this.ID6.Size = new System.Drawing.Size(71, 12);
            this.ID6.TabIndex = 11;
            this.ID6.Text = "轴6站地址：";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.AlarmReset4);
            this.groupBox10.Controls.Add(this.ServoOn4);
            this.groupBox10.Controls.Add(this.AxisEnable4);
            this.groupBox10.Controls.Add(this.AxisAlarm4);
            this.groupBox10.Controls.Add(this.ADDRESS5);
            this.groupBox10.Controls.Add(this.AxisText4);
            this.groupBox10.Controls.Add(this.ID5);
            this.groupBox10.Location = new System.Drawing.Point(6, 6);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(177, 147);
            this.groupBox10.TabIndex = 27;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "轴5";
            // 
            // AlarmReset4
            // 
            this.AlarmReset4.AutoCheck = false;
            this.AlarmReset4.AutoSize = true;
            this.AlarmReset4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset4.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset4.Name = "AlarmReset4";
            this.AlarmReset4.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset4.TabIndex = 1;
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
            this.ServoOn4.TabIndex = 1;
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
            this.AxisEnable4.TabIndex = 1;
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
            // ADDRESS5
            // 
            this.ADDRESS5.Location = new System.Drawing.Point(74, 121);
            this.ADDRESS5.Name = "ADDRESS5";
            this.ADDRESS5.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS5.TabIndex = 12;
            this.ADDRESS5.Text = "ID5: 0x00";
            this.ADDRESS5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS5.UseMnemonic = false;
            // 
            // AxisText4
            // 
            this.AxisText4.Location = new System.Drawing.Point(7, 21);
            this.AxisText4.Name = "AxisText4";
            this.AxisText4.Size = new System.Drawing.Size(115, 30);
            this.AxisText4.TabIndex = 0;
            this.AxisText4.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText4.UseMnemonic = false;
            // 
            // ID5
            // 
            this.ID5.AutoSize = true;
            this.ID5.Location = new System.Drawing.Point(12, 125);
            this.ID5.Name = "ID5";
            this.ID5.Size = new System.Drawing.Size(71, 12);
            this.ID5.TabIndex = 11;
            this.ID5.Text = "轴5站地址：";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox21);
            this.tabPage3.Controls.Add(this.groupBox20);
            this.tabPage3.Controls.Add(this.groupBox19);
            this.tabPage3.Controls.Add(this.groupBox18);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(747, 159);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "轴9-轴12";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.AlarmReset11);
            this.groupBox21.Controls.Add(this.ServoOn11);
            this.groupBox21.Controls.Add(this.AxisEnable11);
            this.groupBox21.Controls.Add(this.AxisAlarm11);
            this.groupBox21.Controls.Add(this.ADDRESS12);
            this.groupBox21.Controls.Add(this.AxisText11);
            this.groupBox21.Controls.Add(this.ID12);
            this.groupBox21.Location = new System.Drawing.Point(556, 6);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(177, 147);
            this.groupBox21.TabIndex = 38;
            this.groupBox21.TabStop = false;
            this.groupBox21.Text = "轴12";
            // 
            // AlarmReset11
            // 
            this.AlarmReset11.AutoCheck = false;
            this.AlarmReset11.AutoSize = true;
            this.AlarmReset11.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset11.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset11.Name = "AlarmReset11";
            this.AlarmReset11.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset11.TabIndex = 1;
            this.AlarmReset11.Text = "报警清除";
            this.AlarmReset11.UseVisualStyleBackColor = true;
            // 
            // ServoOn11
            // 
            this.ServoOn11.AutoCheck = false;
            this.ServoOn11.AutoSize = true;
            this.ServoOn11.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn11.Location = new System.Drawing.Point(14, 85);
            this.ServoOn11.Name = "ServoOn11";
            this.ServoOn11.Size = new System.Drawing.Size(58, 16);
            this.ServoOn11.TabIndex = 1;
            this.ServoOn11.Text = "伺服ON";
            this.ServoOn11.UseVisualStyleBackColor = true;
            // 
            // AxisEnable11
            // 
            this.AxisEnable11.AutoCheck = false;
            this.AxisEnable11.AutoSize = true;
            this.AxisEnable11.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable11.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable11.Name = "AxisEnable11";
            this.AxisEnable11.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable11.TabIndex = 1;
            this.AxisEnable11.Text = "轴使能";
            this.AxisEnable11.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm11
            // 
            this.AxisAlarm11.AutoSize = true;
            this.AxisAlarm11.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm11.Name = "AxisAlarm11";
            this.AxisAlarm11.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm11.TabIndex = 1;
            this.AxisAlarm11.Tag = "11";
            this.AxisAlarm11.Text = "伺服报警";
            this.AxisAlarm11.UseVisualStyleBackColor = true;
            this.AxisAlarm11.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS12
            // 
            this.ADDRESS12.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS12.Name = "ADDRESS12";
            this.ADDRESS12.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS12.TabIndex = 12;
            this.ADDRESS12.Text = "ID12: 0x00";
            this.ADDRESS12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS12.UseMnemonic = false;
            // 
            // AxisText11
            // 
            this.AxisText11.Location = new System.Drawing.Point(7, 21);
            this.AxisText11.Name = "AxisText11";
            this.AxisText11.Size = new System.Drawing.Size(115, 30);
            this.AxisText11.TabIndex = 0;
            this.AxisText11.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText11.UseMnemonic = false;
            // 
            // ID12
            // 
            this.ID12.AutoSize = true;
            this.ID12.Location = new System.Drawing.Point(12, 125);
            this.ID12.Name = "ID12";
            this.ID12.Size = new System.Drawing.Size(77, 12);
            this.ID12.TabIndex = 11;
            this.ID12.Text = "轴12站地址：";
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.AlarmReset10);
            this.groupBox20.Controls.Add(this.ServoOn10);
            this.groupBox20.Controls.Add(this.AxisEnable10);
            this.groupBox20.Controls.Add(this.AxisAlarm10);
            this.groupBox20.Controls.Add(this.ADDRESS11);
            this.groupBox20.Controls.Add(this.AxisText10);
            this.groupBox20.Controls.Add(this.ID11);
            this.groupBox20.Location = new System.Drawing.Point(372, 6);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(177, 147);
            this.groupBox20.TabIndex = 37;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "轴11";
            // 
            // AlarmReset10
            // 
            this.AlarmReset10.AutoCheck = false;
            this.AlarmReset10.AutoSize = true;
            this.AlarmReset10.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset10.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset10.Name = "AlarmReset10";
            this.AlarmReset10.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset10.TabIndex = 1;
            this.AlarmReset10.Text = "报警清除";
            this.AlarmReset10.UseVisualStyleBackColor = true;
            // 
            // ServoOn10
            // 
            this.ServoOn10.AutoCheck = false;
            this.ServoOn10.AutoSize = true;
            this.ServoOn10.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn10.Location = new System.Drawing.Point(14, 85);
            this.ServoOn10.Name = "ServoOn10";
            this.ServoOn10.Size = new System.Drawing.Size(58, 16);
            this.ServoOn10.TabIndex = 1;
            this.ServoOn10.Text = "伺服ON";
            this.ServoOn10.UseVisualStyleBackColor = true;
            // 
            // AxisEnable10
            // 
            this.AxisEnable10.AutoCheck = false;
            this.AxisEnable10.AutoSize = true;
            this.AxisEnable10.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable10.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable10.Name = "AxisEnable10";
            this.AxisEnable10.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable10.TabIndex = 1;
            this.AxisEnable10.Text = "轴使能";
            this.AxisEnable10.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm10
            // 
            this.AxisAlarm10.AutoSize = true;
            this.AxisAlarm10.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm10.Name = "AxisAlarm10";
            this.AxisAlarm10.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm10.TabIndex = 1;
            this.AxisAlarm10.Tag = "10";
            this.AxisAlarm10.Text = "伺服报警";
            this.AxisAlarm10.UseVisualStyleBackColor = true;
            this.AxisAlarm10.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS11
            // 
            this.ADDRESS11.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS11.Name = "ADDRESS11";
            this.ADDRESS11.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS11.TabIndex = 12;
            this.ADDRESS11.Text = "ID11: 0x00";
            this.ADDRESS11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS11.UseMnemonic = false;
            // 
            // AxisText10
            // 
            this.AxisText10.Location = new System.Drawing.Point(7, 21);
            this.AxisText10.Name = "AxisText10";
            this.AxisText10.Size = new System.Drawing.Size(115, 30);
            this.AxisText10.TabIndex = 0;
            this.AxisText10.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText10.UseMnemonic = false;
            // 
            // ID11
            // 
            this.ID11.AutoSize = true;
            this.ID11.Location = new System.Drawing.Point(12, 125);
            this.ID11.Name = "ID11";
            this.ID11.Size = new System.Drawing.Size(77, 12);
            this.ID11.TabIndex = 11;
            this.ID11.Text = "轴11站地址：";
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.AlarmReset9);
            this.groupBox19.Controls.Add(this.ServoOn9);
            this.groupBox19.Controls.Add(this.AxisEnable9);
            this.groupBox19.Controls.Add(this.AxisAlarm9);
            this.groupBox19.Controls.Add(this.ADDRESS10);
            this.groupBox19.Controls.Add(this.AxisText9);
            this.groupBox19.Controls.Add(this.ID10);
            this.groupBox19.Location = new System.Drawing.Point(189, 6);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(177, 147);
            this.groupBox19.TabIndex = 36;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "轴10";
            // 
            // AlarmReset9
            // 
            this.AlarmReset9.AutoCheck = false;
            this.AlarmReset9.AutoSize = true;
            this.AlarmReset9.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset9.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset9.Name = "AlarmReset9";
            this.AlarmReset9.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset9.TabIndex = 1;
            this.AlarmReset9.Text = "报警清除";
            this.AlarmReset9.UseVisualStyleBackColor = true;
            // 
            // ServoOn9
            // 
            this.ServoOn9.AutoCheck = false;
            this.ServoOn9.AutoSize = true;
            this.ServoOn9.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn9.Location = new System.Drawing.Point(14, 85);
            this.ServoOn9.Name = "ServoOn9";
            this.ServoOn9.Size = new System.Drawing.Size(58, 16);
            this.ServoOn9.TabIndex = 1;
            this.ServoOn9.Text = "伺服ON";
            this.ServoOn9.UseVisualStyleBackColor = true;
            // 
            // AxisEnable9
            // 
            this.AxisEnable9.AutoCheck = false;
            this.AxisEnable9.AutoSize = true;
            this.AxisEnable9.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable9.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable9.Name = "AxisEnable9";
            this.AxisEnable9.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable9.TabIndex = 1;
            this.AxisEnable9.Text = "轴使能";
            this.AxisEnable9.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm9
            // 
            this.AxisAlarm9.AutoSize = true;
            this.AxisAlarm9.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm9.Name = "AxisAlarm9";
            this.AxisAlarm9.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm9.TabIndex = 1;
            this.AxisAlarm9.Tag = "9";
            this.AxisAlarm9.Text = "伺服报警";
            this.AxisAlarm9.UseVisualStyleBackColor = true;
            this.AxisAlarm9.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS10
            // 
            this.ADDRESS10.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS10.Name = "ADDRESS10";
            this.ADDRESS10.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS10.TabIndex = 12;
            this.ADDRESS10.Text = "ID10: 0x00";
            this.ADDRESS10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS10.UseMnemonic = false;
            // 
            // AxisText9
            // 
            this.AxisText9.Location = new System.Drawing.Point(7, 21);
            this.AxisText9.Name = "AxisText9";
            this.AxisText9.Size = new System.Drawing.Size(115, 30);
            this.AxisText9.TabIndex = 0;
            this.AxisText9.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText9.UseMnemonic = false;
            // 
            // ID10
            // 
            this.ID10.AutoSize = true;
            this.ID10.Location = new System.Drawing.Point(12, 125);
            this.ID10.Name = "ID10";
            this.ID10.Size = new System.Drawing.Size(77, 12);
            this.ID10.TabIndex = 11;
            this.ID10.Text = "轴10站地址：";
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.AlarmReset8);
            this.groupBox18.Controls.Add(this.ServoOn8);
            this.groupBox18.Controls.Add(this.AxisEnable8);
            this.groupBox18.Controls.Add(this.AxisAlarm8);
            this.groupBox18.Controls.Add(this.ADDRESS9);
            this.groupBox18.Controls.Add(this.AxisText8);
            this.groupBox18.Controls.Add(this.ID9);
            this.groupBox18.Location = new System.Drawing.Point(6, 6);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(177, 147);
            this.groupBox18.TabIndex = 27;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "轴9";
            // 
            // AlarmReset8
            // 
            this.AlarmReset8.AutoCheck = false;
            this.AlarmReset8.AutoSize = true;
            this.AlarmReset8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset8.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset8.Name = "AlarmReset8";
            this.AlarmReset8.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset8.TabIndex = 1;
            this.AlarmReset8.Text = "报警清除";
            this.AlarmReset8.UseVisualStyleBackColor = true;
            // 
            // ServoOn8
            // 
            this.ServoOn8.AutoCheck = false;
            this.ServoOn8.AutoSize = true;
            this.ServoOn8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn8.Location = new System.Drawing.Point(14, 85);
            this.ServoOn8.Name = "ServoOn8";
            this.ServoOn8.Size = new System.Drawing.Size(58, 16);
            this.ServoOn8.TabIndex = 1;
            this.ServoOn8.Text = "伺服ON";
            this.ServoOn8.UseVisualStyleBackColor = true;
            // 
            // AxisEnable8
            // 
            this.AxisEnable8.AutoCheck = false;
            this.AxisEnable8.AutoSize = true;
            this.AxisEnable8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable8.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable8.Name = "AxisEnable8";
            this.AxisEnable8.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable8.TabIndex = 1;
            this.AxisEnable8.Text = "轴使能";
            this.AxisEnable8.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm8
            // 
            this.AxisAlarm8.AutoSize = true;
            this.AxisAlarm8.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm8.Name = "AxisAlarm8";
            this.AxisAlarm8.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm8.TabIndex = 1;
            this.AxisAlarm8.Tag = "8";
            this.AxisAlarm8.Text = "伺服报警";
            this.AxisAlarm8.UseVisualStyleBackColor = true;
            this.AxisAlarm8.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS9
            // 
            this.ADDRESS9.Location = new System.Drawing.Point(74, 121);
            this.ADDRESS9.Name = "ADDRESS9";
            this.ADDRESS9.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS9.TabIndex = 12;
            this.ADDRESS9.Text = "ID9: 0x00";
            this.ADDRESS9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS9.UseMnemonic = false;
            // 
            // AxisText8
            // 
            this.AxisText8.Location = new System.Drawing.Point(7, 21);
            this.AxisText8.Name = "AxisText8";
            this.AxisText8.Size = new System.Drawing.Size(115, 30);
            this.AxisText8.TabIndex = 0;
            this.AxisText8.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText8.UseMnemonic = false;
            // 
            // ID9
            // 
            this.ID9.AutoSize = true;
            this.ID9.Location = new System.Drawing.Point(12, 125);
            this.ID9.Name = "ID9";
            this.ID9.Size = new System.Drawing.Size(71, 12);
            this.ID9.TabIndex = 11;
            this.ID9.Text = "轴9站地址：";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBox4);
            this.tabPage4.Controls.Add(this.groupBox3);
            this.tabPage4.Controls.Add(this.groupBox2);
            this.tabPage4.Controls.Add(this.groupBox1);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(747, 159);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "轴13-轴16";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.AlarmReset15);
            this.groupBox4.Controls.Add(this.ServoOn15);
            this.groupBox4.Controls.Add(this.AxisEnable15);
            this.groupBox4.Controls.Add(this.AxisAlarm15);
            this.groupBox4.Controls.Add(this.ADDRESS16);
            this.groupBox4.Controls.Add(this.AxisText15);
            this.groupBox4.Controls.Add(this.ID16);
            this.groupBox4.Location = new System.Drawing.Point(555, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(177, 147);
            this.groupBox4.TabIndex = 42;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "轴16";
            // 
            // AlarmReset15
            // 
            this.AlarmReset15.AutoCheck = false;
            this.AlarmReset15.AutoSize = true;
            this.AlarmReset15.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset15.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset15.Name = "AlarmReset15";
            this.AlarmReset15.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset15.TabIndex = 1;
            this.AlarmReset15.Text = "报警清除";
            this.AlarmReset15.UseVisualStyleBackColor = true;
            // 
            // ServoOn15
            // 
            this.ServoOn15.AutoCheck = false;
            this.ServoOn15.AutoSize = true;
            this.ServoOn15.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn15.Location = new System.Drawing.Point(14, 85);
            this.ServoOn15.Name = "ServoOn15";
            this.ServoOn15.Size = new System.Drawing.Size(58, 16);
            this.ServoOn15.TabIndex = 1;
            this.ServoOn15.Text = "伺服ON";
            this.ServoOn15.UseVisualStyleBackColor = true;
            // 
            // AxisEnable15
            // 
            this.AxisEnable15.AutoCheck = false;
            this.AxisEnable15.AutoSize = true;
            this.AxisEnable15.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable15.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable15.Name = "AxisEnable15";
            this.AxisEnable15.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable15.TabIndex = 1;
            this.AxisEnable15.Text = "轴使能";
            this.AxisEnable15.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm15
            // 
            this.AxisAlarm15.AutoSize = true;
            this.AxisAlarm15.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm15.Name = "AxisAlarm15";
            this.AxisAlarm15.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm15.TabIndex = 1;
            this.AxisAlarm15.Tag = "15";
            this.AxisAlarm15.Text = "伺服报警";
            this.AxisAlarm15.UseVisualStyleBackColor = true;
            this.AxisAlarm15.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS16
            // 
            this.ADDRESS16.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS16.Name = "ADDRESS16";
            this.ADDRESS16.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS16.TabIndex = 12;
            this.ADDRESS16.Text = "ID16: 0x00";
            this.ADDRESS16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS16.UseMnemonic = false;
            // 
            // AxisText15
            // 
            this.AxisText15.Location = new System.Drawing.Point(7, 21);
            this.AxisText15.Name = "AxisText15";
            this.AxisText15.Size = new System.Drawing.Size(115, 30);
            this.AxisText15.TabIndex = 0;
            this.AxisText15.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText15.UseMnemonic = false;
            // 
            // ID16
            // 
            this.ID16.AutoSize = true;
            this.ID16.Location = new System.Drawing.Point(12, 125);
            this.ID16.Name = "ID16";
            this.ID16.Size = new System.Drawing.Size(77, 12);
            this.ID16.TabIndex = 11;
            this.ID16.Text = "轴16站地址：";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.AlarmReset14);
            this.groupBox3.Controls.Add(this.ServoOn14);
            this.groupBox3.Controls.Add(this.AxisEnable14);
            this.groupBox3.Controls.Add(this.AxisAlarm14);
            this.groupBox3.Controls.Add(this.ADDRESS15);
            this.groupBox3.Controls.Add(this.AxisText14);
            this.groupBox3.Controls.Add(this.ID15);
            this.groupBox3.Location = new System.Drawing.Point(372, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(177, 147);
            this.groupBox3.TabIndex = 41;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "轴15";
            // 
            // AlarmReset14
            // 
            this.AlarmReset14.AutoCheck = false;
            this.AlarmReset14.AutoSize = true;
            this.AlarmReset14.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset14.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset14.Name = "AlarmReset14";
            this.AlarmReset14.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset14.TabIndex = 1;
            this.AlarmReset14.Text = "报警清除";
            this.AlarmReset14.UseVisualStyleBackColor = true;
            // 
            // ServoOn14
            // 
            this.ServoOn14.AutoCheck = false;
            this.ServoOn14.AutoSize = true;
            this.ServoOn14.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn14.Location = new System.Drawing.Point(14, 85);
            this.ServoOn14.Name = "ServoOn14";
            this.ServoOn14.Size = new System.Drawing.Size(58, 16);
            this.ServoOn14.TabIndex = 1;
            this.ServoOn14.Text = "伺服ON";
            this.ServoOn14.UseVisualStyleBackColor = true;
            // 
            // AxisEnable14
            // 
            this.AxisEnable14.AutoCheck = false;
            this.AxisEnable14.AutoSize = true;
            this.AxisEnable14.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable14.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable14.Name = "AxisEnable14";
            this.AxisEnable14.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable14.TabIndex = 1;
            this.AxisEnable14.Text = "轴使能";
            this.AxisEnable14.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm14
            // 
            this.AxisAlarm14.AutoSize = true;
            this.AxisAlarm14.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm14.Name = "AxisAlarm14";
            this.AxisAlarm14.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm14.TabIndex = 1;
            this.AxisAlarm14.Tag = "14";
            this.AxisAlarm14.Text = "伺服报警";
            this.AxisAlarm14.UseVisualStyleBackColor = true;
            this.AxisAlarm14.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS15
            // 
            this.ADDRESS15.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS15.Name = "ADDRESS15";
            this.ADDRESS15.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS15.TabIndex = 12;
            this.ADDRESS15.Text = "ID15: 0x00";
            this.ADDRESS15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS15.UseMnemonic = false;
            // 
            // AxisText14
            // 
            this.AxisText14.Location = new System.Drawing.Point(7, 21);
            this.AxisText14.Name = "AxisText14";
            this.AxisText14.Size = new System.Drawing.Size(115, 30);
            this.AxisText14.TabIndex = 0;
            this.AxisText14.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText14.UseMnemonic = false;
            // 
            // ID15
            // 
            this.ID15.AutoSize = true;
            this.ID15.Location = new System.Drawing.Point(12, 125);
            this.ID15.Name = "ID15";
            this.ID15.Size = new System.Drawing.Size(77, 12);
            this.ID15.TabIndex = 11;
            this.ID15.Text = "轴15站地址：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.AlarmReset13);
            this.groupBox2.Controls.Add(this.ServoOn13);
            this.groupBox2.Controls.Add(this.AxisEnable13);
            this.groupBox2.Controls.Add(this.AxisAlarm13);
            this.groupBox2.Controls.Add(this.ADDRESS14);
            this.groupBox2.Controls.Add(this.AxisText13);
            this.groupBox2.Controls.Add(this.ID14);
            this.groupBox2.Location = new System.Drawing.Point(189, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(177, 147);
            this.groupBox2.TabIndex = 40;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "轴14";
            // 
            // AlarmReset13
            // 
            this.AlarmReset13.AutoCheck = false;
            this.AlarmReset13.AutoSize = true;
            this.AlarmReset13.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset13.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset13.Name = "AlarmReset13";
            this.AlarmReset13.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset13.TabIndex = 1;
            this.AlarmReset13.Text = "报警清除";
            this.AlarmReset13.UseVisualStyleBackColor = true;
            // 
            // ServoOn13
            // 
            this.ServoOn13.AutoCheck = false;
            this.ServoOn13.AutoSize = true;
            this.ServoOn13.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn13.Location = new System.Drawing.Point(14, 85);
            this.ServoOn13.Name = "ServoOn13";
            this.ServoOn13.Size = new System.Drawing.Size(58, 16);
            this.ServoOn13.TabIndex = 1;
            this.ServoOn13.Text = "伺服ON";
            this.ServoOn13.UseVisualStyleBackColor = true;
            // 
            // AxisEnable13
            // 
            this.AxisEnable13.AutoCheck = false;
            this.AxisEnable13.AutoSize = true;
            this.AxisEnable13.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable13.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable13.Name = "AxisEnable13";
            this.AxisEnable13.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable13.TabIndex = 1;
            this.AxisEnable13.Text = "轴使能";
            this.AxisEnable13.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm13
            // 
            this.AxisAlarm13.AutoSize = true;
            this.AxisAlarm13.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm13.Name = "AxisAlarm13";
            this.AxisAlarm13.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm13.TabIndex = 1;
            this.AxisAlarm13.Tag = "13";
            this.AxisAlarm13.Text = "伺服报警";
            this.AxisAlarm13.UseVisualStyleBackColor = true;
            this.AxisAlarm13.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS14
            // 
            this.ADDRESS14.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS14.Name = "ADDRESS14";
            this.ADDRESS14.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS14.TabIndex = 12;
            this.ADDRESS14.Text = "ID14: 0x00";
            this.ADDRESS14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS14.UseMnemonic = false;
            // 
            // AxisText13
            // 
            this.AxisText13.Location = new System.Drawing.Point(7, 21);
            this.AxisText13.Name = "AxisText13";
            this.AxisText13.Size = new System.Drawing.Size(115, 30);
            this.AxisText13.TabIndex = 0;
            this.AxisText13.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText13.UseMnemonic = false;
            // 
            // ID14
            // 
            this.ID14.AutoSize = true;
            this.ID14.Location = new System.Drawing.Point(12, 125);
            this.ID14.Name = "ID14";
            this.ID14.Size = new System.Drawing.Size(77, 12);
            this.ID14.TabIndex = 11;
            this.ID14.Text = "轴14站地址：";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.AlarmReset12);
            this.groupBox1.Controls.Add(this.ServoOn12);
            this.groupBox1.Controls.Add(this.AxisEnable12);
            this.groupBox1.Controls.Add(this.AxisAlarm12);
            this.groupBox1.Controls.Add(this.ADDRESS13);
            this.groupBox1.Controls.Add(this.AxisText12);
            this.groupBox1.Controls.Add(this.ID13);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(177, 147);
            this.groupBox1.TabIndex = 39;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "轴13";
            // 
            // AlarmReset12
            // 
            this.AlarmReset12.AutoCheck = false;
            this.AlarmReset12.AutoSize = true;
            this.AlarmReset12.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset12.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset12.Name = "AlarmReset12";
            this.AlarmReset12.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset12.TabIndex = 1;
            this.AlarmReset12.Text = "报警清除";
            this.AlarmReset12.UseVisualStyleBackColor = true;
            // 
            // ServoOn12
            // 
            this.ServoOn12.AutoCheck = false;
            this.ServoOn12.AutoSize = true;
            this.ServoOn12.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn12.Location = new System.Drawing.Point(14, 85);
            this.ServoOn12.Name = "ServoOn12";
            this.ServoOn12.Size = new System.Drawing.Size(58, 16);
            this.ServoOn12.TabIndex = 1;
            this.ServoOn12.Text = "伺服ON";
            this.ServoOn12.UseVisualStyleBackColor = true;
            // 
            // AxisEnable12
            // 
            this.AxisEnable12.AutoCheck = false;
            this.AxisEnable12.AutoSize = true;
            this.AxisEnable12.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable12.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable12.Name = "AxisEnable12";
            this.AxisEnable12.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable12.TabIndex = 1;
            this.AxisEnable12.Text = "轴使能";
            this.AxisEnable12.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm12
            // 
            this.AxisAlarm12.AutoSize = true;
            this.AxisAlarm12.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm12.Name = "AxisAlarm12";
            this.AxisAlarm12.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm12.TabIndex = 1;
            this.AxisAlarm12.Tag = "12";
            this.AxisAlarm12.Text = "伺服报警";
            this.AxisAlarm12.UseVisualStyleBackColor = true;
            this.AxisAlarm12.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS13
            // 
            this.ADDRESS13.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS13.Name = "ADDRESS13";
            this.ADDRESS13.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS13.TabIndex = 12;
            this.ADDRESS13.Text = "ID13: 0x00";
            this.ADDRESS13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS13.UseMnemonic = false;
            // 
            // AxisText12
            // 
            this.AxisText12.Location = new System.Drawing.Point(7, 21);
            this.AxisText12.Name = "AxisText12";
            this.AxisText12.Size = new System.Drawing.Size(115, 30);
            this.AxisText12.TabIndex = 0;
            this.AxisText12.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText12.UseMnemonic = false;
            // 
            // ID13
            // 
            this.ID13.AutoSize = true;
            this.ID13.Location = new System.Drawing.Point(12, 125);
            this.ID13.Name = "ID13";
            this.ID13.Size = new System.Drawing.Size(77, 12);
            this.ID13.TabIndex = 11;
            this.ID13.Text = "轴13站地址：";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.groupBox15);
            this.tabPage5.Controls.Add(this.groupBox22);
            this.tabPage5.Controls.Add(this.groupBox17);
            this.tabPage5.Controls.Add(this.groupBox16);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(747, 159);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "轴17-轴20";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.AlarmReset16);
            this.groupBox15.Controls.Add(this.ServoOn16);
            this.groupBox15.Controls.Add(this.AxisEnable16);
            this.groupBox15.Controls.Add(this.AxisAlarm16);
            this.groupBox15.Controls.Add(this.ADDRESS17);
            this.groupBox15.Controls.Add(this.AxisText16);
            this.groupBox15.Controls.Add(this.ID17);
            this.groupBox15.Location = new System.Drawing.Point(4, 6);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(177, 147);
            this.groupBox15.TabIndex = 41;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "轴17";
            // 
            // AlarmReset16
            // 
            this.AlarmReset16.AutoCheck = false;
            this.AlarmReset16.AutoSize = true;
            this.AlarmReset16.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset16.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset16.Name = "AlarmReset16";
            this.AlarmReset16.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset16.TabIndex = 1;
            this.AlarmReset16.Text = "报警清除";
            this.AlarmReset16.UseVisualStyleBackColor = true;
            // 
            // ServoOn16
            // 
            this.ServoOn16.AutoCheck = false;
            this.ServoOn16.AutoSize = true;
            this.ServoOn16.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn16.Location = new System.Drawing.Point(14, 85);
            this.ServoOn16.Name = "ServoOn16";
            this.ServoOn16.Size = new System.Drawing.Size(58, 16);
            this.ServoOn16.TabIndex = 1;
            this.ServoOn16.Text = "伺服ON";
            this.ServoOn16.UseVisualStyleBackColor = true;
            // 
            // AxisEnable16
            // 
            this.AxisEnable16.AutoCheck = false;
            this.AxisEnable16.AutoSize = true;
            this.AxisEnable16.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable16.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable16.Name = "AxisEnable16";
            this.AxisEnable16.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable16.TabIndex = 1;
            this.AxisEnable16.Text = "轴使能";
            this.AxisEnable16.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm16
            // 
            this.AxisAlarm16.AutoSize = true;
            this.AxisAlarm16.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm16.Name = "AxisAlarm16";
            this.AxisAlarm16.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm16.TabIndex = 1;
            this.AxisAlarm16.Tag = "16";
            this.AxisAlarm16.Text = "伺服报警";
            this.AxisAlarm16.UseVisualStyleBackColor = true;
            this.AxisAlarm16.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS17
            // 
            this.ADDRESS17.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS17.Name = "ADDRESS17";
            this.ADDRESS17.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS17.TabIndex = 12;
            this.ADDRESS17.Text = "ID17: 0x00";
            this.ADDRESS17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS17.UseMnemonic = false;
            // 
            // AxisText16
            // 
            this.AxisText16.Location = new System.Drawing.Point(7, 21);
            this.AxisText16.Name = "AxisText16";
            this.AxisText16.Size = new System.Drawing.Size(115, 30);
            this.AxisText16.TabIndex = 0;
            this.AxisText16.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText16.UseMnemonic = false;
            // 
            // ID17
            // 
            this.ID17.AutoSize = true;
            this.ID17.Location = new System.Drawing.Point(12, 125);
            this.ID17.Name = "ID17";
            this.ID17.Size = new System.Drawing.Size(77, 12);
            this.ID17.TabIndex = 11;
            this.ID17.Text = "轴17站地址：";
            // 
            // groupBox22
            // 
            this.groupBox22.Controls.Add(this.AlarmReset19);
            this.groupBox22.Controls.Add(this.ServoOn19);
            this.groupBox22.Controls.Add(this.AxisEnable19);
            this.groupBox22.Controls.Add(this.AxisAlarm19);
            this.groupBox22.Controls.Add(this.ADDRESS20);
            this.groupBox22.Controls.Add(this.AxisText19);
            this.groupBox22.Controls.Add(this.ID20);
            this.groupBox22.Location = new System.Drawing.Point(555, 6);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(177, 147);
            this.groupBox22.TabIndex = 41;
            this.groupBox22.TabStop = false;
            this.groupBox22.Text = "轴20";
            // 
            // AlarmReset19
            // 
            this.AlarmReset19.AutoCheck = false;
            this.AlarmReset19.AutoSize = true;
            this.AlarmReset19.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset19.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset19.Name = "AlarmReset19";
            this.AlarmReset19.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset19.TabIndex = 1;
            this.AlarmReset19.Text = "报警清除";
            this.AlarmReset19.UseVisualStyleBackColor = true;
            // 
            // ServoOn19
            // 
            this.ServoOn19.AutoCheck = false;
            this.ServoOn19.AutoSize = true;
            this.ServoOn19.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn19.Location = new System.Drawing.Point(14, 85);
            this.ServoOn19.Name = "ServoOn19";
            this.ServoOn19.Size = new System.Drawing.Size(58, 16);
            this.ServoOn19.TabIndex = 1;
            this.ServoOn19.Text = "伺服ON";
            this.ServoOn19.UseVisualStyleBackColor = true;
            // 
            // AxisEnable19
            // 
            this.AxisEnable19.AutoCheck = false;
            this.AxisEnable19.AutoSize = true;
            this.AxisEnable19.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable19.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable19.Name = "AxisEnable19";
            this.AxisEnable19.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable19.TabIndex = 1;
            this.AxisEnable19.Text = "轴使能";
            this.AxisEnable19.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm19
            // 
            this.AxisAlarm19.AutoSize = true;
            this.AxisAlarm19.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm19.Name = "AxisAlarm19";
            this.AxisAlarm19.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm19.TabIndex = 1;
            this.AxisAlarm19.Tag = "19";
            this.AxisAlarm19.Text = "伺服报警";
            this.AxisAlarm19.UseVisualStyleBackColor = true;
            this.AxisAlarm19.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS20
            // 
            this.ADDRESS20.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS20.Name = "ADDRESS20";
            this.ADDRESS20.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS20.TabIndex = 12;
            this.ADDRESS20.Text = "ID20: 0x00";
            this.ADDRESS20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS20.UseMnemonic = false;
            // 
            // AxisText19
            // 
            this.AxisText19.Location = new System.Drawing.Point(7, 21);
            this.AxisText19.Name = "AxisText19";
            this.AxisText19.Size = new System.Drawing.Size(115, 30);
            this.AxisText19.TabIndex = 0;
            this.AxisText19.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText19.UseMnemonic = false;
            // 
            // ID20
            // 
            this.ID20.AutoSize = true;
            this.ID20.Location = new System.Drawing.Point(12, 125);
            this.ID20.Name = "ID20";
            this.ID20.Size = new System.Drawing.Size(77, 12);
            this.ID20.TabIndex = 11;
            this.ID20.Text = "轴20站地址：";
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.AlarmReset18);
            this.groupBox17.Controls.Add(this.ServoOn18);
            this.groupBox17.Controls.Add(this.AxisEnable18);
            this.groupBox17.Controls.Add(this.AxisAlarm18);
            this.groupBox17.Controls.Add(this.ADDRESS19);
            this.groupBox17.Controls.Add(this.AxisText18);
            this.groupBox17.Controls.Add(this.ID19);
            this.groupBox17.Location = new System.Drawing.Point(372, 6);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(177, 147);
            this.groupBox17.TabIndex = 41;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "轴19";
            // 
            // AlarmReset18
            // 
            this.AlarmReset18.AutoCheck = false;
            this.AlarmReset18.AutoSize = true;
            this.AlarmReset18.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset18.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset18.Name = "AlarmReset18";
            this.AlarmReset18.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset18.TabIndex = 1;
            this.AlarmReset18.Text = "报警清除";
            this.AlarmReset18.UseVisualStyleBackColor = true;
            // 
            // ServoOn18
            // 
            this.ServoOn18.AutoCheck = false;
            this.ServoOn18.AutoSize = true;
            this.ServoOn18.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn18.Location = new System.Drawing.Point(14, 85);
            this.ServoOn18.Name = "ServoOn18";
            this.ServoOn18.Size = new System.Drawing.Size(58, 16);
            this.ServoOn18.TabIndex = 1;
            this.ServoOn18.Text = "伺服ON";
            this.ServoOn18.UseVisualStyleBackColor = true;
            // 
            // AxisEnable18
            // 
            this.AxisEnable18.AutoCheck = false;
            this.AxisEnable18.AutoSize = true;
            this.AxisEnable18.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable18.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable18.Name = "AxisEnable18";
            this.AxisEnable18.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable18.TabIndex = 1;
            this.AxisEnable18.Text = "轴使能";
            this.AxisEnable18.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm18
            // 
            this.AxisAlarm18.AutoSize = true;
            this.AxisAlarm18.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm18.Name = "AxisAlarm18";
            this.AxisAlarm18.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm18.TabIndex = 1;
            this.AxisAlarm18.Tag = "18";
            this.AxisAlarm18.Text = "伺服报警";
            this.AxisAlarm18.UseVisualStyleBackColor = true;
            this.AxisAlarm18.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS19
            // 
            this.ADDRESS19.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS19.Name = "ADDRESS19";
            this.ADDRESS19.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS19.TabIndex = 12;
            this.ADDRESS19.Text = "ID19: 0x00";
            this.ADDRESS19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS19.UseMnemonic = false;
            // 
            // AxisText18
            // 
            this.AxisText18.Location = new System.Drawing.Point(7, 21);
            this.AxisText18.Name = "AxisText18";
            this.AxisText18.Size = new System.Drawing.Size(115, 30);
            this.AxisText18.TabIndex = 0;
            this.AxisText18.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText18.UseMnemonic = false;
            // 
            // ID19
            // 
            this.ID19.AutoSize = true;
            this.ID19.Location = new System.Drawing.Point(12, 125);
            this.ID19.Name = "ID19";
            this.ID19.Size = new System.Drawing.Size(77, 12);
            this.ID19.TabIndex = 11;
            this.ID19.Text = "轴19站地址：";
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.AlarmReset17);
            this.groupBox16.Controls.Add(this.ServoOn17);
            this.groupBox16.Controls.Add(this.AxisEnable17);
            this.groupBox16.Controls.Add(this.AxisAlarm17);
            this.groupBox16.Controls.Add(this.ADDRESS18);
            this.groupBox16.Controls.Add(this.AxisText17);
            this.groupBox16.Controls.Add(this.ID18);
            this.groupBox16.Location = new System.Drawing.Point(189, 6);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(177, 147);
            this.groupBox16.TabIndex = 41;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "轴18";
            // 
            // AlarmReset17
            // 
            this.AlarmReset17.AutoCheck = false;
            this.AlarmReset17.AutoSize = true;
            this.AlarmReset17.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset17.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset17.Name = "AlarmReset17";
            this.AlarmReset17.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset17.TabIndex = 1;
            this.AlarmReset17.Text = "报警清除";
            this.AlarmReset17.UseVisualStyleBackColor = true;
            // 
            // ServoOn17
            // 
            this.ServoOn17.AutoCheck = false;
            this.ServoOn17.AutoSize = true;
            this.ServoOn17.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn17.Location = new System.Drawing.Point(14, 85);
            this.ServoOn17.Name = "ServoOn17";
            this.ServoOn17.Size = new System.Drawing.Size(58, 16);
            this.ServoOn17.TabIndex = 1;
            this.ServoOn17.Text = "伺服ON";
            this.ServoOn17.UseVisualStyleBackColor = true;
            // 
            // AxisEnable17
            // 
            this.AxisEnable17.AutoCheck = false;
            this.AxisEnable17.AutoSize = true;
            this.AxisEnable17.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable17.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable17.Name = "AxisEnable17";
            this.AxisEnable17.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable17.TabIndex = 1;
            this.AxisEnable17.Text = "轴使能";
            this.AxisEnable17.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm17
            // 
            this.AxisAlarm17.AutoSize = true;
            this.AxisAlarm17.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm17.Name = "AxisAlarm17";
            this.AxisAlarm17.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm17.TabIndex = 1;
            this.AxisAlarm17.Tag = "17";
            this.AxisAlarm17.Text = "伺服报警";
            this.AxisAlarm17.UseVisualStyleBackColor = true;
            this.AxisAlarm17.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS18
            // 
            this.ADDRESS18.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS18.Name = "ADDRESS18";
            this.ADDRESS18.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS18.TabIndex = 12;
            this.ADDRESS18.Text = "ID18: 0x00";
            this.ADDRESS18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS18.UseMnemonic = false;
            // 
            // AxisText17
            // 
            this.AxisText17.Location = new System.Drawing.Point(7, 21);
            this.AxisText17.Name = "AxisText17";
            this.AxisText17.Size = new System.Drawing.Size(115, 30);
            this.AxisText17.TabIndex = 0;
            this.AxisText17.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText17.UseMnemonic = false;
            // 
            // ID18
            // 
            this.ID18.AutoSize = true;
            this.ID18.Location = new System.Drawing.Point(12, 125);
            this.ID18.Name = "ID18";
            this.ID18.Size = new System.Drawing.Size(77, 12);
            this.ID18.TabIndex = 11;
            this.ID18.Text = "轴18站地址：";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.groupBox26);
            this.tabPage6.Controls.Add(this.groupBox25);
            this.tabPage6.Controls.Add(this.groupBox24);
            this.tabPage6.Controls.Add(this.groupBox23);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(747, 159);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "轴21-轴24";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // groupBox26
            // 
            this.groupBox26.Controls.Add(this.AlarmReset23);
            this.groupBox26.Controls.Add(this.ServoOn23);
            this.groupBox26.Controls.Add(this.AxisEnable23);
            this.groupBox26.Controls.Add(this.AxisAlarm23);
            this.groupBox26.Controls.Add(this.ADDRESS24);
            this.groupBox26.Controls.Add(this.AxisText23);
            this.groupBox26.Controls.Add(this.ID24);
            this.groupBox26.Location = new System.Drawing.Point(555, 6);
            this.groupBox26.Name = "groupBox26";
            this.groupBox26.Size = new System.Drawing.Size(177, 147);
            this.groupBox26.TabIndex = 43;
            this.groupBox26.TabStop = false;
            this.groupBox26.Text = "轴24";
            // 
            // AlarmReset23
            // 
            this.AlarmReset23.AutoCheck = false;
            this.AlarmReset23.AutoSize = true;
            this.AlarmReset23.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset23.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset23.Name = "AlarmReset23";
            this.AlarmReset23.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset23.TabIndex = 1;
            this.AlarmReset23.Text = "报警清除";
            this.AlarmReset23.UseVisualStyleBackColor = true;
            // 
            // ServoOn23
            // 
            this.ServoOn23.AutoCheck = false;
            this.ServoOn23.AutoSize = true;
            this.ServoOn23.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn23.Location = new System.Drawing.Point(14, 85);
            this.ServoOn23.Name = "ServoOn23";
            this.ServoOn23.Size = new System.Drawing.Size(58, 16);
            this.ServoOn23.TabIndex = 1;
            this.ServoOn23.Text = "伺服ON";
            this.ServoOn23.UseVisualStyleBackColor = true;
            // 
            // AxisEnable23
            // 
            this.AxisEnable23.AutoCheck = false;
            this.AxisEnable23.AutoSize = true;
            this.AxisEnable23.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable23.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable23.Name = "AxisEnable23";
            this.AxisEnable23.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable23.TabIndex = 1;
            this.AxisEnable23.Text = "轴使能";
            this.AxisEnable23.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm23
            // 
            this.AxisAlarm23.AutoSize = true;
            this.AxisAlarm23.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm23.Name = "AxisAlarm23";
            this.AxisAlarm23.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm23.TabIndex = 1;
            this.AxisAlarm23.Tag = "23";
            this.AxisAlarm23.Text = "伺服报警";
            this.AxisAlarm23.UseVisualStyleBackColor = true;
            this.AxisAlarm23.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS24
            // 
            this.ADDRESS24.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS24.Name = "ADDRESS24";
            this.ADDRESS24.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS24.TabIndex = 12;
            this.ADDRESS24.Text = "ID24: 0x00";
            this.ADDRESS24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS24.UseMnemonic = false;
            // 
            // AxisText23
            // 
            this.AxisText23.Location = new System.Drawing.Point(7, 21);
            this.AxisText23.Name = "AxisText23";
            this.AxisText23.Size = new System.Drawing.Size(115, 30);
            this.AxisText23.TabIndex = 0;
            this.AxisText23.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText23.UseMnemonic = false;
            // 
            // ID24
            // 
            this.ID24.AutoSize = true;
            this.ID24.Location = new System.Drawing.Point(12, 125);
            this.ID24.Name = "ID24";
            this.ID24.Size = new System.Drawing.Size(77, 12);
            this.ID24.TabIndex = 11;
            this.ID24.Text = "轴24站地址：";
            // 
            // groupBox25
            // 
            this.groupBox25.Controls.Add(this.AlarmReset22);
            this.groupBox25.Controls.Add(this.ServoOn22);
            this.groupBox25.Controls.Add(this.AxisEnable22);
            this.groupBox25.Controls.Add(this.AxisAlarm22);
            this.groupBox25.Controls.Add(this.ADDRESS23);
            this.groupBox25.Controls.Add(this.AxisText22);
            this.groupBox25.Controls.Add(this.ID23);
            this.groupBox25.Location = new System.Drawing.Point(372, 6);
            this.groupBox25.Name = "groupBox25";
            this.groupBox25.Size = new System.Drawing.Size(177, 147);
            this.groupBox25.TabIndex = 41;
            this.groupBox25.TabStop = false;
            this.groupBox25.Text = "轴23";
            // 
            // AlarmReset22
            // 
            this.AlarmReset22.AutoCheck = false;
            this.AlarmReset22.AutoSize = true;
            this.AlarmReset22.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset22.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset22.Name = "AlarmReset22";
            this.AlarmReset22.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset22.TabIndex = 1;
            this.AlarmReset22.Text = "报警清除";
            this.AlarmReset22.UseVisualStyleBackColor = true;
            // 
            // ServoOn22
            // 
            this.ServoOn22.AutoCheck = false;
            this.ServoOn22.AutoSize = true;
            this.ServoOn22.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn22.Location = new System.Drawing.Point(14, 85);
            this.ServoOn22.Name = "ServoOn22";
            this.ServoOn22.Size = new System.Drawing.Size(58, 16);
            this.ServoOn22.TabIndex = 1;
            this.ServoOn22.Text = "伺服ON";
            this.ServoOn22.UseVisualStyleBackColor = true;
            // 
            // AxisEnable22
            // 
            this.AxisEnable22.AutoCheck = false;
            this.AxisEnable22.AutoSize = true;
            this.AxisEnable22.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable22.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable22.Name = "AxisEnable22";
            this.AxisEnable22.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable22.TabIndex = 1;
            this.AxisEnable22.Text = "轴使能";
            this.AxisEnable22.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm22
            // 
            this.AxisAlarm22.AutoSize = true;
            this.AxisAlarm22.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm22.Name = "AxisAlarm22";
            this.AxisAlarm22.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm22.TabIndex = 1;
            this.AxisAlarm22.Tag = "22";
            this.AxisAlarm22.Text = "伺服报警";
            this.AxisAlarm22.UseVisualStyleBackColor = true;
            this.AxisAlarm22.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS23
            // 
            this.ADDRESS23.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS23.Name = "ADDRESS23";
            this.ADDRESS23.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS23.TabIndex = 12;
            this.ADDRESS23.Text = "ID23: 0x00";
            this.ADDRESS23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS23.UseMnemonic = false;
            // 
            // AxisText22
            // 
            this.AxisText22.Location = new System.Drawing.Point(7, 21);
            this.AxisText22.Name = "AxisText22";
            this.AxisText22.Size = new System.Drawing.Size(115, 30);
            this.AxisText22.TabIndex = 0;
            this.AxisText22.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText22.UseMnemonic = false;
            // 
            // ID23
            // 
            this.ID23.AutoSize = true;
            this.ID23.Location = new System.Drawing.Point(12, 125);
            this.ID23.Name = "ID23";
            this.ID23.Size = new System.Drawing.Size(77, 12);
            this.ID23.TabIndex = 11;
            this.ID23.Text = "轴23站地址：";
            // 
            // groupBox24
            // 
            this.groupBox24.Controls.Add(this.AlarmReset21);
            this.groupBox24.Controls.Add(this.ServoOn21);
            this.groupBox24.Controls.Add(this.AxisEnable21);
            this.groupBox24.Controls.Add(this.AxisAlarm21);
            this.groupBox24.Controls.Add(this.ADDRESS22);
            this.groupBox24.Controls.Add(this.AxisText21);
            this.groupBox24.Controls.Add(this.ID22);
            this.groupBox24.Location = new System.Drawing.Point(189, 6);
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.Size = new System.Drawing.Size(177, 147);
            this.groupBox24.TabIndex = 42;
            this.groupBox24.TabStop = false;
            this.groupBox24.Text = "轴22";
            // 
            // AlarmReset21
            // 
            this.AlarmReset21.AutoCheck = false;
            this.AlarmReset21.AutoSize = true;
            this.AlarmReset21.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset21.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset21.Name = "AlarmReset21";
            this.AlarmReset21.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset21.TabIndex = 1;
            this.AlarmReset21.Text = "报警清除";
            this.AlarmReset21.UseVisualStyleBackColor = true;
            // 
            // ServoOn21
            // 
            this.ServoOn21.AutoCheck = false;
            this.ServoOn21.AutoSize = true;
            this.ServoOn21.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn21.Location = new System.Drawing.Point(14, 85);
            this.ServoOn21.Name = "ServoOn21";
            this.ServoOn21.Size = new System.Drawing.Size(58, 16);
            this.ServoOn21.TabIndex = 1;
            this.ServoOn21.Text = "伺服ON";
            this.ServoOn21.UseVisualStyleBackColor = true;
            // 
            // AxisEnable21
            // 
            this.AxisEnable21.AutoCheck = false;
            this.AxisEnable21.AutoSize = true;
            this.AxisEnable21.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable21.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable21.Name = "AxisEnable21";
            this.AxisEnable21.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable21.TabIndex = 1;
            this.AxisEnable21.Text = "轴使能";
            this.AxisEnable21.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm21
            // 
            this.AxisAlarm21.AutoSize = true;
            this.AxisAlarm21.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm21.Name = "AxisAlarm21";
            this.AxisAlarm21.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm21.TabIndex = 1;
            this.AxisAlarm21.Tag = "21";
            this.AxisAlarm21.Text = "伺服报警";
            this.AxisAlarm21.UseVisualStyleBackColor = true;
            this.AxisAlarm21.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS22
            // 
            this.ADDRESS22.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS22.Name = "ADDRESS22";
            this.ADDRESS22.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS22.TabIndex = 12;
            this.ADDRESS22.Text = "ID22: 0x00";
            this.ADDRESS22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS22.UseMnemonic = false;
            // 
            // AxisText21
            // 
            this.AxisText21.Location = new System.Drawing.Point(7, 21);
            this.AxisText21.Name = "AxisText21";
            this.AxisText21.Size = new System.Drawing.Size(115, 30);
            this.AxisText21.TabIndex = 0;
            this.AxisText21.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText21.UseMnemonic = false;
            // 
            // ID22
            // 
            this.ID22.AutoSize = true;
            this.ID22.Location = new System.Drawing.Point(12, 125);
            this.ID22.Name = "ID22";
            this.ID22.Size = new System.Drawing.Size(77, 12);
            this.ID22.TabIndex = 11;
            this.ID22.Text = "轴22站地址：";
            // 
            // groupBox23
            // 
            this.groupBox23.Controls.Add(this.AlarmReset20);
            this.groupBox23.Controls.Add(this.ServoOn20);
            this.groupBox23.Controls.Add(this.AxisEnable20);
            this.groupBox23.Controls.Add(this.AxisAlarm20);
            this.groupBox23.Controls.Add(this.ADDRESS21);
            this.groupBox23.Controls.Add(this.AxisText20);
            this.groupBox23.Controls.Add(this.ID21);
            this.groupBox23.Location = new System.Drawing.Point(4, 6);
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.Size = new System.Drawing.Size(177, 147);
            this.groupBox23.TabIndex = 41;
            this.groupBox23.TabStop = false;
            this.groupBox23.Text = "轴21";
            // 
            // AlarmReset20
            // 
            this.AlarmReset20.AutoCheck = false;
            this.AlarmReset20.AutoSize = true;
            this.AlarmReset20.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset20.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset20.Name = "AlarmReset20";
            this.AlarmReset20.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset20.TabIndex = 1;
            this.AlarmReset20.Text = "报警清除";
            this.AlarmReset20.UseVisualStyleBackColor = true;
            // 
            // ServoOn20
            // 
            this.ServoOn20.AutoCheck = false;
            this.ServoOn20.AutoSize = true;
            this.ServoOn20.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn20.Location = new System.Drawing.Point(14, 85);
            this.ServoOn20.Name = "ServoOn20";
            this.ServoOn20.Size = new System.Drawing.Size(58, 16);
            this.ServoOn20.TabIndex = 1;
            this.ServoOn20.Text = "伺服ON";
            this.ServoOn20.UseVisualStyleBackColor = true;
            // 
            // AxisEnable20
            // 
            this.AxisEnable20.AutoCheck = false;
            this.AxisEnable20.AutoSize = true;
            this.AxisEnable20.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable20.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable20.Name = "AxisEnable20";
            this.AxisEnable20.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable20.TabIndex = 1;
            this.AxisEnable20.Text = "轴使能";
            this.AxisEnable20.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm20
            // 
            this.AxisAlarm20.AutoSize = true;
            this.AxisAlarm20.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm20.Name = "AxisAlarm20";
            this.AxisAlarm20.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm20.TabIndex = 1;
            this.AxisAlarm20.Tag = "20";
            this.AxisAlarm20.Text = "伺服报警";
            this.AxisAlarm20.UseVisualStyleBackColor = true;
            this.AxisAlarm20.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS21
            // 
            this.ADDRESS21.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS21.Name = "ADDRESS21";
            this.ADDRESS21.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS21.TabIndex = 12;
            this.ADDRESS21.Text = "ID21: 0x00";
            this.ADDRESS21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS21.UseMnemonic = false;
            // 
            // AxisText20
            // 
            this.AxisText20.Location = new System.Drawing.Point(7, 21);
            this.AxisText20.Name = "AxisText20";
            this.AxisText20.Size = new System.Drawing.Size(115, 30);
            this.AxisText20.TabIndex = 0;
            this.AxisText20.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText20.UseMnemonic = false;
            // 
            // ID21
            // 
            this.ID21.AutoSize = true;
            this.ID21.Location = new System.Drawing.Point(12, 125);
            this.ID21.Name = "ID21";
            this.ID21.Size = new System.Drawing.Size(77, 12);
            this.ID21.TabIndex = 11;
            this.ID21.Text = "轴21站地址：";
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.groupBox30);
            this.tabPage7.Controls.Add(this.groupBox29);
            this.tabPage7.Controls.Add(this.groupBox28);
            this.tabPage7.Controls.Add(this.groupBox27);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(747, 159);
            this.tabPage7.TabIndex = 6;
            this.tabPage7.Text = "轴25-轴28";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // groupBox30
            // 
            this.groupBox30.Controls.Add(this.AlarmReset27);
            this.groupBox30.Controls.Add(this.ServoOn27);
            this.groupBox30.Controls.Add(this.AxisEnable27);
            this.groupBox30.Controls.Add(this.AxisAlarm27);
            this.groupBox30.Controls.Add(this.ADDRESS28);
            this.groupBox30.Controls.Add(this.AxisText27);
            this.groupBox30.Controls.Add(this.ID28);
            this.groupBox30.Location = new System.Drawing.Point(555, 6);
            this.groupBox30.Name = "groupBox30";
            this.groupBox30.Size = new System.Drawing.Size(177, 147);
            this.groupBox30.TabIndex = 42;
            this.groupBox30.TabStop = false;
            this.groupBox30.Text = "轴28";
            // 
            // AlarmReset27
            // 
            this.AlarmReset27.AutoCheck = false;
            this.AlarmReset27.AutoSize = true;
            this.AlarmReset27.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset27.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset27.Name = "AlarmReset27";
            this.AlarmReset27.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset27.TabIndex = 1;
            this.AlarmReset27.Text = "报警清除";
            this.AlarmReset27.UseVisualStyleBackColor = true;
            // 
            // ServoOn27
            // 
            this.ServoOn27.AutoCheck = false;
            this.ServoOn27.AutoSize = true;
            this.ServoOn27.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn27.Location = new System.Drawing.Point(14, 85);
            this.ServoOn27.Name = "ServoOn27";
            this.ServoOn27.Size = new System.Drawing.Size(58, 16);
            this.ServoOn27.TabIndex = 1;
            this.ServoOn27.Text = "伺服ON";
            this.ServoOn27.UseVisualStyleBackColor = true;
            // 
            // AxisEnable27
            // 
            this.AxisEnable27.AutoCheck = false;
            this.AxisEnable27.AutoSize = true;
            this.AxisEnable27.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable27.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable27.Name = "AxisEnable27";
            this.AxisEnable27.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable27.TabIndex = 1;
            this.AxisEnable27.Text = "轴使能";
            this.AxisEnable27.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm27
            // 
            this.AxisAlarm27.AutoSize = true;
            this.AxisAlarm27.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm27.Name = "AxisAlarm27";
            this.AxisAlarm27.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm27.TabIndex = 1;
            this.AxisAlarm27.Tag = "27";
            this.AxisAlarm27.Text = "伺服报警";
            this.AxisAlarm27.UseVisualStyleBackColor = true;
            this.AxisAlarm27.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS28
            // 
            this.ADDRESS28.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS28.Name = "ADDRESS28";
            this.ADDRESS28.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS28.TabIndex = 12;
            this.ADDRESS28.Text = "ID28: 0x00";
            this.ADDRESS28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS28.UseMnemonic = false;
            // 
            // AxisText27
            // 
            this.AxisText27.Location = new System.Drawing.Point(7, 21);
            this.AxisText27.Name = "AxisText27";
            this.AxisText27.Size = new System.Drawing.Size(115, 30);
            this.AxisText27.TabIndex = 0;
            this.AxisText27.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText27.UseMnemonic = false;
            // 
            // ID28
            // 
            this.ID28.AutoSize = true;
            this.ID28.Location = new System.Drawing.Point(12, 125);
            this.ID28.Name = "ID28";
            this.ID28.Size = new System.Drawing.Size(77, 12);
            this.ID28.TabIndex = 11;
            this.ID28.Text = "轴28站地址：";
            // 
            // groupBox29
            // 
            this.groupBox29.Controls.Add(this.AlarmReset26);
            this.groupBox29.Controls.Add(this.ServoOn26);
            this.groupBox29.Controls.Add(this.AxisEnable26);
            this.groupBox29.Controls.Add(this.AxisAlarm26);
            this.groupBox29.Controls.Add(this.ADDRESS27);
            this.groupBox29.Controls.Add(this.AxisText26);
            this.groupBox29.Controls.Add(this.ID27);
            this.groupBox29.Location = new System.Drawing.Point(372, 6);
            this.groupBox29.Name = "groupBox29";
            this.groupBox29.Size = new System.Drawing.Size(177, 147);
            this.groupBox29.TabIndex = 42;
            this.groupBox29.TabStop = false;
            this.groupBox29.Text = "轴27";
            // 
            // AlarmReset26
            // 
            this.AlarmReset26.AutoCheck = false;
            this.AlarmReset26.AutoSize = true;
            this.AlarmReset26.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset26.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset26.Name = "AlarmReset26";
            this.AlarmReset26.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset26.TabIndex = 1;
            this.AlarmReset26.Text = "报警清除";
            this.AlarmReset26.UseVisualStyleBackColor = true;
            // 
            // ServoOn26
            // 
            this.ServoOn26.AutoCheck = false;
            this.ServoOn26.AutoSize = true;
            this.ServoOn26.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn26.Location = new System.Drawing.Point(14, 85);
            this.ServoOn26.Name = "ServoOn26";
            this.ServoOn26.Size = new System.Drawing.Size(58, 16);
            this.ServoOn26.TabIndex = 1;
            this.ServoOn26.Text = "伺服ON";
            this.ServoOn26.UseVisualStyleBackColor = true;
            // 
            // AxisEnable26
            // 
            this.AxisEnable26.AutoCheck = false;
            this.AxisEnable26.AutoSize = true;
            this.AxisEnable26.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable26.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable26.Name = "AxisEnable26";
            this.AxisEnable26.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable26.TabIndex = 1;
            this.AxisEnable26.Text = "轴使能";
            this.AxisEnable26.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm26
            // 
            this.AxisAlarm26.AutoSize = true;
            this.AxisAlarm26.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm26.Name = "AxisAlarm26";
            this.AxisAlarm26.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm26.TabIndex = 1;
            this.AxisAlarm26.Tag = "26";
            this.AxisAlarm26.Text = "伺服报警";
            this.AxisAlarm26.UseVisualStyleBackColor = true;
            this.AxisAlarm26.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS27
            // 
            this.ADDRESS27.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS27.Name = "ADDRESS27";
            this.ADDRESS27.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS27.TabIndex = 12;
            this.ADDRESS27.Text = "ID27: 0x00";
            this.ADDRESS27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS27.UseMnemonic = false;
            // 
            // AxisText26
            // 
            this.AxisText26.Location = new System.Drawing.Point(7, 21);
            this.AxisText26.Name = "AxisText26";
            this.AxisText26.Size = new System.Drawing.Size(115, 30);
            this.AxisText26.TabIndex = 0;
            this.AxisText26.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText26.UseMnemonic = false;
            // 
            // ID27
            // 
            this.ID27.AutoSize = true;
            this.ID27.Location = new System.Drawing.Point(12, 125);
            this.ID27.Name = "ID27";
            this.ID27.Size = new System.Drawing.Size(77, 12);
            this.ID27.TabIndex = 11;
            this.ID27.Text = "轴27站地址：";
            // 
            // groupBox28
            // 
            this.groupBox28.Controls.Add(this.AlarmReset25);
            this.groupBox28.Controls.Add(this.ServoOn25);
            this.groupBox28.Controls.Add(this.AxisEnable25);
            this.groupBox28.Controls.Add(this.AxisAlarm25);
            this.groupBox28.Controls.Add(this.ADDRESS26);
            this.groupBox28.Controls.Add(this.AxisText25);
            this.groupBox28.Controls.Add(this.ID26);
            this.groupBox28.Location = new System.Drawing.Point(189, 6);
            this.groupBox28.Name = "groupBox28";
            this.groupBox28.Size = new System.Drawing.Size(177, 147);
            this.groupBox28.TabIndex = 42;
            this.groupBox28.TabStop = false;
            this.groupBox28.Text = "轴26";
            // 
            // AlarmReset25
            // 
            this.AlarmReset25.AutoCheck = false;
            this.AlarmReset25.AutoSize = true;
            this.AlarmReset25.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset25.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset25.Name = "AlarmReset25";
            this.AlarmReset25.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset25.TabIndex = 1;
            this.AlarmReset25.Text = "报警清除";
            this.AlarmReset25.UseVisualStyleBackColor = true;
            // 
            // ServoOn25
            // 
            this.ServoOn25.AutoCheck = false;
            this.ServoOn25.AutoSize = true;
            this.ServoOn25.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn25.Location = new System.Drawing.Point(14, 85);
            this.ServoOn25.Name = "ServoOn25";
            this.ServoOn25.Size = new System.Drawing.Size(58, 16);
            this.ServoOn25.TabIndex = 1;
            this.ServoOn25.Text = "伺服ON";
            this.ServoOn25.UseVisualStyleBackColor = true;
            // 
            // AxisEnable25
            // 
            this.AxisEnable25.AutoCheck = false;
            this.AxisEnable25.AutoSize = true;
            this.AxisEnable25.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable25.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable25.Name = "AxisEnable25";
            this.AxisEnable25.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable25.TabIndex = 1;
            this.AxisEnable25.Text = "轴使能";
            this.AxisEnable25.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm25
            // 
            this.AxisAlarm25.AutoSize = true;
            this.AxisAlarm25.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm25.Name = "AxisAlarm25";
            this.AxisAlarm25.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm25.TabIndex = 1;
            this.AxisAlarm25.Tag = "25";
            this.AxisAlarm25.Text = "伺服报警";
            this.AxisAlarm25.UseVisualStyleBackColor = true;
            this.AxisAlarm25.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS26
            // 
            this.ADDRESS26.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS26.Name = "ADDRESS26";
            this.ADDRESS26.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS26.TabIndex = 12;
            this.ADDRESS26.Text = "ID26: 0x00";
            this.ADDRESS26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS26.UseMnemonic = false;
            // 
            // AxisText25
            // 
            this.AxisText25.Location = new System.Drawing.Point(7, 21);
            this.AxisText25.Name = "AxisText25";
            this.AxisText25.Size = new System.Drawing.Size(115, 30);
            this.AxisText25.TabIndex = 0;
            this.AxisText25.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText25.UseMnemonic = false;
            // 
            // ID26
            // 
            this.ID26.AutoSize = true;
            this.ID26.Location = new System.Drawing.Point(12, 125);
            this.ID26.Name = "ID26";
            this.ID26.Size = new System.Drawing.Size(77, 12);
            this.ID26.TabIndex = 11;
            this.ID26.Text = "轴26站地址：";
            // 
            // groupBox27
            // 
            this.groupBox27.Controls.Add(this.AlarmReset24);
            this.groupBox27.Controls.Add(this.ServoOn24);
            this.groupBox27.Controls.Add(this.AxisEnable24);
            this.groupBox27.Controls.Add(this.AxisAlarm24);
            this.groupBox27.Controls.Add(this.ADDRESS25);
            this.groupBox27.Controls.Add(this.AxisText24);
            this.groupBox27.Controls.Add(this.ID25);
            this.groupBox27.Location = new System.Drawing.Point(6, 6);
            this.groupBox27.Name = "groupBox27";
            this.groupBox27.Size = new System.Drawing.Size(177, 147);
            this.groupBox27.TabIndex = 42;
            this.groupBox27.TabStop = false;
            this.groupBox27.Text = "轴25";
            // 
            // AlarmReset24
            // 
            this.AlarmReset24.AutoCheck = false;
            this.AlarmReset24.AutoSize = true;
            this.AlarmReset24.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset24.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset24.Name = "AlarmReset24";
            this.AlarmReset24.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset24.TabIndex = 1;
            this.AlarmReset24.Text = "报警清除";
            this.AlarmReset24.UseVisualStyleBackColor = true;
            // 
            // ServoOn24
            // 
            this.ServoOn24.AutoCheck = false;
            this.ServoOn24.AutoSize = true;
            this.ServoOn24.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn24.Location = new System.Drawing.Point(14, 85);
            this.ServoOn24.Name = "ServoOn24";
            this.ServoOn24.Size = new System.Drawing.Size(58, 16);
            this.ServoOn24.TabIndex = 1;
            this.ServoOn24.Text = "伺服ON";
            this.ServoOn24.UseVisualStyleBackColor = true;
            // 
            // AxisEnable24
            // 
            this.AxisEnable24.AutoCheck = false;
            this.AxisEnable24.AutoSize = true;
            this.AxisEnable24.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable24.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable24.Name = "AxisEnable24";
            this.AxisEnable24.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable24.TabIndex = 1;
            this.AxisEnable24.Text = "轴使能";
            this.AxisEnable24.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm24
            // 
            this.AxisAlarm24.AutoSize = true;
            this.AxisAlarm24.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm24.Name = "AxisAlarm24";
            this.AxisAlarm24.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm24.TabIndex = 1;
            this.AxisAlarm24.Tag = "24";
            this.AxisAlarm24.Text = "伺服报警";
            this.AxisAlarm24.UseVisualStyleBackColor = true;
            this.AxisAlarm24.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS25
            // 
            this.ADDRESS25.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS25.Name = "ADDRESS25";
            this.ADDRESS25.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS25.TabIndex = 12;
            this.ADDRESS25.Text = "ID25: 0x00";
            this.ADDRESS25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS25.UseMnemonic = false;
            // 
            // AxisText24
            // 
            this.AxisText24.Location = new System.Drawing.Point(7, 21);
            this.AxisText24.Name = "AxisText24";
            this.AxisText24.Size = new System.Drawing.Size(115, 30);
            this.AxisText24.TabIndex = 0;
            this.AxisText24.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText24.UseMnemonic = false;
            // 
            // ID25
            // 
            this.ID25.AutoSize = true;
            this.ID25.Location = new System.Drawing.Point(12, 125);
            this.ID25.Name = "ID25";
            this.ID25.Size = new System.Drawing.Size(77, 12);
            this.ID25.TabIndex = 11;
            this.ID25.Text = "轴25站地址：";
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.groupBox34);
            this.tabPage8.Controls.Add(this.groupBox33);
            this.tabPage8.Controls.Add(this.groupBox32);
            this.tabPage8.Controls.Add(this.groupBox31);
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage8.Size = new System.Drawing.Size(747, 159);
            this.tabPage8.TabIndex = 7;
            this.tabPage8.Text = "轴29-轴32";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // groupBox34
            // 
            this.groupBox34.Controls.Add(this.AlarmReset31);
            this.groupBox34.Controls.Add(this.ServoOn31);
            this.groupBox34.Controls.Add(this.AxisEnable31);
            this.groupBox34.Controls.Add(this.AxisAlarm31);
            this.groupBox34.Controls.Add(this.ADDRESS32);
            this.groupBox34.Controls.Add(this.AxisText31);
            this.groupBox34.Controls.Add(this.ID32);
            this.groupBox34.Location = new System.Drawing.Point(555, 6);
            this.groupBox34.Name = "groupBox34";
            this.groupBox34.Size = new System.Drawing.Size(177, 147);
            this.groupBox34.TabIndex = 43;
            this.groupBox34.TabStop = false;
            this.groupBox34.Text = "轴32";
            // 
            // AlarmReset31
            // 
            this.AlarmReset31.AutoCheck = false;
            this.AlarmReset31.AutoSize = true;
            this.AlarmReset31.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset31.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset31.Name = "AlarmReset31";
            this.AlarmReset31.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset31.TabIndex = 1;
            this.AlarmReset31.Text = "报警清除";
            this.AlarmReset31.UseVisualStyleBackColor = true;
            // 
            // ServoOn31
            // 
            this.ServoOn31.AutoCheck = false;
            this.ServoOn31.AutoSize = true;
            this.ServoOn31.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn31.Location = new System.Drawing.Point(14, 85);
            this.ServoOn31.Name = "ServoOn31";
            this.ServoOn31.Size = new System.Drawing.Size(58, 16);
            this.ServoOn31.TabIndex = 1;
            this.ServoOn31.Text = "伺服ON";
            this.ServoOn31.UseVisualStyleBackColor = true;
            // 
            // AxisEnable31
            // 
            this.AxisEnable31.AutoCheck = false;
            this.AxisEnable31.AutoSize = true;
            this.AxisEnable31.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable31.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable31.Name = "AxisEnable31";
            this.AxisEnable31.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable31.TabIndex = 1;
            this.AxisEnable31.Text = "轴使能";
            this.AxisEnable31.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm31
            // 
            this.AxisAlarm31.AutoSize = true;
            this.AxisAlarm31.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm31.Name = "AxisAlarm31";
            this.AxisAlarm31.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm31.TabIndex = 1;
            this.AxisAlarm31.Tag = "31";
            this.AxisAlarm31.Text = "伺服报警";
            this.AxisAlarm31.UseVisualStyleBackColor = true;
            this.AxisAlarm31.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS32
            // 
            this.ADDRESS32.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS32.Name = "ADDRESS32";
            this.ADDRESS32.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS32.TabIndex = 12;
            this.ADDRESS32.Text = "ID32: 0x00";
            this.ADDRESS32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS32.UseMnemonic = false;
            // 
            // AxisText31
            // 
            this.AxisText31.Location = new System.Drawing.Point(7, 21);
            this.AxisText31.Name = "AxisText31";
            this.AxisText31.Size = new System.Drawing.Size(115, 30);
            this.AxisText31.TabIndex = 0;
            this.AxisText31.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText31.UseMnemonic = false;
            // 
            // ID32
            // 
            this.ID32.AutoSize = true;
            this.ID32.Location = new System.Drawing.Point(12, 125);
            this.ID32.Name = "ID32";
            this.ID32.Size = new System.Drawing.Size(77, 12);
            this.ID32.TabIndex = 11;
            this.ID32.Text = "轴32站地址：";
            // 
            // groupBox33
            // 
            this.groupBox33.Controls.Add(this.AlarmReset30);
            this.groupBox33.Controls.Add(this.ServoOn30);
            this.groupBox33.Controls.Add(this.AxisEnable30);
            this.groupBox33.Controls.Add(this.AxisAlarm30);
            this.groupBox33.Controls.Add(this.ADDRESS31);
            this.groupBox33.Controls.Add(this.AxisText30);
            this.groupBox33.Controls.Add(this.ID31);
            this.groupBox33.Location = new System.Drawing.Point(372, 6);
            this.groupBox33.Name = "groupBox33";
            this.groupBox33.Size = new System.Drawing.Size(177, 147);
            this.groupBox33.TabIndex = 45;
            this.groupBox33.TabStop = false;
            this.groupBox33.Text = "轴31";
            // 
            // AlarmReset30
            // 
            this.AlarmReset30.AutoCheck = false;
            this.AlarmReset30.AutoSize = true;
            this.AlarmReset30.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset30.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset30.Name = "AlarmReset30";
            this.AlarmReset30.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset30.TabIndex = 1;
            this.AlarmReset30.Text = "报警清除";
            this.AlarmReset30.UseVisualStyleBackColor = true;
            // 
            // ServoOn30
            // 
            this.ServoOn30.AutoCheck = false;
            this.ServoOn30.AutoSize = true;
            this.ServoOn30.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn30.Location = new System.Drawing.Point(14, 85);
            this.ServoOn30.Name = "ServoOn30";
            this.ServoOn30.Size = new System.Drawing.Size(58, 16);
            this.ServoOn30.TabIndex = 1;
            this.ServoOn30.Text = "伺服ON";
            this.ServoOn30.UseVisualStyleBackColor = true;
            // 
            // AxisEnable30
            // 
            this.AxisEnable30.AutoCheck = false;
            this.AxisEnable30.AutoSize = true;
            this.AxisEnable30.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable30.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable30.Name = "AxisEnable30";
            this.AxisEnable30.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable30.TabIndex = 1;
            this.AxisEnable30.Text = "轴使能";
            this.AxisEnable30.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm30
            // 
            this.AxisAlarm30.AutoSize = true;
            this.AxisAlarm30.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm30.Name = "AxisAlarm30";
            this.AxisAlarm30.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm30.TabIndex = 1;
            this.AxisAlarm30.Tag = "30";
            this.AxisAlarm30.Text = "伺服报警";
            this.AxisAlarm30.UseVisualStyleBackColor = true;
            this.AxisAlarm30.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS31
            // 
            this.ADDRESS31.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS31.Name = "ADDRESS31";
            this.ADDRESS31.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS31.TabIndex = 12;
            this.ADDRESS31.Text = "ID31: 0x00";
            this.ADDRESS31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS31.UseMnemonic = false;
            // 
            // AxisText30
            // 
            this.AxisText30.Location = new System.Drawing.Point(7, 21);
            this.AxisText30.Name = "AxisText30";
            this.AxisText30.Size = new System.Drawing.Size(115, 30);
            this.AxisText30.TabIndex = 0;
            this.AxisText30.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText30.UseMnemonic = false;
            // 
            // ID31
            // 
            this.ID31.AutoSize = true;
            this.ID31.Location = new System.Drawing.Point(12, 125);
            this.ID31.Name = "ID31";
            this.ID31.Size = new System.Drawing.Size(77, 12);
            this.ID31.TabIndex = 11;
            this.ID31.Text = "轴31站地址：";
            // 
            // groupBox32
            // 
            this.groupBox32.Controls.Add(this.AlarmReset29);
            this.groupBox32.Controls.Add(this.ServoOn29);
            this.groupBox32.Controls.Add(this.AxisEnable29);
            this.groupBox32.Controls.Add(this.AxisAlarm29);
            this.groupBox32.Controls.Add(this.ADDRESS30);
            this.groupBox32.Controls.Add(this.AxisText29);
            this.groupBox32.Controls.Add(this.ID30);
            this.groupBox32.Location = new System.Drawing.Point(189, 6);
            this.groupBox32.Name = "groupBox32";
            this.groupBox32.Size = new System.Drawing.Size(177, 147);
            this.groupBox32.TabIndex = 44;
            this.groupBox32.TabStop = false;
            this.groupBox32.Text = "轴30";
            // 
            // AlarmReset29
            // 
            this.AlarmReset29.AutoCheck = false;
            this.AlarmReset29.AutoSize = true;
            this.AlarmReset29.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset29.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset29.Name = "AlarmReset29";
            this.AlarmReset29.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset29.TabIndex = 1;
            this.AlarmReset29.Text = "报警清除";
            this.AlarmReset29.UseVisualStyleBackColor = true;
            // 
            // ServoOn29
            // 
            this.ServoOn29.AutoCheck = false;
            this.ServoOn29.AutoSize = true;
            this.ServoOn29.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn29.Location = new System.Drawing.Point(14, 85);
            this.ServoOn29.Name = "ServoOn29";
            this.ServoOn29.Size = new System.Drawing.Size(58, 16);
            this.ServoOn29.TabIndex = 1;
            this.ServoOn29.Text = "伺服ON";
            this.ServoOn29.UseVisualStyleBackColor = true;
            // 
            // AxisEnable29
            // 
            this.AxisEnable29.AutoCheck = false;
            this.AxisEnable29.AutoSize = true;
            this.AxisEnable29.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable29.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable29.Name = "AxisEnable29";
            this.AxisEnable29.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable29.TabIndex = 1;
            this.AxisEnable29.Text = "轴使能";
            this.AxisEnable29.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm29
            // 
            this.AxisAlarm29.AutoSize = true;
            this.AxisAlarm29.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm29.Name = "AxisAlarm29";
            this.AxisAlarm29.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm29.TabIndex = 1;
            this.AxisAlarm29.Tag = "29";
            this.AxisAlarm29.Text = "伺服报警";
            this.AxisAlarm29.UseVisualStyleBackColor = true;
            this.AxisAlarm29.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS30
            // 
            this.ADDRESS30.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS30.Name = "ADDRESS30";
            this.ADDRESS30.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS30.TabIndex = 12;
            this.ADDRESS30.Text = "ID30: 0x00";
            this.ADDRESS30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS30.UseMnemonic = false;
            // 
            // AxisText29
            // 
            this.AxisText29.Location = new System.Drawing.Point(7, 21);
            this.AxisText29.Name = "AxisText29";
            this.AxisText29.Size = new System.Drawing.Size(115, 30);
            this.AxisText29.TabIndex = 0;
            this.AxisText29.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText29.UseMnemonic = false;
            // 
            // ID30
            // 
            this.ID30.AutoSize = true;
            this.ID30.Location = new System.Drawing.Point(12, 125);
            this.ID30.Name = "ID30";
            this.ID30.Size = new System.Drawing.Size(77, 12);
            this.ID30.TabIndex = 11;
            this.ID30.Text = "轴30站地址：";
            // 
            // groupBox31
            // 
            this.groupBox31.Controls.Add(this.AlarmReset28);
            this.groupBox31.Controls.Add(this.ServoOn28);
            this.groupBox31.Controls.Add(this.AxisEnable28);
            this.groupBox31.Controls.Add(this.AxisAlarm28);
            this.groupBox31.Controls.Add(this.ADDRESS29);
            this.groupBox31.Controls.Add(this.AxisText28);
            this.groupBox31.Controls.Add(this.ID29);
            this.groupBox31.Location = new System.Drawing.Point(6, 6);
            this.groupBox31.Name = "groupBox31";
            this.groupBox31.Size = new System.Drawing.Size(177, 147);
            this.groupBox31.TabIndex = 43;
            this.groupBox31.TabStop = false;
            this.groupBox31.Text = "轴29";
            // 
            // AlarmReset28
            // 
            this.AlarmReset28.AutoCheck = false;
            this.AlarmReset28.AutoSize = true;
            this.AlarmReset28.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset28.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset28.Name = "AlarmReset28";
            this.AlarmReset28.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset28.TabIndex = 1;
            this.AlarmReset28.Text = "报警清除";
            this.AlarmReset28.UseVisualStyleBackColor = true;
            // 
            // ServoOn28
            // 
            this.ServoOn28.AutoCheck = false;
            this.ServoOn28.AutoSize = true;
            this.ServoOn28.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn28.Location = new System.Drawing.Point(14, 85);
            this.ServoOn28.Name = "ServoOn28";
            this.ServoOn28.Size = new System.Drawing.Size(58, 16);
            this.ServoOn28.TabIndex = 1;
            this.ServoOn28.Text = "伺服ON";
            this.ServoOn28.UseVisualStyleBackColor = true;
            // 
            // AxisEnable28
            // 
            this.AxisEnable28.AutoCheck = false;
            this.AxisEnable28.AutoSize = true;
            this.AxisEnable28.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable28.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable28.Name = "AxisEnable28";
            this.AxisEnable28.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable28.TabIndex = 1;
            this.AxisEnable28.Text = "轴使能";
            this.AxisEnable28.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm28
            // 
            this.AxisAlarm28.AutoSize = true;
            this.AxisAlarm28.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm28.Name = "AxisAlarm28";
            this.AxisAlarm28.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm28.TabIndex = 1;
            this.AxisAlarm28.Tag = "28";
            this.AxisAlarm28.Text = "伺服报警";
            this.AxisAlarm28.UseVisualStyleBackColor = true;
            this.AxisAlarm28.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS29
            // 
            this.ADDRESS29.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS29.Name = "ADDRESS29";
            this.ADDRESS29.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS29.TabIndex = 12;
            this.ADDRESS29.Text = "ID29: 0x00";
            this.ADDRESS29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS29.UseMnemonic = false;
            // 
            // AxisText28
            // 
            this.AxisText28.Location = new System.Drawing.Point(7, 21);
            this.AxisText28.Name = "AxisText28";
            this.AxisText28.Size = new System.Drawing.Size(115, 30);
            this.AxisText28.TabIndex = 0;
            this.AxisText28.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText28.UseMnemonic = false;
            // 
            // ID29
            // 
            this.ID29.AutoSize = true;
            this.ID29.Location = new System.Drawing.Point(12, 125);
            this.ID29.Name = "ID29";
            this.ID29.Size = new System.Drawing.Size(77, 12);
            this.ID29.TabIndex = 11;
            this.ID29.Text = "轴29站地址：";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 22F);
            this.label1.ForeColor = System.Drawing.Color.SteelBlue;
            this.label1.Location = new System.Drawing.Point(722, 332);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(169, 39);
            this.label1.TabIndex = 71;
            this.label1.Text = "LD3E";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // FormLambda3E
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(923, 427);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox14);
            this.Controls.Add(this.communication);
            this.Controls.Add(this.CYCLE);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.Parameters);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.Comm);
            this.Controls.Add(this.AVC);
            this.Controls.Add(this.flowLayoutPanel9);
            this.Controls.Add(this.flowLayoutPanel8);
            this.Controls.Add(this.flowLayoutPanel2);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormLambda3E";
            this.Text = "Lambda 仿真器";
            this.Closed += new System.EventHandler(this.FormLambda3E_Close);
            this.Load += new System.EventHandler(this.FormLambda3E_Load);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel8.ResumeLayout(false);
            this.flowLayoutPanel8.PerformLayout();
            this.flowLayoutPanel9.ResumeLayout(false);
            this.flowLayoutPanel9.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.flowLayoutPanel10.ResumeLayout(false);
            this.flowLayoutPanel11.ResumeLayout(false);
            this.groupBox14.ResumeLayout(false);
            this.flowLayoutPanel12.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.groupBox21.ResumeLayout(false);
            this.groupBox21.PerformLayout();
            this.groupBox20.ResumeLayout(false);
            this.groupBox20.PerformLayout();
            this.groupBox19.ResumeLayout(false);
            this.groupBox19.PerformLayout();
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.groupBox22.ResumeLayout(false);
            this.groupBox22.PerformLayout();
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.groupBox26.ResumeLayout(false);
            this.groupBox26.PerformLayout();
            this.groupBox25.ResumeLayout(false);
            this.groupBox25.PerformLayout();
            this.groupBox24.ResumeLayout(false);
            this.groupBox24.PerformLayout();
            this.groupBox23.ResumeLayout(false);
            this.groupBox23.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.groupBox30.ResumeLayout(false);
            this.groupBox30.PerformLayout();
            this.groupBox29.ResumeLayout(false);
            this.groupBox29.PerformLayout();
            this.groupBox28.ResumeLayout(false);
            this.groupBox28.PerformLayout();
            this.groupBox27.ResumeLayout(false);
            this.groupBox27.PerformLayout();
            this.tabPage8.ResumeLayout(false);
            this.groupBox34.ResumeLayout(false);
            this.groupBox34.PerformLayout();
            this.groupBox33.ResumeLayout(false);
            this.groupBox33.PerformLayout();
            this.groupBox32.ResumeLayout(false);
            this.groupBox32.PerformLayout();
            this.groupBox31.ResumeLayout(false);
            this.groupBox31.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
