/*
 * Registration window for a motion-control device that shows the device number, self-test text, a
 * QR image and a licence status line taken from the device's registration info, and lets the user
 * submit a code. A successful code opens ResultDialog modally and then closes this window. A
 * failed code keeps the window open and shows the hex error code with its localized meaning. The
 * Guide window shows the QR image for requesting a code, and F5 to F8 do the same as the buttons.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Bravevia.MotionControl;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.DeviceManager
{
  public class RegisterBox : Form
  {
    private Bravevia.MotionControl.Device owner;
    private System.Drawing.Bitmap qrCode;
    private IContainer components;
    private TextBox tbx_RegCode;
    private Label lbl_RegCode;
    private Label lbl_DeviceNoTag;
    private Label lbl_DeviceNo;
    private Button btn_RequestRegCode;
    private Button btn_Close;
    private Button btn_Reg;
    private Label lbl_SelfTest;
    private Label lbl_SelfTestInfo;
    private Label lbl_ErrorMsg;
    private PictureBox pictureBox1;
    private Label lbl_RegMsg;
    private Label label1;
    private Label label2;

    public RegisterBox()
    {
      this.InitializeComponent();
      // Set after InitializeComponent, so the executable's own icon replaces the one loaded from
      // form resources.
      this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Process.GetCurrentProcess().MainModule.FileName);
    }

    public RegisterBox(Bravevia.MotionControl.Device owner, System.Drawing.Bitmap qrcode)
      : this()
    {
      this.owner = owner;
      this.qrCode = qrcode;
      // With no owner or registration info, the labels keep their placeholder text and none of the
      // Activated, Deactivate or Load handlers are attached, so the F-key shortcuts stay off.
      if (this.owner == null || this.owner.RegInfo == null)
        return;
      this.pictureBox1.Image = (Image) qrcode;
      this.lbl_DeviceNo.Text = this.owner.RegInfo.DeviceNo;
      this.lbl_SelfTest.Text = this.owner.RegInfo.SelfTest;
      string str = string.Empty;
      // Checks run in priority order: board mismatch, unlimited licence, expiry, then remaining
      // time; e.g. 2 days 5 hours shows 2 days, while 0 days 7 hours falls to the hours message
      // showing 7.
      if (!this.owner.RegInfo.IsBoardMatched)
        str = Localizer.LS("DeviceManager.Msg_BoardUnMatched", "设备不匹配");
      else if (!this.owner.RegInfo.IsLimited)
        str = Localizer.LS("DeviceManager.Msg_UnLimited", "无期限");
      else if (this.owner.RegInfo.IsExpired)
        str = Localizer.LS("DeviceManager.Msg_SoftwareOvertime", "软件已过期");
      else if (this.owner.RegInfo.RemainTime.Days >= 1)
        str = string.Format(Localizer.LS("DeviceManager.Msg_RemainDays", "软件剩余时间: {0} 天"), (object) this.owner.RegInfo.RemainTime.Days);
      else
        str = string.Format(Localizer.LS("DeviceManager.Msg_RemainHours", "软件剩余时间: {0} 小时"), (object) this.owner.RegInfo.RemainTime.Hours);
      this.lbl_ErrorMsg.Text = str;
      this.Activated += new EventHandler(this.RegisterBox_Activated);
      this.Deactivate += new EventHandler(this.RegisterBox_Deactivate);
      this.Load += new EventHandler(this.RegisterBox_Load);
    }

    /// <summary>
    /// Together with Deactivate, keeps the window on top only while it has focus.
    /// </summary>
    private void RegisterBox_Activated(object sender, EventArgs e)
    {
      this.TopMost = true;
    }

    private void RegisterBox_Deactivate(object sender, EventArgs e)
    {
      this.TopMost = false;
    }

    private void RegisterBox_Load(object sender, EventArgs e)
    {
      this.KeyPreview = true;
      // KeyPreview lets the form see keys before the focused control; KeyData must match exactly,
      // so Shift+F6 and similar do nothing.
      this.KeyDown += (KeyEventHandler) ((s1, e1) =>
      {
        switch (e1.KeyData)
        {
          case Keys.F5:
            this.tbx_RegCode.Focus();
            break;
          case Keys.F6:
            this.btn_Reg.PerformClick();
            break;
          case Keys.F7:
            this.btn_RequestRegCode.PerformClick();
            break;
          case Keys.F8:
            this.btn_Close.PerformClick();
            break;
        }
      });
      this.Activate();
    }

    private void Btn_RequestRegCode_Click(object sender, EventArgs e)
    {
      new Guide(this.qrCode).ShowDialog();
      this.Activate();
    }

    private void Btn_Register_Click(object sender, EventArgs e)
    {
      if (this.owner == null || this.owner.RegInfo == null)
        return;
      string code = this.tbx_RegCode.Text;
      // Register sets IsSucceed and RegResult on the shared registration info, and both are read
      // right after.
      this.owner.RegInfo.Register(code);
      if (this.owner.RegInfo.IsSucceed)
      {
        this.ShowResultDialog();
        this.Close();
      }
      else
      {
        string str = Localizer.LS("DeviceManager.Msg_RegisterFailed", "注册失败：");
        // The result is shown as at least four upper-case hex digits, e.g. 26 becomes 001A, and is
        // cast to RegError for its text.
        this.lbl_RegMsg.Text = (str + this.owner.RegInfo.RegResult.ToString("X04") + "(" + RegisterBox.GetErrorInfo((RegError) (int) this.owner.RegInfo.RegResult) + ")");
      }
    }

    private void Btn_Close_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    private void ShowResultDialog()
    {
      new ResultDialog(this.owner.RegInfo).ShowDialog();
    }

    /// <summary>
    /// Maps a registration error to localized text, with the Chinese string as fallback; any value
    /// outside the listed cases gives the unknown-error message. ResultDialog uses it too.
    /// </summary>
    internal static string GetErrorInfo(RegError code)
    {
      switch (code)
      {
        case RegError.InvalidCode:
          return Localizer.LS("DeviceManager.Msg_InvalidCode", "无效注册码");
        case RegError.ReadHardWareFailed:
          return Localizer.LS("DeviceManager.Msg_ReadHardWareFailed", "读硬件失败");
        case RegError.WriteHardWareFailed:
          return Localizer.LS("DeviceManager.Msg_WriteHardWareFailed", "写硬件失败");
        case RegError.DeviceNoError:
          return Localizer.LS("DeviceManager.Msg_DeviceNoError", "板卡号错误");
        case RegError.RegTimeError:
          return Localizer.LS("DeviceManager.Msg_RegTimeError", "注册时间错误");
        case RegError.RegFrequencyError:
          return Localizer.LS("DeviceManager.Msg_RegFrequencyError", "注册次数错误");
        case RegError.RegTypeError:
          return Localizer.LS("DeviceManager.Msg_RegTypeError", "注册类型错误");
        case RegError.RTC_Error:
          return Localizer.LS("DeviceManager.Msg_RTC_Error", "RTC错误");
        case RegError.EmptyCode:
          return Localizer.LS("DeviceManager.Msg_EmptyCode", "注册码为空");
        case RegError.CodeFormatError:
          return Localizer.LS("DeviceManager.Msg_CodeFormatError", "注册码格式错误");
        default:
          return Localizer.LS("DeviceManager.Msg_UnknownError", "未知错误");
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout; AcceptButton makes Enter submit the code, and lbl_RegMsg starts empty and
    /// red for failure text.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof (Bravevia.Phoenix.DeviceManager.RegisterBox));
      this.tbx_RegCode = new System.Windows.Forms.TextBox();
      this.lbl_RegCode = new System.Windows.Forms.Label();
      this.lbl_DeviceNoTag = new System.Windows.Forms.Label();
      this.lbl_DeviceNo = new System.Windows.Forms.Label();
      this.btn_RequestRegCode = new System.Windows.Forms.Button();
      this.btn_Reg = new System.Windows.Forms.Button();
      this.btn_Close = new System.Windows.Forms.Button();
      this.lbl_SelfTest = new System.Windows.Forms.Label();
      this.lbl_SelfTestInfo = new System.Windows.Forms.Label();
      this.lbl_ErrorMsg = new System.Windows.Forms.Label();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.lbl_RegMsg = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      this.tbx_RegCode.Location = new System.Drawing.Point(105, 167);
      this.tbx_RegCode.Name = "tbx_RegCode";
      this.tbx_RegCode.Size = new System.Drawing.Size(251, 21);
      this.tbx_RegCode.TabIndex = 0;
      this.lbl_RegCode.AutoSize = false;
      this.lbl_RegCode.Location = new System.Drawing.Point(10, 170);
      this.lbl_RegCode.Name = "Lbl_RegCode";
      this.lbl_RegCode.Size = new System.Drawing.Size(91, 12);
      this.lbl_RegCode.TextAlign = System.Drawing.ContentAlignment.TopRight;
      lbl_RegCode.Text = Localizer.LS("DeviceManager.RegisterBox.Lbl_RegCode", "注册码(F5):");
      this.lbl_DeviceNoTag.AutoSize = false;
      this.lbl_DeviceNoTag.Location = new System.Drawing.Point(10, 44);
      this.lbl_DeviceNoTag.Name = "Lbl_DeviceNoTag";
      this.lbl_DeviceNoTag.Size = new System.Drawing.Size(91, 12);
      this.lbl_DeviceNoTag.TextAlign = System.Drawing.ContentAlignment.TopRight;
      lbl_DeviceNoTag.Text = Localizer.LS("DeviceManager.RegisterBox.Lbl_DeviceNo", "设备号码:");
      this.lbl_DeviceNo.AutoSize = true;
      this.lbl_DeviceNo.Location = new System.Drawing.Point(105, 44);
      this.lbl_DeviceNo.Name = "lbl_DeviceNo";
      this.lbl_DeviceNo.Size = new System.Drawing.Size(47, 12);
      this.lbl_DeviceNo.Text = "- - - -";
      this.btn_Reg.Location = new System.Drawing.Point(376, 150);
      this.btn_Reg.Name = "btn_Reg";
      this.btn_Reg.Size = new System.Drawing.Size(100, 23);
      this.btn_Reg.TabIndex = 1;
      btn_Reg.Text = Localizer.LS("DeviceManager.RegisterBox.Btn_Reg", "注册(F6)");
      this.btn_Reg.UseVisualStyleBackColor = true;
      this.btn_Reg.Click += new System.EventHandler(this.Btn_Register_Click);
      this.btn_RequestRegCode.Location = new System.Drawing.Point(376, 175);
      this.btn_RequestRegCode.Name = "btn_RequestRegCode";
      this.btn_RequestRegCode.Size = new System.Drawing.Size(100, 23);
      this.btn_RequestRegCode.TabIndex = 2;
      btn_RequestRegCode.Text = Localizer.LS("DeviceManager.RegisterBox.Btn_RequestRegCode", "申请注册码(F7)");
      this.btn_RequestRegCode.UseVisualStyleBackColor = true;
      this.btn_RequestRegCode.Click += new System.EventHandler(this.Btn_RequestRegCode_Click);
      this.btn_Close.Location = new System.Drawing.Point(376, 200);
      this.btn_Close.Name = "btn_Close";
      this.btn_Close.Size = new System.Drawing.Size(100, 23);
      this.btn_Close.TabIndex = 3;
      btn_Close.Text = Localizer.LS("DeviceManager.RegisterBox.Btn_Close", "关闭(F8)");
      this.btn_Close.UseVisualStyleBackColor = true;
      this.btn_Close.Click += new System.EventHandler(this.Btn_Close_Click);
      this.lbl_SelfTest.AutoSize = true;
      this.lbl_SelfTest.Location = new System.Drawing.Point(105, 71);
      this.lbl_SelfTest.MaximumSize = new System.Drawing.Size(260, 0);
      this.lbl_SelfTest.Name = "lbl_SelfTest";
      this.lbl_SelfTest.Size = new System.Drawing.Size(47, 12);
      this.lbl_SelfTest.Text = "- - - -";
      this.lbl_SelfTestInfo.AutoSize = false;
      this.lbl_SelfTestInfo.Location = new System.Drawing.Point(10, 71);
      this.lbl_SelfTestInfo.Name = "lbl_SelfTestInfo";
      this.lbl_SelfTestInfo.Size = new System.Drawing.Size(91, 12);
      this.lbl_SelfTestInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
      lbl_SelfTestInfo.Text = Localizer.LS("DeviceManager.RegisterBox.Lbl_SelfTestInfo", "自检信息:");
      this.lbl_ErrorMsg.AutoSize = true;
      this.lbl_ErrorMsg.Location = new System.Drawing.Point(10, 18);
      this.lbl_ErrorMsg.Name = "lbl_ErrorMsg";
      this.lbl_ErrorMsg.Size = new System.Drawing.Size(47, 12);
      this.lbl_ErrorMsg.Text = "- - - -";
      this.pictureBox1.Location = new System.Drawing.Point(376, 12);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(100, 100);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.lbl_RegMsg.AutoSize = true;
      this.lbl_RegMsg.ForeColor = System.Drawing.Color.Red;
      this.lbl_RegMsg.Location = new System.Drawing.Point(10, 201);
      this.lbl_RegMsg.Name = "lbl_RegMsg";
      this.lbl_RegMsg.Size = new System.Drawing.Size(0, 12);
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(406, 115);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(41, 12);
      this.label1.Text = Localizer.LS("DeviceManager.RegisterBox.Scan", "扫一扫");
      this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(388, 130);
      this.label2.Name = "label2";
      label2.Text = Localizer.LS("DeviceManager.RegisterBox.ReadDeviceNo", "读取设备号码");
      this.label2.Size = new System.Drawing.Size(77, 12);
      this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.AcceptButton = this.btn_Reg;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(484, 230);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.lbl_RegMsg);
      this.Controls.Add(this.lbl_ErrorMsg);
      this.Controls.Add(this.lbl_SelfTest);
      this.Controls.Add(this.lbl_SelfTestInfo);
      this.Controls.Add(this.btn_Reg);
      this.Controls.Add(this.btn_RequestRegCode);
      this.Controls.Add(this.btn_Close);
      this.Controls.Add(this.lbl_DeviceNo);
      this.Controls.Add(this.lbl_DeviceNoTag);
      this.Controls.Add(this.lbl_RegCode);
      this.Controls.Add(this.tbx_RegCode);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = (System.Drawing.Icon) componentResourceManager.GetObject("$this.Icon");
      this.MaximizeBox = false;
      this.Name = "RegisterBox";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = Localizer.LS("DeviceManager.RegisterBox.Title", "注册");
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
