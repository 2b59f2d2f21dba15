/*
 * Final registration window that reports success or the hex error code and offers to restart or
 * end the application. Both buttons, and F7/F8, go through ProcessHelper and kill the current
 * process.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Bravevia.MotionControl;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.DeviceManager
{
  public class ResultDialog : Form
  {
    private RegisterInfo owner;
    private IContainer components;
    private Button btnRestart;
    private Button btnClose;
    private Label lblInformation;

    public ResultDialog()
    {
      this.InitializeComponent();
      this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Process.GetCurrentProcess().MainModule.FileName);
      // Only this parameterless constructor hooks Closed, ending the process when
      // RegisterInfo_old.StartedChecking is set; the constructor taking RegisterInfo does not.
      this.Closed += (EventHandler) ((s, e) =>
      {
        if (RegisterInfo_old.StartedChecking)
          ProcessHelper.CloseProcessRoutine(ProcessExitCode.Normal);
      });
    }

    public ResultDialog(RegisterInfo owner)
    {
      this.InitializeComponent();
      this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Process.GetCurrentProcess().MainModule.FileName);
      this.owner = owner;
      string str = string.Empty;
      // When registration failed with a zero result code, neither branch applies and the empty
      // string replaces the default finished text.
      if (this.owner.IsSucceed)
        str = Localizer.LS("DeviceManager.Msg_RrgisterSucceed", "注册成功。");
      else if (this.owner.RegResult != 0U)
        str = string.Format(Localizer.LS("DeviceManager.Msg_RegisterErrorCode", "注册失败。错误码：0x{0:X04}({1})"), (object) this.owner.RegResult, (object) RegisterBox.GetErrorInfo((RegError) (int) this.owner.RegResult));
      this.lblInformation.Text = str;
      this.Load += new EventHandler(this.ResultDialog_Load);
    }

    private void ResultDialog_Load(object sender, EventArgs e)
    {
      // KeyPreview routes F7 to restart and F8 to close even when a button has focus.
      this.KeyPreview = true;
      this.KeyDown += (KeyEventHandler) ((s1, e1) =>
      {
        switch (e1.KeyData)
        {
          case Keys.F7:
            this.btnRestart.PerformClick();
            break;
          case Keys.F8:
            this.btnClose.PerformClick();
            break;
        }
      });
      this.Activate();
    }

    private void BtnRestart_Click(object sender, EventArgs e)
    {
      ProcessHelper.RestartProcessRoutine();
    }

    private void BtnClose_Click(object sender, EventArgs e)
    {
      ProcessHelper.CloseProcessRoutine(ProcessExitCode.Error);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Enter triggers the restart button through AcceptButton, and TopMost keeps the dialog above
    /// other windows.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof (Bravevia.Phoenix.DeviceManager.ResultDialog));
      this.btnRestart = new System.Windows.Forms.Button();
      this.btnClose = new System.Windows.Forms.Button();
      this.lblInformation = new System.Windows.Forms.Label();
      this.SuspendLayout();
      this.btnRestart.Location = new System.Drawing.Point(141, 71);
      this.btnRestart.Name = "btnRestart";
      this.btnRestart.Size = new System.Drawing.Size(92, 23);
      this.btnRestart.TabIndex = 0;
      this.btnRestart.Text = Localizer.LS("DeviceManager.ResultDialog.Btn_Restart", "重启软件(F7)");
      this.btnRestart.UseVisualStyleBackColor = true;
      this.btnRestart.Click += new System.EventHandler(this.BtnRestart_Click);
      this.btnClose.Location = new System.Drawing.Point(241, 71);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(92, 23);
      this.btnClose.TabIndex = 1;
      this.btnClose.Text = Localizer.LS("DeviceManager.ResultDialog.Btn_Close", "关闭(F8)");
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);
      this.lblInformation.AutoSize = true;
      this.lblInformation.Location = new System.Drawing.Point(29, 31);
      this.lblInformation.Name = "lblInformation";
      this.lblInformation.Size = new System.Drawing.Size(65, 12);
      this.lblInformation.Text = Localizer.LS("DeviceManager.ResultDialog.Lbl_End", "注册结束。");
      this.AcceptButton = this.btnRestart;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(336, 106);
      this.Controls.Add(this.lblInformation);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.btnRestart);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = (System.Drawing.Icon) componentResourceManager.GetObject("$this.Icon");
      this.MaximizeBox = false;
      this.Name = "ResultDialog";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = Localizer.LS("DeviceManager.ResultDialog.Tittle", "注册");
      this.TopMost = true;
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
