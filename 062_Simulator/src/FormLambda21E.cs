/*
 * Shows the input and output ports of Program.lambda as rows of check boxes and keeps the form in
 * step with them on a timer. The constructor builds the designer controls and collects the boxes
 * named X00, X01… and Y00, Y01… into arrays indexed by port number. It then calls UpdateUI(true)
 * once and starts a timer that calls UpdateUI(false) about three times a second. The
 * CheckedChanged handler for input boxes writes straight into Program.lambda.InPorts, so that
 * array is shared between this form and any other code that reads Program.lambda. ErrorHandler
 * lets callers show a message in the status bar.
 */
using System;
using System.Windows.Forms;

namespace Simulator {
	partial class FormLambda21E : Form {
		/// <summary>
		/// Input boxes indexed by port number, so X[i] pairs with Program.lambda.InPorts[i]; the
		/// constructor sizes it to InPorts.Length.
		/// </summary>
		CheckBox[] X;
		/// <summary>
		/// Output boxes indexed by port number, so Y[i] pairs with Program.lambda.OutPorts[i]; the
		/// constructor sizes it to OutPorts.Length.
		/// </summary>
		CheckBox[] Y;

		/// <summary>
		/// Static, so one reference is shared by every instance of the form and can be reached
		/// without one.
		/// </summary>
		public static CheckBox[] FIn;
		public static CheckBox[] FOut;

