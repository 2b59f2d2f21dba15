/*
 * Edits the wave-filter (vibration suppression) settings of one servo axis at a time. The
 * constructor requests the "Gain" target before building controls. Load replaces the designer's
 * placeholder radio button with one radio per servo axis. Choosing an axis rebinds the grid to
 * that axis's settings from the gain target. The Clear column resets a row, CellValidating checks
 * edited values against the gain target's limits, and the button sends the settings and writes
 * them to EEP before closing.
 */
using DevComponents.DotNetBar.Controls;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;

namespace Bravevia.IMotion.UI
{
    public partial class VibrationSuppressionSettingForm : DevComponents.DotNetBar.Office2007Form
    {
        private FlowLayoutPanel panelAxes;
        private RadioButton radioButton1;
        private FlowLayoutPanel flowLayoutPanel1;
        private DevComponents.DotNetBar.ButtonX btnFlushEEPRom;
        /// <summary>
        /// The selected axis number. It stays 0 when the parameterless constructor is used.
        /// </summary>
        private byte axis;
        private DataGridViewX dgvVibrate;
        private TableLayoutPanel tableLayoutPanel1;
        private DataGridViewTextBoxColumn Number;
        private DataGridViewTextBoxColumn Frequency;
        private DataGridViewTextBoxColumn FilterWidth;
        private DataGridViewTextBoxColumn Depth;
        private DataGridViewButtonColumn Clear;
        /// <summary>
        /// Resolved from AppService on every access, not cached.
        /// </summary>
        private GainTarget gainTarget => AppService.Target<GainTarget>();
        public VibrationSuppressionSettingForm()
        {
            this.EnableGlass = false;
            AppService.GetTargets(new string[] { "Gain" });
            InitializeComponent();
            this.dgvVibrate.AutoGenerateColumns = false;
            panelAxes.Controls.Clear();
        }
        public VibrationSuppressionSettingForm(byte axis) : this()
        {
            this.axis = axis;
        }

        private async void VibrationSuppressionSettingForm_Load(object sender, EventArgs e)
        {
            var radios = AppService.Target<BaseTarget>().Driver.ServoAxes.Select(axis => new RadioButton()
            {
                Anchor = AnchorStyles.Left,
                AutoSize = true,
                Dock = DockStyle.Fill,
                ForeColor = Color.FromArgb(30, 57, 91),
                Text = axis.GetAxisName(),
                Checked = axis == this.axis,
                Tag = axis
            }).ToArray();
            Array.ForEach(radios, p => p.CheckedChanged += Radio_CheckedChanged);
            panelAxes.Controls.AddRange(radios);
            SetDataSource();
        }

        private void Radio_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the radio being cleared and the one being set, so only
            // the newly checked radio reloads the grid.
            if (sender is RadioButton obj && obj.Checked && obj.Tag is byte axis)
            {
                this.axis = axis;
                SetDataSource();
            }
        }

        private void SetDataSource()
        {
            // The grid is bound to the same WaveFilterSetting objects the gain target holds, so
            // cell edits change those settings directly.
            dgvVibrate.DataSource = gainTarget.WaveFilterSettings.FindAll(p => p.AxisNo == axis);
        }

        private void btnFlushEEPRom_Click(object sender, EventArgs e)
        {
            // The button is disabled while the synchronous send and flush run. Settings are sent
            // to the drive before the EEP flush so that the flush stores the new values.
            btnFlushEEPRom.Enabled = false;
            gainTarget.SendAndReceiveFilterSetting(axis);
            AppService.ParameterTarget.FlushToEEP(axis, ExecuteMode.Sync);
            btnFlushEEPRom.Enabled = true;
            this.Close();
        }

        private void dataGridVibrate_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex ≥ 0 skips clicks on the column header.
            if (e.RowIndex >= 0 && e.ColumnIndex == Clear.Index)
            {
                WaveFilterSetting setting = dgvVibrate.Rows[e.RowIndex].DataBoundItem as WaveFilterSetting;
                setting.FrequencyParam.EEPValue = 5000;
                setting.WidthParam.EEPValue = 2;
                setting.DepthParam.EEPValue = 0;
                // The values are set on the bound objects rather than through the cells, so the
                // grid is redrawn to show them.
                dgvVibrate.Refresh();
            }
        }

        private void dataGridVibrate_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                string type = dgvVibrate.Columns[e.ColumnIndex].DataPropertyName;
                WaveFilterSetting setting = dgvVibrate.Rows[e.RowIndex].DataBoundItem as WaveFilterSetting;
                switch (type)
                {
                    case "Frequency":
                    case "Depth":
                    case "Width":
                        break;
                    default:
                        // Number and Clear columns pass without checks.
                        return;
                }
                // Non-numeric text throws here and is handled by the catch, which also cancels the
                // edit.
                int value = (int)Convert.ChangeType(e.FormattedValue, typeof(int));
                if (!gainTarget.WaveFilterParamCanEdit(type, setting, value, out long min, out long max))
                {
                    // Cancel keeps focus in the cell, and CancelEdit restores the previous value.
                    e.Cancel = true;
                    TaskDialogEx.Info(Lang.GetText("Please reset the parameters"), Lang.GetFormatText("Parameter value out of range", min, max));
                    dgvVibrate.CancelEdit();
                }
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                dgvVibrate.CancelEdit();
                TaskDialogEx.Info(ex.Message);
            }
        }
    }
}
