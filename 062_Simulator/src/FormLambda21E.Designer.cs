namespace Simulator
{
    public partial class FormLambda21E
        : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Simulator.FormLambda21E));
            X00 = new System.Windows.Forms.CheckBox();
            X01 = new System.Windows.Forms.CheckBox();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            X02 = new System.Windows.Forms.CheckBox();
            X03 = new System.Windows.Forms.CheckBox();
            flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            X04 = new System.Windows.Forms.CheckBox();
            X05 = new System.Windows.Forms.CheckBox();
            X06 = new System.Windows.Forms.CheckBox();
            X07 = new System.Windows.Forms.CheckBox();
            flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            X08 = new System.Windows.Forms.CheckBox();
            X09 = new System.Windows.Forms.CheckBox();
            X10 = new System.Windows.Forms.CheckBox();
            X11 = new System.Windows.Forms.CheckBox();
            flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            X12 = new System.Windows.Forms.CheckBox();
            X13 = new System.Windows.Forms.CheckBox();
            X14 = new System.Windows.Forms.CheckBox();
            X15 = new System.Windows.Forms.CheckBox();
            flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            X16 = new System.Windows.Forms.CheckBox();
            X17 = new System.Windows.Forms.CheckBox();
            X18 = new System.Windows.Forms.CheckBox();
            X19 = new System.Windows.Forms.CheckBox();
            flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
            X20 = new System.Windows.Forms.CheckBox();
            X21 = new System.Windows.Forms.CheckBox();
            X22 = new System.Windows.Forms.CheckBox();
            X23 = new System.Windows.Forms.CheckBox();
            flowLayoutPanel7 = new System.Windows.Forms.FlowLayoutPanel();
            X24 = new System.Windows.Forms.CheckBox();
            X25 = new System.Windows.Forms.CheckBox();
            X26 = new System.Windows.Forms.CheckBox();
            X27 = new System.Windows.Forms.CheckBox();
            flowLayoutPanel8 = new System.Windows.Forms.FlowLayoutPanel();
            Y04 = new System.Windows.Forms.CheckBox();
            Y05 = new System.Windows.Forms.CheckBox();
            Y06 = new System.Windows.Forms.CheckBox();
            Y07 = new System.Windows.Forms.CheckBox();
            flowLayoutPanel9 = new System.Windows.Forms.FlowLayoutPanel();
            Y00 = new System.Windows.Forms.CheckBox();
            Y01 = new System.Windows.Forms.CheckBox();
            Y02 = new System.Windows.Forms.CheckBox();
            Y03 = new System.Windows.Forms.CheckBox();
            groupBox6 = new System.Windows.Forms.GroupBox();
            flowLayoutPanel10 = new System.Windows.Forms.FlowLayoutPanel();
            HW_X1 = new System.Windows.Forms.RadioButton();
            HW_X10 = new System.Windows.Forms.RadioButton();
            HW_X100 = new System.Windows.Forms.RadioButton();
            flowLayoutPanel11 = new System.Windows.Forms.FlowLayoutPanel();
            HW_NONE = new System.Windows.Forms.RadioButton();
            HW_X = new System.Windows.Forms.RadioButton();
            HW_Y = new System.Windows.Forms.RadioButton();
            HW_Z = new System.Windows.Forms.RadioButton();
            HW_4 = new System.Windows.Forms.RadioButton();
            HandWheelCounter = new System.Windows.Forms.Label();
            groupBox14 = new System.Windows.Forms.GroupBox();
            flowLayoutPanel12 = new System.Windows.Forms.FlowLayoutPanel();
            ServoTypeWise = new System.Windows.Forms.RadioButton();
            ServoTypeYaskawa_7 = new System.Windows.Forms.RadioButton();
            Comm = new System.Windows.Forms.CheckBox();
            lblTypeName = new System.Windows.Forms.Label();
            AVC = new System.Windows.Forms.Label();
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            labelNumofDownMessage = new System.Windows.Forms.ToolStripStatusLabel();
            toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            labelNumofUpMessage = new System.Windows.Forms.ToolStripStatusLabel();
            toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            labelUpQueueLength = new System.Windows.Forms.ToolStripStatusLabel();
            toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            labelPulseQueueLength = new System.Windows.Forms.ToolStripStatusLabel();
            toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            labelLosingMessage = new System.Windows.Forms.ToolStripStatusLabel();
            toolStripStatusLabelError = new System.Windows.Forms.ToolStripStatusLabel();
            Parameters = new System.Windows.Forms.Button();
            button1 = new System.Windows.Forms.Button();
            CYCLE = new System.Windows.Forms.Label();
            communication = new System.Windows.Forms.Label();
            tabControl1 = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            groupBox9 = new System.Windows.Forms.GroupBox();
            ADDRESS4 = new System.Windows.Forms.Label();
            AlarmReset3 = new System.Windows.Forms.CheckBox();
            ID4 = new System.Windows.Forms.Label();
            ServoOn3 = new System.Windows.Forms.CheckBox();
            AxisEnable3 = new System.Windows.Forms.CheckBox();
            AxisAlarm3 = new System.Windows.Forms.CheckBox();
            AxisText3 = new System.Windows.Forms.Label();
            groupBox8 = new System.Windows.Forms.GroupBox();
            ADDRESS3 = new System.Windows.Forms.Label();
            AlarmReset2 = new System.Windows.Forms.CheckBox();
            ID3 = new System.Windows.Forms.Label();
            ServoOn2 = new System.Windows.Forms.CheckBox();
            AxisEnable2 = new System.Windows.Forms.CheckBox();
            AxisAlarm2 = new System.Windows.Forms.CheckBox();
            AxisText2 = new System.Windows.Forms.Label();
            groupBox7 = new System.Windows.Forms.GroupBox();
            AlarmReset1 = new System.Windows.Forms.CheckBox();
            ServoOn1 = new System.Windows.Forms.CheckBox();
            ADDRESS2 = new System.Windows.Forms.Label();
            AxisEnable1 = new System.Windows.Forms.CheckBox();
            ID2 = new System.Windows.Forms.Label();
            AxisAlarm1 = new System.Windows.Forms.CheckBox();
            AxisText1 = new System.Windows.Forms.Label();
            groupBox5 = new System.Windows.Forms.GroupBox();
            AlarmReset0 = new System.Windows.Forms.CheckBox();
            ServoOn0 = new System.Windows.Forms.CheckBox();
            AxisEnable0 = new System.Windows.Forms.CheckBox();
            AxisAlarm0 = new System.Windows.Forms.CheckBox();
            ADDRESS1 = new System.Windows.Forms.Label();
            AxisText0 = new System.Windows.Forms.Label();
            ID1 = new System.Windows.Forms.Label();
            tabPage2 = new System.Windows.Forms.TabPage();
            groupBox13 = new System.Windows.Forms.GroupBox();
            AlarmReset7 = new System.Windows.Forms.CheckBox();
            ServoOn7 = new System.Windows.Forms.CheckBox();
            AxisEnable7 = new System.Windows.Forms.CheckBox();
            AxisAlarm7 = new System.Windows.Forms.CheckBox();
            ADDRESS8 = new System.Windows.Forms.Label();
            AxisText7 = new System.Windows.Forms.Label();
            ID8 = new System.Windows.Forms.Label();
            groupBox12 = new System.Windows.Forms.GroupBox();
            AlarmReset6 = new System.Windows.Forms.CheckBox();
            ServoOn6 = new System.Windows.Forms.CheckBox();
            AxisEnable6 = new System.Windows.Forms.CheckBox();
            AxisAlarm6 = new System.Windows.Forms.CheckBox();
            ADDRESS7 = new System.Windows.Forms.Label();
            AxisText6 = new System.Windows.Forms.Label();
            ID7 = new System.Windows.Forms.Label();
            groupBox11 = new System.Windows.Forms.GroupBox();
            AlarmReset5 = new System.Windows.Forms.CheckBox();
            ServoOn5 = new System.Windows.Forms.CheckBox();
            AxisEnable5 = new System.Windows.Forms.CheckBox();
            AxisAlarm5 = new System.Windows.Forms.CheckBox();
            ADDRESS6 = new System.Windows.Forms.Label();
            AxisText5 = new System.Windows.Forms.Label();
            ID6 = new System.Windows.Forms.Label();
            groupBox10 = new System.Windows.Forms.GroupBox();
            AlarmReset4 = new System.Windows.Forms.CheckBox();
            ServoOn4 = new System.Windows.Forms.CheckBox();
            AxisEnable4 = new System.Windows.Forms.CheckBox();
            AxisAlarm4 = new System.Windows.Forms.CheckBox();
            ADDRESS5 = new System.Windows.Forms.Label();
            AxisText4 = new System.Windows.Forms.Label();
            ID5 = new System.Windows.Forms.Label();
            tabPage3 = new System.Windows.Forms.TabPage();
            groupBox21 = new System.Windows.Forms.GroupBox();
            AlarmReset11 = new System.Windows.Forms.CheckBox();
            ServoOn11 = new System.Windows.Forms.CheckBox();
            AxisEnable11 = new System.Windows.Forms.CheckBox();
            AxisAlarm11 = new System.Windows.Forms.CheckBox();
            ADDRESS12 = new System.Windows.Forms.Label();
            AxisText11 = new System.Windows.Forms.Label();
            ID12 = new System.Windows.Forms.Label();
            groupBox20 = new System.Windows.Forms.GroupBox();
            AlarmReset10 = new System.Windows.Forms.CheckBox();
            ServoOn10 = new System.Windows.Forms.CheckBox();
            AxisEnable10 = new System.Windows.Forms.CheckBox();
            AxisAlarm10 = new System.Windows.Forms.CheckBox();
            ADDRESS11 = new System.Windows.Forms.Label();
            AxisText10 = new System.Windows.Forms.Label();
            ID11 = new System.Windows.Forms.Label();
            groupBox19 = new System.Windows.Forms.GroupBox();
            AlarmReset9 = new System.Windows.Forms.CheckBox();
            ServoOn9 = new System.Windows.Forms.CheckBox();
            AxisEnable9 = new System.Windows.Forms.CheckBox();
            AxisAlarm9 = new System.Windows.Forms.CheckBox();
            ADDRESS10 = new System.Windows.Forms.Label();
            AxisText9 = new System.Windows.Forms.Label();
            ID10 = new System.Windows.Forms.Label();
            groupBox18 = new System.Windows.Forms.GroupBox();
            AlarmReset8 = new System.Windows.Forms.CheckBox();
            ServoOn8 = new System.Windows.Forms.CheckBox();
            AxisEnable8 = new System.Windows.Forms.CheckBox();
            AxisAlarm8 = new System.Windows.Forms.CheckBox();
            ADDRESS9 = new System.Windows.Forms.Label();
            AxisText8 = new System.Windows.Forms.Label();
            ID9 = new System.Windows.Forms.Label();
            tabPage4 = new System.Windows.Forms.TabPage();
            groupBox4 = new System.Windows.Forms.GroupBox();
            AlarmReset15 = new System.Windows.Forms.CheckBox();
            ServoOn15 = new System.Windows.Forms.CheckBox();
            AxisEnable15 = new System.Windows.Forms.CheckBox();
            AxisAlarm15 = new System.Windows.Forms.CheckBox();
            ADDRESS16 = new System.Windows.Forms.Label();
            AxisText15 = new System.Windows.Forms.Label();
            ID16 = new System.Windows.Forms.Label();
            groupBox3 = new System.Windows.Forms.GroupBox();
            AlarmReset14 = new System.Windows.Forms.CheckBox();
            ServoOn14 = new System.Windows.Forms.CheckBox();
            AxisEnable14 = new System.Windows.Forms.CheckBox();
            AxisAlarm14 = new System.Windows.Forms.CheckBox();
            ADDRESS15 = new System.Windows.Forms.Label();
            AxisText14 = new System.Windows.Forms.Label();
            ID15 = new System.Windows.Forms.Label();
            groupBox2 = new System.Windows.Forms.GroupBox();
            AlarmReset13 = new System.Windows.Forms.CheckBox();
            ServoOn13 = new System.Windows.Forms.CheckBox();
            AxisEnable13 = new System.Windows.Forms.CheckBox();
            AxisAlarm13 = new System.Windows.Forms.CheckBox();
            ADDRESS14 = new System.Windows.Forms.Label();
            AxisText13 = new System.Windows.Forms.Label();
            ID14 = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            AlarmReset12 = new System.Windows.Forms.CheckBox();
            ServoOn12 = new System.Windows.Forms.CheckBox();
            AxisEnable12 = new System.Windows.Forms.CheckBox();
            AxisAlarm12 = new System.Windows.Forms.CheckBox();
            ADDRESS13 = new System.Windows.Forms.Label();
            AxisText12 = new System.Windows.Forms.Label();
            ID13 = new System.Windows.Forms.Label();
            tabPage5 = new System.Windows.Forms.TabPage();
            groupBox15 = new System.Windows.Forms.GroupBox();
            AlarmReset16 = new System.Windows.Forms.CheckBox();
            ServoOn16 = new System.Windows.Forms.CheckBox();
            AxisEnable16 = new System.Windows.Forms.CheckBox();
            AxisAlarm16 = new System.Windows.Forms.CheckBox();
            ADDRESS17 = new System.Windows.Forms.Label();
            AxisText16 = new System.Windows.Forms.Label();
            ID17 = new System.Windows.Forms.Label();
            groupBox22 = new System.Windows.Forms.GroupBox();
            AlarmReset19 = new System.Windows.Forms.CheckBox();
            ServoOn19 = new System.Windows.Forms.CheckBox();
            AxisEnable19 = new System.Windows.Forms.CheckBox();
            AxisAlarm19 = new System.Windows.Forms.CheckBox();
            ADDRESS20 = new System.Windows.Forms.Label();
            AxisText19 = new System.Windows.Forms.Label();
            ID20 = new System.Windows.Forms.Label();
            groupBox17 = new System.Windows.Forms.GroupBox();
            AlarmReset18 = new System.Windows.Forms.CheckBox();
            ServoOn18 = new System.Windows.Forms.CheckBox();
            AxisEnable18 = new System.Windows.Forms.CheckBox();
            AxisAlarm18 = new System.Windows.Forms.CheckBox();
            ADDRESS19 = new System.Windows.Forms.Label();
            AxisText18 = new System.Windows.Forms.Label();
            ID19 = new System.Windows.Forms.Label();
            groupBox16 = new System.Windows.Forms.GroupBox();
            AlarmReset17 = new System.Windows.Forms.CheckBox();
            ServoOn17 = new System.Windows.Forms.CheckBox();
            AxisEnable17 = new System.Windows.Forms.CheckBox();
            AxisAlarm17 = new System.Windows.Forms.CheckBox();
            ADDRESS18 = new System.Windows.Forms.Label();
            AxisText17 = new System.Windows.Forms.Label();
            ID18 = new System.Windows.Forms.Label();
            tabPage6 = new System.Windows.Forms.TabPage();
            groupBox26 = new System.Windows.Forms.GroupBox();
            AlarmReset23 = new System.Windows.Forms.CheckBox();
            ServoOn23 = new System.Windows.Forms.CheckBox();
            AxisEnable23 = new System.Windows.Forms.CheckBox();
            AxisAlarm23 = new System.Windows.Forms.CheckBox();
            ADDRESS24 = new System.Windows.Forms.Label();
            AxisText23 = new System.Windows.Forms.Label();
            ID24 = new System.Windows.Forms.Label();
            groupBox25 = new System.Windows.Forms.GroupBox();
            AlarmReset22 = new System.Windows.Forms.CheckBox();
            ServoOn22 = new System.Windows.Forms.CheckBox();
            AxisEnable22 = new System.Windows.Forms.CheckBox();
            AxisAlarm22 = new System.Windows.Forms.CheckBox();
            ADDRESS23 = new System.Windows.Forms.Label();
            AxisText22 = new System.Windows.Forms.Label();
            ID23 = new System.Windows.Forms.Label();
            groupBox24 = new System.Windows.Forms.GroupBox();
            AlarmReset21 = new System.Windows.Forms.CheckBox();
            ServoOn21 = new System.Windows.Forms.CheckBox();
            AxisEnable21 = new System.Windows.Forms.CheckBox();
            AxisAlarm21 = new System.Windows.Forms.CheckBox();
            ADDRESS22 = new System.Windows.Forms.Label();
            AxisText21 = new System.Windows.Forms.Label();
            ID22 = new System.Windows.Forms.Label();
            groupBox23 = new System.Windows.Forms.GroupBox();
            AlarmReset20 = new System.Windows.Forms.CheckBox();
            ServoOn20 = new System.Windows.Forms.CheckBox();
            AxisEnable20 = new System.Windows.Forms.CheckBox();
            AxisAlarm20 = new System.Windows.Forms.CheckBox();
            ADDRESS21 = new System.Windows.Forms.Label();
            AxisText20 = new System.Windows.Forms.Label();
            ID21 = new System.Windows.Forms.Label();
            tabPage7 = new System.Windows.Forms.TabPage();
            groupBox30 = new System.Windows.Forms.GroupBox();
            AlarmReset27 = new System.Windows.Forms.CheckBox();
            ServoOn27 = new System.Windows.Forms.CheckBox();
            AxisEnable27 = new System.Windows.Forms.CheckBox();
            AxisAlarm27 = new System.Windows.Forms.CheckBox();
            ADDRESS28 = new System.Windows.Forms.Label();
            AxisText27 = new System.Windows.Forms.Label();
            ID28 = new System.Windows.Forms.Label();
            groupBox29 = new System.Windows.Forms.GroupBox();
            AlarmReset26 = new System.Windows.Forms.CheckBox();
            ServoOn26 = new System.Windows.Forms.CheckBox();
            AxisEnable26 = new System.Windows.Forms.CheckBox();
            AxisAlarm26 = new System.Windows.Forms.CheckBox();
            ADDRESS27 = new System.Windows.Forms.Label();
            AxisText26 = new System.Windows.Forms.Label();
            ID27 = new System.Windows.Forms.Label();
            groupBox28 = new System.Windows.Forms.GroupBox();
            AlarmReset25 = new System.Windows.Forms.CheckBox();
            ServoOn25 = new System.Windows.Forms.CheckBox();
            AxisEnable25 = new System.Windows.Forms.CheckBox();
            AxisAlarm25 = new System.Windows.Forms.CheckBox();
            ADDRESS26 = new System.Windows.Forms.Label();
            AxisText25 = new System.Windows.Forms.Label();
            ID26 = new System.Windows.Forms.Label();
            groupBox27 = new System.Windows.Forms.GroupBox();
            AlarmReset24 = new System.Windows.Forms.CheckBox();
            ServoOn24 = new System.Windows.Forms.CheckBox();
            AxisEnable24 = new System.Windows.Forms.CheckBox();
            AxisAlarm24 = new System.Windows.Forms.CheckBox();
            ADDRESS25 = new System.Windows.Forms.Label();
            AxisText24 = new System.Windows.Forms.Label();
            ID25 = new System.Windows.Forms.Label();
            tabPage8 = new System.Windows.Forms.TabPage();
            groupBox34 = new System.Windows.Forms.GroupBox();
            AlarmReset31 = new System.Windows.Forms.CheckBox();
            ServoOn31 = new System.Windows.Forms.CheckBox();
            AxisEnable31 = new System.Windows.Forms.CheckBox();
            AxisAlarm31 = new System.Windows.Forms.CheckBox();
            ADDRESS32 = new System.Windows.Forms.Label();
            AxisText31 = new System.Windows.Forms.Label();
            ID32 = new System.Windows.Forms.Label();
            groupBox33 = new System.Windows.Forms.GroupBox();
            AlarmReset30 = new System.Windows.Forms.CheckBox();
            ServoOn30 = new System.Windows.Forms.CheckBox();
            AxisEnable30 = new System.Windows.Forms.CheckBox();
            AxisAlarm30 = new System.Windows.Forms.CheckBox();
            ADDRESS31 = new System.Windows.Forms.Label();
            AxisText30 = new System.Windows.Forms.Label();
            ID31 = new System.Windows.Forms.Label();
            groupBox32 = new System.Windows.Forms.GroupBox();
            AlarmReset29 = new System.Windows.Forms.CheckBox();
            ServoOn29 = new System.Windows.Forms.CheckBox();
            AxisEnable29 = new System.Windows.Forms.CheckBox();
            AxisAlarm29 = new System.Windows.Forms.CheckBox();
            ADDRESS30 = new System.Windows.Forms.Label();
            AxisText29 = new System.Windows.Forms.Label();
            ID30 = new System.Windows.Forms.Label();
            groupBox31 = new System.Windows.Forms.GroupBox();
            AlarmReset28 = new System.Windows.Forms.CheckBox();
            ServoOn28 = new System.Windows.Forms.CheckBox();
            AxisEnable28 = new System.Windows.Forms.CheckBox();
            AxisAlarm28 = new System.Windows.Forms.CheckBox();
            ADDRESS29 = new System.Windows.Forms.Label();
            AxisText28 = new System.Windows.Forms.Label();
            ID29 = new System.Windows.Forms.Label();
            flowLayoutPanel13 = new System.Windows.Forms.FlowLayoutPanel();
            X28 = new System.Windows.Forms.CheckBox();
            X29 = new System.Windows.Forms.CheckBox();
            X30 = new System.Windows.Forms.CheckBox();
            X31 = new System.Windows.Forms.CheckBox();
            flowLayoutPanel14 = new System.Windows.Forms.FlowLayoutPanel();
            X32 = new System.Windows.Forms.CheckBox();
            X33 = new System.Windows.Forms.CheckBox();
            X34 = new System.Windows.Forms.CheckBox();
            X35 = new System.Windows.Forms.CheckBox();
            X36 = new System.Windows.Forms.CheckBox();
            X37 = new System.Windows.Forms.CheckBox();
            flowLayoutPanel15 = new System.Windows.Forms.FlowLayoutPanel();
            Y08 = new System.Windows.Forms.CheckBox();
            Y09 = new System.Windows.Forms.CheckBox();
            Y10 = new System.Windows.Forms.CheckBox();
            Y11 = new System.Windows.Forms.CheckBox();
            flowLayoutPanel16 = new System.Windows.Forms.FlowLayoutPanel();
            Y12 = new System.Windows.Forms.CheckBox();
            Y13 = new System.Windows.Forms.CheckBox();
            Y14 = new System.Windows.Forms.CheckBox();
            Y15 = new System.Windows.Forms.CheckBox();
            flowLayoutPanel17 = new System.Windows.Forms.FlowLayoutPanel();
            Y16 = new System.Windows.Forms.CheckBox();
            Y17 = new System.Windows.Forms.CheckBox();
            flowLayoutPanel1.SuspendLayout();
            flowLayoutPanel2.SuspendLayout();
            flowLayoutPanel3.SuspendLayout();
            flowLayoutPanel4.SuspendLayout();
            flowLayoutPanel5.SuspendLayout();
            flowLayoutPanel6.SuspendLayout();
            flowLayoutPanel7.SuspendLayout();
            flowLayoutPanel8.SuspendLayout();
            flowLayoutPanel9.SuspendLayout();
            groupBox6.SuspendLayout();
            flowLayoutPanel10.SuspendLayout();
            flowLayoutPanel11.SuspendLayout();
            groupBox14.SuspendLayout();
            flowLayoutPanel12.SuspendLayout();
            statusStrip1.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            groupBox9.SuspendLayout();
            groupBox8.SuspendLayout();
            groupBox7.SuspendLayout();
            groupBox5.SuspendLayout();
            tabPage2.SuspendLayout();
            groupBox13.SuspendLayout();
            groupBox12.SuspendLayout();
            groupBox11.SuspendLayout();
            groupBox10.SuspendLayout();
            tabPage3.SuspendLayout();
            groupBox21.SuspendLayout();
            groupBox20.SuspendLayout();
            groupBox19.SuspendLayout();
            groupBox18.SuspendLayout();
            tabPage4.SuspendLayout();
            groupBox4.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            tabPage5.SuspendLayout();
            groupBox15.SuspendLayout();
            groupBox22.SuspendLayout();
            groupBox17.SuspendLayout();
            groupBox16.SuspendLayout();
            tabPage6.SuspendLayout();
            groupBox26.SuspendLayout();
            groupBox25.SuspendLayout();
            groupBox24.SuspendLayout();
            groupBox23.SuspendLayout();
            tabPage7.SuspendLayout();
            groupBox30.SuspendLayout();
            groupBox29.SuspendLayout();
            groupBox28.SuspendLayout();
            groupBox27.SuspendLayout();
            tabPage8.SuspendLayout();
            groupBox34.SuspendLayout();
            groupBox33.SuspendLayout();
            groupBox32.SuspendLayout();
            groupBox31.SuspendLayout();
            flowLayoutPanel13.SuspendLayout();
            flowLayoutPanel14.SuspendLayout();
            flowLayoutPanel15.SuspendLayout();
            flowLayoutPanel16.SuspendLayout();
            flowLayoutPanel17.SuspendLayout();
            SuspendLayout();
            // 
            // X00
            // 
            X00.AutoSize = true;
            X00.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X00.Location = new System.Drawing.Point(1, 1);
            X00.Margin = new System.Windows.Forms.Padding(1);
            X00.Name = "X00";
            X00.Size = new System.Drawing.Size(27, 30);
            X00.TabIndex = 0;
            X00.Text = "X00";
            X00.UseVisualStyleBackColor = true;
            X00.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X01
            // 
            X01.AutoSize = true;
            X01.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X01.Location = new System.Drawing.Point(30, 1);
            X01.Margin = new System.Windows.Forms.Padding(1);
            X01.Name = "X01";
            X01.Size = new System.Drawing.Size(27, 30);
            X01.TabIndex = 0;
            X01.Text = "X01";
            X01.UseVisualStyleBackColor = true;
            X01.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Controls.Add(X00);
            flowLayoutPanel1.Controls.Add(X01);
            flowLayoutPanel1.Controls.Add(X02);
            flowLayoutPanel1.Controls.Add(X03);
            flowLayoutPanel1.Font = new System.Drawing.Font("宋体", 9F);
            flowLayoutPanel1.Location = new System.Drawing.Point(9, 9);
            flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(128, 32);
            flowLayoutPanel1.TabIndex = 2;
            // 
            // X02
            // 
            X02.AutoSize = true;
            X02.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X02.Location = new System.Drawing.Point(59, 1);
            X02.Margin = new System.Windows.Forms.Padding(1);
            X02.Name = "X02";
            X02.Size = new System.Drawing.Size(27, 30);
            X02.TabIndex = 0;
            X02.Text = "X02";
            X02.UseVisualStyleBackColor = true;
            X02.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X03
            // 
            X03.AutoSize = true;
            X03.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X03.Location = new System.Drawing.Point(88, 1);
            X03.Margin = new System.Windows.Forms.Padding(1);
            X03.Name = "X03";
            X03.Size = new System.Drawing.Size(27, 30);
            X03.TabIndex = 0;
            X03.Text = "X03";
            X03.UseVisualStyleBackColor = true;
            X03.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // flowLayoutPanel2
            // 
            flowLayoutPanel2.Controls.Add(X04);
            flowLayoutPanel2.Controls.Add(X05);
            flowLayoutPanel2.Controls.Add(X06);
            flowLayoutPanel2.Controls.Add(X07);
            flowLayoutPanel2.Font = new System.Drawing.Font("宋体", 9F);
            flowLayoutPanel2.Location = new System.Drawing.Point(137, 9);
            flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            flowLayoutPanel2.Size = new System.Drawing.Size(128, 32);
            flowLayoutPanel2.TabIndex = 2;
            // 
            // X04
            // 
            X04.AutoSize = true;
            X04.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X04.Location = new System.Drawing.Point(1, 1);
            X04.Margin = new System.Windows.Forms.Padding(1);
            X04.Name = "X04";
            X04.Size = new System.Drawing.Size(27, 30);
            X04.TabIndex = 0;
            X04.Text = "X04";
            X04.UseVisualStyleBackColor = true;
            X04.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X05
            // 
            X05.AutoSize = true;
            X05.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X05.Location = new System.Drawing.Point(30, 1);
            X05.Margin = new System.Windows.Forms.Padding(1);
            X05.Name = "X05";
            X05.Size = new System.Drawing.Size(27, 30);
            X05.TabIndex = 0;
            X05.Text = "X05";
            X05.UseVisualStyleBackColor = true;
            X05.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X06
            // 
            X06.AutoSize = true;
            X06.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X06.Location = new System.Drawing.Point(59, 1);
            X06.Margin = new System.Windows.Forms.Padding(1);
            X06.Name = "X06";
            X06.Size = new System.Drawing.Size(27, 30);
            X06.TabIndex = 0;
            X06.Text = "X06";
            X06.UseVisualStyleBackColor = true;
            X06.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X07
            // 
            X07.AutoSize = true;
            X07.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X07.Location = new System.Drawing.Point(88, 1);
            X07.Margin = new System.Windows.Forms.Padding(1);
            X07.Name = "X07";
            X07.Size = new System.Drawing.Size(27, 30);
            X07.TabIndex = 0;
            X07.Text = "X07";
            X07.UseVisualStyleBackColor = true;
            X07.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // flowLayoutPanel3
            // 
            flowLayoutPanel3.Controls.Add(X08);
            flowLayoutPanel3.Controls.Add(X09);
            flowLayoutPanel3.Controls.Add(X10);
            flowLayoutPanel3.Controls.Add(X11);
            flowLayoutPanel3.Font = new System.Drawing.Font("宋体", 9F);
            flowLayoutPanel3.Location = new System.Drawing.Point(265, 9);
            flowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanel3.Name = "flowLayoutPanel3";
            flowLayoutPanel3.Size = new System.Drawing.Size(128, 32);
            flowLayoutPanel3.TabIndex = 2;
            // 
            // X08
            // 
            X08.AutoSize = true;
            X08.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X08.Location = new System.Drawing.Point(1, 1);
            X08.Margin = new System.Windows.Forms.Padding(1);
            X08.Name = "X08";
            X08.Size = new System.Drawing.Size(27, 30);
            X08.TabIndex = 0;
            X08.Text = "X08";
            X08.UseVisualStyleBackColor = true;
            X08.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X09
            // 
            X09.AutoSize = true;
            X09.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X09.Location = new System.Drawing.Point(30, 1);
            X09.Margin = new System.Windows.Forms.Padding(1);
            X09.Name = "X09";
            X09.Size = new System.Drawing.Size(27, 30);
            X09.TabIndex = 0;
            X09.Text = "X09";
            X09.UseVisualStyleBackColor = true;
            X09.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X10
            // 
            X10.AutoSize = true;
            X10.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X10.Location = new System.Drawing.Point(59, 1);
            X10.Margin = new System.Windows.Forms.Padding(1);
            X10.Name = "X10";
            X10.Size = new System.Drawing.Size(27, 30);
            X10.TabIndex = 0;
            X10.Text = "X10";
            X10.UseVisualStyleBackColor = true;
            X10.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X11
            // 
            X11.AutoSize = true;
            X11.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X11.Location = new System.Drawing.Point(88, 1);
            X11.Margin = new System.Windows.Forms.Padding(1);
            X11.Name = "X11";
            X11.Size = new System.Drawing.Size(27, 30);
            X11.TabIndex = 0;
            X11.Text = "X11";
            X11.UseVisualStyleBackColor = true;
            X11.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // flowLayoutPanel4
            // 
            flowLayoutPanel4.Controls.Add(X12);
            flowLayoutPanel4.Controls.Add(X13);
            flowLayoutPanel4.Controls.Add(X14);
            flowLayoutPanel4.Controls.Add(X15);
            flowLayoutPanel4.Font = new System.Drawing.Font("宋体", 9F);
            flowLayoutPanel4.Location = new System.Drawing.Point(393, 9);
            flowLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanel4.Name = "flowLayoutPanel4";
            flowLayoutPanel4.Size = new System.Drawing.Size(128, 32);
            flowLayoutPanel4.TabIndex = 2;
            // 
            // X12
            // 
            X12.AutoSize = true;
            X12.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X12.Location = new System.Drawing.Point(1, 1);
            X12.Margin = new System.Windows.Forms.Padding(1);
            X12.Name = "X12";
            X12.Size = new System.Drawing.Size(27, 30);
            X12.TabIndex = 0;
            X12.Text = "X12";
            X12.UseVisualStyleBackColor = true;
            X12.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X13
            // 
            X13.AutoSize = true;
            X13.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X13.Location = new System.Drawing.Point(30, 1);
            X13.Margin = new System.Windows.Forms.Padding(1);
            X13.Name = "X13";
            X13.Size = new System.Drawing.Size(27, 30);
            X13.TabIndex = 0;
            X13.Text = "X13";
            X13.UseVisualStyleBackColor = true;
            X13.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X14
            // 
            X14.AutoSize = true;
            X14.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X14.Location = new System.Drawing.Point(59, 1);
            X14.Margin = new System.Windows.Forms.Padding(1);
            X14.Name = "X14";
            X14.Size = new System.Drawing.Size(27, 30);
            X14.TabIndex = 0;
            X14.Text = "X14";
            X14.UseVisualStyleBackColor = true;
            X14.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X15
            // 
            X15.AutoSize = true;
            X15.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X15.Location = new System.Drawing.Point(88, 1);
            X15.Margin = new System.Windows.Forms.Padding(1);
            X15.Name = "X15";
            X15.Size = new System.Drawing.Size(27, 30);
            X15.TabIndex = 0;
            X15.Text = "X15";
            X15.UseVisualStyleBackColor = true;
            X15.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // flowLayoutPanel5
            // 
            flowLayoutPanel5.Controls.Add(X16);
            flowLayoutPanel5.Controls.Add(X17);
            flowLayoutPanel5.Controls.Add(X18);
            flowLayoutPanel5.Controls.Add(X19);
            flowLayoutPanel5.Font = new System.Drawing.Font("宋体", 9F);
            flowLayoutPanel5.Location = new System.Drawing.Point(521, 9);
            flowLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanel5.Name = "flowLayoutPanel5";
            flowLayoutPanel5.Size = new System.Drawing.Size(128, 32);
            flowLayoutPanel5.TabIndex = 2;
            // 
            // X16
            // 
            X16.AutoSize = true;
            X16.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X16.Location = new System.Drawing.Point(1, 1);
            X16.Margin = new System.Windows.Forms.Padding(1);
            X16.Name = "X16";
            X16.Size = new System.Drawing.Size(27, 30);
            X16.TabIndex = 0;
            X16.Text = "X16";
            X16.UseVisualStyleBackColor = true;
            X16.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X17
            // 
            X17.AutoSize = true;
            X17.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X17.Location = new System.Drawing.Point(30, 1);
            X17.Margin = new System.Windows.Forms.Padding(1);
            X17.Name = "X17";
            X17.Size = new System.Drawing.Size(27, 30);
            X17.TabIndex = 0;
            X17.Text = "X17";
            X17.UseVisualStyleBackColor = true;
            X17.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X18
            // 
            X18.AutoSize = true;
            X18.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X18.Location = new System.Drawing.Point(59, 1);
            X18.Margin = new System.Windows.Forms.Padding(1);
            X18.Name = "X18";
            X18.Size = new System.Drawing.Size(27, 30);
            X18.TabIndex = 0;
            X18.Text = "X18";
            X18.UseVisualStyleBackColor = true;
            X18.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X19
            // 
            X19.AutoSize = true;
            X19.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X19.Location = new System.Drawing.Point(88, 1);
            X19.Margin = new System.Windows.Forms.Padding(1);
            X19.Name = "X19";
            X19.Size = new System.Drawing.Size(27, 30);
            X19.TabIndex = 0;
            X19.Text = "X19";
            X19.UseVisualStyleBackColor = true;
            X19.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // flowLayoutPanel6
            // 
            flowLayoutPanel6.Controls.Add(X20);
            flowLayoutPanel6.Controls.Add(X21);
            flowLayoutPanel6.Controls.Add(X22);
            flowLayoutPanel6.Controls.Add(X23);
            flowLayoutPanel6.Font = new System.Drawing.Font("宋体", 9F);
            flowLayoutPanel6.Location = new System.Drawing.Point(649, 9);
            flowLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanel6.Name = "flowLayoutPanel6";
            flowLayoutPanel6.Size = new System.Drawing.Size(128, 32);
            flowLayoutPanel6.TabIndex = 2;
            // 
            // X20
            // 
            X20.AutoSize = true;
            X20.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X20.Location = new System.Drawing.Point(1, 1);
            X20.Margin = new System.Windows.Forms.Padding(1);
            X20.Name = "X20";
            X20.Size = new System.Drawing.Size(27, 30);
            X20.TabIndex = 0;
            X20.Text = "X20";
            X20.UseVisualStyleBackColor = true;
            X20.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X21
            // 
            X21.AutoSize = true;
            X21.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X21.Location = new System.Drawing.Point(30, 1);
            X21.Margin = new System.Windows.Forms.Padding(1);
            X21.Name = "X21";
            X21.Size = new System.Drawing.Size(27, 30);
            X21.TabIndex = 0;
            X21.Text = "X21";
            X21.UseVisualStyleBackColor = true;
            X21.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X22
            // 
            X22.AutoSize = true;
            X22.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X22.Location = new System.Drawing.Point(59, 1);
            X22.Margin = new System.Windows.Forms.Padding(1);
            X22.Name = "X22";
            X22.Size = new System.Drawing.Size(27, 30);
            X22.TabIndex = 0;
            X22.Text = "X22";
            X22.UseVisualStyleBackColor = true;
            X22.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X23
            // 
            X23.AutoSize = true;
            X23.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X23.Location = new System.Drawing.Point(88, 1);
            X23.Margin = new System.Windows.Forms.Padding(1);
            X23.Name = "X23";
            X23.Size = new System.Drawing.Size(27, 30);
            X23.TabIndex = 0;
            X23.Text = "X23";
            X23.UseVisualStyleBackColor = true;
            X23.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // flowLayoutPanel7
            // 
            flowLayoutPanel7.Controls.Add(X24);
            flowLayoutPanel7.Controls.Add(X25);
            flowLayoutPanel7.Controls.Add(X26);
            flowLayoutPanel7.Controls.Add(X27);
            flowLayoutPanel7.Font = new System.Drawing.Font("宋体", 9F);
            flowLayoutPanel7.Location = new System.Drawing.Point(777, 9);
            flowLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanel7.Name = "flowLayoutPanel7";
            flowLayoutPanel7.Size = new System.Drawing.Size(128, 32);
            flowLayoutPanel7.TabIndex = 2;
            // 
            // X24
            // 
            X24.AutoSize = true;
            X24.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X24.Location = new System.Drawing.Point(1, 1);
            X24.Margin = new System.Windows.Forms.Padding(1);
            X24.Name = "X24";
            X24.Size = new System.Drawing.Size(27, 30);
            X24.TabIndex = 0;
            X24.Text = "X24";
            X24.UseVisualStyleBackColor = true;
            X24.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X25
            // 
            X25.AutoSize = true;
            X25.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X25.Location = new System.Drawing.Point(30, 1);
            X25.Margin = new System.Windows.Forms.Padding(1);
            X25.Name = "X25";
            X25.Size = new System.Drawing.Size(27, 30);
            X25.TabIndex = 0;
            X25.Text = "X25";
            X25.UseVisualStyleBackColor = true;
            X25.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X26
            // 
            X26.AutoSize = true;
            X26.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X26.Location = new System.Drawing.Point(59, 1);
            X26.Margin = new System.Windows.Forms.Padding(1);
            X26.Name = "X26";
            X26.Size = new System.Drawing.Size(27, 30);
            X26.TabIndex = 0;
            X26.Text = "X26";
            X26.UseVisualStyleBackColor = true;
            X26.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X27
            // 
            X27.AutoSize = true;
            X27.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X27.Location = new System.Drawing.Point(88, 1);
            X27.Margin = new System.Windows.Forms.Padding(1);
            X27.Name = "X27";
            X27.Size = new System.Drawing.Size(27, 30);
            X27.TabIndex = 0;
            X27.Text = "X27";
            X27.UseVisualStyleBackColor = true;
            X27.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // flowLayoutPanel8
            // 
            flowLayoutPanel8.Controls.Add(Y04);
            flowLayoutPanel8.Controls.Add(Y05);
            flowLayoutPanel8.Controls.Add(Y06);
            flowLayoutPanel8.Controls.Add(Y07);
            flowLayoutPanel8.Font = new System.Drawing.Font("宋体", 9F);
            flowLayoutPanel8.Location = new System.Drawing.Point(137, 311);
            flowLayoutPanel8.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanel8.Name = "flowLayoutPanel8";
            flowLayoutPanel8.Size = new System.Drawing.Size(128, 32);
            flowLayoutPanel8.TabIndex = 2;
            // 
            // Y04
            // 
            Y04.AutoCheck = false;
            Y04.AutoSize = true;
            Y04.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            Y04.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            Y04.Location = new System.Drawing.Point(1, 1);
            Y04.Margin = new System.Windows.Forms.Padding(1);
            Y04.Name = "Y04";
            Y04.Size = new System.Drawing.Size(27, 28);
            Y04.TabIndex = 0;
            Y04.Text = "Y04";
            Y04.UseVisualStyleBackColor = true;
            // 
            // Y05
            // 
            Y05.AutoCheck = false;
            Y05.AutoSize = true;
            Y05.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            Y05.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            Y05.Location = new System.Drawing.Point(30, 1);
            Y05.Margin = new System.Windows.Forms.Padding(1);
            Y05.Name = "Y05";
            Y05.Size = new System.Drawing.Size(27, 28);
            Y05.TabIndex = 0;
            Y05.Text = "Y05";
            Y05.UseVisualStyleBackColor = true;
            // 
            // Y06
            // 
            Y06.AutoCheck = false;
            Y06.AutoSize = true;
            Y06.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            Y06.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            Y06.Location = new System.Drawing.Point(59, 1);
            Y06.Margin = new System.Windows.Forms.Padding(1);
            Y06.Name = "Y06";
            Y06.Size = new System.Drawing.Size(27, 28);
            Y06.TabIndex = 0;
            Y06.Text = "Y06";
            Y06.UseVisualStyleBackColor = true;
            // 
            // Y07
            // 
            Y07.AutoCheck = false;
            Y07.AutoSize = true;
            Y07.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            Y07.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            Y07.Location = new System.Drawing.Point(88, 1);
            Y07.Margin = new System.Windows.Forms.Padding(1);
            Y07.Name = "Y07";
            Y07.Size = new System.Drawing.Size(27, 28);
            Y07.TabIndex = 0;
            Y07.Text = "Y07";
            Y07.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel9
            // 
            flowLayoutPanel9.Controls.Add(Y00);
            flowLayoutPanel9.Controls.Add(Y01);
            flowLayoutPanel9.Controls.Add(Y02);
            flowLayoutPanel9.Controls.Add(Y03);
            flowLayoutPanel9.Font = new System.Drawing.Font("宋体", 9F);
            flowLayoutPanel9.Location = new System.Drawing.Point(9, 311);
            flowLayoutPanel9.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanel9.Name = "flowLayoutPanel9";
            flowLayoutPanel9.Size = new System.Drawing.Size(128, 32);
            flowLayoutPanel9.TabIndex = 2;
            // 
            // Y00
            // 
            Y00.AutoCheck = false;
            Y00.AutoSize = true;
            Y00.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            Y00.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            Y00.Location = new System.Drawing.Point(1, 1);
            Y00.Margin = new System.Windows.Forms.Padding(1);
            Y00.Name = "Y00";
            Y00.Size = new System.Drawing.Size(27, 28);
            Y00.TabIndex = 0;
            Y00.Text = "Y00";
            Y00.UseVisualStyleBackColor = true;
            // 
            // Y01
            // 
            Y01.AutoCheck = false;
            Y01.AutoSize = true;
            Y01.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            Y01.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            Y01.Location = new System.Drawing.Point(30, 1);
            Y01.Margin = new System.Windows.Forms.Padding(1);
            Y01.Name = "Y01";
            Y01.Size = new System.Drawing.Size(27, 28);
            Y01.TabIndex = 0;
            Y01.Text = "Y01";
            Y01.UseVisualStyleBackColor = true;
            // 
            // Y02
            // 
            Y02.AutoCheck = false;
            Y02.AutoSize = true;
            Y02.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            Y02.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            Y02.Location = new System.Drawing.Point(59, 1);
            Y02.Margin = new System.Windows.Forms.Padding(1);
            Y02.Name = "Y02";
            Y02.Size = new System.Drawing.Size(27, 28);
            Y02.TabIndex = 0;
            Y02.Text = "Y02";
            Y02.UseVisualStyleBackColor = true;
            // 
            // Y03
            // 
            Y03.AutoCheck = false;
            Y03.AutoSize = true;
            Y03.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            Y03.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            Y03.Location = new System.Drawing.Point(88, 1);
            Y03.Margin = new System.Windows.Forms.Padding(1);
            Y03.Name = "Y03";
            Y03.Size = new System.Drawing.Size(27, 28);
            Y03.TabIndex = 0;
            Y03.Text = "Y03";
            Y03.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            groupBox6.Controls.Add(flowLayoutPanel10);
            groupBox6.Controls.Add(flowLayoutPanel11);
            groupBox6.Controls.Add(HandWheelCounter);
            groupBox6.Location = new System.Drawing.Point(779, 70);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new System.Drawing.Size(135, 147);
            groupBox6.TabIndex = 3;
            groupBox6.TabStop = false;
            groupBox6.Text = "手轮";
            // 
            // flowLayoutPanel10
            // 
            flowLayoutPanel10.Controls.Add(HW_X1);
            flowLayoutPanel10.Controls.Add(HW_X10);
            flowLayoutPanel10.Controls.Add(HW_X100);
            flowLayoutPanel10.Location = new System.Drawing.Point(9, 98);
            flowLayoutPanel10.Name = "flowLayoutPanel10";
            flowLayoutPanel10.Size = new System.Drawing.Size(103, 34);
            flowLayoutPanel10.TabIndex = 4;
            // 
            // HW_X1
            // 
            HW_X1.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            HW_X1.Location = new System.Drawing.Point(3, 3);
            HW_X1.Name = "HW_X1";
            HW_X1.Size = new System.Drawing.Size(13, 28);
            HW_X1.TabIndex = 0;
            HW_X1.TabStop = true;
            HW_X1.Tag = "1";
            HW_X1.Text = "1";
            HW_X1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            HW_X1.UseVisualStyleBackColor = true;
            HW_X1.CheckedChanged += new System.EventHandler(HW_Ratio_CheckedChanged);
            // 
            // HW_X10
            // 
            HW_X10.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            HW_X10.Location = new System.Drawing.Point(22, 3);
            HW_X10.Name = "HW_X10";
            HW_X10.Size = new System.Drawing.Size(26, 28);
            HW_X10.TabIndex = 0;
            HW_X10.TabStop = true;
            HW_X10.Tag = "2";
            HW_X10.Text = "10";
            HW_X10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            HW_X10.UseVisualStyleBackColor = true;
            HW_X10.CheckedChanged += new System.EventHandler(HW_Ratio_CheckedChanged);
            // 
            // HW_X100
            // 
            HW_X100.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            HW_X100.Location = new System.Drawing.Point(54, 3);
            HW_X100.Name = "HW_X100";
            HW_X100.Size = new System.Drawing.Size(27, 28);
            HW_X100.TabIndex = 0;
            HW_X100.TabStop = true;
            HW_X100.Tag = "4";
            HW_X100.Text = "100";
            HW_X100.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            HW_X100.UseVisualStyleBackColor = true;
            HW_X100.CheckedChanged += new System.EventHandler(HW_Ratio_CheckedChanged);
            // 
            // flowLayoutPanel11
            // 
            flowLayoutPanel11.Controls.Add(HW_NONE);
            flowLayoutPanel11.Controls.Add(HW_X);
            flowLayoutPanel11.Controls.Add(HW_Y);
            flowLayoutPanel11.Controls.Add(HW_Z);
            flowLayoutPanel11.Controls.Add(HW_4);
            flowLayoutPanel11.Location = new System.Drawing.Point(9, 54);
            flowLayoutPanel11.Name = "flowLayoutPanel11";
            flowLayoutPanel11.Size = new System.Drawing.Size(103, 38);
            flowLayoutPanel11.TabIndex = 4;
            // 
            // HW_NONE
            // 
            HW_NONE.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            HW_NONE.Location = new System.Drawing.Point(3, 3);
            HW_NONE.Name = "HW_NONE";
            HW_NONE.Size = new System.Drawing.Size(13, 28);
            HW_NONE.TabIndex = 0;
            HW_NONE.TabStop = true;
            HW_NONE.Tag = "0";
            HW_NONE.Text = "NONE";
            HW_NONE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            HW_NONE.UseVisualStyleBackColor = true;
            HW_NONE.CheckedChanged += new System.EventHandler(HW_AxisNo_CheckedChanged);
            // 
            // HW_X
            // 
            HW_X.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            HW_X.Location = new System.Drawing.Point(22, 3);
            HW_X.Name = "HW_X";
            HW_X.Size = new System.Drawing.Size(13, 28);
            HW_X.TabIndex = 0;
            HW_X.TabStop = true;
            HW_X.Tag = "1";
            HW_X.Text = "X";
            HW_X.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            HW_X.UseVisualStyleBackColor = true;
            HW_X.CheckedChanged += new System.EventHandler(HW_AxisNo_CheckedChanged);
            // 
            // HW_Y
            // 
            HW_Y.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            HW_Y.Location = new System.Drawing.Point(41, 3);
            HW_Y.Name = "HW_Y";
            HW_Y.Size = new System.Drawing.Size(13, 28);
            HW_Y.TabIndex = 0;
            HW_Y.TabStop = true;
            HW_Y.Tag = "2";
            HW_Y.Text = "Y";
            HW_Y.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            HW_Y.UseVisualStyleBackColor = true;
            HW_Y.CheckedChanged += new System.EventHandler(HW_AxisNo_CheckedChanged);
            // 
            // HW_Z
            // 
            HW_Z.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            HW_Z.Location = new System.Drawing.Point(60, 3);
            HW_Z.Name = "HW_Z";
            HW_Z.Size = new System.Drawing.Size(13, 28);
            HW_Z.TabIndex = 0;
            HW_Z.TabStop = true;
            HW_Z.Tag = "4";
            HW_Z.Text = "Z";
            HW_Z.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            HW_Z.UseVisualStyleBackColor = true;
            HW_Z.CheckedChanged += new System.EventHandler(HW_AxisNo_CheckedChanged);
            // 
            // HW_4
            // 
            HW_4.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            HW_4.Location = new System.Drawing.Point(79, 3);
            HW_4.Name = "HW_4";
            HW_4.Size = new System.Drawing.Size(13, 28);
            HW_4.TabIndex = 0;
            HW_4.TabStop = true;
            HW_4.Tag = "8";
            HW_4.Text = "4";
            HW_4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            HW_4.UseVisualStyleBackColor = true;
            HW_4.CheckedChanged += new System.EventHandler(HW_AxisNo_CheckedChanged);
            // 
            // HandWheelCounter
            // 
            HandWheelCounter.Location = new System.Drawing.Point(7, 17);
            HandWheelCounter.Name = "HandWheelCounter";
            HandWheelCounter.Size = new System.Drawing.Size(105, 34);
            HandWheelCounter.TabIndex = 0;
            HandWheelCounter.Text = "(转动鼠标滚轮)";
            HandWheelCounter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            HandWheelCounter.UseMnemonic = false;
            HandWheelCounter.Enter += new System.EventHandler(HandWheelCounter_Enter);
            HandWheelCounter.Leave += new System.EventHandler(HandWheelCounter_Leave);
            HandWheelCounter.MouseDown += new System.Windows.Forms.MouseEventHandler(HandWheelCounter_MouseDown);
            // 
            // groupBox14
            // 
            groupBox14.Controls.Add(flowLayoutPanel12);
            groupBox14.Location = new System.Drawing.Point(779, 220);
            groupBox14.Name = "groupBox14";
            groupBox14.Size = new System.Drawing.Size(135, 80);
            groupBox14.TabIndex = 3;
            groupBox14.TabStop = false;
            groupBox14.Text = "驱动器类型";
            // 
            // flowLayoutPanel12
            // 
            flowLayoutPanel12.Controls.Add(ServoTypeWise);
            flowLayoutPanel12.Controls.Add(ServoTypeYaskawa_7);
            flowLayoutPanel12.Location = new System.Drawing.Point(9, 15);
            flowLayoutPanel12.Name = "flowLayoutPanel12";
            flowLayoutPanel12.Size = new System.Drawing.Size(100, 60);
            flowLayoutPanel12.TabIndex = 6;
            // 
            // ServoTypeWise
            // 
            ServoTypeWise.Location = new System.Drawing.Point(3, 3);
            ServoTypeWise.Name = "ServoTypeWise";
            ServoTypeWise.Size = new System.Drawing.Size(52, 24);
            ServoTypeWise.TabIndex = 0;
            ServoTypeWise.TabStop = true;
            ServoTypeWise.Text = "维智";
            ServoTypeWise.Click += new System.EventHandler(ServoType_CheckedChanged);
            // 
            // ServoTypeYaskawa_7
            // 
            ServoTypeYaskawa_7.Location = new System.Drawing.Point(3, 33);
            ServoTypeYaskawa_7.Name = "ServoTypeYaskawa_7";
            ServoTypeYaskawa_7.Size = new System.Drawing.Size(104, 24);
            ServoTypeYaskawa_7.TabIndex = 1;
            ServoTypeYaskawa_7.Text = "安川";
            ServoTypeYaskawa_7.Click += new System.EventHandler(ServoType_CheckedChanged);
            // 
            // Comm
            // 
            Comm.AutoCheck = false;
            Comm.AutoSize = true;
            Comm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            Comm.Location = new System.Drawing.Point(177, 273);
            Comm.Name = "Comm";
            Comm.Size = new System.Drawing.Size(46, 16);
            Comm.TabIndex = 1;
            Comm.Text = "通讯";
            Comm.UseVisualStyleBackColor = true;
            // 
            // lblTypeName
            // 
            lblTypeName.Font = new System.Drawing.Font("Tahoma", 22F);
            lblTypeName.ForeColor = System.Drawing.Color.SteelBlue;
            lblTypeName.Location = new System.Drawing.Point(750, 350);
            lblTypeName.Name = "lblTypeName";
            lblTypeName.Size = new System.Drawing.Size(148, 29);
            lblTypeName.TabIndex = 4;
            lblTypeName.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // AVC
            // 
            AVC.Location = new System.Drawing.Point(466, 273);
            AVC.Name = "AVC";
            AVC.Size = new System.Drawing.Size(90, 20);
            AVC.TabIndex = 0;
            AVC.Text = "AVC: 0x1234";
            AVC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            AVC.UseMnemonic = false;
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripStatusLabel2, labelNumofDownMessage, toolStripStatusLabel1, labelNumofUpMessage, toolStripStatusLabel3, labelUpQueueLength, toolStripStatusLabel4, labelPulseQueueLength, toolStripStatusLabel5, labelLosingMessage, toolStripStatusLabelError });
            statusStrip1.Location = new System.Drawing.Point(0, 405);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(923, 22);
            statusStrip1.TabIndex = 5;
            statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel2
            // 
            toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            toolStripStatusLabel2.Size = new System.Drawing.Size(59, 17);
            toolStripStatusLabel2.Text = "下传数据:";
            // 
            // labelNumofDownMessage
            // 
            labelNumofDownMessage.AutoSize = false;
            labelNumofDownMessage.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            labelNumofDownMessage.Name = "labelNumofDownMessage";
            labelNumofDownMessage.Size = new System.Drawing.Size(100, 17);
            labelNumofDownMessage.Text = "0";
            labelNumofDownMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new System.Drawing.Size(59, 17);
            toolStripStatusLabel1.Text = "上传数据:";
            // 
            // labelNumofUpMessage
            // 
            labelNumofUpMessage.AutoSize = false;
            labelNumofUpMessage.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            labelNumofUpMessage.Name = "labelNumofUpMessage";
            labelNumofUpMessage.Size = new System.Drawing.Size(100, 17);
            labelNumofUpMessage.Text = "0";
            labelNumofUpMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel3
            // 
            toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            toolStripStatusLabel3.Size = new System.Drawing.Size(107, 17);
            toolStripStatusLabel3.Text = "本地上传队列长度:";
            // 
            // labelUpQueueLength
            // 
            labelUpQueueLength.AutoSize = false;
            labelUpQueueLength.Name = "labelUpQueueLength";
            labelUpQueueLength.Size = new System.Drawing.Size(100, 17);
            labelUpQueueLength.Text = "0";
            labelUpQueueLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel4
            // 
            toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            toolStripStatusLabel4.Size = new System.Drawing.Size(107, 17);
            toolStripStatusLabel4.Text = "本地脉冲队列长度:";
            // 
            // labelPulseQueueLength
            // 
            labelPulseQueueLength.AutoSize = false;
            labelPulseQueueLength.Name = "labelPulseQueueLength";
            labelPulseQueueLength.Size = new System.Drawing.Size(90, 17);
            labelPulseQueueLength.Text = "0";
            labelPulseQueueLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel5
            // 
            toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            toolStripStatusLabel5.Size = new System.Drawing.Size(83, 17);
            toolStripStatusLabel5.Text = "丢弃反馈数据:";
            // 
            // labelLosingMessage
            // 
            labelLosingMessage.AutoSize = false;
            labelLosingMessage.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            labelLosingMessage.Name = "labelLosingMessage";
            labelLosingMessage.Size = new System.Drawing.Size(90, 17);
            labelLosingMessage.Text = "0";
            labelLosingMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabelError
            // 
            toolStripStatusLabelError.ForeColor = System.Drawing.Color.Red;
            toolStripStatusLabelError.Name = "toolStripStatusLabelError";
            toolStripStatusLabelError.Size = new System.Drawing.Size(12, 17);
            toolStripStatusLabelError.Text = " ";
            // 
            // Parameters
            // 
            Parameters.Location = new System.Drawing.Point(229, 273);
            Parameters.Name = "Parameters";
            Parameters.Size = new System.Drawing.Size(107, 20);
            Parameters.TabIndex = 6;
            Parameters.Text = "设置参数";
            Parameters.UseVisualStyleBackColor = true;
            Parameters.Click += new System.EventHandler(Parameters_Click);
            // 
            // button1
            // 
            button1.Location = new System.Drawing.Point(353, 273);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(107, 20);
            button1.TabIndex = 7;
            button1.Text = "显示sn列表";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new System.EventHandler(ShowListSN);
            // 
            // CYCLE
            // 
            CYCLE.Location = new System.Drawing.Point(620, 273);
            CYCLE.Name = "CYCLE";
            CYCLE.Size = new System.Drawing.Size(90, 20);
            CYCLE.TabIndex = 9;
            CYCLE.Text = "CYCLE: 0x1234";
            CYCLE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            CYCLE.UseMnemonic = false;
            // 
            // communication
            // 
            communication.AutoSize = true;
            communication.Location = new System.Drawing.Point(549, 277);
            communication.Name = "communication";
            communication.Size = new System.Drawing.Size(65, 12);
            communication.TabIndex = 10;
            communication.Text = "通讯周期：";
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tabPage3);
            tabControl1.Controls.Add(tabPage4);
            tabControl1.Controls.Add(tabPage5);
            tabControl1.Controls.Add(tabPage6);
            tabControl1.Controls.Add(tabPage7);
            tabControl1.Controls.Add(tabPage8);
            tabControl1.Location = new System.Drawing.Point(10, 87);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(755, 185);
            tabControl1.TabIndex = 35;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(groupBox9);
            tabPage1.Controls.Add(groupBox8);
            tabPage1.Controls.Add(groupBox7);
            tabPage1.Controls.Add(groupBox5);
            tabPage1.Location = new System.Drawing.Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new System.Windows.Forms.Padding(3);
            tabPage1.Size = new System.Drawing.Size(747, 159);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "轴1-轴4";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            groupBox9.Controls.Add(ADDRESS4);
            groupBox9.Controls.Add(AlarmReset3);
            groupBox9.Controls.Add(ID4);
            groupBox9.Controls.Add(ServoOn3);
            groupBox9.Controls.Add(AxisEnable3);
            groupBox9.Controls.Add(AxisAlarm3);
            groupBox9.Controls.Add(AxisText3);
            groupBox9.Location = new System.Drawing.Point(555, 6);
            groupBox9.Name = "groupBox9";
            groupBox9.Size = new System.Drawing.Size(177, 147);
            groupBox9.TabIndex = 39;
            groupBox9.TabStop = false;
            groupBox9.Text = "轴4";
            // 
            // ADDRESS4
            // 
            ADDRESS4.Location = new System.Drawing.Point(73, 121);
            ADDRESS4.Name = "ADDRESS4";
            ADDRESS4.Size = new System.Drawing.Size(90, 20);
            ADDRESS4.TabIndex = 16;
            ADDRESS4.Text = "ID4: 0x00";
            ADDRESS4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS4.UseMnemonic = false;
            // 
            // AlarmReset3
            // 
            AlarmReset3.AutoCheck = false;
            AlarmReset3.AutoSize = true;
            AlarmReset3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset3.Location = new System.Drawing.Point(14, 99);
            AlarmReset3.Name = "AlarmReset3";
            AlarmReset3.Size = new System.Drawing.Size(70, 16);
            AlarmReset3.TabIndex = 1;
            AlarmReset3.Text = "报警清除";
            AlarmReset3.UseVisualStyleBackColor = true;
            // 
            // ID4
            // 
            ID4.AutoSize = true;
            ID4.Location = new System.Drawing.Point(11, 125);
            ID4.Name = "ID4";
            ID4.Size = new System.Drawing.Size(71, 12);
            ID4.TabIndex = 15;
            ID4.Text = "轴4站地址：";
            // 
            // ServoOn3
            // 
            ServoOn3.AutoCheck = false;
            ServoOn3.AutoSize = true;
            ServoOn3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn3.Location = new System.Drawing.Point(14, 85);
            ServoOn3.Name = "ServoOn3";
            ServoOn3.Size = new System.Drawing.Size(58, 16);
            ServoOn3.TabIndex = 1;
            ServoOn3.Text = "伺服ON";
            ServoOn3.UseVisualStyleBackColor = true;
            // 
            // AxisEnable3
            // 
            AxisEnable3.AutoCheck = false;
            AxisEnable3.AutoSize = true;
            AxisEnable3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable3.Location = new System.Drawing.Point(14, 71);
            AxisEnable3.Name = "AxisEnable3";
            AxisEnable3.Size = new System.Drawing.Size(58, 16);
            AxisEnable3.TabIndex = 1;
            AxisEnable3.Text = "轴使能";
            AxisEnable3.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm3
            // 
            AxisAlarm3.AutoSize = true;
            AxisAlarm3.Location = new System.Drawing.Point(13, 54);
            AxisAlarm3.Name = "AxisAlarm3";
            AxisAlarm3.Size = new System.Drawing.Size(72, 16);
            AxisAlarm3.TabIndex = 1;
            AxisAlarm3.Tag = "3";
            AxisAlarm3.Text = "伺服报警";
            AxisAlarm3.UseVisualStyleBackColor = true;
            AxisAlarm3.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // AxisText3
            // 
            AxisText3.Location = new System.Drawing.Point(7, 21);
            AxisText3.Name = "AxisText3";
            AxisText3.Size = new System.Drawing.Size(115, 30);
            AxisText3.TabIndex = 0;
            AxisText3.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText3.UseMnemonic = false;
            // 
            // groupBox8
            // 
            groupBox8.Controls.Add(ADDRESS3);
            groupBox8.Controls.Add(AlarmReset2);
            groupBox8.Controls.Add(ID3);
            groupBox8.Controls.Add(ServoOn2);
            groupBox8.Controls.Add(AxisEnable2);
            groupBox8.Controls.Add(AxisAlarm2);
            groupBox8.Controls.Add(AxisText2);
            groupBox8.Location = new System.Drawing.Point(372, 6);
            groupBox8.Name = "groupBox8";
            groupBox8.Size = new System.Drawing.Size(177, 147);
            groupBox8.TabIndex = 38;
            groupBox8.TabStop = false;
            groupBox8.Text = "轴3";
            // 
            // ADDRESS3
            // 
            ADDRESS3.Location = new System.Drawing.Point(73, 121);
            ADDRESS3.Name = "ADDRESS3";
            ADDRESS3.Size = new System.Drawing.Size(90, 20);
            ADDRESS3.TabIndex = 16;
            ADDRESS3.Text = "ID3: 0x00";
            ADDRESS3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS3.UseMnemonic = false;
            // 
            // AlarmReset2
            // 
            AlarmReset2.AutoCheck = false;
            AlarmReset2.AutoSize = true;
            AlarmReset2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset2.Location = new System.Drawing.Point(14, 99);
            AlarmReset2.Name = "AlarmReset2";
            AlarmReset2.Size = new System.Drawing.Size(70, 16);
            AlarmReset2.TabIndex = 1;
            AlarmReset2.Text = "报警清除";
            AlarmReset2.UseVisualStyleBackColor = true;
            // 
            // ID3
            // 
            ID3.AutoSize = true;
            ID3.Location = new System.Drawing.Point(11, 125);
            ID3.Name = "ID3";
            ID3.Size = new System.Drawing.Size(71, 12);
            ID3.TabIndex = 15;
            ID3.Text = "轴3站地址：";
            // 
            // ServoOn2
            // 
            ServoOn2.AutoCheck = false;
            ServoOn2.AutoSize = true;
            ServoOn2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn2.Location = new System.Drawing.Point(14, 85);
            ServoOn2.Name = "ServoOn2";
            ServoOn2.Size = new System.Drawing.Size(58, 16);
            ServoOn2.TabIndex = 1;
            ServoOn2.Text = "伺服ON";
            ServoOn2.UseVisualStyleBackColor = true;
            // 
            // AxisEnable2
            // 
            AxisEnable2.AutoCheck = false;
            AxisEnable2.AutoSize = true;
            AxisEnable2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable2.Location = new System.Drawing.Point(14, 71);
            AxisEnable2.Name = "AxisEnable2";
            AxisEnable2.Size = new System.Drawing.Size(58, 16);
            AxisEnable2.TabIndex = 1;
            AxisEnable2.Text = "轴使能";
            AxisEnable2.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm2
            // 
            AxisAlarm2.AutoSize = true;
            AxisAlarm2.Location = new System.Drawing.Point(13, 54);
            AxisAlarm2.Name = "AxisAlarm2";
            AxisAlarm2.Size = new System.Drawing.Size(72, 16);
            AxisAlarm2.TabIndex = 1;
            AxisAlarm2.Tag = "2";
            AxisAlarm2.Text = "伺服报警";
            AxisAlarm2.UseVisualStyleBackColor = true;
            AxisAlarm2.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // AxisText2
            // 
            AxisText2.Location = new System.Drawing.Point(7, 21);
            AxisText2.Name = "AxisText2";
            AxisText2.Size = new System.Drawing.Size(115, 30);
            AxisText2.TabIndex = 0;
            AxisText2.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText2.UseMnemonic = false;
            // 
            // groupBox7
            // 
            groupBox7.Controls.Add(AlarmReset1);
            groupBox7.Controls.Add(ServoOn1);
            groupBox7.Controls.Add(ADDRESS2);
            groupBox7.Controls.Add(AxisEnable1);
            groupBox7.Controls.Add(ID2);
            groupBox7.Controls.Add(AxisAlarm1);
            groupBox7.Controls.Add(AxisText1);
            groupBox7.Location = new System.Drawing.Point(189, 6);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new System.Drawing.Size(177, 147);
            groupBox7.TabIndex = 37;
            groupBox7.TabStop = false;
            groupBox7.Text = "轴2";
            // 
            // AlarmReset1
            // 
            AlarmReset1.AutoCheck = false;
            AlarmReset1.AutoSize = true;
            AlarmReset1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset1.Location = new System.Drawing.Point(14, 99);
            AlarmReset1.Name = "AlarmReset1";
            AlarmReset1.Size = new System.Drawing.Size(70, 16);
            AlarmReset1.TabIndex = 1;
            AlarmReset1.Text = "报警清除";
            AlarmReset1.UseVisualStyleBackColor = true;
            // 
            // ServoOn1
            // 
            ServoOn1.AutoCheck = false;
            ServoOn1.AutoSize = true;
            ServoOn1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn1.Location = new System.Drawing.Point(14, 85);
            ServoOn1.Name = "ServoOn1";
            ServoOn1.Size = new System.Drawing.Size(58, 16);
            ServoOn1.TabIndex = 1;
            ServoOn1.Text = "伺服ON";
            ServoOn1.UseVisualStyleBackColor = true;
            // 
            // ADDRESS2
            // 
            ADDRESS2.Location = new System.Drawing.Point(72, 120);
            ADDRESS2.Name = "ADDRESS2";
            ADDRESS2.Size = new System.Drawing.Size(90, 20);
            ADDRESS2.TabIndex = 14;
            ADDRESS2.Text = "ID2: 0x00";
            ADDRESS2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS2.UseMnemonic = false;
            // 
            // AxisEnable1
            // 
            AxisEnable1.AutoCheck = false;
            AxisEnable1.AutoSize = true;
            AxisEnable1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable1.Location = new System.Drawing.Point(14, 71);
            AxisEnable1.Name = "AxisEnable1";
            AxisEnable1.Size = new System.Drawing.Size(58, 16);
            AxisEnable1.TabIndex = 1;
            AxisEnable1.Text = "轴使能";
            AxisEnable1.UseVisualStyleBackColor = true;
            // 
            // ID2
            // 
            ID2.AutoSize = true;
            ID2.Location = new System.Drawing.Point(11, 124);
            ID2.Name = "ID2";
            ID2.Size = new System.Drawing.Size(71, 12);
            ID2.TabIndex = 13;
            ID2.Text = "轴2站地址：";
            // 
            // AxisAlarm1
            // 
            AxisAlarm1.AutoSize = true;
            AxisAlarm1.Location = new System.Drawing.Point(13, 54);
            AxisAlarm1.Name = "AxisAlarm1";
            AxisAlarm1.Size = new System.Drawing.Size(72, 16);
            AxisAlarm1.TabIndex = 1;
            AxisAlarm1.Tag = "1";
            AxisAlarm1.Text = "伺服报警";
            AxisAlarm1.UseVisualStyleBackColor = true;
            AxisAlarm1.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // AxisText1
            // 
            AxisText1.Location = new System.Drawing.Point(7, 21);
            AxisText1.Name = "AxisText1";
            AxisText1.Size = new System.Drawing.Size(115, 30);
            AxisText1.TabIndex = 0;
            AxisText1.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText1.UseMnemonic = false;
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(AlarmReset0);
            groupBox5.Controls.Add(ServoOn0);
            groupBox5.Controls.Add(AxisEnable0);
            groupBox5.Controls.Add(AxisAlarm0);
            groupBox5.Controls.Add(ADDRESS1);
            groupBox5.Controls.Add(AxisText0);
            groupBox5.Controls.Add(ID1);
            groupBox5.Location = new System.Drawing.Point(6, 6);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(177, 147);
            groupBox5.TabIndex = 36;
            groupBox5.TabStop = false;
            groupBox5.Text = "轴1";
            // 
            // AlarmReset0
            // 
            AlarmReset0.AutoCheck = false;
            AlarmReset0.AutoSize = true;
            AlarmReset0.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset0.Location = new System.Drawing.Point(14, 99);
            AlarmReset0.Name = "AlarmReset0";
            AlarmReset0.Size = new System.Drawing.Size(70, 16);
            AlarmReset0.TabIndex = 1;
            AlarmReset0.Text = "报警清除";
            AlarmReset0.UseVisualStyleBackColor = true;
            // 
            // ServoOn0
            // 
            ServoOn0.AutoCheck = false;
            ServoOn0.AutoSize = true;
            ServoOn0.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn0.Location = new System.Drawing.Point(14, 85);
            ServoOn0.Name = "ServoOn0";
            ServoOn0.Size = new System.Drawing.Size(58, 16);
            ServoOn0.TabIndex = 1;
            ServoOn0.Text = "伺服ON";
            ServoOn0.UseVisualStyleBackColor = true;
            // 
            // AxisEnable0
            // 
            AxisEnable0.AutoCheck = false;
            AxisEnable0.AutoSize = true;
            AxisEnable0.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable0.Location = new System.Drawing.Point(14, 71);
            AxisEnable0.Name = "AxisEnable0";
            AxisEnable0.Size = new System.Drawing.Size(58, 16);
            AxisEnable0.TabIndex = 1;
            AxisEnable0.Text = "轴使能";
            AxisEnable0.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm0
            // 
            AxisAlarm0.AutoSize = true;
            AxisAlarm0.Location = new System.Drawing.Point(13, 54);
            AxisAlarm0.Name = "AxisAlarm0";
            AxisAlarm0.Size = new System.Drawing.Size(72, 16);
            AxisAlarm0.TabIndex = 1;
            AxisAlarm0.Tag = "0";
            AxisAlarm0.Text = "伺服报警";
            AxisAlarm0.UseVisualStyleBackColor = true;
            AxisAlarm0.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS1
            // 
            ADDRESS1.Location = new System.Drawing.Point(74, 121);
            ADDRESS1.Name = "ADDRESS1";
            ADDRESS1.Size = new System.Drawing.Size(89, 20);
            ADDRESS1.TabIndex = 12;
            ADDRESS1.Text = "ID1: 0x00";
            ADDRESS1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS1.UseMnemonic = false;
            // 
            // AxisText0
            // 
            AxisText0.Location = new System.Drawing.Point(7, 21);
            AxisText0.Name = "AxisText0";
            AxisText0.Size = new System.Drawing.Size(115, 30);
            AxisText0.TabIndex = 0;
            AxisText0.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText0.UseMnemonic = false;
            // 
            // ID1
            // 
            ID1.AutoSize = true;
            ID1.Location = new System.Drawing.Point(12, 125);
            ID1.Name = "ID1";
            ID1.Size = new System.Drawing.Size(71, 12);
            ID1.TabIndex = 11;
            ID1.Text = "轴1站地址：";
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(groupBox13);
            tabPage2.Controls.Add(groupBox12);
            tabPage2.Controls.Add(groupBox11);
            tabPage2.Controls.Add(groupBox10);
            tabPage2.Location = new System.Drawing.Point(4, 22);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new System.Windows.Forms.Padding(3);
            tabPage2.Size = new System.Drawing.Size(747, 159);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "轴5-轴8";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox13
            // 
            groupBox13.Controls.Add(AlarmReset7);
            groupBox13.Controls.Add(ServoOn7);
            groupBox13.Controls.Add(AxisEnable7);
            groupBox13.Controls.Add(AxisAlarm7);
            groupBox13.Controls.Add(ADDRESS8);
            groupBox13.Controls.Add(AxisText7);
            groupBox13.Controls.Add(ID8);
            groupBox13.Location = new System.Drawing.Point(555, 6);
            groupBox13.Name = "groupBox13";
            groupBox13.Size = new System.Drawing.Size(177, 147);
            groupBox13.TabIndex = 30;
            groupBox13.TabStop = false;
            groupBox13.Text = "轴8";
            // 
            // AlarmReset7
            // 
            AlarmReset7.AutoCheck = false;
            AlarmReset7.AutoSize = true;
            AlarmReset7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset7.Location = new System.Drawing.Point(14, 99);
            AlarmReset7.Name = "AlarmReset7";
            AlarmReset7.Size = new System.Drawing.Size(70, 16);
            AlarmReset7.TabIndex = 1;
            AlarmReset7.Text = "报警清除";
            AlarmReset7.UseVisualStyleBackColor = true;
            // 
            // ServoOn7
            // 
            ServoOn7.AutoCheck = false;
            ServoOn7.AutoSize = true;
            ServoOn7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn7.Location = new System.Drawing.Point(14, 85);
            ServoOn7.Name = "ServoOn7";
            ServoOn7.Size = new System.Drawing.Size(58, 16);
            ServoOn7.TabIndex = 1;
            ServoOn7.Text = "伺服ON";
            ServoOn7.UseVisualStyleBackColor = true;
            // 
            // AxisEnable7
            // 
            AxisEnable7.AutoCheck = false;
            AxisEnable7.AutoSize = true;
            AxisEnable7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable7.Location = new System.Drawing.Point(14, 71);
            AxisEnable7.Name = "AxisEnable7";
            AxisEnable7.Size = new System.Drawing.Size(58, 16);
            AxisEnable7.TabIndex = 1;
            AxisEnable7.Text = "轴使能";
            AxisEnable7.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm7
            // 
            AxisAlarm7.AutoSize = true;
            AxisAlarm7.Location = new System.Drawing.Point(13, 54);
            AxisAlarm7.Name = "AxisAlarm7";
            AxisAlarm7.Size = new System.Drawing.Size(72, 16);
            AxisAlarm7.TabIndex = 1;
            AxisAlarm7.Tag = "7";
            AxisAlarm7.Text = "伺服报警";
            AxisAlarm7.UseVisualStyleBackColor = true;
            AxisAlarm7.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS8
            // 
            ADDRESS8.Location = new System.Drawing.Point(74, 121);
            ADDRESS8.Name = "ADDRESS8";
            ADDRESS8.Size = new System.Drawing.Size(89, 20);
            ADDRESS8.TabIndex = 12;
            ADDRESS8.Text = "ID8: 0x00";
            ADDRESS8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS8.UseMnemonic = false;
            // 
            // AxisText7
            // 
            AxisText7.Location = new System.Drawing.Point(7, 21);
            AxisText7.Name = "AxisText7";
            AxisText7.Size = new System.Drawing.Size(115, 30);
            AxisText7.TabIndex = 0;
            AxisText7.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText7.UseMnemonic = false;
            // 
            // ID8
            // 
            ID8.AutoSize = true;
            ID8.Location = new System.Drawing.Point(12, 125);
            ID8.Name = "ID8";
            ID8.Size = new System.Drawing.Size(71, 12);
            ID8.TabIndex = 11;
            ID8.Text = "轴8站地址：";
            // 
            // groupBox12
            // 
            groupBox12.Controls.Add(AlarmReset6);
            groupBox12.Controls.Add(ServoOn6);
            groupBox12.Controls.Add(AxisEnable6);
            groupBox12.Controls.Add(AxisAlarm6);
            groupBox12.Controls.Add(ADDRESS7);
            groupBox12.Controls.Add(AxisText6);
            groupBox12.Controls.Add(ID7);
            groupBox12.Location = new System.Drawing.Point(372, 6);
            groupBox12.Name = "groupBox12";
            groupBox12.Size = new System.Drawing.Size(177, 147);
            groupBox12.TabIndex = 29;
            groupBox12.TabStop = false;
            groupBox12.Text = "轴7";
            // 
            // AlarmReset6
            // 
            AlarmReset6.AutoCheck = false;
            AlarmReset6.AutoSize = true;
            AlarmReset6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset6.Location = new System.Drawing.Point(14, 99);
            AlarmReset6.Name = "AlarmReset6";
            AlarmReset6.Size = new System.Drawing.Size(70, 16);
            AlarmReset6.TabIndex = 1;
            AlarmReset6.Text = "报警清除";
            AlarmReset6.UseVisualStyleBackColor = true;
            // 
            // ServoOn6
            // 
            ServoOn6.AutoCheck = false;
            ServoOn6.AutoSize = true;
            ServoOn6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn6.Location = new System.Drawing.Point(14, 85);
            ServoOn6.Name = "ServoOn6";
            ServoOn6.Size = new System.Drawing.Size(58, 16);
            ServoOn6.TabIndex = 1;
            ServoOn6.Text = "伺服ON";
            ServoOn6.UseVisualStyleBackColor = true;
            // 
            // AxisEnable6
            // 
            AxisEnable6.AutoCheck = false;
            AxisEnable6.AutoSize = true;
            AxisEnable6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable6.Location = new System.Drawing.Point(14, 71);
            AxisEnable6.Name = "AxisEnable6";
            AxisEnable6.Size = new System.Drawing.Size(58, 16);
            AxisEnable6.TabIndex = 1;
            AxisEnable6.Text = "轴使能";
            AxisEnable6.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm6
            // 
            AxisAlarm6.AutoSize = true;
            AxisAlarm6.Location = new System.Drawing.Point(13, 54);
            AxisAlarm6.Name = "AxisAlarm6";
            AxisAlarm6.Size = new System.Drawing.Size(72, 16);
            AxisAlarm6.TabIndex = 1;
            AxisAlarm6.Tag = "6";
            AxisAlarm6.Text = "伺服报警";
            AxisAlarm6.UseVisualStyleBackColor = true;
            AxisAlarm6.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS7
            // 
            ADDRESS7.Location = new System.Drawing.Point(74, 121);
            ADDRESS7.Name = "ADDRESS7";
            ADDRESS7.Size = new System.Drawing.Size(89, 20);
            ADDRESS7.TabIndex = 12;
            ADDRESS7.Text = "ID7: 0x00";
            ADDRESS7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS7.UseMnemonic = false;
            // 
            // AxisText6
            // 
            AxisText6.Location = new System.Drawing.Point(7, 21);
            AxisText6.Name = "AxisText6";
            AxisText6.Size = new System.Drawing.Size(115, 30);
            AxisText6.TabIndex = 0;
            AxisText6.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText6.UseMnemonic = false;
            // 
            // ID7
            // 
            ID7.AutoSize = true;
            ID7.Location = new System.Drawing.Point(12, 125);
            ID7.Name = "ID7";
            ID7.Size = new System.Drawing.Size(71, 12);
            ID7.TabIndex = 11;
            ID7.Text = "轴7站地址：";
            // 
            // groupBox11
            // 
            groupBox11.Controls.Add(AlarmReset5);
            groupBox11.Controls.Add(ServoOn5);
            groupBox11.Controls.Add(AxisEnable5);
            groupBox11.Controls.Add(AxisAlarm5);
            groupBox11.Controls.Add(ADDRESS6);
            groupBox11.Controls.Add(AxisText5);
            groupBox11.Controls.Add(ID6);
            groupBox11.Location = new System.Drawing.Point(189, 6);
            groupBox11.Name = "groupBox11";
            groupBox11.Size = new System.Drawing.Size(177, 147);
            groupBox11.TabIndex = 28;
            groupBox11.TabStop = false;
            groupBox11.Text = "轴6";
            // 
            // AlarmReset5
            // 
            AlarmReset5.AutoCheck = false;
            AlarmReset5.AutoSize = true;
            AlarmReset5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset5.Location = new System.Drawing.Point(14, 99);
            AlarmReset5.Name = "AlarmReset5";
            AlarmReset5.Size = new System.Drawing.Size(70, 16);
            AlarmReset5.TabIndex = 1;
            AlarmReset5.Text = "报警清除";
            AlarmReset5.UseVisualStyleBackColor = true;
            // 
            // ServoOn5
            // 
            ServoOn5.AutoCheck = false;
            ServoOn5.AutoSize = true;
            ServoOn5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn5.Location = new System.Drawing.Point(14, 85);
            ServoOn5.Name = "ServoOn5";
            ServoOn5.Size = new System.Drawing.Size(58, 16);
            ServoOn5.TabIndex = 1;
            ServoOn5.Text = "伺服ON";
            ServoOn5.UseVisualStyleBackColor = true;
            // 
            // AxisEnable5
            // 
            AxisEnable5.AutoCheck = false;
            AxisEnable5.AutoSize = true;
            AxisEnable5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable5.Location = new System.Drawing.Point(14, 71);
            AxisEnable5.Name = "AxisEnable5";
            AxisEnable5.Size = new System.Drawing.Size(58, 16);
            AxisEnable5.TabIndex = 1;
            AxisEnable5.Text = "轴使能";
            AxisEnable5.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm5
            // 
            AxisAlarm5.AutoSize = true;
            AxisAlarm5.Location = new System.Drawing.Point(13, 54);
            AxisAlarm5.Name = "AxisAlarm5";
            AxisAlarm5.Size = new System.Drawing.Size(72, 16);
            AxisAlarm5.TabIndex = 1;
            AxisAlarm5.Tag = "5";
            AxisAlarm5.Text = "伺服报警";
            AxisAlarm5.UseVisualStyleBackColor = true;
            AxisAlarm5.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS6
            // 
            ADDRESS6.Location = new System.Drawing.Point(74, 121);
            ADDRESS6.Name = "ADDRESS6";
            ADDRESS6.Size = new System.Drawing.Size(89, 20);
            ADDRESS6.TabIndex = 12;
            ADDRESS6.Text = "ID6: 0x00";
            ADDRESS6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS6.UseMnemonic = false;
            // 
            // AxisText5
            // 
            AxisText5.Location = new System.Drawing.Point(7, 21);
            AxisText5.Name = "AxisText5";
            AxisText5.Size = new System.Drawing.Size(115, 30);
            AxisText5.TabIndex = 0;
            AxisText5.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText5.UseMnemonic = false;
            // 
            // ID6
            // 
            ID6.AutoSize = true;
            ID6.Location = new System.Drawing.Point(12, 125);
            ID6.Name = "ID6";
            ID6.Size = new System.Drawing.Size(71, 12);
            ID6.TabIndex = 11;
            ID6.Text = "轴6站地址：";
            // 
            // groupBox10
            // 
            groupBox10.Controls.Add(AlarmReset4);
            groupBox10.Controls.Add(ServoOn4);
            groupBox10.Controls.Add(AxisEnable4);
            groupBox10.Controls.Add(AxisAlarm4);
            groupBox10.Controls.Add(ADDRESS5);
            groupBox10.Controls.Add(AxisText4);
            groupBox10.Controls.Add(ID5);
            groupBox10.Location = new System.Drawing.Point(6, 6);
            groupBox10.Name = "groupBox10";
            groupBox10.Size = new System.Drawing.Size(177, 147);
            groupBox10.TabIndex = 27;
            groupBox10.TabStop = false;
            groupBox10.Text = "轴5";
            // 
            // AlarmReset4
            // 
            AlarmReset4.AutoCheck = false;
            AlarmReset4.AutoSize = true;
            AlarmReset4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset4.Location = new System.Drawing.Point(14, 99);
            AlarmReset4.Name = "AlarmReset4";
            AlarmReset4.Size = new System.Drawing.Size(70, 16);
            AlarmReset4.TabIndex = 1;
            AlarmReset4.Text = "报警清除";
            AlarmReset4.UseVisualStyleBackColor = true;
            // 
            // ServoOn4
            // 
            ServoOn4.AutoCheck = false;
            ServoOn4.AutoSize = true;
            ServoOn4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn4.Location = new System.Drawing.Point(14, 85);
            ServoOn4.Name = "ServoOn4";
            ServoOn4.Size = new System.Drawing.Size(58, 16);
            ServoOn4.TabIndex = 1;
            ServoOn4.Text = "伺服ON";
            ServoOn4.UseVisualStyleBackColor = true;
            // 
            // AxisEnable4
            // 
            AxisEnable4.AutoCheck = false;
            AxisEnable4.AutoSize = true;
            AxisEnable4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable4.Location = new System.Drawing.Point(14, 71);
            AxisEnable4.Name = "AxisEnable4";
            AxisEnable4.Size = new System.Drawing.Size(58, 16);
            AxisEnable4.TabIndex = 1;
            AxisEnable4.Text = "轴使能";
            AxisEnable4.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm4
            // 
            AxisAlarm4.AutoSize = true;
            AxisAlarm4.Location = new System.Drawing.Point(13, 54);
            AxisAlarm4.Name = "AxisAlarm4";
            AxisAlarm4.Size = new System.Drawing.Size(72, 16);
            AxisAlarm4.TabIndex = 1;
            AxisAlarm4.Tag = "4";
            AxisAlarm4.Text = "伺服报警";
            AxisAlarm4.UseVisualStyleBackColor = true;
            AxisAlarm4.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS5
            // 
            ADDRESS5.Location = new System.Drawing.Point(74, 121);
            ADDRESS5.Name = "ADDRESS5";
            ADDRESS5.Size = new System.Drawing.Size(89, 20);
            ADDRESS5.TabIndex = 12;
            ADDRESS5.Text = "ID5: 0x00";
            ADDRESS5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS5.UseMnemonic = false;
            // 
            // AxisText4
            // 
            AxisText4.Location = new System.Drawing.Point(7, 21);
            AxisText4.Name = "AxisText4";
            AxisText4.Size = new System.Drawing.Size(115, 30);
            AxisText4.TabIndex = 0;
            AxisText4.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText4.UseMnemonic = false;
            // 
            // ID5
            // 
            ID5.AutoSize = true;
            ID5.Location = new System.Drawing.Point(12, 125);
            ID5.Name = "ID5";
            ID5.Size = new System.Drawing.Size(71, 12);
            ID5.TabIndex = 11;
            ID5.Text = "轴5站地址：";
            // 
            // tabPage3
            // 
            tabPage3.Controls.Add(groupBox21);
            tabPage3.Controls.Add(groupBox20);
            tabPage3.Controls.Add(groupBox19);
            tabPage3.Controls.Add(groupBox18);
            tabPage3.Location = new System.Drawing.Point(4, 22);
            tabPage3.Name = "tabPage3";
            tabPage3.Padding = new System.Windows.Forms.Padding(3);
            tabPage3.Size = new System.Drawing.Size(747, 159);
            tabPage3.TabIndex = 2;
            tabPage3.Text = "轴9-轴12";
            tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox21
            // 
            groupBox21.Controls.Add(AlarmReset11);
            groupBox21.Controls.Add(ServoOn11);
            groupBox21.Controls.Add(AxisEnable11);
            groupBox21.Controls.Add(AxisAlarm11);
            groupBox21.Controls.Add(ADDRESS12);
            groupBox21.Controls.Add(AxisText11);
            groupBox21.Controls.Add(ID12);
            groupBox21.Location = new System.Drawing.Point(556, 6);
            groupBox21.Name = "groupBox21";
            groupBox21.Size = new System.Drawing.Size(177, 147);
            groupBox21.TabIndex = 38;
            groupBox21.TabStop = false;
            groupBox21.Text = "轴12";
            // 
            // AlarmReset11
            // 
            AlarmReset11.AutoCheck = false;
            AlarmReset11.AutoSize = true;
            AlarmReset11.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset11.Location = new System.Drawing.Point(14, 99);
            AlarmReset11.Name = "AlarmReset11";
            AlarmReset11.Size = new System.Drawing.Size(70, 16);
            AlarmReset11.TabIndex = 1;
            AlarmReset11.Text = "报警清除";
            AlarmReset11.UseVisualStyleBackColor = true;
            // 
            // ServoOn11
            // 
            ServoOn11.AutoCheck = false;
            ServoOn11.AutoSize = true;
            ServoOn11.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn11.Location = new System.Drawing.Point(14, 85);
            ServoOn11.Name = "ServoOn11";
            ServoOn11.Size = new System.Drawing.Size(58, 16);
            ServoOn11.TabIndex = 1;
            ServoOn11.Text = "伺服ON";
            ServoOn11.UseVisualStyleBackColor = true;
            // 
            // AxisEnable11
            // 
            AxisEnable11.AutoCheck = false;
            AxisEnable11.AutoSize = true;
            AxisEnable11.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable11.Location = new System.Drawing.Point(14, 71);
            AxisEnable11.Name = "AxisEnable11";
            AxisEnable11.Size = new System.Drawing.Size(58, 16);
            AxisEnable11.TabIndex = 1;
            AxisEnable11.Text = "轴使能";
            AxisEnable11.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm11
            // 
            AxisAlarm11.AutoSize = true;
            AxisAlarm11.Location = new System.Drawing.Point(13, 54);
            AxisAlarm11.Name = "AxisAlarm11";
            AxisAlarm11.Size = new System.Drawing.Size(72, 16);
            AxisAlarm11.TabIndex = 1;
            AxisAlarm11.Tag = "11";
            AxisAlarm11.Text = "伺服报警";
            AxisAlarm11.UseVisualStyleBackColor = true;
            AxisAlarm11.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS12
            // 
            ADDRESS12.Location = new System.Drawing.Point(82, 121);
            ADDRESS12.Name = "ADDRESS12";
            ADDRESS12.Size = new System.Drawing.Size(89, 20);
            ADDRESS12.TabIndex = 12;
            ADDRESS12.Text = "ID12: 0x00";
            ADDRESS12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS12.UseMnemonic = false;
            // 
            // AxisText11
            // 
            AxisText11.Location = new System.Drawing.Point(7, 21);
            AxisText11.Name = "AxisText11";
            AxisText11.Size = new System.Drawing.Size(115, 30);
            AxisText11.TabIndex = 0;
            AxisText11.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText11.UseMnemonic = false;
            // 
            // ID12
            // 
            ID12.AutoSize = true;
            ID12.Location = new System.Drawing.Point(12, 125);
            ID12.Name = "ID12";
            ID12.Size = new System.Drawing.Size(77, 12);
            ID12.TabIndex = 11;
            ID12.Text = "轴12站地址：";
            // 
            // groupBox20
            // 
            groupBox20.Controls.Add(AlarmReset10);
            groupBox20.Controls.Add(ServoOn10);
            groupBox20.Controls.Add(AxisEnable10);
            groupBox20.Controls.Add(AxisAlarm10);
            groupBox20.Controls.Add(ADDRESS11);
            groupBox20.Controls.Add(AxisText10);
            groupBox20.Controls.Add(ID11);
            groupBox20.Location = new System.Drawing.Point(372, 6);
            groupBox20.Name = "groupBox20";
            groupBox20.Size = new System.Drawing.Size(177, 147);
            groupBox20.TabIndex = 37;
            groupBox20.TabStop = false;
            groupBox20.Text = "轴11";
            // 
            // AlarmReset10
            // 
            AlarmReset10.AutoCheck = false;
            AlarmReset10.AutoSize = true;
            AlarmReset10.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset10.Location = new System.Drawing.Point(14, 99);
            AlarmReset10.Name = "AlarmReset10";
            AlarmReset10.Size = new System.Drawing.Size(70, 16);
            AlarmReset10.TabIndex = 1;
            AlarmReset10.Text = "报警清除";
            AlarmReset10.UseVisualStyleBackColor = true;
            // 
            // ServoOn10
            // 
            ServoOn10.AutoCheck = false;
            ServoOn10.AutoSize = true;
            ServoOn10.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn10.Location = new System.Drawing.Point(14, 85);
            ServoOn10.Name = "ServoOn10";
            ServoOn10.Size = new System.Drawing.Size(58, 16);
            ServoOn10.TabIndex = 1;
            ServoOn10.Text = "伺服ON";
            ServoOn10.UseVisualStyleBackColor = true;
            // 
            // AxisEnable10
            // 
            AxisEnable10.AutoCheck = false;
            AxisEnable10.AutoSize = true;
            AxisEnable10.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable10.Location = new System.Drawing.Point(14, 71);
            AxisEnable10.Name = "AxisEnable10";
            AxisEnable10.Size = new System.Drawing.Size(58, 16);
            AxisEnable10.TabIndex = 1;
            AxisEnable10.Text = "轴使能";
            AxisEnable10.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm10
            // 
            AxisAlarm10.AutoSize = true;
            AxisAlarm10.Location = new System.Drawing.Point(13, 54);
            AxisAlarm10.Name = "AxisAlarm10";
            AxisAlarm10.Size = new System.Drawing.Size(72, 16);
            AxisAlarm10.TabIndex = 1;
            AxisAlarm10.Tag = "10";
            AxisAlarm10.Text = "伺服报警";
            AxisAlarm10.UseVisualStyleBackColor = true;
            AxisAlarm10.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS11
            // 
            ADDRESS11.Location = new System.Drawing.Point(82, 121);
            ADDRESS11.Name = "ADDRESS11";
            ADDRESS11.Size = new System.Drawing.Size(89, 20);
            ADDRESS11.TabIndex = 12;
            ADDRESS11.Text = "ID11: 0x00";
            ADDRESS11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS11.UseMnemonic = false;
            // 
            // AxisText10
            // 
            AxisText10.Location = new System.Drawing.Point(7, 21);
            AxisText10.Name = "AxisText10";
            AxisText10.Size = new System.Drawing.Size(115, 30);
            AxisText10.TabIndex = 0;
            AxisText10.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText10.UseMnemonic = false;
            // 
            // ID11
            // 
            ID11.AutoSize = true;
            ID11.Location = new System.Drawing.Point(12, 125);
            ID11.Name = "ID11";
            ID11.Size = new System.Drawing.Size(77, 12);
            ID11.TabIndex = 11;
            ID11.Text = "轴11站地址：";
            // 
            // groupBox19
            // 
            groupBox19.Controls.Add(AlarmReset9);
            groupBox19.Controls.Add(ServoOn9);
            groupBox19.Controls.Add(AxisEnable9);
            groupBox19.Controls.Add(AxisAlarm9);
            groupBox19.Controls.Add(ADDRESS10);
            groupBox19.Controls.Add(AxisText9);
            groupBox19.Controls.Add(ID10);
            groupBox19.Location = new System.Drawing.Point(189, 6);
            groupBox19.Name = "groupBox19";
            groupBox19.Size = new System.Drawing.Size(177, 147);
            groupBox19.TabIndex = 36;
            groupBox19.TabStop = false;
            groupBox19.Text = "轴10";
            // 
            // AlarmReset9
            // 
            AlarmReset9.AutoCheck = false;
            AlarmReset9.AutoSize = true;
            AlarmReset9.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset9.Location = new System.Drawing.Point(14, 99);
            AlarmReset9.Name = "AlarmReset9";
            AlarmReset9.Size = new System.Drawing.Size(70, 16);
            AlarmReset9.TabIndex = 1;
            AlarmReset9.Text = "报警清除";
            AlarmReset9.UseVisualStyleBackColor = true;
            // 
            // ServoOn9
            // 
            ServoOn9.AutoCheck = false;
            ServoOn9.AutoSize = true;
            ServoOn9.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn9.Location = new System.Drawing.Point(14, 85);
            ServoOn9.Name = "ServoOn9";
            ServoOn9.Size = new System.Drawing.Size(58, 16);
            ServoOn9.TabIndex = 1;
            ServoOn9.Text = "伺服ON";
            ServoOn9.UseVisualStyleBackColor = true;
            // 
            // AxisEnable9
            // 
            AxisEnable9.AutoCheck = false;
            AxisEnable9.AutoSize = true;
            AxisEnable9.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable9.Location = new System.Drawing.Point(14, 71);
            AxisEnable9.Name = "AxisEnable9";
            AxisEnable9.Size = new System.Drawing.Size(58, 16);
            AxisEnable9.TabIndex = 1;
            AxisEnable9.Text = "轴使能";
            AxisEnable9.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm9
            // 
            AxisAlarm9.AutoSize = true;
            AxisAlarm9.Location = new System.Drawing.Point(13, 54);
            AxisAlarm9.Name = "AxisAlarm9";
            AxisAlarm9.Size = new System.Drawing.Size(72, 16);
            AxisAlarm9.TabIndex = 1;
            AxisAlarm9.Tag = "9";
            AxisAlarm9.Text = "伺服报警";
            AxisAlarm9.UseVisualStyleBackColor = true;
            AxisAlarm9.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS10
            // 
            ADDRESS10.Location = new System.Drawing.Point(82, 121);
            ADDRESS10.Name = "ADDRESS10";
            ADDRESS10.Size = new System.Drawing.Size(89, 20);
            ADDRESS10.TabIndex = 12;
            ADDRESS10.Text = "ID10: 0x00";
            ADDRESS10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS10.UseMnemonic = false;
            // 
            // AxisText9
            // 
            AxisText9.Location = new System.Drawing.Point(7, 21);
            AxisText9.Name = "AxisText9";
            AxisText9.Size = new System.Drawing.Size(115, 30);
            AxisText9.TabIndex = 0;
            AxisText9.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText9.UseMnemonic = false;
            // 
            // ID10
            // 
            ID10.AutoSize = true;
            ID10.Location = new System.Drawing.Point(12, 125);
            ID10.Name = "ID10";
            ID10.Size = new System.Drawing.Size(77, 12);
            ID10.TabIndex = 11;
            ID10.Text = "轴10站地址：";
            // 
            // groupBox18
            // 
            groupBox18.Controls.Add(AlarmReset8);
            groupBox18.Controls.Add(ServoOn8);
            groupBox18.Controls.Add(AxisEnable8);
            groupBox18.Controls.Add(AxisAlarm8);
            groupBox18.Controls.Add(ADDRESS9);
            groupBox18.Controls.Add(AxisText8);
            groupBox18.Controls.Add(ID9);
            groupBox18.Location = new System.Drawing.Point(6, 6);
            groupBox18.Name = "groupBox18";
            groupBox18.Size = new System.Drawing.Size(177, 147);
            groupBox18.TabIndex = 27;
            groupBox18.TabStop = false;
            groupBox18.Text = "轴9";
            // 
            // AlarmReset8
            // 
            AlarmReset8.AutoCheck = false;
            AlarmReset8.AutoSize = true;
            AlarmReset8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset8.Location = new System.Drawing.Point(14, 99);
            AlarmReset8.Name = "AlarmReset8";
            AlarmReset8.Size = new System.Drawing.Size(70, 16);
            AlarmReset8.TabIndex = 1;
            AlarmReset8.Text = "报警清除";
            AlarmReset8.UseVisualStyleBackColor = true;
            // 
            // ServoOn8
            // 
            ServoOn8.AutoCheck = false;
            ServoOn8.AutoSize = true;
            ServoOn8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn8.Location = new System.Drawing.Point(14, 85);
            ServoOn8.Name = "ServoOn8";
            ServoOn8.Size = new System.Drawing.Size(58, 16);
            ServoOn8.TabIndex = 1;
            ServoOn8.Text = "伺服ON";
            ServoOn8.UseVisualStyleBackColor = true;
            // 
            // AxisEnable8
            // 
            AxisEnable8.AutoCheck = false;
            AxisEnable8.AutoSize = true;
            AxisEnable8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable8.Location = new System.Drawing.Point(14, 71);
            AxisEnable8.Name = "AxisEnable8";
            AxisEnable8.Size = new System.Drawing.Size(58, 16);
            AxisEnable8.TabIndex = 1;
            AxisEnable8.Text = "轴使能";
            AxisEnable8.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm8
            // 
            AxisAlarm8.AutoSize = true;
            AxisAlarm8.Location = new System.Drawing.Point(13, 54);
            AxisAlarm8.Name = "AxisAlarm8";
            AxisAlarm8.Size = new System.Drawing.Size(72, 16);
            AxisAlarm8.TabIndex = 1;
            AxisAlarm8.Tag = "8";
            AxisAlarm8.Text = "伺服报警";
            AxisAlarm8.UseVisualStyleBackColor = true;
            AxisAlarm8.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS9
            // 
            ADDRESS9.Location = new System.Drawing.Point(74, 121);
            ADDRESS9.Name = "ADDRESS9";
            ADDRESS9.Size = new System.Drawing.Size(89, 20);
            ADDRESS9.TabIndex = 12;
            ADDRESS9.Text = "ID9: 0x00";
            ADDRESS9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS9.UseMnemonic = false;
            // 
            // AxisText8
            // 
            AxisText8.Location = new System.Drawing.Point(7, 21);
            AxisText8.Name = "AxisText8";
            AxisText8.Size = new System.Drawing.Size(115, 30);
            AxisText8.TabIndex = 0;
            AxisText8.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText8.UseMnemonic = false;
            // 
            // ID9
            // 
            ID9.AutoSize = true;
            ID9.Location = new System.Drawing.Point(12, 125);
            ID9.Name = "ID9";
            ID9.Size = new System.Drawing.Size(71, 12);
            ID9.TabIndex = 11;
            ID9.Text = "轴9站地址：";
            // 
            // tabPage4
            // 
            tabPage4.Controls.Add(groupBox4);
            tabPage4.Controls.Add(groupBox3);
            tabPage4.Controls.Add(groupBox2);
            tabPage4.Controls.Add(groupBox1);
            tabPage4.Location = new System.Drawing.Point(4, 22);
            tabPage4.Name = "tabPage4";
            tabPage4.Padding = new System.Windows.Forms.Padding(3);
            tabPage4.Size = new System.Drawing.Size(747, 159);
            tabPage4.TabIndex = 3;
            tabPage4.Text = "轴13-轴16";
            tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(AlarmReset15);
            groupBox4.Controls.Add(ServoOn15);
            groupBox4.Controls.Add(AxisEnable15);
            groupBox4.Controls.Add(AxisAlarm15);
            groupBox4.Controls.Add(ADDRESS16);
            groupBox4.Controls.Add(AxisText15);
            groupBox4.Controls.Add(ID16);
            groupBox4.Location = new System.Drawing.Point(555, 6);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(177, 147);
            groupBox4.TabIndex = 42;
            groupBox4.TabStop = false;
            groupBox4.Text = "轴16";
            // 
            // AlarmReset15
            // 
            AlarmReset15.AutoCheck = false;
            AlarmReset15.AutoSize = true;
            AlarmReset15.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset15.Location = new System.Drawing.Point(14, 99);
            AlarmReset15.Name = "AlarmReset15";
            AlarmReset15.Size = new System.Drawing.Size(70, 16);
            AlarmReset15.TabIndex = 1;
            AlarmReset15.Text = "报警清除";
            AlarmReset15.UseVisualStyleBackColor = true;
            // 
            // ServoOn15
            // 
            ServoOn15.AutoCheck = false;
            ServoOn15.AutoSize = true;
            ServoOn15.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn15.Location = new System.Drawing.Point(14, 85);
            ServoOn15.Name = "ServoOn15";
            ServoOn15.Size = new System.Drawing.Size(58, 16);
            ServoOn15.TabIndex = 1;
            ServoOn15.Text = "伺服ON";
            ServoOn15.UseVisualStyleBackColor = true;
            // 
            // AxisEnable15
            // 
            AxisEnable15.AutoCheck = false;
            AxisEnable15.AutoSize = true;
            AxisEnable15.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable15.Location = new System.Drawing.Point(14, 71);
            AxisEnable15.Name = "AxisEnable15";
            AxisEnable15.Size = new System.Drawing.Size(58, 16);
            AxisEnable15.TabIndex = 1;
            AxisEnable15.Text = "轴使能";
            AxisEnable15.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm15
            // 
            AxisAlarm15.AutoSize = true;
            AxisAlarm15.Location = new System.Drawing.Point(13, 54);
            AxisAlarm15.Name = "AxisAlarm15";
            AxisAlarm15.Size = new System.Drawing.Size(72, 16);
            AxisAlarm15.TabIndex = 1;
            AxisAlarm15.Tag = "15";
            AxisAlarm15.Text = "伺服报警";
            AxisAlarm15.UseVisualStyleBackColor = true;
            AxisAlarm15.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS16
            // 
            ADDRESS16.Location = new System.Drawing.Point(82, 121);
            ADDRESS16.Name = "ADDRESS16";
            ADDRESS16.Size = new System.Drawing.Size(89, 20);
            ADDRESS16.TabIndex = 12;
            ADDRESS16.Text = "ID16: 0x00";
            ADDRESS16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS16.UseMnemonic = false;
            // 
            // AxisText15
            // 
            AxisText15.Location = new System.Drawing.Point(7, 21);
            AxisText15.Name = "AxisText15";
            AxisText15.Size = new System.Drawing.Size(115, 30);
            AxisText15.TabIndex = 0;
            AxisText15.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText15.UseMnemonic = false;
            // 
            // ID16
            // 
            ID16.AutoSize = true;
            ID16.Location = new System.Drawing.Point(12, 125);
            ID16.Name = "ID16";
            ID16.Size = new System.Drawing.Size(77, 12);
            ID16.TabIndex = 11;
            ID16.Text = "轴16站地址：";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(AlarmReset14);
            groupBox3.Controls.Add(ServoOn14);
            groupBox3.Controls.Add(AxisEnable14);
            groupBox3.Controls.Add(AxisAlarm14);
            groupBox3.Controls.Add(ADDRESS15);
            groupBox3.Controls.Add(AxisText14);
            groupBox3.Controls.Add(ID15);
            groupBox3.Location = new System.Drawing.Point(372, 6);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(177, 147);
            groupBox3.TabIndex = 41;
            groupBox3.TabStop = false;
            groupBox3.Text = "轴15";
            // 
            // AlarmReset14
            // 
            AlarmReset14.AutoCheck = false;
            AlarmReset14.AutoSize = true;
            AlarmReset14.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset14.Location = new System.Drawing.Point(14, 99);
            AlarmReset14.Name = "AlarmReset14";
            AlarmReset14.Size = new System.Drawing.Size(70, 16);
            AlarmReset14.TabIndex = 1;
            AlarmReset14.Text = "报警清除";
            AlarmReset14.UseVisualStyleBackColor = true;
            // 
            // ServoOn14
            // 
            ServoOn14.AutoCheck = false;
            ServoOn14.AutoSize = true;
            ServoOn14.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn14.Location = new System.Drawing.Point(14, 85);
            ServoOn14.Name = "ServoOn14";
            ServoOn14.Size = new System.Drawing.Size(58, 16);
            ServoOn14.TabIndex = 1;
            ServoOn14.Text = "伺服ON";
            ServoOn14.UseVisualStyleBackColor = true;
            // 
            // AxisEnable14
            // 
            AxisEnable14.AutoCheck = false;
            AxisEnable14.AutoSize = true;
            AxisEnable14.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable14.Location = new System.Drawing.Point(14, 71);
            AxisEnable14.Name = "AxisEnable14";
            AxisEnable14.Size = new System.Drawing.Size(58, 16);
            AxisEnable14.TabIndex = 1;
            AxisEnable14.Text = "轴使能";
            AxisEnable14.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm14
            // 
            AxisAlarm14.AutoSize = true;
            AxisAlarm14.Location = new System.Drawing.Point(13, 54);
            AxisAlarm14.Name = "AxisAlarm14";
            AxisAlarm14.Size = new System.Drawing.Size(72, 16);
            AxisAlarm14.TabIndex = 1;
            AxisAlarm14.Tag = "14";
            AxisAlarm14.Text = "伺服报警";
            AxisAlarm14.UseVisualStyleBackColor = true;
            AxisAlarm14.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS15
            // 
            ADDRESS15.Location = new System.Drawing.Point(82, 121);
            ADDRESS15.Name = "ADDRESS15";
            ADDRESS15.Size = new System.Drawing.Size(89, 20);
            ADDRESS15.TabIndex = 12;
            ADDRESS15.Text = "ID15: 0x00";
            ADDRESS15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS15.UseMnemonic = false;
            // 
            // AxisText14
            // 
            AxisText14.Location = new System.Drawing.Point(7, 21);
            AxisText14.Name = "AxisText14";
            AxisText14.Size = new System.Drawing.Size(115, 30);
            AxisText14.TabIndex = 0;
            AxisText14.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText14.UseMnemonic = false;
            // 
            // ID15
            // 
            ID15.AutoSize = true;
            ID15.Location = new System.Drawing.Point(12, 125);
            ID15.Name = "ID15";
            ID15.Size = new System.Drawing.Size(77, 12);
            ID15.TabIndex = 11;
            ID15.Text = "轴15站地址：";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(AlarmReset13);
            groupBox2.Controls.Add(ServoOn13);
            groupBox2.Controls.Add(AxisEnable13);
            groupBox2.Controls.Add(AxisAlarm13);
            groupBox2.Controls.Add(ADDRESS14);
            groupBox2.Controls.Add(AxisText13);
            groupBox2.Controls.Add(ID14);
            groupBox2.Location = new System.Drawing.Point(189, 6);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(177, 147);
            groupBox2.TabIndex = 40;
            groupBox2.TabStop = false;
            groupBox2.Text = "轴14";
            // 
            // AlarmReset13
            // 
            AlarmReset13.AutoCheck = false;
            AlarmReset13.AutoSize = true;
            AlarmReset13.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset13.Location = new System.Drawing.Point(14, 99);
            AlarmReset13.Name = "AlarmReset13";
            AlarmReset13.Size = new System.Drawing.Size(70, 16);
            AlarmReset13.TabIndex = 1;
            AlarmReset13.Text = "报警清除";
            AlarmReset13.UseVisualStyleBackColor = true;
            // 
            // ServoOn13
            // 
            ServoOn13.AutoCheck = false;
            ServoOn13.AutoSize = true;
            ServoOn13.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn13.Location = new System.Drawing.Point(14, 85);
            ServoOn13.Name = "ServoOn13";
            ServoOn13.Size = new System.Drawing.Size(58, 16);
            ServoOn13.TabIndex = 1;
            ServoOn13.Text = "伺服ON";
            ServoOn13.UseVisualStyleBackColor = true;
            // 
            // AxisEnable13
            // 
            AxisEnable13.AutoCheck = false;
            AxisEnable13.AutoSize = true;
            AxisEnable13.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable13.Location = new System.Drawing.Point(14, 71);
            AxisEnable13.Name = "AxisEnable13";
            AxisEnable13.Size = new System.Drawing.Size(58, 16);
            AxisEnable13.TabIndex = 1;
            AxisEnable13.Text = "轴使能";
            AxisEnable13.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm13
            // 
            AxisAlarm13.AutoSize = true;
            AxisAlarm13.Location = new System.Drawing.Point(13, 54);
            AxisAlarm13.Name = "AxisAlarm13";
            AxisAlarm13.Size = new System.Drawing.Size(72, 16);
            AxisAlarm13.TabIndex = 1;
            AxisAlarm13.Tag = "13";
            AxisAlarm13.Text = "伺服报警";
            AxisAlarm13.UseVisualStyleBackColor = true;
            AxisAlarm13.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS14
            // 
            ADDRESS14.Location = new System.Drawing.Point(82, 121);
            ADDRESS14.Name = "ADDRESS14";
            ADDRESS14.Size = new System.Drawing.Size(89, 20);
            ADDRESS14.TabIndex = 12;
            ADDRESS14.Text = "ID14: 0x00";
            ADDRESS14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS14.UseMnemonic = false;
            // 
            // AxisText13
            // 
            AxisText13.Location = new System.Drawing.Point(7, 21);
            AxisText13.Name = "AxisText13";
            AxisText13.Size = new System.Drawing.Size(115, 30);
            AxisText13.TabIndex = 0;
            AxisText13.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText13.UseMnemonic = false;
            // 
            // ID14
            // 
            ID14.AutoSize = true;
            ID14.Location = new System.Drawing.Point(12, 125);
            ID14.Name = "ID14";
            ID14.Size = new System.Drawing.Size(77, 12);
            ID14.TabIndex = 11;
            ID14.Text = "轴14站地址：";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(AlarmReset12);
            groupBox1.Controls.Add(ServoOn12);
            groupBox1.Controls.Add(AxisEnable12);
            groupBox1.Controls.Add(AxisAlarm12);
            groupBox1.Controls.Add(ADDRESS13);
            groupBox1.Controls.Add(AxisText12);
            groupBox1.Controls.Add(ID13);
            groupBox1.Location = new System.Drawing.Point(6, 6);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(177, 147);
            groupBox1.TabIndex = 39;
            groupBox1.TabStop = false;
            groupBox1.Text = "轴13";
            // 
            // AlarmReset12
            // 
            AlarmReset12.AutoCheck = false;
            AlarmReset12.AutoSize = true;
            AlarmReset12.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset12.Location = new System.Drawing.Point(14, 99);
            AlarmReset12.Name = "AlarmReset12";
            AlarmReset12.Size = new System.Drawing.Size(70, 16);
            AlarmReset12.TabIndex = 1;
            AlarmReset12.Text = "报警清除";
            AlarmReset12.UseVisualStyleBackColor = true;
            // 
            // ServoOn12
            // 
            ServoOn12.AutoCheck = false;
            ServoOn12.AutoSize = true;
            ServoOn12.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn12.Location = new System.Drawing.Point(14, 85);
            ServoOn12.Name = "ServoOn12";
            ServoOn12.Size = new System.Drawing.Size(58, 16);
            ServoOn12.TabIndex = 1;
            ServoOn12.Text = "伺服ON";
            ServoOn12.UseVisualStyleBackColor = true;
            // 
            // AxisEnable12
            // 
            AxisEnable12.AutoCheck = false;
            AxisEnable12.AutoSize = true;
            AxisEnable12.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable12.Location = new System.Drawing.Point(14, 71);
            AxisEnable12.Name = "AxisEnable12";
            AxisEnable12.Size = new System.Drawing.Size(58, 16);
            AxisEnable12.TabIndex = 1;
            AxisEnable12.Text = "轴使能";
            AxisEnable12.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm12
            // 
            AxisAlarm12.AutoSize = true;
            AxisAlarm12.Location = new System.Drawing.Point(13, 54);
            AxisAlarm12.Name = "AxisAlarm12";
            AxisAlarm12.Size = new System.Drawing.Size(72, 16);
            AxisAlarm12.TabIndex = 1;
            AxisAlarm12.Tag = "12";
            AxisAlarm12.Text = "伺服报警";
            AxisAlarm12.UseVisualStyleBackColor = true;
            AxisAlarm12.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS13
            // 
            ADDRESS13.Location = new System.Drawing.Point(82, 121);
            ADDRESS13.Name = "ADDRESS13";
            ADDRESS13.Size = new System.Drawing.Size(89, 20);
            ADDRESS13.TabIndex = 12;
            ADDRESS13.Text = "ID13: 0x00";
            ADDRESS13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS13.UseMnemonic = false;
            // 
            // AxisText12
            // 
            AxisText12.Location = new System.Drawing.Point(7, 21);
            AxisText12.Name = "AxisText12";
            AxisText12.Size = new System.Drawing.Size(115, 30);
            AxisText12.TabIndex = 0;
            AxisText12.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText12.UseMnemonic = false;
            // 
            // ID13
            // 
            ID13.AutoSize = true;
            ID13.Location = new System.Drawing.Point(12, 125);
            ID13.Name = "ID13";
            ID13.Size = new System.Drawing.Size(77, 12);
            ID13.TabIndex = 11;
            ID13.Text = "轴13站地址：";
            // 
            // tabPage5
            // 
            tabPage5.Controls.Add(groupBox15);
            tabPage5.Controls.Add(groupBox22);
            tabPage5.Controls.Add(groupBox17);
            tabPage5.Controls.Add(groupBox16);
            tabPage5.Location = new System.Drawing.Point(4, 22);
            tabPage5.Name = "tabPage5";
            tabPage5.Padding = new System.Windows.Forms.Padding(3);
            tabPage5.Size = new System.Drawing.Size(747, 159);
            tabPage5.TabIndex = 4;
            tabPage5.Text = "轴17-轴20";
            tabPage5.UseVisualStyleBackColor = true;
            // 
            // groupBox15
            // 
            groupBox15.Controls.Add(AlarmReset16);
            groupBox15.Controls.Add(ServoOn16);
            groupBox15.Controls.Add(AxisEnable16);
            groupBox15.Controls.Add(AxisAlarm16);
            groupBox15.Controls.Add(ADDRESS17);
            groupBox15.Controls.Add(AxisText16);
            groupBox15.Controls.Add(ID17);
            groupBox15.Location = new System.Drawing.Point(4, 6);
            groupBox15.Name = "groupBox15";
            groupBox15.Size = new System.Drawing.Size(177, 147);
            groupBox15.TabIndex = 41;
            groupBox15.TabStop = false;
            groupBox15.Text = "轴17";
            // 
            // AlarmReset16
            // 
            AlarmReset16.AutoCheck = false;
            AlarmReset16.AutoSize = true;
            AlarmReset16.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset16.Location = new System.Drawing.Point(14, 99);
            AlarmReset16.Name = "AlarmReset16";
            AlarmReset16.Size = new System.Drawing.Size(70, 16);
            AlarmReset16.TabIndex = 1;
            AlarmReset16.Text = "报警清除";
            AlarmReset16.UseVisualStyleBackColor = true;
            // 
            // ServoOn16
            // 
            ServoOn16.AutoCheck = false;
            ServoOn16.AutoSize = true;
            ServoOn16.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn16.Location = new System.Drawing.Point(14, 85);
            ServoOn16.Name = "ServoOn16";
            ServoOn16.Size = new System.Drawing.Size(58, 16);
            ServoOn16.TabIndex = 1;
            ServoOn16.Text = "伺服ON";
            ServoOn16.UseVisualStyleBackColor = true;
            // 
            // AxisEnable16
            // 
            AxisEnable16.AutoCheck = false;
            AxisEnable16.AutoSize = true;
            AxisEnable16.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable16.Location = new System.Drawing.Point(14, 71);
            AxisEnable16.Name = "AxisEnable16";
            AxisEnable16.Size = new System.Drawing.Size(58, 16);
            AxisEnable16.TabIndex = 1;
            AxisEnable16.Text = "轴使能";
            AxisEnable16.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm16
            // 
            AxisAlarm16.AutoSize = true;
            AxisAlarm16.Location = new System.Drawing.Point(13, 54);
            AxisAlarm16.Name = "AxisAlarm16";
            AxisAlarm16.Size = new System.Drawing.Size(72, 16);
            AxisAlarm16.TabIndex = 1;
            AxisAlarm16.Tag = "16";
            AxisAlarm16.Text = "伺服报警";
            AxisAlarm16.UseVisualStyleBackColor = true;
            AxisAlarm16.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS17
            // 
            ADDRESS17.Location = new System.Drawing.Point(82, 121);
            ADDRESS17.Name = "ADDRESS17";
            ADDRESS17.Size = new System.Drawing.Size(89, 20);
            ADDRESS17.TabIndex = 12;
            ADDRESS17.Text = "ID17: 0x00";
            ADDRESS17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS17.UseMnemonic = false;
            // 
            // AxisText16
            // 
            AxisText16.Location = new System.Drawing.Point(7, 21);
            AxisText16.Name = "AxisText16";
            AxisText16.Size = new System.Drawing.Size(115, 30);
            AxisText16.TabIndex = 0;
            AxisText16.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText16.UseMnemonic = false;
            // 
            // ID17
            // 
            ID17.AutoSize = true;
            ID17.Location = new System.Drawing.Point(12, 125);
            ID17.Name = "ID17";
            ID17.Size = new System.Drawing.Size(77, 12);
            ID17.TabIndex = 11;
            ID17.Text = "轴17站地址：";
            // 
            // groupBox22
            // 
            groupBox22.Controls.Add(AlarmReset19);
            groupBox22.Controls.Add(ServoOn19);
            groupBox22.Controls.Add(AxisEnable19);
            groupBox22.Controls.Add(AxisAlarm19);
            groupBox22.Controls.Add(ADDRESS20);
            groupBox22.Controls.Add(AxisText19);
            groupBox22.Controls.Add(ID20);
            groupBox22.Location = new System.Drawing.Point(555, 6);
            groupBox22.Name = "groupBox22";
            groupBox22.Size = new System.Drawing.Size(177, 147);
            groupBox22.TabIndex = 41;
            groupBox22.TabStop = false;
            groupBox22.Text = "轴20";
            // 
            // AlarmReset19
            // 
            AlarmReset19.AutoCheck = false;
            AlarmReset19.AutoSize = true;
            AlarmReset19.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset19.Location = new System.Drawing.Point(14, 99);
            AlarmReset19.Name = "AlarmReset19";
            AlarmReset19.Size = new System.Drawing.Size(70, 16);
            AlarmReset19.TabIndex = 1;
            AlarmReset19.Text = "报警清除";
            AlarmReset19.UseVisualStyleBackColor = true;
            // 
            // ServoOn19
            // 
            ServoOn19.AutoCheck = false;
            ServoOn19.AutoSize = true;
            ServoOn19.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn19.Location = new System.Drawing.Point(14, 85);
            ServoOn19.Name = "ServoOn19";
            ServoOn19.Size = new System.Drawing.Size(58, 16);
            ServoOn19.TabIndex = 1;
            ServoOn19.Text = "伺服ON";
            ServoOn19.UseVisualStyleBackColor = true;
            // 
            // AxisEnable19
            // 
            AxisEnable19.AutoCheck = false;
            AxisEnable19.AutoSize = true;
            AxisEnable19.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable19.Location = new System.Drawing.Point(14, 71);
            AxisEnable19.Name = "AxisEnable19";
            AxisEnable19.Size = new System.Drawing.Size(58, 16);
            AxisEnable19.TabIndex = 1;
            AxisEnable19.Text = "轴使能";
            AxisEnable19.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm19
            // 
            AxisAlarm19.AutoSize = true;
            AxisAlarm19.Location = new System.Drawing.Point(13, 54);
            AxisAlarm19.Name = "AxisAlarm19";
            AxisAlarm19.Size = new System.Drawing.Size(72, 16);
            AxisAlarm19.TabIndex = 1;
            AxisAlarm19.Tag = "19";
            AxisAlarm19.Text = "伺服报警";
            AxisAlarm19.UseVisualStyleBackColor = true;
            AxisAlarm19.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS20
            // 
            ADDRESS20.Location = new System.Drawing.Point(82, 121);
            ADDRESS20.Name = "ADDRESS20";
            ADDRESS20.Size = new System.Drawing.Size(89, 20);
            ADDRESS20.TabIndex = 12;
            ADDRESS20.Text = "ID20: 0x00";
            ADDRESS20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS20.UseMnemonic = false;
            // 
            // AxisText19
            // 
            AxisText19.Location = new System.Drawing.Point(7, 21);
            AxisText19.Name = "AxisText19";
            AxisText19.Size = new System.Drawing.Size(115, 30);
            AxisText19.TabIndex = 0;
            AxisText19.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText19.UseMnemonic = false;
            // 
            // ID20
            // 
            ID20.AutoSize = true;
            ID20.Location = new System.Drawing.Point(12, 125);
            ID20.Name = "ID20";
            ID20.Size = new System.Drawing.Size(77, 12);
            ID20.TabIndex = 11;
            ID20.Text = "轴20站地址：";
            // 
            // groupBox17
            // 
            groupBox17.Controls.Add(AlarmReset18);
            groupBox17.Controls.Add(ServoOn18);
            groupBox17.Controls.Add(AxisEnable18);
            groupBox17.Controls.Add(AxisAlarm18);
            groupBox17.Controls.Add(ADDRESS19);
            groupBox17.Controls.Add(AxisText18);
            groupBox17.Controls.Add(ID19);
            groupBox17.Location = new System.Drawing.Point(372, 6);
            groupBox17.Name = "groupBox17";
            groupBox17.Size = new System.Drawing.Size(177, 147);
            groupBox17.TabIndex = 41;
            groupBox17.TabStop = false;
            groupBox17.Text = "轴19";
            // 
            // AlarmReset18
            // 
            AlarmReset18.AutoCheck = false;
            AlarmReset18.AutoSize = true;
            AlarmReset18.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset18.Location = new System.Drawing.Point(14, 99);
            AlarmReset18.Name = "AlarmReset18";
            AlarmReset18.Size = new System.Drawing.Size(70, 16);
            AlarmReset18.TabIndex = 1;
            AlarmReset18.Text = "报警清除";
            AlarmReset18.UseVisualStyleBackColor = true;
            // 
            // ServoOn18
            // 
            ServoOn18.AutoCheck = false;
            ServoOn18.AutoSize = true;
            ServoOn18.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn18.Location = new System.Drawing.Point(14, 85);
            ServoOn18.Name = "ServoOn18";
            ServoOn18.Size = new System.Drawing.Size(58, 16);
            ServoOn18.TabIndex = 1;
            ServoOn18.Text = "伺服ON";
            ServoOn18.UseVisualStyleBackColor = true;
            // 
            // AxisEnable18
            // 
            AxisEnable18.AutoCheck = false;
            AxisEnable18.AutoSize = true;
            AxisEnable18.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable18.Location = new System.Drawing.Point(14, 71);
            AxisEnable18.Name = "AxisEnable18";
            AxisEnable18.Size = new System.Drawing.Size(58, 16);
            AxisEnable18.TabIndex = 1;
            AxisEnable18.Text = "轴使能";
            AxisEnable18.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm18
            // 
            AxisAlarm18.AutoSize = true;
            AxisAlarm18.Location = new System.Drawing.Point(13, 54);
            AxisAlarm18.Name = "AxisAlarm18";
            AxisAlarm18.Size = new System.Drawing.Size(72, 16);
            AxisAlarm18.TabIndex = 1;
            AxisAlarm18.Tag = "18";
            AxisAlarm18.Text = "伺服报警";
            AxisAlarm18.UseVisualStyleBackColor = true;
            AxisAlarm18.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS19
            // 
            ADDRESS19.Location = new System.Drawing.Point(82, 121);
            ADDRESS19.Name = "ADDRESS19";
            ADDRESS19.Size = new System.Drawing.Size(89, 20);
            ADDRESS19.TabIndex = 12;
            ADDRESS19.Text = "ID19: 0x00";
            ADDRESS19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS19.UseMnemonic = false;
            // 
            // AxisText18
            // 
            AxisText18.Location = new System.Drawing.Point(7, 21);
            AxisText18.Name = "AxisText18";
            AxisText18.Size = new System.Drawing.Size(115, 30);
            AxisText18.TabIndex = 0;
            AxisText18.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText18.UseMnemonic = false;
            // 
            // ID19
            // 
            ID19.AutoSize = true;
            ID19.Location = new System.Drawing.Point(12, 125);
            ID19.Name = "ID19";
            ID19.Size = new System.Drawing.Size(77, 12);
            ID19.TabIndex = 11;
            ID19.Text = "轴19站地址：";
            // 
            // groupBox16
            // 
            groupBox16.Controls.Add(AlarmReset17);
            groupBox16.Controls.Add(ServoOn17);
            groupBox16.Controls.Add(AxisEnable17);
            groupBox16.Controls.Add(AxisAlarm17);
            groupBox16.Controls.Add(ADDRESS18);
            groupBox16.Controls.Add(AxisText17);
            groupBox16.Controls.Add(ID18);
            groupBox16.Location = new System.Drawing.Point(189, 6);
            groupBox16.Name = "groupBox16";
            groupBox16.Size = new System.Drawing.Size(177, 147);
            groupBox16.TabIndex = 41;
            groupBox16.TabStop = false;
            groupBox16.Text = "轴18";
            // 
            // AlarmReset17
            // 
            AlarmReset17.AutoCheck = false;
            AlarmReset17.AutoSize = true;
            AlarmReset17.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset17.Location = new System.Drawing.Point(14, 99);
            AlarmReset17.Name = "AlarmReset17";
            AlarmReset17.Size = new System.Drawing.Size(70, 16);
            AlarmReset17.TabIndex = 1;
            AlarmReset17.Text = "报警清除";
            AlarmReset17.UseVisualStyleBackColor = true;
            // 
            // ServoOn17
            // 
            ServoOn17.AutoCheck = false;
            ServoOn17.AutoSize = true;
            ServoOn17.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn17.Location = new System.Drawing.Point(14, 85);
            ServoOn17.Name = "ServoOn17";
            ServoOn17.Size = new System.Drawing.Size(58, 16);
            ServoOn17.TabIndex = 1;
            ServoOn17.Text = "伺服ON";
            ServoOn17.UseVisualStyleBackColor = true;
            // 
            // AxisEnable17
            // 
            AxisEnable17.AutoCheck = false;
            AxisEnable17.AutoSize = true;
            AxisEnable17.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable17.Location = new System.Drawing.Point(14, 71);
            AxisEnable17.Name = "AxisEnable17";
            AxisEnable17.Size = new System.Drawing.Size(58, 16);
            AxisEnable17.TabIndex = 1;
            AxisEnable17.Text = "轴使能";
            AxisEnable17.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm17
            // 
            AxisAlarm17.AutoSize = true;
            AxisAlarm17.Location = new System.Drawing.Point(13, 54);
            AxisAlarm17.Name = "AxisAlarm17";
            AxisAlarm17.Size = new System.Drawing.Size(72, 16);
            AxisAlarm17.TabIndex = 1;
            AxisAlarm17.Tag = "17";
            AxisAlarm17.Text = "伺服报警";
            AxisAlarm17.UseVisualStyleBackColor = true;
            AxisAlarm17.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS18
            // 
            ADDRESS18.Location = new System.Drawing.Point(82, 121);
            ADDRESS18.Name = "ADDRESS18";
            ADDRESS18.Size = new System.Drawing.Size(89, 20);
            ADDRESS18.TabIndex = 12;
            ADDRESS18.Text = "ID18: 0x00";
            ADDRESS18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS18.UseMnemonic = false;
            // 
            // AxisText17
            // 
            AxisText17.Location = new System.Drawing.Point(7, 21);
            AxisText17.Name = "AxisText17";
            AxisText17.Size = new System.Drawing.Size(115, 30);
            AxisText17.TabIndex = 0;
            AxisText17.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText17.UseMnemonic = false;
            // 
            // ID18
            // 
            ID18.AutoSize = true;
            ID18.Location = new System.Drawing.Point(12, 125);
            ID18.Name = "ID18";
            ID18.Size = new System.Drawing.Size(77, 12);
            ID18.TabIndex = 11;
            ID18.Text = "轴18站地址：";
            // 
            // tabPage6
            // 
            tabPage6.Controls.Add(groupBox26);
            tabPage6.Controls.Add(groupBox25);
            tabPage6.Controls.Add(groupBox24);
            tabPage6.Controls.Add(groupBox23);
            tabPage6.Location = new System.Drawing.Point(4, 22);
            tabPage6.Name = "tabPage6";
            tabPage6.Size = new System.Drawing.Size(747, 159);
            tabPage6.TabIndex = 5;
            tabPage6.Text = "轴21-轴24";
            tabPage6.UseVisualStyleBackColor = true;
            // 
            // groupBox26
            // 
            groupBox26.Controls.Add(AlarmReset23);
            groupBox26.Controls.Add(ServoOn23);
            groupBox26.Controls.Add(AxisEnable23);
            groupBox26.Controls.Add(AxisAlarm23);
            groupBox26.Controls.Add(ADDRESS24);
            groupBox26.Controls.Add(AxisText23);
            groupBox26.Controls.Add(ID24);
            groupBox26.Location = new System.Drawing.Point(555, 6);
            groupBox26.Name = "groupBox26";
            groupBox26.Size = new System.Drawing.Size(177, 147);
            groupBox26.TabIndex = 43;
            groupBox26.TabStop = false;
            groupBox26.Text = "轴24";
            // 
            // AlarmReset23
            // 
            AlarmReset23.AutoCheck = false;
            AlarmReset23.AutoSize = true;
            AlarmReset23.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset23.Location = new System.Drawing.Point(14, 99);
            AlarmReset23.Name = "AlarmReset23";
            AlarmReset23.Size = new System.Drawing.Size(70, 16);
            AlarmReset23.TabIndex = 1;
            AlarmReset23.Text = "报警清除";
            AlarmReset23.UseVisualStyleBackColor = true;
            // 
            // ServoOn23
            // 
            ServoOn23.AutoCheck = false;
            ServoOn23.AutoSize = true;
            ServoOn23.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn23.Location = new System.Drawing.Point(14, 85);
            ServoOn23.Name = "ServoOn23";
            ServoOn23.Size = new System.Drawing.Size(58, 16);
            ServoOn23.TabIndex = 1;
            ServoOn23.Text = "伺服ON";
            ServoOn23.UseVisualStyleBackColor = true;
            // 
            // AxisEnable23
            // 
            AxisEnable23.AutoCheck = false;
            AxisEnable23.AutoSize = true;
            AxisEnable23.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable23.Location = new System.Drawing.Point(14, 71);
            AxisEnable23.Name = "AxisEnable23";
            AxisEnable23.Size = new System.Drawing.Size(58, 16);
            AxisEnable23.TabIndex = 1;
            AxisEnable23.Text = "轴使能";
            AxisEnable23.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm23
            // 
            AxisAlarm23.AutoSize = true;
            AxisAlarm23.Location = new System.Drawing.Point(13, 54);
            AxisAlarm23.Name = "AxisAlarm23";
            AxisAlarm23.Size = new System.Drawing.Size(72, 16);
            AxisAlarm23.TabIndex = 1;
            AxisAlarm23.Tag = "23";
            AxisAlarm23.Text = "伺服报警";
            AxisAlarm23.UseVisualStyleBackColor = true;
            AxisAlarm23.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS24
            // 
            ADDRESS24.Location = new System.Drawing.Point(82, 121);
            ADDRESS24.Name = "ADDRESS24";
            ADDRESS24.Size = new System.Drawing.Size(89, 20);
            ADDRESS24.TabIndex = 12;
            ADDRESS24.Text = "ID24: 0x00";
            ADDRESS24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS24.UseMnemonic = false;
            // 
            // AxisText23
            // 
            AxisText23.Location = new System.Drawing.Point(7, 21);
            AxisText23.Name = "AxisText23";
            AxisText23.Size = new System.Drawing.Size(115, 30);
            AxisText23.TabIndex = 0;
            AxisText23.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText23.UseMnemonic = false;
            // 
            // ID24
            // 
            ID24.AutoSize = true;
            ID24.Location = new System.Drawing.Point(12, 125);
            ID24.Name = "ID24";
            ID24.Size = new System.Drawing.Size(77, 12);
            ID24.TabIndex = 11;
            ID24.Text = "轴24站地址：";
            // 
            // groupBox25
            // 
            groupBox25.Controls.Add(AlarmReset22);
            groupBox25.Controls.Add(ServoOn22);
            groupBox25.Controls.Add(AxisEnable22);
            groupBox25.Controls.Add(AxisAlarm22);
            groupBox25.Controls.Add(ADDRESS23);
            groupBox25.Controls.Add(AxisText22);
            groupBox25.Controls.Add(ID23);
            groupBox25.Location = new System.Drawing.Point(372, 6);
            groupBox25.Name = "groupBox25";
            groupBox25.Size = new System.Drawing.Size(177, 147);
            groupBox25.TabIndex = 41;
            groupBox25.TabStop = false;
            groupBox25.Text = "轴23";
            // 
            // AlarmReset22
            // 
            AlarmReset22.AutoCheck = false;
            AlarmReset22.AutoSize = true;
            AlarmReset22.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset22.Location = new System.Drawing.Point(14, 99);
            AlarmReset22.Name = "AlarmReset22";
            AlarmReset22.Size = new System.Drawing.Size(70, 16);
            AlarmReset22.TabIndex = 1;
            AlarmReset22.Text = "报警清除";
            AlarmReset22.UseVisualStyleBackColor = true;
            // 
            // ServoOn22
            // 
            ServoOn22.AutoCheck = false;
            ServoOn22.AutoSize = true;
            ServoOn22.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn22.Location = new System.Drawing.Point(14, 85);
            ServoOn22.Name = "ServoOn22";
            ServoOn22.Size = new System.Drawing.Size(58, 16);
            ServoOn22.TabIndex = 1;
            ServoOn22.Text = "伺服ON";
            ServoOn22.UseVisualStyleBackColor = true;
            // 
            // AxisEnable22
            // 
            AxisEnable22.AutoCheck = false;
            AxisEnable22.AutoSize = true;
            AxisEnable22.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable22.Location = new System.Drawing.Point(14, 71);
            AxisEnable22.Name = "AxisEnable22";
            AxisEnable22.Size = new System.Drawing.Size(58, 16);
            AxisEnable22.TabIndex = 1;
            AxisEnable22.Text = "轴使能";
            AxisEnable22.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm22
            // 
            AxisAlarm22.AutoSize = true;
            AxisAlarm22.Location = new System.Drawing.Point(13, 54);
            AxisAlarm22.Name = "AxisAlarm22";
            AxisAlarm22.Size = new System.Drawing.Size(72, 16);
            AxisAlarm22.TabIndex = 1;
            AxisAlarm22.Tag = "22";
            AxisAlarm22.Text = "伺服报警";
            AxisAlarm22.UseVisualStyleBackColor = true;
            AxisAlarm22.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS23
            // 
            ADDRESS23.Location = new System.Drawing.Point(82, 121);
            ADDRESS23.Name = "ADDRESS23";
            ADDRESS23.Size = new System.Drawing.Size(89, 20);
            ADDRESS23.TabIndex = 12;
            ADDRESS23.Text = "ID23: 0x00";
            ADDRESS23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS23.UseMnemonic = false;
            // 
            // AxisText22
            // 
            AxisText22.Location = new System.Drawing.Point(7, 21);
            AxisText22.Name = "AxisText22";
            AxisText22.Size = new System.Drawing.Size(115, 30);
            AxisText22.TabIndex = 0;
            AxisText22.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText22.UseMnemonic = false;
            // 
            // ID23
            // 
            ID23.AutoSize = true;
            ID23.Location = new System.Drawing.Point(12, 125);
            ID23.Name = "ID23";
            ID23.Size = new System.Drawing.Size(77, 12);
            ID23.TabIndex = 11;
            ID23.Text = "轴23站地址：";
            // 
            // groupBox24
            // 
            groupBox24.Controls.Add(AlarmReset21);
            groupBox24.Controls.Add(ServoOn21);
            groupBox24.Controls.Add(AxisEnable21);
            groupBox24.Controls.Add(AxisAlarm21);
            groupBox24.Controls.Add(ADDRESS22);
            groupBox24.Controls.Add(AxisText21);
            groupBox24.Controls.Add(ID22);
            groupBox24.Location = new System.Drawing.Point(189, 6);
            groupBox24.Name = "groupBox24";
            groupBox24.Size = new System.Drawing.Size(177, 147);
            groupBox24.TabIndex = 42;
            groupBox24.TabStop = false;
            groupBox24.Text = "轴22";
            // 
            // AlarmReset21
            // 
            AlarmReset21.AutoCheck = false;
            AlarmReset21.AutoSize = true;
            AlarmReset21.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset21.Location = new System.Drawing.Point(14, 99);
            AlarmReset21.Name = "AlarmReset21";
            AlarmReset21.Size = new System.Drawing.Size(70, 16);
            AlarmReset21.TabIndex = 1;
            AlarmReset21.Text = "报警清除";
            AlarmReset21.UseVisualStyleBackColor = true;
            // 
            // ServoOn21
            // 
            ServoOn21.AutoCheck = false;
            ServoOn21.AutoSize = true;
            ServoOn21.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn21.Location = new System.Drawing.Point(14, 85);
            ServoOn21.Name = "ServoOn21";
            ServoOn21.Size = new System.Drawing.Size(58, 16);
            ServoOn21.TabIndex = 1;
            ServoOn21.Text = "伺服ON";
            ServoOn21.UseVisualStyleBackColor = true;
            // 
            // AxisEnable21
            // 
            AxisEnable21.AutoCheck = false;
            AxisEnable21.AutoSize = true;
            AxisEnable21.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable21.Location = new System.Drawing.Point(14, 71);
            AxisEnable21.Name = "AxisEnable21";
            AxisEnable21.Size = new System.Drawing.Size(58, 16);
            AxisEnable21.TabIndex = 1;
            AxisEnable21.Text = "轴使能";
            AxisEnable21.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm21
            // 
            AxisAlarm21.AutoSize = true;
            AxisAlarm21.Location = new System.Drawing.Point(13, 54);
            AxisAlarm21.Name = "AxisAlarm21";
            AxisAlarm21.Size = new System.Drawing.Size(72, 16);
            AxisAlarm21.TabIndex = 1;
            AxisAlarm21.Tag = "21";
            AxisAlarm21.Text = "伺服报警";
            AxisAlarm21.UseVisualStyleBackColor = true;
            AxisAlarm21.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS22
            // 
            ADDRESS22.Location = new System.Drawing.Point(82, 121);
            ADDRESS22.Name = "ADDRESS22";
            ADDRESS22.Size = new System.Drawing.Size(89, 20);
            ADDRESS22.TabIndex = 12;
            ADDRESS22.Text = "ID22: 0x00";
            ADDRESS22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS22.UseMnemonic = false;
            // 
            // AxisText21
            // 
            AxisText21.Location = new System.Drawing.Point(7, 21);
            AxisText21.Name = "AxisText21";
            AxisText21.Size = new System.Drawing.Size(115, 30);
            AxisText21.TabIndex = 0;
            AxisText21.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText21.UseMnemonic = false;
            // 
            // ID22
            // 
            ID22.AutoSize = true;
            ID22.Location = new System.Drawing.Point(12, 125);
            ID22.Name = "ID22";
            ID22.Size = new System.Drawing.Size(77, 12);
            ID22.TabIndex = 11;
            ID22.Text = "轴22站地址：";
            // 
            // groupBox23
            // 
            groupBox23.Controls.Add(AlarmReset20);
            groupBox23.Controls.Add(ServoOn20);
            groupBox23.Controls.Add(AxisEnable20);
            groupBox23.Controls.Add(AxisAlarm20);
            groupBox23.Controls.Add(ADDRESS21);
            groupBox23.Controls.Add(AxisText20);
            groupBox23.Controls.Add(ID21);
            groupBox23.Location = new System.Drawing.Point(4, 6);
            groupBox23.Name = "groupBox23";
            groupBox23.Size = new System.Drawing.Size(177, 147);
            groupBox23.TabIndex = 41;
            groupBox23.TabStop = false;
            groupBox23.Text = "轴21";
            // 
            // AlarmReset20
            // 
            AlarmReset20.AutoCheck = false;
            AlarmReset20.AutoSize = true;
            AlarmReset20.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset20.Location = new System.Drawing.Point(14, 99);
            AlarmReset20.Name = "AlarmReset20";
            AlarmReset20.Size = new System.Drawing.Size(70, 16);
            AlarmReset20.TabIndex = 1;
            AlarmReset20.Text = "报警清除";
            AlarmReset20.UseVisualStyleBackColor = true;
            // 
            // ServoOn20
            // 
            ServoOn20.AutoCheck = false;
            ServoOn20.AutoSize = true;
            ServoOn20.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn20.Location = new System.Drawing.Point(14, 85);
            ServoOn20.Name = "ServoOn20";
            ServoOn20.Size = new System.Drawing.Size(58, 16);
            ServoOn20.TabIndex = 1;
            ServoOn20.Text = "伺服ON";
            ServoOn20.UseVisualStyleBackColor = true;
            // 
            // AxisEnable20
            // 
            AxisEnable20.AutoCheck = false;
            AxisEnable20.AutoSize = true;
            AxisEnable20.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable20.Location = new System.Drawing.Point(14, 71);
            AxisEnable20.Name = "AxisEnable20";
            AxisEnable20.Size = new System.Drawing.Size(58, 16);
            AxisEnable20.TabIndex = 1;
            AxisEnable20.Text = "轴使能";
            AxisEnable20.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm20
            // 
            AxisAlarm20.AutoSize = true;
            AxisAlarm20.Location = new System.Drawing.Point(13, 54);
            AxisAlarm20.Name = "AxisAlarm20";
            AxisAlarm20.Size = new System.Drawing.Size(72, 16);
            AxisAlarm20.TabIndex = 1;
            AxisAlarm20.Tag = "20";
            AxisAlarm20.Text = "伺服报警";
            AxisAlarm20.UseVisualStyleBackColor = true;
            AxisAlarm20.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS21
            // 
            ADDRESS21.Location = new System.Drawing.Point(82, 121);
            ADDRESS21.Name = "ADDRESS21";
            ADDRESS21.Size = new System.Drawing.Size(89, 20);
            ADDRESS21.TabIndex = 12;
            ADDRESS21.Text = "ID21: 0x00";
            ADDRESS21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS21.UseMnemonic = false;
            // 
            // AxisText20
            // 
            AxisText20.Location = new System.Drawing.Point(7, 21);
            AxisText20.Name = "AxisText20";
            AxisText20.Size = new System.Drawing.Size(115, 30);
            AxisText20.TabIndex = 0;
            AxisText20.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText20.UseMnemonic = false;
            // 
            // ID21
            // 
            ID21.AutoSize = true;
            ID21.Location = new System.Drawing.Point(12, 125);
            ID21.Name = "ID21";
            ID21.Size = new System.Drawing.Size(77, 12);
            ID21.TabIndex = 11;
            ID21.Text = "轴21站地址：";
            // 
            // tabPage7
            // 
            tabPage7.Controls.Add(groupBox30);
            tabPage7.Controls.Add(groupBox29);
            tabPage7.Controls.Add(groupBox28);
            tabPage7.Controls.Add(groupBox27);
            tabPage7.Location = new System.Drawing.Point(4, 22);
            tabPage7.Name = "tabPage7";
            tabPage7.Padding = new System.Windows.Forms.Padding(3);
            tabPage7.Size = new System.Drawing.Size(747, 159);
            tabPage7.TabIndex = 6;
            tabPage7.Text = "轴25-轴28";
            tabPage7.UseVisualStyleBackColor = true;
            // 
            // groupBox30
            // 
            groupBox30.Controls.Add(AlarmReset27);
            groupBox30.Controls.Add(ServoOn27);
            groupBox30.Controls.Add(AxisEnable27);
            groupBox30.Controls.Add(AxisAlarm27);
            groupBox30.Controls.Add(ADDRESS28);
            groupBox30.Controls.Add(AxisText27);
            groupBox30.Controls.Add(ID28);
            groupBox30.Location = new System.Drawing.Point(555, 6);
            groupBox30.Name = "groupBox30";
            groupBox30.Size = new System.Drawing.Size(177, 147);
            groupBox30.TabIndex = 42;
            groupBox30.TabStop = false;
            groupBox30.Text = "轴28";
            // 
            // AlarmReset27
            // 
            AlarmReset27.AutoCheck = false;
            AlarmReset27.AutoSize = true;
            AlarmReset27.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset27.Location = new System.Drawing.Point(14, 99);
            AlarmReset27.Name = "AlarmReset27";
            AlarmReset27.Size = new System.Drawing.Size(70, 16);
            AlarmReset27.TabIndex = 1;
            AlarmReset27.Text = "报警清除";
            AlarmReset27.UseVisualStyleBackColor = true;
            // 
            // ServoOn27
            // 
            ServoOn27.AutoCheck = false;
            ServoOn27.AutoSize = true;
            ServoOn27.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn27.Location = new System.Drawing.Point(14, 85);
            ServoOn27.Name = "ServoOn27";
            ServoOn27.Size = new System.Drawing.Size(58, 16);
            ServoOn27.TabIndex = 1;
            ServoOn27.Text = "伺服ON";
            ServoOn27.UseVisualStyleBackColor = true;
            // 
            // AxisEnable27
            // 
            AxisEnable27.AutoCheck = false;
            AxisEnable27.AutoSize = true;
            AxisEnable27.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable27.Location = new System.Drawing.Point(14, 71);
            AxisEnable27.Name = "AxisEnable27";
            AxisEnable27.Size = new System.Drawing.Size(58, 16);
            AxisEnable27.TabIndex = 1;
            AxisEnable27.Text = "轴使能";
            AxisEnable27.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm27
            // 
            AxisAlarm27.AutoSize = true;
            AxisAlarm27.Location = new System.Drawing.Point(13, 54);
            AxisAlarm27.Name = "AxisAlarm27";
            AxisAlarm27.Size = new System.Drawing.Size(72, 16);
            AxisAlarm27.TabIndex = 1;
            AxisAlarm27.Tag = "27";
            AxisAlarm27.Text = "伺服报警";
            AxisAlarm27.UseVisualStyleBackColor = true;
            AxisAlarm27.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS28
            // 
            ADDRESS28.Location = new System.Drawing.Point(82, 121);
            ADDRESS28.Name = "ADDRESS28";
            ADDRESS28.Size = new System.Drawing.Size(89, 20);
            ADDRESS28.TabIndex = 12;
            ADDRESS28.Text = "ID28: 0x00";
            ADDRESS28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS28.UseMnemonic = false;
            // 
            // AxisText27
            // 
            AxisText27.Location = new System.Drawing.Point(7, 21);
            AxisText27.Name = "AxisText27";
            AxisText27.Size = new System.Drawing.Size(115, 30);
            AxisText27.TabIndex = 0;
            AxisText27.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText27.UseMnemonic = false;
            // 
            // ID28
            // 
            ID28.AutoSize = true;
            ID28.Location = new System.Drawing.Point(12, 125);
            ID28.Name = "ID28";
            ID28.Size = new System.Drawing.Size(77, 12);
            ID28.TabIndex = 11;
            ID28.Text = "轴28站地址：";
            // 
            // groupBox29
            // 
            groupBox29.Controls.Add(AlarmReset26);
            groupBox29.Controls.Add(ServoOn26);
            groupBox29.Controls.Add(AxisEnable26);
            groupBox29.Controls.Add(AxisAlarm26);
            groupBox29.Controls.Add(ADDRESS27);
            groupBox29.Controls.Add(AxisText26);
            groupBox29.Controls.Add(ID27);
            groupBox29.Location = new System.Drawing.Point(372, 6);
            groupBox29.Name = "groupBox29";
            groupBox29.Size = new System.Drawing.Size(177, 147);
            groupBox29.TabIndex = 42;
            groupBox29.TabStop = false;
            groupBox29.Text = "轴27";
            // 
            // AlarmReset26
            // 
            AlarmReset26.AutoCheck = false;
            AlarmReset26.AutoSize = true;
            AlarmReset26.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset26.Location = new System.Drawing.Point(14, 99);
            AlarmReset26.Name = "AlarmReset26";
            AlarmReset26.Size = new System.Drawing.Size(70, 16);
            AlarmReset26.TabIndex = 1;
            AlarmReset26.Text = "报警清除";
            AlarmReset26.UseVisualStyleBackColor = true;
            // 
            // ServoOn26
            // 
            ServoOn26.AutoCheck = false;
            ServoOn26.AutoSize = true;
            ServoOn26.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn26.Location = new System.Drawing.Point(14, 85);
            ServoOn26.Name = "ServoOn26";
            ServoOn26.Size = new System.Drawing.Size(58, 16);
            ServoOn26.TabIndex = 1;
            ServoOn26.Text = "伺服ON";
            ServoOn26.UseVisualStyleBackColor = true;
            // 
            // AxisEnable26
            // 
            AxisEnable26.AutoCheck = false;
            AxisEnable26.AutoSize = true;
            AxisEnable26.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable26.Location = new System.Drawing.Point(14, 71);
            AxisEnable26.Name = "AxisEnable26";
            AxisEnable26.Size = new System.Drawing.Size(58, 16);
            AxisEnable26.TabIndex = 1;
            AxisEnable26.Text = "轴使能";
            AxisEnable26.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm26
            // 
            AxisAlarm26.AutoSize = true;
            AxisAlarm26.Location = new System.Drawing.Point(13, 54);
            AxisAlarm26.Name = "AxisAlarm26";
            AxisAlarm26.Size = new System.Drawing.Size(72, 16);
            AxisAlarm26.TabIndex = 1;
            AxisAlarm26.Tag = "26";
            AxisAlarm26.Text = "伺服报警";
            AxisAlarm26.UseVisualStyleBackColor = true;
            AxisAlarm26.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS27
            // 
            ADDRESS27.Location = new System.Drawing.Point(82, 121);
            ADDRESS27.Name = "ADDRESS27";
            ADDRESS27.Size = new System.Drawing.Size(89, 20);
            ADDRESS27.TabIndex = 12;
            ADDRESS27.Text = "ID27: 0x00";
            ADDRESS27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS27.UseMnemonic = false;
            // 
            // AxisText26
            // 
            AxisText26.Location = new System.Drawing.Point(7, 21);
            AxisText26.Name = "AxisText26";
            AxisText26.Size = new System.Drawing.Size(115, 30);
            AxisText26.TabIndex = 0;
            AxisText26.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText26.UseMnemonic = false;
            // 
            // ID27
            // 
            ID27.AutoSize = true;
            ID27.Location = new System.Drawing.Point(12, 125);
            ID27.Name = "ID27";
            ID27.Size = new System.Drawing.Size(77, 12);
            ID27.TabIndex = 11;
            ID27.Text = "轴27站地址：";
            // 
            // groupBox28
            // 
            groupBox28.Controls.Add(AlarmReset25);
            groupBox28.Controls.Add(ServoOn25);
            groupBox28.Controls.Add(AxisEnable25);
            groupBox28.Controls.Add(AxisAlarm25);
            groupBox28.Controls.Add(ADDRESS26);
            groupBox28.Controls.Add(AxisText25);
            groupBox28.Controls.Add(ID26);
            groupBox28.Location = new System.Drawing.Point(189, 6);
            groupBox28.Name = "groupBox28";
            groupBox28.Size = new System.Drawing.Size(177, 147);
            groupBox28.TabIndex = 42;
            groupBox28.TabStop = false;
            groupBox28.Text = "轴26";
            // 
            // AlarmReset25
            // 
            AlarmReset25.AutoCheck = false;
            AlarmReset25.AutoSize = true;
            AlarmReset25.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset25.Location = new System.Drawing.Point(14, 99);
            AlarmReset25.Name = "AlarmReset25";
            AlarmReset25.Size = new System.Drawing.Size(70, 16);
            AlarmReset25.TabIndex = 1;
            AlarmReset25.Text = "报警清除";
            AlarmReset25.UseVisualStyleBackColor = true;
            // 
            // ServoOn25
            // 
            ServoOn25.AutoCheck = false;
            ServoOn25.AutoSize = true;
            ServoOn25.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn25.Location = new System.Drawing.Point(14, 85);
            ServoOn25.Name = "ServoOn25";
            ServoOn25.Size = new System.Drawing.Size(58, 16);
            ServoOn25.TabIndex = 1;
            ServoOn25.Text = "伺服ON";
            ServoOn25.UseVisualStyleBackColor = true;
            // 
            // AxisEnable25
            // 
            AxisEnable25.AutoCheck = false;
            AxisEnable25.AutoSize = true;
            AxisEnable25.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable25.Location = new System.Drawing.Point(14, 71);
            AxisEnable25.Name = "AxisEnable25";
            AxisEnable25.Size = new System.Drawing.Size(58, 16);
            AxisEnable25.TabIndex = 1;
            AxisEnable25.Text = "轴使能";
            AxisEnable25.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm25
            // 
            AxisAlarm25.AutoSize = true;
            AxisAlarm25.Location = new System.Drawing.Point(13, 54);
            AxisAlarm25.Name = "AxisAlarm25";
            AxisAlarm25.Size = new System.Drawing.Size(72, 16);
            AxisAlarm25.TabIndex = 1;
            AxisAlarm25.Tag = "25";
            AxisAlarm25.Text = "伺服报警";
            AxisAlarm25.UseVisualStyleBackColor = true;
            AxisAlarm25.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS26
            // 
            ADDRESS26.Location = new System.Drawing.Point(82, 121);
            ADDRESS26.Name = "ADDRESS26";
            ADDRESS26.Size = new System.Drawing.Size(89, 20);
            ADDRESS26.TabIndex = 12;
            ADDRESS26.Text = "ID26: 0x00";
            ADDRESS26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS26.UseMnemonic = false;
            // 
            // AxisText25
            // 
            AxisText25.Location = new System.Drawing.Point(7, 21);
            AxisText25.Name = "AxisText25";
            AxisText25.Size = new System.Drawing.Size(115, 30);
            AxisText25.TabIndex = 0;
            AxisText25.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText25.UseMnemonic = false;
            // 
            // ID26
            // 
            ID26.AutoSize = true;
            ID26.Location = new System.Drawing.Point(12, 125);
            ID26.Name = "ID26";
            ID26.Size = new System.Drawing.Size(77, 12);
            ID26.TabIndex = 11;
            ID26.Text = "轴26站地址：";
            // 
            // groupBox27
            // 
            groupBox27.Controls.Add(AlarmReset24);
            groupBox27.Controls.Add(ServoOn24);
            groupBox27.Controls.Add(AxisEnable24);
            groupBox27.Controls.Add(AxisAlarm24);
            groupBox27.Controls.Add(ADDRESS25);
            groupBox27.Controls.Add(AxisText24);
            groupBox27.Controls.Add(ID25);
            groupBox27.Location = new System.Drawing.Point(6, 6);
            groupBox27.Name = "groupBox27";
            groupBox27.Size = new System.Drawing.Size(177, 147);
            groupBox27.TabIndex = 42;
            groupBox27.TabStop = false;
            groupBox27.Text = "轴25";
            // 
            // AlarmReset24
            // 
            AlarmReset24.AutoCheck = false;
            AlarmReset24.AutoSize = true;
            AlarmReset24.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset24.Location = new System.Drawing.Point(14, 99);
            AlarmReset24.Name = "AlarmReset24";
            AlarmReset24.Size = new System.Drawing.Size(70, 16);
            AlarmReset24.TabIndex = 1;
            AlarmReset24.Text = "报警清除";
            AlarmReset24.UseVisualStyleBackColor = true;
            // 
            // ServoOn24
            // 
            ServoOn24.AutoCheck = false;
            ServoOn24.AutoSize = true;
            ServoOn24.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn24.Location = new System.Drawing.Point(14, 85);
            ServoOn24.Name = "ServoOn24";
            ServoOn24.Size = new System.Drawing.Size(58, 16);
            ServoOn24.TabIndex = 1;
            ServoOn24.Text = "伺服ON";
            ServoOn24.UseVisualStyleBackColor = true;
            // 
            // AxisEnable24
            // 
            AxisEnable24.AutoCheck = false;
            AxisEnable24.AutoSize = true;
            AxisEnable24.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable24.Location = new System.Drawing.Point(14, 71);
            AxisEnable24.Name = "AxisEnable24";
            AxisEnable24.Size = new System.Drawing.Size(58, 16);
            AxisEnable24.TabIndex = 1;
            AxisEnable24.Text = "轴使能";
            AxisEnable24.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm24
            // 
            AxisAlarm24.AutoSize = true;
            AxisAlarm24.Location = new System.Drawing.Point(13, 54);
            AxisAlarm24.Name = "AxisAlarm24";
            AxisAlarm24.Size = new System.Drawing.Size(72, 16);
            AxisAlarm24.TabIndex = 1;
            AxisAlarm24.Tag = "24";
            AxisAlarm24.Text = "伺服报警";
            AxisAlarm24.UseVisualStyleBackColor = true;
            AxisAlarm24.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS25
            // 
            ADDRESS25.Location = new System.Drawing.Point(82, 121);
            ADDRESS25.Name = "ADDRESS25";
            ADDRESS25.Size = new System.Drawing.Size(89, 20);
            ADDRESS25.TabIndex = 12;
            ADDRESS25.Text = "ID25: 0x00";
            ADDRESS25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS25.UseMnemonic = false;
            // 
            // AxisText24
            // 
            AxisText24.Location = new System.Drawing.Point(7, 21);
            AxisText24.Name = "AxisText24";
            AxisText24.Size = new System.Drawing.Size(115, 30);
            AxisText24.TabIndex = 0;
            AxisText24.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText24.UseMnemonic = false;
            // 
            // ID25
            // 
            ID25.AutoSize = true;
            ID25.Location = new System.Drawing.Point(12, 125);
            ID25.Name = "ID25";
            ID25.Size = new System.Drawing.Size(77, 12);
            ID25.TabIndex = 11;
            ID25.Text = "轴25站地址：";
            // 
            // tabPage8
            // 
            tabPage8.Controls.Add(groupBox34);
            tabPage8.Controls.Add(groupBox33);
            tabPage8.Controls.Add(groupBox32);
            tabPage8.Controls.Add(groupBox31);
            tabPage8.Location = new System.Drawing.Point(4, 22);
            tabPage8.Name = "tabPage8";
            tabPage8.Padding = new System.Windows.Forms.Padding(3);
            tabPage8.Size = new System.Drawing.Size(747, 159);
            tabPage8.TabIndex = 7;
            tabPage8.Text = "轴29-轴32";
            tabPage8.UseVisualStyleBackColor = true;
            // 
            // groupBox34
            // 
            groupBox34.Controls.Add(AlarmReset31);
            groupBox34.Controls.Add(ServoOn31);
            groupBox34.Controls.Add(AxisEnable31);
            groupBox34.Controls.Add(AxisAlarm31);
            groupBox34.Controls.Add(ADDRESS32);
            groupBox34.Controls.Add(AxisText31);
            groupBox34.Controls.Add(ID32);
            groupBox34.Location = new System.Drawing.Point(555, 6);
            groupBox34.Name = "groupBox34";
            groupBox34.Size = new System.Drawing.Size(177, 147);
            groupBox34.TabIndex = 43;
            groupBox34.TabStop = false;
            groupBox34.Text = "轴32";
            // 
            // AlarmReset31
            // 
            AlarmReset31.AutoCheck = false;
            AlarmReset31.AutoSize = true;
            AlarmReset31.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset31.Location = new System.Drawing.Point(14, 99);
            AlarmReset31.Name = "AlarmReset31";
            AlarmReset31.Size = new System.Drawing.Size(70, 16);
            AlarmReset31.TabIndex = 1;
            AlarmReset31.Text = "报警清除";
            AlarmReset31.UseVisualStyleBackColor = true;
            // 
            // ServoOn31
            // 
            ServoOn31.AutoCheck = false;
            ServoOn31.AutoSize = true;
            ServoOn31.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn31.Location = new System.Drawing.Point(14, 85);
            ServoOn31.Name = "ServoOn31";
            ServoOn31.Size = new System.Drawing.Size(58, 16);
            ServoOn31.TabIndex = 1;
            ServoOn31.Text = "伺服ON";
            ServoOn31.UseVisualStyleBackColor = true;
            // 
            // AxisEnable31
            // 
            AxisEnable31.AutoCheck = false;
            AxisEnable31.AutoSize = true;
            AxisEnable31.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable31.Location = new System.Drawing.Point(14, 71);
            AxisEnable31.Name = "AxisEnable31";
            AxisEnable31.Size = new System.Drawing.Size(58, 16);
            AxisEnable31.TabIndex = 1;
            AxisEnable31.Text = "轴使能";
            AxisEnable31.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm31
            // 
            AxisAlarm31.AutoSize = true;
            AxisAlarm31.Location = new System.Drawing.Point(13, 54);
            AxisAlarm31.Name = "AxisAlarm31";
            AxisAlarm31.Size = new System.Drawing.Size(72, 16);
            AxisAlarm31.TabIndex = 1;
            AxisAlarm31.Tag = "31";
            AxisAlarm31.Text = "伺服报警";
            AxisAlarm31.UseVisualStyleBackColor = true;
            AxisAlarm31.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS32
            // 
            ADDRESS32.Location = new System.Drawing.Point(82, 121);
            ADDRESS32.Name = "ADDRESS32";
            ADDRESS32.Size = new System.Drawing.Size(89, 20);
            ADDRESS32.TabIndex = 12;
            ADDRESS32.Text = "ID32: 0x00";
            ADDRESS32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS32.UseMnemonic = false;
            // 
            // AxisText31
            // 
            AxisText31.Location = new System.Drawing.Point(7, 21);
            AxisText31.Name = "AxisText31";
            AxisText31.Size = new System.Drawing.Size(115, 30);
            AxisText31.TabIndex = 0;
            AxisText31.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText31.UseMnemonic = false;
            // 
            // ID32
            // 
            ID32.AutoSize = true;
            ID32.Location = new System.Drawing.Point(12, 125);
            ID32.Name = "ID32";
            ID32.Size = new System.Drawing.Size(77, 12);
            ID32.TabIndex = 11;
            ID32.Text = "轴32站地址：";
            // 
            // groupBox33
            // 
            groupBox33.Controls.Add(AlarmReset30);
            groupBox33.Controls.Add(ServoOn30);
            groupBox33.Controls.Add(AxisEnable30);
            groupBox33.Controls.Add(AxisAlarm30);
            groupBox33.Controls.Add(ADDRESS31);
            groupBox33.Controls.Add(AxisText30);
            groupBox33.Controls.Add(ID31);
            groupBox33.Location = new System.Drawing.Point(372, 6);
            groupBox33.Name = "groupBox33";
            groupBox33.Size = new System.Drawing.Size(177, 147);
            groupBox33.TabIndex = 45;
            groupBox33.TabStop = false;
            groupBox33.Text = "轴31";
            // 
            // AlarmReset30
            // 
            AlarmReset30.AutoCheck = false;
            AlarmReset30.AutoSize = true;
            AlarmReset30.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset30.Location = new System.Drawing.Point(14, 99);
            AlarmReset30.Name = "AlarmReset30";
            AlarmReset30.Size = new System.Drawing.Size(70, 16);
            AlarmReset30.TabIndex = 1;
            AlarmReset30.Text = "报警清除";
            AlarmReset30.UseVisualStyleBackColor = true;
            // 
            // ServoOn30
            // 
            ServoOn30.AutoCheck = false;
            ServoOn30.AutoSize = true;
            ServoOn30.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn30.Location = new System.Drawing.Point(14, 85);
            ServoOn30.Name = "ServoOn30";
            ServoOn30.Size = new System.Drawing.Size(58, 16);
            ServoOn30.TabIndex = 1;
            ServoOn30.Text = "伺服ON";
            ServoOn30.UseVisualStyleBackColor = true;
            // 
            // AxisEnable30
            // 
            AxisEnable30.AutoCheck = false;
            AxisEnable30.AutoSize = true;
            AxisEnable30.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable30.Location = new System.Drawing.Point(14, 71);
            AxisEnable30.Name = "AxisEnable30";
            AxisEnable30.Size = new System.Drawing.Size(58, 16);
            AxisEnable30.TabIndex = 1;
            AxisEnable30.Text = "轴使能";
            AxisEnable30.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm30
            // 
            AxisAlarm30.AutoSize = true;
            AxisAlarm30.Location = new System.Drawing.Point(13, 54);
            AxisAlarm30.Name = "AxisAlarm30";
            AxisAlarm30.Size = new System.Drawing.Size(72, 16);
            AxisAlarm30.TabIndex = 1;
            AxisAlarm30.Tag = "30";
            AxisAlarm30.Text = "伺服报警";
            AxisAlarm30.UseVisualStyleBackColor = true;
            AxisAlarm30.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS31
            // 
            ADDRESS31.Location = new System.Drawing.Point(82, 121);
            ADDRESS31.Name = "ADDRESS31";
            ADDRESS31.Size = new System.Drawing.Size(89, 20);
            ADDRESS31.TabIndex = 12;
            ADDRESS31.Text = "ID31: 0x00";
            ADDRESS31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS31.UseMnemonic = false;
            // 
            // AxisText30
            // 
            AxisText30.Location = new System.Drawing.Point(7, 21);
            AxisText30.Name = "AxisText30";
            AxisText30.Size = new System.Drawing.Size(115, 30);
            AxisText30.TabIndex = 0;
            AxisText30.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText30.UseMnemonic = false;
            // 
            // ID31
            // 
            ID31.AutoSize = true;
            ID31.Location = new System.Drawing.Point(12, 125);
            ID31.Name = "ID31";
            ID31.Size = new System.Drawing.Size(77, 12);
            ID31.TabIndex = 11;
            ID31.Text = "轴31站地址：";
            // 
            // groupBox32
            // 
            groupBox32.Controls.Add(AlarmReset29);
            groupBox32.Controls.Add(ServoOn29);
            groupBox32.Controls.Add(AxisEnable29);
            groupBox32.Controls.Add(AxisAlarm29);
            groupBox32.Controls.Add(ADDRESS30);
            groupBox32.Controls.Add(AxisText29);
            groupBox32.Controls.Add(ID30);
            groupBox32.Location = new System.Drawing.Point(189, 6);
            groupBox32.Name = "groupBox32";
            groupBox32.Size = new System.Drawing.Size(177, 147);
            groupBox32.TabIndex = 44;
            groupBox32.TabStop = false;
            groupBox32.Text = "轴30";
            // 
            // AlarmReset29
            // 
            AlarmReset29.AutoCheck = false;
            AlarmReset29.AutoSize = true;
            AlarmReset29.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset29.Location = new System.Drawing.Point(14, 99);
            AlarmReset29.Name = "AlarmReset29";
            AlarmReset29.Size = new System.Drawing.Size(70, 16);
            AlarmReset29.TabIndex = 1;
            AlarmReset29.Text = "报警清除";
            AlarmReset29.UseVisualStyleBackColor = true;
            // 
            // ServoOn29
            // 
            ServoOn29.AutoCheck = false;
            ServoOn29.AutoSize = true;
            ServoOn29.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn29.Location = new System.Drawing.Point(14, 85);
            ServoOn29.Name = "ServoOn29";
            ServoOn29.Size = new System.Drawing.Size(58, 16);
            ServoOn29.TabIndex = 1;
            ServoOn29.Text = "伺服ON";
            ServoOn29.UseVisualStyleBackColor = true;
            // 
            // AxisEnable29
            // 
            AxisEnable29.AutoCheck = false;
            AxisEnable29.AutoSize = true;
            AxisEnable29.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable29.Location = new System.Drawing.Point(14, 71);
            AxisEnable29.Name = "AxisEnable29";
            AxisEnable29.Size = new System.Drawing.Size(58, 16);
            AxisEnable29.TabIndex = 1;
            AxisEnable29.Text = "轴使能";
            AxisEnable29.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm29
            // 
            AxisAlarm29.AutoSize = true;
            AxisAlarm29.Location = new System.Drawing.Point(13, 54);
            AxisAlarm29.Name = "AxisAlarm29";
            AxisAlarm29.Size = new System.Drawing.Size(72, 16);
            AxisAlarm29.TabIndex = 1;
            AxisAlarm29.Tag = "29";
            AxisAlarm29.Text = "伺服报警";
            AxisAlarm29.UseVisualStyleBackColor = true;
            AxisAlarm29.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS30
            // 
            ADDRESS30.Location = new System.Drawing.Point(82, 121);
            ADDRESS30.Name = "ADDRESS30";
            ADDRESS30.Size = new System.Drawing.Size(89, 20);
            ADDRESS30.TabIndex = 12;
            ADDRESS30.Text = "ID30: 0x00";
            ADDRESS30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS30.UseMnemonic = false;
            // 
            // AxisText29
            // 
            AxisText29.Location = new System.Drawing.Point(7, 21);
            AxisText29.Name = "AxisText29";
            AxisText29.Size = new System.Drawing.Size(115, 30);
            AxisText29.TabIndex = 0;
            AxisText29.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText29.UseMnemonic = false;
            // 
            // ID30
            // 
            ID30.AutoSize = true;
            ID30.Location = new System.Drawing.Point(12, 125);
            ID30.Name = "ID30";
            ID30.Size = new System.Drawing.Size(77, 12);
            ID30.TabIndex = 11;
            ID30.Text = "轴30站地址：";
            // 
            // groupBox31
            // 
            groupBox31.Controls.Add(AlarmReset28);
            groupBox31.Controls.Add(ServoOn28);
            groupBox31.Controls.Add(AxisEnable28);
            groupBox31.Controls.Add(AxisAlarm28);
            groupBox31.Controls.Add(ADDRESS29);
            groupBox31.Controls.Add(AxisText28);
            groupBox31.Controls.Add(ID29);
            groupBox31.Location = new System.Drawing.Point(6, 6);
            groupBox31.Name = "groupBox31";
            groupBox31.Size = new System.Drawing.Size(177, 147);
            groupBox31.TabIndex = 43;
            groupBox31.TabStop = false;
            groupBox31.Text = "轴29";
            // 
            // AlarmReset28
            // 
            AlarmReset28.AutoCheck = false;
            AlarmReset28.AutoSize = true;
            AlarmReset28.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AlarmReset28.Location = new System.Drawing.Point(14, 99);
            AlarmReset28.Name = "AlarmReset28";
            AlarmReset28.Size = new System.Drawing.Size(70, 16);
            AlarmReset28.TabIndex = 1;
            AlarmReset28.Text = "报警清除";
            AlarmReset28.UseVisualStyleBackColor = true;
            // 
            // ServoOn28
            // 
            ServoOn28.AutoCheck = false;
            ServoOn28.AutoSize = true;
            ServoOn28.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ServoOn28.Location = new System.Drawing.Point(14, 85);
            ServoOn28.Name = "ServoOn28";
            ServoOn28.Size = new System.Drawing.Size(58, 16);
            ServoOn28.TabIndex = 1;
            ServoOn28.Text = "伺服ON";
            ServoOn28.UseVisualStyleBackColor = true;
            // 
            // AxisEnable28
            // 
            AxisEnable28.AutoCheck = false;
            AxisEnable28.AutoSize = true;
            AxisEnable28.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            AxisEnable28.Location = new System.Drawing.Point(14, 71);
            AxisEnable28.Name = "AxisEnable28";
            AxisEnable28.Size = new System.Drawing.Size(58, 16);
            AxisEnable28.TabIndex = 1;
            AxisEnable28.Text = "轴使能";
            AxisEnable28.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm28
            // 
            AxisAlarm28.AutoSize = true;
            AxisAlarm28.Location = new System.Drawing.Point(13, 54);
            AxisAlarm28.Name = "AxisAlarm28";
            AxisAlarm28.Size = new System.Drawing.Size(72, 16);
            AxisAlarm28.TabIndex = 1;
            AxisAlarm28.Tag = "28";
            AxisAlarm28.Text = "伺服报警";
            AxisAlarm28.UseVisualStyleBackColor = true;
            AxisAlarm28.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
            // 
            // ADDRESS29
            // 
            ADDRESS29.Location = new System.Drawing.Point(82, 121);
            ADDRESS29.Name = "ADDRESS29";
            ADDRESS29.Size = new System.Drawing.Size(89, 20);
            ADDRESS29.TabIndex = 12;
            ADDRESS29.Text = "ID29: 0x00";
            ADDRESS29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ADDRESS29.UseMnemonic = false;
            // 
            // AxisText28
            // 
            AxisText28.Location = new System.Drawing.Point(7, 21);
            AxisText28.Name = "AxisText28";
            AxisText28.Size = new System.Drawing.Size(115, 30);
            AxisText28.TabIndex = 0;
            AxisText28.Text = "C: 0x00\r\nF: 0x00\r\n";
            AxisText28.UseMnemonic = false;
            // 
            // ID29
            // 
            ID29.AutoSize = true;
            ID29.Location = new System.Drawing.Point(12, 125);
            ID29.Name = "ID29";
            ID29.Size = new System.Drawing.Size(77, 12);
            ID29.TabIndex = 11;
            ID29.Text = "轴29站地址：";
            // 
            // flowLayoutPanel13
            // 
            flowLayoutPanel13.Controls.Add(X28);
            flowLayoutPanel13.Controls.Add(X29);
            flowLayoutPanel13.Controls.Add(X30);
            flowLayoutPanel13.Controls.Add(X31);
            flowLayoutPanel13.Font = new System.Drawing.Font("宋体", 9F);
            flowLayoutPanel13.Location = new System.Drawing.Point(9, 42);
            flowLayoutPanel13.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanel13.Name = "flowLayoutPanel13";
            flowLayoutPanel13.Size = new System.Drawing.Size(128, 32);
            flowLayoutPanel13.TabIndex = 3;
            // 
            // X28
            // 
            X28.AutoSize = true;
            X28.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X28.Location = new System.Drawing.Point(1, 1);
            X28.Margin = new System.Windows.Forms.Padding(1);
            X28.Name = "X28";
            X28.Size = new System.Drawing.Size(27, 30);
            X28.TabIndex = 0;
            X28.Text = "X28";
            X28.UseVisualStyleBackColor = true;
            X28.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X29
            // 
            X29.AutoSize = true;
            X29.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X29.Location = new System.Drawing.Point(30, 1);
            X29.Margin = new System.Windows.Forms.Padding(1);
            X29.Name = "X29";
            X29.Size = new System.Drawing.Size(27, 30);
            X29.TabIndex = 0;
            X29.Text = "X29";
            X29.UseVisualStyleBackColor = true;
            X29.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X30
            // 
            X30.AutoSize = true;
            X30.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X30.Location = new System.Drawing.Point(59, 1);
            X30.Margin = new System.Windows.Forms.Padding(1);
            X30.Name = "X30";
            X30.Size = new System.Drawing.Size(27, 30);
            X30.TabIndex = 0;
            X30.Text = "X30";
            X30.UseVisualStyleBackColor = true;
            X30.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X31
            // 
            X31.AutoSize = true;
            X31.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X31.Location = new System.Drawing.Point(88, 1);
            X31.Margin = new System.Windows.Forms.Padding(1);
            X31.Name = "X31";
            X31.Size = new System.Drawing.Size(27, 30);
            X31.TabIndex = 0;
            X31.Text = "X31";
            X31.UseVisualStyleBackColor = true;
            X31.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // flowLayoutPanel14
            // 
            flowLayoutPanel14.Controls.Add(X32);
            flowLayoutPanel14.Controls.Add(X33);
            flowLayoutPanel14.Controls.Add(X34);
            flowLayoutPanel14.Controls.Add(X35);
            flowLayoutPanel14.Font = new System.Drawing.Font("宋体", 9F);
            flowLayoutPanel14.Location = new System.Drawing.Point(138, 42);
            flowLayoutPanel14.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanel14.Name = "flowLayoutPanel14";
            flowLayoutPanel14.Size = new System.Drawing.Size(128, 32);
            flowLayoutPanel14.TabIndex = 3;
            // 
            // X32
            // 
            X32.AutoSize = true;
            X32.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X32.Location = new System.Drawing.Point(1, 1);
            X32.Margin = new System.Windows.Forms.Padding(1);
            X32.Name = "X32";
            X32.Size = new System.Drawing.Size(27, 30);
            X32.TabIndex = 0;
            X32.Text = "X32";
            X32.UseVisualStyleBackColor = true;
            X32.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X33
            // 
            X33.AutoSize = true;
            X33.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X33.Location = new System.Drawing.Point(30, 1);
            X33.Margin = new System.Windows.Forms.Padding(1);
            X33.Name = "X33";
            X33.Size = new System.Drawing.Size(27, 30);
            X33.TabIndex = 0;
            X33.Text = "X33";
            X33.UseVisualStyleBackColor = true;
            X33.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X34
            // 
            X34.AutoSize = true;
            X34.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X34.Location = new System.Drawing.Point(59, 1);
            X34.Margin = new System.Windows.Forms.Padding(1);
            X34.Name = "X34";
            X34.Size = new System.Drawing.Size(27, 30);
            X34.TabIndex = 0;
            X34.Text = "X34";
            X34.UseVisualStyleBackColor = true;
            X34.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X35
            // 
            X35.AutoSize = true;
            X35.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X35.Location = new System.Drawing.Point(88, 1);
            X35.Margin = new System.Windows.Forms.Padding(1);
            X35.Name = "X35";
            X35.Size = new System.Drawing.Size(27, 30);
            X35.TabIndex = 0;
            X35.Text = "X35";
            X35.UseVisualStyleBackColor = true;
            X35.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X36
            // 
            X36.AutoSize = true;
            X36.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X36.Location = new System.Drawing.Point(267, 43);
            X36.Margin = new System.Windows.Forms.Padding(1);
            X36.Name = "X36";
            X36.Size = new System.Drawing.Size(27, 30);
            X36.TabIndex = 1;
            X36.Text = "X36";
            X36.UseVisualStyleBackColor = true;
            X36.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // X37
            // 
            X37.AutoSize = true;
            X37.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            X37.Location = new System.Drawing.Point(295, 43);
            X37.Margin = new System.Windows.Forms.Padding(1);
            X37.Name = "X37";
            X37.Size = new System.Drawing.Size(27, 30);
            X37.TabIndex = 68;
            X37.Text = "X37";
            X37.UseVisualStyleBackColor = true;
            X37.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
            // 
            // flowLayoutPanel15
            // 
            flowLayoutPanel15.Controls.Add(Y08);
            flowLayoutPanel15.Controls.Add(Y09);
            flowLayoutPanel15.Controls.Add(Y10);
            flowLayoutPanel15.Controls.Add(Y11);
            flowLayoutPanel15.Font = new System.Drawing.Font("宋体", 9F);
            flowLayoutPanel15.Location = new System.Drawing.Point(265, 312);
            flowLayoutPanel15.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanel15.Name = "flowLayoutPanel15";
            flowLayoutPanel15.Size = new System.Drawing.Size(128, 32);
            flowLayoutPanel15.TabIndex = 3;
            // 
            // Y08
            // 
            Y08.AutoCheck = false;
            Y08.AutoSize = true;
            Y08.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            Y08.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            Y08.Location = new System.Drawing.Point(1, 1);
            Y08.Margin = new System.Windows.Forms.Padding(1);
            Y08.Name = "Y08";
            Y08.Size = new System.Drawing.Size(27, 28);
            Y08.TabIndex = 0;
            Y08.Text = "Y08";
            Y08.UseVisualStyleBackColor = true;
            // 
            // Y09
            // 
            Y09.AutoCheck = false;
            Y09.AutoSize = true;
            Y09.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            Y09.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            Y09.Location = new System.Drawing.Point(30, 1);
            Y09.Margin = new System.Windows.Forms.Padding(1);
            Y09.Name = "Y09";
            Y09.Size = new System.Drawing.Size(27, 28);
            Y09.TabIndex = 0;
            Y09.Text = "Y09";
            Y09.UseVisualStyleBackColor = true;
            // 
            // Y10
            // 
            Y10.AutoCheck = false;
            Y10.AutoSize = true;
            Y10.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            Y10.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            Y10.Location = new System.Drawing.Point(59, 1);
            Y10.Margin = new System.Windows.Forms.Padding(1);
            Y10.Name = "Y10";
            Y10.Size = new System.Drawing.Size(27, 28);
            Y10.TabIndex = 0;
            Y10.Text = "Y10";
            Y10.UseVisualStyleBackColor = true;
            // 
            // Y11
            // 
            Y11.AutoCheck = false;
            Y11.AutoSize = true;
            Y11.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            Y11.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            Y11.Location = new System.Drawing.Point(88, 1);
            Y11.Margin = new System.Windows.Forms.Padding(1);
            Y11.Name = "Y11";
            Y11.Size = new System.Drawing.Size(27, 28);
            Y11.TabIndex = 0;
            Y11.Text = "Y11";
            Y11.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel16
            // 
            flowLayoutPanel16.Controls.Add(Y12);
            flowLayoutPanel16.Controls.Add(Y13);
            flowLayoutPanel16.Controls.Add(Y14);
            flowLayoutPanel16.Controls.Add(Y15);
            flowLayoutPanel16.Font = new System.Drawing.Font("宋体", 9F);
            flowLayoutPanel16.Location = new System.Drawing.Point(393, 313);
            flowLayoutPanel16.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanel16.Name = "flowLayoutPanel16";
            flowLayoutPanel16.Size = new System.Drawing.Size(128, 32);
            flowLayoutPanel16.TabIndex = 69;
            // 
            // Y12
            // 
            Y12.AutoCheck = false;
            Y12.AutoSize = true;
            Y12.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            Y12.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            Y12.Location = new System.Drawing.Point(1, 1);
            Y12.Margin = new System.Windows.Forms.Padding(1);
            Y12.Name = "Y12";
            Y12.Size = new System.Drawing.Size(27, 28);
            Y12.TabIndex = 0;
            Y12.Text = "Y12";
            Y12.UseVisualStyleBackColor = true;
            // 
            // Y13
            // 
            Y13.AutoCheck = false;
            Y13.AutoSize = true;
            Y13.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            Y13.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            Y13.Location = new System.Drawing.Point(30, 1);
            Y13.Margin = new System.Windows.Forms.Padding(1);
            Y13.Name = "Y13";
            Y13.Size = new System.Drawing.Size(27, 28);
            Y13.TabIndex = 0;
            Y13.Text = "Y13";
            Y13.UseVisualStyleBackColor = true;
            // 
            // Y14
            // 
            Y14.AutoCheck = false;
            Y14.AutoSize = true;
            Y14.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            Y14.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            Y14.Location = new System.Drawing.Point(59, 1);
            Y14.Margin = new System.Windows.Forms.Padding(1);
            Y14.Name = "Y14";
            Y14.Size = new System.Drawing.Size(27, 28);
            Y14.TabIndex = 0;
            Y14.Text = "Y14";
            Y14.UseVisualStyleBackColor = true;
            // 
            // Y15
            // 
            Y15.AutoCheck = false;
            Y15.AutoSize = true;
            Y15.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            Y15.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            Y15.Location = new System.Drawing.Point(88, 1);
            Y15.Margin = new System.Windows.Forms.Padding(1);
            Y15.Name = "Y15";
            Y15.Size = new System.Drawing.Size(27, 28);
            Y15.TabIndex = 0;
            Y15.Text = "Y15";
            Y15.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel17
            // 
            flowLayoutPanel17.Controls.Add(Y16);
            flowLayoutPanel17.Controls.Add(Y17);
            flowLayoutPanel17.Font = new System.Drawing.Font("宋体", 9F);
            flowLayoutPanel17.Location = new System.Drawing.Point(521, 313);
            flowLayoutPanel17.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanel17.Name = "flowLayoutPanel17";
            flowLayoutPanel17.Size = new System.Drawing.Size(128, 32);
            flowLayoutPanel17.TabIndex = 4;
            // 
            // Y16
            // 
            Y16.AutoCheck = false;
            Y16.AutoSize = true;
            Y16.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            Y16.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            Y16.Location = new System.Drawing.Point(1, 1);
            Y16.Margin = new System.Windows.Forms.Padding(1);
            Y16.Name = "Y16";
            Y16.Size = new System.Drawing.Size(27, 28);
            Y16.TabIndex = 0;
            Y16.Text = "Y16";
            Y16.UseVisualStyleBackColor = true;
            // 
            // Y17
            // 
            Y17.AutoCheck = false;
            Y17.AutoSize = true;
            Y17.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            Y17.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            Y17.Location = new System.Drawing.Point(30, 1);
            Y17.Margin = new System.Windows.Forms.Padding(1);
            Y17.Name = "Y17";
            Y17.Size = new System.Drawing.Size(27, 28);
            Y17.TabIndex = 0;
            Y17.Text = "Y17";
            Y17.UseVisualStyleBackColor = true;
            // 
            // FormLambda21E
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(923, 427);
            Controls.Add(flowLayoutPanel16);
            Controls.Add(X37);
            Controls.Add(flowLayoutPanel17);
            Controls.Add(flowLayoutPanel15);
            Controls.Add(X36);
            Controls.Add(flowLayoutPanel14);
            Controls.Add(flowLayoutPanel13);
            Controls.Add(tabControl1);
            Controls.Add(groupBox6);
            Controls.Add(groupBox14);
            Controls.Add(communication);
            Controls.Add(CYCLE);
            Controls.Add(button1);
            Controls.Add(Parameters);
            Controls.Add(statusStrip1);
            Controls.Add(Comm);
            Controls.Add(AVC);
            Controls.Add(flowLayoutPanel9);
            Controls.Add(flowLayoutPanel8);
            Controls.Add(flowLayoutPanel7);
            Controls.Add(flowLayoutPanel6);
            Controls.Add(flowLayoutPanel5);
            Controls.Add(flowLayoutPanel4);
            Controls.Add(flowLayoutPanel3);
            Controls.Add(flowLayoutPanel2);
            Controls.Add(flowLayoutPanel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            Icon = ((System.Drawing.Icon)resources.GetObject("$this.Icon"));
            MaximizeBox = false;
            Name = "FormLambda21E";
            Text = "Lambda 仿真器";
            Load += new System.EventHandler(FormLambda21E_Load);
            Closed += new System.EventHandler(FormLambda21E_Close);
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            flowLayoutPanel2.ResumeLayout(false);
            flowLayoutPanel2.PerformLayout();
            flowLayoutPanel3.ResumeLayout(false);
            flowLayoutPanel3.PerformLayout();
            flowLayoutPanel4.ResumeLayout(false);
            flowLayoutPanel4.PerformLayout();
            flowLayoutPanel5.ResumeLayout(false);
            flowLayoutPanel5.PerformLayout();
            flowLayoutPanel6.ResumeLayout(false);
            flowLayoutPanel6.PerformLayout();
            flowLayoutPanel7.ResumeLayout(false);
            flowLayoutPanel7.PerformLayout();
            flowLayoutPanel8.ResumeLayout(false);
            flowLayoutPanel8.PerformLayout();
            flowLayoutPanel9.ResumeLayout(false);
            flowLayoutPanel9.PerformLayout();
            groupBox6.ResumeLayout(false);
            flowLayoutPanel10.ResumeLayout(false);
            flowLayoutPanel11.ResumeLayout(false);
            groupBox14.ResumeLayout(false);
            flowLayoutPanel12.ResumeLayout(false);
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            groupBox9.ResumeLayout(false);
            groupBox9.PerformLayout();
            groupBox8.ResumeLayout(false);
            groupBox8.PerformLayout();
            groupBox7.ResumeLayout(false);
            groupBox7.PerformLayout();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            tabPage2.ResumeLayout(false);
            groupBox13.ResumeLayout(false);
            groupBox13.PerformLayout();
            groupBox12.ResumeLayout(false);
            groupBox12.PerformLayout();
            groupBox11.ResumeLayout(false);
            groupBox11.PerformLayout();
            groupBox10.ResumeLayout(false);
            groupBox10.PerformLayout();
            tabPage3.ResumeLayout(false);
            groupBox21.ResumeLayout(false);
            groupBox21.PerformLayout();
            groupBox20.ResumeLayout(false);
            groupBox20.PerformLayout();
            groupBox19.ResumeLayout(false);
            groupBox19.PerformLayout();
            groupBox18.ResumeLayout(false);
            groupBox18.PerformLayout();
            tabPage4.ResumeLayout(false);
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            tabPage5.ResumeLayout(false);
            groupBox15.ResumeLayout(false);
            groupBox15.PerformLayout();
            groupBox22.ResumeLayout(false);
            groupBox22.PerformLayout();
            groupBox17.ResumeLayout(false);
            groupBox17.PerformLayout();
            groupBox16.ResumeLayout(false);
            groupBox16.PerformLayout();
            tabPage6.ResumeLayout(false);
            groupBox26.ResumeLayout(false);
            groupBox26.PerformLayout();
            groupBox25.ResumeLayout(false);
            groupBox25.PerformLayout();
            groupBox24.ResumeLayout(false);
            groupBox24.PerformLayout();
            groupBox23.ResumeLayout(false);
            groupBox23.PerformLayout();
            tabPage7.ResumeLayout(false);
            groupBox30.ResumeLayout(false);
            groupBox30.PerformLayout();
            groupBox29.ResumeLayout(false);
            groupBox29.PerformLayout();
            groupBox28.ResumeLayout(false);
            groupBox28.PerformLayout();
            groupBox27.ResumeLayout(false);
            groupBox27.PerformLayout();
            tabPage8.ResumeLayout(false);
            groupBox34.ResumeLayout(false);
            groupBox34.PerformLayout();
            groupBox33.ResumeLayout(false);
            groupBox33.PerformLayout();
            groupBox32.ResumeLayout(false);
            groupBox32.PerformLayout();
            groupBox31.ResumeLayout(false);
            groupBox31.PerformLayout();
            flowLayoutPanel13.ResumeLayout(false);
            flowLayoutPanel13.PerformLayout();
            flowLayoutPanel14.ResumeLayout(false);
            flowLayoutPanel14.PerformLayout();
            flowLayoutPanel15.ResumeLayout(false);
            flowLayoutPanel15.PerformLayout();
            flowLayoutPanel16.ResumeLayout(false);
            flowLayoutPanel16.PerformLayout();
            flowLayoutPanel17.ResumeLayout(false);
            flowLayoutPanel17.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