		/// <summary>
		/// Created and started at the end of the constructor, once X and Y are filled.
		/// </summary>
		System.Windows.Forms.Timer m_timerDevice;
		System.ComponentModel.IContainer components;
		/// <summary>
		/// The constructor looks up the boxes X00 to X37 and Y00 to Y17 by these exact names, so
		/// renaming one breaks that lookup.
		/// </summary>
		CheckBox X00;
		CheckBox X01;
		FlowLayoutPanel flowLayoutPanel1;
		CheckBox X02;
		CheckBox X03;
		FlowLayoutPanel flowLayoutPanel2;
		CheckBox X04;
		CheckBox X05;
		CheckBox X06;
		CheckBox X07;
		FlowLayoutPanel flowLayoutPanel3;
		CheckBox X08;
		CheckBox X09;
		CheckBox X10;
		CheckBox X11;
		FlowLayoutPanel flowLayoutPanel4;
		CheckBox X12;
		CheckBox X13;
		CheckBox X14;
		CheckBox X15;
		FlowLayoutPanel flowLayoutPanel5;
		CheckBox X16;
		CheckBox X17;
		CheckBox X18;
		CheckBox X19;
		FlowLayoutPanel flowLayoutPanel6;
		CheckBox X20;
		CheckBox X21;
		CheckBox X22;
		CheckBox X23;
		FlowLayoutPanel flowLayoutPanel7;
		CheckBox X24;
		CheckBox X25;
		CheckBox X26;
		CheckBox X27;
		FlowLayoutPanel flowLayoutPanel8;
		CheckBox Y04;
		CheckBox Y05;
		CheckBox Y06;
		CheckBox Y07;
		FlowLayoutPanel flowLayoutPanel9;
		CheckBox Y00;
		CheckBox Y01;
		CheckBox Y02;
		CheckBox Y03;
		GroupBox groupBox6;
		Label HandWheelCounter;
		FlowLayoutPanel flowLayoutPanel10;
		RadioButton HW_X1;
		RadioButton HW_X10;
		RadioButton HW_X100;
		FlowLayoutPanel flowLayoutPanel11;
		RadioButton HW_NONE;
		RadioButton HW_X;
		RadioButton HW_Y;
		RadioButton HW_Z;
		RadioButton HW_4;
		GroupBox groupBox14;
		FlowLayoutPanel flowLayoutPanel12;
		RadioButton ServoTypeWise;
		RadioButton ServoTypeYaskawa_7;
		CheckBox Comm;
		Label AVC;
		Label lblTypeName;
		StatusStrip statusStrip1;
		ToolStripStatusLabel labelNumofDownMessage;
		ToolStripStatusLabel labelNumofUpMessage;
		ToolStripStatusLabel toolStripStatusLabel2;
		ToolStripStatusLabel toolStripStatusLabel1;
		ToolStripStatusLabel toolStripStatusLabel3;
		ToolStripStatusLabel labelUpQueueLength;
		ToolStripStatusLabel toolStripStatusLabel4;
		ToolStripStatusLabel labelPulseQueueLength;
		ToolStripStatusLabel toolStripStatusLabelError;
		Button Parameters;
		Button button1;
		ToolStripStatusLabel toolStripStatusLabel5;
		ToolStripStatusLabel labelLosingMessage;
		Label CYCLE;
		Label communication;
		TabControl tabControl1;
		TabPage tabPage1;
		TabPage tabPage2;
		TabPage tabPage3;
		GroupBox groupBox21;
		CheckBox AlarmReset11;
		CheckBox ServoOn11;
		CheckBox AxisEnable11;
		CheckBox AxisAlarm11;
		Label ADDRESS12;
		Label AxisText11;
		Label ID12;
		GroupBox groupBox20;
		CheckBox AlarmReset10;
		CheckBox ServoOn10;
		CheckBox AxisEnable10;
		CheckBox AxisAlarm10;
		Label ADDRESS11;
		Label AxisText10;
		Label ID11;
		GroupBox groupBox19;
		CheckBox AlarmReset9;
		CheckBox ServoOn9;
		CheckBox AxisEnable9;
		CheckBox AxisAlarm9;
		Label ADDRESS10;
		Label AxisText9;
		Label ID10;
		GroupBox groupBox18;
		CheckBox AlarmReset8;
		CheckBox ServoOn8;
		CheckBox AxisEnable8;
		CheckBox AxisAlarm8;
		Label ADDRESS9;
		Label AxisText8;
		Label ID9;
		TabPage tabPage4;
		GroupBox groupBox4;
		CheckBox AlarmReset15;
		CheckBox ServoOn15;
		CheckBox AxisEnable15;
		CheckBox AxisAlarm15;
		Label ADDRESS16;
		Label AxisText15;
		Label ID16;
		GroupBox groupBox3;
		CheckBox AlarmReset14;
		CheckBox ServoOn14;
		CheckBox AxisEnable14;
		CheckBox AxisAlarm14;
		Label ADDRESS15;
		Label AxisText14;
		Label ID15;
		GroupBox groupBox2;
		CheckBox AlarmReset13;
		CheckBox ServoOn13;
		CheckBox AxisEnable13;
		CheckBox AxisAlarm13;
		Label ADDRESS14;
		Label AxisText13;
		Label ID14;
		GroupBox groupBox1;
		CheckBox AlarmReset12;
		CheckBox ServoOn12;
		CheckBox AxisEnable12;
		CheckBox AxisAlarm12;
		Label ADDRESS13;
		Label AxisText12;
		Label ID13;
		/// <summary>
		/// Each axis block declares its AxisText label, four check boxes and ID/ADDRESS labels
		/// together, and the ID and ADDRESS labels are numbered one above the axis index: AxisText0
		/// goes with ID1 and ADDRESS1.
		/// </summary>
		GroupBox groupBox5;
		CheckBox AlarmReset0;
		CheckBox ServoOn0;
		CheckBox AxisEnable0;
		CheckBox AxisAlarm0;
		Label ADDRESS1;
		Label AxisText0;
		Label ID1;
		GroupBox groupBox7;
		CheckBox AlarmReset1;
		CheckBox ServoOn1;
		Label ADDRESS2;
		CheckBox AxisEnable1;
		Label ID2;
		CheckBox AxisAlarm1;
		Label AxisText1;
		GroupBox groupBox8;
		Label ADDRESS3;
		CheckBox AlarmReset2;
		Label ID3;
		CheckBox ServoOn2;
		CheckBox AxisEnable2;
		CheckBox AxisAlarm2;
		Label AxisText2;
		GroupBox groupBox9;
		Label ADDRESS4;
		CheckBox AlarmReset3;
		Label ID4;
		CheckBox ServoOn3;
		CheckBox AxisEnable3;
		CheckBox AxisAlarm3;
		Label AxisText3;
		GroupBox groupBox10;
		CheckBox AlarmReset4;
		CheckBox ServoOn4;
		CheckBox AxisEnable4;
		CheckBox AxisAlarm4;
		Label ADDRESS5;
		Label AxisText4;
		Label ID5;
		GroupBox groupBox11;
		CheckBox AlarmReset5;
		CheckBox ServoOn5;
		CheckBox AxisEnable5;
		CheckBox AxisAlarm5;
		Label ADDRESS6;
		Label AxisText5;
		Label ID6;
		GroupBox groupBox12;
		CheckBox AlarmReset6;
		CheckBox ServoOn6;
		CheckBox AxisEnable6;
		CheckBox AxisAlarm6;
		Label ADDRESS7;
		Label AxisText6;
		Label ID7;
		GroupBox groupBox13;
		CheckBox AlarmReset7;
		CheckBox ServoOn7;
		CheckBox AxisEnable7;
		CheckBox AxisAlarm7;
		Label ADDRESS8;
		Label AxisText7;
		Label ID8;
		FlowLayoutPanel flowLayoutPanel13;
		CheckBox X28;
		CheckBox X29;
		CheckBox X30;
		CheckBox X31;
		FlowLayoutPanel flowLayoutPanel14;
		CheckBox X32;
		CheckBox X33;
		CheckBox X34;
		CheckBox X35;
		CheckBox X36;
		CheckBox X37;
		FlowLayoutPanel flowLayoutPanel15;
		CheckBox Y08;
		CheckBox Y09;
		CheckBox Y10;
		CheckBox Y11;
		FlowLayoutPanel flowLayoutPanel16;
		CheckBox Y12;
		CheckBox Y13;
		CheckBox Y14;
		CheckBox Y15;
		FlowLayoutPanel flowLayoutPanel17;
		CheckBox Y16;
		CheckBox Y17;
		TabPage tabPage5;
		TabPage tabPage6;
		GroupBox groupBox16;
		CheckBox AlarmReset17;
		CheckBox ServoOn17;
		CheckBox AxisEnable17;
		CheckBox AxisAlarm17;
		Label ADDRESS18;
		Label AxisText17;
		Label ID18;
		GroupBox groupBox17;
		CheckBox AlarmReset18;
		CheckBox ServoOn18;
		CheckBox AxisEnable18;
		CheckBox AxisAlarm18;
		Label ADDRESS19;
		Label AxisText18;
		Label ID19;
		GroupBox groupBox22;
		CheckBox AlarmReset19;
		CheckBox ServoOn19;
		CheckBox AxisEnable19;
		CheckBox AxisAlarm19;
		Label ADDRESS20;
		Label AxisText19;
		Label ID20;
		GroupBox groupBox26;
		CheckBox AlarmReset23;
		CheckBox ServoOn23;
		CheckBox AxisEnable23;
		CheckBox AxisAlarm23;
		Label ADDRESS24;
		Label AxisText23;
		Label ID24;
		GroupBox groupBox25;
		CheckBox AlarmReset22;
		CheckBox ServoOn22;
		CheckBox AxisEnable22;
		CheckBox AxisAlarm22;
		Label ADDRESS23;
		Label AxisText22;
		Label ID23;
		GroupBox groupBox24;
		CheckBox AlarmReset21;
		CheckBox ServoOn21;
		CheckBox AxisEnable21;
		CheckBox AxisAlarm21;
		Label ADDRESS22;
		Label AxisText21;
		Label ID22;
		GroupBox groupBox23;
		CheckBox AlarmReset20;
		CheckBox ServoOn20;
		CheckBox AxisEnable20;
		CheckBox AxisAlarm20;
		Label ADDRESS21;
		Label AxisText20;
		Label ID21;
		GroupBox groupBox15;
		CheckBox AlarmReset16;
		CheckBox ServoOn16;
		CheckBox AxisEnable16;
		CheckBox AxisAlarm16;
		Label ADDRESS17;
		Label AxisText16;
		Label ID17;
		TabPage tabPage7;
		GroupBox groupBox30;
		CheckBox AlarmReset27;
		CheckBox ServoOn27;
		CheckBox AxisEnable27;
		CheckBox AxisAlarm27;
		Label ADDRESS28;
		Label AxisText27;
		Label ID28;
		GroupBox groupBox29;
		CheckBox AlarmReset26;
		CheckBox ServoOn26;
		CheckBox AxisEnable26;
		CheckBox AxisAlarm26;
		Label ADDRESS27;
		Label AxisText26;
		Label ID27;
		GroupBox groupBox28;
		CheckBox AlarmReset25;
		CheckBox ServoOn25;
		CheckBox AxisEnable25;
		CheckBox AxisAlarm25;
		Label ADDRESS26;
		Label AxisText25;
		Label ID26;
		GroupBox groupBox27;
		CheckBox AlarmReset24;
		CheckBox ServoOn24;
		CheckBox AxisEnable24;
		CheckBox AxisAlarm24;
		Label ADDRESS25;
		Label AxisText24;
		Label ID25;
		TabPage tabPage8;
		GroupBox groupBox34;
		CheckBox AlarmReset31;
		CheckBox ServoOn31;
		CheckBox AxisEnable31;
		CheckBox AxisAlarm31;
		Label ADDRESS32;
		Label AxisText31;
		Label ID32;
		GroupBox groupBox33;
		CheckBox AlarmReset30;
		CheckBox ServoOn30;
		CheckBox AxisEnable30;
		CheckBox AxisAlarm30;
		Label ADDRESS31;
		Label AxisText30;
		Label ID31;
		GroupBox groupBox32;
		CheckBox AlarmReset29;
		CheckBox ServoOn29;
		CheckBox AxisEnable29;
		CheckBox AxisAlarm29;
		Label ADDRESS30;
		Label AxisText29;
		Label ID30;
		GroupBox groupBox31;
		CheckBox AlarmReset28;
		CheckBox ServoOn28;
		CheckBox AxisEnable28;
		CheckBox AxisAlarm28;
		Label ADDRESS29;
		Label AxisText28;
		Label ID29;

