/*
 * Mirrors the shared simulator object Program.lambda into this form's checkboxes, radio buttons
 * and labels, and writes user edits back into it. UpdateUI copies output ports, per-axis pulse
 * counts, the enable, servo-on and alarm-reset flags, axis addresses and pipe statistics on every
 * call. When its first_time argument is true, it also sets the input, alarm, handwheel and
 * servo-type controls, so later refreshes leave those controls as the user set them. The
 * CheckedChanged handlers read the selected control's Tag or TabIndex and store it in
 * Program.lambda. Closing the form calls ProcessRecordAxeInfo on the same object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
namespace Simulator
{
    public partial class FormLambda3E : Form
    {

        /// <summary>
        /// Refreshes the form from Program.lambda. It indexes Axes directly from 0 to 31, so the
        /// model must hold at least 32 axes. The X and Y control arrays must be at least as long as
        /// InPorts and OutPorts.
        /// </summary>
        private void UpdateUI(bool first_time)
        {
            // Y[i] follows OutPorts[i] by position, so Y needs at least OutPorts.Length entries.
            // These checkboxes are overwritten on every call, which makes the model the source of
            // truth for outputs.
            for (int i = 0; i < Program.lambda.OutPorts.Length; ++i)
                Y[i].Checked = Program.lambda.OutPorts[i];

            // Each axis label has two lines: C for the command pulse and E for the encoder pulse.
            // "N0" adds group separators and drops decimals, so 1234567 shows as "1,234,567" under
            // a culture that uses commas.
            AxisText0.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[0].CommandPulse.ToString("N0"), Program.lambda.Axes[0].EncoderPulse.ToString("N0"));
            AxisText1.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[1].CommandPulse.ToString("N0"), Program.lambda.Axes[1].EncoderPulse.ToString("N0"));
            AxisText2.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[2].CommandPulse.ToString("N0"), Program.lambda.Axes[2].EncoderPulse.ToString("N0"));
            AxisText3.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[3].CommandPulse.ToString("N0"), Program.lambda.Axes[3].EncoderPulse.ToString("N0"));
            AxisText4.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[4].CommandPulse.ToString("N0"), Program.lambda.Axes[4].EncoderPulse.ToString("N0"));
            AxisText5.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[5].CommandPulse.ToString("N0"), Program.lambda.Axes[5].EncoderPulse.ToString("N0"));
            AxisText6.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[6].CommandPulse.ToString("N0"), Program.lambda.Axes[6].EncoderPulse.ToString("N0"));
            AxisText7.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[7].CommandPulse.ToString("N0"), Program.lambda.Axes[7].EncoderPulse.ToString("N0"));
            AxisText8.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[8].CommandPulse.ToString("N0"), Program.lambda.Axes[8].EncoderPulse.ToString("N0"));
            AxisText9.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[9].CommandPulse.ToString("N0"), Program.lambda.Axes[9].EncoderPulse.ToString("N0"));
            AxisText10.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[10].CommandPulse.ToString("N0"), Program.lambda.Axes[10].EncoderPulse.ToString("N0"));
            AxisText11.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[11].CommandPulse.ToString("N0"), Program.lambda.Axes[11].EncoderPulse.ToString("N0"));
            AxisText12.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[12].CommandPulse.ToString("N0"), Program.lambda.Axes[12].EncoderPulse.ToString("N0"));
            AxisText13.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[13].CommandPulse.ToString("N0"), Program.lambda.Axes[13].EncoderPulse.ToString("N0"));
            AxisText14.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[14].CommandPulse.ToString("N0"), Program.lambda.Axes[14].EncoderPulse.ToString("N0"));
            AxisText15.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[15].CommandPulse.ToString("N0"), Program.lambda.Axes[15].EncoderPulse.ToString("N0"));
            AxisText16.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[16].CommandPulse.ToString("N0"), Program.lambda.Axes[16].EncoderPulse.ToString("N0"));
            AxisText17.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[17].CommandPulse.ToString("N0"), Program.lambda.Axes[17].EncoderPulse.ToString("N0"));
            AxisText18.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[18].CommandPulse.ToString("N0"), Program.lambda.Axes[18].EncoderPulse.ToString("N0"));
            AxisText19.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[19].CommandPulse.ToString("N0"), Program.lambda.Axes[19].EncoderPulse.ToString("N0"));
            AxisText20.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[20].CommandPulse.ToString("N0"), Program.lambda.Axes[20].EncoderPulse.ToString("N0"));
            AxisText21.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[21].CommandPulse.ToString("N0"), Program.lambda.Axes[21].EncoderPulse.ToString("N0"));
            AxisText22.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[22].CommandPulse.ToString("N0"), Program.lambda.Axes[22].EncoderPulse.ToString("N0"));
            AxisText23.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[23].CommandPulse.ToString("N0"), Program.lambda.Axes[23].EncoderPulse.ToString("N0"));
            AxisText24.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[24].CommandPulse.ToString("N0"), Program.lambda.Axes[24].EncoderPulse.ToString("N0"));
            AxisText25.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[25].CommandPulse.ToString("N0"), Program.lambda.Axes[25].EncoderPulse.ToString("N0"));
            AxisText26.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[26].CommandPulse.ToString("N0"), Program.lambda.Axes[26].EncoderPulse.ToString("N0"));
            AxisText27.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[27].CommandPulse.ToString("N0"), Program.lambda.Axes[27].EncoderPulse.ToString("N0"));
            AxisText28.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[28].CommandPulse.ToString("N0"), Program.lambda.Axes[28].EncoderPulse.ToString("N0"));
            AxisText29.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[29].CommandPulse.ToString("N0"), Program.lambda.Axes[29].EncoderPulse.ToString("N0"));
            AxisText30.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[30].CommandPulse.ToString("N0"), Program.lambda.Axes[30].EncoderPulse.ToString("N0"));
            AxisText31.Text = string.Format("C: {0}\nE: {1}", Program.lambda.Axes[31].CommandPulse.ToString("N0"), Program.lambda.Axes[31].EncoderPulse.ToString("N0"));

            // The enable checkboxes are reassigned from the model on every refresh. A click on one
            // lasts only until the next UpdateUI call unless something writes it into
            // Axes[i].Enable.
            AxisEnable0.Checked = Program.lambda.Axes[0].Enable;
            AxisEnable1.Checked = Program.lambda.Axes[1].Enable;
            AxisEnable2.Checked = Program.lambda.Axes[2].Enable;
            AxisEnable3.Checked = Program.lambda.Axes[3].Enable;
            AxisEnable4.Checked = Program.lambda.Axes[4].Enable;
            AxisEnable5.Checked = Program.lambda.Axes[5].Enable;
            AxisEnable6.Checked = Program.lambda.Axes[6].Enable;
            AxisEnable7.Checked = Program.lambda.Axes[7].Enable;
            AxisEnable8.Checked = Program.lambda.Axes[8].Enable;
            AxisEnable9.Checked = Program.lambda.Axes[9].Enable;
            AxisEnable10.Checked = Program.lambda.Axes[10].Enable;
            AxisEnable11.Checked = Program.lambda.Axes[11].Enable;
            AxisEnable12.Checked = Program.lambda.Axes[12].Enable;
            AxisEnable13.Checked = Program.lambda.Axes[13].Enable;
            AxisEnable14.Checked = Program.lambda.Axes[14].Enable;
            AxisEnable15.Checked = Program.lambda.Axes[15].Enable;
            AxisEnable16.Checked = Program.lambda.Axes[16].Enable;
            AxisEnable17.Checked = Program.lambda.Axes[17].Enable;
            AxisEnable18.Checked = Program.lambda.Axes[18].Enable;
            AxisEnable19.Checked = Program.lambda.Axes[19].Enable;
            AxisEnable20.Checked = Program.lambda.Axes[20].Enable;
            AxisEnable21.Checked = Program.lambda.Axes[21].Enable;
            AxisEnable22.Checked = Program.lambda.Axes[22].Enable;
            AxisEnable23.Checked = Program.lambda.Axes[23].Enable;
            AxisEnable24.Checked = Program.lambda.Axes[24].Enable;
            AxisEnable25.Checked = Program.lambda.Axes[25].Enable;
            AxisEnable26.Checked = Program.lambda.Axes[26].Enable;
            AxisEnable27.Checked = Program.lambda.Axes[27].Enable;
            AxisEnable28.Checked = Program.lambda.Axes[28].Enable;
            AxisEnable29.Checked = Program.lambda.Axes[29].Enable;
            AxisEnable30.Checked = Program.lambda.Axes[30].Enable;
            AxisEnable31.Checked = Program.lambda.Axes[31].Enable;


            // The servo-on flags follow the same rule: they are copied from the model on every
            // call.
            ServoOn0.Checked = Program.lambda.Axes[0].ServoOn;
            ServoOn1.Checked = Program.lambda.Axes[1].ServoOn;
            ServoOn2.Checked = Program.lambda.Axes[2].ServoOn;
            ServoOn3.Checked = Program.lambda.Axes[3].ServoOn;
            ServoOn4.Checked = Program.lambda.Axes[4].ServoOn;
            ServoOn5.Checked = Program.lambda.Axes[5].ServoOn;
            ServoOn6.Checked = Program.lambda.Axes[6].ServoOn;
            ServoOn7.Checked = Program.lambda.Axes[7].ServoOn;
            ServoOn8.Checked = Program.lambda.Axes[8].ServoOn;
            ServoOn9.Checked = Program.lambda.Axes[9].ServoOn;
            ServoOn10.Checked = Program.lambda.Axes[10].ServoOn;
            ServoOn11.Checked = Program.lambda.Axes[11].ServoOn;
            ServoOn12.Checked = Program.lambda.Axes[12].ServoOn;
            ServoOn13.Checked = Program.lambda.Axes[13].ServoOn;
            ServoOn14.Checked = Program.lambda.Axes[14].ServoOn;
            ServoOn15.Checked = Program.lambda.Axes[15].ServoOn;
            ServoOn16.Checked = Program.lambda.Axes[16].ServoOn;
            ServoOn17.Checked = Program.lambda.Axes[17].ServoOn;
            ServoOn18.Checked = Program.lambda.Axes[18].ServoOn;
            ServoOn19.Checked = Program.lambda.Axes[19].ServoOn;
            ServoOn20.Checked = Program.lambda.Axes[20].ServoOn;
            ServoOn21.Checked = Program.lambda.Axes[21].ServoOn;
            ServoOn22.Checked = Program.lambda.Axes[22].ServoOn;
            ServoOn23.Checked = Program.lambda.Axes[23].ServoOn;
            ServoOn24.Checked = Program.lambda.Axes[24].ServoOn;
            ServoOn25.Checked = Program.lambda.Axes[25].ServoOn;
            ServoOn26.Checked = Program.lambda.Axes[26].ServoOn;
            ServoOn27.Checked = Program.lambda.Axes[27].ServoOn;
            ServoOn28.Checked = Program.lambda.Axes[28].ServoOn;
            ServoOn29.Checked = Program.lambda.Axes[29].ServoOn;
            ServoOn30.Checked = Program.lambda.Axes[30].ServoOn;
            ServoOn31.Checked = Program.lambda.Axes[31].ServoOn;


            // The alarm-reset flags are also re-read on every call, unlike the Alarm flags, which
            // are copied only on the first call.
            AlarmReset0.Checked = Program.lambda.Axes[0].AlarmReset;
            AlarmReset1.Checked = Program.lambda.Axes[1].AlarmReset;
            AlarmReset2.Checked = Program.lambda.Axes[2].AlarmReset;
            AlarmReset3.Checked = Program.lambda.Axes[3].AlarmReset;
            AlarmReset4.Checked = Program.lambda.Axes[4].AlarmReset;
            AlarmReset5.Checked = Program.lambda.Axes[5].AlarmReset;
            AlarmReset6.Checked = Program.lambda.Axes[6].AlarmReset;
            AlarmReset7.Checked = Program.lambda.Axes[7].AlarmReset;
            AlarmReset8.Checked = Program.lambda.Axes[8].AlarmReset;
            AlarmReset9.Checked = Program.lambda.Axes[9].AlarmReset;
            AlarmReset10.Checked = Program.lambda.Axes[10].AlarmReset;
            AlarmReset11.Checked = Program.lambda.Axes[11].AlarmReset;
            AlarmReset12.Checked = Program.lambda.Axes[12].AlarmReset;
            AlarmReset13.Checked = Program.lambda.Axes[13].AlarmReset;
            AlarmReset14.Checked = Program.lambda.Axes[14].AlarmReset;
            AlarmReset15.Checked = Program.lambda.Axes[15].AlarmReset;
            AlarmReset16.Checked = Program.lambda.Axes[16].AlarmReset;
            AlarmReset17.Checked = Program.lambda.Axes[17].AlarmReset;
            AlarmReset18.Checked = Program.lambda.Axes[18].AlarmReset;
            AlarmReset19.Checked = Program.lambda.Axes[19].AlarmReset;
            AlarmReset20.Checked = Program.lambda.Axes[20].AlarmReset;
            AlarmReset21.Checked = Program.lambda.Axes[21].AlarmReset;
            AlarmReset22.Checked = Program.lambda.Axes[22].AlarmReset;
            AlarmReset23.Checked = Program.lambda.Axes[23].AlarmReset;
            AlarmReset24.Checked = Program.lambda.Axes[24].AlarmReset;
            AlarmReset25.Checked = Program.lambda.Axes[25].AlarmReset;
            AlarmReset26.Checked = Program.lambda.Axes[26].AlarmReset;
            AlarmReset27.Checked = Program.lambda.Axes[27].AlarmReset;
            AlarmReset28.Checked = Program.lambda.Axes[28].AlarmReset;
            AlarmReset29.Checked = Program.lambda.Axes[29].AlarmReset;
            AlarmReset30.Checked = Program.lambda.Axes[30].AlarmReset;
            AlarmReset31.Checked = Program.lambda.Axes[31].AlarmReset;

            // Only the first AVCs entry is shown. The "us" suffix is appended directly to the
            // CYCLEs value.
            AVC.Text = "AVC: " + Program.lambda.AVCs[0].ToString();
            CYCLE.Text = "CYCLE: " + Program.lambda.CYCLEs.ToString() + "us";

            // Label numbering is 1-based while Axes is 0-based, so Axes[0] appears as ID1. "X2"
            // gives uppercase hex padded to two digits, so an Address of 10 shows as "ID1: 0x0A".
            ADDRESS1.Text = "ID1: 0x" + Program.lambda.Axes[0].Address.ToString("X2");
            ADDRESS2.Text = "ID2: 0x" + Program.lambda.Axes[1].Address.ToString("X2");
            ADDRESS3.Text = "ID3: 0x" + Program.lambda.Axes[2].Address.ToString("X2");
            ADDRESS4.Text = "ID4: 0x" + Program.lambda.Axes[3].Address.ToString("X2");
            ADDRESS5.Text = "ID5: 0x" + Program.lambda.Axes[4].Address.ToString("X2");
            ADDRESS6.Text = "ID6: 0x" + Program.lambda.Axes[5].Address.ToString("X2");
            ADDRESS7.Text = "ID7: 0x" + Program.lambda.Axes[6].Address.ToString("X2");
            ADDRESS8.Text = "ID8: 0x" + Program.lambda.Axes[7].Address.ToString("X2");
            ADDRESS9.Text = "ID9: 0x" + Program.lambda.Axes[8].Address.ToString("X2");
            ADDRESS10.Text = "ID10: 0x" + Program.lambda.Axes[9].Address.ToString("X2");
            ADDRESS11.Text = "ID11: 0x" + Program.lambda.Axes[10].Address.ToString("X2");
            ADDRESS12.Text = "ID12: 0x" + Program.lambda.Axes[11].Address.ToString("X2");
            ADDRESS13.Text = "ID13: 0x" + Program.lambda.Axes[12].Address.ToString("X2");
            ADDRESS14.Text = "ID14: 0x" + Program.lambda.Axes[13].Address.ToString("X2");
            ADDRESS15.Text = "ID15: 0x" + Program.lambda.Axes[14].Address.ToString("X2");
            ADDRESS16.Text = "ID16: 0x" + Program.lambda.Axes[15].Address.ToString("X2");
            ADDRESS17.Text = "ID17: 0x" + Program.lambda.Axes[16].Address.ToString("X2");
            ADDRESS18.Text = "ID18: 0x" + Program.lambda.Axes[17].Address.ToString("X2");
            ADDRESS19.Text = "ID19: 0x" + Program.lambda.Axes[18].Address.ToString("X2");
            ADDRESS20.Text = "ID20: 0x" + Program.lambda.Axes[19].Address.ToString("X2");
            ADDRESS21.Text = "ID21: 0x" + Program.lambda.Axes[20].Address.ToString("X2");
            ADDRESS22.Text = "ID22: 0x" + Program.lambda.Axes[21].Address.ToString("X2");
            ADDRESS23.Text = "ID23: 0x" + Program.lambda.Axes[22].Address.ToString("X2");
            ADDRESS24.Text = "ID24: 0x" + Program.lambda.Axes[23].Address.ToString("X2");
            ADDRESS25.Text = "ID25: 0x" + Program.lambda.Axes[24].Address.ToString("X2");
            ADDRESS26.Text = "ID26: 0x" + Program.lambda.Axes[25].Address.ToString("X2");
            ADDRESS27.Text = "ID27: 0x" + Program.lambda.Axes[26].Address.ToString("X2");
            ADDRESS28.Text = "ID28: 0x" + Program.lambda.Axes[27].Address.ToString("X2");
            ADDRESS29.Text = "ID29: 0x" + Program.lambda.Axes[28].Address.ToString("X2");
            ADDRESS30.Text = "ID30: 0x" + Program.lambda.Axes[29].Address.ToString("X2");
            ADDRESS31.Text = "ID31: 0x" + Program.lambda.Axes[30].Address.ToString("X2");
            ADDRESS32.Text = "ID32: 0x" + Program.lambda.Axes[31].Address.ToString("X2");

            // Comm is checked only when both pipes exist and both report IsConnected. The &&
            // short-circuits, so IsConnected is never read on a null pipe.
            Comm.Checked = Program.lambda.UpPort.m_WritePipe != null && Program.lambda.UpPort.m_WritePipe.IsConnected && Program.lambda.UpPort.m_ReadPipe!=null && Program.lambda.UpPort.m_ReadPipe.IsConnected;
            
            // The prefix is "(无效) " when the read pipe is null, "(连接) " when it is connected, and
            // "(断开) " otherwise. It is followed by the count of read messages. The next line does
            // the same for the write pipe and the written count.
            labelNumofDownMessage.Text = ((Program.lambda.UpPort.m_ReadPipe != null) ? ((Program.lambda.UpPort.m_ReadPipe.IsConnected) ? "(连接) " : "(断开) ") : "(无效) ") + Program.lambda.UpPort.m_NumofReadMessage.ToString("N0");
            labelNumofUpMessage.Text = ((Program.lambda.UpPort.m_WritePipe != null) ? ((Program.lambda.UpPort.m_WritePipe.IsConnected) ? "(连接) " : "(断开) ") : "(无效) ") + Program.lambda.UpPort.m_NumofWrittenMessage.ToString("N0");
            // These three labels show raw counts: messages waiting on UpPort, the current size of
            // m_PulseQueue, and NumofLosingMessage.
            labelUpQueueLength.Text = Program.lambda.UpPort.m_NumofWaittingMessage.ToString();
            labelPulseQueueLength.Text = Program.lambda.m_PulseQueue.Count.ToString();
            labelLosingMessage.Text = Program.lambda.NumofLosingMessage.ToString();


            // Everything in this block runs only when first_time is true. These controls are
            // edited by the user, and their handlers below store the user's choices in the model.
            // Copying them on every call would undo those edits.
            if (first_time)
            {
                // X[i] follows InPorts[i] by position, so X needs at least InPorts.Length entries.
                for (int i = 0; i < Program.lambda.InPorts.Length; ++i)
                    X[i].Checked = Program.lambda.InPorts[i];

                // Setting Checked raises CheckedChanged when the value actually changes. If
                // AxisAlarm_CheckedChanged is attached, it writes the same value straight back
                // into the model.
                AxisAlarm0.Checked = Program.lambda.Axes[0].Alarm;
                AxisAlarm1.Checked = Program.lambda.Axes[1].Alarm;
                AxisAlarm2.Checked = Program.lambda.Axes[2].Alarm;
                AxisAlarm3.Checked = Program.lambda.Axes[3].Alarm;
                AxisAlarm4.Checked = Program.lambda.Axes[4].Alarm;
                AxisAlarm5.Checked = Program.lambda.Axes[5].Alarm;
                AxisAlarm6.Checked = Program.lambda.Axes[6].Alarm;
                AxisAlarm7.Checked = Program.lambda.Axes[7].Alarm;
                AxisAlarm8.Checked = Program.lambda.Axes[8].Alarm;
                AxisAlarm9.Checked = Program.lambda.Axes[9].Alarm;
                AxisAlarm10.Checked = Program.lambda.Axes[10].Alarm;
                AxisAlarm11.Checked = Program.lambda.Axes[11].Alarm;
                AxisAlarm12.Checked = Program.lambda.Axes[12].Alarm;
                AxisAlarm13.Checked = Program.lambda.Axes[13].Alarm;
                AxisAlarm14.Checked = Program.lambda.Axes[14].Alarm;
                AxisAlarm15.Checked = Program.lambda.Axes[15].Alarm;
                AxisAlarm16.Checked = Program.lambda.Axes[16].Alarm;
                AxisAlarm17.Checked = Program.lambda.Axes[17].Alarm;
                AxisAlarm18.Checked = Program.lambda.Axes[18].Alarm;
                AxisAlarm19.Checked = Program.lambda.Axes[19].Alarm;
                AxisAlarm20.Checked = Program.lambda.Axes[20].Alarm;
                AxisAlarm21.Checked = Program.lambda.Axes[21].Alarm;
                AxisAlarm22.Checked = Program.lambda.Axes[22].Alarm;
                AxisAlarm23.Checked = Program.lambda.Axes[23].Alarm;
                AxisAlarm24.Checked = Program.lambda.Axes[24].Alarm;
                AxisAlarm25.Checked = Program.lambda.Axes[25].Alarm;
                AxisAlarm26.Checked = Program.lambda.Axes[26].Alarm;
                AxisAlarm27.Checked = Program.lambda.Axes[27].Alarm;
                AxisAlarm28.Checked = Program.lambda.Axes[28].Alarm;
                AxisAlarm29.Checked = Program.lambda.Axes[29].Alarm;
                AxisAlarm30.Checked = Program.lambda.Axes[30].Alarm;
                AxisAlarm31.Checked = Program.lambda.Axes[31].Alarm;

                // Only the AxisNo values 0, 1, 2, 4 and 8 select a button. Any other value leaves
                // the radio group as the designer set it.
                switch (Program.lambda.HandWheels[0].AxisNo)
                {
                    case 0: HW_NONE.Checked = true; break;
                    case 1: HW_X.Checked = true; break;
                    case 2: HW_Y.Checked = true; break;
                    case 4: HW_Z.Checked = true; break;
                    case 8: HW_4.Checked = true; break;
                }

                // Ratio 0 and 1 both select x1, 2 selects x10 and 4 selects x100. Any other ratio
                // leaves the group unchanged.
                switch (Program.lambda.HandWheels[0].Ratio)
                {
                    case 0: case 1: HW_X1.Checked = true; break;
                    case 2: HW_X10.Checked = true; break;
                    case 4: HW_X100.Checked = true; break;
                }
                // Only the Wise and YaskawaA7 values select a button. Any other ServoType leaves
                // the group untouched.
                switch (Program.lambda.servoType)
                {
                    case ServoType.Wise: ServoTypeWise.Checked = true; break;
                    case ServoType.YaskawaA7: ServoTypeYaskawa_7.Checked = true; break;
                }
               
            }
        }
        /// <summary>
        /// One handler serves all the alarm checkboxes. Each box's Tag must hold its 0-based axis
        /// index, which Convert.ToInt32 turns into the Axes index; for example, Tag "5" writes
        /// Axes[5].Alarm. A null Tag converts to 0.
        /// </summary>
        private void AxisAlarm_CheckedChanged(object sender, EventArgs e)
        {
            var control = (sender as CheckBox);
            var axis = Convert.ToInt32(control.Tag);
            Program.lambda.Axes[axis].Alarm = control.Checked;
        }
        /// <summary>
        /// This handler scans flowLayoutPanel11 for the checked button instead of using sender.
        /// CheckedChanged fires for both the button losing the check and the one gaining it, and
        /// scanning stores the current selection either way. The Tags must use the values from the
        /// UpdateUI switch so a round trip selects the same button.
        /// </summary>
        private void HW_AxisNo_CheckedChanged(object sender, EventArgs e)
        {
            var control = flowLayoutPanel11.Controls.OfType<RadioButton>().FirstOrDefault(b => b.Checked);
            Program.lambda.HandWheels[0].AxisNo = Convert.ToInt32(control.Tag);
            // Any nonzero AxisNo turns handwheel mode on, and 0 turns it off.
            // HandWheelCounter_MouseWheel checks this flag before counting.
            Program.lambda.HandWheels[0].IsHandWheelMode = Program.lambda.HandWheels[0].AxisNo != 0 ? true : false;
        }
        private void HW_Ratio_CheckedChanged(object sender, EventArgs e)
        {
            // This uses the same scan-the-panel approach for the ratio group. Each Tag must hold
            // the value the UpdateUI ratio switch expects.
            var control = flowLayoutPanel10.Controls.OfType<RadioButton>().FirstOrDefault(b => b.Checked);
            Program.lambda.HandWheels[0].Ratio = Convert.ToInt32(control.Tag);
        }

        /// <summary>
        /// Wheel notches change the counter only while handwheel mode is on. A standard notch
        /// reports a Delta of ±120, and integer division turns that into ±1 notch times 4. So one
        /// notch up adds 4, two notches down (Delta -240) subtract 8, and a partial Delta of 60
        /// adds nothing.
        /// </summary>
        private void HandWheelCounter_MouseWheel(object sender, MouseEventArgs e)
        {
            if (Program.lambda.HandWheels[0].IsHandWheelMode)
            {
                Program.lambda.HandWheels[0].Counter += (e.Delta / 120) * 4;
                // The counter label is updated only here, not in UpdateUI, so it changes only in
                // response to the wheel.
                HandWheelCounter.Text = "手轮计数: " + Program.lambda.HandWheels[0].Counter.ToString() ;
            }
        }

        /// <summary>
        /// WinForms sends MouseWheel to the focused control. Focusing the counter on click lets it
        /// receive wheel events and fire its Enter and Leave handlers.
        /// </summary>
        private void HandWheelCounter_MouseDown(object sender, MouseEventArgs e)
        {
            HandWheelCounter.Focus();
        }

        /// <summary>
        /// The darker background shows that the counter has focus and will take wheel input.
        /// </summary>
        private void HandWheelCounter_Enter(object sender, EventArgs e)
        {
            HandWheelCounter.BackColor = SystemColors.ControlDark;
        }

        /// <summary>
        /// The default control colour comes back once focus moves elsewhere.
        /// </summary>
        private void HandWheelCounter_Leave(object sender, EventArgs e)
        {
            HandWheelCounter.BackColor = SystemColors.Control;
        }

        /// <summary>
        /// This opens the parameter dialog modally and passes it the Axes array, blocking this form
        /// until the dialog closes.
        /// </summary>
        private void Parameters_Click(object sender, EventArgs e)
        {
            var box = new ParameterBox(Program.lambda.Axes);
            box.ShowDialog();
        }

        /// <summary>
        /// This opens the box non-modally with Show, so each click creates another independent
        /// window.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            var box = new CreateServoBox();
            box.Show();
        }

        private void FormLambda3E_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The serial numbers in m_ListSN are joined with a tab after each one. An empty list shows
        /// an empty message box.
        /// </summary>
        private void ShowListSN(object sender, EventArgs e)
        {
            var list_str = string.Empty;
            foreach (uint sn in Program.lambda.m_ListSN)
                list_str += sn.ToString() + "\t";
            MessageBox.Show(list_str);
        }

        /// <summary>
        /// On close, ProcessRecordAxeInfo is called on the shared model while the form's event is
        /// being handled.
        /// </summary>
        private void FormLambda3E_Close(object sender, EventArgs e)
        {
            Program.lambda.ProcessRecordAxeInfo();
        }

        /// <summary>
        /// Unlike the other radio groups, this one uses TabIndex, not Tag, and casts it straight to
        /// ServoType. Each button's TabIndex must therefore equal its enum value, and changing the
        /// tab order changes which servo type a button selects.
        /// </summary>
        private void ServoType_CheckedChanged(object sender, EventArgs e)
        {
            var control = flowLayoutPanel12.Controls.OfType<RadioButton>().FirstOrDefault(b => b.Checked);
            Program.lambda.servoType = (ServoType)Convert.ToInt32(control.TabIndex);
        }

        /// <summary>
        /// This is the standard designer disposal. components holds non-control components created
        /// by the designer and is released only on an explicit dispose, before the base Form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
