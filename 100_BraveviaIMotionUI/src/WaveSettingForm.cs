/*
 * Edits an IWaveSetting in a dialog. Load copies each setting field into the controls, the palette
 * combo redraws its swatch row whenever its selection changes, and Save writes every control back
 * into the same setting object before closing with OK. Cancel closes without touching the setting.
 * Load and Save both read Setting, which only the constructor that takes a setting assigns.
 */
using DevComponents.DotNetBar.Charts;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Lib;

namespace Bravevia.IMotion.UI
{
    public partial class WaveSettingForm : DevComponents.DotNetBar.OfficeForm
    {
        public IWaveSetting Setting
        {
            get;
        }
        public WaveSettingForm()
        {
            this.InitializeComponent();
            // Binding the raw enum values makes SelectedItem and SelectedValue PaletteGroup
            // values, which Load sets and Save casts back.
            this.cmbPaletteGroup.DataSource = Enum.GetValues(typeof(PaletteGroup));
            // Each item pairs an enum's description text with the enum value, so the list shows
            // readable text while SelectedValue stays a VerticalMode.
            this.cmbVerticalMode.DataSource
                 = Enum.GetValues(typeof(VerticalMode))
                             .OfType<VerticalMode>()
                             .Select(p => Tuple.Create(p.GetDescription(), p))
                             .ToArray();
            // This replaces the designer's "Text" display member, because the bound items are
            // tuples.
            this.cmbVerticalMode.DisplayMember = "Item1";
            this.cmbVerticalMode.ValueMember = "Item2";
        }
        public WaveSettingForm(IWaveSetting setting) : this()
        {
            Setting = setting;
        }

        private void WaveSettingForm_Load(object sender, EventArgs e)
        {
            this.inputCapacityNum.Value = Setting.MaxPickSum;
            this.radioContinueCollecting.Checked = Setting.ContinueWhenOverCapacitySum;
            this.radioStopCollecting.Checked = !Setting.ContinueWhenOverCapacitySum;
            this.inputDisplayNum.Value = this.Setting.MaxShowSum;
            this.pickerBackColor.SelectedColor = this.Setting.BackColor;
            this.cmbPaletteGroup.SelectedItem = this.Setting.PaletteGroup;
            // Stored colors fill the pickers in panel order. With 5 stored colors, pickers 1 to 5
            // take them and 6 to 8 keep their designer colors. Any colors beyond the number of
            // pickers are ignored.
            var colorQueue = new Queue<Color>(this.Setting.CustomPalette);
            foreach (var item in this.panelCustomColor.Controls.OfType<DevComponents.DotNetBar.ColorPickerButton>())
            {
                if (colorQueue.Count == 0)
                {
                    break;
                }
                Color color = colorQueue.Dequeue();
                item.SelectedColor = color;
            }
            this.cmbVerticalMode.SelectedValue = this.Setting.VerticalMode;
            this.radioShowGridLine.Checked = this.Setting.ShowGridLine;
            this.radioHideGridLine.Checked = !this.Setting.ShowGridLine;
        }

        /// <summary>
        /// Clears and rebuilds the swatch row on every selection change, so earlier swatches never
        /// pile up.
        /// </summary>
        private void cmbPaletteGroup_SelectedValueChanged(object sender, EventArgs e)
        {
            this.panelPaletteGroupColor.Controls.Clear();
            Color[] colors;
            var paletteDic = new Dictionary<PaletteGroup, Color[]>
            {
                [PaletteGroup.Default] = BaseChart.PaletteColor1,
                [PaletteGroup.Renton] = BaseChart.PaletteColor2,
                [PaletteGroup.Orange] = BaseChart.PaletteColor4,
                [PaletteGroup.Word] = BaseChart.PaletteColor4,
                [PaletteGroup.Blue] = BaseChart.PaletteMonoBlue,
                [PaletteGroup.Red] = BaseChart.PaletteMonoRed,
                [PaletteGroup.Green] = BaseChart.PaletteMonoGreen,
                [PaletteGroup.Purple] = BaseChart.PaletteMonoPurple,
                [PaletteGroup.Orange1] = BaseChart.PaletteMonoOrange,
                [PaletteGroup.Gray] = BaseChart.PaletteMonoGray,
                [PaletteGroup.Light] = BaseChart.PaletteLight,
                [PaletteGroup.Medium] = BaseChart.PaletteMedium,
                [PaletteGroup.Dark] = BaseChart.PaletteDark
            };

            // A group missing from the map yields an empty array, which leaves the swatch row
            // empty.
            colors = paletteDic.TryGetValue((PaletteGroup)this.cmbPaletteGroup.SelectedValue, out var val) ? val : new Color[0];

            var container = this.panelPaletteGroupColor.Controls;
            // Each color becomes a 20×20 label with a 3 px margin. The labels exist only for
            // display.
            container.AddRange(colors.Select(color => new DevComponents.DotNetBar.LabelX
            {
                Size = new Size(20, 20),
                BackColor = color,
                Margin = new Padding(3)
            }).ToArray());
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.Setting.MaxPickSum = this.inputCapacityNum.Value;
            this.Setting.ContinueWhenOverCapacitySum = this.radioContinueCollecting.Checked;
            this.Setting.MaxShowSum = this.inputDisplayNum.Value;
            this.Setting.BackColor = this.pickerBackColor.SelectedColor;
            this.Setting.PaletteGroup = (PaletteGroup)this.cmbPaletteGroup.SelectedValue;
            this.Setting.VerticalMode = (VerticalMode)this.cmbVerticalMode.SelectedValue;
            this.Setting.ShowGridLine = this.radioShowGridLine.Checked;
            // Writes one color per picker in panel order, so the saved palette always has as many
            // entries as the panel holds pickers. It does not depend on how many colors were
            // loaded.
            this.Setting.CustomPalette = this.panelCustomColor.Controls
                         .OfType<DevComponents.DotNetBar.ColorPickerButton>()
                         .Select(p => p.SelectedColor)
                         .ToArray();
            // The setting is already updated in place by this point. OK tells a ShowDialog caller
            // to use it.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written to Setting on this path, so the caller's object stays as it was.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