		public FormLambda21E() {
			InitializeComponent();

			// += appends, so the text the label already has stays in front of the type name; the
			// window title gets the type name after a dash.
			this.lblTypeName.Text += Program.TypeName;
			this.Text = this.Text + "-" + Program.TypeName;

			this.HandWheelCounter.MouseWheel += HandWheelCounter_MouseWheel;


			// The arrays follow the port counts, not the number of boxes on the form. Every port
			// index needs a box with the matching name, or cc[0] below throws
			// IndexOutOfRangeException. Boxes numbered at or above the port count are left out of
			// X and Y.
			int InCount = Program.lambda.InPorts.Length;
			int OutCount = Program.lambda.OutPorts.Length;
			X = new CheckBox[InCount];
			Y = new CheckBox[OutCount];

			for( int i = 0; i < InCount; i++ ) {
				// d2 pads to at least two digits: i = 7 gives "X07", i = 23 gives "X23", and i =
				// 100 gives "X100".
				string name = string.Format( "X{0:d2}", i );
				// Passing true makes the search include children of children, so boxes placed
				// inside panels are found. Only the first match is used, and the cast throws
				// InvalidCastException if that control is not a CheckBox.
				Control[] cc = Controls.Find( name, true );
				X[i] = ( CheckBox )cc[ 0 ];
			}
			for( int i = 0; i < OutCount; i++ ) {
				string name = string.Format( "Y{0:d2}", i );
				Control[] cc = Controls.Find( name, true );
				Y[i] = ( CheckBox )cc[ 0 ];
			}
			// Sets the first display before the timer starts. This is the only call with true;
			// every timer tick passes false.
			UpdateUI( true );

			// A Windows Forms timer raises Tick through the UI thread's message loop. UpdateUI
			// therefore runs on the thread that owns the controls, and no tick can arrive before
			// the constructor returns, even though Enabled is set before Tick is attached.
			m_timerDevice = new System.Windows.Forms.Timer();
			m_timerDevice.Enabled = true;
			// 333 ms gives roughly three refreshes per second.
			m_timerDevice.Interval = 333;
			m_timerDevice.Tick += OnTimerTick;
		}


		public void ErrorHandler( string msg ) {
			// Replaces rather than appends, so the status bar shows only the latest message.
			toolStripStatusLabelError.Text = msg;
		}

		void InPort_CheckedChanged( object sender, EventArgs e ) {
			CheckBox cb = sender as CheckBox;
			// The port number comes from the box's caption (Text), not its Name: "X12" gives
			// Substring(1) = "12" and index 12. If the rest of the caption is not an integer,
			// int.Parse throws FormatException. An index at or beyond InPorts.Length throws
			// IndexOutOfRangeException.
			int index = int.Parse( cb.Text.Substring(1) );
			// Writes to the shared port array at once, without waiting for the next timer tick.
			Program.lambda.InPorts[index] = cb.Checked;
		}

		void OnTimerTick(object sender, EventArgs e) {
			// false marks these periodic calls apart from the single true call made in the
			// constructor.
			UpdateUI( false );
		}
	}
}
