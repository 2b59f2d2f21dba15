using System.Windows.Forms;
using System.Drawing;

namespace Simulator
{
    public partial class FormLambda22E_04:Form
    {
        private void InitializeComponent()
        {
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
            this.flowLayoutPanel8 = new System.Windows.Forms.FlowLayoutPanel();
            this.Y04 = new System.Windows.Forms.CheckBox();
            this.Y05 = new System.Windows.Forms.CheckBox();
            this.Y06 = new System.Windows.Forms.CheckBox();
            this.Y07 = new System.Windows.Forms.CheckBox();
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
            this.flowLayoutPanel13 = new System.Windows.Forms.FlowLayoutPanel();
            this.X28 = new System.Windows.Forms.CheckBox();
            this.X29 = new System.Windows.Forms.CheckBox();
            this.X30 = new System.Windows.Forms.CheckBox();
            this.X31 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel14 = new System.Windows.Forms.FlowLayoutPanel();
            this.X32 = new System.Windows.Forms.CheckBox();
            this.X33 = new System.Windows.Forms.CheckBox();
            this.X34 = new System.Windows.Forms.CheckBox();
            this.X35 = new System.Windows.Forms.CheckBox();
            this.X36 = new System.Windows.Forms.CheckBox();
            this.X37 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel15 = new System.Windows.Forms.FlowLayoutPanel();
            this.Y08 = new System.Windows.Forms.CheckBox();
            this.Y09 = new System.Windows.Forms.CheckBox();
            this.Y10 = new System.Windows.Forms.CheckBox();
            this.Y11 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel16 = new System.Windows.Forms.FlowLayoutPanel();
            this.Y12 = new System.Windows.Forms.CheckBox();
            this.Y13 = new System.Windows.Forms.CheckBox();
            this.Y14 = new System.Windows.Forms.CheckBox();
            this.Y15 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel17 = new System.Windows.Forms.FlowLayoutPanel();
            this.Y16 = new System.Windows.Forms.CheckBox();
            this.Y17 = new System.Windows.Forms.CheckBox();
            this.groupBox35 = new System.Windows.Forms.GroupBox();
            this.FIn24 = new System.Windows.Forms.CheckBox();
            this.FIn47 = new System.Windows.Forms.CheckBox();
            this.FIn46 = new System.Windows.Forms.CheckBox();
            this.FIn45 = new System.Windows.Forms.CheckBox();
            this.FIn44 = new System.Windows.Forms.CheckBox();
            this.FIn43 = new System.Windows.Forms.CheckBox();
            this.FIn42 = new System.Windows.Forms.CheckBox();
            this.FIn41 = new System.Windows.Forms.CheckBox();
            this.FIn40 = new System.Windows.Forms.CheckBox();
            this.FIn39 = new System.Windows.Forms.CheckBox();
            this.FIn38 = new System.Windows.Forms.CheckBox();
            this.FIn37 = new System.Windows.Forms.CheckBox();
            this.FIn36 = new System.Windows.Forms.CheckBox();
            this.FIn35 = new System.Windows.Forms.CheckBox();
            this.FIn34 = new System.Windows.Forms.CheckBox();
            this.FIn33 = new System.Windows.Forms.CheckBox();
            this.FIn32 = new System.Windows.Forms.CheckBox();
            this.FIn31 = new System.Windows.Forms.CheckBox();
            this.FIn30 = new System.Windows.Forms.CheckBox();
            this.FIn29 = new System.Windows.Forms.CheckBox();
            this.FIn28 = new System.Windows.Forms.CheckBox();
            this.FIn27 = new System.Windows.Forms.CheckBox();
            this.FIn26 = new System.Windows.Forms.CheckBox();
            this.FIn25 = new System.Windows.Forms.CheckBox();
            this.FIn16 = new System.Windows.Forms.CheckBox();
            this.FIn17 = new System.Windows.Forms.CheckBox();
            this.FIn18 = new System.Windows.Forms.CheckBox();
            this.FIn19 = new System.Windows.Forms.CheckBox();
            this.FIn20 = new System.Windows.Forms.CheckBox();
            this.FIn21 = new System.Windows.Forms.CheckBox();
            this.FIn22 = new System.Windows.Forms.CheckBox();
            this.FIn23 = new System.Windows.Forms.CheckBox();
            this.FIn0 = new System.Windows.Forms.CheckBox();
            this.FIn1 = new System.Windows.Forms.CheckBox();
            this.FIn2 = new System.Windows.Forms.CheckBox();
            this.FIn3 = new System.Windows.Forms.CheckBox();
            this.FIn4 = new System.Windows.Forms.CheckBox();
            this.FIn5 = new System.Windows.Forms.CheckBox();
            this.FIn6 = new System.Windows.Forms.CheckBox();
            this.FIn7 = new System.Windows.Forms.CheckBox();
            this.FIn8 = new System.Windows.Forms.CheckBox();
            this.FIn9 = new System.Windows.Forms.CheckBox();
            this.FIn10 = new System.Windows.Forms.CheckBox();
            this.FIn11 = new System.Windows.Forms.CheckBox();
            this.FIn12 = new System.Windows.Forms.CheckBox();
            this.FIn13 = new System.Windows.Forms.CheckBox();
            this.FIn14 = new System.Windows.Forms.CheckBox();
            this.FIn15 = new System.Windows.Forms.CheckBox();
            this.groupBox36 = new System.Windows.Forms.GroupBox();
            this.FOut15 = new System.Windows.Forms.CheckBox();
            this.FOut14 = new System.Windows.Forms.CheckBox();
            this.FOut13 = new System.Windows.Forms.CheckBox();
            this.FOut12 = new System.Windows.Forms.CheckBox();
            this.FOut11 = new System.Windows.Forms.CheckBox();
            this.FOut10 = new System.Windows.Forms.CheckBox();
            this.FOut9 = new System.Windows.Forms.CheckBox();
            this.FOut8 = new System.Windows.Forms.CheckBox();
            this.FOut7 = new System.Windows.Forms.CheckBox();
            this.FOut6 = new System.Windows.Forms.CheckBox();
            this.FOut5 = new System.Windows.Forms.CheckBox();
            this.FOut4 = new System.Windows.Forms.CheckBox();
            this.FOut3 = new System.Windows.Forms.CheckBox();
            this.FOut2 = new System.Windows.Forms.CheckBox();
            this.FOut1 = new System.Windows.Forms.CheckBox();
            this.FOut0 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.flowLayoutPanel6.SuspendLayout();
            this.flowLayoutPanel7.SuspendLayout();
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
            this.flowLayoutPanel13.SuspendLayout();
            this.flowLayoutPanel14.SuspendLayout();
            this.flowLayoutPanel15.SuspendLayout();
            this.flowLayoutPanel16.SuspendLayout();
            this.flowLayoutPanel17.SuspendLayout();
            this.groupBox35.SuspendLayout();
            this.groupBox36.SuspendLayout();
            this.SuspendLayout();
            // 
            // X00
            // 
            this.X00.AutoSize = true;
            this.X00.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X00.Location = new System.Drawing.Point( 1, 1);
            this.X00.Margin = new System.Windows.Forms.Padding( 1);
            this.X00.Name = "X00";
            this.X00.Size = new System.Drawing.Size( 27, 30);
            this.X00.TabIndex = 0;
            this.X00.Text = "X00";
            this.X00.UseVisualStyleBackColor = true;
            this.X00.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X01
            // 
            this.X01.AutoSize = true;
            this.X01.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X01.Location = new System.Drawing.Point( 30, 1);
            this.X01.Margin = new System.Windows.Forms.Padding( 1);
            this.X01.Name = "X01";
            this.X01.Size = new System.Drawing.Size( 27, 30);
            this.X01.TabIndex = 0;
            this.X01.Text = "X01";
            this.X01.UseVisualStyleBackColor = true;
            this.X01.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add( this.X00);
            this.flowLayoutPanel1.Controls.Add( this.X01);
            this.flowLayoutPanel1.Controls.Add( this.X02);
            this.flowLayoutPanel1.Controls.Add(this.X03);
            this.flowLayoutPanel1.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel1.Location = new System.Drawing.Point( 9, 9);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding( 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size( 128, 32);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // X02
            // 
            this.X02.AutoSize = true;
            this.X02.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X02.Location = new System.Drawing.Point( 59, 1);
            this.X02.Margin = new System.Windows.Forms.Padding( 1);
            this.X02.Name = "X02";
            this.X02.Size = new System.Drawing.Size( 27, 30);
            this.X02.TabIndex = 0;
            this.X02.Text = "X02";
            this.X02.UseVisualStyleBackColor = true;
            this.X02.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X03
            // 
            this.X03.AutoSize = true;
            this.X03.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X03.Location = new System.Drawing.Point( 88, 1);
            this.X03.Margin = new System.Windows.Forms.Padding( 1);
            this.X03.Name = "X03";
            this.X03.Size = new System.Drawing.Size( 27, 30);
            this.X03.TabIndex = 0;
            this.X03.Text = "X03";
            this.X03.UseVisualStyleBackColor = true;
            this.X03.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add( this.X04);
            this.flowLayoutPanel2.Controls.Add( this.X05);
            this.flowLayoutPanel2.Controls.Add( this.X06);
            this.flowLayoutPanel2.Controls.Add(this.X07);
            this.flowLayoutPanel2.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel2.Location = new System.Drawing.Point( 137, 9);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding( 0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size( 128, 32);
            this.flowLayoutPanel2.TabIndex = 2;
            // 
            // X04
            // 
            this.X04.AutoSize = true;
            this.X04.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X04.Location = new System.Drawing.Point( 1, 1);
            this.X04.Margin = new System.Windows.Forms.Padding( 1);
            this.X04.Name = "X04";
            this.X04.Size = new System.Drawing.Size( 27, 30);
            this.X04.TabIndex = 0;
            this.X04.Text = "X04";
            this.X04.UseVisualStyleBackColor = true;
            this.X04.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X05
            // 
            this.X05.AutoSize = true;
            this.X05.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X05.Location = new System.Drawing.Point( 30, 1);
            this.X05.Margin = new System.Windows.Forms.Padding( 1);
            this.X05.Name = "X05";
            this.X05.Size = new System.Drawing.Size( 27, 30);
            this.X05.TabIndex = 0;
            this.X05.Text = "X05";
            this.X05.UseVisualStyleBackColor = true;
            this.X05.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X06
            // 
            this.X06.AutoSize = true;
            this.X06.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X06.Location = new System.Drawing.Point( 59, 1);
            this.X06.Margin = new System.Windows.Forms.Padding( 1);
            this.X06.Name = "X06";
            this.X06.Size = new System.Drawing.Size( 27, 30);
            this.X06.TabIndex = 0;
            this.X06.Text = "X06";
            this.X06.UseVisualStyleBackColor = true;
            this.X06.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X07
            // 
            this.X07.AutoSize = true;
            this.X07.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X07.Location = new System.Drawing.Point( 88, 1);
            this.X07.Margin = new System.Windows.Forms.Padding( 1);
            this.X07.Name = "X07";
            this.X07.Size = new System.Drawing.Size( 27, 30);
            this.X07.TabIndex = 0;
            this.X07.Text = "X07";
            this.X07.UseVisualStyleBackColor = true;
            this.X07.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add( this.X08);
            this.flowLayoutPanel3.Controls.Add( this.X09);
            this.flowLayoutPanel3.Controls.Add( this.X10);
            this.flowLayoutPanel3.Controls.Add(this.X11);
            this.flowLayoutPanel3.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel3.Location = new System.Drawing.Point( 265, 9);
            this.flowLayoutPanel3.Margin = new System.Windows.Forms.Padding( 0);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size( 128, 32);
            this.flowLayoutPanel3.TabIndex = 2;
            // 
            // X08
            // 
            this.X08.AutoSize = true;
            this.X08.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X08.Location = new System.Drawing.Point( 1, 1);
            this.X08.Margin = new System.Windows.Forms.Padding( 1);
            this.X08.Name = "X08";
            this.X08.Size = new System.Drawing.Size( 27, 30);
            this.X08.TabIndex = 0;
            this.X08.Text = "X08";
            this.X08.UseVisualStyleBackColor = true;
            this.X08.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X09
            // 
            this.X09.AutoSize = true;
            this.X09.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X09.Location = new System.Drawing.Point( 30, 1);
            this.X09.Margin = new System.Windows.Forms.Padding( 1);
            this.X09.Name = "X09";
            this.X09.Size = new System.Drawing.Size( 27, 30);
            this.X09.TabIndex = 0;
            this.X09.Text = "X09";
            this.X09.UseVisualStyleBackColor = true;
            this.X09.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X10
            // 
            this.X10.AutoSize = true;
            this.X10.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X10.Location = new System.Drawing.Point( 59, 1);
            this.X10.Margin = new System.Windows.Forms.Padding( 1);
            this.X10.Name = "X10";
            this.X10.Size = new System.Drawing.Size( 27, 30);
            this.X10.TabIndex = 0;
            this.X10.Text = "X10";
            this.X10.UseVisualStyleBackColor = true;
            this.X10.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X11
            // 
            this.X11.AutoSize = true;
            this.X11.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X11.Location = new System.Drawing.Point( 88, 1);
            this.X11.Margin = new System.Windows.Forms.Padding( 1);
            this.X11.Name = "X11";
            this.X11.Size = new System.Drawing.Size( 27, 30);
            this.X11.TabIndex = 0;
            this.X11.Text = "X11";
            this.X11.UseVisualStyleBackColor = true;
            this.X11.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Controls.Add( this.X12);
            this.flowLayoutPanel4.Controls.Add( this.X13);
            this.flowLayoutPanel4.Controls.Add( this.X14);
            this.flowLayoutPanel4.Controls.Add(this.X15);
            this.flowLayoutPanel4.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel4.Location = new System.Drawing.Point( 393, 9);
            this.flowLayoutPanel4.Margin = new System.Windows.Forms.Padding( 0);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size( 128, 32);
            this.flowLayoutPanel4.TabIndex = 2;
            // 
            // X12
            // 
            this.X12.AutoSize = true;
            this.X12.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X12.Location = new System.Drawing.Point( 1, 1);
            this.X12.Margin = new System.Windows.Forms.Padding( 1);
            this.X12.Name = "X12";
            this.X12.Size = new System.Drawing.Size( 27, 30);
            this.X12.TabIndex = 0;
            this.X12.Text = "X12";
            this.X12.UseVisualStyleBackColor = true;
            this.X12.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X13
            // 
            this.X13.AutoSize = true;
            this.X13.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X13.Location = new System.Drawing.Point( 30, 1);
            this.X13.Margin = new System.Windows.Forms.Padding( 1);
            this.X13.Name = "X13";
            this.X13.Size = new System.Drawing.Size( 27, 30);
            this.X13.TabIndex = 0;
            this.X13.Text = "X13";
            this.X13.UseVisualStyleBackColor = true;
            this.X13.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X14
            // 
            this.X14.AutoSize = true;
            this.X14.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X14.Location = new System.Drawing.Point( 59, 1);
            this.X14.Margin = new System.Windows.Forms.Padding( 1);
            this.X14.Name = "X14";
            this.X14.Size = new System.Drawing.Size( 27, 30);
            this.X14.TabIndex = 0;
            this.X14.Text = "X14";
            this.X14.UseVisualStyleBackColor = true;
            this.X14.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X15
            // 
            this.X15.AutoSize = true;
            this.X15.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X15.Location = new System.Drawing.Point( 88, 1);
            this.X15.Margin = new System.Windows.Forms.Padding( 1);
            this.X15.Name = "X15";
            this.X15.Size = new System.Drawing.Size( 27, 30);
            this.X15.TabIndex = 0;
            this.X15.Text = "X15";
            this.X15.UseVisualStyleBackColor = true;
            this.X15.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.Controls.Add( this.X16);
            this.flowLayoutPanel5.Controls.Add( this.X17);
            this.flowLayoutPanel5.Controls.Add( this.X18);
            this.flowLayoutPanel5.Controls.Add(this.X19);
            this.flowLayoutPanel5.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel5.Location = new System.Drawing.Point( 521, 9);
            this.flowLayoutPanel5.Margin = new System.Windows.Forms.Padding( 0);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            this.flowLayoutPanel5.Size = new System.Drawing.Size( 128, 32);
            this.flowLayoutPanel5.TabIndex = 2;
            // 
            // X16
            // 
            this.X16.AutoSize = true;
            this.X16.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X16.Location = new System.Drawing.Point( 1, 1);
            this.X16.Margin = new System.Windows.Forms.Padding( 1);
            this.X16.Name = "X16";
            this.X16.Size = new System.Drawing.Size( 27, 30);
            this.X16.TabIndex = 0;
            this.X16.Text = "X16";
            this.X16.UseVisualStyleBackColor = true;
            this.X16.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X17
            // 
            this.X17.AutoSize = true;
            this.X17.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X17.Location = new System.Drawing.Point( 30, 1);
            this.X17.Margin = new System.Windows.Forms.Padding( 1);
            this.X17.Name = "X17";
            this.X17.Size = new System.Drawing.Size( 27, 30);
            this.X17.TabIndex = 0;
            this.X17.Text = "X17";
            this.X17.UseVisualStyleBackColor = true;
            this.X17.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X18
            // 
            this.X18.AutoSize = true;
            this.X18.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X18.Location = new System.Drawing.Point( 59, 1);
            this.X18.Margin = new System.Windows.Forms.Padding( 1);
            this.X18.Name = "X18";
            this.X18.Size = new System.Drawing.Size( 27, 30);
            this.X18.TabIndex = 0;
            this.X18.Text = "X18";
            this.X18.UseVisualStyleBackColor = true;
            this.X18.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X19
            // 
            this.X19.AutoSize = true;
            this.X19.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X19.Location = new System.Drawing.Point( 88, 1);
            this.X19.Margin = new System.Windows.Forms.Padding( 1);
            this.X19.Name = "X19";
            this.X19.Size = new System.Drawing.Size( 27, 30);
            this.X19.TabIndex = 0;
            this.X19.Text = "X19";
            this.X19.UseVisualStyleBackColor = true;
            this.X19.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // flowLayoutPanel6
            // 
            this.flowLayoutPanel6.Controls.Add( this.X20);
            this.flowLayoutPanel6.Controls.Add( this.X21);
            this.flowLayoutPanel6.Controls.Add( this.X22);
            this.flowLayoutPanel6.Controls.Add(this.X23);
            this.flowLayoutPanel6.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel6.Location = new System.Drawing.Point( 649, 9);
            this.flowLayoutPanel6.Margin = new System.Windows.Forms.Padding( 0);
            this.flowLayoutPanel6.Name = "flowLayoutPanel6";
            this.flowLayoutPanel6.Size = new System.Drawing.Size( 128, 32);
            this.flowLayoutPanel6.TabIndex = 2;
            // 
            // X20
            // 
            this.X20.AutoSize = true;
            this.X20.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X20.Location = new System.Drawing.Point( 1, 1);
            this.X20.Margin = new System.Windows.Forms.Padding( 1);
            this.X20.Name = "X20";
            this.X20.Size = new System.Drawing.Size( 27, 30);
            this.X20.TabIndex = 0;
            this.X20.Text = "X20";
            this.X20.UseVisualStyleBackColor = true;
            this.X20.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X21
            // 
            this.X21.AutoSize = true;
            this.X21.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X21.Location = new System.Drawing.Point( 30, 1);
            this.X21.Margin = new System.Windows.Forms.Padding( 1);
            this.X21.Name = "X21";
            this.X21.Size = new System.Drawing.Size( 27, 30);
            this.X21.TabIndex = 0;
            this.X21.Text = "X21";
            this.X21.UseVisualStyleBackColor = true;
            this.X21.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X22
            // 
            this.X22.AutoSize = true;
            this.X22.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X22.Location = new System.Drawing.Point( 59, 1);
            this.X22.Margin = new System.Windows.Forms.Padding( 1);
            this.X22.Name = "X22";
            this.X22.Size = new System.Drawing.Size( 27, 30);
            this.X22.TabIndex = 0;
            this.X22.Text = "X22";
            this.X22.UseVisualStyleBackColor = true;
            this.X22.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X23
            // 
            this.X23.AutoSize = true;
            this.X23.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X23.Location = new System.Drawing.Point( 88, 1);
            this.X23.Margin = new System.Windows.Forms.Padding( 1);
            this.X23.Name = "X23";
            this.X23.Size = new System.Drawing.Size( 27, 30);
            this.X23.TabIndex = 0;
            this.X23.Text = "X23";
            this.X23.UseVisualStyleBackColor = true;
            this.X23.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // flowLayoutPanel7
            // 
            this.flowLayoutPanel7.Controls.Add( this.X24);
            this.flowLayoutPanel7.Controls.Add( this.X25);
            this.flowLayoutPanel7.Controls.Add( this.X26);
            this.flowLayoutPanel7.Controls.Add(this.X27);
            this.flowLayoutPanel7.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel7.Location = new System.Drawing.Point( 777, 9);
            this.flowLayoutPanel7.Margin = new System.Windows.Forms.Padding( 0);
            this.flowLayoutPanel7.Name = "flowLayoutPanel7";
            this.flowLayoutPanel7.Size = new System.Drawing.Size( 128, 32);
            this.flowLayoutPanel7.TabIndex = 2;
            // 
            // X24
            // 
            this.X24.AutoSize = true;
            this.X24.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X24.Location = new System.Drawing.Point( 1, 1);
            this.X24.Margin = new System.Windows.Forms.Padding( 1);
            this.X24.Name = "X24";
            this.X24.Size = new System.Drawing.Size( 27, 30);
            this.X24.TabIndex = 0;
            this.X24.Text = "X24";
            this.X24.UseVisualStyleBackColor = true;
            this.X24.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X25
            // 
            this.X25.AutoSize = true;
            this.X25.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X25.Location = new System.Drawing.Point( 30, 1);
            this.X25.Margin = new System.Windows.Forms.Padding( 1);
            this.X25.Name = "X25";
            this.X25.Size = new System.Drawing.Size( 27, 30);
            this.X25.TabIndex = 0;
            this.X25.Text = "X25";
            this.X25.UseVisualStyleBackColor = true;
            this.X25.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X26
            // 
            this.X26.AutoSize = true;
            this.X26.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X26.Location = new System.Drawing.Point( 59, 1);
            this.X26.Margin = new System.Windows.Forms.Padding( 1);
            this.X26.Name = "X26";
            this.X26.Size = new System.Drawing.Size( 27, 30);
            this.X26.TabIndex = 0;
            this.X26.Text = "X26";
            this.X26.UseVisualStyleBackColor = true;
            this.X26.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X27
            // 
            this.X27.AutoSize = true;
            this.X27.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X27.Location = new System.Drawing.Point( 88, 1);
            this.X27.Margin = new System.Windows.Forms.Padding( 1);
            this.X27.Name = "X27";
            this.X27.Size = new System.Drawing.Size( 27, 30);
            this.X27.TabIndex = 0;
            this.X27.Text = "X27";
            this.X27.UseVisualStyleBackColor = true;
            this.X27.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // flowLayoutPanel8
            // 
            this.flowLayoutPanel8.Controls.Add( this.Y04);
            this.flowLayoutPanel8.Controls.Add( this.Y05);
            this.flowLayoutPanel8.Controls.Add( this.Y06);
            this.flowLayoutPanel8.Controls.Add(this.Y07);
            this.flowLayoutPanel8.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel8.Location = new System.Drawing.Point( 10, 309);
            this.flowLayoutPanel8.Margin = new System.Windows.Forms.Padding( 0);
            this.flowLayoutPanel8.Name = "flowLayoutPanel8";
            this.flowLayoutPanel8.Size = new System.Drawing.Size( 128, 32);
            this.flowLayoutPanel8.TabIndex = 2;
            // 
            // Y04
            // 
            this.Y04.AutoCheck = false;
            this.Y04.AutoSize = true;
            this.Y04.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y04.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y04.Location = new System.Drawing.Point( 1, 1);
            this.Y04.Margin = new System.Windows.Forms.Padding( 1);
            this.Y04.Name = "Y04";
            this.Y04.Size = new System.Drawing.Size( 27, 28);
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
            this.Y05.Location = new System.Drawing.Point( 30, 1);
            this.Y05.Margin = new System.Windows.Forms.Padding( 1);
            this.Y05.Name = "Y05";
            this.Y05.Size = new System.Drawing.Size( 27, 28);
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
            this.Y06.Location = new System.Drawing.Point( 59, 1);
            this.Y06.Margin = new System.Windows.Forms.Padding( 1);
            this.Y06.Name = "Y06";
            this.Y06.Size = new System.Drawing.Size( 27, 28);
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
            this.Y07.Location = new System.Drawing.Point( 88, 1);
            this.Y07.Margin = new System.Windows.Forms.Padding( 1);
            this.Y07.Name = "Y07";
            this.Y07.Size = new System.Drawing.Size( 27, 28);
            this.Y07.TabIndex = 0;
            this.Y07.Text = "Y07";
            this.Y07.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel9
            // 
            this.flowLayoutPanel9.Controls.Add( this.Y00);
            this.flowLayoutPanel9.Controls.Add( this.Y01);
            this.flowLayoutPanel9.Controls.Add( this.Y02);
            this.flowLayoutPanel9.Controls.Add(this.Y03);
            this.flowLayoutPanel9.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel9.Location = new System.Drawing.Point( 10, 277);
            this.flowLayoutPanel9.Margin = new System.Windows.Forms.Padding( 0);
            this.flowLayoutPanel9.Name = "flowLayoutPanel9";
            this.flowLayoutPanel9.Size = new System.Drawing.Size( 128, 32);
            this.flowLayoutPanel9.TabIndex = 2;
            // 
            // Y00
            // 
            this.Y00.AutoCheck = false;
            this.Y00.AutoSize = true;
            this.Y00.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y00.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y00.Location = new System.Drawing.Point( 1, 1);
            this.Y00.Margin = new System.Windows.Forms.Padding( 1);
            this.Y00.Name = "Y00";
            this.Y00.Size = new System.Drawing.Size( 27, 28);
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
            this.Y01.Location = new System.Drawing.Point( 30, 1);
            this.Y01.Margin = new System.Windows.Forms.Padding( 1);
            this.Y01.Name = "Y01";
            this.Y01.Size = new System.Drawing.Size( 27, 28);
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
            this.Y02.Location = new System.Drawing.Point( 59, 1);
            this.Y02.Margin = new System.Windows.Forms.Padding( 1);
            this.Y02.Name = "Y02";
            this.Y02.Size = new System.Drawing.Size( 27, 28);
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
            this.Y03.Location = new System.Drawing.Point( 88, 1);
            this.Y03.Margin = new System.Windows.Forms.Padding( 1);
            this.Y03.Name = "Y03";
            this.Y03.Size = new System.Drawing.Size( 27, 28);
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
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
        }
    }
}
