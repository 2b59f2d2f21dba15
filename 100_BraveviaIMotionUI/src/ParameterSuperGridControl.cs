/*
 * A SuperGrid that lists servo Parameter objects bound as row data items in six fixed columns,
 * with only the value column editable. The constructor adds and configures the columns first, then
 * sets grid-wide styling and hooks grid events. Hovering a row queues its parameter and requests
 * an EEP read, and entering a cell reads an enabled parameter synchronously. The two ConvertValue
 * methods format and parse values in decimal or signed hex. SetRowStyle and SetCellStyle colour
 * rows and cells by parameter category and by which parts have been read.
 */
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Bravevia.IMotion.UI
{
    public class ParameterSuperGridControl : SuperGridControl
    {
        public bool HexMode { get; private set; }

        Timer timer1 = new Timer();
        /// <summary>
        /// Each row entry appends, so a parameter hovered twice appears twice.
        /// </summary>
        List<Bravevia.IMotion.Servo.Parameter> waiting = new List<Bravevia.IMotion.Servo.Parameter >();
        /// <summary>
        /// The columns exist from construction so InitializeComponent can add them. ProcessCmdKey
        /// uses columnValue to find the cell to edit.
        /// </summary>
        private DevComponents.DotNetBar.SuperGrid.GridColumn columnAddress = new DevComponents.DotNetBar.SuperGrid.GridColumn();
        private DevComponents.DotNetBar.SuperGrid.GridColumn columnName = new DevComponents.DotNetBar.SuperGrid.GridColumn();
        private DevComponents.DotNetBar.SuperGrid.GridColumn columnRange = new DevComponents.DotNetBar.SuperGrid.GridColumn();
        private DevComponents.DotNetBar.SuperGrid.GridColumn columnValue = new DevComponents.DotNetBar.SuperGrid.GridColumn();
        private DevComponents.DotNetBar.SuperGrid.GridColumn columnUnit = new DevComponents.DotNetBar.SuperGrid.GridColumn();

        private DevComponents.DotNetBar.SuperGrid.GridColumn columnDefVal = new DevComponents.DotNetBar.SuperGrid.GridColumn();

        public ParameterSuperGridControl()
        {
            InitializeComponent();
            // Only the six declared columns appear, instead of one per bound property.
            this.PrimaryGrid.AutoGenerateColumns = false;
            this.PrimaryGrid.ShowColumnHeader = true;
            this.PrimaryGrid.ColumnHeader.RowHeight = 30;
            this.PrimaryGrid.ShowRowHeaders = true;
            this.PrimaryGrid.DefaultRowHeight = 30;

            this.PrimaryGrid.DefaultVisualStyles.ColumnHeaderStyles.Default.Alignment = global::DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.PrimaryGrid.DefaultVisualStyles.ColumnHeaderStyles.Default.Padding = new global::DevComponents.DotNetBar.SuperGrid.Style.Padding(3, 0, 3, 0);
            this.PrimaryGrid.DefaultVisualStyles.CellStyles.Default.Padding = new global::DevComponents.DotNetBar.SuperGrid.Style.Padding(3, 0, 3, 0);
            this.PrimaryGrid.RenderInvalid += new EventHandler(PrimaryGrid_RenderInvalid);
            this.PreRenderRow += new EventHandler<GridPreRenderRowEventArgs>(SuperGridControl1_PreRenderRow);
            this.DataError += new EventHandler<GridDataErrorEventArgs>(SuperGridControl1_DataError);
            this.Paint += new PaintEventHandler(ParameterSuperGridControl_Paint);
            this.CellMouseEnter += new EventHandler<GridCellEventArgs>(ParameterSuperGridControl_CellMouseEnter);
            this.CellInfoEnter += new EventHandler<GridCellInfoEnterEventArgs>(ParameterSuperGridControl_CellInfoEnter);
            this.RowMouseEnter += new EventHandler<GridRowEventArgs>(ParameterSuperGridControl_RowMouseEnter);
        }

        /// <summary>
        /// Skips entered rows that are not GridRow. For a data row, it treats the DataItem as a
        /// Parameter, adds it to waiting and calls ReadEEPValue on it.
        /// </summary>
        private async void ParameterSuperGridControl_RowMouseEnter(object sender, GridRowEventArgs e)
        {
            var row = e.GridRow;
            var row2 = row as GridRow;
            if (row2 != null)
            {
                var item = row2.DataItem as Bravevia.IMotion.Servo.Parameter;
                waiting.Add(item);
                item.ReadEEPValue();
            }
        }


        /// <summary>
        /// Only enabled parameters get the synchronous EEP read.
        /// </summary>
        private void ParameterSuperGridControl_CellInfoEnter(object sender, GridCellInfoEnterEventArgs e)
        {
            var item = e.GridCell.GridRow.DataItem as Bravevia.IMotion.Servo.Parameter;
            if (item.Enabled)
            {
                item.ReadEEPValueSync();
            }
        }

        private void ParameterSuperGridControl_CellMouseEnter(object sender, GridCellEventArgs e)
        {
        }

        /// <summary>
        /// Formats a value for display. Example: 255 becomes "000000FFh" in hex mode and -255
        /// becomes "-000000FFh". Padding only widens the value, so values with more than 8 hex
        /// digits keep all their digits. Null or non-integer input shows "N/A".
        /// </summary>
        string ConvertValue(object value, bool hexMode)
        {
            long v;
            if (value == null || !long.TryParse(value.ToString(), out v))
            {
                return "N/A";
            }
            else if (!hexMode)
            {
                return v.ToString();
            }
            else if (v >= 0)
            {
                return v.ToString("X").PadLeft(8, '0') + "h";
            }
            else
            {
                return "-" + (-v).ToString("X").PadLeft(8, '0') + "h";
            }
        }

        /// <summary>
        /// Parses text made by the formatter. Trailing h or H characters are trimmed in both modes,
        /// so "12h" parses as 12 in decimal mode. Example in hex mode: "-000000FFh" becomes
        /// "-000000FF", the digits after the sign parse to 255, and the result is -255. Empty text,
        /// "N/A" and parse failures return false with result 0.
        /// </summary>
        public bool ConvertValue(string value, bool hexMode, out long result)
        {
            result = 0;
            value = value?.TrimEnd('h', 'H');
            if (string.IsNullOrEmpty(value) || value == "N/A")
            {
                return false;
            }
            if (!hexMode)
            {
                if (long.TryParse(value, out result))
                {
                    return true;
                }
            }
            else
            {
                bool negative = value.StartsWith("-");
                if (long.TryParse(negative ? value.Substring(1) : value, System.Globalization.NumberStyles.HexNumber, null, out result))
                {
                    if (negative)
                    {
                        result = -result;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Enter on an active row opens the editor on its value cell. A second Enter ends the edit,
        /// but only when CausesValidation is set. In every other case the key goes to the base
        /// handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                var row = this.PrimaryGrid.ActiveRow as GridRow;
                if (row != null)
                {
                    var cell = row.Cells[columnValue];
                    if (!this.EditorActive)
                    {
                        this.PrimaryGrid.SetActiveCell(cell);
                        cell.BeginEdit(false);
                        return true;
                    }
                    else if (CausesValidation)
                    {
                        // The cell is flagged as dirty before the edit ends.
                        cell.EditorDirty = true;
                        cell.EndEdit();
                        return true;
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void ParameterSuperGridControl_Paint(object sender, PaintEventArgs e)
        {
        }

        private void SuperGridControl1_PreRenderRow(object sender, GridPreRenderRowEventArgs e)
        {
        }

        private void PrimaryGrid_RenderInvalid(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The first matching category wins. Hidden, research or external parameters are green and
        /// read-only. Disabled parameters on a known device are red. After that come read-only
        /// (PowderBlue), reboot-effect (PaleGoldenrod), unsaveable (Gainsboro) and normal (White).
        /// So a parameter that is both read-only and reboot-effect is PowderBlue and not editable.
        /// </summary>
        private void SetRowStyle(GridRow row, int currencyManagerPosition)
        {
            var parameter = row.DataItem as Bravevia.IMotion.Servo.Parameter;
            if (Bravevia.IMotion.Data.ParameterUtil.IsInvisible(parameter) || Bravevia.IMotion.Data.ParameterUtil.IsResearch(parameter) || (parameter.IsExternal))
            {
                row.CellStyles.Default.Background = new global::DevComponents.DotNetBar.SuperGrid.Style.Background(System.Drawing.Color.Green);
                row.ReadOnly = true;
                // The row is visible only when its index equals the given position.
                row.Visible = (row.Index == currencyManagerPosition);
            }
            else if (!parameter.Enabled && parameter.Driver != null && parameter.Driver.DeviceType != Lib.DeviceType.UnKnown)
            {
                // A disabled parameter turns red only when its driver exists and its device type
                // is known. Otherwise it falls through to the categories below.
                row.CellStyles.Default.Background = new global::DevComponents.DotNetBar.SuperGrid.Style.Background(System.Drawing.Color.Red);
                row.ReadOnly = true;
                row.Visible = true;
            }
            else
            {
                if (Bravevia.IMotion.Data.ParameterUtil.IsReadOnly(parameter))
                {
                    row.CellStyles.Default.Background = new global::DevComponents.DotNetBar.SuperGrid.Style.Background(System.Drawing.Color.PowderBlue);
                    row.ReadOnly = true;
                    row.Visible = true;
                }
                else if (Bravevia.IMotion.Data.ParameterUtil.IsRebootEffect(parameter))
                {
                    row.CellStyles.Default.Background = new global::DevComponents.DotNetBar.SuperGrid.Style.Background(System.Drawing.Color.PaleGoldenrod);
                    row.ReadOnly = false;
                    row.Visible = true;
                }
                else if (Bravevia.IMotion.Data.ParameterUtil.IsUnsaveable(parameter))
                {
                    row.CellStyles.Default.Background = new global::DevComponents.DotNetBar.SuperGrid.Style.Background(System.Drawing.Color.Gainsboro);
                    row.ReadOnly = false;
                    row.Visible = true;
                }
                else
                {
                    row.CellStyles.Default.Background = new global::DevComponents.DotNetBar.SuperGrid.Style.Background(System.Drawing.Color.White);
                    row.ReadOnly = false;
                    row.Visible = true;
                }
            }

        }

        /// <summary>
        /// Styles only the EEPValue, Range and DEFValue cells, and leaves the other columns
        /// untouched. Each of these cells is black once its flag is set in ReadedState and gray
        /// before that.
        /// </summary>
        void SetCellStyle(GridRow row)
        {
            var parameter = row.DataItem as Bravevia.IMotion.Servo.Parameter;
            foreach (var column in PrimaryGrid.Columns.OfType<GridColumn>())
            {
                switch (column.DataPropertyName)
                {
                    case "EEPValue":
                        {
                            // An editable parameter with unsaved changes is shown in bold Tahoma
                            // 12. A null font falls back to the row's default.
                            row.Cells[column].CellStyles.Default.Font = !Bravevia.IMotion.Data.ParameterUtil.IsReadOnly(parameter) && parameter.Dirty ? new Font("Tahoma", 12F, FontStyle.Bold) : null;
                            row.Cells[column].CellStyles.Default.TextColor = parameter.ReadedState.HasFlag(Bravevia.IMotion.Servo.ParameterReadedStatus.EEP) ? Color.Black : Color.Gray;
                        }
                        break;
                    case "Range":
                        {
                            row.Cells[column].CellStyles.Default.TextColor = parameter.ReadedState.HasFlag(Bravevia.IMotion.Servo.ParameterReadedStatus.RANGE) ? Color.Black : Color.Gray;
                        }
                        break;
                    case "DEFValue":
                        {
                            row.Cells[column].CellStyles.Default.TextColor = parameter.ReadedState.HasFlag(Bravevia.IMotion.Servo.ParameterReadedStatus.DEF) ? Color.Black : Color.Gray;
                        }
                        break;
                }
            }
        }

        private void SuperGridControl1_DataError(object sender, GridDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Adds the columns in display order: Address, Name, Range, EEPValue, Unit, DEFValue.
        /// Sorting is off on every column, and each column's width equals its minimum. All columns
        /// except columnValue use a label editor, and columnValue keeps the grid's default editor
        /// type.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.PrimaryGrid.Columns.Add(this.columnAddress);
            this.PrimaryGrid.Columns.Add(this.columnName);
            this.PrimaryGrid.Columns.Add(this.columnRange);
            this.PrimaryGrid.Columns.Add(this.columnValue);
            this.PrimaryGrid.Columns.Add(this.columnUnit);
            this.PrimaryGrid.Columns.Add(this.columnDefVal);
            this.PrimaryGrid.UseAlternateRowStyle = true;
            // 
            // columnAddress
            // 
            this.columnAddress.ColumnSortMode = global::DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.columnAddress.DataPropertyName = "Address";
            this.columnAddress.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
            this.columnAddress.MinimumWidth = 70;
            this.columnAddress.HeaderText = "编号";
            this.columnAddress.Width = 70;
            // 
            // columnName
            // 
            this.columnName.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.columnName.DataPropertyName = "Name";
            this.columnName.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
            this.columnName.MinimumWidth = 150;
            this.columnName.HeaderText = "名称";
            this.columnName.Width = 150;
            // 
            // columnRange
            // 
            this.columnRange.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.columnRange.DataPropertyName = "Range";
            this.columnRange.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
            this.columnRange.MinimumWidth = 120;
            this.columnRange.HeaderText = "范围";
            this.columnRange.Width = 120;
            // 
            // columnValue
            // 
            this.columnValue.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.columnValue.DataPropertyName = "EEPValue";
            this.columnValue.MinimumWidth = 80;
            this.columnValue.HeaderText = "当前值";
            this.columnValue.Width = 80;
            // 
            // columnUnit
            // 
            this.columnUnit.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.columnUnit.DataPropertyName = "Unit";
            this.columnUnit.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
            this.columnUnit.MinimumWidth = 80;
            this.columnUnit.HeaderText = "单位";
            this.columnUnit.Width = 80;
            // 
            // columnDefVal
            // 
            this.columnDefVal.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.columnDefVal.DataPropertyName = "DEFValue";
            this.columnDefVal.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
            this.columnDefVal.MinimumWidth = 80;
            this.columnDefVal.HeaderText = "默认值";
            this.columnDefVal.Width = 80;

            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
