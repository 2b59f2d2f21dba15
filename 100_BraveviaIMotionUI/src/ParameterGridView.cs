/*
 * Grid for editing Parameter rows, built around the column bound to EEPValue. CellFormatting marks
 * shared addresses and shows EEPValue, DEFValue and Range in decimal, or in hex when HexMode is
 * on. CellParsing turns typed text back into a long through the public ConvertValue and keeps it
 * only if ParameterUtil.CanSetValue accepts it; otherwise it restores the stored value. The Enter
 * key opens or commits value editing, entering a value cell raises OnValueCellEnter, and a
 * committed change can show a reboot notice.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// 参数设置控件
    /// </summary>
    public class ParameterGridView : DataGridViewEx
    {
        /// <summary>
        /// 使用16进制数据格式显示参数列时
        /// </summary>
        public bool HexMode { get; set; }

        /// <summary>
        /// 允许参数值列使用下拉选项形式显示
        /// </summary>
        public bool DropDownValue { get; set; }

        /// <summary>
        /// 进入参数编辑时
        /// </summary>
        public event EventHandler<EventArgs<Parameter>> OnValueCellEnter;

        /// <summary>
        /// 
        /// </summary>
        public ParameterGridView()
        {
            CellEnter += ParameterGridView_CellEnter;
            CellValidating += ParameterGridView_CellValidating;
            CellParsing += ParameterGridView_CellParsing;
            CellEndEdit += ParameterGridView_CellEndEdit;
            CellValueChanged += ParameterGridView_CellValueChanged;
            CellFormatting += ParameterGridView_CellFormatting;
            // While a DataError handler is attached, the grid does not show its default error
            // dialog.
            DataError += ParameterGridView_DataError;
        }

        /// <summary>
        /// 进入编辑状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void ParameterGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            //业务列
            if (Columns[e.ColumnIndex].DataPropertyName == "EEPValue")
            {
                // The bound item is cast with as, so subscribers receive null when the row is not
                // bound to a Parameter.
                OnValueCellEnter?.Invoke(this, new EventArgs<Parameter>(Rows[e.RowIndex].DataBoundItem as Parameter));
            }
        }

        /// <summary>
        /// 单元格验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void ParameterGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
        }

        /// <summary>
        /// 输入时的格式转换，检查键值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void ParameterGridView_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            //业务列
            if (Columns[e.ColumnIndex].DataPropertyName == "EEPValue")
            {
                var param = Rows[e.RowIndex].DataBoundItem as Parameter;
                var viewCell = Rows[e.RowIndex].Cells[e.ColumnIndex];
                // String and StrW10 parameters keep the typed text as it is, switch the cell type
                // to string, and never reach the range check.
                if (((IParameter)param).DataType == EC_DataType.String || ((IParameter)param).DataType == EC_DataType.StrW10)
                {
                    e.Value = e.Value?.ToString();
                    e.ParsingApplied = true;
                    viewCell.ValueType = typeof(string);
                    return;
                }
                // For example, with HexMode on, "1Fh" loses its h and parses as hex to 31. That
                // value is kept only if CanSetValue accepts 31 for this parameter.
                if (ConvertValue(e.Value.ToString(), HexMode, out long result) && ParameterUtil.CanSetValue(param, result))
                {
                    e.Value = result;
                    e.ParsingApplied = true;
                    viewCell.ValueType = e.Value.GetType();
                }
                else
                {
                    //恢复
                    TaskDialogEx.Error(Lang.GetText("value out of range"));
                    // On rejection, an error dialog is shown and the cell falls back to the stored
                    // EEPValue. ParsingApplied stays true, so the grid does not try its own
                    // conversion on the rejected text. A null EEPValue leaves ValueType unchanged.
                    e.Value = ((IParameter)param).EEPValue;
                    e.ParsingApplied = true;
                    if (e.Value != null) viewCell.ValueType = e.Value.GetType();
                }
            }
        }

        /// <summary>
        /// 编辑提交时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ParameterGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// 响应回车键
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // When the grid is not editing, Enter moves to the value column of the current row and
            // starts editing. When it is editing and validation is enabled, Enter commits the
            // edit. Returning true consumes the key, so the grid's default move to the next row is
            // skipped.
            if (keyData == Keys.Return)
            {
                if (!IsCurrentCellInEditMode)
                {
                    //激活值编辑
                    var col = Columns.OfType<DataGridViewColumn>().FirstOrDefault(p => p.DataPropertyName == "EEPValue");
                    // If there is no EEPValue column or no current row, the current cell stays
                    // where it is.
                    CurrentCell = col != null && CurrentRow != null ? CurrentRow.Cells[col.Index] : CurrentCell;
                    BeginEdit(false);
                    return true;
                }
                else if (CausesValidation)
                {
                    //提交编辑
                    EndEdit();
                    return true;
                }
            }
            // All other keys, and Enter while editing with CausesValidation off, get the grid's
            // default handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 修改后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ParameterGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Nothing runs unless the current cell has a pending edit, so a value change made with
            // no edit in progress does not raise the notice.
            if (!IsCurrentCellDirty) return;

            //EEPValue列
            if (Columns[e.ColumnIndex].DataPropertyName == "EEPValue")
            {
                var param = Rows[e.RowIndex].DataBoundItem as Parameter;
                // The notice appears only when the parameter has a driver of known device type and
                // ParameterUtil reports that the change takes effect after a reboot.
                if (param.Driver != null && param.Driver.DeviceType != DeviceType.UnKnown && ParameterUtil.IsRebootEffect(param))
                {
                    TaskDialogEx.Info(Lang.GetText("Prompt after modifying parameter value"));
                }
            }
        }

        /// <summary>
        /// 转换显示格式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ParameterGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Runs for every cell. The bound item is read once, and the column's DataPropertyName
            // chooses the formatting.
            var param = Rows[e.RowIndex].DataBoundItem as Parameter;
            var dataName = Columns[e.ColumnIndex].DataPropertyName;
            if (dataName == nameof(IParameter.Address))
            {
                var address = ((IParameter)param).Address;
                // Shared parameters get a star before the address, and the others get blank
                // padding instead.
                e.Value = (ParameterUtil.IsShared(param) ? " ★ " : "    ") + address;
                e.FormattingApplied = true;
            }
            else if (dataName == nameof(IParameter.EEPValue) || dataName == nameof(IParameter.DEFValue))
            {
                // One branch serves both EEPValue and DEFValue: a null value shows "N/A", string
                // types show raw, and numbers go through the display ConvertValue.
                var value = dataName == nameof(IParameter.EEPValue) ? ((IParameter)param).EEPValue : ((IParameter)param).DEFValue;
                if (value == null)
                {
                    e.Value = "N/A";
                    e.FormattingApplied = true;
                }
                else if (((IParameter)param).DataType == EC_DataType.String || ((IParameter)param).DataType == EC_DataType.StrW10)
                {
                    e.Value = value;
                    e.FormattingApplied = true;
                }
                else
                {
                    // For example, 255 shows as "255", or as "000000FFh" with HexMode on. In hex,
                    // -16 shows as "-00000010h", and text that is not a whole number shows "N/A".
                    e.Value = ConvertValue(value, HexMode);
                    e.FormattingApplied = true;
                }
            }
            else if (dataName == "Range")
            {
                // Both bounds use the same converter, so Min 0 and Max 100 in hex read "00000000h
                // ~ 00000064h".
                e.Value = string.Format("{0} ~ {1}", ConvertValue(param.Min, HexMode), ConvertValue(param.Max, HexMode));
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// 数据错误
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ParameterGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// 转换到10或者16进制的显示格式
        /// </summary>
        /// <param name="value"></param>
        /// <param name="hexMode"></param>
        /// <returns></returns>
        private string ConvertValue(object value, bool hexMode)
        {
            //值
            if (value == null || !(long.TryParse(value.ToString(), out long result))) return "N/A";
            //十进制格式
            if (!hexMode) return result.ToString();
            //十六进制格式
            if (result >= 0) return result.ToString("X").PadLeft(8, '0') + "h";
            else return "-" + (-result).ToString("X").PadLeft(8, '0') + "h";
        }

        /// <summary>
        /// 转换到10或者16进制的数值格式
        /// </summary>
        /// <param name="value"></param>
        /// <param name="hexMode"></param>
        /// <returns></returns>
        public bool ConvertValue(string value, bool hexMode, out long result)
        {
            // In hex mode, a leading minus is split off and the hex magnitude is negated, so
            // "-00000010h" gives -16. HexNumber parsing accepts no "0x" prefix, so "0x1F" fails.
            result = 0;
            // Trailing h or H is dropped in both modes, so display text such as "000000FFh" parses
            // back, and in decimal mode "12h" parses as 12.
            value = value?.TrimEnd(new char[] { 'h', 'H' });
            // Null, empty and "N/A" return false, leaving result at 0.
            if (string.IsNullOrEmpty(value) || value == "N/A") return false;
            else if (!hexMode && long.TryParse(value, out result)) return true;
            else if (hexMode && value.StartsWith("-") && long.TryParse(value.Substring(1), NumberStyles.HexNumber, null, out result)) { result = -result; return true; }
            else if (hexMode && long.TryParse(value, NumberStyles.HexNumber, null, out result)) return true;
            else return false;
        }
    }
}
